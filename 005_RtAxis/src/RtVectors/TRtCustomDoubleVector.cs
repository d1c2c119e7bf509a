/*
 * Stores a growable array of doubles and keeps running statistics over it: minimum, maximum, their
 * indices, sum, and whether the values strictly ascend. Minimum, maximum, their indices and the
 * sum are each kept twice, once counting and once skipping the indices flagged as outliers. The
 * statistics are computed lazily: FLastCount marks how many leading values are already folded in,
 * and every statistics getter first calls CheckMinMax to fold in the rest. SetValue, Insert and
 * Delete patch the statistics when they can, or call OutOfRange to reset them for a full rescan
 * when an extreme is lost. After a change, the series and pie charts held in FRelatedSeries are
 * told to redraw or reread. The remaining members fit the vector into the component framework by
 * handing each call to the helper classes.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;

namespace RtVectors
{
    [TUnitName("RtVectors")]
    public partial class TRtCustomDoubleVector : global::System.ComponentModel.Component, System.IDisposable, Borland.Vcl.IComponent, Borland.Vcl.IPersistent
    {
        public partial class TRtCustomDoubleVectorEnum
        {
            /// <summary>
            /// Position of the element Current returns. It is -1 until the first MoveNext.
            /// </summary>
            internal int FIndex;
            internal TRtCustomDoubleVector FVector;
            /// <summary>
            /// Holds a reference to the vector, not a copy, so enumeration sees values written
            /// while it runs.
            /// </summary>
            public TRtCustomDoubleVectorEnum(TRtCustomDoubleVector AVector)
            {
                // Starting at -1 makes the first successful MoveNext land on index 0. Reading
                // Current before that indexes the array at -1, which passes the Count check and
                // fails on the array access.
                FIndex = -1;
                FVector = AVector;
            }
            [System.ComponentModel.Browsable(false)]
            public double Current { get { return GetCurrent(); } }
            /// <summary>
            /// Reads through the vector's indexer, so the GetValue range check applies to every
            /// read.
            /// </summary>
            public double GetCurrent() { double Result = default(double); Result = FVector[FIndex]; return Result; }
            /// <summary>
            /// Advances only while another element exists, and otherwise leaves FIndex where it is.
            /// With Count 3, FIndex goes -1, 0, 1, 2; the fourth call sees 2 &lt; 2 as false and
            /// returns false.
            /// </summary>
            public bool MoveNext()
            {
                bool Result = default(bool);
                // Count is read on every call, not captured once, so values appended during a loop
                // are still visited.
                Result = FIndex < FVector.Count - 1;
                if (Result)
                    FIndex++;
                return Result;
            }
            /// <summary>
            /// Free and the class-information members below pass the call to TObjectHelper with
            /// this object or its class reference.
            /// </summary>
            public void Free()
            {
                TObjectHelper.Free(this);
            }
            [return: TAliasType(typeof(TClass))]
            public TClass ClassType()
            {
                return TObjectHelper.ClassType(this);
            }
            /// <summary>
            /// Class procedures take the class reference object as Self in place of an instance.
            /// </summary>
            [Borland.Delphi.TMethod(TMethodKind.mkClassProcedure)]
            public static string ClassName(__TRtCustomDoubleVectorEnum Self)
            {
                return TObjectHelper.ClassName(Self);
            }
            [Borland.Delphi.TMethod(TMethodKind.mkClassProcedure)]
            public static bool ClassNameIs(__TRtCustomDoubleVectorEnum Self, [In] string Name)
            {
                return TObjectHelper.ClassNameIs(Self, Name);
            }
            [Borland.Delphi.TMethod(TMethodKind.mkClassProcedure)]
            [return: TAliasType(typeof(TClass))]
            public static TClass ClassParent(__TRtCustomDoubleVectorEnum Self)
            {
                return TObjectHelper.ClassParent(Self);
            }
            [Borland.Delphi.TMethod(TMethodKind.mkClassProcedure)]
            public static System.Type ClassInfo(__TRtCustomDoubleVectorEnum Self)
            {
                return TObjectHelper.ClassInfo(Self);
            }
            [Borland.Delphi.TMethod(TMethodKind.mkClassProcedure)]
            public static bool InheritsFrom(__TRtCustomDoubleVectorEnum Self, TClass AClass)
            {
                return TObjectHelper.InheritsFrom(Self, AClass);
            }
            [Borland.Delphi.TMethod(TMethodKind.mkClassProcedure)]
            public static System.Reflection.MemberInfo MethodAddress(__TRtCustomDoubleVectorEnum Self, [In] string AName)
            {
                return TObjectHelper.MethodAddress(Self, AName);
            }
            [Borland.Delphi.TMethod(TMethodKind.mkClassProcedure)]
            public static string MethodName(__TRtCustomDoubleVectorEnum Self, System.Reflection.MemberInfo ACode)
            {
                return TObjectHelper.MethodName(Self, ACode);
            }
            public object FieldAddress([In] string AName)
            {
                return TObjectHelper.FieldAddress(this, AName);
            }
            public void Dispatch(ref object Message)
            {
                TObjectHelper.Dispatch(this, ref Message);
            }
            /// <summary>
            /// Forces the class constructor of the RtVectors unit type to run before this class is
            /// used.
            /// </summary>
            static TRtCustomDoubleVectorEnum()
            {
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtVectors.Units.RtVectors).TypeHandle);
            }
            [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
            public class __TRtCustomDoubleVectorEnum : TClass
            {
                /// <summary>
                /// The one shared class reference object for the enumerator, set by the static
                /// constructor below.
                /// </summary>
                public static __TRtCustomDoubleVectorEnum Instance;
                public __TRtCustomDoubleVectorEnum()
                {
                    FInstanceTypeHandle = typeof(TRtCustomDoubleVectorEnum).TypeHandle;
                }
                /// <summary>
                /// Virtual, so creation through a class reference builds an enumerator over the
                /// given vector.
                /// </summary>
                public virtual object Create(TRtCustomDoubleVector AVector)
                {
                    return new TRtCustomDoubleVectorEnum(AVector);
                }
                /// <summary>
                /// Fills Instance first, then makes sure the enumerator's own static constructor
                /// has also run.
                /// </summary>
                static __TRtCustomDoubleVectorEnum()
                {
                    Instance = new __TRtCustomDoubleVectorEnum();
                    global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtCustomDoubleVectorEnum).TypeHandle);
                }
            }
        }
        // Fields; protected internal, since the series, the axes and the derived vectors use them.
        protected internal double[] FArray;
        /// <summary>
        /// Number of values in use. FArray is usually longer; slots at FCount and beyond hold
        /// leftovers.
        /// </summary>
        protected internal int FCount;
        /// <summary>
        /// Kept equal to the length of FArray by CheckCount and SetCapacity.
        /// </summary>
        protected internal int FCapacity;
        /// <summary>
        /// Step by which CheckCount grows the array. SetIncrement keeps it at 128 or more.
        /// </summary>
        protected internal int FIncrement;
        /// <summary>
        /// How many leading values are already folded into the statistics fields. Values from
        /// FLastCount up to FCount - 1 are pending until CheckMinMax runs, and setting this to 0
        /// forces a full rescan.
        /// </summary>
        protected internal int FLastCount;
        /// <summary>
        /// True while each non-outlier value is strictly greater than the previous non-outlier
        /// value. A repeated value makes it false.
        /// </summary>
        protected internal bool FOnlyAscending;
        /// <summary>
        /// Listeners told about changes. An entry that is not a TRtSeries is cast to TRtPieChart.
        /// </summary>
        protected internal global::Borland.Vcl.TList FRelatedSeries;
        /// <summary>
        /// Indices flagged as outliers, in the order they were added. AddOutlier prevents
        /// duplicates.
        /// </summary>
        protected internal TRtIntegerVector FOutliers;
        /// <summary>
        /// Mirrors whether FOutliers has entries, so the outlier scans and branches can be skipped
        /// when it is empty.
        /// </summary>
        protected internal bool FAnyOutliers;
        /// <summary>
        /// Sum over non-outlier values only. FSumIncludingOutliers covers every folded value.
        /// </summary>
        protected internal double FSum;
        protected internal double FSumIncludingOutliers;
        /// <summary>
        /// FMinimum and FMaximum skip outliers. They start at plus and minus MaxDouble so the first
        /// value scanned replaces both.
        /// </summary>
        protected internal double FMinimum;
        protected internal double FMaximum;
        /// <summary>
        /// Indices of the current extremes. Insert and Delete shift them when values move, and
        /// ResetRanges sets them to -1.
        /// </summary>
        protected internal int FMinimumIdx;
        protected internal int FMaximumIdx;
        protected internal double FMinimumIncludingOutliers;
        protected internal double FMaximumIncludingOutliers;
        protected internal int FMinimumIncludingOutliersIdx;
        protected internal int FMaximumIncludingOutliersIdx;
        /// <summary>
        /// Set once Dispose has run, so a second Dispose does nothing.
        /// </summary>
        protected internal bool Disposed_;
        /// <summary>
        /// Every sum update passes through here. A NaN or infinite value, or a sum that overflows
        /// to infinity, raises OverflowException before the assignment, so the sum field keeps its
        /// earlier value.
        /// </summary>
        private static double CheckFinite(double Value)
        {
            if (double.IsNaN(Value) || double.IsInfinity(Value))
                throw new OverflowException();
            return Value;
        }
        /// <summary>
        /// Virtual so derived vectors can report a different count. Count and CheckMinMax both read
        /// it through this method.
        /// </summary>
        internal virtual int GetCount()
        {
            int Result = default(int);
            Result = FCount;
            return Result;
        }
        /// <summary>
        /// Makes room for NewCount values and raises FCount if needed, but never lowers it. The
        /// capacity grows in whole FIncrement steps: with capacity 128 and increment 128, NewCount
        /// 300 grows it to 256, then 384.
        /// </summary>
        internal void CheckCount(int NewCount)
        {
            if (NewCount >= FCapacity)
            {
                while (FCapacity < NewCount)
                    FCapacity += FIncrement;
                Array.Resize(ref FArray, FCapacity);
            }
            // The >= test lets SetValue on an existing index leave the count unchanged.
            if (NewCount >= FCount)
                FCount = NewCount;
        }
        /// <summary>
        /// Ignores any value not above FCount, so the array can shrink only down to just above the
        /// values in use, never below them.
        /// </summary>
        internal void SetCapacity(int Value)
        {
            if (Value > FCount)
            {
                if (Value != FCapacity)
                {
                    Array.Resize(ref FArray, Value);
                    FCapacity = Value;
                }
            }
        }
        /// <summary>
        /// Values below 128 are silently ignored and the old increment stays.
        /// </summary>
        internal void SetIncrement(int Value)
        {
            if (Value >= 128)
                FIncrement = Value;
        }
        /// <summary>
        /// Changes the outlier flag only when it differs from the current state, so setting a flag
        /// to the value it already has leaves the statistics untouched.
        /// </summary>
        internal void SetOutlier(int i, bool Value)
        {
            if (IsOutlier(i))
            {
                if (!Value)
                    RemoveOutlier(i);
            }
            else if (Value)
                AddOutlier(i);
        }
        /// <summary>
        /// Folds the pending values FLastCount to FCount - 1 into the statistics, so repeated reads
        /// cost nothing until new values arrive. Each value updates the including-outliers fields.
        /// Only non-outlier values also update the plain fields and the ascending flag.
        /// </summary>
        internal virtual void CheckMinMax()
        {
            if (FAnyOutliers)
            {
                // The ascending check compares each non-outlier value with the previous
                // non-outlier value. This walk finds that value in the part already scanned,
                // skipping trailing outliers. With outliers at 4 and 5 and FLastCount 6, oldIdx
                // ends at 3.
                int oldIdx = FLastCount - 1;
                while (oldIdx >= 0 && IsOutlier(oldIdx))
                    oldIdx--;
                int TempForEndVar3 = FCount - 1;
                // Outliers are skipped when comparing neighbours, so with values 1, 9, 2 and index
                // 1 an outlier, 2 is compared with 1 and the values still count as ascending.
                for (int i = FLastCount; i <= TempForEndVar3; i++)
                {
                    if (FArray[i] < FMinimumIncludingOutliers)
                    {
                        FMinimumIncludingOutliers = FArray[i];
                        FMinimumIncludingOutliersIdx = i;
                    }
                    if (FArray[i] > FMaximumIncludingOutliers)
                    {
                        FMaximumIncludingOutliers = FArray[i];
                        FMaximumIncludingOutliersIdx = i;
                    }
                    FSumIncludingOutliers = CheckFinite(FSumIncludingOutliers + FArray[i]);
                    if (!IsOutlier(i))
                    {
                        if (FArray[i] < FMinimum)
                        {
                            FMinimum = FArray[i];
                            FMinimumIdx = i;
                        }
                        if (FArray[i] > FMaximum)
                        {
                            FMaximum = FArray[i];
                            FMaximumIdx = i;
                        }
                        // oldIdx is -1 only when no earlier non-outlier exists. The first such
                        // value then sets nothing and only becomes the reference for the next one.
                        if (oldIdx >= 0)
                            FOnlyAscending = FOnlyAscending && FArray[i] > FArray[oldIdx];
                        oldIdx = i;
                        FSum = CheckFinite(FSum + FArray[i]);
                    }
                }
            }
            else
            {
                // With no outliers both sets of statistics are the same, so one comparison updates
                // both index fields and the values are copied across after the loop.
                int TempForEndVar = FCount - 1;
                for (int i = FLastCount; i <= TempForEndVar; i++)
                {
                    if (FArray[i] < FMinimum)
                    {
                        FMinimum = FArray[i];
                        FMinimumIdx = i;
                        FMinimumIncludingOutliersIdx = i;
                    }
                    if (FArray[i] > FMaximum)
                    {
                        FMaximum = FArray[i];
                        FMaximumIdx = i;
                        FMaximumIncludingOutliersIdx = i;
                    }
                    // Compares each value with its direct predecessor. For 1, 3, 2 the test 3 > 1
                    // holds and 2 > 3 fails, so the flag becomes false and stays false until
                    // ResetRanges.
                    if (i > 0)
                        FOnlyAscending = FOnlyAscending && FArray[i] > FArray[i - 1];
                    FSum = CheckFinite(FSum + FArray[i]);
                }
                FMaximumIncludingOutliers = FMaximum;
                FMinimumIncludingOutliers = FMinimum;
                FSumIncludingOutliers = FSum;
            }
            // Marks every value as folded, so the getters skip the next scan until the count grows
            // again.
            FLastCount = Count;
        }
        /// <summary>
        /// Each statistics getter has the same form: fold in pending values if the count has grown
        /// since the last scan, then return the cached field. On an empty vector after ResetRanges,
        /// Minimum reads MaxDouble and the index getters read -1.
        /// </summary>
        internal virtual double GetMinimum()
        {
            double Result = default(double);
            if (FLastCount < FCount)
                CheckMinMax();
            Result = FMinimum;
            return Result;
        }
        internal virtual double GetMaximum()
        {
            double Result = default(double);
            if (FLastCount < FCount)
                CheckMinMax();
            Result = FMaximum;
            return Result;
        }
        internal virtual double GetMinimumIncludingOutliers()
        {
            double Result = default(double);
            if (FLastCount < FCount)
                CheckMinMax();
            Result = FMinimumIncludingOutliers;
            return Result;
        }
        internal virtual double GetMaximumIncludingOutliers()
        {
            double Result = default(double);
            if (FLastCount < FCount)
                CheckMinMax();
            Result = FMaximumIncludingOutliers;
            return Result;
        }
        internal virtual int GetMinimumIdx()
        {
            int Result = default(int);
            if (FLastCount < FCount)
                CheckMinMax();
            Result = FMinimumIdx;
            return Result;
        }
        internal virtual int GetMaximumIdx()
        {
            int Result = default(int);
            if (FLastCount < FCount)
                CheckMinMax();
            Result = FMaximumIdx;
            return Result;
        }
        internal virtual int GetMinimumIdxIncludingOutliers()
        {
            int Result = default(int);
            if (FLastCount < FCount)
                CheckMinMax();
            Result = FMinimumIncludingOutliersIdx;
            return Result;
        }
        internal virtual int GetMaximumIdxIncludingOutliers()
        {
            int Result = default(int);
            if (FLastCount < FCount)
                CheckMinMax();
            Result = FMaximumIncludingOutliersIdx;
            return Result;
        }
        /// <summary>
        /// Stays true for a vector with zero or one non-outlier values, since no pair has been
        /// compared.
        /// </summary>
        internal virtual bool GetOnlyAscending()
        {
            bool Result = default(bool);
            if (FLastCount < FCount)
                CheckMinMax();
            Result = FOnlyAscending;
            return Result;
        }
        /// <summary>
        /// The sum is kept by adding values in and subtracting them out, not by summing again, so
        /// floating-point rounding can build up over many edits.
        /// </summary>
        internal virtual double GetSum()
        {
            double Result = default(double);
            if (FLastCount < FCount)
                CheckMinMax();
            Result = FSum;
            return Result;
        }
        internal virtual double GetSumIncludingOutliers()
        {
            double Result = default(double);
            if (FLastCount < FCount)
                CheckMinMax();
            Result = FSumIncludingOutliers;
            return Result;
        }
        /// <summary>
        /// Makes each series reread from the start by zeroing its LastCount. Pie charts are only
        /// marked modified.
        /// </summary>
        internal void ResetRelatedSeries()
        {
            if (FRelatedSeries != null)
            {
                int TempForEndVar = FRelatedSeries.Count - 1;
                for (int i = 0; i <= TempForEndVar; i++)
                {
                    // The as cast gives null for anything that is not a Component, so the is test
                    // then fails and the entry takes the pie chart branch.
                    if (FRelatedSeries[i] as global::System.ComponentModel.Component is RtSeries.TRtSeries)
                        (FRelatedSeries[i] as RtSeries.TRtSeries).LastCount = 0;
                    else
                        (FRelatedSeries[i] as RtPieDonut.TRtPieChart).Modified();
                }
            }
        }
        /// <summary>
        /// Lighter than ResetRelatedSeries: ordinary series get PointsModified. Function series are
        /// still reset to reread everything.
        /// </summary>
        internal void InvalidateRelatedSeries()
        {
            if (FRelatedSeries != null)
            {
                int TempForEndVar = FRelatedSeries.Count - 1;
                for (int i = 0; i <= TempForEndVar; i++)
                {
                    if (FRelatedSeries[i] as global::System.ComponentModel.Component is RtSeries.TRtSeries)
                    {
                        if (FRelatedSeries[i] as global::System.ComponentModel.Component is RtFunctionSeries.TRtFunctionSeries)
                            (FRelatedSeries[i] as RtSeries.TRtSeries).LastCount = 0;
                        else
                            (FRelatedSeries[i] as RtSeries.TRtSeries).PointsModified();
                    }
                    else
                    {
                        (FRelatedSeries[i] as RtPieDonut.TRtPieChart).Modified();
                    }
                }
            }
        }
        /// <summary>
        /// Returns all statistics to their empty state and sets FLastCount to 0, so the next getter
        /// rescans the whole array through CheckMinMax.
        /// </summary>
        internal void ResetRanges()
        {
            FLastCount = 0;
            FMinimum = Borland.Vcl.Units.Math.MaxDouble;
            FMaximum = -Borland.Vcl.Units.Math.MaxDouble;
            FMinimumIncludingOutliers = Borland.Vcl.Units.Math.MaxDouble;
            FMaximumIncludingOutliers = -Borland.Vcl.Units.Math.MaxDouble;
            FMinimumIdx = -1;
            FMaximumIdx = -1;
            FMinimumIncludingOutliersIdx = -1;
            FMaximumIncludingOutliersIdx = -1;
            FSum = 0;
            FSumIncludingOutliers = 0;
            FOnlyAscending = true;
        }
        /// <summary>
        /// Used when an edit removes an extreme or changes the outlier set. The statistics cannot
        /// be patched then, so they are dropped and every listener rereads from the start.
        /// </summary>
        internal void OutOfRange()
        {
            ResetRanges();
            ResetRelatedSeries();
        }
        /// <summary>
        /// Only the upper bound is checked against Count. An index past Count raises ERangeError
        /// with the localized message. A negative index goes on to the array access and fails there
        /// with IndexOutOfRangeException.
        /// </summary>
        protected internal virtual double GetValue(int i)
        {
            double Result = default(double);
            if (i < Count)
                Result = FArray[i];
            else
                throw ExceptionHelper.CreateFmt(ERangeError.Instance, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sVectorIdxOutOfRange"), new object[] {
            i});
            return Result;
        }
        /// <summary>
        /// Writes one value and keeps the statistics coherent: it patches them in place when it
        /// can, or falls back to OutOfRange when an extreme might change.
        /// </summary>
        protected internal virtual void SetValue(int i, double n)
        {
            bool OutOfRange_ = false;
            // Writing past the end extends the vector. Slots skipped over keep what the array
            // holds: zero in newly grown space, or earlier values left behind by Clear or Delete.
            CheckCount(i + 1);
            // Writing the same value to a slot that is already folded in, or to slot FLastCount
            // itself, does nothing further. Listeners are notified only when something may have
            // changed.
            if (i > FLastCount || n != FArray[i])
            {
                // Only slots already folded into the statistics need patching. Slots at or after
                // FLastCount are picked up by the next CheckMinMax.
                if (i < FLastCount)
                {
                    // The new value gives no way to find where the old extreme went. So replacing
                    // the slot that holds an extreme, or storing a value beyond one, forces a full
                    // rescan through OutOfRange instead of a patch.
                    if (FMaximumIncludingOutliersIdx == i || FMinimumIncludingOutliersIdx == i || FMaximumIdx == i || FMinimumIdx == i || n > FMaximumIncludingOutliers || n < FMinimumIncludingOutliers || (!IsOutlier(i) && (n > FMaximum || n < FMinimum)))
                        OutOfRange_ = true;
                    else
                    {
                        // The old value is taken out and the new one added. A sum of 10 with slot
                        // value 3 rewritten to 5 gives 10 - 3 + 5 = 12.
                        FSumIncludingOutliers = CheckFinite(FSumIncludingOutliers - FArray[i]);
                        FSumIncludingOutliers = CheckFinite(FSumIncludingOutliers + n);
                        // An outlier slot never counted toward FSum, so only non-outlier slots
                        // change it.
                        if (FAnyOutliers)
                        {
                            if (!IsOutlier(i))
                            {
                                FSum = CheckFinite(FSum - FArray[i]);
                                FSum = CheckFinite(FSum + n);
                            }
                        }
                        else
                            FSum = FSumIncludingOutliers;
                    }
                }
                // Stored only after the patching above, because those steps read the old value in
                // FArray[i].
                FArray[i] = n;
                // A full rescan resets the related series as well. A patched edit only asks them
                // to redraw.
                if (OutOfRange_)
                    OutOfRange();
                else
                    InvalidateRelatedSeries();
            }
        }
        /// <summary>
        /// Creates the component with 128 empty slots. The minimum starts at MaxDouble and the
        /// maximum at -MaxDouble, so the first scanned value replaces both.
        /// </summary>
        public TRtCustomDoubleVector(global::System.ComponentModel.Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
            FIncrement = 128;
            Array.Resize(ref FArray, FIncrement);
            FCount = 0;
            FCapacity = FIncrement;
            FLastCount = 0;
            FOnlyAscending = true;
            FMinimum = Borland.Vcl.Units.Math.MaxDouble;
            FMaximum = -Borland.Vcl.Units.Math.MaxDouble;
            // The listener list and outlier list are owned here and freed in Dispose.
            FRelatedSeries = new global::Borland.Vcl.TList();
            FOutliers = new TRtIntegerVector();
        }
        /// <summary>
        /// Frees the owned lists before the base component disposes. The Disposed_ flag makes a
        /// repeated call return without freeing anything twice.
        /// </summary>
        public virtual new void Dispose()
        {
            if (!Disposed_)
            {
                FRelatedSeries.Free();
                FOutliers.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }
        /// <summary>
        /// Appends through SetValue at index FCount, which grows the array and leaves the new value
        /// pending for CheckMinMax. Returns the new count, not the new value's index: Add on an
        /// empty vector returns 1.
        /// </summary>
        public int Add([In] double n)
        {
            int Result = default(int);
            SetValue(FCount, n);
            Result = FCount;
            return Result;
        }
        /// <summary>
        /// Shifts values at Idx and above one slot up, then writes n at Idx. Returns the new count.
        /// </summary>
        public int Insert(int Idx, [In] double n)
        {
            int Result = default(int);
            // Idx may equal FCount, which appends. Anything larger raises ERangeError.
            if (Idx > FCount)
                throw ExceptionHelper.CreateFmt(ERangeError.Instance, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sVectorIdxOutOfRange"), new object[] {
            Idx});
            if (Idx == FCount)
                Result = Add(n);
            else
            {
                // Outlier flags follow their values: each flagged index at or above Idx moves up
                // by one.
                if (FAnyOutliers)
                {
                    int TempForEndVar4 = FOutliers.Count - 1;
                    for (int i = 0; i <= TempForEndVar4; i++)
                    {
                        if (FOutliers[i] >= Idx)
                            FOutliers.Values[i]++;
                    }
                }
                // Grows the count first so the shift loop below has room for the last value.
                CheckCount(FCount + 1);
                // Copies from the top down so no value is overwritten before it moves. With values
                // a, b, c and Idx 1, c goes to slot 3, then b to slot 2.
                for (int i = FCount - 2; i >= Idx; i--)
                    FArray[i + 1] = FArray[i];
                // When the insert point lies inside the scanned part, the scanned part grows by
                // one, because its values moved up rather than left the scan.
                if (Idx < FLastCount)
                    FLastCount++;
                // Zeroing the slot makes SetValue subtract 0 from the sums, so the new value is
                // only added and not swapped for the old occupant.
                FArray[Idx] = 0;
                // Extremes at or after Idx moved up one slot. After this no extreme index equals
                // Idx, so SetValue patches the sums unless n sets a new extreme.
                if (Idx <= FMinimumIdx)
                    FMinimumIdx++;
                if (Idx <= FMaximumIdx)
                    FMaximumIdx++;
                if (Idx <= FMinimumIncludingOutliersIdx)
                    FMinimumIncludingOutliersIdx++;
                if (Idx <= FMaximumIncludingOutliersIdx)
                    FMaximumIncludingOutliersIdx++;
                // For Idx at or beyond FLastCount, SetValue only stores n and leaves it for the
                // next scan.
                SetValue(Idx, n);
                // Series whose YData is this vector shift their linked markers to match. Pie
                // charts are marked modified.
                int TempForEndVar3 = FRelatedSeries.Count - 1;
                for (int i = 0; i <= TempForEndVar3; i++)
                {
                    if (FRelatedSeries[i] as global::System.ComponentModel.Component is RtSeries.TRtSeries)
                    {
                        if (object.Equals((object)(FRelatedSeries[i] as RtSeries.TRtSeries).YData, (object)this))
                            (FRelatedSeries[i] as RtSeries.TRtSeries).ValueInsertedLinkedMarkers(Idx);
                    }
                    else
                    {
                        (FRelatedSeries[i] as RtPieDonut.TRtPieChart).Modified();
                    }
                }
                Result = FCount;
            }
            return Result;
        }
        /// <summary>
        /// Removes the value at Idx and closes the gap. An Idx at or past FCount is ignored without
        /// error. WithLinkedMarkers false leaves markers on the related series untouched.
        /// </summary>
        public void Delete(int Idx, [Optional, DefaultParameterValue(true)]bool WithLinkedMarkers)
        {
            if (Idx < FCount)
            {
                // The value leaves the sums before the shift overwrites it.
                FSumIncludingOutliers = CheckFinite(FSumIncludingOutliers - FArray[Idx]);
                if (FAnyOutliers)
                {
                    if (!IsOutlier(Idx))
                        FSum = CheckFinite(FSum - FArray[Idx]);
                }
                else
                    FSum = FSumIncludingOutliers;
                // Flags for the deleted index are dropped and those above it move down by one,
                // matching the shifted values.
                if (FAnyOutliers)
                {
                    int TempForEndVar6 = FOutliers.Count - 1;
                    // Walks backward so deleting entry j does not move entries still to be
                    // visited.
                    for (int j = TempForEndVar6; j >= 0; j--)
                    {
                        if (FOutliers[j] == Idx)
                            FOutliers.Delete(j);
                        else if (FOutliers[j] > Idx)
                            FOutliers.Values[j]--;
                    }
                    // Deleting the only outlier clears the flag, so later code takes the
                    // no-outlier branches.
                    FAnyOutliers = FOutliers.Count > 0;
                }
                // Nothing needs to move when the last value is deleted.
                if (FCount > Idx + 1)
                {
                    int TempForEndVar4 = FCount - 2;
                    for (int i = Idx; i <= TempForEndVar4; i++)
                        FArray[i] = FArray[i + 1];
                }
                // Runs before FCount drops, so DeleteLinkedMarkers sees the vector at its previous
                // length.
                if (WithLinkedMarkers)
                {
                    int TempForEndVar7 = FRelatedSeries.Count - 1;
                    for (int i = 0; i <= TempForEndVar7; i++)
                    {
                        if (FRelatedSeries[i] as global::System.ComponentModel.Component is RtSeries.TRtSeries)
                        {
                            if (object.Equals((object)(FRelatedSeries[i] as RtSeries.TRtSeries).YData, (object)this))
                                (FRelatedSeries[i] as RtSeries.TRtSeries).DeleteLinkedMarkers(Idx);
                        }
                    }
                }
                FCount = FCount - 1;
                // Keeps FLastCount within the scanned prefix after values moved down.
                if (Idx < FLastCount)
                    FLastCount--;
                // After deleting an extreme the next one is unknown, so the statistics are
                // rebuilt on the next read. Otherwise the series are only made to reread their
                // values.
                if (Idx == FMinimumIncludingOutliersIdx || Idx == FMaximumIncludingOutliersIdx || Idx == FMinimumIdx || Idx == FMaximumIdx)
                    OutOfRange();
                else
                {
                    // The deleted index was not an extreme, so the extremes stay valid. Indices
                    // above Idx move down one slot.
                    if (Idx < FMinimumIdx)
                        FMinimumIdx--;
                    if (Idx < FMaximumIdx)
                        FMaximumIdx--;
                    if (Idx < FMinimumIncludingOutliersIdx)
                        FMinimumIncludingOutliersIdx--;
                    if (Idx < FMaximumIncludingOutliersIdx)
                        FMaximumIncludingOutliersIdx--;
                    ResetRelatedSeries();
                }
            }
        }
        /// <summary>
        /// True when values have been added since the last statistics scan, for example by Add,
        /// before any getter folds them in.
        /// </summary>
        public virtual bool IsChanged()
        {
            bool Result = default(bool);
            Result = FLastCount < FCount;
            return Result;
        }
        /// <summary>
        /// Sets the count to zero but keeps the array and its capacity, so the old values stay in
        /// memory until overwritten.
        /// </summary>
        public void Clear([Optional, DefaultParameterValue(true)]bool WithLinkedMarkers)
        {
            FCount = 0;
            FAnyOutliers = false;
            if (FOutliers != null)
                FOutliers.Clear();
            ResetRanges();
            if (FRelatedSeries != null)
            {
                int TempForEndVar7 = FRelatedSeries.Count - 1;
                for (int i = 0; i <= TempForEndVar7; i++)
                {
                    // Series get RangesModified. Series whose YData is this vector also lose their
                    // linked markers when WithLinkedMarkers is true. Pie charts are marked
                    // modified.
                    if (FRelatedSeries[i] as global::System.ComponentModel.Component is RtSeries.TRtSeries)
                    {
                        if (WithLinkedMarkers)
                        {
                            if (object.Equals((object)(FRelatedSeries[i] as RtSeries.TRtSeries).YData, (object)this))
                                (FRelatedSeries[i] as RtSeries.TRtSeries).ClearLinkedMarkers();
                        }
                        (FRelatedSeries[i] as RtSeries.TRtSeries).RangesModified();
                    }
                    else
                    {
                        (FRelatedSeries[i] as RtPieDonut.TRtPieChart).Modified();
                    }
                }
            }
        }
        /// <summary>
        /// Linear search of the outlier list, so each call costs time in proportion to the number
        /// of outliers. It returns false at once when none exist.
        /// </summary>
        public bool IsOutlier(int Idx)
        {
            bool Result = default(bool);
            Result = false;
            if (FAnyOutliers)
            {
                int TempForEndVar3 = FOutliers.Count - 1;
                for (int i = 0; i <= TempForEndVar3; i++)
                {
                    if (FOutliers[i] == Idx)
                    {
                        Result = true;
                        break;
                    }
                }
            }
            return Result;
        }
        /// <summary>
        /// Adding a flag changes which values count toward Minimum, Maximum and Sum, so the
        /// statistics are reset for a full rescan. The index is not checked against Count.
        /// </summary>
        public void AddOutlier(int Idx)
        {
            if (!IsOutlier(Idx))
            {
                FAnyOutliers = true;
                FOutliers.Add(Idx);
                OutOfRange();
            }
        }
        /// <summary>
        /// Removes the first entry equal to Idx. AddOutlier keeps entries unique, so that is the
        /// only one. An index that is not flagged causes no reset.
        /// </summary>
        public void RemoveOutlier(int Idx)
        {
            if (FAnyOutliers)
            {
                int TempForEndVar5 = FOutliers.Count - 1;
                for (int i = 0; i <= TempForEndVar5; i++)
                {
                    if (FOutliers[i] == Idx)
                    {
                        FOutliers.Delete(i);
                        FAnyOutliers = FOutliers.Count > 0;
                        OutOfRange();
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Does nothing when no outliers exist, which avoids a needless rescan and a listener
        /// reset.
        /// </summary>
        public void ClearOutlieres()
        {
            if (FAnyOutliers)
            {
                FOutliers.Clear();
                FAnyOutliers = false;
                OutOfRange();
            }
        }
        /// <summary>
        /// Returns a new enumerator each call, so nested foreach loops over the same vector do not
        /// share a position.
        /// </summary>
        public TRtCustomDoubleVectorEnum GetEnumerator()
        {
            TRtCustomDoubleVectorEnum Result = default(TRtCustomDoubleVectorEnum);
            Result = new TRtCustomDoubleVectorEnum(this);
            return Result;
        }
        /// <summary>
        /// Reads and writes go through GetValue and SetValue, so indexed writes past the end extend
        /// the vector and notify listeners.
        /// </summary>
        [IndexerName("Items")]
        [System.ComponentModel.Browsable(false)]
        public double this[int i] { get { return GetValue(i); } set { SetValue(i, value); } }
        /// <summary>
        /// get_Outliers and set_Outliers are the indexed accessors for the outlier flag of one
        /// value.
        /// </summary>
        public bool get_Outliers(int Idx)
        {
            bool Result = default(bool);
            Result = IsOutlier(Idx);
            return Result;
        }
        public void set_Outliers(int i, bool Value)
        {
            SetOutlier(i, Value);
        }
        [System.ComponentModel.Browsable(false)]
        public bool AnyOutliers
        {
            get
            {
                bool Result = default(bool);
                Result = FAnyOutliers;
                return Result;
            }
        }
        /// <summary>
        /// Setting Capacity below or equal to the count is ignored, as SetCapacity shows.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int Capacity
        {
            get
            {
                int Result = default(int);
                Result = FCapacity;
                return Result;
            }
            set { SetCapacity(value); }
        }
        /// <summary>
        /// Goes through the virtual GetCount.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int Count { get { return GetCount(); } }
        [System.ComponentModel.Browsable(false)]
        public int Increment
        {
            get
            {
                int Result = default(int);
                Result = FIncrement;
                return Result;
            }
            set { SetIncrement(value); }
        }
        /// <summary>
        /// Each statistics property forces the pending values to be folded in before returning its
        /// cached field.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public double Minimum { get { return GetMinimum(); } }
        [System.ComponentModel.Browsable(false)]
        public double Maximum { get { return GetMaximum(); } }
        [System.ComponentModel.Browsable(false)]
        public double MinimumIncludingOutliers { get { return GetMinimumIncludingOutliers(); } }
        [System.ComponentModel.Browsable(false)]
        public double MaximumIncludingOutliers { get { return GetMaximumIncludingOutliers(); } }
        [System.ComponentModel.Browsable(false)]
        public int MinimumIdx { get { return GetMinimumIdx(); } }
        [System.ComponentModel.Browsable(false)]
        public int MaximumIdx { get { return GetMaximumIdx(); } }
        [System.ComponentModel.Browsable(false)]
        public int MinimumIdxIncludingOutliers { get { return GetMinimumIdxIncludingOutliers(); } }
        [System.ComponentModel.Browsable(false)]
        public int MaximumIdxIncludingOutliers { get { return GetMaximumIdxIncludingOutliers(); } }
        [System.ComponentModel.Browsable(false)]
        public bool OnlyAscending { get { return GetOnlyAscending(); } }
        [System.ComponentModel.Browsable(false)]
        public double Sum { get { return GetSum(); } }
        [System.ComponentModel.Browsable(false)]
        public double SumIncludingOutliers { get { return GetSumIncludingOutliers(); } }
        /// <summary>
        /// Name, Tag and the component and persistence members from here on pass the call straight
        /// to TComponentHelper or TPersistentHelper.
        /// </summary>
        [return: TComponentName]
        protected internal string GetName()
        {
            return TComponentHelper.GetName(this);
        }
        public string Name
        {
            [return: TComponentName]
            get
            {
                string Result;
                Result = GetName();
                return Result;
            }
            [param: TComponentName]
            set
            {
                SetName(value);
            }
        }
        protected internal virtual void SetName([In, TComponentName]string NewName)
        {
            TComponentHelper.SetName(this, NewName);
        }
        /// <summary>
        /// The explicit interface members route calls made through IComponent or IPersistent to the
        /// virtual methods, so an override in a derived vector is used either way.
        /// </summary>
        void Borland.Vcl.IComponent.SetName(string NewName)
        {
            this.SetName(NewName);
        }
        public bool stored_Name()
        {
            return TComponentHelper.stored_Name(this);
        }
        [return: Variant]
        protected internal object GetTag()
        {
            return TComponentHelper.GetTag(this);
        }
        [System.ComponentModel.Browsable(true), Variant]
        public object Tag { [return: Variant]get { return GetTag(); } [param: Variant]set { SetTag(value); } }
        protected internal void SetTag([Variant]object Value)
        {
            TComponentHelper.SetTag(this, Value);
        }
        protected internal void ChangeName([In, TComponentName]string NewName)
        {
            TComponentHelper.ChangeName(this, NewName);
        }
        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
        }
        void Borland.Vcl.IPersistent.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }
        protected internal virtual void GetChildren(TGetChildProc Proc, global::System.ComponentModel.Component Root)
        {
            TComponentHelper.GetChildren(this, Proc, Root);
        }
        void Borland.Vcl.IComponent.GetChildren(TGetChildProc Proc, global::System.ComponentModel.Component Root)
        {
            this.GetChildren(Proc, Root);
        }
        protected internal virtual global::System.ComponentModel.Component GetChildOwner()
        {
            return TComponentHelper.GetChildOwner(this);
        }
        global::System.ComponentModel.Component Borland.Vcl.IComponent.GetChildOwner()
        {
            return this.GetChildOwner();
        }
        protected internal virtual global::System.ComponentModel.Component GetChildParent()
        {
            return TComponentHelper.GetChildParent(this);
        }
        global::System.ComponentModel.Component Borland.Vcl.IComponent.GetChildParent()
        {
            return this.GetChildParent();
        }
        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner(this);
        }
        MarshalByRefObject Borland.Vcl.IPersistent.GetOwner()
        {
            return this.GetOwner();
        }
        protected internal TComponentSite GetSiteObject()
        {
            return TComponentHelper.GetSiteObject(this);
        }
        protected internal void HandleDisposed(object Sender, EventArgs Args)
        {
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }
        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
        }
        void Borland.Vcl.IComponent.Loaded()
        {
            this.Loaded();
        }
        protected internal virtual void Notification(global::System.ComponentModel.Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
        }
        void Borland.Vcl.IComponent.Notification(global::System.ComponentModel.Component AComponent, TOperation Operation)
        {
            this.Notification(AComponent, Operation);
        }
        protected internal virtual void PaletteCreated()
        {
            TComponentHelper.PaletteCreated(this);
        }
        void Borland.Vcl.IComponent.PaletteCreated()
        {
            this.PaletteCreated();
        }
        protected internal virtual void ReadState(TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }
        void Borland.Vcl.IComponent.ReadState(TReader Reader)
        {
            this.ReadState(Reader);
        }
        protected internal void SetAncestor(bool Value)
        {
            TComponentHelper.SetAncestor(this, Value);
        }
        protected internal void SetDesigning(bool Value, [Optional, DefaultParameterValue(true)]bool SetChildren)
        {
            TComponentHelper.SetDesigning(this, Value, SetChildren);
        }
        protected internal void SetInline(bool Value)
        {
            TComponentHelper.SetInline(this, Value);
        }
        protected internal void SetDesignInstance(bool Value)
        {
            TComponentHelper.SetDesignInstance(this, Value);
        }
        protected internal virtual void SetChildOrder(global::System.ComponentModel.Component Child, int Order)
        {
            TComponentHelper.SetChildOrder(this, Child, Order);
        }
        void Borland.Vcl.IComponent.SetChildOrder(global::System.ComponentModel.Component Child, int Order)
        {
            this.SetChildOrder(Child, Order);
        }
        protected internal virtual void Updating()
        {
            TComponentHelper.Updating(this);
        }
        void Borland.Vcl.IComponent.Updating()
        {
            this.Updating();
        }
        protected internal virtual void Updated()
        {
            TComponentHelper.Updated(this);
        }
        void Borland.Vcl.IComponent.Updated()
        {
            this.Updated();
        }
        protected internal virtual void ValidateRename(global::System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName)
        {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }
        void Borland.Vcl.IComponent.ValidateRename(global::System.ComponentModel.Component AComponent, string CurName, string NewName)
        {
            this.ValidateRename(AComponent, CurName, NewName);
        }
        protected internal virtual void ValidateContainer(global::System.ComponentModel.Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }
        void Borland.Vcl.IComponent.ValidateContainer(global::System.ComponentModel.Component AComponent)
        {
            this.ValidateContainer(AComponent);
        }
        protected internal virtual void ValidateInsert(global::System.ComponentModel.Component AComponent)
        {
            TComponentHelper.ValidateInsert(this, AComponent);
        }
        void Borland.Vcl.IComponent.ValidateInsert(global::System.ComponentModel.Component AComponent)
        {
            this.ValidateInsert(AComponent);
        }
        protected internal virtual void WriteState(TWriter Writer)
        {
            TComponentHelper.WriteState(this, Writer);
        }
        void Borland.Vcl.IComponent.WriteState(TWriter Writer)
        {
            this.WriteState(Writer);
        }
        public void DestroyComponents()
        {
            TComponentHelper.DestroyComponents(this);
        }
        public void Destroying()
        {
            TComponentHelper.Destroying(this);
        }
        public virtual bool ExecuteAction(TBasicAction Action)
        {
            return TComponentHelper.ExecuteAction(this, Action);
        }
        public global::System.ComponentModel.Component FindComponent([In] string AName)
        {
            return TComponentHelper.FindComponent(this, AName);
        }
        public void FreeNotification(global::System.ComponentModel.Component AComponent)
        {
            TComponentHelper.FreeNotification(this, AComponent);
        }
        public void RemoveFreeNotification(global::System.ComponentModel.Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }
        public virtual global::System.ComponentModel.Component GetParentComponent()
        {
            return TComponentHelper.GetParentComponent(this);
        }
        public virtual string GetNamePath()
        {
            return TComponentHelper.GetNamePath(this);
        }
        public virtual bool HasParent()
        {
            return TComponentHelper.HasParent(this);
        }
        public void InsertComponent(global::System.ComponentModel.Component AComponent)
        {
            TComponentHelper.InsertComponent(this, AComponent);
        }
        public void RemoveComponent(global::System.ComponentModel.Component AComponent)
        {
            TComponentHelper.RemoveComponent(this, AComponent);
        }
        public virtual void SetParentComponent(global::System.ComponentModel.Component Value)
        {
            TComponentHelper.SetParentComponent(this, Value);
        }
        public void SetSubComponent(bool IsSubComponent)
        {
            TComponentHelper.SetSubComponent(this, IsSubComponent);
        }
        public virtual bool UpdateAction(TBasicAction Action)
        {
            return TComponentHelper.UpdateAction(this, Action);
        }
        public bool IsImplementorOf([In, Borland.Delphi.IInterface] object I)
        {
            return TComponentHelper.IsImplementorOf(this, I);
        }
        public bool ReferenceInterface([In, Borland.Delphi.IInterface] object I, TOperation Operation)
        {
            return TComponentHelper.ReferenceInterface(this, I, Operation);
        }
        public static void ChangeComponentName(global::System.ComponentModel.Component Instance, [In] string NewName)
        {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }
        public static void SetComponentParent(global::System.ComponentModel.Component Instance, global::System.ComponentModel.Component Parent)
        {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }
        void Borland.Vcl.IPersistent.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }
        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }
        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }
        /// <summary>
        /// Free and the class-information members pass the call to TObjectHelper in the same way as
        /// in the enumerator.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        [return: TAliasType(typeof(TClass))]
        public TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        [Borland.Delphi.TMethod(TMethodKind.mkClassProcedure)]
        public static string ClassName(__TRtCustomDoubleVector Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        [Borland.Delphi.TMethod(TMethodKind.mkClassProcedure)]
        public static bool ClassNameIs(__TRtCustomDoubleVector Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [Borland.Delphi.TMethod(TMethodKind.mkClassProcedure)]
        [return: TAliasType(typeof(TClass))]
        public static TClass ClassParent(__TRtCustomDoubleVector Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        [Borland.Delphi.TMethod(TMethodKind.mkClassProcedure)]
        public static System.Type ClassInfo(__TRtCustomDoubleVector Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        [Borland.Delphi.TMethod(TMethodKind.mkClassProcedure)]
        public static bool InheritsFrom(__TRtCustomDoubleVector Self, TClass AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        [Borland.Delphi.TMethod(TMethodKind.mkClassProcedure)]
        public static System.Reflection.MemberInfo MethodAddress(__TRtCustomDoubleVector Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        [Borland.Delphi.TMethod(TMethodKind.mkClassProcedure)]
        public static string MethodName(__TRtCustomDoubleVector Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// Ensures the RtVectors unit type's class constructor runs before this class is first
        /// used.
        /// </summary>
        static TRtCustomDoubleVector()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtVectors.Units.RtVectors).TypeHandle);
        }
        [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class __TRtCustomDoubleVector : TClass
        {
            /// <summary>
            /// Shared class reference object for this vector type, created once by the static
            /// constructor below.
            /// </summary>
            public static __TRtCustomDoubleVector Instance;
            public __TRtCustomDoubleVector()
            {
                FInstanceTypeHandle = typeof(TRtCustomDoubleVector).TypeHandle;
            }
            /// <summary>
            /// Sets Instance, then makes sure the vector class's own static constructor has run.
            /// </summary>
            static __TRtCustomDoubleVector()
            {
                Instance = new __TRtCustomDoubleVector();
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtCustomDoubleVector).TypeHandle);
            }
            /// <summary>
            /// Virtual, so creating through a class reference gives a new vector owned by AOwner.
            /// </summary>
            public virtual object Create(global::System.ComponentModel.Component AOwner)
            {
                return new TRtCustomDoubleVector(AOwner);
            }
            /// <summary>
            /// Passes registration of this class to TComponentHelper.
            /// </summary>
            protected internal virtual void UpdateRegistry(bool Register, [In]string ClassID, [In]string ProgID)
            {
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
        }
    }
}
