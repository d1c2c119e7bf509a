/*
 * Unit class of RtStyles: the arrowheads that the line styles draw as GDI+ line caps.
 */
using System;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using Borland.Delphi;

namespace RtStyles.Units
{
	[TUnitName("RtStyles")]
	public sealed class RtStyles
	{
		/// <summary>
		/// A filled arrowhead cap for a pen, in units of the pen's width: the tip sits at the
		/// line's end, the barbs PointLength back and PointHeight to each side, the notch between
		/// them InnerLength back. The caller frees the cap.
		/// </summary>
		public static CustomLineCap ArrowPointCap(float PointLength, float InnerLength, float PointHeight)
		{
			AdjustableArrowCap Result = new AdjustableArrowCap(2f * PointHeight, PointLength, true);
			Result.MiddleInset = PointLength - InnerLength;
			return Result;
		}

		public static CustomLineCap ArrowPointCap(global::RtStyles.TRtArrowSettings Arrow) =>
			ArrowPointCap(Arrow.PointLength, Arrow.InnerLength, Arrow.PointHeight);

		public static CustomLineCap ArrowPointCap(global::RtStyles.TRtAxisArrowPoint Arrow) =>
			ArrowPointCap(Arrow.PointLength, Arrow.InnerLength, Arrow.PointHeight);

		static RtStyles()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtGDI.Units.RtGDI).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtDrawing.Units.RtDrawing).TypeHandle);
		}
	}
}
