/*
 * Drives the edit controls, style pickers, colour dialog, undo buttons and linked check box as a
 * user would, mostly on a throw-away TForm that a finally block frees along with the controls it
 * owns. Where there is no public entry point, the tests call handlers such as MouseDown/MouseUp,
 * WMCHAR, CMExit, WMCopy/WMPaste and the WinForms OnKeyDown directly or through reflection. Hosted
 * finds the WinForms control that a VCL wrapper holds, so a test can act on it directly. The
 * colour dialog blocks in a modal loop, so a timer works on its form while Execute waits.
 */
using System;
using System.Drawing.Drawing2D;
using System.Reflection;
using Borland.Vcl;
using RtFloatEdit;
using RtIntegerEdit;
using Xunit;
using WF = System.Windows.Forms;

/// <summary>The edit controls, pickers and undo buttons on a form, used as a user would.</summary>
public class ControlTests
{
    /// <summary>
    /// Builds a form with no parent through the constructor that takes a TConstructorMarker; the
    /// optional Name lets a property-link path such as "CheckLinkForm.Target.Checked" find the
    /// form.
    /// </summary>
    static TForm Form(string Name = "") => new TForm(null, 0, default(TConstructorMarker)) { Name = Name };

    /// <summary>A left click at X on a control that handles the mouse itself (a graphic control).</summary>
    static void Press(TControl C, int X)
    {
        // NonPublic is included because the mouse handlers may be protected, and the
        // parameter-type array selects the (button, shift, X, Y) overload.
        var f = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        // The press goes down, then up, at the same X and at Y = 5; the up carries an empty shift
        // state because the button has been released.
        C.GetType().GetMethod("MouseDown", f, null, new[] { typeof(TMouseButton), typeof(TShiftState), typeof(int), typeof(int) }, null).Invoke(C, new object[] { TMouseButton.mbLeft, TShiftState.ssLeft, X, 5 });
        C.GetType().GetMethod("MouseUp", f, null, new[] { typeof(TMouseButton), typeof(TShiftState), typeof(int), typeof(int) }, null).Invoke(C, new object[] { TMouseButton.mbLeft, (TShiftState)0, X, 5 });
    }

    /// <summary>
    /// Returns the first child of type T in the wrapper's WinForms Controls, or null if there is
    /// none; callers dereference the result at once, so a missing host fails the test.
    /// </summary>
    static T Hosted<T>(WF.Control C) where T : WF.Control { foreach (WF.Control c in C.Controls) if (c is T t) return t; return null; }

    [Fact]
    public void IntegerEditClampsToItsBoundsAndRefusesNonDigits()
    {
        var form = Form();
        try
        {
            var e = new TRtIntegerEdit(form) { Parent = form };
            // Values assigned outside [1, 10] are clamped at once: 15 gives 10 and -3 gives 1.
            e.MinValue = 1; e.MaxValue = 10;
            e.Value = 15;
            Assert.Equal(10, e.Value);
            e.Value = -3;
            Assert.Equal(1, e.Value);
            // Typed out-of-range text waits for the exit, which clamps it.
            e.Text = "15";
            Assert.Equal(1, e.Value);
            int changes = 0;
            // The handler is attached only now, so the earlier clamps are not counted.
            e.set_OnValueChanged(s => changes++);
            var exit = new TWMNoParams(VclMessages.CM_EXIT);
            // Calling CMExit with a CM_EXIT message acts as focus leaving the edit: the pending
            // text "15" is clamped to 10, and Text is rewritten to match.
            e.CMExit(ref exit);
            Assert.Equal(10, e.Value);
            Assert.Equal(1, changes);           // the clamp is one change, told once
            Assert.Equal("10", e.Text);
            // Typed text within the bounds is taken at once.
            e.Text = "7";
            Assert.Equal(7, e.Value);
            // WMCHAR filters characters before OnKeyPress, so the 'x' never reaches the handler
            // and the count stays 0, while the digit '5' gets through.
            int passed = 0;
            e.OnKeyPress += (object s, ref char k) => passed++;
            var key = new TWMKey { CharCode = 'x' };
            e.WMCHAR(ref key);
            Assert.Equal(0, passed);
            key = new TWMKey { CharCode = '5' };
            e.WMCHAR(ref key);
            Assert.Equal(1, passed);
        }
        finally { form.Free(); }
    }

    [Fact]
    public void DoubleEditParsesDateTimesAndTimeSpansAndRejectsNegativeSpans()
    {
        var form = Form();
        try
        {
            var e = new TRtDoubleEdit(form) { Parent = form };
            // With AsDateTime set, Text is parsed as a date-time in the DateTimeToStr format; the
            // comparison to 6 decimals allows for rounding through the text.
            e.AsDateTime = true;
            e.Text = Borland.Vcl.Units.SysUtils.DateTimeToStr(45000.5);
            Assert.Equal(45000.5, e.Value, 6);
            // Setting AsTimeSpan clears AsDateTime, so the two modes cannot both be on.
            e.AsTimeSpan = true;
            Assert.False(e.AsDateTime);
            e.Text = RtDateTime.Units.RtDateTime.DoubleToTimeSpanStr(1.5);
            Assert.Equal(1.5, e.Value, 6);
            // A negative span cannot be shown: the conversion raises sNegTimeSpan and the edit shows sErr.
            var x = Assert.Throws<EConvertError>(() => RtDateTime.Units.RtDateTime.DoubleToTimeSpanStr(-1));
            // The expected message is read from the resource, so the check does not depend on the
            // language.
            Assert.Equal(Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sNegTimeSpan"), x.Message);
            // A negative Value does not throw out of the edit; the edit shows the sErr text
            // instead.
            e.Value = -1;
            Assert.Equal(Borland.Delphi.Units.System.GetResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sErr"), e.Text);
        }
        finally { form.Free(); }
    }

    [Fact]
    public void NumericUpDnStepsByItsIncrementWithinItsBounds()
    {
        var form = Form();
        try
        {
            var n = new TRtNumericUpDn(form) { Parent = form };
            // The steps are 0.5 within [0, 2]: Next takes 1 to 1.5, and two more Next clicks would
            // reach 2.5 but stop at 2. Prev then goes back to 1.5.
            n.MinValue = 0; n.MaxValue = 2; n.Increment = 0.5;
            n.Value = 1;
            var arrows = Hosted<TUpDown>(n);
            arrows.Click(TUDBtnType.btNext);
            Assert.Equal(1.5, n.Value);
            arrows.Click(TUDBtnType.btNext);
            arrows.Click(TUDBtnType.btNext);
            Assert.Equal(2, n.Value);
            arrows.Click(TUDBtnType.btPrev);
            Assert.Equal(1.5, n.Value);
            // AsInteger gives 2 for 1.5, so the value is rounded, not truncated.
            Assert.Equal(2, n.AsInteger);
        }
        finally { form.Free(); }
    }

    /// <summary>Runs Execute while a timer, on the modal loop, sets the form's colour and presses one of its buttons.</summary>
    static bool Execute(RtTuneColorsDialog.TRtTuneColorsDialog D, int Pick, bool Ok)
    {
        // The timer fires every 200 ms because Execute blocks in a modal loop. It waits until the
        // dialog's host form is visible, then stops itself, sets the colour and clicks the hosted
        // WinForms button.
        var t = new WF.Timer { Interval = 200 };
        int ticks = 0;
        t.Tick += (s, e) =>
        {
            var f = RtTuneColorsFm.Units.RtTuneColorsFm.RtTuneColorsForm;
            // After 20 ticks without a visible form (about 4 s), the dialog is cancelled, so a
            // hang ends as a failed assertion instead of a stuck test.
            if (++ticks > 20) { f.ModalResult = TModalResult.mrCancel; return; }
            if (!f.HostForm.Visible) return;
            t.Stop();
            f.ActiveColor = Pick;
            Hosted<WF.Button>(Ok ? (WF.Control)f.OKBtn : f.CancelBtn).PerformClick();
        };
        t.Start();
        // The timer is disposed even when Execute throws.
        try { return D.Execute(); } finally { t.Dispose(); }
    }

    [Fact]
    public void TuneColorsDialogGivesTheChosenColourOnOkAndKeepsItsOwnOnCancel()
    {
        var d = new RtTuneColorsDialog.TRtTuneColorsDialog(null);
        // unchecked is needed because the literals exceed int.MaxValue.
        int blue = unchecked((int)0xFF2040C0), green = unchecked((int)0xFF20A040);
        d.ActiveColor = blue;
        // Cancel returns false and leaves ActiveColor as it was; OK returns true, copies the
        // picked colour back, and AsTColor gives its TColor conversion.
        Assert.False(Execute(d, green, false));
        Assert.Equal(blue, d.ActiveColor);
        Assert.True(Execute(d, green, true));
        Assert.Equal(green, d.ActiveColor);
        Assert.Equal(RtGDI.Units.RtGDI.ARGBToTColor(green), d.AsTColor);
    }

    [Fact]
    public void StyleListsAndCombosSetAndReportTheirValue()
    {
        var form = Form();
        try
        {
            var dl = new RtDashStylesList.TRtDashStylesList(form) { Parent = form };
            dl.DashStyle = DashStyle.Dot;
            // The rows follow the DashStyle enum order: Dot is row 2, DashDot row 3 and DashDotDot
            // row 4.
            Assert.Equal(2, dl.ItemIndex);
            int picks = 0;
            dl.set_OnValueChanged(s => picks++);
            // Setting SelectedIndex on the hosted ListBox acts as the user's pick; the value
            // becomes DashDot and OnValueChanged fires once.
            Hosted<WF.ListBox>(dl).SelectedIndex = 3;   // the user picks a row
            Assert.Equal(DashStyle.DashDot, dl.DashStyle);
            Assert.Equal(1, picks);

            var dc = new RtDashStylesCombo.TRtDashStylesCombo(form) { Parent = form };
            dc.DashStyle = DashStyle.DashDotDot;
            Assert.Equal(4, dc.ItemIndex);
            Assert.Equal(DashStyle.DashDotDot, dc.DashStyle);
            // Assigned links are copied into the combo's own, which it frees itself.
            var own = dc.PropertyLinks;
            var links = new RtPropertyLink.TRtPropertyLinks(dl, "DashStyle");
            links.Items.Add("Form.Line.DashStyle");
            dc.PropertyLinks = links;
            // The setter keeps its own object and copies the Items into it, so disposing the
            // assigned links afterwards leaves the combo's list intact.
            Assert.Same(own, dc.PropertyLinks);
            Assert.Equal("Form.Line.DashStyle", own.Items.get_Strings(0));
            links.Dispose();

            var al = new RtAreaStylesList.TRtAreaStylesList(form) { Parent = form };
            // Area styles are set by an ordinal cast; the list holds 54 rows.
            al.AreaStyle = (RtGDI.TRtAreaStyle)7;
            Assert.Equal((RtGDI.TRtAreaStyle)7, al.AreaStyle);
            Assert.Equal(54, al.Items.Count);

            var ac = new RtAreaStylesCombo.TRtAreaStylesCombo(form) { Parent = form };
            ac.AreaStyle = (RtGDI.TRtAreaStyle)12;
            Assert.Equal(12, ac.ItemIndex);
            Assert.Equal((RtGDI.TRtAreaStyle)12, ac.AreaStyle);

            var pl = new RtPointSymbolsList.TRtPointSymbolsList(form) { Parent = form };
            pl.Symbol = RtDrawing.TRtPointSymbol.Circle;   // row 5, which a new list already shows selected
            Assert.Equal(RtDrawing.TRtPointSymbol.Circle, pl.Symbol);
            pl.Symbol = RtDrawing.TRtPointSymbol.Star;
            // The point-symbol rows follow the enum order, so the row index equals the symbol's
            // ordinal.
            Assert.Equal((int)RtDrawing.TRtPointSymbol.Star, pl.ItemIndex);
            Hosted<WF.ListBox>(pl).SelectedIndex = (int)RtDrawing.TRtPointSymbol.Diamond;
            Assert.Equal(RtDrawing.TRtPointSymbol.Diamond, pl.Symbol);

            var pc = new RtPointSymbolsCombo.TRtPointSymbolsCombo(form) { Parent = form };
            Assert.Equal((int)pc.Symbol, pc.ItemIndex);   // a new combo shows the symbol it reports
            pc.Symbol = RtDrawing.TRtPointSymbol.Nabla;
            Assert.Equal(RtDrawing.TRtPointSymbol.Nabla, pc.Symbol);

            var cc = new RtColorPicker.TRtColorPickCombo(form) { Parent = form };
            int changed = 0;
            cc.OnChanged = s => changed++;
            // Setting AsTColor stores the ARGB conversion in ActiveColor and fires OnChanged once.
            cc.AsTColor = TColor.clRed;
            Assert.Equal(RtGDI.Units.RtGDI.TColorToARGB(TColor.clRed), cc.ActiveColor);
            Assert.Equal(1, changed);
        }
        finally { form.Free(); }
    }

    [Fact]
    public void UndoAndRedoButtonsUndoAndRedoSeveralSteps()
    {
        var form = Form();
        try
        {
            var stack = new RtUndoStack.TRtUndoStack(form);
            var line = new RtStyles.TRtLineSettings(null) { UndoStack = stack };
            // The width starts at 1, and the three changes push three undo steps, ending at width
            // 4.
            line.Width = 2; line.Width = 3; line.Width = 4;
            var undo = new RtUndoButtons.TRtUndoButton(form) { Parent = form, UndoStack = stack };
            var redo = new RtUndoButtons.TRtRedoButton(form) { Parent = form, UndoStack = stack };
            Press(undo, 5);                       // the left part undoes one step
            Assert.Equal(3f, line.Width);
            Press(undo, undo.Width - 5);          // the arrow drops the list of steps down
            // The drop-down list is a form held at unit level; it is read again from the unit
            // after the redo press.
            var list = RtUndoButtons.Units.RtUndoButtons.RtUndoListFrm;
            Assert.Equal(2, list.StepsList.Items.Count);
            // The list holds the two steps left after the single undo, so choosing row 1 returns
            // the width to 1.
            list.Choose(1);                       // row 1: undoes rows 0 and 1
            Assert.Equal(1f, line.Width);
            Assert.False(stack.CanUndo);
            Press(redo, redo.Width - 5);
            // After all steps are undone, the redo list holds all three; row 1 redoes two steps
            // (width 3), and the left part of redo redoes the last one (width 4).
            Assert.Equal(3, RtUndoButtons.Units.RtUndoButtons.RtUndoListFrm.StepsList.Items.Count);
            RtUndoButtons.Units.RtUndoButtons.RtUndoListFrm.Choose(1);
            Assert.Equal(3f, line.Width);
            Press(redo, 5);
            Assert.Equal(4f, line.Width);
            Assert.False(stack.CanRedo);
        }
        finally { form.Free(); }
    }

    [Fact]
    public void CaptionEditGivesBoldAndSuperscriptSelectionsBackInItsCaption()
    {
        var form = Form();
        try
        {
            var edit = new RtCaptionEdit.TRtCaptionEdit(form) { Parent = form };
            // The Text is "a2 bold": position 1, length 1 selects "2", and position 3, length 4
            // selects "bold". In the caption, \+ … \+ marks superscript and \b … \b marks bold.
            edit.Caption = "a2 bold";
            edit.SelStart = 1; edit.SelLength = 1;
            edit.Superscript = true;
            Assert.True(edit.Superscript);
            edit.SelStart = 3; edit.SelLength = 4;
            edit.Bold = true;
            Assert.Contains("a\\+2\\+ \\bbold\\b", edit.Caption);   // read while the bold text is selected
            ushort typed = 0;                                // a key typed in reaches the OnKeyDown handler
            edit.OnKeyDown += (object s, ref ushort k, TShiftState sh) => typed = k;
            // The WinForms OnKeyDown is protected, so it is invoked by reflection on the control
            // found from the edit's Handle; the VCL handler gets the key code, 65 for Keys.A.
            typeof(WF.Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(WF.Control.FromHandle(edit.Handle), new object[] { new WF.KeyEventArgs(WF.Keys.A) });
            Assert.Equal(65, typed);
        }
        finally { form.Free(); }
    }

    [Fact]
    public void CaptionEditReadsEscapedBackslashesAndEndsOnLtOrPercent()
    {
        var form = Form();
        try
        {
            var edit = new RtCaptionEdit.TRtCaptionEdit(form) { Parent = form };
            // The caption holds a\\b; Text shows a single backslash, and no bold section starts.
            edit.Caption = "a\\\\b";                   // an escaped backslash, then a plain b
            Assert.Equal("a\\b", edit.Text);
            Assert.False(edit.Bold);
            foreach (var last in new[] { "<", "%" })    // the last character: no look past the end
            {
                edit.Caption = "ab" + last;
                edit.SelStart = 0; edit.SelLength = 1;
                edit.Bold = true;
                // Bolding the first character leaves the trailing < or % as plain text after a\bb.
                Assert.Contains("a\\bb" + last, edit.Caption);
            }
        }
        finally { form.Free(); }
    }

    [Fact]
    public void CaptionEditPastesWhatItCopiedWithAVariable()
    {
        var form = Form();
        try
        {
            var edit = new RtCaptionEdit.TRtCaptionEdit(form) { Parent = form };
            // FNeedParse turns on variable parsing, so <%x%> is shown as its name, x.
            edit.FNeedParse = true;
            edit.Caption = "<%x%> 5\u00b0";                 // an unknown variable shows its name
            edit.SelStart = 0; edit.SelLength = edit.Text.Length;
            // The same empty message is passed to both WMCopy and WMPaste.
            var msg = new TWMNoParams();
            edit.WMCopy(ref msg);                         // the selection holds a variable: special copy
            edit.SelStart = edit.Text.Length; edit.SelLength = 0;
            // Pasting at the end appends the copied selection, so the text appears twice,
            // including the non-ASCII degree sign.
            edit.WMPaste(ref msg);
            Assert.Equal("x 5\u00b0x 5\u00b0", edit.Text);
        }
        finally { form.Free(); }
    }

    [Fact]
    public void LinkedCheckBoxFollowsAndSetsItsLinkedProperty()
    {
        var form = Form("CheckLinkForm");
        try
        {
            var target = new TCheckBox(form) { Parent = form, Name = "Target" };
            var box = new RtStdLinked.TRtCheckBox(form) { Parent = form, Name = "Box" };
            target.Checked = true;
            // The path is form name, control name, then property. UpdateLinkNames resolves it,
            // after which the box takes the target's value and writes its own changes back to the
            // target.
            box.PropertyLinks.Items.Add("CheckLinkForm.Target.Checked");
            box.PropertyLinks.UpdateLinkNames();
            Assert.True(box.Checked);        // follows the linked property
            box.Checked = false;             // a click sets it
            Assert.False(target.Checked);
            box.Checked = true;
            Assert.True(target.Checked);
        }
        finally { form.Free(); }
    }
}
