using System;
using System.Windows.Forms;
using Borland.Vcl;
using RtGraph2D;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.Forms;
using Borland.Delphi.System;

namespace RtGraph2D {
	public partial class TRtGraph2D : TRtCustomGraph {
    	    /// <summary>
    	    /// Procedure to check, whether the graph is coupled to a primary axis
    	    /// </summary>
            /// <remarks>
            /// This procedure will check, whether there are other graphs connected
            /// to the master axis. This allowes to stack Axis one above the other
            /// </remarks>
			public void  CheckCoupled()
			{
				// Skipped while loading, so the lists keep their previous contents.
				if (((int)(Borland.Vcl.TComponentHelper.get_ComponentState(this)) & (int)(TComponentState.csLoading)) == 0) {
					// Cleared first so repeated calls do not add duplicates.
					FAxes.Clear();
					FChildGraphs.Clear();
					FHasChildGraphs = false;
					FIsCoupledGraph = false;
					for (int i = 0, stop = Borland.Vcl.TWinControlHelper.get_ControlCount(this) - 1; i <= stop; i++) {
						if (Borland.Vcl.TWinControlHelper.get_Controls(this, i) is RtAxis.TRtAxis) {
							FAxes.Add(Borland.Vcl.TWinControlHelper.get_Controls(this, i));
						}
					}
					// The primary X axis is one of this graph's own child axes, so this graph owns
					// it and collects every other graph under the same owner that uses that axis.
					if (FAxes.IndexOf(FPrimaryXAxis) >= 0) {
						for (int i = 0, stop = Borland.Vcl.TComponentHelper.get_ComponentCount(Borland.Vcl.TComponentHelper.get_Owner(this)) - 1; i <= stop; i++) {
							if (Borland.Vcl.TComponentHelper.get_Components(Borland.Vcl.TComponentHelper.get_Owner(this), i) is RtGraph2D.TRtGraph2D && !object.Equals(Borland.Vcl.TComponentHelper.get_Components(Borland.Vcl.TComponentHelper.get_Owner(this), i), this) && object.Equals((Borland.Vcl.TComponentHelper.get_Components(Borland.Vcl.TComponentHelper.get_Owner(this), i) as RtGraph2D.TRtGraph2D).PrimaryXAxis, FPrimaryXAxis)) {
								FHasChildGraphs = true;
								FChildGraphs.Add(Borland.Vcl.TComponentHelper.get_Components(Borland.Vcl.TComponentHelper.get_Owner(this), i));
							}
						}
					}
					else {
						// The primary X axis belongs to another graph, so it is added to this
						// graph's axis list.
						FIsCoupledGraph = true;
						FAxes.Add(FPrimaryXAxis);
					}
				}
			}
			
			/// <summary>
			/// Graph Constructor
			/// </summary>
			/// <remarks>
			/// Creates the lists of axes, child graphs and related series, the grids, the data
			/// area frame and gradient, the zoom settings and the two scrollbars, and hooks the
			/// series polling on the timer. The primary axes are made later, by TestPrimaryAxis.
			/// </remarks>
			public TRtGraph2D(System.ComponentModel.Component AOwner) : base(AOwner)
			{
				FAxes = new TList();
				FChildGraphs = new TList();
				FRelatedSeries = new TList();
				FMajorGridHorizontal = new RtStyles.TRtLineSettings(Invalidate);
				FMinorGridHorizontal = new RtStyles.TRtLineSettings(Invalidate);
				FMajorGridVertical = new RtStyles.TRtLineSettings(Invalidate);
				FMinorGridVertical = new RtStyles.TRtLineSettings(Invalidate);
				// Major grids show in light gray, minor grids are off until switched on.
				FMajorGridHorizontal.Color = RtGDI.Units.RtGDI.ColorToARGB("LightGray");
				FMajorGridVertical.Color = RtGDI.Units.RtGDI.ColorToARGB("LightGray");
				FMinorGridHorizontal.Color = RtGDI.Units.RtGDI.ColorToARGB("Gainsboro");
				FMinorGridVertical.Color = RtGDI.Units.RtGDI.ColorToARGB("Gainsboro");
				FMajorGridHorizontal.Visible = true;
				FMajorGridVertical.Visible = true;
				FDataAreaFrame = new RtStyles.TRtLineSettings(Invalidate);
				FDataAreaFrame.Visible = true;
				FDataAreaGradient = new RtStyles.TRtGradientSettings(Invalidate);
				FDataAreaColor = RtGDI.Units.RtGDI.ColorToARGB("Window");
				FDistanceBorderAxisTop = 8;
				FDistanceBorderAxisBottom = 4;
				FDistanceBorderAxisLeft = 4;
				FDistanceBorderAxisRight = 12;
				FZoom = new TRtZoomSettings();
				FZoom.FParentGraph = this;
				FZoom.FAuto = true;
				FZoom.FOptimizeSeries = true;
				FZoom.FBackOnClickBeside = true;
				FZoom.FBackOnRightBottomLeftTopFrame = true;
				FZoom.FResetOnDoubleClickBeside = true;
				FZoom.FHScrollbarVisible = true;
				FZoom.FVScrollbarVisible = true;
				FZoom.FScrollSmallIncrement = TRtScrollIncrement.MinorTick;
				FZoom.FScrollLargeIncrement = TRtScrollIncrement.Page;
				FZoom.FZoomShift = TShiftState.ssLeft;
				FZoom.FPanningShift = TShiftState.ssRight;
				FZoom.FPanningCursor = TCursor.crHandPoint;
				FZoom.FBufferType = TRtZoomBufferType.AsStack;
				// The scrollbars run over 0..10000 (see Scroll) and show only while an axis is
				// clipped.
				FHScrollBar = new TScrollBar(this);
				FHScrollBar.Kind = TScrollBarKind.sbHorizontal;
				FHScrollBar.Visible = false;
				FHScrollBar.Parent = this;
				FHScrollBar.Min = 0;
				FHScrollBar.Max = 10000;
				FHScrollBar.OnScroll = Scroll;
				FVScrollbar = new TScrollBar(this);
				FVScrollbar.Kind = TScrollBarKind.sbVertical;
				FVScrollbar.Visible = false;
				FVScrollbar.Parent = this;
				FVScrollbar.Min = 0;
				FVScrollbar.Max = 10000;
				FVScrollbar.OnScroll = Scroll;
				FPollingTimer.OnTimer = SeriesPoll;
				FDoRepaint = true;
				// A change to the title font detaches it from the parent's font (FontChanged).
				FTitleRec.Font.OnChange = FontChanged;
			}

			/// <summary>
			/// Graph Destructor
			/// </summary>
			public override void  Destroy()
			{
				// Guarded so a second call frees nothing twice.
				if (!Disposed_) {
					FAxes.Free();
					FChildGraphs.Free();
					FRelatedSeries.Free();
					FMinorGridVertical.Free();
					FMinorGridHorizontal.Free();
					FMajorGridVertical.Free();
					FMajorGridHorizontal.Free();
					FDataAreaFrame.Free();
					FZoom.Free();
					FDataAreaGradient.Free();
					base.Destroy();
					Disposed_ = true;
				}
			}
	}
}
