using Borland.Vcl;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Runtime.CompilerServices;
namespace RtGDI.Units
{
  /// <summary>
  /// Colour helpers. A TRtColor is an ARGB int as System.Drawing.Color.ToArgb gives it, a TColor
  /// is VCL's $00BBGGRR, or clSystemColor ($FF000000) plus a Windows COLOR_* index. As text a
  /// colour is the name of a known colour ("LightGray", "Transparent", "ControlText") or "$"
  /// followed by the eight hex digits AARRGGBB.
  /// </summary>
  public sealed class RtGDI
  {
    /// <summary>
    /// Every known colour by name, in any case; filled by the class constructor.
    /// </summary>
    internal static Dictionary<string, KnownColor> ColorNames;
    /// <summary>
    /// The known colours in KnownColor order, split into named colours (Transparent, AliceBlue
    /// ... YellowGreen) and system colours, whose values follow the desktop theme.
    /// </summary>
    internal static KnownColor[] KnownNamed;
    internal static KnownColor[] KnownSystem;
    /// <summary>
    /// The known colour of each Windows COLOR_* index that a system TColor carries in its low
    /// byte. Index 25 is unused by Windows and holds 0.
    /// </summary>
    internal static KnownColor[] SysColorIndex = new KnownColor[] {
      KnownColor.ScrollBar, KnownColor.Desktop, KnownColor.ActiveCaption, KnownColor.InactiveCaption,
      KnownColor.Menu, KnownColor.Window, KnownColor.WindowFrame, KnownColor.MenuText,
      KnownColor.WindowText, KnownColor.ActiveCaptionText, KnownColor.ActiveBorder,
      KnownColor.InactiveBorder, KnownColor.AppWorkspace, KnownColor.Highlight,
      KnownColor.HighlightText, KnownColor.Control, KnownColor.ControlDark, KnownColor.GrayText,
      KnownColor.ControlText, KnownColor.InactiveCaptionText, KnownColor.ControlLightLight,
      KnownColor.ControlDarkDark, KnownColor.ControlLight, KnownColor.InfoText, KnownColor.Info,
      (KnownColor)0, KnownColor.HotTrack, KnownColor.GradientActiveCaption,
      KnownColor.GradientInactiveCaption, KnownColor.MenuHighlight, KnownColor.MenuBar};

    /// <summary>
    /// Reads what ARGBToString writes: a known colour name in any case, or "$AARRGGBB". Any other
    /// text, empty text included, raises EConvertError.
    /// </summary>
    [return: TRtColor]
    public static int ColorToARGB(string ColorName)
    {
      KnownColor Known;
      uint Value;
      var S = ColorName?.Trim() ?? "";
      if (S.Length > 1 && S[0] == '$'
        && uint.TryParse(S.Substring(1), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out Value))
      {
        return unchecked((int)Value);
      }
      if (ColorNames.TryGetValue(S, out Known))
      {
        return Color.FromKnownColor(Known).ToArgb();
      }
      throw new EConvertError(string.Format("'{0}' is not a valid colour", ColorName));
    }

    [return: TRtColor]
    public static int ColorToARGB(byte A, byte R, byte G, byte B)
    {
      var Rec = default(TArgbColorRec);
      Rec.A = A;
      Rec.R = R;
      Rec.G = G;
      Rec.B = B;
      return Rec.ARGB;
    }

    /// <summary>
    /// Gives the name of the first named colour with exactly this ARGB, alpha included; with
    /// SystemColors also a system colour name when no named colour matches (such a name follows
    /// the theme when read back). Otherwise "$" and eight hex digits, e.g. "$80FF0000".
    /// </summary>
    public static string ARGBToString([TRtColor] int ARGB, bool SystemColors)
    {
      foreach (var Known in KnownNamed)
      {
        if (Color.FromKnownColor(Known).ToArgb() == ARGB)
          return Known.ToString();
      }
      if (SystemColors)
      {
        foreach (var Known in KnownSystem)
        {
          if (Color.FromKnownColor(Known).ToArgb() == ARGB)
            return Known.ToString();
        }
      }
      return "$" + ARGB.ToString("X8", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Drops alpha: $80112233 gives the TColor $00332211.
    /// </summary>
    public static TColor ARGBToTColor([TRtColor] int ARGB)
    {
      var Argb = default(TArgbColorRec2);
      var Rgb = default(TRgbColorRec);
      Argb.ARGB = ARGB;
      Rgb.R = Argb.R;
      Rgb.G = Argb.G;
      Rgb.B = Argb.B;
      return (TColor)Rgb.RGB;
    }

    /// <summary>
    /// An RGB TColor becomes opaque: $00332211 gives $FF112233. A system colour gives the current
    /// value of its known colour, and an index Windows does not use gives opaque black.
    /// </summary>
    [return: TRtColor]
    public static int TColorToARGB(TColor Value)
    {
      var Argb = default(TArgbColorRec2);
      var Rgb = default(TRgbColorRec2);
      if (((int)Value & unchecked((int)0xFF000000)) == unchecked((int)0xFF000000))
      {
        var Index = (int)Value & 0xFF;
        if (Index < SysColorIndex.Length && SysColorIndex[Index] != 0)
          return Color.FromKnownColor(SysColorIndex[Index]).ToArgb();
        return ColorToARGB(255, 0, 0, 0);
      }
      Rgb.RGB = (int)Value;
      Argb.A = 255;
      Argb.R = Rgb.R;
      Argb.G = Rgb.G;
      Argb.B = Rgb.B;
      return Argb.ARGB;
    }

    public static byte GetAlpha([TRtColor] int ARGB)
    {
      var Rec = default(TArgbColorRec3);
      Rec.ARGB = ARGB;
      return Rec.A;
    }

    public static byte GetR([TRtColor] int ARGB)
    {
      var Rec = default(TArgbColorRec3);
      Rec.ARGB = ARGB;
      return Rec.R;
    }

    public static byte GetG([TRtColor] int ARGB)
    {
      var Rec = default(TArgbColorRec3);
      Rec.ARGB = ARGB;
      return Rec.G;
    }

    public static byte GetB([TRtColor] int ARGB)
    {
      var Rec = default(TArgbColorRec3);
      Rec.ARGB = ARGB;
      return Rec.B;
    }

    /// <summary>
    /// Hue in degrees, 0 to 360, as System.Drawing.Color.GetHue; alpha is ignored.
    /// </summary>
    public static float GetHue([TRtColor] int ARGB) => Color.FromArgb(ARGB).GetHue();

    /// <summary>
    /// HSL saturation, 0 to 1.
    /// </summary>
    public static float GetSaturation([TRtColor] int ARGB) => Color.FromArgb(ARGB).GetSaturation();

    /// <summary>
    /// HSL lightness, 0 to 1: (max + min) / 2 of the channels.
    /// </summary>
    public static float GetBrightness([TRtColor] int ARGB) => Color.FromArgb(ARGB).GetBrightness();

    /// <summary>
    /// The inverse of GetHue, GetSaturation and GetBrightness, but with the hue as a fraction of
    /// the circle (0.5 is 180 degrees; 1 wraps to 0). The result is opaque.
    /// </summary>
    [return: TRtColor]
    public static int HSLToColor(float H, float S, float L)
    {
      double R, G, B, P, Q;
      if (S == 0)
      {
        R = L;
        G = L;
        B = L;
      }
      else
      {
        Q = L < 0.5 ? L * (1.0 + S) : L + S - L * S;
        P = 2.0 * L - Q;
        R = HueToChannel(P, Q, H + 1.0 / 3.0);
        G = HueToChannel(P, Q, H);
        B = HueToChannel(P, Q, H - 1.0 / 3.0);
      }
      return ColorToARGB(255, ToByte(R), ToByte(G), ToByte(B));
    }

    internal static double HueToChannel(double P, double Q, double T)
    {
      T = T - Math.Floor(T);
      if (T < 1.0 / 6.0)
        return P + (Q - P) * 6.0 * T;
      if (T < 0.5)
        return Q;
      if (T < 2.0 / 3.0)
        return P + (Q - P) * (2.0 / 3.0 - T) * 6.0;
      return P;
    }

    internal static byte ToByte(double Value) =>
      (byte)Math.Round(Math.Max(0.0, Math.Min(1.0, Value)) * 255.0);

    /// <summary>
    /// Multiplies the HSL lightness by Factor, capped at 1, and keeps hue, saturation and alpha:
    /// 1.2 lightens, 0.8 darkens. Black stays black.
    /// </summary>
    [return: TRtColor]
    public static int Brighten([TRtColor] int ARGB, float Factor)
    {
      var L = Math.Min(1.0f, GetBrightness(ARGB) * Factor);
      var Rec = default(TArgbColorRec);
      Rec.ARGB = HSLToColor(GetHue(ARGB) / 360f, GetSaturation(ARGB), L);
      Rec.A = GetAlpha(ARGB);
      return Rec.ARGB;
    }

    /// <summary>
    /// Opaque black for a light colour and opaque white for a dark one, judged by the perceived
    /// luminance 0.299 R + 0.587 G + 0.114 B against 128; alpha is ignored. Used both for a
    /// background behind text of this colour and for lines over a background of this colour.
    /// </summary>
    [return: TRtColor]
    public static int ContrastBackGroundARGB([TRtColor] int ARGB)
    {
      var Luminance = 0.299 * GetR(ARGB) + 0.587 * GetG(ARGB) + 0.114 * GetB(ARGB);
      if (Luminance >= 128.0)
        return ColorToARGB(255, 0, 0, 0);
      return ColorToARGB(255, 255, 255, 255);
    }

    [return: TRtColor]
    public static int ContrastBackGround(TColor Value) => ContrastBackGroundARGB(TColorToARGB(Value));

    /// <summary>
    /// A fore colour (a marker or caret line) readable over a background of this colour, by the
    /// same rule as ContrastBackGroundARGB.
    /// </summary>
    [return: TRtColor]
    public static int ContrastForeColorARGB([TRtColor] int ARGB) => ContrastBackGroundARGB(ARGB);

    /// <summary>
    /// A solid brush of ForeColor for Total, otherwise a hatch brush of the HatchStyle with the
    /// same ordinal, lines in ForeColor over BackColor. The caller frees the brush.
    /// </summary>
    public static Brush GetAreaBrush(TRtAreaStyle AreaStyle, [TRtColor] int ForeColor, [TRtColor] int BackColor)
    {
      if (AreaStyle == TRtAreaStyle.Total)
        return new SolidBrush(Color.FromArgb(ForeColor));
      return new HatchBrush((HatchStyle)(byte)AreaStyle, Color.FromArgb(ForeColor), Color.FromArgb(BackColor));
    }

    /// <summary>
    /// The colour part of a rich caption's "\c[...]" code, brackets included: "[Red]" or
    /// "[$FF102030]".
    /// </summary>
    public static string RGBToRichID(TColor Value) => "[" + ARGBToString(TColorToARGB(Value), false) + "]";

    /// <summary>
    /// Reads the text between the brackets of a "\c[...]" code.
    /// </summary>
    [return: TRtColor]
    public static int RichIDToTRtColor(string ID) => ColorToARGB(ID);

    public static TColor RichIDToTColor(string ID) => ARGBToTColor(RichIDToTRtColor(ID));

    static RtGDI()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
      var Named = new List<KnownColor>();
      var Systems = new List<KnownColor>();
      ColorNames = new Dictionary<string, KnownColor>(StringComparer.OrdinalIgnoreCase);
      foreach (KnownColor Known in Enum.GetValues(typeof(KnownColor)))
      {
        if (Known == 0 || ColorNames.ContainsKey(Known.ToString()))
          continue;
        ColorNames.Add(Known.ToString(), Known);
        if (Color.FromKnownColor(Known).IsSystemColor)
          Systems.Add(Known);
        else
          Named.Add(Known);
      }
      KnownNamed = Named.ToArray();
      KnownSystem = Systems.ToArray();
    }
  }
}
