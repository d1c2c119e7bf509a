/*
 * A pick in the list: when the user selects a row, OnValueChanged is called and the new dash style
 * goes to the property links.
 */
namespace RtDashStylesList
{
	public partial class TRtDashStylesList
	{
		protected internal override void Click()
		{
			base.Click();
			if (mValueChanged != null)
				mValueChanged(this);
			FLink.SetLink(DashStyle);
		}
	}
}
