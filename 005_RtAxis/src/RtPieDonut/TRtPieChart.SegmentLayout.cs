/*
 * Lays out pie segments. The value total (optionally transformed, optionally without outliers)
 * sets the degrees per unit, which give each positive value an angular sweep. Sweeps are chained
 * into wrapped start angles. From those the code derives a drawing order, explosion offsets and
 * the extra margins those offsets need, and it pushes overlapping callout rectangles apart. The
 * methods share state only through the chart's fields and must run in order: CalcTotalSum,
 * CalcOriginalDataSweeps, CalcStarts, then the segment-order and explosion steps. The lists are
 * appended to here and never cleared, and each arithmetic result goes through EnsureFinite.
 */
namespace RtPieDonut {
    using RtGraph2D;
    using RtMath.Units;
    using RtSeries;
    using RtVectors;
    using RtDrawing.Units;
    using RtRichLabel;
    using System;
    using System.Drawing.Drawing2D;
    using System.Drawing;
    using Borland.Delphi;
    using System.Runtime.InteropServices;
    using DelphiSystem = Borland.Delphi.Units.System;
    using VclMath = Borland.Vcl.Units.Math;

    public partial class TRtPieChart : TRtCustomGraph {
        /// <summary>
        /// Returns the value unchanged when it is finite; NaN or infinity throws OverflowException,
        /// so a bad intermediate such as a division by a zero total stops layout instead of
        /// reaching drawing coordinates.
        /// </summary>
        private static double EnsureFinite(double value) {
            if (double.IsNaN(value) || double.IsInfinity(value)) {
                throw new OverflowException();
            }
            return value;
        }
        private static float EnsureFinite(float value) {
            if (float.IsNaN(value) || float.IsInfinity(value)) {
                throw new OverflowException();
            }
            return value;
        }
        /// <summary>
        /// Picks one of four ways to sum. With a transformation delegate, it adds TransformValue
        /// index by index, skipping outliers when they are hidden. Without one, it takes Values'
        /// precomputed Sum or SumIncludingOutliers. An empty series leaves FTotalSum at 0, which
        /// later makes anglePerUnit non-finite and throws.
        /// </summary>
        private static void CalcTotalSum([In] TRtPieChart Self) {
            int index;
            int lastIndex;
            if (Self.FOutliersVisible) {
                if (Self.mValueTransformation != null) {
                    Self.FTotalSum = 0d;
                    lastIndex = Self.FValues.Count - 1;
                    for (index = 0; index <= lastIndex; index++) {
                        Self.FTotalSum = EnsureFinite(Self.FTotalSum + Self.TransformValue(Self.Values[index], index));
                    }
                } else {
                    Self.FTotalSum = Self.Values.SumIncludingOutliers;
                }
            } else {
                if (Self.mValueTransformation != null) {
                    Self.FTotalSum = 0d;
                    lastIndex = Self.FValues.Count - 1;
                    for (index = 0; index <= lastIndex; index++) {
                        // Non-positive values are still added here, although
                        // CalcOriginalDataSweeps gives them no segment.
                        if (!Self.FValues.IsOutlier(index)) {
                            Self.FTotalSum = EnsureFinite(Self.FTotalSum + Self.TransformValue(Self.Values[index], index));
                        }
                    }
                } else {
                    Self.FTotalSum = Self.Values.Sum;
                }
            }
        }
        private static void CalcOriginalDataSweeps([In] TRtPieChart Self) {
            double sweep, anglePerUnit;
            // Example: FTotalAngle 360 and FTotalSum 40 give 9 degrees per unit, so a value of 10
            // sweeps 90 degrees.
            anglePerUnit = EnsureFinite(Self.FTotalAngle / Self.FTotalSum);
            int lastIndex = Self.FValues.Count - 1;
            for (int index = 0; index <= lastIndex; index++) {
                // Only visible, strictly positive raw values get a segment. FOriginalDataIndex
                // maps each segment position back to its data index, and every later per-segment
                // list is indexed by segment position.
                if (Self.FOutliersVisible || !Self.Values.IsOutlier(index)) {
                    if (Self.FValues[index] > 0f) {
                        sweep = EnsureFinite(Self.TransformValue(Self.Values[index], index) * anglePerUnit);
                        Self.FOriginalDataSweeps.Add(EnsureFinite((float)sweep));
                        Self.FOriginalDataIndex.Add(index);
                    }
                }
            }
        }
        /// <summary>
        /// Each start is the previous start plus the previous sweep, wrapped by FitTo360Degrees.
        /// Example: start angle 300 with sweeps 90 and 60 gives starts 300 and 30.
        /// </summary>
        private static void CalcStarts([In] TRtPieChart Self) {
            float start;
            start = EnsureFinite((float)RtMath.FitTo360Degrees(Self.FStartAngle));
            int lastIndex = Self.FOriginalDataSweeps.Count - 1;
            for (int index = 0; index <= lastIndex; index++) {
                Self.FStarts.Add(start);
                start = EnsureFinite((float)RtMath.FitTo360Degrees(EnsureFinite(start + Self.FOriginalDataSweeps[index])));
            }
        }
        private static void CalcSegmentIndex([In] TRtPieChart Self) {
            int index;
            double explodeFactor;
            // Chart types with an ordinal below 2 keep data order. The others sort segments by a
            // depth key computed below.
            if ((byte)(Self.FPieChartType) < 2) {
                int lastIndex = Self.FOriginalDataSweeps.Count - 1;
                for (index = 0; index <= lastIndex; index++) {
                    Self.FSegmentIndex.Add(index);
                }
            } else {
                int dataIndex;
                double startSin, endSin;
                TRtSingleVector depths = new TRtSingleVector();
                TRtIntegerVector order = new TRtIntegerVector();
                TRtTransformEventArgs args = new TRtTransformEventArgs();
                int lastStart = Self.FStarts.Count - 1;
                for (index = 0; index <= lastStart; index++) {
                    explodeFactor = 0d;
                    dataIndex = Self.FOriginalDataIndex[index];
                    // An explode list shorter than the data simply leaves the factor at 0 for
                    // later indices.
                    if (Self.FExplodePercent != null && Self.FExplodePercent.Count > dataIndex) {
                        explodeFactor = Self.FExplodePercent[dataIndex];
                    }
                    if (Self.mExplodePercentTransformation != null) {
                        args.Index = dataIndex;
                        args.Value = explodeFactor;
                        explodeFactor = Self.mExplodePercentTransformation(Self, args);
                    }
                    // The percent becomes a multiplier 1 + p/100, so 25 gives 1.25. Unlike
                    // CalcExplosionShifts, this value is neither clamped to 100 nor skipped when
                    // non-positive.
                    explodeFactor = EnsureFinite(explodeFactor * 0.01);
                    explodeFactor = EnsureFinite(1d + explodeFactor);
                    order.Add(index);
                    // The sine is sampled just inside each end, at 0.1% and 99.9% of the sweep.
                    // The depth key is the smaller sine scaled by the explode multiplier. Example:
                    // start 0, sweep 90 gives sin(0.09°)≈0.0016 and sin(89.91°)≈1, so the key is
                    // about 0.0016 times the multiplier.
                    startSin = DelphiSystem.Sin(VclMath.DegToRad(EnsureFinite(Self.FStarts[index] + Self.FOriginalDataSweeps[index] * 0.001)));
                    endSin = DelphiSystem.Sin(VclMath.DegToRad(EnsureFinite(Self.FStarts[index] + Self.FOriginalDataSweeps[index] * 0.999)));
                    depths.Add(EnsureFinite((float)EnsureFinite(VclMath.Min(startSin, endSin) * explodeFactor)));
                }
                // Sorts depths and permutes order in step with it over every segment. The permuted
                // positions become FSegmentIndex.
                RtPieDonut.Units.RtPieDonut.QuickSortSegment(0, Self.FOriginalDataSweeps.Count - 1, ref depths, ref order);
                int lastOrder = order.Count - 1;
                for (index = 0; index <= lastOrder; index++) {
                    Self.FSegmentIndex.Add(order[index]);
                }
                // The temporary vectors are released once their order has been copied out.
                depths.Free();
                order.Free();
            }
        }
        /// <summary>
        /// Flattens an angle vertically and returns a unit direction. It takes atan2(sin a, cos a ×
        /// dElevationYFactor), then the cosine and sine of that. A factor of 1 returns cos a and
        /// sin a unchanged. With factor 0.5 at 45°, the projected angle is about 63.4°, giving cos
        /// ≈ 0.447 and sin ≈ 0.894.
        /// </summary>
        private static void GetProjectedDirection([In] ref PieBoundsFrame layout, ref float aCos, ref float aSin, [In] float Angle) {
            float projected, radians;
            radians = EnsureFinite((float)VclMath.DegToRad(Angle));
            projected = EnsureFinite((float)VclMath.ArcTan2(DelphiSystem.Sin(radians), EnsureFinite(DelphiSystem.Cos(radians) * layout.dElevationYFactor)));
            aCos = EnsureFinite((float)DelphiSystem.Cos(projected));
            aSin = EnsureFinite((float)DelphiSystem.Sin(projected));
        }
        /// <summary>
        /// Gives each segment a shift along its projected mid-angle direction, scaled by its
        /// explode percent clamped to 100 and divided by 100. It also records how far any exploded
        /// segment reaches past the unit rim on each side, widens the layout margins by half of
        /// each extreme, and sets FAnyExploded.
        /// </summary>
        private static void CalcExplosionShifts([In] ref PieBoundsFrame layout, [In] TRtPieChart Self) {
            int index;
            double explodeFactor;
            float angle, extent;
            int dataIndex;
            float sweep, minX, maxX, minY, maxY;
            float midCos = 0f, midSin = 0f, startCos = 0f, startSin = 0f, endCos = 0f, endSin = 0f;
            PointF shift = default(PointF);
            if (Self.FExplodePercent != null || Self.mExplodePercentTransformation != null) {
                minX = 0f;
                maxX = 0f;
                minY = 0f;
                maxY = 0f;
                TRtTransformEventArgs args = new TRtTransformEventArgs();
                int lastIndex = Self.FStarts.Count - 1;
                for (index = 0; index <= lastIndex; index++) {
                    explodeFactor = 0d;
                    dataIndex = Self.FOriginalDataIndex[index];
                    sweep = Self.FOriginalDataSweeps[index];
                    if (Self.FExplodePercent != null && Self.FExplodePercent.Count > dataIndex) {
                        explodeFactor = Self.FExplodePercent[dataIndex];
                    }
                    if (Self.mExplodePercentTransformation != null) {
                        args.Index = dataIndex;
                        args.Value = explodeFactor;
                        explodeFactor = Self.mExplodePercentTransformation(Self, args);
                    }
                    // A non-positive factor yields a zero shift, so FExplosionShifts always holds
                    // one entry per segment.
                    if (explodeFactor > 0f) {
                        Self.FAnyExploded = true;
                        if (explodeFactor > 100f) {
                            explodeFactor = 100d;
                        }
                        explodeFactor = EnsureFinite(explodeFactor * 0.01);
                        angle = EnsureFinite((float)EnsureFinite(Self.FStarts[index] + sweep / 2d));
                        GetProjectedDirection(ref layout, ref midCos, ref midSin, angle);
                        shift.X = EnsureFinite((float)EnsureFinite(midCos * explodeFactor));
                        shift.Y = EnsureFinite((float)EnsureFinite(midSin * explodeFactor));
                        angle = Self.FStarts[index];
                        GetProjectedDirection(ref layout, ref startCos, ref startSin, angle);
                        // This end angle is unwrapped (start + sweep) and may exceed 360. The
                        // boundary tests below rely on that.
                        angle = EnsureFinite(Self.FStarts[index] + sweep);
                        GetProjectedDirection(ref layout, ref endCos, ref endSin, angle);
                        if (midCos > 0f) {
                            // If the segment crosses 0/360°, its rightmost point is the rim
                            // itself, so the reach is the shift alone. Otherwise the reach is the
                            // shift minus the gap between the rim and the larger endpoint cosine.
                            // Example: shift.X 0.2 with endpoint cosines 0.9 and 0.5 gives 0.2 −
                            // 0.1 = 0.1.
                            if (Self.FStarts[index] <= 360f && angle >= 360f) {
                                extent = shift.X;
                            } else {
                                extent = VclMath.Max(endCos, startCos);
                                extent = EnsureFinite((float)EnsureFinite(shift.X - (1d - extent)));
                            }
                            if (extent > maxX) {
                                maxX = extent;
                            }
                        }
                        if (midCos < 0f) {
                            // Here the unwrapped end is compared against 180 degrees, in the same
                            // way as the 0-degree case.
                            if (Self.FStarts[index] <= 180f && angle >= 180f) {
                                extent = shift.X;
                            } else {
                                extent = VclMath.Min(endCos, startCos);
                                extent = EnsureFinite((float)EnsureFinite(shift.X + 1d + extent));
                            }
                            if (extent < minX) {
                                minX = extent;
                            }
                        }
                        if (midSin > 0f) {
                            // The test angle >= 450 catches segments that start after 90° and
                            // cross 90° again after wrapping past 360.
                            if ((Self.FStarts[index] <= 90f && angle >= 90f) || angle >= 450f) {
                                extent = shift.Y;
                            } else {
                                extent = VclMath.Max(endSin, startSin);
                                extent = EnsureFinite((float)EnsureFinite(shift.Y - (1d - extent)));
                            }
                            if (extent > maxY) {
                                maxY = extent;
                            }
                        }
                        // This mirrors the top case for the bottom, where the rim point is at
                        // 270°.
                        if (midSin < 0f) {
                            if (Self.FStarts[index] <= 270f && angle >= 270f) {
                                extent = shift.Y;
                            } else {
                                extent = VclMath.Min(endSin, startSin);
                                extent = EnsureFinite((float)EnsureFinite(shift.Y + 1d + extent));
                            }
                            if (extent < minY) {
                                minY = extent;
                            }
                        }
                    } else {
                        shift.X = 0f;
                        shift.Y = 0f;
                    }
                    Self.FExplosionShifts.Add(shift);
                }
                // minX and minY are never positive, so subtracting half of them grows the top and
                // left margins, just as adding half of maxX and maxY grows the bottom and right
                // ones.
                layout.dTopAdd = EnsureFinite((float)EnsureFinite(layout.dTopAdd - minY * 0.5));
                layout.dBottomAdd = EnsureFinite((float)EnsureFinite(layout.dBottomAdd + maxY * 0.5));
                layout.dLeftAdd = EnsureFinite((float)EnsureFinite(layout.dLeftAdd - minX * 0.5));
                layout.dRightAdd = EnsureFinite((float)EnsureFinite(layout.dRightAdd + maxX * 0.5));
            } else {
                // With no explode data at all, every segment gets a zero shift and the margins are
                // left unchanged.
                shift.X = 0f;
                shift.Y = 0f;
                int count = Self.FStarts.Count;
                for (index = 0; index < count; index++) {
                    Self.FExplosionShifts.Add(shift);
                }
            }
        }
        /// <summary>
        /// For each rectangle, any other rectangle with positive Y at or below it that overlaps it
        /// is moved to start at current.Y + Height. The matching label Y is updated and the callout
        /// is flagged as overlaid. Moves are written into the array in place, so later passes see
        /// them and the pushes can cascade. The array must hold at least FStarts.Count entries.
        /// </summary>
        private static void SpreadPositiveCallouts([In] TRtPieChart Self, ref RectangleF[] dCalloutRects) {
            int index, other;
            float newY;
            RectangleF current;
            int lastIndex = Self.FStarts.Count - 1;
            for (index = 0; index <= lastIndex; index++) {
                current = dCalloutRects[index];
                for (other = 0; other <= lastIndex; other++) {
                    if (index != other && dCalloutRects[other].Y > 0f && dCalloutRects[other].Y >= current.Y && RtDrawing.RectanglesOverlaping(current, dCalloutRects[other])) {
                        newY = EnsureFinite(current.Y + current.Height);
                        dCalloutRects[other].Y = newY;
                        Self.FLabels.Values[other].Y = newY;
                        Self.FCalloutOverlayed[other] = true;
                    }
                }
            }
        }
        /// <summary>
        /// Mirrors SpreadPositiveCallouts for negative Y. It walks from the last rectangle to the
        /// first and moves each overlapping rectangle up to current.Y − Height.
        /// </summary>
        private static void SpreadNegativeCallouts([In] TRtPieChart Self, ref RectangleF[] dCalloutRects) {
            int index, other;
            float newY;
            RectangleF current;
            for (index = Self.FStarts.Count - 1; index >= 0; index--) {
                current = dCalloutRects[index];
                for (other = Self.FStarts.Count - 1; other >= 0; other--) {
                    if (index != other && dCalloutRects[other].Y < 0f && dCalloutRects[other].Y <= current.Y && RtDrawing.RectanglesOverlaping(current, dCalloutRects[other])) {
                        newY = EnsureFinite(current.Y - current.Height);
                        dCalloutRects[other].Y = newY;
                        Self.FLabels.Values[other].Y = newY;
                        Self.FCalloutOverlayed[other] = true;
                    }
                }
            }
        }
    }
}
