/*
 * Draws a horizontal marker line at a data value Y on a graph, with an optional caption, and lets
 * the user drag it vertically. SetHotDelta works out the control's size, the line and caption
 * rectangles in local pixels, and the hot-point offset of the line's centre row. UpdatePosition
 * then maps FY through the Y axis to a pixel row and places the control so that row lands on the
 * line. PaintGr draws the line around the caption, and DoMouseMove turns a drag back into a new
 * value before repositioning. Y and its axis reference are saved to and read from binary streams,
 * XML nodes and INI sections.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Borland.Delphi;
using Borland.Vcl;

using RtRichLabel;
using RtGraph2D;
using RtAxis;
using RtSeries;
using RtMath;
using RtStringFunctions;
using RtStyles;
using RtIO;

namespace RtMarkers
{
[TUnitNameAttribute("RtMarkers")]
public partial class TRtHorizontalMarker : TRtMovable
{
  /// <summary>
  /// Hit-test message id handled by CMHitTest, plus the two results it returns: HTCLIENT counts the
  /// point as part of the marker and HTNOWHERE reports it as outside.
  /// </summary>
  private const int CM_HITTEST = 0xB00A;
  private const int HTNOWHERE  = 0;
  private const int HTCLIENT   = 1;

  /// <summary>
  /// Math.Round rounds midpoints to even, so 2.5 gives 2 and 3.5 gives 4; every pixel value in this
  /// class goes through this rule.
  /// </summary>
  private static int Round(double Value)
  {
    return (int)System.Math.Round(Value);
  }

  /// <summary>
  /// X and Y are ignored; the offset comes from the screen cursor position, so it is not affected
  /// by the control itself moving during the drag.
  /// </summary>
  internal override void DoMouseMove(TShiftState Shift, int X, int Y)
  {
    if (FDragging) {
      int dy = Borland.Vcl.Units.Controls.Mouse.CursorPos.Y - FDragStart.Y;
      FDragPoint.Y = FDragPointStart.Y + dy;
      // The hot row is clamped into the parent: with Parent.Height 200, dragging to 250 gives 199
      // and dragging above the top gives 0.
      FHotPoint = FDragPoint;
      if (FHotPoint.Y < 0)                        FHotPoint.Y = 0;
      else if (FHotPoint.Y > Parent.Height - 1)   FHotPoint.Y = Parent.Height - 1;
      // The clamped FHotPoint feeds the value update, and FSnapToSeries alone chooses which of the
      // two paths runs.
      if (FSnapToSeries) SearchSeriesSnap();
      else               SetRealPoint();
      // The guard keeps the exact FY that snapping or SetRealPoint left.
      FSetting = true;
      // Top is the hot row minus the line's offset inside the control, so the line lands under the
      // cursor: FHotPoint.Y 120 with FHotDelta.Y 7 gives Top 113.
      SetBounds(Left, FHotPoint.Y - FHotDelta.Y, Width, Height);
      FSetting = false;
      // Listeners are told only after bounds and background reflect the new position.
      UpdateBkOnMove();
      if (mMarkerMoving != null) mMarkerMoving(this);
    }
  }

  /// <summary>
  /// With a visible non-empty caption, only points inside the caption or line rectangle report
  /// HTCLIENT and the empty padding reports HTNOWHERE; without a caption the whole control is hit.
  /// </summary>
  [MessageMethodAttribute(CM_HITTEST)]
  public virtual void CMHitTest(ref TWMPosition Message)
  {
    if (FCaptionVisible && (Caption != ""))
    {
      if (RtMath.Units.RtMath.PointInRect(Message.Pos, FCaptionRect)) Message.Result = HTCLIENT; else
      if (RtMath.Units.RtMath.PointInRect(Message.Pos, FLineRect))    Message.Result = HTCLIENT;
      else Message.Result = HTNOWHERE;
    }
    else Message.Result = HTCLIENT;
  }

  /// <summary>
  /// XML layout is a "Location" child holding the axis reference and Y as text; ReadFrom(IXMLNode)
  /// reads the same child and attribute names.
  /// </summary>
  protected internal override void WriteToInner(IXMLNode Node)
  {
    base.WriteToInner(Node);
    var ChldNode = Node.AddChild("Location", -1);
    ChldNode.SetAttribute("YAxis",        RtIO.Units.RtIO.GetComponentRef(YAxis));
    ChldNode.SetAttribute("Y",            RtStringFunctions.Units.RtStringFunctions.DoubleToStr(Y));
  }

  /// <summary>
  /// Starts with a north-south sizing cursor, since the marker only moves vertically, and with the
  /// caption at top right.
  /// </summary>
  public TRtHorizontalMarker(Component AOwner) : base(AOwner)
  {
    Cursor = Borland.Vcl.Units.Controls.crSizeNS;
    FCaptionPosition = TRtContentAlignment.TopRight;
  }

  /// <summary>
  /// The line is skipped only when clipping is on, an axis is set and Y falls outside Start..Stop.
  /// The caption check below ignores FClipToData and hides it whenever Y is outside the axis range.
  /// </summary>
  public override void PaintGr(System.Drawing.Graphics Gr)
  {
    if (!FClipToData || (FYAxis == null) || ((Y >= YAxis.Start) && (Y <= YAxis.Stop)))
    {
      GetClipRect();
      System.Drawing.Pen Pen = Line.GetPen(FClipRect, 0f);
      // When the caption overlaps the line horizontally and straddles the line row (widened by
      // half the pen width), the line is drawn as two pieces around it. With Line.Width 3, caption
      // rows 0..14 and FHotDelta.Y 10, the test gives 14>10 and 1.5<10, so the line is split.
      if (FCaptionVisible && (Caption != "") && (FCaptionRect.Right > FLineRect.Left) &&
         (FCaptionRect.Left < FLineRect.Right) && (FCaptionRect.Bottom + Line.Width / 2d - 1.5 > FHotDelta.Y) &&
         (FCaptionRect.Top - Line.Width / 2d + 3d < FHotDelta.Y))
      {
        if (FLineRect.Left < FCaptionRect.Left)
          Gr.DrawLine(Pen, FLineRect.Left, FHotDelta.Y, FCaptionRect.Left, FHotDelta.Y);
        if (FCaptionRect.Right < FLineRect.Right)
          Gr.DrawLine(Pen, FCaptionRect.Right, FHotDelta.Y, FLineRect.Right, FHotDelta.Y);
      }
      else
        Gr.DrawLine(Pen, FLineRect.Left, FHotDelta.Y, FLineRect.Right, FHotDelta.Y);
      // The pen comes from Line.GetPen per paint and is released here.
      TObjectHelper.Free(Pen);
    }
    if (FCaptionVisible && (Caption != ""))
      if ((FYAxis == null) || ((Y >= YAxis.Start) && (Y <= YAxis.Stop)))
      {
        PaintBack(Gr);
        FCaptionRec.PaintGr(Gr);
      }
  }

  /// <summary>
  /// SetHotDelta must run first because it sets FLeft, FWidth, FHeight and FHotDelta that SetBounds
  /// uses below.
  /// </summary>
  public override void UpdatePosition()
  {
    SetHotDelta();
    // Without an axis the hot row stays tied to the current top, so the control keeps its place.
    if (FYAxis != null) FHotPoint.Y = Round(FYAxis.NumberToWorld(FY));
    else                FHotPoint.Y = FTop + FHotDelta.Y;
    // FSetting is raised around SetBounds, matching DoMouseMove, while the control moves itself.
    FSetting = true;
    SetBounds(FLeft, FHotPoint.Y - FHotDelta.Y, FWidth, FHeight);
    FSetting = false;
  }

  /// <summary>
  /// Only computes layout into fields and never moves the control; callers apply it with SetBounds.
  /// When the caption sticks out to the left, the left edge l moves left and the line rectangle
  /// shifts right. When it sticks out to the right, the width w grows.
  /// </summary>
  public override void SetHotDelta()
  {
    int lw, h, w, l, d;
    int t = Top;
    // The line band is at least 5 px tall: a width of 2.6 rounds to 3 and is raised to 5.
    lw = Round(FLineSettings.Width);
    if (lw < 5) lw = 5;
    h = lw;
    // Clipped to a graph, the marker spans the drawing area; otherwise it spans the parent width,
    // or 300 px with no parent.
    if (FClipToData && (Parent is TRtGraph2D))
    {
      l = Round(((TRtGraph2D)(object)Parent).FDrawingArea.X);
      w = Round(((TRtGraph2D)(object)Parent).FDrawingArea.Width);
    }
    else
    {
      l = 0;
      if (Parent != null) w = Parent.Width;
      else                w = 300;
    }
    FLineRect.Left = 0;
    FLineRect.Right = w;
    if (FCaptionVisible && (Caption != ""))
    {
      // With a vertical caption, CaptionW is its height and CaptionH its width, as the rectangle
      // sums after each switch show.
      if (FCaptionVertical)
      {
        if (CaptionW() > h) h = Round(CaptionW());
        switch (CaptionPosition)
        {
          case TRtContentAlignment.TopLeft:
          case TRtContentAlignment.TopCenter:
          case TRtContentAlignment.TopRight:
            FCaptionRec.Align = TRtContentAlignment.TopLeft;
            // Top placement puts the caption above and the line below it. With DeltaY 4 and lw 5,
            // d = Round(6.5) = 6; if CaptionW is 40, h becomes 46 and the line top 41.
            d = Round(FCaptionDeltaY + lw / 2d);
            FCaptionRec.Y = CaptionW() - CaptionB();
            if (d > 0)
            {
              h = h + d;
              FLineRect.Top = h - lw;
            }
            else
              FLineRect.Top = Round(CaptionW() + FCaptionDeltaY - lw / 2d);
            FCaptionRect.Top = Round(FCaptionRec.Y - CaptionW() + CaptionB());
            break;
          case TRtContentAlignment.MiddleLeft:
          case TRtContentAlignment.MiddleCenter:
          case TRtContentAlignment.MiddleRight:
            FCaptionRec.Align = TRtContentAlignment.TopCenter;
            // If twice the offset of the line from centre exceeds the height, the two no longer
            // fit centred, so the height is rebuilt from half of h plus lw plus the offset.
            d = Round(System.Math.Abs(FCaptionDeltaY) + lw / 2d);
            if (2 * d > h)
            {
              h = Round((h + lw) / 2d + System.Math.Abs(FCaptionDeltaY));
              if (FCaptionDeltaY >= 0)
              {
                FCaptionRec.Y = (float)(CaptionW() / 2d);
                FCaptionRect.Top = 0;
                FLineRect.Top = Round(FCaptionRec.Width / 2d + FCaptionDeltaY);
              }
              else
              {
                FCaptionRec.Y = (float)(lw / 2d - FCaptionDeltaY);
                FCaptionRect.Top = Round(FCaptionRec.Y - FCaptionRec.Width / 2d);
                FLineRect.Top = 0;
              }
            }
            else
            {
              FCaptionRec.Y = (float)(CaptionW() / 2d);
              FCaptionRect.Top = 0;
              FLineRect.Top = Round(CaptionW() / 2d + FCaptionDeltaY);
            }
            break;
          case TRtContentAlignment.BottomLeft:
          case TRtContentAlignment.BottomCenter:
          case TRtContentAlignment.BottomRight:
            FCaptionRec.Align = TRtContentAlignment.TopRight;
            d = Round(FCaptionDeltaY + lw / 2d);
            if (d > 0)
            {
              h = h + d;
              FCaptionRec.Y = (float)(FCaptionDeltaY + lw / 2d + CaptionB());
              FCaptionRect.Top = d;
              FLineRect.Top = 0;
            }
            else
            {
              FCaptionRec.Y = CaptionB();
              FCaptionRect.Top = 0;
              FLineRect.Top = lw / 2 - FCaptionDeltaY;
            }
            break;
        }
        FCaptionRect.Bottom = FCaptionRect.Top + Round(CaptionW());
        FLineRect.Bottom = FLineRect.Top + lw;
        switch (CaptionPosition)
        {
          case TRtContentAlignment.TopLeft:
          case TRtContentAlignment.BottomLeft:
            // A positive DeltaX widens the control and moves it left by that amount so the caption
            // sits before the line. With w 300 and DeltaX 20, w becomes 320 and the line spans
            // 20..320.
            if (FCaptionDeltaX > 0)
            {
              w = w + FCaptionDeltaX;
              l = l - FCaptionDeltaX;
              FLineRect.Left = FCaptionDeltaX;
              FLineRect.Right = w;
              FCaptionRec.X = CaptionB();
              FCaptionRect.Left = 0;
            }
            else
            {
              FCaptionRec.X = (float)((double)(-FCaptionDeltaX) + CaptionB());
              FCaptionRect.Left = -FCaptionDeltaX;
            }
            break;
          case TRtContentAlignment.TopCenter:
          case TRtContentAlignment.MiddleCenter:
          case TRtContentAlignment.BottomCenter:
            FCaptionRec.X = (float)(w / 2d - FCaptionRec.Height / 2d + FCaptionDeltaX);
            FCaptionRect.Left = Round(FCaptionRec.X - CaptionB());
            break;
          case TRtContentAlignment.TopRight:
          case TRtContentAlignment.BottomRight:
            FCaptionRec.X = (float)((double)w - FCaptionRec.Height + FCaptionDeltaX - CaptionB());
            FCaptionRect.Left = Round(FCaptionRec.X - CaptionB());
            // The caption hangs past the line's right end, so a positive DeltaX widens the control
            // to hold it.
            if (FCaptionDeltaX > 0) w = w + FCaptionDeltaX;
            break;
          case TRtContentAlignment.MiddleLeft:
            // MiddleLeft places the caption wholly left of the line, so CaptionH + DeltaX is how
            // far the control must grow leftward.
            d = Round(CaptionH() + FCaptionDeltaX);
            if (d > 0)
            {
              w = w + d;
              l = l - d;
              FLineRect.Left = d;
              FLineRect.Right = w;
              FCaptionRec.X = CaptionB();
              FCaptionRect.Left = 0;
            }
            else
            {
              FCaptionRec.X = (float)((double)(-FCaptionDeltaX) - FCaptionRec.Height);
              FCaptionRect.Left = Round(FCaptionRec.X - CaptionB());
            }
            break;
          case TRtContentAlignment.MiddleRight:
            // MiddleRight starts the caption at w + DeltaX, past the line end, and grows the width
            // only if the caption reaches beyond w.
            FCaptionRec.X = (float)((double)(w + FCaptionDeltaX) + CaptionB());
            FCaptionRect.Left = w + FCaptionDeltaX;
            if ((double)CaptionH() + FCaptionDeltaX > 0)
              w = Round((double)CaptionH() + w + FCaptionDeltaX);
            break;
        }
        FCaptionRect.Right = FCaptionRect.Left + Round(CaptionH());
      }
      else
      {
        // With a horizontal caption, CaptionW is its width and CaptionH its height; the first
        // switch fixes horizontal placement and the second vertical.
        if (CaptionH() > h) h = Round(CaptionH());
        switch (CaptionPosition)
        {
          case TRtContentAlignment.TopLeft:
          case TRtContentAlignment.BottomLeft:
            FCaptionRec.Align = TRtContentAlignment.TopLeft;
            if (FCaptionDeltaX > 0)
            {
              w = w + FCaptionDeltaX;
              l = l - FCaptionDeltaX;
              FLineRect.Left = FCaptionDeltaX;
              FLineRect.Right = w;
              FCaptionRec.X = CaptionB();
              FCaptionRect.Left = 0;
            }
            else
            {
              FCaptionRec.X = (float)((double)(-FCaptionDeltaX) + CaptionB());
              FCaptionRect.Left = -FCaptionDeltaX;
            }
            break;
          case TRtContentAlignment.TopCenter:
          case TRtContentAlignment.MiddleCenter:
          case TRtContentAlignment.BottomCenter:
            FCaptionRec.Align = TRtContentAlignment.TopCenter;
            FCaptionRec.X = (float)(w / 2d + FCaptionDeltaX);
            FCaptionRect.Left = Round(FCaptionRec.X - CaptionW() / 2d);
            break;
          case TRtContentAlignment.TopRight:
          case TRtContentAlignment.BottomRight:
            FCaptionRec.Align = TRtContentAlignment.TopRight;
            FCaptionRec.X = (float)((double)(w + FCaptionDeltaX) - CaptionB());
            FCaptionRect.Left = Round(FCaptionRec.X - CaptionW() + CaptionB());
            if (FCaptionDeltaX > 0) w = w + FCaptionDeltaX;
            break;
          case TRtContentAlignment.MiddleLeft:
            FCaptionRec.Align = TRtContentAlignment.TopRight;
            // Growth to the left for a caption before the line: CaptionW 50 with DeltaX -10 gives
            // d 40, so w grows by 40, l moves left 40 and the line starts at 40.
            d = Round(CaptionW() + FCaptionDeltaX);
            if (d > 0)
            {
              w = w + d;
              l = l - d;
              FLineRect.Left = d;
              FLineRect.Right = w;
              FCaptionRec.X = (float)(CaptionW() - Round(CaptionB()));
              FCaptionRect.Left = 0;
            }
            else
            {
              FCaptionRec.X = (float)(-FCaptionDeltaX - 2d * CaptionB());
              FCaptionRect.Left = Round(-(double)CaptionW() - FCaptionDeltaX - CaptionB());
            }
            break;
          case TRtContentAlignment.MiddleRight:
            FCaptionRec.Align = TRtContentAlignment.TopLeft;
            d = Round(CaptionW() + FCaptionDeltaX);
            FCaptionRec.X = (float)((double)(w + FCaptionDeltaX) + CaptionB());
            FCaptionRect.Left = w + FCaptionDeltaX;
            if (d > 0) w = w + d;
            break;
        }
        FCaptionRect.Right = FCaptionRect.Left + Round(CaptionW());
        switch (CaptionPosition)
        {
          case TRtContentAlignment.TopLeft:
          case TRtContentAlignment.TopCenter:
          case TRtContentAlignment.TopRight:
            if (FCaptionDeltaY > 0) h = h + FCaptionDeltaY;
            FCaptionRec.Y = CaptionB();
            // The line centre sits just below the caption: CaptionH 14, DeltaY 0 and lw 5 give
            // Round(11.5) = 12, minus 1, so the top is 11.
            FLineRect.Top = Round(CaptionH() + FCaptionDeltaY - lw / 2d) - 1;
            break;
          case TRtContentAlignment.MiddleLeft:
          case TRtContentAlignment.MiddleCenter:
          case TRtContentAlignment.MiddleRight:
            // Same fit test as the vertical middle case; a positive DeltaY moves the line below
            // the caption, otherwise the caption is pushed down and the line sits at row 0.
            d = Round(System.Math.Abs(FCaptionDeltaY) + lw / 2d);
            if (2 * d > h)
            {
              h = h / 2 + d + lw;
              if (FCaptionDeltaY > 0)
              {
                FCaptionRec.Y = CaptionB();
                FLineRect.Top = Round((h - lw) / 2d + FCaptionDeltaY);
              }
              else
              {
                FCaptionRec.Y = (float)((double)FCaptionDeltaY + CaptionH() - lw / 2d);
                FLineRect.Top = 0;
              }
            }
            else
            {
              FCaptionRec.Y = CaptionB();
              FLineRect.Top = Round((h - lw) / 2d + FCaptionDeltaY);
            }
            break;
          case TRtContentAlignment.BottomLeft:
          case TRtContentAlignment.BottomCenter:
          case TRtContentAlignment.BottomRight:
            // A DeltaY below minus half the line width puts the caption above the line; otherwise
            // the caption sits below the line and h grows by DeltaY.
            if (FCaptionDeltaY < -lw / 2d)
            {
              if (System.Math.Abs(FCaptionDeltaY) > lw / 2d)
              {
                FCaptionRec.Y = CaptionB();
                FLineRect.Top = -FCaptionDeltaY - lw / 2 + Round(CaptionB());
              }
              else
              {
                FCaptionRec.Y = FCaptionDeltaY;
                FLineRect.Top = 0;
              }
            }
            else
            {
              h = h + FCaptionDeltaY;
              FCaptionRec.Y = (float)((double)(FCaptionDeltaY + lw / 2) + CaptionB());
              FLineRect.Top = 0;
            }
            break;
        }
        FLineRect.Bottom = FLineRect.Top + lw;
        // The caption rectangle is derived from the text origin, so the branches above only need
        // to set FCaptionRec.Y.
        FCaptionRect.Top = Round(FCaptionRec.Y - CaptionB());
        FCaptionRect.Bottom = FCaptionRect.Top + Round(CaptionH());
      }
    }
    else
    {
      // Without a caption the line band fills the whole height h, which equals lw here.
      FLineRect.Top = 0;
      FLineRect.Bottom = h;
    }
    // A drop shadow behind the caption needs 5 extra pixels on both axes.
    if (FDoBack && FDoDropShadow)
    {
      h = h + 5;
      w = w + 5;
    }
    // FTop keeps the top read at entry; only the left edge, size and offsets are recomputed.
    FTop = t;
    FLeft = l;
    FWidth = w;
    FHeight = h;
    // The hot row is the centre of the line band using integer halving: a line top of 11 with lw 5
    // gives 13.
    FHotDelta.Y = FLineRect.Top + lw / 2;
    FHotDelta.X = 0;
    FHotPoint.Y = FTop + FHotDelta.Y;
    FHotPoint.X = FLeft;
  }

  /// <summary>
  /// Binary layout after the base data is the axis reference string, 8 bytes of Y, then one
  /// reserved byte. ReadFrom(TStream) reads in the same order, so any change here must be matched
  /// there.
  /// </summary>
  public override void WriteTo(TStream Stream)
  {
    base.WriteTo(Stream);
    RtIO.Units.RtIO.StringToStream(Stream, RtIO.Units.RtIO.GetComponentRef(YAxis));
    Stream.Write(FY, 8);
    bool Reserved = false;
    Stream.Write(Reserved, 1);
  }

  public override void ReadFrom(TStream Stream)
  {
    base.ReadFrom(Stream);
    // The axis is restored before Y so that setting Y sees the marker's axis.
    YAxis = RtIO.Units.RtIO.GetComponentFromRef(RtIO.Units.RtIO.StringFromStream(Stream)) as TRtAxis;
    double AY = 0;
    Stream.Read(ref AY, 8);
    Y = AY;
    bool Reserved = false;
    Stream.Read(ref Reserved, 1);
  }

  public override void ReadFrom(IXMLNode Node)
  {
    base.ReadFrom(Node);
    var ChldNode = Node.GetChildNodes().GetNode("Location");
    YAxis = RtIO.Units.RtIO.GetComponentFromRef(Convert.ToString(ChldNode.GetAttribute("YAxis"))) as TRtAxis;
    Y = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Convert.ToString(ChldNode.GetAttribute("Y")));
  }

  /// <summary>
  /// INI keys "YAxis" and "Y" must match those read in ReadFrom(TCustomIniFile, string).
  /// </summary>
  public override void WriteTo(TCustomIniFile Ini, string Section)
  {
    base.WriteTo(Ini, Section);
    Ini.WriteString(Section, "YAxis", RtIO.Units.RtIO.GetComponentRef(FYAxis));
    Ini.WriteString(Section, "Y", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(Y));
  }

  public override void ReadFrom(TCustomIniFile Ini, string Section)
  {
    base.ReadFrom(Ini, Section);
    YAxis = RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section, "YAxis", "")) as TRtAxis;
    // The current Y, formatted as text, is the default, so a missing "Y" key leaves the value
    // unchanged.
    Y = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(
          Ini.ReadString(Section, "Y", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(Y)));
  }

  /// <summary>
  /// These redeclarations only forward to the base members, adding Browsable(true) so they show as
  /// properties of this marker.
  /// </summary>
  [Browsable(true)]
  public new TRtSimpleLineSettings Line
  {
    get { return base.Line; }
    set { base.Line = value; }
  }

  [Browsable(true)]
  public new TRtAxis YAxis
  {
    get { return base.YAxis; }
    set { base.YAxis = value; }
  }

  [Browsable(true)]
  public new double Y
  {
    get { return base.Y; }
    set { base.Y = value; }
  }

  /// <summary>
  /// The TRtRichCaption attribute is applied to the property, its getter's return value and its
  /// setter's parameter.
  /// </summary>
  [Browsable(true)]
  [TRtRichCaption]
  public new string Caption
  {
    [return: TRtRichCaption]
    get { return base.Caption; }
    [param: TRtRichCaption]
    set { base.Caption = value; }
  }

  [Browsable(true)]
  public new bool CaptionVisible
  {
    get { return base.CaptionVisible; }
    set { base.CaptionVisible = value; }
  }

  [Browsable(true)]
  public new bool CaptionVertical
  {
    get { return base.CaptionVertical; }
    set { base.CaptionVertical = value; }
  }

  [Browsable(true)]
  public new int CaptionDeltaX
  {
    get { return base.CaptionDeltaX; }
    set { base.CaptionDeltaX = value; }
  }

  [Browsable(true)]
  public new int CaptionDeltaY
  {
    get { return base.CaptionDeltaY; }
    set { base.CaptionDeltaY = value; }
  }

  [Browsable(true)]
  public new TRtContentAlignment CaptionPosition
  {
    get { return base.CaptionPosition; }
    set { base.CaptionPosition = value; }
  }

  [Browsable(true)]
  public new TRtSeries SnappedSeries
  {
    get { return base.SnappedSeries; }
    set { base.SnappedSeries = value; }
  }

  [Browsable(true)]
  public new int SnappedIdx
  {
    get { return base.SnappedIdx; }
    set { base.SnappedIdx = value; }
  }
}

}
