// Stand-in for the Borland runtime (VCL.NET Themes, UxTheme, DwmApi and GraphUtil units): no
// visual styles here, so ThemeServices reports themes off and controls take their classic paint
// paths; GraphUtil's colour and drawing helpers are real.
using global::System;
using global::System.Drawing;
using global::System.Drawing.Drawing2D;
using Borland.Vcl;

namespace Borland.Vcl
{
    public enum TThemedElement { teButton, teToolBar, teEdit, teComboBox, teHeader, teListView, teScrollBar, teTab, teWindow }
    public enum TThemedButton { tbButtonDontCare, tbButtonRoot, tbPushButtonNormal, tbPushButtonHot, tbPushButtonPressed, tbPushButtonDisabled, tbPushButtonDefaulted }
    public enum TThemedToolBar
    {
        ttbToolbarDontCare, ttbToolbarRoot, ttbButtonNormal, ttbButtonHot, ttbButtonPressed, ttbButtonDisabled, ttbButtonChecked, ttbButtonCheckedHot,
        ttbDropDownButtonNormal, ttbDropDownButtonHot, ttbDropDownButtonPressed, ttbDropDownButtonDisabled, ttbDropDownButtonChecked, ttbDropDownButtonCheckedHot,
        ttbSplitButtonNormal, ttbSplitButtonHot, ttbSplitButtonPressed, ttbSplitButtonDisabled, ttbSplitButtonChecked, ttbSplitButtonCheckedHot,
        ttbSplitButtonDropDownNormal, ttbSplitButtonDropDownHot, ttbSplitButtonDropDownPressed, ttbSplitButtonDropDownDisabled, ttbSplitButtonDropDownChecked, ttbSplitButtonDropDownCheckedHot,
        ttbSeparatorNormal, ttbSeparatorHot, ttbSeparatorPressed, ttbSeparatorDisabled, ttbSeparatorChecked, ttbSeparatorCheckedHot
    }
    public struct TThemedElementDetails { public TThemedElement Element; public int Part, State; }

    /// <summary>The theme services: themes are off here.</summary>
    public class TThemeServices
    {
        public bool ThemesEnabled => false;
        public bool ThemesAvailable => false;
        public TThemedElementDetails GetElementDetails(TThemedButton Detail) => new TThemedElementDetails { Element = TThemedElement.teButton, Part = 1, State = (int)Detail };
        public TThemedElementDetails GetElementDetails(TThemedToolBar Detail) => new TThemedElementDetails { Element = TThemedElement.teToolBar, Part = 1, State = (int)Detail };
        public IntPtr get_Theme(TThemedElement Element) => IntPtr.Zero;
        /// <summary>
        /// Draws nothing, where VCL paints the themed part; ContentRect below only insets the box
        /// by 2 pixels a side instead of asking the theme.
        /// </summary>
        public void DrawElement(IntPtr DC, TThemedElementDetails Details, TRect R) { }
        public TRect ContentRect(IntPtr DC, TThemedElementDetails Details, TRect BoundingRect) { var r = BoundingRect; r.Left += 2; r.Top += 2; r.Right -= 2; r.Bottom -= 2; return r; }
        public void DrawParentBackground(IntPtr Window, IntPtr Target, IntPtr Details, bool OnlyIfTransparent) { }
    }

    /// <summary>A form's glass frame: never extended here.</summary>
    public class TGlassFrame
    {
        public bool Enabled;
        /// <summary>
        /// False even when Enabled is set, while VCL's reports the frame extended when Enabled is
        /// on and desktop composition is running.
        /// </summary>
        public bool FrameExtended() => false;
        public bool IntersectsControl(TControl Control) => false;
    }

    public partial class TCustomForm
    {
        TGlassFrame FGlassFrame;
        public TGlassFrame GlassFrame => FGlassFrame ?? (FGlassFrame = new TGlassFrame());
    }

    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential)]
    public struct DTTOPTS
    {
        public uint dwSize, dwFlags, crText, crBorder, crShadow;
        public int iTextShadowType; public TPoint ptShadowOffset; public int iBorderSize, iFontPropId, iColorPropId, iStateId;
        public bool fApplyOverlay; public int iGlowSize; public IntPtr pfnDrawTextCallback, lParam;
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Themes
    {
        static readonly TThemeServices Services = new TThemeServices();
        public static TThemeServices ThemeServices() => Services;
    }

    public sealed partial class UxTheme
    {
        public const uint DTT_TEXTCOLOR = 1, DTT_COMPOSITED = 0x2000;
        /// <summary>Themed text: drawn as plain text with the options' colour.</summary>
        public static int DrawThemeTextEx(IntPtr Theme, IntPtr DC, int PartId, int StateId, string Text, int Count, uint Flags, ref TRect R, ref DTTOPTS Options)
        {
            var c = TCanvas.FromHandle(DC);
            if (c != null && (Options.dwFlags & DTT_TEXTCOLOR) != 0) c.Font.Color = (TColor)(int)Options.crText;
            // Theme, part, state and every option but the text colour are ignored, and the result
            // is whatever DrawText returns, not the HRESULT of the Windows call.
            return Windows.DrawText(DC, Text, Count, ref R, Flags);
        }
    }

    public sealed partial class DwmApi
    {
        /// <summary>
        /// Fixed false, where the real unit asks the Desktop Window Manager whether composition is
        /// on.
        /// </summary>
        public static bool DwmCompositionEnabled() => false;
    }

    public sealed partial class GraphUtil
    {
        /// <summary>A colour darkened (negative Percent) or lightened by Percent of its brightness.</summary>
        public static TColor GetShadowColor(TColor Color, int Percent = -50)
        {
            var c = TColorHelper.ToColor(Color);
            Func<int, int> f = v => Math.Max(0, Math.Min(255, Percent < 0 ? v + v * Percent / 100 : v + (255 - v) * Percent / 100));
            return TColorHelper.FromColor(global::System.Drawing.Color.FromArgb(f(c.R), f(c.G), f(c.B)));
        }
        public static void GradientFillCanvas(TCanvas Canvas, TColor StartColor, TColor EndColor, TRect R, TGradientDirection Direction)
        {
            if (Canvas?.Graphics == null || R.Width <= 0 || R.Height <= 0) return;
            using (var b = new LinearGradientBrush((Rectangle)R, TColorHelper.ToColor(StartColor), TColorHelper.ToColor(EndColor), Direction == TGradientDirection.gdVertical ? LinearGradientMode.Vertical : LinearGradientMode.Horizontal))
                Canvas.Graphics.FillRectangle(b, (Rectangle)R);
        }
        /// <summary>A filled arrow of the given size with its tip towards Direction, its box at Location.</summary>
        public static void DrawArrow(TCanvas Canvas, TScrollDirection Direction, TPoint Location, int Size)
        {
            if (Canvas?.Graphics == null) return;
            int x = Location.X, y = Location.Y;
            Point[] p;
            switch (Direction)
            {
                case TScrollDirection.sdUp: p = new[] { new Point(x, y + Size), new Point(x + 2 * Size, y + Size), new Point(x + Size, y) }; break;
                case TScrollDirection.sdLeft: p = new[] { new Point(x + Size, y), new Point(x + Size, y + 2 * Size), new Point(x, y + Size) }; break;
                case TScrollDirection.sdRight: p = new[] { new Point(x, y), new Point(x, y + 2 * Size), new Point(x + Size, y + Size) }; break;
                default: p = new[] { new Point(x, y), new Point(x + 2 * Size, y), new Point(x + Size, y + Size) }; break;
            }
            using (var b = new SolidBrush(TColorHelper.ToColor(Canvas.Pen.Color))) { Canvas.Graphics.FillPolygon(b, p); }
            using (var pen = new Pen(TColorHelper.ToColor(Canvas.Pen.Color))) Canvas.Graphics.DrawPolygon(pen, p);
        }
    }

    public sealed partial class Graphics
    {
        public const TColor clBlack = TColor.clBlack, clWhite = TColor.clWhite, clGray = TColor.clGray, clSilver = TColor.clSilver, clRed = TColor.clRed, clBlue = TColor.clBlue,
            clBtnFace = TColor.clBtnFace, clBtnShadow = TColor.clBtnShadow, clBtnHighlight = TColor.clBtnHighlight, clBtnText = TColor.clBtnText, clGrayText = TColor.clGrayText,
            clHighlight = TColor.clHighlight, clHighlightText = TColor.clHighlightText, clWindow = TColor.clWindow, clWindowText = TColor.clWindowText, clNone = TColor.clNone, clDefault = TColor.clDefault;
        public const int cmSrcCopy = 0x00CC0020, cmSrcInvert = 0x00660046, cmSrcAnd = 0x008800C6, cmSrcPaint = 0x00EE0086;
        /// <summary>The RGB value of a colour, system colours resolved.</summary>
        public static int ColorToRGB(TColor Color) => (int)TColorHelper.FromColor(TColorHelper.ToColor(Color));
        /// <summary>
        /// Hands back the same handle, where VCL makes a new palette with the same entries, so
        /// deleting one here deletes the other.
        /// </summary>
        public static IntPtr CopyPalette(IntPtr Palette) => Palette;
        /// <summary>An 8×8 checker of the two colours, as VCL brushes pushed buttons with.</summary>
        public static TBitmap AllocPatternBitmap(TColor BkColor, TColor FgColor)
        {
            // A new bitmap on each call, left to the caller, where VCL hands out a cached pattern
            // bitmap it keeps itself.
            var b = new TBitmap { Width = 8, Height = 8 };
            var img = b.AsBitmap;
            var c1 = TColorHelper.ToColor(BkColor); var c2 = TColorHelper.ToColor(FgColor);
            for (int i = 0; i < 8; i++) for (int j = 0; j < 8; j++) img.SetPixel(i, j, ((i + j) & 1) == 0 ? c1 : c2);
            return b;
        }
    }
}
