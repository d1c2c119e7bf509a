/*
 * Solves linear least-squares problems through a singular value decomposition of a rows-by-columns
 * matrix. ReduceMatrix overwrites the matrix with its left factor U, fills singularValues with the
 * diagonal W and fills solution with the square right factor V, so that the input equals U·W·Vᵀ.
 * CoeffsFromReduced then combines those three outputs with the measured values to compute
 * coefficients as V·W⁻¹·Uᵀ·y. DeltaCoeffsFromReduced uses V and W to compute a per-coefficient
 * uncertainty. Nearly every arithmetic step passes through CheckFinite, so a NaN or infinity
 * aborts the computation with an OverflowException instead of propagating.
 */
namespace RtGeneralLinearLeastSquares.Units
{
  using System;
  using RtLocalize.Units;
  
  
  /// <summary>label UnitRtGeneralLinearLeastSquares; uses SysUtils, Classes, Controls, RtFunctionSeries, Types, RtMath, RtRichLabel, IniFiles, RtUndoStack, XmLIntf, Math, RtPolynomial, RtLocalize, RtParseFkt, RtStringFunctions, RtVectors, RtSeries</summary>
  public sealed class RtGeneralLinearLeastSquares
  {
    
    /// <summary>
    /// Runs InitializeUnit once before the class is first used; that method's body is empty.
    /// </summary>
    static RtGeneralLinearLeastSquares()
    {
      RtGeneralLinearLeastSquares.InitializeUnit();
    }
    
    /// <summary>
    /// Wraps nearly every arithmetic result: NaN or either infinity throws OverflowException, and
    /// any finite value is returned unchanged.
    /// </summary>
    private static double CheckFinite(double value)
    {
      if (double.IsNaN(value) || double.IsInfinity(value))
      {
        throw new global::System.OverflowException();
      }
      return value;
    }
    
    /// <summary>
    /// Returns the highest index, so an array of length 5 gives 4. An empty array gives -1, and so
    /// does null, so loops of the form i &lt;= HighOf(x) run zero times for both.
    /// </summary>
    private static int HighOf(Array values)
    {
      return (values == null ? 0 : values.Length) - 1;
    }
    
    private static double Sqrt(double value)
    {
      return global::Borland.Delphi.Units.System.Sqrt(value);
    }
    
    /// <summary>
    /// Returns |a| carrying the sign of b, e.g. Sign(3, -2) = -3 and Sign(-3, 0) = 3. A zero b,
    /// including negative zero since -0 &gt;= 0 holds, counts as positive.
    /// </summary>
    internal static double Sign(double a, double b)
    {
      double absA = CheckFinite(Math.Abs(a));
      if (b >= 0d)
      {
        return absA;
      }
      return CheckFinite(-absA);
    }
    
    internal static void ReduceMatrix(double[][] @base, double[] singularValues, double[][] solution)
      {
        double[] rv1;
        double f = 0d;
        double g = 0d;
        double h = 0d;
        double s = 0d;
        double c = 0d;
        double x = 0d;
        double y = 0d;
        double z = 0d;
        double scale = 0d;
        double anorm = 0d;
        int l;
        int nm;
        bool converged;
        // n and m are highest indices, so a 10×3 matrix gives m = 9 and n = 2.
        int n = HighOf(@base[0]);
        int m = HighOf(@base);
        if (m < n)
        {
          throw new global::System.ArithmeticException(RtLocalize.sDecWrongMat);
        }
        if (HighOf(singularValues) < n)
        {
          throw new global::System.ArithmeticException(RtLocalize.sDecWrongOutVec);
        }
        if (!(HighOf(solution[0]) == n && HighOf(solution) == n))
        {
          throw new global::System.ArithmeticException(RtLocalize.sDecWrongOutMat);
        }
        // rv1 first holds the superdiagonal of the bidiagonal form built below, then the
        // off-diagonal elements that the QR sweeps drive toward zero.
        rv1 = new double[n + 1 < 0 ? 0 : n + 1];
        g = 0d;
        scale = 0d;
        anorm = 0d;
        // Householder bidiagonalization: for each i, one reflection zeroes column i below the
        // diagonal and another zeroes row i right of the superdiagonal. The column or row is first
        // divided by the sum of its absolute values (scale) to keep the squares in range, then
        // multiplied back afterwards.
        for (int i = 0; i <= n; i++)
        {
          l = i + 1;
          rv1[i] = CheckFinite(scale * g);
          g = 0d;
          s = 0d;
          scale = 0d;
          if (i <= m)
          {
            for (int k = i; k <= m; k++)
            {
              scale = CheckFinite(scale + CheckFinite(Math.Abs(@base[k][i])));
            }
            if (scale != 0d)
            {
              for (int k = i; k <= m; k++)
              {
                @base[k][i] = CheckFinite(@base[k][i] / scale);
                s = CheckFinite(s + @base[k][i] * @base[k][i]);
              }
              // g takes the sign opposite to f, so f - g does not cancel. Example column (3, 4):
              // scale = 7, s = 25/49, f = 3/7, g = -5/7, h = -40/49, the diagonal becomes 8/7, and
              // singularValues[i] = scale·g = -5.
              f = @base[i][i];
              g = CheckFinite(-Sign(Sqrt(s), f));
              h = CheckFinite(f * g - s);
              @base[i][i] = CheckFinite(f - g);
              if (i != n)
              {
                for (int j = l; j <= n; j++)
                {
                  s = 0d;
                  for (int k = i; k <= m; k++)
                  {
                    s = CheckFinite(s + @base[k][i] * @base[k][j]);
                  }
                  f = CheckFinite(s / h);
                  for (int k = i; k <= m; k++)
                  {
                    @base[k][j] = CheckFinite(@base[k][j] + f * @base[k][i]);
                  }
                }
              }
              for (int k = i; k <= m; k++)
              {
                @base[k][i] = CheckFinite(scale * @base[k][i]);
              }
            }
          }
          // This diagonal value may be negative; its sign is corrected when it converges.
          singularValues[i] = CheckFinite(scale * g);
          g = 0d;
          s = 0d;
          scale = 0d;
          if (i <= m && i != n)
          {
            for (int k = l; k <= n; k++)
            {
              scale = CheckFinite(scale + CheckFinite(Math.Abs(@base[i][k])));
            }
            if (scale != 0d)
            {
              for (int k = l; k <= n; k++)
              {
                @base[i][k] = CheckFinite(@base[i][k] / scale);
                s = CheckFinite(s + @base[i][k] * @base[i][k]);
              }
              f = @base[i][l];
              g = CheckFinite(-Sign(Sqrt(s), f));
              h = CheckFinite(f * g - s);
              @base[i][l] = CheckFinite(f - g);
              for (int k = l; k <= n; k++)
              {
                rv1[k] = CheckFinite(@base[i][k] / h);
              }
              if (i != m)
              {
                for (int j = l; j <= m; j++)
                {
                  s = 0d;
                  for (int k = l; k <= n; k++)
                  {
                    s = CheckFinite(s + @base[j][k] * @base[i][k]);
                  }
                  for (int k = l; k <= n; k++)
                  {
                    @base[j][k] = CheckFinite(@base[j][k] + s * rv1[k]);
                  }
                }
              }
              for (int k = l; k <= n; k++)
              {
                @base[i][k] = CheckFinite(scale * @base[i][k]);
              }
            }
          }
          // anorm is the largest |w_i| + |rv1_i|. The later tests treat a value x as negligible
          // when adding |x| to anorm leaves anorm unchanged in floating point.
          anorm = global::Borland.Vcl.Units.Math.Max(anorm, CheckFinite(CheckFinite(Math.Abs(singularValues[i])) + CheckFinite(Math.Abs(rv1[i]))));
        }
        // Accumulates the right-hand reflections into solution from the last index backward,
        // turning it into the orthogonal V; g carries rv1 of the index handled on the previous
        // pass.
        l = n;
        for (int i = n; i >= 0; i--)
        {
          if (i < n)
          {
            if (g != 0d)
            {
              for (int j = l; j <= n; j++)
              {
                solution[j][i] = CheckFinite(@base[i][j] / @base[i][l] / g);
              }
              for (int j = l; j <= n; j++)
              {
                s = 0d;
                for (int k = l; k <= n; k++)
                {
                  s = CheckFinite(s + @base[i][k] * solution[k][j]);
                }
                for (int k = l; k <= n; k++)
                {
                  solution[k][j] = CheckFinite(solution[k][j] + s * solution[k][i]);
                }
              }
            }
            for (int j = l; j <= n; j++)
            {
              solution[i][j] = 0d;
              solution[j][i] = 0d;
            }
          }
          solution[i][i] = 1d;
          g = rv1[i];
          l = i;
        }
        // Accumulates the left-hand reflections into @base in place, turning it into U. A zero
        // singular value zeroes its column before 1 is added to the diagonal.
        for (int i = n; i >= 0; i--)
        {
          l = i + 1;
          g = singularValues[i];
          if (i < n)
          {
            for (int j = l; j <= n; j++)
            {
              @base[i][j] = 0d;
            }
          }
          if (g != 0d)
          {
            g = CheckFinite(1d / g);
            if (i != n)
            {
              for (int j = l; j <= n; j++)
              {
                s = 0d;
                for (int k = l; k <= m; k++)
                {
                  s = CheckFinite(s + @base[k][i] * @base[k][j]);
                }
                f = CheckFinite(s / @base[i][i] * g);
                for (int k = i; k <= m; k++)
                {
                  @base[k][j] = CheckFinite(@base[k][j] + f * @base[k][i]);
                }
              }
            }
            for (int j = i; j <= m; j++)
            {
              @base[j][i] = CheckFinite(@base[j][i] * g);
            }
          }
          else
          {
            for (int j = i; j <= m; j++)
            {
              @base[j][i] = 0d;
            }
          }
          @base[i][i] = CheckFinite(@base[i][i] + 1d);
        }
        nm = 0;
        converged = true;
        // Diagonalizes the bidiagonal form by implicit shifted QR, working from the last singular
        // value upward, with at most 31 sweeps for each k.
        for (int k = n; k >= 0; k--)
        {
          int its = 0;
          do
          {
            // Searches for a split point l. rv1[0] was set to zero on the first reduction pass,
            // because scale and g were both zero then. The search therefore stops at l = 0 at the
            // latest, and nm = -1 is never used as an index.
            for (l = k; l >= 0; l--)
            {
              converged = true;
              nm = l - 1;
              if (CheckFinite(CheckFinite(Math.Abs(rv1[l])) + anorm) == anorm)
              {
                converged = false;
                break;
              }
              if (CheckFinite(CheckFinite(Math.Abs(singularValues[nm])) + anorm) == anorm)
              {
                break;
              }
            }
            // Here converged being true means the search stopped because singularValues[nm] is
            // negligible. Givens rotations then cancel rv1[l..k] against it, rotating columns nm
            // and i of @base.
            if (converged)
            {
              s = 1d;
              for (int i = l; i <= k; i++)
              {
                f = CheckFinite(s * rv1[i]);
                if (CheckFinite(CheckFinite(Math.Abs(f)) + anorm) != anorm)
                {
                  g = singularValues[i];
                  h = Sqrt(CheckFinite(f * f + g * g));
                  singularValues[i] = h;
                  h = CheckFinite(1d / h);
                  c = CheckFinite(g * h);
                  s = CheckFinite(-(f * h));
                  for (int j = 0; j <= m; j++)
                  {
                    y = @base[j][nm];
                    z = @base[j][i];
                    @base[j][nm] = CheckFinite(y * c + z * s);
                    @base[j][i] = CheckFinite(-(y * s) + z * c);
                  }
                }
              }
            }
            z = singularValues[k];
            // Once l equals k, singularValues[k] is final. A negative value is negated together
            // with column k of solution, so U·W·Vᵀ is unchanged.
            if (l == k)
            {
              //convergence
              if (z < 0d)
              {
                singularValues[k] = CheckFinite(-z);
                for (int j = 0; j <= n; j++)
                {
                  solution[j][k] = CheckFinite(-solution[j][k]);
                }
              }
              break;
            }
            x = singularValues[l];
            nm = k - 1;
            y = singularValues[nm];
            g = rv1[nm];
            h = rv1[k];
            // Computes a shift from the trailing 2×2 block, with diagonals y and z and
            // off-diagonals g and h. Sign(g, f) gives the square root the sign of f, so the
            // denominator f + Sign(g, f) does not cancel.
            f = CheckFinite(((y - z) * (y + z) + (g - h) * (g + h)) / (2d * h * y));
            g = Sqrt(CheckFinite(f * f + 1d));
            f = CheckFinite(((x - z) * (x + z) + h * (y / (f + Sign(g, f)) - h)) / x);
            c = 1d;
            s = 1d;
            // Chases the bulge from l down to k. Each j applies one rotation to columns j and j+1
            // of solution and a second rotation to the same columns of @base.
            for (int j = l; j <= nm; j++)
            {
              int i = j + 1;
              g = rv1[i];
              y = singularValues[i];
              h = CheckFinite(s * g);
              g = CheckFinite(c * g);
              z = Sqrt(CheckFinite(f * f + h * h));
              rv1[j] = z;
              c = CheckFinite(f / z);
              s = CheckFinite(h / z);
              f = CheckFinite(x * c + g * s);
              g = CheckFinite(-(x * s) + g * c);
              h = CheckFinite(y * s);
              y = CheckFinite(y * c);
              for (int jj = 0; jj <= n; jj++)
              {
                x = solution[jj][j];
                z = solution[jj][i];
                solution[jj][j] = CheckFinite(x * c + z * s);
                solution[jj][i] = CheckFinite(-(x * s) + z * c);
              }
              z = Sqrt(CheckFinite(f * f + h * h));
              singularValues[j] = z;
              // When z is zero, the previous c and s are kept, because any rotation serves in that
              // case.
              if (z != 0d)
              {
                z = CheckFinite(1d / z);
                c = CheckFinite(f * z);
                s = CheckFinite(h * z);
              }
              f = CheckFinite(c * g + s * y);
              x = CheckFinite(-(s * g) + c * y);
              for (int jj = 0; jj <= m; jj++)
              {
                y = @base[jj][j];
                z = @base[jj][i];
                @base[jj][j] = CheckFinite(y * c + z * s);
                @base[jj][i] = CheckFinite(-(y * s) + z * c);
              }
            }
            // Stores the reset rv1[l], the new off-diagonal and the new diagonal before the next
            // sweep's split test.
            rv1[l] = 0d;
            rv1[k] = f;
            singularValues[k] = x;
            its = its + 1;
          }
          while (its != 31);
        }
      }

    internal static void CoeffsFromReduced(double[][] @base, double[] singularValues, double[][] solution, double[] yValues, double[] coeffs)
      {
        double S;
        int high = HighOf(@base[0]);
        int yHigh = HighOf(yValues);
        double[] temp = new double[high + 1 < 0 ? 0 : high + 1];
        // temp[L] is column L of U dotted with y, divided by w_L. Example: w = (2, 0) and Uᵀy =
        // (6, 5) give temp = (3, 0).
        for (int L = 0; L <= high; L++)
        {
          S = 0d;
          if (singularValues[L] != 0d)
          {
            for (int I = 0; I <= yHigh; I++)
            {
              S = CheckFinite(S + @base[I][L] * yValues[I]);
            }
            S = CheckFinite(S / singularValues[L]);
          }
          temp[L] = S;
        }
        // Multiplying by V maps the scaled components back to coefficient space.
        for (int L = 0; L <= high; L++)
        {
          S = 0d;
          for (int I = 0; I <= high; I++)
          {
            S = CheckFinite(S + solution[L][I] * temp[I]);
          }
          coeffs[L] = S;
        }
      }

    /// <summary>
    /// Builds V·diag(1/w²)·Vᵀ and returns the square roots of its diagonal, dropping zero singular
    /// values as CoeffsFromReduced does. No residual or measurement variance enters the
    /// computation.
    /// </summary>
    internal static void DeltaCoeffsFromReduced(double[][] solution, double[] singularValues, double[] deltaCoeffs)
      {
        double F;
        double[] Help;
        double[][] Covariance;
        int high = HighOf(singularValues);
        int count = high + 1 < 0 ? 0 : high + 1;
        Help = new double[count];
        Covariance = new double[count][];
        for (int row = 0; row < count; row++)
        {
          Covariance[row] = new double[count];
        }
        for (int I = 0; I <= high; I++)
        {
          Help[I] = 0d;
          if (singularValues[I] != 0d)
          {
            Help[I] = CheckFinite(1d / (singularValues[I] * singularValues[I]));
          }
        }
        // Only the lower triangle is computed and then mirrored, and only the diagonal is read
        // afterwards. Example: V = identity and w = (2, 4) give deltaCoeffs = (0.5, 0.25).
        for (int I = 0; I <= high; I++)
        {
          for (int K = 0; K <= I; K++)
          {
            F = 0d;
            for (int J = 0; J <= high; J++)
            {
              F = CheckFinite(F + solution[I][J] * solution[K][J] * Help[J]);
            }
            Covariance[I][K] = F;
            Covariance[K][I] = F;
          }
        }
        for (int I = 0; I <= high; I++)
        {
          deltaCoeffs[I] = Sqrt(Covariance[I][I]);
        }
      }

    /// <summary>[!UNIT_INITIALIZATION] Initiierung der Unit</summary>
    public static void InitializeUnit()
    {
    }



  }
}
