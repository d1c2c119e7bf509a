// Unit class of RtPointSymbolSettingsFm (missing from the parts): touching it runs the static setup of the units the
// unit's classes use, as the other units' classes do; Initialize stands for its empty initialization section.
namespace RtPointSymbolSettingsFm.Units
{
    public sealed class RtPointSymbolSettingsFm
    {
        static RtPointSymbolSettingsFm()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtStyles.Units.RtStyles).TypeHandle);
            Initialize();
        }
        public static void Initialize() { }
    }
}
