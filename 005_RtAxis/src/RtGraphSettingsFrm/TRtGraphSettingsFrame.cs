/*
 * Edits a TRtGraph2D's appearance and zoom behaviour through a VCL frame of check boxes, numeric
 * up-downs, color pickers, dash-style combos and gradient subframes. Assigning Graph runs
 * SetGraph, which stores the graph and its undo stack, fills the primary-axis combos in
 * UpdateCombos, and then copies the graph's settings into the controls in UpdateControls while
 * FCanSet is false. Once FCanSet is true, the change handlers write each user edit straight back
 * into the graph, and several of them also recolor a dash-style preview or resize a panel. The
 * *SetGradientWin methods grow or shrink group boxes so that a gradient subframe shows only while
 * its check box is on. The zoom and pan handlers refuse a mouse-and-key combination that the other
 * action already uses.
 */
using RtLocalize.Units;
using RtGDI.Units;
using System.ComponentModel;
using System.Drawing;

namespace RtGraphSettingsFrm {
    using System;
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using RtGraph2D;
    using RtAxis;
    using RtRichLabel;
    using RtFloatEdit;
    using RtGradientFrm;
    using RtDashStyles;
    using RtDashStylesCombo;
    using RtCaptionEdit;
    using RtColorPicker;
    using RtRichLabelEdit;
    [global::Borland.Delphi.TUnitNameAttribute("RtGraphSettingsFrm")]
    public partial class TRtGraphSettingsFrame : global::Borland.Vcl.TFrame {
        
        #region Component designer declarations
        /// <summary>
        /// Designer-created controls. The handlers below read them, and UpdateControls,
        /// SetZoomAndPanning and the *SetGradientWin methods write their values or resize them.
        /// </summary>
        public global::Borland.Vcl.TGroupBox TitleGroup;
        public global::Borland.Vcl.TLabel TopDistLab;
        public global::Borland.Vcl.TLabel BottomDistLab;
        public global::Borland.Vcl.TCheckBox TitleVisibleCheck;
        public global::RtFloatEdit.TRtNumericUpDn TopDistUpDown;
        public global::RtFloatEdit.TRtNumericUpDn BottomDistUpDown;
        public global::RtCaptionEdit.TRtCaptionEdit TitleEdit;
        public global::Borland.Vcl.TBitBtn TitleFontBtn;
        public global::RtColorPicker.TRtColorPickCombo TitleColorPick;
        public global::Borland.Vcl.TGroupBox DataAreaGroup;
        public global::Borland.Vcl.TPanel DataAreaPanel;
        public global::Borland.Vcl.TLabel DataAreaLab;
        public global::RtColorPicker.TRtColorPickCombo DataAreaColorPick;
        public global::Borland.Vcl.TCheckBox DataGradientCheck;
        public global::Borland.Vcl.TGroupBox VerticalGridGroup;
        public global::Borland.Vcl.TPanel VerticalMajorPanel;
        public global::Borland.Vcl.TLabel VertivalGridLab;
        public global::Borland.Vcl.TComboBox PrimaryXCombo;
        public global::Borland.Vcl.TCheckBox VMajorCheck;
        public global::RtDashStylesCombo.TRtDashStylesCombo VMajorDashStyles;
        public global::RtFloatEdit.TRtNumericUpDn VMajorWidthUpDown;
        public global::RtColorPicker.TRtColorPickCombo VMajorColorPick;
        public global::Borland.Vcl.TCheckBox VerticalMajorGradientCheck;
        public global::Borland.Vcl.TPanel VerticalMinorPanel;
        public global::Borland.Vcl.TCheckBox VMinorCheck;
        public global::RtDashStylesCombo.TRtDashStylesCombo VMinorDashStyles;
        public global::RtFloatEdit.TRtNumericUpDn VMinorWidthUpDown;
        public global::RtColorPicker.TRtColorPickCombo VMinorColorPick;
        public global::Borland.Vcl.TCheckBox VerticalMinorGradientCheck;
        public global::Borland.Vcl.TGroupBox HorizontalGridGroup;
        public global::Borland.Vcl.TPanel HorizontalMinorPanel;
        public global::Borland.Vcl.TCheckBox HMinorCheck;
        public global::RtFloatEdit.TRtNumericUpDn HMinorWidthUpDown;
        public global::RtColorPicker.TRtColorPickCombo HMinorColorPick;
        public global::RtDashStylesCombo.TRtDashStylesCombo HMinorDashStyles;
        public global::Borland.Vcl.TCheckBox HorizontalMinorGradientCheck;
        public global::Borland.Vcl.TPanel HorizontalMajorPanel;
        public global::Borland.Vcl.TLabel HorizontalGridLab;
        public global::Borland.Vcl.TComboBox PrimaryYCombo;
        public global::Borland.Vcl.TCheckBox HMajorCheck;
        public global::RtDashStylesCombo.TRtDashStylesCombo HMajorDashStyles;
        public global::RtFloatEdit.TRtNumericUpDn HMajorWidthUpDown;
        public global::RtColorPicker.TRtColorPickCombo HMajorColorPick;
        public global::Borland.Vcl.TCheckBox HorizontalMajorGradientCheck;
        public global::Borland.Vcl.TGroupBox ZoomPanGroup;
        public global::Borland.Vcl.TLabel HorizScrollLab;
        public global::Borland.Vcl.TLabel VertScrollLab;
        public global::Borland.Vcl.TLabel LargeIncLab;
        public global::Borland.Vcl.TLabel SmallIncLab;
        public global::Borland.Vcl.TLabel Label1;
        public global::Borland.Vcl.TCheckBox AutoZoomCheck;
        public global::Borland.Vcl.TCheckBox OptimizeSeriesCheck;
        public global::Borland.Vcl.TPanel ZoomPanel;
        public global::Borland.Vcl.TLabel ZoomLab;
        public global::Borland.Vcl.TRadioButton ZoomMouseLeftRadio;
        public global::Borland.Vcl.TRadioButton ZoomMouseMiddleRadio;
        public global::Borland.Vcl.TRadioButton ZoomMouseRightRadio;
        public global::Borland.Vcl.TCheckBox ZoomShiftCheck;
        public global::Borland.Vcl.TCheckBox ZoomCtrlCheck;
        public global::Borland.Vcl.TCheckBox ZoomAltCheck;
        public global::Borland.Vcl.TPanel PanningPanel;
        public global::Borland.Vcl.TLabel PanLab;
        public global::Borland.Vcl.TRadioButton PanMouseLeftRadio;
        public global::Borland.Vcl.TRadioButton PanMouseMiddleRadio;
        public global::Borland.Vcl.TRadioButton PanMouseRightRadio;
        public global::Borland.Vcl.TCheckBox PanShiftCheck;
        public global::Borland.Vcl.TCheckBox PanCtrlCheck;
        public global::Borland.Vcl.TCheckBox PanAltCheck;
        public global::Borland.Vcl.TCheckBox HScrollCheck;
        public global::Borland.Vcl.TCheckBox VScrollCheck;
        public global::Borland.Vcl.TComboBox LargeIncCombo;
        public global::Borland.Vcl.TComboBox SmallIncCombo;
        public global::Borland.Vcl.TCheckBox ZoomBackOnClickCheck;
        public global::Borland.Vcl.TCheckBox ZoomResetOnDoubleClickCheck;
        public global::Borland.Vcl.TCheckBox ZoomResetOnDragFrameCheck;
        public global::Borland.Vcl.TRadioButton ZoomCircularRadio;
        public global::Borland.Vcl.TRadioButton ZoomStackRadio;
        public global::Borland.Vcl.TPanel BottomPanel;
        public global::Borland.Vcl.TLabel SmoothingModeLab;
        public global::Borland.Vcl.TComboBox SmoothingModeCombo;
        public global::Borland.Vcl.TGroupBox DistancesGroup;
        public global::RtFloatEdit.TRtNumericUpDn TopUpDown;
        public global::Borland.Vcl.TLabel BottomLab;
        public global::RtFloatEdit.TRtNumericUpDn BottomUpDown;
        public global::Borland.Vcl.TLabel LeftLab;
        public global::RtFloatEdit.TRtNumericUpDn LeftUpDown;
        public global::RtFloatEdit.TRtNumericUpDn RightUpDown;
        public global::Borland.Vcl.TLabel RightLab;
        public global::Borland.Vcl.TGroupBox BackgroundGroup;
        public global::Borland.Vcl.TLabel BackGrndLab;
        public global::RtColorPicker.TRtColorPickCombo BackGrndColorPick;
        public global::Borland.Vcl.TCheckBox BackGradientCheck;
        public global::Borland.Vcl.TPanel DataFramePanel;
        public global::Borland.Vcl.TCheckBox DataFrameCheck;
        public global::RtDashStylesCombo.TRtDashStylesCombo DataFrameDashStyles;
        public global::RtFloatEdit.TRtNumericUpDn DataFrameWidthUpDn;
        public global::RtColorPicker.TRtColorPickCombo DataFrameColorPick;
        public global::Borland.Vcl.TCheckBox DataFrameGradientCheck;
        public global::Borland.Vcl.TRadioButton VWithLabelsRadio;
        public global::Borland.Vcl.TRadioButton VWithMajorTicksRadio;
        public global::Borland.Vcl.TLabel Label2;
        public global::Borland.Vcl.TLabel Label3;
        public global::Borland.Vcl.TRadioButton HWithLabelsRadio;
        public global::Borland.Vcl.TRadioButton HWithMajorTicksRadioRadio;
        public global::RtRichLabel.TRtRichLabel TopLab;
        public global::RtGradientFrm.TRtGradientFrame BackGradientFrame;
        public global::RtGradientFrm.TRtGradientFrame DataAreaBorderGradientFrame;
        public global::RtGradientFrm.TRtGradientFrame VerticalMajorGradientFrame;
        public global::RtGradientFrm.TRtGradientFrame VerticalMinorGradientFrame;
        public global::RtGradientFrm.TRtGradientFrame HorizontalMajorGradientFrame;
        public global::RtGradientFrm.TRtGradientFrame HorizontalMinorGradientFrame;
        public global::RtGradientFrm.TRtGradientFrame DataGradientFrame;
        /// <summary>
        /// Dialog used by TitleFontBtnClick, seeded with the graph's current font before each run.
        /// </summary>
        public global::RtFontDialog.TRtFontDialog FontDialog;
        #endregion
        /// <summary>
        /// The graph being edited. The handlers dereference it without a null check, so they rely
        /// on FCanSet staying false until UpdateControls has run against an assigned graph.
        /// </summary>
        internal global::RtGraph2D.TRtGraph2D FGraph; // Internal
        /// <summary>
        /// Write-back gate for the change handlers. As a bool field it starts false, turns true at
        /// the end of UpdateControls, and is dropped to false around code that assigns control
        /// values. Assigning Checked on a VCL check box or radio button raises its OnClick, and
        /// without the gate the handler would write that value back into the graph.
        /// </summary>
        internal bool FCanSet; // Internal
        /// <summary>
        /// Backing field of ZoomScrollPanningOptions. It starts false and is changed only through
        /// SetZoomScrollPanningOptions.
        /// </summary>
        internal bool FZoomScrollPanningOptions; // Internal
        /// <summary>
        /// The graph's undo stack, taken in SetGraph and handed to every gradient frame.
        /// </summary>
        internal global::RtUndoStack.TRtUndoStack FUndoStack; // Internal
        
        #region event handler
        /// <summary>
        /// Like the other FCanSet-guarded handlers, this one acts only on user edits. During
        /// UpdateControls the same event fires but is ignored.
        /// </summary>
        public void TitleVisibleCheckClick(object Sender) {
            if (FCanSet) {
                FGraph.CaptionVisible = TitleVisibleCheck.Checked;
            }
        }
        
        /// <summary>
        /// The up-down's Value is cast to float before it is stored. The other distance and width
        /// handlers below do the same.
        /// </summary>
        public void TopDistUpDownValueChanged(object Sender) {
            if (FCanSet) {
                FGraph.CaptionDistanceBefore = (float)TopDistUpDown.Value;
            }
        }
        
        public void BottomDistUpDownValueChanged(object Sender) {
            if (FCanSet) {
                FGraph.CaptionDistanceAfter = (float)BottomDistUpDown.Value;
            }
        }
        
        /// <summary>
        /// The caption is committed only on a double-click or, through TitleEditKeyPress, on Enter,
        /// so typing alone does not change the graph.
        /// </summary>
        public void TitleEditDblClick(object Sender) {
            if (FCanSet) {
                FGraph.Caption = TitleEdit.Caption;
            }
        }
        
        /// <summary>
        /// '\r' is the character delivered for the Enter key. Key is left unchanged, so the edit
        /// still receives it.
        /// </summary>
        public void TitleEditKeyPress(object Sender, ref char Key) {
            if (Key=='\r') {
                TitleEditDblClick(Sender);
            }
        }
        
        /// <summary>
        /// A button, so there is no FCanSet check. On OK the new font goes into both the edit and
        /// the graph. FCanSet is held false while TitleColorPick is reassigned, so its change
        /// handler does not write the caption color back. On Cancel nothing changes. Afterwards
        /// FCanSet is set to true regardless of its earlier value.
        /// </summary>
        public void TitleFontBtnClick(object Sender) {
            FontDialog.Font = FGraph.Font;
            if (FontDialog.Execute()) {
                FCanSet = false;
                TitleEdit.Font = FontDialog.Font;
                FGraph.Font = FontDialog.Font;
                // The edit's background is recomputed from the graph's caption color through
                // ContrastBackGroundARGB and converted to a TColor for the VCL control.
                TitleEdit.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGroundARGB(FGraph.CaptionColor));
                TitleColorPick.ActiveColor = FGraph.CaptionColor;
                FCanSet = true;
            }
        }
        
        /// <summary>
        /// The graph is updated first. The edit's background and font color are then derived from
        /// the stored CaptionColor, so the edit previews the text in the chosen color.
        /// </summary>
        public void TitleColorPickChanged(object Sender) {
            if (FCanSet) {
                FGraph.CaptionColor = TitleColorPick.ActiveColor;
                TitleEdit.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGroundARGB(FGraph.CaptionColor));
                TitleEdit.Font.Color = RtGDI.Units.RtGDI.ARGBToTColor(FGraph.CaptionColor);
            }
        }
        
        /// <summary>
        /// Picking a solid background color clears BackGradientCheck. Because FCanSet is still true
        /// here, that check's click handler can then hide the graph's background gradient and
        /// shrink the group.
        /// </summary>
        public void BackGrndColorPickChanged(object Sender) {
            if (FCanSet) {
                FGraph.BackColor = BackGrndColorPick.ActiveColor;
                BackGradientCheck.Checked = false;
            }
        }
        
        /// <summary>
        /// Same pattern for the data area: a solid color turns the data-area gradient check off.
        /// </summary>
        public void DataAreaColorPickChanged(object Sender) {
            if (FCanSet) {
                FGraph.DataAreaColor = DataAreaColorPick.ActiveColor;
                DataGradientCheck.Checked = false;
            }
        }
        
        /// <summary>
        /// Each of the four border-distance handlers copies one up-down into the matching
        /// DistanceBorderAxis side of the graph.
        /// </summary>
        public void TopUpDownValueChanged(object Sender) {
            if (FCanSet) {
                FGraph.DistanceBorderAxisTop = (float)TopUpDown.Value;
            }
        }
        
        public void LeftUpDownValueChanged(object Sender) {
            if (FCanSet) {
                FGraph.DistanceBorderAxisLeft = (float)LeftUpDown.Value;
            }
        }
        
        public void BottomUpDownValueChanged(object Sender) {
            if (FCanSet) {
                FGraph.DistanceBorderAxisBottom = (float)BottomUpDown.Value;
            }
        }
        
        public void RightUpDownValueChanged(object Sender) {
            if (FCanSet) {
                FGraph.DistanceBorderAxisRight = (float)RightUpDown.Value;
            }
        }
        
        /// <summary>
        /// The combo items carry the axis objects added in UpdateCombos, so the selected index's
        /// object becomes the primary X axis. The two grid-mode radios are then refreshed from that
        /// axis with FCanSet false, so their click handlers do not write the mode back. A mode
        /// other than AtLabel or AtMajorTick leaves both radios unchecked.
        /// </summary>
        public void PrimaryXComboSelect(object Sender) {
            if (FCanSet) {
                FGraph.PrimaryXAxis = PrimaryXCombo.Items.get_Objects(PrimaryXCombo.ItemIndex) as global::RtAxis.TRtAxis;
                FCanSet = false;
                VWithLabelsRadio.Checked = FGraph.PrimaryXAxis.MajorGridMode==global::RtAxis.TRtMajorGridMode.AtLabel;
                VWithMajorTicksRadio.Checked = FGraph.PrimaryXAxis.MajorGridMode==global::RtAxis.TRtMajorGridMode.AtMajorTick;
                FCanSet = true;
            }
        }
        
        /// <summary>
        /// Same as PrimaryXComboSelect, but for the Y axis and the horizontal-grid radios.
        /// </summary>
        public void PrimaryYComboSelect(object Sender) {
            if (FCanSet) {
                FGraph.PrimaryYAxis = PrimaryYCombo.Items.get_Objects(PrimaryYCombo.ItemIndex) as global::RtAxis.TRtAxis;
                FCanSet = false;
                HWithLabelsRadio.Checked = FGraph.PrimaryYAxis.MajorGridMode==global::RtAxis.TRtMajorGridMode.AtLabel;
                HWithMajorTicksRadioRadio.Checked = FGraph.PrimaryYAxis.MajorGridMode==global::RtAxis.TRtMajorGridMode.AtMajorTick;
                FCanSet = true;
            }
        }
        
        /// <summary>
        /// Each of the four grid visibility handlers maps one check box to the Visible flag of the
        /// major or minor, vertical or horizontal grid.
        /// </summary>
        public void VMajorCheckClick(object Sender) {
            if (FCanSet) {
                FGraph.MajorGridVertical.Visible = VMajorCheck.Checked;
            }
        }
        
        public void VMinorCheckClick(object Sender) {
            if (FCanSet) {
                FGraph.MinorGridVertical.Visible = VMinorCheck.Checked;
            }
        }
        
        public void HMajorCheckClick(object Sender) {
            if (FCanSet) {
                FGraph.MajorGridHorizontal.Visible = HMajorCheck.Checked;
            }
        }
        
        public void HMinorCheckClick(object Sender) {
            if (FCanSet) {
                FGraph.MinorGridHorizontal.Visible = HMinorCheck.Checked;
            }
        }
        
        /// <summary>
        /// Each of the four dash-style handlers copies the selected DashStyle into the matching
        /// grid line.
        /// </summary>
        public void VMajorDashStylesValueChanged(object Sender) {
            if (FCanSet) {
                FGraph.MajorGridVertical.DashStyle = VMajorDashStyles.DashStyle;
            }
        }
        
        public void VMinorDashStylesValueChanged(object Sender) {
            if (FCanSet) {
                FGraph.MinorGridVertical.DashStyle = VMinorDashStyles.DashStyle;
            }
        }
        
        public void HMajorDashStylesValueChanged(object Sender) {
            if (FCanSet) {
                FGraph.MajorGridHorizontal.DashStyle = HMajorDashStyles.DashStyle;
            }
        }
        
        public void HMinorDashStylesValueChanged(object Sender) {
            if (FCanSet) {
                FGraph.MinorGridHorizontal.DashStyle = HMinorDashStyles.DashStyle;
            }
        }
        
        /// <summary>
        /// Besides the grid width, the dash-style combo's LineWidth follows the up-down, so its
        /// preview lines are drawn at the same width. A value of 2.5 sets both to 2.5f.
        /// </summary>
        public void VMajorWidthUpDownValueChanged(object Sender) {
            if (FCanSet) {
                FGraph.MajorGridVertical.Width = (float)VMajorWidthUpDown.Value;
                VMajorDashStyles.LineWidth = (float)VMajorWidthUpDown.Value;
            }
        }
        
        public void VMinorWidthUpDownValueChanged(object Sender) {
            if (FCanSet) {
                FGraph.MinorGridVertical.Width = (float)VMinorWidthUpDown.Value;
                VMinorDashStyles.LineWidth = (float)VMinorWidthUpDown.Value;
            }
        }
        
        public void HMajorWidthUpDownValueChanged(object Sender) {
            if (FCanSet) {
                FGraph.MajorGridHorizontal.Width = (float)HMajorWidthUpDown.Value;
                HMajorDashStyles.LineWidth = (float)HMajorWidthUpDown.Value;
            }
        }
        
        public void HMinorWidthUpDownValueChanged(object Sender) {
            if (FCanSet) {
                FGraph.MinorGridHorizontal.Width = (float)HMinorWidthUpDown.Value;
                HMinorDashStyles.LineWidth = (float)HMinorWidthUpDown.Value;
            }
        }
        
        /// <summary>
        /// A solid grid color updates the graph and the preview's line color. The preview's
        /// background is derived from the same color through ContrastBackGroundARGB and converted
        /// to a TColor. The gradient check is then cleared, which hands the line back to the solid
        /// color.
        /// </summary>
        public void VMajorColorPickChanged(object Sender) {
            if (FCanSet) {
                FGraph.MajorGridVertical.Color = VMajorColorPick.ActiveColor;
                VMajorDashStyles.LineColor = VMajorColorPick.ActiveColor;
                VMajorDashStyles.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGroundARGB(VMajorColorPick.ActiveColor));
                VerticalMajorGradientCheck.Checked = false;
            }
        }
        
        public void VMinorColorPickChanged(object Sender) {
            if (FCanSet) {
                FGraph.MinorGridVertical.Color = VMinorColorPick.ActiveColor;
                VMinorDashStyles.LineColor = VMinorColorPick.ActiveColor;
                VMinorDashStyles.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGroundARGB(VMinorColorPick.ActiveColor));
                VerticalMinorGradientCheck.Checked = false;
            }
        }
        
        /// <summary>
        /// Recolors the horizontal major grid line and its dash-style preview from the picked
        /// color.
        /// </summary>
        public void HMajorColorPickChanged(object Sender) {
            if (FCanSet) {
                FGraph.MajorGridHorizontal.Color = HMajorColorPick.ActiveColor;
                HMajorDashStyles.LineColor = HMajorColorPick.ActiveColor;
                HMajorDashStyles.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGroundARGB(HMajorColorPick.ActiveColor));
            }
        }
        
        public void HMinorColorPickChanged(object Sender) {
            if (FCanSet) {
                FGraph.MinorGridHorizontal.Color = HMinorColorPick.ActiveColor;
                HMinorDashStyles.LineColor = HMinorColorPick.ActiveColor;
                HMinorDashStyles.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGroundARGB(HMinorColorPick.ActiveColor));
            }
        }
        
        /// <summary>
        /// Each zoom option handler copies one check box into a flag of FGraph.Zoom.
        /// </summary>
        public void AutoZoomCheckClick(object Sender) {
            if (FCanSet) {
                FGraph.Zoom.Auto = AutoZoomCheck.Checked;
            }
        }
        
        public void OptimizeSeriesCheckClick(object Sender) {
            if (FCanSet) {
                FGraph.Zoom.OptimizeSeries = OptimizeSeriesCheck.Checked;
            }
        }
        
        public void ZoomBackOnClickCheckClick(object Sender) {
            if (FCanSet) {
                FGraph.Zoom.BackOnClickBeside = ZoomBackOnClickCheck.Checked;
            }
        }
        
        public void ZoomResetOnDoubleClickCheckClick(object Sender) {
            if (FCanSet) {
                FGraph.Zoom.ResetOnDoubleClickBeside = ZoomResetOnDoubleClickCheck.Checked;
            }
        }
        
        public void ZoomResetOnDragFrameCheckClick(object Sender) {
            if (FCanSet) {
                FGraph.Zoom.ResetOnRightBottomLeftTopFrame = ZoomResetOnDragFrameCheck.Checked;
            }
        }
        
        /// <summary>
        /// Builds the zoom trigger as a TShiftState set, starting from the empty set. The checked
        /// mouse radio adds its button flag, and each checked modifier box adds ssShift, ssCtrl or
        /// ssAlt. For example, the left radio plus the Ctrl box gives {ssLeft, ssCtrl}. If that set
        /// equals the current StartPanning, the localized sShiftPann message is shown. All zoom and
        /// pan controls are then reset from the graph with FCanSet false, so the radios' own click
        /// events do not re-enter. Otherwise the set becomes StartZoom.
        /// </summary>
        public void ZoomShiftClicked(object Sender) {
            if (FCanSet) {
                global::Borland.Vcl.TShiftState curShift = 0;
                if (ZoomMouseLeftRadio.Checked) 
                  curShift = (global::Borland.Vcl.TShiftState)(curShift | global::Borland.Vcl.TShiftState.ssLeft);
                if (ZoomMouseRightRadio.Checked) 
                  curShift = (global::Borland.Vcl.TShiftState)(curShift | global::Borland.Vcl.TShiftState.ssRight);
                if (ZoomMouseMiddleRadio.Checked) 
                  curShift = (global::Borland.Vcl.TShiftState)(curShift | global::Borland.Vcl.TShiftState.ssMiddle);
                if (ZoomShiftCheck.Checked) 
                  curShift = (global::Borland.Vcl.TShiftState)(curShift | global::Borland.Vcl.TShiftState.ssShift);
                if (ZoomCtrlCheck.Checked) 
                  curShift = (global::Borland.Vcl.TShiftState)(curShift | global::Borland.Vcl.TShiftState.ssCtrl);
                if (ZoomAltCheck.Checked) 
                  curShift = (global::Borland.Vcl.TShiftState)(curShift | global::Borland.Vcl.TShiftState.ssAlt);
                // This is an exact set comparison: {ssLeft, ssCtrl} against a pan trigger of
                // {ssLeft} is not a conflict.
                if (curShift==FGraph.Zoom.StartPanning) {
                    global::Borland.Vcl.Units.Dialogs.ShowMessage(global::RtLocalize.Units.RtLocalize.sShiftPann);
                    FCanSet = false;
                    SetZoomAndPanning();
                    FCanSet = true;
                }
                else {
                    FGraph.Zoom.StartZoom = curShift;
                }
            }
        }
        
        /// <summary>
        /// Mirror of ZoomShiftClicked for panning. The assembled set is compared with StartZoom and
        /// stored in StartPanning only when the two differ.
        /// </summary>
        public void ZoomPannClicked(object Sender) {
            if (FCanSet) {
                global::Borland.Vcl.TShiftState curShift = 0;
                if (PanMouseLeftRadio.Checked) 
                  curShift = (TShiftState)( curShift | TShiftState.ssLeft);
                if (PanMouseRightRadio.Checked) 
                  curShift = (TShiftState)( curShift | TShiftState.ssRight);
                if (PanMouseMiddleRadio.Checked) 
                  curShift = (TShiftState)( curShift | TShiftState.ssMiddle);
                if (PanShiftCheck.Checked) 
                  curShift = (TShiftState)( curShift | TShiftState.ssShift);
                if (PanCtrlCheck.Checked) 
                  curShift = (TShiftState)( curShift | TShiftState.ssCtrl);
                if (PanAltCheck.Checked) 
                  curShift = (TShiftState)( curShift | TShiftState.ssAlt);
                if (curShift==FGraph.Zoom.StartZoom) {
                    Dialogs.ShowMessage(global::RtLocalize.Units.RtLocalize.sShiftPann);
                    FCanSet = false;
                    SetZoomAndPanning();
                    FCanSet = true;
                }
                else {
                    FGraph.Zoom.StartPanning = curShift;
                }
            }
        }
        
        public void HScrollCheckClick(object Sender) {
            if (FCanSet) {
                FGraph.Zoom.HScrollbarVisible = HScrollCheck.Checked;
            }
        }
        
        public void VScrollCheckClick(object Sender) {
            if (FCanSet) {
                FGraph.Zoom.VScrollbarVisible = VScrollCheck.Checked;
            }
        }
        
        /// <summary>
        /// ItemIndex is converted to TRtScrollIncrement by ordinal through a byte, so the combo's
        /// items must stay in the enum's order. An index of -1 would wrap to 255 in the byte cast.
        /// </summary>
        public void LargeIncComboSelect(object Sender) {
            if (FCanSet) {
                FGraph.Zoom.ScrollLargeIncrement = (global::RtGraph2D.TRtScrollIncrement)(byte)LargeIncCombo.ItemIndex;
            }
        }
        
        public void SmallIncComboSelect(object Sender) {
            if (FCanSet) {
                FGraph.Zoom.ScrollSmallIncrement = (global::RtGraph2D.TRtScrollIncrement)(byte)SmallIncCombo.ItemIndex;
            }
        }
        
        /// <summary>
        /// Turns the background gradient on or off, then resizes BackgroundGroup so its gradient
        /// subframe appears or disappears with it.
        /// </summary>
        public void BackGradientCheckClick(object Sender) {
            if (FCanSet) {
                FGraph.BackgroundGradient.Visible = BackGradientCheck.Checked;
                BackSetGradientWin();
            }
        }
        
        public void DataGradientCheckClick(object Sender) {
            if (FCanSet) {
                FGraph.DataAreaGradient.Visible = DataGradientCheck.Checked;
                DataSetGradientWin();
            }
        }
        
        /// <summary>
        /// Besides showing the subframe, this recolors the preview. Its background follows the
        /// gradient's first color while the gradient is visible, and the solid color otherwise. The
        /// three other grid gradient handlers below follow the same sequence.
        /// </summary>
        public void VerticalMajorGradientCheckClick(object Sender) {
            if (FCanSet) {
                FGraph.MajorGridVertical.Gradient.Visible = VerticalMajorGradientCheck.Checked;
                VMajorSetGradientWin();
                DoVMajorStylesInvalidate(this);
            }
        }
        
        public void VerticalMinorGradientCheckClick(object Sender) {
            if (FCanSet) {
                FGraph.MinorGridVertical.Gradient.Visible = VerticalMinorGradientCheck.Checked;
                VMinorSetGradientWin();
                DoVMinorStylesInvalidate(this);
            }
        }
        
        public void HorizontalMajorGradientCheckClick(object Sender) {
            if (FCanSet) {
                FGraph.MajorGridHorizontal.Gradient.Visible = HorizontalMajorGradientCheck.Checked;
                HMajorSetGradientWin();
                DoHMajorStylesInvalidate(this);
            }
        }
        
        public void HorizontalMinorGradientCheckClick(object Sender) {
            if (FCanSet) {
                FGraph.MinorGridHorizontal.Gradient.Visible = HorizontalMinorGradientCheck.Checked;
                HMinorSetGradientWin();
                DoHMinorStylesInvalidate(this);
            }
        }
        
        /// <summary>
        /// Each of the two buffer-type radios decides the type from its own Checked state.
        /// Whichever of them raises the click, the graph ends up with the buffer type of the
        /// selected radio.
        /// </summary>
        public void ZoomCircularRadioClick(object Sender) {
            if (FCanSet) {
                if (ZoomCircularRadio.Checked) {
                    FGraph.Zoom.BufferType = TRtZoomBufferType.AsCircularBuffer;
                }
                else {
                    FGraph.Zoom.BufferType = TRtZoomBufferType.AsStack;
                }
            }
        }
        
        public void ZoomStackRadioClick(object Sender) {
            if (FCanSet) {
                if (ZoomStackRadio.Checked) {
                    FGraph.Zoom.BufferType = TRtZoomBufferType.AsStack;
                }
                else {
                    FGraph.Zoom.BufferType = TRtZoomBufferType.AsCircularBuffer;
                }
            }
        }
        
        /// <summary>
        /// The index maps to TRtSmoothingMode by ordinal, so the combo's items must follow the enum
        /// order.
        /// </summary>
        public void SmoothingModeComboSelect(object Sender) {
            FGraph.SmoothingMode = (TRtSmoothingMode)(byte)SmoothingModeCombo.ItemIndex;
        }
        
        /// <summary>
        /// Owner-draw handler usable for a combo box or a list box. The displayed text is the
        /// attached axis's ToString, with a fallback to the item string for combo items that have
        /// no object. This is why UpdateCombos can add items with the placeholder text X or Y. The
        /// text is painted as a rich caption in TopLab's font and the canvas font color, so the
        /// color VCL sets for selected items carries through.
        /// </summary>
        public void PrimaryXComboDrawItem(global::Borland.Vcl.TWinControl Control, int Index, global::Borland.Vcl.TRect Rect, global::Borland.Vcl.TOwnerDrawState State) {
            global::Borland.Vcl.TCanvas Cnv = null;
            global::System.Drawing.Graphics GR;
            TRtRichCaptionRec RichRect = new TRtRichCaptionRec();
            string Item = null;
            if (Control is TComboBox) {
                Cnv = (Control as TComboBox).Canvas;
                if (((Control as TComboBox).Items.get_Objects(Index))==null) {
                    Item = (Control as TComboBox).Items.get_Strings(Index);
                }
                else {
                    Item = ((Control as TComboBox).Items.get_Objects(Index) as global::RtAxis.TRtAxis).ToString();
                }
            }
            // For a list box, every item is expected to hold an axis object, since there is no
            // string fallback.
            if (Control is TListBox) {
                Cnv = (Control as TListBox).Canvas;
                Item = ((Control as TListBox).Items.get_Objects(Index) as global::RtAxis.TRtAxis).ToString();
            }
            // The VCL rectangle stores edges, while System.Drawing stores origin and size. Left 2,
            // Top 18, Right 120, Bottom 34 becomes X 2, Y 18, Width 118, Height 16.
            global::System.Drawing.Rectangle curRect = new global::System.Drawing.Rectangle();
            // A control of neither type leaves Cnv null, and nothing is drawn.
            if (!Equals(Cnv, null)) {
                // Filling with the canvas brush first removes the previous text and paints the
                // item's background.
                Cnv.FillRect(Rect);
                curRect.X = Rect.Left;
                curRect.Y = Rect.Top;
                curRect.Width = Rect.Right - Rect.Left;
                curRect.Height = Rect.Bottom - Rect.Top;
                // A GDI+ Graphics is created on the canvas's device context for each item and
                // disposed in the finally block.
                GR = global::System.Drawing.Graphics.FromHdc((IntPtr)(int)Cnv.Handle);
                // Clipping keeps long axis names from spilling into neighboring items.
                GR.SetClip(curRect, global::System.Drawing.Drawing2D.CombineMode.Replace);
                try {
                    RichRect.Angle = 0.0f;
                    RichRect.Align = TRtContentAlignment.TopLeft;
                    RichRect.Font = TopLab.get_Font();
                    RichRect.FColorOverride = RtGDI.Units.RtGDI.TColorToARGB(Cnv.Font.Color);
                    RichRect.Caption = Item;
                    RichRect.X = (float)(double)Rect.Left;
                    RichRect.Y = (float)(double)Rect.Top;
                    RichRect.PaintGr(GR);
                }
                finally {
                    GR.Dispose();
                }
            }
        }
        
        /// <summary>
        /// Each data-frame handler copies one control into DataAreaFrame. Those that change how the
        /// line looks also refresh the frame's dash-style preview.
        /// </summary>
        public void DataFrameCheckClick(object Sender) {
            if (FCanSet) {
                FGraph.DataAreaFrame.Visible = DataFrameCheck.Checked;
            }
        }
        
        public void DataFrameDashStylesValueChanged(object Sender) {
            if (FCanSet) {
                FGraph.DataAreaFrame.DashStyle = DataFrameDashStyles.DashStyle;
                DoFrameStylesInvalidate(Sender);
            }
        }
        
        public void DataFrameWidthUpDnValueChanged(object Sender) {
            if (FCanSet) {
                FGraph.DataAreaFrame.Width = (float)DataFrameWidthUpDn.Value;
                DoFrameStylesInvalidate(Sender);
            }
        }
        
        /// <summary>
        /// A solid frame color clears the frame's gradient check, like the grid color handlers do.
        /// </summary>
        public void DataFrameColorPickChanged(object Sender) {
            if (FCanSet) {
                FGraph.DataAreaFrame.Color = DataFrameColorPick.ActiveColor;
                DataFrameGradientCheck.Checked = false;
                DoFrameStylesInvalidate(Sender);
            }
        }
        
        /// <summary>
        /// DataSetGradientWin recomputes both the frame panel and the data-area panel, so one call
        /// covers either gradient check.
        /// </summary>
        public void DataFrameGradientCheckClick(object Sender) {
            if (FCanSet) {
                FGraph.DataAreaFrame.Gradient.Visible = DataFrameGradientCheck.Checked;
                DataSetGradientWin();
            }
        }
        
        /// <summary>
        /// Only the with-labels radio's state is read: checked means AtLabel and unchecked means
        /// AtMajorTick. The pair of radios thus maps onto the two modes of the primary X axis.
        /// </summary>
        public void VWithLabelsRadioClick(object Sender) {
            if (FCanSet) {
                if (VWithLabelsRadio.Checked) {
                    FGraph.PrimaryXAxis.MajorGridMode = global::RtAxis.TRtMajorGridMode.AtLabel;
                }
                else {
                    FGraph.PrimaryXAxis.MajorGridMode = global::RtAxis.TRtMajorGridMode.AtMajorTick;
                }
            }
        }
        
        /// <summary>
        /// Same mapping for the primary Y axis and the horizontal grid.
        /// </summary>
        public void HWithLabelsRadioClick(object Sender) {
            if (FCanSet) {
                if (HWithLabelsRadio.Checked) {
                    FGraph.PrimaryYAxis.MajorGridMode = global::RtAxis.TRtMajorGridMode.AtLabel;
                }
                else {
                    FGraph.PrimaryYAxis.MajorGridMode = global::RtAxis.TRtMajorGridMode.AtMajorTick;
                }
            }
        }
        #endregion
        /// <summary>
        /// Nothing happens when the same graph is assigned again, so a refresh after outside
        /// changes needs direct calls to UpdateCombos and UpdateControls. Value must not be null,
        /// because its UndoStack is read right away. UpdateControls then hands that undo stack to
        /// each gradient frame.
        /// </summary>
        internal void SetGraph(global::RtGraph2D.TRtGraph2D Value) {
            if (!Equals(FGraph, Value)) {
                FGraph = Value;
                FUndoStack = FGraph.UndoStack;
                UpdateCombos();
                UpdateControls();
            }
        }
        
        /// <summary>
        /// Copies StartZoom and StartPanning bit by bit into the radios and check boxes, the
        /// reverse of ZoomShiftClicked and ZoomPannClicked. For StartZoom {ssLeft, ssShift}, the
        /// left zoom radio and the zoom Shift box end up checked and the other zoom controls
        /// cleared. Callers hold FCanSet false, since each assignment can raise the controls' click
        /// events.
        /// </summary>
        internal void SetZoomAndPanning() {
            ZoomMouseLeftRadio.Checked = (FGraph.Zoom.StartZoom & global::Borland.Vcl.TShiftState.ssLeft) != 0;
            ZoomMouseMiddleRadio.Checked = (FGraph.Zoom.StartZoom & global::Borland.Vcl.TShiftState.ssMiddle) != 0;
            ZoomMouseRightRadio.Checked = (FGraph.Zoom.StartZoom & global::Borland.Vcl.TShiftState.ssRight) != 0;
            ZoomShiftCheck.Checked = (FGraph.Zoom.StartZoom & global::Borland.Vcl.TShiftState.ssShift) != 0;
            ZoomCtrlCheck.Checked = (FGraph.Zoom.StartZoom & global::Borland.Vcl.TShiftState.ssCtrl) != 0;
            ZoomAltCheck.Checked = (FGraph.Zoom.StartZoom & global::Borland.Vcl.TShiftState.ssAlt) != 0;
            PanMouseLeftRadio.Checked = (FGraph.Zoom.StartPanning & global::Borland.Vcl.TShiftState.ssLeft) != 0;
            PanMouseMiddleRadio.Checked = (FGraph.Zoom.StartPanning & global::Borland.Vcl.TShiftState.ssMiddle) != 0;
            PanMouseRightRadio.Checked = (FGraph.Zoom.StartPanning & global::Borland.Vcl.TShiftState.ssRight) != 0;
            PanShiftCheck.Checked = (FGraph.Zoom.StartPanning & global::Borland.Vcl.TShiftState.ssShift) != 0;
            PanCtrlCheck.Checked = (FGraph.Zoom.StartPanning & global::Borland.Vcl.TShiftState.ssCtrl) != 0;
            PanAltCheck.Checked = (FGraph.Zoom.StartPanning & global::Borland.Vcl.TShiftState.ssAlt) != 0;
        }
        
        /// <summary>
        /// With the gradient shown, the group reaches 10 pixels below the subframe's bottom. With
        /// it hidden, the group is cut at the subframe's top, so the subframe lies outside it. For
        /// a subframe with Top 40 and Height 120, the group is 170 or 40 high.
        /// </summary>
        internal void BackSetGradientWin() {
            BackGradientFrame.Visible = BackGradientCheck.Checked;
            if (BackGradientCheck.Checked) {
                BackgroundGroup.Height = BackGradientFrame.Top + BackGradientFrame.Height + 10;
            }
            else {
                BackgroundGroup.Height = BackGradientFrame.Top;
            }
        }
        
        /// <summary>
        /// Sizes the data-frame panel from the border gradient check and the data-area panel from
        /// the data gradient check. The group is then set to their sum plus 21. For instance, a
        /// hidden border subframe at Top 30 gives 30, and a shown data-area subframe at Top 30 with
        /// Height 100 gives 136, so the group becomes 30 + 136 + 21 = 187.
        /// </summary>
        internal void DataSetGradientWin() {
            DataAreaBorderGradientFrame.Visible = DataFrameGradientCheck.Checked;
            if (DataAreaBorderGradientFrame.Visible) {
                DataFramePanel.Height = DataAreaBorderGradientFrame.Top + DataAreaBorderGradientFrame.Height + 10;
            }
            else {
                DataFramePanel.Height = DataAreaBorderGradientFrame.Top;
            }
            DataGradientFrame.Visible = DataGradientCheck.Checked;
            if (DataGradientCheck.Checked) {
                DataAreaPanel.Height = DataGradientFrame.Top + DataGradientFrame.Height + 6;
            }
            else {
                // When hidden, the panel stops 4 pixels above the subframe instead of 6 below it.
                DataAreaPanel.Height = DataGradientFrame.Top - 4;
            }
            int h = DataFramePanel.Height;
            h = h + DataAreaPanel.Height;
            DataAreaGroup.Height = h + 21;
        }
        
        /// <summary>
        /// The vertical group holds the major and minor panels, so its height is rebuilt from both.
        /// A shown major subframe at Top 28 with Height 90 gives 124, and a hidden minor one at Top
        /// 28 gives 24, so the group becomes 124 + 24 + 21 = 169.
        /// </summary>
        internal void VMajorSetGradientWin() {
            VerticalMajorGradientFrame.Visible = VerticalMajorGradientCheck.Checked;
            if (VerticalMajorGradientCheck.Checked) {
                VerticalMajorPanel.Height = VerticalMajorGradientFrame.Top + VerticalMajorGradientFrame.Height + 6;
            }
            else {
                VerticalMajorPanel.Height = VerticalMajorGradientFrame.Top - 4;
            }
            int h = VerticalMajorPanel.Height;
            h = h + VerticalMinorPanel.Height;
            VerticalGridGroup.Height = h + 21;
        }
        
        /// <summary>
        /// Only the minor panel is resized here, but the group height is again recomputed from both
        /// panels.
        /// </summary>
        internal void VMinorSetGradientWin() {
            VerticalMinorGradientFrame.Visible = VerticalMinorGradientCheck.Checked;
            if (VerticalMinorGradientCheck.Checked) {
                VerticalMinorPanel.Height = VerticalMinorGradientFrame.Top + VerticalMinorGradientFrame.Height + 6;
            }
            else {
                VerticalMinorPanel.Height = VerticalMinorGradientFrame.Top - 4;
            }
            int h = VerticalMajorPanel.Height;
            h = h + VerticalMinorPanel.Height;
            VerticalGridGroup.Height = h + 21;
        }
        
        /// <summary>
        /// Same sizing for the horizontal major panel and the horizontal group.
        /// </summary>
        internal void HMajorSetGradientWin() {
            HorizontalMajorGradientFrame.Visible = HorizontalMajorGradientCheck.Checked;
            if (HorizontalMajorGradientCheck.Checked) {
                HorizontalMajorPanel.Height = HorizontalMajorGradientFrame.Top + HorizontalMajorGradientFrame.Height + 6;
            }
            else {
                HorizontalMajorPanel.Height = HorizontalMajorGradientFrame.Top - 4;
            }
            int h = HorizontalMajorPanel.Height;
            h = h + HorizontalMinorPanel.Height;
            HorizontalGridGroup.Height = h + 21;
        }
        
        /// <summary>
        /// Same sizing for the horizontal minor panel, with the group rebuilt from both horizontal
        /// panels.
        /// </summary>
        internal void HMinorSetGradientWin() {
            HorizontalMinorGradientFrame.Visible = HorizontalMinorGradientCheck.Checked;
            if (HorizontalMinorGradientCheck.Checked) {
                HorizontalMinorPanel.Height = HorizontalMinorGradientFrame.Top + HorizontalMinorGradientFrame.Height + 6;
            }
            else {
                HorizontalMinorPanel.Height = HorizontalMinorGradientFrame.Top - 4;
            }
            int h = HorizontalMajorPanel.Height;
            h = h + HorizontalMinorPanel.Height;
            HorizontalGridGroup.Height = h + 21;
        }
        
        /// <summary>
        /// Chooses the color the preview's background must contrast with: the gradient's first
        /// color while the gradient is visible, otherwise the line's solid color. UpdateControls
        /// also installs it as the gradient frame's OnChanged handler, so editing the gradient
        /// repaints the preview.
        /// </summary>
        internal void DoVMajorStylesInvalidate(object Sender) {
            int FirstColor;
            if (FGraph.MajorGridVertical.Gradient.Visible) {
                FirstColor = FGraph.MajorGridVertical.Gradient.FirstColor;
            }
            else {
                FirstColor = FGraph.MajorGridVertical.Color;
            }
            VMajorDashStyles.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGroundARGB(FirstColor));
            VMajorDashStyles.Invalidate();
        }
        
        /// <summary>
        /// Vertical minor counterpart of DoVMajorStylesInvalidate.
        /// </summary>
        internal void DoVMinorStylesInvalidate(object Sender) {
            int FirstColor;
            if (FGraph.MinorGridVertical.Gradient.Visible) {
                FirstColor = FGraph.MinorGridVertical.Gradient.FirstColor;
            }
            else {
                FirstColor = FGraph.MinorGridVertical.Color;
            }
            VMinorDashStyles.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGroundARGB(FirstColor));
            VMinorDashStyles.Invalidate();
        }
        
        /// <summary>
        /// Horizontal major counterpart of DoVMajorStylesInvalidate.
        /// </summary>
        internal void DoHMajorStylesInvalidate(object Sender) {
            int FirstColor;
            if (FGraph.MajorGridHorizontal.Gradient.Visible) {
                FirstColor = FGraph.MajorGridHorizontal.Gradient.FirstColor;
            }
            else {
                FirstColor = FGraph.MajorGridHorizontal.Color;
            }
            HMajorDashStyles.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGroundARGB(FirstColor));
            HMajorDashStyles.Invalidate();
        }
        
        /// <summary>
        /// Horizontal minor counterpart of DoVMajorStylesInvalidate.
        /// </summary>
        internal void DoHMinorStylesInvalidate(object Sender) {
            int FirstColor;
            if (FGraph.MinorGridHorizontal.Gradient.Visible) {
                FirstColor = FGraph.MinorGridHorizontal.Gradient.FirstColor;
            }
            else {
                FirstColor = FGraph.MinorGridHorizontal.Color;
            }
            HMinorDashStyles.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGroundARGB(FirstColor));
            HMinorDashStyles.Invalidate();
        }
        
        /// <summary>
        /// Same color choice for the data-area frame preview. It is called after each data-frame
        /// edit that changes the line's look.
        /// </summary>
        internal void DoFrameStylesInvalidate(object Sender) {
            int FirstColor;
            if (FGraph.DataAreaFrame.Gradient.Visible) {
                FirstColor = FGraph.DataAreaFrame.Gradient.FirstColor;
            }
            else {
                FirstColor = FGraph.DataAreaFrame.Color;
            }
            DataFrameDashStyles.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGroundARGB(FirstColor));
            DataFrameDashStyles.Invalidate();
        }
        
        /// <summary>
        /// Acts only on a real change. Because the field starts false, a first assignment of false
        /// leaves ZoomPanGroup untouched, and it keeps its designed visibility.
        /// </summary>
        internal void SetZoomScrollPanningOptions(bool Value) {
            if (FZoomScrollPanningOptions!=Value) {
                FZoomScrollPanningOptions = Value;
                ZoomPanGroup.Visible = FZoomScrollPanningOptions;
            }
        }
        
        /// <summary>
        /// After the frame is streamed in, the panels, group boxes and scroll boxes it owns take
        /// the parent's background. Each numeric up-down is given TitleColorPick's height so the
        /// rows line up. Only components owned by the frame are visited.
        /// </summary>
        protected internal override void Loaded() {
            base.Loaded();
            for (int I = 0; I<=TComponentHelper.get_ComponentCount(this) - 1; I++) {
                if (TComponentHelper.get_Components(this, I) is TScrollBox) {
                    (TComponentHelper.get_Components(this, I) as TScrollBox).ParentBackground = true;
                }
                if (TComponentHelper.get_Components(this, I) is TPanel) {
                    (TComponentHelper.get_Components(this, I) as TPanel).ParentBackground = true;
                }
                if (TComponentHelper.get_Components(this, I) is TGroupBox) {
                    (TComponentHelper.get_Components(this, I) as TGroupBox).ParentBackground = true;
                }
                if (TComponentHelper.get_Components(this, I) is TRtNumericUpDn) {
                    (TComponentHelper.get_Components(this, I) as TRtNumericUpDn).Height = TitleColorPick.Height;
                }
            }
        }
        
        /// <summary>
        /// Rebuilds both axis lists from scratch. This graph's axes go into the X or Y combo
        /// according to their Horizontal flag, with the placeholder text X or Y, since
        /// PrimaryXComboDrawItem paints the axis's own text. Horizontal axes of other visible
        /// graphs with the same owner are then appended to the X list only, skipping any already
        /// listed.
        /// </summary>
        public void UpdateCombos() {
            PrimaryXCombo.Items.Clear();
            PrimaryYCombo.Items.Clear();
            int Stop1 = FGraph.FAxes.Count - 1; for (int I = 0; I<=Stop1; I++) {
                TRtAxis curAxis = FGraph.FAxes.get_Items(I) as global::RtAxis.TRtAxis; 
                if (curAxis.Horizontal) {
                    PrimaryXCombo.Items.AddObject("X", FGraph.FAxes.get_Items(I));
                }
                else {
                    PrimaryYCombo.Items.AddObject("Y", FGraph.FAxes.get_Items(I));
                }
            }
            // Other graphs are found among the components of this graph's owner. Their axes are
            // found among their child controls rather than in an axis list.
            global::System.ComponentModel.Component GraphOwner = TComponentHelper.get_Owner(FGraph);
            int Stop2 = TComponentHelper.get_ComponentCount(GraphOwner) - 1; for (int I = 0; I<=Stop2; I++) {
                TRtAxis CurAxis;
                if (TComponentHelper.get_Components(GraphOwner, I) is TRtGraph2D && !Equals(TComponentHelper.get_Components(GraphOwner, I), FGraph)) {
                    TRtGraph2D gr = (TRtGraph2D)TComponentHelper.get_Components(GraphOwner, I);
                    if (gr.Visible &&!Equals(gr, FGraph)) {
                        int Stop3 = gr.ControlCount - 1; for (int I1 = 0; I1<=Stop3; I1++) {
                            if (gr.get_Controls(I1) is TRtAxis) {
                                CurAxis = (TRtAxis)gr.get_Controls(I1);
                                if (CurAxis.Horizontal && PrimaryXCombo.Items.IndexOfObject(CurAxis) < 0) {
                                    PrimaryXCombo.Items.AddObject("X", CurAxis);
                                }
                            }
                        }
                    }
                }
            }
            // IndexOfObject returns -1 when the current primary axis is not listed, which leaves
            // the combo with no selection.
            PrimaryXCombo.ItemIndex = PrimaryXCombo.Items.IndexOfObject(FGraph.PrimaryXAxis);
            PrimaryYCombo.ItemIndex = PrimaryYCombo.Items.IndexOfObject(FGraph.PrimaryYAxis);
        }
        
        /// <summary>
        /// Copies the graph into the controls with FCanSet false throughout, so the click and
        /// change events raised by these assignments do not write back. Each gradient check is set
        /// before its *SetGradientWin call, because those methods size the panels from the checks.
        /// Each grid gradient frame also receives the undo stack, its gradient and an OnChanged
        /// hook to the matching preview refresh. Its dash-style preview receives the line settings.
        /// </summary>
        public void UpdateControls() {
            FCanSet = false;
            TitleVisibleCheck.Checked = FGraph.CaptionVisible;
            TopDistUpDown.Value = FGraph.CaptionDistanceBefore;
            BottomDistUpDown.Value = FGraph.CaptionDistanceAfter;
            // The font is assigned before its color is overridden, and the edit's background is
            // then derived from that color, so these lines depend on their order.
            TitleEdit.Font = FGraph.Font;
            TitleEdit.Alignment = FGraph.CaptionAlignment;
            TitleEdit.Font.Color = RtGDI.Units.RtGDI.ARGBToTColor(FGraph.CaptionColor);
            TitleColorPick.ActiveColor = FGraph.CaptionColor;
            TitleEdit.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGround(TitleEdit.Font.Color));
            TitleEdit.Caption = FGraph.Caption;
            BackGrndColorPick.ActiveColor = FGraph.BackColor;
            DataAreaColorPick.ActiveColor = FGraph.DataAreaColor;
            DataFrameCheck.Checked = FGraph.DataAreaFrame.Visible;
            DataFrameColorPick.ActiveColor = FGraph.DataAreaFrame.Color;
            DataFrameDashStyles.DashStyle = FGraph.DataAreaFrame.DashStyle;
            DataFrameWidthUpDn.Value = FGraph.DataAreaFrame.Width;
            DataFrameGradientCheck.Checked = FGraph.DataAreaFrame.Gradient.Visible;
            // The dash-style preview receives the frame's line settings object. The grid previews
            // are bound the same way further down.
            DataFrameDashStyles.UseLineSettings = FGraph.DataAreaFrame;
            // Each gradient frame receives the undo stack before its Gradient is assigned.
            DataAreaBorderGradientFrame.FUndoStack = FUndoStack;
            DataAreaBorderGradientFrame.Gradient = FGraph.DataAreaFrame.Gradient;
            TopUpDown.Value = FGraph.DistanceBorderAxisTop;
            BottomUpDown.Value = FGraph.DistanceBorderAxisBottom;
            LeftUpDown.Value = FGraph.DistanceBorderAxisLeft;
            RightUpDown.Value = FGraph.DistanceBorderAxisRight;
            // Each radio pair reflects one axis mode. A mode other than the two listed leaves both
            // radios off.
            HWithLabelsRadio.Checked = FGraph.PrimaryYAxis.MajorGridMode==global::RtAxis.TRtMajorGridMode.AtLabel;
            HWithMajorTicksRadioRadio.Checked = FGraph.PrimaryYAxis.MajorGridMode==global::RtAxis.TRtMajorGridMode.AtMajorTick;
            VWithLabelsRadio.Checked = FGraph.PrimaryXAxis.MajorGridMode==global::RtAxis.TRtMajorGridMode.AtLabel;
            VWithMajorTicksRadio.Checked = FGraph.PrimaryXAxis.MajorGridMode==global::RtAxis.TRtMajorGridMode.AtMajorTick;
            HMajorCheck.Checked = FGraph.MajorGridHorizontal.Visible;
            HMinorCheck.Checked = FGraph.MinorGridHorizontal.Visible;
            VMajorCheck.Checked = FGraph.MajorGridVertical.Visible;
            VMinorCheck.Checked = FGraph.MinorGridVertical.Visible;
            HMajorDashStyles.DashStyle = FGraph.MajorGridHorizontal.DashStyle;
            HMajorWidthUpDown.Value = FGraph.MajorGridHorizontal.Width;
            HMinorDashStyles.DashStyle = FGraph.MinorGridHorizontal.DashStyle;
            HMinorWidthUpDown.Value = FGraph.MinorGridHorizontal.Width;
            VMajorDashStyles.DashStyle = FGraph.MajorGridVertical.DashStyle;
            VMajorWidthUpDown.Value = FGraph.MajorGridVertical.Width;
            VMinorDashStyles.DashStyle = FGraph.MinorGridVertical.DashStyle;
            VMinorWidthUpDown.Value = FGraph.MinorGridVertical.Width;
            HMajorColorPick.ActiveColor = FGraph.MajorGridHorizontal.Color;
            HMinorColorPick.ActiveColor = FGraph.MinorGridHorizontal.Color;
            VMajorColorPick.ActiveColor = FGraph.MajorGridVertical.Color;
            VMinorColorPick.ActiveColor = FGraph.MinorGridVertical.Color;
            AutoZoomCheck.Checked = FGraph.Zoom.Auto;
            OptimizeSeriesCheck.Checked = FGraph.Zoom.OptimizeSeries;
            ZoomBackOnClickCheck.Checked = FGraph.Zoom.BackOnClickBeside;
            ZoomResetOnDoubleClickCheck.Checked = FGraph.Zoom.ResetOnDoubleClickBeside;
            ZoomResetOnDragFrameCheck.Checked = FGraph.Zoom.ResetOnRightBottomLeftTopFrame;
            ZoomCircularRadio.Checked = FGraph.Zoom.BufferType==TRtZoomBufferType.AsCircularBuffer;
            ZoomStackRadio.Checked = FGraph.Zoom.BufferType==TRtZoomBufferType.AsStack;
            // Runs under the same FCanSet false, so the radio and check assignments inside it stay
            // local to the controls.
            SetZoomAndPanning();
            HScrollCheck.Checked = FGraph.Zoom.HScrollbarVisible;
            VScrollCheck.Checked = FGraph.Zoom.VScrollbarVisible;
            // The reverse of the combo handlers' cast: the enum ordinal becomes the item index.
            LargeIncCombo.ItemIndex = (int)(byte)FGraph.Zoom.ScrollLargeIncrement;
            SmallIncCombo.ItemIndex = (int)(byte)FGraph.Zoom.ScrollSmallIncrement;
            SmoothingModeCombo.ItemIndex = (int)(byte)FGraph.SmoothingMode;
            BackGradientCheck.Checked = FGraph.BackgroundGradient.Visible;
            BackGradientFrame.FUndoStack = FUndoStack;
            BackGradientFrame.Gradient = FGraph.BackgroundGradient;
            DataGradientCheck.Checked = FGraph.DataAreaGradient.Visible;
            DataGradientFrame.FUndoStack = FUndoStack;
            DataGradientFrame.Gradient = FGraph.DataAreaGradient;
            // Both checks that DataSetGradientWin reads are already set: DataFrameGradientCheck
            // above and DataGradientCheck just before.
            BackSetGradientWin();
            DataSetGradientWin();
            VerticalMajorGradientCheck.Checked = FGraph.MajorGridVertical.Gradient.Visible;
            VerticalMajorGradientFrame.FUndoStack = FUndoStack;
            VerticalMajorGradientFrame.Gradient = FGraph.MajorGridVertical.Gradient;
            // OnChanged makes gradient edits inside the subframe recolor the vertical major
            // preview.
            VerticalMajorGradientFrame.set_OnChanged(DoVMajorStylesInvalidate);
            VMajorDashStyles.UseLineSettings = FGraph.MajorGridVertical;
            DoVMajorStylesInvalidate(this);
            VMajorSetGradientWin();
            VerticalMinorGradientCheck.Checked = FGraph.MinorGridVertical.Gradient.Visible;
            VerticalMinorGradientFrame.FUndoStack = FUndoStack;
            VerticalMinorGradientFrame.Gradient = FGraph.MinorGridVertical.Gradient;
            VerticalMinorGradientFrame.set_OnChanged(DoVMinorStylesInvalidate);
            VMinorDashStyles.UseLineSettings = FGraph.MinorGridVertical;
            DoVMinorStylesInvalidate(this);
            VMinorSetGradientWin();
            HorizontalMajorGradientCheck.Checked = FGraph.MajorGridHorizontal.Gradient.Visible;
            HorizontalMajorGradientFrame.FUndoStack = FUndoStack;
            HorizontalMajorGradientFrame.Gradient = FGraph.MajorGridHorizontal.Gradient;
            HorizontalMajorGradientFrame.set_OnChanged(DoHMajorStylesInvalidate);
            HMajorDashStyles.UseLineSettings = FGraph.MajorGridHorizontal;
            DoHMajorStylesInvalidate(this);
            HMajorSetGradientWin();
            HorizontalMinorGradientCheck.Checked = FGraph.MinorGridHorizontal.Gradient.Visible;
            HorizontalMinorGradientFrame.FUndoStack = FUndoStack;
            HorizontalMinorGradientFrame.Gradient = FGraph.MinorGridHorizontal.Gradient;
            HorizontalMinorGradientFrame.set_OnChanged(DoHMinorStylesInvalidate);
            HMinorDashStyles.UseLineSettings = FGraph.MinorGridHorizontal;
            DoHMinorStylesInvalidate(this);
            HMinorSetGradientWin();
            // From here on, the handlers write user edits into the graph.
            FCanSet = true;
        }
        
        /// <summary>
        /// At design time, when there is an owner, the frame picks up a graph from the owner's
        /// components and assigns it through Graph, which runs SetGraph. If several graphs match,
        /// each later assignment replaces the earlier one. At run time no graph is assigned here.
        /// </summary>
        public TRtGraphSettingsFrame(global::System.ComponentModel.Component AOwner) : 
                base(AOwner) {
            if ((TComponentHelper.get_ComponentState(this) & global::Borland.Vcl.TComponentState.csDesigning) != 0 && !Equals(AOwner, null)) {
                for (int I = 0; I<=TComponentHelper.get_ComponentCount(TComponentHelper.get_Owner(this)) - 1; I++) {
                    if (TComponentHelper.get_Components(TComponentHelper.get_Owner(this), I) is TRtGraph2D) {
                        TRtGraph2D Gr = (TRtGraph2D)TComponentHelper.get_Components(TComponentHelper.get_Owner(this), I); 
                        Graph = (global::RtGraph2D.TRtGraph2D)TComponentHelper.get_Components(TComponentHelper.get_Owner(Gr), I);
                    }
                }
            }
        }
        /// <summary>
        /// The setter goes through SetGraph, so assigning the current graph does not refresh the
        /// controls.
        /// </summary>
        [global::System.ComponentModel.Browsable(true)]
        public global::RtGraph2D.TRtGraph2D Graph {
            get {
                global::RtGraph2D.TRtGraph2D result = FGraph;
                return result;
            }
            set {
                SetGraph(value);
            }
        }
        /// <summary>
        /// Shows or hides the zoom, scroll and panning group through SetZoomScrollPanningOptions.
        /// </summary>
        [global::System.ComponentModel.Browsable(true)]
        public bool ZoomScrollPanningOptions {
            get {
                bool result = FZoomScrollPanningOptions;
                return result;
            }
            set {
                SetZoomScrollPanningOptions(value);
            }
        }
        /// <summary>
        /// Forces the class constructor of RtGraphSettingsFrm.Units.RtGraphSettingsFrm to run
        /// before this type is first used.
        /// </summary>
        static TRtGraphSettingsFrame() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtGraphSettingsFrm.Units.RtGraphSettingsFrm).TypeHandle);
        }
    }
}
