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
				if (!Extended.Contains((int)(Borland.Vcl.TComponentHelper.get_ComponentState(this)), (int)(TComponentState.csLoading))) {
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
