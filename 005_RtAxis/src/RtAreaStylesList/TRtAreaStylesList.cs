/*
 * An owner-drawn list box whose item positions double as area-style values: item N is painted as a
 * swatch of style N and read back as that style. The swatch colours are kept as int fields, and
 * each colour setter repaints only when the value changes. CreateWnd fills the list once, and
 * DrawItem draws each cell through a GDI+ brush obtained from RtGDI. A property-links object is
 * created in the constructor, notified in Loaded and freed in Destroy. The rest of the class
 * republishes inherited properties and events.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using RtGDI.Units;
using GDI = System.Drawing;
using RtAreaStylesList.Units;
using RtPropertyLink;
namespace RtAreaStylesList
{
	[TUnitNameAttribute("RtAreaStylesList")]
	public partial class TRtAreaStylesList : TCustomListBox
	{
		/// <summary>
		/// Holds at most one handler, because the OnValueChanged add accessor overwrites it instead
		/// of chaining.
		/// </summary>
		internal TNotifyEvent mValueChanged;
		internal RtPropertyLink.TRtPropertyLinks FLink;
		/// <summary>
		/// Colour ints produced by RtGDI.ColorToARGB in the constructor and handed unchanged to
		/// GetAreaBrush on every paint.
		/// </summary>
		internal int FAreaForeColor;
		internal int FAreaBackColor;

		/// <summary>
		/// Reading the style has a side effect: with no selection (ItemIndex -1), item 0 is
		/// selected first, so the result is never negative.
		/// </summary>
		internal RtGDI.TRtAreaStyle GetAreaStyle()
		{
			if (ItemIndex < 0)
			{
				ItemIndex = 0;
			}
			return (RtGDI.TRtAreaStyle)ItemIndex;
		}
		/// <summary>
		/// The style is cast straight to an index without a range check; an equal value skips both
		/// the assignment and the repaint.
		/// </summary>
		internal void SetAreaStyle(RtGDI.TRtAreaStyle Value)
		{
			// Invalidate after a real change makes the selection outline move to the new cell.
			if ((int)Value != ItemIndex)
			{
				ItemIndex = (int)Value;
				this.Invalidate();
			}
		}
		/// <summary>
		/// Compares before storing, so setting the same colour again causes no repaint.
		/// </summary>
		internal void SetAreaForeColor([RtGDI.TRtColor]int Value)
		{
			if (FAreaForeColor != Value)
			{
				FAreaForeColor = Value;
				this.Invalidate();
			}
		}
		internal void SetAreaBackColor([RtGDI.TRtColor]int Value)
		{
			if (FAreaBackColor != Value)
			{
				FAreaBackColor = Value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Index is both the item position and the style to draw. With ItemHeight 20, H is 20 and
		/// the swatch is 14 pixels high, inset 3 pixels on every side.
		/// </summary>
		protected internal override void DrawItem(int Index, TRect Rect, TOwnerDrawState State)
		{
			int W = Rect.Right - Rect.Left;
			int H = Rect.Bottom - Rect.Top;
		  // Clears the whole cell with the control colour through the VCL canvas, so an old
		  // selection outline or a transparent brush leaves no leftovers.
		  Canvas.Brush.Color = Color;
		  Canvas.FillRect(Rect);
			// A fresh GDI+ surface is created from the window handle on every call and released at
			// the end.
			GDI.Graphics Graphics = GDI.Graphics.FromHwnd((IntPtr)Handle);
			GDI.Brush Brush = RtGDI.Units.RtGDI.GetAreaBrush((RtGDI.TRtAreaStyle)Index, FAreaForeColor, FAreaBackColor);
			Graphics.FillRectangle(Brush, Rect.Left + 3, Rect.Top + 3, W - 6, H - 6);
			GDI.Pen Pen = default(GDI.Pen);
			// The 2-pixel outline sits 1 pixel inside the cell, for example 18 by 18 in a 20 by 20
			// cell. Its colour comes from ContrastBackGround of the control colour, so it stays
			// visible against the cell background.
			if ((State & TOwnerDrawState.odSelected) != 0 && Index >= 0)
			{
				Pen = new GDI.Pen(GDI.Color.FromArgb(RtGDI.Units.RtGDI.ContrastBackGround(Color)));
				Pen.DashStyle = GDI.Drawing2D.DashStyle.Solid;
				Pen.Width = 2;
				Graphics.DrawRectangle(Pen, Rect.Left+1, Rect.Top+1, W - 2, H - 2);
				object PenObj = Pen;
				SysUtils.FreeAndNil(ref PenObj);
			}
			// The brush and graphics are released on every path, whether or not the item was
			// selected.
			object BrushObj = Brush;
			SysUtils.FreeAndNil(ref BrushObj);
			object GraphicsObj = Graphics;
			SysUtils.FreeAndNil(ref GraphicsObj);
		}


		/// <summary>
		/// Items are added only when the list is empty, so a window that is re-created keeps its
		/// existing entries instead of doubling them.
		/// </summary>
		protected internal override void CreateWnd()
		{
			base.CreateWnd();
			if (Items.Count == 0)
			{
				// The do-while loop runs exactly 54 times and adds indices 0 to 53. The text "1"
				// is never painted, because DrawItem ignores it.
				int cnt = 54;
				do
				{
					Items.Add("1");
					cnt--;
				} while (cnt != 0);
				// With no selection, the last item, 53, becomes the default.
				if (ItemIndex < 0)
				{
					ItemIndex = 53;
				}
			}
		}

		/// <summary>
		/// Repaints every cell after a size change so that swatches follow the new column widths.
		/// </summary>
		protected internal override void Resize()
		{
		  base.Resize();
			Invalidate();
		}

		/// <summary>
		/// base.Loaded runs first, so streamed values such as AreaStyle are in place before FLink
		/// is told of them.
		/// </summary>
		protected internal override void Loaded()
		{
			base.Loaded();
			FLink.Modified();
			FLink.CheckLink();
		}

		/// <summary>
		/// FLink is tied to this control's AreaStyle property by name.
		/// </summary>
		public TRtAreaStylesList(Component AOwner)
			: base(AOwner)
		{
			FLink = new TRtPropertyLinks(this, "AreaStyle");
			// The fixed owner-draw style is what routes painting to DrawItem with the uniform
			// ItemHeight.
			Style = TListBoxStyle.lbOwnerDrawFixed;
			FAreaForeColor = RtGDI.Units.RtGDI.ColorToARGB("Blue");
			FAreaBackColor = RtGDI.Units.RtGDI.ColorToARGB("Transparent");
			// A width of 164 split into 8 columns gives cells about 20 pixels wide, matching
			// ItemHeight 20, so the swatches are close to square.
			Columns = 8;
			ItemHeight = 20;
			this.Width = 164;
			this.Height = 144;
		}

		/// <summary>
		/// The Disposed_ flag makes a second call do nothing, and FLink is freed before the base
		/// teardown.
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
		/// This property and those below republish inherited members. Browsable shows them in the
		/// designer, DefaultValue marks the value that is not stored, and each stored_ method
		/// defers to the base decision.
		/// </summary>
		[BrowsableAttribute(true)]
		[DefaultValueAttribute((short)0)]
		public TAlign Align
		{
			get { return base.Align; }
			set { base.Align = value; }
		}
		public TAnchors Anchors
		{
			get { return base.Anchors; }
			set { base.Anchors = value; }
		}

		public bool stored_Anchors()
		{
			return base.stored_Anchors();
		}

		[BrowsableAttribute(true)]
		[DefaultValueAttribute((short)1)]
		public TBorderStyle BorderStyle
		{
			get { return base.BorderStyle; }
			set { base.BorderStyle = value; }
		}
		public TColor Color
		{
			get { return base.Color; }
			set { base.Color = value; }
		}
		public bool stored_Color()
		{
			return base.stored_Color();
		}

		[DefaultValueAttribute(8)]
		[BrowsableAttribute(true)]
		public int Columns
		{
			get { return base.Columns; }
			set { base.Columns = value; }
		}
		public bool Ctl3D
		{
			get { return base.Ctl3D; }
			set { base.Ctl3D = value; }
		}
		public bool stored_Ctl3D()
		{
			return base.stored_Ctl3D();
		}

		public bool Enabled
		{
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}
		public bool stored_Enabled()
		{
			return base.stored_Enabled();
		}

		[BrowsableAttribute(true)]
		public int ItemHeight
		{
			get { return base.ItemHeight; }
			set { base.ItemHeight = value; }
		}
		[BrowsableAttribute(true)]
		[DefaultValueAttribute((short)0)]
		public bool IntegralHeight
		{
			get { return base.IntegralHeight; }
			set { base.IntegralHeight = value; }
		}

		/// <summary>
		/// Reading goes through GetAreaStyle, so querying the property can select item 0 as a side
		/// effect.
		/// </summary>
		[BrowsableAttribute(true)]
		public RtGDI.TRtAreaStyle AreaStyle
		{
			get { return GetAreaStyle(); }
			set { SetAreaStyle(value); }
		}

		/// <summary>
		/// Exposes the same link object that Loaded notifies and Destroy frees.
		/// </summary>
		[BrowsableAttribute(true)]
		public TRtPropertyLinks PropertyLinks
		{
			get { return FLink; }
			set { if (value != null) FLink.Items = value.Items; }
		}

		/// <summary>
		/// The TRtColor attribute marks the int as a colour value, and the setter goes through
		/// SetAreaForeColor so that a change triggers a repaint.
		/// </summary>
		[BrowsableAttribute(true)]
		[RtGDI.TRtColor]
		public int AreaForeColor
		{
			[return: RtGDI.TRtColor]
			get { return FAreaForeColor; }
			[param: RtGDI.TRtColor]
			set { SetAreaForeColor(value); }
		}
		/// <summary>
		/// Same pattern as AreaForeColor, but for the swatch background passed as the second colour
		/// to GetAreaBrush.
		/// </summary>
		[BrowsableAttribute(true)]
		[RtGDI.TRtColor]
		public int AreaBackColor
		{
			[return: RtGDI.TRtColor]
			get { return FAreaBackColor; }
			[param: RtGDI.TRtColor]
			set { SetAreaBackColor(value); }
		}
		[BrowsableAttribute(true)]
		[DefaultValueAttribute((short)0)]
		public bool ParentColor
		{
			get { return base.ParentColor; }
			set { base.ParentColor = value; }
		}
		[BrowsableAttribute(true)]
		[DefaultValueAttribute((short)(-1))]
		public bool ParentCtl3D
		{
			get { return base.ParentCtl3D; }
			set { base.ParentCtl3D = value; }
		}
		[BrowsableAttribute(true)]
		[DefaultValueAttribute((short)(-1))]
		public bool ParentShowHint
		{
			get { return base.ParentShowHint; }
			set { base.ParentShowHint = value; }
		}
		[BrowsableAttribute(true)]
		public TPopupMenu PopupMenu
		{
			get { return base.PopupMenu; }
			set { base.PopupMenu = value; }
		}
		public bool ShowHint
		{
			get { return base.ShowHint; }
			set { base.ShowHint = value; }
		}
		public bool stored_ShowHint()
		{
			return base.stored_ShowHint();
		}

		[DefaultValueAttribute((short)(-1))]
		[BrowsableAttribute(true)]
		public TTabOrder TabOrder
		{
			get { return base.TabOrder; }
			set { base.TabOrder = value; }
		}
		[DefaultValueAttribute((short)(-1))]
		[BrowsableAttribute(true)]
		public bool TabStop
		{
			get { return base.TabStop; }
			set { base.TabStop = value; }
		}
		public bool Visible
		{
			get { return base.Visible; }
			set { base.Visible = value; }
		}
		public bool stored_Visible()
		{
			return base.stored_Visible();
		}

		/// <summary>
		/// The accessors lock on the instance, so reading or replacing the single handler is
		/// serialised with the event accessors below.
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
		/// Adding replaces any earlier handler, and removing clears the field only when the given
		/// delegate is the one currently stored.
		/// </summary>
		public event TNotifyEvent OnValueChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnValueChanged(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (ReferenceEquals(get_OnValueChanged(), value)) set_OnValueChanged(null); }
		}

		/// <summary>
		/// This and the remaining accessor pairs forward to the inherited event accessors and add
		/// only instance locking.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnClick()
		{
			return base.OnClick;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnClick(TNotifyEvent Value)
		{
			base.OnClick = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool stored_OnClick()
		{
			return base.stored_OnClick();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnDblClick()
		{
			return base.OnDblClick;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDblClick(TNotifyEvent Value)
		{
			base.OnDblClick = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDragDropEvent get_OnDragDrop()
		{
			return base.OnDragDrop;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDragDrop(TDragDropEvent Value)
		{
			base.OnDragDrop = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDragOverEvent get_OnDragOver()
		{
			return base.OnDragOver;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDragOver(TDragOverEvent Value)
		{
			base.OnDragOver = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TEndDragEvent get_OnEndDrag()
		{
			return base.OnEndDrag;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEndDrag(TEndDragEvent Value)
		{
			base.OnEndDrag = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnEnter()
		{
			return base.OnEnter;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEnter(TNotifyEvent Value)
		{
			base.OnEnter = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnExit()
		{
			return base.OnExit;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnExit(TNotifyEvent Value)
		{
			base.OnExit = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TKeyEvent get_OnKeyDown()
		{
			return base.OnKeyDown;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnKeyDown(TKeyEvent Value)
		{
			base.OnKeyDown = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TKeyPressEvent get_OnKeyPress()
		{
			return base.OnKeyPress;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnKeyPress(TKeyPressEvent Value)
		{
			base.OnKeyPress = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TKeyEvent get_OnKeyUp()
		{
			return base.OnKeyUp;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnKeyUp(TKeyEvent Value)
		{
			base.OnKeyUp = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseDown()
		{
			return base.OnMouseDown;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseDown(TMouseEvent Value)
		{
			base.OnMouseDown = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseMoveEvent get_OnMouseMove()
		{
			return base.OnMouseMove;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseMove(TMouseMoveEvent Value)
		{
			base.OnMouseMove = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseUp()
		{
			return base.OnMouseUp;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseUp(TMouseEvent Value)
		{
			base.OnMouseUp = Value;
		}
	}
}
