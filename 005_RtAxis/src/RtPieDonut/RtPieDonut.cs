/*
 * Declares the pie chart type, label position and callout-arrow visibility choices, and internal
 * frames that bundle drawing variables: bounds offsets, the outer, inner and slice sides, and a
 * slice's rectangles with pen and brush event arguments. The three side frames share one shape:
 * start, stop and sweep angles, a path, a rectangle, Graphics, Brush, Pen, a gradient brush, and
 * color and position arrays alongside a ColorBlend.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using System.Drawing.Drawing2D;
using System.Drawing;
using RtSeries;
using RtGDI;
using RtRichLabel;
using Borland.Vcl;
using Borland.Vcl.Messages;
using Borland.Vcl.Windows;
using Borland.Delphi.Classes;
using Borland.Vcl.Controls;

namespace RtPieDonut
{
	public enum TRtCalloutArrowVisibleMode : byte { None, VisibleIfOverlapped, AllVisible };

	public enum TRtPieChartType : byte { FlatPie, FlatDonut, ThreeDPie, ThreeDDonut };

	public enum TRtPieLabelPosition : byte { Invisible, InsideHorizontal, InsideAligned, Callouts };

	[StructLayout(LayoutKind.Auto)]
	internal struct PieBoundsFrame
	{
		#region Variable
		public double dElevationYFactor;
		public float dTopAdd;
		public float dBottomAdd;
		public float dLeftAdd;
		public float dRightAdd;

		public float dLeft, dTop, dRight, dBottom;
		#endregion
	}

	/// <summary>
	/// As a struct, copying a frame copies only the references to its GraphicsPath, Pen, Brush and
	/// gradient brush, so every copy shares the same GDI+ objects and disposing them through one
	/// copy affects all.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct OuterSideFrame
	{
		#region Variable
		public float dStart;
		public float dStop;
		public float dSweep;
		public GraphicsPath dPath;
		public RectangleF OuterRect;
		public Graphics Graphics;
		public Brush Brush;
		public Pen Pen;
		public RectangleF dRect2;
		public LinearGradientBrush dRoundSideBrush;
		public Color[] dColors;
		public Int32[] dCols;
		/// <summary>
		/// A ColorBlend assigned to a LinearGradientBrush's InterpolationColors must have Colors
		/// and Positions of equal length, with positions rising from 0.0 at the first entry to 1.0
		/// at the last.
		/// </summary>
		public ColorBlend dBlend;
		public float[] dPos;
		#endregion
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct SliceSideFrame
	{
		#region Variable
		public float dStop;
		public float dStart;
		public float dSweep;
		public GraphicsPath dPath;
		public RectangleF Rect;
		public Graphics Graphics;
		public Brush Brush;
		public Pen Pen;
		public RectangleF dRect2;
		public LinearGradientBrush dRoundSideBrush;
		public Color[] dColors;
		public int[] dCols;
		public ColorBlend dBlend;
		public float[] dPos;
		#endregion
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct InnerSideFrame
	{
		#region Variable
		public float dStop;
		public float dStart;
		public float dSweep;
		public GraphicsPath dPath;
		public RectangleF InnerRect;
		public Graphics Graphics;
		public Brush Brush;
		public Pen Pen;
		public RectangleF dRect2;
		public LinearGradientBrush dRoundSideBrush;
		public Color[] dColors;
		public Int32[] dInnerCols;
		public ColorBlend dBlend;
		public float[] dInnerPos;
		#endregion
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct SliceDrawFrame
	{
		#region Variable
		public RectangleF dRect;
		public RectangleF dDonutRect;
		public TRtPenEventArgs eP;
		public Pen dPen;
		public Brush dBrush;
		public TRtBrushEventArgs eB;
		#endregion
	}
}
