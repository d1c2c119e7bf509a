/*
 * The class reference of TRtFunctionSeries, the base of the calculated series' metaclasses
 * (TRtFittedLine, TRtDiscreteFourier, TRtCustomGeneralLinearLeastSquares, TRtInterpolation,
 * TRtLinearRegression), which read its singleton na as their FClassParent. It derives from
 * TRtLineSeries' metaclass, as the class derives from TRtLineSeries.
 */
using System;
using System.Runtime.InteropServices;

namespace RtFunctionSeries
{
	public partial class TRtFunctionSeries
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class bw : RtSeries.TRtLineSeries.MetaTRtLineSeries
		{
			public static TRtFunctionSeries.bw na;

			public bw()
			{
				FInstanceTypeHandle = typeof(TRtFunctionSeries).TypeHandle;
				// FClassParent stays as the base constructor sets it (TRtSeries.ay.mc) until
				// TRtLineSeries.MetaTRtLineSeries declares its singleton nb, the right parent.
			}

			static bw()
			{
				na = new TRtFunctionSeries.bw();
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return new TRtFunctionSeries(AOwner);
			}
		}
	}

	/// <summary>
	/// OnCalculationError: gets the exception that stopped Calculate (the curve is already
	/// cleared); without a handler the exception is rethrown.
	/// </summary>
	public delegate void TRtCalculationErrorHandler(Object Sender, System.Exception e);
}
