// Stand-in for the Borland runtime (VCL.NET Printers unit). There is no printer here: the
// printer draws each page onto a bitmap (Pages) that can be saved and checked.
using global::System;
using global::System.Collections.Generic;
using global::System.Drawing;

namespace Borland.Vcl
{
    public enum TPrinterOrientation { poPortrait, poLandscape }

    public class TPrinter
    {
        readonly List<Bitmap> FPages = new List<Bitmap>();
        TCanvas FCanvas;
        public TPrinterOrientation Orientation;
        public string Title = "";
        /// <summary>Page size in pixels (A4 at 100 dpi by default).</summary>
        public int PageWidth = 827, PageHeight = 1169;
        public bool Printing { get; private set; }
        public IReadOnlyList<Bitmap> Pages => FPages;

        public TCanvas Canvas { get { if (FCanvas == null) NewPage(); return FCanvas; } }
        /// <summary>The device context of the current page, usable with Graphics.FromHdc.</summary>
        public uint Handle => Canvas.Handle;
        public void BeginDoc() { FPages.Clear(); FCanvas = null; Printing = true; NewPage(); }
        public void NewPage()
        {
            int w = Orientation == TPrinterOrientation.poLandscape ? PageHeight : PageWidth, h = Orientation == TPrinterOrientation.poLandscape ? PageWidth : PageHeight;
            var b = new Bitmap(w, h);
            using (var g = global::System.Drawing.Graphics.FromImage(b)) g.Clear(Color.White);
            FPages.Add(b);
            FCanvas?.Graphics?.Dispose();
            FCanvas = new TCanvas(global::System.Drawing.Graphics.FromImage(b));
        }
        public void EndDoc() { Printing = false; FCanvas?.Graphics?.Flush(); }
        public void Abort() { Printing = false; }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Printers
    {
        static TPrinter FPrinter;
        public static TPrinter Printer() => FPrinter ?? (FPrinter = new TPrinter());
    }
}
