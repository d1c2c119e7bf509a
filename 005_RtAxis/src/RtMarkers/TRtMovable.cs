/*
 * A draggable marker control whose anchor, the hot point, is a pixel in the parent that maps to
 * data values FX and FY through optional X and Y axes (pixels stand in for values where an axis is
 * missing). Position flows both ways: setting X, Y or calling UpdatePosition turns values into
 * pixels with NumberToWorld and moves the bounds, while moving the bounds directly or by mouse
 * drag turns the new centre back into values with WorldToNumber in SetRealPoint. FSetting is
 * raised around every move the control makes itself, so the SetBounds override doesn't round-trip
 * a value through a rounded pixel. A drag runs MouseDown, then MouseMove repeatedly (clamping to
 * the parent and optionally snapping to the nearest series point), then MouseUp, which fires
 * OnMarkerMoved. Most setters record the old value on an optional undo stack first, and the state
 * round-trips through a binary stream, XML or an INI section, each writer mirrored field by field
 * by its reader.
 */
using RtGDI.Units;
using RtAxis.Units;
using RtRichLabel.Units;
using RtSeries.Units;
using RtFunctionSeries.Units;
using RtStyles.Units;
using RtStringFunctions.Units;
using RtUndoStack.Units;
using RtIO.Units;
using RtLocalize.Units;
using RtDrawing.Units;
using RtGDI;
using RtAxis;
using RtRichLabel;
using RtSeries;
using RtFunctionSeries;
using RtStyles;
using RtUndoStack;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
namespace RtMarkers
{
	[global::Borland.Delphi.TUnitNameAttribute("RtMarkers")]
	public partial class TRtMovable : TGraphicControl
	{
		/// <summary>
		/// Bit masks tested against ComponentState: FontChanged checks the loading bit, SetParent
		/// and SetName check the designing bit.
		/// </summary>
		private const int ComponentStateLoading = 1;
		private const int ComponentStateDesigning = 16;

		/// <summary>
		/// The marker's line; TRtLabelWithArrowMarker replaces it with its arrow settings.
		/// </summary>
		internal TRtSimpleLineSettings FLineSettings;
		/// <summary>
		/// Null means setters record nothing. SetParent, SetXAxis and SetYAxis adopt a stack from
		/// the graph or axis while this is null, and Notification clears it when the stack is
		/// freed.
		/// </summary>
		internal TRtUndoStack FUndoStack;
		/// <summary>
		/// The series snapped to: the only one searched while FSnapToSingleSeries is on, else the
		/// one the last search found.
		/// </summary>
		internal TRtSeries FSnappedSeries;
		/// <summary>
		/// Fill gradient and frame of the caption's background.
		/// </summary>
		internal TRtGradientSettings FCaptionBackGradient;
		/// <summary>
		/// Starts hidden (constructor); turning CaptionBackRaised or CaptionBackLowered on hides it
		/// again, and PaintBack passes its Visible to the rounded-rectangle drawing.
		/// </summary>
		internal TRtLineSettings FCaptionBackFrame;

		/// <summary>
		/// The line and the caption font are owned (Destroy frees them); line changes lay the marker
		/// out anew, and so do caption font changes that alter the text size. The caption
		/// background starts transparent without frame or gradient, so ParseCaption draws none
		/// until one is set. A drag starts with the left button alone, and the marker snaps to no
		/// point until a search finds one.
		/// </summary>
		public TRtMovable(global::System.ComponentModel.Component AOwner) : base(AOwner)
		{
			// LineChanged only flags FRecalculate and invalidates, so the layout work waits for
			// the next Paint.
			FLineSettings = new TRtSimpleLineSettings(LineChanged);
			FCaptionRec.Font = new TRtFont(Invalidate);
			// Resize requests from the font go to Modified, which forces Calculate on the next
			// Paint so ParseCaption measures the text again.
			FCaptionRec.Font.set_OnNeedsResize(Modified);
			// FontChanged detaches the marker from the parent's and desktop font, so a font set by
			// the user isn't replaced by inherited settings.
			FCaptionRec.Font.OnChange = FontChanged;
			FCaptionRec.Align = TRtContentAlignment.TopLeft;
			FCaptionBackColor = RtGDI.Units.RtGDI.ColorToARGB("Transparent");
			FCaptionBackGradient = new TRtGradientSettings(Invalidate);
			FCaptionBackFrame = new TRtLineSettings(Invalidate);
			FCaptionBackFrame.Visible = false;
			// Both values are scaled by Font.Size × 0.02 before use: with a 10 point font, 10
			// gives 10 × 10 × 0.02 = 2 pixels of padding per side (CaptionB) and a corner radius
			// of 2 (PaintBack).
			FCaptionBackSpaceToBorder = 10f;
			FCaptionBackRounding = 10f;
			FMouseDrag = true;
			FStartMoveKeys = TShiftState.ssLeft;
			// -1 means no point is snapped; SetSnappedIdx folds every negative value into -1.
			FSnappedIdx = -1;
			// Makes the first Paint run Calculate, which measures the caption and lays out the
			// bounds.
			FRecalculate = true;
			// SetAutoSize is overridden to pass true regardless of its argument, so this can't be
			// switched off.
			AutoSize = true;
		}

		internal void SetLineSettings(TRtSimpleLineSettings Value)
		{
			// The owned instance, with its LineChanged callback, stays in place; Value's settings
			// are carried into it through Assign instead of the reference being replaced.
			FLineSettings.Assign(Value);
		}
		internal bool FClipToData;
		[BrowsableAttribute(true)]
public bool ClipToData
		{
			get
			{
				bool Result = this.FClipToData;
				return Result;
			}
			set
			{
				SetClipToData(value);
			}
		}
		internal global::System.Drawing.RectangleF FClipRect;
		/// <summary>
		/// Produces the clip area in the marker's own coordinates: the graph's drawing area when
		/// ClipToData is on and the parent is a graph, else the parent's whole client area, then
		/// shifted by Left and Top. Example: a drawing area starting at X 50 with the marker at
		/// Left 120 gives a clip X of 50 − 120 = −70.
		/// </summary>
		internal void GetClipRect()
		{
			if (FClipToData && Parent is RtGraph2D.TRtGraph2D)
			{
				FClipRect = (Parent as RtGraph2D.TRtGraph2D).FDrawingArea;
			}
			else
			{
				// Needs a parent; there is no fallback when Parent is null.
				FClipRect = RtDrawing.Units.RtDrawing.TRectToRectF(((TControl)Parent).ClientRect);
			}
			FClipRect.X = (float)((double)FClipRect.X - (double)Left);
			FClipRect.Y = (float)((double)FClipRect.Y - (double)Top);
		}
		/// <summary>
		/// Modified flags a recalculation, so the clipping takes effect at the next Paint.
		/// </summary>
		internal virtual void SetClipToData(bool Value)
		{
			if (Value != FClipToData)
			{
				// The undo entry is pushed before the field changes, so it is made while the old
				// value is still in place; every setter here keeps that order.
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMarkerClipToData"), "ClipToData");
				}
				FClipToData = Value;
				Modified();
			}
		}
		/// <summary>
		/// Read on each drag move: on, DoMouseMove hands over to SearchSeriesSnap; off, it converts
		/// the hot point with SetRealPoint. The setter records no undo entry and doesn't redraw.
		/// </summary>
		internal bool FSnapToSeries;
		[BrowsableAttribute(true)]
public bool SnapToSeriesValues
		{
			get
			{
				bool Result = this.FSnapToSeries;
				return Result;
			}
			set
			{
				this.FSnapToSeries = value;
			}
		}
		[BrowsableAttribute(true)]
public bool MouseDrag
		{
			get
			{
				bool Result = this.FMouseDrag;
				return Result;
			}
			set
			{
				this.FMouseDrag = value;
			}
		}
		/// <summary>
		/// Set only by SetSnappedSeries (true for a non-null series) and cleared by Notification
		/// when that series is removed, so while it is true FSnappedSeries isn't null.
		/// </summary>
		internal bool FSnapToSingleSeries;
		/// <summary>
		/// DoMouseDown compares the whole shift state for equality: with the default ssLeft, a left
		/// click while Shift is held doesn't start a drag.
		/// </summary>
		internal TShiftState FStartMoveKeys;
		[BrowsableAttribute(true)]
public TShiftState StartMovingKeys
		{
			get
			{
				TShiftState Result = this.FStartMoveKeys;
				return Result;
			}
			set
			{
				this.FStartMoveKeys = value;
			}
		}
		/// <summary>
		/// Null makes FX a plain pixel column instead of an axis value; the same holds for FYAxis
		/// and FY.
		/// </summary>
		internal RtAxis.TRtAxis FXAxis;
		protected internal RtAxis.TRtAxis XAxis
		{
			get
			{
				RtAxis.TRtAxis Result = this.FXAxis;
				return Result;
			}
			set
			{
				SetXAxis(value);
			}
		}
		internal RtAxis.TRtAxis FYAxis;
		protected internal RtAxis.TRtAxis YAxis
		{
			get
			{
				RtAxis.TRtAxis Result = this.FYAxis;
				return Result;
			}
			set
			{
				SetYAxis(value);
			}
		}
		/// <summary>
		/// After a visibility change the marker recomputes its bounds from FX and FY, repaints the
		/// parent when the graph draws without smoothing, and is raised above its siblings.
		/// </summary>
		[Borland.Delphi.MessageMethodAttribute(45067)]
		public virtual void CMVisibleChanged(ref TMessage Msg)
		{
			base.CMVisibleChanged(ref Msg);
			UpdatePosition();
			UpdateBkOnMove();
			BringToFront();
		}
		
		/// <summary>
		/// Raised by DoMouseDown when a drag may start and dropped by DoMouseUp; DoMouseMove does
		/// nothing while it is false.
		/// </summary>
		internal bool FDragging;
		/// <summary>
		/// The X data value of the hot point in axis units, or its pixel column when there is no X
		/// axis; FY is the same for Y.
		/// </summary>
		protected internal double FX;
		protected internal double X
		{
			get
			{
				double Result = GetX();
				return Result;
			}
			set
			{
				SetX(value);
			}
		}
		protected internal double FY;
		protected internal double Y
		{
			get
			{
				double Result = GetY();
				return Result;
			}
			set
			{
				SetY(value);
			}
		}
		internal TNotifyEvent mMarkerMoving;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnMarkerMoving()
		{
			TNotifyEvent Result = this.mMarkerMoving;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMarkerMoving(TNotifyEvent Value)
		{
			this.mMarkerMoving = Value;
		}
		/// <summary>
		/// Holds a single handler: add replaces whatever was there, and remove clears it only when
		/// the same delegate is passed. OnMarkerMoved below works the same way.
		/// </summary>
		public event TNotifyEvent OnMarkerMoving
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
add
			{
				set_OnMarkerMoving(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
remove
			{
				if (object.ReferenceEquals(get_OnMarkerMoving(), value))
				{
					set_OnMarkerMoving(null);
				}
			}
		}
		internal TNotifyEvent mMarkerMoved;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnMarkerMoved()
		{
			TNotifyEvent Result = this.mMarkerMoved;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMarkerMoved(TNotifyEvent Value)
		{
			this.mMarkerMoved = Value;
		}
		/// <summary>
		/// Fired by DoMouseUp after each mouse release and by SetX and SetY after a value change.
		/// </summary>
		public event TNotifyEvent OnMarkerMoved
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
add
			{
				set_OnMarkerMoved(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
remove
			{
				if (object.ReferenceEquals(get_OnMarkerMoved(), value))
				{
					set_OnMarkerMoved(null);
				}
			}
		}
		/// <summary>
		/// FLeft, FTop, FWidth and FHeight are a snapshot of the bounds taken by SetHotDelta, used
		/// to reapply or rebuild the bounds later.
		/// </summary>
		protected internal int FLeft;
		
		protected internal int FTop;
		
		protected internal int FWidth;
		
		protected internal int FHeight;
		
		protected internal int FThick;
		
		/// <summary>
		/// Index within the snapped series of the point last found by SearchSeriesSnap; reset to -1
		/// at the start of each search.
		/// </summary>
		protected internal int FSnappedIdx;
		protected internal bool FMouseDrag;
		
		/// <summary>
		/// True while the marker moves or resizes itself; SetBounds then passes through without
		/// recomputing FX and FY, Resize skips Modified, and FontChanged keeps the parent font
		/// link.
		/// </summary>
		protected internal bool FSetting;
		
		/// <summary>
		/// Set by Modified and LineChanged, cleared by Calculate; Paint calls Calculate while it is
		/// set, and SetX and SetY take a fresh bounds snapshot while it is set.
		/// </summary>
		protected internal bool FRecalculate;
		
		/// <summary>
		/// Disposed_ turns a repeated call into a no-op; the owned line settings, caption font,
		/// gradient and frame are freed before the base destructor runs.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_)
			{
				// FreeAndNil needs a ref of type object, so the field goes through a local and is
				// written back, leaving FLineSettings null.
				object LineSettings = FLineSettings;
				Borland.Vcl.Units.SysUtils.FreeAndNil(ref LineSettings);
				FLineSettings = LineSettings as TRtSimpleLineSettings;
				FCaptionRec.Font.Free();
				FCaptionBackGradient.Free();
				FCaptionBackFrame.Free();
				base.Destroy();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// FreeNotification makes Notification run when the stack is freed, so the reference is
		/// dropped then; the line settings share the same stack so their changes are recorded too.
		/// </summary>
		protected internal virtual void SetUndoStack(TRtUndoStack Value)
		{
			if (Value != FUndoStack)
			{
				FUndoStack = Value;
				if (Value != null)
				{
					Value.FreeNotification(this);
				}
				FLineSettings.UndoStack = FUndoStack;
			}
		}
		
		/// <summary>
		/// Decides whether a caption background is drawn, then measures the caption and
		/// repositions. No background when the colour has zero alpha and neither frame nor gradient
		/// is visible. A drop shadow needs CaptionBackShadow plus either a visible gradient or a
		/// colour alpha of at least 200: a solid colour with alpha 150 draws its shadow off.
		/// </summary>
		public void ParseCaption()
		{
			if (RtGDI.Units.RtGDI.GetAlpha(FCaptionBackColor) <= 0u && !FCaptionBackFrame.Visible && !FCaptionBackGradient.Visible)
			{
				FDoBack = false;
			}
			else
			{
				FDoBack = true;
			}
			FDoDropShadow = FCaptionBackShadow;
			if (RtGDI.Units.RtGDI.GetAlpha(FCaptionBackColor) < 200u && !FCaptionBackGradient.Visible)
			{
				FDoDropShadow = false;
			}
			// CreateGraphics here is the local method below, which wraps the canvas handle, or the
			// screen when there is no parent; the Graphics only lives for the measurement.
			Graphics Gr = CreateGraphics();
			FCaptionRec.ParseForSize(Gr, this);
			Gr.Dispose();
			UpdatePosition();
		}
		
		/// <summary>
		/// Default drawing: both diagonals of the bounds in the line colour, width and dash style,
		/// giving a cross. Width − 1 and Height − 1 are the last pixel column and row.
		/// </summary>
		public virtual void PaintGr(Graphics Gr)
		{
			Pen LinePen = new Pen(System.Drawing.Color.FromArgb(FLineSettings.Color));
			LinePen.Width = FLineSettings.Width;
			LinePen.DashStyle = FLineSettings.DashStyle;
			Gr.DrawLine(LinePen, 0, 0, Width - 1, Height - 1);
			Gr.DrawLine(LinePen, 0, Height - 1, Width - 1, 0);
			LinePen.Dispose();
		}
		
		/// <summary>
		/// Rebuilds the bounds from the values. With an axis the hot point comes from
		/// NumberToWorld, without one it stays at the current centre. Example: NumberToWorld gives
		/// 203.6, which rounds to 204; a width of 20 gives a delta of 10, so Left becomes 194. The
		/// bounds change runs under FSetting so SetBounds doesn't rewrite FX and FY from the
		/// rounded pixel.
		/// </summary>
		public virtual void UpdatePosition()
		{
			SetHotDelta();
			if (FXAxis != null)
			{
				FHotPoint.X = (int)global::System.Math.Round((double)FXAxis.NumberToWorld(FX));
			}
			else
			{
				FHotPoint.X = FLeft + FHotDelta.X;
			}
			if (FYAxis != null)
			{
				FHotPoint.Y = (int)global::System.Math.Round((double)FYAxis.NumberToWorld(FY));
			}
			else
			{
				FHotPoint.Y = FTop + FHotDelta.Y;
			}
			FSetting = true;
			SetBounds(FHotPoint.X - FHotDelta.X, FHotPoint.Y - FHotDelta.Y, FWidth, FHeight);
			FSetting = false;
		}
		
		/// <summary>
		/// Snapshots the current bounds and puts the hot point at their centre by integer division:
		/// Width 21 and Height 15 give a delta of (10, 7); with Left 100 and Top 40 the hot point
		/// is (110, 47). Subclasses may override this to anchor elsewhere.
		/// </summary>
		public virtual void SetHotDelta()
		{
			FWidth = Width;
			FHeight = Height;
			FLeft = Left;
			FTop = Top;
			FHotDelta.X = FWidth / 2;
			FHotDelta.Y = FHeight / 2;
			FHotPoint.X = FLeft + FHotDelta.X;
			FHotPoint.Y = FTop + FHotDelta.Y;
		}
		
		/// <summary>
		/// The inverse of UpdatePosition: the hot point's pixels become values through
		/// WorldToNumber, or are taken as they are when an axis is missing.
		/// </summary>
		public virtual void SetRealPoint()
		{
			if (FXAxis != null)
			{
				FX = FXAxis.WorldToNumber((float)FHotPoint.X);
			}
			else
			{
				FX = FHotPoint.X;
			}
			if (FYAxis != null)
			{
				FY = FYAxis.WorldToNumber((float)FHotPoint.Y);
			}
			else
			{
				FY = FHotPoint.Y;
			}
		}
		
		/// <summary>
		/// A bounds change from outside that moves the marker applies the bounds, takes a new
		/// snapshot and hot point, then derives FX and FY from that point, so dragging it at design
		/// time or setting Left keeps the values in step. A change of size alone, or any call while
		/// FSetting is raised, passes straight to the base and leaves FX and FY alone.
		/// </summary>
		public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
		{
			if (!FSetting)
			{
				if (ALeft != Left || ATop != Top)
				{
					FSetting = true;
					base.SetBounds(ALeft, ATop, AWidth, AHeight);
					SetHotDelta();
					FHotPoint.X = FLeft + FHotDelta.X;
					FHotPoint.Y = FTop + FHotDelta.Y;
					SetRealPoint();
					base.SetBounds(FLeft, FTop, FWidth, FHeight);
					FSetting = false;
				}
				else
				{
					base.SetBounds(ALeft, ATop, AWidth, AHeight);
				}
			}
			else
			{
				base.SetBounds(ALeft, ATop, AWidth, AHeight);
			}
		}
		
		/// <summary>
		/// Runs on each caption font change; while the component is loading, or during the marker's
		/// own updates, it leaves ParentFont and DesktopFont as they are.
		/// </summary>
		internal void FontChanged(object Sender)
		{
			if (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateLoading) == 0 && !FSetting)
			{
				ParentFont = false;
				DesktopFont = false;
			}
		}
		
		/// <summary>
		/// Starts a drag only when MouseDrag is on and the shift state equals StartMovingKeys
		/// exactly. The starting X and Y go into one undo group, so a whole drag undoes in one
		/// step; a horizontal marker records only Y and a vertical one only X.
		/// </summary>
		internal virtual void DoMouseDown(TShiftState Shift, int X, int Y)
		{
			if (FMouseDrag && Shift == FStartMoveKeys)
			{
				if (FUndoStack != null)
				{
					FUndoStack.StartGroup(Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMarkerMoved"));
					if (!(this is TRtHorizontalMarker))
					{
						FUndoStack.PushProperty(this, "", "X");
					}
					if (!(this is TRtVerticalMarker))
					{
						FUndoStack.PushProperty(this, "", "Y");
					}
					FUndoStack.StopGroup();
				}
				FDragging = true;
				// Screen coordinates are used instead of the X and Y arguments, which are relative
				// to the marker and would shift as it moves under the cursor.
				FDragStart = Borland.Vcl.Units.Controls.Mouse.CursorPos;
				FDragPoint = FHotPoint;
				FDragPointStart = FDragPoint;
			}
		}
		
		/// <summary>
		/// Only at design time and only on a graph: missing axes are filled with the graph's
		/// primary axes, FX and FY are then derived from the current pixel position, and the
		/// graph's undo stack is adopted if none is set.
		/// </summary>
		protected internal override void SetParent(TWinControl AParent)
		{
			base.SetParent(AParent);
			if (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0 && AParent != null && AParent is RtGraph2D.TRtGraph2D)
			{
				bool AxisAssigned = false;
				if (FXAxis == null)
				{
					AxisAssigned = true;
					// Assigned straight to the field, so this records no undo entry and doesn't
					// call Modified the way SetXAxis would.
					FXAxis = ((RtGraph2D.TRtGraph2D)AParent).PrimaryXAxis;
				}
				if (FYAxis == null)
				{
					AxisAssigned = true;
					FYAxis = ((RtGraph2D.TRtGraph2D)AParent).PrimaryYAxis;
				}
				if (AxisAssigned)
				{
					SetRealPoint();
				}
				if (FUndoStack == null)
				{
					UndoStack = ((RtGraph2D.TRtGraph2D)AParent).UndoStack;
				}
			}
		}
		
		/// <summary>
		/// Repaints the whole parent only for a graph whose smoothing mode is None; other parents
		/// and modes are left alone.
		/// </summary>
		internal void UpdateBkOnMove()
		{
			if (Parent is RtGraph2D.TRtGraph2D && (Parent as RtGraph2D.TRtGraph2D).SmoothingMode == RtGraph2D.TRtSmoothingMode.None)
			{
				Parent.Invalidate();
			}
		}
		
		/// <summary>
		/// Moves the hot point by the cursor's travel since mouse down and clamps it to the parent.
		/// Example: a start hot point of (100, 50) and a cursor moved by (+30, −60) give (130,
		/// −10), and Y is clamped to 0. FDragPoint keeps the unclamped position, and snapping
		/// searches from it.
		/// </summary>
		internal virtual void DoMouseMove(TShiftState Shift, int X, int Y)
		{
			if (FDragging)
			{
				int DeltaX, DeltaY;
				TPoint CursorPos = Borland.Vcl.Units.Controls.Mouse.CursorPos;
				DeltaX = CursorPos.X - FDragStart.X;
				DeltaY = Borland.Vcl.Units.Controls.Mouse.CursorPos.Y - FDragStart.Y;
				FDragPoint.X = FDragPointStart.X + DeltaX;
				FDragPoint.Y = FDragPointStart.Y + DeltaY;
				FHotPoint = FDragPoint;
				if (FHotPoint.X < 0)
				{
					FHotPoint.X = 0;
				}
				else if (FHotPoint.X > Parent.Width - 1)
				{
					FHotPoint.X = Parent.Width - 1;
				}
				if (FHotPoint.Y < 0)
				{
					FHotPoint.Y = 0;
				}
				else if (FHotPoint.Y > Parent.Height - 1)
				{
					FHotPoint.Y = Parent.Height - 1;
				}
				// Snapping sets FX, FY and the hot point from the nearest series point; without it
				// the clamped pixel is converted back into values.
				if (FSnapToSeries)
				{
					SearchSeriesSnap();
				}
				else
				{
					SetRealPoint();
				}
				// The guard keeps the SetBounds override from re-deriving FX and FY from the
				// rounded pixel, so a snapped marker keeps the series' exact value.
				FSetting = true;
				SetBounds(FHotPoint.X - FHotDelta.X, FHotPoint.Y - FHotDelta.Y, Width, Height);
				FSetting = false;
				UpdateBkOnMove();
				if (mMarkerMoving != null)
				{
					mMarkerMoving(this);
				}
			}
		}
		
		/// <summary>
		/// Fires OnMarkerMoved on every mouse release over the marker, whether or not a drag took
		/// place.
		/// </summary>
		internal void DoMouseUp(TShiftState Shift, int X, int Y)
		{
			FDragging = false;
			if (mMarkerMoved != null)
			{
				mMarkerMoved(this);
			}
		}
		
		/// <summary>
		/// Ignores Value, so the control always sizes itself.
		/// </summary>
		protected internal override void SetAutoSize(bool Value)
		{
			base.SetAutoSize(true);
		}
		
		/// <summary>
		/// Only a resize coming from outside, not the marker's own SetBounds, flags a
		/// recalculation.
		/// </summary>
		protected internal override void Resize()
		{
			if (!FSetting)
			{
				Modified();
			}
			base.Resize();
		}
		
		/// <summary>
		/// Runs the deferred Calculate before drawing, so caption measurement and layout happen
		/// once per change, not once per property set.
		/// </summary>
		protected internal override void Paint()
		{
			if (FRecalculate)
			{
				Calculate();
			}
			Graphics Gr = CreateGraphics();
			PaintGr(Gr);
			Gr.Dispose();
		}
		
		/// <summary>
		/// Modified and LineChanged do the same here; both are virtual so subclasses can add work.
		/// </summary>
		protected internal virtual void Modified()
		{
			FRecalculate = true;
			Invalidate();
		}
		
		protected internal virtual void LineChanged()
		{
			FRecalculate = true;
			Invalidate();
		}
		
		/// <summary>
		/// Needs a parent for the canvas; with none the flag stays raised and Paint tries again.
		/// ParseCaption repositions the marker, and the bounds snapshot taken after it is reapplied
		/// under FSetting so FX and FY stay as they are.
		/// </summary>
		internal void Calculate()
		{
			if (Parent != null)
			{
				// Cleared first so the bounds changes below, which may lead to another paint,
				// don't start Calculate again.
				FRecalculate = false;
				ParseCaption();
				SetHotDelta();
				FSetting = true;
				SetBounds(FLeft, FTop, FWidth, FHeight);
				FSetting = false;
			}
		}
		/// <summary>
		/// Each mouse override runs its Do method before the base, so the drag state is already
		/// updated when the user's OnMouse handlers run.
		/// </summary>
		protected internal override void MouseMove(TShiftState Shift, int X, int Y)
		{
			DoMouseMove(Shift, X, Y);
			base.MouseMove(Shift, X, Y);
		}
		
		protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			DoMouseDown(Shift, X, Y);
			base.MouseDown(Button, Shift, X, Y);
		}
		
		protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			DoMouseUp(Shift, X, Y);
			base.MouseUp(Button, Shift, X, Y);
		}
		
		/// <summary>
		/// Drops references to components being removed so nothing freed is used later.
		/// </summary>
		protected internal override void Notification(global::System.ComponentModel.Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if (Operation == TOperation.opRemove)
			{
				if (object.Equals(AComponent, FXAxis))
				{
					FXAxis = null;
				}
				if (object.Equals(AComponent, FYAxis))
				{
					FYAxis = null;
				}
				// Losing the snapped series also ends single-series snapping, so SearchSeriesSnap
				// goes back to searching every related series.
				if (object.Equals(AComponent, FSnappedSeries))
				{
					FSnappedSeries = null;
					FSnapToSingleSeries = false;
				}
				if (object.Equals(AComponent, FUndoStack))
				{
					UndoStack = null;
				}
			}
		}
		
		/// <summary>
		/// At design time the caption follows the component name until the user sets a caption.
		/// </summary>
		protected internal override void SetName([In, Borland.Vcl.TComponentName] string Value)
		{
			if (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0 && !FCaptionSet)
			{
				Caption = Value;
				// SetCaption marks the caption as set; resetting the flag here keeps the caption
				// following later renames.
				FCaptionSet = false;
			}
			base.SetName(Value);
		}
		
		/// <summary>
		/// Records an undo entry on every call, even for the same series. A non-null series limits
		/// SearchSeriesSnap to that series; null returns to searching every related series.
		/// </summary>
		protected internal void SetSnappedSeries(TRtSeries Value)
		{
			if (FUndoStack != null)
			{
				FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMarkerSnappedSeries"), "SnappedSeries");
			}
			FSnapToSingleSeries = Value != null;
			FSnappedSeries = Value;
			// Snapping to a function series needs SnapToFunctions, so choosing one turns it on
			// through the property, which records its own undo entry.
			if (!FSnapToFunctions && FSnappedSeries is TRtFunctionSeries)
			{
				SnapToFunctions = true;
			}
		}
		
		/// <summary>
		/// Negative indices collapse to -1: −5 is stored as −1. The snapped series is told of the
		/// change only while snapping is on.
		/// </summary>
		protected internal void SetSnappedIdx(int Value)
		{
			if (Value < 0)
			{
				Value = -1;
			}
			if (FSnappedIdx != Value)
			{
				FSnappedIdx = Value;
				if (SnappedSeries != null && FSnapToSeries)
				{
					SnappedSeries.RangesModified();
				}
			}
		}
		
		/// <summary>
		/// Converts the value to a pixel and moves only Left, under FSetting so SetBounds doesn't
		/// turn the pixel back into a value. Example with no axis: 152.5 rounds to even, giving
		/// 152; with a half width of 10, Left becomes 142. OnMarkerMoved fires and a recalculation
		/// is flagged.
		/// </summary>
		protected internal virtual void SetX(double Value)
		{
			if (FX != Value)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMarkerX"), "X");
				}
				FX = Value;
				// While a recalculation is pending the stored width may be stale, so the half
				// width is measured afresh before the new Left is computed.
				if (FRecalculate)
				{
					SetHotDelta();
				}
				if (FXAxis != null)
				{
					FHotPoint.X = (int)global::System.Math.Round((double)FXAxis.NumberToWorld(Value));
				}
				else
				{
					FHotPoint.X = (int)global::System.Math.Round(Value);
				}
				FSetting = true;
				Left = FHotPoint.X - FHotDelta.X;
				FSetting = false;
				if (mMarkerMoved != null)
				{
					mMarkerMoved(this);
				}
				Modified();
			}
		}
		
		/// <summary>
		/// Same steps as SetX on the Y axis, moving only Top.
		/// </summary>
		protected internal virtual void SetY(double Value)
		{
			if (FY != Value)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMarkerY"), "Y");
				}
				FY = Value;
				if (FRecalculate)
				{
					SetHotDelta();
				}
				if (FYAxis != null)
				{
					FHotPoint.Y = (int)global::System.Math.Round((double)FYAxis.NumberToWorld(Value));
				}
				else
				{
					FHotPoint.Y = (int)global::System.Math.Round(Value);
				}
				FSetting = true;
				Top = FHotPoint.Y - FHotDelta.Y;
				FSetting = false;
				if (mMarkerMoved != null)
				{
					mMarkerMoved(this);
				}
				Modified();
			}
		}
		
		protected internal double GetX()
		{
			double Result = this.FX;
			return Result;
		}
		
		protected internal double GetY()
		{
			double Result = this.FY;
			return Result;
		}
		
		/// <summary>
		/// Writes a Properties child, the line settings, a Caption child, the font, and the
		/// background gradient and frame. The line, font, gradient and frame nodes go under Node
		/// itself, not under Child, which is where ReadFrom(IXMLNode) reads them.
		/// </summary>
		protected internal virtual void WriteToInner(IXMLNode Node)
		{
			Node.SetAttribute("Name", RtIO.Units.RtIO.GetComponentRef(this));
			IXMLNode Child = Node.AddChild("Properties", -1);
			Child.SetAttribute("Visible", Visible);
			Child.SetAttribute("Hint", Hint);
			Child.SetAttribute("ParentShowHint", ParentShowHint);
			Child.SetAttribute("ShowHint", ShowHint);
			Child.SetAttribute("ClipToData", FClipToData);
			Child.SetAttribute("MouseDrag", FMouseDrag);
			Child.SetAttribute("StartMovingKeys", RtStringFunctions.Units.RtStringFunctions.ShiftStateToStr(FStartMoveKeys));
			Child.SetAttribute("SnappedSeries", RtIO.Units.RtIO.GetComponentRef(FSnappedSeries));
			Child.SetAttribute("SnappedIdx", Borland.Vcl.Units.SysUtils.IntToStr(SnappedIdx));
			Child.SetAttribute("ForeColor", RtGDI.Units.RtGDI.ARGBToString(FCaptionRec.Font.FillColor, false));
			RtIO.Units.RtIO.ToNode(Node, FLineSettings);
			Child = Node.AddChild("Caption", -1);
			Child.SetText(Caption);
			Child.SetAttribute("Visible", FCaptionVisible);
			Child.SetAttribute("Vertical", FCaptionVertical);
			Child.SetAttribute("DeltaX", FCaptionDeltaX);
			Child.SetAttribute("DeltaY", FCaptionDeltaY);
			// Label-with-arrow and crosshair markers don't store the caption position; every
			// reader skips it for the same types, so the condition must stay identical in all of
			// them.
			if (!(this is TRtLabelWithArrowMarker) && !(this is TRtCrossHair))
			{
				Child.SetAttribute("Position", (byte)CaptionPosition);
			}
			RtIO.Units.RtIO.ToNode(Node, Font);
			Child.SetAttribute("BackColor", RtGDI.Units.RtGDI.ARGBToString(FCaptionBackColor, false));
			RtIO.Units.RtIO.ToNode(Node, FCaptionBackGradient, "Gradient");
			RtIO.Units.RtIO.ToNode(Node, FCaptionBackFrame, "Line");
			Child.SetAttribute("BackRaised", FCaptionBackRaised);
			Child.SetAttribute("BackLowered", FCaptionBackLowered);
			Child.SetAttribute("BackShadow", FCaptionBackShadow);
			Child.SetAttribute("BackSpaceToBorder", FCaptionBackSpaceToBorder);
			Child.SetAttribute("BackRounding", FCaptionBackRounding);
		}
		
		/// <summary>
		/// Setting an axis also adopts that axis's undo stack if the marker has none; the stack is
		/// adopted after the undo push, so the axis change itself isn't recorded on it.
		/// </summary>
		internal void SetXAxis(TRtAxis Value)
		{
			if (FXAxis != Value)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMarkerXAxis"), "XAxis");
				}
				FXAxis = Value;
				Modified();
				if (FUndoStack == null && FXAxis != null)
				{
					UndoStack = FXAxis.UndoStack;
				}
			}
		}
		
		internal void SetYAxis(TRtAxis Value)
		{
			if (FYAxis != Value)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMarkerYAxis"), "YAxis");
				}
				FYAxis = Value;
				Modified();
				if (FUndoStack == null && FYAxis != null)
				{
					UndoStack = FYAxis.UndoStack;
				}
			}
		}
		
		/// <summary>
		/// Picks the search by which axes are set: both axes search by 2D distance with
		/// NearestPoint, only X by column with NearestX, only Y by row with NearestY, and neither
		/// just converts the pixel. Single-series mode queries FSnappedSeries alone; otherwise
		/// every series related to the X axis (or to the Y axis when only it exists) is queried and
		/// the smallest distance wins.
		/// </summary>
		internal void SearchSeriesSnap()
		{
			TList RelatedSeries;
			TRtNearestPointResult Nearest;
			float MinDistance = float.MaxValue;
			// If no series yields a point, the index stays -1, FX and FY keep their earlier
			// values, and the hot point stays at the clamped cursor position.
			FSnappedIdx = -1;
			if (FXAxis != null && FYAxis != null)
			{
				if (FSnapToSingleSeries)
				{
					// FSnappedSeries isn't null here, because FSnapToSingleSeries is only true
					// while a series is assigned.
					Nearest = FSnappedSeries.NearestPoint(FDragPoint);
					if (Nearest.Found)
					{
						FSnappedIdx = Nearest.Index;
						FX = Nearest.X;
						FY = Nearest.Y;
						// The values come exactly from the series point, while the hot point is
						// its pixel position rounded to integers.
						FHotPoint.X = (int)global::System.Math.Round((double)Nearest.ThePoint.X);
						FHotPoint.Y = (int)global::System.Math.Round((double)Nearest.ThePoint.Y);
					}
				}
				else
				{
					// The snapped series is cleared before the loop and set to the winner, so
					// after a search it names the series that supplied the point, or null.
					RelatedSeries = FXAxis.FRelatedSeries;
					FSnappedSeries = null;
					for (int I = 0; I <= RelatedSeries.Count - 1; I++)
					{
						TRtSeries Series = RelatedSeries[I] as TRtSeries;
						// Function series are skipped unless SnapToFunctions is on.
						if (FSnapToFunctions || !(Series is TRtFunctionSeries))
						{
							Nearest = Series.NearestPoint(FDragPoint);
							// A strict less-than keeps the first series on a tie in distance, so
							// list order breaks ties.
							if (Nearest.Found && Nearest.Distance < MinDistance)
							{
								FSnappedSeries = Series;
								MinDistance = Nearest.Distance;
								FSnappedIdx = Nearest.Index;
								FX = Nearest.X;
								FY = Nearest.Y;
								FHotPoint.X = (int)global::System.Math.Round((double)Nearest.ThePoint.X);
								FHotPoint.Y = (int)global::System.Math.Round((double)Nearest.ThePoint.Y);
							}
						}
					}
				}
			}
			else if (FXAxis != null)
			{
				// With only an X axis the search matches the drag column alone, leaving Y to the
				// series point found.
				if (FSnapToSingleSeries)
				{
					Nearest = FSnappedSeries.NearestX(FDragPoint.X);
					if (Nearest.Found)
					{
						FSnappedIdx = Nearest.Index;
						FX = Nearest.X;
						FY = Nearest.Y;
						FHotPoint.X = (int)global::System.Math.Round((double)Nearest.ThePoint.X);
						FHotPoint.Y = (int)global::System.Math.Round((double)Nearest.ThePoint.Y);
					}
				}
				else
				{
					RelatedSeries = FXAxis.FRelatedSeries;
					FSnappedSeries = null;
					for (int I = 0; I <= RelatedSeries.Count - 1; I++)
					{
						TRtSeries Series = RelatedSeries[I] as TRtSeries;
						if (FSnapToFunctions || !(Series is TRtFunctionSeries))
						{
							Nearest = Series.NearestX(FDragPoint.X);
							if (Nearest.Found && Nearest.Distance < MinDistance)
							{
								FSnappedSeries = Series;
								MinDistance = Nearest.Distance;
								FSnappedIdx = Nearest.Index;
								FX = Nearest.X;
								FY = Nearest.Y;
								FHotPoint.X = (int)global::System.Math.Round((double)Nearest.ThePoint.X);
								FHotPoint.Y = (int)global::System.Math.Round((double)Nearest.ThePoint.Y);
							}
						}
					}
				}
			}
			else if (FYAxis != null)
			{
				// With only a Y axis the search matches the drag row alone, and the candidates
				// come from the Y axis's related series.
				if (FSnapToSingleSeries)
				{
					Nearest = FSnappedSeries.NearestY(FDragPoint.Y);
					if (Nearest.Found)
					{
						FSnappedIdx = Nearest.Index;
						FX = Nearest.X;
						FY = Nearest.Y;
						FHotPoint.X = (int)global::System.Math.Round((double)Nearest.ThePoint.X);
						FHotPoint.Y = (int)global::System.Math.Round((double)Nearest.ThePoint.Y);
					}
				}
				else
				{
					RelatedSeries = FYAxis.FRelatedSeries;
					FSnappedSeries = null;
					for (int I = 0; I <= RelatedSeries.Count - 1; I++)
					{
						TRtSeries Series = RelatedSeries[I] as TRtSeries;
						if (FSnapToFunctions || !(Series is TRtFunctionSeries))
						{
							Nearest = Series.NearestY(FDragPoint.Y);
							if (Nearest.Found && Nearest.Distance < MinDistance)
							{
								FSnappedSeries = Series;
								MinDistance = Nearest.Distance;
								FSnappedIdx = Nearest.Index;
								FX = Nearest.X;
								FY = Nearest.Y;
								FHotPoint.X = (int)global::System.Math.Round((double)Nearest.ThePoint.X);
								FHotPoint.Y = (int)global::System.Math.Round((double)Nearest.ThePoint.Y);
							}
						}
					}
				}
			}
			else
			{
				// Without axes there is nothing to snap to, so the clamped pixel becomes the value
				// directly.
				SetRealPoint();
			}
		}
		
		/// <summary>
		/// Gives a Graphics on the control's canvas when it has a parent, and a screen Graphics
		/// otherwise, so ParseCaption can measure text before the marker is placed.
		/// </summary>
		internal Graphics CreateGraphics()
		{
			uint DC;
			if (Parent != null)
			{
				DC = Canvas.Handle;
			}
			else
			{
				return Graphics.FromHwnd(global::System.IntPtr.Zero);
			}
			Graphics Result = Graphics.FromHdc((global::System.IntPtr)(int)DC);
			return Result;
		}
		
		[BrowsableAttribute(false)]
public TRtSimpleLineSettings Line
		{
			get
			{
				TRtSimpleLineSettings Result = FLineSettings;
				return Result;
			}
			set
			{
				SetLineSettings(value);
			}
		}
		[BrowsableAttribute(false)]
public TRtUndoStack UndoStack
		{
			get
			{
				TRtUndoStack Result = this.FUndoStack;
				return Result;
			}
			set
			{
				SetUndoStack(value);
			}
		}

		/// <summary>
		/// fmCreate creates the file or overwrites an existing one; the stream is freed even when
		/// writing throws.
		/// </summary>
		public void WriteTo(string FileName)
		{
			TStream Stream = new TFileStream(FileName, Borland.Vcl.Units.Classes.fmCreate);
			try
			{
				WriteTo(Stream);
			}
			finally
			{
				Stream.Free();
			}
		}
		
		/// <summary>
		/// Opened read-only and denying other writers while reading; the stream is freed in the
		/// finally block.
		/// </summary>
		public void ReadFrom(string FileName)
		{
			TStream Stream = new TFileStream(FileName, Borland.Vcl.Units.SysUtils.fmOpenRead | Borland.Vcl.Units.SysUtils.fmShareDenyWrite);
			try
			{
				ReadFrom(Stream);
			}
			finally
			{
				Stream.Free();
			}
		}
		
		/// <summary>
		/// Binary layout in order: type name, component name, flags as single bytes, the shift
		/// state as one byte, the snapped series name, the fore colour, the line settings, and then
		/// blocks each introduced by a true flag (caption, snapped index, background), with a false
		/// flag at the end. ReadFrom(TStream) reads back in the same order, so both must change
		/// together.
		/// </summary>
		public virtual void WriteTo(TStream Stream)
		{
			RtIO.Units.RtIO.StringToStream(Stream, GetType().Name);
			RtIO.Units.RtIO.StringToStream(Stream, RtIO.Units.RtIO.GetComponentRef(this));
			Stream.Write(Visible, 1);
			RtIO.Units.RtIO.StringToStream(Stream, Hint);
			Stream.Write(ParentShowHint, 1);
			Stream.Write(ShowHint, 1);
			Stream.Write(FClipToData, 1);
			Stream.Write(FMouseDrag, 1);
			Stream.Write((byte)(int)FStartMoveKeys, 1);
			RtIO.Units.RtIO.StringToStream(Stream, RtIO.Units.RtIO.GetComponentRef(FSnappedSeries));
			Stream.Write((long)FCaptionRec.Font.FillColor, 4);
			RtIO.Units.RtIO.ToStream(Stream, FLineSettings);
			// This true flag is the HasCaption byte that ReadFrom tests before the caption block.
			bool Flag = true;
			Stream.Write(Flag, 1);
			RtIO.Units.RtIO.ToStream(Stream, Font);
			RtIO.Units.RtIO.EncodeToStream(Stream, Caption);
			Stream.Write(FCaptionVisible, 1);
			Stream.Write(FCaptionVertical, 1);
			Stream.Write(FCaptionDeltaX, 4);
			Stream.Write(FCaptionDeltaY, 4);
			if (!(this is TRtLabelWithArrowMarker) && !(this is TRtCrossHair))
			{
				Stream.Write((byte)FCaptionRec.Align, 1);
			}
			Flag = true;
			Stream.Write(Flag, 1);
			// Read back straight into the field, bypassing SetSnappedIdx and its normalization.
			Stream.Write(FSnappedIdx, 4);
			Flag = true;
			Stream.Write(Flag, 1);
			Stream.Write((long)FCaptionBackColor, 4);
			RtIO.Units.RtIO.ToStream(Stream, FCaptionBackGradient);
			RtIO.Units.RtIO.ToStream(Stream, FCaptionBackFrame);
			Stream.Write(FCaptionBackRaised, 1);
			Stream.Write(FCaptionBackLowered, 1);
			Stream.Write(FCaptionBackShadow, 1);
			Stream.Write(FCaptionBackSpaceToBorder, 4);
			Stream.Write(FCaptionBackRounding, 4);
			// Closing flag; ReadFrom consumes it as the last byte of the background block.
			Flag = false;
			Stream.Write(Flag, 1);
		}
		
		/// <summary>
		/// Must consume bytes in exactly the order WriteTo(TStream) produced them. Values go
		/// through the property setters, so with an undo stack attached each changed property is
		/// recorded.
		/// </summary>
		public virtual void ReadFrom(TStream Stream)
		{
			bool BoolValue = default(bool);
			// The first two strings are the type name and the component name; they are read only
			// to move past them.
			string Text = RtIO.Units.RtIO.StringFromStream(Stream);
			Text = RtIO.Units.RtIO.StringFromStream(Stream);
			Stream.Read(ref BoolValue, 1);
			Visible = BoolValue;
			Hint = RtIO.Units.RtIO.StringFromStream(Stream);
			Stream.Read(ref BoolValue, 1);
			ParentShowHint = BoolValue;
			Stream.Read(ref BoolValue, 1);
			ShowHint = BoolValue;
			Stream.Read(ref BoolValue, 1);
			ClipToData = BoolValue;
			Stream.Read(ref BoolValue, 1);
			MouseDrag = BoolValue;
			int IntValue = default(int), Delta = default(int);
			byte ByteValue = default(byte);
			Stream.Read(ref ByteValue, 1);
			StartMovingKeys = (TShiftState)(int)ByteValue;
			Text = RtIO.Units.RtIO.StringFromStream(Stream);
			// A found component that isn't a series becomes null through the as cast, and the
			// setter then turns single-series snapping off.
			SnappedSeries = RtIO.Units.RtIO.GetComponentFromRef(Text) as TRtSeries;
			Stream.Read(ref IntValue, 4);
			ForeColor = IntValue;
			RtIO.Units.RtIO.FromStream(Stream, FLineSettings);
			bool HasCaption = default(bool);
			// False skips every caption and background field, leaving those settings as they are.
			Stream.Read(ref HasCaption, 1);
			float FloatValue = default(float);
			if (HasCaption)
			{
				RtIO.Units.RtIO.FromStream(Stream, Font);
				Text = RtIO.Units.RtIO.StringFromStream(Stream);
				Borland.Delphi.AnsiString Encoded;
				Encoded.Data = global::System.Text.Encoding.Default.GetBytes(Text ?? "");
				Caption = RtIO.Units.RtIO.DecodeFomIni(Encoded);
				Stream.Read(ref BoolValue, 1);
				CaptionVisible = BoolValue;
				Stream.Read(ref BoolValue, 1);
				CaptionVertical = BoolValue;
				Stream.Read(ref Delta, 4);
				CaptionDeltaX = Delta;
				Stream.Read(ref Delta, 4);
				CaptionDeltaY = Delta;
				if (!(this is TRtLabelWithArrowMarker) && !(this is TRtCrossHair))
				{
					Stream.Read(ref ByteValue, 1);
					CaptionPosition = (TRtContentAlignment)ByteValue;
				}
				Stream.Read(ref BoolValue, 1);
				if (BoolValue)
				{
					Stream.Read(ref FSnappedIdx, 4);
				}
				Stream.Read(ref BoolValue, 1);
				if (BoolValue)
				{
					Stream.Read(ref IntValue, 4);
					CaptionBackColor = IntValue;
					RtIO.Units.RtIO.FromStream(Stream, FCaptionBackGradient);
					RtIO.Units.RtIO.FromStream(Stream, FCaptionBackFrame);
					Stream.Read(ref BoolValue, 1);
					CaptionBackRaised = BoolValue;
					Stream.Read(ref BoolValue, 1);
					CaptionBackLowered = BoolValue;
					Stream.Read(ref BoolValue, 1);
					CaptionBackShadow = BoolValue;
					Stream.Read(ref FloatValue, 4);
					CaptionBackSpaceToBorder = FloatValue;
					Stream.Read(ref FloatValue, 4);
					CaptionBackRounding = FloatValue;
					// Consumes the closing flag byte that WriteTo ends with.
					Stream.Read(ref BoolValue, 1);
				}
			}
		}
		
		/// <summary>
		/// The element is named after the runtime type, so each subclass gets its own element name.
		/// </summary>
		public void WriteTo(IXMLNode Node)
		{
			IXMLNode Child = Node.AddChild(GetType().Name, -1);
			WriteToInner(Child);
		}
		
		/// <summary>
		/// Expects the type-named element that WriteTo(IXMLNode) created, the one holding the
		/// Properties and Caption children, not the node passed to WriteTo.
		/// </summary>
		public virtual void ReadFrom(IXMLNode Node)
		{
			IXMLNode Child = Node.GetChildNodes().GetNode("Properties");
			Visible = global::System.Convert.ToBoolean(Child.GetAttribute("Visible"));
			Hint = global::System.Convert.ToString(Child.GetAttribute("Hint"));
			ParentShowHint = global::System.Convert.ToBoolean(Child.GetAttribute("ParentShowHint"));
			ShowHint = global::System.Convert.ToBoolean(Child.GetAttribute("ShowHint"));
			ClipToData = global::System.Convert.ToBoolean(Child.GetAttribute("ClipToData"));
			MouseDrag = global::System.Convert.ToBoolean(Child.GetAttribute("MouseDrag"));
			StartMovingKeys = RtStringFunctions.Units.RtStringFunctions.StrToShiftState(global::System.Convert.ToString(Child.GetAttribute("StartMovingKeys")));
			SnappedSeries = RtIO.Units.RtIO.GetComponentFromRef(global::System.Convert.ToString(Child.GetAttribute("SnappedSeries"))) as TRtSeries;
			ForeColor = RtGDI.Units.RtGDI.ColorToARGB(global::System.Convert.ToString(Child.GetAttribute("ForeColor")));
			// Line settings and font are read from Node, matching where WriteToInner put them.
			RtIO.Units.RtIO.FromNode(Node, FLineSettings);
			Child = Node.GetChildNodes().GetNode("Caption");
			Caption = Child.GetText();
			CaptionVisible = global::System.Convert.ToBoolean(Child.GetAttribute("Visible"));
			CaptionVertical = global::System.Convert.ToBoolean(Child.GetAttribute("Vertical"));
			CaptionDeltaX = global::System.Convert.ToInt32(Child.GetAttribute("DeltaX"));
			CaptionDeltaY = global::System.Convert.ToInt32(Child.GetAttribute("DeltaY"));
			if (!(this is TRtLabelWithArrowMarker) && !(this is TRtCrossHair))
			{
				CaptionPosition = (TRtContentAlignment)global::System.Convert.ToByte(Child.GetAttribute("Position"));
			}
			RtIO.Units.RtIO.FromNode(Node, Font);
			CaptionBackColor = RtGDI.Units.RtGDI.ColorToARGB(global::System.Convert.ToString(Child.GetAttribute("BackColor")));
			RtIO.Units.RtIO.FromNode(Node, CaptionBackGradient, "Gradient");
			RtIO.Units.RtIO.FromNode(Node, CaptionBackFrame, "Line");
			CaptionBackRaised = global::System.Convert.ToBoolean(Child.GetAttribute("BackRaised"));
			CaptionBackLowered = global::System.Convert.ToBoolean(Child.GetAttribute("BackLowered"));
			CaptionBackShadow = global::System.Convert.ToBoolean(Child.GetAttribute("BackShadow"));
			CaptionBackSpaceToBorder = global::System.Convert.ToSingle(Child.GetAttribute("BackSpaceToBorder"));
			CaptionBackRounding = global::System.Convert.ToSingle(Child.GetAttribute("BackRounding"));
		}
		
		/// <summary>
		/// Stores flat keys in one section, grouped by dotted prefixes; the two background size
		/// keys use the CaptionBack prefix, and ReadFrom uses the same spelling.
		/// </summary>
		public virtual void WriteTo(TCustomIniFile Ini, string Section)
		{
			Ini.WriteString(Section, "Type", GetType().Name);
			Ini.WriteString(Section, "Name", RtIO.Units.RtIO.GetComponentRef(this));
			Ini.WriteBool(Section, "Visible", Visible);
			Ini.WriteString(Section, "Hint", Hint);
			Ini.WriteBool(Section, "ParentShowHint", ParentShowHint);
			Ini.WriteBool(Section, "ShowHint", ShowHint);
			Ini.WriteBool(Section, "ClipToData", FClipToData);
			Ini.WriteBool(Section, "MouseDrag", FMouseDrag);
			Ini.WriteInteger(Section, "StartMovingKeys", RtStringFunctions.Units.RtStringFunctions.ShiftStateToInt(FStartMoveKeys));
			Ini.WriteString(Section, "SnappedSeries", RtIO.Units.RtIO.GetComponentRef(FSnappedSeries));
			Ini.WriteString(Section, "ForeColor", RtGDI.Units.RtGDI.ARGBToString(FCaptionRec.Font.FillColor, false));
			RtIO.Units.RtIO.ToIni(Ini, Section, "Line", FLineSettings);
			Ini.WriteString(Section, "Caption", RtIO.Units.RtIO.EncodeForIni(Caption));
			Ini.WriteBool(Section, "Caption.Visible", FCaptionVisible);
			Ini.WriteBool(Section, "Caption.Vertical", FCaptionVertical);
			Ini.WriteInteger(Section, "Caption.DeltaX", FCaptionDeltaX);
			Ini.WriteInteger(Section, "Caption.DeltaY", FCaptionDeltaY);
			if (!(this is TRtLabelWithArrowMarker) && !(this is TRtCrossHair))
			{
				Ini.WriteInteger(Section, "Caption.Position", (int)(byte)CaptionPosition);
			}
			RtIO.Units.RtIO.ToIni(Ini, Section, "Font", Font);
			Ini.WriteString(Section, "Caption.BackColor", RtGDI.Units.RtGDI.ARGBToString(FCaptionBackColor, false));
			RtIO.Units.RtIO.ToIni(Ini, Section, "Caption.BackGradient", FCaptionBackGradient);
			RtIO.Units.RtIO.ToIni(Ini, Section, "Caption.BackFrame", FCaptionBackFrame);
			Ini.WriteBool(Section, "Caption.BackRaised", FCaptionBackRaised);
			Ini.WriteBool(Section, "Caption.BackLowered", FCaptionBackLowered);
			Ini.WriteBool(Section, "Caption.BackShadow", FCaptionBackShadow);
			// Floats are written as doubles and narrowed back to float on reading.
			Ini.WriteFloat(Section, "CaptionBack.SpaceToBorder", (double)FCaptionBackSpaceToBorder);
			Ini.WriteFloat(Section, "CaptionBack.Rounding", (double)FCaptionBackRounding);
		}

		/// <summary>
		/// Scalar reads other than SnappedSeries pass the current value as the default, so a
		/// missing key keeps the property as it is.
		/// </summary>
		public virtual void ReadFrom(TCustomIniFile Ini, string Section)
		{
			Visible = Ini.ReadBool(Section, "Visible", Visible);
			Hint = Ini.ReadString(Section, "Hint", Hint);
			ParentShowHint = Ini.ReadBool(Section, "ParentShowHint", ParentShowHint);
			ShowHint = Ini.ReadBool(Section, "ShowHint", ShowHint);
			ClipToData = Ini.ReadBool(Section, "ClipToData", FClipToData);
			MouseDrag = Ini.ReadBool(Section, "MouseDrag", FMouseDrag);
			StartMovingKeys = RtStringFunctions.Units.RtStringFunctions.IntToShiftState(Ini.ReadInteger(Section, "StartMovingKeys", RtStringFunctions.Units.RtStringFunctions.ShiftStateToInt(FStartMoveKeys)));
			SnappedSeries = RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section, "SnappedSeries", "")) as TRtSeries;
			ForeColor = RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section, "ForeColor", RtGDI.Units.RtGDI.ARGBToString(FCaptionRec.Font.FillColor, false)));
			RtIO.Units.RtIO.FromIni(Ini, Section, "Line", FLineSettings);
			Borland.Delphi.AnsiString Encoded;
			// The default is the current caption in encoded form, so a missing key passes through
			// the same decoding as a stored value.
			Encoded.Data = global::System.Text.Encoding.Default.GetBytes(Ini.ReadString(Section, "Caption", RtIO.Units.RtIO.EncodeForIni(Caption)) ?? "");
			Caption = RtIO.Units.RtIO.DecodeFomIni(Encoded);
			CaptionVisible = Ini.ReadBool(Section, "Caption.Visible", FCaptionVisible);
			CaptionVertical = Ini.ReadBool(Section, "Caption.Vertical", FCaptionVertical);
			CaptionDeltaX = Ini.ReadInteger(Section, "Caption.DeltaX", FCaptionDeltaX);
			CaptionDeltaY = Ini.ReadInteger(Section, "Caption.DeltaY", FCaptionDeltaY);
			if (!(this is TRtLabelWithArrowMarker) && !(this is TRtCrossHair))
			{
				CaptionPosition = (TRtContentAlignment)(byte)Ini.ReadInteger(Section, "Caption.Position", (int)(byte)CaptionPosition);
			}
			RtIO.Units.RtIO.FromIni(Ini, Section, "Font", Font);
			CaptionBackColor = RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section, "Caption.BackColor", RtGDI.Units.RtGDI.ARGBToString(FCaptionBackColor, false)));
			RtIO.Units.RtIO.FromIni(Ini, Section, "Caption.BackGradient", CaptionBackGradient);
			RtIO.Units.RtIO.FromIni(Ini, Section, "Caption.BackFrame", CaptionBackFrame);
			CaptionBackRaised = Ini.ReadBool(Section, "Caption.BackRaised", FCaptionBackRaised);
			CaptionBackLowered = Ini.ReadBool(Section, "Caption.BackLowered", FCaptionBackLowered);
			CaptionBackShadow = Ini.ReadBool(Section, "Caption.BackShadow", FCaptionBackShadow);
			CaptionBackSpaceToBorder = (float)Ini.ReadFloat(Section, "CaptionBack.SpaceToBorder", (double)FCaptionBackSpaceToBorder);
			CaptionBackRounding = (float)Ini.ReadFloat(Section, "CaptionBack.Rounding", (double)FCaptionBackRounding);
		}
		
		[BrowsableAttribute(false)]
public TRtSeries SnappedSeries
		{
			get
			{
				TRtSeries Result = FSnappedSeries;
				return Result;
			}
			set
			{
				SetSnappedSeries(value);
			}
		}
		[BrowsableAttribute(false)]
public int SnappedIdx
		{
			get
			{
				int Result = this.FSnappedIdx;
				return Result;
			}
			set
			{
				SetSnappedIdx(value);
			}
		}
		[return: TRtRichCaption]
		internal string GetCaption()
		{
			string Result = FCaptionRec.Caption;
			return Result;
		}
		
		/// <summary>
		/// Null and empty count as equal when comparing. The comparison runs before trimming, so a
		/// value differing only in trailing spaces still counts as a change, is stored trimmed, and
		/// triggers a new measurement.
		/// </summary>
		internal void SetCaption([TRtRichCaption] string Value)
		{
			if ((Value ?? "") != (FCaptionRec.Caption ?? ""))
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMarkerCaption"), "Caption");
				}
				FCaptionRec.Caption = Borland.Vcl.Units.SysUtils.TrimRight(Value);
				// Marks the caption as chosen by the user, which stops SetName copying the
				// component name into it.
				FCaptionSet = true;
				ParseCaption();
				Invalidate();
			}
		}
		
		[BrowsableAttribute(true)]
[TRtRichCaption]
public string Caption
		{
			[return: TRtRichCaption]
get
			{
				string Result = GetCaption();
				return Result;
			}
			[param: TRtRichCaption]
set
			{
				SetCaption(value);
			}
		}
		internal bool FCaptionVisible;
		[BrowsableAttribute(true)]
public bool CaptionVisible
		{
			get
			{
				bool Result = this.FCaptionVisible;
				return Result;
			}
			set
			{
				SetCaptionVisible(value);
			}
		}
		internal void SetCaptionVisible(bool Value)
		{
			if (FCaptionVisible != Value)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMarkerCaptionVisible"), "CaptionVisible");
				}
				FCaptionVisible = Value;
				// With an empty caption there is nothing to lay out, so the position is left
				// alone.
				if (!string.IsNullOrEmpty(Caption))
				{
					UpdatePosition();
				}
			}
		}
		internal bool FCaptionVertical;
		[BrowsableAttribute(true)]
public bool CaptionVertical
		{
			get
			{
				bool Result = this.FCaptionVertical;
				return Result;
			}
			set
			{
				SetCaptionVertical(value);
			}
		}
		internal virtual void SetCaptionVertical(bool Value)
		{
			if (FCaptionVertical != Value)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMarkerCaptionVertical"), "CaptionVertical");
				}
				FCaptionVertical = Value;
				if (FCaptionVertical)
				{
					// The caption rotates a quarter turn; ParseCaption measures the rotated text
					// on the next layout.
					FCaptionRec.Angle = 90f;
				}
				else
				{
					FCaptionRec.Angle = 0f;
				}
				if (!string.IsNullOrEmpty(Caption))
				{
					UpdatePosition();
				}
			}
		}
		internal int FCaptionDeltaX;
		[BrowsableAttribute(true)]
public int CaptionDeltaX
		{
			get
			{
				int Result = this.FCaptionDeltaX;
				return Result;
			}
			set
			{
				SetCaptionDeltaX(value);
			}
		}
		/// <summary>
		/// The offset is stored and the marker repositioned at once; CaptionDeltaY works the same
		/// way.
		/// </summary>
		internal void SetCaptionDeltaX(int Value)
		{
			if (FCaptionDeltaX != Value)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMarkerCaptionDeltaX"), "CaptionDeltaX");
				}
				FCaptionDeltaX = Value;
				UpdatePosition();
			}
		}
		
		internal int FCaptionDeltaY;
		[BrowsableAttribute(true)]
public int CaptionDeltaY
		{
			get
			{
				int Result = this.FCaptionDeltaY;
				return Result;
			}
			set
			{
				SetCaptionDeltaY(value);
			}
		}
		internal void SetCaptionDeltaY(int Value)
		{
			if (FCaptionDeltaY != Value)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMarkerCaptionDeltaY"), "CaptionDeltaY");
				}
				FCaptionDeltaY = Value;
				UpdatePosition();
			}
		}
		
		internal TRtContentAlignment FCaptionPosition;
		protected internal TRtContentAlignment CaptionPosition
		{
			get
			{
				TRtContentAlignment Result = FCaptionPosition;
				return Result;
			}
			set
			{
				SetCaptionPosition(value);
			}
		}
		/// <summary>
		/// Compares through the property getter; this is not part of the public surface and isn't
		/// persisted for label-with-arrow or crosshair markers.
		/// </summary>
		internal void SetCaptionPosition(TRtContentAlignment Value)
		{
			if (CaptionPosition != Value)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMarkersCaptionPosition"), "CaptionPosition");
				}
				FCaptionPosition = Value;
				UpdatePosition();
			}
		}
		/// <summary>
		/// The font is streamed only when the marker doesn't take its parent's font.
		/// </summary>
		public bool stored_Font()
		{
			bool Result = GetStoreFont();
			return Result;
		}
		
		[BrowsableAttribute(true)]
public new TPopupMenu PopupMenu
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
		[DefaultValueAttribute((short)(-1))]
[BrowsableAttribute(true)]
public new bool ParentFont
		{
			get
			{
				bool Result = base.ParentFont;
				return Result;
			}
			set
			{
				base.ParentFont = value;
			}
		}
		public bool stored_Visible()
		{
			bool Result = base.stored_Visible();
			return Result;
		}
		
		public bool stored_ShowHint()
		{
			bool Result = base.stored_ShowHint();
			return Result;
		}
		
		[DefaultValueAttribute((short)(-1))]
[BrowsableAttribute(true)]
public new bool ParentShowHint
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
		[BrowsableAttribute(true)]
public new bool Visible
		{
			get
			{
				bool Result = base.Visible;
				return Result;
			}
			set
			{
				base.Visible = value;
			}
		}
		[BrowsableAttribute(true)]
public new bool ShowHint
		{
			get
			{
				bool Result = base.ShowHint;
				return Result;
			}
			set
			{
				base.ShowHint = value;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public bool stored_OnClick()
		{
			bool Result = base.stored_OnClick();
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnClick()
		{
			TNotifyEvent Result = base.OnClick;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnClick(TNotifyEvent Value)
		{
			base.OnClick = Value;
		}
		/// <summary>
		/// Same single-handler wrapper as OnMarkerMoving, here over the base OnClick;
		/// OnContextPopup, OnDblClick and the mouse events below follow it.
		/// </summary>
		[Borland.Vcl.MultiCastAttribute]
[BrowsableAttribute(true)]
public new event TNotifyEvent OnClick
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
add
			{
				base.OnClick = value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
remove
			{
				if (object.ReferenceEquals(base.OnClick, value))
				{
					base.OnClick = null;
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TContextPopupEvent get_OnContextPopup()
		{
			TContextPopupEvent Result = base.OnContextPopup;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnContextPopup(TContextPopupEvent Value)
		{
			base.OnContextPopup = Value;
		}
		[Borland.Vcl.MultiCastAttribute]
[BrowsableAttribute(true)]
public new event TContextPopupEvent OnContextPopup
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
add
			{
				base.OnContextPopup = value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
remove
			{
				if (object.ReferenceEquals(base.OnContextPopup, value))
				{
					base.OnContextPopup = null;
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnDblClick()
		{
			TNotifyEvent Result = base.OnDblClick;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDblClick(TNotifyEvent Value)
		{
			base.OnDblClick = Value;
		}
		[Borland.Vcl.MultiCastAttribute]
[BrowsableAttribute(true)]
public new event TNotifyEvent OnDblClick
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
add
			{
				base.OnDblClick = value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
remove
			{
				if (object.ReferenceEquals(base.OnDblClick, value))
				{
					base.OnDblClick = null;
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseDown()
		{
			TMouseEvent Result = base.OnMouseDown;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseDown(TMouseEvent Value)
		{
			base.OnMouseDown = Value;
		}
		[Borland.Vcl.MultiCastAttribute]
[BrowsableAttribute(true)]
public new event TMouseEvent OnMouseDown
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
add
			{
				base.OnMouseDown = value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
remove
			{
				if (object.ReferenceEquals(base.OnMouseDown, value))
				{
					base.OnMouseDown = null;
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TMouseMoveEvent get_OnMouseMove()
		{
			TMouseMoveEvent Result = base.OnMouseMove;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseMove(TMouseMoveEvent Value)
		{
			base.OnMouseMove = Value;
		}
		[Borland.Vcl.MultiCastAttribute]
[BrowsableAttribute(true)]
public new event TMouseMoveEvent OnMouseMove
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
add
			{
				base.OnMouseMove = value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
remove
			{
				if (object.ReferenceEquals(base.OnMouseMove, value))
				{
					base.OnMouseMove = null;
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseUp()
		{
			TMouseEvent Result = base.OnMouseUp;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseUp(TMouseEvent Value)
		{
			base.OnMouseUp = Value;
		}
		[Borland.Vcl.MultiCastAttribute]
[BrowsableAttribute(true)]
public new event TMouseEvent OnMouseUp
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
add
			{
				base.OnMouseUp = value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
remove
			{
				if (object.ReferenceEquals(base.OnMouseUp, value))
				{
					base.OnMouseUp = null;
				}
			}
		}
		/// <summary>
		/// Off by default: function series are then left out of the multi-series search and can't
		/// stay the snapped series.
		/// </summary>
		protected internal bool FSnapToFunctions;
		[BrowsableAttribute(true)]
public bool SnapToFunctions
		{
			get
			{
				bool Result = this.FSnapToFunctions;
				return Result;
			}
			set
			{
				SetSnapToFunctions(value);
			}
		}
		internal void SetSnapToFunctions(bool Value)
		{
			if (FSnapToFunctions != Value)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMarkerSnapToFunctions"), "SnapToFunctions");
				}
				FSnapToFunctions = Value;
				// Turning the option off while a function series is the snapped series clears it
				// through the property, adding a second undo entry.
				if (!FSnapToFunctions && FSnappedSeries is TRtFunctionSeries)
				{
					SnappedSeries = null;
				}
			}
		}
		/// <summary>
		/// Anchor pixel in parent coordinates; FX and FY are its value form.
		/// </summary>
		protected internal TPoint FHotPoint;
		
		/// <summary>
		/// Offset of the hot point from the top-left corner, half the size by default.
		/// </summary>
		protected internal TPoint FHotDelta;
		
		/// <summary>
		/// Screen cursor position at mouse down; each move measures travel from it.
		/// </summary>
		protected internal TPoint FDragStart;
		
		/// <summary>
		/// Target pixel before clamping; snapping searches from this, not from the clamped hot
		/// point.
		/// </summary>
		protected internal TPoint FDragPoint;
		
		/// <summary>
		/// Hot point at mouse down, the base the cursor travel is added to.
		/// </summary>
		protected internal TPoint FDragPointStart;
		
		[return: TRtColor]
		internal int GetForeColor()
		{
			int Result = FCaptionRec.Font.FillColor;
			return Result;
		}
		
		/// <summary>
		/// Stores the ARGB colour on the caption font and mirrors it into the base font's colour.
		/// </summary>
		internal void SetForeColor([TRtColor] int Value)
		{
			if (FCaptionRec.Font.FillColor != Value)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMarkerForeColor"), "ForeColor");
				}
				FCaptionRec.Font.FillColor = Value;
				Font.Color = RtGDI.Units.RtGDI.ARGBToTColor(Value);
				Invalidate();
			}
		}
		
		[BrowsableAttribute(true)]
[TRtColor]
public int ForeColor
		{
			[return: TRtColor]
get
			{
				int Result = GetForeColor();
				return Result;
			}
			[param: TRtColor]
set
			{
				SetForeColor(value);
			}
		}
		internal TRect FLineRect;
		
		internal TRect FCaptionRect;
		
		/// <summary>
		/// Caption text, rich font, alignment, angle and measured size; ParseCaption fills the size
		/// that CaptionW and CaptionH read.
		/// </summary>
		internal TRtRichCaptionRec FCaptionRec;
		
		/// <summary>
		/// False until the caption is set through SetCaption; SetName resets it after its own
		/// caption change.
		/// </summary>
		internal bool FCaptionSet;
			
		internal TRtFont GetFont()
		{
			TRtFont Result = FCaptionRec.Font;
			return Result;
		}
		
		/// <summary>
		/// The font's current state goes to the undo stack first; Assign then copies Value into the
		/// owned font, keeping its change callbacks.
		/// </summary>
		internal void SetFont(TRtFont Value)
		{
			FCaptionRec.Font.PushToUndoStack(FUndoStack, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMarkerFont"));
			FCaptionRec.Font.Assign(Value);
		}
		
		internal bool GetStoreFont()
		{
			bool Result = !ParentFont;
			return Result;
		}

		[BrowsableAttribute(true)]
public new TRtFont Font
		{
			get
			{
				TRtFont Result = GetFont();
				return Result;
			}
			set
			{
				SetFont(value);
			}
		}
		/// <summary>
		/// Recomputed by ParseCaption; it gates PaintBack and whether CaptionW, CaptionH and
		/// CaptionB add padding.
		/// </summary>
		internal bool FDoBack;
		
		/// <summary>
		/// True only when CaptionBackShadow is on and the background is a gradient or at least
		/// alpha 200.
		/// </summary>
		internal bool FDoDropShadow;
		
		/// <summary>
		/// An ARGB value; ParseCaption tests its alpha to decide whether there is any background.
		/// </summary>
		internal int FCaptionBackColor;
		
		internal bool FCaptionBackRaised;
		
		internal bool FCaptionBackLowered;
		
		internal bool FCaptionBackShadow;
		
		internal float FCaptionBackSpaceToBorder;
		
		internal float FCaptionBackRounding;
		
		/// <summary>
		/// Reaches the undo stack through the property, which returns the same field.
		/// </summary>
		internal void SetCaptionBackBackColor([TRtColor] int Value)
		{
			if (FCaptionBackColor != Value)
			{
				if (UndoStack != null)
				{
					UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sCaptionBackColor"), "CaptionBackColor");
				}
				FCaptionBackColor = Value;
				Invalidate();
			}
		}
		
		internal void SetCaptionBackGradient(TRtGradientSettings Value)
		{
			FCaptionBackGradient.Assign(Value);
		}
		
		internal void SetCaptionBackFrame(TRtLineSettings Value)
		{
			FCaptionBackFrame.Assign(Value);
		}
		
		internal void SetCaptionBackRaised(bool Value)
		{
			if (FCaptionBackRaised != Value)
			{
				if (UndoStack != null)
				{
					UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sCaptionBackRaised"), "CaptionBackRaised");
				}
				FCaptionBackRaised = Value;
				// Raising hides the frame; turning raising off doesn't bring the frame back.
				// SetCaptionBackLowered does the same.
				if (FCaptionBackRaised)
				{
					FCaptionBackFrame.Visible = false;
				}
				Invalidate();
			}
		}
		
		internal void SetCaptionBackLowered(bool Value)
		{
			if (FCaptionBackLowered != Value)
			{
				if (UndoStack != null)
				{
					UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sCaptionBackLowered"), "CaptionBackLowered");
				}
				FCaptionBackLowered = Value;
				if (FCaptionBackLowered)
				{
					FCaptionBackFrame.Visible = false;
				}
				Invalidate();
			}
		}
		
		internal void SetCaptionBackShadow(bool Value)
		{
			if (FCaptionBackShadow != Value)
			{
				if (UndoStack != null)
				{
					UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sCaptionBackShadow"), "CaptionBackShadow");
				}
				FCaptionBackShadow = Value;
				// Uses Modified, not Invalidate, because the shadow decision is made in
				// ParseCaption, which runs again through Calculate on the next Paint.
				Modified();
			}
		}
		
		/// <summary>
		/// Padding changes the caption size, so a full recalculation is flagged.
		/// </summary>
		internal void SetCaptionBackSpaceToBorder(float Value)
		{
			if (FCaptionBackSpaceToBorder != Value)
			{
				if (UndoStack != null)
				{
					UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sCaptionBackSpaceToBorder"), "CaptionBackSpaceToBorder");
				}
				FCaptionBackSpaceToBorder = Value;
				Modified();
			}
		}
		
		internal void SetCaptionBackRounding(float Value)
		{
			if (FCaptionBackRounding != Value)
			{
				if (UndoStack != null)
				{
					UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sCaptionBackRounding"), "CaptionBackRounding");
				}
				FCaptionBackRounding = Value;
				Invalidate();
			}
		}
		
		/// <summary>
		/// Draws the caption background inside FCaptionRect as a rounded rectangle, filled with the
		/// gradient when visible or the solid colour otherwise. Example: a caption rectangle from
		/// (10, 20) to (110, 50) and a pen of 2 give X 11, Y 21, width 100 − 1 − 2 = 97 and height
		/// 30 − 1 − 2 = 27. The corner radius is |Rounding × Font.Size × 0.02|: 10 with a 12 point
		/// font gives 2.4.
		/// </summary>
		internal void PaintBack(Graphics Gr)
		{
			float PenWidth;
			Pen FramePen;
			Brush FillBrush;
			global::System.Drawing.RectangleF BackRect = default(global::System.Drawing.RectangleF);
			if (FDoBack)
			{
				PenWidth = FCaptionBackFrame.Width;
				// A frame width under one pixel is raised to 1 so the inset and the pen stay at
				// least a pixel.
				if (PenWidth < 1f)
				{
					PenWidth = 1f;
				}
				// Half a pen width of inset keeps the stroke, which is centred on the edge, inside
				// the caption rectangle.
				BackRect.X = (float)(FCaptionRect.Left + PenWidth / 2d);
				BackRect.Y = (float)(FCaptionRect.Top + PenWidth / 2d);
				BackRect.Width = (float)((double)(FCaptionRect.Right - FCaptionRect.Left - 1) - (double)PenWidth);
				BackRect.Height = (float)((double)(FCaptionRect.Bottom - FCaptionRect.Top - 1) - (double)PenWidth);
				// A graph parent applies its own high-quality settings to the Graphics; other
				// parents just get high-quality smoothing.
				if (Parent is RtGraph2D.TRtCustomGraph)
				{
					(Parent as RtGraph2D.TRtCustomGraph).SetHighQuality(Gr, true);
				}
				else
				{
					Gr.SmoothingMode = global::System.Drawing.Drawing2D.SmoothingMode.HighQuality;
				}
				if (FCaptionBackGradient.Visible)
				{
					FillBrush = FCaptionBackGradient.GetBrush(BackRect, 0f);
				}
				else
				{
					FillBrush = new SolidBrush(System.Drawing.Color.FromArgb(FCaptionBackColor));
				}
				// The pen is built against the whole client rectangle, then given the frame's dash
				// style and the clamped width.
				FramePen = FCaptionBackFrame.GetPen(ClientRect, 0f);
				FramePen.DashStyle = FCaptionBackFrame.DashStyle;
				FramePen.Width = PenWidth;
				RtDrawing.Units.RtDrawing.DrawRoundRect(Gr, FillBrush, FramePen, BackRect, (float)global::System.Math.Abs(FCaptionBackRounding * Font.Size * 0.02), FCaptionBackFrame.Visible, FDoDropShadow, FCaptionBackRaised, FCaptionBackLowered);
				FramePen.Dispose();
				FillBrush.Dispose();
			}
		}
		
		/// <summary>
		/// Caption width plus padding on both sides while a background is drawn. Example: text 80
		/// wide, a 10 point font and a space of 10 give 80 + 2 × 10 × 0.02 × 10 = 84. CaptionH
		/// works the same on the height.
		/// </summary>
		internal float CaptionW()
		{
			float Result;
			if (FDoBack)
			{
				Result = (float)(FCaptionRec.Width + 2d * Font.Size * 0.02 * FCaptionBackSpaceToBorder);
			}
			else
			{
				Result = FCaptionRec.Width;
			}
			return Result;
		}

		internal float CaptionH()
		{
			float Result;
			if (FDoBack)
			{
				Result = (float)(FCaptionRec.Height + 2d * Font.Size * 0.02 * FCaptionBackSpaceToBorder);
			}
			else
			{
				Result = FCaptionRec.Height;
			}
			return Result;
		}

		/// <summary>
		/// Padding on one side only: 10 × 10 × 0.02 = 2 for the same values; 0 without a
		/// background.
		/// </summary>
		internal float CaptionB()
		{
			float Result;
			if (FDoBack)
			{
				Result = (float)(FCaptionBackSpaceToBorder * Font.Size * 0.02);
			}
			else
			{
				Result = 0f;
			}
			return Result;
		}

		[BrowsableAttribute(true)]
[TRtColor]
public int CaptionBackColor
		{
			[return: TRtColor]
get
			{
				int Result = FCaptionBackColor;
				return Result;
			}
			[param: TRtColor]
set
			{
				SetCaptionBackBackColor(value);
			}
		}
		[BrowsableAttribute(true)]
public TRtGradientSettings CaptionBackGradient
		{
			get
			{
				TRtGradientSettings Result = FCaptionBackGradient;
				return Result;
			}
			set
			{
				SetCaptionBackGradient(value);
			}
		}
		[BrowsableAttribute(true)]
public TRtLineSettings CaptionBackFrame
		{
			get
			{
				TRtLineSettings Result = FCaptionBackFrame;
				return Result;
			}
			set
			{
				SetCaptionBackFrame(value);
			}
		}
		[BrowsableAttribute(true)]
public bool CaptionBackRaised
		{
			get
			{
				bool Result = this.FCaptionBackRaised;
				return Result;
			}
			set
			{
				SetCaptionBackRaised(value);
			}
		}
		[BrowsableAttribute(true)]
public bool CaptionBackLowered
		{
			get
			{
				bool Result = this.FCaptionBackLowered;
				return Result;
			}
			set
			{
				SetCaptionBackLowered(value);
			}
		}
		[BrowsableAttribute(true)]
public bool CaptionBackShadow
		{
			get
			{
				bool Result = this.FCaptionBackShadow;
				return Result;
			}
			set
			{
				SetCaptionBackShadow(value);
			}
		}
		[BrowsableAttribute(true)]
public float CaptionBackSpaceToBorder
		{
			get
			{
				float Result = this.FCaptionBackSpaceToBorder;
				return Result;
			}
			set
			{
				SetCaptionBackSpaceToBorder(value);
			}
		}
		[BrowsableAttribute(true)]
public float CaptionBackRounding
		{
			get
			{
				float Result = this.FCaptionBackRounding;
				return Result;
			}
			set
			{
				SetCaptionBackRounding(value);
			}
		}
	}
}
