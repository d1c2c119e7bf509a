// Unit class of RtFillPaletteEditor (missing from the parts): touching it runs the static setup of the units the
// unit's classes use, as the other units' classes do; Initialize stands for its empty initialization section.
namespace RtFillPaletteEditor.Units
{
    public sealed class RtFillPaletteEditor
    {
        static RtFillPaletteEditor()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtPieDonut.Units.RtPieDonut).TypeHandle);
            Initialize();
        }
        public static void Initialize() { }
    }
}
