/*
 * Growable int list that keeps a count inside a larger backing array and grows it in fixed steps.
 * Reads past Count throw, while writes past Count extend the list.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
namespace RtVectors
{
	[TUnitName("RtVectors")]
	public partial class TRtIntegerVector
	{
		internal int FCount;
		internal int FCapacity;
		internal int FIncrement;
		internal int[] FArray;
		internal int GetValue(int i)
		{
			int Result = default(int);
			// Only the upper bound is checked here, and it raises a localized ERangeError.
			if (i < FCount)
			{
				Result = FArray[i];
			}
			else
			{
				throw ExceptionHelper.CreateFmt((TClass) typeof(ERangeError), RtLocalize.Units.RtLocalize.sVectorIdxOutOfRange, new Object[]{i});
			}
			return Result;
		}
		internal void SetCount(int NewCount)
		{
			// Sets capacity and count to exactly NewCount, shrinking or growing; Array.Resize
			// keeps the leading elements.
			if (NewCount != FCapacity || NewCount != FCount)
			{
				FCapacity = NewCount;
				Array.Resize(ref FArray, Math.Max(FCapacity, 0));
				FCount = NewCount;
			}
		}
		internal void CheckCount(int NewCount)
		{
			if (NewCount >= FCapacity)
			{
				while (FCapacity < NewCount) FCapacity += FIncrement;
				Array.Resize(ref FArray, Math.Max(FCapacity, 0));
			}
			if (NewCount >= FCount) FCount = NewCount;
		}
		internal void SetValue(int i, int n)
		{
			// Writing at index i makes Count at least i+1, and skipped slots read as zero after a
			// resize.
			CheckCount(i + 1);
			FArray[i] = n;
		}
		internal void SetCapacity(int NewCount)
		{
			// Only grows; a smaller value is ignored.
			if (NewCount >= FCapacity)
			{
				FCapacity = NewCount;
				Array.Resize(ref FArray, Math.Max(FCapacity, 0));
			}
		}
		public TRtIntegerVector(): this(0)
		{
		}
		public TRtIntegerVector(int NewCount)
		{
			// The start size also becomes the growth step, and non-positive sizes fall back to
			// 128.
			if (NewCount > 0) FIncrement = NewCount;
			else FIncrement = 128;
			FArray = new int[FIncrement];
			FCount = 0;
			FCapacity = FIncrement;
		}
		public int Add([In] int n)
		{
			int Result = default(int);
			CheckCount(FCount + 1);
			FArray[FCount - 1] = n;
			// Returns the new Count, which is the stored item's index plus one.
			Result = FCount;
			return Result;
		}
		public void Clear()
		{
			// Keeps the array and capacity; old values stay until overwritten.
			FCount = 0;
		}
		public void Delete(int Idx)
		{
			if (Idx < FCount)
			{
				// Shifts later items down by one; indices at or past Count are ignored.
				for (int i = Idx; i < FCount - 1; i++) FArray[i] = FArray[i + 1];
				FCount--;
			}
		}
		[IndexerName("Items"), Browsable(false)]
		public int this[int i]
		{
			get
			{
				return GetValue(i);
			}
			set
			{
				SetValue(i, value);
			}
		}
		[Browsable(false)]
		public int[] Values
		{
			get
			{
				// Returns the backing array itself, which may be longer than Count.
				return FArray;
			}
		}
		[Browsable(false)]
		public int Capacity
		{
			get
			{
				return FCapacity;
			}
			set
			{
				SetCapacity(value);
			}
		}
		[Browsable(false)]
		public int Count
		{
			get
			{
				return FCount;
			}
			set
			{
				SetCount(value);
			}
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		static TRtIntegerVector()
		{
			RuntimeHelpers.RunClassConstructor(typeof(RtVectors.Units.RtVectors).TypeHandle);
		}
	}
	
}
