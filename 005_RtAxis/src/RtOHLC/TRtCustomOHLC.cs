/*
 * Models a chart series of open-high-low-close bars: four value vectors (open, high, low and the
 * inherited Y vector used as close) are paired with an X vector, and the series is drawn only
 * while all of them and both axes are linked. Each vector setter updates the vector's
 * related-series list, asks for a free notification and then calls TestAllAssigned, which attaches
 * the series to the graph that owns the Y axis or detaches it. Calculate derives axis ranges from
 * the transformed low and high values. CalculatePoints converts each bar to world coordinates in
 * parallel buffers that FindPoint then hit-tests. The rest saves and restores the vector links and
 * bar width to stream, XML and INI.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Drawing;
using Borland.Delphi;
using Borland.Vcl;
using static RtLocalize.Units.RtLocalize;
using static RtIO.Units.RtIO;

namespace RtOHLC
{
	[Borland.Delphi.TUnitNameAttribute("RtOHLC")]
	public class TRtCustomOHLC : RtSeries.TRtSeries
	{
		/// <summary>
		/// Bit masks tested against the component state of this series, its vectors or its graph;
		/// several of them are combined in TestAllAssigned.
		/// </summary>
		private const int StateLoading = 1;
		private const int StateDestroying = 8;
		private const int StateDesigning = 16;

		/// <summary>
		/// Records the old width on the undo stack before changing it, then maps any value of zero
		/// or below to 1 (setting -3 gives 1). A repaint and a legend refresh follow, because
		/// legend entries use the bar width.
		/// </summary>
		internal void SetBarWidth(float Value)
		{
			if (FBarWidth != Value)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, sCustomOHLCBarWidth.Value, "BarWidth");
				}
				FBarWidth = Value;
				if (FBarWidth <= 0.0f)
				{
					FBarWidth = 1.0f;
				}
				Invalidate();
				if (FGraph != null)
				{
					FGraph.LegendsModified();
				}
			}
		}

		/// <summary>
		/// Moves this series from the old low vector's related list to the new one's, then
		/// re-checks whether all inputs are linked. The old vector's list is left alone while that
		/// vector is being destroyed. FreeNotification makes the vector call Notification when it
		/// is freed, so the link can be cleared there.
		/// </summary>
		internal void SetLowData(RtVectors.TRtCustomDoubleVector Value)
		{
			if (!object.Equals(Value, FLowData))
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, sCustomOHLCLowData.Value, "LowData");
				}
				// Without this removal the old vector would keep this series in its related list.
				if (FLowData != null && ((int)TComponentHelper.get_ComponentState(FLowData) & StateDestroying) == 0)
				{
					FLowData.FRelatedSeries.Remove(this);
				}
				FLowData = Value;
				if (Value != null)
				{
					FLowData.FRelatedSeries.Add(this);
				}
				if (Value != null) Value.FreeNotification(this);
				TestAllAssigned();
			}
		}

		/// <summary>
		/// Same pattern as SetLowData, applied to the open vector.
		/// </summary>
		internal void SetOpenData(RtVectors.TRtCustomDoubleVector Value)
		{
			if (!object.Equals(Value, FOpenData))
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, sCustomOHLCOpenData.Value, "OpenData");
				}
				if (FOpenData != null && ((int)TComponentHelper.get_ComponentState(FOpenData) & StateDestroying) == 0)
				{
					FOpenData.FRelatedSeries.Remove(this);
				}
				FOpenData = Value;
				if (Value != null)
				{
					FOpenData.FRelatedSeries.Add(this);
				}
				if (Value != null) Value.FreeNotification(this);
				TestAllAssigned();
			}
		}

		/// <summary>
		/// Close values live in the inherited YData vector. The assignment is wrapped in an undo
		/// group so that whatever the base setter records becomes one step under the close-data
		/// caption. There is no equality check here; any such check is left to the base setter.
		/// </summary>
		internal void SetCloseData(RtVectors.TRtCustomDoubleVector Value)
		{
			bool UndoChange = FUndoStack != null;
			if (UndoChange)
			{
				FUndoStack.StartGroup(sCustomOHLCCloseData.Value);
			}
			YData = Value;
			if (UndoChange)
			{
				FUndoStack.StopGroup();
			}
		}

		internal RtVectors.TRtCustomDoubleVector GetCloseData()
		{
			RtVectors.TRtCustomDoubleVector result;
			result = YData;
			return result;
		}

		/// <summary>
		/// Same pattern as SetLowData, applied to the high vector.
		/// </summary>
		internal void SetHighData(RtVectors.TRtCustomDoubleVector Value)
		{
			if (!object.Equals(Value, FHighData))
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, sCustomOHLCHighData.Value, "HighData");
				}
				if (FHighData != null && ((int)TComponentHelper.get_ComponentState(FHighData) & StateDestroying) == 0)
				{
					FHighData.FRelatedSeries.Remove(this);
				}
				FHighData = Value;
				if (Value != null)
				{
					FHighData.FRelatedSeries.Add(this);
				}
				if (Value != null) Value.FreeNotification(this);
				TestAllAssigned();
			}
		}

		internal RtSeries.TRtValueTransformation GetCloseValueTransformation()
		{
			RtSeries.TRtValueTransformation result;
			result = get_YValueTransformation();
			return result;
		}

		internal void SetCloseValueTransformation(RtSeries.TRtValueTransformation Value)
		{
			set_YValueTransformation(Value);
		}

		/// <summary>
		/// RangesModified follows so the axis ranges and points are derived again with the new
		/// transformation.
		/// </summary>
		internal void SetLowValueTransformation(RtSeries.TRtValueTransformation Value)
		{
			mLowValueTransformation = Value;
			RangesModified();
		}

		internal void SetHighValueTransformation(RtSeries.TRtValueTransformation Value)
		{
			mHighValueTransformation = Value;
			RangesModified();
		}

		internal void SetOpenValueTransformation(RtSeries.TRtValueTransformation Value)
		{
			mOpenValueTransformation = Value;
			RangesModified();
		}

		/// <summary>
		/// Returns the raw value unchanged when no handler is set. Otherwise the handler receives
		/// the value and its index and its return value replaces the value.
		/// </summary>
		internal double TransformHigh(double Value, int Idx)
		{
			double result;
			RtSeries.TRtTransformEventArgs Args = new RtSeries.TRtTransformEventArgs();
			result = Value;
			if (mHighValueTransformation != null)
			{
				Args.Value = result;
				Args.Index = Idx;
				result = mHighValueTransformation(this, Args);
			}
			return result;
		}

		internal double TransformLow(double Value, int Idx)
		{
			double result;
			RtSeries.TRtTransformEventArgs Args = new RtSeries.TRtTransformEventArgs();
			result = Value;
			if (mLowValueTransformation != null)
			{
				Args.Value = result;
				Args.Index = Idx;
				result = mLowValueTransformation(this, Args);
			}
			return result;
		}

		/// <summary>
		/// Raw low value at Idx, passed through TransformLow; Idx must be below the low vector's
		/// count.
		/// </summary>
		internal double GetLow(int Idx)
		{
			double result;
			result = FLowData[Idx];
			result = TransformLow(result, Idx);
			return result;
		}

		internal double GetHigh(int Idx)
		{
			double result;
			result = FHighData[Idx];
			result = TransformHigh(result, Idx);
			return result;
		}

		/// <summary>
		/// Applies the open transformation inline, with the same identity-when-unset rule as
		/// TransformHigh.
		/// </summary>
		internal double GetOpen(int Idx)
		{
			double result;
			RtSeries.TRtTransformEventArgs Args = new RtSeries.TRtTransformEventArgs();
			result = FOpenData[Idx];
			if (mOpenValueTransformation != null)
			{
				Args.Value = result;
				Args.Index = Idx;
				result = mOpenValueTransformation(this, Args);
			}
			return result;
		}

		/// <summary>
		/// Usable bar count is the shortest of the five vectors, and 0 while any of them is null.
		/// For example, counts X 12, close 10, low 11, open 11 and high 11 give 10.
		/// </summary>
		protected internal override int GetCount()
		{
			int result;
			result = 0;
			if (XData != null && YData != null && FLowData != null && FOpenData != null && FHighData != null)
			{
				result = XData.Count;
				if (YData.Count < result) result = YData.Count;
				if (FLowData.Count < result) result = FLowData.Count;
				if (FOpenData.Count < result) result = FOpenData.Count;
				if (FHighData.Count < result) result = FHighData.Count;
			}
			return result;
		}

		/// <summary>
		/// When a linked vector is removed and this series is not itself being destroyed, the link
		/// is cleared through its property. That route updates related lists and the undo stack and
		/// re-runs TestAllAssigned.
		/// </summary>
		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if (((int)TComponentHelper.get_ComponentState(this) & StateDestroying) == 0 && Operation == TOperation.opRemove)
			{
				if (object.Equals(AComponent, FLowData))
				{
					LowData = null;
				}
				if (object.Equals(AComponent, FOpenData))
				{
					OpenData = null;
				}
				if (object.Equals(AComponent, FHighData))
				{
					HighData = null;
				}
			}
		}

		/// <summary>
		/// Adds a CustomOHLC child that holds references to the open, high and low vectors and the
		/// bar width. Close data is not written here. ReadFrom(IXMLNode) expects this child name
		/// and these attribute names.
		/// </summary>
		protected internal override void WriteToInner(IXMLNode Node)
		{
			IXMLNode NewNode = null;
			base.WriteToInner(Node);
			NewNode = Node.AddChild("CustomOHLC", -1);
			NewNode.SetAttribute("OpenData", DataRef(FOpenData));
			NewNode.SetAttribute("HighData", DataRef(FHighData));
			NewNode.SetAttribute("LowData", DataRef(FLowData));
			NewNode.SetAttribute("BarWidth", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FBarWidth));
		}

		/// <summary>
		/// The three buffers hold, for each drawn bar, the world Y of low, open and high. They stay
		/// parallel to the inherited point and index lists.
		/// </summary>
		public TRtCustomOHLC(Component AOwner) : base(AOwner)
		{
			FLowPoint = new RtVectors.TRtSingleVector();
			FOpenPoint = new RtVectors.TRtSingleVector();
			FHighPoint = new RtVectors.TRtSingleVector();
			FBarWidth = 4.0f;
		}

		/// <summary>
		/// Disposed_ makes repeated calls do nothing, so the buffers are freed only once.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				FLowPoint.Free();
				FOpenPoint.Free();
				FHighPoint.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Turns off the area gradient, which this series does not use. The buffers are cleared
		/// only when FLastPointsCount is 0; otherwise new points are appended to them.
		/// </summary>
		public override void CalculatePoints()
		{
			int i = 0;
			int StartIdx = 0, StopIdx = 0;
			PointF Point = new PointF();
			if (Area.Gradient.Visible)
			{
				Area.Gradient.Visible = false;
			}
			if (FLastPointsCount == 0)
			{
				FPoints.Clear();
				FLowPoint.Clear();
				FOpenPoint.Clear();
				FHighPoint.Clear();
				FPointIndex.Clear();
			}
			if (Count != 0)
			{
				GetCalcPointsStartStop(ref StartIdx, ref StopIdx);
				// For every index in the start/stop range that has values, one entry is added to
				// each of the five parallel lists. This keeps position i aligned across FPoints,
				// FPointIndex, FLowPoint, FOpenPoint and FHighPoint, and FindPoint relies on that.
				for (i = StartIdx; i <= StopIdx; i++)
				{
					if (HasValuesAt(i))
					{
						Point.X = XAxis.NumberToWorld(TransformX(XData[i], i));
						// The close value, through the Y transformation, is used as the point's Y.
						Point.Y = YAxis.NumberToWorld(TransformY(YData[i], i));
						FPoints.Add(Point);
						FPointIndex.Add(i);
						FLowPoint.Add(YAxis.NumberToWorld(GetLow(i)));
						FOpenPoint.Add(YAxis.NumberToWorld(GetOpen(i)));
						FHighPoint.Add(YAxis.NumberToWorld(GetHigh(i)));
					}
				}
				// Records how many bars the buffers reflect and clears the recalculation flag,
				// which FindPoint checks before it trusts the buffers.
				FLastPointsCount = FCount;
				FRecalculatePoints = false;
			}
		}

		/// <summary>
		/// Returns the data index of the first bar that contains (X, Y), or -1. It always returns
		/// -1 while points still need recalculation.
		/// </summary>
		public override int FindPoint(int X, int Y)
		{
			int i = 0;
			float Offset = 0.0f;
			int Result = -1;
			if (!FRecalculatePoints)
			{
				// The horizontal tolerance is half of BarWidth + 1, plus the indicator length for
				// TRtOHLC. With BarWidth 4 the tolerance is 2.5 on each side of the bar's X.
				if (this is TRtOHLC)
				{
					Offset = (float)((FBarWidth + 1.0d) / 2.0d + ((TRtOHLC)this).FIndicatorLength);
				}
				else
				{
					Offset = (float)((FBarWidth + 1.0d) / 2.0d);
				}
				for (i = 0; i <= Points.Count - 1; i++)
				{
					// Y must lie between the high and low points, with the high point holding the
					// smaller coordinate. A hit is mapped back through FPointIndex because skipped
					// outliers make buffer positions differ from data indices.
					if ((double)(Points[i].X - Offset) <= (double)X && (double)(Points[i].X + Offset) >= (double)X && (double)FHighPoint[i] <= (double)Y && (double)FLowPoint[i] >= (double)Y)
					{
						Result = FPointIndex[i];
						break;
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// Runs after every link change. When both axes and all four value vectors are set, the
		/// series joins the graph that owns the Y axis and registers with both axes. At design time
		/// it also fills empty vectors with sample data. If any link is missing, it detaches from
		/// the axes and the graph.
		/// </summary>
		public override void TestAllAssigned()
		{
			double Value = 0, YStep = 0, MinLow = 0, MaxHigh = 0, XStep = 0;
			int Idx;
			bool FillLow, FillHigh, FillClose, FillOpen;
			if (XAxis != null && YAxis != null && FLowData != null && FOpenData != null && FHighData != null && YData != null)
			{
				// The series is moving to a different graph, so it leaves the old graph's list
				// first.
				if (FGraph != null && !object.Equals(FGraph, YAxis.Parent))
				{
					FGraph.FRelatedSeries.Remove(this);
				}
				if (YAxis.Parent is RtGraph2D.TRtGraph2D)
				{
					FGraph = YAxis.Parent as RtGraph2D.TRtGraph2D;
					if (FGraph.FRelatedSeries.IndexOf(this) < 0)
					{
						// A series added in the designer, outside loading, gets the next free
						// layer. A loaded series keeps its stored layer.
						if (((int)TComponentHelper.get_ComponentState(this) & StateDesigning) != 0 && ((int)TComponentHelper.get_ComponentState(this) & StateLoading) == 0)
						{
							FLayer = FGraph.FRelatedSeries.Count;
						}
						FGraph.FRelatedSeries.Add(this);
						FGraph.FreeNotification(this);
						// Inherits the graph's undo stack if none is assigned yet.
						if (UndoStack == null) UndoStack = FGraph.UndoStack;
					}
				}
				if ((FGraph == null || ((int)TComponentHelper.get_ComponentState(FGraph) & StateDestroying) == 0) && FGraph != null)
				{
					// With no X vector, X falls back to FIndexer, which is then pointed at the
					// close data.
					if (XData == null)
					{
						XData = FIndexer;
					}
					if (object.Equals(XData, FIndexer))
					{
						FIndexer.RefVector = YData;
					}
					if (XAxis.FRelatedSeries.IndexOf(this) < 0)
					{
						XAxis.FRelatedSeries.Add(this);
					}
					if (YAxis.FRelatedSeries.IndexOf(this) < 0)
					{
						YAxis.FRelatedSeries.Add(this);
					}
					// Design-time sample data. Only an empty plain TRtDoubleVector is filled, and
					// it gets 11 bars. The graph is held in BeginUpdate until EndUpdate, so all
					// additions cause one refresh.
					if (((int)TComponentHelper.get_ComponentState(this) & StateDesigning) != 0)
					{
						FGraph.BeginUpdate();
						FillLow = FLowData is RtVectors.TRtDoubleVector && FLowData.Count == 0;
						FillHigh = FHighData is RtVectors.TRtDoubleVector && FHighData.Count == 0;
						FillClose = YData is RtVectors.TRtDoubleVector && YData.Count == 0;
						FillOpen = FOpenData is RtVectors.TRtDoubleVector && FOpenData.Count == 0;
						// YStep is a tenth of the Y axis span. With axis 0..100, YStep is 10 and
						// bar 5 is centred at 50.
						YStep = (YAxis.Stop - YAxis.Start) / 10.0d;
						MinLow = Borland.Vcl.Units.Math.MaxDouble;
						MaxHigh = -Borland.Vcl.Units.Math.MaxDouble;
						for (Idx = 0; Idx <= 10; Idx++)
						{
							Value = YAxis.Start + Idx * YStep;
							if (FillLow)
							{
								// Random() lies in [0,1), so low is centre minus up to three
								// steps; for bar 5 that is in (20, 50]. High in the next branch is
								// centre plus up to three steps, in [50, 80).
								FLowData.Add(Value - YStep * Borland.Delphi.Units.System.Random() * 3.0d);
								if (FLowData[Idx] < MinLow) MinLow = FLowData[Idx];
							}
							if (FillHigh)
							{
								FHighData.Add(Value + YStep * Borland.Delphi.Units.System.Random() * 3.0d);
								if (FHighData[Idx] > MaxHigh) MaxHigh = FHighData[Idx];
							}
							// Close and open are drawn uniformly between that bar's low and high.
							Value = FHighData[Idx] - FLowData[Idx];
							if (FillClose)
							{
								YData.Add(Value * Borland.Delphi.Units.System.Random() + FLowData[Idx]);
							}
							if (FillOpen)
							{
								FOpenData.Add(Value * Borland.Delphi.Units.System.Random() + FLowData[Idx]);
							}
						}
						// Rescales all filled values so that [MinLow, MaxHigh] maps onto the axis
						// span. For example, MinLow -25 and MaxHigh 125 on axis 0..100 give a
						// factor of 100/150, so -25 becomes 0 and 125 becomes 100.
						Value = (YAxis.Stop - YAxis.Start) / (MaxHigh - MinLow);
						for (Idx = 0; Idx <= 10; Idx++)
						{
							if (FillLow) FLowData[Idx] = (FLowData[Idx] - MinLow) * Value + YAxis.Start;
							if (FillHigh) FHighData[Idx] = (FHighData[Idx] - MinLow) * Value + YAxis.Start;
							if (FillClose) YData[Idx] = (YData[Idx] - MinLow) * Value + YAxis.Start;
							if (FillOpen) FOpenData[Idx] = (FOpenData[Idx] - MinLow) * Value + YAxis.Start;
						}
						// Sample X values: the first is exactly the axis start and the last
						// exactly the stop. The nine between sit on tenth steps, each pushed right
						// by up to 20% of a step.
						if (XData != null && XData is RtVectors.TRtDoubleVector && XData.Count == 0)
						{
							XStep = (XAxis.Stop - XAxis.Start) / 10.0d;
							XData.Add(XAxis.Start);
							for (Idx = 1; Idx <= 9; Idx++)
							{
								XData.Add(XAxis.Start + (Idx * XStep + Borland.Delphi.Units.System.Random() * XStep * 0.2d));
							}
							XData.Add(XAxis.Stop);
						}
						YAxis.ShrinkOtherYs();
						FGraph.EndUpdate();
					}
					// Runs for any attached series, designing or not, so ranges, legends and the
					// graph are refreshed after each link change.
					RangesModified();
					FGraph.LegendsModified();
					FGraph.Modified();
				}
			}
			else
			{
				// Detach branch: unregisters from both axes and the graph. It then tells the graph
				// so its Y range, series list and legends refresh without this series.
				if (XAxis != null && XAxis.FRelatedSeries != null && XAxis.FRelatedSeries.IndexOf(this) >= 0)
				{
					XAxis.FRelatedSeries.Remove(this);
				}
				if (YAxis != null && YAxis.FRelatedSeries != null && YAxis.FRelatedSeries.IndexOf(this) >= 0)
				{
					YAxis.FRelatedSeries.Remove(this);
				}
				if (FGraph != null)
				{
					FGraph.FRelatedSeries.Remove(this);
					if (FGraph.PrimaryYAxis != null) FGraph.PrimaryYAxis.RangeModified();
					FGraph.SeriesModified();
					FGraph.LegendsModified();
					FGraph = null;
				}
			}
		}

		/// <summary>
		/// Recomputes ranges only when some vector has grown past FLastCount and the usable count
		/// has reached FMinCount. X range comes from transformed X values. Y range comes from
		/// transformed low minimum and high maximum, so open and close are not used. Axes are
		/// notified only when their bounds change.
		/// </summary>
		public override void Calculate()
		{
			int Idx = 0;
			double Value = 0, MinX = 0, MaxX = 0, MinY = 0, MaxY = 0;
			if (XData != null && YData != null && FLowData != null && FOpenData != null && FHighData != null)
			{
				if (XData.Count > FLastCount || YData.Count > FLastCount || FLowData.Count > FLastCount || FOpenData.Count > FLastCount || FHighData.Count > FLastCount)
				{
					FCount = GetCount();
					if (FLastCount < FCount && FCount >= FMinCount)
					{
						MinX = Borland.Vcl.Units.Math.MaxDouble;
						MaxX = -Borland.Vcl.Units.Math.MaxDouble;
						MinY = Borland.Vcl.Units.Math.MaxDouble;
						MaxY = -Borland.Vcl.Units.Math.MaxDouble;
						for (Idx = 0; Idx <= FCount - 1; Idx++)
						{
							if (HasValuesAt(Idx))
							{
								Value = TransformX(XData[Idx], Idx);
								if (Value < MinX) MinX = Value;
								if (Value > MaxX) MaxX = Value;
								Value = TransformLow(FLowData[Idx], Idx);
								if (Value < MinY) MinY = Value;
								Value = TransformHigh(FHighData[Idx], Idx);
								if (Value > MaxY) MaxY = Value;
							}
						}
						if (MinX != FXStart || MaxX != FXStop)
						{
							FXStart = MinX;
							FXStop = MaxX;
							XAxis.RangeModified();
						}
						if (MinY != FYStart || MaxY != FYStop)
						{
							FYStart = MinY;
							FYStop = MaxY;
							YAxis.RangeModified();
						}
						// Flags the points for recalculation, so FindPoint returns -1 until
						// CalculatePoints runs again.
						CheckLinkedMarkers();
						FRecalculatePoints = true;
						Invalidate();
						FLastCount = FCount;
					}
				}
			}
		}

		/// <summary>
		/// With OutliersVisible every index counts. Otherwise an index is skipped when any one of
		/// the five vectors marks it as an outlier.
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
				if (XData.IsOutlier(Idx) || YData.IsOutlier(Idx) || FLowData.IsOutlier(Idx) || FOpenData.IsOutlier(Idx) || FHighData.IsOutlier(Idx))
				{
					result = false;
				}
				else
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Stream layout after the base data: open, high and low references, then 4 bytes of bar
		/// width, then a one-byte flag written as false. ReadFrom(TStream) must read the same
		/// fields in the same order.
		/// </summary>
		public override void WriteTo(TStream Stream)
		{
			base.WriteTo(Stream);
			StringToStream(Stream, DataRef(FOpenData));
			StringToStream(Stream, DataRef(FHighData));
			StringToStream(Stream, DataRef(FLowData));
			Stream.Write(FBarWidth, 4);
			bool aux = false;
			Stream.Write(aux, 1);
		}

		public override void ReadFrom(TStream Stream)
		{
			base.ReadFrom(Stream);
			// Links are restored through the properties, so related lists, free notifications and
			// TestAllAssigned run as for a normal assignment. A reference that does not resolve to
			// a vector gives null.
			OpenData = GetComponentFromRef(StringFromStream(Stream)) as RtVectors.TRtCustomDoubleVector;
			HighData = GetComponentFromRef(StringFromStream(Stream)) as RtVectors.TRtCustomDoubleVector;
			LowData = GetComponentFromRef(StringFromStream(Stream)) as RtVectors.TRtCustomDoubleVector;
			float aux = 0.0f;
			Stream.Read(ref aux, 4);
			BarWidth = aux;
			// Reads the one-byte flag so the stream position moves past it; the value itself is
			// not used.
			bool aux_ = false;
			Stream.Read(ref aux_, 1);
		}

		public override void ReadFrom(IXMLNode Node)
		{
			IXMLNode NewNode = null;
			base.ReadFrom(Node);
			// Reads the CustomOHLC child written by WriteToInner.
			NewNode = Node.GetChildNodes().GetNode("CustomOHLC");
			OpenData = GetComponentFromRef(Convert.ToString(NewNode.GetAttribute("OpenData"))) as RtVectors.TRtCustomDoubleVector;
			HighData = GetComponentFromRef(Convert.ToString(NewNode.GetAttribute("HighData"))) as RtVectors.TRtCustomDoubleVector;
			LowData = GetComponentFromRef(Convert.ToString(NewNode.GetAttribute("LowData"))) as RtVectors.TRtCustomDoubleVector;
			BarWidth = (float)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Convert.ToString(NewNode.GetAttribute("BarWidth")));
		}

		public override void WriteTo(TCustomIniFile Ini, string Section)
		{
			base.WriteTo(Ini, Section);
			Ini.WriteString(Section, "OpenData", DataRef(FOpenData));
			Ini.WriteString(Section, "HighData", DataRef(FHighData));
			Ini.WriteString(Section, "LowData", DataRef(FLowData));
			Ini.WriteString(Section, "BarWidth", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FBarWidth));
		}

		/// <summary>
		/// A missing key falls back to the current link or width, so that setting keeps its value.
		/// </summary>
		public override void ReadFrom(TCustomIniFile Ini, string Section)
		{
			base.ReadFrom(Ini, Section);
			OpenData = GetComponentFromRef(Ini.ReadString(Section, "OpenData", DataRef(FOpenData))) as RtVectors.TRtCustomDoubleVector;
			HighData = GetComponentFromRef(Ini.ReadString(Section, "HighData", DataRef(FHighData))) as RtVectors.TRtCustomDoubleVector;
			LowData = GetComponentFromRef(Ini.ReadString(Section, "LowData", DataRef(FLowData))) as RtVectors.TRtCustomDoubleVector;
			BarWidth = (float)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "BarWidth", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FBarWidth)));
		}

		/// <summary>
		/// For each linked open, high or low vector that is a TRtDoubleVector bound to a database
		/// (DBData), UpdateDB is called. Other vector types are passed over.
		/// </summary>
		public override void CheckDBVectors()
		{
			base.CheckDBVectors();
			if ((FLowData != null) && (FLowData as RtVectors.TRtDoubleVector != null))
			{
				RtVectors.TRtDoubleVector LowVector = (RtVectors.TRtDoubleVector)FLowData;
				if (LowVector.DBData)
				{
					LowVector.UpdateDB();
				}
			}
			if ((FOpenData != null) && (FOpenData as RtVectors.TRtDoubleVector != null))
			{
				RtVectors.TRtDoubleVector OpenVector = (RtVectors.TRtDoubleVector)FOpenData;
				if (OpenVector.DBData)
				{
					OpenVector.UpdateDB();
				}
			}
			if ((FHighData != null) && (FHighData as RtVectors.TRtDoubleVector != null))
			{
				RtVectors.TRtDoubleVector HighVector = (RtVectors.TRtDoubleVector)FHighData;
				if (HighVector.DBData)
				{
					HighVector.UpdateDB();
				}
			}
		}

		/// <summary>
		/// Public access to the bar width; writes go through SetBarWidth, so the clamp and undo
		/// apply.
		/// </summary>
		[Browsable(true)]
		public float BarWidth
		{
			get
			{
				float result;
				result = FBarWidth;
				return result;
			}
			set
			{
				SetBarWidth(value);
			}
		}

		[Browsable(true)]
		public RtVectors.TRtCustomDoubleVector OpenData
		{
			get
			{
				RtVectors.TRtCustomDoubleVector result;
				result = FOpenData;
				return result;
			}
			set
			{
				SetOpenData(value);
			}
		}

		/// <summary>
		/// Alias for YData under the close-data name; writes go through SetCloseData for the
		/// grouped undo step.
		/// </summary>
		[Browsable(true)]
		public RtVectors.TRtCustomDoubleVector CloseData
		{
			get
			{
				RtVectors.TRtCustomDoubleVector result;
				result = GetCloseData();
				return result;
			}
			set
			{
				SetCloseData(value);
			}
		}

		[Browsable(true)]
		public RtVectors.TRtCustomDoubleVector HighData
		{
			get
			{
				RtVectors.TRtCustomDoubleVector result;
				result = FHighData;
				return result;
			}
			set
			{
				SetHighData(value);
			}
		}

		[Browsable(true)]
		public RtVectors.TRtCustomDoubleVector LowData
		{
			get
			{
				RtVectors.TRtCustomDoubleVector result;
				result = FLowData;
				return result;
			}
			set
			{
				SetLowData(value);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public RtSeries.TRtValueTransformation get_LowValueTransformation()
		{
			RtSeries.TRtValueTransformation result;
			result = mLowValueTransformation;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_LowValueTransformation(RtSeries.TRtValueTransformation Value)
		{
			SetLowValueTransformation(Value);
		}

		/// <summary>
		/// Holds a single handler: add replaces any current handler, and remove clears it only when
		/// the same delegate is passed. The same rule holds for the open, high and close
		/// transformation events.
		/// </summary>
		public event RtSeries.TRtValueTransformation LowValueTransformation
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				set_LowValueTransformation(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				if (object.Equals(get_LowValueTransformation(), value))
				{
					set_LowValueTransformation(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public RtSeries.TRtValueTransformation get_OpenValueTransformation()
		{
			RtSeries.TRtValueTransformation result;
			result = mOpenValueTransformation;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OpenValueTransformation(RtSeries.TRtValueTransformation Value)
		{
			SetOpenValueTransformation(Value);
		}

		public event RtSeries.TRtValueTransformation OpenValueTransformation
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				set_OpenValueTransformation(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				if (object.Equals(get_OpenValueTransformation(), value))
				{
					set_OpenValueTransformation(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public RtSeries.TRtValueTransformation get_HighValueTransformation()
		{
			RtSeries.TRtValueTransformation result;
			result = mHighValueTransformation;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_HighValueTransformation(RtSeries.TRtValueTransformation Value)
		{
			SetHighValueTransformation(Value);
		}

		public event RtSeries.TRtValueTransformation HighValueTransformation
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				set_HighValueTransformation(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				if (object.Equals(get_HighValueTransformation(), value))
				{
					set_HighValueTransformation(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public RtSeries.TRtValueTransformation get_CloseValueTransformation()
		{
			RtSeries.TRtValueTransformation result;
			result = GetCloseValueTransformation();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_CloseValueTransformation(RtSeries.TRtValueTransformation Value)
		{
			SetCloseValueTransformation(Value);
		}

		/// <summary>
		/// Backed by the inherited Y transformation, so GetCloseValueTransformation and the base Y
		/// value share one handler.
		/// </summary>
		public event RtSeries.TRtValueTransformation CloseValueTransformation
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				set_CloseValueTransformation(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				if (object.Equals(get_CloseValueTransformation(), value))
				{
					set_CloseValueTransformation(null);
				}
			}
		}

		/// <summary>
		/// This and the following members republish inherited settings as browsable, forwarding
		/// every read and write to the base series unchanged.
		/// </summary>
		[Browsable(true)]
		public bool AutoUpdate
		{
			get
			{
				bool result;
				result = base.AutoUpdate;
				return result;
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
				bool result;
				result = base.OutliersVisible;
				return result;
			}
			set
			{
				base.OutliersVisible = value;
			}
		}

		[Browsable(true)]
		public RtAxis.TRtAxis XAxis
		{
			get
			{
				RtAxis.TRtAxis result;
				result = base.XAxis;
				return result;
			}
			set
			{
				base.XAxis = value;
			}
		}

		[Browsable(true)]
		public RtAxis.TRtAxis YAxis
		{
			get
			{
				RtAxis.TRtAxis result;
				result = base.YAxis;
				return result;
			}
			set
			{
				base.YAxis = value;
			}
		}

		[Browsable(true)]
		public RtVectors.TRtCustomDoubleVector XData
		{
			get
			{
				RtVectors.TRtCustomDoubleVector result;
				result = base.XData;
				return result;
			}
			set
			{
				base.XData = value;
			}
		}

		[Browsable(true)]
		public RtVectors.TRtCustomDoubleVector YData
		{
			get
			{
				RtVectors.TRtCustomDoubleVector result;
				result = base.YData;
				return result;
			}
			set
			{
				base.YData = value;
			}
		}

		[Browsable(true)]
		public RtStyles.TRtLineSettings Line
		{
			get
			{
				RtStyles.TRtLineSettings result;
				result = base.Line;
				return result;
			}
			set
			{
				base.Line = value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public RtSeries.TRtValueTransformation get_XValueTransformation()
		{
			RtSeries.TRtValueTransformation result;
			result = base.get_XValueTransformation();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_XValueTransformation(RtSeries.TRtValueTransformation Value)
		{
			base.set_XValueTransformation(Value);
		}

		/// <summary>
		/// Unlike the OHLC transformation events, this event forwards add and remove to the base
		/// event's own add and remove.
		/// </summary>
		public event RtSeries.TRtValueTransformation XValueTransformation
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				base.XValueTransformation += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				base.XValueTransformation -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public RtSeries.TRtPenEventHandler get_OnGetPen()
		{
			RtSeries.TRtPenEventHandler result;
			result = base.get_OnGetPen();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnGetPen(RtSeries.TRtPenEventHandler Value)
		{
			base.set_OnGetPen(Value);
		}

		/// <summary>
		/// Forwards pen-event subscriptions to the base series.
		/// </summary>
		public event RtSeries.TRtPenEventHandler OnGetPen
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				base.OnGetPen += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				base.OnGetPen -= value;
			}
		}
	}
}
