/*
 * A growable list of booleans that grows in fixed steps and allocates a new array each time it is
 * resized. Reads go through GetValue, which rejects indexes at or past Count. Writes go through
 * SetValue and Add, which call CheckCount so the list grows to fit. FCount, FCapacity, FIncrement
 * and FArray are shared by every method, and FArray is always at least FCount long. The remaining
 * public methods hand off to TObjectHelper.
 */
namespace RtVectors
{
    using Borland.Delphi;
    using Borland.Vcl;
    using System;
    using System.Reflection;
    
    [TUnitName("RtVectors")]
    public partial class TRtBooleanVector
    {
        #region Fields & Properties
        /// <summary>
        /// Number of entries in use; entries from FCount up to FCapacity may still hold old values.
        /// </summary>
        internal int FCount;
        internal int FCapacity;
        /// <summary>
        /// Growth step, set once by the constructor and always positive.
        /// </summary>
        internal int FIncrement;
        internal System.Boolean[] FArray;
         /// <summary>
         /// Gets or sets the <see cref="TRtBooleanVector"/> item.
         /// </summary>
         [System.ComponentModel.Browsable(false), System.Runtime.CompilerServices.IndexerName("Items")]
         public System.Boolean this[int i]
         {
             get
             {
                 System.Boolean result = GetValue(i);
                 return result;
             }
             set
             {
                 SetValue(i, value);
             }
         }
        
        /// <summary>
        /// Returns the backing array itself, whose length is the capacity, not Count.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
                 public System.Boolean[] Values { get { return FArray; } }
        
        [System.ComponentModel.Browsable(false)]
                 public int Count { get { return FCount; } set { SetCount(value); } }
        #endregion
        
        #region Methods
        /// <summary>
        /// Returns a new array of the given length holding as many leading source entries as fit;
        /// the rest are false. A negative length gives an empty array.
        /// </summary>
        private static System.Boolean[] SetLength(System.Boolean[] source, int length)
        {
            System.Boolean[] result = new System.Boolean[(length < 0) ? 0 : length];
            if ((length > 0) && (source != null))
            {
                System.Array.Copy(source, result, Math.Min(source.Length, length));
            }
            return result;
        }
        
        
        /// <summary>
        /// Sets capacity and count to exactly NewCount, dropping spare capacity; when growing, the
        /// new entries are false.
        /// </summary>
        internal void SetCount(int NewCount)
        {
            if ((NewCount != FCapacity) || (NewCount != FCount))
            {
                FCapacity = NewCount;
                FArray = SetLength(FArray, FCapacity);
                FCount = NewCount;
            }
        }
        
        
        /// <summary>
        /// Grows capacity in whole steps until it covers NewCount, then raises Count if needed; it
        /// never lowers Count. For example, with capacity 128 and step 128, NewCount 300 gives 256
        /// and then 384.
        /// </summary>
        internal void CheckCount(int NewCount)
        {
            if (NewCount >= FCapacity)
            {
                while (FCapacity < NewCount)
                {
                    FCapacity = (FCapacity + FIncrement);
                }
                FArray = SetLength(FArray, FCapacity);
            }
            if (NewCount >= FCount)
            {
                FCount = NewCount;
            }
        }
        
        
        internal System.Boolean GetValue(int i)
        {
            System.Boolean result;
            // Only indexes below Count are read; higher ones raise the range error with the index
            // in the message.
            if (i < FCount)
            {
                result = FArray[i];
            }
            else
            {
                throw ExceptionHelper.CreateFmt(ERangeError.InternalType.Get(), Borland.Delphi.Units.System.LoadStr(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sVectorIdxOutOfRange"), new object[] {i});
            }
            return result;
        }
        
        
        /// <summary>
        /// Writing past Count lengthens the list to i + 1, and any entries skipped over keep
        /// whatever the array held.
        /// </summary>
        internal void SetValue(int i, System.Boolean n)
        {
            CheckCount((i + 1));
            FArray[i] = n;
        }
        
        
        public TRtBooleanVector() : 
                this(0)
        {
        }
        
        
        /// <summary>
        /// NewCount sets both the starting capacity and the growth step, and a value of zero or
        /// less means 128; the list starts empty.
        /// </summary>
        public TRtBooleanVector(int NewCount) 
        {
            if (NewCount > 0)
            {
                FIncrement = NewCount;
            }
            else
            {
                FIncrement = 128;
            }
            FArray = SetLength(FArray, FIncrement);
            FCount = 0;
            FCapacity = FIncrement;
        }
        
        
        /// <summary>
        /// Returns the new Count, which is one more than the index just written, so the first Add
        /// returns 1.
        /// </summary>
        public System.Int32 @Add(System.Boolean n)
        {
            System.Int32 result;
            CheckCount((FCount + 1));
            FArray[(FCount - 1)] = n;
            result = FCount;
            return result;
        }
        
        
        /// <summary>
        /// Keeps the capacity and the array contents; only the count is reset.
        /// </summary>
        public void Clear()
        {
            FCount = 0;
        }
        
        
        /// <summary>
        /// An index at or past Count is ignored with no error; otherwise each later entry is copied
        /// down one slot and Count drops by one.
        /// </summary>
        public void Delete(System.Int32 Idx)
        {
            if (Idx < FCount)
            {
                if (FCount > (Idx + 1))
                {
                    int first = Idx;
                    int stop = (FCount - 2);
                    int j = first;
                    if (stop >= j)
                    {
                        stop = unchecked(stop + 1);
                        do
                        {
                            FArray[j] = FArray[(j + 1)];
                            j = unchecked(j + 1);
                        }
                        while (!(j == stop));
                    }
                }
                --FCount;
            }
        }
        
        
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasType(typeof(TClass))]
        public TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        
        public object FieldAddress(string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        [TMethod(4u)]
        public static string ClassName(MetaClass Self)
        {
            return TObjectHelper.ClassName((TClass)Self);
        }
        
        [TMethod(4u)]
        public static bool ClassNameIs(MetaClass Self, string Name)
        {
            return TObjectHelper.ClassNameIs((TClass)Self, Name);
        }
        
        [return: TAliasType(typeof(TClass))]
        [TMethod(4u)]
        public static TClass ClassParent(MetaClass Self)
        {
            return TObjectHelper.ClassParent((TClass)Self);
        }
        
        [TMethod(4u)]
        public static Type ClassInfo(MetaClass Self)
        {
            return TObjectHelper.ClassInfo((TClass)Self);
        }
        
        [TMethod(4u)]
        public static bool InheritsFrom(MetaClass Self, TClass AClass)
        {
            return TObjectHelper.InheritsFrom((TClass)Self, AClass);
        }
        
        [TMethod(4u)]
        public static MemberInfo MethodAddress(MetaClass Self, string AName)
        {
            return TObjectHelper.MethodAddress((TClass)Self, AName);
        }
        
        [TMethod(4u)]
        public static string MethodName(MetaClass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName((TClass)Self, ACode);
        }
        #endregion
        /// <summary>
        /// Makes sure the RtVectors unit's class constructor has run before this type is used.
        /// </summary>
        static TRtBooleanVector()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtVectors.Units.RtVectors).TypeHandle);
        }
    }
}
