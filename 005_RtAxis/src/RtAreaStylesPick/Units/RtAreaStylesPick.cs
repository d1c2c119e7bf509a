using System.Runtime.CompilerServices;
namespace RtAreaStylesPick.Units {
/// <summary>
/// Unit class for the area styles pick form. It holds the one pick form that every area styles combo drops down; the first combo creates it.
/// </summary>
public sealed class RtAreaStylesPick {

/// <summary>
/// The shared pick form, null until the first TRtAreaStylesCombo is created.
/// </summary>
public static global::RtAreaStylesPick.TRtAreaStylesForm RtAreaStylesForm;

/// <summary>
/// Starts the Delphi units this one uses, then runs Initialization.
/// </summary>
static RtAreaStylesPick()
{
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtAreaStylesList.Units.RtAreaStylesList).TypeHandle);
  Initialization();
}

/// <summary>
/// Called last by the static constructor. It has nothing to set up.
/// </summary>
public static void Initialization(){
  }
}} // namespace
