/*
 * Computes, for one axis, the tick positions, the major-tick and major-grid flags and the scale
 * labels, with one routine for each kind of scale: linear, rubric (labels taken from a string
 * list), logarithmic, seconds-based time and calendar date-time. Each routine fills the three
 * parallel lists FTicks, FMajorTick and FMajorGridTick, one entry per tick, and passes each label
 * to AddScaleLabel along with the ac frame record. The linear and rubric routines write into these
 * lists by index, while the log, seconds and date-time routines append. PrepareAxes runs over
 * every axis on the parent: it rounds the axis ends, with each master axis rounded before its
 * slaves copy from it, then calls CalculateTicks and gathers the clipped state into the ab frame.
 */
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Vcl;
using RtGraph2D;
using RtVectors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
namespace RtAxis
{
    public partial class TRtAxis
    {
        /// <summary>
        /// Spaces count ticks evenly from first to last, using FTickPart at FRangeExponent. A tick
        /// is a label tick or a major tick when its value lies within 0.6 of a step of the next
        /// label or major target. Finally it places the optional extra exponent caption, which is
        /// shown when FAdditionalExponent is set.
        /// </summary>
        private static void CalculateLinearTicks(ref ac frame, TRtAxis axis)
        {
            double first, last;
            // Panning, RndNothing, or a zoom-to-nothing mode while zoom-back is possible leaves
            // the ends unrounded, so the first and last ticks are found by rounding FStart up and
            // FStop down to the tick part. In every other case FStart and FStop are used as the
            // tick ends directly.
            if (axis.Parent is TRtGraph2D && ((TRtGraph2D)axis.Parent).Panning
                || axis.EndRounding == TRtAxisEndRounding.RndNothing
                || axis.EndRounding == TRtAxisEndRounding.RndToMajorZoomToNothing && axis.CanZoomBack
                || axis.EndRounding == TRtAxisEndRounding.RndToMinorZoomToNothing && axis.CanZoomBack)
            {
                first = RtMath.Units.RtMath.RoundUp(axis.FStart, axis.FTickPart, axis.FRangeExponent);
                last = RtMath.Units.RtMath.RoundDown(axis.FStop, axis.FTickPart, axis.FRangeExponent);
            }
            else
            {
                first = axis.FStart;
                last = axis.FStop;
            }
            // Stops the division below from dividing by zero. The RoundUp and RoundDown calls
            // above have already used the old value.
            if (axis.FTickPart == 0)
            {
                axis.FTickPart = 1;
            }
            // The tick count is the span (after ExpMinus with the range exponent) divided by the
            // tick part, plus one, rounded. For example, a span of 10 and a tick part of 2 give 6
            // ticks. If the value does not fit in a long, the checked cast throws.
            int count = (int)checked((long)Math.Round(RtMath.Units.RtMath.ExpMinus(last - first, axis.FRangeExponent) / axis.FTickPart + 1));
            // At least two ticks are kept, so that count - 1 below is never zero and both ends get
            // a tick.
            if (count < 2)
            {
                count = 2;
            }
            // The step is taken from the real span rather than from the tick part, so the last
            // tick falls exactly on last. With first 0, last 10 and 6 ticks, the step is 2.
            double step = (last - first) / (count - 1);
            double value = first;
            // The first major and label targets are rounded up from the Start property, not from
            // first.
            double nextMajor = RtMath.Units.RtMath.RoundUp(axis.Start, axis.FMajorTickPart, axis.FRangeExponent);
            double nextLabel = RtMath.Units.RtMath.RoundUp(axis.Start, axis.FLabelPart, axis.FRangeExponent);
            // A tolerance of 0.6 of a step is enough to match a target even when the summed values
            // drift by rounding error.
            double tolerance = 0.6 * step;
            // The lists are written by index, not appended, so each of them must already hold at
            // least count entries.
            for (int index = 0; index < count; index++)
            {
                double position = axis.NumberToWorld(value);
                axis.FTicks[index] = (float)position;
                axis.FMajorGridTick[index] = false;
                if (axis.FNumbersVisible && Math.Abs(value - nextLabel) < tolerance)
                {
                    AddScaleLabel(ref frame, axis, axis.NormalCaption(value), value, position);
                    // The target is rounded up from value plus the tolerance, so the label just
                    // added cannot be matched again on the next tick.
                    nextLabel = RtMath.Units.RtMath.RoundUp(value + tolerance, axis.FLabelPart, axis.FRangeExponent);
                    if (axis.FMajorGridMode == TRtMajorGridMode.AtLabel)
                    {
                        axis.FMajorGridTick[index] = true;
                    }
                }
                if (Math.Abs(value - nextMajor) < tolerance)
                {
                    axis.FMajorTick[index] = true;
                    if (axis.FMajorGridMode == TRtMajorGridMode.AtMajorTick)
                    {
                        axis.FMajorGridTick[index] = true;
                    }
                    // The next major target is rounded up from the value after the step. This
                    // means the tick just marked is never its own next target.
                    value = value + step;
                    nextMajor = RtMath.Units.RtMath.RoundUp(value, axis.FMajorTickPart, axis.FRangeExponent);
                }
                else
                {
                    value = value + step;
                    axis.FMajorTick[index] = false;
                }
            }
            // The caption shares FMaxExponent across all labels. It sits midway between the last
            // two labels along the axis and is offset across the axis from the label line.
            if (axis.FNumbersVisible && axis.FAdditionalExponent)
            {
                axis.FExtraExponentRec.Caption = "·10\\+" + Borland.Vcl.Units.SysUtils.IntToStr(axis.FMaxExponent);
                if (axis.Horizontal)
                {
                    // With fewer than two labels there is no midpoint, so the coordinate along the
                    // axis is left unchanged.
                    if (axis.FAxLabels.Count > 1)
                    {
                        float lastX = axis.FAxLabels[axis.FAxLabels.Count - 1].X;
                        float previousX = axis.FAxLabels[axis.FAxLabels.Count - 2].X;
                        axis.FExtraExponentRec.X = (float)((lastX + previousX) / 2d);
                    }
                }
                else if (axis.FAxLabels.Count > 1)
                {
                    float lastY = axis.FAxLabels[axis.FAxLabels.Count - 1].Y;
                    float previousY = axis.FAxLabels[axis.FAxLabels.Count - 2].Y;
                    axis.FExtraExponentRec.Y = (float)((lastY + previousY) / 2d);
                }
                // The alignment faces away from the axis, and the coordinate across the axis is
                // set FDistanceAxisExtraExponent beyond frame.dLabY or frame.dLabX. For example, a
                // bottom axis puts the caption below the labels, top-centred.
                switch (axis.FPosition)
                {
                    case TRtAxisPosition.Bottom:
                        axis.FExtraExponentRec.Align = RtRichLabel.TRtContentAlignment.TopCenter;
                        axis.FExtraExponentRec.Y = (float)(frame.dLabY + axis.FDistanceAxisExtraExponent);
                        break;
                    case TRtAxisPosition.Left:
                        axis.FExtraExponentRec.Align = RtRichLabel.TRtContentAlignment.MiddleRight;
                        axis.FExtraExponentRec.X = (float)(frame.dLabX - axis.FDistanceAxisExtraExponent);
                        break;
                    case TRtAxisPosition.Top:
                        axis.FExtraExponentRec.Align = RtRichLabel.TRtContentAlignment.BottomCenter;
                        axis.FExtraExponentRec.Y = (float)(frame.dLabY - axis.FDistanceAxisExtraExponent);
                        break;
                    case TRtAxisPosition.Right:
                        axis.FExtraExponentRec.Align = RtRichLabel.TRtContentAlignment.MiddleLeft;
                        axis.FExtraExponentRec.X = (float)(frame.dLabX + axis.FDistanceAxisExtraExponent);
                        break;
                }
                // A Graphics object is made from the canvas handle only so that ParseForSize can
                // measure the caption. It is disposed straight after.
                Graphics graphics = Graphics.FromHdc((IntPtr)(int)axis.Canvas.Handle);
                axis.FExtraExponentRec.ParseForSize(graphics, null);
                graphics.Dispose();
            }
        }

        /// <summary>
        /// Works like the linear routine but with exponent 0 and a tighter tolerance. Labels are
        /// drawn only on ticks that are both major and label ticks, and they are strings from
        /// FRubrics indexed by the rounded tick value. Each label is shifted half a label interval
        /// so that it sits between ticks.
        /// </summary>
        private static void CalculateRubricTicks(ref ac frame, TRtAxis axis)
        {
            // Rubric values are plain indices, so the range exponent is forced to 0. The rounding
            // and ExpMinus calls below use 0 as well.
            axis.FRangeExponent = 0;
            double first = 0;
            double last = 0;
            int count;
            // Any exception while computing the count leaves count at 0, and then no ticks are
            // produced. For example, an FTickPart of 0 gives an infinite quotient, and the checked
            // cast of that throws.
            try
            {
                if (axis.Parent is TRtGraph2D && ((TRtGraph2D)axis.Parent).Panning
                    || axis.EndRounding == TRtAxisEndRounding.RndNothing
                    || axis.EndRounding == TRtAxisEndRounding.RndToMajorZoomToNothing && axis.CanZoomBack
                    || axis.EndRounding == TRtAxisEndRounding.RndToMinorZoomToNothing && axis.CanZoomBack)
                {
                    first = RtMath.Units.RtMath.RoundUp(axis.Start, axis.FTickPart, 0);
                    last = RtMath.Units.RtMath.RoundDown(axis.Stop, axis.FTickPart, 0);
                }
                else
                {
                    first = axis.FStart;
                    last = axis.FStop;
                }
                count = (int)checked((long)Math.Round(RtMath.Units.RtMath.ExpMinus(last - first, 0) / axis.FTickPart + 1));
            }
            catch
            {
                count = 0;
            }
            if (count > 0)
            {
                double step = (last - first) / (count - 1);
                double value = first;
                double nextMajor = RtMath.Units.RtMath.RoundUp(axis.Start, axis.FMajorTickPart, 0);
                double nextLabel = RtMath.Units.RtMath.RoundUp(axis.Start, axis.FLabelPart, 0);
                // Rubric values are close to whole numbers, so the tolerance is only 0.004 of a
                // step, not the 0.6 used on linear axes.
                double tolerance = 0.004 * step;
                // Half of FLabelPart divided by FNormalizeConst, rounded to a whole number, is
                // added to the tick's world position.
                double labelOffset = checked((long)Math.Round(axis.FLabelPart / axis.FNormalizeConst * 0.5));
                // The two sign flips cancel each other out, so a twisted vertical axis keeps the
                // positive offset.
                if (axis.FTwisted)
                {
                    labelOffset = -labelOffset;
                }
                if (!axis.Horizontal)
                {
                    labelOffset = -labelOffset;
                }
                for (int index = 0; index < count; index++)
                {
                    double position = axis.NumberToWorld(value);
                    axis.FTicks[index] = (float)position;
                    axis.FMajorGridTick[index] = false;
                    // On a rubric axis, every major tick also gets a grid line, whatever
                    // FMajorGridMode is set to.
                    if (Math.Abs(value - nextMajor) < tolerance)
                    {
                        axis.FMajorTick[index] = true;
                        axis.FMajorGridTick[index] = true;
                        if (axis.FNumbersVisible && Math.Abs(value - nextLabel) < tolerance)
                        {
                            // The tick value, rounded, selects the rubric string.
                            int rubric = (int)checked((long)Math.Round(value));
                            // Ticks at or beyond Stop get no label, because the shifted label
                            // would fall outside the axis. An index outside FRubrics is skipped
                            // instead of throwing.
                            if (value < axis.Stop && rubric >= 0 && rubric < axis.FRubrics.Count)
                            {
                                AddScaleLabel(ref frame, axis, axis.FRubrics.get_Strings(rubric), value, position + labelOffset);
                            }
                            // Unlike the linear case, the next label target is rounded up from
                            // value plus a whole step.
                            nextLabel = RtMath.Units.RtMath.RoundUp(value + step, axis.FLabelPart, 0);
                        }
                        value = value + step;
                        nextMajor = RtMath.Units.RtMath.RoundUp(value, axis.FMajorTickPart, 0);
                    }
                    else
                    {
                        value = value + step;
                        axis.FMajorTick[index] = false;
                    }
                }
            }
        }

        /// <summary>
        /// Produces logarithmic ticks, split into two cases. When MajorTickPart is above 1, ticks
        /// fall on whole powers of ten, with a major tick every MajorTickPart decades. Otherwise
        /// ticks fall on fractions of each decade. It appends to the tick lists until a value
        /// reaches FStop.
        /// </summary>
        private static void CalculateLogTicks(ref ac frame, TRtAxis axis)
        {
            double first;
            if (axis.Parent is TRtGraph2D && ((TRtGraph2D)axis.Parent).Panning
                || axis.EndRounding == TRtAxisEndRounding.RndNothing
                || axis.EndRounding == TRtAxisEndRounding.RndToMajorZoomToNothing && axis.CanZoomBack
                || axis.EndRounding == TRtAxisEndRounding.RndToMinorZoomToNothing && axis.CanZoomBack)
            {
                first = RtMath.Units.RtMath.RoundLogUp(axis.Start, axis.FMajorTickPart, axis.FTickPart);
            }
            else
            {
                first = axis.FStart;
            }
            // logFirst is split into a whole decade and a fraction that says where first lies
            // inside that decade. When majors span several decades, the fraction is ignored.
            double logFirst = Borland.Vcl.Units.Math.Log10(first);
            double fraction;
            if (axis.MajorTickPart > 1)
            {
                fraction = 0;
            }
            else
            {
                fraction = Borland.Delphi.Units.System.Frac(logFirst);
            }
            // Int truncates toward zero, so a negative logFirst needs the decrement below to land
            // on the decade underneath.
            double decade = Borland.Delphi.Units.System.Int(logFirst);
            // The fraction is turned into a mantissa between 0.1 and 1. For first = 300, log is
            // 2.477, so 10^0.477 = 3, which is scaled to 0.3, and the decade is 2. For first =
            // 0.03, Int(-1.523) is -1 and 10^-0.523 = 0.3, and the decade drops to -2.
            if (fraction != 0)
            {
                fraction = RtMath.Units.RtMath.Exp10(fraction);
                if (fraction >= 1)
                {
                    fraction = fraction * 0.1;
                }
                if (logFirst < 0)
                {
                    decade = decade - 1;
                }
            }
            double value;
            double position;
            // Multi-decade case. Each tick is 10^(decade + counter), and a major tick is set only
            // where counter is 0, which is the start of each group of MajorTickPart decades.
            if (axis.FMajorTickPart > 1.001)
            {
                int counter = 0;
                // FTickPart is rounded to a whole decade step of at least 1. With MajorTickPart 3
                // and step 1, the ticks are 1, 10 and 100, then the next major tick at 1000.
                int increment = (int)checked((long)Math.Round(axis.FTickPart));
                if (increment <= 1)
                {
                    increment = 1;
                }
                // The loop checks only after adding a tick, so the last tick added may lie past
                // FStop.
                do
                {
                    value = RtMath.Units.RtMath.Exp10(decade + counter);
                    position = axis.NumberToWorld(value);
                    axis.FMajorTick.Add(counter == 0);
                    axis.FMajorGridTick.Add(false);
                    if (axis.FMajorGridMode == TRtMajorGridMode.AtMajorTick)
                    {
                        axis.FMajorGridTick[axis.FMajorGridTick.Count - 1] = counter == 0;
                    }
                    // Labels go only on major ticks that are not beyond FStop, and only where the
                    // decade is a multiple of the rounded FLabelPart.
                    if (axis.FNumbersVisible && value <= axis.FStop && counter == 0
                        && checked((long)Math.Round(Math.Abs(decade)) % (long)Math.Round(axis.FLabelPart)) == 0)
                    {
                        // Log scaling shows the plain number. Any other scaling shows the exponent
                        // after the "10\+" prefix.
                        if (axis.FScaling == TRtAxisScaling.Log)
                        {
                            AddScaleLabel(ref frame, axis, Borland.Vcl.Units.SysUtils.FloatToStr(value), value, position);
                        }
                        else
                        {
                            AddScaleLabel(ref frame, axis, "10\\+" + Borland.Vcl.Units.SysUtils.IntToStr(RtMath.Units.RtMath.Real10thExponent(value)), value, position);
                        }
                        if (axis.FMajorGridMode == TRtMajorGridMode.AtLabel)
                        {
                            axis.FMajorGridTick[axis.FMajorGridTick.Count - 1] = true;
                        }
                    }
                    // FTicks is appended after the flags, but all three lists still gain exactly
                    // one entry on each pass.
                    counter = counter + increment;
                    axis.FTicks.Add((float)position);
                    // After a full group, the counter restarts and the decade jumps by
                    // MajorTickPart, so the next tick is the next major tick.
                    if (counter >= axis.MajorTickPart)
                    {
                        counter = 0;
                        decade = decade + axis.MajorTickPart;
                    }
                } while (!(value >= axis.FStop));
            }
            else
            {
                double offset;
                // With a fine tick part, adding 0.1 makes fraction 0.1 produce 2 times 10^d, and
                // so on up to 9 times 10^d; at 0.9 the reset fires. With FTickPart 0.2 and no
                // offset, the ticks are 1, 2, 4, 6 and 8 times 10^d.
                if (axis.FTickPart > 0.1001)
                {
                    offset = 0;
                }
                else
                {
                    offset = 0.1;
                }
                do
                {
                    // A zero fraction marks the decade start 10^decade, which is always a major
                    // tick.
                    if (fraction > 0)
                    {
                        value = RtMath.Units.RtMath.Exp10(decade) * (fraction + offset) * 10;
                    }
                    else
                    {
                        value = RtMath.Units.RtMath.Exp10(decade);
                    }
                    position = axis.NumberToWorld(value);
                    axis.FMajorTick.Add(fraction == 0);
                    axis.FMajorGridTick.Add(false);
                    if (axis.FMajorGridMode == TRtMajorGridMode.AtMajorTick)
                    {
                        axis.FMajorGridTick[axis.FMajorGridTick.Count - 1] = fraction == 0;
                    }
                    if (axis.FNumbersVisible && value <= axis.FStop)
                    {
                        // With FLabelPart at most 1, a tick is labelled when fraction/FLabelPart
                        // is a whole number. For example, with 0.5, fraction 0.5 gives 10 and is
                        // labelled, while 0.2 gives 4 and is not. Decade starts also follow the
                        // decade-multiple rule.
                        if (checked(axis.FLabelPart <= 1 && (long)Math.Round(fraction * 10 / axis.FLabelPart) % 10 == 0
                            || fraction == 0 && (long)Math.Round(Math.Abs(decade)) % (long)Math.Round(axis.FLabelPart) == 0))
                        {
                            if (axis.FScaling == TRtAxisScaling.Log)
                            {
                                AddScaleLabel(ref frame, axis, Borland.Vcl.Units.SysUtils.FloatToStr(value), value, position);
                            }
                            else
                            {
                                AddScaleLabel(ref frame, axis, "10\\+" + Borland.Vcl.Units.SysUtils.IntToStr(RtMath.Units.RtMath.Real10thExponent(value)), value, position);
                            }
                            if (axis.FMajorGridMode == TRtMajorGridMode.AtLabel)
                            {
                                axis.FMajorGridTick[axis.FMajorGridTick.Count - 1] = true;
                            }
                        }
                    }
                    fraction = fraction + axis.FTickPart;
                    axis.FTicks.Add((float)position);
                    // A threshold of 0.99 instead of 1 absorbs rounding drift from adding
                    // FTickPart repeatedly, so 0.2 added five times still ends the decade.
                    if (fraction + offset >= 0.99)
                    {
                        fraction = 0;
                        decade = decade + 1;
                    }
                } while (!(value >= axis.FStop));
            }
        }

        /// <summary>
        /// Produces ticks for an axis whose values are seconds. The step is FTickPart at the
        /// exponent given in FSecParameters, scaled by the seconds per unit of the region. Major
        /// and label targets come from RoundEnd and SecondsRound, and ticks are appended until
        /// value passes FStop plus the tolerance.
        /// </summary>
        private static void CalculateSecondsTicks(ref ac frame, TRtAxis axis)
        {
            double value;
            if (axis.Parent is TRtGraph2D && ((TRtGraph2D)axis.Parent).Panning
                || axis.EndRounding == TRtAxisEndRounding.RndNothing
                || axis.EndRounding == TRtAxisEndRounding.RndToMajorZoomToNothing && axis.CanZoomBack
                || axis.EndRounding == TRtAxisEndRounding.RndToMinorZoomToNothing && axis.CanZoomBack)
            {
                value = axis.RoundEnd(axis.FStart, true, false);
            }
            else
            {
                value = axis.FStart;
            }
            // The major and label targets start from FStart even when the first tick was rounded.
            double nextMajor = axis.RoundEnd(axis.FStart, true, true);
            double nextLabel = axis.SecondsRound(axis.FStart, axis.FLabelPart, axis.FSecParameters.Exponent, true);
            double step = 0;
            // The step is converted to seconds. For example, the Minute region with tick part 5 at
            // exponent 0 gives 300 s, and the Day region uses 86400 per unit. Any other region
            // leaves the step at 0.
            switch (axis.FSecParameters.Rgn)
            {
                case TRtDtRegion.Day:
                    step = axis.FTickPart * RtMath.Units.RtMath.Exp10(axis.FSecParameters.Exponent) * 86400;
                    break;
                case TRtDtRegion.Hour:
                    step = axis.FTickPart * RtMath.Units.RtMath.Exp10(axis.FSecParameters.Exponent) * 3600;
                    break;
                case TRtDtRegion.Minute:
                    step = axis.FTickPart * RtMath.Units.RtMath.Exp10(axis.FSecParameters.Exponent) * 60;
                    break;
                case TRtDtRegion.Second:
                    step = axis.FTickPart * RtMath.Units.RtMath.Exp10(axis.FSecParameters.Exponent);
                    break;
            }
            // A tolerance of 0.004 of a step is used to match ticks against the rounded targets.
            double tolerance = step * 0.004;
            // The loop ends only once value exceeds FStop by more than the tolerance, so a tick
            // that lands within rounding drift of FStop is kept.
            do
            {
                double position = axis.NumberToWorld(value);
                axis.FTicks.Add((float)position);
                axis.FMajorGridTick.Add(false);
                if (axis.FNumbersVisible && Math.Abs(value - nextLabel) < tolerance)
                {
                    // The text is formatted from nextLabel, the rounded target, not from the
                    // drifted value, so float error never shows in the label.
                    AddScaleLabel(ref frame, axis, RtDateTime.Units.RtDateTime.SecondsToString(nextLabel, axis.FSecParameters.Format), value, position);
                    // Rounding up from value plus the tolerance moves the label target past the
                    // tick just labelled.
                    nextLabel = axis.SecondsRound(value + tolerance, axis.FLabelPart, axis.FSecParameters.Exponent, true);
                    if (axis.FMajorGridMode == TRtMajorGridMode.AtLabel)
                    {
                        axis.FMajorGridTick[axis.FMajorGridTick.Count - 1] = true;
                    }
                }
                // As in the linear routine, the major target is recomputed from the value after
                // the step.
                if (Math.Abs(value - nextMajor) < tolerance)
                {
                    axis.FMajorTick.Add(true);
                    if (axis.FMajorGridMode == TRtMajorGridMode.AtMajorTick)
                    {
                        axis.FMajorGridTick[axis.FMajorGridTick.Count - 1] = true;
                    }
                    value = value + step;
                    nextMajor = axis.RoundEnd(value, true, true);
                }
                else
                {
                    axis.FMajorTick.Add(false);
                    value = value + step;
                }
            } while (!(value > axis.FStop + tolerance));
        }

        /// <summary>
        /// Walks calendar ticks from the rounded start. Each tick moves forward by Increment units
        /// of MinorRgn with calendar functions, so months and years of unequal length are handled.
        /// For each tick it computes an ordinal that decides the major flag and the label flag, and
        /// it appends to the three lists, with labels going only on major ticks.
        /// </summary>
        private static void CalculateDateTimeTicks(ref ac frame, TRtAxis axis)
        {
            double value = axis.DateTimeRound(axis.FStart, true, false);
            TDateTime next = (TDateTime)value;
            TDateTime current;
            long ordinal = 0;
            bool alternate = false;
            string label = null;
            bool isMajor;
            bool showLabel;
            do
            {
                double position = axis.NumberToWorld(value);
                // next was computed on the previous pass, so value and current both refer to the
                // same tick here.
                current = next;
                switch (axis.FDtParameters.MinorRgn)
                {
                    case TRtDtRegion.Year:
                        // The ordinal counts in MinorRgn units, which is what MajorMod and
                        // LabelMod are applied to.
                        ordinal = Borland.Vcl.Units.DateUtils.YearOf(current);
                        next = Borland.Vcl.Units.DateUtils.IncYear(current, axis.FDtParameters.Increment);
                        break;
                    case TRtDtRegion.Month:
                        // Months are counted without a break across years. For example, March 2020
                        // is 2020*12 + 2 = 24242, so a month modulo stays aligned across year
                        // boundaries.
                        ordinal = Borland.Vcl.Units.DateUtils.YearOf(current) * 12 + Borland.Vcl.Units.DateUtils.MonthOf(current) - 1;
                        next = Borland.Vcl.Units.SysUtils.IncMonth(current, axis.FDtParameters.Increment);
                        break;
                    case TRtDtRegion.Day:
                        // Days are counted from 0 within the month, so the day modulo starts again
                        // each month.
                        ordinal = Borland.Vcl.Units.DateUtils.DayOf(current) - 1;
                        next = Borland.Vcl.Units.DateUtils.IncDay(current, axis.FDtParameters.Increment);
                        break;
                    case TRtDtRegion.Hour:
                        // Hours, minutes, seconds and milliseconds are counted within the year.
                        ordinal = (long)Borland.Vcl.Units.DateUtils.HourOfTheYear(current);
                        next = RtDateTime.Units.RtDateTime.MyIncHours(current, axis.FDtParameters.Increment);
                        break;
                    case TRtDtRegion.Minute:
                        ordinal = (long)Borland.Vcl.Units.DateUtils.MinuteOfTheYear(current);
                        next = RtDateTime.Units.RtDateTime.MyIncMinutes(current, axis.FDtParameters.Increment);
                        break;
                    case TRtDtRegion.Second:
                        ordinal = (long)Borland.Vcl.Units.DateUtils.SecondOfTheYear(current);
                        next = RtDateTime.Units.RtDateTime.MyIncSeconds(current, axis.FDtParameters.Increment);
                        break;
                    case TRtDtRegion.MilliSecond:
                        ordinal = Borland.Vcl.Units.DateUtils.MilliSecondOfTheYear(current);
                        next = RtDateTime.Units.RtDateTime.MyIncMilliSeconds(current, axis.FDtParameters.Increment);
                        break;
                }
                // Weekly majors fall on the day for which SysUtils.DayOfWeek returns 1, which is
                // Sunday.
                if (axis.FDtParameters.MajorRgn == TRtDtRegion.Day && axis.FDtParameters.MajorMod == 7)
                {
                    isMajor = Borland.Vcl.Units.SysUtils.DayOfWeek(current) == 1;
                    if (axis.FDtParameters.LabelMod == 1)
                    {
                        showLabel = true;
                    }
                    else
                    {
                        // Unless every tick is labelled, the toggle labels every other tick,
                        // starting with the first.
                        alternate = !alternate;
                        showLabel = alternate;
                    }
                }
                else
                {
                    // Monthly majors are set on the first day of each month, not by the ordinal.
                    if (axis.FDtParameters.MajorRgn == TRtDtRegion.Month && axis.FDtParameters.MajorMod == 1)
                    {
                        isMajor = Borland.Vcl.Units.DateUtils.DayOf(current) == 1;
                    }
                    else
                    {
                        isMajor = ordinal % axis.FDtParameters.MajorMod == 0;
                    }
                    // Year labels test the calendar year itself, so with LabelMod 10, only years
                    // such as 2020 and 2030 are labelled.
                    if (axis.FDtParameters.MajorRgn == TRtDtRegion.Year)
                    {
                        showLabel = Borland.Vcl.Units.DateUtils.YearOf(current) % axis.FDtParameters.LabelMod == 0;
                    }
                    else
                    {
                        showLabel = ordinal % axis.FDtParameters.LabelMod == 0;
                    }
                }
                axis.FMajorTick.Add(isMajor);
                axis.FTicks.Add((float)position);
                axis.FMajorGridTick.Add(false);
                if (axis.FMajorGridMode == TRtMajorGridMode.AtMajorTick)
                {
                    axis.FMajorGridTick[axis.FMajorGridTick.Count - 1] = isMajor;
                }
                // A label needs the tick to be both major and selected by showLabel.
                if (isMajor && axis.FNumbersVisible && showLabel)
                {
                    if (axis.FDtParameters.MajorRgn == TRtDtRegion.Year)
                    {
                        label = Borland.Vcl.Units.SysUtils.IntToStr((int)Borland.Vcl.Units.DateUtils.YearOf(current));
                    }
                    else
                    {
                        RtDateTime.Units.RtDateTime.MyDateTimeToString(ref label, axis.FDtParameters.Format, current);
                    }
                    // Up to two trailing zeros are removed from millisecond labels, so a label
                    // ending in 500 ends in 5 and one ending in 120 ends in 12.
                    if (axis.FDtParameters.MajorRgn == TRtDtRegion.MilliSecond && label[label.Length - 1] == '0')
                    {
                        label = label.Remove(label.Length - 1);
                        if (label[label.Length - 1] == '0')
                        {
                            label = label.Remove(label.Length - 1);
                        }
                    }
                    AddScaleLabel(ref frame, axis, label, value, position);
                    if (axis.FMajorGridMode == TRtMajorGridMode.AtLabel)
                    {
                        axis.FMajorGridTick[axis.FMajorGridTick.Count - 1] = true;
                    }
                }
                // The loop ends once DateTimeSpan from value to FStop falls below
                // -FNormalizeConst.
                value = (double)next;
            } while (!(RtDateTime.Units.RtDateTime.DateTimeSpan((TDateTime)value, (TDateTime)axis.FStop) < (TDateTime)(-axis.FNormalizeConst)));
        }

        /// <summary>
        /// Prepares every TRtAxis among the parent's controls, not only the axis passed in, which
        /// is used just to reach the parent. The ends are rounded once per axis, guarded by
        /// FValuesRounded. Slaves take the range derived from their master, then each axis gets its
        /// length, its ticks are calculated, and the horizontal and vertical clipped flags in the
        /// frame are set if any axis of that orientation is clipped.
        /// </summary>
        private static void PrepareAxes(TRtAxis axis, ref ab frame)
        {
            // The flags are cleared first, because the loop below can only set them to true.
            frame.dVClipped = false;
            frame.dHClipped = false;
            int lastIndex = axis.Parent.ControlCount - 1;
            for (int index = 0; index <= lastIndex; index++)
            {
                TRtAxis other = axis.Parent.get_Controls(index) as TRtAxis;
                if (other == null)
                {
                    continue;
                }
                // A slave is derived only when its master has a valid range, meaning FStart is not
                // above FStop. Otherwise it is treated like an ordinary axis.
                if (other.FIsSlaveAxis && other.FMasterAxis != null && other.FMasterAxis.FStart <= other.FMasterAxis.FStop)
                {
                    other.FScaling = other.FMasterAxis.Scaling;
                    // The master is rounded here if it has not been yet, so the slave copies
                    // rounded ends no matter where the master sits in the control order. The flag
                    // stops it being rounded a second time when the loop reaches it.
                    if (!other.FMasterAxis.FValuesRounded)
                    {
                        other.FMasterAxis.RoundEnds(ref other.FMasterAxis.FStart, ref other.FMasterAxis.FStop);
                        other.FMasterAxis.FValuesRounded = true;
                    }
                    // For an identity mapping, the slave uses the master's exact range and tick
                    // parts, so the ticks of both axes line up.
                    if (other.FSlaveOffset == 0 && other.FSlaveSlope == 1)
                    {
                        other.FStart = other.FMasterAxis.FStart;
                        other.FStop = other.FMasterAxis.FStop;
                        // RoundEnds is called only for whatever else it sets on the axis. The
                        // rounded start and stop are thrown away at once and replaced with the
                        // master's values.
                        other.RoundEnds(ref other.FStart, ref other.FStop);
                        other.FStart = other.FMasterAxis.FStart;
                        other.FStop = other.FMasterAxis.FStop;
                        other.FLabelPart = other.FMasterAxis.FLabelPart;
                        other.FMajorTickPart = other.FMasterAxis.FMajorTickPart;
                        other.FTickPart = other.FMasterAxis.FTickPart;
                    }
                    else
                    {
                        // The mapping is linear, so offset 32 and slope 1.8 turn a master range of
                        // 0 to 100 into 32 to 212. The rounded ends are again discarded after
                        // RoundEnds.
                        other.FStart = other.FSlaveOffset + other.FMasterAxis.FStart * other.FSlaveSlope;
                        other.FStop = other.FSlaveOffset + other.FMasterAxis.FStop * other.FSlaveSlope;
                        other.RoundEnds(ref other.FStart, ref other.FStop);
                        other.FStart = other.FSlaveOffset + other.FMasterAxis.FStart * other.FSlaveSlope;
                        other.FStop = other.FSlaveOffset + other.FMasterAxis.FStop * other.FSlaveSlope;
                    }
                    other.FValuesRounded = true;
                }
                // Ordinary axes, and slaves without a valid master, are rounded once here.
                if (!other.FValuesRounded)
                {
                    other.RoundEnds(ref other.FStart, ref other.FStop);
                    other.FValuesRounded = true;
                }
                // The axis is placed at its own origin, and its length runs along the direction it
                // points: width if horizontal, height if vertical.
                other.FAxTop = 0;
                other.FAxLeft = 0;
                if (other.Horizontal)
                {
                    other.FAxLength = other.Width;
                }
                else
                {
                    other.FAxLength = other.Height;
                }
                // Ticks are calculated after the ends and length are final, because the tick
                // positions depend on both.
                other.CalculateTicks();
                if (other.Horizontal)
                {
                    if (other.IsClipped)
                    {
                        frame.dHClipped = true;
                    }
                }
                else if (other.IsClipped)
                {
                    frame.dVClipped = true;
                }
            }
        }
    }
}
