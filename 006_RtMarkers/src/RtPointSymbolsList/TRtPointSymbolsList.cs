/*
 * Shows point-marker symbols in an owner-drawn, multi-column list box and keeps the chosen one as
 * the Symbol property. The constructor sets drawing defaults and creates a property-link object
 * bound to the name "Symbol". CreateWnd fills an empty list with ten placeholder entries once the
 * window exists, and DrawItem paints each entry by treating its index as a TRtPointSymbol value.
 * The symbol border colour, fill colour and line width are fields read on every paint, so their
 * setters store the value and invalidate. Loaded refreshes the property links after streaming, and
 * Destroy frees them once. Most public members re-expose inherited list-box properties and events
 * unchanged.
 */
using System;
using Borland.Vcl;
using Borland.Delphi;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using RtGDI;
using RtDrawing;
using System.Drawing.Drawing2D;

namespace RtPointSymbolsList
{
    [TUnitName("RtPointSymbolsList")]
    public partial class TRtPointSymbolsList : TCustomListBox
    {
        /// <summary>
        /// Handler behind OnValueChanged; the synchronized accessors of that property read and
        /// replace it.
        /// </summary>
        internal TNotifyEvent mValueChanged;
        internal RtPropertyLink.TRtPropertyLinks FLink;

        /// <summary>
        /// Border colour as a packed ARGB integer, turned into a System.Drawing colour with
        /// Color.FromArgb on each paint.
        /// </summary>
        internal int FSymbolBorderColor;

        /// <summary>
        /// Fill colour in the same ARGB encoding, used for the brush that fills each symbol.
        /// </summary>
        internal int FSymbolFillColor;

        /// <summary>
        /// Pen width in pixels for the symbol outline; the selection frame does not use it and
        /// draws with a fixed width of 2.
        /// </summary>
        internal float FSymbolBorderLineWidth;

        /// <summary>
        /// Value returned by Symbol, written by SetPointSymbol together with the list's ItemIndex.
        /// </summary>
        internal TRtPointSymbol FPointSymbol;

        /// <summary>
        /// Keeps the field and the list selection in step. The symbol is always stored; the enum
        /// is narrowed to a byte and compared with ItemIndex, so a symbol whose index is already
        /// selected causes no selection change and no repaint. Otherwise, for a value whose byte
        /// is 3, entry 3 is selected and the control is invalidated so the selection frame moves.
        /// </summary>
        internal void SetPointSymbol(TRtPointSymbol Value)
        {
            FPointSymbol = Value;
            if ((byte)Value != ItemIndex)
            {
                ItemIndex = (int)(byte)Value;
                Invalidate();
            }
        }

        /// <summary>
        /// Stores a new ARGB border colour and repaints all entries; an equal value is ignored, so
        /// no redraw happens.
        /// </summary>
        internal void SetSymbolBorderColor([TRtColor] int Value)
        {
            if (FSymbolBorderColor != Value)
            {
                FSymbolBorderColor = Value;
                Invalidate();
            }
        }

        /// <summary>
        /// Same pattern as the border colour: only a changed fill colour is stored and triggers a
        /// repaint.
        /// </summary>
        internal void SetSymbolFillColor([TRtColor] int Value)
        {
            if (FSymbolFillColor != Value)
            {
                FSymbolFillColor = Value;
                Invalidate();
            }
        }

        /// <summary>
        /// The floats are compared exactly, so any difference, however small, counts as a change
        /// and repaints.
        /// </summary>
        internal void SetSymbolBorderLineWidth(float Value)
        {
            if (FSymbolBorderLineWidth != Value)
            {
                FSymbolBorderLineWidth = Value;
                Invalidate();
            }
        }

        /// <summary>
        /// Called by the owner-drawn list for each entry it paints. Index doubles as the symbol to
        /// draw, so entry order must match the TRtPointSymbol ordering.
        /// </summary>
        protected internal override void DrawItem(int Index, TRect Rect, TOwnerDrawState State)
        {
            int width, height;
            width = Rect.Right - Rect.Left;
            height = Rect.Bottom - Rect.Top;
            // Clearing the cell with the control colour first erases the previous symbol and
            // selection frame, since the GDI+ drawing below only paints over it.
            Canvas.Brush.Color = Color;
            Canvas.FillRect(Rect);

            // A separate GDI+ surface over the window handle gives anti-aliased drawing; Rect is
            // in the same client coordinates, so no offset is applied.
            System.Drawing.Graphics LGraphic = System.Drawing.Graphics.FromHwnd((System.IntPtr)Handle);
            System.Drawing.Pen LPen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(FSymbolBorderColor));
            System.Drawing.SolidBrush BrushFill = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(FSymbolFillColor));
            LGraphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            LPen.Width = FSymbolBorderLineWidth;
            // The symbol is centred in the cell, shifted one pixel up and left, with a size four
            // pixels less than the cell height. For a cell at Left 0, Top 0 that is 20 wide and 20
            // high, the centre is (9, 9) and the size 16. Width does not affect the size, so wide
            // columns still give a symbol fitted to the row height.
            RtDrawing.Units.RtDrawing.DrawPointSymbol(LGraphic, LPen, BrushFill, (float)(Rect.Left + (double)width / 2 - 1),
                (float)(Rect.Top + (double)height / 2 - 1), (float)(height - 4), (TRtPointSymbol)Index);
            // The frame is drawn only for the selected entry with a non-negative index; it reuses
            // the symbol pen after changing its style, colour and width.
            if (((int)State & (int)TOwnerDrawState.odSelected) != 0 && Index >= 0)
            {
                LPen.DashStyle = DashStyle.Solid;
                // The frame colour comes from ContrastBackGround applied to the control's
                // background colour, not from the symbol colours.
                LPen.Color = System.Drawing.Color.FromArgb((int)RtGDI.Units.RtGDI.ContrastBackGround(Color));
                // Anti-aliasing is switched off for the 2-pixel frame, which sits 1 pixel inside
                // the cell: a 20 by 20 cell at the origin gets a rectangle at (1, 1) sized 18 by
                // 18.
                LGraphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                LPen.Width = 2;
                LGraphic.DrawRectangle(LPen, Rect.Left + 1, Rect.Top + 1, width - 2, height - 2);
            }
            // Pen, brush and graphics are created on every call and released here through
            // FreeAndNil, which takes an object reference by ref, hence the copies through object
            // variables and back.
            object PenObject = LPen;
            Borland.Vcl.Units.SysUtils.FreeAndNil(ref PenObject);
            LPen = PenObject as System.Drawing.Pen;
            object BrushObject = BrushFill;
            Borland.Vcl.Units.SysUtils.FreeAndNil(ref BrushObject);
            BrushFill = BrushObject as System.Drawing.SolidBrush;
            object GraphicObject = LGraphic;
            Borland.Vcl.Units.SysUtils.FreeAndNil(ref GraphicObject);
            LGraphic = GraphicObject as System.Drawing.Graphics;
        }

        /// <summary>
        /// Invalidating the whole control after a resize redraws every entry, since symbol position
        /// and size come from each cell's rectangle.
        /// </summary>
        protected internal override void Resize()
        {
            base.Resize();
            Invalidate();
        }

        /// <summary>
        /// Entries are added here, after the window exists, and only when the list is empty, so a
        /// list that already has entries is left as it is.
        /// </summary>
        protected internal override void CreateWnd()
        {
            base.CreateWnd();
            if (Items.Count == 0)
            {
                // The loop runs exactly ten times, giving indices 0 to 9, each cast to
                // TRtPointSymbol in DrawItem; the text "1" is never painted because DrawItem draws
                // only the symbol.
                int Index = 10;
                do
                {
                    Items.Add("1");
                    Index--;
                }
                while (Index != 0);
                // With no selection yet, entry 5 is selected; ItemIndex is set directly here, so
                // FPointSymbol is not changed.
                if (ItemIndex < 0)
                {
                    ItemIndex = 5;
                }
            }
        }

        /// <summary>
        /// Runs once every streamed property, including Symbol, has been set; FLink is told it was
        /// modified and then asked to check its link, in that order.
        /// </summary>
        protected internal override void Loaded()
        {
             base.Loaded();
             FLink.Modified();
             FLink.CheckLink();
        }

        /// <summary>
        /// The link object is created first and bound to the property name "Symbol". The
        /// owner-drawn fixed style makes the list call DrawItem for each entry. Ten entries in five
        /// columns with ItemHeight 20 form two rows of 40 pixels, within the default height of 44.
        /// </summary>
        public TRtPointSymbolsList(Component AOwner) : base(AOwner)
        {
            FLink = new RtPropertyLink.TRtPropertyLinks(this, "Symbol");
            Style = TListBoxStyle.lbOwnerDrawFixed;
            FSymbolBorderColor = (int)RtGDI.Units.RtGDI.ColorToARGB("Red");
            FSymbolFillColor = (int)RtGDI.Units.RtGDI.ColorToARGB("Gainsboro");
            FSymbolBorderLineWidth = 1;
            Columns = 5;
            ItemHeight = 20;
            Width = 104;
            Height = 44;
        }

        /// <summary>
        /// Disposed_ makes repeated calls do nothing: the link object is freed before the inherited
        /// teardown, and the flag is set last.
        /// </summary>
        public override void Destroy()
        {
            if (!Disposed_)
            {
                FLink.Free();
                base.Destroy();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Republished with designer attributes; the getter and setter pass straight through to the
        /// inherited property, as do the similar properties below.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)0)]
        public new TAlign Align
        {
            get
            {
                TAlign align;
                align = base.Align;
                return align;
            }
            set
            {
                base.Align = value;
            }
        }

        public new TAnchors Anchors
        {
            get
            {
                TAnchors anchors;
                anchors = base.Anchors;
                return anchors;
            }
            set
            {
                base.Anchors = value;
            }
        }

        /// <summary>
        /// Returns the inherited storage result unchanged; the other stored_ methods below do the
        /// same for their properties.
        /// </summary>
        public new bool stored_Anchors()
        {
            bool StoredAnchors;
            StoredAnchors = base.stored_Anchors();
            return StoredAnchors;
        }

        [Browsable(true)]
        [DefaultValue((short)1)]
        public new TBorderStyle BorderStyle
        {
            get
            {
                TBorderStyle borderStyle;
                borderStyle = base.BorderStyle;
                return borderStyle;
            }
            set
            {
                base.BorderStyle = value;
            }
        }

        /// <summary>
        /// This colour fills each cell in DrawItem and is the input to the selection frame's
        /// contrast colour, so changing it alters both.
        /// </summary>
        public new TColor Color
        {
            get
            {
                TColor color;
                color = base.Color;
                return color;
            }
            set
            {
                base.Color = value;
            }
        }

        public new bool stored_Color()
        {
            bool StoredColor;
            StoredColor = base.stored_Color();
            return StoredColor;
        }

        public new bool Ctl3D
        {
            get
            {
                bool ctl3D;
                ctl3D = base.Ctl3D;
                return ctl3D;
            }
            set
            {
                base.Ctl3D = value;
            }
        }

        public new bool stored_Ctl3D()
        {
            bool StoredCtl3D;
            StoredCtl3D = base.stored_Ctl3D();
            return StoredCtl3D;
        }

        public new bool Enabled
        {
            get
            {
                bool enabled;
                enabled = base.Enabled;
                return enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }

        public new bool stored_Enabled()
        {
            bool StoredEnabled;
            StoredEnabled = base.stored_Enabled();
            return StoredEnabled;
        }

        /// <summary>
        /// The cell height sets the symbol size in DrawItem as height minus 4, so an ItemHeight of
        /// 30 gives 26-pixel symbols.
        /// </summary>
        [Browsable(true)]
        public new int ItemHeight
        {
            get
            {
                int itemHeight;
                itemHeight = base.ItemHeight;
                return itemHeight;
            }
            set
            {
                base.ItemHeight = value;
            }
        }

        [Browsable(true)]
        [DefaultValue((short)0)]
        public new bool IntegralHeight {
            get
            {
                bool integralHeight;
                integralHeight = base.IntegralHeight;
                return integralHeight;
            }
            set
            {
                base.IntegralHeight = value;
            }
        }
        
        /// <summary>
        /// Reading returns the stored field; writing goes through SetPointSymbol, which also moves
        /// the list selection.
        /// </summary>
        [Browsable(true)]
        public TRtPointSymbol Symbol {
            get
            {
                TRtPointSymbol symbol;
                symbol = FPointSymbol;
                return symbol;
            }
            set
            {
                SetPointSymbol(value);
            }
        }

        /// <summary>
        /// Exposes the link object built in the constructor; assigning replaces the reference that
        /// Loaded uses and Destroy frees.
        /// </summary>
        [Browsable(true)]
        public RtPropertyLink.TRtPropertyLinks PropertyLinks {
            get
            {
                RtPropertyLink.TRtPropertyLinks propertyLinks;
                propertyLinks = FLink;
                return propertyLinks;
            }
            set
            {
                if (value != null) FLink.Items = value.Items;
            }
        }

        /// <summary>
        /// Uses the same ARGB integer as the field, with TRtColor on the property, the getter's
        /// return value and the setter's parameter.
        /// </summary>
        [TRtColor]
        [Browsable(true)]
        public int SymbolBorderColor {
            [return: TRtColor]
            get
            {
                int symbolBorderColor;
                symbolBorderColor = FSymbolBorderColor;
                return symbolBorderColor;
            }
            [param: TRtColor]
            set
            {
                SetSymbolBorderColor(value);
            }
        }

        [Browsable(true)]
        [TRtColor]
        public int SymbolFillColor {
            [return: TRtColor]
            get
            {
                int symbolFillColor;
                symbolFillColor = FSymbolFillColor;
                return symbolFillColor;
            }
            [param: TRtColor]
            set
            {
                SetSymbolFillColor(value);
            }
        }

        /// <summary>
        /// Writing goes through SetSymbolBorderLineWidth, so the new width is applied at the next
        /// paint of every entry.
        /// </summary>
        [Browsable(true)]
        public float SymbolBorderLineWidth {
            get
            {
                float symbolBorderLineWidth;
                symbolBorderLineWidth = FSymbolBorderLineWidth;
                return symbolBorderLineWidth;
            }
            set
            {
                SetSymbolBorderLineWidth(value);
            }
        }

        /// <summary>
        /// The column count decides how the ten entries wrap into rows; the constructor sets 5.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(0)]
        public new int Columns {
            get
            {
                int columns;
                columns = base.Columns;
                return columns;
            }
            set
            {
                base.Columns = value;
            }
        }
        
        [Browsable(true)]
        [DefaultValue((short)0)]
        public new bool ParentColor
        {
            get
            {
                bool parentColor;
                parentColor = base.ParentColor;
                return parentColor;
            }
            set
            {
                base.ParentColor = value;
            }
        }

        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public new bool ParentCtl3D
        {
             get
             {
                bool parentCtl3D;
                parentCtl3D = base.ParentCtl3D;
                 return parentCtl3D;
             }
            set
            {
                base.ParentCtl3D = value;
            }
        }

        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public new bool ParentShowHint {
            get
            {
                bool parentShowHint;
                parentShowHint = base.ParentShowHint;
                return parentShowHint;
            }
            set
            {
                base.ParentShowHint = value;
            }
        }

        [Browsable(true)]
        new public TPopupMenu PopupMenu {
            get
            {
                TPopupMenu popupMenu;
                popupMenu = base.PopupMenu;
                return popupMenu;
            }
            set
            {
                base.PopupMenu = value;
            }
        }

        public new bool ShowHint
        {
            get
            {
                bool showHint;
                showHint = base.ShowHint;
                return showHint;
            }
            set
            {
                base.ShowHint = value;
            }
        }

        public new bool stored_ShowHint()
        {
            bool StoredShowHint;
            StoredShowHint = base.stored_ShowHint();
            return StoredShowHint;
        }

        [Browsable(true)]
        [DefaultValue((short)(-1))]
        new public TTabOrder TabOrder {
            get
            {
                TTabOrder tabOrder;
                tabOrder = base.TabOrder;
                return tabOrder;
            }
            set
            {
                base.TabOrder = value;
            }
        }

        [Browsable(true)]
        [DefaultValue((short)(-1))]
        new public bool TabStop {
            get
            {
                bool tabStop;
                tabStop = base.TabStop;
                return tabStop;
            }
            set
            {
                base.TabStop = value;
            }
        }

        public new bool Visible
        {
            get
            {
                bool visible;
                visible = base.Visible;
                return visible;
            }
            set
            {
                base.Visible = value;
            }
        }

        public new bool stored_Visible()
        {
            bool StoredVisible;
            StoredVisible = base.stored_Visible();
            return StoredVisible;
        }

        /// <summary>
        /// The accessors are synchronized, so reading and replacing the handler lock on this
        /// instance.
        /// </summary>
        public TNotifyEvent OnValueChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TNotifyEvent onValueChanged;
                onValueChanged = mValueChanged;
                return onValueChanged;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                mValueChanged = value;
            }
        }

        /// <summary>
        /// Inherited events are re-exposed with the same synchronized accessors as OnValueChanged;
        /// each reads or assigns the base event.
        /// </summary>
        public new TNotifyEvent OnClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TNotifyEvent onClick;
                onClick = base.OnClick;
                return onClick;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnClick = value;
            }
        }

        /// <summary>
        /// Synchronized like the event accessors, and returns the inherited storage result
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new bool stored_OnClick()
        {
            bool StoredOnClick;
            StoredOnClick = base.stored_OnClick();
            return StoredOnClick;
        }

        public new TNotifyEvent OnDblClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TNotifyEvent onDblClick;
                onDblClick = base.OnDblClick;
                return onDblClick;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnDblClick = value;
            }
        }

        public new TDragDropEvent OnDragDrop
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TDragDropEvent onDragDrop;
                onDragDrop = base.OnDragDrop;
                return onDragDrop;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnDragDrop = value;
            }
        }

        public new TDragOverEvent OnDragOver
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TDragOverEvent onDragOver;
                onDragOver = base.OnDragOver;
                return onDragOver;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnDragOver = value;
            }
        }

        public new TEndDragEvent OnEndDrag
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TEndDragEvent onEndDrag;
                onEndDrag = base.OnEndDrag;
                return onEndDrag;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnEndDrag = value;
            }
        }

        public new TNotifyEvent OnEnter
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TNotifyEvent onEnter;
                onEnter = base.OnEnter;
                return onEnter;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnEnter = value;
            }
        }

        public new TNotifyEvent OnExit
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TNotifyEvent onExit;
                onExit = base.OnExit;
                return onExit;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnExit = value;
            }
        }
        /// <summary>
        /// Keyboard events pass through to the inherited list box in the same way, adding only the
        /// lock.
        /// </summary>
        public new TKeyEvent OnKeyDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TKeyEvent onKeyDown;
                onKeyDown = base.OnKeyDown;
                return onKeyDown;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnKeyDown = value;
            }
        }

        public new TKeyPressEvent OnKeyPress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TKeyPressEvent onKeyPress;
                onKeyPress = base.OnKeyPress;
                return onKeyPress;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnKeyPress = value;
            }
        }

        public new TKeyEvent OnKeyUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TKeyEvent onKeyUp;
                onKeyUp = base.OnKeyUp;
                return onKeyUp;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnKeyUp = value;
            }
        }

        public new TMouseEvent OnMouseDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TMouseEvent onMouseDown;
                onMouseDown = base.OnMouseDown;
                return onMouseDown;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnMouseDown = value;
            }
        }

        public new TMouseMoveEvent OnMouseMove
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TMouseMoveEvent onMouseMove;
                onMouseMove = base.OnMouseMove;
                return onMouseMove;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnMouseMove = value;
            }
        }

        /// <summary>
        /// Like the other pass-through events, it adds no behaviour beyond the lock on this
        /// instance.
        /// </summary>
        public new TMouseEvent OnMouseUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                TMouseEvent onMouseUp;
                onMouseUp = base.OnMouseUp;
                return onMouseUp;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                base.OnMouseUp = value;
            }
        }
    }
}
