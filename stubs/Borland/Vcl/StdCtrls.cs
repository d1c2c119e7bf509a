// Stand-in for the Borland runtime (VCL.NET StdCtrls unit): edits, list boxes, combo boxes,
// buttons, check boxes, radio buttons and group boxes. Each control with a native counterpart
// hosts that WinForms control docked to fill and passes its state and events through; owner-drawn
// lists and combos call the VCL DrawItem with the canvas on the WinForms paint's Graphics.
using global::System;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using WF = global::System.Windows.Forms;
using SD = global::System.Drawing;

namespace Borland.Vcl
{
    public enum TListBoxStyle { lbStandard, lbOwnerDrawFixed, lbOwnerDrawVariable, lbVirtual, lbVirtualOwnerDraw }
    public enum TComboBoxStyle { csDropDown, csSimple, csDropDownList, csOwnerDrawFixed, csOwnerDrawVariable }
    public enum TCheckBoxState { cbUnchecked, cbChecked, cbGrayed }
    public enum TEditCharCase { ecNormal, ecUpperCase, ecLowerCase }

    /// <summary>The items of a hosted list or combo as TStrings: each entry keeps its string and object.</summary>
    internal sealed class THostedItems : TStrings
    {
        internal sealed class Entry { public string S; public object O; public override string ToString() => S; }
        readonly global::System.Collections.IList FItems;
        readonly Action FNeeded;
        public THostedItems(global::System.Collections.IList Items, Action Needed) { FItems = Items; FNeeded = Needed; }
        protected internal override string Get(int Index) => ((Entry)FItems[Index]).S;
        protected internal override int GetCount() { FNeeded?.Invoke(); return FItems.Count; }
        protected internal override object GetObject(int Index) => ((Entry)FItems[Index]).O;
        protected internal override void PutObject(int Index, object AObject) => ((Entry)FItems[Index]).O = AObject;
        protected internal override void Put(int Index, string S) => FItems[Index] = new Entry { S = S, O = GetObject(Index) };
        public override void Clear() => FItems.Clear();
        public override void Delete(int Index) => FItems.RemoveAt(Index);
        public override void Insert(int Index, string S) => FItems.Insert(Index, new Entry { S = S ?? "" });
        // The object goes in with its string: an owner-drawn list may draw the new row at once.
        public override void InsertObject(int Index, string S, object AObject) => FItems.Insert(Index, new Entry { S = S ?? "", O = AObject });
        public override int AddObject(string S, object AObject) { int i = GetCount(); InsertObject(i, S, AObject); return i; }
    }

    /// <summary>Helpers shared by the hosting controls.</summary>
    internal static class THosting
    {
        public static TOwnerDrawState StateOf(WF.DrawItemState S)
        {
            TOwnerDrawState r = 0;
            if ((S & WF.DrawItemState.Selected) != 0) r |= TOwnerDrawState.odSelected;
            if ((S & WF.DrawItemState.Grayed) != 0) r |= TOwnerDrawState.odGrayed;
            if ((S & WF.DrawItemState.Disabled) != 0) r |= TOwnerDrawState.odDisabled;
            if ((S & WF.DrawItemState.Checked) != 0) r |= TOwnerDrawState.odChecked;
            if ((S & WF.DrawItemState.Focus) != 0) r |= TOwnerDrawState.odFocused;
            if ((S & WF.DrawItemState.Default) != 0) r |= TOwnerDrawState.odDefault;
            if ((S & WF.DrawItemState.HotLight) != 0) r |= TOwnerDrawState.odHotLight;
            if ((S & WF.DrawItemState.NoAccelerator) != 0) r |= TOwnerDrawState.odNoAccel;
            if ((S & WF.DrawItemState.NoFocusRect) != 0) r |= TOwnerDrawState.odNoFocusRect;
            if ((S & WF.DrawItemState.ComboBoxEdit) != 0) r |= TOwnerDrawState.odComboBoxEdit;
            return r;
        }
        /// <summary>Docks Inner into Host, behind the host's own VCL children.</summary>
        public static void Host(TWinControl Host, WF.Control Inner)
        {
            Inner.Dock = WF.DockStyle.Fill;
            ((WF.Control)Host).Controls.Add(Inner);
            Host.HookKeys(Inner);
            Inner.Click += (s, e) => { if (!(Inner is WF.ListBox || Inner is WF.ComboBox || Inner is WF.CheckBox || Inner is WF.RadioButton || Inner is WF.ButtonBase)) Host.Click(); };
            Inner.DoubleClick += (s, e) => Host.DblClick();
        }
    }

    public class TCustomEdit : TWinControl
    {
        internal readonly WF.TextBox FEdit;
        TBorderStyle FBorderStyle = TBorderStyle.bsSingle;
        bool FAutoSelect = true, FHideSelection = true;
        public TNotifyEvent OnChange;

        public TCustomEdit(Component AOwner) : base(AOwner)
        {
            FEdit = new WF.TextBox { BorderStyle = WF.BorderStyle.Fixed3D, AutoSize = false };
            THosting.Host(this, FEdit);
            // Every text change marks Modified, including text set from code, whereas in VCL
            // setting Text through the window clears the edit's modified flag.
            FEdit.TextChanged += (s, e) => { Modified = true; Change(); };
            base.Color = TColor.clWindow;
            TabStop = true;
            SetBounds(Left, Top, 121, 21);
        }
        internal override void ApplyColor(SD.Color C) { base.ApplyColor(C); FEdit.BackColor = C; }

        /// <summary>The edit's text, held by the hosted text box.</summary>
        public override string Text { get => FEdit.Text; set { if (FEdit.Text != (value ?? "")) FEdit.Text = value ?? ""; } }
        /// <summary>The window of the edit: the hosted text box's.</summary>
        public new IntPtr Handle => FEdit.Handle;
        public bool Modified;
        public int SelStart { get => FEdit.SelectionStart; set => FEdit.SelectionStart = Math.Max(0, value); }
        public int SelLength { get => FEdit.SelectionLength; set => FEdit.SelectionLength = Math.Max(0, value); }
        public string SelText { get => FEdit.SelectedText; set => FEdit.SelectedText = value ?? ""; }
        public void SelectAll() => FEdit.SelectAll();
        public void Clear() => FEdit.Clear();
        public void ClearSelection() => FEdit.SelectedText = "";
        public void CopyToClipboard() => FEdit.Copy();
        public void CutToClipboard() => FEdit.Cut();
        public void PasteFromClipboard() => FEdit.Paste();
        public bool ReadOnly { get => FEdit.ReadOnly; set => FEdit.ReadOnly = value; }
        /// <summary>
        /// A MaxLength of 0 leaves the text box at its 32767-character default, and a limit of
        /// 32767 set from code reads back as 0; in VCL, 0 means the edit sets no limit of its own.
        /// </summary>
        public int MaxLength { get => FEdit.MaxLength == 32767 ? 0 : FEdit.MaxLength; set => FEdit.MaxLength = value <= 0 ? 32767 : value; }
        public bool AutoSelect { get => FAutoSelect; set => FAutoSelect = value; }
        public bool HideSelection { get => FHideSelection; set { FHideSelection = value; FEdit.HideSelection = value; } }
        public char PasswordChar { get => FEdit.PasswordChar; set => FEdit.PasswordChar = value; }
        public TEditCharCase CharCase { get => (TEditCharCase)(int)FEdit.CharacterCasing; set => FEdit.CharacterCasing = (WF.CharacterCasing)(int)value; }
        public TBorderStyle BorderStyle { get => FBorderStyle; set { FBorderStyle = value; FEdit.BorderStyle = value == TBorderStyle.bsNone ? WF.BorderStyle.None : WF.BorderStyle.Fixed3D; } }
        protected internal virtual void Change() => OnChange?.Invoke(this);
        protected internal override void DoEnter() { if (FAutoSelect) FEdit.SelectAll(); base.DoEnter(); }
        public new void Focus() => FEdit.Focus();
    }

    public class TEdit : TCustomEdit
    {
        public TEdit(Component AOwner) : base(AOwner) { }
    }

    public class TCustomListBox : TWinControl
    {
        internal readonly WF.ListBox FList;
        readonly THostedItems FItems;
        readonly TCanvas FCanvas = new TCanvas();
        TListBoxStyle FStyle;
        TBorderStyle FBorderStyle = TBorderStyle.bsSingle;
        int FItemHeight = 16, FColumns;
        bool FSetting;
        public TDrawItemEvent OnDrawItem;
        public TMeasureItemEvent OnMeasureItem;

        public TCustomListBox(Component AOwner) : base(AOwner)
        {
            FList = new WF.ListBox { IntegralHeight = false, BorderStyle = WF.BorderStyle.Fixed3D };
            THosting.Host(this, FList);
            FItems = new THostedItems(FList.Items, HandleNeeded);
            FCanvas.Owner = this;
            FList.DrawItem += ListDrawItem;
            FList.MeasureItem += (s, e) => { int h = FItemHeight; MeasureItem(e.Index, ref h); e.ItemHeight = h; };
            FList.SelectedIndexChanged += (s, e) => { if (!FSetting) Click(); };
            FList.Resize += (s, e) => FitColumns();
            base.Color = TColor.clWindow;
            TabStop = true;
            SetBounds(Left, Top, 121, 97);
        }
        internal override void ApplyColor(SD.Color C) { base.ApplyColor(C); FList.BackColor = C; }

        void ListDrawItem(object Sender, WF.DrawItemEventArgs e)
        {
            var state = THosting.StateOf(e.State);
            FCanvas.Graphics = e.Graphics;
            try
            {
                FCanvas.Font.Assign(Font);
                FCanvas.Brush.Style = TBrushStyle.bsSolid;
                FCanvas.Brush.Color = Color;
                if ((state & TOwnerDrawState.odSelected) != 0) { FCanvas.Brush.Color = TColor.clHighlight; FCanvas.Font.Color = TColor.clHighlightText; }
                if (e.Index >= 0) DrawItem(e.Index, e.Bounds, state); else FCanvas.FillRect(e.Bounds);
                if ((state & TOwnerDrawState.odFocused) != 0 && (state & TOwnerDrawState.odNoFocusRect) == 0) FCanvas.DrawFocusRect(e.Bounds);
            }
            finally { FCanvas.Graphics = null; }
        }
        /// <summary>Draws one item: OnDrawItem where set, else the item's text on the brush colour.</summary>
        protected internal virtual void DrawItem(int Index, TRect Rect, TOwnerDrawState State)
        {
            if (OnDrawItem != null) { OnDrawItem(this, Index, Rect, State); return; }
            FCanvas.FillRect(Rect);
            if (Index < Items.Count) FCanvas.TextOut(Rect.Left + 2, Rect.Top, Items[Index]);
        }
        protected internal virtual void MeasureItem(int Index, ref int Height) => OnMeasureItem?.Invoke(this, Index, ref Height);

        public TCanvas Canvas => FCanvas;
        /// <summary>The window of the list: the hosted list box's.</summary>
        public new IntPtr Handle => FList.Handle;
        public void ClearSelection() { FList.ClearSelected(); }
        public TStrings Items { get { HandleNeeded(); return FItems; } set => Items.Assign(value); }
        public int Count => Items.Count;
        public int ItemIndex
        {
            get { HandleNeeded(); return FList.SelectedIndex; }
            set { HandleNeeded(); FSetting = true; try { FList.SelectedIndex = value < FList.Items.Count ? value : -1; } finally { FSetting = false; } }
        }
        public int TopIndex { get => FList.TopIndex; set => FList.TopIndex = value; }
        public bool get_Selected(int Index) => FList.GetSelected(Index);
        public void set_Selected(int Index, bool Value) => FList.SetSelected(Index, Value);
        public bool MultiSelect { get => FList.SelectionMode == WF.SelectionMode.MultiExtended; set => FList.SelectionMode = value ? WF.SelectionMode.MultiExtended : WF.SelectionMode.One; }
        public int SelCount => FList.SelectedIndices.Count;
        public bool Sorted { get => FList.Sorted; set => FList.Sorted = value; }
        public bool IntegralHeight { get => FList.IntegralHeight; set => FList.IntegralHeight = value; }
        public int Columns { get => FColumns; set { FColumns = value; FList.MultiColumn = value > 0; FitColumns(); } }
        /// <summary>The columns share the list's width.</summary>
        void FitColumns() { if (FColumns > 0) FList.ColumnWidth = Math.Max(1, FList.ClientSize.Width / FColumns); }
        public TListBoxStyle Style
        {
            get => FStyle;
            set
            {
                FStyle = value;
                // lbVirtual draws as a plain list, and lbVirtualOwnerDraw as owner-draw fixed,
                // both over the stored Items; this class asks no OnData for item text as VCL's
                // virtual styles do.
                FList.DrawMode = value == TListBoxStyle.lbOwnerDrawFixed || value == TListBoxStyle.lbVirtualOwnerDraw ? WF.DrawMode.OwnerDrawFixed : value == TListBoxStyle.lbOwnerDrawVariable ? WF.DrawMode.OwnerDrawVariable : WF.DrawMode.Normal;
                if (FList.DrawMode != WF.DrawMode.Normal) FList.ItemHeight = Math.Min(255, FItemHeight);
            }
        }
        public int ItemHeight
        {
            get => FStyle == TListBoxStyle.lbStandard ? FList.ItemHeight : FItemHeight;
            set { if (value <= 0) return; FItemHeight = value; if (FList.DrawMode != WF.DrawMode.Normal) FList.ItemHeight = Math.Min(255, value); FList.Invalidate(); }
        }
        public TBorderStyle BorderStyle { get => FBorderStyle; set { FBorderStyle = value; FList.BorderStyle = value == TBorderStyle.bsNone ? WF.BorderStyle.None : WF.BorderStyle.Fixed3D; } }
        public int ItemAtPos(TPoint Pos, bool Existing) { int i = FList.IndexFromPoint(Pos); return i == WF.ListBox.NoMatches ? (Existing ? -1 : FList.Items.Count) : i; }
        public TRect ItemRect(int Index) => FList.GetItemRectangle(Index);
        public void Clear() => Items.Clear();
        public new void Invalidate() { base.Invalidate(); FList.Invalidate(); }
    }

    public class TListBox : TCustomListBox
    {
        public TListBox(Component AOwner) : base(AOwner) { }
    }

    /// <summary>VCL's base of the combo boxes, which holds their canvas.</summary>
    public class TCustomCombo : TWinControl
    {
        public TCustomCombo(Component AOwner) : base(AOwner) { }
        internal virtual TCanvas CanvasOf() => null;
        public TCanvas Canvas => CanvasOf();
    }

    public class TCustomComboBox : TCustomCombo
    {
        internal readonly WF.ComboBox FCombo;
        readonly THostedItems FItems;
        readonly TCanvas FCanvas = new TCanvas();
        TComboBoxStyle FStyle;
        int FItemHeight = 16, FDropDownCount = 8;
        bool FSetting;
        WF.DrawItemEventArgs FDrawing;
        public TNotifyEvent OnChange, OnDropDown, OnCloseUp, OnSelect;
        public TDrawItemEvent OnDrawItem;
        public TMeasureItemEvent OnMeasureItem;

        public TCustomComboBox(Component AOwner) : base(AOwner)
        {
            FCombo = new WF.ComboBox { IntegralHeight = false, MaxDropDownItems = 8 };
            THosting.Host(this, FCombo);
            FItems = new THostedItems(FCombo.Items, HandleNeeded);
            FCanvas.Owner = this;
            FCombo.DrawItem += ComboDrawItem;
            FCombo.MeasureItem += (s, e) => { int h = FItemHeight; MeasureItem(e.Index, ref h); e.ItemHeight = h; };
            FCombo.DropDown += (s, e) => DropDown();
            FCombo.DropDownClosed += (s, e) => CloseUp();
            // The user's pick, with the mouse or the keyboard (Mono commits no keyboard pick), as VCL's CBN_SELCHANGE.
            FCombo.SelectedIndexChanged += (s, e) => { if (!FSetting && FCombo.Focused && FCombo.SelectedIndex >= 0) { Change(); Select(); } };
            FCombo.TextUpdate += (s, e) => Change();
            base.Color = TColor.clWindow;
            TabStop = true;
            SetBounds(Left, Top, 145, 21);
        }
        internal override void ApplyColor(SD.Color C) { base.ApplyColor(C); FCombo.BackColor = C; }

        void ComboDrawItem(object Sender, WF.DrawItemEventArgs e)
        {
            var m = new TWMDrawItem();
            m.DrawItemStruct.itemID = unchecked((uint)e.Index);
            m.DrawItemStruct.itemState = (uint)THosting.StateOf(e.State);
            m.DrawItemStruct.rcItem = e.Bounds;
            FDrawing = e;
            try { if (!VclMessages.Send(this, m)) CNDrawItem(ref m); }
            finally { FDrawing = null; }
        }
        /// <summary>Draws the item the message names on the canvas over the paint's Graphics.</summary>
        [Borland.Delphi.MessageMethod(VclMessages.CN_DRAWITEM)]
        public void CNDrawItem(ref TWMDrawItem Message)
        {
            var e = FDrawing;
            if (e == null) return;
            var state = (TOwnerDrawState)Message.DrawItemStruct.itemState;
            FCanvas.Graphics = e.Graphics;
            try
            {
                FCanvas.Font.Assign(Font);
                FCanvas.Brush.Style = TBrushStyle.bsSolid;
                FCanvas.Brush.Color = Color;
                if ((state & TOwnerDrawState.odSelected) != 0) { FCanvas.Brush.Color = TColor.clHighlight; FCanvas.Font.Color = TColor.clHighlightText; }
                int index = unchecked((int)Message.DrawItemStruct.itemID);
                if (index >= 0) DrawItem(index, Message.DrawItemStruct.rcItem, state); else FCanvas.FillRect(Message.DrawItemStruct.rcItem);
                if ((state & TOwnerDrawState.odFocused) != 0 && (state & TOwnerDrawState.odComboBoxEdit) == 0) FCanvas.DrawFocusRect(Message.DrawItemStruct.rcItem);
            }
            finally { FCanvas.Graphics = null; }
        }
        protected internal virtual void DrawItem(int Index, TRect Rect, TOwnerDrawState State)
        {
            if (OnDrawItem != null) { OnDrawItem(this, Index, Rect, State); return; }
            FCanvas.FillRect(Rect);
            if (Index < Items.Count) FCanvas.TextOut(Rect.Left + 2, Rect.Top, Items[Index]);
        }
        protected internal virtual void MeasureItem(int Index, ref int Height) => OnMeasureItem?.Invoke(this, Index, ref Height);
        protected internal virtual void DropDown() => OnDropDown?.Invoke(this);
        protected internal virtual void CloseUp() => OnCloseUp?.Invoke(this);
        protected internal virtual void Change() => OnChange?.Invoke(this);
        protected internal virtual void Select() { OnSelect?.Invoke(this); Click(); }
        protected internal virtual void SetDropDownCount(int Value) { FDropDownCount = Value; FCombo.MaxDropDownItems = Math.Max(1, Math.Min(100, Value)); }

        internal override TCanvas CanvasOf() => FCanvas;
        public TStrings Items { get { HandleNeeded(); return FItems; } set => Items.Assign(value); }
        public int ItemIndex
        {
            get { HandleNeeded(); return FCombo.SelectedIndex; }
            set { HandleNeeded(); FSetting = true; try { FCombo.SelectedIndex = value < FCombo.Items.Count ? value : -1; } finally { FSetting = false; } FCombo.Invalidate(); }
        }
        public override string Text { get => FCombo.Text; set { FSetting = true; try { FCombo.Text = value ?? ""; } finally { FSetting = false; } } }
        public int DropDownCount { get => FDropDownCount; set => SetDropDownCount(value); }
        public bool DroppedDown { get => FCombo.DroppedDown; set => FCombo.DroppedDown = value; }
        public bool Sorted { get => FCombo.Sorted; set => FCombo.Sorted = value; }
        public int SelStart { get => FCombo.SelectionStart; set => FCombo.SelectionStart = value; }
        public int SelLength { get => FCombo.SelectionLength; set => FCombo.SelectionLength = value; }
        public int MaxLength { get => FCombo.MaxLength; set => FCombo.MaxLength = value; }
        public TComboBoxStyle Style
        {
            get => FStyle;
            set
            {
                FStyle = value;
                FCombo.DropDownStyle = value == TComboBoxStyle.csDropDown ? WF.ComboBoxStyle.DropDown : value == TComboBoxStyle.csSimple ? WF.ComboBoxStyle.Simple : WF.ComboBoxStyle.DropDownList;
                FCombo.DrawMode = value == TComboBoxStyle.csOwnerDrawFixed ? WF.DrawMode.OwnerDrawFixed : value == TComboBoxStyle.csOwnerDrawVariable ? WF.DrawMode.OwnerDrawVariable : WF.DrawMode.Normal;
                if (FCombo.DrawMode != WF.DrawMode.Normal) FCombo.ItemHeight = Math.Min(255, FItemHeight);
            }
        }
        public int ItemHeight
        {
            get => FCombo.DrawMode == WF.DrawMode.Normal ? FCombo.ItemHeight : FItemHeight;
            set { if (value <= 0) return; FItemHeight = value; if (FCombo.DrawMode != WF.DrawMode.Normal) FCombo.ItemHeight = Math.Min(255, value); FCombo.Invalidate(); }
        }
        public void Clear() => Items.Clear();
        public new void Invalidate() { base.Invalidate(); FCombo.Invalidate(); }
    }

    public class TComboBox : TCustomComboBox
    {
        public TComboBox(Component AOwner) : base(AOwner) { }
    }

    public class TButton : TWinControl
    {
        internal readonly WF.Button FButton;
        int FModalResult;
        bool FDefault, FCancel;
        public TButton(Component AOwner) : base(AOwner)
        {
            FButton = new WF.Button { UseVisualStyleBackColor = true };
            THosting.Host(this, FButton);
            FButton.Click += (s, e) => Click();
            TabStop = true;
            SetBounds(Left, Top, 75, 25);
        }
        /// <summary>
        /// The caption loses its accelerator: a single &amp; is dropped and &amp;&amp; becomes one
        /// &amp;. The button shows no underlined letter, and Alt with that letter does not click it
        /// as it would in VCL. Reading Caption back gives the stripped text, not the text that was
        /// set.
        /// </summary>
        public override string Caption { get => FButton.Text; set => FButton.Text = (value ?? "").Replace("&&", "\u0001").Replace("&", "").Replace("\u0001", "&"); }
        /// <summary>A button with a modal result closes its modal form with that result when clicked.</summary>
        public int ModalResult { get => FModalResult; set => FModalResult = value; }
        public bool Default { get => FDefault; set => FDefault = value; }
        public bool Cancel { get => FCancel; set => FCancel = value; }
        protected internal override void Click()
        {
            var f = ParentForm;
            if (f != null && FModalResult != 0) f.ModalResult = FModalResult;
            base.Click();
        }
        internal override void ApplyColor(SD.Color C) { }
    }

    public class TCheckBox : TWinControl
    {
        internal readonly WF.CheckBox FCheck;
        bool FSetting;
        public TCheckBox(Component AOwner) : base(AOwner)
        {
            FCheck = new WF.CheckBox { AutoCheck = true };
            THosting.Host(this, FCheck);
            FCheck.CheckedChanged += (s, e) => { if (!FSetting) Click(); };
            TabStop = true;
            SetBounds(Left, Top, 97, 17);
        }
        /// <summary>
        /// Every &amp; is removed, &amp;&amp; included, so the box shows no underlined accelerator
        /// and an escaped ampersand vanishes. VCL instead underlines the marked letter and shows
        /// &amp;&amp; as one &amp;. Caption then reads back without them.
        /// </summary>
        public override string Caption { get => FCheck.Text; set => FCheck.Text = (value ?? "").Replace("&", ""); }
        /// <summary>Setting Checked to a new value clicks the box, as VCL does.</summary>
        public bool Checked { get => FCheck.Checked; set { if (FCheck.Checked != value) FCheck.Checked = value; } }
        public TCheckBoxState State { get => (TCheckBoxState)(int)FCheck.CheckState; set => FCheck.CheckState = (WF.CheckState)(int)value; }
        public bool AllowGrayed { get => FCheck.ThreeState; set => FCheck.ThreeState = value; }
        /// <summary>
        /// Alignment is only stored: the hosted check box keeps its box on the left whatever the
        /// value, whereas VCL's taLeftJustify puts the caption to the left of the box.
        /// </summary>
        public TAlignment Alignment { get; set; } = TAlignment.taRightJustify;
        internal override void ApplyColor(SD.Color C) { base.ApplyColor(C); FCheck.BackColor = C; }
    }

    public class TRadioButton : TWinControl
    {
        internal readonly WF.RadioButton FRadio;
        public TRadioButton(Component AOwner) : base(AOwner)
        {
            FRadio = new WF.RadioButton { AutoCheck = false };
            THosting.Host(this, FRadio);
            FRadio.Click += (s, e) => Checked = true;
            // Mono checks a radio button that takes the focus; its state stays the VCL one until the click.
            FRadio.CheckedChanged += (s, e) => FRadio.Checked = FChecked;
            TabStop = true;
            SetBounds(Left, Top, 113, 17);
        }
        bool FChecked;
        /// <summary>
        /// As with the check box, every &amp; is dropped, so no accelerator is underlined and
        /// &amp;&amp; shows nothing, unlike VCL.
        /// </summary>
        public override string Caption { get => FRadio.Text; set => FRadio.Text = (value ?? "").Replace("&", ""); }
        /// <summary>Checking a radio button unchecks its siblings and clicks it.</summary>
        public bool Checked
        {
            get => FChecked;
            set
            {
                if (FChecked == value) return;
                FRadio.Checked = FChecked = value;
                if (!value) return;
                if (Parent != null) foreach (WF.Control c in ((WF.Control)Parent).Controls) if (c is TRadioButton r && r != this) r.Checked = false;
                Click();
            }
        }
        internal override void ApplyColor(SD.Color C) { base.ApplyColor(C); FRadio.BackColor = C; }
    }

    /// <summary>A group box: paints its frame and caption; children sit inside.</summary>
    public class TCustomGroupBox : TCustomControl
    {
        public TCustomGroupBox(Component AOwner) : base(AOwner) { SetBounds(Left, Top, 185, 105); }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }
        /// <summary>Where aligned children go, as VCL's AdjustClientRect has it: below the caption, inside the frame.</summary>
        public override SD.Rectangle DisplayRectangle { get { using (var f = (SD.Font)Font) return SD.Rectangle.Inflate(SD.Rectangle.FromLTRB(0, f.Height, Width, Height), -2, -2); } }
        protected internal override void Paint()
        {
            var g = Canvas.Graphics;
            using (var b = new SD.SolidBrush(TColorHelper.ToColor(Color))) g.FillRectangle(b, ClientRectangle);
            using (var f = (SD.Font)Font)
            {
                var sz = g.MeasureString(Caption ?? "", f);
                int top = (int)(sz.Height / 2);
                WF.ControlPaint.DrawBorder3D(g, new SD.Rectangle(0, top, Width, Height - top), WF.Border3DStyle.Etched);
                if (!string.IsNullOrEmpty(Caption))
                {
                    using (var b = new SD.SolidBrush(TColorHelper.ToColor(Color))) g.FillRectangle(b, 6, 0, sz.Width + 2, sz.Height);
                    // The caption is drawn as given, so an & shows as a literal character rather
                    // than underlining the next letter as VCL's group box does.
                    using (var b = new SD.SolidBrush(TColorHelper.ToColor(Font.Color))) g.DrawString(Caption, f, b, 7, 0);
                }
            }
        }
    }

    public class TGroupBox : TCustomGroupBox
    {
        public TGroupBox(Component AOwner) : base(AOwner) { }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class StdCtrls { }
}
