using System.Runtime.CompilerServices;
namespace RtAreaStylesCombo.Units {
/// <summary>
/// Unit class for the area styles combo. It only orders start-up; the pick form it drops down lives in RtAreaStylesPick.
/// </summary>
public sealed class RtAreaStylesCombo {

/// <summary>
/// Starts the Delphi units this one uses, then runs Initialization.
/// </summary>
static RtAreaStylesCombo()
{
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtGDI.Units.RtGDI).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtPropertyLink.Units.RtPropertyLink).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtAreaStylesList.Units.RtAreaStylesList).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtAreaStylesPick.Units.RtAreaStylesPick).TypeHandle);
  Initialization();
}

/// <summary>
/// Called last by the static constructor. It has nothing to set up.
/// </summary>
public static void Initialization(){
  }
}} // namespace
