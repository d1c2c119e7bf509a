/*
 * Declares the eight legend placements: three each on the left and right, two centered.
 */
using Borland.Delphi;
using RtSeries;

namespace RtPieLegend
{
	public enum TRtPieLegendPosition : byte { LeftTop, LeftCenter, LeftBottom, CenterTop, CenterBottom, RightTop, RightCenter, RightBottom };
}
