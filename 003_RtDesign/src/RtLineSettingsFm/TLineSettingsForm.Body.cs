// The form's body (its source had only the metaclass piece), written from its caller in
// RtDesign/PropertyEditors.cs: the editor hands LineSettings in, shows the form and on OK
// assigns LineSettings back. The form edits a copy of its own, so Cancel changes nothing.
using Borland.Vcl;
using RtColorPicker;
using RtDashStylesCombo;
using RtFloatEdit;
using RtStyles;
namespace RtLineSettingsFm
{
    public partial class TLineSettingsForm
    {
        public TBitBtn OKBtn, CancelBtn;
        public TCheckBox VisibleCheck;
        public TLabel ColorLabel, WidthLabel, DashLabel;
        public TRtColorPickCombo ColorPick;
        public TRtNumericUpDn WidthUpDown;
        public TRtDashStylesCombo DashStylesCombo;
        internal readonly TRtLineSettings FSettings = new TRtLineSettings(null);
        public TRtLineSettings LineSettings
        {
            get => FSettings;
            set
            {
                FSettings.Assign(value);
                VisibleCheck.Checked = FSettings.Visible;
                ColorPick.ActiveColor = FSettings.Color;
                WidthUpDown.Value = FSettings.Width;
                DashStylesCombo.DashStyle = FSettings.DashStyle;
            }
        }
        public void FormClose(object Sender, ref TCloseAction Action)
        {
            if (ModalResult != TModalResult.mrOk) return;
            FSettings.Visible = VisibleCheck.Checked;
            FSettings.Color = ColorPick.ActiveColor;
            FSettings.Width = (float)WidthUpDown.Value;
            FSettings.DashStyle = DashStylesCombo.DashStyle;
        }
        public TLineSettingsForm(System.ComponentModel.Component AOwner) : base(AOwner) { }
        public TLineSettingsForm(System.ComponentModel.Component AOwner, int Dummy, TConstructorMarker CreateNew) : base(AOwner, Dummy, CreateNew) { }
    }
}
