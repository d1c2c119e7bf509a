/*
 * Draws a series in which each point carries open, high, low and close values: close lives in the
 * inherited YData and the other three in their own vectors. Setting low, open or high data ends in
 * TestAllAssigned. Once both axes and all five vectors are present, it registers the series with
 * the graph that is the Y axis parent and with both axes, and at design time it fills empty
 * vectors with sample bars. Calculate finds the data ranges, CalculatePoints turns each visible
 * index into world positions kept in parallel lists, and FindPoint hit-tests against those lists.
 * Stream, XML and INI persistence store the three extra vectors by reference plus the bar width,
 * and each reader must take the fields in its writer's order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using RtAxis;
using RtGraph2D;
using RtSeries;
using RtStyles;
using RtVectors;

namespace RtOHLC {
    public partial class TRtCustomOHLC : TRtSeries {
        /// <summary>
        /// Bit masks tested against the integer value of ComponentState: loading, destroying and
        /// designing respectively.
        /// </summary>
        private const int csLoading = 1;
        private const int csDestroying = 8;
        private const int csDesigning = 16;

        /// <summary>
        /// Optional per-value delegates; when one is null the raw vector value is used unchanged.
        /// </summary>
        protected TRtValueTransformation mLowValueTransformation;
        protected TRtValueTransformation mHighValueTransformation;
        protected TRtValueTransformation mOpenValueTransformation;
        /// <summary>
        /// World-space Y positions of each drawn bar's low, open and high, filled by
        /// CalculatePoints in step with FPoints and FPointIndex, so entry i in all five lists
        /// refers to the same bar.
        /// </summary>
        public TRtSingleVector FLowPoint, FOpenPoint, FHighPoint;
        /// <summary>
        /// Low, high and open vectors; close is the inherited YData.
        /// </summary>
        protected internal TRtCustomDoubleVector FLowData;
        protected internal TRtCustomDoubleVector FHighData;
        protected internal TRtCustomDoubleVector FOpenData;
        /// <summary>
        /// Bar width in pixels, at least 1 once set through BarWidth.
        /// </summary>
        protected internal float FBarWidth;

        /// <summary>
        /// Looks up a display text under the key "RtLocalize:" plus Name; here it only supplies
        /// captions for undo entries.
        /// </summary>
        private static string LocalizedString(string Name) {
            return Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:" + Name);
        }

        /// <summary>
        /// Records the old width on the undo stack, then stores the new one and clamps it: a value
        /// of 0 or -3 becomes 1, while 2.5 is kept. Only a real change repaints and tells the graph
        /// that legends changed.
        /// </summary>
        internal void SetBarWidth(float Value) {
            if (FBarWidth != Value) {
                if (FUndoStack != null) {
                    FUndoStack.PushProperty(this, LocalizedString("sCustomOHLCBarWidth"), "BarWidth");
                }
                FBarWidth = Value;
                if (FBarWidth <= 0f) {
                    FBarWidth = 1f;
                }
                Invalidate();
                if (FGraph != null) {
                    FGraph.LegendsModified();
                }
            }
        }

        /// <summary>
        /// Pushes undo, unlinks this series from the old vector's related-series list and links it
        /// to the new one. It then asks for a free notification so Notification can clear the
        /// reference when the vector is destroyed, and re-runs TestAllAssigned because registration
        /// depends on every vector being present. Assigning the vector already held does nothing.
        /// </summary>
        internal void SetLowData(TRtCustomDoubleVector Value) {
            if (!object.Equals(Value, FLowData)) {
                if (FUndoStack != null) {
                    FUndoStack.PushProperty(this, LocalizedString("sCustomOHLCLowData"), "LowData");
                }
                // The old vector's list is left untouched when that vector is itself being
                // destroyed.
                if (FLowData != null && ((int)TComponentHelper.get_ComponentState(FLowData) & csDestroying) == 0) {
                    FLowData.FRelatedSeries.Remove(this);
                }

                FLowData = Value;
                if (Value != null) {
                    FLowData.FRelatedSeries.Add(this);
                }

                if (Value != null) {
                    Value.FreeNotification(this);
                }

                TestAllAssigned();
            }
        }

        /// <summary>
        /// Same sequence as SetLowData for the open vector; the low, open and high setters share
        /// this pattern, so a change to one should be mirrored in the others.
        /// </summary>
        internal void SetOpenData(TRtCustomDoubleVector Value) {
            if (!object.Equals(Value, FOpenData)) {
                if (FUndoStack != null) {
                    FUndoStack.PushProperty(this, LocalizedString("sCustomOHLCOpenData"), "OpenData");
                }
                if (FOpenData != null && ((int)TComponentHelper.get_ComponentState(FOpenData) & csDestroying) == 0) {
                    FOpenData.FRelatedSeries.Remove(this);
                }

                FOpenData = Value;
                if (Value != null) {
                    FOpenData.FRelatedSeries.Add(this);
                }

                if (Value != null) {
                    Value.FreeNotification(this);
                }

                TestAllAssigned();
            }
        }

        /// <summary>
        /// Close data is the inherited YData, so this routes through its setter; the undo group
        /// gathers whatever that setter records under the close-data caption, and StopGroup runs
        /// only if StartGroup did.
        /// </summary>
        internal void SetCloseData(TRtCustomDoubleVector Value) {
            bool UsingBlock = FUndoStack != null;
            if (UsingBlock) {
                FUndoStack.StartGroup(LocalizedString("sCustomOHLCCloseData"));
            }

            YData = Value;
            if (UsingBlock) {
                FUndoStack.StopGroup();
            }
        }

        internal TRtCustomDoubleVector GetCloseData() {
            TRtCustomDoubleVector result = YData;
            return result;
        }

        /// <summary>
        /// Same undo, unlink, link, free-notification and retest steps as for low data.
        /// </summary>
        internal void SetHighData(TRtCustomDoubleVector Value) {
            if (!object.Equals(Value, FHighData)) {
                if (FUndoStack != null) {
                    FUndoStack.PushProperty(this, LocalizedString("sCustomOHLCHighData"), "HighData");
                }
                if (FHighData != null && ((int)TComponentHelper.get_ComponentState(FHighData) & csDestroying) == 0) {
                    FHighData.FRelatedSeries.Remove(this);
                }

                FHighData = Value;
                if (Value != null) {
                    FHighData.FRelatedSeries.Add(this);
                }

                if (Value != null) {
                    Value.FreeNotification(this);
                }

                TestAllAssigned();
            }
        }

        /// <summary>
        /// Close values use the inherited Y transformation, so close and Y share one delegate.
        /// </summary>
        internal TRtValueTransformation GetCloseValueTransformation() {
            TRtValueTransformation result = get_YValueTransformation();
            return result;
        }

        internal void SetCloseValueTransformation(TRtValueTransformation Value) {
            set_YValueTransformation(Value);
        }

        /// <summary>
        /// A new transformation changes the plotted values, so the ranges are marked modified;
        /// passing null restores raw values.
        /// </summary>
        internal void SetLowValueTransformation(TRtValueTransformation Value) {
            mLowValueTransformation = Value;
            RangesModified();
        }

        internal void SetHighValueTransformation(TRtValueTransformation Value) {
            mHighValueTransformation = Value;
            RangesModified();
        }

        internal void SetOpenValueTransformation(TRtValueTransformation Value) {
            mOpenValueTransformation = Value;
            RangesModified();
        }

        /// <summary>
        /// Hands the raw value and its index to the delegate and returns its answer; a delegate
        /// returning Value * 2 turns a stored high of 5 at index 3 into 10. With no delegate the
        /// value passes through unchanged.
        /// </summary>
        internal double TransformHigh(double Value, int Idx) {
            double result = Value;
            if (mHighValueTransformation != null) {
                TRtTransformEventArgs Args = default;
                Args.Value = result;
                Args.Index = Idx;
                result = mHighValueTransformation(this, Args);
            }

            return result;
        }

        /// <summary>
        /// Used by GetLow and by Calculate, so the Y range and the drawn low agree.
        /// </summary>
        internal double TransformLow(double Value, int Idx) {
            double result = Value;
            if (mLowValueTransformation != null) {
                TRtTransformEventArgs Args = default;
                Args.Value = result;
                Args.Index = Idx;
                result = mLowValueTransformation(this, Args);
            }

            return result;
        }

        /// <summary>
        /// Indexes the vector directly, so Idx must be below that vector's count.
        /// </summary>
        internal double GetLow(int Idx) {
            double result = FLowData[Idx];
            result = TransformLow(result, Idx);
            return result;
        }

        internal double GetHigh(int Idx) {
            double result = FHighData[Idx];
            result = TransformHigh(result, Idx);
            return result;
        }

        /// <summary>
        /// Applies the open transformation inline, in the same way TransformLow and TransformHigh
        /// do.
        /// </summary>
        internal double GetOpen(int Idx) {
            double result = FOpenData[Idx];
            if (mOpenValueTransformation != null) {
                TRtTransformEventArgs Args = default;
                Args.Value = result;
                Args.Index = Idx;
                result = mOpenValueTransformation(this, Args);
            }

            return result;
        }

        /// <summary>
        /// The usable count is the smallest of the five vector counts, so every index below it has
        /// all values. Counts of 10 for X, 8 for close, 12 for low, 9 for open and 11 for high give
        /// 8. Any missing vector gives 0.
        /// </summary>
        protected internal override int GetCount() {
            int result = 0;
            if (XData != null && YData != null && FLowData != null && FOpenData != null && FHighData != null) {
                result = XData.Count;
                if (YData.Count < result) {
                    result = YData.Count;
                }

                if (FLowData.Count < result) {
                    result = FLowData.Count;
                }

                if (FOpenData.Count < result) {
                    result = FOpenData.Count;
                }

                if (FHighData.Count < result) {
                    result = FHighData.Count;
                }
            }

            return result;
        }

        /// <summary>
        /// When a referenced vector is removed, the reference is cleared through the property
        /// setter, so undo and related-series bookkeeping run as for any assignment. Nothing is
        /// cleared while this series itself is being destroyed.
        /// </summary>
        protected internal override void Notification(Component AComponent, TOperation Operation) {
            base.Notification(AComponent, Operation);
            if (((int)TComponentHelper.get_ComponentState(this) & csDestroying) == 0 && object.Equals(Operation, TOperation.opRemove)) {
                if (object.Equals(AComponent, FLowData)) {
                    LowData = null;
                }

                if (object.Equals(AComponent, FOpenData)) {
                    OpenData = null;
                }

                if (object.Equals(AComponent, FHighData)) {
                    HighData = null;
                }
            }
        }

        /// <summary>
        /// Adds a CustomOHLC child holding the three vector references and the bar width as text;
        /// ReadFrom(IXMLNode) reads the same attribute names back.
        /// </summary>
        protected internal override void WriteToInner(IXMLNode Node) {
            base.WriteToInner(Node);
            IXMLNode child = Node.AddChild("CustomOHLC", -1);
            child.SetAttribute("OpenData", OleVariantHelper.op_Implicit(DataRef(FOpenData)));
            child.SetAttribute("HighData", OleVariantHelper.op_Implicit(DataRef(FHighData)));
            child.SetAttribute("LowData", OleVariantHelper.op_Implicit(DataRef(FLowData)));
            child.SetAttribute("BarWidth", OleVariantHelper.op_Implicit(RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FBarWidth)));
        }

        /// <summary>
        /// The three point lists are created here and freed in Dispose; the bar width starts at 4
        /// pixels.
        /// </summary>
        public TRtCustomOHLC(Component AOwner) : base(AOwner) {
            FLowPoint = new TRtSingleVector();
            FOpenPoint = new TRtSingleVector();
            FHighPoint = new TRtSingleVector();
            FBarWidth = 4f;
        }

        /// <summary>
        /// Disposed_ makes a second call a no-op; the point lists are freed before the base class
        /// is disposed.
        /// </summary>
        public override void Dispose() {
            if (!Disposed_) {
                FLowPoint.Free();
                FOpenPoint.Free();
                FHighPoint.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Gradient fill is switched off for this series every time points are computed.
        /// </summary>
        public override void CalculatePoints() {
            if (Area.Gradient.Visible) {
                Area.Gradient.Visible = false;
            }

            // A last-points count of zero means a full rebuild, so all five parallel lists are
            // emptied together; otherwise new points are appended to the existing ones.
            if (FLastPointsCount == 0) {
                FPoints.Clear();
                FLowPoint.Clear();
                FOpenPoint.Clear();
                FHighPoint.Clear();
                FPointIndex.Clear();
            }

            int i;
            int Start = default, Stop = default;
            PointF Point = default;
            if (Count != 0) {
                GetCalcPointsStartStop(ref Start, ref Stop);
                // Indices that HasValuesAt rejects are skipped, so list position i need not equal
                // the data index; FPointIndex maps it back.
                for (i = Start; i <= Stop; i++) {
                    if (HasValuesAt(i)) {
                        // X and close go through their transformations first and are then mapped
                        // to world space by their axes.
                        Point.X = XAxis.NumberToWorld(TransformX(XData[i], i));
                        Point.Y = YAxis.NumberToWorld(TransformY(YData[i], i));
                        FPoints.Add(Point);
                        FPointIndex.Add(i);
                        // Low, open and high need only a Y position, because they share the bar's
                        // X.
                        FLowPoint.Add(YAxis.NumberToWorld(GetLow(i)));
                        FOpenPoint.Add(YAxis.NumberToWorld(GetOpen(i)));
                        FHighPoint.Add(YAxis.NumberToWorld(GetHigh(i)));
                    }
                }

                // Records how many points are now calculated, and clearing the flag tells
                // FindPoint the lists are current.
                FLastPointsCount = FCount;
                FRecalculatePoints = false;
            }
        }

        /// <summary>
        /// Returns the data index of the first bar whose box contains the pixel, or -1 if none does
        /// or the points are stale. The box half-width is (bar width + 1) / 2, plus the indicator
        /// length for TRtOHLC. A width of 4 gives 2.5, so a bar at X 100 matches X from 97.5 to
        /// 102.5.
        /// </summary>
        public override int FindPoint(int X, int Y) {
            int i;
            float dx, Border;
            int result = -1;
            if (!(FRecalculatePoints)) {
                if (this is TRtOHLC) {
                    Border = (float)((FBarWidth + 1d) / 2d + ((TRtOHLC)this).FIndicatorLength);
                } else {
                    Border = (float)((FBarWidth + 1d) / 2d);
                }

                for (i = 0; i <= Points.Count - 1; i++) {
                    dx = Points[i].X - Border;
                    // The high point must have the smaller Y, so a hit lies between the high above
                    // and the low below.
                    if (dx <= X && Points[i].X + Border >= X && FHighPoint[i] <= Y && FLowPoint[i] >= Y) {
                        result = FPointIndex[i];
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Registration runs only when both axes and all four value vectors plus YData are
        /// assigned; otherwise the else branch removes the series from the axes and the graph.
        /// </summary>
        public override void TestAllAssigned() {
            int i;
            double a, b, c, Step;
            if (XAxis != null && YAxis != null && FLowData != null && FOpenData != null && FHighData != null && YData != null) {
                // If the Y axis now belongs to another parent, the series leaves the old graph's
                // list before joining the new one.
                if (FGraph != null && !object.Equals(FGraph, YAxis.Parent)) {
                    FGraph.FRelatedSeries.Remove(this);
                }

                if (YAxis.Parent is TRtGraph2D) {
                    FGraph = (TRtGraph2D)YAxis.Parent;
                    if (FGraph.FRelatedSeries.IndexOf(this) < 0) {
                        // A series added at design time, outside loading, gets a layer equal to
                        // the number of series already in the graph.
                        if (((int)TComponentHelper.get_ComponentState(this) & csDesigning) != 0 && ((int)TComponentHelper.get_ComponentState(this) & csLoading) == 0) {
                            FLayer = FGraph.FRelatedSeries.Count;
                        }

                        FGraph.FRelatedSeries.Add(this);
                        FGraph.FreeNotification(this);
                        // Takes the graph's undo stack only when the series has none of its own.
                        if (UndoStack == null) {
                            UndoStack = FGraph.UndoStack;
                        }
                    }
                }

                // Skipped while the graph is being destroyed.
                if (FGraph == null || ((int)TComponentHelper.get_ComponentState(FGraph) & csDestroying) == 0) {
                    if (FGraph != null) {
                        // With no X vector the internal indexer supplies X, and it receives the
                        // close data as its reference vector.
                        if (XData == null) {
                            XData = FIndexer;
                        }

                        if (object.Equals(XData, FIndexer)) {
                            FIndexer.RefVector = YData;
                        }

                        if (XAxis.FRelatedSeries.IndexOf(this) < 0) {
                            XAxis.FRelatedSeries.Add(this);
                        }

                        if (YAxis.FRelatedSeries.IndexOf(this) < 0) {
                            YAxis.FRelatedSeries.Add(this);
                        }

                        // At design time each empty TRtDoubleVector is filled with 11 sample
                        // values; vectors that already hold data, or are of another type, keep
                        // their contents. BeginUpdate and EndUpdate wrap the edits.
                        if (((int)TComponentHelper.get_ComponentState(this) & csDesigning) != 0) {
                            FGraph.BeginUpdate();
                            bool DI;
                            if (FLowData is TRtDoubleVector && FLowData.Count == 0) {
                                DI = true;
                            }
                            else {
                                DI = false;
                            }

                            bool HI;
                            if (FHighData is TRtDoubleVector && FHighData.Count == 0) {
                                HI = true;
                            }
                            else {
                                HI = false;
                            }

                            bool CI;
                            if (YData is TRtDoubleVector && YData.Count == 0) {
                                CI = true;
                            }
                            else {
                                CI = false;
                            }

                            bool OI;
                            if (FOpenData is TRtDoubleVector && FOpenData.Count == 0) {
                                OI = true;
                            }
                            else {
                                OI = false;
                            }

                            // Builds eleven rising levels, a = Start + i * Step. Each low falls up
                            // to three steps below its level and each high up to three above,
                            // while b and c track the lowest low and the highest high.
                            Step = (YAxis.Stop - YAxis.Start) / 10d;
                            b = Borland.Vcl.Units.Math.MaxDouble;
                            c = -Borland.Vcl.Units.Math.MaxDouble;
                            for (i = 0; i <= 10; i++) {
                                a = YAxis.Start + i * Step;
                                if (DI) {
                                    FLowData.Add(a - Step * Borland.Delphi.Units.System.Random() * 3d);
                                    if (FLowData[i] < b) {
                                        b = FLowData[i];
                                    }
                                }

                                if (HI) {
                                    FHighData.Add(a + Step * Borland.Delphi.Units.System.Random() * 3d);
                                    if (FHighData[i] > c) {
                                        c = FHighData[i];
                                    }
                                }

                                // The spread a is taken per index from that index's high and low,
                                // so generated close and open values fall between them.
                                a = FHighData[i] - FLowData[i];
                                if (CI) {
                                    YData.Add(a * Borland.Delphi.Units.System.Random() + FLowData[i]);
                                }

                                if (OI) {
                                    FOpenData.Add(a * Borland.Delphi.Units.System.Random() + FLowData[i]);
                                }
                            }

                            // Rescales the generated values so that b maps to Start and c to Stop.
                            // For a Y axis from 0 to 100 with b = -20 and c = 130, the factor is
                            // 100 / 150, so a value of 55 becomes (55 + 20) * 100 / 150 = 50.
                            a = (YAxis.Stop - YAxis.Start) / (c - b);
                            for (i = 0; i <= 10; i++) {
                                if (DI) {
                                    FLowData[i] = ((FLowData[i] - b) * a) + YAxis.Start;
                                }

                                if (HI) {
                                    FHighData[i] = ((FHighData[i] - b) * a) + YAxis.Start;
                                }

                                if (CI) {
                                    YData[i] = ((YData[i] - b) * a) + YAxis.Start;
                                }

                                if (OI) {
                                    FOpenData[i] = ((FOpenData[i] - b) * a) + YAxis.Start;
                                }
                            }

                            // Sample X values are 11 rising positions: Start, nine points at i
                            // steps plus up to a fifth of a step, then Stop. For an axis from 0 to
                            // 10, i = 3 gives a value between 3 and 3.2.
                            if (XData != null && XData is TRtDoubleVector && XData.Count == 0) {
                                Step = (XAxis.Stop - XAxis.Start) / 10d;
                                XData.Add(XAxis.Start);
                                for (i = 1; i <= 9; i++) {
                                    XData.Add(XAxis.Start + (i * Step + Borland.Delphi.Units.System.Random() * Step * 0.2));
                                }

                                XData.Add(XAxis.Stop);
                            }

                            YAxis.ShrinkOtherYs();
                            FGraph.EndUpdate();
                        }

                        // Runs after every successful registration, not only at design time.
                        RangesModified();
                        FGraph.LegendsModified();
                        FGraph.Modified();
                    }
                }
            }
            else {
                // With a required part missing, the series leaves both axes and the graph. The
                // primary Y axis range, the series list and the legends are marked modified, and
                // FGraph is cleared last.
                if (XAxis != null && XAxis.FRelatedSeries != null && XAxis.FRelatedSeries.IndexOf(this) >= 0) {
                    XAxis.FRelatedSeries.Remove(this);
                }

                if (YAxis != null && YAxis.FRelatedSeries != null && YAxis.FRelatedSeries.IndexOf(this) >= 0) {
                    YAxis.FRelatedSeries.Remove(this);
                }

                if (FGraph != null) {
                    FGraph.FRelatedSeries.Remove(this);
                    if (FGraph.PrimaryYAxis != null) {
                        FGraph.PrimaryYAxis.RangeModified();
                    }

                    FGraph.SeriesModified();
                    FGraph.LegendsModified();
                    FGraph = null;
                }
            }
        }

        /// <summary>
        /// Recomputes ranges only when some vector grew beyond the count seen last time and the new
        /// usable count reaches FMinCount. The X range comes from transformed X, and the Y range
        /// only from transformed low and high. For lows 5, 3 and 7 and highs 9, 12 and 8, the Y
        /// range is 3 to 12.
        /// </summary>
        public override void Calculate() {
            int i;
            double a, Minx, Maxx, Miny, Maxy;
            if (XData != null && YData != null && FLowData != null && FOpenData != null && FHighData != null) {
                if (XData.Count > FLastCount || YData.Count > FLastCount || FLowData.Count > FLastCount || FOpenData.Count > FLastCount || FHighData.Count > FLastCount) {
                    FCount = GetCount();
                    if (FLastCount < FCount) {
                        if (FCount >= FMinCount) {
                            Minx = Borland.Vcl.Units.Math.MaxDouble;
                            Maxx = -Borland.Vcl.Units.Math.MaxDouble;
                            Miny = Borland.Vcl.Units.Math.MaxDouble;
                            Maxy = -Borland.Vcl.Units.Math.MaxDouble;
                            // Scans from index 0 each time, so the range covers all data, not only
                            // the new entries.
                            for (i = 0; i <= FCount - 1; i++) {
                                if (HasValuesAt(i)) {
                                    a = TransformX(XData[i], i);
                                    if (a < Minx) {
                                        Minx = a;
                                    }

                                    if (a > Maxx) {
                                        Maxx = a;
                                    }

                                    a = TransformLow(FLowData[i], i);
                                    if (a < Miny) {
                                        Miny = a;
                                    }

                                    a = TransformHigh(FHighData[i], i);
                                    if (a > Maxy) {
                                        Maxy = a;
                                    }
                                }
                            }

                            // Each axis is notified only when one of its bounds actually changed.
                            if (Minx != FXStart || Maxx != FXStop) {
                                FXStart = Minx;
                                FXStop = Maxx;
                                XAxis.RangeModified();
                            }

                            if (Miny != FYStart || Maxy != FYStop) {
                                FYStart = Miny;
                                FYStop = Maxy;
                                YAxis.RangeModified();
                            }

                            // Marking the points stale makes FindPoint return -1 until they are
                            // recomputed, and FLastCount stops this work from repeating for
                            // unchanged data.
                            CheckLinkedMarkers();
                            FRecalculatePoints = true;
                            Invalidate();
                            FLastCount = FCount;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When outliers are visible, every index counts; otherwise an index is dropped if any of
        /// the five vectors marks it as an outlier.
        /// </summary>
        public override bool HasValuesAt(int Idx) {
            bool result;
            if (OutliersVisible) {
                result = true;
            } else {
                result = !(XData.IsOutlier(Idx) || YData.IsOutlier(Idx) || FLowData.IsOutlier(Idx) || FOpenData.IsOutlier(Idx) || FHighData.IsOutlier(Idx));
            }

            return result;
        }

        /// <summary>
        /// After the base data the stream holds the open, high and low references as strings, a
        /// 4-byte float width and a one-byte false flag. ReadFrom(TStream) reads the same fields in
        /// the same order, so the two methods must change together.
        /// </summary>
        public override void WriteTo(TStream Stream) {
            base.WriteTo(Stream);
            RtIO.Units.RtIO.StringToStream(Stream, DataRef(FOpenData));
            RtIO.Units.RtIO.StringToStream(Stream, DataRef(FHighData));
            RtIO.Units.RtIO.StringToStream(Stream, DataRef(FLowData));
            Stream.Write(FBarWidth, System.BitConverter.GetBytes(FBarWidth).Length);
            bool a = false;
            Stream.Write(a, System.BitConverter.GetBytes(a).Length);
        }

        /// <summary>
        /// Assigning through the properties runs the usual setters, so each restored vector is
        /// linked and TestAllAssigned runs. A reference that does not resolve to a
        /// TRtCustomDoubleVector becomes null, and the final byte is read so the stream position
        /// matches the writer's layout.
        /// </summary>
        public override void ReadFrom(TStream Stream) {
            base.ReadFrom(Stream);
            OpenData = RtIO.Units.RtIO.GetComponentFromRef(RtIO.Units.RtIO.StringFromStream(Stream)) as TRtCustomDoubleVector;
            HighData = RtIO.Units.RtIO.GetComponentFromRef(RtIO.Units.RtIO.StringFromStream(Stream)) as TRtCustomDoubleVector;
            LowData = RtIO.Units.RtIO.GetComponentFromRef(RtIO.Units.RtIO.StringFromStream(Stream)) as TRtCustomDoubleVector;
            float a = default;
            Stream.Read(ref a, 4);
            BarWidth = a;
            bool b = default;
            Stream.Read(ref b, 1);
        }

        /// <summary>
        /// Reads the CustomOHLC child written by WriteToInner; BarWidth goes through its setter, so
        /// a stored 0 comes back as 1.
        /// </summary>
        public override void ReadFrom(IXMLNode Node) {
            base.ReadFrom(Node);
            IXMLNode child = Node.GetChildNodes().GetNode(OleVariantHelper.op_Implicit("CustomOHLC"));
            OpenData = RtIO.Units.RtIO.GetComponentFromRef(OleVariantHelper.op_Implicit(child.GetAttribute("OpenData"))) as TRtCustomDoubleVector;
            HighData = RtIO.Units.RtIO.GetComponentFromRef(OleVariantHelper.op_Implicit(child.GetAttribute("HighData"))) as TRtCustomDoubleVector;
            LowData = RtIO.Units.RtIO.GetComponentFromRef(OleVariantHelper.op_Implicit(child.GetAttribute("LowData"))) as TRtCustomDoubleVector;
            BarWidth = (float)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(OleVariantHelper.op_Implicit(child.GetAttribute("BarWidth")));
        }

        /// <summary>
        /// These INI keys match the ones read by ReadFrom(TCustomIniFile, string).
        /// </summary>
        public override void WriteTo(TCustomIniFile Ini, string Section) {
            base.WriteTo(Ini, Section);
            Ini.WriteString(Section, "OpenData", DataRef(FOpenData));
            Ini.WriteString(Section, "HighData", DataRef(FHighData));
            Ini.WriteString(Section, "LowData", DataRef(FLowData));
            Ini.WriteString(Section, "BarWidth", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FBarWidth));
        }

        /// <summary>
        /// Each read defaults to the current value, so a missing key keeps the existing vector or
        /// width.
        /// </summary>
        public override void ReadFrom(TCustomIniFile Ini, string Section) {
            base.ReadFrom(Ini, Section);
            OpenData = RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section, "OpenData", DataRef(FOpenData))) as TRtCustomDoubleVector;
            HighData = RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section, "HighData", DataRef(FHighData))) as TRtCustomDoubleVector;
            LowData = RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section, "LowData", DataRef(FLowData))) as TRtCustomDoubleVector;
            BarWidth = (float)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "BarWidth", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FBarWidth)));
        }

        /// <summary>
        /// For each of low, open and high that is a TRtDoubleVector with DBData set, calls
        /// UpdateDB; vectors of any other type are skipped.
        /// </summary>
        public override void CheckDBVectors() {
            base.CheckDBVectors();
            if (FLowData != null && FLowData is TRtDoubleVector) {
                TRtDoubleVector lowVector = (TRtDoubleVector)FLowData;
                if (lowVector.DBData) {
                    lowVector.UpdateDB();
                }
            }

            if (FOpenData != null && FOpenData is TRtDoubleVector) {
                TRtDoubleVector openVector = (TRtDoubleVector)FOpenData;
                if (openVector.DBData) {
                    openVector.UpdateDB();
                }
            }

            if (FHighData != null && FHighData is TRtDoubleVector) {
                TRtDoubleVector highVector = (TRtDoubleVector)FHighData;
                if (highVector.DBData) {
                    highVector.UpdateDB();
                }
            }
        }

        /// <summary>
        /// Setting BarWidth goes through SetBarWidth, so undo, clamping to at least 1 and repaint
        /// apply.
        /// </summary>
        [Browsable(true)]
        public float BarWidth {
            get {
                float result = FBarWidth;
                return result;
            }

            set {
                SetBarWidth(value);
            }
        }

        [Browsable(true)]
        public TRtCustomDoubleVector OpenData {
            get {
                TRtCustomDoubleVector result = FOpenData;
                return result;
            }

            set {
                SetOpenData(value);
            }
        }

        /// <summary>
        /// CloseData is another name for YData: reading it returns that same vector, and writing it
        /// goes through the YData setter inside an undo group.
        /// </summary>
        [Browsable(true)]
        public TRtCustomDoubleVector CloseData {
            get {
                TRtCustomDoubleVector result = GetCloseData();
                return result;
            }

            set {
                SetCloseData(value);
            }
        }

        [Browsable(true)]
        public TRtCustomDoubleVector HighData {
            get {
                TRtCustomDoubleVector result = FHighData;
                return result;
            }

            set {
                SetHighData(value);
            }
        }

        [Browsable(true)]
        public TRtCustomDoubleVector LowData {
            get {
                TRtCustomDoubleVector result = FLowData;
                return result;
            }

            set {
                SetLowData(value);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        public TRtValueTransformation get_LowValueTransformation() {
            TRtValueTransformation result = mLowValueTransformation;
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        public void set_LowValueTransformation(TRtValueTransformation Value) {
            SetLowValueTransformation(Value);
        }

        /// <summary>
        /// Only one delegate is stored, so adding a handler replaces the current low transformation
        /// through set_LowValueTransformation.
        /// </summary>
        public event TRtValueTransformation LowValueTransformation {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
            add {
                set_LowValueTransformation(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
            remove {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        public TRtValueTransformation get_OpenValueTransformation() {
            TRtValueTransformation result = mOpenValueTransformation;
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OpenValueTransformation(TRtValueTransformation Value) {
            SetOpenValueTransformation(Value);
        }

        /// <summary>
        /// Adding a handler replaces the single stored open transformation.
        /// </summary>
        public event TRtValueTransformation OpenValueTransformation {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
            add {
                set_OpenValueTransformation(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
            remove {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        public TRtValueTransformation get_HighValueTransformation() {
            TRtValueTransformation result = mHighValueTransformation;
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        public void set_HighValueTransformation(TRtValueTransformation Value) {
            SetHighValueTransformation(Value);
        }

        /// <summary>
        /// Adding a handler replaces the single stored high transformation.
        /// </summary>
        public event TRtValueTransformation HighValueTransformation {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
            add {
                set_HighValueTransformation(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
            remove {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        public TRtValueTransformation get_CloseValueTransformation() {
            TRtValueTransformation result = GetCloseValueTransformation();
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        public void set_CloseValueTransformation(TRtValueTransformation Value) {
            SetCloseValueTransformation(Value);
        }

        /// <summary>
        /// Adding a handler sets the inherited Y transformation, which close values share.
        /// </summary>
        public event TRtValueTransformation CloseValueTransformation {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
            add {
                set_CloseValueTransformation(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
            remove {
            }
        }

        /// <summary>
        /// Re-declares inherited members with Browsable(true); reads and writes go straight through
        /// to the base.
        /// </summary>
        [Browsable(true)]
        public bool AutoUpdate {
            get {
                bool result = base.AutoUpdate;
                return result;
            }

            set {
                base.AutoUpdate = value;
            }
        }

        [Browsable(true)]
        public bool OutliersVisible {
            get {
                bool result = base.OutliersVisible;
                return result;
            }

            set {
                base.OutliersVisible = value;
            }
        }

        [Browsable(true)]
        public TRtAxis XAxis {
            get {
                TRtAxis result = base.XAxis;
                return result;
            }

            set {
                base.XAxis = value;
            }
        }

        [Browsable(true)]
        public TRtAxis YAxis {
            get {
                TRtAxis result = base.YAxis;
                return result;
            }

            set {
                base.YAxis = value;
            }
        }

        [Browsable(true)]
        public TRtCustomDoubleVector XData {
            get {
                TRtCustomDoubleVector result = base.XData;
                return result;
            }

            set {
                base.XData = value;
            }
        }

        [Browsable(true)]
        public TRtCustomDoubleVector YData {
            get {
                TRtCustomDoubleVector result = base.YData;
                return result;
            }

            set {
                base.YData = value;
            }
        }

        [Browsable(true)]
        public TRtLineSettings Line {
            get {
                TRtLineSettings result = base.Line;
                return result;
            }

            set {
                base.Line = value;
            }
        }

        /// <summary>
        /// The X transformation and OnGetPen are re-exposed with new, and unlike the OHLC
        /// transformation events their add and remove accessors forward to the base events.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        public new TRtValueTransformation get_XValueTransformation() {
            TRtValueTransformation result = base.get_XValueTransformation();
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_XValueTransformation(TRtValueTransformation Value) {
            base.set_XValueTransformation(Value);
        }

        public new event TRtValueTransformation XValueTransformation {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.XValueTransformation += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.XValueTransformation -= value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        public new TRtPenEventHandler get_OnGetPen() {
            TRtPenEventHandler result = base.get_OnGetPen();
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnGetPen(TRtPenEventHandler Value) {
            base.set_OnGetPen(Value);
        }

        public new event TRtPenEventHandler OnGetPen {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.OnGetPen += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.OnGetPen -= value;
            }
        }

        /// <summary>
        /// Makes sure the class constructor of Units.RtOHLC has run before this type is first used.
        /// </summary>
        static TRtCustomOHLC() {
            RuntimeHelpers.RunClassConstructor(typeof(Units.RtOHLC).TypeHandle);
        }

        [System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
        public class dw : TRtSeries.bg {
            public static TRtCustomOHLC.dw pc;

            public dw() {
                FInstanceTypeHandle = typeof(TRtCustomOHLC).TypeHandle;
                FClassParent = TRtSeries.bg.mm;
            }

            static dw() {
                pc = new dw();
                RuntimeHelpers.RunClassConstructor(typeof(TRtCustomOHLC).TypeHandle);
            }

            /// <summary>
            /// Creates a new TRtCustomOHLC owned by AOwner and returns it as object.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner) {
                object result = new TRtCustomOHLC(AOwner);
                return result;
            }
        }
    }
}
