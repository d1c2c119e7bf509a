/*
 * The graph's smoothing mode (RtGraph2D unit; TRtCustomGraph.SmoothingMode).
 */
namespace RtGraph2D
{
	/// <summary>
	/// How the graph's drawing is smoothed.
	/// Order: TRtCustomGraph.SetHighQuality switches on None, HighSpeed, HighQuality, AntiAlias in
	/// that order (value order), each mapped to the GDI+ mode of that name. The ordinal is the
	/// ItemIndex of the SmoothingModeCombo boxes (graph settings frame, pie settings editor: "the
	/// combo's item order must match the ordinal order"). smNone and sm_None, the names the
	/// markers and the legend test for "no smoothing", are None.
	/// </summary>
	public enum TRtSmoothingMode : byte { None, HighSpeed, HighQuality, AntiAlias, smNone = None, sm_None = None };
}
