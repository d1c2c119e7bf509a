/*
 * Pairs an input value X with a coefficient array as one struct.
 */
using Borland.Delphi.System;

namespace RtFitting
{
  using static RtFitting.Units.RtFitting;


  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  public struct TRtFittingFunctionArgs
  {
    public double X;
    /// <summary>
    /// Struct copies share this one array reference.
    /// </summary>
    public double[] Coefficients;
  }  // struct TRtFittingFunctionArgs

}  // namespace RtFitting
