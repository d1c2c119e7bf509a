/*
 * Draws a chart marker made of an arrow and a caption. The arrow head sits at the hot point, and a
 * shaft runs out to an end point offset by ArrowDeltaX/ArrowDeltaY. An optional bent segment of
 * BentLength follows, and the caption sits beyond it. SetHotDelta is the central step: from the
 * angle, pen width, head size, bent segment and caption size it works out the control's extents,
 * FHotDelta, the cached FSin/FCos, FBentRect, FCaptionRect and the caption alignment, and it
 * places three grip controls that sit on the same parent. PaintGr, CMHitTest and UpdatePosition
 * then read those cached values. The mouse enter and leave handlers show and hide the grips.
 * Property setters record undo entries before they change state and then call Modified. The same
 * state is saved and loaded as a binary stream, as XML and as INI entries.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Borland.Vcl;
using Borland.Delphi;

namespace RtMarkers
{

	[TUnitNameAttribute("RtMarkers")]
	public partial class TRtLabelWithArrowMarker : TRtMovable
	{
		// Type private 
		internal bool FHoverGrips;
		/// <summary>
		/// Horizontal offset in pixels from the hot point to the arrow's end. Together with
		/// FArrowDeltaY it is the only stored geometry: ArrowAngle and ArrowLength are derived from
		/// the pair.
		/// </summary>
		internal int FArrowDeltaX;
		/// <summary>
		/// Vertical offset in screen pixels, where Y grows downward, so a negative value puts the
		/// arrow end above the hot point. The default of 50/-50 gives an ArrowAngle of 45.
		/// </summary>
		internal int FArrowDeltaY;
		/// <summary>
		/// Length of the extra segment drawn after the arrow end. It runs horizontally, or
		/// vertically when the caption is vertical. SetBentLength keeps it non-negative, and 0
		/// means no bent segment.
		/// </summary>
		internal int FBentLength;
		internal TRtArrowGrip FArrowGrip;
		internal TRtBentLengthGrip FBentLengthGrip;
		internal TRtCaptionGrip FCaptionGrip;
		/// <summary>
		/// Hit area around the bent segment, in control coordinates. SetHotDelta recomputes it only
		/// while the arrow is visible and FBentLength &gt; 0, which is why CMHitTest tests it only
		/// when FBentLength &gt; 0.
		/// </summary>
		internal RectangleF FBentRect;
		/// <summary>
		/// Cosine and sine of ArrowAngle, cached by SetHotDelta when the arrow is visible.
		/// CMHitTest uses them to rotate the mouse offset into along-arrow and across-arrow
		/// components.
		/// </summary>
		internal double FCos;
		internal double FSin;
		/// <summary>
		/// Far end of the bent segment in control coordinates, taken before the caption deltas are
		/// added. SetHotDelta and UpdatePosition centre the bent-length grip on it.
		/// </summary>
		internal float FBentLengthX;
		internal float FBentLengthY;
		/// <summary>
		/// Flag set tested with bitwise AND. It gates body dragging in DoMouseDown and which grips
		/// CMMouseEnter shows.
		/// </summary>
		internal TRtArrowMarkerDraggingOptions FDraggingOptions;
		/// <summary>
		/// Backing fields for OnArrowEndMoving and OnArrowEndMoved. Each holds at most one handler.
		/// </summary>
		internal Borland.Vcl.TNotifyEvent mArrowEndMoving;
		internal Borland.Vcl.TNotifyEvent mArrowEndMoved;
		/// <summary>
		/// The arrow's settings; the constructor also installs this object as the inherited
		/// FLineSettings.
		/// </summary>
		internal RtStyles.TRtArrowSettings FArrowSettings;
		
		/// <summary>
		/// Keeps the bent-length grip's cursor matched to the caption orientation by swapping it
		/// between two pairs of cursor values. Any other cursor value is left as it is.
		/// </summary>
		internal override void SetCaptionVertical(bool Value)
		{
			
			if (FCaptionVertical != Value)
			{
				// The base call runs first, so FCaptionVertical already holds the new value when
				// the branch below tests it.
				base.SetCaptionVertical(Value);
				if (FCaptionVertical)
				{
					if ((int)((TControl)FBentLengthGrip).Cursor == -14)
					{
						((TControl)FBentLengthGrip).Cursor = unchecked((TCursor)(-15));
					}
					if ((int)((TControl)FBentLengthGrip).Cursor == -7)
					{
						((TControl)FBentLengthGrip).Cursor = unchecked((TCursor)(-9));
					}
				}
				else
				{
					if ((int)((TControl)FBentLengthGrip).Cursor == -15)
					{
						((TControl)FBentLengthGrip).Cursor = unchecked((TCursor)(-14));
					}
					if ((int)((TControl)FBentLengthGrip).Cursor == -9)
					{
						((TControl)FBentLengthGrip).Cursor = unchecked((TCursor)(-7));
					}
				}
			}
		}
		
		/// <summary>
		/// Returns the Euclidean length of the offset. Example: deltas 50 and -50 give sqrt(2500 +
		/// 2500) ≈ 70.71.
		/// </summary>
		internal float GetArrowLength()
		{
			float result = default(float);
			
			result = (float)System.Math.Sqrt((double)(FArrowDeltaX * FArrowDeltaX + FArrowDeltaY * FArrowDeltaY));
			return result;
		}
		
		/// <summary>
		/// Rescales the offset to the new length while keeping the current angle. A negative length
		/// is treated as its absolute value.
		/// </summary>
		internal void SetArrowLength(float Value)
		{
			
			if (FUndoStack != null)
			{
				FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sMarkerArrowLength, "ArrowLength");
			}
			Value = System.Math.Abs(Value);
			// ArrowAngle is read from the old deltas before they are overwritten, so the direction
			// is kept. If both deltas are 0, GetArrowAngle yields 270, so the new arrow points
			// straight down.
			float Angle = (float)Borland.Vcl.Units.Math.DegToRad((double)ArrowAngle);
			// The deltas are rounded to whole pixels, so the length does not read back exactly.
			// Setting 10 at 45° stores 7 and -7, and ArrowLength then reads about 9.90.
			FArrowDeltaX = (int)System.Math.Round(Borland.Delphi.Units.System.Cos((double)Angle) * Value);
			// The sine term is negated because angles count counter-clockwise while screen Y grows
			// downward.
			FArrowDeltaY = -(int)System.Math.Round(Borland.Delphi.Units.System.Sin((double)Angle) * Value);
			Modified();
		}
		
		/// <summary>
		/// Converts the offset to degrees, counter-clockwise from the positive X axis, normalised
		/// to [0, 360).
		/// </summary>
		internal float GetArrowAngle()
		{
			float result = default(float);
			
			// A vertical offset is handled on its own to avoid dividing by zero. A zero-length
			// offset (0, 0) falls into the >= 0 branch and ends up as 270.
			if (FArrowDeltaX == 0)
			{
				if (FArrowDeltaY >= 0)
				{
					result = (float)270;
				}
				else
				{
					result = (float)90;
				}
			}
			else
			{
				// ArcTan only returns -90..90, so the quadrant corrections below pick the true
				// direction. Example: (-50, -50) gives ArcTan(-1) = -45, and the corrections turn
				// it into 135.
				result = (float)Borland.Vcl.Units.Math.RadToDeg(Borland.Delphi.Units.System.ArcTan((double)(-FArrowDeltaY) / (double)FArrowDeltaX));
			}
			// Adds 180 when the end is left of the hot point, and 360 when it is on or below the
			// hot point and not to the left. Example: (50, 50) gives -45 + 360 = 315. For DeltaX
			// == 0 and DeltaY >= 0 this adds 360 to 270, and the loop below brings it back.
			if (FArrowDeltaY < 0)
			{
				if (FArrowDeltaX < 0)
				{
					result = (float)(180d + result);
				}
			}
			else
			{
				if (FArrowDeltaX < 0)
				{
					result = (float)(180d + result);
				}
				else
				{
					result = (float)(360d + result);
				}
			}
			// Both loops fold the result into [0, 360), so GetArrowAngle never returns 360.
			while (result >= (float)360)
			{
				result = (float)(result - 360d);
			}
			while (result < (float)0)
			{
				result = (float)(result + 360d);
			}
			return result;
		}
		
		/// <summary>
		/// Sets the direction while keeping the current length. The undo entry is pushed even when
		/// the angle does not change.
		/// </summary>
		internal void SetArrowAngle(float Value)
		{
			
			if (FUndoStack != null)
			{
				FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sMarkerArrowAngle, "ArrowAngle");
			}
			// Wraps the input into [0, 360]. The upper test is strict, so 360 itself is kept,
			// which gives the same cosine and sine as 0.
			while (Value > (float)360)
			{
				Value = (float)(Value - 360d);
			}
			while (Value < (float)0)
			{
				Value = (float)(Value + 360d);
			}
			float _temp62 = ArrowLength;
			FArrowDeltaX = (int)System.Math.Round(Borland.Delphi.Units.System.Cos(Borland.Vcl.Units.Math.DegToRad((double)Value)) * _temp62);
			FArrowDeltaY = -(int)System.Math.Round(Borland.Delphi.Units.System.Sin(Borland.Vcl.Units.Math.DegToRad((double)Value)) * _temp62);
			Modified();
		}
		
		/// <summary>
		/// Unlike SetArrowLength and SetArrowAngle, the delta setters push an undo entry and call
		/// Modified only when the value really changes.
		/// </summary>
		internal void SetArrowDeltaX(int Value)
		{
			if (FArrowDeltaX != Value)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sMarkerArrowDeltaX, "ArrowDeltaX");
				}
				FArrowDeltaX = Value;
				Modified();
			}
		}
		
		internal void SetArrowDeltaY(int Value)
		{
			if (FArrowDeltaY != Value)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sMarkerArrowDeltaY, "ArrowDeltaY");
				}
				FArrowDeltaY = Value;
				Modified();
			}
		}
		
		internal void SetBentLength(int Value)
		{
			
			// The value is made non-negative before the comparison, so setting -20 when the length
			// is already 20 records no undo entry and calls no Modified.
			Value = System.Math.Abs(Value);
			if (FBentLength != Value)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sMarkerArrowBentLength, "BentLength");
				}
				FBentLength = Value;
				Modified();
			}
		}
		
		/// <summary>
		/// The cursor getters and setters below only pass through to the Cursor of the matching
		/// grip control.
		/// </summary>
		internal TCursor GetArrowEndGripGripCursor()
		{
			TCursor result = ((TControl)FArrowGrip).Cursor;
			return result;
		}
		
		internal TCursor GetBentLengthGripCursor()
		{
			TCursor result = ((TControl)FBentLengthGrip).Cursor;
			return result;
		}
		
		internal TCursor GetCaptionGripCursor()
		{
			TCursor result = ((TControl)FCaptionGrip).Cursor;
			return result;
		}
		
		internal void SetArrowEndGripGripCursor(TCursor Value)
		{
			((TControl)FArrowGrip).Cursor = Value;
		}
		
		internal void SetBentLengthGripCursor(TCursor Value)
		{
			((TControl)FBentLengthGrip).Cursor = Value;
		}
		
		internal void SetCaptionGripCursor(TCursor Value)
		{
			((TControl)FCaptionGrip).Cursor = Value;
		}
		
		/// <summary>
		/// The marker body starts a drag only when the Hotspot flag is set. Otherwise the press is
		/// not passed to the base class at all.
		/// </summary>
		internal override void DoMouseDown(TShiftState Shift, int X, int Y)
		{
			if ((FDraggingOptions & TRtArrowMarkerDraggingOptions.Hotspot) != 0)
			{
				base.DoMouseDown(Shift, X, Y);
			}
		}
		
		/// <summary>
		/// Shows the grips whose dragging option is set. This happens only while HoverGrips,
		/// FMouseDrag and Arrow.Visible hold, outside design time. The caption grip
		/// also needs a visible, non-empty caption.
		/// </summary>
		[MessageMethod(45075)]
		public virtual void CMMouseEnter(ref TMessage Msg)
		{
			if ((TComponentHelper.get_ComponentState((System.ComponentModel.Component)this) & TComponentState.csDesigning) == 0 && FHoverGrips && FMouseDrag && FArrowSettings.Visible)
			{
				if ((FDraggingOptions & TRtArrowMarkerDraggingOptions.ArrowEnd) != 0)
				{
					((TControl)FArrowGrip).Visible = true;
				}
				if ((FDraggingOptions & TRtArrowMarkerDraggingOptions.BentGrip) != 0)
				{
					((TControl)FBentLengthGrip).Visible = true;
				}
				// The caption grip follows the same rule as painting and hit testing: it is shown
				// only for a visible caption that is non-null and non-empty.
				if (FCaptionVisible && Caption != null && Caption.Length > 0)
				{
					if ((FDraggingOptions & TRtArrowMarkerDraggingOptions.CaptionGrip) != 0)
					{
						((TControl)FCaptionGrip).Visible = true;
					}
				}
			}
		}
		
		/// <summary>
		/// Hides the grips when the pointer leaves the marker, but keeps visible any grip the
		/// pointer has moved onto. This test ignores DraggingOptions.
		/// </summary>
		[MessageMethod(45076)]
		public virtual void CMMouseLeave(ref TMessage Msg)
		{
			if ((TComponentHelper.get_ComponentState((System.ComponentModel.Component)this) & TComponentState.csDesigning) == 0 && FHoverGrips)
			{
				// The cursor is converted to the parent's client coordinates, because the grips
				// are siblings on that parent and their BoundsRect is measured there.
				TPoint TempPoint = Parent.ScreenToClient(Borland.Vcl.Units.Controls.Mouse.CursorPos);
				((TControl)FArrowGrip).Visible = RtMath.Units.RtMath.PointInRect(TempPoint, ((TControl)FArrowGrip).BoundsRect);
				((TControl)FBentLengthGrip).Visible = RtMath.Units.RtMath.PointInRect(TempPoint, ((TControl)FBentLengthGrip).BoundsRect);
				((TControl)FCaptionGrip).Visible = RtMath.Units.RtMath.PointInRect(TempPoint, ((TControl)FCaptionGrip).BoundsRect);
			}
		}
		
		// Type protected 
		protected internal override void SetParent(TWinControl AParent)
		{
			base.SetParent(AParent);
			// The grips are sibling controls on the same parent, which is why their bounds add
			// Left and Top. This is skipped while destroying or at design time.
			if ((TComponentHelper.get_ComponentState((System.ComponentModel.Component)this) & TComponentState.csDestroying) == 0 && (TComponentHelper.get_ComponentState((System.ComponentModel.Component)this) & TComponentState.csDesigning) == 0)
			{
				((TControl)FBentLengthGrip).Parent = AParent;
				((TControl)FArrowGrip).Parent = AParent;
				((TControl)FCaptionGrip).Parent = AParent;
			}
		}
		
		/// <summary>
		/// Tells the framework whether a point belongs to the marker by setting Message.Result to 1
		/// or 0. The point counts if it lies on the bent segment, in a band around the shaft, or in
		/// the caption rectangle.
		/// </summary>
		[MessageMethod(45066)]
		public virtual void CMHitTest(ref TWMPosition Message)
		{
			bool Result = false;
			if (FArrowSettings.Visible)
			{
				if (FBentLength > 0)
				{
					// FBentRect is only valid after SetHotDelta has run with a bent segment, hence
					// the FBentLength > 0 guard.
					Result = RtMath.Units.RtMath.PointInRect(Message.Pos, FBentRect);
				}
				if (! Result)
				{
					// Half-width of the band around the shaft. It is the arrow head's half-height
					// plus one, at least the pen width, and at least 4 pixels, so thin arrows can
					// still be clicked.
					double Delta = FLineSettings.Width * FArrowSettings.PointHeight + 1d;
					if (FLineSettings.Width > Delta)
					{
						Delta = FLineSettings.Width;
					}
					if (Delta < 4)
					{
						Delta = 4;
					}
					// Across is the offset perpendicular to the arrow, and Along is the offset
					// along the (cos, -sin) direction. Example: at angle 0 a point 30 right of and
					// 2 below the hot point gives Across 2 and Along 30, a hit when Delta is 4 and
					// the length is 50. Along is compared as an absolute value, so the band
					// reaches the same distance on both sides of the hot point.
					double Across = (Message.XPos - FHotDelta.X) * FSin + (Message.YPos - FHotDelta.Y) * FCos;
					double Along = (Message.XPos - FHotDelta.X) * FCos - (Message.YPos - FHotDelta.Y) * FSin;
					Result = (System.Math.Abs(Across) < Delta) && (System.Math.Abs(Along) < ArrowLength + Delta);
				}
			}
			// The caption is tested even when the arrow is hidden.
			if (! Result && FCaptionVisible && Caption != null && Caption.Length > 0)
			{
				Result = RtMath.Units.RtMath.PointInRect(Message.Pos, FCaptionRect);
			}
			if (Result)
			{
				Message.Result = 1;
			}
			else
			{
				Message.Result = 0;
			}
		}
		
		// Type protected 
		protected internal override void SetUndoStack(RtUndoStack.TRtUndoStack Value)
		{
			// Passes the newly set stack to the arrow settings, so changes made through Arrow are
			// recorded on the same undo stack as the marker's own.
			base.SetUndoStack(Value);
			FArrowSettings.UndoStack = FUndoStack;
		}
		
		// Type protected 
		protected internal override void WriteToInner(IXMLNode Node)
		{
			
			base.WriteToInner(Node);
			// Writes into the Properties node that the base WriteToInner leaves on this node, then
			// adds Arrow and Location children. ReadFrom(IXMLNode) looks for these same three
			// names.
			IXMLNode Props = Node.GetChildNodes().GetNode(OleVariantHelper.op_Implicit("Properties"));
			Props.SetAttribute("HoverGrips", OleVariantHelper.op_Implicit(FHoverGrips));
			// The dragging options are stored as the decimal text of their byte value.
			Props.SetAttribute("DraggingOptions", OleVariantHelper.op_Implicit(Borland.Vcl.Units.SysUtils.IntToStr((int)(byte)FDraggingOptions)));
			IXMLNode ArrowNode = Node.AddChild("Arrow", -1);
			ArrowNode.SetAttribute("Visible", OleVariantHelper.op_Implicit(FArrowSettings.Visible));
			ArrowNode.SetAttribute("PointLength", OleVariantHelper.op_Implicit(RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrowSettings.PointLength)));
			ArrowNode.SetAttribute("InnerLength", OleVariantHelper.op_Implicit(RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrowSettings.InnerLength)));
			ArrowNode.SetAttribute("PointHeight", OleVariantHelper.op_Implicit(RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrowSettings.PointHeight)));
			ArrowNode.SetAttribute("DeltaX", OleVariantHelper.op_Implicit(FArrowDeltaX));
			ArrowNode.SetAttribute("DeltaY", OleVariantHelper.op_Implicit(FArrowDeltaY));
			ArrowNode.SetAttribute("BentLength", OleVariantHelper.op_Implicit(FBentLength));
			IXMLNode LocationNode = Node.AddChild("Location", -1);
			LocationNode.SetAttribute("XAxis", OleVariantHelper.op_Implicit(RtIO.Units.RtIO.GetComponentRef(XAxis)));
			LocationNode.SetAttribute("X", OleVariantHelper.op_Implicit(RtStringFunctions.Units.RtStringFunctions.DoubleToStr(X)));
			LocationNode.SetAttribute("YAxis", OleVariantHelper.op_Implicit(RtIO.Units.RtIO.GetComponentRef(YAxis)));
			LocationNode.SetAttribute("Y", OleVariantHelper.op_Implicit(RtStringFunctions.Units.RtStringFunctions.DoubleToStr(Y)));
		}
		
		// Type public 
		public TRtLabelWithArrowMarker(Component AOwner) : base(AOwner)
		{
			
			// The default offset is 50 right and 50 up: angle 45, length about 70.71.
			FArrowDeltaX = 50;
			FArrowDeltaY = -50;
			// The base line settings are freed before the arrow settings take their place, so only
			// one settings object remains in use.
			FLineSettings.Free();
			// The callback routes every change made through the arrow settings into this marker's
			// Modified.
			FArrowSettings = new RtStyles.TRtArrowSettings(new RtStyles.ModifiedCallback(Modified));
			FArrowSettings.Color = ForeColor;
			FLineSettings = FArrowSettings;
			base.Cursor = unchecked((TCursor)(-21));
			// BottomLeft is the alignment SetHotDelta itself picks for a horizontal caption at
			// angles of 90 and below, which covers the default 45.
			FCaptionRec.Align = RtRichLabel.TRtContentAlignment.BottomLeft;
			FCaptionVisible = true;
			// The grips are only created here. SetParent places them on the marker's parent, and
			// SetHotDelta gives them their bounds.
			FArrowGrip = new TRtArrowGrip(this);
			FBentLengthGrip = new TRtBentLengthGrip(this);
			FCaptionGrip = new TRtCaptionGrip(this);
			FHoverGrips = true;
			// All four dragging options start enabled.
			FDraggingOptions = TRtArrowMarkerDraggingOptions.Hotspot | TRtArrowMarkerDraggingOptions.ArrowEnd | TRtArrowMarkerDraggingOptions.BentGrip | TRtArrowMarkerDraggingOptions.CaptionGrip;
		}
		
		// Type public 
		public override void PaintGr(Graphics Gr)
		{
			
			// Draws the shaft from the hot point to the end point, with the arrow head as the
			// start cap, so the head marks the hot point. The caption and its background are drawn
			// afterwards.
			Pen P = null;
			int X = 0;
			int Y = 0;
			System.Drawing.Drawing2D.CustomLineCap Cap = null;
			PointF[] Points = new PointF[3];
			if (FArrowSettings.Visible)
			{
				RectangleF Bounds;
				// Clips to the graph's drawing area. That area is held in the parent's
				// coordinates, so subtracting Left and Top moves it into this control's
				// coordinates.
				if (FClipToData && FXAxis != null && FYAxis != null)
				{
					Bounds = (((TControl)FXAxis).Parent as RtGraph2D.TRtGraph2D).FDrawingArea;
					Bounds.X = (float)((double)Bounds.X - (double)Left);
					Bounds.Y = (float)((double)Bounds.Y - (double)Top);
					Gr.SetClip(Bounds, System.Drawing.Drawing2D.CombineMode.Intersect);
				}
				X = FHotDelta.X + FArrowDeltaX;
				Y = FHotDelta.Y + FArrowDeltaY;
				// With a bent segment the shaft becomes a three-point polyline: hot point, arrow
				// end, bent end. kq and kp send the bent the same way the arrow points, vertically
				// or horizontally. Example: DeltaX 50 and BentLength 20 put the bent end 20
				// further right.
				if (FBentLength > 0)
				{
					Points[0].X = (float)FHotDelta.X;
					Points[0].Y = (float)FHotDelta.Y;
					Points[1].X = (float)X;
					Points[1].Y = (float)Y;
					if (FCaptionVertical)
					{
						Points[2].X = (float)X;
						Y = Y + kq(FArrowDeltaY) * FBentLength;
						Points[2].Y = (float)Y;
					}
					else
					{
						Points[2].Y = (float)Y;
						X = X + kp(FArrowDeltaX) * FBentLength;
						Points[2].X = (float)X;
					}
					// With a bent segment, the rectangle passed to GetPen covers only the first
					// segment, from Points[0] to Points[1].
					Bounds = RtDrawing.Units.RtDrawing.OrderedRect(Points[0].X, Points[0].Y, Points[1].X, Points[1].Y);
				}
				else
				{
					Bounds = RtDrawing.Units.RtDrawing.TRectToRectF(RtDrawing.Units.RtDrawing.OrderedRect(FHotDelta.X, FHotDelta.Y, X, Y));
				}
				P = FLineSettings.GetPen(Bounds, (float)(-(double)ArrowAngle));
				Gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
				// The cap and the pen are created on every paint and freed right after drawing.
				Cap = RtStyles.Units.RtStyles.ArrowPointCap(FArrowSettings);
				P.CustomStartCap = Cap;
				P.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
				if (FBentLength > 0)
				{
					Gr.DrawLines(P, Points);
				}
				else
				{
					Gr.DrawLine(P, FHotDelta.X, FHotDelta.Y, X, Y);
				}
				TObjectHelper.Free(Cap);
				TObjectHelper.Free(P);
			}
			// The caption is painted last, so its background covers any part of the shaft
			// underneath it.
			if (FCaptionVisible && Caption != null && Caption.Length > 0)
			{
				PaintBack(Gr);
				FCaptionRec.PaintGr(Gr);
			}
		}
		
		// Type public 
		public override void SetHotDelta()
		{
			
			// FArrowSettings is assigned only after the base constructor returns, so this guard
			// skips any call made before then. Everything below measures how far the content
			// reaches past the hot point on each side (_left, _right, _top, _bottom). Those
			// distances then set the hot point's offset and the control's size.
			if (FArrowSettings != null)
			{
				FWidth = base.Width;
				FHeight = base.Height;
				FLeft = base.Left;
				FTop = base.Top;
				float _l;
				int _bottom;
				int _left = 0;
				int _right = 0;
				float _a, _d, _h;
				int _top = 0;
				_bottom = 0;
				_d = 0;
				// The angle is read once. Both the arrow block and the caption block use it to
				// pick a quadrant.
				_a = ArrowAngle;
				if (FArrowSettings.Visible)
				{
					// _d is the arrow head's half-height, at least the pen width, and _h is its
					// length. Both are rotated by the angle to find how far the head sticks out
					// beyond the hot point.
					_d = (float)(FLineSettings.Width * FArrowSettings.PointHeight + 1d);
					if (_d < FLineSettings.Width)
					{
						_d = (float)System.Math.Round((double)FLineSettings.Width);
					}
					_h = FLineSettings.Width * FArrowSettings.PointLength;
					FSin = Borland.Delphi.Units.System.Sin(Borland.Vcl.Units.Math.DegToRad((double)_a));
					double _sinD = FSin * _d;
					double _sinH = FSin * _h;
					FCos = Borland.Delphi.Units.System.Cos(Borland.Vcl.Units.Math.DegToRad((double)_a));
					double _cosD = FCos * _d;
					double _cosH = FCos * _h;
					int _bentX = 0;
					int _bentY = 0;
					// The bent segment lengthens the extent along its own axis by FBentLength.
					// Across that axis it adds half the pen width, rounded up.
					if (FBentLength > 0)
					{
						if (FCaptionVertical)
						{
							_bentX = (int)System.Math.Round(FLineSettings.Width / 2d + 0.5);
							_bentY = FBentLength;
						}
						else
						{
							_bentX = FBentLength;
							_bentY = (int)System.Math.Round(FLineSettings.Width / 2d + 0.5);
						}
					}
					// The quadrants are 270 to <360, (180, 270), (90, 180] and [0, 90]. In each,
					// the arrow end and bent fix the extent on the two sides it reaches, and the
					// head's rotated corners may push the other sides out. Example: at 45° with
					// deltas 50/-50, no bent, _d = 4 and _h = 4, the result is _right 50 and _top
					// 50. _left and _bottom are each Math.Round(0.5), which is 0.
					if (_a >= (float)270)
					{
						_right = FArrowDeltaX + _bentX;
						_l = (float)(_cosH - _sinD + 0.5);
						if (_l > _right)
						{
							_right = (int)System.Math.Round((double)_l);
						}
						_l = (float)(-_sinD - _cosH + 0.5);
						if (_l > _left)
						{
							_left = (int)System.Math.Round((double)_l);
						}
						_l = (float)(_sinH + _cosD + 0.5);
						if (_top < _l)
						{
							_top = (int)System.Math.Round((double)_l);
						}
						_bottom = FArrowDeltaY + _bentY;
						_l = (float)(_cosD - _sinH + 0.5);
						if (_bottom < _l)
						{
							_bottom = (int)System.Math.Round((double)_l);
						}
					}
					else
					{
						if (_a > (float)180)
						{
							_left = -FArrowDeltaX + _bentX;
							_l = (float)(-_sinD - _cosH + 0.5);
							if (_l > _left)
							{
								_left = (int)System.Math.Round((double)_l);
							}
							_l = (float)(-_sinD + _cosH + 0.5);
							if (_l > _right)
							{
								_right = (int)System.Math.Round((double)_l);
							}
							_l = (float)(_sinH - _cosD + 0.5);
							if (_top < _l)
							{
								_top = (int)System.Math.Round((double)_l);
							}
							_bottom = FArrowDeltaY + _bentY;
							_l = (float)(-_cosD - _sinH + 0.5);
							if (_bottom < _l)
							{
								_bottom = (int)System.Math.Round((double)_l);
							}
						}
						else
						{
							if (_a > (float)90)
							{
								_left = -FArrowDeltaX + _bentX;
								_l = (float)(_sinD - _cosH + 0.5);
								if (_l > _left)
								{
									_left = (int)System.Math.Round((double)_l);
								}
								_l = (float)(_sinD + _cosH + 0.5);
								if (_l > _right)
								{
									_right = (int)System.Math.Round((double)_l);
								}
								_top = -FArrowDeltaY + _bentY;
								_l = (float)(_sinH - _cosD + 0.5);
								if (_top < _l)
								{
									_top = (int)System.Math.Round((double)_l);
								}
								_l = (float)(-_cosD - _sinH + 0.5);
								if (_bottom < _l)
								{
									_bottom = (int)System.Math.Round((double)_l);
								}
							}
							else
							{
								_right = FArrowDeltaX + _bentX;
								_l = (float)(_sinD + _cosH + 0.5);
								if (_l > _right)
								{
									_right = (int)System.Math.Round((double)_l);
								}
								_l = (float)(_sinD - _cosH + 0.5);
								if (_l > _left)
								{
									_left = (int)System.Math.Round((double)_l);
								}
								_top = -FArrowDeltaY + _bentY;
								_l = (float)(_sinH + _cosD + 0.5);
								if (_top < _l)
								{
									_top = (int)System.Math.Round((double)_l);
								}
								_l = (float)(_cosD - _sinH + 0.5);
								if (_bottom < _l)
								{
									_bottom = (int)System.Math.Round((double)_l);
								}
							}
						}
					}
				}
				// Grows the extents so the caption, offset by the caption deltas, fits beyond the
				// arrow end, and anchors the caption at the corner facing the arrow. Example:
				// horizontal at 45° with _right 50, CaptionW 40 and CaptionDeltaX 0 gives _right
				// 90.
				if (FCaptionVisible && Caption != null && Caption.Length > 0)
				{
					// A vertical caption is rotated, so its height counts along X and its width
					// along Y. The alignments picked differ from the horizontal case for the same
					// quadrant.
					if (FCaptionVertical)
					{
						if (_a >= (float)270)
						{
							FCaptionRec.Align = RtRichLabel.TRtContentAlignment.TopRight;
							if (- FCaptionDeltaX > _left + _right)
							{
								_left = -FCaptionDeltaX - _right;
							}
							_l = (float)((double)CaptionH() + (double)FCaptionDeltaX + _right);
							if (_l > _right)
							{
								_right = (int)System.Math.Round((double)_l);
							}
							if (- FCaptionDeltaY > _top + _bottom)
							{
								_top = -FCaptionDeltaY - _bottom;
							}
							_l = (float)((double)CaptionW() + (double)FCaptionDeltaY + _bottom);
							if (_l > _bottom)
							{
								_bottom = (int)System.Math.Round((double)_l);
							}
						}
						else
						{
							if (_a > (float)180)
							{
								FCaptionRec.Align = RtRichLabel.TRtContentAlignment.BottomRight;
								if (FCaptionDeltaX > _right + _left)
								{
									_right = FCaptionDeltaX - _left;
								}
								_l = (float)((double)CaptionH() - (double)FCaptionDeltaX + _left);
								if (_l > _left)
								{
									_left = (int)System.Math.Round((double)_l);
								}
								if (- FCaptionDeltaY > _top + _bottom)
								{
									_top = -FCaptionDeltaY - _bottom;
								}
								_l = (float)((double)CaptionW() + (double)FCaptionDeltaY + _bottom);
								if (_l > _bottom)
								{
									_bottom = (int)System.Math.Round((double)_l);
								}
							}
							else
							{
								if (_a > (float)90)
								{
									FCaptionRec.Align = RtRichLabel.TRtContentAlignment.BottomLeft;
									if (FCaptionDeltaX > _right + _left)
									{
										_right = FCaptionDeltaX - _left;
									}
									_l = (float)((double)CaptionH() - (double)FCaptionDeltaX + _left);
									if (_l > _left)
									{
										_left = (int)System.Math.Round((double)_l);
									}
									if (FCaptionDeltaY > _bottom + _top)
									{
										_bottom = FCaptionDeltaY - _top;
									}
									_l = (float)((double)CaptionW() - (double)FCaptionDeltaY + _top);
									if (_l > _top)
									{
										_top = (int)System.Math.Round((double)_l);
									}
								}
								else
								{
									FCaptionRec.Align = RtRichLabel.TRtContentAlignment.TopLeft;
									if (- FCaptionDeltaX > _left + _right)
									{
										_left = -FCaptionDeltaX - _right;
									}
									_l = (float)((double)CaptionH() + (double)FCaptionDeltaX + _right);
									if (_l > _right)
									{
										_right = (int)System.Math.Round((double)_l);
									}
									if (FCaptionDeltaY > _bottom + _top)
									{
										_bottom = FCaptionDeltaY - _top;
									}
									_l = (float)((double)CaptionW() - (double)FCaptionDeltaY + _top);
									if (_l > _top)
									{
										_top = (int)System.Math.Round((double)_l);
									}
								}
							}
						}
					}
					else
					{
						if (_a >= (float)270)
						{
							FCaptionRec.Align = RtRichLabel.TRtContentAlignment.TopLeft;
							if (- FCaptionDeltaX > _left + _right)
							{
								_left = -FCaptionDeltaX - _right;
							}
							_l = (float)((double)CaptionW() + (double)FCaptionDeltaX + _right);
							if (_l > _right)
							{
								_right = (int)System.Math.Round((double)_l);
							}
							if (- FCaptionDeltaY > _top + _bottom)
							{
								_top = -FCaptionDeltaY - _bottom;
							}
							_l = (float)((double)CaptionH() + (double)FCaptionDeltaY + _bottom);
							if (_l > _bottom)
							{
								_bottom = (int)System.Math.Round((double)_l);
							}
						}
						else
						{
							if (_a > (float)180)
							{
								FCaptionRec.Align = RtRichLabel.TRtContentAlignment.TopRight;
								if (FCaptionDeltaX > _right + _left)
								{
									_right = FCaptionDeltaX - _left;
								}
								_l = (float)((double)CaptionW() - (double)FCaptionDeltaX + _left);
								if (_l > _left)
								{
									_left = (int)System.Math.Round((double)_l);
								}
								if (- FCaptionDeltaY > _top + _bottom)
								{
									_top = -FCaptionDeltaY - _bottom;
								}
								_l = (float)((double)CaptionH() + (double)FCaptionDeltaY + _bottom);
								if (_l > _bottom)
								{
									_bottom = (int)System.Math.Round((double)_l);
								}
							}
							else
							{
								if (_a > (float)90)
								{
									FCaptionRec.Align = RtRichLabel.TRtContentAlignment.BottomRight;
									if (FCaptionDeltaX > _left + _right)
									{
										_right = FCaptionDeltaX - _left;
									}
									_l = (float)((double)CaptionW() - (double)FCaptionDeltaX + _left);
									if (_l > _left)
									{
										_left = (int)System.Math.Round((double)_l);
									}
									if (FCaptionDeltaY > _bottom + _top)
									{
										_bottom = FCaptionDeltaY - _top;
									}
									_l = (float)((double)CaptionH() - (double)FCaptionDeltaY + _top);
									if (_l > _top)
									{
										_top = (int)System.Math.Round((double)_l);
									}
								}
								else
								{
									FCaptionRec.Align = RtRichLabel.TRtContentAlignment.BottomLeft;
									if (- FCaptionDeltaX > _left + _right)
									{
										_left = -FCaptionDeltaX - _right;
									}
									_l = (float)((double)CaptionW() + (double)FCaptionDeltaX + _right);
									if (_l > _right)
									{
										_right = (int)System.Math.Round((double)_l);
									}
									if (FCaptionDeltaY > _bottom + _top)
									{
										_bottom = FCaptionDeltaY - _top;
									}
									_l = (float)((double)CaptionH() - (double)FCaptionDeltaY + _top);
									if (_l > _top)
									{
										_top = (int)System.Math.Round((double)_l);
									}
								}
							}
						}
					}
				}
				// The left and top extents become the hot point's offset inside the control, and
				// FHotPoint becomes the hot point's position in the parent.
				FHotDelta.X = _left;
				FHotDelta.Y = _top;
				FHotPoint.X = FLeft + FHotDelta.X;
				FHotPoint.Y = FTop + FHotDelta.Y;
				FLeft = FHotPoint.X - FHotDelta.X;
				FTop = FHotPoint.Y - FHotDelta.Y;
				// Leaves 5 extra pixels on the right and bottom for the drop shadow.
				if (FDoBack && FDoDropShadow)
				{
					_right = _right + 5;
					_bottom = _bottom + 5;
				}
				// The +1 counts both edge pixels. Example: _left 0 and _right 50 give a width of
				// 51.
				FWidth = _left + _right + 1;
				FHeight = _top + _bottom + 1;
				if (FArrowSettings.Visible)
				{
					// Keeps the bent hit rectangle at least 6 pixels thick (2 * _d).
					if (_d < (float)3)
					{
						_d = (float)3;
					}
					FCaptionRect.Left = FHotDelta.X + FArrowDeltaX;
					FCaptionRect.Top = FHotDelta.Y + FArrowDeltaY;
					if (FBentLength > 0)
					{
						if (FCaptionVertical)
						{
							// A vertical bent goes down only when DeltaY > 0, which agrees with kq
							// in PaintGr, where 0 counts as upward.
							if (FArrowDeltaY > 0)
							{
								FBentRect.Y = (float)((double)FCaptionRect.Top - (double)_d);
								FCaptionRect.Top = FCaptionRect.Top + FBentLength;
							}
							else
							{
								FBentRect.Y = (float)((double)(FCaptionRect.Top - FBentLength) - (double)_d);
								FCaptionRect.Top = FCaptionRect.Top - FBentLength;
							}
							FBentRect.X = (float)((double)(FHotDelta.X + FArrowDeltaX) - (double)_d);
							FBentRect.Height = (float)(FBentLength + 2d * _d);
							FBentRect.Width = (float)(2d * _d);
						}
						else
						{
							// A horizontal bent goes right when DeltaX >= 0, which agrees with kp
							// in PaintGr, where 0 counts as rightward.
							if (FArrowDeltaX >= 0)
							{
								FBentRect.X = (float)((double)FCaptionRect.Left - (double)_d);
								FCaptionRect.Left = FCaptionRect.Left + FBentLength;
							}
							else
							{
								FBentRect.X = (float)((double)(FHotDelta.X + FArrowDeltaX - FBentLength) - (double)_d);
								FCaptionRect.Left = FCaptionRect.Left - FBentLength;
							}
							FBentRect.Y = (float)((double)(FHotDelta.Y + FArrowDeltaY) - (double)_d);
							FBentRect.Width = (float)(FBentLength + 2d * _d);
							FBentRect.Height = (float)(2d * _d);
						}
					}
					FBentLengthX = (float)FCaptionRect.Left;
					FBentLengthY = (float)FCaptionRect.Top;
					((TControl)FArrowGrip).SetBounds(Left + FHotDelta.X + FArrowDeltaX - ((TControl)FArrowGrip).Width / 2, Top + FHotDelta.Y + FArrowDeltaY - ((TControl)FArrowGrip).Height / 2 + 1, ((TControl)FArrowGrip).Width, ((TControl)FArrowGrip).Height);
					// The grips live on the parent, so Left and Top are added. The bent grip is an
					// 18x4 bar centred on the bent end when the caption is vertical, and 4x18
					// otherwise.
					if (FCaptionVertical)
					{
						((TControl)FBentLengthGrip).SetBounds((int)System.Math.Round((double)Left + FBentLengthX - 9), (int)System.Math.Round((double)Top + FBentLengthY - 2), 18, 4);
					}
					else
					{
						((TControl)FBentLengthGrip).SetBounds((int)System.Math.Round((double)Left + FBentLengthX - 2), (int)System.Math.Round((double)Top + FBentLengthY - 8), 4, 18);
					}
					FCaptionRect.Left = FCaptionRect.Left + FCaptionDeltaX;
					FCaptionRect.Top = FCaptionRect.Top + FCaptionDeltaY;
				}
				else
				{
					// Without a visible arrow, the caption starts at the hot point and the caption
					// deltas are not applied.
					FCaptionRect.Left = FHotDelta.X;
					FCaptionRect.Top = FHotDelta.Y;
				}
				if (FCaptionVisible && Caption != null && Caption.Length > 0)
				{
					if (FCaptionVertical)
					{
						// The caption grows to the left when the arrow points left, and upward
						// when the arrow points up or is level (DeltaY <= 0), so the caption does
						// not cover the arrow end.
						if (FArrowDeltaX < 0)
						{
							FCaptionRect.Left = (int)System.Math.Round((double)FCaptionRect.Left - (double)CaptionH());
						}
						if (FArrowDeltaY <= 0)
						{
							FCaptionRect.Top = (int)System.Math.Round((double)FCaptionRect.Top - (double)CaptionW());
						}
						FCaptionRect.Right = FCaptionRect.Left + (int)System.Math.Round((double)CaptionH());
						FCaptionRect.Bottom = FCaptionRect.Top + (int)System.Math.Round((double)CaptionW());
					}
					else
					{
						if (FArrowDeltaX < 0)
						{
							FCaptionRect.Left = (int)System.Math.Round((double)FCaptionRect.Left - (double)CaptionW());
						}
						if (FArrowDeltaY <= 0)
						{
							FCaptionRect.Top = (int)System.Math.Round((double)FCaptionRect.Top - (double)CaptionH());
						}
						FCaptionRect.Right = FCaptionRect.Left + (int)System.Math.Round((double)CaptionW());
						FCaptionRect.Bottom = FCaptionRect.Top + (int)System.Math.Round((double)CaptionH());
					}
					// The text anchor is the caption-rectangle corner nearest the arrow end, moved
					// inward by CaptionB on both axes.
					if (FArrowDeltaX < 0)
					{
						FCaptionRec.X = (float)((double)FCaptionRect.Right - (double)CaptionB());
					}
					else
					{
						FCaptionRec.X = (float)((double)FCaptionRect.Left + (double)CaptionB());
					}
					if (FArrowDeltaY <= 0)
					{
						FCaptionRec.Y = (float)((double)FCaptionRect.Bottom - (double)CaptionB());
					}
					else
					{
						FCaptionRec.Y = (float)((double)FCaptionRect.Top + (double)CaptionB());
					}
					((TControl)FCaptionGrip).SetBounds(Left + FCaptionRect.Right - ((TControl)FCaptionGrip).Width, Top + FCaptionRect.Bottom - ((TControl)FCaptionGrip).Height, ((TControl)FCaptionGrip).Width, ((TControl)FCaptionGrip).Height);
					FCaptionRec.Font.FillColor = ForeColor;
				}
			}
		}
		
		// Type public 
		public override void UpdatePosition()
		{
			
			// Moves the grips to follow the control after the base repositions it. It reuses the
			// values SetHotDelta cached rather than recomputing them. The arrow grip here takes
			// its size from ArrowGripImage, whereas SetHotDelta uses the grip's current size.
			base.UpdatePosition();
			if (FArrowSettings.Visible)
			{
				((TControl)FArrowGrip).SetBounds(Left + FHotDelta.X + FArrowDeltaX - ((TGraphic)RtMarkers.Units.RtMarkers.ArrowGripImage).Width / 2, Top + FHotDelta.Y + FArrowDeltaY - ((TGraphic)RtMarkers.Units.RtMarkers.ArrowGripImage).Height / 2 + 1, ((TGraphic)RtMarkers.Units.RtMarkers.ArrowGripImage).Width, ((TGraphic)RtMarkers.Units.RtMarkers.ArrowGripImage).Height);
				if (FCaptionVertical)
				{
					((TControl)FBentLengthGrip).SetBounds((int)System.Math.Round((double)Left + FBentLengthX - 9), (int)System.Math.Round((double)Top + FBentLengthY - 2), 18, 4);
				}
				else
				{
					((TControl)FBentLengthGrip).SetBounds((int)System.Math.Round((double)Left + FBentLengthX - 2), (int)System.Math.Round((double)Top + FBentLengthY - 8), 4, 18);
				}
			}
			if (FCaptionVisible && Caption != null && Caption.Length > 0)
			{
				((TControl)FCaptionGrip).SetBounds(Left + FCaptionRect.Right - ((TControl)FCaptionGrip).Width, Top + FCaptionRect.Bottom - ((TControl)FCaptionGrip).Height, ((TControl)FCaptionGrip).Width, ((TControl)FCaptionGrip).Height);
			}
		}
		
		// Type public 
		public override void WriteTo(TStream Stream)
		{
			
			// Binary layout after the base data: three 4-byte floats, three 4-byte ints, a 1-byte
			// bool, two axis-reference strings and two 8-byte doubles. ReadFrom(TStream) must read
			// them in exactly this order.
			base.WriteTo(Stream);
			Stream.Write(FArrowSettings.PointLength, 4);
			Stream.Write(FArrowSettings.InnerLength, 4);
			Stream.Write(FArrowSettings.PointHeight, 4);
			Stream.Write(FArrowDeltaX, 4);
			Stream.Write(FArrowDeltaY, 4);
			Stream.Write(FBentLength, 4);
			Stream.Write(FHoverGrips, 1);
			RtIO.Units.RtIO.StringToStream(Stream, RtIO.Units.RtIO.GetComponentRef(XAxis));
			RtIO.Units.RtIO.StringToStream(Stream, RtIO.Units.RtIO.GetComponentRef(YAxis));
			Stream.Write(FX, 8);
			Stream.Write(FY, 8);
			// Then comes a true flag, the dragging-options byte, and a false flag that ends the
			// section. ReadFrom reads the options byte only after a true flag.
			bool _prop = true;
			Stream.Write(_prop, 1);
			Stream.Write((byte)FDraggingOptions, 1);
			_prop = false;
			Stream.Write(_prop, 1);
		}
		
		// Type public 
		public override void ReadFrom(TStream Stream)
		{
			
			// Values are assigned through properties, so their setters run: undo entries are
			// pushed if a stack is set, Modified is called, and BentLength is made non-negative.
			base.ReadFrom(Stream);
			double _prop = 0;
			bool _flag = false;
			int _dimension = 0;
			float _loaded = 0;
			Stream.Read(ref _loaded, 4);
			Arrow.PointLength = _loaded;
			Stream.Read(ref _loaded, 4);
			Arrow.InnerLength = _loaded;
			Stream.Read(ref _loaded, 4);
			Arrow.PointHeight = _loaded;
			Stream.Read(ref _dimension, 4);
			ArrowDeltaX = _dimension;
			Stream.Read(ref _dimension, 4);
			ArrowDeltaY = _dimension;
			Stream.Read(ref _dimension, 4);
			BentLength = _dimension;
			Stream.Read(ref _flag, 1);
			HoverGrips = _flag;
			XAxis = RtIO.Units.RtIO.GetComponentFromRef(RtIO.Units.RtIO.StringFromStream(Stream)) as RtAxis.TRtAxis;
			YAxis = RtIO.Units.RtIO.GetComponentFromRef(RtIO.Units.RtIO.StringFromStream(Stream)) as RtAxis.TRtAxis;
			Stream.Read(ref _prop, 8);
			X = _prop;
			Stream.Read(ref _prop, 8);
			Y = _prop;
			Stream.Read(ref _flag, 1);
			byte _options = 0;
			// After a true flag, one options byte is read and then the flag that follows it is
			// consumed. The options go straight into the field, with no undo entry.
			if (_flag)
			{
				Stream.Read(ref _options, 1);
				FDraggingOptions = (TRtArrowMarkerDraggingOptions)_options;
				Stream.Read(ref _flag, 1);
			}
		}
		
		/// <summary>
		/// Read the object using XMLNodes instead of the Stream.
		/// 
		/// Elements for inheriting objects would usually be created by calling this method of the parent-classes.
		/// </summary>
		/// <param name="Node"> Assigning-object</param>
		// Type public 
		public override void ReadFrom(IXMLNode Node)
		{
			
			// The Properties, Arrow and Location node names and their attribute names must match
			// those WriteToInner writes. An axis reference that resolves to something other than a
			// TRtAxis becomes null through the as cast.
			base.ReadFrom(Node);
			IXMLNode Props = Node.GetChildNodes().GetNode(OleVariantHelper.op_Implicit("Properties"));
			HoverGrips = OleVariantHelper.op_Implicit(Props.GetAttribute("HoverGrips"));
			DraggingOptions = (TRtArrowMarkerDraggingOptions)(byte)Borland.Vcl.Units.SysUtils.StrToInt(OleVariantHelper.op_Implicit(Props.GetAttribute("DraggingOptions")));
			IXMLNode ArrowNode = Node.GetChildNodes().GetNode(OleVariantHelper.op_Implicit("Arrow"));
			Arrow.Visible = OleVariantHelper.op_Implicit(ArrowNode.GetAttribute("Visible"));
			Arrow.PointLength = (float)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(OleVariantHelper.op_Implicit(ArrowNode.GetAttribute("PointLength")));
			Arrow.InnerLength = (float)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(OleVariantHelper.op_Implicit(ArrowNode.GetAttribute("InnerLength")));
			Arrow.PointHeight = (float)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(OleVariantHelper.op_Implicit(ArrowNode.GetAttribute("PointHeight")));
			ArrowDeltaX = OleVariantHelper.op_Implicit(ArrowNode.GetAttribute("DeltaX"));
			ArrowDeltaY = OleVariantHelper.op_Implicit(ArrowNode.GetAttribute("DeltaY"));
			BentLength = OleVariantHelper.op_Implicit(ArrowNode.GetAttribute("BentLength"));
			IXMLNode LocNode = Node.GetChildNodes().GetNode(OleVariantHelper.op_Implicit("Location"));
			XAxis = RtIO.Units.RtIO.GetComponentFromRef(OleVariantHelper.op_Implicit(LocNode.GetAttribute("XAxis"))) as RtAxis.TRtAxis;
			X = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(OleVariantHelper.op_Implicit(LocNode.GetAttribute("X")));
			YAxis = RtIO.Units.RtIO.GetComponentFromRef(OleVariantHelper.op_Implicit(LocNode.GetAttribute("YAxis"))) as RtAxis.TRtAxis;
			Y = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(OleVariantHelper.op_Implicit(LocNode.GetAttribute("Y")));
		}
		
		// Type public 
		public override void WriteTo(TCustomIniFile Ini, string Section)
		{
			
			// The arrow's keys carry an "Arrow." prefix in the section, and the axes are stored as
			// component references.
			base.WriteTo(Ini, Section);
			Ini.WriteBool(Section, "HoverGrips", FHoverGrips);
			Ini.WriteInteger(Section, "DraggingOptions", (int)(byte)FDraggingOptions);
			Ini.WriteBool(Section, "Arrow.Visible", FArrowSettings.Visible);
			Ini.WriteString(Section, "Arrow.PointLength", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrowSettings.PointLength));
			Ini.WriteString(Section, "Arrow.InnerLength", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrowSettings.InnerLength));
			Ini.WriteString(Section, "Arrow.PointHeight", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrowSettings.PointHeight));
			Ini.WriteInteger(Section, "Arrow.DeltaX", FArrowDeltaX);
			Ini.WriteInteger(Section, "Arrow.DeltaY", FArrowDeltaY);
			Ini.WriteInteger(Section, "Arrow.BentLength", FBentLength);
			Ini.WriteString(Section, "XAxis", RtIO.Units.RtIO.GetComponentRef(FXAxis));
			Ini.WriteString(Section, "X", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(X));
			Ini.WriteString(Section, "YAxis", RtIO.Units.RtIO.GetComponentRef(FYAxis));
			Ini.WriteString(Section, "Y", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(Y));
		}
		
		// Type public 
		public override void ReadFrom(TCustomIniFile Ini, string Section)
		{
			
			// Each read falls back to the current value, so a missing key leaves that property
			// unchanged.
			base.ReadFrom(Ini, Section);
			HoverGrips = Ini.ReadBool(Section, "HoverGrips", FHoverGrips);
			DraggingOptions = (TRtArrowMarkerDraggingOptions)(byte)Ini.ReadInteger(Section, "DraggingOptions", (int)(byte)FDraggingOptions);
			Arrow.Visible = Ini.ReadBool(Section, "Arrow.Visible", FArrowSettings.Visible);
			Arrow.PointLength = (float)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Arrow.PointLength", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrowSettings.PointLength)));
			Arrow.InnerLength = (float)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Arrow.InnerLength", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrowSettings.InnerLength)));
			Arrow.PointHeight = (float)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Arrow.PointHeight", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrowSettings.PointHeight)));
			ArrowDeltaX = Ini.ReadInteger(Section, "Arrow.DeltaX", FArrowDeltaX);
			ArrowDeltaY = Ini.ReadInteger(Section, "Arrow.DeltaY", FArrowDeltaY);
			BentLength = Ini.ReadInteger(Section, "Arrow.BentLength", FBentLength);
			XAxis = RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section, "XAxis", "")) as RtAxis.TRtAxis;
			X = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "X", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(X)));
			YAxis = RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section, "YAxis", "")) as RtAxis.TRtAxis;
			Y = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Y", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(Y)));
		}

		
		/// <summary>
		/// Sign used for a horizontal bent. Zero counts as positive: kp(0) = 1, kp(-3) = -1.
		/// </summary>
		private static int kp(int Value)
		{
			int result = default(int);
			
			if (Value < 0)
			{
				result = -1;
			}
			else
			{
				result = 1;
			}
			return result;
		}
		
		/// <summary>
		/// Sign used for a vertical bent. Zero counts as negative: kq(0) = -1, kq(4) = 1.
		/// </summary>
		private static int kq(int Value)
		{
			int result = default(int);
			
			if (Value <= 0)
			{
				result = -1;
			}
			else
			{
				result = 1;
			}
			return result;
		}
		
		static TRtLabelWithArrowMarker()
		{
			// Forces the static constructor of RtMarkers.Units.RtMarkers to run before this class
			// is used. UpdatePosition reads ArrowGripImage from that type.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtMarkers.Units.RtMarkers).TypeHandle);
		}
		
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public Borland.Vcl.TNotifyEvent get_OnArrowEndMoving()
    {
      Borland.Vcl.TNotifyEvent Result = this.mArrowEndMoving;
      return Result;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnArrowEndMoving(Borland.Vcl.TNotifyEvent Value)
    {
      this.mArrowEndMoving = Value;
    }

    /// <summary>
    /// The event holds a single handler. add replaces any stored handler instead of combining with
    /// it, and remove clears the slot only when given the stored handler. The accessors are
    /// Synchronized, so they lock on the instance.
    /// </summary>
    public event Borland.Vcl.TNotifyEvent OnArrowEndMoving
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        this.set_OnArrowEndMoving(value);
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        if (object.Equals(this.get_OnArrowEndMoving(), value))
          this.set_OnArrowEndMoving((Borland.Vcl.TNotifyEvent) null);
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public Borland.Vcl.TNotifyEvent get_OnArrowEndMoved()
    {
      Borland.Vcl.TNotifyEvent Result = this.mArrowEndMoved;
      return Result;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnArrowEndMoved(Borland.Vcl.TNotifyEvent Value)
    {
      this.mArrowEndMoved = Value;
    }

    public event Borland.Vcl.TNotifyEvent OnArrowEndMoved
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        this.set_OnArrowEndMoved(value);
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        if (object.Equals(this.get_OnArrowEndMoved(), value))
          this.set_OnArrowEndMoved((Borland.Vcl.TNotifyEvent) null);
      }
    }

    [System.ComponentModel.DefaultValue((short) 15)]
    [System.ComponentModel.Browsable(true)]
    public TRtArrowMarkerDraggingOptions DraggingOptions
    {
      get
      {
        TRtArrowMarkerDraggingOptions result = this.FDraggingOptions;
        return result;
      }
      set
      {
        // The setter assigns directly: no undo entry and no Modified.
        this.FDraggingOptions = value;
      }
    }

    /// <summary>
    /// These base properties are declared again with Browsable(true). Each accessor just forwards
    /// to base.
    /// </summary>
    [RtRichLabel.TRtRichCaption]
    [System.ComponentModel.Browsable(true)]
    public string Caption
    {
      [return: RtRichLabel.TRtRichCaption]
      get
      {
        return base.Caption;
      }
      [param: RtRichLabel.TRtRichCaption]
      set
      {
        base.Caption = value;
      }
    }

    [System.ComponentModel.Browsable(true)]
    public bool CaptionVisible
    {
      get
      {
        return base.CaptionVisible;
      }
      set
      {
        base.CaptionVisible = value;
      }
    }

    [System.ComponentModel.Browsable(true)]
    public bool CaptionVertical
    {
      get
      {
        return base.CaptionVertical;
      }
      set
      {
        base.CaptionVertical = value;
      }
    }

    [System.ComponentModel.Browsable(true)]
    public int CaptionDeltaX
    {
      get
      {
        return base.CaptionDeltaX;
      }
      set
      {
        base.CaptionDeltaX = value;
      }
    }

    [System.ComponentModel.Browsable(true)]
    public int CaptionDeltaY
    {
      get
      {
        return base.CaptionDeltaY;
      }
      set
      {
        base.CaptionDeltaY = value;
      }
    }

    [System.ComponentModel.Browsable(true)]
    public RtStyles.TRtArrowSettings Arrow
    {
      get
      {
        RtStyles.TRtArrowSettings result = this.FArrowSettings;
        return result;
      }
      // The setter replaces only FArrowSettings. FLineSettings, which PaintGr, SetHotDelta and
      // CMHitTest read for width and pen, is not reassigned here.
      set
      {
        this.FArrowSettings = value;
      }
    }

    /// <summary>
    /// Not stored. The getter and setter go through GetArrowAngle and SetArrowAngle, which work on
    /// the deltas.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    public float ArrowAngle
    {
      get
      {
        return this.GetArrowAngle();
      }
      set
      {
        this.SetArrowAngle(value);
      }
    }

    /// <summary>
    /// Not stored either. It is derived from the deltas, and setting it rescales them at the
    /// current angle.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    public float ArrowLength
    {
      get
      {
        return this.GetArrowLength();
      }
      set
      {
        this.SetArrowLength(value);
      }
    }

    [System.ComponentModel.Browsable(true)]
    public int ArrowDeltaX
    {
      get
      {
        return this.FArrowDeltaX;
      }
      set
      {
        this.SetArrowDeltaX(value);
      }
    }

    [System.ComponentModel.Browsable(true)]
    public int ArrowDeltaY
    {
      get
      {
        return this.FArrowDeltaY;
      }
      set
      {
        this.SetArrowDeltaY(value);
      }
    }

    [System.ComponentModel.Browsable(true)]
    public int BentLength
    {
      get
      {
        return this.FBentLength;
      }
      set
      {
        this.SetBentLength(value);
      }
    }

    [System.ComponentModel.Browsable(true)]
    public TCursor ArrowEndGripCursor
    {
      get
      {
        return this.GetArrowEndGripGripCursor();
      }
      set
      {
        this.SetArrowEndGripGripCursor(value);
      }
    }

    [System.ComponentModel.Browsable(true)]
    public TCursor BentLengthGripCursor
    {
      get
      {
        return this.GetBentLengthGripCursor();
      }
      set
      {
        this.SetBentLengthGripCursor(value);
      }
    }

    [System.ComponentModel.Browsable(true)]
    public TCursor CaptionGripCursor
    {
      get
      {
        return this.GetCaptionGripCursor();
      }
      set
      {
        this.SetCaptionGripCursor(value);
      }
    }

    [System.ComponentModel.Browsable(true)]
    public bool HoverGrips
    {
      get
      {
        return this.FHoverGrips;
      }
      set
      {
        // Assigned directly. CMMouseEnter and CMMouseLeave test it each time they run.
        this.FHoverGrips = value;
      }
    }

    [System.ComponentModel.Browsable(true)]
    public RtAxis.TRtAxis XAxis
    {
      get
      {
        return base.XAxis;
      }
      set
      {
        base.XAxis = value;
      }
    }

    [System.ComponentModel.Browsable(true)]
    public double X
    {
      get
      {
        return base.X;
      }
      set
      {
        base.X = value;
      }
    }

    [System.ComponentModel.Browsable(true)]
    public RtAxis.TRtAxis YAxis
    {
      get
      {
        return base.YAxis;
      }
      set
      {
        base.YAxis = value;
      }
    }

    [System.ComponentModel.Browsable(true)]
    public double Y
    {
      get
      {
        return base.Y;
      }
      set
      {
        base.Y = value;
      }
    }

    [System.ComponentModel.Browsable(true)]
    public RtSeries.TRtSeries SnappedSeries
    {
      get
      {
        return base.SnappedSeries;
      }
      set
      {
        base.SnappedSeries = value;
      }
    }

    [System.ComponentModel.Browsable(true)]
    public int SnappedIdx
    {
      get
      {
        return base.SnappedIdx;
      }
      set
      {
        base.SnappedIdx = value;
      }
    }
	}
}
