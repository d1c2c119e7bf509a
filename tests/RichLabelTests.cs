/*
 * Checks rich captions. A caption record is measured with ParseForSize on a bitmap's Graphics, and
 * its plain text, width and height are compared with those of plain captions before it is painted.
 * A rotated label is painted through a host control. Ink decides whether anything dark was drawn.
 */
using System.Drawing;
using Borland.Vcl;
using RtRichLabel;
using Xunit;

public class RichLabelTests
{
    static TRtRichCaptionRec Rec(string Caption)
    {
        // Every record gets a fresh font at size 20, so captions measured in one test share the
        // same size.
        var r = new TRtRichCaptionRec { Font = new TRtFont(null), Caption = Caption };
        r.Font.Size = 20;
        return r;
    }

    [Fact]
    public void SuperscriptIsMeasuredSmallerAndCodesLeaveThePlainText()
    {
        using (var bmp = new Bitmap(300, 100))
        using (var g = Graphics.FromImage(bmp))
        {
            var plain = Rec("x2");
            plain.ParseForSize(g, null);
            var sup = Rec("x\\+2\\+");
            sup.ParseForSize(g, null);
            Assert.Equal("x2", sup.PlainText);
            Assert.True(sup.Width < plain.Width, $"{sup.Width} < {plain.Width}");
            var two = Rec("a\rb");
            two.ParseForSize(g, null);
            // "a\rb" is two lines, so it must measure more than one and a half times the height of
            // the one-line "x2".
            Assert.True(two.Height > plain.Height * 1.5, $"{two.Height} {plain.Height}");
            sup.X = 10; sup.Y = 10;
            sup.PaintGr(g);
            Assert.True(Ink(bmp) > 0);
        }
    }

    [Fact]
    public void RotatedLabelTurnsItsBoundsAndPaints()
    {
        var host = new TWinControl(null) { Width = 300, Height = 300 };
        var label = new TRtRichLabel(null);
        label.Parent = host;
        label.Caption = "Rotated \\+caption\\+";
        label.ForeColor = unchecked((int)0xFF000000);
        label.BackColor = unchecked((int)0xFFFFFFFF);
        label.Angle = 90;
        using (var bmp = new Bitmap(300, 300))
        using (var g = Graphics.FromImage(bmp))
        {
            label.PaintTo(g);
            Assert.True(label.Height > label.Width, $"{label.Width}x{label.Height}");
            Assert.True(Ink(bmp) > 0);
        }
    }

    /// <summary>
    /// Counts pixels that are not fully transparent and have all three colour channels below 100;
    /// on a fresh bitmap this is zero until something dark is drawn.
    /// </summary>
    internal static int Ink(Bitmap B)
    {
        int n = 0;
        for (int x = 0; x < B.Width; x++)
            for (int y = 0; y < B.Height; y++)
            {
                var c = B.GetPixel(x, y);
                if (c.A > 0 && c.R < 100 && c.G < 100 && c.B < 100) n++;
            }
        return n;
    }
}
