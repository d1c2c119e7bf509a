/*
 * Keeps points in an array whose length is the capacity, with FCount marking how many are in use.
 * Every write goes through CheckCount, which grows the array in FIncrement steps and raises the
 * count. Every read rejects indexes at or past the count with a localized range error. Clear only
 * resets the count. The nested enumerator walks indexes 0 to Count-1 through the indexer.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace RtVectors
{
    public class TRtPointVector
    {
        /// <summary>
        /// Starts before the first point, so MoveNext must succeed before Current is read.
        /// </summary>
        public class TRtPointVectorEnum
        {
            internal int FIndex;
            internal RtVectors.TRtPointVector FVector;
            
            public TRtPointVectorEnum(RtVectors.TRtPointVector AVector)
                : base()
            {
                FIndex = -1;
                FVector = AVector;
            }
            
            public System.Drawing.PointF GetCurrent()
            {
                System.Drawing.PointF Result;
                // Goes through the indexer, so an index at or past Count raises the vector's range
                // error.
                Result = FVector[FIndex];
                return Result;
            }
            
            public bool MoveNext()
            {
                bool Result;
                // Count is reread on each call, so adding or clearing during a walk moves the
                // stopping point. On an empty vector, -1 < -1 fails at once.
                Result = FIndex < FVector.Count - 1;
                if (Result) ++FIndex;
                return Result;
            }
            
            [Browsable(false)]
            public System.Drawing.PointF Current
            {
                get {
                    System.Drawing.PointF Result = GetCurrent();
                    return Result;
                }
            }
        }
        
        internal int FCount;
        internal int FCapacity;
        internal int FIncrement;
        internal System.Drawing.PointF[] FArray;
        /// <summary>
        /// Only grows: a request below the current capacity is ignored and Count is untouched.
        /// Existing points up to the old length are copied across.
        /// </summary>
        internal void SetCapacity(int NewCount)
        {
            if (NewCount >= FCapacity) {
                FCapacity = NewCount;
                
                System.Drawing.PointF[] b = this.FArray;
                System.Drawing.PointF[] a = new System.Drawing.PointF[(FCapacity < 0) ? 0 : FCapacity];
                if (((FCapacity > 0) && (b != null))) {
                    int i;
                    if (((i = b.Length) > FCapacity)) i = FCapacity;
                    if (i > 0) System.Array.Copy(b, a, i);
                }
                this.FArray = a;
            }
        }
        
        internal System.Drawing.PointF GetValue(int i)
        {
            System.Drawing.PointF Result;
            // The bound is FCount, not the capacity, so allocated but unused slots count as out of
            // range.
            if (i < FCount) Result = FArray[i];
            else throw Borland.Vcl.ExceptionHelper.CreateFmt(typeof(Borland.Delphi.ERangeError), Borland.Delphi.Units.System.LoadStr(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sVectorIdxOutOfRange"), new object[] {  i });
            return Result;
        }
        
        internal void CheckCount(int NewCount)
        {
            // Capacity rises in whole FIncrement steps until it covers NewCount. With increment
            // 128 and capacity 128, NewCount 300 grows it to 256 and then 384, followed by one
            // array copy.
            if (NewCount > FCapacity) {
                while (FCapacity < NewCount)
                    FCapacity += FIncrement;
                
                System.Drawing.PointF[] b = this.FArray;
                System.Drawing.PointF[] a = new System.Drawing.PointF[(FCapacity < 0) ? 0 : FCapacity];
                if (((FCapacity > 0) && (b != null))) {
                    int i;
                    if (((i = b.Length) > FCapacity)) i = FCapacity;
                    if (i > 0) System.Array.Copy(b, a, i);
                }
                this.FArray = a;
            }
            // The count only moves up, so a smaller NewCount leaves it unchanged.
            if (NewCount >= FCount) FCount = NewCount;
        }
        
        internal void SetValue(int i, System.Drawing.PointF n)
        {
            // Writing past the end extends the list to i+1. Skipped slots join it holding whatever
            // the array already has: (0,0) in fresh storage, or earlier points left behind by
            // Clear.
            CheckCount((i + 1));
            FArray[i] = n;
        }
        
        internal float GetX(int i)
        {
            float Result;
            if (i < FCount) Result = FArray[i].X;
            else throw Borland.Vcl.ExceptionHelper.CreateFmt(typeof(Borland.Delphi.ERangeError), Borland.Delphi.Units.System.LoadStr(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sVectorIdxOutOfRange"), new object[] {  i });
            return Result;
        }
        
        internal void SetX(int i, float n)
        {
            CheckCount((i + 1));
            FArray[i].X = n;
        }
        
        internal float GetY(int i)
        {
            float Result;
            if (i < FCount) Result = FArray[i].Y;
            else throw Borland.Vcl.ExceptionHelper.CreateFmt(typeof(Borland.Delphi.ERangeError), Borland.Delphi.Units.System.LoadStr(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sVectorIdxOutOfRange"), new object[] {  i });
            return Result;
        }
        
        internal void SetY(int i, float n)
        {
            CheckCount((i + 1));
            FArray[i].Y = n;
        }
        
        public TRtPointVector()
            : this(0)
        {
        }
        
        public TRtPointVector(int NewCount)
            : base()
        {
            // The initial size doubles as the growth step; zero or a negative value falls back to
            // 128.
            if (NewCount > 0) FIncrement = NewCount;
            else FIncrement = 128;
            
            // FArray is still null here, so this only allocates the first array.
            System.Drawing.PointF[] b = this.FArray;
            System.Drawing.PointF[] a = new System.Drawing.PointF[(FIncrement < 0) ? 0 : FIncrement];
            if (((FIncrement > 0) && (b != null))) {
                int i;
                if (((i = b.Length) > FIncrement)) i = FIncrement;
                if (i > 0) System.Array.Copy(b, a, i);
            }
            this.FArray = a;
            FCount = 0;
            FCapacity = FIncrement;
        }
        
        public int Add([In] System.Drawing.PointF n)
        {
            int Result;
            // Raising the count first makes FCount - 1 the new slot.
            CheckCount((FCount + 1));
            FArray[(FCount - 1)] = n;
            // Returns the new count, which is the point's index plus one; the first Add returns 1.
            Result = FCount;
            return Result;
        }
        
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        public void Clear()
        {
            // Capacity and stored points remain in the array.
            FCount = 0;
        }
        
        public RtVectors.TRtPointVector.TRtPointVectorEnum GetEnumerator()
        {
            RtVectors.TRtPointVector.TRtPointVectorEnum Result;
            Result = new RtVectors.TRtPointVector.TRtPointVectorEnum(this);
            return Result;
        }
        
        [Browsable(false)]
        public int Capacity
        {
            get {
                int Result = FCapacity;
                return Result;
            }
            set {
                SetCapacity(value);
            }
        }
        
        [Browsable(false), IndexerName("Items")]
        public System.Drawing.PointF this[int i]
        {
            get {
                System.Drawing.PointF Result = GetValue(i);
                return Result;
            }
            set {
                SetValue(i, value);
            }
        }
        
        /// <summary>
        /// Read and write a single coordinate with the same range check and auto-extension as the
        /// indexer.
        /// </summary>
        [SpecialName]
        public float get_X(int i)
        {
            float Result = GetX(i);
            return Result;
        }
        
        [SpecialName]
        public void set_X(int i, float n)
        {
            SetX(i, n);
        }
        
        [SpecialName]
        public float get_Y(int i)
        {
            float Result = GetY(i);
            return Result;
        }
        
        [SpecialName]
        public void set_Y(int i, float n)
        {
            SetY(i, n);
        }
        
        [Browsable(false)]
        public System.Drawing.PointF[] Values
        {
            get {
                // Returns the internal array itself, whose length is the capacity rather than
                // Count, so writes go straight into storage.
                System.Drawing.PointF[] Result = FArray;
                return Result;
            }
        }
        
        [Browsable(false)]
        public int Count
        {
            get {
                int Result = FCount;
                return Result;
            }
            set {
                // Can only grow the list; a smaller value is ignored.
                CheckCount(value);
            }
        }
    }
}
