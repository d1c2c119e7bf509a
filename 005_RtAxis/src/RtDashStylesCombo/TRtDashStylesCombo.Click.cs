/*
 * A pick in the combo: the selected row becomes DashStyle (rows follow the DashStyle order), then
 * OnValueChanged is called and the style goes to the property links.
 */
namespace RtDashStylesCombo
{
	public partial class TRtDashStylesCombo
	{
		protected internal override void Click()
		{
			base.Click();
			if (ItemIndex >= 0)
				FDashStyle = (System.Drawing.Drawing2D.DashStyle)ItemIndex;
			if (mValueChanged != null)
				mValueChanged(this);
			FLink.SetLink(FDashStyle);
		}
	}
}
