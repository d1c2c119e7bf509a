using System.Runtime.CompilerServices;
namespace RtCaptionEdit.Units {
/// <summary>
/// Unit class for the rich caption edit. It holds the clipboard format under which the edit copies
/// captions with their variables.
/// </summary>
public sealed class RtCaptionEdit {

/// <summary>
/// The registered clipboard format "TRtCaptionEdit": a copied caption in the rich caption syntax.
/// </summary>
public static uint CF_TRtCaptionEdit;

/// <summary>
/// Starts the units this one uses, registers the clipboard format, then runs Initialization.
/// </summary>
static RtCaptionEdit()
{
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Clipbrd).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtGDI.Units.RtGDI).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtUndoStack.Units.RtUndoStack).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtPropertyLink.Units.RtPropertyLink).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtRichLabel.Units.RtRichLabel).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtLocalize.Units.RtLocalize).TypeHandle);
  CF_TRtCaptionEdit = Borland.Vcl.Units.Windows.RegisterClipboardFormat("TRtCaptionEdit");
  Initialization();
}

/// <summary>
/// Called last by the static constructor. It has nothing more to set up.
/// </summary>
public static void Initialization(){
  }
}} // namespace
