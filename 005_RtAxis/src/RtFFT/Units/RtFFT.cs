/*
 * Computes the discrete Fourier transform of a complex array in place. DiscreteFourierTransform
 * derives the root e^(2πi/n) from the array length and hands it to _FFT. For power-of-two
 * segments, _FFT applies radix-2 butterflies, recurses on both halves with the squared root, and
 * restores natural order with _Shuffle. Other lengths go to the quadratic _DFT. All complex
 * arithmetic goes through helpers that throw OverflowException on a NaN or infinite result.
 */
using System;
using Borland.Delphi;
using static System.Math;
using static RtFunctionSeries.Units.RtFunctionSeries;
using static RtAxis.Units.RtAxis;
using static RtRichLabel.Units.RtRichLabel;
using static RtSeries.Units.RtSeries;
using static RtVectors.Units.RtVectors;


namespace RtFFT.Units
{
 public sealed class RtFFT
 {
     /// <summary>
     /// double.IsFinite, which .NET Framework 4.8 lacks: false for NaN and the infinities.
     /// </summary>
     private static bool IsFinite(double x) => !double.IsNaN(x) && !double.IsInfinity(x);

     /// <summary>
     /// Adds component by component. Any non-finite component, including one produced by a NaN
     /// input, throws OverflowException instead of spreading through the transform.
     /// </summary>
     internal static TComplex _Add(TComplex a, TComplex b)
     {
         TComplex result = default;
         var tempVar = a.Re + b.Re;
         result.Re = (IsFinite(tempVar) ? tempVar : throw new OverflowException());
         var tempVar2 = a.Im + b.Im;
         result.Im = (IsFinite(tempVar2) ? tempVar2 : throw new OverflowException());
         return result;
     }

     internal static TComplex _Sub(TComplex a, TComplex b)
     {
         TComplex result = default;
         var tempVar = a.Re - b.Re;
         result.Re = (IsFinite(tempVar) ? tempVar : throw new OverflowException());
         var tempVar2 = a.Im - b.Im;
         result.Im = (IsFinite(tempVar2) ? tempVar2 : throw new OverflowException());
         return result;
     }

     /// <summary>
     /// Forms the product (a.Re·b.Re − a.Im·b.Im) + i(a.Re·b.Im + a.Im·b.Re) and checks each part
     /// for non-finite values, as _Add does.
     /// </summary>
     internal static TComplex _Mul(TComplex a, TComplex b)
     {
         TComplex result = default;
         var tempVar = a.Re * b.Re - a.Im * b.Im;
         result.Re = (IsFinite(tempVar) ? tempVar : throw new OverflowException());
         var tempVar2 = a.Re * b.Im + a.Im * b.Re;
         result.Im = (IsFinite(tempVar2) ? tempVar2 : throw new OverflowException());
         return result;
     }

     internal static TComplex _Make(float re, float im)
     {
         TComplex result = default;
         result.Re = re;
         result.Im = im;
         return result;
     }

     /// <summary>
     /// Interleaves segment a[lo..lo+n−1], sending the first half to even slots and the second half
     /// to odd slots. For n=4, [x0,x1,x2,x3] becomes [x0,x2,x1,x3].
     /// </summary>
     internal static void _Shuffle(ref TComplex[] a, int n, int lo)
     {
         int i;
         int t1;
         var w = new TComplex[n >> 1];

         t1 = (w.Length - 1);
         i = 0;
         while (i <= t1)
         {
             w[i] = a[lo + i];
             i++;
         }

         // Only the first half was saved, so this loop must run forward. Slot 2i+1 at or past the
         // midpoint is read at step 2i+1−n/2, which is never later than step i. Lower slots hold
         // values already kept in w.
         t1 = (w.Length - 1);
         i = 0;
         var tempVar = t1;
         if (i <= tempVar)
         {
             tempVar++;
             do
             {
                 a[lo + 2 * i + 1] = a[lo + i + w.Length];
                 i++;
             } while (!(i == tempVar));
         }

         t1 = (w.Length - 1);
         i = 0;
         var tempVar2 = t1;
         if (i <= tempVar2)
         {
             tempVar2++;
             do
             {
                 a[lo + 2 * i] = w[i];
                 i++;
             } while (!(i == tempVar2));
         }
     }

     /// <summary>
     /// Transforms segment a[lo..lo+n−1] in quadratic time, so that a[lo+i] becomes Σ b[j]·w^(i·j).
     /// It needs n ≥ 2 because c[1] is written, and it relies on w^n = 1 to reduce exponents mod n.
     /// </summary>
     internal static void _DFT(ref TComplex[] a, int n, int lo, TComplex w)
     {
         int i;
         int t1, k;
         TComplex[] b;
         TComplex[] c;

         b = new TComplex[n];
         t1 = (n - 1);
         i = 0;
         while (i <= t1)
         {
             b[i] = a[i + lo];
             a[i + lo] = _Make(0, 0);
             i++;
         }

         c = new TComplex[n];
         c[0] = _Make(1,0);
         c[1] = w;
         t1 = (n - 1);
         i = 2;
         var tempVar = t1;
         if (i <= tempVar)
         {
             tempVar++;
             do
             {
                 c[i] = _Mul(c[i - 1], w);
                 i++;
             } while (!(i == tempVar));
         }

         t1 = (n - 1);
         i = 0;
         var tempVar2 = t1;
         if (i <= tempVar2)
         {
             tempVar2++;
             do
             {
                 // k tracks i·j mod n step by step. Since i < n, one subtraction keeps it below n.
                 // For n=3 and i=2, the exponents run 0, 2, 1.
                 k = 0;
                 int t12;
                 t12 = (n - 1);
                 int j = 0;
                 var tempVar3 = t12;
                 if (j <= tempVar3)
                 {
                     tempVar3++;
                     do
                     {
                         a[i + lo] = _Add(a[i + lo], _Mul(b[j], c[k]));
                         k += i;
                         if (k >= n)
                         {
                             k -= n;
                         }

                         j++;
                     } while (!(j == tempVar3));
                 }

                 i++;
             } while (!(i == tempVar2));
         }
     }

     /// <summary>
     /// Applies radix-2 decimation in frequency for power-of-two n. Any other n above 1 goes wholly
     /// to _DFT, and an n of 0 or 1 changes nothing.
     /// </summary>
     internal static void _FFT(ref TComplex[] a, int n, int lo, TComplex w)
     {
         if ((n & (n - 1)) == 0)
         {
             if (n > 1)
             {
                 int i;
                 int t1;
                 var k = (n >> 1);
                 var ew = _Make(1,0);
                 t1 = (lo + k - 1);
                 i = lo;
                 var tempVar = t1;
                 if (i <= tempVar)
                 {
                     tempVar++;
                     do
                     {
                         // Each butterfly sends sums to the even-indexed outputs and differences,
                         // multiplied by w^(i−lo), to the odd-indexed outputs.
                         var wi = _Sub(a[i], a[i + k]);
                         a[i] = _Add(a[i], a[i + k]);
                         a[i + k] = _Mul(wi, ew);
                         ew = _Mul(ew, w);
                         i++;
                     } while (!(i == tempVar));
                 }

                 // Each half is a transform of length k with root w², so for n=8 the roots run w,
                 // w², w⁴. _Shuffle then interleaves the even and odd outputs.
                 var x = _Mul(w, w);
                 _FFT(ref a, k, lo, x);
                 _FFT(ref a, k, lo + k, x);
                 _Shuffle(ref a, n, lo);
             }
         }
         else
         {
             if (n > 1)
             {
                 _DFT(ref a, n, lo, w);
             }
         }
     }

     public static void DiscreteFourierTransform(ref TComplex[] a)
     {
         // A null or empty array gives length 0, so 2π/0 is infinite and OverflowException is
         // thrown before any work is done. For length 1, w≈1 and nothing changes.
         var length = (a == null ? 0 : a.Length);
         var tempVar = 2 * PI / length;
         var angle = (IsFinite(tempVar) ? tempVar : throw new OverflowException());
         // The root is cast to float components. The transform uses the positive exponent and
         // applies no 1/n scaling.
         var w = _Make(
            (float)(Cos(angle)),
            (float)(Sin(angle))
            );

         _FFT(ref a, length, 0, w);
     }
 }
}
