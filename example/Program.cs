// The library's example: a form with a graph, its axes and legend, a line and a point series,
// a vertical marker, undo and redo buttons on the graph's undo stack, and a button that opens
// the graph settings dialog.
using System;
using Borland.Vcl;
using RtAxis;
using RtGraph2D;
using RtSeries;
using RtVectors;

static class Program
{
    [STAThread]
    static void Main(string[] Args)
    {
        if (Args.Length > 0 && Args[0] == "design") { DesignMode.Run(Args); return; }
        var form = new TForm(null) { Name = "MainForm", Width = 760, Height = 520 };
        form.Caption = "Rt charting example";
        var graph = new TRtGraph2D(form) { Name = "Graph", Parent = form, Left = 8, Top = 40, Width = 740, Height = 440 };
        var x = new TRtAxis(form) { Name = "XAxis", Parent = graph, Position = TRtAxisPosition.Bottom, Caption = "x" };
        var y = new TRtAxis(form) { Name = "YAxis", Parent = graph, Position = TRtAxisPosition.Left, Caption = "sin x" };
        graph.PrimaryXAxis = x;
        graph.PrimaryYAxis = y;
        var xs = new TRtDoubleVector(form) { Name = "XValues" };
        var ys = new TRtDoubleVector(form) { Name = "YValues" };
        var ys2 = new TRtDoubleVector(form) { Name = "YValues2" };
        for (int i = 0; i <= 40; i++) { xs.AddRange(i / 4.0); ys.AddRange(Math.Sin(i / 4.0)); ys2.AddRange(Math.Cos(i / 4.0) / 2); }
        new TRtLineSeries(form) { Name = "Sine", XAxis = x, YAxis = y, XData = xs, YData = ys, Caption = "sin" };
        new TRtPointSeries(form) { Name = "Cosine", XAxis = x, YAxis = y, XData = xs, YData = ys2, Caption = "cos / 2" };
        new RtLegend.TRtLegend(form) { Name = "Legend", Parent = graph, Graph = graph, Position = RtLegend.TRtLegendPosition.RightTop };
        new RtMarkers.TRtVerticalMarker(form) { Name = "Marker", Parent = graph, XAxis = x, X = 5 };
        graph.Calculate(); // before the undo stack, so the undo list starts empty
        graph.UndoStack = new RtUndoStack.TRtUndoStack(form) { Name = "UndoStack" };
        new RtUndoButtons.TRtUndoButton(form) { Name = "Undo", Parent = form, Left = 8, Top = 8, UndoStack = graph.UndoStack };
        new RtUndoButtons.TRtRedoButton(form) { Name = "Redo", Parent = form, Left = 60, Top = 8, UndoStack = graph.UndoStack };
        var settings = new RtGraphSettingsTool.TRtGraphSettingsTool(form) { Graph = graph, Caption = "Graph settings" };
        new TButton(form) { Name = "SettingsButton", Parent = form, Left = 120, Top = 8, Width = 100, Caption = "Settings...", OnClick = Sender => settings.Show() };
        form.ShowModal();
    }
}
