/*
 * Shows the five GDI+ dash styles as owner-drawn rows, each a horizontal sample line, and maps the
 * selected row directly to a DashStyle value. The constructor switches the list to fixed-height
 * owner drawing and binds a property link to DashStyle. CreateWnd fills the rows, and DrawItem
 * paints each row on demand. Every setter that changes how the samples look calls Invalidate, so
 * the whole list repaints. Loaded refreshes the link once the form is read, and Destroy frees the
 * link before the base list; the remaining members republish inherited properties and events to
 * the designer.
 */
#pragma warning disable 109, 114, 219, 429, 162

using RtPropertyLink;
using RtStyles;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;

namespace RtDashStylesList
{
	[Borland.Delphi.TUnitName("RtDashStylesList")]
	public partial class TRtDashStylesList : Borland.Vcl.TCustomListBox
	{
		/// <summary>
		/// Handler for OnValueChanged; the event's accessors keep at most one delegate here.
		/// </summary>
		internal Borland.Vcl.TNotifyEvent mValueChanged;
		/// <summary>
		/// Sample colour as a 32-bit ARGB value, given to Color.FromArgb when no line settings are
		/// set.
		/// </summary>
		internal int FLineColor;
		/// <summary>
		/// Pen width in pixels for the samples when no line settings are set; the constructor
		/// starts it at 1.
		/// </summary>
		internal float FLineWidth;
		internal RtStyles.TRtSimpleLineSettings FUseLineSettings;
		internal RtPropertyLink.TRtPropertyLinks FLink;

		/// <summary>
		/// Repaints only when the colour actually changes, so assigning the same value costs
		/// nothing.
		/// </summary>
		internal void SetLineColor([RtGDI.TRtColor] System.Int32 Value)
		{
			if ((this.FLineColor != Value))
			{
				this.FLineColor = Value;
				this.Invalidate();
			}
		}

		internal void SetLineWidth(System.Single Value)
		{
			// Exact float comparison: any different width, however small the difference, triggers
			// a repaint.
			if ((this.FLineWidth != Value))
			{
				this.FLineWidth = Value;
				this.Invalidate();
			}
		}

		internal void SetUseLineSettings(RtStyles.TRtSimpleLineSettings Value)
		{
			// Object.Equals accepts null on either side, so clearing an already null settings
			// object causes no repaint.
			if ((!System.Object.Equals(this.FUseLineSettings, Value)))
			{
				this.FUseLineSettings = Value;
				this.Invalidate();
			}
		}

		internal System.Drawing.Drawing2D.DashStyle GetDashStyle()
		{
			System.Drawing.Drawing2D.DashStyle Result = default(System.Drawing.Drawing2D.DashStyle);
			// Reading the style selects row 0 when nothing is selected, so this getter can change
			// ItemIndex; it returns Solid rather than casting -1.
			if (this.ItemIndex < 0)
				this.ItemIndex = 0;
			// Row order matches the DashStyle values: 0 Solid, 1 Dash, 2 Dot, 3 DashDot, 4
			// DashDotDot, so the index casts straight across.
			Result = (System.Drawing.Drawing2D.DashStyle) (this.ItemIndex);
			return Result;
		}

		internal void SetDashStyle(System.Drawing.Drawing2D.DashStyle Value)
		{
			// The style's numeric value becomes the row index, e.g. DashStyle.Dot (2) selects the
			// third row; only values 0 to 4 have a row.
			if (((int) (Value) != this.ItemIndex))
			{
				// Invalidate makes the selection frame move to the new row at once.
				this.ItemIndex = (int) (Value);
				this.Invalidate();
			}
		}

		/// <summary>
		/// Called by the list for every visible row because the style is lbOwnerDrawFixed.
		/// </summary>
		protected internal override void DrawItem(System.Int32 Index, Borland.Vcl.TRect Rect, Borland.Vcl.TOwnerDrawState State)
		{
			// Clears the row with the list background so an earlier sample or selection frame does
			// not stay behind.
			this.Canvas.Brush.Color = this.Color;
			this.Canvas.FillRect(Rect);
			// Vertical centre of the row: with ItemHeight 16, p is 8 and the line is drawn at
			// Rect.Top + 8.
			System.Single p = (float) (((double) ((double) (this.ItemHeight) * 0.5)));
			// A GDI+ Graphics over the VCL canvas's device context lets the sample use a GDI+ Pen
			// with a DashStyle.
			System.Drawing.Graphics mg = System.Drawing.Graphics.FromHdc((System.IntPtr) ((int) (this.Canvas.Handle)));
			System.Drawing.Pen mPen;
			// When set, a line-settings object supplies the pen, so LineColor and LineWidth are
			// ignored.
			if (this.FUseLineSettings != null)
				mPen = this.FUseLineSettings.GetPen(Rect, 0F);
			else
			{
				mPen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(this.FLineColor));
				mPen.Width = this.FLineWidth;
			}
			// Whichever pen was chosen, the row index decides its dash pattern.
			mPen.DashStyle = (System.Drawing.Drawing2D.DashStyle) (Index);
			// The line runs across the row with a 3-pixel margin at each end, e.g. Rect.Left 0 and
			// Right 100 give x from 3 to 97.
			mg.DrawLine(mPen, (float) (((double) (Rect.Left + 3))), (float) (((double) ((double) (Rect.Top) + (double) (p)))), (float) (((double) (Rect.Right - 3))), (float) (((double) ((double) (Rect.Top) + (double) (p)))));
			// The selection frame reuses the same pen after changing its width, colour and dash
			// style.
			if ((State & Borland.Vcl.TOwnerDrawState.odSelected) != 0 & Index >= 0)
			{
				mPen.Width = 2F;
				// The frame colour comes from ContrastBackGround of the list colour, so it stands
				// out against the background.
				mPen.Color = System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.ContrastBackGround(this.Color));
				mPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
				// The rectangle is inset one pixel on each side, so its width and height are the
				// row size minus 2.
				mg.DrawRectangle(mPen, Rect.Left + 1, Rect.Top + 1, Rect.Right - Rect.Left - 2, Rect.Bottom - Rect.Top - 2);
			}
			// The pen and the Graphics are released after every row and the locals are cleared;
			// the next DrawItem call makes a new pair.
			object tempObject0 = mPen;
			Borland.Vcl.Units.SysUtils.FreeAndNil(ref tempObject0);
			mPen = tempObject0 as System.Drawing.Pen;
			object tempObject1 = mg;
			Borland.Vcl.Units.SysUtils.FreeAndNil(ref tempObject1);
			mg = tempObject1 as System.Drawing.Graphics;
		}

		/// <summary>
		/// Each sample line depends on the row width, so a resize repaints every row.
		/// </summary>
		protected internal override void Resize()
		{
			base.Resize();
			this.Invalidate();
		}

		protected internal override void CreateWnd()
		{
			base.CreateWnd();
			// Rows are added only while the list is empty, so a window created again keeps a
			// single set of five rows and the current selection.
			if (this.Items.Count == 0)
			{
				this.Items.Add("Solid");
				this.Items.Add("Dash");
				this.Items.Add("Dot");
				this.Items.Add("Dash Dot");
				this.Items.Add("Dash Dot Dot");
				// Selecting row 0 makes Solid the starting choice.
				if (this.ItemIndex < 0)
					this.ItemIndex = 0;
			}
		}

		/// <summary>
		/// Runs after all streamed properties are read, so the link sees the loaded DashStyle;
		/// Modified is called before CheckLink.
		/// </summary>
		protected internal override void Loaded()
		{
			base.Loaded();
			FLink.Modified();
			FLink.CheckLink();
		}

		public TRtDashStylesList(System.ComponentModel.Component AOwner) : 
				base(AOwner)
		{
			// The link is bound by name to this control's DashStyle property.
			FLink = new RtPropertyLink.TRtPropertyLinks(this, "DashStyle");
			// Fixed-height owner drawing makes DrawItem paint every row at ItemHeight.
			this.Style = Borland.Vcl.TListBoxStyle.lbOwnerDrawFixed;
			this.FLineWidth = 1F;
			this.FLineColor = RtGDI.Units.RtGDI.ColorToARGB("Red");
		}

		public override void Destroy()
		{
			// Disposed_ makes repeated calls harmless: the link is freed once, before the base
			// list, and the flag is set only afterwards.
			if (!this.Disposed_)
			{
				FLink.Free();
				base.Destroy();
				this.Disposed_ = true;
			}
		}

		/// <summary>
		/// Hidden from the designer; the settings object is assigned in code and shared through the
		/// reference.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public RtStyles.TRtSimpleLineSettings UseLineSettings
		{
			get
			{
				RtStyles.TRtSimpleLineSettings Result = default(RtStyles.TRtSimpleLineSettings);
				Result = this.FUseLineSettings;
				return Result;
			}
			set
			{
				this.SetUseLineSettings(value);
			}
		}

		/// <summary>
		/// From here on, the properties only forward to the inherited list and republish it with
		/// Browsable and DefaultValue attributes for the designer.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)0)]
		public Borland.Vcl.TAlign Align
		{
			get
			{
				Borland.Vcl.TAlign Result = default(Borland.Vcl.TAlign);
				Result = base.Align;
				return Result;
			}
			set
			{
				base.Align = value;
			}
		}

		/// <summary>
		/// The get_, set_ and stored_ methods forward the value to the base; stored_ returns
		/// whether the base would stream it.
		/// </summary>
		public Borland.Vcl.TAnchors get_Anchors()
		{
			Borland.Vcl.TAnchors Result = default(Borland.Vcl.TAnchors);
			Result = base.Anchors;
			return Result;
		}
		public void set_Anchors(Borland.Vcl.TAnchors Value)
		{
			base.Anchors = Value;
		}
		
		public bool stored_Anchors()
		{
			bool Result = default(bool);
			Result = base.stored_Anchors();
			return Result;
		}

		[System.ComponentModel.DefaultValue((short)1)]
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TBorderStyle BorderStyle
		{
			get
			{
				Borland.Vcl.TBorderStyle Result = default(Borland.Vcl.TBorderStyle);
				Result = base.BorderStyle;
				return Result;
			}
			set
			{
				base.BorderStyle = value;
			}
		}

		public Borland.Vcl.TColor get_Color()
		{
			Borland.Vcl.TColor Result = default(Borland.Vcl.TColor);
			Result = base.Color;
			return Result;
		}
		public void set_Color(Borland.Vcl.TColor Value)
		{
			base.Color = Value;
		}
		
		public bool stored_Color()
		{
			bool Result = default(bool);
			Result = base.stored_Color();
			return Result;
		}

		public bool get_Ctl3D()
		{
			bool Result = default(bool);
			Result = base.Ctl3D;
			return Result;
		}
		public void set_Ctl3D(bool Value)
		{
			base.Ctl3D = Value;
		}
		
		public bool stored_Ctl3D()
		{
			bool Result = default(bool);
			Result = base.stored_Ctl3D();
			return Result;
		}

		public bool get_Enabled()
		{
			bool Result = default(bool);
			Result = base.Enabled;
			return Result;
		}
		public void set_Enabled(bool Value)
		{
			base.Enabled = Value;
		}
		
		public bool stored_Enabled()
		{
			bool Result = default(bool);
			Result = base.stored_Enabled();
			return Result;
		}

		[System.ComponentModel.Browsable(true)]
		public int ItemHeight
		{
			get
			{
				int Result = default(int);
				Result = base.ItemHeight;
				return Result;
			}
			set
			{
				base.ItemHeight = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)0)]
		public bool IntegralHeight
		{
			get
			{
				bool Result = default(bool);
				Result = base.IntegralHeight;
				return Result;
			}
			set
			{
				base.IntegralHeight = value;
			}
		}

		/// <summary>
		/// Designer default 0 is DashStyle.Solid; reading goes through GetDashStyle, so it may
		/// select row 0.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(0)]
		public System.Drawing.Drawing2D.DashStyle DashStyle
		{
			get
			{
				System.Drawing.Drawing2D.DashStyle Result = default(System.Drawing.Drawing2D.DashStyle);
				Result = this.GetDashStyle();
				return Result;
			}
			set
			{
				this.SetDashStyle(value);
			}
		}

		/// <summary>
		/// Exposes the link object created in the constructor.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public RtPropertyLink.TRtPropertyLinks PropertyLinks
		{
			get
			{
				RtPropertyLink.TRtPropertyLinks Result = default(RtPropertyLink.TRtPropertyLinks);
				Result = this.FLink;
				return Result;
			}
			set
			{
				if (value != null) this.FLink.Items = value.Items;
			}
		}

		/// <summary>
		/// Colour as an ARGB integer; the TRtColor attributes mark the property, the getter result
		/// and the setter parameter as colours.
		/// </summary>
		[RtGDI.TRtColor]
		[System.ComponentModel.Browsable(true)]
		public int LineColor
		{
			[return: RtGDI.TRtColor]
			get
			{
				int Result = default(int);
				Result = this.FLineColor;
				return Result;
			}
			[param: RtGDI.TRtColor]
			set
			{
				this.SetLineColor(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public float LineWidth
		{
			get
			{
				float Result = default(float);
				Result = this.FLineWidth;
				return Result;
			}
			set
			{
				this.SetLineWidth(value);
			}
		}

		[System.ComponentModel.DefaultValue((short)0)]
		[System.ComponentModel.Browsable(true)]
		public bool ParentColor
		{
			get
			{
				bool Result = default(bool);
				Result = base.ParentColor;
				return Result;
			}
			set
			{
				base.ParentColor = value;
			}
		}

		[System.ComponentModel.DefaultValue((short)(-1))]
		[System.ComponentModel.Browsable(true)]
		public bool ParentCtl3D
		{
			get
			{
				bool Result = default(bool);
				Result = base.ParentCtl3D;
				return Result;
			}
			set
			{
				base.ParentCtl3D = value;
			}
		}

		[System.ComponentModel.DefaultValue((short)(-1))]
		[System.ComponentModel.Browsable(true)]
		public bool ParentShowHint
		{
			get
			{
				bool Result = default(bool);
				Result = base.ParentShowHint;
				return Result;
			}
			set
			{
				base.ParentShowHint = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TPopupMenu PopupMenu
		{
			get
			{
				Borland.Vcl.TPopupMenu Result = default(Borland.Vcl.TPopupMenu);
				Result = base.PopupMenu;
				return Result;
			}
			set
			{
				base.PopupMenu = value;
			}
		}

		public bool get_ShowHint()
		{
			bool Result = default(bool);
			Result = base.ShowHint;
			return Result;
		}
		public void set_ShowHint(bool Value)
		{
			base.ShowHint = Value;
		}
		
		public bool stored_ShowHint()
		{
			bool Result = default(bool);
			Result = base.stored_ShowHint();
			return Result;
		}

		[System.ComponentModel.DefaultValue((short)(-1))]
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TTabOrder TabOrder
		{
			get
			{
				Borland.Vcl.TTabOrder Result = default(Borland.Vcl.TTabOrder);
				Result = base.TabOrder;
				return Result;
			}
			set
			{
				base.TabOrder = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)(-1))]
		public bool TabStop
		{
			get
			{
				bool Result = default(bool);
				Result = base.TabStop;
				return Result;
			}
			set
			{
				base.TabStop = value;
			}
		}

		public bool get_Visible()
		{
			bool Result = default(bool);
			Result = base.Visible;
			return Result;
		}
		public void set_Visible(bool Value)
		{
			base.Visible = Value;
		}
		
		public bool stored_Visible()
		{
			bool Result = default(bool);
			Result = base.stored_Visible();
			return Result;
		}

		/// <summary>
		/// The Synchronized accessors lock on this instance while reading or writing the single
		/// handler field.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TNotifyEvent get_OnValueChanged()
		{
			return this.mValueChanged;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnValueChanged(Borland.Vcl.TNotifyEvent Value)
		{
			this.mValueChanged = Value;
		}
		
		/// <summary>
		/// Adding a handler replaces any earlier one instead of combining delegates; removing
		/// clears the field only when the same delegate instance is passed.
		/// </summary>
		public event Borland.Vcl.TNotifyEvent OnValueChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnValueChanged(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object) get_OnValueChanged() == (object) value)
					set_OnValueChanged(null);
			}
		}

		/// <summary>
		/// The event accessors below forward to the inherited handlers under the same instance
		/// lock.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TNotifyEvent get_OnClick()
		{
			Borland.Vcl.TNotifyEvent Result = default(Borland.Vcl.TNotifyEvent);
			Result = base.OnClick;
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnClick(Borland.Vcl.TNotifyEvent Value)
		{
			base.OnClick = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool stored_OnClick()
		{
			bool Result = default(bool);
			Result = base.stored_OnClick();
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TNotifyEvent get_OnDblClick()
		{
			Borland.Vcl.TNotifyEvent Result = default(Borland.Vcl.TNotifyEvent);
			Result = base.OnDblClick;
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDblClick(Borland.Vcl.TNotifyEvent Value)
		{
			base.OnDblClick = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TDragDropEvent get_OnDragDrop()
		{
			Borland.Vcl.TDragDropEvent Result = default(Borland.Vcl.TDragDropEvent);
			Result = base.OnDragDrop;
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDragDrop(Borland.Vcl.TDragDropEvent Value)
		{
			base.OnDragDrop = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TDragOverEvent get_OnDragOver()
		{
			Borland.Vcl.TDragOverEvent Result = default(Borland.Vcl.TDragOverEvent);
			Result = base.OnDragOver;
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDragOver(Borland.Vcl.TDragOverEvent Value)
		{
			base.OnDragOver = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TEndDragEvent get_OnEndDrag()
		{
			Borland.Vcl.TEndDragEvent Result = default(Borland.Vcl.TEndDragEvent);
			Result = base.OnEndDrag;
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEndDrag(Borland.Vcl.TEndDragEvent Value)
		{
			base.OnEndDrag = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TNotifyEvent get_OnEnter()
		{
			Borland.Vcl.TNotifyEvent Result = default(Borland.Vcl.TNotifyEvent);
			Result = base.OnEnter;
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEnter(Borland.Vcl.TNotifyEvent Value)
		{
			base.OnEnter = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TNotifyEvent get_OnExit()
		{
			Borland.Vcl.TNotifyEvent Result = default(Borland.Vcl.TNotifyEvent);
			Result = base.OnExit;
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnExit(Borland.Vcl.TNotifyEvent Value)
		{
			base.OnExit = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TKeyEvent get_OnKeyDown()
		{
			Borland.Vcl.TKeyEvent Result = default(Borland.Vcl.TKeyEvent);
			Result = base.OnKeyDown;
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnKeyDown(Borland.Vcl.TKeyEvent Value)
		{
			base.OnKeyDown = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TKeyPressEvent get_OnKeyPress()
		{
			Borland.Vcl.TKeyPressEvent Result = default(Borland.Vcl.TKeyPressEvent);
			Result = base.OnKeyPress;
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnKeyPress(Borland.Vcl.TKeyPressEvent Value)
		{
			base.OnKeyPress = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TKeyEvent get_OnKeyUp()
		{
			Borland.Vcl.TKeyEvent Result = default(Borland.Vcl.TKeyEvent);
			Result = base.OnKeyUp;
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnKeyUp(Borland.Vcl.TKeyEvent Value)
		{
			base.OnKeyUp = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TMouseEvent get_OnMouseDown()
		{
			Borland.Vcl.TMouseEvent Result = default(Borland.Vcl.TMouseEvent);
			Result = base.OnMouseDown;
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseDown(Borland.Vcl.TMouseEvent Value)
		{
			base.OnMouseDown = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TMouseMoveEvent get_OnMouseMove()
		{
			Borland.Vcl.TMouseMoveEvent Result = default(Borland.Vcl.TMouseMoveEvent);
			Result = base.OnMouseMove;
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseMove(Borland.Vcl.TMouseMoveEvent Value)
		{
			base.OnMouseMove = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TMouseEvent get_OnMouseUp()
		{
			Borland.Vcl.TMouseEvent Result = default(Borland.Vcl.TMouseEvent);
			Result = base.OnMouseUp;
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseUp(Borland.Vcl.TMouseEvent Value)
		{
			base.OnMouseUp = Value;
		}

		/// <summary>
		/// Runs the class constructor of the unit type first, so the unit's initialization happens
		/// before this class is used.
		/// </summary>
		static TRtDashStylesList()
		{
			RuntimeHelpers.RunClassConstructor(typeof(global::RtDashStylesList.Units.RtDashStylesList).TypeHandle);
		}
		
	}
	
}
