/*
 * The RtBars unit's enumerations and its label event handler type. The label record
 * TRtGetLabelEventArgs stands in TRtGetLabelEventArgs.cs beside this file.
 */
using System;

namespace RtBars
{
	/// <summary>
	/// What a bar (or pie segment) label shows.
	/// Order: the label switches in TRtBars.CalculatePoints and TRtPieChart.GetSegmentCaption list
	/// Value, Percent, CaptionAndValue, CaptionAndPercent in that order (value order); the caption
	/// from the captions list is what both start from before the switch, so it has no case and
	/// comes first. The ordinal is stored (stream byte, XML "From", INI "LabelFrom"/"Labels.From")
	/// and is the ItemIndex of the LabFromCombo boxes (series, pie labels and pie legend frames).
	/// </summary>
	public enum TRtLabelStyle : byte { CaptionsList, Value, Percent, CaptionAndValue, CaptionAndPercent };

	/// <summary>
	/// How bars are drawn.
	/// Order: the drawing switches (DrawListItem, the bar painting) list Flat, Cuboid, Cylinder in
	/// that order, and the series settings frame treats ordinal 0 as the flat style (gradient and
	/// the full area panel only for "BarStyle == 0"; gradients only for Flat elsewhere). RtAxis
	/// reserves depth space for any other style. Stored as a byte in streams, XML and INI.
	/// </summary>
	public enum TRtBarStyle : byte { Flat, Cuboid, Cylinder };

	/// <summary>
	/// How several bar series share a category.
	/// Order: None, the side-by-side layout, is the default (the constructor does not set it, and
	/// CalculatePoints' main branch is "OverlayStyle == None"); the series settings frame offers
	/// the two overlay styles as Shift then Stack. Stored as a byte in streams, XML and INI.
	/// </summary>
	public enum TRtBarsOverlayStyle : byte { None, Shift, Stack };

	/// <summary>
	/// Where a bar's label sits.
	/// Order: the two placement switches in CalculatePoints (horizontal and vertical bars) list
	/// OnBottom, Centered, GoldenCut, ThreeFourth, InTop, OnTopOfBar in that order (value order),
	/// which is also base to tip: at the base, at 0.5, 0.618 and 0.75 of the bar, inside the tip,
	/// beyond it. Invisible, tested before every switch, comes first. The ordinal is stored
	/// (stream byte, XML "Position", INI "LabelPosition") and is the ItemIndex of the series
	/// settings frame's LabPositionCombo.
	/// </summary>
	public enum TRtBarLabelPosition : byte { Invisible, OnBottom, Centered, GoldenCut, ThreeFourth, InTop, OnTopOfBar };

	/// <summary>
	/// OnGetLabel of the bars and the pie chart: gets the finished label text and the data index by
	/// ref and may replace the caption.
	/// </summary>
	public delegate void TRtGetLabelEventHandler(Object Sender, ref TRtGetLabelEventArgs e);
}
