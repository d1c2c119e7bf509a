/*
 * Publishes the inherited settings, events and value of a numeric edit box for the form designer.
 * Every property, accessor and event is declared with new and only forwards to the same member of
 * TRtCustomDoubleEdit. Reading or writing through either type therefore gives the same result, and
 * this class adds no behaviour. What differs are the attributes: Browsable(true) marks a member
 * for the property grid, and DefaultValue gives the value the designer treats as unchanged. Most
 * members with no DefaultValue have a matching stored_ method that returns the base class's
 * decision on whether to write the value.
 */
using Borland.Vcl;
using RtPropertyLink;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace RtFloatEdit
{
	[Borland.Delphi.TUnitNameAttribute("RtFloatEdit")]
	public partial class TRtDoubleEdit : TRtCustomDoubleEdit
	{
		/// <summary>
		/// Display-mode flag. Get and set pass straight to the base, so any interplay between
		/// AsDateTime and AsTimeSpan is decided there.
		/// </summary>
		[Browsable(true)]
		public new bool AsDateTime
		{
			get
			{
				return base.AsDateTime;
			}
			set
			{
				base.AsDateTime = value;
			}
		}
		[Browsable(true)]
		public new bool AsTimeSpan
		{
			get
			{
				return base.AsTimeSpan;
			}
			set
			{
				base.AsTimeSpan = value;
			}
		}
		[Browsable(true)]
		public new bool DoHashes
		{
			get
			{
				return base.DoHashes;
			}
			set
			{
				base.DoHashes = value;
			}
		}
		[Browsable(true)]
		public new string Format
		{
			get
			{
				return base.Format;
			}
			set
			{
				base.Format = value;
			}
		}
		/// <summary>
		/// MinValue and MaxValue are not compared with each other here; any range rule between them
		/// lives in the base class.
		/// </summary>
		[Browsable(true)]
		public new double MinValue
		{
			get
			{
				return base.MinValue;
			}
			set
			{
				base.MinValue = value;
			}
		}
		[Browsable(true)]
		public new double MaxValue
		{
			get
			{
				return base.MaxValue;
			}
			set
			{
				base.MaxValue = value;
			}
		}
		/// <summary>
		/// The getter returns whatever link collection object the base currently holds.
		/// </summary>
		[Browsable(true)]
		public new TRtPropertyLinks PropertyLinks
		{
			get
			{
				return base.PropertyLinks;
			}
			set
			{
				base.PropertyLinks = value;
			}
		}
		/// <summary>
		/// DefaultValue names the value the designer shows as unchanged; a value that differs from
		/// it is reported as modified.
		/// </summary>
		[Browsable(true)]
		[DefaultValue((short)0)]
		public new TAlign Align
		{
			get
			{
				return base.Align;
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
				return base.Anchors;
			}
			set
			{
				base.Anchors = value;
			}
		}
		/// <summary>
		/// Pairs with Anchors, which has no DefaultValue, and returns the base class's answer
		/// unchanged.
		/// </summary>
		public new bool stored_Anchors()
		{
			return base.stored_Anchors();
		}
		/// <summary>
		/// Several bool properties below share the default argument (short)(-1). It is compared
		/// exactly as given, so changing it changes which value the designer reports as modified.
		/// </summary>
		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public new bool HideSelection
		{
			get
			{
				return base.HideSelection;
			}
			set
			{
				base.HideSelection = value;
			}
		}
		[Browsable(true)]
		[DefaultValue(0)]
		public new int MaxLength
		{
			get
			{
				return base.MaxLength;
			}
			set
			{
				base.MaxLength = value;
			}
		}
		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public new bool AutoSelect
		{
			get
			{
				return base.AutoSelect;
			}
			set
			{
				base.AutoSelect = value;
			}
		}
		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public new bool AutoSize
		{
			get
			{
				return base.AutoSize;
			}
			set
			{
				base.AutoSize = value;
			}
		}
		[Browsable(true)]
		[DefaultValue((short)1)]
		public new TBorderStyle BorderStyle
		{
			get
			{
				return base.BorderStyle;
			}
			set
			{
				base.BorderStyle = value;
			}
		}
		/// <summary>
		/// Color, Ctl3D, Enabled, Font, ShowHint and Visible carry no attributes here; each is
		/// followed by its own stored_ method instead.
		/// </summary>
		public new TColor Color
		{
			get
			{
				return base.Color;
			}
			set
			{
				base.Color = value;
			}
		}
		public new bool stored_Color()
		{
			return base.stored_Color();
		}
		public new bool Ctl3D
		{
			get
			{
				return base.Ctl3D;
			}
			set
			{
				base.Ctl3D = value;
			}
		}
		public new bool stored_Ctl3D()
		{
			return base.stored_Ctl3D();
		}
		[Browsable(true)]
		[DefaultValue((short)(-12))]
		public new TCursor DragCursor
		{
			get
			{
				return base.DragCursor;
			}
			set
			{
				base.DragCursor = value;
			}
		}
		[Browsable(true)]
		[DefaultValue((short)0)]
		public new TDragMode DragMode
		{
			get
			{
				return base.DragMode;
			}
			set
			{
				base.DragMode = value;
			}
		}
		public new bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}
		public new bool stored_Enabled()
		{
			return base.stored_Enabled();
		}
		public new TFont Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}
		public new bool stored_Font()
		{
			return base.stored_Font();
		}
		[Browsable(true)]
		[DefaultValue((short)0)]
		public new bool ParentColor
		{
			get
			{
				return base.ParentColor;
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
				return base.ParentCtl3D;
			}
			set
			{
				base.ParentCtl3D = value;
			}
		}
		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public new bool ParentFont
		{
			get
			{
				return base.ParentFont;
			}
			set
			{
				base.ParentFont = value;
			}
		}
		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public new bool ParentShowHint
		{
			get
			{
				return base.ParentShowHint;
			}
			set
			{
				base.ParentShowHint = value;
			}
		}
		[Browsable(true)]
		public new TPopupMenu PopupMenu
		{
			get
			{
				return base.PopupMenu;
			}
			set
			{
				base.PopupMenu = value;
			}
		}
		[Browsable(true)]
		[DefaultValue((short)0)]
		public new bool ReadOnly
		{
			get
			{
				return base.ReadOnly;
			}
			set
			{
				base.ReadOnly = value;
			}
		}
		public new bool ShowHint
		{
			get
			{
				return base.ShowHint;
			}
			set
			{
				base.ShowHint = value;
			}
		}
		public new bool stored_ShowHint()
		{
			return base.stored_ShowHint();
		}
		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public new TTabOrder TabOrder
		{
			get
			{
				return base.TabOrder;
			}
			set
			{
				base.TabOrder = value;
			}
		}
		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public new bool TabStop
		{
			get
			{
				return base.TabStop;
			}
			set
			{
				base.TabStop = value;
			}
		}
		/// <summary>
		/// The edited number. Get and set go to the base, which owns any formatting, range handling
		/// and change notification.
		/// </summary>
		[Browsable(true)]
		public new double Value
		{
			get
			{
				return base.Value;
			}
			set
			{
				base.Value = value;
			}
		}
		public new bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}
		public new bool stored_Visible()
		{
			return base.stored_Visible();
		}
		/// <summary>
		/// OnValueChanged can be reached three ways: through these get_/set_ methods and through
		/// the event below. All three lead to the base class's handler.
		/// </summary>
		public new TNotifyEvent get_OnValueChanged()
		{
			return base.get_OnValueChanged();
		}
		public new void set_OnValueChanged(TNotifyEvent Value)
		{
			base.set_OnValueChanged(Value);
		}
		/// <summary>
		/// Add and remove forward to the base event, so a handler added through this type can be
		/// removed through the base type, and the other way round.
		/// </summary>
		public new event TNotifyEvent OnValueChanged
		{
			add
			{
				base.OnValueChanged += value;
			}
			remove
			{
				base.OnValueChanged -= value;
			}
		}
		/// <summary>
		/// From here to OnStartDrag, each handler property is a plain get/set pass-through to the
		/// base property of the same name.
		/// </summary>
		public new TNotifyEvent OnClick
		{
			get
			{
				return base.OnClick;
			}
			set
			{
				base.OnClick = value;
			}
		}
		/// <summary>
		/// Forwards the base class's decision on whether OnClick is written.
		/// </summary>
		public new bool stored_OnClick()
		{
			return base.stored_OnClick();
		}
		public new TNotifyEvent OnDblClick
		{
			get
			{
				return base.OnDblClick;
			}
			set
			{
				base.OnDblClick = value;
			}
		}
		public new TDragDropEvent OnDragDrop
		{
			get
			{
				return base.OnDragDrop;
			}
			set
			{
				base.OnDragDrop = value;
			}
		}
		public new TDragOverEvent OnDragOver
		{
			get
			{
				return base.OnDragOver;
			}
			set
			{
				base.OnDragOver = value;
			}
		}
		public new TEndDragEvent OnEndDrag
		{
			get
			{
				return base.OnEndDrag;
			}
			set
			{
				base.OnEndDrag = value;
			}
		}
		public new TNotifyEvent OnEnter
		{
			get
			{
				return base.OnEnter;
			}
			set
			{
				base.OnEnter = value;
			}
		}
		public new TNotifyEvent OnExit
		{
			get
			{
				return base.OnExit;
			}
			set
			{
				base.OnExit = value;
			}
		}
		public new TKeyEvent OnKeyDown
		{
			get
			{
				return base.OnKeyDown;
			}
			set
			{
				base.OnKeyDown = value;
			}
		}
		public new TKeyPressEvent OnKeyPress
		{
			get
			{
				return base.OnKeyPress;
			}
			set
			{
				base.OnKeyPress = value;
			}
		}
		public new TKeyEvent OnKeyUp
		{
			get
			{
				return base.OnKeyUp;
			}
			set
			{
				base.OnKeyUp = value;
			}
		}
		/// <summary>
		/// Reads and writes the base's OnMouseDown, so a handler assigned here is the one the base
		/// holds.
		/// </summary>
		public new TMouseEvent OnMouseDown
		{
			get
			{
				return base.OnMouseDown;
			}
			set
			{
				base.OnMouseDown = value;
			}
		}
		public new TMouseMoveEvent OnMouseMove
		{
			get
			{
				return base.OnMouseMove;
			}
			set
			{
				base.OnMouseMove = value;
			}
		}
		public new TMouseEvent OnMouseUp
		{
			get
			{
				return base.OnMouseUp;
			}
			set
			{
				base.OnMouseUp = value;
			}
		}
		public new TStartDragEvent OnStartDrag
		{
			get
			{
				return base.OnStartDrag;
			}
			set
			{
				base.OnStartDrag = value;
			}
		}
		/// <summary>
		/// Runs the unit's class constructor so its setup is complete before any edit box is
		/// created.
		/// </summary>
		static TRtDoubleEdit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(RtFloatEdit.Units.RtFloatEdit).TypeHandle);
		}
		/// <summary>
		/// Passes the owner straight to the base constructor; this class has no state of its own to
		/// set up.
		/// </summary>
		public TRtDoubleEdit(Component AOwner)
			: base(AOwner)
		{
		}
	}
}
