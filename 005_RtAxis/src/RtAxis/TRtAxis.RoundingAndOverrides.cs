/*
 * Keeps the axis font in step with its parent, snaps date-time and seconds-based axis values to
 * tick boundaries, maps values onto a 0..10000 scroll scale and rescales series data at design
 * time, alongside the VCL overrides of the control. DateTimeRound and SecondsRound read the tick
 * settings in FDtParameters and FSecParameters. The scroll helpers share FStart, FStop,
 * FHasLogScaling and the zoom history lists FLastZoomStart and FLastZoomStop. When the parent is a
 * TRtGraph2D, mouse, click and visibility events are passed on to it and changes are reported
 * through its Modified; otherwise the axis paints and refreshes itself. Several setters push an
 * undo entry onto FUndoStack before the stored value changes.
 */
namespace RtAxis
{
using Borland.Delphi;
public partial class TRtAxis : Borland.Vcl.TGraphicControl
{
    /// <summary>
    /// Copies the parent control's font only while ParentFont is on and a parent exists; with no
    /// parent the current font stays as it is.
    /// </summary>
    internal void ParentFontChanged(object Sender)
    {
        if ((ParentFont) && (object)base.Parent != null)
        {
            {
                // FSetting is true only for the duration of the Assign below and is reset right
                // after it.
                FSetting = true;
                Borland.Vcl.TFont VarSource = ((Borland.Vcl.TControl)base.Parent).Font;
                Font.Assign(VarSource);
                FSetting = false;
            }
        }
    }
    /// <summary>
    /// Runs the inherited handling first, then calls Modified on a TRtGraph2D parent so the graph
    /// learns that the axis was shown or hidden; any other kind of parent gets no notice.
    /// </summary>
    [Borland.Delphi.MessageMethodAttribute(45067)]
    public virtual void CMVisibleChanged (ref Borland.Vcl.TMessage Message)
    {
        base.CMVisibleChanged(ref Message);
        if ((object)base.Parent is RtGraph2D.TRtGraph2D)
        {
            ((base.Parent as RtGraph2D.TRtGraph2D) as RtGraph2D.TRtGraph2D).Modified();
        }
    }
    /// <summary>
    /// The undo entry is pushed before the new value is copied in, so it is taken from Font as it
    /// stands before the change. The value is copied with Assign into FExtraExponentRec.Font, the
    /// instance GetFont returns, rather than replacing that instance.
    /// </summary>
    internal void SetFont(RtRichLabel.TRtFont Value)
    {
        Font.PushToUndoStack(FUndoStack, RtLocalize.Units.RtLocalize.sAxisFont);
        FExtraExponentRec.Font.Assign(Value);
    }
    /// <summary>
    /// Returns the stored instance from FExtraExponentRec itself, so changes made to the returned
    /// object act on the axis font directly.
    /// </summary>
    internal RtRichLabel.TRtFont GetFont()
    {
        RtRichLabel.TRtFont Result = default(RtRichLabel.TRtFont);
        Result = FExtraExponentRec.Font;
        return Result;
    }
    /// <summary>
    /// The font is written to the stream only when it is not inherited, so an axis following its
    /// parent's font stores nothing for it.
    /// </summary>
    internal bool GetStoreFont()
    {
        bool Result = default(bool);
        Result = !ParentFont;
        return Result;
    }
    /// <summary>
    /// Moves a TDateTime held as a double onto a tick boundary, upward when Up is set and downward
    /// otherwise. First every unit finer than FDtParameters.MinorRgn is cleared or carried. Then
    /// the result is snapped to a multiple of the tick step, or, for Major with month/day or
    /// year/month regions, to the start of the month or year.
    /// </summary>
    internal double DateTimeRound(double Value, bool Up, bool Major)
    {
        double Result = default(double);
        Borland.Delphi.TDateTime DateValue = (Borland.Delphi.TDateTime)Value;
        ushort Year = 0, Month = 0, Day = 0, Hour = 0, Minute = 0, Second = 0, MilliSecond = 0;
        // Clamping to MinDateTime..MaxDateTime keeps DecodeDateTime and the Inc calls within the
        // calendar range they accept.
        if (DateValue < Borland.Vcl.Units.SysUtils.MinDateTime()) 
        {DateValue = Borland.Vcl.Units.SysUtils.MinDateTime();}
        if (DateValue > Borland.Vcl.Units.SysUtils.MaxDateTime()) 
        {DateValue = Borland.Vcl.Units.SysUtils.MaxDateTime();}
        Borland.Vcl.Units.DateUtils.DecodeDateTime(DateValue, out Year, out Month, out Day, out Hour, out Minute, out Second, out MilliSecond);
        // Each of the following blocks clears one unit when MinorRgn sorts before that unit in
        // TRtDtRegion, so the cascade treats lower ordinals as coarser units. Rounding up carries
        // to the next unit: at 10:14:30.250 with MinorRgn Hour, adding 750 ms gives 10:14:31,
        // adding 29 s gives 10:15:00 and adding 45 min gives 11:00:00. Rounding down ends at
        // 10:00:00.
        if (FDtParameters.MinorRgn < TRtDtRegion.MilliSecond && MilliSecond > 0)
        {
            if (Up)
            {
                DateValue = RtDateTime.Units.RtDateTime.MyIncMilliSeconds(DateValue, 1000 - MilliSecond);
            }
            else
            {
                DateValue = RtDateTime.Units.RtDateTime.MyIncMilliSeconds(DateValue, -MilliSecond);
            }
            // Re-decoding after every change is needed because a carry can alter coarser fields,
            // and every later test reads those fields.
            Borland.Vcl.Units.DateUtils.DecodeDateTime(DateValue, out Year, out Month, out Day, out Hour, out Minute, out Second, out MilliSecond);
        }
        if (FDtParameters.MinorRgn < TRtDtRegion.Second && Second > 0)
        {
            if (Up)
            {
                DateValue = RtDateTime.Units.RtDateTime.MyIncSeconds(DateValue, 60 - Second);
            }
            else
            {
                DateValue = RtDateTime.Units.RtDateTime.MyIncSeconds(DateValue, -Second);
            }
            Borland.Vcl.Units.DateUtils.DecodeDateTime(DateValue, out Year, out Month, out Day, out Hour, out Minute, out Second, out MilliSecond);
        }
        if (FDtParameters.MinorRgn < TRtDtRegion.Minute && Minute > 0)
        {
            if (Up)
            {
                DateValue = RtDateTime.Units.RtDateTime.MyIncMinutes(DateValue, 60 - Minute);
            }
            else
            {
                DateValue = RtDateTime.Units.RtDateTime.MyIncMinutes(DateValue, -Minute);
            }
            Borland.Vcl.Units.DateUtils.DecodeDateTime(DateValue, out Year, out Month, out Day, out Hour, out Minute, out Second, out MilliSecond);
        }
        if (FDtParameters.MinorRgn < TRtDtRegion.Hour && Hour > 0)
        {
            if (Up)
            {
                DateValue = RtDateTime.Units.RtDateTime.MyIncHours(DateValue, 24 - Hour);
            }
            else
            {
                DateValue = RtDateTime.Units.RtDateTime.MyIncHours(DateValue, -Hour);
            }
            Borland.Vcl.Units.DateUtils.DecodeDateTime(DateValue, out Year, out Month, out Day, out Hour, out Minute, out Second, out MilliSecond);
        }
        // Day and Month are 1-based, so they count as set only above 1. Rounding up moves to day 1
        // of the next month: day 20 of a 30-day month adds 11, while rounding down adds -19.
        if (FDtParameters.MinorRgn < TRtDtRegion.Day && Day > 1)
        {
            if (Up)
            {
                DateValue = Borland.Vcl.Units.DateUtils.IncDay(DateValue, Borland.Vcl.Units.DateUtils.DaysInMonth(DateValue) - Day + 1);
            }
            else
            {
                DateValue = Borland.Vcl.Units.DateUtils.IncDay(DateValue, -Day + 1);
            }
            Borland.Vcl.Units.DateUtils.DecodeDateTime(DateValue, out Year, out Month, out Day, out Hour, out Minute, out Second, out MilliSecond);
        }
        // Month 5 rounded up adds 8 and lands on month 1 of the next year; rounded down it adds
        // -4.
        if (FDtParameters.MinorRgn < TRtDtRegion.Month && Month > 1)
        {
            if (Up)
            {
                DateValue = Borland.Vcl.Units.SysUtils.IncMonth(DateValue, 12 - Month + 1);
            }
            else
            {
                DateValue = Borland.Vcl.Units.SysUtils.IncMonth(DateValue, -Month + 1);
            }
            Borland.Vcl.Units.DateUtils.DecodeDateTime(DateValue, out Year, out Month, out Day, out Hour, out Minute, out Second, out MilliSecond);
        }
        // For major ticks of months over daily minor ticks, or of years over monthly minor ticks,
        // the value goes to the first day of the month or the first month of the year instead of
        // to a multiple of a step. Day and Month are current here because every earlier change
        // re-decoded them.
        if (Major && FDtParameters.MajorRgn == TRtDtRegion.Month && FDtParameters.MinorRgn == TRtDtRegion.Day)
        {
            if (Day > 1)
            {
                if (Up)
                {
                    DateValue = Borland.Vcl.Units.DateUtils.IncDay(DateValue, Borland.Vcl.Units.DateUtils.DaysInMonth(DateValue) - Day + 1);
                }
                else
                {
                    DateValue = Borland.Vcl.Units.DateUtils.IncDay(DateValue, -Day + 1);
                }
            }
        }
        else if (Major && FDtParameters.MajorRgn == TRtDtRegion.Year && FDtParameters.MinorRgn == TRtDtRegion.Month)
        {
            if (Month > 1)
            {
                if (Up)
                {
                    DateValue = Borland.Vcl.Units.SysUtils.IncMonth(DateValue, 12 - Month + 1);
                }
                else
                {
                    DateValue = Borland.Vcl.Units.SysUtils.IncMonth(DateValue, -Month + 1);
                }
            }
        }
        else
        {
            // Major ticks use MajorMod as the step and minor ticks use Increment. A step of 1 or
            // less needs no snapping, since the cascade already left the value on a whole MinorRgn
            // unit.
            int Step = default;
            if (Major)
            {
                Step = FDtParameters.MajorMod;
            }
            else
            {
                Step = FDtParameters.Increment;
            }
            if (Step > 1)
            {
                if (Up)
                {
                    switch (FDtParameters.MinorRgn)
                    {
                        case TRtDtRegion.Year:
                            // The 9999 - Step bound keeps the IncYear result within the last year
                            // TDateTime can hold; otherwise the year is left as it is.
                            if (Year < 9999 - Step)
                            {
                            DateValue = Borland.Vcl.Units.DateUtils.IncYear(DateValue, DistanceToMultiple(Step, Year));
                            }
                            break;
                        case TRtDtRegion.Month:
                            // Month - 1 and Day - 1 make multiples count from January and from day
                            // 1, while Year, Hour, Minute and MilliSecond are passed to
                            // DistanceToMultiple as they are.
                            DateValue = Borland.Vcl.Units.SysUtils.IncMonth(DateValue, DistanceToMultiple(Step, Month - 1));
                            break;
                        case TRtDtRegion.Day:
                            // A seven-day step snaps to weeks instead of to day-of-month
                            // multiples. SysUtils.DayOfWeek returns 1 for Sunday, so WeekDay is 0
                            // on a Sunday and the value moves forward 7 - WeekDay days, or back
                            // WeekDay days, to a Sunday. A Wednesday gives WeekDay 3, so rounding
                            // up adds 4 and rounding down adds -3.
                            if (Step == 7)
                            {
                                int WeekDay = default;
                                WeekDay = Borland.Vcl.Units.SysUtils.DayOfWeek(DateValue) - 1;
                                if (WeekDay > 0)
                                {
                                DateValue = Borland.Vcl.Units.DateUtils.IncDay(DateValue, 7 - WeekDay);
                                }
                            }
                            else
                            {
                                DateValue = Borland.Vcl.Units.DateUtils.IncDay(DateValue, DistanceToMultiple(Step, Day - 1));
                            }
                            break;
                        // Hours align within the day, minutes within the hour and milliseconds
                        // within the second, because their raw decoded fields are used.
                        case TRtDtRegion.Hour:
                            DateValue = RtDateTime.Units.RtDateTime.MyIncHours(DateValue, DistanceToMultiple(Step, Hour));
                            break;
                        case TRtDtRegion.Minute:
                            DateValue = RtDateTime.Units.RtDateTime.MyIncMinutes(DateValue, DistanceToMultiple(Step, Minute));
                            break;
                        case TRtDtRegion.Second:
                            {
                                // Seconds are counted from the start of the year, so steps that do
                                // not divide 60 stay in one sequence across minutes. With Step 15
                                // and second-of-year 100 the remainder is 10, so rounding up adds
                                // 5 and rounding down subtracts 10.
                                int SecondOfYear = default;
                                int Remainder = default;
                                SecondOfYear = (int)Borland.Vcl.Units.DateUtils.SecondOfTheYear(DateValue);
                                Remainder = SecondOfYear % Step;
                                if (Remainder > 0)
                                {
                                DateValue = RtDateTime.Units.RtDateTime.MyIncSeconds(DateValue, Step - Remainder);
                                }
                                break;
                            }
                        case TRtDtRegion.MilliSecond:
                            DateValue = RtDateTime.Units.RtDateTime.MyIncMilliSeconds(DateValue, DistanceToMultiple(Step, MilliSecond));
                            break;
                    }
                }
                else
                {
                    switch (FDtParameters.MinorRgn)
                    {
                        case TRtDtRegion.Year:
                            // Rounding down removes Year mod Step, so a year ending in 7 with Step
                            // 5 goes back 2 years; years not above Step are left alone.
                            if (Year > Step)
                            {
                            DateValue = Borland.Vcl.Units.DateUtils.IncYear(DateValue, -(Year % Step));
                            }
                            break;
                        case TRtDtRegion.Month:
                            // Month 8 with Step 3 gives (8 - 1) mod 3 = 1, so the value moves back
                            // to month 7.
                            DateValue = Borland.Vcl.Units.SysUtils.IncMonth(DateValue, -((Month - 1) % Step));
                            break;
                        case TRtDtRegion.Day:
                            if (Step == 7)
                            {
                                int WeekDay = default;
                                WeekDay = Borland.Vcl.Units.SysUtils.DayOfWeek(DateValue) - 1;
                                if (WeekDay > 0)
                                {
                                DateValue = Borland.Vcl.Units.DateUtils.IncDay(DateValue, -WeekDay);
                                }
                            }
                            else
                            {
                                DateValue = Borland.Vcl.Units.DateUtils.IncDay(DateValue, -((Day - 1) % Step));
                            }
                            break;
                        case TRtDtRegion.Hour:
                            // Hour 14 with Step 6 moves back 14 mod 6 = 2 hours, to 12.
                            DateValue = RtDateTime.Units.RtDateTime.MyIncHours(DateValue, -(Hour % Step));
                            break;
                        case TRtDtRegion.Minute:
                            DateValue = RtDateTime.Units.RtDateTime.MyIncMinutes(DateValue, -(Minute % Step));
                            break;
                        case TRtDtRegion.Second:
                            {
                                int SecondOfYear = default;
                                int Remainder = default;
                                SecondOfYear = (int)Borland.Vcl.Units.DateUtils.SecondOfTheYear(DateValue);
                                Remainder = SecondOfYear % Step;
                                if (Remainder > 0)
                                {
                                DateValue = RtDateTime.Units.RtDateTime.MyIncSeconds(DateValue, -Remainder);
                                }
                                break;
                            }
                        case TRtDtRegion.MilliSecond:
                            DateValue = RtDateTime.Units.RtDateTime.MyIncMilliSeconds(DateValue, -(MilliSecond % Step));
                            break;
                    }
                }
            }
        }
        Result = (double)DateValue;
        return Result;
    }
    /// <summary>
    /// Rounds a span given in seconds to the tick grid of the unit in FSecParameters.Rgn. It
    /// converts the span to minutes, hours or days, rounds there with RtMath.RoundUp or RoundDown
    /// using Divisor and Exponent, then converts back to seconds. 5400 s with Rgn Hour becomes 1.5;
    /// if the rounding yields 2, the result is 7200 s. A region other than these four leaves both
    /// Scaled and Seconds at 0, so the result is 0.
    /// </summary>
    internal double SecondsRound(double Value, double Divisor, int Exponent, bool Up)
    {
        double Result = default(double);
        double Scaled = 0;
        double Seconds = 0;
        switch (FSecParameters.Rgn)
        {
            case TRtDtRegion.Minute:
                {
                    double checkedValue = default;
                    // Each conversion goes through IsFinite and throws OverflowException when the
                    // product fails that check; the factors are 1/60, 1/3600 and 1/86400.
                    Scaled = IsFinite(checkedValue = Value * 0.016666666666666666) ? checkedValue : throw new System.OverflowException();
                    break;
                }
            case TRtDtRegion.Hour:
                {
                    double checkedValue = default;
                    Scaled = IsFinite(checkedValue = Value * 0.0002777777777777778) ? checkedValue : throw new System.OverflowException();
                    break;
                }
            case TRtDtRegion.Day:
                {
                    double checkedValue = default;
                    Scaled = IsFinite(checkedValue = Value * 1.1574074074074073E-05) ? checkedValue : throw new System.OverflowException();
                    break;
                }
            case TRtDtRegion.Second:
                Scaled = Value;
                break;
        }
        if (Up)
        {
            Scaled = RtMath.Units.RtMath.RoundUp(Scaled, Divisor, Exponent);
        }
        else
        {
            Scaled = RtMath.Units.RtMath.RoundDown(Scaled, Divisor, Exponent);
        }
        // Multiplies back by 86400, 3600 or 60, matching the region used for the forward
        // conversion, so the result is again in seconds.
        switch (FSecParameters.Rgn)
        {
            case TRtDtRegion.Day:
                {
                    double checkedValue = default;
                    Seconds = IsFinite(checkedValue = Scaled * 86400d) ? checkedValue : throw new System.OverflowException();
                    break;
                }
            case TRtDtRegion.Hour:
                {
                    double checkedValue = default;
                    Seconds = IsFinite(checkedValue = Scaled * 3600d) ? checkedValue : throw new System.OverflowException();
                    break;
                }
            case TRtDtRegion.Minute:
                {
                    double checkedValue = default;
                    Seconds = IsFinite(checkedValue = Scaled * 60d) ? checkedValue : throw new System.OverflowException();
                    break;
                }
            case TRtDtRegion.Second:
                Seconds = Scaled;
                break;
        }
        Result = Seconds;
        return Result;
    }
    /// <summary>
    /// When zoom history exists, the scroll extent starts at FLastZoomStart[0] rather than at the
    /// current FStart, so scrolling covers that recorded range while the axis shows a zoomed part
    /// of it.
    /// </summary>
    internal double GetScrollStart()
    {
        double Result = default(double);
        if (FLastZoomStart.Count > 0)
        {
            Result = FLastZoomStart[0];
        }
        else
        {
            Result = FStart;
        }
        return Result;
    }
    /// <summary>
    /// Same rule as GetScrollStart, using FLastZoomStop and FStop.
    /// </summary>
    internal double GetScrollStop()
    {
        double Result = default(double);
        if (FLastZoomStop.Count > 0)
        {
            Result = FLastZoomStop[0];
        }
        else
        {
            Result = FStop;
        }
        return Result;
    }
    /// <summary>
    /// Gives the share of the scroll extent covered by dStart..dStop, in units of 1/10000, clamped
    /// to 0..10000. With linear scaling, an extent of 0..100 and a part of 20..45 give 2500. With
    /// log scaling, 1..1000 spans three decades and 10..100 spans one, giving 3333.
    /// </summary>
    internal int ScrollRangeSize(double dStart, double dStop)
    {
        int Result = default(int);
        double FullRange = default;
        double PartRange = default;
        if (FHasLogScaling)
        {
            {
                double checkedValue = default;
                FullRange = IsFinite(checkedValue = Borland.Vcl.Units.Math.Log10(ScrollStop) - Borland.Vcl.Units.Math.Log10(ScrollStart)) ? checkedValue : throw new System.OverflowException();
            }
            {
                double checkedValue = default;
                PartRange = IsFinite(checkedValue = Borland.Vcl.Units.Math.Log10(dStop) - Borland.Vcl.Units.Math.Log10(dStart)) ? checkedValue : throw new System.OverflowException();
            }
            // A zero or negative scroll extent falls back to the current FStart..FStop. If that is
            // also empty, the division below yields infinity or NaN and the checked conversion
            // throws OverflowException.
            if (FullRange <= 0)
            {
                {
                    double checkedValue = default;
                    FullRange = IsFinite(checkedValue = Borland.Vcl.Units.Math.Log10(FStop) - Borland.Vcl.Units.Math.Log10(FStart)) ? checkedValue : throw new System.OverflowException();
                }
            }
        }
        else
        {
            {
                double checkedValue = default;
                FullRange = IsFinite(checkedValue = ScrollStop - ScrollStart) ? checkedValue : throw new System.OverflowException();
            }
            {
                double checkedValue = default;
                PartRange = IsFinite(checkedValue = dStop - dStart) ? checkedValue : throw new System.OverflowException();
            }
            if (FullRange <= 0)
            {
                {
                    double checkedValue = default;
                    FullRange = IsFinite(checkedValue = FStop - FStart) ? checkedValue : throw new System.OverflowException();
                }
            }
        }
        // System.Math.Round rounds exact halves to the even integer, and the checked cast throws
        // OverflowException when the quotient does not fit a long.
        Result = (int) checked((long) System.Math.Round(PartRange * 10000d / FullRange));
        if (Result > 10000)
        {
            Result = 10000;
        }
        if (Result < 0)
        {
            Result = 0;
        }
        return Result;
    }
    /// <summary>
    /// Maps Value to its offset from ScrollStart on the same 0..10000 scale as ScrollRangeSize,
    /// with the same fallback extent, but without clamping. Values outside the extent give negative
    /// results or results above 10000. Linear 0..100 puts 30 at 3000; log 1..1000 puts 10 at 3333.
    /// </summary>
    internal int ScrollPosition(double Value)
    {
        int Result = default(int);
        double FullRange = default;
        if (FHasLogScaling)
        {
            {
                double checkedValue = default;
                FullRange = IsFinite(checkedValue = Borland.Vcl.Units.Math.Log10(ScrollStop) - Borland.Vcl.Units.Math.Log10(ScrollStart)) ? checkedValue : throw new System.OverflowException();
            }
            if (FullRange <= 0)
            {
                {
                    double checkedValue = default;
                    FullRange = IsFinite(checkedValue = Borland.Vcl.Units.Math.Log10(FStop) - Borland.Vcl.Units.Math.Log10(FStart)) ? checkedValue : throw new System.OverflowException();
                }
            }
            Result = (int) checked((long) System.Math.Round((Borland.Vcl.Units.Math.Log10(Value) - Borland.Vcl.Units.Math.Log10(ScrollStart)) * 10000d / FullRange));
        }
        else
        {
            {
                double checkedValue = default;
                FullRange = IsFinite(checkedValue = ScrollStop - ScrollStart) ? checkedValue : throw new System.OverflowException();
            }
            if (FullRange <= 0)
            {
                {
                    double checkedValue = default;
                    FullRange = IsFinite(checkedValue = FStop - FStart) ? checkedValue : throw new System.OverflowException();
                }
            }
            Result = (int) checked((long) System.Math.Round((Value - ScrollStart) * 10000d / FullRange));
        }
        return Result;
    }
    /// <summary>
    /// At design time, maps the data of related series from the old value range
    /// FValuesStart..FValuesStop onto the axis range FStart..FStop. Position vectors are shifted
    /// and scaled as (v - FValuesStart) * Ratio + FStart, while delta, arrow and radius vectors are
    /// only scaled by Ratio. With values 0..10 and range 100..200, Ratio is 10, a value of 3
    /// becomes 130 and a delta of 0.5 becomes 5.
    /// </summary>
    internal void DsgnRescaleSeriesVectors()
    {
        if (FRelatedSeries.Count > 0)
        {
            // An empty or reversed value range is reset to the axis range. That makes Ratio 1 and
            // the mapping an identity, as long as FStart differs from FStop.
            if (FValuesStart >= FValuesStop)
            {
                FValuesStart = FStart;
                FValuesStop = FStop;
            }
            // Source holds vectors to shift and scale, Deltas holds vectors to scale only; both
            // are local lists freed in the finally block.
            Borland.Vcl.TList Source = new Borland.Vcl.TList();
            Borland.Vcl.TList Deltas = new Borland.Vcl.TList();
            ((RtGraph2D.TRtGraph2D)(object)base.Parent).BeginUpdate();
            // The BeginUpdate above and the EndUpdate in the finally block bracket all vector
            // writes; their hard casts require the parent to be a TRtGraph2D.
            try
            {
                // A horizontal axis collects the X data and X deltas of series whose XAxis is this
                // axis. A vertical axis collects the Y data, Y deltas, bubble radii and OHLC high,
                // low and open data of series whose YAxis is this axis.
                if (Horizontal)
                {
                    for (int Index = 0; Index < FRelatedSeries.Count; Index++)
                    {
                        RtSeries.TRtSeries Series = FRelatedSeries[Index] as RtSeries.TRtSeries;
                        if (object.Equals(Series.XAxis, this))
                        {
                            // Only TRtDoubleVector instances with PersistentValues off are
                            // collected. The IndexOf check adds a vector shared by several series
                            // just once, so it is not transformed twice.
                            if ((object)Series.XData is RtVectors.TRtDoubleVector && !(Series.XData as RtVectors.TRtDoubleVector).PersistentValues && Source.IndexOf((object)Series.XData) < 0)
                            {
                                Source.Add(Series.XData);
                            }
                            if (Series is RtSeries.TRtPointWithErrorSeries)
                            {
                                RtSeries.TRtPointWithErrorSeries ErrorSeries = FRelatedSeries[Index] as RtSeries.TRtPointWithErrorSeries;
                                if ((object)ErrorSeries.DeltaXPlus is RtVectors.TRtDoubleVector && !(ErrorSeries.DeltaXPlus as RtVectors.TRtDoubleVector).PersistentValues && Deltas.IndexOf((object)ErrorSeries.DeltaXPlus) < 0)
                                {
                                    Deltas.Add(ErrorSeries.DeltaXPlus);
                                }
                                if ((object)ErrorSeries.DeltaXMinus is RtVectors.TRtDoubleVector && !(ErrorSeries.DeltaXMinus as RtVectors.TRtDoubleVector).PersistentValues && Deltas.IndexOf((object)ErrorSeries.DeltaXMinus) < 0)
                                {
                                    Deltas.Add(ErrorSeries.DeltaXMinus);
                                }
                            }
                            if (Series is RtArrows.TRtArrows)
                            {
                                RtArrows.TRtArrows Arrows = FRelatedSeries[Index] as RtArrows.TRtArrows;
                                if ((object)Arrows.DeltaX is RtVectors.TRtDoubleVector && !(Arrows.DeltaX as RtVectors.TRtDoubleVector).PersistentValues && Deltas.IndexOf((object)Arrows.DeltaX) < 0)
                                {
                                    Deltas.Add(Arrows.DeltaX);
                                }
                            }
                        }
                    }
                }
                else
                {
                    for (int Index = 0; Index < FRelatedSeries.Count; Index++)
                    {
                        RtSeries.TRtSeries Series = FRelatedSeries[Index] as RtSeries.TRtSeries;
                        if (object.Equals(Series.YAxis, this))
                        {
                            if ((object)Series.YData is RtVectors.TRtDoubleVector && !(Series.YData as RtVectors.TRtDoubleVector).PersistentValues && Source.IndexOf((object)Series.YData) < 0)
                            {
                                Source.Add(Series.YData);
                            }
                            if (Series is RtSeries.TRtPointWithErrorSeries)
                            {
                                RtSeries.TRtPointWithErrorSeries ErrorSeries = FRelatedSeries[Index] as RtSeries.TRtPointWithErrorSeries;
                                if ((object)ErrorSeries.DeltaYPlus is RtVectors.TRtDoubleVector && !(ErrorSeries.DeltaYPlus as RtVectors.TRtDoubleVector).PersistentValues && Deltas.IndexOf((object)ErrorSeries.DeltaYPlus) < 0)
                                {
                                    Deltas.Add(ErrorSeries.DeltaYPlus);
                                }
                                if ((object)ErrorSeries.DeltaYMinus is RtVectors.TRtDoubleVector && !(ErrorSeries.DeltaYMinus as RtVectors.TRtDoubleVector).PersistentValues && Deltas.IndexOf((object)ErrorSeries.DeltaYMinus) < 0)
                                {
                                    Deltas.Add(ErrorSeries.DeltaYMinus);
                                }
                            }
                            if (Series is RtArrows.TRtArrows)
                            {
                                RtArrows.TRtArrows Arrows = FRelatedSeries[Index] as RtArrows.TRtArrows;
                                if ((object)Arrows.DeltaY is RtVectors.TRtDoubleVector && !(Arrows.DeltaY as RtVectors.TRtDoubleVector).PersistentValues && Deltas.IndexOf((object)Arrows.DeltaY) < 0)
                                {
                                    Deltas.Add(Arrows.DeltaY);
                                }
                            }
                            // Bubble radii go to Deltas, so they are scaled but not shifted.
                            if (Series is RtBubbles.TRtBubbles)
                            {
                                RtBubbles.TRtBubbles Bubbles = FRelatedSeries[Index] as RtBubbles.TRtBubbles;
                                if ((object)Bubbles.RadiusData is RtVectors.TRtDoubleVector && !(Bubbles.RadiusData as RtVectors.TRtDoubleVector).PersistentValues && Deltas.IndexOf((object)Bubbles.RadiusData) < 0)
                                {
                                    Deltas.Add(Bubbles.RadiusData);
                                }
                            }
                            // OHLC high, low and open data go to Source, so they are shifted as
                            // well as scaled, like the Y data.
                            if (Series is RtOHLC.TRtCustomOHLC)
                            {
                                RtOHLC.TRtCustomOHLC Ohlc = FRelatedSeries[Index] as RtOHLC.TRtCustomOHLC;
                                if ((object)Ohlc.HighData is RtVectors.TRtDoubleVector && !(Ohlc.HighData as RtVectors.TRtDoubleVector).PersistentValues && Source.IndexOf((object)Ohlc.HighData) < 0)
                                {
                                    Source.Add(Ohlc.HighData);
                                }
                                if ((object)Ohlc.LowData is RtVectors.TRtDoubleVector && !(Ohlc.LowData as RtVectors.TRtDoubleVector).PersistentValues && Source.IndexOf((object)Ohlc.LowData) < 0)
                                {
                                    Source.Add(Ohlc.LowData);
                                }
                                if ((object)Ohlc.OpenData is RtVectors.TRtDoubleVector && !(Ohlc.OpenData as RtVectors.TRtDoubleVector).PersistentValues && Source.IndexOf((object)Ohlc.OpenData) < 0)
                                {
                                    Source.Add(Ohlc.OpenData);
                                }
                            }
                        }
                    }
                }
                // One checkedValue serves all the IsFinite checks below. A failed check throws
                // OverflowException and leaves the vectors processed so far already changed.
                double checkedValue = default;
                double RangeSize = IsFinite(checkedValue = FStop - FStart) ? checkedValue : throw new System.OverflowException();
                double ValuesSize = IsFinite(checkedValue = FValuesStop - FValuesStart) ? checkedValue : throw new System.OverflowException();
                double Ratio = IsFinite(checkedValue = RangeSize / ValuesSize) ? checkedValue : throw new System.OverflowException();
                for (int Index = 0; Index < Source.Count; Index++)
                {
                    RtVectors.TRtDoubleVector Vector = Source[Index] as RtVectors.TRtDoubleVector;
                    for (int Item = 0; Item < Vector.Count; Item++)
                    {
                        Vector[Item] = IsFinite(checkedValue = (Vector[Item] - FValuesStart) * Ratio + FStart) ? checkedValue : throw new System.OverflowException();
                    }
                }
                for (int Index = 0; Index < Deltas.Count; Index++)
                {
                    RtVectors.TRtDoubleVector Vector = Deltas[Index] as RtVectors.TRtDoubleVector;
                    for (int Item = 0; Item < Vector.Count; Item++)
                    {
                        Vector[Item] = IsFinite(checkedValue = Vector[Item] * Ratio) ? checkedValue : throw new System.OverflowException();
                    }
                }
            }
            finally
            {
                // The lists are freed and EndUpdate is called even when a check above throws.
                Source.Free();
                Deltas.Free();
                ((RtGraph2D.TRtGraph2D)(object)base.Parent).EndUpdate();
            }
        }
    }
    internal int GetCurrentZoomStage()
    {
        int Result = default(int);
        Result = FZoomIdx;
        return Result;
    }
    /// <summary>
    /// The number of stored zoom starts, the same count that GetCanZoomBack tests against zero.
    /// </summary>
    internal int GetZoomBufferSize()
    {
        int Result = default(int);
        Result = FLastZoomStart.Count;
        return Result;
    }
    /// <summary>
    /// Zooming back is possible only while FLastZoomStart holds entries.
    /// </summary>
    internal bool GetCanZoomBack()
    {
        bool Result = default(bool);
        Result = (FLastZoomStart.Count > 0);
        return Result;
    }
    /// <summary>
    /// Only a real change records undo and calls Modified. The undo entry names the MajorGridMode
    /// property and is pushed before the field changes. It is skipped when no undo stack is
    /// assigned.
    /// </summary>
    internal void SetMajorGridMode(TRtMajorGridMode Value)
    {
        if (FMajorGridMode != Value)
        {
            if ((object)FUndoStack != null)
            {
            FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sMajorGridMode, "MajorGridMode");
            }
            FMajorGridMode = Value;
            Modified();
        }
    }
    /// <summary>
    /// Only switching AutoSize on calls Modified; switching it off just stores the flag.
    /// </summary>
    protected internal override void SetAutoSize(bool Value)
    {
        if (FAutoSize != Value)
        {
            FAutoSize = Value;
            if (FAutoSize)
            {
                Modified();
            }
        }
    }
    /// <summary>
    /// The graph receives the event first, with coordinates moved from the axis's client space to
    /// the graph's by adding Left and Top; an axis at Left 40 reports X 5 as 45. The inherited
    /// handler runs afterwards.
    /// </summary>
    protected internal override void MouseMove(Borland.Vcl.TShiftState Shift, int X, int Y)
    {
        if ((object)base.Parent is RtGraph2D.TRtGraph2D)
        {
            (((object)base.Parent as RtGraph2D.TRtGraph2D) as RtGraph2D.TRtGraph2D).MouseMove(Shift, X + base.Left, Y + base.Top);
        }
        base.MouseMove(Shift, X, Y);
    }
    /// <summary>
    /// Same forwarding and offset as MouseMove, before the inherited handler.
    /// </summary>
    protected internal override void MouseDown(Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y)
    {
        if ((object)base.Parent is RtGraph2D.TRtGraph2D)
        {
            (((object)base.Parent as RtGraph2D.TRtGraph2D) as RtGraph2D.TRtGraph2D).MouseDown(Button, Shift, X + base.Left, Y + base.Top);
        }
        base.MouseDown(Button, Shift, X, Y);
    }
    /// <summary>
    /// Same forwarding and offset as MouseMove, before the inherited handler.
    /// </summary>
    protected internal override void MouseUp(Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y)
    {
        if ((object)base.Parent is RtGraph2D.TRtGraph2D)
        {
            (((object)base.Parent as RtGraph2D.TRtGraph2D) as RtGraph2D.TRtGraph2D).MouseUp(Button, Shift, X + base.Left, Y + base.Top);
        }
        base.MouseUp(Button, Shift, X, Y);
    }
    /// <summary>
    /// Reacts to three kinds of removal: the bound data source, a related series and the undo
    /// stack.
    /// </summary>
    protected internal override void Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation)
    {
        base.Notification(AComponent, Operation);
        // When the data source goes away, FDBData is cleared and the link is detached from it.
        if (Operation == Borland.Vcl.TOperation.opRemove && (object)FDataLink != null && object.Equals(AComponent, DataSource))
        {
            FDBData = false;
            FDataLink.DataSource = (Borland.Vcl.TDataSource)null;
        }
        // A removed series leaves FRelatedSeries and RangeModified runs, except while this axis is
        // itself being destroyed.
        if (object.Equals(Operation, Borland.Vcl.TOperation.opRemove) && (Borland.Vcl.TComponentHelper.get_ComponentState(this) & Borland.Vcl.TComponentState.csDestroying) == 0 && FRelatedSeries.IndexOf((object)AComponent) >= 0)
        {
            {
                FRelatedSeries.Remove((object)AComponent);
                RangeModified();
            }
        }
        if (object.Equals(Operation, Borland.Vcl.TOperation.opRemove) && object.Equals(AComponent, this.FUndoStack))
        {
            // Cleared through the UndoStack property rather than the field, so its setter runs as
            // well.
            UndoStack = (RtUndoStack.TRtUndoStack)null;
        }
    }
    /// <summary>
    /// When an axis is dropped onto a TRtGraph2D at design time, outside loading and while the
    /// graph is not in DoingPrimary, it picks its side from where it was placed. It then stretches
    /// over the graph, recalculates and takes the graph's undo stack if it has none.
    /// </summary>
    protected internal override void SetParent(Borland.Vcl.TWinControl AParent)
    {
        base.SetParent(AParent);
        if ((object)AParent != null)
        {
            if ((object)base.Parent is RtGraph2D.TRtGraph2D)
            {
                if ((Borland.Vcl.TComponentHelper.get_ComponentState(this) & Borland.Vcl.TComponentState.csDesigning) != 0 && (Borland.Vcl.TComponentHelper.get_ComponentState(this) & Borland.Vcl.TComponentState.csLoading) == 0 && !(base.Parent as RtGraph2D.TRtGraph2D).DoingPrimary)
                {
                    {
                        int VarLeft = default;
                        int VarTop = default;
                        double Ratio = default, checkedValue = default;
                        VarLeft = base.Left;
                        VarTop = base.Top;
                        // The two tests compare Top with the parent's diagonals. With a 400 x 200
                        // parent Ratio is 0.5: Left 20, Top 150 gives 10 < 150 and 190 >= 150, so
                        // Left. Left 200, Top 180 is below both diagonals, so Bottom. Left 390,
                        // Top 100 is below only the rising diagonal, so Right. A point above both
                        // diagonals gives Top.
                        Ratio = IsFinite(checkedValue = (double)((Borland.Vcl.TControl)base.Parent).Height / (double)((Borland.Vcl.TControl)base.Parent).Width) ? checkedValue : throw new System.OverflowException();
                        if ((IsFinite(checkedValue = VarLeft * Ratio) ? checkedValue : throw new System.OverflowException()) < VarTop)
                        {
                            if ((IsFinite(checkedValue = (((Borland.Vcl.TControl)base.Parent).Width - VarLeft) * Ratio) ? checkedValue : throw new System.OverflowException()) < VarTop)
                            {
                                FPosition = TRtAxisPosition.Bottom;
                            }
                            else
                            {
                                FPosition = TRtAxisPosition.Left;
                            }
                        }
                        else if ((IsFinite(checkedValue = (((Borland.Vcl.TControl)base.Parent).Width - VarLeft) * Ratio) ? checkedValue : throw new System.OverflowException()) < VarTop)
                        {
                            FPosition = TRtAxisPosition.Right;
                        }
                        else
                        {
                            FPosition = TRtAxisPosition.Top;
                        }
                        // A horizontal axis takes the parent's full width, a vertical one its full
                        // height.
                        if (Horizontal)
                        {
                            base.Width = ((Borland.Vcl.TControl)base.Parent).Width;
                        }
                        else
                        {
                            base.Height = ((Borland.Vcl.TControl)base.Parent).Height;
                        }
                        Calculate();
                        if ((object)FUndoStack == null)
                        {
                        FUndoStack = (((object)base.Parent as RtGraph2D.TRtGraph2D) as RtGraph2D.TRtGraph2D).UndoStack;
                        }
                    }
                }
                (((object)base.Parent as RtGraph2D.TRtGraph2D) as RtGraph2D.TRtGraph2D).Modified();
            }
            else
            {
                // A parent that is not a TRtGraph2D gets no notice; the axis marks itself modified
                // instead, while a graph parent is always told through its Modified.
                Modified();
            }
        }
    }
    /// <summary>
    /// The axis draws itself only when it has no parent or its parent is not a TRtGraph2D; inside a
    /// graph this method paints nothing. A Graphics object is wrapped around the canvas handle for
    /// PaintGr and released in the finally block, even when PaintGr throws.
    /// </summary>
    protected internal override void Paint()
    {
        if ((object)base.Parent == null || !(base.Parent is RtGraph2D.TRtGraph2D))
        {
            System.Drawing.Graphics Gr = default;
            Gr = System.Drawing.Graphics.FromHdc((System.IntPtr)(int)base.Canvas.Handle);
            try
            {
                PaintGr(Gr);
            }
            finally
            {
                object GrObject = Gr;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref GrObject);
                Gr = GrObject as System.Drawing.Graphics;
            }
        }
    }
    protected internal override void Resize()
    {
        // CheckResize runs before the inherited Resize, which fires OnResize, so handlers see its
        // effect.
        CheckResize();
        base.Resize();
    }
    protected internal override void Click()
    {
        // Click and DblClick are raised on the graph first, then through the inherited handler on
        // the axis.
        if ((object)base.Parent is RtGraph2D.TRtGraph2D)
        {
            (((object)base.Parent as RtGraph2D.TRtGraph2D) as RtGraph2D.TRtGraph2D).Click();
        }
        base.Click();
    }
    protected internal override void DblClick()
    {
        if ((object)base.Parent is RtGraph2D.TRtGraph2D)
        {
            (((object)base.Parent as RtGraph2D.TRtGraph2D) as RtGraph2D.TRtGraph2D).DblClick();
        }
        base.DblClick();
    }
    protected internal override void SetName([Borland.Vcl.TComponentName] string Value)
    {
        // At design time, while no caption was set by hand, the caption follows the component
        // name. FCaptionSet is put back to false after the assignment, so this automatic caption
        // does not count as set and later renames keep updating it.
        if ((Borland.Vcl.TComponentHelper.get_ComponentState(this) & Borland.Vcl.TComponentState.csDesigning) != 0 && !FCaptionSet)
        {
            Caption = Value;
            FCaptionSet = false;
        }
        base.SetName(Value);
    }
    protected internal override void VisibleChanging()
    {
        // Pushes an undo entry for the Visible property before the change, only when an undo stack
        // is assigned.
        if ((object)FUndoStack != null)
        {
        FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sAxisVisibe, "Visible");
        }
    }
}
}
