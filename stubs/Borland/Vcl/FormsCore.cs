// Stand-in for the Borland runtime (VCL.NET Forms unit): TForm and TFrame. A form shows by
// placing itself in a WinForms Form. Both read their layout (ClassName.dfm, embedded beside the
// class) in their constructor; OnCreate fires once the whole constructor chain has run, when the
// form is first shown or its window is made, or when AfterConstruction is called.
using global::System;
using global::System.ComponentModel;
using WF = global::System.Windows.Forms;

namespace Borland.Vcl
{
    public enum TConstructorMarker { }
    public enum __n42ae3995bb5a27f8201ec102 { }
    public enum TFormBorderStyle { bsNone, bsSingle, bsSizeable, bsDialog, bsToolWindow, bsSizeToolWin }
    public enum TFormStyle { fsNormal, fsMDIChild, fsMDIForm, fsStayOnTop }
    public enum TPosition { poDesigned, poDefault, poDefaultPosOnly, poDefaultSizeOnly, poScreenCenter, poDesktopCenter, poMainFormCenter, poOwnerFormCenter }
    public enum TCloseAction { caNone, caHide, caFree, caMinimize }
    public delegate void TCloseEvent(object Sender, ref TCloseAction Action);
    public delegate void TCloseQueryEvent(object Sender, ref bool CanClose);

    public static class TModalResult
    {
        public const int mrNone = 0, mrOk = 1, mrCancel = 2, mrAbort = 3, mrRetry = 4, mrIgnore = 5, mrYes = 6, mrNo = 7, mrAll = 8;
    }

    public partial class TCustomForm : TWinControl
    {
        internal WF.Form Host;
        int FModalResult;
        bool FCreated, FModal;
        TFormBorderStyle FBorderStyle = TFormBorderStyle.bsSizeable;
        TFormStyle FFormStyle;
        public TPosition Position = TPosition.poDesigned;
        public TNotifyEvent OnCreate, OnShow, OnHide, OnDestroy, OnActivate, OnDeactivate;
        public TCloseEvent OnClose;
        public TCloseQueryEvent OnCloseQuery;
        public TKeyEvent OnKeyDown, OnKeyUp;
        public TKeyPressEvent OnKeyPress;
        public bool KeyPreview;

        public TCustomForm(Component AOwner) : base(AOwner)
        {
            base.Visible = false;
            Units.Forms.Screen.Forms.Add(this);
            TLayoutReader.Load(this, GetType(), typeof(TForm));
        }
        public TCustomForm(Component AOwner, int Dummy) : base(AOwner)
        {
            base.Visible = false;
            Units.Forms.Screen.Forms.Add(this);
        }

        /// <summary>Fires OnCreate once, after the constructors.</summary>
        public void AfterConstruction() { if (!FCreated) { FCreated = true; OnCreate?.Invoke(this); } }

        public TFormBorderStyle BorderStyle { get => FBorderStyle; set { FBorderStyle = value; ApplyHost(); } }
        public TFormStyle FormStyle { get => FFormStyle; set { FFormStyle = value; ApplyHost(); } }
        TWinControl FActiveControl;
        /// <summary>The control with the focus (the VCL control round the focused window), else the one set.</summary>
        public TWinControl ActiveControl
        {
            get { for (var c = Host?.ActiveControl; c != null && c != this; c = c.Parent) if (c is TWinControl w) return w; return FActiveControl; }
            set => FActiveControl = value;
        }
        public override string Caption { get => base.Caption; set { base.Caption = value; if (Host != null) Host.Text = value; } }
        public int ModalResult
        {
            get => FModalResult;
            set { FModalResult = value; if (FModal && value != 0 && Host != null) Host.DialogResult = (WF.DialogResult)value; }
        }

        void ApplyHost()
        {
            if (Host == null) return;
            Host.FormBorderStyle = FBorderStyle == TFormBorderStyle.bsNone ? WF.FormBorderStyle.None : FBorderStyle == TFormBorderStyle.bsDialog ? WF.FormBorderStyle.FixedDialog
                : FBorderStyle == TFormBorderStyle.bsSingle ? WF.FormBorderStyle.FixedSingle : FBorderStyle == TFormBorderStyle.bsToolWindow ? WF.FormBorderStyle.FixedToolWindow
                : FBorderStyle == TFormBorderStyle.bsSizeToolWin ? WF.FormBorderStyle.SizableToolWindow : WF.FormBorderStyle.Sizable;
            Host.TopMost = FFormStyle == TFormStyle.fsStayOnTop;
        }

        /// <summary>The WinForms window that shows the form; made on first use.</summary>
        public WF.Form HostForm
        {
            get
            {
                if (Host != null) return Host;
                Host = new WF.Form { Text = Caption, StartPosition = WF.FormStartPosition.Manual, KeyPreview = true };
                Host.ClientSize = new global::System.Drawing.Size(Width, Height);
                Host.Location = new global::System.Drawing.Point(Left, Top);
                if (Position == TPosition.poScreenCenter || Position == TPosition.poDesktopCenter || Position == TPosition.poMainFormCenter || Position == TPosition.poOwnerFormCenter)
                    Host.StartPosition = WF.FormStartPosition.CenterScreen;
                base.Dock = WF.DockStyle.Fill;
                Host.Controls.Add(this);
                Host.Activated += (s, e) => OnActivate?.Invoke(this);
                Host.Deactivate += (s, e) => OnDeactivate?.Invoke(this);
                Host.FormClosing += (s, e) =>
                {
                    bool can = true; OnCloseQuery?.Invoke(this, ref can);
                    if (!can) { e.Cancel = true; return; }
                    var action = FModal ? TCloseAction.caHide : TCloseAction.caHide; OnClose?.Invoke(this, ref action);
                    if (action == TCloseAction.caNone) e.Cancel = true;
                    else if (!FModal && action == TCloseAction.caHide && e.CloseReason != WF.CloseReason.ApplicationExitCall) { e.Cancel = true; Host.Hide(); OnHide?.Invoke(this); }
                };
                Host.KeyDown += (s, e) => { if (KeyPreview && OnKeyDown != null) { ushort k = (ushort)e.KeyCode; OnKeyDown(this, ref k, ShiftOf(e.Modifiers, 0)); if (k == 0) e.Handled = true; } };
                Host.KeyPress += (s, e) => { if (KeyPreview && OnKeyPress != null) { char c = e.KeyChar; OnKeyPress(this, ref c); if (c == '\0') e.Handled = true; } };
                ApplyHost();
                return Host;
            }
        }

        public int ShowModal()
        {
            AfterConstruction();
            FModal = true; FModalResult = 0;
            PrepareShow();
            var h = HostForm;
            base.Visible = true;
            OnShow?.Invoke(this);
            if (ActiveControl != null) ActiveControl.Focus();
            var r = h.ShowDialog();
            FModal = false;
            if (FModalResult == 0) FModalResult = r == WF.DialogResult.None ? TModalResult.mrCancel : (int)r;
            OnHide?.Invoke(this);
            return FModalResult;
        }
        public new void Show()
        {
            AfterConstruction();
            base.Visible = true;
            PrepareShow();
            HostForm.Show();
            OnShow?.Invoke(this);
        }
        public new void Hide() { Host?.Hide(); OnHide?.Invoke(this); }
        public void Close()
        {
            if (FModal) { if (FModalResult == 0) ModalResult = TModalResult.mrCancel; else Host?.Close(); }
            else Host?.Close();
        }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); AfterConstruction(); }

        public override void Destroy()
        {
            if (Disposed_) return;
            OnDestroy?.Invoke(this);
            Units.Forms.Screen.Forms.Remove(this);
            base.Destroy();
            Disposed_ = true;
            Host?.Dispose();
        }
    }

    public class TForm : TCustomForm
    {
        public TForm(Component AOwner) : base(AOwner) { }
        public TForm(Component AOwner, int Dummy, TConstructorMarker CreateNew) : base(AOwner, Dummy) { }
        public TForm(Component AOwner, int Dummy, __n42ae3995bb5a27f8201ec102 CreateNew) : base(AOwner, Dummy) { }

        /// <summary>Class reference for TForm and its descendants' metaclasses.</summary>
        public class MetaTForm : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static Borland.Delphi.__na21253d601aa31a4612b438b ClassInfo = new MetaTForm();
            public MetaTForm() { FInstanceTypeHandle = typeof(TForm).TypeHandle; }
            public virtual object Create(Component AOwner) => new TForm(AOwner);
            public virtual object Create(Component AOwner, int Dummy, TConstructorMarker CreateNew) => new TForm(AOwner, Dummy, CreateNew);
        }
    }

    /// <summary>A frame: a panel of controls with its own layout, placed on forms.</summary>
    public class TFrame : TCustomControl
    {
        public TFrame(Component AOwner) : base(AOwner)
        {
            VertScrollBar = new TControlScrollBar(this);
            TLayoutReader.Load(this, GetType(), typeof(TFrame));
        }
        public bool AutoScroll { get => VertScrollBar.AutoScroll; set => VertScrollBar.AutoScroll = value; }
        /// <summary>The frame's scrolling, as VCL's scrolling controls have it (vertical only here).</summary>
        public readonly TControlScrollBar VertScrollBar, HorzScrollBar = new TControlScrollBar(null);
        /// <summary>Scrolls so that AControl, a child, shows.</summary>
        public void ScrollInView(TControl AControl) => VertScrollBar.ScrollInView(AControl);
        public override global::System.Drawing.Rectangle DisplayRectangle => VertScrollBar?.Display(base.DisplayRectangle) ?? base.DisplayRectangle;
        protected override void OnLayout(WF.LayoutEventArgs e) { base.OnLayout(e); VertScrollBar?.Update(); }
    }

    /// <summary>
    /// A scrolling control's vertical scroll bar, as VCL's AutoScroll has it: it shows while the
    /// visible children reach below the client area, its Position moves them (the aligned ones
    /// through the control's display rectangle), and the mouse wheel turns it. One made without a
    /// control keeps its position only.
    /// </summary>
    public class TControlScrollBar
    {
        readonly TWinControl FControl;
        readonly WF.VScrollBar FBar;
        int FPosition;
        bool FAutoScroll, FShown, FBusy;
        internal TControlScrollBar(TWinControl AControl)
        {
            FControl = AControl;
            if (AControl == null) return;
            FBar = new WF.VScrollBar { Visible = false, SmallChange = 16 };
            ((WF.Control)AControl).Controls.Add(FBar);
            FBar.Scroll += (s, e) => Position = e.NewValue;
            AControl.MouseWheel += (s, e) => Position -= e.Delta / 4;
        }
        internal bool AutoScroll { get => FAutoScroll; set { FAutoScroll = value; Update(); } }
        /// <summary>How far the visible children reach, unscrolled.</summary>
        int Range { get { int r = 0; foreach (var c in FControl.FVclControls) if (c.Visible) r = Math.Max(r, c.Top + c.Height); return r + FPosition; } }
        public int Position
        {
            get => FPosition;
            set
            {
                if (FControl == null) { FPosition = value; return; }
                int p = Math.Max(0, Math.Min(value, FAutoScroll ? Range - FControl.ClientSize.Height : 0)), d = FPosition - p;
                if (d == 0) return;
                FBusy = true;
                try { FPosition = p; foreach (var c in FControl.FVclControls) if (c.Align == TAlign.alNone) ((WF.Control)c).Top += d; }
                finally { FBusy = false; }
                FControl.PerformLayout();
                FControl.Invalidate();
            }
        }
        /// <summary>Scrolls so that AControl, a child or a deeper one, shows (its top first).</summary>
        internal void ScrollInView(WF.Control AControl)
        {
            int top = 0;
            for (var c = AControl; c != FControl; c = c.Parent) { if (c == null) return; top += c.Top; }
            if (top < 0) Position += top;
            else if (top + AControl.Height > FControl.ClientSize.Height) Position += Math.Min(top, top + AControl.Height - FControl.ClientSize.Height);
        }
        /// <summary>As VCL's AutoScrollInView: the scrolling controls around a control that takes the focus (itself or in the native control it hosts, not as a container it enters through) show it.</summary>
        internal static void InView(WF.Control C)
        {
            bool own = C.Focused;
            foreach (WF.Control k in C.Controls) own |= !(k is TControl) && k.Focused;
            if (own) for (var p = C.Parent; p != null; p = p.Parent) ((p as TFrame)?.VertScrollBar ?? (p as TScrollBox)?.FScroll)?.ScrollInView(C);
        }
        internal global::System.Drawing.Rectangle Display(global::System.Drawing.Rectangle R) => new global::System.Drawing.Rectangle(R.X, R.Y - FPosition, R.Width - (FShown ? FBar.Width : 0), R.Height);
        /// <summary>Shows the bar while the children reach below the client area, and keeps the position in range.</summary>
        internal void Update()
        {
            if (FBar == null || FBusy) return;
            int h = FControl.ClientSize.Height, range = Range;
            if (FPosition > Math.Max(0, FAutoScroll ? range - h : 0)) Position = range - h;
            bool was = FShown;
            FBusy = true;
            try
            {
                FShown = FAutoScroll && range > h;
                FBar.Visible = FShown;
                if (FShown)
                {
                    FBar.SetBounds(FControl.ClientSize.Width - FBar.Width, 0, FBar.Width, h);
                    FBar.Maximum = range - 1;
                    FBar.LargeChange = Math.Max(1, h);
                    FBar.Value = FPosition;
                    FBar.BringToFront();
                }
            }
            finally { FBusy = false; }
            if (was != FShown) FControl.PerformLayout();
        }
    }
}
