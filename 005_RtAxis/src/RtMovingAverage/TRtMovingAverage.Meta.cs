/*
 * The class reference of TRtMovingAverage, whose singleton pj the graph unit reads to match stored
 * series types. It derives from TRtFunctionSeries' metaclass, as the class derives from
 * TRtFunctionSeries.
 */
using System;
using System.Runtime.InteropServices;

namespace RtMovingAverage
{
	public partial class TRtMovingAverage
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class eh : RtFunctionSeries.TRtFunctionSeries.bw
		{
			public static TRtMovingAverage.eh pj;

			public eh()
			{
				FInstanceTypeHandle = typeof(TRtMovingAverage).TypeHandle;
				FClassParent = RtFunctionSeries.TRtFunctionSeries.bw.na;
			}

			static eh()
			{
				pj = new TRtMovingAverage.eh();
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return new TRtMovingAverage(AOwner);
			}
		}
	}
}
