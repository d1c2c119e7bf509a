/*
 * Draws one straight arrow per data point, from the transformed (X, Y) value to that value shifted
 * by the matching entries of the DeltaX and DeltaY vectors. Assigning the offset vectors, or a
 * change to the vectors, runs TestAllAssigned, which attaches the series to the graph that owns
 * its Y axis and to both axes, and at design time fills empty vectors with sample data. Calculate
 * then widens the series' X and Y ranges to cover both ends of every arrow. CalculatePoints turns
 * the values into world coordinates held in FPoints and FTips, and PaintGr draws from those two
 * lists. The arrow settings and the offset references round-trip through binary streams, XML nodes
 * and INI sections, always in the same field order.
 */
namespace RtArrows
{
	using System;
	using System.IO;
	using System.Drawing;
	
	using Borland.Delphi;
	using Borland.Vcl;
	
	/// <summary>
	/// An arrow series needs four vectors of equal use: XData and YData give the base of each
	/// arrow, and DeltaX and DeltaY give its offset to the tip, all in axis value units.
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("RtArrows")]
	public class TRtArrows:RtSeries.TRtSeries
	{
		/// <summary>
		/// These inherited properties are declared again only so they can be marked browsable; get
		/// and set pass straight to the base class.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public new bool AutoUpdate
		{
			get
			{
				bool Result = base.AutoUpdate;
				return Result;
			}
			set
			{
				base.AutoUpdate = value;
			}
			
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		public new bool OutliersVisible
		{
			get
			{
				bool Result = base.OutliersVisible;
				return Result;
			}
			set
			{
				base.OutliersVisible = value;
			}
			
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		public new RtAxis.TRtAxis XAxis
		{
			get
			{
				RtAxis.TRtAxis Result = base.XAxis;
				return Result;
			}
			set
			{
				base.XAxis = value;
			}
			
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		public new RtAxis.TRtAxis YAxis
		{
			get
			{
				RtAxis.TRtAxis Result = base.YAxis;
				return Result;
			}
			set
			{
				base.YAxis = value;
			}
			
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		public new RtVectors.TRtCustomDoubleVector XData
		{
			get
			{
				RtVectors.TRtCustomDoubleVector Result = base.XData;
				return Result;
			}
			set
			{
				base.XData = value;
			}
			
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		public new RtVectors.TRtCustomDoubleVector YData
		{
			get
			{
				RtVectors.TRtCustomDoubleVector Result = base.YData;
				return Result;
			}
			set
			{
				base.YData = value;
			}
			
		}
		/// <summary>
		/// The constructor also installs this same object as the series' line settings.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public RtStyles.TRtArrowSettings Arrow
		{
			get
			{
				RtStyles.TRtArrowSettings Result = FArrow;
				return Result;
			}
			set
			{
				FArrow = value;
			}
			
		}
		/// <summary>
		/// Per-point X offsets that are added to the base X to give the arrow tip; the setter goes
		/// through SetDeltaX so the vector's links stay consistent.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public RtVectors.TRtCustomDoubleVector DeltaX
		{
			get
			{
				RtVectors.TRtCustomDoubleVector Result = FdX;
				return Result;
			}
			set
			{
				SetDeltaX(value);
			}
			
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		public RtVectors.TRtCustomDoubleVector DeltaY
		{
			get
			{
				RtVectors.TRtCustomDoubleVector Result = FdY;
				return Result;
			}
			set
			{
				SetDeltaY(value);
			}
			
		}
		/// <summary>
		/// Does nothing when the same vector is assigned again. Otherwise it leaves the old
		/// vector's FRelatedSeries list (skipped while that vector is being destroyed) and records
		/// the property on the undo stack before FdX changes. It then joins the new vector's list
		/// and asks for a free notification, so Notification can clear the reference later. Finally
		/// it calls TestAllAssigned; assigning null makes that take its detach branch, which
		/// removes the series from its axes and graph.
		/// </summary>
		internal new void  SetDeltaX(RtVectors.TRtCustomDoubleVector Value)
		{
			if (! System.Object.Equals(Value, FdX))
			{
				if (FdX != null && (TComponentHelper.get_ComponentState(FdX) & TComponentState.csDestroying) == 0)
					FdX.FRelatedSeries.Remove(this);
				
				if (FUndoStack != null)
					FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sArrowsDeltaX"), "DeltaX");
				FdX = Value;
				if (Value != null)
					FdX.FRelatedSeries.Add(this);
				if (Value != null)
					Value.FreeNotification(this);
				TestAllAssigned();
			}
		}
		
		/// <summary>
		/// Mirrors SetDeltaX for the Y offsets, with its own undo caption and property name.
		/// </summary>
		internal new void  SetDeltaY(RtVectors.TRtCustomDoubleVector Value)
		{
			if (! System.Object.Equals(Value, FdY))
			{
				if (FdY != null && (TComponentHelper.get_ComponentState(FdY) & TComponentState.csDestroying) == 0)
					FdY.FRelatedSeries.Remove(this);
				
				if (FUndoStack != null)
					FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sArrowsDeltaY"), "DeltaY");
				FdY = Value;
				if (Value != null)
					FdY.FRelatedSeries.Add(this);
				if (Value != null)
					Value.FreeNotification(this);
				TestAllAssigned();
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new RtSeries.TRtValueTransformation get_XDeltaTransformation()
		{
			RtSeries.TRtValueTransformation Result = mXDeltaTransformation;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void  set_XDeltaTransformation(RtSeries.TRtValueTransformation Value)
		{
			SetXDeltaTransformation(Value);
		}
		
		/// <summary>
		/// Event syntax over a single delegate slot: add replaces whatever handler was set, so only
		/// the last one added is called, and remove clears the slot only when given the handler
		/// that is currently set.
		/// </summary>
		public new event RtSeries.TRtValueTransformation XDeltaTransformation
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.set_XDeltaTransformation(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_XDeltaTransformation() == value)
					this.set_XDeltaTransformation(null);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new RtSeries.TRtValueTransformation get_YDeltaTransformation()
		{
			RtSeries.TRtValueTransformation Result = mYDeltaTransformation;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void  set_YDeltaTransformation(RtSeries.TRtValueTransformation Value)
		{
			SetYDeltaTransformation(Value);
		}
		
		/// <summary>
		/// Same single-slot behaviour as XDeltaTransformation, applied to the Y offsets.
		/// </summary>
		public new event RtSeries.TRtValueTransformation YDeltaTransformation
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.set_YDeltaTransformation(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_YDeltaTransformation() == value)
					this.set_YDeltaTransformation(null);
			}
		}
		/// <summary>
		/// A new transformation changes the offsets, and so the extent of every arrow, which is why
		/// the ranges are marked as modified here.
		/// </summary>
		internal new void  SetXDeltaTransformation(RtSeries.TRtValueTransformation Value)
		{
			mXDeltaTransformation = Value;
			RangesModified();
		}
		
		internal new void  SetYDeltaTransformation(RtSeries.TRtValueTransformation Value)
		{
			mYDeltaTransformation = Value;
			RangesModified();
		}
		
		/// <summary>
		/// Returns the raw FdX entry at Idx, passed through the X delta transformation when one is
		/// set. The handler receives both the value and the index. For example, a raw value of 2
		/// with a handler that doubles it gives 4. Idx must be below GetCount.
		/// </summary>
		internal new double GetDx(int Idx)
		{
			double Result = FdX[Idx];
			if (mXDeltaTransformation != null)
			{
				RtSeries.TRtTransformEventArgs E;
				E.Value = Result;
				E.Index = Idx;
				Result = mXDeltaTransformation(this, E);
			}
			return Result;
		}
		
		internal new double GetDy(int Idx)
		{
			double Result = FdY[Idx];
			if (mYDeltaTransformation != null)
			{
				RtSeries.TRtTransformEventArgs E;
				E.Value = Result;
				E.Index = Idx;
				Result = mYDeltaTransformation(this, E);
			}
			return Result;
		}
		
		/// <summary>
		/// The value transformations and OnGetPen are declared again only to forward to the base
		/// class; unlike the delta transformations, their add and remove go through the base event
		/// accessors.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new RtSeries.TRtValueTransformation get_XValueTransformation()
		{
			RtSeries.TRtValueTransformation Result = base.get_XValueTransformation();
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void  set_XValueTransformation(RtSeries.TRtValueTransformation Value)
		{
			base.set_XValueTransformation(Value);
		}
		
		public new event RtSeries.TRtValueTransformation XValueTransformation
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.XValueTransformation += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.XValueTransformation -= value;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new RtSeries.TRtValueTransformation get_YValueTransformation()
		{
			RtSeries.TRtValueTransformation Result = base.get_YValueTransformation();
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void  set_YValueTransformation(RtSeries.TRtValueTransformation Value)
		{
			base.set_YValueTransformation(Value);
		}
		
		public new event RtSeries.TRtValueTransformation YValueTransformation
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.YValueTransformation += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.YValueTransformation -= value;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new RtSeries.TRtPenEventHandler get_OnGetPen()
		{
			RtSeries.TRtPenEventHandler Result = base.get_OnGetPen();
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void  set_OnGetPen(RtSeries.TRtPenEventHandler Value)
		{
			base.set_OnGetPen(Value);
		}
		
		public new event RtSeries.TRtPenEventHandler OnGetPen
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnGetPen += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnGetPen -= value;
			}
		}
		/// <summary>
		/// The number of arrows is the shortest of the four vectors, and 0 while any of them is
		/// missing. For example, XData 10, YData 12, DeltaX 8 and DeltaY 11 give 8.
		/// </summary>
		protected internal override int GetCount()
		{
			int Result = 0;
			if (XData != null && YData != null && FdX != null && FdY != null)
			{
				Result = XData.Count;
				if (YData.Count < Result)
					Result = YData.Count;
				if (FdX.Count < Result)
					Result = FdX.Count;
				if (FdY.Count < Result)
					Result = FdY.Count;
			}
			return Result;
		}
		
		/// <summary>
		/// When a vector used as DeltaX or DeltaY is freed, the property is cleared through its
		/// setter, so links and graph registration are updated. This is skipped while this series
		/// itself is being destroyed.
		/// </summary>
		protected internal override void  Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0 && Operation == TOperation.opRemove)
			{
				if (System.Object.Equals(AComponent, FdX))
					DeltaX = null;
				if (System.Object.Equals(AComponent, FdY))
					DeltaY = null;
			}
		}
		
		/// <summary>
		/// Writes an "Arrows" child holding visibility, the three arrow-head sizes as text and
		/// references to the offset vectors; ReadFrom(IXMLNode) reads back these same attribute
		/// names.
		/// </summary>
		protected internal override void  WriteToInner(IXMLNode Node)
		{
			base.WriteToInner(Node);
			IXMLNode Selection = Node.AddChild("Arrows", -1);
			Selection.SetAttribute("Visible", OleVariantHelper.op_Implicit(FArrow.Visible));
			Selection.SetAttribute("PointLength", OleVariantHelper.op_Implicit(RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrow.PointLength)));
			Selection.SetAttribute("InnerLength", OleVariantHelper.op_Implicit(RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrow.InnerLength)));
			Selection.SetAttribute("PointHeight", OleVariantHelper.op_Implicit(RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrow.PointHeight)));
			Selection.SetAttribute("DeltaX", OleVariantHelper.op_Implicit(DataRef(FdX)));
			Selection.SetAttribute("DeltaY", OleVariantHelper.op_Implicit(DataRef(FdY)));
		}
		
		/// <summary>
		/// The inherited line settings object is freed and replaced by FArrow, so both fields refer
		/// to one object, and TestVisbleChanged is called back when the arrow settings change.
		/// FTips holds one tip per entry of FPoints. With FMinCount at 1, Calculate already works
		/// with a single arrow.
		/// </summary>
		public TRtArrows(System.ComponentModel.Component AOwner):base(AOwner)
		{
			FArrow = new RtStyles.TRtArrowSettings(new RtStyles.ModifiedCallback(TestVisbleChanged));
			FLineSettings.Free();
			FLineSettings = FArrow;
			FTips = new RtVectors.TRtPointVector();
			FMinCount = 1;
		}
		
		/// <summary>
		/// The Disposed_ guard makes a second call do nothing, so FTips is freed only once.
		/// </summary>
		public override void  Dispose()
		{
			if (!Disposed_)
			{
				FTips.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// The lists are cleared only when FLastPointsCount is 0; after that, each call appends to
		/// them. Start and Stop from GetCalcPointsStartStop are inclusive, and NStop is raised by
		/// one to act as the loop bound. For example, Start 3 and Stop 5 visit 3, 4 and 5. When
		/// Stop is below Start, nothing is added.
		/// </summary>
		public override void  CalculatePoints()
		{
			if (FLastPointsCount == 0)
			{
				FPoints.Clear();
				FPointIndex.Clear();
				FTips.Clear();
			}
			if (FCount != 0)
			{
				int i, NStop, Start = 0, Stop = 0;
				PointF A = new PointF(), B = new PointF();
				double X, Y;
				GetCalcPointsStartStop(ref Start, ref Stop);
				{
					NStop = Stop;
					i = Start;
					if (NStop >= i)
					{
						NStop++;
						do 
						{
							if (HasValuesAt(i))
							{
								// The base point is the transformed value mapped to world
								// coordinates by each axis.
								A.X = (float) (XAxis.NumberToWorld(TransformX(XData[i], i)));
								A.Y = (float) (YAxis.NumberToWorld(TransformY(YData[i], i)));
								// The offset is added in value space, before NumberToWorld, so the
								// tip follows the axis scaling. For example, X 2 and offset 3 put
								// the tip where the X axis maps 5. An infinite or NaN sum throws
								// OverflowException.
								X = TransformX(XData[i], i) + GetDx(i);
								if (System.Double.IsInfinity(X) || System.Double.IsNaN(X))
									throw new System.OverflowException();
								B.X = (float) (XAxis.NumberToWorld(X));
								Y = TransformY(YData[i], i) + GetDy(i);
								if (System.Double.IsInfinity(Y) || System.Double.IsNaN(Y))
									throw new System.OverflowException();
								B.Y = (float) (YAxis.NumberToWorld(Y));
								// FPoints[k] and FTips[k] always describe the same arrow, because
								// both are appended together, and PaintGr relies on this.
								FPoints.Add(A);
								FPointIndex.Add((System.Int32) i);
								FTips.Add(B);
							}
							i = i + 1;
						}
						while (i != NStop);
					}
				}
				// Remembering the count makes the next call append instead of clear, and clearing
				// the flag stops PaintGr from rebuilding again.
				FLastPointsCount = FCount;
				FRecalculatePoints = false;
			}
		}
		
		/// <summary>
		/// With OutliersVisible every index counts. Otherwise, an outlier flag in any of the four
		/// vectors hides that arrow and also leaves it out of the range calculation.
		/// </summary>
		public override bool HasValuesAt(int Idx)
		{
			bool Result;
			if (OutliersVisible)
				Result = true;
			else
				Result = !XData.IsOutlier(Idx) && !YData.IsOutlier(Idx) && !FdX.IsOutlier(Idx) && !FdY.IsOutlier(Idx);
			return Result;
		}
		
		/// <summary>
		/// Arrows are drawn only when both the series and its arrow settings are visible.
		/// </summary>
		public override bool SeriesVisible()
		{
			bool Result = Visible && FArrow.Visible;
			return Result;
		}
		
		/// <summary>
		/// Registration needs both axes, at least one data vector and both offset vectors. The
		/// series moves to the graph that owns YAxis and is removed from any earlier graph. In the
		/// designer, when not loading, it is also given the next free layer.
		/// </summary>
		public override void  TestAllAssigned()
		{
			if (XAxis != null && YAxis != null && (XData != null || YData != null) && FdX != null && FdY != null)
			{
				if (FGraph != null && ! System.Object.Equals(FGraph, YAxis.Parent))
					FGraph.FRelatedSeries.Remove(this);
				if (YAxis.Parent is RtGraph2D.TRtGraph2D)
				{
					FGraph = (RtGraph2D.TRtGraph2D) YAxis.Parent;
					if (FGraph.FRelatedSeries.IndexOf(this) < 0)
					{
						// The mask comparison is true only when the component is designing and not
						// loading.
						if ((TComponentHelper.get_ComponentState(this) & (TComponentState.csDesigning | TComponentState.csLoading)) == TComponentState.csDesigning)
							FLayer = FGraph.FRelatedSeries.Count;
						FGraph.FRelatedSeries.Add(this);
						FGraph.FreeNotification(this);
						if (UndoStack == null)
							UndoStack = FGraph.UndoStack;
					}
				}
				if (FGraph != null && (TComponentHelper.get_ComponentState(FGraph) & TComponentState.csDestroying) == 0)
				{
					// A missing XData or YData is filled with FIndexer, and FIndexer.RefVector is
					// pointed at the other data vector.
					if (XData == null)
						XData = FIndexer;
					if (System.Object.Equals(XData, FIndexer))
						FIndexer.RefVector = YData;
					if (YData == null)
						YData = FIndexer;
					if (System.Object.Equals(YData, FIndexer))
						FIndexer.RefVector = XData;
					if (XAxis.FRelatedSeries.IndexOf(this) < 0)
						XAxis.FRelatedSeries.Add(this);
					if (YAxis.FRelatedSeries.IndexOf(this) < 0)
						YAxis.FRelatedSeries.Add(this);
					// Design-time sample offsets: an empty TRtDoubleVector gets 11 values between
					// Scale and 2·Scale, where Scale is the axis span divided by 15. For example,
					// an axis from 0 to 15 gives offsets in [1, 2).
					if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
					{
						FGraph.BeginUpdate();
						double Scale, V;
						if (FdX is RtVectors.TRtDoubleVector && FdX.Count == 0)
						{
							Scale = (XAxis.Stop - XAxis.Start) / 15.0;
							if (System.Double.IsInfinity(Scale) || System.Double.IsNaN(Scale))
								throw new System.OverflowException();
							for (int i = 0; i <= 10; i++)
							{
								V = Scale + Scale * Borland.Delphi.Units.System.Random();
								if (System.Double.IsInfinity(V) || System.Double.IsNaN(V))
									throw new System.OverflowException();
								FdX[i] = V;
							}
						}
						if (FdY is RtVectors.TRtDoubleVector && FdY.Count == 0)
						{
							Scale = (YAxis.Stop - YAxis.Start) / 15.0;
							if (System.Double.IsInfinity(Scale) || System.Double.IsNaN(Scale))
								throw new System.OverflowException();
							for (int i = 0; i <= 10; i++)
							{
								V = Scale + Scale * Borland.Delphi.Units.System.Random();
								if (System.Double.IsInfinity(V) || System.Double.IsNaN(V))
									throw new System.OverflowException();
								FdY[i] = V;
							}
						}
						// Sample base points run from XAxis.Start in steps of (span − FdX[10]) /
						// 10, each shifted by up to 20% of a step. The last point sits at Stop −
						// FdX[10], so the last arrow ends on the axis end. For example, a span of
						// 0 to 15 with FdX[10] = 1.5 gives a step of 1.35 and a last point at
						// 13.5, with its tip at 15.
						if (XData != null && XData is RtVectors.TRtDoubleVector && XData.Count == 0)
						{
							Scale = (XAxis.Stop - XAxis.Start - FdX[10]) / 10.0;
							if (System.Double.IsInfinity(Scale) || System.Double.IsNaN(Scale))
								throw new System.OverflowException();
							XData.Add(XAxis.Start);
							for (int i = 1; i <= 9; i++)
							{
								V = XAxis.Start + (i * Scale + Borland.Delphi.Units.System.Random() * Scale * 0.2);
								if (System.Double.IsInfinity(V) || System.Double.IsNaN(V))
									throw new System.OverflowException();
								XData.Add(V);
							}
							V = XAxis.Stop - FdX[10];
							if (System.Double.IsInfinity(V) || System.Double.IsNaN(V))
								throw new System.OverflowException();
							XData.Add(V);
						}
						// Same sample layout for Y, using FdY[10]; Y axes are adjusted afterwards
						// by ShrinkOtherYs.
						if (YData != null && YData is RtVectors.TRtDoubleVector && YData.Count == 0)
						{
							Scale = (YAxis.Stop - YAxis.Start - FdY[10]) / 10.0;
							if (System.Double.IsInfinity(Scale) || System.Double.IsNaN(Scale))
								throw new System.OverflowException();
							YData.Add(YAxis.Start);
							for (int i = 1; i <= 9; i++)
							{
								V = YAxis.Start + (i * Scale + Borland.Delphi.Units.System.Random() * Scale * 0.2);
								if (System.Double.IsInfinity(V) || System.Double.IsNaN(V))
									throw new System.OverflowException();
								YData.Add(V);
							}
							V = YAxis.Stop - FdY[10];
							if (System.Double.IsInfinity(V) || System.Double.IsNaN(V))
								throw new System.OverflowException();
							YData.Add(V);
							YAxis.ShrinkOtherYs();
						}
						FGraph.EndUpdate();
					}
					// Reached on every successful registration, not only in the designer, so
					// ranges, legends and the graph are refreshed each time.
					RangesModified();
					FGraph.LegendsModified();
					FGraph.Modified();
				}
			}
			else
			{
				// Missing pieces detach the series from both axes and its graph. The primary Y
				// axis range and the legends are refreshed, and with FGraph cleared, PaintGr draws
				// nothing.
				if (XAxis != null && XAxis.FRelatedSeries != null && XAxis.FRelatedSeries.IndexOf(this) >= 0)
					XAxis.FRelatedSeries.Remove(this);
				if (YAxis != null && YAxis.FRelatedSeries != null && YAxis.FRelatedSeries.IndexOf(this) >= 0)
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
		}
		
		/// <summary>
		/// Work is done only when the arrows are visible, both data vectors exist and some vector
		/// has grown past FLastCount. A vector that shrinks, or changes values in place, is not
		/// picked up by this check. The recount must also reach FMinCount.
		/// </summary>
		public override void  Calculate()
		{
			if (FArrow.Visible && XData != null && YData != null)
			{
				if ((XData.Count > FLastCount || YData.Count > FLastCount) || (FdX != null && FdX.Count > FLastCount) || (FdY != null && FdY.Count > FLastCount))
				{
					FCount = GetCount();
					if (FLastCount < FCount && FCount >= FMinCount)
					{
						int i;
						double MinD = Borland.Vcl.Units.Math.MaxDouble, MaxD = -Borland.Vcl.Units.Math.MaxDouble, AValue;
						// The X range is first taken over the base points and then widened by the
						// tips, so whole arrows fit. For example, X values 1 and 4 with offsets 2
						// and −5 give 1..4 first, then tips 3 and −1, for a range of −1..4.
						for (i = 0; i <= FCount - 1; i++)
							if (HasValuesAt(i))
							{
								AValue = TransformX(XData[i], i);
								if (AValue < MinD)
									MinD = AValue;
								if (AValue > MaxD)
									MaxD = AValue;
							}
						// When no index has values, the untouched sentinels are swapped, giving a
						// range of −MaxDouble..MaxDouble.
						if (MinD > MaxD)
						{
							AValue = MinD;
							MinD = MaxD;
							MaxD = AValue;
						}
						for (i = 0; i <= FCount - 1; i++)
							if (HasValuesAt(i))
							{
								AValue = TransformX(XData[i], i) + GetDx(i);
								if (System.Double.IsInfinity(AValue) || System.Double.IsNaN(AValue))
									throw new System.OverflowException();
								if (AValue < MinD)
									MinD = AValue;
								if (AValue > MaxD)
									MaxD = AValue;
							}
						// The axis is told only when the range actually changed.
						if (MinD != FXStart || MaxD != FXStop)
						{
							FXStart = MinD;
							FXStop = MaxD;
							XAxis.RangeModified();
						}
						MinD = Borland.Vcl.Units.Math.MaxDouble;
						MaxD = -Borland.Vcl.Units.Math.MaxDouble;
						for (i = 0; i <= FCount - 1; i++)
							if (HasValuesAt(i))
							{
								AValue = TransformY(YData[i], i);
								if (AValue < MinD)
									MinD = AValue;
								if (AValue > MaxD)
									MaxD = AValue;
							}
						if (MinD > MaxD)
						{
							AValue = MinD;
							MinD = MaxD;
							MaxD = AValue;
						}
						for (i = 0; i <= FCount - 1; i++)
							if (HasValuesAt(i))
							{
								AValue = TransformY(YData[i], i) + GetDy(i);
								if (System.Double.IsInfinity(AValue) || System.Double.IsNaN(AValue))
									throw new System.OverflowException();
								if (AValue < MinD)
									MinD = AValue;
								if (AValue > MaxD)
									MaxD = AValue;
							}
						if (MinD != FYStart || MaxD != FYStop)
						{
							FYStart = MinD;
							FYStop = MaxD;
							YAxis.RangeModified();
						}
						CheckLinkedMarkers();
						
						// Setting the flag makes the next paint rebuild the points; FLastCount is
						// updated last, so this work runs only again after further growth.
						FRecalculatePoints = true;
						Invalidate();
						FLastCount = FCount;
					}
				}
			}
		}
		
		/// <summary>
		/// Returns the angle of arctan(−dY / dX) in degrees, always in (−90, 90), or 270 when dX is
		/// 0. For example, dX 10 and dY 10 give −45.
		/// </summary>
		private static float kr(double dX, double dY)
		{
			float Result;
			double Y;
			if (dX == 0)
			{
				Result = 270;
			}
			else
			{
				Y = -dY / dX;
				if (System.Double.IsInfinity(Y) || System.Double.IsNaN(Y))
					throw new System.OverflowException();
				Result = (float) (Borland.Vcl.Units.Math.RadToDeg(Borland.Delphi.Units.System.ArcTan(Y)));
				if (System.Single.IsInfinity(Result) || System.Single.IsNaN(Result))
					throw new System.OverflowException();
			}
			return Result;
		}
		
		/// <summary>
		/// Three drawing modes are used: a pen callback per arrow, a directional gradient pen, or
		/// the plain line pen.
		/// </summary>
		public override void  PaintGr(Graphics Gr)
		{
			if (XAxis != null && YAxis != null && FGraph != null && SeriesVisible())
			{
				if (FRecalculatePoints)
					CalculatePoints();
				if (FCount > 0)
				{
					int i, NStop, j;
					Pen pn;
					RectangleF r;
					// Before the loop, ev gets LinePen and the arrow visibility. The callback may
					// change both by reference, and those changes carry over to the following
					// arrows because ev is not reset. X and Y in ev are the transformed base
					// values of the arrow's data index.
					if (mGetPen != null)
					{
						RtSeries.TRtPenEventArgs ev;
						ev.Pen = LinePen;
						ev.Visible = FArrow.Visible;
						{
							NStop = FPoints.Count - 1;
							i = 0;
							if (NStop >= i)
							{
								NStop++;
								do 
								{
									j = (int) (FPointIndex[i]);
									ev.Index = j;
									ev.X = TransformX(XData[j], j);
									ev.Y = TransformY(YData[j], j);
									mGetPen(this, ref ev);
									if (ev.Visible)
										Gr.DrawLine(ev.Pen, FPoints[i], FTips[i]);
									i = i + 1;
								}
								while (i != NStop);
							}
						}
					}
					else if (Line.Gradient.Visible && Line.Gradient.Style == RtStyles.TRtGradientStyle.gsLinearArrow)
					{
						{
							NStop = FPoints.Count - 1;
							i = 0;
							if (NStop >= i)
							{
								NStop++;
								do 
								{
									// The gradient angle follows the arrow's direction on screen.
									// With a 10 by 10 box: a tip up and right gives kr(10, 10) =
									// −45; up and left gives kr(−10, 10) − 180 = −135; down and
									// right gives 45; down and left gives −225. A horizontal arrow
									// gives 0 or 180, and an almost vertical upward one gives 270.
									r = RtDrawing.Units.RtDrawing.OrderedRect(FPoints[i].X, FPoints[i].Y, FTips[i].X, FTips[i].Y);
									float AngleP;
									if (FTips[i].Y == FPoints[i].Y)
									{
										if (FPoints[i].X < FTips[i].X)
											AngleP = 0;
										else
											AngleP = 180;
									}
									else if (FTips[i].Y < FPoints[i].Y)
									{
										if (FPoints[i].X < FTips[i].X)
											AngleP = kr(r.Width, r.Height);
										else if (r.Width < 0.0001)
											AngleP = 270;
										else
										{
											AngleP = (- r.Width);
											if (System.Double.IsInfinity(AngleP) || System.Double.IsNaN(AngleP))
												throw new System.OverflowException();
											AngleP = (float) (kr(AngleP, r.Height) - 180);
											if (System.Double.IsInfinity(AngleP) || System.Double.IsNaN(AngleP))
												throw new System.OverflowException();
										}
									}
									else if (FPoints[i].X < FTips[i].X)
									{
										AngleP = (- r.Width);
										if (System.Double.IsInfinity(AngleP) || System.Double.IsNaN(AngleP))
											throw new System.OverflowException();
										AngleP = kr(AngleP, r.Height);
									}
									else
									{
										AngleP = kr(r.Width, r.Height) - 180;
										if (System.Double.IsInfinity(AngleP) || System.Double.IsNaN(AngleP))
											throw new System.OverflowException();
									}
									// A flat or thin arrow still gets a rectangle at least as wide
									// and as high as the line pen.
									if (r.Height <= LinePen.Width)
										r.Height = LinePen.Width;
									if (r.Width <= LinePen.Width)
										r.Width = LinePen.Width;
									// A new pen is made for each arrow and freed right after its
									// line is drawn.
									pn = Line.GetPen(r, AngleP);
									Gr.DrawLine(pn, FPoints[i], FTips[i]);
									TObjectHelper.Free(pn);
									i = i + 1;
								}
								while (i != NStop);
							}
						}
					}
					else
					{
						{
							NStop = FPoints.Count - 1;
							i = 0;
							if (NStop >= i)
							{
								NStop++;
								do 
								{
									Gr.DrawLine(LinePen, FPoints[i], FTips[i]);
									i = i + 1;
								}
								while (i != NStop);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Binary layout after the base data: visibility in 1 byte, the three sizes in 4 bytes
		/// each, the two reference strings, and one reserved false byte. ReadFrom(TStream) must
		/// read the fields in exactly this order.
		/// </summary>
		public override void  WriteTo(TStream Stream)
		{
			base.WriteTo(Stream);
			Stream.Write(FArrow.Visible, 1);
			Stream.Write(FArrow.PointLength, 4);
			Stream.Write(FArrow.InnerLength, 4);
			Stream.Write(FArrow.PointHeight, 4);
			RtIO.Units.RtIO.StringToStream(Stream, DataRef(FdX));
			RtIO.Units.RtIO.StringToStream(Stream, DataRef(FdY));
			bool Reserved = false;
			Stream.Write(Reserved, 1);
		}
		
		public override void  ReadFrom(TStream Stream)
		{
			base.ReadFrom(Stream);
			bool Reserved = false;
			// Visibility is read through the Reserved variable, and the trailing reserved byte is
			// read and discarded.
			Stream.Read(ref Reserved, 1);
			FArrow.Visible = Reserved;
			float X = 0;
			Stream.Read(ref X, 4);
			FArrow.PointLength = X;
			Stream.Read(ref X, 4);
			FArrow.InnerLength = X;
			Stream.Read(ref X, 4);
			FArrow.PointHeight = X;
			// Assigning through the properties runs SetDeltaX and SetDeltaY. A reference that does
			// not resolve to a double vector becomes null through the as cast, which detaches the
			// offsets.
			DeltaX = RtIO.Units.RtIO.GetComponentFromRef(RtIO.Units.RtIO.StringFromStream(Stream)) as RtVectors.TRtCustomDoubleVector;
			DeltaY = RtIO.Units.RtIO.GetComponentFromRef(RtIO.Units.RtIO.StringFromStream(Stream)) as RtVectors.TRtCustomDoubleVector;
			Stream.Read(ref Reserved, 1);
		}
		
		/// <summary>
		/// Expects an "Arrows" child like the one WriteToInner writes. Each size is parsed and
		/// narrowed to float, and an infinite or NaN result throws OverflowException.
		/// </summary>
		public override void  ReadFrom(IXMLNode Node)
		{
			base.ReadFrom(Node);
			IXMLNode Selection = Node.GetChildNodes().GetNode(OleVariantHelper.op_Implicit("Arrows"));
			FArrow.Visible = OleVariantHelper.op_Implicit(Selection.GetAttribute("Visible"));
			float X;
			X = (float) (RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(OleVariantHelper.op_Implicit(Selection.GetAttribute("PointLength"))));
			if (System.Single.IsInfinity(X) || System.Single.IsNaN(X))
				throw new System.OverflowException();
			FArrow.PointLength = X;
			X = (float) (RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(OleVariantHelper.op_Implicit(Selection.GetAttribute("InnerLength"))));
			if (System.Single.IsInfinity(X) || System.Single.IsNaN(X))
				throw new System.OverflowException();
			FArrow.InnerLength = X;
			X = (float) (RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(OleVariantHelper.op_Implicit(Selection.GetAttribute("PointHeight"))));
			if (System.Single.IsInfinity(X) || System.Single.IsNaN(X))
				throw new System.OverflowException();
			FArrow.PointHeight = X;
			DeltaX = RtIO.Units.RtIO.GetComponentFromRef(OleVariantHelper.op_Implicit(Selection.GetAttribute("DeltaX"))) as RtVectors.TRtCustomDoubleVector;
			DeltaY = RtIO.Units.RtIO.GetComponentFromRef(OleVariantHelper.op_Implicit(Selection.GetAttribute("DeltaY"))) as RtVectors.TRtCustomDoubleVector;
		}
		
		/// <summary>
		/// INI keys for the arrow settings use the "Arrow." prefix; the offset references are
		/// stored under "DeltaX" and "DeltaY".
		/// </summary>
		public override void  WriteTo(TCustomIniFile Ini, string Section)
		{
			base.WriteTo(Ini, Section);
			Ini.WriteBool(Section, "Arrow.Visible", FArrow.Visible);
			Ini.WriteString(Section, "Arrow.PointLength", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrow.PointLength));
			Ini.WriteString(Section, "Arrow.InnerLength", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrow.InnerLength));
			Ini.WriteString(Section, "Arrow.PointHeight", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrow.PointHeight));
			Ini.WriteString(Section, "DeltaX", DataRef(FdX));
			Ini.WriteString(Section, "DeltaY", DataRef(FdY));
		}
		
		/// <summary>
		/// Current values serve as defaults, so keys missing from the section leave those settings
		/// unchanged.
		/// </summary>
		public override void  ReadFrom(TCustomIniFile Ini, string Section)
		{
			base.ReadFrom(Ini, Section);
			FArrow.Visible = Ini.ReadBool(Section, "Arrow.Visible", FArrow.Visible);
			float X;
			X = (float) (RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Arrow.PointLength", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrow.PointLength))));
			if (System.Single.IsInfinity(X) || System.Single.IsNaN(X))
				throw new System.OverflowException();
			FArrow.PointLength = X;
			X = (float) (RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Arrow.InnerLength", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrow.InnerLength))));
			if (System.Single.IsInfinity(X) || System.Single.IsNaN(X))
				throw new System.OverflowException();
			FArrow.InnerLength = X;
			X = (float) (RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Arrow.PointHeight", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrow.PointHeight))));
			if (System.Single.IsInfinity(X) || System.Single.IsNaN(X))
				throw new System.OverflowException();
			FArrow.PointHeight = X;
			DeltaX = RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section, "DeltaX", DataRef(FdX))) as RtVectors.TRtCustomDoubleVector;
			DeltaY = RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section, "DeltaY", DataRef(FdY))) as RtVectors.TRtCustomDoubleVector;
		}
		
		/// <summary>
		/// After the base class, each offset vector that is a TRtDoubleVector with DBData set calls
		/// UpdateDB.
		/// </summary>
		public override void  CheckDBVectors()
		{
			base.CheckDBVectors();
			if (FdX != null && FdX is RtVectors.TRtDoubleVector)
			{
				RtVectors.TRtDoubleVector V = (RtVectors.TRtDoubleVector) FdX;
				if (V.DBData)
					V.UpdateDB();
			}
			if (FdY != null && FdY is RtVectors.TRtDoubleVector)
			{
				RtVectors.TRtDoubleVector V = (RtVectors.TRtDoubleVector) FdY;
				if (V.DBData)
					V.UpdateDB();
			}
		}
		/// <summary>
		/// Runs the class constructor of RtArrows.Units.RtArrows before this class is first used.
		/// </summary>
		static TRtArrows()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtArrows.Units.RtArrows).TypeHandle);
		}
	}
}
