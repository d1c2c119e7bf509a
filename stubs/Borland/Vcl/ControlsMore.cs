// Stand-in for the Borland runtime (VCL.NET Controls and Messages units): the members of TControl
// and TWinControl that edits, lists, combos and buttons use (colour, 3D look, tab order, enter and
// exit, keys), the message records the code handles, and the message routing that turns WinForms
// events into VCL messages (CM_ENTER/CM_EXIT, WM_CHAR, WM_SIZE, CM_MOUSEENTER/LEAVE) dispatched
// to the methods marked with their numbers.
using global::System;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Reflection;
using WF = global::System.Windows.Forms;
using SDGraphics = global::System.Drawing.Graphics;

namespace Borland.Vcl
{
    public enum TBorderStyle { bsNone, bsSingle, bsSizeable, bsDialog, bsToolWindow, bsSizeToolWin }
    public enum TAlignment { taLeftJustify, taRightJustify, taCenter }
    public enum TBevelCut { bvNone, bvLowered, bvRaised, bvSpace }
    public enum TBevelKind { bkNone, bkTile, bkSoft, bkFlat }
    [Flags] public enum TBevelEdges { beLeft = 1, beTop = 2, beRight = 4, beBottom = 8 }
    public enum TDragKind { dkDrag, dkDock }
    public enum TTabOrder : short { }
    public enum TScrollStyle { ssNone, ssHorizontal, ssVertical, ssBoth }
    [Flags] public enum TOwnerDrawState { odSelected = 1, odGrayed = 2, odDisabled = 4, odChecked = 8, odFocused = 16, odDefault = 32, odHotLight = 64, odInactive = 128, odNoAccel = 256, odNoFocusRect = 512, odReserved1 = 1024, odReserved2 = 2048, odComboBoxEdit = 4096 }
    public enum TScrollDirection { sdLeft, sdRight, sdUp, sdDown }

    public delegate void TStartDockEvent(object Sender, ref object DragObject);
    public delegate void TEndDockEvent(object Sender, object Target, int X, int Y);
    public delegate void TDrawItemEvent(TWinControl Control, int Index, TRect Rect, TOwnerDrawState State);
    public delegate void TMeasureItemEvent(TWinControl Control, int Index, ref int Height);

    public class TWMNoParams : TMessage { public TWMNoParams() { } public TWMNoParams(int Msg) : base(Msg) { } }
    public class TWMKey : TMessage { public ushort CharCode; public int KeyData; public TWMKey() : base(VclMessages.WM_CHAR) { } }
    public class TWMSize : TMessage { public int SizeType; public short Width, Height; public TWMSize() : base(VclMessages.WM_SIZE) { } }
    public class TWMPaint : TMessage { public IntPtr DC; public TWMPaint() : base(VclMessages.WM_PAINT) { } }
    public struct TDrawItemStruct { public uint CtlType, CtlID, itemID, itemAction, itemState; public IntPtr hwndItem, hDC; public TRect rcItem; public IntPtr itemData; }
    public class TWMDrawItem : TMessage { public TDrawItemStruct DrawItemStruct; public TWMDrawItem() : base(VclMessages.CN_DRAWITEM) { } }

    /// <summary>Message numbers the stand-in sends (Windows' WM_ and VCL's CM_/CN_ values).</summary>
    public static class VclMessages
    {
        public const int WM_SIZE = 5, WM_PAINT = 15, WM_CHAR = 258, WM_CUT = 768, WM_COPY = 769, WM_PASTE = 770, WM_CLEAR = 771, WM_UNDO = 772, WM_DRAWITEM = 43;
        public const int CM_BASE = 45056, CM_ENABLEDCHANGED = CM_BASE + 12, CM_COLORCHANGED = CM_BASE + 13, CM_FONTCHANGED = CM_BASE + 14, CM_TEXTCHANGED = CM_BASE + 18,
            CM_MOUSEENTER = CM_BASE + 19, CM_MOUSELEAVE = CM_BASE + 20, CM_ENTER = CM_BASE + 26, CM_EXIT = CM_BASE + 27, CM_SYSCOLORCHANGE = CM_BASE + 36;
        public const int CN_BASE = 48128, CN_DRAWITEM = CN_BASE + WM_DRAWITEM;

        static readonly Dictionary<KeyValuePair<Type, int>, MethodInfo> Handlers = new Dictionary<KeyValuePair<Type, int>, MethodInfo>();

        /// <summary>Sends Message to the most derived method of Target marked with its number; false where none is.</summary>
        public static bool Send(object Target, TMessage Message)
        {
            var key = new KeyValuePair<Type, int>(Target.GetType(), Message.Msg);
            MethodInfo m;
            lock (Handlers)
                if (!Handlers.TryGetValue(key, out m))
                {
                    for (var t = key.Key; t != null && m == null; t = t.BaseType)
                        foreach (var mi in t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                        {
                            var a = mi.GetCustomAttribute<Borland.Delphi.MessageMethodAttribute>();
                            if (a != null && a.Msg == Message.Msg && mi.GetParameters().Length == 1 && mi.GetParameters()[0].ParameterType.GetElementType().IsInstanceOfType(Message)) { m = mi; break; }
                        }
                    Handlers[key] = m;
                }
            if (m == null) return false;
            try { m.Invoke(Target, new object[] { Message }); }
            catch (TargetInvocationException e) { global::System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            return true;
        }
    }

    /// <summary>Size limits of a control.</summary>
    public class TSizeConstraints : MarshalByRefObject
    {
        public int MinWidth, MinHeight, MaxWidth, MaxHeight;
        /// <summary>
        /// Control is ignored and the four limits are plain fields, so setting them neither resizes
        /// nor limits the control. In VCL, a change of constraints makes the control adjust its
        /// bounds.
        /// </summary>
        public TSizeConstraints(TControl Control) { }
        /// <summary>
        /// A Source that is not a TSizeConstraints, including null, is silently ignored here. VCL's
        /// Assign raises EConvertError for such a source.
        /// </summary>
        public void Assign(object Source) { if (Source is TSizeConstraints s) { MinWidth = s.MinWidth; MinHeight = s.MinHeight; MaxWidth = s.MaxWidth; MaxHeight = s.MaxHeight; } }
    }

    public class TCreateParams
    {
        public string Caption = "";
        public uint Style, ExStyle;
        public int X, Y, Width, Height;
        public IntPtr WndParent;
    }

    /// <summary>A canvas for a control outside painting: it measures and draws with the control's font on a screen-like surface.</summary>
    public class TControlCanvas : TCanvas
    {
        TControl FControl;
        public TControl Control { get => FControl; set { FControl = value; if (value != null) Font.Assign(value.Font); } }
    }

    public partial class TControl
    {
        TColor FColor = TColor.clBtnFace;
        bool FParentColor;
        TSizeConstraints FConstraints;
        public TNotifyEvent OnMouseEnter, OnMouseLeave;
        public TStartDockEvent OnStartDock;
        public TEndDragEvent OnEndDock;
        public TDragKind DragKind;

        /// <summary>The control's colour as a TColor; the window shows it as its background.</summary>
        public new TColor Color
        {
            get => FColor;
            set { FParentColor = false; SetColor(value); }
        }
        internal virtual void SetColor(TColor Value)
        {
            if (FColor == Value) return;
            FColor = Value;
            ApplyColor(TColorHelper.ToColor(Value));
            Invalidate();
            VclMessages.Send(this, new TMessage(VclMessages.CM_COLORCHANGED));
        }
        /// <summary>Shows the colour on the WinForms side; hosting controls pass it to their hosted control.</summary>
        internal virtual void ApplyColor(global::System.Drawing.Color C) { try { base.BackColor = C; } catch (ArgumentException) { } }
        public bool ParentColor
        {
            get => FParentColor;
            set { FParentColor = value; if (value && Parent != null) { SetColor(Parent.Color); FParentColor = true; } }
        }
        public TSizeConstraints Constraints { get => FConstraints ?? (FConstraints = new TSizeConstraints(this)); set => Constraints.Assign(value); }
        protected internal bool stored_Color() => !FParentColor;
        protected internal bool stored_Font() => !ParentFont;
        protected internal bool stored_Caption() => true;
        protected internal bool stored_Hint() => true;

        public new bool Enabled { get => base.Enabled; set => SetEnabled(value); }
        protected internal virtual void SetEnabled(bool Value)
        {
            if (base.Enabled == Value) return;
            base.Enabled = Value;
            Invalidate();
            VclMessages.Send(this, new TMessage(VclMessages.CM_ENABLEDCHANGED));
        }

        public new object Tag { get => TComponentHelper.GetTag(this); set => TComponentHelper.SetTag(this, value); }
        /// <summary>
        /// When no method of this control is marked with Msg, nothing happens and the result is
        /// that of a new TMessage. VCL's Perform passes an unhandled message on to the default
        /// handling, which for a windowed control is its window procedure.
        /// </summary>
        public int Perform(int Msg, int WParam, int LParam) { var m = new TMessage(Msg) { WParam = (IntPtr)WParam, LParam = (IntPtr)LParam }; VclMessages.Send(this, m); return m.Result; }

        [Borland.Delphi.MessageMethod(VclMessages.CM_MOUSEENTER)]
        public void CMMouseEnter(ref TMessage Message) => OnMouseEnter?.Invoke(this);
        [Borland.Delphi.MessageMethod(VclMessages.CM_MOUSELEAVE)]
        public void CMMouseLeave(ref TMessage Message) => OnMouseLeave?.Invoke(this);
        [Borland.Delphi.MessageMethod(VclMessages.CM_FONTCHANGED)]
        public void CMFontChanged(ref TMessage Message) => Invalidate();
        internal override void VclMouseEnterLeave(bool Enter) => VclMessages.Send(this, new TMessage(Enter ? VclMessages.CM_MOUSEENTER : VclMessages.CM_MOUSELEAVE));
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); VclMessages.Send(this, new TMessage(VclMessages.CM_TEXTCHANGED)); }

        /// <summary>The form the control sits on, if any.</summary>
        internal TCustomForm ParentForm { get { WF.Control c = this; while (c != null && !(c is TCustomForm)) c = c.Parent; return c as TCustomForm; } }
    }

    public partial class TWinControl
    {
        bool FCtl3D = true, FParentCtl3D = true, FCharPassed, FWndDone;
        public TNotifyEvent OnEnter, OnExit;
        public TKeyEvent OnKeyDown, OnKeyUp;
        public TKeyPressEvent OnKeyPress;
        public TBevelEdges BevelEdges = TBevelEdges.beLeft | TBevelEdges.beTop | TBevelEdges.beRight | TBevelEdges.beBottom;
        public TBevelCut BevelInner = TBevelCut.bvRaised, BevelOuter = TBevelCut.bvLowered;
        public TBevelKind BevelKind;
        public int BevelWidth = 1;

        public bool Ctl3D { get => FCtl3D; set { FCtl3D = value; FParentCtl3D = false; Invalidate(); } }
        /// <summary>
        /// Setting this only stores the flag. In VCL, turning ParentCtl3D on while there is a
        /// parent also takes the parent's Ctl3D value.
        /// </summary>
        public bool ParentCtl3D { get => FParentCtl3D; set => FParentCtl3D = value; }
        protected internal bool stored_Ctl3D() => !FParentCtl3D;
        public TTabOrder TabOrder { get => (TTabOrder)TabIndex; set => TabIndex = Math.Max(0, (int)value); }

        /// <summary>VCL's Focused: the window or a window it hosts has the focus.</summary>
        public new bool Focused() => ContainsFocus;
        public new bool CanFocus() { WF.Control c = this; while (c != null) { if (!c.Enabled || (c is TControl t ? !t.Visible : !c.Visible)) return false; c = c.Parent; } return true; }

        /// <summary>
        /// What VCL does when it makes the window: CreateWnd runs once the control has a parent
        /// and something needs the window (its items, its index), or when WinForms makes it.
        /// </summary>
        public void HandleNeeded()
        {
            // A control without a parent gets no CreateWnd here. VCL's HandleNeeded also creates
            // the windows of parentless controls such as forms.
            if (FWndDone || Parent == null) return;
            FWndDone = true;
            CreateWnd();
        }
        /// <summary>True once CreateWnd has run; the window's creation then does not run it again.</summary>
        internal bool WndDone { get => FWndDone; set => FWndDone = value; }

        protected internal new virtual void CreateParams(ref TCreateParams Params) { }
        protected internal new virtual void KeyDown(ref ushort Key, TShiftState Shift) => OnKeyDown?.Invoke(this, ref Key, Shift);
        protected internal new virtual void KeyUp(ref ushort Key, TShiftState Shift) => OnKeyUp?.Invoke(this, ref Key, Shift);
        protected internal new virtual void KeyPress(ref char Key) => OnKeyPress?.Invoke(this, ref Key);
        protected internal virtual void DoEnter() => OnEnter?.Invoke(this);
        protected internal virtual void DoExit() => OnExit?.Invoke(this);

        [Borland.Delphi.MessageMethod(VclMessages.CM_ENTER)]
        public void CMEnter(ref TWMNoParams Message) => DoEnter();
        [Borland.Delphi.MessageMethod(VclMessages.CM_EXIT)]
        public void CMExit(ref TWMNoParams Message) => DoExit();
        /// <summary>The default handling of a typed character: KeyPress, then the character goes on unless KeyPress cleared it.</summary>
        [Borland.Delphi.MessageMethod(VclMessages.WM_CHAR)]
        public void WMChar(ref TWMKey Message)
        {
            char c = (char)Message.CharCode;
            KeyPress(ref c);
            Message.CharCode = c;
            FCharPassed = c != '\0';
        }
        [Borland.Delphi.MessageMethod(VclMessages.WM_SIZE)]
        public void WMSize(ref TWMSize Message) => Resize();

        internal override void VclResize() => VclMessages.Send(this, new TWMSize { Width = (short)Width, Height = (short)Height });
        internal override void VclFocus(bool Enter) => VclMessages.Send(this, new TWMNoParams(Enter ? VclMessages.CM_ENTER : VclMessages.CM_EXIT));

        /// <summary>Routes a key: 0 down, 1 character (as WM_CHAR), 2 up. True where the key is used up.</summary>
        internal override bool VclKey(int Kind, ref ushort Key, ref char Ch)
        {
            var shift = ShiftOf(WF.Control.ModifierKeys, 0);
            if (Kind == 0) { KeyDown(ref Key, shift); return Key == 0; }
            if (Kind == 2) { KeyUp(ref Key, shift); return Key == 0; }
            var m = new TWMKey { CharCode = Ch };
            FCharPassed = false;
            if (!VclMessages.Send(this, m)) WMChar(ref m);
            Ch = FCharPassed ? (char)m.CharCode : '\0';
            return Ch == '\0';
        }
        /// <summary>Hosting controls hand the keys of their hosted WinForms control to the VCL routing.</summary>
        internal void HookKeys(WF.Control Inner)
        {
            Inner.KeyDown += (s, e) => { ushort k = (ushort)e.KeyCode; char c = '\0'; if (VclKey(0, ref k, ref c)) { e.Handled = true; e.SuppressKeyPress = true; } };
            Inner.KeyUp += (s, e) => { ushort k = (ushort)e.KeyCode; char c = '\0'; if (VclKey(2, ref k, ref c)) e.Handled = true; };
            Inner.KeyPress += (s, e) => { ushort k = 0; char c = e.KeyChar; if (VclKey(1, ref k, ref c)) e.Handled = true; else e.KeyChar = c; };
            Inner.MouseDown += (s, e) => VclMouse(0, e);
            Inner.MouseMove += (s, e) => VclMouse(1, e);
            Inner.MouseUp += (s, e) => VclMouse(2, e);
            Inner.MouseEnter += (s, e) => VclMouseEnterLeave(true);
            Inner.MouseLeave += (s, e) => VclMouseEnterLeave(false);
        }
    }
}

namespace Borland.Vcl.Units
{
    public partial class Controls
    {
        public const int CM_FONTCHANGED = Borland.Vcl.VclMessages.CM_FONTCHANGED, CM_TEXTCHANGED = Borland.Vcl.VclMessages.CM_TEXTCHANGED, CM_SYSCOLORCHANGE = Borland.Vcl.VclMessages.CM_SYSCOLORCHANGE,
            CM_MOUSEENTER = Borland.Vcl.VclMessages.CM_MOUSEENTER, CM_MOUSELEAVE = Borland.Vcl.VclMessages.CM_MOUSELEAVE, CM_ENTER = Borland.Vcl.VclMessages.CM_ENTER, CM_EXIT = Borland.Vcl.VclMessages.CM_EXIT;
        public static bool NewStyleControls = true;
        /// <summary>Paints the background of Control (its colour) onto the device context DC.</summary>
        public static void PerformEraseBackground(TControl Control, IntPtr DC)
        {
            // This fills the DC with the control's own colour. VCL's PerformEraseBackground
            // instead has the parent erase its background beneath the control, so the parent's
            // look shows through.
            var c = TCanvas.FromHandle(DC);
            if (c?.Graphics == null || Control == null) return;
            using (var b = new global::System.Drawing.SolidBrush(TColorHelper.ToColor(Control.Color))) c.Graphics.FillRectangle(b, c.Graphics.VisibleClipBounds);
        }
    }

    public sealed partial class Forms
    {
        /// <summary>
        /// TopForm is ignored, and the nearest form up the parent chain, or the control itself if
        /// it is a form, is returned. VCL with TopForm true goes on to the outermost form when
        /// forms sit inside forms.
        /// </summary>
        public static TCustomForm GetParentForm(TControl Control, bool TopForm = true) => Control?.ParentForm;
    }
}

namespace Borland.Vcl
{
    public partial class TWinControl
    {
        /// <summary>The window a parentless control (a pop-up form) belongs to.</summary>
        public IntPtr ParentWindow { get; set; }
    }

    public static class TCanvasPixels
    {
        /// <summary>The colour of a pixel of a bitmap's canvas (clNone outside it or on other canvases).</summary>
        public static TColor get_Pixels(this TCanvas Canvas, int X, int Y)
        {
            // Any canvas not owned by a TBitmap gives clNone here. VCL reads the pixel from the
            // canvas's device context whatever the canvas draws on.
            var img = (Canvas.Owner as TBitmap)?.AsBitmap;
            if (img == null || X < 0 || Y < 0 || X >= img.Width || Y >= img.Height) return TColor.clNone;
            Canvas.Graphics?.Flush(global::System.Drawing.Drawing2D.FlushIntention.Sync);
            return TColorHelper.FromColor(img.GetPixel(X, Y));
        }
    }
}
