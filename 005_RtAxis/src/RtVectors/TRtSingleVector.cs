/*
 * A growable array of float values kept as a used prefix (FCount) of a storage array (FArray)
 * whose intended length is FCapacity. Appends and indexed writes go through CheckCount, which
 * grows storage in FIncrement steps and raises FCount. Reads throw a range error at or past
 * FCount. The Count setter resizes storage exactly to the new count, while the Capacity setter
 * only ever enlarges it. Clear and Delete just lower FCount. The remaining methods forward class
 * and dispatch requests to TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using RtLocalize.Units;

namespace RtVectors
{
	/// <summary>
	/// Class: TRtSingleVector
	/// </summary>
	[TUnitNameAttribute("RtVectors")]
	public partial class TRtSingleVector
	{
		internal int FCount;
		internal int FCapacity;
		/// <summary>
		/// Growth step, fixed by the constructor to the requested size or 128. It must stay
		/// positive for CheckCount's loop to end.
		/// </summary>
		internal int FIncrement;
		internal float[] FArray;

		internal float GetValue(int i)
		{
			float vResult;

			vResult = 0;
			// Only the upper bound is tested. A negative index falls through to the array access
			// and raises the runtime's IndexOutOfRangeException instead of the formatted range
			// error.
			if (i < FCount)
			{
				vResult = (float)FArray[i];
			}
			else
			{
				throw global::Borland.Vcl.ExceptionHelper.CreateFmt((Borland.Delphi.__na21253d601aa31a4612b438b)Borland.Delphi.ERangeError.__n05be4d7d19d6522e3c655bc3.__nb235c1e93c71e7796b98d39c, global::Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize),"RtLocalize:sVectorIdxOutOfRange"), new object[1]{i});
			}
			return vResult;
		}

		internal void SetCount(
			[In] int NewCount
		)
		{
			// Count and capacity both become NewCount, and the array is resized to exactly that
			// length: growing from 2 to 5 adds three zeros, and shrinking discards the tail.
			if ((((NewCount != FCapacity) || (NewCount != FCount))))
			{
				FCapacity = NewCount;
				global::System.Array.Resize(ref FArray, global::System.Math.Max(FCapacity, 0));
				FCount = NewCount;
			}
		}

		internal void CheckCount(
			[In] int NewCount
		)
		{
			// Capacity rises in whole steps: 128 with step 128 and NewCount 300 becomes 384.
			// FCount is raised to NewCount but never lowered.
			if ((((NewCount >= FCapacity))))
			{
				while (((FCapacity < NewCount)))
				{
					FCapacity = FCapacity + FIncrement;
				}
				global::System.Array.Resize(ref FArray, global::System.Math.Max(FCapacity, 0));
			}
			if ((((NewCount >= FCount))))
			{
				FCount = NewCount;
			}
		}

		internal void SetValue(
			[In] int i, 
			[In] float n
		)
		{
			// Writing at i = 10 on a vector of 4 sets Count to 11. Slots 4..9 keep earlier
			// contents: zeros, or values left by Clear or Delete.
			CheckCount((i + 1));
			FArray[i] = (float)n;
		}

		internal void SetCapacity(
			[In] int NewCount
		)
		{
			// Only enlarges storage. A smaller request is ignored, and Count never changes here.
			if (NewCount > FCapacity)
			{
				FCapacity = NewCount;
				global::System.Array.Resize(ref FArray, global::System.Math.Max(FCapacity, 0));
			}
		}

		public TRtSingleVector()
			: this(0)
		{
		}

		public TRtSingleVector(
			[In] int NewCount
		)
		{
			// NewCount is both the initial storage size and the growth step. Zero or less falls
			// back to 128.
			if ((((NewCount > 0))))
			{
				FIncrement = NewCount;
			}
			else
			{
				FIncrement = 128;
			}
			global::System.Array.Resize(ref FArray, global::System.Math.Max(FIncrement, 0));
			FCount = 0;
			FCapacity = FIncrement;
		}

		public int Add(
			[In] float n
		)
		{
			int vResult;

			// The count is raised before the store, so the value goes to index FCount - 1. The new
			// count is returned: the first Add returns 1.
			CheckCount((FCount + 1));
			FArray[(FCount - 1)] = (float)n;
			vResult = FCount;
			return vResult;
		}

		public void Clear()
		{
			// Keeps the storage and its values. Indexed writes past the new count can expose them
			// again.
			FCount = 0;
		}

		public void Delete(
			[In] int Idx
		)
		{
			int index;

			if ((((Idx < FCount))))
			{
				// Shifts later values down one place. The former last slot keeps its old value,
				// and an index at or past Count does nothing.
				for (index = Idx; index < FCount - 1; index++)
				{
					FArray[index] = (float)FArray[(index + 1)];
				}
				FCount = FCount - 1;
			}
		}

		[IndexerName("Items")]
		[BrowsableAttribute(false)]
		public float this[int i]
		{
			get
			{
				return GetValue(i);
			}
			set
			{
				SetValue(i, (float)(value));
			}
		}

		[BrowsableAttribute(false)]
		public float[] Values
		{
			// The live storage array, sized to capacity rather than Count. After a resize,
			// references taken earlier point at the old array.
			get
			{
				return (float[])FArray;
			}
		}

		[BrowsableAttribute(false)]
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

		[BrowsableAttribute(false)]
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

		/// <summary>
		/// method: Free
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		/// <summary>
		/// method: ClassType
		/// </summary>
		[return: TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
		public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// method: ClassName
		/// </summary>
		[TMethodAttribute(4u)]
		public static string ClassName(TRtSingleVector.bs Self)
		{
			return TObjectHelper.ClassName((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
		}

		/// <summary>
		/// method: ClassNameIs
		/// </summary>
		[TMethodAttribute(4u)]
		public static bool ClassNameIs(TRtSingleVector.bs Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((Borland.Delphi.__na21253d601aa31a4612b438b)Self, Name);
		}

		/// <summary>
		/// method: ClassParent
		/// </summary>
		[TMethodAttribute(4u)]
		[return: TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
		public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(TRtSingleVector.bs Self)
		{
			return TObjectHelper.ClassParent((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
		}

		/// <summary>
		/// method: ClassInfo
		/// </summary>
		[TMethodAttribute(4u)]
		public static global::System.Type ClassInfo(TRtSingleVector.bs Self)
		{
			return TObjectHelper.ClassInfo((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
		}

		/// <summary>
		/// method: InheritsFrom
		/// </summary>
		[TMethodAttribute(4u)]
		public static bool InheritsFrom(TRtSingleVector.bs Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
		{
			return TObjectHelper.InheritsFrom((Borland.Delphi.__na21253d601aa31a4612b438b)Self, AClass);
		}

		/// <summary>
		/// method: MethodAddress
		/// </summary>
		[TMethodAttribute(4u)]
		public static global::System.Reflection.MemberInfo MethodAddress(TRtSingleVector.bs Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((Borland.Delphi.__na21253d601aa31a4612b438b)Self, AName);
		}

		/// <summary>
		/// method: MethodName
		/// </summary>
		[TMethodAttribute(4u)]
		public static string MethodName(TRtSingleVector.bs Self, global::System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName((Borland.Delphi.__na21253d601aa31a4612b438b)Self, ACode);
		}

		/// <summary>
		/// method: FieldAddress
		/// </summary>
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		/// <summary>
		/// method: Dispatch
		/// </summary>
		public void Dispatch(
			ref object Message
		)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
