/*
 * Edits the settings of one chart series through a scrollable frame of panels and group boxes.
 * SetSelectedSeries decides which series objects the controls act on and fills the merge and band
 * combos. UpdateControls then copies the series values into the controls with FCanSet cleared, and
 * UpdateGroups shows, sizes and stacks only the panels that suit the series type. Each control
 * handler writes back to the series only while FCanSet is true, so the frame's own control updates
 * never echo into the series. Typed values commit on double-click or Enter, multi-step edits are
 * wrapped in undo groups when the series has an undo stack, and two vertical markers on the graph
 * let the calculation and display ranges of function series be dragged.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

namespace RtSeriesSettingsFrm
{
	[TUnitName("RtSeriesSettingsFrm")]
	public partial class TRtSeriesSettingsFrame : TFrame
	{
		public TImageList ButtonImages;
		public TTimer ErrorTimer;
		public RtFontDialog.TRtFontDialog FontDialog;
		public TPanel SeriesVisiblePanel;
		public TCheckBox SeriesVisibleCheck;
		public TGroupBox SeriesCaptionGroup;
		public TLabel MergeWithLab;
		public TCheckBox SeriesVisibleinLegendCheck;
		public RtCaptionEdit.TRtCaptionEdit SeriesLegendCaptionEdit;
		public TComboBox MergeLegendItemCombo;
		public TGroupBox SeriesStylesGroup;
		public TPanel SymbolStylesPanel;
		public TCheckBox SeriesSymbolCheck;
		public RtPointSymbolsCombo.TRtPointSymbolsCombo SeriesPointSymbols;
		public RtFloatEdit.TRtNumericUpDn SeriesSymbolSizeUpDown;
		public RtFloatEdit.TRtNumericUpDn SeriesSymbolBorderWidthUpDown;
		public RtColorPicker.TRtColorPickCombo SymbolForeColorPick;
		public RtColorPicker.TRtColorPickCombo SymbolBackColorPick;
		public TPanel AreaStylesPanel;
		public TCheckBox SeriesAreaCheck;
		public TPanel NormalFillPanel;
		public TLabel Label11;
		public TLabel Label12;
		public RtColorPicker.TRtColorPickCombo AreaForeColorPick;
		public RtColorPicker.TRtColorPickCombo AreaBackColorPick;
		public RtAreaStylesList.TRtAreaStylesList SeriesHatchStyles;
		public TRadioButton NormalRadio;
		public TPanel LineStylesPanel;
		public TCheckBox SeriesLineCheck;
		public RtDashStylesCombo.TRtDashStylesCombo SeriesDashStyles;
		public RtFloatEdit.TRtNumericUpDn SeriesLineWidthUpDown;
		public RtColorPicker.TRtColorPickCombo SeriesLineColorPick;
		public TCheckBox LineGradientCheck;
		public TPanel ErrorStylesPanel;
		public TCheckBox SeriesErrorsCheck;
		public RtDashStylesCombo.TRtDashStylesCombo ErrorsDashStyles;
		public RtFloatEdit.TRtNumericUpDn ErrorsLineWidthUpDown;
		public RtColorPicker.TRtColorPickCombo ErrorsColorPick;
		public TPanel ArrowPointPanel;
		public TLabel ArrowHeightLab;
		public TLabel ArrowLengthLab;
		public TLabel ArrowInnerLab;
		public RtFloatEdit.TRtNumericUpDn ArrowPointLengthUpDown;
		public RtFloatEdit.TRtNumericUpDn ArrowInnerLengthUpDown;
		public RtFloatEdit.TRtNumericUpDn ArrowHeightUpDown;
		public TPanel BarsPanel;
		public TLabel BarDistLab;
		public TLabel BarDepthLab;
		public TPanel BarTypePanel;
		public TRadioButton BarFlatRadio;
		public TRadioButton BarCylinderRadio;
		public TRadioButton BarCuboidRadio;
		public TPanel BarOverlaysPanel;
		public TLabel BarOvlLab;
		public TRadioButton BarStackRadio;
		public TRadioButton BarShiftRadio;
		public TPanel Panel4;
		public TLabel BarOrientLab;
		public TRadioButton BarHorizontalRadio;
		public TRadioButton BarVerticalRadio;
		public RtFloatEdit.TRtNumericUpDn BarDistanceUpDown;
		public RtFloatEdit.TRtNumericUpDn BarDepthUpDown;
		public TPanel OHLCPanel;
		public TLabel OHLCWidthLab;
		public TLabel OHLCLengthLab;
		public RtFloatEdit.TRtNumericUpDn OHLCLengthUpDown;
		public RtFloatEdit.TRtNumericUpDn OHLCWidthUpDown;
		public TPanel CandleStickPanel;
		public TLabel CandleWidthLab;
		public RtRichLabel.TRtRichLabel BearLab;
		public RtRichLabel.TRtRichLabel BullLab;
		public RtFloatEdit.TRtNumericUpDn CandleWidthUpDown;
		public RtColorPicker.TRtColorPickCombo BearColorPick;
		public RtColorPicker.TRtColorPickCombo BullColorPick;
		public TCheckBox CandleSameShadowCheck;
		public TPanel BubblePanel;
		public TCheckBox EllipticalCheck;
		public TPanel OutliersPanel;
		public TCheckBox ShowOutliersCheck;
		public TPanel BandPanel;
		public TLabel BandLab;
		public TComboBox BandToCombo;
		public TGroupBox LabelGroup;
		public TLabel LabFromLab;
		public TLabel LabSizeLab;
		public TLabel LabFormatLab;
		public RtCaptionEdit.TRtCaptionEdit LabCaptionsEdit;
		public TComboBox LabPositionCombo;
		public TBitBtn LabFontBtn;
		public RtColorPicker.TRtColorPickCombo LabColorPick;
		public RtFloatEdit.TRtNumericUpDn LabSizeUpDown;
		public TCheckBox LabVerticalCheck;
		public TEdit LabFormatEdit;
		public TComboBox LabFromCombo;
		public TGroupBox CalculationsGroup;
		public TLabel RangeStartLab;
		public TLabel RangeStopLab;
		public TLabel RangeCalcLab;
		public TLabel RangeDisplLab;
		public TImage Image1;
		public RtFloatEdit.TRtDoubleEdit RangeCalcStartEdit;
		public RtFloatEdit.TRtDoubleEdit RangeCalcStopEdit;
		public RtFloatEdit.TRtDoubleEdit RangeDispStartEdit;
		public RtFloatEdit.TRtDoubleEdit RangeDispStopEdit;
		public TCheckBox RangeCalcStartAutoCheck;
		public TCheckBox RangeCalcStopAutoCheck;
		public TCheckBox RangeDispStartAutoCheck;
		public TCheckBox RangeDispStopAutoCheck;
		public TCheckBox RangeCoupleCheck;
		public TCheckBox CalcClipYCheck;
		public TToolBar InteractiveCalcRangeBar;
		public TToolButton InteractiveCalcRangeBtn;
		public TToolBar InteractiveDispRangeBar;
		public TToolButton InteractiveDispRangeBtn;
		public TGroupBox CalcLinRegGroup;
		public TLabel OffsLab;
		public TCheckBox FixedOffsCheck;
		public RtFloatEdit.TRtDoubleEdit OffsetEdit;
		public TGroupBox CalcPolinomialGroup;
		public TLabel PoliOrderLab;
		public RtRichLabel.TRtRichLabel PoliFormulaLab;
		public RtFloatEdit.TRtNumericUpDn PoliOrderUpDown;
		public TGroupBox CalcFitGroup;
		public TPanel FitIteraPanel;
		public TLabel IterationsLab;
		public RtIntegerEdit.TRtIntegerEdit IterationsEdit;
		public TRadioButton OptimizeVarianceRadio;
		public TRadioButton OptimizeCovarianceRadio;
		public TPanel ExpressionPanel;
		public TLabel ExpressionLab;
		public TEdit ExpressionEdit;
		public TPanel FitPanel;
		public TSpeedButton MinusBtn;
		public TSpeedButton PlusBtn;
		public TSpeedButton DoFitBtn;
		public TScrollBox FitVarsScroll;
		public TGroupBox CalcMovingAverageGroup;
		public TLabel MovAvgMethLab;
		public TLabel NLab;
		public RtRichLabel.TRtRichLabel AlphaLab;
		public TComboBox MovAvgMethCombo;
		public TPanel NasPanel;
		public TRadioButton NAsCountRadio;
		public TRadioButton NAsDistanceRadio;
		public TRadioButton OnlyDownRadio;
		public TRadioButton UpAndDnRadio;
		public RtFloatEdit.TRtDoubleEdit NEdit;
		public RtFloatEdit.TRtDoubleEdit AlphaEdit;
		public TGroupBox CalcInterpolationGroup;
		public TLabel IntMethLab;
		public TLabel IntWeightLab;
		public RtFloatEdit.TRtDoubleEdit IntSmoothEdit;
		public RtFloatEdit.TRtDoubleEdit IntWeightEdit;
		public TComboBox IntMethCombo;
		public TCheckBox IntSmoothCheck;
		public TGroupBox AssignmentsGroup;
		public TPanel XYAxAssignPanel;
		public TLabel AssXLab;
		public TLabel AssYLab;
		public TComboBox AssXCombo;
		public TComboBox AssYCombo;
		public TPanel XYDataAssignPanel;
		public TLabel AssXDatLab;
		public TLabel AssYDatLab;
		public TComboBox AssXDataCombo;
		public TComboBox AssYDataCombo;
		public TPanel WeightAssignPanel;
		public TLabel AssWeightLab;
		public TComboBox AssWeightCombo;
		public TPanel RadiusAssignPanel;
		public TLabel AssRadiusLab;
		public TComboBox AssRadiusCombo;
		public TPanel ArrowDeltaPanel;
		public RtRichLabel.TRtRichLabel AssArrXLab;
		public RtRichLabel.TRtRichLabel AssArrYLab;
		public TComboBox AssArrowXCombo;
		public TComboBox AssArrowYCombo;
		public TPanel AssignOHLCPanel;
		public TLabel AssOpenLab;
		public TLabel AssHighLab;
		public TLabel AssLowLab;
		public TLabel AssCloseLab;
		public TComboBox AssOpenCombo;
		public TComboBox AssHighCombo;
		public TComboBox AssLowCombo;
		public TComboBox AssCloseCombo;
		public TPanel AssignErrorsPanel;
		public RtRichLabel.TRtRichLabel AssErrXPlusLab;
		public RtRichLabel.TRtRichLabel AssErrXMinusLab;
		public RtRichLabel.TRtRichLabel AssErrYPlusLab;
		public RtRichLabel.TRtRichLabel AssErrYMinusLab;
		public TComboBox AssErrXPlusCombo;
		public TComboBox AssErrXMinusCombo;
		public TComboBox AssErrYPlusCombo;
		public TComboBox AssErrYMinusCombo;
		public RtGradientFrm.TRtGradientFrame LineGradientFrame;
		public RtGradientFrm.TRtGradientFrame AreaGradientFrame;
		/// <summary>
		/// Write-back guard. It is true only after UpdateControls has loaded the controls, and
		/// handlers skip their work while it is false. Code that sets control values itself clears
		/// it around the change, so the events that follow do not write back into the series.
		/// </summary>
		internal bool FCanSet;
		/// <summary>
		/// When true, the bar label source, format and caption-list controls are offered, and
		/// SetLabelGroupHeight may pick the taller label group.
		/// </summary>
		internal bool FExtendedBarLabelOptions;
		internal bool FShowOutliersSupport;
		/// <summary>
		/// Records that this frame installed CalcError as the series' OnCalculationError, so only a
		/// handler this frame added is removed again on a series change or on destroy.
		/// </summary>
		internal bool FOnErrorSet;
		/// <summary>
		/// Set true by the constructor; chooses between the draggable range markers with their
		/// toolbar buttons and the auto check boxes for the function ranges.
		/// </summary>
		internal bool FInteractiveCalculationRanges;
		/// <summary>
		/// Designer mode shows the data assignments and the merge combo, and edits the selected
		/// series directly instead of redirecting through merged legend items.
		/// </summary>
		internal bool FAsDesigner;
		internal bool FShowFitCovariance;
		/// <summary>
		/// Created on first need by RangeMarkersToParent and then reused; MarkerMoved orders the
		/// two by min and max, so either marker may be the left edge.
		/// </summary>
		internal RtMarkers.TRtVerticalMarker FRangeMarker1;
		internal RtMarkers.TRtVerticalMarker FRangeMarker2;
		/// <summary>
		/// Graph that hosts the selected series' Y axis, or null when that axis is not parented by
		/// a TRtGraph2D; the range markers are placed on it.
		/// </summary>
		internal RtGraph2D.TRtGraph2D FGraph;
		internal TListBox FSeriesList;
		/// <summary>
		/// Series whose line, area, bar and calculation settings are edited; it can differ from
		/// FTopSeries when legend items are merged.
		/// </summary>
		internal RtSeries.TRtSeries FSelectedSeries;
		/// <summary>
		/// Series exactly as passed to SetSelectedSeries; visibility, legend inclusion and caption
		/// are read from and written to it.
		/// </summary>
		internal RtSeries.TRtSeries FTopSeries;
		/// <summary>
		/// Series whose point symbol and error indicator styles are edited; it may be the series
		/// merged with FTopSeries.
		/// </summary>
		internal RtSeries.TRtSeries FPointSeries;
		/// <summary>
		/// Undo stack of the resolved FSelectedSeries, refreshed on each selection; it may be null,
		/// so callers check it before grouping.
		/// </summary>
		internal RtUndoStack.TRtUndoStack FUndoStack;

		/// <summary>
		/// Delphi-style copy: index is 1-based, an index below 1 is treated as 1, and count is
		/// clipped to the end of the string. For example CopyText("abcd", 2, 10) returns "bcd". A
		/// null string, an index past the end, or a count of zero or less gives an empty string.
		/// </summary>
		private static string CopyText(string s, int index, int count)
		{
			if (s==null)
			{
				return "";
			}
			if (index<1)
			{
				index = 1;
			}
			if (index>s.Length || count<=0)
			{
				return "";
			}
			if (count>s.Length-index+1)
			{
				count = s.Length-index+1;
			}
			return s.Substring(index-1, count);
		}

		/// <summary>
		/// Writes to FTopSeries, so visibility follows the series the caller selected even when the
		/// other settings are redirected to a merged series.
		/// </summary>
		public void SeriesVisibleCheckClick(object Sender)
		{
			if (FCanSet)
			{
				FTopSeries.Visible = SeriesVisibleCheck.Checked;
			}
		}

		public void SeriesVisibleinLegendCheckClick(object Sender)
		{
			if (FCanSet)
			{
				FTopSeries.IncludeInLegend = SeriesVisibleinLegendCheck.Checked;
			}
		}

		/// <summary>
		/// The caption also goes to FTopSeries rather than to the redirected FSelectedSeries.
		/// </summary>
		public void SeriesLegendCaptionEditDblClick(object Sender)
		{
			if (FCanSet)
			{
				FTopSeries.Caption = SeriesLegendCaptionEdit.Caption;
			}
		}

		/// <summary>
		/// Enter is routed to the edit's OnDblClick, so Enter and double-click both commit the
		/// value. The many *DblClick handlers are the commit points for typed values. Sender must
		/// be an edit with OnDblClick assigned.
		/// </summary>
		public void RetKeyPressed(object Sender, ref char Key)
		{
		    // Any other key passes through unchanged, and Key is not cleared after Enter either.
		    if (Key=='\r')
		    {
		        (Sender as TCustomEdit).OnDblClick(Sender);
		    }
		}

		/// <summary>
		/// Item 0 is the "(None)" entry with a null object, so choosing it makes the as cast yield
		/// null and clears the merge.
		/// </summary>
		public void MergeLegendItemComboSelect(object Sender)
		{
			if (FCanSet)
			{
				FSelectedSeries.MergeLegendItemWith = MergeLegendItemCombo.Items.get_Objects(MergeLegendItemCombo.ItemIndex) as RtSeries.TRtSeries;
			}
		}

		/// <summary>
		/// Owner-draw handler for the merge combo. Each row shows a 46-pixel-wide preview that the
		/// series draws itself, followed by its caption rendered as a rich label starting 50 pixels
		/// from the row's left edge.
		/// </summary>
		public void MergeLegendItemComboDrawItem(TWinControl Control, int Index, TRect Rect, TOwnerDrawState State)
		{
		    System.Drawing.Graphics g;
		    TColor back, txt;
		    RtLegend.TRtLegendItemDrawArgs DrawArgs = default(RtLegend.TRtLegendItemDrawArgs);
		    RtRichLabel.TRtRichCaptionRec rrlo = default(RtRichLabel.TRtRichCaptionRec);
		    System.Drawing.Rectangle rr = default(System.Drawing.Rectangle);
		    if (Index>=0 && Index<(Control as TComboBox).Items.Count)
		    {
		        // A GDI+ Graphics is wrapped around the combo canvas handle for antialiased
		        // drawing and is freed in the finally block below.
		        g = System.Drawing.Graphics.FromHdc(new IntPtr((int)((TComboBox)((Control as TComboBox))).Canvas.Handle));
		        g.SmoothingMode = SmoothingMode.HighQuality;
		        try
		        {
		            // Selected rows use the system highlight pair named in the comments below;
		            // other rows use the combo's own background and font colour.
		            if (((int)State & (int)TOwnerDrawState.odSelected)!=0)
		            {
		                back = unchecked((TColor)(-16777203)); // clHighlight;
		                txt = unchecked((TColor)(-16777202)); // clHighlightText;
		            }
		            else
		            {
		                back = (Control as TComboBox).Color;
		                txt = (Control as TComboBox).Font.Color;
		            }
		            ((TComboBox)((Control as TComboBox))).Canvas.Brush.Color = back;
		            ((TComboBox)((Control as TComboBox))).Canvas.FillRect(Rect);
		            // The preview rectangle sits 1 pixel below and 2 pixels right of the row
		            // corner and is 3 pixels shorter than ItemHeight.
		            DrawArgs.Graphics = g;
		            DrawArgs.Rect.Y = Rect.Top+1;
		            DrawArgs.Rect.X = Rect.Left+2;
		            DrawArgs.Rect.Width = 46;
		            DrawArgs.Rect.Height = (Control as TComboBox).ItemHeight-3;
		            DrawArgs.Index = Index;
		            // Index 0 carries a null object, so it gets no preview.
		            if (Index>0)
		            {
		                ((RtSeries.TRtSeries)((Control as TComboBox).Items.get_Objects(Index))).DrawListItem(DrawArgs);
		            }
		            rr.X = Rect.Left;
		            rr.Y = Rect.Top;
		            rr.Width = Rect.Right-Rect.Left;
		            rr.Height = Rect.Bottom-Rect.Top;
		            // Clipping to the row keeps the caption from painting into neighbouring rows.
		            g.SetClip(rr, CombineMode.Replace);
		            rrlo.Angle = 0;
		            rrlo.Align = RtRichLabel.TRtContentAlignment.MiddleLeft;
		            // The font is borrowed from PoliFormulaLab, so the rich captions in the frame
		            // share one font; the colour override follows the row state.
		            rrlo.Font = PoliFormulaLab.get_Font();
		            rrlo.FColorOverride = RtGDI.Units.RtGDI.TColorToARGB(txt);
		            // Index 0 shows its list string and other rows show the series' ToString, so
		            // the "S" strings stored by SetSelectedSeries never appear.
		            if (Index==0)
		            {
		                rrlo.Caption = (Control as TComboBox).Items.get_Strings(Index);
		            }
		            else
		            {
		                rrlo.Caption = ((Control as TComboBox).Items.get_Objects(Index) as RtSeries.TRtSeries).ToString();
		            }
		            rrlo.X = checked((float)checked(Rect.Left+50));
		            // Vertical centre of the row. For example Top 20 and Bottom 38 give 29.0, and
		            // the MiddleLeft alignment centres the caption on that line.
		            rrlo.Y = checked((float)checked((Rect.Top+Rect.Bottom) / 2.0));
		            rrlo.PaintGr(g);
		        }
		        finally
		        {
		            TObjectHelper.Free(g);
		        }
		    }
		}

		/// <summary>
		/// Line settings act on FSelectedSeries, which for a point series merged in the legend may
		/// be its partner series.
		/// </summary>
		public void SeriesLineCheckClick(object Sender)
		{
			if (FCanSet)
			{
				FSelectedSeries.Line.Visible = SeriesLineCheck.Checked;
			}
		}

		public void SeriesDashStylesValueChanged(object Sender)
		{
			if (FCanSet)
			{
				FSelectedSeries.Line.DashStyle = SeriesDashStyles.DashStyle;
			}
		}
		
		/// <summary>
		/// The width is mirrored into the dash-style combo so its preview draws at the new width.
		/// </summary>
		public void SeriesLineWidthUpDownValueChanged(object Sender)
		{
			if (FCanSet)
			{
				FSelectedSeries.Line.Width = checked((float)SeriesLineWidthUpDown.Value);
				SeriesDashStyles.LineWidth = FSelectedSeries.Line.Width;
			}
		}

		public void SeriesLineColorPickChanged(object Sender)
		{
			if (FCanSet)
			{
				FSelectedSeries.Line.Color = SeriesLineColorPick.ActiveColor;
				SeriesDashStyles.LineColor = FSelectedSeries.Line.Color;
				// The preview background is the contrast colour of the line colour, so light and
				// dark lines both stay visible.
				SeriesDashStyles.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGroundARGB(FSelectedSeries.Line.Color));
				// Choosing a solid colour unchecks the line gradient. When Checked changes, VCL
				// raises the check box's click event, which runs LineGradientCheckClick while
				// FCanSet is true.
				LineGradientCheck.Checked = false;
			}
		}

		/// <summary>
		/// Order matters. The gradient flag is set first because DoSeriesDashStylesInvalidate reads
		/// it to pick the preview colour. Then the line panel height changes, and UpdateGroups
		/// restacks the panels.
		/// </summary>
		public void LineGradientCheckClick(object Sender)
		{
			if (FCanSet)
			{
				FSelectedSeries.Line.Gradient.Visible = LineGradientCheck.Checked;
				DoSeriesDashStylesInvalidate(this);
				SetLineGradientWin();
				UpdateGroups();
			}
		}

		/// <summary>
		/// SetGradientWin resizes the area panel to 167 pixels when area is on and to 25 when it is
		/// off, then lays out the groups again.
		/// </summary>
		public void SeriesAreaCheckClick(object Sender)
		{
			if (FCanSet)
			{
				FSelectedSeries.Area.Visible = SeriesAreaCheck.Checked;
				SetGradientWin();
			}
		}

		/// <summary>
		/// Normal fill means no gradient. Checking it clears all three gradient radios. Unchecking
		/// it re-checks the radio that matches the stored gradient style and leaves all of them
		/// unchecked for any other style.
		/// </summary>
		public void NormalRadioClick(object Sender)
		{
			if (FCanSet)
			{
				FSelectedSeries.Area.Gradient.Visible = !NormalRadio.Checked;
				if (NormalRadio.Checked)
				{
					AreaGradientFrame.LinearRadio.Checked = false;
					AreaGradientFrame.RadialRadio.Checked = false;
					AreaGradientFrame.EllipticalRadio.Checked = false;
				}
				else
				{
					switch (FSelectedSeries.Area.Gradient.Style)
					{
					    case RtStyles.TRtGradientStyle.Linear:
					        AreaGradientFrame.LinearRadio.Checked = true;
					        break;
					    case RtStyles.TRtGradientStyle.Radial:
					        AreaGradientFrame.RadialRadio.Checked = true;
					        break;
					    case RtStyles.TRtGradientStyle.Elliptical:
					        AreaGradientFrame.EllipticalRadio.Checked = true;
					        break;
					    default:
					        break;
					}
				}
				SetGradientWin();
			}
		}

		/// <summary>
		/// Click handler of the three gradient radios, attached in Loaded. FCanSet is cleared while
		/// NormalRadio is unchecked, so NormalRadioClick does not hide the gradient.
		/// AreaGradientFrame.RadioChanged handles the chosen style before the gradient is made
		/// visible.
		/// </summary>
		public void GradientRadioClick(object Sender)
		{
			if (FCanSet)
			{
				FCanSet = false;
				NormalRadio.Checked = false;
				AreaGradientFrame.RadioChanged(Sender);
				FSelectedSeries.Area.Gradient.Visible = true;
				SetGradientWin();
				FCanSet = true;
			}
		}

		/// <summary>
		/// Both area colours are mirrored into the hatch style list so its previews use them.
		/// </summary>
		public void AreaForeColorPickChanged(object Sender)
		{
			if (FCanSet)
			{
				FSelectedSeries.Area.ForeColor = AreaForeColorPick.ActiveColor;
				SeriesHatchStyles.AreaForeColor = FSelectedSeries.Area.ForeColor;
			}
		}

		public void AreaBackColorPickChanged(object Sender)
		{
			if (FCanSet)
			{
				FSelectedSeries.Area.BackColor = AreaBackColorPick.ActiveColor;
				SeriesHatchStyles.AreaBackColor = FSelectedSeries.Area.BackColor;
			}
		}

		public void SeriesHatchStylesValueChanged(object Sender)
		{
			if (FCanSet)
			{
				FSelectedSeries.Area.AreaStyle = SeriesHatchStyles.AreaStyle;
			}
		}

		/// <summary>
		/// UpdateGroups shows the band panel only for line series. Index 0 is "(None)". Any other
		/// choice checks the area box and disables it, because SeriesAreaCheck is enabled only at
		/// index 0.
		/// </summary>
		public void BandToComboSelect(object Sender)
		{
			if (FCanSet)
			{
				RtSeries.TRtLineSeries rr = (RtSeries.TRtLineSeries)FSelectedSeries;
				rr.DrawBandTo = BandToCombo.Items.get_Objects(BandToCombo.ItemIndex) as RtSeries.TRtLineSeries;
				SeriesAreaCheck.Enabled = BandToCombo.ItemIndex==0;
				if (rr.DrawBandTo!=null)
				{
					SeriesAreaCheck.Checked = true;
				}
			}
		}

		/// <summary>
		/// Symbol settings go to FPointSeries, not FSelectedSeries; UpdateGroups shows the symbol
		/// panel only when FPointSeries is a TRtPointSeries.
		/// </summary>
		public void SeriesSymbolCheckClick(object Sender)
		{
			if (FCanSet)
			{
				RtSeries.TRtPointSeries rr = (RtSeries.TRtPointSeries)FPointSeries;
				rr.PointSymbol.Visible = SeriesSymbolCheck.Checked;
			}
		}

		public void SeriesPointSymbolsValueChanged(object Sender)
		{
			if (FCanSet)
			{
				RtSeries.TRtPointSeries rr = (RtSeries.TRtPointSeries)FPointSeries;
				rr.PointSymbol.PointSymbol = SeriesPointSymbols.Symbol;
			}
		}

		/// <summary>
		/// Symbol size can change how tall a series row must be, so the series list item height is
		/// recomputed.
		/// </summary>
		public void SeriesSymbolSizeUpDownValueChanged(object Sender)
		{
			if (FCanSet)
			{
				RtSeries.TRtPointSeries rr = (RtSeries.TRtPointSeries)FPointSeries;
				rr.PointSymbol.Size = checked((float)SeriesSymbolSizeUpDown.Value);
				TestSeriesItemHeight();
			}
		}

		/// <summary>
		/// Border width and both colours are mirrored into the symbol combo so its glyphs preview
		/// the current symbol.
		/// </summary>
		public void SeriesSymbolBorderWidthUpDownValueChanged(object Sender)
		{
			if (FCanSet)
			{
				RtSeries.TRtPointSeries rr = (RtSeries.TRtPointSeries)FPointSeries;
				rr.PointSymbol.BorderLineWidth = checked((float)SeriesSymbolBorderWidthUpDown.Value);
				SeriesPointSymbols.SymbolBorderLineWidth = rr.PointSymbol.BorderLineWidth;
			}
		}

		public void SymbolForeColorPickChanged(object Sender)
		{
			if (FCanSet)
			{
				RtSeries.TRtPointSeries rr = (RtSeries.TRtPointSeries)FPointSeries;
				rr.PointSymbol.BorderColor = SymbolForeColorPick.ActiveColor;
				SeriesPointSymbols.SymbolBorderColor = rr.PointSymbol.BorderColor;
			}
		}

		public void SymbolBackColorPickChanged(object Sender)
		{
			if (FCanSet)
			{
				RtSeries.TRtPointSeries rr = (RtSeries.TRtPointSeries)FPointSeries;
				rr.PointSymbol.FillColor = SymbolBackColorPick.ActiveColor;
				SeriesPointSymbols.SymbolFillColor = rr.PointSymbol.FillColor;
			}
		}

		/// <summary>
		/// Error indicator styles also target FPointSeries; their panel is shown only when it is a
		/// TRtPointWithErrorSeries.
		/// </summary>
		public void SeriesErrorsCheckClick(object Sender)
		{
			if (FCanSet)
			{
				RtSeries.TRtPointWithErrorSeries rr = (RtSeries.TRtPointWithErrorSeries)FPointSeries;
				rr.ErrorIndicator.Visible = SeriesErrorsCheck.Checked;
			}
		}

		public void ErrorsDashStylesValueChanged(object Sender)
		{
			if (FCanSet)
			{
				RtSeries.TRtPointWithErrorSeries rr = (RtSeries.TRtPointWithErrorSeries)FPointSeries;
				rr.ErrorIndicator.DashStyle = ErrorsDashStyles.DashStyle;
			}
		}

		public void ErrorsLineWidthUpDownValueChanged(object Sender)
		{
			if (FCanSet)
			{
				RtSeries.TRtPointWithErrorSeries rr = (RtSeries.TRtPointWithErrorSeries)FPointSeries;
				rr.ErrorIndicator.Width = checked((float)ErrorsLineWidthUpDown.Value);
				ErrorsDashStyles.LineWidth = rr.ErrorIndicator.Width;
			}
		}

		public void ErrorsColorPickChanged(object Sender)
		{
			if (FCanSet)
			{
				RtSeries.TRtPointWithErrorSeries rr = (RtSeries.TRtPointWithErrorSeries)FPointSeries;
				rr.ErrorIndicator.Color = ErrorsColorPick.ActiveColor;
				ErrorsDashStyles.LineColor = rr.ErrorIndicator.Color;
				// Same contrast-background rule as the series line preview.
				ErrorsDashStyles.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGroundARGB(rr.ErrorIndicator.Color));
			}
		}

		/// <summary>
		/// The arrow head sizes are converted from the updown's value to float with overflow
		/// checking.
		/// </summary>
		public void ArrowHeightUpDownValueChanged(object Sender)
		{
			if (FCanSet)
			{
				RtArrows.TRtArrows rr = (RtArrows.TRtArrows)FSelectedSeries;
				rr.Arrow.PointHeight = checked((float)ArrowHeightUpDown.Value);
			}
		}

		public void ArrowPointLengthUpDownValueChanged(object Sender)
		{
			if (FCanSet)
			{
				RtArrows.TRtArrows rr = (RtArrows.TRtArrows)FSelectedSeries;
				rr.Arrow.PointLength = checked((float)ArrowPointLengthUpDown.Value);
			}
		}

		public void ArrowInnerLengthUpDownValueChanged(object Sender)
		{
			if (FCanSet)
			{
				RtArrows.TRtArrows rr = (RtArrows.TRtArrows)FSelectedSeries;
				rr.Arrow.InnerLength = checked((float)ArrowInnerLengthUpDown.Value);            
			}
		}

		public void EllipticalCheckClick(object Sender)
		{
			if (FCanSet)
			{
				RtBubbles.TRtBubbles rr = (RtBubbles.TRtBubbles)FSelectedSeries;
				rr.Elliptical = EllipticalCheck.Checked;
			}
		}

		/// <summary>
		/// Reads whichever of the three bar style radios is checked. Non-flat styles force a plain
		/// solid fill: normal radio, no line or area gradient, area style Total. They also disable
		/// the width, back colour, hatch and gradient controls, which stay enabled only for flat
		/// bars.
		/// </summary>
		public void BarFlatRadioClick(object Sender)
		{
			if (FCanSet)
			{
				RtBars.TRtBars rr = (RtBars.TRtBars)FSelectedSeries;
				if (BarFlatRadio.Checked)
				{
					rr.BarStyle = RtBars.TRtBarStyle.Flat;
				}
				else if (BarCuboidRadio.Checked)
				{
					rr.BarStyle = RtBars.TRtBarStyle.Cuboid;
				}
				else if (BarCylinderRadio.Checked)
				{
					rr.BarStyle = RtBars.TRtBarStyle.Cylinder;
				}
				if (!BarFlatRadio.Checked)
				{
					NormalRadio.Checked = true;
					LineGradientCheck.Checked = false;
					FSelectedSeries.Area.Gradient.Visible = false;
					SeriesHatchStyles.AreaStyle = RtGDI.TRtAreaStyle.Total;
				}
				LineGradientCheck.Enabled = BarFlatRadio.Checked;
				SeriesLineWidthUpDown.Enabled = BarFlatRadio.Checked;
				AreaBackColorPick.Enabled = BarFlatRadio.Checked;
				SeriesHatchStyles.Enabled = BarFlatRadio.Checked;
				AreaGradientFrame.LinearRadio.Enabled = BarFlatRadio.Checked;
				AreaGradientFrame.RadialRadio.Enabled = BarFlatRadio.Checked;
				AreaGradientFrame.EllipticalRadio.Enabled = BarFlatRadio.Checked;
				// In UpdateGroups the area panel height depends on the bar style, and the series
				// list previews depend on it as well, so both are refreshed.
				UpdateGroups();
				FSeriesList.Invalidate();
			}
		}

		public void BarShiftRadioClick(object Sender)
		{
			if (FCanSet)
			{
				RtBars.TRtBars rr = (RtBars.TRtBars)FSelectedSeries;
				if (BarShiftRadio.Checked)
				{
					rr.OverlayStyle = RtBars.TRtBarsOverlayStyle.Shift;
				}
				else
				{
					rr.OverlayStyle = RtBars.TRtBarsOverlayStyle.Stack;
				}
			}
		}

		/// <summary>
		/// The orientation is written only when it differs, so a click that leaves it unchanged
		/// does nothing. In designer mode the X and Y data combos are then re-read from the series.
		/// </summary>
		public void BarVerticalRadioClick(object Sender)
		{
			if (FCanSet)
			{
			    RtBars.TRtBars rr = (RtBars.TRtBars)(FSelectedSeries);
			    if (rr.BarsHorizontal!=BarHorizontalRadio.Checked)
			    {
			        rr.BarsHorizontal = BarHorizontalRadio.Checked;
			        if (FAsDesigner)
			        {
			            SetVecCombo(AssXDataCombo, FSelectedSeries.XData);
			            SetVecCombo(AssYDataCombo, FSelectedSeries.YData);
			        }
			    }
			}
		}

		public void BarDistanceUpDownValueChanged(object Sender)
		{
			if (FCanSet)
			{
			    RtBars.TRtBars rr = (RtBars.TRtBars)FSelectedSeries;
				rr.ClassesDistance = BarDistanceUpDown.Value;
			}
		}

		public void BarDepthUpDownValueChanged(object Sender)
		{
			if (FCanSet)
			{
				RtBars.TRtBars rr = (RtBars.TRtBars)FSelectedSeries;
				rr.Depth3D = BarDepthUpDown.Value;
			}
		}

		/// <summary>
		/// OHLC and candle widths change the series list row previews, so the item height is
		/// recomputed after each change.
		/// </summary>
		public void OHLCWidthUpDownValueChanged(object Sender)
		{
			if (FCanSet)
			{
				RtOHLC.TRtOHLC rr = (RtOHLC.TRtOHLC)FSelectedSeries;
				rr.BarWidth = checked((float)OHLCWidthUpDown.Value);
				TestSeriesItemHeight();
			}
		}

		public void OHLCLengthUpDownValueChanged(object Sender)
		{
			if (FCanSet)
			{
				RtOHLC.TRtOHLC rr = (RtOHLC.TRtOHLC)FSelectedSeries;
				rr.IndicatorLength = checked((float)OHLCLengthUpDown.Value);
				TestSeriesItemHeight();
			}
		}

		public void CandleWidthUpDownValueChanged(object Sender)
		{
			if (FCanSet)
			{
				RtOHLC.TRtCandleSticks rr = (RtOHLC.TRtCandleSticks)FSelectedSeries;
				rr.BarWidth = checked((float)CandleWidthUpDown.Value);
				TestSeriesItemHeight();
			}
		}

		public void BearColorPickChanged(object Sender)
		{
			if (FCanSet)
			{
				RtOHLC.TRtCandleSticks rr = (RtOHLC.TRtCandleSticks)FSelectedSeries;
				rr.BearColor = BearColorPick.ActiveColor;
			}
		}

		public void BullColorPickChanged(object Sender)
		{
			if (FCanSet)
			{
				RtOHLC.TRtCandleSticks rr = (RtOHLC.TRtCandleSticks)FSelectedSeries;
				rr.BullColor = BullColorPick.ActiveColor;
			}
		}

		public void CandleSameShadowCheckClick(object Sender)
		{
			if (FCanSet)
			{
				RtOHLC.TRtCandleSticks rr = (RtOHLC.TRtCandleSticks)FSelectedSeries;
				rr.ShadowsSameColorAsFill = CandleSameShadowCheck.Checked;
			}
		}

		public void ShowOutliersCheckClick(object Sender)
		{
			if (FCanSet)
			{
				FSelectedSeries.OutliersVisible = ShowOutliersCheck.Checked;
			}
		}

		/// <summary>
		/// The combo index is cast straight to the enum ordinal, so the combo items must follow the
		/// enum order.
		/// </summary>
		public void LabPositionComboSelect(object Sender)
		{
			if (FCanSet)
			{
				RtBars.TRtBars rr = (RtBars.TRtBars)FSelectedSeries;
				rr.LabelPosition = (RtBars.TRtBarLabelPosition)checked((byte)LabPositionCombo.ItemIndex);
			}
		}

		/// <summary>
		/// With extended options, the format edit is hidden for CaptionsList, and the captions edit
		/// is shown for CaptionsList or for ordinals 3 and 4. UpdateControls and
		/// SetLabelGroupHeight repeat the same rule, and the latter sizes the group to match.
		/// </summary>
		public void LabFromComboSelect(object Sender)
		{
			if (FCanSet)
			{
				RtBars.TRtBars rr = (RtBars.TRtBars)FSelectedSeries;
				rr.LabelFrom = (RtBars.TRtLabelStyle)checked((byte)LabFromCombo.ItemIndex);
				LabFormatEdit.Visible = FExtendedBarLabelOptions && rr.LabelFrom!=RtBars.TRtLabelStyle.CaptionsList;
				LabFormatLab.Visible = LabFormatEdit.Visible;
				LabCaptionsEdit.Visible = FExtendedBarLabelOptions && (rr.LabelFrom==RtBars.TRtLabelStyle.CaptionsList || ((byte)rr.LabelFrom>=3 && (byte)rr.LabelFrom<5));
				SetLabelGroupHeight();
			}
		}

		/// <summary>
		/// Runs whatever FCanSet is. After the dialog is accepted, FCanSet is cleared while the
		/// captions edit and colour picker are synced, so LabColorPickChanged does not write the
		/// colour back.
		/// </summary>
		public void LabFontBtnClick(object Sender)
		{
			RtBars.TRtBars rr = (RtBars.TRtBars)FSelectedSeries;
			FontDialog.Font = rr.Font;
			if (FontDialog.Execute())
			{
				FCanSet = false;
				rr.Font = FontDialog.Font;
				LabCaptionsEdit.Font.Name = FontDialog.Font.Name;
				LabCaptionsEdit.Font.Style = FontDialog.Font.Style;
				LabCaptionsEdit.Font.Color = FontDialog.Font.Color;
				// The captions edit takes the label font and a background that contrasts with the
				// label colour.
				LabCaptionsEdit.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGroundARGB(rr.LabelColor));
				LabColorPick.ActiveColor = rr.LabelColor;
				FCanSet = true;
			}
		}

		public void LabColorPickChanged(object Sender)
		{
			if (FCanSet)
			{
				RtBars.TRtBars rr = (RtBars.TRtBars)FSelectedSeries;
				rr.LabelColor = LabColorPick.ActiveColor;
				LabCaptionsEdit.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGroundARGB(rr.LabelColor));
				LabCaptionsEdit.Font.Color = RtGDI.Units.RtGDI.ARGBToTColor(rr.LabelColor);
			}
		}

		public void LabFormatEditDblClick(object Sender)
		{
			if (FCanSet)
			{
				RtBars.TRtBars rr = (RtBars.TRtBars)FSelectedSeries;
				rr.LabelFormat = LabFormatEdit.Text;
			}
		}

		public void LabSizeUpDownValueChanged(object Sender)
		{
			if (FCanSet)
			{
				RtBars.TRtBars rr = (RtBars.TRtBars)FSelectedSeries;
				rr.LabelSize = checked((float)LabSizeUpDown.Value);
			}
		}

		public void LabVerticalCheckClick(object Sender)
		{
			if (FCanSet)
			{
				RtBars.TRtBars rr = (RtBars.TRtBars)FSelectedSeries;
				rr.LabelVertical = LabVerticalCheck.Checked;
			}
		}

		/// <summary>
		/// Splits the multi-line captions text at carriage returns into the bars' caption list,
		/// inside one undo group. For "A\rB" the first pass finds the break at 2 and adds "A"; the
		/// second finds none and adds "B". Text that ends in a break adds a final empty caption,
		/// and empty text adds one empty caption.
		/// </summary>
		public void LabCaptionsEditDblClick(object Sender)
		{
			int i;
			int j;
			if (FCanSet)
			{
				RtBars.TRtBars rr = (RtBars.TRtBars)FSelectedSeries;
				if (FUndoStack!=null)
				{
					FUndoStack.StartGroup(RtLocalize.Units.RtLocalize.sBarsCaptionsList);
				}
				rr.Captions.Clear();
				j = 1;
				do
				{
					// PosEx returns 0 when no break remains at or after j, which ends the loop
					// after the last piece.
					i = StrUtils.PosEx("\r", LabCaptionsEdit.Caption, j);
					if (i==0)
					{
						// Passing the whole length as count works because CopyText clips it to the
						// rest of the string.
						rr.Captions.Add(CopyText(LabCaptionsEdit.Caption, j, LabCaptionsEdit.Caption?.Length ?? 0));
					}
					else
					{
						rr.Captions.Add(CopyText(LabCaptionsEdit.Caption, j, i-j));
					}
					j = i+1;
				}
				while (i!=0);
				if (FUndoStack!=null)
				{
					FUndoStack.StopGroup();
				}
			}
		}

		/// <summary>
		/// Typing a start value turns automatic start off first, so the explicit value is kept.
		/// CalcUpdate then lets the series apply its limits and shows the resulting range in the
		/// edits.
		/// </summary>
		public void RangeCalcStartEditDblClick(object Sender)
		{
			if (FCanSet)
			{
				RtFunctionSeries.TRtFunctionSeries rr = (RtFunctionSeries.TRtFunctionSeries)FSelectedSeries;
				if (FUndoStack!=null)
				{
					FUndoStack.StartGroup(RtLocalize.Units.RtLocalize.sFunctionsCalculationStart);
				}
				rr.AutoStart = false;
				rr.CalculationStart = RangeCalcStartEdit.Value;
				CalcUpdate();
				if (FUndoStack!=null)
				{
					FUndoStack.StopGroup();
				}
			}
		}

		public void RangeCalcStopEditDblClick(object Sender)
		{
			if (FCanSet)
			{
				RtFunctionSeries.TRtFunctionSeries rr = (RtFunctionSeries.TRtFunctionSeries)FSelectedSeries;
				if (FUndoStack!=null)
				{
					FUndoStack.StartGroup(RtLocalize.Units.RtLocalize.sFunctionsCalculationStop);
				}
				rr.AutoStop = false;
				rr.CalculationStop = RangeCalcStopEdit.Value;
				CalcUpdate();
				if (FUndoStack!=null)
				{
					FUndoStack.StopGroup();
				}
			}
		}

		/// <summary>
		/// Display-range counterpart with the same order: auto off, set the value, CalcUpdate, all
		/// inside one undo group.
		/// </summary>
		public void RangeDispStartEditDblClick(object Sender)
		{
			if (FCanSet)
			{
				RtFunctionSeries.TRtFunctionSeries rr = (RtFunctionSeries.TRtFunctionSeries)FSelectedSeries;
				if (FUndoStack!=null)
				{
					FUndoStack.StartGroup(RtLocalize.Units.RtLocalize.sFunctionsDisplayStart);
				}
				rr.DisplayAutoStart = false;
				rr.DisplayStart = RangeDispStartEdit.Value;
				CalcUpdate();
				if (FUndoStack!=null)
				{
					FUndoStack.StopGroup();
				}
			}
		}

		public void RangeDispStopEditDblClick(object Sender)
		{
			if (FCanSet)
			{
				RtFunctionSeries.TRtFunctionSeries rr = (RtFunctionSeries.TRtFunctionSeries)FSelectedSeries;
				if (FUndoStack!=null)
				{
					FUndoStack.StartGroup(RtLocalize.Units.RtLocalize.sFunctionsDisplayStop);
				}
				rr.DisplayAutoStop = false;
				rr.DisplayStop = RangeDispStopEdit.Value;
				CalcUpdate();
				if (FUndoStack!=null)
				{
					FUndoStack.StopGroup();
				}
			}
		}

		/// <summary>
		/// Toggling auto lets SetLimits recompute the range; CalcUpdate reloads the edits and their
		/// enabled state.
		/// </summary>
		public void RangeCalcStartAutoCheckClick(object Sender)
		{
			if (FCanSet)
			{
				RtFunctionSeries.TRtFunctionSeries rr = (RtFunctionSeries.TRtFunctionSeries)FSelectedSeries;
				rr.AutoStart = RangeCalcStartAutoCheck.Checked;
				CalcUpdate();
			}
		}

		public void RangeCalcStopAutoCheckClick(object Sender)
		{
			if (FCanSet)
			{
				RtFunctionSeries.TRtFunctionSeries rr = (RtFunctionSeries.TRtFunctionSeries)FSelectedSeries;
				rr.AutoStop = RangeCalcStopAutoCheck.Checked;
				CalcUpdate();
			}
		}

		public void RangeDispStartAutoCheckClick(object Sender)
		{
			if (FCanSet)
			{
				RtFunctionSeries.TRtFunctionSeries rr = (RtFunctionSeries.TRtFunctionSeries)FSelectedSeries;
				rr.DisplayAutoStart = RangeDispStartAutoCheck.Checked;
				CalcUpdate();
			}
		}

		public void RangeDispStopAutoCheckClick(object Sender)
		{
			if (FCanSet)
			{
				RtFunctionSeries.TRtFunctionSeries rr = (RtFunctionSeries.TRtFunctionSeries)FSelectedSeries;
				rr.DisplayAutoStop = RangeDispStopAutoCheck.Checked;
				CalcUpdate();
			}
		}

		/// <summary>
		/// Pressing the button opens an undo group that stays open until the button is released, so
		/// all marker drags in between undo as one step. Display-range mode is switched off first
		/// because both modes share the two markers.
		/// </summary>
		public void InteractiveCalcRangeBtnClick(object Sender)
		{
		    int align;
			if (FCanSet)
			{
				if (InteractiveCalcRangeBtn.Down)
				{
					if (InteractiveDispRangeBtn.Down)
					{
						InteractiveDispRangeBtn.Down = false;
						FRangeMarker1.Visible = false;
						FRangeMarker2.Visible = false;
					}
					if (FUndoStack!=null)
					{
						FUndoStack.StartGroup(RtLocalize.Units.RtLocalize.sFunctionsCalculationRange);
					}
					// The marker colour contrasts with the first background that is not fully
					// transparent: data area colour, then graph back colour, then the parent's
					// colour.
					align = FGraph.DataAreaColor;
					if (RtGDI.Units.RtGDI.GetAlpha(align)==0)
					{
						align = FGraph.BackColor;
					}
					if (RtGDI.Units.RtGDI.GetAlpha(align)==0)
					{
						align = RtGDI.Units.RtGDI.TColorToARGB(((TControl)FGraph).Parent.Color);
					}
					align = RtGDI.Units.RtGDI.ContrastBackGroundARGB(align);
					FRangeMarker1.Line.Color = align;
					FRangeMarker2.Line.Color = align;
					FRangeMarker1.Visible = true;
					FRangeMarker2.Visible = true;
					// FCanSet is cleared while the markers are placed, so MarkerMoved does not
					// treat the move as a user drag.
					FCanSet = false;
					FRangeMarker1.X = ((RtFunctionSeries.TRtFunctionSeries)FSelectedSeries).CalculationStart;
					FRangeMarker2.X = ((RtFunctionSeries.TRtFunctionSeries)FSelectedSeries).CalculationStop;
					FCanSet = true;
				}
				else
				{
					if (FUndoStack!=null)
					{
						FUndoStack.StopGroup();
					}
					FRangeMarker1.Visible = false;
					FRangeMarker2.Visible = false;
				}
			}
		}
		
		/// <summary>
		/// Mirror of InteractiveCalcRangeBtnClick for the display range. Its colour fallback goes
		/// from the data area colour straight to the parent's colour.
		/// </summary>
		public void InteractiveDispRangeBtnClick(object Sender)
		{
		    int align;
			if (FCanSet)
			{
				if (InteractiveDispRangeBtn.Down)
				{
					if (InteractiveCalcRangeBtn.Down)
					{
						InteractiveCalcRangeBtn.Down = false;
						FRangeMarker1.Visible = false;
						FRangeMarker2.Visible = false;
					}
					if (FUndoStack!=null)
					{
						FUndoStack.StartGroup(RtLocalize.Units.RtLocalize.sFunctionsDisplayRange);
					}
					align = FGraph.DataAreaColor;
					if (RtGDI.Units.RtGDI.GetAlpha(align)==0)
					{
						align = RtGDI.Units.RtGDI.TColorToARGB(((TControl)FGraph).Parent.Color);
					}
					align = RtGDI.Units.RtGDI.ContrastBackGroundARGB(align);
					FRangeMarker1.Line.Color = align;
					FRangeMarker2.Line.Color = align;
					FRangeMarker1.Visible = true;
					FRangeMarker2.Visible = true;
					FCanSet = false;
					FRangeMarker1.X = ((RtFunctionSeries.TRtFunctionSeries)FSelectedSeries).DisplayStart;
					FRangeMarker2.X = ((RtFunctionSeries.TRtFunctionSeries)FSelectedSeries).DisplayStop;
					FCanSet = true;
				}
				else
				{
					if (FUndoStack!=null)
					{
						FUndoStack.StopGroup();
					}
					FRangeMarker1.Visible = false;
					FRangeMarker2.Visible = false;
				}
			}
		}

		/// <summary>
		/// Changing the coupling ends an active interactive calculation-range session and hides the
		/// markers before CalcUpdate reloads the range controls.
		/// </summary>
		public void RangeCoupleCheckClick(object Sender)
		{
			if (FCanSet)
			{
				RtFunctionSeries.TRtFunctionSeries rr = (RtFunctionSeries.TRtFunctionSeries)FSelectedSeries;
				rr.CoupleCalculationAndDisplay = RangeCoupleCheck.Checked;
				if (FInteractiveCalculationRanges && InteractiveCalcRangeBtn.Down)
				{
					InteractiveCalcRangeBtn.Down = false;
					FRangeMarker1.Visible = false;
					FRangeMarker2.Visible = false;
				}
				CalcUpdate();
			}
		}

		public void CalcClipYCheckClick(object Sender)
		{
			if (FCanSet)
			{
				RtFunctionSeries.TRtFunctionSeries rr = (RtFunctionSeries.TRtFunctionSeries)FSelectedSeries;
				rr.ClipYValues = CalcClipYCheck.Checked;
			}
		}

		/// <summary>
		/// Unfixing the offset recalculates the regression so the edit shows the computed offset;
		/// the edit is written with FCanSet cleared.
		/// </summary>
		public void FixedOffsCheckClick(object Sender)
		{
			if (FCanSet)
			{
				RtLinearRegression.TRtLinearRegression rr = (RtLinearRegression.TRtLinearRegression)FSelectedSeries;
				rr.FixedOffset = FixedOffsCheck.Checked;
				OffsetEdit.Enabled = FixedOffsCheck.Checked;
				if (!FixedOffsCheck.Checked)
				{
					((RtFunctionSeries.TRtFunctionSeries)rr).Calculate();
					FCanSet = false;
					OffsetEdit.Value = rr.Offset;
					FCanSet = true;
				}
			}
		}

		/// <summary>
		/// A typed offset is applied only while the offset is fixed; otherwise the computed one
		/// stays.
		/// </summary>
		public void OffsetEditDblClick(object Sender)
		{
			if (FCanSet)
			{
				RtLinearRegression.TRtLinearRegression rr = (RtLinearRegression.TRtLinearRegression)FSelectedSeries;
				if (rr.FixedOffset)
				{
					rr.Offset = OffsetEdit.Value;
				}
			}
		}
		
		/// <summary>
		/// The updown value is rounded to an integer order, and the formula label is refreshed. A
		/// polynomial of order n needs n+1 values. So order 3 with only 3 Y values posts a message
		/// to the owner's ErrorStatus status bar, beeps and starts ErrorTimer.
		/// </summary>
		public void PoliOrderUpDownValueChanged(object Sender)
		{
			if (FCanSet)
			{
				RtPolynomial.TRtPolynomial rr = (RtPolynomial.TRtPolynomial)FSelectedSeries;
				rr.Order = checked((int)System.Math.Round(PoliOrderUpDown.Value));
				PoliFormulaLab.Caption = rr.Formula;
				if (rr.YData.Count<rr.Order+1)
				{
				    // The status bar is looked up by name on the series' owner; if it is absent
				    // nothing is reported.
				    Component comp = TComponentHelper.FindComponent(TComponentHelper.get_Owner(rr), "ErrorStatus");
					if (comp!=null)
					{
						((TStatusBar)comp).SimpleText = RtLocalize.Units.RtLocalize.sNotEnoughData;
						SysUtils.Beep();
						ErrorTimer.Enabled = true;
					}
				}
			}
		}

		public void IterationsEditValueChanged(object Sender)
		{
			if (FCanSet)
			{
				RtFitting.TRtFittedLine rr = (RtFitting.TRtFittedLine)FSelectedSeries;
				rr.Iterations = IterationsEdit.Value;
			}
		}

		/// <summary>
		/// One-shot: clears the status text posted by PoliOrderUpDownValueChanged or CalcError,
		/// then disables itself.
		/// </summary>
		public void ErrorTimerTimer(object Sender)
		{
		    Component comp = TComponentHelper.FindComponent(TComponentHelper.get_Owner(this), "ErrorStatus");
			if (comp!=null)
			{
				((TStatusBar)comp).SimpleText = "";
			}
			ErrorTimer.Enabled = false;
		}

		public void OptimizeVarianceRadioClick(object Sender)
		{
			if (FCanSet)
			{
				RtFitting.TRtFittedLine rr = (RtFitting.TRtFittedLine)FSelectedSeries;
				// A checked variance radio means covariance optimisation is off.
				rr.DoCovariance = !OptimizeVarianceRadio.Checked;
			}
		}

		/// <summary>
		/// In designer mode the expression is assigned directly. Otherwise an exception from the
		/// setter is shown as a message and the previous expression is restored. On success the
		/// coefficient edits are rebuilt, since the expression can change their count.
		/// </summary>
		public void ExpressionEditDblClick(object Sender)
		{
			if (FCanSet)
			{
		        System.Exception e;
				RtFitting.TRtFittedLine rr = (RtFitting.TRtFittedLine)FSelectedSeries;
				if (FAsDesigner)
				{
					rr.Expression = ExpressionEdit.Text;
				}
				else
				{
				    string old = rr.Expression;
				    try
				    {
				        rr.Expression = ExpressionEdit.Text;
				        FCanSet = false;
				        CreateFitControls();
				        FCanSet = true;
				    }
				    catch (System.Exception inlineException)
				    {
				        e = inlineException;
				        Dialogs.ShowMessage(e.Message);
				        rr.Expression = old;
				    }
				}
			}
		}

		/// <summary>
		/// The order never goes below 0, and each change rebuilds the coefficient edits.
		/// </summary>
		public void MinusBtnClick(object Sender)
		{
			if (FCanSet)
			{
				RtFitting.TRtFittedLine rr = (RtFitting.TRtFittedLine)FSelectedSeries;
				if (rr.Order>0)
				{
					rr.Order = rr.Order-1;
					CreateFitControls();
				}
			}
		}

		public void PlusBtnClick(object Sender)
		{
			if (FCanSet)
			{
				RtFitting.TRtFittedLine rr = (RtFitting.TRtFittedLine)FSelectedSeries;
				rr.Order = rr.Order+1;
				CreateFitControls();
			}
		}

		/// <summary>
		/// Runs the fit, then copies the new coefficients into the edit controls. Each
		/// TRtDoubleEdit's Tag holds its coefficient index, and the type test skips the labels in
		/// the scroll box. FCanSet stays cleared while the edits are filled.
		/// </summary>
		public void DoFitBtnClick(object Sender)
		{
		    int ii;
		    int first;
		    int last;
			if (FCanSet)
			{
				RtFitting.TRtFittedLine rr = (RtFitting.TRtFittedLine)FSelectedSeries;
				if (rr.Order>0)
				{
					((RtFunctionSeries.TRtFunctionSeries)rr).Calculate();
					FCanSet = false;
					last = TComponentHelper.get_ComponentCount(FitVarsScroll)-1;
					first = 0;
					ii = first;
					if (last>=ii)
					{
						last++;
						do
						{
							if (TComponentHelper.get_Components(FitVarsScroll, ii) is RtFloatEdit.TRtDoubleEdit)
							{
								((TComponentHelper.get_Components(FitVarsScroll, ii) as RtFloatEdit.TRtDoubleEdit)).Value = rr.Coefficients[VariantHelper.op_Implicit(((TControl)(TComponentHelper.get_Components(FitVarsScroll, ii) as RtFloatEdit.TRtDoubleEdit)).Tag)];
							}
							ii++;
						}
						while (ii!=last);
					}
					FCanSet = true;
				}
			}
		}

		/// <summary>
		/// The combo index maps to the enum ordinal; the alpha label and edit are shown only for
		/// exponentially weighted averaging.
		/// </summary>
		public void MovAvgMethComboSelect(object Sender)
		{
			if (FCanSet)
			{
				RtMovingAverage.TRtMovingAverage rr = (RtMovingAverage.TRtMovingAverage)FSelectedSeries;
				rr.AveragingMethod = (RtMovingAverage.TRtAveragingMethod)checked((byte)MovAvgMethCombo.ItemIndex);
				AlphaLab.Visible = rr.AveragingMethod==RtMovingAverage.TRtAveragingMethod.ExponentiallyWeighted;
                AlphaEdit.Visible = AlphaLab.Visible;
			}
		}

		/// <summary>
		/// The direction follows OnlyDownRadio alone: checked selects downward averaging, anything
		/// else selects up-and-down.
		/// </summary>
		public void OnlyDownRadioClick(object Sender)
		{
			if (FCanSet)
			{
				RtMovingAverage.TRtMovingAverage rr = (RtMovingAverage.TRtMovingAverage)FSelectedSeries;
				if (OnlyDownRadio.Checked)
				{
					rr.AveragingDirection = RtMovingAverage.TRtAveragingDirection.OnlyDownwards;
				}
				else
				{
					rr.AveragingDirection = RtMovingAverage.TRtAveragingDirection.UpAndDownwards;
				}
			}
		}

		/// <summary>
		/// The range method follows NAsCountRadio alone: checked means N is a count, otherwise N is
		/// an X distance.
		/// </summary>
		public void NAsCountRadioClick(object Sender)
		{
			if (FCanSet)
			{
				RtMovingAverage.TRtMovingAverage rr = (RtMovingAverage.TRtMovingAverage)FSelectedSeries;
				if (NAsCountRadio.Checked)
				{
					rr.AveragingRangeMethod = RtMovingAverage.TRtAveragingRangeMethod.NasCount;
				}
				else
				{
					rr.AveragingRangeMethod = RtMovingAverage.TRtAveragingRangeMethod.NasXDistance;
				}
			}
		}

		public void NEditDblClick(object Sender)
		{
			if (FCanSet)
			{
				RtMovingAverage.TRtMovingAverage rr = (RtMovingAverage.TRtMovingAverage)FSelectedSeries;
				rr.N = NEdit.Value;
			}
		}

		public void AlphaEditDblClick(object Sender)
		{
			if (FCanSet)
			{
				RtMovingAverage.TRtMovingAverage rr = (RtMovingAverage.TRtMovingAverage)FSelectedSeries;
				rr.ExponentialFactorForN = AlphaEdit.Value;
			}
		}

		/// <summary>
		/// Choosing the approximative spline turns SmoothPoints off and swaps the visible controls:
		/// the weight edit replaces the smoothing edit and check, as UpdateControls also does.
		/// </summary>
		public void IntMethComboSelect(object Sender)
		{
			if (FCanSet)
			{
				RtInterpolation.TRtInterpolation rr = (RtInterpolation.TRtInterpolation)FSelectedSeries;
				rr.InterpolationMethod = (RtInterpolationCalculations.TRtInterpolationMethod)checked((byte)IntMethCombo.ItemIndex);
				if (rr.InterpolationMethod==RtInterpolationCalculations.TRtInterpolationMethod.ApproximativeSpline)
				{
					rr.SmoothPoints = false;
				}
				IntWeightLab.Visible = rr.InterpolationMethod==RtInterpolationCalculations.TRtInterpolationMethod.ApproximativeSpline;
				IntWeightEdit.Visible = IntWeightLab.Visible;
				IntSmoothEdit.Visible = !IntWeightLab.Visible;
				IntSmoothCheck.Visible = IntSmoothEdit.Visible;
			}
		}

		public void IntSmoothCheckClick(object Sender)
		{
			if (FCanSet)
			{
				RtInterpolation.TRtInterpolation rr = (RtInterpolation.TRtInterpolation)FSelectedSeries;
				rr.SmoothPoints = IntSmoothCheck.Checked;
			}
		}

		public void IntWeightEditDblClick(object Sender)
		{
			if (FCanSet)
			{
				RtInterpolation.TRtInterpolation rr = (RtInterpolation.TRtInterpolation)FSelectedSeries;
				rr.ElasticityFactor = IntWeightEdit.Value;
			}
		}

		public void IntSmoothEditDblClick(object Sender)
		{
			if (FCanSet)
			{
				RtInterpolation.TRtInterpolation rr = (RtInterpolation.TRtInterpolation)FSelectedSeries;
				rr.SmoothingRange = IntSmoothEdit.Value;
			}
		}

		/// <summary>
		/// Owner-draw handler for axis lists in both combo boxes and list boxes. In a combo, an
		/// item with a null object shows its string; otherwise it shows the axis's ToString. The
		/// row is filled with the canvas's current brush and the text uses the canvas font colour,
		/// so selection colours come from the control. The caption is drawn from the row's top-left
		/// corner.
		/// </summary>
		public void AssXComboDrawItem(TWinControl Control, int Index, TRect Rect, TOwnerDrawState State)
		{
		    TCanvas cv=null;
		    System.Drawing.Graphics g;
		    RtRichLabel.TRtRichCaptionRec rrlo=default(RtRichLabel.TRtRichCaptionRec);
		    string cap = null;
		    System.Drawing.Rectangle rr = default(System.Drawing.Rectangle);
		    if (Control is TComboBox)
		    {
		        cv = ((TComboBox)Control).Canvas;
		        if (((TComboBox)Control).Items.get_Objects(Index)==null)
		        {
		            cap = ((TComboBox)Control).Items.get_Strings(Index);
		        }
		        else
		        {
		            cap = ((((TComboBox)Control).Items.get_Objects(Index) as RtAxis.TRtAxis)).ToString();
		        }
		    }
		    if (Control is TListBox)
		    {
		        cv = ((TListBox)Control).Canvas;
		        cap = ((((TListBox)Control).Items.get_Objects(Index) as RtAxis.TRtAxis)).ToString();
		    }
		    if (cv!=null)
		    {
		        cv.FillRect(Rect);
		        rr.X = Rect.Left;
		        rr.Y = Rect.Top;
		        rr.Width = Rect.Right-Rect.Left;
		        rr.Height = Rect.Bottom-Rect.Top;
		        // The Graphics is created after the row is filled and freed in the finally block;
		        // clipping confines the caption to the row.
		        g = System.Drawing.Graphics.FromHdc(new IntPtr((int)cv.Handle));
		        g.SetClip(rr, CombineMode.Replace);
		        try
		        {
		            rrlo.Angle = 0;
		            rrlo.Align = RtRichLabel.TRtContentAlignment.TopLeft;
		            rrlo.Font = PoliFormulaLab.get_Font();
		            rrlo.FColorOverride = RtGDI.Units.RtGDI.TColorToARGB(cv.Font.Color);
		            rrlo.Caption = cap;
		            rrlo.X = checked((float)Rect.Left);
		            rrlo.Y = checked((float)Rect.Top);
		            rrlo.PaintGr(g);
		        }
		        finally
		        {
		            TObjectHelper.Free(g);
		        }
		    }
		}

		/// <summary>
		/// Indices 0 and 1 both clear XData, and SetVecCombo shows row 1 when the series reports a
		/// TRtIndexer. Afterwards both data combos are re-read from the series with FCanSet
		/// cleared, so they show what the series actually holds.
		/// </summary>
		public void AssXDataComboSelect(object Sender)
		{
			if (FCanSet)
			{
				if (AssXDataCombo.ItemIndex<=1)
				{
					FSelectedSeries.XData = null;
				}
				else
				{
					FSelectedSeries.XData = (AssXDataCombo.Items.get_Objects(AssXDataCombo.ItemIndex) as RtVectors.TRtCustomDoubleVector);
				}
				FCanSet = false;
				SetVecCombo(AssXDataCombo, FSelectedSeries.XData);
				SetVecCombo(AssYDataCombo, FSelectedSeries.YData);
				FCanSet = true;
			}
		}

		/// <summary>
		/// An entry without an object yields null through the as cast and clears the axis.
		/// </summary>
		public void AssXComboSelect(object Sender)
		{
			if (FCanSet)
			{
				FSelectedSeries.XAxis = (AssXCombo.Items.get_Objects(AssXCombo.ItemIndex) as RtAxis.TRtAxis);
			}
		}

		public void AssYComboSelect(object Sender)
		{
			if (FCanSet)
			{
				FSelectedSeries.YAxis = (AssYCombo.Items.get_Objects(AssYCombo.ItemIndex) as RtAxis.TRtAxis);
			}
		}

		public void AssYDataComboSelect(object Sender)
		{
			if (FCanSet)
			{
				if (AssYDataCombo.ItemIndex<=1)
				{
					FSelectedSeries.YData = null;
				}
				else
				{
					FSelectedSeries.YData = (AssYDataCombo.Items.get_Objects(AssYDataCombo.ItemIndex) as RtVectors.TRtCustomDoubleVector);
				}
				FCanSet = false;
				SetVecCombo(AssXDataCombo, FSelectedSeries.XData);
				SetVecCombo(AssYDataCombo, FSelectedSeries.YData);
				FCanSet = true;
			}
		}

		/// <summary>
		/// Index 0 is the empty entry and clears the weight vector; the other entries carry a
		/// vector object.
		/// </summary>
		public void AssWeightComboSelect(object Sender)
		{
			if (FCanSet)
			{
				RtFunctionSeries.TRtFunctionSeries rr = (RtFunctionSeries.TRtFunctionSeries)FSelectedSeries;
				if (AssWeightCombo.ItemIndex==0)
				{
					rr.Weight = null;
				}
				else
				{
					rr.Weight = (AssWeightCombo.Items.get_Objects(AssWeightCombo.ItemIndex) as RtVectors.TRtCustomDoubleVector);
				}
			}
		}

		/// <summary>
		/// Same pattern as the weight combo: index 0 clears the radius data.
		/// </summary>
		public void AssRadiusComboSelect(object Sender)
		{
			if (FCanSet)
			{
				RtBubbles.TRtBubbles rr = (RtBubbles.TRtBubbles)FSelectedSeries;
				if (AssRadiusCombo.ItemIndex==0)
				{
					rr.RadiusData = null;
				}
				else
				{
					rr.RadiusData = (AssRadiusCombo.Items.get_Objects(AssRadiusCombo.ItemIndex) as RtVectors.TRtCustomDoubleVector);
				}
			}
		}

		public void AssArrowXComboSelect(object Sender)
		{
			if (FCanSet)
			{
				RtArrows.TRtArrows rr = (RtArrows.TRtArrows)FSelectedSeries;
				if (AssArrowXCombo.ItemIndex==0)
				{
					rr.DeltaX = null;
				}
				else
				{
					rr.DeltaX = (AssArrowXCombo.Items.get_Objects(AssArrowXCombo.ItemIndex) as RtVectors.TRtCustomDoubleVector);
				}
			}
		}

		public void AssArrowYComboSelect(object Sender)
		{
			if (FCanSet)
			{
				RtArrows.TRtArrows rr = (RtArrows.TRtArrows)FSelectedSeries;
				if (AssArrowYCombo.ItemIndex==0)
				{
					rr.DeltaY = null;
				}
				else
				{
					rr.DeltaY = (AssArrowYCombo.Items.get_Objects(AssArrowYCombo.ItemIndex) as RtVectors.TRtCustomDoubleVector);
				}
			}
		}

		/// <summary>
		/// The four OHLC data combos follow the same rule: index 0 clears.
		/// </summary>
		public void AssOpenComboSelect(object Sender)
		{
			if (FCanSet)
			{
				RtOHLC.TRtCustomOHLC rr = (RtOHLC.TRtCustomOHLC)FSelectedSeries;
				if (AssOpenCombo.ItemIndex==0)
				{
					rr.OpenData = null;
				}
				else
				{
					rr.OpenData = (AssOpenCombo.Items.get_Objects(AssOpenCombo.ItemIndex) as RtVectors.TRtCustomDoubleVector);
				}
			}
		}

		public void AssHighComboSelect(object Sender)
		{
			if (FCanSet)
			{
				RtOHLC.TRtCustomOHLC rr = (RtOHLC.TRtCustomOHLC)FSelectedSeries;
				if (AssHighCombo.ItemIndex==0)
				{
					rr.HighData = null;
				}
				else
				{
					rr.HighData = (AssHighCombo.Items.get_Objects(AssHighCombo.ItemIndex) as RtVectors.TRtCustomDoubleVector);
				}
			}
		}

		public void AssLowComboSelect(object Sender)
		{
			if (FCanSet)
			{
				RtOHLC.TRtCustomOHLC rr = (RtOHLC.TRtCustomOHLC)FSelectedSeries;
				if (AssLowCombo.ItemIndex==0)
				{
					rr.LowData = null;
				}
				else
				{
					rr.LowData = (AssLowCombo.Items.get_Objects(AssLowCombo.ItemIndex) as RtVectors.TRtCustomDoubleVector);
				}
			}
		}

		public void AssCloseComboSelect(object Sender)
		{
			if (FCanSet)
			{
				RtOHLC.TRtCustomOHLC rr = (RtOHLC.TRtCustomOHLC)FSelectedSeries;
				if (AssCloseCombo.ItemIndex==0)
				{
					rr.CloseData = null;
				}
				else
				{
					rr.CloseData = (AssCloseCombo.Items.get_Objects(AssCloseCombo.ItemIndex) as RtVectors.TRtCustomDoubleVector);
				}
			}
		}

		/// <summary>
		/// Error deltas are set on FSelectedSeries, while the error style settings go to
		/// FPointSeries.
		/// </summary>
		public void AssErrXPlusComboSelect(object Sender)
		{
			if (FCanSet)
			{
				RtSeries.TRtPointWithErrorSeries rr = (RtSeries.TRtPointWithErrorSeries)FSelectedSeries;
				if (AssErrXPlusCombo.ItemIndex==0)
				{
					rr.DeltaXPlus = null;
				}
				else
				{
					rr.DeltaXPlus = (AssErrXPlusCombo.Items.get_Objects(AssErrXPlusCombo.ItemIndex) as RtVectors.TRtCustomDoubleVector);
				}
			}
		}

		public void AssErrXMinusComboSelect(object Sender)
		{
			if (FCanSet)
			{
				RtSeries.TRtPointWithErrorSeries rr = (RtSeries.TRtPointWithErrorSeries)FSelectedSeries;
				if (AssErrXMinusCombo.ItemIndex==0)
				{
					rr.DeltaXMinus = null;
				}
				else
				{
					rr.DeltaXMinus = (AssErrXMinusCombo.Items.get_Objects(AssErrXMinusCombo.ItemIndex) as RtVectors.TRtCustomDoubleVector);
				}
			}
		}

		public void AssErrYPlusComboSelect(object Sender)
		{
			if (FCanSet)
			{
				RtSeries.TRtPointWithErrorSeries rr = (RtSeries.TRtPointWithErrorSeries)FSelectedSeries;
				if (AssErrYPlusCombo.ItemIndex==0)
				{
					rr.DeltaYPlus = null;
				}
				else
				{
					rr.DeltaYPlus = (AssErrYPlusCombo.Items.get_Objects(AssErrYPlusCombo.ItemIndex) as RtVectors.TRtCustomDoubleVector);
				}
			}
		}

		public void AssErrYMinusComboSelect(object Sender)
		{
			if (FCanSet)
			{
				RtSeries.TRtPointWithErrorSeries rr = (RtSeries.TRtPointWithErrorSeries)FSelectedSeries;
				if (AssErrYMinusCombo.ItemIndex==0)
				{
					rr.DeltaYMinus = null;
				}
				else
				{
					rr.DeltaYMinus = (AssErrYMinusCombo.Items.get_Objects(AssErrYMinusCombo.ItemIndex) as RtVectors.TRtCustomDoubleVector);
				}
			}
		}


		/// <summary>
		/// Selecting the series already held in FTopSeries does nothing. Otherwise the error hook
		/// is taken off the old function series, the three series fields are resolved, and the
		/// merge and band combos are rebuilt. Then the controls are reloaded, and a CalcError hook
		/// is added to a function series that has none.
		/// </summary>
		internal void SetSelectedSeries(RtSeries.TRtSeries Value)
		{
			if (!object.Equals(FTopSeries,Value))
			{
			    int ii;
				RtFunctionSeries.TRtFunctionSeries ss;
				if (FSelectedSeries is RtFunctionSeries.TRtFunctionSeries)
				{
					RtFunctionSeries.TRtFunctionSeries rr = (RtFunctionSeries.TRtFunctionSeries)FSelectedSeries;
					// Only a handler this frame installed is removed.
					if (FOnErrorSet)
					{
						FOnErrorSet = false;
						rr.set_OnCalculationError(null);
					}
				}
				FSelectedSeries = Value;
				FPointSeries = Value;
				FTopSeries = Value;
				// Outside designer mode, merged legend items are resolved. If the new series
				// merges with a point series, point settings go to that one. A point series merged
				// with another series hands its line settings to that partner, and an unmerged
				// point series looks for a listed series merged into it. For example, if line L is
				// merged with point P, selecting P sets FSelectedSeries to L and FPointSeries to
				// P.
				if (!FAsDesigner)
				{
					if (FSelectedSeries.MergeLegendItemWith is RtSeries.TRtPointSeries)
					{
						FPointSeries = FSelectedSeries.MergeLegendItemWith;
					}
					if (FSelectedSeries is RtSeries.TRtPointSeries)
					{
						if (FSelectedSeries.MergeLegendItemWith!=null)
						{
							FSelectedSeries = FSelectedSeries.MergeLegendItemWith;
						}
						else if (RelatedSeriesList!=null)
						{
					        int first = 0, last = ((TCustomListBox)(RelatedSeriesList)).Count-1;
							ii = first;
							if (last>=ii)
							{
								last = last+1;
								do
								{
									// The first listed series whose merge target is FPointSeries
									// is used.
									if (object.Equals(((RtSeries.TRtSeries)(RelatedSeriesList.Items.get_Objects(ii))).MergeLegendItemWith, FPointSeries))
									{
										FSelectedSeries = (RelatedSeriesList.Items.get_Objects(ii) as RtSeries.TRtSeries);
										break;
									}
									ii++;
								}
								while (ii!=last);
							}
						}
					}
				}
				// The undo stack and the graph come from the resolved series, not necessarily from
				// the one passed in.
				FUndoStack = FSelectedSeries.UndoStack;
				FGraph = null;
				if (FSelectedSeries!=null && FSelectedSeries.YAxis!=null && ((TControl)FSelectedSeries.YAxis).Parent is RtGraph2D.TRtGraph2D)
				{
					FGraph = (RtGraph2D.TRtGraph2D)(((TControl)FSelectedSeries.YAxis).Parent);
				}
				// The merge combo lists "(None)" plus every other listed series; the "S" text is
				// never shown because the draw handler paints ToString.
				if (FAsDesigner)
				{
					MergeLegendItemCombo.Items.Clear();
					MergeLegendItemCombo.Items.AddObject("(None)", null);
					if (FSeriesList!=null)
					{
					    int first = 0, last = ((TCustomListBox)(FSeriesList)).Count-1;
						ii = first;
						if (last>=ii)
						{
							last = last+1;
							do
							{
								if (!object.Equals(FSeriesList.Items.get_Objects(ii), FSelectedSeries))
								{
									MergeLegendItemCombo.Items.AddObject("S", FSeriesList.Items.get_Objects(ii));
								}
								ii++;
							}
							while (ii!=last);
						}
					}
				}
				// The band combo lists "(None)" plus every other line series; UpdateGroups shows
				// the band panel only when there is more than that one entry.
				BandToCombo.Items.Clear();
				BandToCombo.Items.AddObject("(None)", null);
				if (FSeriesList!=null)
				{
				    int first = 0, last = ((TCustomListBox)(FSeriesList)).Count-1;
					ii = first;
					if (last>=ii)
					{
						last = last+1;
						do
						{
							if (!object.Equals(FSeriesList.Items.get_Objects(ii), FSelectedSeries) && FSeriesList.Items.get_Objects(ii) is RtSeries.TRtLineSeries)
							{
								BandToCombo.Items.AddObject("S", FSeriesList.Items.get_Objects(ii));
							}
							ii++;
						}
						while (ii!=last);
					}
				}
				// UpdateControls runs before the error hook is added, with FSelectedSeries already
				// pointing at the new series.
				UpdateControls();
				if (FSelectedSeries is RtFunctionSeries.TRtFunctionSeries)
				{
					ss = (RtFunctionSeries.TRtFunctionSeries)FSelectedSeries;
					if (ss.get_OnCalculationError()==null)
					{
						FOnErrorSet = true;
						ss.set_OnCalculationError(new RtFunctionSeries.TRtCalculationErrorHandler(CalcError));
					}
				}
			}
		}

		/// <summary>
		/// Also used as the OnChanged handler of LineGradientFrame. The preview background
		/// contrasts with the gradient's first colour when the gradient is on, and otherwise with
		/// the plain line colour.
		/// </summary>
		internal void DoSeriesDashStylesInvalidate(object Sender)
		{
		    int align;
			if (FSelectedSeries.Line.Gradient.Visible)
			{
				align = FSelectedSeries.Line.Gradient.FirstColor;
			}
			else
			{
				align = FSelectedSeries.Line.Color;
			}
			SeriesDashStyles.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGroundARGB(align));
			SeriesDashStyles.Invalidate();
		}

		/// <summary>
		/// Shows the plain-fill panel only when area is on and normal fill is chosen. Otherwise the
		/// linear panel shows for style ordinal 0, and the radial panel for radial or elliptical.
		/// The gradient frame's AutoSize is switched off before its panels are toggled.
		/// </summary>
		internal void SetGradientWin()
		{
			AreaGradientFrame.AutoSize = false;
			NormalFillPanel.Visible = SeriesAreaCheck.Checked && NormalRadio.Checked;
			AreaGradientFrame.LinearGradientPanel.Visible = !NormalFillPanel.Visible && (byte)FSelectedSeries.Area.Gradient.Style == 0;
			AreaGradientFrame.RadialGradientPanel.Visible = !NormalFillPanel.Visible && (FSelectedSeries.Area.Gradient.Style == RtStyles.TRtGradientStyle.Radial || FSelectedSeries.Area.Gradient.Style == RtStyles.TRtGradientStyle.Elliptical);
			if (SeriesAreaCheck.Checked)
			{
				AreaStylesPanel.Height = 167;
			}
			else
			{
				AreaStylesPanel.Height = 25;
			}
			UpdateGroups();
		}

		/// <summary>
		/// The line panel is 180 pixels with its gradient frame shown and 25 without; both callers
		/// run UpdateGroups afterwards.
		/// </summary>
		internal void SetLineGradientWin()
		{
			LineGradientFrame.Visible = LineGradientCheck.Checked;
			if (LineGradientFrame.Visible)
			{
				LineStylesPanel.Height = 180;
			}
			else
			{
				LineStylesPanel.Height = 25;
			}
		}

		/// <summary>
		/// Applies only with extended options on bars. The group is 196 pixels when the
		/// caption-list rule of LabFromComboSelect applies and captions exist, otherwise 120.
		/// </summary>
		internal void SetLabelGroupHeight()
		{
			if (FExtendedBarLabelOptions && FSelectedSeries is RtBars.TRtBars)
			{
				RtBars.TRtBars rr = (RtBars.TRtBars)FSelectedSeries;
				if ((rr.LabelFrom==RtBars.TRtLabelStyle.CaptionsList || ((byte)rr.LabelFrom>=3 && (byte)rr.LabelFrom<5)) && rr.Captions!=null)
				{
					LabelGroup.Height = 196;
				}
				else
				{
					LabelGroup.Height = 120;
				}
			}
		}

		/// <summary>
		/// Toggles the extended label controls and resizes the label group; the format and captions
		/// edits are set per series in UpdateControls.
		/// </summary>
		internal void SetExtendedBarLabelOptions(bool Value)
		{
			if (Value!=FExtendedBarLabelOptions)
			{
				FExtendedBarLabelOptions = Value;
				LabFromLab.Visible = Value;
				LabFromCombo.Visible = Value;
				LabFormatLab.Visible = Value;
				SetLabelGroupHeight();
			}
		}

		/// <summary>
		/// These option setters reload the controls only when the value actually changes.
		/// </summary>
		internal void SetShowOutliersSupport(bool Value)
		{
			if (Value!=FShowOutliersSupport)
			{
				FShowOutliersSupport = Value;
				UpdateControls();
			}
		}

		internal void SetInteractiveCalculationRanges(bool Value)
		{
			if (Value!=FInteractiveCalculationRanges)
			{
				FInteractiveCalculationRanges = Value;
				UpdateControls();
			}
		}

		/// <summary>
		/// On the first call, creates two markers owned by this frame with 3-pixel lines, not
		/// clipped to the data area, and MarkerMoved as their move handler. Each call re-syncs
		/// their visibility with the toggle buttons, attaches them to the series' X axis and to
		/// FGraph, and brings them to the front.
		/// </summary>
		internal void RangeMarkersToParent()
		{
			if (FRangeMarker1==null)
			{
				FRangeMarker1 = new RtMarkers.TRtVerticalMarker(this);
				FRangeMarker1.set_OnMarkerMoved(new TNotifyEvent(MarkerMoved));
				FRangeMarker1.Line.Width = 3;
				FRangeMarker1.ClipToData = false;
			}
			if (FRangeMarker2==null)
			{
				FRangeMarker2 = new RtMarkers.TRtVerticalMarker(this);
				FRangeMarker2.set_OnMarkerMoved(new TNotifyEvent(MarkerMoved));
				FRangeMarker2.Line.Width = 3;
				FRangeMarker2.ClipToData = false;
			}
			FRangeMarker1.Visible = InteractiveCalcRangeBtn.Down || InteractiveDispRangeBtn.Down;
			FRangeMarker2.Visible = FRangeMarker1.Visible;
			FRangeMarker1.XAxis = FSelectedSeries.XAxis;
			FRangeMarker2.XAxis = FSelectedSeries.XAxis;
			FRangeMarker1.Parent = FGraph;
			FRangeMarker2.Parent = FGraph;
			FRangeMarker1.BringToFront();
			FRangeMarker2.BringToFront();
		}

		/// <summary>
		/// The markers can be dragged past each other, so the range is taken as their min and max.
		/// In calculation mode, moving an edge to or beyond the data edge turns automatic start or
		/// stop back on; with XStart 0, a start at -2 sets AutoStart. After CalcUpdate the markers
		/// snap to the limits the series uses, with FCanSet cleared so the snap is not handled as
		/// another drag.
		/// </summary>
		internal void MarkerMoved(object Sender)
		{
		    double d1;
			double d2;
			if (FCanSet)
			{
				RtFunctionSeries.TRtFunctionSeries rr = (RtFunctionSeries.TRtFunctionSeries)FSelectedSeries;
				d1 = Borland.Vcl.Units.Math.Min(FRangeMarker1.X, FRangeMarker2.X);
				d2 = Borland.Vcl.Units.Math.Max(FRangeMarker1.X, FRangeMarker2.X);
				if (InteractiveCalcRangeBtn.Down)
				{
					if (d1!=rr.CalculationStart)
					{
						rr.AutoStart = d1<=rr.XStart;
						rr.CalculationStart = d1;
					}
					if (d2!=rr.CalculationStop)
					{
						rr.AutoStop = d2>=rr.XStop;
						rr.CalculationStop = d2;
					}
					CalcUpdate();
					FCanSet = false;
					FRangeMarker1.X = ((rr.CalculationStart));
					FRangeMarker2.X = ((rr.CalculationStop));
					FCanSet = true;
				}
				// Display mode turns the automatic display limit off for whichever edge moved,
				// whatever its position.
				if (InteractiveDispRangeBtn.Down)
				{
					if (d1!=rr.DisplayStart)
					{
						rr.DisplayAutoStart = false;
						rr.DisplayStart = d1;
					}
					if (d2!=rr.DisplayStop)
					{
						rr.DisplayAutoStop = false;
						rr.DisplayStop = d2;
					}
					CalcUpdate();
					FCanSet = false;
					FRangeMarker1.X = ((rr.DisplayStart));
					FRangeMarker2.X = ((rr.DisplayStop));
					FCanSet = true;
				}
			}
		}

		/// <summary>
		/// SetLimits runs before CalcSetControls so the controls show the adjusted range.
		/// </summary>
		internal void CalcUpdate()
		{
			RtFunctionSeries.TRtFunctionSeries rr = (RtFunctionSeries.TRtFunctionSeries)FSelectedSeries;
			rr.SetLimits();
			CalcSetControls();
		}

		internal void SetAsDesigner(bool Value)
		{
			if (Value!=FAsDesigner)
			{
				FAsDesigner = Value;
				UpdateControls();
			}
		}

		internal void SetShowFitCovariance(bool Value)
		{
			if (Value!=FShowFitCovariance)
			{
				FShowFitCovariance = Value;
				UpdateControls();
			}
		}

		/// <summary>
		/// Sets the list row height to the tallest series preview, with a minimum of 20 pixels;
		/// items reporting 16 and 28 give 28.
		/// </summary>
		internal void TestSeriesItemHeight()
		{
		    RtSeries.TRtSeries ss;
		    int ii;
			int h;
			h = 20;
		    int first = 0, last = FSeriesList.Items.Count-1;
			ii = first;
			if (last>=ii)
			{
				last = last+1;
				do
				{
					ss = (RtSeries.TRtSeries)(FSeriesList.Items.get_Objects(ii));
		            if (h<ss.GetItemHeight())
		            {
		                h = ss.GetItemHeight();
		            }
					ii++;
				}
				while (ii!=last);
			}
			FSeriesList.ItemHeight = h;
		}

		/// <summary>
		/// Only stores the list; the controls are not reloaded.
		/// </summary>
		internal void SetRelatedSeriesList(TListBox Value)
		{
			if (!object.Equals(FSeriesList,Value))
			{
				FSeriesList = Value;
			}
		}

		/// <summary>
		/// Maps a vector to a combo row: null to row 0, a TRtIndexer to row 1, any other vector to
		/// its own row, or -1 (no selection) when it is not listed.
		/// </summary>
		internal void SetVecCombo(TComboBox ACombo, RtVectors.TRtCustomDoubleVector AVec)
		{
			if (AVec==null)
			{
				ACombo.ItemIndex = 0;
			}
			else if (AVec is RtVectors.TRtIndexer)
			{
				ACombo.ItemIndex = 1;
			}
			else
			{
				ACombo.ItemIndex = ACombo.Items.IndexOfObject(AVec);
			}
		}

		/// <summary>
		/// Rebuilds the coefficient editors in FitVarsScroll. Components are freed from the last
		/// index down so the remaining indices stay valid. Each coefficient gets a label, then an
		/// edit, so the edit for coefficient i is component 2i+1, which UpdateFitControls relies
		/// on. Rows are 20 pixels apart, and each label sits 4 pixels lower than its edit.
		/// </summary>
		internal void CreateFitControls()
		{
		    int ii;
			RtFloatEdit.TRtDoubleEdit ed;
			TLabel lb;
		    int last,first;
		    RtFitting.TRtFittedLine rr = (RtFitting.TRtFittedLine)FSelectedSeries;
			MinusBtn.Enabled = rr.Order>0;
			ii = TComponentHelper.get_ComponentCount(FitVarsScroll)-1;
			if (ii>=0)
			{
				do
				{
					TObjectHelper.Free(TComponentHelper.get_Components(FitVarsScroll, ii));
					ii--;
				}
				while (ii!=-1);
			}
			first = 0;
		    double[] tempVar = rr.Coefficients;
			last = (tempVar!=null?tempVar.Length:0)-1;
			ii = first;
			if (last>=ii)
			{
				last = last+1;
				do
				{
					lb = new TLabel(FitVarsScroll);
					lb.AutoSize = false;
					lb.Alignment = TAlignment.taRightJustify;
					lb.Width = 52;
					lb.Top = ii*20+4;
					// The label text is the lower-cased IndexToAlphabet result for ii+1 followed
					// by " =".
					lb.Caption = SysUtils.LowerCase(RtStringFunctions.Units.RtStringFunctions.IndexToAlphabet(ii+1))+" =";
					ed = new RtFloatEdit.TRtDoubleEdit(FitVarsScroll);
					ed.Width = 140;
					ed.Left = 55;
					ed.Top = ii*20;
					// Tag carries the coefficient index that FitVariableChanged and DoFitBtnClick
					// read back.
					ed.Tag = VariantHelper.op_Implicit(ii);
					ed.Value = rr.Coefficients[ii];
					// The edits commit on double-click, on leaving the edit, and on Enter through
					// RetKeyPressed.
					ed.OnDblClick = new TNotifyEvent(FitVariableChanged);
					ed.OnExit = new TNotifyEvent(FitVariableChanged);
					ed.OnKeyPress = RetKeyPressed;
					lb.Parent = FitVarsScroll;
					ed.Parent = FitVarsScroll;
					ii++;
				}
				while (ii!=last);
			}
		}

		/// <summary>
		/// Pushes the Coefficients property onto the undo stack, then writes the edited value at
		/// the index stored in the edit's Tag.
		/// </summary>
		internal void FitVariableChanged(object Sender)
		{
			if (FUndoStack!=null)
			{
				FUndoStack.PushProperty(FSelectedSeries, RtLocalize.Units.RtLocalize.sFitCoeffs, "Coefficients");
			}
			((RtFitting.TRtFittedLine)FSelectedSeries).Coefficients[VariantHelper.op_Implicit(((TControl)(Sender as RtFloatEdit.TRtDoubleEdit)).Tag)] = (Sender as RtFloatEdit.TRtDoubleEdit).Value;
		}

		/// <summary>
		/// Refreshes the edits in place when there are exactly two components per coefficient (3
		/// coefficients need 6); otherwise it rebuilds them. The edits are read from the odd
		/// indices 1, 3, 5, matching the label-then-edit order of CreateFitControls.
		/// </summary>
		internal void UpdateFitControls()
		{
		    int ii;
		    int jj;
		    int first;
		    int last;
		    RtFitting.TRtFittedLine rr = (RtFitting.TRtFittedLine)FSelectedSeries;
			RtFloatEdit.TRtDoubleEdit ed;
			if (TComponentHelper.get_ComponentCount(FitVarsScroll)!=(rr.Coefficients!=null?rr.Coefficients.Length:0)<<1)
			{
				CreateFitControls();
				return;
			}
			first = 0;
		    double[] tempVar = rr.Coefficients;
			last = (tempVar!=null?tempVar.Length:0)-1;
			ii = first;
			if (last>=ii)
			{
				last = last+1;
				do
				{
					jj = ((ii<<1)+1);
					if (TComponentHelper.get_ComponentCount(FitVarsScroll)>jj)
					{
						ed = (RtFloatEdit.TRtDoubleEdit)TComponentHelper.get_Components(FitVarsScroll, jj);
						ed.Value = rr.Coefficients[ii];
					}
					ii++;
				}
				while (ii!=last);
			}
		}

		/// <summary>
		/// Loads the function range controls. The edits switch to date-time display when the X axis
		/// uses DateTime scaling. A range edit is disabled only while its auto flag is set and
		/// interactive ranges are off. The display edits are also disabled while calculation and
		/// display are coupled.
		/// </summary>
		internal void CalcSetControls()
		{
		    if (FSelectedSeries is RtFunctionSeries.TRtFunctionSeries)
		    {
		        RtFunctionSeries.TRtFunctionSeries rr = (RtFunctionSeries.TRtFunctionSeries)FSelectedSeries;
				RangeCalcStartEdit.Value = rr.CalculationStart;
				RangeCalcStopEdit.Value = rr.CalculationStop;
				RangeDispStartEdit.Value = rr.DisplayStart;
				RangeDispStopEdit.Value = rr.DisplayStop;
				RangeCalcStartAutoCheck.Checked = rr.AutoStart;
				RangeCalcStopAutoCheck.Checked = rr.AutoStop;
				RangeDispStartAutoCheck.Checked = rr.DisplayAutoStart;
				RangeDispStopAutoCheck.Checked = rr.DisplayAutoStop;
				RangeCoupleCheck.Checked = rr.CoupleCalculationAndDisplay;
				CalcClipYCheck.Checked = rr.ClipYValues;
				RangeCalcStartEdit.AsDateTime = rr.XAxis.Scaling==RtAxis.TRtAxisScaling.DateTime;
				RangeCalcStopEdit.AsDateTime = rr.XAxis.Scaling==RtAxis.TRtAxisScaling.DateTime;
				RangeDispStartEdit.AsDateTime = rr.XAxis.Scaling==RtAxis.TRtAxisScaling.DateTime;
				RangeDispStopEdit.AsDateTime = rr.XAxis.Scaling==RtAxis.TRtAxisScaling.DateTime;
				RangeCalcStartEdit.Enabled = !(rr.AutoStart && !FInteractiveCalculationRanges);
				RangeCalcStopEdit.Enabled = !(rr.AutoStop && !FInteractiveCalculationRanges);
				RangeDispStartEdit.Enabled = !((rr.DisplayAutoStart && !FInteractiveCalculationRanges) || rr.CoupleCalculationAndDisplay);
				RangeDispStopEdit.Enabled = !((rr.DisplayAutoStop && !FInteractiveCalculationRanges) || rr.CoupleCalculationAndDisplay);
				InteractiveDispRangeBtn.Enabled = !rr.CoupleCalculationAndDisplay;
				// Coupling releases the display-range button and hides the markers, unless an
				// interactive calculation session is still using them.
				if (rr.CoupleCalculationAndDisplay)
				{
					InteractiveDispRangeBtn.Down = false;
					if (FInteractiveCalculationRanges && !InteractiveCalcRangeBtn.Down)
					{
						if (FRangeMarker1!=null)
						{
							FRangeMarker1.Visible = false;
						}
						if (FRangeMarker2!=null)
						{
							FRangeMarker2.Visible = false;
						}
					}
				}
				// Discrete Fourier series disable every display-range control.
				if (FSelectedSeries is RtFFT.TRtDiscreteFourier)
				{
					RangeDispStartEdit.Enabled = false;
					RangeDispStopEdit.Enabled = false;
					RangeCoupleCheck.Enabled = false;
					InteractiveDispRangeBtn.Enabled = false;
				}
		    }
		}

		/// <summary>
		/// SetSelectedSeries installs this as the function series' OnCalculationError. It shows the
		/// message in the owner's ErrorStatus status bar, beeps and starts ErrorTimer to clear it.
		/// Without that status bar nothing is shown.
		/// </summary>
		internal void CalcError(object Sender, System.Exception e)
		{
		    Component comp = TComponentHelper.FindComponent(TComponentHelper.get_Owner(this), "ErrorStatus");
			if (comp!=null)
			{
				((comp as TStatusBar)).SimpleText = e.Message;
				SysUtils.Beep();
				ErrorTimer.Enabled = true;
			}
		}


		/// <summary>
		/// After the streamed properties are loaded, the gradient radios move right by fixed
		/// offsets and their clicks are routed to GradientRadioClick. Every numeric updown owned by
		/// the frame also gets the colour pickers' height.
		/// </summary>
		protected internal override void Loaded()
		{
			base.Loaded();
			AreaGradientFrame.LinearRadio.Left = AreaGradientFrame.LinearRadio.Left+40;
			AreaGradientFrame.RadialRadio.Left = AreaGradientFrame.RadialRadio.Left+37;
			AreaGradientFrame.EllipticalRadio.Left = AreaGradientFrame.EllipticalRadio.Left+35;
			AreaGradientFrame.LinearRadio.OnClick = new TNotifyEvent(GradientRadioClick);
			AreaGradientFrame.RadialRadio.OnClick = new TNotifyEvent(GradientRadioClick);
			AreaGradientFrame.EllipticalRadio.OnClick = new TNotifyEvent(GradientRadioClick);
			int last;
			int i;
			last = TComponentHelper.get_ComponentCount(this)-1;
			i = 0;
			if (last>=i)
			{
				last = last+1;
				do
				{
					if (((TComponentHelper.get_Components(this, i)) is RtFloatEdit.TRtNumericUpDn))
					{
						(((TComponentHelper.get_Components(this, i)) as RtFloatEdit.TRtNumericUpDn)).Height = SeriesLineColorPick.Height;
					}
					i++;
				}
				while (i!=last);
			}
		}


		/// <summary>
		/// Interactive range markers are on by default.
		/// </summary>
		public TRtSeriesSettingsFrame(Component AOwner) : base(AOwner)
		{
			FInteractiveCalculationRanges = true;
		}

		/// <summary>
		/// Disposed_ makes repeat calls do nothing. The calculation error hook is removed before
		/// base.Destroy, so the series no longer calls back into this frame.
		/// </summary>
		public override void Destroy()
		{
		    if (!Disposed_)
		    {
		        if (FSelectedSeries is RtFunctionSeries.TRtFunctionSeries)
		        {
		            RtFunctionSeries.TRtFunctionSeries rr = (RtFunctionSeries.TRtFunctionSeries)FSelectedSeries;
		            if (FOnErrorSet)
		            {
		                FOnErrorSet = false;
		                rr.set_OnCalculationError(null);
		            }
		        }
		        base.Destroy();
		        Disposed_ = true;
		    }
		}

		/// <summary>
		/// Copies the selected series into the controls with FCanSet cleared, one section per
		/// series type, then sizes and stacks the panels and sets FCanSet again. Nothing happens
		/// without a selected series.
		/// </summary>
		public void UpdateControls()
		{
			if (FSelectedSeries!=null)
			{
				FCanSet = false;
				SeriesVisibleCheck.Checked = FTopSeries.Visible;
				SeriesVisibleinLegendCheck.Checked = FTopSeries.IncludeInLegend;
				if (FAsDesigner)
				{
					// The merge combo is rebuilt only in designer mode, so it is synced only then.
					if (FSelectedSeries.MergeLegendItemWith!=null)
					{
						MergeLegendItemCombo.ItemIndex = MergeLegendItemCombo.Items.IndexOfObject(FSelectedSeries.MergeLegendItemWith);
					}
					else
					{
						MergeLegendItemCombo.ItemIndex = 0;
					}
				}
				SeriesLegendCaptionEdit.Caption = FTopSeries.Caption;
				RtBars.TRtBars bb;
				RtSeries.TRtPointSeries ps;
				RtSeries.TRtPointWithErrorSeries pe;
				int ii;
				string ss;
				RtSeries.TRtLineSeries ls;
				if (FSelectedSeries is RtSeries.TRtLineSeries)
				{
					ls = (RtSeries.TRtLineSeries)FSelectedSeries;
					if (ls.DrawBandTo!=null)
					{
						BandToCombo.ItemIndex = BandToCombo.Items.IndexOfObject(ls.DrawBandTo);
					}
					else
					{
						BandToCombo.ItemIndex = 0;
					}
					// The area check stays usable only while no band target is set.
					SeriesAreaCheck.Enabled = BandToCombo.ItemIndex<=0;
				}
				if (FSelectedSeries is RtSeries.TRtLineSeries || FSelectedSeries is RtArrows.TRtArrows || FSelectedSeries is RtBars.TRtBars || FSelectedSeries is RtOHLC.TRtOHLC || FSelectedSeries is RtOHLC.TRtCandleSticks)
				{
					SeriesLineCheck.Checked = FSelectedSeries.Line.Visible;
					// The line check is disabled for TRtCustomOHLC series.
					SeriesLineCheck.Enabled = !(FSelectedSeries is RtOHLC.TRtCustomOHLC);
					SeriesDashStyles.DashStyle = FSelectedSeries.Line.DashStyle;
					SeriesDashStyles.LineColor = FSelectedSeries.Line.Color;
					SeriesDashStyles.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGroundARGB(FSelectedSeries.Line.Color));
					SeriesLineWidthUpDown.Value = FSelectedSeries.Line.Width;
					SeriesDashStyles.LineWidth = FSelectedSeries.Line.Width;
					SeriesLineColorPick.ActiveColor = FSelectedSeries.Line.Color;
					LineGradientCheck.Enabled = true;
					LineGradientCheck.Checked = FSelectedSeries.Line.Gradient.Visible;
					LineGradientFrame.FUndoStack = FUndoStack;
					// The gradient frame edits the series' gradient object and reports changes
					// through DoSeriesDashStylesInvalidate.
					LineGradientFrame.Gradient = FSelectedSeries.Line.Gradient;
					LineGradientFrame.set_OnChanged(new TNotifyEvent(DoSeriesDashStylesInvalidate));
					SeriesDashStyles.UseLineSettings = FSelectedSeries.Line;
					DoSeriesDashStylesInvalidate(this);
					SetLineGradientWin();
				}
				if (FSelectedSeries is RtSeries.TRtLineSeries || FSelectedSeries is RtBars.TRtBars || FSelectedSeries is RtOHLC.TRtOHLC)
				{
					SeriesAreaCheck.Checked = FSelectedSeries.Area.Visible;
					SeriesHatchStyles.AreaStyle = FSelectedSeries.Area.AreaStyle;
					SeriesHatchStyles.AreaForeColor = FSelectedSeries.Area.ForeColor;
					SeriesHatchStyles.AreaBackColor = FSelectedSeries.Area.BackColor;
					AreaForeColorPick.ActiveColor = FSelectedSeries.Area.ForeColor;
					AreaBackColorPick.ActiveColor = FSelectedSeries.Area.BackColor;
					// Loading the controls also changes the series: OHLC series and non-flat bars
					// are forced to a solid Total area without a gradient.
					if (FSelectedSeries is RtOHLC.TRtOHLC)
					{
						FSelectedSeries.Area.Gradient.Visible = false;
						FSelectedSeries.Area.AreaStyle = RtGDI.TRtAreaStyle.Total;
					}
					if (FSelectedSeries is RtBars.TRtBars)
					{
						bb = (RtBars.TRtBars)FSelectedSeries;
						if ((byte)bb.BarStyle!=0)
						{
							FSelectedSeries.Area.Gradient.Visible = false;
							FSelectedSeries.Area.AreaStyle = RtGDI.TRtAreaStyle.Total;
						}
					}
					AreaGradientFrame.EllipticalRadio.Enabled = true;
					AreaGradientFrame.LinearRadio.Enabled = true;
					AreaGradientFrame.RadialRadio.Enabled = true;
					AreaGradientFrame.Gradient = FSelectedSeries.Area.Gradient;
					NormalRadio.Checked = !FSelectedSeries.Area.Gradient.Visible;
					if (NormalRadio.Checked)
					{
						AreaGradientFrame.EllipticalRadio.Checked = false;
						AreaGradientFrame.LinearRadio.Checked = false;
						AreaGradientFrame.RadialRadio.Checked = false;
					}
					SetGradientWin();
				}
				// The point and error sections read FPointSeries, matching the handlers that write
				// them.
				if (FPointSeries is RtSeries.TRtPointSeries)
				{
					ps = (RtSeries.TRtPointSeries)FPointSeries;
					SeriesSymbolCheck.Checked = ps.PointSymbol.Visible;
					SeriesPointSymbols.Symbol = ps.PointSymbol.PointSymbol;
					SeriesPointSymbols.SymbolBorderColor = ps.PointSymbol.BorderColor;
					SeriesPointSymbols.SymbolFillColor = ps.PointSymbol.FillColor;
					SeriesPointSymbols.SymbolBorderLineWidth = ps.PointSymbol.BorderLineWidth;
					SeriesSymbolSizeUpDown.Value = ps.PointSymbol.Size;
					SeriesSymbolBorderWidthUpDown.Value = ps.PointSymbol.BorderLineWidth;
					SymbolForeColorPick.ActiveColor = ps.PointSymbol.BorderColor;
					SymbolBackColorPick.ActiveColor = ps.PointSymbol.FillColor;
				}
				if (FPointSeries is RtSeries.TRtPointWithErrorSeries)
				{
					pe = (RtSeries.TRtPointWithErrorSeries)FPointSeries;
					SeriesErrorsCheck.Checked = pe.ErrorIndicator.Visible;
					ErrorsDashStyles.DashStyle = pe.ErrorIndicator.DashStyle;
					ErrorsDashStyles.LineColor = pe.ErrorIndicator.Color;
					ErrorsLineWidthUpDown.Value = pe.ErrorIndicator.Width;
					ErrorsColorPick.ActiveColor = pe.ErrorIndicator.Color;
				}
				RtArrows.TRtArrows rr;
				if (FSelectedSeries is RtArrows.TRtArrows)
				{
					rr = (RtArrows.TRtArrows)FSelectedSeries;
					ArrowHeightUpDown.Value = rr.Arrow.PointHeight;
					ArrowPointLengthUpDown.Value = rr.Arrow.PointLength;
					ArrowInnerLengthUpDown.Value = rr.Arrow.InnerLength;
				}
				RtOHLC.TRtOHLC bo;
				RtOHLC.TRtCandleSticks cs;
				RtBubbles.TRtBubbles bu;
				RtFunctionSeries.TRtFunctionSeries fs;
				RtLinearRegression.TRtLinearRegression lr;
				RtPolynomial.TRtPolynomial po;
				RtInterpolation.TRtInterpolation ii2;
				RtMovingAverage.TRtMovingAverage rm;
				RtFitting.TRtFittedLine fi;
				RtFunctionSeries.TRtFunctionSeries ff;
				RtBubbles.TRtBubbles bb2;
				RtArrows.TRtArrows rr2;
				RtOHLC.TRtCustomOHLC oo;
				RtSeries.TRtPointWithErrorSeries pp;
				if (FSelectedSeries is RtBars.TRtBars)
				{
					bb = (RtBars.TRtBars)FSelectedSeries;
					BarFlatRadio.Checked = bb.BarStyle==RtBars.TRtBarStyle.Flat;
					BarCuboidRadio.Checked = bb.BarStyle==RtBars.TRtBarStyle.Cuboid;
					BarCylinderRadio.Checked = bb.BarStyle==RtBars.TRtBarStyle.Cylinder;
					BarShiftRadio.Checked = bb.OverlayStyle==RtBars.TRtBarsOverlayStyle.Shift;
					BarStackRadio.Checked = bb.OverlayStyle==RtBars.TRtBarsOverlayStyle.Stack;
					BarVerticalRadio.Checked = !bb.BarsHorizontal;
					BarHorizontalRadio.Checked = bb.BarsHorizontal;
					BarDistanceUpDown.Value = bb.ClassesDistance;
					BarDepthUpDown.Value = bb.Depth3D;
					SeriesLineWidthUpDown.Enabled = BarFlatRadio.Checked;
					AreaBackColorPick.Enabled = BarFlatRadio.Checked;
					SeriesHatchStyles.Enabled = BarFlatRadio.Checked;
					// Non-flat bars also lose their line gradient here.
					if (!BarFlatRadio.Checked)
					{
						FSelectedSeries.Line.Gradient.Visible = false;
						LineGradientCheck.Checked = false;
					}
					LineGradientCheck.Enabled = BarFlatRadio.Checked;
					AreaGradientFrame.LinearRadio.Enabled = BarFlatRadio.Checked;
					AreaGradientFrame.RadialRadio.Enabled = BarFlatRadio.Checked;
					AreaGradientFrame.EllipticalRadio.Enabled = BarFlatRadio.Checked;
					// Enum ordinals map straight to combo indices, the inverse of
					// LabPositionComboSelect and LabFromComboSelect.
					LabPositionCombo.ItemIndex = checked((int)((byte)bb.LabelPosition));
					LabFromCombo.ItemIndex = checked((int)((byte)bb.LabelFrom));
					LabFormatEdit.Visible = FExtendedBarLabelOptions && bb.LabelFrom!=RtBars.TRtLabelStyle.CaptionsList;
					LabFormatLab.Visible = LabFormatEdit.Visible;
					LabCaptionsEdit.Visible = FExtendedBarLabelOptions && (bb.LabelFrom==RtBars.TRtLabelStyle.CaptionsList || ((byte)bb.LabelFrom>=3 && (byte)bb.LabelFrom<5));
					LabColorPick.ActiveColor = bb.LabelColor;
					LabSizeUpDown.Value = bb.LabelSize;
					LabVerticalCheck.Checked = bb.LabelVertical;
					LabFormatEdit.Text = bb.LabelFormat;
					// The captions are joined with carriage returns and the last character is cut
					// off, the inverse of LabCaptionsEditDblClick. ["A","B"] gives "A\rB\r" and
					// then "A\rB"; no captions give an empty string.
					if (FExtendedBarLabelOptions)
					{
						ss = "";
					    int first = 0, last = bb.Captions.Count-1;
						ii = first;
						if (last>=ii)
						{
							last = last+1;
							do
							{
								ss = ss+bb.Captions.get_Strings(ii)+"\r";
								ii++;
							}
							while (ii!=last);
						}
						LabCaptionsEdit.Font = bb.Font;
						// The captions edit shows the label font with its size set to 9, and the
						// label colour on a contrasting background.
						LabCaptionsEdit.Font.Size = 9;
						LabCaptionsEdit.Font.Color = RtGDI.Units.RtGDI.ARGBToTColor(bb.LabelColor);
						LabCaptionsEdit.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGroundARGB(bb.LabelColor));
						LabCaptionsEdit.Caption = CopyText(ss, 1, ss.Length-1);
					}
				}
				if (FSelectedSeries is RtOHLC.TRtOHLC)
				{
					bo = (RtOHLC.TRtOHLC)FSelectedSeries;
					AreaGradientFrame.EllipticalRadio.Enabled = false;
					AreaGradientFrame.LinearRadio.Enabled = false;
					AreaGradientFrame.RadialRadio.Enabled = false;
					OHLCWidthUpDown.Value = bo.BarWidth;
					OHLCLengthUpDown.Value = bo.IndicatorLength;
				}
				if (FSelectedSeries is RtOHLC.TRtCandleSticks)
				{
					cs = (RtOHLC.TRtCandleSticks)FSelectedSeries;
					CandleWidthUpDown.Value = cs.BarWidth;
					BearColorPick.ActiveColor = cs.BearColor;
					BullColorPick.ActiveColor = cs.BullColor;
					CandleSameShadowCheck.Checked = cs.ShadowsSameColorAsFill;
				}
				if (FSelectedSeries is RtBubbles.TRtBubbles)
				{
					bu = (RtBubbles.TRtBubbles)FSelectedSeries;
					EllipticalCheck.Checked = bu.Elliptical;
				}
				if (FShowOutliersSupport)
				{
					ShowOutliersCheck.Checked = FSelectedSeries.OutliersVisible;
				}
				// CalcSetControls loads the ranges, and then each function subtype loads its own
				// group.
				if (FSelectedSeries is RtFunctionSeries.TRtFunctionSeries)
				{
					fs = (RtFunctionSeries.TRtFunctionSeries)FSelectedSeries;
					CalcSetControls();
					if (FSelectedSeries is RtLinearRegression.TRtLinearRegression)
					{
						lr = (RtLinearRegression.TRtLinearRegression)FSelectedSeries;
						FixedOffsCheck.Checked = lr.FixedOffset;
						OffsetEdit.Value = lr.Offset;
						OffsetEdit.Enabled = lr.FixedOffset;
					}
					if (FSelectedSeries is RtPolynomial.TRtPolynomial)
					{
						po = (RtPolynomial.TRtPolynomial)FSelectedSeries;
						PoliOrderUpDown.Value = po.Order;
						PoliFormulaLab.Caption = po.Formula;
					}
					if (FSelectedSeries is RtInterpolation.TRtInterpolation)
					{
						ii2 = (RtInterpolation.TRtInterpolation)FSelectedSeries;
						IntSmoothEdit.Visible = !(ii2.InterpolationMethod==RtInterpolationCalculations.TRtInterpolationMethod.ApproximativeSpline);
						IntSmoothCheck.Visible = !(ii2.InterpolationMethod==RtInterpolationCalculations.TRtInterpolationMethod.ApproximativeSpline);
						IntWeightLab.Visible = ii2.InterpolationMethod==RtInterpolationCalculations.TRtInterpolationMethod.ApproximativeSpline;
						IntWeightEdit.Visible = ii2.InterpolationMethod==RtInterpolationCalculations.TRtInterpolationMethod.ApproximativeSpline;
						IntMethCombo.ItemIndex = checked((int)((byte)ii2.InterpolationMethod));
						IntSmoothCheck.Checked = ii2.SmoothPoints;
						IntSmoothEdit.Value = ii2.SmoothingRange;
						IntWeightEdit.Value = ii2.ElasticityFactor;
					}
					if (FSelectedSeries is RtMovingAverage.TRtMovingAverage)
					{
						rm = (RtMovingAverage.TRtMovingAverage)FSelectedSeries;
						AlphaLab.Visible = rm.AveragingMethod==RtMovingAverage.TRtAveragingMethod.ExponentiallyWeighted;
						AlphaEdit.Visible = rm.AveragingMethod==RtMovingAverage.TRtAveragingMethod.ExponentiallyWeighted;
						MovAvgMethCombo.ItemIndex = checked((int)((byte)rm.AveragingMethod));
						OnlyDownRadio.Checked = rm.AveragingDirection==RtMovingAverage.TRtAveragingDirection.OnlyDownwards;
						UpAndDnRadio.Checked = rm.AveragingDirection==RtMovingAverage.TRtAveragingDirection.UpAndDownwards;
						NAsCountRadio.Checked = rm.AveragingRangeMethod==RtMovingAverage.TRtAveragingRangeMethod.NasCount;
						NAsDistanceRadio.Checked = rm.AveragingRangeMethod==RtMovingAverage.TRtAveragingRangeMethod.NasXDistance;
						NEdit.Value = rm.N;
						AlphaEdit.Value = rm.ExponentialFactorForN;
					}
					if (FSelectedSeries is RtFitting.TRtFittedLine)
					{
						fi = (RtFitting.TRtFittedLine)FSelectedSeries;
						IterationsEdit.Value = fi.Iterations;
						OptimizeVarianceRadio.Checked = !fi.DoCovariance;
						OptimizeCovarianceRadio.Checked = fi.DoCovariance;
						ExpressionEdit.Text = fi.Expression;
						// UpdateFitControls keeps the existing editors when their count still
						// matches the coefficients.
						UpdateFitControls();
					}
				}
				// The assignment combos are synced only in designer mode, where their group is
				// shown.
				if (FAsDesigner)
				{
					AssXCombo.ItemIndex = AssXCombo.Items.IndexOfObject(FSelectedSeries.XAxis);
					AssYCombo.ItemIndex = AssYCombo.Items.IndexOfObject(FSelectedSeries.YAxis);
					SetVecCombo(AssXDataCombo, FSelectedSeries.XData);
					SetVecCombo(AssYDataCombo, FSelectedSeries.YData);
					if (FSelectedSeries is RtFunctionSeries.TRtFunctionSeries)
					{
						ff = (RtFunctionSeries.TRtFunctionSeries)FSelectedSeries;
						SetVecCombo(AssWeightCombo, ff.Weight);
					}
					if (FSelectedSeries is RtBubbles.TRtBubbles)
					{
						bb2 = (RtBubbles.TRtBubbles)FSelectedSeries;
						SetVecCombo(AssRadiusCombo, bb2.RadiusData);
					}
					if (FSelectedSeries is RtArrows.TRtArrows)
					{
						rr2 = (RtArrows.TRtArrows)FSelectedSeries;
						SetVecCombo(AssArrowXCombo, rr2.DeltaX);
						SetVecCombo(AssArrowYCombo, rr2.DeltaY);
					}
					if (FSelectedSeries is RtOHLC.TRtCustomOHLC)
					{
						oo = (RtOHLC.TRtCustomOHLC)FSelectedSeries;
						SetVecCombo(AssOpenCombo, oo.OpenData);
						SetVecCombo(AssHighCombo, oo.HighData);
						SetVecCombo(AssLowCombo, oo.LowData);
						SetVecCombo(AssCloseCombo, oo.CloseData);
					}
					if (FSelectedSeries is RtSeries.TRtPointWithErrorSeries)
					{
						pp = (RtSeries.TRtPointWithErrorSeries)FSelectedSeries;
						SetVecCombo(AssErrXPlusCombo, pp.DeltaXPlus);
						SetVecCombo(AssErrXMinusCombo, pp.DeltaXMinus);
						SetVecCombo(AssErrYPlusCombo, pp.DeltaYPlus);
						SetVecCombo(AssErrYMinusCombo, pp.DeltaYMinus);
					}
				}
				// Layout comes last because the panel heights set above feed into the stacking.
				SetLineGradientWin();
				UpdateGroups();
				FCanSet = true;
			}
		}

		/// <summary>
		/// Lays out the frame for the selected series. Everything is hidden first; then each panel
		/// that applies is shown and its height added to SeriesStylesGroup, which starts at 22. A
		/// line series with a 25-pixel line panel and area on reaches 22 + 25 + 167 = 214 before
		/// the further panels. The later groups are stacked below it, tracked in z.
		/// </summary>
		public void UpdateGroups()
		{
			SeriesStylesGroup.Height = 22;
			VertScrollBar.Position = 0;
			LineStylesPanel.Visible = false;
			AreaStylesPanel.Visible = false;
			SymbolStylesPanel.Visible = false;
			ErrorStylesPanel.Visible = false;
			ArrowPointPanel.Visible = false;
			BandPanel.Visible = false;
			BarsPanel.Visible = false;
			LabelGroup.Visible = false;
			OHLCPanel.Visible = false;
			CandleStickPanel.Visible = false;
			BubblePanel.Visible = false;
			CalculationsGroup.Visible = false;
			CalcLinRegGroup.Visible = false;
			CalcPolinomialGroup.Visible = false;
			CalcInterpolationGroup.Visible = false;
			CalcFitGroup.Visible = false;
			CalcMovingAverageGroup.Visible = false;
			AssignmentsGroup.Visible = false;
			OutliersPanel.Visible = false;
			if (FSelectedSeries is RtSeries.TRtLineSeries || FSelectedSeries is RtBars.TRtBars || FSelectedSeries is RtArrows.TRtArrows || FSelectedSeries is RtOHLC.TRtOHLC || FSelectedSeries is RtOHLC.TRtCandleSticks)
			{
				LineStylesPanel.Visible = true;
				LineStylesPanel.Top = 0;
				SeriesStylesGroup.Height = SeriesStylesGroup.Height+LineStylesPanel.Height;
				SeriesLineWidthUpDown.Enabled = true;
			}
			if (FSelectedSeries is RtBars.TRtBars || FSelectedSeries is RtSeries.TRtLineSeries || FSelectedSeries is RtOHLC.TRtOHLC)
			{
				AreaStylesPanel.Visible = true;
				AreaBackColorPick.Enabled = true;
				// Flat bars, style ordinal 0, get the full 167-pixel area panel; other styles get
				// 54 pixels.
				if (FSelectedSeries is RtBars.TRtBars)
				{
					if ((byte)((FSelectedSeries as RtBars.TRtBars)).BarStyle==0)
					{
						AreaStylesPanel.Height = 167;
					}
					else
					{
						AreaStylesPanel.Height = 54;
						AreaBackColorPick.Enabled = false;
					}
				}
				SeriesStylesGroup.Height = SeriesStylesGroup.Height+AreaStylesPanel.Height;
				AreaStylesPanel.Top = SeriesStylesGroup.Height;
				AreaBackColorPick.Enabled = true;
				SeriesHatchStyles.Enabled = true;
			}
			// The band panel appears only when the band combo holds at least one line series
			// besides "(None)".
			if (FSelectedSeries is RtSeries.TRtLineSeries && BandToCombo.Items.Count>1)
			{
				BandPanel.Visible = true;
				SeriesStylesGroup.Height = SeriesStylesGroup.Height+BandPanel.Height;
				BandPanel.Top = SeriesStylesGroup.Height;
			}
			if (FPointSeries is RtSeries.TRtPointSeries)
			{
				SymbolStylesPanel.Visible = true;
				SeriesStylesGroup.Height = SeriesStylesGroup.Height+SymbolStylesPanel.Height;
				SymbolStylesPanel.Top = SeriesStylesGroup.Height;
			}
			if (FPointSeries is RtSeries.TRtPointWithErrorSeries)
			{
				ErrorStylesPanel.Visible = true;
				SeriesStylesGroup.Height = SeriesStylesGroup.Height+ErrorStylesPanel.Height;
				ErrorStylesPanel.Top = SeriesStylesGroup.Height;
			}
			if (FSelectedSeries is RtArrows.TRtArrows)
			{
				ArrowPointPanel.Visible = true;
				SeriesStylesGroup.Height = SeriesStylesGroup.Height+ArrowPointPanel.Height;
				ArrowPointPanel.Top = SeriesStylesGroup.Height;
			}
			if (FSelectedSeries is RtBars.TRtBars)
			{
				BarsPanel.Visible = true;
				SeriesStylesGroup.Height = SeriesStylesGroup.Height+BarsPanel.Height;
				BarsPanel.Top = SeriesStylesGroup.Height;
				SetLabelGroupHeight();
			}
			if (FSelectedSeries is RtOHLC.TRtOHLC)
			{
				SeriesStylesGroup.Height = SeriesStylesGroup.Height+OHLCPanel.Height;
				OHLCPanel.Visible = true;
				OHLCPanel.Top = SeriesStylesGroup.Height;
			}
			if (FSelectedSeries is RtOHLC.TRtCandleSticks)
			{
				SeriesStylesGroup.Height = SeriesStylesGroup.Height+CandleStickPanel.Height;
				CandleStickPanel.Visible = true;
				CandleStickPanel.Top = SeriesStylesGroup.Height;
			}
			if (FSelectedSeries is RtBubbles.TRtBubbles)
			{
				SeriesStylesGroup.Height = SeriesStylesGroup.Height+BubblePanel.Height;
				BubblePanel.Visible = true;
				BubblePanel.Top = SeriesStylesGroup.Height;
			}
			// The outlier check is shown when supported, except for TRtChildSeries.
			if (FShowOutliersSupport && !(FSelectedSeries is RtFFT.TRtChildSeries))
			{
				SeriesStylesGroup.Height = SeriesStylesGroup.Height+OutliersPanel.Height;
				OutliersPanel.Visible = true;
				OutliersPanel.Top = SeriesStylesGroup.Height;
			}
			int z;
			// z is the running top for the next group, 5 pixels below the styles group.
			z = SeriesStylesGroup.Top+SeriesStylesGroup.Height+5;
			if (FSelectedSeries is RtBars.TRtBars)
			{
				LabelGroup.Top = z;
				z = LabelGroup.Top+LabelGroup.Height+5;
				LabelGroup.Visible = true;
				SetLabelGroupHeight();
			}
			// Every relayout releases both interactive range buttons and hides the markers, so an
			// interactive session ends whenever the layout changes.
			InteractiveCalcRangeBtn.Down = false;
			InteractiveDispRangeBtn.Down = false;
			if (FRangeMarker1!=null)
			{
				FRangeMarker1.Visible = false;
			}
			if (FRangeMarker2!=null)
			{
				FRangeMarker2.Visible = false;
			}
			if (FSelectedSeries is RtFunctionSeries.TRtFunctionSeries)
			{
				InteractiveCalcRangeBar.Visible = FInteractiveCalculationRanges;
				InteractiveDispRangeBar.Visible = FInteractiveCalculationRanges;
				RangeCalcStartAutoCheck.Visible = !FInteractiveCalculationRanges;
				RangeCalcStopAutoCheck.Visible = !FInteractiveCalculationRanges;
				RangeDispStartAutoCheck.Visible = !FInteractiveCalculationRanges;
				RangeDispStopAutoCheck.Visible = !FInteractiveCalculationRanges;
				// While interactive ranges are on, the markers are re-parented to the graph on
				// every layout.
				if (FInteractiveCalculationRanges)
				{
					RangeMarkersToParent();
				}
				CalculationsGroup.Top = z;
				z = CalculationsGroup.Top+CalculationsGroup.Height+5;
				CalculationsGroup.Visible = true;
				if (FSelectedSeries is RtLinearRegression.TRtLinearRegression)
				{
					CalcLinRegGroup.Top = z;
					z = CalcLinRegGroup.Top+CalcLinRegGroup.Height+5;
					CalcLinRegGroup.Visible = true;
				}
				if (FSelectedSeries is RtPolynomial.TRtPolynomial)
				{
					CalcPolinomialGroup.Top = z;
					z = CalcPolinomialGroup.Top+CalcPolinomialGroup.Height+5;
					CalcPolinomialGroup.Visible = true;
				}
				if (FSelectedSeries is RtInterpolation.TRtInterpolation)
				{
					CalcInterpolationGroup.Top = z;
					z = CalcInterpolationGroup.Top+CalcInterpolationGroup.Height+5;
					CalcInterpolationGroup.Visible = true;
				}
				if (FSelectedSeries is RtMovingAverage.TRtMovingAverage)
				{
					CalcMovingAverageGroup.Top = z;
					z = CalcMovingAverageGroup.Top+CalcMovingAverageGroup.Height;
					CalcMovingAverageGroup.Visible = true;
				}
				if (FSelectedSeries is RtFitting.TRtFittedLine)
				{
					// The fit group height is its 22-pixel header plus the iteration and fit
					// panels, plus the expression panel when the fit comes from an expression.
					CalcFitGroup.Height = 22+FitIteraPanel.Height+FitPanel.Height;
					if ((FSelectedSeries as RtFitting.TRtFittedLine).FromExpression())
					{
						ExpressionPanel.Visible = true;
						CalcFitGroup.Height = CalcFitGroup.Height+ExpressionPanel.Height;
					}
					else
					{
						ExpressionPanel.Visible = false;
					}
					// Designer mode edits the order with the plus and minus buttons; otherwise the
					// fit button runs the fit.
					PlusBtn.Visible = FAsDesigner;
					MinusBtn.Visible = FAsDesigner;
					DoFitBtn.Visible = !FAsDesigner;
					OptimizeVarianceRadio.Visible = FShowFitCovariance;
					OptimizeCovarianceRadio.Visible = FShowFitCovariance;
					CalcFitGroup.Top = z;
					z = CalcFitGroup.Top+CalcFitGroup.Height;
					CalcFitGroup.Visible = true;
				}
			}
			if (FAsDesigner)
			{
				// OHLC series use a 24-pixel data panel and others 48; the group then grows by
				// each assignment panel that applies.
				if (FSelectedSeries is RtOHLC.TRtCustomOHLC)
				{
					XYDataAssignPanel.Height = 24;
				}
				else
				{
					XYDataAssignPanel.Height = 48;
				}
				AssignmentsGroup.Height = 22+XYAxAssignPanel.Height+XYDataAssignPanel.Height;
				WeightAssignPanel.Visible = FSelectedSeries is RtFunctionSeries.TRtFunctionSeries;
				RadiusAssignPanel.Visible = FSelectedSeries is RtBubbles.TRtBubbles;
				ArrowDeltaPanel.Visible = FSelectedSeries is RtArrows.TRtArrows;
				AssignOHLCPanel.Visible = FSelectedSeries is RtOHLC.TRtCustomOHLC;
				AssignErrorsPanel.Visible = FSelectedSeries is RtSeries.TRtPointWithErrorSeries;
				// For TRtChildSeries the data vectors and the X axis cannot be changed here.
				AssXDataCombo.Enabled = !(FSelectedSeries is RtFFT.TRtChildSeries);
				AssYDataCombo.Enabled = !(FSelectedSeries is RtFFT.TRtChildSeries);
				AssXCombo.Enabled = !(FSelectedSeries is RtFFT.TRtChildSeries);
				if (FSelectedSeries is RtFunctionSeries.TRtFunctionSeries)
				{
					AssignmentsGroup.Height = AssignmentsGroup.Height+WeightAssignPanel.Height;
				}
				if (FSelectedSeries is RtBubbles.TRtBubbles)
				{
					AssignmentsGroup.Height = AssignmentsGroup.Height+RadiusAssignPanel.Height;
				}
				if (FSelectedSeries is RtArrows.TRtArrows)
				{
					AssignmentsGroup.Height = AssignmentsGroup.Height+ArrowDeltaPanel.Height;
				}
				if (FSelectedSeries is RtOHLC.TRtCustomOHLC)
				{
					AssignmentsGroup.Height = AssignmentsGroup.Height+AssignOHLCPanel.Height;
				}
				if (FSelectedSeries is RtSeries.TRtPointWithErrorSeries)
				{
					AssignmentsGroup.Height = AssignmentsGroup.Height+AssignErrorsPanel.Height;
				}
				AssignmentsGroup.Top = z;
				AssignmentsGroup.Visible = true;
			}
		}

		/// <summary>
		/// Setting it reloads the controls through SetAsDesigner when the value changes.
		/// </summary>
		[Browsable(false)]
		public bool AsDesigner
		{
			get
			{
				bool result;
				result = FAsDesigner;
				return result;
			}
			set
			{
				SetAsDesigner(value);
			}
		}

		[Browsable(true)]
		public TListBox RelatedSeriesList
		{
			get
			{
				TListBox result;
				result = FSeriesList;
				return result;
			}
			set
			{
				SetRelatedSeriesList(value);
			}
		}

		/// <summary>
		/// Setting routes through SetSelectedSeries. Reading returns the resolved FSelectedSeries,
		/// which can differ from the series that was assigned.
		/// </summary>
		[Browsable(true)]
		public RtSeries.TRtSeries SelectedSeries
		{
			get
			{
				RtSeries.TRtSeries result;
				result = FSelectedSeries;
				return result;
			}
			set
			{
				SetSelectedSeries(value);
			}
		}

		[Browsable(true)]
		public bool ExtendedBarLabelOptions
		{
			get
			{
				bool result;
				result = FExtendedBarLabelOptions;
				return result;
			}
			set
			{
				SetExtendedBarLabelOptions(value);
			}
		}
		
		[Browsable(true)]
		public bool ShowFitCovariance
		{
			get
			{
				bool result;
				result = FShowFitCovariance;
				return result;
			}
			set
			{
				SetShowFitCovariance(value);
			}
		}
		
		[Browsable(true)]
		public bool ShowOutliersSupport
		{
			get
			{
				bool result;
				result = FShowOutliersSupport;
				return result;
			}
			set
			{
				SetShowOutliersSupport(value);
			}
		}
		
		[Browsable(true)]
		public bool InteractiveCalculationRanges
		{
			get
			{
				bool result;
				result = FInteractiveCalculationRanges;
				return result;
			}
			set
			{
				SetInteractiveCalculationRanges(value);
			}
		}

	    /// <summary>
	    /// Runs the unit class's static constructor before the frame type is first used.
	    /// </summary>
	    static TRtSeriesSettingsFrame()
	    {
	        RuntimeHelpers.RunClassConstructor(typeof(RtSeriesSettingsFrm.Units.RtSeriesSettingsFrm).TypeHandle);
	    }
	}
}
