using System;
using System.Collections.Generic;
using System.Linq;
using Component = System.ComponentModel.Component;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Design;
using Borland.Vcl.Design.Units;
using Borland.Vcl.Units;
using RtAxis;
using RtDesign;
using RtGraph2D;
using RtLegend;
using RtSeries;
using RtVectors;
using Xunit;
using WF = System.Windows.Forms;

// The design part as the IDE drives it: registration, a designer with components put on its form,
// component editors' verbs and property editors' Edit. The IDE's modal dialogs are answered by
// WhenShown, which acts on the dialog once it shows, as a user would, and closes it.
public class DesignTests
{
    /// <summary>
    /// One design surface: a form, the designer over it, and, after WithGraph, a graph with its two
    /// axes.
    /// </summary>
    class Design
    {
        public readonly TForm Form = new TForm(null) { Width = 640, Height = 480 };
        public readonly StandInDesigner Designer;
        public TRtGraph2D Graph;
        public TRtAxis X, Y;
        /// <summary>
        /// The static counter gives each Design made in one test run its own form name, so the
        /// first is "DesignForm1" and the next is "DesignForm2".
        /// </summary>
        public Design() { Form.Name = "DesignForm" + (++Forms); Designer = new StandInDesigner(Form); }
        static int Forms;
        /// <summary>
        /// Components are made through the designer rather than with new, as a palette drop would.
        /// Null parent and zero bounds are the defaults. The cast throws if the designer returns
        /// another type.
        /// </summary>
        public T Add<T>(Component Parent = null, int L = 0, int T0 = 0, int W = 0, int H = 0) where T : Component
            => (T)Designer.CreateComponent(typeof(T), Parent, L, T0, W, H);
        /// <summary>
        /// Returns this so that it can be chained onto the constructor. Series needs it first,
        /// because until then X and Y are null.
        /// </summary>
        public Design WithGraph()
        {
            Graph = Add<TRtGraph2D>(Form, 0, 0, 400, 300);
            X = Add<TRtAxis>(Graph); X.Position = TRtAxisPosition.Bottom;
            Y = Add<TRtAxis>(Graph); Y.Position = TRtAxisPosition.Left;
            Graph.PrimaryXAxis = X; Graph.PrimaryYAxis = Y;
            return this;
        }
        /// <summary>
        /// Each series gets its own pair of vectors, also made through the designer, and is bound
        /// to the axes set up by WithGraph.
        /// </summary>
        public TRtLineSeries Series(string Caption)
        {
            var s = Add<TRtLineSeries>();
            s.Caption = Caption;
            s.XAxis = X; s.YAxis = Y;
            var xd = Add<TRtDoubleVector>(); var yd = Add<TRtDoubleVector>();
            // Five points: x is 0,1,2,3,4 and y is 0,1,4,9,16.
            for (int i = 0; i < 5; i++) { xd.Add(i); yd.Add(i * i); }
            s.XData = xd; s.YData = yd;
            return s;
        }
    }

    /// <summary>Runs Act on the next modal dialog once it shows; Act closes it through ModalResult.</summary>
    static void WhenShown<T>(Action<T> Act) where T : TForm
    {
        // WhenShown arms a 50 ms timer. Its Tick is handled by the message loop of the modal
        // dialog, so Act runs while the verb or Edit that showed the dialog is still waiting.
        var timer = new WF.Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            // The wanted dialog is a visible modal Windows Forms form whose first control is a VCL
            // form of type T.
            foreach (WF.Form f in WF.Application.OpenForms)
                if (f.Modal && f.Visible && f.Controls.Count > 0 && f.Controls[0] is T form)
                {
                    // The timer stops before Act runs, so each WhenShown handles one dialog only.
                    // A test that opens two dialogs arms it twice.
                    timer.Stop(); timer.Dispose();
                    // If Act throws on a failed assertion, or leaves ModalResult at 0, the dialog
                    // is still cancelled, so the modal call returns and the failure surfaces
                    // instead of the test blocking.
                    try { Act(form); } finally { if (form.ModalResult == 0) form.ModalResult = TModalResult.mrCancel; }
                    return;
                }
        };
        timer.Start();
    }

    /// <summary>
    /// Registration fills static tables. The flag lets every test call Register while the
    /// registration unit runs once per test process.
    /// </summary>
    static bool Registered;
    static void Register()
    {
        if (Registered) return;
        RtRegisterTools2DComponents.Units.RtRegisterTools2DComponents.Register();
        Registered = true;
    }

    [Fact]
    public void RegisterFillsThePalettePagesTheCategoriesAndTheEditors()
    {
        Register();
        // Maps a palette page name to the component types on that page.
        List<Type> Page(string Name) => Classes.Palette[Name].Select(c => c.InstanceType).ToList();
        // The counts pin the exact page sizes, so adding a component to a page means updating
        // them.
        Assert.Equal(19, Page("Rt-Tools2D Standard").Count);
        Assert.Contains(typeof(RtRichLabel.TRtRichLabel), Page("Rt-Tools2D Standard"));
        Assert.Contains(typeof(RtUndoButtons.TRtRedoButton), Page("Rt-Tools2D Standard"));
        Assert.Contains(typeof(TRtGraph2D), Page("Rt-Tools2D Graph"));
        Assert.Contains(typeof(TRtDoubleVector), Page("Rt-Tools2D Graph"));
        Assert.Contains(typeof(RtPieDonut.TRtFillPalette), Page("Rt-Tools2D Graph"));
        Assert.Equal(11, Page("Rt-Tools2D Frames").Count);
        Assert.Contains(typeof(RtGradientFrm.TRtGradientFrame), Page("Rt-Tools2D Frames"));
        // Each palette class reference makes its component, as the palette's drop does.
        var form = new TForm(null);
        // Takes the class reference as the palette holds it and calls its constructor that takes
        // an owner Component. If that constructor is absent, GetConstructor returns null and the
        // call throws.
        Assert.IsType<TRtAxis>(Classes.Palette["Rt-Tools2D Graph"].First(c => c.InstanceType == typeof(TRtAxis)).InstanceType.GetConstructor(new[] { typeof(System.ComponentModel.Component) }).Invoke(new object[] { form }));
        // The input category holds plain property names such as XData, and also type and name
        // pairs such as TRtAxis with Start.
        Assert.Contains("XData", DesignIntf.Categories[DesignIntf.sInputCategoryName]);
        Assert.Contains(new KeyValuePair<Type, string>(typeof(TRtAxis), "Start"), DesignIntf.Categories[DesignIntf.sInputCategoryName]);
        Assert.Equal(typeof(TRtGraphEditor), DesignIntf.ComponentEditors[typeof(TRtGraph2D)]);
        Assert.Equal(typeof(TRtVectorsEditor), DesignIntf.ComponentEditors[typeof(RtVectors.TRtCustomDoubleVector)]);
        var d = new Design().WithGraph();
        // The series editor is found by the designer from the series' type, not from a direct
        // registration of TRtLineSeries in these asserts.
        Assert.IsType<TRtSeriesEditor>(d.Designer.GetComponentEditor(d.Series("a")));
        Assert.IsType<TRtLineSettingsEditor>(d.Designer.GetPropertyEditor(d.Graph, "MajorGridHorizontal"));
        Assert.IsType<TRtLegendOrderPropEditor>(d.Designer.GetPropertyEditor(d.Add<TRtLegend>(d.Graph), "ItemsOrderList"));
    }

    [Fact]
    public void TheGraphEditorsUpdateGraphVerbMarksTheGraphForRecalculation()
    {
        Register();
        var d = new Design().WithGraph();
        d.Series("a");
        var editor = d.Designer.GetComponentEditor(d.Graph);
        // Exactly two verbs. GetVerb past the count gives null rather than throwing.
        Assert.Equal(2, editor.GetVerbCount());
        Assert.Equal("&Edit", editor.GetVerb(0));
        Assert.Equal("&Update Graph", editor.GetVerb(1));
        Assert.Null(editor.GetVerb(2));
        // Calculate clears NeedsRecalculate first, so the True below can only come from verb 1.
        d.Graph.Calculate();
        Assert.False(d.Graph.NeedsRecalculate);
        editor.ExecuteVerb(1);
        Assert.True(d.Graph.NeedsRecalculate);
    }

    [Fact]
    public void TheVectorsEditorFillsAVectorFromAnExpressionOfTheRowNumber()
    {
        Register();
        var d = new Design();
        var v = d.Add<TRtDoubleVector>();
        v.Add(7);
        var editor = d.Designer.GetComponentEditor(v);
        Assert.IsType<TRtVectorsEditor>(editor);
        Assert.Equal("&Values Editor", editor.GetVerb(0));
        // Baseline for counting the modifications that the edit reports.
        int before = d.Designer.ModifiedCount;
        // Must be armed before ExecuteVerb(0), which blocks while the values dialog is open.
        WhenShown<RtVectorsEditor.TVectorsEditorForm>(f =>
        {
            // Row 1, column 1 of the grid shows the vector's first and only value.
            Assert.Equal("7", f.DataGrid.get_Cells(1, 1));
            f.CalcFnExecute(f.FunctionBtn);
            Assert.True(f.FunctionPanel.Visible);
            // With # taken as the row number from 0 to 4, this gives 0*0+1=1, 1*1+1=2, 5, 10 and
            // 17. It replaces the 7 and leaves five values.
            f.FunctionEdit.Text = "#*# + 1";
            f.FromEdit.Value = 0;
            f.ToEdit.Value = 4;
            f.CalcExecuteBtnClick(f.CalcExecuteBtn);
            f.CloseFormExecute(f.ExitBtn);
        });
        editor.ExecuteVerb(0);
        Assert.Equal(5, v.Count);
        Assert.Equal(new[] { 1.0, 2, 5, 10, 17 }, Enumerable.Range(0, 5).Select(i => v[i]));
        // The whole dialog session reports one modification, not one per value.
        Assert.Equal(before + 1, d.Designer.ModifiedCount);
    }

    [Fact]
    public void TheVectorsEditorDeletesTheSelectedRows()
    {
        Register();
        var d = new Design();
        var v = d.Add<TRtDoubleVector>();
        for (int i = 0; i < 5; i++) v.Add(i);
        WhenShown<RtVectorsEditor.TVectorsEditorForm>(f =>
        {
            // Column 1, rows 2 and 3 hold the values 1 and 2, since row 1 holds value 0.
            f.DataGrid.Selection = new TGridRect { Left = 1, Top = 2, Right = 1, Bottom = 3 };
            f.DeleteCellExecute(f.DelBtn);
            // The three remaining values move up, and row 4 is left empty.
            Assert.Equal(new[] { "0", "3", "4", "" }, Enumerable.Range(1, 4).Select(r => f.DataGrid.get_Cells(1, r)));
            f.CloseFormExecute(f.ExitBtn);
        });
        d.Designer.GetComponentEditor(v).ExecuteVerb(0);
        Assert.Equal(new[] { 0.0, 3, 4 }, Enumerable.Range(0, v.Count).Select(i => v[i]));
        // Opening the editor shows whether any vector keeps its values, and changes none of them.
        var kept = d.Add<TRtDoubleVector>();
        // Only kept has the flag set, while v, whose editor is opened, keeps false.
        kept.PersistentValues = true;
        WhenShown<RtVectorsEditor.TVectorsEditorForm>(f => { Assert.True(f.PersistentCheck.Checked); f.CloseFormExecute(f.ExitBtn); });
        d.Designer.GetComponentEditor(v).ExecuteVerb(0);
        Assert.False(v.PersistentValues);
    }

    [Fact]
    public void TheVectorsEditorMarksTheGraphOfTheVectorsSeriesModified()
    {
        Register();
        var d = new Design().WithGraph();
        var s = d.Series("a");
        // A second series with no Y axis sits on the same graph next to s.
        d.Series("b").YAxis = null;
        d.Graph.Calculate();
        WhenShown<RtVectorsEditor.TVectorsEditorForm>(f =>
        {
            // Before anything is deleted, the graph still carries the clean state from Calculate.
            Assert.False(d.Graph.NeedsRecalculate);
            // Deletes the value in the grid's current column at row 1.
            f.DataGrid.Selection = new TGridRect { Left = f.DataGrid.Col, Top = 1, Right = f.DataGrid.Col, Bottom = 1 };
            f.DeleteCellExecute(f.DelBtn);
            f.CloseFormExecute(f.ExitBtn);
        });
        // The editor is opened on a vector rather than on the graph, and the graph is reached
        // through the series that uses that vector.
        d.Designer.GetComponentEditor(s.YData).ExecuteVerb(0);
        Assert.True(d.Graph.NeedsRecalculate);
    }

    [Fact]
    public void TheLegendOrderEditorReordersTheSeries()
    {
        Register();
        var d = new Design().WithGraph();
        // The legend is given a parent and a graph so that the order editor has series to list.
        var legend = d.Add<TRtLegend>(d.Graph);
        legend.Graph = d.Graph;
        var a = d.Series("a"); var b = d.Series("b"); var c = d.Series("c");
        var editor = d.Designer.GetPropertyEditor(legend, "ItemsOrderList");
        WhenShown<RtLegendOrder.TLegendOrderForm>(f =>
        {
            Assert.Equal(3, f.SeriesListBox.Items.Count);
            // Index 2 is series c. Moving it to the top gives the order c, a, b.
            f.SeriesListBox.ItemIndex = 2;
            f.TopButtonClick(f.TopButton);
            Assert.Same(c, f.SeriesListBox.Items.get_Objects(0));
            // The OK handler writes the order back. ModalResult is then set so that the dialog
            // closes with mrOk.
            f.OKButtonClick(f.OKBtn);
            f.ModalResult = TModalResult.mrOk;
        });
        editor.Edit();
        Assert.Equal(3, legend.ItemsOrderList.Count);
        // The list stores references to the series, which are turned back into components for the
        // comparison.
        Assert.Equal(new object[] { c, a, b }, Enumerable.Range(0, 3).Select(i => RtIO.Units.RtIO.GetComponentFromRef(legend.ItemsOrderList[i])));
    }

    [Fact]
    public void TheLegendOrderEditorWithoutAGraphSaysSo()
    {
        Register();
        var d = new Design();
        var legend = d.Add<TRtLegend>(d.Form);
        var said = new List<string>();
        // The hook takes message dialogs in place of showing them and records their text. It is
        // cleared in finally so later tests get real dialogs again.
        Dialogs.MessageHook = (msg, type, buttons) => { said.Add(msg); return TModalResult.mrOk; };
        try { d.Designer.GetPropertyEditor(legend, "ItemsOrderList").Edit(); }
        finally { Dialogs.MessageHook = null; }
        Assert.Equal(new[] { "No graph assigned" }, said);
    }

    [Fact]
    public void ASettingsEditorsOkCopiesTheValueBackAndCancelDoesNot()
    {
        Register();
        var d = new Design().WithGraph();
        // Kept to check that the edit writes into the graph's existing settings object rather than
        // swapping in a new one.
        var grid = d.Graph.MajorGridHorizontal;
        var editor = d.Designer.GetPropertyEditor(d.Graph, "MajorGridHorizontal");
        int before = d.Designer.ModifiedCount;
        WhenShown<RtLineSettingsFm.TLineSettingsForm>(f =>
        {
            // Compared to three decimals, because the up-down holds the width as its own numeric
            // value.
            Assert.Equal(grid.Width, f.WidthUpDown.Value, 3);
            f.WidthUpDown.Value = 3;
            f.DashStylesCombo.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            f.ModalResult = TModalResult.mrOk;
        });
        editor.Edit();
        Assert.Same(grid, d.Graph.MajorGridHorizontal);
        Assert.Equal(3f, grid.Width);
        Assert.Equal(System.Drawing.Drawing2D.DashStyle.Dash, grid.DashStyle);
        Assert.Equal(before + 1, d.Designer.ModifiedCount);
        // The cancel path: a width of 7 is entered and then dropped, and no modification is
        // reported.
        WhenShown<RtLineSettingsFm.TLineSettingsForm>(f => { f.WidthUpDown.Value = 7; f.ModalResult = TModalResult.mrCancel; });
        editor.Edit();
        Assert.Equal(3f, grid.Width);
        Assert.Equal(before + 1, d.Designer.ModifiedCount);
    }
    [Fact]
    public void ThePropertyLinksEditorLinksThePropertyPickedInTheTree()
    {
        Register();
        var d = new Design().WithGraph();
        // The edit is placed below the 300-pixel graph so that the two do not overlap.
        var edit = d.Add<RtIntegerEdit.TRtIntegerEdit>(d.Form, 0, 310, 100, 24);
        var editor = d.Designer.GetPropertyEditor(edit, "PropertyLinks");
        Assert.IsType<TRtPropLinkEditor>(editor);
        string path = null;
        WhenShown<RtPropertyTree.TRtPropertyTreeForm>(f =>
        {
            // Flattens the tree's nodes so that they can be searched by text.
            var items = Enumerable.Range(0, f.PropertyView.Items.Count).Select(i => f.PropertyView.Items[i]).ToList();
            // Only branches that lead to an integer property are left in the tree.
            Assert.DoesNotContain(items, n => n.Text == "Caption");
            f.PropertyView.Selected = items.First(n => n.Text == "DataAreaColor");
            // The path built from the selected node must be what the dialog has put first in its
            // list.
            path = RtPropertyTree.Units.RtPropertyTree.FullPropertyFromTree(f.PropertyView);
            Assert.Equal(path, f.ItemList.Items.get_Strings(0));
            f.ModalResult = TModalResult.mrOk;
        });
        editor.Edit();
        // RtGraph2D1 is the name the designer gave the first graph on the form.
        Assert.EndsWith("RtGraph2D1.DataAreaColor", path);
        Assert.Equal(new[] { path }, Enumerable.Range(0, edit.PropertyLinks.Items.Count).Select(i => edit.PropertyLinks.Items.get_Strings(i)));
    }

    [Fact]
    public void EachPropertyGetsTheEditorThatServesItFromTheDesigner()
    {
        Register();
        var d = new Design().WithGraph();
        var a = d.Series("a"); var b = d.Series("b");
        Assert.IsType<TRtColorEditor>(d.Designer.GetPropertyEditor(d.Graph, "DataAreaColor"));
        var scaling = d.Designer.GetPropertyEditor(d.X, "Scaling");
        Assert.IsType<TRtNotSortedEnum>(scaling);
        // The enum editor sets the value from its name.
        scaling.SetValue("DateTime");
        var slit = d.Designer.GetPropertyEditor(d.X, "MovingSlitWidth");
        Assert.IsType<TRtRealOrTimeSpanProperty>(slit);
        // Read as a time span, "1.12:00:00" is 1 day and 12 hours, which is 1.5 days.
        slit.SetValue("1.12:00:00");
        Assert.Equal(1.5, d.X.MovingSlitWidth, 6);
        // A series' merge partner is picked among the other series.
        var merge = d.Designer.GetPropertyEditor(a, "MergeLegendItemWith");
        var names = new List<string>();
        // GetValues reports each choice through the callback. Series a is not offered as its own
        // partner, so only b is left.
        merge.GetValues(names.Add);
        Assert.Equal(new[] { TComponentHelper.get_Name(b) }, names);
        Assert.IsType<TRtFieldProperty>(d.Designer.GetPropertyEditor(d.X, "RubricsField"));
        Assert.IsType<TRtNumberFieldProperty>(d.Designer.GetPropertyEditor(d.Add<TRtDoubleVector>(), "DataField"));
        Assert.IsType<TRtReal3StateProperty>(d.Designer.GetPropertyEditor(d.Add<RtFloatEdit.TRtNumericUpDn>(d.Form), "Increment"));
        // As in the IDE's inspector, a property kept from it gets no editor.
        Assert.Null(d.Designer.GetPropertyEditor(d.Add<TRtDoubleVector>(), "InternalArray"));
        Assert.IsType<TRtVariablesPropEditor>(d.Designer.GetPropertyEditor(d.Add<RtFitting.TRtFittedLine>(), "Coefficients"));
        // A gradient frame edits the graph gradient picked from the list its editor offers (the
        // frame hides Gradient from the designer, so the editor is handed it as the IDE would).
        var frame = d.Add<RtGradientFrm.TRtGradientFrame>(d.Form);
        // Built by hand over the designer for one component, then bound at index 0 to the frame's
        // Gradient property by reflection.
        var gradient = new TRtGradFramePropEditor(d.Designer, 1);
        gradient.SetPropEntry(0, frame, typeof(RtGradientFrm.TRtGradientFrame).GetProperty("Gradient"));
        var offered = new List<string>();
        gradient.GetValues(offered.Add);
        // Single also checks that exactly one offered name ends with .DataAreaGradient.
        gradient.SetValue(offered.Single(n => n.EndsWith(".DataAreaGradient")));
        // The frame refers to the graph's own gradient object, not to a copy.
        Assert.Same(d.Graph.DataAreaGradient, frame.Gradient);
    }

    [Fact]
    public void TheFillPaletteEditorMovesOnlyTheEntryDraggedFrom()
    {
        // Built without Register or a designer: the palette and its editor form are used on their
        // own.
        var palette = new RtPieDonut.TRtFillPalette(null);
        foreach (var c in new[] { "Red", "Green", "Blue" })
            palette.Add(new RtPieDonut.TRtFillSettings(null) { ForeColor = RtGDI.Units.RtGDI.ColorToARGB(c) });
        var f = new RtFillPaletteEditor.TFillPaletteForm(null);
        try
        {
            f.Palette = palette;
            var list = f.PaletteList;
            // first is 5 pixels inside entry 0; below is 20 pixels under the last entry, so it is
            // outside every entry.
            int first = list.ItemRect(0).Top + 5, below = list.ItemRect(2).Bottom + 20;
            // A click on the first entry, then a press below the entries dragged onto the first.
            f.PaletteListMouseDown(list, TMouseButton.mbLeft, TShiftState.ssLeft, 20, first);
            f.PaletteListMouseUp(list, TMouseButton.mbLeft, 0, 20, first);
            f.PaletteListMouseDown(list, TMouseButton.mbLeft, TShiftState.ssLeft, 20, below);
            f.PaletteListMouseMove(list, TShiftState.ssLeft, 24, below - 20);
            f.PaletteListMouseMove(list, TShiftState.ssLeft, 24, first);
            f.PaletteListMouseUp(list, TMouseButton.mbLeft, 0, 24, first);
            var edited = f.Palette;
            // All three colours stay in their places, because the drag began on no entry.
            Assert.Equal(new[] { "Red", "Green", "Blue" }.Select(c => RtGDI.Units.RtGDI.ColorToARGB(c)), Enumerable.Range(0, 3).Select(i => edited[i].ForeColor));
        }
        finally { f.Free(); }
    }

    [Fact]
    public void TheAxisLegendAndSeriesEditorsOpenTheGraphEditorOnTheirPageWithTheirObjectPicked()
    {
        Register();
        var d = new Design().WithGraph();
        var legend = d.Add<TRtLegend>(d.Graph);
        legend.Graph = d.Graph;
        var a = d.Series("a"); d.Series("b");
        // The axis, the legend and the series each open the graph editor through verb 0.
        foreach (var c in new Component[] { d.Y, legend, a })
        {
            object picked = null;
            // Reads the object selected on the active page: the axis on the axes page, the series
            // on the series page, and otherwise the legend of the page's LegendEdit frame, which
            // is null if the frame is not there.
            WhenShown<RtGraphDesigner.TDsgnGraphEdit>(f => picked = f.SettingsTab.ActivePage == f.AxesPage ? f.AxesList.Items.get_Objects(f.AxesList.ItemIndex)
                : f.SettingsTab.ActivePage == f.SeriesPage ? f.SeriesListBox.Items.get_Objects(f.SeriesListBox.ItemIndex)
                : (f.SettingsTab.ActivePage.FindChildControl("LegendEdit") as RtLegendSettingsFrm.TRtLegendSettingsFrame)?.Legend);
            d.Designer.GetComponentEditor(c).ExecuteVerb(0);
            Assert.Same(c, picked);
        }
    }
}
