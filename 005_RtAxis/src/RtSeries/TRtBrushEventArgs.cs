/*
 * Event data record for series brushes. It holds an Index, X and Y as doubles, a drawing Brush and
 * a Visible flag. Because it is a struct, it is copied on assignment.
 */
namespace RtSeries
{
	using System.Runtime.InteropServices;
	using Borland.Delphi;
	using Borland.Vcl;
	using System;
	using Borland.Vcl.Units;
	using System.Drawing;
	/// <summary>
	/// TRtBrushEventArgs = record
	///    Index: Integer;
	///    X, Y: Double;
	///    Brush: TBrush;
	///    Visible: Boolean;
	/// end;
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	public struct TRtBrushEventArgs
	{
		public int Index;
		public double X;
		public double Y;
		public System.Drawing.Brush Brush;
		public bool Visible;

		/// <summary>
		/// Runs the RtSeries unit's class constructor before the record is first used.
		/// </summary>
		static TRtBrushEventArgs()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (global::RtSeries.Units.RtSeries).TypeHandle);
		}
	} /* TRtBrushEventArgs */
} /* RtSeries */
