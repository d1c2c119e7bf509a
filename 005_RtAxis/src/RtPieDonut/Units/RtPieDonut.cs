/*
 * Sorting and geometry helpers built on GDI+ types. QuickSortSegment sorts a float vector and
 * carries a parallel index vector along with it. DeltasFromAngle turns a direction into an offset
 * to the edge of an ellipse. GetSideBrush builds a horizontal two-colour gradient whose shading
 * depends on an angle. Their trigonometric results pass through CheckFinite and CheckFiniteSingle,
 * which raise OverflowException on NaN or infinity rather than return such values.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace RtPieDonut.Units
{
	public sealed class RtPieDonut
	{
		/// <summary>
		/// Sorts Sweep[Start..Stop] ascending in place with a middle-pivot Hoare partition,
		/// swapping Idx entries in step so Idx keeps each value's original position. Example: Sweep
		/// [30,10,20] with Idx [0,1,2] over 0..2 ends as Sweep [10,20,30] and Idx [1,2,0]. Equal
		/// values may change order. Start and Stop must be valid indices with Start &lt;= Stop.
		/// </summary>
		internal static void QuickSortSegment(int Start, int Stop, ref RtVectors.TRtSingleVector Sweep, ref RtVectors.TRtIntegerVector Idx)
		{
			int left;
			int right;
			float pivot;
			left = Start;
			right = Stop;
			pivot = Sweep[(Start + Stop) / 2];
			do
			{
				// Both scans stop on values equal to the pivot, so the pivot bounds each scan and
				// neither runs past the range.
				while (Sweep[left] < pivot)
				{
					left++;
				}
				while (pivot < Sweep[right])
				{
					right--;
				}
				if (left <= right)
				{
					int tempIndex;
					float tempSweep;
					tempIndex = Idx[left];
					Idx[left] = Idx[right];
					Idx[right] = tempIndex;
					tempSweep = Sweep[left];
					Sweep[left] = Sweep[right];
					Sweep[right] = tempSweep;
					left++;
					right--;
				}
			}
			while (left <= right);
			// After partitioning right < left; each side holding more than one element is sorted
			// recursively.
			if (Start < right)
			{
				QuickSortSegment(Start, right, ref Sweep, ref Idx);
			}
			if (left < Stop)
			{
				QuickSortSegment(left, Stop, ref Sweep, ref Idx);
			}
		}

		/// <summary>
		/// Each call returns a new, empty GraphicsPath, which is IDisposable and belongs to the
		/// caller.
		/// </summary>
		internal static System.Drawing.Drawing2D.GraphicsPath CreatePath()
		{
			System.Drawing.Drawing2D.GraphicsPath CreatePathRet;
			CreatePathRet = new System.Drawing.Drawing2D.GraphicsPath();
			return CreatePathRet;
		}

		/// <summary>
		/// Sets X and Y to the offset from the centre of aRect to the point on its inscribed
		/// ellipse that lies in direction Angle (degrees); only Width and Height are used. The
		/// parametric angle t = atan2(sin a·W, cos a·H) makes (W/2·cos t, H/2·sin t) point at a.
		/// Example: a = 45, W = 200, H = 100 gives t ≈ 63.4° and X = Y ≈ 44.7.
		/// </summary>
		internal static void DeltasFromAngle([In]System.Drawing.RectangleF aRect, ref float X, ref float Y, [In]float Angle)
		{
			float radians;
			float angle;
			radians = CheckFiniteSingle(Borland.Vcl.Units.Math.DegToRad(Angle));
			angle = CheckFiniteSingle(Borland.Vcl.Units.Math.ArcTan2(CheckFinite(System.Math.Sin(radians) * aRect.Width), CheckFinite(System.Math.Cos(radians) * aRect.Height)));
			X = CheckFiniteSingle(System.Math.Cos(angle) * aRect.Width * 0.5);
			Y = CheckFiniteSingle(System.Math.Sin(angle) * aRect.Height * 0.5);
		}

		/// <summary>
		/// Returns a left-to-right gradient brush between translucent white and translucent black
		/// over dRect. The alphas, rounded |sin|·150 and |cos|·100, stay within 0..150 and 0..100,
		/// so the byte casts cannot wrap; a fitted angle of 130 gives darkAlpha 115 and lightAlpha
		/// 64.
		/// </summary>
		internal static System.Drawing.Drawing2D.LinearGradientBrush GetSideBrush(float Angle, System.Drawing.RectangleF dRect)
		{
			float angle;
			byte darkAlpha;
			byte lightAlpha;
			System.Drawing.Drawing2D.LinearGradientBrush GetSideBrushRet = default(System.Drawing.Drawing2D.LinearGradientBrush);
			System.Drawing.Color startColor;
			System.Drawing.Color endColor;
			System.Drawing.RectangleF brushRect;
			angle = CheckFiniteSingle(RtMath.Units.RtMath.FitTo360Degrees(CheckFinite(Angle + 130d)));
			darkAlpha = (byte)System.Math.Round(System.Math.Abs(System.Math.Sin(Borland.Vcl.Units.Math.DegToRad(angle)) * 150));
			lightAlpha = (byte)System.Math.Round(System.Math.Abs(System.Math.Cos(Borland.Vcl.Units.Math.DegToRad(angle)) * 100));
			{
				int quadrant;
				quadrant = RtMath.Units.RtMath.Quadrant(angle);
				// Quadrants 1 and 3 put the dark end on the left; the other quadrants put the
				// light end on the left.
				if (quadrant == 1 || quadrant == 3)
				{
					endColor = Color.FromArgb((int)lightAlpha, 255, 255, 255);
					startColor = Color.FromArgb((int)darkAlpha, 0, 0, 0);
				}
				else
				{
					startColor = Color.FromArgb((int)lightAlpha, 255, 255, 255);
					endColor = Color.FromArgb((int)darkAlpha, 0, 0, 0);
				}
			}
			// Widens the brush by one unit on each side. GDI+ tiles a linear gradient outside its
			// rectangle, and this margin keeps dRect's edge pixels inside the first tile.
			brushRect = dRect;
			brushRect.X = CheckFiniteSingle(brushRect.X - 1.0);
			brushRect.Width = CheckFiniteSingle(brushRect.Width + 2.0);
			GetSideBrushRet = new System.Drawing.Drawing2D.LinearGradientBrush(brushRect, startColor, endColor, 0f);
			return GetSideBrushRet;
		}

		/// <summary>
		/// Throws OverflowException for NaN or ±infinity and returns any finite value unchanged.
		/// </summary>
		private static double CheckFinite(double Value)
		{
			if (double.IsNaN(Value) || double.IsInfinity(Value))
			{
				throw new OverflowException();
			}
			return Value;
		}

		/// <summary>
		/// Narrows to float first, so a finite double beyond float range, such as 1e39, becomes
		/// infinity and also throws.
		/// </summary>
		private static float CheckFiniteSingle(double Value)
		{
			float result;
			result = (float)Value;
			if (float.IsNaN(result) || float.IsInfinity(result))
			{
				throw new OverflowException();
			}
			return result;
		}

		/// <summary>
		/// Runs the listed units' type initializers in order, RtGraph2D's among them, before this
		/// class is first used, then calls th.
		/// </summary>
		static RtPieDonut()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtGDI.Units.RtGDI).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtRichLabel.Units.RtRichLabel).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtAxis.Units.RtAxis).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtStyles.Units.RtStyles).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtGraph2D.Units.RtGraph2D).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.IniFiles).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Clipbrd).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Printers).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtVectors.Units.RtVectors).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtSeries.Units.RtSeries).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Contnrs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtLegend.Units.RtLegend).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtBars.Units.RtBars).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.DBCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtUndoStack.Units.RtUndoStack).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtLocalize.Units.RtLocalize).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtMath.Units.RtMath).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtIO.Units.RtIO).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtDrawing.Units.RtDrawing).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtPieLegend.Units.RtPieLegend).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtStringFunctions.Units.RtStringFunctions).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
			th();
		}

		/// <summary>
		/// Empty body; the final call from the static constructor does nothing further.
		/// </summary>
		public static void th()
		{
		}
	}
}
