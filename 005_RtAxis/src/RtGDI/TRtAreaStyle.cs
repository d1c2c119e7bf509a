/*
 * The fill style of an area. The first 53 values are the GDI+ hatch patterns in the order and with
 * the names of System.Drawing.Drawing2D.HatchStyle, so an ordinal below Total is the HatchStyle
 * of the same number. Total, the last value (53), is the solid fill. The ordinal is what streams,
 * XML and INI files store, and it is the item index in the area-style list and combo.
 */
namespace RtGDI
{
	public enum TRtAreaStyle : byte
	{
		Horizontal, Vertical, ForwardDiagonal, BackwardDiagonal, Cross, DiagonalCross,
		Percent05, Percent10, Percent20, Percent25, Percent30, Percent40, Percent50, Percent60,
		Percent70, Percent75, Percent80, Percent90,
		LightDownwardDiagonal, LightUpwardDiagonal, DarkDownwardDiagonal, DarkUpwardDiagonal,
		WideDownwardDiagonal, WideUpwardDiagonal, LightVertical, LightHorizontal, NarrowVertical,
		NarrowHorizontal, DarkVertical, DarkHorizontal, DashedDownwardDiagonal, DashedUpwardDiagonal,
		DashedHorizontal, DashedVertical, SmallConfetti, LargeConfetti, ZigZag, Wave, DiagonalBrick,
		HorizontalBrick, Weave, Plaid, Divot, DottedGrid, DottedDiamond, Shingle, Trellis, Sphere,
		SmallGrid, SmallCheckerBoard, LargeCheckerBoard, OutlinedDiamond, SolidDiamond,
		Total
	};
}
