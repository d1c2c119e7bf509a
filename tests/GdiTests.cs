/*
 * Checks the colour helpers, the math helpers and the drawing helpers by value. These cover
 * conversion between TColor, where red is the low byte, and ARGB integers; colour names and hex
 * text; lightness, HSL and contrast choices; hatch and solid area brushes; rich-text colour codes;
 * the band-matrix solver, polynomial evaluation and log rounding; and rectangle overlap. Tolerance
 * compares doubles within an epsilon for the solver's result.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Borland.Vcl;
using RtGDI;
using Xunit;
using Gdi = RtGDI.Units.RtGDI;

public class GdiTests
{
    [Fact]
    public void TColorAndArgbSwapByteOrder()
    {
        // TColor 0x00332211 holds red 0x11, green 0x22 and blue 0x33, which gives ARGB 0xFF112233
        // with full alpha.
        Assert.Equal(unchecked((int)0xFF112233), Gdi.TColorToARGB((TColor)0x00332211));
        // Alpha is dropped on the way to a TColor.
        Assert.Equal((TColor)0x00332211, Gdi.ARGBToTColor(unchecked((int)0x80112233)));
        // For 0x80112233, alpha is the top byte 0x80, red is 0x11 and blue is the low byte 0x33.
        Assert.Equal((byte)0x80, Gdi.GetAlpha(unchecked((int)0x80112233)));
        Assert.Equal((byte)0x11, Gdi.GetR(unchecked((int)0x80112233)));
        Assert.Equal((byte)0x33, Gdi.GetB(unchecked((int)0x80112233)));
        // A system TColor (clSystemColor + COLOR_HIGHLIGHTTEXT) takes the current system colour.
        Assert.Equal(SystemColors.HighlightText.ToArgb(), Gdi.TColorToARGB(TColor.clHighlightText));
    }

    [Fact]
    public void ColourTextRoundTrips()
    {
        int gray = Gdi.ColorToARGB("LightGray");
        Assert.Equal(Color.LightGray.ToArgb(), gray);
        Assert.Equal("LightGray", Gdi.ARGBToString(gray, false));
        // Case and surrounding spaces are ignored when a name is parsed.
        Assert.Equal(gray, Gdi.ColorToARGB(" lightgray "));
        Assert.Equal("Transparent", Gdi.ARGBToString(Gdi.ColorToARGB("Transparent"), false));

        int halfRed = unchecked((int)0x80FF0000);
        // A colour with partial alpha has no name, so it is written as $ with the eight hex digits
        // AARRGGBB.
        Assert.Equal("$80FF0000", Gdi.ARGBToString(halfRed, false));
        Assert.Equal(halfRed, Gdi.ColorToARGB("$80FF0000"));

        int control = SystemColors.Control.ToArgb();
        // With the flag set to true, the text of a system colour still parses back to the same
        // ARGB value.
        Assert.Equal(control, Gdi.ColorToARGB(Gdi.ARGBToString(control, true)));
        Assert.Throws<EConvertError>(() => Gdi.ColorToARGB("NoSuchColour"));
    }

    [Fact]
    public void BrightenScalesLightnessAndKeepsAlpha()
    {
        // Gray 0x80 scaled by 0.5 gives 0x40 on every channel.
        Assert.Equal(unchecked((int)0xFF404040), Gdi.Brighten(unchecked((int)0xFF808080), 0.5f));
        // A factor of 1 leaves the colour as it is, and alpha 0x80 is kept.
        Assert.Equal(unchecked((int)0x80FF0000), Gdi.Brighten(unchecked((int)0x80FF0000), 1f));
        int lighter = Gdi.Brighten(Color.Navy.ToArgb(), 1.2f);
        Assert.True(Gdi.GetBrightness(lighter) > Gdi.GetBrightness(Color.Navy.ToArgb()));
        // Brightening keeps the hue to within one degree.
        Assert.Equal(Color.Navy.GetHue(), Gdi.GetHue(lighter), 1);
        // Black has lightness 0, so no factor moves it.
        Assert.Equal(Color.Black.ToArgb(), Gdi.Brighten(Color.Black.ToArgb(), 1.3f));
    }

    [Fact]
    public void HslRoundTrip()
    {
        int orange = Color.Orange.ToArgb();
        // GetHue gives degrees, while HSLToColor takes a hue from 0 to 1, hence the division by
        // 360.
        Assert.Equal(orange, Gdi.HSLToColor(Gdi.GetHue(orange) / 360f, Gdi.GetSaturation(orange), Gdi.GetBrightness(orange)));
        // A hue of 1 is the full circle, the same as 0, which is red.
        Assert.Equal(Color.Red.ToArgb(), Gdi.HSLToColor(1f, 1f, 0.5f));
    }

    [Fact]
    public void ContrastIsBlackOnLightAndWhiteOnDark()
    {
        Assert.Equal(Color.White.ToArgb(), Gdi.ContrastBackGroundARGB(Color.Navy.ToArgb()));
        Assert.Equal(Color.Black.ToArgb(), Gdi.ContrastBackGroundARGB(Color.Yellow.ToArgb()));
        Assert.Equal(Color.Black.ToArgb(), Gdi.ContrastBackGround(TColor.clWhite));
        Assert.Equal(Color.White.ToArgb(), Gdi.ContrastForeColorARGB(Color.Blue.ToArgb()));
    }

    [Fact]
    public void AreaStyleOrdinalIsHatchStyleAndTotalIsSolid()
    {
        // Each ordinal below Total has the name and the number of a HatchStyle, so casting the
        // ordinal gives the right hatch.
        for (int i = 0; i < (int)TRtAreaStyle.Total; i++)
            Assert.Equal((HatchStyle)i, (HatchStyle)Enum.Parse(typeof(HatchStyle), ((TRtAreaStyle)i).ToString()));
        // Total is 53, so every one of the 53 hatch ordinals comes before it, and Total itself
        // selects a solid brush.
        Assert.Equal(53, (int)TRtAreaStyle.Total);
        using (var solid = (SolidBrush)Gdi.GetAreaBrush(TRtAreaStyle.Total, Color.Navy.ToArgb(), 0))
            Assert.Equal(Color.Navy.ToArgb(), solid.Color.ToArgb());
        using (var hatch = (HatchBrush)Gdi.GetAreaBrush(TRtAreaStyle.Cross, Color.Blue.ToArgb(), Color.Transparent.ToArgb()))
        {
            Assert.Equal(HatchStyle.Cross, hatch.HatchStyle);
            Assert.Equal(Color.Blue.ToArgb(), hatch.ForegroundColor.ToArgb());
            Assert.Equal(Color.Transparent.ToArgb(), hatch.BackgroundColor.ToArgb());
        }
    }

    [Fact]
    public void RichColourCodeRoundTrips()
    {
        // TColor 0x0000FF is pure red and has a name. 0x030201 has red 01, green 02 and blue 03,
        // so it is written as $FF010203.
        Assert.Equal("[Red]", Gdi.RGBToRichID((TColor)0x0000FF));
        Assert.Equal("[$FF010203]", Gdi.RGBToRichID((TColor)0x030201));
        Assert.Equal((TColor)0x030201, Gdi.RichIDToTColor("$FF010203"));
        Assert.Equal(Color.Red.ToArgb(), Gdi.RichIDToTRtColor("red"));
    }

    [Fact]
    public void BandMatrixSolvesTridiagonalSystem()
    {
        // Rows of [2 1 0 0; 1 2 1 0; 0 1 2 1; 0 0 1 2], stored by band: diagonal at index 1.
        double[][] mat = { new[] { 0.0, 2, 1 }, new[] { 1.0, 2, 1 }, new[] { 1.0, 2, 1 }, new[] { 1.0, 2, 0 } };
        // The right side is A times [1,2,3,4]: 2+2=4, 1+4+3=8, 2+6+4=12 and 3+8=11.
        double[] b = { 4, 8, 12, 11 };
        // Four rows with one sub- and one super-diagonal. The solution replaces b.
        RtMath.Units.RtMath.SolveBandMatrix(4, 1, 1, ref mat, ref b);
        Assert.Equal(new[] { 1.0, 2, 3, 4 }, b, new Tolerance(1e-12));
        // The exception's message is the localisation key itself, not a translated text.
        var e = Assert.Throws<ArithmeticException>(() => RtMath.Units.RtMath.SolveBandMatrix(2, 1, 1, ref mat, ref b));
        Assert.Equal("RtLocalize:sNotEnoughData", e.Message);
    }

    [Fact]
    public void PolynomUsesAscendingCoefficients()
    {
        // The coefficients are ascending, so the result is 1 + 3*2 + 2*2*2 = 15.
        Assert.Equal(15.0, RtMath.Units.RtMath.Polynom(2, new[] { 1.0, 3, 2 }));
    }

    [Fact]
    public void LogRoundingAndLastSignificantDigit()
    {
        // With MajorPart above 1 the bounds are powers of ten whose exponent is a multiple of three.
        Assert.Equal(1e6, RtMath.Units.RtMath.RoundLogUp(2000, 10, 1));
        Assert.Equal(1e-3, RtMath.Units.RtMath.RoundLogDown(0.5, 10, 1));
        // Zero has no significant digit, and the result is 0.
        Assert.Equal(0, RtMath.Units.RtMath.LastSignificant(0));
    }

    [Fact]
    public void RectanglesOverlapWhicheverIsLarger()
    {
        var big = new RectangleF(0, 0, 100, 20);
        var small = new RectangleF(40, 5, 10, 10);
        Assert.True(RtDrawing.Units.RtDrawing.RectanglesOverlaping(small, big));
        Assert.True(RtDrawing.Units.RtDrawing.RectanglesOverlaping(big, small));
        // The third rectangle starts at x 101, beyond big's right edge at 100.
        Assert.False(RtDrawing.Units.RtDrawing.RectanglesOverlaping(big, new RectangleF(101, 5, 10, 10)));
    }

    /// <summary>
    /// GetHashCode returns 0 for every value, so any hashed use falls back on Equals, which accepts
    /// values within eps.
    /// </summary>
    private sealed class Tolerance : System.Collections.Generic.IEqualityComparer<double>
    {
        private readonly double eps;
        public Tolerance(double eps) { this.eps = eps; }
        public bool Equals(double x, double y) => Math.Abs(x - y) <= eps;
        public int GetHashCode(double d) => 0;
    }
}
