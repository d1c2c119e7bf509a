// The example's "design" mode: the IDE's part, played by the stand-in designer. It registers the
// library (palette, categories, editors), puts a graph with axes, a legend, series, vectors, a
// pie chart, a fill palette, edits and a table on a form as the IDE's drops would, then runs every verb of each
// component's registered editor and Edit of one property editor of each dialog kind, each showing
// its form, and types a value into each kind of editor without a dialog. Started as "design auto",
// it answers each form with OK once it has shown for two seconds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Borland.Vcl;
using Borland.Vcl.Design;
using Borland.Vcl.Units;
using Component = System.ComponentModel.Component;
using WF = System.Windows.Forms;

static class DesignMode
{
    public static void Run(string[] Args)
    {
        RtRegisterTools2DComponents.Units.RtRegisterTools2DComponents.Register();
        foreach (var page in Classes.Palette) Console.WriteLine($"Palette page {page.Key}: {string.Join(", ", page.Value.Select(c => c.InstanceType.Name))}");
        if (Args.Contains("auto")) AnswerEachForm();

        var form = new TForm(null) { Name = "DesignForm", Width = 760, Height = 520 };
        form.Caption = "Design form";
        var d = new StandInDesigner(form);
        var graph = (RtGraph2D.TRtGraph2D)d.CreateComponent(typeof(RtGraph2D.TRtGraph2D), form, 8, 8, 480, 340);
        var x = (RtAxis.TRtAxis)d.CreateComponent(typeof(RtAxis.TRtAxis), graph, 0, 0, 0, 0);
        var y = (RtAxis.TRtAxis)d.CreateComponent(typeof(RtAxis.TRtAxis), graph, 0, 0, 0, 0);
        x.Position = RtAxis.TRtAxisPosition.Bottom; y.Position = RtAxis.TRtAxisPosition.Left;
        graph.PrimaryXAxis = x; graph.PrimaryYAxis = y;
        var legend = (RtLegend.TRtLegend)d.CreateComponent(typeof(RtLegend.TRtLegend), graph, 0, 0, 0, 0);
        legend.Graph = graph;
        var xs = (RtVectors.TRtDoubleVector)d.CreateComponent(typeof(RtVectors.TRtDoubleVector), null, 0, 0, 0, 0);
        var ys = (RtVectors.TRtDoubleVector)d.CreateComponent(typeof(RtVectors.TRtDoubleVector), null, 0, 0, 0, 0);
        for (int i = 0; i <= 20; i++) { xs.AddRange(i / 2.0); ys.AddRange(System.Math.Sin(i / 2.0)); }
        foreach (var t in new[] { typeof(RtSeries.TRtLineSeries), typeof(RtSeries.TRtPointSeries), typeof(RtFitting.TRtFittedLine) })
        {
            var s = (RtSeries.TRtSeries)d.CreateComponent(t, null, 0, 0, 0, 0);
            s.XAxis = x; s.YAxis = y; s.XData = xs; s.YData = ys; s.Caption = t.Name.Substring(3);
        }
        ((RtFitting.TRtFittedLine)d.GetComponent("RtFittedLine1")).Expression = "A*X+B";
        var pie = (RtPieDonut.TRtPieChart)d.CreateComponent(typeof(RtPieDonut.TRtPieChart), form, 496, 8, 250, 250);
        var palette = (RtPieDonut.TRtFillPalette)d.CreateComponent(typeof(RtPieDonut.TRtFillPalette), null, 0, 0, 0, 0);
        var values = (RtVectors.TRtDoubleVector)d.CreateComponent(typeof(RtVectors.TRtDoubleVector), null, 0, 0, 0, 0);
        foreach (var v in new double[] { 3, 5, 2 }) values.AddRange(v);
        pie.Values = values;
        Try("pie palette", () => pie.SegmentSettingsPalette = palette);
        // A linked edit control, for the property links editor; a time-span edit and an up-down.
        d.CreateComponent(typeof(RtIntegerEdit.TRtIntegerEdit), form, 496, 270, 100, 24);
        ((RtFloatEdit.TRtDoubleEdit)d.CreateComponent(typeof(RtFloatEdit.TRtDoubleEdit), form, 496, 300, 100, 24)).AsTimeSpan = true;
        d.CreateComponent(typeof(RtFloatEdit.TRtNumericUpDn), form, 496, 330, 100, 24);
        // A table (a month and a sales column) through a data source, for the field name editors.
        var table = (TDataSet)d.CreateComponent(typeof(TDataSet), null, 0, 0, 0, 0);
        table.AddField("Month", TFieldType.ftString); table.AddField("Sales", TFieldType.ftFloat);
        foreach (var (m, v) in new[] { ("Jan", 3.0), ("Feb", 5.0), ("Mar", 2.0) }) { table.Append(); table.FieldByName("Month").AsString = m; table.FieldByName("Sales").AsFloat = v; table.Post(); }
        table.Open();
        var source = (TDataSource)d.CreateComponent(typeof(TDataSource), null, 0, 0, 0, 0);
        source.DataSet = table;
        pie.DataSource = source;
        ((RtVectors.TRtDoubleVector)d.CreateComponent(typeof(RtVectors.TRtDoubleVector), null, 0, 0, 0, 0)).DataSource = source;
        graph.Calculate();

        var components = Enumerable.Range(0, TComponentHelper.get_ComponentCount(form)).Select(i => TComponentHelper.get_Components(form, i)).ToList();
        foreach (var c in components)
        {
            var editor = d.GetComponentEditor(c);
            if (editor == null) continue;
            for (int v = 0; v < editor.GetVerbCount(); v++)
                Try($"{TComponentHelper.get_Name(c)}: {editor.GetType().Name} verb {editor.GetVerb(v)}", () => editor.ExecuteVerb(v));
        }
        var done = new HashSet<Type>();
        foreach (var c in components)
            foreach (var p in c.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                TPropertyEditor pe = null;
                try { pe = d.GetPropertyEditor(c, p.Name); } catch { }
                if (pe == null || done.Contains(pe.GetType()) || (pe.GetAttributes() & TPropertyAttributes.paDialog) == 0) continue;
                done.Add(pe.GetType());
                Try($"{TComponentHelper.get_Name(c)}.{p.Name}: {pe.GetType().Name}.Edit", () => pe.Edit());
            }
        // Editors without a dialog, as the inspector uses them: the text shown, the value list, a text typed in and shown again.
        foreach (var (name, prop, text) in new[] { ("RtAxis1", "Scaling", "DateTime"), ("RtAxis1", "MovingSlitWidth", "1.12:00:00"), ("RtGraph2D1", "DataAreaColor", "-3355444"),
            ("RtLineSeries1", "MergeLegendItemWith", "RtPointSeries1"), ("RtPieChart1", "CaptionsField", "Month"), ("RtDoubleVector4", "DataField", "Sales"),
            ("RtDoubleEdit1", "MaxValue", "2:30:00"), ("RtNumericUpDn1", "Increment", "0.25") })
        {
            var pe = d.GetPropertyEditor(d.GetComponent(name), prop);
            Try($"{name}.{prop}: {pe?.GetType().Name}", () =>
            {
                var values = new List<string>();
                pe.GetValues(values.Add);
                string before = pe.GetValue();
                pe.SetValue(text);
                Console.WriteLine($"  {before} (values: {string.Join(", ", values)}), set {text}: {pe.GetValue()}");
            });
        }
        Console.WriteLine($"Designer told of {d.ModifiedCount} changes");
    }

    static void Try(string What, Action A)
    {
        Console.WriteLine(What);
        try { A(); } catch (Exception e) { Console.WriteLine($"  failed: {e.GetType().Name}: {e.Message}"); if (Environment.GetEnvironmentVariable("DESIGN_TRACE") != null) Console.WriteLine(e); }
    }

    /// <summary>Answers each modal form with OK once it has shown for two seconds, for runs nobody watches.</summary>
    static void AnswerEachForm()
    {
        var timer = new WF.Timer { Interval = 2000 };
        TForm seen = null;
        timer.Tick += (s, e) =>
        {
            foreach (WF.Form f in WF.Application.OpenForms)
                if (f.Modal && f.Visible && f.Controls.Count > 0 && f.Controls[0] is TForm form) { if (form == seen) form.ModalResult = TModalResult.mrOk; seen = form; break; }
        };
        timer.Start();
    }
}
