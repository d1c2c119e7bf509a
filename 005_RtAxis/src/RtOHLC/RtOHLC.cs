/*
 * Provides two chart series, TRtOHLC and TRtCandleSticks, that paint one price glyph per plotted
 * point from positions the TRtCustomOHLC base fills in. Those positions are FPoints, FPointIndex,
 * FOpenPoint, FHighPoint and FLowPoint. Each PaintGr calls the base CalculatePoints first whenever
 * FRecalculatePoints is set, then walks FPoints and maps every plotted point back to its data row
 * through FPointIndex. Each class adds its own settings to the base binary stream, XML node and
 * INI section, always after the base data, and reads them back in the same order through the
 * property setters. Those setters push an undo entry, clamp or store the value and invalidate the
 * series. The nested descriptor classes build instances for a given owner.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using RtLocalize.Units;

namespace RtOHLC
{
    using RtAxis;
    using RtGDI;
    using RtStringFunctions;
    using RtSeries;
    using RtStyles;
    using RtDefinitions;
    using RtClasses;
    using RtExceptions;
    using RtLegend;
    [Borland.Delphi.TUnitNameAttribute("RtOHLC")]
    public partial class TRtOHLC : TRtCustomOHLC
    {
        /// <summary>
        /// Length in pixels of the open and close ticks; the base class' hit test reads it too.
        /// </summary>
        internal float FIndicatorLength;

        /// <summary>
        /// Undo is pushed before the field changes, so the undo entry sees the old value. Negative
        /// input is clamped to 1, not 0: -3 becomes 1, while 0 is kept as is.
        /// </summary>
        internal void SetIndicatorLength(System.Single Value)
        {
            if (FIndicatorLength != Value)
            {
                if (FUndoStack != null)
                {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sOHLCIndicatorLength"), "IndicatorLength");
                }
                FIndicatorLength = Value;
                if (FIndicatorLength < 0f)
                {
                    FIndicatorLength = 1f;
                }
                // GetItemHeight and both DrawListItem overloads read the tick length, so the
                // graph's legends are told to refresh as well as the series being repainted.
                Invalidate();
                if (FGraph != null)
                {
                    FGraph.LegendsModified();
                }
            }
        }
        /// <summary>
        /// *Imported from RtCustomOHLC.TRtCustomOHLC
        /// </summary>
        /// <param name="Node"></param>
        protected internal override void WriteToInner(Borland.Vcl.IXMLNode Node)
        {
            // Base data goes first, and the "OHLC" child must keep the same name and attribute
            // that ReadFrom(IXMLNode) looks up.
            base.WriteToInner(Node);
            Borland.Vcl.IXMLNode NewNode = Node.AddChild("OHLC", -1);
            NewNode.SetAttribute("IndicatorLength", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FIndicatorLength));
        }
        /// <summary>
        /// *Imported from RtOHLC.TRtOHLC
        /// </summary>
        /// <param name="AOwner"></param>
        public TRtOHLC(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
            // The defaults give 5-pixel ticks, a dark blue outline and a visible area filled in
            // the same colour as the line.
            FIndicatorLength = 5f;
            this.Line.Color = RtGDI.Units.RtGDI.ColorToARGB("DarkBlue");
            this.Area.ForeColor = Line.Color;
            this.Area.Visible = true;
        }
        /// <summary>
        /// *Imported from RtOHLC.TRtOHLC
        /// </summary>
        /// <returns></returns>
        public override int GetItemHeight()
        {
            // The legend row must hold the bar plus one tick above and one below, plus 2 pixels.
            // BarWidth 4 with IndicatorLength 5 gives 4 + 10 + 2 = 16. Math.Round uses banker's
            // rounding here, and the checked cast throws on overflow.
            return (int)checked((long)Math.Round(this.BarWidth + 2d * IndicatorLength + 2d));
        }
        /// <summary>
        /// *Imported from RtOHLC.TRtOHLC
        /// </summary>
        /// <param name="Border"></param>
        /// <returns></returns>
        public override System.Single ExtraSpaceAt(RtAxis.TRtAxisPosition Border)
        {
            // Ticks stick out sideways only, so the left and right borders need half a bar plus a
            // tick. BarWidth 4 with length 5 gives 2 + 5 = 7. Top and bottom need nothing extra.
            if (Border == TRtAxisPosition.Left || Border == TRtAxisPosition.Right)
            {
                return checked((System.Single)(BarWidth / 2d + IndicatorLength));
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// *Imported from RtOHLC.TRtOHLC
        /// </summary>
        /// <param name="Gr"></param>
        public override void PaintGr(Graphics Gr)
        {
            int DataIndex;

            // Both argument objects are filled once, before the loop. Anything a handler changes
            // in them, such as Visible or the brush, carries over to later points.
            RtSeries.TRtPenEventArgs EventArgsPen = new RtSeries.TRtPenEventArgs();
            RtSeries.TRtBrushEventArgs EventArgsBrush = new RtSeries.TRtBrushEventArgs();
            if (XAxis != null && YAxis != null && FGraph != null && Visible)
            {
                // Positions must be current before FCount and the point arrays are read below.
                if (FRecalculatePoints)
                {
                    CalculatePoints();
                }
                if (FCount > 0)
                {
                    EventArgsBrush.Brush = this.AreaBrush;
                    EventArgsBrush.Visible = this.Area.Visible;
                    EventArgsPen.Pen = this.LinePen;
                    EventArgsPen.Visible = this.Line.Visible;
                    for (int stop = FPoints.Count - 1, I = 0; I <= stop; I++)
                    {
                        if (mGetBrush != null)
                        {
                            DataIndex = FPointIndex[I];
                            EventArgsBrush.Index = DataIndex;
                            EventArgsBrush.X = this.TransformX(XData[DataIndex], DataIndex);
                            EventArgsBrush.Y = this.TransformY(YData[DataIndex], DataIndex);
                            mGetBrush(this, ref EventArgsBrush);
                        }
                        if (EventArgsBrush.Visible)
                        {
                            // The bar is centred on the point's X and runs from FHighPoint down to
                            // FLowPoint, since screen Y grows downward. X = 100 with bar 4 spans
                            // 98 to 102.
                            Gr.FillRectangle(EventArgsBrush.Brush, checked((System.Single)(FPoints[I].X - FBarWidth / 2d)), FHighPoint[I], FBarWidth, checked((System.Single)(FLowPoint[I] - FHighPoint[I])));
                        }

                        if (mGetPen != null)
                        {
                            DataIndex = FPointIndex[I];
                            EventArgsPen.Index = DataIndex;
                            EventArgsPen.X = this.TransformX(XData[DataIndex], DataIndex);
                            EventArgsPen.Y = this.TransformY(YData[DataIndex], DataIndex);
                            mGetPen(this, ref EventArgsPen);
                        }
                        // The outline and both ticks share one pen and one visibility flag, so a
                        // handler hiding the pen removes all three.
                        if (EventArgsPen.Visible)
                        {
                            Gr.DrawRectangle(EventArgsPen.Pen, checked((System.Single)(FPoints[I].X - FBarWidth / 2d)), FHighPoint[I], FBarWidth, checked((System.Single)(FLowPoint[I] - FHighPoint[I])));
                            // The open tick runs left from the bar's left edge at FOpenPoint's
                            // height. With X = 100, bar 4 and length 5 it goes from 98 to 93.
                            Gr.DrawLine(EventArgsPen.Pen, checked((System.Single)(FPoints[I].X - FBarWidth / 2d)), FOpenPoint[I], checked((System.Single)(FPoints[I].X - FIndicatorLength - FBarWidth / 2d)), FOpenPoint[I]);
                            // The close tick runs right from the bar's right edge at the point's
                            // own Y, from 102 to 107 in the same example.
                            Gr.DrawLine(EventArgsPen.Pen, checked((System.Single)(FPoints[I].X + FBarWidth / 2d)), FPoints[I].Y, checked((System.Single)(FPoints[I].X + FIndicatorLength + FBarWidth / 2d)), FPoints[I].Y);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// *Imported from RtOHLC.TRtOHLC
        /// </summary>
        /// <param name="e"></param>
        public override void DrawListItem(RtLegend.TRtLegendItemDrawArgs e)
        {
            // The one-argument overload always draws the Filled style.
            DrawListItem(e, LegendItemStyle.Filled);
        }
        public override void DrawListItem(RtLegend.TRtLegendItemDrawArgs e, LegendItemStyle Style)
        {
            System.Single RectY;

            Pen thePen;
            // RectY is the legend row's vertical centre, moved up one pixel: Rect.Y 0 with height
            // 16 gives 7.
            RectY = checked((System.Single)(e.Rect.Y + e.Rect.Height / 2d - 1));

            System.Single Cross, LeftCross, RightCross;
            // The outline is narrowed by the pen width and shifted right by half of it, so the
            // stroke stays inside the legend rectangle.
            Cross = checked((System.Single)((double)e.Rect.Width - (double)LinePen.Width));
            // Ticks sit at a quarter and three quarters of the width. With Rect.X 0 and width 40
            // they are at X 10 and 30.
            LeftCross = checked((System.Single)(e.Rect.Width / 4d));
            RightCross = checked((System.Single)(e.Rect.Width * 3 / 4d));
            System.Single OpenPositionX = checked((System.Single)(FBarWidth / 2d));
            if (Area.Visible)
            {
                // The area is a horizontal band FBarWidth high, centred on RectY, across the full
                // row width. It draws even when the line is hidden.
                e.Graphics.FillRectangle(AreaBrush, checked((System.Single)e.Rect.X), checked((System.Single)(RectY - FBarWidth / 2d)),
                  checked((System.Single)e.Rect.Width), FBarWidth);
            }

            if (Line.Visible)
            {
                thePen = Line.GetPen(e.Rect, 0f);
                e.Graphics.DrawRectangle(thePen,
                    checked((System.Single)(e.Rect.X + LinePen.Width / 2d)),
                    checked((System.Single)(RectY - OpenPositionX)),
                    (System.Single)Cross,
                    FBarWidth);
                // The open tick rises from the band's top edge by FIndicatorLength, at the left
                // quarter.
                e.Graphics.DrawLine(thePen,
                    checked((System.Single)e.Rect.X + LeftCross),
                    checked((System.Single)(RectY - OpenPositionX)),
                    checked((System.Single)e.Rect.X + LeftCross),
                    checked((System.Single)(RectY - OpenPositionX - FIndicatorLength)));
                // The close tick falls from the band's bottom edge by FIndicatorLength, at the
                // right quarter, mirroring the open tick.
                e.Graphics.DrawLine(thePen,
                    checked((System.Single)e.Rect.X + RightCross),
                    checked((System.Single)(RectY + OpenPositionX)),
                    checked((System.Single)e.Rect.X + RightCross),
                    checked((System.Single)(RectY + OpenPositionX + FIndicatorLength)));

                // The pen comes fresh from Line.GetPen on each call and is freed here once drawing
                // ends.
                Borland.Delphi.TObjectHelper.Free(thePen);
            }
        }
        /// <summary>
        /// *Imported from RtOHLC.TRtOHLC
        /// </summary>
        /// <param name="Stream"></param>
        public override void WriteTo(TStream Stream)
        {
            // The layout is the base data, then the 4-byte tick length, then one byte written as
            // false. ReadFrom must consume exactly this sequence.
            base.WriteTo(Stream);
            Stream.Write(FIndicatorLength, 4);

            System.Boolean NotUse = false;
            Stream.Write(NotUse, 1);
        }

        /// <summary>
        /// *Imported from RtOHLC.TRtOHLC
        /// </summary>
        /// <param name="Stream"></param>
        public override void ReadFrom(TStream Stream)
        {
            base.ReadFrom(Stream);
            System.Single LocalIndicatorLength = 0f;

            Stream.Read(ref LocalIndicatorLength, 4);
            // The value goes through the property setter, so a stored negative length is clamped
            // to 1 and an undo entry is pushed when a stack exists.
            IndicatorLength = LocalIndicatorLength;
            System.Boolean NotUse = false;
            // The trailing byte is read and discarded only to keep the stream position aligned
            // with what WriteTo produced.
            Stream.Read(ref NotUse, 1);
        }
        /// <summary>
        /// *Imported from RtOHLC.TRtOHLC
        /// </summary>
        /// <param name="Node"></param>
        public override void ReadFrom(Borland.Vcl.IXMLNode Node)
        {
            base.ReadFrom(Node);
            Borland.Vcl.IXMLNode MyNode = Node.GetChildNodes().GetNode("OHLC");
            // The length is parsed with DoubleFromStr, matching the DoubleToStr used when writing,
            // then narrowed to Single.
            IndicatorLength = (System.Single)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Convert.ToString(MyNode.GetAttribute("IndicatorLength")));
        }
        /// <summary>
        /// *Imported from RtOHLC.TRtOHLC
        /// </summary>
        /// <param name="Ini"></param>
        /// <param name="Section"></param>
        public override void WriteTo(TCustomIniFile Ini, System.String Section)
        {
            base.WriteTo(Ini, Section);
            Ini.WriteString(Section, "IndicatorLength", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FIndicatorLength));
        }
        /// <summary>
        /// *Imported from RtOHLC.TRtOHLC
        /// </summary>
        /// <param name="Ini"></param>
        /// <param name="Section"></param>
        public override void ReadFrom(TCustomIniFile Ini, System.String Section)
        {
            base.ReadFrom(Ini, Section);
            // The default passed to ReadString is the current length, so a missing key leaves the
            // value unchanged.
            IndicatorLength = (System.Single)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "IndicatorLength", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FIndicatorLength)));
        }
        /// <summary>
        /// Assignments go through SetIndicatorLength, so undo, clamping and legend refresh apply to
        /// every write, including the Read methods.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public System.Single IndicatorLength
        {

            get
            {
                System.Single Result = FIndicatorLength;
                return Result;
            }
            set
            {
                SetIndicatorLength(value);
            }
        }
        /// <summary>
        /// Area re-exposes the base property unchanged and marks it browsable.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public new RtStyles.TRtAreaSettings Area
        {

            get
            {
                RtStyles.TRtAreaSettings Result = base.Area;
                return Result;
            }
            set
            {
                base.Area = value;
            }
        }
        /// <summary>
        /// These accessors only forward to the base. Synchronized makes each one lock on this
        /// instance while it runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new RtSeries.TRtBrushEventHandler get_OnGetBrush()
        {
            RtSeries.TRtBrushEventHandler Result = base.get_OnGetBrush();
            return Result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnGetBrush(RtSeries.TRtBrushEventHandler Value)
        {
            base.set_OnGetBrush(Value);
        }
        /// <summary>
        /// Handlers added here are stored in the base event, which is the mGetBrush that PaintGr
        /// checks.
        /// </summary>
        public new event RtSeries.TRtBrushEventHandler OnGetBrush
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnGetBrush += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnGetBrush -= value;
            }
        }

        /// <summary>
        /// Forces the RtOHLC unit's class constructor to run before this type is used.
        /// </summary>
        static TRtOHLC()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtOHLC.Units.RtOHLC).TypeHandle);
        }

        /// <summary>
        /// A descriptor for TRtOHLC. A single shared instance is created in the static constructor
        /// and stored in ov.
        /// </summary>
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public class dr : TRtCustomOHLC.dq
        {
            public static TRtOHLC.dr ov;

            public dr()
                : base()
            {
                // The descriptor records TRtOHLC's type handle and stores TRtCustomOHLC.dq.ou as
                // its parent.
                FInstanceTypeHandle = typeof(TRtOHLC).TypeHandle;
                FClassParent = TRtCustomOHLC.dq.ou;
            }
            static dr()
            {
                ov = new TRtOHLC.dr();
                // After the singleton is stored, TRtOHLC's own class constructor is forced to run
                // too.
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtOHLC).TypeHandle);
            }

            public override System.Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                // The factory builds a new TRtOHLC for the given owner and returns it as Object.
                System.Object Result = new TRtOHLC(AOwner);
                return Result;
            }
        }
    } /* TRtOHLC */
    [Borland.Delphi.TUnitNameAttribute("RtOHLC")]
    public partial class TRtCandleSticks : TRtCustomOHLC
    {
        /// <summary>
        /// Fill colours (ARGB) of rising and falling candles, and whether wicks and outline take
        /// the fill colour.
        /// </summary>
        [TRtColor]
        internal int FBullColor;
        /// <summary>
        /// FBullColor and FBearColor are ARGB integers. PaintGr picks one of them per candle by
        /// comparing open with close data.
        /// </summary>
        [TRtColor]
        internal int FBearColor;
        /// <summary>
        /// When set, the outline and wicks take the candle's fill colour instead of the line
        /// colour.
        /// </summary>
        internal bool FShadowsSameColorAsFill;

        /// <summary>
        /// The colour and flag setters push undo before assigning, then only repaint; equal values
        /// are ignored.
        /// </summary>
        internal void SetBullColor([TRtColor] System.Int32 Value)
        {
            if (FBullColor != Value)
            {
                if (FUndoStack != null)
                {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sCandlesBullColor"), "BullColor");
                }
                FBullColor = Value;
                Invalidate();
            }
        }

        internal void SetBearColor([TRtColor] System.Int32 Value)
        {
            if (FBearColor != Value)
            {
                if (FUndoStack != null)
                {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sCandlesBearColor"), "BearColor");
                }
                FBearColor = Value;
                Invalidate();
            }
        }

        internal void SetShadowsSameColorAsFill(System.Boolean Value)
        {
            if (FShadowsSameColorAsFill != Value)
            {
                if (FUndoStack != null)
                {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sCandlesShadowsSameColorAsFill"), "ShadowsSameColorAsFill");
                }
                FShadowsSameColorAsFill = Value;
                Invalidate();
            }
        }
        /// <summary>
        /// *Imported from RtCustomOHLC.TRtCustomOHLC
        /// </summary>
        /// <param name="Node"></param>
        protected internal override void WriteToInner(Borland.Vcl.IXMLNode Node)
        {
            base.WriteToInner(Node);
            // The "CandleSticks" child stores colours as strings and the flag as a boolean.
            // ReadFrom(IXMLNode) must use the same names.
            Borland.Vcl.IXMLNode NewNode = Node.AddChild("CandleSticks", -1);
            NewNode.SetAttribute("BullColor", RtGDI.Units.RtGDI.ARGBToString(FBullColor, false));
            NewNode.SetAttribute("BearColor", RtGDI.Units.RtGDI.ARGBToString(FBearColor, false));
            NewNode.SetAttribute("ShadowsSameColorAsFill", FShadowsSameColorAsFill);
        }
        /// <summary>
        /// *Imported from RtOHLC.TRtCandleSticks
        /// </summary>
        /// <param name="AOwner"></param>
        public TRtCandleSticks(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
            this.Line.Color = RtGDI.Units.RtGDI.ColorToARGB("Black");
            FBullColor = RtGDI.Units.RtGDI.ColorToARGB("Green");
            FBearColor = RtGDI.Units.RtGDI.ColorToARGB("Red");
            // Defaults are a black outline, green bull, red bear and bodies 6 pixels wide.
            FBarWidth = 6;
        }
        /// <summary>
        /// *Imported from RtOHLC.TRtCandleSticks
        /// </summary>
        /// <returns></returns>
        public override int GetItemHeight()
        {
            // The legend row needs just the body height plus 2: bar 6 gives 8.
            return (int)checked((long)Math.Round(this.FBarWidth + 2d));
        }
        /// <summary>
        /// *Imported from RtOHLC.TRtCandleSticks
        /// </summary>
        /// <param name="Border"></param>
        /// <returns></returns>
        public override float ExtraSpaceAt(RtAxis.TRtAxisPosition Border)
        {
            // Nothing protrudes past the body, so left and right need only half a bar: 6 gives 3.
            // Top and bottom need 0.
            if (Border == TRtAxisPosition.Left || Border == TRtAxisPosition.Right)
            {
                return checked((System.Single)(BarWidth / 2d));
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// *Imported from RtOHLC.TRtCandleSticks
        /// </summary>
        /// <param name="Gr"></param>
        public override void PaintGr(Graphics Gr)
        {
            System.Single PointLow;
            System.Single PointHigh;
            int DataIndex;

            RtSeries.TRtPenEventArgs EventArgsPen = new RtSeries.TRtPenEventArgs();
            if (XAxis != null && YAxis != null && FGraph != null && Visible)
            {
                if (FRecalculatePoints)
                {
                    CalculatePoints();
                }

                if (FCount > 0)
                {
                    EventArgsPen.Pen = this.LinePen;
                    EventArgsPen.Visible = this.Line.Visible;
                    // One brush serves the whole paint. Its colour is reset for every candle, and
                    // it is freed after the loop.
                    SolidBrush theBrush = new SolidBrush(Color.FromArgb(Line.Color));
                    for (int stop = FPoints.Count - 1, I = 0; I <= stop; I++)
                    {
                        DataIndex = FPointIndex[I];
                        // A candle whose open data is below its close takes the bull colour, one
                        // above it takes the bear colour, and an equal pair is black.
                        if (FOpenData[DataIndex] < CloseData[DataIndex])
                        {
                            theBrush.Color = Color.FromArgb(FBullColor);
                        }
                        else if (FOpenData[DataIndex] > CloseData[DataIndex])
                        {
                            theBrush.Color = Color.FromArgb(BearColor);
                        }
                        else
                        {
                            theBrush.Color = Color.Black;
                        }
                        // The colour is written onto whatever pen the arguments hold, initially
                        // LinePen itself, before any handler runs.
                        if (FShadowsSameColorAsFill)
                        {
                            EventArgsPen.Pen.Color = theBrush.Color;
                        }
                        else
                        {
                            EventArgsPen.Pen.Color = Color.FromArgb(Line.Color);
                        }
                        // The open position and the point's Y are ordered so PointLow is the
                        // smaller screen Y, the body's top. Open at 50 and Y at 80 give a body
                        // from 50 with height 30.
                        if (FOpenPoint[I] < FPoints[I].Y)
                        {
                            PointLow = FOpenPoint[I];
                            PointHigh = FPoints[I].Y;
                        }
                        else
                        {
                            PointHigh = FOpenPoint[I];
                            PointLow = FPoints[I].Y;
                        }
                        // The body fill happens before the pen handler and regardless of line
                        // visibility, so a handler cannot change or hide it.
                        Gr.FillRectangle(theBrush, checked((System.Single)(FPoints[I].X - FBarWidth / 2d)), PointLow, FBarWidth, checked((System.Single)(PointHigh - PointLow)));

                        if (mGetPen != null)
                        {
                            EventArgsPen.Index = DataIndex;
                            EventArgsPen.X = this.TransformX(XData[DataIndex], DataIndex);
                            EventArgsPen.Y = this.TransformY(YData[DataIndex], DataIndex);
                            mGetPen(this, ref EventArgsPen);
                        }

                        if (EventArgsPen.Visible)
                        {
                            // A body under one pixel tall, as when open equals close, is drawn as
                            // a horizontal line across the bar width instead of a flat rectangle.
                            if ((System.Single)(PointHigh - PointLow) < 1)
                            {
                                Gr.DrawLine(EventArgsPen.Pen, checked((System.Single)(FPoints[I].X - FBarWidth / 2d)), PointLow,
                                  checked((System.Single)(FPoints[I].X + FBarWidth / 2d)), PointLow);
                            }
                            else
                            {
                                Gr.DrawRectangle(EventArgsPen.Pen, checked((System.Single)(FPoints[I].X - FBarWidth / 2d)),
                                  PointLow, FBarWidth, checked((System.Single)(PointHigh - PointLow)));
                            }
                            // The lower wick runs from the body's bottom edge to FLowPoint.
                            Gr.DrawLine(EventArgsPen.Pen, FPoints[I].X, PointHigh, FPoints[I].X, FLowPoint[I]);
                            // The upper wick runs from the body's top edge to FHighPoint.
                            Gr.DrawLine(EventArgsPen.Pen, FPoints[I].X, PointLow, FPoints[I].X, FHighPoint[I]);
                        }
                    }
                    Borland.Delphi.TObjectHelper.Free(theBrush);
                }
            }
        }
        /// <summary>
        /// *Imported from RtOHLC.TRtCandleSticks
        /// </summary>
        /// <param name="e"></param>
        public override void DrawListItem(RtLegend.TRtLegendItemDrawArgs e)
        {
            DrawListItem(e, LegendItemStyle.Filled);
        }
        public override void DrawListItem(RtLegend.TRtLegendItemDrawArgs e, RtSeries.LegendItemStyle Style)
        {
            Pen thePen;

            System.Drawing.SolidBrush TheBrush;
            System.Single RectY;
            // With Rect.X 0 and width 40, the bull swatch spans 10 to 20, the bear swatch 20 to 30
            // and the frame 10 to 30. Wicks run 0 to 10 and 30 to 40 on RectY.
            RectY = checked((System.Single)(e.Rect.Y + e.Rect.Height / 2d - 1));

            System.Drawing.RectangleF LeftRect = new System.Drawing.RectangleF (
                checked((System.Single)(e.Rect.X + e.Rect.Width / 4d)),
                checked((System.Single)(RectY - FBarWidth / 2d)),
                checked((System.Single)(e.Rect.Width / 4d)),
                FBarWidth);
            // RectangleF is a struct, so RightRect and FrameRect are independent copies of
            // LeftRect that can be moved or widened separately.
            System.Drawing.RectangleF RightRect = LeftRect;
            RightRect.X = checked((System.Single)(e.Rect.X + e.Rect.Width / 2d));
            System.Drawing.RectangleF FrameRect = LeftRect;
            FrameRect.Width = checked((System.Single)(e.Rect.Width / 2d));

            // Both swatches are always filled, and only the frame and wicks depend on
            // Line.Visible.
            TheBrush = new SolidBrush(Color.FromArgb(FBullColor));
            e.Graphics.FillRectangle(TheBrush, LeftRect);
            TheBrush.Color = Color.FromArgb(FBearColor);
            e.Graphics.FillRectangle(TheBrush, RightRect);

            if (Line.Visible)
            {
                thePen = Line.GetPen(e.Rect, 0f);
                e.Graphics.DrawRectangle(thePen, FrameRect.X, FrameRect.Y, FrameRect.Width, FrameRect.Height);
                e.Graphics.DrawLine(thePen, checked((System.Single)e.Rect.X), RectY, LeftRect.X, RectY);
                e.Graphics.DrawLine(thePen, checked((System.Single)(e.Rect.X + e.Rect.Width * 3 / 4d)), RectY,
                  checked((System.Single)(e.Rect.X + e.Rect.Width)), RectY);

                // The pen from GetPen and the local brush are each freed once drawing is done.
                Borland.Delphi.TObjectHelper.Free(thePen);
            }
            Borland.Delphi.TObjectHelper.Free(TheBrush);
        }
        /// <summary>
        /// *Imported from RtOHLC.TRtCandleSticks
        /// </summary>
        /// <param name="Stream"></param>
        public override void WriteTo(TStream Stream)
        {
            // The layout is the base data, then bull colour (4 bytes), bear colour (4 bytes), the
            // shadows flag (1 byte) and one byte written as false. ReadFrom reads the same order.
            base.WriteTo(Stream);
            Stream.Write((long)FBullColor, 4);

            Stream.Write((long)FBearColor, 4);

            Stream.Write(FShadowsSameColorAsFill, 1);

            System.Boolean NotUse = false;
            Stream.Write(NotUse, 1);
        }
        /// <summary>
        /// *Imported from RtOHLC.TRtCandleSticks
        /// </summary>
        /// <param name="Stream"></param>
        public override void ReadFrom(TStream Stream)
        {
            base.ReadFrom(Stream);
            System.Boolean StickBool = false;
            System.Int32 StickLong = 0;

            // One Int32 buffer is reused for both colours. Each value goes through its property
            // setter, so undo entries are pushed and the series is invalidated.
            Stream.Read(ref StickLong, 4);
            BullColor = StickLong;
            Stream.Read(ref StickLong, 4);
            BearColor = StickLong;
            Stream.Read(ref StickBool, 1);
            ShadowsSameColorAsFill = StickBool;
            // This last read consumes the spare byte that WriteTo appends, and its value is
            // discarded.
            Stream.Read(ref StickBool, 1);
        }
        /// <summary>
        /// *Imported from RtOHLC.TRtCandleSticks
        /// </summary>
        /// <param name="Node"></param>
        public override void ReadFrom(Borland.Vcl.IXMLNode Node)
        {
            base.ReadFrom(Node);
            Borland.Vcl.IXMLNode MyNode = Node.GetChildNodes().GetNode("CandleSticks");
            // Colours are parsed with ColorToARGB from the strings ARGBToString wrote, and the
            // flag with Convert.ToBoolean.
            BullColor = RtGDI.Units.RtGDI.ColorToARGB(Convert.ToString(MyNode.GetAttribute("BullColor")));
            BearColor = RtGDI.Units.RtGDI.ColorToARGB(Convert.ToString(MyNode.GetAttribute("BearColor")));
            ShadowsSameColorAsFill = Convert.ToBoolean(MyNode.GetAttribute("ShadowsSameColorAsFill"));
        }
        /// <summary>
        /// *Imported from RtOHLC.TRtCandleSticks
        /// </summary>
        /// <param name="Ini"></param>
        /// <param name="Section"></param>
        public override void WriteTo(TCustomIniFile Ini, System.String Section)
        {
            base.WriteTo(Ini, Section);
            Ini.WriteString(Section, "BullColor", RtGDI.Units.RtGDI.ARGBToString(FBullColor, false));
            Ini.WriteString(Section, "BearColor", RtGDI.Units.RtGDI.ARGBToString(FBearColor, false));
            Ini.WriteBool(Section, "ShadowsSameColorAsFill", FShadowsSameColorAsFill);
        }
        /// <summary>
        /// *Imported from RtOHLC.TRtCandleSticks
        /// </summary>
        /// <param name="Ini"></param>
        /// <param name="Section"></param>
        public override void ReadFrom(TCustomIniFile Ini, System.String Section)
        {
            base.ReadFrom(Ini, Section);
            // Each default is the current value, so missing keys leave those settings as they are.
            BullColor = RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section, "BullColor", RtGDI.Units.RtGDI.ARGBToString(FBullColor, false)));
            BearColor = RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section, "BearColor", RtGDI.Units.RtGDI.ARGBToString(FBearColor, false)));
            ShadowsSameColorAsFill = Ini.ReadBool(Section, "ShadowsSameColorAsFill", FShadowsSameColorAsFill);

        }

        /// <summary>
        /// All three public properties route their writes through the setters, so undo and repaint
        /// apply to them.
        /// </summary>
        [RtGDI.TRtColor]
        [System.ComponentModel.Browsable(true)]
        public System.Int32 BullColor
        {
            [return: RtGDI.TRtColor]

            get
            {
                System.Int32 Result = FBullColor;
                return Result;
            }
            [param: RtGDI.TRtColor]

            set
            {
                SetBullColor(value);
            }
        }
        [RtGDI.TRtColor]
        [System.ComponentModel.Browsable(true)]
        public System.Int32 BearColor
        {
            [return: RtGDI.TRtColor]

            get
            {
                System.Int32 Result = FBearColor;
                return Result;
            }
            [param: RtGDI.TRtColor]

            set
            {
                SetBearColor(value);
            }
        }
        [System.ComponentModel.Browsable(true)]
        public System.Boolean ShadowsSameColorAsFill
        {

            get
            {
                System.Boolean Result = FShadowsSameColorAsFill;
                return Result;
            }
            set
            {
                SetShadowsSameColorAsFill(value);
            }
        }
        /// <summary>
        /// Forces the RtOHLC unit's class constructor to run before this type is used.
        /// </summary>
        static TRtCandleSticks()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtOHLC.Units.RtOHLC).TypeHandle);
        }

        /// <summary>
        /// A descriptor for TRtCandleSticks, built like dr. The shared instance is kept in ow.
        /// </summary>
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public class ds : TRtCustomOHLC.dq
        {
            public static TRtCandleSticks.ds ow;

            public ds()
                : base()
            {
                // The descriptor records TRtCandleSticks' type handle and stores
                // TRtCustomOHLC.dq.ou as its parent.
                FInstanceTypeHandle = typeof(TRtCandleSticks).TypeHandle;
                FClassParent = TRtCustomOHLC.dq.ou;
            }
            static ds()
            {
                ow = new TRtCandleSticks.ds();
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtCandleSticks).TypeHandle);
            }

            /// <summary>
            /// The factory builds a new TRtCandleSticks for the given owner and returns it as
            /// Object.
            /// </summary>
            public override System.Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                System.Object Result = new TRtCandleSticks(AOwner);
                return Result;
            }
        }
    } /* TRtCandleSticks */
}
