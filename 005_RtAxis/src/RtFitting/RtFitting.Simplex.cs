/*
 * Fits the coefficients of a model function to X/Y data with a downhill simplex (Nelder–Mead)
 * search. The search minimises a weighted sum of squared Y residuals, or, when DoCovariance is
 * set, a weighted sum of |ΔX·ΔY| products whose X residuals come from inverse Akima splines. The
 * model is either a handler assigned to FittingFunction or a text Expression in X and coefficients
 * A to P; a parser evaluates the text, and its getters read the corner being scored through
 * FCurrentCorner. Calculate runs SetPrms, then InitSimplex, then repeated
 * reflect/expand/contract/shrink passes, copying the best corner into FCoefs after each pass and
 * finishing with GetStatistics. ChiSquare points FCurrentCorner at each trial corner, so that
 * reference moves during a pass and is set back to FCoefs at its end.
 */
using System;
using Borland.Vcl;
using RtInterpolationCalculations;
using RtParseFkt;
using RtVectors;

namespace RtFitting
{
	[Borland.Delphi.TUnitNameAttribute("RtFitting")]
	public class TRtSimplexFit : RtFunctionSeries.TRtCalculation
	{
		internal System.Boolean FDoCovariance;
		internal System.Boolean FStopIterations;
		internal System.Object FSender;
		internal System.Int32 FCount;
		/// <summary>
		/// Indices into Simplex and ChiSqrs of the best, worst and second-worst corners, set by
		/// FindExtremes; Two equals Min when there are only two corners.
		/// </summary>
		internal System.Int32 Min;
		internal System.Int32 Max;
		internal System.Int32 Two;
		/// <summary>
		/// Counts down from Iterations once per pass, and the loop stops once it drops below zero,
		/// so Iterations = 3 allows four passes.
		/// </summary>
		internal System.Int32 FIteration;
		internal System.Int32 FIterations;
		internal System.Int32 FOrder;
		/// <summary>
		/// FOrder + 1 corners, each holding FOrder coefficients; sized by SetOrder.
		/// </summary>
		internal System.Double[][] Simplex;
		internal System.Double FCurrentChiSquare;
		internal System.Double FAverageX;
		internal System.Double FAverageY;
		internal System.Double FVarianceX;
		internal System.Double FVarianceY;
		internal System.Double FProbability;
		internal System.Double FX;
		/// <summary>
		/// Score of each Simplex corner, kept in step with it by index.
		/// </summary>
		internal System.Double[] ChiSqrs;
		/// <summary>
		/// Centroid of all corners except the worst; only the first FOrder entries are used.
		/// </summary>
		internal System.Double[] Center;
		/// <summary>
		/// Holds the reflected corner while expansion is tried, so it can be restored.
		/// </summary>
		internal System.Double[] dCoefs;
		internal System.Double[] FCoefs;
		/// <summary>
		/// Coefficients the parser getters read; it refers to FCoefs or to the Simplex corner being
		/// scored, not to a copy.
		/// </summary>
		internal System.Double[] FCurrentCorner;
		/// <summary>
		/// Inverse Akima splines (Y to X), one per monotone run of Y, built by SetupCovar for
		/// covariance scoring.
		/// </summary>
		internal Borland.Vcl.TList dSplines;
		internal TRtIntegerVector dRangeIdx;
		internal System.String FExpression;
		internal Borland.Vcl.TNotifyEvent mDoDisplay;
		internal TRtFittingCornerHandler mNewCorner;
		internal TRtFittingFunctionHandler FCalcChi;
		internal TRtFittingFunctionHandler FFittingFkt;
		internal System.Double[] eCorner;
		/// <summary>
		/// Argument object passed to the model; its X and Coefficients are overwritten before
		/// evaluations.
		/// </summary>
		internal TRtFittingFunctionArgs eCalcChi;
		internal TRtFunctionParser FFunctionParser;
		
		/// <summary>
		/// Starts with no order (-1) and the parser as the model; the statistics read 1 until a fit
		/// runs. FSender is the sender passed to every handler.
		/// </summary>
		public TRtSimplexFit() : base()
		{
			FOrder = -(1);
			FExpression = "";
			FCalcChi = new TRtFittingFunctionHandler(GetParsedFn);
			FCurrentChiSquare = 1;
			FAverageX = 1;
			FAverageY = 1;
			FVarianceX = 1;
			FVarianceY = 1;
			FProbability = 1;
			FSender = this;
		}
		
		/// <summary>
		/// Copies Source element by element into an existing Target that must be at least as long;
		/// a null Source copies nothing. Copying rather than reassigning keeps Simplex rows and
		/// FCoefs as separate arrays.
		/// </summary>
		internal void AssignArrays(System.Double[] Source, System.Double[] Target)
		{
			System.Int32 I;
			System.Int32 last = ((Source != null) ? Source.Length : 0) - 1;
			for (I = 0; I <= last; I++)
			{
				Target[I] = Source[I];
			}
		}
		
		/// <summary>
		/// Builds the inverse splines used by covariance scoring: valid points are gathered and
		/// sorted together, adjacent points with equal X and then equal Y are merged, and the rest
		/// is cut into runs where Y strictly rises or falls, each becoming an Akima spline that
		/// maps Y back to X.
		/// </summary>
		internal void SetupCovar()
		{
			System.Int32 size = System.Math.Max(FCount, 0);
			System.Double[] vX = new System.Double[size];
			System.Double[] vY = new System.Double[size];
			System.Double[] vdX = new System.Double[size];
			System.Double[] vdY = new System.Double[size];
			System.Int32 i;
			System.Int32 j;
			System.Int32 k;
			System.Int32 l;
			System.Int32 start;
			System.Boolean ascending;
			TRtCustomDoubleVector xs;
			TRtCustomDoubleVector ys;
			TRtInterpolationCalculation spline;
			i = 0;
			for (j = 0; j <= FCount - 1; j++)
			{
				if (IsValid(j))
				{
					vX[i] = XData[j];
					vY[i] = YData[j];
					i++;
				}
			}
			// Fewer than three valid points cannot form a spline.
			if (i < 3)
			{
				throw new System.ArithmeticException(Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sNotEnoughDataCovar"));
			}
			System.Array.Resize(ref vX, i);
			System.Array.Resize(ref vY, i);
			RtMath.Units.RtMath.QuickSortYtoX(0, i - 1, ref vX, ref vY);
			// First merge pass: a point with the same X as its predecessor is dropped and the kept
			// point's Y becomes the mean of the two, e.g. (2,4),(2,6) becomes (2,5).
			k = 1;
			vdX[0] = vX[0];
			vdY[0] = vY[0];
			for (j = 1; j <= i - 1; j++)
			{
				if (vX[j - 1] == vX[j])
				{
					vdY[k - 1] = (vY[j - 1] + vY[j]) / 2;
				}
				else
				{
					vdX[k] = vX[j];
					vdY[k] = vY[j];
					k++;
				}
			}
			i = k;
			// Second merge pass with the roles swapped: equal adjacent Y values keep one point
			// whose X is the mean, so no two neighbouring spline abscissas are equal.
			k = 1;
			vX[0] = vdX[0];
			vY[0] = vdY[0];
			for (j = 1; j <= i - 1; j++)
			{
				if (vdY[j - 1] == vdY[j])
				{
					vX[k - 1] = (vdX[j - 1] + vdX[j]) / 2;
				}
				else
				{
					vX[k] = vdX[j];
					vY[k] = vdY[j];
					k++;
				}
			}
			i = k;
			// Merging may have left too few points.
			if (i < 3)
			{
				throw new System.ArithmeticException(Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sNotEnoughDataCovar"));
			}
			// The lists are reused across calls, so splines from an earlier fit are cleared first.
			if (dSplines == null)
			{
				dSplines = new Borland.Vcl.TList();
			}
			else
			{
				dSplines.Clear();
			}
			if (dRangeIdx == null)
			{
				dRangeIdx = new TRtIntegerVector();
			}
			else
			{
				dRangeIdx.Clear();
			}
			start = 0;
			l = 1;
			// Direction of the first run; after merging, vY[0] always differs from vY[1].
			ascending = vY[0] < vY[1];
			do
			{
				xs = new TRtCustomDoubleVector(null);
				ys = new TRtCustomDoubleVector(null);
				spline = new TRtInterpolationCalculation();
				spline.InterpolationMethod = TRtInterpolationMethod.Akima;
				spline.OutliersVisible = OutliersVisible;
				spline.Start = -Borland.Vcl.Units.Math.MaxDouble;
				spline.Stop = Borland.Vcl.Units.Math.MaxDouble;
				// Extend l while Y keeps the current direction; the run covers indices start to l
				// - 1, and l is the first point that turns back.
				if (ascending)
				{
					while ((l < i) && (vY[l - 1] < vY[l]))
					{
						l++;
					}
				}
				else
				{
					while ((l < i) && (vY[l - 1] > vY[l]))
					{
						l++;
					}
				}
				for (j = start; j <= l - 1; j++)
				{
					xs.Add(vX[j]);
					ys.Add(vY[j]);
				}
				// A run shorter than three points gets one extra point repeating its last step,
				// e.g. (1,3),(2,5) gains (3,7), so a two-point run reaches three nodes.
				if ((l - start) < 3)
				{
					xs.Add(vX[l - 1] + vX[l - 1] - vX[l - 2]);
					ys.Add(vY[l - 1] + vY[l - 1] - vY[l - 2]);
				}
				// X and Y are swapped here: the spline takes a Y value and returns the X on this
				// run.
				spline.XData = ys;
				spline.YData = xs;
				spline.Calculate();
				dSplines.Add(spline);
				// dRangeIdx[k] is the exclusive end of the run that spline k covers.
				dRangeIdx.Add(l);
				// Runs alternate direction, and the next one starts at the point that broke this
				// one.
				ascending = !ascending;
				start = l;
				l = start + 1;
			} while (l < i);
		}
		
		/// <summary>
		/// Prepares a fit: FCount becomes the shortest of the X, Y and (if present) Weight lists,
		/// at least FOrder valid points are required, covariance splines are built when asked for,
		/// and the work arrays are resized to FOrder.
		/// </summary>
		internal void SetPrms()
		{
			FCount = XData.Count;
			if (YData.Count < FCount)
			{
				FCount = YData.Count;
			}
			if ((Weight != null) && (Weight.Count < FCount))
			{
				FCount = Weight.Count;
			}
			System.Int32 i;
			System.Int32 k = 0;
			for (i = 0; i <= FCount - 1; i++)
			{
				if (IsValid(i))
				{
					k++;
				}
			}
			if (k < FOrder)
			{
				throw new System.ArithmeticException(Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sNotEnoughData"));
			}
			if (FDoCovariance)
			{
				try
				{
					SetupCovar();
				}
				catch (System.Exception)
				{
					// A failed spline setup turns covariance off for later runs and surfaces as
					// one localized error.
					FDoCovariance = false;
					throw new System.ArithmeticException(Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sRecIndef"));
				}
			}
			// Re-applying the current order sizes Simplex, ChiSqrs, Center and dCoefs to match it.
			SetOrder(FOrder);
			// InitSimplex spreads the start corners by scaling each coefficient by 2.05, and a
			// zero would stay zero, so zeros start at 1.
			for (i = 0; i <= FOrder - 1; i++)
			{
				if (FCoefs[i] == 0)
				{
					FCoefs[i] = 1;
				}
			}
		}
		
		/// <summary>
		/// Clamps negative orders to 0 and resizes every work array to FOrder + 1 corners of FOrder
		/// values. Existing coefficients are kept and new ones start at 0.5, e.g. going from 2 to 4
		/// gives [a, b, 0.5, 0.5].
		/// </summary>
		internal void SetOrder(System.Int32 Value)
		{
			if (Value < 0)
			{
				Value = 0;
			}
			System.Int32 i, l;
			l = FCoefs != null ? FCoefs.Length : 0;
			FOrder = Value;
			System.Array.Resize(ref Simplex, FOrder + 1);
			for (i = 0; i <= FOrder; i++)
			{
				System.Array.Resize(ref Simplex[i], FOrder);
			}
			System.Array.Resize(ref ChiSqrs, FOrder + 1);
			System.Array.Resize(ref Center, FOrder + 1);
			System.Array.Resize(ref dCoefs, FOrder);
			System.Array.Resize(ref FCoefs, FOrder);
			for (i = l; i <= FOrder - 1; i++)
			{
				FCoefs[i] = 0.5;
			}
			// Re-point the model at FCoefs, since Array.Resize replaces the array when its length
			// changes.
			FCurrentCorner = FCoefs;
			eCalcChi.Coefficients = FCoefs;
		}
		
		/// <summary>
		/// Computes weighted means and weighted sums of squared deviations, derives Probability
		/// from the final FCurrentChiSquare, then divides the sums by sumW - 1 to get variances,
		/// e.g. five points of weight 1 divide by 4.
		/// </summary>
		internal void GetStatistics()
		{
			FAverageX = 0;
			FAverageY = 0;
			FVarianceX = 0;
			FVarianceY = 0;
			System.Int32 i;
			System.Double sumX = 0;
			System.Double sumY = 0;
			System.Double sumW = 0;
			System.Double dX;
			System.Double dY;
			for (i = 0; i <= FCount - 1; i++)
			{
				if (IsValid(i))
				{
					sumX = sumX + (Wi(i) * Xi(i));
					sumY = sumY + (Wi(i) * Yi(i));
					sumW = sumW + Wi(i);
				}
			}
			// With no positive weight the averages stay 0.
			if (sumW > 0)
			{
				FAverageX = sumX / sumW;
				FAverageY = sumY / sumW;
			}
			for (i = 0; i <= FCount - 1; i++)
			{
				if (IsValid(i))
				{
					dX = Xi(i) - FAverageX;
					FVarianceX = FVarianceX + (Wi(i) * (dX * dX));
					dY = Yi(i) - FAverageY;
					FVarianceY = FVarianceY + (Wi(i) * (dY * dY));
				}
			}
			// Probability is one minus residual over total spread, taken before the division
			// below; in covariance mode the spread is the geometric mean of the X and Y sums,
			// matching the |ΔX·ΔY| score.
			if (FDoCovariance)
			{
				FProbability = 1 - (FCurrentChiSquare / System.Math.Sqrt(FVarianceX * FVarianceY));
			}
			else
			{
				FProbability = 1 - (FCurrentChiSquare / FVarianceY);
			}
			FVarianceX = FVarianceX / (sumW - 1);
			FVarianceY = FVarianceY / (sumW - 1);
		}
		
		/// <summary>
		/// A length change first resets the order through SetOrder, and a null Value gives order 0.
		/// The values are then copied into FCoefs, so the caller's array is not kept.
		/// </summary>
		internal void SetCoefs(System.Double[] Value)
		{
			System.Int32 i;
			System.Int32 newLength = (Value != null) ? Value.Length : 0;
			if (newLength != ((FCoefs != null) ? FCoefs.Length : 0))
			{
				Order = newLength;
			}
			for (i = 0; i <= FOrder - 1; i++)
			{
				FCoefs[i] = Value[i];
			}
			FCurrentCorner = FCoefs;
			eCalcChi.Coefficients = FCoefs;
		}
		
		/// <summary>
		/// Creates the parser once and registers X plus the letters A to P, whose getters read
		/// FCurrentCorner at indices 0 to 15; this caps a parsed model at 16 coefficients.
		/// </summary>
		internal void PrepareParser()
		{
			if (FFunctionParser == null)
			{
				FFunctionParser = new TRtFunctionParser();
				RtParseFkt.Units.RtParseFkt.AddVariableToList("X", "X-Value", null, new TRtDoubleGetter(_X), ref FFunctionParser.VariablesList);
				RtParseFkt.Units.RtParseFkt.AddVariableToList("A", "Variable a", null, new TRtDoubleGetter(_A), ref FFunctionParser.VariablesList);
				RtParseFkt.Units.RtParseFkt.AddVariableToList("B", "Variable b", null, new TRtDoubleGetter(_B), ref FFunctionParser.VariablesList);
				RtParseFkt.Units.RtParseFkt.AddVariableToList("C", "Variable c", null, new TRtDoubleGetter(_C), ref FFunctionParser.VariablesList);
				RtParseFkt.Units.RtParseFkt.AddVariableToList("D", "Variable d", null, new TRtDoubleGetter(_D), ref FFunctionParser.VariablesList);
				RtParseFkt.Units.RtParseFkt.AddVariableToList("E", "Variable e", null, new TRtDoubleGetter(_E), ref FFunctionParser.VariablesList);
				RtParseFkt.Units.RtParseFkt.AddVariableToList("F", "Variable f", null, new TRtDoubleGetter(_F), ref FFunctionParser.VariablesList);
				RtParseFkt.Units.RtParseFkt.AddVariableToList("G", "Variable g", null, new TRtDoubleGetter(_G), ref FFunctionParser.VariablesList);
				RtParseFkt.Units.RtParseFkt.AddVariableToList("H", "Variable h", null, new TRtDoubleGetter(_H), ref FFunctionParser.VariablesList);
				RtParseFkt.Units.RtParseFkt.AddVariableToList("I", "Variable i", null, new TRtDoubleGetter(_I), ref FFunctionParser.VariablesList);
				RtParseFkt.Units.RtParseFkt.AddVariableToList("J", "Variable j", null, new TRtDoubleGetter(_J), ref FFunctionParser.VariablesList);
				RtParseFkt.Units.RtParseFkt.AddVariableToList("K", "Variable k", null, new TRtDoubleGetter(_K), ref FFunctionParser.VariablesList);
				RtParseFkt.Units.RtParseFkt.AddVariableToList("L", "Variable l", null, new TRtDoubleGetter(_L), ref FFunctionParser.VariablesList);
				RtParseFkt.Units.RtParseFkt.AddVariableToList("M", "Variable m", null, new TRtDoubleGetter(_M), ref FFunctionParser.VariablesList);
				RtParseFkt.Units.RtParseFkt.AddVariableToList("N", "Variable n", null, new TRtDoubleGetter(_N), ref FFunctionParser.VariablesList);
				RtParseFkt.Units.RtParseFkt.AddVariableToList("O", "Variable o", null, new TRtDoubleGetter(_O), ref FFunctionParser.VariablesList);
				RtParseFkt.Units.RtParseFkt.AddVariableToList("P", "Variable p", null, new TRtDoubleGetter(_P), ref FFunctionParser.VariablesList);
			}
		}
		
		/// <summary>
		/// Derives the order from the expression: the text is upper-cased and stripped of spaces, X
		/// must appear as a standalone name, and the highest standalone letter from P down to A
		/// sets Order, e.g. an expression using A and C gives l = 2 and Order = 3, so B is fitted
		/// too.
		/// </summary>
		internal void CheckExpression()
		{
			System.String S = Borland.Vcl.Units.SysUtils.UpperCase(FExpression);
			S = Borland.Vcl.Units.StrUtils.AnsiReplaceStr(S, " ", "");
			System.Int32 i;
			System.Int32 l = -(1);
			if (!HasVariable(S, this, 'X'))
			{
				throw new System.ArithmeticException(Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sNoX"));
			}
			// 80 and 65 are the character codes of 'P' and 'A'; the loop ends after testing 'A'.
			i = 80;
			do
			{
				if (HasVariable(S, this, (System.Char)i))
				{
					l = i - 65;
					break;
				}
				i = i - (1);
			} while (i != 64);

			// An expression without coefficients is accepted only when no iterations are
			// requested.
			if ((l < 0) && (FIterations > 0))
			{
				throw new System.ArithmeticException(Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sNoAP"));
			}
			Order = l + 1;
			// The parser gets the original text, not the normalised copy.
			FFunctionParser.Expression = FExpression;
		}
		
		/// <summary>
		/// A non-null handler replaces the parser as the model; clearing it falls back to
		/// GetParsedFn and re-checks any stored expression, which also resets Order.
		/// </summary>
		internal void SetFittingFkt(TRtFittingFunctionHandler Value)
		{
			FFittingFkt = Value;
			if (Value != null)
			{
				FCalcChi = Value;
			}
			else
			{
				FCalcChi = new TRtFittingFunctionHandler(GetParsedFn);
				if (!string.IsNullOrEmpty(FExpression))
				{
					PrepareParser();
					CheckExpression();
				}
			}
		}
		
		/// <summary>
		/// Only a changed value is processed, with null and empty treated alike. While a handler is
		/// set, the text is stored but not parsed, so Order is left alone.
		/// </summary>
		internal void SetExpression(System.String Value)
		{
			if ((Value ?? "") != (FExpression ?? ""))
			{
				FExpression = Value;
				if ((FFittingFkt == null) && !string.IsNullOrEmpty(FExpression))
				{
					PrepareParser();
					CheckExpression();
				}
			}
		}
		
		/// <summary>
		/// Coefficient getters for the parser: A reads index 0 through P at index 15 of whichever
		/// corner is current.
		/// </summary>
		internal System.Double _A()
		{
			return FCurrentCorner[0];
		}
		
		internal System.Double _B()
		{
			return FCurrentCorner[1];
		}
		
		internal System.Double _C()
		{
			return FCurrentCorner[2];
		}
		
		internal System.Double _D()
		{
			return FCurrentCorner[3];
		}
		
		internal System.Double _E()
		{
			return FCurrentCorner[4];
		}
		
		internal System.Double _F()
		{
			return FCurrentCorner[5];
		}
		
		internal System.Double _G()
		{
			return FCurrentCorner[6];
		}
		
		internal System.Double _H()
		{
			return FCurrentCorner[7];
		}
		
		internal System.Double _I()
		{
			return FCurrentCorner[8];
		}
		
		internal System.Double _J()
		{
			return FCurrentCorner[9];
		}
		
		internal System.Double _K()
		{
			return FCurrentCorner[10];
		}
		
		internal System.Double _L()
		{
			return FCurrentCorner[11];
		}
		
		internal System.Double _M()
		{
			return FCurrentCorner[12];
		}
		
		internal System.Double _N()
		{
			return FCurrentCorner[13];
		}
		
		internal System.Double _O()
		{
			return FCurrentCorner[14];
		}
		
		internal System.Double _P()
		{
			return FCurrentCorner[15];
		}
		
		/// <summary>
		/// Returns the X stored by GetParsedFn for the evaluation in progress.
		/// </summary>
		internal System.Double _X()
		{
			return FX;
		}
		
		/// <summary>
		/// Model used when no handler is set: stores the requested X for the X getter, then
		/// evaluates the parser, which reads coefficients through FCurrentCorner rather than
		/// e.Coefficients.
		/// </summary>
		internal System.Double GetParsedFn(System.Object Sender, TRtFittingFunctionArgs e)
		{
			System.Double __result;
			FX = e.X;
			__result = FFunctionParser.Result;
			return __result;
		}
		
		/// <summary>
		/// True while the parsed expression, not a handler, is the model.
		/// </summary>
		public System.Boolean FromExpression()
		{
			return (FFittingFkt == null);
		}
		
		/// <summary>
		/// Evaluates the model at AtX with the coefficients eCalcChi holds; after Calculate these
		/// are FCoefs, the best corner found.
		/// </summary>
		public System.Double GetY(System.Double AtX)
		{
			System.Double __result;
			eCalcChi.X = AtX;
			__result = FCalcChi(FSender, eCalcChi);
			return __result;
		}
		
		/// <summary>
		/// Sets a flag tested after each pass, so an OnIteration handler can end the loop; the pass
		/// in progress still completes.
		/// </summary>
		public void StopIterations()
		{
			FStopIterations = true;
		}
		
		/// <summary>
		/// Runs the fit; with Iterations at 0 or less nothing is iterated and the call only checks
		/// that a model is defined.
		/// </summary>
		public override void Calculate()
		{
			if (FIterations > 0)
			{
				if (XData == null)
				{
					throw new System.ArithmeticException(Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sNoCalculationX"));
				}
				if (YData == null)
				{
					throw new System.ArithmeticException(Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sNoCalculationY"));
				}
			}
			if ((get_FittingFunction() == null) && string.IsNullOrEmpty(Expression))
			{
				throw new System.ArithmeticException(Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sNoFittingFktDefined"));
			}
			FIteration = Iterations;
			FStopIterations = false;
			if (Iterations > 0)
			{
				if (FOrder <= 0)
				{
					throw new System.ArithmeticException(Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sSimplexNoOrder"));
				}
				// SetPrms must come first: it sizes the arrays and fixes the start coefficients
				// that InitSimplex spreads into corners.
				SetPrms();
				InitSimplex(this);
				do
				{
					// One Nelder–Mead step begins by reflecting the worst corner through the
					// centroid of the others (factor 1).
					CalcCenter(this);
					MoveCorner(this, 1, ref Simplex[Max]);
					ChiSqrs[Max] = ChiSquare(this, ref Simplex[Max]);
					// The reflection beat the best corner: keep it in dCoefs and try expansion,
					// where factor -2 on the reflected corner lands at center + 2·(center -
					// worst); if that is no better, the reflection is restored.
					if (ChiSqrs[Min] > ChiSqrs[Max])
					{
						AssignArrays(Simplex[Max], dCoefs);
						FCurrentChiSquare = ChiSqrs[Max];
						MoveCorner(this, -2, ref Simplex[Max]);
						ChiSqrs[Max] = ChiSquare(this, ref Simplex[Max]);
						if (ChiSqrs[Max] >= FCurrentChiSquare)
						{
							AssignArrays(dCoefs, Simplex[Max]);
							ChiSqrs[Max] = FCurrentChiSquare;
						}
					}
					else if (ChiSqrs[Two] < ChiSqrs[Max])
					{
						// The reflection is still worse than the second-worst corner: contract to
						// center + 0.5·(center - worst), and if that is also worse, shrink all
						// corners toward the best.
						MoveCorner(this, -0.5, ref Simplex[Max]);
						ChiSqrs[Max] = ChiSquare(this, ref Simplex[Max]);
						if (ChiSqrs[Two] < ChiSqrs[Max])
						{
							ShrinkSimplex(this);
						}
					}
					// Re-rank the corners and publish the best as the current result before
					// notifying OnIteration.
					FindExtremes(this);
					FCurrentChiSquare = ChiSqrs[Min];
					AssignArrays(Simplex[Min], FCoefs);
					FCurrentCorner = FCoefs;
					eCalcChi.Coefficients = FCoefs;
					if (mDoDisplay != null)
					{
						mDoDisplay(FSender);
					}
					// Besides the count and StopIterations, the loop also ends on a zero score.
					FIteration--;
				} while (!FStopIterations && (FIteration >= 0) && (FCurrentChiSquare != 0));
				// Statistics use the score of the best corner.
				GetStatistics();
			}
		}
		
		/// <summary>
		/// Reports whether C occurs as a standalone name in S: at the start or after a left
		/// separator, and at the end or before a right separator, so a letter embedded among
		/// non-separator characters does not count.
		/// </summary>
		private static System.Boolean HasVariable(System.String S, TRtSimplexFit Self, System.Char C)
		{
			System.Boolean __result;
			System.Int32 i, l;
			System.Boolean j = false;
			i = 1;
			l = S.Length;
			do
			{
				if (S[i - 1] == C)
				{
					if (i == 1 || RtFitting.Units.RtFitting.IsLeftSeparator(S[i - 1 - 1]))
					{
						if (i == l || RtFitting.Units.RtFitting.IsRightSeparator(S[i + 1 - 1]))
						{
							j = true;
						}
					}
				}
				i = i + 1;
			} while (!(j || i > l));
			__result = j;
			return __result;
		}
		
		/// <summary>
		/// Maps a fitted Y back to X through an inverse spline; each spline's YData holds its run's
		/// X values, so YData[0] is the run's first X.
		/// </summary>
		private static System.Double SplineX(TRtSimplexFit Self, System.Int32 Idx, System.Double AtX)
		{
			System.Double __result;
			System.Int32 i = 0;
			// Idx is a raw data index, and the runs lie in sorted X order, so the point's X picks
			// the last spline whose run starts at or below it.
			while (i < Self.dSplines.Count - 1 && (Self.dSplines[i + 1] as TRtInterpolationCalculation).YData[0] <= Self.XData[Idx])
			{
				i++;
			}
			__result = (Self.dSplines[i] as TRtInterpolationCalculation).Interpolate(AtX);
			return __result;
		}
		
		/// <summary>
		/// Adding sets the single model handler through SetFittingFkt, replacing any earlier one
		/// instead of chaining; removing clears it only when the same handler is passed.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public event TRtFittingFunctionHandler FittingFunction
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_FittingFunction(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_FittingFunction() == value)
				{
					set_FittingFunction(null);
				}
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TRtFittingFunctionHandler get_FittingFunction()
		{
			return FFittingFkt;
		}
		
		/// <summary>
		/// Goes through SetFittingFkt so switching models also updates FCalcChi and, for
		/// expressions, Order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_FittingFunction(TRtFittingFunctionHandler Value)
		{
			SetFittingFkt(Value);
		}
		
		/// <summary>
		/// Single handler called with FSender after every pass, with the same replace and remove
		/// rules as FittingFunction.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public event TNotifyEvent OnIteration
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnIteration(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnIteration() == value)
				{
					set_OnIteration(null);
				}
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnIteration()
		{
			return mDoDisplay;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnIteration(TNotifyEvent Value)
		{
			mDoDisplay = Value;
		}
		
		/// <summary>
		/// Single handler called from ChiSquare with each corner just before it is scored.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public event TRtFittingCornerHandler OnNewCorner
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnNewCorner(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnNewCorner() == value)
				{
					set_OnNewCorner(null);
				}
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TRtFittingCornerHandler get_OnNewCorner()
		{
			return mNewCorner;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnNewCorner(TRtFittingCornerHandler Value)
		{
			mNewCorner = Value;
		}
		
		/// <summary>
		/// Scores a corner: points FCurrentCorner and eCalcChi at it, notifies OnNewCorner, then
		/// sums over valid points below FCount. Normally the score is Σ w·(y - f(x))², e.g. unit
		/// weights with residuals 1 and 2 give 5.
		/// </summary>
		private static System.Double ChiSquare(TRtSimplexFit Self, ref System.Double[] Corner)
		{
			System.Double __result;
			System.Int32 i;
			System.Double sum = 0;
			System.Double fittedY;
			System.Double fittedX;
			System.Double deltaY;
			Self.FCurrentCorner = Corner;
			Self.eCalcChi.Coefficients = Corner;
			if (Self.mNewCorner != null)
			{
				Self.eCorner = Corner;
				Self.mNewCorner(Self.FSender, Self.eCorner);
			}
			// Covariance mode: the fitted Y goes back to X through an inverse spline, and the
			// score is Σ w·|(x - x̂)(y - ŷ)|, so misfit in both directions counts.
			if (Self.FDoCovariance)
			{
				for (i = 0; i <= Self.FCount - 1; i++)
				{
					if (Self.IsValid(i))
					{
						Self.eCalcChi.X = Self.Xi(i);
						fittedY = Self.FCalcChi(Self.FSender, Self.eCalcChi);
						fittedX = SplineX(Self, i, fittedY);
						sum = sum + (Self.Wi(i) * System.Math.Abs((Self.Xi(i) - fittedX) * (Self.Yi(i) - fittedY)));
					}
				}
			}
			else
			{
				for (i = 0; i <= Self.FCount - 1; i++)
				{
					if (Self.IsValid(i))
					{
						Self.eCalcChi.X = Self.Xi(i);
						deltaY = Self.Yi(i) - Self.FCalcChi(Self.FSender, Self.eCalcChi);
						sum = sum + (Self.Wi(i) * (deltaY * deltaY));
					}
				}
			}
			__result = sum;
			return __result;
		}
		
		/// <summary>
		/// Finds the worst corner (Max, last index on ties), the best (Min) and the second-worst
		/// (Two, highest score other than Max), e.g. scores [4,1,9] give Max 2, Min 1, Two 0.
		/// </summary>
		private static void FindExtremes(TRtSimplexFit Self)
		{
			System.Int32 i;
			Self.Min = 0;
			Self.Max = 0;
			for (i = 0; i <= Self.FOrder; i++)
			{
				if (Self.ChiSqrs[i] >= Self.ChiSqrs[Self.Max])
				{
					Self.Max = i;
				}
				else if (Self.ChiSqrs[i] <= Self.ChiSqrs[Self.Min])
				{
					Self.Min = i;
				}
			}
			Self.Two = Self.Min;
			for (i = 0; i <= Self.FOrder; i++)
			{
				if ((i != Self.Max) && (Self.ChiSqrs[i] >= Self.ChiSqrs[Self.Two]))
				{
					Self.Two = i;
				}
			}
		}
		
		/// <summary>
		/// Builds the start simplex: the last corner equals FCoefs, and corner i is FCoefs with
		/// coefficient i times 2.05, e.g. 0.5 becomes 1.025; every corner is scored, then ranked.
		/// </summary>
		private static void InitSimplex(TRtSimplexFit Self)
		{
			System.Int32 i;
			Self.AssignArrays(Self.FCoefs, Self.Simplex[Self.FOrder]);
			Self.ChiSqrs[Self.FOrder] = ChiSquare(Self, ref Self.Simplex[Self.FOrder]);
			for (i = 0; i <= Self.FOrder - 1; i++)
			{
				Self.AssignArrays(Self.FCoefs, Self.Simplex[i]);
				Self.Simplex[i][i] = Self.Simplex[i][i] * 2.05;
				Self.ChiSqrs[i] = ChiSquare(Self, ref Self.Simplex[i]);
			}
			FindExtremes(Self);
		}
		
		/// <summary>
		/// Averages the FOrder corners other than the worst, coefficient by coefficient.
		/// </summary>
		private static void CalcCenter(TRtSimplexFit Self)
		{
			System.Int32 i, j;
			for (i = 0; i <= Self.FOrder - 1; i++)
			{
				Self.Center[i] = 0;
				for (j = 0; j <= Self.FOrder; j++)
				{
					if (j != Self.Max)
					{
						Self.Center[i] = Self.Center[i] + Self.Simplex[j][i];
					}
				}
				Self.Center[i] = Self.Center[i] / Self.FOrder;
			}
		}
		
		/// <summary>
		/// Sets Corner to center + Factor·(center - worst corner); Calculate passes Simplex[Max]
		/// itself, and each element is read before it is overwritten.
		/// </summary>
		private static void MoveCorner(TRtSimplexFit Self, System.Double Factor, ref System.Double[] Corner)
		{
			System.Int32 i;
			for (i = 0; i <= Self.FOrder - 1; i++)
			{
				Corner[i] = Self.Center[i] + (Factor * (Self.Center[i] - Self.Simplex[Self.Max][i]));
			}
		}
		
		/// <summary>
		/// Moves every corner except the best halfway toward it and rescores each; the best keeps
		/// its score.
		/// </summary>
		private static void ShrinkSimplex(TRtSimplexFit Self)
		{
			System.Int32 i, j;
			for (j = 0; j <= Self.FOrder; j++)
			{
				if (j != Self.Min)
				{
					for (i = 0; i <= Self.FOrder - 1; i++)
					{
						Self.Simplex[j][i] = (Self.Simplex[j][i] + Self.Simplex[Self.Min][i]) * 0.5;
					}
					Self.ChiSqrs[j] = ChiSquare(Self, ref Self.Simplex[j]);
				}
			}
		}
		
		/// <summary>
		/// Reading returns the current corner array itself, which during a pass may be a Simplex
		/// row being scored; writing copies through SetCoefs.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public System.Double[] Coefficients
		{
			get
			{
				System.Double[] __result;
				__result = FCurrentCorner;
				return __result;
			}
			set
			{
				SetCoefs(value);
			}
		}
		
		/// <summary>
		/// Takes effect at the next Calculate, where SetPrms builds the splines and turns this off
		/// again if that fails.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public System.Boolean DoCovariance
		{
			get
			{
				return FDoCovariance;
			}
			set
			{
				FDoCovariance = value;
			}
		}
		
		/// <summary>
		/// The loop runs at most this value plus one passes; 0 or less means Calculate fits
		/// nothing.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public System.Int32 Iterations
		{
			get
			{
				return FIterations;
			}
			set
			{
				FIterations = value;
			}
		}
		
		/// <summary>
		/// Remaining count during Calculate, decremented after each pass.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public System.Int32 CurrentIteration
		{
			get
			{
				System.Int32 __result;
				__result = FIteration;
				return __result;
			}
		}
		
		/// <summary>
		/// Setting resizes the work arrays through SetOrder; a parsed expression also sets it.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public System.Int32 Order
		{
			get
			{
				return FOrder;
			}
			set
			{
				SetOrder(value);
			}
		}
		
		/// <summary>
		/// Score of the best corner: the weighted squared residual sum, or the covariance score.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public System.Double SumOfResiduals
		{
			get
			{
				return FCurrentChiSquare;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public System.Double AverageX
		{
			get
			{
				return FAverageX;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public System.Double AverageY
		{
			get
			{
				return FAverageY;
			}
		}
		
		/// <summary>
		/// Weighted sum of squared deviations divided by sumW - 1 after a fit; 1 before any fit.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public System.Double VarianceX
		{
			get
			{
				return FVarianceX;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public System.Double VarianceY
		{
			get
			{
				return FVarianceY;
			}
		}
		
		/// <summary>
		/// One minus the residual share of the total spread; 1 until a fit has run.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public System.Double Probability
		{
			get
			{
				return FProbability;
			}
		}
		
		/// <summary>
		/// Setting parses the text unless a handler is the model.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public System.String Expression
		{
			get
			{
				return FExpression;
			}
			set
			{
				SetExpression(value);
			}
		}
	}
}
