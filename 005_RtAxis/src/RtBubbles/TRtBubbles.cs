/*
 * Plots a bubble series in which each data index with an X value, a Y value and a radius becomes a
 * filled and outlined ellipse. Calculate scans the data to derive the Y range from Y±R and the X
 * range from X±R scaled by an aspect factor, then flags the points as stale. CalculatePoints turns
 * each shown index into a world-space corner and size, kept in the parallel lists FPoints,
 * FPointIndex and FSize, which PaintGr and FindPoint both read. TestAllAssigned hooks the series
 * into its axes and graph once enough inputs are set, and may seed empty vectors with sample data.
 * Every intermediate result is checked, and a NaN or infinity raises OverflowException.
 */
namespace RtBubbles {
    using Borland.Delphi;
    using Borland.Vcl;
    using RtAxis;
    using RtGraph2D;
    using RtLegend;
    using RtSeries;
    using RtStyles;
    using RtVectors;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [TUnitNameAttribute("RtBubbles")]
    public partial class TRtBubbles : TRtSeries {
        
        /// <summary>
        /// Radius vector, paired index by index with XData and YData.
        /// </summary>
        protected TRtCustomDoubleVector FRadius;
        
        /// <summary>
        /// Set non-nil if transforming radius values.
        /// </summary>
        protected TRtValueTransformation mRadiusTransformation;
        
        /// <summary>
        /// When false, Calculate scales the X extent so the bubbles show as circles.
        /// </summary>
        protected bool FElliptical;
        
        /// <summary>
        /// Width and height of each calculated bubble, parallel to FPoints.
        /// </summary>
        protected TRtPointVector FSize;
        
        /// <summary>
        /// Acts only when the vector actually changes. It first leaves the old vector's
        /// FRelatedSeries unless that vector is being destroyed. It pushes an undo
        /// entry named "RadiusData" while FRadius still holds the old vector, then joins the new
        /// vector's FRelatedSeries. It also asks the new vector for free notification, so
        /// Notification can clear the reference when that vector is removed.
        /// </summary>
        internal void SetRadius(TRtCustomDoubleVector Value) {
            if (object.Equals(Value, this.FRadius) == false) {
                if ((this.FRadius != null) 
                            && ((TComponentHelper.get_ComponentState(this.FRadius) & TComponentState.csDestroying) == 0)) {
                    this.FRadius.FRelatedSeries.Remove(this);
                }
                if ((this.FUndoStack != null)) {
                    this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sBubblesRadius"), "RadiusData");
                }
                this.FRadius = Value;
                if ((Value != null)) {
                    this.FRadius.FRelatedSeries.Add(this);
                }
                if ((Value != null)) {
                    Value.FreeNotification(this);
                }
                // Null is accepted here; TestAllAssigned then takes its teardown branch, because
                // it requires FRadius to be non-null.
                this.TestAllAssigned();
            }
        }
        
        /// <summary>
        /// The undo entry is pushed before the field changes. Ranges are recomputed only if a
        /// calculation has already counted points (FLastCount &gt; 0) and an X axis exists, since
        /// Calculate's X extent depends on this flag.
        /// </summary>
        internal void SetElliptical(bool Value) {
            if ((this.FElliptical != Value)) {
                if ((this.FUndoStack != null)) {
                    this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sBubblesElliptical"), "Elliptical");
                }
                this.FElliptical = Value;
                if (((this.FLastCount > 0) 
                            && (this.XAxis != null))) {
                    this.RangesModified();
                }
            }
        }
        
        /// <summary>
        /// Add replaces rather than combines, so only one radius transformation is kept. Remove
        /// clears it only when the handler passed in is the one currently stored.
        /// </summary>
        public event TRtValueTransformation RadiusTransformation {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                this.set_RadiusTransformation(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                if ((this.get_RadiusTransformation() == value)) {
                    this.set_RadiusTransformation(null);
                }
            }
        }
        
        /// <summary>
        /// Any change, including clearing, marks the ranges modified, because radii feed both the X
        /// and the Y extent in Calculate.
        /// </summary>
        internal void SetRadiusTransformation(TRtValueTransformation Value) {
            this.mRadiusTransformation = Value;
            this.RangesModified();
        }
        
        /// <summary>
        /// The radius is the absolute stored value, optionally passed through mRadiusTransformation
        /// with its index, and that result is made absolute again. For example, a stored -3 becomes
        /// 3, and a transformation returning -6 yields 6. A NaN or infinity at either stage throws,
        /// so callers never receive a non-finite radius.
        /// </summary>
        internal double GetR(int Idx) {
            double R;
            R = System.Math.Abs(this.FRadius[Idx]);
            if ((double.IsNaN(R) || double.IsInfinity(R))) {
                throw new OverflowException();
            }
            if ((this.mRadiusTransformation != null)) {
                TRtTransformEventArgs e = new TRtTransformEventArgs();
                e.Value = R;
                e.Index = Idx;
                R = System.Math.Abs(this.mRadiusTransformation(this, e));
                if ((double.IsNaN(R) || double.IsInfinity(R))) {
                    throw new OverflowException();
                }
            }
            return R;
        }
        
        /// <summary>
        /// The count is the shortest of the three vectors: X 12, Y 10 and radius 11 give 10. It is
        /// zero if any vector is missing, so every index below the result is valid in all three.
        /// </summary>
        protected internal override int GetCount() {
            int Result = 0;
            if ((((this.XData != null) 
                        && (this.YData != null)) 
                        && (this.FRadius != null))) {
                Result = this.XData.Count;
                if ((this.YData.Count < Result)) {
                    Result = this.YData.Count;
                }
                if ((this.FRadius.Count < Result)) {
                    Result = this.FRadius.Count;
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Fires only when the radius vector is being removed and this series is not
        /// being destroyed. It goes through the RadiusData setter rather than the field, so
        /// the undo entry, the unregistering and TestAllAssigned all run.
        /// </summary>
        protected internal override void Notification(Component AComponent, TOperation Operation) {
            base.Notification(AComponent, Operation);
            if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0) 
                        && ((Operation == TOperation.opRemove) 
                        && object.Equals(AComponent, this.FRadius))) {
                this.RadiusData = null;
            }
        }
        
        /// <summary>
        /// Adds a "Bubbles" child under the base series' node, holding the Elliptical flag and the
        /// radius vector's DataRef string. ReadFrom(IXMLNode) looks up the same child and attribute
        /// names.
        /// </summary>
        protected internal override void WriteToInner(IXMLNode Node) {
            base.WriteToInner(Node);
            IXMLNode Child = Node.AddChild("Bubbles", -1);
            Child.SetAttribute("Elliptical", OleVariantHelper.op_Implicit(this.FElliptical));
            Child.SetAttribute("RadiusData", OleVariantHelper.op_Implicit(this.DataRef(this.RadiusData)));
        }
        
        /// <summary>
        /// FSize holds one width/height pair per calculated point, parallel to FPoints. It is
        /// created here and freed in Dispose.
        /// </summary>
        public TRtBubbles(Component AOwner) : 
                base(AOwner) {
            this.FSize = new TRtPointVector();
        }
        
        /// <summary>
        /// Disposed_ makes a second call a no-op. References are cleared only while the graph
        /// exists and is not being destroyed. FRadius is nulled directly rather than
        /// through SetRadius, so no undo entry or TestAllAssigned run happens here.
        /// </summary>
        public override void Dispose() {
            if ((this.Disposed_ == false)) {
                if (((this.FGraph != null) 
                            && ((TComponentHelper.get_ComponentState(this.FGraph) & TComponentState.csDestroying) == 0))) {
                    this.XAxis = null;
                    this.YAxis = null;
                    this.XData = null;
                    this.YData = null;
                    if ((this.FRadius != null)) {
                        this.FRadius.FRelatedSeries.Remove(this);
                    }
                    this.FRadius = null;
                }
                this.FSize.Free();
                base.Dispose();
                this.Disposed_ = true;
            }
        }
        
        /// <summary>
        /// The three lists are emptied only when FLastPointsCount is 0. Otherwise, entries for the
        /// range from GetCalcPointsStartStop are appended to the ones already stored.
        /// </summary>
        public override void CalculatePoints() {
            if ((this.FLastPointsCount == 0)) {
                this.FPoints.Clear();
                this.FPointIndex.Clear();
                this.FSize.Clear();
            }
            int I;
            PointF P = default(PointF);
            PointF N = default(PointF);
            double X;
            double DX;
            double Aspect;
            double R;
            double DY;
            double Y;
            if ((this.FCount > 0)) {
                // With Elliptical set, the horizontal half-extent equals the radius in X data
                // units. Otherwise it is scaled by XAxis.NormalizeConst / YAxis.NormalizeConst, so
                // width and height come out equal in world units. For example, constants 2 and 4
                // give an Aspect of 0.5; a radius of 10 then has a width of 2*0.5*10/2 = 5 and a
                // height of 2*10/4 = 5.
                Aspect = ((this.FElliptical != false) 
                            ? 1 
                            : (this.XAxis.NormalizeConst / this.YAxis.NormalizeConst));
                if ((double.IsNaN(Aspect) || double.IsInfinity(Aspect))) {
                    throw new OverflowException();
                }
                int I_Start = 0;
                int I_End = 0;
                this.GetCalcPointsStartStop(ref I_Start, ref I_End);
                I = I_Start;
                for (; (I <= I_End); I = (I + 1)) {
                    if (this.HasValuesAt(I)) {
                        R = this.GetR(I);
                        DY = (Aspect * R);
                        if ((double.IsNaN(DY) || double.IsInfinity(DY))) {
                            throw new OverflowException();
                        }
                        // The rectangle origin is built from the left data edge (X minus the
                        // horizontal half-extent) and the upper data edge (Y plus the radius).
                        // Each is converted through its axis's NumberToWorld.
                        X = (this.TransformX(this.XData[I], I) - DY);
                        if ((double.IsNaN(X) || double.IsInfinity(X))) {
                            throw new OverflowException();
                        }
                        P.X = this.XAxis.NumberToWorld(X);
                        Y = (this.TransformY(this.YData[I], I) + R);
                        if ((double.IsNaN(Y) || double.IsInfinity(Y))) {
                            throw new OverflowException();
                        }
                        P.Y = this.YAxis.NumberToWorld(Y);
                        // The full extents, 2*Aspect*R horizontally and 2*R vertically, are
                        // divided by each axis's NormalizeConst to give the world-unit size stored
                        // in FSize.
                        DX = ((DY * 2) 
                                    / this.XAxis.NormalizeConst);
                        if ((double.IsNaN(DX) || double.IsInfinity(DX))) {
                            throw new OverflowException();
                        }
                        N.X = ((float)(DX));
                        if ((float.IsNaN(N.X) || float.IsInfinity(N.X))) {
                            throw new OverflowException();
                        }
                        DY = ((R * 2) 
                                    / this.YAxis.NormalizeConst);
                        if ((double.IsNaN(DY) || double.IsInfinity(DY))) {
                            throw new OverflowException();
                        }
                        N.Y = ((float)(DY));
                        if ((float.IsNaN(N.Y) || float.IsInfinity(N.Y))) {
                            throw new OverflowException();
                        }
                        // The three lists are always appended together, keeping them
                        // index-aligned. FPointIndex maps a list position back to the data index,
                        // for hit results and paint callbacks.
                        this.FPoints.Add(P);
                        this.FPointIndex.Add(I);
                        this.FSize.Add(N);
                    }
                }
            }
            // Storing the count makes the next call append instead of clear. Clearing the flag
            // lets PaintGr and FindPoint use the lists.
            this.FLastPointsCount = this.FCount;
            this.FRecalculatePoints = false;
        }
        
        /// <summary>
        /// Returns the data index of the first stored point whose rectangle, from Point to Point +
        /// Size with inclusive edges, contains (X, Y). It returns -1 when nothing matches or when
        /// points are still pending recalculation. The test uses the bounding rectangle, so clicks
        /// in the corners outside the ellipse also count.
        /// </summary>
        public override int FindPoint(int X, int Y) {
            int I;
            int Result = -1;
            float D;
            if ((this.FRecalculatePoints == false)) {
                int I_End = (this.Points.Count - 1);
                I = 0;
                for (; (I <= I_End); I = (I + 1)) {
                    if ((this.Points[I].X <= X)) {
                        D = (this.Points[I].X + this.FSize[I].X);
                        if ((float.IsNaN(D) || float.IsInfinity(D))) {
                            throw new OverflowException();
                        }
                        if ((X <= D)) {
                            if ((this.Points[I].Y <= Y)) {
                                D = (this.Points[I].Y + this.FSize[I].Y);
                                if ((float.IsNaN(D) || float.IsInfinity(D))) {
                                    throw new OverflowException();
                                }
                                if ((Y <= D)) {
                                    Result = this.FPointIndex[I];
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return Result;
        }
        
        /// <summary>
        /// The series is hooked up only when both axes and the radius vector are set and at least
        /// one of XData or YData is. Every other combination falls through to the teardown at the
        /// end, which leaves the axes and the graph and clears FGraph.
        /// </summary>
        public override void TestAllAssigned() {
            int I;
            double FStep;
            if (((this.XAxis != null) 
                        && ((this.YAxis != null) 
                        && (this.FRadius != null)))) {
                if (((this.XData != null) 
                            || (this.YData != null))) {
                    // If the Y axis now belongs to a different graph, the series leaves the old
                    // graph's FRelatedSeries before FGraph is replaced.
                    if (((this.FGraph != null) 
                                && (object.Equals(this.FGraph, this.YAxis.Parent) == false))) {
                        this.FGraph.FRelatedSeries.Remove(this);
                    }
                    if (((this.YAxis.Parent != null) 
                                && (this.YAxis.Parent is TRtGraph2D))) {
                        this.FGraph = ((TRtGraph2D)(this.YAxis.Parent));
                        if ((this.FGraph.FRelatedSeries.IndexOf(this) < 0)) {
                            // FLayer is set to the graph's current series count only at design
                            // time and not while loading.
                            if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0) 
                                        && ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)) {
                                this.FLayer = ((int)(this.FGraph.FRelatedSeries.Count));
                            }
                            this.FGraph.FRelatedSeries.Add(this);
                            this.FGraph.FreeNotification(this);
                            if ((this.UndoStack == null)) {
                                this.UndoStack = this.FGraph.UndoStack;
                            }
                        }
                    }
                    // The rest runs only when FGraph is non-null and not being
                    // destroyed.
                    if (((((this.FGraph != null) 
                                && ((TComponentHelper.get_ComponentState(this.FGraph) & TComponentState.csDestroying) != 0)) 
                                || (this.FGraph == null)) 
                                == false)) {
                        // A missing vector is replaced by FIndexer, whose RefVector points at the
                        // other vector. For example, with only YData set, XData becomes FIndexer
                        // referencing YData.
                        if ((this.XData == null)) {
                            this.XData = this.FIndexer;
                        }
                        if ((object.Equals(this.XData, this.FIndexer) != false)) {
                            this.FIndexer.RefVector = this.YData;
                        }
                        if ((this.YData == null)) {
                            this.YData = this.FIndexer;
                        }
                        if ((object.Equals(this.YData, this.FIndexer) != false)) {
                            this.FIndexer.RefVector = this.XData;
                        }
                        if ((this.XAxis.FRelatedSeries.IndexOf(this) < 0)) {
                            this.XAxis.FRelatedSeries.Add(this);
                        }
                        if ((this.YAxis.FRelatedSeries.IndexOf(this) < 0)) {
                            this.YAxis.FRelatedSeries.Add(this);
                        }
                        // At design time, empty TRtDoubleVector
                        // inputs are seeded with sample data. The seeding runs between BeginUpdate
                        // and EndUpdate.
                        if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)) {
                            this.FGraph.BeginUpdate();
                            if (((this.FRadius != null) 
                                        && ((this.FRadius is TRtDoubleVector) 
                                        && (this.FRadius.Count == 0)))) {
                                // Seeds eleven radii, each step + Random()*step, where step is the
                                // X axis span divided by 30. An X axis from 0 to 300 gives radii
                                // from 10 up to just under 20.
                                FStep = ((this.XAxis.Stop - this.XAxis.Start) 
                                            / 30);
                                if ((double.IsNaN(FStep) || double.IsInfinity(FStep))) {
                                    throw new OverflowException();
                                }
                                I = 0;
                                do  {
                                    double X;
                                    X = (FStep 
                                                + (Borland.Delphi.Units.System.Random() * FStep));
                                    if ((double.IsNaN(X) || double.IsInfinity(X))) {
                                        throw new OverflowException();
                                    }
                                    this.FRadius[I] = X;
                                    I = (I + 1);
                                }
                                while ((I != 11));
                            }
                            if (((this.XData != null) 
                                        && ((this.XData is TRtDoubleVector) 
                                        && (this.XData.Count == 0)))) {
                                double Last;
                                double FX;
                                // The first centre is Start + R[0] and the last is Stop - R[10],
                                // so the end bubbles stay inside the axis. Nine centres in between
                                // each fall at a random spot within one of ten equal steps.
                                // Example: axis 0..300 with R[0]=12 and R[10]=18 gives step
                                // (300-18-12)/10 = 27, first 12, second within [39, 66), and last
                                // 282.
                                FStep = ((((this.XAxis.Stop - this.XAxis.Start) 
                                            - this.FRadius[10]) - this.FRadius[0]) 
                                            / 10);
                                if ((double.IsNaN(FStep) || double.IsInfinity(FStep))) {
                                    throw new OverflowException();
                                }
                                FX = (this.XAxis.Start + this.FRadius[0]);
                                if ((double.IsNaN(FX) || double.IsInfinity(FX))) {
                                    throw new OverflowException();
                                }
                                this.XData.Add(FX);
                                I = 1;
                                do  {
                                    double X1;
                                    X1 = (FX 
                                                + ((((double)(I)) * FStep) 
                                                + (Borland.Delphi.Units.System.Random() * FStep)));
                                    if ((double.IsNaN(X1) || double.IsInfinity(X1))) {
                                        throw new OverflowException();
                                    }
                                    this.XData.Add(X1);
                                    I = (I + 1);
                                }
                                while ((I != 10));
                                Last = (this.XAxis.Stop - this.FRadius[10]);
                                if ((double.IsNaN(Last) || double.IsInfinity(Last))) {
                                    throw new OverflowException();
                                }
                                this.XData.Add(Last);
                            }
                            if (((this.YData != null) 
                                        && ((this.YData is TRtDoubleVector) 
                                        && (this.YData.Count == 0)))) {
                                double FY;
                                double Last1;
                                // Same scheme as the X seed, applied to the Y axis span with the
                                // same first and last radii.
                                FStep = ((((this.YAxis.Stop - this.YAxis.Start) 
                                            - this.FRadius[10]) - this.FRadius[0]) 
                                            / 10);
                                if ((double.IsNaN(FStep) || double.IsInfinity(FStep))) {
                                    throw new OverflowException();
                                }
                                FY = (this.YAxis.Start + this.FRadius[0]);
                                if ((double.IsNaN(FY) || double.IsInfinity(FY))) {
                                    throw new OverflowException();
                                }
                                this.YData.Add(FY);
                                I = 1;
                                do  {
                                    double Y;
                                    Y = (FY 
                                                + ((((double)(I)) * FStep) 
                                                + (Borland.Delphi.Units.System.Random() * FStep)));
                                    if ((double.IsNaN(Y) || double.IsInfinity(Y))) {
                                        throw new OverflowException();
                                    }
                                    this.YData.Add(Y);
                                    I = (I + 1);
                                }
                                while ((I != 10));
                                Last1 = (this.YAxis.Stop - this.FRadius[10]);
                                if ((double.IsNaN(Last1) || double.IsInfinity(Last1))) {
                                    throw new OverflowException();
                                }
                                this.YData.Add(Last1);
                                this.YAxis.ShrinkOtherYs();
                            }
                            this.FGraph.EndUpdate();
                        }
                        // Whether or not seeding ran, the ranges, legends and graph are all marked
                        // modified after the hookup.
                        this.RangesModified();
                        this.FGraph.LegendsModified();
                        this.FGraph.Modified();
                    }
                    return;
                }
            }
            // Teardown: the series leaves each axis only if it is listed there, then leaves the
            // graph. The primary Y axis range, series and legends are then refreshed before FGraph
            // is cleared.
            if (((this.XAxis != null) 
                        && (this.XAxis.FRelatedSeries.IndexOf(this) >= 0))) {
                this.XAxis.FRelatedSeries.Remove(this);
            }
            if (((this.YAxis != null) 
                        && (this.YAxis.FRelatedSeries.IndexOf(this) >= 0))) {
                this.YAxis.FRelatedSeries.Remove(this);
            }
            if ((this.FGraph != null)) {
                this.FGraph.FRelatedSeries.Remove(this);
                if ((this.FGraph.PrimaryYAxis != null)) {
                    this.FGraph.PrimaryYAxis.RangeModified();
                }
                this.FGraph.SeriesModified();
                this.FGraph.LegendsModified();
                this.FGraph = null;
            }
        }
        
        /// <summary>
        /// Runs only when some vector grew past FLastCount and the shared count reaches FMinCount;
        /// shrinking alone triggers nothing. The Y extent is the minimum of Y-R and the maximum of
        /// Y+R over the indices HasValuesAt accepts. For example, (Y=5, R=2) and (Y=9, R=1) give
        /// 3..10.
        /// </summary>
        public override void Calculate() {
            int I;
            double newC;
            double newC1;
            double X;
            double Y;
            double DX;
            if (((this.XData != null) 
                        && (this.YData != null))) {
                if ((((this.XData.Count > this.FLastCount) 
                            || (this.YData.Count > this.FLastCount)) 
                            || ((this.FRadius != null) 
                            && (this.FRadius.Count > this.FLastCount)))) {
                    this.FCount = this.GetCount();
                    if ((this.FLastCount < this.FCount)) {
                        if ((this.FCount >= this.FMinCount)) {
                            double NY1;
                            double NY;
                            double NewF;
                            // Starting from the largest finite double and its negation lets the
                            // first accepted point set both bounds.
                            NY1 = 1.7976931348623157E308;
                            newC = -1.7976931348623157E308;
                            int I_End = (this.FCount - 1);
                            I = 0;
                            for (; (I <= I_End); I = (I + 1)) {
                                if (this.HasValuesAt(I)) {
                                    Y = this.TransformY(this.YData[I], I);
                                    NY = this.GetR(I);
                                    X = (Y - NY);
                                    if ((double.IsNaN(X) || double.IsInfinity(X))) {
                                        throw new OverflowException();
                                    }
                                    NewF = X;
                                    if ((NewF < NY1)) {
                                        NY1 = NewF;
                                    }
                                    X = (Y + NY);
                                    if ((double.IsNaN(X) || double.IsInfinity(X))) {
                                        throw new OverflowException();
                                    }
                                    NewF = X;
                                    if ((NewF > newC)) {
                                        newC = NewF;
                                    }
                                }
                            }
                            // The Y axis is told only when the bounds actually changed.
                            if (((NY1 != this.FYStart) 
                                        || (newC != this.FYStop))) {
                                this.FYStart = NY1;
                                this.FYStop = newC;
                                this.YAxis.RangeModified();
                            }
                            // The X extent starts from the transformed data minimum and maximum,
                            // including outliers when they are visible. The two values are swapped
                            // if a transformation reversed their order.
                            if ((this.OutliersVisible != false)) {
                                NY1 = this.TransformX(this.XData.MinimumIncludingOutliers, this.XData.MinimumIdxIncludingOutliers);
                                newC = this.TransformX(this.XData.MaximumIncludingOutliers, this.XData.MaximumIdxIncludingOutliers);
                            }
                            else {
                                NY1 = this.TransformX(this.XData.Minimum, this.XData.MinimumIdx);
                                newC = this.TransformX(this.XData.Maximum, this.XData.MaximumIdx);
                            }
                            if ((NY1 > newC)) {
                                NY = NY1;
                                NY1 = newC;
                                newC = NY;
                            }
                            // newC1 converts a radius into X units. It multiplies the ratio of the
                            // X data span to the Y data span by YAxis.AxLength / XAxis.AxLength.
                            // For example, an X span of 100 on length 400 and a Y span of 50 on
                            // length 200 give 100*200/(50*400) = 1. With Elliptical set the factor
                            // is 1.
                            if ((this.FElliptical != false)) {
                                newC1 = 1;
                            }
                            else {
                                newC1 = (((newC - NY1) 
                                            * this.YAxis.AxLength) 
                                            / ((this.FYStop - this.FYStart) 
                                            * this.XAxis.AxLength));
                                if ((double.IsNaN(newC1) || double.IsInfinity(newC1))) {
                                    throw new OverflowException();
                                }
                            }
                            int I_End1 = (this.FCount - 1);
                            I = 0;
                            // A second pass widens the X extent to cover X ± R*newC1 for every
                            // accepted index.
                            for (; (I <= I_End1); I = (I + 1)) {
                                if (this.HasValuesAt(I)) {
                                    X = this.TransformX(this.XData[I], I);
                                    DX = (this.GetR(I) * newC1);
                                    if ((double.IsNaN(DX) || double.IsInfinity(DX))) {
                                        throw new OverflowException();
                                    }
                                    Y = (X - DX);
                                    if ((double.IsNaN(Y) || double.IsInfinity(Y))) {
                                        throw new OverflowException();
                                    }
                                    NewF = Y;
                                    if ((NewF < NY1)) {
                                        NY1 = NewF;
                                    }
                                    Y = (X + DX);
                                    if ((double.IsNaN(Y) || double.IsInfinity(Y))) {
                                        throw new OverflowException();
                                    }
                                    NewF = Y;
                                    if ((NewF > newC)) {
                                        newC = NewF;
                                    }
                                }
                            }
                            if (((NY1 != this.FXStart) 
                                        || (newC != this.FXStop))) {
                                this.FXStart = NY1;
                                this.FXStop = newC;
                                this.XAxis.RangeModified();
                            }
                            // Updating FLastCount last means only further growth triggers another
                            // pass. FRecalculatePoints makes the next paint rebuild the point
                            // lists.
                            this.CheckLinkedMarkers();
                            this.FRecalculatePoints = true;
                            this.Invalidate();
                            this.FLastCount = this.FCount;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Point lists are rebuilt lazily, then each stored rectangle is filled and outlined as an
        /// inscribed ellipse. E and E1 are set once before the loop, so a callback's change to
        /// Visible or Pen carries into later points unless the callback resets it.
        /// </summary>
        public override void PaintGr(Graphics Gr) {
            int I;
            int I_End;
            TRtPenEventArgs E = default(TRtPenEventArgs);
            TRtBrushEventArgs E1 = default(TRtBrushEventArgs);
            RectangleF P = default(RectangleF);
            if ((((this.XAxis != null) 
                        && (this.YAxis != null)) 
                        && ((this.FGraph != null) 
                        && (this.SeriesVisible() != false)))) {
                if ((this.FRecalculatePoints != false)) {
                    this.CalculatePoints();
                }
                if ((this.FCount > 0)) {
                    E1.Visible = this.Area.Visible;
                    E.Pen = this.LinePen;
                    E.Visible = this.Line.Visible;
                    I_End = (this.FPoints.Count - 1);
                    I = 0;
                    for (; (I <= I_End); I = (I + 1)) {
                        P.X = this.FPoints[I].X;
                        P.Y = this.FPoints[I].Y;
                        P.Width = this.FSize[I].X;
                        P.Height = this.FSize[I].Y;
                        // When FOwnsBrush is set, a new brush is made per rectangle and freed
                        // after filling. The freed object is whatever E1.Brush holds after the
                        // brush callback.
                        if ((this.FOwnsBrush != false)) {
                            E1.Brush = this.Area.GetBrush(P);
                        }
                        else {
                            E1.Brush = this.AreaBrush;
                        }
                        if ((this.mGetBrush != null)) {
                            int FIdx;
                            // Callbacks receive the data index from FPointIndex together with that
                            // index's transformed X and Y.
                            FIdx = this.FPointIndex[I];
                            E1.Index = FIdx;
                            E1.X = this.TransformX(this.XData[FIdx], FIdx);
                            E1.Y = this.TransformY(this.YData[FIdx], FIdx);
                            this.mGetBrush(this, ref E1);
                        }
                        if ((E1.Visible != false)) {
                            Gr.FillEllipse(E1.Brush, P);
                        }
                        if ((this.FOwnsBrush != false)) {
                            TObjectHelper.Free(E1.Brush);
                        }
                        if ((this.mGetPen != null)) {
                            int FIdx1;
                            FIdx1 = this.FPointIndex[I];
                            E.Index = FIdx1;
                            E.X = this.TransformX(this.XData[FIdx1], FIdx1);
                            E.Y = this.TransformY(this.YData[FIdx1], FIdx1);
                            this.mGetPen(this, ref E);
                        }
                        if ((E.Visible != false)) {
                            Gr.DrawEllipse(E.Pen, P);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Uses the default legend item style.
        /// </summary>
        public override void DrawListItem(TRtLegendItemDrawArgs e) {
            this.DrawListItem(e, LegendItemStyle.Filled);
        }
        
        /// <summary>
        /// Insets e.Rect by the pen width, taken as at least 1, on every side. Unless Elliptical is
        /// set, it narrows the result to a horizontally centred square. Example: a 40x20 rect at
        /// (0,0) with pen width 2 gives (2,2,36,16), then X = 2 + (36-16)/2 = 12 and width 16.
        /// </summary>
        public override void DrawListItem(TRtLegendItemDrawArgs e, LegendItemStyle Style) {
            float DA;
            Brush B;
            Pen P;
            RectangleF R = default(RectangleF);
            DA = this.LinePen.Width;
            if ((DA < 1)) {
                DA = 1;
            }
            R.X = ((float)(((double)(e.Rect.X)) 
                        + ((double)(DA))));
            if ((float.IsNaN(R.X) || float.IsInfinity(R.X))) {
                throw new OverflowException();
            }
            R.Y = ((float)(((double)(e.Rect.Y)) 
                        + ((double)(DA))));
            if ((float.IsNaN(R.Y) || float.IsInfinity(R.Y))) {
                throw new OverflowException();
            }
            R.Width = ((float)((((double)(e.Rect.Width)) 
                            - (2 * ((double)(DA))))));
            if ((float.IsNaN(R.Width) || float.IsInfinity(R.Width))) {
                throw new OverflowException();
            }
            R.Height = ((float)((((double)(e.Rect.Height)) 
                            - (2 * ((double)(DA))))));
            if ((float.IsNaN(R.Height) || float.IsInfinity(R.Height))) {
                throw new OverflowException();
            }
            if ((this.FElliptical == false)) {
                R.X = ((float)((((double)(R.X)) 
                                + ((((double)(R.Width)) 
                                - ((double)(R.Height))) 
                                / 2))));
                if ((float.IsNaN(R.X) || float.IsInfinity(R.X))) {
                    throw new OverflowException();
                }
                R.Width = R.Height;
            }
            if ((this.Area.Visible != false)) {
                B = this.Area.GetBrush(R);
                e.Graphics.FillEllipse(B, R);
                TObjectHelper.Free(B);
            }
            if ((this.Line.Visible != false)) {
                // The pen is built from the full e.Rect rather than the inset rectangle. Both the
                // brush and the pen are freed right after drawing.
                P = this.Line.GetPen(e.Rect, 0);
                e.Graphics.DrawEllipse(P, R);
                TObjectHelper.Free(P);
            }
        }
        
        /// <summary>
        /// Always true when outliers are visible. Otherwise an index counts as missing if it is an
        /// outlier in any of the three vectors, and Calculate and CalculatePoints then skip it.
        /// </summary>
        public override bool HasValuesAt(int Idx) {
            bool Result;
            if ((this.OutliersVisible != false)) {
                return true;
            }
            Result = ((((this.XData.IsOutlier(Idx) != false) 
                        || (this.YData.IsOutlier(Idx) != false)) 
                        || (this.FRadius.IsOutlier(Idx) != false)) == false);
            return Result;
        }
        
        /// <summary>
        /// After the base data, the stream holds one byte for Elliptical, the radius DataRef
        /// string, and one trailing byte that is always false. ReadFrom reads them in the same
        /// order.
        /// </summary>
        public override void WriteTo(TStream Stream) {
            base.WriteTo(Stream);
            Stream.Write(this.FElliptical, 1);
            RtIO.Units.RtIO.StringToStream(Stream, this.DataRef(this.RadiusData));
            bool S;
            S = false;
            Stream.Write(S, 1);
        }
        
        /// <summary>
        /// Values go through the property setters, so undo entries and rewiring happen. A reference
        /// that does not resolve to a TRtCustomDoubleVector becomes null. The trailing byte is read
        /// into S and not used.
        /// </summary>
        public override void ReadFrom(TStream Stream) {
            bool S = false;
            base.ReadFrom(Stream);
            Stream.Read(ref S, 1);
            this.Elliptical = S;
            this.RadiusData = RtIO.Units.RtIO.GetComponentFromRef(RtIO.Units.RtIO.StringFromStream(Stream)) as TRtCustomDoubleVector;
            Stream.Read(ref S, 1);
        }
        
        /// <summary>
        /// Expects the "Bubbles" child written by WriteToInner; the radius reference string is
        /// resolved the same way as in the stream form.
        /// </summary>
        public override void ReadFrom(IXMLNode Node) {
            IXMLNode Child;
            base.ReadFrom(Node);
            Child = Node.GetChildNodes().GetNode("Bubbles");
            this.Elliptical = Convert.ToBoolean(Child.GetAttribute("Elliptical"));
            this.RadiusData = RtIO.Units.RtIO.GetComponentFromRef(Convert.ToString(Child.GetAttribute("RadiusData"))) as TRtCustomDoubleVector;
        }
        
        /// <summary>
        /// Stores the flag and the radius reference under the keys "Elliptical" and "RadiusData" in
        /// the given section.
        /// </summary>
        public override void WriteTo(TCustomIniFile Ini, string Section) {
            base.WriteTo(Ini, Section);
            Ini.WriteBool(Section, "Elliptical", this.FElliptical);
            Ini.WriteString(Section, "RadiusData", this.DataRef(this.RadiusData));
        }
        
        /// <summary>
        /// Missing keys fall back to the current values, so an absent entry leaves that setting as
        /// it was.
        /// </summary>
        public override void ReadFrom(TCustomIniFile Ini, string Section) {
            base.ReadFrom(Ini, Section);
            this.Elliptical = Ini.ReadBool(Section, "Elliptical", this.FElliptical);
            this.RadiusData = RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section, "RadiusData", this.DataRef(this.RadiusData))) as TRtCustomDoubleVector;
        }
        
        [CLSCompliantAttribute(false)]
        [ComVisibleAttribute(false)]
        public partial class dt : TRtSeries.ay {
            
            public static TRtBubbles.dt ox;
            
            /// <summary>
            /// Records TRtBubbles as the instance type and TRtSeries.ay.mc as FClassParent.
            /// </summary>
            public dt() {
                this.FInstanceTypeHandle = typeof(TRtBubbles).TypeHandle;
                this.FClassParent = TRtSeries.ay.mc;
            }
            
            /// <summary>
            /// Stores one dt instance in ox, then forces TRtBubbles' class constructor to run.
            /// </summary>
            static dt() {
                ox = new TRtBubbles.dt();
                RuntimeHelpers.RunClassConstructor(typeof(TRtBubbles).TypeHandle);
            }
            
            /// <summary>
            /// Returns a new TRtBubbles owned by AOwner.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner) {
                return new TRtBubbles(AOwner);
            }
        }
        
        /// <summary>
        /// When true, a bubble's width in X data units equals its radius span. When false,
        /// Calculate and CalculatePoints rescale the width so it matches the height on screen.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public bool Elliptical {
            get {
                return this.FElliptical;
            }
            set {
                this.SetElliptical(value);
            }
        }
        
        /// <summary>
        /// Assigning this goes through SetRadius, which handles undo, registration and rewiring.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public TRtCustomDoubleVector RadiusData {
            get {
                return this.FRadius;
            }
            set {
                this.SetRadius(value);
            }
        }
        
        /// <summary>
        /// Synchronized accessor pair backing the RadiusTransformation event.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TRtValueTransformation get_RadiusTransformation() {
            return this.mRadiusTransformation;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_RadiusTransformation(TRtValueTransformation Value) {
            this.SetRadiusTransformation(Value);
        }
        
        /// <summary>
        /// The following properties and accessors re-expose base series members with
        /// Browsable(true) and forward unchanged to the base implementation.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public bool AutoUpdate {
            get {
                return base.AutoUpdate;
            }
            set {
                base.AutoUpdate = value;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(true)]
        public bool OutliersVisible {
            get {
                return base.OutliersVisible;
            }
            set {
                base.OutliersVisible = value;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(true)]
        public TRtAxis XAxis {
            get {
                return base.XAxis;
            }
            set {
                base.XAxis = value;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(true)]
        public TRtAxis YAxis {
            get {
                return base.YAxis;
            }
            set {
                base.YAxis = value;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(true)]
        public TRtCustomDoubleVector XData {
            get {
                return base.XData;
            }
            set {
                base.XData = value;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(true)]
        public TRtCustomDoubleVector YData {
            get {
                return base.YData;
            }
            set {
                base.YData = value;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(true)]
        public TRtLineSettings Line {
            get {
                return base.Line;
            }
            set {
                base.Line = value;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(true)]
        public TRtAreaSettings Area {
            get {
                return base.Area;
            }
            set {
                base.Area = value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TRtValueTransformation get_XValueTransformation() {
            return base.get_XValueTransformation();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_XValueTransformation(TRtValueTransformation Value) {
            base.set_XValueTransformation(Value);
        }
        
        public event TRtValueTransformation XValueTransformation {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.XValueTransformation += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.XValueTransformation -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TRtValueTransformation get_YValueTransformation() {
            return base.get_YValueTransformation();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_YValueTransformation(TRtValueTransformation Value) {
            base.set_YValueTransformation(Value);
        }
        
        public event TRtValueTransformation YValueTransformation {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.YValueTransformation += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.YValueTransformation -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TRtPenEventHandler get_OnGetPen() {
            return base.get_OnGetPen();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetPen(TRtPenEventHandler Value) {
            base.set_OnGetPen(Value);
        }
        
        /// <summary>
        /// Handlers added here go to the base series; PaintGr calls the per-point pen callback with
        /// the index and the transformed X and Y.
        /// </summary>
        public event TRtPenEventHandler OnGetPen {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.OnGetPen += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.OnGetPen -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TRtBrushEventHandler get_OnGetBrush() {
            return base.get_OnGetBrush();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetBrush(TRtBrushEventHandler Value) {
            base.set_OnGetBrush(Value);
        }
        
        /// <summary>
        /// Handlers added here go to the base series; PaintGr calls the per-point brush callback
        /// before each fill.
        /// </summary>
        public event TRtBrushEventHandler OnGetBrush {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.OnGetBrush += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.OnGetBrush -= value;
            }
        }
        
        /// <summary>
        /// Forces the class constructor of RtBubbles.Units.RtBubbles to run before the class is
        /// first used.
        /// </summary>
        static TRtBubbles() {
            RuntimeHelpers.RunClassConstructor(typeof(RtBubbles.Units.RtBubbles).TypeHandle);
        }
    }
}
