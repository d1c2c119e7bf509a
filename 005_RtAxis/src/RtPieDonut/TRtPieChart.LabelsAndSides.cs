/*
 * Lays out the labels and legends of a pie or donut chart, and paints its curved 3D walls.
 * PrepareLabels adds one caption per segment to FLabels. For callouts it also records leader-line
 * points in FCalloutStarts and FCalloutBents, spreads the label boxes apart and widens the frame's
 * extra margins so the labels fit. PlaceLegends docks each legend parented by the chart against
 * the frame's current edges and moves that edge inward past it. DrawRoundSide and the two donut
 * wall helpers fill a band between an arc and the same arc moved down by F3DPieHeight, shade it
 * with a five-stop gradient and reset the shared path. lw prepares one segment's rectangles, brush
 * and event args before it is drawn.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Borland.Vcl;
using Borland.Vcl.DesignIntf;
using Borland.Vcl.DesignEditors;
using Borland.Vcl.DsnConst;
using Borland.Vcl.Forms;
using Borland.Delphi.Types;
using RtGraph2D;
using RtStyles;
using RtRichLabel;
using RtBars;
using RtPieLegend;
using RtGraph2DUtils;
using RtImageList;
using RtVectors;
using RtGDI.LocalizerUtils;
using RtGDI.LocalizerConsts;
using RtGDI.Exceptions;
using RtGDI.Records;
using RtGDI.Inits;
using Borland.Delphi;
using Borland.Delphi.System;


namespace RtPieDonut
{
public partial class TRtPieChart : RtGraph2D.TRtCustomGraph
{
/// <summary>
/// Builds one caption per segment, in FStarts order, and appends it to FLabels. For callouts it
/// also appends one entry per segment to FCalloutStarts, FCalloutBents and FCalloutOverlayed. It
/// may enlarge frame's dTopAdd, dBottomAdd, dLeftAdd and dRightAdd, and never shrinks them.
/// </summary>
static void PrepareLabels(ref PieBoundsFrame frame, TRtPieChart Self)
{
  float y = 0f, x = 0f;
  RtRichLabel.TRtRichCaptionRec caption = default;
  PointF calloutPoint = default;
  System.Drawing.RectangleF[] labelRects = null;
  float[] labelWidths = null;
  float[] labelHeights = null;
  // Only label positions after Invisible in the enum produce labels; otherwise nothing is added
  // and frame is left unchanged.
  if (Self.FLabelPosition > TRtPieLabelPosition.Invisible)
  {
    // Label size is a percentage of the client width: FLabelSize 5 on a 400-pixel-wide chart gives
    // a 20-point font.
    Self.FFont.Size = (float)(Self.FLabelSize * 0.01 * Self.ClientWidth);
    caption.Font = Self.FFont;
    caption.FColorOverride = 0;
    caption.Align = RtRichLabel.TRtContentAlignment.MiddleCenter;
    int count = System.Math.Max(Self.FStarts.Count, 0);
    // These three arrays are only filled and read in the Callouts case; the other positions leave
    // them at zero.
    labelRects = new System.Drawing.RectangleF[count];
    labelWidths = new float[count];
    labelHeights = new float[count];
    // The bounds start at 0, so they can only reach outward and never pull the margins in.
    float minX = 0f;
    float maxX = 0f;
    float minY = 0f;
    float maxY = 0f;
    int last = Self.FStarts.Count - 1;
    for (int index = 0; index <= last; index++)
    {
      // FOriginalDataIndex maps the segment's position to its data index, which selects the
      // caption text.
      string text = Self.GetSegmentCaption(Self.FOriginalDataIndex[index], Self.FLabelFrom, Self.FLabelFormat);
      // The label sits on the bisector of the segment: a start of 30 degrees with a sweep of 60
      // gives 60.
      double midAngle = Self.FStarts[index] + Self.FOriginalDataSweeps[index] / 2d;
      caption.Caption = text;
      GetProjectedDirection(ref frame, ref x, ref y, (float)midAngle);
      switch (Self.FLabelPosition)
      {
        case TRtPieLabelPosition.InsideHorizontal:
        case TRtPieLabelPosition.InsideAligned:
          switch (Self.FPieChartType)
          {
            case TRtPieChartType.FlatPie:
            case TRtPieChartType.ThreeDPie:
              // Pie labels go at 0.6180339 of the projected direction vector, which puts them well
              // inside the slice.
              caption.X = (float)(x * 0.6180339);
              caption.Y = (float)(y * 0.6180339);
              break;
            case TRtPieChartType.FlatDonut:
            case TRtPieChartType.ThreeDDonut:
              float radius = (float)(Self.FDonutHoleSize * 0.01);
              // Donut labels use the same fraction of the ring instead of the radius. A 50% hole
              // gives (1 - 0.5) * 0.618 + 0.5 = 0.809.
              radius = (float)((1d - radius) * 0.6180339 + radius);
              caption.X = x * radius;
              caption.Y = y * radius;
              break;
          }
          // The explosion shift is added after scaling, so the label moves with an exploded
          // segment by the same offset.
          caption.X += Self.FExplosionShifts[index].X;
          caption.Y += Self.FExplosionShifts[index].Y;
          break;
        case TRtPieLabelPosition.Callouts:
          // Measuring needs a Graphics; it is created here only to size the caption and is
          // disposed straight away.
          using (var measureGraphics = Self.CreateGraphics())
          {
            caption.ParseForSize(measureGraphics, Self);
          }
          float spacing = 0f;
          // Extra spacing around the text is only reserved when the callout box shows something: a
          // frame, a bevel, a gradient or a non-transparent back colour.
          if (Self.CalloutFrame.Visible || Self.CalloutRaised || Self.CalloutLowered || Self.CalloutGradient.Visible || RtGDI.Units.RtGDI.GetAlpha(Self.CalloutBackColor) != 0)
          {
            spacing = (float)(Self.FCalloutSpaceToBorder * Self.FLabelSize * 0.0002);
          }
          // Converts the measured pixel size into the frame's units. The height is divided by
          // dElevationYFactor, so a tilted (flattened) pie leaves vertical room that matches the
          // labels on screen.
          float halfHeight = (float)(caption.Height / Self.Font.Size * Self.FLabelSize * 0.01 / frame.dElevationYFactor + spacing / frame.dElevationYFactor);
          float halfWidth = (float)(caption.Width / Self.Font.Size * Self.FLabelSize * 0.01 + spacing);
          calloutPoint.X = x;
          calloutPoint.Y = y;
          calloutPoint.X += Self.FExplosionShifts[index].X;
          calloutPoint.Y += Self.FExplosionShifts[index].Y;
          // Example: FCalloutDistanceToPie 50 with FLabelSize 5 gives 50 * 5 * 0.0002 = 0.05. The
          // label's nearest corner must then be at least 1.05 from the centre, so minDistanceSq is
          // 1.1025.
          float distance = (float)(Self.FCalloutDistanceToPie * Self.FLabelSize * 0.0002);
          float outerHalfHeight = halfHeight + distance;
          float outerHalfWidth = halfWidth + distance;
          float minDistanceSq = (float)((1d + distance) * (1d + distance));
          // Each pass of the loops below pushes the label 0.001 further out along the direction
          // vector until the test passes.
          int step = 0;
          float pointX, pointY, distanceSq;
          bool overlaps;
          // The four cases repeat the same search and differ only in the signs. Each tests the box
          // corner given by moving the label point back by halfWidth and halfHeight with those
          // signs, and requires that corner to lie outside the 1 + distance circle.
          switch (RtMath.Units.RtMath.Quadrant(midAngle))
          {
            case 1:
              do
              {
                pointX = (float)(x * (1d + distance + step * 0.001));
                pointY = (float)(y * (1d + distance + step * 0.001));
                caption.X = pointX;
                caption.Y = pointY;
                distanceSq = (pointX - halfWidth) * (pointX - halfWidth) + (pointY - halfHeight) * (pointY - halfHeight);
                // Besides the distance test, the label also keeps moving while that corner has
                // crossed the vertical axis and is still within 1 + distance vertically.
                overlaps = (pointX - halfWidth) < 0f && (pointY - halfHeight) < 1d + distance;
                step = step + 1;
              }
              while (!(distanceSq >= minDistanceSq) || overlaps);
              // For the 3D types, only cases 1 and 2 push both the label and the leader start
              // down. The offset is twice the wall height, as a fraction divided by
              // dElevationYFactor.
              if (Self.PieChartType >= TRtPieChartType.ThreeDPie)
              {
                caption.Y = (float)(caption.Y + Self.F3DPieHeightPercent * 0.01 / frame.dElevationYFactor * 2d);
                calloutPoint.Y = (float)(calloutPoint.Y + Self.F3DPieHeightPercent * 0.01 / frame.dElevationYFactor * 2d);
              }
              break;
            case 2:
              do
              {
                pointX = (float)(x * (1d + distance + step * 0.001));
                pointY = (float)(y * (1d + distance + step * 0.001));
                caption.X = pointX;
                caption.Y = pointY;
                distanceSq = (pointX + halfWidth) * (pointX + halfWidth) + (pointY - halfHeight) * (pointY - halfHeight);
                overlaps = (pointX + halfWidth) > 0f && (pointY - halfHeight) < 1d + distance;
                step = step + 1;
              }
              while (!(distanceSq >= minDistanceSq) || overlaps);
              if (Self.PieChartType >= TRtPieChartType.ThreeDPie)
              {
                caption.Y = (float)(caption.Y + Self.F3DPieHeightPercent * 0.01 / frame.dElevationYFactor * 2d);
                calloutPoint.Y = (float)(calloutPoint.Y + Self.F3DPieHeightPercent * 0.01 / frame.dElevationYFactor * 2d);
              }
              break;
            case 3:
              do
              {
                pointX = (float)(x * (1d + distance + step * 0.001));
                pointY = (float)(y * (1d + distance + step * 0.001));
                caption.X = pointX;
                caption.Y = pointY;
                distanceSq = (pointX + halfWidth) * (pointX + halfWidth) + (pointY + halfHeight) * (pointY + halfHeight);
                overlaps = (-(double)pointX - halfWidth) < 0f && (-(double)pointY - halfHeight) < 1d + distance;
                step = step + 1;
              }
              while (!(distanceSq >= minDistanceSq) || overlaps);
              break;
            case 4:
              do
              {
                pointX = (float)(x * (1d + distance + step * 0.001));
                pointY = (float)(y * (1d + distance + step * 0.001));
                caption.X = pointX;
                caption.Y = pointY;
                distanceSq = (pointX - halfWidth) * (pointX - halfWidth) + (pointY + halfHeight) * (pointY + halfHeight);
                overlaps = (pointX - halfWidth) < 0f && (-(double)pointY - halfHeight) < 1d + distance;
                step = step + 1;
              }
              while (!(distanceSq >= minDistanceSq) || overlaps);
              break;
          }
          caption.X += Self.FExplosionShifts[index].X;
          caption.Y += Self.FExplosionShifts[index].Y;
          // The leader starts at the segment's rim point, including the explosion shift, and bends
          // at the label's centre. FCalloutOverlayed starts false for each segment.
          Self.FCalloutStarts.Add(calloutPoint);
          calloutPoint.X = caption.X;
          calloutPoint.Y = caption.Y;
          Self.FCalloutBents.Add(calloutPoint);
          Self.FCalloutOverlayed.Add(false);
          // The spreading box is centred on the label and includes the distance to the pie on
          // every side. labelWidths and labelHeights keep the bare label size, which is used for
          // the margin bounds.
          labelRects[index].X = caption.X;
          labelRects[index].Y = caption.Y;
          labelRects[index].Width = (float)(outerHalfWidth * 2d);
          labelRects[index].Height = (float)(outerHalfHeight * 2d);
          labelWidths[index] = (float)(halfWidth * 2d);
          labelHeights[index] = (float)(halfHeight * 2d);
          break;
      }
      switch (Self.FLabelPosition)
      {
        case TRtPieLabelPosition.InsideHorizontal:
        case TRtPieLabelPosition.Callouts:
          caption.Angle = 0f;
          break;
        case TRtPieLabelPosition.InsideAligned:
          // Aligned labels follow the bisector, but between 90 and 270 degrees they are turned
          // half a revolution so the text stays upright: a midAngle of 120 gives an angle of 60.
          if (midAngle > 90f && midAngle < 270f)
          {
            caption.Angle = (float)(-midAngle + 180d);
          }
          else
          {
            caption.Angle = (float)(-midAngle);
          }
          break;
      }
      Self.FLabels.Add(caption);
    }
    if (Self.FLabelPosition == TRtPieLabelPosition.Callouts)
    {
      // Each spread runs twice. The second pass starts from the boxes already moved by the first.
      SpreadPositiveCallouts(Self, ref labelRects);
      SpreadPositiveCallouts(Self, ref labelRects);
      SpreadNegativeCallouts(Self, ref labelRects);
      SpreadNegativeCallouts(Self, ref labelRects);
      last = Self.FStarts.Count - 1;
      for (int index = 0; index <= last; index++)
      {
        // The extents measure how far the labels reach past the rim at ±1. A left label edge at
        // -1.3 gives -0.3, which becomes a dLeftAdd of 0.15.
        float edge = (float)(labelRects[index].X - labelWidths[index] * 0.5 + 1d);
        if (edge < minX)
        {
          minX = edge;
        }
        edge = (float)(labelRects[index].X + labelWidths[index] * 0.5 - 1d);
        if (edge > maxX)
        {
          maxX = edge;
        }
        edge = (float)(labelRects[index].Y - labelHeights[index] * 0.5 + 1d);
        if (edge < minY)
        {
          minY = edge;
        }
        edge = (float)(labelRects[index].Y + labelHeights[index] * 0.5 - 1d);
        if (edge > maxY)
        {
          maxY = edge;
        }
      }
      // The halved overshoot only replaces a margin when it is larger, so margins set earlier are
      // kept.
      if (-(double)minY * 0.5 > frame.dTopAdd)
      {
        frame.dTopAdd = (float)(-(double)minY * 0.5);
      }
      if (maxY * 0.5 > frame.dBottomAdd)
      {
        frame.dBottomAdd = (float)(maxY * 0.5);
      }
      if (-(double)minX * 0.5 > frame.dLeftAdd)
      {
        frame.dLeftAdd = (float)(-(double)minX * 0.5);
      }
      if (maxX * 0.5 > frame.dRightAdd)
      {
        frame.dRightAdd = (float)(maxX * 0.5);
      }
    }
  }
}


/// <summary>
/// Calls PreparePaint on each visible related legend. Those parented by the chart are then
/// positioned against the frame's current edges. Each placed legend moves its side's frame edge
/// inward by its size plus DistanceToPie, so later legends on the same side stack beside the
/// earlier ones.
/// </summary>
static void PlaceLegends(ref PieBoundsFrame frame, TRtPieChart Self)
{
  RtPieLegend.TRtPieLegend legend;
  int last = Self.FRelatedLegends.Count - 1;
  for (int index = 0; index <= last; index++)
  {
    legend = Self.FRelatedLegends[index] as RtPieLegend.TRtPieLegend;
    if (legend.Visible)
    {
      legend.PreparePaint();
    }
    // Legends with another parent are prepared but not placed, and they take no room from the
    // frame.
    if (legend.Visible && object.Equals(legend.Parent, Self))
    {
      switch (legend.Position)
      {
        case RtPieLegend.TRtPieLegendPosition.LeftTop:
          legend.Left = (int)System.Math.Round((double)frame.dLeft);
          legend.Top = (int)System.Math.Round((double)frame.dTop);
          // Left-docked legends consume width, so the next left legend goes to the right of this
          // one.
          frame.dLeft = (float)((double)frame.dLeft + legend.Width + legend.DistanceToPie);
          break;
        case RtPieLegend.TRtPieLegendPosition.LeftCenter:
          // Centres the legend in the height left between the top and bottom margins. With
          // ClientHeight 300, dTop 10, dBottom 30 and Height 100: (300 - 10 - 30 - 100) / 2 + 10 =
          // 90.
          legend.Top = (int)System.Math.Round(((double)Self.ClientHeight - (double)frame.dTop - frame.dBottom - legend.Height) / 2d + frame.dTop);
          legend.Left = (int)System.Math.Round((double)frame.dLeft);
          frame.dLeft = (float)((double)frame.dLeft + legend.Width + legend.DistanceToPie);
          break;
        case RtPieLegend.TRtPieLegendPosition.LeftBottom:
          legend.Top = (int)System.Math.Round((double)Self.ClientHeight - (double)frame.dBottom - legend.Height);
          legend.Left = (int)System.Math.Round((double)frame.dLeft);
          frame.dLeft = (float)((double)frame.dLeft + legend.Width + legend.DistanceToPie);
          break;
        case RtPieLegend.TRtPieLegendPosition.CenterTop:
          // Centres horizontally in the width left between the left and right margins. Top and
          // bottom legends consume height, not width.
          legend.Left = (int)System.Math.Round(((double)Self.ClientWidth - (double)frame.dLeft - frame.dRight - legend.Width) / 2d + frame.dLeft);
          legend.Top = (int)System.Math.Round((double)frame.dTop);
          frame.dTop = (float)((double)frame.dTop + legend.Height + legend.DistanceToPie);
          break;
        case RtPieLegend.TRtPieLegendPosition.CenterBottom:
          legend.Top = (int)System.Math.Round((double)Self.ClientHeight - (double)frame.dBottom - legend.Height);
          legend.Left = (int)System.Math.Round(((double)Self.ClientWidth - (double)frame.dLeft - frame.dRight - legend.Width) / 2d + frame.dLeft);
          frame.dBottom = (float)((double)frame.dBottom + legend.Height + legend.DistanceToPie);
          break;
        case RtPieLegend.TRtPieLegendPosition.RightTop:
          legend.Top = (int)System.Math.Round((double)frame.dTop);
          // Right-docked legends are measured from the client's right edge, minus the margin
          // already taken there.
          legend.Left = Self.ClientWidth - legend.Width - (int)System.Math.Round((double)frame.dRight);
          frame.dRight = (float)((double)frame.dRight + legend.Width + legend.DistanceToPie);
          break;
        case RtPieLegend.TRtPieLegendPosition.RightCenter:
          legend.Top = (int)System.Math.Round(((double)Self.ClientHeight - (double)frame.dTop - frame.dBottom - legend.Height) / 2d + frame.dTop);
          legend.Left = Self.ClientWidth - legend.Width - (int)System.Math.Round((double)frame.dRight);
          frame.dRight = (float)((double)frame.dRight + legend.Width + legend.DistanceToPie);
          break;
        case RtPieLegend.TRtPieLegendPosition.RightBottom:
          legend.Top = (int)System.Math.Round((double)Self.ClientHeight - (double)frame.dBottom - legend.Height);
          legend.Left = Self.ClientWidth - legend.Width - (int)System.Math.Round((double)frame.dRight);
          frame.dRight = (float)((double)frame.dRight + legend.Width + legend.DistanceToPie);
          break;
      }
    }
  }
}


/// <summary>
/// Draws one curved outer wall of a 3D pie. It clips the arc to the front half, fills and
/// optionally outlines the band, lays the af shading over it and leaves the clipped start, stop and
/// sweep in a. a.dColors must hold at least five entries.
/// </summary>
static void DrawRoundSide(TRtPieChart Self, ref SliceSideFrame a)
{
  // For an arc that ends by 360 degrees, the stop is cut at 180, so only the front half is drawn.
  // For example, a start of 100 and a stop of 250 draw 100 to 180, a sweep of 80.
  if ((a).dStop <= 360.0)
  {
    if ((a).dStop>180.0)
    {
      (a).dStop = 180.0f;
    }
    if ((a).dStart>270.0)
    {
      (a).dStart = 270.0f;
    }
  }
  else
  {
    // An arc that wraps past 360 is drawn from 360 on: a start of 300 and a stop of 400 give a
    // sweep of 40.
    if ((a).dStart<360.0)
    { (a).dStart = 360.0f;}
  }
  (a).dSweep = (a).dStop - (a).dStart;
  // At most half a revolution is drawn. The path then runs along the top arc and back along the
  // same arc moved down by F3DPieHeight, which closes it into a band.
  if ((a).dSweep>180)
  {
    (a).dSweep = 180f;
  }
  (a).dPath.AddArc((a).Rect, (a).dStart, (a).dSweep);
  (a).dPath.AddArc((a).Rect.X, (a).Rect.Y + Self.F3DPieHeight,
  (a).Rect.Width, (a).Rect.Height, (a).dStart + (a).dSweep,
  (float)(-(double)(a).dSweep));
  (a).dPath.CloseFigure();
  (a).Graphics.FillPath((a).Brush, (a).dPath);
  if (Self.FSegmentBorder.Visible)
  {
    (a).Graphics.DrawPath((a).Pen, (a).dPath);
  }
  (a).dRect2 = (a).Rect;
  (a).dRect2.Width = (float)((a).dRect2.Width + 1d);
  (a).dRoundSideBrush = new System.Drawing.Drawing2D.LinearGradientBrush((a).dRect2, System.Drawing.Color.White, System.Drawing.Color.White, LinearGradientMode.Horizontal);
  {
    // The gradient colours are written into a.dColors, so that array is overwritten on each call.
    for(int b = 0; b < 5; b++)
    {
      (a).dColors[b] = System.Drawing.Color.FromArgb(af.dCols[b]);
    }
  }
  (a).dBlend = new System.Drawing.Drawing2D.ColorBlend();
  (a).dBlend.Colors = (a).dColors;
  (a).dBlend.Positions = af.dPos;
  (a).dRoundSideBrush.InterpolationColors = (a).dBlend;
  (a).Graphics.FillPath((Brush)(a).dRoundSideBrush, (a).dPath);
  // The blend and gradient brush are freed here. Resetting the path empties it for the next wall
  // drawn with the same GraphicsPath.
  Borland.Delphi.TObjectHelper.Free((object)((a).dBlend));
  Borland.Delphi.TObjectHelper.Free((object)((a).dRoundSideBrush));
  (a).dPath.Reset();
}


/// <summary>
/// The five-stop shading laid over the curved walls (a typed constant): colours (ARGB) and their
/// positions across the wall's width, from the left edge to the right. The wall darkens toward both
/// edges, where it turns away from the viewer, and carries a soft highlight left of the middle.
/// </summary>
internal static class af
{
  internal static readonly int[] dCols = { 0x50000000, 0x10000000, 0x30FFFFFF, 0x18000000, 0x60000000 };
  internal static readonly float[] dPos = { 0f, 0.2f, 0.42f, 0.7f, 1f };
}


/// <summary>
/// Paints the visible part of a 3D donut's outer wall: the band and shading of a pie's curved side
/// (DrawRoundSide) on OuterRect. As Draw3DPieRoundSide tests for the pie, only an arc that reaches
/// the front half (below 180 degrees, or wrapping past 360) shows; start, stop and sweep come back
/// as DrawRoundSide leaves them.
/// </summary>
static void DrawDonutOuterSidePart(TRtPieChart Self, ref OuterSideFrame a)
{
  // Only the visible part of the outer wall is handed to DrawRoundSide on OuterRect.
  if (a.dStart < 180f || a.dStop > 360f)
  {
    // The outer wall reuses the pie's wall drawing through a SliceSideFrame that shares this
    // frame's graphics, brush, pen, colour array and path. The clipped angles and rectangle are
    // copied back afterwards.
    SliceSideFrame side = default;
    side.Rect = a.OuterRect;
    side.Graphics = a.Graphics;
    side.Brush = a.Brush;
    side.Pen = a.Pen;
    side.dColors = a.dColors;
    side.dPath = a.dPath;
    side.dStart = a.dStart;
    side.dStop = a.dStop;
    DrawRoundSide(Self, ref side);
    a.dStart = side.dStart;
    a.dStop = side.dStop;
    a.dSweep = side.dSweep;
    a.dRect2 = side.dRect2;
  }
}


/// <summary>
/// Paints the visible part of a 3D donut's inner wall. Looking into the hole only the far wall
/// shows, the arc of the hole's rim between 180 and 360 degrees (the upper half on screen), so the
/// arc is cut to that range; nothing is drawn when none of it is left. The band runs from that arc
/// to the same arc moved down by F3DPieHeight and is filled and bordered like the outer wall. The
/// inside of the ring faces the other way, so it gets the outer wall's shading mirrored
/// (dInnerCols, dInnerPos).
/// </summary>
static void DrawDonutInnerSidePart(TRtPieChart Self, ref InnerSideFrame a)
{
  // Clipping to 180..360 can leave a zero or negative sweep, for example for an arc from 20 to
  // 150. Such an arc returns before anything is added to the path.
  if (a.dStart < 180f)
  {
    a.dStart = 180f;
  }
  if (a.dStop > 360f)
  {
    a.dStop = 360f;
  }
  a.dSweep = a.dStop - a.dStart;
  if (a.dSweep <= 0f)
  {
    return;
  }
  a.dPath.AddArc(a.InnerRect, a.dStart, a.dSweep);
  a.dPath.AddArc(a.InnerRect.X, a.InnerRect.Y + Self.F3DPieHeight, a.InnerRect.Width, a.InnerRect.Height, a.dStart + a.dSweep, -a.dSweep);
  a.dPath.CloseFigure();
  a.Graphics.FillPath(a.Brush, a.dPath);
  if (Self.FSegmentBorder.Visible)
  {
    a.Graphics.DrawPath(a.Pen, a.dPath);
  }
  a.dRect2 = a.InnerRect;
  a.dRect2.Width = (float)(a.dRect2.Width + 1d);
  a.dRoundSideBrush = new System.Drawing.Drawing2D.LinearGradientBrush(a.dRect2, System.Drawing.Color.White, System.Drawing.Color.White, LinearGradientMode.Horizontal);
  a.dInnerCols = new int[5];
  a.dInnerPos = new float[5];
  // Mirroring reverses both the colours and the stops, with each new stop equal to 1 minus the old
  // one. The stops become 0, 0.3, 0.58, 0.8 and 1, so the highlight moves from 0.42 to 0.58, right
  // of the middle.
  for (int b = 0; b < 5; b++)
  {
    a.dInnerCols[b] = af.dCols[4 - b];
    a.dInnerPos[b] = 1f - af.dPos[4 - b];
    a.dColors[b] = System.Drawing.Color.FromArgb(a.dInnerCols[b]);
  }
  a.dBlend = new System.Drawing.Drawing2D.ColorBlend();
  a.dBlend.Colors = a.dColors;
  a.dBlend.Positions = a.dInnerPos;
  a.dRoundSideBrush.InterpolationColors = a.dBlend;
  a.Graphics.FillPath(a.dRoundSideBrush, a.dPath);
  Borland.Delphi.TObjectHelper.Free(a.dBlend);
  Borland.Delphi.TObjectHelper.Free(a.dRoundSideBrush);
  // As in DrawRoundSide, the blend and brush are freed and the shared path is emptied after each
  // drawn wall.
  a.dPath.Reset();
}


/// <summary>
/// Makes A1 ready for painting the segment at painting position j, which is segment dSegment
/// (FStarts, FOriginalDataSweeps and FExplosionShifts are indexed by the segment): the pie and
/// donut-hole rectangles moved by the segment's explosion shift, a new fill brush from the
/// segment's palette entry in A1.dBrush (the caller frees it after drawing), and the brush and pen
/// event args, which carry the segment's data index, its transformed value in X and its sweep in
/// degrees in Y, the sweep the callers draw with. The OnGetBrush and OnGetPen handlers may then
/// change them; a segment they make invisible is filled or outlined transparently.
/// </summary>
static void lw(ref SliceDrawFrame A1, TRtPieChart Self, int j, int dSegment)
{
  // FOriginalDataIndex gives the index into FValues and the one reported to the event handlers;
  // dSegment indexes the per-segment arrays.
  int dataIndex = Self.FOriginalDataIndex[dSegment];
  A1.dRect = Self.FPieRect;
  A1.dRect.X = A1.dRect.X + Self.FExplosionShifts[dSegment].X;
  A1.dRect.Y = A1.dRect.Y + Self.FExplosionShifts[dSegment].Y;
  if (Self.FPieChartType == TRtPieChartType.FlatDonut || Self.FPieChartType == TRtPieChartType.ThreeDDonut)
  {
    // The hole rectangle is centred in the shifted pie rectangle. For a width of 200 and
    // FDonutHoleSize 50, X = left + 100 - 50 and the width is 100.
    A1.dDonutRect.X = (float)(A1.dRect.X + A1.dRect.Width / 2 - A1.dRect.Width * Self.FDonutHoleSize * 0.005);
    A1.dDonutRect.Y = (float)(A1.dRect.Y + A1.dRect.Height / 2 - A1.dRect.Height * Self.FDonutHoleSize * 0.005);
    A1.dDonutRect.Width = (float)(A1.dRect.Width * Self.FDonutHoleSize * 0.01);
    A1.dDonutRect.Height = (float)(A1.dRect.Height * Self.FDonutHoleSize * 0.01);
  }
  // The new brush stays in A1.dBrush even if a handler later replaces eB.Brush, so it can still be
  // freed after drawing.
  A1.dBrush = Self.PaletteItem(dSegment).GetBrush();
  A1.eB.Brush = A1.dBrush;
  A1.eB.Index = dataIndex;
  A1.eB.X = Self.TransformValue(Self.FValues[dataIndex], dataIndex);
  A1.eB.Y = Self.FOriginalDataSweeps[dSegment];
  A1.eB.Visible = true;
  A1.eP.Pen = A1.dPen;
  A1.eP.Index = dataIndex;
  A1.eP.X = A1.eB.X;
  A1.eP.Y = A1.eB.Y;
  A1.eP.Visible = true;
  if (Self.mGetBrush != null)
  {
    Self.mGetBrush(Self, ref A1.eB);
    if (!A1.eB.Visible)
    {
      // Only the event arg's brush is swapped for the transparent one, so the segment keeps its
      // place in the painting but shows no fill.
      A1.eB.Brush = System.Drawing.Brushes.Transparent;
    }
  }
  if (Self.mGetPen != null)
  {
    Self.mGetPen(Self, ref A1.eP);
    if (!A1.eP.Visible)
    {
      // The transparent pen likewise hides only the outline; the fill set above is unaffected.
      A1.eP.Pen = System.Drawing.Pens.Transparent;
    }
  }
}

}
}
