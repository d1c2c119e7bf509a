/*
 * Converts between day-based TDateTime doubles, plain second counts and text. It formats second
 * counts as [d.]hh:mm:ss, scales day values to other units, steps date-times, prints milliseconds
 * for "fff" formats, and builds and parses "d.hh:mm:ss" span strings. Floating results are checked
 * with IsFinite, and NaN or infinity raises OverflowException. The MyInc* methods and DateTimeSpan
 * handle a negative date-time by splitting it into a whole-day part and the absolute fraction as
 * the time of day, working on that positive time, then rebuilding the value as day minus time.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using RtLocalize.Units;
using RtStringFunctions.Units;
using System;
using System.Runtime.InteropServices;
namespace RtDateTime.Units
{
  public sealed class RtDateTime
  {
    /// <summary>
    /// SecondsToString compares members with &gt;=, so their order matters: each range also shows
    /// every smaller unit, e.g. fHours yields hh:mm:ss.
    /// </summary>
    public enum TRtSecondsFormatRange
    {
      fSeconds,
      fMinutes,
      fHours,
      fDays
    }

    /// <summary>
    /// Working state for DoubleFomTimeSpanStr, passed by ref so SplitOffLastTimePart can update it:
    /// dRest is the text still to parse, dS the field just split off, dPos2 a 1-based separator
    /// position.
    /// </summary>
    private struct TimeSpanParseState
    {
      public string dRest;
      public string dS;
      public int dPos2;
    }

    /// <summary>
    /// The integer factors count the smaller unit in one larger one, e.g. 86400 seconds per day and
    /// 10,000,000 ticks per second.
    /// </summary>
    public const byte cMinutesToSeconds = 60;

    public const ushort cHoursToSeconds = 3600;

    public const uint cDaysToSeconds = 86400;

    public const ushort cDaysToMinutes = 1440;

    /// <summary>
    /// A tenth of a millisecond in days (1e-4 / 86400). The MyInc* methods use it as a tolerance,
    /// so a time of day within 0.1 ms of midnight is carried into the next day.
    /// </summary>
    public static readonly double cDateEpsilon;

    public const ushort cTicksToMilliSeconds = 10000;

    public const uint cTicksToSeconds = 10000000;

    public const uint cTicksToMinutes = 600000000;

    public const double cSecondsToMinutes = 0.016666666666666666;

    public const double cSecondsToHours = 0.0002777777777777778;

    public const double cSecondsToDays = 1.1574074074074073E-05;

    static RtDateTime()
    {
      cDateEpsilon = 1.1574074074074074E-09;
    }

    private static bool IsFinite(double x) => !double.IsNaN(x) && !double.IsInfinity(x);

    /// <summary>
    /// Value is in seconds. Example with fDays and 90061.5: 1 day leaves 3661.5 and gives "1."; 1
    /// hour leaves 61.5 and gives "1.01:"; 1 minute leaves 1.5 and gives "1.01:01:"; a seconds
    /// value below 10 gets a leading zero, so the result is "1.01:01:01.5" with the locale decimal
    /// sign.
    /// </summary>
    public static string SecondsToString(double Value, TRtSecondsFormatRange Format)
    {
      double num;
      double num2;
      // For ranges above seconds the value is first rounded to whole milliseconds; the checked
      // cast raises OverflowException on huge inputs.
      if (Format != TRtSecondsFormatRange.fSeconds)
      {
        Value = IsFinite(num2 = (IsFinite(num = checked((long)System.Math.Round(Value * 1000.0))) ? num : throw new OverflowException()) / 1000.0) ? num2 : throw new OverflowException();
      }
      var val = Value;
      int num3;
      int num4;
      int num5;
      var text = "";
      double num8;
      if (Format >= TRtSecondsFormatRange.fDays)
      {
        num5 = (int)Borland.Delphi.Units.System.Int(Value / 86400d);
        val = IsFinite(num8 = val - num5 * 86400) ? num8 : throw new OverflowException();
        if (num5 > 0)
        {
          text = SysUtils.IntToStr(num5) + ".";
        }
      }
      double num9;
      if (Format >= TRtSecondsFormatRange.fHours)
      {
        num4 = (int)Borland.Delphi.Units.System.Int(val / 3600d);
        val = IsFinite(num9 = val - num4 * 3600) ? num9 : throw new OverflowException();
        // Hours and minutes are padded to two digits, and hours are not capped when days are not
        // split off, e.g. 90000 with fHours gives "25:00:00".
        if (num4 < 10)
        {
          text += "0";
        }
        text = text + SysUtils.IntToStr(num4) + ":";
      }
      double num10;
      if (Format >= TRtSecondsFormatRange.fMinutes)
      {
        num3 = (int)Borland.Delphi.Units.System.Int(val / 60d);
        val = IsFinite(num10 = val - num3 * 60) ? num10 : throw new OverflowException();
        if (num3 < 10)
        {
          text += "0";
        }
        text = text + SysUtils.IntToStr(num3) + ":";
      }
      if (val < 9.999999 && text != "")
      {
        text += "0";
      }
      // A remainder of 1e-6 or less prints as "0", so 60 with fMinutes gives "01:00".
      text = ((!(val > 1E-06)) ? (text + "0") : (text + RtStringFunctions.Units.RtStringFunctions.RealToStrDigits(val, 6)));
      return text;
    }

    /// <summary>
    /// Scales days to milliseconds, e.g. 0.5 gives 43,200,000. The Total* methods below scale to
    /// seconds, minutes and hours in the same way.
    /// </summary>
    public static double TotalMilliSeconds(double Value)
    {
      double result;
      double num;
      result = IsFinite(num = Value * 86400.0 * 1000.0) ? num : throw new OverflowException();
      return result;
    }

    public static double TotalSeconds(double Value)
    {
      double result;
      double num;
      result = IsFinite(num = Value * 86400.0) ? num : throw new OverflowException();
      return result;
    }

    public static double TotalMinutes(double Value)
    {
      double result;
      double num;
      result = IsFinite(num = Value * 1440.0) ? num : throw new OverflowException();
      return result;
    }

    public static double TotalHours(double Value)
    {
      double result;
      double num;
      result = IsFinite(num = Value * 24.0) ? num : throw new OverflowException();
      return result;
    }

    /// <summary>
    /// A zero step returns Value, and a non-negative Value goes straight to DateUtils. For a
    /// negative Value, Int is the day and the absolute Frac is the time of day. The time is stepped
    /// on its own, overflow past midnight in either direction moves whole days into the day part,
    /// and the result is day minus time. Example MyIncHours(-2.25, 20): day -2 and time 0.25 step
    /// to 1.0833; carrying 1 day gives day -1 and time 0.0833, so the result is -1.0833.
    /// </summary>
    public static TDateTime MyIncMilliSeconds(TDateTime Value, int MilliSecs)
    {
      TDateTime result;
      double num;
      double num2;
      double num3;
      double num4;
      double num5;
      double num6;
      if (MilliSecs == 0)
      {
        result = Value;
      }
      else if (!((double)Value < 0.0))
      {
        result = DateUtils.IncMilliSecond(Value, MilliSecs);
      }
      else
      {
        num2 = Borland.Delphi.Units.System.Int((double)Value);
        num = Borland.Delphi.Units.System.Frac((double)Value);
        // The Frac of a negative value is negative, and its magnitude is the time of day.
        if (num < 0f)
        {
          num = IsFinite(num6 = 0.0 - num) ? num6 : throw new OverflowException();
        }
        num = (double)DateUtils.IncMilliSecond((TDateTime)num, MilliSecs);
        // Outside [0, 1 - cDateEpsilon) the time has crossed midnight. Floor gives the signed
        // count of days to move, e.g. -0.3 moves -1 day and leaves a time of 0.7.
        if (num < 0.0 || num >= (IsFinite(num5 = 1.0 - cDateEpsilon) ? num5 : throw new OverflowException()))
        {
          num3 = System.Math.Floor(num + cDateEpsilon);
          num2 = IsFinite(num4 = num2 + num3) ? num4 : throw new OverflowException();
          num = IsFinite(num6 = num - num3) ? num6 : throw new OverflowException();
        }
        result = (TDateTime)(IsFinite(num6 = num2 - num) ? num6 : throw new OverflowException());
      }
      return result;
    }

    /// <summary>
    /// Same scheme as MyIncMilliSeconds, stepping by whole seconds.
    /// </summary>
    public static TDateTime MyIncSeconds(TDateTime Value, int Secs)
    {
      TDateTime result;
      double num;
      double num2;
      double num3;
      double num4;
      double num5;
      double num6;
      if (Secs == 0)
      {
        result = Value;
      }
      else if (!((double)Value < 0.0))
      {
        result = DateUtils.IncSecond(Value, Secs);
      }
      else
      {
        num2 = Borland.Delphi.Units.System.Int((double)Value);
        num = Borland.Delphi.Units.System.Frac((double)Value);
        if (num < 0f)
        {
          num = IsFinite(num6 = 0.0 - num) ? num6 : throw new OverflowException();
        }
        num = (double)DateUtils.IncSecond((TDateTime)num, Secs);
        if (num < 0.0 || num >= (IsFinite(num5 = 1.0 - cDateEpsilon) ? num5 : throw new OverflowException()))
        {
          num3 = System.Math.Floor(num + cDateEpsilon);
          num2 = IsFinite(num4 = num2 + num3) ? num4 : throw new OverflowException();
          num = IsFinite(num6 = num - num3) ? num6 : throw new OverflowException();
        }
        result = (TDateTime)(IsFinite(num6 = num2 - num) ? num6 : throw new OverflowException());
      }
      return result;
    }

    /// <summary>
    /// Same scheme as MyIncMilliSeconds, stepping by whole minutes.
    /// </summary>
    public static TDateTime MyIncMinutes(TDateTime Value, int Mins)
    {
      TDateTime result;
      double num;
      double num2;
      double num3;
      double num4;
      double num5;
      double num6;
      if (Mins == 0)
      {
        result = Value;
      }
      else if (!((double)Value < 0.0))
      {
        result = DateUtils.IncMinute(Value, Mins);
      }
      else
      {
        num2 = Borland.Delphi.Units.System.Int((double)Value);
        num = Borland.Delphi.Units.System.Frac((double)Value);
        if (num < 0f)
        {
          num = IsFinite(num6 = 0.0 - num) ? num6 : throw new OverflowException();
        }
        num = (double)DateUtils.IncMinute((TDateTime)num, Mins);
        if (num < 0.0 || num >= (IsFinite(num5 = 1.0 - cDateEpsilon) ? num5 : throw new OverflowException()))
        {
          num3 = System.Math.Floor(num + cDateEpsilon);
          num2 = IsFinite(num4 = num2 + num3) ? num4 : throw new OverflowException();
          num = IsFinite(num6 = num - num3) ? num6 : throw new OverflowException();
        }
        result = (TDateTime)(IsFinite(num6 = num2 - num) ? num6 : throw new OverflowException());
      }
      return result;
    }

    /// <summary>
    /// Same scheme as MyIncMilliSeconds, stepping by whole hours; e.g. -1.25 plus 6 hours stays
    /// within the day and gives -1.5.
    /// </summary>
    public static TDateTime MyIncHours(TDateTime Value, int Hours)
    {
      TDateTime result;
      double num;
      double num2;
      double num3;
      double num4;
      double num5;
      double num6;
      if (Hours == 0)
      {
        result = Value;
      }
      else if (!((double)Value < 0.0))
      {
        result = DateUtils.IncHour(Value, Hours);
      }
      else
      {
        num2 = Borland.Delphi.Units.System.Int((double)Value);
        num = Borland.Delphi.Units.System.Frac((double)Value);
        if (num < 0f)
        {
          num = IsFinite(num6 = 0.0 - num) ? num6 : throw new OverflowException();
        }
        num = (double)DateUtils.IncHour((TDateTime)num, Hours);
        if (num < 0.0 || num >= (IsFinite(num5 = 1.0 - cDateEpsilon) ? num5 : throw new OverflowException()))
        {
          num3 = System.Math.Floor(num + cDateEpsilon);
          num2 = IsFinite(num4 = num2 + num3) ? num4 : throw new OverflowException();
          num = IsFinite(num6 = num - num3) ? num6 : throw new OverflowException();
        }
        result = (TDateTime)(IsFinite(num6 = num2 - num) ? num6 : throw new OverflowException());
      }
      return result;
    }

    /// <summary>
    /// If Format contains "fff", the value is formatted with its milliseconds zeroed, and "fff" in
    /// the output is then replaced by the milliseconds padded to three digits, e.g. 7 becomes "007"
    /// and 45 becomes "045". Other formats go straight to SysUtils.DateTimeToString.
    /// </summary>
    public static void MyDateTimeToString(ref string Return, string Format, TDateTime Value)
    {
      if (Borland.Delphi.Units.System.Pos("fff", Format) > 0)
      {
        DateUtils.DecodeDateTime(Value, out ushort Year, out ushort Month, out ushort Day, out ushort Hour, out ushort Min, out ushort Sec, out ushort MSec);
        var num = DateUtils.EncodeDateTime(Year, Month, Day, Hour, Min, Sec, 0);
        SysUtils.DateTimeToString(ref Return, Format, num);
        var s = SysUtils.IntToStr(MSec);
        if ((s?.Length ?? 0) == 1)
        {
          s = "00" + s;
        }
        else if ((s?.Length ?? 0) == 2)
        {
          s = "0" + s;
        }
        // With no flags, StringReplace changes only the first occurrence.
        Return = SysUtils.StringReplace(Return, "fff", s, 0);
      }
      else
      {
        SysUtils.DateTimeToString(ref Return, Format, Value);
      }
    }

    /// <summary>
    /// Returns Two minus One in days. Day parts and time-of-day parts are subtracted separately, so
    /// negative values count correctly. Example: One = -1.25 (day -1, 06:00) and Two = 0.5 (day 0,
    /// 12:00) give 0.5 - 0.25 + 0 + 1 = 1.25.
    /// </summary>
    public static TDateTime DateTimeSpan(TDateTime One, TDateTime Two)
    {
      TDateTime result;
      double num;
      double num2;
      double num3;
      double num4;
      double num5;
      double num6;
      double num7;
      num2 = Borland.Delphi.Units.System.Int((double)One);
      num = Borland.Delphi.Units.System.Frac((double)One);
      if (num < 0f)
      {
        num = IsFinite(num6 = 0.0 - num) ? num6 : throw new OverflowException();
        // A negative fraction whose magnitude is within rounding of a full day is treated as
        // midnight.
        if (num > 0.99999999999999)
        {
          num = 0.0;
        }
      }
      num5 = Borland.Delphi.Units.System.Int((double)Two);
      num4 = Borland.Delphi.Units.System.Frac((double)Two);
      if (num4 < 0f)
      {
        num4 = IsFinite(num7 = 0.0 - num4) ? num7 : throw new OverflowException();
        if (num4 > 0.99999999999999)
        {
          num4 = 0.0;
        }
      }
      result = (TDateTime)(IsFinite(num3 = num4 - num + num5 - num2) ? num3 : throw new OverflowException());
      return result;
    }

    /// <summary>
    /// Formats a span in days as [d.]hh:mm:ss&lt;sep&gt;zzz using the locale decimal separator,
    /// e.g. 1.5 gives "1.12:00:00.000". Negative input raises EConvertError with a localized
    /// message. A zero fraction omits the time, so 2.0 gives "2." and 0 gives an empty string.
    /// </summary>
    public static string DoubleToTimeSpanStr(double Value)
    {
      if (Value < 0f)
      {
        throw new EConvertError(Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sNegTimeSpan"));
      }
      var num = (int)checked((long)System.Math.Round(Borland.Delphi.Units.System.Int(Value)));
      var num2 = Borland.Delphi.Units.System.Frac(Value);
      string result;
      var text = "";
      if (num > 0)
      {
        text = SysUtils.IntToStr(num) + ".";
      }
      if (num2 > 0f)
      {
        text += SysUtils.FormatDateTime("hh:nn:ss" + SysUtils.DecimalSeparator + "zzz", (TDateTime)num2);
      }
      result = text;
      return result;
    }

    /// <summary>
    /// Splits dRest at its last time separator, e.g. "02:30:15" gives dS "15" and dRest "02:30".
    /// With no separator, all the text moves to dS and dRest becomes empty.
    /// </summary>
    private static void SplitOffLastTimePart([In] ref TimeSpanParseState a)
    {
      a.dPos2 = RtStringFunctions.Units.RtStringFunctions.LastPos(SysUtils.TimeSeparator[0], a.dRest);
      if (a.dPos2 > 0)
      {
        a.dS = a.dRest.Substring(a.dPos2);
        a.dRest = a.dRest.Substring(0, a.dPos2 - 1);
      }
      else
      {
        a.dS = a.dRest;
        a.dRest = "";
      }
    }

    /// <summary>
    /// Parses [d.][[h:]m:]s into days, reading fields from the right: seconds, then minutes, then
    /// hours. Null or empty text yields 0. Example "1.02:30:15.5": days 1, seconds 15.5, minutes
    /// 30, hours 2, giving 1 + 2/24 + 30/1440 + 15.5/86400.
    /// </summary>
    public static double DoubleFomTimeSpanStr(string Value)
    {
      TimeSpanParseState a = default(TimeSpanParseState);
      a.dRest = Value;
      var val = 0;
      double num;
      int num2;
      var val2 = 0;
      num2 = 0;
      num = 0.0;
      if (!string.IsNullOrEmpty(a.dRest))
      {
        var num3 = Borland.Delphi.Units.System.Pos(".", a.dRest);
        a.dPos2 = Borland.Delphi.Units.System.Pos(SysUtils.TimeSeparator, a.dRest);
        // A dot counts as the day separator only before the first time separator, so the dot in
        // "02:30:15.5" stays with the seconds. With no time separator at all, "1.5" reads as 1 day
        // and 5 seconds.
        if (num3 > 0 && (a.dPos2 <= 0 || num3 < a.dPos2))
        {
          val = SysUtils.StrToInt(a.dRest.Substring(0, num3 - 1));
          a.dRest = a.dRest.Substring(num3);
        }
        if (!string.IsNullOrEmpty(a.dRest))
        {
          SplitOffLastTimePart(ref a);
          // The seconds field is parsed with StrToFloat, so its fraction must use the locale
          // decimal separator.
          num = SysUtils.StrToFloat(a.dS);
          if (!string.IsNullOrEmpty(a.dRest))
          {
            SplitOffLastTimePart(ref a);
            num2 = SysUtils.StrToInt(a.dS);
            if (!string.IsNullOrEmpty(a.dRest))
            {
              val2 = SysUtils.StrToInt(a.dRest);
            }
          }
        }
      }
      double num5;
      var result = IsFinite(num5 = val + val2 / 24d + num2 / 1440d + num / 86400d) ? num5 : throw new OverflowException();
      return result;
    }
  }
}
