/*
 * Provides small grip controls for dragging parts of a TRtLabelWithArrowMarker: the base grip
 * moves the arrow end, one subclass changes the bent length and another moves the caption. Each
 * grip is created with the marker as owner. On mouse down it records the marker's offsets and the
 * screen cursor position. On each move it sets the offsets to start plus cursor travel and calls
 * UpdatePosition. Grips start hidden and are shown or hidden by the mouse enter and leave
 * messages.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Borland.Vcl;
namespace RtMarkers{
public class TRtArrowGrip : Borland.Vcl.TGraphicControl {
	/// <summary>
	/// Repaints the parent only when it is a TRtGraph2D whose SmoothingMode is 0; other parents are
	/// not invalidated here.
	/// </summary>
	internal void UpdateBkOnMove(){
		if (((object)(Parent) is RtGraph2D.TRtGraph2D) && (((RtGraph2D.TRtGraph2D)(Parent)).SmoothingMode == 0)) {
			((Borland.Vcl.TControl)(Parent)).Invalidate();
		}
	}
	[Borland.Delphi.MessageMethodAttribute(45075)]
	public virtual void CMMouseEnter(ref Borland.Vcl.TMessage Msg) {
		this.Visible = true;
	}
	[Borland.Delphi.MessageMethodAttribute(45076)]
	public virtual void CMMouseLeave(ref Borland.Vcl.TMessage Msg) {
		// Converts the cursor into the marker's parent coordinates to compare it with the marker's
		// BoundsRect; while the cursor is still over the marker, all three grips stay visible,
		// otherwise only this grip hides.
		Borland.Vcl.TPoint aPoint = ((Borland.Vcl.TControl)(this.FParentArrow)).Parent.ScreenToClient(Controls.Mouse.CursorPos);
		if (RtMath.Units.RtMath.PointInRect(aPoint,((Borland.Vcl.TControl)(this.FParentArrow)).BoundsRect)) {
			this.FParentArrow.FArrowGrip.Visible = true;
			((Borland.Vcl.TControl)(this.FParentArrow.FBentLengthGrip)).Visible = true;
			((Borland.Vcl.TControl)(this.FParentArrow.FCaptionGrip)).Visible = true;
		}
		else {
			this.Visible = false;
		}
	}
	protected internal override void Paint() {
		this.Canvas.Draw(0,0,(Borland.Vcl.TGraphic)(RtMarkers.Units.RtMarkers.ArrowGripImage));
	}
	protected internal override void MouseDown(Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y) {
		// A drag starts only when the held keys equal FStartMoveKeys exactly and no drag is
		// running, so extra modifier keys prevent it.
		if ((Shift == this.FParentArrow.FStartMoveKeys) && (!this.FDragging)) {
			if (this.FParentArrow.FUndoStack != null) {
				// All seven properties are pushed in one group, so a single undo restores the
				// whole marker layout, whichever grip was dragged.
				this.FParentArrow.FUndoStack.StartGroup(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize),"RtLocalize:sMarkerPartsChanging"));
				this.FParentArrow.FUndoStack.PushProperty(this.FParentArrow,"","Left");
				this.FParentArrow.FUndoStack.PushProperty(this.FParentArrow,"","Top");
				this.FParentArrow.FUndoStack.PushProperty(this.FParentArrow,"","ArrowDeltaX");
				this.FParentArrow.FUndoStack.PushProperty(this.FParentArrow,"","ArrowDeltaY");
				this.FParentArrow.FUndoStack.PushProperty(this.FParentArrow,"","CaptionDeltaX");
				this.FParentArrow.FUndoStack.PushProperty(this.FParentArrow,"","CaptionDeltaY");
				this.FParentArrow.FUndoStack.PushProperty(this.FParentArrow,"","BentLength");
				this.FParentArrow.FUndoStack.StopGroup();
			}
			this.FDragging = true;
			// The screen cursor position is stored, and MouseMove measures travel against it
			// rather than against the local X and Y.
			this.FDragStart = Controls.Mouse.CursorPos;
			this.FStartDeltaArrow.X = this.FParentArrow.FArrowDeltaX;
			this.FStartDeltaArrow.Y = this.FParentArrow.FArrowDeltaY;
			this.FStartDeltaCaption.X = this.FParentArrow.FCaptionDeltaX;
			this.FStartDeltaCaption.Y = this.FParentArrow.FCaptionDeltaY;
			this.FStartBent = this.FParentArrow.FBentLength;
		}
	}
	protected internal override void MouseMove(Borland.Vcl.TShiftState Shift, int X, int Y) {
		if (this.FDragging) {
			Borland.Vcl.TPoint aPoint = Controls.Mouse.CursorPos;
			// Offsets are start value plus total travel, not incremental: with FStartDeltaArrow.X
			// = 10 and the cursor 30 px right of FDragStart, FArrowDeltaX becomes 40.
			int dx = aPoint.X - this.FDragStart.X; int dy = Controls.Mouse.CursorPos.Y - this.FDragStart.Y;
			this.FParentArrow.FArrowDeltaX = this.FStartDeltaArrow.X + dx;
			this.FParentArrow.FArrowDeltaY = this.FStartDeltaArrow.Y + dy;
			this.FParentArrow.UpdatePosition();
			this.UpdateBkOnMove();
			// Only this base grip fires mArrowEndMoving; the subclass overrides of MouseMove do
			// not call it.
			if (this.FParentArrow.mArrowEndMoving != null) {
				this.FParentArrow.mArrowEndMoving(this.FParentArrow);
			}
		}
	}
	protected internal override void MouseUp(Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y) {
		// Cleared on every release, and mArrowEndMoved fires even when no drag had started.
		this.FDragging = false;
		if (this.FParentArrow.mArrowEndMoved != null) {
			this.FParentArrow.mArrowEndMoved(this.FParentArrow);
		}
	}
	protected internal TRtLabelWithArrowMarker FParentArrow;
	protected internal bool FDragging;
	protected internal Borland.Vcl.TPoint FDragStart;
	protected internal Borland.Vcl.TPoint FStartDeltaArrow;
	protected internal Borland.Vcl.TPoint FStartDeltaCaption;
	protected internal int FStartBent;
	public TRtArrowGrip(System.ComponentModel.Component AOwner) : base(AOwner){
		// Drops the opaque style and uses the parent background, so only the grip image covers
		// what lies beneath.
		this.ControlStyle = (this.ControlStyle & ~Borland.Vcl.TControlStyle.csOpaque) | Borland.Vcl.TControlStyle.csParentBackground;
		this.Width = ((Borland.Vcl.TGraphic)(RtMarkers.Units.RtMarkers.ArrowGripImage)).Width;
		this.Height = ((Borland.Vcl.TGraphic)(RtMarkers.Units.RtMarkers.ArrowGripImage)).Height;
		// FParentArrow is assigned only when the owner is a TRtLabelWithArrowMarker; the mouse
		// handlers read through it.
		if ((object)(AOwner) is TRtLabelWithArrowMarker) {
			this.FParentArrow = (TRtLabelWithArrowMarker)(object)(AOwner);
		}
		this.Cursor = Controls.crSizeAll;
		this.Visible = false;
	}
}
public class TRtBentLengthGrip : TRtArrowGrip {
	protected internal override void Paint() {
		Borland.Vcl.TCanvas aCanvas = this.Canvas;
		aCanvas.Brush.Color = Borland.Vcl.Units.Graphics.clBtnShadow;
		aCanvas.Pen.Color = Borland.Vcl.Units.Graphics.clBtnShadow;
		// Fills a shadow-coloured box, then outlines it in face colour one pixel smaller, leaving
		// a shadow line on the right and bottom edges.
		aCanvas.Rectangle(0,0,this.Width,this.Height);
		aCanvas.Pen.Color = Borland.Vcl.Units.Graphics.clBtnFace;
		aCanvas.Rectangle(0,0,this.Width - 1,this.Height - 1);
	}
	protected internal override void MouseMove(Borland.Vcl.TShiftState Shift, int X, int Y) {
		if (this.FDragging) {
			Borland.Vcl.TPoint aPoint = Controls.Mouse.CursorPos;
			int dx = aPoint.X - this.FDragStart.X; int dy = Controls.Mouse.CursorPos.Y - this.FDragStart.Y;
			// Only the axis matching the caption orientation counts: vertical captions use
			// vertical travel, others horizontal, multiplied by MySign of the arrow delta on that
			// axis before being added to FStartBent.
			if (this.FParentArrow.FCaptionVertical) {
				this.FParentArrow.FBentLength = this.FStartBent + RtMath.Units.RtMath.MySign(this.FParentArrow.FArrowDeltaY) * dy;
			}
			else {
				this.FParentArrow.FBentLength = this.FStartBent + RtMath.Units.RtMath.MySign(this.FParentArrow.FArrowDeltaX) * dx;
			}
			this.FParentArrow.UpdatePosition();
			this.UpdateBkOnMove();
		}
	}
	public TRtBentLengthGrip(System.ComponentModel.Component AOwner) : base(AOwner){
		// Fixed 4 by 20 size, replacing the image-based size set by the base constructor.
		this.Height = 20;
		this.Width = 4;
		this.Cursor = Controls.crHSplit;
	}
}
public class TRtCaptionGrip : TRtArrowGrip {
	protected internal override void Paint() {
		this.Canvas.Draw(0,0,(Borland.Vcl.TGraphic)(RtMarkers.Units.RtMarkers.CaptionGripImage));
	}
	protected internal override void MouseMove(Borland.Vcl.TShiftState Shift, int X, int Y) {
		if (this.FDragging) {
			Borland.Vcl.TPoint aPoint = Controls.Mouse.CursorPos;
			int dx = aPoint.X - this.FDragStart.X; int dy = Controls.Mouse.CursorPos.Y - this.FDragStart.Y;
			// Caption offsets follow the same start plus travel rule as the arrow, and the arrow
			// offsets stay unchanged.
			this.FParentArrow.FCaptionDeltaX = this.FStartDeltaCaption.X + dx;
			this.FParentArrow.FCaptionDeltaY = this.FStartDeltaCaption.Y + dy;
			this.FParentArrow.UpdatePosition();
			this.UpdateBkOnMove();
		}
	}
	public TRtCaptionGrip(System.ComponentModel.Component AOwner) : base(AOwner){
		this.Width = ((Borland.Vcl.TGraphic)(RtMarkers.Units.RtMarkers.CaptionGripImage)).Width;
		this.Height = ((Borland.Vcl.TGraphic)(RtMarkers.Units.RtMarkers.CaptionGripImage)).Height;
	}
}
}
