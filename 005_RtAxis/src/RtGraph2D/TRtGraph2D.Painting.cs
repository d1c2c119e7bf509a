/*
 * Paints the whole 2D graph onto a caller-supplied Graphics in fixed layers, each drawn over the
 * previous one. The layers are the background, the data area, the title, the vertical and
 * horizontal grid, the series, the data-area frame, the child axes, the series symbols and finally
 * the legends. Before drawing, a scan of the related series finds the first non-flat bar series;
 * its depth makes the fill, walls and grid use a slanted pseudo-3D layout. One brush, the stored
 * base transform and the `info` record are shared across the layers and released or restored at
 * the end.
 */
using System;

using Borland.Delphi;
using Borland.Vcl;
using RtAxis;
using RtBars;
using RtDrawing;
using RtGDI;
using RtGeometry;
using RtLegend;
using RtSeries;

namespace RtGraph2D {
	#pragma warning disable
	// Unit RtGraph2D
	public partial class TRtGraph2D : TRtCustomGraph {
	/// <summary>
	/// Everything after the one-time setup sits inside the primary-axes check, so a graph lacking
	/// either primary axis paints nothing, not even its background.
	/// </summary>
	public void PaintGr(System.Drawing.Graphics Gr)
	{
		// `info` is assigned field by field without `new`, so it is a struct; it carries the
		// Graphics and is passed by reference to `ir` twice.
		TGrInfo info;
		info.Gr = Gr;
		int
			index;
		RtLegend.TRtLegend
			legend;
		System.Drawing.Drawing2D.Matrix
			matrix;
		int
			depthX,
			depthY,
			baseY,
			baseX;
		float
			tickPos;
		System.Drawing.Pen
			pen;
		System.Drawing.SolidBrush
			solidBrush;
		System.Drawing.Brush
			brush;
		bool
			hasBars3D,
			draw3DGrid,
			hasRightAxis;
		// Four-point buffer reused for both 3D wall polygons; each use overwrites all four points.
		System.Drawing.PointF[]
			points = new System.Drawing.PointF[4];

		// Runs only on the first paint: checks the primary axes and re-applies the current bounds,
		// then clears the flag so later paints skip it.
		if (FOnce) {
			TestPrimaryAxis();
			SetBounds(Left, Top, Width, Height);
			FOnce = false;
		}
		if (FPrimaryXAxis != null && FPrimaryYAxis != null) {
			TestSeriesAndAxis();
			// A pending full recalculation runs before the per-axis pass and before anything reads
			// tick positions.
			if (FRecalculate) {
				Calculate();
			}
			// A modified axis is recalculated here, before the grid and the series read its scale;
			// its own PaintGr comes after them, and a hidden one is not painted at all.
			for (index = 0; index < FAxes.Count; index++) {
				if ((FAxes[index] as RtAxis.TRtAxis).NeedsRecalculate) {
					(FAxes[index] as RtAxis.TRtAxis).Calculate();
				}
			}
			// These defaults mean a flat 2D layout unless the scan below finds a bar series with
			// depth.
			draw3DGrid = false;
			hasBars3D = false;
			depthX = 0;
			depthY = 0;
			baseY = 0;
			baseX = 0;
			hasRightAxis = false;
			{
				// Delphi-style for loop: `last` becomes the count, and the guard skips the
				// do-while when the list is empty (count 0 gives last -1).
				int first = 0;
				int last = FRelatedSeries.Count - 1;
				index = first;
				if (last >= index) {
					last += 1;
					do {
						if (FRelatedSeries[index] is RtSeries.TRtSeries) {
							if ((FRelatedSeries[index] as RtSeries.TRtSeries) is RtBars.TRtBars) {
								RtBars.TRtBars bars = (RtBars.TRtBars)(FRelatedSeries[index] as RtSeries.TRtSeries);
								if (bars.BarStyle != RtBars.TRtBarStyle.Flat) {
									// The bar points are refreshed before `DepthX` and `DepthY`
									// are read from the same series.
									if (bars.RecalculatePoints) {
										bars.CalculatePoints();
									}
									// Only the first series whose BarStyle is not Flat sets the
									// depth; the loop breaks there. For example, DepthX 9.6 and
									// DepthY 10.2 give depthX 9 and depthY 10.
									depthX = Convert.ToInt32(System.Math.Round(bars.DepthX) - 1);
									depthY = Convert.ToInt32(System.Math.Round(bars.DepthY));
									// `baseY` is the pixel row where the X axis meets the data
									// area: the top edge, or the bottom edge minus one. For
									// example, Y 20 and Height 200 give 219.
									if (FPrimaryXAxis != null) {
										if (FPrimaryXAxis.Position == RtAxis.TRtAxisPosition.Top) {
											baseY = Convert.ToInt32(System.Math.Round(FDrawingArea.Y));
										}
										else {
											baseY = Convert.ToInt32(System.Math.Round(FDrawingArea.Y + FDrawingArea.Height - 1));
										}
									}
									// `baseX` is the left edge, or the right edge `X + Width` with
									// no minus one, depending on the Y axis side.
									if (FPrimaryYAxis != null) {
										if (FPrimaryYAxis.Position == RtAxis.TRtAxisPosition.Left) {
											baseX = Convert.ToInt32(System.Math.Round(FDrawingArea.X));
										}
										else {
											baseX = Convert.ToInt32(System.Math.Round(FDrawingArea.X + FDrawingArea.Width));
										}
									}
									hasBars3D = true;
									// The slanted 3D grid is drawn only if at least one of the
									// four grids is visible; otherwise only the walls get depth.
									if (!FMajorGridHorizontal.Visible && !FMajorGridVertical.Visible && !FMinorGridHorizontal.Visible && !FMinorGridVertical.Visible) {
										draw3DGrid = false;
									}
									else {
										draw3DGrid = true;
									}
									break;
								}
							}
						}
						index += 1;
					} while (!(index == last));
				}
			}
			// Only in 3D grid mode is the axis list searched for a right-side axis; the result
			// later decides whether the right depth edge is drawn.
			if (draw3DGrid) {
				{
					int first = 0;
					int last = FAxes.Count - 1;
					index = first;
					if (last >= index) {
						last += 1;
						do {
							if ((FAxes[index] as RtAxis.TRtAxis).Position == RtAxis.TRtAxisPosition.Right) {
								hasRightAxis = true;
								break;
							}
							index += 1;
						} while (!(index == last));
					}
				}
			}
			// One solid brush paints the background, the data area and both walls, and is freed at
			// the very end.
			solidBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(FBackColor));
			info.Gr.FillRectangle(solidBrush, 0, 0, Width, Height);
			if (FBackgroundGradient.Visible) {
				brush = FBackgroundGradient.GetBrush(ClientRect, 0);
				info.Gr.FillRectangle(brush, ClientRect.Left, ClientRect.Top, ClientWidth, ClientHeight);
				TObjectHelper.Free(brush);
			}
			// `&&` binds tighter than `||`: the data area is filled when its gradient is visible,
			// or when its color differs from the back color and has nonzero alpha.
			if (FDataAreaGradient.Visible || FDataAreaColor != FBackColor && RtGDI.Units.RtGDI.GetAlpha(FDataAreaColor) > 0) {
				solidBrush.Color = System.Drawing.Color.FromArgb(FDataAreaColor);
				if (hasBars3D) {
					// The back plane is the drawing area shifted right by depthX and up by depthY.
					// For example, (50,20,300,200) with depth 9,10 becomes (59,10,299,200).
					System.Drawing.RectangleF area = FDrawingArea;
					area.X = (float)((double)area.X + depthX);
					area.Y = (float)((double)area.Y - depthY);
					area.Width -= 1;
					// The flat fill is drawn without high quality; quality is switched back on
					// before the slanted wall polygons.
					SetHighQuality(info.Gr, false);
					if (FDataAreaGradient.Visible) {
						brush = FDataAreaGradient.GetBrush(area, 0);
						info.Gr.FillRectangle(brush, area);
					}
					else {
						// Without a gradient, a linear brush runs from the color brightened by 1.2
						// through the color itself to the color at 0.8.
						brush = RtDrawing.Units.RtDrawing.LinearBrush(area, 0, 0.5f, RtGDI.Units.RtGDI.Brighten(FDataAreaColor, 1.2f), FDataAreaColor, RtGDI.Units.RtGDI.Brighten(FDataAreaColor, 0.8f));
						info.Gr.FillRectangle(brush, area);
					}
					TObjectHelper.Free(brush);
					SetHighQuality(info.Gr, true);
					// Left wall: a quad joining the front rectangle's left edge to the back
					// plane's left edge.
					points[0].X = FDrawingArea.X;
					points[0].Y = FDrawingArea.Y;
					points[1].X = FDrawingArea.X;
					points[1].Y = FDrawingArea.Y + FDrawingArea.Height;
					points[2].X = (float)(FDrawingArea.X + depthX);
					points[2].Y = (float)((FDrawingArea.Y + FDrawingArea.Height) - depthY);
					points[3].X = (float)(FDrawingArea.X + depthX);
					points[3].Y = (float)(FDrawingArea.Y - depthY);
					// The walls are shaded from the gradient's first color when a gradient is
					// used, otherwise from the data-area color.
					int wallColor;
					if (FDataAreaGradient.Visible) {
						wallColor = FDataAreaGradient.FirstColor;
					}
					else {
						wallColor = FDataAreaColor;
					}
					solidBrush.Color = System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(wallColor, 0.85f));
					info.Gr.FillPolygon(solidBrush, points);
					// Floor: a quad along the bottom edge from the front plane to the back plane,
					// shaded darker (0.75) than the left wall (0.85).
					points[0].X = (float)(FDrawingArea.X + FDrawingArea.Width - 2);
					points[0].Y = FDrawingArea.Y + FDrawingArea.Height - 1;
					points[1].X = (float)((FDrawingArea.X + FDrawingArea.Width) + depthX);
					points[1].Y = (FDrawingArea.Y + FDrawingArea.Height) - depthY - 1;
					points[2].X = (float)(FDrawingArea.X + depthX);
					points[2].Y = (FDrawingArea.Y + FDrawingArea.Height) - depthY - 1;
					points[3].X = FDrawingArea.X - 1;
					points[3].Y = FDrawingArea.Y + FDrawingArea.Height - 1;
					solidBrush.Color = System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(wallColor, 0.75f));
					info.Gr.FillPolygon(solidBrush, points);
				}
				else if (FDataAreaGradient.Visible) {
					brush = FDataAreaGradient.GetBrush(FDrawingArea, 0);
					info.Gr.FillRectangle(brush, FDrawingArea.X, FDrawingArea.Y, FDrawingArea.Width - 1, FDrawingArea.Height - 1);
					TObjectHelper.Free(brush);
				}
				else {
					info.Gr.FillRectangle(solidBrush, FDrawingArea.X, FDrawingArea.Y, FDrawingArea.Width - 1, FDrawingArea.Height - 1);
				}
			}
			if (FCaptionVisible) {
				FTitleRec.PaintGr(info.Gr);
			}
			if (FPrimaryXAxis != null) {
				RtAxis.TRtAxis xAxis = FPrimaryXAxis;
				// Vertical grid lines sit at the X axis `Ticks`; `MajoGridrTick` flags each tick
				// as major, so the major pass draws flagged ticks and the minor pass draws the
				// rest.
				if (FMajorGridVertical.Visible) {
					pen = FMajorGridVertical.GetPen(FDrawingArea, 0);
					if (draw3DGrid) {
						// Anti-aliasing is used only for solid pens; dashed grid lines are drawn
						// without it.
						SetHighQuality(info.Gr, FMajorGridVertical.DashStyle == System.Drawing.Drawing2D.DashStyle.Solid);
						{
							int first = 0;
							int last = xAxis.MajoGridrTick.Count - 1;
							index = first;
							if (last >= index) {
								last += 1;
								do {
									// Metafile output keeps fractional tick positions; screen
									// output rounds to whole pixels so lines land on exact pixels.
									if (FDoingMetafile) {
										tickPos = xAxis.Ticks[index];
									}
									else {
										tickPos = (float)System.Math.Round(xAxis.Ticks[index]);
									}
									if (xAxis.MajoGridrTick[index]) {
										// In 3D each grid line has two segments: a slant from the
										// axis base line back by the depth, then a full-height
										// line on the shifted back plane.
										info.Gr.DrawLine(pen, tickPos, baseY, tickPos + depthX, baseY - depthY);
										info.Gr.DrawLine(pen, tickPos + depthX, FDrawingArea.Y - depthY, tickPos + depthX, FDrawingArea.Y + FDrawingArea.Height - depthY - 1);
									}
									index += 1;
								} while (!(index == last));
							}
						}
					}
					else {
						{
							int first = 0;
							int last = xAxis.MajoGridrTick.Count - 1;
							index = first;
							if (last >= index) {
								last += 1;
								do {
									if (FDoingMetafile) {
										tickPos = xAxis.Ticks[index];
									}
									else {
										tickPos = (float)System.Math.Round(xAxis.Ticks[index]);
									}
									if (xAxis.MajoGridrTick[index]) {
										info.Gr.DrawLine(pen, tickPos, FDrawingArea.Y, tickPos, FDrawingArea.Y + FDrawingArea.Height - 1);
									}
									index += 1;
								} while (!(index == last));
							}
						}
					}
					TObjectHelper.Free(pen);
				}
				if (FMinorGridVertical.Visible) {
					pen = FMinorGridVertical.GetPen(FDrawingArea, 0);
					if (draw3DGrid) {
						// Same two-segment 3D drawing as the major pass, for the unflagged ticks.
						SetHighQuality(info.Gr, FMinorGridVertical.DashStyle == System.Drawing.Drawing2D.DashStyle.Solid);
						{
							int first = 0;
							int last = xAxis.MajoGridrTick.Count - 1;
							index = first;
							if (last >= index) {
								last += 1;
								do {
									if (FDoingMetafile) {
										tickPos = xAxis.Ticks[index];
									}
									else {
										tickPos = (float)System.Math.Round(xAxis.Ticks[index]);
									}
									if (!xAxis.MajoGridrTick[index]) {
										info.Gr.DrawLine(pen, tickPos, baseY, tickPos + depthX, baseY - depthY);
										info.Gr.DrawLine(pen, tickPos + depthX, FDrawingArea.Y - depthY, tickPos + depthX, (FDrawingArea.Y + FDrawingArea.Height) - depthY - 1);
									}
									index += 1;
								} while (!(index == last));
							}
						}
					}
					else {
						{
							int first = 0;
							int last = xAxis.MajoGridrTick.Count - 1;
							index = first;
							if (last >= index) {
								last += 1;
								do {
									if (FDoingMetafile) {
										tickPos = xAxis.Ticks[index];
									}
									else {
										tickPos = (float)System.Math.Round(xAxis.Ticks[index]);
									}
									if (!xAxis.MajoGridrTick[index]) {
										info.Gr.DrawLine(pen, tickPos, FDrawingArea.Y, tickPos, FDrawingArea.Y + FDrawingArea.Height - 1);
									}
									index += 1;
								} while (!(index == last));
							}
						}
					}
					TObjectHelper.Free(pen);
				}
			}
			if (FPrimaryYAxis != null) {
				RtAxis.TRtAxis yAxis = FPrimaryYAxis;
				if (FMajorGridHorizontal.Visible) {
					pen = FMajorGridHorizontal.GetPen(FDrawingArea, 0);
					if (draw3DGrid) {
						SetHighQuality(info.Gr, FMajorGridHorizontal.DashStyle == System.Drawing.Drawing2D.DashStyle.Solid);
						{
							int first = 0;
							int last = yAxis.MajoGridrTick.Count - 1;
							index = first;
							if (last >= index) {
								last += 1;
								do {
									if (FDoingMetafile) {
										tickPos = yAxis.Ticks[index];
									}
									else {
										tickPos = (float)System.Math.Round(yAxis.Ticks[index]);
									}
									if (yAxis.MajoGridrTick[index]) {
										// Horizontal 3D lines slant from `baseX` back by the
										// depth, then run across the back plane at `tickPos -
										// depthY`.
										info.Gr.DrawLine(pen, baseX, tickPos, baseX + depthX, tickPos - depthY);
										info.Gr.DrawLine(pen, FDrawingArea.X + depthX, tickPos - depthY, FDrawingArea.X + FDrawingArea.Width + depthX - 1, tickPos - depthY);
									}
									index += 1;
								} while (!(index == last));
							}
						}
					}
					else {
						{
							int first = 0;
							int last = yAxis.MajoGridrTick.Count - 1;
							index = first;
							if (last >= index) {
								last += 1;
								do {
									if (FDoingMetafile) {
										tickPos = yAxis.Ticks[index];
									}
									else {
										tickPos = (float)System.Math.Round(yAxis.Ticks[index]);
									}
									if (yAxis.MajoGridrTick[index]) {
										info.Gr.DrawLine(pen, FDrawingArea.X, tickPos, FDrawingArea.X + FDrawingArea.Width - 1, tickPos);
									}
									index += 1;
								} while (!(index == last));
							}
						}
					}
					// With no right axis and no vertical major grid, nothing else marks the
					// back-right corner, so its depth edge is drawn with the horizontal pen.
					if (draw3DGrid && !hasRightAxis && !FMajorGridVertical.Visible) {
						info.Gr.DrawLine(pen, FDrawingArea.X + FDrawingArea.Width - 1, FDrawingArea.Y + FDrawingArea.Height - 1, (FDrawingArea.X + FDrawingArea.Width) + depthX - 1, (FDrawingArea.Y + FDrawingArea.Height) - depthY - 1);
						// The vertical back-right edge is added only when the data area has its
						// own color.
						if (FDataAreaColor != FBackColor) {
							info.Gr.DrawLine(pen, (FDrawingArea.X + FDrawingArea.Width) + depthX - 1, (FDrawingArea.Y + FDrawingArea.Height) - depthY - 1, (FDrawingArea.X + FDrawingArea.Width) + depthX - 1, FDrawingArea.Y - depthY);
						}
					}
					if (draw3DGrid) {
						// The front left edge is drawn when the Y axis is not on the left, is
						// hidden, or sits more than 2 from the values (`DistanceValuesAxis`).
						if (PrimaryYAxis.Position != RtAxis.TRtAxisPosition.Left || !PrimaryYAxis.Visible || PrimaryYAxis.DistanceValuesAxis > 2) {
							if (FDataAreaColor != FBackColor) {
								info.Gr.DrawLine(pen, FDrawingArea.X, FDrawingArea.Y + FDrawingArea.Height - 1, FDrawingArea.X, FDrawingArea.Y);
							}
						}
					}
					if (draw3DGrid) {
						// Same rule for the front bottom edge and the X axis.
						if (!PrimaryXAxis.Visible || PrimaryXAxis.DistanceValuesAxis > 2) {
							if (FDataAreaColor != FBackColor) {
								info.Gr.DrawLine(pen, FDrawingArea.X, FDrawingArea.Y + FDrawingArea.Height - 1, FDrawingArea.X + FDrawingArea.Width - 1, FDrawingArea.Y + FDrawingArea.Height - 1);
							}
						}
					}
					TObjectHelper.Free(pen);
				}
				if (FMinorGridHorizontal.Visible) {
					pen = FMinorGridHorizontal.GetPen(FDrawingArea, 0);
					// Minor horizontal lines use the unflagged Y ticks with the same 2D and 3D
					// geometry as the major pass.
					if (draw3DGrid) {
						SetHighQuality(info.Gr, FMinorGridHorizontal.DashStyle == System.Drawing.Drawing2D.DashStyle.Solid);
						{
							int first = 0;
							int last = yAxis.MajoGridrTick.Count - 1;
							index = first;
							if (last >= index) {
								last += 1;
								do {
									if (FDoingMetafile) {
										tickPos = yAxis.Ticks[index];
									}
									else {
										tickPos = (float)System.Math.Round(yAxis.Ticks[index]);
									}
									if (!yAxis.MajoGridrTick[index]) {
										info.Gr.DrawLine(pen, baseX, tickPos, baseX + depthX, tickPos - depthY);
										info.Gr.DrawLine(pen, FDrawingArea.X + depthX, tickPos - depthY, FDrawingArea.X + FDrawingArea.Width + depthX - 1, tickPos - depthY);
									}
									index += 1;
								} while (!(index == last));
							}
						}
					}
					else {
						{
							int first = 0;
							int last = yAxis.MajoGridrTick.Count - 1;
							index = first;
							if (last >= index) {
								last += 1;
								do {
									if (FDoingMetafile) {
										tickPos = yAxis.Ticks[index];
									}
									else {
										tickPos = (float)System.Math.Round(yAxis.Ticks[index]);
									}
									if (!yAxis.MajoGridrTick[index]) {
										info.Gr.DrawLine(pen, FDrawingArea.X, tickPos, FDrawingArea.X + FDrawingArea.Width - 1, tickPos);
									}
									index += 1;
								} while (!(index == last));
							}
						}
					}
					TObjectHelper.Free(pen);
				}
			}
			if (FPrimaryXAxis != null && PrimaryYAxis != null) {
				ir(ref info, this);
			}
			// Series are drawn with high quality, in list order, so later series paint over
			// earlier ones.
			SetHighQuality(info.Gr, true);
			{
				int first = 0;
				int last = FRelatedSeries.Count - 1;
				index = first;
				if (last >= index) {
					last += 1;
					do {
						(FRelatedSeries[index] as RtSeries.TRtSeries).PaintGr(info.Gr);
						index += 1;
					} while (!(index == last));
				}
			}
			// Clears any clip region set while painting the series, so the frame and axes are
			// drawn unclipped.
			info.Gr.ResetClip();
			if (FDataAreaFrame.Visible) {
				System.Drawing.RectangleF area = FDrawingArea;
				// The frame pen is built for the area grown by the frame width on each side, e.g.
				// width 2 turns (50,20,300,200) into (48,18,304,204). The outline itself is drawn
				// on the plain area with width and height cut by one.
				area.X -= FDataAreaFrame.Width;
				area.Y -= FDataAreaFrame.Width;
				area.Width += 2 * FDataAreaFrame.Width;
				area.Height += 2 * FDataAreaFrame.Width;
				pen = FDataAreaFrame.GetPen(area, 0);
				area = FDrawingArea;
				area.Width -= 1;
				area.Height -= 1;
				info.Gr.DrawRectangle(pen, area.X, area.Y, area.Width, area.Height);
				TObjectHelper.Free(pen);
			}
			// The starting transform is kept so each axis and legend can be drawn through a
			// translated copy; it is restored after each group and freed at the end.
			System.Drawing.Drawing2D.Matrix baseTransform = info.Gr.Transform;
			{
				int first = 0;
				int last = ControlCount - 1;
				index = first;
				if (last >= index) {
					last += 1;
					do {
						// Only visible child controls that are axes are painted. Each is
						// translated by its Left and Top so it draws in its own coordinates, over
						// the series.
						if (get_Controls(index).Visible && get_Controls(index) is RtAxis.TRtAxis) {
							matrix = baseTransform.Clone();
							matrix.Translate((float)(get_Controls(index).Left), (float)(get_Controls(index).Top));
							info.Gr.Transform = matrix;
							((get_Controls(index) as RtAxis.TRtAxis)).PaintGr(info.Gr);
							TObjectHelper.Free(matrix);
						}
						index += 1;
					} while (!(index == last));
				}
			}
			// The base transform must be back in place before the symbol pass, which draws in
			// graph coordinates.
			info.Gr.Transform = baseTransform;
			SetHighQuality(info.Gr, true);
			if (FPrimaryXAxis != null && PrimaryYAxis != null) {
				ir(ref info, this);
			}
			{
				// Symbols come in a second pass after the axes, so markers sit on top of the axis
				// lines and series bodies.
				int first = 0;
				int last = FRelatedSeries.Count - 1;
				index = first;
				if (last >= index) {
					last += 1;
					do {
						(FRelatedSeries[index] as RtSeries.TRtSeries).DrawSymbols(info.Gr);
						index += 1;
					} while (!(index == last));
				}
			}
			info.Gr.ResetClip();
			{
				int first = 0;
				int last = FRelatedLegends.Count - 1;
				index = first;
				if (last >= index) {
					last += 1;
					do {
						// Only legends parented to this graph and visible are painted here, each
						// through its own translated transform.
						legend = (RtLegend.TRtLegend)(FRelatedLegends[index] as Borland.Vcl.TControl);
						if (Object.Equals(legend.Parent, this) && legend.Visible) {
							matrix = baseTransform.Clone();
							matrix.Translate((float)legend.Left, (float)legend.Top);
							info.Gr.Transform = matrix;
							legend.PaintGr(info.Gr);
							TObjectHelper.Free(matrix);
						}
						index += 1;
					} while (!(index == last));
				}
			}
			info.Gr.Transform = baseTransform;
			// High quality is turned off on exit, and the transform copy and shared brush are
			// freed.
			SetHighQuality(info.Gr, false);
			TObjectHelper.Free(baseTransform);
			TObjectHelper.Free(solidBrush);
			// Scroll bar visibility follows the requested flags only at run time; in the designer
			// it is left unchanged.
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) {
				FHScrollBar.Visible = FDoHScrollBar;
				FVScrollbar.Visible = FDoVScrollBar;
			}
		}
	}
	}
}
