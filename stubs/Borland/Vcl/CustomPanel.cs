// Stand-in for the Borland runtime (VCL.NET ExtCtrls and StdCtrls units): the panel the graph
// is built on, and the scroll bar it scrolls with.
using global::System;
using global::System.ComponentModel;
using WF = global::System.Windows.Forms;

namespace Borland.Vcl
{
    /// <summary>A panel that paints itself through Canvas (TCustomControl) and holds child controls.</summary>
    public class TCustomPanel : TCustomControl
    {
        TBorderStyle FBorderStyle;
        public TBevelCut BevelOuter = TBevelCut.bvRaised, BevelInner = TBevelCut.bvNone;
        public bool Ctl3D = true, ParentCtl3D = true;
        public readonly TSizeConstraints Constraints = new TSizeConstraints();
        public TCustomPanel(Component AOwner) : base(AOwner) { ControlStyle |= TControlStyle.csAcceptsControls; }
        public TBorderStyle BorderStyle { get => FBorderStyle; set { FBorderStyle = value; Invalidate(); } }
        protected internal bool stored_Ctl3D() => !ParentCtl3D;

        // The graph built on the panel overrides these as public, so the panel declares them anew
        // and routes the WinForms events to them.
        public new virtual void Click() => OnClick?.Invoke(this);
        public new virtual void DblClick() => OnDblClick?.Invoke(this);
        public new virtual void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y) => OnMouseDown?.Invoke(this, Button, Shift, X, Y);
        public new virtual void MouseMove(TShiftState Shift, int X, int Y) => OnMouseMove?.Invoke(this, Shift, X, Y);
        public new virtual void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y) => OnMouseUp?.Invoke(this, Button, Shift, X, Y);
        internal override void VclClick(bool Double) { if (Double) DblClick(); else Click(); }
        internal override void VclMouse(int Kind, WF.MouseEventArgs e)
        {
            var btn = e.Button == WF.MouseButtons.Right ? TMouseButton.mbRight : e.Button == WF.MouseButtons.Middle ? TMouseButton.mbMiddle : TMouseButton.mbLeft;
            var shift = ShiftOf(ModifierKeys, Kind == 2 ? e.Button : MouseButtons | e.Button);
            if (Kind == 0) MouseDown(btn, shift, e.X, e.Y);
            else if (Kind == 1) MouseMove(shift, e.X, e.Y);
            else MouseUp(btn, shift, e.X, e.Y);
        }
    }

    public class TPanel : TCustomPanel
    {
        public TPanel(Component AOwner) : base(AOwner) { }
    }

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
        public TScrollBar(Component AOwner) : base(AOwner) { Kind = TScrollBarKind.sbHorizontal; }
        public TScrollBarKind Kind
        {
            get => FKind;
            set
            {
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
        public int PageSize { get => FBar.LargeChange; set => FBar.LargeChange = Math.Max(value, 1); }
        public new bool Enabled { get => base.Enabled; set { base.Enabled = value; FBar.Enabled = value; } }
        public void SetParams(int APosition, int AMin, int AMax) { FBar.Minimum = AMin; FBar.Maximum = AMax; Position = APosition; }
    }
}
