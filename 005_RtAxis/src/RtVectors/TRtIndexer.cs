using System.ComponentModel;
using System.Runtime.CompilerServices;
using RtUtils;
using RtGDI;
using Borland.Delphi;
using Borland.Vcl;
using RtLocalize;

namespace RtVectors
{
    /// <summary>
    /// Provides a vector whose values are the indices of a reference vector.
    /// </summary>

    [TUnitName("RtVectors")]
    public class TRtIndexer : TRtCustomDoubleVector                                     //Define a indexer vector class.
    {
        protected internal TRtCustomDoubleVector FRefVector;
        public TRtIndexer(System.ComponentModel.Component AOwner) :
            base(AOwner)
        {
        }


        /// <summary>
        /// The lowest index is always 0, even when the reference is missing or empty. Both extremes
        /// record the current Count in FLastCount.
        /// </summary>
        internal override double GetMinimum()                                           //Get the minimum value of the vector (highly fitted to reference-vector).
        {
            double
                result;

            result = 0;
            FLastCount = Count;
            return result;
        }

        /// <summary>
        /// Highest index is Count - 1, clamped so that an empty vector also gives 0 rather than -1.
        /// For example, five reference entries give 4.
        /// </summary>
        internal override double GetMaximum()                                           //Get the maximum value of the vector (highly fitted to reference-vector).
        {
            double
                result;

            result = GetCount() - 1;
            if (result < 0)
            {
                result = 0;
            }
            FLastCount = Count;
            return result;
        }

        internal override double GetMinimumIncludingOutliers()                          //Get the minimum including outliers of the vector (highly fitted to reference-vector).
        {
            double
                result;

            result = GetMinimum();
            return result;
        }

        internal override double GetMaximumIncludingOutliers()                          //Get the maximum including outliers of the vector (highly fitted to reference-vector).
        {
            double
                result;

            result = GetMaximum();
            return result;
        }

        /// <summary>
        /// Returns -1 when there is no reference vector or it holds no values. Otherwise it returns
        /// 0.
        /// </summary>
        internal override int GetMinimumIdx()                                           //Get the index of minimum value.
        {
            int
                result;

            if (FRefVector != null && FRefVector.Count > 0)
            {
                result = 0;
            }
            else
            {
                result = -1;
            }
            return result;
        }

        /// <summary>
        /// Returns the last position of the reference vector, or -1 when it is missing or empty.
        /// </summary>
        internal override int GetMaximumIdx()                                           //Get the index of maximum value.
        {
            int
                result;

            if (FRefVector != null && FRefVector.Count > 0)
            {
                result = FRefVector.Count - 1;
            }
            else
            {
                result = -1;
            }
            return result;
        }

        internal override int GetMinimumIdxIncludingOutliers()                          //Get the index of minimum value including outliers.
        {
            int
                result;

            result = GetMinimumIdx();
            return result;
        }

        internal override int GetMaximumIdxIncludingOutliers()                          //Get the index of maximum value including outliers.
        {
            int
                result;

            result = GetMaximumIdx();
            return result;
        }

        /// <summary>
        /// Values are the positions 0..Count-1, so they are always ascending.
        /// </summary>
        internal override bool GetOnlyAscending()                                       //TRUE -> in labels only ascending labels are taken.
        {
            bool
                result;

            result = true;
            return result;
        }

        /// <summary>
        /// Sum of 0..n-1 is n(n-1)/2. Dividing by 2D keeps odd results exact and avoids an int
        /// overflow of n*(n-1). For example, n=4 gives 1.5*4 = 6 and n=5 gives 2*5 = 10. n=0 gives
        /// 0.
        /// </summary>
        internal override double GetSum()                                               //Get the sum of all values.
        {
            int
                count;
            double
                result;

            count = GetCount();
            result = checked((count - 1) / 2D * count);
            return result;
        }

        internal override double GetSumIncludingOutliers()                              //Get the sum of all values including outliers.
        {
            double
                result;

            result = GetSum();
            return result;
        }

        /// <summary>
        /// Count follows the reference vector, and is 0 without one.
        /// </summary>
        internal override int GetCount()                                                //Get count of values in the vector.
        {
            int
                result;

            if (FRefVector != null)
            {
                result = FRefVector.Count;
            }
            else
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// The value is the index itself. i is not checked against Count, so any index returns
        /// itself while a reference is set, and 0 when there is none.
        /// </summary>
        protected internal override double GetValue(int i)                              //Get a double value at spefified index (0-based).
        {
            double
                result;

            if (FRefVector != null)
            {
                result = i;
            }
            else
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// The values come from positions and cannot be written, so every write throws.
        /// </summary>
        protected internal override void SetValue(int i, double n)                      //Puts a double value at spefified index (0-based).
        {
            throw new EExternal(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sSetIndexerValueNotSupported"));
        }

        /// <summary>
        /// Changes are reported only through the reference vector. Without one the vector never
        /// counts as changed.
        /// </summary>
        public override bool IsChanged()                                                //Returns information about changed values in the vector.
        {
            bool
                result;

            if (FRefVector != null)
            {
                result = FRefVector.IsChanged();
            }
            else
            {
                result = false;
            }
            return result;
        }

        [IndexerName("Items")]                                                          //Default-Property-Implementation.
        [Browsable(false)]
        new public double this[int i]
        {
            set
            {
                base[i] = value;
            }
            get
            {
                return base[i];
            }
        }

        /// <summary>
        /// Write-only. Assigning null turns Count, Sum and the extreme indices into their empty
        /// results.
        /// </summary>
        [Browsable(false)]
        new public TRtCustomDoubleVector RefVector                                      //Reference-Vector Property.
        {
            set
            {
                FRefVector = value;
            }
        }
    }
}
