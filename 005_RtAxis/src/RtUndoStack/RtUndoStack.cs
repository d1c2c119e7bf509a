/*
 * Exposes the undo stack's action captions as a read-only TStrings, with the newest group at index
 * 0. The redo list reuses this with the redo fields.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
namespace RtUndoStack
{
	[TUnitName("RtUndoStack")]
	public partial class TRtUndoList : TStrings
	{
		protected internal override string Get(int Index)
		{
			string Result = "";
			// Index counts back from the top group: with FUndoGroupIdx=4, Count is 5, Get(0) reads
			// group 4 and Get(4) reads group 0.
			Result = FUndoStack.GetUndoComment(FUndoStack.FUndoGroupIdx - Index);
			return Result;
		}
		protected internal override int GetCount()
		{
			int Result = default(int);
			// A group index of -1 yields an empty list.
			Result = FUndoStack.FUndoGroupIdx + 1;
			return Result;
		}
		/// <summary>
		/// Clear, Delete and Insert do nothing, so TStrings callers cannot change the stack through
		/// this list.
		/// </summary>
		public override void Clear()
		{
		}
		public override void Delete(int Index)
		{
		}
		public override void Insert(int Index, [In] string S)
		{
		}
		static TRtUndoList()
		{
			RuntimeHelpers.RunClassConstructor(typeof(RtUndoStack.Units.RtUndoStack).TypeHandle);
		}
		public TRtUndoList()
		{
		}
	}
	
	[TUnitName("RtUndoStack")]
	public class TRtRedoList : TRtUndoList
	{
		protected internal override string Get(int Index)
		{
			string Result = "";
			// Mirrors the undo list, counting down from FRedoGroupIdx.
			Result = FUndoStack.GetRedoComment(FUndoStack.FRedoGroupIdx - Index);
			return Result;
		}
		protected internal override int GetCount()
		{
			int Result = default(int);
			Result = FUndoStack.FRedoGroupIdx + 1;
			return Result;
		}
		static TRtRedoList()
		{
			RuntimeHelpers.RunClassConstructor(typeof(RtUndoStack.Units.RtUndoStack).TypeHandle);
		}
		public TRtRedoList()
		{
		}
	}
	
}
