/*
 * Records describing how one chart point is drawn. PointSymbolEventArgs holds the point's index,
 * data coordinates, symbol size, pen, brush, symbol and visibility. TRtPenEventArgs holds the same
 * index, coordinates and visibility with only a pen.
 */
using RtDrawing;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace RtSeries
{
	/// <summary>
	/// Auto layout lets the runtime arrange the fields, so their order in memory is not fixed.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	[Borland.Delphi.TUnitNameAttribute("RtSeries")]
	public struct PointSymbolEventArgs
	{
		public int Index;
		public double X;
		public double Y;
		public float Size;
		public Pen Pen;
		public Brush Brush;
		public TRtPointSymbol Symbol;
		public bool Visible;

		/// <summary>
		/// Runs the unit's class constructor before this struct type is first used.
		/// </summary>
		static PointSymbolEventArgs()
		{
			RuntimeHelpers.RunClassConstructor(typeof(RtSeries.Units.RtSeries).TypeHandle);
		}
	}

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	[Borland.Delphi.TUnitNameAttribute("RtSeries")]
	public struct TRtPenEventArgs
	{
		public int Index;
		public double X;
		public double Y;
		public Pen Pen;
		public bool Visible;

		static TRtPenEventArgs()
		{
			RuntimeHelpers.RunClassConstructor(typeof(RtSeries.Units.RtSeries).TypeHandle);
		}
	}
}
