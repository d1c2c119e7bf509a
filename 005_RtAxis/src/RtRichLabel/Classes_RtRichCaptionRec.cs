/*
 * Holds one caption run of rich text: its position, angle, alignment and text, plus font state
 * taken from a TRtFont. ReadFontProperties copies the name and style flags out of Font.
 * SetFontWithProperties then builds the GDI+ font from those copies, and GetWidth measures text
 * with that font, so the calls must happen in that order. PrepareBrush reuses or rebuilds a brush
 * kept in the caller's State to fill the text.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace RtRichLabel
{
    /// <summary>
    /// This is a value type, so a copy shares the same FFont and Font references with the original.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    public struct TRtRichCaptionRec
    {
        public float Angle;
        public float X;
        public float Y;
        public TRtContentAlignment Align;
        public string Caption;
        internal string FText;
        internal string FFontName;
        internal bool FBold;
        internal bool FItalic;
        internal bool FUnderline;
        internal bool FStrikeOut;
        internal bool FSuperScript;
        internal bool FSubScript;
        internal System.Drawing.Font FFont;
        internal global::System.Drawing.FontStyle FStyle;
        internal float FRightAdj;
        internal float FWidth;
        internal float FHeight;
        internal float FSize;
        internal string FCaptionWithVars;
        internal float[] FLineWidth /* of float */;
        public TRtFont Font;
        public int FColorOverride/* RtGDI.TRtColor */;
        /// <summary>
        /// A nonzero FColorOverride wins; otherwise the font's FFillColor is used, so zero means no
        /// override.
        /// </summary>
        [return: RtGDI.TRtColor]
        internal int GetFillColor()
        {
            int result;
            if (FColorOverride == 0)
                result = Font.FFillColor;
            else
                result = FColorOverride;

            return result;
        }


        /// <summary>
        /// Super- and subscript are cleared here because the font style has no bits for them.
        /// </summary>
        internal void ReadFontProperties()
        {
            FFontName = Font.Name;


            FBold = ((int)Font.Style & (int)global::System.Drawing.FontStyle.Bold) != 0;
            FItalic = ((int)Font.Style & (int)global::System.Drawing.FontStyle.Italic) != 0;
            FUnderline = ((int)Font.Style & (int)global::System.Drawing.FontStyle.Underline) != 0;
            FStrikeOut = ((int)Font.Style & (int)global::System.Drawing.FontStyle.Strikeout) != 0;
            FSuperScript = false;
            FSubScript = false;
        }
        /// <summary>
        /// The previous FFont is released before the new one is built, so the record holds only one
        /// font at a time.
        /// </summary>
        internal void SetFontWithProperties()
        {
            // FStyle is rebuilt from zero so that flags cleared since the last call do not linger.
            FStyle = 0;
            {
                object obj = FFont;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref obj); FFont = obj as System.Drawing.Font;
            };
            if (FBold)
                FStyle = FStyle | global::System.Drawing.FontStyle.Bold;
            if (FItalic)
                FStyle = FStyle | global::System.Drawing.FontStyle.Italic;
            if (FUnderline)
                FStyle = FStyle | global::System.Drawing.FontStyle.Underline;
            if (FStrikeOut)
                FStyle = FStyle | global::System.Drawing.FontStyle.Strikeout;
            // Super- and subscript text shrinks to 66% of the font size, so a size of 12 becomes
            // 7.92; Abs keeps the result positive.
            if (FSuperScript || FSubScript)
                FSize = (float)global::System.Math.Abs(Font.Size * 0.66);
            else
                FSize = (float)global::System.Math.Abs(Font.Size);

            FFont = new global::System.Drawing.Font(FFontName, FSize, FStyle);
        }

        /// <summary>
        /// Measures "I"+text+"I" and subtracts the width of "II". This cancels GDI+ padding and the
        /// two bracket letters, and keeps leading and trailing spaces counted, which MeasureString
        /// with GenericDefault would otherwise drop at the end. The 10000 layout width keeps
        /// ordinary strings on one line. FFont must already be built by SetFontWithProperties.
        /// </summary>
        public float GetWidth([TRtRichCaption] string ForString, System.Drawing.Graphics Gr)
        {
            float result;
            result = new System.Drawing.SizeF(Gr.MeasureString("I" + ForString + "I", FFont, 10000, System.Drawing.StringFormat.GenericDefault)).Width - new System.Drawing.SizeF(Gr.MeasureString("II", FFont, 10000, System.Drawing.StringFormat.GenericDefault)).Width;
            return result;
        }

        /// <summary>
        /// Keeps one brush in State across calls. With the gradient visible, any existing brush is
        /// freed first. A new gradient brush spanning (0,0,FWidth,FHeight) is then built when
        /// AColor equals the fill color, and a new solid brush otherwise. Without a gradient, an
        /// existing brush is kept.
        /// </summary>
        static void PrepareBrush([In] TRtRichCaptionRec Self, [In] ref o State, [RtGDI.TRtColor] int AColor)
        {
            if (State.dBrush != null && Self.Font.FGradient.Visible)
            {
                object obj = State.dBrush;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref obj); State.dBrush = obj as System.Drawing.Brush;
            }
            if (State.dBrush == null)
            {
                if (AColor == Self.GetFillColor() && Self.Font.FGradient.Visible)
                {
                    State.dRect.X = 0;
                    State.dRect.Y = 0;
                    State.dRect.Width = Self.FWidth;
                    State.dRect.Height = Self.FHeight;
                    State.dBrush = Self.Font.FGradient.GetBrush(State.dRect, 0f);
                }
                else
                {
                    State.dBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(AColor));
                }
            }
            // A reused solid brush takes AColor here, which is how one brush serves several colors
            // over successive calls.
            if (State.dBrush is System.Drawing.SolidBrush)
            {
                (State.dBrush as System.Drawing.SolidBrush).Color = System.Drawing.Color.FromArgb(AColor);
            }
        }

        [Browsable(false)]
        public string PlainText
        {
            [return: TRtRichCaption]
            get
            {
                return FText;
            }
        }
        /// <summary>
        /// These sizes also give PrepareBrush the extent of the gradient rectangle.
        /// </summary>
        [Browsable(false)]
        public float Width
        {
            get
            {
                return FWidth;
            }
        }
        [Browsable(false)]
        public float Height
        {
            get
            {
                return FHeight;
            }
        }
    };
}
