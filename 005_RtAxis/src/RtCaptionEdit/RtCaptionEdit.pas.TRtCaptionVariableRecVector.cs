/*
 * A growable array of caption variable records that keeps a logical count apart from the allocated
 * capacity. Grow and CheckCount enlarge the array in steps of FIncrement, while the Count setter
 * resizes it to exactly the requested length. Clear and Delete change only the count and leave
 * capacity alone. Values exposes the backing array itself, so readers must stop at Count. The
 * remaining methods forward to TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using Borland.Delphi;

namespace RtCaptionEdit
{
    /// <summary>Delphi class TRtCaptionVariableRecVector</summary>
    [Borland.Delphi.TUnitNameAttribute("RtCaptionEdit")]
    public partial class TRtCaptionVariableRecVector
    {
        /// <summary>
        /// Number of records in use; slots at or past this index are not part of the list.
        /// </summary>
        internal int FCount;

        /// <summary>
        /// Length of FArray, which CheckCount only raises in whole multiples of FIncrement.
        /// </summary>
        internal int FCapacity;

        internal int FIncrement;

        internal TRtCaptionVariableRec[] FArray;

        /// <summary>
        /// Resizes to exactly NewCount, growing or shrinking. For example, capacity 10 and count 3
        /// with SetCount(5) gives a 5-slot array, with the first three records copied, and a count
        /// of 5.
        /// </summary>
        internal void SetCount(int NewCount)
        {
            // Skips reallocation only when capacity and count both already equal NewCount.
            if ((NewCount != FCapacity) || (NewCount != FCount))
            {
                FCapacity = NewCount;
                TRtCaptionVariableRec[] NewArray = new TRtCaptionVariableRec[Math.Max(FCapacity, 0)];
                if (this.FArray != null)
                    Array.Copy(this.FArray, NewArray, Math.Min(this.FArray.Length, NewArray.Length));
                this.FArray = NewArray;
                FCount = NewCount;
            }
        }

        /// <summary>
        /// Ensures room for NewCount records and raises, but never lowers, the count. For example,
        /// with capacity 10, CheckCount(11) steps capacity to 20.
        /// </summary>
        internal void CheckCount(int NewCount)
        {
            if (NewCount >= FCapacity)
            {
                while (FCapacity < NewCount)
                    FCapacity += FIncrement;
                TRtCaptionVariableRec[] NewArray = new TRtCaptionVariableRec[Math.Max(FCapacity, 0)];
                if (this.FArray != null)
                    Array.Copy(this.FArray, NewArray, Math.Min(this.FArray.Length, NewArray.Length));
                this.FArray = NewArray;
            }
            // A smaller NewCount leaves FCount unchanged, so this never shrinks the list.
            if (NewCount >= FCount)
                FCount = NewCount;
        }

        public TRtCaptionVariableRecVector()
            : base()
        {
            FIncrement = 10;
            this.FArray = new TRtCaptionVariableRec[FIncrement];
            FCount = 0;
            FCapacity = FIncrement;
        }

        /// <summary>Method TRtCaptionVariableRecVector.Grow</summary>
        public int Grow()
        {
            int Result = 0;
            CheckCount(FCount + 1);
            Result = FCount;
            return Result;
        }

        /// <summary>Method TRtCaptionVariableRecVector.Clear</summary>
        public void Clear()
        {
            FCount = 0;
        }

        /// <summary>Method TRtCaptionVariableRecVector.Delete</summary>
        public void Delete(int Idx)
        {
            if (Idx < FCount)
            {
                if (FCount > (Idx + 1))
                {
                    for (int I = Idx, _stop_ = FCount - 2; I <= _stop_; I++)
                        this.FArray[I] = this.FArray[I + 1];
                }
                FCount--;
            }
        }

        [BrowsableAttribute(false)]
        /// <summary>Property TRtCaptionVariableRecVector.Values</summary>
        public TRtCaptionVariableRec[] Values
        {
            get
            {
                TRtCaptionVariableRec[] Result = default(TRtCaptionVariableRec[]);
                Result = this.FArray;
                return Result;
            }
        }

        [BrowsableAttribute(false)]
        /// <summary>Property TRtCaptionVariableRecVector.Count</summary>
        public int Count
        {
            get
            {
                int Result = 0;
                Result = FCount;
                return Result;
            }

            set
            {
                // Goes through SetCount, so assigning Count also sets capacity to that exact
                // value.
                SetCount(value);
            }
        }

        /// <summary>Method TRtCaptionVariableRecVector.Free</summary>
        public void Free()
        {
            // This and the methods below only forward to TObjectHelper with this instance or the
            // given class.
            TObjectHelper.Free(this);
        }

        /// <summary>Method TRtCaptionVariableRecVector.ClassType</summary>
        public TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>Method TRtCaptionVariableRecVector.ClassName</summary>
        public static string ClassName(TClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        /// <summary>Method TRtCaptionVariableRecVector.ClassNameIs</summary>
        public static bool ClassNameIs(TClass Self, string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        /// <summary>Method TRtCaptionVariableRecVector.ClassParent</summary>
        public static TClass ClassParent(TClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        /// <summary>Method TRtCaptionVariableRecVector.ClassInfo</summary>
        public static Type ClassInfo(TClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        /// <summary>Method TRtCaptionVariableRecVector.InheritsFrom</summary>
        public static bool InheritsFrom(TClass Self, TClass AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        /// <summary>Method TRtCaptionVariableRecVector.MethodAddress</summary>
        public static MemberInfo MethodAddress(TClass Self, string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        /// <summary>Method TRtCaptionVariableRecVector.MethodName</summary>
        public static string MethodName(TClass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>Method TRtCaptionVariableRecVector.FieldAddress</summary>
        public  object FieldAddress(string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>Method TRtCaptionVariableRecVector.Dispatch</summary>
        public  void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }


    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto)]
    public struct TRtCaptionVariableRec
    {
        public int EditStart;
        public int EditLength;
        public string Variable;
        public string Value;
    }
}
