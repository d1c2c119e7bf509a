/*
 * Event data record for bar labels that pairs a string Caption with an integer Index. Apart from
 * triggering its unit's initialisation, it has no behavior.
 */
namespace RtBars
{
	using System.Runtime.InteropServices;
	using Borland.Delphi;
	using Borland.Vcl;
	using System;
	using Borland.Vcl.Units;
	using RtSeries;
	/// <summary>
	/// TRtGetLabelEventArgs = record
	///    Caption: string;
	///    Index: Integer;
	/// end;
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	public struct TRtGetLabelEventArgs
	{
		public string Caption;
		public int Index;

		/// <summary>
		/// Runs the RtBars unit's class constructor before the record is first used.
		/// </summary>
		static TRtGetLabelEventArgs()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (global::RtBars.Units.RtBars).TypeHandle);
		}
	} /* TRtGetLabelEventArgs */
} /* RtBars */
