/*
 * Works out the pixel margins around a chart's plotting area. It takes the outer borders from the
 * graph's settings, scrollbars and caption, then places the docked legends along those borders. It
 * also measures how far each axis's end labels, related series, non-flat bars and arrow reach past
 * the axis ends. The helpers share one Params record passed by reference. FSetLegendPosition adds
 * to the borders that FSetAxisBorders sets, so running FSetAxisBorders afterwards would discard
 * the legend space. Each FMake*Space function returns a whole, non-negative pixel count for one
 * side.
 */
using System;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;
using RtBars;
using RtComponent;
using RtConsts;
using RtDataHolder;
using RtDataProvider;
using RtFormatting;
using RtLegend;
using RtObject;
using RtRichLabel;
using RtSeries;
using RtSysUtils;

namespace RtAxis
{
    public partial class TRtAxis: TGraphicControl
    {
		/// <summary>
		/// Fills the four border fields from the graph when Params.dIn2DGraph is set, and zeroes
		/// them otherwise. It also sets the scrollbar flags at run time.
		/// </summary>
		static void FSetAxisBorders([In] TRtAxis Self, [In] ref ab Params)
		{
			Params.MostInnerLeftAxis = null;
			Params.MostInnerRightAxis = null;
			Params.MostInnerTopAxis = null;
			Params.MostInnerBottomAxis = null;
			if (Params.dIn2DGraph)
			{
				// Ceiling rounds fractional distances up, so 12.2 becomes 13 and a border never
				// falls short of the graph's setting.
				Params.dLeftBorder = (int)(System.Math.Ceiling(Params.dGraph.DistanceBorderAxisLeft));
				Params.dRightBorder = (int)(System.Math.Ceiling(Params.dGraph.DistanceBorderAxisRight));
				Params.dTopBorder = (int)(System.Math.Ceiling(Params.dGraph.DistanceBorderAxisTop));
				Params.dBottomBorder = (int)(System.Math.Ceiling(Params.dGraph.DistanceBorderAxisBottom));
				if (Params.dGraph.BorderStyle == TBorderStyle.bsSingle)
				{
					// A single-line border style reserves four extra pixels at the bottom only.
					Params.dBottomBorder = Params.dBottomBorder + 4;
				}
				// Scrollbar space is only reserved outside the designer. At design time this block
				// is skipped and both scrollbar flags are left unchanged.
				if (((((int)TComponentHelper.get_ComponentState(Self))) & ((int)TComponentState.csDesigning)) == 0)
				{
					if (Params.dGraph.Zoom.HScrollbarVisible && Params.dGraph.HorizontalScrollBar != null)
					{
						// The flag is true only when the axis is clipped and the graph is not
						// drawing to a metafile. The space below is still added whenever the axis
						// is clipped, metafile or not.
						Params.dHScrollbar = !(!(Params.dHClipped) || Params.dGraph.DoingMetafile);
						if (Params.dHClipped)
						{
							Params.dBottomBorder = Params.dBottomBorder + Params.dGraph.HorizontalScrollBar.Height;
						}
					}
					if (Params.dGraph.Zoom.VScrollbarVisible && Params.dGraph.VerticalScrollbar != null)
					{
						Params.dVScrollBar = !(!(Params.dVClipped) || Params.dGraph.DoingMetafile);
						if (Params.dVClipped)
						{
							// The vertical scrollbar's width is taken from the left side, not the
							// right.
							Params.dLeftBorder = Params.dLeftBorder + Params.dGraph.VerticalScrollbar.Width;
						}
					}
				}
				// The caption only counts when it is visible and has text. A null caption is
				// compared as an empty one.
				if (Params.dGraph.CaptionVisible && string.CompareOrdinal(Params.dGraph.Caption ?? "", "") != 0)
				{
					// Example: a top border of 10, a title height of 14.5 and distances of 3 and 2
					// sum to 29.5, which rounds up to 30.
					Params.dTopBorder = (int)(System.Math.Ceiling(((double)Params.dTopBorder + Params.dGraph.FTitleRec.Height + Params.dGraph.CaptionDistanceBefore + Params.dGraph.CaptionDistanceAfter)));
				}
			}
			else
			{
				Params.dLeftBorder = 0;
				Params.dRightBorder = 0;
				Params.dTopBorder = 0;
				Params.dBottomBorder = 0;
			}
		}

		/// <summary>
		/// Where a legend of ASize sits along a band that runs from ALow to AHigh: at its start, at
		/// its end, or centred. Example: 10..290 and 80 give 10, 210 or 110.
		/// </summary>
		static int FAlongBand(bool AtStart, bool AtEnd, int ALow, int AHigh, int ASize)
		{
			return AtStart ? ALow : AtEnd ? AHigh - ASize : (ALow + AHigh - ASize) / 2;
		}

		/// <summary>
		/// Places each visible, docked legend among the parent's controls against the current
		/// borders. It then widens each border by the largest legend docked on that side.
		/// </summary>
		static void FSetLegendPosition([In] ref ab Params, [In] TRtAxis Self)
		{
			TRtLegend Legend;
			int Index;
			int lTop=0, rLeft=0, bTop=0, lLeft=0, LastIndex;
			// When the parent has no controls, LastIndex is -1 and the guard below skips the
			// do-while entirely.
			LastIndex = Self.Parent.ControlCount - 1;
			Index = 0;
			if (Index <= LastIndex)
			do
			{
				if (Self.Parent.get_Controls(Index) is TRtLegend)
				{
					Legend = ((TRtLegend)(Self.Parent.get_Controls(Index)));
					if (Legend.Visible && Legend.Position != TRtLegendPosition.FreeFloating)
					{
						// PreparePaint runs before the legend's Width and Height are read for
						// placement.
						Legend.PreparePaint();
						switch (Legend.Position)
						{
							case TRtLegendPosition.BottomLeft:
							case TRtLegendPosition.BottomRight:
							case TRtLegendPosition.Bottom:
							{
								// Only the tallest bottom legend widens the border. Several
								// legends on one side are placed against the same edge and can
								// overlap.
								if (bTop < Legend.Height)
								{
									bTop = Legend.Height;
								}
								// Every placement uses the borders as they stood before any legend
								// space was added. So a left legend's vertical band does not step
								// around top or bottom legends.
								Legend.Top = Legend.Parent.Height - Legend.Height - Params.dBottomBorder;
								Legend.Left = FAlongBand(Legend.Position == TRtLegendPosition.BottomLeft, Legend.Position == TRtLegendPosition.BottomRight, Params.dLeftBorder, Legend.Parent.Width - Params.dRightBorder, Legend.Width);
								break;
							}

							case TRtLegendPosition.LeftTop:
							case TRtLegendPosition.LeftCenter:
							case TRtLegendPosition.LeftBottom:
							{
								if (rLeft < Legend.Width)
								{
									rLeft = Legend.Width;
								}
								Legend.Left = Params.dLeftBorder;
								Legend.Top = FAlongBand(Legend.Position == TRtLegendPosition.LeftTop, Legend.Position == TRtLegendPosition.LeftBottom, Params.dTopBorder, Legend.Parent.Height - Params.dBottomBorder, Legend.Height);
								break;
							}

							case TRtLegendPosition.TopLeft:
							case TRtLegendPosition.TopRight:
							case TRtLegendPosition.Top:
							{
								if (lTop < Legend.Height)
								{
									lTop = Legend.Height;
								}
								Legend.Top = Params.dTopBorder;
								Legend.Left = FAlongBand(Legend.Position == TRtLegendPosition.TopLeft, Legend.Position == TRtLegendPosition.TopRight, Params.dLeftBorder, Legend.Parent.Width - Params.dRightBorder, Legend.Width);
								break;
							}

							case TRtLegendPosition.RightTop:
							case TRtLegendPosition.RightCenter:
							case TRtLegendPosition.RightBottom:
							{
								if (lLeft < Legend.Width)
								{
									lLeft = Legend.Width;
								}
								Legend.Left = Legend.Parent.Width - Legend.Width - Params.dRightBorder;
								Legend.Top = FAlongBand(Legend.Position == TRtLegendPosition.RightTop, Legend.Position == TRtLegendPosition.RightBottom, Params.dTopBorder, Legend.Parent.Height - Params.dBottomBorder, Legend.Height);
								break;
							}
						}
					}
				}
				Index = Index + 1;
			}
			while (Index <= LastIndex);
			// The legend extents per side are held in lTop (top heights), rLeft (left widths),
			// bTop (bottom heights) and lLeft (right widths).
			Params.dTopBorder = Params.dTopBorder + lTop;
			Params.dLeftBorder = Params.dLeftBorder + rLeft;
			Params.dBottomBorder = Params.dBottomBorder + bTop;
			Params.dRightBorder = Params.dRightBorder + lLeft;
		}

		/// <summary>
		/// Returns the space needed above the axis top. It takes the largest of the end label's
		/// overhang, each related series' extra top space, the depth of non-flat bars, and the
		/// arrow, rounded up.
		/// </summary>
		static float FMakeSpace([In] ref ab Params, TRtAxis Ax)
		{
			int Index;
			float Result, HalfExtent, ArrowSpace;
			if (Ax.Visible && Ax.FAxLabels.Count > 0)
			{
				int LastRubric;
				// A twisted axis reverses which label sits at the top, so the first label is used
				// instead of the last.
				if (Ax.FTwisted)
				{
					LastRubric = 0;
				}
				else
				{
					LastRubric = Ax.FAxLabels.Count - 1;
				}
				// Half the rotated label's vertical extent. Example: width 30, height 10, sin 0
				// and cos 1 give 5. With FAxTop 50 and label Y 45, the result is 50 - 45 + 5 = 10.
				HalfExtent = ((float)((Ax.FAxLabels[LastRubric].Width * Ax.FRubricsSin + Ax.FAxLabels[LastRubric].Height * Ax.FRubricsCos) * 0.5));
				Result = Ax.FAxTop - Ax.FAxLabels[LastRubric].Y + HalfExtent;
				if (Result < 0.0f)
				{
					Result = 0;
				}
			}
			else
			{
				Result = 0;
			}
			// Series space only counts inside a 2D graph. A clipped axis contributes 0 per series,
			// but the bar-depth check below still runs.
			if (Params.dIn2DGraph && Ax.FRelatedSeries.Count > 0)
			{
				int LastIndex;
				LastIndex = Ax.FRelatedSeries.Count - 1;
				Index = 0;
				if (Index <= LastIndex)
				do
				{
					float _Result;
					if (Ax.IsClipped)
					{
						_Result = 0;
					}
					else
					{
						_Result = (Ax.FRelatedSeries.get_Items(Index) as TRtSeries).ExtraSpaceAt(TRtAxisPosition.Top);
					}
					if (_Result > Result)
					{
						Result = _Result;
					}
					// Non-flat bars add their depth only when the data area stands out, meaning
					// its colour differs from the background or some grid is visible.
					if (Ax.FRelatedSeries.get_Items(Index) is TRtBars && ((TRtBars)Ax.FRelatedSeries.get_Items(Index)).BarStyle != TRtBarStyle.Flat)
					{
						if (Params.dGraph.BackColor != Params.dGraph.DataAreaColor || Params.dGraph.MajorGridHorizontal.Visible ||
							Params.dGraph.MajorGridVertical.Visible || Params.dGraph.MinorGridHorizontal.Visible ||
							Params.dGraph.MinorGridVertical.Visible)
						{
							// Points are recalculated first when flagged, so DepthY reflects the
							// current data.
							if (((TRtBars)Ax.FRelatedSeries.get_Items(Index)).RecalculatePoints)
							{
								((TRtBars)Ax.FRelatedSeries.get_Items(Index)).CalculatePoints();
							}
							if (((TRtBars)Ax.FRelatedSeries.get_Items(Index)).DepthY > Result)
							{
								Result = ((TRtBars)Ax.FRelatedSeries.get_Items(Index)).DepthY;
							}
						}
					}
					Index = Index + 1;
				}
				while (Index <= LastIndex);
			}
			// The arrow needs three point lengths. On an untwisted axis it sits at the top end.
			if (!Ax.FTwisted && Ax.FArrowPoint.Visible)
			{
				ArrowSpace = ((float)(Ax.FArrowPoint.PointLength * 3));
				if (ArrowSpace > Result)
				{
					Result = ArrowSpace;
				}
			}
			// Rounding up keeps the space whole and never less than any measured overhang.
			Result = ((float)(System.Math.Ceiling(Result)));
			return Result;
		}

		/// <summary>
		/// Returns the space needed below the axis end, the mirror of FMakeSpace. No bar depth is
		/// added on this side.
		/// </summary>
		static float FMakeBottomSpace([In] ref ab Params, TRtAxis Ax)
		{
			int Index;
			float Result=0, HalfExtent, ArrowSpace;
			if (Ax.Visible && Ax.FAxLabels.Count > 0)
			{
				int LastRubric;
				if (Ax.FTwisted)
				{
					LastRubric = Ax.FAxLabels.Count - 1;
				}
				else
				{
					LastRubric = 0;
				}
				HalfExtent = ((float)((Ax.FAxLabels[LastRubric].Width * Ax.FRubricsSin + Ax.FAxLabels[LastRubric].Height * Ax.FRubricsCos) * 0.5));
				// Example: label Y 320, FAxLength 260, FAxTop 50 and a half extent of 5 give 320 -
				// 260 - 50 + 5 = 15.
				Result = Ax.FAxLabels[LastRubric].Y - Ax.FAxLength - Ax.FAxTop + HalfExtent;
				if (Result < 0.0f)
				{
					Result = 0;
				}
			}
			else
			{
				Result = 0;
			}
			if (Params.dIn2DGraph && Ax.FRelatedSeries.Count > 0)
			{
				int LastIndex;
				LastIndex = Ax.FRelatedSeries.Count - 1;
				Index = 0;
				if (Index <= LastIndex)
				do
				{
					float _Result;
					if (Ax.IsClipped)
					{
						_Result = 0;
					}
					else
					{
						_Result = (Ax.FRelatedSeries.get_Items(Index) as TRtSeries).ExtraSpaceAt(TRtAxisPosition.Bottom);
					}
					if (_Result > Result)
					{
						Result = _Result;
					}
					Index = Index + 1;
				}
				while (Index <= LastIndex);
			}
			// The arrow needs room at the bottom only when the axis is twisted.
			if (Ax.FTwisted && Ax.FArrowPoint.Visible)
			{
				ArrowSpace = ((float)(Ax.FArrowPoint.PointLength * 3));
				if (ArrowSpace > Result)
				{
					Result = ArrowSpace;
				}
			}
			Result = ((float)(System.Math.Ceiling(Result)));
			return Result;
		}

		/// <summary>
		/// Returns the space needed left of the axis start, from the end label, each series' extra
		/// left space, and the arrow when twisted.
		/// </summary>
		static float FMakeLeftSpace([In] ref ab Params, TRtAxis Ax)
		{
			int Index;
			float Result, HalfExtent, ArrowSpace;
			if (Ax.Visible && Ax.FAxLabels.Count > 0)
			{
				int LastRubric;
				if (Ax.FTwisted)
				{
					LastRubric = Ax.FAxLabels.Count - 1;
				}
				else
				{
					LastRubric = 0;
				}
				// The horizontal extent swaps the terms: width times cos plus height times sin.
				// Width 40, height 10 and cos 1 give a half extent of 20.
				HalfExtent = ((float)((Ax.FAxLabels[LastRubric].Width * Ax.FRubricsCos + Ax.FAxLabels[LastRubric].Height * Ax.FRubricsSin) * 0.5));
				Result = Ax.FAxLeft - Ax.FAxLabels[LastRubric].X + HalfExtent;
				if (Result < 0.0f)
				{
					Result = 0;
				}
			}
			else
			{
				Result = 0;
			}
			if (Params.dIn2DGraph && Ax.FRelatedSeries.Count > 0)
			{
				int LastIndex;
				LastIndex = Ax.FRelatedSeries.Count - 1;
				Index = 0;
				if (Index <= LastIndex)
				do
				{
					float _Result;
					if (Ax.IsClipped)
					{
						_Result = 0;
					}
					else
					{
						_Result = (Ax.FRelatedSeries.get_Items(Index) as TRtSeries).ExtraSpaceAt(TRtAxisPosition.Left);
					}
					if (_Result > Result)
					{
						Result = _Result;
					}
					Index = Index + 1;
				}
				while (Index <= LastIndex);
			}
			if (Ax.FTwisted && Ax.FArrowPoint.Visible)
			{
				ArrowSpace = ((float)(Ax.FArrowPoint.PointLength * 3));
				if (ArrowSpace > Result)
				{
					Result = ArrowSpace;
				}
			}
			Result = ((float)(System.Math.Ceiling(Result)));
			return Result;
		}

		/// <summary>
		/// Returns the space needed right of the axis end. Non-flat bars contribute DepthX here,
		/// and two extra pixels are added for the label.
		/// </summary>
		static float FMakeRightSpace([In] ref ab Params, TRtAxis Ax)
		{
			int Index;
			float Result, HalfExtent, ArrowSpace;
			if (Ax.Visible && Ax.FAxLabels.Count > 0)
			{
				int LastRubric;
				if (Ax.FTwisted)
				{
					LastRubric = 0;
				}
				else
				{
					LastRubric = Ax.FAxLabels.Count - 1;
				}
				HalfExtent = ((float)((Ax.FAxLabels[LastRubric].Width * Ax.FRubricsCos + Ax.FAxLabels[LastRubric].Height * Ax.FRubricsSin) * 0.5));
				// Example: label X 340, half extent 20, FAxLength 300 and FAxLeft 40 give 340 + 20
				// - 300 - 40 + 2 = 22.
				Result = ((float)(Ax.FAxLabels[LastRubric].X + HalfExtent - Ax.FAxLength - Ax.FAxLeft + 2.0));
				if (Result < 0.0f)
				{
					Result = 0;
				}
			}
			else
			{
				Result = 0;
			}
			if (Params.dIn2DGraph && Ax.FRelatedSeries.Count > 0)
			{
				int LastIndex;
				LastIndex = Ax.FRelatedSeries.Count - 1;
				Index = 0;
				if (Index <= LastIndex)
				do
				{
					float _Result;
					if (Ax.IsClipped)
					{
						_Result = 0;
					}
					else
					{
						_Result = (Ax.FRelatedSeries.get_Items(Index) as TRtSeries).ExtraSpaceAt(TRtAxisPosition.Right);
					}
					if (_Result > Result)
					{
						Result = _Result;
					}
					if (Ax.FRelatedSeries.get_Items(Index) is TRtBars && ((TRtBars)Ax.FRelatedSeries.get_Items(Index)).BarStyle != TRtBarStyle.Flat)
					{
						if (Params.dGraph.BackColor != Params.dGraph.DataAreaColor || Params.dGraph.MajorGridHorizontal.Visible ||
							Params.dGraph.MajorGridVertical.Visible || Params.dGraph.MinorGridHorizontal.Visible ||
							Params.dGraph.MinorGridVertical.Visible)
						{
							if (((TRtBars)Ax.FRelatedSeries.get_Items(Index)).RecalculatePoints)
							{
								((TRtBars)Ax.FRelatedSeries.get_Items(Index)).CalculatePoints();
							}
							// Bars take their horizontal depth on this side, as the top side takes
							// DepthY.
							if (((TRtBars)Ax.FRelatedSeries.get_Items(Index)).DepthX > Result)
							{
								Result = ((TRtBars)Ax.FRelatedSeries.get_Items(Index)).DepthX;
							}
						}
					}
					Index = Index + 1;
				}
				while (Index <= LastIndex);
			}
			// On an untwisted axis the arrow sits at the right end.
			if (!Ax.FTwisted && Ax.FArrowPoint.Visible)
			{
				ArrowSpace = ((float)(Ax.FArrowPoint.PointLength * 3));
				if (ArrowSpace > Result)
				{
					Result = ArrowSpace;
				}
			}
			Result = ((float)(System.Math.Ceiling(Result)));
			return Result;
		}
	}
}
