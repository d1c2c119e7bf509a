/*
 * Unit class of RtPieLegend: readies the units the pie legend depends on the first time one of
 * its types is used. It holds no members of its own; the callers only run its class constructor.
 */
namespace RtPieLegend.Units
{
	/// <summary>
	/// The unit name is held as a string in the attribute, so renaming the class does not change
	/// it.
	/// </summary>
	[Borland.Delphi.TUnitName("RtPieLegend")]
	public sealed class RtPieLegend
	{
		/// <summary>
		/// The runtime runs this once, before the first use of a static member such as Initialize.
		/// Each RunClassConstructor below does nothing for a type whose static constructor has
		/// already run, so a unit that several units depend on is set up only once.
		/// </summary>
		static RtPieLegend()
		{
			// The base and VCL units come first and the project units follow, with RtPieDonut
			// last, so every listed unit has finished its own setup before Initialize runs.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.IniFiles).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtLocalize.Units.RtLocalize).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtGDI.Units.RtGDI).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtIO.Units.RtIO).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtRichLabel.Units.RtRichLabel).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtUndoStack.Units.RtUndoStack).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtLegend.Units.RtLegend).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtBars.Units.RtBars).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtPieDonut.Units.RtPieDonut).TypeHandle);
			// Runs after all fifteen units; it has nothing to do.
			Initialize();
		}

		public static void Initialize()
		{
		}
	}
}
