/*
 * Checks that a double vector, an axis and a bar series bound through one TDataSource read a small
 * table's Sales and Month fields. The test also covers edits, appended rows, a row with no Sales
 * value and a dataset with no records. The graph takes dataset changes in only when it paints, so
 * each check after a change follows a call to Paint.
 */
using Borland.Vcl;
using RtAxis;
using RtGraph2D;
using RtSeries;
using RtVectors;
using Xunit;

// Data vectors, axis rubrics and bar captions taken from a dataset (job 26).
public class DatasetLinkTests
{
    /// <summary>
    /// Builds and opens a table whose rows are Jan 5, Feb 7 and Mar 3; each row is added with
    /// Append, its fields set, then Post. The Name lets link paths find the table.
    /// </summary>
    static TDataSet Table(TForm Form)
    {
        var ds = new TDataSet(Form) { Name = "Table" };
        ds.AddField("Month", TFieldType.ftString);
        ds.AddField("Sales", TFieldType.ftFloat);
        string[] months = { "Jan", "Feb", "Mar" };
        double[] sales = { 5, 7, 3 };
        for (int i = 0; i < 3; i++) { ds.Append(); ds.FieldByName("Month").AsString = months[i]; ds.FieldByName("Sales").AsFloat = sales[i]; ds.Post(); }
        ds.Open();
        return ds;
    }

    /// <summary>
    /// Copies the vector into an array, so xUnit can compare whole sequences.
    /// </summary>
    static double[] Values(TRtCustomDoubleVector V)
    {
        var r = new double[V.Count];
        for (int i = 0; i < r.Length; i++) r[i] = V[i];
        return r;
    }

    // A paint takes the dataset's changes in (as the graph's polling timer does between paints).
    static void Paint(TRtGraph2D G)
    {
        // Paints twice into an off-screen bitmap of the graph's size, with a new Graphics for each
        // pass.
        using (var b = new System.Drawing.Bitmap(G.Width, G.Height))
            for (int i = 0; i < 2; i++) using (var g = System.Drawing.Graphics.FromImage(b)) G.PaintGr(g);
    }

    [Fact]
    public void VectorFollowsTheDatasetAndAxisAndBarsTakeTheirTexts()
    {
        var form = new TForm(null) { Name = "DbForm", Width = 420, Height = 320 };
        try
        {
            var table = Table(form);
            var source = new TDataSource(form) { Name = "Source", DataSet = table };
            var graph = new TRtGraph2D(form) { Name = "Graph1", Parent = form, Width = 400, Height = 300 };
            var x = new TRtAxis(form) { Parent = graph, Position = TRtAxisPosition.Bottom };
            var y = new TRtAxis(form) { Parent = graph, Position = TRtAxisPosition.Left };
            graph.PrimaryXAxis = x;
            graph.PrimaryYAxis = y;
            var sales = new TRtDoubleVector(form) { DataSource = source, DataField = "Sales" };
            // With DataSource and CaptionsField set, the bars take their captions from the Month
            // field.
            var bars = new RtBars.TRtBars(form) { XAxis = x, YAxis = y, YData = sales, DataSource = source, CaptionsField = "Month" };
            var labels = new System.Collections.Generic.Dictionary<int, string>();
            bars.LabelFrom = RtBars.TRtLabelStyle.CaptionsList;
            bars.LabelPosition = RtBars.TRtBarLabelPosition.Centered;
            // Records each label's caption by bar index, so the captions can be checked after a
            // paint.
            bars.OnGetLabel += (object sender, ref RtBars.TRtGetLabelEventArgs e) => labels[e.Index] = e.Caption;
            x.DataSource = source;
            x.RubricsField = "Month";
            Paint(graph);
            Assert.Equal(new double[] { 5, 7, 3 }, Values(sales));
            Assert.Equal(3, x.Rubrics.Count);
            Assert.Equal("Feb", x.Rubrics[1]);
            Assert.Null(bars.Captions); // in database mode the captions come from the field
            Assert.Equal("Mar", labels[2]);

            // An edited record and a new one reach the vector at the graph's next paint.
            table.First();
            table.Next();
            table.Edit();
            table.FieldByName("Sales").AsFloat = 9;
            table.Post();
            Paint(graph);
            Assert.Equal(new double[] { 5, 9, 3 }, Values(sales));
            table.Append();
            table.FieldByName("Month").AsString = "Apr";
            table.FieldByName("Sales").AsFloat = 4;
            table.Post();
            Paint(graph);
            Assert.Equal(new double[] { 5, 9, 3, 4 }, Values(sales));
            Assert.Equal("Apr", x.Rubrics[3]);
            Assert.Equal("Apr", labels[3]);
            // A last record without a value keeps its place, as 0 marked as an outlier.
            table.Append();
            table.FieldByName("Month").AsString = "May";
            table.Post();
            Paint(graph);
            // May has no Sales value, so index 4 holds 0, and IsOutlier flags it.
            Assert.Equal(new double[] { 5, 9, 3, 4, 0 }, Values(sales));
            Assert.True(sales.IsOutlier(4));

            // A dataset without records gives no rubrics.
            var empty = new TDataSet(form) { Name = "Empty" };
            empty.AddField("Month", TFieldType.ftString);
            empty.Open();
            var top = new TRtAxis(form) { Parent = graph, Position = TRtAxisPosition.Top };
            top.DataSource = new TDataSource(form) { Name = "EmptySource", DataSet = empty };
            top.RubricsField = "Month";
            // Calculate is called directly, so the axis reads its rubrics without a paint.
            top.Calculate();
            Assert.Equal(0, top.Rubrics.Count);
        }
        finally { form.Free(); }
    }
}
