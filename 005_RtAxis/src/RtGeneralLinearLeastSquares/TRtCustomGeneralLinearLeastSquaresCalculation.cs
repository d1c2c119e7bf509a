/*
 * Weighted general linear least-squares fit. Calculate fits y as a sum of Coeffs[j] times basis
 * function j of x, for j from 0 to Order. Basis values come from the BasisFunction handler or,
 * when none is attached, from powers of x. SetOrder sizes Coeffs and DeltaCoeffs. Calculate builds
 * a row-scaled design matrix, passes it through the unit's ReduceMatrix, CoeffsFromReduced and
 * DeltaCoeffsFromReduced routines, then uses GetFnWithCoeffs to measure residuals. The average,
 * variance, Probability, QRel and SumOfResiduals fields hold the results of the last Calculate.
 */
using System;
using System.ComponentModel;
using RtGeneralLinearLeastSquares;
namespace RtGeneralLinearLeastSquares
{
    [Borland.Delphi.TUnitName("RtGeneralLinearLeastSquares")]
    public class TRtCustomGeneralLinearLeastSquaresCalculation: RtFunctionSeries.TRtCalculation
    {
        internal int FOrder;
        [BrowsableAttribute(false)]
        public int Order
        {
            get
            {
                int Result;
                Result = FOrder;
                return Result;
            }
            set
            {
                SetOrder(value);
            }
        }
        
        /// <summary>
        /// Number of sample indices scanned by the last Calculate: the smallest of the X count, the
        /// Y count and, if weights are present, the weight count.
        /// </summary>
        internal int dCount;
        /// <summary>
        /// Single basis handler, replaced rather than combined by the BasisFunction event; null
        /// means Calculate uses powers of x.
        /// </summary>
        internal TRtGeneralLinearFittingHandler mGetBasisFn;
        /// <summary>
        /// Passed as Sender to the basis handler; when it is a TRtPolynomial, SetOrder keeps the
        /// order at least 2 and Calculate needs no handler.
        /// </summary>
        internal object FSender;
        public double[] Coeffs;
        public double[] DeltaCoeffs;
        public double AverageX;
        public double AverageY;
        public double VarianceX;
        public double VarianceY;
        public double Probability;
        public double QRel;
        public double SumOfResiduals;
        /// <summary>
        /// Acts only when the order changes or Coeffs is still unallocated, so setting the same
        /// order again keeps fitted coefficients. The order is clamped to at least 2 for a
        /// TRtPolynomial sender and never below 0. Both arrays then get Order+1 slots, so
        /// SetOrder(3) gives four coefficients, all reset to 1.0.
        /// </summary>
        internal void SetOrder(int Value)
        {
            if ( FOrder != Value || Coeffs == null )
            {
                FOrder = Value;
                if ( FSender != null )
                {
                    if ( FSender is RtPolynomial.TRtPolynomial )
                    {
                        if ( FOrder < 2 )
                        {
                            FOrder = 2;
                        }
                    }
                }
                if ( FOrder < 0 )
                {
                    FOrder = 0;
                }
                System.Array.Resize(ref Coeffs, FOrder+1);
                // Array.Resize keeps existing DeltaCoeffs entries and fills added slots with zero;
                // only Coeffs is reset.
                System.Array.Resize(ref DeltaCoeffs, FOrder+1);
                for ( int i = 0; i <= FOrder; i++ )
                {
                    Coeffs[i] = 1.0;
                }
            }
        }
        
        /// <summary>
        /// Evaluates the fitted function at AtX as the sum of Coeffs[i] times basis i for i up to
        /// the order, or through RtMath.Polynom over Coeffs when no handler is attached; Calculate
        /// calls it for residuals once Coeffs is filled.
        /// </summary>
        internal double GetFnWithCoeffs(double AtX)
        {
            double Result;
            TRtGeneralLinearFittingArgs Args;
            if ( mGetBasisFn != null )
            {
                int i;
                Result = 0.0;
                Args.X = AtX;
                for ( i = 0; i <= FOrder; i++ )
                {
                    Args.Index = i;
                    Result = Result +Coeffs[i]*mGetBasisFn(FSender,Args);
                }
            }
            else
            {
                Result = RtMath.Units.RtMath.Polynom(AtX,Coeffs);
            }
            return Result;
        }
        
        /// <summary>
        /// Adding stores the handler in place of any earlier one; removing clears it only if the
        /// given handler is the stored one. The accessors lock on the instance.
        /// </summary>
        [BrowsableAttribute(false)]
        protected internal event TRtGeneralLinearFittingHandler BasisFunction {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                set_BasisFunction(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (get_BasisFunction()==value)
                set_BasisFunction(null);
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        protected internal TRtGeneralLinearFittingHandler get_BasisFunction()
        {
            TRtGeneralLinearFittingHandler result = mGetBasisFn;
            return result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        protected internal void set_BasisFunction(TRtGeneralLinearFittingHandler Value)
        {
            mGetBasisFn = Value;
        }
        
        /// <summary>
        /// Only points that are valid and carry a positive weight enter the fit, and at least
        /// Order+1 of them are needed. Each row is scaled by the square root of its weight, so the
        /// reduction solves an ordinary least-squares system equivalent to the weighted one.
        /// </summary>
        public override void Calculate()
        {
            const int csDesigning = 16;
            int n, i, j;
            double wY;
            double[][] A, B;
            double[] c, d;
            TRtGeneralLinearFittingArgs Args;
            if (XData == null)
            {
                throw new ArithmeticException(RtLocalize.Units.RtLocalize.sNoCalculationX);
            }
            if (YData == null)
            {
                throw new ArithmeticException(RtLocalize.Units.RtLocalize.sNoCalculationY);
            }
            // A missing basis handler is an error only when a sender is set, the sender's
            // component state lacks the designing flag (16), and the sender is not a
            // TRtPolynomial; otherwise powers of x serve as the basis.
            if (((mGetBasisFn == null) && (FSender != null) && ((int)Borland.Vcl.TComponentHelper.get_ComponentState(FSender as System.ComponentModel.Component) & csDesigning) == 0  && !(FSender is RtPolynomial.TRtPolynomial)))
            {
                throw new ArithmeticException(RtLocalize.Units.RtLocalize.sNoBasisFnDefined);
            }
            dCount = XData.Count;
            if (YData.Count < dCount)
            {
                dCount = YData.Count;
            }
            if ((Weight != null) && (Weight.Count < dCount))
            {
                dCount = Weight.Count;
            }
            AverageX = 0.0;
            AverageY = 0.0;
            VarianceX = 0.0;
            VarianceY = 0.0;
            SumOfResiduals = 0.0;
            QRel = 0.0;
            double swy = 0.0, sysqr = 0.0, sy = 0.0;
            n = 0;
            // First pass counts usable points and builds weighted sums: sysqr gathers weight times
            // x and sy weight times y, giving the weighted means.
            for ( i = 0; i <= dCount-1; i++ )
            {
                wY = Wi(i);
                if ( IsValid(i) && ( wY > 0.0 ) )
                {
                    n = n + 1;
                    sysqr = sysqr + ( wY *Xi(i) );
                    sy = sy + ( wY *Yi(i) );
                    swy = swy + wY;
                }
            }
            AverageX = sysqr / swy;
            AverageY = sy / swy;
            if ( n < FOrder + 1 )
            {
                throw new ArithmeticException(RtLocalize.Units.RtLocalize.sNotEnoughData);
            }
            // With exactly as many usable points as coefficients, two usable points sharing an x
            // value are rejected as not enough data. Each point is compared only with earlier
            // ones.
            if ( n - 1 == FOrder )
            {
                for ( i = 1; i <= dCount - 1; i++ )
                {
                    wY = Wi(i);
                    if ( IsValid(i) && ( wY > 0.0 ) )
                    {
                        for ( j = 0; j <= i - 1; j++ )
                        {
                            if ( IsValid(j) && ( Wi(j) > 0.0 ) && ( Xi(i) == Xi(j) ) )
                            {
                                throw new ArithmeticException(RtLocalize.Units.RtLocalize.sNotEnoughData);
                            }
                        }
                    }
                }
            }
            A = new double[n][];
            for ( j = 0; j <= n-1; j++ )
            {
                A[j] = new double[FOrder + 1];
            }
            B = new double[FOrder + 1][];
            for ( j = 0; j <= FOrder; j++ )
            {
                B[j] = new double[FOrder + 1];
            }
            d = new double[FOrder + 1];
            c = new double[n];
            n = 0;
            for ( i = 0; i <= dCount-1; i++ )
            {
                wY = Wi(i);
                if ( !IsValid(i) || ( wY <= 0.0 ) )
                {
                    continue;
                }
                // Scaling both the row and its target by sqrt(w) weights that point's squared
                // residual by w; a weight of 4 doubles the row.
                wY = Borland.Delphi.Units.System.Sqrt(wY);
                for ( j = 0; j <= FOrder; j++ )
                {
                    if ( mGetBasisFn != null )
                    {
                        Args.X = Xi(i);
                        Args.Index = j;
                        A[n][j] = wY *mGetBasisFn(FSender,Args);
                    }
                    else
                    {
                        A[n][j] = wY *Borland.Vcl.Units.Math.IntPower(Xi(i),j);
                    }
                }
                c[n] = wY * Yi(i);
                
                n = n + 1;
            }
            // ReduceMatrix runs first on A, d and B; the next two calls take those same arrays,
            // with c, to fill Coeffs and DeltaCoeffs.
            RtGeneralLinearLeastSquares.Units.RtGeneralLinearLeastSquares.ReduceMatrix(A,d,B);
            RtGeneralLinearLeastSquares.Units.RtGeneralLinearLeastSquares.CoeffsFromReduced(A,d,B,c,Coeffs);
            RtGeneralLinearLeastSquares.Units.RtGeneralLinearLeastSquares.DeltaCoeffsFromReduced(B,d,DeltaCoeffs);
            // Statistics pass: here only invalid points are skipped, and residuals use
            // GetFnWithCoeffs with the new coefficients.
            for ( i = 0; i <= dCount-1; i++ )
            {
                if ( !IsValid(i) )
                {
                    continue;
                }
                wY = Wi(i);
                VarianceX = VarianceX + ( wY *( Xi(i) - AverageX )*( Xi(i) - AverageX ) );
                VarianceY = VarianceY + ( wY *( Yi(i) - AverageY )*( Yi(i) - AverageY ) );
                SumOfResiduals = SumOfResiduals + ( wY *( Yi(i) - GetFnWithCoeffs(Xi(i)) )*( Yi(i) - GetFnWithCoeffs(Xi(i)) ) );
            }
            // Probability is one minus the residual sum over the total weighted sum of squares of
            // y. A perfect fit gives 1, and constant y (VarianceY not positive) is also reported
            // as 1.
            if ( VarianceY <= 0.0 )
            {
                Probability = 1.0;
            }
            else
            {
                Probability = 1.0 - SumOfResiduals / VarianceY;
            }
            // The sums become variances by dividing by total weight minus one; QRel divides the
            // residual sum by total weight minus the order before taking the square root.
            VarianceY = VarianceY / ( swy - 1.0 );
            VarianceX = VarianceX / ( swy - 1.0 );
            QRel = Borland.Delphi.Units.System.Sqrt(SumOfResiduals / ( swy - FOrder ));
        }
        /// <summary>
        /// Result fields start at 1.0, and SetOrder(0) allocates a single coefficient because
        /// Coeffs is still null.
        /// </summary>
        public TRtCustomGeneralLinearLeastSquaresCalculation()
        {
            AverageX = 1.0;
            AverageY = 1.0;
            VarianceX = 1.0;
            VarianceY = 1.0;
            Probability = 1.0;
            QRel = 1.0;
            SumOfResiduals = 1.0;
            SetOrder(0);
        }
        static TRtCustomGeneralLinearLeastSquaresCalculation()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtGeneralLinearLeastSquares.Units.RtGeneralLinearLeastSquares).TypeHandle);
        }
        
    }
}
