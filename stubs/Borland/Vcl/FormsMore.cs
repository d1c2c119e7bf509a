// Stand-in for the Borland runtime (VCL.NET Forms unit): a form's bounds are its window's (Left and
// Top on the screen), and an auto-sized form fits its controls when it shows.
using global::System;
using WF = global::System.Windows.Forms;

namespace Borland.Vcl
{
    public partial class TCustomForm
    {
        /// <summary>Moves and sizes the form's window where it has one, else the form.</summary>
        public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
        {
            FLeft = ALeft; FTop = ATop;
            if (Host == null) { base.SetBounds(ALeft, ATop, AWidth, AHeight); return; }
            Host.Location = new global::System.Drawing.Point(ALeft, ATop);
            if (AWidth != Width || AHeight != Height) Host.ClientSize = new global::System.Drawing.Size(AWidth, AHeight);
        }
        int FLeft, FTop;
        /// <summary>The form's position on the screen.</summary>
        public new int Left { get => Host != null && Host.Visible ? Host.Left : FLeft; set => SetBounds(value, Top, Width, Height); }
        public new int Top { get => Host != null && Host.Visible ? Host.Top : FTop; set => SetBounds(Left, value, Width, Height); }

        /// <summary>Before showing: an auto-sized form takes the size of its controls' bounds.</summary>
        void PrepareShow()
        {
            if (!AutoSize) return;
            int w = 0, h = 0;
            foreach (WF.Control c in ((WF.Control)this).Controls) if (c is TControl t && t.Visible) { w = Math.Max(w, c.Right); h = Math.Max(h, c.Bottom); }
            if (w > 0 && h > 0) { ClientWidth = w; ClientHeight = h; if (Host != null) Host.ClientSize = new global::System.Drawing.Size(w, h); }
        }
    }
}
