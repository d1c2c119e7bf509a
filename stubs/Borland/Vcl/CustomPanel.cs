// Stand-in for the Borland runtime (VCL.NET ExtCtrls and StdCtrls units): the panel the graph
// is built on, and the scroll bar it scrolls with.
using global::System;
using global::System.ComponentModel;
using WF = global::System.Windows.Forms;

namespace Borland.Vcl
{
    public enum TScrollCode { scLineUp, scLineDown, scPageUp, scPageDown, scPosition, scTrack, scTop, scBottom, scEndScroll }
    public enum TScrollBarKind { sbHorizontal, sbVertical }
    public delegate void TScrollEvent(object Sender, TScrollCode ScrollCode, ref int ScrollPos);

    /// <summary>A scroll bar over the WinForms one; OnScroll reports each step with its code.</summary>
    public class TScrollBar : TWinControl
    {
        WF.ScrollBar FBar;
        TScrollBarKind FKind;
        public TScrollEvent OnScroll;
        public TNotifyEvent OnChange;
        public TScrollBar(Component AOwner) : base(AOwner) { Kind = TScrollBarKind.sbHorizontal; SetBounds(0, 0, 121, WF.SystemInformation.HorizontalScrollBarHeight); } // VCL's size
        public TScrollBarKind Kind
        {
            get => FKind;
            set
            {
                if (FBar != null && value != FKind) SetBounds(Left, Top, Height, Width); // VCL turns the bar round
                FKind = value;
                if (FBar != null) { ((WF.Control)this).Controls.Remove(FBar); FBar.Dispose(); }
                FBar = value == TScrollBarKind.sbHorizontal ? (WF.ScrollBar)new WF.HScrollBar() : new WF.VScrollBar();
                FBar.Dock = WF.DockStyle.Fill;
                FBar.Scroll += (s, e) =>
                {
                    var code = e.Type == WF.ScrollEventType.SmallDecrement ? TScrollCode.scLineUp : e.Type == WF.ScrollEventType.SmallIncrement ? TScrollCode.scLineDown
                        : e.Type == WF.ScrollEventType.LargeDecrement ? TScrollCode.scPageUp : e.Type == WF.ScrollEventType.LargeIncrement ? TScrollCode.scPageDown
                        : e.Type == WF.ScrollEventType.ThumbTrack ? TScrollCode.scTrack : e.Type == WF.ScrollEventType.ThumbPosition ? TScrollCode.scPosition
                        : e.Type == WF.ScrollEventType.First ? TScrollCode.scTop : e.Type == WF.ScrollEventType.Last ? TScrollCode.scBottom : TScrollCode.scEndScroll;
                    int pos = e.NewValue;
                    OnScroll?.Invoke(this, code, ref pos);
                    e.NewValue = Math.Max(FBar.Minimum, Math.Min(pos, FBar.Maximum));
                };
                FBar.ValueChanged += (s, e) => OnChange?.Invoke(this);
                ((WF.Control)this).Controls.Add(FBar);
            }
        }
        public int Min { get => FBar.Minimum; set => FBar.Minimum = value; }
        public int Max { get => FBar.Maximum; set => FBar.Maximum = value; }
        public int Position { get => FBar.Value; set => FBar.Value = Math.Max(FBar.Minimum, Math.Min(value, FBar.Maximum)); }
        public int SmallChange { get => FBar.SmallChange; set => FBar.SmallChange = value; }
        public int LargeChange { get => FBar.LargeChange; set => FBar.LargeChange = value; }
        /// <summary>
        /// PageSize and LargeChange share one WinForms value here, so setting either one changes
        /// the other. In VCL they are separate: PageSize sizes the thumb, and LargeChange is the
        /// step of a page click.
        /// </summary>
        public int PageSize { get => FBar.LargeChange; set => FBar.LargeChange = Math.Max(value, 1); }
        public new bool Enabled { get => base.Enabled; set { base.Enabled = value; FBar.Enabled = value; } }
        public void SetParams(int APosition, int AMin, int AMax) { FBar.Minimum = AMin; FBar.Maximum = AMax; Position = APosition; }
    }
}
