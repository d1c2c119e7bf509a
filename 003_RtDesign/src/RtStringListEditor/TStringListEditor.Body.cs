// The form's body (its source had only the metaclass piece), written from its caller in
// RtDesign/PropertyEditors.cs: the caption list editor styles CaptionEdit from the component,
// joins the list into its Caption with CR between lines, and on OK splits the Caption back into the list.
using Borland.Vcl;
using RtCaptionEdit;

namespace RtStringListEditor
{
    public partial class TStringListEditor
    {
        public TBitBtn OKBtn, CancelBtn;
        public TRtCaptionEdit CaptionEdit;

        public TStringListEditor(System.ComponentModel.Component AOwner) : base(AOwner) { }
        public TStringListEditor(System.ComponentModel.Component AOwner, int Dummy, TConstructorMarker CreateNew) : base(AOwner, Dummy, CreateNew) { }
    }
}
