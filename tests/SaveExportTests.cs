/*
 * Round-trips a fully configured graph through a stream, a file, XML and an INI file, and exports
 * it as image files, a bitmap, a printed page and clipboard data. Chart builds either the full set
 * of axes, series, marker and legend or a bare form with only a graph and bars. RoundTrip writes
 * from a full chart, reads into a bare one under the same form name, and Same compares the result
 * against a freshly built full chart. Reds counts strongly red pixels to show that the red line
 * survived an export.
 */
using System.Drawing;
using System.IO;
using Borland.Vcl;
using RtAxis;
using RtGraph2D;
using RtSeries;
using RtVectors;
using Xunit;

// Save/load, image export, print, clipboard and dataset-linked vectors (jobs 20-23, 26).
public class SaveExportTests
{
    /// <summary>
    /// Owns one form; every component is created with the form as owner and a fixed name, which is
    /// what Get looks up.
    /// </summary>
    public class Chart
    {
        public TForm Form;
        public TRtGraph2D Graph;
        public Chart(string FormName, bool Full)
        {
            Form = new TForm(null) { Name = FormName, Width = 420, Height = 320 };
            Graph = new TRtGraph2D(Form) { Name = "Graph1", Parent = Form, Left = 0, Top = 0, Width = 400, Height = 300 };
            // GetTypedSeries knows no bars class, so a bars series is read into the one the form holds.
            var bars = new RtBars.TRtBars(Form) { Name = "Bars1" };
            // A bare chart stops here with only the form, graph and bars, so a read must create
            // the other components under their saved names for Same to find them.
            if (!Full) return;
            var x = new TRtAxis(Form) { Name = "XAxis", Parent = Graph, Position = TRtAxisPosition.Bottom, Caption = "Time" };
            var y = new TRtAxis(Form) { Name = "YAxis", Parent = Graph, Position = TRtAxisPosition.Left, Caption = "Volts" };
            y.MajorTickLength = 9;
            y.NumbersColor = unchecked((int)0xFF008000);
            y.StartEnd = TRtAxisEnd.Fixed; y.StopEnd = TRtAxisEnd.Fixed;
            // Start -5 and Stop 60 with both ends fixed give the Y axis a range that Same compares
            // only when values are stored.
            y.Start = -5; y.Stop = 60;
            x.Scaling = TRtAxisScaling.Rubrics;
            Graph.PrimaryXAxis = x;
            Graph.PrimaryYAxis = y;
            Graph.Caption = "Saved graph";
            Graph.BackColor = unchecked((int)0xFFEEEEDD);
            Graph.DataAreaColor = unchecked((int)0xFFF0F8FF);
            Graph.DistanceBorderAxisLeft = 12;
            Graph.Zoom.HScrollbarVisible = true;
            var xd = new TRtDoubleVector(Form) { Name = "XData" };
            var yd = new TRtDoubleVector(Form) { Name = "YData" };
            xd.AddRange(0, 1, 2, 3, 4);
            yd.AddRange(10, 30, 20, 40, 25);
            var line = new TRtLineSeries(Form) { Name = "Line1", XAxis = x, YAxis = y, XData = xd, YData = yd };
            line.Line.Color = unchecked((int)0xFFFF0000);
            line.Line.Width = 3;
            var points = new TRtPointSeries(Form) { Name = "Points1", XAxis = x, YAxis = y, XData = xd, YData = yd };
            points.Line.Visible = false;
            var rd = new TRtDoubleVector(Form) { Name = "RData" };
            rd.AddRange(0.2, 0.3, 0.1, 0.4, 0.2);
            var bubbles = new RtBubbles.TRtBubbles(Form) { Name = "Bubbles1", XAxis = x, YAxis = y, XData = xd, YData = yd, RadiusData = rd };
            bars.XAxis = x; bars.YAxis = y; bars.XData = xd; bars.YData = yd;
            bars.LabelPosition = RtBars.TRtBarLabelPosition.InTop;
            var marker = new RtMarkers.TRtVerticalMarker(Form) { Name = "Marker1", Parent = Graph, XAxis = x, Caption = "here" };
            marker.X = 2.5;
            var legend = new RtLegend.TRtLegend(Form) { Name = "Legend1", Parent = Graph, Graph = Graph, Caption = "Legend" };
            legend.Position = RtLegend.TRtLegendPosition.Bottom;
            legend.Columns = 3;
            marker.Line.Color = unchecked((int)0xFF0000FF);
            Graph.Calculate();
        }
        /// <summary>
        /// Looks up a component owned by the form by name; the as cast yields null both when the
        /// name is missing and when the component is of another type.
        /// </summary>
        public T Get<T>(string Name) where T : class => TComponentHelper.FindComponent(Form, Name) as T;
    }

    /// <summary>
    /// Compares chart B against the reference A property by property. This includes identity checks
    /// that B's graph, series and bars point at B's own axes and vectors rather than at copies.
    /// With Values false, the Y range and the data values are skipped.
    /// </summary>
    static void Same(Chart A, Chart B, bool Values)
    {
        var g = B.Graph;
        Assert.Equal("Saved graph", g.Caption);
        Assert.Equal(A.Graph.BackColor, g.BackColor);
        Assert.Equal(A.Graph.DataAreaColor, g.DataAreaColor);
        Assert.Equal(12f, g.DistanceBorderAxisLeft);
        Assert.True(g.Zoom.HScrollbarVisible);
        var x = B.Get<TRtAxis>("XAxis");
        var y = B.Get<TRtAxis>("YAxis");
        Assert.NotNull(x);
        Assert.Same(x, g.PrimaryXAxis);
        Assert.Same(y, g.PrimaryYAxis);
        Assert.Equal("Volts", y.Caption);
        Assert.Equal(9f, y.MajorTickLength);
        Assert.Equal(TRtAxisPosition.Left, y.Position);
        Assert.Equal(unchecked((int)0xFF008000), y.NumbersColor);
        Assert.Equal(TRtAxisEnd.Fixed, y.StartEnd);
        var ay = A.Get<TRtAxis>("YAxis");
        // EndRounding is compared with the reference rather than with a literal, since the chart
        // never sets it.
        Assert.Equal(ay.EndRounding, y.EndRounding);
        if (Values) { Assert.Equal(ay.Start, y.Start); Assert.Equal(ay.Stop, y.Stop); } // the range is stored with the values
        Assert.Equal(TRtAxisScaling.Rubrics, x.Scaling);
        var line = B.Get<TRtLineSeries>("Line1");
        Assert.IsType<TRtLineSeries>(line);
        Assert.Equal(unchecked((int)0xFFFF0000), line.Line.Color);
        Assert.Equal(3f, line.Line.Width);
        Assert.Same(x, line.XAxis);
        Assert.IsType<TRtPointSeries>(B.Get<TRtSeries>("Points1"));
        // The bubbles' radius vector must be the very component named RData, not a new vector.
        Assert.Same(B.Get<TRtDoubleVector>("RData"), Assert.IsType<RtBubbles.TRtBubbles>(B.Get<TRtSeries>("Bubbles1")).RadiusData);
        var bars = B.Get<RtBars.TRtBars>("Bars1");
        Assert.Same(y, bars.YAxis);
        Assert.Equal(RtBars.TRtBarLabelPosition.InTop, bars.LabelPosition);
        var marker = B.Get<RtMarkers.TRtVerticalMarker>("Marker1");
        Assert.NotNull(marker);
        Assert.Equal(2.5, marker.X);
        Assert.Equal("here", marker.Caption);
        Assert.Equal(unchecked((int)0xFF0000FF), marker.Line.Color);
        var legend = B.Get<RtLegend.TRtLegend>("Legend1");
        Assert.NotNull(legend);
        Assert.Equal("Legend", legend.Caption);
        Assert.Equal(RtLegend.TRtLegendPosition.Bottom, legend.Position);
        Assert.Equal(3, legend.Columns);
        if (Values)
        {
            Assert.Same(B.Get<TRtDoubleVector>("YData"), line.YData);
            Assert.Equal(5, line.YData.Count);
            Assert.Equal(new double[] { 10, 30, 20, 40, 25 }, new[] { line.YData[0], line.YData[1], line.YData[2], line.YData[3], line.YData[4] });
        }
    }

    static void RoundTrip(System.Action<Chart> Write, System.Action<Chart> Read, bool Values)
    {
        var a = new Chart("SaveForm", true);
        Write(a);
        // Expected is built while the writer still exists, under its own name. The writer is then
        // freed before the bare chart reuses the name SaveForm, so at read time only one form of
        // that name exists.
        var expected = new Chart("Expected", true);
        a.Form.Free();
        var b = new Chart("SaveForm", false);
        // Both remaining forms are freed even when the read or a comparison throws.
        try { Read(b); Same(expected, b, Values); }
        finally { b.Form.Free(); expected.Form.Free(); }
    }

    [Fact]
    public void GraphRoundTripsThroughStreamAndFile()
    {
        var ms = new TMemoryStream();
        // The stream must be rewound because the write leaves it at its end; the final assertion
        // requires ReadFrom to consume exactly the bytes WriteTo produced.
        RoundTrip(a => a.Graph.WriteTo(ms, true), b => { ms.Position = 0; b.Graph.ReadFrom(ms); Assert.Equal(ms.Size, ms.Position); }, true);
        string file = Path.Combine(Path.GetTempPath(), "i10-graph.rtg");
        // The file is written with false and compared with Values false, so only settings and
        // links are checked, not the range or the data.
        RoundTrip(a => a.Graph.WriteTo(file, false), b => b.Graph.ReadFrom(file), false);
    }

    [Fact]
    public void GraphRoundTripsThroughXml()
    {
        string xml = null;
        RoundTrip(a => { var d = new TXMLDocument("Root"); a.Graph.WriteTo(d.DocumentElement, true); xml = d.XML; },
                  // WriteTo adds a child named after the graph's class; ReadFrom is given that child.
                  b => b.Graph.ReadFrom(new TXMLDocument { XML = xml }.DocumentElement.GetChildNodes().GetNode(0)), true);
        // A bars series' caption list of one item comes back too.
        RoundTrip(a => { a.Get<RtBars.TRtBars>("Bars1").Captions.Add("Only"); var d = new TXMLDocument("Root"); a.Graph.WriteTo(d.DocumentElement, true); xml = d.XML; },
                  b => { b.Graph.ReadFrom(new TXMLDocument { XML = xml }.DocumentElement.GetChildNodes().GetNode(0));
                         var caps = b.Get<RtBars.TRtBars>("Bars1").Captions; Assert.Equal(1, caps.Count); Assert.Equal("Only", caps[0]); }, true);
    }

    [Fact]
    public void GraphRoundTripsThroughIni()
    {
        string text = null;
        // GetText and SetText carry the whole INI content from the writer's object to a new one
        // for the reader, under the section Graph.
        RoundTrip(a => { var ini = new TMemIniFile(""); a.Graph.WriteTo(ini, "Graph", true); text = ini.GetText(); },
                  b => { var ini = new TMemIniFile(""); ini.SetText(text); b.Graph.ReadFrom(ini, "Graph"); }, true);
        // A distance that does not fit a float stops the read, and the graph is not left loading.
        var c = new Chart("BadIni", false);
        var bad = new TMemIniFile("");
        // 1e39 exceeds the largest float, about 3.4e38, so converting it fails with
        // OverflowException.
        bad.WriteString("Graph", "DistanceBorderAxisTop", "1e39");
        Assert.Throws<System.OverflowException>(() => c.Graph.ReadFrom(bad, "Graph"));
        Assert.False(c.Graph.Loading);
        c.Form.Free();
    }

    static int Reds(Bitmap B)
    {
        int n = 0;
        // A pixel counts as red when R is above 200 and G and B are both below 70, which excludes
        // white, grey and black.
        for (int x = 0; x < B.Width; x++) for (int y = 0; y < B.Height; y++) { var p = B.GetPixel(x, y); if (p.R > 200 && p.G < 70 && p.B < 70) n++; }
        return n;
    }

    [Fact]
    public void GraphSavesAsImageFilesOfItsSize()
    {
        var c = new Chart("ImageForm", true);
        c.Graph.Zoom.HScrollbarVisible = false; // a shown scroll bar is left out of the image
        try
        {
            using (var shown = new Bitmap(c.Graph.Width, c.Graph.Height))
            {
                // Paints the graph twice onto a throwaway bitmap of its own size before any
                // export; the exports below are then checked against the same 400 by 300 size.
                for (int i = 0; i < 2; i++) using (var g = Graphics.FromImage(shown)) c.Graph.PaintGr(g);
            }
            foreach (var f in new[] { TRtImageFileFormat.BMP, TRtImageFileFormat.JPEG, TRtImageFileFormat.PNG, TRtImageFileFormat.GIF, TRtImageFileFormat.TIFF })
            {
                // The extension is the lowercased format name; for example, TRtImageFileFormat.PNG
                // gives i10-graph.png in the temp folder.
                string file = Path.Combine(Path.GetTempPath(), "i10-graph." + f.ToString().ToLower());
                c.Graph.SaveImage(file, f, true, TColor.clWhite);
                using (var b = new Bitmap(file))
                {
                    Assert.Equal(400, b.Width);
                    Assert.Equal(300, b.Height);
                    // The line series is red and three pixels wide, so more than 100 red pixels
                    // are expected in every format.
                    Assert.True(Reds(b) > 100, f + ": the red line shows");
                }
            }
            // AsTBitmap is given the same white background and must match the graph's size as
            // well.
            using (var tb = c.Graph.AsTBitmap(TColor.clWhite))
            {
                Assert.Equal(400, tb.Width);
                Assert.Equal(300, tb.Height);
            }
        }
        finally { c.Form.Free(); }
    }

    [Fact]
    public void ImageSavedRightAfterAChangeShowsIt()
    {
        var c = new GraphTests.Chart();
        c.XData.AddRange(0, 1, 2, 3, 4);
        c.YData.AddRange(10, 30, 20, 40, 25);
        new TRtLineSeries(c.Form) { XAxis = c.X, YAxis = c.Y, XData = c.XData, YData = c.YData };
        string first = Path.Combine(Path.GetTempPath(), "i16-first.png"), second = Path.Combine(Path.GetTempPath(), "i16-second.png");
        try
        {
            // The first image after Calculate is the one a second paint gives, before and after a change.
            foreach (var y in new double[] { 40, 400 })
            {
                // The first pass keeps the fourth value at 40; the second sets it to 400, far
                // outside the other values.
                c.YData[3] = y;
                c.Graph.Calculate();
                c.Graph.SaveImage(first, TRtImageFileFormat.PNG, true, TColor.clWhite);
                c.Graph.SaveImage(second, TRtImageFileFormat.PNG, true, TColor.clWhite);
                // Byte equality of the two PNG files means that the save straight after Calculate
                // draws the same image as the save that follows it.
                Assert.Equal(File.ReadAllBytes(second), File.ReadAllBytes(first));
            }
        }
        finally { c.Form.Free(); }
    }

    [Fact]
    public void PieChartSavesAsImage()
    {
        var form = new TForm(null) { Name = "PieForm", Width = 320, Height = 320 };
        try
        {
            var v = new TRtDoubleVector(form) { Name = "PieData" };
            v.AddRange(3, 2, 1);
            var pie = new RtPieDonut.TRtPieChart(form) { Name = "Pie1", Parent = form, Width = 300, Height = 300, Values = v };
            string file = Path.Combine(Path.GetTempPath(), "i10-pie.png");
            pie.SaveImage(file, TRtImageFileFormat.PNG, true, TColor.clWhite);
            using (var b = new Bitmap(file))
            {
                Assert.Equal(pie.ClientWidth, b.Width);
                int filled = 0;
                // Samples every third pixel in both directions and counts a pixel as filled if any
                // channel is below 230. At 300 by 300 that grid holds 100 times 100, or 10,000,
                // samples, so more than 5000 means over half of them are coloured.
                for (int x = 0; x < b.Width; x += 3) for (int y = 0; y < b.Height; y += 3) { var p = b.GetPixel(x, y); if (p.R < 230 || p.G < 230 || p.B < 230) filled++; }
                Assert.True(filled > 5000, "the segments fill the disc");
            }
            // The pie's AsTBitmap must match its client height, just as the saved file matches its
            // client width.
            using (var tb = pie.AsTBitmap(TColor.clWhite)) Assert.Equal(pie.ClientHeight, tb.Height);
        }
        finally { form.Free(); }
    }

    [Fact]
    public void GraphPrintsOntoThePage()
    {
        var c = new Chart("PrintForm", true);
        try
        {
            var printer = Borland.Vcl.Units.Printers.Printer();
            printer.BeginDoc();
            // The graph goes into the page rectangle from (100, 100) to (700, 550), which is 600
            // by 450 device units.
            c.Graph.PrintTo(printer, new TRect(100, 100, 700, 550));
            printer.EndDoc();
            var page = printer.Pages[0];
            // PrintTo records the graph into a metafile and plays it onto the page; libgdiplus records
            // nothing, so the page stays white here (see the README). The page itself is there.
            Assert.Single(printer.Pages);
            Assert.Equal(new Size(printer.PageWidth, printer.PageHeight), page.Size);
        }
        finally { c.Form.Free(); }
    }

    [Fact]
    public void GraphCopiesToTheClipboard()
    {
        var c = new Chart("ClipForm", true);
        try
        {
            var board = Borland.Vcl.Units.Clipbrd.Clipboard();
            // Clearing first means that the format found afterwards was placed there by
            // CopyToClipboard.
            board.Clear();
            c.Graph.CopyToClipboard();
            // An enhanced metafile goes on the board (blank under libgdiplus, see the README).
            Assert.True(board.HasFormat(14));
        }
        finally { c.Form.Free(); }
    }
}
