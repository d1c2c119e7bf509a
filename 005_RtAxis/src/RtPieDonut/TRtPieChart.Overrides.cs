/*
 * Lays out and outlines a pie or donut chart and keeps its links to other components in step.
 * Calculate refreshes the data, builds the margins, angles, explosion shifts, callouts and labels
 * in units of the pie's half-size, then fits FPieRect to the client area and scales those points
 * to pixels. Get3DDonutPath reads F3DPieHeight, which Calculate sets, to outline one 3D donut
 * segment. Paint and PaintToImage both draw through PaintGr. SetUndoStack, Notification and
 * SetName keep the undo stack, palette, values vector, legends and data source linked or cleared
 * as components are assigned, named or removed.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using RtGraph2D;
using RtLegend;
using RtRichLabel;
using RtUndoStack;
namespace RtPieDonut
{
public partial class TRtPieChart : TRtCustomGraph {
  /// <summary>
  /// Bit masks tested against the component state in Notification and SetName.
  /// </summary>
  private const int ComponentStateLoading = 1;
  private const int ComponentStateDestroying = 8;
  private const int ComponentStateDesigning = 16;

    /// <summary>
    /// Builds one closed figure: a radial edge at the start angle, the outer arcs, a radial edge at
    /// the end angle, then the inner arcs in reverse. GDI+ angles run clockwise from the X axis
    /// with Y pointing down, so 0..180 is the lower (front) half. Front arcs are drawn on the
    /// ellipse moved down by F3DPieHeight, and the 180..360 outer arc on the unmoved one. Each arc
    /// section clips its own copy of the angles.
    /// </summary>
    internal void Get3DDonutPath(GraphicsPath Path, Single Start, Single Sweep, RectangleF OuterRect, RectangleF InnerRect) {
      {
        Single AnOStart;
        Single AnOEnd;
        Single nX = 0;
        AnOStart = (Single) RtMath.Units.RtMath.FitTo360Degrees(Start);
        AnOEnd = (Single) (AnOStart + Sweep);
        PointF AZeroPoint = default(PointF);
        // Both the outer and the inner offsets below are added to this centre of OuterRect.
        AZeroPoint.X = (Single) ((Double) OuterRect.X + (Double) OuterRect.Width / 2.0d);
        AZeroPoint.Y = (Single) ((Double) OuterRect.Y + (Double) OuterRect.Height / 2.0d);
        PointF ALineStart = default(PointF);
        PointF ALineEnd = default(PointF);
        Single AX = 0;
        Single AY = 0;
        // DeltasFromAngle returns, through ref, the X and Y offsets from the centre that are added
        // to AZeroPoint.
        RtPieDonut.Units.RtPieDonut.DeltasFromAngle(OuterRect, ref AX, ref AY, AnOStart);
        Single AnInnerY = 0;
        RtPieDonut.Units.RtPieDonut.DeltasFromAngle(InnerRect, ref nX, ref AnInnerY, AnOStart);
        // A start past 270 puts the start edge on the unmoved ellipse; otherwise it sits on the
        // lowered one. Example: Start 300 gives no F3DPieHeight offset, Start 90 gives the offset.
        if (AnOStart > 270.0f) {
          ALineStart.Y = (Single) ((Double) AZeroPoint.Y + (Double) AnInnerY);
          ALineEnd.Y = (Single) ((Double) AZeroPoint.Y + (Double) AY);
        } else {
          ALineStart.Y = (Single) ((Double) AZeroPoint.Y + (Double) AnInnerY + (Double) F3DPieHeight);
          ALineEnd.Y = (Single) ((Double) AZeroPoint.Y + (Double) AY + (Double) F3DPieHeight);
        }
        ALineStart.X = (Single) ((Double) AZeroPoint.X + (Double) nX);
        ALineEnd.X = (Single) ((Double) AZeroPoint.X + (Double) AX);
        Path.AddLine(ALineStart, ALineEnd);
        // First outer section: end clipped to 180, start clipped to 270. It only gets a positive
        // sweep when the start is below 180. Example: Start 90, Sweep 180 draws 90..180.
        if (AnOEnd > 180.0f) {
          AnOEnd = 180.0f;
        }
        if (AnOStart > 270.0f) {
          AnOStart = 270.0f;
        }
        Single ARealSweep;
        ARealSweep = (Single) ((Double) AnOEnd - (Double) AnOStart);
        if ((Double) ARealSweep > 0.0d) {
          Path.AddArc(OuterRect.X, (Single) ((Double) OuterRect.Y + (Double) F3DPieHeight), OuterRect.Width, OuterRect.Height, AnOStart, ARealSweep);
        }
        // The angles are recomputed here because the previous section overwrote them while
        // clipping.
        AnOStart = (Single) RtMath.Units.RtMath.FitTo360Degrees(Start);
        AnOEnd = (Single) (AnOStart + Sweep);
        // Second outer section: the 180..360 part, drawn on the unmoved ellipse. For Start 90,
        // Sweep 180 it draws 180..270.
        if (AnOStart < 180.0f) {
          AnOStart = 180.0f;
        }
        if (AnOEnd > 360.0f) {
          AnOEnd = 360.0f;
        }
        ARealSweep = (Single) ((Double) AnOEnd - (Double) AnOStart);
        if ((Double) ARealSweep > 0.0d) {
          Path.AddArc(OuterRect, AnOStart, ARealSweep);
        }
        AnOStart = (Single) RtMath.Units.RtMath.FitTo360Degrees(Start);
        AnOEnd = (Single) (AnOStart + Sweep);
        // Only a segment that runs past 360 gets this part, drawn from 360 on the lowered ellipse
        // again. GDI+ takes angles above 360 as a further turn.
        if (AnOEnd > 360.0f) {
          if (AnOStart < 360.0f) {
            AnOStart = 360.0f;
          }
          ARealSweep = (Single) ((Double) AnOEnd - (Double) AnOStart);
          if (ARealSweep > 0.0f) {
            Path.AddArc(OuterRect.X, (Single) ((Double) OuterRect.Y + (Double) F3DPieHeight), OuterRect.Width, OuterRect.Height, AnOStart, ARealSweep);
          }
        }
        // AnOEnd here is the unclipped Start + Sweep, so the end edge can lie past 360.
        RtPieDonut.Units.RtPieDonut.DeltasFromAngle(OuterRect, ref AX, ref AY, AnOEnd);
        RtPieDonut.Units.RtPieDonut.DeltasFromAngle(InnerRect, ref nX, ref AnInnerY, AnOEnd);
        // The end edge uses the unmoved ellipse only for ends strictly between 180 and 270.
        // Example: end 200 uses it, while end 270 or 300 uses the lowered one.
        if (AnOEnd > 180.0f && AnOEnd < 270.0f) {
          ALineStart.Y = (Single) ((Double) AZeroPoint.Y + (Double) AnInnerY);
          ALineEnd.Y = (Single) ((Double) AZeroPoint.Y + (Double) AY);
        } else {
          ALineStart.Y = (Single) ((Double) AZeroPoint.Y + (Double) AnInnerY + (Double) F3DPieHeight);
          ALineEnd.Y = (Single) ((Double) AZeroPoint.Y + (Double) AY + (Double) F3DPieHeight);
        }
        ALineStart.X = (Single) ((Double) AZeroPoint.X + (Double) nX);
        ALineEnd.X = (Single) ((Double) AZeroPoint.X + (Double) AX);
        // Drawn from the outer point to the inner one, so the outline continues into the inner
        // arcs.
        Path.AddLine(ALineEnd, ALineStart);
        AnOStart = (Single) RtMath.Units.RtMath.FitTo360Degrees(Start);
        AnOEnd = (Single) (AnOStart + Sweep);
        // The inner arcs come in the reverse order of the outer ones. Each starts at its section's
        // far end with a negative sweep, so the path runs back toward the start edge.
        if (AnOEnd > 360.0f) {
          if (AnOStart < 360.0f) {
            AnOStart = 360.0f;
          }
          ARealSweep = (Single) ((Double) AnOEnd - (Double) AnOStart);
          if ((Double) ARealSweep > 0.0d) {
            Path.AddArc(InnerRect.X, (Single) ((Double) InnerRect.Y + (Double) F3DPieHeight), InnerRect.Width, InnerRect.Height, (Single) (AnOStart + ARealSweep), (Single) (-(Double) ARealSweep));
          }
        }
        AnOStart = (Single) RtMath.Units.RtMath.FitTo360Degrees(Start);
        AnOEnd = (Single) (AnOStart + Sweep);
        if (AnOStart < 180.0f) {
          AnOStart = 180.0f;
        }
        if (AnOEnd > 360.0f) {
          AnOEnd = 360.0f;
        }
        ARealSweep = (Single) ((Double) AnOEnd - (Double) AnOStart);
        if ((Double) ARealSweep > 0.0d) {
          Path.AddArc(InnerRect.X, (Single) ((Double) InnerRect.Y + (Double) F3DPieHeight), InnerRect.Width, InnerRect.Height, (Single) (AnOStart + ARealSweep), (Single) (-(Double) ARealSweep));
        }
        AnOStart = (Single) RtMath.Units.RtMath.FitTo360Degrees(Start);
        AnOEnd = (Single) (AnOStart + Sweep);
        if (AnOEnd > 180.0f) {
          AnOEnd = 180.0f;
        }
        if (AnOStart > 270.0f) {
          AnOStart = 270.0f;
        }
        ARealSweep = (Single) ((Double) AnOEnd - (Double) AnOStart);
        if ((Double) ARealSweep > 0.0d) {
          Path.AddArc(InnerRect.X, (Single) ((Double) InnerRect.Y + (Double) F3DPieHeight), InnerRect.Width, InnerRect.Height, (Single) (AnOStart + ARealSweep), (Single) (-(Double) ARealSweep));
        }
        // Closes the figure by joining the last inner arc point to the inner end of the start
        // edge.
        Path.CloseFigure();
      }
    }

    /// <summary>
    /// After the base call, FreeNotification asks the new stack to call Notification when it goes
    /// away. FUndoStack is then handed on to the related legends, the palette and the four owned
    /// settings objects.
    /// </summary>
    protected internal override void SetUndoStack([In]TRtUndoStack Value) {
      {
        base.SetUndoStack(Value);
        if (Value != null) {
          Value.FreeNotification(this);
        }
        int I;
        I = 0;
        while (I <= FRelatedLegends.Count - 1) {
          RtPieLegend.TRtPieLegend ALegend = FRelatedLegends.get_Items(I) as RtPieLegend.TRtPieLegend;
          ALegend.UndoStack = FUndoStack;
          ++I;
        };
        // The palette may be unassigned, so it is null-checked; the other four objects are used
        // directly.
        if (FSegmentSettingsPalette != null) {
          FSegmentSettingsPalette.UndoStack = FUndoStack;
        }
        BackgroundGradient.UndoStack = FUndoStack;
        SegmentBorder.UndoStack = FUndoStack;
        CalloutArrow.UndoStack = FUndoStack;
        CalloutGradient.UndoStack = FUndoStack;
      }
    }


    /// <summary>
    /// Cleanup is skipped while this chart is being destroyed. On removal it drops every reference
    /// it holds to the departing component. The palette and UndoStack are cleared through their
    /// properties, so their setters run; for example, a null UndoStack is passed on to the legends
    /// and settings objects.
    /// </summary>
    protected internal override void Notification([In]System.ComponentModel.Component AComponent, [In]Borland.Vcl.TOperation Operation) {
      {
        base.Notification(AComponent, Operation);
        if (((int) Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDestroying) == 0) {
          if (Operation == Borland.Vcl.TOperation.opRemove) {
            FObjectsToUpdate.Remove(AComponent);
            if (Object.Equals(AComponent, FValues)) {
              FValues = null;
            }
            if (Object.Equals(AComponent, FSegmentSettingsPalette)) {
              SegmentSettingsPalette = null;
            }
            // Only a legend removal calls Modified, because it changes the layout that
            // PlaceLegends builds.
            if (FRelatedLegends.IndexOf(AComponent) >= 0) {
              FRelatedLegends.Remove(AComponent);
              Modified();
            }
            if (Object.Equals(AComponent, UndoStack)) {
              UndoStack = null;
            }
            // Losing the data source turns off database mode so Calculate no longer calls
            // UpdateDB.
            if (FDataLink != null) {
              if (Object.Equals(AComponent, DataSource)) {
                FDBData = false;
                FDataLink.DataSource = null;
              }
            }
          }
        }
      }
    }


    /// <summary>
    /// Renders the chart and then each visible child legend or rich label onto Image. Child
    /// controls of other types are skipped. The chart's transform is cloned once and restored
    /// before each child, so every child's translation starts from the chart's own coordinates and
    /// does not add up.
    /// </summary>
    protected internal void PaintToImage(Image Image) {
      Graphics AGraphics;
      AGraphics = Graphics.FromImage(Image);
      PaintGr(AGraphics);
      Matrix ATransformMatrix;
      ATransformMatrix = AGraphics.Transform.Clone();
      int I;
      I = 0;
      while (I <= ControlCount - 1) {
        AGraphics.Transform = ATransformMatrix;
        // Moves the origin to the child's Left and Top so its PaintGr can draw in its own
        // coordinates.
        AGraphics.TranslateTransform(get_Controls(I).Left, get_Controls(I).Top);
        if (get_Controls(I) is TRtCustomLegend ALegend) {
          if (ALegend.Visible) {
            ALegend.PaintGr(AGraphics);
          }
        } else if (get_Controls(I) is TRtRichLabel ALabel) {
          if (ALabel.Visible) {
            ALabel.PaintGr(AGraphics);
          }
        }
        ++I;
      };
      // The transform is restored before the matrix and Graphics are freed.
      AGraphics.Transform = ATransformMatrix;
      Borland.Delphi.TObjectHelper.Free(ATransformMatrix);
      Borland.Delphi.TObjectHelper.Free(AGraphics);
    }


    /// <summary>
    /// Creates a new Graphics for the control on every call and frees it after PaintGr.
    /// </summary>
    protected internal override void Paint() {
      {
        Graphics AGraphics = CreateGraphics();
        PaintGr(AGraphics);
        Borland.Delphi.TObjectHelper.Free(AGraphics);
      }
    }

    /// <summary>
    /// Calculate fits the pie to ClientWidth and ClientHeight, so a size change marks the chart
    /// modified and repaints it.
    /// </summary>
    protected internal override void BoundsChanged() {
      Modified();
      this.Invalidate();
    }


    /// <summary>
    /// AHadName is true when the name was empty before this call. The setup runs only on that first
    /// naming at design time, outside loading, and only while no palette is linked.
    /// </summary>
    protected internal override void SetName([In][Borland.Vcl.TComponentName]String Value) {
      Boolean AHadName;
      AHadName = String.IsNullOrEmpty(Name);
      base.SetName(Value);
      if (((int) Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0 && !(((int) Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateLoading) != 0) && AHadName && FSegmentSettingsPalette == null) {
        {
          // Reuses the first TRtFillPalette found among the owner's components.
          for (int I = 0, stop = Borland.Vcl.TComponentHelper.get_ComponentCount(Borland.Vcl.TComponentHelper.get_Owner(this)) - 1; I <= stop; I++) {
            if (Borland.Vcl.TComponentHelper.get_Components(Borland.Vcl.TComponentHelper.get_Owner(this), I) is TRtFillPalette) {
              SegmentSettingsPalette = (TRtFillPalette) Borland.Vcl.TComponentHelper.get_Components(Borland.Vcl.TComponentHelper.get_Owner(this), I);
              break;
            }
          }
        }
        if (FSegmentSettingsPalette == null) {
          // No palette was found, so a new one is created on the owner. It is set through the
          // field, so the chart adds itself to FRelatedControls here and fills the defaults.
          FSegmentSettingsPalette = new TRtFillPalette(Borland.Vcl.TComponentHelper.get_Owner(this));
          FSegmentSettingsPalette.Name = RtIO.Units.RtIO.UniqueName(Borland.Vcl.TComponentHelper.get_Owner(this), "RtFillPalette");
          FSegmentSettingsPalette.FRelatedControls.Add(this);
          FSegmentSettingsPalette.FillDefaults();
          int ADesignInfo;
          // Packs the designer position: (Left + 24) in the high 16 bits, (Top + 24) in the low
          // 16. Example: Left 100, Top 50 gives (124 << 16) | 74.
          ADesignInfo = Left + 24 << 16 & unchecked((Int32) 0xFFFF0000);
          ADesignInfo = ADesignInfo | Top + 24 & unchecked((Int32) 0x0000FFFF);
          Borland.Vcl.TComponentHelper.set_DesignInfo(FSegmentSettingsPalette, ADesignInfo);
        }
        RtVectors.TRtDoubleVector AStandardVector;
        AStandardVector = null;
        {
          // Reuses the first TRtDoubleVector on the owner as Values, or creates one placed 48
          // pixels from the chart's corner.
          for (int I = 0, stop = Borland.Vcl.TComponentHelper.get_ComponentCount(Borland.Vcl.TComponentHelper.get_Owner(this)) - 1; I <= stop; I++) {
            if (Borland.Vcl.TComponentHelper.get_Components(Borland.Vcl.TComponentHelper.get_Owner(this), I) is RtVectors.TRtDoubleVector vector) {
              AStandardVector = vector;
              break;
            }
          }
        }
        if (AStandardVector == null) {
          AStandardVector = new RtVectors.TRtDoubleVector(Borland.Vcl.TComponentHelper.get_Owner(this));
          AStandardVector.Name = RtIO.Units.RtIO.UniqueName(Borland.Vcl.TComponentHelper.get_Owner(this), "RtDoubleVector");
          int ADesignInfo;
          ADesignInfo = Left + 48 << 16 & unchecked((Int32) 0xFFFF0000);
          ADesignInfo = ADesignInfo | Top + 48 & unchecked((Int32) 0x0000FFFF);
          Borland.Vcl.TComponentHelper.set_DesignInfo(AStandardVector, ADesignInfo);
        }
        Values = AStandardVector;
      }
    }


    /// <summary>
    /// FCanSet stays false until the layout is complete. The dTop/dLeft/dRight/dBottom margins are
    /// pixels. The *Add margins are fractions of the pie's width or height, added to the space the
    /// pie needs.
    /// </summary>
    public override void Calculate() {
      PieBoundsFrame AMargins = default;
      RtVectors.TRtDoubleVector ADataSource;
      float ARealWidth;
      float ARealHeight;
      float AHeightFactor;
      float AWidthFactor;
      FCanSet = false;
      if (FValues != null) {
        // Vectors bound to a database are refreshed before their values are read.
        if (FValues is RtVectors.TRtDoubleVector vector) {
          ADataSource = vector;
          if (ADataSource.DBData) {
            ADataSource.UpdateDB();
          }
        }
      }
      if (FExplodePercent != null) {
        if (FExplodePercent is RtVectors.TRtDoubleVector vector2) {
          ADataSource = vector2;
          if (ADataSource.DBData) {
            ADataSource.UpdateDB();
          }
        }
      }
      if (FDBData && FDBModified) {
        UpdateDB();
      }
      // Every per-segment list is emptied so values from an earlier layout never survive.
      FAnyExploded = false;
      FCalloutStarts.Clear();
      FCalloutBents.Clear();
      FCalloutOverlayed.Clear();
      FExplosionShifts.Clear();
      FStarts.Clear();
      FOriginalDataSweeps.Clear();
      FSegmentIndex.Clear();
      FOriginalDataIndex.Clear();
      FLabels.Clear();
      AMargins.dTop = 0.0f;
      AMargins.dTopAdd = 0.0f;
      AMargins.dLeftAdd = 0.0f;
      AMargins.dRightAdd = 0.0f;
      AMargins.dBottomAdd = 0.0f;
      if (CaptionVisible) {
        if (!String.IsNullOrEmpty(Caption)) {
          // The caption is measured so its height, plus the distances before and after it, can be
          // reserved at the top.
          using (Graphics AGraphics = CreateGraphics()) FTitleRec.ParseForSize(AGraphics, this);
          AMargins.dTop = AMargins.dTop + CaptionDistanceBefore;
          AMargins.dTop = AMargins.dTop + FTitleRec.Height;
          AMargins.dTop = AMargins.dTop + CaptionDistanceAfter;
          FTitleRec.Y = CaptionDistanceBefore;
        }
      }
      AMargins.dLeft = FDistanceAtLeft;
      AMargins.dRight = FDistanceAtRight;
      AMargins.dBottom = FDistanceAtBottom;
      if (FLabelPosition == TRtPieLabelPosition.Callouts) {
        // Callout shadows get a fixed 4 pixels at the bottom and 5 on the right.
        if (FCalloutShadow) {
          AMargins.dBottom = (float) (((double) AMargins.dBottom) + 4.0d);
          AMargins.dRight = (float) (((double) AMargins.dRight) + 5.0d);
        }
      }
      AMargins.dTop = AMargins.dTop + FDistanceAtTop;
      AMargins.dElevationYFactor = 1.0d;
      // The elevation makes the ellipse flatter. Example: ThreeDElevation 50 gives a factor of
      // 0.5, and F3DPieHeightPercent 10 adds 0.1 / 0.5 = 0.2 of the pie height below, because the
      // side height is a share of the width.
      if (FPieChartType == TRtPieChartType.ThreeDDonut || FPieChartType == TRtPieChartType.ThreeDPie) {
        AMargins.dElevationYFactor = ThreeDElevation * 0.01d;
        AMargins.dBottomAdd = (float) ((((double) AMargins.dBottomAdd) + F3DPieHeightPercent * 0.01d / AMargins.dElevationYFactor));
      }
      if (FDropShadow) {
        // The drop shadow reserves 4% of the width on the right and the same absolute amount
        // below, rescaled by the elevation.
        AMargins.dRightAdd = (float) ((((double) AMargins.dRightAdd) + 0.04d));
        AMargins.dBottomAdd = (float) ((((double) AMargins.dBottomAdd) + 0.04d / AMargins.dElevationYFactor));
      }
      if (FValues != null) {
        if (FValues.Count > 0) {
          CalcTotalSum(this);
          CalcOriginalDataSweeps(this);
          if (FOriginalDataSweeps.Count > 0) {
            // Sorting must come before CalcStarts, because the starts follow the order of the
            // sweeps.
            if (FOrderAscending) {
              RtPieDonut.Units.RtPieDonut.QuickSortSegment(0, FOriginalDataSweeps.Count - 1, ref FOriginalDataSweeps, ref FOriginalDataIndex);
            }
            CalcStarts(this);
            CalcSegmentIndex(this);
            CalcExplosionShifts(ref AMargins, this);
            PrepareLabels(ref AMargins, this);
          }
        }
      }
      // Legends are placed even without values, and they can enlarge the margins.
      PlaceLegends(ref AMargins, this);
      if (CaptionVisible) {
        if (!String.IsNullOrEmpty(Caption)) {
          switch (CaptionAlignment) {
            case Borland.Vcl.TAlignment.taLeftJustify:
            {
              FTitleRec.X = AMargins.dLeft;
            }
            break;
            case Borland.Vcl.TAlignment.taRightJustify:
            {
              // A right-aligned title uses the right margin's edge as its X.
              FTitleRec.X = (float) (((double) ClientWidth) - AMargins.dRight);
            }
            break;
            case Borland.Vcl.TAlignment.taCenter:
            {
              FTitleRec.X = (float) (((((((double) ClientWidth) - ((double) AMargins.dLeft)) - AMargins.dRight) / 2.0d)) + AMargins.dLeft);
            }
            break;
          }
        }
      }
      // Fits the pie inside the free area. Example: a 401x301 client, no margins and elevation 0.5
      // give 400x300 free, so the width is 400 and the height 200. With dBottomAdd 0.2 and a
      // 201-pixel-high client, 200 > 200 / 1.2, so the height becomes 166.7 and the width 333.3.
      AHeightFactor = (float) (1.0d + AMargins.dTopAdd + AMargins.dBottomAdd);
      AWidthFactor = (float) (1.0d + AMargins.dLeftAdd + AMargins.dRightAdd);
      ARealHeight = (float) ((((double) ClientHeight) - ((double) AMargins.dTop) - AMargins.dBottom - 1.0d));
      ARealWidth = (float) ((((double) ClientWidth) - ((double) AMargins.dLeft) - AMargins.dRight - 1.0d));
      FPieRect.Width = ARealWidth / AWidthFactor;
      FPieRect.Height = (float) ((FPieRect.Width * AMargins.dElevationYFactor));
      if (FPieRect.Height > ARealHeight / AHeightFactor) {
        FPieRect.Height = ARealHeight / AHeightFactor;
        FPieRect.Width = (float) ((FPieRect.Height / AMargins.dElevationYFactor));
      }
      // Centres the pie plus its added fractions in the free area, then steps past the left and
      // top additions. In the first example, X = 0 and Y = (300 - 200) * 0.5 = 50.
      FPieRect.X = (Single) ((ARealWidth - (1.0d + AMargins.dRightAdd + AMargins.dLeftAdd) * FPieRect.Width) * 0.5d + AMargins.dLeft + AMargins.dLeftAdd * FPieRect.Width);
      FPieRect.Y = (Single) ((ARealHeight - (1.0d + AMargins.dTopAdd + AMargins.dBottomAdd) * FPieRect.Height) * 0.5d + AMargins.dTop + AMargins.dTopAdd * FPieRect.Height);
      if (FPieChartType == TRtPieChartType.ThreeDDonut || FPieChartType == TRtPieChartType.ThreeDPie) {
        // The side height in pixels is a percentage of the pie width, for example 10% of 400 = 40.
        // Flat types use 0, so Get3DDonutPath then adds no vertical offset.
        F3DPieHeight = (float) (((double) F3DPieHeightPercent) * FPieRect.Width * 0.01d);
      } else {
        F3DPieHeight = 0;
      }
      // The exploded rectangle covers the whole free area, not only the pie.
      FPieExplodedRect.X = AMargins.dLeft;
      FPieExplodedRect.Y = AMargins.dTop;
      FPieExplodedRect.Width = ARealWidth;
      FPieExplodedRect.Height = ARealHeight;
      if (FAnyExploded) {
        for (int I = 0, stop = FExplosionShifts.Count - 1; I <= stop; I++) {
          // Shifts are offsets, so they are only scaled by the half-width and half-height, without
          // adding the pie origin.
          FExplosionShifts.Values[I].X = (float) (((double) FExplosionShifts.Values[I].X) * FPieRect.Width * 0.5d);
          FExplosionShifts.Values[I].Y = (float) (((double) FExplosionShifts.Values[I].Y) * FPieRect.Height * 0.5d);
        }
      }
      if (FLabelPosition != TRtPieLabelPosition.Invisible) {
        for (int I = 0, stop = FCalloutStarts.Count - 1; I <= stop; I++) {
          // Maps points from half-size units to pixels: -1 gives the left or top edge of FPieRect,
          // 0 its centre and 1 the far edge. Example: X 0.5 with Width 400 and X 0 gives 300.
          FCalloutStarts.Values[I].X = (float) (((double) FCalloutStarts.Values[I].X) * FPieRect.Width * 0.5d + FPieRect.Width * 0.5d + FPieRect.X);
          FCalloutStarts.Values[I].Y = (float) (((double) FCalloutStarts.Values[I].Y) * FPieRect.Height * 0.5d + FPieRect.Height * 0.5d + FPieRect.Y);
          FCalloutBents.Values[I].X = (float) (((double) FCalloutBents.Values[I].X) * FPieRect.Width * 0.5d + FPieRect.Width * 0.5d + FPieRect.X);
          FCalloutBents.Values[I].Y = (float) (((double) FCalloutBents.Values[I].Y) * FPieRect.Height * 0.5d + FPieRect.Height * 0.5d + FPieRect.Y);
        }
        // The label font scales with the pie. Example: a 400-pixel width with FLabelSize 5 gives
        // 20.
        FFont.Size = (float) (((double) FPieRect.Width) * ((double) FLabelSize) * 0.01d);
        for (int I = 0, stop = FLabels.Count - 1; I <= stop; I++) {
          FLabels.Values[I].X = (float) (((double) FLabels.Values[I].X) * FPieRect.Width * 0.5d + FPieRect.Width * 0.5d + FPieRect.X);
          FLabels.Values[I].Y = (float) (((double) FLabels.Values[I].Y) * FPieRect.Height * 0.5d + FPieRect.Height * 0.5d + FPieRect.Y);
          // Each label is measured again after the font size has changed.
          using (Graphics AGraphics = CreateGraphics()) FLabels.Values[I].ParseForSize(AGraphics, this);
        }
      }
      // The layout is complete, so it can be used and the recalculation flag is cleared.
      FCanSet = true;
      FRecalculate = false;
    }
  }
}
