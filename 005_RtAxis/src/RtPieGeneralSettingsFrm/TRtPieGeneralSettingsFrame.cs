 /*
  * Binds a pie chart's title (visibility, text, font, color, spacing), canvas margins and
  * background color or gradient to frame controls. UpdateControls loads every control from
  * FPieChart with FCanSet lowered, then BackSetGradientWin resizes the panels to match the
  * gradient check; afterwards each handler writes one control's value into the chart while FCanSet
  * is true. The title text is written by the double-click handler, which Enter in the edit also
  * triggers. BackGradientFrame receives the chart's gradient and undo stack, so gradient details
  * are edited through that frame.
  */
 using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using RtPieDonut;
using RtCaptionEdit;
using RtFloatEdit;
using RtColorPicker;
using RtGradientFrm;
namespace RtPieGeneralSettingsFrm
{
	[TUnitName("RtPieGeneralSettingsFrm")]
	public partial class TRtPieGeneralSettingsFrame : TFrame
	{
		public TGroupBox CanvasGroup;
		public TPanel DistancesPanel;
		public TLabel DistancesLab;
		public TLabel TopLab;
		public TLabel LeftLab;
		public TLabel BottomLab;
		public TLabel RightLab;
		public TRtNumericUpDn TopUpDown;
		public TRtNumericUpDn LeftUpDown;
		public TRtNumericUpDn BottomUpDown;
		public TRtNumericUpDn RightUpDown;
		public TPanel BackgroundPanel;
		public TLabel BackGrndLab;
		public TRtColorPickCombo BackGrndColorPick;
		public TCheckBox BackGradientCheck;
		public TGroupBox TitleGroup;
		public TLabel TopDistLab;
		public TLabel BottomDistLab;
		public TCheckBox TitleVisibleCheck;
		public TRtNumericUpDn TopDistUpDown;
		public TRtNumericUpDn BottomDistUpDown;
		public TRtCaptionEdit TitleEdit;
		public TBitBtn TitleFontBtn;
		public TRtColorPickCombo TitleColorPick;
		public TRtGradientFrame BackGradientFrame;
		/// <summary>
		/// Starts false and is raised only by UpdateControls with a chart assigned or after the
		/// font dialog closes with OK, so handlers ignore changes before then.
		/// </summary>
		internal bool FCanSet;
		public RtFontDialog.TRtFontDialog FontDialog;
		internal TRtPieChart FPieChart;
		public void TitleVisibleCheckClick(object Sender) {
			if (FCanSet)
			{
				FPieChart.CaptionVisible = TitleVisibleCheck.Checked;
			}
		}

		public void TopDistUpDownValueChanged(object Sender) {
			float LCaptionDist;
			if (FCanSet)
			{
				// The control value is narrowed to float; an infinite or NaN result raises
				// OverflowException instead of reaching the chart, and every distance handler
				// below does the same check.
				LCaptionDist = (float)TopDistUpDown.Value; if(float.IsInfinity(LCaptionDist)||float.IsNaN(LCaptionDist)) throw new OverflowException();
				FPieChart.CaptionDistanceBefore = LCaptionDist;
			}
		}

		public void BottomDistUpDownValueChanged(object Sender) {
			float LCaptionDist;
			if (FCanSet)
			{
				LCaptionDist = (float)BottomDistUpDown.Value; if(float.IsInfinity(LCaptionDist)||float.IsNaN(LCaptionDist)) throw new OverflowException();
				FPieChart.CaptionDistanceAfter = LCaptionDist;
			}
		}

		public void TitleEditDblClick(object Sender) {
			if (FCanSet)
			{
				FPieChart.Caption = TitleEdit.Caption;
			}
		}

		public void TitleFontBtnClick(object Sender) {
			// The dialog opens on the chart's current caption font; when it is cancelled nothing
			// changes.
			FontDialog.Font = FPieChart.CaptionFont;
			if (FontDialog.Execute())
			{
				// Lowered so that setting TitleColorPick below does not run TitleColorPickChanged
				// and write the color back into the chart.
				FCanSet = false;
				TitleEdit.Font = FontDialog.Font;
				FPieChart.CaptionFont = FontDialog.Font;
				// The edit's background is recomputed by RtGDI from the caption color, the same
				// way TitleColorPickChanged does.
				TitleEdit.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGroundARGB(FPieChart.CaptionColor));
				TitleColorPick.ActiveColor = FPieChart.CaptionColor;
				FCanSet = true;
			}
		}

		public void TitleColorPickChanged(object Sender) {
			if (FCanSet)
			{
				FPieChart.CaptionColor = TitleColorPick.ActiveColor;
				// The edit's background and text color both follow the new caption color, so the
				// edit shows the title as it is colored.
				TitleEdit.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGroundARGB(FPieChart.CaptionColor));
				TitleEdit.Font.Color = RtGDI.Units.RtGDI.ARGBToTColor(FPieChart.CaptionColor);
			}
		}

		public void TopUpDownValueChanged(object Sender) {
			float LDist;
			if (FCanSet)
			{
				LDist = (float)TopUpDown.Value; if(float.IsInfinity(LDist)||float.IsNaN(LDist)) throw new OverflowException();
				FPieChart.DistanceAtTop = LDist;
			}
		}

		public void BottomUpDownValueChanged(object Sender) {
			float LDist;
			if (FCanSet)
			{
				LDist = (float)BottomUpDown.Value; if(float.IsInfinity(LDist)||float.IsNaN(LDist)) throw new OverflowException();
				FPieChart.DistanceAtBottom = LDist;
			}
		}

		public void LeftUpDownValueChanged(object Sender) {
			float LDist;
			if (FCanSet)
			{
				LDist = (float)LeftUpDown.Value; if(float.IsInfinity(LDist)||float.IsNaN(LDist)) throw new OverflowException();
				FPieChart.DistanceAtLeft = LDist;
			}
		}

		public void RightUpDownValueChanged(object Sender) {
			float LDist;
			if (FCanSet)
			{
				LDist = (float)RightUpDown.Value; if(float.IsInfinity(LDist)||float.IsNaN(LDist)) throw new OverflowException();
				FPieChart.DistanceAtRight = LDist;
			}
		}

		public void BackGrndColorPickChanged(object Sender) {
			if (FCanSet)
			{
				if (BackGradientCheck.Checked)
				{
					// Unchecking fires BackGradientCheckClick, since TCheckBox raises OnClick when
					// Checked changes; that hides the chart's gradient and shrinks the panel, so
					// picking a plain color turns the gradient off.
					BackGradientCheck.Checked = false;
				}
				FPieChart.BackColor = BackGrndColorPick.ActiveColor;
			}
		}

		public void BackGradientCheckClick(object Sender) {
			if (FCanSet)
			{
				FPieChart.BackgroundGradient.Visible = BackGradientCheck.Checked;
				BackSetGradientWin();
			}
		}

		public void TitleEditKeyPress(object Sender, ref char Key) {
			if (Key == '\r')
			{
				(Sender as TEdit).OnDblClick(Sender);
			}
		}

		internal void SetPieChart(TRtPieChart Value) {
			if (FPieChart != Value)
			{
				FPieChart = Value;
				UpdateControls();
			}
		}

		internal void BackSetGradientWin() {
			// With the gradient frame 120 high the panel becomes 167; with a distances panel 60
			// high the canvas group becomes 60 + 20 + 167 = 247, and unchecked it becomes 60 + 20
			// + 27 = 107.
			BackGradientFrame.Visible = BackGradientCheck.Checked;
			if (BackGradientCheck.Checked)
			{
				BackgroundPanel.Height = BackGradientFrame.Height + 47;
			}
			else
			{
				BackgroundPanel.Height = 27;
			}
			int LHeight;
			LHeight = DistancesPanel.Height + 20;
			LHeight += BackgroundPanel.Height;
			CanvasGroup.Height = LHeight;
		}

		public void UpdateControls() {
			// With no chart nothing changes, and FCanSet keeps whatever value it had.
			if (FPieChart != null)
			{
				FCanSet = false;
				TitleVisibleCheck.Checked = FPieChart.CaptionVisible;
				TopDistUpDown.Value = FPieChart.CaptionDistanceBefore;
				BottomDistUpDown.Value = FPieChart.CaptionDistanceAfter;
				TitleEdit.Font = FPieChart.CaptionFont;
				TitleEdit.Alignment = FPieChart.CaptionAlignment;
				TitleEdit.Font.Color = RtGDI.Units.RtGDI.ARGBToTColor(FPieChart.CaptionColor);
				TitleColorPick.ActiveColor = FPieChart.CaptionColor;
				TitleEdit.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGround(TitleEdit.Font.Color));
				TitleEdit.Caption = FPieChart.Caption;
				BackGrndColorPick.ActiveColor = FPieChart.BackColor;
				TopUpDown.Value = FPieChart.DistanceAtTop;
				BottomUpDown.Value = FPieChart.DistanceAtBottom;
				LeftUpDown.Value = FPieChart.DistanceAtLeft;
				RightUpDown.Value = FPieChart.DistanceAtRight;
				BackGradientCheck.Checked = FPieChart.BackgroundGradient.Visible;
				// The gradient frame gets the chart's gradient and undo stack, so its edits act on
				// this chart and can be undone through the chart's stack.
				BackGradientFrame.Gradient = FPieChart.BackgroundGradient;
				BackGradientFrame.FUndoStack = FPieChart.UndoStack;
				// Needed here because setting BackGradientCheck above ran its click handler while
				// FCanSet was false, so that handler returned without resizing the panels.
				BackSetGradientWin();
				FCanSet = true;
			}
		}

		public TRtPieGeneralSettingsFrame(Component AOwner) : base(AOwner)
		{
			int I;
			// At design time, each TRtPieChart found among the owner's components triggers an
			// assignment to PieChart, so the last assignment stands.
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 && AOwner != null)
			{
				for (I = 0; I <= TComponentHelper.get_ComponentCount(TComponentHelper.get_Owner(this)) - 1; I++)
				{
					if (TComponentHelper.get_Components(TComponentHelper.get_Owner(this), I) is TRtPieChart)
					{
						TRtPieChart pieChartComp = (TRtPieChart)TComponentHelper.get_Components(TComponentHelper.get_Owner(this), I);
						this.PieChart = (TRtPieChart)TComponentHelper.get_Components(TComponentHelper.get_Owner(pieChartComp), I);
					}
				}
			}
		}

		[Browsable(true)]
		public TRtPieChart PieChart
		{
			set
			{
				SetPieChart(value);
			}
			get
			{
				TRtPieChart result;
				result = FPieChart;
				return result;
			}
		}

		#region initialization
		static TRtPieGeneralSettingsFrame()
		{
			// Runs the unit's class constructor before the frame type is first used.
			RuntimeHelpers.RunClassConstructor(typeof(global::RtPieGeneralSettingsFrm.Units.RtPieGeneralSettingsFrm).TypeHandle);
		}
		#endregion
	}
}
