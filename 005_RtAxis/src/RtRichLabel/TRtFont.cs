/*
 * Extends the VCL TFont with a fractional size, an ARGB fill color, draw effects, a rendering hint
 * and gradient settings, and reports changes through two callbacks. Changes that affect text
 * metrics (name, style, size, height, rendering hint) call mNeedsResize. Appearance changes (fill
 * color, color, draw effects) call mNeedsInvalidate. A callback that is null is skipped. The
 * public events are single-slot wrappers over those callbacks. Assign copies both the extended and
 * the base state, and PushToUndoStack records the editable properties as one undo group.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;

namespace RtRichLabel
{
    [TUnitName("RtRichLabel")]
    public partial class TRtFont : TFont, IDisposable
    {
        internal TRtCharDrawEffects FDrawEffects;
        internal TRtTextRenderingHint FRenderingHint;
        internal RtStyles.ModifiedCallback mNeedsInvalidate;
        internal RtStyles.ModifiedCallback mNeedsResize;
        /// <summary>
        /// The ARGB fill color, kept in step with the base TFont color through ARGBToTColor and
        /// TColorToARGB.
        /// </summary>
        internal int FFillColor/* RtGDI.TRtColor */;
        /// <summary>
        /// The exact fractional size; a value of zero or less makes GetSize fall back to the
        /// integer base size.
        /// </summary>
        internal float FSize;
        internal RtStyles.TRtGradientSettings FGradient;
        protected internal bool Disposed_;


        internal void SetGradient(RtStyles.TRtGradientSettings Value)
        {
            FGradient.Assign(Value);
        }

        internal TColor GetColor()
        {
            TColor result;
            result = RtGDI.Units.RtGDI.ARGBToTColor(FFillColor);
            return result;
        }

        /// <summary>
        /// Fires mNeedsResize only on a real change, because the hint affects text metrics.
        /// </summary>
        internal void SetRenderingHint(TRtTextRenderingHint Value)
        {
            if (FRenderingHint != Value)
            {
                FRenderingHint = Value;
                if (mNeedsResize != null)
                    mNeedsResize();
            }
        }
        /// <summary>
        /// An unchanged value is ignored; otherwise the ARGB value is stored, mirrored into the
        /// base color as a TColor, and an invalidate is requested.
        /// </summary>
        internal void SetFillColor([RtGDI.TRtColor] int Value)
        {
            if (FFillColor != Value)
            {
                FFillColor = Value;
                base.SetColor(RtGDI.Units.RtGDI.ARGBToTColor(Value));
                if (mNeedsInvalidate != null)
                    mNeedsInvalidate();
            }
        }
        /// <summary>
        /// Narrows a request to a single effect, letting a newly added flag replace the current
        /// effect.
        /// </summary>
        internal void SetDrawEffects(TRtCharDrawEffects Value)
        {
            if (FDrawEffects != Value)
            {
                // From no effect, only the first set flag in the order Shadow, Outline, Lowered,
                // Raised is kept, so Outline|Raised becomes Outline.
                if (FDrawEffects == 0)
                {
                    if ((Value & TRtCharDrawEffects.Shadow) != 0)
                        Value = TRtCharDrawEffects.Shadow;
                    else if ((Value & TRtCharDrawEffects.Outline) != 0)
                        Value = TRtCharDrawEffects.Outline;
                    else if ((Value & TRtCharDrawEffects.Lowered) != 0)
                        Value = TRtCharDrawEffects.Lowered;
                    else if ((Value & TRtCharDrawEffects.Raised) != 0)
                        Value = TRtCharDrawEffects.Raised;
                }
                else if (FDrawEffects == TRtCharDrawEffects.Shadow)
                {
                    // With Shadow current, any other requested effect replaces it: Shadow|Outline
                    // becomes Outline, and among several new flags the order Outline, Lowered,
                    // Raised decides.
                    if ((Value & TRtCharDrawEffects.Shadow) == 0)
                        Value = (TRtCharDrawEffects)((byte)Value & ~(int)TRtCharDrawEffects.Shadow);
                    if ((Value & TRtCharDrawEffects.Outline) != 0)
                        Value = TRtCharDrawEffects.Outline;
                    else if ((Value & TRtCharDrawEffects.Lowered) != 0)
                        Value = TRtCharDrawEffects.Lowered;
                    else if ((Value & TRtCharDrawEffects.Raised) != 0)
                        Value = TRtCharDrawEffects.Raised;
                }
                else if (FDrawEffects == TRtCharDrawEffects.Outline)
                {
                    // The same rule, with Outline as the current effect.
                    if ((Value & TRtCharDrawEffects.Outline) == 0)
                        Value = (TRtCharDrawEffects)((byte)Value & ~(int)TRtCharDrawEffects.Outline);
                    if ((Value & TRtCharDrawEffects.Shadow) != 0)
                        Value = TRtCharDrawEffects.Shadow;
                    else if ((Value & TRtCharDrawEffects.Lowered) != 0)
                        Value = TRtCharDrawEffects.Lowered;
                    else if ((Value & TRtCharDrawEffects.Raised) != 0)
                        Value = TRtCharDrawEffects.Raised;
                }
                else if (FDrawEffects == TRtCharDrawEffects.Lowered)
                {
                    // The same rule, with Lowered as the current effect.
                    if ((Value & TRtCharDrawEffects.Lowered) == 0)
                        Value = (TRtCharDrawEffects)((byte)Value & ~(int)TRtCharDrawEffects.Lowered);
                    if ((Value & TRtCharDrawEffects.Shadow) != 0)
                        Value = TRtCharDrawEffects.Shadow;
                    else if ((Value & TRtCharDrawEffects.Outline) != 0)
                        Value = TRtCharDrawEffects.Outline;
                    else if ((Value & TRtCharDrawEffects.Raised) != 0)
                        Value = TRtCharDrawEffects.Raised;
                }
                else if (FDrawEffects == TRtCharDrawEffects.Raised)
                {
                    // The same rule, with Raised as the current effect.
                    if ((Value & TRtCharDrawEffects.Raised) == 0)
                        Value = (TRtCharDrawEffects)((byte)Value & ~(int)TRtCharDrawEffects.Raised);
                    if ((Value & TRtCharDrawEffects.Shadow) != 0)
                        Value = TRtCharDrawEffects.Shadow;
                    else if ((Value & TRtCharDrawEffects.Outline) != 0)
                        Value = TRtCharDrawEffects.Outline;
                    else if ((Value & TRtCharDrawEffects.Lowered) != 0)
                        Value = TRtCharDrawEffects.Lowered;
                }
                // A value that no branch narrows, such as one that arrives while FDrawEffects
                // already holds several flags, is stored as given.
                FDrawEffects = Value;
                if (mNeedsInvalidate != null)
                    mNeedsInvalidate();
            }
        }
        /// <summary>
        /// Clears FSize, so Size then reads back the integer size the base font derives from the
        /// new height.
        /// </summary>
        internal void SetHeight([In] int Value)
        {
            base.SetHeight(Value);
            FSize = 0;
            if (mNeedsResize != null)
                mNeedsResize();
        }
        internal float GetSize()
        {
            float result;
            if (FSize > 0)
                result = FSize;
            else
                result = (float)base.Size;

            return result;
        }
        /// <summary>
        /// The base font gets a rounded integer while FSize keeps the exact value. Math.Round
        /// rounds halves to even, so 10.5 gives 10 and 11.5 gives 12.
        /// </summary>
        internal void SetSize([In] float Value)
        {
            base.SetSize(Convert.ToInt32(global::System.Math.Round(Value)));
            FSize = Value;
            if (mNeedsResize != null)
                mNeedsResize();
        }
        internal void SetName([In] [TFontName] string Value)
        {
            base.SetName(Value);
            if (mNeedsResize != null)
                mNeedsResize();
        }
        internal void SetStyle([In] TFontStyles Value)
        {
            base.SetStyle(Value);
            if (mNeedsResize != null)
                mNeedsResize();
        }
        /// <summary>
        /// Returns a new TFont on each call, so the caller owns it and changes to it do not reach
        /// this font.
        /// </summary>
        internal TFont GetAsTFont()
        {
            TFont result = new TFont();
            result.Assign(this);
            return result;
        }

        internal void SetAsTFont(TFont Value)
        {
            Assign(Value);
        }

        /// <summary>
        /// Unlike SetFillColor, this requests an invalidate even when the color is unchanged.
        /// </summary>
        protected internal void SetColor([In] TColor Value)
        {
            base.SetColor(Value);
            FFillColor = RtGDI.Units.RtGDI.TColorToARGB(Value);
            if (mNeedsInvalidate != null)
                mNeedsInvalidate();
        }

        /// <summary>
        /// Does nothing when Stack is null. Otherwise it records five font properties and nine
        /// gradient properties between StartGroup and StopGroup, so they undo together.
        /// </summary>
        public void PushToUndoStack(RtUndoStack.TRtUndoStack Stack, string Comment)
        {
            if (Stack != null)
            {
                Stack.StartGroup(Comment);
                Stack.PushProperty(this, "", "Name");
                Stack.PushProperty(this, "", "Style");
                Stack.PushProperty(this, "", "Size");
                Stack.PushProperty(this, "", "FillColor");
                Stack.PushProperty(this, "", "DrawEffects");
                Stack.PushProperty(FGradient, "", "Visible");
                Stack.PushProperty(FGradient, "", "Style");
                Stack.PushProperty(FGradient, "", "FirstColor");
                Stack.PushProperty(FGradient, "", "MiddleColor");
                Stack.PushProperty(FGradient, "", "LastColor");
                Stack.PushProperty(FGradient, "", "LinearAngle");
                Stack.PushProperty(FGradient, "", "LinearCenter");
                Stack.PushProperty(FGradient, "", "RadialCenterX");
                Stack.PushProperty(FGradient, "", "RadialCenterY");
                Stack.StopGroup();
            }
        }
        /// <summary>
        /// A TRtFont source passes both type tests: the first block copies the extended state, then
        /// the TFont block copies name and style. The assigned flag stops that second block from
        /// overwriting the color and from replacing the fractional size with the source's integer
        /// size.
        /// </summary>
        public override void Assign(MarshalByRefObject Source)
        {
            TRtFont a;
            TFont b;
            var assigned = false;
            if ((object)Source is TRtFont)
            {
                a = (TRtFont)Source;
                {
                    assigned = true;
                    FFillColor = a.FFillColor;
                    // Calls base.SetColor directly, so FFillColor keeps the source's ARGB value
                    // rather than one converted back from a TColor.
                    base.SetColor(RtGDI.Units.RtGDI.ARGBToTColor(FFillColor));
                    // Goes through the Size setter, so FSize takes the exact value and
                    // mNeedsResize fires.
                    Size = a.Size;
                    DrawEffects = a.DrawEffects;
                    RenderingHint = a.RenderingHint;
                    FGradient.Assign(a.Gradient);
                }
            }
            // Sources that are not a TFont go to base.Assign instead.
            if ((object)Source is TFont)
            {
                b = (TFont)Source;
                {
                    // The name is set only when it differs in an ordinal comparison, which avoids
                    // an extra resize callback from SetName.
                    if (string.CompareOrdinal(Name, b.Name) != 0)
                        Name = b.Name;
                    if (!assigned)
                    {
                        if (Color != b.Color)
                            Color = b.Color;
                        // For a plain TFont source, FSize takes that font's integer size, so
                        // GetSize reports it.
                        FSize = (float)b.Size;
                    }
                    Style = b.Style;
                    if (mNeedsResize != null)
                        mNeedsResize();
                };
            }
            else
                base.Assign((MarshalByRefObject)Source);
        }
        /// <summary>
        /// mNeedsInvalidate comes from WhenModified, and the same callback is handed to the
        /// gradient settings; mNeedsResize starts out null.
        /// </summary>
        public TRtFont(RtStyles.ModifiedCallback WhenModified)
        {
            // Set before any callback is stored in this object.
            Color = 0;
            FRenderingHint = TRtTextRenderingHint.SystemDefault;
            mNeedsInvalidate = WhenModified;
            FGradient = new RtStyles.TRtGradientSettings(mNeedsInvalidate);
        }

        /// <summary>
        /// Frees the gradient settings once; Disposed_ makes later calls do nothing.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                {
                    FGradient.Free();
                    Disposed_ = true;
                };
            }
        }

        /// <summary>
        /// Single-slot: add replaces any previous handler rather than combining with it, and remove
        /// clears only when given the handler currently stored.
        /// </summary>
        [Browsable(false)]
        public event RtStyles.ModifiedCallback OnNeedsInvalidate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnNeedsInvalidate(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (get_OnNeedsInvalidate() == value)
                    set_OnNeedsInvalidate(null);
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public RtStyles.ModifiedCallback get_OnNeedsInvalidate()
        {
            RtStyles.ModifiedCallback result;
            result = mNeedsInvalidate;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnNeedsInvalidate( RtStyles.ModifiedCallback Value)
        {
            mNeedsInvalidate = Value;
        }

        /// <summary>
        /// Single-slot in the same way as OnNeedsInvalidate.
        /// </summary>
        [Browsable(false)]
        public event RtStyles.ModifiedCallback OnNeedsResize
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnNeedsResize(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (get_OnNeedsResize() == value)
                    set_OnNeedsResize(null);
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public RtStyles.ModifiedCallback get_OnNeedsResize()
        {
            RtStyles.ModifiedCallback result;
            result = mNeedsResize;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnNeedsResize( RtStyles.ModifiedCallback Value)
        {
            mNeedsResize = Value;
        }
        [Browsable(false)]
        public TFont AsTFont
        {
            get
            {
                TFont result = GetAsTFont();
                return result;
            }
            set
            {
                SetAsTFont(value);
            }
        }

        public TFontCharset get_Charset()
        {
            TFontCharset result = base.GetCharset();
            return result;
        }

        public void set_Charset([In] TFontCharset Value)
        {
            base.SetCharset(Value);
        }

        /// <summary>
        /// Returns false, marking Charset as not stored with the component.
        /// </summary>
        public bool stored_Charset()
        {
            bool result = false;
            return result;
        }

        public TColor get_Color()
        {
            TColor result = GetColor();
            return result;
        }

        public void set_Color([In] TColor Value)
        {
            SetColor(Value);
        }

        /// <summary>
        /// Color is likewise not stored; FillColor holds the same color in ARGB form.
        /// </summary>
        public bool stored_Color()
        {
            bool result = false;
            return result;
        }
        [Browsable(true)]
        [RtGDI.TRtColor]
        public int FillColor
        {
            [return: RtGDI.TRtColor]
            get
            {
                return FFillColor;
            }
            [param: RtGDI.TRtColor]
            set
            {
                SetFillColor(value);
            }
        }
        [Browsable(true)]
        [TFontName]
        public string Name
        {
            [return: TFontName]
            get
            {
                string result = base.GetName();
                return result;
            }
            [param: In]
            [param: TFontName]
            set
            {
                SetName(value);
            }
        }
        [Browsable(true)]
        public RtStyles.TRtGradientSettings Gradient
        {
            get
            {
                return FGradient;
            }
            set
            {
                SetGradient(value);
            }
        }
        /// <summary>
        /// Setting Height discards any fractional size kept in FSize.
        /// </summary>
        [Browsable(true)]
        public int Height
        {
            get
            {
                var result = base.GetHeight();
                return result;
            }
            [param: In]
            set
            {
                SetHeight(value);
            }
        }
        /// <summary>
        /// Reads FSize when it is positive, otherwise the base integer size; setting it rounds the
        /// base size but keeps the exact value.
        /// </summary>
        [Browsable(true)]
        public float Size
        {
            get
            {
                float result = GetSize();
                return result;
            }
            [param: In]
            set
            {
                SetSize(value);
            }
        }
        [Browsable(true)]
        [DefaultValue((short)0)]
        public TRtCharDrawEffects DrawEffects
        {
            get
            {
                return FDrawEffects;
            }
            set
            {
                SetDrawEffects(value);
            }
        }
        [DefaultValue((short)0)]
        [Browsable(true)]
        public TRtTextRenderingHint RenderingHint
        {
            get
            {
                return FRenderingHint;
            }
            set
            {
                SetRenderingHint(value);
            }
        }
        /// <summary>
        /// Setting Style fires mNeedsResize, because style changes text metrics.
        /// </summary>
        [Browsable(true)]
        public TFontStyles Style
        {
            get
            {
                var result = base.GetStyle();
                return result;
            }
            [param: In]
            set
            {
                SetStyle(value);
            }
        }
    };
}
