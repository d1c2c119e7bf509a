/*
 * The RtInterpolationCalculations unit's enumeration.
 */
namespace RtInterpolationCalculations
{
	/// <summary>
	/// The interpolation method.
	/// Order: every switch on it (TRtInterpolationCalculation, TRtInterpolation, TRtDifferential,
	/// TRtIntegral) lists Akima, CubicSpline, ApproximativeSpline in that order (value order).
	/// The ordinal is stored (streams, XML, INI) and is the ItemIndex of the series settings
	/// frame's IntMethCombo.
	/// </summary>
	public enum TRtInterpolationMethod : byte { Akima, CubicSpline, ApproximativeSpline };
}
