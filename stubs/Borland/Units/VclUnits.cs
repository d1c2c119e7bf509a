// Stand-in for the Borland runtime (VCL.NET): the unit classes that the code names, most of them
// only to run their class constructors first; members are added where the code calls them.
using Borland.Vcl;

namespace Borland.Vcl.Units
{
    public sealed partial class Classes
    {
        public const ushort fmCreate = 0xFFFF;
    }
    /// <summary>The Controls unit: cursors, modal results, the mouse. Not sealed: controls reach it through their nested Controls.</summary>
    public partial class Controls
    {
        public const int CM_VISIBLECHANGED = MessageConst.CM_VISIBLECHANGED;
        public const TCursor crDefault = TCursor.crDefault, crArrow = TCursor.crArrow, crCross = TCursor.crCross, crIBeam = TCursor.crIBeam, crSizeNESW = TCursor.crSizeNESW,
            crSizeNS = TCursor.crSizeNS, crSizeNWSE = TCursor.crSizeNWSE, crSizeWE = TCursor.crSizeWE, crHourGlass = TCursor.crHourGlass, crDrag = TCursor.crDrag,
            crHSplit = TCursor.crHSplit, crVSplit = TCursor.crVSplit, crHandPoint = TCursor.crHandPoint, crSizeAll = TCursor.crSizeAll, crNo = TCursor.crNo;
        public const int mrNone = 0, mrOk = 1, mrCancel = 2, mrYes = 6, mrNo = 7;
        public static readonly TMouse Mouse = new TMouse();
    }
    public sealed partial class Graphics { }
    public sealed partial class Dialogs { }
    public sealed partial class Forms
    {
        public static readonly TApplication Application = new TApplication();
        public static readonly TScreen Screen = new TScreen();
    }
    public sealed partial class StdCtrls { }
    public sealed partial class ExtCtrls { }
    public sealed partial class ComCtrls { }
    public sealed partial class Buttons { }
    public sealed class Menus { }
    public sealed partial class Messages { }
    public sealed class Variants { }
    public sealed class IniFiles { }
    public sealed class XmlIntf { }
    public sealed class XmlDoc { }
    public sealed partial class Themes { }
    public sealed partial class GraphUtil { }
    public sealed partial class TypInfo { }
    public sealed class Db { }
    public sealed class DBCtrls { }
    public sealed partial class Clipbrd { }
    public sealed class ToolWin { }
    public sealed partial class Registry { }
    public sealed partial class Printers { }
    public sealed class ImgList { }
    public sealed class Contnrs { }
    public sealed class AppEvnts { }
    public sealed class CommCtrl { }
    public sealed partial class UxTheme { }
    public sealed partial class DwmApi { }
    public sealed partial class Windows { }
}
