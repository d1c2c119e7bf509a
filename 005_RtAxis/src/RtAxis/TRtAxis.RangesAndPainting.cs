/*
 * Keeps an axis's visible range, works out tick spacing and draws the axis onto a Graphics
 * surface. Zooming is recorded in two parallel lists, FLastZoomStart and FLastZoomStop, with
 * FZoomIdx as a cursor into them; ZoomIn, ZoomBack, RedoZoom and ZoomToStage move that cursor and
 * copy the selected entry into FStart/FStop. RangeModified only sets FRedoRange. A later
 * GetNewRanges call uses that flag to rebuild FStart/FStop from the related series. Every range
 * change ends in Modified, which sets FRecalculate so that the next PaintGr runs Calculate before
 * it draws the ticks, the axis line, the labels and the caption.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Security;
using System.Security.Cryptography;
using Borland.Vcl;
using Borland.Delphi;
using System.Drawing;
using RtMath.Units;
using System.Runtime.InteropServices;
using RtVectors;
using RtRichLabel;
using RtGraph2D;
using RtSeries;
using RtFunctionSeries;
using RtStyles;
using System.Drawing.Drawing2D;

namespace RtAxis
{
public partial class TRtAxis : Borland.Vcl.TGraphicControl
{
   /// <summary>
   /// Bit mask tested against the component state so that RangeModified does nothing while the
   /// component is being destroyed.
   /// </summary>
   private const Int32 csDestroyingFlag = 8;
   /// <summary>
   /// Bit mask tested in GetNewRanges so that a moving-slit axis keeps its current FStart/FStop at
   /// design time.
   /// </summary>
   private const Int32 csDesigningFlag = 16;
   /// <summary>
   /// Mode value passed to TFileStream by WriteTo.
   /// </summary>
   private const UInt16 fmCreateMode = 0xFFFF;
   /// <summary>
   /// Mode value passed to TFileStream by ReadFrom.
   /// </summary>
   private const UInt16 fmOpenReadShareDenyWrite = 0x0020;

   /// <summary>
   /// Adds a new range to the zoom history, dropping any redo entries past the cursor. Example: the
   /// lists hold [A,B,C] with FZoomIdx at 1 (B), and zooming to D gives [A,B,D] with FZoomIdx at 2.
   /// </summary>
   public void ZoomIn(Double NewStart,Double NewStop)
   {
      // On the first zoom the current range is stored as entry 0, so ZoomBack can always return to
      // the unzoomed view.
      if (FLastZoomStart.Count == 0) {
         FLastZoomStart.Add(FStart);
         FLastZoomStop.Add(FStop);
         FZoomIdx = 0;
      };
      FStart = NewStart;
      FStop = NewStop;
      FLastStart = FStart;
      FLastStop = FStop;
      FZoomIdx++;
      // Each Delete at FZoomIdx shifts the later entries down, so the loop removes everything from
      // the cursor to the end. On a freshly seeded list FZoomIdx is 1 and Count is 1, so nothing
      // is removed.
      while (FZoomIdx < FLastZoomStart.Count) {
         FLastZoomStart.Delete(FZoomIdx,true);
         FLastZoomStop.Delete(FZoomIdx,true);
      };
      FLastZoomStart.Add(FStart);
      FLastZoomStop.Add(FStop);
      Modified();
   }

   /// <summary>
   /// Steps the cursor back one entry. Going back from entry 0 wraps to the last entry, so repeated
   /// calls cycle through the whole history.
   /// </summary>
   public void ZoomBack()
   {
      if (FLastZoomStart.Count > 0) {
         FZoomIdx--;
         if (FZoomIdx < 0)
         {
            FZoomIdx = FLastZoomStart.Count-1;
         };
         FStart = FLastZoomStart[FZoomIdx];
         FStop = FLastZoomStop[FZoomIdx];
         // FLastStart/FLastStop are kept equal to the range that is now shown, as in every other
         // range setter.
         FLastStart = FStart;
         FLastStop = FStop;
         Modified();
      };
   }

   /// <summary>
   /// Steps the cursor forward one entry. Going past the last entry wraps to entry 0, so with
   /// [A,B,D] at index 2 the next call shows A.
   /// </summary>
   public void RedoZoom()
   {
      if (FLastZoomStart.Count > 0) {
         FZoomIdx++;
         if (FZoomIdx > FLastZoomStart.Count-1)
         {
            FZoomIdx = 0;
         };
         FStart = FLastZoomStart[FZoomIdx];
         FStop = FLastZoomStop[FZoomIdx];
         FLastStart = FStart;
         FLastStop = FStop;
         Modified();
      };
   }

   /// <summary>
   /// Jumps straight to one stored zoom entry. A Stage at or beyond the number of entries leaves
   /// the range unchanged.
   /// </summary>
   public void ZoomToStage(Int32 Stage)
   {
      if (FLastZoomStart.Count > Stage) {
         FZoomIdx = Stage;
         FStart = FLastZoomStart[FZoomIdx];
         FStop = FLastZoomStop[FZoomIdx];
         FLastStart = FStart;
         FLastStop = FStop;
         Modified();
      };
   }

   /// <summary>
   /// Reports whether the data range of the parent graph's related series reaches past the axis
   /// range. Each end may overshoot by a relative tolerance of 1e-8 of that end. Example: with
   /// FStart = 100 the tolerance is 1e-6, so data starting at 99.9999995 does not count as clipped.
   /// </summary>
   public bool GetIsClipped()
   {
      bool result = default(bool);
      // Returns false while a range recalculation is pending, and also while FValuesStart is not
      // below FValuesStop, which includes the MaxDouble/-MaxDouble reset values set by
      // RangeModified.
      if (!FRedoRange && Parent != null && Parent is TRtGraph2D && ((TRtGraph2D)(Parent)).FRelatedSeries.Count > 0 && (FValuesStart < FValuesStop && (FValuesStart < FStart-System.Math.Abs(FStart)*1e-08 || FValuesStop > FStop+System.Math.Abs(FStop)*1e-08))) {
         result = true;
      }
      else
      {
         result = false;
      };
      return result;
   }

   /// <summary>
   /// Bottom and Top count as horizontal; every other position is drawn vertically.
   /// </summary>
   public bool GetHorizontal()
   {
      bool result = default(bool);
      if (FPosition == TRtAxisPosition.Bottom || FPosition == TRtAxisPosition.Top) {
         result = true;
      }
      else
      {
         result = false;
      };
      return result;
   }

   /// <summary>
   /// Returns the spacing between major ticks in axis units. A log axis uses MajorTickPart
   /// directly. Seconds scaling passes MajorTickPart and the negated exponent through ExpMinus,
   /// then divides by the number of seconds in the active region: 86400, 3600, 60 or 1.
   /// </summary>
   public Double MajorIncrement()
   {
      Double result = default(Double);
      result = 0.0;
      Double rgMultiplier = default(Double);
      rgMultiplier = 1.0;
      if (FHasLogScaling) {
         result = MajorTickPart;
      }
      else
      {
         switch (FScaling) {
            case TRtAxisScaling.Seconds:
               switch (FSecParameters.Rgn) {
                  case TRtDtRegion.Day:
                     result = RtMath.Units.RtMath.ExpMinus(MajorTickPart,-FSecParameters.Exponent)*(1.0/86400.0);
                     return result;
                  case TRtDtRegion.Hour:
                     result = RtMath.Units.RtMath.ExpMinus(MajorTickPart,-FSecParameters.Exponent)*(1.0/3600.0);
                     return result;
                  case TRtDtRegion.Minute:
                     result = RtMath.Units.RtMath.ExpMinus(MajorTickPart,-FSecParameters.Exponent)*(1.0/60.0);
                     return result;
                  case TRtDtRegion.Second:
                     result = RtMath.Units.RtMath.ExpMinus(MajorTickPart,-FSecParameters.Exponent);
                     return result;
               }
               // A Seconds region not listed above leaves the result at 0.0.
               break;
            case TRtAxisScaling.DateTime:
               // Converts the date/time region into days. Years count as 365 days, months as 28
               // and a day as 0.99. Example: Month region, Increment 1 and MajorMod 3 give 3 * 1 *
               // 28 = 84.
               switch (FDtParameters.MajorRgn) {
                  case TRtDtRegion.Year:
                     rgMultiplier = 365.0;
                     break;
                  case TRtDtRegion.Month:
                     rgMultiplier = 28.0;
                     break;
                  case TRtDtRegion.Day:
                     rgMultiplier = 0.99;
                     break;
                  case TRtDtRegion.Hour:
                     rgMultiplier = 1.0/24.0;
                     break;
                  case TRtDtRegion.Minute:
                     rgMultiplier = 1.0/1440.0;
                     break;
                  case TRtDtRegion.Second:
                     rgMultiplier = 1.0/86400.0;
                     break;
                  case TRtDtRegion.MilliSecond:
                     rgMultiplier = 1.0/86400000.0;
                     break;
               };
               // A region not listed above leaves rgMultiplier at 1.0.
               result = FDtParameters.MajorMod*FDtParameters.Increment*rgMultiplier;
               return result;
            case TRtAxisScaling.Normal:
            case TRtAxisScaling.Log:
            case TRtAxisScaling.LogEE:
            case TRtAxisScaling.ShortScaling:
            case TRtAxisScaling.FullScaling:
            case TRtAxisScaling.Rubrics:
               // The linear and other scalings all derive the spacing from MajorTickPart and
               // RangeExponent through ExpMinus.
               result = RtMath.Units.RtMath.ExpMinus(MajorTickPart,-RangeExponent);
               return result;
         };
      };
      return result;
   }

   /// <summary>
   /// Same scheme as MajorIncrement, but it uses TickPart and the minor date/time region, and it
   /// leaves out the MajorMod factor. A log axis always gets a fixed 0.04.
   /// </summary>
   public Double MinorIncrement()
   {
      Double result = default(Double);
      result = 0.0;
      Double rgMultiplier = default(Double);
      // Starts at 0.0, so a DateTime minor region not listed below gives an increment of 0.
      rgMultiplier = 0.0;
      if (FHasLogScaling) {
         result = 0.04;
      }
      else
      {
         switch (FScaling) {
            case TRtAxisScaling.Seconds:
               switch (FSecParameters.Rgn) {
                  case TRtDtRegion.Day:
                     result = RtMath.Units.RtMath.ExpMinus(TickPart,-FSecParameters.Exponent)*(1.0/86400.0);
                     return result;
                  case TRtDtRegion.Hour:
                     result = RtMath.Units.RtMath.ExpMinus(TickPart,-FSecParameters.Exponent)*(1.0/3600.0);
                     return result;
                  case TRtDtRegion.Minute:
                     result = RtMath.Units.RtMath.ExpMinus(TickPart,-FSecParameters.Exponent)*(1.0/60.0);
                     return result;
                  case TRtDtRegion.Second:
                     result = RtMath.Units.RtMath.ExpMinus(TickPart,-FSecParameters.Exponent);
                     return result;
               }
               break;
            case TRtAxisScaling.DateTime:
               switch (FDtParameters.MinorRgn) {
                  case TRtDtRegion.Year:
                     rgMultiplier = 365.0;
                     break;
                  case TRtDtRegion.Month:
                     rgMultiplier = 28.0;
                     break;
                  case TRtDtRegion.Day:
                     rgMultiplier = 0.99;
                     break;
                  case TRtDtRegion.Hour:
                     rgMultiplier = 1.0/24.0;
                     break;
                  case TRtDtRegion.Minute:
                     rgMultiplier = 1.0/1440.0;
                     break;
                  case TRtDtRegion.Second:
                     rgMultiplier = 1.0/86400.0;
                     break;
                  case TRtDtRegion.MilliSecond:
                     rgMultiplier = 1.0/86400000.0;
                     break;
               };
               result = FDtParameters.Increment*rgMultiplier;
               return result;
            case TRtAxisScaling.Normal:
            case TRtAxisScaling.Log:
            case TRtAxisScaling.LogEE:
            case TRtAxisScaling.ShortScaling:
            case TRtAxisScaling.FullScaling:
            case TRtAxisScaling.Rubrics:
               result = RtMath.Units.RtMath.ExpMinus(TickPart,-RangeExponent);
               return result;
         };
      };
      return result;
   }

   /// <summary>
   /// Marks the axis for recalculation at the next PaintGr, clears the rounded-values state and
   /// requests a repaint. Each range-changing method here ends with this call.
   /// </summary>
   public void Modified()
   {
      FRecalculate = true;
      FValuesRounded = false;
      DoInvalidate();
   }

   /// <summary>
   /// Requests a deferred range rebuild from the related series. Nothing happens while the parent
   /// graph is loading or this component is being destroyed.
   /// </summary>
   public void RangeModified()
   {
      if (!((Parent != null && Parent is TRtGraph2D && ((TRtGraph2D)Parent).Loading))) {
         if ((((Int32)Borland.Vcl.TComponentHelper.get_ComponentState(this)) & csDestroyingFlag) == 0) {
            if (FRelatedSeries.Count > 0) {
               int i = default(int);
               // The sentinel values make the data range look empty and different from any real
               // range, so the next GetNewRanges sees a change and applies a new range.
               FValuesStart = Borland.Vcl.Units.Math.MaxDouble;
               FValuesStop = -Borland.Vcl.Units.Math.MaxDouble;
               ZoomClearBuffer();
               // The actual range work is left to GetNewRanges. This branch does not call
               // Modified; GetNewRanges does so once the range changes.
               FRedoRange = true;
               {i = 0;
               int lastIdx = FRelatedSeries.Count - 1;
               if (i <= lastIdx) {
                  do {
                     if (FRelatedSeries[i] is TRtFunctionSeries && ((TRtFunctionSeries)(FRelatedSeries[i])).SeriesVisible()) {
                        // Stops at the first visible function series that either does not clip Y
                        // values or already has a valid Y range.
                        if (!((((TRtFunctionSeries)(FRelatedSeries[i])).ClipYValues)) || ((((TRtFunctionSeries)(FRelatedSeries[i])).YStart < ((TRtFunctionSeries)(FRelatedSeries[i])).YStop))) {
                           break;
                        };
                        // A clipping series with an empty Y range and no other series gets its
                        // LastCount reset to 0 before the scan stops.
                        if (((TRtFunctionSeries)(FRelatedSeries[i])).ClipYValues && !((((TRtFunctionSeries)(FRelatedSeries[i])).AnyOtherSeries()))) {
                           ((TRtFunctionSeries)(FRelatedSeries[i])).LastCount = 0;
                           break;
                        };
                     };
                     ++i;
                  } while (i <= lastIdx);
               };}
            }
            else
            {
               // Without related series there is no data range to rebuild, so only a redraw is
               // requested.
               Modified();
            };
         };
      };
   }

   /// <summary>
   /// Rebuilds FStart/FStop from the data only when RangeModified has set FRedoRange. The flag is
   /// always cleared at the end, even when nothing changed.
   /// </summary>
   public void GetNewRanges()
   {
      if (FRedoRange) {
         Double vStart = default(Double);
         Double vStop = default(Double);
         TRtSeries s = default(TRtSeries);
         int i = default(int);
         vStart = Borland.Vcl.Units.Math.MaxDouble;
         vStop = -Borland.Vcl.Units.Math.MaxDouble;
         Double newStart = default(Double);
         // A horizontal axis takes the union of the visible series' X ranges; a vertical axis
         // takes their Y ranges. Series whose start lies above their stop are skipped.
         if (Horizontal) {
            {i = 0;
            int lastIdx = FRelatedSeries.Count-1;
            if (i <= lastIdx) {
               do {
                  s = FRelatedSeries[i] as TRtSeries;
                  if (s.SeriesVisible()) {
                     if (s.XStart <= s.XStop) {
                        if (s.XStart < vStart) {
                           vStart = s.XStart;
                        };
                        if (s.XStop > vStop) {
                           vStop = s.XStop;
                        };
                     };
                  };
                  ++i;
               } while (i <= lastIdx);
            };}
         }
         else
         {
            {i = 0;
            int lastIdx = FRelatedSeries.Count-1;
            if (i <= lastIdx) {
               do {
                  s = FRelatedSeries[i] as TRtSeries;
                  if (s.SeriesVisible()) {
                     if (s.YStart <= s.YStop) {
                        if (s.YStart < vStart) {
                           vStart = s.YStart;
                        };
                        if (s.YStop > vStop) {
                           vStop = s.YStop;
                        };
                     };
                  };
                  ++i;
               } while (i <= lastIdx);
            };}
         };
         // Proceeds when the union is empty or differs from the stored data range; otherwise
         // FStart/FStop stay as they are.
         if (vStop < vStart || vStart != FValuesStart || vStop != FValuesStop) {
            // An empty union, for example when no series is visible, falls back to the initial
            // range.
            if (vStop < vStart) {
               vStart = FInitialStart;
               vStop = FInitialStop;
            };
            FValuesStart = vStart;
            FValuesStop = vStop;
            newStart = vStart;
            // Moving slit: a window of fixed width that jumps forward in steps until it covers the
            // end of the data.
            if (FStopEnd == TRtAxisEnd.MovingSlit) {
               if ((((Int32)Borland.Vcl.TComponentHelper.get_ComponentState(this)) & csDesigningFlag) != 0) {
                  newStart = FStart;
                  vStop = FStop;
               }
               else
               {
                  // Defaults: a width of 0 or less becomes the initial span, and an increment that
                  // is not positive or is wider than the window becomes a third of the width.
                  if (FMovingSlitWidth <= 0) {
                     FMovingSlitWidth = FInitialStop-FInitialStart;
                  };
                  if (FMovingSlitIncrement > FMovingSlitWidth || FMovingSlitIncrement <= 0) {
                     FMovingSlitIncrement = FMovingSlitWidth/3.0;
                  };
                  Double aux = default(Double);
                  aux = FInitialStart+FMovingSlitWidth;
                  // Example: initial range 0..10 gives a width of 10 and a step of about 3.33.
                  // With data ending at 15, aux goes 10 → 13.33 → 16.67. The stop becomes 16.67,
                  // and when the data starts below 6.67 the start becomes 6.67.
                  while (aux < FValuesStop) {
                     aux += FMovingSlitIncrement;
                  };
                  vStop = aux;
                  if (FValuesStart < aux-FMovingSlitWidth) {
                     newStart = aux-FMovingSlitWidth;
                  }
                  else
                  {
                     newStart = FInitialStart;
                  };
               };
            }
            else
            {
               // AutoRange follows the data, FirstSet only widens the current end to take in the
               // data, and Fixed keeps the current end. Example for the start: FStart 0 with data
               // from -5 gives -5, while data from 3 keeps 0.
               switch (FStartEnd) {
                  case TRtAxisEnd.AutoRange:
                     newStart = FValuesStart;
                     break;
                  case TRtAxisEnd.FirstSet:
                     if (FValuesStart < FStart) {
                        newStart = FValuesStart;
                     }
                     else
                     {
                        newStart = FStart;
                     };
                     break;
                  case TRtAxisEnd.Fixed:
                     newStart = FStart;
                     break;
               };
               switch (FStopEnd) {
                  case TRtAxisEnd.AutoRange:
                     vStop = FValuesStop;
                     break;
                  case TRtAxisEnd.FirstSet:
                     if (FValuesStop > FStop) {
                        vStop = FValuesStop;
                     }
                     else
                     {
                        vStop = FStop;
                     };
                     break;
                  case TRtAxisEnd.Fixed:
                     vStop = FStop;
                     break;
               };
            };
            // Both ends are rounded before they are stored, so FStart, FStop, FLastStart and
            // FLastStop all hold the rounded values.
            RoundEnds(ref newStart,ref vStop);
            if (FLastStart != newStart || FLastStop != vStop) {
               FLastStart = newStart;
               FLastStop = vStop;
            };
            FStart = newStart;
            FStop = vStop;
            Modified();
         };
         FRedoRange = false;
      };
   }

   /// <summary>
   /// Draws the axis. Painting is skipped entirely while the shared FCalculating flag is set, and
   /// pending recalculation runs first so that FTicks, FMajorTick and the label positions are
   /// current.
   /// </summary>
   public void PaintGr(Graphics Gr)
   {
      if (!RtAxis.Units.RtAxis.FCalculating) {
         if (FRecalculate) {
            Calculate();
         };
         int i = default(int);
         int j = default(int);
         bool printing = default(bool);
         Pen p = default(Pen);
         Single tzero = default(Single);
         Single lzero = default(Single);
         Double val = default(Double);
         Double sp = default(Double);
         Double sln = default(Double);
         CustomLineCap stl = default(CustomLineCap);
         p = new Pen(System.Drawing.Color.FromArgb(ForeColor));
         // When the parent graph is rendering a metafile, coordinates keep their fractions. On
         // screen they are rounded to whole pixels so lines fall on exact pixels.
         if ((Parent != null && Parent is TRtGraph2D && ((TRtGraph2D)(Parent)).DoingMetafile)) {
            printing = true;
         }
         else
         {
            printing = false;
         };
         // Chooses the tick direction and start edge. For a Bottom or Right axis, ticks pointing
         // to the data run in the negative direction from the floor of the axis line's far edge.
         // Example: FAxTop 100.3 and FAxisThick 2 give tzero = floor(101.3) = 101, and a major
         // tick runs from 101 to 101 - FMajorTickLength. Otherwise the ticks start at the ceiling
         // of the near edge and run positive.
         if (FPosition == TRtAxisPosition.Bottom || FPosition == TRtAxisPosition.Right) {
            if (FTicksPointToData) {
               sp = -FTickLength;
               sln = -FMajorTickLength;
               tzero = (Single)(Borland.Vcl.Units.Math.Floor(FAxTop+FAxisThick/2.0));
               lzero = (Single)(Borland.Vcl.Units.Math.Floor(FAxLeft+FAxisThick/2.0));
            }
            else
            {
               sp = FTickLength;
               sln = FMajorTickLength;
               tzero = (Single)(Borland.Vcl.Units.Math.Ceil(FAxTop-FAxisThick/2.0));
               lzero = (Single)(Borland.Vcl.Units.Math.Ceil(FAxLeft-FAxisThick/2.0));
            };
         }
         else if (FPosition == TRtAxisPosition.Left || FPosition == TRtAxisPosition.Top)
         {
            if (FTicksPointToData) {
               sp = FTickLength;
               sln = FMajorTickLength;
               tzero = (Single)(Borland.Vcl.Units.Math.Ceil(FAxTop-FAxisThick/2.0));
               lzero = (Single)(Borland.Vcl.Units.Math.Ceil(FAxLeft-FAxisThick/2.0));
            }
            else
            {
               sp = -FTickLength;
               sln = -FMajorTickLength;
               tzero = (Single)(Borland.Vcl.Units.Math.Floor(FAxTop+FAxisThick/2.0));
               lzero = (Single)(Borland.Vcl.Units.Math.Floor(FAxLeft+FAxisThick/2.0));
            };
         };
         if (FArrowPoint.Visible) {
            // The arrow cap is only built when the arrow is visible; otherwise stl stays null.
            stl = RtStyles.Units.RtStyles.ArrowPointCap(FArrowPoint);
         };
         if (Horizontal) {
            // FTicks and FMajorTick are parallel lists indexed together. Major ticks are drawn in
            // a first pass with the major colour and width, then minor ticks in a second pass with
            // the same pen.
            if (FTicks.Count > 0) {
               p.Color = System.Drawing.Color.FromArgb(FMajorTickColor);
               p.Width = FMajorThick;
               {i = 0;
               int lastIdx = FMajorTick.Count - 1;
               if (i <= lastIdx) {
                  do {
                     if (FMajorTick[i]) {
                        if (printing) {
                           val = FTicks[i];
                        }
                        else
                        {
                           val = (Single)((System.Int64)(System.Math.Round((Double)(FTicks[i]))));
                        };
                        // On a horizontal axis the tick is vertical, at x = val, from tzero to
                        // tzero + sln.
                        Gr.DrawLine(p,(Single)(val),(Single)(tzero),(Single)(val),(Single)(tzero+sln));
                     };
                     ++i;
                  } while (i <= lastIdx);
               };}
               p.Color = System.Drawing.Color.FromArgb(FTickColor);
               p.Width = FTickThick;
               {j = 0;
               int lastIdx = FMajorTick.Count - 1;
               if (j <= lastIdx) {
                  do {
                     if (!((FMajorTick[j]))) {
                        if (printing) {
                           val = FTicks[j];
                        }
                        else
                        {
                           val = (Single)((System.Int64)(System.Math.Round((Double)(FTicks[j]))));
                        };
                        Gr.DrawLine(p,(Single)(val),(Single)(tzero),(Single)(val),(Single)(tzero+sp));
                     };
                     ++j;
                  } while (j <= lastIdx);
               };}
            };
            p.Color = System.Drawing.Color.FromArgb(ForeColor);
            p.Width = FAxisThick;
            if (printing) {
               val = FAxTop;
            }
            else
            {
               val = (Single)((System.Int64)(System.Math.Round((Double)(FAxTop))));
            };
            // The arrowed line is lengthened by three times PointLength so the cap sits beyond the
            // axis. With FTwisted set the cap and extension go at the start, before FAxLeft;
            // otherwise they go at the end. Anti-aliasing is enabled only for this line.
            if (FArrowPoint.Visible) {
               Gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
               if (FTwisted) {
                  if (stl != null)
                  {
                     p.CustomStartCap = stl;
                  };
                  Gr.DrawLine(p,(Single)(FAxLeft-FArrowPoint.PointLength*3.0),(Single)(val),(Single)(FAxLeft+FAxLength),(Single)(val));
                  // The pen cap is reset after the draw so the reused pen does not carry the arrow
                  // any further.
                  p.StartCap = LineCap.Flat;
               }
               else
               {
                  if (stl != null)
                  {
                     p.CustomEndCap = stl;
                  };
                  Gr.DrawLine(p,(Single)(FAxLeft),(Single)(val),(Single)(FAxLeft+FAxLength+FArrowPoint.PointLength*3.0),(Single)(val));
                  p.EndCap = LineCap.Flat;
               };
               Gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            }
            else
            {
               Gr.DrawLine(p,(Single)(FAxLeft),(Single)(val),(Single)(FAxLeft+FAxLength),(Single)(val));
            };
         }
         else
         {
            if (FTicks.Count > 0) {
               p.Color = System.Drawing.Color.FromArgb(FMajorTickColor);
               p.Width = FMajorThick;
               {i = 0;
               int lastIdx = FMajorTick.Count - 1;
               if (i <= lastIdx) {
                  do {
                     if (FMajorTick[i]) {
                        if (printing) {
                           val = FTicks[i];
                        }
                        else
                        {
                           val = (Single)((System.Int64)(System.Math.Round((Double)(FTicks[i]))));
                        };
                        // On a vertical axis the tick is horizontal, at y = val, from lzero to
                        // lzero + sln.
                        Gr.DrawLine(p,(Single)(lzero),(Single)(val),(Single)(lzero+sln),(Single)(val));
                     };
                     ++i;
                  } while (i <= lastIdx);
               };}
               p.Color = System.Drawing.Color.FromArgb(FTickColor);
               p.Width = FTickThick;
               {j = 0;
               int lastIdx = FMajorTick.Count - 1;
               if (j <= lastIdx) {
                  do {
                     if (!((FMajorTick[j]))) {
                        if (printing) {
                           val = FTicks[j];
                        }
                        else
                        {
                           val = (Single)((System.Int64)(System.Math.Round((Double)(FTicks[j]))));
                        };
                        Gr.DrawLine(p,(Single)(lzero),(Single)(val),(Single)(lzero+sp),(Single)(val));
                     };
                     ++j;
                  } while (j <= lastIdx);
               };}
            };
            p.Color = System.Drawing.Color.FromArgb(ForeColor);
            p.Width = FAxisThick;
            if (printing) {
               val = FAxLeft;
            }
            else
            {
               val = (Single)((System.Int64)(System.Math.Round((Double)(FAxLeft))));
            };
            // Vertically, FTwisted puts the arrow at the bottom end; otherwise it goes at the top,
            // extended above FAxTop. Unlike the horizontal case, a vertical line without an arrow
            // is also drawn anti-aliased.
            if (FArrowPoint.Visible) {
               Gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
               if (FTwisted) {
                  p.CustomEndCap = stl;
                  Gr.DrawLine(p,(Single)(val),(Single)(FAxTop),(Single)(val),(Single)(FAxTop+FAxLength+FArrowPoint.PointLength*3.0));
                  p.EndCap = LineCap.Flat;
               }
               else
               {
                  p.CustomStartCap = stl;
                  Gr.DrawLine(p,(Single)(val),(Single)(FAxTop-FArrowPoint.PointLength*3.0),(Single)(val),(Single)(FAxTop+FAxLength));
                  p.StartCap = LineCap.Flat;
               };
               Gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            }
            else
            {
               Gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
               Gr.DrawLine(p,(Single)(val),(Single)(FAxTop),(Single)(val),(Single)(FAxTop+FAxLength));
               Gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            };
         };
         // Each label record draws itself at the position computed by Calculate.
         if (FNumbersVisible) {
            TRtRichCaptionRec aux = default(TRtRichCaptionRec);
            int lastLabel = FAxLabels.Count-1;
            i = 0;
            if (i <= lastLabel) {
               do {
                  aux = FAxLabels[i];
                  aux.PaintGr(Gr);
                  ++i;
               } while (i <= lastLabel);
            };
         };
         // The caption is drawn only when it is enabled and has text.
         if (FCaptionVisible && !String.IsNullOrEmpty(Caption)) {
            FCaptionRec.PaintGr(Gr);
         };
         if (FAdditionalExponent) {
            FExtraExponentRec.PaintGr(Gr);
         };
         // FreeAndNil takes an object by reference, so the pen is passed through an object
         // variable and then read back.
         object penObj = p;
         Borland.Vcl.Units.SysUtils.FreeAndNil(ref penObj);
         p = penObj as Pen;
      };
   }

   /// <summary>
   /// Sets the range directly. Unlike ZoomIn, it leaves the zoom history untouched.
   /// </summary>
   public void SetStartStop(double AStart,double AStop)
   {
      FStart = AStart;
      FStop = AStop;
      FLastStart = FStart;
      FLastStop = FStop;
      Modified();
   }

   /// <summary>
   /// Opens the file, writes the axis through the stream overload and frees the stream in the
   /// finally block, even if writing throws.
   /// </summary>
   public void WriteTo(String FileName)
   {
      TStream Stream = default(TStream);
      Stream = new TFileStream(FileName,fmCreateMode);
      try {
         WriteTo(Stream);
      } finally {
         Stream.Free();
      };
   }

   /// <summary>
   /// Opens the file for reading and passes WithRange on to the stream overload. The stream is
   /// freed in the finally block, even if reading fails.
   /// </summary>
   public void ReadFrom(String FileName,[DefaultParameterValue(true)] bool WithRange)
   {
      TStream Stream = default(TStream);
      Stream = new TFileStream(FileName,fmOpenReadShareDenyWrite);
      try {
         ReadFrom(Stream,WithRange);
      } finally {
         Stream.Free();
      };
   }
}
}
