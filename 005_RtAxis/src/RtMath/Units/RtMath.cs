/*
 * Static numeric helpers for angles, powers of ten, rounding to grid steps on linear and
 * logarithmic scales, polynomials, banded and tridiagonal linear systems, paired sorting,
 * smoothing, point-in-rectangle tests and signs. RoundUp and RoundDown scale through ExpMinus.
 * RoundLog builds on Log10, Exp10, RoundUp and RoundDown. SolveBandMatrix checks the dimensions,
 * factors Mat in place with DecomposeBandMatrix, then solves with BackSubstituteBandMatrix; the
 * two share Mat and a BandMatrixDimensions and must run in that order. Most arithmetic goes
 * through CheckFinite, so a NaN or infinite intermediate raises OverflowException instead of
 * spreading into results.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl;
namespace RtMath.Units
{
    /// <summary>
    /// Holds only static members; the static constructor initializes the units it depends on before
    /// any member runs.
    /// </summary>
    sealed public class RtMath
    {
        private static class MatrixTypes
        {
            private static double[][] TRtDoubleMatrix;
        }

        /// <summary>
        /// Band layout shared by the decomposition and the back substitution. Each row of Mat holds
        /// SubDiags + 1 + SuperDiags entries with the main diagonal at index SubDiags, so
        /// full-matrix element (r, c) is stored at Mat[r][c - r + SubDiags].
        /// </summary>
        internal struct BandMatrixDimensions
        {
            public int n;
            public int SubDiags;
            public int SuperDiags;
        }

        #region Routine Convertor
        #region Routines

        // Throws an OverflowException if the value is not a finite number
        private static double CheckFinite(double Value)
        {
            // Returns the value unchanged when finite. Wrapping each step lets a division by zero
            // or an overflow fail at the step that caused it.
            if (double.IsNaN(Value) || double.IsInfinity(Value))
            {
                throw new OverflowException();
            }

            return Value;
        }

        //=========================================================
        //   Find the appropriate quadrant of an angle
        //=========================================================

        public static int Quadrant([In] double Degrees)
        {
            int result;
            // Normalizing first lets negative and multi-turn angles map onto quadrants, e.g. -30
            // becomes 330 and gives 4. Each boundary belongs to the lower quadrant: 90 gives 1,
            // 180 gives 2, and both 0 and 360 give 1.
            var Alpha = (double) RtMath.FitTo360Degrees(Degrees);
            if (Alpha <= 90.0f)
            {
                result = 1;
            }
            else
            {
                if (Alpha <= 180.0f)
                {
                    result = 2;
                }
                else if (Alpha <= 270.0f)
                {
                    result = 3;
                }
                else
                {
                    result = 4;
                }
            }

            return result;
        }


        //=========================================================
        //   Fit Degrees into the interval from [0 .. 360]
        //=========================================================

        public static double FitTo360Degrees([In] double Degrees)
        {
            double result = (double) Degrees;
            // Adds or removes one full turn per pass, e.g. -725 goes to -365, then -5, then 355,
            // so the result lies in [0, 360). NaN passes through unchanged because both
            // comparisons are false; an infinite input stays infinite and CheckFinite throws.
            while ((double) result < 0.0f)
            {
                result = CheckFinite(result + 360.0);
            }

            while ((double) result >= 360.0f)
            {
                result = CheckFinite(result - 360.0);
            }

            return result;
        }


        //This function return 10^n as result
        public static double Exp10([In] int n)
        {
            double result;
            try
            {
                // A negative n yields the reciprocal power, e.g. n = -3 gives 0.001.
                result = Borland.Vcl.Units.Math.IntPower(10.0, n);
            }
            catch (ArithmeticException ex)
            {
                Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = ex;
                // If IntPower raises an ArithmeticException, the result saturates at MaxDouble
                // instead of propagating the exception to callers such as RoundLog.
                result = Borland.Vcl.Units.Math.MaxDouble;
                Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
            }

            return result;
        }


        //This function return 10^n as result
        //Being < 1. than it is a convenient way to calculate the length
        //of a fractiounally value as string
        //Returns MaxDouble if allowed double range is overstepped.
        public static double Exp10([In] double n)
        {
            double result;
            try
            {
                // Zero is answered exactly without calling Power. RoundLog passes fractional
                // logarithms here, e.g. 0.30103 yields about 2.0.
                if ((double) n == 0.0f)
                {
                    result = 1.0;
                }
                else
                {
                    result = Borland.Vcl.Units.Math.Power(10.0, n);
                }
            }
            catch (ArithmeticException ex)
            {
                Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = ex;
                result = Borland.Vcl.Units.Math.MaxDouble;
                Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
            }

            return result;
        }


        // This function returns the exponent of a n-digit floating-point
        // number
        public static int Real10thExponent([In] double n)
        {
            int result;
            string s;
            int ErrorCode = 0;

            try
            {
                s = Borland.Vcl.Units.SysUtils.FloatToStrF(n, TFloatFormat.ffExponent, 7, 0);

                // The string is handed over by reference with start 1 and the 1-based position of
                // "E"; the integer result then comes from the conversion call that follows.
                Borland.Delphi.Units.System.__n69a0037439630d3c9fbaef53(ref s, 1,
                    Borland.Delphi.Units.System.Pos("E", s));
                result = Borland.Delphi.Units.System.__ndd13dd50ccc03bb80af9f485(s, ref ErrorCode);
            }
            catch (Exception ex)
            {
                // Exceptions thrown as non-Exception objects arrive wrapped, so they are unwrapped
                // before being stored. Any failure returns 0, which callers cannot tell apart from
                // a genuine exponent of zero.
                object original = ex is RuntimeWrappedException
                    ? ((RuntimeWrappedException) ex).WrappedException
                    : ex;
                Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = original;
                result = 0;
                Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
            }

            return result;
        }


        //This function subtract an exponent from n
        public static double ExpMinus([In] double n, int Subtrahent)
        {
            double result;
            // Skipping the division keeps n bit-for-bit when no shift is asked for.
            if (Subtrahent == 0)
            {
                result = (double) n;
            }
            else
            {
                // Divides by 10^Subtrahent, e.g. ExpMinus(1234, 2) = 12.34; a negative Subtrahent
                // multiplies, so ExpMinus(12.34, -2) = 1234.
                result = CheckFinite(n / Borland.Vcl.Units.Math.Power(10.0, (double) Subtrahent));
            }

            return result;
        }


        //This routine round the Value to the nearest integer above
        //If Digit is set, Value is expanded by 10^Digit, rounded and divided
        //by 10^Digit
        public static double RoundUp([In] double n, [In] double Divisor, int Digit)
        {
            double result;
            // A zero Divisor returns n unrounded instead of dividing by zero.
            if ((double) Divisor == 0.0f)
            {
                result = (double) n;
            }
            else
            {
                // Worked example with n = 1234, Divisor = 5, Digit = 2: Temp = 12.34, and 12.34 /
                // 5 = 2.468. Adding 0.499999 gives 2.967999, which rounds to 3. Then 3 * 5 = 15,
                // and scaling back gives 1500, the next multiple of 500.
                double Temp = RtMath.ExpMinus(n, Digit);
                // Adding 0.499999 before Math.Round acts as a ceiling. An exact quotient such as 2
                // stays at 2, and only fractions within 0.000001 above an integer round down. The
                // checked cast throws OverflowException when the quotient exceeds the long range.
                Temp = CheckFinite((double) checked((long) Math.Round(Temp / Divisor + 0.499999)));
                Temp = CheckFinite(Temp * Divisor);
                result = RtMath.ExpMinus(Temp, -Digit);
            }

            return result;
        }


        //This routine rounds the Value to the nearest integer below
        //If Digit is set, Value is expanded by 10^Digit the rounded and divided by 10^Digit
        public static double RoundDown([In] double n, [In] double Divisor, int Digit)
        {
            double result;
            if ((double) Divisor == 0.0f)
            {
                result = (double) n;
            }
            else
            {
                double Temp = RtMath.ExpMinus(n, Digit);
                // Subtracting 0.499999 acts as a floor: for 1234 with Divisor 5 and Digit 2, 2.468
                // - 0.499999 = 1.968001 rounds to 2, giving 1000. An exact 2 becomes 1.500001 and
                // stays 2.
                Temp = CheckFinite((double) checked((long) Math.Round(Temp / Divisor - 0.499999)));
                Temp = CheckFinite(Temp * Divisor);
                result = RtMath.ExpMinus(Temp, -Digit);
            }

            return result;
        }


        //This routine align the Value to the next or above integer log10 part.
        internal static double RoundLog([In] double n, [In] double MajorPart, [In] double MinorPart,
            bool Up)
        {
            double result;
            // Frac and Int both follow the sign of the logarithm. For n = 0.05, dLog is about
            // -1.301, dMantisse about -0.301 and dCharacteristic -1. Because Int truncates toward
            // zero, a negative logarithm is already rounded up.
            var dLog = Borland.Vcl.Units.Math.Log10(n);
            var dMantisse = Borland.Delphi.Units.System.Frac(dLog);
            var dCharacteristic = Borland.Delphi.Units.System.Int(dLog);

            // Any MajorPart above 1 selects rounding to a power of ten whose exponent is a
            // multiple of three; its exact value is not used further.
            if ((double) MajorPart > 1.0f)
            {
                //Increment if Value is not at the next power of 10, otherwise 
                //correct when Value is < one 
                if ((Up && (double) dMantisse > 0.0f))
                {
                    // An exact power of ten has mantissa 0 and is kept, e.g. n = 1000 gives 1000
                    // in both directions.
                    dCharacteristic = CheckFinite(dCharacteristic + 1.0);
                }

                if ((!Up && ((double) dLog < 0.0f) && ((double) dMantisse < 0.0f)))
                {
                    dCharacteristic = CheckFinite(dCharacteristic - 1.0);
                }

                int nExp = (int) checked((long) Math.Round(dCharacteristic));
                //to increment or decrement to the next exponent divisible by three
                if (Up)
                {
                    // Up example: n = 5000 gives exponent 4, which steps to 5 and then 6, so the
                    // result is 1e6. For n = 0.05 the exponent -1 steps to 0, giving 1. Comparing
                    // on the absolute value still moves upward for negative exponents: -2 goes to
                    // -1 and then to 0.
                    while ((Math.Abs(nExp) % 3) > 0)
                    {
                        nExp = nExp + 1;
                    }
                }
                else
                {
                    // Down example: n = 5000 gives 3 and stays at 3, so the result is 1000. For n
                    // = 0.05 the exponent is first decremented to -2, then steps to -3, giving
                    // 0.001.
                    while ((Math.Abs(nExp) % 3) > 0)
                    {
                        nExp = nExp - 1;
                    }
                }

                result = RtMath.Exp10(nExp);
            }
            else
            {
                // A MinorPart of exactly 1 rounds to the adjacent power of ten: up from 5000 gives
                // 1e4, and down from 0.05 gives 0.01.
                if ((double) MinorPart == 1.0f)
                {
                    if ((Up && ((double) dMantisse > 0.0f)))
                    {
                        dCharacteristic = CheckFinite(dCharacteristic + 1.0);
                    }

                    if ((!Up && ((double) dLog < 0.0f) && ((double) dMantisse < 0.0f)))
                    {
                        dCharacteristic = CheckFinite(dCharacteristic - 1.0);
                    }

                    dMantisse = 0.0;
                }
                else
                {
                    if ((double) dMantisse != 0.0f)
                    {
                        // This recovers the leading digits as a factor between 0 and 1 times a
                        // power of ten. For n = 5000 the factor 5.0 becomes 0.5 with
                        // characteristic 4. For n = 0.05, 10^-0.301 is already 0.5 with
                        // characteristic -1.
                        dMantisse = RtMath.Exp10(dMantisse);
                        if ((double) dLog > 0.0f)
                        {
                            dMantisse = CheckFinite(dMantisse * 0.1);
                            dCharacteristic = CheckFinite(dCharacteristic + 1.0);
                        }

                        if (Up)
                        {
                            // With MinorPart 0.2 and n = 5000: 0.5 rounds up to 0.6, and 10^(4 +
                            // log10 0.6) gives 6000. Rounding down instead gives 0.4 and 4000.
                            dMantisse = RtMath.RoundUp(dMantisse, MinorPart, 0);
                        }
                        else
                        {
                            dMantisse = RtMath.RoundDown(dMantisse, MinorPart, 0);
                        }

                        // When rounding down reaches zero, e.g. 0.5 with MinorPart 0.6, the factor
                        // becomes 1 one decade lower. For n = 5000 the characteristic drops from 4
                        // to 3 and the result is 1000.
                        if ((double) dMantisse <= 0.0f)
                        {
                            dMantisse = CheckFinite(dMantisse + 1.0);
                            dCharacteristic = CheckFinite(dCharacteristic - 1.0);
                        }

                        dMantisse = Borland.Vcl.Units.Math.Log10(dMantisse);
                    }
                }

                result = RtMath.Exp10(CheckFinite(dCharacteristic + dMantisse));
            }

            return result;
        }


        //This function returns the next near above number divided
        //by a specific power of ten
        public static double RoundLogUp([In] double n, [In] double MajorPart, [In] double MinorPart)
        {
            // Fixes the direction to upward; all the work is in RoundLog.
            double result = RtMath.RoundLog(n, MajorPart, MinorPart, true);
            return result;
        }


        //This function returns the next near below number divided
        //by a specific power of ten
        public static double RoundLogDown([In] double n, [In] double MajorPart, [In] double MinorPart)
        {
            // Fixes the direction to downward; all the work is in RoundLog.
            double result = RtMath.RoundLog(n, MajorPart, MinorPart, false);
            return result;
        }


        //This function returns the exponent of the last significant number
        public static int LastSignificant([In] double n)
        {
            int result;
            // Abs drops the sign, and CheckFinite throws for NaN or infinity before any
            // formatting.
            string s = Borland.Vcl.Units.SysUtils.FloatToStrF(CheckFinite(Math.Abs(n)), TFloatFormat.ffExponent,
                16, 16);
            Borland.Delphi.Units.System.__n69a0037439630d3c9fbaef53(ref s, 2, 1); // Remove the decimal separator
            // Starts at the 1-based position just before "E" and steps left over trailing '0'
            // characters. Indexing with result - 1 converts that position to the 0-based string
            // index, so the loop ends on the last nonzero character of the mantissa text.
            result = Borland.Delphi.Units.System.Pos("E", s) - 1;
            while ((result > 0) && (s[result - 1] == '0'))
            {
                result = result - 1;
            }

            return result;
        }


        //This procedure swaps the one an the other integer
        public static void Swap(ref int One, ref int Two)
        {
            int Temp = One;
            One = Two;
            Two = Temp;
        }


        //This procedure swaps the one an the other double
        public static void Swap(ref double One, ref double Two)
        {
            double Temp = One;
            One = Two;
            Two = Temp;
        }


        //This function returns the result of a polynomial, the
        //coefficientes are a b c etc pp with a+bx+cx2+...
        public static double Polynom([In] double X, [In] double[] Coefficients)
        {
            // Evaluates with Horner's scheme from the highest coefficient down. For coefficients
            // [1, 2, 3] and X = 2: start at 3, then 3*2+2 = 8, then 8*2+1 = 17 = 1 + 2*2 + 3*4. A
            // null or empty array makes the first index -1 and throws; a single coefficient is
            // returned as is.
            int Count = (Coefficients != null) ? Coefficients.Length : 0;
            double result = Coefficients[Count - 1];
            int i = Count - 1 - 1;
            if (i >= 0)
            {
                do
                {
                    result = CheckFinite(result * X + Coefficients[i]);
                    i = i - 1;
                } while (i != -1);
            }

            return result;
        }


        /// <summary>
        /// On entry b holds the right-hand side and on return the solution; Mat is overwritten with
        /// its factors. Rows of Mat follow the BandMatrixDimensions layout.
        /// </summary>
        public static void SolveBandMatrix([In] int n, [In] int SubDiags, [In] int SuperDiags,
            ref double[][] Mat, ref double[] b)
        {
            BandMatrixDimensions Band;
            Band.SuperDiags = SuperDiags;
            Band.SubDiags = SubDiags;
            Band.n = n;

            // The size check runs first, so a negative diagonal count that passes it is caught by
            // the sign check below. Both failures raise ArithmeticException with localized text.
            if (Band.n < 3 || Band.n < Band.SubDiags + Band.SuperDiags)
            {
                throw new ArithmeticException(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(
                    typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sNotEnoughData"));
            }

            if (Band.SubDiags < 0 || Band.SuperDiags < 0)
            {
                throw new ArithmeticException(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(
                    typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMatrixDimensionPositive"));
            }

            // No row exchanges are made, so the band width does not grow and every update stays
            // inside each stored row.
            RtMath.DecomposeBandMatrix(ref Mat, ref Band);
            RtMath.BackSubstituteBandMatrix(ref Mat, ref b, ref Band);
        }


        // This routine eliminates the lower diagonals of the band matrix.
        internal static void DecomposeBandMatrix([In] ref double[][] Mat, [In] ref BandMatrixDimensions Band)
        {
            // Gaussian elimination in place. Each multiplier replaces the sub-diagonal entry it
            // eliminates, so the lower factor and the updated upper part share Mat for the back
            // substitution.
            if (Band.SubDiags != 0)
            {
                for (int i = 0; i <= Band.n - 2; i = i + 1)
                {
                    // The counts shrink near the bottom: with n = 5 and SubDiags = 2, row i = 3
                    // has only one row below it, so LowerCount = min(3, 2) = 2.
                    int LowerCount = Borland.Vcl.Units.Math.Min(Band.SubDiags + 1, Band.n - i);
                    int UpperCount = Borland.Vcl.Units.Math.Min(Band.SuperDiags + 1, Band.n - i);
                    // A pivot smaller than MinDouble skips elimination for that column. The later
                    // division by that pivot then yields a non-finite value, and CheckFinite
                    // throws.
                    if (Math.Abs(CheckFinite(Mat[i][Band.SubDiags])) >= Borland.Vcl.Units.Math.MinDouble)
                    {
                        for (int j = 1; j <= LowerCount - 1; j = j + 1)
                        {
                            Mat[j + i][Band.SubDiags - j] =
                                CheckFinite(Mat[j + i][Band.SubDiags - j] / Mat[i][Band.SubDiags]);
                            for (int k = 1; k <= UpperCount - 1; k = k + 1)
                            {
                                // Column lies between SubDiags - j + 1 and SubDiags + SuperDiags -
                                // 1, which stays inside each stored row.
                                int Column = k + Band.SubDiags - j;
                                int PivotColumn = k + Band.SubDiags;
                                Mat[j + i][Column] = CheckFinite(Mat[j + i][Column] -
                                                                 Mat[j + i][Band.SubDiags - j] *
                                                                 Mat[i][PivotColumn]);
                            }
                        }
                    }
                }
            }
        }


        // This routine performs backsubstitution on the upper triangular matrix and
        // solves for the solution of the equation system.
        // Solution is given back in b.
        internal static void BackSubstituteBandMatrix([In] ref double[][] Mat, [In] ref double[] b,
            [In] ref BandMatrixDimensions Band)
        {
            // Forward pass: applies the multipliers stored by DecomposeBandMatrix to b, as with a
            // unit lower-triangular factor. Running it on an undecomposed Mat would treat raw
            // sub-diagonal entries as multipliers.
            for (int i = 0; i <= Band.n - 2; i = i + 1)
            {
                int Count = Borland.Vcl.Units.Math.Min(Band.SubDiags + 1, Band.n - i);
                for (int j = 1; j <= Count - 1; j = j + 1)
                {
                    b[j + i] = CheckFinite(b[j + i] - Mat[j + i][Band.SubDiags - j] * b[i]);
                }
            }

            // Backward pass from the last row: removes the already solved unknowns to the right,
            // then divides by the diagonal stored at index SubDiags.
            for (int i = Band.n - 1; i >= 0; i = i - 1)
            {
                int Count = Borland.Vcl.Units.Math.Min(Band.SuperDiags + 1, Band.n - i);
                for (int j = 1; j <= Count - 1; j = j + 1)
                {
                    b[i] = CheckFinite(b[i] - Mat[i][j + Band.SubDiags] * b[i + j]);
                }

                b[i] = CheckFinite(b[i] / Mat[i][Band.SubDiags]);
            }
        }


        /// <summary>
        /// Solves a tridiagonal system by elimination without pivoting. LowerDiagonal[i] couples
        /// row i to i-1, so index 0 is unused; UpperDiagonal[i] couples row i to i+1, so index n-1
        /// is unused. Solution carries the right-hand side in and the answer out. LowerDiagonal and
        /// MainDiagonal are overwritten, and a throw partway leaves them partly modified.
        /// </summary>
        public static void SolveTridiagonalEquationSystem([In] int n, ref double[] LowerDiagonal,
            ref double[] MainDiagonal, ref double[] UpperDiagonal, ref double[] Solution)
        {
            if (n < 2)
            {
                throw new ArithmeticException(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(
                    typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMatrixToSmall"));
            }

            int i;
            for (i = 1; i <= n - 1; i = i + 1)
            {
                // A pivot below ten times MinDouble is treated as singular and rejected before it
                // is used as a divisor.
                if (Math.Abs(CheckFinite(MainDiagonal[i - 1])) <
                    CheckFinite(Borland.Vcl.Units.Math.MinDouble * 10.0))
                {
                    throw new ArithmeticException(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(
                        typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMatrixNotTridiag"));
                }

                // Example with n = 2, main [2, 2], lower [-, 1], upper [1, -], rhs [3, 3]: the
                // multiplier is 1/2 = 0.5 and the new main entry is 2 - 0.5*1 = 1.5.
                LowerDiagonal[i] = CheckFinite(LowerDiagonal[i] / MainDiagonal[i - 1]);
                MainDiagonal[i] = CheckFinite(MainDiagonal[i] - LowerDiagonal[i] * UpperDiagonal[i - 1]);
            }

            if (Math.Abs(CheckFinite(MainDiagonal[n - 1])) <
                CheckFinite(Borland.Vcl.Units.Math.MinDouble * 10.0))
            {
                throw new ArithmeticException(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(
                    typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sMatrixNotTridiag"));
            }

            for (i = 1; i <= n - 1; i = i + 1)
            {
                // Continuing the example: 3 - 0.5*3 = 1.5. Dividing by 1.5 gives 1, and (3 -
                // 1*1)/2 = 1, so the solution is [1, 1].
                Solution[i] = CheckFinite(Solution[i] - LowerDiagonal[i] * Solution[i - 1]);
            }

            Solution[n - 1] = CheckFinite(Solution[n - 1] / MainDiagonal[n - 1]);
            for (i = n - 2; i >= 0; i = i - 1)
            {
                Solution[i] = CheckFinite((Solution[i] - UpperDiagonal[i] * Solution[i + 1]) /
                                          MainDiagonal[i]);
            }
        }


        /// <summary>
        /// Sorts X ascending over the inclusive range Start..Stop and swaps Y in step, so each (X,
        /// Y) pair stays together. The pivot is the value at the middle index. Equal X values may
        /// be reordered.
        /// </summary>
        public static void QuickSortYtoX(int Start, int Stop, ref double[] X, ref double[] Y)
        {
            int i = Start;
            int j = Stop;
            double Pivot = X[(Start + Stop) / 2];
            do
            {
                while (X[i] < Pivot)
                {
                    i = i + 1;
                }

                while (Pivot < X[j])
                {
                    j = j - 1;
                }

                // When i == j the swap has no effect, but the indices still move past each other,
                // so the loop always makes progress.
                if (i <= j)
                {
                    double Temp = Y[i];
                    Y[i] = Y[j];
                    Y[j] = Temp;
                    Temp = X[i];
                    X[i] = X[j];
                    X[j] = Temp;
                    i = i + 1;
                    j = j - 1;
                }
            } while (i <= j);

            if (Start < j)
            {
                RtMath.QuickSortYtoX(Start, j, ref X, ref Y);
            }

            if (i < Stop)
            {
                RtMath.QuickSortYtoX(i, Stop, ref X, ref Y);
            }
        }


        /// <summary>
        /// Same partitioning as QuickSortYtoX, with W moved together with Y and X so that each
        /// triple stays aligned.
        /// </summary>
        public static void QuickSortYWtoX(int Start, int Stop, ref double[] X, ref double[] Y,
            ref double[] W)
        {
            int i = Start;
            int j = Stop;
            double Pivot = X[(Start + Stop) / 2];
            do
            {
                while (X[i] < Pivot)
                {
                    i = i + 1;
                }

                while (Pivot < X[j])
                {
                    j = j - 1;
                }

                if (i <= j)
                {
                    double Temp = Y[i];
                    Y[i] = Y[j];
                    Y[j] = Temp;
                    Temp = W[i];
                    W[i] = W[j];
                    W[j] = Temp;
                    Temp = X[i];
                    X[i] = X[j];
                    X[j] = Temp;
                    i = i + 1;
                    j = j - 1;
                }
            } while (i <= j);

            if (Start < j)
            {
                RtMath.QuickSortYWtoX(Start, j, ref X, ref Y, ref W);
            }

            if (i < Stop)
            {
                RtMath.QuickSortYWtoX(i, Stop, ref X, ref Y, ref W);
            }
        }


        // Smooths Y by a triangular weighting over all points whose X lies closer than M
        public static void Smooth(double M, ref double[] X, ref double[] Y)
        {
            // Only the shorter of X and Y is used. Fewer than three points or a non-positive M
            // leave Y untouched.
            int Count = (X != null) ? X.Length : 0;
            int CountY = (Y != null) ? Y.Length : 0;
            if (CountY < Count)
            {
                Count = CountY;
            }

            if (Count > 2 && M > 0.0f)
            {
                double[] Smoothed = new double[Count];
                for (int i = 0; i <= Count - 1; i = i + 1)
                {
                    double Sum = 0.0;
                    double WeightSum = 0.0;

                    int First = i;
                    // The window grows outward until the first point at distance M or more. This
                    // assumes X is sorted; otherwise the scan stops at the first distant point.
                    // That boundary point is visited but gets a weight of at most 0, so it is
                    // skipped.
                    while (First > 0 && Math.Abs(CheckFinite(X[i] - X[First])) < M)
                    {
                        First = First - 1;
                    }

                    int Last = i;
                    while (Last < Count - 1 && Math.Abs(CheckFinite(X[i] - X[Last])) < M)
                    {
                        Last = Last + 1;
                    }

                    for (int k = First; k <= Last; k = k + 1)
                    {
                        // Example with X = [0, 1, 2], Y = [0, 3, 6], M = 2 at i = 1: the weights
                        // are 0.5, 1 and 0.5, the sum is 0 + 3 + 3 = 6 and the weight sum is 2, so
                        // the result is 3. The centre weight of 1 keeps the weight sum above zero.
                        double Weight = CheckFinite(1.0 - Math.Abs(CheckFinite(X[i] - X[k])) / M);
                        if (Weight > 0.0f)
                        {
                            Sum = CheckFinite(Sum + Y[k] * Weight);
                            WeightSum = CheckFinite(WeightSum + Weight);
                        }
                    }

                    Smoothed[i] = CheckFinite(Sum / WeightSum);
                }

                for (int k = 0; k <= Count - 1; k = k + 1)
                {
                    // Results are written only after every point is computed, so each average uses
                    // the original Y values.
                    Y[k] = Smoothed[k];
                }
            }
        }


        // Smooths Y by a triangular weighting over all points whose log10(X) lies closer than M
        public static void SmoothLog10(double M, ref double[] X, ref double[] Y)
        {
            // Same scheme as Smooth, with distances measured between log10 values, so a window of
            // M = 1 spans one decade on each side. For X = [1, 10, 100] and M = 2, the neighbours
            // of 10 each get weight 0.5.
            int Count = (X != null) ? X.Length : 0;
            int CountY = (Y != null) ? Y.Length : 0;
            if (CountY < Count)
            {
                Count = CountY;
            }

            if (Count > 2 && M > 0.0f)
            {
                double[] Smoothed = new double[Count];
                for (int i = 0; i <= Count - 1; i = i + 1)
                {
                    double Sum = 0.0;
                    double WeightSum = 0.0;

                    int First = i;
                    while (First > 0 &&
                           Math.Abs(CheckFinite(Borland.Vcl.Units.Math.Log10(X[i]) -
                                                Borland.Vcl.Units.Math.Log10(X[First]))) < M)
                    {
                        First = First - 1;
                    }

                    int Last = i;
                    while (Last < Count - 1 &&
                           Math.Abs(CheckFinite(Borland.Vcl.Units.Math.Log10(X[i]) -
                                                Borland.Vcl.Units.Math.Log10(X[Last]))) < M)
                    {
                        Last = Last + 1;
                    }

                    for (int k = First; k <= Last; k = k + 1)
                    {
                        double Weight;
                        // Equal X values get weight 1 directly, without computing their
                        // logarithms.
                        if (Math.Abs(CheckFinite(X[i] - X[k])) > 0.0f)
                        {
                            Weight = CheckFinite(1.0 -
                                                 Math.Abs(CheckFinite(Borland.Vcl.Units.Math.Log10(X[i]) -
                                                                      Borland.Vcl.Units.Math.Log10(X[k]))) / M);
                        }
                        else
                        {
                            Weight = 1.0;
                        }

                        if (Weight > 0.0f)
                        {
                            Sum = CheckFinite(Sum + Y[k] * Weight);
                            WeightSum = CheckFinite(WeightSum + Weight);
                        }
                    }

                    Smoothed[i] = CheckFinite(Sum / WeightSum);
                }

                for (int k = 0; k <= Count - 1; k = k + 1)
                {
                    Y[k] = Smoothed[k];
                }
            }
        }


        //This function tests whether a point lie inside of a rectangle
        public static bool PointInRect(TPoint Pt, TRect Rct)
        {
            bool result;
            // Both edges count as inside, so a point exactly on Right or Bottom is accepted. This
            // assumes Left <= Right and Top <= Bottom.
            if (Pt.X < Rct.Left || Pt.X > Rct.Right || Pt.Y < Rct.Top || Pt.Y > Rct.Bottom)
            {
                result = false;
            }
            else
            {
                result = true;
            }

            return result;
        }


        //This function tests wether a point lie inside of a rectangle
        public static bool PointInRect(TSmallPoint Pt, TRect Rct)
        {
            bool result;
            if (Pt.X < Rct.Left || Pt.X > Rct.Right || Pt.Y < Rct.Top || Pt.Y > Rct.Bottom)
            {
                result = false;
            }
            else
            {
                result = true;
            }

            return result;
        }


        public static bool PointInRect(TSmallPoint Pt, RectangleF Rct)
        {
            bool result;
            // The far edges are computed as X + Width and Y + Height and are inclusive.
            // CheckFinite throws if either sum is not finite.
            if (!((double) Pt.X >= (double) Rct.X) ||
                !((double) Pt.X <= CheckFinite(Rct.X + Rct.Width)) ||
                !((double) Pt.Y >= (double) Rct.Y) ||
                !((double) Pt.Y <= CheckFinite(Rct.Y + Rct.Height)))
            {
                result = false;
            }
            else
            {
                result = true;
            }

            return result;
        }


        // Returns the sign of the parameter
        public static int MySign(int Value)
        {
            int result;
            // Zero counts as positive and yields 1, unlike Math.Sign, which returns 0.
            if (Value < 0)
            {
                result = -1;
            }
            else
            {
                result = 1;
            }

            return result;
        }


        // Returns the sign of the parameter
        public static double MySign(double Value)
        {
            double result;
            // Negative zero and NaN both fail the comparison and yield 1.
            if ((double) Value < 0.0f)
            {
                result = -1.0;
            }
            else
            {
                result = 1.0;
            }

            return result;
        }


        #endregion
        #region Initlization

        /// <summary>
        /// Runs last in the static constructor and has an empty body.
        /// </summary>
        public static void InitializeUnit()
        {
        }

        #endregion

        #endregion
        #region Static

        static RtMath()
        {
            // Forces each listed unit's type initializer, in this order, before InitializeUnit
            // runs, so their static values and resources are set before any method of this class
            // uses them. Types already initialized are not initialized again.
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(RtGDI.Units.RtGDI).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(RtLocalize.Units.RtLocalize).TypeHandle);
            InitializeUnit();
        }

        #endregion
    }
}
