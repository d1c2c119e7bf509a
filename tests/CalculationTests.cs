using System;
using System.Linq;
using RtFunctionSeries;
using RtLinearRegression;
using RtPolynomial;
using RtGeneralLinearLeastSquares;
using RtFitting;
using RtMovingAverage;
using RtInterpolation;
using RtInterpolationCalculations;
using RtDifferential;
using RtIntegral;
using RtFFT;
using Xunit;

// Jobs 8-16: fits and transforms on data with a known answer, each joined to a graph as a caller does.
public class CalculationTests
{
    static GraphTests.Chart Chart(Func<double, double> f, double from, double to, double step)
    {
        var c = new GraphTests.Chart();
        for (double x = from; x <= to + 1e-9; x += step) { c.XData.Add(x); c.YData.Add(f(x)); }
        return c;
    }

    static T Join<T>(GraphTests.Chart c, T s) where T : TRtFunctionSeries
    {
        s.XAxis = c.X; s.YAxis = c.Y; s.XData = c.XData; s.YData = c.YData;
        c.Graph.Calculate();
        c.Draw().Dispose();
        return s;
    }

    static string ErrorOf(TRtFunctionSeries s, GraphTests.Chart c)
    {
        string msg = null;
        s.OnCalculationError += (sender, e) => msg = e.Message;
        s.XAxis = c.X; s.YAxis = c.Y; s.XData = c.XData; s.YData = c.YData;
        c.Graph.Calculate();
        c.Draw().Dispose();
        return msg;
    }

    [Fact]
    public void LinearRegressionFindsSlopeAndOffset()
    {
        var c = Chart(x => 2 * x + 1, 0, 10, 1);
        var r = Join(c, new TRtLinearRegression(c.Form));
        Assert.Equal(2, r.Slope, 9);
        Assert.Equal(1, r.Offset, 9);
        Assert.Equal(21, r.GetY(10), 9);
        // With a fixed offset only the slope is fitted.
        var c2 = Chart(x => 3 * x + 5, 1, 5, 1);
        var f = new TRtLinearRegression(c2.Form) { FixedOffset = true, Offset = 5 };
        Join(c2, f);
        Assert.Equal(3, f.Slope, 9);
        Assert.Equal(5, f.Offset, 9);
        // On a log X axis an X of 0 is left out of the range.
        var c5 = Chart(x => x, 0, 100, 10);
        c5.X.Scaling = RtAxis.TRtAxisScaling.Log;
        Join(c5, new TRtLinearRegression(c5.Form));
        Assert.True(c5.X.Start > 0, c5.X.Start.ToString());
        // A flat line fits perfectly; two points leave no spread for the uncertainties.
        var c3 = Chart(x => 4, 0, 5, 1);
        var flat = Join(c3, new TRtLinearRegression(c3.Form));
        Assert.Equal(4, flat.Offset, 9);
        Assert.Equal(1, flat.Probability);
        var c4 = Chart(x => 2 * x + 1, 0, 1, 1);
        var two = Join(c4, new TRtLinearRegression(c4.Form));
        Assert.Equal(0, two.DeltaSlope);
        c.Form.Free(); c2.Form.Free(); c3.Form.Free(); c4.Form.Free(); c5.Form.Free();
    }

    [Fact]
    public void LinearRegressionWantsTwoPoints()
    {
        // Two points in the data, but the calculation range holds one of them.
        var c = Chart(x => x, 0, 1, 1);
        var r = new TRtLinearRegression(c.Form) { AutoStop = false, CalculationStop = 0.5 };
        Assert.Equal("RtLocalize:sNotEnoughData", ErrorOf(r, c));
        c.Form.Free();
        // With a fixed offset, a range that holds no point at all.
        var c2 = Chart(x => x, 0, 1, 1);
        var f = new TRtLinearRegression(c2.Form) { FixedOffset = true, Offset = 0, AutoStop = false, CalculationStop = -1 };
        Assert.Equal("RtLocalize:sNotEnoughData", ErrorOf(f, c2));
        c2.Form.Free();
        // Showing outliers keeps the calculation range.
        var c3 = Chart(x => x, 0, 1, 1);
        var o = new TRtLinearRegression(c3.Form) { OutliersVisible = true, AutoStop = false, CalculationStop = 0.5 };
        Assert.Equal("RtLocalize:sNotEnoughData", ErrorOf(o, c3));
        c3.Form.Free();
    }

    [Fact]
    public void PolynomialRecoversAParabola()
    {
        var c = Chart(x => 3 - 2 * x + 0.5 * x * x, -5, 5, 0.5);
        var p = Join(c, new TRtPolynomial(c.Form) { Order = 2 });
        Assert.Equal(3, p[0], 6);
        Assert.Equal(-2, p[1], 6);
        Assert.Equal(0.5, p[2], 6);
        Assert.Equal("RtLocalize:sIdxPoly", Assert.ThrowsAny<Exception>(() => p[3]).Message);
        c.Form.Free();
    }

    [Fact]
    public void GeneralLinearLeastSquaresUsesTheCallersBasis()
    {
        // y = 2 + 3 sin x on the basis 1, sin x.
        var c = Chart(x => 2 + 3 * Math.Sin(x), 0, 6, 0.25);
        var g = new TRtGeneralLinearLeastSquares(c.Form) { Order = 1 };
        g.BasisFunction += (s, a) => a.Index == 0 ? 1 : Math.Sin(a.X);
        Join(c, g);
        Assert.Equal(2, g[0], 6);
        Assert.Equal(3, g[1], 6);
        var c2 = Chart(x => x, 0, 5, 1);
        Assert.Equal("RtLocalize:sNoBasisFnDefined", ErrorOf(new TRtGeneralLinearLeastSquares(c2.Form), c2));
        // A handler taken off again is gone, though each += and -= makes a delegate of its own.
        TRtGeneralLinearFittingHandler basis = (s, a) => a.Index == 0 ? 1 : a.X;
        var c3 = Chart(x => x, 0, 5, 1);
        var gone = new TRtGeneralLinearLeastSquares(c3.Form) { Order = 1 };
        gone.BasisFunction += new TRtGeneralLinearFittingHandler(basis);
        gone.BasisFunction -= new TRtGeneralLinearFittingHandler(basis);
        Assert.Equal("RtLocalize:sNoBasisFnDefined", ErrorOf(gone, c3));
        // The handler is handed the series as sender, in the fit as in evaluation.
        var c4 = Chart(x => x, 0, 5, 1);
        var own = new TRtGeneralLinearLeastSquares(c4.Form) { Order = 1 };
        bool otherSender = false;
        own.BasisFunction += (s, a) => { otherSender |= s != own; return a.Index == 0 ? 1 : a.X; };
        Join(c4, own);
        Assert.False(otherSender);
        Assert.Equal(1, own[1], 6);
        c.Form.Free(); c2.Form.Free(); c3.Form.Free(); c4.Form.Free();
    }

    [Fact]
    public void GeneralLinearLeastSquaresCalculationOnItsOwn()
    {
        var form = new Borland.Vcl.TForm(null);
        RtVectors.TRtDoubleVector V(params double[] v) { var r = new RtVectors.TRtDoubleVector(form); r.AddRange(v); return r; }
        // Order 0 fits the weighted mean.
        var mean = new TRtGeneralLinearLeastSquaresCalculation { XData = V(0, 1, 2, 3), YData = V(1, 2, 4, 5) };
        mean.Calculate();
        Assert.Equal(3, mean.Coeffs[0], 9);
        // Through two points; the first, of weight 0, shares its X with one of them and is left out.
        var line = new TRtGeneralLinearLeastSquaresCalculation { Order = 1, XData = V(0, 0, 1), YData = V(7, 1, 3), Weight = V(0, 1, 1) };
        line.Calculate();
        Assert.Equal(1, line.Coeffs[0], 9);
        Assert.Equal(2, line.Coeffs[1], 9);
        form.Free();
    }

    [Fact]
    public void FittedLineRecoversParameters()
    {
        var c = Chart(x => 2 * x + 1, 0, 10, 1);
        var lin = Join(c, new TRtFittedLine(c.Form) { Expression = "A*X+B", Coefficients = new double[] { 1, 0 } });
        Assert.Equal(2, lin.Coefficients[0], 3);
        Assert.Equal(1, lin.Coefficients[1], 3);
        var c2 = Chart(x => 3 * Math.Pow(x, 1.5), 1, 6, 0.25);
        var pow = Join(c2, new TRtFittedLine(c2.Form) { Expression = "A*X^B", Coefficients = new double[] { 1, 1 } });
        Assert.Equal(3, pow.Coefficients[0], 3);
        Assert.Equal(1.5, pow.Coefficients[1], 3);
        // The caller's own function in place of an expression.
        var c3 = Chart(x => 4 * x * x, 0, 5, 0.5);
        var ev = new TRtFittedLine(c3.Form) { Order = 1, Coefficients = new double[] { 1 } };
        ev.FittingFunction += (s, a) => a.Coefficients[0] * a.X * a.X;
        Join(c3, ev);
        Assert.Equal(4, ev.Coefficients[0], 3);
        // An expression may hold spaces.
        var c4 = Chart(x => 5 / (1 + 0.5 * x) + 2, 0, 10, 0.5);
        var sp = Join(c4, new TRtFittedLine(c4.Form) { Expression = "A / (1 + B*X) + C", Coefficients = new double[] { 1, 1, 1 } });
        Assert.Equal(new[] { 5.0, 0.5, 2.0 }, sp.Coefficients.Select(k => Math.Round(k, 3)));
        // A point marked as an outlier takes no part in the fit nor in its statistics.
        var c5 = Chart(x => 2 * x + 1, 0, 10, 1);
        c5.YData[5] = 100;
        c5.YData.AddOutlier(5);
        var skip = Join(c5, new TRtFittedLine(c5.Form) { Expression = "A*X+B", Coefficients = new double[] { 1, 0 } });
        Assert.Equal(2, skip.Coefficients[0], 3);
        Assert.Equal(1, skip.Coefficients[1], 3);
        var ys = Enumerable.Range(0, 11).Where(i => i != 5).Select(i => 2.0 * i + 1).ToArray();
        Assert.Equal(ys.Sum(y => (y - ys.Average()) * (y - ys.Average())) / (ys.Length - 1), skip.VarianceY, 6);
        // The caller's function taken off again: an expression set afterwards is the one fitted.
        var c6 = Chart(x => 2 * x + 1, 0, 10, 1);
        var back = new TRtFittedLine(c6.Form);
        TRtFittingFunctionHandler square = (s, a) => a.Coefficients[0] * a.X * a.X;
        back.FittingFunction += square;
        back.FittingFunction -= square;
        back.Expression = "A*X+B";
        back.Coefficients = new double[] { 1, 0 };
        Join(c6, back);
        Assert.Equal(2, back.Coefficients[0], 3);
        Assert.Equal(1, back.Coefficients[1], 3);
        // A covariance fit on data measured twice at two X.
        var c7 = Chart(x => 2 * x + 1, 0, 10, 1);
        c7.XData.AddRange(new double[] { 4, 5 }); c7.YData.AddRange(new double[] { 9, 11 });
        var cov = new TRtFittedLine(c7.Form) { Expression = "A*X+B", Coefficients = new double[] { 1, 0 }, DoCovariance = true };
        Assert.Null(ErrorOf(cov, c7));
        Assert.Equal(2, cov.Coefficients[0], 3);
        Assert.Equal(1, cov.Coefficients[1], 3);
        c7.Form.Free();
        c.Form.Free(); c2.Form.Free(); c3.Form.Free(); c4.Form.Free(); c5.Form.Free(); c6.Form.Free();
    }

    [Fact]
    public void FittedLineChecksItsExpression()
    {
        var c = new GraphTests.Chart();
        var f = new TRtFittedLine(c.Form);
        var e = Assert.ThrowsAny<ArithmeticException>(() => f.Expression = "A*2");
        Assert.Equal("RtLocalize:sNoX", e.Message);
        e = Assert.ThrowsAny<ArithmeticException>(() => f.Expression = "2*X");
        Assert.Equal("RtLocalize:sNoAP", e.Message);
        // Neither an expression nor the caller's function.
        var c2 = Chart(x => x, 0, 5, 1);
        Assert.Equal("RtLocalize:sNoFittingFktDefined", ErrorOf(new TRtFittedLine(c2.Form) { Coefficients = new double[] { 1 } }, c2));
        c2.Form.Free();
        // A formula may read Coefficients[0] to [Order - 1]; the next index is out of range.
        var two = new TRtFittedLine(c.Form) { Name = "Fit7", Expression = "A*X+B", Coefficients = new double[] { 3, 4 } };
        Assert.Equal(4, new RtParseFkt.TRtFunctionParser { Expression = "Fit7.Coefficients[1]" }.Result);
        Assert.Throws<Borland.Delphi.ERangeError>(() => new RtParseFkt.TRtFunctionParser { Expression = "Fit7.Coefficients[2]" }.Result);
        c.Form.Free();
    }

    [Fact]
    public void MovingAverageByEachMethodAndDirection()
    {
        // y = x at x = 0..10, N = 2 points each way; the averaged value at x = 5.
        double e = (5 + 0.9 * 4 + 0.81 * 3) / (1 + 0.9 + 0.81);
        var cases = new[] {
            (TRtAveragingMethod.Simple, TRtAveragingDirection.OnlyDownwards, TRtAveragingRangeMethod.NasCount, 4.0),
            (TRtAveragingMethod.Simple, TRtAveragingDirection.UpAndDownwards, TRtAveragingRangeMethod.NasCount, 5.0),
            (TRtAveragingMethod.Simple, TRtAveragingDirection.OnlyDownwards, TRtAveragingRangeMethod.NasXDistance, 4.0),
            // The window's far edge weighs 0 one way; both ways the span doubles, so the edges keep a weight.
            (TRtAveragingMethod.LinearWeighted, TRtAveragingDirection.OnlyDownwards, TRtAveragingRangeMethod.NasCount, (5 + 0.5 * 4) / 1.5),
            (TRtAveragingMethod.LinearWeighted, TRtAveragingDirection.UpAndDownwards, TRtAveragingRangeMethod.NasCount, 5.0),
            (TRtAveragingMethod.ExponentiallyWeighted, TRtAveragingDirection.OnlyDownwards, TRtAveragingRangeMethod.NasCount, e),
        };
        foreach (var (method, direction, range, expected) in cases)
        {
            var c = Chart(x => x, 0, 10, 1);
            var m = Join(c, new TRtMovingAverage(c.Form) { N = 2, ExponentialFactorForN = 0.9, AveragingMethod = method, AveragingDirection = direction, AveragingRangeMethod = range });
            Assert.Equal(expected, m.GetY(5), 9);
            c.Form.Free();
        }
    }

    [Fact]
    public void InterpolationPassesThroughThePoints()
    {
        double approximatedPast = 0;
        foreach (var method in new[] { TRtInterpolationMethod.Akima, TRtInterpolationMethod.CubicSpline, TRtInterpolationMethod.ApproximativeSpline })
        {
            var c = Chart(Math.Sin, 0, 6, 0.5);
            // The approximative spline comes near the points as their elasticity grows.
            var s = Join(c, new TRtInterpolation(c.Form) { InterpolationMethod = method, ElasticityFactor = 1e6 });
            for (double x = 0; x <= 6; x += 0.5) Assert.Equal(Math.Sin(x), s.GetY(x), 3);
            Assert.Equal(Math.Sin(1.25), s.GetY(1.25), 0.01);
            if (method == TRtInterpolationMethod.ApproximativeSpline) approximatedPast = s.GetY(8);
            c.Form.Free();
        }
        // A spline switched to another method goes on past the last point as one made with it.
        var m = Chart(Math.Sin, 0, 6, 0.5);
        var ms = Join(m, new TRtInterpolation(m.Form) { ElasticityFactor = 1e6 });
        Assert.Equal(Math.Sin(1), ms.GetY(1), 3);
        ms.InterpolationMethod = TRtInterpolationMethod.ApproximativeSpline;
        Assert.Equal(approximatedPast, ms.GetY(8), 6);
        m.Form.Free();
        // A spline wants three points, the approximative one six.
        var few = Chart(Math.Sin, 0, 1, 1);
        Assert.Equal("RtLocalize:sNotEnoughData", ErrorOf(new TRtInterpolation(few.Form), few));
        var five = Chart(Math.Sin, 0, 4, 1);
        Assert.Equal("RtLocalize:sNotEnoughData", ErrorOf(new TRtInterpolation(five.Form) { InterpolationMethod = TRtInterpolationMethod.ApproximativeSpline }, five));
        few.Form.Free(); five.Form.Free();
        // Smoothing pulls zigzag data onto the line it zigzags about.
        var z = Chart(x => 2 * x + ((int)Math.Round(x) % 2 == 0 ? 1 : -1), 0, 20, 1);
        var sm = Join(z, new TRtInterpolation(z.Form) { SmoothPoints = true, SmoothingRange = 3 });
        Assert.InRange(sm.GetY(10) - 20, -0.5, 0.5);
        z.Form.Free();
        // Points given out of order, as measured.
        var u = new GraphTests.Chart();
        foreach (var x in new[] { 3.0, 0, 5, 1, 4, 2, 6 }) { u.XData.Add(x); u.YData.Add(Math.Sin(x)); }
        var us = Join(u, new TRtInterpolation(u.Form));
        for (double x = 0; x <= 6; x += 1) Assert.Equal(Math.Sin(x), us.GetY(x), 6);
        u.Form.Free();
    }

    [Fact]
    public void DerivativeAndIntegralOfKnownCurves()
    {
        var c = Chart(x => x * x, 0, 10, 0.5);
        // The derivative goes on a second Y axis of its own.
        var y2 = new RtAxis.TRtAxis(c.Form) { Parent = c.Graph, Position = RtAxis.TRtAxisPosition.Right };
        var d = new TRtDifferential(c.Form);
        d.SetDefaultAxis(c.Graph);
        Assert.Same(y2, d.YAxis);
        d.XData = c.XData; d.YData = c.YData;
        c.Graph.Calculate(); c.Draw().Dispose();
        foreach (var x in new[] { 2.0, 5.0, 7.25 }) Assert.Equal(2 * x, d.GetY(x), 0.05);
        // A cubic spline's slope at and past the last point goes on along its last cubic.
        d.InterpolationMethod = TRtInterpolationMethod.CubicSpline;
        foreach (var x in new[] { 10.0, 11.0 }) Assert.Equal(2 * x, d.GetY(x), 0.05);
        c.Form.Free();
        var c2 = Chart(x => 2 * x, 0, 10, 0.5);
        var i = Join(c2, new TRtIntegral(c2.Form));
        foreach (var b in new[] { 0.0, 3.0, 10.0 }) Assert.Equal(b * b, i.GetY(b), 0.01);
        c2.Form.Free();
    }

    [Fact]
    public void FourierSpectrumPeaksAtTheSineFrequency()
    {
        // 64 samples 1/64 apart of a sine of frequency 5 and amplitude 3: bin k is at k Hz.
        var c = Chart(x => 3 * Math.Sin(2 * Math.PI * 5 * x), 0, 63.0 / 64, 1.0 / 64);
        var f = Join(c, new TRtDiscreteFourier(c.Form));
        Assert.Equal(5, Enumerable.Range(0, 30).OrderByDescending(k => f.GetY(k)).First());
        Assert.Equal(3, f.GetY(5), 3);
        // Recalculating the points replaces them rather than appending a second copy.
        int n = f.Points.Count;
        f.CalculatePoints();
        Assert.Equal(n, f.Points.Count);
        // Unevenly spaced samples are resampled to 1024 points; over 1023/1024 these too are 1 Hz apart.
        var u = new GraphTests.Chart();
        for (int i = 0; i < 300; i++) { double x = 1023.0 / 1024 * Math.Pow(i / 299.0, 1.5); u.XData.Add(x); u.YData.Add(3 * Math.Sin(2 * Math.PI * 5 * x)); }
        var g = Join(u, new TRtDiscreteFourier(u.Form));
        Assert.Equal(5, Enumerable.Range(0, 30).OrderByDescending(k => g.GetY(k)).First());
        Assert.Equal(3, g.GetY(5), 1);
        c.Form.Free(); u.Form.Free();
    }
}
