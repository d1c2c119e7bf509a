/*
 * Shows a drop-down of five dash patterns, each drawn as a sample line rather than as text. An
 * item's index is also its DashStyle value. DrawItem builds its pen from UseLineSettings when that
 * is set, and otherwise from LineColor and LineWidth. Each setter repaints only when the value
 * actually changes. The property link is created in the constructor for the "DashStyle" property,
 * updated and checked in Loaded, and freed in Destroy.
 */
using System;
using System.Drawing.Drawing2D;
using Borland.Delphi;
using Borland.Vcl;
using RtGDI;
using RtStyles;
using RtPropertyLink;
using RtMenus;
namespace RtDashStylesCombo
{
	[TUnitName("RtDashStylesCombo")]
	public partial class TRtDashStylesCombo : TCustomComboBox
	{
		/// <summary>
		/// Holds at most one handler, because adding to OnValueChanged replaces whatever handler
		/// was stored before.
		/// </summary>
		internal TNotifyEvent mValueChanged;

		/// <summary>
		/// An ARGB value that DrawItem passes to Color.FromArgb; the constructor sets it to the
		/// ARGB form of "Red".
		/// </summary>
		internal int FLineColor;
		internal float FLineWidth;
		internal RtStyles.TRtSimpleLineSettings FUseLineSettings;
		internal RtPropertyLink.TRtPropertyLinks FLink;
		/// <summary>
		/// Set by CNDrawItem just before the base draw dispatch, so DrawItem can tell the closed
		/// edit part from a list entry.
		/// </summary>
		internal bool FDrawingEdit;
		internal System.Drawing.Drawing2D.DashStyle FDashStyle;
		/// <summary>
		/// The comparison skips the repaint when the same color is assigned again; SetLineWidth and
		/// SetUseLineSettings follow the same pattern.
		/// </summary>
		internal void SetLineColor([RtGDI.TRtColor] int Value)
		{
			if (FLineColor != Value)
			 {
				FLineColor = Value;
				 Invalidate();
			}
		}
		internal void SetLineWidth(float Value)
		{
			if (FLineWidth != Value)
			 {
				FLineWidth = Value;
				 Invalidate();
			}
		}
		/// <summary>
		/// object.Equals treats two nulls as equal, so clearing an already empty setting does not
		/// trigger a repaint.
		/// </summary>
		internal void SetUseLineSettings(TRtSimpleLineSettings Value)
		{
			if (!object.Equals(FUseLineSettings, Value))
			 {
				FUseLineSettings = Value;
				 Invalidate();
			}
		}
		internal void SetDashStyle(DashStyle Value)
		{
			if (Value != FDashStyle)
			 {
				FDashStyle = Value;
				// This relies on the items added in CreateWnd following the DashStyle order: Solid
				// 0, Dash 1, Dot 2, Dash Dot 3, Dash Dot Dot 4.
				ItemIndex = (int)Value;
				 Invalidate();
			}
		}
		 /// <summary>
		 /// Reads one bit of the item state into FDrawingEdit before calling the base, because the
		 /// base is what leads to DrawItem.
		 /// </summary>
		 [MessageMethod(0xBC2B)]
		public virtual void CNDrawItem(ref TWMDrawItem Msg)
		{
			 FDrawingEdit = (0x1000 & (int)Msg.DrawItemStruct.itemState) != 0;
			 base.CNDrawItem(ref Msg);
		}
		/// <summary>
		/// Draws one entry: a line centred vertically with a 3-pixel margin at each end, plus a
		/// selection frame in the list. For example, with ItemHeight 16 and Rect (0,0,100,16),
		/// LineOffset is 8 and the line runs from (3,8) to (97,8).
		/// </summary>
		protected internal override void DrawItem(int Index, TRect Rect, TOwnerDrawState State)
		{
			// Only list entries get their background filled; the edit part keeps the background it
			// already has.
			if (!FDrawingEdit)
			 {
				 Canvas.Brush.Color = Color;
				 Canvas.FillRect(Rect);
			}
			float LineOffset = (float)(ItemHeight * 0.5);
			// The GDI+ surface wraps the canvas handle, so the line lands on the same device as
			// the FillRect above; it is disposed at the end of the method.
			System.Drawing.Graphics Graphics = System.Drawing.Graphics.FromHdc((System.IntPtr)Canvas.Handle);
			System.Drawing.Pen Pen;
			if (FUseLineSettings != null)
			 {
				Pen = FUseLineSettings.GetPen(Rect, 0f);
			}
			else
			 {
				Pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(FLineColor));
				Pen.Width = FLineWidth;
			}
			// A negative index means no item is being drawn, so only the background and the frame
			// logic run.
			if (Index >= 0)
			 {
				// The item index is cast straight to DashStyle, so the sample line matches the
				// entry's position in the list.
				Pen.DashStyle = (System.Drawing.Drawing2D.DashStyle)Index;
				Graphics.DrawLine(Pen, (float)((Rect.Left + 3)), (float)((Rect.Top + LineOffset)), (float)((Rect.Right - 3)), (float)((Rect.Top + LineOffset)));
			}
			// The frame reuses the same pen after changing it to 2 pixels, solid, and a color that
			// contrasts with Color. Inset by 1, a 100×16 rect gives a frame at (1,1) of size
			// 98×14.
			if (!FDrawingEdit && (State & TOwnerDrawState.odSelected) != 0)
			 {
				Pen.Width = 2;
				Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
				Pen.Color = System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.ContrastBackGround(Color));
				Graphics.DrawRectangle(Pen, Rect.Left + 1, Rect.Top + 1, Rect.Right - Rect.Left - 2, Rect.Bottom - Rect.Top - 2);
			}
			Pen.Dispose();
			Graphics.Dispose();
		}
		protected internal override void CreateWnd()
		{
			 base.CreateWnd();
			// Items are added only when the list is empty, so a window that is created again does
			// not duplicate them. Selecting index 0 (Solid) keeps the edit part from starting
			// empty.
			if (Items.Count == 0)
			 {
				Items.Add("Solid");
				Items.Add("Dash");
				Items.Add("Dot");
				Items.Add("Dash Dot");
				Items.Add("Dash Dot Dot");
				if (ItemIndex < 0)
				 {
					ItemIndex = 0;
				}
			}
		}
		/// <summary>
		/// Runs after the streamed properties are applied. Modified is called before CheckLink, so
		/// the link works from the loaded DashStyle.
		/// </summary>
		protected internal override void Loaded()
		{
			 base.Loaded();
			 FLink.Modified();
			 FLink.CheckLink();
		}

		
		/// <summary>
		/// Hidden from the designer. When it is non-null, DrawItem ignores LineColor and LineWidth
		/// and takes its pen from GetPen.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public TRtSimpleLineSettings UseLineSettings {
			get {return FUseLineSettings;}
			set { SetUseLineSettings( value ); }
		}
		/// <summary>
		/// The default 0 is DashStyle.Solid, which matches the item CreateWnd selects.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute(0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public DashStyle DashStyle
		{
			get { return FDashStyle; }
			set { SetDashStyle(value); }
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		public RtPropertyLink.TRtPropertyLinks PropertyLinks {
			// Returns the link that the constructor created for the "DashStyle" property.
			get {return FLink;}
			set { if (value != null) FLink.Items = value.Items; }
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		[RtGDI.TRtColor]
		public int LineColor
		{
			[return: RtGDI.TRtColor]
			get { return FLineColor; }
			[param: RtGDI.TRtColor]
			set { SetLineColor(value); }
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		public float LineWidth
		{
			get { return FLineWidth; }
			set { SetLineWidth(value); }
		}
		/// <summary>
		/// This and the following "new" properties only forward to the inherited members. They
		/// re-expose those members with designer attributes and defaults, without changing
		/// behaviour.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)15)]
		public new TBevelEdges BevelEdges {
			get { return base.BevelEdges; }
			[param: System.Runtime.InteropServices.In]
			set { base.BevelEdges = value; }
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)2)]
		public new TBevelCut BevelInner {
			get { return base.BevelInner; }
			[param: System.Runtime.InteropServices.In]
			set { base.BevelInner = value; }
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)0)]
		public new TBevelKind BevelKind {
			get { return base.BevelKind; }
			[param: System.Runtime.InteropServices.In]
			set { base.BevelKind = value; }
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)1)]
		public new TBevelCut BevelOuter {
			get { return base.BevelOuter; }
			[param: System.Runtime.InteropServices.In]
			set { base.BevelOuter = value; }
		}
		[System.ComponentModel.DefaultValueAttribute((short)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public new TAlign Align {
			get { return base.Align; }
			set { base.Align = value; }
		}
		public new TAnchors Anchors
		{
			get { return base.Anchors; }
			set { base.Anchors = value; }
		}
		/// <summary>
		/// The stored_ methods forward to the base, so whether a value is saved follows the
		/// inherited rules.
		/// </summary>
		public new bool stored_Anchors()
		{
			return base.stored_Anchors();
		}
		public new TColor Color
		{
			get { return base.Color; }
			set { base.Color = value; }
		}
		public new bool stored_Color()
		{
			return base.stored_Color();
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		public new TSizeConstraints Constraints {
			get { return base.Constraints; }
			[param: System.Runtime.InteropServices.In]
			set { base.Constraints = value; }
		}
		public new bool Ctl3D
		{
			get { return base.Ctl3D; }
			set { base.Ctl3D = value; }
		}
		public new bool stored_Ctl3D()
		{
			return base.stored_Ctl3D();
		}
		[System.ComponentModel.DefaultValueAttribute((short)-12)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public new TCursor DragCursor {
			get { return base.DragCursor; }
			set { base.DragCursor = value; }
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)0)]
		public new TDragKind DragKind {
			get { return base.DragKind; }
			set { base.DragKind = value; }
		}
		[System.ComponentModel.DefaultValueAttribute((short)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public new TDragMode DragMode {
			get { return base.DragMode; }
			set { base.DragMode = value; }
		}
		[System.ComponentModel.DefaultValueAttribute(8)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public new int DropDownCount {
			get { return base.DropDownCount; }
			[param: System.Runtime.InteropServices.In]
			set { base.DropDownCount = value; }
		}
		public new bool Enabled
		{
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}
		public new bool stored_Enabled()
		{
			return base.stored_Enabled();
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		public new int ItemHeight {
			get { return base.ItemHeight; }
			set { base.ItemHeight = value; }
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute(0)]
		public new int MaxLength {
			get { return base.MaxLength; }
			set { base.MaxLength = value; }
		}
		[System.ComponentModel.DefaultValueAttribute((short)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public new bool ParentColor {
			get { return base.ParentColor; }
			set { base.ParentColor = value; }
		}
		[System.ComponentModel.DefaultValueAttribute((short)-1)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public new bool ParentCtl3D {
			get { return base.ParentCtl3D; }
			set { base.ParentCtl3D = value; }
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)-1)]
		public new bool ParentShowHint {
			get { return base.ParentShowHint; }
			set { base.ParentShowHint = value; }
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		public new TPopupMenu PopupMenu {
			get { return base.PopupMenu; }
			set { base.PopupMenu = value; }
		}
		public new bool ShowHint
		{
			get { return base.ShowHint; }
			set { base.ShowHint = value; }
		}
		public new bool stored_ShowHint()
		{
			return base.stored_ShowHint();
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)-1)]
		public new TTabOrder TabOrder {
			get { return base.TabOrder; }
			set { base.TabOrder = value; }
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)-1)]
		public new bool TabStop {
			get { return base.TabStop; }
			set { base.TabStop = value; }
		}
		public new bool Visible
		{
			get { return base.Visible; }
			set { base.Visible = value; }
		}
		public new bool stored_Visible()
		{
			return base.stored_Visible();
		}
		public TNotifyEvent get_OnValueChanged()
		{
			return mValueChanged;
		}
		public void set_OnValueChanged(TNotifyEvent Value)
		{
			mValueChanged = Value;
		}
		/// <summary>
		/// The add accessor replaces the stored handler instead of combining with it. The remove
		/// accessor clears it only when given the same delegate that is currently stored.
		/// </summary>
		public event TNotifyEvent OnValueChanged
		{
			add { set_OnValueChanged(value); }
			remove
			{
				if (object.Equals(get_OnValueChanged(), value))
				{
					set_OnValueChanged(null);
				}
			}
		}
		/// <summary>
		/// These event properties forward to the inherited handlers, just as the property overrides
		/// above do.
		/// </summary>
		public new TNotifyEvent OnClick
		{
			get { return base.OnClick; }
			set { base.OnClick = value; }
		}
		public new bool stored_OnClick()
		{
			return base.stored_OnClick();
		}
		public new TContextPopupEvent OnContextPopup
		{
			get { return base.OnContextPopup; }
			set { base.OnContextPopup = value; }
		}
		public new TNotifyEvent OnDblClick
		{
			get { return base.OnDblClick; }
			set { base.OnDblClick = value; }
		}
		public new TDragDropEvent OnDragDrop
		{
			get { return base.OnDragDrop; }
			set { base.OnDragDrop = value; }
		}
		public new TDragOverEvent OnDragOver
		{
			get { return base.OnDragOver; }
			set { base.OnDragOver = value; }
		}
		public new TNotifyEvent OnDropDown
		{
			get { return base.OnDropDown; }
			set { base.OnDropDown = value; }
		}
		public new TEndDragEvent OnEndDock
		{
			get { return base.OnEndDock; }
			set { base.OnEndDock = value; }
		}
		public new TEndDragEvent OnEndDrag
		{
			get { return base.OnEndDrag; }
			set { base.OnEndDrag = value; }
		}
		public new TNotifyEvent OnEnter
		{
			get { return base.OnEnter; }
			set { base.OnEnter = value; }
		}
		public new TNotifyEvent OnExit
		{
			get { return base.OnExit; }
			set { base.OnExit = value; }
		}
		public new TKeyEvent OnKeyDown
		{
			get { return base.OnKeyDown; }
			set { base.OnKeyDown = value; }
		}
		public new TKeyPressEvent OnKeyPress
		{
			get { return base.OnKeyPress; }
			set { base.OnKeyPress = value; }
		}
		public new TKeyEvent OnKeyUp
		{
			get { return base.OnKeyUp; }
			set { base.OnKeyUp = value; }
		}
		public new TStartDockEvent OnStartDock
		{
			get { return base.OnStartDock; }
			set { base.OnStartDock = value; }
		}
		public new TStartDragEvent OnStartDrag
		{
			get { return base.OnStartDrag; }
			set { base.OnStartDrag = value; }
		}

		public TRtDashStylesCombo(System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
			 FLink = new TRtPropertyLinks(this, "DashStyle");
			 // The owner-draw fixed style is what makes the control call DrawItem for every entry,
			 // with each entry ItemHeight tall.
			 Style = TComboBoxStyle.csOwnerDrawFixed;
			 FLineWidth = 1;
			 FLineColor = RtGDI.Units.RtGDI.ColorToARGB("Red");
		}

		/// <summary>
		/// The Disposed_ flag makes repeated calls do nothing. The link is freed before the base
		/// teardown runs.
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

	} // TRtDashStylesCombo
} // RtDashStylesCombo
