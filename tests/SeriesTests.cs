/*
 * Builds each series type on small known data over the shared chart helper. It then checks the
 * drawing by counting red pixels, the axis range each series demands, and FindPoint hit tests at
 * data coordinates. Draw calculates and paints; Hit turns data coordinates into pixels through the
 * axes and asks the series for the point index.
 */
using System.Drawing;
using RtAxis;
using RtBars;
using RtBubbles;
using RtArrows;
using RtOHLC;
using RtSeries;
using RtVectors;
using Xunit;

// Jobs 2-6: each series type on known data, its axis ranges, its hit test and a drawing.
public class SeriesTests
{
    /// <summary>
    /// 0xFFFF0000 does not fit a signed int, hence unchecked; series drawn in this colour are what
    /// Draw counts.
    /// </summary>
    const int Red = unchecked((int)0xFFFF0000);

    static TRtDoubleVector V(GraphTests.Chart c, params double[] values)
    {
        var v = new TRtDoubleVector(c.Form);
        v.AddRange(values);
        return v;
    }

    static GraphTests.Chart Chart(double[] x, double[] y)
    {
        var c = new GraphTests.Chart();
        c.XData.AddRange(x); c.YData.AddRange(y);
        return c;
    }

    // Calculates and draws; returns the number of reddish pixels.
    static int Draw(GraphTests.Chart c)
    {
        c.Graph.Calculate();
        using (var b = c.Draw()) return GraphTests.Count(b, Color.Red);
    }

    static int Hit(GraphTests.Chart c, TRtSeries s, double x, double y) =>
        s.FindPoint((int)System.Math.Round(c.X.NumberToWorld(x)), (int)System.Math.Round(c.Y.NumberToWorld(y)));

    [Fact]
    public void ErrorBarsWidenTheRange()
    {
        var c = Chart(new double[] { 1, 2, 3 }, new double[] { 10, 20, 30 });
        var s = new TRtPointWithErrorSeries(c.Form) { XAxis = c.X, YAxis = c.Y, XData = c.XData, YData = c.YData,
            DeltaXPlus = V(c, 0, 0, 2), DeltaXMinus = V(c, 3, 0, 0), DeltaYPlus = V(c, 0, 0, 15), DeltaYMinus = V(c, 8, 0, 0) };
        s.ErrorIndicator.Color = Red;
        Assert.True(Draw(c) > 20);
        // In X, point 1 reaches 1 - 3 = -2 and point 3 reaches 3 + 2 = 5; in Y, point 1 reaches 10
        // - 8 = 2 and point 3 reaches 30 + 15 = 45.
        Assert.True(c.X.Start <= -2 && c.X.Stop >= 5, c.X.Start + ".." + c.X.Stop);
        Assert.True(c.Y.Start <= 2 && c.Y.Stop >= 45, c.Y.Start + ".." + c.Y.Stop);
        // An outlier in a deviation vector hides its point, upper bar included.
        s.DeltaYPlus.AddOutlier(2);
        Draw(c);
        // With point 3 hidden, the highest remaining value is 20, so the range must drop below 40.
        Assert.True(c.Y.Stop < 40, c.Y.Start + ".." + c.Y.Stop);
        c.Form.Free();
    }

    [Fact]
    public void BarsByStyleWithLabelsAndStacking()
    {
        foreach (var style in new[] { TRtBarStyle.Flat, TRtBarStyle.Cuboid, TRtBarStyle.Cylinder })
        {
            // X holds the class edges: four bars between five edges.
            var c = Chart(new double[] { 0, 1, 2, 3, 4 }, new double[] { 3, 5, 2, 4 });
            var asked = new System.Collections.Generic.List<int>();
            var bars = new TRtBars(c.Form) { BarStyle = style, LabelPosition = TRtBarLabelPosition.OnTopOfBar, LabelFrom = TRtLabelStyle.Value };
            bars.OnGetLabel += (object sender, ref TRtGetLabelEventArgs e) => { asked.Add(e.Index); e.Caption = "#" + e.Index; };
            bars.XAxis = c.X; bars.YAxis = c.Y; bars.XData = c.XData; bars.YData = c.YData;
            bars.Area.ForeColor = Red; bars.Area.BackColor = Red;
            Assert.True(Draw(c) > 200, style.ToString());
            Assert.True(c.Y.Start <= 0 && c.Y.Stop >= 5);
            // Labels are asked for indices 0 to 3; Distinct removes repeats when a label is asked
            // for more than once.
            Assert.Equal(new[] { 0, 1, 2, 3 }, System.Linq.Enumerable.Distinct(asked));
            // x 1.5 lies between edges 1 and 2, in bar 1 of height 5, so y 2.5 hits it; x 2.5 lies
            // in bar 2 of height 2, so y 4 is above it.
            Assert.Equal(1, Hit(c, bars, 1.5, 2.5));
            Assert.Equal(-1, Hit(c, bars, 2.5, 4));
            // A second series stacked on the first reaches the sums.
            var top = new TRtBars(c.Form) { OverlayStyle = TRtBarsOverlayStyle.Stack, XAxis = c.X, YAxis = c.Y, XData = c.XData, YData = V(c, 1, 1, 6, 1) };
            bars.OverlayStyle = TRtBarsOverlayStyle.Stack;
            Draw(c);
            // The stacked sums are 3+1, 5+1, 2+6 and 4+1, that is 4, 6, 8 and 5. So the range must
            // reach 8, and y 6 at x 2.5 lies in the top bar's part from 2 to 8.
            Assert.True(c.Y.Stop >= 8, c.Y.Stop.ToString());
            Assert.Equal(2, Hit(c, top, 2.5, 6));
            c.Form.Free();
        }
        // A bar series not yet joined to a graph turns horizontal all the same.
        var loose = new TRtBars(null) { BarsHorizontal = true };
        Assert.True(loose.BarsHorizontal);
    }

    [Fact]
    public void BubblesByRadius()
    {
        foreach (var elliptical in new[] { false, true })
        {
            var c = Chart(new double[] { 0, 10, 20 }, new double[] { 0, 10, 0 });
            var b = new TRtBubbles(c.Form) { Elliptical = elliptical, XAxis = c.X, YAxis = c.Y, XData = c.XData, YData = c.YData, RadiusData = V(c, 1, 3, 1) };
            b.Line.Color = Red;
            Assert.True(Draw(c) > 100);
            Assert.Equal(1, Hit(c, b, 10, 10));
            // y 12.5 is 2.5 from the centre (10, 10), inside radius 3, while y 4 is 6 away and
            // misses.
            Assert.Equal(1, Hit(c, b, 10, 12.5));
            Assert.Equal(-1, Hit(c, b, 10, 4));
            Assert.Equal(2, Hit(c, b, 20, 0));
            c.Form.Free();
        }
    }

    [Fact]
    public void ArrowsReachTheirHeads()
    {
        var c = Chart(new double[] { 0, 5 }, new double[] { 0, 5 });
        var a = new TRtArrows(c.Form) { XAxis = c.X, YAxis = c.Y, XData = c.XData, YData = c.YData, DeltaX = V(c, 10, -8), DeltaY = V(c, 2, 7) };
        a.Line.Color = Red;
        Assert.True(Draw(c) > 20);
        // The heads lie at (0, 0) + (10, 2) = (10, 2) and at (5, 5) + (-8, 7) = (-3, 12), which
        // sets the minimum ranges.
        Assert.True(c.X.Start <= -3 && c.X.Stop >= 10, c.X.Start + ".." + c.X.Stop);
        Assert.True(c.Y.Start <= 0 && c.Y.Stop >= 12, c.Y.Start + ".." + c.Y.Stop);
        Assert.Equal(1, Hit(c, a, 5, 5));
        Assert.Equal(0, Hit(c, a, 0, 0));
        // Each arrow ends in a head (3 line widths long, 2 to each side): red reaches well beside
        // the line just before its tip, where the line alone leaves none.
        a.Line.Width = 3;
        using (var b = c.Draw())
        {
            PointF p = new PointF(c.X.NumberToWorld(0), c.Y.NumberToWorld(0)), t = new PointF(c.X.NumberToWorld(10), c.Y.NumberToWorld(2));
            double dx = t.X - p.X, dy = t.Y - p.Y, len = System.Math.Sqrt(dx * dx + dy * dy);
            int beside = 0;
            for (int x = (int)t.X - 10; x <= t.X + 10; x++) for (int y = (int)t.Y - 10; y <= t.Y + 10; y++)
            {
                var px = b.GetPixel(x, y);
                // along is the signed distance from the tip along the arrow's direction, negative
                // behind the tip; across is the distance from the line through the arrow. Red
                // pixels more than 3 pixels off that line and behind the tip are counted as head.
                double along = ((x - t.X) * dx + (y - t.Y) * dy) / len, across = System.Math.Abs((x - t.X) * dy - (y - t.Y) * dx) / len;
                if (along < 0 && across > 3 && px.R > 200 && px.G < 100) beside++;
            }
            Assert.True(beside > 10, beside.ToString());
        }
        c.Form.Free();
    }

    [Fact]
    public void OHLCAndCandleSticks()
    {
        foreach (var candles in new[] { false, true })
        {
            var c = new GraphTests.Chart();
            c.XData.AddRange(1, 2, 3);
            TRtCustomOHLC s = candles ? (TRtCustomOHLC)new TRtCandleSticks(c.Form) : new TRtOHLC(c.Form);
            s.XAxis = c.X; s.YAxis = c.Y; s.XData = c.XData;
            s.OpenData = V(c, 10, 12, 11); s.CloseData = V(c, 12, 11, 14);
            s.HighData = V(c, 13, 15, 16); s.LowData = V(c, 8, 10, 9);
            s.Line.Color = Red;
            Assert.True(Draw(c) > 20);
            Assert.True(c.Y.Start <= 8 && c.Y.Stop >= 16, c.Y.Start + ".." + c.Y.Stop);
            // Bar 2 spans low 10 to high 15, so y 14 hits it and y 9 lies below it.
            Assert.Equal(1, Hit(c, s, 2, 14));
            Assert.Equal(-1, Hit(c, s, 2, 9));
            c.Form.Free();
        }
    }
}
