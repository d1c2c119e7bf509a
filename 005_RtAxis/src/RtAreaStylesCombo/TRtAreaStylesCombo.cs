/*
 * Provides an owner-drawn combo box whose items are painted as area-style fill swatches instead of
 * text, with a shared popup pick form that can stand in for the drop-down. The selected style is
 * kept in FAreaStyle and mirrored to ItemIndex by its ordinal, and the fore and back colors feed
 * every swatch. When ShowPickList is on, DropDown positions and shows the global TRtAreaStylesForm
 * and wires its list to PickChanged. PickChanged copies the chosen style back, raises
 * OnValueChanged, pushes the value through the property link and hides the form. In that mode the
 * native drop-down count is held at 1, while the requested count is kept for when the mode is
 * switched off.
 */
namespace RtAreaStylesCombo {
    using RtGDI;
    using RtPropertyLink;
    using RtAreaStylesPick;
    using Borland.Vcl;
    using System.Drawing;
    using System;
    using System.Runtime.InteropServices;
    
    [Borland.Delphi.TUnitName("RtAreaStylesCombo")]
    public partial class TRtAreaStylesCombo : TCustomComboBox {
        /// <summary>
        /// Holds a single handler for OnValueChanged. The event accessors replace it rather than
        /// chaining handlers, and PickChanged invokes it only when it is non-null.
        /// </summary>
        internal TNotifyEvent mValueChanged;
        /// <summary>
        /// Swatch foreground color, kept as an integer and passed to GetAreaBrush when painting.
        /// The constructor sets it from ColorToARGB("Blue").
        /// </summary>
        internal int FAreaForeColor;
        internal int FAreaBackColor;
        /// <summary>
        /// Whether the pick form replaces the native list. While true, the native drop-down count
        /// is forced to 1.
        /// </summary>
        internal bool FDropPickList;
        /// <summary>
        /// Set by CNDrawItem for each item just before DrawItem runs. When true, DrawItem skips the
        /// background fill and the selection frame.
        /// </summary>
        internal bool FDrawingEdit;
        /// <summary>
        /// Current style. Its byte ordinal is also used as the combo's ItemIndex.
        /// </summary>
        internal RtGDI.TRtAreaStyle FAreaStyle;
        /// <summary>
        /// Requested drop-down count. It is kept even while the native count is held at 1, so
        /// turning the pick list off can restore it.
        /// </summary>
        internal int FDropDownCount;
        /// <summary>
        /// Link created in the constructor for the property named "AreaStyle". This control owns it
        /// and frees it in Destroy.
        /// </summary>
        internal RtPropertyLink.TRtPropertyLinks FLink;
        /// <summary>
        /// Acts only when the value changes. It selects the item whose index equals the style's
        /// byte ordinal (ordinal 5 selects item 5) and then repaints. Assigning the current value
        /// does nothing.
        /// </summary>
        internal void SetAreaStyle(RtGDI.TRtAreaStyle Value) {
            if (Value != FAreaStyle) {
                FAreaStyle = Value;
                ItemIndex = ((int)(byte)Value);
                Invalidate();
            }
        }
        /// <summary>
        /// Stores the swatch foreground color and repaints only when the value differs, so
        /// assigning the same value again causes no redraw.
        /// </summary>
        internal void SetAreaForeColor([RtGDI.TRtColor()] int Value) {
            if (FAreaForeColor != Value) {
                FAreaForeColor = Value;
                Invalidate();
            }
        }
        /// <summary>
        /// Follows the same change-only pattern as SetAreaForeColor, for the swatch background
        /// color.
        /// </summary>
        internal void SetAreaBackColor([RtGDI.TRtColor()] int Value) {
            if (FAreaBackColor != Value) {
                FAreaBackColor = Value;
                Invalidate();
            }
        }
        /// <summary>
        /// Handler that DropDown wires to the pick list. It does nothing if the shared form is
        /// null. Otherwise it assigns the list's style through the AreaStyle setter, raises
        /// OnValueChanged even when the style did not change, passes the new value to the property
        /// link, and finally hides the form, in that order.
        /// </summary>
        internal void PickChanged(object Sender) {
            if (RtAreaStylesPick.Units.RtAreaStylesPick.RtAreaStylesForm != null) {
                AreaStyle = RtAreaStylesPick.Units.RtAreaStylesPick.RtAreaStylesForm.AreaStylesList.AreaStyle;
                if (mValueChanged != null) {
                    mValueChanged(this);
                }
                FLink.SetLink(AreaStyle);
                RtAreaStylesPick.Units.RtAreaStylesPick.RtAreaStylesForm.Hide();
            }
        }
        /// <summary>
        /// After a change of mode, the stored count is reapplied through SetDropDownCount, which
        /// picks 1 or FDropDownCount according to the new flag.
        /// </summary>
        internal void SetDropPickList(bool Value) {
            if (FDropPickList != Value) {
                FDropPickList = Value;
                SetDropDownCount(FDropDownCount);
            }
        }
        /// <summary>
        /// The attribute binds this method to the message number shown. It copies bit 4096 of the
        /// item state into FDrawingEdit before the base handler calls DrawItem, so the flag always
        /// matches the item being drawn.
        /// </summary>
        [Borland.Delphi.MessageMethod(48171)]
        public virtual void CNDrawItem(ref TWMDrawItem Msg) {
            FDrawingEdit = (4096 & (int)Msg.DrawItemStruct.itemState) != 0;
            base.CNDrawItem(ref Msg);
        }
        /// <summary>
        /// Paints one swatch. Unless FDrawingEdit is set, the rectangle is first cleared to the
        /// control Color. The item index is cast to a byte and then to TRtAreaStyle, so item n
        /// shows style ordinal n. The swatch is inset 3 pixels on each side: a 100 by 20 rectangle
        /// at (0,0) is filled at (3,3) with size 94 by 14.
        /// </summary>
        protected internal override void DrawItem(int Index, TRect Rect, TOwnerDrawState State) {
            if ( ! FDrawingEdit) {
                Canvas.Brush.Color = Color;
                Canvas.FillRect(Rect);
            }
            int W = Rect.Right - Rect.Left;
            int H = Rect.Bottom - Rect.Top;
            // A GDI+ Graphics wraps the VCL canvas handle so the brush from GetAreaBrush can paint
            // on it. It is released at the end of the method.
            Graphics G = Graphics.FromHdc((IntPtr)(int)Canvas.Handle);
            Brush B = RtGDI.Units.RtGDI.GetAreaBrush((RtGDI.TRtAreaStyle)(byte)Index, FAreaForeColor, FAreaBackColor);
            G.FillRectangle(B, Rect.Left + 3, Rect.Top + 3, W - 6, H - 6);
            // Selected items in the list get a 2-pixel frame inset by 1 pixel. Its color comes
            // from ContrastBackGround of the control Color.
            if ( ! FDrawingEdit && (State & TOwnerDrawState.odSelected) != 0) {
                Pen P = new Pen(System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.ContrastBackGround(Color)));
                P.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                P.Width = (float)2.0;
                G.DrawRectangle(P, Rect.Left + 1, Rect.Top + 1, W - 2, H - 2);
                Object TempObject0 = P;
                // The pen is freed through FreeAndNil right after drawing, and the cast back
                // leaves P null.
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref TempObject0);
                P = TempObject0 as Pen;
            }
            // The brush and the Graphics are created on every paint, so both are released here
            // before the method returns.
            Object TempObject1 = B;
            Borland.Vcl.Units.SysUtils.FreeAndNil(ref TempObject1);
            B = TempObject1 as Brush;
            Object TempObject2 = G;
            Borland.Vcl.Units.SysUtils.FreeAndNil(ref TempObject2);
            G = TempObject2 as Graphics;
        }
        /// <summary>
        /// Shows the shared pick form below the control in place of the native list. When
        /// ShowPickList is false the method does nothing. The native count is reset to 1 first so
        /// the built-in list stays minimal.
        /// </summary>
        protected internal override void DropDown() {
            if (FDropPickList) {
                base.SetDropDownCount(1);
                int h;
                // The start point is the control's bottom-left corner in client coordinates,
                // converted to screen coordinates for placing the form.
                TPoint d;
                d.X = 0;
                d.Y = Height;
                d = ClientToScreen(d);
                // The cell size is the item height with a floor of 20. The list is sized 8 cells
                // wide and 7 cells high plus 2 pixels, so h = 20 gives 162 by 142 and h = 25 gives
                // 202 by 177.
                h = ItemHeight;
                if (h < 20) {
                    h = 20;
                }
                RtAreaStylesPick.Units.RtAreaStylesPick.RtAreaStylesForm.AreaStylesList.ItemHeight = h;
                RtAreaStylesPick.Units.RtAreaStylesPick.RtAreaStylesForm.AreaStylesList.Width = 8 * h + 2;
                RtAreaStylesPick.Units.RtAreaStylesPick.RtAreaStylesForm.AreaStylesList.Height = 7 * h + 2;
                // The list receives this control's colors and current style so that its swatches
                // and selection match the combo.
                RtAreaStylesPick.Units.RtAreaStylesPick.RtAreaStylesForm.AreaStylesList.AreaForeColor = FAreaForeColor;
                RtAreaStylesPick.Units.RtAreaStylesPick.RtAreaStylesForm.AreaStylesList.AreaBackColor = FAreaBackColor;
                RtAreaStylesPick.Units.RtAreaStylesPick.RtAreaStylesForm.AreaStylesList.AreaStyle = AreaStyle;
                // If the form would extend past the right screen edge, it is shifted left until
                // its right edge meets the screen edge. For example, with a screen width of 1024
                // and a form width of 241, a d.X of 900 becomes 783.
                if (d.X + RtAreaStylesPick.Units.RtAreaStylesPick.RtAreaStylesForm.Width > Borland.Vcl.Units.Forms.Screen.Width) {
                    d.X = Borland.Vcl.Units.Forms.Screen.Width - RtAreaStylesPick.Units.RtAreaStylesPick.RtAreaStylesForm.Width;
                }
                // If the form would run off the bottom of the screen, it is placed above the
                // control instead, at d.Y minus the form height minus the control height. With
                // Height 22, d.Y 700 and form height 260 the top becomes 418, so the form's bottom
                // lands at 678, the control's top edge.
                if (d.Y + RtAreaStylesPick.Units.RtAreaStylesPick.RtAreaStylesForm.Height > Borland.Vcl.Units.Forms.Screen.Height) {
                    d.Y = d.Y - RtAreaStylesPick.Units.RtAreaStylesPick.RtAreaStylesForm.Height - Height;
                }
                RtAreaStylesPick.Units.RtAreaStylesPick.RtAreaStylesForm.AreaStylesList.Color = Color;
                RtAreaStylesPick.Units.RtAreaStylesPick.RtAreaStylesForm.Left = d.X;
                RtAreaStylesPick.Units.RtAreaStylesPick.RtAreaStylesForm.Top = d.Y;
                // The handler is reassigned on every drop because all combos share the form and
                // its list. This makes the combo that opened it the one that receives the pick.
                RtAreaStylesPick.Units.RtAreaStylesPick.RtAreaStylesForm.AreaStylesList.set_OnValueChanged(new TNotifyEvent(PickChanged));
                RtAreaStylesPick.Units.RtAreaStylesPick.RtAreaStylesForm.Show();
                RtAreaStylesPick.Units.RtAreaStylesPick.RtAreaStylesForm.FormStyle = TFormStyle.fsStayOnTop;
            }
        }
        /// <summary>
        /// Records the requested count in every case, but passes 1 to the native control while the
        /// pick list is active. For example, with ShowPickList true, setting 12 stores 12 while the
        /// native list uses 1, and turning ShowPickList off later applies 12.
        /// </summary>
        protected internal override void SetDropDownCount([In()] int Value) {
            FDropDownCount = Value;
            if (FDropPickList) {
                base.SetDropDownCount(1);
            }
            else {
                base.SetDropDownCount(Value);
            }
        }
        /// <summary>
        /// Once the native window exists, fills the list with 54 items if it is empty. Each item's
        /// text is "1" because DrawItem paints from the index alone. The empty check keeps a
        /// recreated window from doubling the items. If nothing is selected, item 53 is selected,
        /// and FAreaStyle is left unchanged by this.
        /// </summary>
        protected internal override void CreateWnd() {
            base.CreateWnd();
            if (Items.Count == 0) {
                // Counts down from 54 to 0, adding one item per pass, which gives indexes 0
                // through 53.
                int i = 54;
                do {
                    Items.Add("1");
                    i--;
                } while ( !  (i == 0));
                if (ItemIndex < 0) {
                    ItemIndex = 53;
                }
            }
        }
        /// <summary>
        /// After the stored properties have been read, the link is first marked modified and then
        /// checked, in that order.
        /// </summary>
        protected internal override void Loaded() {
            base.Loaded();
            FLink.Modified();
            FLink.CheckLink();
        }
        /// <summary>
        /// Creates the shared pick form on first use, owned by Application, so all combos share one
        /// instance. The owner-draw variable style is required for DrawItem to paint swatches.
        /// Defaults are blue on transparent, a requested count of 8, a native count of 1, the pick
        /// list on, and item height 20. The native count is set through the base method because at
        /// that point FDropPickList is still false, and the override would pass 8.
        /// </summary>
        public TRtAreaStylesCombo(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
            if (RtAreaStylesPick.Units.RtAreaStylesPick.RtAreaStylesForm == null) {
                RtAreaStylesPick.Units.RtAreaStylesPick.RtAreaStylesForm = new RtAreaStylesPick.TRtAreaStylesForm(Borland.Vcl.Units.Forms.Application);
            }
            FLink = new RtPropertyLink.TRtPropertyLinks(this, "AreaStyle");
            Style = TComboBoxStyle.csOwnerDrawVariable;
            FAreaForeColor = RtGDI.Units.RtGDI.ColorToARGB("Blue");
            FAreaBackColor = RtGDI.Units.RtGDI.ColorToARGB("Transparent");
            FDropDownCount = 8;
            base.SetDropDownCount(1);
            FDropPickList = true;
            ItemHeight = 20;
        }
        /// <summary>
        /// Disposed_ makes a second call a no-op. The link is freed before the base teardown, and
        /// the flag is set only after it.
        /// </summary>
        public override void Destroy() {
            if ( ! Disposed_) {
                FLink.Free();
                base.Destroy();
                Disposed_ = true;
            }
        }
        [System.ComponentModel.Browsable(true)]
        public bool ShowPickList {
            get {
                return FDropPickList;
            }
            set {
                SetDropPickList(value);
            }
        }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(8)]
        public int DropDownCount {
            get {
                return FDropDownCount;
            }
            [param: In()]
            set {
                SetDropDownCount(value);
            }
        }
        [System.ComponentModel.Browsable(true)]
        public RtGDI.TRtAreaStyle AreaStyle {
            get {
                return FAreaStyle;
            }
            set {
                SetAreaStyle(value);
            }
        }
        [System.ComponentModel.Browsable(true)]
        public RtPropertyLink.TRtPropertyLinks PropertyLinks {
            get {
                return FLink;
            }
            set {
                if (value != null) FLink.Items = value.Items;
            }
        }
        [System.ComponentModel.Browsable(true)]
        [RtGDI.TRtColor()]
        public int AreaForeColor {
            [return: RtGDI.TRtColor()]
            get {
                return FAreaForeColor;
            }
            [param: RtGDI.TRtColor()]
            set {
                SetAreaForeColor(value);
            }
        }
        [RtGDI.TRtColor()]
        [System.ComponentModel.Browsable(true)]
        public int AreaBackColor {
            [return: RtGDI.TRtColor()]
            get {
                return FAreaBackColor;
            }
            [param: RtGDI.TRtColor()]
            set {
                SetAreaBackColor(value);
            }
        }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((short)(15)))]
        public Borland.Vcl.TBevelEdges BevelEdges {
            get {
                return base.BevelEdges;
            }
            [param: In()]
            set {
                base.BevelEdges = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((short)(2)))]
        public Borland.Vcl.TBevelCut BevelInner {
            get {
                return base.BevelInner;
            }
            [param: In()]
            set {
                base.BevelInner = value;
            }
        }
        [System.ComponentModel.DefaultValue(((short)(0)))]
        [System.ComponentModel.Browsable(true)]
        public Borland.Vcl.TBevelKind BevelKind {
            get {
                return base.BevelKind;
            }
            [param: In()]
            set {
                base.BevelKind = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((short)(1)))]
        public Borland.Vcl.TBevelCut BevelOuter {
            get {
                return base.BevelOuter;
            }
            [param: In()]
            set {
                base.BevelOuter = value;
            }
        }
        [System.ComponentModel.DefaultValue(((short)(0)))]
        [System.ComponentModel.Browsable(true)]
        public Borland.Vcl.TAlign Align {
            get {
                return base.Align;
            }
            set {
                base.Align = value;
            }
        }
        
        
        /// <summary>
        /// This property and its stored_ method forward to the inherited members. The same pattern
        /// repeats for Color, Ctl3D, Enabled, ShowHint and Visible.
        /// </summary>
        public Borland.Vcl.TAnchors Anchors {
            get {
                return base.Anchors;
            }
            set {
                base.Anchors = value;
            }
        }
        
        public bool stored_Anchors() {
            return base.stored_Anchors();
        }
        
        /// <summary>
        /// DrawItem uses this color for item backgrounds and for the contrast of the selection
        /// frame, and DropDown copies it to the pick list.
        /// </summary>
        public Borland.Vcl.TColor Color {
            get {
                return base.Color;
            }
            set {
                base.Color = value;
            }
        }
        
        public bool stored_Color() {
            return base.stored_Color();
        }
        [System.ComponentModel.Browsable(true)]
        public Borland.Vcl.TSizeConstraints Constraints {
            get {
                return base.Constraints;
            }
            [param: In()]
            set {
                base.Constraints = value;
            }
        }
        
        public bool Ctl3D {
            get {
                return base.Ctl3D;
            }
            set {
                base.Ctl3D = value;
            }
        }
        
        public bool stored_Ctl3D() {
            return base.stored_Ctl3D();
        }
        [System.ComponentModel.DefaultValue(((short)(-12)))]
        [System.ComponentModel.Browsable(true)]
        public Borland.Vcl.TCursor DragCursor {
            get {
                return base.DragCursor;
            }
            set {
                base.DragCursor = value;
            }
        }
        [System.ComponentModel.DefaultValue(((short)(0)))]
        [System.ComponentModel.Browsable(true)]
        public Borland.Vcl.TDragKind DragKind {
            get {
                return base.DragKind;
            }
            set {
                base.DragKind = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((short)(0)))]
        public Borland.Vcl.TDragMode DragMode {
            get {
                return base.DragMode;
            }
            set {
                base.DragMode = value;
            }
        }
        
        public bool Enabled {
            get {
                return base.Enabled;
            }
            set {
                base.Enabled = value;
            }
        }
        
        public bool stored_Enabled() {
            return base.stored_Enabled();
        }
        [System.ComponentModel.Browsable(true)]
        public int ItemHeight {
            get {
                return base.ItemHeight;
            }
            set {
                base.ItemHeight = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(0)]
        public int MaxLength {
            get {
                return base.MaxLength;
            }
            set {
                base.MaxLength = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((short)(0)))]
        public bool ParentColor {
            get {
                return base.ParentColor;
            }
            set {
                base.ParentColor = value;
            }
        }
        [System.ComponentModel.DefaultValue(((short)(-1)))]
        [System.ComponentModel.Browsable(true)]
        public bool ParentCtl3D {
            get {
                return base.ParentCtl3D;
            }
            set {
                base.ParentCtl3D = value;
            }
        }
        [System.ComponentModel.DefaultValue(((short)(-1)))]
        [System.ComponentModel.Browsable(true)]
        public bool ParentShowHint {
            get {
                return base.ParentShowHint;
            }
            set {
                base.ParentShowHint = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        public Borland.Vcl.TPopupMenu PopupMenu {
            get {
                return base.PopupMenu;
            }
            set {
                base.PopupMenu = value;
            }
        }
        
        public bool ShowHint {
            get {
                return base.ShowHint;
            }
            set {
                base.ShowHint = value;
            }
        }
        
        public bool stored_ShowHint() {
            return base.stored_ShowHint();
        }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((short)(-1)))]
        public Borland.Vcl.TTabOrder TabOrder {
            get {
                return base.TabOrder;
            }
            set {
                base.TabOrder = value;
            }
        }
        [System.ComponentModel.DefaultValue(((short)(-1)))]
        [System.ComponentModel.Browsable(true)]
        public bool TabStop {
            get {
                return base.TabStop;
            }
            set {
                base.TabStop = value;
            }
        }
        
        public bool Visible {
            get {
                return base.Visible;
            }
            set {
                base.Visible = value;
            }
        }
        
        public bool stored_Visible() {
            return base.stored_Visible();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnValueChanged() {
            return mValueChanged;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnValueChanged(Borland.Vcl.TNotifyEvent Value) {
            mValueChanged = Value;
        }
        
        /// <summary>
        /// Holds one handler at a time. Add replaces whatever was stored, and remove clears the
        /// field only if the given handler equals the stored one. For example, adding A then B
        /// leaves only B, and a later removal of A leaves B in place.
        /// </summary>
        public event Borland.Vcl.TNotifyEvent OnValueChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                set_OnValueChanged(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                if (object.Equals(get_OnValueChanged(), value)) {
                    set_OnValueChanged(null);
                }
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnClick() {
            return base.OnClick;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnClick(Borland.Vcl.TNotifyEvent Value) {
            base.OnClick = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public bool stored_OnClick() {
            return base.stored_OnClick();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TContextPopupEvent get_OnContextPopup() {
            return base.OnContextPopup;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnContextPopup(Borland.Vcl.TContextPopupEvent Value) {
            base.OnContextPopup = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnDblClick() {
            return base.OnDblClick;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDblClick(Borland.Vcl.TNotifyEvent Value) {
            base.OnDblClick = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TDragDropEvent get_OnDragDrop() {
            return base.OnDragDrop;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDragDrop(Borland.Vcl.TDragDropEvent Value) {
            base.OnDragDrop = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TDragOverEvent get_OnDragOver() {
            return base.OnDragOver;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDragOver(Borland.Vcl.TDragOverEvent Value) {
            base.OnDragOver = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnDropDown() {
            return base.OnDropDown;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDropDown(Borland.Vcl.TNotifyEvent Value) {
            base.OnDropDown = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TEndDragEvent get_OnEndDock() {
            return base.OnEndDock;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnEndDock(Borland.Vcl.TEndDragEvent Value) {
            base.OnEndDock = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TEndDragEvent get_OnEndDrag() {
            return base.OnEndDrag;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnEndDrag(Borland.Vcl.TEndDragEvent Value) {
            base.OnEndDrag = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnEnter() {
            return base.OnEnter;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnEnter(Borland.Vcl.TNotifyEvent Value) {
            base.OnEnter = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnExit() {
            return base.OnExit;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnExit(Borland.Vcl.TNotifyEvent Value) {
            base.OnExit = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TKeyEvent get_OnKeyDown() {
            return base.OnKeyDown;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnKeyDown(Borland.Vcl.TKeyEvent Value) {
            base.OnKeyDown = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TKeyPressEvent get_OnKeyPress() {
            return base.OnKeyPress;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnKeyPress(Borland.Vcl.TKeyPressEvent Value) {
            base.OnKeyPress = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TKeyEvent get_OnKeyUp() {
            return base.OnKeyUp;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnKeyUp(Borland.Vcl.TKeyEvent Value) {
            base.OnKeyUp = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TStartDockEvent get_OnStartDock() {
            return base.OnStartDock;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnStartDock(Borland.Vcl.TStartDockEvent Value) {
            base.OnStartDock = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TStartDragEvent get_OnStartDrag() {
            return base.OnStartDrag;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnStartDrag(Borland.Vcl.TStartDragEvent Value) {
            base.OnStartDrag = Value;
        }
        /// <summary>
        /// Forces the static constructor of the RtAreaStylesCombo unit class to run before this
        /// type is first used.
        /// </summary>
        static TRtAreaStylesCombo() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtAreaStylesCombo.Units.RtAreaStylesCombo).TypeHandle);
        }
    }
}
