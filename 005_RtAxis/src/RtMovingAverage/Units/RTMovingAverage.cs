/*
 * Forces the units the moving-average unit depends on to finish their static initialization before
 * its own, then calls an empty method. The static constructor runs them in a fixed sequence that
 * starts with the Delphi System unit. Any first access to a static member of RtMovingAverage waits
 * until that whole sequence is done.
 */
namespace RtMovingAverage.Units
{
    public sealed class RtMovingAverage
	{
		/// <summary>
		/// The runtime runs this once, before the first access to any static member. An explicit
		/// static constructor keeps the type from being initialized early, so the timing follows
		/// that first access. If a dependency's class constructor throws, the exception leaves here
		/// wrapped in a TypeInitializationException, and the type stays unusable in that
		/// application domain.
		/// </summary>
		static RtMovingAverage()
		{
			// RunClassConstructor does nothing for a type whose class constructor has already run.
			// Units shared with the other add-ons, such as RtSeries, are therefore set up once,
			// whatever order the add-ons load in.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtFunctionSeries.Units.RtFunctionSeries).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtInterpolationCalculations.Units.RtInterpolationCalculations).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtRichLabel.Units.RtRichLabel).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtVectors.Units.RtVectors).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.IniFiles).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtUndoStack.Units.RtUndoStack).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtLocalize.Units.RtLocalize).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtMath.Units.RtMath).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtParseFkt.Units.RtParseFkt).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtStringFunctions.Units.RtStringFunctions).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtSeries.Units.RtSeries).TypeHandle);

			sr();
		}

		/// <summary>
		/// The body is empty, so a call only triggers the static constructor above.
		/// </summary>
		public static void sr()
		{
		}

		private class MovingAverageTypes
		{
			private TRtAveragingMethod TRtAveragingMethod;
			private TRtAveragingDirection TRtAveragingDirection;
			private TRtAveragingRangeMethod TRtAveragingRangeMethod;
			private TRtMovingAverageCalculation TRtMovingAverageCalculation;
		}
	}
}
