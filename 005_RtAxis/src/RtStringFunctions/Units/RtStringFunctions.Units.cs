/*
 * String helpers for the date-time and number code. They cover a 1-based last-character search,
 * float text bounded by length, letter numbering, semicolon-separated number lists and reading one
 * number at a time off the front of a string. Number lists store "." as the decimal point, and
 * Americanize and DeAmericanize swap it with the locale separator around SysUtils calls.
 * ExtractOneInt and ExtractOneDouble rely on the private Delete, ValInt and ValDouble, which
 * follow Pascal conventions: positions start at 1, and an error code of 0 means the whole text was
 * read, otherwise it gives the position of the first unread character.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using RtLocalize.Units;
using System;
using System.Globalization;
using System.Runtime.InteropServices;
namespace RtStringFunctions.Units
{
  public sealed class RtStringFunctions
  {
    public const string Hashes = "#############################################";
    /// <summary>
    /// Returns the 1-based position of the last From, or -1 when From is absent or Source is null
    /// or empty; e.g. ':' in "01:02:03" gives 6.
    /// </summary>
    public static int LastPos([In] char From, [In] string Source)
    {
      int num;
      int num2 = -1;
      num = Source?.Length ?? 0;
      if (num >= 1)
      {
        do
        {
          if (Source[num - 1] == From)
          {
            num2 = num;
            break;
          }
          num += -1;
        }
        while (num != 0);
      }
      return num2;
    }

    public static int LastPointPos([In] string Source)
    {
      var num = LastPos('.', Source);
      return num;
    }

    /// <summary>
    /// Digits 0 means plain FloatToStr. Otherwise the precision starts at Digits significant digits
    /// and drops until the text is at most Digits characters long, e.g. 123.4567 with 6 gives
    /// "123.457" (7 characters), then "123.46".
    /// </summary>
    public static string RealToStrDigits([Extended] double r, int Digits)
    {
      var num = Digits;
      string result;
      if (num == 0)
      {
        result = SysUtils.FloatToStr(r);
      }
      else
      {
        result = SysUtils.FloatToStrF(r, TFloatFormat.ffGeneral, num, num);
        while (num > 0 && result.Length > Digits)
        {
          num += -1;
          result = SysUtils.FloatToStrF(r, TFloatFormat.ffGeneral, num, 0);
        };
      }
      return result;
    }

    public static bool CharIn(char Ch, string Source)
    {
      int num;
      int num2;
      var result = false;
      var num3 = 1;
      num = Source?.Length ?? 0;
      num2 = num3;
      if (num >= num2)
      {
        num++;
        do
        {
          if (Source[num2 - 1] == Ch)
          {
            result = true;
            break;
          }
          num2++;
        }
        while (num2 != num);
      }
      return result;
    }

    /// <summary>
    /// Bijective base 26, so 1 is "A", 26 is "Z" and 27 is "AA". For 28 the loop emits 'B' from 27
    /// mod 26, then 'A' from 27/26 = 1, giving "AB". The "." seed is cut off at the end, so 0 or a
    /// negative value gives an empty string.
    /// </summary>
    public static string IndexToAlphabet(int i)
    {
      char ch;
      var result = ".";
      if (i > 0)
      {
        do
        {
          ch = (char)((i - 1) % 26 + 65);
          result = ch + result;
          i = (i - 1) / 26;
        } while (i > 0);
      }
      result = result.Substring(0, result.Length - 1);
      return result;
    }

    /// <summary>
    /// Each "." is first changed to the locale separator, so "1.5;2" reads as 1.5 and 2. The array
    /// grows by one per item, and empty input still yields one item parsed from an empty string.
    /// </summary>
    public static double[] StringToDoubleArray(string Source)
    {
      int num;
      int num2;
      double[] result = default;
      var text = DeAmericanize(Source);
      num2 = 0;
      do
      {
        num = Borland.Delphi.Units.System.Pos(";", text);
        string s;
        if (num > 0)
        {
          s = text.Substring(0, num - 1);
          text = text.Substring(num);
        }
        else
        {
          s = text;
        }
        num2++;
        Array.Resize(ref result, num2);
        result[num2 - 1] = SysUtils.StrToFloat(s);
      } while (num != 0);
      return result;
    }

    /// <summary>
    /// Inverse of StringToDoubleArray: joins items with ';' and then changes the locale separator
    /// to ".". Null or empty input gives "".
    /// </summary>
    public static string DoubleArrayToString(double[] Source)
    {
      int num;
      int num2;
      string result;
      if ((Source != null ? Source.Length : 0) > 0)
      {
        result = SysUtils.FloatToStr(Source[0]);
        var num3 = 1;
        num = (Source != null ? Source.Length : 0) - 1;
        num2 = num3;
        if (num >= num2)
        {
          num++;
          do
          {
            result = result + ";" + SysUtils.FloatToStr(Source[num2]);
            num2++;
          } while (num2 != num);
        }
        result = Americanize(result);
      }
      else
      {
        result = "";
      }
      return result;
    }

    /// <summary>
    /// Integer counterpart of StringToDoubleArray, with no separator change.
    /// </summary>
    public static int[] StringToIntegerArray(string Source)
    {
      int num;
      int num2;
      int[] result = default;
      var text = Source;
      num2 = 0;
      do
      {
        num = Borland.Delphi.Units.System.Pos(";", text);
        string s;
        if (num > 0)
        {
          s = text.Substring(0, num - 1);
          text = text.Substring(num);
        }
        else
        {
          s = text;
        }
        num2++;
        Array.Resize(ref result, num2);
        result[num2 - 1] = SysUtils.StrToInt(s);
      } while (num != 0);
      return result;
    }
    
    /// <summary>
    /// Integer counterpart of DoubleArrayToString.
    /// </summary>
    public static string IntegerArrayToString(int[] Source)
    {
      int num;
      int num2;
      string result;
      if ((Source != null ? Source.Length : 0) > 0)
      {
        result = SysUtils.IntToStr(Source[0]);
        var num3 = 1;
        num = (Source != null ? Source.Length : 0) - 1;
        num2 = num3;
        if (num >= num2)
        {
          num++;
          do
          {
            result = result + ";" + SysUtils.IntToStr(Source[num2]);
            num2++;
          } while (num2 != num);
        }
      }
      else
      {
        result = "";
      }
      return result;
    }
    
    public static string Americanize(string Source)
    {
      string result;
      if (SysUtils.DecimalSeparator == ".")
      {
        result = Source;
      }
      else
      {
        result = StrUtils.AnsiReplaceStr(Source, SysUtils.DecimalSeparator, ".");
      }
      return result;
    }

    public static string DeAmericanize(string Source)
    {
      var result = StrUtils.AnsiReplaceStr(Source, ".", SysUtils.DecimalSeparator);
      return result;
    }

    public static bool IsIntegerDigit(char Ch)
    {
      var flag = Ch == '+' || Ch == '-' || (Ch >= '0' && Ch <= '9');
      return flag;
    }

    public static bool IsAmericanNumberDigit(char Ch)
    {
      var flag = Ch == '+' || Ch == '-' || Ch == '.' || Ch == 'E' || Ch == 'e' || (Ch >= '0' && Ch <= '9');
      return flag;
    }

    /// <summary>
    /// Skips leading characters that are not a sign or digit, reads an integer, and leaves S with
    /// the text after the character that stopped the read. Example "ab 12,34": S becomes "12,34",
    /// ValInt stops at ',' with code 3, three characters are removed so S is "34", and the copy cut
    /// before position 3 reads as 12. If the cut copy also fails, as for empty text or a lone sign,
    /// EConvertError is raised.
    /// </summary>
    public static int ExtractOneInt(ref string S)
    {
      int result;
      int value;
      string text;
      while ((S?.Length ?? 0) > 0 && !IsIntegerDigit(S[0]))
      {
        Delete(ref S, 1, 1);
      }

      text = S;
      value = ValInt(S, out result);
      if (result == 0)
      {
        S = "";
      }
      else
      {
        Delete(ref S, 1, result);
      }

      // The read is repeated on a copy cut at the stop position, so a number followed by other
      // text still yields its value.
      if (result > 0)
      {
        Delete(ref text, result, text?.Length ?? 0);
        value = ValInt(text, out result);
      }

      if (result > 0)
      {
        throw new EConvertError(Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sExtrInt"));
      }

      return value;
    }

    /// <summary>
    /// The double counterpart of ExtractOneInt, with '.' as the decimal point and "NaN" accepted in
    /// any case. EraseToNumber skips text before the read and again on the rest, so "x=1.5e3;2"
    /// returns 1500 and leaves S as "2".
    /// </summary>
    public static double ExtractOneDouble(ref string S)
    {
      EraseToNumber(ref S);
      double result;
      int val;
      var text = SysUtils.UpperCase(S);
      result = ValDouble(S, out val);
      if (val == 0)
      {
        S = "";
      }
      else
      {
        // ValDouble rejects "NAN", so it is caught here, and setting val to 0 skips the re-read
        // below.
        if (Borland.Delphi.Units.System.Pos("NAN", text) == 1)
        {
          val = 0;
          result = double.NaN;
          Delete(ref S, 1, 3);
        }
        else
        {
          Delete(ref S, 1, val);
        }

        EraseToNumber(ref S);
      }

      if (val > 0)
      {
        Delete(ref text, val, text?.Length ?? 0);
        result = ValDouble(text, out val);
      }

      if (val > 0)
      {
        throw new EConvertError(Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sExtrDouble"));
      }

      return result;
    }

    /// <summary>
    /// An E or e counts as a number character only when a sign or digit follows it, so a word such
    /// as "Error" is skipped rather than read as an exponent.
    /// </summary>
    public static void EraseToNumber(ref string S)
    {
      if ((S?.Length ?? 0) > 0)
      {
        if ((S[0] == 'E' || S[0] == 'e') && S.Length > 1 && !IsIntegerDigit(S[1]))
        {
          Delete(ref S, 1, 1);
        }

        while ((S?.Length ?? 0) > 0 && !S.StartsWith("NAN", StringComparison.OrdinalIgnoreCase)
          && (!IsAmericanNumberDigit(S[0]) || ((S[0] == 'E' || S[0] == 'e') && S.Length > 1 && !IsIntegerDigit(S[1]))))
        {
          Delete(ref S, 1, 1);
        }
      }
    }

    public static string DoubleToStr(double Value)
    {
      var result = Americanize(SysUtils.FloatToStr(Value));
      return result;
    }

    public static double DoubleFromStr(string Value)
    {
      var result = SysUtils.StrToFloat(DeAmericanize(Value));
      return result;
    }

    /// <summary>
    /// A shift state is stored as its integer value; the conversions back go through byte.
    /// </summary>
    public static string ShiftStateToStr(TShiftState Value)
    {
      var result = SysUtils.IntToStr((int)Value);
      return result;
    }

    public static TShiftState StrToShiftState(string Value)
    {
      var result = (TShiftState)(byte)SysUtils.StrToInt(Value);
      return result;
    }

    public static int ShiftStateToInt(TShiftState Value)
    {
      var result = (int)Value;
      return result;
    }

    public static TShiftState IntToShiftState(int Value)
    {
      var result = (TShiftState)(byte)Value;
      return result;
    }

    /// <summary>
    /// Pascal-style delete: index is 1-based, an out-of-range index or a count of 0 or less changes
    /// nothing, and count is clipped at the end, e.g. ("hello", 4, 10) gives "hel".
    /// </summary>
    private static void Delete(ref string s, int index, int count)
    {
      var length = s?.Length ?? 0;
      if (index < 1 || index > length || count <= 0)
      {
        return;
      }
      if (count > length - index + 1)
      {
        count = length - index + 1;
      }
      s = s.Remove(index - 1, count);
    }

    /// <summary>
    /// code is 0 only when the whole string was read with at least one digit. Otherwise it is the
    /// 1-based position of the first unread character, so trailing spaces also give a nonzero code.
    /// </summary>
    private static int ValInt(string s, out int code)
    {
      var length = s?.Length ?? 0;
      var pos = 0;
      while (pos < length && s[pos] == ' ')
      {
        pos++;
      }
      var negative = false;
      if (pos < length && (s[pos] == '+' || s[pos] == '-'))
      {
        negative = s[pos] == '-';
        pos++;
      }
      long value = 0;
      var digits = 0;
      while (pos < length && s[pos] >= '0' && s[pos] <= '9')
      {
        value = value * 10 + (s[pos] - '0');
        // The negative limit is one higher so that int.MinValue fits. A digit that would pass the
        // limit stops the read there, which splits a long run of digits.
        if (value > (negative ? 2147483648L : int.MaxValue))
        {
          break;
        }
        pos++;
        digits++;
      }
      code = (pos < length || digits == 0) ? pos + 1 : 0;
      return (int)(negative ? -value : value);
    }

    /// <summary>
    /// Scans a sign, digits, an optional '.' fraction and an exponent. Only the scanned span is
    /// converted, using the invariant culture, so '.' is the decimal point whatever the locale.
    /// </summary>
    private static double ValDouble(string s, out int code)
    {
      var length = s?.Length ?? 0;
      var pos = 0;
      while (pos < length && s[pos] == ' ')
      {
        pos++;
      }
      var start = pos;
      if (pos < length && (s[pos] == '+' || s[pos] == '-'))
      {
        pos++;
      }
      var digits = 0;
      while (pos < length && s[pos] >= '0' && s[pos] <= '9')
      {
        pos++;
        digits++;
      }
      if (pos < length && s[pos] == '.')
      {
        pos++;
        while (pos < length && s[pos] >= '0' && s[pos] <= '9')
        {
          pos++;
          digits++;
        }
      }
      // An exponent is read only after at least one mantissa digit, and an E with no exponent
      // digits makes the whole number invalid.
      if (digits > 0 && pos < length && (s[pos] == 'E' || s[pos] == 'e'))
      {
        pos++;
        if (pos < length && (s[pos] == '+' || s[pos] == '-'))
        {
          pos++;
        }
        var exponentDigits = 0;
        while (pos < length && s[pos] >= '0' && s[pos] <= '9')
        {
          pos++;
          exponentDigits++;
        }
        if (exponentDigits == 0)
        {
          digits = 0;
        }
      }
      if (pos < length || digits == 0)
      {
        code = pos + 1;
        return 0.0;
      }
      double value;
      if (!double.TryParse(s.Substring(start, pos - start), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
      {
        code = start + 1;
        return 0.0;
      }
      code = 0;
      return value;
    }
  }
}
