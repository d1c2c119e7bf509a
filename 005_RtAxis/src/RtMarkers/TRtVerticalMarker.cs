/*
 * Implements a draggable vertical line marker with an optional caption, placed on a parent control
 * and tied to a numeric X value on an optional axis. SetHotDelta lays out the line and caption
 * inside the control and works out its width, height, top and the hot offset of the line centre.
 * UpdatePosition then turns X into a pixel column through the axis and moves the control so the
 * line centre lands on that column. Dragging moves the hot point sideways and repositions the
 * control the same way. PaintGr and CMHitTest both use the line and caption rectangles that
 * SetHotDelta fills in. X and its axis are saved and restored through binary streams, XML nodes
 * and ini sections, on top of the base class data.
 */
namespace RtMarkers {
    using Borland.Delphi;
    using System;
    using System.Drawing;
    
    
    [Borland.Delphi.TUnitNameAttribute("RtMarkers")]
    public partial class TRtVerticalMarker : TRtMovable {
        
        /// <summary>
        /// Acts only while a drag is active and moves the marker by the cursor's horizontal travel
        /// since the drag began; the vertical position is left alone. For example, a drag that
        /// started at cursor x 300 with FDragPointStart.X 150, with the cursor now at 420, gives
        /// FDragPoint.X 270. The hot point is clamped to the parent's columns 0..Width-1 before
        /// snapping or SetRealPoint run, so dragging past an edge parks the line on that edge.
        /// </summary>
        internal override void DoMouseMove(Borland.Vcl.TShiftState Shift, int X, int Y) {
            if (FDragging) {
                int dX;
                dX = (Borland.Vcl.Units.Controls.Mouse.CursorPos.X - FDragStart.X);
                FDragPoint.X = (FDragPointStart.X + dX);
                FHotPoint = FDragPoint;
                if ((FHotPoint.X < 0)) {
                    FHotPoint.X = 0;
                }
                else {
                    if ((FHotPoint.X > (Parent.Width - 1))) {
                        FHotPoint.X = (Parent.Width - 1);
                    }
                }
                // Only one of the two runs, and it runs after clamping, so it sees the clamped
                // FHotPoint rather than the raw drag position.
                if (FSnapToSeries) {
                    SearchSeriesSnap();
                }
                else {
                    SetRealPoint();
                }
                // The left edge is the hot point minus the hot offset, so the line centre lands on
                // FHotPoint.X. For example, hot point 200 with FHotDelta.X 22 gives left 178.
                // The guard keeps the exact FX that snapping or SetRealPoint left.
                FSetting = true;
                SetBounds((FHotPoint.X - FHotDelta.X), Top, Width, Height);
                FSetting = false;
                // The background update and the moving event come after SetBounds, so a handler
                // sees the control already at its new place. The event fires on every mouse move
                // during a drag.
                UpdateBkOnMove();
                if ((mMarkerMoving != null)) {
                    mMarkerMoving(this);
                }
            }
        }
        
        /// <summary>
        /// Answers the hit-test message bound by the attribute: Result 1 claims the point and 0
        /// lets it pass through. With a visible, non-empty caption, only points inside the caption
        /// or line rectangles count, so the empty corners of the control, which SetHotDelta widened
        /// to fit the caption, do not catch clicks. Without a caption the whole control is hit.
        /// </summary>
        [Borland.Delphi.MessageMethodAttribute(45066)]
        public virtual void CMHitTest(ref Borland.Vcl.TWMPosition Message) {
            if ((FCaptionVisible 
                        && (Caption != ""))) {
                if (RtMath.Units.RtMath.PointInRect(Message.Pos, FCaptionRect)) {
                    Message.Result = 1;
                }
                else {
                    if (RtMath.Units.RtMath.PointInRect(Message.Pos, FLineRect)) {
                        Message.Result = 1;
                    }
                    else {
                        Message.Result = 0;
                    }
                }
            }
            else {
                Message.Result = 1;
            }
        }
        
        /// <summary>
        /// Adds a Location child after the base data, holding the axis as a component reference and
        /// X as text. ReadFrom(IXMLNode) reads these same two attributes back.
        /// </summary>
        protected internal override void WriteToInner(Borland.Vcl.IXMLNode Node) {
            Borland.Vcl.IXMLNode parentVar;
            base.WriteToInner(Node);
            parentVar = Node.AddChild("Location", -1);
            parentVar.SetAttribute("XAxis", Borland.Vcl.OleVariantHelper.op_Implicit(RtIO.Units.RtIO.GetComponentRef(XAxis)));
            parentVar.SetAttribute("X", Borland.Vcl.OleVariantHelper.op_Implicit(RtStringFunctions.Units.RtStringFunctions.DoubleToStr(X)));
        }
        
        /// <summary>
        /// Starts with the east-west sizing cursor, which matches the horizontal-only dragging, and
        /// with the caption centred above the line.
        /// </summary>
        public TRtVerticalMarker(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
            this.Cursor = Borland.Vcl.Units.Controls.crSizeWE;
            FCaptionPosition = RtRichLabel.TRtContentAlignment.TopCenter;
        }
        
        /// <summary>
        /// Draws in control coordinates: the line is the vertical segment at column FHotDelta.X
        /// over FLineRect's height. With FClipToData set, the line is skipped when X falls outside
        /// the axis Start..Stop; without an axis it is drawn.
        /// </summary>
        public override void PaintGr(System.Drawing.Graphics Gr) {
            System.Drawing.Pen mypen;
            if ((!FClipToData 
                        || ((FXAxis == null) 
                        || ((X >= XAxis.Start) 
                        && (X <= XAxis.Stop))))) {
                GetClipRect();
                mypen = Line.GetPen(FClipRect, 0f);
                // The line is split around the caption when the caption overlaps the line's
                // vertical span and the line column falls inside the caption's width, adjusted by
                // half the line width and small pixel allowances. The two parts are then drawn
                // above and below the caption. Example: Line.Width 2 with a caption from 10 to 30
                // gives the test window 10 < FHotDelta.X < 29.5.
                if ((FCaptionVisible 
                            && ((Caption != "") 
                            && ((FCaptionRect.Bottom > FLineRect.Top) 
                            && ((FCaptionRect.Top < FLineRect.Bottom) 
                            && ((((FCaptionRect.Left - (Line.Width / 2.0)) + 1.0) < FHotDelta.X) 
                            && (((FCaptionRect.Right + (Line.Width / 2.0)) - 1.5) > FHotDelta.X))))))) {
                    if ((FLineRect.Top < FCaptionRect.Top)) {
                        Gr.DrawLine(mypen, FHotDelta.X, FLineRect.Top, FHotDelta.X, FCaptionRect.Top);
                    }
                    if ((FCaptionRect.Bottom < FLineRect.Bottom)) {
                        Gr.DrawLine(mypen, FHotDelta.X, FCaptionRect.Bottom, FHotDelta.X, FLineRect.Bottom);
                    }
                }
                else {
                    Gr.DrawLine(mypen, FHotDelta.X, FLineRect.Top, FHotDelta.X, FLineRect.Bottom);
                }
                // The pen from Line.GetPen is freed after whichever drawing branch ran.
                Borland.Delphi.TObjectHelper.Free(mypen);
            }
            // The caption and its background are drawn only when there is no axis or X lies in the
            // axis range; unlike the line test above, this check ignores FClipToData.
            if ((FCaptionVisible 
                        && ((Caption != "") 
                        && ((FXAxis == null) 
                        || ((X >= XAxis.Start) 
                        && (X <= XAxis.Stop)))))) {
                this.PaintBack(Gr);
                FCaptionRec.PaintGr(Gr);
            }
        }
        
        /// <summary>
        /// Recomputes the layout first, because the hot offset and FLeft, FTop, FWidth and FHeight
        /// that SetHotDelta stores are used right after. With an axis, the hot column is the
        /// rounded world coordinate of FX. Without one, the current left edge plus the hot offset
        /// is kept, so the marker stays where it is. Example: world 250.6 with FHotDelta.X 20 gives
        /// column 251 and left edge 231.
        /// </summary>
        public override void UpdatePosition() {
            SetHotDelta();
            if ((FXAxis != null)) {
                FHotPoint.X = ((int)(System.Math.Round((double)FXAxis.NumberToWorld(FX))));
            }
            else {
                FHotPoint.X = FLeft + FHotDelta.X;
            }
            FSetting = true;
            SetBounds((FHotPoint.X - FHotDelta.X), FTop, FWidth, FHeight);
            FSetting = false;
        }
        
        /// <summary>
        /// Lays out the control and stores the results in fields instead of applying them. The
        /// local a becomes the control's top, b its height and hotdeltamm its width. FLineRect and
        /// FCaptionRect are filled in control coordinates for painting and hit testing. The left
        /// edge is kept as it is.
        /// </summary>
        public override void SetHotDelta() {
            int Left;
            int lineWidth;
            int hotdeltamm;
            int Top;
            int a;
            int b;
            Left = this.Left;
            // The rounded line width is raised to at least 5, so a 1-pixel line still gets a
            // 5-pixel grab area. With no caption this gives width 5 and FHotDelta.X 2.
            lineWidth = ((int)(System.Math.Round((double)FLineSettings.Width)));
            if ((lineWidth < 5)) {
                lineWidth = 5;
            }
            hotdeltamm = lineWidth;
            // When clipping to data inside a TRtGraph2D, the line covers the graph's drawing area,
            // for example top 40 and height 300. Otherwise it spans the parent's height, or 300
            // pixels when there is no parent yet.
            if (((FClipToData 
                        && (Parent != null)) 
                        && (Parent is RtGraph2D.TRtGraph2D))) {
                a = ((int)(System.Math.Round((double)((RtGraph2D.TRtGraph2D)(Parent)).FDrawingArea.Y)));
                b = ((int)(System.Math.Round((double)((RtGraph2D.TRtGraph2D)(Parent)).FDrawingArea.Height)));
            }
            else {
                a = 0;
                if ((Parent != null)) {
                    b = Parent.Height;
                }
                else {
                    b = 300;
                }
            }
            // The line starts out filling the whole height; the caption branches below may push
            // its top down and grow the control.
            FLineRect.Top = 0;
            FLineRect.Bottom = b;
            if ((FCaptionVisible 
                        && (Caption != ""))) {
                // In the vertical-caption branch, CaptionW is the caption's extent along the line
                // and CaptionH its extent across it. The horizontal branch further down uses them
                // the other way round.
                if (FCaptionVertical) {
                    if (((CaptionPosition == RtRichLabel.TRtContentAlignment.TopLeft) 
                                || (CaptionPosition == RtRichLabel.TRtContentAlignment.TopRight))) {
                        FCaptionRec.Align = RtRichLabel.TRtContentAlignment.TopRight;
                        // A positive CaptionDeltaY makes room above the line by growing the
                        // control upward. Height b grows by Top, FLineRect moves down by Top and
                        // the control top a moves up by Top, so the line keeps its place on
                        // screen.
                        Top = FCaptionDeltaY;
                        if ((Top > 0)) {
                            b = (b + Top);
                            FLineRect.Top = Top;
                            FLineRect.Bottom = b;
                            a = (a - Top);
                            FCaptionRec.Y = 0;
                        }
                        else {
                            FCaptionRec.Y = ((System.Single)(((-(FCaptionDeltaY) + CaptionB()))));
                        }
                        FCaptionRect.Top = -(FCaptionDeltaY);
                    }
                    else {
                        if ((CaptionPosition == RtRichLabel.TRtContentAlignment.TopCenter)) {
                            FCaptionRec.Align = RtRichLabel.TRtContentAlignment.TopLeft;
                            // A top-centred caption sits in line with the line above it, so the
                            // room it needs is the caption's full length plus CaptionDeltaY.
                            Top = ((int)(System.Math.Round((double)CaptionW())) + FCaptionDeltaY);
                            if ((Top > 0)) {
                                b = (b + Top);
                                FLineRect.Top = Top;
                                FLineRect.Bottom = b;
                                a = (a - Top);
                                FCaptionRec.Y = ((System.Single)((CaptionW() - CaptionB())));
                            }
                            else {
                                FCaptionRec.Y = ((System.Single)((-(CaptionW()) - FCaptionDeltaY)));
                            }
                            FCaptionRect.Top = -(FCaptionDeltaY);
                        }
                        else {
                            // Middle positions centre the caption at half the line height plus
                            // CaptionDeltaY, which needs no extra vertical room.
                            if (((CaptionPosition == RtRichLabel.TRtContentAlignment.MiddleLeft) 
                                        || ((CaptionPosition == RtRichLabel.TRtContentAlignment.MiddleCenter) 
                                        || (CaptionPosition == RtRichLabel.TRtContentAlignment.MiddleRight)))) {
                                FCaptionRec.Align = RtRichLabel.TRtContentAlignment.TopCenter;
                                FCaptionRec.Y = ((System.Single)(((b / 2.0) 
                                                + FCaptionDeltaY)));
                                FCaptionRect.Top = ((int)(System.Math.Round((FCaptionRec.Y 
                                                        - (CaptionW() / 2.0)))));
                            }
                            else {
                                // Bottom positions put the caption past the line's lower end. A
                                // positive offset grows b, but the top and FLineRect stay as they
                                // are.
                                if (((CaptionPosition == RtRichLabel.TRtContentAlignment.BottomLeft) 
                                            || (CaptionPosition == RtRichLabel.TRtContentAlignment.BottomRight))) {
                                    FCaptionRec.Align = RtRichLabel.TRtContentAlignment.TopLeft;
                                    Top = FCaptionDeltaY;
                                    FCaptionRec.Y = ((System.Single)((((b + FCaptionDeltaY) 
                                                    - CaptionB()))));
                                    if ((Top > 0)) {
                                        b = (b + Top);
                                    }
                                    FCaptionRect.Top = ((int)(System.Math.Round((double)((FCaptionRec.Y - CaptionW()) 
                                                        + CaptionB()))));
                                }
                                else {
                                    if ((CaptionPosition == RtRichLabel.TRtContentAlignment.BottomCenter)) {
                                        FCaptionRec.Align = RtRichLabel.TRtContentAlignment.TopLeft;
                                        Top = ((int)(System.Math.Round((double)CaptionW())) 
                                                        + FCaptionDeltaY);
                                        FCaptionRec.Y = ((System.Single)((((b + FCaptionDeltaY) 
                                                        + (CaptionW() 
                                                        - CaptionB())))));
                                        if ((Top > 0)) {
                                            b = (b + Top);
                                        }
                                        FCaptionRect.Top = ((int)(System.Math.Round((double)((FCaptionRec.Y 
                                                        - CaptionW()) 
                                                        + CaptionB()))));
                                    }
                                }
                            }
                        }
                    }
                    FCaptionRect.Bottom = (FCaptionRect.Top + (int)(System.Math.Round((double)CaptionW())));
                    // The control must be at least as wide as the caption's extent across the
                    // line.
                    if (((double)(CaptionH()) > hotdeltamm)) {
                        hotdeltamm = ((int)(System.Math.Round((double)CaptionH())));
                    }
                    // Left positions put the caption at x 0 with the line to its right. A positive
                    // gap (CaptionDeltaX plus the integer half of the line width) widens the
                    // control by that amount.
                    if (((((CaptionPosition == RtRichLabel.TRtContentAlignment.TopLeft) 
                                || (CaptionPosition == RtRichLabel.TRtContentAlignment.MiddleLeft)) 
                                || (CaptionPosition == RtRichLabel.TRtContentAlignment.BottomLeft)))) {
                        Top = (FCaptionDeltaX 
                                    + (lineWidth / 2));
                        if ((Top > 0)) {
                            hotdeltamm = (hotdeltamm + Top);
                        }
                        FCaptionRec.X = CaptionB();
                        FCaptionRect.Left = 0;
                        FLineRect.Left = ((int)(System.Math.Round(((CaptionH() 
                                        + FCaptionDeltaX) - (lineWidth / 2.0)))));
                    }
                    else {
                        if (((CaptionPosition == RtRichLabel.TRtContentAlignment.TopCenter) 
                                    || ((CaptionPosition == RtRichLabel.TRtContentAlignment.MiddleCenter) 
                                    || (CaptionPosition == RtRichLabel.TRtContentAlignment.BottomCenter)))) {
                            // For centre positions, Top is the distance from the line centre to
                            // the caption's side. If the width is less than twice that, the width
                            // becomes Top plus half the width. The caption then goes left of the
                            // line for a negative CaptionDeltaX and against the right edge
                            // otherwise.
                            Top = ((int)(System.Math.Round((System.Math.Abs(FCaptionDeltaX) + (lineWidth / 2.0)))));
                            if ((hotdeltamm < (2 * Top))) {
                                hotdeltamm = ((int)(System.Math.Round((Top + (hotdeltamm / 2.0)))));
                                if ((FCaptionDeltaX < 0)) {
                                    FCaptionRec.X = CaptionB();
                                    FCaptionRect.Left = 0;
                                    FLineRect.Left = ((int)(System.Math.Round((((CaptionH() / 2.0) 
                                                    - FCaptionDeltaX) - (lineWidth / 2.0)))));
                                }
                                else {
                                    FCaptionRec.X = ((System.Single)((((hotdeltamm - CaptionH()) 
                                                    + CaptionB()))));
                                    FCaptionRect.Left = ((int)(System.Math.Round((double)(hotdeltamm - CaptionH()))));
                                    FLineRect.Left = 0;
                                }
                            }
                            else {
                                FCaptionRec.X = CaptionB();
                                FCaptionRect.Left = 0;
                                FLineRect.Left = ((int)(System.Math.Round((((CaptionH() / 2.0) 
                                                - FCaptionDeltaX) - (lineWidth / 2.0)))));
                            }
                        }
                        else {
                            // Right positions put the caption after the line. A positive Top
                            // widens the control and starts the line at 0; otherwise the line is
                            // placed CaptionDeltaX back from the caption's position.
                            if (((CaptionPosition == RtRichLabel.TRtContentAlignment.TopRight) 
                                        || ((CaptionPosition == RtRichLabel.TRtContentAlignment.MiddleRight) 
                                        || (CaptionPosition == RtRichLabel.TRtContentAlignment.BottomRight)))) {
                                Top = (FCaptionDeltaX 
                                            + (lineWidth / 2));
                                if ((Top > 0)) {
                                    hotdeltamm = (hotdeltamm + Top);
                                    FCaptionRec.X = ((System.Single)(((FCaptionDeltaX 
                                                    + (lineWidth / 2.0)) 
                                                    + CaptionB())));
                                    FLineRect.Left = 0;
                                }
                                else {
                                    FCaptionRec.X = CaptionB();
                                    FLineRect.Left = ((int)(System.Math.Round((((FCaptionRec.X - FCaptionDeltaX) 
                                                    - (lineWidth / 2.0)) - CaptionB()))));
                                }
                                FCaptionRect.Left = ((int)(System.Math.Round((double)(FCaptionRec.X - CaptionB()))));
                            }
                        }
                    }
                    // The rectangles get their right edges only after the position branches have
                    // fixed their left edges.
                    FLineRect.Right = (FLineRect.Left + lineWidth);
                    FCaptionRect.Right = (FCaptionRect.Left + (int)(System.Math.Round((double)CaptionH())));
                }
                else {
                    // For horizontal captions the width must be at least CaptionW. The horizontal
                    // placement mirrors the vertical case, with CaptionW in place of CaptionH and
                    // FCaptionRec.Align chosen for each side.
                    if (((double)(CaptionW()) > hotdeltamm)) {
                        hotdeltamm = ((int)(System.Math.Round((double)CaptionW())));
                    }
                    if (((CaptionPosition == RtRichLabel.TRtContentAlignment.TopLeft) 
                                || ((CaptionPosition == RtRichLabel.TRtContentAlignment.MiddleLeft) 
                                || (CaptionPosition == RtRichLabel.TRtContentAlignment.BottomLeft)))) {
                        FCaptionRec.Align = RtRichLabel.TRtContentAlignment.TopRight;
                        Top = (FCaptionDeltaX 
                                    + (lineWidth / 2));
                        if ((Top > 0)) {
                            hotdeltamm = (hotdeltamm + Top);
                        }
                        FCaptionRect.Left = 0;
                        FCaptionRec.X = ((System.Single)((CaptionW() - CaptionB())));
                        FLineRect.Left = ((int)(System.Math.Round(((((FCaptionRec.X + FCaptionDeltaX) 
                                        - (lineWidth / 2.0)) 
                                        + CaptionB())))));
                    }
                    else {
                        // Example with CaptionW 40, CaptionH 12, lineWidth 5 and CaptionDeltaX 0:
                        // Top is Math.Round(2.5) = 2, and 40 is not below 4, so FCaptionRec.X is
                        // 20 and the caption rect runs from 0 to 40. FLineRect.Left is
                        // Math.Round(17.5) = 18, which later gives FHotDelta.X 18 + 2 = 20, the
                        // caption's centre.
                        if (((CaptionPosition == RtRichLabel.TRtContentAlignment.TopCenter) 
                                    || ((CaptionPosition == RtRichLabel.TRtContentAlignment.MiddleCenter) 
                                    || (CaptionPosition == RtRichLabel.TRtContentAlignment.BottomCenter)))) {
                            FCaptionRec.Align = RtRichLabel.TRtContentAlignment.TopCenter;
                            Top = ((int)(System.Math.Round((System.Math.Abs(FCaptionDeltaX) + (lineWidth / 2.0)))));
                            if ((hotdeltamm < (2 * Top))) {
                                hotdeltamm = ((int)(System.Math.Round((Top + (hotdeltamm / 2.0)))));
                                if ((FCaptionDeltaX < 0)) {
                                    FCaptionRec.X = ((System.Single)((CaptionW() / 2.0)));
                                }
                                else {
                                    FCaptionRec.X = ((System.Single)((hotdeltamm - (CaptionW() / 2.0))));
                                }
                            }
                            else {
                                FCaptionRec.X = ((System.Single)((CaptionW() / 2.0)));
                            }
                            FCaptionRect.Left = ((int)(System.Math.Round((FCaptionRec.X - (CaptionW() / 2.0)))));
                            FLineRect.Left = ((int)(System.Math.Round((((FCaptionRec.X - FCaptionDeltaX) 
                                            - (lineWidth / 2.0))))));
                        }
                        else {
                            if (((CaptionPosition == RtRichLabel.TRtContentAlignment.TopRight) 
                                        || ((CaptionPosition == RtRichLabel.TRtContentAlignment.MiddleRight) 
                                        || (CaptionPosition == RtRichLabel.TRtContentAlignment.BottomRight)))) {
                                FCaptionRec.Align = RtRichLabel.TRtContentAlignment.TopLeft;
                                Top = (FCaptionDeltaX 
                                            + (lineWidth / 2));
                                if ((Top > 0)) {
                                    hotdeltamm = (hotdeltamm + Top);
                                    FCaptionRec.X = ((System.Single)((Top + CaptionB())));
                                }
                                else {
                                    FCaptionRec.X = CaptionB();
                                }
                                FCaptionRect.Left = ((int)(System.Math.Round((double)(FCaptionRec.X - CaptionB()))));
                                FLineRect.Left = ((int)(System.Math.Round((((FCaptionRec.X - FCaptionDeltaX) 
                                                - (lineWidth / 2.0)) 
                                                - CaptionB()))));
                            }
                        }
                    }
                    FLineRect.Right = (FLineRect.Left + lineWidth);
                    FCaptionRect.Right = (FCaptionRect.Left + (int)(System.Math.Round((double)CaptionW())));
                    // For TopLeft and TopRight, a non-positive CaptionDeltaY leaves the control as
                    // it is and lets the caption overlap the line's upper part.
                    if (((CaptionPosition == RtRichLabel.TRtContentAlignment.TopLeft) 
                                || (CaptionPosition == RtRichLabel.TRtContentAlignment.TopRight))) {
                        Top = FCaptionDeltaY;
                        if ((Top > 0)) {
                            b = (b + Top);
                            FLineRect.Top = Top;
                            FLineRect.Bottom = b;
                            a = (a - Top);
                            FCaptionRec.Y = CaptionB();
                        }
                        else {
                            FCaptionRec.Y = ((System.Single)(((-(FCaptionDeltaY) + CaptionB()))));
                        }
                    }
                    else {
                        if ((CaptionPosition == RtRichLabel.TRtContentAlignment.TopCenter)) {
                            // Continuing the example with CaptionDeltaY 4: Top is 12 + 4 = 16. The
                            // control grows 16 pixels upward, the line starts at 16 and the
                            // caption rect spans 0..12, leaving a 4-pixel gap.
                            Top = ((int)(System.Math.Round((double)CaptionH())) + FCaptionDeltaY);
                            if ((Top > 0)) {
                                b = (b + Top);
                                FLineRect.Top = Top;
                                FLineRect.Bottom = b;
                                a = (a - Top);
                                FCaptionRec.Y = CaptionB();
                            }
                            else {
                                FCaptionRec.Y = ((System.Single)((((-(CaptionH()) - FCaptionDeltaY) 
                                                + CaptionB()))));
                            }
                        }
                        else {
                            if (((CaptionPosition == RtRichLabel.TRtContentAlignment.MiddleLeft) 
                                        || ((CaptionPosition == RtRichLabel.TRtContentAlignment.MiddleCenter) 
                                        || (CaptionPosition == RtRichLabel.TRtContentAlignment.MiddleRight)))) {
                                // Middle positions centre FCaptionRec's own height on b/2 plus
                                // CaptionDeltaY.
                                FCaptionRec.Y = ((System.Single)(((((b / 2.0) 
                                                + FCaptionDeltaY) 
                                                - (FCaptionRec.Height / 2.0)))));
                            }
                            else {
                                if (((CaptionPosition == RtRichLabel.TRtContentAlignment.BottomLeft) 
                                            || (CaptionPosition == RtRichLabel.TRtContentAlignment.BottomRight))) {
                                    Top = FCaptionDeltaY;
                                    FCaptionRec.Y = ((System.Single)((((b + FCaptionDeltaY) 
                                                    - CaptionH()) + CaptionB())));
                                    if ((Top > 0)) {
                                        b = (b + Top);
                                    }
                                }
                                else {
                                    if ((CaptionPosition == RtRichLabel.TRtContentAlignment.BottomCenter)) {
                                        Top = ((int)(System.Math.Round((double)CaptionH())) + FCaptionDeltaY);
                                        FCaptionRec.Y = ((System.Single)((((b + FCaptionDeltaY) 
                                                        + CaptionB()))));
                                        if ((Top > 0)) {
                                            b = (b + Top);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // FCaptionRect is derived from FCaptionRec.Y by subtracting CaptionB(), the
                    // same offset that the horizontal placement adds to FCaptionRec.X.
                    FCaptionRect.Top = ((int)(System.Math.Round((double)(FCaptionRec.Y - CaptionB()))));
                    FCaptionRect.Bottom = (FCaptionRect.Top + (int)(System.Math.Round((double)CaptionH())));
                }
            }
            else {
                // Without a caption, the line rect covers the whole control width.
                FLineRect.Left = 0;
                FLineRect.Right = hotdeltamm;
            }
            // The drop shadow reserves 5 extra pixels of both width and height.
            if ((FDoBack 
                        && FDoDropShadow)) {
                b = (b + 5);
                hotdeltamm = (hotdeltamm + 5);
            }
            // These stored values are what UpdatePosition passes to SetBounds.
            FWidth = hotdeltamm;
            FHeight = b;
            FTop = a;
            FLeft = Left;
            // The hot offset is the line centre, using integer half width: FLineRect.Left 18 with
            // lineWidth 5 gives 20. FHotPoint follows from the kept left edge and the new top.
            FHotDelta.X = (FLineRect.Left + (lineWidth / 2));
            FHotDelta.Y = 0;
            FHotPoint.X = (FLeft + FHotDelta.X);
            FHotPoint.Y = FTop;
        }
        
        /// <summary>
        /// After the base data, the binary layout is the axis reference as a string, then FX as 8
        /// bytes, then one byte written as false. ReadFrom(TStream) reads the same fields in the
        /// same order, so the two methods must change together.
        /// </summary>
        public override void WriteTo(Borland.Vcl.TStream Stream) {
            base.WriteTo(Stream);
            RtIO.Units.RtIO.StringToStream(Stream, RtIO.Units.RtIO.GetComponentRef(XAxis));
            Stream.Write(FX, 8);
            bool dummybool = false;
            Stream.Write(dummybool, 1);
        }
        
        public override void ReadFrom(Borland.Vcl.TStream Stream) {
            base.ReadFrom(Stream);
            // The resolved component is cast with as, so a component that is not a TRtAxis yields
            // a null XAxis.
            XAxis = (RtIO.Units.RtIO.GetComponentFromRef(RtIO.Units.RtIO.StringFromStream(Stream)) as RtAxis.TRtAxis);
            double temp = 0;
            Stream.Read(ref temp, 8);
            X = temp;
            // The trailing byte is read and dropped so that whatever follows in the stream starts
            // at the right place.
            bool junk = false;
            Stream.Read(ref junk, 1);
        }
        
        /// <summary>
        /// Reads the Location child written by WriteToInner. As in the other readers, XAxis is
        /// assigned before X.
        /// </summary>
        public override void ReadFrom(Borland.Vcl.IXMLNode Node) {
            Borland.Vcl.IXMLNode myNode;
            base.ReadFrom(Node);
            myNode = Node.GetChildNodes().GetNode(Borland.Vcl.OleVariantHelper.op_Implicit("Location"));
            XAxis = (RtIO.Units.RtIO.GetComponentFromRef(Borland.Vcl.OleVariantHelper.op_Implicit(myNode.GetAttribute("XAxis"))) 
                        as RtAxis.TRtAxis);
            X = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(myNode.GetAttribute("X")));
        }
        
        /// <summary>
        /// Stores the axis reference and X as text under the keys XAxis and X in the given section.
        /// </summary>
        public override void WriteTo(Borland.Vcl.TCustomIniFile Ini, string Section) {
            base.WriteTo(Ini, Section);
            Ini.WriteString(Section, "XAxis", RtIO.Units.RtIO.GetComponentRef(FXAxis));
            Ini.WriteString(Section, "X", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(X));
        }
        
        public override void ReadFrom(Borland.Vcl.TCustomIniFile Ini, string Section) {
            base.ReadFrom(Ini, Section);
            XAxis = (RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section, "XAxis", "")) as RtAxis.TRtAxis);
            // The current X, formatted the same way, is the default, so a section without an X key
            // keeps the present value.
            X = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "X", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(X)));
        }
        
        /// <summary>
        /// These properties re-expose inherited members unchanged, adding BrowsableAttribute(true)
        /// so they appear in property browsers; reads and writes go straight to the base class.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public RtStyles.TRtSimpleLineSettings Line {
            get {
                return base.Line;
            }
            set {
                base.Line = value;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(true)]
        public RtAxis.TRtAxis XAxis {
            get {
                return base.XAxis;
            }
            set {
                base.XAxis = value;
            }
        }
        
        /// <summary>
        /// The readers assign saved values through this setter, while the binary writer reads FX
        /// directly.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public double X {
            get {
                return base.X;
            }
            set {
                base.X = value;
            }
        }

        /// <summary>
        /// Caption also carries TRtRichCaption.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [RtRichLabel.TRtRichCaption()]
        public string Caption
        {
            get
            {
                return base.Caption;
            }
            set
            {
                base.Caption = value;
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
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
        
        [System.ComponentModel.BrowsableAttribute(true)]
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

        [System.ComponentModel.BrowsableAttribute(true)]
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

        [System.ComponentModel.BrowsableAttribute(true)]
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

        [System.ComponentModel.BrowsableAttribute(true)]
        public RtRichLabel.TRtContentAlignment CaptionPosition
        {
            get
            {
                return base.CaptionPosition;
            }
            set
            {
                base.CaptionPosition = value;
            }
        }

        /// <summary>
        /// SnappedSeries and SnappedIdx are published in the same pass-through way as the
        /// properties above.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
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

        [System.ComponentModel.BrowsableAttribute(true)]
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
