// The form's body (its source had only the metaclass piece), written from its caller in
// RtDesign/RtTools2D_Studio2005_net_VclDesigners.cs: TRtVariablesPropEditor sets Values,
// calls FillBox, shows the form and on OK copies Values back. The edit holds the numbers separated by semicolons.
using System.Collections.Generic;
using Borland.Vcl;

namespace RtDoubleArrayEditor
{
    public partial class TDoubleArrayEditor
    {
        public TBitBtn OKBtn, CancelBtn;
        public TLabel InfoLabel;
        public TEdit ValuesEdit;
        public double[] Values;

        /// <summary>Puts Values into the edit, separated by "; ".</summary>
        public void FillBox()
        {
            var l = new List<string>();
            if (Values != null) foreach (var v in Values) l.Add(Borland.Vcl.Units.SysUtils.FloatToStr(v));
            ValuesEdit.Text = string.Join("; ", l);
        }

        /// <summary>On OK, Values becomes the edit's numbers; empty parts are skipped, a bad number keeps the form open.</summary>
        public void FormCloseQuery(object Sender, ref bool CanClose)
        {
            if (ModalResult != TModalResult.mrOk) return;
            var l = new List<double>();
            foreach (var part in (ValuesEdit.Text ?? "").Split(';'))
            {
                string s = part.Trim();
                if (s.Length == 0) continue;
                if (!double.TryParse(s, out double d)) { Borland.Vcl.Units.Dialogs.ShowMessage("'" + s + "' is not a number"); CanClose = false; return; }
                l.Add(d);
            }
            Values = l.ToArray();
        }

        public TDoubleArrayEditor(System.ComponentModel.Component AOwner) : base(AOwner) { }
        public TDoubleArrayEditor(System.ComponentModel.Component AOwner, int Dummy, TConstructorMarker CreateNew) : base(AOwner, Dummy, CreateNew) { }
    }
}
