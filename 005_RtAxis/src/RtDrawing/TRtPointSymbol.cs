/*
 * The point symbols that RtDrawing draws. The ordinals are stored and listed: the symbol lists
 * draw entry i as symbol i, TRtPointSymbolSettings starts at Circle while a new list selects
 * entry 5, and the unit's switches list the filled symbols from FiveStar to Nabla in order.
 */
namespace RtDrawing
{
	public enum TRtPointSymbol : byte { Dot, Cross, Ex, Star, FiveStar, Circle, Square, Diamond, Delta, Nabla }
}

namespace RtDrawing.Units
{
	public sealed partial class RtDrawing
	{
		/// <summary>
		/// DrawRoundRect's working record: the fill brush that the light and dark bevel passes
		/// recolour.
		/// </summary>
		internal struct k
		{
			internal System.Drawing.SolidBrush dFill;
		}
	}
}
