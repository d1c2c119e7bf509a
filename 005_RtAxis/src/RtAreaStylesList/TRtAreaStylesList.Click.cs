/*
 * A pick in the list: when the user selects a cell, OnValueChanged is called and the new style
 * goes to the property links (the area styles combo hooks OnValueChanged on its pick form's list).
 */
namespace RtAreaStylesList
{
	public partial class TRtAreaStylesList
	{
		protected internal override void Click()
		{
			base.Click();
			if (mValueChanged != null)
				mValueChanged(this);
			FLink.SetLink(AreaStyle);
		}
	}
}
