/*
 * Implements a movable graphic marker that sits on a parent control, usually a TRtGraph2D chart,
 * and keeps a pixel "hot point" in sync with data coordinates FX/FY through optional X and Y axes.
 * Mouse down records the drag start, mouse move turns the cursor offset into a new hot point,
 * snaps it to series data or converts it to data coordinates, and moves the bounds. Mouse up ends
 * the drag and raises the moved event. Property setters record undo entries before changing state,
 * then mark the marker for recalculation or reposition it, with the shared FSetting flag keeping
 * SetBounds, Resize and FontChanged from reacting to those internal moves. The same set of
 * properties is saved and restored through a binary stream, an XML node or an INI section.
 */
using Borland.Delphi;
using Borland.Vcl;
using System;
using System.ComponentModel;
using System.Drawing;
using Delphi = Borland.Delphi.Units;
using SysUtils = Borland.Vcl.Units.SysUtils;

namespace RtMarkers
{
    // Реализация родительского класса для маркеров
    // TRtMovable is parent class for markers
    [Borland.Delphi.TUnitName("RtMarkers")]
    public partial class TRtMovable : TGraphicControl
    {
        /// <summary>
        /// When true and the parent is a TRtGraph2D, GetClipRect limits drawing to the graph's data
        /// area instead of the parent's whole client area.
        /// </summary>
        internal bool FClipToData;
        /// <summary>
        /// Chooses what a drag does with the new pixel position: true runs SearchSeriesSnap, false
        /// converts the pixel straight to data coordinates with SetRealPoint.
        /// </summary>
        internal bool FSnapToSeries;
        /// <summary>
        /// True only while a specific series is assigned through SetSnappedSeries; Notification
        /// clears it when that series is removed.
        /// </summary>
        internal bool FSnapToSingleSeries;
        /// <summary>
        /// Set by DoMouseDown when the shift state matches FStartMoveKeys, and cleared on every
        /// mouse up; DoMouseMove does nothing while it is false.
        /// </summary>
        internal bool FDragging;
        /// <summary>
        /// Once a caption has been set, SetName stops copying the component name into the caption
        /// at design time.
        /// </summary>
        internal bool FCaptionSet;
        /// <summary>
        /// A drag starts only when the mouse-down shift state equals this set exactly, not merely
        /// contains it.
        /// </summary>
        internal TShiftState FStartMoveKeys;
        internal RtAxis.TRtAxis FXAxis;
        internal RtAxis.TRtAxis FYAxis;
        /// <summary>
        /// Single handlers, not multicast lists: the event add accessors replace whatever handler
        /// was stored.
        /// </summary>
        internal TNotifyEvent mMarkerMoving;
        internal TNotifyEvent mMarkerMoved;
        internal RtRichLabel.TRtRichCaptionRec FCaptionRec;
        internal bool FCaptionVisible;
        internal bool FCaptionVertical;
        /// <summary>
        /// Caption offsets, kept here and written by every save format; UpdatePosition is called
        /// after each change.
        /// </summary>
        internal int FCaptionDeltaX;



        internal int FCaptionDeltaY;
        internal RtRichLabel.TRtContentAlignment FCaptionPosition;
        /// <summary>
        /// Clip rectangle in the marker's own coordinates, because GetClipRect subtracts Left and
        /// Top from the parent-relative rectangle.
        /// </summary>
        internal RectangleF FClipRect;
        /// <summary>
        /// Marker position in data units; without an axis on that direction the value is simply the
        /// pixel coordinate.
        /// </summary>
        protected internal double FX;
        protected internal double FY;
        /// <summary>
        /// Bounds cached by SetHotDelta; UpdatePosition and Calculate reapply them without reading
        /// the control again.
        /// </summary>
        protected internal int FLeft;
        protected internal int FTop;
        protected internal int FWidth;
        protected internal int FHeight;
        protected internal int FThick;
        /// <summary>
        /// Index of the data point the marker snapped to, or -1 when no point was found.
        /// </summary>
        protected internal int FSnappedIdx;
        protected internal bool FMouseDrag;
        /// <summary>
        /// Raised around internal SetBounds, Left and Top changes so the overridden SetBounds and
        /// Resize pass straight through without recomputing data coordinates or marking a
        /// recalculation.
        /// </summary>
        protected internal bool FSetting;
        /// <summary>
        /// Set by Modified; Paint then runs Calculate, and SetX/SetY refresh the hot delta before
        /// using it.
        /// </summary>
        protected internal bool FRecalculate;
        protected internal bool FSnapToFunctions;
        /// <summary>
        /// Pixel position in parent coordinates that the marker's data coordinates correspond to.
        /// </summary>
        protected internal TPoint FHotPoint;
        /// <summary>
        /// Offset from the control's top-left corner to the hot point; SetHotDelta puts it at half
        /// the width and height.
        /// </summary>
        protected internal TPoint FHotDelta;
        /// <summary>
        /// Screen cursor position when the drag began; screen coordinates keep the offset stable
        /// while the control itself moves under the cursor.
        /// </summary>
        protected internal TPoint FDragStart;
        /// <summary>
        /// Unclamped hot point the cursor offset leads to; the snap searches measure from this
        /// point, not from the clamped FHotPoint.
        /// </summary>
        protected internal TPoint FDragPoint;
        /// <summary>
        /// Hot point at the start of the drag, the base the cursor offset is added to.
        /// </summary>
        protected internal TPoint FDragPointStart;

        /// <summary>
        /// Copies the values into the marker's own line-settings object instead of taking over the
        /// passed instance, which Destroy frees.
        /// </summary>
        internal void SetLineSettings(RtStyles.TRtSimpleLineSettings Value)
        {
            FLineSettings.Assign(Value);
        }

        /// <summary>
        /// Example: a graph data area at X 40, Y 10 with the marker at Left 100, Top 50 gives a
        /// clip rectangle starting at (-60, -40), measured from the marker's corner.
        /// </summary>
        internal void GetClipRect()
        {
            if (FClipToData && Parent is RtGraph2D.TRtGraph2D)
                FClipRect = (Parent as RtGraph2D.TRtGraph2D).FDrawingArea;
            else
                FClipRect = RtDrawing.Units.RtDrawing.TRectToRectF(Parent.ClientRect);
            // Converts the parent-relative rectangle into the marker's own coordinate space.
            FClipRect.X = (float)((double)FClipRect.X - (double)Left);
            FClipRect.Y = (float)((double)FClipRect.Y - (double)Top);
        }

        /// <summary>
        /// A font change made by the user, outside streaming and outside internal positioning,
        /// makes the marker stop following the parent and desktop fonts.
        /// </summary>
        internal void FontChanged(object Sender)
        {
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0 && !FSetting)
            {
                ParentFont = false;
                DesktopFont = false;
            }
        }

        /// <summary>
        /// Starts a drag only when dragging is enabled and the shift state matches StartMovingKeys
        /// exactly. The position before the move goes onto the undo stack as one group, so the
        /// whole drag undoes in one step.
        /// </summary>
        internal virtual void DoMouseDown(TShiftState Shift, int X, int Y)
        {
            if (FMouseDrag && Shift == FStartMoveKeys)
            {
                if (FUndoStack != null)
                {
                    FUndoStack.StartGroup(Delphi.System.StrFromRes(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMarkerMoved"));
                    // A horizontal marker records only Y and a vertical marker only X, because
                    // each keeps one coordinate fixed.
                    if (!(this is TRtHorizontalMarker))
                        FUndoStack.PushProperty(this, "", "X");
                    if (!(this is TRtVerticalMarker))
                        FUndoStack.PushProperty(this, "", "Y");
                    FUndoStack.StopGroup();
                }
                FDragging = true;
                FDragStart = Borland.Vcl.Units.Controls.Mouse.CursorPos;
                FDragPoint = FHotPoint;
                FDragPointStart = FDragPoint;
            }
        }

        /// <summary>
        /// Repaints the whole parent graph when it draws without smoothing; with any other
        /// smoothing mode only the marker's own painting happens.
        /// </summary>
        internal void UpdateBkOnMove()
        {
            if (Parent is RtGraph2D.TRtGraph2D && (Parent as RtGraph2D.TRtGraph2D).SmoothingMode == TSmoothingMode.smNone)
                Parent.Invalidate();
        }

        /// <summary>
        /// Example: drag started at screen (500,300) with the hot point at (120,80); with the
        /// cursor now at (510,295) the offsets are +10 and -5, so FDragPoint becomes (130,75).
        /// </summary>
        internal virtual void DoMouseMove(TShiftState Shift, int X, int Y)
        {
            if (!FDragging)
                return;

            TPoint cursorPos1 = Borland.Vcl.Units.Controls.Mouse.CursorPos;
            int num = cursorPos1.X - FDragStart.X;
            cursorPos1 = Borland.Vcl.Units.Controls.Mouse.CursorPos;
            int num3 = cursorPos1.Y - FDragStart.Y;
            FDragPoint.X = FDragPointStart.X + num;
            FDragPoint.Y = FDragPointStart.Y + num3;
            // Clamps the hot point to the parent's client pixels, 0 to Width-1 and 0 to Height-1,
            // so the marker cannot be dragged off the graph.
            FHotPoint = FDragPoint;
            if (FHotPoint.X < 0)
                FHotPoint.X = 0;
            else if (FHotPoint.X > Parent.Width - 1)
                FHotPoint.X = Parent.Width - 1;
            if (FHotPoint.Y < 0)
                FHotPoint.Y = 0;
            else if (FHotPoint.Y > Parent.Height - 1)
                FHotPoint.Y = Parent.Height - 1;
            // Snapping may move FHotPoint onto a data point; if no point is found the clamped drag
            // position is kept.
            if (FSnapToSeries)
                SearchSeriesSnap();
            else
                SetRealPoint();
            // FSetting is false here, so when the position changed the overridden SetBounds also
            // recaptures the bounds and recomputes FX/FY from the new pixel hot point with
            // SetRealPoint.
            SetBounds(FHotPoint.X - FHotDelta.X, FHotPoint.Y - FHotDelta.Y, (int)Width, (int)Height);

            UpdateBkOnMove();
            // Copies the handler to a local before testing and calling it.
            TNotifyEvent markerMoving = mMarkerMoving;
            if (markerMoving != null)
                markerMoving(this);
        }

        /// <summary>
        /// Ends any drag and raises the moved event whenever a handler is assigned, whether or not
        /// a drag was running.
        /// </summary>
        internal void DoMouseUp(TShiftState Shift, int X, int Y)
        {
            FDragging = false;
            TNotifyEvent markerMoved = mMarkerMoved;
            if (markerMoved == null)
                return;
            markerMoved(this);
        }

        /// <summary>
        /// Without a parent it returns early and leaves FRecalculate set, so the next Paint tries
        /// again.
        /// </summary>
        internal void Calculate()
        {
            if (Parent == null)
                return;
            FRecalculate = false;
            SetHotDelta();
            // Reapplies the cached bounds with FSetting raised, so the overridden SetBounds calls
            // only the base method and leaves FX/FY untouched.
            FSetting = true;
            SetBounds(FLeft, FTop, FWidth, FHeight);
            FSetting = false;
        }

        /// <summary>
        /// The old axis is recorded for undo only if a stack is already attached. A marker with no
        /// stack adopts the new axis's stack afterwards, so that first assignment is not recorded.
        /// </summary>
        internal void SetXAxis(RtAxis.TRtAxis Value)
        {
            if (object.Equals(FXAxis, Value))
                return;
            if (FUndoStack != null)
                FUndoStack.PushProperty(this, Delphi.System.StrFromRes(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMarkerXAxis"), "XAxis");
            FXAxis = Value;
            Modified();
            if (FUndoStack != null || FXAxis == null)
                return;
            UndoStack = FXAxis.UndoStack;
        }

        /// <summary>
        /// Mirrors SetXAxis for the vertical axis, including adopting the axis's undo stack when
        /// the marker has none.
        /// </summary>
        internal void SetYAxis(RtAxis.TRtAxis Value)
        {
            if (object.Equals(FYAxis, Value))
                return;
            if (FUndoStack != null)
                FUndoStack.PushProperty(this, Delphi.System.StrFromRes(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMarkerYAxis"), "YAxis");
            FYAxis = Value;
            Modified();
            if (FUndoStack != null || FYAxis == null)
                return;
            UndoStack = FYAxis.UndoStack;
        }

        /// <summary>
        /// Marks the marker for recalculation; the new clip setting is read through GetClipRect.
        /// </summary>
        internal void SetClipToData(bool Value)
        {
            if (Value == FClipToData)
                return;
            if (FUndoStack != null)
                FUndoStack.PushProperty(this, Delphi.System.StrFromRes(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMarkerClipToData"), "ClipToData");
            FClipToData = Value;
            Modified();
        }

        /// <summary>
        /// With both axes it looks for the nearest point in two dimensions, with only an X or only
        /// a Y axis it matches on that coordinate alone, and with no axis it falls back to
        /// SetRealPoint. FX, FY, FSnappedIdx and FHotPoint come from the best match.
        /// </summary>
        internal void SearchSeriesSnap()
        {
            float maxSingle;
            // Best distance so far; a candidate must be strictly closer to win, so with equal
            // distances the first series in the list is kept.
            maxSingle = float.MaxValue;
            FSnappedIdx = -1;
            if (FXAxis != null && FYAxis != null)
            {
                // In single-series mode only the assigned series is searched; no match leaves FX,
                // FY and FHotPoint unchanged with FSnappedIdx at -1.
                if (FSnapToSingleSeries)
                {
                    RtSeries.TRtNearestPointResult nearestPointResult = ((RtSeries.TRtSeries)FSnappedSeries).NearestPoint(FDragPoint);
                    if (!nearestPointResult.Found)
                        return;
                    FSnappedIdx = nearestPointResult.Index;
                    FX = nearestPointResult.X;
                    FY = nearestPointResult.Y;
                    // Math.Round rounds halves to even (12.5 becomes 12), and the conversion to
                    // long is checked, so a non-finite or huge coordinate throws
                    // OverflowException.
                    FHotPoint.X = (int)checked((long)Math.Round((double)nearestPointResult.ThePoint.X));
                    FHotPoint.Y = (int)checked((long)Math.Round((double)nearestPointResult.ThePoint.Y));
                }
                else
                {
                    // Scans every series related to the X axis. The snapped series is replaced by
                    // direct field assignment, so no undo entry is made and single-series mode
                    // stays off.
                    Borland.Vcl.TList list = FXAxis.FRelatedSeries;
                    FSnappedSeries = null;
                    int num2 = 0;
                    int num3 = list.Count - 1;
                    int index = num2;
                    // An empty series list returns here with FSnappedSeries cleared and
                    // FSnappedIdx at -1.
                    if (num3 < index)
                        return;
                    int num4 = num3 + 1;
                    do
                    {
                        // Function series are skipped unless SnapToFunctions is on.
                        if (FSnapToFunctions || !(((RtSeries.TRtSeries)list[index]) is RtFunctionSeries.TRtFunctionSeries))
                        {
                            RtSeries.TRtNearestPointResult nearestPointResult = ((RtSeries.TRtSeries)list[index]).NearestPoint(FDragPoint);
                            // Example: series A reports distance 12.5 and series B 4.0; B replaces
                            // A because 4.0 is less than 12.5, and its point becomes the hot
                            // point.
                            if (nearestPointResult.Found && nearestPointResult.Distance < ((double)maxSingle))
                            {
                                FSnappedSeries = (RtSeries.TRtSeries)list[index];
                                maxSingle = (float)nearestPointResult.Distance;
                                FSnappedIdx = nearestPointResult.Index;
                                FX = nearestPointResult.X;
                                FY = nearestPointResult.Y;
                                FHotPoint.X = (int)checked((long)Math.Round((double)nearestPointResult.ThePoint.X));
                                FHotPoint.Y = (int)checked((long)Math.Round((double)nearestPointResult.ThePoint.Y));
                            }
                        }
                        ++index;
                    }
                    while (index != num4);
                }
            }
            else if (FXAxis != null)
            {
                if (FSnapToSingleSeries)
                {
                    // With only an X axis, the match uses the drag point's X alone through
                    // NearestX.
                    RtSeries.TRtNearestPointResult nearestPointResult = ((RtSeries.TRtSeries)FSnappedSeries).NearestX(FDragPoint.X);
                    if (!nearestPointResult.Found)
                        return;
                    FSnappedIdx = nearestPointResult.Index;
                    FX = nearestPointResult.X;
                    FY = nearestPointResult.Y;
                    FHotPoint.X = (int)checked((long)Math.Round((double)nearestPointResult.ThePoint.X));
                    FHotPoint.Y = (int)checked((long)Math.Round((double)nearestPointResult.ThePoint.Y));
                }
                else
                {
                    // Same scan as the two-axis case, but each series is matched on the X
                    // coordinate only.
                    Borland.Vcl.TList list = FXAxis.FRelatedSeries;
                    FSnappedSeries = null;
                    int num2 = 0;
                    int num3 = list.Count - 1;
                    int index = num2;
                    if (num3 < index)
                        return;
                    int num4 = num3 + 1;
                    do
                    {
                        if (FSnapToFunctions || !(((RtSeries.TRtSeries)list[index]) is RtFunctionSeries.TRtFunctionSeries))
                        {
                            RtSeries.TRtNearestPointResult nearestPointResult = ((RtSeries.TRtSeries)list[index]).NearestX(FDragPoint.X);
                            if (nearestPointResult.Found && nearestPointResult.Distance < ((double)maxSingle))
                            {
                                FSnappedSeries = (RtSeries.TRtSeries)list[index];
                                maxSingle = (float)nearestPointResult.Distance;
                                FSnappedIdx = nearestPointResult.Index;
                                FX = nearestPointResult.X;
                                FY = nearestPointResult.Y;
                                FHotPoint.X = (int)checked((long)Math.Round((double)nearestPointResult.ThePoint.X));
                                FHotPoint.Y = (int)checked((long)Math.Round((double)nearestPointResult.ThePoint.Y));
                            }
                        }
                        ++index;
                    }
                    while (index != num4);
                }
            }
            else if (FYAxis != null)
            {
                if (FSnapToSingleSeries)
                {
                    // With only a Y axis, the match uses the drag point's Y alone through
                    // NearestY.
                    RtSeries.TRtNearestPointResult nearestPointResult = ((RtSeries.TRtSeries)FSnappedSeries).NearestY(FDragPoint.Y);
                    if (!nearestPointResult.Found)
                        return;
                    FSnappedIdx = nearestPointResult.Index;
                    FX = nearestPointResult.X;
                    FY = nearestPointResult.Y;
                    FHotPoint.X = (int)checked((long)Math.Round((double)nearestPointResult.ThePoint.X));
                    FHotPoint.Y = (int)checked((long)Math.Round((double)nearestPointResult.ThePoint.Y));
                }
                else
                {
                    // Here the candidate list comes from the Y axis, because no X axis is
                    // assigned.
                    Borland.Vcl.TList list = FYAxis.FRelatedSeries;
                    FSnappedSeries = null;
                    int num2 = 0;
                    int num3 = list.Count - 1;
                    int index = num2;
                    if (num3 < index)
                        return;
                    int num4 = num3 + 1;
                    do
                    {
                        if (FSnapToFunctions || !(((RtSeries.TRtSeries)list[index]) is RtFunctionSeries.TRtFunctionSeries))
                        {
                            RtSeries.TRtNearestPointResult nearestPointResult = ((RtSeries.TRtSeries)list[index]).NearestY(FDragPoint.Y);
                            if (nearestPointResult.Found && nearestPointResult.Distance < ((double)maxSingle))
                            {
                                FSnappedSeries = (RtSeries.TRtSeries)list[index];
                                maxSingle = (float)nearestPointResult.Distance;
                                FSnappedIdx = nearestPointResult.Index;
                                FX = nearestPointResult.X;
                                FY = nearestPointResult.Y;
                                FHotPoint.X = (int)checked((long)Math.Round((double)nearestPointResult.ThePoint.X));
                                FHotPoint.Y = (int)checked((long)Math.Round((double)nearestPointResult.ThePoint.Y));
                            }
                        }
                        ++index;
                    }
                    while (index != num4);
                }
            }
            else
                SetRealPoint();
        }

        /// <summary>
        /// The caption font's fill color, an ARGB value, is the single place the fore color is
        /// kept.
        /// </summary>
        [return: RtGDI.TRtColor]
        internal int GetForeColor()
        {
            int num = (int)FCaptionRec.Font.FillColor;
            return num;
        }

        /// <summary>
        /// Writes the ARGB value to the caption font's fill color and the converted color to the
        /// font's Color, so the two stay in step.
        /// </summary>
        internal void SetForeColor([RtGDI.TRtColor] int Value)
        {
            if (FCaptionRec.Font.FillColor == Value)
                return;
            if (FUndoStack != null)
                FUndoStack.PushProperty(this, Delphi.System.StrFromRes(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMarkerForeColor"), "ForeColor");
            FCaptionRec.Font.FillColor = Value;
            GetFont().Color = RtGDI.Units.RtGDI.ARGBToTColor(Value);
            Invalidate();
        }

        internal RtRichLabel.TRtFont GetFont()
        {
            RtRichLabel.TRtFont rtFont = FCaptionRec.Font;
            return rtFont;
        }

        /// <summary>
        /// The font's current state is pushed onto the undo stack before the new values are copied
        /// in.
        /// </summary>
        internal void SetFont(RtRichLabel.TRtFont Value)
        {
            FCaptionRec.Font.PushToUndoStack(FUndoStack, Delphi.System.StrFromRes(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMarkerFont"));
            FCaptionRec.Font.Assign(Value);
        }

        /// <summary>
        /// The font is stored only while it does not follow the parent font.
        /// </summary>
        internal bool GetStoreFont()
        {
            bool flag = !ParentFont;
            return flag;
        }

        /// <summary>
        /// Without a parent it returns a Graphics for the screen from the zero window handle;
        /// otherwise it wraps the marker canvas's device context. Callers free the result after
        /// use.
        /// </summary>
        internal Graphics CreateGraphics()
        {
            Graphics gr;
            IntPtr hdc;
            if (Parent != null)
                hdc = Canvas.Handle;
            else
                return Graphics.FromHwnd(IntPtr.Zero);
            gr = Graphics.FromHdc(hdc);
            return gr;
        }

        [return: RtRichLabel.TRtRichCaption]
        internal string GetCaption()
        {
            string s = FCaptionRec.Caption;
            return s;
        }

        /// <summary>
        /// Null and empty count as equal, but the comparison uses the untrimmed value: setting "abc
        /// " when the caption is "abc" still records undo and stores "abc" again.
        /// </summary>
        internal void SetCaption([RtRichLabel.TRtRichCaption] string Value)
        {
            if ((Value ?? "") == (FCaptionRec.Caption ?? ""))
                return;
            if (FUndoStack != null)
                FUndoStack.PushProperty(this, Delphi.System.StrFromRes(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMarkerCaption"), "Caption");
            FCaptionRec.Caption = SysUtils.TrimRight(Value);
            // Marks the caption as explicitly set, which stops SetName from overwriting it.
            FCaptionSet = true;
            // Re-measures the rich caption and repositions the marker, since the caption size can
            // change the bounds.
            ParseCaption();
            Invalidate();
        }

        /// <summary>
        /// An empty caption skips repositioning, since there is nothing to lay out.
        /// </summary>
        internal void SetCaptionVisible(bool Value)
        {
            if (FCaptionVisible == Value)
                return;
            if (FUndoStack != null)
                FUndoStack.PushProperty(this, Delphi.System.StrFromRes(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMarkerCaptionVisible"), "CaptionVisible");
            FCaptionVisible = Value;
            if (string.IsNullOrEmpty(Caption))
                return;
            UpdatePosition();
        }

        internal virtual void SetCaptionVertical(bool Value)
        {
            if (FCaptionVertical == Value)
                return;
            if (FUndoStack != null)
                FUndoStack.PushProperty(this, Delphi.System.StrFromRes(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMarkerCaptionVertical"), "CaptionVertical");
            FCaptionVertical = Value;
            // Vertical captions are drawn at a 90 degree angle, horizontal ones at 0.
            if (FCaptionVertical)
                FCaptionRec.Angle = 90f;
            else
                FCaptionRec.Angle = 0.0f;
            if (string.IsNullOrEmpty(Caption))
                return;
            UpdatePosition();
        }

        internal void SetCaptionDeltaX(int Value)
        {
            if (FCaptionDeltaX == Value)
                return;
            if (FUndoStack != null)
                FUndoStack.PushProperty(this, Delphi.System.StrFromRes(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMarkerCaptionDeltaX"), "CaptionDeltaX");
            FCaptionDeltaX = Value;
            UpdatePosition();
        }

        internal void SetCaptionDeltaY(int Value)
        {
            if (FCaptionDeltaY == Value)
                return;
            if (FUndoStack != null)
                FUndoStack.PushProperty(this, Delphi.System.StrFromRes(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMarkerCaptionDeltaY"), "CaptionDeltaY");
            FCaptionDeltaY = Value;
            UpdatePosition();
        }

        internal void SetCaptionPosition(RtRichLabel.TRtContentAlignment Value)
        {
            // The comparison goes through the CaptionPosition getter, which returns the same
            // field.
            if (CaptionPosition == Value)
                return;
            if (FUndoStack != null)
                FUndoStack.PushProperty(this, Delphi.System.StrFromRes(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMarkersCaptionPosition"), "CaptionPosition");
            FCaptionPosition = Value;
            UpdatePosition();
        }

        /// <summary>
        /// Turning function snapping off while the snapped series is a function series clears
        /// SnappedSeries through its setter, which records its own undo entry and leaves
        /// single-series mode.
        /// </summary>
        internal void SetSnapToFunctions(bool Value)
        {
            if (FSnapToFunctions == Value)
                return;
            if (FUndoStack != null)
                FUndoStack.PushProperty(this, Delphi.System.StrFromRes(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMarkerSnapToFunctions"), "SnapToFunctions");
            FSnapToFunctions = Value;
            if (FSnapToFunctions || !(FSnappedSeries is RtFunctionSeries.TRtFunctionSeries))
                return;
            SnappedSeries = null;
        }

        /// <summary>
        /// Registers for free notification, so Notification clears the reference when the stack is
        /// destroyed, and passes the stack on to the line settings so their changes are recorded
        /// too.
        /// </summary>
        protected internal virtual void SetUndoStack(RtUndoStack.TRtUndoStack Value)
        {
            if (object.Equals(Value, FUndoStack))
                return;
            FUndoStack = Value;
            if (Value != null)
                Value.FreeNotification(this);
            FLineSettings.UndoStack = FUndoStack;
        }

        /// <summary>
        /// Recalculation is deferred: the flag makes the next Paint run Calculate.
        /// </summary>
        protected internal virtual void Modified()
        {
            FRecalculate = true;
            Invalidate();
        }

        /// <summary>
        /// There is no equality check, so every assignment records undo. A non-null series switches
        /// to single-series snapping; a function series also forces SnapToFunctions on so the
        /// setter does not drop it again.
        /// </summary>
        protected internal void SetSnappedSeries(RtSeries.TRtSeries Value)
        {
            if (FUndoStack != null)
                FUndoStack.PushProperty(this, Delphi.System.StrFromRes(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMarkerSnappedSeries"), "SnappedSeries");
            FSnapToSingleSeries = Value != null;
            FSnappedSeries = Value;
            if (FSnapToFunctions || !(FSnappedSeries is RtFunctionSeries.TRtFunctionSeries))
                return;
            SnapToFunctions = true;
        }

        /// <summary>
        /// Any negative value becomes -1; for example -5 is stored as -1. The snapped series is
        /// told its ranges changed only when series snapping is on.
        /// </summary>
        protected internal void SetSnappedIdx(int Value)
        {
            if (Value < 0)
                Value = -1;
            if (FSnappedIdx == Value)
                return;
            FSnappedIdx = Value;
            if (SnappedSeries == null || !FSnapToSeries)
                return;
            SnappedSeries.RangesModified();
        }

        /// <summary>
        /// Example: the X axis maps 3.0 to pixel 212 and FHotDelta.X is 5, so Left becomes 207.
        /// Without an X axis the value is used as the pixel coordinate itself.
        /// </summary>
        protected internal void SetX(double Value)
        {
            if (FX == Value)
                return;
            if (FUndoStack != null)
                FUndoStack.PushProperty(this, Delphi.System.StrFromRes(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMarkerX"), "X");
            FX = Value;
            // Refreshes the cached hot delta first when the size may have changed since the last
            // calculation.
            if (FRecalculate)
                SetHotDelta();
            if (FXAxis != null)
                FHotPoint.X = (int)checked((long)Math.Round((double)FXAxis.NumberToWorld(Value)));
            else
                FHotPoint.X = (int)checked((long)Math.Round(Value));
            // Moving Left with FSetting raised keeps the overridden SetBounds from converting the
            // rounded pixel back into FX.
            FSetting = true;
            Left = FHotPoint.X - FHotDelta.X;
            FSetting = false;
            TNotifyEvent markerMoved = mMarkerMoved;
            if (markerMoved != null)
                markerMoved(this);
            Modified();
        }

        /// <summary>
        /// Vertical counterpart of SetX: maps through the Y axis, moves Top, raises the moved event
        /// and marks a recalculation.
        /// </summary>
        protected internal void SetY(double Value)
        {
            if (FY == Value)
                return;
            if (FUndoStack != null)
                FUndoStack.PushProperty(this, Delphi.System.StrFromRes(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMarkerY"), "Y");
            FY = Value;
            if (FRecalculate)
                SetHotDelta();
            if (FYAxis != null)
                FHotPoint.Y = (int)checked((long)Math.Round((double)FYAxis.NumberToWorld(Value)));
            else
                FHotPoint.Y = (int)checked((long)Math.Round(Value));
            FSetting = true;
            Top = FHotPoint.Y - FHotDelta.Y;
            FSetting = false;
            TNotifyEvent markerMoved = mMarkerMoved;
            if (markerMoved != null)
                markerMoved(this);
            Modified();
        }

        protected internal double GetX()
        {
            double num = FX;
            return num;
        }

        protected internal double GetY()
        {
            double num = FY;
            return num;
        }

        /// <summary>
        /// The axis and undo-stack defaults apply only at design time and when the
        /// new parent is a TRtGraph2D. Missing axes take the graph's primary axes. The fields are
        /// assigned directly, so no undo entry is made. The data coordinates are then recomputed
        /// from the current pixel position.
        /// </summary>
        protected internal override void SetParent(TWinControl AParent)
        {
            base.SetParent(AParent);
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0 || AParent == null || !(AParent is RtGraph2D.TRtGraph2D))
                return;
            bool flag = false;
            if (FXAxis == null)
            {
                flag = true;
                FXAxis = ((RtGraph2D.TRtGraph2D)AParent).PrimaryXAxis;
            }
            if (FYAxis == null)
            {
                flag = true;
                FYAxis = ((RtGraph2D.TRtGraph2D)AParent).PrimaryYAxis;
            }
            if (flag)
                SetRealPoint();
            if (FUndoStack != null)
                return;
            UndoStack = ((RtGraph2D.TRtGraph2D)AParent).UndoStack;
        }

        /// <summary>
        /// Besides the base handling, a visibility change repositions the marker from its data
        /// coordinates, repaints a non-smoothed parent and brings the marker to the front.
        /// </summary>
        [MessageMethod(45067)]
        public virtual void CMVisibleChanged(ref TMessage Msg)
        {
            base.CMVisibleChanged(ref Msg);
            UpdatePosition();
            UpdateBkOnMove();
            BringToFront();
        }

        /// <summary>
        /// The requested value is ignored; the base method always receives true.
        /// </summary>
        protected internal override void SetAutoSize(bool Value)
        {
            base.SetAutoSize(true);
        }

        /// <summary>
        /// A size change from outside marks recalculation; resizes done internally under FSetting
        /// do not.
        /// </summary>
        protected internal override void Resize()
        {
            if (!FSetting)
                Modified();
            base.Resize();
        }

        /// <summary>
        /// Recalculates lazily, then paints through PaintGr on a Graphics that is freed afterwards.
        /// </summary>
        protected internal override void Paint()
        {
            if (FRecalculate)
                Calculate();
            Graphics gr = CreateGraphics();
            PaintGr(gr);
            TObjectHelper.Free((object)gr);
        }

        /// <summary>
        /// The marker's own drag handling runs before the base call, so OnMouseMove handlers see
        /// the updated position.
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
        /// On removal of a referenced component the reference is cleared; losing the snapped series
        /// also ends single-series mode.
        /// </summary>
        protected internal override void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            if (Operation != TOperation.opRemove)
                return;
            if (FXAxis != null && object.Equals(AComponent, FXAxis))
                FXAxis = null;
            if (FYAxis != null && object.Equals(AComponent, FYAxis))
                FYAxis = null;
            if (FSnappedSeries != null && object.Equals(AComponent, FSnappedSeries))
            {
                FSnappedSeries = null;
                FSnapToSingleSeries = false;
            }
            // Clears the undo stack through the property, which also detaches it from the line
            // settings.
            if (FUndoStack == null || !object.Equals(AComponent, FUndoStack))
                return;
            UndoStack = null;
        }

        /// <summary>
        /// At design time, while no caption was set explicitly, the caption
        /// follows the component name. FCaptionSet is reset afterwards because the Caption setter
        /// marks it as set.
        /// </summary>
        protected internal override void SetName([Borland.Vcl.TComponentName] string Value)
        {
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 && !FCaptionSet)
            {
                Caption = Value;
                FCaptionSet = false;
            }
            base.SetName(Value);
        }

        /// <summary>
        /// Name goes on the element itself and the plain properties on a Properties child. Line
        /// settings and font are written as further children, and the caption text with its layout
        /// attributes on a Caption child.
        /// </summary>
        protected internal virtual void WriteToInner(IXMLNode Node)
        {
            Node.SetAttribute("Name", RtIO.Units.RtIO.GetComponentRef(this));
            IXMLNode ixmlNode1 = Node.AddChild("Properties", -1);
            ixmlNode1.SetAttribute("Visible", Visible);
            ixmlNode1.SetAttribute("Hint", Hint);
            ixmlNode1.SetAttribute("ParentShowHint", ParentShowHint);
            ixmlNode1.SetAttribute("ShowHint", ShowHint);
            ixmlNode1.SetAttribute("ClipToData", FClipToData);
            ixmlNode1.SetAttribute("MouseDrag", FMouseDrag);
            ixmlNode1.SetAttribute("StartMovingKeys", RtStringFunctions.Units.RtStringFunctions.ShiftStateToStr(FStartMoveKeys));
            ixmlNode1.SetAttribute("SnappedSeries", RtIO.Units.RtIO.GetComponentRef(FSnappedSeries));
            ixmlNode1.SetAttribute("SnappedIdx", Borland.Vcl.Units.SysUtils.IntToStr(SnappedIdx));
            ixmlNode1.SetAttribute("ForeColor", RtGDI.Units.RtGDI.ARGBToString(FCaptionRec.Font.FillColor, false));

            RtIO.Units.RtIO.ToNode(Node, FLineSettings);

            IXMLNode ixmlNode2 = Node.AddChild("Caption", -1);
            ixmlNode2.SetText(Caption);
            ixmlNode2.SetAttribute("Visible", FCaptionVisible);
            ixmlNode2.SetAttribute("Vertical", FCaptionVertical);
            ixmlNode2.SetAttribute("DeltaX", FCaptionDeltaX);
            ixmlNode2.SetAttribute("DeltaY", FCaptionDeltaY);
            // Label-with-arrow markers and crosshairs do not write a caption position; every
            // reader skips it for them in the same way.
            if (!(this is TRtLabelWithArrowMarker) && !(this is TRtCrossHair))
                ixmlNode2.SetAttribute("Position", (byte)CaptionPosition);

            RtIO.Units.RtIO.ToNode(Node, GetFont());
        }

        protected internal RtAxis.TRtAxis XAxis
        {
            get
            {
                RtAxis.TRtAxis rtAxis = FXAxis;
                return rtAxis;
            }
            set
            {
                SetXAxis(value);
            }
        }

        protected internal RtAxis.TRtAxis YAxis
        {
            get
            {
                RtAxis.TRtAxis rtAxis = FYAxis;
                return rtAxis;
            }
            set
            {
                SetYAxis(value);
            }
        }

        protected internal double X
        {
            get
            {
                double num = GetX();
                return num;
            }
            set
            {
                SetX(value);
            }
        }

        protected internal double Y
        {
            get
            {
                double num = GetY();
                return num;
            }
            set
            {
                SetY(value);
            }
        }

        [RtRichLabel.TRtRichCaption]
        protected internal string Caption
        {
            [return: RtRichLabel.TRtRichCaption]
            get
            {
                string s = GetCaption();
                return s;
            }
            [param: RtRichLabel.TRtRichCaption]
            set
            {
                SetCaption(value);
            }
        }

        protected internal bool CaptionVisible
        {
            get
            {
                bool flag = FCaptionVisible;
                return flag;
            }
            set
            {
                SetCaptionVisible(value);
            }
        }

        protected internal bool CaptionVertical
        {
            get
            {
                bool flag = FCaptionVertical;
                return flag;
            }
            set
            {
                SetCaptionVertical(value);
            }
        }

        protected internal int CaptionDeltaX
        {
            get
            {
                int num = FCaptionDeltaX;

                return num;
            }
            set
            {
                SetCaptionDeltaX(value);
            }
        }

        protected internal int CaptionDeltaY
        {
            get
            {
                int num = FCaptionDeltaY;

                return num;
            }
            set
            {
                SetCaptionDeltaY(value);
            }
        }

        protected internal RtRichLabel.TRtContentAlignment CaptionPosition
        {
            get
            {
                RtRichLabel.TRtContentAlignment contentAlignment = FCaptionPosition;
                return contentAlignment;
            }
            set
            {
                SetCaptionPosition(value);
            }
        }

        /// <summary>
        /// The Disposed_ flag makes repeat calls do nothing. The line settings and the caption font
        /// are freed before the base destructor runs.
        /// </summary>
        public override void Destroy()
        {
            if (Disposed_)
                return;
            // FreeAndNil takes an object reference, so the field is passed through a local and
            // reassigned from the nil result.
            object obj = FLineSettings;
            SysUtils.FreeAndNil(ref obj);
            FLineSettings = obj as RtStyles.TRtSimpleLineSettings;
            FCaptionRec.Font.Free();
            base.Destroy();
            Disposed_ = true;
        }

        /// <summary>
        /// Measures the rich caption with a temporary Graphics, then repositions, since the
        /// measured size can change the bounds.
        /// </summary>
        public void ParseCaption()
        {
            Graphics gr = CreateGraphics();
            FCaptionRec.ParseForSize(gr, this);
            TObjectHelper.Free((object)gr);
            UpdatePosition();
        }

        /// <summary>
        /// Default drawing is an X across the whole control using the line color, width and dash
        /// style; subclasses override this to draw their own shape.
        /// </summary>
        public virtual void PaintGr(Graphics Gr)
        {
            Pen pen = new Pen(Color.FromArgb(FLineSettings.Color));
            pen.Width = FLineSettings.Width;
            pen.DashStyle = FLineSettings.DashStyle;

            Gr.DrawLine(pen, 0, 0, (int)Width - 1, (int)Height - 1);
            Gr.DrawLine(pen, 0, (int)Height - 1, (int)Width - 1, 0);
            TObjectHelper.Free((object)pen);
        }

        /// <summary>
        /// Recomputes the hot point from FX/FY through the axes; a direction without an axis keeps
        /// its current pixel position. The bounds are then set under FSetting, so FX/FY are not
        /// recomputed from the rounded pixels.
        /// </summary>
        public virtual void UpdatePosition()
        {
            SetHotDelta();
            if (FXAxis != null)
                FHotPoint.X = (int)checked((long)Math.Round((double)FXAxis.NumberToWorld(FX)));
            else
                FHotPoint.X = FLeft + FHotDelta.X;
            if (FYAxis != null)
                FHotPoint.Y = (int)checked((long)Math.Round((double)FYAxis.NumberToWorld(FY)));
            else
                FHotPoint.Y = FTop + FHotDelta.Y;
            FSetting = true;
            SetBounds(FHotPoint.X - FHotDelta.X, FHotPoint.Y - FHotDelta.Y, FWidth, FHeight);
            FSetting = false;
        }

        /// <summary>
        /// Example: a control 11 by 8 at Left 100, Top 50 gets a delta of (5,4), since integer
        /// division truncates, and a hot point of (105,54).
        /// </summary>
        public virtual void SetHotDelta()
        {
            FWidth = (int)Width;
            FHeight = (int)Height;
            FLeft = (int)Left;
            FTop = (int)Top;
            FHotDelta.X = FWidth / 2;
            FHotDelta.Y = FHeight / 2;
            FHotPoint.X = checked(FLeft + FHotDelta.X);
            FHotPoint.Y = checked(FTop + FHotDelta.Y);
        }

        /// <summary>
        /// Inverse of UpdatePosition: converts the hot point back into data units, or copies the
        /// pixel coordinates when an axis is missing.
        /// </summary>
        public virtual void SetRealPoint()
        {
            if (FXAxis != null)
                FX = FXAxis.WorldToNumber((float)FHotPoint.X);
            else
                FX = FHotPoint.X;
            if (FYAxis != null)
                FY = FYAxis.WorldToNumber((float)FHotPoint.Y);
            else
                FY = FHotPoint.Y;
        }

        /// <summary>
        /// An outside move, not under FSetting, applies the bounds, recaptures them, recomputes
        /// FX/FY from the new hot point, then applies the captured bounds again. Size-only changes
        /// go straight to the base method.
        /// </summary>
        public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
        {
            if (!FSetting)
            {
                if (ALeft != (int)Left || ATop != (int)Top)
                {
                    FSetting = true;
                    base.SetBounds(ALeft, ATop, AWidth, AHeight);
                    SetHotDelta();
                    FHotPoint.X = FLeft + FHotDelta.X;
                    FHotPoint.Y = FTop + FHotDelta.Y;
                    SetRealPoint();
                    // Reapplies the bounds the control actually ended up with after the first base
                    // call.
                    base.SetBounds(FLeft, FTop, FWidth, FHeight);
                    FSetting = false;
                }
                else
                    base.SetBounds(ALeft, ATop, AWidth, AHeight);
            }
            else
                base.SetBounds(ALeft, ATop, AWidth, AHeight);
        }

        /// <summary>
        /// Opens the file, writes the binary form, and frees the stream even if writing throws.
        /// </summary>
        public void WriteTo(string FileName)
        {
            TStream stream = new TFileStream(FileName, 65535);
            try
            {
                WriteTo(stream);
            }
            finally
            {
                stream.Free();
            }
        }

        /// <summary>
        /// Opens the file, reads the binary form, and frees the stream even if reading throws.
        /// </summary>
        public void ReadFrom(string FileName)
        {
            TStream stream = new TFileStream(FileName, 32);
            try
            {
                ReadFrom(stream);
            }
            finally
            {
                stream.Free();
            }
        }

        /// <summary>
        /// The binary layout must match ReadFrom field by field. Booleans take one byte and
        /// integers and colors four.
        /// </summary>
        public virtual void WriteTo(TStream Stream)
        {
            // Type name and component reference come first; ReadFrom reads both and discards them.
            RtIO.Units.RtIO.StringToStream(Stream, GetType().Name);
            RtIO.Units.RtIO.StringToStream(Stream, RtIO.Units.RtIO.GetComponentRef(this));
            Stream.Write(Visible, 1);
            RtIO.Units.RtIO.StringToStream(Stream, Hint);
            Stream.Write(ParentShowHint, 1);
            Stream.Write(ShowHint, 1);
            Stream.Write(FClipToData, 1);
            Stream.Write(FMouseDrag, 1);
            Stream.Write((byte)FStartMoveKeys, 1);
            RtIO.Units.RtIO.StringToStream(Stream, RtIO.Units.RtIO.GetComponentRef(FSnappedSeries));
            Stream.Write(FCaptionRec.Font.FillColor, 4);

            RtIO.Units.RtIO.ToStream(Stream, FLineSettings);
            // A true marker byte announces the font and caption block that follows.
            bool Value1 = true;
            Stream.Write(Value1, 1);
            RtIO.Units.RtIO.ToStream(Stream, GetFont());

            RtIO.Units.RtIO.EncodeToStream(Stream, Caption);

            Stream.Write(FCaptionVisible, 1);
            Stream.Write(FCaptionVertical, 1);

            Stream.Write(FCaptionDeltaX, 4);
            Stream.Write(FCaptionDeltaY, 4);
            // The alignment byte is left out for label-with-arrow markers and crosshairs; ReadFrom
            // makes the same check before reading it.
            if (!(this is TRtLabelWithArrowMarker) && !(this is TRtCrossHair))
                Stream.Write((byte)FCaptionRec.Align, 1);
            // A second true marker announces the snapped index, and a closing false byte ends the
            // record.
            Value1 = true;
            Stream.Write(Value1, 1);
            Stream.Write(FSnappedIdx, 4);
            Value1 = false;
            Stream.Write(Value1, 1);
        }

        /// <summary>
        /// Reads in the order WriteTo writes and assigns through the property setters, so a changed
        /// value is recorded on an attached undo stack and causes its usual repositioning.
        /// </summary>
        public virtual void ReadFrom(TStream Stream)
        {
            bool Value = default;
            string S = RtIO.Units.RtIO.StringFromStream(Stream);
            S = RtIO.Units.RtIO.StringFromStream(Stream);
            Stream.Read(ref Value, 1);
            Visible = Value;
            Hint = RtIO.Units.RtIO.StringFromStream(Stream);
            Stream.Read(ref Value, 1);
            ParentShowHint = Value;
            Stream.Read(ref Value, 1);
            ShowHint = Value;
            Stream.Read(ref Value, 1);
            ClipToData = Value;
            Stream.Read(ref Value, 1);
            MouseDrag = Value;
            int num1 = default;
            int num2 = default;
            byte Value1 = default;
            Stream.Read(ref Value1, 1);
            StartMovingKeys = (TShiftState)Value1;
            S = RtIO.Units.RtIO.StringFromStream(Stream);
            SnappedSeries = RtIO.Units.RtIO.GetComponentFromRef(S) as RtSeries.TRtSeries;
            Stream.Read(ref num1, 4);

            ForeColor = num1;
            RtIO.Units.RtIO.FromStream(Stream, FLineSettings);
            bool Value2 = default;
            Stream.Read(ref Value2, 1);
            // A false marker here ends reading after the line settings, leaving the font and
            // caption untouched.
            if (Value2)
            {
                RtIO.Units.RtIO.FromStream(Stream, GetFont());
                S = RtIO.Units.RtIO.StringFromStream(Stream);
                AnsiString Value3 = new AnsiString();
                // The caption string is turned into bytes with the system default encoding and
                // decoded with DecodeFomIni before being assigned.
                Value3.Data = System.Text.Encoding.Default.GetBytes(S ?? "");
                Caption = RtIO.Units.RtIO.DecodeFomIni(Value3);

                Stream.Read(ref Value, 1);
                CaptionVisible = Value;
                Stream.Read(ref Value, 1);
                CaptionVertical = Value;
                Stream.Read(ref num2, 4);
                CaptionDeltaX = num2;

                Stream.Read(ref num2, 4);
                CaptionDeltaY = num2;

                if (!(this is TRtLabelWithArrowMarker) && !(this is TRtCrossHair))
                {
                    Stream.Read(ref Value1, 1);
                    CaptionPosition = (RtRichLabel.TRtContentAlignment)Value1;
                }
                Stream.Read(ref Value, 1);

                // The snapped index is read straight into the field, bypassing SetSnappedIdx, and
                // the trailing marker byte is read and ignored.
                if (Value)
                {
                    Stream.Read(ref FSnappedIdx, 4);
                    Stream.Read(ref Value, 1);
                }
            }
        }

        /// <summary>
        /// Wraps the marker in a child element named after its runtime type, so subclasses are
        /// written under their own element name.
        /// </summary>
        public void WriteTo(IXMLNode Node)
        {
            IXMLNode ixmlNode = Node;
            IXMLNode node1 = ixmlNode.AddChild(GetType().Name, -1);
            WriteToInner(node1);
        }

        /// <summary>
        /// Expects the type-named element WriteTo created and reads its Properties and Caption
        /// children; the Name attribute is not read back.
        /// </summary>
        public virtual void ReadFrom(IXMLNode Node)
        {
            IXMLNode node1 = Node.GetChildNodes().GetNode("Properties");
            Visible = SysUtils.StrToBool(Convert.ToString(node1.GetAttribute("Visible")));
            Hint = Convert.ToString(node1.GetAttribute("Hint"));
            ParentShowHint = SysUtils.StrToBool(Convert.ToString(node1.GetAttribute("ParentShowHint")));
            ShowHint = SysUtils.StrToBool(Convert.ToString(node1.GetAttribute("ShowHint")));
            ClipToData = SysUtils.StrToBool(Convert.ToString(node1.GetAttribute("ClipToData")));
            MouseDrag = SysUtils.StrToBool(Convert.ToString(node1.GetAttribute("MouseDrag")));
            StartMovingKeys = RtStringFunctions.Units.RtStringFunctions.StrToShiftState(Convert.ToString(node1.GetAttribute("StartMovingKeys")));
            SnappedSeries = RtIO.Units.RtIO.GetComponentFromRef(Convert.ToString(node1.GetAttribute("SnappedSeries"))) as RtSeries.TRtSeries;
            ForeColor = RtGDI.Units.RtGDI.ColorToARGB(Convert.ToString(node1.GetAttribute("ForeColor")));
            RtIO.Units.RtIO.FromNode(Node, FLineSettings);
            IXMLNode ixmlNode = Node.GetChildNodes().GetNode("Caption");
            Caption = ixmlNode.GetText();
            CaptionVisible = SysUtils.StrToBool(Convert.ToString(ixmlNode.GetAttribute("Visible")));
            CaptionVertical = SysUtils.StrToBool(Convert.ToString(ixmlNode.GetAttribute("Vertical")));
            CaptionDeltaX = Convert.ToInt32(ixmlNode.GetAttribute("DeltaX"));
            CaptionDeltaY = Convert.ToInt32(ixmlNode.GetAttribute("DeltaY"));
            // Skipped for the same two marker types that WriteToInner leaves without a Position
            // attribute.
            if (!(this is TRtLabelWithArrowMarker) && !(this is TRtCrossHair))
                CaptionPosition = (RtRichLabel.TRtContentAlignment)Convert.ToByte(ixmlNode.GetAttribute("Position"));
            RtIO.Units.RtIO.FromNode(Node, GetFont());
        }

        /// <summary>
        /// One key per property in the given section; Type and Name are written but ReadFrom does
        /// not read them back.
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
            // The caption is encoded for INI storage; ReadFrom decodes it with DecodeFomIni.
            Ini.WriteString(Section, "Caption", RtIO.Units.RtIO.EncodeForIni(Caption));
            Ini.WriteBool(Section, "Caption.Visible", FCaptionVisible);
            Ini.WriteBool(Section, "Caption.Vertical", FCaptionVertical);
            Ini.WriteInteger(Section, "Caption.DeltaX", FCaptionDeltaX);
            Ini.WriteInteger(Section, "Caption.DeltaY", FCaptionDeltaY);
            if (!(this is TRtLabelWithArrowMarker) && !(this is TRtCrossHair))
                Ini.WriteInteger(Section, "Caption.Position", (int)CaptionPosition);
            RtIO.Units.RtIO.ToIni(Ini, Section, "Font", GetFont());
        }

        /// <summary>
        /// Current values serve as defaults, so a missing key leaves that property as it was,
        /// because each setter returns early on an unchanged value.
        /// </summary>
        public virtual void ReadFrom(TCustomIniFile Ini, string Section)
        {
            Visible = Ini.ReadBool(Section, "Visible", Visible);
            Hint = Ini.ReadString(Section, "Hint", Hint);
            ParentShowHint = Ini.ReadBool(Section, "ParentShowHint", ParentShowHint);
            ShowHint = Ini.ReadBool(Section, "ShowHint", ShowHint);
            ClipToData = Ini.ReadBool(Section, "ClipToData", FClipToData);
            MouseDrag = Ini.ReadBool(Section, "MouseDrag", FMouseDrag);
            // Shift states are stored as integers, unlike the XML form, which stores them as text.
            int Value3 = RtStringFunctions.Units.RtStringFunctions.ShiftStateToInt(FStartMoveKeys);
            StartMovingKeys = RtStringFunctions.Units.RtStringFunctions.IntToShiftState(Ini.ReadInteger(Section, "StartMovingKeys", Value3));
            SnappedSeries = RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section, "SnappedSeries", "")) as RtSeries.TRtSeries;
            ForeColor = RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section, "ForeColor", RtGDI.Units.RtGDI.ARGBToString(FCaptionRec.Font.FillColor, false)));
            RtIO.Units.RtIO.FromIni(Ini, Section, "Line", FLineSettings);
            AnsiString Value5 = new AnsiString();
            Value5.Data = System.Text.Encoding.Default.GetBytes(Ini.ReadString(Section, "Caption", RtIO.Units.RtIO.EncodeForIni(Caption)) ?? "");

            Caption = RtIO.Units.RtIO.DecodeFomIni(Value5);

            CaptionVisible = Ini.ReadBool(Section, "Caption.Visible", FCaptionVisible);
            CaptionVertical = Ini.ReadBool(Section, "Caption.Vertical", FCaptionVertical);
            CaptionDeltaX = Ini.ReadInteger(Section, "Caption.DeltaX", FCaptionDeltaX);

            CaptionDeltaY = Ini.ReadInteger(Section, "Caption.DeltaY", FCaptionDeltaY);

            if (!(this is TRtLabelWithArrowMarker) && !(this is TRtCrossHair))
                CaptionPosition = (RtRichLabel.TRtContentAlignment)(byte)Ini.ReadInteger(Section, "Caption.Position", (int)CaptionPosition);
            RtIO.Units.RtIO.FromIni(Ini, Section, "Font", GetFont());
        }

        /// <summary>
        /// Assigning copies the values through SetLineSettings; the getter returns the marker's own
        /// instance.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public RtStyles.TRtSimpleLineSettings Line
        {
            get
            {
                RtStyles.TRtSimpleLineSettings lineSettings = FLineSettings;
                return lineSettings;
            }
            set
            {
                SetLineSettings(value);
            }
        }

        /// <summary>
        /// Attaching a stack makes later property changes recordable; Notification clears it when
        /// the stack is freed.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public RtUndoStack.TRtUndoStack UndoStack
        {
            get
            {
                RtUndoStack.TRtUndoStack undoStack = FUndoStack;
                return undoStack;
            }
            set
            {
                SetUndoStack(value);
            }
        }

        /// <summary>
        /// Non-null switches the marker to snapping onto this single series only; null returns to
        /// searching all related series.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public RtSeries.TRtSeries SnappedSeries
        {
            get
            {
                RtSeries.TRtSeries rtSeries = FSnappedSeries;
                return rtSeries;
            }
            set
            {
                SetSnappedSeries(value);
            }
        }

        /// <summary>
        /// Reads FSnappedIdx; writes go through SetSnappedIdx, which turns negative values into -1.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int SnappedIdx
        {
            get
            {
                int num = FSnappedIdx;
                return num;
            }
            set
            {
                SetSnappedIdx(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        [RtGDI.TRtColor]
        public int ForeColor
        {
            [return: RtGDI.TRtColor]
            get
            {
                int num = GetForeColor();

                return num;
            }
            [param: RtGDI.TRtColor]
            set
            {
                SetForeColor(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public bool ClipToData
        {
            get
            {
                bool flag = FClipToData;
                return flag;
            }
            set
            {
                SetClipToData(value);
            }
        }

        /// <summary>
        /// Plain field assignment: no undo entry and no repaint; DoMouseDown reads it when a click
        /// arrives.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool MouseDrag
        {
            get
            {
                bool flag = FMouseDrag;
                return flag;
            }
            set
            {
                FMouseDrag = value;
            }
        }

        /// <summary>
        /// Plain field assignment; DoMouseDown compares the click's shift state with it for an
        /// exact match.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public TShiftState StartMovingKeys
        {
            get
            {
                TShiftState tshiftState = FStartMoveKeys;
                return tshiftState;
            }
            set
            {
                FStartMoveKeys = value;
            }
        }

        /// <summary>
        /// Plain field assignment, read by DoMouseMove and SetSnappedIdx; it records no undo entry.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool SnapToSeriesValues
        {
            get
            {
                bool flag = FSnapToSeries;
                return flag;
            }
            set
            {
                FSnapToSeries = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        public bool SnapToFunctions
        {
            get
            {
                bool flag = FSnapToFunctions;
                return flag;
            }
            set
            {
                SetSnapToFunctions(value);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnMarkerMoving()
        {
            TNotifyEvent mMarkerMoving = this.mMarkerMoving;
            return mMarkerMoving;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMarkerMoving(TNotifyEvent Value)
        {
            mMarkerMoving = Value;
        }

        /// <summary>
        /// Add replaces any stored handler instead of combining, and remove clears it only if it is
        /// the same handler, so at most one handler is attached.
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
                if (mMarkerMoving == value)
                    set_OnMarkerMoving(null);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnMarkerMoved()
        {
            TNotifyEvent mMarkerMoved = this.mMarkerMoved;
            return mMarkerMoved;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMarkerMoved(TNotifyEvent Value)
        {
            mMarkerMoved = Value;
        }

        /// <summary>
        /// Same single-handler rule as OnMarkerMoving; the handler runs from DoMouseUp, SetX and
        /// SetY.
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
                if (mMarkerMoved == value)
                    set_OnMarkerMoved(null);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public new TPopupMenu PopupMenu
        {
            get
            {
                TPopupMenu tpopupMenu = base.PopupMenu;
                return tpopupMenu;
            }
            set
            {
                base.PopupMenu = value;
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public new bool get_Visible()
        {
            bool flag = base.Visible;
            return flag;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public new void set_Visible(bool Value)
        {
            base.Visible = Value;
        }

        public new bool stored_Visible()
        {
            bool flag = base.stored_Visible();
            return flag;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public new bool get_ShowHint()
        {
            bool flag = base.ShowHint;
            return flag;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public new void set_ShowHint(bool Value)
        {
            base.ShowHint = Value;
        }

        public new bool stored_ShowHint()
        {
            bool flag = base.stored_ShowHint();
            return flag;
        }

        /// <summary>
        /// The published Font is the caption's rich font, not the inherited control font.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public new RtRichLabel.TRtFont get_Font()
        {
            RtRichLabel.TRtFont font = GetFont();
            return font;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public new void set_Font(RtRichLabel.TRtFont Value)
        {
            SetFont(Value);
        }

        /// <summary>
        /// Ties font streaming to GetStoreFont, so the font is stored only when it does not follow
        /// the parent.
        /// </summary>
        public new bool stored_Font()
        {
            bool storeFont = GetStoreFont();
            return storeFont;
        }

        [System.ComponentModel.DefaultValue((short)(-1))]
        [System.ComponentModel.Browsable(true)]
        public new bool ParentFont
        {
            get
            {
                bool flag = base.ParentFont;
                return flag;
            }
            set
            {
                base.ParentFont = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)(-1))]
        public new bool ParentShowHint
        {
            get
            {
                bool flag = base.ParentShowHint;
                return flag;
            }
            set
            {
                base.ParentShowHint = value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnClick()
        {
            TNotifyEvent onClick = base.OnClick;
            return onClick;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnClick(TNotifyEvent Value)
        {
            base.OnClick = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new bool stored_OnClick()
        {
            bool flag = base.stored_OnClick();
            return flag;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TContextPopupEvent get_OnContextPopup()
        {
            TContextPopupEvent onContextPopup = base.OnContextPopup;
            return onContextPopup;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnContextPopup(TContextPopupEvent Value)
        {
            base.OnContextPopup = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnDblClick()
        {
            TNotifyEvent onDblClick = base.OnDblClick;
            return onDblClick;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnDblClick(TNotifyEvent Value)
        {
            base.OnDblClick = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TMouseEvent get_OnMouseDown()
        {
            TMouseEvent onMouseDown = base.OnMouseDown;
            return onMouseDown;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnMouseDown(TMouseEvent Value)
        {
            base.OnMouseDown = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TMouseMoveEvent get_OnMouseMove()
        {
            TMouseMoveEvent onMouseMove = base.OnMouseMove;
            return onMouseMove;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnMouseMove(TMouseMoveEvent Value)
        {
            base.OnMouseMove = Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TMouseEvent get_OnMouseUp()
        {
            TMouseEvent onMouseUp = base.OnMouseUp;
            return onMouseUp;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnMouseUp(TMouseEvent Value)
        {
            base.OnMouseUp = Value;
        }

        /// <summary>
        /// Runs the RtMarkers unit's class constructor before this type is first used.
        /// </summary>
        static TRtMovable()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtMarkers.Units.RtMarkers).TypeHandle);
        }
    }
}
