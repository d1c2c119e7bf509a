// Stand-in for the Borland runtime (VCL.NET): the unit classes that the code names, most of them
// only to run their class constructors first; members are added where the code calls them.
using Borland.Vcl;

namespace Borland.Vcl.Units
{
    public sealed class Classes { }
    public sealed partial class Controls { }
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
    public sealed class Printers { }
    public sealed class ImgList { }
    public sealed class Contnrs { }
    public sealed class AppEvnts { }
    public sealed class CommCtrl { }
    public sealed partial class UxTheme { }
    public sealed partial class DwmApi { }
    public sealed partial class Windows { }
}
