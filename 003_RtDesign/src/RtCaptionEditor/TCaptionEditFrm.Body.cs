// The form's body (its source had only the metaclass piece), written from its caller in
// RtDesign/PropertyEditors.cs: the rich caption editor styles CaptionEdit (a TRtCaptionEdit)
// from the component, sets its Caption, shows the form and on OK reads CaptionEdit's Caption back.
using Borland.Vcl;
using RtCaptionEdit;

namespace RtCaptionEditor
{
    public partial class TCaptionEditFrm
    {
        public TBitBtn OKBtn, CancelBtn;
        public TRtCaptionEdit CaptionEdit;

        public TCaptionEditFrm(System.ComponentModel.Component AOwner) : base(AOwner) { }
        public TCaptionEditFrm(System.ComponentModel.Component AOwner, int Dummy, TConstructorMarker CreateNew) : base(AOwner, Dummy, CreateNew) { }
    }
}
