/*
 * Base calculation over paired X, Y and optional weight data, read through per-index accessors
 * that can apply transformation delegates. IsValid decides which indices take part, by outlier
 * flags and an X range. Calculate does nothing here; derived classes can override it.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
namespace RtFunctionSeries
{
	[TUnitName("RtFunctionSeries")]
	public partial class TRtCalculation
	{
		public double Start;
		public double Stop;
		public bool OutliersVisible;
		public RtVectors.TRtCustomDoubleVector XData;
		public RtVectors.TRtCustomDoubleVector YData;
		public RtVectors.TRtCustomDoubleVector Weight;
		public RtSeries.TRtValueTransformation mXValueTransformation;
		public RtSeries.TRtValueTransformation mYValueTransformation;
		public RtSeries.TRtValueTransformation mWeightValueTransformation;
		public TRtCalculation()
		{
			// Start and Stop default to the full double range, so the X range check passes every
			// finite value until a caller narrows it.
			Start = -Borland.Vcl.Units.Math.MaxDouble;
			Stop = Borland.Vcl.Units.Math.MaxDouble;
		}
		public virtual double Xi(int Idx)
		{
			double Result = default(double);
			RtSeries.TRtTransformEventArgs Args = default(RtSeries.TRtTransformEventArgs);
			Result = XData[Idx];
			// The delegate gets the raw value and its index, so it can transform values by
			// position.
			if ((object) mXValueTransformation != null)
			{
				Args.Value = Result;
				Args.Index = Idx;
				Result = mXValueTransformation(this, Args);
			}
			return Result;
		}
		public virtual double Yi(int Idx)
		{
			double Result = default(double);
			RtSeries.TRtTransformEventArgs Args = default(RtSeries.TRtTransformEventArgs);
			Result = YData[Idx];
			if ((object) mYValueTransformation != null)
			{
				Args.Value = Result;
				Args.Index = Idx;
				Result = mYValueTransformation(this, Args);
			}
			return Result;
		}
		public double Wi(int Idx)
		{
			double Result = default(double);
			RtSeries.TRtTransformEventArgs Args = default(RtSeries.TRtTransformEventArgs);
			// Weights are always non-negative: a missing weight series counts as 1, and the
			// transformed value is taken absolute too, e.g. Weight=-2 doubled by the delegate
			// gives 4.
			if ((object) Weight != null) Result = Math.Abs(Weight[Idx]);
			else Result = 1;
			if ((object) mWeightValueTransformation != null)
			{
				Args.Value = Result;
				Args.Index = Idx;
				Result = Math.Abs(mWeightValueTransformation(this, Args));
			}
			return Result;
		}
		public bool IsValid(int Idx)
		{
			bool Result = default(bool);
			// With OutliersVisible set, every index within the Start/Stop range is valid.
			if (OutliersVisible)
			{
				Result = XData[Idx] >= Start && XData[Idx] <= Stop;
			}
			else
			{
				// The range test uses raw XData, not the transformed Xi.
				Result = ((!XData.IsOutlier(Idx) && !YData.IsOutlier(Idx) && XData[Idx] >= Start) && XData[Idx] <= Stop);
				if ((object) Weight != null) Result = Result && !Weight.IsOutlier(Idx);
			}
			return Result;
		}
		public virtual void Calculate()
		{
		}
		static TRtCalculation()
		{
			RuntimeHelpers.RunClassConstructor(typeof(RtFunctionSeries.Units.RtFunctionSeries).TypeHandle);
		}
	}
	
}
