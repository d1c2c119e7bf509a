/*
 * Fits a function to the series' X/Y data, optionally weighted, then samples the fitted curve once
 * per horizontal pixel of the X axis for drawing. Calculate is the entry point: it runs only when
 * the data has grown past FLastCount, derives the X range, then calls CalculateFunction, which
 * calls SetLimits, hands data and limits to FCalculation and scans the sampled curve for its Y
 * extent. Each property setter records an undo entry and then either sets FLastCount to zero,
 * which forces the next Calculate to run in full, or only marks points as modified. The stream,
 * XML and INI readers assign through the same setters, so loading also records undo entries and
 * forces a recalculation.
 */
namespace RtFunctionSeries {
[Borland.Delphi.TUnitNameAttribute("RtFunctionSeries")]
public partial class TRtFunctionSeries : RtSeries.TRtLineSeries {
/// <summary>
/// Bit tested against ComponentState. When it is set, SetWeight seeds empty weights, and
/// CalculateFunction skips copying the value transformations.
/// </summary>
private const int csDesigningFlag = 16;
internal double FDisplayStart;
internal double FDisplayStop;
internal double FCalcStart;
internal double FCalcStop;
internal bool FDisplayAutoStart;
internal bool FDisplayAutoStop;
internal bool FAutoStart;
internal bool FAutoStop;
internal bool FClipYValues;
internal bool FCoupleCalculationAndDisplay;
internal RtVectors.TRtCustomDoubleVector FWeight;
/// <summary>
/// The calculation object of the concrete series (fit, regression, interpolation, ...), created by
/// the subclass' constructor; CalculateFunction hands it the data and the calculation range.
/// </summary>
internal TRtCalculation FCalculation;
internal Borland.Vcl.TNotifyEvent mCalculated;
internal TRtCalculationErrorHandler mCalculationError;
/// <summary>
/// Turns a NaN or infinite intermediate into an OverflowException. Inside Calculate's try block,
/// that exception reaches OnCalculationError or is rethrown. A zero axis width, for example, makes
/// the sampling step infinite or NaN and ends up here.
/// </summary>
private static double CheckFinite(double Value) {
if (double.IsNaN(Value) || double.IsInfinity(Value)) { throw new System.OverflowException(); }
return Value; }
/// <summary>
/// Replaces the weight vector and records the old one for undo. Assigning the vector the series
/// already holds does nothing.
/// </summary>
internal void SetWeight(RtVectors.TRtCustomDoubleVector Value) {
if (!object.Equals((object)FWeight, (object)Value)) {
if ((object)FUndoStack != null) {
FUndoStack.PushProperty(this, Borland.Delphi.Units.System
.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sFunctionsWeight"), "Weight"); }
// FLastCount = 0 makes the next Calculate refit with the new weights. When the csDesigningFlag bit
// is set and the new vector is an empty TRtDoubleVector, it is filled with ten 1.0 values, so a
// freshly assigned vector starts with uniform weights. FreeNotification asks the vector to notify
// this series when the vector is freed.
FWeight = Value; FLastCount = 0; if (((int)Borland.Vcl.TComponentHelper.get_ComponentState((System.ComponentModel.Component)this)
 & csDesigningFlag) != 0 && (object)FWeight != 
null && FWeight.Count == 0 && (object)FWeight is RtVectors.TRtDoubleVector) { for (int I = 0; I < 10; I++) { ((object)FWeight
 as RtVectors.TRtDoubleVector).Add(1d); } 
}; Value?.FreeNotification(this); } }
/// <summary>
/// Switching AutoStart on lets SetLimits overwrite CalculationStart with XStart. For that reason
/// the old CalculationStart and AutoStart are pushed as one undo group, and undoing restores both.
/// Switching it off changes no range, so only AutoStart is pushed. FLastCount is reset only when
/// the flag turns on.
/// </summary>
internal void SetAutoStart(bool Value) {
if (FAutoStart != Value) {
if ((object)FUndoStack != null) {
if (!FAutoStart) { FUndoStack.StartGroup(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d
(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sFunctionsAutoStart")); FUndoStack
.PushProperty(this, "", "CalculationStart"); FUndoStack.PushProperty(this, "", "AutoStart")
; FUndoStack.StopGroup(); } else { FUndoStack.PushProperty(this, Borland.Delphi.Units.System
.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), 
"RtLocalize:sFunctionsAutoStart"), "AutoStart"); } }; FAutoStart = Value; if (FAutoStart)
 { FLastCount = (int)0; } }
}
/// <summary>
/// Mirrors SetAutoStart for the stop side. Turning it on groups CalculationStop with AutoStop,
/// because SetLimits will replace CalculationStop with XStop.
/// </summary>
internal void SetAutoStop(bool Value) {
if (FAutoStop != Value) {
if ((object)FUndoStack != null) {
if (!FAutoStop) { FUndoStack.StartGroup(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d
(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sFunctionsAutoStop")); FUndoStack
.PushProperty(this, "", "CalculationStop"); FUndoStack.PushProperty(this, "", "AutoStop")
; FUndoStack.StopGroup(); } else { FUndoStack.PushProperty(this, Borland.Delphi.Units.System
.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), 
"RtLocalize:sFunctionsAutoStop"), "AutoStop"); } }; FAutoStop = Value; if (FAutoStop)
 { FLastCount = (int)0; } }
}
/// <summary>
/// Same pattern as SetAutoStart for the display range. Turning it on groups DisplayStart with the
/// flag, because SetLimits will then set DisplayStart to XStart whenever calculation and display
/// are not coupled.
/// </summary>
internal void SetDisplayAutoStart(bool Value) {
if (FDisplayAutoStart != Value) {
if ((object)FUndoStack != null) {
if (!FDisplayAutoStart) { FUndoStack.StartGroup(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d
(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sFunctionsDisplayAutoStart")); FUndoStack
.PushProperty(this, "", "DisplayStart"); FUndoStack.PushProperty(this, "", "DisplayAutoStart")
; FUndoStack.StopGroup(); } else { FUndoStack.PushProperty(this, Borland.Delphi.Units.System
.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), 
"RtLocalize:sFunctionsDisplayAutoStart"), "DisplayAutoStart"); } }; FDisplayAutoStart = Value; if (FDisplayAutoStart)
 { FLastCount = (int)0; } }
}
/// <summary>
/// Display-side counterpart of SetAutoStop. Turning it on groups the current DisplayStop with the
/// flag, because SetLimits will replace it with XStop.
/// </summary>
internal void SetDisplayAutoStop(bool Value) {
if (FDisplayAutoStop != Value) {
if ((object)FUndoStack != null) {
if (!FDisplayAutoStop) { FUndoStack.StartGroup(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d
(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sFunctionsDisplayAutoStop")); FUndoStack
.PushProperty(this, "", "DisplayStop"); FUndoStack.PushProperty(this, "", "DisplayAutoStop")
; FUndoStack.StopGroup(); } else { FUndoStack.PushProperty(this, Borland.Delphi.Units.System
.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), 
"RtLocalize:sFunctionsDisplayAutoStop"), "DisplayAutoStop"); } }; FDisplayAutoStop = Value; if (FDisplayAutoStop)
 { FLastCount = (int)0; } }
}
/// <summary>
/// Coupling makes SetLimits copy the calculation range into the display range. Turning it on
/// therefore saves DisplayStart, DisplayStop and the flag as one undo group. Unlike the auto flags,
/// FLastCount is reset in both directions, because Calculate widens the X range differently when
/// the two ranges are not coupled.
/// </summary>
internal void SetCoupleCalculationAndDisplay(bool Value) {
if (FCoupleCalculationAndDisplay != Value) {
if ((object)FUndoStack != null) {
if (!FCoupleCalculationAndDisplay) { FUndoStack.StartGroup(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d
(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sFunctionsCoupleCalculationAndDisplay"))
; FUndoStack.PushProperty(this, "", "DisplayStop"); FUndoStack.PushProperty(this, "", "DisplayStart")
; FUndoStack.PushProperty(this, "", "CoupleCalculationAndDisplay"); FUndoStack.StopGroup(); } 
else { FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d
(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sFunctionsCoupleCalculationAndDisplay"), "CoupleCalculationAndDisplay")
; } }; FCoupleCalculationAndDisplay = Value; FLastCount = (int)0; }
}
/// <summary>
/// Affects both the Y extent chosen in CalculateFunction and the clipping in PaintGr, so a full
/// recalculation is forced.
/// </summary>
internal void SetClipYValues(bool Value) {
if (FClipYValues != Value) {
if ((object)FUndoStack != null) {
FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d
(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sFunctionsClipYValues"), "ClipYValues"); }
; FClipYValues = Value; FLastCount = (int)0; }
}
/// <summary>
/// Plain getter. RegisterVariables hands it to the parser as the value of "CalculationStart".
/// </summary>
internal double GetCalcStart() { double Result = default; Result = FCalcStart; return Result; }
/// <summary>
/// A manual start keeps effect only while AutoStart is false, because SetLimits otherwise
/// overwrites it.
/// </summary>
internal void SetCalcStart(double Value) {
if (FCalcStart != Value) {
if ((object)FUndoStack != null) {
FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d
(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sFunctionsCalculationStart"), "CalculationStart"); }
; FCalcStart = Value; FLastCount = (int)0; }
}
internal double GetCalcStop() { double Result = default; Result = FCalcStop; return Result; }
internal void SetCalcStop(double Value) {
if (FCalcStop != Value) {
if ((object)FUndoStack != null) {
FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d
(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sFunctionsCalculationStop"), "CalculationStop"); }
; FCalcStop = Value; FLastCount = (int)0; }
}
/// <summary>
/// Getter that RegisterVariables exposes to the parser as "DisplayStart".
/// </summary>
internal double GetDisplayStart() { double Result = default; Result = FDisplayStart; 
return Result; }
internal void SetDisplayStart(double Value) {
if (FDisplayStart != Value) {
if ((object)FUndoStack != null) {
FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d
(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sFunctionsDisplayStart"), "DisplayStart"); }
// A start below the current X range forces a full Calculate, which can widen the X range to
// include it. Example: XStart 0 and new DisplayStart -5 sets FLastCount to 0. A value of 2 only
// calls PointsModified.
; FDisplayStart = Value; if (FDisplayStart < XStart) { FLastCount = (int)0; } else
 { PointsModified(); } }
}
internal double GetDisplayStop() { double Result = default; Result = FDisplayStop; 
return Result; }
internal void SetDisplayStop(double Value) {
if (FDisplayStop != Value) {
if ((object)FUndoStack != null) {
FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d
(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sFunctionsDisplayStop"), "DisplayStop"); }
// Symmetric to SetDisplayStart. A stop beyond XStop forces a full recalculation; otherwise only
// PointsModified is called.
; FDisplayStop = Value; if (FDisplayStop > XStop) { FLastCount = (int)0; } else
 { PointsModified(); } }
}
/// <summary>
/// Needs at least FMinCount points, 2 by default; with fewer it does nothing and OnCalculated is
/// not raised. SetLimits must run first, because the calculation and display ranges it settles are
/// read below.
/// </summary>
protected internal virtual void CalculateFunction() {
if (FCount >= FMinCount) { SetLimits(); FCalculation.OutliersVisible = OutliersVisible;
 FCalculation.XData = XData; FCalculation.YData = YData; FCalculation.Weight
 = Weight; FCalculation.Start = FCalcStart; FCalculation.Stop = FCalcStop;
 // Value transformations are handed to FCalculation only when the csDesigningFlag bit is clear.
 if (((int)Borland.Vcl.TComponentHelper.get_ComponentState((System.ComponentModel.Component)this)
 & csDesigningFlag) == 0) { FCalculation
.mXValueTransformation = get_XValueTransformation(); FCalculation.mYValueTransformation
 = get_YValueTransformation(); FCalculation.mWeightValueTransformation = get_WeightValueTransformation()
; }; FCalculation.Calculate(); double Step = CheckFinite((FDisplayStop
 - FDisplayStart) / ((Borland.Vcl.TControl)XAxis).Width); double X = FDisplayStart;
 // Samples one X per pixel. Example: display 0..10 on an axis 500 pixels wide gives a step of 0.02
 // and about 501 evaluations of GetY. YMin and YMax start at opposite extremes so that the first
 // sample sets both.
 double YMin = Borland.Vcl.Units.Math.MaxDouble; double YMax = -Borland.Vcl.Units.Math.MaxDouble;
 while (X <= FDisplayStop) { double Y = GetY(X); if (Y < YMin) { YMin = Y; }
// When ClipYValues is on and another visible non-function series shares the Y axis, FYStart/FYStop
// get the same inverted sentinels the scan starts from, so this curve reports no Y extent of its
// own. Otherwise the sampled extremes are used.
; if (Y > YMax) { YMax = Y; }; X = CheckFinite(X + Step); }; if (!(AnyOtherSeries())
 || !(FClipYValues)) { FYStart = YMin; FYStop = YMax; } else { FYStart = Borland.Vcl.Units.Math
.MaxDouble; FYStop = -Borland.Vcl.Units.Math.MaxDouble; }; if ((object)mCalculated != null) { 
mCalculated(this);} } 
}
[return: RtRichLabel.TRtRichCaption]
protected internal virtual string GetFormula() {
// Always throws, so GetFormula, the Formula property and the parser's "Formula" entry depend on a
// subclass overriding it.
throw new Borland.Vcl.EMethodNotFound(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d
(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sFormulaMustbeOverridden")); }
/// <summary>
/// The weight transformation lives on FCalculation rather than on the series, so it is read from
/// there.
/// </summary>
protected internal RtSeries.TRtValueTransformation GetWeightValueTransformation() {
RtSeries.TRtValueTransformation Result = default; Result = FCalculation.mWeightValueTransformation
; return Result; }
/// <summary>
/// Changing the weight transformation changes the fitted result, so RangesModified is called after
/// storing it.
/// </summary>
protected internal void SetWeightValueTransformation(RtSeries.TRtValueTransformation Value)
 { FCalculation.mWeightValueTransformation = Value; RangesModified(); }
/// <summary>
/// Writes the settings as attributes of a "FunctionSeries" child node. Doubles go through
/// DoubleToStr, and the weight vector is stored as a reference string from DataRef.
/// ReadFrom(IXMLNode) reads the same attribute names back.
/// </summary>
protected internal override void WriteToInner(Borland.Vcl.IXMLNode Node) {
base.WriteToInner(Node); Borland.Vcl.IXMLNode Child = Node.AddChild("FunctionSeries",
 -1); Child.SetAttribute("Weight", (object)Borland.Vcl.OleVariantHelper.op_Implicit(DataRef(FWeight))); Child.SetAttribute("AutoStart",
 (object)Borland.Vcl.OleVariantHelper.op_Implicit(FAutoStart)); Child.SetAttribute("AutoStop", (object)Borland.Vcl.OleVariantHelper.op_Implicit(FAutoStop)); Child.SetAttribute("DisplayAutoStart"
, (object)Borland.Vcl.OleVariantHelper.op_Implicit(FDisplayAutoStart)); Child.SetAttribute("DisplayAutoStop", (object)Borland.Vcl.OleVariantHelper.op_Implicit(FDisplayAutoStop)); Child
.SetAttribute("CalculationStart", (object)Borland.Vcl.OleVariantHelper.op_Implicit(RtStringFunctions
.Units.RtStringFunctions.DoubleToStr(FCalcStart))); Child.SetAttribute("CalculationStop"
, (object)Borland.Vcl.OleVariantHelper.op_Implicit(RtStringFunctions.Units.RtStringFunctions
.DoubleToStr(FCalcStop))); Child.SetAttribute("DisplayStart", (object)Borland.Vcl.OleVariantHelper
.op_Implicit(RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FDisplayStart)))
; Child.SetAttribute("DisplayStop", (object)Borland.Vcl.OleVariantHelper.op_Implicit(RtStringFunctions
.Units.RtStringFunctions.DoubleToStr(FDisplayStop))); Child.SetAttribute("CoupleCalculationAndDisplay"
, (object)Borland.Vcl.OleVariantHelper.op_Implicit(FCoupleCalculationAndDisplay)); Child.SetAttribute("ClipYValues", (object)Borland.Vcl.OleVariantHelper.op_Implicit(FClipYValues)); }
/// <summary>
/// All automatic and coupling flags start on, so by default the fit and the display both follow the
/// data's X range. Y clipping is on, and at least two points are needed to fit.
/// </summary>
public TRtFunctionSeries(System.ComponentModel.Component AOwner) : base(AOwner) {
FClipYValues = true; FAutoStart = true; FAutoStop = true; FDisplayAutoStart = true; 
FDisplayAutoStop = true; FCoupleCalculationAndDisplay = true; FMinCount = 2; }
/// <summary>
/// Settles the effective ranges in a fixed order: the calculation range first, then the display
/// range, which either copies it or is set independently. Example: data X 1..9 with AutoStart on,
/// AutoStop off and CalculationStop 20 gives a calculation range of 1..20; with coupling on, the
/// display range is also 1..20.
/// </summary>
public void SetLimits() {
if (FAutoStart) { FCalcStart = XStart; } if (FAutoStop) { FCalcStop = XStop
; } if (FCoupleCalculationAndDisplay) { FDisplayStart = FCalcStart; FDisplayStop
 = FCalcStop; } else { if (FDisplayAutoStart) { FDisplayStart = XStart; } if (FDisplayAutoStop
) { FDisplayStop = XStop; } }
}
/// <summary>
/// Hit-tests the cached pixel samples only while they are current, that is, after CalculatePoints
/// and before the next Calculate sets FRecalculatePoints. A sample within Delta of (X, Y) on both
/// axes returns 0; otherwise the result is -1.
/// </summary>
public override int FindPoint(int X, int Y, float Delta) {
int Result = default; Result = -1; if (!(FRecalculatePoints)) { for (int I = 0; I < FPoints.Count; I++) {
 System.Drawing.PointF Point = FPoints[I]; if (CheckFinite(Point.X - Delta) <= (double)X
 && CheckFinite(Point.X + Delta) >= (double)X && CheckFinite(Point.Y - Delta) <= (double)Y
 && CheckFinite(Point.Y + Delta) >= (double)Y) { Result = (int)0; break; } } }; return Result; }
/// <summary>
/// Rebuilds the world-coordinate polyline. It is left empty when fewer than FMinCount points exist.
/// </summary>
public override void CalculatePoints() {
FPoints.Clear(); FPointIndex.Clear(); FPointCount = (int)0; if (FCount >= FMinCount) { double First, Last;
 // Draws only the overlap of the display range and the visible axis range. Example: display -5..15
 // on an axis showing 0..10 samples 0..10 only.
 if (FDisplayStart < XAxis.Start) { First = XAxis.Start; } else { First = FDisplayStart; }
 if (FDisplayStop > XAxis.Stop) { Last = XAxis.Stop; } else { Last = FDisplayStop; }
 // Same one-sample-per-pixel step as CalculateFunction, but over the clipped range, so the density
 // matches the screen.
 double Step = CheckFinite((Last - First) / ((Borland.Vcl.TControl)XAxis).Width);
 // Each sample is mapped to world coordinates through the axes. AddBandPoints runs only after the
 // whole curve is collected.
 System.Drawing.PointF Point = default; double X = First; while (X <= Last) { double Y = GetY(X);
 Point.X = XAxis.NumberToWorld(X); Point.Y = YAxis.NumberToWorld(Y); FPointCount = FPointCount + 1;
 FPoints.Add(Point); X = CheckFinite(X + Step); }; AddBandPoints(); }; FLastPointsCount = FCount
; FRecalculatePoints = false; }
/// <summary>
/// True only if the Y axis exists and carries at least one visible series that is not a
/// TRtFunctionSeries. CalculateFunction uses it to decide whether this curve may shape the Y range.
/// </summary>
public bool AnyOtherSeries() {
bool Result = default; Result = false; if ((object)YAxis != null) { for (int I = 0; I < YAxis.FRelatedSeries.Count; I++) {
 if (!(YAxis.FRelatedSeries.get_Items(I) is TRtFunctionSeries) && ((YAxis.FRelatedSeries
.get_Items(I) as RtSeries.TRtSeries).SeriesVisible())) { Result = true; break; } } }; return Result; }
/// <summary>
/// Publishes the formula text and the four range values to the parser's global lists under fixed
/// names. The parser reads them through the getter delegates, so expressions see current values
/// without copies.
/// </summary>
public override void RegisterVariables() {
base.RegisterVariables(); RtParseFkt.Units.RtParseFkt.AddStringToList("Formula", 
Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize)
, "RtLocalize:sSeriesFormula"), this, new RtParseFkt.TRtStringGetter(GetFormula), 
ref RtParseFkt.Units.RtParseFkt.GlobalStringList); RtParseFkt.Units.RtParseFkt.AddVariableToList("CalculationStart"
, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize)
, "RtLocalize:sCalcStart"), this, new RtParseFkt.TRtDoubleGetter(GetCalcStart), ref 
RtParseFkt.Units.RtParseFkt.GlobalVariableList); RtParseFkt.Units.RtParseFkt.AddVariableToList("CalculationStop"
, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize)
, "RtLocalize:sCalcStop"), this, new RtParseFkt.TRtDoubleGetter(GetCalcStop), ref 
RtParseFkt.Units.RtParseFkt.GlobalVariableList); RtParseFkt.Units.RtParseFkt.AddVariableToList("DisplayStart"
, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize)
, "RtLocalize:sDisplayStart"), this, new RtParseFkt.TRtDoubleGetter(GetDisplayStart)
, ref RtParseFkt.Units.RtParseFkt.GlobalVariableList); RtParseFkt.Units.RtParseFkt.AddVariableToList("DisplayStop"
, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize)
, "RtLocalize:sDisplayStop"), this, new RtParseFkt.TRtDoubleGetter(GetDisplayStop), 
ref RtParseFkt.Units.RtParseFkt.GlobalVariableList); }
/// <summary>
/// Read-only and hidden from the property browser. Reading it throws unless GetFormula is
/// overridden.
/// </summary>
[System.ComponentModel.BrowsableAttribute(false)]
public string Formula { [return: RtRichLabel.TRtRichCaption]
get { string Result; Result = GetFormula(); return Result; } }
/// <summary>
/// Runs only when both data vectors exist and at least one has grown beyond FLastCount. Setters set
/// FLastCount to 0 to force a pass. The data path is: X range, then notifying the X axis, then
/// CalculateFunction, then the Y axis.
/// </summary>
public override void Calculate() {
if ((object)XData != null && (object)YData != null) {
// FCount comes from GetCount. The fit proceeds only if FCount actually grew beyond FLastCount and
// reached FMinCount.
if (XData.Count > FLastCount || YData.Count > FLastCount) { FCount = GetCount(); if ((FLastCount
 < FCount) && FCount >= FMinCount) { double XMin, XMax, Value; if (XData.Count > YData.Count) {
 // When XData is longer than YData, the cached vector minimum and maximum could include X values
 // with no partner. Instead, only the first FCount entries that HasValuesAt accepts are scanned,
 // each through TransformX.
 XMin = Borland.Vcl.Units.Math.MaxDouble; XMax = -Borland.Vcl.Units.Math.MaxDouble; for (int I = 0; I < FCount; I++) {
 // With a transformation, only the vector's extremes are transformed, and they are swapped if the
 // transformation reverses order. Example: extremes 2 and 4 under x to 1/x become 0.5 and 0.25, so
 // the swap makes the range 0.25..0.5.
 if (HasValuesAt(I)) { Value = TransformX(XData[I], I); if (Value < XMin) { XMin = Value; }; if (Value > XMax) { XMax
 = Value; } } } } else if (get_XValueTransformation
() != null) { if (OutliersVisible) { XMin = TransformX(XData.MinimumIncludingOutliers
, XData.MinimumIdxIncludingOutliers); XMax = TransformX(XData.MaximumIncludingOutliers
, XData.MaximumIdxIncludingOutliers); } else { XMin = TransformX(XData.Minimum
, XData.MinimumIdx); XMax = TransformX(XData.Maximum, XData.MaximumIdx); }
// Without a transformation, the raw vector extremes are used, including outliers only when
// OutliersVisible is set.
; if (XMin > XMax) { Value = XMin; XMin = XMax; XMax = Value; } }
 else if (OutliersVisible) { XMin = XData.MinimumIncludingOutliers; XMax
 = XData.MaximumIncludingOutliers; } else { XMin = XData.Minimum; 
// A log-scaled X axis cannot start at or below zero. If XMin is at or below zero, XMin is rescanned over
// all of XData for the smallest positive transformed value. When independent display limits are
// not automatic, the X range is stretched to cover them, and XAxis is told only if the range
// really changed.
XMax = XData.Maximum; }; if (XAxis.HasLogScaling && XMin <= 0.0d
) { XMin = Borland.Vcl.Units.Math.MaxDouble; for (int I = 0; I < XData.Count; I++) { if (HasValuesAt(
I)) { Value = TransformX(XData[I], I); if (Value > 0.0d
 && Value < XMin) { XMin = Value; } } } }; if (!(FCoupleCalculationAndDisplay)) { if (!(FDisplayAutoStart)
 && XMin > FDisplayStart) { XMin = FDisplayStart; }; if (!(FDisplayAutoStop)
 && XMax < FDisplayStop) { XMax = FDisplayStop; } }; if (XMin != 
FXStart || XMax != FXStop) { FXStart = XMin; FXStop = 
XMax; XAxis.RangeModified(); }; try { CalculateFunction(); if (FObjectsToUpdate.Count
 > 0) { RtParseFkt.Units.RtParseFkt.UpdateVariablesObjects(FObjectsToUpdate); }; YAxis
.RangeModified(); FRecalculatePoints = true; } catch (System.Exception E) {
 // On failure the drawn curve is cleared. The error goes to OnCalculationError if one is assigned;
 // otherwise it is rethrown, which skips the FLastCount update, so the next Calculate tries again.
 Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = E; FLastPointsCount = FCount; FPoints.Clear(); FPointIndex.Clear();
 // Below FMinCount nothing is sampled, so a later paint does not ask the failed calculation for values.
 FCount = 0; if ((object)
mCalculationError != null) { mCalculationError(this, E); } else { throw; }; Borland.Delphi
.Units.System.__n27183e02080b4dd4d85181a9 = null; } FLastCount = FCount; Invalidate();
 } }; } }
/// <summary>
/// With ClipYValues on, the graphics clip is narrowed to the graph's drawing area for the base
/// painter only. The previous clip region is cloned first and restored afterwards, so later drawing
/// is not clipped.
/// </summary>
public override void PaintGr(System.Drawing.Graphics Gr) {
if (Visible) { System.Drawing.Region Region = default; if (FClipYValues) { Region 
= null; using (System.Drawing.Region OldClip = Gr.Clip) { Region = OldClip.Clone(); } Gr.SetClip(FGraph.FDrawingArea, System.Drawing.Drawing2D.CombineMode
.Replace); }; base.PaintGr(Gr); if (FClipYValues) { Gr.SetClip(Region, System.Drawing.Drawing2D
.CombineMode.Replace); Region.Dispose(); } }
}
/// <summary>
/// Binary layout after the base data: the weight reference string, four 1-byte flags, four 8-byte
/// doubles (calculation start/stop, display start/stop), two 1-byte flags and one reserved false
/// byte. That is 39 bytes after the string, and ReadFrom(TStream) must consume them in exactly this
/// order.
/// </summary>
public override void WriteTo(Borland.Vcl.TStream Stream) {
base.WriteTo(Stream); RtIO.Units.RtIO.StringToStream(Stream, DataRef(FWeight)); Stream
.Write(FAutoStart, 1); Stream.Write(FAutoStop, 1); Stream.Write(FDisplayAutoStart, 1); Stream
.Write(FDisplayAutoStop, 1); Stream.Write(FCalcStart, 8); Stream.Write(FCalcStop, 8); Stream
.Write(FDisplayStart, 8); Stream.Write(FDisplayStop, 8); Stream.Write(FCoupleCalculationAndDisplay, 1
); Stream.Write(FClipYValues, 1); bool Reserved = false; Stream.Write(Reserved, 1); }
/// <summary>
/// Reads the WriteTo(TStream) layout field by field through the public properties, so each value
/// passes through its setter. The final read consumes the reserved byte, and its value is not used.
/// </summary>
public override void ReadFrom(Borland.Vcl.TStream Stream) {
base.ReadFrom(Stream); Weight = (object)RtIO.Units.RtIO.GetComponentFromRef
(RtIO.Units.RtIO.StringFromStream(Stream)) as RtVectors.TRtCustomDoubleVector; bool BoolValue = default; Stream.Read(ref 
BoolValue, 1); AutoStart = BoolValue; Stream.Read(ref BoolValue, 1); AutoStop = BoolValue; Stream.Read(ref 
BoolValue, 1); DisplayAutoStart = BoolValue; Stream.Read(ref BoolValue, 1); DisplayAutoStop = BoolValue; double
 DoubleValue = default; Stream.Read(ref DoubleValue, 8); CalculationStart = DoubleValue; Stream.Read(ref DoubleValue, 8
); CalculationStop = DoubleValue; Stream.Read(ref DoubleValue, 8); DisplayStart = DoubleValue; Stream.Read
(ref DoubleValue, 8); DisplayStop = DoubleValue; Stream.Read(ref BoolValue, 1); CoupleCalculationAndDisplay
 = BoolValue; Stream.Read(ref BoolValue, 1); ClipYValues = BoolValue; Stream.Read(ref BoolValue, 1); }
/// <summary>
/// Mirrors WriteToInner. Values are assigned through the properties, so each change records undo
/// entries and resets FLastCount.
/// </summary>
public override void ReadFrom(Borland.Vcl.IXMLNode Node) {
base.ReadFrom(Node); Borland.Vcl.IXMLNode Child = Node.GetChildNodes().GetNode((object)Borland.Vcl.OleVariantHelper
.op_Implicit("FunctionSeries")); Weight = (object)RtIO.Units
.RtIO.GetComponentFromRef(Borland.Vcl.OleVariantHelper.op_Implicit((object)Child.GetAttribute
("Weight"))) as RtVectors.TRtCustomDoubleVector; AutoStart = Borland.Vcl.OleVariantHelper.op_Implicit((object)Child.GetAttribute
("AutoStart")); AutoStop = Borland.Vcl.OleVariantHelper.op_Implicit((object)Child.GetAttribute
("AutoStop")); DisplayAutoStart = Borland.Vcl.OleVariantHelper.op_Implicit((object)Child
.GetAttribute("DisplayAutoStart")); DisplayAutoStop = Borland.Vcl.OleVariantHelper.op_Implicit((
object)Child.GetAttribute("DisplayAutoStop")); CalculationStart = RtStringFunctions
.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit((object
)Child.GetAttribute("CalculationStart"))); CalculationStop = RtStringFunctions.Units
.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit((object
)Child.GetAttribute("CalculationStop"))); DisplayStart = RtStringFunctions.Units.RtStringFunctions
.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit((object)Child.GetAttribute
("DisplayStart"))); DisplayStop = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr
(Borland.Vcl.OleVariantHelper.op_Implicit((object)Child.GetAttribute("DisplayStop"))
); CoupleCalculationAndDisplay = Borland.Vcl.OleVariantHelper.op_Implicit((object)Child
.GetAttribute("CoupleCalculationAndDisplay")); ClipYValues = Borland.Vcl.OleVariantHelper
.op_Implicit((object)Child.GetAttribute("ClipYValues")); }
/// <summary>
/// Same keys as the XML attributes, with doubles written as DoubleToStr text under the given
/// section.
/// </summary>
public override void WriteTo(Borland.Vcl.TCustomIniFile Ini, string Section) {
base.WriteTo(Ini, Section); Ini.WriteString(Section, "Weight", DataRef(FWeight)); Ini.WriteBool
(Section, "AutoStart", FAutoStart); Ini.WriteBool(Section, "AutoStop", FAutoStop); Ini
.WriteBool(Section, "DisplayAutoStart", FDisplayAutoStart); Ini.WriteBool(Section, 
"DisplayAutoStop", FDisplayAutoStop); Ini.WriteString(Section, "CalculationStart", 
RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FCalcStart)); Ini.WriteString(
Section, "CalculationStop", RtStringFunctions.Units.RtStringFunctions.DoubleToStr
(FCalcStop)); Ini.WriteString(Section, "DisplayStart", RtStringFunctions.Units.RtStringFunctions
.DoubleToStr(FDisplayStart)); Ini.WriteString(Section, "DisplayStop", RtStringFunctions
.Units.RtStringFunctions.DoubleToStr(FDisplayStop)); Ini.WriteBool(Section, "CoupleCalculationAndDisplay"
, FCoupleCalculationAndDisplay); Ini.WriteBool(Section, "ClipYValues", FClipYValues
); }
/// <summary>
/// Each key defaults to the current value, so a missing key leaves that setting unchanged rather
/// than resetting it.
/// </summary>
public override void ReadFrom(Borland.Vcl.TCustomIniFile Ini, string Section) {
base.ReadFrom(Ini, Section); Weight = (object)RtIO.Units.RtIO
.GetComponentFromRef(Ini.ReadString(Section, "Weight", DataRef(FWeight))) as RtVectors.TRtCustomDoubleVector; AutoStart
 = Ini.ReadBool(Section, "AutoStart", FAutoStart); AutoStop = Ini.ReadBool(Section
, "AutoStop", FAutoStop); DisplayAutoStart = Ini.ReadBool(Section, "DisplayAutoStart"
, FDisplayAutoStart); DisplayAutoStop = Ini.ReadBool(Section, "DisplayAutoStop", 
FDisplayAutoStop); CalculationStart = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr
(Ini.ReadString(Section, "CalculationStart", RtStringFunctions.Units.RtStringFunctions
.DoubleToStr(FCalcStart))); CalculationStop = RtStringFunctions.Units.RtStringFunctions
.DoubleFromStr(Ini.ReadString(Section, "CalculationStop", RtStringFunctions.Units
.RtStringFunctions.DoubleToStr(FCalcStop))); DisplayStart = RtStringFunctions.Units
.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "DisplayStart", RtStringFunctions
.Units.RtStringFunctions.DoubleToStr(FDisplayStart))); DisplayStop = RtStringFunctions
.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "DisplayStop", RtStringFunctions
.Units.RtStringFunctions.DoubleToStr(FDisplayStop))); CoupleCalculationAndDisplay = 
Ini.ReadBool(Section, "CoupleCalculationAndDisplay", FCoupleCalculationAndDisplay);
 ClipYValues = Ini.ReadBool(Section, "ClipYValues", FClipYValues); }
/// <summary>
/// Hidden from the property browser, like the other display-range properties below. Setting it goes
/// through SetDisplayAutoStart and its undo grouping.
/// </summary>
[System.ComponentModel.BrowsableAttribute(false)]
public bool DisplayAutoStart { get { bool Result; Result = FDisplayAutoStart; return
 Result; } set { SetDisplayAutoStart(value); } }
[System.ComponentModel.BrowsableAttribute(false)]
public bool DisplayAutoStop { get { bool Result; Result = FDisplayAutoStop; return 
Result; } set { SetDisplayAutoStop(value); } }
[System.ComponentModel.BrowsableAttribute(false)]
public double DisplayStart { get { double Result; Result = GetDisplayStart(); return 
Result; } set { SetDisplayStart(value); } }
[System.ComponentModel.BrowsableAttribute(false)]
public double DisplayStop { get { double Result; Result = GetDisplayStop(); return 
Result; } set { SetDisplayStop(value); } }
[System.ComponentModel.BrowsableAttribute(false)]
public bool CoupleCalculationAndDisplay { get { bool Result; Result = FCoupleCalculationAndDisplay
; return Result; } set { SetCoupleCalculationAndDisplay(value); } }
/// <summary>
/// Browsable. Assigning a vector goes through SetWeight, which records undo, forces a refit and may
/// seed default weights.
/// </summary>
[System.ComponentModel.BrowsableAttribute(true)]
public RtVectors.TRtCustomDoubleVector Weight { get { RtVectors.TRtCustomDoubleVector Result
; Result = FWeight; return Result; } set { SetWeight(value); } }
[System.ComponentModel.BrowsableAttribute(true)]
public bool AutoStart { get { bool Result; Result = FAutoStart; return Result; 
} set { SetAutoStart(value); } }
[System.ComponentModel.BrowsableAttribute(true)]
public bool AutoStop { get { bool Result; Result = FAutoStop; return Result; 
} set { SetAutoStop(value); } }
[System.ComponentModel.BrowsableAttribute(true)]
public double CalculationStart { get { double Result; Result = GetCalcStart(); 
return Result; } set { SetCalcStart(value); } }
[System.ComponentModel.BrowsableAttribute(true)]
public double CalculationStop { get { double Result; Result = GetCalcStop(); return
 Result; } set { SetCalcStop(value); } }
[System.ComponentModel.BrowsableAttribute(true)]
public bool ClipYValues { get { bool Result; Result = FClipYValues; return 
Result; } set { SetClipYValues(value); } }
/// <summary>
/// Accessors are Synchronized, so each get or set holds this instance's lock.
/// </summary>
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices
.MethodImplOptions.Synchronized)]
public Borland.Vcl.TNotifyEvent get_OnCalculated() {
Borland.Vcl.TNotifyEvent Result; Result = mCalculated; return Result; }
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices
.MethodImplOptions.Synchronized)]
public void set_OnCalculated(Borland.Vcl.TNotifyEvent Value) {
mCalculated = Value; }
/// <summary>
/// Holds a single handler: add replaces any earlier one, and remove clears the field only if the
/// given handler is the current one.
/// </summary>
public event Borland.Vcl.TNotifyEvent OnCalculated {
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices
.MethodImplOptions.Synchronized)]
add { set_OnCalculated(value); } [System.Runtime.CompilerServices.MethodImplAttribute
(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
remove { if ((object)get_OnCalculated() == (object)(value)) { set_OnCalculated(null
); } } }
/// <summary>
/// Forwards to GetWeightValueTransformation, so the value comes from FCalculation.
/// </summary>
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices
.MethodImplOptions.Synchronized)]
public RtSeries.TRtValueTransformation get_WeightValueTransformation() {
RtSeries.TRtValueTransformation Result; Result = GetWeightValueTransformation(); 
return Result; }
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices
.MethodImplOptions.Synchronized)]
public void set_WeightValueTransformation(RtSeries.TRtValueTransformation Value) {
SetWeightValueTransformation(Value); }
/// <summary>
/// Single-handler slot like OnCalculated. Adding or removing ends in SetWeightValueTransformation,
/// which calls RangesModified.
/// </summary>
public event RtSeries.TRtValueTransformation WeightValueTransformation {
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices
.MethodImplOptions.Synchronized)]
add { set_WeightValueTransformation(value); } [System.Runtime.CompilerServices.MethodImplAttribute
(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
remove { if ((object)get_WeightValueTransformation() == (object)(value)) { set_WeightValueTransformation
(null); } } }
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices
.MethodImplOptions.Synchronized)]
public TRtCalculationErrorHandler get_OnCalculationError() {
TRtCalculationErrorHandler Result; Result = mCalculationError; return Result;
 }
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices
.MethodImplOptions.Synchronized)]
public void set_OnCalculationError(TRtCalculationErrorHandler Value) {
mCalculationError = Value; }
/// <summary>
/// Single handler. While one is assigned, Calculate passes calculation exceptions to it instead of
/// rethrowing them.
/// </summary>
public event TRtCalculationErrorHandler OnCalculationError {
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices
.MethodImplOptions.Synchronized)]
add { set_OnCalculationError(value); } [System.Runtime.CompilerServices.MethodImplAttribute
(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
remove { if ((object)get_OnCalculationError() == (object)(value)) { set_OnCalculationError
(null); } } }
}
}
