/*
 * Runs the RtPieLegend unit's static constructor, then sets Singleton to true once that
 * initialization has finished.
 */
namespace RtPieLegend {
    using System.Runtime.InteropServices;
    
    [StructLayout(LayoutKind.Sequential, Pack=1, Size=1)]
    internal struct PieLegendUnitInit {
        internal static bool Singleton;
        static PieLegendUnitInit() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtPieLegend.Units.RtPieLegend).TypeHandle);
            Singleton = true;
        }
    }
}
