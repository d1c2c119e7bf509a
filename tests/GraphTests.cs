using System.Drawing;
using Borland.Vcl;
using RtAxis;
using RtGraph2D;
using RtSeries;
using RtVectors;
using Xunit;

public class GraphTests
{
    internal class Chart
    {
        public TForm Form;
        public TRtGraph2D Graph;
        public TRtAxis X, Y;
        public TRtDoubleVector XData, YData;
        public Chart()
        {
            Form = new TForm(null) { Width = 420, Height = 320 };
            Graph = new TRtGraph2D(Form) { Parent = Form, Left = 0, Top = 0, Width = 400, Height = 300 };
            X = new TRtAxis(Form) { Parent = Graph, Position = TRtAxisPosition.Bottom };
            Y = new TRtAxis(Form) { Parent = Graph, Position = TRtAxisPosition.Left };
            Graph.PrimaryXAxis = X;
            Graph.PrimaryYAxis = Y;
            XData = new TRtDoubleVector(Form);
            YData = new TRtDoubleVector(Form);
        }
        public Bitmap Draw()
        {
            var b = new Bitmap(Graph.Width, Graph.Height);
            // The first paint lays the graph out, as a window's first paint does; the next one shows it.
            for (int i = 0; i < 2; i++) using (var g = Graphics.FromImage(b)) { g.Clear(Color.White); Graph.PaintGr(g); }
            return b;
        }
    }

    internal static int Count(Bitmap B, Color C)
    {
        int n = 0;
        for (int x = 0; x < B.Width; x++) for (int y = 0; y < B.Height; y++) { var p = B.GetPixel(x, y); if (System.Math.Abs(p.R - C.R) < 60 && System.Math.Abs(p.G - C.G) < 60 && System.Math.Abs(p.B - C.B) < 60) n++; }
        return n;
    }

    [Fact]
    public void LineAndPointSeriesDrawAndAreFound()
    {
        var c = new Chart();
        c.Graph.BeginUpdate();
        c.XData.AddRange(0, 1, 2, 3, 4);
        c.YData.AddRange(10, 30, 20, 40, 25);
        var line = new TRtLineSeries(c.Form) { XAxis = c.X, YAxis = c.Y, XData = c.XData, YData = c.YData };
        line.Line.Color = unchecked((int)0xFFFF0000);
        var points = new TRtPointSeries(c.Form) { XAxis = c.X, YAxis = c.Y, XData = c.XData, YData = c.YData };
        points.Line.Visible = false;
        c.Graph.EndUpdate();
        c.Graph.Calculate();
        Assert.True(c.X.Start <= 0 && c.X.Stop >= 4);
        Assert.True(c.Y.Start <= 10 && c.Y.Stop >= 40);
        using (var b = c.Draw()) Assert.True(Count(b, Color.Red) > 50);
        var hit = c.Graph.FindSeriesPoint((int)c.X.NumberToWorld(3), (int)c.Y.NumberToWorld(40));
        Assert.True(hit.Found);
        Assert.Equal(3, hit.Index);
        c.Form.Free();
        // A log axis too narrow for even one label still lays out (run aside, so a hang fails).
        var n = new Chart();
        n.Graph.Width = 8;
        n.XData.AddRange(1, 10, 100, 1000000);
        n.YData.AddRange(1, 2, 3, 4);
        new TRtLineSeries(n.Form) { XAxis = n.X, YAxis = n.Y, XData = n.XData, YData = n.YData };
        n.X.Scaling = TRtAxisScaling.Log;
        Assert.True(System.Threading.Tasks.Task.Run(() => { n.Graph.Calculate(); n.Draw().Dispose(); }).Wait(10000));
        n.Form.Free();
        // Two values without symbols still make a line.
        var two = new Chart();
        two.XData.AddRange(0, 4);
        two.YData.AddRange(10, 40);
        var short_ = new TRtLineSeries(two.Form) { XAxis = two.X, YAxis = two.Y, XData = two.XData, YData = two.YData };
        short_.Line.Color = unchecked((int)0xFFFF0000);
        two.Graph.Calculate();
        using (var b = two.Draw()) Assert.True(Count(b, Color.Red) > 50);
        two.Form.Free();
    }

    [Fact]
    public void ZoomedTwistedVerticalAxisClipsTheSeriesToTheDataArea()
    {
        var c = new Chart();
        c.XData.AddRange(0, 1, 2, 3, 4);
        c.YData.AddRange(0, 100, 0, 100, 0);
        new TRtLineSeries(c.Form) { XAxis = c.X, YAxis = c.Y, XData = c.XData, YData = c.YData }.Line.Color = unchecked((int)0xFFFF0000);
        c.Y.Twisted = true; // Start at the top, so the values below 50 lie above the data area
        c.Graph.Calculate();
        c.Draw();
        c.Y.ZoomIn(50, 100);
        using (var b = c.Draw())
        {
            int top = (int)c.Graph.FDrawingArea.Y - 2, n = 0;
            for (int x = 0; x < b.Width; x++) for (int y = 0; y < top; y++) if (b.GetPixel(x, y).R > 200 && b.GetPixel(x, y).G < 60) n++;
            Assert.Equal(0, n);
        }
        c.Form.Free();
    }

    [Fact]
    public void SeriesMissingAnAxisOrDataDrawsNothing()
    {
        var c = new Chart();
        c.XData.AddRange(0, 1, 2);
        c.YData.AddRange(1, 2, 3);
        var line = new TRtLineSeries(c.Form) { XAxis = c.X, XData = c.XData, YData = c.YData };
        line.Line.Color = unchecked((int)0xFFFF0000);
        // One vector is enough (the other becomes the index), none is not.
        var noData = new TRtLineSeries(c.Form) { XAxis = c.X, YAxis = c.Y };
        noData.Line.Color = unchecked((int)0xFFFF0000);
        c.Graph.Calculate();
        using (var b = c.Draw()) Assert.Equal(0, Count(b, Color.Red));
        c.Form.Free();
    }

    [Fact]
    public void DataVectorStatisticsFollowEdits()
    {
        var form = new TForm(null);
        TRtDoubleVector V(params double[] v) { var r = new TRtDoubleVector(form); r.AddRange(v); return r; }
        // Each case reads the statistics first, so the edit meets values already counted.
        var v = V(1, 5, 3);
        Assert.Equal(5, v.Maximum);
        v[2] = 9;
        Assert.Equal(9, v.Maximum);
        v = V(1, 5, 3);
        Assert.Equal(9, v.Sum);
        v.Insert(1, 2);
        Assert.Equal(11, v.Sum);
        v = V(1, 5, 3);
        Assert.Equal(1, v.MaximumIdx);
        v.Delete(0);
        Assert.Equal(0, v.MaximumIdx);
        v = V(1, 5, 3);
        Assert.Equal(9, v.Sum);
        v.Delete(2);
        v.Add(4);
        Assert.Equal(10, v.Sum);
        // Outlier marks stay on their values when an earlier value goes; taking one off leaves the rest.
        v = V(1, 5, 3, 8);
        v.AddOutlier(1);
        v.AddOutlier(3);
        v.Delete(0);
        Assert.True(v.IsOutlier(0) && v.IsOutlier(2));
        v.RemoveOutlier(0);
        Assert.True(v.IsOutlier(2));
        // OnlyAscending: outliers are skipped but the other values still compared, and Clear starts afresh.
        v = V(3, 2, 1, 10);
        v.AddOutlier(3);
        Assert.False(v.OnlyAscending);
        v.Clear();
        v.AddRange(1, 2, 3);
        Assert.True(v.OnlyAscending);
        // A boolean vector filled to its capacity deletes an entry.
        var b = new TRtBooleanVector(2);
        b.Add(true); b.Add(false);
        b.Delete(0);
        Assert.Equal(1, b.Count);
        Assert.False(b[0]);
        form.Free();
    }

    [Fact]
    public void AxisKeepsEventTicksLogStartAndEndsItsUpdates()
    {
        var c = new Chart();
        c.XData.AddRange(0, 1, 2, 3, 4);
        c.YData.AddRange(-3, -1, 0, -2, -4);
        new TRtLineSeries(c.Form) { XAxis = c.X, YAxis = c.Y, XData = c.XData, YData = c.YData };
        // Ticks made by OnGetTicks are the ones the axis keeps.
        c.X.OnGetTicks += s => { c.X.Ticks.Add(c.X.NumberToWorld(2.5)); c.X.MajoGridrTick.Add(true); };
        // A log axis with no positive value below its stop starts at 0.01, not at the stop.
        c.Y.Scaling = TRtAxisScaling.Log;
        c.Y.StopEnd = TRtAxisEnd.Fixed;
        c.Y.Stop = 100;
        c.Graph.Calculate();
        c.Draw().Dispose();
        Assert.Equal(1, c.X.Ticks.Count);
        Assert.Equal(c.X.NumberToWorld(2.5), c.X.Ticks[0]);
        Assert.True(c.Y.Start < 1 && c.Y.Stop == 100);
        // A rescale that overflows still ends the graph's update.
        var big = new TRtDoubleVector(c.Form);
        big.AddRange(double.MaxValue, 1);
        new TRtLineSeries(c.Form) { XAxis = c.X, YAxis = c.Y, XData = c.XData, YData = big };
        new TRtLineSeries(c.Form) { XAxis = c.X, YAxis = c.Y, XData = c.XData, YData = new TRtDoubleVector(c.Form) };
        Assert.Throws<System.OverflowException>(() => c.Y.ShrinkOtherYs());
        Assert.False(c.Graph.Updating());
        c.Y.Start = c.Y.Stop;
        var rescale = typeof(TRtAxis).GetMethod("DsgnRescaleSeriesVectors", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        Assert.ThrowsAny<System.Exception>(() => rescale.Invoke(c.Y, null));
        Assert.False(c.Graph.Updating());
        c.Form.Free();
    }
}
