/*
 * A pick in the list: the selected entry becomes Symbol (entries follow the TRtPointSymbol order),
 * then OnValueChanged is called and the symbol goes to the property links (the point symbols combo
 * hooks OnValueChanged on its pick form's list).
 */
namespace RtPointSymbolsList
{
	public partial class TRtPointSymbolsList
	{
		protected internal override void Click()
		{
			base.Click();
			if (ItemIndex >= 0)
				FPointSymbol = (RtDrawing.TRtPointSymbol)(byte)ItemIndex;
			if (mValueChanged != null)
				mValueChanged(this);
			FLink.SetLink(FPointSymbol);
		}
	}
}
