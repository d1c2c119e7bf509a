/*
 * Exercises TRtUndoStack through style objects and a probe component whose setters push onto the
 * stack. Each test builds its own stack and attaches the objects under test to it. A change
 * recorded through a setter can then be undone or redone. The tests cover single steps, nested
 * groups, caption lists, a disabled stack, disposed components and undoing a recorded creation.
 */
using System;
using System.ComponentModel;
using Borland.Vcl;
using RtUndoStack;
using Xunit;

/// <summary>
/// A small component whose setters record on the stack the way the library's setters do: the
/// push comes before the field changes.
/// </summary>
public class UndoProbe : Component
{
    /// <summary>
    /// The stack this probe reports to; null turns recording off in both setters.
    /// </summary>
    public TRtUndoStack FUndoStack;
    int FWidth;
    string FTitle = "";
    /// <summary>
    /// Registers the probe as a component with no owner and keeps the given stack.
    /// </summary>
    public UndoProbe(TRtUndoStack AStack) { TComponentHelper.Create(this, null); FUndoStack = AStack; }
    public int Width
    {
        get { return FWidth; }
        // Assigning the current value records nothing, because the push sits inside the inequality
        // check.
        set { if (FWidth != value) { if (FUndoStack != null) FUndoStack.PushProperty(this, "Width", "Width"); FWidth = value; } }
    }
    internal string Title
    {
        get { return FTitle; }
        set { if (FTitle != value) { if (FUndoStack != null) FUndoStack.PushProperty(this, "Title", "Title"); FTitle = value; } }
    }
}

public class UndoStackTests
{
    /// <summary>
    /// Builds line settings with no owner, attached to the given stack, so every later change to it
    /// is recorded.
    /// </summary>
    static RtStyles.TRtLineSettings Line(TRtUndoStack Stack)
    {
        var l = new RtStyles.TRtLineSettings(null);
        l.UndoStack = Stack;
        return l;
    }

    [Fact]
    public void UndoThenRedoGivesThePropertyBack()
    {
        var stack = new TRtUndoStack(null);
        var line = Line(stack);
        int events = 0;
        stack.set_OnUndo(s => events++);
        line.Width = 5;
        Assert.True(stack.CanUndo);
        stack.Undo(0);
        // 1 is the width the line settings had before the change.
        Assert.Equal(1f, line.Width);
        // The handler fires once for the single undo.
        Assert.Equal(1, events);
        // The setter's own push while restoring is no new undo step.
        Assert.False(stack.CanUndo);
        Assert.True(stack.CanRedo);
        stack.Redo(0);
        Assert.Equal(5f, line.Width);
        Assert.False(stack.CanRedo);
    }

    [Fact]
    public void GroupIsOneStepAndGroupsNest()
    {
        var stack = new TRtUndoStack(null);
        var line = Line(stack);
        var area = new RtStyles.TRtAreaSettings(null);
        area.UndoStack = stack;
        stack.StartGroup("Both");
        line.Width = 2;
        stack.StartGroup("Inner");
        line.Visible = true;
        area.AreaStyle = RtGDI.TRtAreaStyle.Cross;
        area.Gradient.Visible = true;
        stack.StopGroup();
        stack.StopGroup();
        // The inner group folds into the outer one, so the whole batch is one entry captioned
        // "Both".
        Assert.Equal(new[] { "Both" }, stack.UndoList.ToArray());
        stack.Undo(0);
        Assert.Equal(1f, line.Width);
        Assert.False(line.Visible);
        // Total is the area style the settings had before the grouped change.
        Assert.Equal(RtGDI.TRtAreaStyle.Total, area.AreaStyle);
        Assert.False(area.Gradient.Visible);
        Assert.Equal("Both", stack.RedoList[0]);
        stack.Redo(0);
        Assert.Equal(2f, line.Width);
        Assert.True(line.Visible);
        Assert.Equal(RtGDI.TRtAreaStyle.Cross, area.AreaStyle);
        Assert.True(area.Gradient.Visible);
        // Calling StopGroup without an open group throws a plain Exception carrying the
        // localization key.
        var e = Assert.Throws<Exception>(() => stack.StopGroup());
        Assert.Equal("RtLocalize:sUndoTooManyStopGroups", e.Message);
    }

    [Fact]
    public void ListsShowCaptionsNewestFirst()
    {
        var stack = new TRtUndoStack(null);
        var line = Line(stack);
        line.Width = 2;
        line.Visible = true;
        line.Width = 3;
        // Captions come from the line settings' own localized names, newest first.
        Assert.Equal(new[] { "RtLocalize:sLineWidth", "RtLocalize:sLineVisible", "RtLocalize:sLineWidth" }, stack.UndoList.ToArray());
        // Index 1 undoes the two newest entries, the last width change and the visibility change.
        stack.Undo(1);
        Assert.Equal(new[] { "RtLocalize:sLineWidth" }, stack.UndoList.ToArray());
        Assert.Equal(new[] { "RtLocalize:sLineVisible", "RtLocalize:sLineWidth" }, stack.RedoList.ToArray());
        // Width returns to 2, the value before the undone change to 3.
        Assert.Equal(2f, line.Width);
        Assert.False(line.Visible);
        // A new change after undoing drops the redo side.
        line.Width = 7;
        Assert.Equal(0, stack.RedoList.Count);
        Assert.Equal(2, stack.UndoList.Count);
    }

    [Fact]
    public void DisabledStackRecordsNothing()
    {
        var stack = new TRtUndoStack(null);
        var line = Line(stack);
        stack.Enabled = false;
        line.Width = 4;
        Assert.False(stack.CanUndo);
    }

    [Fact]
    public void FreedComponentsStepsAreSkipped()
    {
        var stack = new TRtUndoStack(null);
        var a = new UndoProbe(stack);
        var b = new UndoProbe(stack);
        stack.StartGroup("Both");
        // Both probes change inside the shared group, so that step holds one record per probe.
        a.Width = 1;
        b.Width = 1;
        stack.StopGroup();
        a.Width = 2;
        // Disposing a drops its later step. Inside the shared group, only b's record is kept.
        a.Dispose();
        // a's own group went; the shared group keeps b's step only.
        Assert.Equal(new[] { "Both" }, stack.UndoList.ToArray());
        stack.Undo(0);
        // Only b is restored. a keeps 2 because its record was discarded.
        Assert.Equal(0, b.Width);
        Assert.Equal(2, a.Width);
    }

    [Fact]
    public void UndoingACreationFreesTheComponent()
    {
        var stack = new TRtUndoStack(null);
        var created = new UndoProbe(stack);
        // Records the probe's creation, so undoing that step frees the probe.
        stack.PushFreeComponent(created, "Create");
        created.Width = 3;
        // Index 1 undoes both the width change and the creation.
        stack.Undo(1);
        // The probe is marked csDestroying, which shows the undo freed it.
        Assert.NotEqual((TComponentState)0, TComponentHelper.get_ComponentState(created) & TComponentState.csDestroying);
        // The creation cannot be redone, and the change of the freed component is gone with it.
        Assert.False(stack.CanRedo);
        Assert.False(stack.CanUndo);
    }
}
