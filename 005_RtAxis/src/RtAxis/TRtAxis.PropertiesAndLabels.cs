/*
 * Exposes the axis's configurable properties, three single-handler events and some inherited
 * control properties, and holds the static helpers used while laying out tick labels and the
 * caption. Most property getters return a backing field, two call Get* methods, and every setter
 * goes through a Set* method. LabelsExceedSize and LabelsFitSize estimate whether a label count
 * fits a length, and DistanceToMultiple gives the step to the next multiple. AddScaleLabel
 * measures each tick label, positions it and appends it to FAxLabels, growing
 * FMaxNumberLabelHeight and FMaxNumberLabelWidth as it goes. PlaceCaption offsets the caption by
 * those maxima, so its position reflects only the labels added before it runs.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Borland.Vcl;
using Borland.Delphi;

using RtMath.Units;

namespace RtAxis
{
    public partial class TRtAxis : TGraphicControl
    {
        /// <summary>
        /// The getter reads FTwisted directly while the setter goes through SetTwisted, so any side
        /// effect of a change lives in that method; the properties below follow the same
        /// read-field, write-through-setter pattern unless noted.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool Twisted
        {
            get
            {
                bool Result = FTwisted;
                return Result;
            }
            set
            {
                SetTwisted(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public bool IsSlaveAxis
        {
            get
            {
                bool Result = FIsSlaveAxis;
                return Result;
            }
            set
            {
                SetIsSlaveAxis(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public double SlaveSlope
        {
            get
            {
                double Result = FSlaveSlope;
                return Result;
            }
            set
            {
                SetSlaveSlope(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public double SlaveOffset
        {
            get
            {
                double Result = FSlaveOffset;
                return Result;
            }
            set
            {
                SetSlaveOffset(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public TRtAxis MasterAxis
        {
            get
            {
                TRtAxis Result = FMasterAxis;
                return Result;
            }
            set
            {
                SetMasterAxis(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public double Start
        {
            get
            {
                double Result = FStart;
                return Result;
            }
            set
            {
                SetStart(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public double Stop
        {
            get
            {
                double Result = FStop;
                return Result;
            }
            set
            {
                SetStop(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public TRtAxisEnd StartEnd
        {
            get
            {
                TRtAxisEnd Result = FStartEnd;
                return Result;
            }
            set
            {
                SetStartEnd(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public TRtAxisEnd StopEnd
        {
            get
            {
                TRtAxisEnd Result = FStopEnd;
                return Result;
            }
            set
            {
                SetStopEnd(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public TRtAxisEndRounding EndRounding
        {
            get
            {
                TRtAxisEndRounding Result = FEndRounding;
                return Result;
            }
            set
            {
                SetEndRounding(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public double MaxForExtraExponent
        {
            get
            {
                double Result = FMaxForExtraExponent;
                return Result;
            }
            set
            {
                SetMaxForExtraExponent(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public double MinForExtraExponent
        {
            get
            {
                double Result = FMinForExtraExponent;
                return Result;
            }
            set
            {
                SetMinForExtraExponent(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public float DistanceValuesAxis
        {
            get
            {
                float Result = FDistanceValuesAxis;
                return Result;
            }
            set
            {
                SetDistanceValuesAxis(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public float DistanceAxisLabels
        {
            get
            {
                float Result = FDistanceAxisLabels;
                return Result;
            }
            set
            {
                SetDistanceAxisLabels(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public float DistanceAxisExtraExponent
        {
            get
            {
                float Result = FDistanceAxisExtraExponent;
                return Result;
            }
            set
            {
                SetDistanceAxisExtraExponent(value);
            }
        }

        /// <summary>
        /// Unlike its neighbours, the getter is computed by GetDistanceNumbersCaption rather than
        /// read from a field; PlaceCaption reads this property to space the caption from the tick
        /// numbers.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public float DistanceNumbersCaption
        {
            get
            {
                float Result = GetDistanceNumbersCaption();
                return Result;
            }
            set
            {
                SetDistanceNumbersCaption(value);
            }
        }

        /// <summary>
        /// Read through GetDistanceToBorder rather than a field, so the returned value may differ
        /// from the one last passed to the setter.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public float DistanceToBorder
        {
            get
            {
                float Result = GetDistanceToBorder();
                return Result;
            }
            set
            {
                SetDistanceToBorder(value);
            }
        }

        /// <summary>
        /// Synchronized on an instance method locks on this object, so reads and writes of
        /// mGetScaleLabel through these accessors are serialized per axis.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TRtScaleLabelEventHandler get_OnGetScaleLabel()
        {
            TRtScaleLabelEventHandler Result = mGetScaleLabel;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetScaleLabel(TRtScaleLabelEventHandler Value)
        {
            mGetScaleLabel = Value;
        }

        /// <summary>
        /// The event stores one handler, not a multicast list: add replaces whatever was there, and
        /// remove clears the slot only when the same delegate reference is stored. Adding A and
        /// then B leaves only B, and removing A afterwards changes nothing.
        /// </summary>
        public event TRtScaleLabelEventHandler OnGetScaleLabel
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnGetScaleLabel(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (ReferenceEquals(get_OnGetScaleLabel(), value))
                {
                    set_OnGetScaleLabel(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnGetTicks()
        {
            TNotifyEvent Result = mGetTicks;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetTicks(TNotifyEvent Value)
        {
            mGetTicks = Value;
        }

        /// <summary>
        /// Same single-slot behaviour as OnGetScaleLabel: a second add overwrites mGetTicks, and
        /// remove only clears a matching reference.
        /// </summary>
        public event TNotifyEvent OnGetTicks
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnGetTicks(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (ReferenceEquals(get_OnGetTicks(), value))
                {
                    set_OnGetTicks(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnCalculated()
        {
            TNotifyEvent Result = mCalculated;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCalculated(TNotifyEvent Value)
        {
            mCalculated = Value;
        }

        /// <summary>
        /// Same single-slot behaviour for mCalculated: the last added handler wins, and removing a
        /// different delegate is ignored.
        /// </summary>
        public event TNotifyEvent OnCalculated
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnCalculated(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (ReferenceEquals(get_OnCalculated(), value))
                {
                    set_OnCalculated(null);
                }
            }
        }

        /// <summary>
        /// Redeclared with new only to attach the Browsable and DefaultValue attributes; reads and
        /// writes pass straight to the inherited Align.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)0)]
        public new TAlign Align
        {
            get
            {
                return base.Align;
            }
            set
            {
                base.Align = value;
            }
        }

        /// <summary>
        /// These accessors hide the inherited ones with new and forward unchanged to base, so the
        /// behaviour is the base control's.
        /// </summary>
        public new TAnchors get_Anchors()
        {
            return base.Anchors;
        }

        public new void set_Anchors(TAnchors Value)
        {
            base.Anchors = Value;
        }

        public new bool stored_Anchors()
        {
            return base.stored_Anchors();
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

        /// <summary>
        /// Redeclared only to carry the designer attributes; the value itself is kept by the base
        /// class.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)(-1))]
        public new bool ParentShowHint
        {
            get
            {
                return base.ParentShowHint;
            }
            set
            {
                base.ParentShowHint = value;
            }
        }

        [System.ComponentModel.DefaultValue((short)(-1))]
        [System.ComponentModel.Browsable(true)]
        public new bool ParentFont
        {
            get
            {
                return base.ParentFont;
            }
            set
            {
                base.ParentFont = value;
            }
        }

        /// <summary>
        /// Visible accessors hide the base ones and forward to base.Visible and base.stored_Visible
        /// without change.
        /// </summary>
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

        /// <summary>
        /// Forces the type initializer of RtAxis.Units.RtAxis to run before any static member of
        /// TRtAxis is used, so that type's static state is set up first.
        /// </summary>
        static TRtAxis()
        {
            RuntimeHelpers.RunClassConstructor(typeof(RtAxis.Units.RtAxis).TypeHandle);
        }

        /// <summary>
        /// Estimates the length needed for a label count by rounding Value + 0.5 and adding one,
        /// then compares it with a.dSize. Value = 4.2 gives Round(4.7) = 5, so i = 6 and d = 6 *
        /// dLen * 0.48 + 5 * 120 * FLabelDistanceFactor. Values of 1000 or more return true without
        /// that estimate.
        /// </summary>
        private static bool LabelsExceedSize([In] TRtAxis Self, [In] ref s a, double Value)
        {
            var Result = false;
            int i;
            double d;
            if (Value < 1000.0)
            {
                // Math.Round rounds halves to even, so Value = 4.0 gives Round(4.5) = 4 and i = 5,
                // not 6.
                i = checked((int)(System.Math.Round(Value + 0.5) + 1.0));
                d = (i * a.dLen * 0.48);
                d = (d + ((i - 1) * 120.0) * Self.FLabelDistanceFactor);
                Result = d > a.dSize;
            }
            else
            {
                Result = true;
            }
            return Result;
        }

        /// <summary>
        /// Counterpart check using a.dLab per label and 70 per gap, without the extra label
        /// LabelsExceedSize adds. Value = 3.2 gives i = Round(3.7) = 4 and d = 4 * dLab + 3 * 70 *
        /// FLabelDistanceFactor. The strict less-than means a length equal to dSize does not fit.
        /// </summary>
        private static bool LabelsFitSize([In] TRtAxis Self, [In] ref TRtCanvasParameters a, double Value)
        {
            var Result = false;
            int i;
            double d;
            i = checked((int)(System.Math.Round(Value + 0.5)));
            d = (i * a.dLab + ((i - 1) * 70.0) * Self.FLabelDistanceFactor);
            Result = d < a.dSize;
            return Result;
        }

        /// <summary>
        /// Passes a sample text to ApproxLen together with Num. With Log scaling the text is
        /// FloatToStr(Num); with any other scaling it is "10" followed by the rounded base-10
        /// exponent, so Num = 1000 gives the text "103".
        /// </summary>
        private static double ApproxNumberLen([In] TRtAxis Self, double Num)
        {
            double Result = 0.0;
            if (Self.FScaling == TRtAxisScaling.Log)
            {
                Result = Self.ApproxLen(Num, Borland.Vcl.Units.SysUtils.FloatToStr(Num));
            }
            else
            {
                Result = Self.ApproxLen(Num, "10" + Borland.Vcl.Units.SysUtils.IntToStr(checked((long)System.Math.Round(Borland.Vcl.Units.Math.Log10(Num)))));
            }
            return Result;
        }

        /// <summary>
        /// Returns how far ATest lies below the next multiple of AMod. AMod = 5, ATest = 12 gives
        /// 12 % 5 = 2 and a result of 3, and ATest = 10 gives 0. C#'s % keeps the sign of ATest, so
        /// ATest = -3 gives 5 - (-3) = 8, and AMod = 0 throws DivideByZeroException.
        /// </summary>
        private static int DistanceToMultiple(int AMod, int ATest)
        {
            var Result = 0;
            int i;
            i = ATest % AMod;
            if (i == 0)
            {
                Result = 0;
            }
            else
            {
                Result = AMod - i;
            }
            return Result;
        }

        /// <summary>
        /// Fills FCaptionRec with angle, anchor point and anchor alignment. The anchor starts from
        /// the label line in a, moves outward past the numbers when they are visible, and takes its
        /// coordinate along the axis from FCaptionAlignment. An FPosition outside the four handled
        /// cases changes only the angle.
        /// </summary>
        private static void PlaceCaption([In] ref ac a, [In] TRtAxis Self)
        {
            double d;
            double d1;
            // The caption stays unrotated on horizontal axes or when
            // FHorizontalCaptionOnVerticalAxis is set; otherwise it is turned 90 degrees to run
            // along a vertical axis.
            if (Self.Horizontal || Self.FHorizontalCaptionOnVerticalAxis)
            {
                Self.FCaptionRec.Angle = 0.0f;
            }
            else
            {
                Self.FCaptionRec.Angle = 90.0f;
            }
            // Each case moves the caption away from the plot on its own side: down for Bottom,
            // left for Left, up for Top, right for Right.
            switch (Self.FPosition)
            {
                case TRtAxisPosition.Bottom:
                    // With screen Y growing downward, the caption goes below the tallest label.
                    // dLabY = 200, DistanceNumbersCaption = 4 and FMaxNumberLabelHeight = 12 give
                    // Y = 216; with numbers hidden it sits on the label line.
                    if (Self.FNumbersVisible)
                    {
                        Self.FCaptionRec.Y = checked((float)(a.dLabY + Self.DistanceNumbersCaption + Self.FMaxNumberLabelHeight));
                    }
                    else
                    {
                        Self.FCaptionRec.Y = checked((float)(a.dLabY));
                    }
                    // Alignment picks a point on the axis span FAxLeft to FAxLeft + FAxLength, and
                    // the matching Top* anchor hangs the caption below that point from its left
                    // edge, right edge or centre.
                    switch (Self.FCaptionAlignment)
                    {
                        case TAlignment.taLeftJustify:
                            Self.FCaptionRec.X = Self.FAxLeft;
                            Self.FCaptionRec.Align = RtRichLabel.TRtContentAlignment.TopLeft;
                            break;

                        case TAlignment.taRightJustify:
                            Self.FCaptionRec.X = checked((float)(Self.FAxLeft + Self.FAxLength));
                            Self.FCaptionRec.Align = RtRichLabel.TRtContentAlignment.TopRight;
                            break;

                        case TAlignment.taCenter:
                            d = (Self.FAxLeft + Self.FAxLength / 2.0);
                            Self.FCaptionRec.X = checked((float)(d));
                            Self.FCaptionRec.Align = RtRichLabel.TRtContentAlignment.TopCenter;
                            break;

                    }

                    break;

                // The caption is pushed left of the widest label; FMaxNumberLabelWidth is the
                // horizontal extent that AddScaleLabel measured.
                case TRtAxisPosition.Left:
                    if (Self.FNumbersVisible)
                    {
                        Self.FCaptionRec.X = checked((float)(a.dLabX - Self.DistanceNumbersCaption - Self.FMaxNumberLabelWidth));
                    }
                    else
                    {
                        Self.FCaptionRec.X = checked((float)(a.dLabX));
                    }
                    switch (Self.FCaptionAlignment)
                    {
                        // On a vertical axis, left-justify anchors at the lower end, FAxTop +
                        // FAxLength, and right-justify at FAxTop. The anchor corner differs for an
                        // unrotated caption and a 90-degree one, so the text stays on the outer
                        // side of the axis.
                        case TAlignment.taLeftJustify:
                            Self.FCaptionRec.Y = checked((float)(Self.FAxTop + Self.FAxLength));
                            if (Self.FHorizontalCaptionOnVerticalAxis)
                            {
                                Self.FCaptionRec.Align = RtRichLabel.TRtContentAlignment.BottomRight;
                            }
                            else
                            {
                                Self.FCaptionRec.Align = RtRichLabel.TRtContentAlignment.BottomLeft;
                            }
                            break;

                        case TAlignment.taRightJustify:
                            Self.FCaptionRec.Y = Self.FAxTop;
                            if (Self.FHorizontalCaptionOnVerticalAxis)
                            {
                                Self.FCaptionRec.Align = RtRichLabel.TRtContentAlignment.TopRight;
                            }
                            else
                            {
                                Self.FCaptionRec.Align = RtRichLabel.TRtContentAlignment.BottomRight;
                            }
                            break;

                        // Centred on the axis midpoint; the anchor is MiddleRight for horizontal
                        // text so it ends at the anchor point, and BottomCenter for rotated text.
                        case TAlignment.taCenter:
                            d1 = (Self.FAxTop + Self.FAxLength / 2.0);
                            Self.FCaptionRec.Y = checked((float)(d1));
                            if (Self.FHorizontalCaptionOnVerticalAxis)
                            {
                                Self.FCaptionRec.Align = RtRichLabel.TRtContentAlignment.MiddleRight;
                            }
                            else
                            {
                                Self.FCaptionRec.Align = RtRichLabel.TRtContentAlignment.BottomCenter;
                            }
                            break;

                    }

                    break;

                // Mirror of Bottom: Y moves up past the tallest label, and the Bottom* anchors
                // make the caption sit above the point instead of hanging below it.
                case TRtAxisPosition.Top:
                    if (Self.FNumbersVisible)
                    {
                        Self.FCaptionRec.Y = checked((float)(a.dLabY - Self.DistanceNumbersCaption - Self.FMaxNumberLabelHeight));
                    }
                    else
                    {
                        Self.FCaptionRec.Y = checked((float)(a.dLabY));
                    }
                    switch (Self.FCaptionAlignment)
                    {
                        case TAlignment.taLeftJustify:
                            Self.FCaptionRec.X = Self.FAxLeft;
                            Self.FCaptionRec.Align = RtRichLabel.TRtContentAlignment.BottomLeft;
                            break;

                        case TAlignment.taRightJustify:
                            Self.FCaptionRec.X = checked((float)(Self.FAxLeft + Self.FAxLength));
                            Self.FCaptionRec.Align = RtRichLabel.TRtContentAlignment.BottomRight;
                            break;

                        case TAlignment.taCenter:
                            d = (Self.FAxLeft + Self.FAxLength / 2.0);
                            Self.FCaptionRec.X = checked((float)(d));
                            Self.FCaptionRec.Align = RtRichLabel.TRtContentAlignment.BottomCenter;
                            break;

                    }

                    break;

                // Mirror of Left: X moves right past the widest label, and the anchors keep the
                // caption to the right of the axis.
                case TRtAxisPosition.Right:
                    if (Self.FNumbersVisible)
                    {
                        Self.FCaptionRec.X = checked((float)(a.dLabX + Self.DistanceNumbersCaption + Self.FMaxNumberLabelWidth));
                    }
                    else
                    {
                        Self.FCaptionRec.X = checked((float)(a.dLabX));
                    }
                    switch (Self.FCaptionAlignment)
                    {
                        // As on the left axis, left-justify uses the lower end and right-justify
                        // uses FAxTop; the anchor corners are mirrored so the text extends away
                        // from the axis.
                        case TAlignment.taLeftJustify:
                            Self.FCaptionRec.Y = checked((float)(Self.FAxTop + Self.FAxLength));
                            if (Self.FHorizontalCaptionOnVerticalAxis)
                            {
                                Self.FCaptionRec.Align = RtRichLabel.TRtContentAlignment.BottomLeft;
                            }
                            else
                            {
                                Self.FCaptionRec.Align = RtRichLabel.TRtContentAlignment.TopLeft;
                            }
                            break;

                        case TAlignment.taRightJustify:
                            Self.FCaptionRec.Y = Self.FAxTop;
                            if (Self.FHorizontalCaptionOnVerticalAxis)
                            {
                                Self.FCaptionRec.Align = RtRichLabel.TRtContentAlignment.TopLeft;
                            }
                            else
                            {
                                Self.FCaptionRec.Align = RtRichLabel.TRtContentAlignment.TopRight;
                            }
                            break;

                        case TAlignment.taCenter:
                            d1 = (Self.FAxTop + Self.FAxLength / 2.0);
                            Self.FCaptionRec.Y = checked((float)(d1));
                            if (Self.FHorizontalCaptionOnVerticalAxis)
                            {
                                Self.FCaptionRec.Align = RtRichLabel.TRtContentAlignment.MiddleLeft;
                            }
                            else
                            {
                                Self.FCaptionRec.Align = RtRichLabel.TRtContentAlignment.TopCenter;
                            }
                            break;

                    }

                    break;

            }
        }

        /// <summary>
        /// Builds one tick label for AValue at axis coordinate APos. An optional handler may
        /// replace the caption, then the label is measured, placed on the label line, optionally
        /// shifted, moved outward by half its extent and appended to FAxLabels. FAxLabels keeps the
        /// order in which this method is called.
        /// </summary>
        private static void AddScaleLabel([In] ref ac a, [In] TRtAxis Self, [RtRichLabel.TRtRichCaption] string ACaption, double AValue, double APos)
        {
            RtRichLabel.TRtRichCaptionRec n = new RtRichLabel.TRtRichCaptionRec();
            float f;
            int i;
            float b, e;
            Graphics g;
            TRtScaleLabelEventArgs k;
            // The handler receives the value and caption through a ref argument, and only Caption
            // is read back, so any other change it makes to k is ignored.
            if (Self.mGetScaleLabel != null)
            {
                k = new TRtScaleLabelEventArgs();
                k.Value = AValue;
                k.Caption = ACaption;
                Self.mGetScaleLabel(Self, ref k);
                ACaption = k.Caption;
            }
            n.Caption = ACaption;
            n.Align = RtRichLabel.TRtContentAlignment.MiddleCenter;
            n.Font = Self.Font;
            n.FColorOverride = 0;
            n.Angle = Self.FRubricsAngle;
            // A temporary Graphics on the canvas handle is needed only for ParseForSize, which
            // fills Width and Height before the extents below are computed; it is freed straight
            // after.
            g = Graphics.FromHdc((IntPtr)Self.Canvas.Handle);
            n.ParseForSize(g, null);
            Borland.Delphi.TObjectHelper.Free(g);
            // b and e are the vertical and horizontal extents of the rotated label box. With
            // FRubricsSin = 0 and FRubricsCos = 1, b is the height and e the width; with sin 1 and
            // cos 0 they swap, so a 30 x 10 label gives b = 30 and e = 10.
            f = n.Width * Self.FRubricsSin + n.Height * Self.FRubricsCos;
            b = checked((float)(f));
            f = n.Width * Self.FRubricsCos + n.Height * Self.FRubricsSin;
            e = checked((float)(f));
            // Horizontal axes place the label at APos along X on the label line dLabY; vertical
            // axes place it on dLabX at APos along Y.
            if (Self.Horizontal)
            {
                n.X = checked((float)(APos));
                n.Y = checked((float)(a.dLabY));
            }
            else
            {
                n.X = checked((float)(a.dLabX));
                n.Y = checked((float)(APos));
            }
            // The maxima only ever grow across calls, and PlaceCaption reads them to keep the
            // caption clear of the largest label.
            if (b > Self.FMaxNumberLabelHeight)
            {
                Self.FMaxNumberLabelHeight = b;
            }
            if (e > Self.FMaxNumberLabelWidth)
            {
                Self.FMaxNumberLabelWidth = e;
            }
            // When a.dShifted is set, the label slides along the axis by dShiftSin or dShiftCos,
            // corrected by half its extent. The direction flips between quadrants 1/3 and 2/4 of
            // the rubric angle, and any other quadrant value leaves it unshifted. For example,
            // Bottom, quadrant 1, X = 100, dShiftSin = 6 and e = 20 give X = 96.
            if (a.dShifted)
            {
                switch (Self.FPosition)
                {
                    case TRtAxisPosition.Bottom:
                        i = RtMath.Units.RtMath.Quadrant(Self.FRubricsAngle);
                        switch (i)
                        {
                            case 1:
                            case 3:
                                n.X = checked((float)(n.X + a.dShiftSin - e * 0.5));
                                break;

                            case 2:
                            case 4:
                                n.X = checked((float)(n.X - a.dShiftSin + e * 0.5));
                                break;

                        }

                        break;

                    // On vertical axes the shift applies to Y with dShiftCos and half of b. The
                    // sign is reversed relative to Bottom and Top because Y grows downward.
                    case TRtAxisPosition.Left:
                        i = RtMath.Units.RtMath.Quadrant(Self.FRubricsAngle);
                        switch (i)
                        {
                            case 1:
                            case 3:
                                n.Y = checked((float)(n.Y - a.dShiftCos + b * 0.5));
                                break;

                            case 2:
                            case 4:
                                n.Y = checked((float)(n.Y + a.dShiftCos - b * 0.5));
                                break;

                        }

                        break;

                    case TRtAxisPosition.Top:
                        i = RtMath.Units.RtMath.Quadrant(Self.FRubricsAngle);
                        switch (i)
                        {
                            case 1:
                            case 3:
                                n.X = checked((float)(n.X - a.dShiftSin + e * 0.5));
                                break;

                            case 2:
                            case 4:
                                n.X = checked((float)(n.X + a.dShiftSin - e * 0.5));
                                break;

                        }

                        break;

                    case TRtAxisPosition.Right:
                        i = RtMath.Units.RtMath.Quadrant(Self.FRubricsAngle);
                        switch (i)
                        {
                            case 1:
                            case 3:
                                n.Y = checked((float)(n.Y + a.dShiftCos - b * 0.5));
                                break;

                            case 2:
                            case 4:
                                n.Y = checked((float)(n.Y - a.dShiftCos + b * 0.5));
                                break;

                        }

                        break;

                }

            }
            // The label is MiddleCenter-aligned, so moving its centre outward by half its extent
            // puts its inner edge on the label line. On a Bottom axis, dLabY = 200 and b = 14 give
            // Y = 207, so the top edge sits at 200.
            switch (Self.FPosition)
            {
                case TRtAxisPosition.Bottom:
                    n.Y = checked((float)(n.Y + b * 0.5));
                    break;

                case TRtAxisPosition.Left:
                    n.X = checked((float)(n.X - e * 0.5));
                    break;

                case TRtAxisPosition.Top:
                    n.Y = checked((float)(n.Y - b * 0.5));
                    break;

                case TRtAxisPosition.Right:
                    n.X = checked((float)(n.X + e * 0.5));
                    break;

            }
            // Appended only after all coordinate adjustments, so FAxLabels holds the final
            // positions.
            Self.FAxLabels.Add(n);
        }
    }
}
