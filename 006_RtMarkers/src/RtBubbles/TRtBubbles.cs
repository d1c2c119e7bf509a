/*
 * Turns three numeric vectors into a bubble chart series: each bubble is centred on its X/Y value
 * and its radius is the absolute value of the radius vector at the same index. Calculate scans the
 * data to widen the series' X and Y ranges by each radius. CalculatePoints turns those values into
 * world-space bounding rectangles, and PaintGr and FindPoint both read that cache. TestAllAssigned
 * links the series to its graph and axes once the axes, the radius vector and at least one data
 * vector are all set, and unlinks it otherwise. The WriteTo and ReadFrom overloads store the
 * Elliptical flag and a reference to the radius vector next to the base series settings.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using RtSeries;
using RtAxis;
using RtGraph2D;
using RtLegend;
using RtStyles;
using RtVectors;

namespace RtBubbles
{
    [TUnitName("RtBubbles")]
    public partial class TRtBubbles : TRtSeries
    {
        /// <summary>
        /// Every derived value in this class passes through here, so a NaN or infinite result stops
        /// the calculation with an OverflowException instead of reaching the axes or GDI+.
        /// </summary>
        private static double CheckFinite(double Value)
        {
            if (double.IsNaN(Value) || double.IsInfinity(Value))
                throw new OverflowException();
            return Value;
        }

        private static float CheckFinite(float Value)
        {
            if (float.IsNaN(Value) || float.IsInfinity(Value))
                throw new OverflowException();
            return Value;
        }

        /// <summary>
        /// Moves the series from the old radius vector's related-series list to the new one, and
        /// re-registers for free notification so Notification can clear the reference if the vector
        /// is destroyed. Nothing happens when the same vector is assigned again.
        /// </summary>
        internal void SetRadius(TRtCustomDoubleVector Value)
        {
            if (!System.Object.Equals(Value, FRadius))
            {
                // A vector being destroyed is not unlinked here, but it is still replaced.
                if (FRadius != null
                    && ((TComponentHelper.get_ComponentState(FRadius) & TComponentState.csDestroying) == 0))
                {
                    FRadius.FRelatedSeries.Remove(this);
                }
                if (FUndoStack != null)
                {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sBubblesRadius"), "RadiusData");
                }
                FRadius = Value;
                if (Value != null) FRadius.FRelatedSeries.Add(this);
                if (Value != null) Value.FreeNotification(this);
                // Re-runs the linking logic, because a radius vector is one of the conditions
                // TestAllAssigned needs before it attaches the series to the graph.
                TestAllAssigned();
            }
        }

        internal void SetElliptical(bool Value)
        {
            if (FElliptical != Value)
            {
                if (FUndoStack != null)
                {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sBubblesElliptical"), "Elliptical");
                }
                FElliptical = Value;
                // Ranges are rebuilt only after Calculate has accepted data at least once and an X
                // axis exists, because the X range depends on the aspect factor that this flag
                // switches.
                if (FLastCount > 0)
                    if (XAxis != null)
                        RangesModified();
            }
        }

        /// <summary>
        /// Each radius passes through the transformation in GetR, so changing it invalidates both
        /// axis ranges.
        /// </summary>
        internal void SetRadiusTransformation(TRtValueTransformation Value)
        {
            mRadiusTransformation = Value;
            RangesModified();
        }

        /// <summary>
        /// The radius is always returned non-negative: first the stored value is made absolute,
        /// then the optional transformation's output is made absolute too. For example, a stored -3
        /// becomes 3, and a transformation returning -6 from it yields 6.
        /// </summary>
        internal double GetR(int Idx)
        {
            var _tmp1 = System.Math.Abs(FRadius[Idx]);
            double _result = CheckFinite(_tmp1);
            if (mRadiusTransformation != null)
            {
                var _tmp2 = new TRtTransformEventArgs();
                _tmp2.Value = _result;
                _tmp2.Index = Idx;
                var _tmp3 = System.Math.Abs(mRadiusTransformation(this, _tmp2));
                _result = CheckFinite(_tmp3);
            }
            return _result;
        }

        /// <summary>
        /// Only indices present in all three vectors form a bubble. For example, X with 10 values,
        /// Y with 8 and radius with 12 gives 8. The count is 0 while any vector is unset.
        /// </summary>
        protected internal override int GetCount()
        {
            int _result = 0;
            if (XData != null && YData != null && FRadius != null)
            {
                _result = XData.Count;
                if (YData.Count < _result)
                    _result = YData.Count;
                if (FRadius.Count < _result)
                    _result = FRadius.Count;
            }
            return _result;
        }

        protected internal override void Notification(Component AComponent,
          TOperation Operation)
        {
            // The radius vector is cleared through the property, so SetRadius also unlinks it,
            // pushes an undo entry and calls TestAllAssigned. This is skipped while this series is
            // itself being destroyed.
            base.Notification(AComponent, Operation);
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0 &&
             Operation == TOperation.opRemove && Object.Equals(AComponent, FRadius))
                RadiusData = null;
        }

        protected internal override void WriteToInner(IXMLNode Node)
        {
            base.WriteToInner(Node);
            // ReadFrom(IXMLNode) reads the same child element and attribute names, so both methods
            // must change together.
            var node = Node.AddChild("Bubbles", -1);
            node.SetAttribute("Elliptical",
              OleVariantHelper.op_Implicit(FElliptical));
            node.SetAttribute("RadiusData",
              OleVariantHelper.op_Implicit(DataRef(RadiusData)));
        }

        public TRtBubbles(Component AOwner)
          : base(AOwner)
        {
            // FSize is this class's own cache of bubble sizes, running alongside FPoints and
            // FPointIndex. It is released in Dispose.
            FSize = new TRtPointVector();
        }

        public override void Dispose()
        {
            if (!Disposed_)
            {
                // Links to axes, data and radius are cleared only while the graph still exists.
                // During graph teardown they are left as they are, and only FSize is freed.
                if (FGraph != null && ((TComponentHelper.get_ComponentState(FGraph) & TComponentState.csDestroying) == 0))
                {
                    XAxis = null;
                    YAxis = null;
                    XData = null;
                    YData = null;
                    if (FRadius != null) FRadius.FRelatedSeries.Remove(this);
                    FRadius = null;
                }
                FSize.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Fills three parallel lists with one entry per visible bubble: FPoints holds the
        /// rectangle's corner in world units, FSize its width and height, and FPointIndex the data
        /// index. A full rebuild clears them first. Otherwise new entries are appended for the
        /// range GetCalcPointsStartStop returns.
        /// </summary>
        public override void CalculatePoints()
        {
            if (FLastPointsCount == 0)
            {
                FPoints.Clear();
                FPointIndex.Clear();
                FSize.Clear();
            }
            int xidx = 0, stop = 0;
            double r, rx;
            PointF p = default;
            PointF s = default;
            if (FCount > 0)
            {
                double k;
                // k converts the radius from Y data units to X data units, so the width in world
                // units equals the height. For example, XAxis.NormalizeConst 0.5 and
                // YAxis.NormalizeConst 2 give k = 0.25. A radius of 4 then gives rx = 1, width
                // 2/0.5 = 4 and height 8/2 = 4. With Elliptical set, the same radius is used on
                // both axes and the bubble follows the axis scales.
                if (FElliptical) k = 1.0;
                else
                {
                    var _tmp1 = XAxis.NormalizeConst / YAxis.NormalizeConst;
                    k = CheckFinite(_tmp1);
                }
                GetCalcPointsStartStop(ref xidx, ref stop);
                for (; xidx <= stop; ++xidx)
                {
                    // HasValuesAt takes the outliers into account.
                    if (HasValuesAt(xidx))
                    {
                        r = GetR(xidx);
                        var _tmp2 = k * r;
                        rx = CheckFinite(_tmp2);
                        // The corner is at (x - rx, y + r), which is the left edge and the largest
                        // Y value of the bubble.
                        var _tmp3 = TransformX(XData[xidx], xidx) - rx;
                        p.X = XAxis.NumberToWorld(CheckFinite(_tmp3));
                        var _tmp4 = TransformY(YData[xidx], xidx) + r;
                        p.Y = YAxis.NumberToWorld(CheckFinite(_tmp4));
                        var _tmp5 = rx * 2.0 / XAxis.NormalizeConst;
                        s.X = CheckFinite((float)CheckFinite(_tmp5));
                        var _tmp6 = r * 2.0 / YAxis.NormalizeConst;
                        s.Y = CheckFinite((float)CheckFinite(_tmp6));
                        FPoints.Add(p);
                        FPointIndex.Add(xidx);
                        FSize.Add(s);
                    }
                }
            }
            FLastPointsCount = FCount;
            FRecalculatePoints = false;
        }

        /// <summary>
        /// Uses the bounding rectangle of each bubble, not the ellipse itself, so clicks in the
        /// corners also hit. The first match in list order wins. The result is the data index, or
        /// -1 when nothing matches or the point cache is stale.
        /// </summary>
        public override int FindPoint(int X, int Y)
        {
            int i;
            int _result = -1;
            if (!FRecalculatePoints)
            {
                int _stop = Points.Count - 1;
                for (i = 0; i <= _stop; ++i)
                {
                    if (Points[i].X <= X && CheckFinite(Points[i].X + FSize[i].X) >= X &&
                     Points[i].Y <= Y && CheckFinite(Points[i].Y + FSize[i].Y) >= Y)
                    {
                        _result = FPointIndex[i];
                        break;
                    }
                }
            }
            return _result;
        }

        /// <summary>
        /// Both axes and the radius vector are required, but only one of XData and YData. A missing
        /// one is filled by FIndexer, which then references the other vector.
        /// </summary>
        public override void TestAllAssigned()
        {
            if (XAxis != null && YAxis != null && FRadius != null &&
             (XData != null || YData != null))
            {
                // The series leaves its previous graph when the Y axis now belongs to a different
                // one.
                if (FGraph != null && !System.Object.Equals(FGraph, YAxis.Parent))
                    FGraph.FRelatedSeries.Remove(this);
                if (YAxis.Parent is TRtGraph2D)
                {
                    FGraph = (TRtGraph2D)(YAxis.Parent);
                    if (FGraph.FRelatedSeries.IndexOf(this) < 0)
                    {
                        // A new layer number, equal to the current series count, is assigned only
                        // when the series is added at design time and is not being loaded. Loaded
                        // series keep their stored layer.
                        if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 &&
                         (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
                            FLayer = FGraph.FRelatedSeries.Count;
                        FGraph.FRelatedSeries.Add(this);
                        FGraph.FreeNotification(this);
                        if (UndoStack == null)
                            UndoStack = FGraph.UndoStack;
                    }
                }
                if (FGraph == null || ((TComponentHelper.get_ComponentState(FGraph) & TComponentState.csDestroying) == 0))
                {
                    if (FGraph != null)
                    {
                        // The order matters: when XData is missing it becomes FIndexer, and the
                        // indexer then follows YData. The symmetric case follows below.
                        if (XData == null) XData = FIndexer;
                        if (System.Object.Equals(XData, FIndexer))
                            FIndexer.RefVector = YData;
                        if (YData == null) YData = FIndexer;
                        if (System.Object.Equals(YData, FIndexer))
                            FIndexer.RefVector = XData;
                        if (XAxis.FRelatedSeries.IndexOf(this) < 0)
                            XAxis.FRelatedSeries.Add(this);
                        if (YAxis.FRelatedSeries.IndexOf(this) < 0)
                            YAxis.FRelatedSeries.Add(this);
                        if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
                        {
                            FGraph.BeginUpdate();
                            int i;
                            double step;
                            // At design time, an empty plain radius vector gets 11 sample radii,
                            // each between step and 2*step with step = axis span / 30. For
                            // example, an X axis from 0 to 30 gives radii in the range from 1 to
                            // just under 2. The samples are based on the X axis even though radii
                            // are measured along Y.
                            if (FRadius is TRtDoubleVector && FRadius.Count == 0)
                            {
                                var _tmp1 = (XAxis.Stop - XAxis.Start) / 30.0;
                                step = CheckFinite(_tmp1);
                                int _stop = 11 - 1;
                                for (i = 0; i <= _stop; ++i)
                                {
                                    var _tmp2 = step + Borland.Delphi.Units.System.Random() * step;
                                    FRadius[i] = CheckFinite(_tmp2);
                                }
                            }
                            double xv, xp;
                            if (XData != null && XData is TRtDoubleVector &&
                               XData.Count == 0)
                            {
                                // Eleven sample X values are placed so that the first and last
                                // bubbles touch the axis ends. For example, with a span of 0 to 30
                                // and FRadius[0] = FRadius[10] = 1.5, step = 2.7. The first value
                                // is 1.5, value i is 1.5 + i*2.7 plus up to one more step of
                                // random offset, and the last value is 28.5.
                                var _tmp3 = (XAxis.Stop - XAxis.Start -
                                 FRadius[10] - FRadius[0]) / 10.0;
                                step = CheckFinite(_tmp3);
                                var _tmp4 = XAxis.Start + FRadius[0];
                                xp = CheckFinite(_tmp4);
                                XData.Add(xp);
                                int _stop = 10 - 1;
                                for (i = 1; i <= _stop; ++i)
                                {
                                    var _tmp5 = xp + (i * step +
                                     Borland.Delphi.Units.System.Random() * step);
                                    xv = CheckFinite(_tmp5);
                                    XData.Add(xv);
                                }
                                var _tmp6 = XAxis.Stop - FRadius[10];
                                xv = CheckFinite(_tmp6);
                                XData.Add(xv);
                            }
                            if (YData != null && YData is TRtDoubleVector &&
                               YData.Count == 0)
                            {
                                // Same layout as the X samples, using the Y axis start, stop and
                                // span.
                                var _tmp7 = (YAxis.Stop - YAxis.Start -
                                 FRadius[10] - FRadius[0]) / 10.0;
                                step = CheckFinite(_tmp7);
                                var _tmp8 = YAxis.Start + FRadius[0];
                                xp = CheckFinite(_tmp8);
                                YData.Add(xp);
                                int _stop = 10 - 1;
                                for (i = 1; i <= _stop; ++i)
                                {
                                    var _tmp9 = xp + (i * step +
                                     Borland.Delphi.Units.System.Random() * step);
                                    xv = CheckFinite(_tmp9);
                                    YData.Add(xv);
                                }
                                var _tmp10 = YAxis.Stop - FRadius[10];
                                xv = CheckFinite(_tmp10);
                                YData.Add(xv);
                                // ShrinkOtherYs is called only after the Y samples are created.
                                YAxis.ShrinkOtherYs();
                            }
                            FGraph.EndUpdate();
                        }
                        RangesModified();
                        FGraph.LegendsModified();
                        FGraph.Modified();
                    }
                }
                return;
            }
            // Reached only when a required link is missing: the series withdraws from both axes
            // and the graph, and the graph's primary Y range, series and legends are refreshed.
            if (XAxis != null && XAxis.FRelatedSeries.IndexOf(this) >= 0)
                XAxis.FRelatedSeries.Remove(this);
            if (YAxis != null && YAxis.FRelatedSeries.IndexOf(this) >= 0)
                YAxis.FRelatedSeries.Remove(this);
            if (FGraph != null)
            {
                FGraph.FRelatedSeries.Remove(this);
                if (FGraph.PrimaryYAxis != null)
                    FGraph.PrimaryYAxis.RangeModified();
                FGraph.SeriesModified();
                FGraph.LegendsModified();
                FGraph = null;
            }
        }

        /// <summary>
        /// Runs only when at least one vector has grown past FLastCount and the common count meets
        /// FMinCount. Data that shrinks or changes without growing does not trigger a recalculation
        /// here. The Y range spans y - r to y + r over the bubbles that are shown, and an axis is
        /// notified only when its range actually changes.
        /// </summary>
        public override void Calculate()
        {
            int i;
            double bound;
            double miny;
            double maxy;
            double xr, yr, r;
            if (XData != null && YData != null)
            {
                if (XData.Count > FLastCount || YData.Count > FLastCount ||
                   FRadius != null && FRadius.Count > FLastCount)
                {
                    FCount = GetCount();
                    if (FLastCount < FCount && FCount >= FMinCount)
                    {
                        miny = Borland.Vcl.Units.Math.MaxDouble;
                        var _tmp1 = -Borland.Vcl.Units.Math.MaxDouble;
                        maxy = CheckFinite(_tmp1);
                        int _stop = FCount - 1;
                        for (i = 0; i <= _stop; ++i)
                        {
                            if (HasValuesAt(i))
                            {
                                yr = TransformY(YData[i], i);
                                r = GetR(i);
                                var _tmp2 = yr - r;
                                bound = CheckFinite(_tmp2);
                                if (bound < miny) miny = bound;
                                var _tmp3 = yr + r;
                                bound = CheckFinite(_tmp3);
                                if (bound > maxy) maxy = bound;
                            }
                        }
                        if (miny != FYStart || maxy != FYStop)
                        {
                            FYStart = miny;
                            FYStop = maxy;
                            YAxis.RangeModified();
                        }
                        // The names miny and maxy are reused here for the X range, which starts
                        // from the data extremes before the radii widen it.
                        if (OutliersVisible)
                        {
                            miny = TransformX(XData.MinimumIncludingOutliers, XData.MinimumIdxIncludingOutliers);
                            maxy = TransformX(XData.MaximumIncludingOutliers, XData.MaximumIdxIncludingOutliers);
                        }
                        else
                        {
                            miny = TransformX(XData.Minimum, XData.MinimumIdx);
                            maxy = TransformX(XData.Maximum, XData.MaximumIdx);
                        }
                        // A transformation can reverse the order, so minimum and maximum are
                        // swapped back.
                        if (miny > maxy)
                        {
                            bound = miny;
                            miny = maxy;
                            maxy = bound;
                        }
                        double aspect;
                        if (FElliptical) aspect = 1.0;
                        else
                        {
                            // aspect turns a Y-unit radius into X units so bubbles come out round
                            // on screen. For example, an X span of 10, a Y span of 100, a Y axis
                            // 200 long and an X axis 400 long give 10*200/(100*400) = 0.05, so a
                            // radius of 10 widens X by 0.5 on each side.
                            var _tmp4 = (maxy - miny) * YAxis.AxLength /
                              ((FYStop - FYStart) * XAxis.AxLength);
                            aspect = CheckFinite(_tmp4);
                        }
                        int _stop_1 = FCount - 1;
                        for (i = 0; i <= _stop_1; ++i)
                        {
                            if (HasValuesAt(i))
                            {
                                xr = TransformX(XData[i], i);
                                var _tmp5 = GetR(i) * aspect;
                                r = CheckFinite(_tmp5);
                                var _tmp6 = xr - r;
                                bound = CheckFinite(_tmp6);
                                if (bound < miny) miny = bound;
                                var _tmp7 = xr + r;
                                bound = CheckFinite(_tmp7);
                                if (bound > maxy) maxy = bound;
                            }
                        }
                        if (miny != FXStart || maxy != FXStop)
                        {
                            FXStart = miny;
                            FXStop = maxy;
                            XAxis.RangeModified();
                        }
                        CheckLinkedMarkers();
                        // The next PaintGr rebuilds the point cache. FLastCount is updated last,
                        // so the growth test above compares against this pass.
                        FRecalculatePoints = true;
                        Invalidate();
                        FLastCount = FCount;
                    }
                }
            }
        }

        public override void PaintGr(Graphics Gr)
        {
            int i;
            int it;
            TRtPenEventArgs penArgs = default;
            TRtBrushEventArgs brushArgs = default;
            RectangleF r = default;
            if (XAxis != null && YAxis != null && FGraph != null &&
             SeriesVisible())
            {
                if (FRecalculatePoints) CalculatePoints();
                if (FCount > 0)
                {
                    // Both args structs are set once before the loop and reused, so anything a
                    // handler changes carries over to later bubbles unless the handler sets it
                    // again.
                    brushArgs.Visible = Area.Visible;
                    penArgs.Pen = LinePen;
                    penArgs.Visible = Line.Visible;
                    int _stop = FPoints.Count - 1;
                    for (i = 0; i <= _stop; ++i)
                    {
                        r.X = FPoints[i].X;
                        r.Y = FPoints[i].Y;
                        r.Width = FSize[i].X;
                        r.Height = FSize[i].Y;
                        // An owned brush is created for each rectangle so gradient brushes fit the
                        // bubble, and it is freed right after filling. A shared AreaBrush is never
                        // freed here.
                        if (FOwnsBrush)
                            brushArgs.Brush = Area.GetBrush(r);
                        else brushArgs.Brush = AreaBrush;
                        if (mGetBrush != null)
                        {
                            // Handlers receive the data index and the transformed X/Y values, not
                            // world coordinates.
                            it = FPointIndex[i];
                            brushArgs.Index = it;
                            brushArgs.X = TransformX(XData[it], it);
                            brushArgs.Y = TransformY(YData[it], it);
                            mGetBrush(this, ref brushArgs);
                        }
                        if (brushArgs.Visible)
                            Gr.FillEllipse(brushArgs.Brush, r);
                        if (FOwnsBrush)
                            TObjectHelper.Free(brushArgs.Brush);
                        if (mGetPen != null)
                        {
                            it = FPointIndex[i];
                            penArgs.Index = it;
                            penArgs.X = TransformX(XData[it], it);
                            penArgs.Y = TransformY(YData[it], it);
                            mGetPen(this, ref penArgs);
                        }
                        if (penArgs.Visible)
                            Gr.DrawEllipse(penArgs.Pen, r);
                    }
                }
            }
        }

        public override void DrawListItem(TRtLegendItemDrawArgs e)
        {
            DrawListItem(e, LegendItemStyle.lisGeneral);
        }

        /// <summary>
        /// The legend symbol is the item rectangle inset by the line width, with a minimum of 1 so
        /// the outline stays inside it. Unless Elliptical is set, it is narrowed to a centred
        /// circle. For example, a 20x10 rectangle at (0,0) with a width of 1 becomes x 1, y 1,
        /// 18x8, and then x 6, width 8.
        /// </summary>
        public override void DrawListItem(TRtLegendItemDrawArgs e, LegendItemStyle Style)
        {
            float LineWidth = LinePen.Width;
            if (LineWidth < 1.0f) LineWidth = 1.0f;
            Brush br;
            Pen p;
            RectangleF r = default;
            var _tmp1 = (double)e.Rect.X + (double)LineWidth;
            r.X = CheckFinite((float)CheckFinite(_tmp1));
            var _tmp2 = (double)e.Rect.Y + (double)LineWidth;
            r.Y = CheckFinite((float)CheckFinite(_tmp2));
            var _tmp3 = e.Rect.Width - 2.0 * LineWidth;
            r.Width = CheckFinite((float)CheckFinite(_tmp3));
            var _tmp4 = e.Rect.Height - 2.0 * LineWidth;
            r.Height = CheckFinite((float)CheckFinite(_tmp4));
            if (!FElliptical)
            {
                var _tmp5 = r.X + (r.Width - r.Height) / 2.0;
                r.X = CheckFinite((float)CheckFinite(_tmp5));
                r.Width = r.Height;
            }
            if (Area.Visible)
            {
                br = Area.GetBrush(r);
                e.Graphics.FillEllipse(br, r);
                TObjectHelper.Free(br);
            }
            if (Line.Visible)
            {
                // The pen is sized from the full item rectangle, not the inset one.
                p = Line.GetPen(e.Rect, 0.0f);
                e.Graphics.DrawEllipse(p, r);
                TObjectHelper.Free(p);
            }
        }

        /// <summary>
        /// With outliers hidden, a bubble is dropped when its X, Y or radius value is an outlier.
        /// The method reads all three vectors, so they must be assigned before it is called.
        /// </summary>
        public override bool HasValuesAt(int Idx)
        {
            bool bubblesAt;
            if (OutliersVisible) bubblesAt = true;
            else bubblesAt = !(XData.IsOutlier(Idx) ||
               YData.IsOutlier(Idx) || FRadius.IsOutlier(Idx));
            return bubblesAt;
        }

        public override void WriteTo(TStream Stream)
        {
            bool somd;
            base.WriteTo(Stream);
            // The stream layout is: base data, one Elliptical byte, the radius vector reference as
            // a string, and one byte that is always false. ReadFrom must read the fields back in
            // this same order.
            Stream.Write(FElliptical, 1);
            RtIO.Units.RtIO.StringToStream(Stream, DataRef(RadiusData));
            somd = false;
            Stream.Write(somd, 1);
        }

        public override void ReadFrom(TStream Stream)
        {
            bool somd = false;
            base.ReadFrom(Stream);
            Stream.Read(ref somd, 1);
            Elliptical = somd;
            RadiusData = RtIO.Units.RtIO.GetComponentFromRef(RtIO.Units.RtIO.StringFromStream(Stream)) as TRtCustomDoubleVector;
            // The trailing byte is read only to keep the stream position in step with WriteTo. Its
            // value is discarded.
            Stream.Read(ref somd, 1);
        }

        public override void ReadFrom(IXMLNode Node)
        {
            base.ReadFrom(Node);
            IXMLNode node = Node.GetChildNodes().GetNode(OleVariantHelper.op_Implicit("Bubbles"));
            Elliptical = OleVariantHelper.op_Implicit(node.GetAttribute("Elliptical"));
            // The reference is resolved to a component, and anything that is not a
            // TRtCustomDoubleVector becomes null through the as-cast.
            RadiusData = RtIO.Units.RtIO.GetComponentFromRef(OleVariantHelper.op_Implicit(node.GetAttribute("RadiusData"))) as TRtCustomDoubleVector;
        }

        public override void WriteTo(TCustomIniFile Ini, string Section)
        {
            base.WriteTo(Ini, Section);
            Ini.WriteBool(Section, "Elliptical", FElliptical);
            Ini.WriteString(Section, "RadiusData", DataRef(RadiusData));
        }

        public override void ReadFrom(TCustomIniFile Ini, string Section)
        {
            base.ReadFrom(Ini, Section);
            // Missing keys fall back to the current values, so an INI section without these
            // entries leaves the series unchanged.
            bool _tmp1 = Ini.ReadBool(Section, "Elliptical", FElliptical);
            Elliptical = _tmp1;
            RadiusData = RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section, "RadiusData", DataRef(RadiusData))) as TRtCustomDoubleVector;
        }

        [Browsable(true)]
        public bool Elliptical
        {
            get
            {
                bool _result = FElliptical;
                return _result;
            }
            set
            {
                // The setter goes through SetElliptical, so an undo entry is pushed and the ranges
                // are rebuilt.
                SetElliptical(value);
            }
        }

        [Browsable(true)]
        public TRtCustomDoubleVector RadiusData
        {
            get
            {
                TRtCustomDoubleVector _result = FRadius;
                return _result;
            }
            set
            {
                // The setter goes through SetRadius, so the related-series links, undo entry and
                // TestAllAssigned all run.
                SetRadius(value);
            }
        }

        /// <summary>
        /// The accessors are synchronized, so reads and writes of the transformation lock on this
        /// instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TRtValueTransformation get_RadiusTransformation()
        {
            TRtValueTransformation _result = mRadiusTransformation;
            return _result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_RadiusTransformation(TRtValueTransformation Value)
        {
            SetRadiusTransformation(Value);
        }

        /// <summary>
        /// Only one transformation is stored: adding a handler replaces the current one, and
        /// removing any handler clears it. Both paths trigger RangesModified.
        /// </summary>
        public event TRtValueTransformation RadiusTransformation
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_RadiusTransformation(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                set_RadiusTransformation(null);
            }
        }

        /// <summary>
        /// The inherited members below are redeclared with Browsable(true) so they appear in the
        /// designer. Each one forwards to the base class.
        /// </summary>
        [Browsable(true)]
        public bool AutoUpdate
        {
            get
            {
                bool _result = base.AutoUpdate;
                return _result;
            }
            set
            {
                base.AutoUpdate = value;
            }
        }

        [Browsable(true)]
        public bool OutliersVisible
        {
            get
            {
                bool _result = base.OutliersVisible;
                return _result;
            }
            set
            {
                base.OutliersVisible = value;
            }
        }

        [Browsable(true)]
        public TRtAxis XAxis
        {
            get
            {
                TRtAxis _result = base.XAxis;
                return _result;
            }
            set
            {
                base.XAxis = value;
            }
        }

        [Browsable(true)]
        public TRtAxis YAxis
        {
            get
            {
                TRtAxis _result = base.YAxis;
                return _result;
            }
            set
            {
                base.YAxis = value;
            }
        }

        [Browsable(true)]
        public TRtCustomDoubleVector XData
        {
            get
            {
                TRtCustomDoubleVector _result = base.XData;
                return _result;
            }
            set
            {
                base.XData = value;
            }
        }

        [Browsable(true)]
        public TRtCustomDoubleVector YData
        {
            get
            {
                TRtCustomDoubleVector _result = base.YData;
                return _result;
            }
            set
            {
                base.YData = value;
            }
        }

        [Browsable(true)]
        public TRtLineSettings Line
        {
            get
            {
                TRtLineSettings _result = base.Line;
                return _result;
            }
            set
            {
                base.Line = value;
            }
        }

        [Browsable(true)]
        public TRtAreaSettings Area
        {
            get
            {
                TRtAreaSettings _result = base.Area;
                return _result;
            }
            set
            {
                base.Area = value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TRtValueTransformation get_XValueTransformation()
        {
            TRtValueTransformation _result = base.get_XValueTransformation();
            return _result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_XValueTransformation(TRtValueTransformation Value)
        {
            base.set_XValueTransformation(Value);
        }

        /// <summary>
        /// These events, unlike RadiusTransformation, forward to the base event's add and remove.
        /// </summary>
        public event TRtValueTransformation XValueTransformation
        {
          [MethodImpl(MethodImplOptions.Synchronized)]
                add { base.XValueTransformation += value; }
          [MethodImpl(MethodImplOptions.Synchronized)]
                remove { base.XValueTransformation -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TRtValueTransformation get_YValueTransformation()
        {
            TRtValueTransformation _result = base.get_YValueTransformation();
            return _result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_YValueTransformation(TRtValueTransformation Value)
        {
            base.set_YValueTransformation(Value);
        }

        public event TRtValueTransformation YValueTransformation
        {
          [MethodImpl(MethodImplOptions.Synchronized)]
                add { base.YValueTransformation += value; }
          [MethodImpl(MethodImplOptions.Synchronized)]
                remove { base.YValueTransformation -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TRtPenEventHandler get_OnGetPen()
        {
            TRtPenEventHandler _result = base.get_OnGetPen();
            return _result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetPen(TRtPenEventHandler Value)
        {
            base.set_OnGetPen(Value);
        }

        public event TRtPenEventHandler OnGetPen
        {
          [MethodImpl(MethodImplOptions.Synchronized)]
                add { base.OnGetPen += value; }
          [MethodImpl(MethodImplOptions.Synchronized)]
                remove { base.OnGetPen -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TRtBrushEventHandler get_OnGetBrush()
        {
            TRtBrushEventHandler _result = base.get_OnGetBrush();
            return _result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetBrush(TRtBrushEventHandler Value)
        {
            base.set_OnGetBrush(Value);
        }

        public event TRtBrushEventHandler OnGetBrush
        {
          [MethodImpl(MethodImplOptions.Synchronized)]
                add { base.OnGetBrush += value; }
          [MethodImpl(MethodImplOptions.Synchronized)]
                remove { base.OnGetBrush -= value; }
        }
    }
}
