/*
 * Hosts the 2D graph control's property setters, scrolling, zoom-stack syncing, painting and
 * component notifications. The axis and series logic lives in the axis and series objects; this
 * class loops over the related series, its axes and its axis controls and calls into them. It also
 * links graphs to each other: a coupled graph treats the parent of its primary X axis as a host
 * graph, and a host graph keeps a list of child graphs. Scrolling and zoom changes on one graph
 * are passed on to those related graphs and then repainted. Settings changes go onto the undo
 * stack, when one is assigned, before the stored value changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using RtAxis;
using RtGDI;
using RtLegend;
using RtLocalize.Units;
using RtMarkers;
using RtSeries;
using RtStyles;
using RtUndoStack;
using RtVectors;
using DelphiSystem = Borland.Delphi.Units.System;

namespace RtGraph2D
{
	[TUnitName("RtGraph2D")]
	public partial class TRtGraph2D : TRtCustomGraph
	{
		/// <summary>
		/// Bit masks tested against the VCL ComponentState set by HasComponentState; they are
		/// combined with a bitwise AND, so each one checks a single flag.
		/// </summary>
		private const int ComponentStateLoading = 1;
		private const int ComponentStateDestroying = 8;
		private const int ComponentStateDesigning = 16;

		/// <summary>
		/// Stored as an int colour value; SetDataAreaColor only invalidates on change, without
		/// calling Modified.
		/// </summary>
		internal int FDataAreaColor;
		internal bool FZeroOrigin;
		/// <summary>
		/// FPanDragging is set by Scroll to true only while the scroll bar thumb is being tracked.
		/// </summary>
		internal bool FZoomDragging;
		internal bool FPanDragging;
		internal bool FDoingMetafile;
		internal bool FDoingPrimary;
		internal bool FLoding;
		/// <summary>
		/// FHasChildGraphs gates the loops over FChildGraphs, and FIsCoupledGraph makes the parent
		/// of FPrimaryXAxis the host graph for zoom syncing, repainting and image export.
		/// </summary>
		internal bool FHasChildGraphs;
		internal bool FIsCoupledGraph;
		/// <summary>
		/// Set by Paint when a partial repaint would leave series drawing stale; Paint clears it
		/// again and invalidates the whole control.
		/// </summary>
		internal bool FDoRepaint;
		internal TRtAxis FPrimaryXAxis;
		internal TRtAxis FPrimaryYAxis;
		internal float FDistanceBorderAxisTop;
		internal float FDistanceBorderAxisBottom;
		internal float FDistanceBorderAxisLeft;
		internal float FDistanceBorderAxisRight;
		internal TPoint FDragStart;
		internal TPoint FLastDrag;
		internal double[] FInitialStarts;
		internal double[] FInitialStops;
		internal TCursor FOldCursor;
		internal TScrollBar FHScrollBar;
		internal TScrollBar FVScrollbar;
		internal TNotifyEvent mBeginZoom;
		internal TNotifyEvent mEndZoom;
		internal TNotifyEvent mBeginPanning;
		internal TNotifyEvent mEndPanning;
		/// <summary>
		/// Data-area rectangle in client coordinates; MouseInDataArea hit-tests the cursor against
		/// it.
		/// </summary>
		public RectangleF FDrawingArea;
		public TList FRelatedSeries;
		public TList FAxes;
		public TList FChildGraphs;
		/// <summary>
		/// Clip rectangle of the previous Paint, compared with the new clip to decide whether a
		/// full repaint is needed.
		/// </summary>
		public TRect FLastClip;
		public bool FDoHScrollBar;
		public bool FDoVScrollBar;
		internal TRtZoomSettings FZoom;
		internal TRtLineSettings FMajorGridHorizontal;
		internal TRtLineSettings FMinorGridHorizontal;
		internal TRtLineSettings FMajorGridVertical;
		internal TRtLineSettings FMinorGridVertical;
		internal TRtLineSettings FDataAreaFrame;
		internal TRtGradientSettings FDataAreaGradient;

		/// <summary>
		/// Tests for a nonzero result, so the check passes if the flag bit is present whatever
		/// other state flags are set.
		/// </summary>
		private bool HasComponentState(int State)
		{
			return ((int)TComponentHelper.get_ComponentState(this) & State) != 0;
		}

		/// <summary>
		/// The grid, frame and gradient setters copy the settings into the owned objects with
		/// Assign instead of replacing the references, so the owned instances and their undo stack
		/// links stay in place.
		/// </summary>
		internal void SetMajorGridHorizontal(TRtLineSettings Value)
		{
			FMajorGridHorizontal.Assign(Value);
		}

		internal void SetMinorGridHorizontal(TRtLineSettings Value)
		{
			FMinorGridHorizontal.Assign(Value);
		}

		internal void SetMajorGridVertical(TRtLineSettings Value)
		{
			FMajorGridVertical.Assign(Value);
		}

		internal void SetMinorGridVertical(TRtLineSettings Value)
		{
			FMinorGridVertical.Assign(Value);
		}

		internal void SetDataAreaGradient(TRtGradientSettings Value)
		{
			FDataAreaGradient.Assign(Value);
		}

		/// <summary>
		/// Once any font change happens outside loading and outside FSetting, the graph stops
		/// following its parent and desktop fonts, so the font set here is kept.
		/// </summary>
		internal void FontChanged(object Sender)
		{
			if (!(HasComponentState(ComponentStateLoading)) && !(FSetting))
			{
				ParentFont = false;
				base.DesktopFont = false;
			}
		}

		/// <summary>
		/// Converts the screen cursor position to client coordinates and tests it against
		/// FDrawingArea with all four edges inclusive; with X 50 and Width 300, client x from 50 to
		/// 350 counts as inside.
		/// </summary>
		internal bool MouseInDataArea()
		{
			bool result;
			TPoint Coordinate;
			Coordinate = ScreenToClient(Borland.Vcl.Units.Controls.Mouse.CursorPos);
			int ToStatement = 0;
			if (((double)(Coordinate.X) >= (double)(FDrawingArea.X)) && ((double)(Coordinate.X) <= (double)(FDrawingArea.X + FDrawingArea.Width))
				&& (((double)(Coordinate.Y) >= (double)(FDrawingArea.Y)) && ((double)(Coordinate.Y) <= (double)(FDrawingArea.Y + FDrawingArea.Height))))
			{
				ToStatement = 1;
			}
			else
			{
				ToStatement = 0;
			}
			result = (ToStatement != 0);
			return result;
		}

		/// <summary>
		/// Does nothing when no series are related. Series are recalculated first so that the axes,
		/// which then call GetNewRanges, see the fresh data.
		/// </summary>
		internal void TestSeriesAndAxis()
		{
			if ((FRelatedSeries != null) && (FRelatedSeries.Count > 0))
			{
				{
					int Index;
					int EndIndex;
					Index = 0;
					EndIndex = FRelatedSeries.Count - 1;
					if (EndIndex >= Index)
					{
						do
						{
							// Only series with AutoUpdate set that are also visible reload their
							// DB vectors and recalculate; the rest keep their last results.
							if (((TRtSeries)(FRelatedSeries[Index])).AutoUpdate && ((TRtSeries)(FRelatedSeries[Index])).SeriesVisible())
							{
								((TRtSeries)(FRelatedSeries[Index])).CheckDBVectors();
								((TRtSeries)(FRelatedSeries[Index])).Calculate();
							}
							Index++;
						}
						while(Index <= EndIndex);
					}
				}
				{
					int Counter;
					int EndCounter;
					Counter = 0;
					// Walks all child controls, not FAxes, so any axis parented here gets new
					// ranges.
					EndCounter = ControlCount - 1;
					if (EndCounter >= Counter)
					{
						do
						{
							if (get_Controls(Counter) is TRtAxis)
							{
								TRtAxis Axis;
								Axis = (TRtAxis)get_Controls(Counter);
								Axis.GetNewRanges();
							}
							Counter++;
						}
						while(Counter <= EndCounter);
					}
				}
			}
		}

		/// <summary>
		/// The undo entry is pushed before the field changes, so the stack sees the value still in
		/// place; an equal value records nothing and does not repaint.
		/// </summary>
		internal void SetDataAreaColor([TRtColor] int Value)
		{
			if (FDataAreaColor != Value)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, DelphiSystem.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sGraphDataAreaColor"), "DataAreaColor");
				}
				FDataAreaColor = Value;
				Invalidate();
			}
		}

		internal void SetDataAreaFrame(TRtLineSettings Value)
		{
			FDataAreaFrame.Assign(Value);
		}

		/// <summary>
		/// This setter and the distance and primary axis setters below follow the same pattern, but
		/// they call Modified instead of Invalidate.
		/// </summary>
		internal void SetZeroOrigin(bool Value)
		{
			if (Value != FZeroOrigin)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, DelphiSystem.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sGraphZeroOrigin"), "ZeroOrigin");
				}
				FZeroOrigin = Value;
				Modified();
			}
		}

		internal void SetDistanceBorderAxisTop(float Value)
		{
			if (Value != FDistanceBorderAxisTop)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, DelphiSystem.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sGraphDistanceBorderAxisTop"), "DistanceBorderAxisTop");
				}
				FDistanceBorderAxisTop = Value;
				Modified();
			}
		}

		internal void SetDistanceBorderAxisBottom(float Value)
		{
			if (Value != FDistanceBorderAxisBottom)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, DelphiSystem.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sGraphDistanceBorderAxisBottom"), "DistanceBorderAxisBottom");
				}
				FDistanceBorderAxisBottom = Value;
				Modified();
			}
		}

		internal void SetDistanceBorderAxisLeft(float Value)
		{
			if (Value != FDistanceBorderAxisLeft)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, DelphiSystem.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sGraphDistanceBorderAxisLeft"), "DistanceBorderAxisLeft");
				}
				FDistanceBorderAxisLeft = Value;
				Modified();
			}
		}

		internal void SetDistanceBorderAxisRight(float Value)
		{
			if (Value != FDistanceBorderAxisRight)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, DelphiSystem.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sGraphDistanceBorderAxisRight"), "DistanceBorderAxisRight");
				}
				FDistanceBorderAxisRight = Value;
				Modified();
			}
		}

		/// <summary>
		/// Identity is compared with object.Equals, so assigning the same axis again adds no undo
		/// entry.
		/// </summary>
		internal void SetPrimaryXAxis(TRtAxis Value)
		{
			if (!object.Equals(Value, FPrimaryXAxis))
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, DelphiSystem.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sGraphPrimaryXAxis"), "PrimaryXAxis");
				}
				FPrimaryXAxis = Value;
				Modified();
			}
		}

		internal void SetPrimaryYAxis(TRtAxis Value)
		{
			if (!object.Equals(Value, FPrimaryYAxis))
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, DelphiSystem.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sGraphPrimaryYAxis"), "PrimaryYAxis");
				}
				FPrimaryYAxis = Value;
				Modified();
			}
		}

		/// <summary>
		/// Turns a scroll bar event into a shift in normalized units and sends it to every axis of
		/// the same orientation, then syncs child zoom stacks and repaints the related graphs.
		/// </summary>
		internal void Scroll(object Sender, TScrollCode ScrollCode, ref int ScrollPos)
		{
			{
				double dIncrement;
				bool dZoom;
				// Only thumb tracking counts as pan dragging; every other scroll code clears the
				// flag.
				FPanDragging = ScrollCode == TScrollCode.scTrack;
				int i;
				TRtAxis Axis;
				// Any sender other than the horizontal bar is handled as the vertical bar. The
				// sign i flips with Twisted and runs opposite for the two orientations.
				if (object.Equals(Sender, FHScrollBar))
				{
					Axis = FPrimaryXAxis;
					if (Axis.Twisted)
					{
						i = -1;
					}
					else
					{
						i = 1;
					}
				}
				else
				{
					Axis = FPrimaryYAxis;
					if (Axis.Twisted)
					{
						i = 1;
					}
					else
					{
						i = -1;
					}
				}
				// Stays 0 for scPosition, so that code applies no shift but still counts as a zoom
				// step.
				dIncrement = 0.0;
				switch (ScrollCode)
				{
					case TScrollCode.scLineUp:
						// Line codes take their step size from ScrollSmallIncrement and page codes
						// from ScrollLargeIncrement: a whole visible range, one major or minor
						// tick step, or NormalizeConst for a pixel.
						switch (FZoom.ScrollSmallIncrement)
						{
							case TRtScrollIncrement.Page:
								dIncrement = -i * (Axis.Stop - Axis.Start);
								break;
							case TRtScrollIncrement.MajorTick:
								dIncrement = -i * Axis.MajorIncrement();
								break;
							case TRtScrollIncrement.MinorTick:
								dIncrement = -i * Axis.MinorIncrement();
								break;
							case TRtScrollIncrement.Pixel:
								dIncrement = -i * Axis.NormalizeConst;
								break;
						}
						break;
					case TScrollCode.scLineDown:
						switch (FZoom.ScrollSmallIncrement)
						{
							case TRtScrollIncrement.Page:
								dIncrement = i * (Axis.Stop - Axis.Start);
								break;
							case TRtScrollIncrement.MajorTick:
								dIncrement = i * Axis.MajorIncrement();
								break;
							case TRtScrollIncrement.MinorTick:
								dIncrement = i * Axis.MinorIncrement();
								break;
							case TRtScrollIncrement.Pixel:
								dIncrement = i * Axis.NormalizeConst;
								break;
						}
						break;
					case TScrollCode.scPageUp:
						switch (FZoom.ScrollLargeIncrement)
						{
							case TRtScrollIncrement.Page:
								dIncrement = -i * (Axis.Stop - Axis.Start);
								break;
							case TRtScrollIncrement.MajorTick:
								dIncrement = -i * Axis.MajorIncrement();
								break;
							case TRtScrollIncrement.MinorTick:
								dIncrement = -i * Axis.MinorIncrement();
								break;
							case TRtScrollIncrement.Pixel:
								dIncrement = -i * Axis.NormalizeConst;
								break;
						}
						break;
					case TScrollCode.scPageDown:
						switch (FZoom.ScrollLargeIncrement)
						{
							case TRtScrollIncrement.Page:
								dIncrement = i * (Axis.Stop - Axis.Start);
								break;
							case TRtScrollIncrement.MajorTick:
								dIncrement = i * Axis.MajorIncrement();
								break;
							case TRtScrollIncrement.MinorTick:
								dIncrement = i * Axis.MinorIncrement();
								break;
							case TRtScrollIncrement.Pixel:
								dIncrement = i * Axis.NormalizeConst;
								break;
						}
						break;
					case TScrollCode.scPosition:
						break;
					// The thumb position is read on a 0 to 10000 scale over ScrollStart to
					// ScrollStop. For i > 0, with ScrollPos 2500, ScrollStart 0, ScrollStop 100
					// and Start 10, the new start is 25 and dIncrement is 15. For i < 0 the scale
					// is inverted and the target is compared with Stop: 7500 maps to 75, minus
					// Stop.
					case TScrollCode.scTrack:
						// On log axes the same mapping is done on log10 values, so the shift is in
						// decades rather than raw units.
						if (Axis.HasLogScaling)
						{
							if (i < 0)
							{
								dIncrement = ((10000 - ScrollPos) * (Borland.Vcl.Units.Math.Log10(Axis.ScrollStop) - Borland.Vcl.Units.Math.Log10(Axis.ScrollStart)) / 10000.0 + Borland.Vcl.Units.Math.Log10(Axis.ScrollStart)) -
									Borland.Vcl.Units.Math.Log10(Axis.Stop);
							}
							else
							{
								dIncrement = (ScrollPos * (Borland.Vcl.Units.Math.Log10(Axis.ScrollStop) - Borland.Vcl.Units.Math.Log10(Axis.ScrollStart)) / 10000.0 + Borland.Vcl.Units.Math.Log10(Axis.ScrollStart)) -
									Borland.Vcl.Units.Math.Log10(Axis.Start);
							}
						}
						else
						{
							if (i < 0)
							{
								dIncrement = ((10000 - ScrollPos) * (Axis.ScrollStop - Axis.ScrollStart) / 10000.0 + Axis.ScrollStart) - Axis.Stop;
							}
							else
							{
								dIncrement = (ScrollPos * (Axis.ScrollStop - Axis.ScrollStart) / 10000.0 + Axis.ScrollStart) - Axis.Start;
							}
						}
						break;
				}
				// Normalizes the shift by the scroll range, so the earlier example becomes 15 /
				// 100 = 0.15.
				if (Axis.HasLogScaling)
				{
					dIncrement = dIncrement / (Borland.Vcl.Units.Math.Log10(Axis.ScrollStop) - Borland.Vcl.Units.Math.Log10(Axis.ScrollStart));
				}
				else
				{
					dIncrement = dIncrement / (Axis.ScrollStop - Axis.ScrollStart);
				}
				if (Axis.Twisted)
				{
					dIncrement = -dIncrement;
				}
				// Page and position codes count as zoom steps, while line steps and thumb tracking
				// do not. iq gets both in its scroll frame.
				dZoom = !(ScrollCode == TScrollCode.scLineUp || ScrollCode == TScrollCode.scLineDown || ScrollCode == TScrollCode.scTrack);
				{
					int Index;
					int EndIndex;
					Index = 0;
					EndIndex = FAxes.Count - 1;
					if (EndIndex >= Index)
					{
						do
						{
							// Axes with the same orientation as the scrolled axis are moved
							// through iq. Perpendicular axes only get a ZoomIn at their present
							// Start and Stop when dZoom is set.
							if (((TRtAxis)(FAxes[Index])).Horizontal == Axis.Horizontal)
							{
								{ an AScroll; AScroll.dIncrement = dIncrement; AScroll.dZoom = dZoom; iq(this, ref AScroll, (TRtAxis)(FAxes[Index])); }
							}
							else
							{
								if (dZoom) ((TRtAxis)(FAxes[Index])).ZoomIn(((TRtAxis)(FAxes[Index])).Start, ((TRtAxis)(FAxes[Index])).Stop);
							}
							// Runs once per axis in the list.
							SeriesModified();
							Index++;
						}
						while(Index <= EndIndex);
					}
				}
				// Child and sibling zoom stacks are synced only for zoom steps, but the related
				// graphs are repainted for every scroll code.
				if (dZoom) FixChildZoomStack();
				RepaintChildGraphs();
			}
		}

		/// <summary>
		/// Returns a new list of the double vectors used as XData or YData by the related series.
		/// IndexOf keeps a vector shared by several series from being added twice, and both the
		/// series name and the vector name must pass the comparison before a vector is added.
		/// </summary>
		internal TList GetVectorsList()
		{
			TList result;
			TRtSeries Series;
			{
				int Index;
				int EndIndex;
				result = new TList();
				Index = 0;
				EndIndex = FRelatedSeries.Count - 1;
				if (EndIndex >= Index)
				{
					do
					{
						Series = (TRtSeries)(FRelatedSeries[Index]);
						if (DelphiSystem.__n5c13c701d68c16d38d30a747(Series.Name, "") != 0)
						{
							if ((Series.XData is TRtDoubleVector) && result.IndexOf(Series.XData) < 0)
							{
								if (DelphiSystem.__n5c13c701d68c16d38d30a747(Series.XData.Name, "") != 0)
								{
									result.Add(Series.XData);
								}
							}
							if ((Series.YData is TRtDoubleVector) && result.IndexOf(Series.YData) < 0)
							{
								if (DelphiSystem.__n5c13c701d68c16d38d30a747(Series.YData.Name, "") != 0)
								{
									result.Add(Series.YData);
								}
							}
						}
						Index++;
					}
					while(Index <= EndIndex);
				}
			}
			return result;
		}

		/// <summary>
		/// Gives a ZoomIn at their current Start and Stop to every axis in the child graphs, or in
		/// the host and sibling graphs when this graph is coupled. This mirrors what Scroll does
		/// for perpendicular axes, and this graph's primary X axis is skipped each time.
		/// </summary>
		internal void FixChildZoomStack()
		{
			int Counter;
			int EndCounter;
			TRtAxis tempAxis;
			TRtGraph2D A;
			int Graph;
			int EndGraph;
			if (FHasChildGraphs)
			{
				Graph = 0;
				EndGraph = FChildGraphs.Count - 1;
				if (EndGraph >= Graph)
				{
					do
					{
						A = (TRtGraph2D)(FChildGraphs[Graph]);
						Counter = 0;
						EndCounter = A.FAxes.Count - 1;
						if (EndCounter >= Counter)
						{
							do
							{
								if (!object.Equals(A.FAxes[Counter], FPrimaryXAxis))
								{
									tempAxis = (TRtAxis)(A.FAxes[Counter]);
									tempAxis.ZoomIn(tempAxis.Start, tempAxis.Stop);
								}
								Counter++;
							}
							while(Counter <= EndCounter);
						}
						Graph++;
					}
					while(Graph <= EndGraph);
				}
			}
			// A coupled graph treats the parent of its primary X axis as the host graph; the
			// host's axes and every sibling graph except this one are handled.
			if (FIsCoupledGraph)
			{
				TRtGraph2D C = (TRtGraph2D)FPrimaryXAxis.Parent;
				{
					int Counter_1;
					int EndCounter_1;
					Counter_1 = 0;
					EndCounter_1 = C.FAxes.Count - 1;
					if (EndCounter_1 >= Counter_1)
					{
						do
						{
							if (!object.Equals(C.FAxes[Counter_1], FPrimaryXAxis))
							{
								tempAxis = (TRtAxis)(C.FAxes[Counter_1]);
								tempAxis.ZoomIn(tempAxis.Start, tempAxis.Stop);
							}
							Counter_1++;
						}
						while(Counter_1 <= EndCounter_1);
					}
				}
				Graph = 0;
				EndGraph = C.FChildGraphs.Count - 1;
				if (EndGraph >= Graph)
				{
					do
					{
						if (!object.Equals(C.FChildGraphs[Graph], this))
						{
							A = (TRtGraph2D)(C.FChildGraphs[Graph]);
							Counter = 0;
							EndCounter = A.FAxes.Count - 1;
							if (EndCounter >= Counter)
							{
								do
								{
									if (!object.Equals(A.FAxes[Counter], FPrimaryXAxis))
									{
										tempAxis = (TRtAxis)(A.FAxes[Counter]);
										tempAxis.ZoomIn(tempAxis.Start, tempAxis.Stop);
									}
									Counter++;
								}
								while(Counter <= EndCounter);
							}
						}
						Graph++;
					}
					while(Graph <= EndGraph);
				}
			}
		}

		/// <summary>
		/// Repaints from the host graph when this graph is coupled. Children are repainted before
		/// the host, and nothing is repainted when the host has no child graphs.
		/// </summary>
		internal void RepaintChildGraphs()
		{
			TRtGraph2D C;
			int Graph;
			int EndGraph;
			C = this;
			if (FIsCoupledGraph)
			{
				C = (TRtGraph2D)FPrimaryXAxis.Parent;
			}
			if (C.HasChildGraphs)
			{
				{
					Graph = 0;
					EndGraph = C.FChildGraphs.Count - 1;
					if (EndGraph >= Graph)
					{
						do
						{
							((TRtGraph2D)(C.FChildGraphs[Graph])).Repaint();
							Graph++;
						}
						while(Graph <= EndGraph);
					}
				}
				C.Repaint();
			}
		}

		/// <summary>
		/// With buffer type 0 the answer comes from the primary axes' CanZoomBack flags; otherwise
		/// any stage above 0 can go back.
		/// </summary>
		internal bool GetCanZoomBack()
		{
			bool result;
			if ((byte)Zoom.BufferType == 0)
			{
				int ToStatement = 0;
				if (((FPrimaryXAxis != null) && (FPrimaryXAxis.CanZoomBack)) || ((FPrimaryYAxis != null) && (FPrimaryYAxis.CanZoomBack)))
				{
					ToStatement = 1;
				}
				else
				{
					ToStatement = 0;
				}
				result = (ToStatement != 0);
			}
			else
			{
				result = (ZoomStage > 0);
			}
			return result;
		}

		/// <summary>
		/// With buffer type 0 this uses the same primary-axis check as GetCanZoomBack; otherwise
		/// the stage must be below the last slot, so a buffer size of 10 allows redo at stages 0 to
		/// 8.
		/// </summary>
		internal bool GetCanRedoZoom()
		{
			bool result;
			if ((byte)Zoom.BufferType == 0)
			{
				int ToStatement = 0;
				if (((FPrimaryXAxis != null) && (FPrimaryXAxis.CanZoomBack)) || ((FPrimaryYAxis != null) && (FPrimaryYAxis.CanZoomBack)))
				{
					ToStatement = 1;
				}
				else
				{
					ToStatement = 0;
				}
				result = (ToStatement != 0);
			}
			else
			{
				result = (ZoomStage < (ZoomBufferSize - 1));
			}
			return result;
		}

		/// <summary>
		/// The zoom stage and buffer size are read from the primary Y axis only and are 0 when that
		/// axis is not set.
		/// </summary>
		internal int GetCurrentZoomStage()
		{
			int result;
			result = 0;
			if (FPrimaryYAxis != null)
			{
				result = PrimaryYAxis.ZoomStage;
			}
			return result;
		}

		internal int GetZoomBufferSize()
		{
			int result;
			result = 0;
			if (FPrimaryYAxis != null)
			{
				result = PrimaryYAxis.ZoomBufferSize;
			}
			return result;
		}

		/// <summary>
		/// Skips the refresh while updating or while a recalculation is already pending, and when
		/// there are no series.
		/// </summary>
		internal void SeriesPoll(object Sender)
		{
			if (!(Updating()) && !(FRecalculate) && (FRelatedSeries.Count > 0))
			{
				TestSeriesAndAxis();
			}
		}

		/// <summary>
		/// Passes the new stack to the zoom settings, every related series and legend, each axis or
		/// movable child control, and the owned grid, frame and gradient settings. FreeNotification
		/// makes sure Notification is called when the stack goes away.
		/// </summary>
		protected internal override void SetUndoStack(TRtUndoStack Value)
		{
			if (!object.Equals(Value, FUndoStack))
			{
				FUndoStack = Value;
				FZoom.FUndoStack = Value;
				if (Value != null) Value.FreeNotification(this);
				{
					int Counter;
					int EndCounter;
					Counter = 0;
					EndCounter = FRelatedSeries.Count - 1;
					if (EndCounter >= Counter)
					{
						do
						{
							TRtSeries iS = (TRtSeries)(FRelatedSeries[Counter]);
							iS.UndoStack = FUndoStack;
							Counter++;
						}
						while(Counter <= EndCounter);
					}
				}
				{
					int Counter_1;
					int EndCounter_1;
					Counter_1 = 0;
					EndCounter_1 = FRelatedLegends.Count - 1;
					if (EndCounter_1 >= Counter_1)
					{
						do
						{
							TRtLegend L = (TRtLegend)(FRelatedLegends[Counter_1]);
							L.UndoStack = FUndoStack;
							Counter_1++;
						}
						while(Counter_1 <= EndCounter_1);
					}
				}
				{
					int Counter_2;
					int EndCounter_2;
					Counter_2 = 0;
					EndCounter_2 = ControlCount - 1;
					if (EndCounter_2 >= Counter_2)
					{
						do
						{
							if (get_Controls(Counter_2) is TRtAxis)
							{
								TRtAxis A = (TRtAxis)get_Controls(Counter_2);
								A.UndoStack = FUndoStack;
							}
							// A control that is both an axis and a movable gets the stack assigned
							// twice, which has no further effect.
							if (get_Controls(Counter_2) is TRtMovable)
							{
								TRtMovable M = (TRtMovable)get_Controls(Counter_2);
								M.UndoStack = FUndoStack;
							}
							Counter_2++;
						}
						while(Counter_2 <= EndCounter_2);
					}
				}
				FMajorGridHorizontal.UndoStack = FUndoStack;
				FMajorGridVertical.UndoStack = FUndoStack;
				FMinorGridHorizontal.UndoStack = FUndoStack;
				FMinorGridVertical.UndoStack = FUndoStack;
				FBackgroundGradient.UndoStack = FUndoStack;
				FDataAreaGradient.UndoStack = FUndoStack;
				FDataAreaFrame.UndoStack = FUndoStack;
			}
		}

		/// <summary>
		/// The Y axis is checked before the X axis; either one may be missing.
		/// </summary>
		protected internal override void BoundsChanged()
		{
			if (FPrimaryYAxis != null)
			{
				FPrimaryYAxis.CheckResize();
			}
			if (FPrimaryXAxis != null)
			{
				FPrimaryXAxis.CheckResize();
			}
		}

		/// <summary>
		/// Initial has to be computed before base.SetName changes the name; it marks the first
		/// naming of a new component.
		/// </summary>
		protected internal override void SetName([In] [TComponentName] string NewName)
		{
			bool Initial;
			Initial = DelphiSystem.__n5c13c701d68c16d38d30a747(base.Name, "") == 0;
			base.SetName(NewName);
			RtParseFkt.Units.RtParseFkt.UpdateVariablesObjects(FObjectsToUpdate);
			// Default dash styles and gradient angles are applied only when a component is first
			// named at design time outside loading, so values read from a stream are not
			// overwritten.
			if ((HasComponentState(ComponentStateDesigning))
				&& ((!(HasComponentState(ComponentStateLoading)) && (Initial))))
			{
				FMajorGridHorizontal.DashStyle = DashStyle.Dash;
				FMinorGridHorizontal.DashStyle = DashStyle.Dot;
				FMajorGridVertical.DashStyle = DashStyle.Dash;
				FMinorGridVertical.DashStyle = DashStyle.Dot;
				FDataAreaGradient.LinearAngle = 90.0F;
				FBackgroundGradient.LinearAngle = 90.0F;
			}
			if ((HasComponentState(ComponentStateDesigning))
				&& ((!(HasComponentState(ComponentStateLoading)) && (Initial))) && (FUndoStack != null))
			{
				// Only axes without a stack of their own get this one.
				FZoom.FUndoStack = FUndoStack;
				if ((FPrimaryXAxis != null) && (FPrimaryXAxis.UndoStack == null))
				{
					FPrimaryXAxis.UndoStack = FUndoStack;
				}
				if ((FPrimaryYAxis != null) && (FPrimaryYAxis.UndoStack == null))
				{
					FPrimaryYAxis.UndoStack = FUndoStack;
				}
			}
		}

		protected internal override void Paint()
		{
			int Counter;
			TRtSeries S;
			Graphics G;
			int EndCounter;
			// A Right of 0 means no clip has been recorded yet, so the first paint takes the
			// current clip as its baseline.
			if (FLastClip.Right == 0)
			{
				FLastClip = this.Canvas.ClipRect;
			}
			if ((!(HasComponentState(ComponentStateDesigning))) && (!(FDoRepaint)))
			{
				// If the new clip is not at or right of the last left edge and at or above the
				// last bottom edge, a visible series that draws on the canvas forces a full
				// repaint.
				if (!((this.Canvas.ClipRect.Left >= FLastClip.Left) && (this.Canvas.ClipRect.Bottom <= FLastClip.Bottom)))
				{
					Counter = 0;
					EndCounter = FRelatedSeries.Count - 1;
					if (EndCounter >= Counter)
					{
						do
						{
							S = (TRtSeries)(FRelatedSeries[Counter]);
							if (S.SeriesVisible() && S.CanDoCanvasDraw())
							{
								FDoRepaint = true;
								break;
							}
							Counter++;
						}
						while(Counter <= EndCounter);
					}
				}
			}
			if ((!(HasComponentState(ComponentStateDesigning))) && (!(FDoRepaint)))
			{
				// A change in horizontal extent forces a full repaint when a visible series has a
				// visible non-solid area. With a last clip of (0,0,400,300) and a new clip
				// starting at left 100, this check runs.
				if (!((this.Canvas.ClipRect.Left == FLastClip.Left) && (this.Canvas.ClipRect.Right == FLastClip.Right)))
				{
					Counter = 0;
					EndCounter = FRelatedSeries.Count - 1;
					if (EndCounter >= Counter)
					{
						do
						{
							S = (TRtSeries)(FRelatedSeries[Counter]);
							if (S.Visible && (S.Area.Visible && (!(S.Area.Solid()))))
							{
								FDoRepaint = true;
								break;
							}
							Counter++;
						}
						while(Counter <= EndCounter);
					}
				}
			}
			FLastClip = this.Canvas.ClipRect;
			// Painting goes through a Graphics made by CreateGraphics, which is freed right after
			// PaintGr.
			G = CreateGraphics();
			PaintGr(G);
			TObjectHelper.Free(G);
			// The flag is cleared before Invalidate, so the next Paint evaluates the clip tests
			// afresh instead of looping on the flag.
			if (FDoRepaint)
			{
				FDoRepaint = false;
				Invalidate();
			}
		}

		/// <summary>
		/// Draws the graph group into Image, offset by dX and dY. A coupled graph switches to its
		/// host, and recalculation is checked on both graphs before drawing.
		/// </summary>
		protected internal void PaintToImage(Image Image, float dX, float dY)
		{
			TRtGraph2D G;
			Graphics Metafile;
			int Counter;
			G = this;
			Metafile = Graphics.FromImage(Image);
			PaintMetaRec Rec;
			Rec.dMeta = Metafile;
			if ((dX != 0) || (dY != 0))
			{
				Metafile.TranslateTransform(dX, dY);
			}
			if (G.FRecalculate)
			{
				G.CheckCoupled();
			}
			if (G.FIsCoupledGraph)
			{
				G = (TRtGraph2D)G.PrimaryXAxis.Parent;
			}
			if (G.FRecalculate)
			{
				G.CheckCoupled();
			}
			if (G.FHasChildGraphs)
			{
				// Children are drawn from the last to the first. After each one the origin moves
				// down by its client height, minus its horizontal scroll bar when that bar is
				// visible. For child heights of 150 and 200, where the 200-high child has a
				// 20-pixel bar, the host is drawn at y 330.
				for (Counter = G.FChildGraphs.Count - 1; Counter >= (int)0; Counter -= 1)
				{
					PaintMetaContents(ref Rec, this, (TRtGraph2D)(G.FChildGraphs[Counter]));
					int Dist = ((TRtGraph2D)(G.FChildGraphs[Counter])).ClientHeight;
					if (((TRtGraph2D)(G.FChildGraphs[Counter])).FHScrollBar.Visible)
					{
						Dist = Dist - ((TRtGraph2D)(G.FChildGraphs[Counter])).FHScrollBar.Height;
					}
					Metafile.TranslateTransform(0F, (float)Dist);
				}
			}
			// The host graph is drawn last, below all of its children.
			PaintMetaContents(ref Rec, this, G);
			TObjectHelper.Free(Metafile);
		}

		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			// Skipped while this graph is being destroyed, so teardown does not update series,
			// legends or axes.
			if (!(HasComponentState(ComponentStateDestroying)))
			{
				if (Operation == TOperation.opRemove)
				{
					if (FRelatedSeries.IndexOf(AComponent) >= 0)
					{
						// A removed series is dropped from the list, and the series and legend
						// states are refreshed.
						FRelatedSeries.Remove(AComponent);
						SeriesModified();
						LegendsModified();
					}
					FObjectsToUpdate.Remove(AComponent);
					if (object.Equals(AComponent, FPrimaryXAxis))
					{
						FPrimaryXAxis = null;
					}
					if (object.Equals(AComponent, FPrimaryYAxis))
					{
						FPrimaryYAxis = null;
					}
					if (object.Equals(AComponent, FUndoStack))
					{
						// Assigned through the UndoStack property rather than the field.
						UndoStack = null;
					}
				}
			}
		}
	}
}
