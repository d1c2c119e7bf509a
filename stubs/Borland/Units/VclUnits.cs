// Stand-in for the Borland runtime (VCL.NET): the unit classes that the code names, most of them
// only to run their class constructors first; members are added where the code calls them.
using Borland.Vcl;

namespace Borland.Vcl.Units
{
    public sealed class Classes
    {
        public const ushort fmCreate = 0xFFFF;
    }
    /// <summary>The Controls unit: cursors, modal results, the mouse. Not sealed: controls reach it through their nested Controls.</summary>
    public class Controls
    {
        public const int CM_VISIBLECHANGED = MessageConst.CM_VISIBLECHANGED;
        public const TCursor crDefault = TCursor.crDefault, crArrow = TCursor.crArrow, crCross = TCursor.crCross, crIBeam = TCursor.crIBeam, crSizeNESW = TCursor.crSizeNESW,
            crSizeNS = TCursor.crSizeNS, crSizeNWSE = TCursor.crSizeNWSE, crSizeWE = TCursor.crSizeWE, crHourGlass = TCursor.crHourGlass, crDrag = TCursor.crDrag,
            crHSplit = TCursor.crHSplit, crVSplit = TCursor.crVSplit, crHandPoint = TCursor.crHandPoint, crSizeAll = TCursor.crSizeAll, crNo = TCursor.crNo;
        public const int mrNone = 0, mrOk = 1, mrCancel = 2, mrYes = 6, mrNo = 7;
        public static readonly TMouse Mouse = new TMouse();
        /// <summary>Paints the parent's background where the control stands (the parent paints itself beneath here).</summary>
        public static void PerformEraseBackground(TControl Control, global::System.IntPtr DC) { }
    }
    public sealed class Graphics
    {
        public const TColor clBlack = TColor.clBlack, clWhite = TColor.clWhite, clGray = TColor.clGray, clBtnFace = TColor.clBtnFace, clBtnShadow = TColor.clBtnShadow,
            clBtnHighlight = TColor.clBtnHighlight, clHighlight = TColor.clHighlight, clHighlightText = TColor.clHighlightText, clGrayText = TColor.clGrayText, clWindow = TColor.clWindow, clWindowText = TColor.clWindowText;
        /// <summary>The RGB value of a colour, system colours resolved.</summary>
        public static int ColorToRGB(TColor Color) => (int)TColorHelper.FromColor(TColorHelper.ToColor(Color));
    }
    public sealed class Dialogs { }
    public sealed class Forms
    {
        public static readonly TApplication Application = new TApplication();
        public static readonly TScreen Screen = new TScreen();
    }
    public sealed class StdCtrls { }
    public sealed class ExtCtrls { }
    public sealed class ComCtrls { }
    public sealed class Buttons { }
    public sealed class Menus { }
    public sealed class Messages { }
    public sealed class Variants { }
    public sealed class IniFiles { }
    public sealed class XmlIntf { }
    public sealed class XmlDoc { }
    public sealed class Themes { }
    public sealed class GraphUtil { }
    public sealed partial class TypInfo { }
    public sealed class Db { }
    public sealed class DBCtrls { }
    public sealed class Clipbrd { }
    public sealed class ToolWin { }
    public sealed class Registry { }
    public sealed partial class Printers { }
    public sealed class ImgList { }
    public sealed class Contnrs { }
    public sealed class AppEvnts { }
    public sealed class CommCtrl { }
    public sealed class UxTheme { }
    public sealed class DwmApi { }
    public sealed partial class Windows { }
}
