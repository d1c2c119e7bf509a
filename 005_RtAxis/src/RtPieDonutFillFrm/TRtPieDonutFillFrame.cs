 /*
  * Binds a pie chart's type, angles, 3D, ordering, shadow and segment-border settings to frame
  * controls, and hosts a TRtFillPaletteFrame for the chart's segment palette. UpdateControls
  * copies chart values into the controls with FCanSet lowered; afterwards each control's change
  * handler writes its single value straight to FPieChart, but only while FCanSet is true.
  * Assigning PieChart to a different chart calls UpdateControls; assigning the same chart again
  * does nothing.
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
using RtFloatEdit;
using RtColorPicker;
using RtFillPaletteFrm;
namespace RtPieDonutFillFrm
{
	[TUnitName("RtPieDonutFillFrm")]
	public partial class TRtPieDonutFillFrame : TFrame
	{
		public TGroupBox ChartGroup;
		public TLabel Label5;
		public TLabel Label6;
		public TLabel Label10;
		public TLabel Label11;
		public TLabel Label12;
		public TLabel Label13;
		public TCheckBox DropShadowCheck;
		public TComboBox ChartTypeCombo;
		public TRtNumericUpDn DonutHoleUpDn;
		public TRtNumericUpDn ElevationUpDn;
		public TRtNumericUpDn PieHeightUpDn;
		public TCheckBox OrderAscendingCheck;
		public TRtNumericUpDn StartAngleUpDn;
		public TRtNumericUpDn TotalAngleUpDn;
		public TGroupBox SegmentsGroup;
		public TCheckBox BorderLineCheck;
		public TRtNumericUpDn BorderWidthUpDown;
		public TRtColorPickCombo BorderColorPick;
		public TRtFillPaletteFrame FillPaletteFrame;
		internal bool FCanSet;
		internal TRtPieChart FPieChart;
		public void ChartTypeComboSelect(object Sender) {
			if (FCanSet)
			{
				// Combo items must follow the order of TRtPieChartType, because ItemIndex becomes
				// the enum value directly; item 2 selects the type with ordinal 2.
				FPieChart.PieChartType = (TRtPieChartType)(byte)ChartTypeCombo.ItemIndex;
			}
		}

		public void StartAngleUpDnValueChanged(object Sender) {
			float LStartAngle;
			if (FCanSet)
			{
				// The control value is narrowed to float; an infinite or NaN result raises
				// OverflowException instead of reaching the chart, and every numeric handler below
				// does the same check.
				LStartAngle = (float)StartAngleUpDn.Value; if(float.IsInfinity(LStartAngle)||float.IsNaN(LStartAngle)) throw new OverflowException();
				FPieChart.StartAngle = LStartAngle;
			}
		}

		public void TotalAngleUpDnValueChanged(object Sender) {
			float LTotalAngle;
			if (FCanSet)
			{
				LTotalAngle = (float)TotalAngleUpDn.Value; if(float.IsInfinity(LTotalAngle)||float.IsNaN(LTotalAngle)) throw new OverflowException();
				FPieChart.TotalAngle = LTotalAngle;
			}
		}

		public void ElevationUpDnValueChanged(object Sender) {
			float LThreeDElevation;
			if (FCanSet)
			{
				LThreeDElevation = (float)ElevationUpDn.Value; if(float.IsInfinity(LThreeDElevation)||float.IsNaN(LThreeDElevation)) throw new OverflowException();
				FPieChart.ThreeDElevation = LThreeDElevation;
			}
		}

		public void PieHeightUpDnValueChanged(object Sender) {
			float LThreeDPieHeight;
			if (FCanSet)
			{
				LThreeDPieHeight = (float)PieHeightUpDn.Value; if(float.IsInfinity(LThreeDPieHeight)||float.IsNaN(LThreeDPieHeight)) throw new OverflowException();
				FPieChart.ThreeDPieHeight = LThreeDPieHeight;
			}
		}

		public void DonutHoleUpDnValueChanged(object Sender) {
			float LDonutHoleSize;
			if (FCanSet)
			{
				LDonutHoleSize = (float)DonutHoleUpDn.Value; if(float.IsInfinity(LDonutHoleSize)||float.IsNaN(LDonutHoleSize)) throw new OverflowException();
				FPieChart.DonutHoleSize = LDonutHoleSize;
			}
		}

		public void OrderAscendingCheckClick(object Sender) {
			if (FCanSet)
			{
				FPieChart.OrderAscending = OrderAscendingCheck.Checked;
			}
		}

		public void DropShadowCheckClick(object Sender) {
			if (FCanSet)
			{
				FPieChart.DropShadow = DropShadowCheck.Checked;
			}
		}

		public void BorderLineCheckClick(object Sender) {
			if (FCanSet)
			{
				// Border settings go to the chart's SegmentBorder object rather than to the chart
				// itself.
				FPieChart.SegmentBorder.Visible = BorderLineCheck.Checked;
			}
		}

		public void BorderWidthUpDownValueChanged(object Sender) {
			float LWidth;
			if (FCanSet)
			{
				LWidth = (float)BorderWidthUpDown.Value; if(float.IsInfinity(LWidth)||float.IsNaN(LWidth)) throw new OverflowException();
				FPieChart.SegmentBorder.Width = LWidth;
			}
		}

		public void BorderColorPickChanged(object Sender) {
			if (FCanSet)
			{
				FPieChart.SegmentBorder.Color = BorderColorPick.ActiveColor;
			}
		}

		internal void SetPieChart(TRtPieChart Value) {
			// Reassigning the same chart skips the refresh, so after the chart changes elsewhere
			// UpdateControls has to be called directly to reload the controls.
			if (FPieChart != Value)
			{
				FPieChart = Value;
				UpdateControls();
			}
		}

		protected internal override void Loaded() {
			// Runs after streaming finishes; sizes every TRtNumericUpDn owned by the frame to
			// BorderColorPick's height.
			base.Loaded();
			int I;
			for (I = 0; I <= TComponentHelper.get_ComponentCount(this) - 1; I++)
			{
				if (TComponentHelper.get_Components(this, I) is TRtNumericUpDn)
				{
					(TComponentHelper.get_Components(this, I) as TRtNumericUpDn).Height = BorderColorPick.Height;
				}
			}
		}

		public void UpdateControls() {
			// FCanSet is set again only when a chart is assigned, so with none the handlers do
			// nothing.
			FCanSet = false;
			if (FPieChart != null)
			{
				ChartTypeCombo.ItemIndex = (int)FPieChart.PieChartType;
				ElevationUpDn.Value = FPieChart.ThreeDElevation;
				PieHeightUpDn.Value = FPieChart.ThreeDPieHeight;
				DonutHoleUpDn.Value = FPieChart.DonutHoleSize;
				StartAngleUpDn.Value = FPieChart.StartAngle;
				TotalAngleUpDn.Value = FPieChart.TotalAngle;
				OrderAscendingCheck.Checked = FPieChart.OrderAscending;
				DropShadowCheck.Checked = FPieChart.DropShadow;
				// Palette edits made in the nested frame go through that frame's own handlers and
				// its own FCanSet, not through the flag here.
				FillPaletteFrame.Palette = FPieChart.SegmentSettingsPalette;
				BorderLineCheck.Checked = FPieChart.SegmentBorder.Visible;
				BorderWidthUpDown.Value = FPieChart.SegmentBorder.Width;
				BorderColorPick.ActiveColor = FPieChart.SegmentBorder.Color;
			}
			FCanSet = FPieChart != null;
		}

		public TRtPieDonutFillFrame(Component AOwner) : base(AOwner)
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
		static TRtPieDonutFillFrame()
		{
			// Runs the unit's class constructor before the frame type is first used.
			RuntimeHelpers.RunClassConstructor(typeof(global::RtPieDonutFillFrm.Units.RtPieDonutFillFrm).TypeHandle);
		}
		#endregion
	}
}
