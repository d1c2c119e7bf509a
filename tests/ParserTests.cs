/*
 * Tests the expression parser: operator precedence and fresh evaluation of getter-backed
 * variables, functions and constants looked up by their localized resource text, global variables,
 * arrays and strings qualified by their owner's name, and error messages for malformed input. The
 * getters built in FitParser read the instance fields x and a, and xUnit makes a new instance for
 * each test. The global lists are static, so the test that fills them empties them again in a
 * finally block.
 */
using System;
using System.ComponentModel;
using Borland.Vcl;
using RtParseFkt;
using Xunit;
using Unit = RtParseFkt.Units.RtParseFkt;

public class ParserTests
{
    /// <summary>
    /// Expressions and expected messages are both built from resource text, so the tests hold
    /// whatever language the resources carry.
    /// </summary>
    static string Name(string Key) => Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), Key);

    /// <summary>
    /// The getter lambdas capture these fields and read them at every evaluation, so assigning them
    /// changes later results without setting Expression again.
    /// </summary>
    double x = 3, a = 0.5;

    TRtFunctionParser FitParser()
    {
        // As TRtSimplexFit.PrepareParser does it: X and a parameter A read through getters.
        var p = new TRtFunctionParser();
        Unit.AddVariableToList("X", "X-Value", null, () => x, ref p.VariablesList);
        Unit.AddVariableToList("A", "Variable a", null, () => a, ref p.VariablesList);
        return p;
    }

    [Fact]
    public void VariablesPrecedenceAndParentheses()
    {
        var p = FitParser();
        // Lowercase x finds the variable registered as "X".
        p.Expression = "A + 2*x^2 - (X - 1)/4";
        // With x = 3: 0.5 + 2*9 - (3 - 1)/4 = 0.5 + 18 - 0.5.
        Assert.Equal(0.5 + 18 - 0.5, p.Result);
        x = 5;   // the tree is evaluated anew at each read
        Assert.Equal(0.5 + 50 - 1, p.Result);
        p.Expression = "-2^2 + 2^3^2 - 2*-a";
        // -2^2 gives -4, so unary minus binds looser than ^; 2^3^2 gives 512, so ^ groups to the
        // right as 2^9; and 2*-a is -1, so subtracting it adds 1.
        Assert.Equal(-4 + 512 + 1, p.Result);
        p.Expression = "(1 + 2) * (4 - 1) / 1.5e1";
        // 3 * 3 / 15 = 0.6, compared to 12 decimal places because 0.6 has no exact binary form.
        Assert.Equal(0.6, p.Result, 12);
    }

    [Fact]
    public void FunctionsAndConstantsGoByTheirResourceNames()
    {
        var p = FitParser();
        p.Expression = Name(RtLocalize.Units.RtLocalize.sSin) + "(" + Name(RtLocalize.Units.RtLocalize.sPi) + "/2) + "
            + Name(RtLocalize.Units.RtLocalize.sSqr) + "(X) * " + Name(RtLocalize.Units.RtLocalize.sE);
        // sin(pi/2) = 1 and sqr(3) = 9, which gives 1 + 9e.
        Assert.Equal(1 + 9 * Math.E, p.Result, 12);
        // A variable of the parser's own comes before a constant of the same name.
        Unit.AddVariableToList(Name(RtLocalize.Units.RtLocalize.sE), "", null, () => 7, ref p.VariablesList);
        p.Expression = Name(RtLocalize.Units.RtLocalize.sE) + "+1";
        Assert.Equal(8, p.Result);
        // A function name followed by a space instead of a bracket is rejected.
        var e = Assert.Throws<ArithmeticException>(() => p.Expression = Name(RtLocalize.Units.RtLocalize.sSqrt) + " X");
        Assert.Equal(Name(RtLocalize.Units.RtLocalize.sMissingOpenBracket), e.Message);
    }

    [Fact]
    public void GlobalVariablesAndArraysAreQualifiedByTheirOwner()
    {
        var fit = new Component();
        TComponentHelper.SetName(fit, "Fit1");
        double[] coeffs = { 10, 20, 30 };
        Unit.AddArrayToList("Coefficients", "c", fit, i => coeffs[i], ref Unit.GlobalArrayList);
        Unit.AddVariableToList("AverageX", "avg", fit, () => 4, ref Unit.GlobalVariableList);
        Unit.AddStringToList("Name", "name", fit, () => "Fit1", ref Unit.GlobalStringList);
        try
        {
            var p = new TRtFunctionParser();
            // "fit1" and "Fit1" both match the owner named Fit1. The index 1 + 1 is evaluated as
            // an expression: 30 - 4 * 10 = -10.
            p.Expression = "fit1.Coefficients[1 + 1] - Fit1.AverageX * Fit1.Coefficients[0]";
            Assert.Equal(30 - 40, p.Result);
            // Rich captions: <%Name%> codes, with <%<% for a literal "<%".
            Assert.Equal("Fit1: 4 <% 20 Nope", Unit.ParseVariables("<%Fit1.Name%>: <%Fit1.AverageX%> <%<% <%Fit1.Coefficients[1]%> <%Nope%>", null));
        }
        finally
        {
            // Without this removal, entries owned by fit would stay in the static lists and be
            // seen by every later parser.
            Unit.RemoveFromArrayList(fit, ref Unit.GlobalArrayList);
            Unit.RemoveFromVariablesList(fit, ref Unit.GlobalVariableList);
            Unit.RemoveFromStringList(fit, ref Unit.GlobalStringList);
        }
        // Once its owner's entries are removed, the name no longer resolves.
        Assert.Throws<ArithmeticException>(() => new TRtFunctionParser().Expression = "Fit1.AverageX");
    }

    [Theory]
    [InlineData("(1 + X", RtLocalize.Units.RtLocalize.sMissingCloseBracket)]
    [InlineData("X + 1)", RtLocalize.Units.RtLocalize.sMissingOpenBracket)]
    [InlineData("   ", RtLocalize.Units.RtLocalize.sNoExpression)]
    [InlineData("2 $ X", RtLocalize.Units.RtLocalize.sParserError)]
    [InlineData("AX + 1", RtLocalize.Units.RtLocalize.sParserError)]
    public void MalformedExpressionsRaiseTheirKeysText(string Expression, string Key)
    {
        var p = FitParser();
        var e = Assert.Throws<ArithmeticException>(() => p.Expression = Expression);
        Assert.Equal(Name(Key), e.Message);
        // After a failed assignment, the parser holds no expression.
        Assert.Equal(Name(RtLocalize.Units.RtLocalize.sNoExpression), Assert.Throws<ArithmeticException>(() => p.Result).Message);
    }
}
