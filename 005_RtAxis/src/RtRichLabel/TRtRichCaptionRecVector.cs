/*
 * A growable array of TRtRichCaptionRec values. FArray is the storage, FCapacity its intended
 * length, FCount the used prefix and FIncrement the growth step. Add and indexed writes go through
 * CheckCount, which grows storage in FIncrement steps and raises FCount as needed. Reads throw a
 * range error at or past FCount. The Count setter resizes storage to exactly the new count. Clear
 * and Delete only lower FCount and never shrink the array. The remaining methods forward class and
 * dispatch requests to TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using RtLocalize.Units;

namespace RtRichLabel
{
	/// <summary>
	/// Class: TRtRichCaptionRecVector
	/// </summary>
	[TUnitNameAttribute("RtRichLabel")]
	public partial class TRtRichCaptionRecVector
	{
		/// <summary>
		/// Class reference for TRtRichCaptionRecVector.
		/// </summary>
		public class bt : Borland.Delphi.__na21253d601aa31a4612b438b
		{
			public bt() { FInstanceTypeHandle = typeof(TRtRichCaptionRecVector).TypeHandle; }
		}

		internal int FCount;
		internal int FCapacity;
		/// <summary>
		/// Set once by the constructor to the requested size, or 20. CheckCount relies on it being
		/// positive so that its growth loop ends.
		/// </summary>
		internal int FIncrement;
		internal TRtRichCaptionRec[] FArray;

		internal TRtRichCaptionRec GetValue(int i)
		{
			TRtRichCaptionRec vResult;

			vResult = default(TRtRichCaptionRec);
			// Only the upper bound is checked here. A negative index reaches the array access,
			// which throws the runtime's own IndexOutOfRangeException. The range error below is
			// formatted with the offending index.
			if (i < FCount)
			{
				vResult = FArray[i];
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
			// Sets both capacity and count to NewCount and resizes the array exactly. Growing from
			// 3 to 10 exposes seven default records, and shrinking drops the tail.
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
			// Grows in whole FIncrement steps: capacity 20 with step 20 and NewCount 45 becomes
			// 60. Count is only ever raised here, never lowered.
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
			[In] TRtRichCaptionRec n
		)
		{
			// Writing past Count extends Count to i + 1. Slots skipped over keep whatever the
			// array held: default records, or old records left behind by Clear or Delete.
			CheckCount((i + 1));
			FArray[i] = (TRtRichCaptionRec)n;
		}

		public TRtRichCaptionRecVector()
			: this(0)
		{
		}

		/// <summary>
		/// NewCount sets both the initial storage and the growth step. Zero or a negative value
		/// falls back to 20, and the vector starts empty.
		/// </summary>
		public TRtRichCaptionRecVector(
			[In] int NewCount
		)
		{
			if ((((NewCount > 0))))
			{
				FIncrement = NewCount;
			}
			else
			{
				FIncrement = 20;
			}
			global::System.Array.Resize(ref FArray, global::System.Math.Max(FIncrement, 0));
			FCount = 0;
			FCapacity = FIncrement;
		}

		public int Add(
			[In] TRtRichCaptionRec n
		)
		{
			int vResult;

			// CheckCount raises FCount first, so the new record lands at FCount - 1. The return
			// value is the new count, not the index: the first Add returns 1 and stores at index
			// 0.
			CheckCount((FCount + 1));
			FArray[(FCount - 1)] = (TRtRichCaptionRec)n;
			vResult = FCount;
			return vResult;
		}

		public void Clear()
		{
			// The storage and its old records stay in place. Later indexed writes can make them
			// visible again.
			FCount = 0;
		}

		public void Delete(
			[In] int Pos
		)
		{
			int index;

			// Indexes at or past Count are ignored. Later records shift down one place, and the
			// last used slot keeps a stale copy.
			if ((((Pos < FCount))))
			{
				for (index = Pos; index < FCount - 1; index++)
				{
					FArray[index] = (TRtRichCaptionRec)FArray[(index + 1)];
				}
				FCount = FCount - 1;
			}
		}

		[IndexerName("Items")]
		[BrowsableAttribute(false)]
		public TRtRichCaptionRec this[int i]
		{
			get
			{
				return GetValue(i);
			}
			set
			{
				SetValue(i, (TRtRichCaptionRec)(value));
			}
		}

		[BrowsableAttribute(false)]
		public TRtRichCaptionRec[] Values
		{
			// Returns the storage array itself, sized to capacity, so entries from Count onward
			// are not part of the vector. Array.Resize replaces the array, so a reference taken
			// before growth no longer tracks the vector.
			get
			{
				return (TRtRichCaptionRec[])FArray;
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
		public static string ClassName(TRtRichCaptionRecVector.bt Self)
		{
			return TObjectHelper.ClassName((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
		}

		/// <summary>
		/// method: ClassNameIs
		/// </summary>
		[TMethodAttribute(4u)]
		public static bool ClassNameIs(TRtRichCaptionRecVector.bt Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((Borland.Delphi.__na21253d601aa31a4612b438b)Self, Name);
		}

		/// <summary>
		/// method: ClassParent
		/// </summary>
		[TMethodAttribute(4u)]
		[return: TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
		public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(TRtRichCaptionRecVector.bt Self)
		{
			return TObjectHelper.ClassParent((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
		}

		/// <summary>
		/// method: ClassInfo
		/// </summary>
		[TMethodAttribute(4u)]
		public static global::System.Type ClassInfo(TRtRichCaptionRecVector.bt Self)
		{
			return TObjectHelper.ClassInfo((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
		}

		/// <summary>
		/// method: InheritsFrom
		/// </summary>
		[TMethodAttribute(4u)]
		public static bool InheritsFrom(TRtRichCaptionRecVector.bt Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
		{
			return TObjectHelper.InheritsFrom((Borland.Delphi.__na21253d601aa31a4612b438b)Self, AClass);
		}

		/// <summary>
		/// method: MethodAddress
		/// </summary>
		[TMethodAttribute(4u)]
		public static global::System.Reflection.MemberInfo MethodAddress(TRtRichCaptionRecVector.bt Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((Borland.Delphi.__na21253d601aa31a4612b438b)Self, AName);
		}

		/// <summary>
		/// method: MethodName
		/// </summary>
		[TMethodAttribute(4u)]
		public static string MethodName(TRtRichCaptionRecVector.bt Self, global::System.Reflection.MemberInfo ACode)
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
