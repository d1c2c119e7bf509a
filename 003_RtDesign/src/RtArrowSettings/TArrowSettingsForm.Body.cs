// The form's body (its source had only the metaclass piece), written from its callers in
// RtDesign/PropertyEditors.cs: the editor fills Settings, shows the form, and on OK copies Settings
// back; the axis-arrow editor hides the dash, width and colour controls.
using Borland.Vcl;
using RtColorPicker;
using RtDashStylesCombo;
using RtFloatEdit;
using RtStyles;

namespace RtArrowSettings
{
    public partial class TArrowSettingsForm
    {
        public TBitBtn OKBtn, CancelBtn;
        public TCheckBox VisibleCheck;
        public TLabel PointLengthLabel, InnerLengthLabel, PointHeightLabel, DashLabel, WidthLabel, ColorLabel;
        public TRtNumericUpDn PointLengthUpDown, InnerLengthUpDown, PointHeightUpDown, WidthUpDown;
        public TRtDashStylesCombo DashStylesCombo;
        public TRtColorPickCombo ColorPick;
        /// <summary>The form's own settings: the editor copies into and out of it, so Cancel leaves the component alone.</summary>
        public readonly TRtArrowSettings Settings = new TRtArrowSettings(null);

        public void FormShow(object Sender)
        {
            VisibleCheck.Checked = Settings.Visible;
            PointLengthUpDown.Value = Settings.PointLength;
            InnerLengthUpDown.Value = Settings.InnerLength;
            PointHeightUpDown.Value = Settings.PointHeight;
            WidthUpDown.Value = Settings.Width;
            DashStylesCombo.DashStyle = Settings.DashStyle;
            ColorPick.ActiveColor = Settings.Color;
        }

        public void FormClose(object Sender, ref TCloseAction Action)
        {
            if (ModalResult != TModalResult.mrOk) return;
            Settings.Visible = VisibleCheck.Checked;
            Settings.PointLength = (float)PointLengthUpDown.Value;
            Settings.InnerLength = (float)InnerLengthUpDown.Value;
            Settings.PointHeight = (float)PointHeightUpDown.Value;
            Settings.Width = (float)WidthUpDown.Value;
            Settings.DashStyle = DashStylesCombo.DashStyle;
            Settings.Color = ColorPick.ActiveColor;
        }

        public TArrowSettingsForm(System.ComponentModel.Component AOwner) : base(AOwner) { }
        public TArrowSettingsForm(System.ComponentModel.Component AOwner, int Dummy, TConstructorMarker CreateNew) : base(AOwner, Dummy, CreateNew) { }
    }
}
