/*
 * A settings frame that binds a pie-chart legend object to an editor's controls, so that each
 * control edit is written straight into the attached legend. Each change handler does its write
 * only while FCanSet is true. UpdateControls turns FCanSet off while it copies the legend into the
 * controls, so filling them does not write back. Some handlers also set other check boxes, and VCL
 * raises the click handler of a box whose Checked is assigned, so the border options (raised,
 * lowered, drop shadow, frame line, frame gradient) switch each other off in both the controls and
 * the legend. Attach a legend through Legend or SetLegend; every handler guarded by FCanSet
 * assumes one is attached.
 */
namespace RtPieLegendSettingsFrm {
    using System;
    using System.ComponentModel;
    using Borland.Delphi;
    using Borland.Delphi.System;
    using Borland.Delphi.Classes;
    using Borland.Vcl;
    [Borland.Delphi.TUnitName("RtPieLegendSettingsFrm")]
    public partial class TRtPieLegendSettingsFrame : Borland.Vcl.TFrame {
        /// <summary>
        /// These controls are filled by UpdateControls and edited by the handlers below, each of
        /// which mirrors one of them into a matching legend property.
        /// </summary>
        public Borland.Vcl.TPanel TopPanel;
        public Borland.Vcl.TLabel LabFromLab;
        public Borland.Vcl.TLabel LabFormatLab;
        public Borland.Vcl.TCheckBox LegendVisibleCheck;
        public Borland.Vcl.TBitBtn FontBtn;
        public RtColorPicker.TRtColorPickCombo FontColorPick;
        public Borland.Vcl.TComboBox LabFromCombo;
        public Borland.Vcl.TEdit LabFormatEdit;
        public Borland.Vcl.TGroupBox BorderGroup;
        public Borland.Vcl.TCheckBox BorderLineCheck;
        public RtDashStylesCombo.TRtDashStylesCombo BorderDashStyles;
        public RtFloatEdit.TRtNumericUpDn BorderLineWidthUpDown;
        public RtColorPicker.TRtColorPickCombo BorderLineColorPick;
        public Borland.Vcl.TCheckBox DropShadowCheck;
        public Borland.Vcl.TCheckBox RaisedCheck;
        public Borland.Vcl.TCheckBox LoweredCheck;
        public Borland.Vcl.TCheckBox FrameGradientCheck;
        public Borland.Vcl.TGroupBox BackgroundGroup;
        public Borland.Vcl.TLabel LabBackgroundLab;
        public RtColorPicker.TRtColorPickCombo BackColorPick;
        public Borland.Vcl.TCheckBox GradientCheck;
        public Borland.Vcl.TGroupBox TitleGroup;
        public Borland.Vcl.TLabel TopDistLab;
        public Borland.Vcl.TLabel BottomDistLab;
        public Borland.Vcl.TCheckBox TitleVisibleCheck;
        public RtFloatEdit.TRtNumericUpDn TopDistUpDown;
        public RtFloatEdit.TRtNumericUpDn BottomDistUpDown;
        public RtCaptionEdit.TRtCaptionEdit TitleEdit;
        public Borland.Vcl.TBitBtn TitleFontBtn;
        public RtColorPicker.TRtColorPickCombo TitleColorPick;
        public Borland.Vcl.TRadioButton TitleLeftRadio;
        public Borland.Vcl.TRadioButton TitleCenterRadio;
        public Borland.Vcl.TRadioButton TitleRightRadio;
        public Borland.Vcl.TGroupBox LayoutGroup;
        public Borland.Vcl.TLabel PositonLab;
        public Borland.Vcl.TLabel OrderLab;
        public Borland.Vcl.TLabel ColumnsLab;
        public Borland.Vcl.TLabel RowsLab;
        public Borland.Vcl.TComboBox PositionCombo;
        public Borland.Vcl.TRadioButton ByColumnRadio;
        public Borland.Vcl.TRadioButton ByRowRadio;
        public RtFloatEdit.TRtNumericUpDn ColumnsUpDown;
        public RtFloatEdit.TRtNumericUpDn RowsUpDown;
        public Borland.Vcl.TGroupBox DistancesGroup;
        public Borland.Vcl.TImage Image1;
        public RtFloatEdit.TRtNumericUpDn CornerRoundingUpDown;
        public RtFloatEdit.TRtNumericUpDn ToBorderUpDown;
        public RtFloatEdit.TRtNumericUpDn ItemCaptionUpDown;
        public RtFloatEdit.TRtNumericUpDn BetweenColumnsUpDown;
        public RtFloatEdit.TRtNumericUpDn ItemHeightUpDown;
        public RtFloatEdit.TRtNumericUpDn ItemWidthUpDown;
        public RtFloatEdit.TRtNumericUpDn BetweenLinesUpDown;
        public RtFloatEdit.TRtNumericUpDn ToPieUpDn;
        public RtGradientFrm.TRtGradientFrame FrameGradientFrame;
        public RtGradientFrm.TRtGradientFrame BackGradientFrame;
        /// <summary>
        /// This flag gates every write from a control into the legend. It is false while no legend
        /// is attached and during any programmatic refresh of the controls.
        /// </summary>
        internal bool FCanSet;
        /// <summary>
        /// This is the legend being edited. The guarded handlers and UpdateEnabled dereference it
        /// without a null check, so they rely on FCanSet being false whenever it is null.
        /// </summary>
        internal RtPieLegend.TRtPieLegend FLegend;
        /// <summary>
        /// Both font buttons share this one dialog; each seeds it with the font it is about to
        /// edit.
        /// </summary>
        public RtFontDialog.TRtFontDialog FontDialog;
        /// <summary>
        /// This undo stack is handed to both gradient frames in UpdateControls.
        /// </summary>
        public RtUndoStack.TRtUndoStack FundoStack;
        public void LegendVisibleCheckClick(System.Object Sender) {
            if (FCanSet) {
                FLegend.Visible = LegendVisibleCheck.Checked;
            }
        }
        
        public void LabFromComboSelect(System.Object Sender) {
            if (FCanSet) {
                // The combo's item order must match the enum order, because ItemIndex is cast
                // straight to the enum. Under C#'s default unchecked cast, an ItemIndex of -1 (no
                // selection) becomes 255.
                FLegend.LabelsFrom = ((RtBars.TRtLabelStyle)(byte)(LabFromCombo.ItemIndex));
            }
        }
        
        public void LabFormatEditDblClick(System.Object Sender) {
            if (FCanSet) {
                // Label format text reaches the legend only here, on double click, or on Enter
                // through SomeEditRetKeyPressed.
                FLegend.LabelFormat = LabFormatEdit.Text;
            }
        }
        
        /// <summary>
        /// This handler is not guarded by FCanSet. When the dialog is cancelled, neither the legend
        /// nor the controls change.
        /// </summary>
        public void FontBtnClick(System.Object Sender) {
            FontDialog.Font = FLegend.Font;
            if (FontDialog.Execute()) {
                // FCanSet is turned off so that syncing the colour picker does not fire
                // FontColorPickChanged, which would overwrite ForeColor with the same colour.
                FCanSet = false;
                FLegend.Font = FontDialog.Font;
                FontColorPick.ActiveColor = FLegend.Font.FillColor;
                FCanSet = true;
            }
        }
        
        public void FontColorPickChanged(System.Object Sender) {
            if (FCanSet) {
                FLegend.ForeColor = FontColorPick.ActiveColor;
            }
        }
        
        public void DropShadowCheckClick(System.Object Sender) {
            if (FCanSet) {
                FLegend.DropShadow = DropShadowCheck.Checked;
                // Turning the shadow on while Lowered is on and Raised is off clears Lowered. That
                // raises LoweredCheckClick, which writes BorderLowered = false. With Raised also
                // on, Lowered is kept.
                if ((DropShadowCheck.Checked && (LoweredCheck.Checked && !RaisedCheck.Checked))) {
                    LoweredCheck.Checked = false;
                }
            }
        }
        
        public void RaisedCheckClick(System.Object Sender) {
            if (FCanSet) {
                FLegend.BorderRaised = RaisedCheck.Checked;
                // A raised border excludes the frame line and the frame gradient. Clearing those
                // boxes fires their own handlers while FCanSet is on, so the legend's frame is
                // hidden and its gradient switched off as well.
                if (RaisedCheck.Checked) {
                    FrameGradientCheck.Checked = false;
                    BorderLineCheck.Checked = false;
                }
                else if ((DropShadowCheck.Checked && LoweredCheck.Checked)) {
                    LoweredCheck.Checked = false;
                }
            }
        }
        
        public void LoweredCheckClick(System.Object Sender) {
            if (FCanSet) {
                FLegend.BorderLowered = LoweredCheck.Checked;
                // A lowered border clears the frame line. It clears the drop shadow only when
                // Raised is off; with Raised on, all three can stay checked.
                if (LoweredCheck.Checked) {
                    BorderLineCheck.Checked = false;
                    if (!RaisedCheck.Checked) {
                        DropShadowCheck.Checked = false;
                    }
                }
            }
        }
        
        public void BorderLineCheckClick(System.Object Sender) {
            if (FCanSet) {
                FLegend.Frame.Visible = BorderLineCheck.Checked;
                // The value tested is the legend's Frame.Visible just written, so turning the line
                // on clears both bevel boxes through their own handlers.
                if (FLegend.Frame.Visible) {
                    RaisedCheck.Checked = false;
                    LoweredCheck.Checked = false;
                }
            }
        }
        
        public void BorderDashStylesValueChanged(System.Object Sender) {
            if (FCanSet) {
                FLegend.Frame.DashStyle = BorderDashStyles.DashStyle;
            }
        }
        
        public void BorderLineWidthUpDownValueChanged(System.Object Sender) {
            if (FCanSet) {
                FLegend.Frame.Width = ((float)(BorderLineWidthUpDown.Value));
                // The dash-style combo is redrawn at the width the legend now holds, so its
                // samples match the frame.
                BorderDashStyles.LineWidth = FLegend.Frame.Width;
            }
        }
        
        public void BorderLineColorPickChanged(System.Object Sender) {
            if (FCanSet) {
                FLegend.Frame.Color = BorderLineColorPick.ActiveColor;
                // The combo's sample colour is recomputed first. Clearing the gradient box then
                // fires FrameGradientCheckClick, which hides the gradient, shrinks the group and
                // recomputes the colour again from the solid frame colour.
                DoBorderStylesInvalidate(this);
                FrameGradientCheck.Checked = false;
            }
        }
        
        public void FrameGradientCheckClick(System.Object Sender) {
            if (FCanSet) {
                FLegend.Frame.Gradient.Visible = FrameGradientCheck.Checked;
                // The border group's layout must follow the checkbox, so it is resized before the
                // combo repaints.
                SetBorderWin();
                DoBorderStylesInvalidate(this);
            }
        }
        
        public void BackColorPickChanged(System.Object Sender) {
            if (FCanSet) {
                FLegend.BackColor = BackColorPick.ActiveColor;
                // Choosing a solid back colour switches the background gradient off. The cleared
                // box fires GradientCheckClick, which also collapses the gradient panel.
                GradientCheck.Checked = false;
            }
        }
        
        public void GradientCheckClick(System.Object Sender) {
            if (FCanSet) {
                FLegend.BackgroundGradient.Visible = GradientCheck.Checked;
                SetGradientWin();
            }
        }
        
        public void TitleVisibleCheckClick(System.Object Sender) {
            if (FCanSet) {
                FLegend.CaptionVisible = TitleVisibleCheck.Checked;
            }
        }
        
        public void TopDistUpDownValueChanged(System.Object Sender) {
            if (FCanSet) {
                FLegend.CaptionDistanceBefore = ((float)(TopDistUpDown.Value));
            }
        }
        
        public void BottomDistUpDownValueChanged(System.Object Sender) {
            if (FCanSet) {
                FLegend.CaptionDistanceAfter = ((float)(BottomDistUpDown.Value));
            }
        }
        
        public void TitleEditDblClick(System.Object Sender) {
            if (FCanSet) {
                // As with LabFormatEdit, the title text is committed only on double click or
                // Enter.
                FLegend.Caption = TitleEdit.Caption;
            }
        }
        
        /// <summary>
        /// The title font dialog works like FontBtnClick, but it also restyles TitleEdit so the
        /// title is previewed in its own font on a contrasting background.
        /// </summary>
        public void TitleFontBtnClick(System.Object Sender) {
            FontDialog.Font = FLegend.CaptionFont;
            if (FontDialog.Execute()) {
                FCanSet = false;
                FLegend.CaptionFont = FontDialog.Font;
                TitleEdit.Font = FontDialog.Font;
                // The edit's background is a contrast of the new font's fill colour, so light text
                // gets a dark field and dark text a light one.
                TitleEdit.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGroundARGB(FontDialog.Font.FillColor));
                // Syncing the picker with FCanSet off keeps TitleColorPickChanged from firing and
                // rewriting CaptionColor.
                TitleColorPick.ActiveColor = FLegend.CaptionColor;
                FCanSet = true;
            }
        }
        
        public void TitleColorPickChanged(System.Object Sender) {
            if (FCanSet) {
                FLegend.CaptionColor = TitleColorPick.ActiveColor;
                // The title edit previews the caption colour as its text, with a background that
                // contrasts with that colour.
                TitleEdit.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGroundARGB(FLegend.CaptionColor));
                TitleEdit.Font.Color = RtGDI.Units.RtGDI.ARGBToTColor(FLegend.CaptionColor);
            }
        }
        
        public void TitleLeftRadioClick(System.Object Sender) {
            if (FCanSet) {
                // The handler reads whichever of the three radios is checked, so one handler can
                // serve all three. If none is checked, the alignment is left as it was.
                if (TitleLeftRadio.Checked) {
                    FLegend.CaptionAlignment = TAlignment.taLeftJustify;
                }
                else if (TitleCenterRadio.Checked) {
                    FLegend.CaptionAlignment = TAlignment.taCenter;
                }
                else if (TitleRightRadio.Checked) {
                    FLegend.CaptionAlignment = TAlignment.taRightJustify;
                }
                TitleEdit.Alignment = FLegend.CaptionAlignment;
            }
        }
        
        public void PositionComboSelect(System.Object Sender) {
            if (FCanSet) {
                // The combo index maps straight to the position enum. ItemsOrder is read back
                // afterwards, because the radios are refreshed from whatever order the legend
                // holds once the new position is set.
                FLegend.Position = ((RtPieLegend.TRtPieLegendPosition)(byte)(PositionCombo.ItemIndex));
                // The radios are set with FCanSet off so that ByColumnRadioClick does not write
                // the order back.
                FCanSet = false;
                ByColumnRadio.Checked = (FLegend.ItemsOrder == RtLegend.TRtItemsOrder.ByColumn);
                ByRowRadio.Checked = (FLegend.ItemsOrder == RtLegend.TRtItemsOrder.ByRow);
                FCanSet = true;
                UpdateEnabled();
            }
        }
        
        public void ByColumnRadioClick(System.Object Sender) {
            if (FCanSet) {
                // Either radio can route here. Any state other than ByColumn checked is taken as
                // ByRow.
                if (ByColumnRadio.Checked) {
                    FLegend.ItemsOrder = RtLegend.TRtItemsOrder.ByColumn;
                }
                else {
                    FLegend.ItemsOrder = RtLegend.TRtItemsOrder.ByRow;
                }
                UpdateEnabled();
            }
        }
        
        public void ColumnsUpDownValueChanged(System.Object Sender) {
            if (FCanSet) {
                // Math.Round uses banker's rounding, so a value of 2.5 gives 2 and 3.5 gives 4.
                // The same rounding applies to every distance handler below.
                FLegend.Columns = ((int)(Math.Round(ColumnsUpDown.Value)));
            }
        }
        
        public void RowsUpDownValueChanged(System.Object Sender) {
            if (FCanSet) {
                FLegend.Rows = ((int)(Math.Round(RowsUpDown.Value)));
            }
        }
        
        public void CornerRoundingUpDownValueChanged(System.Object Sender) {
            if (FCanSet) {
                // The value is read from Sender, not from the control field. The legend's stored
                // value is then pushed back into the control with FCanSet off, so the control
                // shows what the legend kept (for example 4.6 shows as 5) without firing this
                // handler again.
                FLegend.CornerRounding = ((float)(Math.Round(((RtFloatEdit.TRtNumericUpDn)(Sender)).Value)));
                FCanSet = false;
                CornerRoundingUpDown.Value = FLegend.CornerRounding;
                FCanSet = true;
            }
        }
        
        public void ToBorderUpDownValueChanged(System.Object Sender) {
            if (FCanSet) {
                // Each distance or size control below writes one rounded legend property with no
                // cross-effects.
                FLegend.DistanceToBorder = ((float)(Math.Round(ToBorderUpDown.Value)));
            }
        }
        
        public void ItemCaptionUpDownValueChanged(System.Object Sender) {
            if (FCanSet) {
                FLegend.DistanceItemCaption = ((float)(Math.Round(ItemCaptionUpDown.Value)));
            }
        }
        
        public void BetweenColumnsUpDownValueChanged(System.Object Sender) {
            if (FCanSet) {
                FLegend.DistanceBetweenColumns = ((float)(Math.Round(BetweenColumnsUpDown.Value)));
            }
        }
        
        public void ItemHeightUpDownValueChanged(System.Object Sender) {
            if (FCanSet) {
                FLegend.ItemHeight = ((float)(Math.Round(ItemHeightUpDown.Value)));
            }
        }
        
        public void ItemWidthUpDownValueChanged(System.Object Sender) {
            if (FCanSet) {
                FLegend.ItemWidth = ((float)(Math.Round(ItemWidthUpDown.Value)));
            }
        }
        
        public void BetweenLinesUpDownValueChanged(System.Object Sender) {
            if (FCanSet) {
                FLegend.DistanceBetweenLines = ((float)(Math.Round(BetweenLinesUpDown.Value)));
            }
        }
        
        public void ToPieUpDnValueChanged(System.Object Sender) {
            if (FCanSet) {
                FLegend.DistanceToPie = ((float)(Math.Round(ToPieUpDn.Value)));
            }
        }
        
        public void SomeEditRetKeyPressed(System.Object Sender, ref char Key) {
            // Key 13 is Enter. Pressing it calls the edit's double-click handler, which is where
            // text edits are committed. Sender is cast to TEdit, so this handler fits only
            // TEdit-derived controls that have an OnDblClick assigned.
            if ((((int)(Key)) == 13)) {
                ((Borland.Vcl.TEdit)(Sender)).OnDblClick(Sender);
            }
        }
        
        internal void SetLegend(RtPieLegend.TRtPieLegend Value) {
            // Assigning the same legend again does not refresh the controls; call UpdateControls
            // for that.
            if (!ReferenceEquals(FLegend, Value)) {
                FLegend = Value;
                UpdateControls();
            }
        }
        
        /// <summary>
        /// Only the count that governs the current order is editable. ByColumn enables the Columns
        /// label and up-down, and ByRow enables the Rows pair. Called outside UpdateControls, it
        /// needs a legend attached.
        /// </summary>
        internal void UpdateEnabled() {
            RtPieLegend.TRtPieLegend leg = FLegend;
            ColumnsLab.Enabled = (leg.ItemsOrder == RtLegend.TRtItemsOrder.ByColumn);
            ColumnsUpDown.Enabled = (leg.ItemsOrder == RtLegend.TRtItemsOrder.ByColumn);
            RowsLab.Enabled = (leg.ItemsOrder == RtLegend.TRtItemsOrder.ByRow);
            RowsUpDown.Enabled = (leg.ItemsOrder == RtLegend.TRtItemsOrder.ByRow);
        }
        
        /// <summary>
        /// The signature matches an event handler so this method can also be wired to the frame
        /// gradient's OnChanged. The sample colour is a contrast of the gradient's first colour
        /// when the gradient is visible, otherwise of the solid frame colour.
        /// </summary>
        internal void DoBorderStylesInvalidate(System.Object Sender) {
            int DashColor;
            if (FLegend.Frame.Gradient.Visible) {
                DashColor = FLegend.Frame.Gradient.FirstColor;
            }
            else {
                DashColor = FLegend.Frame.Color;
            }
            BorderDashStyles.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGroundARGB(DashColor));
            BorderDashStyles.Invalidate();
        }
        
        internal void SetBorderWin() {
            FrameGradientFrame.Visible = FrameGradientCheck.Checked;
            if (FrameGradientCheck.Checked) {
                // The group is heightened to 221 to show the embedded gradient frame and collapses
                // back to 75 when that frame is hidden.
                BorderGroup.Height = 221;
            }
            else {
                BorderGroup.Height = 75;
            }
        }
        
        internal void SetGradientWin() {
            BackGradientFrame.Visible = GradientCheck.Checked;
            if (GradientCheck.Checked) {
                // The background group works the same way as the border group: 200 high with the
                // gradient frame shown, 52 without it.
                BackgroundGroup.Height = 200;
            }
            else {
                BackgroundGroup.Height = 52;
            }
        }
        
        /// <summary>
        /// All controls are filled with FCanSet off, so no change event writes to the legend and
        /// the border checkbox rules don't cascade. With no legend, the controls are left as they
        /// are and the flag stays off.
        /// </summary>
        public void UpdateControls() {
            FCanSet = false;
            if (!(FLegend == null)) {
                RtPieLegend.TRtPieLegend leg = FLegend;
                LegendVisibleCheck.Checked = leg.Visible;
                // Each combo index is the enum value cast through byte, mirroring the casts in the
                // select handlers.
                LabFromCombo.ItemIndex = ((int)(byte)(leg.LabelsFrom));
                LabFormatEdit.Text = FLegend.LabelFormat;
                TitleVisibleCheck.Checked = leg.CaptionVisible;
                TopDistUpDown.Value = leg.CaptionDistanceBefore;
                BottomDistUpDown.Value = leg.CaptionDistanceAfter;
                TitleEdit.Font = leg.CaptionFont;
                TitleEdit.Font.Color = RtGDI.Units.RtGDI.ARGBToTColor(leg.CaptionColor);
                TitleColorPick.ActiveColor = leg.CaptionColor;
                // The contrast background is taken from the font colour just set from
                // CaptionColor, matching the preview in TitleColorPickChanged.
                TitleEdit.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGround(TitleEdit.Font.Color));
                TitleEdit.Caption = leg.Caption;
                TitleColorPick.ActiveColor = leg.CaptionColor;
                TitleLeftRadio.Checked = (leg.CaptionAlignment == TAlignment.taLeftJustify);
                TitleCenterRadio.Checked = (leg.CaptionAlignment == TAlignment.taCenter);
                TitleRightRadio.Checked = (leg.CaptionAlignment == TAlignment.taRightJustify);
                TitleEdit.Alignment = leg.CaptionAlignment;
                // The bevel and gradient boxes are filled later, after all the other values are
                // set. With FCanSet off, none of these assignments triggers the exclusion rules,
                // so the legend's own combination is shown as it stands.
                BorderLineCheck.Checked = leg.Frame.Visible;
                BorderDashStyles.DashStyle = leg.Frame.DashStyle;
                BorderDashStyles.LineWidth = leg.Frame.Width;
                BorderDashStyles.LineColor = leg.Frame.Color;
                // The dash combo is also given the frame object itself, alongside the separate
                // style, width and colour assignments above.
                BorderDashStyles.UseLineSettings = leg.Frame;
                BorderLineWidthUpDown.Value = leg.Frame.Width;
                BorderLineColorPick.ActiveColor = leg.Frame.Color;
                FontColorPick.ActiveColor = leg.ForeColor;
                BackColorPick.ActiveColor = leg.BackColor;
                PositionCombo.ItemIndex = ((int)(byte)(leg.Position));
                ByColumnRadio.Checked = (leg.ItemsOrder == RtLegend.TRtItemsOrder.ByColumn);
                ByRowRadio.Checked = (leg.ItemsOrder == RtLegend.TRtItemsOrder.ByRow);
                ColumnsUpDown.Value = leg.Columns;
                RowsUpDown.Value = leg.Rows;
                // The enabled state is refreshed here because the order radios were just set from
                // the legend.
                UpdateEnabled();
                CornerRoundingUpDown.Value = leg.CornerRounding;
                ToBorderUpDown.Value = leg.DistanceToBorder;
                ItemCaptionUpDown.Value = leg.DistanceItemCaption;
                BetweenColumnsUpDown.Value = leg.DistanceBetweenColumns;
                ItemHeightUpDown.Value = leg.ItemHeight;
                ItemWidthUpDown.Value = leg.ItemWidth;
                BetweenLinesUpDown.Value = leg.DistanceBetweenLines;
                ToPieUpDn.Value = leg.DistanceToPie;
                DropShadowCheck.Checked = leg.DropShadow;
                RaisedCheck.Checked = leg.BorderRaised;
                LoweredCheck.Checked = leg.BorderLowered;
                FrameGradientCheck.Checked = leg.Frame.Gradient.Visible;
                // Both gradient frames get the shared undo stack and the legend's own gradient
                // objects, so their edits go straight into the legend.
                FrameGradientFrame.FUndoStack = FundoStack;
                FrameGradientFrame.Gradient = leg.Frame.Gradient;
                // Wiring OnChanged makes each edit in the frame gradient editor recompute the dash
                // combo's sample colour.
                FrameGradientFrame.set_OnChanged(DoBorderStylesInvalidate);
                DoBorderStylesInvalidate(this);
                GradientCheck.Checked = leg.BackgroundGradient.Visible;
                BackGradientFrame.FUndoStack = FundoStack;
                BackGradientFrame.Gradient = leg.BackgroundGradient;
                // Resizing runs last, after both gradient check boxes hold the legend's values.
                SetBorderWin();
                SetGradientWin();
            }
            FCanSet = !(FLegend == null);
        }
        
        /// <summary>
        /// CanSet is read-only and hidden from the property browser; it reports FCanSet.
        /// </summary>
        [Browsable(false)]
        public bool CanSet {
            get {
                return FCanSet;
            }
        }
        
        /// <summary>
        /// Outside design time, or with no owner, no legend is picked automatically, and one must
        /// be assigned through Legend.
        /// </summary>
        public TRtPieLegendSettingsFrame(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
            // Legends are searched only at design time and when there is an owner.
            // With several legends, each assignment replaces the last, so the last one found
            // stays.
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 && AOwner != null) {
                int I;
                for (I = 0; (I <= (TComponentHelper.get_ComponentCount(TComponentHelper.get_Owner(this)) - 1)); I++) {
                    if (TComponentHelper.get_Components(TComponentHelper.get_Owner(this), I) is RtPieLegend.TRtPieLegend) {
                        RtPieLegend.TRtPieLegend L = ((RtPieLegend.TRtPieLegend)(TComponentHelper.get_Components(TComponentHelper.get_Owner(this), I)));
                        this.Legend = ((RtPieLegend.TRtPieLegend)(TComponentHelper.get_Components(TComponentHelper.get_Owner(L), I)));
                    }
                }
            }
        }
        
        /// <summary>
        /// Once streaming has finished, every scroll box, panel and group box the frame owns is set
        /// to draw with its parent's background. Every numeric up-down is resized to the colour
        /// picker's height so the rows line up.
        /// </summary>
        protected internal override void Loaded() {
            base.Loaded();
            int I;
            for (I = 0; (I <= (TComponentHelper.get_ComponentCount(this) - 1)); I++) {
                if (TComponentHelper.get_Components(this, I) is Borland.Vcl.TScrollBox) {
                    ((Borland.Vcl.TScrollBox)(TComponentHelper.get_Components(this, I))).ParentBackground = true;
                }
                if (TComponentHelper.get_Components(this, I) is Borland.Vcl.TPanel) {
                    ((Borland.Vcl.TPanel)(TComponentHelper.get_Components(this, I))).ParentBackground = true;
                }
                if (TComponentHelper.get_Components(this, I) is Borland.Vcl.TGroupBox) {
                    ((Borland.Vcl.TGroupBox)(TComponentHelper.get_Components(this, I))).ParentBackground = true;
                }
                if (TComponentHelper.get_Components(this, I) is RtFloatEdit.TRtNumericUpDn) {
                    ((RtFloatEdit.TRtNumericUpDn)(TComponentHelper.get_Components(this, I))).Height = TitleColorPick.Height;
                }
            }
        }
        
        [Browsable(true)]
        public RtPieLegend.TRtPieLegend Legend {
            get {
                return FLegend;
            }
            set {
                SetLegend(value);
            }
        }
        
        static TRtPieLegendSettingsFrame() {
            // This forces the static initializer of the companion unit class to run before this
            // frame type is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtPieLegendSettingsFrm.Units.RtPieLegendSettingsFrm).TypeHandle);
        }
    }
}
namespace RtPieLegendSettingsFrm.Units {
    using System;
    
    
    public class RtPieLegendSettingsFrm {
    }
}
