/*
 * The property links of the linked check box and radio group, and the other direction of each
 * link: a click (the user's, or a change of Checked or ItemIndex in code) writes the control's
 * value to the linked properties, as the library's other linked controls do when their value
 * changes. The links' idle check brings the control to the linked value the other way.
 */
namespace RtStdLinked
{
	public partial class TRtCheckBox
	{
		internal RtPropertyLink.TRtPropertyLinks FLink;

		protected internal override void Click()
		{
			base.Click();
			if (FLink != null) FLink.SetLink(Checked ? 1 : 0);
		}
	}

	public partial class TRtRadioGroup
	{
		internal RtPropertyLink.TRtPropertyLinks FLink;

		protected internal override void Click()
		{
			base.Click();
			if (FLink != null) FLink.SetLink(ItemIndex);
		}
	}
}
