/*
 * Declares two numeric limit constants for the float edit unit. Its static constructor makes sure
 * the VCL units and the Rt units it relies on, including RtDateTime and RtLocalize, are
 * initialized in the listed order before the empty Initialization hook runs.
 */
using System;
using System.Runtime.CompilerServices;
namespace RtFloatEdit.Units {
public sealed class RtFloatEdit {

/// <summary>
/// This is a double while MinDateTime is an int. Being const, both values are copied into every
/// assembly that uses them, so changing either one means rebuilding that code.
/// </summary>
public const double MaxDateTime = 2958465.99998843;

public const int MinDateTime = -693593;

/// <summary>
/// Forces each listed unit's static constructor to run, at most once each, so all of them are ready
/// before Initialization is called.
/// </summary>
static RtFloatEdit()
{
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtPropertyLink.Units.RtPropertyLink).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtLocalize.Units.RtLocalize).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtStringFunctions.Units.RtStringFunctions).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtDateTime.Units.RtDateTime).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
  Initialization();
}

public static void Initialization(){
  }
}} // namespace
