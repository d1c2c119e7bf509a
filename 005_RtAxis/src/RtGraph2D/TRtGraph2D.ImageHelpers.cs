/*
 * Renders a 2D graph and its child overlays onto a drawing surface for image or metafile output,
 * and finds the leftmost left-side axis when an image frame is laid out. PaintMetaContents raises
 * AGraph's image flags while it paints, then clears them.
 */
using System;
using Borland.Delphi.System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.StdCtrls;
using RtGraph;
using RtFunctionTypes;
using RtFunc;
using RtSurface;
using RtAxis;
using Borland.Vcl.Buttons;
using RtErrLog;
using RtString;
using RtCodes;
using RtFileFuncs;
using RtCol;
using RtMarkers;
using RtRichLabel;

namespace RtGraph2D
{
  public partial class TRtGraph2D : TRtCustomGraph
  {
    /// <summary>
    /// AGraph takes Self's metafile flag, so both graphs render in the same mode during this paint.
    /// </summary>
    private static void PaintMetaContents([System.Runtime.InteropServices.In] ref PaintMetaRec Rec, [System.Runtime.InteropServices.In] TRtGraph2D Self, RtGraph2D.TRtGraph2D AGraph)
    {
      AGraph.FDoingImage = true;
      AGraph.FDoingMetafile = Self.FDoingMetafile;
      AGraph.PaintGr(Rec.dMeta);
      System.Int32 Loop, Stop;
      Borland.Vcl.TControl YControl;
      Borland.Vcl.TControl XControl;
      // The untranslated transform is kept so each child is offset from the graph's origin.
      System.Drawing.Drawing2D.Matrix SavedTransform = Rec.dMeta.Transform.Clone();
      int StopAfter;
      Stop = AGraph.ControlCount - 1;
      Loop = 0;
      if (Stop >= Loop)
      {
        StopAfter = Stop + 1;
        do
        {
          // The transform is reset before each child; otherwise offsets would pile up, and a child
          // at Left 30 after one at Left 10 would draw at 40.
          Rec.dMeta.Transform = SavedTransform;
          XControl = AGraph.get_Controls(Loop);
          YControl = AGraph.get_Controls(Loop);
          Rec.dMeta.TranslateTransform(XControl.Left, YControl.Top);
          // Only visible movable markers and rich labels are painted; other child controls are
          // skipped.
          if (AGraph.get_Controls(Loop) is RtMarkers.TRtMovable)
          {
            RtMarkers.TRtMovable Cont;
            Cont = ((RtMarkers.TRtMovable)AGraph.get_Controls(Loop));
            if (Cont.Visible)
            {
              Cont.PaintGr(Rec.dMeta);
            }

          }
          else
          {
            if (AGraph.get_Controls(Loop) is RtRichLabel.TRtRichLabel)
            {
              RtRichLabel.TRtRichLabel Cont;
              Cont = ((RtRichLabel.TRtRichLabel)AGraph.get_Controls(Loop));
              if (Cont.Visible)
              {
                Cont.PaintGr(Rec.dMeta);
              }

            }
          }

          Loop = Loop + 1;
        }
        while (!(Loop == StopAfter));
      }

      Rec.dMeta.Transform = SavedTransform;
      Borland.Delphi.TObjectHelper.Free(SavedTransform);
      // Both flags end false, whatever Self's metafile flag was.
      AGraph.FDoingImage = false;
      AGraph.FDoingMetafile = false;
    }

    /// <summary>
    /// Rec.Result must be seeded by the caller and can only decrease: from 50, left axes at 40 and
    /// 20 give 20. With no axes, or no left axis, Result is unchanged.
    /// </summary>
    private static void ScanLeftAxes([System.Runtime.InteropServices.In] ref ImageGraphLeftFrame Rec, RtGraph2D.TRtGraph2D AGraph)
    {
      System.Int32 Loop, Stop;
      RtAxis.TRtAxis Axis;
      System.Int32 AxisLeft;
      Stop = AGraph.FAxes.Count - 1;
      Loop = 0;
      if (Stop >= Loop)
      {
        do
        {
          Axis = AGraph.FAxes.get_Items(Loop) as RtAxis.TRtAxis;
          if (Axis.Position == RtAxis.TRtAxisPosition.Left)
          {
            AxisLeft = Axis.Left;
            if (AxisLeft < Rec.Result)
            {
              Rec.Result = Axis.Left;
            }

          }

          Loop = Loop + 1;
        }
        while (Loop != Stop + 1);
      }

    }

  }

}
