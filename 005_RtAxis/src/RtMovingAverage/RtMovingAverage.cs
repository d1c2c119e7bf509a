/*
 * Declares the averaging direction, method and range-method choices, plus an internal frame that
 * groups range indices FirstI and LastI, aCount, the dX array and the doubles dN and dF.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace RtMovingAverage
{
	public enum TRtAveragingDirection : byte { OnlyDownwards, UpAndDownwards };

	public enum TRtAveragingMethod : byte { Simple, LinearWeighted, ExponentiallyWeighted };

	public enum TRtAveragingRangeMethod : byte { NasCount, NasXDistance };

	[StructLayout(LayoutKind.Auto)]
	internal struct AveragingRangeFrame
	{
		#region Variable
		public Int32 FirstI;

		public Int32 LastI;

		public Int32 aCount;

		public double[] dX;

		public double dN;

		public double dF;
		#endregion
	}
}
