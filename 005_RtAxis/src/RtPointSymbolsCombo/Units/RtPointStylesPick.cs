using System.Runtime.CompilerServices;
namespace RtPointStylesPick.Units {
/// <summary>
/// Unit class for the point symbols pick form. It holds the one pick form that every point symbols combo drops down; the first combo creates it.
/// </summary>
public sealed class RtPointStylesPick {

/// <summary>
/// The shared pick form, null until the first TRtPointSymbolsCombo is created.
/// </summary>
public static global::RtPointStylesPick.TRtPointSymbolsForm RtPointSymbolsForm;

/// <summary>
/// Starts the Delphi units this one uses, then runs Initialization.
/// </summary>
static RtPointStylesPick()
{
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtPointSymbolsList.Units.RtPointSymbolsList).TypeHandle);
  Initialization();
}

/// <summary>
/// Called last by the static constructor. It has nothing to set up.
/// </summary>
public static void Initialization(){
  }
}} // namespace
