/*
 * A list box that draws each of its items as a point-marker shape instead of text, and marks the
 * selected one with a frame. The constructor makes every row owner-drawn at a fixed height in five
 * columns. CreateWnd fills an empty list with ten placeholder entries so that rows 0 to 9 exist.
 * DrawItem then renders row Index as symbol Index, using the outline colour, fill colour and pen
 * width held in the fields; each setter repaints only when its value changes. The Symbol property
 * moves the field and the list selection together, and Loaded notifies the property links once
 * streaming has finished.
 */
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using RtDrawing;
using RtGDI;
using static Borland.Vcl.Units.SysUtils;

namespace RtPointSymbolsList
{
    [TUnitName("RtPointSymbolsList")] // Unit Name for Delphi
    public partial class TRtPointSymbolsList : TCustomListBox
    {
        /// <summary>
        /// Single handler slot behind OnValueChanged; adding a handler replaces any earlier one.
        /// </summary>
        internal TNotifyEvent mValueChanged;
        /// <summary>
        /// Outline and fill colours are stored as ARGB integers and turned into GDI+ colours with
        /// Color.FromArgb when a row is drawn.
        /// </summary>
        internal int FSymbolBorderColor;
        internal int FSymbolFillColor;
        internal float FSymbolBorderLineWidth;
        internal TRtPointSymbol FPointSymbol;

        /// <summary>
        /// The field always takes the symbol. The test is against ItemIndex rather than
        /// FPointSymbol, so selection and repaint change only when the list does not already show
        /// this symbol selected.
        /// </summary>
        internal void SetPointSymbol(TRtPointSymbol Value)
        {
            FPointSymbol = Value;
            if ((byte)Value != ItemIndex)
            {
                // The symbol's byte value doubles as the row index, which works because DrawItem
                // draws row N as symbol N.
                ItemIndex = (byte)Value;
                Invalidate();
            }
        }

        internal void SetSymbolBorderColor([TRtColor] int Value)
        {
            if (FSymbolBorderColor != Value)
            {
                FSymbolBorderColor = Value;
                Invalidate();
            }
        }

        internal void SetSymbolFillColor([TRtColor] int Value)
        {
            if (FSymbolFillColor != Value)
            {
                FSymbolFillColor = Value;
                Invalidate();
            }
        }

        internal void SetSymbolBorderLineWidth(float Value)
        {
            if (FSymbolBorderLineWidth != Value)
            {
                FSymbolBorderLineWidth = Value;
                Invalidate();
            }
        }

        /// <summary>
        /// Called by the list box once per visible row; Index picks both the row and the symbol
        /// drawn in it.
        /// </summary>
        protected internal override void DrawItem(int Index, TRect Rect, TOwnerDrawState State)
        {
            // Arithmetic and the byte cast below are checked, so an out-of-range value throws
            // OverflowException instead of wrapping; Index must lie in 0..255 for the cast.
            checked
            {
                int num = Rect.Right - Rect.Left;
                int num2 = Rect.Bottom - Rect.Top;
                // Clears the cell with the control's own background colour so a previously drawn
                // frame or symbol does not show through.
                Canvas.Brush.Color = Color;
                Canvas.FillRect(Rect);
                // GDI+ draws straight onto the window handle rather than through Canvas, so the
                // high-quality smoothing applies to the symbol outline.
                System.Drawing.Graphics graphics = System.Drawing.Graphics.FromHwnd((IntPtr)Handle);
                System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(FSymbolBorderColor));
                System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(FSymbolFillColor));
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                pen.Width = FSymbolBorderLineWidth;
                // Example: a 20 by 20 cell at Left 0, Top 20 gives a centre of (9, 29) and a
                // symbol size of 16, leaving a 2-pixel margin on each side.
                RtDrawing.Units.RtDrawing.DrawPointSymbol(
                    graphics,
                    pen,
                    brush,
                    (float)(Rect.Left + num / 2.0 - 1.0),
                    (float)(Rect.Top + num2 / 2.0 - 1.0),
                    num2 - 4,
                    (TRtPointSymbol)(byte)Index);
                // The frame is drawn only for the selected row; smoothing is turned off so the
                // 2-pixel rectangle stays crisp. Its colour comes from ContrastBackGround applied
                // to the background so it stands out against the cell.
                if ((State & TOwnerDrawState.odSelected) != 0 && Index >= 0)
                {
                    pen.DashStyle = DashStyle.Solid;
                    pen.Color = System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.ContrastBackGround(Color));
                    graphics.SmoothingMode = SmoothingMode.None;
                    pen.Width = 2f;
                    // For the 20 by 20 cell above, the frame sits at (1, 21) with size 18 by 18,
                    // inside the cell bounds.
                    graphics.DrawRectangle(pen, Rect.Left + 1, Rect.Top + 1, num - 2, num2 - 2);
                }

                // FreeAndNil takes its argument by reference as an object, so each GDI+ object
                // goes through an object variable and is cast back afterwards; this releases the
                // pen, brush and Graphics created for this single row.
                object obj = pen;
                FreeAndNil(ref obj);
                pen = obj as System.Drawing.Pen;
                object obj2 = brush;
                FreeAndNil(ref obj2);
                brush = obj2 as System.Drawing.SolidBrush;
                object obj3 = graphics;
                FreeAndNil(ref obj3);
                graphics = obj3 as System.Drawing.Graphics;
            }
        }

        /// <summary>
        /// A size change alters the cell rectangles, so every row is repainted rather than only the
        /// exposed area.
        /// </summary>
        protected internal override void Resize()
        {
            base.Resize();
            Invalidate();
        }

        /// <summary>
        /// Runs whenever the window handle is created; the Count check keeps a recreated window
        /// from adding a second set of ten items.
        /// </summary>
        protected internal override void CreateWnd()
        {
            base.CreateWnd();
            checked
            {
                if (Items.Count == 0)
                {
                    int num = 10;
                    do
                    {
                        // The text is never shown, because DrawItem paints only the shape; the
                        // entries exist only so the list has ten rows.
                        Items.Add("1");
                    } while (--num != 0);

                    // Row 5 is selected by default only when nothing is selected yet. This sets
                    // ItemIndex alone and leaves FPointSymbol as it is.
                    if (ItemIndex < 0)
                    {
                        ItemIndex = 5;
                    }
                }
            }
        }

        /// <summary>
        /// Runs after the form has read the component's stored properties, so the links are
        /// refreshed and checked against the final Symbol value.
        /// </summary>
        protected internal override void Loaded()
        {
            base.Loaded();
            FLink.Modified();
            FLink.CheckLink();
        }

        /// <summary>
        /// The link object is created first and bound to the "Symbol" property; Style must be
        /// lbOwnerDrawFixed for DrawItem to be called. With Height 44 and ItemHeight 20, two rows
        /// of five columns fit, which shows all ten items.
        /// </summary>
        public TRtPointSymbolsList(Component AOwner)
            : base(AOwner)
        {
            FLink = new RtPropertyLink.TRtPropertyLinks(this, "Symbol");
            Style = TListBoxStyle.lbOwnerDrawFixed;
            FSymbolBorderColor = RtGDI.Units.RtGDI.ColorToARGB("Red");
            FSymbolFillColor = RtGDI.Units.RtGDI.ColorToARGB("Gainsboro");
            FSymbolBorderLineWidth = 1f;
            Columns = 5;
            ItemHeight = 20;
            Width = 104;
            Height = 44;
        }

        /// <summary>
        /// The Disposed_ flag makes repeated calls do nothing; the links are freed before the base
        /// control goes away.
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
        /// These new declarations re-expose inherited members with their own Browsable and
        /// DefaultValue attributes, so they appear in the designer and are not streamed when they
        /// hold the default.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(TAlign.alNone)]
        public new TAlign Align
        {
            get => base.Align;
            set => base.Align = value;
        }

        public new TAnchors Anchors
        {
            get => base.Anchors;
            set => base.Anchors = value;
        }

        /// <summary>
        /// The stored_ methods forward to the base class, so the inherited rule for whether a value
        /// is written to the form file still applies.
        /// </summary>
        public new bool stored_Anchors()
        {
            return base.stored_Anchors();
        }

        [DefaultValue(TBorderStyle.bsSingle)]
        [Browsable(true)]
        public new TBorderStyle BorderStyle
        {
            get => base.BorderStyle;
            set => base.BorderStyle = value;
        }

        public new TColor Color
        {
            get => base.Color;
            set => base.Color = value;
        }

        public new bool stored_Color()
        {
            return base.stored_Color();
        }

        public new bool Ctl3D
        {
            get => base.Ctl3D;
            set => base.Ctl3D = value;
        }

        public new bool stored_Ctl3D()
        {
            return base.stored_Ctl3D();
        }

        public new bool Enabled
        {
            get => base.Enabled;
            set => base.Enabled = value;
        }

        public new bool stored_Enabled()
        {
            return base.stored_Enabled();
        }

        [Browsable(true)]
        public new int ItemHeight
        {
            get => base.ItemHeight;
            set => base.ItemHeight = value;
        }

        [DefaultValue(false)]
        [Browsable(true)]
        public new bool IntegralHeight
        {
            get => base.IntegralHeight;
            set => base.IntegralHeight = value;
        }

        /// <summary>
        /// Reading returns the field, which can differ from the list's current selection after a
        /// user click or the default set in CreateWnd.
        /// </summary>
        [Browsable(true)]
        public TRtPointSymbol Symbol
        {
            get => FPointSymbol;
            set => SetPointSymbol(value);
        }

        /// <summary>
        /// The setter copies the links into the object the constructor made, which Destroy frees.
        /// </summary>
        [Browsable(true)]
        public RtPropertyLink.TRtPropertyLinks PropertyLinks
        {
            get => FLink;
            set { if (value != null) FLink.Items = value.Items; }
        }

        /// <summary>
        /// The TRtColor attribute marks the integer as a colour value, and the setter repaints only
        /// when the colour really changes.
        /// </summary>
        [Browsable(true)]
        [TRtColor]
        public int SymbolBorderColor
        {
            [return: TRtColor]
            get => FSymbolBorderColor;
            [param: TRtColor]
            set => SetSymbolBorderColor(value);
        }

        [Browsable(true)]
        [TRtColor]
        public int SymbolFillColor
        {
            [return: TRtColor]
            get => FSymbolFillColor;
            [param: TRtColor]
            set => SetSymbolFillColor(value);
        }

        [Browsable(true)]
        public float SymbolBorderLineWidth
        {
            get => FSymbolBorderLineWidth;
            set => SetSymbolBorderLineWidth(value);
        }

        /// <summary>
        /// DefaultValue 0 means the constructor's value of 5 counts as a change and is written out
        /// when the form is saved.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(0)]
        public new int Columns
        {
            get => base.Columns;
            set => base.Columns = value;
        }

        [DefaultValue(false)]
        [Browsable(true)]
        public new bool ParentColor
        {
            get => base.ParentColor;
            set => base.ParentColor = value;
        }

        [DefaultValue(true)]
        [Browsable(true)]
        public new bool ParentCtl3D
        {
            get => base.ParentCtl3D;
            set => base.ParentCtl3D = value;
        }

        [DefaultValue(true)]
        [Browsable(true)]
        public new bool ParentShowHint
        {
            get => base.ParentShowHint;
            set => base.ParentShowHint = value;
        }

        [Browsable(true)]
        public new TPopupMenu PopupMenu
        {
            get => base.PopupMenu;
            set => base.PopupMenu = value;
        }

        public new bool ShowHint
        {
            get => base.ShowHint;
            set => base.ShowHint = value;
        }

        public new bool stored_ShowHint()
        {
            return base.stored_ShowHint();
        }

        [DefaultValue(-1)]
        [Browsable(true)]
        public new TTabOrder TabOrder
        {
            get => base.TabOrder;
            set => base.TabOrder = value;
        }

        [Browsable(true)]
        [DefaultValue(true)]
        public new bool TabStop
        {
            get => base.TabStop;
            set => base.TabStop = value;
        }

        public new bool Visible
        {
            get => base.Visible;
            set => base.Visible = value;
        }

        public new bool stored_Visible()
        {
            return base.stored_Visible();
        }

        /// <summary>
        /// Removing a handler clears the slot only when it is the one currently stored; any other
        /// delegate is ignored.
        /// </summary>
        public event TNotifyEvent OnValueChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add => set_OnValueChanged(value);
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(get_OnValueChanged(), value))
                {
                    set_OnValueChanged(null);
                }
            }
        }

        /// <summary>
        /// Synchronized locks on the control instance, so getter and setter cannot interleave
        /// across threads.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnValueChanged()
        {
            return mValueChanged;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnValueChanged(TNotifyEvent Value)
        {
            mValueChanged = Value;
        }

        /// <summary>
        /// The following accessor pairs forward inherited events to the base control, each taking
        /// the instance lock in the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnClick()
        {
            return base.OnClick;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnClick(TNotifyEvent Value)
        {
            base.OnClick = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new bool stored_OnClick()
        {
            return base.stored_OnClick();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnDblClick()
        {
            return base.OnDblClick;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDblClick(TNotifyEvent Value)
        {
            base.OnDblClick = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDragDropEvent get_OnDragDrop()
        {
            return base.OnDragDrop;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragDrop(TDragDropEvent Value)
        {
            base.OnDragDrop = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDragOverEvent get_OnDragOver()
        {
            return base.OnDragOver;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragOver(TDragOverEvent Value)
        {
            base.OnDragOver = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TEndDragEvent get_OnEndDrag()
        {
            return base.OnEndDrag;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEndDrag(TEndDragEvent Value)
        {
            base.OnEndDrag = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnEnter()
        {
            return base.OnEnter;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEnter(TNotifyEvent Value)
        {
            base.OnEnter = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnExit()
        {
            return base.OnExit;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnExit(TNotifyEvent Value)
        {
            base.OnExit = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TKeyEvent get_OnKeyDown()
        {
            return base.OnKeyDown;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnKeyDown(TKeyEvent Value)
        {
            base.OnKeyDown = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TKeyPressEvent get_OnKeyPress()
        {
            return base.OnKeyPress;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnKeyPress(TKeyPressEvent Value)
        {
            base.OnKeyPress = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TKeyEvent get_OnKeyUp()
        {
            return base.OnKeyUp;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnKeyUp(TKeyEvent Value)
        {
            base.OnKeyUp = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseEvent get_OnMouseDown()
        {
            return base.OnMouseDown;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseDown(TMouseEvent Value)
        {
            base.OnMouseDown = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseMoveEvent get_OnMouseMove()
        {
            return base.OnMouseMove;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseMove(TMouseMoveEvent Value)
        {
            base.OnMouseMove = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseEvent get_OnMouseUp()
        {
            return base.OnMouseUp;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseUp(TMouseEvent Value)
        {
            base.OnMouseUp = Value;
        }
    }
}
