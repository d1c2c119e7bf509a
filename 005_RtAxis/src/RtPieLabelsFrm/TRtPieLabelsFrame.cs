/*
 * A VCL frame that edits the label, caption and callout settings of one pie chart. UpdateControls
 * copies the chart's values into the controls, and each event handler writes one control's value
 * back to the chart. The FCanSet flag links the two directions: handlers write only while it is
 * true, and it stays false while controls are filled or while no chart is attached. Assigning the
 * PieChart property goes through SetPieChart, which refreshes the controls. At design time the
 * constructor tries to attach a pie chart found among the owner's components.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi.Units;
using Borland.Delphi;
using Borland.Vcl.Units;
using Borland.Vcl;

namespace RtPieLabelsFrm
{
    [global::Borland.Delphi.TUnitNameAttribute("RtPieLabelsFrm")]
    public partial class TRtPieLabelsFrame : Borland.Vcl.TFrame
    {
        public Borland.Vcl.TGroupBox TextGroup;
        public Borland.Vcl.TLabel Label8;
        public Borland.Vcl.TLabel LabFromLab;
        public Borland.Vcl.TLabel LabFormatLab;
        public Borland.Vcl.TLabel LabSizeLab;
        public Borland.Vcl.TComboBox LabelPositionCombo;
        public Borland.Vcl.TComboBox LabFromCombo;
        public Borland.Vcl.TEdit LabFormatEdit;
        public RtFloatEdit.TRtNumericUpDn LabSizeUpDown;
        public RtColorPicker.TRtColorPickCombo LabelColorPick;
        public Borland.Vcl.TBitBtn FontButton;
        public Borland.Vcl.TGroupBox CaptionsGroup;
        public RtCaptionEdit.TRtCaptionEdit CaptionsEdit;
        public Borland.Vcl.TGroupBox CalloutGroup;
        /// <summary>gradient settings window</summary>
        public Borland.Vcl.TPanel CalloutGradientPanel;
        /// <summary>top settings window</summary>
        public Borland.Vcl.TPanel CalloutTopPanel;
        public Borland.Vcl.TLabel Label15;
        public Borland.Vcl.TLabel Label14;
        public Borland.Vcl.TLabel Label9;
        public Borland.Vcl.TLabel ArrowHeightLab;
        public Borland.Vcl.TLabel ArrowLengthLab;
        public Borland.Vcl.TLabel ArrowInnerLab;
        public Borland.Vcl.TLabel Label7;
        public Borland.Vcl.TLabel Label16;
        public RtFloatEdit.TRtNumericUpDn CalloutPieDistanceUpDn;
        public Borland.Vcl.TCheckBox CalloutFrameCheck;
        public RtFloatEdit.TRtNumericUpDn CalloutBorderWidthUpDn;
        public RtColorPicker.TRtColorPickCombo CalloutBorderColorPick;
        public RtFloatEdit.TRtNumericUpDn CalloutBorderSpaceUpDn;
        public Borland.Vcl.TComboBox ArrowVisbleModeCombo;
        /// <summary>line width</summary>
        public RtFloatEdit.TRtNumericUpDn ArrowLineWidthUpDown;
        public RtColorPicker.TRtColorPickCombo ArrowColorPick;
        public RtFloatEdit.TRtNumericUpDn ArrowHeightUpDown;
        public RtFloatEdit.TRtNumericUpDn ArrowPointLengthUpDown;
        public RtFloatEdit.TRtNumericUpDn ArrowInnerLengthUpDown;
        public Borland.Vcl.TCheckBox CalloutRaisedCheck;
        public Borland.Vcl.TCheckBox CalloutLoweredCheck;
        public Borland.Vcl.TCheckBox CalloutShadowCheck;
        public RtColorPicker.TRtColorPickCombo CalloutBackColorPick;
        public Borland.Vcl.TCheckBox CalloutGradientCheck;
        public RtFloatEdit.TRtNumericUpDn CalloutCornerUpDn;
        public RtGradientFrm.TRtGradientFrame CalloutGradientFrame;
        /// <summary>
        /// Gate for every write-back handler. UpdateControls clears it while filling controls and
        /// sets it only when a chart is attached, so handlers never run against a null FPieChart.
        /// </summary>
        internal bool FCanSet;
        public RtFontDialog.TRtFontDialog PieLabFontDialog;
        /// <summary>
        /// Chart being edited; set through SetPieChart so the controls are refreshed whenever it
        /// changes.
        /// </summary>
        internal RtPieDonut.TRtPieChart FPieChart;
        /// <summary>
        /// The combo's item order must match the TRtPieLabelPosition order, because ItemIndex is
        /// cast straight to the enum through byte.
        /// </summary>
        public void LabelPositionComboSelect(object Sender)
        {
            if (FCanSet)
            {
                FPieChart.LabelPosition = (RtPieDonut.TRtPieLabelPosition)(byte)(LabelPositionCombo.ItemIndex);
            }

        }

        /// <summary>
        /// ItemIndex maps directly to TRtLabelStyle, so the combo items must follow the enum order.
        /// </summary>
        public void LabFromComboSelect(object Sender)
        {
            if (FCanSet)
            {
                FPieChart.LabelFrom = (RtBars.TRtLabelStyle)(byte)(LabFromCombo.ItemIndex);
            }

        }

        /// <summary>
        /// The format is applied only on double click, or on Return through SomeEditReturnPressed,
        /// not on every keystroke.
        /// </summary>
        public void LabFormatEditDblClick(object Sender)
        {
            if (FCanSet)
            {
                FPieChart.LabelFormat = LabFormatEdit.Text;
            }

        }

        /// <summary>
        /// Shared key handler for edits: Return (char 13) invokes the sender's own OnDblClick, so
        /// it commits the same way a double click does. Sender must be a TEdit with OnDblClick
        /// assigned.
        /// </summary>
        public void SomeEditReturnPressed(object Sender, ref char Key)
        {
            if (Key == (char)(13))
            {
                ((TEdit)Sender).OnDblClick(Sender);
            }

        }

        public void FontButtonClick(object Sender)
        {
            // Seeds the dialog with the chart's current font so the user starts from the existing
            // settings.
            PieLabFontDialog.Font = FPieChart.Font;
            if (PieLabFontDialog.Execute())
            {
                // Cleared so that setting LabelColorPick and LabSizeUpDown below only refreshes
                // them and does not write the same values back to the chart.
                FCanSet = false;
                // CaptionsEdit takes the chosen face and colour, but its size is saved and
                // restored so the caption editor keeps its own readable size.
                int Save = CaptionsEdit.Font.Size;
                FPieChart.Font = PieLabFontDialog.Font;
                CaptionsEdit.Font = PieLabFontDialog.Font;
                CaptionsEdit.Font.Size = Save;
                // Background is a contrasting colour for the font's fill colour, so light text is
                // not shown on a light field.
                CaptionsEdit.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGroundARGB(PieLabFontDialog.Font.FillColor));
                LabelColorPick.ActiveColor = FPieChart.LabelColor;
                LabSizeUpDown.Value = (float)(FPieChart.LabelSize);
                FCanSet = true;
            }

        }

        public void LabelColorPickChanged(object Sender)
        {
            if (FCanSet)
            {
                FPieChart.LabelColor = LabelColorPick.ActiveColor;
                // CaptionsEdit text takes the chart's Font.Color after the label colour is set.
                // Its background is then recomputed to contrast with the new label colour.
                CaptionsEdit.Font.Color = FPieChart.Font.Color;
                CaptionsEdit.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGroundARGB(FPieChart.LabelColor));
            }

        }

        public void LabSizeUpDownValueChanged(object Sender)
        {
            if (FCanSet)
            {
                FPieChart.LabelSize = (float)(LabSizeUpDown.Value);
            }

        }

        /// <summary>
        /// Rebuilds the chart's caption list from the editor text, one caption per "\r"-separated
        /// line.
        /// </summary>
        public void CaptionsEditDblClick(object Sender)
        {
            if (FCanSet)
            {
                // The clear and all adds sit inside one undo group, so one undo restores the
                // previous caption list. StopGroup below closes the group.
                if (FPieChart.UndoStack != null)
                {
                    FPieChart.UndoStack.StartGroup(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sPieCaptions"));
                }

                FPieChart.Captions.Clear();
                int EndOfline = 0;
                string s = CaptionsEdit.Caption;
                // Positions are 1-based, as PosEx uses; PosEx returns 0 when no further "\r"
                // exists, which ends the loop.
                int position = 1;
                do
                {
                    // Trace for "A\rB": PosEx from 1 returns 2, so the piece at 1 with length 1 is
                    // added; position becomes 3. PosEx from 3 returns 0, so the remainder from 3
                    // is added and the loop stops. An empty caption still adds one entry.
                    EndOfline = Borland.Vcl.Units.StrUtils.PosEx("\r", CaptionsEdit.Caption, position);
                    if (EndOfline == 0)
                    {
                        // Last line: the full string length is passed as the count, larger than
                        // what remains after position.
                        FPieChart.Captions.Add(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(s, position, (s != null ? s.Length : 0)));
                    }
                    else
                    {
                        FPieChart.Captions.Add(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(s, position, EndOfline - position));
                    }

                    // Skips past the "\r" just found. When EndOfline is 0 this sets position to 1,
                    // but the loop exits first.
                    position = EndOfline + 1;
                }
                while (!(EndOfline == 0));
                if (FPieChart.UndoStack != null)
                {
                    FPieChart.UndoStack.StopGroup();
                }

            }

        }

        public void ArrowVisbleModeComboSelect(object Sender)
        {
            if (FCanSet)
            {
                // Combo items must follow the TRtCalloutArrowVisibleMode order, as ItemIndex is
                // cast directly.
                FPieChart.CalloutArrowVisibleMode = (RtPieDonut.TRtCalloutArrowVisibleMode)(byte)(ArrowVisbleModeCombo.ItemIndex);
            }

        }

        public void ArrowLineWidthUpDownValueChanged(object Sender)
        {
            if (FCanSet)
            {
                FPieChart.CalloutArrow.Width = (float)(ArrowLineWidthUpDown.Value);
            }

        }

        public void ArrowColorPickChanged(object Sender)
        {
            if (FCanSet)
            {
                FPieChart.CalloutArrow.Color = ArrowColorPick.ActiveColor;
            }

        }

        public void ArrowHeightUpDownValueChanged(object Sender)
        {
            if (FCanSet)
            {
                FPieChart.CalloutArrow.PointHeight = (float)(ArrowHeightUpDown.Value);
            }

        }

        public void ArrowPointLengthUpDownValueChanged(object Sender)
        {
            if (FCanSet)
            {
                FPieChart.CalloutArrow.PointLength = (float)(ArrowPointLengthUpDown.Value);
            }

        }

        public void ArrowInnerLengthUpDownValueChanged(object Sender)
        {
            if (FCanSet)
            {
                FPieChart.CalloutArrow.InnerLength = (float)(ArrowInnerLengthUpDown.Value);
            }

        }

        public void CalloutPieDistanceUpDnValueChanged(object Sender)
        {
            if (FCanSet)
            {
                FPieChart.CalloutDistanceToPie = (float)(CalloutPieDistanceUpDn.Value);
            }

        }

        /// <summary>
        /// The callout style boxes enforce these rules: Frame excludes both Raised and Lowered;
        /// Raised excludes Gradient; Lowered and Shadow are not both kept on unless Raised is also
        /// on. These handlers only change the other controls; the chart picks up those boxes'
        /// states through their own handlers.
        /// </summary>
        public void CalloutRaisedCheckClick(object Sender)
        {
            if (FCanSet)
            {
                FPieChart.CalloutRaised = CalloutRaisedCheck.Checked;
                if (CalloutRaisedCheck.Checked)
                {
                    CalloutGradientCheck.Checked = false;
                    CalloutFrameCheck.Checked = false;
                }
                else
                {
                    // Turning Raised off with Shadow and Lowered both on would leave the
                    // Lowered-with-Shadow combination without Raised, so Lowered is dropped.
                    if (CalloutShadowCheck.Checked && CalloutLoweredCheck.Checked)
                    {
                        CalloutLoweredCheck.Checked = false;
                    }

                }

            }

        }

        public void CalloutBorderSpaceUpDnValueChanged(object Sender)
        {
            if (FCanSet)
            {
                FPieChart.CalloutSpaceToBorder = (float)(CalloutBorderSpaceUpDn.Value);
            }

        }

        public void CalloutLoweredCheckClick(object Sender)
        {
            if (FCanSet)
            {
                FPieChart.CalloutLowered = CalloutLoweredCheck.Checked;
                if (CalloutLoweredCheck.Checked)
                {
                    CalloutFrameCheck.Checked = false;
                    // Lowered without Raised cannot keep Shadow, so Shadow is cleared. With Raised
                    // on, Shadow may stay.
                    if (!CalloutRaisedCheck.Checked)
                    {
                        CalloutShadowCheck.Checked = false;
                    }

                }

            }

        }

        public void CalloutCornerUpDnValueChanged(object Sender)
        {
            if (FCanSet)
            {
                FPieChart.CalloutRounding = (float)(CalloutCornerUpDn.Value);
            }

        }

        public void CalloutShadowCheckClick(object Sender)
        {
            if (FCanSet)
            {
                FPieChart.CalloutShadow = CalloutShadowCheck.Checked;
                // Mirror of the Lowered rule: when Shadow comes on while Lowered is on and Raised
                // is off, Lowered gives way.
                if (CalloutShadowCheck.Checked && CalloutLoweredCheck.Checked && !CalloutRaisedCheck.Checked)
                {
                    CalloutLoweredCheck.Checked = false;
                }

            }

        }

        public void CalloutFrameCheckClick(object Sender)
        {
            if (FCanSet)
            {
                FPieChart.CalloutFrame.Visible = CalloutFrameCheck.Checked;
                if (CalloutFrameCheck.Checked)
                {
                    CalloutRaisedCheck.Checked = false;
                    CalloutLoweredCheck.Checked = false;
                }

            }

        }

        public void CalloutBorderWidthUpDnValueChanged(object Sender)
        {
            if (FCanSet)
            {
                FPieChart.CalloutFrame.Width = (float)(CalloutBorderWidthUpDn.Value);
            }

        }

        public void CalloutBorderColorPickChanged(object Sender)
        {
            if (FCanSet)
            {
                FPieChart.CalloutFrame.Color = CalloutBorderColorPick.ActiveColor;
            }

        }

        public void CalloutBackColorPickChanged(object Sender)
        {
            if (FCanSet)
            {
                FPieChart.CalloutBackColor = CalloutBackColorPick.ActiveColor;
                // A solid back colour replaces the gradient, so the gradient box is unchecked.
                CalloutGradientCheck.Checked = false;
            }

        }

        public void CalloutGradientCheckClick(object Sender)
        {
            if (FCanSet)
            {
                FPieChart.CalloutGradient.Visible = CalloutGradientCheck.Checked;
                // Shows or hides the gradient settings and resizes the group to match.
                CalloutSetGradientWin();
            }

        }

        internal void SetPieChart(RtPieDonut.TRtPieChart Value)
        {
            // object.Equals also covers null on either side, so assigning the same chart, or null
            // again, does not refresh the controls.
            if (!object.Equals(FPieChart, Value))
            {
                FPieChart = Value;
                UpdateControls();
            }

        }

        /// <summary>
        /// Group height is the top panel height plus 20, plus the gradient panel height when the
        /// gradient is checked. For example, with a top panel of 120 and a gradient panel of 90,
        /// the height is 230 when checked and 140 when not.
        /// </summary>
        internal void CalloutSetGradientWin()
        {
            CalloutGradientPanel.Visible = CalloutGradientCheck.Checked;
            int Save = CalloutTopPanel.Height + 20;
            if (CalloutGradientCheck.Checked)
            {
                Save = Save + CalloutGradientPanel.Height;
            }

            CalloutGroup.Height = Save;
        }

        /// <summary>
        /// After the frame is streamed in, every numeric up-down owned by the frame is sized to the
        /// colour picker's height so rows line up.
        /// </summary>
        protected internal override void Loaded()
        {
            base.Loaded();
            int i = 0;
            int iTo = TComponentHelper.get_ComponentCount(this) - 1;
            {
                // For-loop form: iTo is raised to the count so the loop runs i = 0 .. count-1, and
                // it is skipped entirely when there are no components.
                if (iTo >= i)
                {
                    iTo++;
                    do
                    {
                        if (TComponentHelper.get_Components(this, i) is RtFloatEdit.TRtNumericUpDn)
                        {
                            (TComponentHelper.get_Components(this, i) as RtFloatEdit.TRtNumericUpDn).Height = LabelColorPick.Height;
                        }

                        i++;
                    }
                    while (!(i == iTo));
                }

            }

        }

        /// <summary>
        /// Copies every chart setting into the controls. Must run with FCanSet false, otherwise
        /// each control assignment could push a value back to the chart.
        /// </summary>
        public void UpdateControls()
        {
            int i = 0;
            string s = "";
            int Save = 0;
            FCanSet = false;
            if (FPieChart != null)
            {
                LabelPositionCombo.ItemIndex = (int)(byte)(FPieChart.LabelPosition);
                LabFromCombo.ItemIndex = (int)(byte)(FPieChart.LabelFrom);
                LabFormatEdit.Text = FPieChart.LabelFormat;
                // The label colour is read from Font.FillColor here, while FontButtonClick reads
                // LabelColor.
                LabelColorPick.ActiveColor = FPieChart.Font.FillColor;
                LabSizeUpDown.Value = (float)(FPieChart.LabelSize);
                if (FPieChart.Captions != null)
                {
                    int iTo = FPieChart.Captions.Count - 1;
                    i = 0;
                    if (iTo >= i)
                    {
                        iTo++;
                        do
                        {
                            // Each caption is followed by "\r", the separator CaptionsEditDblClick
                            // splits on. For ["A","B"] this builds "A\rB\r" (length 4).
                            s = s + FPieChart.Captions[i] + "\r";
                            i++;
                        }
                        while (!(i == iTo));
                    }

                }

                // The count passed is one less than the length, 3 in the example, which leaves the
                // trailing "\r" out of the editor text.
                CaptionsEdit.Caption = Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(s, 1, (s != null ? s.Length : 0) - 1);
                // The editor takes the chart font, but its own size is kept, as in
                // FontButtonClick.
                Save = CaptionsEdit.Font.Size;
                CaptionsEdit.Font = FPieChart.Font;
                CaptionsEdit.Font.Size = Save;
                CalloutPieDistanceUpDn.Value = (float)(FPieChart.CalloutDistanceToPie);
                ArrowVisbleModeCombo.ItemIndex = (int)(byte)(FPieChart.CalloutArrowVisibleMode);
                ArrowLineWidthUpDown.Value = (float)(FPieChart.CalloutArrow.Width);
                ArrowColorPick.ActiveColor = FPieChart.CalloutArrow.Color;
                ArrowHeightUpDown.Value = (float)(FPieChart.CalloutArrow.PointHeight);
                ArrowPointLengthUpDown.Value = (float)(FPieChart.CalloutArrow.PointLength);
                ArrowInnerLengthUpDown.Value = (float)(FPieChart.CalloutArrow.InnerLength);
                CalloutBorderSpaceUpDn.Value = (float)(FPieChart.CalloutSpaceToBorder);
                CalloutFrameCheck.Checked = FPieChart.CalloutFrame.Visible;
                CalloutBorderWidthUpDn.Value = (float)(FPieChart.CalloutFrame.Width);
                CalloutBorderColorPick.ActiveColor = FPieChart.CalloutFrame.Color;
                CalloutCornerUpDn.Value = (float)(FPieChart.CalloutRounding);
                CalloutRaisedCheck.Checked = FPieChart.CalloutRaised;
                CalloutLoweredCheck.Checked = FPieChart.CalloutLowered;
                CalloutBackColorPick.ActiveColor = FPieChart.CalloutBackColor;
                CalloutGradientCheck.Checked = FPieChart.CalloutGradient.Visible;
                // The gradient frame gets the undo stack before its Gradient, so edits made there
                // can be recorded on the same stack as the chart.
                CalloutGradientFrame.FUndoStack = FPieChart.UndoStack;
                CalloutGradientFrame.Gradient = FPieChart.CalloutGradient;
                // Runs after the gradient box is set, so the panel visibility and group height
                // match the chart's gradient state.
                CalloutSetGradientWin();
                CalloutShadowCheck.Checked = FPieChart.CalloutShadow;
            }

            // Left false when no chart is attached, so every handler is a no-op until a chart is
            // assigned.
            FCanSet = FPieChart != null;
        }

        /// <summary>
        /// At design time only, with an owner, scans the owner's components for a pie chart and
        /// assigns it through PieChart so the frame shows live values in the designer.
        /// </summary>
        public TRtPieLabelsFrame(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            int i = 0;
            if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
             && (AOwner != null))
            {
                int iTo = TComponentHelper.get_ComponentCount(TComponentHelper.get_Owner(this)) - 1;
                {
                    if (iTo >= i)
                    {
                        iTo++;
                        do
                        {
                            if (TComponentHelper.get_Components(TComponentHelper.get_Owner(this), i) is RtPieDonut.TRtPieChart)
                            {
                                RtPieDonut.TRtPieChart p = (RtPieDonut.TRtPieChart)(TComponentHelper.get_Components(TComponentHelper.get_Owner(this), i));
                                // The chart is read from the same index of p's owner, and
                                // assignment goes through the PieChart setter so SetPieChart
                                // refreshes the controls.
                                PieChart = (RtPieDonut.TRtPieChart)(TComponentHelper.get_Components(TComponentHelper.get_Owner(p), i));
                            }

                            i++;
                        }
                        while (!(i == iTo));
                    }

                }

            }

        }

        /// <summary>
        /// Browsable so the property appears in the designer's property list.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(true)]
        public RtPieDonut.TRtPieChart PieChart
        {
            get
            {
                RtPieDonut.TRtPieChart Result = FPieChart;
                return Result;
            }

            set
            {
                SetPieChart(value);
            }

        }

    }

} // RtPieLabelsFrm
