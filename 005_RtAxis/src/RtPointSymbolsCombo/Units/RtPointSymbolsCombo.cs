using System.Runtime.CompilerServices;
namespace RtPointSymbolsCombo.Units {
/// <summary>
/// Unit class for the point symbols combo. It only orders start-up; the pick form it drops down lives in RtPointStylesPick.
/// </summary>
public sealed class RtPointSymbolsCombo {

/// <summary>
/// Starts the Delphi units this one uses, then runs Initialization.
/// </summary>
static RtPointSymbolsCombo()
{
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtGDI.Units.RtGDI).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtDrawing.Units.RtDrawing).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtPropertyLink.Units.RtPropertyLink).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtPointSymbolsList.Units.RtPointSymbolsList).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtPointStylesPick.Units.RtPointStylesPick).TypeHandle);
  Initialization();
}

/// <summary>
/// Called last by the static constructor. It has nothing to set up.
/// </summary>
public static void Initialization(){
  }
}} // namespace
