/*
 * Draws error bars for a point series from four optional deviation vectors (plus and minus in X
 * and Y), widens the axis ranges to include them and paints matching legend entries. GetDxPlus and
 * its three siblings supply each deviation as an absolute value, optionally passed through a
 * transformation handler. Calculate uses them to set FXStart/FXStop and FYStart/FYStop.
 * CalculatePoints turns each bar end into world coordinates in the FWd vectors, and
 * PaintGr/DrawIndicators draw from those vectors by drawn-point position. Vector setters register
 * the series with each vector and for free notification, so removing a vector clears the property
 * through Notification; persistence writes the line settings and then the four references in a
 * fixed order the readers mirror.
 */
namespace RtSeries
{
    [Borland.Delphi.TUnitNameAttribute("RtSeries")]
    public partial class TRtPointWithErrorSeries : TRtPointSeries
    {
        internal RtVectors.TRtCustomDoubleVector FdXPlus;
        internal RtVectors.TRtCustomDoubleVector FdXMinus;
        internal RtVectors.TRtCustomDoubleVector FdYPlus;
        internal RtVectors.TRtCustomDoubleVector FdYMinus;
        internal RtVectors.TRtSingleVector FWdXPlus;
        internal RtVectors.TRtSingleVector FWdXMinus;
        internal RtVectors.TRtSingleVector FWdYPlus;
        internal RtVectors.TRtSingleVector FWdYMinus;
        internal RtStyles.TRtLineSettings FErrorIndicator;
        internal System.Drawing.Pen FErrorIndicatorsPen;
        internal bool FLastIndicatorsVisible;
        internal TRtValueTransformation mGetDxPlusTransformation;
        internal TRtValueTransformation mGetDxMinusTransformation;
        internal TRtValueTransformation mGetDyPlusTransformation;
        internal TRtValueTransformation mGetDyMinusTransformation;
        internal TRtPenEventHandler mOnGetIndicatorsPen;
        /// <summary>
        /// Assigns the incoming settings into the existing FErrorIndicator instead of swapping the
        /// reference, so the object created in the constructor stays in place. TestVisbleChanged
        /// reads that object and Dispose frees it.
        /// </summary>
        internal void SetErrorIndicator(RtStyles.TRtLineSettings Value)
        {
            FErrorIndicator.Assign(Value);
        }
        /// <summary>
        /// Returns the plus X deviation for source index Idx as a non-negative number. With no
        /// vector, or with Idx at or past its Count, the value is 0, and the transformation handler
        /// still runs on that 0, so a handler alone can supply deviations. Example: FdXPlus[3] =
        /// -0.2 gives 0.2; if the handler returns -0.5 for Value 0.2 and Index 3, the result is
        /// 0.5. NaN or infinity from either source raises OverflowException.
        /// </summary>
        internal double GetDxPlus(int Idx)
        {
            double result;
            if (FdXPlus != null && Idx < FdXPlus.Count)
            {
                result = System.Math.Abs(FdXPlus[Idx]);
                if (System.Double.IsNaN(result) || System.Double.IsInfinity(result)) throw new System.OverflowException();
            }
            else
            {
                result = 0d;
            }
            // The handler receives the already absolute stored value and the index. Its return
            // value is made absolute again, so the sign never decides which way a bar points.
            if (mGetDxPlusTransformation != null)
            {
                TRtTransformEventArgs Arg;
                Arg.Value = result;
                Arg.Index = Idx;
                result = System.Math.Abs(mGetDxPlusTransformation(this, Arg));
                if (System.Double.IsNaN(result) || System.Double.IsInfinity(result)) throw new System.OverflowException();
            }
            return result;
        }
        /// <summary>
        /// Same rules as GetDxPlus, for the minus X deviation. Callers subtract this value, so
        /// keeping it non-negative means a negative stored entry still draws the bar to the left.
        /// </summary>
        internal double GetDxMinus(int Idx)
        {
            double result;
            if (FdXMinus != null && Idx < FdXMinus.Count)
            {
                result = System.Math.Abs(FdXMinus[Idx]);
                if (System.Double.IsNaN(result) || System.Double.IsInfinity(result)) throw new System.OverflowException();
            }
            else
            {
                result = 0d;
            }
            if (mGetDxMinusTransformation != null)
            {
                TRtTransformEventArgs Arg;
                Arg.Value = result;
                Arg.Index = Idx;
                result = System.Math.Abs(mGetDxMinusTransformation(this, Arg));
                if (System.Double.IsNaN(result) || System.Double.IsInfinity(result)) throw new System.OverflowException();
            }
            return result;
        }
        /// <summary>
        /// Plus Y deviation, with the same fallback to 0, handler hook and overflow checks as
        /// GetDxPlus.
        /// </summary>
        internal double GetDyPlus(int Idx)
        {
            double result;
            if (FdYPlus != null && Idx < FdYPlus.Count)
            {
                result = System.Math.Abs(FdYPlus[Idx]);
                if (System.Double.IsNaN(result) || System.Double.IsInfinity(result)) throw new System.OverflowException();
            }
            else
            {
                result = 0d;
            }
            if (mGetDyPlusTransformation != null)
            {
                TRtTransformEventArgs Arg;
                Arg.Value = result;
                Arg.Index = Idx;
                result = System.Math.Abs(mGetDyPlusTransformation(this, Arg));
                if (System.Double.IsNaN(result) || System.Double.IsInfinity(result)) throw new System.OverflowException();
            }
            return result;
        }
        /// <summary>
        /// Minus Y deviation, with the same rules; callers subtract it from the transformed Y
        /// value.
        /// </summary>
        internal double GetDyMinus(int Idx)
        {
            double result;
            if (FdYMinus != null && Idx < FdYMinus.Count)
            {
                result = System.Math.Abs(FdYMinus[Idx]);
                if (System.Double.IsNaN(result) || System.Double.IsInfinity(result)) throw new System.OverflowException();
            }
            else
            {
                result = 0d;
            }
            if (mGetDyMinusTransformation != null)
            {
                TRtTransformEventArgs Arg;
                Arg.Value = result;
                Arg.Index = Idx;
                result = System.Math.Abs(mGetDyMinusTransformation(this, Arg));
                if (System.Double.IsNaN(result) || System.Double.IsInfinity(result)) throw new System.OverflowException();
            }
            return result;
        }
        /// <summary>
        /// Replaces the vector holding plus X deviations, and does nothing when the same vector is
        /// set again. The old vector drops this series from its FRelatedSeries and the new one adds
        /// it. FreeNotification lets Notification clear the property if the vector is removed. At
        /// design time an empty vector receives sample data, and finally the X axis range and the
        /// graph are marked modified.
        /// </summary>
        internal void SetDeltaXPlus(RtVectors.TRtCustomDoubleVector Value)
        {
            if (!object.Equals(Value, FdXPlus))
            {
                // The csDestroying check avoids touching the related-series list of a vector that
                // is in the middle of its own destruction.
                if (FdXPlus != null && (Borland.Vcl.TComponentHelper.get_ComponentState(FdXPlus) & Borland.Vcl.TComponentStates.csDestroying) == 0) FdXPlus.FRelatedSeries.Remove(this);
                // The undo record is pushed before FdXPlus changes, so it is taken while the
                // property still holds the previous vector.
                if (FUndoStack != null) FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sSeriesDeltaXPlus"), "DeltaXPlus");
                int I;
                // True only when no vector was set before; the sample shift of FXData further down
                // applies only on that first assignment.
                bool AssignValues = FdXPlus == null;
                FdXPlus = Value;
                if (Value != null)
                {
                    FdXPlus.FRelatedSeries.Add(this);
                    // Sample values are generated only while the component is in design mode.
                    if ((Borland.Vcl.TComponentHelper.get_ComponentState(this) & Borland.Vcl.TComponentStates.csDesigning) != 0)
                    {
                        if (FdXPlus.Count == 0)
                        {
                            // Range is one twentieth of the axis span, or 0.5 without an axis.
                            // Example: an XAxis from 0 to 10 gives 0.5, so each of the 11 entries
                            // at indices 0 to 10 gets 0.5 plus a random fraction of 0.5, a value
                            // from 0.5 up to 1.0.
                            double Range;
                            if (XAxis != null)
                            {
                                Range = (XAxis.Stop - XAxis.Start) / 20d;
                                if (System.Double.IsNaN(Range) || System.Double.IsInfinity(Range)) throw new System.OverflowException();
                            }
                            else Range = 0.5d;
                            for (I = 0; I <= 10; I++)
                            {
                                FdXPlus[I] = Range + Borland.Delphi.Units.System.Random() * Range;
                                if (System.Double.IsNaN(FdXPlus[I]) || System.Double.IsInfinity(FdXPlus[I])) throw new System.OverflowException();
                            }
                        }
                        // X data is shifted only when it is a TRtDoubleVector whose
                        // PersistentValues is false.
                        if (AssignValues && FXData is RtVectors.TRtDoubleVector && !((RtVectors.TRtDoubleVector)FXData).PersistentValues)
                        {
                            for (I = 1; I <= 10; I++)
                            {
                                FXData[I] = FXData[I] - I / 10d * FdXPlus[10];
                                if (System.Double.IsNaN(FXData[I]) || System.Double.IsInfinity(FXData[I])) throw new System.OverflowException();
                            }
                        }
                    }
                }
                if (Value != null) Value.FreeNotification(this);
                if (FXAxis != null) FXAxis.RangeModified();
                if (FGraph != null) FGraph.SeriesModified();
            }
        }
        /// <summary>
        /// Works like SetDeltaXPlus for the minus X deviations, with the same registration, undo,
        /// design-time sample and refresh steps.
        /// </summary>
        internal void SetDeltaXMinus(RtVectors.TRtCustomDoubleVector Value)
        {
            if (!object.Equals(Value, FdXMinus))
            {
                if (FdXMinus != null && (Borland.Vcl.TComponentHelper.get_ComponentState(FdXMinus) & Borland.Vcl.TComponentStates.csDestroying) == 0) FdXMinus.FRelatedSeries.Remove(this);
                if (FUndoStack != null) FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sSeriesDeltaXMinus"), "DeltaXMinus");
                int I;
                bool AssignValues = FdXMinus == null;
                FdXMinus = Value;
                if (Value != null)
                {
                    FdXMinus.FRelatedSeries.Add(this);
                    if ((Borland.Vcl.TComponentHelper.get_ComponentState(this) & Borland.Vcl.TComponentStates.csDesigning) != 0)
                    {
                        if (FdXMinus.Count == 0)
                        {
                            double Range;
                            if (XAxis != null)
                            {
                                Range = (XAxis.Stop - XAxis.Start) / 20d;
                                if (System.Double.IsNaN(Range) || System.Double.IsInfinity(Range)) throw new System.OverflowException();
                            }
                            else Range = 0.5d;
                            for (I = 0; I <= 10; I++)
                            {
                                FdXMinus[I] = Range + Borland.Delphi.Units.System.Random() * Range;
                                if (System.Double.IsNaN(FdXMinus[I]) || System.Double.IsInfinity(FdXMinus[I])) throw new System.OverflowException();
                            }
                        }
                        if (AssignValues && FXData is RtVectors.TRtDoubleVector && !((RtVectors.TRtDoubleVector)FXData).PersistentValues)
                        {
                            for (I = 0; I <= 9; I++)
                            {
                                FXData[I] = FXData[I] + (10 - I) / 10d * FdXMinus[0];
                                if (System.Double.IsNaN(FXData[I]) || System.Double.IsInfinity(FXData[I])) throw new System.OverflowException();
                            }
                        }
                    }
                }
                if (Value != null) Value.FreeNotification(this);
                if (FXAxis != null) FXAxis.RangeModified();
                if (FGraph != null) FGraph.SeriesModified();
            }
        }
        /// <summary>
        /// Works like SetDeltaXPlus on the Y axis: the sample range comes from YAxis, the
        /// first-time shift applies to FYData, and FYAxis is refreshed.
        /// </summary>
        internal void SetDeltaYPlus(RtVectors.TRtCustomDoubleVector Value)
        {
            if (!object.Equals(Value, FdYPlus))
            {
                if (FdYPlus != null && (Borland.Vcl.TComponentHelper.get_ComponentState(FdYPlus) & Borland.Vcl.TComponentStates.csDestroying) == 0) FdYPlus.FRelatedSeries.Remove(this);
                if (FUndoStack != null) FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sSeriesDeltaYPlus"), "DeltaYPlus");
                int I;
                bool AssignValues = FdYPlus == null;
                FdYPlus = Value;
                if (Value != null)
                {
                    FdYPlus.FRelatedSeries.Add(this);
                    if ((Borland.Vcl.TComponentHelper.get_ComponentState(this) & Borland.Vcl.TComponentStates.csDesigning) != 0)
                    {
                        if (FdYPlus.Count == 0)
                        {
                            double Range;
                            if (YAxis != null)
                            {
                                Range = (YAxis.Stop - YAxis.Start) / 20d;
                                if (System.Double.IsNaN(Range) || System.Double.IsInfinity(Range)) throw new System.OverflowException();
                            }
                            else Range = 0.5d;
                            for (I = 0; I <= 10; I++)
                            {
                                FdYPlus[I] = Range + Borland.Delphi.Units.System.Random() * Range;
                                if (System.Double.IsNaN(FdYPlus[I]) || System.Double.IsInfinity(FdYPlus[I])) throw new System.OverflowException();
                            }
                        }
                        if (AssignValues && FYData is RtVectors.TRtDoubleVector && !((RtVectors.TRtDoubleVector)FYData).PersistentValues)
                        {
                            for (I = 1; I <= 10; I++)
                            {
                                FYData[I] = FYData[I] - I / 10d * FdYPlus[10];
                                if (System.Double.IsNaN(FYData[I]) || System.Double.IsInfinity(FYData[I])) throw new System.OverflowException();
                            }
                        }
                    }
                }
                if (Value != null) Value.FreeNotification(this);
                if (FYAxis != null) FYAxis.RangeModified();
                if (FGraph != null) FGraph.SeriesModified();
            }
        }
        /// <summary>
        /// Works like SetDeltaXMinus on the Y axis, taking the sample range from YAxis and
        /// refreshing FYAxis afterwards.
        /// </summary>
        internal void SetDeltaYMinus(RtVectors.TRtCustomDoubleVector Value)
        {
            if (!object.Equals(Value, FdYMinus))
            {
                if (FdYMinus != null && (Borland.Vcl.TComponentHelper.get_ComponentState(FdYMinus) & Borland.Vcl.TComponentStates.csDestroying) == 0) FdYMinus.FRelatedSeries.Remove(this);
                if (FUndoStack != null) FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sSeriesDeltaYMinus"), "DeltaYMinus");
                int I;
                bool AssignValues = FdYMinus == null;
                FdYMinus = Value;
                if (Value != null)
                {
                    FdYMinus.FRelatedSeries.Add(this);
                    if ((Borland.Vcl.TComponentHelper.get_ComponentState(this) & Borland.Vcl.TComponentStates.csDesigning) != 0)
                    {
                        if (FdYMinus.Count == 0)
                        {
                            double Range;
                            if (YAxis != null)
                            {
                                Range = (YAxis.Stop - YAxis.Start) / 20d;
                                if (System.Double.IsNaN(Range) || System.Double.IsInfinity(Range)) throw new System.OverflowException();
                            }
                            else Range = 0.5d;
                            for (I = 0; I <= 10; I++)
                            {
                                FdYMinus[I] = Range + Borland.Delphi.Units.System.Random() * Range;
                                if (System.Double.IsNaN(FdYMinus[I]) || System.Double.IsInfinity(FdYMinus[I])) throw new System.OverflowException();
                            }
                        }
                        if (AssignValues && FYData is RtVectors.TRtDoubleVector && !((RtVectors.TRtDoubleVector)FYData).PersistentValues)
                        {
                            for (I = 0; I <= 9; I++)
                            {
                                FYData[I] = FYData[I] + (10 - I) / 10d * FdYMinus[0];
                                if (System.Double.IsNaN(FYData[I]) || System.Double.IsInfinity(FYData[I])) throw new System.OverflowException();
                            }
                        }
                    }
                }
                if (Value != null) Value.FreeNotification(this);
                if (FYAxis != null) FYAxis.RangeModified();
                if (FGraph != null) FGraph.SeriesModified();
            }
        }
        /// <summary>
        /// Draws the error bars for every drawn point from the world coordinates that
        /// CalculatePoints stored in the four FWd vectors, so CalculatePoints must have run for the
        /// current data first. Each bar is a line from the point to the bar end, plus a cap across
        /// that end.
        /// </summary>
        internal void DrawIndicators(System.Drawing.Graphics Gr)
        {
            int I;
            int J;
            float S;
            // Arg is created once for the whole loop and never reset. A pen or visibility set by
            // the OnGetIndicatorsPen handler for one point therefore carries over to later points
            // unless the handler sets it every time.
            TRtPenEventArgs Arg = new TRtPenEventArgs();
            // S is half the cap length, taken from the symbol size. Example: Size 9 gives S = 4,
            // so each cap reaches 4 pixels to either side of its bar.
            S = (float)((FPointSymbolSettings.Size - 1d) / 2d);
            if (System.Single.IsNaN(S) || System.Single.IsInfinity(S)) throw new System.OverflowException();
            Arg.Pen = FErrorIndicatorsPen;
            Arg.Visible = FErrorIndicator.Visible;
            int LastIndex = FPointCount - 1;
            for (I = 0; I <= LastIndex; I++)
            {
                // The handler gets the source index from FPointIndex and the transformed data
                // values. It may change Arg.Pen and Arg.Visible for this point.
                if (mOnGetIndicatorsPen != null)
                {
                    J = FPointIndex[I];
                    Arg.Index = J;
                    Arg.X = TransformX(FXData[J], J);
                    Arg.Y = TransformY(FYData[J], J);
                    mOnGetIndicatorsPen(this, ref Arg);
                }
                if (Arg.Visible)
                {
                    // The FWd vectors are indexed by drawn-point position I, not by source index,
                    // matching the order in which CalculatePoints appends to them. The Count check
                    // skips positions past their end.
                    if (I < FWdXPlus.Count)
                    {
                        Gr.DrawLine(Arg.Pen, FPoints[I].X, FPoints[I].Y, FWdXPlus[I], FPoints[I].Y);
                        Gr.DrawLine(Arg.Pen, FWdXPlus[I], FPoints[I].Y - S, FWdXPlus[I], FPoints[I].Y + S);
                    }
                    if (I < FWdXMinus.Count)
                    {
                        Gr.DrawLine(Arg.Pen, FWdXMinus[I], FPoints[I].Y, FPoints[I].X, FPoints[I].Y);
                        Gr.DrawLine(Arg.Pen, FWdXMinus[I], FPoints[I].Y - S, FWdXMinus[I], FPoints[I].Y + S);
                    }
                    if (I < FWdYPlus.Count)
                    {
                        // The Y bar runs from its end stored in FWdYPlus to the point, then a
                        // horizontal cap of width 2S is drawn across that end.
                        Gr.DrawLine(Arg.Pen, FPoints[I].X, FWdYPlus[I], FPoints[I].X, FPoints[I].Y);
                        Gr.DrawLine(Arg.Pen, FPoints[I].X - S, FWdYPlus[I], FPoints[I].X + S, FWdYPlus[I]);
                    }
                    if (I < FWdYMinus.Count)
                    {
                        Gr.DrawLine(Arg.Pen, FPoints[I].X, FWdYMinus[I], FPoints[I].X, FPoints[I].Y);
                        Gr.DrawLine(Arg.Pen, FPoints[I].X - S, FWdYMinus[I], FPoints[I].X + S, FWdYMinus[I]);
                    }
                }
            }
        }
        /// <summary>
        /// Calls RangesModified after storing the handler, because the deviations that feed the
        /// range fitting in Calculate now differ.
        /// </summary>
        internal void SetDxPlusTransformation(TRtValueTransformation Value)
        {
            mGetDxPlusTransformation = Value;
            RangesModified();
        }
        /// <summary>
        /// The four transformation setters differ only in which handler field they store.
        /// </summary>
        internal void SetDxMinusTransformation(TRtValueTransformation Value)
        {
            mGetDxMinusTransformation = Value;
            RangesModified();
        }
        internal void SetDyPlusTransformation(TRtValueTransformation Value)
        {
            mGetDyPlusTransformation = Value;
            RangesModified();
        }
        internal void SetDyMinusTransformation(TRtValueTransformation Value)
        {
            mGetDyMinusTransformation = Value;
            RangesModified();
        }
        /// <summary>
        /// When one of the four deviation vectors is removed, the matching property is set to null
        /// through its setter, which also refreshes the axis range and the graph. This is skipped
        /// while the series itself is being destroyed. If one component is held in several fields,
        /// each of them is cleared.
        /// </summary>
        protected internal override void Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            if ((Borland.Vcl.TComponentHelper.get_ComponentState(this) & Borland.Vcl.TComponentStates.csDestroying) == 0 && Operation == Borland.Vcl.TOperation.opRemove)
            {
                if (object.Equals(AComponent, FdXPlus)) DeltaXPlus = null;
                if (object.Equals(AComponent, FdXMinus)) DeltaXMinus = null;
                if (object.Equals(AComponent, FdYPlus)) DeltaYPlus = null;
                if (object.Equals(AComponent, FdYMinus)) DeltaYMinus = null;
            }
        }
        /// <summary>
        /// The error-bar line settings share the series' undo stack, so their edits are recorded
        /// alongside the series' own changes.
        /// </summary>
        protected internal override void SetUndoStack(RtUndoStack.TRtUndoStack Value)
        {
            base.SetUndoStack(Value);
            FErrorIndicator.UndoStack = FUndoStack;
        }
        /// <summary>
        /// Writes the base XML content, then an ErrorIndicator child holding the line settings
        /// under the name Line and the four vector references as attributes. ReadFrom(IXMLNode)
        /// reads the same names.
        /// </summary>
        protected internal override void WriteToInner(Borland.Vcl.IXMLNode Node)
        {
            base.WriteToInner(Node);
            Borland.Vcl.IXMLNode ErrorNode = Node.AddChild("ErrorIndicator", -1);
            RtIO.Units.RtIO.ToNode(ErrorNode, FErrorIndicator, "Line");
            ErrorNode.SetAttribute("DeltaXPlus", Borland.Vcl.OleVariantHelper.op_Implicit(DataRef(DeltaXPlus)));
            ErrorNode.SetAttribute("DeltaXMinus", Borland.Vcl.OleVariantHelper.op_Implicit(DataRef(DeltaXMinus)));
            ErrorNode.SetAttribute("DeltaYPlus", Borland.Vcl.OleVariantHelper.op_Implicit(DataRef(DeltaYPlus)));
            ErrorNode.SetAttribute("DeltaYMinus", Borland.Vcl.OleVariantHelper.op_Implicit(DataRef(DeltaYMinus)));
        }
        /// <summary>
        /// Creates the gray pen used for bars and legend, the line settings whose change callback
        /// is TestVisbleChanged, and the four vectors that receive bar-end world coordinates in
        /// CalculatePoints.
        /// </summary>
        public TRtPointWithErrorSeries(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            FErrorIndicatorsPen = new System.Drawing.Pen(System.Drawing.Color.Gray);
            FErrorIndicator = new RtStyles.TRtLineSettings(this.TestVisbleChanged);
            FErrorIndicator.Color = RtGDI.Units.RtGDI.ColorToARGB("Gray");
            FErrorIndicator.Visible = true;
            FWdXPlus = new RtVectors.TRtSingleVector();
            FWdXMinus = new RtVectors.TRtSingleVector();
            FWdYPlus = new RtVectors.TRtSingleVector();
            FWdYMinus = new RtVectors.TRtSingleVector();
        }
        /// <summary>
        /// Disposed_ makes a second call do nothing. The owned pen, settings and world-coordinate
        /// vectors are freed before base.Dispose runs.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                Borland.Delphi.TObjectHelper.Free(FErrorIndicatorsPen);
                FErrorIndicator.Free();
                FWdXPlus.Free();
                FWdXMinus.Free();
                FWdYPlus.Free();
                FWdYMinus.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }
        /// <summary>
        /// Runs when the error-bar line settings change. It copies color, width and dash style into
        /// FErrorIndicatorsPen. When visibility differs from FLastIndicatorsVisible it calls
        /// RangesModified, because Calculate includes the bars in the fitted range only while they
        /// are visible. All of this, including the base call, is skipped while the pen is null.
        /// </summary>
        public override void TestVisbleChanged()
        {
            if (FErrorIndicatorsPen != null)
            {
                FErrorIndicatorsPen.Color = System.Drawing.Color.FromArgb(FErrorIndicator.Color);
                FErrorIndicatorsPen.Width = FErrorIndicator.Width;
                FErrorIndicatorsPen.DashStyle = FErrorIndicator.DashStyle;
                if (FErrorIndicator.Visible != FLastIndicatorsVisible)
                {
                    FLastIndicatorsVisible = FErrorIndicator.Visible;
                    RangesModified();
                }
                base.TestVisbleChanged();
            }
        }
        /// <summary>
        /// Extends the base point calculation with the bar ends. For each drawn point K with source
        /// index I = FPointIndex[K], the transformed data value plus or minus its deviation is
        /// converted with the axis NumberToWorld and appended to the matching FWd vector. Example:
        /// X = 2 with a DxPlus of 0.5 appends the world position of 2.5 to FWdXPlus.
        /// </summary>
        public override void CalculatePoints()
        {
            int I;
            int K;
            double Value;
            base.CalculatePoints();
            // The FWd vectors are cleared on every run, since all bar ends are appended again
            // from index 0.
            FWdXPlus.Clear();
            FWdXMinus.Clear();
            FWdYPlus.Clear();
            FWdYMinus.Clear();
            // No bar ends are computed when the series has no data or the bars are hidden.
            if (FCount != 0 && FErrorIndicator.Visible)
            {
                int LastIndex = FPointCount - 1;
                for (K = 0; K <= LastIndex; K++)
                {
                    I = FPointIndex[K];
                    // An entry is appended only when the vector exists and covers I, so an FWd
                    // vector may hold fewer entries than there are drawn points.
                    if (FdXPlus != null && I < FdXPlus.Count)
                    {
                        Value = TransformX(XData[I], I) + GetDxPlus(I);
                        if (System.Double.IsNaN(Value) || System.Double.IsInfinity(Value)) throw new System.OverflowException();
                        // FXAxis is used without a null check; PaintGr calls this only after
                        // checking that both axes exist.
                        FWdXPlus.Add(FXAxis.NumberToWorld(Value));
                    }
                    if (FdXMinus != null && I < FdXMinus.Count)
                    {
                        Value = TransformX(XData[I], I) - GetDxMinus(I);
                        if (System.Double.IsNaN(Value) || System.Double.IsInfinity(Value)) throw new System.OverflowException();
                        FWdXMinus.Add(FXAxis.NumberToWorld(Value));
                    }
                    if (FdYPlus != null && I < FdYPlus.Count)
                    {
                        Value = TransformY(YData[I], I) + GetDyPlus(I);
                        if (System.Double.IsNaN(Value) || System.Double.IsInfinity(Value)) throw new System.OverflowException();
                        FWdYPlus.Add(FYAxis.NumberToWorld(Value));
                    }
                    if (FdYMinus != null && I < FdYMinus.Count)
                    {
                        Value = TransformY(YData[I], I) - GetDyMinus(I);
                        if (System.Double.IsNaN(Value) || System.Double.IsInfinity(Value)) throw new System.OverflowException();
                        FWdYMinus.Add(FYAxis.NumberToWorld(Value));
                    }
                }
            }
        }
        /// <summary>
        /// Adds 8 pixels to the legend item height when the bars are visible and a Y deviation
        /// vector is set. This leaves room for the vertical bars that DrawListItem draws above and
        /// below the symbol.
        /// </summary>
        public override int GetItemHeight()
        {
            int result = base.GetItemHeight();
            if (ErrorIndicator.Visible)
            {
                if (FdYPlus != null || FdYMinus != null) result = result + 8;
            }
            return result;
        }
        /// <summary>
        /// Decides whether source index Idx takes part in range fitting. With OutliersVisible every
        /// index counts. Otherwise Idx is dropped when its X or Y value is an outlier, or when any
        /// deviation vector long enough to reach Idx marks it as one.
        /// </summary>
        public override bool HasValuesAt(int Idx)
        {
            bool result;
            if (OutliersVisible)
            {
                result = true;
            }
            else
            {
                result = !XData.IsOutlier(Idx) && !YData.IsOutlier(Idx);
                if (result)
                {
                    if (FdXMinus != null && Idx < FdXMinus.Count && FdXMinus.IsOutlier(Idx)) result = false;
                    if (FdXPlus != null && Idx < FdXPlus.Count && FdXPlus.IsOutlier(Idx)) result = false;
                    if (FdYMinus != null && Idx < FdYMinus.Count && FdYMinus.IsOutlier(Idx)) result = false;
                    if (FdYPlus != null && Idx < FdYPlus.Count && FdYPlus.IsOutlier(Idx)) result = false;
                }
            }
            return result;
        }
        /// <summary>
        /// A series that shows only error bars still counts as visible, provided the bar settings
        /// are visible and at least one deviation vector is set.
        /// </summary>
        public override bool SeriesVisible()
        {
            bool result = FVisible && (FLineSettings.Visible || FAreaSettings.Visible || FPointSymbolSettings.Visible || (FErrorIndicator.Visible && (FdXPlus != null || FdXMinus != null || FdYPlus != null || FdYMinus != null)));
            return result;
        }
        /// <summary>
        /// Paints only when both axes and a graph exist and SeriesVisible holds, recalculating
        /// points first when they are flagged. Lines and bars are drawn after ShootHolesToClip
        /// changes the clip. The clip saved in FOriginalClip is restored before DrawSymbols, so
        /// symbols are painted with the original clip.
        /// </summary>
        public override void PaintGr(System.Drawing.Graphics Gr)
        {
            if (FXAxis != null && FYAxis != null && FGraph != null && SeriesVisible())
            {
                if (FRecalculatePoints) CalculatePoints();
                if (FPointCount > 0)
                {
                    // The clip is changed only for more than one point and a symbol fill that is
                    // not fully opaque. The restore further down uses the same condition, and both
                    // must stay identical so FOriginalClip is only used after being saved in this
                    // call.
                    if (FPointCount > 1 && FPointSymbolSettings.Visible && RtGDI.Units.RtGDI.GetAlpha(FPointSymbolSettings.FillColor) != 255)
                    {
                        if (FOriginalClip != null) FOriginalClip.Dispose();
                        FOriginalClip = Gr.Clip;
                        ShootHolesToClip(Gr);
                    }
                    if (FPointCount > 1) DrawLine(Gr);
                    // Bars are drawn even for a single point, where no connecting line is drawn.
                    DrawIndicators(Gr);
                    if (FPointCount > 1 && FPointSymbolSettings.Visible && RtGDI.Units.RtGDI.GetAlpha(FPointSymbolSettings.FillColor) != 255) Gr.SetClip(FOriginalClip, System.Drawing.Drawing2D.CombineMode.Replace);
                    DrawSymbols(Gr);
                }
            }
        }
        /// <summary>
        /// Passes default(LegendItemStyle), which the two-argument overload treats as no style
        /// chosen.
        /// </summary>
        public override void DrawListItem(RtLegend.TRtLegendItemDrawArgs e)
        {
            DrawListItem(e, default(LegendItemStyle));
        }
        /// <summary>
        /// Draws the legend item, adding small error bars around its centre when they are visible
        /// and at least one deviation vector is set. Otherwise the base item is drawn unchanged.
        /// </summary>
        public override void DrawListItem(RtLegend.TRtLegendItemDrawArgs e, LegendItemStyle Style)
        {
            if (FErrorIndicator.Visible)
            {
                if (DeltaXPlus != null || DeltaXMinus != null || DeltaYPlus != null || DeltaYMinus != null)
                {
                    System.Drawing.PointF P = new System.Drawing.PointF();
                    float S;
                    float LineWidth;
                    float Delta;
                    float H;
                    double SBase;
                    // Example with a 40 by 16 rectangle, width 1 and symbol Size 7: S = 3, H = (16
                    // - 2) / 2 = 7, Delta = (40 - 2) / 4 = 9.5, and P is the rectangle centre.
                    S = (float)((FPointSymbolSettings.Size - 1d) / 2d);
                    if (System.Single.IsNaN(S) || System.Single.IsInfinity(S)) throw new System.OverflowException();
                    LineWidth = ErrorIndicator.Width;
                    // A zero line width counts as 1 in the height and spacing calculation.
                    if (LineWidth == 0) LineWidth = 1;
                    H = (float)((e.Rect.Height - 2d * LineWidth) / 2d);
                    if (System.Single.IsNaN(H) || System.Single.IsInfinity(H)) throw new System.OverflowException();
                    Delta = (float)((e.Rect.Width - 2d * LineWidth) / 4d);
                    if (System.Single.IsNaN(Delta) || System.Single.IsInfinity(Delta)) throw new System.OverflowException();
                    P.X = (float)(e.Rect.X + e.Rect.Width / 2d);
                    if (System.Single.IsNaN(P.X) || System.Single.IsInfinity(P.X)) throw new System.OverflowException();
                    P.Y = (float)(e.Rect.Y + e.Rect.Height / 2d);
                    if (System.Single.IsNaN(P.Y) || System.Single.IsInfinity(P.Y)) throw new System.OverflowException();
                    // When no style is given and an X deviation vector is set, the
                    // AscendingDiagonal style is passed to the base item instead.
                    if (Style == default(LegendItemStyle))
                    {
                        if (DeltaXPlus != null || DeltaXMinus != null) Style = LegendItemStyle.AscendingDiagonal;
                    }
                    base.DrawListItem(e, Style);
                    if (DeltaXPlus != null)
                    {
                        // X bars start one pixel past the symbol edge at P.X + S + 1 and end at
                        // P.X + Delta, where a vertical cap of height 2S is drawn. In the example
                        // above the bar runs from P.X + 4 to P.X + 9.5.
                        SBase = P.X + S + 1;
                        if (System.Double.IsNaN(SBase) || System.Double.IsInfinity(SBase)) throw new System.OverflowException();
                        e.Graphics.DrawLine(FErrorIndicatorsPen, (float)SBase, P.Y, (float)(P.X + Delta), P.Y);
                        e.Graphics.DrawLine(FErrorIndicatorsPen, (float)(P.X + Delta), (float)(P.Y - S), (float)(P.X + Delta), (float)(P.Y + S));
                    }
                    if (DeltaXMinus != null)
                    {
                        SBase = P.X - S - 1;
                        if (System.Double.IsNaN(SBase) || System.Double.IsInfinity(SBase)) throw new System.OverflowException();
                        e.Graphics.DrawLine(FErrorIndicatorsPen, (float)SBase, P.Y, (float)(P.X - Delta), P.Y);
                        e.Graphics.DrawLine(FErrorIndicatorsPen, (float)(P.X - Delta), (float)(P.Y - S), (float)(P.X - Delta), (float)(P.Y + S));
                    }
                    if (DeltaYPlus != null)
                    {
                        // Screen Y grows downward, so the plus Y bar runs upward from P.Y - S - 1
                        // to P.Y - H, and the minus Y bar mirrors it below the centre.
                        SBase = P.Y - S - 1;
                        if (System.Double.IsNaN(SBase) || System.Double.IsInfinity(SBase)) throw new System.OverflowException();
                        e.Graphics.DrawLine(FErrorIndicatorsPen, P.X, (float)SBase, P.X, (float)(P.Y - H));
                        e.Graphics.DrawLine(FErrorIndicatorsPen, (float)(P.X - S), (float)(P.Y - H), (float)(P.X + S), (float)(P.Y - H));
                    }
                    if (DeltaYMinus != null)
                    {
                        SBase = P.Y + S + 1;
                        if (System.Double.IsNaN(SBase) || System.Double.IsInfinity(SBase)) throw new System.OverflowException();
                        e.Graphics.DrawLine(FErrorIndicatorsPen, P.X, (float)SBase, P.X, (float)(P.Y + H));
                        e.Graphics.DrawLine(FErrorIndicatorsPen, (float)(P.X - S), (float)(P.Y + H), (float)(P.X + S), (float)(P.Y + H));
                    }
                }
                else base.DrawListItem(e, Style);
            }
            else base.DrawListItem(e, Style);
        }
        /// <summary>
        /// Fits the series ranges so they include the error bars. If the bars are hidden, X or Y
        /// data is missing, or no deviation vector is set, the base calculation is used instead.
        /// Otherwise work happens only when either data vector has grown past FLastCount and the
        /// count reaches FMinCount. FLastCount is updated at the end, so later calls without new
        /// data do nothing.
        /// </summary>
        public override void Calculate()
        {
            int I;
            double Value;
            double MinValue;
            double MaxValue;
            if (FErrorIndicator.Visible && FXData != null && FYData != null)
            {
                if (FdXPlus != null || FdXMinus != null || FdYPlus != null || FdYMinus != null)
                {
                    if (FXData.Count > FLastCount || FYData.Count > FLastCount)
                    {
                        FCount = GetCount();
                        if (FLastCount < FCount && FCount >= FMinCount)
                        {
                            // Starting from an inverted range lets the first qualifying value
                            // replace each bound.
                            MinValue = Borland.Vcl.Units.Math.MaxDouble;
                            MaxValue = -Borland.Vcl.Units.Math.MaxDouble;
                            int LastIndex = FCount - 1;
                            for (I = 0; I <= LastIndex; I++)
                            {
                                // HasValuesAt filters outliers here, so outlier points widen the
                                // lower X bound only when OutliersVisible is set.
                                if (HasValuesAt(I))
                                {
                                    Value = TransformX(FXData[I], I) - GetDxMinus(I);
                                    if (System.Double.IsNaN(Value) || System.Double.IsInfinity(Value)) throw new System.OverflowException();
                                    // On a logarithmic axis, non-positive lower ends are ignored
                                    // because they cannot be placed on that scale.
                                    if (FXAxis.HasLogScaling)
                                    {
                                        if (Value > 0d && Value < MinValue) MinValue = Value;
                                    }
                                    else
                                    {
                                        if (Value < MinValue) MinValue = Value;
                                    }
                                }
                            }
                            // The upper X bound is the transformed X plus its plus deviation,
                            // taken over the same points.
                            for (I = 0; I <= LastIndex; I++)
                            {
                                if (HasValuesAt(I))
                                {
                                    Value = TransformX(FXData[I], I) + GetDxPlus(I);
                                    if (System.Double.IsNaN(Value) || System.Double.IsInfinity(Value)) throw new System.OverflowException();
                                    if (Value > MaxValue) MaxValue = Value;
                                }
                            }
                            // If no index qualified, MinValue is still MaxDouble and MaxValue is
                            // -MaxDouble; the swap turns that into the range from -MaxDouble to
                            // MaxDouble.
                            if (MinValue > MaxValue)
                            {
                                Value = MinValue;
                                MinValue = MaxValue;
                                MaxValue = Value;
                            }
                            // RangeModified is called only when a bound actually changed.
                            if (MinValue != FXStart || MaxValue != FXStop)
                            {
                                FXStart = MinValue;
                                FXStop = MaxValue;
                                FXAxis.RangeModified();
                            }
                            // The Y range is fitted the same way, using DyMinus for the lower
                            // bound and DyPlus for the upper bound.
                            MinValue = Borland.Vcl.Units.Math.MaxDouble;
                            MaxValue = -Borland.Vcl.Units.Math.MaxDouble;
                            for (I = 0; I <= LastIndex; I++)
                            {
                                if (HasValuesAt(I))
                                {
                                    Value = TransformY(FYData[I], I) - GetDyMinus(I);
                                    if (System.Double.IsNaN(Value) || System.Double.IsInfinity(Value)) throw new System.OverflowException();
                                    if (FYAxis.HasLogScaling)
                                    {
                                        if (Value > 0d && Value < MinValue) MinValue = Value;
                                    }
                                    else
                                    {
                                        if (Value < MinValue) MinValue = Value;
                                    }
                                }
                            }
                            for (I = 0; I <= LastIndex; I++)
                            {
                                if (HasValuesAt(I))
                                {
                                    Value = TransformY(FYData[I], I) + GetDyPlus(I);
                                    if (System.Double.IsNaN(Value) || System.Double.IsInfinity(Value)) throw new System.OverflowException();
                                    if (Value > MaxValue) MaxValue = Value;
                                }
                            }
                            if (MinValue > MaxValue)
                            {
                                Value = MinValue;
                                MinValue = MaxValue;
                                MaxValue = Value;
                            }
                            if (MinValue != FYStart || MaxValue != FYStop)
                            {
                                FYStart = MinValue;
                                FYStop = MaxValue;
                                FYAxis.RangeModified();
                            }
                            // After both ranges are fitted, linked markers are checked, points are
                            // flagged for recalculation in the next PaintGr, and the series is
                            // invalidated.
                            CheckLinkedMarkers();
                            FRecalculatePoints = true;
                            Invalidate();
                            FLastCount = FCount;
                        }
                    }
                }
                else base.Calculate();
            }
            else base.Calculate();
        }
        /// <summary>
        /// Stream layout after the base data: the line settings, then the four vector references as
        /// strings in the order plus X, minus X, plus Y, minus Y, then one byte holding false.
        /// ReadFrom(TStream) must read in exactly this order.
        /// </summary>
        public override void WriteTo(Borland.Vcl.TStream Stream)
        {
            base.WriteTo(Stream);
            RtIO.Units.RtIO.ToStream(Stream, FErrorIndicator);
            RtIO.Units.RtIO.StringToStream(Stream, DataRef(DeltaXPlus));
            RtIO.Units.RtIO.StringToStream(Stream, DataRef(DeltaXMinus));
            RtIO.Units.RtIO.StringToStream(Stream, DataRef(DeltaYPlus));
            RtIO.Units.RtIO.StringToStream(Stream, DataRef(DeltaYMinus));
            System.Boolean vDoubleCoordinates = false;
            // One byte is written for vDoubleCoordinates, and here it is always false.
            Stream.Write(vDoubleCoordinates, 1);
        }
        /// <summary>
        /// Reads the layout that WriteTo(TStream) writes. A reference that does not come back as a
        /// TRtCustomDoubleVector becomes null through the as cast, which clears that property.
        /// </summary>
        public override void ReadFrom(Borland.Vcl.TStream Stream)
        {
            base.ReadFrom(Stream);
            RtIO.Units.RtIO.FromStream(Stream, FErrorIndicator);
            DeltaXPlus = RtIO.Units.RtIO.GetComponentFromRef(RtIO.Units.RtIO.StringFromStream(Stream)) as RtVectors.TRtCustomDoubleVector;
            DeltaXMinus = RtIO.Units.RtIO.GetComponentFromRef(RtIO.Units.RtIO.StringFromStream(Stream)) as RtVectors.TRtCustomDoubleVector;
            DeltaYPlus = RtIO.Units.RtIO.GetComponentFromRef(RtIO.Units.RtIO.StringFromStream(Stream)) as RtVectors.TRtCustomDoubleVector;
            DeltaYMinus = RtIO.Units.RtIO.GetComponentFromRef(RtIO.Units.RtIO.StringFromStream(Stream)) as RtVectors.TRtCustomDoubleVector;
            System.Boolean vDoubleCoordinates = false;
            // The trailing byte is read to keep the stream position in step; its value is not
            // used.
            Stream.Read(ref vDoubleCoordinates, 1);
        }
        /// <summary>
        /// Reads the ErrorIndicator child written by WriteToInner. Each vector is assigned through
        /// its property setter, so registration, undo and range refresh run just as for a manual
        /// change.
        /// </summary>
        public override void ReadFrom(Borland.Vcl.IXMLNode Node)
        {
            base.ReadFrom(Node);
            Borland.Vcl.IXMLNode ErrorNode = Node.GetChildNodes().GetNode(Borland.Vcl.OleVariantHelper.op_Implicit("ErrorIndicator"));
            RtIO.Units.RtIO.FromNode(ErrorNode, FErrorIndicator, "Line");
            DeltaXPlus = RtIO.Units.RtIO.GetComponentFromRef(Borland.Vcl.OleVariantHelper.op_Implicit(ErrorNode.GetAttribute("DeltaXPlus"))) as RtVectors.TRtCustomDoubleVector;
            DeltaXMinus = RtIO.Units.RtIO.GetComponentFromRef(Borland.Vcl.OleVariantHelper.op_Implicit(ErrorNode.GetAttribute("DeltaXMinus"))) as RtVectors.TRtCustomDoubleVector;
            DeltaYPlus = RtIO.Units.RtIO.GetComponentFromRef(Borland.Vcl.OleVariantHelper.op_Implicit(ErrorNode.GetAttribute("DeltaYPlus"))) as RtVectors.TRtCustomDoubleVector;
            DeltaYMinus = RtIO.Units.RtIO.GetComponentFromRef(Borland.Vcl.OleVariantHelper.op_Implicit(ErrorNode.GetAttribute("DeltaYMinus"))) as RtVectors.TRtCustomDoubleVector;
        }
        /// <summary>
        /// INI form: the line settings under the key ErrorIndicator, then one string key per vector
        /// reference in the given section.
        /// </summary>
        public override void WriteTo(Borland.Vcl.TCustomIniFile Ini, string Section)
        {
            base.WriteTo(Ini, Section);
            RtIO.Units.RtIO.ToIni(Ini, Section, "ErrorIndicator", FErrorIndicator);
            Ini.WriteString(Section, "DeltaXPlus", DataRef(DeltaXPlus));
            Ini.WriteString(Section, "DeltaXMinus", DataRef(DeltaXMinus));
            Ini.WriteString(Section, "DeltaYPlus", DataRef(DeltaYPlus));
            Ini.WriteString(Section, "DeltaYMinus", DataRef(DeltaYMinus));
        }
        /// <summary>
        /// Each key defaults to the current vector's reference, so a missing key reads back the
        /// reference of the vector already set.
        /// </summary>
        public override void ReadFrom(Borland.Vcl.TCustomIniFile Ini, string Section)
        {
            base.ReadFrom(Ini, Section);
            RtIO.Units.RtIO.FromIni(Ini, Section, "ErrorIndicator", FErrorIndicator);
            DeltaXPlus = RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section, "DeltaXPlus", DataRef(DeltaXPlus))) as RtVectors.TRtCustomDoubleVector;
            DeltaXMinus = RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section, "DeltaXMinus", DataRef(DeltaXMinus))) as RtVectors.TRtCustomDoubleVector;
            DeltaYPlus = RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section, "DeltaYPlus", DataRef(DeltaYPlus))) as RtVectors.TRtCustomDoubleVector;
            DeltaYMinus = RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section, "DeltaYMinus", DataRef(DeltaYMinus))) as RtVectors.TRtCustomDoubleVector;
        }
        /// <summary>
        /// After the base vectors, calls UpdateDB on each deviation vector that is a
        /// TRtDoubleVector with DBData set.
        /// </summary>
        public override void CheckDBVectors()
        {
            base.CheckDBVectors();
            if (FdXPlus != null && FdXPlus is RtVectors.TRtDoubleVector)
            {
                RtVectors.TRtDoubleVector DoubleVector = (RtVectors.TRtDoubleVector)FdXPlus;
                if (DoubleVector.DBData) DoubleVector.UpdateDB();
            }
            if (FdXMinus != null && FdXMinus is RtVectors.TRtDoubleVector)
            {
                RtVectors.TRtDoubleVector DoubleVector = (RtVectors.TRtDoubleVector)FdXMinus;
                if (DoubleVector.DBData) DoubleVector.UpdateDB();
            }
            if (FdYPlus != null && FdYPlus is RtVectors.TRtDoubleVector)
            {
                RtVectors.TRtDoubleVector DoubleVector = (RtVectors.TRtDoubleVector)FdYPlus;
                if (DoubleVector.DBData) DoubleVector.UpdateDB();
            }
            if (FdYMinus != null && FdYMinus is RtVectors.TRtDoubleVector)
            {
                RtVectors.TRtDoubleVector DoubleVector = (RtVectors.TRtDoubleVector)FdYMinus;
                if (DoubleVector.DBData) DoubleVector.UpdateDB();
            }
        }
        /// <summary>
        /// Line settings for the bars. Color, width and dash style feed the pen, and Visible
        /// switches bar drawing, range fitting and the legend bars on or off.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public RtStyles.TRtLineSettings ErrorIndicator
        {
            get
            {
                return FErrorIndicator;
            }
            set
            {
                SetErrorIndicator(value);
            }
        }
        /// <summary>
        /// Vector of plus X deviations, indexed like the X data; its entries are used as absolute
        /// values.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public RtVectors.TRtCustomDoubleVector DeltaXPlus
        {
            get
            {
                return FdXPlus;
            }
            set
            {
                SetDeltaXPlus(value);
            }
        }
        /// <summary>
        /// Vector of minus X deviations, indexed like the X data and subtracted as absolute values.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public RtVectors.TRtCustomDoubleVector DeltaXMinus
        {
            get
            {
                return FdXMinus;
            }
            set
            {
                SetDeltaXMinus(value);
            }
        }
        /// <summary>
        /// Vector of plus Y deviations, indexed like the Y data.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public RtVectors.TRtCustomDoubleVector DeltaYPlus
        {
            get
            {
                return FdYPlus;
            }
            set
            {
                SetDeltaYPlus(value);
            }
        }
        /// <summary>
        /// Vector of minus Y deviations, indexed like the Y data.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public RtVectors.TRtCustomDoubleVector DeltaYMinus
        {
            get
            {
                return FdYMinus;
            }
            set
            {
                SetDeltaYMinus(value);
            }
        }
        /// <summary>
        /// Each transformation holds a single handler, not a multicast list. Adding replaces the
        /// stored handler, and removing clears it only if the same delegate is stored; both go
        /// through the setter, which triggers a range refresh. The Synchronized accessors lock on
        /// the series instance.
        /// </summary>
        public event TRtValueTransformation DxPlusTransformation
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                set_DxPlusTransformation(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (get_DxPlusTransformation() == value) set_DxPlusTransformation(null);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TRtValueTransformation get_DxPlusTransformation()
        {
            TRtValueTransformation result = mGetDxPlusTransformation;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_DxPlusTransformation(TRtValueTransformation Value)
        {
            SetDxPlusTransformation(Value);
        }
        /// <summary>
        /// Follows the same single-handler rules as DxPlusTransformation.
        /// </summary>
        public event TRtValueTransformation DxMinusTransformation
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                set_DxMinusTransformation(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (get_DxMinusTransformation() == value) set_DxMinusTransformation(null);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TRtValueTransformation get_DxMinusTransformation()
        {
            TRtValueTransformation result = mGetDxMinusTransformation;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_DxMinusTransformation(TRtValueTransformation Value)
        {
            SetDxMinusTransformation(Value);
        }
        public event TRtValueTransformation DyPlusTransformation
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                set_DyPlusTransformation(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (get_DyPlusTransformation() == value) set_DyPlusTransformation(null);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TRtValueTransformation get_DyPlusTransformation()
        {
            TRtValueTransformation result = mGetDyPlusTransformation;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_DyPlusTransformation(TRtValueTransformation Value)
        {
            SetDyPlusTransformation(Value);
        }
        public event TRtValueTransformation DyMinusTransformation
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                set_DyMinusTransformation(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (get_DyMinusTransformation() == value) set_DyMinusTransformation(null);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TRtValueTransformation get_DyMinusTransformation()
        {
            TRtValueTransformation result = mGetDyMinusTransformation;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_DyMinusTransformation(TRtValueTransformation Value)
        {
            SetDyMinusTransformation(Value);
        }
        /// <summary>
        /// Receives each drawn point's source index and transformed values before its bars are
        /// drawn, and may change Arg.Pen and Arg.Visible. Unlike the transformations, setting it
        /// does not trigger a range refresh, and adding replaces any stored handler.
        /// </summary>
        public event TRtPenEventHandler OnGetIndicatorsPen
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                set_OnGetIndicatorsPen(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (get_OnGetIndicatorsPen() == value) set_OnGetIndicatorsPen(null);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TRtPenEventHandler get_OnGetIndicatorsPen()
        {
            TRtPenEventHandler result = mOnGetIndicatorsPen;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnGetIndicatorsPen(TRtPenEventHandler Value)
        {
            mOnGetIndicatorsPen = Value;
        }
        /// <summary>
        /// Forces the static constructor of RtSeries.Units.RtSeries to run before this class is
        /// first used.
        /// </summary>
        static TRtPointWithErrorSeries()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtSeries.Units.RtSeries).TypeHandle);
        }
        /// <summary>
        /// Sets FInstanceTypeHandle to this series type and FClassParent from TRtPointSeries.dd.og.
        /// Its __n44d8890f883820620ec58307 override creates a new series for the given owner.
        /// </summary>
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaClass : TRtPointSeries.dd
        {
            public static TRtPointWithErrorSeries.MetaClass of;
            public static Borland.Delphi.TClass Instance => of;

            public MetaClass() : base()
            {
                FInstanceTypeHandle = typeof(TRtPointWithErrorSeries).TypeHandle;
                FClassParent = TRtPointSeries.dd.og;
            }
            /// <summary>
            /// Stores a new MetaClass instance in of, then runs the static constructor of
            /// TRtPointWithErrorSeries.
            /// </summary>
            static MetaClass()
            {
                of = new TRtPointWithErrorSeries.MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtPointWithErrorSeries).TypeHandle);
            }
            /// <summary>
            /// Creates a TRtPointWithErrorSeries owned by AOwner and returns it as object.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                object result;
                result = new TRtPointWithErrorSeries(AOwner);
                return result;
            }
        }
    }
}
