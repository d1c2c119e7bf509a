/*
 * Lays out every axis control that shares this axis's parent and computes each axis's tick
 * positions. ka sizes and places each sibling axis from its labels, caption and tick sizes, adds
 * the space it takes to the border totals in the layout record, and records the innermost axis on
 * each edge. kb works from those border totals and innermost-axis fields: it widens the borders to
 * fit the largest end space any auto-sized axis asks for. kc then sets each axis line's start and
 * length from the settled borders and recalculates ticks. For a zero-origin graph, kc instead
 * moves the primary axes so they cross at zero and removes the overlapping zero label and tick.
 */
namespace RtAxis
{
  using System;
  using Borland.Delphi;
  using Borland.Delphi.System;
  using Borland.Vcl;
  using Borland.Vcl.Forms;
  using Borland.Vcl.Units;
  using Borland.Vcl.Classes;
  using Borland.Vcl.SysUtils;
  using RtRichLabel;
  using RtFont;
  using RtVectors;
  using RtGraphic;
  using RtBasics;
  using RtLogBasics;
  using Math = Borland.Vcl.Units.Math;

  //--------------------------------------------------------------------------------
  // Precalculations and mainly calculation of Ticks
  //--------------------------------------------------------------------------------
  public partial class TRtAxis : Borland.Vcl.TGraphicControl
  {
    /// <summary>
    /// Needs a non-null Parent. Controls are walked from the last index down to the first. Each
    /// visible auto-sized axis in a 2D graph is stacked inward from its edge by the border total so
    /// far, so on each edge the axis with the lowest control index ends up innermost.
    /// </summary>
    private static void ka([System.Runtime.InteropServices.In] TRtAxis Self, [System.Runtime.InteropServices.In] ref ab layout)
    {
      // The parent's client size is cached here to stretch horizontal axes across the full width
      // and vertical axes over the full height, and to place bottom and right axes measured from
      // the far edge.
      layout.dParentW = ((TControl) Self.Parent).ClientWidth;
      layout.dParentH = ((TControl) Self.Parent).ClientHeight;
      for(int index = Self.Parent.ControlCount - 1; index >= 0; index--)
      {
        if(Self.Parent.get_Controls(index) is TRtAxis)
        {
          TRtAxis axis = (TRtAxis) (Self.Parent.get_Controls(index));
          float size;
          switch (axis.FPosition)
          {
            case TRtAxisPosition.Bottom: 
              // The thickness starts as border gap plus tick length plus half the line thickness
              // rounded up. For example, gap 2, tick 5 and thickness 3 give 2+5+2=9. A label
              // height of 12 with a gap of 3 makes it 24.
              size = (float) ((double) ((double) axis.DistanceToBorder + axis.FMajorTickLength) + Math.Ceil((double) axis.FAxisThick / 2d));
              if(axis.FMaxNumberLabelHeight > 0.0f)
              {
                size = size + axis.FDistanceAxisLabels + axis.FMaxNumberLabelHeight;
              }
              // A caption adds its height plus exactly one gap before it. That gap is
              // DistanceNumbersCaption when number labels exist, otherwise FDistanceAxisLabels.
              // Caption 14 with gap 4 turns 24 into 42.
              if(axis.CaptionHeight() > 0.0f)
              {
                size = size + axis.CaptionHeight();
                if(axis.FMaxNumberLabelHeight > 0.0f)
                {
                  size = size + axis.DistanceNumbersCaption;
                }
                else
                {
                  size = size + axis.FDistanceAxisLabels;
                }
              }
              // With an extra exponent, the size is only ever raised, never lowered, to gap + tick
              // length + exponent height + line thickness. For example, size 9 with 4+5+10+3
              // becomes 22.
              if(axis.FAdditionalExponent && (double) size < (double) axis.FDistanceAxisExtraExponent + (double) axis.FMajorTickLength + axis.FExtraExponentRec.Height + axis.FAxisThick)
              {
                size = axis.FDistanceAxisExtraExponent + axis.FMajorTickLength + axis.FExtraExponentRec.Height + axis.FAxisThick;
              }
              // Only auto-sized axes are resized, moved and counted into the borders. The other
              // axes keep their bounds but still get a line origin, length and ticks below.
              if(axis.FAutoSize)
              {
                axis.Height = Math.Ceil((double) size);
                if(layout.dIn2DGraph)
                {
                  axis.Left = 0;
                  axis.Width = layout.dParentW;
                }
                // On a zero-origin 2D graph whose primary Y axis starts below zero, the bottom
                // border does not grow. Top is still set from the current border.
                if(!(layout.dIn2DGraph && layout.dGraph.ZeroOrigin && (double) layout.dGraph.PrimaryYAxis.Start < 0.0))
                {
                  if(axis.Visible)
                  {
                    layout.dBottomBorder = layout.dBottomBorder + Math.Ceil((double) size);
                  }
                }
                if(axis.Visible && layout.dIn2DGraph)
                {
                  // The border grows first, so the control's bottom edge meets the space already
                  // claimed. With parent height 300 and size 42, the border becomes 42 and Top
                  // 258. A next axis of size 30 gets Top 228 and becomes the innermost.
                  axis.Top = layout.dParentH - layout.dBottomBorder;
                  layout.MostInnerBottomAxis = axis;
                }
              }
              // FAxLeft and FAxLength are measured inside the control. The line starts after the
              // space from FMakeLeftSpace, and its length is the width minus both end spaces.
              axis.FAxLeft = FMakeLeftSpace(ref layout, axis);
              axis.FAxLength = (float) ((double) axis.Width - (double) FMakeRightSpace(ref layout, axis) - (double) FMakeLeftSpace(ref layout, axis));
              // Ticks pointing up toward the data need their full length above the line. Otherwise
              // half the line thickness, rounded up, keeps a thick line from being clipped at the
              // top edge.
              if(axis.FTicksPointToData)
              {
                axis.FAxTop = axis.FMajorTickLength;
              }
              else
              {
                axis.FAxTop = (float) Math.Ceil((double) axis.FAxisThick / 2d);
              }
              // An offset under one pixel, such as a tick length of 0.5, snaps to 0.
              if(axis.FAxTop < 1.0f)
              {
                axis.FAxTop = 0.0f;
              }
              break;
            
            case TRtAxisPosition.Left: 
              // Mirrors the Bottom case, using label and caption widths instead of heights.
              size = (float) ((double) ((double) axis.DistanceToBorder + axis.FMajorTickLength) + Math.Ceil((double) axis.FAxisThick / 2d));
              if(axis.FMaxNumberLabelWidth > 0.0f)
              {
                size = size + axis.FDistanceAxisLabels + axis.FMaxNumberLabelWidth;
              }
              if(axis.CaptionWidth() > 0.0f)
              {
                size = size + axis.CaptionWidth();
                if(axis.FMaxNumberLabelWidth > 0.0f)
                {
                  size = size + axis.DistanceNumbersCaption;
                }
                else
                {
                  size = size + axis.FDistanceAxisLabels;
                }
              }
              if(axis.FAdditionalExponent && (double) size < (double) axis.FDistanceAxisExtraExponent + (double) axis.FMajorTickLength + axis.FExtraExponentRec.Width + axis.FAxisThick)
              {
                size = axis.FDistanceAxisExtraExponent + axis.FMajorTickLength + axis.FExtraExponentRec.Width + axis.FAxisThick;
              }
              if(axis.FAutoSize)
              {
                axis.Width = Math.Ceil((double) size);
                if(layout.dIn2DGraph)
                {
                  // Left is taken from the border before it grows. The first axis handled sits at
                  // x 0 and each later one sits further inward.
                  axis.Left = layout.dLeftBorder;
                }
                if(!(layout.dIn2DGraph && layout.dGraph.ZeroOrigin && (double) layout.dGraph.PrimaryXAxis.Start < 0.0))
                {
                  if(axis.Visible)
                  {
                    layout.dLeftBorder = layout.dLeftBorder + Math.Ceil((double) size);
                  }
                }
                if(axis.Visible && layout.dIn2DGraph)
                {
                  axis.Top = 0;
                  axis.Height = layout.dParentH;
                  layout.MostInnerLeftAxis = axis;
                }
              }
              // The vertical line runs from the top space (FMakeSpace) down to the height minus
              // the bottom space.
              axis.FAxLength = (float) ((double) axis.Height - (double) FMakeBottomSpace(ref layout, axis) - (double) FMakeSpace(ref layout, axis));
              axis.FAxTop = FMakeSpace(ref layout, axis);
              // Ticks pointing toward the data extend right, so the line sits one tick length from
              // the right edge. Otherwise it sits at size minus half the thickness, rounded up:
              // size 40 and thickness 3 give ceil(38.5)=39. This uses size, not Width.
              if(axis.FTicksPointToData)
              {
                axis.FAxLeft = (float) ((double) axis.Width - (double) axis.FMajorTickLength);
              }
              else
              {
                axis.FAxLeft = (float) Math.Ceil((double) size - (double) axis.FAxisThick / 2d);
              }
              break;
            
            // Mirrors Bottom, but the axis is placed at the current top border before it grows,
            // and there is no zero-origin exception. In a 2D graph, Left, Width and Top are set
            // even for hidden axes.
            case TRtAxisPosition.Top: 
              size = (float) ((double) ((double) axis.DistanceToBorder + axis.FMajorTickLength) + Math.Ceil((double) axis.FAxisThick / 2d));
              if(axis.FMaxNumberLabelHeight > 0.0f)
              {
                size = size + axis.FDistanceAxisLabels + axis.FMaxNumberLabelHeight;
              }
              if(axis.CaptionHeight() > 0.0f)
              {
                size = size + axis.CaptionHeight();
                if(axis.FMaxNumberLabelHeight > 0.0f)
                {
                  size = size + axis.DistanceNumbersCaption;
                }
                else
                {
                  size = size + axis.FDistanceAxisLabels;
                }
              }
              if(axis.FAdditionalExponent && (double) size < (double) axis.FDistanceAxisExtraExponent + (double) axis.FMajorTickLength + axis.FExtraExponentRec.Height + axis.FAxisThick)
              {
                size = axis.FDistanceAxisExtraExponent + axis.FMajorTickLength + axis.FExtraExponentRec.Height + axis.FAxisThick;
              }
              if(axis.FAutoSize)
              {
                axis.Height = Math.Ceil((double) size);
                if(layout.dIn2DGraph)
                {
                  axis.Left = 0;
                  axis.Width = layout.dParentW;
                  axis.Top = layout.dTopBorder;
                  if(axis.Visible)
                  {
                    layout.dTopBorder = layout.dTopBorder + Math.Ceil((double) size);
                    layout.MostInnerTopAxis = axis;
                  }
                }
              }
              axis.FAxLeft = FMakeLeftSpace(ref layout, axis);
              axis.FAxLength = (float) ((double) axis.Width - (double) FMakeRightSpace(ref layout, axis) - (double) FMakeLeftSpace(ref layout, axis));
              // The line sits near the control's bottom edge. With Height 40 and thickness 3,
              // ceil(38.5)=39 when ticks point away from the data.
              if(axis.FTicksPointToData)
              {
                axis.FAxTop = (float) ((double) axis.Height - (double) axis.FMajorTickLength);
              }
              else
              {
                axis.FAxTop = (float) Math.Ceil((double) axis.Height - (double) axis.FAxisThick / 2d);
              }
              break;
            
            // Mirrors Left, using widths.
            case TRtAxisPosition.Right: 
              size = (float) ((double) ((double) axis.DistanceToBorder + axis.FMajorTickLength) + Math.Ceil((double) axis.FAxisThick / 2d));
              if(axis.FMaxNumberLabelWidth > 0.0f)
              {
                size = size + axis.FDistanceAxisLabels + axis.FMaxNumberLabelWidth;
              }
              if(axis.CaptionWidth() > 0.0f)
              {
                size = size + axis.CaptionWidth();
                if(axis.FMaxNumberLabelWidth > 0.0f)
                {
                  size = size + axis.DistanceNumbersCaption;
                }
                else
                {
                  size = size + axis.FDistanceAxisLabels;
                }
              }
              if(axis.FAdditionalExponent && (double) size < (double) axis.FDistanceAxisExtraExponent + (double) axis.FMajorTickLength + axis.FExtraExponentRec.Width + axis.FAxisThick)
              {
                size = axis.FDistanceAxisExtraExponent + axis.FMajorTickLength + axis.FExtraExponentRec.Width + axis.FAxisThick;
              }
              if(axis.FAutoSize)
              {
                axis.Width = Math.Ceil((double) size);
                if(layout.dIn2DGraph)
                {
                  if(axis.Visible)
                  {
                    // The border grows before Left is set, so the control's right edge meets the
                    // space already claimed. With parent width 500 and size 40, Left becomes 460.
                    layout.dRightBorder = layout.dRightBorder + Math.Ceil((double) size);
                    layout.MostInnerRightAxis = axis;
                  }
                  axis.Left = layout.dParentW - layout.dRightBorder;
                  axis.Top = 0;
                  axis.Height = layout.dParentH;
                }
              }
              axis.FAxTop = FMakeSpace(ref layout, axis);
              axis.FAxLength = (float) ((double) axis.Height - (double) FMakeBottomSpace(ref layout, axis) - (double) FMakeSpace(ref layout, axis));
              // Ticks pointing toward the data extend left, so the line sits one tick length in
              // from the left edge. Otherwise it sits at half the thickness, rounded up.
              if(axis.FTicksPointToData)
              {
                axis.FAxLeft = axis.FMajorTickLength;
              }
              else
              {
                axis.FAxLeft = (float) Math.Ceil((double) axis.FAxisThick / 2d);
              }
              break;
            
          }
          // The length never drops below 40, even when the end spaces exceed the control. For
          // example, width 100 with spaces 40 and 30 gives 30, which becomes 40.
          if(axis.FAxLength < 40.0f)
          {
            axis.FAxLength = 40.0f;
          }
          // Ticks are computed from the final line geometry before the recalculation flag is
          // cleared.
          axis.CalculateTicks();
          axis.FRecalculate = false;
        }
      }
    }
    
    /// <summary>
    /// Widens the plot borders so the largest left/right (horizontal) or top/bottom (vertical) space among
    /// auto-sized axes fits. The innermost axis on each edge is shifted to match.
    /// </summary>
    private static void kb([System.Runtime.InteropServices.In] ref ab layout, [System.Runtime.InteropServices.In] TRtAxis Self)
    {
      TRtAxis axis;
      float value;
      int maxTop = 0;
      int maxBottom = 0;
      int maxLeft = 0;
      int maxRight = 0;
      // Over auto-sized axes only, this keeps the largest end spaces, each rounded up. Horizontal
      // axes supply left and right, vertical axes supply top and bottom.
      for(int index = 0; index <= Self.Parent.ControlCount - 1; index++)
      {
        if(Self.Parent.get_Controls(index) is TRtAxis)
        {
          axis = (TRtAxis) (Self.Parent.get_Controls(index));
          if(axis.FAutoSize)
          {
            if(axis.Horizontal)
            {
              value = FMakeLeftSpace(ref layout, axis);
              if((double) value > (double) maxLeft)
              {
                maxLeft = Math.Ceil((double) value);
              }
              value = FMakeRightSpace(ref layout, axis);
              if((double) value > (double) maxRight)
              {
                maxRight = Math.Ceil((double) value);
              }
            }
            else
            {
              value = FMakeSpace(ref layout, axis);
              if((double) value > (double) maxTop)
              {
                maxTop = Math.Ceil((double) value);
              }
              value = FMakeBottomSpace(ref layout, axis);
              if((double) value > (double) maxBottom)
              {
                maxBottom = Math.Ceil((double) value);
              }
            }
          }
        }
      }
      // When a primary axis spans zero on a linear scale, the innermost axes across that direction
      // are dropped. Those borders then just grow by the maximum end space instead of being tied
      // to an axis line.
      if(layout.dIn2DGraph && layout.dGraph.ZeroOrigin)
      {
        if(!layout.dGraph.PrimaryXAxis.HasLogScaling && (double) layout.dGraph.PrimaryXAxis.Start < 0.0 && (double) layout.dGraph.PrimaryXAxis.Stop > 0.0)
        {
          layout.MostInnerLeftAxis = null;
          layout.MostInnerRightAxis = null;
        }
        if(!layout.dGraph.PrimaryYAxis.HasLogScaling && (double) layout.dGraph.PrimaryYAxis.Start < 0.0 && (double) layout.dGraph.PrimaryYAxis.Stop > 0.0)
        {
          layout.MostInnerTopAxis = null;
          layout.MostInnerBottomAxis = null;
        }
      }
      // If the end space exceeds the border, the border takes it and the line moves to sit
      // FDistanceValuesAxis inside it: maxLeft 50 with distance 2 gives FAxLeft 48. Otherwise the
      // border is recomputed from the line's actual position: Left 0 + FAxLeft 39 + 2 gives 41.
      if(layout.MostInnerLeftAxis != null)
      {
        if(maxLeft > layout.dLeftBorder)
        {
          layout.dLeftBorder = maxLeft;
          layout.MostInnerLeftAxis.FAxLeft = (float) ((double) layout.dLeftBorder - (double) layout.MostInnerLeftAxis.FDistanceValuesAxis);
        }
        else
        {
          layout.dLeftBorder = Math.Ceil((double) layout.MostInnerLeftAxis.Left + (double) layout.MostInnerLeftAxis.FAxLeft + (double) layout.MostInnerLeftAxis.FDistanceValuesAxis);
        }
      }
      else
      {
        layout.dLeftBorder = layout.dLeftBorder + maxLeft;
      }
      if(layout.MostInnerRightAxis != null)
      {
        if(maxRight > layout.dRightBorder)
        {
          layout.dRightBorder = maxRight;
          // The right-hand counterpart measures from the control's width. For example, width 60,
          // border 45 and distance 2 put the line at 17.
          layout.MostInnerRightAxis.FAxLeft = (float) ((double) (layout.MostInnerRightAxis.Width - layout.dRightBorder) + (double) layout.MostInnerRightAxis.FDistanceValuesAxis);
        }
        else
        {
          // The border is the distance from the parent's right edge back to the line, plus the
          // distance.
          layout.dRightBorder = Math.Ceil((double) (layout.dParentW - layout.MostInnerRightAxis.Left) - (double) layout.MostInnerRightAxis.FAxLeft + (double) layout.MostInnerRightAxis.FDistanceValuesAxis);
        }
      }
      else
      {
        layout.dRightBorder = layout.dRightBorder + maxRight;
      }
      // Same rule along the bottom edge, measured from the control's height and the parent's
      // client height.
      if(layout.MostInnerBottomAxis != null)
      {
        if(maxBottom > layout.dBottomBorder)
        {
          layout.dBottomBorder = maxBottom;
          layout.MostInnerBottomAxis.FAxTop = (float) ((double) (layout.MostInnerBottomAxis.Height - layout.dBottomBorder) + (double) layout.MostInnerBottomAxis.FDistanceValuesAxis);
        }
        else
        {
          layout.dBottomBorder = Math.Ceil((double) (layout.dParentH - layout.MostInnerBottomAxis.Top) - (double) layout.MostInnerBottomAxis.FAxTop + (double) layout.MostInnerBottomAxis.FDistanceValuesAxis);
        }
      }
      else
      {
        layout.dBottomBorder = layout.dBottomBorder + maxBottom;
      }
      // Same rule as the left edge, applied vertically with Top and FAxTop.
      if(layout.MostInnerTopAxis != null)
      {
        if(maxTop > layout.dTopBorder)
        {
          layout.dTopBorder = maxTop;
          layout.MostInnerTopAxis.FAxTop = (float) ((double) layout.dTopBorder - (double) layout.MostInnerTopAxis.FDistanceValuesAxis);
        }
        else
        {
          layout.dTopBorder = Math.Ceil((double) layout.MostInnerTopAxis.Top + (double) layout.MostInnerTopAxis.FAxTop + (double) layout.MostInnerTopAxis.FDistanceValuesAxis);
        }
      }
      else
      {
        layout.dTopBorder = layout.dTopBorder + maxTop;
      }
    }
    
    /// <summary>
    /// Runs last: it gives each axis its final line start and length from the settled borders and
    /// recalculates ticks.
    /// </summary>
    private static void kc([System.Runtime.InteropServices.In] TRtAxis Self, [System.Runtime.InteropServices.In] ref ab layout)
    {
      // The zero-origin path needs both primary axes; without either of them, every auto-sized
      // axis takes the general path below.
      if(layout.dIn2DGraph && layout.dGraph.ZeroOrigin && layout.dGraph.PrimaryXAxis != null && layout.dGraph.PrimaryYAxis != null)
      {
        // The X line spans between the left and right borders, and the Y line between the top and
        // bottom borders. Ticks are recomputed so the label and tick lists searched below match
        // the new lengths.
        layout.dGraph.PrimaryXAxis.FAxLeft = (float) ((double) layout.dLeftBorder);
        layout.dGraph.PrimaryXAxis.FAxLength = (float) ((double) (layout.dGraph.PrimaryXAxis.Width - layout.dLeftBorder - layout.dRightBorder));
        layout.dGraph.PrimaryXAxis.CalculateTicks();
        layout.dGraph.PrimaryYAxis.FAxTop = (float) ((double) layout.dTopBorder);
        layout.dGraph.PrimaryYAxis.FAxLength = (float) ((double) (layout.dGraph.PrimaryYAxis.Height - layout.dTopBorder - layout.dBottomBorder));
        layout.dGraph.PrimaryYAxis.CalculateTicks();
        double zeroPosition;
        if(!layout.dGraph.PrimaryXAxis.HasLogScaling && (double) layout.dGraph.PrimaryXAxis.Start < 0.0 && (double) layout.dGraph.PrimaryXAxis.Stop > 0.0)
        {
          // The Y control moves sideways so its line, at FAxLeft inside it, lands on the X
          // position of zero. For example, zero at 210 and FAxLeft 39 give Left 171.
          layout.dGraph.PrimaryYAxis.Left = (int) System.Math.Round((double) (layout.dGraph.PrimaryXAxis.NumberToWorld(0d) - layout.dGraph.PrimaryYAxis.FAxLeft));
          zeroPosition = layout.dGraph.PrimaryYAxis.NumberToWorld(0.0);
          int labelCount = layout.dGraph.PrimaryYAxis.FAxLabels.Count;
          // Only the first Y label within 0.1 of Y's zero position is removed. The count is
          // captured before the loop, so the break also keeps the index within the shortened list.
          for(int labelIndex = 0; labelIndex < labelCount; labelIndex++)
          {
            TRtRichCaptionRec label = layout.dGraph.PrimaryYAxis.FAxLabels[labelIndex];
            double position = label.Y;
            if(System.Math.Abs((double) (position - zeroPosition)) < 0.1)
            {
              layout.dGraph.PrimaryYAxis.FAxLabels.Delete(labelIndex);
              break;
            }
          }
          int tickCount = layout.dGraph.PrimaryYAxis.FTicks.Count;
          // FTicks, FMajorTick and FMajorGridTick are deleted at the same index, keeping the three
          // lists aligned entry for entry.
          for(int tickIndex = 0; tickIndex < tickCount; tickIndex++)
          {
            double tick = layout.dGraph.PrimaryYAxis.FTicks[tickIndex];
            if(System.Math.Abs((double) (tick - zeroPosition)) < 0.1)
            {
              layout.dGraph.PrimaryYAxis.FTicks.Delete(tickIndex);
              layout.dGraph.PrimaryYAxis.FMajorTick.Delete(tickIndex);
              layout.dGraph.PrimaryYAxis.FMajorGridTick.Delete(tickIndex);
              break;
            }
          }
        }
        else
        {
          // When X does not span zero, the first X label is dropped if any exists.
          if(layout.dGraph.PrimaryXAxis.FAxLabels.Count > 0)
          {
            layout.dGraph.PrimaryXAxis.FAxLabels.Delete(0);
          }
        }
        if(!layout.dGraph.PrimaryYAxis.HasLogScaling && (double) layout.dGraph.PrimaryYAxis.Start < 0.0 && (double) layout.dGraph.PrimaryYAxis.Stop > 0.0)
        {
          // Shifts the X axis control so its line, FAxTop inside it, lands on the Y position of
          // zero.
          layout.dGraph.PrimaryXAxis.Top = (int) System.Math.Round((double) (layout.dGraph.PrimaryYAxis.NumberToWorld(0d) - layout.dGraph.PrimaryXAxis.FAxTop));
          // Same removal along X: the label whose X lies within 0.1 of X's zero position, and the
          // matching tick entries.
          zeroPosition = layout.dGraph.PrimaryXAxis.NumberToWorld(0.0);
          int labelCount = layout.dGraph.PrimaryXAxis.FAxLabels.Count;
          for(int labelIndex = 0; labelIndex < labelCount; labelIndex++)
          {
            TRtRichCaptionRec label = layout.dGraph.PrimaryXAxis.FAxLabels[labelIndex];
            double position = label.X;
            if(System.Math.Abs((double) (position - zeroPosition)) < 0.1)
            {
              layout.dGraph.PrimaryXAxis.FAxLabels.Delete(labelIndex);
              break;
            }
          }
          int tickCount = layout.dGraph.PrimaryXAxis.FTicks.Count;
          for(int tickIndex = 0; tickIndex < tickCount; tickIndex++)
          {
            double tick = layout.dGraph.PrimaryXAxis.FTicks[tickIndex];
            if(System.Math.Abs((double) (tick - zeroPosition)) < 0.1)
            {
              layout.dGraph.PrimaryXAxis.FTicks.Delete(tickIndex);
              layout.dGraph.PrimaryXAxis.FMajorTick.Delete(tickIndex);
              layout.dGraph.PrimaryXAxis.FMajorGridTick.Delete(tickIndex);
              break;
            }
          }
        }
        else
        {
          // When Y does not span zero, the first Y label is dropped if any exists.
          if(layout.dGraph.PrimaryYAxis.FAxLabels.Count > 0)
          {
            layout.dGraph.PrimaryYAxis.FAxLabels.Delete(0);
          }
        }
      }
      else
      {
        // Without zero origin, each auto-sized axis takes its line from the borders. Axes that are
        // not auto-sized are left as ka set them.
        for(int index = 0; index <= Self.Parent.ControlCount - 1; index++)
        {
          if(Self.Parent.get_Controls(index) is TRtAxis)
          {
            TRtAxis axis = (TRtAxis) (Self.Parent.get_Controls(index));
            if(axis.FAutoSize)
            {
              switch (axis.FPosition)
              {
                case TRtAxisPosition.Left: 
                case TRtAxisPosition.Right: 
                  // The top border is raised to at least half the major tick thickness, rounded up
                  // (5 gives 3). The raised value stays in the layout for the axes handled after
                  // it.
                  if((double) layout.dTopBorder < (double) axis.FMajorThick / 2d)
                  {
                    layout.dTopBorder = Math.Ceil((double) axis.FMajorThick / 2d);
                  }
                  axis.FAxTop = (float) ((double) layout.dTopBorder);
                  axis.FAxLength = (float) ((double) (axis.Height - layout.dBottomBorder - layout.dTopBorder));
                  break;
                
                case TRtAxisPosition.Bottom: 
                case TRtAxisPosition.Top: 
                  // The line starts at the left border. The right border is raised to at least
                  // half the major tick thickness, which also carries over to later axes.
                  axis.FAxLeft = (float) ((double) layout.dLeftBorder);
                  if((double) layout.dRightBorder < (double) axis.FMajorThick / 2d)
                  {
                    layout.dRightBorder = Math.Ceil((double) axis.FMajorThick / 2d);
                  }
                  axis.FAxLength = (float) ((double) (axis.Width - layout.dLeftBorder - layout.dRightBorder));
                  break;
                
              }
              // The same 40-pixel floor as in ka applies before ticks are recalculated.
              if((double) axis.FAxLength < 40.0)
              {
                axis.FAxLength = 40.0f;
              }
              axis.CalculateTicks();
            }
          }
        }
      }
    }
  }

}
