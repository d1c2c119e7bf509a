/*
 * Contains only a static constructor. It initializes the VCL dependencies, RtGDI, RtPropertyLink
 * and RtTuneColorsFm in the listed order, then calls the empty Initialization hook. RtColorPicker
 * runs this constructor before it runs RtTuneColorsFm directly.
 */
using System.Runtime.CompilerServices;
namespace RtTuneColorsDialog.Units {
public sealed class RtTuneColorsDialog {

static RtTuneColorsDialog()
{
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtGDI.Units.RtGDI).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtPropertyLink.Units.RtPropertyLink).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
  // RtTuneColorsFm in turn runs RtColorPicker. So when RtColorPicker is loaded first, this chain
  // comes back to it while its constructor is still running.
  RuntimeHelpers.RunClassConstructor(typeof(RtTuneColorsFm.Units.RtTuneColorsFm).TypeHandle);
  Initialization();
}

public static void Initialization(){
  }
}} // namespace
