namespace RtPieDonut
{
using System.Drawing;
using Borland.Delphi;

    ///<summary>TRtPieChart is a descendant of tachart component RtGraph2D.TRtCustomGraph, implementing a color distribution chart with pie, donut or semidonut appearance,
    ///in which the segments' angles depend on their relative values.</summary>
    [TUnitName("RtPieDonut")]
    public partial class TRtPieChart : RtGraph2D.TRtCustomGraph
    {
        /// <summary>Draws a flat pie segment.</summary>
        /// <param name="Graphics">Represents the graphics object created by tachart.</param>
        /// <param name="Pen">Represents the pen used to draw the segment border.</param>
        /// <param name="Brush">Represents the brush used to fill the segment.</param>
        /// <param name="Start">Angle in degrees where segment starts.</param>
        /// <param name="Sweep">Angle in degrees of the sweep of the segment.</param>
        /// <param name="Rect">Bounding rectangle of the pie.</param>
        internal void DrawFlatPie(Graphics Graphics, Pen Pen, Brush Brush, float Start, float Sweep, RectangleF Rect)
        {
            Graphics.FillPie(Brush, Rect.X, Rect.Y, Rect.Width, Rect.Height, Start, Sweep);
            if (this.FSegmentBorder.Visible)
            {
                Graphics.DrawPie(Pen, Rect, Start, Sweep);
            }
            // Shading consists of two overlays on the already filled segment: a linear gradient at
            // 120 degrees, then an elliptical one with centre parameter (0.3, 0.8). The base brush
            // must be filled first.
            if (FPieChartType == TRtPieChartType.ThreeDPie || FPieChartType == TRtPieChartType.ThreeDDonut)
            {
                Brush aux;
                PointF ctr = new PointF();
                // The cast needs unchecked because the constant exceeds int.MaxValue.
                aux = RtDrawing.Units.RtDrawing.LinearBrush(Rect, 120F, 0.5F, 0x30000000, 0x00FFFFFF, unchecked((int)0xF0FFFFFF));
                Graphics.FillPie(aux, Rect.X, Rect.Y, Rect.Width, Rect.Height, Start, Sweep);
                // Each overlay brush is created for this call and freed as soon as it has been
                // used.
                TObjectHelper.Free(aux);
                ctr.X = 0.3F;
                ctr.Y = 0.8F;
                aux = RtDrawing.Units.RtDrawing.EllipticalBrush(Rect, ctr, 0x00FFFFFF, 0x20FFFFFF, unchecked((int)0x90FFFFFF));
                Graphics.FillPie(aux, Rect.X, Rect.Y, Rect.Width, Rect.Height, Start, Sweep);
                TObjectHelper.Free(aux);
            }
        }

        /// <summary>Draws a flat donut segment.</summary>
        /// <param name="Graphics">Represents the graphics object created by tachart.</param>
        /// <param name="Pen">Represents the pen used to draw the segment border.</param>
        /// <param name="Brush">Represents the brush used to fill the segment.</param>
        /// <param name="Start">Angle in degrees where segment starts.</param>
        /// <param name="Sweep">Angle in degrees of the sweep of the segment.</param>
        /// <param name="OuterRect">Bounding rectangle of the outer donut.</param>
        /// <param name="InnerRect">Bounding rectangle of the inner donut.</param>
        internal void DrawFlatDonut(Graphics Graphics, Pen Pen, Brush Brush, float Start, float Sweep, RectangleF OuterRect, RectangleF InnerRect)
        {
            System.Drawing.Drawing2D.GraphicsPath path;

            path = RtPieDonut.Units.RtPieDonut.CreatePath();
            // The outer arc runs forward and the inner arc back with -Sweep, so the path joins
            // outer end to inner start with one radial edge. CloseFigure then adds the other edge.
            path.AddArc(OuterRect, Start, Sweep);
            path.AddArc(InnerRect, Start + Sweep, -Sweep);
            path.CloseFigure();
            Graphics.FillPath(Brush, path);
            if (FSegmentBorder.Visible)
            {
                Graphics.DrawPath(Pen, path);
            }
            if (FPieChartType == TRtPieChartType.ThreeDPie || FPieChartType == TRtPieChartType.ThreeDDonut)
            {
                Brush aux;
                PointF ctr = new PointF();
                // The gradients are laid out on OuterRect, so a donut segment is shaded with the
                // same bounds as a pie of that size.
                aux = RtDrawing.Units.RtDrawing.LinearBrush(OuterRect, 120F, 0.5F, 0x30000000, 0x00FFFFFF, unchecked((int)0xF0FFFFFF));
                Graphics.FillPath(aux, path);
                TObjectHelper.Free(aux);
                ctr.X = 0.3F;
                ctr.Y = 0.8F;
                aux = RtDrawing.Units.RtDrawing.EllipticalBrush(OuterRect, ctr, 0x00FFFFFF, 0x20FFFFFF, unchecked((int)0x90FFFFFF));
                Graphics.FillPath(aux, path);
                TObjectHelper.Free(aux);
            }
            // The path is freed only after both shading passes, which reuse it.
            TObjectHelper.Free(path);
        }

        /// <summary>Draws a 3D pie segment border side.</summary>
        /// <param name="Graphics">Represents the graphics object created by tachart.</param>
        /// <param name="Pen">Represents the pen used to draw the segment border.</param>
        /// <param name="Brush">Represents the brush used to fill the segment.</param>
        /// <param name="Angle">Angle in degrees of the side.</param>
        /// <param name="Rect">Bounding rectangle of the pie.</param>
        internal void Draw3DPieSide(Graphics Graphics, Pen Pen, Brush Brush, float Angle, RectangleF Rect)
        {
            System.Drawing.Drawing2D.LinearGradientBrush aux;
            PointF[] ps = new PointF[4];
            PointF ctr = new PointF();
            float dX = 0;
            float dY = 0;

            // The quad is the centre, the rim point at Angle, and the same two points moved down
            // by F3DPieHeight, since Y grows downward in GDI+.
            ctr.X = (float)(Rect.X + (Rect.Width / 2.0));
            ctr.Y = (float)(Rect.Y + (Rect.Height / 2.0));
            RtPieDonut.Units.RtPieDonut.DeltasFromAngle(Rect, ref dX, ref dY, Angle);
            ps[0].X = ctr.X;
            ps[0].Y = ctr.Y;
            ps[1].X = ctr.X + dX;
            ps[1].Y = ctr.Y + dY;
            ps[2].X = ctr.X + dX;
            ps[2].Y = ctr.Y + dY + this.F3DPieHeight;
            ps[3].X = ctr.X;
            ps[3].Y = ctr.Y + this.F3DPieHeight;
            Graphics.FillPolygon(Brush, ps);
            if (FSegmentBorder.Visible)
            {
                Graphics.DrawPolygon(Pen, ps);
            }
            // The GetSideBrush shading depends on Angle and is layered over the base fill and the
            // border. The brush is freed straight after use.
            aux = RtPieDonut.Units.RtPieDonut.GetSideBrush(Angle, Rect);
            Graphics.FillPolygon(aux, ps);
            TObjectHelper.Free(aux);
        }

        /// <summary>Draws a 3D pie segment side for the segments greater than 180 degrees those need to draw sides for two sweeps.</summary>
        /// <param name="Graphics">Represents the graphics object created by tachart.</param>
        /// <param name="Pen">Represents the pen used to draw the segment border.</param>
        /// <param name="Brush">Represents the brush used to fill the segment.</param>
        /// <param name="Start">Angle in degrees where segment starts.</param>
        /// <param name="Sweep">Angle in degrees of the sweep of the segment.</param>
        /// <param name="Rect">Bounding rectangle of the pie.</param>
        internal void Draw3DPieRoundSide(Graphics Graphics, Pen Pen, Brush Brush, float Start, float Sweep, RectangleF Rect)
        {
            SliceSideFrame PathProps = new SliceSideFrame();

            PathProps.Rect = Rect;
            PathProps.Brush = Brush;
            PathProps.Pen = Pen;
            PathProps.Graphics = Graphics;
            PathProps.dColors = new Color[3 + 1 + 1];
            PathProps.dStart = (float)(RtMath.Units.RtMath.FitTo360Degrees((double)Start));
            PathProps.dStop = (float)(PathProps.dStart + Sweep);
            // The rounded rim is drawn only if the arc touches the front half (0 to 180, below the
            // centre on screen). That happens when the segment starts there or runs past 360 and
            // wraps into it. Example: Start 300 with Sweep 90 gives dStop 390 and is drawn, while
            // Start 200 with Sweep 100 stops at 300 and draws nothing.
            if (PathProps.dStart < 180 || PathProps.dStop > 360)
            {
                PathProps.dPath = RtPieDonut.Units.RtPieDonut.CreatePath();
                DrawRoundSide(this, ref PathProps);
                // DrawRoundSide takes the props by ref, so start and stop are rebuilt from
                // the arguments before the second part. A segment over 180 degrees can meet the
                // front half twice, for example 150 to 420 meets it at 150..180 and at 360..420.
                // This second part is capped at 180.
                if (Sweep > 180)
                {
                    PathProps.dStart = (float)(RtMath.Units.RtMath.FitTo360Degrees((double)Start));
                    PathProps.dStop = (float)(PathProps.dStart + Sweep);
                    if (PathProps.dStart < 180)
                    {
                        if (PathProps.dStop > 90)
                        {
                            PathProps.dStop = (float)180;
                        }
                        else
                        {
                            PathProps.dStop = (float)(PathProps.dStop - 180);
                        }
                        DrawRoundSide(this, ref PathProps);
                    }
                }
                // dPath exists only inside this branch and is freed here.
                TObjectHelper.Free(PathProps.dPath);
            }
        }

        /// <summary>Draws the external sides of a 3D pie.</summary>
        /// <param name="Graphics">Represents the graphics object created by tachart.</param>
        /// <param name="Pen">Represents the pen used to draw the segment border.</param>
        /// <param name="Brush">Represents the brush used to fill the segment.</param>
        /// <param name="Start">Angle in degrees where segment starts.</param>
        /// <param name="Sweep">Angle in degrees of the sweep of the segment.</param>
        /// <param name="Rect">Bounding rectangle of the pie.</param>
        internal void Draw3DPieSides(Graphics Graphics, Pen Pen, Brush Brush, float Start, float Sweep, RectangleF Rect)
        {
            float aAngle;
            float Stop;

            // Radial faces can only be seen where there is a gap, that is an exploded segment or
            // angles adding up to less than 360. In a closed, unexploded pie every radial face
            // lies inside the solid, so none is drawn.
            if (this.FAnyExploded || this.FTotalAngle < 360f)
            {
                aAngle = (float)(RtMath.Units.RtMath.FitTo360Degrees((double)Start));
                Stop = (float)(RtMath.Units.RtMath.FitTo360Degrees((double)(aAngle + Sweep)));
                // Only radial faces turned toward the viewer are drawn. GDI+ angles run clockwise
                // with Y pointing down, so the start face looks toward Start - 90 and faces the
                // front only when the start lies strictly between 90 and 270. The stop face looks
                // toward Stop + 90 and faces the front only when the stop is below 90 or above
                // 270. Example: a start of 180 draws its face, a start of 0 does not.
                if (aAngle > 90 && aAngle < 270)
                {
                    this.Draw3DPieSide(Graphics, Pen, Brush, aAngle, Rect);
                }
                if (Stop < 90 || Stop > 270)
                {
                    this.Draw3DPieSide(Graphics, Pen, Brush, Stop, Rect);
                }
            }
        }

        /// <summary>path is a graphic path which forms the 3D pie to get the pie region.</summary>
        /// <param name="Path">Represents the path object to fill clipping region.</param>
        /// <param name="Start">Angle in degrees where segment starts.</param>
        /// <param name="Sweep">Angle in degrees of the sweep of the segment.</param>
        /// <param name="Rect">Bounding rectangle of the pie.</param>
        internal void Get3DPiePath(System.Drawing.Drawing2D.GraphicsPath Path, float Start, float Sweep, RectangleF Rect)
        {
            float startPoint;
            float stopPoint;
            float arcSweep;
            PointF aCenter = new PointF();
            float lessAngle = 0;
            float gtrAngle = 0;
            PointF P1 = new PointF();
            PointF P2 = new PointF();

            startPoint = (float)(RtMath.Units.RtMath.FitTo360Degrees((double)Start));
            stopPoint = (float)(startPoint + Sweep);
            aCenter.X = (float)(Rect.X + (Rect.Width / 2.0));
            aCenter.Y = (float)(Rect.Y + (Rect.Height / 2.0));
            RtPieDonut.Units.RtPieDonut.DeltasFromAngle(Rect, ref lessAngle, ref gtrAngle, startPoint);
            // The start edge lies on the upper ellipse when the start is above 270 and on the
            // lowered ellipse otherwise.
            if (startPoint > 270)
            {
                P1.Y = aCenter.Y;
                P2.Y = (float)(aCenter.Y + gtrAngle);
            }
            else
            {
                P1.Y = (float)(aCenter.Y + this.F3DPieHeight);
                P2.Y = (float)(aCenter.Y + gtrAngle + this.F3DPieHeight);
            }
            P1.X = aCenter.X;
            P2.X = (float)(aCenter.X + lessAngle);
            Path.AddLine(P1, P2);
            // The first arc is the part of the segment inside 0..180, on the ellipse lowered by
            // F3DPieHeight. Clamping stop to 180 and start to 270 makes the sweep zero or negative
            // when there is no such part, and the arc is then skipped.
            if (stopPoint > 180)
            {
                stopPoint = 180;
            }
            if (startPoint > 270)
            {
                startPoint = 270;
            }
            {
                // An infinite result is raised as OverflowException instead of reaching the path.
                // The same rule holds for every later check of this form.
                var tmpVal =(float)(stopPoint -  startPoint);
                if (!float.IsInfinity(tmpVal))
                {
                    arcSweep = tmpVal;
                }
                else
                {
                    throw new System.OverflowException();
                }
            }
            if (arcSweep > 0)
            {
                Path.AddArc(Rect.X, (float)( Rect.Y + this.F3DPieHeight), Rect.Width, Rect.Height, startPoint, arcSweep);
            }
            {
                var tmpVal =(float)(RtMath.Units.RtMath.FitTo360Degrees((double)Start));
                if (!float.IsInfinity(tmpVal))
                {
                    startPoint = tmpVal;
                }
                else
                {
                    throw new System.OverflowException();
                }
            }
            {
                var tmpVal =(float)(startPoint +  Sweep);
                if (!float.IsInfinity(tmpVal))
                {
                    stopPoint = tmpVal;
                }
                else
                {
                    throw new System.OverflowException();
                }
            }
            // The second arc is the part inside 180..360, on the ellipse that is not lowered.
            if (startPoint < 180)
            {
                startPoint = 180;
            }
            if (stopPoint > 360)
            {
                stopPoint = 360;
            }
            {
                var tmpVal =(float)(stopPoint -  startPoint);
                if (!float.IsInfinity(tmpVal))
                {
                    arcSweep = tmpVal;
                }
                else
                {
                    throw new System.OverflowException();
                }
            }
            if (arcSweep > 0)
            {
                Path.AddArc(Rect, startPoint, arcSweep);
            }
            {
                var tmpVal =(float)(RtMath.Units.RtMath.FitTo360Degrees((double)Start));
                if (!float.IsInfinity(tmpVal))
                {
                    startPoint = tmpVal;
                }
                else
                {
                    throw new System.OverflowException();
                }
            }
            {
                var tmpVal =(float)(startPoint + Sweep);
                if (!float.IsInfinity(tmpVal))
                {
                    stopPoint = tmpVal;
                }
                else
                {
                    throw new System.OverflowException();
                }
            }
            // Whatever runs past 360 wraps back into the front and is added on the lowered
            // ellipse. Angles above 360 go to AddArc unchanged, so Start 300 with Sweep 90 adds
            // 360..390, which traces 0..30.
            if (stopPoint > 360)
            {
                if (startPoint < 360)
                {
                    startPoint = 360;
                }
                {
                    var tmpVal =(float)(stopPoint -  startPoint);
                    if (!float.IsInfinity(tmpVal))
                    {
                        arcSweep = tmpVal;
                    }
                    else
                    {
                        throw new System.OverflowException();
                    }
                }
                if (arcSweep > 0)
                {
                    Path.AddArc(Rect.X, (float)( Rect.Y + this.F3DPieHeight), Rect.Width, Rect.Height, startPoint, arcSweep);
                }
            }
            {
                // Stop is normalised before its edge is placed. The stop edge uses the upper
                // ellipse only for a stop strictly between 180 and 270.
                var tmpVal =(float)(RtMath.Units.RtMath.FitTo360Degrees((double)stopPoint));
                if (!float.IsInfinity(tmpVal))
                {
                    stopPoint = tmpVal;
                }
                else
                {
                    throw new System.OverflowException();
                }
            }
            RtPieDonut.Units.RtPieDonut.DeltasFromAngle(Rect, ref lessAngle, ref gtrAngle, stopPoint);
            if (stopPoint > 180 && stopPoint < 270)
            {
                P1.Y = aCenter.Y;
                P2.Y = (float)(aCenter.Y + gtrAngle);
            }
            else
            {
                P1.Y = (float)(aCenter.Y + this.F3DPieHeight);
                P2.Y = (float)(aCenter.Y + gtrAngle + this.F3DPieHeight);
            }
            P1.X = aCenter.X;
            P2.X = (float)(aCenter.X + lessAngle);
            // This line is added from rim to centre so the outline ends at the point where the
            // start edge began, and CloseFigure joins them.
            Path.AddLine(P2, P1);
            Path.CloseFigure();
        }

        /// <summary>Draws the external sides of a 3D donut.</summary>
        /// <param name="Graphics">Represents the graphics object created by tachart.</param>
        /// <param name="Pen">Represents the pen used to draw the segment border.</param>
        /// <param name="Brush">Represents the brush used to fill the segment.</param>
        /// <param name="Start">Angle in degrees where segment starts.</param>
        /// <param name="Sweep">Angle in degrees of the sweep of the segment.</param>
        /// <param name="OuterRect">Bounding rectangle of the outer donut.</param>
        /// <param name="InnerRect">Bounding rectangle of the inner donut.</param>
        internal void Draw3DDonutSides(Graphics Graphics, Pen Pen, Brush Brush, float Start, float Sweep, RectangleF OuterRect, RectangleF InnerRect)
        {
            // These are the same visibility rules as Draw3DPieSides: a gap must exist, start faces
            // must lie in (90,270), and stop faces must be below 90 or above 270.
            if (this.FAnyExploded || this.FTotalAngle < 360f)
            {
                float aAngle;
                float Stop;

                aAngle = (float)(RtMath.Units.RtMath.FitTo360Degrees((double)Start));
                Stop = (float)(RtMath.Units.RtMath.FitTo360Degrees((double)(aAngle + Sweep)));
                if (aAngle > 90 && aAngle < 270)
                {
                    this.Draw3DDonutSide(Graphics, Pen, Brush, aAngle, OuterRect, InnerRect);
                }
                if (Stop < 90 || Stop > 270)
                {
                    this.Draw3DDonutSide(Graphics, Pen, Brush, Stop, OuterRect, InnerRect);
                }
            }
        }

        /// <summary>Draws a 3D donut segment border side.</summary>
        /// <param name="Graphics">Represents the graphics object created by tachart.</param>
        /// <param name="Pen">Represents the pen used to draw the segment border.</param>
        /// <param name="Brush">Represents the brush used to fill the segment.</param>
        /// <param name="Angle">Angle in degrees of the side.</param>
        /// <param name="OuterRect">Bounding rectangle of the outer donut.</param>
        /// <param name="InnerRect">Bounding rectangle of the inner donut.</param>
        internal void Draw3DDonutSide(Graphics Graphics, Pen Pen, Brush Brush, float Angle, RectangleF OuterRect, RectangleF InnerRect)
        {
            {
                System.Drawing.Drawing2D.LinearGradientBrush aux;
                PointF[] ps = new PointF[4];
                PointF ctr = new PointF();
                float C1DeltaX = 0;
                float C1DeltaY = 0;
                float C2DeltaX = 0;
                float C2DeltaY = 0;

                // Both rim points are offset from the centre of OuterRect, so InnerRect must share
                // that centre.
                ctr.X = (float)(OuterRect.X + (OuterRect.Width / 2.0));
                ctr.Y = (float)(OuterRect.Y + (OuterRect.Height / 2.0));
                RtPieDonut.Units.RtPieDonut.DeltasFromAngle(OuterRect, ref C1DeltaX, ref C1DeltaY, Angle);
                RtPieDonut.Units.RtPieDonut.DeltasFromAngle(InnerRect, ref C2DeltaX, ref C2DeltaY, Angle);
                // The quad runs from the inner rim to the outer rim along Angle, then both points
                // are moved down by F3DPieHeight.
                ps[0].X =  (float)(ctr.X + C2DeltaX);
                ps[0].Y =  (float)(ctr.Y + C2DeltaY);
                ps[1].X =  (float)(ctr.X + C1DeltaX);
                ps[1].Y =  (float)(ctr.Y + C1DeltaY);
                ps[2].X =  (float)(ctr.X + C1DeltaX);
                ps[2].Y =  (float)(ctr.Y + C1DeltaY + this.F3DPieHeight);
                ps[3].X =  (float)(ctr.X + C2DeltaX);
                ps[3].Y =  (float)(ctr.Y + C2DeltaY + this.F3DPieHeight);
                Graphics.FillPolygon(Brush, ps);
                if (FSegmentBorder.Visible)
                {
                    Graphics.DrawPolygon(Pen, ps);
                }
                aux = RtPieDonut.Units.RtPieDonut.GetSideBrush(Angle, OuterRect);
                Graphics.FillPolygon(aux, ps);
                TObjectHelper.Free(aux);
            }
        }

        /// <summary>Draws the internal sides of a 3D donut.</summary>
        /// <param name="Graphics">Represents the graphics object created by tachart.</param>
        /// <param name="Pen">Represents the pen used to draw the segment border.</param>
        /// <param name="Brush">Represents the brush used to fill the segment.</param>
        /// <param name="Start">Angle in degrees where segment starts.</param>
        /// <param name="Sweep">Angle in degrees of the sweep of the segment.</param>
        /// <param name="OuterRect">Bounding rectangle of the outer donut.</param>
        /// <param name="InnerRect">Bounding rectangle of the inner donut.</param>
        internal void Draw3DDonutInnerSide(Graphics Graphics, Pen Pen, Brush Brush, float Start, float Sweep, RectangleF OuterRect, RectangleF InnerRect)
        {
            InnerSideFrame PathProps = new InnerSideFrame();

            PathProps.InnerRect = InnerRect;
            PathProps.Brush = Brush;
            PathProps.Pen = Pen;
            PathProps.Graphics = Graphics;
            PathProps.dColors = new Color[3 + 1 + 1];
            PathProps.dPath = RtPieDonut.Units.RtPieDonut.CreatePath();
            PathProps.dStart = (float)(RtMath.Units.RtMath.FitTo360Degrees((double)Start));
            PathProps.dStop = (float)(PathProps.dStart + Sweep);
            DrawDonutInnerSidePart(this, ref PathProps);
            // The props are passed by ref, so start and stop are rebuilt before a second part is
            // drawn for segments over 180 degrees. Here the stop is normalised before it is tested
            // against 180.
            if (Sweep > 180)
            {
                PathProps.dStart = (float)(RtMath.Units.RtMath.FitTo360Degrees((double)(Start)));
                PathProps.dStop = (float)(RtMath.Units.RtMath.FitTo360Degrees((double)(PathProps.dStart + Sweep)));
                if (PathProps.dStop > 180)
                {
                    if (PathProps.dStart < 180)
                    {
                        PathProps.dStart = (float)(180);
                    }
                    else
                    {
                        PathProps.dStart = (float)(PathProps.dStop - 180);
                    }
                    DrawDonutInnerSidePart(this, ref PathProps);
                }
            }
            {
                // The radial faces are drawn after the inner wall, so they lie over it. Only a
                // start in (90,180) or a normalised stop below 90 gets one. Unlike
                // Draw3DDonutSides, this runs whatever FAnyExploded and FTotalAngle are.
                PathProps.dStart = (float)(RtMath.Units.RtMath.FitTo360Degrees((double)(Start)));
                PathProps.dStop = (float)(PathProps.dStart + Sweep);
                if (PathProps.dStart > 90 && PathProps.dStart < 180)
                {
                    this.Draw3DDonutSide(PathProps.Graphics, PathProps.Pen, PathProps.Brush, PathProps.dStart, OuterRect, PathProps.InnerRect);
                }
                if (RtMath.Units.RtMath.FitTo360Degrees((double)PathProps.dStop) < 90)
                {
                    this.Draw3DDonutSide(PathProps.Graphics, PathProps.Pen, PathProps.Brush, PathProps.dStop, OuterRect, PathProps.InnerRect);
                }
            }
            TObjectHelper.Free(PathProps.dPath);
        }

        /// <summary>Draws the external sides of a 3D donut.</summary>
        /// <param name="Graphics">Represents the graphics object created by tachart.</param>
        /// <param name="Pen">Represents the pen used to draw the segment border.</param>
        /// <param name="Brush">Represents the brush used to fill the segment.</param>
        /// <param name="Start">Angle in degrees where segment starts. </param>
        /// <param name="Sweep">Angle in degrees of the sweep of the segment. </param>
        /// <param name="OuterRect">Bounding rectangle of the outer donut.</param>
        /// <param name="InnerRect">Bounding rectangle of the inner donut.</param>
        internal void Draw3DDonutOuterSide(Graphics Graphics, Pen Pen, Brush Brush, float Start, float Sweep, RectangleF OuterRect, RectangleF InnerRect)
        {
            OuterSideFrame PathProps = new OuterSideFrame();

            PathProps.OuterRect = OuterRect;
            PathProps.Brush = Brush;
            PathProps.Pen = Pen;
            PathProps.Graphics = Graphics;
            PathProps.dColors = new Color[3 + 1 + 1];
            PathProps.dPath = RtPieDonut.Units.RtPieDonut.CreatePath();
            // There is no front-half test here, unlike Draw3DPieRoundSide. The first part always
            // goes to DrawDonutOuterSidePart, and the path is always created and freed.
            PathProps.dStart = (float)(RtMath.Units.RtMath.FitTo360Degrees((double)Start));
            PathProps.dStop = (float)(PathProps.dStart + Sweep);
            DrawDonutOuterSidePart(this, ref PathProps);
            // Start and stop are rebuilt after the by-ref call, and the second part ends at 180 in
            // the same way as the pie rim.
            if (Sweep > 180)
            {
                PathProps.dStart = (float)(RtMath.Units.RtMath.FitTo360Degrees((double)(Start)));
                PathProps.dStop = (float)(PathProps.dStart + Sweep);
                if (PathProps.dStart < 180)
                {
                    if (PathProps.dStop > 90)
                    {
                        PathProps.dStop = (float)(180);
                    }
                    else
                    {
                        PathProps.dStop = (float)(PathProps.dStop - 180);
                    }
                    DrawDonutOuterSidePart(this, ref PathProps);
                }
            }
            TObjectHelper.Free(PathProps.dPath);
        }
    }
}
