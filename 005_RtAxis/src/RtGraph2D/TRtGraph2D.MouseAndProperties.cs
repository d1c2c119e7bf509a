/*
 * Handles mouse-driven zooming and panning of a 2D graph, copies the graph to the clipboard as an
 * enhanced metafile, records series data for undo, and exposes the graph's settings as properties.
 * MouseDown stores the press point in FDragStart and FLastDrag, then starts a rubber-band zoom or
 * a pan depending on the shift state. For a pan it also saves each axis's range in FInitialStarts
 * and FInitialStops. MouseMove redraws the focus rectangle or shifts the axes relative to those
 * saved ranges, and MouseUp zooms, zooms back, resets, or commits the panned ranges. Click and
 * DblClick compare the same two points to tell a click from a drag, while iq scrolls one axis and
 * ir sets the graphics clip from the axes' hidden value ranges.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using Borland.Vcl.Units;
using RtMath;
using RtGraph2D.Units;
using System.Drawing.Imaging;
using RtRichLabel;
using RtLocalize;
using Borland.Delphi.Units;
using RtStrings;
using RtAxis;
using RtStyles;
using RtGDI;

namespace RtGraph2D
{
    public partial class TRtGraph2D : TRtCustomGraph 
    {
		/// <summary>
		/// Renders the graph into an enhanced metafile tied to the control's device context and
		/// places its handle on the clipboard. The frame is the control width minus ImageGraphLeft
		/// wide and ImgageGraphHeight high. FDoingMetafile stays true for the whole call, so
		/// DoingMetafile reports it to painting code.
		/// </summary>
		public override void CopyToClipboard()
        {
            // Clipboard format number of enhanced metafiles in the Windows clipboard API.
            const ushort CF_ENHMETAFILE = 14;
            FDoingMetafile = true;
            System.Drawing.Graphics gr = CreateGraphics();
            // The device context taken here serves only as the metafile's reference surface; it is
            // released after the metafile is freed and before gr itself is freed.
            IntPtr im = gr.GetHdc();
            Rectangle ffRect = new Rectangle();
            ffRect.X = 0;
            ffRect.Y = 0;
            int offsetLeft = ImageGraphLeft();
            ffRect.Width = this.Width - offsetLeft;
            ffRect.Height = ImgageGraphHeight();
            Metafile metafile = new Metafile(im, ffRect, MetafileFrameUnit.Pixel);
            // Painting is offset by -offsetLeft so the strip left of ImageGraphLeft falls outside
            // the metafile frame.
            PaintToImage(metafile, (float)(double)(-offsetLeft), 0f);
            
            Clipbrd.Clipboard().SetAsHandle(CF_ENHMETAFILE, (int)metafile.GetHenhmetafile());
            TObjectHelper.Free(metafile);
            gr.ReleaseHdc(im);
            TObjectHelper.Free(gr);
            FDoingMetafile = false;
        }
		
		/// <summary>
		/// Only acts when an undo stack exists and is enabled. The state of each vector from
		/// GetVectorsList is pushed inside one group labelled sGraphData, so a single undo step
		/// covers them all. The list is freed in the finally block even if a push throws.
		/// </summary>
		public void UndoPushSeriesVectors()
        {
            if (FUndoStack != null && FUndoStack.Enabled)
            {
                TList vList = GetVectorsList();
                try
                {
                    FUndoStack.StartGroup(RtLocalize.Units.RtLocalize.sGraphData);
                    for (int i = 0; (i <= (vList.Count - 1)); i++)
                    {
                        FUndoStack.PushVectorState((vList.get_Items(i) as RtVectors.TRtDoubleVector), "");
                    }
                    FUndoStack.StopGroup();
                }
                finally
                {
                    vList.Free();
                }
            }
        }
		
		/// <summary>
		/// During a zoom drag it moves the focus rectangle; during a pan it shifts the axes. The
		/// base handler runs afterwards in every case.
		/// </summary>
		public override void MouseMove(TShiftState Shift, int X, int Y)
        {
            double iDistX;
            double iDistY;
            TRtAxis xAxis;
            double delta;
            int i;
            double max;
            double min;
            if (FZoomDragging)
            {
                // DrawFocusRect inverts pixels, so drawing the previous rectangle again erases it
                // before the rectangle to the new point is drawn.
                Canvas.DrawFocusRect(RtDrawing.Units.RtDrawing.OrderedRect(FDragStart.X, FDragStart.Y, FLastDrag.X, FLastDrag.Y));
                FLastDrag.X = X;
                FLastDrag.Y = Y;
                Canvas.DrawFocusRect(RtDrawing.Units.RtDrawing.OrderedRect(FDragStart.X, FDragStart.Y, FLastDrag.X, FLastDrag.Y));
            }
            
            if (FPanDragging)
            {
                // Distances are measured from the press point, not from the previous move. Each
                // step therefore recomputes the ranges from FInitialStarts and FInitialStops
                // instead of accumulating rounding. The Y sign is reversed relative to X.
                int iDragXDist = (FDragStart.X - X);
                int iDragYDist = -(FDragStart.Y - Y);
                // A step is applied when the cursor has moved on either axis since the press, so a
                // purely horizontal or purely vertical drag pans too.
                if ((System.Math.Abs(iDragXDist) > 0) || (System.Math.Abs(iDragYDist) > 0))
                {
                    // Only the primary axes' NormalizeConst converts pixels into axis units, so
                    // every horizontal axis moves by the primary X distance and every vertical
                    // axis by the primary Y distance.
                    iDistX = iDragXDist * FPrimaryXAxis.NormalizeConst;
                    iDistY = iDragYDist * FPrimaryYAxis.NormalizeConst;
                    // The primary axis's Twisted flip is undone for that axis by the per-axis flip
                    // below, so it moves by the raw distance. Other axes move the opposite way
                    // whenever their Twisted differs from the primary's.
                    if (FPrimaryXAxis.Twisted)
                    {
                        iDistX = -iDistX;
                    }
                    if (FPrimaryYAxis.Twisted)
                    {
                        iDistY = -iDistY;
                    }
                    
                    for (i = 0; i <= FAxes.Count - 1; i++)
                    {
                        xAxis = FAxes.get_Items(i) as TRtAxis;
                        if (xAxis.Horizontal)
                        {
                            delta = iDistX;
                        }
                        else
                        {
                            delta = iDistY;
                        }
                        if (xAxis.Twisted)
                        {
                            delta = -delta;
                        }
                        // Log axes keep their saved range as log10 values, so the shift is applied
                        // in log space. Example: a range of 1..100 is saved as 0..2, and delta 0.5
                        // gives about 3.16..316, keeping the 100:1 ratio.
                        if (xAxis.HasLogScaling)
                        {
                            min = RtMath.Units.RtMath.Exp10(FInitialStarts[i] + delta);
                            max = RtMath.Units.RtMath.Exp10(FInitialStops[i] + delta);
                        }
                        else
                        {
                            min = FInitialStarts[i] + delta;
                            max = FInitialStops[i] + delta;
                        }
                        // A shifted range that would leave ScrollStart..ScrollStop is skipped, so
                        // that axis keeps its last accepted range while the other axes continue to
                        // move.
                        if ((min >= xAxis.ScrollStart) && (max <= xAxis.ScrollStop))
                        {
                            xAxis.SetStartStop(min, max);
                        }
                    }
                    // Runs once per mouse step, after all axes have been updated.
                    SeriesModified();
                    RepaintChildGraphs();
                }
            }
            base.MouseMove(Shift, X, Y);
		}
		
		/// <summary>
		/// Does nothing special unless FZoom.Auto is set. The press point is stored for any button
		/// or shift state, because Click later compares it with FLastDrag. Shift must equal
		/// StartZoom or StartPanning exactly; extra modifiers match neither.
		/// </summary>
		public override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            if (FZoom.Auto)
            {
                FDragStart.X = X;
                FDragStart.Y = Y;
                FLastDrag = FDragStart;
                if (Shift == FZoom.StartZoom)
                {
                    FZoomDragging = true;
                    // The first rectangle is a point at the press location. It is drawn so that
                    // the first MouseMove erases exactly what is on screen.
                    Canvas.DrawFocusRect(RtDrawing.Units.RtDrawing.OrderedRect(FDragStart.X, FDragStart.Y, FLastDrag.X, FLastDrag.Y));
                    if (mBeginZoom != null)
                    {
                        mBeginZoom(this);
                    }
                }
                // Panning starts only when CanZoomBack is true. This test is separate from the
                // zoom test, so equal StartZoom and StartPanning settings would start both.
                if (CanZoomBack && (Shift == FZoom.StartPanning))
                {
                    FPanDragging = true;
                    FOldCursor = Cursor;
                    Cursor = FZoom.PanningCursor;
                    // The arrays are resized to the axis count on each press so MouseMove can
                    // index them with the same i it uses for FAxes.
                    Array.Resize(ref FInitialStarts, FAxes.Count);
                    Array.Resize(ref FInitialStops, FAxes.Count);
                    for (int i = 0; i <= (FAxes.Count - 1); i++)
                    {
                        TRtAxis xAxis = FAxes.get_Items(i) as TRtAxis;
                        if (xAxis.HasLogScaling)
                        {
                            FInitialStarts[i] = Borland.Vcl.Units.Math.Log10(xAxis.Start);
                            FInitialStops[i] = Borland.Vcl.Units.Math.Log10(xAxis.Stop);
                        }
                        else
                        {
                            FInitialStarts[i] = xAxis.Start;
                            FInitialStops[i] = xAxis.Stop;
                        }
                    }
                    
                    if (mBeginPanning != null)
                    {
                        mBeginPanning(this);
                    }
                }
            }
            
            base.MouseDown(Button, Shift, X, Y);
		}
		
		/// <summary>
		/// Finishes whichever drag is active and then always calls the base handler. Events are
		/// raised only at the points shown below.
		/// </summary>
		public override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            TRtAxis axis;
            int i;
            if (FZoomDragging)
            {
                FZoomDragging = false;
				
                bool reset = false;
				
                if (FZoom.FResetOnRightBottomLeftTopFrame)
                {
                    // A reset needs a drag from lower-right to upper-left that begins right of and
                    // below the drawing area's origin and ends at or beyond its left or top edge.
                    // Example: with the area at X=50, Y=30, pressing at (200,150) and releasing at
                    // (40,100) resets because 40 <= 50.
                    reset = (FDragStart.X >= FLastDrag.X) && (FDragStart.Y >= FLastDrag.Y) && (((double)FLastDrag.X <= (double)FDrawingArea.X) || ((double)FLastDrag.Y <= (double)FDrawingArea.Y)) && ((double)FDragStart.X > (double)FDrawingArea.X) && ((double)FDragStart.Y > (double)FDrawingArea.Y);
                }
                
                if (reset)
                {
                    ZoomReset();
                }
                else
                {
                    // Both sides of the rectangle must exceed 4 pixels. A 10x3 drag zooms nothing
                    // and only repaints to remove the focus rectangle.
                    if ((System.Math.Abs((FLastDrag.X - FDragStart.X)) > 4) && (System.Math.Abs((FLastDrag.Y - FDragStart.Y)) > 4))
                    {
						
                        // With FBackOnRightBottomLeftTopFrame, any large enough drag toward the
                        // upper-left zooms back one stage instead of zooming in.
                        if ((FZoom.FBackOnRightBottomLeftTopFrame && (FDragStart.X >= FLastDrag.X)) && (FDragStart.Y >= FLastDrag.Y))
                        {
                            ZoomBack();
                        }
                        else
                        {
                            // OnEndZoom fires only after ZoomTo, not after ZoomBack or ZoomReset.
                            ZoomTo(FDragStart, FLastDrag);
                            if (mEndZoom != null)
                            {
                                mEndZoom(this);
                            }
                        }
                    }
                    else
                    {
                        this.Invalidate();
                    }
                }
            }
            
            if (FPanDragging)
            {
                FPanDragging = false;
                // Restores the cursor saved in MouseDown.
                Cursor = FOldCursor;
                // Calls ZoomIn with each axis's current range, so the panned view is recorded the
                // same way as a zoom. FixChildZoomStack then runs once for all axes.
                for (i = 0; i <= (FAxes.Count - 1); i++)
                {
                    axis = FAxes.get_Items(i) as TRtAxis;
                    axis.ZoomIn(axis.Start, axis.Stop);
                }
                
                FixChildZoomStack();
                if (mEndPanning != null)
                {
                    mEndPanning(this);
                }
            }
            base.MouseUp(Button, Shift, X, Y);
		}
		
		/// <summary>
		/// Zooms back on a click outside the data area when FBackOnClickBeside is set and a zoom
		/// stage exists. The press and last drag points must differ by less than 4 pixels on both
		/// axes. FLastDrag changes only while zoom dragging, so a plain click gives a distance of
		/// 0. A 4-pixel drag counts neither as a click here nor as a zoom in MouseUp.
		/// </summary>
		public override void Click()
        {
            if (FZoom.FBackOnClickBeside && CanZoomBack && (System.Math.Abs((FLastDrag.X - FDragStart.X)) < 4) && (System.Math.Abs((FLastDrag.Y - FDragStart.Y)) < 4) && !MouseInDataArea())
            {
                ZoomBack();
            }
            
            base.Click();
		}
		
		/// <summary>
		/// A double click outside the data area resets the zoom, but only if
		/// FResetOnDoubleClickBeside is set and a zoom stage exists.
		/// </summary>
		public override void DblClick()
        {
            if (FZoom.FResetOnDoubleClickBeside && CanZoomBack && !MouseInDataArea())
            {
                ZoomReset();
            }
            
            base.DblClick();
		}
		
        /// <summary>
        /// The properties marked Browsable(false) are read-only at run time. They forward to a
        /// getter or return a field unchanged.
        /// </summary>
        [Browsable(false)]
        public bool CanZoomBack
        {
            get
            {
                bool Result = GetCanZoomBack();
                return Result;
            }
        }


        [Browsable(false)]
        public bool CanRedoZoom
        {
            get
            {
                bool Result = GetCanRedoZoom();
                return Result;
            }
        }
		
        [Browsable(false)]
        public int ZoomBufferSize
        {
            get
            {
                int Result = GetZoomBufferSize();
                return Result;
            }
        }
		
        [Browsable(false)]
        public int ZoomStage
        {
            get
            {
                int Result = GetCurrentZoomStage();
                return Result;
            }
        }
		
        /// <summary>
        /// True from a MouseDown matching StartZoom until the next MouseUp. Panning below does the
        /// same for StartPanning.
        /// </summary>
        [Browsable(false)]
        public bool Zooming
        {
            get
            {
                bool Result = FZoomDragging;
                return Result;
            }
        }
		
        [Browsable(false)]
        public bool Panning
        {
            get
            {
                bool Result = FPanDragging;
                return Result;
            }
        }
		
        [Browsable(false)]
        public TScrollBar HorizontalScrollBar
        {
            get
            {
                TScrollBar Result = FHScrollBar;
                return Result;
            }
        }
		
        [Browsable(false)]
        public TScrollBar VerticalScrollbar
        {
            get
            {
                TScrollBar Result = FVScrollbar;
                return Result;
            }
        }
		
        [Browsable(false)]
        public bool DoingImage
        {
            get
            {
                bool Result = FDoingImage;
                return Result;
            }
        }
		
        /// <summary>
        /// True only while CopyToClipboard runs.
        /// </summary>
        [Browsable(false)]
        public bool DoingMetafile
        {
            get
            {
                bool Result = FDoingMetafile;
                return Result;
            }
        }
		
        [Browsable(false)]
        public bool DoingPrimary
        {
            get
            {
                bool Result = FDoingPrimary;
                return Result;
            }
        }
		
        [Browsable(false)]
        public bool Loading
        {
            get
            {
                bool Result = FLoding;
                return Result;
            }
        }
		
        [Browsable(false)]
        public bool IsCoupledGraph
        {
            get
            {
                bool Result = FIsCoupledGraph;
                return Result;
            }
        }
		
        [Browsable(false)]
        public bool HasChildGraphs
        {
            get
            {
                bool Result = FHasChildGraphs;
                return Result;
            }
        }


        [Browsable(false)]
        public bool NeedsRecalculate
        {
            get
            {
                bool Result = FRecalculate;
                return Result;
            }
        }
        
        /// <summary>
        /// Exposes the inherited canvas publicly; MouseDown and MouseMove draw the focus rectangles
        /// on it.
        /// </summary>
        [Browsable(false)]
        public TCanvas Canvas
        {
            get
            {
                TCanvas Result = base.Canvas;				
                return Result;
            }
        }
		
		
        /// <summary>
        /// Unlike the other browsable setters, this one replaces the settings reference directly
        /// without a Set method.
        /// </summary>
        [Browsable(true)]
        public TRtZoomSettings Zoom
        {
            get
            {
                TRtZoomSettings Result = FZoom;
                return Result;
            }
            set
            {
                FZoom = value;
            }
        }
		
		/// <summary>
		/// Holds at most one handler. Adding replaces any existing handler, and removing clears the
		/// slot only if the given handler is the current one. The accessors lock the instance
		/// through MethodImplOptions.Synchronized.
		/// </summary>
		public event TNotifyEvent OnBeginZoom
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnBeginZoom(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(get_OnBeginZoom(), value))
                {
                    set_OnBeginZoom(null);
                }
            }
        }

		/// <summary>
		/// MouseDown reads the mBeginZoom field directly and raises it when it is not null.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnBeginZoom()
        {
            TNotifyEvent Result = mBeginZoom;
            return Result;
        }
		
		[MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnBeginZoom(TNotifyEvent Value)
        {
            mBeginZoom = Value;
        }
		
		/// <summary>
		/// Single-handler event raised by MouseUp after ZoomTo. Adding replaces the handler, and
		/// removing clears it only when it matches.
		/// </summary>
		public event TNotifyEvent OnEndZoom
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnEndZoom(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(get_OnEndZoom(), value))
                {
                    set_OnEndZoom(null);
                }
            }
        }

		[MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnEndZoom()
        {
            TNotifyEvent Result = mEndZoom;
            return Result;
        }
		
		[MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEndZoom(TNotifyEvent Value)
        {
            mEndZoom = Value;
        }
		
		/// <summary>
		/// Single-handler event raised by MouseDown when a pan starts. It has the same replace and
		/// match-to-remove rules.
		/// </summary>
		public event TNotifyEvent OnBeginPanning
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnBeginPanning(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(get_OnBeginPanning(), value))
                {
                    set_OnBeginPanning(null);
                }
            }
        }

		[MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnBeginPanning()
        {
            TNotifyEvent Result = mBeginPanning;
            return Result;
        }
		
		[MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnBeginPanning(TNotifyEvent Value)
        {
            mBeginPanning = Value;
        }
		
		/// <summary>
		/// Single-handler event raised by MouseUp after the panned ranges are committed.
		/// </summary>
		public event TNotifyEvent OnEndPanning
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnEndPanning(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(get_OnEndPanning(), value))
                {
                    set_OnEndPanning(null);
                }
            }
        }

		[MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnEndPanning()
        {
            TNotifyEvent Result = mEndPanning;
            return Result;
        }
		
		[MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEndPanning(TNotifyEvent Value)
        {
            mEndPanning = Value;
        }
		
		/// <summary>
		/// Each setter from here on goes through its Set method, while each getter returns the
		/// stored field.
		/// </summary>
		[Browsable(true)]
        public TRtLineSettings DataAreaFrame
        {
            get
            {
                TRtLineSettings Result = FDataAreaFrame;
                return Result;
            }
            set
            {
                SetDataAreaFrame(value);
            }
        }
		
		/// <summary>
		/// The colour is stored as an int and tagged with the TRtColor attribute on the property,
		/// the getter's return and the setter's parameter.
		/// </summary>
		[Browsable(true)]
		[TRtColor]
        public int DataAreaColor
        {
            [return: TRtColor] get
            {
                int Result = FDataAreaColor;
                return Result;
            }
            [param: TRtColor] set
            {
                SetDataAreaColor(value);
            }
        }
		
		[Browsable(true)]
        public TRtGradientSettings DataAreaGradient
        {
            get
            {
                TRtGradientSettings Result = FDataAreaGradient;
                return Result;
            }
            set
            {
                SetDataAreaGradient(value);
            }
        }
		
		[Browsable(true)]
        public float DistanceBorderAxisTop
        {
            get
            {
                float Result = FDistanceBorderAxisTop;
                return Result;
            }
            set
            {
                SetDistanceBorderAxisTop(value);
            }
        }
		
		[Browsable(true)]
        public float DistanceBorderAxisBottom
        {
            get
            {
                float Result = FDistanceBorderAxisBottom;
                return Result;
            }
            set
            {
                SetDistanceBorderAxisBottom(value);
            }
        }
		
		[Browsable(true)]
        public float DistanceBorderAxisLeft
        {
            get
            {
                float Result = FDistanceBorderAxisLeft;
                return Result;
            }
            set
            {
                SetDistanceBorderAxisLeft(value);
            }
        }
		
		[Browsable(true)]
        public float DistanceBorderAxisRight
        {
            get
            {
                float Result = FDistanceBorderAxisRight;
                return Result;
            }
            set
            {
                SetDistanceBorderAxisRight(value);
            }
        }
		
		[Browsable(true)]
        public TRtAxis PrimaryXAxis
        {
            get
            {
                TRtAxis Result = FPrimaryXAxis;
                return Result;
            }
            set
            {
                SetPrimaryXAxis(value);
            }
        }
		
		[Browsable(true)]
        public TRtAxis PrimaryYAxis
        {
            get
            {
                TRtAxis Result = FPrimaryYAxis;
                return Result;
            }
            set
            {
                SetPrimaryYAxis(value);
            }
        }
		
		[Browsable(true)]
        public TRtLineSettings MajorGridHorizontal
        {
            get
            {
                TRtLineSettings Result = FMajorGridHorizontal;
                return Result;
            }
            set
            {
                SetMajorGridHorizontal(value);
            }
        }
		
		[Browsable(true)]
        public TRtLineSettings MinorGridHorizontal
        {
            get
            {
                TRtLineSettings Result = FMinorGridHorizontal;
                return Result;
            }
            set
            {
                SetMinorGridHorizontal(value);
            }
        }
		
		[Browsable(true)]
        public TRtLineSettings MajorGridVertical
        {
            get
            {
                TRtLineSettings Result = FMajorGridVertical;
                return Result;
            }
            set
            {
                SetMajorGridVertical(value);
            }
        }
		
		[Browsable(true)]
        public TRtLineSettings MinorGridVertical
        {
            get
            {
                TRtLineSettings Result = FMinorGridVertical;
                return Result;
            }
            set
            {
                SetMinorGridVertical(value);
            }
        }
		
		[Browsable(true)]
        public bool ZeroOrigin
        {
            get
            {
                bool Result = FZeroOrigin;
                return Result;
            }
            set
            {
                SetZeroOrigin(value);
            }
        }

        /// <summary>
        /// Both getter and setter go through the caption font methods, not a field.
        /// </summary>
        [Browsable(true)]
        public TRtFont Font
        {
            get
            {
                TRtFont Result = GetCaptionFont();
                return Result;
            }
            set
            {
                SetCaptionFont(value);
            }
        }

        /// <summary>
        /// Returns GetStoreFont's answer on whether the Font property counts as stored.
        /// </summary>
        public bool stored_Font()
        {
            bool Result = GetStoreFont();
            return Result;
        }

		/// <summary>
		/// Scrolls AAxis by AScroll.dIncrement times its full scroll range, measured in log10 units
		/// on log axes, and keeps the visible length. The result is clamped into
		/// ScrollStart..ScrollStop and applied with ZoomIn when AScroll.dZoom is set, otherwise
		/// with SetStartStop. Example (linear): a scroll range of 0..1000 with increment 0.1 gives
		/// a step of 100, so 200..400 becomes 300..500. With ScrollStop 450 it becomes 250..450.
		/// </summary>
		private static void iq([In] TRtGraph2D Self, [In] ref an AScroll, TRtAxis AAxis)
        {
            
            double bMinAll;
            double bMaxAll;
            double bDist;
            if (AAxis.HasLogScaling)
            {
                if (AAxis.Twisted)
                {
                    // The step is negated on twisted axes so the visible range moves the same way
                    // on screen.
                    bDist = -AScroll.dIncrement * (Borland.Vcl.Units.Math.Log10(AAxis.ScrollStop) - Borland.Vcl.Units.Math.Log10(AAxis.ScrollStart));
                }
                else
                {
                    bDist = AScroll.dIncrement * (Borland.Vcl.Units.Math.Log10(AAxis.ScrollStop) - Borland.Vcl.Units.Math.Log10(AAxis.ScrollStart));
                }
                
                double bLength;
                if (Self.FPanDragging)
                {
                    bMinAll = RtMath.Units.RtMath.Exp10(Borland.Vcl.Units.Math.Log10(AAxis.Start) + bDist);
                }
                else if (((AAxis.EndRounding == TRtAxisEndRounding.RndToMajorZoomToMinor) || (AAxis.EndRounding == TRtAxisEndRounding.RndToMajor)) || (AAxis.EndRounding == TRtAxisEndRounding.RndToMinor))
                {

                    // Outside a pan, with end rounding active, a positive step is scaled by 0.9999
                    // and a negative one by 1.0001. Both make the new start a hair lower than the
                    // exact step. The log branch applies no RoundEnd afterwards.
                    if (bDist > (double)0)
                    {
                        bMinAll = RtMath.Units.RtMath.Exp10(Borland.Vcl.Units.Math.Log10(AAxis.Start) + (bDist * 0.9999));
                    }
                    else
                    {
                        bMinAll = RtMath.Units.RtMath.Exp10(Borland.Vcl.Units.Math.Log10(AAxis.Start) + (bDist * 1.0001));
                    }
                }
                else
                {
                    bMinAll = RtMath.Units.RtMath.Exp10(Borland.Vcl.Units.Math.Log10(AAxis.Start) + bDist);
                }
                // The start is clamped first. The end is then derived from the preserved log
                // length, so the Stop/Start ratio stays the same.
                if (bMinAll < AAxis.ScrollStart)
                {
                    bMinAll = AAxis.ScrollStart;
                }
                bLength = Borland.Vcl.Units.Math.Log10(AAxis.Stop) - Borland.Vcl.Units.Math.Log10(AAxis.Start);
                bMaxAll = RtMath.Units.RtMath.Exp10(Borland.Vcl.Units.Math.Log10(bMinAll) + bLength);
                if (bMaxAll > AAxis.ScrollStop)
                {
                    bMaxAll = AAxis.ScrollStop;
                    // If the end overshoots ScrollStop, the range is pinned there and the start is
                    // recomputed from the same log length.
                    bMinAll = RtMath.Units.RtMath.Exp10(Borland.Vcl.Units.Math.Log10(bMaxAll) - bLength);
                }
            }
            else
            {
                if (AAxis.Twisted)
                {
                    bDist = -AScroll.dIncrement * (AAxis.ScrollStop - AAxis.ScrollStart);
                }
                else
                {
                    bDist = AScroll.dIncrement * (AAxis.ScrollStop - AAxis.ScrollStart);
                }
                if (Self.FPanDragging)
                {
                    bMinAll = AAxis.Start + bDist;
                }
                else if (((AAxis.EndRounding == TRtAxisEndRounding.RndToMajorZoomToMinor) || (AAxis.EndRounding == TRtAxisEndRounding.RndToMajor)) || (AAxis.EndRounding == TRtAxisEndRounding.RndToMinor))
                {
                    if (bDist > (double)0)
                    {
                        bMinAll = AAxis.Start + (bDist * 0.9999);
                    }
                    else
                    {
                        bMinAll = AAxis.Start + (bDist * 1.0001);
                    }
                    
                    // RoundEnd receives true and whether the mode is RndToMajor, as in the
                    // recomputation below.
                    bMinAll = AAxis.RoundEnd(bMinAll, true, AAxis.EndRounding == TRtAxisEndRounding.RndToMajor);
                }
                else
                {
                    bMinAll = AAxis.Start + bDist;
                }
                if (bMinAll < AAxis.ScrollStart)
                {
                    bMinAll = AAxis.ScrollStart;
                }
                // Keeps the visible width Stop - Start unchanged after the start is clamped.
                bMaxAll = bMinAll + (AAxis.Stop - AAxis.Start);
                if (bMaxAll > AAxis.ScrollStop)
                {
                    bMaxAll = AAxis.ScrollStop;
                    // Moves the start back by the same width from the pinned end. Outside a pan it
                    // is rounded again with the same RoundEnd arguments.
                    bMinAll = bMaxAll - AAxis.Stop + AAxis.Start;
                    if (!Self.FPanDragging)
                    {
                        if ((AAxis.EndRounding == TRtAxisEndRounding.RndToMajorZoomToMinor) || (AAxis.EndRounding == TRtAxisEndRounding.RndToMajor) || (AAxis.EndRounding == TRtAxisEndRounding.RndToMinor))
                        {
                            bMinAll = AAxis.RoundEnd(bMinAll, true, AAxis.EndRounding == TRtAxisEndRounding.RndToMajor);
                        }
                    }
                }
            }
            if (AScroll.dZoom)
            {
                AAxis.ZoomIn(bMinAll, bMaxAll);
            }
            else
            {
                AAxis.SetStartStop(bMinAll, bMaxAll);
            }
		}
		
		/// <summary>
		/// Builds a clip rectangle that starts as the client area. Each clipped axis that hides
		/// values beyond its Start or Stop pulls the matching side in to the drawing area's edge.
		/// Each side can only be set to that same edge, so the axis order does not matter. When no
		/// axis is clipped, the clip is reset instead.
		/// </summary>
		private static void ir([In] ref TGrInfo AClip, [In] TRtGraph2D Self)
        {
            TRtAxis xAxis;
            int i;
            float r;
            float w;
            float s;
            float b;
            bool executeClear;
            // r, w, s and b start as the client area's left, top, right and bottom, and
            // executeClear starts false.
            for (r = (float)(double)Self.ClientRect.Left, w = (float)(double)Self.ClientRect.Top, s = (float)(double)Self.ClientRect.Right, b = (float)(double)Self.ClientRect.Bottom, executeClear = false, i = 0; i <= (Self.FAxes.Count - 1); i++)
            {
                xAxis = Self.FAxes.get_Items(i) as TRtAxis;
                if (xAxis.IsClipped)
                {
                    executeClear = true;
                    // On a twisted horizontal axis Start hides values at the right edge and Stop
                    // at the left, on a twisted vertical one Start at the top and Stop at the
                    // bottom, so the sides swap.
                    if (xAxis.Twisted)
                    {
                        if (xAxis.Horizontal)
                        {
                            // Start above ValuesStart means values below the visible range exist,
                            // and Stop below ValuesStop means values above it exist.
                            if (xAxis.Start > xAxis.ValuesStart)
                            {
                                s = Self.FDrawingArea.X + Self.FDrawingArea.Width;
                            }
                            if (xAxis.Stop < xAxis.ValuesStop)
                            {
                                r = Self.FDrawingArea.X;
                            }
                        }
                        else
                        {
                            if (xAxis.Start > xAxis.ValuesStart)
                            {
                                w = Self.FDrawingArea.Y;
                            }
                            if (xAxis.Stop < xAxis.ValuesStop)
                            {
                                b = Self.FDrawingArea.Y + Self.FDrawingArea.Height;
                            }
                        }
                    }
                    else if (xAxis.Horizontal)
                    {
                        // On a plain horizontal axis low values leave at the left edge and high
                        // values at the right.
                        if (xAxis.Start > xAxis.ValuesStart)
                        {
                            r = Self.FDrawingArea.X;
                        }
                        if (xAxis.Stop < xAxis.ValuesStop)
                        {
                            s = Self.FDrawingArea.X + Self.FDrawingArea.Width;
                        }
                    }
                    else
                    {
                        // On a plain vertical axis low values leave at the bottom edge and high
                        // values at the top.
                        if (xAxis.Start > xAxis.ValuesStart)
                        {
                            b = Self.FDrawingArea.Y + Self.FDrawingArea.Height;
                        }
                        if (xAxis.Stop < xAxis.ValuesStop)
                        {
                            w = Self.FDrawingArea.Y;
                        }
                    }
                }
            }

            
            // Set as soon as any axis is clipped, even if no side moved. In that case the clip is
            // the client area intersected with the current clip.
            if (executeClear)
            {
                // Intersect narrows any clip already set on the graphics object rather than
                // replacing it.
                AClip.Gr.SetClip(RectangleF.FromLTRB(r, w, s, b), CombineMode.Intersect);
            }
            else
            {
                AClip.Gr.ResetClip();
            }
		}
	}
}
