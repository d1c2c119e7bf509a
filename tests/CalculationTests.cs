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
        c.Form.Free(); c2.Form.Free();
    }

    [Fact]
    public void LinearRegressionWantsTwoPoints()
    {
        // Two points in the data, but the calculation range holds one of them.
        var c = Chart(x => x, 0, 1, 1);
        var r = new TRtLinearRegression(c.Form) { AutoStop = false, CalculationStop = 0.5 };
        Assert.Equal("RtLocalize:sNotEnoughData", ErrorOf(r, c));
        c.Form.Free();
    }

    [Fact]
    public void PolynomialRecoversAParabola()
    {
        var c = Chart(x => 3 - 2 * x + 0.5 * x * x, -5, 5, 0.5);
        var p = Join(c, new TRtPolynomial(c.Form) { Order = 2 });
        Assert.Equal(3, p[0], 6);
        Assert.Equal(-2, p[1], 6);
        Assert.Equal(0.5, p[2], 6);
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
        c.Form.Free(); c2.Form.Free();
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
        c.Form.Free(); c2.Form.Free(); c3.Form.Free();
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
        c.Form.Free();
    }
}
