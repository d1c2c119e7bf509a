/*
 * Hosts the shared borderless, stay-on-top pick form that TRtAreaStylesCombo shows as its
 * drop-down. It holds one TRtAreaStylesList that fills the client area, and it hides itself when
 * it loses activation.
 */
namespace RtAreaStylesPick {
    using RtAreaStylesList;
    using Borland.Vcl;
    using System.Runtime.InteropServices;
    
    [Borland.Delphi.TUnitName("RtAreaStylesPick")]
    public class TRtAreaStylesForm : TForm {
        /// <summary>
        /// The combo sizes, colors and hooks this list in DropDown, and reads the chosen style from
        /// it in PickChanged.
        /// </summary>
        public RtAreaStylesList.TRtAreaStylesList AreaStylesList;
        public void FormDeactivate(object Sender) {
            Hide();
        }
        static TRtAreaStylesForm() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtAreaStylesPick.Units.RtAreaStylesPick).TypeHandle);
        }
        /// <summary>
        /// Builds the form in code: a 241 by 260 client area filled by the list, parented to the
        /// main form's window and hidden until shown.
        /// </summary>
        [Borland.Delphi.TIdentifier("CreateNew")]
        public TRtAreaStylesForm(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In()] [DefaultParameterValue(((Borland.Vcl.__n42ae3995bb5a27f8201ec102)(0)))] Borland.Vcl.__n42ae3995bb5a27f8201ec102 a) : 
                base(AOwner, Dummy, a) {
            ClientHeight = 260;
            ClientWidth = 241;
            AreaStylesList = new TRtAreaStylesList(this);
            AreaStylesList.Parent = this;
            AreaStylesList.Left = 0;
            AreaStylesList.Top = 0;
            AreaStylesList.Width = 241;
            AreaStylesList.Height = 260;
            ParentWindow = Borland.Vcl.Units.Forms.Application.MainFormHandle;
            FormStyle = TFormStyle.fsStayOnTop;
            BorderStyle = TFormBorderStyle.bsNone;
            Visible = false;
            OnDeactivate += FormDeactivate;
        }
        /// <summary>
        /// Calls only the base constructor. The list is not created on this path, so AreaStylesList
        /// stays null.
        /// </summary>
        public TRtAreaStylesForm(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
        }
    }
}
