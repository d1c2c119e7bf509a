// Stand-in for the Borland runtime (VCL.NET Windows unit): the GDI calls the graph's painting
// makes, in managed code. There is no Win32 here: a device context is a canvas' Handle, and a
// region handle stands for a System.Drawing.Region.
using global::System;
using global::System.Collections.Generic;
using global::System.Drawing;
using global::System.Drawing.Drawing2D;
using Borland.Delphi;

namespace Borland.Vcl.Units
{
    public sealed partial class Windows
    {
        static readonly Dictionary<uint, Region> Regions = new Dictionary<uint, Region>();
        static uint NextRegion = 1;
        public const int RGN_AND = 1, RGN_OR = 2, RGN_XOR = 3, RGN_DIFF = 4, RGN_COPY = 5;

        static global::System.Drawing.Graphics GraphicsOf(IntPtr DC) => TCanvas.FromHandle(DC)?.Graphics;

        public static uint CreateRectRgn(int Left, int Top, int Right, int Bottom)
        {
            lock (Regions) { uint h = NextRegion++; Regions[h] = new Region(Rectangle.FromLTRB(Left, Top, Right, Bottom)); return h; }
        }
        public static LongBool DeleteObject(uint Handle)
        {
            lock (Regions) { if (Regions.TryGetValue(Handle, out var r)) { r.Dispose(); Regions.Remove(Handle); return true; } }
            return false;
        }
        /// <summary>Combines the canvas' clip with the region (RGN_AND intersects, RGN_COPY replaces, ...).</summary>
        public static int ExtSelectClipRgn(IntPtr DC, uint Region, int Mode)
        {
            var g = GraphicsOf(DC);
            if (g == null) return 0;
            Region r;
            lock (Regions) Regions.TryGetValue(Region, out r);
            if (r == null) { if (Mode == RGN_COPY) g.ResetClip(); return 1; }
            var m = Mode == RGN_AND ? CombineMode.Intersect : Mode == RGN_OR ? CombineMode.Union : Mode == RGN_XOR ? CombineMode.Xor : Mode == RGN_DIFF ? CombineMode.Exclude : CombineMode.Replace;
            g.SetClip(r, m);
            return 2;
        }
        public static int SelectClipRgn(IntPtr DC, uint Region) => ExtSelectClipRgn(DC, Region, RGN_COPY);
        public static LongBool SetMiterLimit(IntPtr DC, float NewLimit, IntPtr OldLimit) => true;
        /// <summary>A device context for the screen: a canvas over a 1×1 surface, good for measuring.</summary>
        public static uint CreateDC(string Driver, IntPtr Device, IntPtr Output, IntPtr InitData) => (uint)new TCanvas().Handle.ToInt64();
        public static uint GetDC(uint hWnd) => (uint)new TCanvas().Handle.ToInt64();
        public static LongBool DeleteDC(uint DC) => true;
    }
}
