/*
 * Packs an argument value X with an array of coefficients into one value type, to hand to a
 * fitting function.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;

namespace RtFitting
{
using Unit_RtFitting = RtFitting.Units.RtFitting;
using Exception = System.Exception;
using Type = System.Type;

  [StructLayout(LayoutKind.Auto)]
  public struct TRtFittingFunctionArgs
  {
    public double X;
    public double[] Coefficients;
    /// <summary>
    /// Runs the unit class's static constructor before this struct is first used.
    /// </summary>
    static TRtFittingFunctionArgs()
    { 
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit_RtFitting).TypeHandle);
    }
  }

}
