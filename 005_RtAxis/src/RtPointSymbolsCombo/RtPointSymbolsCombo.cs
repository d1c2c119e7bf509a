/*
 * Draws a combo box whose items are point marker symbols instead of text, and lets the user pick
 * one either from the native drop-down list or from a shared pop-up form that holds a symbol grid.
 * The constructor creates that form once for all instances. DropDown sizes, colours and places the
 * form, then hooks PickChanged as its value-changed handler. PickChanged writes the chosen symbol
 * back, raises OnValueChanged, pushes the value through the property links and hides the form.
 * Setting Symbol directly only moves ItemIndex and repaints. DrawItem paints each of ten
 * placeholder items as the symbol whose ordinal equals the item index, using the stored border
 * colour, fill colour and pen width.
 */
namespace RtPointSymbolsCombo
{
	using Borland.Delphi;
	using Borland.Vcl;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System;
	using RtDrawing;
	using RtPropertyLink;
	using RtGDI;

	// Type definitions.

	[TUnitName("RtPointSymbolsCombo")]
	public partial class TRtPointSymbolsCombo : TCustomComboBox
	{
		/// <summary>
		/// When true, DropDown shows the shared pop-up form and the native list is held to one row;
		/// when false, the native list uses FDropDownCount rows.
		/// </summary>
		internal bool FDropPickList;
		/// <summary>
		/// Set by CNDrawItem just before DrawItem runs, telling it whether the edit portion of the
		/// combo is being painted rather than an item of the open list.
		/// </summary>
		internal bool FDrawingEdit;
		/// <summary>
		/// The single handler behind OnValueChanged; the event accessors replace it rather than
		/// chain handlers.
		/// </summary>
		internal TNotifyEvent mValueChanged;
		/// <summary>
		/// ARGB integers as accepted by Color.FromArgb, used by DrawItem and handed to the pop-up
		/// list.
		/// </summary>
		internal int FSymbolBorderColor;
		internal int FSymbolFillColor;
		internal float FSymbolBorderLineWidth;
		/// <summary>
		/// The row count the caller asked for. It is kept even while the pick list forces the
		/// native count to 1, so turning the pick list off brings it back.
		/// </summary>
		internal int FDropDownCount;
		internal RtPropertyLink.TRtPropertyLinks FLink;
		/// <summary>
		/// The current choice; its byte ordinal equals the combo's ItemIndex.
		/// </summary>
		internal TRtPointSymbol FPointSymbol;

		/// <summary>
		/// Value-changed handler that DropDown installs on the pop-up list. Sender must be the
		/// TRtPointSymbolsList. Its Symbol goes through the Symbol setter first, so ItemIndex and
		/// the repaint are updated before OnValueChanged fires and before the links receive the
		/// value. Does nothing if the shared form does not exist.
		/// </summary>
		internal void PickChanged(Object Sender)
		{
			if (RtPointStylesPick.Units.RtPointStylesPick.RtPointSymbolsForm != null) {
				this.Symbol = ((RtPointSymbolsList.TRtPointSymbolsList) Sender).Symbol;
				if (mValueChanged != null) {
					mValueChanged(this);
				}
				this.FLink.SetLink(this.Symbol);
				// Hiding comes last, so the pop-up closes only after every listener has seen the
				// new value.
				RtPointStylesPick.Units.RtPointStylesPick.RtPointSymbolsForm.Hide();
			}
		}

		/// <summary>
		/// Ignores an unchanged value, so re-selecting the current symbol neither moves ItemIndex
		/// nor repaints. The byte ordinal is used as the item index: a symbol with ordinal 3
		/// selects the fourth placeholder item. This matches DrawItem, which maps an index back to
		/// a symbol the same way.
		/// </summary>
		internal void SetPointSymbol(TRtPointSymbol Value)
		{
			if (Value != this.FPointSymbol) {
				this.FPointSymbol = Value;
				this.ItemIndex = ((byte) Value);
				this.Invalidate();
			}
		}

		/// <summary>
		/// The colour and width setters share one rule: store and repaint only on a real change.
		/// The pop-up list receives the new values only at the next DropDown.
		/// </summary>
		internal void SetSymbolBorderColor([TRtColor] int Value)
		{
			if (this.FSymbolBorderColor != Value) {
				this.FSymbolBorderColor = Value;
				this.Invalidate();
			}
		}

		internal void SetSymbolFillColor([TRtColor] int Value)
		{
			if (this.FSymbolFillColor != Value) {
				this.FSymbolFillColor = Value;
				this.Invalidate();
			}
		}

		internal void SetSymbolBorderLineWidth(float Value)
		{
			if (this.FSymbolBorderLineWidth != Value) {
				this.FSymbolBorderLineWidth = Value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Re-running SetDropDownCount with the stored count makes the native row count follow the
		/// new mode at once.
		/// </summary>
		internal void SetDropPickList(bool Value)
		{
			if (this.FDropPickList != Value) {
				this.FDropPickList = Value;
				this.SetDropDownCount(this.FDropDownCount);
			}
		}

		/// <summary>
		/// Runs ahead of the inherited handling so that FDrawingEdit is already set when DrawItem
		/// is called; a set 4096 bit in itemState marks it true.
		/// </summary>
		[MessageMethod(48171)]
		public virtual void CNDrawItem(ref TWMDrawItem Msg)
		{
			this.FDrawingEdit = ((((int) Msg.DrawItemStruct.itemState)) & 4096) != 0;
			base.CNDrawItem(ref Msg);
		}

		/// <summary>
		/// Paints one item in order: background, symbol, selection frame. The symbol is centred in
		/// Rect with size H - 4. For a Rect of 0,0,40,20 the centre is (19, 9) and the size is 16.
		/// The index is cast to a byte and then to TRtPointSymbol, so the items must stay in symbol
		/// order.
		/// </summary>
		protected internal override void DrawItem(int Index, TRect Rect, TOwnerDrawState State)
		{
			int W;
			int H;
			Graphics G;
			Pen Pen;
			SolidBrush B;
			object Obj;
			// The edit portion skips the background fill and the selection frame; only items of
			// the open list get them.
			if (!this.FDrawingEdit) {
				this.Canvas.Brush.Color = this.Color;
				this.Canvas.FillRect(Rect);
			}
			W = (Rect.Right - Rect.Left);
			H = (Rect.Bottom - Rect.Top);
			// GDI+ draws on the device context of the VCL canvas, so both share one surface.
			// Smoothing is on only while the symbol is drawn.
			G = Graphics.FromHdc((IntPtr) this.Canvas.Handle);
			Pen = new Pen(System.Drawing.Color.FromArgb(this.FSymbolBorderColor));
			B = new SolidBrush(System.Drawing.Color.FromArgb(this.FSymbolFillColor));
			G.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			Pen.Width = this.FSymbolBorderLineWidth;
			checked {
				RtDrawing.Units.RtDrawing.DrawPointSymbol(G, Pen, B, (float) (Rect.Left + W / 2d - 1), (float) (Rect.Top + H / 2d - 1), (float) (H - 4), (TRtPointSymbol) unchecked((byte) Index));
			}
			// The lowest State bit is treated as the selected flag. The frame colour comes from
			// ContrastBackGround of the control colour so the frame stays visible. Smoothing is
			// switched off to get a crisp 2-pixel rectangle inset by one pixel.
			if (!this.FDrawingEdit && (((int) State) & 1) != 0) {
				Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
				Pen.Color = System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.ContrastBackGround(this.Color));
				G.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
				Pen.Width = 2;
				G.DrawRectangle(Pen, checked(Rect.Left + 1), checked(Rect.Top + 1), (int) (W - 2), (int) (H - 2));
			}
			// Pen, brush and Graphics are released through FreeAndNil, which needs an object
			// variable; each cast back leaves the local null.
			Obj = Pen;
			Borland.Vcl.Units.SysUtils.FreeAndNil(ref Obj);
			Pen = Obj as Pen;
			Obj = B;
			Borland.Vcl.Units.SysUtils.FreeAndNil(ref Obj);
			B = Obj as SolidBrush;
			Obj = G;
			Borland.Vcl.Units.SysUtils.FreeAndNil(ref Obj);
			G = Obj as Graphics;
		}

		/// <summary>
		/// With the pick list on, this replaces the native list with the shared form. The native
		/// count is forced to 1, and the form is placed at the control's bottom-left corner in
		/// screen coordinates. It is given this control's colours, line width and current symbol,
		/// then shown on top. With the pick list off, this does nothing.
		/// </summary>
		protected internal override void DropDown()
		{
			int H;
			TPoint P;
			if (this.FDropPickList) {
				base.SetDropDownCount(1);
				P.X = 0;
				P.Y = this.Height;
				P = this.ClientToScreen(P);
				H = this.ItemHeight;
				// Cells are at least 20 pixels square. The list is sized to five cells across and
				// two down, plus 2 pixels; for H = 20 that is 102 by 42, room for the ten symbols.
				if (H < 20) {
					H = 20;
				}
				RtPointStylesPick.Units.RtPointStylesPick.RtPointSymbolsForm.PointSymbolsList.ItemHeight = H;
				checked {
					RtPointStylesPick.Units.RtPointStylesPick.RtPointSymbolsForm.PointSymbolsList.Width = ((5 * H) + 2);
					RtPointStylesPick.Units.RtPointStylesPick.RtPointSymbolsForm.PointSymbolsList.Height = ((2 * H) + 2);
				}
				RtPointStylesPick.Units.RtPointStylesPick.RtPointSymbolsForm.PointSymbolsList.SymbolBorderColor = this.FSymbolBorderColor;
				RtPointStylesPick.Units.RtPointStylesPick.RtPointSymbolsForm.PointSymbolsList.SymbolFillColor = this.FSymbolFillColor;
				RtPointStylesPick.Units.RtPointStylesPick.RtPointSymbolsForm.PointSymbolsList.SymbolBorderLineWidth = this.FSymbolBorderLineWidth;
				RtPointStylesPick.Units.RtPointStylesPick.RtPointSymbolsForm.PointSymbolsList.Symbol = this.Symbol;
				// Keeps the form on screen. Past the right edge, it is pushed left to end at the
				// screen edge. Past the bottom, it is moved above the control by subtracting the
				// form height and the control height from the below-control position.
				if (P.X + RtPointStylesPick.Units.RtPointStylesPick.RtPointSymbolsForm.Width > Borland.Vcl.Units.Forms.Screen.Width) {
					P.X = ((int) (Borland.Vcl.Units.Forms.Screen.Width - RtPointStylesPick.Units.RtPointStylesPick.RtPointSymbolsForm.Width));
				}
				if (P.Y + RtPointStylesPick.Units.RtPointStylesPick.RtPointSymbolsForm.Height > Borland.Vcl.Units.Forms.Screen.Height) {
					P.Y = checked(P.Y - RtPointStylesPick.Units.RtPointStylesPick.RtPointSymbolsForm.Height - this.Height);
				}
				RtPointStylesPick.Units.RtPointStylesPick.RtPointSymbolsForm.PointSymbolsList.Color = this.Color;
				RtPointStylesPick.Units.RtPointStylesPick.RtPointSymbolsForm.Left = P.X;
				RtPointStylesPick.Units.RtPointStylesPick.RtPointSymbolsForm.Top = P.Y;
				// The shared list is re-hooked on every drop-down, so the combo that opened it
				// last receives the pick.
				RtPointStylesPick.Units.RtPointStylesPick.RtPointSymbolsForm.PointSymbolsList.OnValueChanged = this.PickChanged;
				RtPointStylesPick.Units.RtPointStylesPick.RtPointSymbolsForm.Show();
				// FormStyle is set after Show, so the visible form stays above other windows.
				RtPointStylesPick.Units.RtPointStylesPick.RtPointSymbolsForm.FormStyle = TFormStyle.fsStayOnTop;
			}
		}

		/// <summary>
		/// Always records the requested count. The native list receives 1 while the pick list is
		/// on: a request of 8 takes effect only after ShowPickList is set to false.
		/// </summary>
		protected internal override void SetDropDownCount([In] int Value)
		{
			this.FDropDownCount = Value;
			if (this.FDropPickList) {
				base.SetDropDownCount(1);
			} else {
				base.SetDropDownCount(Value);
			}
		}

		/// <summary>
		/// When the window is created with an empty list, adds ten placeholder items, one per
		/// symbol; their text is never shown because the items are owner-drawn. Recreating the
		/// window with items already present adds nothing. A negative ItemIndex then becomes the
		/// stored symbol's ordinal.
		/// </summary>
		protected internal override void CreateWnd()
		{
			int i;
			base.CreateWnd();
			if (this.Items.Count == 0) {
				i = 10;
				do {
					this.Items.Add("1");
					--i;
				} while (!(i == 0));
				if (this.ItemIndex < 0) {
					this.ItemIndex = ((byte) this.FPointSymbol);
				}
			}
		}

		/// <summary>
		/// After streaming finishes, the property links are marked modified and checked, so linked
		/// properties see the loaded Symbol.
		/// </summary>
		protected internal override void Loaded()
		{
			base.Loaded();
			this.FLink.Modified();
			this.FLink.CheckLink();
		}

		/// <summary>
		/// Sets the defaults: owner-draw fixed style, Red border, Gainsboro fill and line width 1.
		/// The stored count is 8 while the native count is 1 with the pick list on, and the size is
		/// 44 by 22. The pop-up form is created only once, owned by Application and shared by every
		/// instance.
		/// </summary>
		public TRtPointSymbolsCombo(Component AOwner)
			: base(AOwner)
		{
			// The link is tied to the Symbol property by name.
			this.FLink = new TRtPropertyLinks(this, "Symbol");
			this.Style = TComboBoxStyle.csOwnerDrawFixed;
			this.FSymbolBorderColor = RtGDI.Units.RtGDI.ColorToARGB("Red");
			this.FSymbolFillColor = RtGDI.Units.RtGDI.ColorToARGB("Gainsboro");
			this.FSymbolBorderLineWidth = 1;
			this.FDropDownCount = 8;
			base.SetDropDownCount(1);
			this.FDropPickList = true;
			this.Width = 44;
			this.Height = 22;
			if (RtPointStylesPick.Units.RtPointStylesPick.RtPointSymbolsForm == null) {
				RtPointStylesPick.Units.RtPointStylesPick.RtPointSymbolsForm = new RtPointStylesPick.TRtPointSymbolsForm(Borland.Vcl.Units.Forms.Application);
			}
		}

		/// <summary>
		/// Disposed_ makes a second call do nothing. The links are freed before the inherited
		/// teardown.
		/// </summary>
		public override void Destroy()
		{
			if (!this.Disposed_) {
				this.FLink.Free();
				base.Destroy();
				this.Disposed_ = true;
			}
		}

		// Properties.

		[Browsable(true)]
		public bool ShowPickList
		{
			// The setter goes through SetDropPickList, so the native row count changes along with
			// the mode.
			get
			{
				bool Result = this.FDropPickList;
				return Result;
			}

			set
			{
				this.SetDropPickList(value);
			}
		}
		/// <summary>
		/// Reports the stored request, not the row count actually given to the native list.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(8)]
		public int DropDownCount
		{
			get
			{
				int Result = this.FDropDownCount;
				return Result;
			}

			[param: In]
			set
			{
				this.SetDropDownCount(value);
			}
		}
		/// <summary>
		/// Setting Symbol in code raises no OnValueChanged and updates no links; only a pick in the
		/// pop-up form does both.
		/// </summary>
		[Browsable(true)]
		public TRtPointSymbol Symbol
		{
			get
			{
				TRtPointSymbol Result = this.FPointSymbol;
				return Result;
			}

			set
			{
				this.SetPointSymbol(value);
			}
		}
		/// <summary>
		/// The setter copies the links into the object the constructor made, which Destroy frees.
		/// </summary>
		[Browsable(true)]
		public TRtPropertyLinks PropertyLinks
		{
			get
			{
				TRtPropertyLinks Result = this.FLink;
				return Result;
			}

			set
			{
				if (value != null) this.FLink.Items = value.Items;
			}
		}
		/// <summary>
		/// Colour properties carry TRtColor on the property and on its accessors; their setters
		/// repaint only on a change.
		/// </summary>
		[Browsable(true)]
		[TRtColor]
		public int SymbolBorderColor
		{
			[return: TRtColor]
			get
			{
				int Result = this.FSymbolBorderColor;
				return Result;
			}

			[param: TRtColor]
			set
			{
				this.SetSymbolBorderColor(value);
			}
		}
		[Browsable(true)]
		[TRtColor]
		public int SymbolFillColor
		{
			[return: TRtColor]
			get
			{
				int Result = this.FSymbolFillColor;
				return Result;
			}

			[param: TRtColor]
			set
			{
				this.SetSymbolFillColor(value);
			}
		}
		[Browsable(true)]
		public float SymbolBorderLineWidth
		{
			get
			{
				float Result = this.FSymbolBorderLineWidth;
				return Result;
			}

			set
			{
				this.SetSymbolBorderLineWidth(value);
			}
		}
		/// <summary>
		/// This and the following Bevel, Align and similar properties forward to the inherited
		/// members, publishing them to the designer with the listed defaults.
		/// </summary>
		[Browsable(true)]
		[DefaultValue((short) 15)]
		public TBevelEdges BevelEdges
		{
			get
			{
				TBevelEdges Result = base.BevelEdges;
				return Result;
			}

			[param: In]
			set
			{
				base.BevelEdges = value;
			}
		}
		[Browsable(true)]
		[DefaultValue((short) TBevelCut.bvRaised)]
		public TBevelCut BevelInner
		{
			get
			{
				TBevelCut Result = base.BevelInner;
				return Result;
			}

			[param: In]
			set
			{
				base.BevelInner = value;
			}
		}
		[Browsable(true)]
		[DefaultValue((short) TBevelKind.bkNone)]
		public TBevelKind BevelKind
		{
			get
			{
				TBevelKind Result = base.BevelKind;
				return Result;
			}

			[param: In]
			set
			{
				base.BevelKind = value;
			}
		}
		[Browsable(true)]
		[DefaultValue((short) TBevelCut.bvLowered)]
		public TBevelCut BevelOuter
		{
			get
			{
				TBevelCut Result = base.BevelOuter;
				return Result;
			}

			[param: In]
			set
			{
				base.BevelOuter = value;
			}
		}
		[Browsable(true)]
		[DefaultValue((short) TAlign.alNone)]
		public TAlign Align
		{
			get
			{
				TAlign Result = base.Align;
				return Result;
			}

			set
			{
				base.Align = value;
			}
		}
		/// <summary>
		/// Paired get_, set_ and stored_ methods forward unchanged to the inherited accessors and
		/// storage checks.
		/// </summary>
		[SpecialName]
		public TAnchors get_Anchors()
		{
			TAnchors Result = base.Anchors;
			return Result;
		}

		[SpecialName]
		public void set_Anchors(TAnchors Value)
		{
			base.Anchors = Value;
		}

		public bool stored_Anchors()
		{
			bool Result = base.stored_Anchors();
			return Result;
		}

		[SpecialName]
		public TColor get_Color()
		{
			TColor Result = base.Color;
			return Result;
		}

		[SpecialName]
		public void set_Color(TColor Value)
		{
			base.Color = Value;
		}

		public bool stored_Color()
		{
			bool Result = base.stored_Color();
			return Result;
		}

		[Browsable(true)]
		public TSizeConstraints Constraints
		{
			get
			{
				TSizeConstraints Result = base.Constraints;
				return Result;
			}

			[param: In]
			set
			{
				base.Constraints = value;
			}
		}
		[SpecialName]
		public bool get_Ctl3D()
		{
			bool Result = base.Ctl3D;
			return Result;
		}

		[SpecialName]
		public void set_Ctl3D(bool Value)
		{
			base.Ctl3D = Value;
		}

		public bool stored_Ctl3D()
		{
			bool Result = base.stored_Ctl3D();
			return Result;
		}

		[Browsable(true)]
		[DefaultValue((short) (-12))]
		public TCursor DragCursor
		{
			get
			{
				TCursor Result = base.DragCursor;
				return Result;
			}

			set
			{
				base.DragCursor = value;
			}
		}
		[Browsable(true)]
		[DefaultValue((short) TDragKind.dkDrag)]
		public TDragKind DragKind
		{
			get
			{
				TDragKind Result = base.DragKind;
				return Result;
			}

			set
			{
				base.DragKind = value;
			}
		}
		[Browsable(true)]
		[DefaultValue((short) TDragMode.dmManual)]
		public TDragMode DragMode
		{
			get
			{
				TDragMode Result = base.DragMode;
				return Result;
			}

			set
			{
				base.DragMode = value;
			}
		}
		[SpecialName]
		public bool get_Enabled()
		{
			bool Result = base.Enabled;
			return Result;
		}

		[SpecialName]
		public void set_Enabled(bool Value)
		{
			base.Enabled = Value;
		}

		public bool stored_Enabled()
		{
			bool Result = base.stored_Enabled();
			return Result;
		}

		/// <summary>
		/// ItemHeight also sets the pop-up cell size on drop-down, with a floor of 20.
		/// </summary>
		[Browsable(true)]
		public int ItemHeight
		{
			get
			{
				int Result = base.ItemHeight;
				return Result;
			}

			set
			{
				base.ItemHeight = value;
			}
		}
		[Browsable(true)]
		[DefaultValue(0)]
		public int MaxLength
		{
			get
			{
				int Result = base.MaxLength;
				return Result;
			}

			set
			{
				base.MaxLength = value;
			}
		}
		[Browsable(true)]
		[DefaultValue((short) 0)]
		public bool ParentColor
		{
			get
			{
				bool Result = base.ParentColor;
				return Result;
			}

			set
			{
				base.ParentColor = value;
			}
		}
		[Browsable(true)]
		[DefaultValue((short) (-1))]
		public bool ParentCtl3D
		{
			get
			{
				bool Result = base.ParentCtl3D;
				return Result;
			}

			set
			{
				base.ParentCtl3D = value;
			}
		}
		[Browsable(true)]
		[DefaultValue((short) (-1))]
		public bool ParentShowHint
		{
			get
			{
				bool Result = base.ParentShowHint;
				return Result;
			}

			set
			{
				base.ParentShowHint = value;
			}
		}
		[Browsable(true)]
		public TPopupMenu PopupMenu
		{
			get
			{
				TPopupMenu Result = base.PopupMenu;
				return Result;
			}

			set
			{
				base.PopupMenu = value;
			}
		}
		[SpecialName]
		public bool get_ShowHint()
		{
			bool Result = base.ShowHint;
			return Result;
		}

		[SpecialName]
		public void set_ShowHint(bool Value)
		{
			base.ShowHint = Value;
		}

		public bool stored_ShowHint()
		{
			bool Result = base.stored_ShowHint();
			return Result;
		}

		[Browsable(true)]
		[DefaultValue((short) (-1))]
		public TTabOrder TabOrder
		{
			get
			{
				TTabOrder Result = base.TabOrder;
				return Result;
			}

			set
			{
				base.TabOrder = value;
			}
		}
		[Browsable(true)]
		[DefaultValue((short) (-1))]
		public bool TabStop
		{
			get
			{
				bool Result = base.TabStop;
				return Result;
			}

			set
			{
				base.TabStop = value;
			}
		}
		[SpecialName]
		public bool get_Visible()
		{
			bool Result = base.Visible;
			return Result;
		}

		[SpecialName]
		public void set_Visible(bool Value)
		{
			base.Visible = Value;
		}

		public bool stored_Visible()
		{
			bool Result = base.stored_Visible();
			return Result;
		}

		/// <summary>
		/// Accessors for the single OnValueChanged handler, each taking the lock on this instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnValueChanged()
		{
			TNotifyEvent Result = this.mValueChanged;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnValueChanged(TNotifyEvent Value)
		{
			this.mValueChanged = Value;
		}
		/// <summary>
		/// add overwrites any handler already present. remove clears the handler only when the
		/// given delegate equals the current one, so removing a different handler leaves the
		/// current one in place.
		/// </summary>
		public event TNotifyEvent OnValueChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnValueChanged(value);
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_OnValueChanged() == value) {
					this.set_OnValueChanged(null);
				}
			}
		}

		/// <summary>
		/// These event accessors forward to the inherited events and take the instance lock like
		/// the OnValueChanged ones.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnClick()
		{
			TNotifyEvent Result = base.OnClick;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnClick(TNotifyEvent Value)
		{
			base.OnClick = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool stored_OnClick()
		{
			bool Result = base.stored_OnClick();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TContextPopupEvent get_OnContextPopup()
		{
			TContextPopupEvent Result = base.OnContextPopup;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnContextPopup(TContextPopupEvent Value)
		{
			base.OnContextPopup = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnDblClick()
		{
			TNotifyEvent Result = base.OnDblClick;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDblClick(TNotifyEvent Value)
		{
			base.OnDblClick = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDragDropEvent get_OnDragDrop()
		{
			TDragDropEvent Result = base.OnDragDrop;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDragDrop(TDragDropEvent Value)
		{
			base.OnDragDrop = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDragOverEvent get_OnDragOver()
		{
			TDragOverEvent Result = base.OnDragOver;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDragOver(TDragOverEvent Value)
		{
			base.OnDragOver = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnDropDown()
		{
			TNotifyEvent Result = base.OnDropDown;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDropDown(TNotifyEvent Value)
		{
			base.OnDropDown = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TEndDragEvent get_OnEndDock()
		{
			TEndDragEvent Result = base.OnEndDock;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEndDock(TEndDragEvent Value)
		{
			base.OnEndDock = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TEndDragEvent get_OnEndDrag()
		{
			TEndDragEvent Result = base.OnEndDrag;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEndDrag(TEndDragEvent Value)
		{
			base.OnEndDrag = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnEnter()
		{
			TNotifyEvent Result = base.OnEnter;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEnter(TNotifyEvent Value)
		{
			base.OnEnter = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnExit()
		{
			TNotifyEvent Result = base.OnExit;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnExit(TNotifyEvent Value)
		{
			base.OnExit = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TKeyEvent get_OnKeyDown()
		{
			TKeyEvent Result = base.OnKeyDown;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnKeyDown(TKeyEvent Value)
		{
			base.OnKeyDown = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TKeyPressEvent get_OnKeyPress()
		{
			TKeyPressEvent Result = base.OnKeyPress;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnKeyPress(TKeyPressEvent Value)
		{
			base.OnKeyPress = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TKeyEvent get_OnKeyUp()
		{
			TKeyEvent Result = base.OnKeyUp;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnKeyUp(TKeyEvent Value)
		{
			base.OnKeyUp = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TStartDockEvent get_OnStartDock()
		{
			TStartDockEvent Result = base.OnStartDock;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStartDock(TStartDockEvent Value)
		{
			base.OnStartDock = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TStartDragEvent get_OnStartDrag()
		{
			TStartDragEvent Result = base.OnStartDrag;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStartDrag(TStartDragEvent Value)
		{
			base.OnStartDrag = Value;
		}

		// Initialization.

		static TRtPointSymbolsCombo()
		{
			// Runs the unit's class constructor first, so its unit-level initialisation is done
			// before this class is used.
			RuntimeHelpers.RunClassConstructor(typeof(RtPointSymbolsCombo.Units.RtPointSymbolsCombo).TypeHandle);
		}
	}
}
namespace RtPointStylesPick
{
	using Borland.Delphi;
	using Borland.Vcl;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System;
	using RtPointSymbolsList;

	// Type definitions.

	[TUnitName("RtPointStylesPick")]
	public class TRtPointSymbolsForm : TForm
	{
		/// <summary>
		/// The symbol list inside the form. TRtPointSymbolsCombo.DropDown sets its size, colours
		/// and symbol and hooks its value-changed event.
		/// </summary>
		public TRtPointSymbolsList PointSymbolsList;

		/// <summary>
		/// Hides the form as soon as it loses activation, so clicking elsewhere closes the pop-up
		/// without changing the choice.
		/// </summary>
		public void FormDeactivate(Object Sender)
		{
			this.Hide();
		}

		// Initialization.

		static TRtPointSymbolsForm()
		{
			// The same unit initialisation step as in the combo's static constructor.
			RuntimeHelpers.RunClassConstructor(typeof(RtPointStylesPick.Units.RtPointStylesPick).TypeHandle);
		}

		public TRtPointSymbolsForm(Component AOwner)
			: base(AOwner)
		{
		}

		/// <summary>
		/// Constructor exposed under the identifier CreateNew; it passes Dummy and Kind straight to
		/// the inherited constructor.
		/// </summary>
		[TIdentifier("CreateNew")]
		public TRtPointSymbolsForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue((Borland.Vcl.__n42ae3995bb5a27f8201ec102) 0)] Borland.Vcl.__n42ae3995bb5a27f8201ec102 Kind)
			: base(AOwner, Dummy, Kind)
		{
		}
	}
}
