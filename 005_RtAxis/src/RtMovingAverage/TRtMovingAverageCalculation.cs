/*
 * Computes a weighted moving average of x/y data and exposes it as an interpolated curve.
 * Calculate gathers valid points up to the shortest of the x, y and weight series, and sorts them
 * by x when x is not known to ascend. For each point, AddIdxToStuff picks a window and its spans
 * in a shared AveragingRangeFrame, and the point is then averaged with simple, linear or
 * exponential weights. The averages fill IntX and IntA, which the interpolation reads, so GetY
 * interpolates between averaged points once Calculate has run.
 */
namespace RtMovingAverage
{
    using RtFunctionSeries;
    using RtInterpolationCalculations;
    using RtVectors;
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

	/// <summary>
	/// Averaging settings are public fields read directly by Calculate. N is a neighbour count
	/// under NasCount and an x distance otherwise.
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("RtMovingAverage")]
	public class TRtMovingAverageCalculation : TRtCalculation
    {
        /// <summary>
        /// Set by the constructor and cleared at the end of Calculate; GetY recalculates only while
        /// it is set.
        /// </summary>
        internal bool FRecalculate;
        /// <summary>
        /// Bound to IntX and IntA in the constructor, so refilling those vectors and calling its
        /// Calculate is enough to update it.
        /// </summary>
        internal TRtInterpolationCalculation FInterpolation;
        /// <summary>
        /// The averaged curve, x values and averages, that FInterpolation interpolates.
        /// </summary>
        internal TRtCustomDoubleVector IntX;
        internal TRtCustomDoubleVector IntA;
        public double N;
        public double ExponentialFactorForN;
        public TRtAveragingMethod AveragingMethod;
        public TRtAveragingDirection AveragingDirection;
        public TRtAveragingRangeMethod AveragingRangeMethod;

        public TRtMovingAverageCalculation() : base()
        {
            FRecalculate = true;
            IntX = new TRtCustomDoubleVector(null);
            IntA = new TRtCustomDoubleVector(null);
            FInterpolation = new TRtInterpolationCalculation();
            FInterpolation.XData = IntX;
            FInterpolation.YData = IntA;
            // default
            ExponentialFactorForN = 0.900000;
            N = 10.000000;
            AveragingMethod = TRtAveragingMethod.LinearWeighted;
            AveragingDirection = TRtAveragingDirection.OnlyDownwards;
            AveragingRangeMethod = TRtAveragingRangeMethod.NasCount;
        }
        public override void Calculate()
        {
            // stuff of this procedure
            var local = new AveragingRangeFrame();
            int CalcIndex;
            int AvgIndex;
            double f;
            int Count;
            double Num, Den;
            double ExpFactor = 1.000000;
            if (XData == null)
            {
                throw new System.ArithmeticException(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sNoCalculationX"));
            }
            if (YData == null)
            {
                throw new System.ArithmeticException(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sNoCalculationY"));
            }

            // Points beyond the shortest series are ignored; weights limit the count only when a
            // weight series is set.
            Count = Math.Min(XData.Count, YData.Count);
            if (Weight != null)
            {
                Count = Math.Min(Count, Weight.Count);
            }
            if (N < 0.000000)
            {
                N = Math.Abs(N);
            }
            // Clamping keeps the factor in (0, 1], so its logarithm ExpFactor is zero or negative
            // and weights fall with distance. The value 1e-300 avoids taking the logarithm of
            // zero, and a factor of 1 gives equal weights.
            if (AveragingMethod == TRtAveragingMethod.ExponentiallyWeighted)
            {
                if (ExponentialFactorForN < 0.000000)
                {
                    ExponentialFactorForN = Math.Abs(ExponentialFactorForN);
                }
                if (ExponentialFactorForN > 1.000000)
                {
                    ExponentialFactorForN = 1.000000;
                }
                if (ExponentialFactorForN == 0.000000)
                {
                    ExponentialFactorForN = 1e-300;
                }
                ExpFactor = Math.Log(ExponentialFactorForN);
            }
            double[] TempY = null;
            double[] TempW = null;
            double[] TempA = null;
            #region resize local.dX, TempY and TempW to Count
			// The buffers are first sized for every candidate point, then trimmed once invalid
			// points have been skipped.
			SetLength(ref local.dX, Count);
			SetLength(ref TempY, Count);
			SetLength(ref TempW, Count);
			#endregion
			// local.aCount counts the kept points and is also the upper bound AddIdxToStuff uses
			// for the window.
			local.aCount = 0;
            AvgIndex = 0;
            while (AvgIndex < Count)
            {
                if (IsValid(AvgIndex))
                {
                    local.dX[local.aCount] = Xi(AvgIndex);
                    TempY[local.aCount] = Yi(AvgIndex);
                    TempW[local.aCount] = Wi(AvgIndex);
                    local.aCount++;
                }
                AvgIndex++;
            }
            #region resize local.dX, TempY, TempW and TempA to the number of valid points
			SetLength(ref local.dX, local.aCount);
			SetLength(ref TempY, local.aCount);
			SetLength(ref TempW, local.aCount);
			SetLength(ref TempA, local.aCount);
			#endregion
			// The window search relies on dX ascending; the sort moves the y and weight values
			// along with their x.
			if (!XData.OnlyAscending)
            {
                int v111 = local.aCount - 1;
                RtMath.Units.RtMath.QuickSortYWtoX(0, v111, ref local.dX, ref TempY, ref TempW);
            }
            AvgIndex = 0;
            while (AvgIndex < local.aCount)
            {
                // Sets FirstI, LastI, dN and dF in local for this point; the cases below read only
                // those and the sorted arrays.
                AddIdxToStuff(ref local, this, AvgIndex);
                Num = 0.000000;
                Den = 0.000000;
                switch (AveragingMethod)
                {
                    case TRtAveragingMethod.Simple:
                        CalcIndex = local.FirstI;
                        while (CalcIndex <= local.LastI)
                        {
                            Num = Num + TempW[CalcIndex] * TempY[CalcIndex];
                            Den = Den + TempW[CalcIndex];
                            CalcIndex++;
                        }
                        break;
                    case TRtAveragingMethod.LinearWeighted:
                        CalcIndex = local.FirstI;
                        while (CalcIndex <= local.LastI)
                        {
                            // dN is zero when the window holds a single x value, and then every
                            // point counts fully. Example: x = 0,1,2,3, NasCount, N = 2,
                            // OnlyDownwards, point 3: the window is 1..3 and dN = 2. The factors
                            // are 0, 0.5 and 1, so the edge point drops out and the average is
                            // (0.5·y2 + y3)/1.5 with unit weights.
                            if (local.dN == 0.000000)
                            {
                                f = 1.000000;
                            }
                            else
                            {
                                f = 1.000000 - Math.Abs(local.dX[CalcIndex] - local.dX[AvgIndex]) / local.dN;
                            }
                            if (f > 0.000000)
                            {
                                Num = Num + TempW[CalcIndex] * TempY[CalcIndex] * f;
                                Den = Den + TempW[CalcIndex] * f;
                            }
                            CalcIndex++;
                        }
                        break;
                    case TRtAveragingMethod.ExponentiallyWeighted:
                        CalcIndex = local.FirstI;
                        while (CalcIndex <= local.LastI)
                        {
                            // f equals ExponentialFactorForN raised to dF·|Δx|, where dF = N/dN,
                            // so the farthest point of a downward window gets the factor to the
                            // power N.
                            f = Math.Exp(ExpFactor * local.dF * Math.Abs(local.dX[CalcIndex] - local.dX[AvgIndex]));
                            if (f > 0.000000)
                            {
                                Num = Num + TempW[CalcIndex] * TempY[CalcIndex] * f;
                                Den = Den + TempW[CalcIndex] * f;
                            }
                            CalcIndex++;
                        }
                        break;
                }
                // When every weight in the window is zero, Num and Den are both zero and the
                // average is NaN.
                TempA[AvgIndex] = Num / Den;
                AvgIndex++;
            }
            // Cleared before the refill so the interpolation sees only this run's averages.
            IntX.Clear(true);
            IntA.Clear(true);
            AvgIndex = 0;
            while (AvgIndex < local.aCount)
            {
                IntX.Add(local.dX[AvgIndex]);
                IntA.Add(TempA[AvgIndex]);
                AvgIndex++;
            }
            FInterpolation.Calculate();
            FRecalculate = false;
        }

        /// <summary>
        /// Returns the averaged curve at any x through FInterpolation, calling Calculate first
        /// while FRecalculate is set.
        /// </summary>
        public double GetY(double AtX)
        {
            double Result;
            // Calculates the y-value relating to a given x-value.
            if (FRecalculate)
            {
                Calculate();
            }
            Result = FInterpolation.Interpolate(AtX);
            return Result;
        }

        /// <summary>
        /// Resizes like a dynamic array: it always returns a new array, keeps the leading values up
        /// to the shorter length and zero-fills the rest. Null input gives a zero-filled array, and
        /// a negative length gives an empty one.
        /// </summary>
        private static void SetLength(ref double[] Values, int NewLength)
        {
            if (NewLength < 0)
                NewLength = 0;
            double[] NewValues = new double[NewLength];
            if (NewLength > 0 && Values != null)
            {
                int CopyLength = Values.Length;
                if (CopyLength > NewLength) CopyLength = NewLength;
                if (CopyLength > 0)
                    System.Array.Copy(Values, NewValues, CopyLength);
            }
            Values = NewValues;
        }

        /// <summary>
        /// Picks the window around Idx in the sorted arrays, plus the distances that scale the
        /// weights.
        /// </summary>
        private static void AddIdxToStuff([In] ref AveragingRangeFrame local, [In] TRtMovingAverageCalculation Self, int Idx)
        {
            if (Self.AveragingRangeMethod == TRtAveragingRangeMethod.NasCount)
            {
                // N is rounded to the nearest integer, with midway values going to even (2.5 gives
                // 2). The window starts that many points below Idx, clamped at the first point.
                local.FirstI = (int)(Idx - checked((long)Math.Round(Self.N)));
                if (local.FirstI < 0)
                {
                    local.FirstI = 0;
                }
                // Any direction other than OnlyDownwards also extends the window N points upward,
                // clamped at the last point.
                if (Self.AveragingDirection == TRtAveragingDirection.OnlyDownwards)
                {
                    local.LastI = Idx;
                }
                else
                {
                    local.LastI = (int)(Idx + checked((long)Math.Round(Self.N)));
                    if (local.LastI > local.aCount - 1)
                    {
                        local.LastI = local.aCount - 1;
                    }
                }
            }
            else
            {
                // Steps down while the x distance is below N, so the window also takes the first
                // point at or beyond N. Example: x = 0,1,2,3, N = 1.5, Idx 3: FirstI stops at 1,
                // where the distance is 2.
                local.FirstI = Idx;
                while (local.FirstI > 0 && local.dX[Idx] - local.dX[local.FirstI] < Self.N)
                {
                    local.FirstI--;
                }
                local.LastI = Idx;
                // Under a distance range, only UpAndDownwards extends upward, using the same rule.
                if (Self.AveragingDirection == TRtAveragingDirection.UpAndDownwards)
                {
                    while (local.LastI < local.aCount - 1 && local.dX[local.LastI] - local.dX[Idx] < Self.N)
                    {
                        local.LastI++;
                    }
                }
            }
            local.dN = local.dX[local.LastI] - local.dX[local.FirstI];
            // Doubling makes linear weights fall more slowly in two-sided windows. With a
            // symmetric window reaching d on each side, dN is 4d and the edge points get 1 − d/4d
            // = 0.75.
            if (Self.AveragingDirection == TRtAveragingDirection.UpAndDownwards)
            {
                local.dN = 2.000000 * local.dN;
            }
            // dF rescales distances so the full dN corresponds to N in the exponential weight; a
            // zero span sets dF to 1.
            if (local.dN == 0.000000)
            {
                local.dF = 1.000000;
            }
            else
            {
                local.dF = Self.N / local.dN;
            }
        }

        /// <summary>
        /// Runs the static constructor of the RtMovingAverage unit type before this class is first
        /// used.
        /// </summary>
        static TRtMovingAverageCalculation()
        {
            RuntimeHelpers.RunClassConstructor(typeof(RtMovingAverage.Units.RtMovingAverage).TypeHandle);
        }

    }

}
