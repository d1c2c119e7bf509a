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

	/// <summary>
	/// The locals of TRtMovingAverageCalculation.Calculate that its helper AddIdxToStuff works on
	/// (passed by ref): the sorted x values dX of the aCount valid points, the window FirstI..LastI
	/// around the current point, its x span dN and the exponential weighting factor dF.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct MovingAverageLocalstuff
	{
		public double[] dX;
		public int aCount;
		public int FirstI;
		public int LastI;
		public double dN;
		public double dF;
	}
}
