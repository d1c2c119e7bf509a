// Unit class of RtLegendOrder (missing from the parts): touching it runs the static setup of the units the
// unit's classes use, as the other units' classes do; Initialize stands for its empty initialization section.
namespace RtLegendOrder.Units
{
    public sealed class RtLegendOrder
    {
        static RtLegendOrder()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtLegend.Units.RtLegend).TypeHandle);
            Initialize();
        }
        public static void Initialize() { }
    }
}
