/*
 * Fits a piecewise cubic curve to the x/y series supplied by the base calculation, then evaluates
 * the curve, its slope, its curvature and its running integral, and finds the local extrema of
 * each. Calculate keeps the valid, positively weighted points, orders them by x, merges equal x
 * values and optionally smooths them. It then dispatches to the Akima, not-a-knot cubic spline or
 * weighted approximative spline routine, and each of these fills the shared coefficient arrays FX,
 * FA, FB, FC and FD. Evaluation methods locate the interval with FindIndex and evaluate its cubic
 * in Horner form. Setters only mark state stale; the public methods and extrema properties call
 * Calculate and the extrema searches lazily, so the coefficients are current before any search
 * runs. CheckFinite turns non-finite arithmetic into OverflowException throughout.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using RtFunctionSeries;
using RtDelphiFunctions;
using RtMath;
using RtLocalize;
using RtwFunctionSeries;
using RtMathTools;
namespace RtInterpolationCalculations
{
#region TRtInterpolationCalculation

/// <summary>
/// Keeps the kept points and the per-interval coefficients in parallel arrays indexed by interval:
/// for index i and dx = x - FX[i], the curve is FA[i] + FB[i]·dx + FC[i]·dx² + FD[i]·dx³.
/// FRecalculate marks the coefficients stale, and the three FSearch flags mark the cached extrema
/// lists stale; each flag is cleared only by the routine that refills its data.
/// </summary>
public class TRtInterpolationCalculation : TRtCalculation
{
    
#region Class TRtInterpolationCalculation Fields

// Fields
    /// <summary>
    /// Number of the interpolation points.
    /// </summary>
    internal int FIntCount;
    /// <summary>
    /// Index of the last integrated interval.
    /// </summary>
    internal int FLastIntK;
    /// <summary>
    /// Is this object to be recalculated?
    /// </summary>
    internal bool FRecalculate;
    /// <summary>
    /// Is this object to be searched for extrema?
    /// </summary>
    internal bool FSearchExtrema;
    /// <summary>
    /// Is this object to be searched for differential extrema?
    /// </summary>
    internal bool FSearchDiffExtrema;
    /// <summary>
    /// Is this object to be searched for extrema of the integral?
    /// </summary>
    internal bool FSearchIntExtrema;
    /// <summary>
    /// Should the point data be smoothed before interpolation?
    /// </summary>
    internal bool FDoSmoothing;
    /// <summary>
    /// Logarithmic smoothing instead of linear smoothing?
    /// </summary>
    internal bool FLogSmoothing;
    /// <summary>
    /// Smoothing range.
    /// </summary>
    internal double FSmoothM;
    /// <summary>
    /// Elasticity factor used in interpolations with the elastic spline.
    /// </summary>
    internal double FElasticityFactor;
    /// <summary>
    /// Last integrated value of x.
    /// </summary>
    internal double FLastIntKX;
    /// <summary>
    /// Last integrated value.
    /// </summary>
    internal double FLastIntSum;
    /// <summary>
    /// Interpolation method.
    /// </summary>
    internal TRtInterpolationMethod FInterpolationMethod;
    /// <summary>
    /// Minima of the interpolation function.
    /// </summary>
    internal TRtDoublePoint[] FMinima;
    /// <summary>
    /// Maxima of the interpolation function.
    /// </summary>
    internal TRtDoublePoint[] FMaxima;
    /// <summary>
    /// Minima of the differential function.
    /// </summary>
    internal TRtDoublePoint[] FDiffMinima;
    /// <summary>
    /// Maxima of the differential function.
    /// </summary>
    internal TRtDoublePoint[] FDiffMaxima;
    /// <summary>
    /// Minima of the integral function.
    /// </summary>
    internal TRtDoublePoint[] FIntMinima;
    /// <summary>
    /// Maxima of the integral function.
    /// </summary>
    internal TRtDoublePoint[] FIntMaxima;
    /// <summary>
    /// Supporting points.
    /// </summary>
    internal double[] FX;
    /// <summary>
    /// Coefficients.
    /// </summary>
    internal double[] FA;
    /// <summary>
    /// Coefficients.
    /// </summary>
    internal double[] FB;
    /// <summary>
    /// Coefficients.
    /// </summary>
    internal double[] FC;
    /// <summary>
    /// Coefficients.
    /// </summary>
    internal double[] FD;
    /// <summary>
    /// Array with slopes.
    /// </summary>
    internal double[] FSl;
    /// <summary>
    /// Array with weights.
    /// </summary>
    internal double[] FW;
#endregion
    
#region Class TRtInterpolationCalculation Methods

// Methods
    internal int FindIndex([In] double X)
    { 
        // Finds the interval of the sorted supporting points that contains X
        int FindIndexResult = default;
        int I = 0;
        int C;
        
        if ((FX?.Length ?? 0) >= FIntCount)
        {
            
            // At or right of the last kept point the last index is returned, so evaluation there
            // uses the coefficients stored at FIntCount - 1, which each coefficient routine fills.
            if (FX[FIntCount - 1] <= X)
                I = FIntCount - 1;
            else
            {
                // Linear scan for the first knot strictly greater than X. Example: with FX = {0,
                // 1, 2, 3}, X = 1.5 stops at C = 2 and returns 1, while X = 2 returns 2, because a
                // knot belongs to the interval it starts.
                for (C = 1; C <= FIntCount - 1; C++)
                {
                    if (FX[C] > X)
                    {
                        I = C - 1;
                        break;
                    }
                }
            }
        }
        FindIndexResult = I;
        return FindIndexResult;
    }
    
    /// <summary>
    /// Evaluates the cubic of interval Idx at offset dX from its left knot as a + dX(b + dX(c +
    /// d·dX)); a non-finite result throws OverflowException through CheckFinite.
    /// </summary>
    internal double DYAtK(int Idx, double dX)
    { 
        // As Interpolate, but starting with array element Idx
        double DYAtKResult = default;
        
        DYAtKResult = CheckFinite(FA[Idx] + dX * (FB[Idx] + dX * (FC[Idx] + FD[Idx] * dX)));
        return DYAtKResult;
    }
    
    /// <summary>
    /// First derivative of the same cubic, b + 2c·dX + 3d·dX². It is used by Slope, by the end
    /// slope in NormalSplineCoeffs and to classify integral extrema.
    /// </summary>
    internal double DSlopeAtK(int Idx, double dX)
    { 
        // As Slope, but starting with array element Idx
        double DSlopeAtKResult = default;
        
        DSlopeAtKResult = CheckFinite(FB[Idx] + dX * (2d * FC[Idx] + 3d * FD[Idx] * dX));
        return DSlopeAtKResult;
    }
    
    /// <summary>
    /// Switching to ApproximativeSpline while smoothing is on shows an error dialog and turns
    /// smoothing off, because the two are exclusive here. Any real change marks the coefficients
    /// and all three extrema caches stale; setting the current value does nothing.
    /// </summary>
    internal void SetInterpolationMethod(TRtInterpolationMethod Value)
    { 
        // Sets FInterpolationMethod and forces a recalculation
        if (FInterpolationMethod != Value)
        {
            
            FInterpolationMethod = Value;
            
            if (FInterpolationMethod == TRtInterpolationMethod.ApproximativeSpline && FDoSmoothing)
            {
                
                Borland.Vcl.Units.Dialogs.MessageDlg(LoadLocalizedString("RtLocalize:sNoSmoothingWithApproxSpline"), 
                    Borland.Vcl.TMsgDlgType.mtError, Borland.Vcl.TMsgDlgButtons.mbOK, 0);
                FDoSmoothing = false;
            }
            
            // These flags are set again by Calculate when it finishes, so the searches always run
            // against the new coefficients.
            FRecalculate = true;
            FSearchExtrema = true;
            FSearchDiffExtrema = true;
            FSearchIntExtrema = true;
        }
    }
    
    /// <summary>
    /// Enabling smoothing under ApproximativeSpline is refused with an error dialog and leaves
    /// FDoSmoothing unchanged; disabling is always accepted. Only FRecalculate is set, because
    /// Calculate itself re-flags the extrema caches.
    /// </summary>
    internal void SetDoSmoothing(bool Value)
    { 
        // Sets FDoSmoothing and forces a recalculation
        if (FDoSmoothing != Value)
        {
            
            if (FInterpolationMethod == TRtInterpolationMethod.ApproximativeSpline & Value)
            {
                
                Borland.Vcl.Units.Dialogs.MessageDlg(LoadLocalizedString("RtLocalize:sNoSmoothingWithApproxSpline"), 
                    Borland.Vcl.TMsgDlgType.mtError, Borland.Vcl.TMsgDlgButtons.mbOK, 0);
            }
            else
            {
                
                FDoSmoothing = Value;
                FRecalculate = true;
            }
        }
    }
    
    /// <summary>
    /// The smoothing range matters only for methods that can smooth, so under ApproximativeSpline
    /// the new value is stored without forcing a recalculation.
    /// </summary>
    internal void SetSmoothM(double Value)
    { 
        // Sets FSmoothM and forces a recalculation
        if (FSmoothM != Value)
        {
            
            FSmoothM = Value;
            
            if (FInterpolationMethod != TRtInterpolationMethod.ApproximativeSpline)
            {
                
                FRecalculate = true;
            }
        }
    }
    
    internal void SetElasticityFactor(double Value)
    { 
        // Sets FElasticityFactor and forces a recalculation if necessary
        if (FElasticityFactor != Value)
        {
            
            FElasticityFactor = Value;
            
            // Zero or negative factors are replaced by 1e-300, so the scaled weights Wi · factor
            // built in Calculate stay above zero.
            if (FElasticityFactor <= 0f)
            {
                
                FElasticityFactor = 1e-300;
            }
            
            // Only the approximative spline uses the factor, so the other methods keep their
            // current coefficients.
            if (FInterpolationMethod == TRtInterpolationMethod.ApproximativeSpline)
            {
                
                FRecalculate = true;
            }
        }
    }
    
    /// <summary>
    /// Lazy accessor: when both data sets are present it recalculates stale coefficients and then
    /// refreshes the extrema cache if it is flagged. Without data it returns whatever FMinima holds
    /// from the last Calculate.
    /// </summary>
    internal TRtDoublePoint[] GetMinima()
    { 
        // Finds the minima of the interpolation function
        TRtDoublePoint[] GetMinimaResult = default;
        
        if (XData != null && YData != null)
        {
            
            if (FRecalculate) 
            {
                // Calculate must run first, because FindExtrema does nothing while FRecalculate is
                // set.
                Calculate();
            }
            
            if (FSearchExtrema)
            {
                
                FindExtrema();
            }
        }
        
        GetMinimaResult = FMinima;
        return GetMinimaResult;
    }
    
    /// <summary>
    /// Same order as GetMinima. One FindExtrema pass fills both FMinima and FMaxima, so reading
    /// Minima and then Maxima searches only once.
    /// </summary>
    internal TRtDoublePoint[] GetMaxima()
    { 
        // Finds the maxima of the interpolation function
        TRtDoublePoint[] GetMaximaResult = default;
        
        if (XData != null && YData != null)
        {
            
            if (FRecalculate) 
            {
                Calculate();
            }
            
            if (FSearchExtrema)
            {
                
                FindExtrema();
            }
        }
        
        GetMaximaResult = FMaxima;
        return GetMaximaResult;
    }
    
    /// <summary>
    /// Same lazy order as GetMinima; one FindDifferentialExtrema pass refreshes both slope-extrema
    /// lists.
    /// </summary>
    internal TRtDoublePoint[] GetDiffMinima()
    { 
        // Finds the minima of the differential function
        TRtDoublePoint[] GetDiffMinimaResult = default;
        
        if (XData != null && YData != null)
        {
            
            if (FRecalculate) 
            {
                Calculate();
            }
            
            if (FSearchDiffExtrema)
            {
                
                FindDifferentialExtrema();
            }
        }
        
        GetDiffMinimaResult = FDiffMinima;
        return GetDiffMinimaResult;
    }
    
    internal TRtDoublePoint[] GetDiffMaxima()
    { 
        // Finds the maxima of the differential function
        TRtDoublePoint[] GetDiffMaximaResult = default;
        
        if (XData != null && YData != null)
        {
            
            if (FRecalculate) 
            {
                Calculate();
            }
            
            if (FSearchDiffExtrema)
            {
                
                FindDifferentialExtrema();
            }
        }
        
        GetDiffMaximaResult = FDiffMaxima;
        return GetDiffMaximaResult;
    }
    
    /// <summary>
    /// Same lazy order. FindIntegralExtrema evaluates Integral, so reading these lists also moves
    /// the running-sum cache that Integral keeps.
    /// </summary>
    internal TRtDoublePoint[] GetIntMinima()
    { 
        // Finds the minima of the integral
        TRtDoublePoint[] GetIntMinimaResult = default;
        
        if (XData != null && YData != null)
        {
            
            if (FRecalculate) 
            {
                Calculate();
            }
            
            if (FSearchIntExtrema)
            {
                
                FindIntegralExtrema();
            }
        }
        
        GetIntMinimaResult = FIntMinima;
        return GetIntMinimaResult;
    }
    
    internal TRtDoublePoint[] GetIntMaxima()
    { 
        // Finds the maxima of the integral
        TRtDoublePoint[] GetIntMaximaResult = default;
        
        if (XData != null && YData != null)
        {
            
            if (FRecalculate) 
            {
                Calculate();
            }
            
            if (FSearchIntExtrema)
            {
                
                FindIntegralExtrema();
            }
        }
        
        GetIntMaximaResult = FIntMaxima;
        return GetIntMaximaResult;
    }
    
    /// <summary>
    /// Builds Akima coefficients. After ExtendAkimaBoundaries the real points sit at indices
    /// 2..FIntCount+1, with two extrapolated points on each side, and FSl[i] holds the chord slope
    /// from point i to i+1 in that shifted numbering. The knot slopes FB are weighted averages of
    /// neighbouring chord slopes, and FC and FD then follow from matching values and slopes at both
    /// ends of each interval.
    /// </summary>
    internal void AkimaCoeffs()
    { 
        // Calculates the coefficients of the Akima spline
        int I;
        double H;
        double RightWeight, LeftWeight;
        
        // Four extra slots hold the two auxiliary points at each end. FSl gets one more slot
        // because the slope loop reads FSl[I + 1] up to I = FIntCount + 2.
        Array.Resize(ref FX, FIntCount + 4);
        Array.Resize(ref FA, FIntCount + 4);
        Array.Resize(ref FB, FIntCount + 4);
        Array.Resize(ref FC, FIntCount + 4);
        Array.Resize(ref FD, FIntCount + 4);
        Array.Resize(ref FSl, FIntCount + 5);
        ExtendAkimaBoundaries(this);
        
        // Akima knot slope: each adjacent chord slope is weighted by how much the slopes on the
        // opposite side change, so a knot beside a sharp bend takes the slope of its calmer side.
        // Example: chord slopes 0, 0, 1, 2 around a knot give weight |2 - 1| = 1 to the left slope
        // 0 and weight |0 - 0| = 0 to the right slope 1, so FB = 0.
        for (I = 2; I <= FIntCount + 2; I++)
        {
            
            // Both weights are zero when the slopes on each side are equal, which would make the
            // weighted mean 0/0; this branch avoids that division.
            if (FSl[I - 2] == FSl[I - 1] && FSl[I] == FSl[I + 1])
            {
                
                FB[I] = CheckFinite(0.5 * (FSl[I + 1] + FSl[I]));
            }
            else {
                
                RightWeight = System.Math.Abs(CheckFinite(FSl[I + 1] - FSl[I]));
                LeftWeight = System.Math.Abs(CheckFinite(FSl[I - 1] - FSl[I - 2]));
                FB[I] = CheckFinite((RightWeight * FSl[I - 1] + LeftWeight * FSl[I]) / (RightWeight + LeftWeight));
            }
        }
        
        // Moves knots, values and knot slopes back by two so the first real point is index 0
        // again. FSl keeps its shifted numbering, hence FSl[I + 2] below.
        for (I = 0; I <= FIntCount; I++)
        {
            
            FX[I] = FX[I + 2];
            FA[I] = FA[I + 2];
            FB[I] = FB[I + 2];
        }
        
        // Uses the chord slope m = FSl[I + 2], width H and knot slopes b0 = FB[I], b1 = FB[I + 1]:
        // c = (3m - 2b0 - b1)/H and d = (b0 + b1 - 2m)/H², so the cubic matches both end values
        // and slopes. Example: H = 1, m = 1, b0 = 0, b1 = 3 gives c = 0 and d = 1, which reaches
        // y0 + 1 with slope 3 at the right knot.
        for (I = 0; I <= FIntCount + 2; I++)
        {
            
            H = CheckFinite(FX[I + 1] - FX[I]);
            FC[I] = CheckFinite((3d * FSl[I + 2] - 2d * FB[I] - FB[I + 1]) / H);
            FD[I] = CheckFinite((FB[I] + FB[I + 1] - 2d * FSl[I + 2]) / (H * H));
        }
    }
    
    /// <summary>
    /// Builds a not-a-knot cubic spline through the kept points. The y values are saved in XHK and
    /// the widths h_i in NHK. It sets up the tridiagonal system h_i·c_i + 2(h_i + h_(i+1))·c_(i+1)
    /// + h_(i+1)·c_(i+2) = 3·(difference of consecutive chord slopes), where c is half the second
    /// derivative. FB, FD and FC hold the sub-, main- and super-diagonals, and FA holds the right
    /// side.
    /// </summary>
    internal void NormalSplineCoeffs()
    { 
        // Calculates the coefficients of a normal spline based on given nested intervals
        
        double[] NHK = default, XHK = default;
        int I;
        
        // Trims the coefficient arrays to one slot per kept point, dropping any longer tail left
        // by Calculate.
        Array.Resize(ref FX, FIntCount);
        Array.Resize(ref FA, FIntCount);
        Array.Resize(ref FB, FIntCount);
        Array.Resize(ref FC, FIntCount);
        Array.Resize(ref FD, FIntCount);
        
        Array.Resize(ref NHK, FIntCount);
        Array.Resize(ref XHK, FIntCount);
        
        // The y values are saved because FA is reused for the right side and for the solution
        // before being restored at the end.
        for (I = 0; I <= FIntCount - 1; I++)
            XHK[I] = FA[I];
        
        for (I = 0; I <= FIntCount - 2; I++)
            NHK[I] = CheckFinite(FX[I + 1] - FX[I]);
        
        for (I = 0; I <= FIntCount - 3; I++)
        {
            
            FA[I] = CheckFinite(3d * ((XHK[I + 2] - XHK[I + 1]) / NHK[I + 1] - (XHK[I + 1] - XHK[I]) / NHK[I]));
            FB[I] = NHK[I];
            FC[I] = NHK[I + 1];
            FD[I] = CheckFinite(2d * (NHK[I] + NHK[I + 1]));
        }
        
        // With three points the not-a-knot condition forces c0 = c1 = c2, so the single row
        // becomes 3(h0 + h1)·c = rhs. Dividing FA by 3 and halving FD makes FA[0] / FD[0] equal
        // rhs / (3(h0 + h1)). Example: points (0,0), (1,1), (2,4) give rhs = 6, FA[0] = 2, FD[0] =
        // 2 and c = 1, the parabola y = x².
        if (FIntCount == 3)
        {
            
            FA[0] = CheckFinite(FA[0] / 3d);
            // considering the boundary points shifted by the distance h[0] / 3
            FD[0] = CheckFinite(FD[0] * 0.5);
        }
        else {
            
            // For four or more points, the first and last rows are rescaled and their entries
            // corrected for the not-a-knot ends. This leaves FIntCount - 2 unknowns c_1..c_(n-2).
            FA[0] = CheckFinite(FA[0] * NHK[1] / (NHK[0] + NHK[1]));
            FA[FIntCount - 3] = CheckFinite(FA[FIntCount - 3] * NHK[FIntCount - 3] / (NHK[FIntCount - 2] + NHK[FIntCount - 3]));
            // considering the specific character of "not a knot"
            FD[0] = CheckFinite(FD[0] - NHK[0]);
            FD[FIntCount - 3] = CheckFinite(FD[FIntCount - 3] - NHK[FIntCount - 2]);
            FC[0] = CheckFinite(FC[0] - NHK[0]);
            FB[FIntCount - 3] = CheckFinite(FB[FIntCount - 3] - NHK[FIntCount - 2]);
        }
        
        // With three points the one unknown is solved directly. Otherwise the solver is given
        // FIntCount - 2 rows, and the code reads its solution from FA and places it at
        // FC[1..FIntCount-2].
        if (FIntCount == 3)
            FC[1] = CheckFinite(FA[0] / FD[0]);
        else {
            
            // Solve the equation system
            RtMath.Units.RtMath.SolveTridiagonalEquationSystem(FIntCount - 2, ref FB, ref FD, ref FC, ref FA);
            // C[1..length(C) - 2] will be used in the evaluation section
            for (I = 0; I <= FIntCount - 3; I++)
                FC[I + 1] = FA[I];
        }
        if (FIntCount == 3)
        {
            
            FC[2] = FC[1];
            // specific character of "not a knot"
            FC[0] = FC[1];
        }
        else {
            
            // End values come from the not-a-knot rule that d is equal in the first two intervals
            // and in the last two: (c1 - c0)/h0 = (c2 - c1)/h1 is rearranged for c0, and the same
            // is done for c_(n-1).
            FC[0] = CheckFinite(FC[1] + NHK[0] * (FC[1] - FC[2]) / NHK[1]);
            FC[FIntCount - 1] = CheckFinite(FC[FIntCount - 2] + NHK[FIntCount - 2] * (FC[FIntCount - 2] - FC[FIntCount - 3]) / NHK[FIntCount - 3]);
        }
        
        // Spline coefficients from neighbouring c values: b_i = chord slope - h_i(c_(i+1) +
        // 2c_i)/3 and d_i = (c_(i+1) - c_i)/(3h_i). In the parabola example, b0 = 1 - (1 + 2)/3 =
        // 0 and d0 = 0.
        for (I = 0; I <= FIntCount - 2; I++)
        {
            
            FB[I] = CheckFinite((XHK[I + 1] - XHK[I]) / NHK[I] - NHK[I] * (FC[I + 1] + 2d * FC[I]) / 3d);
            FD[I] = CheckFinite((FC[I + 1] - FC[I]) / (3d * NHK[I]));
        }
        // FindIndex returns FIntCount - 1 at or past the last point, where the last cubic goes on.
        FB[FIntCount - 1] = DSlopeAtK(FIntCount - 2, NHK[FIntCount - 2]);
        // With FC[FIntCount - 1] taken from the not-a-knot end rule, these values match the value,
        // slope, curvature and d of the last interval at its right end.
        FD[FIntCount - 1] = FD[FIntCount - 2];
        
        // FA gets back the y values, which are the constant terms at each knot.
        for (I = 0; I <= FIntCount - 1; I++)
            FA[I] = XHK[I];
        
    }
    
    /// <summary>
    /// Builds a weighted spline with zero second derivative at both ends that does not pass exactly
    /// through the points. It solves a symmetric five-band system for the interior moments, and
    /// moves each ordinate FA away from its data value by an amount scaled by 6 / weight. It then
    /// derives the per-interval cubic with the same b and d formulas as NormalSplineCoeffs.
    /// </summary>
    internal void ApproximativeSplineCoeffs()
    { 
        // Calculates the coefficients of an approximative spline
        double S, T;
        double[] DX = default;
        double[] U = default;
        int I;
        double[][] FiDat = default;
        
        // The following additional point is to be calculated, because there will be the evaluation
        // of splines in between the points X[1] and X[FIntCount].
        Array.Resize(ref FX, FIntCount + 1);
        // Gives each array one extra slot for the duplicated end point added at the end of this
        // method.
        Array.Resize(ref FA, FIntCount + 1);
        Array.Resize(ref FW, FIntCount + 1);
        Array.Resize(ref FB, FIntCount + 1);
        Array.Resize(ref FC, FIntCount + 1);
        Array.Resize(ref FD, FIntCount + 1);
        
        // FiDat holds one band-matrix row per unknown; columns 0..4 run from the second
        // sub-diagonal through the main diagonal (column 2) to the second super-diagonal.
        Array.Resize(ref DX, FIntCount);
        Array.Resize(ref U, FIntCount);
        Array.Resize(ref FiDat, FIntCount);
        for (I = 0; I <= FIntCount - 1; I++)
            Array.Resize(ref FiDat[I], 5);
        
        // For each interval: width DX, its reciprocal U, U² kept temporarily in FC for the main
        // diagonal, and the weight term 6 / FW in FB.
        for (I = 0; I <= FIntCount - 2; I++)
        {
            
            // differences of the X-data
            DX[I] = CheckFinite(FX[I + 1] - FX[I]);
            U[I] = CheckFinite(1d / DX[I]);
            FC[I] = CheckFinite(U[I] * U[I]);
            // observe the weights
            FB[I] = CheckFinite(6d / FW[I]);
        }
        
        // the weight of the extra point is equal the weight of its nearest neighbor because of the 
        // compatibility with the normal spline, i.e. weight[intcount+1] = weight[intcount]
        FB[FIntCount - 1] = CheckFinite(6d / FW[FIntCount - 1]);
        
        // Sum of the reciprocal widths on both sides of interior point I.
        for (I = 1; I <= FIntCount - 2; I++)
        {
            
            // reciprocal sum of the segments including the ith point
            FD[I] = CheckFinite(U[I - 1] + U[I]);
        }
        
        // The matrix is symmetric, so each outer-band entry is also stored as the mirrored entry
        // two rows up.
        for (I = 2; I <= FIntCount - 3; I++)
        {
            
            // the influence of the 6 / weight item in the lower and upper secondary diagonal
            FiDat[I][0] = CheckFinite(FB[I] * U[I - 1] * U[I]);
            
            FiDat[I - 2][4] = FiDat[I][0];
        }
        
        // Same mirroring one row up for the inner off-diagonal.
        for (I = 1; I <= FIntCount - 3; I++)
        {
            
            // influence of the relative differences in the secondary diagonals
            FiDat[I][1] = CheckFinite(DX[I] - FB[I] * U[I] * FD[I] - FB[I + 1] * U[I] * FD[I + 1]);
            
            FiDat[I - 1][3] = FiDat[I][1];
        }
        
        // main diagonal
        for (I = 0; I <= FIntCount - 3; I++)
            FiDat[I][2] = CheckFinite(2d * (DX[I] + DX[I + 1]) + FB[I] * FC[I] + FB[I + 1] * (FD[I + 1] * FD[I + 1]) + FB[I + 2] * FC[I + 1]);
        
        // The main diagonal must already be filled here, because the loop below overwrites FC,
        // which so far held U², with the right side 3·(difference of consecutive chord slopes).
        // For example, chord slopes 1 and then 3 give 6.
        S = CheckFinite((FA[1] - FA[0]) * U[0]);
        
        for (I = 0; I <= FIntCount - 3; I++)
        {
            
            T = CheckFinite((FA[I + 2] - FA[I + 1]) * U[I + 1]);
            // right side vector
            FC[I] = CheckFinite((T - S) * 3d);
            S = T;
        }
        
        // Solves for the FIntCount - 2 interior moments, which the code then reads from FC. The
        // shift that follows moves them to FC[1..FIntCount-2], so that FC[i] belongs to point i.
        RtMath.Units.RtMath.SolveBandMatrix(FIntCount - 2, 2, 2, ref FiDat, ref FC);
        // Shift unknowns
        for (I = FIntCount - 2; I >= 1; I--)
            FC[I] = FC[I - 1];
        
        // There are two zero moments at the boundary points
        FC[0] = 0d;
        FC[FIntCount - 1] = 0d;
        
        // Fitted ordinates: each value moves away from its data value by FB / 3 = 2 / weight times
        // the local jump of the moments, so a large weight keeps that point close to its data.
        FA[0] = CheckFinite(FA[0] + FB[0] / 3d * U[0] * (FC[0] - FC[1]));
        
        for (I = 1; I <= FIntCount - 2; I++)
        {
            
            FA[I] = CheckFinite(FA[I] - FB[I] / 3d * (FC[I - 1] * U[I - 1] - FD[I] * FC[I] + FC[I + 1] * U[I]));
        }
        
        FA[FIntCount - 1] = CheckFinite(FA[FIntCount - 1] - FB[FIntCount - 1] / 3d * (U[FIntCount - 2] * (FC[FIntCount - 2] - FC[FIntCount - 1])));
        
        // Same b and d formulas as in NormalSplineCoeffs, now applied to the fitted FA. FB stops
        // holding 6 / weight in this loop, so the ordinate updates above must come first.
        for (I = 0; I <= FIntCount - 2; I++)
        {
            
            // calculate the Hermite coefficients
            FB[I] = CheckFinite(U[I] * (FA[I + 1] - FA[I]) - DX[I] / 3d * (FC[I + 1] + 2d * FC[I]));
            FD[I] = CheckFinite(U[I] / 3d * (FC[I + 1] - FC[I]));
        }
        
        // Add the extra point and the zero moments. This makes calculations compatible with
        // normal splines even in the extrapolation domain
        FX[FIntCount] = FX[FIntCount - 1];
        FA[FIntCount] = FA[FIntCount - 1];
        // FindIndex returns FIntCount - 1 for any X at or past the last point, so this index has
        // to carry usable coefficients; its slope is copied from the preceding interval while FC
        // keeps the zero end moment and FD has no cubic term.
        FB[FIntCount - 1] = FB[FIntCount - 2];
        // With FC and FD both zero at this index, the curve past the last point is a straight
        // line.
        FD[FIntCount - 1] = 0d;
        FB[FIntCount] = FB[FIntCount - 1];
        FC[FIntCount] = FC[FIntCount - 1];
        FD[FIntCount] = FD[FIntCount - 1];
    }
    
    /// <summary>
    /// Finds stationary points of each interval's cubic by solving b + 2c·t + 3d·t² = 0, which
    /// gives t = (-c ± √(c² - 3db)) / (3d). Roots inside [FX[I], FX[I+1]) are kept, classified by
    /// the sign of the curvature, and stored with their interpolated value.
    /// </summary>
    internal void FindExtrema()
    { 
        // Calculates FMinima and FMaxima
        int MinCount;
        int MaxCount;
        int I;
        double D, RD, Q, DT, DU, DV;
        
        // Works only on current coefficients; while FRecalculate is set, the caches stay as they
        // are and FSearchExtrema stays set.
        if (!FRecalculate)
        {
            
            // Each list gets a capacity of FIntCount / 2 and is trimmed to the found count
            // afterwards.
            Array.Resize(ref FMinima, FIntCount / 2);
            Array.Resize(ref FMaxima, FIntCount / 2);
            MinCount = 0;
            MaxCount = 0;
            
            for (I = 0; I <= FIntCount - 2; I++)
            {
                
                try {
                    
                    Q = CheckFinite(FC[I] * FC[I] - 3d * FD[I] * FB[I]);
                    D = CheckFinite(3d * FD[I]);
                    
                    // Intervals with d = 0 and those with no real root (Q < 0) are skipped.
                    // Example: b = -3, c = 0, d = 1 on [0, 2) gives Q = 9 and roots t = 1 and t =
                    // -1. Only x = 1 lies inside, with curvature 6, so it is a minimum of value a
                    // - 2.
                    if (Q >= 0f && D != 0f)
                    {
                        
                        RD = System.Math.Sqrt(Q);
                        DT = CheckFinite((-FC[I] + RD) / D);
                        DU = CheckFinite((-FC[I] - RD) / D);
                        DV = CheckFinite(FX[I] + DT);
                        // D is reused for the second root's x position.
                        D = CheckFinite(FX[I] + DU);
                        
                        // The half-open range keeps a root that falls exactly on a shared knot
                        // from being reported by both neighbouring intervals.
                        if (DV >= FX[I] && DV < FX[I + 1])
                        {
                            
                            // Zero curvature counts as a minimum.
                            if (Curvature(DV) >= 0f)
                            {
                                
                                FMinima[MinCount].X = DV;
                                FMinima[MinCount].Y = Interpolate(DV);
                                MinCount = MinCount + 1;
                            }
                            else {
                                
                                FMaxima[MaxCount].X = DV;
                                FMaxima[MaxCount].Y = Interpolate(DV);
                                MaxCount = MaxCount + 1;
                            }
                        }
                        
                        if (D >= FX[I] && D < FX[I + 1])
                        {
                            
                            if (Curvature(D) >= 0f)
                            {
                                
                                FMinima[MinCount].X = D;
                                FMinima[MinCount].Y = Interpolate(D);
                                MinCount = MinCount + 1;
                            }
                            else {
                                
                                FMaxima[MaxCount].X = D;
                                FMaxima[MaxCount].Y = Interpolate(D);
                                MaxCount = MaxCount + 1;
                            }
                        }
                    }
                }
                catch (System.Exception) {
                    // Intervals that cannot be evaluated are skipped
                }
            }
            
            Array.Resize(ref FMinima, MinCount);
            Array.Resize(ref FMaxima, MaxCount);
            // The flag is cleared only after a full pass, so the lists stay cached until the next
            // Calculate.
            FSearchExtrema = false;
        }
    }
    
    /// <summary>
    /// Extrema of the slope lie where the curvature 2c + 6d·t vanishes, at t = -c / (3d) from the
    /// interval start. Each interval's candidate is compared with the slope FB at its left knot to
    /// tell a maximum from a minimum.
    /// </summary>
    internal void FindDifferentialExtrema()
    { 
        // Calculates FDiffMinima and FDiffMaxima
        int I;
        int MinCount;
        int MaxCount;
        double X, Y;
        
        if (!FRecalculate)
        {
            
            Array.Resize(ref FDiffMinima, FIntCount / 2);
            Array.Resize(ref FDiffMaxima, FIntCount / 2);
            MaxCount = 0;
            MinCount = 0;
            // We search for the local extrema of the secant's slope
            
            for (I = 1; I <= FIntCount - 1; I++)
            {
                
                try {
                    
                    // When d = 0 the curvature is constant, so there is no isolated slope extremum
                    // in the interval.
                    if (FD[I - 1] != 0f)
                    {
                        
                        X = CheckFinite(FX[I - 1] - FC[I - 1] / (3d * FD[I - 1]));
                        
                        if (X < FX[I] && X >= FX[I - 1])
                        {
                            
                            Y = Slope(X);
                            
                            // Example: b = 1, c = -3, d = 1 on [0, 4) gives t = 1 and slope 1 - 6
                            // + 3 = -2, which is below 1, so a minimum. Equal values also go to
                            // the minima.
                            if (Y > FB[I - 1])
                            {
                                
                                FDiffMaxima[MaxCount].X = X;
                                FDiffMaxima[MaxCount].Y = Y;
                                MaxCount = MaxCount + 1;
                            }
                            else {
                                
                                FDiffMinima[MinCount].X = X;
                                FDiffMinima[MinCount].Y = Y;
                                MinCount = MinCount + 1;
                            }
                        }
                    }
                }
                catch (System.Exception) {
                    // Intervals that cannot be evaluated are skipped
                }
            }
            
            Array.Resize(ref FDiffMinima, MinCount);
            Array.Resize(ref FDiffMaxima, MaxCount);
            FSearchDiffExtrema = false;
        }
    }
    
    /// <summary>
    /// The derivative of the integral is the interpolated function, so the integral's extrema sit
    /// where the function is zero. A knot whose value FA[I] is exactly zero is taken directly;
    /// otherwise a sign change between consecutive knot values marks an interval to search.
    /// </summary>
    internal void FindIntegralExtrema()
    { 
        // Calculates FIntMinima and FIntMaxima
        TIntegralExtremaState State = default;
        int I;
        double DX, DX1, DX2, VW1, VW2;
        
        if (!FRecalculate)
        {
            
            Array.Resize(ref FIntMinima, FIntCount / 2);
            Array.Resize(ref FIntMaxima, FIntCount / 2);
            State.MaxCount = 0;
            State.MinCount = 0;
            
            // The FA.Length test keeps FA[I + 1] inside the array for methods whose FA has no slot
            // beyond the last point.
            for (I = 0; I <= FIntCount - 1; I++)
            {
                
                // The integral is a polynomial, so we need to differentiate this polynomial and search the
                // differentiated polynomial for zeros
                if (FA[I] == 0f)
                {
                    // At a zero knot dX = 0, so AddIntegralExtremum classifies it by the knot
                    // slope FB[I].
                    State.dX = 0d;
                    AddIntegralExtremum(ref State, this, I, FX[I]);
                }
                else if (I + 1 < FA.Length && (FA[I] < 0f && FA[I + 1] > 0f || FA[I] > 0f && FA[I + 1] < 0f))
                {
                    DX = CheckFinite(System.Math.Abs(CheckFinite(FA[I + 1] - FA[I])) / 3d);
                    DX1 = DX;
                    DX2 = CheckFinite(2d * DX1);
                    
                    do {
                        
                        // increase resolution
                        VW1 = DYAtK(I, DX1);
                        VW2 = DYAtK(I, DX2);
                        if (System.Math.Abs(VW1) < System.Math.Abs(VW2))
                            State.dX = VW1;
                        else
                            State.dX = VW2;
                        
                        // Each pass halves DX; the loop stops once DX, or the magnitude of VW1 or
                        // VW2, is at most MinDouble.
                        DX = CheckFinite(DX / 2d);
                        VW1 = CheckFinite(State.dX - DX);
                        VW2 = CheckFinite(State.dX + DX);
                    } while (!(DX <= Borland.Vcl.Units.Math.MinDouble) && (!(System.Math.Abs(VW1) <= Borland.Vcl.Units.Math.MinDouble) && !(System.Math.Abs(VW2) <= Borland.Vcl.Units.Math.MinDouble)));
                    
                    AddIntegralExtremum(ref State, this, I, CheckFinite(FX[I] + State.dX));
                }
            }
            
            Array.Resize(ref FIntMinima, State.MinCount);
            Array.Resize(ref FIntMaxima, State.MaxCount);
            FSearchIntExtrema = false;
        }
    }
    
    // Constructor
    public TRtInterpolationCalculation()
    {
        // All caches start stale, so the first evaluation or extrema read triggers Calculate. An
        // elasticity factor of 1 leaves the weights unchanged.
        FRecalculate = true;
        FSearchExtrema = true;
        FSearchDiffExtrema = true;
        FSearchIntExtrema = true;
        FElasticityFactor = 1d;
    }
    
    /// <summary>
    /// Recalculates stale coefficients, then evaluates the cubic of the interval that FindIndex
    /// picks. Any exception during evaluation, such as a non-finite result, yields 0; errors from
    /// Calculate itself still propagate.
    /// </summary>
    public double Interpolate([In] double X)
    { 
        // Interpolates
        double InterpolateResult = default;
        double DX;
        
        if (FRecalculate) 
        {
            Calculate();
        }
        
        int I = FindIndex(X);
        try {
            
            // Secure catching of errors
            DX = CheckFinite(X - FX[I]);
            InterpolateResult = DYAtK(I, DX);
        }
        catch (System.Exception) {
            InterpolateResult = 0d;
        }
        return InterpolateResult;
    }
    
    /// <summary>
    /// Unlike Interpolate, Slope does not catch exceptions, so a non-finite derivative surfaces as
    /// OverflowException.
    /// </summary>
    public double Slope([In] double X)
    { 
        // Returns the slope
        double SlopeResult = default;
        double DX;
        
        if (FRecalculate) 
        {
            Calculate();
        }
        
        int I = FindIndex(X);
        DX = CheckFinite(X - FX[I]);
        SlopeResult = DSlopeAtK(I, DX);
        return SlopeResult;
    }
    
    /// <summary>
    /// Second derivative 2c + 6d·dX of the interval's cubic; like Slope, it lets OverflowException
    /// through.
    /// </summary>
    public double Curvature([In] double X)
    { 
        // Returns the curvature
        double CurvatureResult = default;
        double DX;
        
        if (FRecalculate) 
        {
            Calculate();
        }
        
        int I = FindIndex(X);
        DX = CheckFinite(X - FX[I]);
        CurvatureResult = CheckFinite(2d * FC[I] + DX * 6d * FD[I]);
        return CurvatureResult;
    }
    
    /// <summary>
    /// Returns the integral of the curve from FX[0] to X, summing whole intervals plus the partial
    /// one that contains X. FLastIntSum caches the sum of whole intervals up to knot FLastIntK, so
    /// calls with non-decreasing X add only the intervals passed since the previous call.
    /// </summary>
    public double Integral([In] double X)
    { 
        // Returns the value of the integral
        double IntegralResult = default;
        int I;
        int Start;
        
        if (FRecalculate) 
        {
            Calculate();
        }
        
        // Moving left of the cached knot restarts from 0. Example with FX = {0, 1, 2}: X = 1.5
        // restarts, advances FLastIntK to 1, adds interval 0 in full and 0.5 of interval 1. A
        // following X = 1.8 starts at 1 and adds only the partial piece.
        if (X < FLastIntKX)
        {
            Start = 0;
            FLastIntSum = 0d;
            FLastIntK = 0;
        }
        else {
            Start = FLastIntK;
        }
        
        // Advances to the last knot at or left of X, stopping at FIntCount - 1, so an X beyond the
        // end integrates along the extrapolated last cubic.
        while (FLastIntK + 1 < FX.Length && FLastIntK + 1 < FIntCount && FX[FLastIntK + 1] <= X)
            FLastIntK = FLastIntK + 1;
        
        FLastIntKX = FX[FLastIntK];
        
        for (I = Start; I <= FLastIntK - 1; I++)
        {
            
            FLastIntSum = CheckFinite(FLastIntSum + IntegralAtK(this, CheckFinite(FX[I + 1] - FX[I]), I));
        }
        
        // An X left of FX[0] gives a negative dX, which yields the integral from FX[0] back to X.
        IntegralResult = CheckFinite(FLastIntSum + IntegralAtK(this, CheckFinite(X - FX[FLastIntK]), FLastIntK));
        return IntegralResult;
    }
    
    /// <summary>
    /// Rebuilds the model from the base-class data and dispatches to the coefficient routine for
    /// the current method. It throws ArithmeticException when X or Y data is missing or when too
    /// few points remain after filtering and merging.
    /// </summary>
    public override void Calculate()
    { 
        // Calculates the interpolation
        double[] NHK = default, XHK = default, WGK = default;
        int I;
        int MaxIT;
        double S, tS;
        
        if (XData == null)
            throw new System.ArithmeticException(LoadLocalizedString("RtLocalize:sNoCalculationX"));
        if (YData == null)
            throw new System.ArithmeticException(LoadLocalizedString("RtLocalize:sNoCalculationY"));
        // Clear former search results
        FMinima = new TRtDoublePoint[0];
        FMaxima = new TRtDoublePoint[0];
        FDiffMinima = new TRtDoublePoint[0];
        FDiffMaxima = new TRtDoublePoint[0];
        FIntMinima = new TRtDoublePoint[0];
        FIntMaxima = new TRtDoublePoint[0];
        // Last integration point will be searched for by Integral()
        FLastIntK = 0;
        // MaxDouble makes the next Integral call see X below FLastIntKX and restart from interval
        // 0.
        FLastIntKX = Borland.Vcl.Units.Math.MaxDouble;
        // Copy data
        FIntCount = 0;
        // Only indices present in every supplied series are read; Weight is counted only when it
        // is set.
        MaxIT = Borland.Vcl.Units.Math.Min(XData.Count, YData.Count);
        if (Weight != null)
            MaxIT = Borland.Vcl.Units.Math.Min(MaxIT, Weight.Count);
        Array.Resize(ref FX, MaxIT);
        Array.Resize(ref FA, MaxIT);
        
        Array.Resize(ref XHK, MaxIT);
        Array.Resize(ref NHK, MaxIT);
        // The two copy loops differ only in that the approximative spline also keeps scaled
        // weights. Example: weight 2 with elasticity factor 0.5 stores 1.
        if (FInterpolationMethod == TRtInterpolationMethod.ApproximativeSpline)
        {
            
            Array.Resize(ref FW, MaxIT);
            Array.Resize(ref WGK, MaxIT);
            
            for (I = 0; I <= MaxIT - 1; I++)
            {
                
                // Points that IsValid rejects, or whose weight is not positive, are dropped, so
                // FIntCount can end below MaxIT.
                if (IsValid(I) && Wi(I) > 0f)
                {
                    
                    XHK[FIntCount] = Xi(I);
                    NHK[FIntCount] = Yi(I);
                    // We use the weights as reciprocal errors
                    WGK[FIntCount] = CheckFinite(Wi(I) * FElasticityFactor);
                    FIntCount = FIntCount + 1;
                }
            }
        }
        else {
            
            for (I = 0; I <= MaxIT - 1; I++)
            {
                
                if (IsValid(I) && Wi(I) > 0f)
                {
                    
                    XHK[FIntCount] = Xi(I);
                    NHK[FIntCount] = Yi(I);
                    FIntCount = FIntCount + 1;
                }
            }
        }
        // When the x data is not flagged as ascending, the points are sorted and duplicates are
        // merged; otherwise the arrays are taken as they are, duplicates included.
        if (!XData.OnlyAscending)
        {
            
            // Are the arrays reverse (descending)?
            if (XHK[0] > XHK[FIntCount - 1])
            {
                
                // Reversing a descending series hands the sort an already ascending order. The
                // weights are swapped the same way so they stay paired with their points.
                for (I = 0; I <= (FIntCount - 1) / 2; I++)
                {
                    
                    S = XHK[I];
                    tS = NHK[I];
                    XHK[I] = XHK[FIntCount - I - 1];
                    NHK[I] = NHK[FIntCount - I - 1];
                    XHK[FIntCount - I - 1] = S;
                    NHK[FIntCount - I - 1] = tS;
                }
                
                if (FInterpolationMethod == TRtInterpolationMethod.ApproximativeSpline)
                {
                    
                    for (I = 0; I <= (FIntCount - 1) / 2; I++)
                    {
                        
                        S = WGK[I];
                        WGK[I] = WGK[FIntCount - I - 1];
                        WGK[FIntCount - I - 1] = S;
                    }
                }
            }
            // Sorts by x while carrying y along, and the weights when present.
            if ((WGK?.Length ?? 0) > 0)
                RtMath.Units.RtMath.QuickSortYWtoX(0, FIntCount - 1, ref XHK, ref NHK, ref WGK);
            else
                RtMath.Units.RtMath.QuickSortYtoX(0, FIntCount - 1, ref XHK, ref NHK);
            // MaxIT now counts the distinct x values written to FX and FA.
            MaxIT = 1;
            FX[0] = XHK[0];
            FA[0] = NHK[0];
            if ((WGK?.Length ?? 0) > 0)
                FW[0] = WGK[0];
            
            for (I = 1; I <= FIntCount - 1; I++)
            {
                
                // Equal x values are merged into one point using a running mean. Example: y values
                // 2, 4, 6 at the same x give (2 + 4)/2 = 3 and then (3 + 6)/2 = 4.5, not the plain
                // mean 4.
                if (XHK[I - 1] == XHK[I])
                {
                    
                    NHK[I] = CheckFinite((NHK[I - 1] + NHK[I]) / 2d);
                    FA[MaxIT - 1] = NHK[I];
                    if ((WGK?.Length ?? 0) > 0)
                        FW[MaxIT - 1] = CheckFinite((WGK[I - 1] + WGK[I]) / 2d);
                }
                else {
                    
                    FX[MaxIT] = XHK[I];
                    FA[MaxIT] = NHK[I];
                    if ((WGK?.Length ?? 0) > 0)
                        FW[MaxIT] = WGK[I];
                    MaxIT = MaxIT + 1;
                }
            }
            FIntCount = MaxIT;
        }
        else {
            // Data is already ascending
            FX = XHK;
            // The arrays are shared, not copied. FX and FA may be longer than FIntCount, and FW is
            // null unless the approximative branch built WGK.
            FA = NHK;
            FW = WGK;
        }
        // test number of valid points
        if (FInterpolationMethod == TRtInterpolationMethod.ApproximativeSpline)
        {
            // In an approximative spline two boundary points are additionally used,
            // i.e. data in the order 1..FIntCount is needed.  
            
            if (FIntCount < 6)
                throw new System.ArithmeticException(LoadLocalizedString("RtLocalize:sNotEnoughData"));
        }
        else {
            // In a normal spline 2 boundary points are used
            // i.e. data in the order 0..FIntCount+1 are needed.
            
            if (FIntCount < 3)
                throw new System.ArithmeticException(LoadLocalizedString("RtLocalize:sNotEnoughData"));
        }
        // Smoothing runs only for the other methods and before their coefficients are computed.
        // The arrays are trimmed to FIntCount so the smoothing routines receive exactly the kept
        // points.
        if (FInterpolationMethod != TRtInterpolationMethod.ApproximativeSpline && FDoSmoothing)
        {
            
            // No smoothing possible for approximative spline
            
            Array.Resize(ref FX, FIntCount);
            Array.Resize(ref FA, FIntCount);
            
            if (FLogSmoothing)
                RtMath.Units.RtMath.SmoothLog10(FSmoothM, ref FX, ref FA);
            else
                RtMath.Units.RtMath.Smooth(FSmoothM, ref FX, ref FA);
        }
        // A method value without a case here leaves the coefficient arrays as they are.
        switch (FInterpolationMethod)
        {
            case TRtInterpolationMethod.Akima: 
                AkimaCoeffs();
                break;
            case TRtInterpolationMethod.CubicSpline: 
                NormalSplineCoeffs();
                break;
            case TRtInterpolationMethod.ApproximativeSpline: 
                ApproximativeSplineCoeffs();
                break;
        }
        // The coefficients are now current, and the extrema caches are flagged so they are
        // searched on the next read.
        FRecalculate = false;
        FSearchExtrema = true;
        FSearchDiffExtrema = true;
        FSearchIntExtrema = true;
    }
    
#endregion
    
// Properties
    [Browsable(false)]
    public TRtInterpolationMethod InterpolationMethod
    {
        get {
            TRtInterpolationMethod result = FInterpolationMethod;
            return result;
        }
        // The setter goes through SetInterpolationMethod, so a change marks the coefficients and
        // caches stale.
        set {
            SetInterpolationMethod(value);
        }
    }
    
    /// <summary>
    /// Browsable(false) keeps the property out of designer property grids.
    /// </summary>
    [Browsable(false)]
    public bool SmoothPoints
    {
        get {
            bool result = FDoSmoothing;
            return result;
        }
        // SetDoSmoothing may refuse true under the approximative spline, so reading back can still
        // give false.
        set {
            SetDoSmoothing(value);
        }
    }
    
    [Browsable(false)]
    public double SmoothingRange
    {
        get {
            double result = FSmoothM;
            return result;
        }
        set {
            SetSmoothM(value);
        }
    }
    
    [Browsable(false)]
    public double ElasticityFactor
    {
        get {
            double result = FElasticityFactor;
            return result;
        }
        // SetElasticityFactor stores 1e-300 in place of a non-positive value, so reading back can
        // differ from what was set.
        set {
            SetElasticityFactor(value);
        }
    }
    [Browsable(false)]
    public TRtDoublePoint[] Minima
    { 
        // Each read may run Calculate and FindExtrema and can therefore throw the same exceptions
        // they do.
        get {
            TRtDoublePoint[] result = GetMinima();
            return result;
        }
    }
    [Browsable(false)]
    public TRtDoublePoint[] Maxima
    { 
        get {
            TRtDoublePoint[] result = GetMaxima();
            return result;
        }
    }
    [Browsable(false)]
    public TRtDoublePoint[] DifferentialMinima
    { 
        get {
            TRtDoublePoint[] result = GetDiffMinima();
            return result;
        }
    }
    [Browsable(false)]
    public TRtDoublePoint[] DifferentialMaxima
    { 
        get {
            TRtDoublePoint[] result = GetDiffMaxima();
            return result;
        }
    }
    [Browsable(false)]
    public TRtDoublePoint[] IntegralMinima
    { 
        get {
            TRtDoublePoint[] result = GetIntMinima();
            return result;
        }
    }
    [Browsable(false)]
    public TRtDoublePoint[] IntegralMaxima
    { 
        get {
            TRtDoublePoint[] result = GetIntMaxima();
            return result;
        }
    }
    #region routines

    /// <summary>
    /// Holds the counters and current offset shared by FindIntegralExtrema and AddIntegralExtremum;
    /// it is passed by ref so the counts survive each call.
    /// </summary>
    private struct TIntegralExtremaState
    {
        public double dX;
        public int MaxCount;
        public int MinCount;
    }

    /// <summary>
    /// Turns NaN and infinities into OverflowException. The catch blocks in Interpolate, the
    /// extrema searches and ExtendAkimaBoundaries rely on this to skip or replace a failed value.
    /// </summary>
    private static double CheckFinite(double Value)
    {
        if (double.IsNaN(Value) || double.IsInfinity(Value))
            throw new System.OverflowException();
        return Value;
    }

    /// <summary>
    /// Passes the key, together with the RtLocalize unit type, to a runtime helper and returns its
    /// string; used for every dialog and exception message here.
    /// </summary>
    private static string LoadLocalizedString(string Key)
    {
        return Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof (RtLocalize.Units.RtLocalize), Key);
    }

    /// <summary>
    /// Adds two points before and two after the data, because the Akima weights need two chord
    /// slopes beyond each end. The extra x positions repeat the nearest spacings in reverse, and
    /// the extra y values continue the chord slopes linearly, m(-1) = 2m(0) - m(1). Example: x = 0,
    /// 1, 3 at the start give extra x = -2 and -3.
    /// </summary>
    private static void ExtendAkimaBoundaries([In] TRtInterpolationCalculation Self)
    {
        int i;
        
        // shift the data by two elements to make room for the auxiliary points
        for (i = Self.FIntCount + 1; i >= 2; i--)
        {
            
            // Copying downward from the top avoids overwriting values not yet moved; AkimaCoeffs
            // has already enlarged the arrays by four slots.
            Self.FX[i] = Self.FX[i - 2];
            Self.FA[i] = Self.FA[i - 2];
        }
        
        Self.FX[1] = CheckFinite(Self.FX[2] + Self.FX[3] - Self.FX[4]);
        Self.FX[0] = CheckFinite(Self.FX[1] + Self.FX[2] - Self.FX[3]);
        Self.FX[Self.FIntCount + 2] = CheckFinite(Self.FX[Self.FIntCount + 1] + Self.FX[Self.FIntCount] - Self.FX[Self.FIntCount - 1]);
        Self.FX[Self.FIntCount + 3] = CheckFinite(Self.FX[Self.FIntCount + 2] + Self.FX[Self.FIntCount + 1] - Self.FX[Self.FIntCount]);
        
        // Chord slopes of the real intervals at shifted indices 2..FIntCount; a failed division,
        // as with two equal x values, stores 1e9 instead.
        for (i = 2; i <= Self.FIntCount; i++)
        {
            
            try {
                
                Self.FSl[i] = CheckFinite((Self.FA[i + 1] - Self.FA[i]) / (Self.FX[i + 1] - Self.FX[i]));
            }
            catch (System.Exception) {
                Self.FSl[i] = 1e9;
            }
        }
        // calculating the additional slopes
        Self.FA[1] = CheckFinite((Self.FX[2] - Self.FX[1]) * (Self.FSl[3] - 2d * Self.FSl[2]) + Self.FA[2]);
        try {
            
            Self.FSl[1] = CheckFinite((Self.FA[2] - Self.FA[1]) / (Self.FX[2] - Self.FX[1]));
        }
        catch (System.Exception) {
            Self.FSl[1] = 1e9;
        }
        // The outermost start point continues the trend once more, m(-2) = 2m(-1) - m(0).
        Self.FA[0] = CheckFinite((Self.FX[1] - Self.FX[0]) * (Self.FSl[2] - 2d * Self.FSl[1]) + Self.FA[1]);
        try {
            
            Self.FSl[0] = CheckFinite((Self.FA[1] - Self.FA[0]) / (Self.FX[1] - Self.FX[0]));
        }
        catch (System.Exception) {
            Self.FSl[0] = 1e9;
        }
        
        // The end side mirrors the start, m(n) = 2m(n-1) - m(n-2), and then repeats that step for
        // the outermost point.
        Self.FA[Self.FIntCount + 2] = CheckFinite((2d * Self.FSl[Self.FIntCount] - Self.FSl[Self.FIntCount - 1]) * (Self.FX[Self.FIntCount + 2] - Self.FX[Self.FIntCount + 1]) + Self.FA[Self.FIntCount + 1]);
        try {
            
            Self.FSl[Self.FIntCount + 1] = CheckFinite((Self.FA[Self.FIntCount + 2] - Self.FA[Self.FIntCount + 1]) / (Self.FX[Self.FIntCount + 2] - Self.FX[Self.FIntCount + 1]));
        }
        catch (System.Exception) {
            Self.FSl[Self.FIntCount + 1] = 1e9;
        }
        Self.FA[Self.FIntCount + 3] = CheckFinite((2d * Self.FSl[Self.FIntCount + 1] - Self.FSl[Self.FIntCount]) * (Self.FX[Self.FIntCount + 3] - Self.FX[Self.FIntCount + 2]) + Self.FA[Self.FIntCount + 2]);
        try {
            
            Self.FSl[Self.FIntCount + 2] = CheckFinite((Self.FA[Self.FIntCount + 3] - Self.FA[Self.FIntCount + 2]) / (Self.FX[Self.FIntCount + 3] - Self.FX[Self.FIntCount + 2]));
        }
        catch (System.Exception) {
            Self.FSl[Self.FIntCount + 2] = 1e9;
        }
    }
    
    /// <summary>
    /// Antiderivative of the interval's cubic from its left knot to dX, a·dX + b·dX²/2 + c·dX³/3 +
    /// d·dX⁴/4, in Horner form. Example: a = 1, b = c = d = 0 and dX = 2 give 2.
    /// </summary>
    private static double IntegralAtK([In] TRtInterpolationCalculation Self, double dX, int AtK)
    { 
        double IntegralAtKResult = default;
        
        IntegralAtKResult = CheckFinite(dX * (Self.FA[AtK] + dX * (0.5 * Self.FB[AtK] + dX * (Self.FC[AtK] / 3d + Self.FD[AtK] * dX / 4d))));
        return IntegralAtKResult;
    }
    
    /// <summary>
    /// The function is the integral's derivative, so a negative slope at the zero means the
    /// function falls from positive to negative and the integral has a maximum; a zero or positive
    /// slope counts as a minimum. The value comes from Integral, which updates its running-sum
    /// cache.
    /// </summary>
    private static void AddIntegralExtremum(ref TIntegralExtremaState State, [In] TRtInterpolationCalculation Self, int Idx, double AtX)
    { 
        if (Self.DSlopeAtK(Idx, State.dX) < 0f)
        {
            
            Self.FIntMaxima[State.MaxCount].X = AtX;
            Self.FIntMaxima[State.MaxCount].Y = Self.Integral(AtX);
            State.MaxCount = State.MaxCount + 1;
        }
        else {
            
            Self.FIntMinima[State.MinCount].X = AtX;
            Self.FIntMinima[State.MinCount].Y = Self.Integral(AtX);
            State.MinCount = State.MinCount + 1;
        }
    }
    #endregion
}

#endregion

}
