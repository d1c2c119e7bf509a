/*
 * Edits the display settings of one chart axis, or of every axis selected in an attached list box,
 * through a scrollable frame of VCL controls. SelectedAxis picks the axis whose values fill the
 * controls. UpdateControls copies that axis's properties into them with FCanSet cleared, so the
 * controls' change events do nothing while they are being filled. Each change handler then writes
 * its control's value either to every entry selected in RelatedAxesList, wrapped in one group on
 * the axis's undo stack, or to SelectedAxis alone when no list is attached. ExtendedAxisOptions
 * switches between a simple and a full layout, and SetMovingSlitEdits and SetScalingGroup restack
 * the group boxes whenever a panel's height changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Vcl;
using RtAxis;
using RtGraph2D;
using RtRichLabel;
using RtChart;
using RtFloatEdit;
using RtGDI;
using RtCaptionEdit;
using RtColorPicker;
using RtLocalize;

namespace RtAxisSettingsFrm
{
	[TUnitNameAttribute("RtAxisSettingsFrm")]
	public partial class TRtAxisSettingsFrame: Borland.Vcl.TFrame
	{
		/// <summary>
		/// Designer-placed controls. The handlers below read them and write their values to axes,
		/// and UpdateControls fills them from the selected axis.
		/// </summary>
		public Borland.Vcl.TPanel AxStartStopPanel;
		public Borland.Vcl.TLabel AxStopLab;
		public Borland.Vcl.TRadioButton AxTicksToCaptionRadio;
		public Borland.Vcl.TRadioButton AxTicksToDataRadio;
		public Borland.Vcl.TImage TopAxisImage;
		public Borland.Vcl.TLabel SlitWidthLab;
		public Borland.Vcl.TLabel SlitIncrLab;
		public Borland.Vcl.TComboBox AxEndRoundingCombo;
		public RtRichLabel.TRtRichLabel AxStartLab;
		public Borland.Vcl.TComboBox AxStartAutoCombo;
		public Borland.Vcl.TComboBox AxStopAutoCombo;
		public Borland.Vcl.TCheckBox AxVisibleCheck;
		public Borland.Vcl.TCheckBox AxTwistedCheck;
		public RtFloatEdit.TRtDoubleEdit AxStartEdit;
		public RtFloatEdit.TRtDoubleEdit AxStopEdit;
		public Borland.Vcl.TCheckBox AxAutrangeCheck;
		public RtFloatEdit.TRtDoubleEdit AxSlitWidthEdit;
		public RtFloatEdit.TRtDoubleEdit AxSlitIncrementEdit;
		public Borland.Vcl.TGroupBox AxCaptionGroup;
		public Borland.Vcl.TCheckBox AxCaptionVisibleCheck;
		public Borland.Vcl.TCheckBox AxCaptionHorizontalCheck;
		public RtCaptionEdit.TRtCaptionEdit AxCaptionEdit;
		public RtColorPicker.TRtColorPickCombo AxCaptionColorPick;
		public Borland.Vcl.TRadioButton AxCaptionLeftRadio;
		public Borland.Vcl.TRadioButton AxCaptionCenterRadio;
		public Borland.Vcl.TRadioButton AxCaptionRightRadio;
		public Borland.Vcl.TGroupBox AxScalingGroup;
		public Borland.Vcl.TPanel AxScalingPanel;
		public Borland.Vcl.TLabel AngleLab;
		public Borland.Vcl.TComboBox AxScalingCombo;
		public Borland.Vcl.TCheckBox AxShowNumbersCheck;
		public RtColorPicker.TRtColorPickCombo AxScalingNumbersColorPick;
		public RtCaptionEdit.TRtCaptionEdit AxRubrixEdit;
		public Borland.Vcl.TPanel AxTicksPanel;
		public Borland.Vcl.TLabel AxLineLab;
		public Borland.Vcl.TLabel AxMajTicksLab;
		public Borland.Vcl.TLabel AxMinTicksLab;
		public Borland.Vcl.TLabel Label47;
		public Borland.Vcl.TLabel AxColorLab;
		public Borland.Vcl.TLabel AxWidthLab;
		public Borland.Vcl.TLabel AxLengthLab;
		public Borland.Vcl.TBevel AutoPartBevel;
		public Borland.Vcl.TLabel AxPartLab;
		public Borland.Vcl.TBevel AxLenBevel;
		public Borland.Vcl.TLabel AxTicksDirectionLab;
		public Borland.Vcl.TLabel Label15;
		public Borland.Vcl.TCheckBox AxAutoPartCheck;
		public RtColorPicker.TRtColorPickCombo AxLineColorPick;
		public RtColorPicker.TRtColorPickCombo AxMajorTicksColorPick;
		public RtColorPicker.TRtColorPickCombo AxMinorTicksColorPick;
		public RtFloatEdit.TRtNumericUpDn AxMinorTicksWidthUpDown;
		public RtFloatEdit.TRtNumericUpDn AxMajorTicksWidthUpDown;
		public RtFloatEdit.TRtNumericUpDn AxLineWidthUpDown;
		public RtFloatEdit.TRtNumericUpDn AxMajorTicksLengthUpDown;
		public RtFloatEdit.TRtNumericUpDn AxMinorTicksLengthUpDown;
		public RtFloatEdit.TRtDoubleEdit AxMajorTicksPartEdit;
		public RtFloatEdit.TRtDoubleEdit AxMinorTicksPartEdit;
		public RtFloatEdit.TRtDoubleEdit AxNumbersPartEdit;
		public Borland.Vcl.TBitBtn AxCaptionFontButton;
		public Borland.Vcl.TBitBtn AxScalingFontButton;
		public RtFloatEdit.TRtNumericUpDn AxCaptionAngleEdit;
		public RtFloatEdit.TRtNumericUpDn LabelsDistanceEdit;
		public Borland.Vcl.TGroupBox ArrowPointGroup;
		public Borland.Vcl.TLabel ArrPointHeightLab;
		public Borland.Vcl.TLabel ArrPointLengthLab;
		public Borland.Vcl.TLabel ArrPointInnerLab;
		public RtFloatEdit.TRtNumericUpDn ArrPointHeightUpDown;
		public RtFloatEdit.TRtNumericUpDn ArrPointLengthUpDown;
		public RtFloatEdit.TRtNumericUpDn ArrPointInnerUpDown;
		public Borland.Vcl.TCheckBox ArrPointCheck;
		public Borland.Vcl.TGroupBox AxSlaveOptionsGroup;
		public Borland.Vcl.TLabel MasterAxisLab;
		public Borland.Vcl.TLabel SlaveOffsetLab;
		public Borland.Vcl.TLabel SlaveSlopeLab;
		public Borland.Vcl.TComboBox MasterAxisCombo;
		public RtFloatEdit.TRtDoubleEdit SlaveOffsetEdit;
		public RtFloatEdit.TRtDoubleEdit SlaveSlopeEdit;
		public Borland.Vcl.TGroupBox AxDistancesGroup;
		public Borland.Vcl.TImage LeftAxisImage;
		public Borland.Vcl.TImage BottomAxisImage;
		public Borland.Vcl.TImage RightAxisImage;
		public RtFloatEdit.TRtNumericUpDn AxDistanceAxisDataUpDown;
		public RtFloatEdit.TRtNumericUpDn AxDistanceNumbersAxisUpDown;
		public RtFloatEdit.TRtNumericUpDn AxDistanceExtraExponentUpDown;
		public RtFloatEdit.TRtNumericUpDn AxDistanceCaptionNumbersUpDown;
		public RtFloatEdit.TRtNumericUpDn AxDistanceToBorderUpDown;
		/// <summary>
		/// One font dialog shared by the caption font button and the numbers font button; each
		/// preloads it with the matching axis font before opening it.
		/// </summary>
		public RtFontDialog.TRtFontDialog AxFontDialog;

		/// <summary>
		/// Gate checked by almost every change handler. It is false while UpdateControls or a
		/// handler writes values into controls, so those writes are not sent back to the axes. It
		/// only becomes true at the end of UpdateControls when an axis is selected, so until then
		/// every guarded handler does nothing.
		/// </summary>
		internal bool FCanSet;
		/// <summary>Contains a list of all axes, which are related to the selected on ("this" Axis")</summary>
		internal Borland.Vcl.TCustomListBox FAxesList;
		/// <summary>this TRtAxisSettingsFrame adjusts the axis settings of this axis</summary>
		internal RtAxis.TRtAxis FSelectedAxis;
		/// <summary>
		/// The selected axis's parent when that parent is a TRtGraph2D, otherwise null. It is used
		/// to find the graph's primary X and Y axes, which cannot be hidden and never get slave
		/// options.
		/// </summary>
		internal RtGraph2D.TRtGraph2D FGraph;
		/// <summary>
		/// True for the full layout, with separate start and stop end-mode combos, end rounding and
		/// slave options. False for the simple layout, which has a single autorange check instead.
		/// </summary>
		internal bool FExtendedAxisOptions;
		/// <summary>Undo stack of SelectedAxis; null while no axis is selected</summary>
		public RtUndoStack.TRtUndoStack FundoStack;
		
		/// <summary>
		/// Shows or hides axes, and sets the pattern the handlers below share. With a related list,
		/// every entry selected in it gets the new value inside one undo group named by a localized
		/// string, so one undo reverts the change on all of them. Without a list, only
		/// FSelectedAxis changes and no group is opened. In list mode FSelectedAxis itself changes
		/// only if it is among the selected entries.
		/// </summary>
		public void AxVisibleCheckClick(Object Sender)
		{
			if (FCanSet)
			{
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisVisibe);
					}
					{
						// Delphi-style for loop: i runs from 0 to Count - 1. High is raised by one
						// so the do-while stops right after the last index. When the list is
						// empty, high is -1, the guard fails and the body never runs. With three
						// entries, i takes 0, 1 and 2, and the loop ends when i reaches 3.
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								// Only highlighted entries are written. Each entry's Objects slot
								// must hold a TRtAxis, or the cast below fails.
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.Visible = AxVisibleCheck.Checked;
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.Visible = AxVisibleCheck.Checked;
				}
			}
		}
		
		/// <summary>
		/// Applies the twisted flag from its check box to the selected list entries, or to the
		/// selected axis when no list is attached, using the same list and undo-group pattern as
		/// AxVisibleCheckClick.
		/// </summary>
		public void AxTwistedCheckClick(Object Sender)
		{
			if (FCanSet)
			{
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisTwisted);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.Twisted = AxTwistedCheck.Checked;
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FSelectedAxis.UndoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.Twisted = AxTwistedCheck.Checked;
				}
			}
		}
		
		/// <summary>
		/// Commits the typed start value. It runs on double-click and, through RetKeyPressed, when
		/// Enter is pressed in the edit.
		/// </summary>
		public void AxStartEditDblClick(Object Sender)
		{
			if (FCanSet)
			{
				// Nothing is written when the edit already equals FSelectedAxis.Start. The test
				// looks only at FSelectedAxis, so in list mode other selected axes with a
				// different start are then left as they are. The double comparison is exact, so
				// any difference at all counts as a change.
				if (AxStartEdit.Value != FSelectedAxis.Start)
				{
					if (FAxesList != null)
					{
						if (FundoStack != null)
						{
							FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisStart);
						}
						{
							int low = 0;
							int high = FAxesList.Items.Count - 1;
							int i = low;
							
							if (high >= i)
							{
								high ++ ;
								do 
								{
									if (FAxesList.get_Selected(i) == true)
									{
										RtAxis.TRtAxis axis;
										axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
										axis.Start = AxStartEdit.Value;
									}
									i ++ ;
								}
								while(!(i == high));
							}
						}
						if (FundoStack != null)
						{
							FundoStack.StopGroup();
						}
					}
					else
					{
						FSelectedAxis.Start = AxStartEdit.Value;
					}
				}
			}
		}
		
		/// <summary>
		/// Same commit path as AxStartEditDblClick, for the stop value, with the same change test
		/// against FSelectedAxis alone.
		/// </summary>
		public void AxStopEditDblClick(Object Sender)
		{
			if (FCanSet)
			{
				if (AxStopEdit.Value != FSelectedAxis.Stop)
				{
					if (FAxesList != null)
					{
						if (FundoStack != null)
						{
							FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisStop);
						}
						{
							int low = 0;
							int high = FAxesList.Items.Count - 1;
							int i = low;
							
							if (high >= i)
							{
								high ++ ;
								do 
								{
									if (FAxesList.get_Selected(i) == true)
									{
										RtAxis.TRtAxis axis;
										axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
										axis.Stop = AxStopEdit.Value;
									}
									i ++ ;
								}
								while(!(i == high));
							}
						}
						if (FundoStack != null)
						{
							FundoStack.StopGroup();
						}
					}
					else
					{
						FSelectedAxis.Stop = AxStopEdit.Value;
					}
				}
			}
		}
		
		/// <summary>
		/// Sets how the start of each target axis is chosen. The combo's ItemIndex is cast straight
		/// to TRtAxisEnd, so the combo items must be listed in the enum's ordinal order.
		/// </summary>
		public void AxStartAutoComboSelect(Object Sender)
		{
			if (FCanSet)
			{
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisStartEnd);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.StartEnd = (RtAxis.TRtAxisEnd)AxStartAutoCombo.ItemIndex;
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.StartEnd = (RtAxis.TRtAxisEnd)AxStartAutoCombo.ItemIndex;
				}
				// The start edit can be edited only when the start is not automatic and the axis
				// is not a slave. This reads FSelectedAxis after the write, so in list mode it
				// shows the new mode only if FSelectedAxis was among the selected entries.
				AxStartEdit.Enabled = (FSelectedAxis.StartEnd != RtAxis.TRtAxisEnd.AutoRange) && (!FSelectedAxis.IsSlaveAxis);
			}
		}
		
		/// <summary>
		/// Same as AxStartAutoComboSelect for the stop end, followed by a relayout, because the
		/// stop end decides the height of the start/stop panel.
		/// </summary>
		public void AxStopAutoComboSelect(Object Sender)
		{
			if (FCanSet)
			{
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisStopEnd);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.StopEnd = (RtAxis.TRtAxisEnd)AxStopAutoCombo.ItemIndex;
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.StopEnd = (RtAxis.TRtAxisEnd)AxStopAutoCombo.ItemIndex;
				}
				AxStopEdit.Enabled = (FSelectedAxis.StopEnd != RtAxis.TRtAxisEnd.AutoRange) && (!FSelectedAxis.IsSlaveAxis);
				// Must come after the write, because SetMovingSlitEdits reads
				// FSelectedAxis.StopEnd to size the panel.
				SetMovingSlitEdits();
			}
		}
		
		/// <summary>
		/// Resizes the start/stop panel for the current stop end and restacks every group box below
		/// it. It does nothing when there is no axis or when the frame is in the simple layout.
		/// </summary>
		internal void SetMovingSlitEdits()
		{
			if (FSelectedAxis != null)
			{
				if (FExtendedAxisOptions)
				{
					// The scroll position is saved before ScrollInView scrolls the panel into
					// view, and restored after the groups have moved, so the frame ends at the
					// same scroll offset it started from.
					int pos = VertScrollBar.Position;
					ScrollInView(AxStartStopPanel);
					// The panel is 92 pixels tall when the stop end is MovingSlit and 61
					// otherwise. Every later group shifts by that 31-pixel difference.
					if (FSelectedAxis.StopEnd == RtAxis.TRtAxisEnd.MovingSlit)
					{
						AxStartStopPanel.Height = 92;
					}
					else
					{
						AxStartStopPanel.Height = 61;
					}
					// Each group starts 5 pixels below the bottom of the one above it. Example:
					// with the panel at 92, the caption group starts at 97, and if the caption
					// group is 120 tall the scaling group starts at 97 + 120 + 5 = 222.
					AxCaptionGroup.Top = AxStartStopPanel.Height + 5;
					AxScalingGroup.Top = AxCaptionGroup.Top + AxCaptionGroup.Height + 5;
					ArrowPointGroup.Top = AxScalingGroup.Top + AxScalingGroup.Height + 5;
					AxDistancesGroup.Top = ArrowPointGroup.Top + ArrowPointGroup.Height + 5;
					AxSlaveOptionsGroup.Top = AxDistancesGroup.Top + AxDistancesGroup.Height + 5;
					VertScrollBar.Position = pos;
				}
			}
		}
		
		/// <summary>
		/// Sizes the scaling group for the current scaling mode and restacks the groups beneath it.
		/// The rubrics editor is shown only for Rubrics scaling with a non-null Rubrics list, and
		/// the scaling panel then grows from 63 to 147 pixels.
		/// </summary>
		internal void SetScalingGroup()
		{
			if ((FSelectedAxis != null) && (FSelectedAxis.Scaling == RtAxis.TRtAxisScaling.Rubrics) && (FSelectedAxis.Rubrics != null))
			{
				AxRubrixEdit.Visible = true;
				AxScalingPanel.Height = 147;
			}
			else
			{
				AxRubrixEdit.Visible = false;
				AxScalingPanel.Height = 63;
			}
			// Group height is the scaling panel plus the ticks panel plus 21 pixels. Example in
			// the extended layout: 63 + 182 + 21 = 266, or 147 + 182 + 21 = 350 with the rubrics
			// editor showing. The groups above the scaling group keep their place, so this can run
			// on its own without SetMovingSlitEdits.
			AxScalingGroup.Height = AxScalingPanel.Height + AxTicksPanel.Height + 21;
			ArrowPointGroup.Top = AxScalingGroup.Top + AxScalingGroup.Height + 5;
			AxDistancesGroup.Top = ArrowPointGroup.Top + ArrowPointGroup.Height + 5;
			AxSlaveOptionsGroup.Top = AxDistancesGroup.Top + AxDistancesGroup.Height + 5;
		}
		
		/// <summary>
		/// Simple-layout counterpart of the two end-mode combos. Checking it sets both the start
		/// and stop ends to AutoRange, and unchecking sets both to Fixed. The undo group is opened
		/// before the list test, so here it wraps the single-axis case as well.
		/// </summary>
		public void AxAutrangeCheckClick(Object Sender)
		{
			if (FCanSet)
			{
				RtAxis.TRtAxisEnd axisEnd;
				if (AxAutrangeCheck.Checked == true)
				{
					axisEnd = RtAxis.TRtAxisEnd.AutoRange;
				}
				else
				{
					axisEnd = RtAxis.TRtAxisEnd.Fixed;
				}
				if (FundoStack != null)
				{
					FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisAutoRange);
				}
				if (FAxesList != null)
				{
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									// Both ends change inside the same undo group, so one undo
									// restores both of them.
									axis.StartEnd = axisEnd;
									axis.StopEnd = axisEnd;
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
				}
				else
				{
					FSelectedAxis.StartEnd = axisEnd;
					FSelectedAxis.StopEnd = axisEnd;
				}
				if (FundoStack != null)
				{
					FundoStack.StopGroup();
				}
				// The start and stop edits become editable again only when their ends are no
				// longer automatic and the axis is not a slave. Both are read from FSelectedAxis
				// after the write.
				AxStartEdit.Enabled = (FSelectedAxis.StartEnd != RtAxis.TRtAxisEnd.AutoRange) && (!FSelectedAxis.IsSlaveAxis);
				AxStopEdit.Enabled = (FSelectedAxis.StopEnd != RtAxis.TRtAxisEnd.AutoRange) && (!FSelectedAxis.IsSlaveAxis);
			}
		}
		
		/// <summary>
		/// Commits the moving slit width when the edit's value differs from
		/// FSelectedAxis.MovingSlitWidth. The undo group is opened only in list mode and closed
		/// under the same condition.
		/// </summary>
		public void AxSlitWidthEditClick(Object Sender)
		{
			if (FCanSet)
			{
				if (AxSlitWidthEdit.Value != FSelectedAxis.MovingSlitWidth)
				{
					if (FAxesList != null)
					{
						if (FundoStack != null)
						{
							FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisMovingSlitWidth);
						}
						{
							int low = 0;
							int high = FAxesList.Items.Count - 1;
							int i = low;
							
							if (high >= i)
							{
								high ++ ;
								do 
								{
									if (FAxesList.get_Selected(i) == true)
									{
										RtAxis.TRtAxis axis;
										axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
										axis.MovingSlitWidth = AxSlitWidthEdit.Value;
									}
									i ++ ;
								}
								while(!(i == high));
							}
						}
					}
					else
					{
						FSelectedAxis.MovingSlitWidth = AxSlitWidthEdit.Value;
					}
					if ((FAxesList != null) && (FundoStack != null))
					{
						FundoStack.StopGroup();
					}
				}
			}
		}
		
		/// <summary>
		/// Commits the moving slit increment, with the same change test against FSelectedAxis and
		/// the same list and undo handling as the start edit.
		/// </summary>
		public void AxSlitIncrementEditDblClick(Object Sender)
		{
			if (FCanSet)
			{
				if (AxSlitIncrementEdit.Value != FSelectedAxis.MovingSlitIncrement)
				{
					if (FAxesList != null)
					{
						if (FundoStack != null)
						{
							FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisMovingSlitIncrement);
						}
						{
							int low = 0;
							int high = FAxesList.Items.Count - 1;
							int i = low;
							
							if (high >= i)
							{
								high ++ ;
								do 
								{
									if (FAxesList.get_Selected(i) == true)
									{
										RtAxis.TRtAxis axis;
										axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
										axis.MovingSlitIncrement = AxSlitIncrementEdit.Value;
									}
									i ++ ;
								}
								while(!(i == high));
							}
						}
						if (FundoStack != null)
						{
							FundoStack.StopGroup();
						}
					}
					else
					{
						FSelectedAxis.MovingSlitIncrement = AxSlitIncrementEdit.Value;
					}
				}
			}
		}
		
		/// <summary>
		/// Shows or hides the caption of every target axis, from its check box.
		/// </summary>
		public void AxCaptionVisibleCheckClick(Object Sender)
		{
			if (FCanSet)
			{
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisCaptionVisible);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.CaptionVisible = AxCaptionVisibleCheck.Checked;
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.CaptionVisible = AxCaptionVisibleCheck.Checked;
				}
			}
		}
		
		/// <summary>
		/// Writes the flag that draws a vertical axis's caption horizontally. UpdateControls
		/// disables this check on horizontal axes, where it always shows as checked.
		/// </summary>
		public void AxCaptionHorizontalCheckClick(Object Sender)
		{
			if (FCanSet)
			{
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisHorizontalCaptiononVerticalAxis);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.CaptionHorizontalOnVerticalAxis = AxCaptionHorizontalCheck.Checked;
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.CaptionHorizontalOnVerticalAxis = AxCaptionHorizontalCheck.Checked;
				}
			}
		}
		
		/// <summary>
		/// Shared KeyPress handler: Enter in an edit runs that edit's OnDblClick, which is where
		/// typed values are committed. Sender must be an edit whose OnDblClick is assigned.
		/// </summary>
		public void RetKeyPressed(Object Sender, ref char Key)
		{
			// Key is not reset, so after the commit has run the character is still passed on to
			// the control as usual.
			if (Key == '\r')
			{
				(Sender as Borland.Vcl.TCustomEdit).OnDblClick(Sender);
			}
		}
		
		/// <summary>
		/// Commits the caption text from the rich caption editor to every target axis. Unlike the
		/// numeric edits, it writes even when the text is unchanged.
		/// </summary>
		public void AxCaptionEditDblClick(Object Sender)
		{
			if (FCanSet)
			{
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisCaption);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.Caption = AxCaptionEdit.Caption;
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.Caption = AxCaptionEdit.Caption;
				}
			}
		}
		
		/// <summary>
		/// Opens the font dialog preloaded with the selected axis's caption font and, on OK,
		/// applies the chosen font to every target axis. It is not gated by FCanSet. Instead it
		/// clears FCanSet while it writes, so if setting the colour picker below raises its change
		/// event, AxCaptionColorPickChanged does nothing.
		/// </summary>
		public void AxCaptionFontButtonClick(Object Sender)
		{
			AxFontDialog.Font = FSelectedAxis.CaptionFont;
			if (AxFontDialog.Execute() == true)
			{
				FCanSet = false;
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisFont);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.CaptionFont = AxFontDialog.Font;
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.CaptionFont = AxFontDialog.Font;
				}
				// The caption editor previews the new font on a background that ContrastBackGround
				// derives from the font colour.
				AxCaptionEdit.Font = AxFontDialog.Font;
				AxCaptionEdit.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGround(AxFontDialog.Font.Color));
				// The picker is reloaded from FSelectedAxis.CaptionColor after the font is
				// applied, so it shows whatever caption colour the axis holds now.
				AxCaptionColorPick.ActiveColor = FSelectedAxis.CaptionColor;
				FCanSet = true;
			}
		}
		
		/// <summary>
		/// Applies the picked caption colour to every target axis, then recolours the caption
		/// editor's preview. The text takes the axis colour, and the background comes from
		/// ContrastBackGroundARGB of that colour. Both are read from FSelectedAxis after the write.
		/// </summary>
		public void AxCaptionColorPickChanged(Object Sender)
		{
			if (FCanSet)
			{
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisCaptionColor);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.CaptionColor = AxCaptionColorPick.ActiveColor;
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.CaptionColor = AxCaptionColorPick.ActiveColor;
				}
				AxCaptionEdit.Font.Color = RtGDI.Units.RtGDI.ARGBToTColor(FSelectedAxis.CaptionColor);
				AxCaptionEdit.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGroundARGB(FSelectedAxis.CaptionColor));
			}
		}
		
		/// <summary>
		/// Shared by the three alignment radios. Left is the default, so left is chosen when
		/// neither the centre nor the right radio is checked. The result goes to every target axis
		/// and to the caption editor's own alignment.
		/// </summary>
		public void CaptionAlignClicked(Object Sender)
		{
			if (FCanSet)
			{
				Borland.Vcl.TAlignment alignment = Borland.Vcl.TAlignment.taLeftJustify;
				if (AxCaptionCenterRadio.Checked == true)
				{
					alignment = Borland.Vcl.TAlignment.taCenter;
				}
				else if (AxCaptionRightRadio.Checked == true)
				{
					alignment = Borland.Vcl.TAlignment.taRightJustify;
				}
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisCaptionAlignment);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.CaptionAlignment = alignment;
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.CaptionAlignment = alignment;
				}
				AxCaptionEdit.Alignment = alignment;
			}
		}
		
		/// <summary>
		/// Sets the scaling mode. ItemIndex is cast to TRtAxisScaling, so the combo items must
		/// follow the enum's order.
		/// </summary>
		public void AxScalingComboSelect(Object Sender)
		{
			if (FCanSet)
			{
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisScaling);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.Scaling = (RtAxis.TRtAxisScaling)AxScalingCombo.ItemIndex;
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
				}
				else
				{
					FSelectedAxis.Scaling = (RtAxis.TRtAxisScaling)AxScalingCombo.ItemIndex;
				}
				// With DateTime scaling, the start and stop edits show dates and the slit edits
				// show time spans. Any other mode switches them back to plain numbers. The mode is
				// read from FSelectedAxis after the write.
				AxStartEdit.AsDateTime = FSelectedAxis.Scaling == RtAxis.TRtAxisScaling.DateTime;
				AxStopEdit.AsDateTime = FSelectedAxis.Scaling == RtAxis.TRtAxisScaling.DateTime;
				AxSlitWidthEdit.AsTimeSpan = FSelectedAxis.Scaling == RtAxis.TRtAxisScaling.DateTime;
				AxSlitIncrementEdit.AsTimeSpan = FSelectedAxis.Scaling == RtAxis.TRtAxisScaling.DateTime;
				// The undo group is closed only after the edits are reformatted, and only in list
				// mode, where it was opened.
				if ((FAxesList != null) && (FundoStack != null))
				{
					FundoStack.StopGroup();
				}
				// Scaling decides whether the rubrics editor is visible, so the scaling group is
				// resized last.
				SetScalingGroup();
			}
		}
		
		/// <summary>
		/// Shows or hides the axis numbers on every target axis, from its check box.
		/// </summary>
		public void AxShowNumbersCheckClick(Object Sender)
		{
			if (FCanSet)
			{
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisNumbersVisible);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.NumbersVisible = AxShowNumbersCheck.Checked;
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.NumbersVisible = AxShowNumbersCheck.Checked;
				}
			}
		}
		
		/// <summary>
		/// Writes the label angle through CheckFloatOverflow, which throws OverflowException rather
		/// than store an infinite or NaN float. The edit is then reloaded from the axis with
		/// FCanSet off, so it shows the stored value without re-entering this handler.
		/// </summary>
		public void AxCaptionAngleEditValueChanged(Object Sender)
		{
			if (FCanSet)
			{
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisRubricsAngle);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.RubricsAngle = CheckFloatOverflow(AxCaptionAngleEdit.Value);
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.RubricsAngle = CheckFloatOverflow(AxCaptionAngleEdit.Value);
				}
				FCanSet = false;
				AxCaptionAngleEdit.Value = FSelectedAxis.RubricsAngle;
				FCanSet = true;
			}
		}
		
		/// <summary>
		/// Same flow as AxCaptionFontButtonClick, for the font of the axis numbers. FCanSet is off
		/// while the font is applied and the numbers colour picker is reloaded.
		/// </summary>
		public void AxScalingFontButtonClick(Object Sender)
		{
			AxFontDialog.Font = FSelectedAxis.Font;
			if (AxFontDialog.Execute() == true)
			{
				FCanSet = false;
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisFont);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.Font = AxFontDialog.Font;
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.Font = AxFontDialog.Font;
				}
				// Only the font's name, style and colour are copied to the rubrics editor; its
				// size is left as it was.
				AxRubrixEdit.Font.Name = AxFontDialog.Font.Name;
				AxRubrixEdit.Font.Style = AxFontDialog.Font.Style;
				AxRubrixEdit.Font.Color = AxFontDialog.Font.Color;
				AxRubrixEdit.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGround(AxFontDialog.Font.Color));
				// The numbers colour picker is reloaded from FSelectedAxis after the font is
				// applied.
				AxScalingNumbersColorPick.ActiveColor = FSelectedAxis.NumbersColor;
				FCanSet = true;
			}
		}
		
		/// <summary>
		/// Applies the numbers colour to every target axis, then recolours the rubrics editor
		/// preview on a background that ContrastBackGroundARGB derives from that colour.
		/// </summary>
		public void AxScalingNumbersColorPickChanged(Object Sender)
		{
			if (FCanSet)
			{
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisNumbersColor);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.NumbersColor = AxScalingNumbersColorPick.ActiveColor;
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.NumbersColor = AxScalingNumbersColorPick.ActiveColor;
				}
				AxRubrixEdit.Font.Color = RtGDI.Units.RtGDI.ARGBToTColor(FSelectedAxis.NumbersColor);
				AxRubrixEdit.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGroundARGB(FSelectedAxis.NumbersColor));
			}
		}
		
		/// <summary>
		/// Replaces the rubric labels of every target axis with the lines of the rubrics editor,
		/// one label for each line separated by a carriage return.
		/// </summary>
		public void AxRubrixEditDblClick(Object Sender)
		{
			if (FCanSet)
			{
				int pos = 0;
				int start = 0;
				RtAxis.TRtAxis axis;
				string text;
				text = AxRubrixEdit.Caption;
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisRubrics);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									// The list is cleared first, so the rubrics end up exactly as
									// typed instead of being appended to the old ones.
									axis.Rubrics.Clear();
									start = 1;
									do 
									{
										// PosEx and Copy use 1-based positions. Example for a\rb:
										// start 1 finds the CR at 2 and adds Copy(text, 1, 1),
										// which is a. Start becomes 3, no CR is found, and
										// Copy(text, 3, 3) adds b, since Copy clips the count at
										// the end of the string.
										pos = Borland.Vcl.Units.StrUtils.PosEx("\r", text, start);
										// pos is 0 when no further CR exists, which adds the last
										// line and also ends the loop. Empty text adds one empty
										// rubric, and a trailing CR adds an empty last one.
										if (pos == 0)
										{
											axis.Rubrics.Add(Borland.Delphi.Units.System.Copy(text, start, (text != null ? text.Length : 0)));
										}
										else
										{
											axis.Rubrics.Add(Borland.Delphi.Units.System.Copy(text, start, pos - start));
										}
										start = pos + 1;
									}
									while(pos != 0);
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					// The same split, applied to the selected axis alone when no list is attached.
					RtAxis.TRtAxis selected = FSelectedAxis;
					selected.Rubrics.Clear();
					start = 1;
					do 
					{
						pos = Borland.Vcl.Units.StrUtils.PosEx("\r", text, start);
						if (pos == 0)
						{
							selected.Rubrics.Add(Borland.Delphi.Units.System.Copy(text, start, (text != null ? text.Length : 0)));
						}
						else
						{
							selected.Rubrics.Add(Borland.Delphi.Units.System.Copy(text, start, pos - start));
						}
						start = pos + 1;
					}
					while(pos != 0);
				}
			}
		}
		
		/// <summary>
		/// Applies the axis line colour to every target axis. It then reloads the major and minor
		/// tick pickers from FSelectedAxis with FCanSet off, so they show the axis's current tick
		/// colours without their own handlers writing those colours back.
		/// </summary>
		public void AxLineColorPickChanged(Object Sender)
		{
			if (FCanSet)
			{
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisForeColor);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.ForeColor = AxLineColorPick.ActiveColor;
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.ForeColor = AxLineColorPick.ActiveColor;
				}
				FCanSet = false;
				AxMajorTicksColorPick.ActiveColor = FSelectedAxis.MajorTickColor;
				AxMinorTicksColorPick.ActiveColor = FSelectedAxis.TickColor;
				FCanSet = true;
			}
		}
		
		/// <summary>
		/// Applies the major tick colour to every target axis.
		/// </summary>
		public void AxMajorTicksColorPickChanged(Object Sender)
		{
			if (FCanSet)
			{
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisMajorTickColor);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.MajorTickColor = AxMajorTicksColorPick.ActiveColor;
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.MajorTickColor = AxMajorTicksColorPick.ActiveColor;
				}
			}
		}
		
		/// <summary>
		/// Applies the minor tick colour, stored as TickColor, to every target axis.
		/// </summary>
		public void AxMinorTicksColorPickChanged(Object Sender)
		{
			if (FCanSet)
			{
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisTickColor);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.TickColor = AxMinorTicksColorPick.ActiveColor;
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.TickColor = AxMinorTicksColorPick.ActiveColor;
				}
			}
		}
		
		/// <summary>
		/// Writes the axis line thickness as a float through CheckFloatOverflow. A value outside
		/// float range throws OverflowException and is not stored.
		/// </summary>
		public void AxLineWidthUpDownValueChanged(Object Sender)
		{
			if (FCanSet)
			{
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisThicknes);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.AxisThicknes = CheckFloatOverflow(AxLineWidthUpDown.Value);
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.AxisThicknes = CheckFloatOverflow(AxLineWidthUpDown.Value);
				}
			}
		}
		
		/// <summary>
		/// Writes the major tick thickness as a float through CheckFloatOverflow.
		/// </summary>
		public void AxMajorTicksWidthUpDownValueChanged(Object Sender)
		{
			if (FCanSet)
			{
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisMajorTickThicknes);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.MajorTickThicknes = CheckFloatOverflow(AxMajorTicksWidthUpDown.Value);
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.MajorTickThicknes = CheckFloatOverflow(AxMajorTicksWidthUpDown.Value);
				}
			}
		}
		
		/// <summary>
		/// Writes the minor tick thickness, stored as TickThicknes, through CheckFloatOverflow.
		/// </summary>
		public void AxMinorTicksWidthUpDownValueChanged(Object Sender)
		{
			if (FCanSet)
			{
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisTickThicknes);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.TickThicknes = CheckFloatOverflow(AxMinorTicksWidthUpDown.Value);
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.TickThicknes = CheckFloatOverflow(AxMinorTicksWidthUpDown.Value);
				}
			}
		}
		
		/// <summary>
		/// Writes the major tick length through CheckFloatOverflow.
		/// </summary>
		public void AxMajorTicksLengthUpDownValueChanged(Object Sender)
		{
			if (FCanSet)
			{
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisMajorTickLength);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.MajorTickLength = CheckFloatOverflow(AxMajorTicksLengthUpDown.Value);
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.MajorTickLength = CheckFloatOverflow(AxMajorTicksLengthUpDown.Value);
				}
			}
		}
		
		/// <summary>
		/// Writes the minor tick length, stored as TickLength, through CheckFloatOverflow.
		/// </summary>
		public void AxMinorTicksLengthUpDownValueChanged(Object Sender)
		{
			if (FCanSet)
			{
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisTickLength);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.TickLength = CheckFloatOverflow(AxMinorTicksLengthUpDown.Value);
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.TickLength = CheckFloatOverflow(AxMinorTicksLengthUpDown.Value);
				}
			}
		}
		
		/// <summary>
		/// Runs on every value change of its up-down, not on double-click. It writes only when the
		/// value differs from FSelectedAxis.LabelDistanceFactor, and the written value goes through
		/// CheckFloatOverflow.
		/// </summary>
		public void LabelsDistanceEditValueChanged(Object Sender)
		{
			if (FCanSet)
			{
				if (LabelsDistanceEdit.Value != FSelectedAxis.LabelDistanceFactor)
				{
					if (FAxesList != null)
					{
						if (FundoStack != null)
						{
							FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisLabelDistanceFactor);
						}
						{
							int low = 0;
							int high = FAxesList.Items.Count - 1;
							int i = low;
							
							if (high >= i)
							{
								high ++ ;
								do 
								{
									if (FAxesList.get_Selected(i) == true)
									{
										RtAxis.TRtAxis axis;
										axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
										axis.LabelDistanceFactor = CheckFloatOverflow(LabelsDistanceEdit.Value);
									}
									i ++ ;
								}
								while(!(i == high));
							}
						}
						if (FundoStack != null)
						{
							FundoStack.StopGroup();
						}
					}
					else
					{
						FSelectedAxis.LabelDistanceFactor = CheckFloatOverflow(LabelsDistanceEdit.Value);
					}
				}
			}
		}
		
		/// <summary>
		/// Switches automatic tick parts on every target axis. The three part edits can be edited
		/// only while it is off, and they are reloaded from FSelectedAxis so they show the parts
		/// the axis now uses.
		/// </summary>
		public void AxAutoPartCheckClick(Object Sender)
		{
			if (FCanSet)
			{
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisAutoTickParts);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.AutoTickParts = AxAutoPartCheck.Checked;
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.AutoTickParts = AxAutoPartCheck.Checked;
				}
				AxMajorTicksPartEdit.Enabled = !FSelectedAxis.AutoTickParts;
				AxMinorTicksPartEdit.Enabled = !FSelectedAxis.AutoTickParts;
				AxNumbersPartEdit.Enabled = !FSelectedAxis.AutoTickParts;
				AxMajorTicksPartEdit.Value = FSelectedAxis.MajorTickPart;
				AxMinorTicksPartEdit.Value = FSelectedAxis.TickPart;
				AxNumbersPartEdit.Value = FSelectedAxis.LabelPart;
			}
		}
		
		/// <summary>
		/// Commits the major tick part only when it differs from FSelectedAxis.MajorTickPart, using
		/// the same list and undo handling as the start edit.
		/// </summary>
		public void AxMajorTicksPartEditDblClick(Object Sender)
		{
			if (FCanSet)
			{
				if (AxMajorTicksPartEdit.Value != FSelectedAxis.MajorTickPart)
				{
					if (FAxesList != null)
					{
						if (FundoStack != null)
						{
							FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisMajorTickPart);
						}
						{
							int low = 0;
							int high = FAxesList.Items.Count - 1;
							int i = low;
							
							if (high >= i)
							{
								high ++ ;
								do 
								{
									if (FAxesList.get_Selected(i) == true)
									{
										RtAxis.TRtAxis axis;
										axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
										axis.MajorTickPart = AxMajorTicksPartEdit.Value;
									}
									i ++ ;
								}
								while(!(i == high));
							}
						}
						if (FundoStack != null)
						{
							FundoStack.StopGroup();
						}
					}
					else
					{
						FSelectedAxis.MajorTickPart = AxMajorTicksPartEdit.Value;
					}
				}
			}
		}
		
		/// <summary>
		/// Commits the minor tick part, stored as TickPart, only when it differs from the value in
		/// FSelectedAxis.
		/// </summary>
		public void AxMinorTicksPartEditDblClick(Object Sender)
		{
			if (FCanSet)
			{
				if (AxMinorTicksPartEdit.Value != FSelectedAxis.TickPart)
				{
					if (FAxesList != null)
					{
						if (FundoStack != null)
						{
							FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisTickPart);
						}
						{
							int low = 0;
							int high = FAxesList.Items.Count - 1;
							int i = low;
							
							if (high >= i)
							{
								high ++ ;
								do 
								{
									if (FAxesList.get_Selected(i) == true)
									{
										RtAxis.TRtAxis axis;
										axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
										axis.TickPart = AxMinorTicksPartEdit.Value;
									}
									i ++ ;
								}
								while(!(i == high));
							}
						}
						if (FundoStack != null)
						{
							FundoStack.StopGroup();
						}
					}
					else
					{
						FSelectedAxis.TickPart = AxMinorTicksPartEdit.Value;
					}
				}
			}
		}
		
		/// <summary>
		/// Commits the numbers part, stored as LabelPart, only when it differs from the value in
		/// FSelectedAxis.
		/// </summary>
		public void AxNumbersPartEditDblClick(Object Sender)
		{
			if (FCanSet)
			{
				if (AxNumbersPartEdit.Value != FSelectedAxis.LabelPart)
				{
					if (FAxesList != null)
					{
						if (FundoStack != null)
						{
							FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisLabelPart);
						}
						{
							int low = 0;
							int high = FAxesList.Items.Count - 1;
							int i = low;
							
							if (high >= i)
							{
								high ++ ;
								do 
								{
									if (FAxesList.get_Selected(i) == true)
									{
										RtAxis.TRtAxis axis;
										axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
										axis.LabelPart = AxNumbersPartEdit.Value;
									}
									i ++ ;
								}
								while(!(i == high));
							}
						}
						if (FundoStack != null)
						{
							FundoStack.StopGroup();
						}
					}
					else
					{
						FSelectedAxis.LabelPart = AxNumbersPartEdit.Value;
					}
				}
			}
		}
		
		/// <summary>
		/// The stored value is read from the data radio, not from the caption radio, so it is the
		/// same whichever radio raised the click. It is true when ticks point to the data and false
		/// when the caption radio is checked.
		/// </summary>
		public void AxTicksToCaptionRadioClick(Object Sender)
		{
			if (FCanSet)
			{
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisTicksPointToData);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.TicksPointToData = AxTicksToDataRadio.Checked;
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.TicksPointToData = AxTicksToDataRadio.Checked;
				}
			}
		}
		
		/// <summary>
		/// Sets end rounding from the combo. ItemIndex is cast to TRtAxisEndRounding, so the item
		/// order must follow that enum.
		/// </summary>
		public void AxEndRoundingComboSelect(Object Sender)
		{
			if (FCanSet)
			{
				if (FAxesList != null)
				{
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.EndRounding = (RtAxis.TRtAxisEndRounding)AxEndRoundingCombo.ItemIndex;
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
				}
				else
				{
					FSelectedAxis.EndRounding = (RtAxis.TRtAxisEndRounding)AxEndRoundingCombo.ItemIndex;
				}
			}
		}
		
		/// <summary>
		/// Shows or hides the arrow head of every target axis. The value goes to each axis's
		/// ArrowPoint sub-object, not to the axis itself.
		/// </summary>
		public void ArrPointCheckClick(Object Sender)
		{
			if (FCanSet)
			{
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisArrowVisible);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.ArrowPoint.Visible = ArrPointCheck.Checked;
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.ArrowPoint.Visible = ArrPointCheck.Checked;
				}
			}
		}
		
		/// <summary>
		/// Writes the arrow head height to each target ArrowPoint through CheckFloatOverflow.
		/// </summary>
		public void ArrPointHeightUpDownValueChanged(Object Sender)
		{
			if (FCanSet)
			{
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisArrowPointHeight);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.ArrowPoint.PointHeight = CheckFloatOverflow(ArrPointHeightUpDown.Value);
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.ArrowPoint.PointHeight = CheckFloatOverflow(ArrPointHeightUpDown.Value);
				}
			}
		}
		
		/// <summary>
		/// Writes the arrow head length to each target ArrowPoint through CheckFloatOverflow.
		/// </summary>
		public void ArrPointLengthUpDownValueChanged(Object Sender)
		{
			if (FCanSet)
			{
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisArrowPointLength);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.ArrowPoint.PointLength = CheckFloatOverflow(ArrPointLengthUpDown.Value);
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.ArrowPoint.PointLength = CheckFloatOverflow(ArrPointLengthUpDown.Value);
				}
			}
		}
		
		/// <summary>
		/// Writes the arrow's inner length to each target ArrowPoint through CheckFloatOverflow.
		/// </summary>
		public void ArrPointInnerUpDownValueChanged(Object Sender)
		{
			if (FCanSet)
			{
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisArrowInnerLength);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.ArrowPoint.InnerLength = CheckFloatOverflow(ArrPointInnerUpDown.Value);
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.ArrowPoint.InnerLength = CheckFloatOverflow(ArrPointInnerUpDown.Value);
				}
			}
		}
		
		/// <summary>
		/// Writes the distance between the values area and the axis through CheckFloatOverflow.
		/// </summary>
		public void AxDistanceAxisDataUpDownValueChanged(Object Sender)
		{
			if (FCanSet)
			{
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisDistanceValuesAxis);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.DistanceValuesAxis = CheckFloatOverflow(AxDistanceAxisDataUpDown.Value);
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.DistanceValuesAxis = CheckFloatOverflow(AxDistanceAxisDataUpDown.Value);
				}
			}
		}
		
		/// <summary>
		/// Writes the distance between the axis and its labels through CheckFloatOverflow.
		/// </summary>
		public void AxDistanceNumbersAxisUpDownValueChanged(Object Sender)
		{
			if (FCanSet)
			{
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisDistanceAxisLabels);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.DistanceAxisLabels = CheckFloatOverflow(AxDistanceNumbersAxisUpDown.Value);
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.DistanceAxisLabels = CheckFloatOverflow(AxDistanceNumbersAxisUpDown.Value);
				}
			}
		}
		
		/// <summary>
		/// Writes the distance for the extra exponent label through CheckFloatOverflow.
		/// </summary>
		public void AxDistanceExtraExponentUpDownValueChanged(Object Sender)
		{
			if (FCanSet)
			{
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisDistanceAxisExtraExponent);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.DistanceAxisExtraExponent = CheckFloatOverflow(AxDistanceExtraExponentUpDown.Value);
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.DistanceAxisExtraExponent = CheckFloatOverflow(AxDistanceExtraExponentUpDown.Value);
				}
			}
		}
		
		/// <summary>
		/// Writes the distance between numbers and caption through CheckFloatOverflow.
		/// </summary>
		public void AxDistanceCaptionNumbersUpDownValueChanged(Object Sender)
		{
			if (FCanSet)
			{
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisDistanceNumbersCaption);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.DistanceNumbersCaption = CheckFloatOverflow(AxDistanceCaptionNumbersUpDown.Value);
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.DistanceNumbersCaption = CheckFloatOverflow(AxDistanceCaptionNumbersUpDown.Value);
				}
			}
		}
		
		/// <summary>
		/// Writes the distance to the border through CheckFloatOverflow.
		/// </summary>
		public void AxDistanceToBorderUpDownValueChanged(Object Sender)
		{
			if (FCanSet)
			{
				if (FAxesList != null)
				{
					if (FundoStack != null)
					{
						FundoStack.StartGroup(RtLocalize.Units.RtLocalize.sAxisDistanceToBorder);
					}
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								if (FAxesList.get_Selected(i) == true)
								{
									RtAxis.TRtAxis axis;
									axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
									axis.DistanceToBorder = CheckFloatOverflow(AxDistanceToBorderUpDown.Value);
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					if (FundoStack != null)
					{
						FundoStack.StopGroup();
					}
				}
				else
				{
					FSelectedAxis.DistanceToBorder = CheckFloatOverflow(AxDistanceToBorderUpDown.Value);
				}
			}
		}
		
		/// <summary>
		/// Switches the frame to another axis. Nothing happens when the same axis is set again,
		/// compared by object.Equals, so call UpdateControls directly to refresh after the axis was
		/// changed elsewhere.
		/// </summary>
		internal void SetSelectedAxis(RtAxis.TRtAxis Value)
		{
			if (!object.Equals(FSelectedAxis, Value))
			{
				FSelectedAxis = Value;
				if (FSelectedAxis != null)
				{
					// The undo stack belongs to the selected axis, so the groups the handlers open
					// in list mode land on this one stack even when other axes change.
					FundoStack = FSelectedAxis.UndoStack;
				}
				else
				{
					FundoStack = null;
				}
				// FGraph is reset first, so an axis without a graph parent, or null, does not keep
				// the graph of the previous axis.
				FGraph = null;
				if ((FSelectedAxis != null) && (FSelectedAxis.Parent is RtGraph2D.TRtGraph2D))
				{
					FGraph = (RtGraph2D.TRtGraph2D)FSelectedAxis.Parent;
				}
				if (FSelectedAxis != null)
				{
					// Each position picture is visible only when the axis sits on that side.
					BottomAxisImage.Visible = FSelectedAxis.Position == RtAxis.TRtAxisPosition.Bottom;
					TopAxisImage.Visible = FSelectedAxis.Position == RtAxis.TRtAxisPosition.Top;
					LeftAxisImage.Visible = FSelectedAxis.Position == RtAxis.TRtAxisPosition.Left;
					RightAxisImage.Visible = FSelectedAxis.Position == RtAxis.TRtAxisPosition.Right;
				}
				// UpdateControls also runs for null. It then leaves FCanSet false, which turns off
				// every guarded handler.
				UpdateControls();
			}
		}
		
		/// <summary>
		/// Stores the list only and does not refresh the controls. Slave option visibility depends
		/// on the list and on how many entries are selected, so it updates on the next
		/// UpdateControls.
		/// </summary>
		internal void SetRelatedAxesList(Borland.Vcl.TCustomListBox Value)
		{
			if (! object.Equals(FAxesList, Value))
			{
				FAxesList = Value;
			}
		}
		
		/// <summary>
		/// Switches the layout. The extended mode shows the start and stop combos, the end rounding
		/// combo and the slave group, and hides the single autorange check; the simple mode does
		/// the reverse.
		/// </summary>
		internal void SetExtendedAxisOptions(bool Value)
		{
			if (FExtendedAxisOptions != Value)
			{
				FExtendedAxisOptions = Value;
				AxStartAutoCombo.Visible = Value;
				AxStopAutoCombo.Visible = Value;
				AxAutrangeCheck.Visible = !Value;
				AxEndRoundingCombo.Visible = Value;
				if (Value == true)
				{
					// The ticks panel is 182 pixels tall in the extended layout and 149 in the
					// simple one. SetScalingGroup reads this height, so it has to run after this
					// change.
					AxTicksPanel.Height = 182;
				}
				else
				{
					AxTicksPanel.Height = 149;
				}
				AxSlaveOptionsGroup.Visible = Value;
				// SetMovingSlitEdits acts only in extended mode, so after a switch to simple mode
				// the groups are restacked by SetScalingGroup alone.
				SetMovingSlitEdits();
				SetScalingGroup();
			}
		}
		
		/// <summary>
		/// Owner-draw handler for combo and list boxes that hold axes; it paints each item's text
		/// as a rich caption through GDI+. For a combo box, the item's string is used when no
		/// object is attached, and the attached axis's ToString otherwise. A list box item always
		/// uses its axis.
		/// </summary>
		public void AxisItemDraw(Borland.Vcl.TWinControl Control, int Index, Borland.Vcl.TRect Rect, Borland.Vcl.TOwnerDrawState State)
		{
			Borland.Vcl.TCanvas canvas;
			System.Drawing.Graphics graphics;
			RtRichLabel.TRtRichCaptionRec captionRec = new RtRichLabel.TRtRichCaptionRec();
			string text = null;
			canvas = null;
			if (Control is Borland.Vcl.TComboBox)
			{
				canvas = ((Borland.Vcl.TComboBox)Control).Canvas;
				if (((Borland.Vcl.TComboBox)Control).Items.get_Objects(Index) == null)
				{
					text = ((Borland.Vcl.TComboBox)Control).Items.get_Strings(Index);
				}
				else
				{
					text = (((Borland.Vcl.TComboBox)Control).Items.get_Objects(Index) as RtAxis.TRtAxis).ToString();
				}
			}
			if (Control is Borland.Vcl.TListBox)
			{
				canvas = ((Borland.Vcl.TListBox)Control).Canvas;
				text = (((Borland.Vcl.TListBox)Control).Items.get_Objects(Index) as RtAxis.TRtAxis).ToString();
			}
			if (canvas != null)
			{
				// The canvas brush fills the whole item rectangle before the text is painted,
				// clearing whatever was drawn there before.
				canvas.FillRect(Rect);
				// TRect stores edges, while Rectangle stores an origin and a size. Example: Left 2
				// and Right 120 give X 2 and Width 118.
				System.Drawing.Rectangle clipRect = new System.Drawing.Rectangle();
				clipRect.X = Rect.Left;
				clipRect.Y = Rect.Top;
				clipRect.Width = Rect.Right - Rect.Left;
				clipRect.Height = Rect.Bottom - Rect.Top;
				// A Graphics object over the canvas's device context. The clip keeps the caption
				// inside this item's rectangle.
				graphics = System.Drawing.Graphics.FromHdc(new System.IntPtr((int)canvas.Handle));
				graphics.SetClip(clipRect, System.Drawing.Drawing2D.CombineMode.Replace);
				try 
				{
					captionRec.Angle = 0;
					captionRec.Align = RtRichLabel.TRtContentAlignment.TopLeft;
					captionRec.Font.Assign(base.Font);
					// Font face and size come from the frame's font, but the colour comes from the
					// canvas font, which the control sets for the item being drawn.
					captionRec.FColorOverride = RtGDI.Units.RtGDI.TColorToARGB(canvas.Font.Color);
					captionRec.Caption = text;
					// The item's top-left corner becomes the caption origin, because the alignment
					// is TopLeft and the angle is 0.
					captionRec.X = CheckFloatOverflow(Rect.Left);
					captionRec.Y = CheckFloatOverflow(Rect.Top);
					captionRec.PaintGr(graphics);
				}
				finally
				{
					// The Graphics object is freed even when painting throws.
					Borland.Delphi.TObjectHelper.Free(graphics);
				}
			}
		}
		
		/// <summary>
		/// Sets the master axis from the object attached to the chosen combo item. The first item
		/// carries null, so choosing it assigns null. It acts on FSelectedAxis only; the slave
		/// group is shown only when exactly one list entry is selected.
		/// </summary>
		public void MasterAxisComboSelect(Object Sender)
		{
			if (FCanSet)
			{
				FSelectedAxis.MasterAxis = MasterAxisCombo.Items.get_Objects(MasterAxisCombo.ItemIndex) as RtAxis.TRtAxis;
			}
		}
		
		/// <summary>
		/// Commits the slave offset to the selected axis only, on double-click or Enter.
		/// </summary>
		public void SlaveOffsetEditDblClick(Object Sender)
		{
			if (FCanSet)
			{
				FSelectedAxis.SlaveOffset = SlaveOffsetEdit.Value;
			}
		}
		
		/// <summary>
		/// Commits the slave slope to the selected axis only, on double-click or Enter.
		/// </summary>
		public void SlaveSlopeEditDblClick(Object Sender)
		{
			if (FCanSet)
			{
				FSelectedAxis.SlaveSlope = SlaveSlopeEdit.Value;
			}
		}
		
		/// <summary>
		/// Copies every setting of FSelectedAxis into the controls and lays out the groups that
		/// depend on them. FCanSet is cleared for the whole run, and the axis's undo stack is
		/// disabled until the end.
		/// </summary>
		public void UpdateControls()
		{
			RtAxis.TRtAxis axis;
			FCanSet = false;
			if (FundoStack != null)
			{
				FundoStack.Enabled = false;
			}
			if (FSelectedAxis != null)
			{
				AxVisibleCheck.Checked = FSelectedAxis.Visible;
				// The parent graph's primary X and Y axes cannot be hidden. Without a graph parent
				// the check is always enabled.
				AxVisibleCheck.Enabled = (FGraph == null) || ((!object.Equals(FSelectedAxis, FGraph.PrimaryXAxis)) && (!object.Equals(FSelectedAxis, FGraph.PrimaryYAxis)));
				AxTwistedCheck.Checked = FSelectedAxis.Twisted;
				AxAutrangeCheck.Checked = FSelectedAxis.StartEnd == RtAxis.TRtAxisEnd.AutoRange;
				// Both combos take the enum's ordinal as their index, the reverse of the casts in
				// their select handlers.
				AxStartAutoCombo.ItemIndex = (int)FSelectedAxis.StartEnd;
				AxStopAutoCombo.ItemIndex = (int)FSelectedAxis.StopEnd;
				AxStartEdit.Value = FSelectedAxis.Start;
				AxStartEdit.Enabled = (FSelectedAxis.StartEnd != RtAxis.TRtAxisEnd.AutoRange) && (!FSelectedAxis.IsSlaveAxis);
				AxStopEdit.Value = FSelectedAxis.Stop;
				AxStopEdit.Enabled = (FSelectedAxis.StopEnd != RtAxis.TRtAxisEnd.AutoRange) && (! FSelectedAxis.IsSlaveAxis);
				AxSlitWidthEdit.Value = FSelectedAxis.MovingSlitWidth;
				AxSlitIncrementEdit.Value = FSelectedAxis.MovingSlitIncrement;
				AxStartEdit.AsDateTime = FSelectedAxis.Scaling == RtAxis.TRtAxisScaling.DateTime;
				AxStopEdit.AsDateTime = FSelectedAxis.Scaling == RtAxis.TRtAxisScaling.DateTime;
				AxSlitWidthEdit.AsTimeSpan = FSelectedAxis.Scaling == RtAxis.TRtAxisScaling.DateTime;
				AxSlitIncrementEdit.AsTimeSpan = FSelectedAxis.Scaling == RtAxis.TRtAxisScaling.DateTime;
				AxCaptionVisibleCheck.Checked = FSelectedAxis.CaptionVisible;
				// On a horizontal axis the check always shows as ticked and is disabled. On a
				// vertical axis it shows the axis's own flag.
				AxCaptionHorizontalCheck.Checked = FSelectedAxis.Horizontal == true || FSelectedAxis.CaptionHorizontalOnVerticalAxis == true;
				AxCaptionHorizontalCheck.Enabled = FSelectedAxis.Horizontal != true;
				AxCaptionEdit.Font = FSelectedAxis.CaptionFont;
				AxCaptionEdit.Caption = FSelectedAxis.Caption;
				AxCaptionEdit.Alignment = FSelectedAxis.CaptionAlignment;
				AxCaptionEdit.Font.Color = RtGDI.Units.RtGDI.ARGBToTColor(FSelectedAxis.CaptionColor);
				// The background contrast is derived from the font colour assigned on the line
				// before.
				AxCaptionEdit.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGround(AxCaptionEdit.Font.Color));
				AxCaptionColorPick.ActiveColor = FSelectedAxis.CaptionColor;
				AxCaptionLeftRadio.Checked = FSelectedAxis.CaptionAlignment == Borland.Vcl.TAlignment.taLeftJustify;
				AxCaptionCenterRadio.Checked = FSelectedAxis.CaptionAlignment == Borland.Vcl.TAlignment.taCenter;
				AxCaptionRightRadio.Checked = FSelectedAxis.CaptionAlignment == Borland.Vcl.TAlignment.taRightJustify;
				AxScalingCombo.ItemIndex = (int)FSelectedAxis.Scaling;
				LabelsDistanceEdit.Value = FSelectedAxis.LabelDistanceFactor;
				AxShowNumbersCheck.Checked = FSelectedAxis.NumbersVisible;
				AxCaptionAngleEdit.Value = FSelectedAxis.RubricsAngle;
				AxScalingNumbersColorPick.ActiveColor = FSelectedAxis.NumbersColor;
				AxRubrixEdit.Font.Name = FSelectedAxis.Font.Name;
				AxRubrixEdit.Font.Style = FSelectedAxis.Font.Style;
				// The rubrics editor takes the axis font's name, style and colour but not its
				// size, as AxScalingFontButtonClick does.
				AxRubrixEdit.Font.Color = FSelectedAxis.Font.Color;
				AxRubrixEdit.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGroundARGB(FSelectedAxis.NumbersColor));
				// The rubrics are joined with a CR after each one, and the Copy below drops the
				// final CR. Example: a and b give a\rb\r, then a\rb. With no rubrics, or a null
				// list, the string stays empty and Copy with a count of -1 returns an empty
				// string.
				string rubrics;
				rubrics = "";
				if (FSelectedAxis.Rubrics != null)
				{
					{
						int low = 0;
						int high = FSelectedAxis.Rubrics.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								rubrics = rubrics + FSelectedAxis.Rubrics.get_Strings(i) + "\r";
								i ++ ;
							}
							while(!(i == high));
						}
					}
				}
				AxRubrixEdit.Caption = Borland.Delphi.Units.System.Copy(rubrics, 1, rubrics.Length - 1);
				// Runs here because the rubrics editor's visibility depends on the scaling and the
				// rubrics just loaded.
				SetScalingGroup();
				AxLineColorPick.ActiveColor = FSelectedAxis.ForeColor;
				AxMajorTicksColorPick.ActiveColor = FSelectedAxis.MajorTickColor;
				AxMinorTicksColorPick.ActiveColor = FSelectedAxis.TickColor;
				AxLineWidthUpDown.Value = FSelectedAxis.AxisThicknes;
				AxMajorTicksWidthUpDown.Value = FSelectedAxis.MajorTickThicknes;
				AxMinorTicksWidthUpDown.Value = FSelectedAxis.TickThicknes;
				AxMajorTicksLengthUpDown.Value = FSelectedAxis.MajorTickLength;
				AxMinorTicksLengthUpDown.Value = FSelectedAxis.TickLength;
				AxAutoPartCheck.Checked = FSelectedAxis.AutoTickParts;
				// Automatic tick parts can be switched only for scaling modes whose ordinal is
				// below 3.
				AxAutoPartCheck.Enabled = (int)FSelectedAxis.Scaling < 3;
				AxMajorTicksPartEdit.Enabled = !FSelectedAxis.AutoTickParts;
				AxMinorTicksPartEdit.Enabled = !FSelectedAxis.AutoTickParts;
				AxNumbersPartEdit.Enabled = !FSelectedAxis.AutoTickParts;
				AxMajorTicksPartEdit.Value = FSelectedAxis.MajorTickPart;
				AxMinorTicksPartEdit.Value = FSelectedAxis.TickPart;
				AxNumbersPartEdit.Value = FSelectedAxis.LabelPart;
				AxTicksToCaptionRadio.Checked = !FSelectedAxis.TicksPointToData;
				AxTicksToDataRadio.Checked = FSelectedAxis.TicksPointToData;
				AxEndRoundingCombo.ItemIndex = (int)FSelectedAxis.EndRounding;
				ArrPointCheck.Checked = FSelectedAxis.ArrowPoint.Visible;
				ArrPointHeightUpDown.Value = FSelectedAxis.ArrowPoint.PointHeight;
				ArrPointLengthUpDown.Value = FSelectedAxis.ArrowPoint.PointLength;
				ArrPointInnerUpDown.Value = FSelectedAxis.ArrowPoint.InnerLength;
				AxDistanceAxisDataUpDown.Value = FSelectedAxis.DistanceValuesAxis;
				AxDistanceNumbersAxisUpDown.Value = FSelectedAxis.DistanceAxisLabels;
				AxDistanceExtraExponentUpDown.Value = FSelectedAxis.DistanceAxisExtraExponent;
				AxDistanceCaptionNumbersUpDown.Value = FSelectedAxis.DistanceNumbersCaption;
				AxDistanceToBorderUpDown.Value = FSelectedAxis.DistanceToBorder;
				// Slave options appear only in extended mode, with exactly one list entry
				// selected, and never for the graph's primary axes. An axis outside a TRtGraph2D
				// has no primary axes to exclude.
				AxSlaveOptionsGroup.Visible = (FExtendedAxisOptions) && (FAxesList != null) && (FAxesList.SelCount == 1) && ((FGraph == null) || ((!object.Equals(FSelectedAxis, FGraph.PrimaryXAxis)) && (!object.Equals(FSelectedAxis, FGraph.PrimaryYAxis))));
				// The master combo is rebuilt on every refresh. First comes the not-a-slave item
				// with no object, then every other axis in the related list, selected or not, that
				// has the same orientation as the selected axis.
				if (AxSlaveOptionsGroup.Visible == true)
				{
					AxSlaveOptionsGroup.Top = AxDistancesGroup.Top + AxDistancesGroup.Height + 5;
					MasterAxisCombo.Items.Clear();
					MasterAxisCombo.Items.AddObject(RtLocalize.Units.RtLocalize.sNotASlave, null);
					{
						int low = 0;
						int high = FAxesList.Items.Count - 1;
						int i = low;
						
						if (high >= i)
						{
							high ++ ;
							do 
							{
								axis = (RtAxis.TRtAxis)FAxesList.Items.get_Objects(i);
								if ((axis.Horizontal == FSelectedAxis.Horizontal) && (!object.Equals(FAxesList.Items.get_Objects(i), FSelectedAxis)))
								{
									// For a combo item that has an object attached, AxisItemDraw
									// paints the axis's ToString rather than this item text.
									MasterAxisCombo.Items.AddObject("M", FAxesList.Items.get_Objects(i));
								}
								i ++ ;
							}
							while(!(i == high));
						}
					}
					// A slave with no master selects item 0, and so does a non-slave. Otherwise
					// the master's index is found by its object; IndexOfObject returns -1 when the
					// master is not in the combo, which leaves no item selected.
					if (FSelectedAxis.IsSlaveAxis == true)
					{
						if (FSelectedAxis.MasterAxis == null)
						{
							MasterAxisCombo.ItemIndex = 0;
						}
						else
						{
							MasterAxisCombo.ItemIndex = MasterAxisCombo.Items.IndexOfObject(FSelectedAxis.MasterAxis);
						}
					}
					else
					{
						MasterAxisCombo.ItemIndex = 0;
					}
					SlaveOffsetEdit.Value = FSelectedAxis.SlaveOffset;
					SlaveSlopeEdit.Value = FSelectedAxis.SlaveSlope;
				}
				// Scaling and end-mode controls are disabled for a slave axis, like the start and
				// stop edits above.
				AxScalingCombo.Enabled = ! FSelectedAxis.IsSlaveAxis;
				AxAutrangeCheck.Enabled = ! FSelectedAxis.IsSlaveAxis;
				AxStartAutoCombo.Enabled = ! FSelectedAxis.IsSlaveAxis;
				AxStopAutoCombo.Enabled = ! FSelectedAxis.IsSlaveAxis;
				// Runs last, once the slave group's visibility is known. FCanSet is restored only
				// after it, so the layout work cannot trigger writes to the axes.
				SetMovingSlitEdits();
				FCanSet = true;
			}
			if (FundoStack != null)
			{
				FundoStack.Enabled = true;
			}
		}
		
		/// <summary>
		/// After the frame has been streamed in, visits every component it owns. Scroll boxes,
		/// panels and group boxes take their parent's background, and each numeric up-down gets the
		/// caption colour picker's height so the rows line up.
		/// </summary>
		protected internal override void Loaded()
		{
			base.Loaded();
			{
				int low = 0;
				int high = Borland.Vcl.TComponentHelper.get_ComponentCount(this) - 1;
				int i = low;
				
				if (high >= i)
				{
					high ++ ;
					do 
					{
						if (Borland.Vcl.TComponentHelper.get_Components(this, i) is Borland.Vcl.TScrollBox)
						{
							((Borland.Vcl.TScrollBox)Borland.Vcl.TComponentHelper.get_Components(this, i)).ParentBackground = true;
						}
						if (Borland.Vcl.TComponentHelper.get_Components(this, i) is Borland.Vcl.TPanel)
						{
							((Borland.Vcl.TPanel)Borland.Vcl.TComponentHelper.get_Components(this, i)).ParentBackground = true;
						}
						if (Borland.Vcl.TComponentHelper.get_Components(this, i) is Borland.Vcl.TGroupBox)
						{
							((Borland.Vcl.TGroupBox)Borland.Vcl.TComponentHelper.get_Components(this, i)).ParentBackground = true;
						}
						if (Borland.Vcl.TComponentHelper.get_Components(this, i) is RtFloatEdit.TRtNumericUpDn)
						{
							((RtFloatEdit.TRtNumericUpDn)Borland.Vcl.TComponentHelper.get_Components(this, i)).Height = AxCaptionColorPick.Height;
						}
						i ++ ;
					}
					while(!(i == high));
				}
			}
		}
		
		/// <summary>
		/// Narrows a double to a float for the axis properties that store floats. A double beyond
		/// float range becomes infinity in the cast and is rejected with OverflowException, as is
		/// NaN. Example: 1e39 becomes infinity and throws, while 1e38 passes. Tiny values only lose
		/// precision and are never rejected.
		/// </summary>
		private static float CheckFloatOverflow(double Value)
		{
			float result = (float)Value;
			if (float.IsInfinity(result) || float.IsNaN(result))
			{
				throw new System.OverflowException();
			}
			return result;
		}
		
		/// <summary>
		/// No setup of its own. All state starts at its defaults: FCanSet false, no axis, no list
		/// and the simple layout.
		/// </summary>
		public TRtAxisSettingsFrame(System.ComponentModel.Component AOwner): base(AOwner)
		{
		}
		
		/// <summary>
		/// Attaching a list puts every change handler into list mode, which applies each change to
		/// all entries selected in it. The setter does not refresh the controls.
		/// </summary>
		[BrowsableAttribute(true)]
		public Borland.Vcl.TCustomListBox RelatedAxesList
		{
			get
			{
				Borland.Vcl.TCustomListBox Result;
				Result = FAxesList;
				return Result;
			}
			set
			{
				SetRelatedAxesList(value);
			}
		}
		
		/// <summary>
		/// Setting it re-lays the frame through SetExtendedAxisOptions, which returns early when
		/// the value is unchanged.
		/// </summary>
		[BrowsableAttribute(true)]
		public bool ExtendedAxisOptions
		{
			get
			{
				bool Result;
				Result = FExtendedAxisOptions;
				return Result;
			}
			set
			{
				SetExtendedAxisOptions(value);
			}
		}
		
		/// <summary>
		/// Assigning a different axis reloads all controls. Assigning null leaves the controls as
		/// they are and turns the guarded handlers off.
		/// </summary>
		[BrowsableAttribute(true)]
		public RtAxis.TRtAxis SelectedAxis
		{
			get
			{
				RtAxis.TRtAxis Result;
				Result = FSelectedAxis;
				return Result;
			}
			set
			{
				SetSelectedAxis(value);
			}
		}
	}
}
