// Stand-in for the Borland runtime (VCL.NET Dialogs unit): ShowMessage and MessageDlg. They show a
// WinForms message box; where nobody can answer one (tests, Xvfb), set MessageHook: it then gets
// each message instead and gives the button that answers it.
using global::System;
using WF = global::System.Windows.Forms;

namespace Borland.Vcl
{
    public enum TMsgDlgType { mtWarning, mtError, mtInformation, mtConfirmation, mtCustom }
    [Flags] public enum TMsgDlgButtons { mbYes = 1, mbNo = 2, mbOK = 4, mbCancel = 8, mbAbort = 16, mbRetry = 32, mbIgnore = 64, mbAll = 128, mbNoToAll = 256, mbYesToAll = 512, mbHelp = 1024 }
    public delegate int TMessageHook(string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons);
}

namespace Borland.Vcl.Units
{
    public sealed partial class Dialogs
    {
        public const TMsgDlgButtons mbYesNo = TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo;
        public const TMsgDlgButtons mbYesNoCancel = TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo | TMsgDlgButtons.mbCancel;
        public const TMsgDlgButtons mbOKCancel = TMsgDlgButtons.mbOK | TMsgDlgButtons.mbCancel;

        /// <summary>Where set, receives every message instead of a message box and returns the modal result that answers it.</summary>
        public static TMessageHook MessageHook;

        public static void ShowMessage(string Msg) => MessageDlg(Msg, TMsgDlgType.mtCustom, TMsgDlgButtons.mbOK, 0);

        /// <summary>Shows Msg with the buttons asked for; gives the modal result of the button pressed.</summary>
        public static int MessageDlg(string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, int HelpCtx)
        {
            if (MessageHook != null) return MessageHook(Msg, DlgType, Buttons);
            var b = (Buttons & TMsgDlgButtons.mbYes) != 0 ? ((Buttons & TMsgDlgButtons.mbCancel) != 0 ? WF.MessageBoxButtons.YesNoCancel : WF.MessageBoxButtons.YesNo)
                : (Buttons & TMsgDlgButtons.mbRetry) != 0 ? WF.MessageBoxButtons.RetryCancel
                : (Buttons & TMsgDlgButtons.mbCancel) != 0 ? WF.MessageBoxButtons.OKCancel : WF.MessageBoxButtons.OK;
            var i = DlgType == TMsgDlgType.mtWarning ? WF.MessageBoxIcon.Warning : DlgType == TMsgDlgType.mtError ? WF.MessageBoxIcon.Error
                : DlgType == TMsgDlgType.mtInformation ? WF.MessageBoxIcon.Information : DlgType == TMsgDlgType.mtConfirmation ? WF.MessageBoxIcon.Question : WF.MessageBoxIcon.None;
            return (int)WF.MessageBox.Show(Msg, WF.Application.ProductName, b, i);
        }
    }
}
