/*
 * Lays out a 2D graph around this axis and keeps sibling controls in step with it. When
 * GraphInfos.dIn2DGraph is set, ArrangeGraphLayout derives the graph's drawing area from the
 * parent size and the four borders, places the caption, and outside design mode sizes and
 * positions the scroll bars from that drawing area. It then moves legend controls that share the
 * axis's parent. AlignChildGraphs intersects the horizontal spans of a graph and its child graphs,
 * and ApplyWidths writes that common span into each graph and its axes before recalculating ticks.
 * UpdateMovables and NotifyCalculated walk the same parent's controls to refresh movable markers
 * and to raise each axis's mCalculated handler.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

[assembly: System.Reflection.AssemblyVersion("3.5.0.50")]
namespace RtAxis
{
	/// <summary>
	/// class: TRtAxis
	/// </summary>
	public partial class TRtAxis
		: TGraphicControl
	{
		/// <summary>
		/// Reads borders, parent size and flags from GraphInfos and writes the results into
		/// GraphInfos.dGraph. The drawing area is assigned first because the scroll bars and
		/// legends below read it. The legend loop also runs when dIn2DGraph is false, and then it
		/// reads whatever drawing area the graph already holds.
		/// </summary>
		private static void ArrangeGraphLayout(
			[In] TRtAxis Self, 
			[In] ref ab GraphInfos
		)
		{
			float rightTitleX;
			float centerTitleX;
			int controlCount;
			int index;
			RtLegend.TRtLegend legend;

			if (GraphInfos.dIn2DGraph)
			{
				GraphInfos.dGraph.FDrawingArea.X = (float)(double)GraphInfos.dLeftBorder;
				GraphInfos.dGraph.FDrawingArea.Y = (float)(double)GraphInfos.dTopBorder;
				// The +1 counts both edge pixels: a parent width of 400 with left border 50 and
				// right border 20 gives 400 - 50 - 20 + 1 = 331.
				GraphInfos.dGraph.FDrawingArea.Width = (float)(double)((GraphInfos.dParentW - GraphInfos.dLeftBorder) - GraphInfos.dRightBorder + 1);
				GraphInfos.dGraph.FDrawingArea.Height = (float)(double)((GraphInfos.dParentH - GraphInfos.dTopBorder) - GraphInfos.dBottomBorder + 1);
				GraphInfos.dGraph.FTitleRec.Y = GraphInfos.dGraph.CaptionDistanceBefore;
				// Left alignment puts X at the left axis distance. Right alignment uses
				// ClientWidth minus the right axis distance, and centre uses half of ClientWidth,
				// so a ClientWidth of 500 gives 250. Any other value leaves X unchanged.
				switch (GraphInfos.dGraph.CaptionAlignment)
				{
					case TAlignment.taLeftJustify:
						GraphInfos.dGraph.FTitleRec.X = GraphInfos.dGraph.DistanceBorderAxisLeft;
						break;
					case TAlignment.taRightJustify:
						rightTitleX = (float)(((double)GraphInfos.dGraph.ClientWidth - (double)GraphInfos.dGraph.DistanceBorderAxisRight));
						GraphInfos.dGraph.FTitleRec.X = rightTitleX;
						break;
					case TAlignment.taCenter:
						centerTitleX = (float)((((double)GraphInfos.dGraph.ClientWidth / 2.0)));
						GraphInfos.dGraph.FTitleRec.X = centerTitleX;
						break;
				}
				if ((TComponentHelper.get_ComponentState(GraphInfos.dGraph) & TComponentState.csDesigning) == 0)
				{
					int scrollPos;
					int barTop;
					int barHeight;
					int barLeft;
					int barWidth;

					// A bar is laid out only when the zoom setting shows it, the control exists
					// and GraphInfos asks for it. Only then is FDoHScrollBar set.
					if ((GraphInfos.dGraph.Zoom.HScrollbarVisible) && (GraphInfos.dGraph.HorizontalScrollBar != null) && GraphInfos.dHScrollbar)
					{
						// The bar sits on the bottom edge of the client area and spans the drawing
						// area horizontally, rounded to whole pixels.
						barTop = (GraphInfos.dGraph.ClientHeight - GraphInfos.dGraph.HorizontalScrollBar.Height);
						barLeft = ((int)(global::System.Math.Round((double)GraphInfos.dGraph.FDrawingArea.X)));
						barWidth = ((int)(global::System.Math.Round((double)GraphInfos.dGraph.FDrawingArea.Width)));
						GraphInfos.dGraph.HorizontalScrollBar.PageSize = GraphInfos.dGraph.PrimaryXAxis.ScrollRangeSize(GraphInfos.dGraph.PrimaryXAxis.Start, GraphInfos.dGraph.PrimaryXAxis.Stop);
						// While the bar has focus, it is sent a message through Perform before its
						// position and bounds change.
						if (GraphInfos.dGraph.HorizontalScrollBar.Focused())
						{
							GraphInfos.dGraph.HorizontalScrollBar.Perform(0x0008, 0, 0);
						}
						// Positions run on a 0..10000 scale. For a twisted axis the position is
						// taken at Stop and mirrored, so 2500 becomes 7500. The result is clamped
						// below, so values from ScrollPosition outside the scale pin to an end.
						if (GraphInfos.dGraph.PrimaryXAxis.Twisted)
						{
							scrollPos = 10000 - GraphInfos.dGraph.PrimaryXAxis.ScrollPosition(GraphInfos.dGraph.PrimaryXAxis.Stop);
						}
						else
						{
							scrollPos = GraphInfos.dGraph.PrimaryXAxis.ScrollPosition(GraphInfos.dGraph.PrimaryXAxis.Start);
						}
						if (scrollPos > 10000)
						{
							scrollPos = 10000;
						}
						if (scrollPos < 0)
						{
							scrollPos = 0;
						}
						GraphInfos.dGraph.HorizontalScrollBar.Position = scrollPos;
						GraphInfos.dGraph.HorizontalScrollBar.SetBounds(barLeft, barTop, barWidth, GraphInfos.dGraph.HorizontalScrollBar.Height);
						GraphInfos.dGraph.FDoHScrollBar = true;
					}
					if ((GraphInfos.dGraph.Zoom.VScrollbarVisible) && (GraphInfos.dGraph.VerticalScrollbar != null) && GraphInfos.dVScrollBar)
					{
						barTop = ((int)(global::System.Math.Round((double)GraphInfos.dGraph.FDrawingArea.Y)));
						barHeight = ((int)(global::System.Math.Round((double)GraphInfos.dGraph.FDrawingArea.Height)));
						barLeft = 0;
						GraphInfos.dGraph.VerticalScrollbar.PageSize = GraphInfos.dGraph.PrimaryYAxis.ScrollRangeSize(GraphInfos.dGraph.PrimaryYAxis.Start, GraphInfos.dGraph.PrimaryYAxis.Stop);
						if (GraphInfos.dGraph.VerticalScrollbar.Focused())
						{
							GraphInfos.dGraph.VerticalScrollbar.Perform(0x0008, 0, 0);
						}
						// The mirroring here is the reverse of the horizontal bar. An untwisted
						// axis is mirrored from Stop, so 9000 becomes 1000, and a twisted axis
						// uses Start directly.
						if (GraphInfos.dGraph.PrimaryYAxis.Twisted)
						{
							scrollPos = GraphInfos.dGraph.PrimaryYAxis.ScrollPosition(GraphInfos.dGraph.PrimaryYAxis.Start);
						}
						else
						{
							scrollPos = 10000 - GraphInfos.dGraph.PrimaryYAxis.ScrollPosition(GraphInfos.dGraph.PrimaryYAxis.Stop);
						}
						if (scrollPos > 10000)
						{
							scrollPos = 10000;
						}
						if (scrollPos < 0)
						{
							scrollPos = 0;
						}
						GraphInfos.dGraph.VerticalScrollbar.Position = scrollPos;
						// The vertical bar keeps its own width at x = 0 and spans the drawing
						// area's height.
						GraphInfos.dGraph.VerticalScrollbar.SetBounds(barLeft, barTop, GraphInfos.dGraph.VerticalScrollbar.Width, barHeight);
						GraphInfos.dGraph.FDoVScrollBar = true;
					}
				}
			}
			// Every legend among the parent's controls is moved, and only while this axis is
			// visible. Most positions set just one coordinate, and positions not listed leave the
			// legend where it is.
			controlCount = Self.Parent.ControlCount;
			for (index = 0; index < controlCount; index++)
			{
				legend = Self.Parent.get_Controls(index) as RtLegend.TRtLegend;
				if (legend != null && Self.Visible)
				{
					switch (legend.Position)
					{
						case RtLegend.TRtLegendPosition.BottomCenterOfGraph:
						case RtLegend.TRtLegendPosition.TopCenterOfGraph:
							// Centres on the whole graph width: a graph 600 wide with a legend 100
							// wide gives Left = 250.
							legend.Left = (GraphInfos.dGraph.Width - legend.Width) / 2;
							break;
						case RtLegend.TRtLegendPosition.BottomCenterOfAxis:
						case RtLegend.TRtLegendPosition.TopCenterOfAxis:
							// Centres on the drawing area. With a width of 331, X of 50 and a
							// legend width of 100, round(231) / 2 uses integer division and gives
							// 115, plus 50 gives 165.
							legend.Left = (int)((((int)(global::System.Math.Round((double)GraphInfos.dGraph.FDrawingArea.Width - (double)legend.Width))) / 2) + (int)(global::System.Math.Round((double)GraphInfos.dGraph.FDrawingArea.X)));
							break;
						case RtLegend.TRtLegendPosition.LeftCenterOfGraph:
						case RtLegend.TRtLegendPosition.RightCenterOfGraph:
							legend.Top = (GraphInfos.dGraph.Height - legend.Height) / 2;
							break;
						case RtLegend.TRtLegendPosition.LeftCenterOfAxis:
						case RtLegend.TRtLegendPosition.RightCenterOfAxis:
							legend.Top = (int)(global::System.Math.Round((((double)GraphInfos.dGraph.FDrawingArea.Height - (double)legend.Height) / 2) + GraphInfos.dGraph.FDrawingArea.Y));
							break;
						case RtLegend.TRtLegendPosition.LeftTopOfAxis:
						case RtLegend.TRtLegendPosition.RightTopOfAxis:
							// Aligns the legend's top with the drawing area's top, rounded.
							legend.Top = (int)((global::System.Math.Round((double)GraphInfos.dGraph.FDrawingArea.Y)));
							break;
						case RtLegend.TRtLegendPosition.TopInside:
						case RtLegend.TRtLegendPosition.BottomInside:
							// The inside rows change both: centred across the drawing area, on its top or bottom edge.
							legend.Left = FAlongBand(false, false, (int)global::System.Math.Round((double)GraphInfos.dGraph.FDrawingArea.X), (int)global::System.Math.Round((double)GraphInfos.dGraph.FDrawingArea.Right), legend.Width);
							legend.Top = FAlongBand(legend.Position == RtLegend.TRtLegendPosition.TopInside, true, (int)global::System.Math.Round((double)GraphInfos.dGraph.FDrawingArea.Y), (int)global::System.Math.Round((double)GraphInfos.dGraph.FDrawingArea.Bottom), legend.Height);
							break;
					}
				}
			}
		}

		/// <summary>
		/// Finds the span shared by the graph and all of its child graphs: the largest left edge
		/// and the smallest inclusive right edge (X + Width - 1). For example, parent 50..380 and
		/// child 60..359 give 60..359. The parent is adjusted first, then each child in list order.
		/// </summary>
		private static void AlignChildGraphs(
			[In] ref ab GraphInfos
		)
		{
			TRtAxisWidths widths;
			RtGraph2D.TRtGraph2D childGraph;
			float childRight;
			int childCount;
			int index;

			if (GraphInfos.dIn2DGraph && GraphInfos.dGraph.HasChildGraphs)
			{
				widths = new TRtAxisWidths();
				widths.dLeft = GraphInfos.dGraph.FDrawingArea.X;
				widths.dRight = (float)(GraphInfos.dGraph.FDrawingArea.X + GraphInfos.dGraph.FDrawingArea.Width - 1.0);
				childCount = GraphInfos.dGraph.FChildGraphs.Count;
				for (index = 0; index < childCount; index++)
				{
					childGraph = GraphInfos.dGraph.FChildGraphs[index] as RtGraph2D.TRtGraph2D;
					if (childGraph.FDrawingArea.X > widths.dLeft)
					{
						widths.dLeft = childGraph.FDrawingArea.X;
					}
					childRight = (float)(childGraph.FDrawingArea.X + childGraph.FDrawingArea.Width - 1.0);
					if (childRight < widths.dRight)
					{
						widths.dRight = childRight;
					}
				}
				ApplyWidths(ref widths, GraphInfos.dGraph);
				childCount = GraphInfos.dGraph.FChildGraphs.Count;
				for (index = 0; index < childCount; index++)
				{
					ApplyWidths(ref widths, GraphInfos.dGraph.FChildGraphs[index] as RtGraph2D.TRtGraph2D);
				}
			}
		}

		/// <summary>
		/// Both shifts are computed from the old drawing area before it is overwritten. With X 50,
		/// right edge 380 and a common span of 60..359, leftShift is -10 and rightShift is 21. The
		/// drawing area then becomes X 60 with width 300.
		/// </summary>
		private static void ApplyWidths(
			[In] ref TRtAxisWidths MyWidths, 
			RtGraph2D.TRtGraph2D AGraph
		)
		{
			TRtAxis axis;
			float leftShift;
			float rightShift;
			int leftShiftPixels;
			int rightShiftPixels;
			int axisCount;
			int index;

			leftShift = (AGraph.FDrawingArea.X - MyWidths.dLeft);
			rightShift = (float)(AGraph.FDrawingArea.X + AGraph.FDrawingArea.Width - MyWidths.dRight - 1.0);
			leftShiftPixels = (int)(global::System.Math.Round((double)leftShift));
			rightShiftPixels = (int)(global::System.Math.Round((double)rightShift));
			AGraph.FDrawingArea.X = MyWidths.dLeft;
			AGraph.FDrawingArea.Width = (float)(MyWidths.dRight - MyWidths.dLeft + 1.0);
			axisCount = AGraph.FAxes.Count;
			for (index = 0; index < axisCount; index++)
			{
				axis = AGraph.FAxes[index] as TRtAxis;
				if (axis.Horizontal)
				{
					axis.FAxLeft = MyWidths.dLeft;
					// Horizontal axes take the span's left edge. Their length is dRight - dLeft,
					// one less than the inclusive width.
					axis.FAxLength = (MyWidths.dRight - MyWidths.dLeft);
				}
				if (axis.Position == TRtAxisPosition.Left)
				{
					// Left axes move by the rounded shift. FAxLeft then absorbs the rounding
					// remainder, so a shift of -10.4 moves Left by 10 pixels and adds 0.4 to
					// FAxLeft.
					axis.Left = axis.Left - leftShiftPixels;
					axis.FAxLeft = (float)((double)axis.FAxLeft + (double)leftShiftPixels - leftShift);
				}
				if (axis.Position == TRtAxisPosition.Right)
				{
					axis.Left = axis.Left - rightShiftPixels;
					axis.FAxLeft = (float)((double)axis.FAxLeft + (double)rightShiftPixels - rightShift);
				}
				// Ticks are recalculated for every axis, and the graph is told its series changed
				// once all axes are updated.
				axis.CalculateTicks();
			}
			AGraph.SeriesModified();
		}

		/// <summary>
		/// Calls UpdatePosition on every TRtMovable among this axis's sibling controls. Other
		/// controls are skipped.
		/// </summary>
		private static void UpdateMovables(
			[In] TRtAxis Self
		)
		{
			int controlCount;
			int index;
			RtMarkers.TRtMovable movable;

			controlCount = Self.Parent.ControlCount;
			for (index = 0; index < controlCount; index++)
			{
				movable = Self.Parent.get_Controls(index) as RtMarkers.TRtMovable;
				if (movable != null)
				{
					movable.UpdatePosition();
				}
			}
		}

		/// <summary>
		/// For each TRtAxis among the parent's controls, including this one, invokes its
		/// mCalculated handler when one is assigned. The handler receives the control found at the
		/// same index in that axis's parent.
		/// </summary>
		private static void NotifyCalculated(
			[In] TRtAxis Self
		)
		{
			int controlCount;
			int index;
			TRtAxis axis;

			controlCount = Self.Parent.ControlCount;
			for (index = 0; index < controlCount; index++)
			{
				axis = Self.Parent.get_Controls(index) as TRtAxis;
				if (axis != null)
				{
					if (axis.mCalculated != null)
					{
						axis.mCalculated(axis.Parent.get_Controls(index));
					}
				}
			}
		}
	}
}
