// The form's body (its source had only the metaclass piece), written from its caller in
// RtDesign/PropertyEditors.cs: the editor hands Gradient in, shows the form and on OK
// assigns Gradient back. The runtime's gradient frame edits a copy the form owns, so Cancel changes nothing.
using Borland.Vcl;
using RtGradientFrm;
using RtStyles;

namespace RtGradientSettingsFm
{
    public partial class TGradientSettingsForm
    {
        public TBitBtn OKBtn, CancelBtn;
        public TRtGradientFrame GradientFrame;
        internal readonly TRtGradientSettings FGradient = new TRtGradientSettings(null);

        public TRtGradientSettings Gradient
        {
            get => FGradient;
            set { FGradient.Assign(value); GradientFrame.Gradient = FGradient; }
        }

        public TGradientSettingsForm(System.ComponentModel.Component AOwner) : base(AOwner) { }
        public TGradientSettingsForm(System.ComponentModel.Component AOwner, int Dummy, TConstructorMarker CreateNew) : base(AOwner, Dummy, CreateNew) { }
    }
}
