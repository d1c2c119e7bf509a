// Stand-in for the Borland runtime (VCL.NET): the unit classes that the code names, most of them
// only to run their class constructors first; members are added where the code calls them.
using Borland.Vcl;

namespace Borland.Vcl.Units
{
    public sealed class Classes { }
    public sealed class Controls { public const int CM_VISIBLECHANGED = MessageConst.CM_VISIBLECHANGED; }
    public sealed class Graphics { }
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
