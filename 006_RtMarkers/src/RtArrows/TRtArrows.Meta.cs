/*
 * The class reference of TRtArrows, whose singleton ot the graph unit reads to match stored series
 * types. It derives from the series class reference under part 006's name, TRtSeries.bg.
 */
using System;
using System.Runtime.InteropServices;

namespace RtArrows
{
	public partial class TRtArrows
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class dp : RtSeries.TRtSeries.bg
		{
			public static TRtArrows.dp ot;

			public dp()
			{
				FInstanceTypeHandle = typeof(TRtArrows).TypeHandle;
				FClassParent = RtSeries.TRtSeries.bg.mm;
			}

			static dp()
			{
				ot = new TRtArrows.dp();
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return new TRtArrows(AOwner);
			}
		}
	}
}
