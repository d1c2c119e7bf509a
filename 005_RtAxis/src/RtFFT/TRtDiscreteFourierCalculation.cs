/*
 * Computes a discrete Fourier spectrum of the X/Y series held by the base calculation. Calculate
 * first decides whether the X values are evenly spaced. If they are, it takes the valid,
 * positively weighted Y values directly; otherwise it resamples Y at 1024 evenly spaced points
 * between Start and Stop by Akima interpolation. The real-valued samples are transformed in place
 * by RtFFT.Units.RtFFT.DiscreteFourierTransform, and the lower half of the spectrum is written to
 * the Phase and Amplitude vectors. Delta is left holding the bin spacing that Frequency multiplies
 * by a bin index, so Frequency is meaningful only after Calculate.
 */
using System;
using System.ComponentModel;
using Borland.Delphi.System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.Classes;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.Menus;
using Borland.Vcl.GraphicEx;
using Borland.Vcl.ComCtrls;
using Borland.Vcl.Dialogs;
using Borland.Vcl.Forms;
using Borland.Vcl.Buttons;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.Controls;
using Borland.Vcl.Graphics;
using Borland.Delphi.Windows;
using Borland.Vcl.Types;

namespace RtFFT
{
	[Borland.Delphi.TUnitNameAttribute("RtFFT")]
	public class TRtDiscreteFourierCalculation : RtFunctionSeries.TRtCalculation, System.IDisposable
	{
		/// <summary>
		/// Working buffer that holds the samples before the transform and the spectrum after it; it
		/// is resized on every Calculate.
		/// </summary>
		internal TComplex[] CalcArr;
		/// <summary>
		/// Holds Stop - Start briefly during Calculate, then the frequency step between bins.
		/// </summary>
		internal double Delta;
		/// <summary>
		/// Number of samples placed in CalcArr, later halved to the number of reported bins.
		/// </summary>
		internal int FPointsN;
		/// <summary>
		/// Set by Dispose so the vectors are freed only once.
		/// </summary>
		protected internal bool Disposed_;
		/// <summary>
		/// Phase and amplitude of each reported bin, refilled by Calculate (see the Phase and
		/// Amplitude properties).
		/// </summary>
		internal RtVectors.TRtDoubleVector FPhase;
		internal RtVectors.TRtDoubleVector FAmplitude;
		
		/// <summary>
		/// Frequency of bin i, Delta * i; throws OverflowException if the product is not finite.
		/// </summary>
		internal double Frequency(int i)
		{
			double result = default;
			result = Delta * i;
			if (!(Double.IsInfinity(result) || Double.IsNaN(result))) {
				return result;
			}
			else {
				throw new System.OverflowException();
			}
		}
		
		public override void Calculate()
		{
			if (XData == null) {
				throw new System.ArithmeticException(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sNoCalculationX"));
			}
			
			if (YData == null) {
				throw new System.ArithmeticException(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sNoCalculationY"));
			}
			
			int i = 0;
			double amp = 0;
			RtInterpolationCalculations.TRtInterpolationCalculation CalculationI = null;
			// Only the first count entries are used: the shortest of X, Y and Weight, when Weight
			// is present.
			int count = XData.Count;
			if (YData.Count < count) {
				count = YData.Count;
			}
			
			if (Weight != null && Weight.Count < count) {
				count = Weight.Count;
			}
			
			double w;
			double eps;
			bool NonUniform = true;
			// Descending or unsorted X always takes the resampling path. An indexer without a
			// value transformation is treated as evenly spaced without checking.
			if (XData.OnlyAscending) {
				NonUniform = false;
				if (!(XData is RtVectors.TRtIndexer) || mXValueTransformation != null) {
					// Mean spacing over the range; a single point gives 0/0, which is NaN and
					// throws OverflowException.
					w = XData[count - 1] - XData[1 - 1];
					double Temp = default;
					Temp = w / (count - 1);
					if (!(Double.IsInfinity(Temp) || Double.IsNaN(Temp))) {
						w = Temp;
					}
					else {
						throw new System.OverflowException();
					}
					
					// Any step that differs from the mean by more than 1% marks the data
					// non-uniform: X = 0, 1, 2, 3.5 has a mean of 7/6, and its last step of 1.5
					// differs by 1/3.
					eps = w / 100;
					if (Double.IsInfinity(eps) || Double.IsNaN(eps)) {
						throw new System.OverflowException();
					}
					
					{
						int _stop = count - 1;
						if (_stop >= 1) {
							i = 1;
							do {
								double Temp2 = default;
								Temp2 = System.Math.Abs(XData[i] - XData[i - 1] - w);
								if (Double.IsInfinity(Temp2) || Double.IsNaN(Temp2)) {
									throw new System.OverflowException();
								}
								
								if (Temp2 > eps) {
									NonUniform = true;
									break;
								}
								
								i++;
							} while (!(i == (_stop + 1)));
						}
					}
				}
			}
			
			TComplex[] VarReplacement1;
			int VarReplacement2;
			TComplex[] VarReplacement3;
			if (NonUniform) {
				// Non-uniform data are resampled to a fixed 1024 points, spaced (Stop -
				// Start)/1023 apart from Start to Stop inclusive.
				FPointsN = 1024;
				{
					// Resize that keeps the leading elements that fit and zeroes any new slots.
					TComplex[] a = CalcArr;
					int n = FPointsN;
					int s = 0;
					if (n > 0 && a != null) {
						s = (a.Length < n) ? a.Length : n;
					}
					
					TComplex[] b = new TComplex[n < 0 ? 0 : n];
					if (s > 0) {
						System.Array.Copy(a, b, s);
					}
					
					VarReplacement1 = b;
				}
				
				CalcArr = VarReplacement1;
				CalculationI = new RtInterpolationCalculations.TRtInterpolationCalculation();
				CalculationI.InterpolationMethod = RtInterpolationCalculations.TRtInterpolationMethod.Akima;
				CalculationI.XData = XData;
				CalculationI.YData = YData;
				CalculationI.Weight = Weight;
				CalculationI.Start = this.Start;
				CalculationI.Stop = this.Stop;
				double Temp3 = default;
				Temp3 = (Stop - Start) / (FPointsN - 1);
				if (!(Double.IsInfinity(Temp3) || Double.IsNaN(Temp3))) {
					w = Temp3;
				}
				else {
					throw new System.OverflowException();
				}
				
				{
					int _stop = FPointsN - 1;
					if (_stop >= 0) {
						i = 0;
						do {
							double Temp4 = default;
							Temp4 = Start + i * w;
							if (!(Double.IsInfinity(Temp4) || Double.IsNaN(Temp4))) {
								CalcArr[i].Re = CalculationI.Interpolate(Temp4);
							}
							else {
								throw new System.OverflowException();
							}
							
							CalcArr[i].Im = 0;
							i++;
						} while (!(i == (_stop + 1)));
					}
				}
				
				Borland.Delphi.TObjectHelper.Free(CalculationI);
			}
			else {
				{
					TComplex[] a = CalcArr;
					int n = count;
					int s = 0;
					if (n > 0 && a != null) {
						s = (a.Length < n) ? a.Length : n;
					}
					
					TComplex[] b = new TComplex[n < 0 ? 0 : n];
					if (s > 0) {
						System.Array.Copy(a, b, s);
					}
					
					VarReplacement3 = b;
				}
				
				CalcArr = VarReplacement3;
				// The uniform path compacts the data, so skipped points leave no gap and FPointsN
				// ends as the count of kept points.
				FPointsN = 0;
				{
					int _stop = count - 1;
					if (_stop >= 0) {
						i = 0;
						do {
							w = Wi(i);
							// Points that are invalid or have zero or negative weight are dropped.
							if (IsValid(i) && w > 0) {
								CalcArr[FPointsN].Re = Yi(i);
								CalcArr[FPointsN].Im = 0;
								FPointsN = FPointsN + 1;
							}
							
							i++;
						} while (!(i == (_stop + 1)));
					}
				}
				
			}
			
			// Trims the buffer to exactly FPointsN samples so the transform length equals the
			// sample count.
			TComplex[] VarReplacement4;
			{
				TComplex[] a = CalcArr;
				int n = FPointsN;
				int s = 0;
				if (n > 0 && a != null) {
					s = (a.Length < n) ? a.Length : n;
				}
				
				TComplex[] b = new TComplex[n < 0 ? 0 : n];
				if (s > 0) {
					System.Array.Copy(a, b, s);
				}
				
				VarReplacement4 = b;
			}
			
			CalcArr = VarReplacement4;
			RtFFT.Units.RtFFT.DiscreteFourierTransform(ref CalcArr);
			FPhase.Clear(true);
			FAmplitude.Clear(true);
			// Only the first half of the bins is reported, and an odd count loses its middle bin:
			// 7 samples give 3 bins.
			FPointsN = FPointsN / 2;
			{
				int _stop = FPointsN - 1;
				if (_stop >= 0) {
					i = 0;
					do {
						// Phase is reported as 0 whenever the real part is exactly zero, whatever
						// the imaginary part.
						if (CalcArr[i].Re == 0) {
							amp = 0;
						}
						else {
							amp = Borland.Vcl.Units.Math.ArcTan2(CalcArr[i].Im, CalcArr[i].Re);
						}
						
						// A phase within 1e-15 of pi, as for a negative real bin with a zero
						// imaginary part, is reported as 0.
						if (Borland.Vcl.Units.Math.SameValue(amp, 3.141592653589793, 0.000000000000001)) {
							amp = 0;
						}
						
						double Temp5 = default;
						// The magnitude is divided by the halved count, N/2, not by N.
						Temp5 = Borland.Delphi.Units.System.Sqrt((CalcArr[i].Re * CalcArr[i].Re) + (CalcArr[i].Im * CalcArr[i].Im)) / FPointsN;
						if (!(Double.IsInfinity(Temp5) || Double.IsNaN(Temp5))) {
							FAmplitude[i] = Temp5;
						}
						else {
							throw new System.OverflowException();
						}
						
						FPhase[i] = amp;
						i++;
					} while (!(i == (_stop + 1)));
				}
			}
			
			double Temp6 = default;
			Temp6 = Stop - Start;
			if (!(Double.IsInfinity(Temp6) || Double.IsNaN(Temp6))) {
				Delta = Temp6;
			}
			else {
				throw new System.OverflowException();
			}
			
			double Temp7 = default;
			// The bins are 1/(N*dt) apart, dt = (Stop - Start)/(N - 1) being the spacing of the N
			// transformed points: 64 points spanning 63/64 give 1. Equal Start and Stop give
			// infinity and throw OverflowException.
			Temp7 = (CalcArr.Length - 1) / (CalcArr.Length * Delta);
			if (!(Double.IsInfinity(Temp7) || Double.IsNaN(Temp7))) {
				Delta = Temp7;
			}
			else {
				throw new System.OverflowException();
			}
			
		}
		
		public TRtDiscreteFourierCalculation() : base() {
			FPhase = new RtVectors.TRtDoubleVector(null);
			FAmplitude = new RtVectors.TRtDoubleVector(null);
		}
		
		/// <summary>
		/// Frees the phase and amplitude vectors; later calls do nothing.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_) {
				FPhase.Free();
				FAmplitude.Free();
				Disposed_ = true;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public RtVectors.TRtDoubleVector Phase
		{
			get
			{
				RtVectors.TRtDoubleVector result = default;
				result = FPhase;
				return result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public RtVectors.TRtDoubleVector Amplitude
		{
			get
			{
				RtVectors.TRtDoubleVector result = default;
				result = FAmplitude;
				return result;
			}
			
		}
		
	}
	
}
