using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using Borland.Vcl;
using RtPieDonut;
using RtPieLegend;
using RtVectors;
using Xunit;

public class PieTests
{
    const BindingFlags Inner = BindingFlags.NonPublic | BindingFlags.Instance;
    static readonly string[] Names = { "North", "South", "East", "West", "Other" };
    static readonly string[] Colors = { "CornflowerBlue", "Maroon", "Gold", "SeaGreen", "Coral" };

    internal class Pie
    {
        public TForm Form;
        public TRtPieChart Chart;
        public TRtDoubleVector Values;
        public TRtFillPalette Palette;
        public Pie(params double[] V)
        {
            Form = new TForm(null) { Width = 420, Height = 320 };
            Chart = new TRtPieChart(Form) { Parent = Form, Left = 0, Top = 0, Width = 400, Height = 300 };
            Values = new TRtDoubleVector(Form);
            foreach (var v in V) Values.AddRange(v);
            Palette = new TRtFillPalette(Form);
            foreach (var c in Colors) { var f = new TRtFillSettings(null); f.ForeColor = RtGDI.Units.RtGDI.ColorToARGB(c); Palette.Add(f); }
            Chart.Values = Values;
            Chart.SegmentSettingsPalette = Palette;
            foreach (var n in Names) Chart.Captions.Add(n);
        }
        public Bitmap Draw()
        {
            var b = new Bitmap(Chart.Width, Chart.Height);
            for (int i = 0; i < 2; i++) using (var g = Graphics.FromImage(b)) { g.Clear(Color.White); Chart.PaintGr(g); }
            return b;
        }
        public float[] List(string Field)
        {
            var v = (TRtSingleVector)typeof(TRtPieChart).GetField(Field, Inner).GetValue(Chart);
            var r = new float[v.Count];
            for (int i = 0; i < r.Length; i++) r[i] = v[i];
            return r;
        }
    }

    static bool Near(Color A, Color B) => Math.Abs(A.R - B.R) < 40 && Math.Abs(A.G - B.G) < 40 && Math.Abs(A.B - B.B) < 40;
    static Color Named(string N) => Color.FromName(N);

    [Fact]
    public void SliceAnglesFollowTheValues()
    {
        var p = new Pie(30, 20, 15, 25, 10);
        p.Chart.Calculate();
        Assert.Equal(new float[] { 108, 72, 54, 90, 36 }, p.List("FOriginalDataSweeps"));
        Assert.Equal(new float[] { 0, 108, 180, 234, 324 }, p.List("FStarts"));
        // A start angle and a half circle: sweeps halve and the starts wrap at 360 degrees.
        p.Chart.StartAngle = 300;
        p.Chart.TotalAngle = 180;
        p.Chart.Calculate();
        Assert.Equal(new float[] { 54, 36, 27, 45, 18 }, p.List("FOriginalDataSweeps"));
        Assert.Equal(new float[] { 300, 354, 30, 57, 102 }, p.List("FStarts"));
        Assert.Equal("30%", p.Chart.GetSegmentCaption(0, RtBars.TRtLabelStyle.Percent, ""));
        Assert.Equal("East", p.Chart.GetSegmentCaption(2, RtBars.TRtLabelStyle.CaptionsList, ""));
    }

    [Fact]
    public void ValuesAtZeroOrBelowGetNoSlice()
    {
        var p = new Pie(50, 0, 50);
        p.Chart.Calculate();
        Assert.Equal(new float[] { 180, 180 }, p.List("FOriginalDataSweeps"));
    }

    [Fact]
    public void PieReadsBackFromXml()
    {
        // Saved with its values but no explode percentages.
        var p = new Pie(30, 20, 15, 25, 10);
        p.Chart.StartAngle = 45;
        p.Chart.LabelPosition = TRtPieLabelPosition.Callouts;
        p.Palette[0].ForeColor = RtGDI.Units.RtGDI.ColorToARGB("Purple");
        var doc = new TXMLDocument("Root");
        p.Chart.WriteTo(doc.DocumentElement, true);
        var q = new Pie();
        q.Chart.Captions.Clear();
        q.Chart.ReadFrom(new TXMLDocument { XML = doc.XML }.DocumentElement.GetChildNodes().GetNode(0));
        Assert.Equal(new double[] { 30, 20, 15, 25, 10 }, new[] { 0, 1, 2, 3, 4 }.Select(i => q.Chart.Values[i]));
        Assert.Equal(Names, q.Chart.Captions.ToArray());
        Assert.Equal(45f, q.Chart.StartAngle);
        Assert.Equal(TRtPieLabelPosition.Callouts, q.Chart.LabelPosition);
        // The palette is written where ReadFrom looks for it, so its colours come back.
        Assert.Equal(RtGDI.Units.RtGDI.ColorToARGB("Purple"), q.Chart.PaletteItem(0).ForeColor);
        // The binary stream gives back a title with umlauts as it was written.
        p.Chart.Caption = "Umsätze Größe";
        var stream = new TMemoryStream();
        p.Chart.WriteTo(stream, true);
        stream.Position = 0;
        q.Chart.ReadFrom(stream);
        Assert.Equal("Umsätze Größe", q.Chart.Caption);
        p.Form.Free(); q.Form.Free();
    }

    [Fact]
    public void ExplodedSliceStaysInsideTheChart()
    {
        // The first slice runs from 100 to 360 degrees and is pulled out towards the upper left;
        // in a narrow chart it still keeps off the left edge.
        var p = new Pie(260, 100);
        p.Chart.Width = 300; p.Chart.Height = 400;
        p.Chart.LabelPosition = TRtPieLabelPosition.Invisible;
        p.Chart.StartAngle = 100;
        var explode = new TRtDoubleVector(p.Form);
        explode.AddRange(50); explode.AddRange(0);
        p.Chart.ExplodePercent = explode;
        var b = p.Draw();
        for (int y = 0; y < b.Height; y++) Assert.True(Near(b.GetPixel(0, y), Color.White), "left edge at y " + y);
    }

    [Fact]
    public void ChartTypeSwitchesBetweenPieAndDonut()
    {
        var p = new Pie(30, 20, 15, 25, 10);
        p.Chart.LabelPosition = TRtPieLabelPosition.Invisible;
        var pie = p.Draw();
        var c = new Point(pie.Width / 2, pie.Height / 2);
        // The first slice runs clockwise from 0 degrees (east): a point just below east of the
        // centre lies in it, and the centre itself is covered by the pie.
        Assert.True(Near(pie.GetPixel(c.X + 60, c.Y + 20), Named("CornflowerBlue")));
        Assert.False(Near(pie.GetPixel(c.X, c.Y), Color.White));
        p.Chart.PieChartType = TRtPieChartType.FlatDonut;
        Assert.Equal(TRtPieChartType.FlatDonut, p.Chart.PieChartType);
        var donut = p.Draw();
        Assert.True(Near(donut.GetPixel(c.X, c.Y), Color.White));
        Assert.True(Near(donut.GetPixel(c.X + 100, c.Y + 20), Named("CornflowerBlue")));
        // The hole is clamped to 1..99 percent.
        p.Chart.DonutHoleSize = 100;
        Assert.Equal(99f, p.Chart.DonutHoleSize);
    }

    [Fact]
    public void FillPaletteGivesTheSliceColours()
    {
        var p = new Pie(30, 20, 15, 25, 10, 40);
        // Entries repeat: the sixth slice takes the first colour again.
        Assert.Equal(RtGDI.Units.RtGDI.ColorToARGB("CornflowerBlue"), p.Chart.PaletteItem(5).ForeColor);
        Assert.Equal(RtGDI.Units.RtGDI.ColorToARGB("SeaGreen"), p.Chart.PaletteItem(3).ForeColor);
        p.Chart.LabelPosition = TRtPieLabelPosition.Invisible;
        p.Values.Clear();
        p.Values.AddRange(1); p.Values.AddRange(1);
        p.Chart.Values = p.Values;
        var b = p.Draw();
        var c = new Point(b.Width / 2, b.Height / 2);
        Assert.True(Near(b.GetPixel(c.X, c.Y + 60), Named("CornflowerBlue")));
        Assert.True(Near(b.GetPixel(c.X, c.Y - 60), Named("Maroon")));
        // A palette changed after the fact redraws the chart with the new colour.
        p.Palette[1].ForeColor = RtGDI.Units.RtGDI.ColorToARGB("Gold");
        b = p.Draw();
        Assert.True(Near(b.GetPixel(c.X, c.Y - 60), Named("Gold")));
        // Without a palette every slice gets the default fill.
        Assert.Equal(RtGDI.Units.RtGDI.ColorToARGB("LightGray"), new TRtPieChart(p.Form).PaletteItem(0).ForeColor);
        var unset = new TRtPieChart(p.Form) { SegmentSettingsPalette = p.Palette };
        unset.SegmentSettingsPalette = null;
        Assert.Equal(RtGDI.Units.RtGDI.ColorToARGB("LightGray"), unset.PaletteItem(0).ForeColor);
        // In the designer an empty palette given to a chart gets the eight default fills.
        var designed = new TRtPieChart(p.Form);
        TComponentHelper.SetDesigning(designed, true, false);
        var defaults = new TRtFillPalette(p.Form);
        designed.SegmentSettingsPalette = defaults;
        Assert.Equal(8, defaults.Count);
        Assert.Equal(RtGDI.Units.RtGDI.ColorToARGB("CornflowerBlue"), defaults[0].ForeColor);
        Assert.Equal(RtGDI.Units.RtGDI.ColorToARGB("Lavender"), defaults[7].ForeColor);
        // A chart first named in the designer takes the owner's palette and value vector.
        var named = new TRtPieChart(p.Form);
        TComponentHelper.SetDesigning(named, true, false);
        named.Name = "Pie2";
        Assert.Same(p.Palette, named.SegmentSettingsPalette);
        Assert.Same(p.Values, named.Values);
    }

    [Fact]
    public void LegendListsOneItemPerSlice()
    {
        var p = new Pie(30, 20, 15, 25, 10);
        var leg = new TRtPieLegend(p.Form) { Parent = p.Chart };
        leg.PieChart = p.Chart;
        p.Chart.Calculate();
        Assert.Equal(TRtPieLegendPosition.RightCenter, leg.Position);
        string[] Items()
        {
            typeof(TRtPieLegend).GetMethod("NewList", Inner).Invoke(leg, null);
            var v = (RtRichLabel.TRtRichCaptionRecVector)typeof(RtLegend.TRtCustomLegend).GetField("FLegendCaptions", Inner).GetValue(leg);
            var r = new string[v.Count];
            for (int i = 0; i < r.Length; i++) r[i] = v[i].Caption;
            return r;
        }
        Assert.Equal(Names, Items());
        // No format given: the default percent format, as an empty Delphi string would give.
        leg.LabelsFrom = RtBars.TRtLabelStyle.Percent;
        Assert.Equal(new[] { "30%", "20%", "15%", "25%", "10%" }, Items());
        leg.LabelFormat = "0.0";
        Assert.Equal("30.0%", Items()[0]);
        leg.PieChart = null;
        Assert.Empty(Items());
        // Without a chart the legend's settings still change and go on the undo stack.
        leg.UndoStack = new RtUndoStack.TRtUndoStack(p.Form);
        leg.Position = TRtPieLegendPosition.LeftBottom;
        Assert.Equal(TRtPieLegendPosition.LeftBottom, leg.Position);
    }

    [Fact]
    public void SettingsFormChangesTheChartThroughItsControls()
    {
        var p = new Pie(30, 20, 15, 25, 10);
        var tool = new RtPieSettingsTool.TRtPieSettingsTool(p.Form) { PieChart = p.Chart, Caption = "Pie" };
        tool.Show();
        var form = (RtPieSettingsEdit.TRtPieSettingsForm)typeof(RtPieSettingsTool.TRtPieSettingsTool).GetField("FDialog", Inner).GetValue(tool);
        try
        {
            Assert.Same(p.Chart, form.PieChart);
            Assert.Equal("Pie", form.Caption);
            var fill = form.PieDonutFillFrame;
            // The combo lists the chart types in their order and shows the chart's.
            Assert.Equal(4, fill.ChartTypeCombo.Items.Count);
            Assert.Equal(0, fill.ChartTypeCombo.ItemIndex);
            fill.ChartTypeCombo.ItemIndex = 1;
            fill.ChartTypeComboSelect(fill.ChartTypeCombo);
            Assert.Equal(TRtPieChartType.FlatDonut, p.Chart.PieChartType);
            fill.StartAngleUpDn.Value = 90;
            Assert.Equal(90f, p.Chart.StartAngle);
            fill.DonutHoleUpDn.Value = 30;
            Assert.Equal(30f, p.Chart.DonutHoleSize);
            // The palette frame edits the chart's palette.
            Assert.Same(p.Palette, fill.FillPaletteFrame.Palette);
            Assert.Equal(5, fill.FillPaletteFrame.PaletteList.Count);
            var pf = fill.FillPaletteFrame;
            pf.PaletteList.ItemIndex = 2;
            pf.PaletteListClick(pf.PaletteList);
            pf.ForeColorPick.ActiveColor = RtGDI.Units.RtGDI.ColorToARGB("Purple");
            pf.ForeColorPickChanged(pf.ForeColorPick);
            Assert.Equal(RtGDI.Units.RtGDI.ColorToARGB("Purple"), p.Palette[2].ForeColor);
            pf.DeleteButtonClick(pf.DeleteButton);
            Assert.Equal(4, p.Palette.Count);
            Assert.Equal(4, pf.PaletteList.Count);
            form.GeneralSettingsFrame.TitleEdit.Caption = "Sales";
            form.GeneralSettingsFrame.TitleEditDblClick(form.GeneralSettingsFrame.TitleEdit);
            Assert.Equal("Sales", p.Chart.Caption);
            var labels = form.PieLabelsFrame;
            labels.LabelPositionCombo.ItemIndex = (int)TRtPieLabelPosition.Callouts;
            labels.LabelPositionComboSelect(labels.LabelPositionCombo);
            Assert.Equal(TRtPieLabelPosition.Callouts, p.Chart.LabelPosition);
            form.GeneralSettingsFrame.LeftUpDown.Value = 25;
            Assert.Equal(25f, p.Chart.DistanceAtLeft);
            // A change made on the chart shows in the controls when they are updated.
            p.Chart.PieChartType = TRtPieChartType.ThreeDPie;
            fill.UpdateControls();
            Assert.Equal(2, fill.ChartTypeCombo.ItemIndex);
            // As the designer opens it: the assignment combos list the vectors, smoothing shows.
            p.Values.Name = "Sales";
            form.AsDesigner = true;
            Assert.True(form.AssignmentsGroup.Visible);
            Assert.Equal("(None)", form.ValueDataCombo.Items[0]);
            Assert.Equal("Sales", form.ValueDataCombo.Items[form.ValueDataCombo.ItemIndex]);
            form.SmoothingModeCombo.ItemIndex = (int)RtGraph2D.TRtSmoothingMode.AntiAlias;
            form.SmoothingModeComboSelect(form.SmoothingModeCombo);
            Assert.Equal(RtGraph2D.TRtSmoothingMode.AntiAlias, p.Chart.SmoothingMode);
            // With their chart taken away, a click on the fill or labels page changes nothing and does not throw.
            fill.PieChart = null;
            fill.DropShadowCheck.Checked = !fill.DropShadowCheck.Checked;
            labels.PieChart = null;
            labels.CalloutShadowCheck.Checked = !labels.CalloutShadowCheck.Checked;
        }
        finally { tool.Dispose(); }
    }

    [Fact]
    public void SettingsFormFollowsTheChartsUndoStackOnlyWhileShown()
    {
        var p = new Pie(30, 20, 15, 25, 10);
        var stack = new RtUndoStack.TRtUndoStack(p.Form);
        p.Chart.UndoStack = stack;
        var tool = new RtPieSettingsTool.TRtPieSettingsTool(p.Form) { PieChart = p.Chart };
        tool.Show();
        var form = (RtPieSettingsEdit.TRtPieSettingsForm)typeof(RtPieSettingsTool.TRtPieSettingsTool).GetField("FDialog", Inner).GetValue(tool);
        try
        {
            form.AsDesigner = true;              // sets the form up again on the same stack
            p.Chart.SegmentBorder.Width = 3;
            stack.Undo(0);                       // the form refreshes once and the chain ends
            Assert.Equal(1f, p.Chart.SegmentBorder.Width);
            form.Hide();
            Assert.Null(stack.get_OnUndo());     // a hidden form is no longer called
            tool.Show();
            Assert.NotNull(stack.get_OnUndo());  // shown again, it follows the stack again
        }
        finally { tool.Dispose(); }
    }

    [Fact]
    public void PieLegendPageFollowsThePositionOrder()
    {
        var p = new Pie(30, 20);
        var leg = new TRtPieLegend(p.Form) { Parent = p.Chart };
        leg.PieChart = p.Chart;
        var tool = new RtPieSettingsTool.TRtPieSettingsTool(p.Form) { PieChart = p.Chart };
        tool.Show();
        var form = (RtPieSettingsEdit.TRtPieSettingsForm)typeof(RtPieSettingsTool.TRtPieSettingsTool).GetField("FDialog", Inner).GetValue(tool);
        try
        {
            Assert.Equal(4, form.PieSettingsPages.PageCount);
            var frame = (RtPieLegendSettingsFrm.TRtPieLegendSettingsFrame)form.PieSettingsPages.get_Pages(3).FindChildControl("LegendEdit");
            Assert.Equal(8, frame.PositionCombo.Items.Count);
            Assert.Equal((int)TRtPieLegendPosition.RightCenter, frame.PositionCombo.ItemIndex);
            frame.PositionCombo.ItemIndex = (int)TRtPieLegendPosition.LeftBottom;
            frame.PositionComboSelect(frame.PositionCombo);
            Assert.Equal(TRtPieLegendPosition.LeftBottom, leg.Position);
        }
        finally { tool.Dispose(); }
    }
}
