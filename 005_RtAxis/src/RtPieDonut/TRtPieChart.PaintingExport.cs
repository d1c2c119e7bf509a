/*
 * Builds segment label text, paints the pie or donut chart and exports the painted image to
 * bitmaps, metafiles, streams, the printer and the clipboard. Modified sets FRecalculate, passes
 * the change on to related legends and invalidates the control. PaintGr and GetSegmentCaption then
 * read that flag: PaintGr calls Calculate before it reads FStarts, FSegmentIndex, FExplosionShifts
 * and the callout lists, and GetSegmentCaption recomputes FPercentFactor. Each export method
 * builds a Metafile or Bitmap of the client area and passes it to PaintToImage. Destroy frees the
 * owned lists once, guarded by Disposed_.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Drawing.Text;

using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Drawing;
using Borland.Vcl.Filectrl;
using Borland.Vcl.Forms;
using Borland.Vcl.Grids;
using Borland.Vcl.Menus;
using Borland.Vcl.Sysutils;
using Borland.Vcl.Tabnotbk;
using Borland.Vcl.Types;


namespace RtPieDonut
{
	/// <summary>
	/// Pie and donut charts.
	/// </summary>
	public partial class TRtPieChart : RtGraph2D.TRtCustomGraph
	{
		/// <summary>
		/// Create a label according to the actual parameters.
		/// </summary>
		/// <param name="Idx">
		/// Index.
		/// </param>
		/// <param name="Style">
		/// Style of data presentation.
		/// </param>
		/// <param name="Format">
		/// Floating point number formatting.
		/// When empty string term ##0.## is used.
		/// </param>
		public string GetSegmentCaption(int Idx, RtBars.TRtLabelStyle Style, string Format)
		{
			double dFactor;
			// While FRecalculate is set, FPercentFactor is rebuilt on each call; otherwise the
			// cached factor is used. It becomes 100 divided by the transformed total, so a total
			// of 250 gives 0.4, and a value of 50 then shows as 20.
			if (FRecalculate)
			{
				if (OutliersVisible)
				{
					// When outliers are visible, the total includes them; otherwise only Sum is
					// used.
					FPercentFactor = TransformValue(FValues.SumIncludingOutliers, -1);
				}
				else
				{
					FPercentFactor = TransformValue(FValues.Sum, -1);
				}
				dFactor = 1.0 / FPercentFactor * 100.0;
				// A total that transforms to zero gives an infinite factor. It is never stored,
				// because an OverflowException is thrown instead.
				FPercentFactor = Double.IsInfinity(dFactor) || Double.IsNaN(dFactor) ? throw new OverflowException() : dFactor;
			}

			double dValue;
			string Result, dCaption;
			// The caption list may be shorter than the value list. Missing captions become empty,
			// so the caption styles then show only the number.
			if (Idx < FCaptions.Count)
			{
				dCaption = FCaptions[Idx];
			}
			else
			{
				dCaption = "";
			}
			// The value list itself is not range-checked here; Idx must be a valid index into
			// FValues.
			dValue = TransformValue(FValues[Idx], Idx);
			double dPercent;

			// Any style not matched below leaves dCaption as the plain stored caption.
			switch (Style)
			{
				case RtBars.TRtLabelStyle.Value:
					{
						dCaption = lh(Format, dValue);
						break;
					}

				case RtBars.TRtLabelStyle.Percent:
					{
						dPercent = dValue * FPercentFactor;
						// The percent is checked for overflow in the same way as the factor before
						// it is formatted.
						dValue = Double.IsInfinity(dPercent) || Double.IsNaN(dPercent) ? throw new OverflowException() : dPercent;
						// An empty Format falls back to "##0.##%". A Format with no "%" gets one
						// appended (Pos returns 0 when the character is absent), so "0.0" becomes
						// "0.0%". A Format that already contains "%" is used unchanged.
						if (String.IsNullOrEmpty(Format))
						{
							dCaption = lh("##0.##%", dValue);
						}
						else if (Borland.Delphi.Units.System.Pos("%", Format) == 0)
						{
							dCaption = lh((Format + "%"), dValue);
						}
						else
						{
							dCaption = lh(Format, dValue);
						}
						break;
					}

				case RtBars.TRtLabelStyle.CaptionAndValue:
					{
						// The separating space is added only after a non-empty caption, so the
						// text never starts with a space.
						if (String.CompareOrdinal(dCaption, "") != 0)
						{
							dCaption = (dCaption + " ");
						}
						dCaption = dCaption + (lh(Format, dValue));
						break;
					}

				case RtBars.TRtLabelStyle.CaptionAndPercent:
					{
						if (String.CompareOrdinal(dCaption, "") != 0)
						{
							dCaption = (dCaption + " ");
						}
						double dCapPercent;
						dCapPercent = dValue * FPercentFactor;
						// This mirrors the Percent case, except that the formatted percent is
						// appended to the caption instead of replacing it.
						dValue = Double.IsInfinity(dCapPercent) || Double.IsNaN(dCapPercent) ? throw new OverflowException() : dCapPercent;
						if (String.IsNullOrEmpty(Format))
						{
							dCaption = dCaption + (lh("##0.##%", dValue));
						}
						else if (Borland.Delphi.Units.System.Pos("%", Format) == 0)
						{
							dCaption = dCaption + (lh((Format + "%"), dValue));
						}
						else
						{
							dCaption = dCaption + (lh(Format, dValue));
						}
						break;
					}
			}

			// A handler attached to mGetLabel gets the final text and the index by ref. Whatever
			// Caption it leaves in the args becomes the result.
			if (mGetLabel != null)
			{
				RtBars.TRtGetLabelEventArgs dArgs;
				dArgs.Caption = dCaption;
				dArgs.Index = Idx;
				mGetLabel(this, ref dArgs);
				dCaption = dArgs.Caption;
			}
			Result = dCaption;

			return Result;

		}


		/// <summary>
		/// Translate a data item index into the
		/// index to <c>Legend.LegendItems</c>.
		/// </summary>
		/// <param name="Idx">
		/// 0-based index to <c>Values</c> vector.
		/// </param>
		public int GetLegendItemIndex(int Idx)
		{
			int Result;
			// FOriginalDataIndex maps a value index to its legend item. An Idx outside that list
			// throws from the list access.
			Result = FOriginalDataIndex[Idx];
			return Result;
		}


		/// <summary>
		/// Return item of segment palette.
		/// </summary>
		/// <remarks>
		/// <para>When the palette is empty,
		/// returns new default fill settings.</para>
		/// </remarks>
		public TRtFillSettings PaletteItem(int Idx)
		{
			TRtFillSettings Result;
			// Each call on an empty or missing palette returns a new settings object with no
			// owner.
			if (FSegmentSettingsPalette == null || FSegmentSettingsPalette.Count == 0)
			{
				Result = new TRtFillSettings(null);
			}
			else
			{
				// The palette repeats cyclically: with 5 entries, Idx 7 uses entry 2.
				Result = FSegmentSettingsPalette[Idx % FSegmentSettingsPalette.Count];
			}
			return Result;
		}


		public override void Destroy()
		{
			// Disposed_ turns repeated Destroy calls into no-ops.
			if (!Disposed_)
			{
				FCalloutFrame.Free();
				FCalloutGradient.Free();
				FCalloutArrow.Free();
				FCalloutOverlayed.Free();
				FCalloutBents.Free();
				FCalloutStarts.Free();
				FExplosionShifts.Free();
				FStarts.Free();
				FOriginalDataSweeps.Free();
				FSegmentIndex.Free();
				FOriginalDataIndex.Free();
				FFont.Free();
				FSegmentBorder.Free();
				FLabels.Free();
				// FCaptions is freed only when FOwnsCaptions marks it as owned by this chart.
				if (FOwnsCaptions)
				{
					FCaptions.Free();
				}
				FDataLink.Free();
				base.Destroy();
				Disposed_ = true;
			}
		}


		public override void Modified()
		{
			// Nothing happens unless both FAutoUpdate and FCanSet are set. In that case the flag
			// makes the next paint or caption request recompute.
			if (FAutoUpdate && FCanSet)
			{
				FRecalculate = true;
				if (FRelatedLegends != null)
				{
					// This loop visits every related legend from index 0 to Count-1. Each entry
					// must be a TRtPieLegend, or the cast throws.
					var dLast = FRelatedLegends.Count - 1;
					var dIdx = 0;
					if (dLast >= dIdx)
					{
						dLast++;
						do
						{
							((RtPieLegend.TRtPieLegend)(FRelatedLegends[dIdx])).Modified();
							dIdx++;
						} while (dIdx != dLast);
					}
				}
				// Repainting is postponed while Updating() reports an update in progress.
				if (!Updating())
				{
					this.Invalidate();
				}
			}
		}


		/// <remarks>
		/// Do not change moments of internal calculations in this code!
		/// </remarks>
		public void PaintGr(System.Drawing.Graphics Gr)
		{
			// A1 carries the rectangles, pen and per-segment brush between this method and lw.
			// Every draw call below reads A1.eP.Pen, A1.eB.Brush, A1.eP.Y and A1.dRect after lw
			// has filled A1 by ref.
			SliceDrawFrame A1 = new SliceDrawFrame();
			int dSegment;
			var InnerRect = new System.Drawing.RectangleF();
			float Delta;
			System.Drawing.Pen dPen;
			System.Drawing.Pen dPen2;
			System.Drawing.Brush dBrush;
			System.Drawing.Drawing2D.GraphicsPath dGraphicsPath;
			System.Drawing.PointF[] PQP = new System.Drawing.PointF[3];
			
			if (FRecalculate)
			{
				// Calculate must run first, because every list read below comes from it.
				Calculate();
			}

			SetHighQuality(Gr, true);

			A1.dBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(BackColor));
			// The fill starts at -1,-1 and is one pixel wider and taller than the client area, so
			// no edge row or column is left unpainted.
			Gr.FillRectangle(A1.dBrush, -1, -1, ClientWidth + 1, ClientHeight + 1);
			Borland.Delphi.TObjectHelper.Free(A1.dBrush);

			if (BackgroundGradient.Visible)
			{
				dBrush = BackgroundGradient.GetBrush(ClientRect, 0);
				Gr.FillRectangle(dBrush, -1, -1, ClientWidth + 1, ClientHeight + 1);
				Borland.Delphi.TObjectHelper.Free(dBrush);
			}

			if (CaptionVisible)
			{
				FTitleRec.PaintGr(Gr);
			}

			// One border pen serves all segments. The finally block frees it even if drawing
			// throws.
			A1.dPen = FSegmentBorder.GetPen(FPieExplodedRect, 0);
			A1.eP.Pen = A1.dPen;
			try
			{
				A1.dRect = FPieRect;
				if (PieChartType == TRtPieChartType.FlatDonut
					|| PieChartType == TRtPieChartType.ThreeDDonut)
				{
					// FDonutHoleSize is a percentage of the pie size, and the hole is centered.
					// For a width of 200 and a size of 40, the hole is 80 wide and starts 60 from
					// the left edge.
					A1.dDonutRect.X = (float)(A1.dRect.X + A1.dRect.Width / 2 - A1.dRect.Width * FDonutHoleSize * 0.005);
					A1.dDonutRect.Y = (float)(A1.dRect.Y + A1.dRect.Height / 2 - A1.dRect.Height * FDonutHoleSize * 0.005);
					A1.dDonutRect.Width = (float)(A1.dRect.Width * FDonutHoleSize * 0.01);
					A1.dDonutRect.Height = (float)(A1.dRect.Height * FDonutHoleSize * 0.01);
				}
				
				// With no segments, only an empty outline of the chosen chart type is drawn.
				if (FStarts.Count == 0)
				{
					switch (PieChartType)
					{
						case TRtPieChartType.FlatPie:
						case TRtPieChartType.FlatDonut:
							DrawEmptyPie(Gr, A1.eP.Pen, A1.dRect);
							break;
						
						case TRtPieChartType.ThreeDPie:
						case TRtPieChartType.ThreeDDonut:
							DrawEmpty3DPie(Gr, A1.eP.Pen, A1.dRect);
							break;
					}
				}
				else
				{
					#region drop shadow
					if (FDropShadow)
					{
						// Every segment shape is added to one path, so one shadow is cast for the
						// whole chart.
						dGraphicsPath = RtPieDonut.Units.RtPieDonut.CreatePath();
						if (FAnyExploded)
						{
							var dShadowLast = FStarts.Count - 1;
							for (var j = 0; j <= dShadowLast; j++)
							{
								// The rectangle is reset to FPieRect for each segment, so
								// explosion shifts never add up across segments.
								A1.dRect = FPieRect;
								A1.dRect.X = A1.dRect.X + FExplosionShifts[j].X;
								A1.dRect.Y = A1.dRect.Y + FExplosionShifts[j].Y;
								if (PieChartType == TRtPieChartType.FlatDonut
									|| PieChartType == TRtPieChartType.ThreeDDonut)
								{
									A1.dDonutRect.X = (float)(A1.dRect.X + A1.dRect.Width / 2 - A1.dRect.Width * FDonutHoleSize * 0.005);
									A1.dDonutRect.Y = (float)(A1.dRect.Y + A1.dRect.Height / 2 - A1.dRect.Height * FDonutHoleSize * 0.005);
									A1.dDonutRect.Width = (float)(A1.dRect.Width * FDonutHoleSize * 0.01);
									A1.dDonutRect.Height = (float)(A1.dRect.Height * FDonutHoleSize * 0.01);
								}

								switch (PieChartType)
								{
									case TRtPieChartType.FlatPie:
										dGraphicsPath.AddPie(A1.dRect.X, A1.dRect.Y, A1.dRect.Width, A1.dRect.Height, FStarts[j], FOriginalDataSweeps[j]);
										break;

									case TRtPieChartType.FlatDonut:
										dGraphicsPath.AddArc(A1.dRect, FStarts[j], FOriginalDataSweeps[j]);
										// The inner arc runs backwards from the end angle. The
										// outline goes out along the outer arc and back along the
										// inner one, and CloseFigure joins them into a ring
										// segment.
										dGraphicsPath.AddArc(A1.dDonutRect, FStarts[j]+FOriginalDataSweeps[j], -FOriginalDataSweeps[j]);
										dGraphicsPath.CloseFigure();
										break;
									
									case TRtPieChartType.ThreeDPie:
										Get3DPiePath(dGraphicsPath, FStarts[j], FOriginalDataSweeps[j], A1.dRect);
										break;
									
									case TRtPieChartType.ThreeDDonut:
										Get3DDonutPath(dGraphicsPath, FStarts[j], FOriginalDataSweeps[j], A1.dRect, A1.dDonutRect);
										break;
								}
								// Winding fill makes overlapping segment shapes fill solidly
								// instead of cancelling each other out.
								dGraphicsPath.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
							}
						}
						else
						{
							// With nothing exploded, one shape covering FStartAngle through
							// FTotalAngle stands in for all segments.
							switch (PieChartType)
							{
								case TRtPieChartType.FlatPie:
									dGraphicsPath.AddPie(FPieRect.X, FPieRect.Y, FPieRect.Width, FPieRect.Height, FStartAngle, FTotalAngle);
									break;
								
								case TRtPieChartType.FlatDonut:
									dGraphicsPath.AddArc(FPieRect, FStartAngle, FTotalAngle);
									dGraphicsPath.AddArc(A1.dDonutRect, FStartAngle+FTotalAngle, -FTotalAngle);
									break;

								case TRtPieChartType.ThreeDPie:
									Get3DPiePath(dGraphicsPath, FStartAngle, FTotalAngle, FPieRect);
									break;

								case TRtPieChartType.ThreeDDonut:
									Get3DDonutPath(dGraphicsPath, FStartAngle, FTotalAngle, A1.dRect, A1.dDonutRect);
									break;
							}
						}
						// The shadow offset is 4% of the pie width, so a 250-pixel pie casts a
						// shadow 10 pixels right and down.
						RtDrawing.Units.RtDrawing.DrawShadow(Gr, dGraphicsPath, (float)(4 * FPieRect.Width * 0.01), (float)(4 * FPieRect.Width * 0.01));
						Borland.Delphi.TObjectHelper.Free(dGraphicsPath);
					}
					#endregion
					
					// 3D parts are painted in layers: flat sides, then donut inner walls, then
					// outer round sides, and finally the tops. Each later layer overdraws the
					// earlier ones.
					if (PieChartType != TRtPieChartType.FlatPie
						&& PieChartType != TRtPieChartType.FlatDonut)
					{
						var dSidesLast = FStarts.Count - 1;
						for (var j = 0; j <= dSidesLast; j++)
						{
							// FSegmentIndex gives the drawing order. Position j selects segment
							// dSegment, and the start angle is read for that segment.
							dSegment = FSegmentIndex[j];
							lw(ref A1, this, j, dSegment);
							switch (PieChartType)
							{
								case TRtPieChartType.ThreeDPie:
									Draw3DPieSides(Gr, A1.eP.Pen, A1.eB.Brush, FStarts[dSegment], (float)A1.eP.Y, A1.dRect);
									break;
								
								case TRtPieChartType.ThreeDDonut:
									Draw3DDonutSides(Gr, A1.eP.Pen, A1.eB.Brush, FStarts[dSegment], (float)A1.eP.Y, A1.dRect, A1.dDonutRect);
									break;
							}
							// The brush made for this segment is freed after its single use.
							Borland.Delphi.TObjectHelper.Free(A1.dBrush);
						}
					}

					if (PieChartType == TRtPieChartType.ThreeDDonut)
					{
						var dInnerLast = FStarts.Count - 1;
						for (var j = 0; j <= dInnerLast; j++)
						{
							dSegment = FSegmentIndex[j];
							lw(ref A1, this, j, dSegment);
							Draw3DDonutInnerSide(Gr, A1.eP.Pen, A1.eB.Brush, FStarts[dSegment], (float)A1.eP.Y, A1.dRect, A1.dDonutRect);
							Borland.Delphi.TObjectHelper.Free(A1.dBrush);
						}
					}

					if (PieChartType != TRtPieChartType.FlatPie
						&& PieChartType != TRtPieChartType.FlatDonut)
					{
						var dRoundLast = FStarts.Count - 1;
						for (var j = 0; j <= dRoundLast; j++)
						{
							dSegment = FSegmentIndex[j];
							lw(ref A1, this, j, dSegment);
							switch (PieChartType)
							{
								case TRtPieChartType.ThreeDPie:
									Draw3DPieRoundSide(Gr, A1.eP.Pen, A1.eB.Brush, FStarts[dSegment], (float)A1.eP.Y, A1.dRect);
									break;
								
								case TRtPieChartType.ThreeDDonut:
									Draw3DDonutOuterSide(Gr, A1.eP.Pen, A1.eB.Brush, FStarts[dSegment], (float)A1.eP.Y, A1.dRect, A1.dDonutRect);
									break;
							}
							Borland.Delphi.TObjectHelper.Free(A1.dBrush);
						}
					}

					// The top faces are drawn last for all four types. 3D pies reuse the flat pie
					// drawing at the elevation taken from A1.eP.Y.
					var dTopLast = FStarts.Count - 1;
					for (var j = 0; j <= dTopLast; j++)
					{
						dSegment = FSegmentIndex[j];
						lw(ref A1, this, j, dSegment);
						switch (PieChartType)
						{
							case TRtPieChartType.FlatPie:
							case TRtPieChartType.ThreeDPie:
								DrawFlatPie(Gr, A1.eP.Pen, A1.eB.Brush, FStarts[dSegment], (float)A1.eP.Y, A1.dRect);
								break;
							
							case TRtPieChartType.FlatDonut:
							case TRtPieChartType.ThreeDDonut:
								DrawFlatDonut(Gr, A1.eP.Pen, A1.eB.Brush, FStarts[dSegment], (float)A1.eP.Y, A1.dRect, A1.dDonutRect);
								break;
						}
						Borland.Delphi.TObjectHelper.Free(A1.dBrush);
					}

					#region callouts
					if (FLabelPosition != TRtPieLabelPosition.Invisible)
					{
						// An invisible arrow pen permanently switches the arrow mode field to
						// None.
						if (!FCalloutArrow.Visible)
						{
							FCalloutArrowVisibleMode = TRtCalloutArrowVisibleMode.None;
						}

						// Delta is the padding added around each label. For a font size of 10 and
						// a spacing of 50 it is 10, split evenly between the two sides.
						Delta = (float)(Math.Abs(FFont.Size * FCalloutSpaceToBorder * 0.02));
						bool dCalloutShadow = FCalloutShadow;

						// Callout shadows are dropped when the back color's alpha is below 200 and
						// no gradient fills the box.
						if (RtGDI.Units.RtGDI.GetAlpha(FCalloutBackColor) < 200u && !FCalloutGradient.Visible)
						{
							dCalloutShadow = false;
						}

						if (FCalloutArrowVisibleMode != TRtCalloutArrowVisibleMode.None)
						{
							dPen2 = FCalloutArrow.GetPen(ClientRect, 0);
							// A background that is not fully opaque would let the arrow show
							// through. Clipping out the label box keeps the line outside it.
							var HasAlpha = RtGDI.Units.RtGDI.GetAlpha(FCalloutBackColor) < 255u;
							var dArrowLast = FCalloutStarts.Count - 1;
							for (var j = 0; j <= dArrowLast; j++)
							{
								// Outside AllVisible mode, arrows are drawn only for labels
								// flagged in FCalloutOverlayed.
								if (FCalloutArrowVisibleMode == TRtCalloutArrowVisibleMode.AllVisible
									|| FCalloutOverlayed[j])
								{
									// The arrow is a polyline from the label center through the
									// bend point to its start point.
									PQP[2] = FCalloutStarts[j];
									PQP[1] = FCalloutBents[j];
									PQP[0].X = FLabels[j].X;
									PQP[0].Y = FLabels[j].Y;
									if (HasAlpha)
									{
										InnerRect.X = (float)(FLabels[j].X - (FLabels[j].Width + Delta) * 0.5);
										InnerRect.Y = (float)(FLabels[j].Y - (FLabels[j].Height + Delta) * 0.5);
										InnerRect.Width = FLabels[j].Width + Delta;
										InnerRect.Height = FLabels[j].Height + Delta;
										Gr.SetClip(InnerRect, System.Drawing.Drawing2D.CombineMode.Exclude);
									}
									Gr.DrawLines(dPen2, PQP);
									if (HasAlpha)
									{
										Gr.ResetClip();
									}
								}
							}
							Borland.Delphi.TObjectHelper.Free(dPen2);
						}

						// Boxes are drawn after the arrows, so they cover the line ends. FLabels
						// must have at least as many entries as FCalloutStarts.
						var dCalloutLast = FCalloutStarts.Count - 1;
						for (var j = 0; j <= dCalloutLast; j++)
						{
							// X and Y are the label center, so the box is shifted left and up by
							// half its padded size.
							InnerRect.X = (float)(FLabels[j].X - (FLabels[j].Width + Delta) * 0.5);
							InnerRect.Y = (float)(FLabels[j].Y - (FLabels[j].Height + Delta) * 0.5);
							InnerRect.Width = FLabels[j].Width + Delta;
							InnerRect.Height = FLabels[j].Height + Delta;
							dPen = FCalloutFrame.GetPen(A1.dRect, 0);
							if (FCalloutGradient.Visible)
							{
								dBrush = FCalloutGradient.GetBrush(InnerRect, 0);
							}
							else
							{
								dBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(FCalloutBackColor));
							}
							// The corner radius scales with the font: rounding 50 at size 10 gives
							// 10.
							RtDrawing.Units.RtDrawing.DrawRoundRect(Gr, dBrush, dPen, InnerRect, (float)(Math.Abs(FCalloutRounding * Font.Size * 0.02)), FCalloutFrame.Visible,
								dCalloutShadow, FCalloutRaised, FCalloutLowered);
							Borland.Delphi.TObjectHelper.Free(dPen);
							Borland.Delphi.TObjectHelper.Free(dBrush);
						}

						var dLabelLast = FLabels.Count - 1;
						// Label text is painted last, on top of its box.
						for (var j = 0; j <= dLabelLast; j++)
						{
							FLabels.Values[j].PaintGr(Gr);
						}
					}
					#endregion
				}
			}
			finally
			{
				Borland.Delphi.TObjectHelper.Free(A1.dPen);
			}
		}


		/// <summary>
		/// Retrieve the bitmap image of the chart.
		/// </summary>
		/// <param name="TransparentExchangeColor">
		/// Color used to clear the background before the drawing;
		/// it is also set as the transparent color of the bitmap.
		/// </param>
		public Borland.Vcl.TBitmap AsTBitmap([DefaultParameterValue(TColor.clWhite)] Borland.Vcl.TColor TransparentExchangeColor)
		{
			var dStream = new Borland.Vcl.TMemoryStream();
			var Result = new Borland.Vcl.TBitmap();
			try
			{
				// The image is saved with transparency replaced by the exchange color, so the
				// bitmap loads with an opaque background.
				this.SaveImage(dStream, RtGraph2D.TRtImageFileFormat.BMP, true, TransparentExchangeColor);
				// The stream must be rewound, or loading would start reading at its end.
				dStream.Position = 0;

				Result.LoadFromStream(dStream);

				// Necessary because of strange behavior of VCL.NET.
				Result.Transparent = true;
				Result.TransparentColor = TransparentExchangeColor;
			}
			finally
			{
				dStream.Free();
			}
			return Result;
		}


		/// <summary>
		/// Retrieve the metafile image of the chart.
		/// </summary>
		public Borland.Vcl.TMetafile AsTMetafile()
		{
			var dStream = new Borland.Vcl.TMemoryStream();
			var Result = new Borland.Vcl.TMetafile();
			try
			{
				// The memory stream is freed in every case, but the returned metafile belongs to
				// the caller.
				this.SaveImage(dStream, RtGraph2D.TRtImageFileFormat.EMF, false, TColor.clWhite);
				dStream.Position = 0;
				Result.LoadFromStream(dStream);
			}
			finally
			{
				dStream.Free();
			}
			return Result;
		}


		public override void PrintTo(Borland.Vcl.TPrinter APrinter, Borland.Vcl.TRect Rect)
		{
			float dScale;
			System.Drawing.Graphics dGr1;
			System.Drawing.Imaging.Metafile dImg;
			System.Drawing.Graphics dGr2;
			IntPtr dDC;
			uint dHDC;
			var dSourceRect = new System.Drawing.RectangleF();
			var dClip = new System.Drawing.RectangleF();

			// A null printer makes this method do nothing.
			if (APrinter != null)
			{
				dSourceRect.X = 0;
				dSourceRect.Y = 0;
				dSourceRect.Width = (float)(double)ClientWidth;
				dSourceRect.Height = (float)(double)ClientHeight;

				dGr1 = CreateGraphics();
				dDC = dGr1.GetHdc();
				// The chart is recorded into a metafile sized to the client area, with the screen
				// DC as reference.
				dImg = new System.Drawing.Imaging.Metafile(dDC, dSourceRect, System.Drawing.Imaging.MetafileFrameUnit.Pixel);
				PaintToImage(dImg);

				dHDC = APrinter.Handle;
				dGr2 = System.Drawing.Graphics.FromHdc((System.IntPtr)(int)(dHDC));
				if (APrinter.Orientation == Borland.Vcl.TPrinterOrientation.poPortrait)
				{
					// The scale divides the client width by twice the page height (portrait) or
					// width (landscape), and Rect is scaled by it. A width of 400 on a page height
					// of 4000 gives 0.05, so Rect.Left 1000 maps to 50.
					dScale = (float)((double)dSourceRect.Width / ((double)APrinter.PageHeight * 2));
				}
				else
				{
					dScale = (float)((double)dSourceRect.Width / ((double)APrinter.PageWidth * 2));
				}
				dClip.X = (float)((double)Rect.Left * (double)dScale);
				dClip.Y = (float)((double)Rect.Top * (double)dScale);
				dClip.Width = (float)((double)(Rect.Right - Rect.Left) * (double)dScale);
				dClip.Height = (float)((double)(Rect.Bottom - Rect.Top) * (double)dScale);
				dGr2.DrawImage(dImg, dClip);
				Borland.Delphi.TObjectHelper.Free(dGr2);
				Borland.Delphi.TObjectHelper.Free(dImg);

				// The screen DC is released only after the metafile built against it has been
				// freed.
				dGr1.ReleaseHdc(dDC);
				Borland.Delphi.TObjectHelper.Free(dGr1);
			}
		}


		/// <summary>
		/// Function SaveImage saves the image to a metafile (*.emf) file or to the raster (*.bmp, *.jpg, *.gif, *.png, *.tif) file.
		/// </summary>
		/// <remarks>
		/// <para><c><paramref name="RemoveTransparency"/> = false</c>
		/// does not have to work well. It results also in black background.</para>
		/// </remarks>
		public override void SaveImage(Borland.Vcl.TStream Stream, RtGraph2D.TRtImageFileFormat Format, [DefaultParameterValue(false)] bool RemoveTransparency, [DefaultParameterValue(TColor.clWhite)] Borland.Vcl.TColor TransparentExchangeColor)
		{
			Image dImg;
			Graphics dGr;
			Rectangle dRect = new Rectangle();
			dRect.X = 0;
			dRect.Y = 0;
			dRect.Width = ClientWidth;
			dRect.Height = ClientHeight;
			if (Format == RtGraph2D.TRtImageFileFormat.EMF)
			{
				dGr = CreateGraphics();
				IntPtr dDC = dGr.GetHdc();
				// For EMF output, the metafile writes into Stream directly, with the screen DC as
				// reference.
				dImg = new System.Drawing.Imaging.Metafile(Stream, dDC, dRect, System.Drawing.Imaging.MetafileFrameUnit.Pixel);
				PaintToImage(dImg);
				Borland.Delphi.TObjectHelper.Free(dImg);
				dGr.ReleaseHdc(dDC);
				Borland.Delphi.TObjectHelper.Free(dGr);
			}
			else
			{
				// Raster output uses a 32-bit ARGB bitmap. The Graphics object is used only to
				// clear it before painting.
				dImg = new System.Drawing.Bitmap(dRect.Width, dRect.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				dGr = System.Drawing.Graphics.FromImage(dImg);
				// Clearing to the exchange color gives an opaque background; otherwise the
				// background is transparent.
				if (RemoveTransparency)
				{
					dGr.Clear(System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.TColorToARGB(TransparentExchangeColor)));
				}
				else
				{
					dGr.Clear(System.Drawing.Color.Transparent);
				}
				PaintToImage(dImg);
				// Only BMP, JPEG, PNG, GIF and TIFF are written here. Any other format value
				// leaves the stream untouched.
				switch (Format)
				{
					case RtGraph2D.TRtImageFileFormat.BMP:
						dImg.Save(Stream, System.Drawing.Imaging.ImageFormat.Bmp);
						break;
					case RtGraph2D.TRtImageFileFormat.JPEG:
						dImg.Save(Stream, System.Drawing.Imaging.ImageFormat.Jpeg);
						break;
					case RtGraph2D.TRtImageFileFormat.PNG:
						dImg.Save(Stream, System.Drawing.Imaging.ImageFormat.Png);
						break;
					case RtGraph2D.TRtImageFileFormat.GIF:
						dImg.Save(Stream, System.Drawing.Imaging.ImageFormat.Gif);
						break;
					case RtGraph2D.TRtImageFileFormat.TIFF:
						dImg.Save(Stream, System.Drawing.Imaging.ImageFormat.Tiff);
						break;
				}
				Borland.Delphi.TObjectHelper.Free(dImg);
				Borland.Delphi.TObjectHelper.Free(dGr);
			}
		}


		/// <summary>
		/// Copy image of the graph into the clipboard.
		/// </summary>
		public override void CopyToClipboard()
		{
			var dGr = CreateGraphics();
			Rectangle dRect = new Rectangle();
			System.Drawing.Imaging.Metafile dMeta;
			IntPtr dDC;
			dRect.X = 0;
			dRect.Y = 0;
			dRect.Width = this.ClientWidth;
			dRect.Height = this.ClientHeight;
			dDC = dGr.GetHdc();
			// A client-sized metafile is recorded against the screen DC, and its handle is placed
			// on the clipboard as an enhanced metafile.
			dMeta = new System.Drawing.Imaging.Metafile(dDC, dRect, System.Drawing.Imaging.MetafileFrameUnit.Pixel);
			PaintToImage(dMeta);
			Borland.Vcl.Units.Clipbrd.Clipboard().SetAsHandle((ushort)(14/*CF_ENHMETAFILE*/), (int)dMeta.GetHenhmetafile());
			Borland.Delphi.TObjectHelper.Free(dMeta);
			dGr.ReleaseHdc(dDC);
			Borland.Delphi.TObjectHelper.Free(dGr);
		}
	}
}
