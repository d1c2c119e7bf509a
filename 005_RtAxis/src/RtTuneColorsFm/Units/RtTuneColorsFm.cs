/*
 * Holds the shared slot for the tune-colours form and the PreviousColorsCnt constant. Its static
 * constructor starts the VCL units plus RtIntegerEdit, RtGDI, RtFloatEdit and RtColorPicker in the
 * listed order, then calls the empty Initialization hook. RtColorPicker and RtTuneColorsDialog
 * also start this class, so the three form an initialization cycle. The CLR breaks the cycle by
 * letting the inner re-entrant call return at once.
 */
using System.Runtime.CompilerServices;
namespace RtTuneColorsFm.Units {
public sealed class RtTuneColorsFm {

/// <summary>
/// A byte constant, copied into each caller at compile time like any const.
/// </summary>
public const byte PreviousColorsCnt = 12;

/// <summary>
/// Static and not set here, so it stays null until other code assigns it. Every user of the class
/// shares this one reference.
/// </summary>
public static TRtTuneColorsForm RtTuneColorsForm;

static RtTuneColorsFm()
{
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtIntegerEdit.Units.RtIntegerEdit).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ImgList).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ToolWin).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtGDI.Units.RtGDI).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtFloatEdit.Units.RtFloatEdit).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Registry).TypeHandle);
  // If RtColorPicker began this chain, this call returns at once because its constructor is
  // already running on this thread. In that case, RtColorPicker's Initialization has not run yet
  // when this class finishes.
  RuntimeHelpers.RunClassConstructor(typeof(RtColorPicker.Units.RtColorPicker).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.IniFiles).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
  Initialization();
}

public static void Initialization(){
  }
}} // namespace
