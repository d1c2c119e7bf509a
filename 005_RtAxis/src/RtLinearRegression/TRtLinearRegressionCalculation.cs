/*
 * Weighted straight-line regression of y on x, optionally in log10 space. The Xi and Yi overrides
 * apply log10 when XLog or YLog is set, so every sum in Calculate sees the transformed values.
 * Calculate fills Slope, Offset, their uncertainties, the averages, variances, Correlation,
 * Probability and SumOfResiduals. With FixedOffset set it keeps the caller's Offset and fits only
 * the slope; otherwise it fits both and overwrites Offset.
 */
using System;
using RtLinearRegression;
namespace RtLinearRegression
{
    [Borland.Delphi.TUnitName("RtLinearRegression")]
    public class TRtLinearRegressionCalculation: RtFunctionSeries.TRtCalculation
    {
        public double Slope;
        public double DeltaSlope;
        public double Offset;
        public double DeltaOffset;
        public double AverageX;
        public double AverageY;
        public double VarianceX;
        public double VarianceY;
        public double Probability;
        public double Correlation;
        public double SumOfResiduals;
        public bool FixedOffset;
        public bool XLog;
        public bool YLog;
        /// <summary>
        /// Returns the base x value, or its base-10 logarithm when XLog is set; Calculate reads x
        /// only through here.
        /// </summary>
        public override double Xi(int Idx)
        {
            double Result;
            Result = base.Xi(Idx);
            if ( XLog )
            {
                Result = Borland.Vcl.Units.Math.Log10(Result);
            }
            return Result;
        }
        
        public override double Yi(int Idx)
        {
            double Result;
            Result = base.Yi(Idx);
            if ( YLog )
            {
                Result = Borland.Vcl.Units.Math.Log10(Result);
            }
            return Result;
        }
        
        public override void Calculate()
        {
            int dCount;
            int i;
            int validCount;
            double wY;
            double syy, sxy, savex, savey;
            double swy;
            double sx, sy;
            if (XData == null)
            {
                throw new ArithmeticException(RtLocalize.Units.RtLocalize.sNoCalculationX);
            }
            if (YData == null)
            {
                throw new ArithmeticException(RtLocalize.Units.RtLocalize.sNoCalculationY);
            }
            // Only indices below the smallest of the X count, the Y count and the weight count are
            // used.
            dCount = XData.Count;
            if (YData.Count < dCount)
            {
                dCount = YData.Count;
            }
            if ((Weight != null) && (Weight.Count < dCount))
            {
                dCount = Weight.Count;
            }
            swy = 0.0;
            savex = 0.0;
            savey = 0.0;
            sx = 0.0;
            sy = 0.0;
            syy = 0.0;
            sxy = 0.0;
            VarianceX = 0.0;
            VarianceY = 0.0;
            SumOfResiduals = 0.0;
            AverageX = 0.0;
            AverageY = 0.0;
            Correlation = 0.0;
            Probability = 0.0;
            Slope = 0.0;
            // Placeholder uncertainties, kept if Calculate throws before computing them; the
            // fixed-offset catch also leaves DeltaOffset at this value.
            DeltaSlope = -Borland.Vcl.Units.Math.MaxDouble;
            DeltaOffset = Borland.Vcl.Units.Math.MaxDouble;
            if (FixedOffset)
            {
                // Fixed-offset pass: sy gathers weight times x, savey weight times y, sx weight
                // times x squared, and savex weight times x times (y minus Offset). The slope
                // through the fixed intercept is savex over sx.
                for ( i = 0; i <= dCount-1; i++ )
                {
                    if ( !IsValid(i) )
                    {
                        continue;
                    }
                    wY = Wi(i);
                    sy = sy + wY *Xi(i);
                    savey = savey + wY *Yi(i);
                    swy = swy + wY;
                    sx = sx + ( wY *Xi(i) *Xi(i) );
                    savex = savex + ( wY *Xi(i) *(Yi(i) - Offset) );
                }
                try {
                    // Zero total weight is turned into a not-enough-data error by the catch below.
                    if ( swy == 0.0 ) throw new DivideByZeroException();
                    AverageX = sy / swy;
                    AverageY = savey / swy;
                }
                catch ( Exception )
                {
                    throw new ArithmeticException(RtLocalize.Units.RtLocalize.sNotEnoughData);
                }
                for ( i = 0; i <= dCount-1; i++ )
                {
                    if ( !IsValid(i) )
                    {
                        continue;
                    }
                    wY = Wi(i);
                    // In this path syy holds the weighted spread of x and sxy that of y about
                    // their means; they feed VarianceX, VarianceY and Probability.
                    syy = syy + ( wY *( Xi(i) - AverageX )*( Xi(i) - AverageX ) );
                    sxy = sxy + ( wY *( Yi(i) - AverageY )*( Yi(i) - AverageY ) );
                }
                try {
                    Slope = savex / sx;
                }
                catch ( ArithmeticException )
                {
                    Slope = Borland.Vcl.Units.Math.MaxDouble;
                }
                try {
                    for ( i = 0; i <= dCount-1; i++ )
                    {
                        if ( !IsValid(i) )
                        {
                            continue;
                        }
                        SumOfResiduals = SumOfResiduals + ( Wi(i) *( Yi(i) - Slope * Xi(i) - Offset )*( Yi(i) - Slope * Xi(i) - Offset ) );
                    }
                    DeltaOffset = 0.0;
                    // DeltaOffset is zero because the offset is not fitted; DeltaSlope divides the
                    // residual sum by sx times (total weight minus one).
                    DeltaSlope = Borland.Delphi.Units.System.Sqrt(SumOfResiduals / ( sx *( swy - 1.0 ) ));
                    Probability = 1.0 - SumOfResiduals / sxy;
                    VarianceX = syy / ( swy - 1.0 );
                    VarianceY = sxy / ( swy - 1.0 );
                }
                catch ( ArithmeticException )
                {
                    SumOfResiduals = 0.0;
                    DeltaSlope = 0.0;
                    Probability = 1.0;
                }
                return;
            }
            // default behavior
            Offset = 0.0;
            validCount = 0;
            for ( i = 0; i <= dCount-1; i++ )
            {
                if ( !IsValid(i) )
                {
                    continue;
                }
                wY = Wi(i);
                validCount = validCount + 1;
                swy = swy + wY;
                sx = sx + wY * Xi(i);
                sy = sy + wY *Yi(i);
            }
            try {
                AverageX = sx / swy;
                AverageY = sy / swy;
            }
            catch ( Exception )
            {
                throw new ArithmeticException(RtLocalize.Units.RtLocalize.sNotEnoughData);
            }
            // At least two valid points are needed to define a line.
            if ( validCount < 2 )
            {
                throw new ArithmeticException(RtLocalize.Units.RtLocalize.sNotEnoughData);
            }
            // Second pass about the means. savex and savey are weighted squared deviations of x
            // and y. sxy is the weighted x deviation times y, which equals the centred cross
            // product because weighted x deviations sum to zero.
            for ( i = 0; i <= dCount-1; i++ )
            {
                if ( !IsValid(i) )
                {
                    continue;
                }
                wY = Wi(i);
                savex = savex + ( wY *( Xi(i) - AverageX )*( Xi(i) - AverageX ) );
                savey = savey + ( wY *( Yi(i) - AverageY )*( Yi(i) - AverageY ) );
                sxy = sxy + ( wY *( Xi(i) - AverageX )*Yi(i) );
            }
            // Variances stay zero unless the total weight exceeds 1.
            if ( swy > 1.0 )
            {
                VarianceX = savex / ( swy - 1.0 );
                VarianceY = savey / ( swy - 1.0 );
            }
            try {
                // When all x are equal there is no spread in x and the line is vertical: Slope and
                // Offset are set to MaxDouble and the fit is reported as perfect.
                if ( savex <= 0.0 )
                {
                    Slope = Borland.Vcl.Units.Math.MaxDouble;
                    Offset = Borland.Vcl.Units.Math.MaxDouble;
                    Correlation = 1.0;
                    Probability = 1.0;
                    SumOfResiduals = 0.0;
                }
                else
                {
                    // Example with unit weights and points (0,1), (1,3), (2,5): the means are 1
                    // and 3, savex is 2 and sxy is 4. That gives Slope 2, Offset 1, zero residuals
                    // and Probability 1.
                    Slope = sxy / savex;
                    Offset = AverageY - Slope *AverageX;
                    for ( i = 0; i <= dCount-1; i++ )
                    {
                        if ( !IsValid(i) )
                        {
                            continue;
                        }
                        SumOfResiduals = SumOfResiduals + ( Wi(i) *( Yi(i) - Slope *Xi(i) - Offset )*( Yi(i) - Slope *Xi(i) - Offset ));
                    }
                    // When all y are equal, savey is zero and the exception goes to the catch
                    // below, which reports a horizontal line at the mean y; points (1,3) and (2,3)
                    // give Slope 0 and Offset 3.
                    if ( savey <= 0.0 ) throw new DivideByZeroException();
                    Correlation = Slope *Borland.Delphi.Units.System.Sqrt(VarianceX) / Borland.Delphi.Units.System.Sqrt(VarianceY);
                    Probability = 1.0 - SumOfResiduals / savey;
                }
            }
            catch ( DivideByZeroException )
            {
                Slope = 0.0;
                Offset = AverageY;
                Correlation = 1.0;
                Probability = 1.0;
                SumOfResiduals = 0.0;
            }
            try {
                // Uncertainties need a total weight above 2. Two unit-weight points give swy 2, so
                // the catch sets both deltas and the residual sum to zero.
                if ( swy <= 2.0 ) throw new DivideByZeroException();
                DeltaSlope = Borland.Delphi.Units.System.Sqrt(SumOfResiduals / ( savex *( swy - 2 ) ));
                // DeltaOffset scales the residual variance by 1/swy plus the squared mean x over
                // savex.
                DeltaOffset = Borland.Delphi.Units.System.Sqrt(( 1.0/swy + AverageX*AverageX / savex ) * SumOfResiduals / ( swy - 2 ));
            }
            catch ( ArithmeticException )
            {
                DeltaSlope = 0.0;
                DeltaOffset = 0.0;
                SumOfResiduals = 0.0;
            }
        }
        /// <summary>
        /// Result fields start at 1.0 until Calculate runs.
        /// </summary>
        public TRtLinearRegressionCalculation()
        {
            Slope = 1.0;
            DeltaSlope = 1.0;
            Offset = 1.0;
            DeltaOffset = 1.0;
            AverageX = 1.0;
            AverageY = 1.0;
            VarianceX = 1.0;
            VarianceY = 1.0;
            Probability = 1.0;
            Correlation = 1.0;
            SumOfResiduals = 1.0;
        }
        /// <summary>
        /// Runs the RtLinearRegression unit class's static constructor before this type is first
        /// used.
        /// </summary>
        static TRtLinearRegressionCalculation()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtLinearRegression.Units.RtLinearRegression).TypeHandle);
        }
    }
}
