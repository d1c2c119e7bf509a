// Stand-in for the Borland runtime (Delphi for .NET RTL and VCL.NET): the Math, SysUtils,
// DateUtils, StrUtils and Types units' routines that the code calls.
using global::System;
using global::System.Globalization;
using global::System.Text;
using Borland.Delphi;
using SysMath = global::System.Math;

namespace Borland.Vcl
{
    public enum TFloatFormat { ffGeneral, ffExponent, ffFixed, ffNumber, ffCurrency }
}

namespace Borland.Vcl.Units
{
    public sealed class Math
    {
        public const double MaxDouble = double.MaxValue;
        public const double MinDouble = double.Epsilon;
        public const float MaxSingle = float.MaxValue;
        public static double Log10(double X) => SysMath.Log10(X);
        public static int Ceil(double X) => (int)SysMath.Ceiling(X);
        public static int Floor(double X) => (int)SysMath.Floor(X);
        public static double DegToRad(double X) => X * SysMath.PI / 180.0;
        public static double RadToDeg(double X) => X * 180.0 / SysMath.PI;
        public static int Min(int A, int B) => SysMath.Min(A, B);
        public static double Min(double A, double B) => SysMath.Min(A, B);
        public static float Min(float A, float B) => SysMath.Min(A, B);
        public static int Max(int A, int B) => SysMath.Max(A, B);
        public static double Max(double A, double B) => SysMath.Max(A, B);
        public static float Max(float A, float B) => SysMath.Max(A, B);
        public static double ArcTan2(double Y, double X) => SysMath.Atan2(Y, X);
        public static double IntPower(double Base, int Exponent) => SysMath.Pow(Base, Exponent);
        public static double Power(double Base, double Exponent) => SysMath.Pow(Base, Exponent);
        /// <summary>True when A and B differ by no more than Epsilon; an Epsilon of 0 picks one from their size.</summary>
        public static bool SameValue(double A, double B, double Epsilon = 0)
        {
            if (Epsilon == 0) Epsilon = SysMath.Max(SysMath.Min(SysMath.Abs(A), SysMath.Abs(B)) * 1e-12, 1e-12);
            return A > B ? A - B <= Epsilon : B - A <= Epsilon;
        }
        public static bool SameValue(float A, float B, float Epsilon = 0)
        {
            if (Epsilon == 0) Epsilon = SysMath.Max(SysMath.Min(SysMath.Abs(A), SysMath.Abs(B)) * 1e-4f, 1e-4f);
            return A > B ? A - B <= Epsilon : B - A <= Epsilon;
        }
    }

    public sealed class SysUtils
    {
        public const ushort fmCreate = 0xFFFF;
        public const ushort fmOpenRead = 0;
        public const ushort fmOpenWrite = 1;
        public const ushort fmOpenReadWrite = 2;
        public const ushort fmShareDenyWrite = 0x20;

        static CultureInfo Culture => CultureInfo.CurrentCulture;
        public static string DecimalSeparator => Culture.NumberFormat.NumberDecimalSeparator;
        public static string TimeSeparator => Culture.DateTimeFormat.TimeSeparator;
        public static string ShortDateFormat => ToDelphi(Culture.DateTimeFormat.ShortDatePattern);
        public static string ShortTimeFormat => ToDelphi(Culture.DateTimeFormat.ShortTimePattern);
        public static string LongTimeFormat => ToDelphi(Culture.DateTimeFormat.LongTimePattern);

        public static string IntToStr(int Value) => Value.ToString(CultureInfo.InvariantCulture);
        public static string IntToStr(long Value) => Value.ToString(CultureInfo.InvariantCulture);
        public static int StrToInt(string S)
        {
            if (int.TryParse((S ?? "").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v)) return v;
            throw new EConvertError(string.Format("'{0}' is not a valid integer value", S));
        }
        public static bool StrToBool(string S)
        {
            S = (S ?? "").Trim();
            if (string.Equals(S, "true", StringComparison.OrdinalIgnoreCase)) return true;
            if (string.Equals(S, "false", StringComparison.OrdinalIgnoreCase)) return false;
            if (double.TryParse(S, NumberStyles.Float, CultureInfo.InvariantCulture, out double d)) return d != 0;
            throw new EConvertError(string.Format("'{0}' is not a valid boolean value", S));
        }
        public static double StrToFloat(string S)
        {
            if (double.TryParse((S ?? "").Trim(), NumberStyles.Float, Culture, out double v)) return v;
            // FloatToStr's 15 digits round double.MaxValue up past it: read such a text as the end of the range.
            if (decimal.TryParse((S ?? "").Trim().Split('E', 'e')[0], NumberStyles.Float, Culture, out decimal m) && System.Text.RegularExpressions.Regex.IsMatch(S, @"[eE]\+?30[89]$")) return m < 0 ? double.MinValue : double.MaxValue;
            throw new EConvertError(string.Format("'{0}' is not a valid floating point value", S));
        }
        /// <summary>Shortest text that reads back as the same value (Delphi's 15 significant digits).</summary>
        public static string FloatToStr(double Value) => Value.ToString("G15", Culture);
        public static string FloatToStrF(double Value, TFloatFormat Format, int Precision, int Digits)
        {
            if (double.IsNaN(Value)) return "NAN";
            if (double.IsPositiveInfinity(Value)) return "INF";
            if (double.IsNegativeInfinity(Value)) return "-INF";
            switch (Format)
            {
                case TFloatFormat.ffExponent:
                    {
                        var s = Value.ToString("E" + SysMath.Max(Precision - 1, 0), Culture);
                        int e = s.IndexOfAny(new[] { 'E' });
                        string mant = s.Substring(0, e), exp = s.Substring(e + 1);
                        char sign = exp[0];
                        exp = exp.Substring(1).TrimStart('0').PadLeft(SysMath.Max(Digits, 1), '0');
                        return mant + "E" + sign + exp;
                    }
                case TFloatFormat.ffFixed:
                case TFloatFormat.ffNumber:
                    if (SysMath.Abs(Value) >= SysMath.Pow(10, Precision)) goto case TFloatFormat.ffExponent;
                    return Value.ToString((Format == TFloatFormat.ffFixed ? "F" : "N") + Digits, Culture);
                default:
                    return Value.ToString("G" + Precision, Culture);
            }
        }
        /// <summary>Delphi's FormatFloat: a '%' is plain text there (in .NET it would scale by 100).</summary>
        public static string FormatFloat(string Format, double Value) => Value.ToString(Format.Replace("%", "\\%"), Culture);
        public static string Format(string Fmt, object[] Args)
        {
            var sb = new StringBuilder(); int a = 0;
            for (int i = 0; i < Fmt.Length; i++)
            {
                if (Fmt[i] != '%' || i + 1 >= Fmt.Length) { sb.Append(Fmt[i]); continue; }
                char c = char.ToLowerInvariant(Fmt[++i]);
                if (c == '%') { sb.Append('%'); continue; }
                while ((char.IsDigit(c) || c == '.' || c == '-') && i + 1 < Fmt.Length) c = char.ToLowerInvariant(Fmt[++i]);
                sb.Append(Convert.ToString(Args[a++], Culture));
            }
            return sb.ToString();
        }
        public static string UpperCase(string S) => (S ?? "").ToUpperInvariant();
        public static string LowerCase(string S) => (S ?? "").ToLowerInvariant();
        public static string TrimRight(string S) => (S ?? "").TrimEnd();
        public static int AnsiCompareText(string A, string B) => string.Compare(A, B, Culture, CompareOptions.IgnoreCase);
        /// <summary>Flags: 1 replace all, 2 ignore case.</summary>
        public static string StringReplace(string S, string Old, string New, int Flags)
        {
            if (string.IsNullOrEmpty(S) || string.IsNullOrEmpty(Old)) return S ?? "";
            var cmp = (Flags & 2) != 0 ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            var sb = new StringBuilder(); int pos = 0;
            while (true)
            {
                int i = S.IndexOf(Old, pos, cmp);
                if (i < 0) break;
                sb.Append(S, pos, i - pos).Append(New);
                pos = i + Old.Length;
                if ((Flags & 1) == 0) break;
            }
            return sb.Append(S.Substring(pos)).ToString();
        }
        public static void Beep() { }
        public static void FreeAndNil(ref object Obj) { var o = Obj; Obj = null; TObjectHelper.Free(o); }

        public static TDateTime MinDateTime() => -693593.0;
        public static TDateTime MaxDateTime() => 2958465.99999;
        public static int DayOfWeek(TDateTime D) => (int)DateTime.FromOADate(D).DayOfWeek + 1;
        public static TDateTime IncMonth(TDateTime D, int Months) => DateTime.FromOADate(D).AddMonths(Months).ToOADate();
        public static string DateTimeToStr(TDateTime D)
        {
            var dt = DateTime.FromOADate(D);
            return dt.TimeOfDay == TimeSpan.Zero ? dt.ToString(Culture.DateTimeFormat.ShortDatePattern, Culture) : dt.ToString("G", Culture);
        }
        public static TDateTime StrToDateTime(string S)
        {
            if (DateTime.TryParse(S, Culture, DateTimeStyles.None, out var dt)) return dt.ToOADate();
            throw new EConvertError(string.Format("'{0}' is not a valid date and time", S));
        }
        public static void DateTimeToString(ref string Result, string Format, TDateTime D) => Result = FormatDateTime(Format, D);

        /// <summary>Formats with Delphi's specifiers (y, m, d, h, n, s, z, am/pm, quoted text).</summary>
        public static string FormatDateTime(string Format, TDateTime D)
        {
            var dt = DateTime.FromOADate(D);
            if (string.IsNullOrEmpty(Format)) return DateTimeToStr(D);
            return dt.ToString(ToDotNet(Format), Culture);
        }

        static string ToDelphi(string NetPattern) => NetPattern.Replace("mm", "nn").Replace("M", "m").Replace("tt", "am/pm").Replace("H", "h");

        /// <summary>Turns a Delphi date/time format into a .NET custom format.</summary>
        internal static string ToDotNet(string F)
        {
            var sb = new StringBuilder();
            bool twelve = F.IndexOf("am/pm", StringComparison.OrdinalIgnoreCase) >= 0 || F.IndexOf("a/p", StringComparison.OrdinalIgnoreCase) >= 0;
            bool lastWasHour = false;
            for (int i = 0; i < F.Length;)
            {
                char c = F[i], lc = char.ToLowerInvariant(c);
                int n = 1; while (i + n < F.Length && char.ToLowerInvariant(F[i + n]) == lc) n++;
                if (c == '"' || c == '\'')
                {
                    int j = F.IndexOf(c, i + 1); if (j < 0) j = F.Length;
                    sb.Append('\'').Append(F.Substring(i + 1, j - i - 1).Replace("'", "\\'")).Append('\'');
                    i = j + 1; continue;
                }
                if (F.Substring(i).StartsWith("am/pm", StringComparison.OrdinalIgnoreCase)) { sb.Append("tt"); i += 5; continue; }
                if (F.Substring(i).StartsWith("a/p", StringComparison.OrdinalIgnoreCase)) { sb.Append("t"); i += 3; continue; }
                switch (lc)
                {
                    case 'y': sb.Append(n <= 2 ? "yy" : "yyyy"); break;
                    case 'm': sb.Append(lastWasHour ? (n >= 2 ? "mm" : "%m") : n == 1 ? "%M" : n == 2 ? "MM" : n == 3 ? "MMM" : "MMMM"); break;
                    case 'd': sb.Append(n == 1 ? "%d" : n == 2 ? "dd" : n == 3 ? "ddd" : "dddd"); break;
                    case 'h': sb.Append(twelve ? (n >= 2 ? "hh" : "%h") : (n >= 2 ? "HH" : "%H")); break;
                    case 'n': sb.Append(n >= 2 ? "mm" : "%m"); break;
                    case 's': sb.Append(n >= 2 ? "ss" : "%s"); break;
                    case 'z': sb.Append(n >= 3 ? "fff" : "%f"); break;
                    case ':': sb.Append(':'); break;
                    case '/': sb.Append('/'); break;
                    default: for (int k = 0; k < n; k++) sb.Append('\\').Append(c); break;
                }
                if (lc != ' ' && lc != ':') lastWasHour = lc == 'h';
                i += n;
            }
            return sb.ToString();
        }
    }

    public sealed class DateUtils
    {
        static DateTime Dt(TDateTime D) => DateTime.FromOADate(D);
        public static TDateTime IncMilliSecond(TDateTime D, long N) => D.Value + N / 86400000.0;
        public static TDateTime IncSecond(TDateTime D, long N) => D.Value + N / 86400.0;
        public static TDateTime IncMinute(TDateTime D, long N) => D.Value + N / 1440.0;
        public static TDateTime IncHour(TDateTime D, long N) => D.Value + N / 24.0;
        public static TDateTime IncDay(TDateTime D, int N) => D.Value + N;
        public static TDateTime IncYear(TDateTime D, int N) => Dt(D).AddYears(N).ToOADate();
        public static int YearOf(TDateTime D) => Dt(D).Year;
        public static int MonthOf(TDateTime D) => Dt(D).Month;
        public static int DayOf(TDateTime D) => Dt(D).Day;
        public static int DaysInMonth(TDateTime D) => DateTime.DaysInMonth(Dt(D).Year, Dt(D).Month);
        static double SinceYearStart(TDateTime D) => D.Value - new DateTime(Dt(D).Year, 1, 1).ToOADate();
        public static long HourOfTheYear(TDateTime D) => (long)SysMath.Floor(SinceYearStart(D) * 24 + 1e-9);
        public static long MinuteOfTheYear(TDateTime D) => (long)SysMath.Floor(SinceYearStart(D) * 1440 + 1e-7);
        public static long SecondOfTheYear(TDateTime D) => (long)SysMath.Floor(SinceYearStart(D) * 86400 + 1e-5);
        public static long MilliSecondOfTheYear(TDateTime D) => (long)SysMath.Round(SinceYearStart(D) * 86400000);
        public static void DecodeDateTime(TDateTime D, out ushort Year, out ushort Month, out ushort Day, out ushort Hour, out ushort Minute, out ushort Second, out ushort MilliSecond)
        {
            var dt = DateTime.FromOADate(SysMath.Round(D.Value * 86400000) / 86400000);
            Year = (ushort)dt.Year; Month = (ushort)dt.Month; Day = (ushort)dt.Day;
            Hour = (ushort)dt.Hour; Minute = (ushort)dt.Minute; Second = (ushort)dt.Second; MilliSecond = (ushort)dt.Millisecond;
        }
        public static TDateTime EncodeDateTime(ushort Year, ushort Month, ushort Day, ushort Hour, ushort Minute, ushort Second, ushort MilliSecond) =>
            new DateTime(Year, Month, Day, Hour, Minute, Second, MilliSecond).ToOADate();
    }

    public sealed class StrUtils
    {
        public static int PosEx(string SubStr, string S, int Offset = 1)
        {
            if (string.IsNullOrEmpty(SubStr) || S == null || Offset < 1 || Offset > S.Length) return 0;
            return S.IndexOf(SubStr, Offset - 1, StringComparison.Ordinal) + 1;
        }
        public static AnsiString AnsiReplaceStr(AnsiString Text, AnsiString From, AnsiString To) =>
            new AnsiString { Data = Borland.Delphi.Units.System.AnsiEncoding.GetBytes(AnsiReplaceStr(Text.ToString(), From.ToString(), To.ToString())) };
        public static string AnsiReplaceStr(string Text, string From, string To) => string.IsNullOrEmpty(From) ? Text ?? "" : (Text ?? "").Replace(From, To ?? "");
    }

    public sealed class Types
    {
        public static bool OffsetRect(ref TRect R, int DX, int DY) { R.Left += DX; R.Right += DX; R.Top += DY; R.Bottom += DY; return true; }
    }
}
