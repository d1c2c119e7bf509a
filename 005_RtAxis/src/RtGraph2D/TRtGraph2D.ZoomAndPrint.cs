/*
 * Provides the graph's hit-testing, change notification, layer ordering, zoom handling and image
 * output. Zoom operations change ranges on this graph's axes and on related graphs: child graphs,
 * and for a coupled graph the parent that owns the primary X axis and that parent's other
 * children. After the axes change they call SeriesModified so every series recomputes its points
 * and the graph repaints. PrintTo and SaveImage both render through PaintToImage, offset left by
 * ImageGraphLeft so the image starts at that offset. FDoingMetafile is held true only while a
 * metafile is being painted.
 */
using Borland.Delphi;
using Borland.Vcl;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace RtGraph2D
{
  public partial class TRtGraph2D : TRtCustomGraph
  {
    // Component state flag that is set while the component is being destroyed.
    private const int csDestroying = 8;
    // Find a point. Needed for drag-drop and mouse move.
    public TRtFindSeriesPointResult FindSeriesPoint(int MouseX, int MouseY)
    {
      int I;
      int J;
      RtSeries.TRtSeries Serie;
      TRtFindSeriesPointResult Result;

      // These defaults are what the caller gets when no series is hit: Found false, no series,
      // Index -1 and zero coordinates.
      Result.Found = false;
      Result.InSeries = null;
      Result.X = 0.0;
      Result.Y = 0.0;
      Result.Index = -1;
      // Searches from the end of the list backwards, so when series overlap, the one later in
      // FRelatedSeries wins and the loop stops at the first hit.
      for(I = FRelatedSeries.Count - 1; I >= 0; I--)
      {
        Serie = FRelatedSeries[I] as RtSeries.TRtSeries;
        J = Serie.FindPoint(MouseX, MouseY);
        if(J >= 0)
        {
          Result.Index = J;
          Result.InSeries = FRelatedSeries[I];
          // A function series has no stored point to index, so Index is reset to -1. X is taken
          // from the mouse column through the series' X axis and Y is computed from the function
          // at that X; MouseY plays no part in the values.
          if(FRelatedSeries[I] is RtFunctionSeries.TRtFunctionSeries)
          {
            Result.Index = -1;
            Result.X = Serie.XAxis.WorldToNumber(MouseX);
            Result.Y = (FRelatedSeries[I] as RtFunctionSeries.TRtFunctionSeries).GetY(Result.X);
          }
          else
          {
            // Data series report the stored point after the series' own X and Y transforms, so the
            // values match what is plotted rather than the raw data.
            Result.X = Serie.TransformX(Serie.XData[J], J);
            Result.Y = Serie.TransformY(Serie.YData[J], J);
          }
          Result.Found = true;
          break;
        }
      }
      return Result;
    }
    // Called if something changed. Redraws graph and axes. //
    public override void Modified()
    {
      // FRecalculate flags that layout must be recomputed on the next paint.
      FRecalculate = true;
      // Only the first axis found among the child controls is told; the loop stops after it.
      for(int i = 0; i < ControlCount; i++)
      {
        if(get_Controls(i) is RtAxis.TRtAxis)
        {
          (get_Controls(i) as RtAxis.TRtAxis).Modified();
          break;
        }
      }
      Invalidate();
    }
    // Related Legends changed //
    public void LegendsModified()
    {
      int i;
      int j;
      TRtGraph2D G;

      // Notifications are skipped while the component is being destroyed, because related legends,
      // graphs and forms may already be gone.
      if(((int)TComponentHelper.get_ComponentState(this) & csDestroying) == 0)
      {
        // A coupled graph forwards the change to the graph that parents its primary X axis, so
        // that graph's legends are refreshed too.
        if(FIsCoupledGraph == true)
        {
          if(FPrimaryXAxis != null)
          {
            if(FPrimaryXAxis.Parent != null)
            {
              (FPrimaryXAxis.Parent as TRtGraph2D).LegendsModified();
            }
          }
        }
        // Legends bound to any child graph are refreshed as well, since they may show series that
        // belong to this graph's group.
        if(FHasChildGraphs == true)
        {
          for(i = 0; i < FChildGraphs.Count; i++)
          {
            G = (FChildGraphs[i] as TRtGraph2D);
            for(j = 0; j < G.FRelatedLegends.Count; j++)
            {
              (G.FRelatedLegends[j] as RtLegend.TRtLegend).Modified();
            }
          }
        }
        for(i = 0; i < FRelatedLegends.Count; i++)
        {
          (FRelatedLegends[i] as RtLegend.TRtLegend).Modified();
        }
        // Every open graph editor form rebuilds its combo boxes so its series and legend lists
        // stay current.
        for(i = 0; i < Borland.Vcl.Units.Forms.Screen.FormCount; i++)
        {
          if(Borland.Vcl.Units.Forms.Screen.get_Forms(i) is RtGraphEdit.TGraphEdit)
          {
            (Borland.Vcl.Units.Forms.Screen.get_Forms(i) as RtGraphEdit.TGraphEdit).UpdateCombos();
          }
        }
      }
    }
    // Related series is modified. //
    public void SeriesModified()
    {
      // Same destroying guard as LegendsModified.
      if(((int)TComponentHelper.get_ComponentState(this) & csDestroying) == 0)
      {
        for(int i = 0; i < FRelatedSeries.Count; i++)
        {
          (FRelatedSeries[i] as RtSeries.TRtSeries).PointsModified();
        }
        // No repaint is requested while a pan drag is under way.
        if(FPanDragging == false)
        {
          Invalidate();
        }
      }
    }
    // Sorts sereies by layer value. //
    public void SortLayers()
    {
      int I;
      int J;
      int L;
      int V;
      int V1;
      object O;

      for(I = 0; I < FRelatedSeries.Count; I++)
      {
        V = (FRelatedSeries[I] as RtSeries.TRtSeries).Layer;
        V1 = V;
        L = -1;
        for(J = I + 1; J < FRelatedSeries.Count; J++)
        {
          if((FRelatedSeries[J] as RtSeries.TRtSeries).Layer < V1)
          {
            V1 = (FRelatedSeries[J] as RtSeries.TRtSeries).Layer;
            L = J;
          }
        }
        // J starts at I+1, so any found index is at least 1, and L > 0 means a strictly smaller
        // layer was found later in the list.
        if(L > 0)
        {
          O = FRelatedSeries[L];
          FRelatedSeries[L] = FRelatedSeries[I];
          FRelatedSeries[I] = O;
        }
      }
      // Layers are renumbered to their list positions, so layers 5, 10 and 20 become 0, 1 and 2.
      for(I = 0; I < FRelatedSeries.Count; I++)
      {
        (FRelatedSeries[I] as RtSeries.TRtSeries).Layer = I;
      }
      // Bar series are told their ranges changed after the layer renumbering.
      for(I = 0; I < FRelatedSeries.Count; I++)
      {
        if(FRelatedSeries[I] is RtBars.TRtBars)
        {
          (FRelatedSeries[I] as RtBars.TRtBars).RangesModified();
        }
      }
    }
    // Zooms into the requested rectangle area. //
    public void ZoomTo(TPoint Corner1, TPoint Corner2)
    {
      int I, J;
      RtSeries.TRtSeries Serie;
      double[] X1 = null;
      double[] X2 = null;
      double X3;
      double Y3;
      double NX1, NX2, NY1, NY2;
      int DX, DY;

      // The corners may come in any order, for example a drag up and to the left, so they are
      // normalized into left, right, top and bottom.
      int L = Borland.Vcl.Units.Math.Min(Corner1.X, Corner2.X);
      int R = Borland.Vcl.Units.Math.Max(Corner1.X, Corner2.X);
      int T = Borland.Vcl.Units.Math.Min(Corner1.Y, Corner2.Y);
      int B = Borland.Vcl.Units.Math.Max(Corner1.Y, Corner2.Y);
      // Each edge is clamped to the drawing area, rounding outward. With a drawing area left of
      // 40.5, a left edge of 30 becomes Floor(40.5) = 40.
      if(L < FDrawingArea.X)
      {
        L = Borland.Vcl.Units.Math.Floor(FDrawingArea.X);
      }
      if(R > FDrawingArea.X + FDrawingArea.Width)
      {
        R = Borland.Vcl.Units.Math.Ceil(FDrawingArea.X + FDrawingArea.Width);
      }
      if(T < FDrawingArea.Y)
      {
        T = Borland.Vcl.Units.Math.Floor(FDrawingArea.Y);
      }
      if(B > FDrawingArea.Y + FDrawingArea.Height)
      {
        B = Borland.Vcl.Units.Math.Ceil(FDrawingArea.Y + FDrawingArea.Height);
      }
      // One lower and one upper bound per axis, indexed in the same order as FAxes.
      X1 = new double[FAxes.Count];
      X2 = new double[FAxes.Count];
      // BeginUpdate and EndUpdate bracket all axis changes, including the child zoom fix-up.
      BeginUpdate();
      if(FZoom.OptimizeSeries == true)
      {
        for(I = 0; I < FAxes.Count; I++)
        {
          // The sentinels guarantee that the first point found for an axis replaces both bounds.
          // An axis with no point found keeps X2 < X1.
          X1[I] = Borland.Vcl.Units.Math.MaxDouble;
          X2[I] = -Borland.Vcl.Units.Math.MaxDouble;
        }
        for(I = 0; I < FRelatedSeries.Count; I++)
        {
          Serie = FRelatedSeries[I] as RtSeries.TRtSeries;
          if(Serie.SeriesVisible() == true)
          {
            // If a series' axes are not found in FAxes, its values fall back to the axes at
            // indexes 0 and 1.
            DX = 0;
            DY = 1;
            for(J = 0; J < FAxes.Count; J++)
            {
              if(FAxes[J] == Serie.XAxis)
              {
                DX = J;
              }
              if(FAxes[J] == Serie.YAxis)
              {
                DY = J;
              }
            }
            // Pixel edges are converted to axis values, and the swaps keep lower before upper
            // whatever the axis direction.
            NX1 = Serie.XAxis.WorldToNumber(L);
            NX2 = Serie.XAxis.WorldToNumber(R);
            if(NX2 < NX1)
            {
              RtMath.Units.RtMath.Swap(ref NX2, ref NX1);
            }
            NY2 = Serie.YAxis.WorldToNumber(T);
            NY1 = Serie.YAxis.WorldToNumber(B);
            if(NY2 < NY1)
            {
              RtMath.Units.RtMath.Swap(ref NY2, ref NY1);
            }
            for(J = 0; J < Serie.Count; J++)
            {
              if(Serie.HasValuesAt(J) == true)
              {
                X3 = Serie.TransformX(Serie.XData[J], J);
                Y3 = Serie.TransformY(Serie.YData[J], J);
                // Only points inside the rectangle on both axes widen the bounds, so the zoom fits
                // the visible points rather than the drawn rectangle.
                if((X3 >= NX1) && (X3 <= NX2))
                {
                  if((Y3 >= NY1) && (Y3 <= NY2))
                  {
                    if(X3 < X1[DX])
                    {
                      X1[DX] = X3;
                    }
                    if(X3 > X2[DX])
                    {
                      X2[DX] = X3;
                    }
                    if(Y3 < X1[DY])
                    {
                      X1[DY] = Y3;
                    }
                    if(Y3 > X2[DY])
                    {
                      X2[DY] = Y3;
                    }
                  }
                }
              }
            }
          }
        }
      }
      else
      {
        // Without series optimization each axis takes the rectangle directly: horizontal axes from
        // the left and right edges, the others from the bottom and top edges.
        for(I = 0; I < FAxes.Count; I++)
        {
          if((FAxes[I] as RtAxis.TRtAxis).Horizontal == true)
          {
            X1[I] = (FAxes[I] as RtAxis.TRtAxis).WorldToNumber(L);
            X2[I] = (FAxes[I] as RtAxis.TRtAxis).WorldToNumber(R);
          }
          else
          {
            X1[I] = (FAxes[I] as RtAxis.TRtAxis).WorldToNumber(B);
            X2[I] = (FAxes[I] as RtAxis.TRtAxis).WorldToNumber(T);
          }
          if(X2[I] < X1[I])
          {
            RtMath.Units.RtMath.Swap(ref X1[I], ref X2[I]);
          }
        }
      }
      // An axis with valid bounds is zoomed in. An axis still holding its sentinels (no point
      // found) is only invalidated, so its range is kept.
      for(I = 0; I < FAxes.Count; I++)
      {
        if(X2[I] >= X1[I])
        {
          (FAxes[I] as RtAxis.TRtAxis).ZoomIn(X1[I], X2[I]);
        }
        else
        {
          (FAxes[I] as RtAxis.TRtAxis).Invalidate();
        }
      }
      FixChildZoomStack();
      EndUpdate();
    }
    // Zoom back to last zoomed area. //
    public void ZoomBack()
    {
      int I, J;
      TRtGraph2D G;
      TRtGraph2D G1;

      // Restores every axis child control to its previous zoom stage, then steps related graphs
      // the same way.
      if(CanZoomBack == true)
      {
        for(I = 0; I < ControlCount; I++)
        {
          if(get_Controls(I) is RtAxis.TRtAxis)
          {
            (get_Controls(I) as RtAxis.TRtAxis).ZoomBack();
          }
        }
        // Series recompute their points against the restored axis ranges and the graph repaints.
        SeriesModified();
        if(FHasChildGraphs == true)
        {
          for(I = 0; I < FChildGraphs.Count; I++)
          {
            G = FChildGraphs[I] as TRtGraph2D;
            for(J = 0; J < G.FAxes.Count; J++)
            {
              // Axes equal to this graph's primary X axis are skipped here, so a shared axis is
              // not stepped back a second time.
              if(G.FAxes[J] != FPrimaryXAxis)
              {
                (G.FAxes[J] as RtAxis.TRtAxis).ZoomBack();
              }
            }
            G.SeriesModified();
          }
        }
        // A coupled graph also steps back every axis of the parent graph that owns its primary X
        // axis. Sibling children are stepped too, but this graph is excluded because it was
        // handled above.
        if(FIsCoupledGraph == true)
        {
          G = ((FPrimaryXAxis as RtAxis.TRtAxis).Parent as TRtGraph2D);
          for(I = 0; I < G.FAxes.Count; I++)
          {
            (G.FAxes[I] as RtAxis.TRtAxis).ZoomBack();
          }
          G.SeriesModified();
          for(I = 0; I < G.FChildGraphs.Count; I++)
          {
            if(G.FChildGraphs[I] != this)
            {
              G1 = (G.FChildGraphs[I] as TRtGraph2D);
              for(J = 0; J < G1.FAxes.Count; J++)
              {
                if(G1.FAxes[J] != FPrimaryXAxis)
                {
                  (G1.FAxes[J] as RtAxis.TRtAxis).ZoomBack();
                }
              }
              G1.SeriesModified();
            }
          }
        }
      }
    }
    // Redo zooming. See ZommBack. //
    public void RedoZoom()
    {
      int I, J;
      TRtGraph2D G;
      TRtGraph2D G1;

      // Mirrors ZoomBack with RedoZoom on each axis, covering the same set of graphs and skipping
      // the same axes.
      if(CanRedoZoom == true)
      {
        for(I = 0; I < ControlCount; I++)
        {
          if(get_Controls(I) is RtAxis.TRtAxis)
          {
            (get_Controls(I) as RtAxis.TRtAxis).RedoZoom();
          }
        }
        SeriesModified();
        if(FHasChildGraphs == true)
        {
          for(I = 0; I < FChildGraphs.Count; I++)
          {
            G = FChildGraphs[I] as TRtGraph2D;
            for(J = 0; J < G.FAxes.Count; J++)
            {
              if(G.FAxes[J] != FPrimaryXAxis)
              {
                (G.FAxes[J] as RtAxis.TRtAxis).RedoZoom();
              }
            }
            G.SeriesModified();
          }
        }
        if(FIsCoupledGraph == true)
        {
          G = ((FPrimaryXAxis as RtAxis.TRtAxis).Parent as TRtGraph2D);
          for(I = 0; I < G.FAxes.Count; I++)
          {
            (G.FAxes[I] as RtAxis.TRtAxis).RedoZoom();
          }
          G.SeriesModified();
          for(I = 0; I < G.FChildGraphs.Count; I++)
          {
            if(G.FChildGraphs[I] != this)
            {
              G1 = (G.FChildGraphs[I] as TRtGraph2D);
              for(J = 0; J < G1.FAxes.Count; J++)
              {
                if(G1.FAxes[J] != FPrimaryXAxis)
                {
                  (G1.FAxes[J] as RtAxis.TRtAxis).RedoZoom();
                }
              }
              G1.SeriesModified();
            }
          }
        }
      }
    }
    // Zoom to specific zoomstage. //
    public void ZoomToStage(int Stage)
    {
      int I, J;
      TRtGraph2D G;
      TRtGraph2D G1;

      // Runs only when a zoom history exists and Stage is below ZoomBufferSize. The stage is then
      // applied across the same set of graphs as ZoomBack.
      if((CanZoomBack == true) && (ZoomBufferSize > Stage))
      {
        for(I = 0; I < ControlCount; I++)
        {
          if(get_Controls(I) is RtAxis.TRtAxis)
          {
            (get_Controls(I) as RtAxis.TRtAxis).ZoomToStage(Stage);
          }
        }
        SeriesModified();
        if(FHasChildGraphs == true)
        {
          for(I = 0; I < FChildGraphs.Count; I++)
          {
            G = FChildGraphs[I] as TRtGraph2D;
            for(J = 0; J < G.FAxes.Count; J++)
            {
              if(G.FAxes[J] != FPrimaryXAxis)
              {
                (G.FAxes[J] as RtAxis.TRtAxis).ZoomToStage(Stage);
              }
            }
            G.SeriesModified();
          }
        }
        if(FIsCoupledGraph == true)
        {
          G = ((FPrimaryXAxis as RtAxis.TRtAxis).Parent as TRtGraph2D);
          for(I = 0; I < G.FAxes.Count; I++)
          {
            (G.FAxes[I] as RtAxis.TRtAxis).ZoomToStage(Stage);
          }
          G.SeriesModified();
          for(I = 0; I < G.FChildGraphs.Count; I++)
          {
            if(G.FChildGraphs[I] != this)
            {
              G1 = (G.FChildGraphs[I] as TRtGraph2D);
              for(J = 0; J < G1.FAxes.Count; J++)
              {
                if(G1.FAxes[J] != FPrimaryXAxis)
                {
                  (G1.FAxes[J] as RtAxis.TRtAxis).ZoomToStage(Stage);
                }
              }
              G1.SeriesModified();
            }
          }
        }
      }
    }
    // Zoom back to original zoom area. //
    public void ZoomReset()
    {
      int I, J;
      TRtGraph2D G;
      TRtGraph2D G1;

      // Unlike ZoomBack there is no history check. Each axis in FAxes gets RangeModified, which is
      // used here to return to the original range.
      for(I = 0; I < FAxes.Count; I++)
      {
        (FAxes[I] as RtAxis.TRtAxis).RangeModified();
      }
      SeriesModified();
      if(FHasChildGraphs == true)
      {
        for(I = 0; I < FChildGraphs.Count; I++)
        {
          G = FChildGraphs[I] as TRtGraph2D;
          for(J = 0; J < G.FAxes.Count; J++)
          {
            if(G.FAxes[J] != FPrimaryXAxis)
            {
              (G.FAxes[J] as RtAxis.TRtAxis).RangeModified();
            }
          }
          G.SeriesModified();
        }
      }
      if(FIsCoupledGraph == true)
      {
        G = ((FPrimaryXAxis as RtAxis.TRtAxis).Parent as TRtGraph2D);
        for(I = 0; I < G.FAxes.Count; I++)
        {
          // In the parent graph, the axis equal to this graph's primary X axis is not reset here.
          if(G.FAxes[I] != FPrimaryXAxis)
          {
            (G.FAxes[I] as RtAxis.TRtAxis).RangeModified();
          }
        }
        G.SeriesModified();
        for(I = 0; I < G.FChildGraphs.Count; I++)
        {
          if(G.FChildGraphs[I] != this)
          {
            G1 = (G.FChildGraphs[I] as TRtGraph2D);
            for(J = 0; J < G1.FAxes.Count; J++)
            {
              if(G1.FAxes[J] != FPrimaryXAxis)
              {
                (G1.FAxes[J] as RtAxis.TRtAxis).RangeModified();
              }
            }
            G1.SeriesModified();
          }
        }
      }
    }
    // Print Graph to printer canvas. //
    public override void PrintTo(TPrinter APrinter, TRect Rect)
    {
      float Scale;
      Graphics Surface;
      Metafile Image;
      float W;
      Graphics G;
      IntPtr TheDc;
      uint DCHandle;
      RectangleF SrcRect = RectangleF.Empty;
      RectangleF DstRect = RectangleF.Empty;
      float W1;
      float H, LeftSide, LeftSide2;

      if(APrinter != null)
      {
        // Held true while the metafile is painted and cleared at the end.
        FDoingMetafile = true;
        SrcRect.X = 0;
        SrcRect.Y = 0;
        LeftSide = ImageGraphLeft();
        LeftSide2 = LeftSide;
        W1 = Width - LeftSide;
        SrcRect.Width = W1;
        SrcRect.Height = ImgageGraphHeight();
        // The screen device context serves as the reference device for the metafile. It must stay
        // obtained until the metafile is freed, and is released just before the surface.
        Surface = CreateGraphics();
        TheDc = Surface.GetHdc();
        Image = new Metafile(TheDc, SrcRect, MetafileFrameUnit.Pixel);
        PaintToImage(Image, -LeftSide2, 0);
        DCHandle = APrinter.Handle;
        G = Graphics.FromHdc(new IntPtr((int)DCHandle));
        // The printer rectangle is fitted with the image's aspect ratio kept and multiplied by the
        // fixed 1/6 factor. Example: rect 1200x600 and image 600x400 give a ratio of 1.5. Since 2
        // is not below 1.5, height = 600/6 = 100, width = 600*1.5/6 = 150, and X = (200 - 150)/2 =
        // 25, which centers it.
        W = Rect.Right - Rect.Left;
        H = Rect.Bottom - Rect.Top;
        Scale = 1.0f / 6;
        W1 = SrcRect.Width / SrcRect.Height;
        // A target wider than the image fills its width and aligns to the top. Otherwise it fills
        // the height and is centered horizontally.
        if(W / H < W1)
        {
          DstRect.Width = W * (Scale);
          DstRect.Height = W / W1 * (Scale);
          DstRect.X = Rect.Left * (Scale);
          DstRect.Y = Rect.Top * (Scale);
        }
        else
        {
          DstRect.Height = H * (Scale);
          DstRect.Width = (H * W1) * (Scale);
          DstRect.X = Rect.Left * (Scale) + ((W * (Scale)) - DstRect.Width) / 2;
          DstRect.Y = Rect.Top * (Scale);
        }
        G.DrawImage(Image, DstRect);
        // Drawing objects are freed before the screen handle is released, and FDoingMetafile is
        // cleared last.
        TObjectHelper.Free(G);
        TObjectHelper.Free(Image);
        Surface.ReleaseHdc(TheDc);
        TObjectHelper.Free(Surface);
        FDoingMetafile = false;
      }
    }
    // Save image. //
    public override void SaveImage(TStream Stream, TRtImageFileFormat Format, [DefaultParameterValue(false)] bool RemoveTransparency, [DefaultParameterValue((TColor)16777215)] TColor TransparentExchangeColor)
    {
      Image Image;
      Graphics G;
      int LeftSide;
      System.Drawing.Rectangle r = System.Drawing.Rectangle.Empty;
      IntPtr TheDc;

      r.X = 0;
      r.Y = 0;
      // The output covers the graph width minus ImageGraphLeft, with ImgageGraphHeight as its
      // height.
      LeftSide = ImageGraphLeft();
      r.Width = Width - LeftSide;
      r.Height = ImgageGraphHeight();
      // For EMF the metafile is recorded straight into Stream against the screen device context,
      // so no bitmap is built.
      if(Format == TRtImageFileFormat.EMF)
      {
        FDoingMetafile = true;
        G = CreateGraphics();
        TheDc = G.GetHdc();
        Image = new Metafile(Stream, TheDc, r, MetafileFrameUnit.Pixel);
        PaintToImage(Image, -LeftSide, 0);
        TObjectHelper.Free(Image);
        G.ReleaseHdc(TheDc);
        TObjectHelper.Free(G);
        FDoingMetafile = false;
      }
      else
      {
        // Other formats paint into a 32-bit ARGB bitmap, which is then encoded into Stream in the
        // chosen format.
        Image = new Bitmap(r.Width, r.Height, PixelFormat.Format32bppArgb);
        G = Graphics.FromImage(Image);
        // With RemoveTransparency the background is filled with TransparentExchangeColor.
        // Otherwise it stays fully transparent, which formats with an alpha channel can keep.
        if(RemoveTransparency == true)
        {
          G.Clear(System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.TColorToARGB(TransparentExchangeColor)));
        }
        else
        {
          G.Clear(System.Drawing.Color.Transparent);
        }
        PaintToImage(Image, -LeftSide, 0);
        switch(Format)
        {
          case TRtImageFileFormat.EMF:
            break;
          case TRtImageFileFormat.BMP:
            Image.Save(Stream, ImageFormat.Bmp);
            break;
          case TRtImageFileFormat.JPEG:
            Image.Save(Stream, ImageFormat.Jpeg);
            break;
          case TRtImageFileFormat.PNG:
            Image.Save(Stream, ImageFormat.Png);
            break;
          case TRtImageFileFormat.GIF:
            Image.Save(Stream, ImageFormat.Gif);
            break;
          case TRtImageFileFormat.TIFF:
            Image.Save(Stream, ImageFormat.Tiff);
            break;
        }
        TObjectHelper.Free(Image);
        TObjectHelper.Free(G);
      }
    }
  }
}
