// Stand-in for the Borland runtime (VCL.NET Graphics unit): TColor, TFont, TPen, TBrush, TCanvas
// over System.Drawing.Graphics, and the bitmap and metafile graphics.
using global::System;
using global::System.Collections.Generic;
using global::System.Drawing;
using global::System.Drawing.Drawing2D;
using SDGraphics = global::System.Drawing.Graphics;

namespace Borland.Vcl
{
    /// <summary>
    /// A colour as VCL keeps it: $00BBGGRR for an RGB colour, or clSystemColor ($FF000000) plus a
    /// Windows COLOR_* index for a system colour.
    /// </summary>
    public enum TColor : int
    {
        clBlack = 0x000000, clMaroon = 0x000080, clGreen = 0x008000, clNavy = 0x800000, clGray = 0x808080,
        clSilver = 0xC0C0C0, clRed = 0x0000FF, clLime = 0x00FF00, clBlue = 0xFF0000, clWhite = 0xFFFFFF,
        clNone = 0x1FFFFFFF, clDefault = 0x20000000,
        clWindow = unchecked((int)0xFF000005), clWindowText = unchecked((int)0xFF000008),
        clBtnFace = unchecked((int)0xFF00000F), clBtnShadow = unchecked((int)0xFF000010),
        clGrayText = unchecked((int)0xFF000011), clBtnText = unchecked((int)0xFF000012),
        clBtnHighlight = unchecked((int)0xFF000014),
        clHighlight = unchecked((int)0xFF00000D), clHighlightText = unchecked((int)0xFF00000E),
    }

    [Flags] public enum TFontStyles : byte { fsBold = 1, fsItalic = 2, fsUnderline = 4, fsStrikeOut = 8 }
    public enum TFontCharset : byte { ANSI_CHARSET = 0, DEFAULT_CHARSET = 1, SYMBOL_CHARSET = 2 }
    public enum TPenStyle { psSolid, psDash, psDot, psDashDot, psDashDotDot, psClear, psInsideFrame }
    public enum TBrushStyle { bsSolid, bsClear, bsHorizontal, bsVertical, bsFDiagonal, bsBDiagonal, bsCross, bsDiagCross }
    public enum TPenMode { pmCopy, pmNot, pmXor }
    public enum TBitmapHandleType { bmDIB, bmDDB }
    [AttributeUsage(AttributeTargets.All)] public sealed class TFontNameAttribute : Attribute { }

    public static class TColorHelper
    {
        /// <summary>The System.Drawing colour of a TColor, system colours included.</summary>
        public static Color ToColor(TColor C)
        {
            int v = (int)C;
            if (v < 0)
            {
                switch (v & 0xFF)
                {
                    case 5: return SystemColors.Window;
                    case 8: return SystemColors.WindowText;
                    case 13: return SystemColors.Highlight;
                    case 14: return SystemColors.HighlightText;
                    case 15: return SystemColors.Control;
                    case 16: return SystemColors.ControlDark;
                    case 17: return SystemColors.GrayText;
                    case 18: return SystemColors.ControlText;
                    case 20: return SystemColors.ControlLightLight;
                    // Only the nine system indices above are mapped. Any other COLOR_* index gives
                    // the button face colour here, while VCL's ColorToRGB asks Windows for that
                    // index.
                    default: return SystemColors.Control;
                }
            }
            return Color.FromArgb(v & 0xFF, (v >> 8) & 0xFF, (v >> 16) & 0xFF);
        }
        public static TColor FromColor(Color C) => (TColor)(C.R | (C.G << 8) | (C.B << 16));
    }

    /// <summary>A font's name, size, style and colour; OnChange fires on every change.</summary>
    public class TFont : MarshalByRefObject, __n529e580687b6b2426e710764, IDisposable
    {
        string FName = "Tahoma";
        int FSize = 8;
        TFontStyles FStyle;
        TColor FColor = TColor.clWindowText;
        TFontCharset FCharset = TFontCharset.DEFAULT_CHARSET;
        public TNotifyEvent OnChange;

        protected void Changed() => OnChange?.Invoke(this);
        protected internal void SetColor(TColor Value) { if (FColor != Value) { FColor = Value; Changed(); } }
        protected internal TColor GetColor0() => FColor;
        protected internal void SetSize(int Value) { if (FSize != Value) { FSize = Value; Changed(); } }
        /// <summary>
        /// The height is worked out at a fixed 96 pixels per inch, while VCL's TFont uses its
        /// PixelsPerInch, which comes from the screen. For example, Size 8 gives -Round(8 * 96 /
        /// 72.0) = -Round(10.67) = -11.
        /// </summary>
        protected internal int GetHeight() => -(int)Math.Round(FSize * 96 / 72.0);
        protected internal void SetHeight(int Value) => SetSize((int)Math.Round(-Value * 72 / 96.0));
        protected internal void SetName(string Value) { if (FName != Value && !string.IsNullOrEmpty(Value)) { FName = Value; Changed(); } }
        protected internal string GetName() => FName;
        protected internal void SetStyle(TFontStyles Value) { if (FStyle != Value) { FStyle = Value; Changed(); } }
        protected internal TFontStyles GetStyle() => FStyle;
        protected internal TFontCharset GetCharset() => FCharset;
        protected internal void SetCharset(TFontCharset Value) { FCharset = Value; Changed(); }

        /// <summary>
        /// A descendant that redeclares Color (as set_Color/get_Color accessors, the way the
        /// translated code writes them) is reached through this property too, as in Delphi.
        /// </summary>
        public TColor Color
        {
            get { var m = Redeclared("get_Color"); return m != null ? (TColor)m.Invoke(this, null) : FColor; }
            set { var m = Redeclared("set_Color"); if (m != null) m.Invoke(this, new object[] { value }); else SetColor(value); }
        }
        global::System.Reflection.MethodInfo Redeclared(string Accessor)
        {
            if (GetType() == typeof(TFont)) return null;
            var m = GetType().GetMethod(Accessor, global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance);
            return m != null && m.DeclaringType != typeof(TFont) && !m.IsSpecialName ? m : null;
        }
        public int Size { get => FSize; set => SetSize(value); }
        public int Height { get => GetHeight(); set => SetHeight(value); }
        public string Name { get => FName; set => SetName(value); }
        public TFontStyles Style { get => FStyle; set => SetStyle(value); }
        public TFontCharset Charset { get => FCharset; set => SetCharset(value); }

        public virtual void Assign(MarshalByRefObject Source)
        {
            if (Source is TFont f) { FName = f.FName; FSize = f.FSize; FStyle = f.FStyle; FColor = f.FColor; FCharset = f.FCharset; Changed(); }
            else if (Source is Font sf) { FName = sf.Name; FSize = (int)Math.Round(sf.SizeInPoints); FStyle = StyleOf(sf.Style); Changed(); }
            else TPersistentHelper.Assign(this, Source);
        }
        void __n529e580687b6b2426e710764.AssignTo(MarshalByRefObject Dest) { if (Dest is TFont d) d.Assign(this); else TPersistentHelper.AssignTo(this, Dest); }
        void __n529e580687b6b2426e710764.DefineProperties(TFiler Filer) { }
        MarshalByRefObject __n529e580687b6b2426e710764.GetOwner() => null;

        static TFontStyles StyleOf(FontStyle s) => (TFontStyles)(((s & FontStyle.Bold) != 0 ? 1 : 0) | ((s & FontStyle.Italic) != 0 ? 2 : 0) | ((s & FontStyle.Underline) != 0 ? 4 : 0) | ((s & FontStyle.Strikeout) != 0 ? 8 : 0));
        internal FontStyle DrawingStyle => (FontStyle)(((FStyle & TFontStyles.fsBold) != 0 ? FontStyle.Bold : 0) | ((FStyle & TFontStyles.fsItalic) != 0 ? FontStyle.Italic : 0) | ((FStyle & TFontStyles.fsUnderline) != 0 ? FontStyle.Underline : 0) | ((FStyle & TFontStyles.fsStrikeOut) != 0 ? FontStyle.Strikeout : 0));

        /// <summary>A new System.Drawing font with this font's name, size and style.</summary>
        public static implicit operator Font(TFont F) => F == null ? null : new Font(F.FName, Math.Max(F.FSize, 1), F.DrawingStyle, GraphicsUnit.Point);

        public virtual void Dispose() { }
        public void Free() => Dispose();
    }

    public class TPen
    {
        public TColor Color = TColor.clBlack;
        public int Width = 1;
        public TPenStyle Style;
        /// <summary>
        /// Mode is stored, but Make never reads it, so pmNot and pmXor lines draw as pmCopy would.
        /// VCL, by contrast, sets the raster operation from the pen mode.
        /// </summary>
        public TPenMode Mode;
        internal Pen Make()
        {
            var p = new Pen(TColorHelper.ToColor(Color), Math.Max(Width, 1));
            if (Style == TPenStyle.psDash) p.DashStyle = DashStyle.Dash;
            else if (Style == TPenStyle.psDot) p.DashStyle = DashStyle.Dot;
            else if (Style == TPenStyle.psDashDot) p.DashStyle = DashStyle.DashDot;
            else if (Style == TPenStyle.psDashDotDot) p.DashStyle = DashStyle.DashDotDot;
            return p;
        }
    }

    public class TBrush
    {
        public TColor Color = TColor.clWhite;
        public TBrushStyle Style;
        public TBitmap Bitmap;
        internal Brush Make()
        {
            if (Bitmap != null && Bitmap.Image != null) return new TextureBrush(Bitmap.Image);
            var c = TColorHelper.ToColor(Color);
            switch (Style)
            {
                case TBrushStyle.bsHorizontal: return new HatchBrush(HatchStyle.Horizontal, c, global::System.Drawing.Color.Transparent);
                case TBrushStyle.bsVertical: return new HatchBrush(HatchStyle.Vertical, c, global::System.Drawing.Color.Transparent);
                case TBrushStyle.bsFDiagonal: return new HatchBrush(HatchStyle.ForwardDiagonal, c, global::System.Drawing.Color.Transparent);
                case TBrushStyle.bsBDiagonal: return new HatchBrush(HatchStyle.BackwardDiagonal, c, global::System.Drawing.Color.Transparent);
                case TBrushStyle.bsCross: return new HatchBrush(HatchStyle.Cross, c, global::System.Drawing.Color.Transparent);
                case TBrushStyle.bsDiagCross: return new HatchBrush(HatchStyle.DiagonalCross, c, global::System.Drawing.Color.Transparent);
                default: return new SolidBrush(c);
            }
        }
    }

    /// <summary>
    /// A device context handle: VCL.NET hands it out as a 32-bit number (uint) and as an IntPtr, and
    /// the code uses both.
    /// </summary>
    public struct TCanvasHandle
    {
        public readonly IntPtr Value;
        public TCanvasHandle(IntPtr Value) { this.Value = Value; }
        public static implicit operator IntPtr(TCanvasHandle H) => H.Value;
        public static implicit operator uint(TCanvasHandle H) => (uint)H.Value.ToInt64();
        public static explicit operator int(TCanvasHandle H) => (int)H.Value.ToInt64();
        public static implicit operator TCanvasHandle(IntPtr V) => new TCanvasHandle(V);
        public static implicit operator TCanvasHandle(uint V) => new TCanvasHandle((IntPtr)V);
    }

    /// <summary>
    /// Draws onto a System.Drawing.Graphics. Handle is a key that the stand-in's Windows functions
    /// turn back into this canvas (there is no device context here).
    /// </summary>
    public class TCanvas
    {
        static readonly Dictionary<IntPtr, TCanvas> Handles = new Dictionary<IntPtr, TCanvas>();
        static SDGraphics ScreenGraphics;
        static Bitmap ScreenBitmap; // kept alive: the screen Graphics draws on it
        SDGraphics FGraphics;
        Point FPenPos;
        public readonly TPen Pen = new TPen();
        public readonly TBrush Brush = new TBrush();
        readonly TFont FFont = new TFont();
        /// <summary>The canvas font; setting it copies the given font, as in VCL.</summary>
        public TFont Font { get => FFont; set { if (value != FFont) FFont.Assign(value); } }
        /// <summary>
        /// CopyMode is kept but never read, so CopyRect always copies the source pixels as they
        /// are. VCL passes CopyMode to StretchBlt as the raster operation.
        /// </summary>
        public int CopyMode;

        public TCanvas() { }
        public TCanvas(SDGraphics G) { FGraphics = G; }
        public void Free() => ReleaseHandle();

        /// <summary>The Graphics the canvas draws on; set by the control or bitmap that owns it.</summary>
        public SDGraphics Graphics { get => FGraphics; set => FGraphics = value; }

        /// <summary>
        /// A device context of the canvas' Graphics, outside painting one of a screen-like 1×1
        /// surface, good for measuring. As on Windows the value fits in 32 bits, since the code
        /// passes it through int: libgdiplus' context (released at once, so both keep drawing on
        /// the same surface) is mirrored into a slot of a block mapped below 2 GB, which
        /// Graphics.FromHdc reads as it reads the context itself.
        /// </summary>
        public TCanvasHandle Handle
        {
            set => FGraphics = FromHandle(value)?.FGraphics; // a device context from GetDC: draw where it draws
            get
            {
                var g = FGraphics;
                if (g == null) lock (Handles) { if (ScreenGraphics == null) ScreenGraphics = global::System.Drawing.Graphics.FromImage(ScreenBitmap = new Bitmap(1, 1)); g = ScreenGraphics; }
                IntPtr h;
                try { lock (g) { h = g.GetHdc(); g.ReleaseHdc(h); } }
                catch (ArgumentException)
                {
                    // The Graphics this canvas was pointed at has gone with its paint: measure on the screen.
                    FGraphics = null;
                    return Handle;
                }
                h = LowMirror(h);
                lock (Handles) Handles[h] = this;
                return h;
            }
        }

        const int SlotSize = 1024, SlotCount = 4096;
        static IntPtr LowBlock;
        static int NextSlot;
        static readonly byte[] SlotBuffer = new byte[SlotSize];
        [global::System.Runtime.InteropServices.DllImport("libc")]
        static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);
        [global::System.Runtime.InteropServices.DllImport("libc")]
        static extern UIntPtr malloc_usable_size(IntPtr ptr);
        static IntPtr LowMirror(IntPtr h)
        {
            if (IntPtr.Size == 4 || (h.ToInt64() > 0 && h.ToInt64() < int.MaxValue) || Environment.OSVersion.Platform != PlatformID.Unix) return h;
            lock (SlotBuffer)
            {
                if (LowBlock == IntPtr.Zero) LowBlock = mmap(IntPtr.Zero, (UIntPtr)(uint)(SlotSize * SlotCount), 3, 0x62, -1, IntPtr.Zero);
                IntPtr slot = LowBlock + SlotSize * NextSlot;
                NextSlot = (NextSlot + 1) % SlotCount;
                // Only the handle's own allocation is read: reading past it can leave the mapped memory.
                int len = (int)Math.Min((ulong)SlotSize, (ulong)malloc_usable_size(h));
                global::System.Runtime.InteropServices.Marshal.Copy(h, SlotBuffer, 0, len);
                global::System.Runtime.InteropServices.Marshal.Copy(SlotBuffer, 0, slot, len);
                return slot;
            }
        }
        /// <summary>The canvas whose Handle gave H, if any.</summary>
        public static TCanvas FromHandle(IntPtr H) { lock (Handles) return Handles.TryGetValue(H, out var c) ? c : null; }
        internal void ReleaseHandle() { lock (Handles) { var dead = new List<IntPtr>(); foreach (var kv in Handles) if (kv.Value == this) dead.Add(kv.Key); foreach (var k in dead) Handles.Remove(k); } }

        public TRect ClipRect => FGraphics == null ? new TRect() : global::System.Drawing.Rectangle.Round(FGraphics.VisibleClipBounds);
        public TPoint PenPos { get => FPenPos; set => FPenPos = value; }

        public void MoveTo(int X, int Y) => FPenPos = new Point(X, Y);
        public void LineTo(int X, int Y)
        {
            if (Pen.Style != TPenStyle.psClear) using (var p = Pen.Make()) FGraphics.DrawLine(p, FPenPos.X, FPenPos.Y, X, Y);
            FPenPos = new Point(X, Y);
        }
        public void FillRect(TRect R) { if (Brush.Style != TBrushStyle.bsClear) using (var b = Brush.Make()) FGraphics.FillRectangle(b, (global::System.Drawing.Rectangle)R); }
        public void Rectangle(int X1, int Y1, int X2, int Y2)
        {
            if (Brush.Style != TBrushStyle.bsClear) using (var b = Brush.Make()) FGraphics.FillRectangle(b, X1, Y1, X2 - X1, Y2 - Y1);
            if (Pen.Style != TPenStyle.psClear) using (var p = Pen.Make()) FGraphics.DrawRectangle(p, X1, Y1, X2 - X1 - 1, Y2 - Y1 - 1);
        }
        public void Rectangle(TRect R) => Rectangle(R.Left, R.Top, R.Right, R.Bottom);
        public void Ellipse(int X1, int Y1, int X2, int Y2)
        {
            if (Brush.Style != TBrushStyle.bsClear) using (var b = Brush.Make()) FGraphics.FillEllipse(b, X1, Y1, X2 - X1, Y2 - Y1);
            if (Pen.Style != TPenStyle.psClear) using (var p = Pen.Make()) FGraphics.DrawEllipse(p, X1, Y1, X2 - X1 - 1, Y2 - Y1 - 1);
        }
        public void Polygon(TPoint[] Points)
        {
            var pts = Array.ConvertAll(Points, p => (Point)p);
            if (Brush.Style != TBrushStyle.bsClear) using (var b = Brush.Make()) FGraphics.FillPolygon(b, pts);
            if (Pen.Style != TPenStyle.psClear) using (var p = Pen.Make()) FGraphics.DrawPolygon(p, pts);
        }
        public void FrameRect(TRect R) { using (var p = new Pen(TColorHelper.ToColor(Brush.Color))) FGraphics.DrawRectangle(p, R.Left, R.Top, R.Width - 1, R.Height - 1); }
        /// <summary>Outside painting (no Graphics) it draws by XOR on the owner's window, as a window DC does in VCL.</summary>
        public void DrawFocusRect(TRect R) { if (FGraphics == null) { if (Owner is global::System.Windows.Forms.Control c && c.IsHandleCreated) global::System.Windows.Forms.ControlPaint.DrawReversibleFrame(c.RectangleToScreen(new global::System.Drawing.Rectangle(R.Left, R.Top, R.Width, R.Height)), global::System.Drawing.Color.Black, global::System.Windows.Forms.FrameStyle.Dashed); return; } using (var p = new Pen(global::System.Drawing.Color.Gray) { DashStyle = DashStyle.Dot }) FGraphics.DrawRectangle(p, R.Left, R.Top, R.Width - 1, R.Height - 1); }
        public Size TextExtent(string Text) { using (var f = (Font)Font) return TextRenderer.MeasureText(FGraphics, Text ?? "", f); }
        public int TextWidth(string Text) => TextExtent(Text).Width;
        public int TextHeight(string Text) => TextExtent(string.IsNullOrEmpty(Text) ? "W" : Text).Height;
        /// <summary>
        /// VCL's TextOut moves PenPos to the end of the written text, but this one leaves PenPos
        /// where it was.
        /// </summary>
        public void TextOut(int X, int Y, string Text)
        {
            using (var f = (Font)Font)
            {
                if (Brush.Style != TBrushStyle.bsClear) using (var b = Brush.Make()) FGraphics.FillRectangle(b, new global::System.Drawing.Rectangle(new Point(X, Y), TextRenderer.MeasureText(FGraphics, Text ?? "", f)));
                TextRenderer.DrawText(FGraphics, Text ?? "", f, new Point(X, Y), TColorHelper.ToColor(Font.Color));
            }
        }
        public void TextRect(TRect R, int X, int Y, string Text)
        {
            var st = FGraphics.Save();
            FGraphics.SetClip((global::System.Drawing.Rectangle)R);
            FillRect(R);
            using (var f = (Font)Font) TextRenderer.DrawText(FGraphics, Text ?? "", f, new Point(X, Y), TColorHelper.ToColor(Font.Color));
            FGraphics.Restore(st);
        }
        public void Draw(int X, int Y, TGraphic Graphic) { if (Graphic != null) Graphic.DrawOn(FGraphics, new global::System.Drawing.Rectangle(X, Y, Graphic.Width, Graphic.Height)); }
        public void StretchDraw(TRect R, TGraphic Graphic) { if (Graphic != null) Graphic.DrawOn(FGraphics, (global::System.Drawing.Rectangle)R); }
        /// <summary>
        /// Only a canvas owned by a TBitmap that has an image can be a source here, and from any
        /// other canvas nothing is drawn. VCL can copy from any canvas.
        /// </summary>
        public void CopyRect(TRect Dest, TCanvas Canvas, TRect Source)
        {
            if (Canvas.Owner is TBitmap bmp && bmp.Image != null)
                FGraphics.DrawImage(bmp.Image, (global::System.Drawing.Rectangle)Dest, (global::System.Drawing.Rectangle)Source, GraphicsUnit.Pixel);
        }
        internal object Owner;
    }

    internal static class TextRenderer
    {
        public static Size MeasureText(SDGraphics G, string Text, Font F)
        {
            if (G == null) using (var b = new Bitmap(1, 1)) using (var g = global::System.Drawing.Graphics.FromImage(b)) return MeasureText(g, Text, F);
            var s = G.MeasureString(Text.Length == 0 ? " " : Text, F, PointF.Empty, StringFormat.GenericTypographic);
            return new Size((int)Math.Ceiling(Text.Length == 0 ? 0 : s.Width), (int)Math.Ceiling(F.GetHeight(G)));
        }
        public static void DrawText(SDGraphics G, string Text, Font F, Point P, Color C)
        {
            using (var b = new SolidBrush(C)) G.DrawString(Text, F, b, P, StringFormat.GenericTypographic);
        }
    }

    public abstract class TGraphic : MarshalByRefObject, IDisposable
    {
        public abstract int Width { get; set; }
        public abstract int Height { get; set; }
        public bool Transparent;
        internal abstract void DrawOn(SDGraphics G, global::System.Drawing.Rectangle R);
        public virtual void Dispose() { }
        public void Free() => Dispose();
    }

    /// <summary>A bitmap over System.Drawing.Bitmap; its canvas draws into the image.</summary>
    public class TBitmap : TGraphic
    {
        internal Bitmap Image;
        TCanvas FCanvas;
        public TColor TransparentColor = TColor.clDefault;
        /// <summary>
        /// HandleType, Monochrome and Palette are only stored, and none of the code shown reads
        /// them. Unlike VCL, setting Monochrome does not turn the image into one bit per pixel.
        /// </summary>
        public TBitmapHandleType HandleType;
        public bool Monochrome;
        public TTransparentMode TransparentMode;
        public IntPtr Palette;

        public TBitmap() { }
        int FWidth, FHeight; // kept apart, as in VCL: a width set while the height is 0 stays
        public override int Width { get => Image?.Width ?? FWidth; set => Resize(value, Height); }
        public override int Height { get => Image?.Height ?? FHeight; set => Resize(Width, value); }
        void Resize(int W, int H)
        {
            if (W == Width && H == Height) return;
            FWidth = W; FHeight = H;
            var old = Image;
            Image = W > 0 && H > 0 ? new Bitmap(W, H) : null;
            if (Image != null)
            {
                using (var g = global::System.Drawing.Graphics.FromImage(Image)) { g.Clear(global::System.Drawing.Color.White); if (old != null) g.DrawImage(old, 0, 0); }
            }
            old?.Dispose();
            FCanvas?.Graphics?.Dispose();
            if (FCanvas != null) FCanvas.Graphics = Image == null ? null : global::System.Drawing.Graphics.FromImage(Image);
        }
        public TCanvas Canvas
        {
            get
            {
                if (FCanvas == null) { FCanvas = new TCanvas(Image == null ? null : global::System.Drawing.Graphics.FromImage(Image)) { Owner = this }; }
                return FCanvas;
            }
        }
        /// <summary>The System.Drawing image behind the bitmap.</summary>
        public Bitmap AsBitmap => Image;
        public void Assign(object Source)
        {
            // A null source, or a source of any other type, leaves the bitmap unchanged. VCL
            // empties the bitmap when given nil and raises EConvertError for a type it cannot
            // take.
            if (Source is TBitmap b) SetImage(b.Image == null ? null : new Bitmap(b.Image));
            else if (Source is Image i) SetImage(new Bitmap(i));
        }
        internal void SetImage(Bitmap B)
        {
            Image?.Dispose(); Image = B;
            if (FCanvas != null) { FCanvas.Graphics?.Dispose(); FCanvas.Graphics = B == null ? null : global::System.Drawing.Graphics.FromImage(B); }
        }
        /// <summary>
        /// This stream load and the file load below accept any image format System.Drawing can
        /// read, such as PNG, JPEG or GIF. VCL's TBitmap reads only BMP data.
        /// </summary>
        public void LoadFromStream(TStream Stream) => SetImage(new Bitmap(Stream.AsStream));
        public void SaveToStream(TStream Stream) => Image?.Save(Stream.AsStream, global::System.Drawing.Imaging.ImageFormat.Bmp);
        public void LoadFromFile(string FileName) { using (var i = global::System.Drawing.Image.FromFile(FileName)) SetImage(new Bitmap(i)); }
        public void SaveToFile(string FileName) => Image?.Save(FileName, global::System.Drawing.Imaging.ImageFormat.Bmp);

        /// <summary>Loads the bitmap resource of that name from the assembly's manifest resources; a blank 16×16 image where none is found.</summary>
        public void LoadFromResourceName(string ResName, string ResType, global::System.Reflection.Assembly Asm, object Culture)
        {
            var s = Units.WinUtils.FindResource(Asm, ResName);
            // When no resource of that name exists, VCL raises an exception, but this stub falls
            // back to a blank image.
            if (s != null) using (s) SetImage(new Bitmap(s));
            else SetImage(new Bitmap(16, 16));
        }
        public void LoadFromResourceName(IntPtr Instance, string ResName) => LoadFromResourceName(ResName, "", Units.WinUtils.AssemblyOf(Instance), null);

        internal override void DrawOn(SDGraphics G, global::System.Drawing.Rectangle R)
        {
            if (Image == null) return;
            if (Transparent)
            {
                // TransparentMode is never consulted here. A TransparentColor left at clDefault
                // keys out the bottom-left pixel's colour, as VCL's tmAuto does, and any other
                // value is used the way tmFixed would use it. Setting this field also does not
                // switch TransparentMode to tmFixed, as setting VCL's property does.
                var tc = TransparentColor == TColor.clDefault ? Image.GetPixel(0, Image.Height - 1) : TColorHelper.ToColor(TransparentColor);
                using (var a = new global::System.Drawing.Imaging.ImageAttributes())
                {
                    a.SetColorKey(tc, tc);
                    G.DrawImage(Image, R, 0, 0, Image.Width, Image.Height, GraphicsUnit.Pixel, a);
                }
            }
            else G.DrawImage(Image, R);
        }
        public override void Dispose() { FCanvas?.ReleaseHandle(); FCanvas?.Graphics?.Dispose(); Image?.Dispose(); Image = null; }
    }

    /// <summary>A metafile over System.Drawing.Imaging.Metafile.</summary>
    public class TMetafile : TGraphic
    {
        internal global::System.Drawing.Imaging.Metafile Meta;
        int FWidth, FHeight;
        public override int Width { get => FWidth; set => FWidth = value; }
        public override int Height { get => FHeight; set => FHeight = value; }
        public void LoadFromStream(TStream Stream) { Meta = new global::System.Drawing.Imaging.Metafile(Stream.AsStream); FWidth = Meta.Width; FHeight = Meta.Height; }
        internal override void DrawOn(SDGraphics G, global::System.Drawing.Rectangle R) { if (Meta != null) G.DrawImage(Meta, R); }
        public override void Dispose() { Meta?.Dispose(); Meta = null; }
    }
}
