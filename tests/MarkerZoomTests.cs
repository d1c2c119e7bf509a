// Jobs 17, 18, 19, 24 and 25: markers, legend, zoom and pan, undo through the graph, coupled
// graphs and layers. Mouse events go to the controls in code, as the window would send them.
using System;
using System.Drawing;
using System.Reflection;
using Borland.Vcl;
using RtAxis;
using RtGraph2D;
using RtLegend;
using RtMarkers;
using RtSeries;
using Xunit;
using WF = System.Windows.Forms;

/// <summary>
/// Each test builds the squares chart and frees its form at the end. Tests that drag a marker or
/// frame first show the form, because Drag places the real screen cursor.
/// </summary>
public class MarkerZoomTests
{
    /// <summary>
    /// Eleven points with y = x², from 0 to 100. The series is named "Squares", and its caption is
    /// "squares". One Calculate and one Draw lay the graph out before any test converts values to
    /// pixels.
    /// </summary>
    static GraphTests.Chart Chart()
    {
        var c = new GraphTests.Chart();
        c.XData.AddRange(0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10);
        c.YData.AddRange(0, 1, 4, 9, 16, 25, 36, 49, 64, 81, 100);
        new TRtLineSeries(c.Form) { Name = "Squares", XAxis = c.X, YAxis = c.Y, XData = c.XData, YData = c.YData, Caption = "squares" };
        c.Graph.Calculate();
        c.Draw();
        return c;
    }

    /// <summary>A mouse event as the window hands it to a control (kind: "OnMouseDown", "OnMouseMove", "OnMouseUp").</summary>
    static void Send(WF.Control C, string Kind, int X, int Y)
    {
        // Calls the protected OnMouseDown, OnMouseMove or OnMouseUp of the control with the left
        // button and one click. Kind must match the method name exactly.
        typeof(WF.Control).GetMethod(Kind, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(WF.MouseEventArgs) }, null)
            .Invoke(C, new object[] { new WF.MouseEventArgs(WF.MouseButtons.Left, 1, X, Y, 0) });
    }

    /// <summary>
    /// Drags from one point of the graph to another: the press goes to the graph, which hands it
    /// to the control under it; while the button is held the moves and the release go to that
    /// control (the graph itself, or a marker, whose drag reads the cursor, so it moves along).
    /// </summary>
    static void Drag(TRtGraph2D G, TControl Target, int X1, int Y1, int X2, int Y2)
    {
        // The graph's screen origin turns graph pixels into cursor positions.
        var o = G.ClientToScreen(new TPoint(0, 0));
        WF.Cursor.Position = new Point(o.X + X1, o.Y + Y1);
        Send(G, "OnMouseDown", X1, Y1);
        WF.Cursor.Position = new Point(o.X + X2, o.Y + Y2);
        // Moves and the release go to Target in its own client coordinates. For example, a marker
        // whose Left is 120 gets x 30 for graph x 150. The graph itself needs no offset.
        int dx = Target == G ? 0 : Target.Left, dy = Target == G ? 0 : Target.Top;
        var f = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        // MouseMove and MouseUp are looked up with their VCL signatures, public or not, on the
        // target's own type.
        Target.GetType().GetMethod("MouseMove", f, null, new[] { typeof(TShiftState), typeof(int), typeof(int) }, null).Invoke(Target, new object[] { TShiftState.ssLeft, X2 - dx, Y2 - dy });
        Target.GetType().GetMethod("MouseUp", f, null, new[] { typeof(TMouseButton), typeof(TShiftState), typeof(int), typeof(int) }, null).Invoke(Target, new object[] { TMouseButton.mbLeft, (TShiftState)0, X2 - dx, Y2 - dy });
    }

    /// <summary>
    /// Counts the pixels that are not transparent in what the control paints. The bitmap is at
    /// least 1 by 1, so a control of size zero still gives a count of 0.
    /// </summary>
    static int Inked(TGraphicControl C)
    {
        using (var b = new Bitmap(Math.Max(1, C.Width), Math.Max(1, C.Height)))
        {
            using (var g = Graphics.FromImage(b)) C.PaintTo(g);
            int n = 0;
            for (int x = 0; x < b.Width; x++) for (int y = 0; y < b.Height; y++) if (b.GetPixel(x, y).A > 0) n++;
            return n;
        }
    }

    [Fact]
    public void VerticalMarkerSitsOnItsXAndFollowsTheMouse()
    {
        var c = Chart();
        var m = new TRtVerticalMarker(c.Form) { Parent = c.Graph, XAxis = c.X, X = 5 };
        c.Graph.Calculate();
        var u = new RtUndoStack.TRtUndoStack(c.Form);
        c.Graph.UndoStack = u;
        c.Draw();
        Assert.True(Inked(m) > 0);
        // The marker's pixel for X = 5 must lie inside its bounds.
        int hot = (int)Math.Round((double)c.X.NumberToWorld(5));
        Assert.InRange(hot, m.Left, m.Left + m.Width);
        // Shown so that screen cursor positions reach the graph and the marker.
        c.Form.Show();
        int moving = 0, moved = 0;
        m.OnMarkerMoving += s => moving++;
        m.OnMarkerMoved += s => moved++;
        int to = (int)Math.Round((double)c.X.NumberToWorld(7));
        Drag(c.Graph, m, hot, 100, to, 100);
        Assert.True(moving > 0);
        // OnMarkerMoving fires during the drag, and OnMarkerMoved fires once, at the release.
        Assert.Equal(1, moved);
        // The range allows for the rounding of the target pixel.
        Assert.InRange(m.X, 6.8, 7.2);
        Assert.InRange(to, m.Left, m.Left + m.Width);
        u.Undo(0); // the drag is one undo step
        // After one undo, the marker is back exactly at 5.
        Assert.Equal(5.0, m.X);
        c.Form.Free();
    }

    [Fact]
    public void HorizontalMarkerFollowsTheMouseUpAndDown()
    {
        var c = Chart();
        var m = new TRtHorizontalMarker(c.Form) { Parent = c.Graph, YAxis = c.Y, Y = 20 };
        c.Graph.Calculate();
        c.Draw();
        c.Form.Show();
        // Pixel rows for the values 20 and 60; the drag runs at graph x 200.
        int from = (int)Math.Round((double)c.Y.NumberToWorld(20)), to = (int)Math.Round((double)c.Y.NumberToWorld(60));
        Drag(c.Graph, m, 200, from, 200, to);
        Assert.InRange(m.Y, 57, 63);
        Assert.InRange(to, m.Top, m.Top + m.Height);
        c.Form.Free();
    }

    [Fact]
    public void MarkerSnapsToTheSeries()
    {
        var c = Chart();
        // Point 6 moves to half a pixel, off the pixel grid whatever the graph's size.
        c.XData[6] = c.X.WorldToNumber((float)Math.Floor(c.X.NumberToWorld(6)) + 0.5f);
        c.YData[6] = c.Y.WorldToNumber((float)Math.Floor(c.Y.NumberToWorld(36)) + 0.5f);
        // Snapping is on for both, and they start at points 2 and (9,81) of the series.
        var m = new TRtVerticalMarker(c.Form) { Parent = c.Graph, XAxis = c.X, X = 2, SnapToSeriesValues = true };
        var h = new TRtCrossHair(c.Form) { Parent = c.Graph, XAxis = c.X, YAxis = c.Y, X = 9, Y = 81, SnapToSeriesValues = true, Caption = "peak" };
        c.Graph.Calculate();
        c.Draw();
        c.Form.Show();
        // Both targets are near point 6, which is now at (6, about 36), so snapping should choose
        // that point.
        int to = (int)Math.Round((double)c.X.NumberToWorld(6.3)), y = (int)Math.Round((double)c.Y.NumberToWorld(37));
        Drag(c.Graph, m, (int)Math.Round((double)c.X.NumberToWorld(2)), 100, to, 100);
        // Exact equality shows that the marker takes the stored value of the point rather than a
        // value read back from pixels.
        Assert.Equal(c.XData[6], m.X);
        // The crosshair is taken by its caption, beside its lines, which lie above it.
        Drag(c.Graph, h, (int)Math.Round((double)c.X.NumberToWorld(9)) + 8, (int)Math.Round((double)c.Y.NumberToWorld(81)) - 8, to + 8, y - 8);
        Assert.Equal(c.XData[6], h.X);
        Assert.Equal(c.YData[6], h.Y);
        c.Form.Free();
    }

    [Fact]
    public void MarkerPositionSetInCodeUndoesToTheOldValue()
    {
        var c = Chart();
        var v = new TRtVerticalMarker(c.Form) { Parent = c.Graph, XAxis = c.X, X = 5 };
        var h = new TRtHorizontalMarker(c.Form) { Parent = c.Graph, YAxis = c.Y, Y = 20 };
        var u = new RtUndoStack.TRtUndoStack(c.Form);
        c.Graph.UndoStack = u;
        v.X = 7;
        h.Y = 60;
        // Undo(0) undoes the latest step, so h goes back first and v afterwards.
        u.Undo(0);
        Assert.Equal(20.0, h.Y);
        u.Undo(0);
        Assert.Equal(5.0, v.X);
        c.Form.Free();
    }

    [Fact]
    public void FormWithMarkersAddedAfterTheUndoStackFreesCleanly()
    {
        var c = Chart();
        // The stack is set before the marker exists, and Free must finish without throwing.
        c.Graph.UndoStack = new RtUndoStack.TRtUndoStack(c.Form);
        new TRtVerticalMarker(c.Form) { Parent = c.Graph, XAxis = c.X, X = 5 };
        c.Form.Free();
    }

    [Fact]
    public void OtherMarkersDrawAndGripsArePlaceholders()
    {
        var c = Chart();
        var h = new TRtHorizontalMarker(c.Form) { Parent = c.Graph, YAxis = c.Y, Y = 50 };
        // (3,9) lies on the series, since 3 squared is 9.
        var x = new TRtCrossHair(c.Form) { Parent = c.Graph, XAxis = c.X, YAxis = c.Y, X = 3, Y = 9 };
        var l = new TRtLabelWithArrowMarker(c.Form) { Parent = c.Graph, XAxis = c.X, YAxis = c.Y, X = 4, Y = 16, Caption = "peak" };
        c.Graph.Calculate();
        c.Draw();
        // The crosshair is left out here and checked through its helper below.
        foreach (TGraphicControl m in new TGraphicControl[] { h, l }) Assert.True(Inked(m) > 0, m.GetType().Name);
        // The crosshair draws its lines through a vertical and a horizontal marker of its own.
        var v = (TRtVerticalMarker)typeof(TRtCrossHair).GetField("FVHelper", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(x);
        Assert.Equal(3.0, v.X);
        Assert.InRange((int)Math.Round((double)c.X.NumberToWorld(3)), v.Left, v.Left + v.Width);
        Assert.True(Inked(v) > 0);
        // The grips' art is not in the repository: the resources give blank 16x16 placeholders.
        foreach (var name in new[] { "ArrowGripImage", "CaptionGripImage" })
        {
            // The grip images are private static fields of the markers unit, read by reflection.
            var grip = (TBitmap)typeof(RtMarkers.Units.RtMarkers).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.Equal(16, ((TGraphic)grip).Width);
        }
        c.Form.Free();
    }

    [Fact]
    public void LegendListsTheSeriesFollowsPositionOrderAndCaptionEvent()
    {
        var c = Chart();
        new TRtPointSeries(c.Form) { XAxis = c.X, YAxis = c.Y, XData = c.XData, YData = c.YData, Caption = "points" };
        var lg = new TRtLegend(c.Form) { Parent = c.Graph, Graph = c.Graph, Position = TRtLegendPosition.RightTop };
        c.Draw();
        Assert.True(lg.Width > 0 && lg.Height > 0);
        // RightTop puts the legend in the right half of the graph.
        Assert.True(lg.Left > c.Graph.Width / 2);
        int tall = lg.Height, wide = lg.Width;
        lg.ItemsOrder = TRtItemsOrder.ByRow;
        lg.Columns = 2;
        c.Draw();
        // Two columns filled by row put items side by side, so the legend becomes wider and less
        // tall.
        Assert.True(lg.Width > wide && lg.Height < tall);
        lg.Position = TRtLegendPosition.LeftTop;
        c.Draw();
        Assert.True(lg.Left < c.Graph.Width / 2);
        int w = lg.Width;
        // Each caption becomes longer. Modified makes the legend rebuild its items at the next
        // Draw, so it grows wider.
        lg.OnGetLegendItemCaption += (object s, ref TRtLegendItemCaptionEventArgs e) => e.Caption = e.Caption + " with a much longer caption";
        lg.Modified();
        c.Draw();
        Assert.True(lg.Width > w);
        c.Form.Free();
    }

    [Fact]
    public void DockedLegendSitsAlongItsBandAsItsPositionSays()
    {
        var c = Chart();
        var lg = new TRtLegend(c.Form) { Parent = c.Graph, Graph = c.Graph, Position = TRtLegendPosition.RightTop };
        c.Draw();
        int left = lg.Left;
        Assert.True(left > c.Graph.Width / 2 && lg.Top + lg.Height < c.Graph.Height / 2);
        lg.Position = TRtLegendPosition.RightBottom;
        c.Draw();
        // Moving from RightTop to RightBottom keeps the same left edge and only moves the legend
        // down into the lower half.
        Assert.Equal(left, lg.Left);
        Assert.True(lg.Top > c.Graph.Height / 2);
        c.Form.Free();
    }

    [Fact]
    public void ZoomInCodeGoesBackRedoesAndResets()
    {
        var c = Chart();
        double start = c.X.Start, stop = c.X.Stop;
        // The frame holds the points 2..5 (4..25); the graph zooms to the points inside it.
        int l = (int)c.X.NumberToWorld(1.5), r = (int)c.X.NumberToWorld(5.5);
        int t = (int)c.Y.NumberToWorld(30), b = (int)c.Y.NumberToWorld(2);
        // The corners are passed as pixels: top left, then bottom right.
        c.Graph.ZoomTo(new TPoint(l, t), new TPoint(r, b));
        Assert.True(c.X.Start >= 1.5 && c.X.Stop <= 5.5 && c.Y.Stop <= 30);
        Assert.True(c.Graph.CanZoomBack);
        c.Graph.ZoomBack();
        // Going back restores the earlier range to 6 decimals.
        Assert.Equal(start, c.X.Start, 6);
        Assert.True(c.Graph.CanRedoZoom);
        c.Graph.RedoZoom();
        Assert.True(c.X.Stop <= 5.5);
        c.Graph.ZoomToStage(0);
        // Stage 0 is the unzoomed range, and stop must match it exactly.
        Assert.True(stop == c.X.Stop, "stage 0: " + c.X.Stop);
        c.Graph.ZoomTo(new TPoint(l, t), new TPoint(r, b));
        c.Graph.ZoomReset();
        c.Draw(); // the reset range is found again on the next paint
        Assert.Equal(start, c.X.Start, 6);
        // After a reset, no zoom history remains.
        Assert.False(c.Graph.CanZoomBack);
        c.Form.Free();
    }

    [Fact]
    public void MouseFrameZoomsInAndReverseFrameZoomsBack()
    {
        var c = Chart();
        c.Form.Show();
        // Auto lets a left-button frame zoom at its release.
        c.Graph.Zoom.Auto = true;
        double stop = c.X.Stop;
        int l = (int)c.X.NumberToWorld(1.5), r = (int)c.X.NumberToWorld(5.5);
        int t = (int)c.Y.NumberToWorld(30), b = (int)c.Y.NumberToWorld(2);
        Drag(c.Graph, c.Graph, l, t, r, b);
        Assert.True(c.X.Stop <= 5.5 && c.X.Start >= 1.5);
        // The same frame drawn from bottom right to top left zooms back to the full range.
        Drag(c.Graph, c.Graph, r, b, l, t);
        Assert.Equal(stop, c.X.Stop, 6);
        c.Form.Free();
    }

    [Fact]
    public void ScrollBarShowsWhenZoomedAndMovesTheView()
    {
        var c = Chart();
        c.Graph.ZoomTo(new TPoint((int)c.X.NumberToWorld(1.5), (int)c.Y.NumberToWorld(30)), new TPoint((int)c.X.NumberToWorld(5.5), (int)c.Y.NumberToWorld(2)));
        c.Draw();
        var bar = c.Graph.HorizontalScrollBar;
        Assert.True(bar.Visible && bar.Height > 0 && bar.Width > 0);
        double start = c.X.Start;
        int pos = bar.Position;
        // pos is passed by reference, as the scroll bar's handler receives it.
        bar.OnScroll(bar, TScrollCode.scPageDown, ref pos); // a click in the trough: one page on
        c.Draw();
        Assert.True(c.X.Start > start);
        start = c.X.Start;
        bar.OnScroll(bar, TScrollCode.scLineUp, ref pos); // an arrow: one minor tick back
        c.Draw();
        // One step back moves the start by less than 1 unit.
        Assert.True(c.X.Start < start && c.X.Start > start - 1);
        c.Form.Free();
    }

    [Fact]
    public void RightButtonPansAZoomedView()
    {
        var c = Chart();
        c.Graph.ZoomTo(new TPoint((int)c.X.NumberToWorld(1.5), (int)c.Y.NumberToWorld(30)), new TPoint((int)c.X.NumberToWorld(5.5), (int)c.Y.NumberToWorld(2)));
        c.Draw();
        double start = c.X.Start, width = c.X.Stop - c.X.Start;
        c.Graph.MouseDown(TMouseButton.mbRight, TShiftState.ssRight, 200, 150);
        c.Graph.MouseMove(TShiftState.ssRight, 150, 140); // the view follows the hand: leftwards shows what lies right
        c.Graph.MouseUp(TMouseButton.mbRight, TShiftState.ssRight, 150, 140);
        Assert.True(c.X.Start > start);
        // Panning shifts the range, and its width stays the same.
        Assert.Equal(width, c.X.Stop - c.X.Start, 6);
        // A purely sideways drag pans too, and the release reaches the graph's OnMouseUp.
        bool up = false;
        c.Graph.OnMouseUp = (s, b, sh, x, y) => up = true;
        start = c.X.Start;
        c.Graph.MouseDown(TMouseButton.mbRight, TShiftState.ssRight, 200, 150);
        c.Graph.MouseMove(TShiftState.ssRight, 150, 150);
        c.Graph.MouseUp(TMouseButton.mbRight, TShiftState.ssRight, 150, 150);
        Assert.True(c.X.Start > start);
        Assert.True(up);
        c.Form.Free();
    }

    [Fact]
    public void StartZoomEqualToStartPanningIsRefused()
    {
        var c = Chart();
        var z = c.Graph.Zoom;
        var old = z.StartZoom;
        // The failed set must leave StartZoom unchanged, and the message carries the key.
        var e = Assert.ThrowsAny<Exception>(() => z.StartZoom = z.StartPanning);
        Assert.Contains("NoZoomPanEqual", e.Message);
        Assert.Equal(old, z.StartZoom);
        c.Form.Free();
    }

    [Fact]
    public void GraphAxisSeriesAndLegendChangesUndoAndRedo()
    {
        var c = Chart();
        // The first related series is the "Squares" series from Chart.
        var s = (TRtSeries)c.Graph.FRelatedSeries[0];
        var lg = new TRtLegend(c.Form) { Parent = c.Graph, Graph = c.Graph };
        // At run time the program gives the graph its undo stack; the graph hands it on.
        var u = new RtUndoStack.TRtUndoStack(c.Form);
        c.Graph.UndoStack = u;
        c.X.Caption = "time";
        s.Caption = "renamed";
        lg.Position = TRtLegendPosition.BottomLeft;
        // The latest step is undone: the legend goes back to FreeFloating.
        u.Undo(0);
        Assert.Equal(TRtLegendPosition.FreeFloating, lg.Position);
        // Undo(1) undoes the two remaining steps together, restoring both captions.
        u.Undo(1);
        Assert.Equal("squares", s.Caption);
        Assert.NotEqual("time", c.X.Caption);
        // Redo(0) redoes the step undone last, which is the axis caption.
        u.Redo(0);
        Assert.Equal("time", c.X.Caption);
        // A group undoes as one step.
        u.StartGroup("both");
        c.X.Caption = "x";
        s.Caption = "y";
        u.StopGroup();
        u.Undo(0);
        Assert.Equal("time", c.X.Caption);
        Assert.Equal("squares", s.Caption);
        // The legend copies an order list it is given into its own, as one undo step.
        var order = new TStringList();
        order.Add("Squares");
        int steps = u.UndoList.Count;
        // The setter copies the list, so "other", added afterwards, does not reach the legend.
        lg.ItemsOrderList = order;
        order.Add("other");
        Assert.Equal(new[] { "Squares" }, lg.ItemsOrderList.ToArray());
        Assert.Equal(steps + 1, u.UndoList.Count);
        u.Undo(0);
        // Undoing the copy empties the legend's list and leaves the given list as it is.
        Assert.Equal(0, lg.ItemsOrderList.Count);
        Assert.Equal(2, order.Count);
        c.Form.Free();
    }

    [Fact]
    public void CoupledGraphsShareTheXAxisAndLayersSort()
    {
        var c = Chart();
        // The child graph sits below the main one and is given the main graph's X axis as its own
        // primary X.
        var child = new TRtGraph2D(c.Form) { Parent = c.Form, Top = 300, Width = 400, Height = 200 };
        var y2 = new TRtAxis(c.Form) { Parent = child, Position = TRtAxisPosition.Left };
        child.PrimaryXAxis = c.X;
        child.PrimaryYAxis = y2;
        // Both graphs check coupling, and each then reports its own part of the relation.
        c.Graph.CheckCoupled();
        child.CheckCoupled();
        Assert.True(c.Graph.HasChildGraphs);
        Assert.True(child.IsCoupledGraph);
        Assert.False(c.Graph.IsCoupledGraph);
        // A zoom on the main graph keeps the child's zoom stages in step with it.
        c.Graph.ZoomTo(new TPoint((int)c.X.NumberToWorld(1.5), (int)c.Y.NumberToWorld(30)), new TPoint((int)c.X.NumberToWorld(5.5), (int)c.Y.NumberToWorld(2)));
        Assert.True(y2.CanZoomBack);
        Assert.Same(c.X, child.PrimaryXAxis);
        var a = (TRtSeries)c.Graph.FRelatedSeries[0];
        var p = new TRtPointSeries(c.Form) { XAxis = c.X, YAxis = c.Y, XData = c.XData, YData = c.YData };
        a.Layer = 5;
        p.Layer = 1;
        // Sorting by layer puts p, with layer 1, before a, with layer 5, and numbers the layers
        // again as 0 and 1.
        c.Graph.SortLayers();
        Assert.Same(p, c.Graph.FRelatedSeries[0]);
        Assert.Equal(0, p.Layer);
        Assert.Equal(1, a.Layer);
        c.Form.Free();
    }
}
