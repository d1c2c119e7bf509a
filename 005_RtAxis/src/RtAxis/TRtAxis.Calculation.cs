/*
 * Holds the construction and the numeric core of an axis control: the constructor sets the
 * defaults and owned helper objects, Calculate drives a whole layout pass, RoundEnds and RoundEnd
 * choose the axis ends and tick steps, and CalculateTicks rebuilds the tick and label vectors.
 * NumberToWorld and WorldToNumber convert between data values and pixels using the FStart,
 * FLogStart, FNormalizeConst and FAxLeft/FAxTop/FAxLength state. That state must be set by
 * RoundEnds and CalculateTicks before the conversions are used. A static FCalculating flag is
 * shared by all axes, so CheckResize ignores resize requests while any axis is calculating.
 * Arithmetic results are checked with IsFinite and turned into OverflowException when they are not
 * finite.
 */
using System.ComponentModel;
using Borland.Vcl;
using Borland.Delphi;
using System.Drawing;

namespace RtAxis
{
	public partial class TRtAxis : Borland.Vcl.TGraphicControl
	{
		/// <summary>
		/// Copies the unit-level tick-part tables into per-instance arrays, sets up fonts, formats
		/// and owned vectors, and gives the control a default size of 400 by 20 pixels.
		/// </summary>
		public TRtAxis(Component AOwner) : base(AOwner)
        {
        // Each of the three part arrays holds exactly three entries, filled from the matching unit
        // constants by the loop below; code that indexes them depends on that length.
        FLabelParts = new double [3];
        FMajorParts = new double [3];
        FMinorParts = new double [3];
        // Removing csOpaque and adding csParentBackground lets the parent's background show
        // through the axis.
        ControlStyle = ControlStyle & ~TControlStyle.csOpaque | TControlStyle.csParentBackground;
  
        FLabelDistanceFactor = 1.0F;
        for ( int a = 0;a <= 2; a++)
          {
          FLabelParts[a] = RtAxis.Units.RtAxis.cLabelParts[a];
          FMajorParts[a] = RtAxis.Units.RtAxis.cMajorParts[a];
          FMinorParts[a] = RtAxis.Units.RtAxis.cMinorParts[a];
          }
  
        // Caption font changes invalidate the control, and size-affecting changes go to Modified
        // so the layout is recalculated.
        FCaptionRec.Font = new RtRichLabel.TRtFont(DoInvalidate);
        FCaptionRec.Font.set_OnNeedsResize(Modified);
        FCaptionRec.Font.Name = "Times New Roman";
        FCaptionRec.Font.Size = 14F;
        FCaptionRec.Font.Style = TFontStyles.fsBold;
        FCaptionRec.Font.FillColor = RtGDI.Units.RtGDI.ColorToARGB("DarkRed");
        FCaptionVisible = true;
        FCaptionAlignment = TAlignment.taCenter;
        FExtraExponentRec.Font = new RtRichLabel.TRtFont( DoInvalidate);
        FExtraExponentRec.Font.set_OnNeedsResize(Modified);
        FExtraExponentRec.Font.FillColor = RtGDI.Units.RtGDI.ColorToARGB("DarkBlue");
        FExtraExponentRec.Font.Name = "Arial";
        FExtraExponentRec.Font.Size = 12F;
        FExtraExponentRec.Font.Style = TFontStyles.fsBold;
          // The parent Font's OnChange is redirected as well, and ParentFont is turned off so the
          // axis keeps its own font settings.
          FExtraExponentRec.Font.OnChange = new TNotifyEvent(FontChanged);
        base.Font.OnChange = new TNotifyEvent(ParentFontChanged);
        ParentFont = false;
  
        FAutoSize = true;
        FNumbersVisible = true;
        // FRecalculate starts true so the first layout pass computes ticks instead of reusing
        // stale ones.
        FAutoTickParts = true; FRecalculate = true;
        FNormalizeConst = 1;
  
  
  
        FSlaveSlope = 1;
        FSlaveOffset = 0;
  
        // The start, stop and their saved copies all begin at 0 and 10, so CheckResize can restore
        // a consistent range before any data arrives.
        FStart = 0; FStop = 10;
        FInitialStart = 0; FLastStart = 0;
        FLastStop = 10; FInitialStop = 10;
  
        FMaxForExtraExponent = 1e3;
        FMinForExtraExponent = 1e-3;
  
        FTickThick = 1; FMajorThick = 1; FAxisThick = 1;
        FTickLength = 6; FMajorTickLength = 10;
  
        FDistanceValuesAxis = 0; FDistanceAxisLabels = 0;
        FDistanceAxisExtraExponent = 10;
  
        FFontSize = 20;
  
        FAxLength = 400;
        FPosition = TRtAxisPosition.Bottom; FScaling = TRtAxisScaling.Normal;
  
        NumbersColor = RtGDI.Units.RtGDI.ColorToARGB("DarkBlue");
        ForeColor = RtGDI.Units.RtGDI.ColorToARGB("Black");
        FTickColor = ForeColor;
        FMajorTickColor = ForeColor;
        FMajorForeColor = true; FMinorForeColor = true;
  
        // Both ends start as AutoRange, which is what lets RoundEnds widen or round them and
        // CheckResize restore them from FLastStart/FLastStop.
        FStartEnd = TRtAxisEnd.AutoRange;
        FStopEnd = TRtAxisEnd.AutoRange;
        FEndRounding = TRtAxisEndRounding.RndToMajorZoomToMinor;
  
        FTicks = new RtVectors.TRtSingleVector();
        FMajorTick = new RtVectors.TRtBooleanVector(20);
        FMajorGridTick = new RtVectors.TRtBooleanVector(20);
        FAxLabels = new RtRichLabel.TRtRichCaptionRecVector();
        // The rubric list is created here and marked as owned, so Destroy frees it; if
        // FOwnsRubrics is false a list from elsewhere is left alone.
        FRubrics = new TStringList();
        (FRubrics as TStringList).OnChange = RubricsChanged;
        (FRubrics as TStringList).OnChanging = RubricsChanging;
        FOwnsRubrics = true;
        FRelatedSeries = new TList();
        FArrowPoint = new RtStyles.TRtAxisArrowPoint(Modified);
        FLastZoomStart = new RtVectors.TRtDoubleVector(this);
        FLastZoomStop = new RtVectors.TRtDoubleVector(this);
        FShortMonthFormat = "MMM yy";
        FLongMonthFormat = "MMMM yyyy";
        // Derives a compact day format from the system short date format, for example "dd/MM/yyyy"
        // becomes "d/M/yy".
        FDayFormat = Borland.Vcl.Units.SysUtils.ShortDateFormat;
        FDayFormat = Borland.Vcl.Units.StrUtils.AnsiReplaceStr(FDayFormat, "yyyy", "yy");
        FDayFormat = Borland.Vcl.Units.StrUtils.AnsiReplaceStr(FDayFormat, "dd", "d");
        FDayFormat = Borland.Vcl.Units.StrUtils.AnsiReplaceStr(FDayFormat, "MM", "M");
        // Strips seconds from the short time format: Pos is 1-based, so deleting two characters
        // from i - 1 removes the separator and the first "s", then a second "s" is removed;
        // "hh:mm:ss" becomes "hh:mms" and then "hh:mm".
        FMinuteFormat = Borland.Vcl.Units.SysUtils.ShortTimeFormat;
        int i = Borland.Delphi.Units.System.Pos( "s", FMinuteFormat);
        if ( i > 0)
          {
          Borland.Delphi.Units.System.Delete( ref FMinuteFormat, i - 1 , 2);
          if ( Borland.Delphi.Units.System.Pos( "s", FMinuteFormat) > 0) Borland.Delphi.Units.System.Delete( ref FMinuteFormat, Borland.Delphi.Units.System.Pos( "s", FMinuteFormat) , 1);
          }
  
        FDayAndHourFormat = FDayFormat + " " + FMinuteFormat;
        // Uses the current decimal separator, giving for example "s.fff" or "s,fff".
        FMilliSecondFormat = "s" + Borland.Vcl.Units.SysUtils.DecimalSeparator + "fff";
        FSecondFormat = Borland.Vcl.Units.SysUtils.LongTimeFormat;
  
        // Sine 0 and cosine 1 match a rubric angle of zero, and CalculateTicks uses these two
        // values to offset rotated labels.
        FRubricsSin = 0; FRubricsCos = 1;
        Width = 400;
        Height = 20;
  
  
        // Changes reported by the data link are routed to DBChanged.
        FDataLink = new RtVectors.TRtListLink();
        FDataLink.OnUpdateData = DBChanged;
      }

		/// <summary>
		/// checked does not affect double arithmetic, so every guarded expression in this class
		/// relies on this test to turn NaN or infinity into an OverflowException.
		/// </summary>
		private static bool IsFinite( double Value)
      {
        return ! double.IsNaN( Value) && ! double.IsInfinity( Value);
      }
		
		/// <summary>
		/// Disposed_ makes a second call a no-op. The parent graph is told it was modified before
		/// base.Destroy, so it can re-lay out without this axis.
		/// </summary>
		public override void  Destroy()
      {
        if (! Disposed_)
          {
          FCaptionRec.Font.Free();
          FExtraExponentRec.Font.Free();
          FTicks.Free();
          FMajorTick.Free();
          FMajorGridTick.Free();
          FAxLabels.Free();
          // The rubric list is freed only when this axis created it.
          if (FOwnsRubrics)
            FRubrics.Free();
          FRelatedSeries.Free();
          FArrowPoint.Free();
  
  
          FLastZoomStart.Free();
          FLastZoomStop.Free();
          if ( Parent != null && Parent is RtGraph2D.TRtGraph2D)
              (Parent as RtGraph2D.TRtGraph2D).Modified();
          FDataLink.Free();
          base.Destroy();
          Disposed_ = true;
          }
      }

		// Public declarations
		public void ShrinkOtherYs()
      {
        // Rescales the Y data of every related series except the first, so at least two series are
        // needed. The first loop collects each distinct, non-persistent double vector, including
        // the OHLC high, low and open vectors, and records the index of the series it came from.
        // IndexOf deduplicates, so a vector shared by several series is scaled only once, using
        // the first series that referenced it.
        if (FRelatedSeries.Count > 1)
          {
          TList lData = new TList();
          RtVectors.TRtIntegerVector lDataIndex = new RtVectors.TRtIntegerVector();
  
          (Parent as RtGraph2D.TRtGraph2D).BeginUpdate();
          try
            {
            for ( int i = 1; i <= FRelatedSeries.Count - 1; i++)
              {
              RtSeries.TRtSeries Series = FRelatedSeries[i] as RtSeries.TRtSeries;
              if ( (Series.YData is RtVectors.TRtDoubleVector) && ! (Series.YData as RtVectors.TRtDoubleVector).PersistentValues && lData.IndexOf(Series.YData) < 0)
                {
                lData.Add(Series.YData);
                lDataIndex.Add(i);
                }
  
              if (FRelatedSeries[i] as RtSeries.TRtSeries is RtOHLC.TRtCustomOHLC)
                {
                RtOHLC.TRtCustomOHLC OHLC = FRelatedSeries[i] as RtOHLC.TRtCustomOHLC;
                if ( (OHLC.HighData is RtVectors.TRtDoubleVector) && ! (OHLC.HighData as RtVectors.TRtDoubleVector).PersistentValues && lData.IndexOf(OHLC.HighData) < 0)
                  {
                  lData.Add(OHLC.HighData);
                  lDataIndex.Add(i);
                  }
  
                if ( (OHLC.LowData is RtVectors.TRtDoubleVector) && ! (OHLC.LowData as RtVectors.TRtDoubleVector).PersistentValues && lData.IndexOf(OHLC.LowData) < 0)
                  {
                  lData.Add(OHLC.LowData);
                  lDataIndex.Add(i);
                  }
  
                if ( (OHLC.OpenData is RtVectors.TRtDoubleVector) && ! (OHLC.OpenData as RtVectors.TRtDoubleVector).PersistentValues && lData.IndexOf(OHLC.OpenData) < 0)
                  {
                  lData.Add(OHLC.OpenData);
                  lDataIndex.Add(i);
                  }
                }
              }
            for ( int i = 0;i <= lData.Count - 1;i++)
              {
              RtVectors.TRtDoubleVector lListOfDoubles = lData[i] as RtVectors.TRtDoubleVector;
              double Extinction;
              // The factor depends on the series index k among n series. The last series gets 1/n;
              // otherwise it is (n-1)/(n-k-1) times (n-k)/n. With n = 3 and k = 1 that is 2/1 *
              // 2/3 = 4/3, and k = 2 gets 1/3.
              if (lDataIndex[i] == FRelatedSeries.Count - 1)
                  Extinction = (double) 1 / FRelatedSeries.Count;
              else
                {
                  var _divide_result = (double)  checked(FRelatedSeries.Count - 1) / (FRelatedSeries.Count - lDataIndex[i] - 1);
                  if ( IsFinite( _divide_result)) Extinction = _divide_result; else throw new System.OverflowException();
                  {
                  var _multiply_result = (double)  checked( FRelatedSeries.Count - lDataIndex[i]) / FRelatedSeries.Count;
                  if ( IsFinite( _multiply_result)) { var _multiply_result2 = (double)  checked( _multiply_result * Extinction); if ( IsFinite( _multiply_result2)) Extinction = _multiply_result2; else throw new System.OverflowException();}  else throw new System.OverflowException();
                  }
                }
              // Each value is scaled about FStart, v' = (v - FStart) * Extinction + FStart, so
              // FStart itself stays fixed; with FStart = 0 and factor 1/3, 9 becomes 3.
              for ( int j = 0;j <= lListOfDoubles.Count-1; j++)
                {
                {
                	var _plus_left = (double)  checked( (lListOfDoubles[j] - FStart) * Extinction);
                	if ( IsFinite( _plus_left)) { var _plus_result = (double)  checked( _plus_left + FStart); if ( IsFinite( _plus_result)) lListOfDoubles[j] = _plus_result; else throw new System.OverflowException();} else throw new System.OverflowException();
                }
                }
              }
            }
          finally
            {
            lData.Free();
            lDataIndex.Free();
            (Parent as RtGraph2D.TRtGraph2D).EndUpdate();
            }
          }
      }
		
		/// <summary>
		/// While any axis is calculating, the request is ignored. Otherwise autorange ends are
		/// reset to the last calculated values before Modified triggers a new pass, so a resize
		/// does not keep stale rounded ends.
		/// </summary>
		public void  CheckResize( )
      {
        if ( ! RtAxis.Units.RtAxis.FCalculating)
          {
          if (FStartEnd == TRtAxisEnd.AutoRange)
              FStart = FLastStart;
          if (FStopEnd == TRtAxisEnd.AutoRange)
              FStop = FLastStop;
          Modified();
          }
      }
		
		/// <summary>
		/// Measures the rich caption with a Graphics created on the canvas handle, releases it
		/// through FreeAndNil, then marks the axis modified. Nothing happens before the control has
		/// a parent, because the canvas needs one.
		/// </summary>
		public void  ParseCaption( )
      {
          if (Parent != null)
            {
                Graphics c = Graphics.FromHdc( (System.IntPtr) Canvas.Handle);
                FCaptionRec.ParseForSize( c, this);
                object lGraphics = c;
                Borland.Vcl.Units.SysUtils.FreeAndNil( ref lGraphics);
                c = lGraphics as Graphics;
                Modified();
            }
      }
		
        [return: RtRichLabel.TRtRichCaption]
        public new string ToString()
        {
            string result;
            if (! string.IsNullOrEmpty(Caption)) result = Caption; else result = Name;
            return result;
        }
		
		/// <summary>
		/// Runs a full layout pass only when the axis is parented and, inside a 2D graph, only when
		/// the graph is not in an update. The steps run in a fixed order on one calc record passed
		/// by reference, so later steps see the results of earlier ones.
		/// </summary>
		public void  Calculate( )
      {
        if (Parent != null)
          {
            // Caches the font size for use during this pass.
            FFontSize = Font.Size;
            // FCalculating stays set through the calculation steps. It is cleared before
            // UpdateMovables and NotifyCalculated, so resizes raised from those are handled.
            RtAxis.Units.RtAxis.FCalculating = true;
            ab calc = new ab();
            calc.dIn2DGraph = (Parent is RtGraph2D.TRtGraph2D);
            // Scrollbars are reset here; later steps in the chain can turn them back on. With
            // ZeroOrigin both primary axes are forced visible.
            if ( calc.dIn2DGraph )
              {
              calc.dGraph = Parent as RtGraph2D.TRtGraph2D;
              calc.dGraph.FDoHScrollBar = false;
              calc.dGraph.FDoVScrollBar = false;
              if ( calc.dGraph.ZeroOrigin)
                {
                calc.dGraph.PrimaryXAxis.Visible = true;
                calc.dGraph.PrimaryYAxis.Visible = true;
                }
              }
            if ( !calc.dIn2DGraph || !calc.dGraph.Updating() )
              {
              // In a coupled graph, the primary X axis is marked modified if it is not already
              // pending, so it is recalculated along with this axis.
              if ( calc.dIn2DGraph && calc.dGraph.IsCoupledGraph)
                if ( calc.dGraph.PrimaryXAxis != null)
                  if ( ! calc.dGraph.PrimaryXAxis.FRecalculate)
                      calc.dGraph.PrimaryXAxis.Modified();
  
              // Data from the link and the caption size must be current before the axis steps run,
              // since the layout depends on both.
              UpdateDB();
              ParseCaption();
              PrepareAxes(this, ref calc);
              FSetAxisBorders(this, ref calc);
              FSetLegendPosition(ref calc, this);
              ka(this, ref calc);
              kb(ref calc, this);
              kc(this, ref calc);
              ArrangeGraphLayout(this, ref calc);
              AlignChildGraphs(ref calc);
              // Series are marked modified only after all geometry is final, so they are redrawn
              // against the new scale.
              if ( calc.dIn2DGraph)
                  calc.dGraph.SeriesModified();
              RtAxis.Units.RtAxis.FCalculating = false;
              UpdateMovables(this);
              NotifyCalculated(this);
              }
          }
      }
		
		/// <summary>
		/// Adjusts the proposed ends in place and chooses the tick parts for the current scaling.
		/// It clamps date limits, repairs empty or reversed ranges, decides between log and linear
		/// ticks, and then rounds the ends to major or minor steps as FEndRounding requires. On the
		/// way out it sets FRangeExponent, and either the log part limits or the exponent and
		/// digits.
		/// </summary>
		public void  RoundEnds(ref double AStart, ref double AStop )
      {
        double t; 
        FAdditionalExponent = false;
        t = 0;
        if (FScaling == TRtAxisScaling.DateTime)
          {
          if ((Borland.Delphi.TDateTime) AStart < Borland.Vcl.Units.SysUtils.MinDateTime())
              AStart = (double) Borland.Vcl.Units.SysUtils.MinDateTime();
          if ((Borland.Delphi.TDateTime) AStop > Borland.Vcl.Units.SysUtils.MaxDateTime())
              AStop = (double) Borland.Vcl.Units.SysUtils.MaxDateTime();
          }
  
        // Seconds and rubric axes cannot go negative; a negative stop becomes 1, not 0, so the
        // range keeps some width.
        if (FScaling == TRtAxisScaling.Seconds || FScaling == TRtAxisScaling.Rubrics)
          {
            if (AStart < 0)
                AStart = 0;
            if (AStop < 0)
                AStop = 1;
          }
  
        // A reversed range is replaced by a default, 1..10 for log scalings and 0..100 otherwise.
        // Date axes are excluded from this reset.
        if ( FScaling != TRtAxisScaling.DateTime && AStart > AStop )
          {
            if ( (FScaling == TRtAxisScaling.Log || FScaling == TRtAxisScaling.LogEE))
              {
              AStart = 1;
              AStop = 10;
              }
            else
              {
              AStart = 0;
              AStop = 100;
              }
          }
  
        if (AStop == AStart)
          if (FScaling == TRtAxisScaling.DateTime)
            {
            // A zero-width date range is widened by a small fixed span added to the stop.
            var _plus_result = (double)  checked( AStart + 0.0006944444444444445);
            if ( IsFinite( _plus_result)) AStop = _plus_result; else throw new System.OverflowException();
            }
          else
            {
            // A zero-width range is widened by t, which is 1 for zero and otherwise 10 raised to
            // what Real10thExponent returns for the value. The start moves down only if it is
            // autoranged. The stop moves up if it is autoranged or if the start is fixed, so with
            // 0..0 and both ends on auto the result is -1..1.
            if (AStop == 0)
                t = 1;
            else
                t = RtMath.Units.RtMath.Exp10( RtMath.Units.RtMath.Real10thExponent( AStart));
            if (FStartEnd == TRtAxisEnd.AutoRange)
                {
                var _minus_result = (double)  checked( AStart - t);
                if ( IsFinite( _minus_result)) AStart = _minus_result; else throw new System.OverflowException();
                }
            if (FStopEnd == TRtAxisEnd.AutoRange || FStartEnd != TRtAxisEnd.AutoRange)
                {
                var _plus_result = (double)  checked( AStop + t);
                if ( IsFinite( _plus_result)) AStop = _plus_result; else throw new System.OverflowException();
                }
            }
  
        FHasLogScaling = false;
        if ( FScaling == TRtAxisScaling.Log || FScaling == TRtAxisScaling.LogEE)
          {
            // A log axis needs a positive start. It tries FValuesStart first, then the smallest
            // positive transformed value of the related series along this axis's direction, and
            // finally falls back to 0.01.
            if (AStart <= 0)
              {
              if (FValuesStart > 0)
                  AStart = FValuesStart;
              else if (FRelatedSeries.Count > 0)
                  {
                  RtSeries.TRtSeries lSeries;
                  double lMinVal;
                  int i;
                  lMinVal = AStop;
                  for ( i = 0;i <= FRelatedSeries.Count - 1; i++)
                    {
                    lSeries = FRelatedSeries[i] as RtSeries.TRtSeries;
                    if ( Horizontal)
                      for ( int j = 0;j <= lSeries.XData.Count - 1;j++)
                        {
                        t = lSeries.TransformX( lSeries.XData[j], j);
                        if ( t > 0 && t < lMinVal)
                              lMinVal = t;
                        }
                    else
                      for ( int j = 0; j <= lSeries.YData.Count - 1; j++)
                        {
                        t = lSeries.TransformY( lSeries.YData[j], j);
                        if ( t > 0 && t < lMinVal)
                              lMinVal = t;
                        }
                    }
                  if ( lMinVal < AStop)
                              AStart = lMinVal;
                  }
              if ( AStart <= 0)
                    AStart = 0.01;
              }
            if ( AStop <= 0)
                AStop = 1;
            // The ends are stored as decades. For 1..1000 the span is 3, giving log ticks when
            // FLogToNormalScalingLevel is 0 or below 3 and linear parts otherwise.
            FLogStart = Borland.Vcl.Units.Math.Log10( AStart);
            FLogStop = Borland.Vcl.Units.Math.Log10( AStop);
  
            {
            var _minus_left = (double)  checked( FLogStop - FLogStart);
            if ( (IsFinite( _minus_left) ? _minus_left : throw new System.OverflowException()) > FLogToNormalScalingLevel || FLogToNormalScalingLevel == 0)
                {
                FHasLogScaling = true;
                }
            else
                FHasLogScaling = false;
            }
          }
  
        // Tick parts are recomputed only when automatic and the parent graph is not panning. While
        // panning the parts are kept, so the tick spacing does not jump as the view moves.
        if ( FAutoTickParts && ( ! (Parent is RtGraph2D.TRtGraph2D) || ! (Parent as RtGraph2D.TRtGraph2D).Panning))
            {
            if ( FHasLogScaling)
                GetLogAxisParts( AStart, AStop);
            else
                {
                switch (FScaling)
                  {
                  case TRtAxisScaling.Normal:
                  case TRtAxisScaling.Log:
                  case TRtAxisScaling.LogEE:
                      GetNormalAxisParts( AStart, AStop);
                      break;
                  case TRtAxisScaling.Seconds:
                      FSecParameters =  GetSecParameters(AStart, AStop) ;
                      break;
                  case TRtAxisScaling.DateTime:
                      FDtParameters =  GetDtParameters(AStart, AStop) ;
                      break;
                  // Rubric axes place one tick, one major and one label per unit.
                  case TRtAxisScaling.Rubrics:
                        {
                        FTickPart = 1;
                        FMajorTickPart = 1;
                        FLabelPart = 1;
                        FRangeExponent = 0;
                        }
                      break;
                  }
                }
            }
        else
          {
          // With fixed parts, only the range exponent is refreshed: from the range for Normal
          // scaling, or from the decade count when log ticks are in use.
          if (FScaling == TRtAxisScaling.Normal)
            {
            var _minus_left = (double)  checked( AStop - AStart);
            if ( IsFinite( _minus_left)) FRangeExponent = RtMath.Units.RtMath.Real10thExponent( _minus_left); else throw new System.OverflowException();
            }
  
          if (FHasLogScaling)
            {
            double aaLogStart = (double)  checked( FLogStop - FLogStart);
            FRangeExponent = (int) checked((long)System.Math.Round(System.Math.Round(aaLogStart)));
            }
          }
  
        // End rounding is skipped while panning. RoundEnd with Major true snaps to major steps;
        // RndToMajorZoomToMinor snaps to minor steps instead when CanZoomBack is true.
        if (! (Parent is RtGraph2D.TRtGraph2D) || ! (Parent as RtGraph2D.TRtGraph2D).Panning)
            {
            switch (FEndRounding)
                {
                case TRtAxisEndRounding.RndToMajorZoomToMinor:
                    if (CanZoomBack)
                      {
                      AStart = RoundEnd( AStart, false, false);
                      AStop = RoundEnd( AStop, true, false);
                      }
                    else
                      {
                      AStart = RoundEnd( AStart, false, true);
                      AStop = RoundEnd( AStop, true, true);
                      }
                    break;
                case TRtAxisEndRounding.RndToMajorZoomToNothing:
                    if ( ! CanZoomBack)
                      {
                      AStart = RoundEnd( AStart, false, true);
                      AStop = RoundEnd( AStop, true, true);
                      }
                    break;
                case TRtAxisEndRounding.RndToMajor:
                    AStart = RoundEnd( AStart, false, true);
                    AStop = RoundEnd( AStop, true, true);
                    break;
                case TRtAxisEndRounding.RndToMinorZoomToNothing:
                    if ( ! CanZoomBack)
                      {
                      AStart = RoundEnd( AStart, false, false);
                      AStop = RoundEnd( AStop, true, false);
                      }
                    break;
                case TRtAxisEndRounding.RndToMinor:
                    AStart = RoundEnd( AStart, false, false);
                    AStop = RoundEnd( AStop, true, false);
                    break;
                }
          }
  
        if (FScaling == TRtAxisScaling.DateTime)
          {
          if ((Borland.Delphi.TDateTime) AStart < Borland.Vcl.Units.SysUtils.MinDateTime())
              AStart = (double) Borland.Vcl.Units.SysUtils.MinDateTime();
          if ((Borland.Delphi.TDateTime) AStop > Borland.Vcl.Units.SysUtils.MaxDateTime())
              AStop = (double) Borland.Vcl.Units.SysUtils.MaxDateTime();
          }
        // For log ticks, the range exponent is the rounded decade count between the final ends.
        // Math.Round rounds halves to even, so 2.5 gives 2. The steps are then clamped to a minor
        // step of at least 0.1, a major step of at least 1, and a label step no finer than the
        // minor step.
        if (FHasLogScaling)
          {
          {
          double aaLogStop = (double)  checked( Borland.Vcl.Units.Math.Log10(AStop) - Borland.Vcl.Units.Math.Log10(AStart));
          FRangeExponent = (int) checked((long)System.Math.Round(System.Math.Round(aaLogStop)));
          }
          if (FLabelPart < FTickPart)
              FLabelPart = FTickPart;
          FLogStart = Borland.Vcl.Units.Math.Log10( AStart);
          FLogStop = Borland.Vcl.Units.Math.Log10( AStop);
          if (FTickPart < 0.1)
              FTickPart = 0.1;
          if (FMajorTickPart < 1)
              FMajorTickPart = 1;
          if (FLabelPart < FTickPart)
              FLabelPart = FTickPart;
          }
        else
            GetExponentAndDigits( AStart, AStop);
      }
		
		/// <summary>
		/// Rebuilds the tick, major-tick, grid and label vectors from the current ends. Along the
		/// way it sets FNormalizeConst, the data units per pixel that NumberToWorld and
		/// WorldToNumber use. Run it after RoundEnds, since it relies on FStart, FStop, the log
		/// ends and the tick parts.
		/// </summary>
		public void  CalculateTicks( )
      {
        ac r = new ac();
        // A zero or negative axis length is replaced by 100 so the per-pixel constant below stays
        // finite.
        if (FAxLength <= 0) FAxLength = 100;
  
        FTicks.Clear();
        FMajorTick.Clear();
        FMajorGridTick.Clear();
        FAxLabels.Clear();
  
        FMaxNumberLabelHeight = 0;
        FMaxNumberLabelWidth = 0;
  
        // Labels count as shifted unless the rubric angle rounds to 0, 90, 180 or 270 degrees.
        if ( (int)  checked((long)System.Math.Round(FRubricsAngle)) == 0 || (int) checked((long)System.Math.Round(FRubricsAngle)) == 90 || (int) checked((long)System.Math.Round(FRubricsAngle)) == 180 || (int) checked((long)System.Math.Round(FRubricsAngle)) == 270)
            r.dShifted = false;
          else
            r.dShifted = true;
  
        {
        // Offsets for rotated labels are 80 percent of the font size times the sine and cosine; at
        // the default angle of 0 they are 0 and Font.Size * 0.8.
        var _multiply_left = (double)  checked( Font.Size * FRubricsSin);
        if ( IsFinite( _multiply_left) ) { var _multiply_result = (double)  checked( _multiply_left * 0.8); if ( IsFinite( _multiply_result)) r.dShiftSin = _multiply_result; else throw new System.OverflowException();} else throw new System.OverflowException();
        }
        {
        var _multiply_left2 = (double)  checked( Font.Size * FRubricsCos);
        if ( IsFinite( _multiply_left2) ) { var _multiply_result2 = (double)  checked( _multiply_left2 * 0.8); if ( IsFinite( _multiply_result2)) r.dShiftCos = _multiply_result2; else throw new System.OverflowException();} else throw new System.OverflowException();
        }
        // Sets the label anchor at FDistanceAxisLabels outside the axis line. When ticks point
        // away from the data, the major tick length is added outward: down for Bottom, left for
        // Left, up for Top and right for Right.
        switch (FPosition)
          {
          case TRtAxisPosition.Bottom:
              r.dLabX = 0;
              {
              float _plus_result3 = (float)  checked( FAxTop + FDistanceAxisLabels);
              if ( IsFinite( _plus_result3)) r.dLabY = _plus_result3; else throw new System.OverflowException();
              }
              if ( ! FTicksPointToData)
                  {
                  var _plus_left3 = (double)  checked( r.dLabY);
                  if ( IsFinite( _plus_left3) ) { var _plus_result4 = (double)  checked( _plus_left3 + FMajorTickLength); if ( IsFinite( _plus_result4)) r.dLabY = _plus_result4; else throw new System.OverflowException();} else throw new System.OverflowException();
                  }
              break;
          case TRtAxisPosition.Left:
              {
              float _minus_result4 = (float)  checked( FAxLeft - FDistanceAxisLabels);
              if ( IsFinite( _minus_result4)) r.dLabX = _minus_result4; else throw new System.OverflowException();
              }
              r.dLabY = 0;
              if ( ! FTicksPointToData)
                  {
                  var _minus_left2 = (double)  checked( r.dLabX);
                  if ( IsFinite( _minus_left2) ) { var _minus_result5 = (double)  checked( _minus_left2 - FMajorTickLength); if ( IsFinite( _minus_result5)) r.dLabX = _minus_result5; else throw new System.OverflowException();} else throw new System.OverflowException();
                  }
              break;
          case TRtAxisPosition.Top:
              r.dLabX = 0;
              {
              float _minus_result5 = (float)  checked( FAxTop - FDistanceAxisLabels);
              if ( IsFinite( _minus_result5)) r.dLabY = _minus_result5; else throw new System.OverflowException();
              }
              if ( ! FTicksPointToData)
                  {
                  var _minus_left3 = (double)  checked( r.dLabY);
                  if ( IsFinite( _minus_left3) ) { var _minus_result6 = (double)  checked( _minus_left3 - FMajorTickLength); if ( IsFinite( _minus_result6)) r.dLabY = _minus_result6; else throw new System.OverflowException();} else throw new System.OverflowException();
                  }
              break;
          case TRtAxisPosition.Right:
              {
              float _plus_result5 = (float)  checked( FAxLeft + FDistanceAxisLabels);
              if ( IsFinite( _plus_result5)) r.dLabX = _plus_result5; else throw new System.OverflowException();
              }
              r.dLabY = 0;
              if (! FTicksPointToData)
                {
                  var _plus_left5 = (double)  checked( r.dLabX);
                  if ( IsFinite( _plus_left5) ) { var _plus_result6 = (double)  checked( _plus_left5 + FMajorTickLength); if ( IsFinite( _plus_result6)) r.dLabX = _plus_result6; else throw new System.OverflowException();} else throw new System.OverflowException();
                }
              break;
          }
        // FNormalizeConst is data units per pixel. A 0..10 range on 400 pixels gives 0.025. Log
        // axes use decades per pixel, so 1..1000 on 300 pixels gives 0.01. Date axes use the span
        // from DateTimeSpan.
        if (FHasLogScaling )
          {
          {
          var _divide_left = (double)  checked( FLogStop - FLogStart);
          if ( IsFinite( _divide_left) ) { var _divide_result = (double)  checked( _divide_left / FAxLength); if ( IsFinite( _divide_result)) FNormalizeConst = _divide_result; else throw new System.OverflowException();} else throw new System.OverflowException();
          }
          }
        else
          {
          if ( FScaling == TRtAxisScaling.DateTime)
              FNormalizeConst = RtDateTime.Units.RtDateTime.DateTimeSpan((Borland.Delphi.TDateTime) FStart, (Borland.Delphi.TDateTime) FStop) / (float) FAxLength;
          else
            {
            var _minus_left4 = (double)  checked( FStop - FStart);
            if ( IsFinite( _minus_left4) ) { var _divide_result2 = (double)  checked( _minus_left4 / FAxLength); if ( IsFinite( _divide_result2)) FNormalizeConst = _divide_result2; else throw new System.OverflowException();} else throw new System.OverflowException();
            }
          // Without automatic tick parts, RoundEnds may not have set the range exponent for this
          // range, so it is taken from FStop - FStart.
          if ( ! FAutoTickParts)
            {
            FRangeExponent = RtMath.Units.RtMath.Real10thExponent( ((  checked( FStop - FStart ))));
            }
          }
        // Use event to generate the Ticks: it fills the cleared vectors in place of the built-in
        // ticks, with FNormalizeConst already set for NumberToWorld.
        if ( mGetTicks != null)
            mGetTicks(this);
        else if (FHasLogScaling)
            CalculateLogTicks(ref r, this);
        else
          {
          // Builds the built-in ticks for the scaling kind. Log and LogEE use linear ticks here,
          // because FHasLogScaling was false for them.
          switch (FScaling )
            {
            case TRtAxisScaling.Normal:
            case TRtAxisScaling.Log:
            case TRtAxisScaling.LogEE:
                    CalculateLinearTicks(ref r, this);
                break;
            case TRtAxisScaling.Seconds:
                    CalculateSecondsTicks(ref r, this);
                break;
            case TRtAxisScaling.DateTime:
                    CalculateDateTimeTicks(ref r, this);
                break;
            case TRtAxisScaling.Rubrics:
                    CalculateRubricTicks(ref r, this);
                break;
            }
          }
        // The caption is placed after the ticks, since it uses the label extents gathered while
        // building them.
        PlaceCaption(ref r, this);
      }
		
		/// <summary>
		/// Maps a data value to a pixel. The offset is (n - FStart) / FNormalizeConst, or the
		/// decade offset on log axes. Horizontal axes add it to FAxLeft. Vertical axes, or
		/// horizontal ones when twisted, subtract it from FAxLength so larger values go up.
		/// Example: FStart 0, constant 0.025, FAxLeft 50 maps 5 to 250; vertical with FAxTop 20 and
		/// length 400 maps 5 to 220.
		/// </summary>
		public float NumberToWorld( double n )
      {
        double value;
        float result;
        float origin;
        bool r;
        r = Horizontal;
        if ( r)
            origin = FAxLeft;
        else
            origin = FAxTop;
        if (FTwisted) r = ! r;
  
        if (FHasLogScaling)
          {
          // Zero or negative values have no logarithm and are sent to an offset of -100, just
          // before the axis start.
          if ( n > 0)
              {
              var _divide_result0 = (double) checked((Borland.Vcl.Units.Math.Log10(n) - FLogStart) / FNormalizeConst);
              if ( IsFinite( _divide_result0)) value = _divide_result0; else throw new System.OverflowException();
              }
          else
              value = -100;
          }
        else if (FScaling == TRtAxisScaling.DateTime)
            value = RtDateTime.Units.RtDateTime.DateTimeSpan((Borland.Delphi.TDateTime) FStart, (Borland.Delphi.TDateTime) n) / FNormalizeConst;
        else
            {
            var _minus_left = (double)  checked( n - FStart);
            if ( IsFinite( _minus_left) ) { var _divide_result = (double)  checked( _minus_left / FNormalizeConst); if ( IsFinite( _divide_result)) value = _divide_result; else throw new System.OverflowException();} else throw new System.OverflowException();
            }
        // Offsets beyond 100000 pixels are clamped to plus or minus 100000, with the sign
        // following the drawing direction, so extreme values still give finite float coordinates.
        if ( value > -100000 && value < 100000)
          {
            if ( r)
                {
                float _cast_left = (float) value;
                if ( IsFinite( _cast_left)) result = _cast_left; else throw new System.OverflowException();
                }
            else
                {
                var _minus_left2 = (double)  checked( FAxLength - value);
                if ( IsFinite( _minus_left2) ) { float _cast_result = (float) _minus_left2; if ( IsFinite( _cast_result)) result = _cast_result; else throw new System.OverflowException();} else throw new System.OverflowException();
                }
          }
        else
          if ( r)
            {
            if ( value < 0)
                result = -100000;
            else
                result = 100000;
            }
          else
            {
            if ( value < 0)
              result = 100000;
            else
              result = -100000;
            }
        {
        var _plus_left = (float)  checked( result);
        if ( IsFinite( _plus_left) ) { var _plus_result = (float)  checked( _plus_left + origin); if ( IsFinite( _plus_result)) result = _plus_result; else throw new System.OverflowException();} else throw new System.OverflowException();
        }
        return result;
      }
		
		/// <summary>
		/// The inverse of NumberToWorld. The origin FAxLeft or FAxTop is chosen by Horizontal alone
		/// and subtracted; the twisted direction flag then decides whether the offset is used
		/// directly or measured from FAxLength. Example: 250 with FAxLeft 50 and constant 0.025
		/// gives 200 * 0.025 + 0 = 5.
		/// </summary>
		public double WorldToNumber(float n )
      {
        double result;
        bool r;
        r = Horizontal;
        if (FTwisted) r = ! r;
        if (Horizontal)
          {
          var _minus_left = (float)  checked( n - FAxLeft);
          if ( IsFinite( _minus_left) ) { float _cast_result = (float) _minus_left; if ( IsFinite( _cast_result)) n = _cast_result; else throw new System.OverflowException();} else throw new System.OverflowException();
          }
          else
              {
              var _minus_left2 = (float)  checked( n - FAxTop);
              if ( IsFinite( _minus_left2) ) { float _cast_result2 = (float) _minus_left2; if ( IsFinite( _cast_result2)) n = _cast_result2; else throw new System.OverflowException();} else throw new System.OverflowException();
              }
        if (FHasLogScaling)
          {
          // On log axes the pixel offset is turned into decades and raised back to a value with
          // Exp10.
          if (r)
              {
              var _multiply_left = (double)  checked( n * FNormalizeConst);
              if ( IsFinite( _multiply_left) ) { var _plus_result = (double)  checked( _multiply_left + FLogStart); if ( IsFinite( _plus_result)) result = RtMath.Units.RtMath.Exp10( _plus_result); else throw new System.OverflowException();} else throw new System.OverflowException();
              }
          else
              {
              var _minus_left2 = (double)  checked( FAxLength - n);
              if ( IsFinite( _minus_left2) ) { var _multiply_result = (double)  checked( _minus_left2 * FNormalizeConst); if ( IsFinite( _multiply_result)) { var _plus_result2 = (double)  checked( _multiply_result + FLogStart); if ( IsFinite( _plus_result2)) result = RtMath.Units.RtMath.Exp10( _plus_result2); else throw new System.OverflowException(); } else throw new System.OverflowException(); } else throw new System.OverflowException();
              }
          }
        else
          if (r)
              {
              var _multiply_left3 = (double)  checked( n * FNormalizeConst);
              if ( IsFinite( _multiply_left3) ) { var _plus_result3 = (double)  checked( _multiply_left3 + FStart); if ( IsFinite( _plus_result3)) result = _plus_result3; else throw new System.OverflowException();} else throw new System.OverflowException();
              }
          else
              {
              var _minus_left3 = (double)  checked( FAxLength - n);
              if ( IsFinite( _minus_left3) ) { var _multiply_result2 = (double)  checked( _minus_left3 * FNormalizeConst); if ( IsFinite( _multiply_result2)) { var _plus_result4 = (double)  checked( _multiply_result2 + FStart); if ( IsFinite( _plus_result4)) result = _plus_result4; else throw new System.OverflowException(); } else throw new System.OverflowException(); } else throw new System.OverflowException();
              }
        return result;
      }

		/// <summary>
		/// Snaps one end up or down to the major step when Major is true, else to the minor step,
		/// using the rounding helper for the scaling. Log axes pass the major part as well, so
		/// minor rounding still follows the major layout. The result stays 0 for a scaling not
		/// listed in the switch.
		/// </summary>
		public double RoundEnd( double Value, bool Up, bool Major )
      {
        double result; 
        result = 0;
        if ( FHasLogScaling)
          {
          if (Up)
            {
              if (Major)
                  result = RtMath.Units.RtMath.RoundLogUp( Value, FMajorTickPart, FMajorTickPart);
              else
                  result = RtMath.Units.RtMath.RoundLogUp( Value, FMajorTickPart, FTickPart);
            }
          else
            {
            if (Major)
                result = RtMath.Units.RtMath.RoundLogDown( Value, FMajorTickPart, FMajorTickPart);
            else
                result = RtMath.Units.RtMath.RoundLogDown( Value, FMajorTickPart, FTickPart);
            }
          }
        else
            switch (Scaling)
                {
                case TRtAxisScaling.Normal:
                case TRtAxisScaling.Log:
                case TRtAxisScaling.LogEE:
                case TRtAxisScaling.Rubrics:
                    if (Up)
                        if (Major)
                            result = RtMath.Units.RtMath.RoundUp( Value, FMajorTickPart, FRangeExponent);
                        else
                            result = RtMath.Units.RtMath.RoundUp( Value, FTickPart, FRangeExponent);
                    else
                        if (Major)
                            result = RtMath.Units.RtMath.RoundDown( Value, FMajorTickPart, FRangeExponent);
                        else
                            result = RtMath.Units.RtMath.RoundDown( Value, FTickPart, FRangeExponent);
                    break;
                case TRtAxisScaling.DateTime:
                    result = DateTimeRound( Value, Up, Major);
                    break;
                // Seconds rounding uses the exponent chosen by GetSecParameters, so it is valid
                // only after RoundEnds has computed it.
                case TRtAxisScaling.Seconds:
                    if (Major)
                        result = SecondsRound( Value, FMajorTickPart, FSecParameters.Exponent, Up);
                    else
                        result = SecondsRound( Value, FTickPart, FSecParameters.Exponent, Up);
                    break;
                }
        return result;
      }
 		/// <summary>
 		/// Empties the saved zoom starts and stops and resets the zoom index to 0, dropping the
 		/// zoom history.
 		/// </summary>
 		public void  ZoomClearBuffer( )
      {
        FLastZoomStart.Clear( true);
        FLastZoomStop.Clear( true);
        FZoomIdx = 0;
      }
	}
}
