/*
 * Defines the state of an axis control and several of its helpers. One helper fills the rubric
 * list from a bound dataset field, and others handle the caption and its undo entry. The largest,
 * GetDtParameters, picks date/time tick regions. A data binding goes through SetDataField or
 * SetDataSource, which call DBModified to raise FDBModified; DBChanged does the same when the
 * dataset changes. UpdateDB later reads every record into FRubrics and clears the flag.
 * GetDtParameters tries ever coarser label steps, from milliseconds up to years. It keeps the
 * first step for which LabelsExceedSize returns false, and ApproxLen estimates the label length
 * that test is given.
 */
#pragma warning disable 436
// RtAxis.cs
using System;
using Borland.Vcl;
using Borland.Vcl.Units;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using RtMsg.Units;
using RtDataSimple.Units;
using RtVectors;
using RtVectors.Units;
using RtUndoStack.Units;
using RtDateTime.Units;
using RtDefTypes.Units;
using RtIntervals.Units;
using RtDoubles.Units;
using RtDouble.Units;

namespace RtAxis {
[TUnitNameAttribute("RtAxis")]
public partial class TRtAxis : TGraphicControl {
internal bool FValuesRounded;
internal bool FAutoSize;
internal bool FAutoTickParts;
internal bool FNumbersVisible;
internal bool FTwisted;
internal bool FIsSlaveAxis;
internal bool FRecalculate;
internal bool FRedoRange;
internal bool FHorizontalCaptionOnVerticalAxis;
internal bool FTicksPointToData;
internal bool FAdditionalExponent;
internal bool FMajorForeColor;
internal bool FMinorForeColor;
internal bool FOwnsRubrics;
internal bool FCaptionVisible;
internal bool FHasLogScaling;
internal bool FCaptionSet;
internal RtRichLabel.TRtRichCaptionRec FExtraExponentRec;
internal RtRichLabel.TRtRichCaptionRec FCaptionRec;
internal TAlignment FCaptionAlignment;
internal double FSlaveSlope;
internal double FSlaveOffset;
internal double FStart;
internal double FStop;
internal double FInitialStart;
internal double FInitialStop;
internal double FLastStart;
internal double FLastStop;
internal double FValuesStart;
internal double FValuesStop;
internal double FMaxForExtraExponent;
internal double FMinForExtraExponent;
internal double FLogToNormalScalingLevel;
internal double FMovingSlitWidth;
internal double FMovingSlitIncrement;
internal double FNormalizeConst;
internal double FLogStart;
internal double FLogStop;
internal double FTickPart;
internal double FMajorTickPart;
internal double FLabelPart;
internal float FTickThick;
internal float FMajorThick;
internal float FAxisThick;
internal float FTickLength;
internal float FMajorTickLength;
internal float FAxLength;
internal float FAxLeft;
internal float FAxTop;
internal float FMaxNumberLabelHeight;
internal float FMaxNumberLabelWidth;
/// <summary>
/// ApproxLen scales its label-size estimate by this value.
/// </summary>
internal float FFontSize;
/// <summary>
/// ApproxLen uses these to project a label's width and height onto the axis direction.
/// </summary>
internal float FRubricsSin;
internal float FRubricsCos;
internal float FRubricsAngle;
internal TRtAxis FMasterAxis;
internal TRtAxisPosition FPosition;
internal TRtAxisScaling FScaling;
internal int FTickColor;
internal int FMajorTickColor;
internal int FForeColor;
internal TRtAxisEnd FStartEnd;
internal TRtAxisEnd FStopEnd;
internal TRtAxisEndRounding FEndRounding;
internal int FMaxExponent;
internal int FRangeExponent;
internal int FDisplayDigits;
internal int FExtraDigits;
internal int FZoomIdx;
internal float FCaptionDistanceAfter;
internal float FCaptionDistanceBefore;
internal float FDistanceAxisLabels;
internal float FDistanceValuesAxis;
internal float FDistanceAxisExtraExponent;
internal float FLabelDistanceFactor;
internal TRtSingleVector FTicks;
internal RtRichLabel.TRtRichCaptionRecVector FAxLabels;
internal TRtBooleanVector FMajorTick;
internal TRtBooleanVector FMajorGridTick;
/// <summary>
/// When the axis is data-bound, UpdateDB rebuilds this list with one entry per dataset record.
/// </summary>
internal TStrings FRubrics;
internal TRtDtParameters FDtParameters;
internal TRtSecParameters FSecParameters;
/// <summary>
/// These formats are chosen by GetDtParameters according to the region it settles on.
/// </summary>
internal string FShortMonthFormat;
internal string FLongMonthFormat;
internal string FDayFormat;
internal string FDayAndHourFormat;
internal string FMinuteFormat;
internal string FSecondFormat;
internal string FMilliSecondFormat;
internal TRtMajorGridMode FMajorGridMode;
/// <summary>
/// When assigned, ApproxLen lets this handler replace a label's text before its length is
/// estimated.
/// </summary>
internal TRtScaleLabelEventHandler mGetScaleLabel;
internal TNotifyEvent mGetTicks;
internal TNotifyEvent mCalculated;
internal TNotifyEvent mOldRubrixChanged;
internal TNotifyEvent mOldRubrixChanging;
/// <summary>
/// FDBData marks the axis as bound to a data field. FDBModified means a reload of the rubrics is
/// pending. FSetting is true while UpdateDB walks the dataset, and it blocks DBChanged and
/// FontChanged during that walk.
/// </summary>
internal bool FDBData;
internal bool FSetting;
internal bool FDBModified;
internal TRtListLink FDataLink;
internal RtStyles.TRtAxisArrowPoint FArrowPoint;
internal RtUndoStack.TRtUndoStack FUndoStack;
internal TRtDoubleVector FLastZoomStart;
internal TRtDoubleVector FLastZoomStop;
public double[] FLabelParts;
public double[] FMajorParts;
public double[] FMinorParts;
public TList FRelatedSeries;

/// <summary>
/// Bit masks that are ANDed with the component state to test for loading and for destroying.
/// </summary>
const int csLoadingState=1;
const int csDestroyingState=8;

/// <summary>
/// Every caller records the pending reload. Modified is called only when the axis uses rubric
/// scaling; under other scalings the flag just waits for UpdateDB.
/// </summary>
void DBModified() {
FDBModified=true;
if(FScaling==TRtAxisScaling.Rubrics) {
  Modified();
 }
}
string GetDataField() {
string Result=default;
Result=FDataLink.FieldName;
return Result;
}

/// <summary>
/// Naming a field marks the axis as data-bound even if no data source has been set yet.
/// </summary>
void SetDataField( string Value) {
FDataLink.FieldName=Value;
FDBData=true;
DBModified();
}
TDataSource GetDataSource() {
TDataSource Result=default;
Result=FDataLink.DataSource;
return Result;
}

void SetDataSource( TDataSource Value) {
try {
// The assignment is skipped only when the link has a fixed data source and the component is
// loading. An exception from the assignment is dropped, and the flags below are still updated.
if(!FDataLink.DataSourceFixed || ((int)TComponentHelper.get_ComponentState(this)&csLoadingState)==0)
FDataLink.DataSource=Value;
}
catch(Exception) {
}
// A null source clears the binding but leaves FDBModified as it was.
if(Value!=null) {
FDBData=true;
DBModified();
Value.FreeNotification(this);
}
else FDBData=false;
}

/// <summary>
/// The change is ignored while destroying, when the axis is unbound, when a reload is already
/// pending, while UpdateDB itself moves the cursor, or when there is no dataset.
/// </summary>
void DBChanged( Object Sender) {
if(((int)TComponentHelper.get_ComponentState(this)&csDestroyingState)==0 && FDBData && !FDBModified && !FSetting && FDataLink.DataSet!=null)
DBModified();
}

/// <summary>
/// Runs only when bound, pending and not already inside a reload. If any part of the link is
/// missing, the binding is dropped. FDBModified is cleared in every case that gets past the first
/// test, including an inactive dataset or one with controls disabled, where no records are read.
/// </summary>
void UpdateDB() {
if(FDBData && FDBModified && !FSetting) {
bool b=default;
TDataSet aDataSet=default;
if(FDataLink!=null && FDataLink.DataSource!=null && FDataLink.DataSet!=null && FDataLink.Field!=null) {
aDataSet=FDataLink.DataSet;
if(aDataSet.Active && ! aDataSet.ControlsDisabled()) {
  // The list is emptied first, and its capacity is raised to the record count so that adding the
  // records does not grow it again and again.
  FRubrics.Clear();
 if(FRubrics.Capacity<FDataLink.DataSet.RecordCount) FRubrics.Capacity=FDataLink.DataSet.RecordCount;
FSetting=true;
// The bookmark brings the cursor back to its record afterwards. Without one, the cursor is left on
// the last record.
IntPtr aBookmark=aDataSet.GetBookmark();
b=aBookmark!=IntPtr.Zero;
try {
aDataSet.DisableControls();
aDataSet.First();
while(!( aDataSet.Eof)) {
// A null field still adds an empty entry, so that each rubric index matches its record's position.
if(FDataLink.Field.IsNull) FRubrics.Add("");
else FRubrics.Add(FDataLink.Field.AsString);
aDataSet.Next();
}
if(b) aDataSet.GotoBookmark(aBookmark);
else aDataSet.Last();
}
finally {
// These steps sit in the finally block, so the dataset controls, the bookmark and FSetting are
// restored even if reading throws.
aDataSet.EnableControls();
aDataSet.FreeBookmark(ref aBookmark);
FSetting=false;
}
}
}
else FDBData=false;
FDBModified=false;
}
}
void SetUndoStack( RtUndoStack.TRtUndoStack Value) {
// Assigning the current stack again does nothing. The arrow point always gets the same stack as
// the axis, null included.
if(!(object.ReferenceEquals(Value,FUndoStack))) {
FUndoStack=Value;
if(Value!=null) Value.FreeNotification(this);
FArrowPoint.UndoStack=FUndoStack;
}
}

void FontChanged( Object Sender) {
// After loading, a font change that UpdateDB did not cause detaches the axis from its parent and
// desktop fonts.
if(((int)TComponentHelper.get_ComponentState(this)&csLoadingState)==0 && !FSetting) {
ParentFont=false;
DesktopFont=false;
}
}

void DoInvalidate() {
if(Parent!=null) this.Invalidate();
}

[return: RtRichLabel.TRtRichCaption]
string GetCaption() {
string Result=default;
Result=FCaptionRec.Caption;
return Result;
}

void SetCaption( [RtRichLabel.TRtRichCaption] string Value) {
// The Caption property is recorded on the undo stack before it changes. Trailing whitespace is
// trimmed, and FCaptionSet marks the caption as given explicitly.
if(FUndoStack!=null)FUndoStack.PushProperty( this, RtLocalize.Units.RtLocalize.sAxisCaption, "Caption");
FCaptionRec.Caption=SysUtils.TrimRight(Value);
FCaptionSet=true;
ParseCaption();
}

/// <summary>
/// Gives the caption's extent across the axis and is 0 when the caption is hidden or empty. On a
/// vertical axis with a rotated caption, the width and height of the caption record swap roles.
/// </summary>
float CaptionHeight() {
float Result=default;
if(FCaptionVisible && !String.IsNullOrEmpty(Caption)) {
if(Horizontal || FHorizontalCaptionOnVerticalAxis) Result=FCaptionRec.Height;
else Result=FCaptionRec.Width;
}
else Result=0;
return Result;
}

/// <summary>
/// Gives the caption's extent along the axis, with the same swap of width and height as
/// CaptionHeight.
/// </summary>
float CaptionWidth() {
float Result=default;
if(FCaptionVisible && !String.IsNullOrEmpty(Caption)) {
if(Horizontal || FHorizontalCaptionOnVerticalAxis) Result=FCaptionRec.Width;
else Result=FCaptionRec.Height;
}
else Result=0;
return Result;
}
/// <summary>
/// Estimates a label as 2.5 × FFontSize high and 1.6 × FFontSize per character wide, then projects
/// that box onto the axis. Example: with FFontSize 10 and a 5-character label, the width is 80 and
/// the height 25. A horizontal axis with FRubricsCos 1 and FRubricsSin 0 gives 80. An empty label
/// contributes only the height term.
/// </summary>
float ApproxLen( double Val, string dS) {
float Result=default;
 float hght, wdh;
if(mGetScaleLabel!=null) {
TRtScaleLabelEventArgs e;
e.Value=Val;
e.Caption=dS;
mGetScaleLabel( this, ref e);
dS=e.Caption;
}
hght=(float)(FFontSize * 2.5);
wdh=(float)((double)FFontSize * (String.IsNullOrEmpty(dS)?0:dS.Length) * 1.6);
if(Horizontal) {
Result=wdh * FRubricsCos + hght* FRubricsSin;
}
else {
Result=wdh * FRubricsSin + hght* FRubricsCos;
}
return Result;
}

/// <summary>
/// Starts at milliseconds and moves to coarser steps while the labels exceed the size. Itv is the
/// span in the current unit divided by LabelMod, which is the number of label steps the span holds.
/// Example: a 2-day span in hours gives t = 48, so LabelMod 6 tests Itv = 8.
/// </summary>
TRtDtParameters GetDtParameters( double AStart, double AStop) {
TRtDtParameters Result=default;
 string dS=default;
 double t,Itv;
 double d;
 s s0;
d=RtDateTime.Units.RtDateTime.DateTimeSpan( AStart, AStop);
// s0.dSize takes the control's Width for a horizontal axis and its Height otherwise.
if(Horizontal) s0.dSize=Width; else s0.dSize=Height;
 int i;
Result.MajorRgn=TRtDtRegion.MilliSecond;
Result.MinorRgn=TRtDtRegion.MilliSecond;
Result.Format=FMilliSecondFormat;
Result.Increment=1;
Result.MajorMod=5;
Result.LabelMod=5;
RtDateTime.Units.RtDateTime.MyDateTimeToString( ref dS, Result.Format, AStop);
s0.dLen=ApproxLen( AStop, dS);
t=RtDateTime.Units.RtDateTime.TotalMilliSeconds( d);
 Itv=t/5;
// Each finer-to-coarser step below runs only while LabelsExceedSize returns true for the previous interval.
// Region, format and mods therefore keep the values set just before the first false return.
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.LabelMod=10;
 Itv=t/10;
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.LabelMod=20;
Result.MajorMod=10;
Result.Increment=2;
 Itv=t/20;
if(LabelsExceedSize( this, ref s0, Itv)) {
// The loop tests divisors 50, 100, 200 and 500 in turn and breaks at the first that fits, leaving
// i and i0 on that divisor. If none fits, i0 reaches 100 and the seconds branch is taken.
i=50;
int i0=1;
while(i0<100) {
 Itv=t/(i*i0);
if(!LabelsExceedSize( this, ref s0, Itv)) break; 
switch(i) {
case 10: 
i=20;
break;
case 20: 
i=50;
break;
case 50: 
i=10;
i0=i0*10;
break;
}
}
// Maps the divisor that fits to its mods. For example, i = 20 with i0 = 10 gives LabelMod 200,
// MajorMod 200 and Increment 20.
if(i0<100) {
switch(i) {
case 10: 
Result.LabelMod=i0*10;
Result.MajorMod=i0*5;
break;
case 20: 
Result.LabelMod=i0*20;
Result.MajorMod=Result.LabelMod;
break;
case 50: 
Result.LabelMod=i0*50;
Result.MajorMod=i0*20;
break;
}
Result.Increment=Result.LabelMod/10;
}
else {
// From here t is in seconds while LabelMod is still in milliseconds, so 1000, 2000 and 5000 give
// Itv = t, t/2 and t/5.
Result.MajorRgn=TRtDtRegion.Second;
Result.Format=FSecondFormat;
Result.LabelMod=1000;
Result.MajorMod=500;
Result.Increment=100;
 t=RtDateTime.Units.RtDateTime.TotalSeconds( d);
RtDateTime.Units.RtDateTime.MyDateTimeToString( ref dS, Result.Format, AStop);
// The label length is measured again whenever Format changes, because LabelsExceedSize is given the new s0.dLen.
s0.dLen=ApproxLen( AStop, dS);
 Itv=t;
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.LabelMod=2000;
Result.MajorMod=1000;
Result.Increment=100;
Itv=t/2;
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.LabelMod=5000;
Result.MajorMod=2500;
Result.Increment=500;
 Itv=t/5;
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.MinorRgn=TRtDtRegion.Second;
Result.LabelMod=10;
Result.MajorMod=5;
Result.Increment=1;
Itv=t/10;
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.LabelMod=20;
Result.MajorMod=10;
 Itv=t/20;
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.LabelMod=30;
Result.MajorMod=10;
Result.Increment=2;
 Itv=t/30;
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.MajorRgn=TRtDtRegion.Minute;
// A span of at most one day uses the minute format; a longer span uses the day-and-hour format.
if(d<=1) Result.Format=FMinuteFormat; else Result.Format=FDayAndHourFormat;
RtDateTime.Units.RtDateTime.MyDateTimeToString( ref dS, Result.Format, AStop);
s0.dLen=ApproxLen( AStop, dS);
Result.LabelMod=60;
Result.MajorMod=30;
Result.Increment=5;
 Itv=t/60;
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.LabelMod=120;
Result.MajorMod=60;
Result.Increment=10;
 Itv=t/120;
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.LabelMod=300;
Result.MajorMod=300;
Result.Increment=30;
Itv=t/300;
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.MinorRgn=TRtDtRegion.Minute;
 // The minor region becomes minutes, and t is converted to minutes to match the new LabelMod
 // values.
 t=RtDateTime.Units.RtDateTime.TotalMinutes( d);
Result.LabelMod=10;
Result.MajorMod=5;
Result.Increment=1;
Itv=t/10;
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.LabelMod=15;
Result.MajorMod=5;
Result.Increment=1;
Itv=t/15;
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.LabelMod=30;
Result.MajorMod=15;
Result.Increment=5;
Itv=t/30;
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.LabelMod=60;
Result.MajorMod=15;
Result.Increment=5;
Itv=t/60;
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.LabelMod=180;
Result.MajorMod=60;
Result.Increment=15;
 Itv=t/180;
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.MajorRgn=TRtDtRegion.Hour;
Result.MinorRgn=TRtDtRegion.Hour;
 // Major and minor regions both become hours, and t is in hours.
 t=RtDateTime.Units.RtDateTime.TotalHours( d);
Result.LabelMod=6;
Result.MajorMod=3;
Result.Increment=1;
Itv=t/6;
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.Format=FDayAndHourFormat;
RtDateTime.Units.RtDateTime.MyDateTimeToString( ref dS, Result.Format, AStop);
s0.dLen=ApproxLen( AStop, dS);
Result.LabelMod=12;
Result.MajorMod=6;
Itv=t/12;
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.Format=FDayFormat;
RtDateTime.Units.RtDateTime.MyDateTimeToString( ref dS, Result.Format, AStop);
s0.dLen=ApproxLen( AStop, dS);
Result.LabelMod=24;
Result.MajorMod=12;
Result.Increment=3;
Itv=t/24;
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.LabelMod=48;
Result.MajorMod=24;
Result.Increment=6;
Itv=t/48;
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.MajorRgn=TRtDtRegion.Day;
Result.MinorRgn=TRtDtRegion.Day;
// In the day region t is the span itself.
t=d;
Result.LabelMod=1;
Result.MajorMod=7;
Result.Increment=1;
Itv=t/7;
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.LabelMod=2;
Result.MajorMod=7;
 Itv=t/14;
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.MajorRgn=TRtDtRegion.Month;
Result.Format=FLongMonthFormat;
// Months are approximated as 30.5 days. The length of a long month label is estimated from a fixed
// sample text scaled by 1.5 instead of from AStop's own label.
t=d/30.5;
s0.dLen=ApproxLen( AStop, "February 9999") * 1.5;
Result.LabelMod=1;
Result.MajorMod=1;
Result.Increment=1;
if(LabelsExceedSize( this, ref s0, t)) {
Result.Format=FShortMonthFormat;
RtDateTime.Units.RtDateTime.MyDateTimeToString( ref dS, Result.Format, AStop);
s0.dLen=ApproxLen( AStop, dS);
if(LabelsExceedSize( this, ref s0, t)) {
RtDateTime.Units.RtDateTime.MyDateTimeToString( ref dS, Result.Format, AStop);
s0.dLen=ApproxLen( AStop, dS);
Result.MinorRgn=TRtDtRegion.Month;
Result.LabelMod=3;
Result.MajorMod=3;
Itv=t/3;
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.LabelMod=6;
Itv=t/6;
if(LabelsExceedSize( this, ref s0, Itv)) {
// In the year region the label length is measured from AStop's year number.
s0.dLen=ApproxLen( AStop, SysUtils.IntToStr((int)DateUtils.YearOf(AStop)));
Result.MajorRgn=TRtDtRegion.Year;
Result.LabelMod=1;
Result.MajorMod=12;
Result.Increment=1;
Itv=t/12;
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.LabelMod=2;
Result.MajorMod=12;
Result.Increment=3;
Itv=t/24;
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.MinorRgn=TRtDtRegion.Year;
// t is now in years, taken as d / 365.
t=d/365;
Result.LabelMod=5;
Result.MajorMod=5;
Result.Increment=1;
Itv=t/5;
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.LabelMod=10;
Result.MajorMod=5;
Itv=t/10;
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.LabelMod=20;
Result.MajorMod=10;
Result.Increment=2;
Itv=t/20;
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.LabelMod=25;
Result.MajorMod=25;
Result.Increment=5;
Itv=t/25;
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.LabelMod=50;
Result.MajorMod=25;
Result.Increment=5;
Itv=t/50;
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.LabelMod=100;
Result.MajorMod=50;
Result.Increment=10;
Itv=t/100;
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.LabelMod=200;
Result.MajorMod=100;
Result.Increment=25;
Itv=t/200;
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.LabelMod=500;
Result.MajorMod=250;
Result.Increment=50;
Itv=t/500;
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.LabelMod=1000;
Result.MajorMod=500;
Result.Increment=100;
Itv=t/1000;
// If even 1000-year steps exceed the size, 2000-year labels are set without a further test.
if(LabelsExceedSize( this, ref s0, Itv)) {
Result.LabelMod=2000;
Result.MajorMod=1000;
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
}
return Result;
}
}
}
