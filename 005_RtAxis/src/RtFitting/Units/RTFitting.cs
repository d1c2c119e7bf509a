/*
 * Initializes the curve-fitting unit's dependencies in a fixed order, then calls its empty method,
 * and provides three character tests used on formula text. IsSeparator accepts the five arithmetic
 * operators. IsLeftSeparator widens that set with '(' and IsRightSeparator widens it with ')', so
 * the two wider tests differ only in which parenthesis they accept.
 */
namespace RtFitting.Units
{
    public sealed class RtFitting
	{
		/// <summary>
		/// This runs once, on first static access. Compared with the other add-ons, this list adds
		/// RtGraph2D, RtAxis, RtIO, Dialogs and StrUtils. A dependency that throws makes this type
		/// unusable through a TypeInitializationException.
		/// </summary>
		static RtFitting()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtFunctionSeries.Units.RtFunctionSeries).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtRichLabel.Units.RtRichLabel).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtParseFkt.Units.RtParseFkt).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtMath.Units.RtMath).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtInterpolationCalculations.Units.RtInterpolationCalculations).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtVectors.Units.RtVectors).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.IniFiles).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtGraph2D.Units.RtGraph2D).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtUndoStack.Units.RtUndoStack).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StrUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtStringFunctions.Units.RtStringFunctions).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtSeries.Units.RtSeries).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtIO.Units.RtIO).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtLocalize.Units.RtLocalize).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtAxis.Units.RtAxis).TypeHandle);

			st();
		}

		/// <summary>
		/// Only five characters give true. Letters, digits, '.', whitespace and both parentheses
		/// give false, so IsSeparator('x') is false and IsSeparator('^') is true.
		/// </summary>
		internal static bool IsSeparator(char Ch)
		{
            return Ch == '+' || Ch == '-' || Ch == '*' || Ch == '/' || Ch == '^';
        }

		/// <summary>
		/// For example, '(' gives true here but false from IsSeparator and IsRightSeparator, and
		/// ')' gives false here.
		/// </summary>
		internal static bool IsLeftSeparator(char Ch)
		{
            return IsSeparator(Ch) || Ch == '(';
        }

		/// <summary>
		/// For example, ')' and '*' give true and '(' gives false.
		/// </summary>
		internal static bool IsRightSeparator(char Ch)
		{
            return IsSeparator(Ch) || Ch == ')';
        }

		/// <summary>
		/// The body is empty, so a call only triggers the static constructor.
		/// </summary>
		public static void st()
		{
		}

		private class FittingTypes
		{
			private TRtFittingFunctionArgs TRtFittingFunctionArgs;
			private TRtFittingFunctionHandler TRtFittingFunctionHandler;
			private TRtFittingCornerHandler TRtFittingCornerHandler;
			private TRtSimplexFit TRtSimplexFit;
		}
	}
}
