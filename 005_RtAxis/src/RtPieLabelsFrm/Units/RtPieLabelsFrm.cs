/*
 * Unit class of the pie labels frame (missing from the parts; the palette registration runs its
 * class constructor): it runs the setup of the units the frame uses, then the empty Initialize.
 */
namespace RtPieLabelsFrm.Units {
  public sealed class RtPieLabelsFrm {
    static RtPieLabelsFrm() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtPieDonut.Units.RtPieDonut).TypeHandle);
      Initialize();
    }
    public static void Initialize() {
    }
  }
}
