/*
 * Registers sets of component classes on three named tool-palette pages and assigns their
 * published properties to Object Inspector categories through the Delphi design-time API. The
 * static constructor first forces the class constructors of the runtime, design, VCL and component
 * unit types. It then calls the local initialization hook, so that setup is done before Register
 * reads any metaclass. Register makes three RegisterComponents calls, then a run of
 * RegisterPropertiesInCategory calls keyed by category name, and finally hands off to
 * RtDesign.RegisterEditors. Each category call has its own list, and the lists overlap, so one
 * property name can appear under several categories.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Design.Units;
using Borland.Vcl.Units;
namespace RtRegisterTools2DComponents.Units
{
/// <summary>
/// Holds only static members: the static constructor prepares the dependent units and Register
/// performs the design-time registration.
/// </summary>
public sealed class RtRegisterTools2DComponents
{
/// <summary>
/// The runtime runs this once, before any static member here is first used, so a call to Register
/// first triggers the whole chain of dependency constructors below.
/// </summary>
static RtRegisterTools2DComponents()
{
      // RunClassConstructor runs a type's static constructor only if it has not run yet, so units
      // already initialized elsewhere are not set up twice. The core runtime, design-interface,
      // Classes, Windows and Dialogs units are brought up here, ahead of the component units that
      // follow.
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(DesignIntf).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
      // Forcing each component unit here makes its static setup happen at this known point, before
      // Register reads any of its classes, instead of on whichever access happens to touch it
      // first.
      RuntimeHelpers.RunClassConstructor(typeof(RtRichLabel.Units.RtRichLabel).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtCaptionEdit.Units.RtCaptionEdit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtIntegerEdit.Units.RtIntegerEdit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtFloatEdit.Units.RtFloatEdit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtColorPicker.Units.RtColorPicker).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtTuneColorsDialog.Units.RtTuneColorsDialog).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtStdLinked.Units.RtStdLinked).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtDashStylesList.Units.RtDashStylesList).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtDashStylesCombo.Units.RtDashStylesCombo).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtAreaStylesList.Units.RtAreaStylesList).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtAreaStylesCombo.Units.RtAreaStylesCombo).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtPointSymbolsList.Units.RtPointSymbolsList).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtPointSymbolsCombo.Units.RtPointSymbolsCombo).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtGraph2D.Units.RtGraph2D).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtAxis.Units.RtAxis).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtLegend.Units.RtLegend).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtGraphSettingsTool.Units.RtGraphSettingsTool).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtVectors.Units.RtVectors).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtSeries.Units.RtSeries).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtBars.Units.RtBars).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtBubbles.Units.RtBubbles).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtArrows.Units.RtArrows).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtOHLC.Units.RtOHLC).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtLinearRegression.Units.RtLinearRegression).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtGeneralLinearLeastSquares.Units.RtGeneralLinearLeastSquares).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtPolynomial.Units.RtPolynomial).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtFitting.Units.RtFitting).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtMovingAverage.Units.RtMovingAverage).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtInterpolation.Units.RtInterpolation).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtDifferential.Units.RtDifferential).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtIntegral.Units.RtIntegral).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtFFT.Units.RtFFT).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtMarkers.Units.RtMarkers).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtFontDialog.Units.RtFontDialog).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtPieDonut.Units.RtPieDonut).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtPieLegend.Units.RtPieLegend).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtPieSettingsTool.Units.RtPieSettingsTool).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtGradientFrm.Units.RtGradientFrm).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtGraphSettingsFrm.Units.RtGraphSettingsFrm).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtAxisSettingsFrm.Units.RtAxisSettingsFrm).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtSeriesSettingsFrm.Units.RtSeriesSettingsFrm).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtLegendSettingsFrm.Units.RtLegendSettingsFrm).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtPieGeneralSettingsFrm.Units.RtPieGeneralSettingsFrm).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtFillPaletteFrm.Units.RtFillPaletteFrm).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtPieDonutFillFrm.Units.RtPieDonutFillFrm).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtPieLabelsFrm.Units.RtPieLabelsFrm).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtPieLegendSettingsFrm.Units.RtPieLegendSettingsFrm).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtSelectSeriesFrm.Units.RtSelectSeriesFrm).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtPropertyLink.Units.RtPropertyLink).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtUndoStack.Units.RtUndoStack).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(RtUndoButtons.Units.RtUndoButtons).TypeHandle);
      // Runs after every type listed above has been initialized; its body is empty, so this call
      // adds no further work.
      initialization();
}
/// <summary>
/// Because this is a static member, the first call to it triggers the static constructor, so the
/// units listed there are initialized before the first metaclass below is read.
/// </summary>
public static void Register()
{
   // Page for the editors, pickers, style lists and combos, dialogs and undo components.
   String ls_pageName0="Rt-Tools2D Standard";
// RegisterComponents takes Delphi metaclass instances rather than .NET Type objects. This array
// holds nineteen classes, and some units contribute more than one, such as RtFloatEdit's double
// edit and up-down and RtUndoButtons' undo and redo buttons.
TClass[] components1 = new TClass[] {
   RtRichLabel.TRtRichLabel.MetaClass.Instance,
   RtCaptionEdit.TRtCaptionEdit.MetaClass.Instance,
   RtIntegerEdit.TRtIntegerEdit.MetaClass.Instance,
   RtFloatEdit.TRtDoubleEdit.MetaClass.Instance,
   RtFloatEdit.TRtNumericUpDn.MetaClass.Instance,
   RtStdLinked.TRtCheckBox.MetaClass.Instance,
   RtStdLinked.TRtRadioGroup.MetaClass.Instance,
   RtColorPicker.TRtColorPickCombo.MetaClass.Instance,
   RtTuneColorsDialog.TRtTuneColorsDialog.MetaClass.Instance,
   RtFontDialog.TRtFontDialog.MetaClass.Instance,
   RtDashStylesList.TRtDashStylesList.MetaClass.Instance,
   RtDashStylesCombo.TRtDashStylesCombo.MetaClass.Instance,
   RtAreaStylesList.TRtAreaStylesList.MetaClass.Instance,
   RtAreaStylesCombo.TRtAreaStylesCombo.MetaClass.Instance,
   RtPointSymbolsList.TRtPointSymbolsList.MetaClass.Instance,
   RtPointSymbolsCombo.TRtPointSymbolsCombo.MetaClass.Instance,
   RtUndoStack.TRtUndoStack.MetaClass.Instance,
   RtUndoButtons.TRtUndoButton.MetaClass.Instance,
   RtUndoButtons.TRtRedoButton.MetaClass.Instance };
// One call per page: the string names the page and every class in the array is placed on it.
Classes.RegisterComponents(ls_pageName0, components1);


String ls_pageName1="Rt-Tools2D Graph";
// Thirty classes: the graph, axis and legend, the series types, analysis series such as
// regression, fitting, interpolation and FFT, the markers, and the pie chart group.
TClass[] components2 = new TClass[] {
   RtGraph2D.TRtGraph2D.MetaClass.Instance,
   RtAxis.TRtAxis.MetaClass.Instance,
   RtLegend.TRtLegend.MetaClass.Instance,
   RtGraphSettingsTool.TRtGraphSettingsTool.MetaClass.Instance,
   RtVectors.TRtDoubleVector.MetaClass.Instance,
   RtSeries.TRtLineSeries.MetaClass.Instance,
   RtSeries.TRtPointSeries.MetaClass.Instance,
   RtSeries.TRtPointWithErrorSeries.MetaClass.Instance,
   RtBars.TRtBars.MetaClass.Instance,
   RtBubbles.TRtBubbles.MetaClass.Instance,
   RtArrows.TRtArrows.MetaClass.Instance,
   RtOHLC.TRtOHLC.MetaClass.Instance,
   RtOHLC.TRtCandleSticks.MetaClass.Instance,
   RtLinearRegression.TRtLinearRegression.MetaClass.Instance,
   RtGeneralLinearLeastSquares.TRtGeneralLinearLeastSquares.MetaClass.Instance,
   RtPolynomial.TRtPolynomial.MetaClass.Instance,
   RtFitting.TRtFittedLine.MetaClass.Instance,
   RtMovingAverage.TRtMovingAverage.MetaClass.Instance,
   RtInterpolation.TRtInterpolation.MetaClass.Instance,
   RtDifferential.TRtDifferential.MetaClass.Instance,
   RtIntegral.TRtIntegral.MetaClass.Instance,
   RtFFT.TRtDiscreteFourier.MetaClass.Instance,
   RtMarkers.TRtVerticalMarker.MetaClass.Instance,
   RtMarkers.TRtHorizontalMarker.MetaClass.Instance,
   RtMarkers.TRtCrossHair.MetaClass.Instance,
   RtMarkers.TRtLabelWithArrowMarker.MetaClass.Instance,
   RtPieDonut.TRtPieChart.MetaClass.Instance,
   RtPieDonut.TRtFillPalette.MetaClass.Instance,
   RtPieLegend.TRtPieLegend.MetaClass.Instance,
   RtPieSettingsTool.TRtPieSettingsTool.MetaClass.Instance };
Classes.RegisterComponents(ls_pageName1, components2);


// Page for the settings frames.
String ls_pageName2="Rt-Tools2D Frames";
// Eleven frame classes, one from each settings-frame unit forced in the static constructor.
TClass[] components3 = new TClass[] {
   RtGradientFrm.TRtGradientFrame.MetaClass.Instance,
   RtGraphSettingsFrm.TRtGraphSettingsFrame.MetaClass.Instance,
   RtAxisSettingsFrm.TRtAxisSettingsFrame.MetaClass.Instance,
   RtSeriesSettingsFrm.TRtSeriesSettingsFrame.MetaClass.Instance,
   RtLegendSettingsFrm.TRtLegendSettingsFrame.MetaClass.Instance,
   RtPieGeneralSettingsFrm.TRtPieGeneralSettingsFrame.MetaClass.Instance,
   RtFillPaletteFrm.TRtFillPaletteFrame.MetaClass.Instance,
   RtPieDonutFillFrm.TRtPieDonutFillFrame.MetaClass.Instance,
   RtPieLabelsFrm.TRtPieLabelsFrame.MetaClass.Instance,
   RtPieLegendSettingsFrm.TRtPieLegendSettingsFrame.MetaClass.Instance,
   RtSelectSeriesFrm.TRtSelectSeriesFrame.MetaClass.Instance };
Classes.RegisterComponents(ls_pageName2, components3);
// Linkage is a standard category name supplied by DesignIntf.
String ls_category3=DesignIntf.sLinkageCategoryName;
// The element is a type, not a string, so this filter picks properties whose type is
// TRtPropertyLinks, whatever class declares them, rather than matching by name.
object[] propertyEditorClasses0 = new object[] { typeof(RtPropertyLink.TRtPropertyLinks) };
DesignIntf.RegisterPropertiesInCategory(ls_category3, propertyEditorClasses0);


String ls_category4=DesignIntf.sLayoutCategoryName;
String[] s1 = new String[] { "Format", "AsTimeSpan", "DoHashes" };
// Passing the TRtDoubleEdit metaclass limits these three names to that class; the name lists
// without a class further down match properties of those names on any component.
DesignIntf.RegisterPropertiesInCategory(ls_category4, RtFloatEdit.TRtDoubleEdit.MetaClass.Instance, s1);


String ls_category5=DesignIntf.sLayoutCategoryName;
String[] s2 = new String[] { "Digits", "BtnWidth", "DecimalPlaces" };
// Same Layout category, scoped separately to TRtNumericUpDn, so Digits, BtnWidth and DecimalPlaces
// are grouped on that class without affecting same-named properties elsewhere.
DesignIntf.RegisterPropertiesInCategory(ls_category5, RtFloatEdit.TRtNumericUpDn.MetaClass.Instance, s2);
String ls_category6=DesignIntf.sLinkageCategoryName;
object[] propertyNames0 = new object[] { "LabelFrom", "LabelsFrom" };
// LabelFrom is also in the Input list that follows, so it appears under both Linkage and Input.
DesignIntf.RegisterPropertiesInCategory(ls_category6, propertyNames0);
String ls_category7=DesignIntf.sInputCategoryName;
// Largest name filter, matched on any component: data sources, value transformations, calculation
// and display ranges, and value events. Order, SmoothPoints and SmoothingRange are also in the
// Action list, so they show under both headings.
object[] propertyNames1 = new object[] { "MinValue", "MaxValue", "Value", "AsDateTime", "Increment", "DashStyle", "AreaStyle", "Symbol", "OnValueChanged", "XData", "YData", "DeltaXPlus", "DeltaXMinus", "DeltaYPlus", "DeltaYMinus", "DeltaX", "DeltaY", "RadiusData", "LabelFrom", "OpenData", "CloseData", "HighData", "LowData", "Weight", "Offset", "CalculationStart", "CalculationStop", "DisplayStart", "DisplayStop", "Order", "Expression", "WeightValueTransformation", "XValueTransformation", "YValueTransformation", "FittingFunction", "OnGetScaleLabel", "DxPlusTransformation", "DxMinusTransformation", "DyPlusTransformation", "DyMinusTransformation", "XDeltaTransformation", "YDeltaTransformation", "RadiusTransformation", "LowValueTransformation", "OpenValueTransformation", "HighValueTransformation", "CloseValueTransformation", "ElasticityFactor", "SmoothingFactor", "SmoothPoints", "ExponentialFactorForN", "Values", "ExplodePercent", "ValueTransformation", "ExplodePercentTransformation", "SmoothingRange", "Coefficients", "Capacity", "PersistentValues", "Limit", "MaxFontSize", "MinFontSize" };
// Registered by name only, so these names match on any component that has them.
DesignIntf.RegisterPropertiesInCategory(ls_category7, propertyNames1);


String ls_category8=DesignIntf.sInputCategoryName;
String[] s3 = new String[] { "N" };
// N is matched only on TRtMovingAverage, so an N property on any other class is not pulled into
// Input.
DesignIntf.RegisterPropertiesInCategory(ls_category8, RtMovingAverage.TRtMovingAverage.MetaClass.Instance, s3);


String ls_category9=DesignIntf.sInputCategoryName;
String[] s4 = new String[] { "X", "Y" };
// X and Y are scoped to TRtMovable, unlike the name lists, which apply to any class.
DesignIntf.RegisterPropertiesInCategory(ls_category9, RtMarkers.TRtMovable.MetaClass.Instance, s4);
String ls_category10=DesignIntf.sVisualCategoryName;
// Visual list for colours, line and symbol styles, ticks, gradients, callouts and pie geometry.
// BarsHorizontal, Depth3D, LabelPosition and the Distance names also appear under Layout or the
// custom Distances category.
object[] propertyNames2 = new object[] { "ArrowPoint", "Arrow", "AxisThicknes", "LabelDistanceFactor", "DistanceValuesAxis", "DistanceAxisLabels", "DistanceAxisExtraExponent", "DistanceNumbersCaption", "DistanceToBorder", "ForeColor", "NumbersColor", "NumbersVisible", "RubricsAngle", "TickColor", "TickLength", "TicksPointToData", "TickThicknes", "DistanceBorderAxisTop", "DistanceBorderAxisBottom", "DistanceBorderAxisLeft", "DistanceBorderAxisRight", "ZeroOrigin", "LineColor", "LineWidth", "AreaForeColor", "AreaBackColor", "SymbolBorderColor", "SymbolFillColor", "SymbolBorderLineWidth", "ActiveColor", "BackColor", "Line", "ErrorIndicator", "Area", "ZeroOrigin", "SmoothingMode", "MajorGridHorizontal", "MinorGridHorizontal", "MajorGridVertical", "MinorGridVertical", "DataAreaColor", "Line", "Area", "PointSymbol", "BarsHorizontal", "BarStyle", "Depth3D", "ClassesDistance", "LabelColor", "LabelPosition", "LabelSize", "LabelVertical", "OverlayStyle", "BarWidth", "IndicatorLength", "BullColor", "BearColor", "ShadowsSameColorAsFill", "DistanceItemCaption", "DistanceBetweenLines", "DistanceBetweenColumns", "DistanceToBorder", "CornerRounding", "ItemHeight", "ItemWidth", "Columns", "Rows", "ItemsOrder", "Frame", "OnGetPen", "OnGetBrush", "OnGetPointSymbol", "OnGetIndicatorsPen", "ClipToData", "ArrowAngle", "ArrowLength", "ArrowDeltaX", "ArrowDeltaY", "BentLength", "DropShadow", "BorderLowered", "BorderRaised", "CharDrawEffect", "ItemsDrawEffect", "CaptionDrawEffect", "NumbersDrawEffect", "LabelDrawEffect", "DrawBandTo", "MergeLegendItemWith", "BackgroundGradient", "DataAreaGradient", "Gradient", "FrameGradient", "DistanceToPie", "DistanceAtTop", "DistanceAtBottom", "DistanceAtLeft", "DistanceAtRight", "PieChartType", "ThreeDElevation", "ThreeDPieHeight", "DonutHoleSize", "StartAngle", "TotalAngle", "SegmentBorder", "CalloutArrow", "SegmentSettingsPalette", "CalloutArrowVisibleMode", "CalloutBackColor", "CalloutGradient", "CalloutFrame", "CalloutRaised", "CalloutLowered", "CalloutShadow", "CalloutDistanceToPie", "CalloutSpaceToBorder", "CalloutRounding", "ShowApply", "ShowGradientSettings", "ShowPickList", "MajorGridMode", "MajorTickColor", "MajorTickLength", "MajorTickThicknes", "DataAreaFrame" };
DesignIntf.RegisterPropertiesInCategory(ls_category10, propertyNames2);
String ls_category11=DesignIntf.sActionCategoryName;
object[] propertyNames3 = new object[] { "EnableAlpha", "DirectlyShowTuneColors", "Zoom", "AutoUpdate", "OutliersVisible", "AutoStart", "AutoStop", "DisplayAutoStart", "DisplayAutoStop", "ClipYValues", "FixedOffset", "CoupleCalculationAndDisplay", "Order", "DoCovariance", "Iterations", "OnNewCorner", "OnIteration", "OnCalculated", "OnCalculationError", "OnGetTicks", "SmoothPoints", "InterpolationMethod", "AveragingMethod", "AveragingDirection", "AveragingRangeMethod", "ClipToData", "MouseDrag", "SnapToSeriesValues", "SnapToFunctions", "SnappedIdx", "StartMovingKeys", "SnappedSeries", "OnMarkerMoving", "OnMarkerMoved", "HoverGrips", "StartFreeFloatingMovingKeys", "SmoothingRange", "ToMemoryStream", "StartEnd", "StopEnd" };
// Action covers behaviour switches, calculation and marker events, and drag and snap options.
// ClipToData, Order, SmoothPoints and SmoothingRange also sit in other categories.
DesignIntf.RegisterPropertiesInCategory(ls_category11, propertyNames3);
String ls_category12=DesignIntf.sLocalizableCategoryName;
object[] propertyNames4 = new object[] { "OtherBtnCaption", "DialogTitle", "Title", "Rubrics", "Captions" };
// Localizable groups user-visible text such as titles, captions and rubrics.
DesignIntf.RegisterPropertiesInCategory(ls_category12, propertyNames4);
String ls_category13=DesignIntf.sLayoutCategoryName;
object[] propertyNames5 = new object[] { "TextAlign", "Angle", "AutoTickParts", "EndRounding", "ExtraDigits", "LabelDistanceFactor", "CaptionHorizontalOnVerticalAxis", "IsSlaveAxis", "LabelPart", "MajorTickPart", "TickPart", "Position", "Scaling", "MasterAxis", "Twisted", "XAxis", "YAxis", "Elliptical", "IncludeInLegend", "CaptionAlignment", "BarsHorizontal", "Depth3D", "ClassesDistance", "LabelFormat", "LabelPosition", "LabelSize", "LabelVertical", "OverlayStyle", "BarWidth", "IndicatorLength", "ShadowsSameColorAsFill", "DistanceItemCaption", "DistanceBetweenLines", "DistanceBetweenColumns", "DistanceToBorder", "CornerRounding", "ItemHeight", "ItemWidth", "Columns", "Rows", "ItemsOrder", "ClipToData", "ArrowAngle", "ArrowLength", "ArrowDeltaX", "ArrowDeltaY", "BentLength", "ItemsOrderList", "DrawBandTo", "MergeLegendItemWith", "OrderAscending", "CalloutArrowVisibleMode", "CalloutDistanceToPie", "CalloutSpaceToBorder", "CalloutRounding", "ExtendedAxisOptions", "ExtendedBarLabelOptions", "InteractiveCalculationRanges", "ShowFitCovariance", "ShowOutliersSupport", "ZoomScrollPanningOptions", "MajorGridMode", "StartEnd", "StopEnd" };
// Layout by name across all classes; ClipToData and the pair StartEnd and StopEnd also appear
// under Action.
DesignIntf.RegisterPropertiesInCategory(ls_category13, propertyNames5);
String ls_category14=DesignIntf.sInputCategoryName;
String[] s5 = new String[] { "MovingSlitIncrement", "MovingSlitWidth", "MaxForExtraExponent", "MinForExtraExponent", "SlaveSlope", "SlaveOffset", "Start", "Stop", "LogToNormalScalingLevel" };
// Scoped to TRtAxis, so generic names such as Start and Stop go into Input only on the axis class
// and not on every component that has them.
DesignIntf.RegisterPropertiesInCategory(ls_category14, RtAxis.TRtAxis.MetaClass.Instance, s5);
// A literal rather than a DesignIntf constant, so this creates a category named Caption next to
// the standard ones. Distances, Scaling Parts and Grid below are made the same way.
String ls_category15="Caption";
object[] propertyNames6 = new object[] { "Caption", "CaptionDistanceBefore", "CaptionDistanceAfter", "CaptionColor", "CaptionFont", "CaptionVisible", "CaptionAlignment", "Captions", "CaptionVertical", "CaptionDeltaX", "CharDrawEffect", "ItemsDrawEffect", "CaptionDrawEffect", "NumbersDrawEffect", "LabelDrawEffect", "CaptionDeltaY", "CaptionPosition", "CaptionHorizontalOnVerticalAxis" };
DesignIntf.RegisterPropertiesInCategory(ls_category15, propertyNames6);
String ls_category16="Distances";
// Spacing and size names, many of them also in the Visual and Layout lists; this gives them their
// own heading.
object[] propertyNames7 = new object[] { "CaptionDistanceBefore", "CaptionDistanceAfter", "DistanceValuesAxis", "DistanceAxisLabels", "DistanceAxisExtraExponent", "DistanceNumbersCaption", "DistanceToBorder", "DistanceBorderAxisTop", "DistanceBorderAxisBottom", "DistanceBorderAxisLeft", "DistanceBorderAxisRight", "DistanceItemCaption", "DistanceBetweenLines", "DistanceBetweenColumns", "DistanceToBorder", "CornerRounding", "ItemHeight", "ItemWidth", "DistanceToPie", "DistanceAtTop", "DistanceAtBottom", "DistanceAtLeft", "DistanceAtRight", "ThreeDElevation", "ThreeDPieHeight", "DonutHoleSize", "CalloutDistanceToPie", "CalloutSpaceToBorder" };
DesignIntf.RegisterPropertiesInCategory(ls_category16, propertyNames7);
String ls_category17="Scaling Parts";
object[] propertyNames8 = new object[] { "LabelDistanceFactor", "LabelPart", "MajorTickPart", "TickPart", "AutoTickParts" };
// LabelDistanceFactor is also in the Visual and Layout lists, so it shows under three headings.
DesignIntf.RegisterPropertiesInCategory(ls_category17, propertyNames8);
String ls_category18="Grid";
object[] propertyNames9 = new object[] { "MajorGridHorizontal", "MinorGridHorizontal", "MajorGridVertical", "MinorGridVertical" };
// The same four grid names are also in the Visual list.
DesignIntf.RegisterPropertiesInCategory(ls_category18, propertyNames9);
String ls_category19=DesignIntf.sDatabaseCategoryName;
object[] propertyNames10 = new object[] { "RubricsField", "CaptionsField" };
// Database category for the two names ending in Field.
DesignIntf.RegisterPropertiesInCategory(ls_category19, propertyNames10);
// The component and property editors, which nothing registered.
RtDesign.Units.RtDesign.RegisterEditors();
}
/// <summary>
/// Called as the last step of the static constructor. Code placed here would run after all the
/// types listed there are initialized and before the body of Register.
/// </summary>
public static void initialization()
{
}
}
}
