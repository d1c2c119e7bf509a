/*
 * Implements the base plotting series: a component that pairs an X and a Y data vector with two
 * axes on a graph, computes value ranges, turns values into screen points and draws lines, filled
 * areas, point symbols and legend swatches. Assigning axes or data runs TestAllAssigned, which
 * registers the series with the graph that is the parent of the Y axis and puts the internal
 * indexer in place of a missing vector. Calculate finds the ranges of the first FCount values and
 * sets FRecalculatePoints. PaintGr then calls CalculatePoints to fill FPoints and FPointIndex
 * before DrawLine uses them, and the nearest-point searches read the same arrays. Property setters
 * push the old value onto the undo stack before changing it, and the series is written to and read
 * from a binary stream, an XML node or an INI section in matching field orders.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using RtStyles;
using RtVectors;
using RtAxis;
using RtRichLabel;
using RtMarkers;
using RtLegend;
using RtParseFkt;
using RtFunctionSeries;
using RtDrawing;
using RtIO;
using RtUndoStack;
using RtFFT;
using RtLocalize;
using RtGDI;
using RtStringFunctions;
namespace RtSeries
{
    public partial class TRtSeries : System.ComponentModel.Component, System.IDisposable
    {
        /// <summary>
        /// Bit masks tested against the component state with a bitwise and: loading is checked in
        /// TestAllAssigned, destroying guards the unregistering of vectors, axes and graph, and
        /// designing enables the caption-follows-name rule and the sample data.
        /// </summary>
        private const int StateLoading = 1;
        private const int StateDestroying = 8;
        private const int StateDesigning = 16;
        /// <summary>
        /// File modes handed to TFileStream by WriteTo(string) and ReadFrom(string); the first
        /// creates the file, the second opens it for reading.
        /// </summary>
        private const ushort FileModeCreate = 0xFFFF;
        private const ushort FileModeReadDenyWrite = 0x20;

        // Fields; protected internal, since the series classes of the other units use them too.
        protected internal RtGraph2D.TRtGraph2D FGraph;
        /// <summary>
        /// Axes that map values to pixels through NumberToWorld and back through WorldToNumber;
        /// both must be set before RangesModified, PaintGr or TestAllAssigned do any work.
        /// </summary>
        protected internal RtAxis.TRtAxis FXAxis;
        protected internal RtAxis.TRtAxis FYAxis;
        /// <summary>
        /// Data vectors; either may point to FIndexer when the user gave only the other one, and
        /// each real vector keeps this series in its FRelatedSeries list.
        /// </summary>
        protected internal RtVectors.TRtCustomDoubleVector FXData;
        protected internal RtVectors.TRtCustomDoubleVector FYData;
        /// <summary>
        /// Indexer created in the constructor and freed in Dispose; TestAllAssigned puts it in
        /// place of a missing vector and points its RefVector at the other vector.
        /// </summary>
        protected internal RtVectors.TRtIndexer FIndexer;
        /// <summary>
        /// Screen points built by CalculatePoints: the first FPointCount entries follow the line,
        /// and AddBandPoints appends the points that close the filled area after them.
        /// </summary>
        protected internal RtVectors.TRtPointVector FPoints;
        /// <summary>
        /// For each of the first FPointCount screen points, the data index it came from, so
        /// callbacks, markers and nearest-point results can read the original values.
        /// </summary>
        protected internal RtVectors.TRtIntegerVector FPointIndex;
        /// <summary>
        /// Number of usable values, the smaller of the two vector counts as set by Calculate
        /// through GetCount; RangesModified resets it to zero.
        /// </summary>
        protected internal int FCount;
        protected internal int FPointCount;
        /// <summary>
        /// Number of FPoints entries that form the fill polygon: FPointCount plus the band series
        /// points, or plus two baseline points.
        /// </summary>
        protected internal int FAreaPointCount;
        /// <summary>
        /// Count of values already folded into the ranges; Calculate runs only when a vector has
        /// grown past it.
        /// </summary>
        protected internal int FLastCount;
        /// <summary>
        /// Count of values already turned into screen points; zero makes CalculatePoints clear the
        /// arrays and start over, and GetCalcPointsStartStop starts from this index.
        /// </summary>
        protected internal int FLastPointsCount;
        /// <summary>
        /// Fewest values Calculate needs before computing ranges: GetCount sets it to 1 when point
        /// symbols are shown and 2 otherwise, since a line needs two points.
        /// </summary>
        protected internal int FMinCount;
        /// <summary>
        /// Set by Calculate and PointsModified and cleared only by a CalculatePoints call that
        /// finds values; while set, PaintGr recalculates and the nearest-point and FindPoint
        /// searches report nothing.
        /// </summary>
        protected internal bool FRecalculatePoints;
        /// <summary>
        /// Value ranges computed by Calculate; RangesModified sets each start to MaxDouble and each
        /// stop to minus MaxDouble so any real value replaces them.
        /// </summary>
        protected internal double FXStart;
        protected internal double FXStop;
        protected internal double FYStart;
        protected internal double FYStop;
        protected internal RtUndoStack.TRtUndoStack FUndoStack;
        protected internal RtStyles.TRtLineSettings FLineSettings;
        protected internal RtStyles.TRtAreaSettings FAreaSettings;
        protected internal RtStyles.TRtPointSymbolSettings FPointSymbolSettings;
        /// <summary>
        /// Only when true do the binary, XML and INI routines write and read the point symbol
        /// block; readers and writers must see the same setting.
        /// </summary>
        protected internal bool FDoPointSettingsStorage;
        /// <summary>
        /// Symbol size at the last TestVisbleChanged call, compared there to tell whether the
        /// legend has to be rebuilt.
        /// </summary>
        protected internal float FLastSymbolSize;
        /// <summary>
        /// Line pen and area brush, rebuilt from the line and area settings by TestVisbleChanged
        /// whenever a graph is attached.
        /// </summary>
        protected internal System.Drawing.Pen FPen;
        protected internal System.Drawing.Brush FBrush;
        /// <summary>
        /// Whether the series frees FPen and FBrush; both start true, and SetPen or SetBrush clear
        /// them so a pen or brush given from outside is never freed here.
        /// </summary>
        protected internal bool FOwnsPen;
        protected internal bool FOwnsBrush;
        /// <summary>
        /// Pen and brush used for point symbols, created blue in the constructor and recoloured
        /// from the symbol settings by TestVisbleChanged.
        /// </summary>
        protected internal System.Drawing.Pen FSymbolPen;
        protected internal System.Drawing.Brush FSymbolBrush;
        protected internal bool FOwnsSymbolPen;
        protected internal bool FOwnsSymbolBrush;
        /// <summary>
        /// Clip region saved before the symbol outlines are cut out of the clip, and set back
        /// afterwards in PaintGr and DrawListItem.
        /// </summary>
        protected internal System.Drawing.Region FOriginalClip;
        /// <summary>
        /// Line series whose screen points, taken in reverse order, close the fill polygon instead
        /// of the axis baseline.
        /// </summary>
        protected internal RtSeries.TRtLineSeries FDrawBandTo;
        /// <summary>
        /// Series whose legend entry is drawn together with this one by DrawMergedItems.
        /// </summary>
        protected internal RtSeries.TRtSeries FMergeLegendItemWith;
        protected internal int FLayer;
        protected internal bool FVisible;
        /// <summary>
        /// Result of SeriesVisible at the last TestVisbleChanged call; the axes are told to
        /// recompute their ranges only when it changes.
        /// </summary>
        protected internal bool FLastVisible;
        protected internal bool FOutliersVisible;
        protected internal bool FAutoUpdate;
        protected internal bool FIncludeInLegend;
        protected internal string FCaption;
        protected internal bool FCaptionSet;
        /// <summary>
        /// Objects passed to UpdateVariablesObjects whenever the name or caption changes;
        /// Notification removes a component from it when that component goes away.
        /// </summary>
        protected internal Borland.Vcl.TList FObjectsToUpdate;
        /// <summary>
        /// Single delegates, not combined lists: the transformations are applied by TransformX and
        /// TransformY, and the pen, brush and symbol callbacks are asked once per drawn segment or
        /// point.
        /// </summary>
        protected internal RtSeries.TRtValueTransformation mXValueTransformation;
        protected internal RtSeries.TRtValueTransformation mYValueTransformation;
        protected internal RtSeries.TRtPenEventHandler mGetPen;
        protected internal RtSeries.TRtBrushEventHandler mGetBrush;
        protected internal RtSeries.PointSymbolEventHandler mPointSymbol;
        /// <summary>
        /// Set at the end of Dispose so a second call does nothing.
        /// </summary>
        protected internal bool Disposed_;

        /// <summary>
        /// Passes Value to Assign of the existing settings object instead of replacing the field,
        /// so the object created in the constructor and freed in Dispose stays the one held.
        /// </summary>
        internal void SetPointSymbolSettings(RtStyles.TRtPointSymbolSettings Value)
        {
            this.FPointSymbolSettings.Assign(Value);
        }
        /// <summary>
        /// Cuts the outline of every point symbol out of the clip region, so the line drawn
        /// afterwards leaves the symbol area empty; PaintGr calls it only when the symbol fill is
        /// not fully opaque and sets the saved clip back after drawing.
        /// </summary>
        internal void ShootHolesToClip(System.Drawing.Graphics Gr)
        {
            int AI;
            for (AI = 0; AI <= this.FPointCount - 1; ++AI)
                RtDrawing.Units.RtDrawing.ExcludeSymbolSpace(Gr, this.FPoints.Values[AI].X, this.FPoints.Values[AI].Y, this.FPointSymbolSettings.Size, this.FPointSymbolSettings.PointSymbol);
        }
        /// <summary>
        /// Frees the old symbol pen only if the series created it, then marks the new one as not
        /// owned, so the caller stays responsible for freeing Value; Invalidate repaints graph and
        /// legends.
        /// </summary>
        internal void SetSymbolPen(System.Drawing.Pen Value)
        {
            if (this.FOwnsSymbolPen)
                TObjectHelper.Free(this.FSymbolPen);
            this.FOwnsSymbolPen = false;
            this.FSymbolPen = Value;
            this.Invalidate();
        }
        /// <summary>
        /// Same ownership rule as SetSymbolPen: the series stops owning the brush and never frees
        /// Value.
        /// </summary>
        internal void SetSymbolBrush(System.Drawing.Brush Value)
        {
            if (this.FOwnsSymbolBrush)
                TObjectHelper.Free(this.FSymbolBrush);
            this.FOwnsSymbolBrush = false;
            this.FSymbolBrush = Value;
            this.Invalidate();
        }
        /// <summary>
        /// Copies into the existing settings object through Assign, keeping the modified callback
        /// wired to TestVisbleChanged in the constructor.
        /// </summary>
        internal void SetLineSettings(RtStyles.TRtLineSettings Value)
        {
            this.FLineSettings.Assign(Value);
        }
        internal void SetAreaSettings(RtStyles.TRtAreaSettings Value)
        {
            this.FAreaSettings.Assign(Value);
        }
        /// <summary>
        /// Getter registered as the parser string variable "Caption" by RegisterVariables.
        /// </summary>
        [return: RtRichLabel.TRtRichCaption]
        internal string GetCaption()
        {
            string Result = FCaption;
            return Result;
        }
        /// <summary>
        /// The component name, read and written through the component helper; writing goes
        /// through SetName, which also updates an unset caption.
        /// </summary>
        [Browsable(false)]
        public string Name
        {
            // Reads the name kept by the component helper; the setter goes through SetName so
            // design-time caption handling and variable updates run as well.
            get
            {
                return Borland.Vcl.TComponentHelper.GetName(this);
            }
            set
            {
                this.SetName(value);
            }
        }
        /// <summary>
        /// Name of the class of Self, which may be a series or a series class reference.
        /// </summary>
        [Borland.Delphi.TMethod(TMethodKind.mkClassProcedure)]
        public static string ClassName(object Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        /// <summary>
        /// Getter registered as the parser string variable "Name" by RegisterVariables.
        /// </summary>
        [return: RtRichLabel.TRtRichCaption]
        internal string MyName()
        {
            string Result = Borland.Vcl.TComponentHelper.GetName(this);
            return Result;
        }
        /// <summary>
        /// Records the old value on the undo stack before changing it, so undo restores the earlier
        /// state. TestVisbleChanged then rebuilds pens and tells the axes when the overall
        /// visibility changed, and the graph and its legends are refreshed.
        /// </summary>
        internal void SetVisible(bool Value)
        {
            if (Value != this.FVisible)
            {
                if (this.FUndoStack != null)
                    this.FUndoStack.PushProperty(this, ((string)(RtLocalize.Units.RtLocalize.sSeriesVisible)), "Visible");
                this.FVisible = Value;
                this.TestVisbleChanged();
                if (this.FGraph != null)
                {
                    this.FGraph.Invalidate();
                    if (this.FGraph != null)
                        this.FGraph.LegendsModified();
                }
            }
        }
        /// <summary>
        /// Outliers decide what HasValuesAt reports, so the ranges and screen points are rebuilt
        /// through RangesModified.
        /// </summary>
        internal void SetOutliersVisible(bool Value)
        {
            if (Value != this.FOutliersVisible)
            {
                if (this.FUndoStack != null)
                    this.FUndoStack.PushProperty(this, ((string)(RtLocalize.Units.RtLocalize.sSeriesOutliersVisible)), "OutliersVisible");
                this.FOutliersVisible = Value;
                this.RangesModified();
            }
        }
        /// <summary>
        /// Appending "" makes null and empty compare equal, so setting null on an empty caption
        /// changes nothing and pushes no undo entry. The stored caption is trimmed on the right,
        /// and FCaptionSet is set so SetName no longer overwrites it.
        /// </summary>
        internal void SetCaption([RtRichLabel.TRtRichCaption] string Value)
        {
            if (string.CompareOrdinal(Value + "", this.FCaption + "") != 0)
            {
                if (this.FUndoStack != null)
                    this.FUndoStack.PushProperty(this, ((string)(RtLocalize.Units.RtLocalize.sSeriesCaption)), "Caption");
                this.FCaption = Borland.Vcl.Units.SysUtils.TrimRight(Value);
                this.FCaptionSet = true;
                // Tells the objects that use this series' variables that the caption changed.
                RtParseFkt.Units.RtParseFkt.UpdateVariablesObjects(this.FObjectsToUpdate);
                if (this.FGraph != null)
                    this.FGraph.LegendsModified();
            }
        }
        /// <summary>
        /// Only the legend depends on this flag, so the graph is repainted and its legends rebuilt
        /// after the undo entry is pushed.
        /// </summary>
        internal void SetIncludeInLegend(bool Value)
        {
            if (Value != this.FIncludeInLegend)
            {
                if (this.FUndoStack != null)
                    this.FUndoStack.PushProperty(this, ((string)(RtLocalize.Units.RtLocalize.sSeriesIncludeInLegend)), "IncludeInLegend");
                this.FIncludeInLegend = Value;
                if (this.FGraph != null)
                {
                    this.FGraph.Invalidate();
                    if (this.FGraph != null)
                        this.FGraph.LegendsModified();
                }
            }
        }
        /// <summary>
        /// Layer sets the drawing order among the graph's series, so the graph is marked modified
        /// rather than just repainted.
        /// </summary>
        internal void SetLayer(int Value)
        {
            if (Value != this.FLayer)
            {
                if (this.FUndoStack != null)
                    this.FUndoStack.PushProperty(this, ((string)(RtLocalize.Units.RtLocalize.sSeriesLayering)), "Layer");
                this.FLayer = Value;
                if (this.FGraph != null)
                    this.FGraph.Modified();
            }
        }
        /// <summary>
        /// Can only lower the counters: with FLastCount 50, a Value of 30 sets it to 30 and cuts
        /// FLastPointsCount to at most 30, while a Value of 70 changes nothing. Lowering makes the
        /// next Calculate and CalculatePoints treat the values from that point on as new.
        /// </summary>
        internal void SetLastCount(int Value)
        {
            if (this.FLastCount > Value)
                this.FLastCount = Value;
            if (this.FLastPointsCount > this.FLastCount)
                this.FLastPointsCount = this.FLastCount;
        }
        /// <summary>
        /// Ranges depend on transformed values, so the new transformation triggers a full range and
        /// point rebuild.
        /// </summary>
        internal void SetXValueTransformation(RtSeries.TRtValueTransformation Value)
        {
            this.mXValueTransformation = Value;
            this.RangesModified();
        }
        internal void SetYValueTransformation(RtSeries.TRtValueTransformation Value)
        {
            this.mYValueTransformation = Value;
            this.RangesModified();
        }
        /// <summary>
        /// Does nothing when the vector is unchanged, and ignores null while the indexer stands in
        /// for X, so the indexer cannot be removed this way. Otherwise the series leaves the old
        /// vector's related-series list (unless that vector is being destroyed or is the indexer),
        /// joins the new one, and asks for a free notification so Notification can drop the
        /// reference. Clearing X while Y is the indexer clears Y too, since the indexer would have
        /// nothing to count. TestAllAssigned then reconnects or disconnects the series.
        /// </summary>
        internal void SetXData(RtVectors.TRtCustomDoubleVector Value)
        {
            if (!object.Equals(Value, this.FXData))
            {
                if (Value != null || !(this.FXData is RtVectors.TRtIndexer))
                {
                    if (this.FUndoStack != null)
                        this.FUndoStack.PushProperty(this, ((string)(RtLocalize.Units.RtLocalize.sSeriesXData)), "XData");
                    if (this.FXData != null && ((int)Borland.Vcl.TComponentHelper.get_ComponentState(this.FXData) & StateDestroying) == 0 && !(object.Equals(this.FXData, this.FIndexer)))
                        this.FXData.FRelatedSeries.Remove(this);
                    this.FXData = Value;
                    if (Value != null)
                        this.FXData.FRelatedSeries.Add(this);
                    if (Value == null && object.Equals(this.FYData, this.FIndexer))
                        this.FYData = null;
                    if (Value != null)
                        Value.FreeNotification(this);
                    this.TestAllAssigned();
                }
            }
        }
        /// <summary>
        /// Mirror of SetXData for the Y vector: clearing Y while X is the indexer clears X as well.
        /// </summary>
        internal void SetYData(RtVectors.TRtCustomDoubleVector Value)
        {
            if (!object.Equals(Value, this.FYData))
            {
                if (Value != null || !(this.FYData is RtVectors.TRtIndexer))
                {
                    if (this.FUndoStack != null)
                        this.FUndoStack.PushProperty(this, ((string)(RtLocalize.Units.RtLocalize.sSeriesYData)), "YData");
                    if (this.FYData != null && ((int)Borland.Vcl.TComponentHelper.get_ComponentState(this.FYData) & StateDestroying) == 0 && !(object.Equals(this.FYData, this.FIndexer)))
                        this.FYData.FRelatedSeries.Remove(this);
                    this.FYData = Value;
                    if (Value != null)
                        this.FYData.FRelatedSeries.Add(this);
                    if (Value == null && object.Equals(this.FXData, this.FIndexer))
                        this.FXData = null;
                    if (Value != null)
                        Value.FreeNotification(this);
                    this.TestAllAssigned();
                }
            }
        }
        /// <summary>
        /// Frees the old pen only if owned, then takes Value without owning it; note that
        /// TestVisbleChanged builds a fresh pen from the line settings and replaces this one.
        /// </summary>
        internal void SetPen(System.Drawing.Pen Value)
        {
            if (this.FOwnsPen)
                TObjectHelper.Free(this.FPen);
            this.FOwnsPen = false;
            this.FPen = Value;
            this.Invalidate();
        }
        /// <summary>
        /// Same ownership handling as SetPen, for the area brush.
        /// </summary>
        internal void SetBrush(System.Drawing.Brush Value)
        {
            if (this.FOwnsBrush)
                TObjectHelper.Free(this.FBrush);
            this.FOwnsBrush = false;
            this.FBrush = Value;
            this.Invalidate();
        }
        /// <summary>
        /// Draws the filled area first and then the line over it, both from the screen points
        /// CalculatePoints left in FPoints; PaintGr calls it only when there are at least two
        /// points.
        /// </summary>
        internal void DrawLine(System.Drawing.Graphics Gr)
        {
            int I;
            int III;
            int Idx;
            uint Rgn;
            TRtPenEventArgs pa = default;
            TRtBrushEventArgs ba = default;
            float ASTART;
            System.Drawing.PointF[] Polly = new PointF[5];
            System.Drawing.PointF[] lPoints;
            if (this.FAreaSettings.Visible)
            {
                if (this.mGetBrush != null)
                {
                    // The baseline is the pixel of the Y axis start when that start is above zero,
                    // otherwise the pixel of zero moved half a pixel up; the two lower corners of
                    // every quadrilateral share it.
                    if (this.FYAxis.Start > 0)
                        ASTART = this.FYAxis.NumberToWorld(this.FYAxis.Start);
                    else
                        ASTART = (float)(this.FYAxis.NumberToWorld(0) - 0.5);
                    Polly[2].Y = ASTART;
                    Polly[3].Y = ASTART;
                    // ba is filled once before the loop, so the Brush and Visible a callback
                    // leaves behind are what the next callback call receives.
                    ba.Brush = this.FBrush;
                    ba.Visible = this.FAreaSettings.Visible;
                    for (I = 0; I <= this.FPointCount - 2; ++I)
                    {
                        // A function series has no stored values behind its points, so the X value
                        // is read back from the pixel position, Y is computed by GetY, and Index
                        // is -1.
                        if (this is RtFunctionSeries.TRtFunctionSeries)
                        {
                            ba.Index = -1;
                            ba.X = this.FXAxis.WorldToNumber(this.FPoints.Values[I].X);
                            ba.Y = this.GetY(ba.X);
                        }
                        else
                        {
                            // For data series, FPointIndex leads back to the data index and the
                            // callback gets the transformed values at that index.
                            Idx = this.FPointIndex.Values[I];
                            ba.Index = Idx;
                            ba.X = this.TransformX((double)this.FXData[Idx], Idx);
                            ba.Y = this.TransformY((double)this.FYData[Idx], Idx);
                        }
                        this.mGetBrush((object)this, ref ba);
                        if (ba.Visible)
                        {
                            // The right edge is pushed half a pixel to the right, so neighbouring
                            // quadrilaterals overlap and leave no gap; Polly[4] repeats the first
                            // corner to close the shape.
                            Polly[0] = this.FPoints.Values[I];
                            Polly[1].X = (float)(this.FPoints.Values[I + 1].X + 0.5);
                            Polly[1].Y = this.FPoints.Values[I + 1].Y;
                            Polly[2].X = (float)(this.FPoints.Values[I + 1].X + 0.5);
                            Polly[3].X = this.FPoints.Values[I].X;
                            Polly[4] = this.FPoints.Values[I];
                            Gr.FillPolygon(ba.Brush, Polly);
                        }
                    }
                }
                else
                {
                    // Without a callback, one polygon is filled from the first FAreaPointCount
                    // entries: the line points plus the band or baseline points AddBandPoints
                    // appended.
                    lPoints = new System.Drawing.PointF[this.FAreaPointCount];
                    Array.Copy(this.FPoints.Values, lPoints, this.FAreaPointCount);
                    Gr.FillPolygon(this.FBrush, lPoints);
                }
            }
            if (this.FLineSettings.Visible)
            {
                // With a pen callback, each segment is drawn separately so the callback can change
                // its pen or hide it; pa is set up once before the loop in the same way as ba.
                if (this.mGetPen != null)
                {
                    pa.Pen = this.FPen;
                    pa.Visible = this.FLineSettings.Visible;
                    for (I = 0; I <= this.FPointCount - 2; ++I)
                    {
                        if (this is RtFunctionSeries.TRtFunctionSeries)
                        {
                            pa.Index = -1;
                            pa.X = this.FXAxis.WorldToNumber(this.FPoints.Values[I].X);
                            pa.Y = this.GetY(pa.X);
                        }
                        else
                        {
                            Idx = this.FPointIndex.Values[I];
                            pa.Index = Idx;
                            pa.X = this.TransformX((double)this.FXData[Idx], Idx);
                            pa.Y = this.TransformY((double)this.FYData[Idx], Idx);
                        }
                        this.mGetPen((object)this, ref pa);
                        if (pa.Visible)
                            Gr.DrawLine(pa.Pen, this.FPoints.Values[I], this.FPoints.Values[I + 1]);
                    }
                }
                else
                {
                    // The canvas path draws the whole polyline through the graph's VCL canvas
                    // instead of GDI+ when CanDoCanvasDraw allows it.
                    if (this.CanDoCanvasDraw())
                    {
                        // III shifts every x coordinate left by a positive clip left edge; with
                        // FLastClip.Left 200 a point at x 250 is drawn at 50.
                        if (this.FGraph.FLastClip.Left > 0)
                            III = -this.FGraph.FLastClip.Left;
                        else
                            III = 0;
                        // The canvas pen copies colour, width rounded to whole pixels, and dash
                        // style from the line settings.
                        this.FGraph.Canvas.Pen.Color = RtGDI.Units.RtGDI.ARGBToTColor(this.Line.Color);
                        this.FGraph.Canvas.Pen.Width = (int)Math.Round((double)this.Line.Width);
                        this.FGraph.Canvas.Pen.Style = (Borland.Vcl.TPenStyle)((int)(byte)this.Line.DashStyle);
                        // A rectangular region matching the drawing area, shifted by III, is
                        // selected into the canvas so the polyline cannot paint outside the plot.
                        Rgn = Borland.Vcl.Units.Windows.CreateRectRgn(III + (int)Math.Round((double)this.FGraph.FDrawingArea.X), (int)Math.Round((double)this.FGraph.FDrawingArea.Y), III + (int)Math.Round((double)(this.FGraph.FDrawingArea.X + this.FGraph.FDrawingArea.Width)), (int)Math.Round((double)(this.FGraph.FDrawingArea.Y + this.FGraph.FDrawingArea.Height)));
                        Borland.Vcl.Units.Windows.ExtSelectClipRgn(this.FGraph.Canvas.Handle, Rgn, 1);
                        Borland.Vcl.Units.Windows.SetMiterLimit(this.FGraph.Canvas.Handle, 0.0f, IntPtr.Zero);
                        this.FGraph.Canvas.MoveTo(III + (int)Math.Round((double)this.FPoints.Values[0].X), (int)Math.Round((double)this.FPoints.Values[0].Y));
                        // Each point is rounded to whole pixels; the clip is cleared and the
                        // region deleted after the last LineTo, so the canvas is left without the
                        // temporary clip.
                        for (I = 1; I <= this.FPointCount - 1; ++I)
                            this.FGraph.Canvas.LineTo(III + (int)Math.Round((double)this.FPoints.Values[I].X), (int)Math.Round((double)this.FPoints.Values[I].Y));
                        Borland.Vcl.Units.Windows.SelectClipRgn(this.FGraph.Canvas.Handle, 0u);
                        Borland.Vcl.Units.Windows.DeleteObject(Rgn);
                    }
                    else
                    {
                        // GDI+ fallback draws the first FPointCount points as one polyline with
                        // the series pen.
                        lPoints = new System.Drawing.PointF[this.FPointCount];
                        Array.Copy(this.FPoints.Values, lPoints, this.FPointCount);
                        Gr.DrawLines(this.FPen, lPoints);
                    }
                }
            }
        }
        /// <summary>
        /// Reader and writer procedures used by DefineProperties to stream the Layer value.
        /// </summary>
        internal void LoadLayer(Borland.Vcl.TReader Reader)
        {
            this.FLayer = Reader.ReadInteger();
        }
        internal void StoreLayer(Borland.Vcl.TWriter Writer)
        {
            Writer.WriteInteger(this.FLayer);
        }
        /// <summary>
        /// A series cannot merge its legend entry with itself, so Value equal to this becomes null;
        /// the legends are rebuilt only on a real change.
        /// </summary>
        internal void SetMergeLegendItemWith(RtSeries.TRtSeries Value)
        {
            if (object.Equals(Value, this))
                Value = null;
            if (!(object.Equals(this.FMergeLegendItemWith, Value)))
            {
                this.FMergeLegendItemWith = Value;
                if (this.FGraph != null)
                    this.FGraph.LegendsModified();
            }
        }
        /// <summary>
        /// A series cannot close its band on itself; a change rebuilds the screen points because
        /// the fill polygon depends on the band series.
        /// </summary>
        internal void SetDrawBandTo(RtSeries.TRtLineSeries Value)
        {
            if (object.Equals(Value, this))
                Value = null;
            if (!(object.Equals(this.FDrawBandTo, Value)))
            {
                this.FDrawBandTo = Value;
                this.PointsModified();
            }
        }
        /// <summary>
        /// The undo stack is shared with the line, area and symbol settings objects so their own
        /// changes are recorded on the same stack; the free notification lets Notification clear it
        /// when the stack goes away.
        /// </summary>
        protected internal virtual void SetUndoStack(RtUndoStack.TRtUndoStack Value)
        {
            if (!(object.Equals(Value, this.FUndoStack)))
            {
                this.FUndoStack = Value;
                if (Value != null)
                    Value.FreeNotification(this);
                this.FLineSettings.UndoStack = this.FUndoStack;
                this.FAreaSettings.UndoStack = this.FUndoStack;
                this.FPointSymbolSettings.UndoStack = this.FUndoStack;
            }
        }
        /// <summary>
        /// Assigns a new X axis to this series and breaks the connection to the old X axis.
        /// Descendants that override it must call the inherited method.
        /// </summary>
        protected internal virtual void SetXAxis(RtAxis.TRtAxis Value)
        {
            if (!(object.Equals(Value, this.FXAxis)))
            {
                // Child series record no undo entry for an X axis change; every other series does.
                if (this.FUndoStack != null && !(this is RtFFT.TRtChildSeries))
                    this.FUndoStack.PushProperty(this, ((string)(RtLocalize.Units.RtLocalize.sSeriesXAxis)), "XAxis");
                // The old axis is left alone when it is being destroyed or has no related-series
                // list.
                if (this.FXAxis != null && ((int)Borland.Vcl.TComponentHelper.get_ComponentState(this.FXAxis) & StateDestroying) == 0 && this.FXAxis.FRelatedSeries != null)
                    this.FXAxis.FRelatedSeries.Remove(this);
                this.FXAxis = Value;
                if (Value != null)
                    ((Borland.Vcl.TControl)Value).FreeNotification(this);
                this.TestAllAssigned();
            }
        }
        /// <summary>
        /// Assigns a new Y axis to this series and breaks the connection to the old Y axis.
        /// Descendants that override it must call the inherited method.
        /// </summary>
        protected internal virtual void SetYAxis(RtAxis.TRtAxis Value)
        {
            if (!(object.Equals(Value, this.FYAxis)))
            {
                // Unlike SetXAxis, the Y axis change is recorded for every series, child series
                // included.
                if (this.FUndoStack != null)
                    this.FUndoStack.PushProperty(this, ((string)(RtLocalize.Units.RtLocalize.sSeriesYAxis)), "YAxis");
                if (this.FYAxis != null && ((int)Borland.Vcl.TComponentHelper.get_ComponentState(this.FYAxis) & StateDestroying) == 0 && this.FYAxis.FRelatedSeries != null)
                    this.FYAxis.FRelatedSeries.Remove(this);
                this.FYAxis = Value;
                if (Value != null)
                    ((Borland.Vcl.TControl)Value).FreeNotification(this);
                this.TestAllAssigned();
            }
        }
        /// <summary>
        /// Adds the band points to FPoints.
        /// </summary>
        protected internal void AddBandPoints()
        {
            System.Drawing.PointF PP;
            float SBOT;
            // Setting Count to FPointCount drops the closing points added by the previous call, so
            // they never pile up.
            this.FPoints.Count = this.FPointCount;
            if (this.FDrawBandTo != null && this.FDrawBandTo.Count > 0)
            {
                // Having a band series forces the area on, because the band is drawn as the area
                // between the two lines.
                this.FAreaSettings.Visible = true;
                // The band series' points must be current before they are copied, so it is
                // recalculated first when its points are stale.
                if (this.FDrawBandTo.FRecalculatePoints)
                    this.FDrawBandTo.CalculatePoints();
                // the points of the band series are appended in reverse order
                for (int arI = this.FDrawBandTo.FPointCount - 1; arI >= 0; --arI)
                {
                    PP = this.FDrawBandTo.FPoints.Values[arI];
                    this.FPoints.Add(PP);
                }
                // Example: 40 points of this series and 35 of the band give a 75-point polygon
                // that runs along this line and back along the band.
                this.FAreaPointCount = this.FPointCount + this.FDrawBandTo.FPointCount;
            }
            else
            {
                // Without a band, the area drops to the pixel of the Y axis start when that start
                // is above zero, otherwise to the pixel of zero, each moved half a pixel up.
                if (this.FYAxis.Start > 0)
                    SBOT = (float)(this.FYAxis.NumberToWorld(this.FYAxis.Start) - 0.5);
                else
                    SBOT = (float)(this.FYAxis.NumberToWorld(0) - 0.5);
                // The last point and then the first point are copied at baseline height. Example:
                // points (10,50), (20,40), (30,45) with baseline 100 get (30,100) and (10,100)
                // appended, and FAreaPointCount becomes 5.
                PP = this.FPoints.Values[this.FPointCount - 1];
                PP.Y = SBOT;
                this.FPoints.Add(PP);
                PP = this.FPoints.Values[0];
                PP.Y = SBOT;
                this.FPoints.Add(PP);
                this.FAreaPointCount = this.FPointCount + 2;
            }
        }
        /// <summary>
        /// Updates the positions of markers snapped to values of this series.
        /// Markers whose snapped index has no values are hidden.
        /// </summary>
        protected internal void CheckLinkedMarkers()
        {
            // Every graph control is looked at; only movable markers that snap to values of this
            // series with a non-negative index are moved.
            if (this.FGraph != null)
            {
                int I;
                for (I = 0; I <= this.FGraph.ControlCount - 1; ++I)
                {
                    if (this.FGraph.get_Controls(I) is RtMarkers.TRtMovable)
                    {
                        RtMarkers.TRtMovable rtm = (RtMarkers.TRtMovable)((this.FGraph.get_Controls(I)));
                        if ((rtm.SnapToSeriesValues) && (object.ReferenceEquals(rtm.SnappedSeries, this)) && (rtm.SnappedIdx >= 0))
                        {
                            // Index beyond the current count, or an outlier at that index, hides
                            // the marker instead of moving it.
                            if (rtm.SnappedIdx < this.FCount)
                            {
                                if (this.HasValuesAt(rtm.SnappedIdx))
                                {
                                    this.FGraph.get_Controls(I).Visible = true;
                                    // The marker type decides which coordinates follow the data:
                                    // label markers and cross hairs take X and Y, horizontal
                                    // markers only Y, vertical markers only X, and any other
                                    // movable marker is only shown.
                                    if (this.FGraph.get_Controls(I) is RtMarkers.TRtLabelWithArrowMarker)
                                    {
                                        RtMarkers.TRtLabelWithArrowMarker rml = (RtMarkers.TRtLabelWithArrowMarker)((this.FGraph.get_Controls(I)));
                                        rml.X = TransformX(this.XData[rml.SnappedIdx], rml.SnappedIdx);
                                        rml.Y = TransformY(this.YData[rml.SnappedIdx], rml.SnappedIdx);
                                    }
                                    else
                                    {
                                        if (this.FGraph.get_Controls(I) is RtMarkers.TRtCrossHair)
                                        {
                                            RtMarkers.TRtCrossHair rml = (RtMarkers.TRtCrossHair)((this.FGraph.get_Controls(I)));
                                            rml.X = TransformX(this.XData[rml.SnappedIdx], rml.SnappedIdx);
                                            rml.Y = TransformY(this.YData[rml.SnappedIdx], rml.SnappedIdx);
                                        }
                                        else
                                        {
                                            if (this.FGraph.get_Controls(I) is RtMarkers.TRtHorizontalMarker)
                                            {
                                                RtMarkers.TRtHorizontalMarker rml = (RtMarkers.TRtHorizontalMarker)((this.FGraph.get_Controls(I)));
                                                rml.Y = TransformY(this.YData[rml.SnappedIdx], rml.SnappedIdx);
                                            }
                                            else
                                            {
                                                if (this.FGraph.get_Controls(I) is RtMarkers.TRtVerticalMarker)
                                                {
                                                    RtMarkers.TRtVerticalMarker rml = (RtMarkers.TRtVerticalMarker)((this.FGraph.get_Controls(I)));
                                                    rml.X = TransformX(this.XData[rml.SnappedIdx], rml.SnappedIdx);
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                    this.FGraph.get_Controls(I).Visible = false;
                            }
                            else
                                this.FGraph.get_Controls(I).Visible = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns a point with transformed (if necessary) X and Y values for the
        ///given index.
        /// </summary>
        protected internal System.Drawing.PointF GetCalcPoint(int Idx)
        {
            System.Drawing.PointF Result = default;
            // Each value is transformed first and then mapped to pixels by its axis.
            Result.X = this.FXAxis.NumberToWorld(this.TransformX(this.FXData[Idx], Idx));
            Result.Y = this.FYAxis.NumberToWorld(this.TransformY(this.FYData[Idx], Idx));
            return Result;
        }
        /// <summary>
        /// Gives back the idx-Range we have to precalculate points for
        /// </summary>
        protected internal void GetCalcPointsStartStop(ref int AStart, ref int AStop)
        {
            // With no values the range is 0..0.
            if (this.FCount == 0)
            {
                AStart = 0;
                AStop = 0;
            }
            else
            {
                // Starting at FLastPointsCount makes the calculation incremental: only values
                // added since the last point calculation are converted.
                AStart = this.FLastPointsCount;
                AStop = this.FCount - 1;
                // With ascending X and more than 20 values, values outside the X axis range are
                // skipped, keeping one value on each side so the line still enters and leaves the
                // plot. Example: X = 0..99 and an axis from 10 to 20 give AStart 9 and AStop 21.
                if (this.FXData.OnlyAscending && AStop - AStart > 20)
                {
                    while ((AStart + 1 < AStop) && (this.TransformX(this.FXData[AStart + 1], AStart + 1) < this.FXAxis.Start))
                        ++AStart;
                    while ((AStop - 1 > AStart) && (this.TransformX(this.FXData[AStop - 1], AStop - 1) > this.FXAxis.Stop))
                        --AStop;
                }
                // Keeps AStart no greater than AStop when the range was empty.
                if (AStart > AStop)
                    AStart = AStop;
                // Moves both ends inward past outliers; these loops rely on at least one value
                // without outliers in the range.
                while (!(this.HasValuesAt(AStart)))
                    ++AStart;
                while (!(this.HasValuesAt(AStop)))
                    --AStop;
            }
        }
        /// <summary>
        /// Don't change CaptionSet when initializing
        /// </summary>
        protected internal virtual void SetName([System.Runtime.InteropServices.In] [TComponentNameAttribute()] string NewName)
        {
            // At design time, until a caption has been set explicitly, the caption follows the
            // name; the Caption setter sets FCaptionSet, so it is cleared again here.
            if ((((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & StateDesigning) != 0) && !(this.FCaptionSet))
            {
                this.Caption = NewName;
                this.FCaptionSet = false;
            }
            Borland.Vcl.TComponentHelper.SetName(this, NewName);
            // Variables that refer to the series by name are updated after the rename.
            RtParseFkt.Units.RtParseFkt.UpdateVariablesObjects(this.FObjectsToUpdate);
        }
        /// <summary>
        /// Returns an empty string if Ref is a TRtIndexer, otherwise the
        ///component reference of Ref.
        /// </summary>
        protected internal string DataRef(RtVectors.TRtCustomDoubleVector Ref)
        {
            string Result = default;
            // The indexer is internal to the series, so persisted formats write an empty reference
            // for it instead of a component name.
            if (Ref is RtVectors.TRtIndexer)
                Result = "";
            else
                Result = RtIO.Units.RtIO.GetComponentRef(Ref);
            return Result;
        }
        protected internal virtual int GetCount()
        {
            int Result = 0;
            // The count is the shorter of the two vectors: 10 X values and 7 Y values give 7.
            // Either vector missing gives 0.
            if (this.FXData != null && this.FYData != null)
            {
                Result = this.FXData.Count;
                if (this.FYData.Count < Result)
                    Result = this.FYData.Count;
            }
            // Side effect: FMinCount is updated here because GetCount is called at the start of
            // every range calculation.
            if (this.FPointSymbolSettings.Visible)
                this.FMinCount = 1;
            else
                this.FMinCount = 2;
            return Result;
        }
        protected internal void DeRegisterVariables()
        {
            // Removes every entry this series owns from the three global parser lists; Dispose
            // calls it so no getter points at a freed series.
            RtParseFkt.Units.RtParseFkt.RemoveFromVariablesList(this, ref RtParseFkt.Units.RtParseFkt.GlobalVariableList);
            RtParseFkt.Units.RtParseFkt.RemoveFromStringList(this, ref RtParseFkt.Units.RtParseFkt.GlobalStringList);
            RtParseFkt.Units.RtParseFkt.RemoveFromArrayList(this, ref RtParseFkt.Units.RtParseFkt.GlobalArrayList);
        }
        protected internal void SwapDataVecs()
        {
            RtVectors.TRtCustomDoubleVector HlpVec = default;
            TRtValueTransformation HlpTrans = default;
            // Swaps the vectors and their transformations together so each transformation stays
            // with its values.
            HlpVec = this.FXData;
            this.FXData = this.FYData;
            this.FYData = HlpVec;
            // If the indexer moved with the swap, its RefVector is pointed at the real vector that
            // is now on the other side.
            if (object.Equals(this.FXData, this.FIndexer))
                this.FIndexer.RefVector = this.FYData;
            if (object.Equals(this.FYData, this.FIndexer))
                this.FIndexer.RefVector = this.FXData;
            HlpTrans = this.mXValueTransformation;
            this.mXValueTransformation = this.mYValueTransformation;
            this.mYValueTransformation = HlpTrans;
        }
        protected internal virtual void Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation)
        {
            Borland.Vcl.TComponentHelper.Notification(this, AComponent, Operation);
            // References are cleared only while this series is not itself being destroyed, and
            // only for removals.
            if ((((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & StateDestroying) == 0) && (Operation == TOperation.opRemove))
            {
                this.FObjectsToUpdate.Remove(AComponent);
                // Losing the graph also clears both axes through their properties, which runs undo
                // pushes and TestAllAssigned.
                if (object.Equals(AComponent, this.FGraph))
                {
                    this.FGraph = null;
                    XAxis = null;
                    YAxis = null;
                }
                // Vectors and axes are cleared through their properties so unregistering and
                // TestAllAssigned run, while the legend partner and band series fields are cleared
                // directly.
                if (object.Equals(AComponent, this.FXData))
                    this.XData = null;
                if (object.Equals(AComponent, this.FYData))
                    this.YData = null;
                if (object.Equals(AComponent, this.FXAxis))
                    XAxis = null;
                if (object.Equals(AComponent, this.FYAxis))
                    YAxis = null;
                if (object.Equals(AComponent, this.FMergeLegendItemWith))
                    this.FMergeLegendItemWith = null;
                if (object.Equals(AComponent, FDrawBandTo))
                    this.FDrawBandTo = null;
                // Going through the property also clears the stack from the three settings
                // objects.
                if (object.Equals(AComponent, FUndoStack))
                    this.UndoStack = null;
            }
        }
        /// <summary>
        /// Defines the Layer property for streaming.
        /// </summary>
        protected internal virtual void DefineProperties(Borland.Vcl.TFiler Filer)
        {
            Borland.Vcl.TComponentHelper.DefineProperties(this, Filer);
            // Layer is streamed through its own reader and writer procedures instead of as a
            // published property.
            Filer.DefineProperty("Layer", new Borland.Vcl.TReaderProc(this.LoadLayer), new Borland.Vcl.TWriterProc(this.StoreLayer), true);
        }
        protected internal virtual void WriteToInner(Borland.Vcl.IXMLNode Node)
        {
            Borland.Vcl.IXMLNode Dummy = default;
            Dummy = Node;
            // XML layout: a Name attribute on Node, then Caption, Properties and Links children,
            // the line and area settings, and an optional PointSymbol child; ReadFrom(IXMLNode)
            // reads the same names.
            Dummy.SetAttribute("Name", Borland.Vcl.OleVariantHelper.op_Implicit(RtIO.Units.RtIO.GetComponentRef(this)));
            // Dummy still points at Node here, so Caption becomes a direct child of Node.
            Dummy = Dummy.AddChild("Caption", -1);
            Dummy.SetText(this.FCaption);
            Dummy = Node.AddChild("Properties", -1);
            Dummy.SetAttribute("Visible", Borland.Vcl.OleVariantHelper.op_Implicit(this.FVisible));
            Dummy.SetAttribute("OutliersVisible", Borland.Vcl.OleVariantHelper.op_Implicit(this.FOutliersVisible));
            Dummy.SetAttribute("AutoUpdate", Borland.Vcl.OleVariantHelper.op_Implicit(this.FAutoUpdate));
            Dummy.SetAttribute("IncludeInLegend", Borland.Vcl.OleVariantHelper.op_Implicit(this.FIncludeInLegend));
            Dummy.SetAttribute("Layer", Borland.Vcl.OleVariantHelper.op_Implicit(this.FLayer));
            RtIO.Units.RtIO.ToNode(Node, this.FLineSettings, "Line");
            RtIO.Units.RtIO.ToNode(Node, this.FAreaSettings);
            // Links are written as component references so they can be resolved again on reading;
            // an indexer vector is written as an empty reference.
            Dummy = Node.AddChild("Links", -1);
            Dummy.SetAttribute("XData", Borland.Vcl.OleVariantHelper.op_Implicit(DataRef(this.FXData)));
            Dummy.SetAttribute("YData", Borland.Vcl.OleVariantHelper.op_Implicit(DataRef(this.FYData)));
            Dummy.SetAttribute("XAxis", Borland.Vcl.OleVariantHelper.op_Implicit(RtIO.Units.RtIO.GetComponentRef(this.FXAxis)));
            Dummy.SetAttribute("YAxis", Borland.Vcl.OleVariantHelper.op_Implicit(RtIO.Units.RtIO.GetComponentRef(this.FYAxis)));
            Dummy.SetAttribute("MergeLegendItemWith", Borland.Vcl.OleVariantHelper.op_Implicit(RtIO.Units.RtIO.GetComponentRef(this.FMergeLegendItemWith)));
            Dummy.SetAttribute("DrawBandTo", Borland.Vcl.OleVariantHelper.op_Implicit(RtIO.Units.RtIO.GetComponentRef(this.FDrawBandTo)));
            // Sizes and widths go through DoubleToStr and colours through ARGBToString, the
            // counterparts of the calls ReadFrom(IXMLNode) uses.
            if (this.FDoPointSettingsStorage)
            {
                Dummy = Node.AddChild("PointSymbol", -1);
                Dummy.SetAttribute("Visible", Borland.Vcl.OleVariantHelper.op_Implicit(this.FPointSymbolSettings.Visible));
                Dummy.SetAttribute("Size", Borland.Vcl.OleVariantHelper.op_Implicit(RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FPointSymbolSettings.Size)));
                Dummy.SetAttribute("BorderLineWidth", Borland.Vcl.OleVariantHelper.op_Implicit(RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FPointSymbolSettings.BorderLineWidth)));
                Dummy.SetAttribute("BorderColor", Borland.Vcl.OleVariantHelper.op_Implicit(RtGDI.Units.RtGDI.ARGBToString(this.FPointSymbolSettings.BorderColor, false)));
                Dummy.SetAttribute("FillColor", Borland.Vcl.OleVariantHelper.op_Implicit(RtGDI.Units.RtGDI.ARGBToString(this.FPointSymbolSettings.FillColor, false)));
                Dummy.SetAttribute("Symbol", Borland.Vcl.OleVariantHelper.op_Implicit((byte)(this.FPointSymbolSettings.PointSymbol)));
            }
        }
        /// <summary>
        /// Band series whose reversed points close the fill polygon; the setter rebuilds the screen
        /// points.
        /// </summary>
        protected internal RtSeries.TRtLineSeries DrawBandTo
        {
            get
            {
                TRtLineSeries Result = this.FDrawBandTo;
                return Result;
            }
            set
            {
                this.SetDrawBandTo(value);
            }
        }
        /// <summary>
        /// Synchronized methods lock on the series instance, so getting and setting the delegate
        /// from several threads does not overlap.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal RtSeries.TRtValueTransformation get_XValueTransformation()
        {
            TRtValueTransformation Result = this.mXValueTransformation;
            return Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_XValueTransformation(RtSeries.TRtValueTransformation Value)
        {
            this.SetXValueTransformation(Value);
        }
        /// <summary>
        /// Adding a handler replaces the current one instead of combining delegates, so only one
        /// transformation is active; removing clears it only when the same delegate is passed.
        /// </summary>
        [Browsable(false)]
        protected internal event RtSeries.TRtValueTransformation XValueTransformation
        {
            // Adding goes through SetXValueTransformation, so the ranges are rebuilt.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_XValueTransformation(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.ReferenceEquals(this.get_XValueTransformation(), value))
                    this.set_XValueTransformation(null);
            }
        }
        /// <summary>
        /// Same single-delegate rule as XValueTransformation, for Y values.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal RtSeries.TRtValueTransformation get_YValueTransformation()
        {
            TRtValueTransformation Result = this.mYValueTransformation;
            return Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_YValueTransformation(RtSeries.TRtValueTransformation Value)
        {
            this.SetYValueTransformation(Value);
        }
        [Browsable(false)]
        protected internal event RtSeries.TRtValueTransformation YValueTransformation
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_YValueTransformation(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.ReferenceEquals(this.get_YValueTransformation(), value))
                    this.set_YValueTransformation(null);
            }
        }
        /// <summary>
        /// Pen callback for DrawLine; storing it does not repaint.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal RtSeries.TRtPenEventHandler get_OnGetPen()
        {
            TRtPenEventHandler Result = this.mGetPen;
            return Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnGetPen(RtSeries.TRtPenEventHandler Value)
        {
            this.mGetPen = Value;
        }
        /// <summary>
        /// One pen handler at a time: adding replaces, removing only clears a matching handler.
        /// </summary>
        [Browsable(false)]
        protected internal event RtSeries.TRtPenEventHandler OnGetPen
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnGetPen(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.ReferenceEquals(this.get_OnGetPen(), value))
                    this.set_OnGetPen(null);
            }
        }
        /// <summary>
        /// Brush callback used by DrawLine for per-segment area fills.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal RtSeries.TRtBrushEventHandler get_OnGetBrush()
        {
            TRtBrushEventHandler Result = this.mGetBrush;
            return Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnGetBrush(RtSeries.TRtBrushEventHandler Value)
        {
            this.mGetBrush = Value;
        }
        /// <summary>
        /// One brush handler at a time, same as OnGetPen.
        /// </summary>
        [Browsable(false)]
        protected internal event RtSeries.TRtBrushEventHandler OnGetBrush
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnGetBrush(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.ReferenceEquals(this.get_OnGetBrush(), value))
                    this.set_OnGetBrush(null);
            }
        }
        /// <summary>
        /// The setter hands ownership back to the caller through SetSymbolPen.
        /// </summary>
        protected internal System.Drawing.Pen SymbolBorderPen
        {
            get
            {
                Pen Result = this.FSymbolPen;
                return Result;
            }
            set
            {
                this.SetSymbolPen(value);
            }
        }
        protected internal System.Drawing.Brush SymbolFillBrush
        {
            get
            {
                Brush Result = this.FSymbolBrush;
                return Result;
            }
            set
            {
                this.SetSymbolBrush(value);
            }
        }
        /// <summary>
        /// The setter copies through Assign; the getter returns the object the series keeps for its
        /// whole life.
        /// </summary>
        protected internal RtStyles.TRtPointSymbolSettings PointSymbol
        {
            get
            {
                TRtPointSymbolSettings Result = this.FPointSymbolSettings;
                return Result;
            }
            set
            {
                this.SetPointSymbolSettings(value);
            }
        }
        /// <summary>
        /// Per-symbol callback used by DrawSymbols.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal RtSeries.PointSymbolEventHandler get_OnGetPointSymbol()
        {
            PointSymbolEventHandler Result = this.mPointSymbol;
            return Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnGetPointSymbol(RtSeries.PointSymbolEventHandler Value)
        {
            this.mPointSymbol = Value;
        }
        /// <summary>
        /// One symbol handler at a time; adding replaces the current handler.
        /// </summary>
        [Browsable(false)]
        protected internal event RtSeries.PointSymbolEventHandler OnGetPointSymbol
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnGetPointSymbol(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.ReferenceEquals(this.get_OnGetPointSymbol(), value))
                    this.set_OnGetPointSymbol(null);
            }
        }
        /// <summary>
        /// Frees all markers snapped to this series.
        /// </summary>
        public void ClearLinkedMarkers()
        {
            int I = default;
            if (this.FGraph != null)
            {
                // Iterates from the last control down, so controls not yet visited keep their
                // positions if freeing takes a marker out of the list.
                for (I = this.FGraph.ControlCount - 1; I >= 0; --I)
                {
                    if (this.FGraph.get_Controls(I) is RtMarkers.TRtMovable)
                    {
                        RtMarkers.TRtMovable rtm = (RtMarkers.TRtMovable)((this.FGraph.get_Controls(I)));
                        // Only markers snapped to this series with an index of zero or more are
                        // freed.
                        if ((rtm.SnapToSeriesValues) && (object.ReferenceEquals(rtm.SnappedSeries, this)) && (rtm.SnappedIdx >= 0))
                        {
                            rtm.Free();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Frees the markers snapped to the deleted value Idx and decreases the
        ///snapped index of markers behind it, because those values move one element forward.
        /// </summary>
        public void DeleteLinkedMarkers(int Idx)
        {
            int I = default;
            if (this.FGraph != null)
            {
                // Runs backwards for the same reason as ClearLinkedMarkers.
                for (I = this.FGraph.ControlCount - 1; I >= 0; --I)
                {
                    if (this.FGraph.get_Controls(I) is RtMarkers.TRtMovable)
                    {
                        RtMarkers.TRtMovable rtm = (RtMarkers.TRtMovable)((this.FGraph.get_Controls(I)));
                        if ((rtm.SnapToSeriesValues) && (object.ReferenceEquals(rtm.SnappedSeries, this)) && (rtm.SnappedIdx >= 0))
                        {
                            // Example: markers snapped at 3, 5 and 7 and Idx 5: the marker at 3
                            // stays, the one at 5 is freed and the one at 7 moves to 6.
                            if (rtm.SnappedIdx == Idx)
                                rtm.Free();
                            else
                            {
                                if (rtm.SnappedIdx > Idx)
                                    rtm.SnappedIdx = rtm.SnappedIdx - 1;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Increments the snapped index of all markers snapped at or behind
        ///the inserted value Idx.
        /// </summary>
        public void ValueInsertedLinkedMarkers(int Idx)
        {
            int I = default;
            RtMarkers.TRtMovable rtm = default;
            if (this.FGraph != null)
            {
                // Example: markers at 3, 5 and 7 and a value inserted at 5 become 3, 6 and 8, so
                // each keeps pointing at the same value.
                for (I = 0; I <= this.FGraph.ControlCount - 1; ++I)
                {
                    if (this.FGraph.get_Controls(I) is RtMarkers.TRtMovable)
                    {
                        rtm = (RtMarkers.TRtMovable)((this.FGraph.get_Controls(I)));
                        if ((rtm.SnapToSeriesValues) && (object.ReferenceEquals(rtm.SnappedSeries, this)) && (rtm.SnappedIdx >= 0) && (rtm.SnappedIdx >= Idx))
                        {
                            rtm.SnappedIdx = rtm.SnappedIdx + 1;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Tests for database vector data and updates them
        /// </summary>
        public virtual void CheckDBVectors()
        {
            RtVectors.TRtDoubleVector vec = default;
            // Only plain double vectors can hold database data, and only those flagged DBData are
            // refreshed.
            if (this.FXData != null && this.FXData is RtVectors.TRtDoubleVector)
            {
                vec = (RtVectors.TRtDoubleVector)((this.FXData));
                if (vec.DBData)
                    vec.UpdateDB();
            }
            if (this.FYData != null && this.FYData is RtVectors.TRtDoubleVector)
            {
                vec = (RtVectors.TRtDoubleVector)((this.FYData));
                if (vec.DBData)
                    vec.UpdateDB();
            }
        }
        /// <summary>
        /// Creates the owned helpers; FPen and FBrush stay null until TestVisbleChanged builds them
        /// once a graph is attached, although the series already owns them.
        /// </summary>
        public TRtSeries(System.ComponentModel.Component AOwner)
        {
            string AClassName;
            System.ComponentModel.Component OwnerComponent;
            int I;
            Borland.Vcl.TComponentHelper.Create(this, AOwner);
            this.FObjectsToUpdate = new Borland.Vcl.TList();
            this.FOwnsPen = true;
            this.FOwnsBrush = true;
            // Each settings object calls TestVisbleChanged when it changes, so pens, brushes and
            // ranges follow every style edit.
            this.FLineSettings = new RtStyles.TRtLineSettings(new RtStyles.ModifiedCallback(this.TestVisbleChanged));
            this.FLineSettings.Visible = true;
            this.FAreaSettings = new RtStyles.TRtAreaSettings(new RtStyles.ModifiedCallback(this.TestVisbleChanged));
            // Defaults: line shown, area hidden, point symbols hidden.
            this.FAreaSettings.Visible = false;
            this.FLastVisible = true;
            this.FVisible = true;
            this.FPoints = new RtVectors.TRtPointVector();
            this.FPointIndex = new RtVectors.TRtIntegerVector();
            this.FIndexer = new RtVectors.TRtIndexer(this);
            this.FAutoUpdate = true;
            this.FIncludeInLegend = true;
            // Symbol pen and brush start blue and owned; TestVisbleChanged recolours them from the
            // symbol settings.
            this.FSymbolPen = new Pen(Color.Blue);
            this.FSymbolBrush = new SolidBrush(Color.Blue);
            this.FOwnsSymbolPen = true;
            this.FOwnsSymbolBrush = true;
            this.FPointSymbolSettings = new RtStyles.TRtPointSymbolSettings(new RtStyles.ModifiedCallback(this.TestVisbleChanged));
            this.FPointSymbolSettings.Visible = false;
            this.FLastSymbolSize = this.FPointSymbolSettings.Size;
            // Matches the GetCount rule for hidden symbols until the first count.
            this.FMinCount = 1;
            // caption defaults to a unique name built from the class name without its leading 'T'
            AClassName = TObjectHelper.ClassName(TObjectHelper.ClassType(this));
            // The first character of the class name is dropped and the rest made unique among the
            // owner's components to form the default caption.
            this.FCaption = RtIO.Units.RtIO.UniqueName(AOwner, AClassName.Substring(1));
            // At design time the series attaches to a graph owned by the same owner; the loop does
            // not stop, so with several graphs the last one wins.
            if (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & StateDesigning) != 0 && AOwner != null)
            {
                OwnerComponent = Borland.Vcl.TComponentHelper.get_Owner(this);
                for (I = 0; I <= Borland.Vcl.TComponentHelper.get_ComponentCount(OwnerComponent) - 1; ++I)
                {
                    if (Borland.Vcl.TComponentHelper.get_Components(OwnerComponent, I) is RtGraph2D.TRtGraph2D)
                    {
                        // The base SetDefaultAxis sets the axis fields directly without
                        // TestAllAssigned, so the series is not yet in the graph's series list
                        // here.
                        SetDefaultAxis((RtGraph2D.TRtGraph2D)(Borland.Vcl.TComponentHelper.get_Components(OwnerComponent, I)));
                        this.FGraph = (RtGraph2D.TRtGraph2D)(Borland.Vcl.TComponentHelper.get_Components(OwnerComponent, I));
                    }
                }
            }
            // Registers the Name and Caption getters with the parser; Dispose removes them again
            // through DeRegisterVariables.
            this.RegisterVariables();
        }
        public virtual void Dispose()
        {
            // Parser variables go first, so no getter points at the series while it is being torn
            // down.
            if (!(this.Disposed_))
            {
                this.DeRegisterVariables();
                // Pens and brushes are freed only when owned and present, so outside pens and
                // brushes survive.
                if (this.FOwnsPen && this.FPen != null)
                    TObjectHelper.Free(this.FPen);
                if (this.FOwnsBrush && this.FBrush != null)
                    TObjectHelper.Free(this.FBrush);
                this.FLineSettings.Free();
                this.FAreaSettings.Free();
                this.FObjectsToUpdate.Free();
                this.FPoints.Free();
                this.FPointIndex.Free();
                this.FIndexer.Free();
                if (this.FOwnsSymbolPen)
                    TObjectHelper.Free(this.FSymbolPen);
                if (this.FOwnsSymbolBrush)
                    TObjectHelper.Free(this.FSymbolBrush);
                this.FPointSymbolSettings.Free();
                // The flag is set after base.Dispose, so a second call skips everything.
                base.Dispose();
                this.Disposed_ = true;
            }
        }
        /// <summary>
        /// Tells whether the line may be drawn directly on the canvas: many points,
        ///no image export, no smoothing, opaque color and a thin or solid line.
        /// </summary>
        public bool CanDoCanvasDraw()
        {
            bool Result = default;
            // Example: 150 values, an opaque colour and a width of 2 with a solid line give true;
            // the same line dashed, or 80 values, give false. FCount is used here, not the number
            // of screen points.
            Result = !(this.FGraph.DoingImage) && ((byte)(this.FGraph.SmoothingMode)) == 0 && this.FCount > 100 && RtGDI.Units.RtGDI.GetAlpha(this.Line.Color) == 255 && (this.Line.Width <= 1 || this.Line.DashStyle == System.Drawing.Drawing2D.DashStyle.Solid);
            return Result;
        }
        public virtual void CalculatePoints()
        {
            int paAStart = default;
            int paAStop = default;
            int I;
            int II;
            // Zero means a full rebuild: the arrays are emptied before any point is added.
            if (this.FLastPointsCount == 0)
            {
                this.FPoints.Clear();
                this.FPointIndex.Clear();
                this.FPointCount = 0;
            }
            // With no values the arrays keep their state and FRecalculatePoints stays set.
            if (this.Count != 0)
            {
                this.GetCalcPointsStartStop(ref paAStart, ref paAStop);
                System.Drawing.PointF Pt, NextPt = default, LastPt = default;
                // The first point in range seeds both modes.
                Pt = this.GetCalcPoint(paAStart);
                // With symbols, a point is kept only if it moves more than one pixel in X or Y
                // from the last kept point. Example: (0,0), (0.5,0.8), (1.5,0), (1.6,3) keep
                // (0,0), (1.5,0) and (1.6,3), because (0.5,0.8) is within one pixel in both
                // directions.
                if (this.FPointSymbolSettings.Visible)
                {
                    this.FPoints.Add(Pt);
                    this.FPointCount = this.FPointCount + 1;
                    this.FPointIndex.Add(paAStart);
                    for (I = paAStart + 1; I <= paAStop; ++I)
                    {
                        if (this.HasValuesAt(I))
                        {
                            Pt = this.GetCalcPoint(I);
                            // The test is strict: a point exactly one pixel away in both
                            // directions is dropped.
                            if ((Math.Abs(Pt.X - this.FPoints.Values[this.FPointCount - 1].X) > 1) || (Math.Abs(Pt.Y - this.FPoints.Values[this.FPointCount - 1].Y) > 1))
                            {
                                this.FPointCount = this.FPointCount + 1;
                                this.FPoints.Add(Pt);
                                this.FPointIndex.Add(I);
                            }
                        }
                    }
                }
                else
                {
                    // Without symbols, II is the next slot to fill and Pt is the last point taken;
                    // slots are written through the indexer, starting at slot 0.
                    II = 0;
                    I = paAStart + 1;
                    if (I <= paAStop)
                    {
                        do
                        {
                            if (this.HasValuesAt(I))
                            {
                                // Slot II receives the previous point Pt with the index before I.
                                this.FPoints[II] = Pt;
                                this.FPointIndex[II] = I - 1;
                                NextPt = this.GetCalcPoint(I);
                                // points within one pixel are merged
                                while (I < paAStop && Math.Abs(Pt.X - NextPt.X) < 1 && Math.Abs(Pt.Y - NextPt.Y) < 1)
                                {
                                    // Slot II+1 is a provisional entry, overwritten as long as the
                                    // following points stay within one pixel of Pt; only the last
                                    // one of the run remains.
                                    this.FPoints[II + 1] = NextPt;
                                    this.FPointIndex[II + 1] = I;
                                    ++I;
                                    while (!(this.HasValuesAt(I)))
                                        ++I;
                                    NextPt = this.GetCalcPoint(I);
                                }
                                // vertical runs in the same pixel column are reduced to their extreme point
                                if (I < paAStop - 1 && Math.Abs(Pt.X - NextPt.X) < 1)
                                {
                                    // LastPt looks one value ahead to see whether the run in this
                                    // pixel column keeps going the same way.
                                    LastPt = this.GetCalcPoint((I + 1));
                                    // Going down the screen the run continues while Y does not
                                    // decrease, going up while it does not increase, and either
                                    // way only within one pixel of Pt's column. Example: Pt
                                    // (10,10), then (10.2,20), (10.4,30), (10.6,25): the run stops
                                    // before 25, so the column reduces to the step from Pt to
                                    // (10.4,30).
                                    if (Pt.Y < NextPt.Y)
                                    {
                                        while (I < paAStop - 1 && NextPt.Y <= LastPt.Y && Math.Abs(Pt.X - LastPt.X) < 1)
                                        {
                                            NextPt = LastPt;
                                            this.FPoints[II + 1] = LastPt;
                                            this.FPointIndex[II + 1] = I;
                                            ++I;
                                            // Outliers ahead are skipped before the next
                                            // look-ahead point is taken.
                                            while (!(this.HasValuesAt(I + 1)))
                                                ++I;
                                            LastPt = this.GetCalcPoint((I + 1));
                                        }
                                    }
                                    else
                                    {
                                        while (I < paAStop - 1 && NextPt.Y >= LastPt.Y && Math.Abs(Pt.X - LastPt.X) < 1)
                                        {
                                            NextPt = LastPt;
                                            this.FPoints[II + 1] = LastPt;
                                            this.FPointIndex[II + 1] = I;
                                            ++I;
                                            while (!(this.HasValuesAt(I + 1)))
                                                ++I;
                                            LastPt = this.GetCalcPoint((I + 1));
                                        }
                                    }
                                }
                                // The last point of the run becomes the start of the next segment.
                                Pt = NextPt;
                                ++II;
                                ++I;
                            }
                            else
                                ++I;
                        }
                        while (I <= paAStop);
                    }
                    // After the loop, the final Pt closes the line and FPointCount counts the
                    // filled slots.
                    this.FPoints[II] = Pt;
                    this.FPointIndex[II] = I - 1;
                    this.FPointCount = II + 1;
                }
                // Everything up to FCount has been converted, so the next incremental call starts
                // after it.
                this.FLastPointsCount = this.FCount;
                // Closing points are appended even when the area is hidden, so FAreaPointCount
                // always matches the current line.
                this.AddBandPoints();
                this.FRecalculatePoints = false;
            }
        }
        /// <summary>
        /// Updates pens, brushes and ranges after a visual property of the series
        ///has changed.
        /// </summary>
        public virtual void TestVisbleChanged()
        {
            // Nothing happens without a graph, because the pens and brushes are built for the
            // graph's drawing area.
            if (this.FGraph != null)
            {
                if (this.FPointSymbolSettings.Visible)
                {
                    // The symbol brush is recoloured only when it is a solid brush; other brushes
                    // given from outside are left unchanged.
                    this.FSymbolPen.Color = Color.FromArgb(this.FPointSymbolSettings.BorderColor);
                    this.FSymbolPen.Width = this.FPointSymbolSettings.BorderLineWidth;
                    if (this.FSymbolBrush is SolidBrush)
                        (this.FSymbolBrush as SolidBrush).Color = Color.FromArgb(this.FPointSymbolSettings.FillColor);
                    // A changed symbol size changes the legend entry height, so the legends are
                    // rebuilt as well.
                    if (this.FPointSymbolSettings.Size != this.FLastSymbolSize)
                    {
                        this.FLastSymbolSize = this.FPointSymbolSettings.Size;
                        this.Invalidate();
                        if (this.FGraph != null)
                            this.FGraph.LegendsModified();
                    }
                }
                // Owned pen and brush are freed before new ones are built; the ownership flags are
                // left as they are.
                if (this.FOwnsPen && this.FPen != null)
                    TObjectHelper.Free(this.FPen);
                if (this.FOwnsBrush && this.FBrush != null)
                    TObjectHelper.Free(this.FBrush);
                this.FPen = this.FLineSettings.GetPen(this.FGraph.FDrawingArea, 0.0f);
                this.FBrush = this.FAreaSettings.GetBrush(this.FGraph.FDrawingArea);
                this.Invalidate();
                // Axes are told to recompute their ranges only when the overall visibility flips,
                // since hidden series take no part in them.
                if (this.SeriesVisible() != this.FLastVisible)
                {
                    this.FLastVisible = this.SeriesVisible();
                    if (this.FXAxis != null)
                        this.FXAxis.RangeModified();
                    if (this.FYAxis != null)
                        this.FYAxis.RangeModified();
                }
            }
        }
        public virtual int GetItemHeight()
        {
            // Height of the legend entry in pixels. Example: a line of width 2 with the area shown
            // gives 8; symbols of size 10 then raise it to 12.
            int Result = 0;
            if (this.Line.Visible)
                Result = (int)Math.Round((double)this.Line.Width);
            if (this.Area.Visible)
                Result = Result + 6;
            if (this.PointSymbol.Visible && this.PointSymbol.Size + 2.0 > Result)
                Result = (int)Math.Round(this.PointSymbol.Size + 2.0);
            return Result;
        }
        [return: RtRichLabel.TRtRichCaption]
        public string ToString()
        {
            string Result = default;
            // Falls back to the component name when the caption is null or empty.
            if (this.FCaption != null && this.FCaption.Length != 0)
                Result = this.FCaption;
            else
                Result = Borland.Vcl.TComponentHelper.GetName(this);
            return Result;
        }
        /// <summary>
        /// Returns if the series has values at the idx-position.
        /// Outliers have no values unless OutliersVisible is set.
        /// </summary>
        public virtual bool HasValuesAt(int Idx)
        {
            bool Result = default;
            // With outliers visible every index counts; the index itself is not range-checked
            // here.
            if (FOutliersVisible)
                Result = true;
            else
            {
                if (this.FXData.IsOutlier(Idx) || this.FYData.IsOutlier(Idx))
                    Result = false;
                else
                    Result = true;
            }
            return Result;
        }
        /// <summary>
        /// Returns the Y value at the given X location by linear interpolation
        ///between the neighbouring values.
        /// </summary>
        public virtual double GetY(double AtX)
        {
            double Result = 0.0d;
            // No values give 0, and a single value returns YData[0] whatever AtX is.
            if (this.FCount > 0)
            {
                if (this.FCount == 1)
                    Result = this.FYData[0];
                else
                {
                    int H, K;
                    H = -1;
                    // Ascending X: H is the first valid index above AtX, or the last valid index
                    // when there is none, and K is the valid index before H. Example: X 0, 10, 20
                    // and Y 0, 100, 50 at AtX 15 give H 2 and K 1, so Y is 100 + 5 * (50 - 100) /
                    // 10 = 75.
                    if (this.FXData.OnlyAscending)
                    {
                        for (int J = 1; J <= this.FCount - 1; ++J)
                        {
                            if ((this.HasValuesAt(J)) && (this.FXData[J] > AtX))
                            {
                                H = J;
                                break;
                            }
                        }
                        // Beyond the last X the last two valid values extrapolate: at AtX 25 the
                        // same data give 100 + 15 * (-50) / 10 = 25.
                        if (H < 0)
                        {
                            H = this.FCount - 1;
                            while (H > 0 && !(this.HasValuesAt(H)))
                                --H;
                        }
                        K = H - 1;
                        while (K > 0 && !(this.HasValuesAt(K)))
                            --K;
                    }
                    else
                    {
                        // Unsorted X: H walks forward from the first valid value while X is below
                        // AtX, and K walks back from the last valid value while X is above AtX.
                        // Example: X 0, 10, 20 at AtX 10 gives H 1 and K 1.
                        H = 0;
                        while (H < this.FCount - 1 && !(this.HasValuesAt(H)))
                            ++H;
                        while (H < this.FCount - 1 && this.HasValuesAt(H) && this.FXData[H] < AtX)
                            ++H;
                        K = this.FCount - 1;
                        while (K > 0 && !(this.HasValuesAt(K)))
                            --K;
                        while (K > 0 && (this.HasValuesAt(K) && this.FXData[K] > AtX))
                            --K;
                    }
                    // Equal H and K means AtX hits a value exactly, and that value is returned
                    // unchanged.
                    if (H == K)
                    {
                        while (H > 0 && !(this.HasValuesAt(H)))
                            --H;
                    }
                    Result = this.Interpolate(AtX, H, K);
                }
            }
            return Result;
        }
        private double Interpolate(double AtX, int One, int Two)
        {
            double Result;
            // Linear interpolation through points One and Two; it also extrapolates when AtX lies
            // outside them. Two different indices with equal X divide by zero, which in double
            // arithmetic gives an infinite or NaN result rather than an exception.
            if (One == Two)
                Result = this.FYData[One];
            else
                Result = this.FYData[One] + (AtX - this.FXData[One]) * (this.FYData[Two] - this.FYData[One]) / (this.FXData[Two] - this.FXData[One]);
            return Result;
        }
        /// <summary>
        /// Finds the nearest point in unscrolled widget coords.
        /// Only points inside the drawing area are used.
        /// Found becomes true if any point was found.
        /// </summary>
        public TRtNearestPointResult NearestPoint(Borland.Vcl.TPoint FromPosition)
        {
            int I;
            float A;
            double DX, DY;
            TRtNearestPointResult AL_ = default;
            AL_.Found = false;
            AL_.Distance = Borland.Vcl.Units.Math.MaxSingle;
            AL_.Index = -1;
            // Stale screen points would point at old data, so nothing is searched until they are
            // recalculated.
            if (!this.FRecalculatePoints)
            {
                for (I = 0; I <= this.FPointCount - 1; ++I)
                {
                    // Points outside the drawing area, such as the one kept on each side by
                    // GetCalcPointsStartStop, cannot be picked.
                    if (this.FPoints.Values[I].X <= this.FGraph.FDrawingArea.Width + this.FGraph.FDrawingArea.X && this.FPoints.Values[I].X >= this.FGraph.FDrawingArea.X && this.FPoints.Values[I].Y <= this.FGraph.FDrawingArea.Height + this.FGraph.FDrawingArea.Y && this.FPoints.Values[I].Y >= this.FGraph.FDrawingArea.Y)
                    {
                        DX = (double)this.FPoints.Values[I].X - FromPosition.X;
                        DY = (double)this.FPoints.Values[I].Y - FromPosition.Y;
                        // Euclidean distance in pixels: a point at (3,4) is 5 away from (0,0). The
                        // strict comparison keeps the first of several equally near points.
                        A = (float)Math.Sqrt(DX * DX + DY * DY);
                        if (A < AL_.Distance)
                        {
                            AL_.Found = true;
                            AL_.Distance = A;
                            // Function series have no data index, so X is read back from the pixel
                            // and Y is computed by GetY.
                            if (this is RtFunctionSeries.TRtFunctionSeries)
                            {
                                AL_.Index = -1;
                                AL_.X = this.XAxis.WorldToNumber(this.FPoints.Values[I].X);
                                AL_.Y = this.GetY(AL_.X);
                            }
                            else
                            {
                                AL_.Index = this.FPointIndex.Values[I];
                                AL_.X = this.TransformX(this.XData[AL_.Index], AL_.Index);
                                AL_.Y = this.TransformY(this.YData[AL_.Index], AL_.Index);
                            }
                            AL_.ThePoint.X = this.FPoints.Values[I].X;
                            AL_.ThePoint.Y = this.FPoints.Values[I].Y;
                        }
                    }
                }
            }
            return AL_;
        }
        /// <summary>
        /// Finds the point with the nearest X position in unscrolled widget coords.
        /// Only points inside the horizontal range of the drawing area are used.
        /// </summary>
        public TRtNearestPointResult NearestX(int FromX)
        {
            int I;
            float A;
            TRtNearestPointResult AL_ = default;
            AL_.Found = false;
            AL_.Distance = Borland.Vcl.Units.Math.MaxSingle;
            AL_.Index = -1;
            if (!this.FRecalculatePoints)
            {
                for (I = 0; I <= this.FPointCount - 1; ++I)
                {
                    // Only the horizontal distance counts; Y may lie anywhere.
                    if (this.FPoints.Values[I].X <= this.FGraph.FDrawingArea.Width + this.FGraph.FDrawingArea.X && this.FPoints.Values[I].X >= this.FGraph.FDrawingArea.X)
                    {
                        A = (float)Math.Abs((double)this.FPoints.Values[I].X - FromX);
                        if (A < AL_.Distance)
                        {
                            AL_.Found = true;
                            AL_.Distance = A;
                            if (this is RtFunctionSeries.TRtFunctionSeries)
                            {
                                AL_.Index = -1;
                                AL_.X = this.XAxis.WorldToNumber(this.FPoints.Values[I].X);
                                AL_.Y = this.GetY(AL_.X);
                            }
                            else
                            {
                                AL_.Index = this.FPointIndex.Values[I];
                                AL_.X = this.TransformX(this.XData[AL_.Index], AL_.Index);
                                AL_.Y = this.TransformY(this.YData[AL_.Index], AL_.Index);
                            }
                            AL_.ThePoint.X = this.FPoints.Values[I].X;
                            AL_.ThePoint.Y = this.FPoints.Values[I].Y;
                        }
                    }
                }
            }
            return AL_;
        }
        /// <summary>
        /// Finds the point with the nearest Y position in unscrolled widget coords.
        /// Only points inside the vertical range of the drawing area are used.
        /// </summary>
        public TRtNearestPointResult NearestY(int FromY)
        {
            int I;
            float A;
            TRtNearestPointResult AL_ = default;
            AL_.Found = false;
            AL_.Distance = Borland.Vcl.Units.Math.MaxSingle;
            AL_.Index = -1;
            if (!this.FRecalculatePoints)
            {
                for (I = 0; I <= this.FPointCount - 1; ++I)
                {
                    // Only the vertical distance counts; X may lie anywhere.
                    if (this.FPoints.Values[I].Y <= this.FGraph.FDrawingArea.Height + this.FGraph.FDrawingArea.Y && this.FPoints.Values[I].Y >= this.FGraph.FDrawingArea.Y)
                    {
                        A = (float)Math.Abs((double)this.FPoints.Values[I].Y - FromY);
                        if (A < AL_.Distance)
                        {
                            AL_.Found = true;
                            AL_.Distance = A;
                            if (this is RtFunctionSeries.TRtFunctionSeries)
                            {
                                AL_.Index = -1;
                                AL_.X = this.XAxis.WorldToNumber(this.FPoints.Values[I].X);
                                AL_.Y = this.GetY(AL_.X);
                            }
                            else
                            {
                                AL_.Index = this.FPointIndex.Values[I];
                                AL_.X = this.TransformX(this.XData[AL_.Index], AL_.Index);
                                AL_.Y = this.TransformY(this.YData[AL_.Index], AL_.Index);
                            }
                            AL_.ThePoint.X = this.FPoints.Values[I].X;
                            AL_.ThePoint.Y = this.FPoints.Values[I].Y;
                        }
                    }
                }
            }
            return AL_;
        }
        /// <summary>
        /// Finds the first point within Delta of the given coordinates.
        /// -1 if no point could be found
        /// </summary>
        public virtual int FindPoint(int X, int Y, float Delta)
        {
            int I;
            int Result = -1;
            if (!this.FRecalculatePoints)
            {
                for (I = 0; I <= this.FPointCount - 1; ++I)
                {
                    // The tolerance is a square, not a circle: a point at (100,50) with Delta 3 is
                    // hit anywhere in X 97..103 and Y 47..53. The result is a data index from
                    // FPointIndex, not a screen point index.
                    if ((double)(this.FPoints.Values[I].X - Delta) <= (double)X && (double)(this.FPoints.Values[I].X + Delta) >= (double)X && (double)(this.FPoints.Values[I].Y - Delta) <= (double)Y && (double)(this.FPoints.Values[I].Y + Delta) >= (double)Y)
                    {
                        Result = this.FPointIndex.Values[I];
                        break;
                    }
                }
            }
            return Result;
        }
        /// <summary>
        /// Finds the first point near the given coordinates, using the symbol size
        ///as tolerance if symbols are shown.
        /// -1 if no point could be found
        /// </summary>
        public virtual int FindPoint(int X, int Y)
        {
            int Result = default;
            // The whole symbol size is used as the tolerance on each side when symbols are shown,
            // otherwise one pixel.
            if (this.FPointSymbolSettings.Visible)
                Result = this.FindPoint(X, Y, this.FPointSymbolSettings.Size);
            else
                Result = this.FindPoint(X, Y, 1.0f);
            return Result;
        }
        public double TransformX(double Value, int Idx)
        {
            double Result = Value;
            // Without a transformation the value is returned unchanged; otherwise the delegate
            // gets the value and its index and its return value is used.
            if (this.mXValueTransformation != null)
            {
                TRtTransformEventArgs ta = default;
                ta.Value = Result;
                ta.Index = Idx;
                Result = this.mXValueTransformation((object)this, ta);
            }
            return Result;
        }
        public double TransformY(double Value, int Idx)
        {
            double Result = Value;
            if (this.mYValueTransformation != null)
            {
                TRtTransformEventArgs ta = default;
                ta.Value = Result;
                ta.Index = Idx;
                Result = this.mYValueTransformation((object)this, ta);
            }
            return Result;
        }
        public virtual void DrawListItem(RtLegend.TRtLegendItemDrawArgs e, RtSeries.LegendItemStyle Style)
        {
            System.Drawing.RectangleF R = default;
            System.Drawing.Brush B;
            System.Drawing.Pen P;
            System.Drawing.PointF[] APoints = new PointF[3];
            // A semi-transparent symbol fill would show the line and area through it, so the
            // symbol outline is cut out of the clip and Filled is reduced to HalfHorizontal.
            if (this.FPointSymbolSettings.Visible)
            {
                if (RtGDI.Units.RtGDI.GetAlpha(this.FPointSymbolSettings.FillColor) != 255)
                {
                    if (this.FOriginalClip != null) this.FOriginalClip.Dispose();
                    this.FOriginalClip = e.Graphics.Clip;
                    RtDrawing.Units.RtDrawing.ExcludeSymbolSpace(e.Graphics, (float)(e.Rect.X + e.Rect.Width / 2.0), (float)(e.Rect.Y + e.Rect.Height / 2.0), this.FPointSymbolSettings.Size, this.FPointSymbolSettings.PointSymbol);
                    if (Style == LegendItemStyle.Filled)
                        Style = LegendItemStyle.HalfHorizontal;
                }
            }
            R.X = (float)e.Rect.X;
            R.Y = (float)e.Rect.Y;
            R.Width = (float)e.Rect.Width;
            R.Height = (float)e.Rect.Height;
            B = null;
            // The area brush is built for the legend rectangle and freed after filling; the
            // diagonal styles fill with the series' own area brush instead.
            if (this.Area.Visible)
                B = this.Area.GetBrush(R);
            switch (Style)
            {
                case LegendItemStyle.Filled:
                    if (this.Area.Visible)
                        e.Graphics.FillRectangle(B, R);
                    break;
                case LegendItemStyle.HalfHorizontal:
                    // HalfHorizontal keeps the lower half: a 20 x 10 rectangle at the origin
                    // becomes y 5 with height 5.
                    R.Height = R.Height / 2;
                    R.Y = R.Y + R.Height;
                    if (this.Area.Visible)
                        e.Graphics.FillRectangle(B, R);
                    break;
                // AscendingDiagonal fills the lower-right triangle below the line from the
                // bottom-left to the top-right corner; DescendingDiagonal mirrors it.
                case LegendItemStyle.AscendingDiagonal:
                    APoints[0].X = (float)e.Rect.X;
                    APoints[0].Y = (float)(e.Rect.Y + e.Rect.Height);
                    APoints[1].X = (float)(e.Rect.X + e.Rect.Width);
                    APoints[1].Y = (float)e.Rect.Y;
                    APoints[2].X = (float)(e.Rect.X + e.Rect.Width);
                    APoints[2].Y = (float)(e.Rect.Y + e.Rect.Height);
                    if (this.Area.Visible)
                        e.Graphics.FillPolygon(this.FBrush, APoints);
                    break;
                case LegendItemStyle.DescendingDiagonal:
                    APoints[0].X = (float)(e.Rect.X + e.Rect.Width);
                    APoints[0].Y = (float)(e.Rect.Y + e.Rect.Height);
                    APoints[1].X = (float)e.Rect.X;
                    APoints[1].Y = (float)e.Rect.Y;
                    APoints[2].X = (float)e.Rect.X;
                    APoints[2].Y = (float)(e.Rect.Y + e.Rect.Height);
                    if (this.Area.Visible)
                        e.Graphics.FillPolygon(this.FBrush, APoints);
                    break;
            }
            if (this.Area.Visible)
                TObjectHelper.Free(B);
            // The line runs along the top edge of R, which is the middle of the swatch for
            // HalfHorizontal and the top for Filled, or along the triangle's diagonal; its pen is
            // built for R and freed afterwards.
            if (this.Line.Visible)
            {
                P = this.FLineSettings.GetPen(R, 0.0f);
                switch (Style)
                {
                    case LegendItemStyle.Filled:
                    case LegendItemStyle.HalfHorizontal:
                        e.Graphics.DrawLine(P, R.X, R.Y, R.X + R.Width, R.Y);
                        break;
                    case LegendItemStyle.AscendingDiagonal:
                    case LegendItemStyle.DescendingDiagonal:
                        e.Graphics.DrawLine(P, APoints[0], APoints[1]);
                        break;
                }
                TObjectHelper.Free(P);
            }
            if (this.FPointSymbolSettings.Visible)
            {
                // The saved clip is set back before the symbol is drawn, so the symbol itself is
                // not cut away.
                if (RtGDI.Units.RtGDI.GetAlpha(this.FPointSymbolSettings.FillColor) != 255)
                    e.Graphics.SetClip(this.FOriginalClip, System.Drawing.Drawing2D.CombineMode.Replace);
                RtDrawing.Units.RtDrawing.DrawPointSymbol(e.Graphics, this.FSymbolPen, this.FSymbolBrush, (float)(e.Rect.X + e.Rect.Width / 2.0), (float)(e.Rect.Y + e.Rect.Height / 2.0), this.FPointSymbolSettings.Size, this.FPointSymbolSettings.PointSymbol);
            }
        }
        public virtual void DrawListItem(RtLegend.TRtLegendItemDrawArgs e)
        {
            // A series with only an area fills the whole swatch; any line or symbol gets the
            // half-height style.
            if (!(this.Line.Visible) && !(this.FPointSymbolSettings.Visible))
                this.DrawListItem(e, LegendItemStyle.Filled);
            else
                this.DrawListItem(e, LegendItemStyle.HalfHorizontal);
        }
        public void DrawMergedItems(RtLegend.TRtLegendItemDrawArgs e)
        {
            if (this.FGraph != null)
            {
                TRtSeries ASer;
                int I;
                int Cnt;
                int Cnt1 = 0;
                int Cnt2 = 0;
                int Cnt3 = 0;
                // Counts how many of this series and its merge partner show a line and how many
                // show an area; Cnt is the larger count.
                for (I = 0; I <= this.FGraph.FRelatedSeries.Count - 1; ++I)
                {
                    ASer = this.FGraph.FRelatedSeries.get_Items(I) as TRtSeries;
                    if ((object.Equals(ASer, this)) || (object.Equals(ASer, this.MergeLegendItemWith)))
                    {
                        if (ASer.Line.Visible)
                            ++Cnt1;
                        if (ASer.Area.Visible)
                            ++Cnt2;
                    }
                }
                Cnt = Borland.Vcl.Units.Math.Max(Cnt1, Cnt2);
                // Visible series are drawn in list order with a style chosen by Cnt3. Example: two
                // series that both show a line and an area give Cnt 2, so the first is drawn
                // HalfHorizontal and the second AscendingDiagonal.
                for (I = 0; I <= this.FGraph.FRelatedSeries.Count - 1; ++I)
                {
                    ASer = this.FGraph.FRelatedSeries.get_Items(I) as TRtSeries;
                    if ((object.Equals(ASer, this)) || (object.Equals(ASer, this.MergeLegendItemWith)))
                    {
                        if (ASer.Visible)
                        {
                            switch (Cnt3)
                            {
                                case 0:
                                    // A single series with only an area, or at most one line or
                                    // area in total, uses its normal legend drawing.
                                    if ((Cnt2 == 1 && Cnt1 == 0) || Cnt <= 1)
                                        ASer.DrawListItem(e);
                                    else
                                    {
                                        if (Cnt > 2)
                                            ASer.DrawListItem(e, LegendItemStyle.DescendingDiagonal);
                                        else
                                            ASer.DrawListItem(e, LegendItemStyle.HalfHorizontal);
                                    }
                                    break;
                                case 1:
                                    if (Cnt > 2)
                                        ASer.DrawListItem(e, LegendItemStyle.HalfHorizontal);
                                    else
                                        ASer.DrawListItem(e, LegendItemStyle.AscendingDiagonal);
                                    break;
                                case 2:
                                    ASer.DrawListItem(e, LegendItemStyle.AscendingDiagonal);
                                    break;
                                default:
                                    ASer.DrawListItem(e);
                                    break;
                            }
                            // Series that show only symbols do not move Cnt3, so they do not use
                            // up a style slot.
                            if (ASer.Line.Visible || ASer.Area.Visible)
                                ++Cnt3;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Sets the series default axis to the primary axes of the given graph.
        /// May be overridden by derived series.
        /// </summary>
        public virtual void SetDefaultAxis(RtGraph2D.TRtGraph2D FromGraph)
        {
            // The base version sets the fields directly, without undo entries or TestAllAssigned.
            FXAxis = FromGraph.PrimaryXAxis;
            FYAxis = FromGraph.PrimaryYAxis;
        }
        public virtual void RegisterVariables()
        {
            // Registers two string variables owned by this series whose getters return the current
            // name and caption; DeRegisterVariables removes them.
            RtParseFkt.Units.RtParseFkt.AddStringToList("Name", RtLocalize.Units.RtLocalize.sSeriesInternalName, this, new RtParseFkt.TRtStringGetter(MyName), ref RtParseFkt.Units.RtParseFkt.GlobalStringList);
            RtParseFkt.Units.RtParseFkt.AddStringToList("Caption", RtLocalize.Units.RtLocalize.sSeriesLegendCaption, this, new RtParseFkt.TRtStringGetter(GetCaption), ref RtParseFkt.Units.RtParseFkt.GlobalStringList);
        }
        public virtual float ExtraSpaceAt(RtAxis.TRtAxisPosition Border)
        {
            float Result = default;
            // Space needed at a plot border for half a symbol plus its border and one pixel: size
            // 8 with border width 2 gives 6. The base ignores Border and needs more than one X
            // value.
            if (this.FVisible && this.FPointSymbolSettings.Visible && this.XData.Count > 1)
                Result = (float)((this.PointSymbol.Size + this.PointSymbol.BorderLineWidth) / 2.0 + 1.0);
            else
                Result = 0;
            return Result;
        }
        public virtual bool SeriesVisible()
        {
            bool Result = default;
            // A series counts as visible only if Visible is set and at least one of line, area or
            // point symbols is shown.
            if (!(this.FVisible) || (!(this.FLineSettings.Visible) && !(this.FAreaSettings.Visible) && !(this.FPointSymbolSettings.Visible)))
                Result = false;
            else
                Result = true;
            return Result;
        }
        /// <summary>
        /// Invalidates the graph and all related legends, including those of
        ///child graphs, and updates open graph editors.
        /// </summary>
        public void Invalidate()
        {
            int I = default;
            int II = default;
            if (this.FGraph != null)
            {
                // The graph is repainted before the legends of its child graphs and its own
                // legends.
                this.FGraph.Invalidate();
                if (this.FGraph.HasChildGraphs)
                {
                    for (I = 0; I <= this.FGraph.FChildGraphs.Count - 1; ++I)
                    {
                        for (II = 0; II <= (this.FGraph.FChildGraphs.get_Items(I) as RtGraph2D.TRtGraph2D).FRelatedLegends.Count - 1; ++II)
                        {
                            ((this.FGraph.FChildGraphs.get_Items(I) as RtGraph2D.TRtGraph2D).FRelatedLegends.get_Items(II) as RtLegend.TRtLegend).Invalidate();
                        }
                    }
                }
                for (I = 0; I <= this.FGraph.FRelatedLegends.Count - 1; ++I)
                {
                    (this.FGraph.FRelatedLegends.get_Items(I) as RtLegend.TRtLegend).Invalidate();
                }
                // Open graph editor forms are found among all of the application's forms and told
                // to update their legend lists.
                for (I = 0; I <= Borland.Vcl.Units.Forms.Screen.FormCount - 1; ++I)
                    if (Borland.Vcl.Units.Forms.Screen.get_Forms(I) is RtGraphEdit.TGraphEdit)
                        (Borland.Vcl.Units.Forms.Screen.get_Forms(I) as RtGraphEdit.TGraphEdit).UpdateLegends();
            }
        }
        /// <summary>
        /// Resets the X and Y ranges of the series and notifies both axes.
        /// </summary>
        public void RangesModified()
        {
            // Both axes are needed because each is told to recompute its range.
            if (this.XAxis != null && this.YAxis != null)
            {
                // The sentinels make any real value replace them, and FLastCount and FCount at
                // zero make the next Calculate redo the ranges from scratch.
                this.FXStart = Borland.Vcl.Units.Math.MaxDouble;
                this.FXStop = -Borland.Vcl.Units.Math.MaxDouble;
                this.FYStart = Borland.Vcl.Units.Math.MaxDouble;
                this.FYStop = -Borland.Vcl.Units.Math.MaxDouble;
                this.FLastCount = 0;
                this.FCount = 0;
                this.PointsModified();
                this.FXAxis.RangeModified();
                this.FYAxis.RangeModified();
            }
        }
        /// <summary>
        /// Invalidates all pointsets, resets drawing to 0 and enables new recalculation.
        /// </summary>
        public void PointsModified()
        {
            // Zero forces CalculatePoints to clear the arrays and convert every value again.
            this.FLastPointsCount = 0;
            this.FRecalculatePoints = true;
            this.Invalidate();
        }
        public void DrawSymbols(System.Drawing.Graphics Gr)
        {
            int Idx;
            int I;
            // With a symbol callback each symbol can change pen, brush, size, shape or visibility;
            // Pe is set up once before the loop, so what one call leaves is passed to the next.
            if (this.mPointSymbol != null)
            {
                PointSymbolEventArgs Pe = default;
                Pe.Size = this.FPointSymbolSettings.Size;
                Pe.Symbol = this.FPointSymbolSettings.PointSymbol;
                Pe.Visible = this.FPointSymbolSettings.Visible;
                Pe.Pen = this.FSymbolPen;
                Pe.Brush = this.FSymbolBrush;
                for (I = 0; I <= this.FPointCount - 1; ++I)
                {
                    // The callback gets the transformed data values behind each screen point.
                    Idx = this.FPointIndex.Values[I];
                    Pe.Index = Idx;
                    Pe.X = this.TransformX(this.FXData[Idx], Idx);
                    Pe.Y = this.TransformY(this.FYData[Idx], Idx);
                    this.mPointSymbol((object)this, ref Pe);
                    if (Pe.Visible)
                        RtDrawing.Units.RtDrawing.DrawPointSymbol(Gr, Pe.Pen, Pe.Brush, this.FPoints.Values[I].X, this.FPoints.Values[I].Y, Pe.Size, Pe.Symbol);
                }
            }
            else
            {
                // Without a callback, symbols are drawn only when the symbol settings are visible,
                // all with the same pen, brush, size and shape.
                if (this.FPointSymbolSettings.Visible)
                {
                    for (I = 0; I <= this.FPointCount - 1; ++I)
                        RtDrawing.Units.RtDrawing.DrawPointSymbol(Gr, this.FSymbolPen, this.FSymbolBrush, this.FPoints.Values[I].X, this.FPoints.Values[I].Y, this.FPointSymbolSettings.Size, this.FPointSymbolSettings.PointSymbol);
                }
            }
        }
        public virtual void PaintGr(System.Drawing.Graphics Gr)
        {
            // Painting needs both axes, a graph and a visible series; symbols are not drawn here.
            if (this.FXAxis != null && this.FYAxis != null && this.FGraph != null && this.SeriesVisible())
            {
                if (this.FRecalculatePoints)
                    this.CalculatePoints();
                if (this.FPointCount > 0)
                {
                    // Saving the clip and cutting out the symbol outlines must come before
                    // DrawLine, and setting the clip back after it, so the line does not show
                    // inside semi-transparent symbols.
                    if (this.FPointCount > 1 && this.FPointSymbolSettings.Visible && RtGDI.Units.RtGDI.GetAlpha(this.FPointSymbolSettings.FillColor) != 255)
                    {
                        if (this.FOriginalClip != null) this.FOriginalClip.Dispose();
                        this.FOriginalClip = Gr.Clip;
                        this.ShootHolesToClip(Gr);
                    }
                    if (this.FPointCount > 1)
                        this.DrawLine(Gr);
                    if (this.FPointCount > 1 && this.FPointSymbolSettings.Visible && RtGDI.Units.RtGDI.GetAlpha(this.FPointSymbolSettings.FillColor) != 255)
                        Gr.SetClip(this.FOriginalClip, System.Drawing.Drawing2D.CombineMode.Replace);
                }
            }
        }
        /// <summary>
        /// Connects the series to graph, axes and vectors once they are assigned,
        ///or disconnects it if they are not.
        /// </summary>
        public virtual void TestAllAssigned()
        {
            double DIFFX, DIFFY;
            int AX;
            // The series connects once both axes and at least one vector are set; otherwise it is
            // taken out of axes and graph.
            if ((this.FXAxis != null) && (this.FYAxis != null) && ((this.FXData != null) || (this.FYData != null)))
            {
                // The graph is always the parent of the Y axis, so moving to an axis on another
                // graph first leaves the old graph's series list.
                if ((this.FGraph != null) && !(object.Equals(this.FGraph, this.FYAxis.Parent)))
                    this.FGraph.FRelatedSeries.Remove(this);
                if (this.FYAxis.Parent is RtGraph2D.TRtGraph2D)
                {
                    this.FGraph = (RtGraph2D.TRtGraph2D)((this.FYAxis.Parent));
                    if (this.FGraph.FRelatedSeries.IndexOf(this) < 0)
                    {
                        // At design time, outside loading, a newly added series gets the current
                        // series count as its layer and is drawn on top.
                        if ((((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & StateDesigning) != 0) && (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & StateLoading) == 0))
                            this.FLayer = this.FGraph.FRelatedSeries.Count;
                        this.FGraph.FRelatedSeries.Add(this);
                        this.FGraph.FreeNotification(this);
                        // A series without its own undo stack takes the graph's.
                        if (this.FUndoStack == null)
                            this.UndoStack = this.FGraph.UndoStack;
                    }
                }
                // The rest is skipped while the graph is being destroyed.
                if ((this.FGraph != null) && (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this.FGraph) & StateDestroying) == 0))
                {
                    // missing vectors are replaced by the indexer
                    if (this.FXData == null)
                        this.FXData = this.FIndexer;
                    // Whichever vector is the indexer refers to the other one; with both missing
                    // the condition above would not have been met.
                    if (object.Equals(this.FXData, this.FIndexer))
                        this.FIndexer.RefVector = this.FYData;
                    if (this.FYData == null)
                        this.FYData = this.FIndexer;
                    if (object.Equals(this.FYData, this.FIndexer))
                        this.FIndexer.RefVector = this.FXData;
                    // Registering with both axes lets them include this series when they compute
                    // their ranges.
                    if (this.FXAxis.FRelatedSeries.IndexOf(this) < 0)
                        this.FXAxis.FRelatedSeries.Add(this);
                    if (this.FYAxis.FRelatedSeries.IndexOf(this) < 0)
                        this.FYAxis.FRelatedSeries.Add(this);
                    if (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & StateDesigning) != 0)
                    {
                        // sample data shown at design time
                        this.FGraph.BeginUpdate();
                        // Empty double vectors get 11 sample values at design time, from the axis
                        // start to the axis stop. Example: an X axis from 0 to 100 gives a step of
                        // 10, the first inner value lies between 10 and 12, and the last value is
                        // 100.
                        if ((this.FXData != null) && (this.FXData is RtVectors.TRtDoubleVector) && (this.FXData.Count == 0))
                        {
                            DIFFX = (this.FXAxis.Stop - this.FXAxis.Start) / 10;
                            this.FXData.Add(this.FXAxis.Start);
                            for (AX = 1; AX <= 9; ++AX)
                            {
                                this.FXData.Add(this.FXAxis.Start + (AX * DIFFX + Borland.Delphi.Units.System.Random() * DIFFX * 0.2));
                            }
                            this.FXData.Add(this.FXAxis.Stop);
                        }
                        if ((this.FYData != null) && (this.FYData is RtVectors.TRtDoubleVector) && (this.FYData.Count == 0))
                        {
                            DIFFY = (this.FYAxis.Stop - this.FYAxis.Start) / 10;
                            this.FYData.Add(this.FYAxis.Start);
                            for (AX = 1; AX <= 9; ++AX)
                            {
                                // Y samples are spread more widely than X, by up to a whole step:
                                // for an axis from 0 to 10 the first inner value lies between 1
                                // and 2.
                                this.FYData.Add(this.FYAxis.Start + (AX * DIFFY + Borland.Delphi.Units.System.Random() * DIFFY));
                            }
                            this.FYData.Add(this.FYAxis.Stop);
                            this.FYAxis.ShrinkOtherYs();
                        }
                        this.FGraph.EndUpdate();
                    }
                    // After connecting, the ranges are rebuilt and the graph's legends and layout
                    // are updated.
                    this.RangesModified();
                    this.FGraph.LegendsModified();
                    this.FGraph.Modified();
                }
            }
            else
            {
                // Disconnecting undoes every registration and lets the graph and its primary Y
                // axis update without this series.
                if (this.FXAxis != null && this.FXAxis.FRelatedSeries != null && this.FXAxis.FRelatedSeries.IndexOf(this) >= 0)
                    this.FXAxis.FRelatedSeries.Remove(this);
                if (this.FYAxis != null && this.FYAxis.FRelatedSeries != null && this.FYAxis.FRelatedSeries.IndexOf(this) >= 0)
                    this.FYAxis.FRelatedSeries.Remove(this);
                if (this.FGraph != null)
                {
                    this.FGraph.FRelatedSeries.Remove(this);
                    if (this.FGraph.PrimaryYAxis != null)
                        this.FGraph.PrimaryYAxis.RangeModified();
                    this.FGraph.SeriesModified();
                    this.FGraph.LegendsModified();
                    this.FGraph = null;
                }
            }
        }
        /// <summary>
        /// Calculates x,y ranges of the series.
        /// Does nothing if the vectors aren't assigned or no values were added.
        ///Transformations are applied.
        /// </summary>
        public virtual void Calculate()
        {
            int I;
            double V, VMin, VMax;
            // Both vectors are needed; otherwise nothing changes.
            if (this.FXData != null && this.FYData != null)
            {
                // Runs only when a vector grew beyond the values already counted and the usable
                // count reached FMinCount. Example: 5 X values, 3 Y values and FLastCount 3 give
                // FCount 3, so nothing is recomputed.
                if ((this.FXData.Count > this.FLastCount) || (this.FYData.Count > this.FLastCount))
                {
                    this.FCount = this.GetCount();
                    if (this.FLastCount < this.FCount && this.FCount >= this.FMinCount)
                    {
                        // When X is longer than Y, the vector's stored minimum and maximum would
                        // include X values that have no Y, so the first FCount values are scanned
                        // instead. Otherwise all X values are usable and the stored extremes are
                        // used.
                        if (this.FXData.Count > this.FYData.Count)
                        {
                            VMin = Borland.Vcl.Units.Math.MaxDouble;
                            VMax = -Borland.Vcl.Units.Math.MaxDouble;
                            for (I = 0; I <= this.FCount - 1; ++I)
                            {
                                if (this.HasValuesAt(I))
                                {
                                    V = this.TransformX(this.FXData[I], I);
                                    if (V < VMin)
                                        VMin = V;
                                    if (V > VMax)
                                        VMax = V;
                                }
                            }
                        }
                        else
                        {
                            // The stored extremes are transformed and swapped when the
                            // transformation reverses their order: minimum 2 and maximum 5 negated
                            // give -2 and -5, stored as -5 and -2.
                            if (this.mXValueTransformation != null)
                            {
                                // does not work for SQRT/Reciprocal Transform
                                if (this.FOutliersVisible)
                                {
                                    VMin = this.TransformX((double)this.FXData.MinimumIncludingOutliers, this.FXData.MinimumIdxIncludingOutliers);
                                    VMax = this.TransformX((double)this.FXData.MaximumIncludingOutliers, this.FXData.MaximumIdxIncludingOutliers);
                                }
                                else
                                {
                                    VMin = this.TransformX((double)this.FXData.Minimum, this.FXData.MinimumIdx);
                                    VMax = this.TransformX((double)this.FXData.Maximum, this.FXData.MaximumIdx);
                                }
                                if (VMin > VMax)
                                {
                                    V = VMin;
                                    VMin = VMax;
                                    VMax = V;
                                }
                            }
                            else
                            {
                                if (this.FOutliersVisible)
                                {
                                    VMin = this.FXData.MinimumIncludingOutliers;
                                    VMax = this.FXData.MaximumIncludingOutliers;
                                }
                                else
                                {
                                    VMin = this.FXData.Minimum;
                                    VMax = this.FXData.Maximum;
                                }
                            }
                        }
                        // negative minimum on a logarithmic scale: use the smallest positive value
                        if (this.FXAxis.HasLogScaling && VMin < 0)
                        {
                            // Example: values -3, 0, 2 and 7 give a minimum of 2. With no positive
                            // value the minimum stays MaxDouble.
                            VMin = Borland.Vcl.Units.Math.MaxDouble;
                            for (I = 0; I <= this.FXData.Count - 1; ++I)
                            {
                                if (this.HasValuesAt(I))
                                {
                                    V = this.TransformX(this.FXData[I], I);
                                    if (V > 0 && V < VMin)
                                        VMin = V;
                                }
                            }
                        }
                        // The axis is told only when the X range really changed.
                        if (VMin != this.FXStart || VMax != this.FXStop)
                        {
                            this.FXStart = VMin;
                            this.FXStop = VMax;
                            this.FXAxis.RangeModified();
                        }
                        // Same choice as for X: Y values beyond the X count are excluded by
                        // scanning the first FCount values.
                        if (this.FYData.Count > this.FXData.Count)
                        {
                            VMin = Borland.Vcl.Units.Math.MaxDouble;
                            VMax = -Borland.Vcl.Units.Math.MaxDouble;
                            for (I = 0; I <= this.FCount - 1; ++I)
                            {
                                if (this.HasValuesAt(I))
                                {
                                    V = this.TransformY(this.FYData[I], I);
                                    if (V < VMin)
                                        VMin = V;
                                    if (V > VMax)
                                        VMax = V;
                                }
                            }
                        }
                        else
                        {
                            if (this.mYValueTransformation != null)
                            {
                                // does not work for SQRT/Reciprocal Transform
                                if (this.FOutliersVisible)
                                {
                                    VMin = this.TransformY((double)this.FYData.MinimumIncludingOutliers, this.FYData.MinimumIdxIncludingOutliers);
                                    VMax = this.TransformY((double)this.FYData.MaximumIncludingOutliers, this.FYData.MaximumIdxIncludingOutliers);
                                }
                                else
                                {
                                    VMin = this.TransformY((double)this.FYData.Minimum, this.FYData.MinimumIdx);
                                    VMax = this.TransformY((double)this.FYData.Maximum, this.FYData.MaximumIdx);
                                }
                                if (VMin > VMax)
                                {
                                    V = VMin;
                                    VMin = VMax;
                                    VMax = V;
                                }
                            }
                            else
                            {
                                if (this.FOutliersVisible)
                                {
                                    VMin = this.FYData.MinimumIncludingOutliers;
                                    VMax = this.FYData.MaximumIncludingOutliers;
                                }
                                else
                                {
                                    VMin = this.FYData.Minimum;
                                    VMax = this.FYData.Maximum;
                                }
                            }
                        }
                        // negative minimum on a logarithmic scale: use the smallest positive value
                        if (this.FYAxis.HasLogScaling && VMin < 0)
                        {
                            // Same log-scale rule as for X.
                            VMin = Borland.Vcl.Units.Math.MaxDouble;
                            for (I = 0; I <= this.FYData.Count - 1; ++I)
                            {
                                if (this.HasValuesAt(I))
                                {
                                    V = this.TransformY(this.FYData[I], I);
                                    if (V > 0 && V < VMin)
                                        VMin = V;
                                }
                            }
                        }
                        if (VMin != this.FYStart || VMax != this.FYStop)
                        {
                            this.FYStart = VMin;
                            this.FYStop = VMax;
                            this.FYAxis.RangeModified();
                        }
                        // After new ranges, snapped markers are moved, screen points are marked
                        // stale, and FLastCount records what has been counted.
                        this.CheckLinkedMarkers();
                        this.FRecalculatePoints = true;
                        this.Invalidate();
                        this.FLastCount = this.FCount;
                    }
                }
            }
        }
        public void WriteTo(string FileName)
        {
            // The stream is freed in the finally block even if writing throws.
            Borland.Vcl.TStream Stream = new Borland.Vcl.TFileStream(FileName, FileModeCreate);
            try {
                this.WriteTo(Stream);
            }
            finally {
                Stream.Free();
            }
        }
        public void ReadFrom(string FileName)
        {
            // Opens the file for reading while other writers are kept out; the stream is freed in
            // the finally block.
            Borland.Vcl.TStream Stream = new Borland.Vcl.TFileStream(FileName, FileModeReadDenyWrite);
            try {
                this.ReadFrom(Stream);
            }
            finally {
                Stream.Free();
            }
        }
        public virtual void WriteTo(Borland.Vcl.TStream Stream)
        {
            bool TestValue = default;
            // Binary layout: class name, component reference, caption, four one-byte flags, a
            // four-byte layer, line and area settings, four references, a true marker, the legend
            // partner and band references, a false terminator, then the optional point symbol
            // block with its own false terminator. ReadFrom(TStream) must read in exactly this
            // order.
            RtIO.Units.RtIO.StringToStream(Stream, TObjectHelper.ClassName(TObjectHelper.ClassType(this)));
            RtIO.Units.RtIO.StringToStream(Stream, RtIO.Units.RtIO.GetComponentRef(this));
            RtIO.Units.RtIO.EncodeToStream(Stream, this.FCaption);
            Stream.Write(this.FVisible, 1);
            Stream.Write(this.FOutliersVisible, 1);
            Stream.Write(this.FIncludeInLegend, 1);
            Stream.Write(this.FAutoUpdate, 1);
            Stream.Write(this.FLayer, 4);
            RtIO.Units.RtIO.ToStream(Stream, this.FLineSettings);
            RtIO.Units.RtIO.ToStream(Stream, this.FAreaSettings);
            RtIO.Units.RtIO.StringToStream(Stream, DataRef(this.FXData));
            RtIO.Units.RtIO.StringToStream(Stream, DataRef(this.FYData));
            RtIO.Units.RtIO.StringToStream(Stream, RtIO.Units.RtIO.GetComponentRef(this.FXAxis));
            RtIO.Units.RtIO.StringToStream(Stream, RtIO.Units.RtIO.GetComponentRef(this.FYAxis));
            // The true marker tells the reader that the legend partner and band references follow.
            TestValue = true;
            Stream.Write(TestValue, 1);
            RtIO.Units.RtIO.StringToStream(Stream, RtIO.Units.RtIO.GetComponentRef(this.FMergeLegendItemWith));
            RtIO.Units.RtIO.StringToStream(Stream, RtIO.Units.RtIO.GetComponentRef(this.FDrawBandTo));
            TestValue = false;
            Stream.Write(TestValue, 1);
            // Size and width are four-byte floats, the colours four-byte integers and the symbol
            // one byte.
            if (this.FDoPointSettingsStorage)
            {
                Stream.Write(this.FPointSymbolSettings.Visible, 1);
                Stream.Write(this.FPointSymbolSettings.Size, 4);
                Stream.Write(this.FPointSymbolSettings.BorderLineWidth, 4);
                Stream.Write(this.FPointSymbolSettings.BorderColor, 4);
                Stream.Write(this.FPointSymbolSettings.FillColor, 4);
                Stream.Write(((byte)(this.FPointSymbolSettings.PointSymbol)), 1);
                TestValue = false;
                Stream.Write(TestValue, 1);
            }
        }
        public virtual void ReadFrom(Borland.Vcl.TStream Stream)
        {
            bool BoolValue = default;
            int IntValue = default;
            byte ByteValue = default;
            float SngValue = default;
            // Class name and component reference are read only to move past them; their values are
            // not used.
            string ClassString = RtIO.Units.RtIO.StringFromStream(Stream);
            ClassString = RtIO.Units.RtIO.StringFromStream(Stream);
            // Values are set through the properties, so the usual undo entries, notifications and
            // TestAllAssigned calls run during loading.
            this.Caption = RtIO.Units.RtIO.DecodeFromStream(Stream);
            Stream.Read(ref BoolValue, 1);
            this.Visible = BoolValue;
            Stream.Read(ref BoolValue, 1);
            this.OutliersVisible = BoolValue;
            Stream.Read(ref BoolValue, 1);
            this.IncludeInLegend = BoolValue;
            Stream.Read(ref BoolValue, 1);
            this.AutoUpdate = BoolValue;
            Stream.Read(ref IntValue, 4);
            this.Layer = IntValue;
            RtIO.Units.RtIO.FromStream(Stream, this.FLineSettings);
            RtIO.Units.RtIO.FromStream(Stream, this.FAreaSettings);
            this.XData = RtIO.Units.RtIO.GetComponentFromRef(RtIO.Units.RtIO.StringFromStream(Stream)) as RtVectors.TRtCustomDoubleVector;
            this.YData = RtIO.Units.RtIO.GetComponentFromRef(RtIO.Units.RtIO.StringFromStream(Stream)) as RtVectors.TRtCustomDoubleVector;
            this.XAxis = RtIO.Units.RtIO.GetComponentFromRef(RtIO.Units.RtIO.StringFromStream(Stream)) as RtAxis.TRtAxis;
            this.YAxis = RtIO.Units.RtIO.GetComponentFromRef(RtIO.Units.RtIO.StringFromStream(Stream)) as RtAxis.TRtAxis;
            // The legend partner and band series are read only when the marker is true; the band
            // series goes into the field directly, so no point rebuild is triggered.
            Stream.Read(ref BoolValue, 1);
            if (BoolValue)
            {
                this.MergeLegendItemWith = RtIO.Units.RtIO.GetComponentFromRef(RtIO.Units.RtIO.StringFromStream(Stream)) as TRtSeries;
                this.FDrawBandTo = RtIO.Units.RtIO.GetComponentFromRef(RtIO.Units.RtIO.StringFromStream(Stream)) as TRtLineSeries;
                Stream.Read(ref BoolValue, 1);
            }
            // Reads the point symbol block in the order WriteTo(TStream) wrote it, including the
            // trailing terminator byte.
            if (this.FDoPointSettingsStorage)
            {
                Stream.Read(ref BoolValue, 1);
                this.FPointSymbolSettings.Visible = BoolValue;
                Stream.Read(ref SngValue, 4);
                this.FPointSymbolSettings.Size = SngValue;
                Stream.Read(ref SngValue, 4);
                this.FPointSymbolSettings.BorderLineWidth = SngValue;
                Stream.Read(ref IntValue, 4);
                this.FPointSymbolSettings.BorderColor = IntValue;
                Stream.Read(ref IntValue, 4);
                this.FPointSymbolSettings.FillColor = IntValue;
                Stream.Read(ref ByteValue, 1);
                this.FPointSymbolSettings.PointSymbol = ((RtDrawing.TRtPointSymbol)(ByteValue));
                Stream.Read(ref BoolValue, 1);
            }
        }
        public void WriteTo(Borland.Vcl.IXMLNode Node)
        {
            Borland.Vcl.IXMLNode Itm = default;
            Itm = Node;
            // Wraps the series in a child element named after its class, so a reader can tell the
            // series type before calling ReadFrom(IXMLNode) on that element.
            Itm = Itm.AddChild(TObjectHelper.ClassName(TObjectHelper.ClassType(this)), -1);
            this.WriteToInner(Itm);
        }
        public virtual void ReadFrom(Borland.Vcl.IXMLNode Node)
        {
            Borland.Vcl.IXMLNode Itm = default;
            // Expects the element written by WriteTo(IXMLNode) and reads its children by name.
            Itm = Node.GetChildNodes().GetNode(Borland.Vcl.OleVariantHelper.op_Implicit("Caption"));
            this.Caption = Itm.GetText();
            Itm = Node.GetChildNodes().GetNode(Borland.Vcl.OleVariantHelper.op_Implicit("Properties"));
            this.Visible = Borland.Vcl.OleVariantHelper.op_Implicit(Itm.GetAttribute("Visible"));
            this.OutliersVisible = Borland.Vcl.OleVariantHelper.op_Implicit(Itm.GetAttribute("OutliersVisible"));
            this.AutoUpdate = Borland.Vcl.OleVariantHelper.op_Implicit(Itm.GetAttribute("AutoUpdate"));
            this.IncludeInLegend = Borland.Vcl.OleVariantHelper.op_Implicit(Itm.GetAttribute("IncludeInLegend"));
            this.Layer = Borland.Vcl.OleVariantHelper.op_Implicit(Itm.GetAttribute("Layer"));
            RtIO.Units.RtIO.FromNode(Node, this.FLineSettings, "Line");
            RtIO.Units.RtIO.FromNode(Node, this.FAreaSettings);
            Itm = Node.GetChildNodes().GetNode(Borland.Vcl.OleVariantHelper.op_Implicit("Links"));
            this.XData = RtIO.Units.RtIO.GetComponentFromRef(Borland.Vcl.OleVariantHelper.op_Implicit(Itm.GetAttribute("XData"))) as RtVectors.TRtCustomDoubleVector;
            this.YData = RtIO.Units.RtIO.GetComponentFromRef(Borland.Vcl.OleVariantHelper.op_Implicit(Itm.GetAttribute("YData"))) as RtVectors.TRtCustomDoubleVector;
            this.XAxis = RtIO.Units.RtIO.GetComponentFromRef(Borland.Vcl.OleVariantHelper.op_Implicit(Itm.GetAttribute("XAxis"))) as RtAxis.TRtAxis;
            this.YAxis = RtIO.Units.RtIO.GetComponentFromRef(Borland.Vcl.OleVariantHelper.op_Implicit(Itm.GetAttribute("YAxis"))) as RtAxis.TRtAxis;
            this.MergeLegendItemWith = RtIO.Units.RtIO.GetComponentFromRef(Borland.Vcl.OleVariantHelper.op_Implicit(Itm.GetAttribute("MergeLegendItemWith"))) as TRtSeries;
            // The band series goes through its property here, so the screen points are rebuilt.
            this.DrawBandTo = RtIO.Units.RtIO.GetComponentFromRef(Borland.Vcl.OleVariantHelper.op_Implicit(Itm.GetAttribute("DrawBandTo"))) as TRtLineSeries;
            if (this.FDoPointSettingsStorage)
            {
                Itm = Node.GetChildNodes().GetNode(Borland.Vcl.OleVariantHelper.op_Implicit("PointSymbol"));
                this.FPointSymbolSettings.Visible = Borland.Vcl.OleVariantHelper.op_Implicit(Itm.GetAttribute("Visible"));
                this.FPointSymbolSettings.Size = (float)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(Itm.GetAttribute("Size")));
                this.FPointSymbolSettings.BorderLineWidth = (float)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(Itm.GetAttribute("BorderLineWidth")));
                this.FPointSymbolSettings.BorderColor = RtGDI.Units.RtGDI.ColorToARGB(Borland.Vcl.OleVariantHelper.op_Implicit(Itm.GetAttribute("BorderColor")));
                this.FPointSymbolSettings.FillColor = RtGDI.Units.RtGDI.ColorToARGB(Borland.Vcl.OleVariantHelper.op_Implicit(Itm.GetAttribute("FillColor")));
                this.FPointSymbolSettings.PointSymbol = (RtDrawing.TRtPointSymbol)(byte)Borland.Vcl.OleVariantHelper.op_Implicit(Itm.GetAttribute("Symbol"));
            }
        }
        public virtual void WriteTo(Borland.Vcl.TCustomIniFile Ini, string Section)
        {
            // Keys under Section; Type and Name are written for the reader's benefit but
            // ReadFrom(TCustomIniFile) does not read them back.
            Ini.WriteString(Section, "Type", TObjectHelper.ClassName(TObjectHelper.ClassType(this)));
            Ini.WriteString(Section, "Name", RtIO.Units.RtIO.GetComponentRef(this));
            // The caption is encoded for the INI file and decoded again on reading.
            Ini.WriteString(Section, "Caption", RtIO.Units.RtIO.EncodeForIni(this.FCaption));
            Ini.WriteBool(Section, "Visible", this.FVisible);
            Ini.WriteBool(Section, "OutliersVisible", this.FOutliersVisible);
            Ini.WriteBool(Section, "AutoUpdate", this.FAutoUpdate);
            Ini.WriteBool(Section, "IncludeInLegend", this.FIncludeInLegend);
            Ini.WriteInteger(Section, "Layer", this.FLayer);
            RtIO.Units.RtIO.ToIni(Ini, Section, "Line", this.FLineSettings);
            RtIO.Units.RtIO.ToIni(Ini, Section, "Area", this.FAreaSettings);
            Ini.WriteString(Section, "XData", DataRef(this.FXData));
            Ini.WriteString(Section, "YData", DataRef(this.FYData));
            Ini.WriteString(Section, "XAxis", RtIO.Units.RtIO.GetComponentRef(this.FXAxis));
            Ini.WriteString(Section, "YAxis", RtIO.Units.RtIO.GetComponentRef(this.FYAxis));
            Ini.WriteString(Section, "MergeLegendItemWith", RtIO.Units.RtIO.GetComponentRef(this.FMergeLegendItemWith));
            Ini.WriteString(Section, "DrawBandTo", RtIO.Units.RtIO.GetComponentRef(this.FDrawBandTo));
            if (this.FDoPointSettingsStorage)
            {
                // Point symbol keys carry a "PointSymbol." prefix; sizes are written as text
                // through DoubleToStr.
                Ini.WriteBool(Section, "PointSymbol.Visible", this.FPointSymbolSettings.Visible);
                Ini.WriteString(Section, "PointSymbol.Size", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FPointSymbolSettings.Size));
                Ini.WriteString(Section, "PointSymbol.BorderLineWidth", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FPointSymbolSettings.BorderLineWidth));
                Ini.WriteString(Section, "PointSymbol.BorderColor", RtGDI.Units.RtGDI.ARGBToString(this.FPointSymbolSettings.BorderColor, false));
                Ini.WriteString(Section, "PointSymbol.FillColor", RtGDI.Units.RtGDI.ARGBToString(this.FPointSymbolSettings.FillColor, false));
                Ini.WriteInteger(Section, "PointSymbol.Symbol", (int)(byte)this.FPointSymbolSettings.PointSymbol);
            }
        }
        public virtual void ReadFrom(Borland.Vcl.TCustomIniFile Ini, string Section)
        {
            Borland.Delphi.AnsiString TmpDecodeString = default;
            // Every default is the current value, so a missing key leaves that property unchanged;
            // the caption text is turned into bytes in the system default encoding before
            // DecodeFomIni.
            TmpDecodeString.Data = System.Text.Encoding.Default.GetBytes(Ini.ReadString(Section, "Caption", RtIO.Units.RtIO.EncodeForIni(this.FCaption)));
            this.Caption = RtIO.Units.RtIO.DecodeFomIni(TmpDecodeString);
            this.Visible = Ini.ReadBool(Section, "Visible", this.FVisible);
            this.OutliersVisible = Ini.ReadBool(Section, "OutliersVisible", this.FOutliersVisible);
            this.AutoUpdate = Ini.ReadBool(Section, "AutoUpdate", this.FAutoUpdate);
            this.IncludeInLegend = Ini.ReadBool(Section, "IncludeInLegend", this.FIncludeInLegend);
            this.Layer = Ini.ReadInteger(Section, "Layer", this.FLayer);
            RtIO.Units.RtIO.FromIni(Ini, Section, "Line", this.FLineSettings);
            RtIO.Units.RtIO.FromIni(Ini, Section, "Area", this.FAreaSettings);
            // References are resolved by component reference; missing keys fall back to the
            // current references.
            this.XData = RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section, "XData", DataRef(this.FXData))) as RtVectors.TRtCustomDoubleVector;
            this.YData = RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section, "YData", DataRef(this.FYData))) as RtVectors.TRtCustomDoubleVector;
            this.XAxis = RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section, "XAxis", RtIO.Units.RtIO.GetComponentRef(this.FXAxis))) as RtAxis.TRtAxis;
            this.YAxis = RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section, "YAxis", RtIO.Units.RtIO.GetComponentRef(this.FYAxis))) as RtAxis.TRtAxis;
            this.MergeLegendItemWith = RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section, "MergeLegendItemWith", RtIO.Units.RtIO.GetComponentRef(this.FMergeLegendItemWith))) as TRtSeries;
            this.DrawBandTo = RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section, "DrawBandTo", RtIO.Units.RtIO.GetComponentRef(this.FDrawBandTo))) as TRtLineSeries;
            if (this.FDoPointSettingsStorage)
            {
                // Point symbol values are read with the current settings as defaults, only when
                // FDoPointSettingsStorage is true.
                this.FPointSymbolSettings.Visible = Ini.ReadBool(Section, "PointSymbol.Visible", this.FPointSymbolSettings.Visible);
                this.FPointSymbolSettings.Size = (float)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "PointSymbol.Size", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FPointSymbolSettings.Size)));
                this.FPointSymbolSettings.BorderLineWidth = (float)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "PointSymbol.BorderLineWidth", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FPointSymbolSettings.BorderLineWidth)));
                this.FPointSymbolSettings.BorderColor = RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section, "PointSymbol.BorderColor", RtGDI.Units.RtGDI.ARGBToString(this.FPointSymbolSettings.BorderColor, false)));
                this.FPointSymbolSettings.FillColor = RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section, "PointSymbol.FillColor", RtGDI.Units.RtGDI.ARGBToString(this.FPointSymbolSettings.FillColor, false)));
                this.FPointSymbolSettings.PointSymbol = ((RtDrawing.TRtPointSymbol)(byte)Ini.ReadInteger(Section, "PointSymbol.Symbol", (int)(byte)this.FPointSymbolSettings.PointSymbol));
            }
        }
        /// <summary>
        /// The undo stack that records property changes of this series.
        /// </summary>
        [Browsable(false)]
        public RtUndoStack.TRtUndoStack UndoStack
        {
            // The setter shares the stack with the three settings objects through SetUndoStack.
            get
            {
                TRtUndoStack Result = this.FUndoStack;
                return Result;
            }
            set
            {
                this.SetUndoStack(value);
            }
        }
        /// <summary>
        /// Indicates if the screen points must be recalculated.
        /// </summary>
        [Browsable(false)]
        public bool RecalculatePoints
        {
            // True while the screen points are stale; NearestPoint, NearestX, NearestY and
            // FindPoint return nothing then.
            get
            {
                bool Result = this.FRecalculatePoints;
                return Result;
            }
        }
        /// <summary>
        /// Count of values already included in the calculated X and Y ranges.
        /// </summary>
        [Browsable(false)]
        public int LastCount
        {
            // The setter can only lower the count; see SetLastCount.
            get
            {
                int Result = this.FLastCount;
                return Result;
            }
            set
            {
                this.SetLastCount(value);
            }
        }
        /// <summary>
        /// XStart, XStop, YStart and YStop are calculated when Calculate is called.
        /// Before that they hold the limits of the double range.
        /// </summary>
        [Browsable(false)]
        public double XStart
        {
            // Ranges are of transformed values, with outliers left out unless OutliersVisible is
            // set.
            get
            {
                double Result = this.FXStart;
                return Result;
            }
        }
        [Browsable(false)]
        public double YStart
        {
            get
            {
                double Result = this.FYStart;
                return Result;
            }
        }
        [Browsable(false)]
        public double XStop
        {
            get
            {
                double Result = this.FXStop;
                return Result;
            }
        }
        [Browsable(false)]
        public double YStop
        {
            get
            {
                double Result = this.FYStop;
                return Result;
            }
        }
        /// <summary>
        /// Number of usable values from the last Calculate call, zero after RangesModified.
        /// </summary>
        [Browsable(false)]
        public int Count
        {
            get
            {
                int Result = this.FCount;
                return Result;
            }
        }
        [Browsable(false)]
        public RtVectors.TRtPointVector Points
        {
            // Holds the line points followed by the closing points added by AddBandPoints.
            get
            {
                TRtPointVector Result = this.FPoints;
                return Result;
            }
        }
        [Browsable(false)]
        public RtVectors.TRtIntegerVector PointIndex
        {
            // Data indices of the line points, in the same order as Points.
            get
            {
                TRtIntegerVector Result = this.FPointIndex;
                return Result;
            }
        }
        /// <summary>
        /// The pen used for the line. A pen assigned from outside is not freed
        ///by the series.
        /// </summary>
        [Browsable(false)]
        public System.Drawing.Pen LinePen
        {
            get
            {
                Pen Result = this.FPen;
                return Result;
            }
            // A pen given here is not owned by the series.
            set
            {
                this.SetPen(value);
            }
        }
        [Browsable(false)]
        public System.Drawing.Brush AreaBrush
        {
            get
            {
                Brush Result = this.FBrush;
                return Result;
            }
            // A brush given here is not owned by the series.
            set
            {
                this.SetBrush(value);
            }
        }
        /// <summary>
        /// Layer specifies the order in which the series are drawn.
        ///The lower the value, the earlier the series is drawn.
        /// </summary>
        [Browsable(false)]
        public int Layer
        {
            get
            {
                int Result = this.FLayer;
                return Result;
            }
            // Setting the layer records an undo entry and marks the graph modified.
            set
            {
                this.SetLayer(value);
            }
        }
        /// <summary>
        /// Specifies the Y-Values of the plotted line(s).
        /// </summary>
        [Browsable(false)]
        public RtVectors.TRtCustomDoubleVector YData
        {
            get
            {
                TRtCustomDoubleVector Result = this.FYData;
                return Result;
            }
            // Clearing the Y data while X is the indexer clears X as well.
            set
            {
                this.SetYData(value);
            }
        }
        [Browsable(false)]
        public RtStyles.TRtLineSettings Line
        {
            get
            {
                TRtLineSettings Result = this.FLineSettings;
                return Result;
            }
            // Assigns into the existing line settings object instead of replacing it.
            set
            {
                this.SetLineSettings(value);
            }
        }
        [Browsable(false)]
        public RtStyles.TRtAreaSettings Area
        {
            get
            {
                TRtAreaSettings Result = this.FAreaSettings;
                return Result;
            }
            // Assigns into the existing area settings object instead of replacing it.
            set
            {
                this.SetAreaSettings(value);
            }
        }
        [Browsable(false)]
        public bool AutoUpdate
        {
            get
            {
                bool Result = this.FAutoUpdate;
                return Result;
            }
            // Stored and persisted with the other flags; setting it records no undo entry and
            // triggers no update.
            set
            {
                this.FAutoUpdate = value;
            }
        }
        /// <summary>
        /// Specifies if outliers are included in the ranges and drawn.
        /// </summary>
        [Browsable(false)]
        public bool OutliersVisible
        {
            get
            {
                bool Result = this.FOutliersVisible;
                return Result;
            }
            // Changing it rebuilds ranges and points, since HasValuesAt depends on it.
            set
            {
                this.SetOutliersVisible(value);
            }
        }
        [Browsable(false)]
        public RtAxis.TRtAxis XAxis
        {
            get
            {
                TRtAxis Result = this.FXAxis;
                return Result;
            }
            // The setter records an undo entry for most series and reconnects the series through
            // TestAllAssigned.
            set
            {
                this.SetXAxis(value);
            }
        }
        [Browsable(false)]
        public RtAxis.TRtAxis YAxis
        {
            get
            {
                TRtAxis Result = this.FYAxis;
                return Result;
            }
            // The Y axis also decides the graph, because TestAllAssigned takes the graph from its
            // parent.
            set
            {
                this.SetYAxis(value);
            }
        }
        /// <summary>
        /// Specifies the X-Values of the plotted line(s).
        /// </summary>
        [Browsable(false)]
        public RtVectors.TRtCustomDoubleVector XData
        {
            get
            {
                TRtCustomDoubleVector Result = this.FXData;
                return Result;
            }
            // Clearing the X data while Y is the indexer clears Y as well.
            set
            {
                this.SetXData(value);
            }
        }
        [Browsable(true)]
        public bool Visible
        {
            get
            {
                bool Result = this.FVisible;
                return Result;
            }
            // Hiding or showing records an undo entry and updates graph, legends and axis ranges.
            set
            {
                this.SetVisible(value);
            }
        }
        /// <summary>
        /// Caption appears in the legend
        /// </summary>
        [RtRichLabel.TRtRichCaption]
        [Browsable(true)]
        public string Caption
        {
            [return: RtRichLabel.TRtRichCaption]
            get
            {
                string Result = this.FCaption;
                return Result;
            }
            // The setter trims trailing spaces and stops the design-time caption from following
            // the component name.
            [param: RtRichLabel.TRtRichCaption]
            set
            {
                this.SetCaption(value);
            }
        }
        [Browsable(true)]
        public bool IncludeInLegend
        {
            get
            {
                bool Result = this.FIncludeInLegend;
                return Result;
            }
            // Affects only the legend; the series is still drawn.
            set
            {
                this.SetIncludeInLegend(value);
            }
        }
        [Browsable(true)]
        public RtSeries.TRtSeries MergeLegendItemWith
        {
            get
            {
                TRtSeries Result = this.FMergeLegendItemWith;
                return Result;
            }
            // The setter turns a reference to this series itself into null.
            set
            {
                this.SetMergeLegendItemWith(value);
            }
        }
    }

}
