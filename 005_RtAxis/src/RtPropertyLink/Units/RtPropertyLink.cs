/*
 * Has no data of its own. Its static constructor starts the VCL units and RtGDI, RtDrawing,
 * RtRichLabel and RtIO in the listed order, then calls the empty Initialization hook.
 * RtColorPicker, RtFloatEdit, RtIntegerEdit and RtTuneColorsDialog all run this constructor from
 * theirs, and it runs only once, whichever of them gets there first.
 */
using System;
using System.Runtime.CompilerServices;
namespace RtPropertyLink.Units {
public sealed class RtPropertyLink {

/// <summary>
/// Listing a unit here is what makes sure it is initialized before this class's Initialization.
/// Removing a line leaves that unit to start whenever it is first used instead.
/// </summary>
static RtPropertyLink()
{
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Contnrs).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.TypInfo).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtGDI.Units.RtGDI).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtDrawing.Units.RtDrawing).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtRichLabel.Units.RtRichLabel).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.AppEvnts).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtIO.Units.RtIO).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
  Initialization();
}

public static void Initialization(){
  }
}} // namespace
