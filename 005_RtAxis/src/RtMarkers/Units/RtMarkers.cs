/*
 * Owns two shared grip bitmaps for the marker code and a constant that combines all four
 * arrow-marker dragging options. The static constructor starts the VCL and Rt units it needs,
 * registers Finalization with the runtime unit's finalization list, then calls Initialization.
 * Initialization loads both bitmaps from the module's resources, and Finalization frees them
 * again.
 */
using System;
using System.Runtime.CompilerServices;
namespace RtMarkers.Units {
public sealed class RtMarkers {

/// <summary>
/// Bitwise OR of the four TRtArrowMarkerDraggingOption flags. A flag later added to that enum is
/// left out until it is added here too.
/// </summary>
public const TRtArrowMarkerDraggingOption AllDraggingOptions = TRtArrowMarkerDraggingOption.Hotspot | TRtArrowMarkerDraggingOption.ArrowEnd | TRtArrowMarkerDraggingOption.BentGrip | TRtArrowMarkerDraggingOption.CaptionGrip;

/// <summary>
/// One bitmap shared by every user of this class. It is created in Initialization and freed in
/// Finalization, so no other code should free it.
/// </summary>
internal static Borland.Vcl.TBitmap ArrowGripImage;

internal static Borland.Vcl.TBitmap CaptionGripImage;

static RtMarkers()
{
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.CommCtrl).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.IniFiles).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtStyles.Units.RtStyles).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtAxis.Units.RtAxis).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtSeries.Units.RtSeries).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtGDI.Units.RtGDI).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtRichLabel.Units.RtRichLabel).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtUndoStack.Units.RtUndoStack).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlDoc).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtGraph2D.Units.RtGraph2D).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtMath.Units.RtMath).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtIO.Units.RtIO).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtStringFunctions.Units.RtStringFunctions).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtLocalize.Units.RtLocalize).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtDrawing.Units.RtDrawing).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtFunctionSeries.Units.RtFunctionSeries).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.WinUtils).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
  // Registered before Initialization runs, so the handler is in place before either bitmap exists.
  Borland.Delphi.Units.System.AddFinalization(new Borland.Delphi._FinalizeHandler(Finalization));
  Initialization();
}

/// <summary>
/// Frees whatever bitmaps the two fields hold at that moment. The fields are not cleared
/// afterwards, so they must not be used once this has run.
/// </summary>
public static void Finalization() {
try {
  ArrowGripImage.Free();
  CaptionGripImage.Free();
} finally {
  }
  }

public static void Initialization(){
// Each bitmap is created, filled from a named resource of the module given by HInstance, then
// marked transparent. That resource name must exist in that module for the load to work.
ArrowGripImage = new Borland.Vcl.TBitmap();
ArrowGripImage.LoadFromResourceName(Borland.Vcl.Units.WinUtils.HInstance(), "TRTARROWGRIP");
// Setting Transparent makes the VCL leave the bitmap's transparent colour out when it draws the
// bitmap onto a canvas.
ArrowGripImage.Transparent = true;
CaptionGripImage = new Borland.Vcl.TBitmap();
CaptionGripImage.LoadFromResourceName(Borland.Vcl.Units.WinUtils.HInstance(), "TRTCAPTIONGRIP");
CaptionGripImage.Transparent = true;
  }
}} // namespace
