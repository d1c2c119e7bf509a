/*
 * Edits a pie chart through a tabbed VCL form. Assigning PieChart runs SetProperties, which cuts
 * the tabs back to the three fixed pages and hooks the chart's undo stack. It then rebuilds the
 * data combos, adds one page per related legend and hands the chart to the sub-frames.
 * UpdateControls copies chart state into the controls with FCanSet false and undo recording off,
 * so the change events this causes write nothing back and record no undo steps. The shared style
 * toolbar acts on FSelectedEdit, and MyUndo and MyRedo refresh the form before passing each undo
 * or redo on to the stack's earlier handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using RtUndoStack;
using RtUndoButtons;
using RtColorPicker;
using RtPieSettingsEdit;
using RtGraph2D;
using RtPieDonut;
using RtCaptionEdit;
using RtPieLegend;
using RtPieDonutFillFrm;
using RtVectors;
using RtFloatEdit;

using RtIO;

namespace RtPieSettingsEdit {
namespace Units {
/// <summary>
/// Empty class that carries only the unit-name attribute; it has no members.
/// </summary>
[Borland.Delphi.TUnitNameAttribute("RtPieSettingsEdit")]
public class RtPieSettingsEdit {
}

}
}
namespace RtPieSettingsEdit {
[Borland.Delphi.TUnitNameAttribute("RtPieSettingsEdit")]
public partial class TRtPieSettingsForm : Borland.Vcl.TForm {
    /// <summary>
    ///Images for the buttons.
    /// </summary>
    public TImageList ButtonImages; 
    /// <summary>
    ///Toolbars.
    /// </summary>
    public TCoolBar CoolBar1; 
    /// <summary>
    /// Shown only when an undo stack is available (see SetProperties), since it holds the undo and
    /// redo buttons.
    /// </summary>
    public TPanel SecondLineToolbarsPanel; 
    public TToolBar UndolBar; 
    public TRtUndoButton UndoBtn; 
    public TRtRedoButton RedoBtn; 
    public TToolBar StyleToolBar; 
    public TToolButton BoldButton; 
    public TToolButton ItalicButton; 
    public TToolButton UnderlineButton; 
    public TToolButton StrikeoutButton; 
    public TToolButton SubscriptButton; 
    public TToolButton SuperScriptButton; 
    public TToolButton ToolButton1; 
    /// <summary>
    /// Shows the colour of the selected text in FSelectedEdit and applies a picked colour to it.
    /// </summary>
    public TRtColorPickCombo SelColorPick; 
    /// <summary>
    /// Filled in the constructor with the names of the installed font families.
    /// </summary>
    public TComboBox FontsCombo; 
    public TPageControl PieSettingsPages; 
    public TTabSheet PieGeneral; 
    public TTabSheet OutfitSettings; 
    public TTabSheet LabelsSettings; 
    public TApplicationEvents ApplicationEvents; 
    /// <summary>
    ///Assignments.
    /// </summary>
    public TGroupBox AssignmentsGroup; 
    public TLabel Label3; 
    public TLabel Label4; 
    /// <summary>
    /// The first item is always "(None)" with a null object; every other item carries a
    /// TRtCustomDoubleVector as its object.
    /// </summary>
    public TComboBox ValueDataCombo; 
    /// <summary>
    /// Holds a copy of ValueDataCombo's list, so both combos have the same entries at the same
    /// indices.
    /// </summary>
    public TComboBox ExplodeDataCombo; 
    public RtPieGeneralSettingsFrm.TRtPieGeneralSettingsFrame GeneralSettingsFrame; 
    public TScrollBox ScrollBox1; 
    public RtPieDonutFillFrm.TRtPieDonutFillFrame PieDonutFillFrame; 
    /// <summary>
    ///Miscelleaneous.
    /// </summary>
    public TPanel SmoothingPanel; 
    public TLabel SmoothingModeLab; 
    public TComboBox SmoothingModeCombo; 
    public RtPieLabelsFrm.TRtPieLabelsFrame PieLabelsFrame; 
    /// <summary>
    /// When true, SetProperties shows the smoothing and assignment panels and UpdateCombos rebuilds
    /// the vector lists. A new chart also clears the undo stack.
    /// </summary>
    internal bool FAsDesigner; 
    /// <summary>
    /// False while the form itself writes to controls. The combo Select handlers and
    /// SelColorPickChanged do nothing then, so loading values does not write them back to the
    /// chart.
    /// </summary>
    internal bool FCanSet; 
    internal TRtPieChart FPieChart; 
    /// <summary>
    /// Caption edit that the style toolbar, colour picker and font combo act on; the idle handler
    /// sets it from the focused control.
    /// </summary>
    internal TRtCaptionEdit FSelectedEdit; 
    /// <summary>
    /// Handlers that were on the undo stack before this form hooked in; MyUndo and MyRedo forward
    /// to them, and FormHide puts them back.
    /// </summary>
    internal TNotifyEvent mOldUndo; 
    internal TNotifyEvent mOldRedo; 
    /// <summary>
    /// Either the chart's own undo stack or, at design time with none, a stack owned by this form
    /// and given to the chart.
    /// </summary>
    internal TRtUndoStack FUndoStack;
    /// <summary>
    /// Mirrors the formatting at the sender's selection into the toolbar. FCanSet is false here, so
    /// setting the colour picker does not run SelColorPickChanged's write-back. Sender must be a
    /// TRtCaptionEdit.
    /// </summary>
    public void CaptionEditSelChange(System.Object Sender)
    {
        TRtCaptionEdit iEdit;
        iEdit = (TRtCaptionEdit)Sender;
        FCanSet = false;
        SelColorPick.AsTColor = iEdit.SelColor;
        // IndexOf gives -1 for a font name that is not listed, which leaves the combo with no
        // selection.
        FontsCombo.ItemIndex = FontsCombo.Items.IndexOf(iEdit.FontName);
        BoldButton.Down = iEdit.Bold;
        ItalicButton.Down = iEdit.Italic;
        UnderlineButton.Down = iEdit.Underline;
        StrikeoutButton.Down = iEdit.Strikeout;
        SubscriptButton.Down = iEdit.Subscript;
        SuperScriptButton.Down = iEdit.Superscript;
        FCanSet = true;
    }

    /// <summary>
    /// While the colour picker or font combo has focus, the previous FSelectedEdit stays the target
    /// and the tools stay enabled. Otherwise the tools are enabled only when a caption edit is
    /// focused, and that edit becomes the target.
    /// </summary>
    public void ApplicationEventsIdle(System.Object Sender, ref System.Boolean Done)
    {
        bool ok;
        ok = true;
        if (!object.Equals(this.ActiveControl, SelColorPick) && !object.Equals(this.ActiveControl, FontsCombo))
        {
            ok = this.ActiveControl is TRtCaptionEdit;
            if (ok)
            {
                FSelectedEdit = (TRtCaptionEdit)this.ActiveControl;
            };
        };
        BoldButton.Enabled = ok;
        ItalicButton.Enabled = ok;
        UnderlineButton.Enabled = ok;
        StrikeoutButton.Enabled = ok;
        SubscriptButton.Enabled = ok;
        SuperScriptButton.Enabled = ok;
        SelColorPick.Enabled = ok;
        FontsCombo.Enabled = ok;
        // Tells the application the idle work is done, so it waits for messages instead of calling
        // this again at once.
        Done = true;
    }

    /// <summary>
    /// FCanSet is first true only after SetProperties has run UpdateControls, so the refresh is
    /// skipped before any chart is loaded and in designer mode.
    /// </summary>
    public void FormActivate(System.Object Sender)
    {
        if (FCanSet && !FAsDesigner)
        {
            UpdateControls();
        };
        AssignmentsGroup.Top = 0;
        // Places the group right under the general settings frame; for example, a frame at Top 0
        // with Height 200 puts the group at 200.
        AssignmentsGroup.Top = GeneralSettingsFrame.Top + GeneralSettingsFrame.Height;
    }

    public void FormHide(System.Object Sender)
    {
        // Puts back the handlers saved in SetProperties so the chart's undo stack stops calling
        // into this form. A handler that was null is restored as null.
        if (FUndoStack != null)
        {
            FUndoStack.set_OnUndo(mOldUndo);
            FUndoStack.set_OnRedo(mOldRedo);
        };
    }

    public void FormShow(System.Object Sender)
    {
        // A show after FormHide hooks this form into the undo stack again; the first show finds
        // it hooked by SetProperties already.
        if (FUndoStack != null && !object.Equals(FUndoStack.get_OnUndo(), new TNotifyEvent(this.MyUndo)))
        {
            mOldUndo = FUndoStack.get_OnUndo();
            mOldRedo = FUndoStack.get_OnRedo();
            FUndoStack.set_OnUndo(this.MyUndo);
            FUndoStack.set_OnRedo(this.MyRedo);
        };
    }

    /// <summary>
    /// Each style button flips the state on FSelectedEdit. The button's Down state is set from the
    /// edit by CaptionEditSelChange for edits wired to it.
    /// </summary>
    public void BoldButtonClick(System.Object Sender)
    {
        FSelectedEdit.Bold = !FSelectedEdit.Bold;
    }

    public void ItalicButtonClick(System.Object Sender)
    {
        FSelectedEdit.Italic = !FSelectedEdit.Italic;
    }

    public void UnderlineButtonClick(System.Object Sender)
    {
        FSelectedEdit.Underline = !FSelectedEdit.Underline;
    }

    public void StrikeoutButtonClick(System.Object Sender)
    {
        FSelectedEdit.Strikeout = !FSelectedEdit.Strikeout;
    }

    public void SubscriptButtonClick(System.Object Sender)
    {
        FSelectedEdit.Subscript = !FSelectedEdit.Subscript;
    }

    public void SuperScriptButtonClick(System.Object Sender)
    {
        FSelectedEdit.Superscript = !FSelectedEdit.Superscript;
    }

    /// <summary>
    /// Runs only for a colour the user picked, not one that CaptionEditSelChange set while FCanSet
    /// was false.
    /// </summary>
    public void SelColorPickChanged(System.Object Sender)
    {
        if (FCanSet)
        {
            FCanSet = false;
            FSelectedEdit.SelColor = SelColorPick.AsTColor;
            // Moving focus to the parent and back returns it to the edit after the picker took it;
            // FCanSet stays false so the resulting OnEnter cannot start a second write.
            FSelectedEdit.Parent.SetFocus();
            FSelectedEdit.SetFocus();
            FCanSet = true;
        }
    }

    /// <summary>
    /// Owner-drawn list item: each font name is painted in its own typeface.
    /// </summary>
    public void FontsComboDrawItem(Borland.Vcl.TWinControl Control, int Index, Borland.Vcl.TRect Rect, Borland.Vcl.TOwnerDrawState State)
    {
        FontsCombo.Canvas.FillRect(Rect);
        FontsCombo.Canvas.Font.Name = FontsCombo.Items.get_Strings(Index);
        FontsCombo.Canvas.TextRect(Rect, Rect.Left, Rect.Top, FontsCombo.Items.get_Strings(Index));
    }

    /// <summary>
    /// Selects the first font whose first character matches the typed key, ignoring case; typing
    /// 'a' selects the first name that starts with A. Key is left unchanged.
    /// </summary>
    public void FontsComboKeyPress(System.Object Sender, ref char Key)
    {
        int i;
        for (i = 0; i <= (FontsCombo.Items.Count - 1); i++)
        {
            if (string.CompareOrdinal(Borland.Vcl.Units.SysUtils.UpperCase(FontsCombo.Items.get_Strings(i)[0].ToString()), Borland.Vcl.Units.SysUtils.UpperCase(Key.ToString())) == 0)
            {
                FontsCombo.ItemIndex = i;
                break;
            };
        };
    }

    /// <summary>
    /// Applies the chosen font name to the target edit and gives focus back to it.
    /// </summary>
    public void FontsComboSelect(System.Object Sender)
    {
        FSelectedEdit.FontName = FontsCombo.Text;
        FSelectedEdit.SetFocus();
    }

    /// <summary>
    /// Index 0 is the "(None)" entry and clears the chart's Values; any other index assigns the
    /// vector stored as that item's object.
    /// </summary>
    public void ValueDataComboSelect(System.Object Sender)
    {
        if (FCanSet)
        {
            if (ValueDataCombo.ItemIndex == 0)
            {
                FPieChart.Values = null;
            }
            else
            {
                FPieChart.Values = (TRtCustomDoubleVector)ValueDataCombo.Items.get_Objects(ValueDataCombo.ItemIndex);
            };
        };
    }

    /// <summary>
    /// Same scheme as ValueDataComboSelect, applied to ExplodePercent; the list is a copy of the
    /// value list.
    /// </summary>
    public void ExplodeDataComboSelect(System.Object Sender)
    {
        if (FCanSet)
        {
            if (ExplodeDataCombo.ItemIndex == 0)
            {
                FPieChart.ExplodePercent = null;
            }
            else
            {
                FPieChart.ExplodePercent = (TRtCustomDoubleVector)ExplodeDataCombo.Items.get_Objects(ExplodeDataCombo.ItemIndex);
            };
        };
    }

    /// <summary>
    /// The combo's item order must match the TRtSmoothingMode ordinals: index 2 gives the third
    /// mode.
    /// </summary>
    public void SmoothingModeComboSelect(System.Object Sender)
    {
        if (FCanSet)
        {
            FPieChart.SmoothingMode = (TRtSmoothingMode)(byte)SmoothingModeCombo.ItemIndex;
        };
    }

    //******************************************************
    //* Private methods
    //******************************************************
    internal void SetPieChart(TRtPieChart Value)
    {
        // Assigning the same chart again does nothing.
        if (!object.Equals(FPieChart, Value))
        {
            FPieChart = Value;
            this.SetProperties();
            if (FAsDesigner)
            {
                /* Reset the UndoStack.*/
                if (FUndoStack != null)
                {
                    // Runs after SetProperties has set FUndoStack, so steps recorded for the
                    // previous chart cannot be replayed on the new one.
                    FUndoStack.Clear();
                };
            };
        };
    }

    internal void SetAsDesigner(bool Value)
    {
        if (Value != FAsDesigner)
        {
            FAsDesigner = Value;
            this.SetProperties();
        };
    }

    /// <summary>
    /// Does nothing when no chart is set; otherwise it rebuilds the page set, undo wiring and
    /// combos, and ends with UpdateControls.
    /// </summary>
    internal void SetProperties()
    {
        int i;
        TRtPieLegend newComponent;
        TRtUndoStack iStack;
        if (FPieChart != null)
        {
            /* Setup Pages.*/
            PieSettingsPages.Visible = true;
            // Walks backwards because freeing a page removes it from the page list and shifts the
            // indices of the pages after it.
            for (i = PieSettingsPages.PageCount - 1; i >= 0; i--)
            {
                if (!object.Equals(PieSettingsPages.get_Pages(i), PieGeneral) && !object.Equals(PieSettingsPages.get_Pages(i), OutfitSettings) && !object.Equals(PieSettingsPages.get_Pages(i), LabelsSettings))
                {
                    ((TControl)PieSettingsPages.get_Pages(i)).Free();
                };
            };
            /* If we are in the designer AND there is NO legend - make one!*/
            if (FAsDesigner && FPieChart.FRelatedLegends.Count == 0)
            {
                // The new legend is owned by the chart's owner, takes a unique name there, starts
                // hidden and is parented to the chart.
                newComponent = new TRtPieLegend(Borland.Vcl.TComponentHelper.get_Owner(FPieChart));
                newComponent.Name = RtIO.Units.RtIO.UniqueName(Borland.Vcl.TComponentHelper.get_Owner(FPieChart), "RtPieLegend");
                newComponent.Caption = newComponent.Name;
                newComponent.Visible = false;
                newComponent.Parent = FPieChart;
                newComponent.PieChart = FPieChart;
            };
            iStack = FPieChart.UndoStack;
            // At design time a chart with no stack gets the form's own stack, which is created
            // once and reused for later charts.
            if (iStack == null && ((Borland.Vcl.TComponentHelper.get_ComponentState(FPieChart) & TComponentState.csDesigning) == (TComponentState.csDesigning)))
            {
                if (FUndoStack == null)
                {
                    FUndoStack = new TRtUndoStack(this);
                };
                FPieChart.UndoStack = FUndoStack;
            }
            else
            {
                FUndoStack = iStack;
                if (FUndoStack != null)
                {
                    // The current handlers are saved only when they are not this form's own.
                    // Otherwise a second SetProperties call would store MyUndo as the "old"
                    // handler and MyUndo would forward to itself.
                    if (!object.Equals(FUndoStack.get_OnUndo(), new TNotifyEvent(this.MyUndo)))
                    {
                        mOldUndo = FUndoStack.get_OnUndo();
                    };
                    if (!object.Equals(FUndoStack.get_OnRedo(), new TNotifyEvent(this.MyRedo)))
                    {
                        mOldRedo = FUndoStack.get_OnRedo();
                    };
                };
            };
            if (FUndoStack != null)
            {
                // Recording is switched off here and switched back on at the end of
                // UpdateControls, so setup steps are not recorded.
                FUndoStack.Enabled = false;
                FUndoStack.set_OnUndo(this.MyUndo);
                FUndoStack.set_OnRedo(this.MyRedo);
            };
            UndoBtn.UndoStack = FUndoStack;
            RedoBtn.UndoStack = FUndoStack;
            // Keeps the Select handlers quiet while the combos are rebuilt.
            FCanSet = false;
            this.UpdateCombos();
            SmoothingPanel.Visible = FAsDesigner;
            AssignmentsGroup.Visible = FAsDesigner;
            SecondLineToolbarsPanel.Visible = FUndoStack != null;
            if (FPieChart.FRelatedLegends != null)
            {
                for (i = 0; i <= (FPieChart.FRelatedLegends.Count - 1); i++)
                {
                    // One extra tab per related legend; the fixed pages stayed and every older
                    // legend page was freed above.
                    AddLegendPage(FPieChart.FRelatedLegends.get_Items(i) as TRtPieLegend);
                };
            };
            if (Borland.Vcl.Units.Forms.Application.MainForm != null)
            {
                // The form follows the main form's font, capped at 9 points so the fixed layout
                // still fits.
                Font = Borland.Vcl.Units.Forms.Application.MainForm.Font;
            };
            if (Font.Size > 9)
            {
                Font.Size = 9;
            };
            // Panels, group boxes and scroll boxes take their parent's background, and numeric
            // spinners are sized to the colour picker's height.
            for (i = 0; i <= (Borland.Vcl.TComponentHelper.get_ComponentCount(this) - 1); i++)
            {
                if (Borland.Vcl.TComponentHelper.get_Components(this, i) is TScrollBox)
                {
                    ((TScrollBox)Borland.Vcl.TComponentHelper.get_Components(this, i)).ParentBackground = true;
                };
                if (Borland.Vcl.TComponentHelper.get_Components(this, i) is TPanel)
                {
                    ((TPanel)Borland.Vcl.TComponentHelper.get_Components(this, i)).ParentBackground = true;
                };
                if (Borland.Vcl.TComponentHelper.get_Components(this, i) is TGroupBox)
                {
                    ((TGroupBox)Borland.Vcl.TComponentHelper.get_Components(this, i)).ParentBackground = true;
                };
                if (Borland.Vcl.TComponentHelper.get_Components(this, i) is TRtNumericUpDn)
                {
                    ((TRtNumericUpDn)Borland.Vcl.TComponentHelper.get_Components(this, i)).Height = GeneralSettingsFrame.TitleColorPick.Height;
                };
            };
            // The frames get the chart only after the pages are set up; UpdateControls then loads
            // all values and re-enables recording and FCanSet.
            GeneralSettingsFrame.PieChart = FPieChart;
            PieDonutFillFrame.PieChart = FPieChart;
            PieLabelsFrame.PieChart = FPieChart;
            UpdateControls();
        };
    }

    /// <summary>
    /// Refreshes the form first, then passes the event on to the handler that was on the stack
    /// before, if there was one.
    /// </summary>
    internal void MyUndo(System.Object Sender)
    {
        UpdateControls();
        if (mOldUndo != null)
        {
            mOldUndo(Sender);
        };
    }

    internal void MyRedo(System.Object Sender)
    {
        UpdateControls();
        if (mOldRedo != null)
        {
            mOldRedo(Sender);
        };
    }

    /// <summary>
    /// Lists the TRtCustomDoubleVector components directly owned by FromForm in ValueDataCombo.
    /// Vectors on the chart's owner appear by bare name, others as "FormName.VectorName", e.g.
    /// "DataModule1.Vec1".
    /// </summary>
    private static void ScanForVectors([In] TRtPieSettingsForm Self, System.ComponentModel.Component FromForm)
    {
        int i;
        string s;
        /* Prepend name of variables.*/
        if (object.Equals(FromForm, Borland.Vcl.TComponentHelper.get_Owner(Self.FPieChart)))
        {
            s = "";
        }
        else
        {
            s = Borland.Vcl.TComponentHelper.get_Name(FromForm) + ".";
        };
        /* Scan for vectors.*/
        for(i=0;i<Borland.Vcl.TComponentHelper.get_ComponentCount(FromForm);i++)
            if( Borland.Vcl.TComponentHelper.get_Components(FromForm, i) is TRtCustomDoubleVector)
            {
                Self.ValueDataCombo.Items.AddObject(s + Borland.Vcl.TComponentHelper.get_Name(Borland.Vcl.TComponentHelper.get_Components(FromForm, i)), Borland.Vcl.TComponentHelper.get_Components(FromForm, i));
            }
        ;
    }

    /// <summary>
    /// Only designer mode rebuilds the lists; otherwise the combos keep their items.
    /// </summary>
    internal void UpdateCombos()
    {
        int i;
        if (FAsDesigner)
        {
            /* Update our archived data.*/
            ValueDataCombo.Items.Clear();
            ExplodeDataCombo.Items.Clear();
            // The null "(None)" entry at index 0 is what the Select handlers and UpdateControls
            // take as "no vector".
            ValueDataCombo.Items.AddObject("(None)", null);
            /* And we have forms!*/
            for (i = 0; i <= Borland.Vcl.Units.Forms.Screen.CustomFormCount - 1; i++)
            {
                // Scans every open form, then every data module, so vectors on any of them can be
                // assigned.
                ScanForVectors(this, Borland.Vcl.Units.Forms.Screen.get_CustomForms(i));
            };
            /* Now archived data modules.*/
            for (i = 0; i <= Borland.Vcl.Units.Forms.Screen.DataModuleCount - 1; i++)
            {
                ScanForVectors(this, Borland.Vcl.Units.Forms.Screen.get_DataModules(i));
            };
            // Assigning Items copies the list, entries and objects alike, which is why
            // UpdateControls can look up the explode vector in ValueDataCombo.
            ExplodeDataCombo.Items = ValueDataCombo.Items;
            /* Finished.*/
        };
    }

    /// <summary>
    /// Copies chart state into every control with FCanSet false and undo recording off, so events
    /// raised by the controls neither change the chart nor record steps.
    /// </summary>
    internal void UpdateControls()
    {
        FCanSet = false;
        /* Stop the undorecording.*/
        if (FUndoStack != null)
        {
            FUndoStack.Enabled = false;
        };
        if (FPieChart != null)
        {
            GeneralSettingsFrame.UpdateControls();
            if (FAsDesigner)
            {
                if (FPieChart.Values != null)
                {
                    // IndexOfObject gives -1 for a vector not in the list, which leaves the combo
                    // with no selection.
                    ValueDataCombo.ItemIndex = ValueDataCombo.Items.IndexOfObject(FPieChart.Values);
                }
                else
                {
                    ValueDataCombo.ItemIndex = 0;
                };
                if (FPieChart.ExplodePercent != null)
                {
                    ExplodeDataCombo.ItemIndex = ValueDataCombo.Items.IndexOfObject(FPieChart.ExplodePercent);
                }
                else
                {
                    ExplodeDataCombo.ItemIndex = 0;
                };
            };
            PieDonutFillFrame.UpdateControls();
            // The inverse of SmoothingModeComboSelect: the enum ordinal becomes the combo index.
            SmoothingModeCombo.ItemIndex = (int)(byte)FPieChart.SmoothingMode;
            PieLabelsFrame.UpdateControls();
            /* Legends.*/
            TControl iEdit;
            // Only the legend frame on the active page is refreshed; it is found by the name
            // AddLegendPage gives it.
            iEdit = PieSettingsPages.ActivePage.FindChildControl("LegendEdit");
            if (iEdit != null)
            {
                RtPieLegendSettingsFrm.TRtPieLegendSettingsFrame iLegend;
                iLegend = iEdit as RtPieLegendSettingsFrm.TRtPieLegendSettingsFrame;
                // Skipped while the legend frame is itself mid-update.
                if (iLegend.CanSet)
                {
                    iLegend.UpdateControls();
                };
            };
        };
        /* Start UndoRecording.*/
        if (FUndoStack != null)
        {
            FUndoStack.Enabled = true;
        };
        FCanSet = true;
    }

    /// <summary>
    /// Builds a tab holding a legend settings frame bound to ALegend. The frame's title edit is
    /// wired to the shared toolbar and the frame shares this form's undo stack.
    /// </summary>
    internal void AddLegendPage(RtPieLegend.TRtPieLegend ALegend)
    {
        RtPieLegendSettingsFrm.TRtPieLegendSettingsFrame legsetfrm;
        int i;
        TTabSheet iPage;
        // The page is owned by the form and the frame by the page, so each frame can carry the
        // same name without clashing.
        iPage = new TTabSheet(this);
        iPage.Caption = ALegend.CaptionAsString();
        legsetfrm = new RtPieLegendSettingsFrm.TRtPieLegendSettingsFrame(iPage);
        if (Borland.Vcl.Units.Forms.Application.MainForm != null)
        {
            legsetfrm.Font = Borland.Vcl.Units.Forms.Application.MainForm.Font;
        };
        // Same font rule as the form: the main form's font, at most 9 points.
        if (legsetfrm.Font.Size > 9)
        {
            legsetfrm.Font.Size = 9;
        };
        for (i = 0; i <= (Borland.Vcl.TComponentHelper.get_ComponentCount(legsetfrm) - 1); i++)
        {
            if (Borland.Vcl.TComponentHelper.get_Components(legsetfrm, i) is TScrollBox)
            {
                ((TScrollBox)Borland.Vcl.TComponentHelper.get_Components(legsetfrm, i)).ParentBackground = true;
            };
            if (Borland.Vcl.TComponentHelper.get_Components(legsetfrm, i) is TPanel)
            {
                ((TPanel)Borland.Vcl.TComponentHelper.get_Components(legsetfrm, i)).ParentBackground = true;
            };
            if (Borland.Vcl.TComponentHelper.get_Components(legsetfrm, i) is TGroupBox)
            {
                ((TGroupBox)Borland.Vcl.TComponentHelper.get_Components(legsetfrm, i)).ParentBackground = true;
            };
            if (Borland.Vcl.TComponentHelper.get_Components(legsetfrm, i) is TRtNumericUpDn)
            {
                ((TRtNumericUpDn)Borland.Vcl.TComponentHelper.get_Components(legsetfrm, i)).Height = legsetfrm.TitleColorPick.Height;
            };
        };
        legsetfrm.Align = Borland.Vcl.TAlign.alClient;
        legsetfrm.AutoScroll = true;
        legsetfrm.TitleEdit.OnEnter = this.CaptionEditSelChange;
        legsetfrm.TitleEdit.OnSelectionChange = this.CaptionEditSelChange;
        legsetfrm.Legend = ALegend;
        legsetfrm.Parent = iPage;
        // The fixed name UpdateControls and SetActivPage search for to find a page's legend frame.
        legsetfrm.Name = "LegendEdit";
        legsetfrm.FundoStack = FUndoStack;
        // Setting PageControl last adds the finished page as a tab.
        iPage.PageControl = PieSettingsPages;
    }

    /// <summary>
    /// Fills the font list from the installed families and connects the caption edits of the
    /// built-in frames to the shared style toolbar.
    /// </summary>
    public TRtPieSettingsForm(System.ComponentModel.Component AOwner) : base(AOwner)
    {
        FSelectedEdit = null;
        if (FontsCombo != null)
        {
            FontsCombo.Items.Clear();
            System.Drawing.Text.InstalledFontCollection ifc = new System.Drawing.Text.InstalledFontCollection();
            for(int i=0;i<ifc.Families.Length;i++)
                FontsCombo.Items.Add(ifc.Families[i].Name);
            ifc.Dispose();
        };
        GeneralSettingsFrame.TitleEdit.OnEnter = this.CaptionEditSelChange;
        GeneralSettingsFrame.TitleEdit.OnSelectionChange = this.CaptionEditSelChange;
        PieLabelsFrame.CaptionsEdit.OnEnter = this.CaptionEditSelChange;
        PieLabelsFrame.CaptionsEdit.OnSelectionChange = this.CaptionEditSelChange;
    }

    /// <summary>
    /// For a legend, activates the page whose frame edits that legend and leaves the page unchanged
    /// if none does. Any other target shows the general page.
    /// </summary>
    public void SetActivPage(System.ComponentModel.Component Target)
    {
        int i;
        /*sets active edit page related to TRtPieLegend object*/
        TControl iCont;
        if (Target is TRtPieLegend)
        {
            for (i = 0; i <= (PieSettingsPages.PageCount - 1); i++)
            {
                iCont = PieSettingsPages.get_Pages(i).FindChildControl("LegendEdit");
                if (iCont is RtPieLegendSettingsFrm.TRtPieLegendSettingsFrame)
                {
                    if (object.Equals(((RtPieLegendSettingsFrm.TRtPieLegendSettingsFrame)iCont).Legend, Target))
                    {
                        PieSettingsPages.ActivePage = PieSettingsPages.get_Pages(i);
                        break;
                    };
                };
            };
        }
        else
        {
            PieSettingsPages.ActivePage = PieGeneral;
        };
    }

    /// <summary>
    /// Setting a chart goes through SetPieChart, which skips the same chart and otherwise runs
    /// SetProperties.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    public TRtPieChart PieChart
    {
        get
        {
            TRtPieChart result = FPieChart;
            return result;
        }


        set
        {
            SetPieChart(value);
        }
    } /* PieChart */

    /// <summary>
    /// Setting a new value reruns SetProperties, so the designer-only panels and combos follow it.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    public bool AsDesigner
    {
        get
        {
            bool result = FAsDesigner;
            return result;
        }


        set
        {
            SetAsDesigner(value);
        }
    } /* AsDesigner */

    static TRtPieSettingsForm()
    {
    }

    /// <summary>
    /// Constructor marked with the CreateNew identifier; it passes its arguments to the base
    /// constructor and does nothing else.
    /// </summary>
    [Borland.Delphi.TIdentifierAttribute("CreateNew")]
    public TRtPieSettingsForm(System.ComponentModel.Component AOwner, [DefaultParameterValue((System.Int32)(0))] int Dummy, [DefaultParameterValue((Borland.Vcl.__n42ae3995bb5a27f8201ec102)(0))] [In] Borland.Vcl.__n42ae3995bb5a27f8201ec102 a) : base(AOwner, Dummy, a)
    {
    }
}

}
