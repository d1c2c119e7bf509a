/*
 * Declares legend item fill styles, a frame pairing an AtX position with a Result, and the
 * delegate shapes for brush, pen, point-symbol and value-transformation events.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using RtPropertyGrid;
using RtGDI;
using RtSeries;
using Borland.Vcl.Controls;
using Borland.Vcl.Classes;
using Borland.Vcl;
using Borland.Vcl.Messages;
using Borland.Vcl.Windows;
using Borland.Delphi.Classes;
using RtArrowCap;
using System.Drawing.Drawing2D;
using Borland.Vcl.Grids;
using RtOverlayLines;
using RtFormulaManager;
using RtDataEditor;
using RtRichLabel;
using RtListScattergram;
using RtErrorPlot;

namespace RtSeries
{
	public enum LegendItemStyle : byte { Filled, HalfHorizontal, AscendingDiagonal, DescendingDiagonal };

	[StructLayout(LayoutKind.Auto)]
	internal struct ValueAtFrame
	{
		#region Variable
		public double AtX;

		public double Result;
		#endregion
	}

	/// <summary>
	/// Passing e by ref lets a handler change or replace the arguments, and the raiser reads the
	/// changed value afterwards; the pen and point-symbol handlers work the same way.
	/// </summary>
	public delegate void TRtBrushEventHandler(Object Sender, ref TRtBrushEventArgs e);

	public delegate void TRtPenEventHandler(Object Sender, ref TRtPenEventArgs e);

	public delegate double TRtValueTransformation(Object Sender, TRtTransformEventArgs e);

	public delegate void PointSymbolEventHandler(Object Sender, ref PointSymbolEventArgs e);
}
