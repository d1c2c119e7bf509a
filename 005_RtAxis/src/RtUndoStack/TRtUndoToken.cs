/*
 * Declares seven undo token kinds, stored in a byte.
 */
namespace RtUndoStack
{
	public enum TRtUndoToken : byte { udProperty, udComponent, udFreeComponent, udEditState, udVectorState, udStartGroup, udStopGroup };
}
