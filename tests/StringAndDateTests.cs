/*
 * Checks how day-fraction doubles are turned into time-span and date text and back, and how
 * numbers are pulled from the front of a string. Expected text is built from the current
 * separators, so the checks hold under any locale. Errors are checked by type, and by messages
 * that equal the localization key strings.
 */
using Borland.Vcl;
using Xunit;
using RtDateTime.Units;
using RtStringFunctions.Units;

public class StringAndDateTests
{
    [Fact]
    public void TimeSpanTextAndNegativeSpan()
    {
        // 1.5 days is 1 day and 12 hours, written as d.hh:mm:ss followed by three fraction digits
        // after the locale decimal separator.
        Assert.Equal("1.12:00:00" + Borland.Vcl.Units.SysUtils.DecimalSeparator + "000", RtDateTime.Units.RtDateTime.DoubleToTimeSpanStr(1.5));
        // A negative span is rejected with an EConvertError instead of being formatted.
        var e = Assert.Throws<EConvertError>(() => RtDateTime.Units.RtDateTime.DoubleToTimeSpanStr(-0.5));
        Assert.Equal("RtLocalize:sNegTimeSpan", e.Message);
    }

    [Fact]
    public void DateFormatWithMillisecondsAndTimeSpanParsing()
    {
        // The value carries 45 milliseconds, so the fff field must come out zero-padded as 045.
        var d = new System.DateTime(2024, 3, 5, 14, 7, 9, 45).ToOADate();
        string s = "";
        RtDateTime.Units.RtDateTime.MyDateTimeToString(ref s, "yyyy/mm/dd hh:nn:ss.fff", d);
        // The expected date and time are built with .NET's own pattern. The Delphi-style format
        // uses mm for the month in the date part and nn for minutes.
        Assert.Equal(new System.DateTime(2024, 3, 5, 14, 7, 9).ToString("yyyy/MM/dd HH:mm:ss") + ".045", s);
        // The input is 1 day, 2 h, 3 min and 4.5 s, built as 1.02:03:04<dec>5.
        string span = "1" + "." + "02" + Borland.Vcl.Units.SysUtils.TimeSeparator + "03" + Borland.Vcl.Units.SysUtils.TimeSeparator + "04" + Borland.Vcl.Units.SysUtils.DecimalSeparator + "5";
        // 1 + 2/24 + 3/1440 + 4.5/86400 days, compared to 9 decimal places.
        Assert.Equal(1 + 2 / 24d + 3 / 1440d + 4.5 / 86400d, RtDateTime.Units.RtDateTime.DoubleFomTimeSpanStr(span), 9);
        // An empty string parses to zero instead of raising.
        Assert.Equal(0.0, RtDateTime.Units.RtDateTime.DoubleFomTimeSpanStr(""));
        // Dates before 1899-12-30 step across midnight onto the right day: 29 Dec 06:00 less 12 h
        // is 28 Dec 18:00, and 25 Dec 06:00 plus 48 h is 27 Dec 06:00.
        Assert.Equal(-2.75, (double)RtDateTime.Units.RtDateTime.MyIncHours(-1.25, -12), 9);
        Assert.Equal(-3.25, (double)RtDateTime.Units.RtDateTime.MyIncHours(-5.25, 48), 9);
    }

    [Fact]
    public void SecondsToStringKeepsTopFieldUnwrapped()
    {
        // 90061 s is 25×3600 + 61, so 25:01:01. With fHours as the top field, 25 hours stays as it
        // is and is not carried into a day.
        Assert.Equal("25:01:01", RtDateTime.Units.RtDateTime.SecondsToString(90061, RtDateTime.Units.RtDateTime.TRtSecondsFormatRange.fHours));
    }

    [Fact]
    public void NumberExtraction()
    {
        string s = "x12,34";
        // The leading non-digit is skipped. The comma after 12 is consumed, so only "34" is left.
        Assert.Equal(12, RtStringFunctions.Units.RtStringFunctions.ExtractOneInt(ref s));
        Assert.Equal("34", s);
        s = "a 1.5e3; 2";
        // The exponent is read as part of the number, and the "; " before the next value is
        // consumed.
        Assert.Equal(1500.0, RtStringFunctions.Units.RtStringFunctions.ExtractOneDouble(ref s));
        Assert.Equal("2", s);
        // A stored NaN is read as NaN, and a word with an 'e' before a number is skipped.
        s = "NaN 3";
        Assert.True(double.IsNaN(RtStringFunctions.Units.RtStringFunctions.ExtractOneDouble(ref s)));
        Assert.Equal("3", s);
        s = "Time 5";
        Assert.Equal(5.0, RtStringFunctions.Units.RtStringFunctions.ExtractOneDouble(ref s));
        s = "no digits";
        // A string with no number raises EConvertError.
        var e = Assert.Throws<EConvertError>(() => RtStringFunctions.Units.RtStringFunctions.ExtractOneInt(ref s));
        Assert.Equal("RtLocalize:sExtrInt", e.Message);
    }
}
