// The form's body (its source had only the metaclass piece), written from its caller in
// RtDesign/PropertyEditors.cs: the editor hands LineSettings in, shows the form and on OK
// assigns LineSettings back. The form edits a copy of its own, so Cancel changes nothing.
using Borland.Vcl;
using RtColorPicker;
using RtDashStylesCombo;
using RtFloatEdit;
using RtStyles;
namespace RtSimpleLineSettingsFm
{
    public partial class TSimpleLinesettingsForm
    {
        public TBitBtn OKBtn, CancelBtn;
        public TLabel ColorLabel, WidthLabel, DashLabel;
        public TRtColorPickCombo ColorPick;
        public TRtNumericUpDn WidthUpDown;
        public TRtDashStylesCombo DashStylesCombo;
        internal readonly TRtSimpleLineSettings FSettings = new TRtSimpleLineSettings(null);
        public TRtSimpleLineSettings LineSettings
        {
            get => FSettings;
            set
            {
                FSettings.Assign(value);
                ColorPick.ActiveColor = FSettings.Color;
                WidthUpDown.Value = FSettings.Width;
                DashStylesCombo.DashStyle = FSettings.DashStyle;
            }
        }
        public void FormClose(object Sender, ref TCloseAction Action)
        {
            if (ModalResult != TModalResult.mrOk) return;
            FSettings.Color = ColorPick.ActiveColor;
            FSettings.Width = (float)WidthUpDown.Value;
            FSettings.DashStyle = DashStylesCombo.DashStyle;
        }
        public TSimpleLinesettingsForm(System.ComponentModel.Component AOwner) : base(AOwner) { }
        public TSimpleLinesettingsForm(System.ComponentModel.Component AOwner, int Dummy, TConstructorMarker CreateNew) : base(AOwner, Dummy, CreateNew) { }
    }
}
