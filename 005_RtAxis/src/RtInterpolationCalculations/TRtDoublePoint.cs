/*
 * Plain pair of double coordinates; its static constructor runs the RtInterpolationCalculations
 * unit class's static constructor first.
 */
using RtInterpolationCalculations;
namespace RtInterpolationCalculations
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    public struct TRtDoublePoint
    {
        public double X;
        public double Y;
        static TRtDoublePoint()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtInterpolationCalculations.Units.RtInterpolationCalculations).TypeHandle);
        }
    }
}
