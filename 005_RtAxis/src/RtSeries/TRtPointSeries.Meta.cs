/*
 * The class reference of TRtPointSeries (TRtPointWithErrorSeries' metaclass derives from it, and
 * the graph unit reads its singleton og). It derives from TRtLineSeries' metaclass, as the class
 * derives from TRtLineSeries.
 */
using System;
using System.Runtime.InteropServices;

namespace RtSeries
{
	public partial class TRtPointSeries
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class dd : TRtLineSeries.MetaTRtLineSeries
		{
			public static TRtPointSeries.dd og;

			public dd()
			{
				FInstanceTypeHandle = typeof(TRtPointSeries).TypeHandle;
				FClassParent = TRtLineSeries.MetaTRtLineSeries.nb;
			}

			static dd()
			{
				og = new TRtPointSeries.dd();
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return new TRtPointSeries(AOwner);
			}
		}
	}
}
