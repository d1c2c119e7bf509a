/*
 * Draws a two-part button whose wide left part shows a glyph and caption and whose right-hand
 * strip, the last 14 pixels of the width, shows a drop-down arrow, and tracks mouse state for each
 * part separately. Mouse handlers set FLeftState and FRightState and invalidate; Paint then
 * chooses gradient, themed or classic drawing for each part and picks one of four cached glyph
 * images by the left state. The cached images are cut from the Glyph strip by GetBtnGlypImages,
 * which must run again whenever the glyph, the frame count or the system colours change.
 * ShowListWindow opens the shared undo list form under the button and sets FDroppedDn, which stops
 * mouse-up and mouse-leave from resetting the pressed look.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using System.Drawing;
using static RtUndoButtons.Units.RtUndoButtons;
using static Borland.Vcl.Units.Windows;
using static Borland.Vcl.Units.Controls;
using static Borland.Vcl.Units.Graphics;

namespace RtUndoButtons
{
    [TUnitNameAttribute("RtUndoButtons")]
    public partial class TRtDropDnButton: TGraphicControl
    {
        /// <summary>
        /// Raster operation named DSPDxax, used with BitBlt so the monochrome mask in Orig decides
        /// where the destination's current brush colour is laid onto the disabled image.
        /// </summary>
        private const uint ROP_DSPDxax = 0x00E20746;

        #region Properties
        [Browsable(true)]
        public TBitmap Glyph { get { return FGlyph; } set { SetGlyph(value); } }
        [Browsable(true)]
        [DefaultValue((short)2)]
        public TNumGlyphs NumGlyphs { get { return FNumGlyphs; } set { SetNumGlyphs(value); } }
        [DefaultValue((short)0)]
        [Browsable(true)]
        public TButtonLayout Layout { get { return FLayout; } set { SetLayout(value); } }
        [DefaultValue(-1)]
        [Browsable(true)]
        public int Margin { get { return FMargin; } set { SetMargin(value); } }
        [DefaultValue(4)]
        [Browsable(true)]
        public int Spacing { get { return FSpacing; } set { SetSpacing(value); } }
        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public bool Transparent { get { return FTransparent; } set { SetTransparent(value); } }
        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public bool Flat { get { return FFlat; } set { SetFlat(value); } }
        /// <summary>
        /// Setter stores the reference as given, with no invalidation or validation; the
        /// constructor may fill it from the owner's components at design time.
        /// </summary>
        [Browsable(true)]
        public RtUndoStack.TRtUndoStack UndoStack { get { return FUndoStack; } set { FUndoStack = value; } }
        //Inherited
        [return: TCaption]
        public new string get_Caption()
        { 
            return base.Caption;
        }
        public new void set_Caption([TCaption] string Value) 
        {
            base.Caption = Value;
        }
        public new bool stored_Caption()
        {
            return base.stored_Caption();
        }
        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public new bool ParentFont
        {
            get { return base.ParentFont; }
            set { base.ParentFont = value; }
        }
        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public new bool ParentShowHint
        {
            get { return base.ParentShowHint; }
            set { base.ParentShowHint = value; }
        }
        public new bool get_ShowHint()
        {
            return base.ShowHint;
        }
        public new void set_ShowHint(bool Value)
        {
            base.ShowHint = Value;
        }
        public new bool stored_ShowHint()
        {
            return base.stored_ShowHint();
        }
        public new bool get_Visible()
        {
            return base.Visible;
        }
        public new void set_Visible(bool Value)
        {
            base.Visible = Value;
        }
        public new bool stored_Visible()
        {
            return base.stored_Visible();
        }
        #endregion

        #region Vars
        /// <summary>
        /// Drawing style flags; Paint overwrites FFlat and, through the Transparent setter,
        /// FTransparent from a TToolBar parent on every paint.
        /// </summary>
        internal bool FFlat;
        internal bool FTransparent;
        /// <summary>
        /// Down flags read by MouseDown and MouseMove to decide between bsDown and bsExclusive;
        /// none of the methods here assign them.
        /// </summary>
        internal bool FLeftDown;
        internal bool FRightDown;
        /// <summary>
        /// Hot-tracking flag set by CMMouseEnter and cleared by CMMouseLeave; the flat and themed
        /// painters use it to choose the hot look.
        /// </summary>
        internal bool FMouseInControl;
        /// <summary>
        /// Set by ShowListWindow; while true, MouseUp does not reset the states and CMMouseLeave
        /// does not drop the hot look.
        /// </summary>
        internal bool FDroppedDn;
        /// <summary>
        /// Pressed state of each part; Paint also uses FLeftState to pick which cached glyph image
        /// is drawn.
        /// </summary>
        internal TButtonState FLeftState;
        internal TButtonState FRightState;
        internal int FMargin;
        internal int FSpacing;
        internal TBitmap FGlyph;
        /// <summary>
        /// Per-state images built from FGlyph by GetBtnGlypImages; each is one frame wide, and a
        /// zero height means there is no glyph.
        /// </summary>
        internal TBitmap FUpImage;
        internal TBitmap FDisabledImage;
        internal TBitmap FClickedImage;
        internal TBitmap FDownImage;
        internal TButtonLayout FLayout;
        internal TNumGlyphs FNumGlyphs;
        /// <summary>
        /// Application event hook whose OnIdle is wired to DoIdle only when the control is not in
        /// design mode.
        /// </summary>
        internal TApplicationEvents FIdle;
        internal RtUndoStack.TRtUndoStack FUndoStack;
        #endregion

        #region Methods
        /// <summary>
        /// Converts the button's bottom-left corner to screen coordinates and places the single
        /// shared list form there, creating it on first use. For example, with the button at screen
        /// y 700 and 22 pixels high, the origin is 722; a 200-pixel form on a 768-pixel screen
        /// would overflow, so Y becomes 722 - 222 = 500 and the form ends at the button's top edge.
        /// </summary>
        internal void ShowListWindow()
        {
            TPoint Origin = new TPoint(0, Height);
            Origin = ClientToScreen(Origin);
            if (RtUndoListFrm == null)
                RtUndoListFrm = new TRtUndoListFrm(Borland.Vcl.Units.Forms.Application);
            // Pulls the form left so that its right edge meets the screen edge.
            if (Origin.X + RtUndoListFrm.Width > Borland.Vcl.Units.Forms.Screen.Width)
                Origin.X = Borland.Vcl.Units.Forms.Screen.Width - RtUndoListFrm.Width;
            if (Origin.Y + RtUndoListFrm.Height > Borland.Vcl.Units.Forms.Screen.Height)
                Origin.Y -= RtUndoListFrm.Height + Height;
            RtUndoListFrm.Left = Origin.X;
            RtUndoListFrm.Top = Origin.Y;
            FDroppedDn = true;
            // The form is reused by every button, so the owner and the redo flag are reassigned on
            // every call before it is shown.
            RtUndoListFrm.FParentBtn = this;
            RtUndoListFrm.FForRedo = this is TRtRedoButton;
            RtUndoListFrm.Show();
        }

        /// <summary>
        /// Empty hooks for subclasses: DoIdle runs on application idle, LeftClick and RightClick
        /// run from MouseDown when the matching part is first pressed.
        /// </summary>
        internal virtual void DoIdle(System.Object Sender, ref bool Done) { }
        internal virtual void LeftClick() { }
        internal virtual void RightClick() { }

        /// <summary>
        /// Cuts the Glyph strip into equal frames and builds the up, disabled, clicked and down
        /// images. If NumGlyphs converts to 4, a 64-pixel strip gives 16-pixel frames at x 0, 16,
        /// 32 and 48, in that order. Missing frames fall back: clicked and down copy the up image,
        /// and a missing disabled frame is produced by embossing the up frame.
        /// </summary>
        internal void GetBtnGlypImages()
        {
            Int32 Count;
            Int32 Index;
            TBitmap Orig;
            Int32 Width;
            TRect Rect1_;
            TRect Rect2_;
            IntPtr DC_;
            IntPtr OrigDC_;

            // Clearing every height first means an empty or zero-sized glyph leaves all four
            // images empty after the early return, so Paint draws no glyph.
            FUpImage.Height = 0;
            FDisabledImage.Height = 0;
            FClickedImage.Height = 0;
            FDownImage.Height = 0;

            if (FGlyph == null || FGlyph.Width == 0 || FGlyph.Height == 0)
                return;

            // Integer division, so any leftover columns on the right of the strip are ignored; for
            // a 50-pixel strip and 4 frames each frame is 12 pixels wide.
            Count = FGlyph.Width / (Int32)(NumGlyphs);
            Width = Count;
            Rect1_ = new TRect(0, 0, Width, FGlyph.Height);
            Rect2_ = Rect1_;
            FUpImage.HandleType = TBitmapHandleType.bmDDB;
            FUpImage.Width = Width;
            FUpImage.Height = FGlyph.Height;
            FUpImage.Canvas.Brush.Color = clBtnFace;
            FUpImage.Palette = Borland.Vcl.Units.Graphics.CopyPalette(FGlyph.Palette);
            FUpImage.Canvas.CopyRect(Rect1_, FGlyph.Canvas, Rect1_);
            FUpImage.Transparent = true;
            // With only one frame the disabled image starts from frame 0, the up frame; otherwise
            // it starts from frame 1.
            if (NumGlyphs < TNumGlyphs.ng2)
                Index = 0;
            else
                Index = 1;
            Rect2_ = new TRect(Index * Width, 0, (Index + 1) * Width, FGlyph.Height);
            FDisabledImage.HandleType = TBitmapHandleType.bmDDB;
            FDisabledImage.Width = Width;
            FDisabledImage.Height = FGlyph.Height;
            FDisabledImage.Canvas.Brush.Color = clBtnFace;
            FDisabledImage.Palette = Borland.Vcl.Units.Graphics.CopyPalette(FGlyph.Palette);
            FDisabledImage.Canvas.CopyRect(Rect1_, FGlyph.Canvas, Rect2_);
            FDisabledImage.Transparent = true;
            // Orig is a monochrome scratch bitmap holding the mask for each BitBlt pass; it is
            // freed once both branches finish.
            Orig = new TBitmap();
            Orig.HandleType = TBitmapHandleType.bmDDB;
            Orig.Width = Width;
            Orig.Height = FGlyph.Height;
            Orig.Monochrome = true;
            // With a separate disabled frame, two passes paint clBtnHighlight and then clBtnShadow
            // through a mask taken from that frame. The mask depends on the brush colour set just
            // before each copy: white for the first pass, gray for the second.
            if (NumGlyphs > TNumGlyphs.ng1)
            {
                FDisabledImage.Canvas.Brush.Color = clWhite;
                Orig.Canvas.CopyRect(Rect1_, FDisabledImage.Canvas, Rect1_);
                FDisabledImage.Canvas.Brush.Color = clBtnHighlight;
                DC_ = FDisabledImage.Canvas.Handle;
                OrigDC_ = Orig.Canvas.Handle;
                Borland.Vcl.Units.Windows.SetTextColor(DC_, 0);
                Borland.Vcl.Units.Windows.SetBkColor(DC_, 16777215);
                Borland.Vcl.Units.Windows.BitBlt(DC_, 0, 0, Width, FGlyph.Height, OrigDC_, 0, 0, ROP_DSPDxax);
                FDisabledImage.Canvas.Brush.Color = clGray;
                Orig.Canvas.CopyRect(Rect1_, FDisabledImage.Canvas, Rect1_);
                FDisabledImage.Canvas.Brush.Color = clBtnShadow;
                DC_ = FDisabledImage.Canvas.Handle;
                OrigDC_ = Orig.Canvas.Handle;
                Borland.Vcl.Units.Windows.SetTextColor(DC_, 0);
                Borland.Vcl.Units.Windows.SetBkColor(DC_, 16777215);
                Borland.Vcl.Units.Windows.BitBlt(DC_, 0, 0, Width, FGlyph.Height, OrigDC_, 0, 0, ROP_DSPDxax);
            }
            else
            {
                // Single-frame case: the mask is taken from the up frame using its transparent
                // colour and cmSrcInvert; the highlight pass is blitted one pixel down and right
                // and the shadow pass at 0,0, giving an embossed, greyed glyph.
                FDisabledImage.Canvas.Brush.Color = FDisabledImage.TransparentColor;
                Orig.Canvas.CopyMode = cmSrcInvert;
                Orig.Canvas.CopyRect(Rect1_, FDisabledImage.Canvas, Rect1_);
                FDisabledImage.Canvas.Brush.Color = clBtnHighlight;
                DC_ = FDisabledImage.Canvas.Handle;
                OrigDC_ = Orig.Canvas.Handle;
                Borland.Vcl.Units.Windows.SetTextColor(DC_, 0);
                Borland.Vcl.Units.Windows.SetBkColor(DC_, 16777215);
                Borland.Vcl.Units.Windows.BitBlt(DC_, 1, 1, Width, FGlyph.Height, OrigDC_, 0, 0, ROP_DSPDxax);
                FDisabledImage.Canvas.Brush.Color = clBtnShadow;
                DC_ = FDisabledImage.Canvas.Handle;
                OrigDC_ = Orig.Canvas.Handle;
                Borland.Vcl.Units.Windows.SetTextColor(DC_, 0);
                Borland.Vcl.Units.Windows.SetBkColor(DC_, 16777215);
                Borland.Vcl.Units.Windows.BitBlt(DC_, 0, 0, Width, FGlyph.Height, OrigDC_, 0, 0, ROP_DSPDxax);
            }
            Orig.Free();
            // Fewer than three frames: the clicked image is a copy of the up image, not a separate
            // frame.
            if (NumGlyphs < TNumGlyphs.ng3)
                FClickedImage.Assign(FUpImage);
            else
            {
                Index = 2;
                Rect2_ = new TRect(Index * Width, 0, (Index + 1) * Width, FGlyph.Height);
                FClickedImage.HandleType = TBitmapHandleType.bmDDB;
                FClickedImage.Width = Width;
                FClickedImage.Height = FGlyph.Height;
                FClickedImage.Canvas.Brush.Color = clBtnFace;
                FClickedImage.Palette = Borland.Vcl.Units.Graphics.CopyPalette(FGlyph.Palette);
                FClickedImage.Canvas.CopyRect(Rect1_, FGlyph.Canvas, Rect2_);
                FClickedImage.Transparent = true;
            }
            if (NumGlyphs < TNumGlyphs.ng4)
                FDownImage.Assign(FUpImage);
            else
            {
                Index = 3;
                Rect2_ = new TRect(Index * Width, 0, (Index + 1) * Width, FGlyph.Height);
                FDownImage.HandleType = TBitmapHandleType.bmDDB;
                FDownImage.Width = Width;
                FDownImage.Height = FGlyph.Height;
                FDownImage.Canvas.Brush.Color = clBtnFace;
                FDownImage.Palette = Borland.Vcl.Units.Graphics.CopyPalette(FGlyph.Palette);
                FDownImage.Canvas.CopyRect(Rect1_, FGlyph.Canvas, Rect2_);
                FDownImage.Transparent = true;
            }
        }

        /// <summary>
        /// Copies the bitmap into the owned FGlyph instead of keeping the caller's object, then
        /// rebuilds the cached images and repaints.
        /// </summary>
        internal void SetGlyph(TBitmap Value)
        {
            FGlyph.Assign(Value);
            GetBtnGlypImages();
            Invalidate();
        }

        /// <summary>
        /// A change of frame count changes the frame width, so the images must be cut again.
        /// </summary>
        internal void SetNumGlyphs(TNumGlyphs Value)
        {
            if (FNumGlyphs != Value)
            {
                FNumGlyphs = Value;
                GetBtnGlypImages();
                Invalidate();
            }
        }

        internal void SetLayout(TButtonLayout Value)
        {
            if (FLayout != Value)
            {
                FLayout = Value;
                Invalidate();
            }
        }

        /// <summary>
        /// Values below -1 are ignored; -1 makes PaintGlyphAndText centre the content, and any
        /// larger value is a fixed inset in pixels.
        /// </summary>
        internal void SetMargin(int Value)
        {
            if ((Value != FMargin) && (Value >= -1))
            {
                FMargin = Value;
                Invalidate();
            }
        }

        internal void SetSpacing(int Value)
        {
            if (Value != FSpacing)
            {
                FSpacing = Value;
                Invalidate();
            }
        }

        /// <summary>
        /// Transparency is mirrored into csOpaque so that the parent is painted behind the control
        /// only when it is transparent.
        /// </summary>
        internal void SetTransparent(bool Value)
        {
            if (Value != FTransparent)
            {
                FTransparent = Value;
                if (FTransparent)
                    ControlStyle &= ~TControlStyle.csOpaque;
                else
                    ControlStyle |= TControlStyle.csOpaque;
                Invalidate();
            }
        }

        internal void SetFlat(bool Value)
        {
            if (Value != FFlat)
            {
                FFlat = Value;
                Invalidate();
            }
        }

        /// <summary>
        /// On glass the caption goes through DrawThemeTextEx with composited drawing and the canvas
        /// font colour passed explicitly; otherwise plain DrawText is used with the same rectangle
        /// and flags.
        /// </summary>
        private void DoDrawText(bool PaintOnGlass, IntPtr DC, string Text, int TextLen, ref TRect TextRect, uint TextFlags)
        {
            if (PaintOnGlass)
            {
                DTTOPTS Options = new DTTOPTS();
                Options.dwSize = (uint)Marshal.SizeOf(typeof(DTTOPTS));
                Options.dwFlags = Borland.Vcl.Units.UxTheme.DTT_COMPOSITED | Borland.Vcl.Units.UxTheme.DTT_TEXTCOLOR;
                Options.crText = (uint)ColorToRGB(Canvas.Font.Color);
                TThemedElementDetails Details = Borland.Vcl.Units.Themes.ThemeServices().GetElementDetails(TThemedButton.tbPushButtonNormal);
                Borland.Vcl.Units.UxTheme.DrawThemeTextEx(Borland.Vcl.Units.Themes.ThemeServices().get_Theme(TThemedElement.teButton), DC, Details.Part, Details.State, Text, TextLen, TextFlags, ref TextRect, ref Options);
            }
            else
                Borland.Vcl.Units.Windows.DrawText(DC, Text, TextLen, ref TextRect, TextFlags);
        }

        /// <summary>
        /// Places the glyph and caption inside the left part, which is BtnSize.X = Width - 13 wide,
        /// and draws them shifted by Offset. With Width 37, Height 22, a 16x16 glyph, no caption
        /// and Margin -1, spacing becomes 0, the margin is (24 - 16 + 1) / 2 = 4, and the glyph
        /// lands at 4,3.
        /// </summary>
        internal void PaintGlyphAndText(TPoint Offset, TBitmap Btn)
        {
            bool PaintOnGlass;
            TRect R;
            TPoint P;
            TPoint BtnSize = new TPoint(Width - 14 + 1, Height);
            TPoint GlyphSize = Btn != null ? new TPoint(Btn.Width, Btn.Height) : new TPoint(0, 0);
            TPoint TextSize;
            TPoint GlyphPos = new TPoint(0, 0);
            TPoint TextPos = new TPoint(0, 0);
            int ButtonMargin = FMargin;
            int ButtonSpacing = FSpacing;
            string Text = Caption;
            int TextLen = Text == null ? 0 : Text.Length;
            if (TextLen > 0)
            {
                R = new TRect(0, 0, BtnSize.X, 0);
                // DT_CALCRECT only measures the caption, wrapping within the part's width, and
                // fills R; the same R is later moved to the text position and used to draw.
                Borland.Vcl.Units.Windows.DrawText(this.Canvas.Handle, Text, TextLen, ref R, DT_CALCRECT);
                TextSize = new TPoint(R.Right - R.Left, R.Bottom - R.Top);
            }
            else
            {
                R = new TRect(0, 0, 0, 0);
                TextSize = new TPoint(0, 0);
            }
            // Start by centring both items on the cross axis; the switch further down sets the
            // main-axis position.
            switch (FLayout)
            {
                case TButtonLayout.blGlyphLeft:
                case TButtonLayout.blGlyphRight:
                    GlyphPos.Y = (BtnSize.Y - GlyphSize.Y + 1) / 2;
                    TextPos.Y = (BtnSize.Y - TextSize.Y + 1) / 2;
                    break;
                default:
                    GlyphPos.X = (BtnSize.X - GlyphSize.X + 1) / 2;
                    TextPos.X = (BtnSize.X - TextSize.X + 1) / 2;
                    break;
            }
            // Spacing only makes sense between two items, so it is dropped when either the glyph
            // or the caption is absent.
            if ((TextSize.X == 0) || (GlyphSize.X == 0)) 
                ButtonSpacing = 0;
            if (ButtonMargin == -1)
            {
                // Automatic margin with negative spacing splits the free space into three equal
                // gaps. For a 60-pixel part, a 16-pixel glyph and 20-pixel text, P.X is 36 and
                // margin and spacing both become 8.
                if (ButtonSpacing < 0)
                {
                    P = new TPoint(GlyphSize.X + TextSize.X, GlyphSize.Y + TextSize.Y);
                    switch (FLayout)
                    {
                        case TButtonLayout.blGlyphLeft:
                        case TButtonLayout.blGlyphRight:
                            ButtonMargin = (BtnSize.X - P.X) / 3;
                            break;
                        default:
                            ButtonMargin = (BtnSize.Y - P.Y) / 3;
                            break;
                    }
                    ButtonSpacing = ButtonMargin;
                } else
                {
                    // Automatic margin with fixed spacing centres the glyph, gap and text as a
                    // single block.
                    P = new TPoint(GlyphSize.X + ButtonSpacing + TextSize.X, GlyphSize.Y + ButtonSpacing + TextSize.Y);
                    switch (FLayout)
                    {
                        case TButtonLayout.blGlyphLeft:
                        case TButtonLayout.blGlyphRight:
                            ButtonMargin = (BtnSize.X - P.X + 1) / 2;
                            break;
                        default:
                            ButtonMargin = (BtnSize.Y - P.Y + 1) / 2;
                            break;
                    }
                }
            } else
            {
                if (ButtonSpacing < 0)
                {
                    // A fixed margin with negative spacing centres the caption in the room left
                    // after the margin and the glyph.
                    P = new TPoint(BtnSize.X - (ButtonMargin + GlyphSize.X), BtnSize.Y - (ButtonMargin + GlyphSize.Y));
                    switch (FLayout)
                    {
                        case TButtonLayout.blGlyphLeft:
                        case TButtonLayout.blGlyphRight:
                            ButtonSpacing = (P.X - TextSize.X) / 2;
                            break;
                        default:
                            ButtonSpacing = (P.Y - TextSize.Y) / 2;
                            break;
                    }
                }
            }
            switch (FLayout)
            {
                case TButtonLayout.blGlyphLeft:
                    GlyphPos.X = ButtonMargin;
                    TextPos.X = GlyphPos.X + GlyphSize.X + ButtonSpacing;
                    break;
                case TButtonLayout.blGlyphRight:
                    GlyphPos.X = BtnSize.X - ButtonMargin - GlyphSize.X;
                    TextPos.X = GlyphPos.X - ButtonSpacing - TextSize.X;
                    break;
                case TButtonLayout.blGlyphTop:
                    GlyphPos.Y = ButtonMargin;
                    TextPos.Y = GlyphPos.Y + GlyphSize.Y + ButtonSpacing;
                    break;
                case TButtonLayout.blGlyphBottom:
                    GlyphPos.Y = BtnSize.Y - ButtonMargin - GlyphSize.Y;
                    TextPos.Y = GlyphPos.Y - ButtonSpacing - TextSize.Y;
                    break;
            }
            // The glyph always moves by the press offset, but with themes enabled the caption
            // rectangle does not.
            GlyphPos.X = GlyphPos.X + Offset.X;
            GlyphPos.Y = GlyphPos.Y + Offset.Y;
            if (Borland.Vcl.Units.Themes.ThemeServices().ThemesEnabled)
                Borland.Vcl.Units.Types.OffsetRect(ref R, TextPos.X, TextPos.Y);
            else
                Borland.Vcl.Units.Types.OffsetRect(ref R, TextPos.X + Offset.X, TextPos.Y + Offset.Y);
            if (Btn != null)
                Canvas.Draw(GlyphPos.X, GlyphPos.Y, Btn);
            // Bit 4 of FLeftState marks painting on glass; it is stripped here so that the
            // bsDisabled comparison below sees the plain state.
            PaintOnGlass = ((int)FLeftState & 4) == 4;
            if (PaintOnGlass)
                FLeftState = (TButtonState)((int)FLeftState & 3);
            TCanvas C = Canvas;
            C.Brush.Style = TBrushStyle.bsClear;
            // Disabled text is drawn twice, in highlight one pixel down and right and then in
            // shadow at the original place, to give an etched look.
            if (FLeftState == TButtonState.bsDisabled)
            {
                Borland.Vcl.Units.Types.OffsetRect(ref R, 1, 1);
                C.Font.Color = clBtnHighlight;
                Text = Caption;
                DoDrawText(PaintOnGlass, C.Handle, Text, Text == null ? 0 : Text.Length, ref R, DT_CENTER | DT_VCENTER);
                Borland.Vcl.Units.Types.OffsetRect(ref R, -1, -1);
                C.Font.Color = clBtnShadow;
                Text = Caption;
                DoDrawText(PaintOnGlass, C.Handle, Text, Text == null ? 0 : Text.Length, ref R, DT_CENTER | DT_VCENTER);
            } else
            {
                Text = Caption;
                DoDrawText(PaintOnGlass, C.Handle, Text, Text == null ? 0 : Text.Length, ref R, DT_CENTER | DT_VCENTER);
            }
        }
        /// <summary>
        /// Classic drawing of the left part. Non-flat buttons use a push-button frame, pushed when
        /// the state is bsDown or bsExclusive. Flat buttons show an edge only when pressed, hot or
        /// being designed; otherwise they fill with Color unless transparent. The returned offset
        /// is 1,1 when the state is bsDown or higher and 0,0 otherwise.
        /// </summary>
        internal void PaintLeftBtnNormal(ref TPoint Offset)
        {
            Int32 Flags;
            TRect R;
            R = new TRect(0, 0, Width - 14 + 1, Height);

            if (!FFlat)
            {
                Flags = DFCS_BUTTONPUSH | DFCS_ADJUSTRECT;
                switch (FLeftState)
                {
                    case TButtonState.bsDown:
                    case TButtonState.bsExclusive:
                        Flags |= DFCS_PUSHED;
                        break;
                }
                Borland.Vcl.Units.Windows.DrawFrameControl(Canvas.Handle, ref R, DFC_BUTTON, (UInt32)Flags);
            }
            else
            {
                if (FLeftState >= TButtonState.bsDown || (FMouseInControl && FLeftState != TButtonState.bsDisabled) || TComponentHelper.get_ComponentState(this).HasFlag(TComponentState.csDesigning))
                    Borland.Vcl.Units.Windows.DrawEdge(Canvas.Handle, ref R, (UInt32)DownStyles[FLeftState >= TButtonState.bsDown ? 1 : 0], (UInt32)(FillStyles[FTransparent ? 1 : 0] | BF_RECT));
                else if (!FTransparent)
                {
                    Canvas.Brush.Color = Color;
                    Canvas.FillRect(R);
                }
                // Shrinks R so that the dither fill below stays inside the flat edge.
                Borland.Vcl.Units.Windows.InflateRect(ref R, -1, -1);
            }
            if (FLeftState >= TButtonState.bsDown)
            {
                if (FLeftState == TButtonState.bsExclusive)
                {
                    // The dithered fill marks the exclusive state, except when a flat button is
                    // hot.
                    if (!FFlat || !FMouseInControl) 
                    {
                        Canvas.Brush.Bitmap = Borland.Vcl.Units.Graphics.AllocPatternBitmap(clBtnFace, clBtnHighlight);
                        Canvas.FillRect(R);
                    } 
                } 
                Offset.X = 1;
                Offset.Y = 1;
            }
            else
            {
                Offset.X = 0;
                Offset.Y = 0;
            } 
        }

        /// <summary>
        /// Same as PaintLeftBtnNormal for the drop-down strip, but the offset becomes 1,1 only when
        /// the state is bsExclusive and the dither was drawn; every other case returns 0,0.
        /// </summary>
        internal void PaintRightBtnNormal(ref TPoint Offset)
        {
            Int32 Flags;
            TRect R;
            R = new TRect(Width - 14 + 1, 0, Width, Height);
            Offset.X = 0;
            Offset.Y = 0;
            if (!FFlat)
            {
                Flags = DFCS_BUTTONPUSH | DFCS_ADJUSTRECT;
                switch (FRightState)
                {
                    case TButtonState.bsDown:
                    case TButtonState.bsExclusive:
                        Flags |= DFCS_PUSHED;
                        break;
                }
                Borland.Vcl.Units.Windows.DrawFrameControl(Canvas.Handle, ref R, DFC_BUTTON, (UInt32)Flags);
            }
            else
            {
                if (FRightState >= TButtonState.bsDown || (FMouseInControl && FRightState != TButtonState.bsDisabled) || TComponentHelper.get_ComponentState(this).HasFlag(TComponentState.csDesigning))
                    Borland.Vcl.Units.Windows.DrawEdge(Canvas.Handle, ref R, (UInt32)DownStyles[FRightState >= TButtonState.bsDown ? 1 : 0], (UInt32)(FillStyles[FTransparent ? 1 : 0] | BF_RECT));
                else if (!FTransparent)
                {
                    Canvas.Brush.Color = Color;
                    Canvas.FillRect(R);
                }
                Borland.Vcl.Units.Windows.InflateRect(ref R, -1, -1);
            }
            if (FRightState >= TButtonState.bsDown)
            {
                if (FRightState == TButtonState.bsExclusive)
                {
                    if (!FFlat || !FMouseInControl) 
                    {
                        Canvas.Brush.Bitmap = Borland.Vcl.Units.Graphics.AllocPatternBitmap(clBtnFace, clBtnHighlight);
                        Canvas.FillRect(R);
                        Offset.X = 1;
                        Offset.Y = 1;
                    } else
                    {
                        Offset.X = 0;
                        Offset.Y = 0;
                    }
                } else
                {
                    Offset.X = 0;
                    Offset.Y = 0;
                }
            }
        }

        /// <summary>
        /// Used only for TToolBar parents with gradient drawing, which the cast below relies on. It
        /// paints only when the part is pressed: the fill is the toolbar's hot-track colour,
        /// shifted by -25 for bsDown but not for bsExclusive, inside a border shifted a further
        /// -50. Offset is left unchanged.
        /// </summary>
        internal void PaintLeftBtnGradient(ref TPoint Offset)
        {
            TColor Color2;
            TColor Color3;
            TRect R;
            if (!(FLeftState >= TButtonState.bsDown))
                return;
            R = new TRect(0, 0, Width - 14, Height);
            Color3 = ((TToolBar)Parent).HotTrackColor;
            if (FLeftState == TButtonState.bsDown)
                Color3 = Borland.Vcl.Units.GraphUtil.GetShadowColor(Color3, -25);
            Color2 = Borland.Vcl.Units.GraphUtil.GetShadowColor(Color3, -50);
            Canvas.Pen.Color = Color2;
            Canvas.Brush.Color = Color3;
            Canvas.Rectangle(R);
        }

        internal void PaintRightBtnGradient(ref TPoint Offset)
        {
            TColor Color2;
            TColor Color3;
            TRect R;
            if (!(FRightState >= TButtonState.bsDown))
                return;
            R = new TRect(Width - 14, 0, Width, Height);
            Color3 = ((TToolBar)Parent).HotTrackColor;
            if (FRightState == TButtonState.bsDown)
                Color3 = Borland.Vcl.Units.GraphUtil.GetShadowColor(Color3, -25);
            Color2 = Borland.Vcl.Units.GraphUtil.GetShadowColor(Color3, -50);
            Canvas.Pen.Color = Color2;
            Canvas.Brush.Color = Color3;
            Canvas.Rectangle(R);
        }

        /// <summary>
        /// Themed drawing of the left part. First the background is prepared: on an extended glass
        /// frame the whole client rect is filled with a stock object, otherwise the parent
        /// background is drawn or erased. Then a split-button element is chosen, with disabled
        /// taking priority over pressed, pressed over hot and hot over normal.
        /// </summary>
        internal void PaintLeftBtnThemed(ref TPoint Offset)
        {
            Boolean PaintParentOnGlass;
            TThemedToolBar Detail;
            TCustomForm GlassForm;
            TRect ContentRect;
            TRect ClientR;
            TThemedElementDetails ElementDetails;
            PaintParentOnGlass = Borland.Vcl.Units.Themes.ThemeServices().ThemesEnabled && Borland.Vcl.Units.DwmApi.DwmCompositionEnabled() && TComponentHelper.get_ComponentState(this).HasFlag(TComponentState.csDesigning) == false;
            if (PaintParentOnGlass)
            {
                GlassForm = Borland.Vcl.Units.Forms.GetParentForm(this, true);
                PaintParentOnGlass = (GlassForm != null) && GlassForm.GlassFrame.FrameExtended() && GlassForm.GlassFrame.IntersectsControl(this);
            }
            if (PaintParentOnGlass == false)
            {
                if (Transparent)
                    Borland.Vcl.Units.Themes.ThemeServices().DrawParentBackground(IntPtr.Zero, Canvas.Handle, IntPtr.Zero, false);
                else
                    Borland.Vcl.Units.Controls.PerformEraseBackground(this, Canvas.Handle);
            } else
            {
                ClientR = ClientRect;
                Borland.Vcl.Units.Windows.FillRect(Canvas.Handle, ref ClientR, Borland.Vcl.Units.Windows.GetStockObject(4));
            }
            if (!Enabled)
                Detail = TThemedToolBar.ttbSplitButtonDisabled;
            else if (FLeftState >= TButtonState.bsDown)
                Detail = TThemedToolBar.ttbSplitButtonPressed;
            else if (FMouseInControl)
                Detail = TThemedToolBar.ttbSplitButtonHot;
            else
                Detail = TThemedToolBar.ttbSplitButtonNormal;
            // Outside a toolbar, a non-flat button always uses the hot element so that it keeps a
            // visible frame.
            if (!(Parent is TToolBar) && !FFlat)
                Detail = TThemedToolBar.ttbSplitButtonHot;
            ContentRect = ClientRect;
            // The element covers the left part only, leaving the last 13 pixels for the drop-down
            // element.
            ContentRect.Right = ContentRect.Right - 14 + 1;
            ElementDetails = Borland.Vcl.Units.Themes.ThemeServices().GetElementDetails(Detail);
            Borland.Vcl.Units.Themes.ThemeServices().DrawElement(Canvas.Handle, ElementDetails, ContentRect);
            ContentRect = Borland.Vcl.Units.Themes.ThemeServices().ContentRect(Canvas.Handle, ElementDetails, ContentRect);
            // Pressed: the caption switches to the highlight text colour and the content moves one
            // pixel right.
            if (Detail == TThemedToolBar.ttbSplitButtonPressed)
            {
                if (Detail != TThemedToolBar.ttbToolbarDontCare)
                    Canvas.Font.Color = clHighlightText;
                Offset = new TPoint(1, 0);
            }
            else
                Offset = new TPoint(0, 0);
        }

        /// <summary>
        /// Mirror of PaintLeftBtnThemed for the drop-down strip, using the split-button drop-down
        /// elements on the rightmost 13 pixels.
        /// </summary>
        internal void PaintRightBtnThemed(ref TPoint Offset)
        {
            Boolean PaintParentOnGlass;
            TThemedToolBar Detail;
            TCustomForm GlassForm;
            TRect ContentRect;
            TRect ClientR;
            TThemedElementDetails ElementDetails;
            PaintParentOnGlass = Borland.Vcl.Units.Themes.ThemeServices().ThemesEnabled && Borland.Vcl.Units.DwmApi.DwmCompositionEnabled() && TComponentHelper.get_ComponentState(this).HasFlag(TComponentState.csDesigning) == false;
            if (PaintParentOnGlass)
            {
                GlassForm = Borland.Vcl.Units.Forms.GetParentForm(this, true);
                PaintParentOnGlass = (GlassForm != null) && GlassForm.GlassFrame.FrameExtended() && GlassForm.GlassFrame.IntersectsControl(this);
            }
            if (PaintParentOnGlass == false)
            {
                if (Transparent)
                    Borland.Vcl.Units.Themes.ThemeServices().DrawParentBackground(IntPtr.Zero, Canvas.Handle, IntPtr.Zero, false);
                else
                    Borland.Vcl.Units.Controls.PerformEraseBackground(this, Canvas.Handle);
            } else
            {
                ClientR = ClientRect;
                Borland.Vcl.Units.Windows.FillRect(Canvas.Handle, ref ClientR, Borland.Vcl.Units.Windows.GetStockObject(4));
            }
            if (!Enabled)
                Detail = TThemedToolBar.ttbSplitButtonDropDownDisabled;
            else if (FRightState >= TButtonState.bsDown)
                Detail = TThemedToolBar.ttbSplitButtonDropDownPressed;
            else if (FMouseInControl)
                Detail = TThemedToolBar.ttbSplitButtonDropDownHot;
            else
                Detail = TThemedToolBar.ttbSplitButtonDropDownNormal;
            if (!(Parent is TToolBar) && !FFlat)
                Detail = TThemedToolBar.ttbSplitButtonDropDownHot;
            ContentRect = ClientRect;
            ContentRect.Left = ContentRect.Right - 14 + 1;
            ElementDetails = Borland.Vcl.Units.Themes.ThemeServices().GetElementDetails(Detail);
            Borland.Vcl.Units.Themes.ThemeServices().DrawElement(Canvas.Handle, ElementDetails, ContentRect);
            ContentRect = Borland.Vcl.Units.Themes.ThemeServices().ContentRect(Canvas.Handle, ElementDetails, ContentRect);
            if (Detail == TThemedToolBar.ttbSplitButtonDropDownPressed)
            {
                if (Detail != TThemedToolBar.ttbToolbarDontCare)
                    Canvas.Font.Color = clHighlightText;
                Offset = new TPoint(1, 0);
            }
            else
                Offset = new TPoint(0, 0);
        }
        #endregion

        #region Events
        [MessageMethod(CM_FONTCHANGED)]
        public virtual void CMFontChanged(ref TMessage Message)
        {
            Invalidate();
        }
        [MessageMethod(CM_TEXTCHANGED)]
        public virtual void CMTextChanged(ref TMessage Message)
        {
            Invalidate();
        }
        /// <summary>
        /// The cached images have system colours baked in, so they must be rebuilt when the system
        /// colours change.
        /// </summary>
        [MessageMethod(CM_SYSCOLORCHANGE)]
        public virtual void CMSysColorChange(ref TMessage Message)
        {
            GetBtnGlypImages();
            Invalidate();
        }
        /// <summary>
        /// Sets the hot flag and repaints immediately, either for a flat, enabled button that was
        /// not already hot or whenever themes are on; nothing happens at design time.
        /// </summary>
        [MessageMethod(CM_MOUSEENTER)]
        public virtual void CMMouseEnter(ref TMessage Message)
        {
            base.CMMouseEnter(ref Message);
            Boolean IsMouseInControl;
            IsMouseInControl = FFlat && !FMouseInControl && Enabled == true;
            if (IsMouseInControl || Borland.Vcl.Units.Themes.ThemeServices().ThemesEnabled)
                if (TComponentHelper.get_ComponentState(this).HasFlag(TComponentState.csDesigning) == false)
                {
                    FMouseInControl = true;
                    if (Enabled == true)
                        Repaint();
                }
        }
        [MessageMethod(CM_MOUSELEAVE)]
        public virtual void CMMouseLeave(ref TMessage Message)
        {
            // While the list is dropped down the hot look is kept even after the pointer leaves.
            base.CMMouseLeave(ref Message);
            if (!FDroppedDn)
            {
                Boolean IsMouseInControl;
                IsMouseInControl = FFlat && FMouseInControl && Enabled == true;
                if (IsMouseInControl || Borland.Vcl.Units.Themes.ThemeServices().ThemesEnabled)
                {
                    FMouseInControl = false;
                    if (Enabled == true)
                        Repaint();
                }
            }
        }
        /// <summary>
        /// Paint order matters. First the style is synced from a TToolBar parent and the toolbar
        /// background is drawn behind the button; then the states are reconciled with Enabled. The
        /// left part's frame sets Offset before the glyph and caption are drawn with the image for
        /// FLeftState. The right part is painted last, and the arrow position uses the Offset left
        /// by it.
        /// </summary>
        internal protected override void Paint()
        {
            TToolBar B;
            Int32 WR;
            Int32 HR;
            TRect R;
            TPoint Offset;
            if (Parent is TToolBar)
            {
                FFlat = ((TToolBar)(Parent)).Flat;
                // Goes through the property setter, which invalidates again only when the value
                // actually changes.
                Transparent = ((TToolBar)(Parent)).Transparent;
            }
            Offset = new TPoint(0, 0);
            if (FFlat && Parent is TToolBar && FTransparent)
            {
                if (((TToolBar)(Parent)).DrawingStyle == TTBDrawingStyle.dsGradient)
                {
                    B = (TToolBar)Parent;
                    R = new TRect(0, 0, B.Width, B.Height);
                    Borland.Vcl.Units.GraphUtil.GradientFillCanvas(Canvas, B.GradientStartColor, B.GradientEndColor, R, B.GradientDirection);
                } else
                    Borland.Vcl.Units.Controls.PerformEraseBackground(Parent, Canvas.Handle);
            }
            // A disabled button forces both parts to bsDisabled. On re-enabling, a part returns to
            // bsExclusive if its down flag is set and to bsUp otherwise.
            if (!Enabled)
            {
                FLeftState = TButtonState.bsDisabled;
                FRightState = TButtonState.bsDisabled;
            } else
            {
                if (FLeftState == TButtonState.bsDisabled)
                    if (FLeftDown)
                        FLeftState = TButtonState.bsExclusive;
                    else
                        FLeftState = TButtonState.bsUp;
                if (FRightState == TButtonState.bsDisabled)
                    if (FRightDown)
                        FRightState = TButtonState.bsExclusive;
                    else
                        FRightState = TButtonState.bsUp;
            }
            Canvas.Font = Font;
            if (Parent is TToolBar && (Parent as TToolBar).DrawingStyle == TTBDrawingStyle.dsGradient)
                PaintLeftBtnGradient(ref Offset);
            else if (Borland.Vcl.Units.Themes.ThemeServices().ThemesEnabled)
                PaintLeftBtnThemed(ref Offset);
            else
                PaintLeftBtnNormal(ref Offset);
            // The four cases cover the button states used here; any other value draws neither
            // glyph nor caption.
            switch (FLeftState)
            {
                case TButtonState.bsUp:
                    PaintGlyphAndText(Offset, FUpImage);
                    break;
                case TButtonState.bsDisabled:
                    PaintGlyphAndText(Offset, FDisabledImage);
                    break;
                case TButtonState.bsDown:
                    PaintGlyphAndText(Offset, FDownImage);
                    break;
                case TButtonState.bsExclusive:
                    PaintGlyphAndText(Offset, FClickedImage);
                    break;
            }
            if (Parent is TToolBar && (Parent as TToolBar).DrawingStyle == TTBDrawingStyle.dsGradient)
                PaintRightBtnGradient(ref Offset);
            else if (Borland.Vcl.Units.Themes.ThemeServices().ThemesEnabled)
                PaintRightBtnThemed(ref Offset);
            else
                PaintRightBtnNormal(ref Offset);
            // Arrow tip position inside the right strip, moved by the right part's press offset;
            // for a 37x22 button with no offset it is at 28,9.
            WR = Width - 9 + Offset.X;
            HR = Height / 2 - 2 + Offset.Y;
            Canvas.Pen.Color = Font.Color;
            if (!Enabled)
                Canvas.Pen.Color = clGrayText;
            // The arrow is drawn by hand when themes are off, or for a disabled button that is not
            // on a toolbar.
            if (!Borland.Vcl.Units.Themes.ThemeServices().ThemesEnabled || (!(Parent is TToolBar) && !Enabled))
                Borland.Vcl.Units.GraphUtil.DrawArrow(Canvas, TScrollDirection.sdDown, new TPoint(WR, HR), 2);
        }
        /// <summary>
        /// Runs after the stored properties are read, so the images are cut from the loaded glyph
        /// and the states start from the loaded Enabled value.
        /// </summary>
        internal protected override void Loaded()
        {
            base.Loaded();
            GetBtnGlypImages();
            if (Enabled)
            {
                FLeftState = TButtonState.bsUp;
                FRightState = TButtonState.bsUp;
            } else
            {
                FLeftState = TButtonState.bsDisabled;
                FRightState = TButtonState.bsDisabled;
            }
        }
        /// <summary>
        /// A left press picks a part from X: left of Width - 14 is the main part, anything else is
        /// the drop-down. The pressed part goes to bsDown and its click hook runs, unless its down
        /// flag is already set. The other part is shown as bsExclusive if its down flag is set.
        /// </summary>
        internal protected override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            base.MouseDown(Button, Shift, X, Y);
            if (Button == TMouseButton.mbLeft && Enabled)
            {
                if (X < Width - 14)
                {
                    if (!FLeftDown)
                    {
                        FLeftState = TButtonState.bsDown;
                        Invalidate();
                        LeftClick();
                    }
                    if (FRightDown)
                    {
                        FRightState = TButtonState.bsExclusive;
                        Invalidate();
                    }
                } else
                {
                    if (!FRightDown)
                    {
                        FRightState = TButtonState.bsDown;
                        Invalidate();
                        RightClick();
                    }
                    if (FLeftDown)
                    {
                        FLeftState = TButtonState.bsExclusive;
                        Invalidate();
                    }
                }
            }
        }
        internal protected override void MouseMove(TShiftState Shift, int X, int Y)
        {
            base.MouseMove(Shift, X, Y);
            // Applies only while the left button alone is held, since Shift must equal ssLeft
            // exactly; dragging over a part whose partner is down marks that partner exclusive.
            if (Shift == TShiftState.ssLeft && Enabled)
                if (X < Width - 14)
                {
                    if (FRightDown)
                    {
                        FRightState = TButtonState.bsExclusive;
                        Invalidate();
                    }
                } else
                {
                    if (FLeftDown)
                    {
                        FLeftState = TButtonState.bsExclusive;
                        Invalidate();
                    }
                }
        }
        internal protected override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            base.MouseUp(Button, Shift, X, Y);
            // Releasing resets both parts to bsUp, except while the list is dropped down, so the
            // drop-down part stays pressed during that time.
            if (Enabled && !FDroppedDn)
            {
                FLeftState = TButtonState.bsUp;
                FRightState = TButtonState.bsUp;
                Invalidate();
            }
        }
        #endregion

        internal protected bool MouseInControl
        {
            get { return FMouseInControl; }
        }

        /// <summary>
        /// Sets the defaults, a 37x22 flat, transparent button with two frames, spacing 4 and
        /// automatic margin, and creates the owned bitmaps. ControlStyle is replaced, not merged,
        /// so csOpaque is off, in line with FTransparent being true.
        /// </summary>
        public TRtDropDnButton(Component AOwner) : base(AOwner)
        {
            FNumGlyphs = TNumGlyphs.ng2;
            FGlyph = new TBitmap();
            FUpImage = new TBitmap();
            FDisabledImage = new TBitmap();
            FClickedImage = new TBitmap();
            FDownImage = new TBitmap();
            FGlyph.Transparent = true;
            SetBounds(0, 0, 37, 22);
            ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csDoubleClicks;
            ParentFont = true;
            Color = clBtnFace;
            FSpacing = 4;
            FMargin = -1;
            FLayout = TButtonLayout.blGlyphLeft;
            FTransparent = true;
            FFlat = true;
            FIdle = new TApplicationEvents(null);
            if (TComponentHelper.get_ComponentState(this).HasFlag(TComponentState.csDesigning) == false)
                FIdle.OnIdle = DoIdle;
            //Search Control For UndoStack
            if (TComponentHelper.get_ComponentState(this).HasFlag(TComponentState.csDesigning) == true)
            {
                // Scans the owner's components for an undo stack; when there are several, the last
                // one found is kept.
                for (int I = 0; I <= TComponentHelper.get_ComponentCount(AOwner) - 1; I++)
                {
                    if (TComponentHelper.get_Components(AOwner, I) is RtUndoStack.TRtUndoStack)
                    {
                        UndoStack = (RtUndoStack.TRtUndoStack)TComponentHelper.get_Components(AOwner, I);
                    }
                }
            }
        }

        /// <summary>
        /// Guarded by Disposed_ so that a second call does nothing; it frees the idle hook and
        /// every owned bitmap before the base destructor runs.
        /// </summary>
        public override void Destroy()
        {
            if (Disposed_ == false)
            {
                FIdle.Free();
                if (FGlyph != null)
                    FGlyph.Free();
                FUpImage.Free();
                FDisabledImage.Free();
                FClickedImage.Free();
                FDownImage.Free();
                base.Destroy();
                Disposed_ = true;
            }
        }
    }
}
