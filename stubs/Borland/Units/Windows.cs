// Stand-in for the Borland runtime (VCL.NET Windows unit): the Win32 functions the controls call,
// in managed code. A device context is a canvas' Handle (TCanvas.FromHandle gives the canvas back),
// so drawing functions draw on that canvas' Graphics; window messages to edit controls do nothing.
using global::System;
using global::System.Drawing;
using SDG = global::System.Drawing.Graphics;
using Borland.Vcl;
using WF = global::System.Windows.Forms;

namespace Borland.Vcl.Units
{
    public sealed partial class Windows
    {
        public const uint DT_TOP = 0, DT_LEFT = 0, DT_CENTER = 1, DT_RIGHT = 2, DT_VCENTER = 4, DT_BOTTOM = 8, DT_WORDBREAK = 16, DT_SINGLELINE = 32, DT_NOCLIP = 256, DT_CALCRECT = 1024, DT_NOPREFIX = 2048;
        public const int DFC_BUTTON = 4, DFCS_BUTTONPUSH = 16, DFCS_ADJUSTRECT = 0x2000, DFCS_PUSHED = 0x200, DFCS_INACTIVE = 0x100, DFCS_FLAT = 0x4000;
        public const int BDR_RAISEDOUTER = 1, BDR_SUNKENOUTER = 2, BDR_RAISEDINNER = 4, BDR_SUNKENINNER = 8, EDGE_RAISED = 5, EDGE_SUNKEN = 10, EDGE_ETCHED = 6, EDGE_BUMP = 9;
        public const int BF_LEFT = 1, BF_TOP = 2, BF_RIGHT = 4, BF_BOTTOM = 8, BF_RECT = 15, BF_MIDDLE = 0x800, BF_FLAT = 0x4000, BF_ADJUST = 0x2000;
        public const uint SRCCOPY = 0x00CC0020;

        static SDG Gr(IntPtr DC) => TCanvas.FromHandle(DC)?.Graphics;

        /// <summary>Messages to windows: the edit-rectangle messages have nothing to act on here.</summary>
        public static int SendMessage(IntPtr hWnd, uint Msg, int WParam, int LParam) => 0;
        public static int SetTextColor(IntPtr DC, int Color) { var c = TCanvas.FromHandle(DC); if (c == null) return 0; var old = (int)c.Font.Color; c.Font.Color = (TColor)Color; return old; }
        public static int SetBkColor(IntPtr DC, int Color) { var c = TCanvas.FromHandle(DC); if (c == null) return 0; var old = (int)c.Brush.Color; return old; }
        /// <summary>Copies a block between two canvases (any raster operation is a copy with the source's transparent white left out, which is what the code's masked copies come to).</summary>
        public static bool BitBlt(IntPtr DestDC, int X, int Y, int Width, int Height, IntPtr SrcDC, int XSrc, int YSrc, uint Rop)
        {
            var d = TCanvas.FromHandle(DestDC); var s = TCanvas.FromHandle(SrcDC);
            var img = (s?.Owner as TBitmap)?.AsBitmap;
            if (d?.Graphics == null || img == null) return false;
            if (Rop == SRCCOPY) { d.Graphics.DrawImage(img, new Rectangle(X, Y, Width, Height), XSrc, YSrc, Width, Height, GraphicsUnit.Pixel); return true; }
            // A monochrome mask: its black pixels take the destination brush's colour.
            using (var b = new SolidBrush(TColorHelper.ToColor(d.Brush.Color)))
                for (int i = 0; i < Width && XSrc + i < img.Width; i++)
                    for (int j = 0; j < Height && YSrc + j < img.Height; j++)
                        if (img.GetPixel(XSrc + i, YSrc + j).GetBrightness() < 0.5f) d.Graphics.FillRectangle(b, X + i, Y + j, 1, 1);
            return true;
        }
        /// <summary>Draws or (DT_CALCRECT) measures text in R with the canvas' font.</summary>
        public static int DrawText(IntPtr DC, string Text, int Count, ref TRect R, uint Format)
        {
            var c = TCanvas.FromHandle(DC);
            if (c == null) return 0;
            Text = Count >= 0 && Text != null && Count < Text.Length ? Text.Substring(0, Count) : Text ?? "";
            Text = Text.Replace("&&", "\u0001").Replace("&", "").Replace("\u0001", "&");
            Size sz;
            using (var f = (Font)c.Font) sz = WF.TextRenderer.MeasureText(Text, f);
            if ((Format & DT_CALCRECT) != 0) { R.Right = R.Left + sz.Width; R.Bottom = R.Top + sz.Height; return sz.Height; }
            if (c.Graphics == null) return 0;
            int x = (Format & DT_CENTER) != 0 ? R.Left + (R.Width - sz.Width) / 2 : (Format & DT_RIGHT) != 0 ? R.Right - sz.Width : R.Left;
            int y = (Format & DT_VCENTER) != 0 ? R.Top + (R.Height - sz.Height) / 2 : (Format & DT_BOTTOM) != 0 ? R.Bottom - sz.Height : R.Top;
            using (var f = (Font)c.Font) WF.TextRenderer.DrawText(c.Graphics, Text, f, new Point(x, y), TColorHelper.ToColor(c.Font.Color));
            return sz.Height;
        }
        public static bool DrawFrameControl(IntPtr DC, ref TRect R, uint Type, uint State)
        {
            var g = Gr(DC);
            if (g == null) return false;
            WF.ControlPaint.DrawButton(g, R, (State & DFCS_PUSHED) != 0 ? WF.ButtonState.Pushed : (State & DFCS_INACTIVE) != 0 ? WF.ButtonState.Inactive : WF.ButtonState.Normal);
            if ((State & DFCS_ADJUSTRECT) != 0) InflateRect(ref R, -2, -2);
            return true;
        }
        public static bool DrawEdge(IntPtr DC, ref TRect R, uint Edge, uint Flags)
        {
            var g = Gr(DC);
            if (g == null) return false;
            if ((Flags & BF_MIDDLE) != 0) g.FillRectangle(SystemBrushes.Control, (Rectangle)R);
            var style = (Edge & BDR_SUNKENOUTER) != 0 || (Edge & BDR_SUNKENINNER) != 0 ? WF.Border3DStyle.SunkenOuter : WF.Border3DStyle.RaisedInner;
            if (Edge == EDGE_RAISED) style = WF.Border3DStyle.Raised; else if (Edge == EDGE_SUNKEN) style = WF.Border3DStyle.Sunken; else if (Edge == EDGE_ETCHED) style = WF.Border3DStyle.Etched;
            WF.ControlPaint.DrawBorder3D(g, R, style, (WF.Border3DSide)(Flags & 15));
            if ((Flags & BF_ADJUST) != 0) InflateRect(ref R, -1, -1);
            return true;
        }
        public static bool InflateRect(ref TRect R, int DX, int DY) { R.Left -= DX; R.Right += DX; R.Top -= DY; R.Bottom += DY; return true; }
        /// <summary>Stock objects: a brush of that stock colour (4 is the black brush).</summary>
        public static IntPtr GetStockObject(int Index) => (IntPtr)(Index + 1);
        public static int FillRect(IntPtr DC, ref TRect R, IntPtr Brush)
        {
            var g = Gr(DC);
            if (g == null) return 0;
            var col = (int)Brush == 5 ? Color.Black : (int)Brush == 1 ? Color.White : (int)Brush == 3 ? Color.Gray : Color.Transparent;
            using (var b = new SolidBrush(col)) g.FillRectangle(b, (Rectangle)R);
            return 1;
        }
    }
}
