// Jobs 27 and 30: the graph settings dialog (TRtGraphSettingsTool.Show -> TGraphEdit with its pages)
// and the font dialog (TRtFontDialog.Execute -> TRtFontDialogForm), driven through their own controls.
using System;
using System.Collections.Generic;
using System.Reflection;
using Borland.Vcl;
using RtAxis;
using RtGraph2D;
using RtGraphEdit;
using RtGraphSettingsFrm;
using RtLegend;
using RtLegendSettingsFrm;
using RtSeries;
using RtVectors;
using Xunit;
using WF = System.Windows.Forms;

public class SettingsDialogTests
{
    /// <summary>
    /// Builds a form with a graph, X and Y axes, a point series of squares, a legend and an undo
    /// stack. It applies optional tool settings, shows the settings tool and finds the dialog it
    /// opened among the screen's forms. Dispose frees the tool and the form.
    /// </summary>
    sealed class Setup : IDisposable
    {
        public TForm Form;
        public TRtGraph2D Graph;
        public TRtAxis X, Y;
        public TRtLineSeries Line;
        public TRtLegend Legend;
        public RtGraphSettingsTool.TRtGraphSettingsTool Tool;
        public TGraphEdit Dialog;
        public Setup(Action<RtGraphSettingsTool.TRtGraphSettingsTool> Options = null)
        {
            Form = new TForm(null, 0, default(TConstructorMarker)) { Width = 420, Height = 320 };
            Graph = new TRtGraph2D(Form) { Parent = Form, Width = 400, Height = 300 };
            X = new TRtAxis(Form) { Parent = Graph, Position = TRtAxisPosition.Bottom, Caption = "x" };
            Y = new TRtAxis(Form) { Parent = Graph, Position = TRtAxisPosition.Left, Caption = "y" };
            Graph.PrimaryXAxis = X;
            Graph.PrimaryYAxis = Y;
            Graph.Caption = "Numbers";
            // The undo stack is set before Show; the first test checks that the dialog's buttons
            // use this very stack.
            Graph.UndoStack = new RtUndoStack.TRtUndoStack(Form);
            var xs = new TRtDoubleVector(Form);
            var ys = new TRtDoubleVector(Form);
            // Ten points with y equal to x squared, from (1, 1) to (10, 100).
            for (int i = 1; i <= 10; i++) { xs.AddRange(i); ys.AddRange(i * i); }
            Line = new TRtPointSeries(Form) { XAxis = X, YAxis = Y, XData = xs, YData = ys, Caption = "squares" };
            Legend = new TRtLegend(Form) { Name = "Legend", Parent = Graph, Graph = Graph };
            Graph.Calculate();
            Tool = new RtGraphSettingsTool.TRtGraphSettingsTool(Form) { Graph = Graph, Caption = "Settings" };
            // Options run after the graph is built but before Show, so the tool's settings are in
            // force when the dialog fills its pages.
            Options?.Invoke(Tool);
            Tool.Show();
            // The dialog is a form like any other: the screen lists it.
            for (int i = 0; i < Borland.Vcl.Units.Forms.Screen.FormCount; i++)
                if (Borland.Vcl.Units.Forms.Screen.get_Forms(i) is TGraphEdit d) Dialog = d;
        }
        public T Page<T>(string FrameName) where T : TControl
        {
            for (int i = 0; i < Dialog.SettingsTab.PageCount; i++)
                if (Dialog.SettingsTab.get_Pages(i).FindChildControl(FrameName) is T t) { Dialog.SettingsTab.ActivePageIndex = i; return t; }
            return null;
        }
        public TRtGraphSettingsFrame GraphFrame => Page<TRtGraphSettingsFrame>("GraphFrame");
        public TRtLegendSettingsFrame LegendFrame => Page<TRtLegendSettingsFrame>("LegendEdit");
        public void Dispose() { Tool.Dispose(); Form.Free(); }
    }

    /// <summary>A left click on a control that handles the mouse itself (the undo and redo buttons).</summary>
    static void Press(TControl C, int X)
    {
        // MouseDown and MouseUp are found by reflection, public or not, with the exact
        // four-parameter signature; the press carries ssLeft and the release no shift state, both
        // at y 5.
        var f = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        C.GetType().GetMethod("MouseDown", f, null, new[] { typeof(TMouseButton), typeof(TShiftState), typeof(int), typeof(int) }, null).Invoke(C, new object[] { TMouseButton.mbLeft, TShiftState.ssLeft, X, 5 });
        C.GetType().GetMethod("MouseUp", f, null, new[] { typeof(TMouseButton), typeof(TShiftState), typeof(int), typeof(int) }, null).Invoke(C, new object[] { TMouseButton.mbLeft, (TShiftState)0, X, 5 });
    }

    /// <summary>Whether C shows whole in Outer: visible, and inside the client area of each control between them.</summary>
    static bool Shows(TControl C, TControl Outer)
    {
        // Starts from C's own rectangle at the origin and shifts it by each control's position
        // while walking up the parents. It fails as soon as a control is hidden, has no parent
        // before Outer is reached, or sticks out of its parent's client area.
        var r = new System.Drawing.Rectangle(0, 0, C.Width, C.Height);
        for (WF.Control c = C; c != Outer; c = c.Parent)
        {
            if (c.Parent == null || !((TControl)c).Visible) return false;
            r.Offset(c.Left, c.Top);
            if (!c.Parent.ClientRectangle.Contains(r)) return false;
        }
        return true;
    }

    /// <summary>The user picks an entry of a combo: its index changes, then the combo's Select runs (OnSelect, Click).</summary>
    static void Pick(TCustomComboBox C, int Index)
    {
        C.ItemIndex = Index;
        // Select is found by reflection with no parameters, so a public or non-public override is
        // called either way.
        C.GetType().GetMethod("Select", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, Type.EmptyTypes, null).Invoke(C, null);
    }

    [Fact]
    public void ToolOpensTheDialogWithEveryPageFilled()
    {
        using (var s = new Setup())
        {
            // Setup found the dialog only if Show left it among the screen's forms.
            Assert.NotNull(s.Dialog);
            Assert.Equal("Settings", s.Dialog.Caption);
            // Graph page, axes, series, and one page per legend.
            Assert.Equal(4, s.Dialog.SettingsTab.PageCount);
            // Only X and Y exist, so the axes list holds two entries.
            Assert.Equal(2, s.Dialog.AxesList.Items.Count);
            // The item objects carry the series itself, and the point series is the first entry.
            Assert.Same(s.Line, s.Dialog.SeriesListBox.Items.get_Objects(0));
            Assert.NotNull(s.GraphFrame);
            Assert.NotNull(s.LegendFrame);
            Assert.Equal("Legend", s.Dialog.SettingsTab.ActivePage.Caption);    // a legend without a caption: its name
            // The combo index equals the enum value, so the combo's items follow the order of the
            // position enum.
            Assert.Equal((int)s.Legend.Position, s.LegendFrame.PositionCombo.ItemIndex);
            // The dialog works on the graph's own undo stack.
            Assert.NotNull(s.Graph.UndoStack);
            Assert.Same(s.Graph.UndoStack, s.Dialog.UndoBtn.UndoStack);
            Assert.Same(s.Graph.UndoStack, s.Dialog.RedoBtn.UndoStack);
        }
    }

    [Fact]
    public void CaptionChangeAppliesLiveAndUndoInTheDialogRestoresIt()
    {
        using (var s = new Setup())
        {
            var old = s.Graph.Caption;
            var frame = s.GraphFrame;
            frame.TitleEdit.Caption = "Squares";
            char enter = '\r';
            frame.TitleEdit.OnKeyPress(frame.TitleEdit, ref enter);   // Enter commits the caption
            Assert.Equal("Squares", s.Graph.Caption);
            // The committed caption leaves a step on the graph's undo stack.
            Assert.True(s.Graph.UndoStack.CanUndo);
            Press(s.Dialog.UndoBtn, 5);
            Assert.Equal(old, s.Graph.Caption);
            Assert.Equal(old, frame.TitleEdit.Caption);              // the page follows the undo
            Press(s.Dialog.RedoBtn, 5);
            Assert.Equal("Squares", s.Graph.Caption);
            // Switching designer mode on and off re-reads the graph twice; undo still runs once, not endlessly.
            s.Dialog.AsDesigner = true;
            s.Dialog.AsDesigner = false;
            Press(s.Dialog.UndoBtn, 5);
            Assert.Equal(old, s.Graph.Caption);
            s.Dialog.Hide();
            Assert.Null(s.Graph.UndoStack.get_OnUndo());     // a hidden dialog is no longer called
            s.Tool.Show();
            Assert.NotNull(s.Graph.UndoStack.get_OnUndo());  // shown again, it follows the stack again
        }
    }

    [Fact]
    public void AxisRangeAndScalingChangeTheAxis()
    {
        using (var s = new Setup())
        {
            var list = s.Dialog.AxesList;
            s.Dialog.SettingsTab.ActivePage = s.Dialog.AxesPage;
            list.ClearSelection();
            list.ItemIndex = list.Items.IndexOfObject(s.Y);
            // The click handler is called directly so that the axis frame loads the newly selected
            // Y axis.
            list.OnClick(list);
            var frame = s.Dialog.AxisSettingsFrame;
            Assert.True(frame.Top >= s.Dialog.AxisTopPanel.Height);  // the frame fills what the axes list leaves
            frame.AxAutrangeCheck.Checked = false;                   // a click on the check box
            // Clearing auto range fixes the start end at once, before any value is committed.
            Assert.Equal(TRtAxisEnd.Fixed, s.Y.StartEnd);
            char enter = '\r';
            frame.AxStartEdit.Value = 5;
            frame.AxStartEdit.OnKeyPress(frame.AxStartEdit, ref enter);   // Enter commits the value
            frame.AxStopEdit.Value = 50;
            frame.AxStopEdit.OnKeyPress(frame.AxStopEdit, ref enter);
            Assert.Equal(5, s.Y.Start);
            Assert.Equal(50, s.Y.Stop);
            // The index passed is the enum value, so the scaling combo follows the enum's order;
            // only Y changes.
            Pick(frame.AxScalingCombo, (int)TRtAxisScaling.Log);
            Assert.Equal(TRtAxisScaling.Log, s.Y.Scaling);
            Assert.Equal(TRtAxisScaling.Normal, s.X.Scaling);
            Press(s.Dialog.UndoBtn, 5);
            // One undo step takes back the scaling, and the frame's combo follows it.
            Assert.Equal(TRtAxisScaling.Normal, s.Y.Scaling);
            Assert.Equal((int)TRtAxisScaling.Normal, frame.AxScalingCombo.ItemIndex);

            // The frame on its own, without an axes list, sets its axis with undo steps.
            var alone = new RtAxisSettingsFrm.TRtAxisSettingsFrame(s.Form) { Name = "AloneFrame", Parent = s.Form, SelectedAxis = s.X };
            Pick(alone.AxScalingCombo, (int)TRtAxisScaling.Log);
            Assert.Equal(TRtAxisScaling.Log, s.X.Scaling);
            alone.AxSlitWidthEdit.Value = 7;
            alone.AxSlitWidthEdit.OnKeyPress(alone.AxSlitWidthEdit, ref enter);
            // Committing 7 in the slit width edit lands in the axis's MovingSlitWidth.
            Assert.Equal(7, s.X.MovingSlitWidth);
            // An axis outside a graph loads in extended mode with a one-entry list.
            var panel = new TPanel(s.Form) { Parent = s.Form };
            // The axis's parent is a plain panel, not the graph.
            var free = new TRtAxis(s.Form) { Parent = panel, Position = TRtAxisPosition.Bottom };
            var axes = new TListBox(s.Form) { Parent = s.Form, MultiSelect = true };
            axes.Items.AddObject("free", free);
            axes.set_Selected(0, true);
            alone.ExtendedAxisOptions = true;
            alone.RelatedAxesList = axes;
            // SelectedAxis is set last, after ExtendedAxisOptions and the list, and the slave
            // options then show.
            alone.SelectedAxis = free;
            Assert.True(alone.AxSlaveOptionsGroup.Visible);
        }
    }

    [Fact]
    public void SeriesColourAndStyleChangeTheSeries()
    {
        using (var s = new Setup())
        {
            s.Dialog.SettingsTab.ActivePage = s.Dialog.SeriesPage;
            var frame = s.Dialog.SeriesSettingsFrame;
            // The series page selects the first series, here the squares, on its own.
            Assert.Same(s.Line, frame.SelectedSeries);
            // Setting the picker's colour is enough; the series takes it without any further
            // commit.
            frame.SeriesLineColorPick.ActiveColor = unchecked((int)0xFFFF0000);
            Assert.Equal(unchecked((int)0xFFFF0000), s.Line.Line.Color);
            // The dash style combo follows DashStyle's order, so Dot's value is its index.
            Pick(frame.SeriesDashStyles, (int)System.Drawing.Drawing2D.DashStyle.Dot);
            Assert.Equal(System.Drawing.Drawing2D.DashStyle.Dot, s.Line.Line.DashStyle);
            // Down and Bottom with no series selected leave the list as it is.
            var list = s.Dialog.SeriesListBox;
            list.ItemIndex = -1;
            s.Dialog.DownButtonClick(s.Dialog.DownButton);
            s.Dialog.BottomButtonClick(s.Dialog.BottomButton);
            Assert.Same(s.Line, list.Items.get_Objects(0));
        }
    }

    [Fact]
    public void LegendPositionChangesTheLegend()
    {
        using (var s = new Setup())
        {
            var frame = s.LegendFrame;
            // Down in the open list moves the selection, as Mono's list does for the keyboard.
            var combo = Hosted<WF.ComboBox>(frame.PositionCombo);
            combo.Focus();
            combo.SelectedIndex = (int)TRtLegendPosition.TopRight;
            Assert.Equal(TRtLegendPosition.TopRight, s.Legend.Position);
            // The page scrolls down to its last group.
            Assert.False(Shows(frame.OrderGroup, frame));
            // int.MaxValue asks for the farthest scroll position.
            frame.VertScrollBar.Position = int.MaxValue;
            Assert.True(Shows(frame.OrderGroup, frame));
        }
    }

    [Fact]
    public void FitOptimizeRadiosSetTheFitAsTheyShowIt()
    {
        using (var s = new Setup())
        {
            // A fitted line A*X+B starting from coefficients 1 and 0, over the same data as the
            // point series.
            var fit = new RtFitting.TRtFittedLine(s.Form) { XAxis = s.X, YAxis = s.Y, XData = s.Line.XData, YData = s.Line.YData, Expression = "A*X+B", Coefficients = new double[] { 1, 0 } };
            var f = s.Dialog.SeriesSettingsFrame;
            // The fit is selected in the frame directly, not through the list.
            f.SelectedSeries = fit;
            f.OptimizeCovarianceRadio.Checked = true;
            Assert.True(fit.DoCovariance);
            // The two radios are a pair: checking variance clears DoCovariance again.
            f.OptimizeVarianceRadio.Checked = true;
            Assert.False(fit.DoCovariance);
        }
    }

    [Fact]
    public void ErrorBarsOfAPointSeriesMergedWithALineApply()
    {
        using (var s = new Setup())
        {
            var pe = new TRtPointWithErrorSeries(s.Form) { XAxis = s.X, YAxis = s.Y, XData = s.Line.XData, YData = s.Line.YData };
            // The line merges its legend item with the point series that carries the error bars.
            var line = new TRtLineSeries(s.Form) { MergeLegendItemWith = pe, XAxis = s.X, YAxis = s.Y, XData = s.Line.XData, YData = s.Line.YData };
            var f = s.Dialog.SeriesSettingsFrame;
            f.SelectedSeries = line;                 // the line is edited with its point partner's symbols and error bars
            f.ErrorsColorPick.ActiveColor = unchecked((int)0xFF00FF00);
            // The error colour set while the line is selected lands on the partner point series.
            Assert.Equal(unchecked((int)0xFF00FF00), pe.ErrorIndicator.Color);
        }
    }

    [Fact]
    public void SeriesStylesShowInTheirGroupAndApply()
    {
        using (var s = new Setup())
        {
            s.Dialog.SettingsTab.ActivePage = s.Dialog.SeriesPage;
            var f = s.Dialog.SeriesSettingsFrame;
            var g = f.SeriesStylesGroup;
            Assert.True(f.Top >= s.Dialog.SeriesSelectPanel.Height);
            Assert.True(f.LineStylesPanel.Top < f.AreaStylesPanel.Top && f.AreaStylesPanel.Top < f.SymbolStylesPanel.Top);   // stacked as UpdateGroups places them
            // Each of these controls must show whole inside the styles group before any style is
            // switched on.
            foreach (var c in new TControl[] { f.SeriesLineWidthUpDown, f.SeriesLineColorPick, f.LineGradientCheck, f.SeriesAreaCheck, f.SeriesSymbolCheck, f.SymbolBackColorPick })
                Assert.True(Shows(c, g), c.Name);
            f.LineGradientCheck.Checked = true;
            Assert.True(s.Line.Line.Gradient.Visible);
            Assert.True(Shows(f.LineGradientFrame.LinearRadio, g));
            // Pending events are processed, then a bitmap of the graph is made and disposed, so
            // the gradient gets drawn once.
            WF.Application.DoEvents();                               // the style combo and the graph stroke with the gradient
            s.Graph.AsTBitmap(TColor.clWhite).Dispose();
            f.SeriesAreaCheck.Checked = true;
            Assert.True(s.Line.Area.Visible);
            Assert.True(Shows(f.AreaForeColorPick, g));
            Assert.True(Shows(f.SeriesSymbolCheck, g));
            // A click on a gradient radio: it takes the focus first.
            var radio = Hosted<WF.RadioButton>(f.AreaGradientFrame.LinearRadio);
            radio.Focus();
            // The radio receives the focus before PerformClick, as it would on a real click.
            radio.PerformClick();
            Assert.True(s.Line.Area.Gradient.Visible);
            // Choosing the linear gradient unchecks NormalRadio.
            Assert.False(f.NormalRadio.Checked);
            Assert.True(Shows(f.SeriesAreaCheck, g));
            f.SeriesAreaCheck.Checked = false;
            Assert.False(s.Line.Area.Visible);
        }
    }

    [Fact]
    public void GraphPageGradientsOpenInTheirPanelsAndThePageScrolls()
    {
        using (var s = new Setup())
        {
            var f = s.GraphFrame;
            f.DataGradientCheck.Checked = true;
            Assert.True(s.Graph.DataAreaGradient.Visible);
            Assert.True(Shows(f.DataGradientFrame.LinearRadio, f.DataAreaGroup));
            f.VerticalMajorGradientCheck.Checked = true;
            Assert.True(s.Graph.MajorGridVertical.Gradient.Visible);
            Assert.True(Shows(f.VerticalMajorGradientFrame.LinearRadio, f.VerticalGridGroup));
            // Opening the data-area gradient pushes the vertical grid group below the data-area
            // group.
            Assert.True(f.VerticalGridGroup.Top >= f.DataAreaGroup.Top + f.DataAreaGroup.Height);
            // The background group stays out of view until the page scrolls to its end.
            Assert.False(Shows(f.BackGradientCheck, f));
            f.VertScrollBar.Position = int.MaxValue;
            Assert.True(Shows(f.BackGradientCheck, f));
            f.BackGradientCheck.Checked = true;
            Assert.True(s.Graph.BackgroundGradient.Visible);
            Assert.True(Shows(f.BackGradientFrame.LinearRadio, f.BackgroundGroup));
        }
    }

    [Fact]
    public void PanningOnTheZoomCombinationIsRefused()
    {
        var messages = new List<string>();
        // MessageHook records each message and answers OK, so no message box waits for input; it
        // is reset in finally so other tests are unaffected.
        Borland.Vcl.Units.Dialogs.MessageHook = (m, t, b) => { messages.Add(m); return TModalResult.mrOk; };
        try
        {
            using (var s = new Setup(t => t.ZoomScrollPanningOptions = true))
            {
                var f = s.GraphFrame;
                Assert.True(f.ZoomPanGroup.Visible);
                var zoom = s.Graph.Zoom.StartZoom;
                // The panning controls are set to the zoom's combination one by one, the mouse button last.
                f.PanShiftCheck.Checked = (zoom & TShiftState.ssShift) != 0;
                f.PanCtrlCheck.Checked = (zoom & TShiftState.ssCtrl) != 0;
                f.PanAltCheck.Checked = (zoom & TShiftState.ssAlt) != 0;
                var before = s.Graph.Zoom.StartPanning;
                Assert.NotEqual(zoom, before);
                Assert.Empty(messages);
                // Picks the mouse radio for the zoom's button: left, else right, else middle.
                var radio = (zoom & TShiftState.ssLeft) != 0 ? f.PanMouseLeftRadio : (zoom & TShiftState.ssRight) != 0 ? f.PanMouseRightRadio : f.PanMouseMiddleRadio;
                // A radio that is already checked would see no change, so its click handler runs
                // instead.
                if (radio.Checked) radio.OnClick(radio); else radio.Checked = true;
                Assert.Equal(new[] { RtLocalize.Units.RtLocalize.sShiftPann }, messages);
                // The refused combination is not applied: StartPanning keeps the value it had
                // before the button was picked.
                Assert.Equal(before, s.Graph.Zoom.StartPanning);
            }
        }
        finally { Borland.Vcl.Units.Dialogs.MessageHook = null; }
    }

    [Fact]
    public void ToolOptionsShowAndHideWhatTheyName()
    {
        using (var s = new Setup())
        {
            Assert.False(s.GraphFrame.ZoomPanGroup.Visible);
            // By default the tool hides both the zoom and panning group and the outliers panel.
            Assert.False(s.Dialog.SeriesSettingsFrame.OutliersPanel.Visible);
        }
        using (var s = new Setup(t => { t.ZoomScrollPanningOptions = true; t.ShowOutliersSupport = true; }))
        {
            Assert.True(s.GraphFrame.ZoomPanGroup.Visible);
            Assert.True(s.Dialog.SeriesSettingsFrame.OutliersPanel.Visible);
        }
        // Extended axis options: a secondary axis shows its slave options.
        foreach (var extended in new[] { false, true })
            using (var s = new Setup(t => { new TRtAxis(TComponentHelper.get_Owner(t)) { Parent = t.Graph, Position = TRtAxisPosition.Right }; t.ExtendedAxisOptions = extended; }))
            {
                var list = s.Dialog.AxesList;
                s.Dialog.SettingsTab.ActivePage = s.Dialog.AxesPage;
                Assert.Equal(3, list.Items.Count);
                int i = 0;
                while (list.Items.get_Objects(i) == s.X || list.Items.get_Objects(i) == s.Y) i++;
                list.ClearSelection();
                list.ItemIndex = i;
                list.OnClick(list);
                // The slave options group shows exactly when extended axis options are on.
                Assert.Equal(extended, s.Dialog.AxisSettingsFrame.AxSlaveOptionsGroup.Visible);
            }
    }

    /// <summary>Runs Execute with Drive acting on the open form from a timer of the modal loop.</summary>
    static bool ExecuteDriven(RtFontDialog.TRtFontDialog Dialog, Action<RtFontDialog.TRtFontDialogForm> Drive)
    {
        // Execute blocks in its modal loop, so the form is driven from timer ticks inside that
        // loop. The first tick that finds a visible font dialog form stops the timer and calls
        // Drive once. The timer is disposed however Execute ends.
        var timer = new WF.Timer { Interval = 50 };
        timer.Tick += (o, e) =>
        {
            for (int i = 0; i < Borland.Vcl.Units.Forms.Screen.FormCount; i++)
                if (Borland.Vcl.Units.Forms.Screen.get_Forms(i) is RtFontDialog.TRtFontDialogForm f && f.Visible)
                {
                    timer.Stop();
                    Drive(f);
                    return;
                }
        };
        timer.Start();
        try { return Dialog.Execute(); }
        finally { timer.Dispose(); }
    }

    /// <summary>
    /// Returns the first child control of type T, or null; the tests use it to reach the WinForms
    /// controls held inside these controls.
    /// </summary>
    static T Hosted<T>(WF.Control C) where T : WF.Control { foreach (WF.Control c in C.Controls) if (c is T t) return t; return null; }
    static void Choose(TCheckBox C, bool V) { C.Checked = V; }

    [Fact]
    public void FontDialogOkGivesTheEditedFontAndCancelKeepsTheOld()
    {
        var dialog = new RtFontDialog.TRtFontDialog(null);
        try
        {
            dialog.Font.Size = 10;
            bool ok = ExecuteDriven(dialog, f =>
            {
                // The form opens with the dialog's current size of 10.
                Assert.Equal(10, f.SizeEdit.Value);
                f.SizeEdit.Value = 20;
                Choose(f.ShadowCheck, true);
                Choose(f.UnderlineCheck, true);
                // OK is clicked through the hosted button, as a user would click it.
                Hosted<WF.Button>(f.OkBtn).PerformClick();
            });
            Assert.True(ok);
            Assert.Equal(20, dialog.Font.Size);
            Assert.True((dialog.Font.DrawEffects & RtRichLabel.TRtCharDrawEffects.Shadow) != 0);
            Assert.True(((int)dialog.Font.Style & (int)System.Drawing.FontStyle.Underline) != 0);

            // The second run edits the size to 30 and cancels; the font must keep the 20 from the
            // first run.
            bool cancelled = !ExecuteDriven(dialog, f =>
            {
                f.SizeEdit.Value = 30;
                Hosted<WF.Button>(f.CancelBtn).PerformClick();
            });
            Assert.True(cancelled);
            Assert.Equal(20, dialog.Font.Size);
        }
        finally { dialog.Dispose(); }
    }
}
