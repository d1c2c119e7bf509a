/*
 * The RtLegend unit's enumerations, the draw-item record and the two legend event handler types.
 * TRtLegendItemCaptionEventArgs, the caption record, stands in 002_RtBars/src/RtLegend.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace RtLegend
{
	/// <summary>
	/// How the legend fills its grid: down the columns or along the rows.
	/// Order: no cast, switch or stored default ranks the two, so the code's own habit decides.
	/// Every place that names both lists ByColumn first (the legend settings frame's radios and
	/// the Columns/Rows enabling, the pie legend frame), and a legend fresh from its constructor,
	/// which sets neither, is a single column (Columns = Rows = 1, position FreeFloating, where
	/// SetPosition leaves the order alone): ByColumn = 0, ByRow = 1. Stored as that byte in
	/// streams, XML and INI.
	/// </summary>
	public enum TRtItemsOrder : byte { ByColumn, ByRow };

	/// <summary>
	/// Where a legend sits: free, or docked at a side of the graph.
	/// The parts name the positions in three sets that share no name, so each name is its own
	/// member; the byte is stored in streams, XML and INI and is the ItemIndex of the legend
	/// settings frame's PositionCombo. FreeFloating comes first, the value a legend gets in its
	/// constructor; the position switches fix the order within each set (decompiled switches list
	/// their cases in value order), and the sets follow in the order of the units that use them:
	/// RtAxis' metafile layout (FSetLegendPosition: the bottom, left, top and right bands), the
	/// axis' screen layout (TRtAxis.ArrangeGraphLayout: centred on the graph or on the axis), the
	/// legend's own SetPosition (Top, Bottom, TopInside, BottomInside lay their items by row), and
	/// last lpTopLeftInside, the position the graph designer (part 003) gives a new legend.
	/// </summary>
	public enum TRtLegendPosition : byte
	{
		FreeFloating,
		BottomLeft, BottomRight, LeftTop, LeftCenter, LeftBottom, TopLeft, TopRight, RightTop, RightCenter, RightBottom,
		BottomCenterOfGraph, TopCenterOfGraph, BottomCenterOfAxis, TopCenterOfAxis, LeftCenterOfGraph, RightCenterOfGraph,
		LeftCenterOfAxis, RightCenterOfAxis, LeftTopOfAxis, RightTopOfAxis,
		Top, Bottom, TopInside, BottomInside,
		lpTopLeftInside
	};

	/// <summary>
	/// Where a legend caption takes its colour from.
	/// Order: TRtLegend.SetColors switches on SeriesLineColor, then SeriesAreaForeColor (value
	/// order), and its default branch stores 0, the rich caption's "no override: the font's colour
	/// applies", for any other value. So a third value exists, and it is the default: the
	/// constructor never sets LegendCaptionColorFrom, so a new legend holds ordinal 0, and a
	/// legend whose captions kept their font colour is the plain case. No code names it; it is
	/// called Font here. Stored as a byte in streams, XML and INI.
	/// </summary>
	public enum TRtLegendCaptionColorFrom : byte { Font, SeriesLineColor, SeriesAreaForeColor };

	/// <summary>
	/// TRtLegendItemDrawArgs = record Graphics; Rect; Index end: the sample of one legend item.
	/// A record: the callers fill single fields of Rect in place (Args.Rect.X := ...), pass it by
	/// value to the series' DrawListItem and DrawMergedItems and to OnDrawLegendItem, and reuse it
	/// for the next item. Rect is the item's sample rectangle (the legend's FItemRects entries),
	/// Index the item's index in the legend (a pie legend passes the data index).
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	[TUnitName("RtLegend")]
	public struct TRtLegendItemDrawArgs
	{
		public System.Drawing.Graphics Graphics;
		public System.Drawing.Rectangle Rect;
		public int Index;

		static TRtLegendItemDrawArgs()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtLegend.Units.RtLegend).TypeHandle);
		}
	}

	/// <summary>
	/// OnDrawLegendItem: replaces the item's own sample drawing. Sender is the item (the series,
	/// or the pie chart's palette entry); the record comes by value.
	/// </summary>
	public delegate void TRtLegendItemDrawHandler(Object Sender, TRtLegendItemDrawArgs e);

	/// <summary>
	/// OnGetLegendItemCaption: the record comes by ref, so the handler can replace the caption.
	/// </summary>
	public delegate void TRtLegendItemCaptionEventHandler(Object Sender, ref TRtLegendItemCaptionEventArgs e);
}
