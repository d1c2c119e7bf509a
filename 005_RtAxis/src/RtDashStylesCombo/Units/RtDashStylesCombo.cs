using System.Runtime.CompilerServices;
namespace RtDashStylesCombo.Units {
/// <summary>
/// Unit class for the dash styles combo. It only orders start-up.
/// </summary>
public sealed class RtDashStylesCombo {

/// <summary>
/// Starts the Delphi units this one uses, then runs Initialization.
/// </summary>
static RtDashStylesCombo()
{
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtGDI.Units.RtGDI).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtStyles.Units.RtStyles).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtPropertyLink.Units.RtPropertyLink).TypeHandle);
  Initialization();
}

/// <summary>
/// Called last by the static constructor. It has nothing to set up.
/// </summary>
public static void Initialization(){
  }
}} // namespace
