/*
 * Renders chart glyphs and shaded solids with System.Drawing: point symbols, 3D bars, upright and
 * lying cylinders, rounded rectangles with bevels, and a stepped drop shadow. Corners from callers
 * go through OrderedRect, so they may arrive in any order. LinearBrush, RadialBrush and
 * EllipticalBrush return new brushes, which the drawing methods hand to TObjectHelper.Free once
 * done. The cylinder methods shear Gr's transform around a call to MinAngle, whose result is
 * cached in static fields shared by all callers, and put the saved transform back before
 * returning. ExcludeSymbolSpace and DrawShadow change Gr's clip, and those changes stay in effect
 * after they return.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace RtDrawing.Units
{
    public sealed partial class RtDrawing
    {
        /// <summary>
        /// Colour value compared against LineColor in Draw3DBar and both cylinder methods; a
        /// LineColor equal to it skips every outline those methods would draw.
        /// </summary>
        private const int clWhite = 16777215;

        /// <summary>
        /// Cache for MinAngle: the a, b and R of the last computed call, with its result in
        /// LastAngle. All four start at 0, so a first call with a, b and R all 0 returns 0 without
        /// computing anything. The fields are static and shared by every caller.
        /// </summary>
        internal static Single LastA = 0;
        internal static Single LastB = 0;
        internal static Single LastR = 0;
        internal static Single LastAngle = 0;
        /// <summary>
        /// Stops for DrawCylinderVertical's five-colour blends, used for both fill and outline. The
        /// array is read on every call, so changing an entry changes every later cylinder. It must
        /// keep five entries running from 0 to 1 to pair with the five colours.
        /// </summary>
        internal static Single[] VerticalPositions = new Single[5] { 0f, 0.25f, 0.5f, 0.75f, 1f };
        /// <summary>
        /// Same role for DrawCylinderHorizontal; here the highlight colour sits at 0.35 rather than
        /// 0.25 of the gradient.
        /// </summary>
        internal static Single[] HorizontalPositions = new Single[5] { 0f, 0.35f, 0.5f, 0.75f, 1f };
        /// <summary>
        /// Three stops for RadialBrush, pairing with its centre, middle and surround colours in
        /// argument order.
        /// </summary>
        internal static Single[] RadialPositions = new Single[3] { 0f, 0.5f, 1f };
        /// <summary>
        /// Three stops for EllipticalBrush, used the same way.
        /// </summary>
        internal static Single[] EllipticalPositions = new Single[3] { 0f, 0.5f, 1f };

        /// <summary>
        /// Draws one marker centred on (X, Y) whose overall extent is Size. Line shapes (Dot,
        /// Cross, Ex, Star) use only Border. Closed shapes are filled with Fill and then outlined
        /// with Border. A Symbol value with no case below draws nothing.
        /// </summary>
        public static void DrawPointSymbol(System.Drawing.Graphics Gr, System.Drawing.Pen Border, System.Drawing.Brush Fill, [In] Single X, [In] Single Y, [In] Single Size, TRtPointSymbol Symbol)
        {
            float a = 0;
            Single DeltaIndikace = 0;
            Single DeltaYout = 0;
            // b starts as the pen width, with a width of zero or less treated as 1, so the
            // outline's thickness is taken out of Size before the shape is sized.
            float b = Border.Width;
            if (b <= 0f)
            {
                b = 1.0f;
            }
            // a is the half extent left after the pen width; b becomes half the pen width.
            // Example: Size 9 and pen width 1 give a = 4 and b = 0.5, so a Circle is an 8 by 8
            // ellipse centred on (X, Y).
            a = (Single)((Size - b) / 2.0);
            b = (Single)(b / 2.0);
            System.Drawing.PointF[] Points = null;
            switch (Symbol)
            {
                // Dot ignores a and fills a square exactly as wide as the pen, 1 by 1 at offset
                // -0.5 in the example above. It uses the border colour rather than Fill, and the
                // temporary brush is freed at once.
                case TRtPointSymbol.Dot:
                    System.Drawing.SolidBrush DotBrush = new System.Drawing.SolidBrush(Border.Color);
                    Gr.FillRectangle(DotBrush, X - b, Y - b, (float)(b * 2.0), (float)(b * 2.0));
                    TObjectHelper.Free(DotBrush);
                    break;
                // Cross draws four arms of length a from the centre, horizontal and vertical. Ex
                // draws the same arms along the diagonals, so its tips reach (X ± a, Y ± a).
                case TRtPointSymbol.Cross:
                    Gr.DrawLine(Border, X, Y, X + a, Y);
                    Gr.DrawLine(Border, X, Y, X - a, Y);
                    Gr.DrawLine(Border, X, Y, X, Y + a);
                    Gr.DrawLine(Border, X, Y, X, Y - a);
                    break;
                case TRtPointSymbol.Ex:
                    Gr.DrawLine(Border, X, Y, X + a, Y + a);
                    Gr.DrawLine(Border, X, Y, X + a, Y - a);
                    Gr.DrawLine(Border, X, Y, X - a, Y + a);
                    Gr.DrawLine(Border, X, Y, X - a, Y - a);
                    break;
                // Star reuses b for the diagonal offsets, 0.7071067 times a, so the diagonal arms
                // have the same length as the straight ones. With a = 4 the diagonal tips sit
                // about 2.83 across and 2.83 down or up.
                case TRtPointSymbol.Star:
                    b = (Single)((0.7071067 * a));
                    Gr.DrawLine(Border, X, Y, X + a, Y);
                    Gr.DrawLine(Border, X, Y, X - a, Y);
                    Gr.DrawLine(Border, X, Y, X, Y + a);
                    Gr.DrawLine(Border, X, Y, X, Y - a);
                    Gr.DrawLine(Border, X, Y, X + b, Y + b);
                    Gr.DrawLine(Border, X, Y, X + b, Y - b);
                    Gr.DrawLine(Border, X, Y, X - b, Y + b);
                    Gr.DrawLine(Border, X, Y, X - b, Y - b);
                    break;
                // FiveStar lists the ten outline points clockwise from the top tip, using fixed
                // multiples of a: the top tip is 1.08a above the centre and the lower tips 0.82a
                // below it. Points 10 and 11 repeat points 0 and 1, so the first edge is traced
                // again before the polygon closes.
                case TRtPointSymbol.FiveStar:
                    Points = new System.Drawing.PointF[12];
                    Points[0].X = X;
                    Points[0].Y = (Single)(Y - a * 1.08);
                    Points[1].X = (Single)(X + a * 0.27);
                    Points[1].Y = (Single)(Y - a * 0.3);
                    Points[2].X = X + a;
                    Points[2].Y = (Single)(Y - a * 0.3);
                    Points[3].X = (Single)(X + a * 0.4);
                    Points[3].Y = (Single)(Y + a * 0.12);
                    Points[4].X = (Single)(X + a * 0.64);
                    Points[4].Y = (Single)(Y + a * 0.82);
                    Points[5].X = X;
                    Points[5].Y = (Single)(Y + a * 0.4);
                    Points[6].X = (Single)(X - a * 0.64);
                    Points[6].Y = (Single)(Y + a * 0.82);
                    Points[7].X = (Single)(X - a * 0.4);
                    Points[7].Y = (Single)(Y + a * 0.12);
                    Points[8].X = X - a;
                    Points[8].Y = (Single)(Y - a * 0.3);
                    Points[9].X = (Single)(X - a * 0.27);
                    Points[9].Y = (Single)(Y - a * 0.3);
                    Points[10].X = X;
                    Points[10].Y = (Single)(Y - a * 1.08);
                    Points[11].X = (Single)(X + a * 0.27);
                    Points[11].Y = (Single)(Y - a * 0.3);
                    // Fill goes first and the outline second, so the fill does not cover the pen;
                    // this order repeats for every closed shape.
                    Gr.FillPolygon(Fill, Points);
                    Gr.DrawPolygon(Border, Points);
                    break;
                // Circle and Square share the same bounding box, 2a wide and centred on (X, Y).
                case TRtPointSymbol.Circle:
                    Gr.FillEllipse(Fill, X - a, Y - a, (Single)(a * 2.0), (Single)(a * 2.0));
                    Gr.DrawEllipse(Border, X - a, Y - a, (Single)(a * 2.0), (Single)(a * 2.0));
                    break;
                case TRtPointSymbol.Square:
                    Gr.FillRectangle(Fill, X - a, Y - a, (Single)(a * 2.0), (Single)(a * 2.0));
                    Gr.DrawRectangle(Border, X - a, Y - a, (Single)(a * 2.0), (Single)(a * 2.0));
                    break;
                // Diamond joins the four points at distance a above, right of, below and left of
                // the centre. The last two entries repeat the first two, as in FiveStar.
                case TRtPointSymbol.Diamond:
                    Points = new System.Drawing.PointF[6];
                    Points[0].X = X;
                    Points[0].Y = Y - a;
                    Points[1].X = X + a;
                    Points[1].Y = Y;
                    Points[2].X = X;
                    Points[2].Y = Y + a;
                    Points[3].X = X - a;
                    Points[3].Y = Y;
                    Points[4].X = X;
                    Points[4].Y = Y - a;
                    Points[5].X = X + a;
                    Points[5].Y = Y;
                    Gr.FillPolygon(Fill, Points);
                    Gr.DrawPolygon(Border, Points);
                    break;
                // Delta is an upward triangle 2a wide. Its apex is DeltaIndikace (1.0076133 times
                // a) above the centre, and its base is DeltaYout (0.58124 times a) below it. With
                // a = 4 the apex is about 4.03 above and the base about 2.32 below. Points 3 and 4
                // repeat points 0 and 1.
                case TRtPointSymbol.Delta:
                    Points = new System.Drawing.PointF[5];
                    DeltaIndikace = (Single)(a * 1.0076133);
                    DeltaYout = (Single)(a * 0.58124);
                    Points[0].X = X;
                    Points[0].Y = Y - DeltaIndikace;
                    Points[1].X = X + a;
                    Points[1].Y = Y + DeltaYout;
                    Points[2].X = X - a;
                    Points[2].Y = Y + DeltaYout;
                    Points[3].X = X;
                    Points[3].Y = Y - DeltaIndikace;
                    Points[4].X = X + a;
                    Points[4].Y = Y + DeltaYout;
                    Gr.FillPolygon(Fill, Points);
                    Gr.DrawPolygon(Border, Points);
                    break;
                // Nabla mirrors Delta vertically: the base is DeltaYout above the centre and the
                // apex DeltaIndikace below it.
                case TRtPointSymbol.Nabla:
                    Points = new System.Drawing.PointF[5];
                    DeltaIndikace = (Single)(a * 1.0076133);
                    DeltaYout = (Single)(a * 0.58124);
                    Points[0].X = X - a;
                    Points[0].Y = Y - DeltaYout;
                    Points[1].X = X + a;
                    Points[1].Y = Y - DeltaYout;
                    Points[2].X = X;
                    Points[2].Y = Y + DeltaIndikace;
                    Points[3].X = X - a;
                    Points[3].Y = Y - DeltaYout;
                    Points[4].X = X + a;
                    Points[4].Y = Y - DeltaYout;
                    Gr.FillPolygon(Fill, Points);
                    Gr.DrawPolygon(Border, Points);
                    break;
            }
        }

        /// <summary>
        /// Removes a symbol's area from Gr's clip with CombineMode.Exclude, so later drawing on Gr
        /// leaves that area untouched until the caller resets the clip. Only FiveStar, Circle,
        /// Square, Diamond, Delta and Nabla have cases; any other symbol leaves the clip as it was.
        /// </summary>
        public static void ExcludeSymbolSpace(System.Drawing.Graphics Gr, [In] Single X, [In] Single Y, [In] Single Size, TRtPointSymbol Symbol)
        {
            Single DeltaIndikace = 0;
            Single DeltaYout = 0;
            // The half extent always takes 1 off Size, the same as DrawPointSymbol with a pen
            // width of 1, so Size 9 gives a = 4 here whatever pen later draws the symbol.
            Single a = (Single)((Size - 1.0) / 2.0);
            System.Drawing.Drawing2D.GraphicsPath aPath = null;
            System.Drawing.PointF[] Points = null;
            System.Drawing.RectangleF r = new System.Drawing.RectangleF();
            switch (Symbol)
            {
                // The point lists below are copies of those in DrawPointSymbol. A change to a
                // shape there needs the same change here, or the excluded area and the drawn
                // symbol will not match.
                case TRtPointSymbol.FiveStar:
                    Points = new System.Drawing.PointF[12];
                    Points[0].X = X;
                    Points[0].Y = (Single)(Y - a * 1.08);
                    Points[1].X = (Single)(X + a * 0.27);
                    Points[1].Y = (Single)(Y - a * 0.3);
                    Points[2].X = X + a;
                    Points[2].Y = (Single)(Y - a * 0.3);
                    Points[3].X = (Single)(X + a * 0.4);
                    Points[3].Y = (Single)(Y + a * 0.12);
                    Points[4].X = (Single)(X + a * 0.64);
                    Points[4].Y = (Single)(Y + a * 0.82);
                    Points[5].X = X;
                    Points[5].Y = (Single)(Y + a * 0.4);
                    Points[6].X = (Single)(X - a * 0.64);
                    Points[6].Y = (Single)(Y + a * 0.82);
                    Points[7].X = (Single)(X - a * 0.4);
                    Points[7].Y = (Single)(Y + a * 0.12);
                    Points[8].X = X - a;
                    Points[8].Y = (Single)(Y - a * 0.3);
                    Points[9].X = (Single)(X - a * 0.27);
                    Points[9].Y = (Single)(Y - a * 0.3);
                    Points[10].X = X;
                    Points[10].Y = (Single)(Y - a * 1.08);
                    Points[11].X = (Single)(X + a * 0.27);
                    Points[11].Y = (Single)(Y - a * 0.3);
                    aPath = new System.Drawing.Drawing2D.GraphicsPath();
                    aPath.AddPolygon(Points);
                    Gr.SetClip(aPath, System.Drawing.Drawing2D.CombineMode.Exclude);
                    break;
                case TRtPointSymbol.Circle:
                    aPath = new System.Drawing.Drawing2D.GraphicsPath();
                    aPath.AddEllipse(X - a, Y - a, (Single)(a * 2.0), (Single)(a * 2.0));
                    Gr.SetClip(aPath, System.Drawing.Drawing2D.CombineMode.Exclude);
                    break;
                // Square clips by rectangle directly, so aPath stays null and nothing is freed for
                // it.
                case TRtPointSymbol.Square:
                    r.X = X - a;
                    r.Y = Y - a;
                    r.Width = (Single)(a * 2.0);
                    r.Height = (Single)(a * 2.0);
                    Gr.SetClip(r, System.Drawing.Drawing2D.CombineMode.Exclude);
                    break;
                case TRtPointSymbol.Diamond:
                    Points = new System.Drawing.PointF[6];
                    Points[0].X = X;
                    Points[0].Y = Y - a;
                    Points[1].X = X + a;
                    Points[1].Y = Y;
                    Points[2].X = X;
                    Points[2].Y = Y + a;
                    Points[3].X = X - a;
                    Points[3].Y = Y;
                    Points[4].X = X;
                    Points[4].Y = Y - a;
                    Points[5].X = X + a;
                    Points[5].Y = Y;
                    aPath = new System.Drawing.Drawing2D.GraphicsPath();
                    aPath.AddPolygon(Points);
                    Gr.SetClip(aPath, System.Drawing.Drawing2D.CombineMode.Exclude);
                    break;
                case TRtPointSymbol.Delta:
                    Points = new System.Drawing.PointF[5];
                    DeltaIndikace = (Single)(a * 1.0076133);
                    DeltaYout = (Single)(a * 0.58124);
                    Points[0].X = X;
                    Points[0].Y = Y - DeltaIndikace;
                    Points[1].X = X + a;
                    Points[1].Y = Y + DeltaYout;
                    Points[2].X = X - a;
                    Points[2].Y = Y + DeltaYout;
                    Points[3].X = X;
                    Points[3].Y = Y - DeltaIndikace;
                    Points[4].X = X + a;
                    Points[4].Y = Y + DeltaYout;
                    aPath = new System.Drawing.Drawing2D.GraphicsPath();
                    aPath.AddPolygon(Points);
                    Gr.SetClip(aPath, System.Drawing.Drawing2D.CombineMode.Exclude);
                    break;
                case TRtPointSymbol.Nabla:
                    Points = new System.Drawing.PointF[5];
                    DeltaIndikace = (Single)(a * 1.0076133);
                    DeltaYout = (Single)(a * 0.58124);
                    Points[0].X = X - a;
                    Points[0].Y = Y - DeltaYout;
                    Points[1].X = X + a;
                    Points[1].Y = Y - DeltaYout;
                    Points[2].X = X;
                    Points[2].Y = Y + DeltaIndikace;
                    Points[3].X = X - a;
                    Points[3].Y = Y - DeltaYout;
                    Points[4].X = X + a;
                    Points[4].Y = Y - DeltaYout;
                    aPath = new System.Drawing.Drawing2D.GraphicsPath();
                    aPath.AddPolygon(Points);
                    Gr.SetClip(aPath, System.Drawing.Drawing2D.CombineMode.Exclude);
                    break;
            }
            // aPath is set only in the path-based cases, hence the null test.
            if (aPath != null)
            {
                TObjectHelper.Free(aPath);
            }
        }

        /// <summary>
        /// Builds a TRect from two corners given in any order, putting the smaller x in Left and
        /// the smaller y in Top. Example: (10, 5, 2, 8) gives Left 2, Right 10, Top 5, Bottom 8.
        /// Equal coordinates fall to the else branches, which give the same values.
        /// </summary>
        public static TRect OrderedRect(int Left, int Top, int Right, int Bottom)
        {
            Borland.Vcl.TRect Result = new Borland.Vcl.TRect();
            if (Left < Right)
            {
                Result.Left = Left;
                Result.Right = Right;
            }
            else
            {
                Result.Left = Right;
                Result.Right = Left;
            }
            if (Top < Bottom)
            {
                Result.Top = Top;
                Result.Bottom = Bottom;
            }
            else
            {
                Result.Top = Bottom;
                Result.Bottom = Top;
            }
            return Result;
        }

        /// <summary>
        /// Float counterpart that returns position and size instead of edges. X and Y are the
        /// smaller coordinates, and Width and Height the absolute differences. Example: (10, 8, 4,
        /// 2) gives X 4, Y 2, Width 6, Height 6.
        /// </summary>
        public static System.Drawing.RectangleF OrderedRect(Single Left, Single Top, Single Right, Single Bottom)
        {
            System.Drawing.RectangleF Result = new System.Drawing.RectangleF();
            Single fVar0 = (Single)(0.0f);
            Single DeltaWidth = (Single)(0.0f);
            Single DeltaHeight = (Single)(0.0f);
            if (Left < Right)
            {
                Result.X = Left;
                // fVar0 and DeltaWidth only carry the difference across: Width is Right - Left
                // here and Left - Right in the else branch, and the height branches work the same
                // way.
                fVar0 = (Single)((Right - Left));
                DeltaWidth = fVar0;
                fVar0 = DeltaWidth;
                Result.Width = fVar0;
            }
            else
            {
                Result.X = Right;
                fVar0 = (Single)((Left - Right));
                DeltaWidth = fVar0;
                fVar0 = DeltaWidth;
                Result.Width = fVar0;
            }
            if (Top < Bottom)
            {
                Result.Y = Top;
                fVar0 = (Single)((Bottom - Top));
                DeltaHeight = fVar0;
                fVar0 = DeltaHeight;
                Result.Height = fVar0;
            }
            else
            {
                Result.Y = Bottom;
                fVar0 = (Single)((Top - Bottom));
                DeltaHeight = fVar0;
                fVar0 = DeltaHeight;
                Result.Height = fVar0;
            }
            // A zero extent is raised to 0.0001, so callers never get an empty rectangle: (3, 3,
            // 3, 7) gives Width 0.0001 and Height 4. Draw3DBar and both cylinder methods feed this
            // result to gradient brushes.
            if (Result.Height <= 0)
            {
                Result.Height = 0.0001f;
            }
            if (Result.Width <= 0)
            {
                Result.Width = 0.0001f;
            }
            return Result;
        }

        /// <summary>
        /// Converts edge form to position and size without reordering, so a TRect with Right less
        /// than Left yields a negative Width. Corners must already be in order, as OrderedRect
        /// returns them.
        /// </summary>
        public static System.Drawing.RectangleF TRectToRectF(TRect Rect)
        {
            System.Drawing.RectangleF Result = new System.Drawing.RectangleF();
            Single fVar0 = (Rect.Left);
            Result.X = (Single)(fVar0);
            fVar0 = (Rect.Top);
            Result.Y = (Single)(fVar0);
            Result.Width = (Single)((Rect.Right - Rect.Left));
            Result.Height = (Single)((Rect.Bottom - Rect.Top));
            return Result;
        }

        /// <summary>
        /// Shorthand that passes GradStart and GradWidth as 0, so the front gradient spans the bar
        /// itself.
        /// </summary>
        public static void Draw3DBar(System.Drawing.Graphics Gr, [RtGDI.TRtColor] int LineColor, [RtGDI.TRtColor] int FillColor, [In] Single X1, [In] Single Y1, [In] Single X2, [In] Single Y2, [In] Single dX, [In] Single dY)
        {
            Draw3DBar(Gr, LineColor, FillColor, X1, Y1, X2, Y2, dX, dY, 0, 0);
        }

        /// <summary>
        /// Draws a bar between (X1, Y1) and (X2, Y2), with a top face and a right side face
        /// projected |dX| to the right and |dY| upward. Painting order is an optional backing
        /// silhouette, the front rectangle and its outline, the top face and outline, then the side
        /// face and outline, so each later face covers the edges of the earlier ones. When
        /// GradWidth is above 0, the front and top gradients span GradStart to GradStart +
        /// GradWidth instead of the bar's own width.
        /// </summary>
        public static void Draw3DBar(System.Drawing.Graphics Gr, [RtGDI.TRtColor] int LineColor, [RtGDI.TRtColor] int FillColor, [In] Single X1, [In] Single Y1, [In] Single X2, [In] Single Y2, [In] Single dX, [In] Single dY, [In] Single GradStart, [In] Single GradWidth)
        {
            System.Drawing.Brush aBrush = null;
            System.Drawing.RectangleF rBar = new System.Drawing.RectangleF();
            System.Drawing.Pen aPen = null;
            System.Drawing.PointF[] ppTop = new System.Drawing.PointF[4];
            System.Drawing.PointF[] ppFront = new System.Drawing.PointF[4];
            System.Drawing.PointF[] ppSide = new System.Drawing.PointF[6];
            System.Drawing.RectangleF rFront = new System.Drawing.RectangleF();
            System.Drawing.Color[] colors = new System.Drawing.Color[4];
            // Corners may come in any order; rBar is normalised and is at least 0.0001 wide and
            // high.
            rBar = OrderedRect(X1, Y1, X2, Y2);
            rFront = rBar;
            // Only the horizontal span of the gradient rectangle is replaced; Y and Height stay
            // those of the bar.
            if (GradWidth > 0)
            {
                rFront.X = GradStart;
                rFront.Width = GradWidth;
            }
            // Angle 0 makes the front gradient run left to right: Brighten with factor 1.2 at the
            // left edge, the plain colour at the middle, and factor 0.8 at the right.
            aBrush = LinearBrush(rFront, 0, 0.5f, RtGDI.Units.RtGDI.Brighten(FillColor, 1.2f), FillColor, RtGDI.Units.RtGDI.Brighten(FillColor, 0.8f));
            // Only a colour with alpha 255 gets this six-point silhouette, which covers front, top
            // and side at once with the front gradient. With a translucent fill this step is
            // skipped, and those areas are painted only by the face fills below.
            if (RtGDI.Units.RtGDI.GetAlpha(FillColor) == 255)
            {
                ppSide[0].X = rBar.X;
                ppSide[0].Y = rBar.Y;
                // dX and dY are used as absolute values here and everywhere below, so the depth
                // always projects up and to the right whatever their signs. Example: a bar at (10,
                // 20), 30 by 50, with dX -5 and dY 4 gives silhouette corners (10, 20), (15, 16),
                // (45, 16), (45, 66), (40, 70) and (10, 70).
                ppSide[1].X = (Single)((rBar.X + System.Math.Abs((Single)dX)));
                ppSide[1].Y = (Single)((rBar.Y - System.Math.Abs((Single)dY)));
                ppSide[2].X = (Single)((((rBar.X + rBar.Width) + System.Math.Abs((Single)dX))));
                ppSide[2].Y = (Single)((rBar.Y - System.Math.Abs((Single)dY)));
                ppSide[3].X = (Single)(((rBar.X + rBar.Width) + System.Math.Abs((Single)dX)));
                ppSide[3].Y = (Single)(((rBar.Y + rBar.Height) - System.Math.Abs((Single)dY)));
                ppSide[4].X = (Single)(((rBar.X + rBar.Width)));
                ppSide[4].Y = (Single)(((rBar.Y + rBar.Height)));
                ppSide[5].X = rBar.X;
                ppSide[5].Y = (Single)(((rBar.Y + rBar.Height)));
                Gr.FillPolygon(aBrush, ppSide);
            }
            // The front face is filled over the silhouette with the same brush, which is then
            // freed and the variable reused.
            Gr.FillRectangle(aBrush, rBar);
            TObjectHelper.Free(aBrush);
            // The outline uses a gradient pen made from LineColor with the same three factors; the
            // pen and its brush are freed straight after.
            if (LineColor != clWhite)
            {
                aBrush = LinearBrush(rFront, 0, 0.5f, RtGDI.Units.RtGDI.Brighten(LineColor, 1.2f), LineColor, RtGDI.Units.RtGDI.Brighten(LineColor, 0.8f));
                aPen = new System.Drawing.Pen(aBrush);
                Gr.DrawRectangle(aPen, rBar.X, rBar.Y, rBar.Width, rBar.Height);
                TObjectHelper.Free(aPen);
                TObjectHelper.Free(aBrush);
            }
            // ppTop is the top face: the bar's top edge plus that edge shifted by (|dX|, -|dY|).
            // With the example above it is (10, 20), (40, 20), (45, 16), (15, 16).
            ppTop[0].X = rBar.X;
            ppTop[0].Y = rBar.Y;
            ppTop[1].X = (Single)(((rBar.X + rBar.Width)));
            ppTop[1].Y = rBar.Y;
            ppTop[2].X = (Single)((((rBar.X + rBar.Width) + System.Math.Abs((Single)dX))));
            ppTop[2].Y = (Single)((rBar.Y - System.Math.Abs((Single)dY)));
            ppTop[3].X = (Single)((rBar.X + System.Math.Abs((Single)dX)));
            ppTop[3].Y = (Single)((rBar.Y - System.Math.Abs((Single)dY)));
            // ppFront is the same quadrilateral built on rFront, so with a GradStart/GradWidth
            // span the top gradient's shape can differ from the top face it fills.
            ppFront[0].X = rFront.X;
            ppFront[0].Y = rFront.Y;
            ppFront[1].X = (Single)(((rFront.X + rFront.Width)));
            ppFront[1].Y = rFront.Y;
            ppFront[2].X = (Single)((((rFront.X + rFront.Width) + System.Math.Abs((Single)dX))));
            ppFront[2].Y = (Single)((rFront.Y - System.Math.Abs((Single)dY)));
            ppFront[3].X = (Single)((rFront.X + System.Math.Abs((Single)dX)));
            ppFront[3].Y = (Single)((rFront.Y - System.Math.Abs((Single)dY)));
            // A path gradient over ppFront. The centre colour is FillColor under factor 1.325, and
            // the four corners get factors 1.3, 1.2, 1.1 and 1.25 in the order of ppFront's
            // points.
            aBrush = new System.Drawing.Drawing2D.PathGradientBrush(ppFront);
            (aBrush as System.Drawing.Drawing2D.PathGradientBrush).CenterColor = (System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(FillColor, 1.325f)));
            colors[0] = (System.Drawing.Color)(System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(FillColor, 1.3f)));
            colors[1] = (System.Drawing.Color)(System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(FillColor, 1.2f)));
            colors[2] = (System.Drawing.Color)(System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(FillColor, 1.1f)));
            colors[3] = (System.Drawing.Color)(System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(FillColor, 1.25f)));
            (aBrush as System.Drawing.Drawing2D.PathGradientBrush).SurroundColors = colors;
            Gr.FillPolygon(aBrush, ppTop);
            // The same brush object is set to LineColor values only after the top fill, so the
            // fill has already used the FillColor settings. The outline pen is then built from the
            // changed brush.
            if (LineColor != clWhite)
            {
                (aBrush as System.Drawing.Drawing2D.PathGradientBrush).CenterColor = (System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(LineColor, 1.325f)));
                colors[0] = (System.Drawing.Color)(System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(LineColor, 1.3f)));
                colors[1] = (System.Drawing.Color)(System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(LineColor, 1.2f)));
                colors[2] = (System.Drawing.Color)(System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(LineColor, 1.1f)));
                colors[3] = (System.Drawing.Color)(System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(LineColor, 1.25f)));
                (aBrush as System.Drawing.Drawing2D.PathGradientBrush).SurroundColors = colors;
                aPen = new System.Drawing.Pen(aBrush);
                Gr.DrawPolygon(aPen, ppTop);
                TObjectHelper.Free(aPen);
            }
            // Freed whether or not an outline was drawn, since the brush was created in every
            // case.
            TObjectHelper.Free(aBrush);
            // ppTop is reused for the right side face. It runs from the bar's top-right corner to
            // the shifted corner, down by the bar's height, and back to the bottom-right corner.
            ppTop[0].X = (Single)(((rBar.X + rBar.Width)));
            ppTop[0].Y = rBar.Y;
            ppTop[1].X = (Single)((((rBar.X + rBar.Width) + System.Math.Abs((Single)dX))));
            ppTop[1].Y = (Single)((rBar.Y - System.Math.Abs((Single)dY)));
            ppTop[2].X = (Single)((((rBar.X + rBar.Width) + System.Math.Abs((Single)dX))));
            ppTop[2].Y = (Single)((((rBar.Y + rBar.Height) - System.Math.Abs((Single)dY))));
            ppTop[3].X = (Single)(((rBar.X + rBar.Width)));
            ppTop[3].Y = (Single)(((rBar.Y + rBar.Height)));
            // rFront becomes the side face's box, |dX| wide and as high as the bar, so the side
            // gradient spans only the side face's width.
            rFront.X = (Single)(((rBar.X + rBar.Width)));
            rFront.Y = rBar.Y;
            rFront.Width = (Single)((System.Math.Abs((Single)dX)));
            rFront.Height = (Single)((rBar.Height));
            // The side is the darkest face, with factors 0.6, 0.5 and 0.4 from left to right. Its
            // outline repeats those factors on LineColor.
            aBrush = LinearBrush(rFront, 0, 0.5f, RtGDI.Units.RtGDI.Brighten(FillColor, 0.6f), RtGDI.Units.RtGDI.Brighten(FillColor, 0.5f), RtGDI.Units.RtGDI.Brighten(FillColor, 0.4f));
            Gr.FillPolygon(aBrush, ppTop);
            TObjectHelper.Free(aBrush);
            if (LineColor != clWhite)
            {
                aBrush = LinearBrush(rFront, 0, 0.5f, RtGDI.Units.RtGDI.Brighten(LineColor, 0.6f), RtGDI.Units.RtGDI.Brighten(LineColor, 0.5f), RtGDI.Units.RtGDI.Brighten(LineColor, 0.4f));
                aPen = new System.Drawing.Pen(aBrush);
                Gr.DrawPolygon(aPen, ppTop);
                TObjectHelper.Free(aPen);
                TObjectHelper.Free(aBrush);
            }
        }

        /// <summary>
        /// Returns an angle in degrees that the cylinder methods use as the start angle of arcs
        /// drawn under a sheared transform. a and b are the ellipse half axes the caller passes,
        /// and R is the shear factor it passes. The result is cached in LastA, LastB, LastR and
        /// LastAngle.
        /// </summary>
        internal static Single MinAngle(Single a, Single b, Single R)
        {
            double r = 0;
            double Phi = 0;
            double a1 = 0;
            double b1 = 0;
            // Recompute when any of a, b or R differs from the previous call according to
            // SameValue; otherwise the stored LastAngle is returned unchanged.
            if (!Borland.Vcl.Units.Math.SameValue(LastA, a, 0f) || !Borland.Vcl.Units.Math.SameValue(LastB, b, 0f) || !Borland.Vcl.Units.Math.SameValue(LastR, R, 0f))
            {
                LastA = a;
                LastB = b;
                LastR = R;
                // r = R²b² + a². Phi becomes 2π minus twice the angle of the point (a, Rb + √r).
                // The point (a sin Phi, b cos Phi) is then turned back into an angle with
                // ArcTan2(y, x). Example: a = 1, b = 1, R = 0 give r = 1 and Phi = 2π - 2·π/4 =
                // 3π/2, then a1 = -1 and b1 ≈ 0. The result is 180 degrees up to sign, matching
                // the fixed 180 that DrawCylinderVertical uses without shear.
                r = (double)R * (double)R * ((double)b * (double)b) + (double)a * (double)a;
                Phi = 6.283185307179586 - 2 * Borland.Vcl.Units.Math.ArcTan2(R * b + Borland.Delphi.Units.System.Sqrt(r), (double)a);
                a1 = a * Borland.Delphi.Units.System.Sin(Phi);
                b1 = b * Borland.Delphi.Units.System.Cos(Phi);
                Phi = Borland.Vcl.Units.Math.ArcTan2(b1, a1);
                // Stored in degrees via RadToDeg, because the callers pass it to
                // GraphicsPath.AddArc and Graphics.DrawArc, which take degrees.
                LastAngle = (Single)(Borland.Vcl.Units.Math.RadToDeg(Phi));
            }
            Single Result = LastAngle;
            return Result;
        }

        /// <summary>
        /// Draws an upright cylinder in the box between (X1, Y1) and (X2, Y2). Its elliptical top
        /// cap, dY high, sits just above the box top, and a matching bottom arc ends at the box
        /// bottom. All drawing happens in a local frame with its origin at the box's top-left
        /// corner. When dX is above 0 that frame is also sheared horizontally, so the caps lean by
        /// dX. The body gets a five-stop horizontal gradient, followed by the top cap, a highlight
        /// over it, and the outlines unless LineColor equals clWhite.
        /// </summary>
        public static void DrawCylinderVertical(System.Drawing.Graphics Gr, [RtGDI.TRtColor] int LineColor, [RtGDI.TRtColor] int FillColor, [In] Single X1, [In] Single Y1, [In] Single X2, [In] Single Y2, [In] Single dX, [In] Single dY)
        {
            System.Drawing.Drawing2D.GraphicsPath aPath = null;
            System.Drawing.Brush Brush = null;
            System.Drawing.Drawing2D.LinearGradientBrush aBrush = null;
            System.Drawing.Drawing2D.Matrix SaveMatrix = null;
            System.Drawing.Drawing2D.Matrix tMat = null;
            System.Drawing.RectangleF ir = new System.Drawing.RectangleF();
            System.Drawing.RectangleF dr = new System.Drawing.RectangleF();
            System.Drawing.Drawing2D.ColorBlend cb = null;
            System.Drawing.Drawing2D.ColorBlend cbp = null;
            System.Drawing.Color[] colors = new System.Drawing.Color[5];
            System.Drawing.Color[] colors1 = new System.Drawing.Color[5];
            // ir is the body gradient's box at the local origin, widened by dX so the gradient
            // covers the leaning body. dr is the top cap's box, from y = -dY to 0 and as wide as
            // the cylinder.
            System.Drawing.RectangleF aR = OrderedRect(X1, Y1, X2, Y2);
            ir = aR;
            ir.X = 0;
            ir.Y = 0;
            ir.Width = ir.Width + dX;
            dr.X = 0;
            dr.Y = -dY;
            dr.Width = aR.Width;
            dr.Height = dY;
            // The top cap fill runs from factor 0.8 to 1.4 along a 97 degree gradient. aBrush is
            // the matching LineColor gradient for the back half of the cap's outline.
            Brush = new System.Drawing.Drawing2D.LinearGradientBrush(dr, System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(FillColor, 0.8f)), System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(FillColor, 1.4f)), 97f);
            aBrush = new System.Drawing.Drawing2D.LinearGradientBrush(dr, System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(LineColor, 0.8f)), System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(LineColor, 1.4f)), 97f);
            aPath = new System.Drawing.Drawing2D.GraphicsPath();
            cb = new System.Drawing.Drawing2D.ColorBlend();
            cbp = new System.Drawing.Drawing2D.ColorBlend();
            // Body colours across the width are FillColor, factor 1.4 at a quarter, FillColor at
            // the middle, factor 0.6 at three quarters and 0.4 at the right edge, placed at
            // VerticalPositions. Both colour arrays must hold five entries to match those stops.
            colors[0] = System.Drawing.Color.FromArgb(FillColor);
            colors[1] = System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(FillColor, 1.4f));
            colors[2] = System.Drawing.Color.FromArgb(FillColor);
            colors[3] = System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(FillColor, 0.6f));
            colors[4] = System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(FillColor, 0.4f));
            cb.Colors = colors;
            cb.Positions = VerticalPositions;
            // The white start and end colours are overridden by InterpolationColors on the next
            // line.
            System.Drawing.Drawing2D.LinearGradientBrush gcvLatOut = new System.Drawing.Drawing2D.LinearGradientBrush(ir, System.Drawing.Color.White, System.Drawing.Color.White, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
            gcvLatOut.InterpolationColors = cb;
            colors1[0] = System.Drawing.Color.FromArgb(LineColor);
            colors1[1] = System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(LineColor, 1.4f));
            colors1[2] = System.Drawing.Color.FromArgb(LineColor);
            colors1[3] = System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(LineColor, 0.6f));
            colors1[4] = System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(LineColor, 0.4f));
            cbp.Colors = colors1;
            cbp.Positions = VerticalPositions;
            System.Drawing.Drawing2D.LinearGradientBrush gcvLatOutP = new System.Drawing.Drawing2D.LinearGradientBrush(ir, System.Drawing.Color.White, System.Drawing.Color.White, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
            gcvLatOutP.InterpolationColors = cbp;
            // The current transform is saved and put back at the end. A copy gets the translation
            // to the box's top-left corner, so every coordinate below is relative to that corner.
            SaveMatrix = Gr.Transform;
            tMat = SaveMatrix.Clone();
            tMat.Translate(aR.X, aR.Y);
            Single ma = 0;
            Single Phi = 0;
            // With dX above 0, ma = dX / dY and the frame is sheared by -ma. The bottom arc starts
            // at x = aR.Height * ma to offset the shear at that depth, so both caps share one
            // centre line. Example: height 100, dX 10 and dY 20 give ma 0.5. The top cap centre
            // (W/2, -10) and the bottom arc centre (50 + W/2, 90) then both map to x = W/2 + 5.
            if (dX > 0)
            {
                ma = dX / dY;
                tMat.Shear(-ma, 0);
                Gr.Transform = tMat;
                // Phi is the start angle for the lower half of the bottom ellipse under this
                // shear. The same Phi starts the reversed top arc and the back outline arc below.
                Phi = MinAngle((Single)(aR.Width / 2.0), (Single)(dY / 2.0), -ma);
                aPath.AddArc(aR.Height * ma, aR.Height - dY, aR.Width, dY, (Single)(Phi - 180.0), 180);
                // The body gradients get a fresh copy of the saved transform, sheared by +ma, the
                // opposite of the frame's shear.
                tMat = SaveMatrix.Clone();
                tMat.Shear(ma, 0);
                gcvLatOut.Transform = tMat;
                gcvLatOutP.Transform = tMat;
            }
            else
            {
                // Without shear the bottom arc runs from 0 to 180 degrees, its lower half. Phi =
                // 180 makes the top arc and the back outline use plain halves as well.
                Phi = 180;
                Gr.Transform = tMat;
                aPath.AddArc(0, aR.Height - dY, aR.Width, dY, 0, 180);
            }
            // The top arc runs backwards from Phi through the cap's front half. The closed figure
            // is therefore the body's silhouette: bottom curve, left side, front edge of the top
            // cap, right side.
            aPath.AddArc(0, -dY, aR.Width, dY, Phi, -180);
            aPath.CloseFigure();
            // Body first, then the full top cap over it, then the highlight, so the cap hides the
            // body's upper edge.
            Gr.FillPath(gcvLatOut, aPath);
            // Brush is freed right after the cap fill and the variable is reused for the highlight
            // brush, which is freed at the end.
            Gr.FillEllipse(Brush, 0, -dY, aR.Width, dY);
            TObjectHelper.Free(Brush);
            System.Drawing.PointF Highlight = new System.Drawing.PointF();
            Highlight.X = 0.3f;
            Highlight.Y = 0.85f;
            // The highlight brush has its focus 30% across and 85% down the cap's box, uses three
            // fixed colour values, and is laid over the cap.
            Brush = EllipticalBrush(dr, Highlight, 16777215, 1023410175, -1929379841);
            Gr.FillEllipse(Brush, 0, -dY, aR.Width, dY);
            // The body path is outlined with the LineColor gradient pen. The back half of the top
            // cap, from Phi with sweep 180, is drawn with the pen from aBrush; together with the
            // path's front curve this closes the cap's outline.
            if (LineColor != clWhite)
            {
                System.Drawing.Pen aPen = new System.Drawing.Pen(gcvLatOutP);
                Gr.DrawPath(aPen, aPath);
                TObjectHelper.Free(aPen);
                aPen = new System.Drawing.Pen(aBrush);
                Gr.DrawArc(aPen, 0, -dY, aR.Width, dY, Phi, 180);
                TObjectHelper.Free(aPen);
            }
            // Put back the caller's transform before freeing SaveMatrix; everything in between ran
            // in the translated, possibly sheared frame.
            Gr.Transform = SaveMatrix;
            TObjectHelper.Free(SaveMatrix);
            TObjectHelper.Free(Brush);
            TObjectHelper.Free(aBrush);
            TObjectHelper.Free(gcvLatOut);
            TObjectHelper.Free(gcvLatOutP);
            TObjectHelper.Free(aPath);
            TObjectHelper.Free(cb);
            TObjectHelper.Free(cbp);
        }

        /// <summary>
        /// Draws a cylinder lying on its side in the box between (X1, Y1) and (X2, Y2), with
        /// elliptical end caps dX wide. The left cap sits at the box's left edge and the visible
        /// right cap just past the right edge. As in DrawCylinderVertical, drawing happens in a
        /// frame translated to the box's top-left corner, sheared vertically when dY is above 0.
        /// Outlines are skipped when LineColor equals clWhite.
        /// </summary>
        public static void DrawCylinderHorizontal(System.Drawing.Graphics Gr, [RtGDI.TRtColor] int LineColor, [RtGDI.TRtColor] int FillColor, [In] Single X1, [In] Single Y1, [In] Single X2, [In] Single Y2, [In] Single dX, [In] Single dY)
        {
            System.Drawing.Drawing2D.GraphicsPath aPath = null;
            System.Drawing.Drawing2D.LinearGradientBrush Brush = null;
            System.Drawing.Drawing2D.Matrix SaveMatrix = null;
            System.Drawing.Drawing2D.Matrix tMat = null;
            System.Drawing.Pen aPen = null;
            System.Drawing.RectangleF DR = new System.Drawing.RectangleF();
            System.Drawing.Drawing2D.ColorBlend cb = null;
            System.Drawing.Drawing2D.ColorBlend cbp = null;
            System.Drawing.Color[] colors = new System.Drawing.Color[5];
            System.Drawing.Color[] colors1 = new System.Drawing.Color[5];
            // DR is a square at the local origin whose side is the box height plus dY; ap is the
            // same square made dY taller still. They are the boxes for the body's fill and outline
            // gradients.
            System.Drawing.RectangleF aR = OrderedRect(X1, Y1, X2, Y2);
            DR = aR;
            DR.X = 0;
            DR.Y = 0;
            DR.Height = DR.Height + dY;
            DR.Width = DR.Height;
            System.Drawing.RectangleF ap = DR;
            ap.Height = ap.Height + dY;
            aPath = new System.Drawing.Drawing2D.GraphicsPath();
            cb = new System.Drawing.Drawing2D.ColorBlend();
            // Body colours from top to bottom are FillColor, factor 1.4 at 0.35, FillColor at the
            // middle, factor 0.7 at three quarters and 0.4 at the bottom, placed at
            // HorizontalPositions.
            colors[0] = System.Drawing.Color.FromArgb(FillColor);
            colors[1] = System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(FillColor, 1.4f));
            colors[2] = System.Drawing.Color.FromArgb(FillColor);
            colors[3] = System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(FillColor, 0.7f));
            colors[4] = System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(FillColor, 0.4f));
            cb.Colors = colors;
            cb.Positions = HorizontalPositions;
            System.Drawing.RectangleF aRect = new System.Drawing.RectangleF();
            System.Drawing.Drawing2D.LinearGradientBrush gcvCylOut = new System.Drawing.Drawing2D.LinearGradientBrush(DR, System.Drawing.Color.White, System.Drawing.Color.White, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            gcvCylOut.InterpolationColors = cb;
            cbp = new System.Drawing.Drawing2D.ColorBlend();
            colors1[0] = System.Drawing.Color.FromArgb(LineColor);
            colors1[1] = System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(LineColor, 1.4f));
            colors1[2] = System.Drawing.Color.FromArgb(LineColor);
            colors1[3] = System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(LineColor, 0.7f));
            colors1[4] = System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(LineColor, 0.4f));
            cbp.Colors = colors1;
            cbp.Positions = HorizontalPositions;
            System.Drawing.Drawing2D.LinearGradientBrush gcvCylOutP = new System.Drawing.Drawing2D.LinearGradientBrush(ap, System.Drawing.Color.White, System.Drawing.Color.White, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            gcvCylOutP.InterpolationColors = cbp;
            // Saved transform and local frame as in DrawCylinderVertical.
            SaveMatrix = Gr.Transform;
            tMat = SaveMatrix.Clone();
            tMat.Translate(aR.X, aR.Y);
            Single ma = 0;
            Single angle = 0;
            // With dY above 0, ma = dY / dX and the frame is sheared vertically by -ma. The right
            // cap is placed at y = aR.Width * ma to offset that shear. Example: width 100, dX 20
            // and dY 10 give ma 0.5. The left cap centre (10, H/2) and the right cap centre (110,
            // 50 + H/2) then both map to y = H/2 - 5.
            if (dY > 0)
            {
                ma = dY / dX;
                tMat.Shear(0, -ma);
                Gr.Transform = tMat;
                // MinAngle gets the cap's half axes and -1/ma, and 180 is taken off its result.
                // The body path joins the right cap's arc, starting at angle - 180, with the left
                // cap's arc run backwards from angle.
                angle = (Single)(MinAngle((Single)(dX / 2.0), (Single)(aR.Height / 2.0), (Single)(-1.0 / ma)) - 180.0);
                aPath.AddArc(aR.Width, aR.Width * ma, dX, aR.Height, (Single)(angle - 180.0), 180);
                aPath.AddArc(0, 0, dX, aR.Height, angle, -180);
                aPath.CloseFigure();
                tMat = SaveMatrix.Clone();
                tMat.Translate(0, aR.Height);
                // The body gradients sit on a copy of the saved transform that is moved down by
                // the box height and rotated by atan(ma) plus 90 degrees; ma 0.5 gives about
                // 116.57 degrees.
                tMat.Rotate((Single)(Borland.Vcl.Units.Math.RadToDeg(Borland.Delphi.Units.System.ArcTan((double)ma)) + 90.0));
                gcvCylOut.Transform = tMat;
                gcvCylOutP.Transform = tMat;
                aPen = new System.Drawing.Pen(gcvCylOutP);
                // Body first, then the right cap over it with a 20 degree gradient from factor 0.8
                // to 0.4.
                Gr.FillPath(gcvCylOut, aPath);
                aRect.X = aR.Width;
                aRect.Y = aR.Width * ma;
                aRect.Width = dX;
                aRect.Height = aR.Height;
                Brush = new System.Drawing.Drawing2D.LinearGradientBrush(aRect, System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(FillColor, 0.8f)), System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(FillColor, 0.4f)), 20f);
                Gr.FillEllipse(Brush, aRect);
                // The body outline is drawn after the cap fill, so it stays visible along the
                // cap's edge.
                if (LineColor != clWhite)
                {
                    Gr.DrawPath(aPen, aPath);
                }
                TObjectHelper.Free(Brush);
                TObjectHelper.Free(aPen);
                // A second pen, from a LineColor gradient over the cap's box, draws the cap's
                // remaining half, from angle with sweep 180, completing its outline.
                Brush = new System.Drawing.Drawing2D.LinearGradientBrush(aRect, System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(LineColor, 0.8f)), System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(LineColor, 0.4f)), 20f);
                aPen = new System.Drawing.Pen(Brush);
                if (LineColor != clWhite)
                {
                    Gr.DrawArc(aPen, aR.Width, aR.Width * ma, dX, aR.Height, angle, 180);
                }
            }
            else
            {
                // Without shear, the right cap's arc runs from 90 through 180 to 270, its left
                // half. The left cap's arc runs back from 270 through 180 to 90. The path is thus
                // the body from the left cap's outer curve to the right cap's inner curve.
                Gr.Transform = tMat;
                aPath.AddArc(aR.Width, 0, dX, aR.Height, 90, 180);
                aPath.AddArc(0, 0, dX, aR.Height, 270, -180);
                aPath.CloseFigure();
                Gr.FillPath(gcvCylOut, aPath);
                aRect.X = aR.Width;
                aRect.Y = 0;
                aRect.Width = dX;
                aRect.Height = aR.Height;
                Brush = new System.Drawing.Drawing2D.LinearGradientBrush(aRect, System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(FillColor, 0.8f)), System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(FillColor, 0.4f)), 20f);
                Gr.FillEllipse(Brush, aRect);
                aPen = new System.Drawing.Pen(gcvCylOutP);
                if (LineColor != clWhite)
                {
                    Gr.DrawPath(aPen, aPath);
                }
                TObjectHelper.Free(Brush);
                TObjectHelper.Free(aPen);
                Brush = new System.Drawing.Drawing2D.LinearGradientBrush(aRect, System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(LineColor, 0.8f)), System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.Brighten(LineColor, 0.4f)), 20f);
                aPen = new System.Drawing.Pen(Brush);
                if (LineColor != clWhite)
                {
                    // The right half of the right cap, from 270 through 0 to 90, finishes the cap
                    // outline that the path's arc began.
                    Gr.DrawArc(aPen, aR.Width, 0, dX, aR.Height, 270, 180);
                }
            }
            // The caller's transform is put back before SaveMatrix is freed; the pen from
            // whichever branch ran is freed here.
            Gr.Transform = SaveMatrix;
            TObjectHelper.Free(aPen);
            TObjectHelper.Free(SaveMatrix);
            TObjectHelper.Free(Brush);
            TObjectHelper.Free(gcvCylOut);
            TObjectHelper.Free(gcvCylOutP);
            TObjectHelper.Free(aPath);
            TObjectHelper.Free(cb);
        }

        /// <summary>
        /// Returns a new path for a rectangle with rounded corners, which the callers here free.
        /// Rounding is the diameter of each corner arc, so the corner radius is Rounding / 2, and
        /// it is capped at the shorter side. Example: a 100 by 40 rectangle with Rounding 60 uses
        /// 40, giving semicircular ends of radius 20. Rounding 0 or less yields a plain rectangle.
        /// </summary>
        internal static System.Drawing.Drawing2D.GraphicsPath RoundRectPath(System.Drawing.RectangleF Rect, Single Rounding)
        {
            Single DeltaX = 0;
            Single DeltaY = 0;
            System.Drawing.Drawing2D.GraphicsPath Result = new System.Drawing.Drawing2D.GraphicsPath();
            if (Rounding <= 0)
            {
                Result.AddRectangle(Rect);
            }
            else
            {
                Single DeltaRounding = 0;
                if (Rounding > (Borland.Vcl.Units.Math.Min(Rect.Height, Rect.Width)))
                {
                    DeltaRounding = Borland.Vcl.Units.Math.Min(Rect.Height, Rect.Width);
                }
                else
                {
                    DeltaRounding = Rounding;
                }
                // Corners are added top-left, top-right, bottom-right, bottom-left, each a 90
                // degree sweep. Consecutive arcs in one figure are joined by straight lines, and
                // CloseFigure adds the left edge.
                Result.AddArc(Rect.X, Rect.Y, DeltaRounding, DeltaRounding, 180, 90);
                DeltaX = Rect.X + Rect.Width - DeltaRounding;
                Result.AddArc(DeltaX, Rect.Y, DeltaRounding, DeltaRounding, 270, 90);
                DeltaY = Rect.Y + Rect.Height - DeltaRounding;
                Result.AddArc(DeltaX, DeltaY, DeltaRounding, DeltaRounding, 0, 90);
                Result.AddArc(Rect.X, DeltaY, DeltaRounding, DeltaRounding, 90, 90);
                Result.CloseFigure();
            }
            return Result;
        }

        /// <summary>
        /// Returns a new path for a band Width thick along the left and top edges of Rect, ending
        /// at the bottom-left and top-right corners. DrawRoundRect fills it as the upper-left half
        /// of a bevel. Its outer edge follows RoundRectPath's outline for the same Rounding.
        /// </summary>
        internal static System.Drawing.Drawing2D.GraphicsPath RoundRectLeftTop(System.Drawing.RectangleF Rect, Single Rounding, Single Width)
        {
            System.Drawing.Drawing2D.GraphicsPath Result = null;
            System.Drawing.PointF[] Points = new System.Drawing.PointF[6];
            Result = new System.Drawing.Drawing2D.GraphicsPath();
            Single fVar0 = 0;
            Single DeltaX = 0;
            Single DeltaY = 0;
            Single DeltaW = 0;
            // With Rounding no larger than Width, the band is a six-point polygon with square
            // inner corners: outer top-left, outer top-right, three inner points Width in, then
            // outer bottom-left. Example: Rect (0, 0, 100, 40) with Width 1.5 gives (0,0),
            // (100,0), (98.5,1.5), (1.5,1.5), (1.5,38.5), (0,40).
            if (Rounding <= Width)
            {
                Points[0].X = Rect.X;
                Points[0].Y = Rect.Y;
                DeltaX = (Single)((Rect.X + Rect.Width));
                Points[1].X = DeltaX;
                Points[1].Y = Rect.Y;
                DeltaX = (Single)((Rect.X + Rect.Width - Width));
                Points[2].X = DeltaX;
                DeltaY = (Single)((Rect.Y + Width));
                Points[2].Y = DeltaY;
                DeltaY = (Single)((Rect.X + Width));
                Points[3].X = DeltaY;
                DeltaW = (Single)((Rect.Y + Width));
                Points[3].Y = DeltaW;
                DeltaW = (Single)((Rect.X + Width));
                Points[4].X = DeltaW;
                fVar0 = (Single)((Rect.Y + Rect.Height - Width));
                Points[4].Y = fVar0;
                Points[5].X = Rect.X;
                fVar0 = (Single)((Rect.Y + Rect.Height));
                Points[5].Y = fVar0;
                Result.AddLines(Points);
                Result.CloseFigure();
            }
            else
            {
                // Otherwise the inner edge is three arcs of diameter Rounding - Width, inset by
                // Width from the top and left edges and traced from bottom-left up to top-right.
                // The outer edge comes back through three arcs of diameter Rounding with negative
                // sweeps. Example: Rounding 10 with Width 1.5 gives inner arcs 8.5 across.
                fVar0 = (Single)((Rect.X + Width));
                DeltaY = (Single)((Rect.Y + Rect.Height - Rounding + Width));
                Result.AddArc(fVar0, DeltaY, (Single)((Rounding - Width)), (Single)((Rounding - Width)), 90, 90);
                fVar0 = (Single)((Rect.X + Width));
                DeltaY = (Single)((Rect.Y + Width));
                Result.AddArc(fVar0, DeltaY, (Single)((Rounding - Width)), (Single)((Rounding - Width)), 180, 90);
                fVar0 = (Single)((Rect.X + Rect.Width - Rounding + Width));
                DeltaY = (Single)((Rect.Y + Width));
                Result.AddArc(fVar0, DeltaY, (Single)((Rounding - Width)), (Single)((Rounding - Width)), 270, 90);
                fVar0 = (Single)((Rect.X + Rect.Width - Rounding));
                Result.AddArc(fVar0, Rect.Y, Rounding, Rounding, 0, -90);
                Result.AddArc(Rect.X, Rect.Y, Rounding, Rounding, 270, -90);
                fVar0 = (Single)((Rect.Y + Rect.Height - Rounding));
                Result.AddArc(Rect.X, fVar0, Rounding, Rounding, 180, -90);
                Result.CloseFigure();
            }
            return Result;
        }

        /// <summary>
        /// Mirror of RoundRectLeftTop: a band Width thick along the right and bottom edges, from
        /// the top-right to the bottom-left corner. DrawRoundRect fills it as the lower-right half
        /// of a bevel.
        /// </summary>
        internal static System.Drawing.Drawing2D.GraphicsPath RoundRectRightBottom(System.Drawing.RectangleF Rect, Single Rounding, Single Width)
        {
            System.Drawing.Drawing2D.GraphicsPath Result = null;
            Single fVar0 = 0;
            System.Drawing.PointF[] Points = new System.Drawing.PointF[6];
            Result = new System.Drawing.Drawing2D.GraphicsPath();
            // Polygon case: outer bottom-right and top-right, three inner points Width in, then
            // the outer bottom-left. For Rect (0, 0, 100, 40) and Width 1.5 this gives (100,40),
            // (100,0), (98.5,1.5), (98.5,38.5), (1.5,38.5), (0,40).
            if (Rounding <= Width)
            {
                fVar0 = (Single)((Rect.X + Rect.Width));
                Points[0].X = fVar0;
                fVar0 = (Single)((Rect.Y + Rect.Height));
                Points[0].Y = fVar0;
                fVar0 = (Single)((Rect.X + Rect.Width));
                Points[1].X = fVar0;
                Points[1].Y = Rect.Y;
                Single DeltaX = (Single)((Rect.X + Rect.Width - Width));
                Points[2].X = DeltaX;
                fVar0 = (Single)((Rect.Y + Width));
                Points[2].Y = fVar0;
                DeltaX = (Single)((Rect.X + Rect.Width - Width));
                Points[3].X = DeltaX;
                fVar0 = (Single)((Rect.Y + Rect.Height - Width));
                Points[3].Y = fVar0;
                DeltaX = (Single)((Rect.X + Width));
                Points[4].X = DeltaX;
                fVar0 = (Single)((Rect.Y + Rect.Height - Width));
                Points[4].Y = fVar0;
                Points[5].X = Rect.X;
                fVar0 = (Single)((Rect.Y + Rect.Height));
                Points[5].Y = fVar0;
                Result.AddLines(Points);
                Result.CloseFigure();
            }
            else
            {
                // Arc case: the outer edge runs through the top-right, bottom-right and
                // bottom-left arcs of diameter Rounding. The inner edge comes back through arcs of
                // diameter Rounding - Width anchored at the same top-left corners as the outer
                // ones, so their right and bottom extents sit Width inside the rectangle.
                fVar0 = (Single)((Rect.X + Rect.Width - Rounding));
                Result.AddArc(fVar0, Rect.Y, Rounding, Rounding, 270, 90);
                fVar0 = (Single)((Rect.X + Rect.Width - Rounding));
                Single DeltaX = (Single)((Rect.Y + Rect.Height - Rounding));
                Result.AddArc(fVar0, DeltaX, Rounding, Rounding, 0, 90);
                fVar0 = (Single)((Rect.Y + Rect.Height - Rounding));
                Result.AddArc(Rect.X, fVar0, Rounding, Rounding, 90, 90);
                fVar0 = (Single)((Rect.Y + Rect.Height - Rounding));
                DeltaX = (Single)((Rounding - Width));
                Single DeltaY = (Single)((Rounding - Width));
                Result.AddArc(Rect.X, fVar0, DeltaX, DeltaY, 180, -90);
                DeltaX = (Single)((Rect.X + Rect.Width - Rounding));
                DeltaY = (Single)((Rect.Y + Rect.Height - Rounding));
                Single DeltaW = (Single)((Rounding - Width));
                Single DeltaH = (Single)((Rounding - Width));
                Result.AddArc(DeltaX, DeltaY, DeltaW, DeltaH, 90, -90);
                DeltaX = (Single)((Rect.X + Rect.Width - Rounding));
                Single DeltaC = (Single)((Rounding - Width));
                Single DeltaG = (Single)((Rounding - Width));
                Result.AddArc(DeltaX, Rect.Y, DeltaC, DeltaG, 0, -90);
                Result.CloseFigure();
            }
            return Result;
        }

        /// <summary>
        /// Sets the colour of Data.dFill to white at alpha 210, for the lit half of a bevel.
        /// Data.dFill must already hold a brush, as DrawRoundRect ensures before calling.
        /// </summary>
        internal static void SetLightFill([In] ref k Data)
        {
            Data.dFill.Color = System.Drawing.Color.FromArgb(210, 255, 255, 255);
        }

        /// <summary>
        /// Sets the colour of Data.dFill to black at alpha 90, for the shaded half of a bevel; same
        /// precondition as SetLightFill.
        /// </summary>
        internal static void SetDarkFill([In] ref k Data)
        {
            Data.dFill.Color = System.Drawing.Color.FromArgb(90, 0, 0, 0);
        }

        /// <summary>
        /// Draws a filled rounded rectangle with an optional outline, drop shadow and bevel. Frame
        /// overrides the bevel flags: with Frame true, neither Raised nor Lowered has any effect.
        /// Painting order is shadow, fill, outline, then the bevel bands on top.
        /// </summary>
        public static void DrawRoundRect(System.Drawing.Graphics Gr, System.Drawing.Brush Fill, System.Drawing.Pen Border, System.Drawing.RectangleF Rect, Single Rounding, [DefaultParameterValue(true)] bool Frame, [DefaultParameterValue(false)] bool DropShadow, [DefaultParameterValue(false)] bool Raised, [DefaultParameterValue(false)] bool Lowered)
        {
            if (Frame)
            {
                Raised = false;
                Lowered = false;
            }
            k Globals = new k();
            System.Drawing.Drawing2D.GraphicsPath aPath = null;
            // The shadow comes from a throwaway path offset by 5 and 4. DrawShadow keeps it
            // outside the path itself, and the fill is drawn afterwards.
            if (DropShadow)
            {
                aPath = RoundRectPath(Rect, Rounding);
                DrawShadow(Gr, aPath, 5, 4);
                TObjectHelper.Free(aPath);
            }
            System.Drawing.Drawing2D.GraphicsPath ary = null;
            // Square corners are drawn with SmoothingMode.None, and the caller's smoothing mode is
            // put back afterwards.
            if (Rounding <= 0)
            {
                System.Drawing.Drawing2D.SmoothingMode SaveMode = Gr.SmoothingMode;
                Gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                Gr.FillRectangle(Fill, Rect);
                if (Frame)
                {
                    Gr.DrawRectangle(Border, Rect.X, Rect.Y, Rect.Width, Rect.Height);
                }
                Gr.SmoothingMode = SaveMode;
            }
            else
            {
                // Rounding is capped at the width and then at the height, so a 100 by 40 rectangle
                // with Rounding 60 ends with 40. The capped value is also what the bevel bands
                // below receive.
                if (Rounding > Rect.Width)
                {
                    Rounding = (Single)(Rect.Width);
                }
                if (Rounding > Rect.Height)
                {
                    Rounding = (Single)(Rect.Height);
                }
                ary = RoundRectPath(Rect, Rounding);
                Gr.FillPath(Fill, ary);
                if (Frame)
                {
                    Gr.DrawPath(Border, ary);
                }
                TObjectHelper.Free(ary);
            }
            // Bevels are bands 1.5 wide from RoundRectLeftTop and RoundRectRightBottom; with
            // Rounding 1.5 or less, including zero, they take the polygon form. Raised lights the
            // top-left and shades the bottom-right, and Lowered does the reverse.
            if ((Raised || Lowered))
            {
                // The brush starts red, but every branch calls SetLightFill or SetDarkFill before
                // each fill, so that colour is never painted.
                Globals.dFill = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
                if ((Raised && !Lowered))
                {
                    aPath = RoundRectLeftTop(Rect, Rounding, 1.5f);
                    SetLightFill(ref Globals);
                    Gr.FillPath(Globals.dFill, aPath);
                    TObjectHelper.Free(aPath);
                    aPath = RoundRectRightBottom(Rect, Rounding, 1.5f);
                    SetDarkFill(ref Globals);
                    Gr.FillPath(Globals.dFill, aPath);
                    TObjectHelper.Free(aPath);
                }
                if ((Lowered && !Raised))
                {
                    aPath = RoundRectLeftTop(Rect, Rounding, 1.5f);
                    SetDarkFill(ref Globals);
                    Gr.FillPath(Globals.dFill, aPath);
                    TObjectHelper.Free(aPath);
                    aPath = RoundRectRightBottom(Rect, Rounding, 1.5f);
                    SetLightFill(ref Globals);
                    Gr.FillPath(Globals.dFill, aPath);
                    TObjectHelper.Free(aPath);
                }
                // With both flags set, an outer raised bevel is drawn, then a lowered one on a
                // rectangle inset by 1.5 on every side, with the same Rounding. Example: Rect (0,
                // 0, 100, 40) gives an inner rectangle (1.5, 1.5, 97, 37).
                if ((Raised && Lowered))
                {
                    aPath = RoundRectLeftTop(Rect, Rounding, 1.5f);
                    SetLightFill(ref Globals);
                    Gr.FillPath(Globals.dFill, aPath);
                    TObjectHelper.Free(aPath);
                    aPath = RoundRectRightBottom(Rect, Rounding, 1.5f);
                    SetDarkFill(ref Globals);
                    Gr.FillPath(Globals.dFill, aPath);
                    TObjectHelper.Free(aPath);
                    System.Drawing.RectangleF iRect = Rect;
                    Single fVar0 = (Single)((iRect.Width - 3.0));
                    Single fVar1 = (Single)((iRect.Height - 3.0));
                    Single fVar2 = (Single)((iRect.X + 1.5));
                    Single fVar3 = (Single)((iRect.Y + 1.5));
                    iRect.Width = fVar0;
                    iRect.Height = fVar1;
                    iRect.X = fVar2;
                    iRect.Y = fVar3;
                    aPath = RoundRectLeftTop(iRect, Rounding, 1.5f);
                    SetDarkFill(ref Globals);
                    Gr.FillPath(Globals.dFill, aPath);
                    TObjectHelper.Free(aPath);
                    aPath = RoundRectRightBottom(iRect, Rounding, 1.5f);
                    SetLightFill(ref Globals);
                    Gr.FillPath(Globals.dFill, aPath);
                    TObjectHelper.Free(aPath);
                }
                // Freed here inside the bevel branch, since dFill is created only when a bevel is
                // drawn.
                TObjectHelper.Free(Globals.dFill);
            }
        }

        /// <summary>
        /// Returns a new linear gradient brush across View with three colours: FirstColor at the
        /// start, MiddleColor at the fraction Center, and LastColor at the end. Angle is the
        /// gradient direction in degrees, where 0 runs left to right. Center should lie between 0
        /// and 1 so the stops increase. The callers free the brush.
        /// </summary>
        public static System.Drawing.Brush LinearBrush(System.Drawing.RectangleF View, Single Angle, Single Center, [RtGDI.TRtColor] int FirstColor, [RtGDI.TRtColor] int MiddleColor, [RtGDI.TRtColor] int LastColor)
        {
            System.Drawing.Brush Result = null;
            System.Drawing.Drawing2D.ColorBlend cblend = null;
            System.Drawing.Drawing2D.LinearGradientBrush aBrush = null;
            System.Drawing.Color[] colors = new System.Drawing.Color[3];
            float[] fPositions = new float[3];
            fPositions[0] = (Single)(0);
            fPositions[1] = (Single)(Center);
            fPositions[2] = (Single)(1);
            System.Drawing.RectangleF Rect = View;
            // The brush box moves up and left by 1 and grows by 1, so it starts one unit before
            // View while its right and bottom edges stay put. Example: View (10, 20, 30, 40)
            // becomes (9, 19, 31, 41), still ending at x 40 and y 60.
            Rect.Y = (Single)((Rect.Y - 1));
            Rect.Height = (Single)((Rect.Height + 1));
            Rect.X = (Single)((Rect.X - 1));
            Rect.Width = (Single)((Rect.Width + 1));
            aBrush = new System.Drawing.Drawing2D.LinearGradientBrush(Rect, System.Drawing.Color.FromArgb(FirstColor), System.Drawing.Color.FromArgb(LastColor), Angle);
            colors[0] = (System.Drawing.Color)(System.Drawing.Color.FromArgb(FirstColor));
            colors[1] = (System.Drawing.Color)(System.Drawing.Color.FromArgb(MiddleColor));
            colors[2] = (System.Drawing.Color)(System.Drawing.Color.FromArgb(LastColor));
            cblend = new System.Drawing.Drawing2D.ColorBlend();
            cblend.Positions = fPositions;
            cblend.Colors = colors;
            // The InterpolationColors blend replaces the two-colour gradient given to the
            // constructor.
            aBrush.InterpolationColors = cblend;
            Result = aBrush;
            return Result;
        }

        /// <summary>
        /// TRect overload. The rectangle is converted by TRectToRectF, so its corners must already
        /// be in order.
        /// </summary>
        public static System.Drawing.Brush LinearBrush(TRect View, Single Angle, Single Center, [RtGDI.TRtColor] int FirstColor, [RtGDI.TRtColor] int MiddleColor, [RtGDI.TRtColor] int LastColor)
        {
            System.Drawing.Brush Result = null;
            Result = (System.Drawing.Brush)(LinearBrush(TRectToRectF(View), Angle, Center, FirstColor, MiddleColor, LastColor));
            return Result;
        }

        /// <summary>
        /// Returns a new path gradient brush on a circle centred on View, with View's diagonal as
        /// its diameter, so the circle reaches all four corners. Center is a fraction of View:
        /// (0.5, 0.5) puts the brush's centre point in the middle of View and (0, 0) at its
        /// top-left. The three colours go to the stops in RadialPositions.
        /// </summary>
        public static System.Drawing.Brush RadialBrush(System.Drawing.RectangleF View, System.Drawing.PointF Center, [RtGDI.TRtColor] int CenterColor, [RtGDI.TRtColor] int MiddleColor, [RtGDI.TRtColor] int SurroundColor)
        {
            System.Drawing.Brush Result = null;
            Single DeltaCX = 0;
            Single DeltaCY = 0;
            Single HalfWidth = 0;
            Single HalfHeight = 0;
            Single Diameter = 0;
            Single DeltaI = 0;
            Single DeltaF = 0;
            System.Drawing.Drawing2D.ColorBlend cblend = null;
            System.Drawing.Drawing2D.PathGradientBrush pBrush = null;
            System.Drawing.Drawing2D.GraphicsPath aPath = null;
            System.Drawing.RectangleF aRect = new System.Drawing.RectangleF();
            System.Drawing.PointF pCenter = new System.Drawing.PointF();
            System.Drawing.Color[] colors = new System.Drawing.Color[3];
            // Offsets of the centre point from View's middle: a Center.X of 0.75 on a View 60 wide
            // gives +15.
            DeltaCX = (Single)((Center.X - 0.5) * View.Width);
            DeltaCY = (Single)((Center.Y - 0.5) * View.Height);
            HalfWidth = (Single)(View.Width / 2.0);
            HalfHeight = (Single)(View.Height / 2.0);
            // Diameter = 2·√(halfW² + halfH²). Example: View (0, 0, 60, 80) gives halves 30 and
            // 40, diameter 100, and the circle's box (-20, -10, 100, 100).
            Diameter = (Single)(Borland.Delphi.Units.System.Sqrt((double)HalfWidth * HalfWidth + (double)HalfHeight * HalfHeight) * 2.0);
            DeltaI = (Single)((View.Width - Diameter) / 2.0);
            DeltaF = (Single)((View.Height - Diameter) / 2.0);
            pCenter.X = (Single)(View.Width / 2.0 + View.X + DeltaCX);
            pCenter.Y = (Single)(View.Height / 2.0 + View.Y + DeltaCY);
            aRect = new System.Drawing.RectangleF(DeltaI + View.X, DeltaF + View.Y, Diameter, Diameter);
            aPath = new System.Drawing.Drawing2D.GraphicsPath();
            aPath.AddEllipse(aRect);
            pBrush = new System.Drawing.Drawing2D.PathGradientBrush(aPath);
            // Only the focus point follows Center; the boundary circle stays centred on View.
            pBrush.CenterPoint = pCenter;
            colors[0] = (System.Drawing.Color)(System.Drawing.Color.FromArgb(CenterColor));
            colors[1] = (System.Drawing.Color)(System.Drawing.Color.FromArgb(MiddleColor));
            colors[2] = (System.Drawing.Color)(System.Drawing.Color.FromArgb(SurroundColor));
            cblend = new System.Drawing.Drawing2D.ColorBlend();
            // Colours are assigned in argument order to the stops 0, 0.5 and 1.
            cblend.Positions = RadialPositions;
            cblend.Colors = colors;
            pBrush.InterpolationColors = cblend;
            Result = pBrush;
            return Result;
        }

        /// <summary>
        /// TRect overload via TRectToRectF; corners must already be in order.
        /// </summary>
        public static System.Drawing.Brush RadialBrush(TRect View, System.Drawing.PointF Center, [RtGDI.TRtColor] int CenterColor, [RtGDI.TRtColor] int MiddleColor, [RtGDI.TRtColor] int SurroundColor)
        {
            System.Drawing.Brush Result = null;
            Result = (System.Drawing.Brush)(RadialBrush(TRectToRectF(View), Center, CenterColor, MiddleColor, SurroundColor));
            return Result;
        }

        /// <summary>
        /// Like RadialBrush, except that the boundary is an ellipse with View's proportions rather
        /// than a circle. Each axis is View's matching side times √2, so the ellipse passes through
        /// View's four corners. Center is a fraction of View as in RadialBrush, and the colours use
        /// EllipticalPositions.
        /// </summary>
        public static System.Drawing.Brush EllipticalBrush(System.Drawing.RectangleF View, System.Drawing.PointF Center, [RtGDI.TRtColor] int CenterColor, [RtGDI.TRtColor] int MiddleColor, [RtGDI.TRtColor] int SurroundColor)
        {
            Single DeltaR = 0;
            Single DeltaW = 0;
            Single DeltaX = 0;
            Single DeltaY = 0;
            Single DeltaG = 0;
            Single DeltaH = 0;
            System.Drawing.Drawing2D.ColorBlend cblend = null;
            System.Drawing.Drawing2D.PathGradientBrush pBrush = null;
            System.Drawing.Drawing2D.GraphicsPath aPath = null;
            System.Drawing.RectangleF aRect = new System.Drawing.RectangleF();
            System.Drawing.PointF pCenter = new System.Drawing.PointF();
            System.Drawing.Color[] colors = new System.Drawing.Color[3];
            Single aR = (Single)(View.Width / 2.0);
            DeltaR = (Single)((Center.X - 0.5) * View.Width);
            // DeltaW = 2·√(2·aR²). Example: View (0, 0, 60, 20) gives aR 30, a width of about
            // 84.85 and an x offset of about -12.43. Bc 10 gives a height of about 28.28 and a y
            // offset of about -4.14. The corner (60, 20) is 30 and 10 from the centre, and
            // 30²/42.43² + 10²/14.14² ≈ 1.
            DeltaW = (Single)(Borland.Delphi.Units.System.Sqrt((double)aR * aR * 2.0) * 2.0);
            DeltaX = (Single)((View.Width - DeltaW) / 2.0);
            Single Bc = (Single)(View.Height / 2.0);
            DeltaG = (Single)((Center.Y - 0.5) * View.Height);
            DeltaH = (Single)(Borland.Delphi.Units.System.Sqrt((double)Bc * Bc * 2.0) * 2.0);
            DeltaY = (Single)((View.Height - DeltaH) / 2.0);
            // As in RadialBrush, only the focus point follows Center; the boundary ellipse stays
            // centred on View.
            pCenter.X = aR + View.X + DeltaR;
            pCenter.Y = Bc + View.Y + DeltaG;
            aRect = new System.Drawing.RectangleF(DeltaX + View.X, DeltaY + View.Y, DeltaW, DeltaH);
            aPath = new System.Drawing.Drawing2D.GraphicsPath();
            aPath.AddEllipse(aRect);
            pBrush = new System.Drawing.Drawing2D.PathGradientBrush(aPath);
            pBrush.CenterPoint = pCenter;
            colors[0] = (System.Drawing.Color)(System.Drawing.Color.FromArgb(CenterColor));
            colors[1] = (System.Drawing.Color)(System.Drawing.Color.FromArgb(MiddleColor));
            colors[2] = (System.Drawing.Color)(System.Drawing.Color.FromArgb(SurroundColor));
            cblend = new System.Drawing.Drawing2D.ColorBlend();
            cblend.Positions = EllipticalPositions;
            cblend.Colors = colors;
            pBrush.InterpolationColors = cblend;
            return (System.Drawing.Brush)(pBrush);
        }

        /// <summary>
        /// TRect overload via TRectToRectF; corners must already be in order.
        /// </summary>
        public static System.Drawing.Brush EllipticalBrush(TRect View, System.Drawing.PointF Center, [RtGDI.TRtColor] int CenterColor, [RtGDI.TRtColor] int MiddleColor, [RtGDI.TRtColor] int SurroundColor)
        {
            System.Drawing.Brush Result = null;
            Result = (System.Drawing.Brush)(EllipticalBrush(TRectToRectF(View), Center, CenterColor, MiddleColor, SurroundColor));
            return Result;
        }

        /// <summary>
        /// Draws a soft shadow of aPath offset by (DeltaX, DeltaY). It moves the path in
        /// round(DeltaX) equal steps and fills a translucent black copy at each one, with Gr
        /// clipped to exclude the path's starting area. aPath is transformed in place and ends back
        /// at its starting position.
        /// </summary>
        public static void DrawShadow(System.Drawing.Graphics Gr, System.Drawing.Drawing2D.GraphicsPath aPath, Single DeltaX, Single DeltaY)
        {
            Single fVar0 = 0;
            System.Drawing.Drawing2D.Matrix aMatrix = new System.Drawing.Drawing2D.Matrix();
            Single aDeltaX = (Single)(DeltaX);
            int Steps = 0;
            // Steps comes from rounding DeltaX and sets both the per-step offset and the alpha.
            // Example: DeltaX 5 and DeltaY 4 give 5 steps of (1, 0.8) and an alpha of 255 / 5 = 51
            // in integer division.
            Steps = (int)System.Math.Round((double)aDeltaX);
            fVar0 = (Single)((double)aDeltaX / Steps);
            aDeltaX = fVar0;
            fVar0 = (Single)((double)DeltaY / Steps);
            DeltaY = fVar0;
            aMatrix.Translate(aDeltaX, DeltaY);
            System.Drawing.SolidBrush BMain = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb((255 / Steps), 0, 0, 0));
            try
            {
                // The exclusion uses the path before it moves, so only the part of each copy
                // outside the shape is painted.
                Gr.SetClip(aPath, System.Drawing.Drawing2D.CombineMode.Exclude);
                // The loop runs Steps + 1 times, and each pass moves the path one more step before
                // filling. In the example the copies lie at offsets from (1, 0.8) up to (6, 4.8),
                // and where several translucent copies overlap the shadow is darker.
                for (int Step = 0; Step <= Steps; Step = Step + 1)
                {
                    aPath.Transform(aMatrix);
                    Gr.FillPath(BMain, aPath);
                }
                // A translation of -(Steps + 2) steps is added to the matrix that already holds
                // one step. The net move of -(Steps + 1) steps undoes the loop's Steps + 1 moves:
                // -6 and -4.8 in the example.
                fVar0 = (Single)(-(double)aDeltaX * (Steps + 2));
                aDeltaX = fVar0;
                fVar0 = (Single)(-(double)DeltaY * (Steps + 2));
                DeltaY = fVar0;
                aMatrix.Translate(aDeltaX, DeltaY);
                aPath.Transform(aMatrix);
                // Xor with the path, now back at its start, adds the area excluded above back into
                // Gr's clip.
                Gr.SetClip(aPath, System.Drawing.Drawing2D.CombineMode.Xor);
            }
            finally
            {
                // The brush and matrix are freed even if a drawing call throws.
                TObjectHelper.Free(BMain);
                TObjectHelper.Free(aMatrix);
            }
        }

        /// <summary>
        /// On each axis, a hit occurs when One's span and Two's span share a point, edges
        /// included. The result is true only when both axes hit.
        /// </summary>
        public static bool RectanglesOverlaping(System.Drawing.RectangleF One, System.Drawing.RectangleF Two)
        {
            int i = 0;
            // Example: One (0, 0, 10, 10) and Two (10, 0, 5, 5) touch at x = 10, since 0 <= 15 and
            // 10 >= 10, so the x test passes. Negative widths or heights are used as given, not
            // reordered.
            if (One.X <= Two.X + Two.Width && One.X + One.Width >= Two.X)
            {
                i = 1;
            }
            else
            {
                i = 0;
            }
            bool Result = i != 0;
            bool fpOrResult = false;
            int j = 0;
            if (One.Y <= Two.Y + Two.Height && One.Y + One.Height >= Two.Y)
            {
                j = 1;
            }
            else
            {
                j = 0;
            }
            fpOrResult = j != 0;
            bool Overlaping = Result & fpOrResult;
            return Overlaping;
        }
    }
}
