/*
 * The RtFitting unit's handler types. Their argument record TRtFittingFunctionArgs stands in
 * TRtFittingFunctionArgs.cs beside this file.
 */
using System;

namespace RtFitting
{
	/// <summary>
	/// The fitting function: returns y at e.X for the coefficients e.Coefficients. The simplex
	/// calls it with the record by value (FCalcChi(FSender, eCalcChi)); its default is the parsed
	/// expression, TRtSimplexFit.GetParsedFn.
	/// </summary>
	public delegate double TRtFittingFunctionHandler(Object Sender, TRtFittingFunctionArgs e);

	/// <summary>
	/// OnNewCorner: the simplex reports each new corner, the coefficient set about to be evaluated
	/// (mNewCorner(FSender, eCorner), eCorner a double array).
	/// </summary>
	public delegate void TRtFittingCornerHandler(Object Sender, double[] e);
}
