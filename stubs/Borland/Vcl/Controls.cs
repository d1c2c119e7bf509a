// Stand-in for the Borland runtime (VCL.NET Controls unit): TControl on a WinForms Control.
// VCL members whose names clash with WinForms ones are declared "new"; WinForms' On... overrides
// sit in TControlBase, which hands painting, mouse and key events to the VCL virtuals.
using global::System;
using global::System.ComponentModel;
using global::System.Drawing;
using WF = global::System.Windows.Forms;
using SDGraphics = global::System.Drawing.Graphics;

namespace Borland.Vcl
{
    public enum TAlign { alNone, alTop, alBottom, alLeft, alRight, alClient, alCustom }
    [Flags] public enum TAnchors : byte { akLeft = 1, akTop = 2, akRight = 4, akBottom = 8 }
    public enum TCursor : short
    {
        crDefault = 0, crNone = -1, crArrow = -2, crCross = -3, crIBeam = -4, crSizeNESW = -6, crSizeNS = -7, crSizeNWSE = -8,
        crSizeWE = -9, crUpArrow = -10, crHourGlass = -11, crDrag = -12, crNoDrop = -13, crHSplit = -14, crVSplit = -15,
        crMultiDrag = -16, crSQLWait = -17, crNo = -18, crAppStart = -19, crHelp = -20, crHandPoint = -21, crSizeAll = -22
    }
    public enum TMouseButton { mbLeft, mbRight, mbMiddle }
    public enum TDragMode { dmManual, dmAutomatic }
    public enum TDragState { dsDragEnter, dsDragLeave, dsDragMove }
    [Flags] public enum TControlStyle { csAcceptsControls = 1, csCaptureMouse = 2, csDesignInteractive = 4, csClickEvents = 8, csFramed = 16, csSetCaption = 32, csOpaque = 64, csDoubleClicks = 128, csFixedWidth = 256, csFixedHeight = 512, csNoDesignVisible = 1024, csReplicatable = 2048, csNoStdEvents = 4096, csDisplayDragImage = 8192, csReflector = 16384, csActionClient = 32768, csMenuEvents = 65536, csParentBackground = 131072 }

    public delegate void TMouseEvent(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y);
    public delegate void TMouseMoveEvent(object Sender, TShiftState Shift, int X, int Y);
    public delegate void TKeyEvent(object Sender, ref ushort Key, TShiftState Shift);
    public delegate void TKeyPressEvent(object Sender, ref char Key);
    public delegate void TDragOverEvent(object Sender, object Source, int X, int Y, TDragState State, ref bool Accept);
    public delegate void TDragDropEvent(object Sender, object Source, int X, int Y);
    public delegate void TStartDragEvent(object Sender, ref object DragObject);
    public delegate void TEndDragEvent(object Sender, object Target, int X, int Y);
    public delegate void TContextPopupEvent(object Sender, TPoint MousePos, ref bool Handled);

    [AttributeUsage(AttributeTargets.All)] public sealed class TComponentNameAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public sealed class TSetElementTypeAttribute : Attribute { public TSetElementTypeAttribute(Type T) { } }
    [AttributeUsage(AttributeTargets.All)] public sealed class TCaptionAttribute : Attribute { }

    /// <summary>WinForms' side of every VCL control: its On... overrides call the VCL virtuals.</summary>
    public class TControlBase : WF.Control
    {
        internal virtual void VclPaint(SDGraphics G) { }
        internal virtual void VclMouse(int Kind, WF.MouseEventArgs e) { }
        internal virtual void VclClick(bool Double) { }
        internal virtual void VclResize() { }
        internal virtual bool VclKey(int Kind, ref ushort Key, ref char Ch) => false;
        internal virtual void VclMouseEnterLeave(bool Enter) { }
        internal virtual void VclFocus(bool Enter) { }

        protected override void OnPaint(WF.PaintEventArgs e) { base.OnPaint(e); VclPaint(e.Graphics); (this as TWinControl)?.PaintGraphicControls(e.Graphics); }
        protected override void OnMouseDown(WF.MouseEventArgs e) { base.OnMouseDown(e); if (!((this as TWinControl)?.RouteMouse(0, e) ?? false)) VclMouse(0, e); }
        protected override void OnMouseMove(WF.MouseEventArgs e) { base.OnMouseMove(e); if (!((this as TWinControl)?.RouteMouse(1, e) ?? false)) VclMouse(1, e); }
        protected override void OnMouseUp(WF.MouseEventArgs e) { base.OnMouseUp(e); if (!((this as TWinControl)?.RouteMouse(2, e) ?? false)) VclMouse(2, e); }
        protected override void OnClick(EventArgs e) { base.OnClick(e); if (!((this as TWinControl)?.RouteClick(false) ?? false)) VclClick(false); }
        protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); if (!((this as TWinControl)?.RouteClick(true) ?? false)) VclClick(true); }
        protected override void OnResize(EventArgs e) { base.OnResize(e); VclResize(); }
        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); VclMouseEnterLeave(true); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); VclMouseEnterLeave(false); }
        protected override void OnEnter(EventArgs e) { base.OnEnter(e); VclFocus(true); TControlScrollBar.InView(this); }
        protected override void OnLeave(EventArgs e) { base.OnLeave(e); VclFocus(false); }
        protected override void OnKeyDown(WF.KeyEventArgs e) { base.OnKeyDown(e); ushort k = (ushort)e.KeyCode; char c = '\0'; if (VclKey(0, ref k, ref c)) e.Handled = true; }
        protected override void OnKeyUp(WF.KeyEventArgs e) { base.OnKeyUp(e); ushort k = (ushort)e.KeyCode; char c = '\0'; if (VclKey(2, ref k, ref c)) e.Handled = true; }
        protected override void OnKeyPress(WF.KeyPressEventArgs e) { base.OnKeyPress(e); ushort k = 0; char c = e.KeyChar; VclKey(1, ref k, ref c); if (c == '\0') e.Handled = true; else e.KeyChar = c; }
    }

    public partial class TControl : TControlBase
    {
        protected internal bool Disposed_;
        bool FVisible = true;
        bool FAutoSize;
        TFont FFont;
        TCursor FCursor;
        TAlign FAlign;
        TAnchors FAnchors = TAnchors.akLeft | TAnchors.akTop;
        string FHint = "";
        bool FShowHint, FParentShowHint = true, FParentFont = true, FDesktopFont;
        /// <summary>
        /// VCL's TControl also starts with csSetCaption in its style, which this stub leaves out.
        /// </summary>
        protected internal TControlStyle ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csDoubleClicks;
        internal TCanvas FPaintCanvas;

        public TNotifyEvent OnClick, OnDblClick;
        public TMouseEvent OnMouseDown, OnMouseUp;
        public TMouseMoveEvent OnMouseMove;
        public TDragOverEvent OnDragOver;
        public TDragDropEvent OnDragDrop;
        public TStartDragEvent OnStartDrag;
        public TEndDragEvent OnEndDrag;
        public TContextPopupEvent OnContextPopup;
        public TNotifyEvent OnResize;
        public TPopupMenu PopupMenu;
        public TDragMode DragMode;
        public TCursor DragCursor = TCursor.crDrag;

        /// <summary>
        /// In VCL a control has no Controls list of its own (only TWinControl's indexed one, reached
        /// through get_Controls), so "Controls" in a control's code names the Controls unit.
        /// </summary>
        public new class Controls : Borland.Vcl.Units.Controls { }

        public string ClassName() => GetType().Name;

        /// <summary>Class reference for TControl and the controls' metaclasses: the virtual constructor takes the owner.</summary>
        public class __n4ca8c4fc9c8d6b046098b255 : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public __n4ca8c4fc9c8d6b046098b255() { FInstanceTypeHandle = typeof(TControl).TypeHandle; }
            public virtual object __n44d8890f883820620ec58307(Component AOwner) => Activator.CreateInstance(InstanceType, AOwner);
        }
        public static string ClassName(__n4ca8c4fc9c8d6b046098b255 Self) => Borland.Delphi.TObjectHelper.ClassName(Self);
        /// <summary>The client area's top left corner on the screen.</summary>
        public TPoint ClientOrigin => PointToScreen(global::System.Drawing.Point.Empty);
        public void FreeNotification(Component AComponent) => TComponentHelper.FreeNotification(this, AComponent);

        public TControl(Component AOwner)
        {
            SetStyle(WF.ControlStyles.UserPaint | WF.ControlStyles.AllPaintingInWmPaint | WF.ControlStyles.OptimizedDoubleBuffer | WF.ControlStyles.ResizeRedraw | WF.ControlStyles.SupportsTransparentBackColor, true);
            TComponentHelper.Create(this, AOwner);
            FFont = new TFont();
            FFont.OnChange = FontChanged;
        }

        void FontChanged(object Sender) { base.Font = FFont; Invalidate(); }

        public TComponentState ComponentState => TComponentHelper.get_ComponentState(this);
        public Component Owner => TComponentHelper.get_Owner(this);

        /// <summary>
        /// The VCL parent. A graphic control has no window of its own, as in VCL: it is not a WinForms
        /// child; the parent paints it and hands it the mouse (see TWinControl).
        /// </summary>
        public new TWinControl Parent { get => FVclParent; set { if (value != FVclParent) SetParent(value); } }
        internal TWinControl FVclParent;
        internal virtual bool Windowless => this is TGraphicControl;
        protected internal virtual void SetParent(TWinControl AParent)
        {
            // Unlike VCL, which raises EInvalidOperation when a control is made its own parent,
            // this stub makes no such check.
            FVclParent?.FVclControls.Remove(this);
            FVclParent?.Invalidate();
            FVclParent = AParent;
            AParent?.FVclControls.Add(this);
            if (Windowless) AParent?.Invalidate();
            else
            {
                base.Parent = AParent;
                if (AParent != null) base.BringToFront(); // as in VCL, a control placed later lies above the earlier ones
                Realign(Top);
            }
            if (AParent != null && FParentFont) { FFont.Assign(AParent.Font); }
        }

        public new int Left { get => base.Left; set => SetBounds(value, Top, Width, Height); }
        public new int Top { get => base.Top; set => SetBounds(Left, value, Width, Height); }
        public new int Width { get => base.Width; set => SetBounds(Left, Top, value, Height); }
        public new int Height { get => base.Height; set => SetBounds(Left, Top, Width, value); }
        /// <summary>A graphic control has its parent repaint where it was and where it goes, as VCL's SetBounds does.</summary>
        public new virtual void SetBounds(int ALeft, int ATop, int AWidth, int AHeight) { if (FAlign == TAlign.alTop) Realign(ATop); if (Windowless) Invalidate(); base.SetBounds(ALeft, ATop, AWidth, AHeight); if (Windowless) Invalidate(); }
        public TRect BoundsRect { get => new TRect(Left, Top, Left + Width, Top + Height); set => SetBounds(value.Left, value.Top, value.Width, value.Height); }
        public new TRect ClientRect => new TRect(0, 0, ClientSize.Width, ClientSize.Height);
        public int ClientWidth { get => ClientSize.Width; set => ClientSize = new Size(value, ClientSize.Height); }
        public int ClientHeight { get => ClientSize.Height; set => ClientSize = new Size(ClientSize.Width, value); }

        /// <summary>The control's own visibility flag, whatever its parents say.</summary>
        public new bool Visible
        {
            get => FVisible;
            set
            {
                if (FVisible == value) return;
                VisibleChanging();
                FVisible = value;
                base.Visible = value;
                object m = new TMessage(CM_VISIBLECHANGED);
                Borland.Delphi.TObjectHelper.Dispatch(this, ref m);
            }
        }
        public const int CM_VISIBLECHANGED = 45067;
        protected internal virtual void VisibleChanging() { }
        [Borland.Delphi.MessageMethod(CM_VISIBLECHANGED)]
        public virtual void CMVisibleChanged(ref TMessage Message) { Parent?.Invalidate(); }

        public new TFont Font { get => FFont; set => FFont.Assign(value); }
        public bool ParentFont { get => FParentFont; set { FParentFont = value; if (value && Parent != null) FFont.Assign(Parent.Font); } }
        /// <summary>
        /// Only stored in this stub; in VCL, setting it to true makes the control take the
        /// desktop's icon font.
        /// </summary>
        public bool DesktopFont { get => FDesktopFont; set => FDesktopFont = value; }
        public new TCursor Cursor { get => FCursor; set { FCursor = value; base.Cursor = CursorOf(value); } }
        internal static WF.Cursor CursorOf(TCursor C)
        {
            switch (C)
            {
                case TCursor.crCross: return WF.Cursors.Cross;
                case TCursor.crIBeam: return WF.Cursors.IBeam;
                case TCursor.crSizeNESW: return WF.Cursors.SizeNESW;
                case TCursor.crSizeNS: case TCursor.crVSplit: return WF.Cursors.SizeNS;
                case TCursor.crSizeNWSE: return WF.Cursors.SizeNWSE;
                case TCursor.crSizeWE: case TCursor.crHSplit: return WF.Cursors.SizeWE;
                case TCursor.crHourGlass: case TCursor.crSQLWait: return WF.Cursors.WaitCursor;
                case TCursor.crHandPoint: return WF.Cursors.Hand;
                // In VCL, crDrag is an arrow carrying a sheet, not the four-way sizing cursor it
                // becomes here.
                case TCursor.crSizeAll: case TCursor.crDrag: return WF.Cursors.SizeAll;
                case TCursor.crNo: case TCursor.crNoDrop: return WF.Cursors.No;
                case TCursor.crHelp: return WF.Cursors.Help;
                case TCursor.crAppStart: return WF.Cursors.AppStarting;
                // Here crNone, crArrow, crUpArrow and crMultiDrag all give the standard arrow,
                // whereas VCL hides the cursor for crNone and shows an upward arrow for crUpArrow.
                default: return WF.Cursors.Default;
            }
        }
        public string Hint { get => FHint; set => FHint = value ?? ""; }
        public bool ShowHint { get => FShowHint; set { FShowHint = value; FParentShowHint = false; } }
        public bool ParentShowHint { get => FParentShowHint; set => FParentShowHint = value; }
        public new TAlign Align
        {
            get => FAlign;
            set
            {
                FAlign = value;
                base.Dock = value == TAlign.alTop ? WF.DockStyle.Top : value == TAlign.alBottom ? WF.DockStyle.Bottom : value == TAlign.alLeft ? WF.DockStyle.Left
                    : value == TAlign.alRight ? WF.DockStyle.Right : value == TAlign.alClient ? WF.DockStyle.Fill : WF.DockStyle.None;
                Realign(Top);
            }
        }
        /// <summary>
        /// Orders the docked siblings as VCL aligns them, for WinForms, which docks the back child
        /// first: the alTop ones by their Top (this one, going to ATop, first among equals) at the
        /// back, the alClient ones in front of the other docked ones, so they fill what those leave.
        /// </summary>
        void Realign(int ATop)
        {
            if (FVclParent == null || Windowless) return;
            var wc = ((WF.Control)FVclParent).Controls;
            var tops = new global::System.Collections.Generic.List<TControl>();
            var keys = new global::System.Collections.Generic.List<long>();
            foreach (var c in FVclParent.FVclControls)
            {
                if (c.FAlign != TAlign.alTop || wc.GetChildIndex(c, false) < 0) continue;
                long k = 2L * (c == this ? ATop : c.Top) + (c == this ? 0 : 1);
                int i = keys.Count;
                while (i > 0 && keys[i - 1] > k) i--;
                keys.Insert(i, k);
                tops.Insert(i, c);
            }
            for (int i = 1; i < tops.Count; i++)
                if (wc.GetChildIndex(tops[i - 1]) < wc.GetChildIndex(tops[i])) { for (int j = tops.Count - 1; j >= 0; j--) ((WF.Control)tops[j]).SendToBack(); break; }
            foreach (var c in FVclParent.FVclControls)
                if (c.FAlign == TAlign.alClient && wc.GetChildIndex(c, false) >= 0)
                    foreach (var d in FVclParent.FVclControls)
                        if (d.FAlign != TAlign.alNone && d.FAlign != TAlign.alClient && wc.GetChildIndex(d, false) >= 0 && wc.GetChildIndex(d) < wc.GetChildIndex(c)) { ((WF.Control)c).BringToFront(); break; }
        }
        public new TAnchors Anchors
        {
            get => FAnchors;
            set
            {
                FAnchors = value;
                base.Anchor = (WF.AnchorStyles)(((value & TAnchors.akLeft) != 0 ? WF.AnchorStyles.Left : 0) | ((value & TAnchors.akTop) != 0 ? WF.AnchorStyles.Top : 0)
                    | ((value & TAnchors.akRight) != 0 ? WF.AnchorStyles.Right : 0) | ((value & TAnchors.akBottom) != 0 ? WF.AnchorStyles.Bottom : 0));
            }
        }
        public new bool AutoSize { get => FAutoSize; set => SetAutoSize(value); }
        protected internal virtual void SetAutoSize(bool Value) { if (FAutoSize != Value) { FAutoSize = Value; if (Value) AdjustSize(); } }
        protected internal virtual void AdjustSize() { }
        public virtual string Caption { get => Text; set => Text = value; }

        protected internal bool stored_Anchors() => true;
        protected internal bool stored_Enabled() => true;
        protected internal bool stored_OnClick() => true;
        protected internal bool stored_ShowHint() => !FParentShowHint;
        protected internal bool stored_Visible() => true;

        protected internal virtual void Loaded() => TComponentHelper.Loaded(this);
        /// <summary>
        /// Empty in this stub; VCL's TControl.Notification clears PopupMenu when that menu is
        /// removed.
        /// </summary>
        protected internal virtual void Notification(Component AComponent, TOperation Operation) { }
        protected internal virtual void SetName(string Value) { base.Name = Value ?? ""; TComponentHelper.SetName(this, Value); }
        public new string Name { get => base.Name; set => SetName(value); }

        protected internal new virtual void Click() => OnClick?.Invoke(this);
        protected internal virtual void DblClick() => OnDblClick?.Invoke(this);
        protected internal new virtual void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y) => OnMouseDown?.Invoke(this, Button, Shift, X, Y);
        protected internal new virtual void MouseMove(TShiftState Shift, int X, int Y) => OnMouseMove?.Invoke(this, Shift, X, Y);
        protected internal new virtual void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y) => OnMouseUp?.Invoke(this, Button, Shift, X, Y);
        protected internal new virtual void Resize() => OnResize?.Invoke(this);

        internal static TShiftState ShiftOf(WF.Keys Mods, WF.MouseButtons Buttons)
        {
            TShiftState s = 0;
            if ((Mods & WF.Keys.Shift) != 0) s |= TShiftState.ssShift;
            if ((Mods & WF.Keys.Control) != 0) s |= TShiftState.ssCtrl;
            if ((Mods & WF.Keys.Alt) != 0) s |= TShiftState.ssAlt;
            if ((Buttons & WF.MouseButtons.Left) != 0) s |= TShiftState.ssLeft;
            if ((Buttons & WF.MouseButtons.Right) != 0) s |= TShiftState.ssRight;
            if ((Buttons & WF.MouseButtons.Middle) != 0) s |= TShiftState.ssMiddle;
            return s;
        }
        internal override void VclMouse(int Kind, WF.MouseEventArgs e)
        {
            var btn = e.Button == WF.MouseButtons.Right ? TMouseButton.mbRight : e.Button == WF.MouseButtons.Middle ? TMouseButton.mbMiddle : TMouseButton.mbLeft;
            VclMouse(Kind, btn, ShiftOf(ModifierKeys, Kind == 2 ? e.Button : MouseButtons | e.Button), e.X, e.Y);
        }
        /// <summary>Hands a mouse event (0 down, 1 move, 2 up) to MouseDown, MouseMove or MouseUp.</summary>
        internal virtual void VclMouse(int Kind, TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            if (Kind == 0) MouseDown(Button, Shift, X, Y);
            else if (Kind == 1) MouseMove(Shift, X, Y);
            else MouseUp(Button, Shift, X, Y);
        }
        internal override void VclClick(bool Double) { if (Double) DblClick(); else Click(); }
        internal override void VclResize() => Resize();

        public void BringToFront0() => BringToFront();
        public new void BringToFront()
        {
            if (FVclParent != null) { FVclParent.FVclControls.Remove(this); FVclParent.FVclControls.Add(this); }
            if (Windowless) FVclParent?.Invalidate(); else base.BringToFront();
        }
        public new void Invalidate()
        {
            if (Windowless) { if (FVclParent != null) ((WF.Control)FVclParent).Invalidate(new global::System.Drawing.Rectangle(Left, Top, Width, Height), true); }
            else base.Invalidate();
        }
        public void Repaint() { base.Invalidate(); base.Update(); }

        public TPoint ClientToScreen(TPoint P) => Windowless ? (FVclParent == null ? P : FVclParent.ClientToScreen(new TPoint(P.X + Left, P.Y + Top))) : (TPoint)PointToScreen(P);
        public TPoint ScreenToClient(TPoint P)
        {
            if (!Windowless) return PointToClient(P);
            if (FVclParent == null) return P;
            var q = FVclParent.ScreenToClient(P);
            return new TPoint(q.X - Left, q.Y - Top);
        }

        /// <summary>Frees the control: Destroy runs once, leaves its parent as in VCL, then WinForms lets the control go.</summary>
        public virtual void Destroy()
        {
            TComponentHelper.Destroying(this);
            Parent = null;
            if (base.Parent != null) ((WF.Control)base.Parent).Controls.Remove(this);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && !Disposed_) Destroy();
            base.Dispose(disposing);
        }
        public void Free() => Dispose();
    }

    public partial class TWinControl : TControl
    {
        public TWinControl(Component AOwner) : base(AOwner) { }
        /// <summary>The VCL children in z-order (the last on top), graphic controls included.</summary>
        internal readonly global::System.Collections.Generic.List<TControl> FVclControls = new global::System.Collections.Generic.List<TControl>();
        public int ControlCount => FVclControls.Count;
        public TControl get_Controls(int Index) => FVclControls[Index];
        TControl FMouseControl;

        /// <summary>Paints the visible graphic children over the control, each in its own bounds.</summary>
        internal void PaintGraphicControls(SDGraphics G)
        {
            foreach (var c in FVclControls.ToArray())
            {
                if (!c.Windowless || !c.Visible || c.Width <= 0 || c.Height <= 0) continue;
                // Each child paints on a transparent surface of its own size (its code may reach the
                // surface through Canvas.Handle, which keeps no offset), laid over the parent.
                using (var bmp = new global::System.Drawing.Bitmap(c.Width, c.Height, global::System.Drawing.Imaging.PixelFormat.Format32bppArgb))
                {
                    using (var g = SDGraphics.FromImage(bmp)) { g.Clear(global::System.Drawing.Color.Transparent); c.VclPaint(g); }
                    G.DrawImage(bmp, c.Left, c.Top);
                }
            }
        }

        /// <summary>The topmost visible graphic child at a point whose CM_HITTEST answers yes.</summary>
        internal TControl GraphicControlAt(int X, int Y)
        {
            for (int i = FVclControls.Count - 1; i >= 0; i--)
            {
                var c = FVclControls[i];
                if (!c.Windowless || !c.Visible || !c.Enabled) continue;
                if (X < c.Left || Y < c.Top || X >= c.Left + c.Width || Y >= c.Top + c.Height) continue;
                object m = new TWMPosition(MessageConst.CM_HITTEST, X - c.Left, Y - c.Top) { Result = 1 };
                Borland.Delphi.TObjectHelper.Dispatch(c, ref m);
                if (((TMessage)m).Result != 0) return c;
            }
            return null;
        }

        /// <summary>Hands the mouse to the graphic child under it (or that it went down on) as VCL does.</summary>
        internal bool RouteMouse(int Kind, WF.MouseEventArgs e)
        {
            var c = Kind == 0 || FMouseControl == null || MouseButtons == WF.MouseButtons.None && Kind == 1 ? GraphicControlAt(e.X, e.Y) : FMouseControl;
            if (Kind == 0) FMouseControl = c;
            if (Kind == 1 && MouseButtons == WF.MouseButtons.None) ((WF.Control)this).Cursor = c != null ? CursorOf(c.Cursor) : CursorOf(Cursor);
            if (c == null) return false;
            c.VclMouse(Kind, new WF.MouseEventArgs(e.Button, e.Clicks, e.X - c.Left, e.Y - c.Top, e.Delta));
            return true;
        }
        internal bool RouteClick(bool Double)
        {
            var c = FMouseControl;
            if (c == null) return false;
            c.VclClick(Double);
            return true;
        }
        public bool Focused0() => base.Focused;
        public void SetFocus() => base.Focus();
        public bool HandleAllocated() => IsHandleCreated;
        public new bool DoubleBuffered { get => base.DoubleBuffered; set => base.DoubleBuffered = value; }
        /// <summary>Whether the control shows its parent's background (themes); kept for the code that sets it.</summary>
        public bool ParentBackground;
        /// <summary>
        /// Unlike VCL, where CreateWnd creates the window, here it is only a hook that runs once
        /// after WinForms has created the handle.
        /// </summary>
        protected internal virtual void CreateWnd() { }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); if (!WndDone) { WndDone = true; CreateWnd(); } }
        public bool TabStop0 { get => TabStop; set => TabStop = value; }
    }

    public static class TWinControlHelper
    {
        public static int get_ControlCount(TWinControl Self) => Self.ControlCount;
        public static TControl get_Controls(TWinControl Self, int Index) => Self.get_Controls(Index);
    }

    /// <summary>A control without a window of its own in VCL; here a control that paints itself through Canvas.</summary>
    public class TGraphicControl : TControl
    {
        readonly TCanvas FCanvas = new TCanvas();
        public TGraphicControl(Component AOwner) : base(AOwner) { FCanvas.Owner = this; }
        public TCanvas Canvas => FCanvas;
        /// <summary>A Graphics on the surface the control paints on (VCL.NET's CreateGraphics of a windowless control).</summary>
        public new SDGraphics CreateGraphics() => SDGraphics.FromHdc(FCanvas.Handle);
        protected internal new virtual void Paint() { }
        internal override void VclPaint(SDGraphics G)
        {
            FCanvas.Graphics = G;
            FCanvas.Font.Assign(Font);
            try { Paint(); } finally { FCanvas.Graphics = null; }
        }
        /// <summary>Paints the control onto G, as it would paint on screen.</summary>
        public void PaintTo(SDGraphics G) => VclPaint(G);
    }

    public class TCustomControl : TWinControl
    {
        readonly TCanvas FCanvas = new TCanvas();
        public TCustomControl(Component AOwner) : base(AOwner) { FCanvas.Owner = this; }
        public TCanvas Canvas => FCanvas;
        protected internal new virtual void Paint() { }
        internal override void VclPaint(SDGraphics G)
        {
            FCanvas.Graphics = G;
            FCanvas.Font.Assign(Font);
            try { Paint(); } finally { FCanvas.Graphics = null; }
        }
        public void PaintTo(SDGraphics G) => VclPaint(G);
    }

    public class TCustomLabel : TGraphicControl
    {
        public TAlignment Alignment = TAlignment.taLeftJustify;
        public TWinControl FocusControl;
        bool FTransparent;
        public TCustomLabel(Component AOwner) : base(AOwner) { base.SetAutoSize(true); }
        public bool Transparent { get => FTransparent; set { FTransparent = value; Invalidate(); } }
        /// <summary>
        /// Empty in this stub, so an auto-sized label keeps its bounds when the text changes,
        /// whereas VCL resizes it to fit the caption.
        /// </summary>
        public virtual void AdjustBounds() { }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); AdjustBounds(); Invalidate(); }
        protected internal override void Paint()
        {
            // Draws the caption at the top left, without the fill, Alignment or word wrap that
            // VCL's label applies, and without turning an ampersand into an underlined
            // accelerator.
            using (var f = (Font)Font) using (var b = new SolidBrush(TColorHelper.ToColor(Font.Color))) Canvas.Graphics.DrawString(Caption, f, b, 0, 0);
        }
    }

    public class TLabel : TCustomLabel
    {
        public TLabel(Component AOwner) : base(AOwner) { }
    }

    public partial class TPopupMenu : Component
    {
        public TPopupMenu(Component AOwner) { TComponentHelper.Create(this, AOwner); }
    }
}

namespace Borland.Vcl.Units
{
    /// <summary>Stand-in for the WinUtils unit: the module handle stands for the calling assembly.</summary>
    public sealed class WinUtils
    {
        static readonly global::System.Collections.Generic.Dictionary<IntPtr, global::System.Reflection.Assembly> Modules = new global::System.Collections.Generic.Dictionary<IntPtr, global::System.Reflection.Assembly>();
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IntPtr HInstance()
        {
            var asm = global::System.Reflection.Assembly.GetCallingAssembly();
            var h = (IntPtr)asm.GetHashCode();
            lock (Modules) Modules[h] = asm;
            return h;
        }
        internal static global::System.Reflection.Assembly AssemblyOf(IntPtr H) { lock (Modules) return Modules.TryGetValue(H, out var a) ? a : null; }
        /// <summary>A manifest resource whose name ends with ResName (any extension), case ignored.</summary>
        internal static global::System.IO.Stream FindResource(global::System.Reflection.Assembly Asm, string ResName)
        {
            if (Asm == null) return null;
            foreach (var n in Asm.GetManifestResourceNames())
            {
                var bare = global::System.IO.Path.GetFileNameWithoutExtension(n);
                int dot = bare.LastIndexOf('.');
                if (string.Equals(dot >= 0 ? bare.Substring(dot + 1) : bare, ResName, StringComparison.OrdinalIgnoreCase)) return Asm.GetManifestResourceStream(n);
            }
            return null;
        }
    }
}

namespace Borland.Vcl
{
    /// <summary>The mouse: where the cursor is, in screen coordinates.</summary>
    public class TMouse
    {
        public TPoint CursorPos { get => global::System.Windows.Forms.Cursor.Position; set => global::System.Windows.Forms.Cursor.Position = value; }
    }
}
