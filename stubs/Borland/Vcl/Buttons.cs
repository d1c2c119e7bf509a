// Stand-in for the Borland runtime (VCL.NET Buttons unit): the speed button, which paints itself
// (frame, glyph, caption; flat buttons show their frame under the mouse; grouped buttons stay
// down), and the bitmap button, a push button with a kind that gives its caption and modal result.
using global::System;
using global::System.ComponentModel;
using WF = global::System.Windows.Forms;
using SD = global::System.Drawing;

namespace Borland.Vcl
{
    /// <summary>
    /// Layout, Margin and Spacing are stored but not read: the glyph always goes before the
    /// caption, where VCL places the glyph by these settings.
    /// </summary>
    public enum TButtonState { bsUp, bsDisabled, bsDown, bsExclusive }
    public enum TButtonLayout { blGlyphLeft, blGlyphRight, blGlyphTop, blGlyphBottom }
    public enum TNumGlyphs { ng1 = 1, ng2, ng3, ng4 }
    public enum TTransparentMode { tmAuto, tmFixed }
    public enum TBitBtnKind { bkCustom, bkOK, bkCancel, bkHelp, bkYes, bkNo, bkClose, bkAbort, bkRetry, bkIgnore, bkAll }

    /// <summary>Draws a glyph bitmap's first image, its transparent colour left out.</summary>
    internal static class TGlyphPainter
    {
        public static void Draw(SD.Graphics G, TBitmap Glyph, int NumGlyphs, int X, int Y, bool Enabled)
        {
            var img = Glyph?.AsBitmap;
            if (img == null) return;
            int w = img.Width / Math.Max(1, NumGlyphs);
            var tc = Glyph.TransparentMode == TTransparentMode.tmFixed && Glyph.TransparentColor != TColor.clDefault ? TColorHelper.ToColor(Glyph.TransparentColor) : img.GetPixel(0, img.Height - 1);
            using (var a = new global::System.Drawing.Imaging.ImageAttributes())
            {
                a.SetColorKey(tc, tc);
                if (!Enabled) a.SetColorMatrix(new global::System.Drawing.Imaging.ColorMatrix { Matrix33 = 0.4f });
                G.DrawImage(img, new SD.Rectangle(X, Y, w, img.Height), 0, 0, w, img.Height, SD.GraphicsUnit.Pixel, a);
            }
        }
        public static int Width(TBitmap Glyph, int NumGlyphs) => Glyph?.AsBitmap == null ? 0 : Glyph.Width / Math.Max(1, NumGlyphs);
    }

    public class TSpeedButton : TGraphicControl
    {
        /// <summary>The stand-in's buttons keep a window of their own to press and paint themselves in.</summary>
        internal override bool Windowless => false;
        TBitmap FGlyph = new TBitmap();
        bool FDown, FFlat, FTransparent = true, FAllowAllUp, FMouseIn, FPressed;
        int FGroupIndex, FNumGlyphs = 1, FMargin = -1, FSpacing = 4;
        TButtonLayout FLayout;
        public TSpeedButton(Component AOwner) : base(AOwner) { SetBounds(Left, Top, 23, 22); }

        public TBitmap Glyph { get => FGlyph; set { if (value != FGlyph) FGlyph.Assign(value); Invalidate(); } }
        internal void SetGlyphObject(TBitmap B) { FGlyph = B; Invalidate(); }
        public int NumGlyphs { get => FNumGlyphs; set { FNumGlyphs = Math.Max(1, Math.Min(4, value)); Invalidate(); } }
        public bool Down
        {
            get => FDown;
            set
            {
                if (FGroupIndex == 0) value = false;
                if (FDown == value) return;
                FDown = value;
                if (value) UpdateGroup();
                Invalidate();
            }
        }
        public bool Flat { get => FFlat; set { FFlat = value; Invalidate(); } }
        public bool Transparent { get => FTransparent; set { FTransparent = value; Invalidate(); } }
        /// <summary>
        /// Only this button's flag changes; in VCL, setting AllowAllUp also gives the same value to
        /// the other buttons of its group.
        /// </summary>
        public bool AllowAllUp { get => FAllowAllUp; set => FAllowAllUp = value; }
        public int GroupIndex { get => FGroupIndex; set { FGroupIndex = value; if (value == 0) FDown = false; } }
        public int Margin { get => FMargin; set { FMargin = value; Invalidate(); } }
        public int Spacing { get => FSpacing; set { FSpacing = value; Invalidate(); } }
        public TButtonLayout Layout { get => FLayout; set { FLayout = value; Invalidate(); } }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }

        void UpdateGroup()
        {
            if (FGroupIndex == 0 || Parent == null) return;
            foreach (WF.Control c in ((WF.Control)Parent).Controls)
                if (c is TSpeedButton b && b != this && b.FGroupIndex == FGroupIndex && b.FDown) { b.FDown = false; b.Invalidate(); }
        }
        internal override void VclMouseEnterLeave(bool Enter) { FMouseIn = Enter; Invalidate(); base.VclMouseEnterLeave(Enter); }
        protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            base.MouseDown(Button, Shift, X, Y);
            if (Button == TMouseButton.mbLeft && Enabled) { FPressed = true; Invalidate(); }
        }
        protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            base.MouseUp(Button, Shift, X, Y);
            if (FPressed) { FPressed = false; Invalidate(); }
        }
        /// <summary>A grouped button goes down when clicked (or up, where all may be up).</summary>
        protected internal override void Click()
        {
            if (FGroupIndex != 0) Down = !(FDown && FAllowAllUp);
            base.Click();
        }
        protected internal override void Paint()
        {
            var g = Canvas.Graphics;
            var r = new SD.Rectangle(0, 0, Width, Height);
            bool sunk = FDown || FPressed;
            if (!FTransparent || !FFlat)
                using (var b = new SD.SolidBrush(TColorHelper.ToColor(FDown && !FPressed ? TColor.clBtnHighlight : Color))) g.FillRectangle(b, r);
            if (!FFlat) WF.ControlPaint.DrawBorder3D(g, r, sunk ? WF.Border3DStyle.Sunken : WF.Border3DStyle.Raised);
            else if (sunk) WF.ControlPaint.DrawBorder3D(g, r, WF.Border3DStyle.SunkenOuter);
            else if (FMouseIn && Enabled) WF.ControlPaint.DrawBorder3D(g, r, WF.Border3DStyle.RaisedInner);
            int off = sunk ? 1 : 0;
            int gw = TGlyphPainter.Width(FGlyph, FNumGlyphs), gh = FGlyph.Height;
            string text = Caption ?? "";
            using (var f = (SD.Font)Font)
            {
                var ts = text.Length == 0 ? SD.Size.Empty : WF.TextRenderer.MeasureText(text, f);
                int spacing = gw > 0 && ts.Width > 0 ? Math.Max(0, FSpacing) : 0;
                int total = gw + spacing + ts.Width;
                int x = FMargin < 0 ? (Width - total) / 2 : FMargin;
                // Only the first image of the glyph is drawn, faded to 40% opacity when disabled;
                // VCL shows the second image for a disabled button when NumGlyphs is 2 or more.
                if (gw > 0) TGlyphPainter.Draw(g, FGlyph, FNumGlyphs, x + off, (Height - gh) / 2 + off, Enabled);
                if (ts.Width > 0) WF.TextRenderer.DrawText(g, text, f, new SD.Point(x + gw + spacing + off, (Height - ts.Height) / 2 + off), Enabled ? TColorHelper.ToColor(Font.Color) : SD.SystemColors.GrayText);
            }
        }
        public override void Destroy() { base.Destroy(); }
    }

    public class TBitBtn : TButton
    {
        TBitBtnKind FKind;
        readonly TBitmap FGlyph = new TBitmap();
        int FNumGlyphs = 1;
        public TBitBtn(Component AOwner) : base(AOwner) { }
        /// <summary>The kind gives the button its caption (where none is set) and modal result.</summary>
        public TBitBtnKind Kind
        {
            get => FKind;
            set
            {
                // Only Caption (when empty) and ModalResult (when zero) are set here; VCL's Kind
                // also loads the kind's glyph, makes OK and Yes buttons Default and makes Cancel
                // and No buttons Cancel.
                FKind = value;
                string[] caps = { "", "OK", "Cancel", "&Help", "&Yes", "&No", "&Close", "Abort", "&Retry", "&Ignore", "&All" };
                int[] results = { 0, TModalResult.mrOk, TModalResult.mrCancel, 0, TModalResult.mrYes, TModalResult.mrNo, 0, TModalResult.mrAbort, TModalResult.mrRetry, TModalResult.mrIgnore, TModalResult.mrAll };
                if (string.IsNullOrEmpty(Caption)) Caption = caps[(int)value];
                if (ModalResult == 0) ModalResult = results[(int)value];
            }
        }
        public TBitmap Glyph { get => FGlyph; set { FGlyph.Assign(value); ShowGlyph(); } }
        public int NumGlyphs { get => FNumGlyphs; set { FNumGlyphs = Math.Max(1, value); ShowGlyph(); } }
        public TButtonLayout Layout;
        public int Margin = -1, Spacing = 4;
        void ShowGlyph()
        {
            int w = TGlyphPainter.Width(FGlyph, FNumGlyphs);
            if (w == 0) { FButton.Image = null; return; }
            var b = new SD.Bitmap(w, FGlyph.Height);
            using (var g = SD.Graphics.FromImage(b)) TGlyphPainter.Draw(g, FGlyph, FNumGlyphs, 0, 0, true);
            FButton.Image = b;
            FButton.TextImageRelation = WF.TextImageRelation.ImageBeforeText;
        }
    }
}
