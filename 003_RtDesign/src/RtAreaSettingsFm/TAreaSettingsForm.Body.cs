// The form's body (its source had only the metaclass piece), written from its caller in
// RtDesign/PropertyEditors.cs: the editor hands AreaSettings in, shows the form and on OK
// assigns AreaSettings back. The form edits a copy of its own, so Cancel changes nothing.
using Borland.Vcl;
using RtAreaStylesCombo;
using RtColorPicker;
using RtStyles;

namespace RtAreaSettingsFm
{
    public partial class TAreaSettingsForm
    {
        public TBitBtn OKBtn, CancelBtn;
        public TCheckBox VisibleCheck;
        public TLabel StyleLabel, ForeLabel, BackLabel;
        public TRtAreaStylesCombo StyleCombo;
        public TRtColorPickCombo ForePick, BackPick;
        internal readonly TRtAreaSettings FSettings = new TRtAreaSettings(null);

        public TRtAreaSettings AreaSettings
        {
            get => FSettings;
            set
            {
                FSettings.Assign(value);
                VisibleCheck.Checked = FSettings.Visible;
                StyleCombo.AreaStyle = FSettings.AreaStyle;
                ForePick.ActiveColor = FSettings.ForeColor;
                BackPick.ActiveColor = FSettings.BackColor;
            }
        }

        public void FormClose(object Sender, ref TCloseAction Action)
        {
            if (ModalResult != TModalResult.mrOk) return;
            FSettings.Visible = VisibleCheck.Checked;
            FSettings.AreaStyle = StyleCombo.AreaStyle;
            FSettings.ForeColor = ForePick.ActiveColor;
            FSettings.BackColor = BackPick.ActiveColor;
        }

        public TAreaSettingsForm(System.ComponentModel.Component AOwner) : base(AOwner) { }
        public TAreaSettingsForm(System.ComponentModel.Component AOwner, int Dummy, TConstructorMarker CreateNew) : base(AOwner, Dummy, CreateNew) { }
    }
}
