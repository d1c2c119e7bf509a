/*
 * Carries the result of a series point search: whether a point was found, plus its series, index
 * and X, Y values.
 */
namespace RtGraph2D {
    using System.Runtime.InteropServices;
    
    [StructLayout(LayoutKind.Auto)]
    public struct TRtFindSeriesPointResult {
        public bool Found;
        public object InSeries;
        public int Index;
        public double X;
        public double Y;
        /// <summary>
        /// Runs the RtGraph2D unit's static constructor before this struct is first used.
        /// </summary>
        static TRtFindSeriesPointResult() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtGraph2D.Units.RtGraph2D).TypeHandle);
        }
    }
}
