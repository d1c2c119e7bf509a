/*
 * Extends the chart editor form for use inside the form designer, adding buttons and menu items
 * that create legends, axes, data vectors and series. Series and vectors are created through
 * FormsDesigner, so they are made by the IDE designer. Legends and axes are constructed directly,
 * with names from RtIO UniqueName. Most add handlers turn FUndoStack off while the new component
 * is set up, then turn it back on and push one entry recording the creation. After a component is
 * added, the combo boxes are refreshed and the editor switches to that component's page.
 */
namespace RtGraphDesigner {
	using System;
	using System.Runtime.CompilerServices;
	using System.ComponentModel;
	using System.Runtime.Versioning;
	using Borland.Delphi;
	using Borland.Delphi.System;
	using Borland.Vcl;
	using RtArrows;
	using RtAxis;
	using RtBars;
	using RtBubbles;
	using RtDB;
	using RtlConsts;
	using RtDifferential;
	using RtFitting;
	using RtGraph2D;
	using RtGraphEdit;
	using RtGraphSettingsFrm;
	using RtGeneralLinearLeastSquares;
	using RtInterpolation;
	using RtIntegral;
	using RtIO;
	using RtLegend;
	using RtLinearRegression;
	using RtLocalize;
	using RtMovingAverage;
	using RtOHLC;
	using RtPolynomial;
	using RtSeries;
	using RtTypes;
	using Borland.Vcl.Design;
	using RtVectors;
	public partial class TDsgnGraphEdit : RtGraphEdit.TGraphEdit {
		public Borland.Vcl.TMenuItem AddGeneralLinearLeastSquares;
		/// <summary>
		/// Must be set before the add-vector and add-series handlers run, because they call
		/// CreateComponent on it.
		/// </summary>
		public Borland.Vcl.Design.IDesigner FormsDesigner;
		/// <summary>
		/// Lets a click on a drop-down tool button open its menu as well.
		/// </summary>
		public void DropDnClick(object Sender) {
			((Borland.Vcl.TToolButton)Sender).CheckMenuDropdown();
		}
		/// <summary>
		/// Adds a legend to the graph shown on the active settings page. The legend is owned by the
		/// graph's owner, placed at the top left inside the chart, and uses its unique name as its
		/// caption. After this the add-legend button is disabled.
		/// </summary>
		public void AddLegendButtonClick(object Sender) {
			RtLegend.TRtLegend legend0 = default(RtLegend.TRtLegend);
			RtGraph2D.TRtGraph2D graph = default(RtGraph2D.TRtGraph2D);
			graph = GetActiveGraph();
			if (FUndoStack != null) {
				FUndoStack.Enabled = false;
			}
			legend0 = new RtLegend.TRtLegend(Borland.Vcl.TComponentHelper.get_Owner(graph));
			legend0.Position = RtLegend.TRtLegendPosition.lpTopLeftInside;
			legend0.Name = RtIO.Units.RtIO.UniqueName(Borland.Vcl.TComponentHelper.get_Owner(graph), "Legend");
			legend0.Caption = legend0.Name;
			legend0.Parent = ((Borland.Vcl.TWinControl)(graph));
			AddLegendPage(legend0);
			SetActivPage(((System.ComponentModel.Component)(legend0)));
			if (FUndoStack != null) {
				FUndoStack.Enabled = true;
				FUndoStack.PushFreeComponent(((System.ComponentModel.Component)(legend0)), RtLocalize.Units.RtLocalize.sLegendCreate);
			}
			AddLegendButton.Enabled = false;
		}
		/// <summary>
		/// Unlike the other handlers, this one does not turn the undo stack off first; it simply
		/// pushes the creation entry after the vector exists.
		/// </summary>
		public void AddVectorButtonClick(object Sender) {
			RtVectors.TRtDoubleVector vec = default(RtVectors.TRtDoubleVector);
			vec = (RtVectors.TRtDoubleVector)(FormsDesigner.CreateComponent(typeof(RtVectors.TRtDoubleVector), Borland.Vcl.TComponentHelper.get_Owner(Graph), 0, 0, 0, 0));
			if (FUndoStack != null) {
				FUndoStack.PushFreeComponent(((System.ComponentModel.Component)(vec)), RtLocalize.Units.RtLocalize.sVecCreate);
			}
			UpdateCombos();
		}
		/// <summary>
		/// Picks the series class from the menu item that raised the event and creates it through
		/// the designer. The undo stack stays off until after the combo boxes are updated, so only
		/// the creation entry is recorded.
		/// </summary>
		public void AddLineClick(object Sender) {
			RtSeries.TRtSeries series;
			series = null;
			if (FUndoStack != null) {
				FUndoStack.Enabled = false;
			}
			if (Sender.Equals(AddLine)) {
				series = (RtSeries.TRtSeries)(FormsDesigner.CreateComponent(typeof(RtSeries.TRtLineSeries), Borland.Vcl.TComponentHelper.get_Owner(Graph), 0, 0, 0, 0));
			} else if (Sender.Equals(AddPointSymbols)) {
				series = (RtSeries.TRtSeries)(FormsDesigner.CreateComponent(typeof(RtSeries.TRtPointSeries), Borland.Vcl.TComponentHelper.get_Owner(Graph), 0, 0, 0, 0));
			} else if (Sender.Equals(AddErrorSymbols)) {
				series = (RtSeries.TRtSeries)(FormsDesigner.CreateComponent(typeof(RtSeries.TRtPointWithErrorSeries), Borland.Vcl.TComponentHelper.get_Owner(Graph), 0, 0, 0, 0));
			} else if (Sender.Equals(AddArrows)) {
				series = (RtSeries.TRtSeries)(FormsDesigner.CreateComponent(typeof(RtArrows.TRtArrows), Borland.Vcl.TComponentHelper.get_Owner(Graph), 0, 0, 0, 0));
			} else if (Sender.Equals(AddBars)) {
				series = (RtSeries.TRtSeries)(FormsDesigner.CreateComponent(typeof(RtBars.TRtBars), Borland.Vcl.TComponentHelper.get_Owner(Graph), 0, 0, 0, 0));
			}
			if (Sender.Equals(AddBubbles)) {
				series = (RtSeries.TRtSeries)(FormsDesigner.CreateComponent(typeof(RtBubbles.TRtBubbles), Borland.Vcl.TComponentHelper.get_Owner(Graph), 0, 0, 0, 0));
			} else if (Sender.Equals(AddOHLC)) {
				series = (RtSeries.TRtSeries)(FormsDesigner.CreateComponent(typeof(RtOHLC.TRtOHLC), Borland.Vcl.TComponentHelper.get_Owner(Graph), 0, 0, 0, 0));
			} else if (Sender.Equals(AddCandleStick)) {
				series = (RtSeries.TRtSeries)(FormsDesigner.CreateComponent(typeof(RtOHLC.TRtCandleSticks), Borland.Vcl.TComponentHelper.get_Owner(Graph), 0, 0, 0, 0));
			} else if (Sender.Equals(AddLinearRegression)) {
				series = (RtSeries.TRtSeries)(FormsDesigner.CreateComponent(typeof(RtLinearRegression.TRtLinearRegression), Borland.Vcl.TComponentHelper.get_Owner(Graph), 0, 0, 0, 0));
			} else if (Sender.Equals(AddGeneralLinearLeastSquares)) {
				series = (RtSeries.TRtSeries)(FormsDesigner.CreateComponent(typeof(RtGeneralLinearLeastSquares.TRtGeneralLinearLeastSquares), Borland.Vcl.TComponentHelper.get_Owner(Graph), 0, 0, 0, 0));
			} else if (Sender.Equals(AddPolynomial)) {
				series = (RtSeries.TRtSeries)(FormsDesigner.CreateComponent(typeof(RtPolynomial.TRtPolynomial), Borland.Vcl.TComponentHelper.get_Owner(Graph), 0, 0, 0, 0));
			} else if (Sender.Equals(AddFit)) {
				series = (RtSeries.TRtSeries)(FormsDesigner.CreateComponent(typeof(RtFitting.TRtFittedLine), Borland.Vcl.TComponentHelper.get_Owner(Graph), 0, 0, 0, 0));
			} else if (Sender.Equals(AddMovingAverage)) {
				series = (RtSeries.TRtSeries)(FormsDesigner.CreateComponent(typeof(RtMovingAverage.TRtMovingAverage), Borland.Vcl.TComponentHelper.get_Owner(Graph), 0, 0, 0, 0));
			} else if (Sender.Equals(AddInterpolation)) {
				series = (RtSeries.TRtSeries)(FormsDesigner.CreateComponent(typeof(RtInterpolation.TRtInterpolation), Borland.Vcl.TComponentHelper.get_Owner(Graph), 0, 0, 0, 0));
			} else if (Sender.Equals(AddDifferential)) {
				series = (RtSeries.TRtSeries)(FormsDesigner.CreateComponent(typeof(RtDifferential.TRtDifferential), Borland.Vcl.TComponentHelper.get_Owner(Graph), 0, 0, 0, 0));
			} else if (Sender.Equals(AddIntegral)) {
				series = (RtSeries.TRtSeries)(FormsDesigner.CreateComponent(typeof(RtIntegral.TRtIntegral), Borland.Vcl.TComponentHelper.get_Owner(Graph), 0, 0, 0, 0));
			}
			UpdateCombos();
			if (FUndoStack != null) {
				FUndoStack.Enabled = true;
				FUndoStack.PushFreeComponent(((System.ComponentModel.Component)(series)), RtLocalize.Units.RtLocalize.sSeriesCreate);
			}
			SetActivPage(((System.ComponentModel.Component)(series)));
		}
		/// <summary>
		/// Adds an axis whose side depends on the clicked item; any sender other than left, bottom
		/// or top gives a right axis. The axis is parented to the active graph but appended to
		/// Graph.FAxes.
		/// </summary>
		public void AddAxisClick(object Sender) {
			RtAxis.TRtAxis axis = default(RtAxis.TRtAxis);
			Borland.Vcl.TControl control = default(Borland.Vcl.TControl);
			int i, i0;
			RtGraph2D.TRtGraph2D graph = default(RtGraph2D.TRtGraph2D);
			graph = GetActiveGraph();
			if (FUndoStack != null) {
				FUndoStack.Enabled = false;
			}
			axis = new RtAxis.TRtAxis(Borland.Vcl.TComponentHelper.get_Owner(graph));
			axis.Parent = ((Borland.Vcl.TWinControl)(graph));
			if (Sender.Equals(@AxLeft)) {
				axis.Position = RtAxis.TRtAxisPosition.Left;
				axis.Name = RtIO.Units.RtIO.UniqueName(Borland.Vcl.TComponentHelper.get_Owner(graph), "LeftAxis");
			} else if (Sender.Equals(@AxBottom)) {
				axis.Position = RtAxis.TRtAxisPosition.Bottom;
				axis.Name = RtIO.Units.RtIO.UniqueName(Borland.Vcl.TComponentHelper.get_Owner(graph), "BottomAxis");
			} else if (Sender.Equals(@AxTop)) {
				axis.Position = RtAxis.TRtAxisPosition.Top;
				axis.Name = RtIO.Units.RtIO.UniqueName(Borland.Vcl.TComponentHelper.get_Owner(graph), "TopAxis");
			} else {
				axis.Position = RtAxis.TRtAxisPosition.Right;
				axis.Name = RtIO.Units.RtIO.UniqueName(Borland.Vcl.TComponentHelper.get_Owner(graph), "RightAxis");
			}
			Graph.FAxes.Add(axis);
			UpdateCombos();
			// Every settings page that holds a graph settings frame refreshes its own combo boxes,
			// so the new axis shows up in all of them.
			for (i = 0, i0 = SettingsTab.PageCount - 1; i <= i0; i++) {
				control = SettingsTab.get_Pages(i).FindChildControl("GraphFrame");
				if ((control) is RtGraphSettingsFrm.TRtGraphSettingsFrame) {
					((RtGraphSettingsFrm.TRtGraphSettingsFrame)(control)).UpdateCombos();
				}
			}
			SetActivPage(((System.ComponentModel.Component)(axis)));
			// Calculates the axis, rounds local copies of its start and stop values, then builds
			// its ticks and marks it as modified, before the undo entry is pushed.
			axis.Calculate();
			double start, stop;
			start = axis.Start;
			stop = axis.Stop;
			axis.RoundEnds(ref start, ref stop);
			axis.CalculateTicks();
			axis.Modified();
			if (FUndoStack != null) {
				FUndoStack.Enabled = true;
				FUndoStack.PushFreeComponent(((System.ComponentModel.Component)(axis)), RtLocalize.Units.RtLocalize.sAxisCreate);
			}
		}
		/// <summary>
		/// Calls the base setup first, then turns on the designer mode and the extended option sets
		/// that this editor exposes.
		/// </summary>
		public void FormCreate(object Sender) {
			base.FormCreate(Sender);
			AsDesigner = true;
			ZoomScrollPanningOptions = true;
			ExtendedAxisOptions = true;
			ExtendedBarLabelOptions = true;
			InteractiveCalculationRanges = false;
			ShowOutliersSupport = true;
			ShowFitCovariance = true;
		}
		/// <summary>
		/// Returns the graph belonging to the active page's settings frame named "GraphFrame", and
		/// falls back to Graph when the page has no such frame.
		/// </summary>
		internal RtGraph2D.TRtGraph2D GetActiveGraph() {
			RtGraph2D.TRtGraph2D _graph = default(RtGraph2D.TRtGraph2D);
			Borland.Vcl.TControl control = default(Borland.Vcl.TControl);
			_graph = Graph;
			control = SettingsTab.ActivePage.FindChildControl("GraphFrame");
			if ((control) is RtGraphSettingsFrm.TRtGraphSettingsFrame) {
				_graph = ((RtGraphSettingsFrm.TRtGraphSettingsFrame)(control)).Graph;
			}
			return _graph;
		}
		/// <summary>
		/// Forces the class constructor of the RtGraphDesigner unit class to run before this form
		/// is used.
		/// </summary>
		static TDsgnGraphEdit() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtGraphDesigner.Units.RtGraphDesigner).TypeHandle);
		}
		public TDsgnGraphEdit(System.ComponentModel.Component AOwner) : base(AOwner) {
			// As Delphi does right after a constructor: OnCreate (whose AsDesigner rebuilds the pages
			// and turns to the first) runs now, before an editor sets the graph and turns to its page.
			AfterConstruction();
		}
		[Borland.Delphi.TIdentifier("CreateNew")]
		public TDsgnGraphEdit(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.__n42ae3995bb5a27f8201ec102)0)] Borland.Vcl.__n42ae3995bb5a27f8201ec102 AReserved) : base(AOwner, Dummy, AReserved) {
		}
	} // end of TDsgnGraphEdit
} // end of namespace RtGraphDesigner
