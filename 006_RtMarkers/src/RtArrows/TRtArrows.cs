/*
 * Draws one straight line per data point, from the transformed (X, Y) value to the same value plus
 * the point's DeltaX and DeltaY, with optional handlers that transform the deltas. TestAllAssigned
 * is the hub: each data or axis change runs it to register the series with its axes, with the
 * graph that owns the Y axis, and with the delta vectors. Calculate widens the axis ranges to
 * cover both tails and tips. CalculatePoints then fills the parallel FPoints and FTips lists,
 * which PaintGr draws with a handler's pen, a gradient pen or the plain line pen. The arrow
 * settings and delta references round-trip in the same order through streams, XML nodes and INI
 * sections.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;

namespace RtArrows
{
/**
 * Displays a series of arrows, each drawn from a data point to the
 * point that is offset by its delta values.
 */
[Borland.Delphi.TUnitNameAttribute("RtArrows")]
public partial class TRtArrows : RtSeries.TRtSeries
{
	/// <summary>
	/// Arrow settings; the constructor also installs this object as the inherited FLineSettings, so
	/// line styling inherited from the base series acts on it.
	/// </summary>
	protected RtStyles.TRtArrowSettings FArrow = default;
	/// <summary>
	/// Per-point X offsets added to the transformed X value to find each arrow tip; a missing
	/// vector makes GetCount return 0.
	/// </summary>
	protected RtVectors.TRtCustomDoubleVector FdX = default;
	/// <summary>
	/// Per-point Y offsets, paired index by index with FdX, XData and YData.
	/// </summary>
	protected RtVectors.TRtCustomDoubleVector FdY = default;
	
	/// <summary>
	/// Screen positions of the arrow tips, kept parallel to FPoints so that entry i of each list
	/// forms one arrow.
	/// </summary>
	protected RtVectors.TRtPointVector FTips = default;
	
	/**
	 * Set non-nil if transforming x delta values.  
	 */
	protected RtSeries.TRtValueTransformation mXDeltaTransformation = default;
	
	/**
	 * Set non-nil if transforming y delta values.  
	 */
	protected RtSeries.TRtValueTransformation mYDeltaTransformation = default;
	
	/// <summary>
	/// Bit flags tested against ComponentState cast to int; each test masks out a single bit.
	/// </summary>
	private const int csLoading = 1;
	private const int csDestroying = 8;
	private const int csDesigning = 16;
	
	/// <summary>
	/// Swaps the X delta vector. An equal value does nothing and records no undo step. The old
	/// vector drops this series from its FRelatedSeries unless that vector is itself being
	/// destroyed. The undo entry is pushed before the field changes, so it captures the previous
	/// vector.
	/// </summary>
	internal void SetDeltaX(RtVectors.TRtCustomDoubleVector Value)
	{
		if (!object.Equals((object) (Value), (object) (FdX)))
		{
			if ((FdX != null) && (((int) Borland.Vcl.TComponentHelper.get_ComponentState(FdX) & csDestroying) == 0))
			{
				FdX.FRelatedSeries.Remove(this);
			}
			if (FUndoStack != null)
			{
				FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(global::RtLocalize.Units.RtLocalize), "RtLocalize:sArrowsDeltaX"), "DeltaX");
			}
			FdX = Value;
			if (Value != null) 
			{
				// Registering with the new vector and asking for a free notification lets
				// Notification clear DeltaX if that vector goes away first.
				FdX.FRelatedSeries.Add(this);
			}
			Value?.FreeNotification(this);
			// Re-checks whether every input is set, which registers the series with the graph or
			// unregisters it.
			TestAllAssigned();
		}
	}
	
	/// <summary>
	/// Same steps as SetDeltaX, applied to the Y delta vector and the DeltaY undo entry.
	/// </summary>
	internal void SetDeltaY(RtVectors.TRtCustomDoubleVector Value)
	{
		if (!object.Equals((object) (Value), (object) (FdY)))
		{
			if ((FdY != null) && (((int) Borland.Vcl.TComponentHelper.get_ComponentState(FdY) & csDestroying) == 0))
			{
				FdY.FRelatedSeries.Remove(this);
			}
			if (FUndoStack != null)
			{
				FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(global::RtLocalize.Units.RtLocalize), "RtLocalize:sArrowsDeltaY"), "DeltaY");
			}
			FdY = Value;
			if (Value != null) 
			{
				FdY.FRelatedSeries.Add(this);
			}
			Value?.FreeNotification(this);
			TestAllAssigned();
		}
	}
	
	/// <summary>
	/// Swapping the handler changes every tip position, so the ranges are flagged for recalculation
	/// right away.
	/// </summary>
	internal void SetXDeltaTransformation(RtSeries.TRtValueTransformation Value)
	{
		mXDeltaTransformation = Value;
		RangesModified();
	}
	
	internal void SetYDeltaTransformation(RtSeries.TRtValueTransformation Value)
	{
		mYDeltaTransformation = Value;
		RangesModified();
	}
	
	/// <summary>
	/// Returns the raw X delta at Idx, passed through the X delta handler when one is set; the
	/// handler gets both the value and the index, so it can vary per point.
	/// </summary>
	internal double GetDx(int Idx)
	{
		double Result = (double) (FdX[Idx]);
		
		if (mXDeltaTransformation != null) 
		{
			RtSeries.TRtTransformEventArgs args = default;
			args.Value = Result;
			args.Index = Idx;
			Result = mXDeltaTransformation.Invoke(this, args);
		}
		
		return Result;
	}
	
	internal double GetDy(int Idx)
	{
		double Result = (double) (FdY[Idx]);
		
		if (mYDeltaTransformation != null) 
		{
			RtSeries.TRtTransformEventArgs args = default;
			args.Value = Result;
			args.Index = Idx;
			Result = mYDeltaTransformation.Invoke(this, args);
		}
		
		return Result;
	}
	
	
	/// <summary>
	/// Only indices present in all four vectors can be drawn, so the count is the smallest of their
	/// lengths. For example, X=10, Y=8, dX=12 and dY=9 give 8. If any vector is missing the count
	/// is 0.
	/// </summary>
	protected internal override int GetCount()
	{
		int Result = 0;
		
		if (((XData != null) && (YData != null)) && ((FdX != null) && (FdY != null))) 
		{
			Result = XData.Count;
			if (YData.Count < Result) 
			{
				Result = YData.Count;
			}
			if (FdX.Count < Result) 
			{
				Result = FdX.Count;
			}
			if (FdY.Count < Result) 
			{
				Result = FdY.Count;
			}
		}
		
		return Result;
	}
	
	/// <summary>
	/// When a delta vector is removed while this series is still alive, clearing it through the
	/// property also runs TestAllAssigned, which detaches the series from its axes and graph.
	/// </summary>
	protected internal override void Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation)
	{
		base.Notification(AComponent, Operation);
		if ((((int) Borland.Vcl.TComponentHelper.get_ComponentState(this) & csDestroying) == 0) && (Operation == 
			Borland.Vcl.TOperation.opRemove)) 
		{
			if (object.Equals((object) (AComponent), (object) (FdX))) 
			{
				DeltaX = null;
			}
			if (object.Equals((object) (AComponent), (object) (FdY))) 
			{
				DeltaY = null;
			}
		}
	}
	
	/// <summary>
	/// Adds an "Arrows" child holding the visibility, the three size values as strings, and
	/// references to the delta vectors; ReadFrom(IXMLNode) reads these same attribute names back.
	/// </summary>
	protected internal override void WriteToInner(Borland.Vcl.IXMLNode Node)
	{
		base.WriteToInner(Node);
		Borland.Vcl.IXMLNode tmp;
		
		tmp = Node.AddChild("Arrows", -1);
		tmp.SetAttribute("Visible", FArrow.Visible);
		tmp.SetAttribute("PointLength", global::RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrow.PointLength));
		tmp.SetAttribute("InnerLength", global::RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrow.InnerLength));
		tmp.SetAttribute("PointHeight", global::RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrow.PointHeight));
		tmp.SetAttribute("DeltaX", DataRef(FdX));
		tmp.SetAttribute("DeltaY", DataRef(FdY));
	}
	
	/// <summary>
	/// The base line settings are freed and replaced by the arrow settings, so the series never
	/// holds two line-style objects. FMinCount of 1 lets Calculate update ranges once a single
	/// complete point exists.
	/// </summary>
	public TRtArrows(System.ComponentModel.Component AOwner) : base(AOwner)
	{
		FArrow = new global::RtStyles.TRtArrowSettings(TestVisbleChanged);
		FLineSettings.Free();
		FLineSettings = FArrow;
		FTips = new RtVectors.TRtPointVector();
		FMinCount = 1;
	}
	
	/// <summary>
	/// The Disposed_ flag makes a second call do nothing; the tip list is freed before the base
	/// class tears down the rest.
	/// </summary>
	public override void Dispose()
	{
		if (!Disposed_) 
		{
			FTips.Free();
			base.Dispose();
			Disposed_ = true;
		}
	}
	
	/// <summary>
	/// A zero FLastPointsCount empties the point, index and tip lists first; otherwise points for
	/// the range from GetCalcPointsStartStop are appended to what is already there.
	/// </summary>
	public override void CalculatePoints()
	{
		if (FLastPointsCount == 0) 
		{
			FPoints.Clear();
			FPointIndex.Clear();
			FTips.Clear();
		}
		int i = 0;
		int iFrom = 0;
		int iTo = 0;
		float x = 0;
		float y = 0;
		float mx = 0;
		float my = 0;
		double tx = 0;
		double ty = 0;
		
		if (FCount != 0) 
		{
			GetCalcPointsStartStop(ref iFrom, ref iTo);
			
			for (i = iFrom; i <= iTo; i++)
			{
				// Points filtered out by HasValuesAt add nothing to either list, so FPoints and
				// FTips stay the same length.
				if (HasValuesAt(i)) 
				{
					// The tail uses the transformed data value. The tip adds the delta to that
					// transformed value, so a value transformation does not scale the delta. A
					// non-finite sum fails the range test and throws OverflowException.
					x = (float) (XAxis.NumberToWorld(TransformX(XData[i], i)));
					y = (float) (YAxis.NumberToWorld(TransformY(YData[i], i)));
					
					
					mx = (float) (XAxis.NumberToWorld(((tx = TransformX(XData[i], i) + GetDx(i)) <= double.MaxValue) && (tx >= double.MinValue) ? tx : throw new System.OverflowException()));
					my = (float) (YAxis.NumberToWorld(((ty = TransformY(YData[i], i) + GetDy(i)) <= double.MaxValue) && (ty >= double.MinValue) ? ty : throw new System.OverflowException()));
					
					FPoints.Add(new System.Drawing.PointF(x, y));
					FPointIndex.Add(i);
					FTips.Add(new System.Drawing.PointF(mx, my));
				}
			}
			FPointCount = FPoints.Count;
			// Recording the count and clearing the flag stops PaintGr from recomputing until
			// Calculate marks the points stale again.
			FLastPointsCount = FCount;
			FRecalculatePoints = false;
		}
	}
	
	/// <summary>
	/// With OutliersVisible every index counts. Otherwise an outlier flag at Idx in any of the four
	/// vectors hides that arrow from both range calculation and drawing.
	/// </summary>
	public override bool HasValuesAt(int Idx)
	{
		bool Result = false;
		if (OutliersVisible) 
		{
			Result = true;
		}
		else 
		{
			
			if ((XData.IsOutlier(Idx)) || ((YData.IsOutlier(Idx)) || ((FdX.IsOutlier(Idx)) || (FdY.IsOutlier(Idx)))))
			{
				Result = false;
			}
			else 
			{
				Result = true;
			}
		}
		
		return Result;
	}
	
	/// <summary>
	/// The series draws only when the component and its arrow settings are both visible.
	/// </summary>
	public override bool SeriesVisible()
	{
		bool Result = false;
		
		if (Visible && (FArrow.Visible)) 
		{
			Result = true;
		}
		else 
		{
			Result = false;
		}
		
		return Result;
	}
	
	
	/// <summary>
	/// Completes the setup only when both axes, at least one data vector and both delta vectors are
	/// set. Otherwise it falls through to the end, which unregisters the series everywhere. The
	/// graph is taken as the Y axis's parent, and a previous graph that no longer owns the Y axis
	/// drops this series first.
	/// </summary>
	public override void TestAllAssigned()
	{
		double a = 0;
		double b = 0;
		double c = 0;
		double d = 0;
		double e = 0;
		double f = 0;
		double g = 0;
		double h = 0;
		double j = 0;
		double k = 0;
		
		if ((XAxis != null) && (YAxis != null))
		{
			if ((XData != null) || (YData != null))
			{
				if ((FdX != null) && (FdY != null))
				{
					if ((FGraph != null) && !object.Equals((object) (FGraph), (object) (((Borland.Vcl.TControl) YAxis).Parent))) 
					{
						FGraph.FRelatedSeries.Remove(this);
					}
					if (((Borland.Vcl.TControl) YAxis).Parent is global::RtGraph2D.TRtGraph2D)
					{
						FGraph = (((Borland.Vcl.TControl) YAxis).Parent as global::RtGraph2D.TRtGraph2D);
						if (FGraph.FRelatedSeries.IndexOf(this) < 0) 
						{
							// A series added at design time outside loading goes on a new top
							// layer, numbered by how many series the graph already holds.
							if ((((int) Borland.Vcl.TComponentHelper.get_ComponentState(this) & csDesigning) != 0) && 
								(((int) Borland.Vcl.TComponentHelper.get_ComponentState(this) & csLoading) == 0)) 
							{
								FLayer = FGraph.FRelatedSeries.Count;
							}
							FGraph.FRelatedSeries.Add(this);
							FGraph.FreeNotification(this);
							// The graph's undo stack is adopted only when the series has none of
							// its own.
							if (UndoStack == null) 
							{
								UndoStack = FGraph.UndoStack;
							}
						}
					}
					if ((FGraph == null) || (((int) Borland.Vcl.TComponentHelper.get_ComponentState(FGraph) & csDestroying) == 0))
					{
						if (FGraph != null)
						{
							// A missing X or Y vector is replaced by the shared indexer, whose
							// reference vector is set to the other axis's data, so a single data
							// vector still yields points.
							if (XData == null) 
							{
								XData = FIndexer;
							}
							if (object.Equals((object) (XData), (object) (FIndexer))) 
							{
								FIndexer.RefVector = YData;
							}
							if (YData == null) 
							{
								YData = FIndexer;
							}
							if (object.Equals((object) (YData), (object) (FIndexer))) 
							{
								FIndexer.RefVector = XData;
							}
							if (XAxis.FRelatedSeries.IndexOf(this) < 0) 
							{
								XAxis.FRelatedSeries.Add(this);
							}
							if (YAxis.FRelatedSeries.IndexOf(this) < 0) 
							{
								YAxis.FRelatedSeries.Add(this);
							}
							// At design time, empty vectors are filled with sample data so the
							// component shows something. EndUpdate must pair with BeginUpdate,
							// which batches the refreshes.
							if (((int) Borland.Vcl.TComponentHelper.get_ComponentState(this) & csDesigning) != 0)
							{
								FGraph.BeginUpdate();
								int i = 0;
								double s = 0;
								// Eleven X deltas are drawn from [s, 2s), where s is the axis span
								// divided by 15. An axis from 0 to 150 gives s=10 and deltas
								// between 10 and 20.
								if ((FdX is global::RtVectors.TRtDoubleVector) && (FdX.Count == 0)) 
								{
									s = ((a = (XAxis.Stop - XAxis.Start) / 15.0) <= double.MaxValue) && (a >= double.MinValue) ? a : throw new System.OverflowException();
									i = 0;
									do {
										FdX[i] = ((b = s + global::Borland.Delphi.Units.System.Random() * s) <= double.MaxValue) && (b >= double.MinValue) ? b : throw new System.OverflowException();
										i = i + 1;
									} while (i != 11);
								}
								if ((FdY is global::RtVectors.TRtDoubleVector) && (FdY.Count == 0)) 
								{
									s = ((c = (YAxis.Stop - YAxis.Start) / 15.0) <= double.MaxValue) && (c >= double.MinValue) ? c : throw new System.OverflowException();
									i = 0;
									do {
										FdY[i] = ((d = s + global::Borland.Delphi.Units.System.Random() * s) <= double.MaxValue) && (d >= double.MinValue) ? d : throw new System.OverflowException();
										i = i + 1;
									} while (i != 11);
								}
								// Eleven X values are spread so the last tip ends at the axis
								// stop. With a span of 150 and FdX[10]=15, s=13.5. The first value
								// is Start, values 1 to 9 are Start+i·13.5 plus up to 20% jitter,
								// and the last is 135, so 135+15 reaches 150.
								if ((XData != null) && ((XData is RtVectors.TRtDoubleVector) && (XData.Count == 0))) 
								{
									s = (((e = (XAxis.Stop - XAxis.Start - FdX[10]) / 10.0) <= double.MaxValue) && (e >= double.MinValue) ? e : throw new System.OverflowException());
									XData.Add(XAxis.Start);
									i = 1;
									do {
										XData.Add(((f = XAxis.Start + (i * s + global::Borland.Delphi.Units.System.Random() * s * 0.2)) <= double.MaxValue) && (f >= double.MinValue) ? f : throw new System.OverflowException());
										i = i + 1;
									} while (i != 10);
									XData.Add(((g = XAxis.Stop - (FdX[10])) <= double.MaxValue) && (g >= double.MinValue) ? g : throw new System.OverflowException());
								}
								if ((YData != null) && ((YData is RtVectors.TRtDoubleVector) && (YData.Count == 0))) 
								{
									s = ((h = (YAxis.Stop - YAxis.Start - FdY[10]) / 10.0) <= double.MaxValue) && (h >= double.MinValue) ? h : throw new System.OverflowException();
									YData.Add(YAxis.Start);
									i = 1;
									do 
									{
										YData.Add(((j = YAxis.Start + (i * s + global::Borland.Delphi.Units.System.Random() * s * 0.2)) <= double.MaxValue) && (j >= double.MinValue) ? j : throw new System.OverflowException());
										i = i + 1;
									} while (i != 10);
									YData.Add(((k = YAxis.Stop - (FdY[10])) <= double.MaxValue) && (k >= double.MinValue) ? k : throw new System.OverflowException());
									// Runs after YData gets its sample values and before
									// EndUpdate.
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
			}
		}
		// Reached when any required input is missing: the series leaves both axes and the graph,
		// and the graph refreshes its primary Y range, series and legend before FGraph is cleared.
		if ((XAxis != null) && ((XAxis.FRelatedSeries != null) && (XAxis.FRelatedSeries.IndexOf(this) >= 0))) 
		{
			XAxis.FRelatedSeries.Remove(this);
		}
		if ((YAxis != null) && ((YAxis.FRelatedSeries != null) && (YAxis.FRelatedSeries.IndexOf(this) >= 0))) 
		{
			YAxis.FRelatedSeries.Remove(this);
		}
		if (FGraph != null)
		{
			FGraph.FRelatedSeries.Remove(this);
			if (FGraph.PrimaryYAxis != null) 
			{
				FGraph.PrimaryYAxis.RangeModified();
			}
			FGraph.SeriesModified();
			FGraph.LegendsModified();
			FGraph = null;
		}
	}
	
	/// <summary>
	/// Recomputes axis ranges only while the arrows are visible and some vector has grown past
	/// FLastCount; shorter or edited vectors do not trigger it here. Each axis range spans both the
	/// tails and the tips of the drawable points.
	/// </summary>
	public override void Calculate()
	{
		double a = 0;
		double b = 0;
		double c = 0;
		double d = 0;
		
		if (FArrow.Visible && (XData != null) && (YData != null))
		{
			if ((XData.Count > FLastCount) || (YData.Count > FLastCount) || ((FdX != null) && (FdX.Count > FLastCount)) || ((FdY != null) && (FdY.Count > FLastCount)))
			{
				FCount = GetCount();
				if ((FLastCount < FCount) && (FCount >= FMinCount))
				{
					int i = 0;
					double value = 0;
					double swap = 0;
					
					double m = Borland.Vcl.Units.Math.MaxDouble;
					double n = ((a = -(Borland.Vcl.Units.Math.MaxDouble)) <= double.MaxValue) && (a >= double.MinValue) ? a : throw new System.OverflowException();
					for (i = 0; i < FCount; i++)
					{
						if (HasValuesAt(i)) 
						{
							value = TransformX(XData[i], i);
							if (value < m) 
							{
								m = value;
							}
							if (value > n) 
							{
								n = value;
							}
						}
					}
					// If no point passed HasValuesAt, m is still MaxDouble and n is -MaxDouble.
					// The swap then leaves the range at -MaxDouble to MaxDouble rather than an
					// inverted one.
					if (m > n)
					{
						swap = m;
						m = n;
						n = swap;
					}
					// The tips are folded into the same minimum and maximum, so an arrow reaching
					// past its data still fits the axis: tails 0..10 with deltas up to +3 give a
					// range of 0..13.
					for (i = 0; i < FCount; i++)
					{
						if (HasValuesAt(i)) 
						{
							value = ((b = TransformX(XData[i], i) + GetDx(i)) <= double.MaxValue) && (b >= double.MinValue) ? b : throw new System.OverflowException();
							if (value < m) 
							{
								m = value;
							}
							if (value > n) 
							{
								n = value;
							}
						}
					}
					// The axis is told to re-range only when the bounds actually changed.
					if ((m != FXStart) || (n != FXStop)) 
					{
						FXStart = m;
						FXStop = n;
						XAxis.RangeModified();
					}
					m = Borland.Vcl.Units.Math.MaxDouble;
					n = ((c = -(Borland.Vcl.Units.Math.MaxDouble)) <= double.MaxValue) && (c >= double.MinValue) ? c : throw new System.OverflowException();
					for (i = 0; i < FCount; i++)
					{
						if (HasValuesAt(i)) 
						{
							value = TransformY(YData[i], i);
							if (value < m) 
							{
								m = value;
							}
							if (value > n) 
							{
								n = value;
							}
						}
					}
					if (m > n) 
					{
						swap = m;
						m = n;
						n = swap;
					}
					for (i = 0; i < FCount; i++)
					{
						if (HasValuesAt(i)) 
						{
							value = ((d = TransformY(YData[i], i) + GetDy(i)) <= double.MaxValue) && (d >= double.MinValue) ? d : throw new System.OverflowException();
							if (value < m) 
							{
								m = value;
							}
							if (value > n) 
							{
								n = value;
							}
						}
					}
					if ((m != FYStart) || (n != FYStop)) 
					{
						FYStart = m;
						FYStop = n;
						YAxis.RangeModified();
					}
					// Marks the screen points stale and repaints; FLastCount is advanced last, so
					// the next call only runs after further growth.
					CheckLinkedMarkers();
					FRecalculatePoints = true;
					Invalidate();
					FLastCount = FCount;
				}
			}
		}
	}

	/// <summary>
	/// Converts a direction into degrees as arctan(-dY/dX), so dX=10 and dY=10 give -45. A zero dX
	/// short-cuts to 270 instead of dividing by zero.
	/// </summary>
	private static float AngleOf(double dX, double dY)
	{
		float result;
		double a = 0;
		float b = 0;
		if (dX == 0.0)
		{
			result = 270;
		}
		else 
		{
			result = ((b = (float) (global::Borland.Vcl.Units.Math.RadToDeg(global::Borland.Delphi.Units.System.ArcTan(((a = -(dY) / dX) <= double.MaxValue) && (a >= double.MinValue) ? a : throw new System.OverflowException())))) <= float.MaxValue) && (b >= float.MinValue) ? b : throw new System.OverflowException();
		}
		
		return result;
	}

	/// <summary>
	/// Draws nothing unless both axes and the graph are set and the series is visible. Stale points
	/// are rebuilt first so FPoints and FTips match the current data.
	/// </summary>
	public override void PaintGr(System.Drawing.Graphics Gr)
	{
		if ((XAxis == null) || ((YAxis == null) || ((FGraph == null) || (!SeriesVisible())))) ;
		else 
		{
			if (FRecalculatePoints) 
			{
				CalculatePoints();
			}
			if (FCount > 0)
			{
				int i = 0;
				int w = 0;
				// With a pen handler set, each arrow gets the shared args, preset with the line
				// pen and arrow visibility, plus its data index and transformed X and Y. The
				// handler may hide the arrow or swap the pen.
				if (mGetPen != null) 
				{
					RtSeries.TRtPenEventArgs args = default;
					args.Pen = LinePen;
					args.Visible = FArrow.Visible;
					for (i = 0; i < FPoints.Count; i++)
					{
						w = FPointIndex[i];
						args.Index = w;
						args.X = TransformX(XData[w], w);
						args.Y = TransformY(YData[w], w);
						mGetPen.Invoke(this, ref args);
						if (args.Visible)
						{
							Gr.DrawLine(args.Pen, FPoints[i], FTips[i]);
						}
					}
				}
				else if ((Line.Gradient.Visible) && (Line.Gradient.Style == global::RtStyles.TRtGradientStyle.Linear)) 
				{
					float q = 0;
					System.Drawing.RectangleF rect = default;
					System.Drawing.Pen pen = null;
					for (i = 0; i < FPoints.Count; i++)
					{
						rect = global::RtDrawing.Units.RtDrawing.OrderedRect(FPoints[i].X, FPoints[i].Y, (FTips[i]).X, (FTips[i]).Y);
						// Horizontal arrows use 0 degrees pointing right and 180 pointing left.
						if ((FTips[i]).Y == (FPoints[i]).Y) 
						{
							if ((FPoints[i]).X < (FTips[i]).X) 
							{
								q = 0.0F;
							}
							else 
							{
								q = 180.0F;
							}
						}
						else 
						{
							// For a square box (width equals height), up-right gives -45, up-left
							// gives 45-180=-135, down-right gives 45, and down-left gives
							// -45-180=-225. A straight-down arrow hits the zero-width case of
							// AngleOf: 270-180=90.
							if (((FTips[i]).Y < (FPoints[i]).Y) && ((FPoints[i]).X < (FTips[i]).X)) 
							{
								q = AngleOf(rect.Width, rect.Height);
							}
							else if (((FTips[i]).Y < (FPoints[i]).Y) && ((FPoints[i]).X >= (FTips[i]).X)) 
							{
								// A near-zero width with the tip above the tail is treated as
								// straight up.
								if (rect.Width < 1.0E-4) 
								{
									q = 270;
								}
								else 
								{
									q = (float) (AngleOf(-(rect.Width), rect.Height) - 180.0);
								}
							}
							else if (((FTips[i]).Y >= (FPoints[i]).Y) && ((FPoints[i]).X < (FTips[i]).X)) 
							{
								q = AngleOf(-(rect.Width), rect.Height);
							}
							else 
							{
								q = (float) (AngleOf(rect.Width, rect.Height) - 180.0);
							}
						}
						// Thin boxes are widened to at least the pen width, so the gradient
						// rectangle never collapses for horizontal or vertical arrows.
						if (rect.Height <= LinePen.Width)
						{
							rect.Height = LinePen.Width;
						}
						if (rect.Width <= LinePen.Width)
						{
							rect.Width = LinePen.Width;
						}
						// Each arrow gets its own pen built for its box and angle, and that pen is
						// freed right after drawing.
						pen = Line.GetPen(rect, q);
						Gr.DrawLine(pen, FPoints[i], FTips[i]);
						Borland.Delphi.TObjectHelper.Free(pen);
					}
				}
				else 
				{
					for (i = 0; i < FPoints.Count; i++)
					{
						Gr.DrawLine(LinePen, FPoints[i], FTips[i]);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Stream layout after the base data: a 1-byte visibility flag, three 4-byte size values, the
	/// two delta references as strings, then a trailing false byte. ReadFrom(TStream) must read in
	/// exactly this order.
	/// </summary>
	public override void WriteTo(Borland.Vcl.TStream Stream)
	{
		Borland.Vcl.TStream tmp;
		
		base.WriteTo(Stream);
		tmp = Stream;
		tmp.Write(FArrow.Visible, 1);
		tmp.Write(FArrow.PointLength, 4);
		tmp.Write(FArrow.InnerLength, 4);
		tmp.Write(FArrow.PointHeight, 4);
		global::RtIO.Units.RtIO.StringToStream(tmp, DataRef(FdX));
		global::RtIO.Units.RtIO.StringToStream(tmp, DataRef(FdY));
		bool b = false;
		tmp.Write(b, 1);
	}
	
	/// <summary>
	/// Mirrors WriteTo(TStream). The deltas are assigned through the properties so they get
	/// registered. The final byte is read only to keep the stream position aligned.
	/// </summary>
	public override void ReadFrom(Borland.Vcl.TStream Stream)
	{
		Borland.Vcl.TStream tmp = default;
		bool b = default;
		float f = default;
		
		base.ReadFrom(Stream);
		tmp = Stream;
		tmp.Read(ref b, 1);
		FArrow.Visible = b;
		tmp.Read(ref f, 4);
		FArrow.PointLength = f;
		tmp.Read(ref f, 4);
		FArrow.InnerLength = f;
		tmp.Read(ref f, 4);
		FArrow.PointHeight = f;
		DeltaX = (global::RtIO.Units.RtIO.GetComponentFromRef(global::RtIO.Units.RtIO.StringFromStream(tmp)) as global::RtVectors.TRtCustomDoubleVector);
		DeltaY = (global::RtIO.Units.RtIO.GetComponentFromRef(global::RtIO.Units.RtIO.StringFromStream(tmp)) as global::RtVectors.TRtCustomDoubleVector);
		tmp.Read(ref b, 1);
	}
	
	/// <summary>
	/// Expects an "Arrows" child as written by WriteToInner. Size values are parsed as doubles and
	/// range-checked into floats, so a value beyond the float range throws.
	/// </summary>
	public override void ReadFrom(Borland.Vcl.IXMLNode Node)
	{
		Borland.Vcl.IXMLNode tmp = default;
		float f = 0;
		
		base.ReadFrom(Node);
		tmp = Node.GetChildNodes().GetNode("Arrows");
		FArrow.Visible = System.Convert.ToBoolean(tmp.GetAttribute("Visible"));
		FArrow.PointLength = ((f = (float) (global::RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(System.Convert.ToString(tmp.GetAttribute("PointLength"))))) <= float.MaxValue) && (f >= float.MinValue) ? f : throw new System.OverflowException();
		FArrow.InnerLength = ((f = (float) (global::RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(System.Convert.ToString(tmp.GetAttribute("InnerLength"))))) <= float.MaxValue) && (f >= float.MinValue) ? f : throw new System.OverflowException();
		FArrow.PointHeight = ((f = (float) (global::RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(System.Convert.ToString(tmp.GetAttribute("PointHeight"))))) <= float.MaxValue) && (f >= float.MinValue) ? f : throw new System.OverflowException();
		DeltaX = (global::RtIO.Units.RtIO.GetComponentFromRef(System.Convert.ToString(tmp.GetAttribute("DeltaX"))) as global::RtVectors.TRtCustomDoubleVector);
		DeltaY = (global::RtIO.Units.RtIO.GetComponentFromRef(System.Convert.ToString(tmp.GetAttribute("DeltaY"))) as global::RtVectors.TRtCustomDoubleVector);
	}
	
	/// <summary>
	/// Uses the keys "Arrow.Visible", "Arrow.PointLength", "Arrow.InnerLength",
	/// "Arrow.PointHeight", "DeltaX" and "DeltaY", which ReadFrom(TCustomIniFile) reads back.
	/// </summary>
	public override void WriteTo(Borland.Vcl.TCustomIniFile Ini, string Section)
	{
		base.WriteTo(Ini, Section);
		Ini.WriteBool(Section, "Arrow.Visible", FArrow.Visible);
		Ini.WriteString(Section, "Arrow.PointLength", global::RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrow.PointLength));
		Ini.WriteString(Section, "Arrow.InnerLength", global::RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrow.InnerLength));
		Ini.WriteString(Section, "Arrow.PointHeight", global::RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrow.PointHeight));
		Ini.WriteString(Section, "DeltaX", DataRef(FdX));
		Ini.WriteString(Section, "DeltaY", DataRef(FdY));
	}
	
	/// <summary>
	/// Each key falls back to the current setting, so a missing key leaves that value as it is. The
	/// text is parsed as a double and range-checked as a float.
	/// </summary>
	public override void ReadFrom(Borland.Vcl.TCustomIniFile Ini, string Section)
	{
		float a = 0;
		
		base.ReadFrom(Ini, Section);
		FArrow.Visible = Ini.ReadBool(Section, "Arrow.Visible", FArrow.Visible);
		FArrow.PointLength = ((a = (float) (global::RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Arrow.PointLength", global::RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrow.PointLength)))) <= float.MaxValue && ((float) (global::RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Arrow.PointLength", global::RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrow.PointLength)))) >= float.MinValue) ? (float) (global::RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Arrow.PointLength", global::RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrow.PointLength)))) : throw new System.OverflowException()));
		FArrow.InnerLength = ((a = (float) (global::RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Arrow.InnerLength", global::RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrow.InnerLength)))) <= float.MaxValue && ((float) (global::RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Arrow.InnerLength", global::RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrow.InnerLength)))) >= float.MinValue) ? (float) (global::RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Arrow.InnerLength", global::RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrow.InnerLength)))) : throw new System.OverflowException()));
		FArrow.PointHeight = ((a = (float) (global::RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Arrow.PointHeight", global::RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrow.PointHeight)))) <= float.MaxValue && ((float) (global::RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Arrow.PointHeight", global::RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrow.PointHeight)))) >= float.MinValue) ? (float) (global::RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Arrow.PointHeight", global::RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrow.PointHeight)))) : throw new System.OverflowException()));
		DeltaX = (global::RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section, "DeltaX", DataRef(FdX))) as global::RtVectors.TRtCustomDoubleVector);
		DeltaY = (global::RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section, "DeltaY", DataRef(FdY))) as global::RtVectors.TRtCustomDoubleVector);
	}
	
	/// <summary>
	/// After the base vectors are handled, each delta vector that is a plain double vector bound to
	/// a database refreshes from it.
	/// </summary>
	public override void CheckDBVectors()
	{
		base.CheckDBVectors();
		if ((FdX != null) && (FdX is global::RtVectors.TRtDoubleVector)) 
		{
			global::RtVectors.TRtDoubleVector a = null;
			
			{
				a = (global::RtVectors.TRtDoubleVector) (FdX);
				if (a.DBData) 
				{
					a.UpdateDB();
				}
			}
		}
		if ((FdY != null) && (FdY is global::RtVectors.TRtDoubleVector)) 
		{
			global::RtVectors.TRtDoubleVector b = null;
			
			{
				b = (global::RtVectors.TRtDoubleVector) (FdY);
				if (b.DBData) 
				{
					b.UpdateDB();
				}
			}
		}
	}
	
	[System.ComponentModel.Browsable(true)]
	public bool AutoUpdate
	{
		get => (bool) (base.AutoUpdate);
		set => base.AutoUpdate = value;
	}
	
	[System.ComponentModel.Browsable(true)]
	public bool OutliersVisible
	{
		get => (bool) (base.OutliersVisible);
		set => base.OutliersVisible = value;
	}
	
	[System.ComponentModel.Browsable(true)]
	public RtAxis.TRtAxis XAxis
	{
		get => (RtAxis.TRtAxis) (base.XAxis);
		set => base.XAxis = value;
	}
	
	[System.ComponentModel.Browsable(true)]
	public RtAxis.TRtAxis YAxis
	{
		get => (RtAxis.TRtAxis) (base.YAxis);
		set => base.YAxis = value;
	}
	
	[System.ComponentModel.Browsable(true)]
	public RtVectors.TRtCustomDoubleVector XData
	{
		get => (RtVectors.TRtCustomDoubleVector) (base.XData);
		set => base.XData = value;
	}
	
	[System.ComponentModel.Browsable(true)]
	public RtVectors.TRtCustomDoubleVector YData
	{
		get => (RtVectors.TRtCustomDoubleVector) (base.YData);
		set => base.YData = value;
	}
	
	/// <summary>
	/// The setter replaces only FArrow; the constructor's link to FLineSettings is not redone here.
	/// </summary>
	[System.ComponentModel.Browsable(true)]
	public global::RtStyles.TRtArrowSettings Arrow
	{
		get => FArrow;
		set => FArrow = value;
	}
	
	/// <summary>
	/// The setter goes through SetDeltaX, so undo, registration and the graph hookup all run;
	/// assigning FdX directly would skip them.
	/// </summary>
	[System.ComponentModel.Browsable(true)]
	public RtVectors.TRtCustomDoubleVector DeltaX
	{
		get => (RtVectors.TRtCustomDoubleVector) (FdX);
		set => SetDeltaX(value);
	}
	
	[System.ComponentModel.Browsable(true)]
	public RtVectors.TRtCustomDoubleVector DeltaY
	{
		get => (RtVectors.TRtCustomDoubleVector) (FdY);
		set => SetDeltaY(value);
	}
	
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public RtSeries.TRtValueTransformation get_XDeltaTransformation()
	{
		RtSeries.TRtValueTransformation result = mXDeltaTransformation;
		return result;
	}
	
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_XDeltaTransformation(RtSeries.TRtValueTransformation Value)
	{
		SetXDeltaTransformation(Value);
	}
	
	/// <summary>
	/// Holds a single handler: adding one replaces any earlier handler, and removing clears it
	/// whatever handler is passed. Both paths run RangesModified.
	/// </summary>
	public event RtSeries.TRtValueTransformation XDeltaTransformation {
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add => set_XDeltaTransformation(value);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove => set_XDeltaTransformation(null);
	}
	
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public RtSeries.TRtValueTransformation get_YDeltaTransformation()
	{
		RtSeries.TRtValueTransformation result = mYDeltaTransformation;
		return result;
	}
	
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_YDeltaTransformation(RtSeries.TRtValueTransformation Value)
	{
		SetYDeltaTransformation(Value);
	}
	
	/// <summary>
	/// Same single-handler rule as XDeltaTransformation, applied to the Y deltas.
	/// </summary>
	public event RtSeries.TRtValueTransformation YDeltaTransformation {
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add => set_YDeltaTransformation(value);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove => set_YDeltaTransformation(null);
	}
	
	/// <summary>
	/// Re-exposes the base X value transformation. The Synchronized attribute makes each accessor
	/// lock on the instance.
	/// </summary>
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new RtSeries.TRtValueTransformation get_XValueTransformation()
	{
		RtSeries.TRtValueTransformation result = base.get_XValueTransformation();
		return result;
	}
	
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new void set_XValueTransformation(RtSeries.TRtValueTransformation Value)
	{
		base.set_XValueTransformation(Value);
	}
	
	/// <summary>
	/// Unlike the delta events, this forwards to the base event with += and -=.
	/// </summary>
	public new event RtSeries.TRtValueTransformation XValueTransformation {
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add => base.XValueTransformation += value;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove => base.XValueTransformation -= value;
	}
	
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new RtSeries.TRtValueTransformation get_YValueTransformation()
	{
		RtSeries.TRtValueTransformation result = base.get_YValueTransformation();
		return result;
	}
	
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new void set_YValueTransformation(RtSeries.TRtValueTransformation Value)
	{
		base.set_YValueTransformation(Value);
	}
	
	public new event RtSeries.TRtValueTransformation YValueTransformation {
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add => base.YValueTransformation += value;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove => base.YValueTransformation -= value;
	}
	
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new RtSeries.TRtPenEventHandler get_OnGetPen()
	{
		RtSeries.TRtPenEventHandler result = base.get_OnGetPen();
		return result;
	}
	
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new void set_OnGetPen(RtSeries.TRtPenEventHandler Value)
	{
		base.set_OnGetPen(Value);
	}
	
	/// <summary>
	/// The handler set here is the one PaintGr checks through mGetPen to pick pens per arrow.
	/// </summary>
	public new event RtSeries.TRtPenEventHandler OnGetPen {
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add => base.OnGetPen += value;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove => base.OnGetPen -= value;
	}
	
	/// <summary>
	/// Forces the static initializer of RtArrows.Units.RtArrows to run before TRtArrows is first
	/// used.
	/// </summary>
	static TRtArrows()
	{
		global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::RtArrows.Units.RtArrows).TypeHandle);
	}
}
}
