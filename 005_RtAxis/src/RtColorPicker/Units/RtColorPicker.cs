/*
 * Holds the colour picker's shared data: a 56-entry gradient colour table, a 28-entry table of
 * system-colour presets, their counts and a static slot for the picker form. The two array fields
 * are filled by their initializers before the static constructor body runs, so they are ready even
 * while dependency units are still starting. The static constructor then starts the VCL and Rt
 * units it needs, in the listed order, and ends by calling the empty Initialization hook.
 */
using System.Runtime.CompilerServices;
namespace RtColorPicker.Units {
public sealed class RtColorPicker {

/// <summary>
/// Must equal the length of GradientColors, which is laid out as 7 rows of 8. Nothing ties the two
/// together, so change both at once.
/// </summary>
public const byte GradientColorsCnt = 56;

/// <summary>
/// Must equal the number of entries in SystemColorsPreset, which holds 28.
/// </summary>
public const byte SystemColorsCnt = 28;

/// <summary>
/// Not assigned here, so it stays null until other code stores a form in it.
/// </summary>
public static TRtColorPickerForm RtColorPickerForm;

/// <summary>
/// Internal and not readonly, so any code in the assembly can replace the array or change its
/// entries.
/// </summary>
internal static uint[] GradientColors = new uint[]{
  0xFF000000, 0xFF808080, 0xFF000040, 0xFF004040, 0xFF004000, 0xFF404000, 0xFF400000, 0xFF400040,
  0xFF202020, 0xFF909090, 0xFF000080, 0xFF008080, 0xFF008000, 0xFF808000, 0xFF800000, 0xFF800080,
  0xFF303030, 0xFFA0A0A0, 0xFF0000C0, 0xFF00C0C0, 0xFF00C000, 0xFFC0C000, 0xFFC00000, 0xFFC000C0,
  0xFF404040, 0xFFB0B0B0, 0xFF0000FF, 0xFF00FFFF, 0xFF00FF00, 0xFFFFFF00, 0xFFFF0000, 0xFFFF00FF,
  0xFF505050, 0xFFC0C0C0, 0xFF4040FF, 0xFF40FFFF, 0xFF40FF40, 0xFFFFFF40, 0xFFFF4040, 0xFFFF40FF,
  0xFF606060, 0xFFD0D0D0, 0xFF8080FF, 0xFF80FFFF, 0xFF80FF80, 0xFFFFFF80, 0xFFFF8080, 0xFFFF80FF,
  0xFF707070, 0xFFFFFFFF, 0xFFC0C0FF, 0xFFC0FFFF, 0xFFC0FFC0, 0xFFFFFFC0, 0xFFFFC0C0, 0xFFFFC0FF};

/// <summary>
/// Each entry is split at '|'. The part before is a one-word key and the part after is label text,
/// which has spaces where the key has none. In the last four entries both parts are the same.
/// </summary>
internal static string[] SystemColorsPreset = new string[]{"ActiveBorder|Active Window Border", "ActiveCaption|Active Window Header Background", "ActiveCaptionText|Active Window Header Text", "InactiveBorder|Inactive Window Border", "InactiveCaption|Inactive Window Header Background", "InactiveCaptionText|Inactive Window Header Text", "AppWorkSpace|Appplication Background", "Control|Control Background", "ControlDark|Control Shadow", "ControlLightLight|Control Highlight", "ControlText|Control Text", "ScrollBar|Scrollbar", "Desktop|Desktop", "GrayText|Gray Text", "Highlight|Highlight", "HighlightText|Highlight Text", "HotTrack|Hot Track", "Info|Info Background", "InfoText|Info Text", "Menu|Menu Background", "MenuText|Menu Text", "Window|Window", "WindowFrame|Window Frame", "WindowText|Window Text", "AntiqueWhite|AntiqueWhite", "Gold|Gold", "CornflowerBlue|CornflowerBlue", "Transparent|Transparent"};

static RtColorPicker()
{
  // RunClassConstructor runs a type's static constructor only if it has not run yet, so each
  // listed unit has finished starting before Initialization is called below. The lines set the
  // order in which they start.
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtGDI.Units.RtGDI).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtPropertyLink.Units.RtPropertyLink).TypeHandle);
  // RtTuneColorsDialog starts RtTuneColorsFm, whose static constructor runs this class again. The
  // CLR returns at once from such a re-entrant call on the same thread, so RtTuneColorsFm can see
  // this class before its constructor body has finished.
  RuntimeHelpers.RunClassConstructor(typeof(RtTuneColorsDialog.Units.RtTuneColorsDialog).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(RtTuneColorsFm.Units.RtTuneColorsFm).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Registry).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
  // Runs only after every unit above has started. It is empty in this class.
  Initialization();
}

/// <summary>
/// Public and empty, so an extra call from elsewhere does nothing.
/// </summary>
public static void Initialization(){
  }
}} // namespace
