/*
 * Holds the settings and state of a pie and donut chart control, the property setters that change
 * them, and the database link that can supply its captions. Most setters follow one pattern: clamp
 * or normalize the value, return if it is unchanged, push the old value onto UndoStack when there
 * is one, store it, then call Modified, or only Invalidate for colors, rounding, donut hole size
 * and a few others. Captions come either from a string list (owned, or external and hooked) or, in
 * database mode, from UpdateDB. UpdateDB walks the dataset and refills that list when DBChanged or
 * a data setter has raised FDBModified. The Values and ExplodePercent vectors list the chart in
 * their FRelatedSeries, and DBPoll asks them to refresh from their own database links.
 * DrawEmptyPie and DrawEmpty3DPie draw a placeholder outline with a caption when there is nothing
 * to draw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using RtLocalize.Units;
using Borland.Delphi.Units;
using Borland.Delphi;
using Borland.Vcl;

namespace RtPieDonut
{
    [Borland.Delphi.TUnitName("RtPieDonut")]
    public partial class TRtPieChart : RtGraph2D.TRtCustomGraph
    {
        /// <summary>
        /// Start of the first segment in degrees. SetStartAngle keeps it in 0 up to but excluding
        /// 360.
        /// </summary>
        internal float FStartAngle;
        /// <summary>
        /// Sweep shared by all segments in degrees. SetTotalAngle keeps it between 10 and 360, so
        /// 360 draws a full circle.
        /// </summary>
        internal float FTotalAngle;
        /// <summary>
        /// The four border distances all default to 10. Their setters store any value, negative
        /// included, without clamping.
        /// </summary>
        internal float FDistanceAtTop;
        internal float FDistanceAtBottom;
        internal float FDistanceAtLeft;
        internal float FDistanceAtRight;
        /// <summary>
        /// Elevation setting for the 3D types, kept between 10 and 80 by Set3DElevation.
        /// </summary>
        internal float F3DElevation;
        /// <summary>
        /// Height of the 3D wall in drawing units. DrawEmpty3DPie moves its lower arc down by this
        /// amount. F3DPieHeightPercent below is the stored setting, clamped to 0.001..100 by
        /// Set3DPieHeight.
        /// </summary>
        internal float F3DPieHeight;
        internal float F3DPieHeightPercent;
        /// <summary>
        /// Donut hole size, kept between 1 and 99 by SetDonutHoleSize, so the hole never vanishes
        /// and never fills the whole ring.
        /// </summary>
        internal float FDonutHoleSize;
        /// <summary>
        /// Label size. FontModified scales it by the same ratio as the font size, so labels keep
        /// their proportion when the font is resized.
        /// </summary>
        internal float FLabelSize;
        /// <summary>
        /// Absolute font size at the last rescale, used as the divisor in FontModified.
        /// </summary>
        internal float FOldFontSize;
        internal float FCalloutRounding;
        internal float FCalloutDistanceToPie;
        internal float FCalloutSpaceToBorder;
        internal double FTotalSum;
        internal double FPercentFactor;
        internal TRtPieChartType FPieChartType;
        internal RtRichLabel.TRtFont FFont;
        /// <summary>
        /// True only while FCaptions is the list created by the constructor. SetCaptionsList frees
        /// the old list only in that case, and then clears the flag for good.
        /// </summary>
        internal bool FOwnsCaptions;
        internal bool FAutoUpdate;
        internal bool FOutliersVisible;
        internal bool FOrderAscending;
        internal bool FAnyExploded;
        internal bool FDropShadow;
        /// <summary>
        /// Raised while the chart itself is changing font or captions. FontChanged ignores changes
        /// made while it is set, FontModified acts only while it is set, and UpdateDB refuses to
        /// start while it is set.
        /// </summary>
        internal bool FCanSet;
        internal RectangleF FPieRect;
        internal RectangleF FPieExplodedRect;
        /// <summary>
        /// Per-segment results. GetCount reports the length of FStarts as the segment count.
        /// </summary>
        internal RtVectors.TRtSingleVector FOriginalDataSweeps;
        internal RtVectors.TRtSingleVector FStarts;
        internal RtVectors.TRtPointVector FExplosionShifts;
        internal RtVectors.TRtPointVector FCalloutStarts;
        internal RtVectors.TRtPointVector FCalloutBents;
        internal RtVectors.TRtBooleanVector FCalloutOverlayed;
        internal RtVectors.TRtIntegerVector FSegmentIndex;
        internal RtVectors.TRtIntegerVector FOriginalDataIndex;
        internal TStrings FCaptions;
        internal RtRichLabel.TRtRichCaptionRecVector FLabels;
        internal RtBars.TRtLabelStyle FLabelFrom;
        internal String FLabelFormat;
        internal TRtPieLabelPosition FLabelPosition;
        internal TRtCalloutArrowVisibleMode FCalloutArrowVisibleMode;
        internal Int32 FCalloutBackColor;
        internal bool FCalloutRaised;
        internal bool FCalloutLowered;
        internal bool FCalloutShadow;
        /// <summary>
        /// Callbacks supplied by the user. TransformValue runs mValueTransformation on each value
        /// it is given.
        /// </summary>
        internal RtSeries.TRtBrushEventHandler mGetBrush;
        internal RtSeries.TRtPenEventHandler mGetPen;
        internal RtSeries.TRtValueTransformation mValueTransformation;
        internal RtSeries.TRtValueTransformation mExplodePercentTransformation;
        internal RtBars.TRtGetLabelEventHandler mGetLabel;
        /// <summary>
        /// The OnChange and OnChanging handlers an external caption list had before SetCaptionsList
        /// hooked it. CaptionsChanged and CaptionsChanging call them after doing their own work.
        /// </summary>
        internal TNotifyEvent mOldCaptionsChanged;
        internal TNotifyEvent mOldCaptionsChanging;
        /// <summary>
        /// Database mode: captions come from FDataLink. GetCaptionsList then returns null, and
        /// SetCaptionsList rejects any non-null list.
        /// </summary>
        internal bool FDBData;
        /// <summary>
        /// Pending-refresh flag. DBModified raises it and UpdateDB clears it after refilling the
        /// captions.
        /// </summary>
        internal bool FDBModified;
        internal RtVectors.TRtListLink FDataLink;
        /// <summary>
        /// The segment values and, index by index, how far each segment is pulled out of the pie
        /// (percent of the radius).
        /// </summary>
        internal RtVectors.TRtCustomDoubleVector FValues;
        internal RtVectors.TRtCustomDoubleVector FExplodePercent;
        /// <summary>
        /// Fills of the segments, taken in turn from the palette.
        /// </summary>
        internal TRtFillPalette FSegmentSettingsPalette;
        /// <summary>
        /// Black line around each segment. The constructor gives it Invalidate as its change
        /// callback, while the callout settings get Modified.
        /// </summary>
        internal RtStyles.TRtLineSettings FSegmentBorder;
        /// <summary>
        /// Arrow, frame and background gradient of the callout labels.
        /// </summary>
        internal RtStyles.TRtArrowSettings FCalloutArrow;
        internal RtStyles.TRtLineSettings FCalloutFrame;
        internal RtStyles.TRtGradientSettings FCalloutGradient;

        /// <summary>
        /// Creates the chart's own objects: the per-segment lists Calculate rebuilds, the label
        /// font (Arial, its size set from LabelSize at every layout, so a size change only rescales
        /// LabelSize), the owned captions list with our change handlers, the database link, and the
        /// segment border and callout settings. Defaults: a flat pie over the full circle starting
        /// at 0 degrees, values shown as percents inside the segments, a 50% donut hole, 50%
        /// elevation and a wall of 10% of the width for the 3D types, borders of 10 pixels. The
        /// segments take their fills from SegmentSettingsPalette, which stays unassigned here (the
        /// designer creates one on naming; without one every segment gets the default fill).
        /// </summary>
        public TRtPieChart(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            FOriginalDataSweeps = new RtVectors.TRtSingleVector();
            FStarts = new RtVectors.TRtSingleVector();
            FExplosionShifts = new RtVectors.TRtPointVector();
            FCalloutStarts = new RtVectors.TRtPointVector();
            FCalloutBents = new RtVectors.TRtPointVector();
            FCalloutOverlayed = new RtVectors.TRtBooleanVector();
            FSegmentIndex = new RtVectors.TRtIntegerVector();
            FOriginalDataIndex = new RtVectors.TRtIntegerVector();
            FLabels = new RtRichLabel.TRtRichCaptionRecVector();
            // Font changes reach the chart through Invalidate, plus the two handlers wired below.
            FFont = new RtRichLabel.TRtFont(Invalidate);
            FFont.Name = "Arial";
            FFont.Size = 10f;
            // Seeds the divisor of FontModified, so the first resize scales LabelSize relative to
            // size 10.
            FOldFontSize = FFont.Size;
            // FontModified runs when the font asks for a resize, and FontChanged runs on any
            // change.
            FFont.set_OnNeedsResize(FontModified);
            FFont.OnChange = FontChanged;
            FLabelSize = 5f;
            FLabelFrom = RtBars.TRtLabelStyle.Percent;
            FLabelFormat = "";
            FLabelPosition = TRtPieLabelPosition.InsideHorizontal;
            // The owned list gets our handlers directly and mOldCaptionsChanged/Changing stay
            // null, so there is nothing to chain to.
            FCaptions = new TStringList();
            FOwnsCaptions = true;
            (FCaptions as TStringList).OnChange = CaptionsChanged;
            (FCaptions as TStringList).OnChanging = CaptionsChanging;
            // Changes in the linked data arrive as DBChanged calls.
            FDataLink = new RtVectors.TRtListLink();
            FDataLink.OnUpdateData = DBChanged;
            FSegmentBorder = new RtStyles.TRtLineSettings(Invalidate);
            FSegmentBorder.Color = RtGDI.Units.RtGDI.ColorToARGB("Black");
            FCalloutArrow = new RtStyles.TRtArrowSettings(Modified);
            FCalloutFrame = new RtStyles.TRtLineSettings(Modified);
            FCalloutGradient = new RtStyles.TRtGradientSettings(Modified);
            FCalloutArrowVisibleMode = TRtCalloutArrowVisibleMode.AllVisible;
            FCalloutBackColor = RtGDI.Units.RtGDI.ColorToARGB("Transparent");
            FCalloutDistanceToPie = 50f;
            FCalloutSpaceToBorder = 50f;
            FCalloutRounding = 10f;
            FPieChartType = TRtPieChartType.FlatPie;
            FStartAngle = 0f;
            FTotalAngle = 360f;
            F3DElevation = 50f;
            F3DPieHeightPercent = 10f;
            FDonutHoleSize = 50f;
            FDistanceAtTop = 10f;
            FDistanceAtBottom = 10f;
            FDistanceAtLeft = 10f;
            FDistanceAtRight = 10f;
            FAutoUpdate = true;
            FOutliersVisible = true;
            // Base-class flag. DBPoll does nothing while it is set.
            FRecalculate = true;
            // FCanSet starts raised, so FontModified rescales LabelSize for font edits made
            // straight after construction, and UpdateDB cannot run until something clears the
            // flag.
            FCanSet = true;
        }

        /// <summary>
        /// Raises the refresh flag and calls Modified. The captions themselves are only rebuilt at
        /// the next UpdateDB.
        /// </summary>
        internal void DBModified()
        {
            FDBModified = true;
            Modified();
        }

        internal String GetDataField()
        {
            String Result;
            Result = FDataLink.FieldName;
            return Result;
        }

        /// <summary>
        /// Any field name, empty included, switches database mode on and schedules a refill.
        /// </summary>
        internal void SetDataField(String Value)
        {
            FDataLink.FieldName = Value;
            FDBData = true;
            DBModified();
        }

        internal TDataSource GetDataSource()
        {
            TDataSource Result;
            Result = FDataLink.DataSource;
            return Result;
        }

        /// <summary>
        /// Exceptions from assigning the source are swallowed. Database mode still follows Value
        /// afterwards, so a non-null Value turns it on even if the link kept its old source.
        /// </summary>
        internal void SetDataSource(TDataSource Value)
        {
            try
            {
                // When DataSourceFixed is set and the chart is loading, the link
                // keeps its current source.
                if (FDataLink.DataSourceFixed == false || (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
                {
                    FDataLink.DataSource = Value;
                }
            }
            catch (Exception)
            {
            }
            
            if (Value != null)
            {
                FDBData = true;
                DBModified();
                // The chart asks to be notified when this data source is freed.
                Value.FreeNotification(this);
            }
            else
            {
                // With no source, captions fall back to the plain list. The list keeps whatever
                // UpdateDB last put in it.
                FDBData = false;
            }
        }

        /// <summary>
        /// Marks the captions stale only once. Later changes are ignored until UpdateDB clears
        /// FDBModified. Nothing happens while destroying, when database mode is off, or
        /// when the link has no dataset.
        /// </summary>
        internal void DBChanged(object Sender)
        {
            if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0) && FDBData && (FDBModified == false) && FDataLink.DataSet != null)
            {
                DBModified();
            }
        }

        /// <summary>
        /// Refills FCaptions with the field's text for every record of the linked dataset. It runs
        /// only in database mode, with a refresh pending and FCanSet clear.
        /// </summary>
        internal void UpdateDB()
        {
            TDataSet DataSet;
            bool Moved;
            IntPtr rB;
            
            if (FDBData && FDBModified && (FCanSet == false))
            {
                // If any part of the link is missing, database mode is switched off. It stays off
                // until SetDataField or SetDataSource turns it on again.
                if (FDataLink != null && FDataLink.DataSource != null && FDataLink.DataSet != null && FDataLink.Field != null)
                {
                    DataSet = FDataLink.DataSet;
                    // An inactive dataset, or one whose controls are disabled, is skipped.
                    // FDBModified is still cleared below, so that change is dropped until
                    // DBChanged fires again.
                    if (DataSet.Active && DataSet.ControlsDisabled() == false)
                    {
                        FCaptions.Clear();
                        // Capacity is grown to the record count in one step before the Adds.
                        if (FCaptions.Capacity < FDataLink.DataSet.RecordCount)
                        {
                            FCaptions.Capacity = FDataLink.DataSet.RecordCount;
                        }
                        // Raised for the walk and lowered in finally, so a failure in the loop
                        // cannot leave UpdateDB blocked for good.
                        FCanSet = true;
                        // A non-zero bookmark means the current record can be restored afterwards.
                        // Without one, the cursor is left on the last record.
                        Moved = ((rB = DataSet.GetBookmark()) != IntPtr.Zero);
                        try
                        {
                            // Disabling controls stops bound controls from repainting on every
                            // record. It also makes ControlsDisabled true, so a nested UpdateDB
                            // during the walk takes the skip path above.
                            DataSet.DisableControls();
                            DataSet.First();
                            while (DataSet.Eof == false)
                            {
                                // A null field still adds an empty caption, so caption i always
                                // belongs to record i.
                                if (FDataLink.Field.IsNull)
                                {
                                    FCaptions.Add("");
                                }
                                else
                                {
                                    FCaptions.Add(FDataLink.Field.AsString);
                                }
                                
                                DataSet.Next();
                            }
                            if (Moved)
                            {
                                DataSet.GotoBookmark(rB);
                            }
                            else
                            {
                                DataSet.Last();
                            }
                        }
                        finally
                        {
                            DataSet.EnableControls();
                            // FreeBookmark is called in every case, including when no bookmark was
                            // obtained.
                            DataSet.FreeBookmark(ref rB);
                            FCanSet = false;
                        }
                    }
                }
                else
                {
                    FDBData = false;
                }
                
                FDBModified = false;
            }
        }

        /// <summary>
        /// Refreshes the database-bound value vectors, but only when no update is in progress and
        /// no recalculation is pending. Only vectors that are TRtDoubleVector with DBData set are
        /// asked to update; other vector types are left alone.
        /// </summary>
        internal void DBPoll(object Sender)
        {
            if (Updating() == false && FRecalculate == false)
            {
                if (FValues != null || FExplodePercent != null)
                {
                    if (FValues != null && FValues is RtVectors.TRtDoubleVector)
                    {
                        if ((FValues as RtVectors.TRtDoubleVector).DBData)
                        {
                            (FValues as RtVectors.TRtDoubleVector).UpdateDB();
                        }
                    }
                    
                    if (FExplodePercent != null && FExplodePercent is RtVectors.TRtDoubleVector)
                    {
                        if ((FExplodePercent as RtVectors.TRtDoubleVector).DBData)
                        {
                            (FExplodePercent as RtVectors.TRtDoubleVector).UpdateDB();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps labels proportional to the font. For example, font 10 → 15 with LabelSize 5 gives
        /// 5 × 15 / 10 = 7.5, and FOldFontSize becomes 15. Math.Abs keeps a negative size from
        /// flipping the sign. A relayout is requested only when labels are shown.
        /// </summary>
        internal void FontModified()
        {
            if (FCanSet)
            {
                FLabelSize = (float) Math.Abs((double) ((FFont.Size / FOldFontSize) * FLabelSize));
                FOldFontSize = (float) Math.Abs((double) FFont.Size);
                if (FLabelPosition != TRtPieLabelPosition.Invisible)
                {
                    Modified();
                }
            }
        }

        /// <summary>
        /// Like most setters below: no change means no undo entry and no Modified call, and the
        /// undo entry is pushed before the field is overwritten, so the recorded value is the old
        /// one.
        /// </summary>
        internal void SetLabelSize(float Value)
        {
            if (FLabelSize != Value)
            {
                if (UndoStack != null)
                {
                    UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sBarsLabelSize"), "LabelSize");
                }
                
                FLabelSize = Value;
                Modified();
            }
        }

        internal void SetLabelFormat(String Value)
        {
            if (String.CompareOrdinal(FLabelFormat, Value) != 0)
            {
                if (UndoStack != null)
                {
                    UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sBarsLabelFormat"), "LabelFormat");
                }
                
                FLabelFormat = Value;
                Modified();
            }
        }

        internal void SetLabelFrom(RtBars.TRtLabelStyle Value)
        {
            if (FLabelFrom != Value)
            {
                if (UndoStack != null)
                {
                    UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sBarsLabelFrom"), "LabelFrom");
                }
                
                FLabelFrom = Value;
                Modified();
            }
        }

        /// <summary>
        /// The color lives in FFont rather than in a field of its own. Changing it only repaints,
        /// and only when labels are visible.
        /// </summary>
        internal void SetLabelColor([RtGDI.TRtColor] Int32 Value)
        {
            if (FFont.FillColor != Value)
            {
                if (UndoStack != null)
                {
                    UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sBarsLabelColor"), "LabelColor");
                }
                
                FFont.FillColor = Value;
                if (FLabelPosition != TRtPieLabelPosition.Invisible)
                {
                    Invalidate();
                }
            }
        }

        internal void SetLabelPosition(TRtPieLabelPosition Value)
        {
            if (FLabelPosition != Value)
            {
                if (UndoStack != null)
                {
                    UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sBarsLabelPosition"), "LabelPosition");
                }
                
                FLabelPosition = Value;
                Modified();
            }
        }

        [return: RtGDI.TRtColor]
        internal Int32 GetLabelColor()
        {
            Int32 Result;
            Result = FFont.FillColor;
            return Result;
        }

        /// <summary>
        /// The whole font is recorded for undo as one entry, and then Value's settings are copied
        /// into the chart's own font object. The reference passed in is not kept.
        /// </summary>
        internal void SetFont(RtRichLabel.TRtFont Value)
        {
            FFont.PushToUndoStack(UndoStack, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sGraphFont"));
            FFont.Assign(Value);
        }

        /// <summary>
        /// The font is stored only when it does not follow the parent's font.
        /// </summary>
        internal bool GetStoreFont()
        {
            bool Result;
            Result = ParentFont == false;
            return Result;
        }

        /// <summary>
        /// The four distance setters differ only in field and undo caption.
        /// </summary>
        internal void SetDistanceAtTop(float Value)
        {
            if (FDistanceAtTop != Value)
            {
                if (UndoStack != null)
                {
                    UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sGraphDistanceBorderAxisTop"), "DistanceAtTop");
                }
                
                FDistanceAtTop = Value;
                Modified();
            }
        }

        internal void SetDistanceAtBottom(float Value)
        {
            if (FDistanceAtBottom != Value)
            {
                if (UndoStack != null)
                {
                    UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sGraphDistanceBorderAxisBottom"), "DistanceAtBottom");
                }
                
                FDistanceAtBottom = Value;
                Modified();
            }
        }

        internal void SetDistanceAtLeft(float Value)
        {
            if (FDistanceAtLeft != Value)
            {
                if (UndoStack != null)
                {
                    UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sGraphDistanceBorderAxisLeft"), "DistanceAtLeft");
                }
                
                FDistanceAtLeft = Value;
                Modified();
            }
        }

        internal void SetDistanceAtRight(float Value)
        {
            if (FDistanceAtRight != Value)
            {
                if (UndoStack != null)
                {
                    UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sGraphDistanceBorderAxisRight"), "DistanceAtRight");
                }
                
                FDistanceAtRight = Value;
                Modified();
            }
        }

        internal void SetPieChartType(TRtPieChartType Value)
        {
            if (Value != FPieChartType)
            {
                if (UndoStack != null)
                {
                    UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sPie3D"), "PieChartType");
                }
                
                FPieChartType = Value;
                Modified();
            }
        }

        /// <summary>
        /// Clamping comes before the comparison. For example, 90 becomes 80, and if 80 is already
        /// set nothing happens and no undo entry is made. Likewise 5 becomes 10.
        /// </summary>
        internal void Set3DElevation(float Value)
        {
            if (Value < 10f)
            {
                Value = 10f;
            }
            
            if (Value > 80f)
            {
                Value = 80f;
            }
            
            if (F3DElevation != Value)
            {
                if (UndoStack != null)
                {
                    UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sPie3DElevation"), "ThreeDElevation");
                }
                
                F3DElevation = Value;
                Modified();
            }
        }

        /// <summary>
        /// Writes F3DPieHeightPercent, not F3DPieHeight. For example, 0 becomes 0.001 and 150
        /// becomes 100.
        /// </summary>
        internal void Set3DPieHeight(float Value)
        {
            if (Value < 0.001)
            {
                Value = 0.001f;
            }
            
            if (Value > 100f)
            {
                Value = 100f;
            }
            
            if (F3DPieHeightPercent != Value)
            {
                if (UndoStack != null)
                {
                    UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sThreeDPieHeight"), "ThreeDPieHeight");
                }
                
                F3DPieHeightPercent = Value;
                Modified();
            }
        }
        
        /// <summary>
        /// Any font change made outside loading, and while FCanSet is clear, is
        /// treated as a user edit and detaches the font from the parent and desktop fonts.
        /// </summary>
        internal void FontChanged(object Sender)
        {
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0 && FCanSet == false)
            {
                ParentFont = false;
                DesktopFont = false;
            }
        }

        /// <summary>
        /// Copies the parent's font into Font with FCanSet raised, so FontChanged does not treat
        /// the copy as a user edit and clear ParentFont. FCanSet is left clear afterwards, whatever
        /// its value was before.
        /// </summary>
        internal void ParentFontChanged(object Sender)
        {
            if (ParentFont && Parent != null)
            {
                FCanSet = true;
                TFont Fnt = Parent.Font;
                Font.Assign(Fnt);
                FCanSet = false;
            }
        }
        
        /// <summary>
        /// Only values outside 0 up to 360 go through FitTo360Degrees. A value such as 90 is stored
        /// as given.
        /// </summary>
        internal void SetStartAngle(float Value)
        {
            if (Value < 0f || Value >= 360f)
            {
                Value = (float)RtMath.Units.RtMath.FitTo360Degrees(Value);
            }
            
            if (FStartAngle != Value)
            {
                if (UndoStack != null)
                {
                    UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sPieStartAngle"), "StartAngle");
                }
                
                FStartAngle = Value;
                Modified();
            }
        }

        /// <summary>
        /// Unlike StartAngle, 360 itself is accepted, giving a full circle. After normalization the
        /// sweep is floored at 10, so 0 and 5 both become 10.
        /// </summary>
        internal void SetTotalAngle(float Value)
        {
            if (Value < 0f || Value > 360f)
            {
                Value = (float)RtMath.Units.RtMath.FitTo360Degrees(Value);
            }
            
            if (Value < 10f)
            {
                Value = 10f;
            }
            
            if (FTotalAngle != Value)
            {
                if (UndoStack != null)
                {
                    UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sPieTotalAngle"), "TotalAngle");
                }
                
                FTotalAngle = Value;
                Modified();
            }
        }

        /// <summary>
        /// An undo entry is made only when an existing vector is replaced, not on the first
        /// assignment. The chart adds itself to the new vector's FRelatedSeries and asks to be told
        /// when that vector is freed.
        /// </summary>
        internal void SetValues(RtVectors.TRtCustomDoubleVector Value)
        {
            if (!Object.Equals(FValues, Value))
            {
                if (UndoStack != null && FValues != null)
                {
                    UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sPieValues"), "Values");
                }
                
                // Unregistering is skipped when the old vector is being destroyed.
                if (FValues != null && (TComponentHelper.get_ComponentState(FValues) & TComponentState.csDestroying) == 0)
                {
                    FValues.FRelatedSeries.Remove(this);
                }
                
                FValues = Value;
                if (FValues != null)
                {
                    FValues.FRelatedSeries.Add(this);
                    FValues.FreeNotification(this);
                    // An empty vector assigned at design time is filled with six
                    // sample values, so the pie has segments to draw.
                    if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 && FValues.Count == 0)
                    {
                        // Six sample values totalling 133 are added.
                        FValues.Add(10d);
                        FValues.Add(20d);
                        FValues.Add(12d);
                        FValues.Add(35d);
                        FValues.Add(50d);
                        FValues.Add(6d);
                    }
                }
                
                Modified();
            }
        }

        /// <summary>
        /// Same registration rules as SetValues. At design time, an empty vector gets a single
        /// sample entry.
        /// </summary>
        internal void SetExplodePercent(RtVectors.TRtCustomDoubleVector Value)
        {
            if (!Object.Equals(FExplodePercent, Value))
            {
                if (UndoStack != null && FExplodePercent != null)
                {
                    UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sPieExplodePercent"), "ExplodePercent");
                }
                
                if (FExplodePercent != null && (TComponentHelper.get_ComponentState(FExplodePercent) & TComponentState.csDestroying) == 0)
                {
                    FExplodePercent.FRelatedSeries.Remove(this);
                }
                
                FExplodePercent = Value;
                if (FExplodePercent != null)
                {
                    FExplodePercent.FRelatedSeries.Add(this);
                    FExplodePercent.FreeNotification(this);
                    if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 && FExplodePercent.Count == 0)
                    {
                        FExplodePercent.Add(10d);
                    }
                }
                
                Modified();
            }
        }
        
        /// <summary>
        /// The chart keeps its own settings object and copies Value into it, so the field reference
        /// never changes. The same holds for the callout arrow, gradient and frame setters.
        /// </summary>
        internal void SetSegmentBorder(RtStyles.TRtLineSettings Value)
        {
            FSegmentBorder.Assign(Value);
        }

        internal void SetCalloutArrow(RtStyles.TRtArrowSettings Value)
        {
            FCalloutArrow.Assign(Value);
        }

        internal void SetCalloutArrowVisibleMode(TRtCalloutArrowVisibleMode Value)
        {
            if (FCalloutArrowVisibleMode != Value)
            {
                if (UndoStack != null)
                {
                    UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sCalloutArrowVisibleMode"), "CalloutArrowVisibleMode");
                }
                
                FCalloutArrowVisibleMode = Value;
                // Every mode except None needs the arrow itself to be visible for the mode to have
                // any effect (PaintGr turns the mode to None while the arrow is hidden), so the
                // arrow is switched on here.
                if (FCalloutArrowVisibleMode != TRtCalloutArrowVisibleMode.None && FCalloutArrow.Visible == false)
                {
                    FCalloutArrow.Visible = true;
                }
                
                Invalidate();
            }
        }
        
        /// <summary>
        /// The chart registers with the palette through FRelatedControls and gives the palette its
        /// own undo stack. Only a repaint follows, because fills do not change the layout.
        /// </summary>
        internal void SetSegmentSettingsPalette(TRtFillPalette Value)
        {
            if (!Object.Equals(FSegmentSettingsPalette, Value))
            {
                if (FSegmentSettingsPalette != null)
                {
                    FSegmentSettingsPalette.FRelatedControls.Remove(this);
                }
                
                FSegmentSettingsPalette = Value;
                if (FSegmentSettingsPalette != null)
                {
                    FSegmentSettingsPalette.FRelatedControls.Add(this);
                    FSegmentSettingsPalette.UndoStack = FUndoStack;
                    
                    // Default fills are generated only at design time, outside loading, and when the
                    // palette is empty.
                    if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 && (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0 && FSegmentSettingsPalette.Count == 0)
                    {
                        FSegmentSettingsPalette.FillDefaults();
                    }
                }
                
                Invalidate();
            }
        }
        
        /// <summary>
        /// Clamped to 1..99 before the comparison. For example, 0 becomes 1 and 100 becomes 99.
        /// Only a repaint follows.
        /// </summary>
        internal void SetDonutHoleSize(float Value)
        {
            if (Value < 1f)
            {
                Value = 1f;
            }
            
            if (Value > 99f)
            {
                Value = 99f;
            }
            
            if (FDonutHoleSize != Value)
            {
                if (UndoStack != null)
                {
                    UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sDonutHolePercent"), "DonutHoleSize");
                }
                
                FDonutHoleSize = Value;
                Invalidate();
            }
        }

        /// <summary>
        /// There is no equality check and no undo entry. Every assignment, including null, triggers
        /// Modified.
        /// </summary>
        internal void SetValueTransformation(RtSeries.TRtValueTransformation Value)
        {
            mValueTransformation = Value;
            Modified();
        }

        internal void SetExplodePercentTransformation(RtSeries.TRtValueTransformation Value)
        {
            mExplodePercentTransformation = Value;
            Modified();
        }

        internal void SetOutliersVisible(bool Value)
        {
            if (Value != FOutliersVisible)
            {
                if (UndoStack != null)
                {
                    UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sSeriesOutliersVisible"), "OutliersVisible");
                }
                
                FOutliersVisible = Value;
                Modified();
            }
        }
        
        internal void SetOrderAscending(bool Value)
        {
            if (FOrderAscending != Value)
            {
                if (UndoStack != null)
                {
                    UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sPieOrderAscending"), "OrderAscending");
                }
                
                FOrderAscending = Value;
                Modified();
            }
        }
        
        internal void SetDropShadow(bool Value)
        {
            if (FDropShadow != Value)
            {
                if (UndoStack != null)
                {
                    UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sPieDropShadow"), "DropShadow");
                }
                
                FDropShadow = Value;
                Modified();
            }
        }
        
        internal void SetCalloutBackColor([RtGDI.TRtColor] Int32 Value)
        {
            if (FCalloutBackColor != Value)
            {
                if (UndoStack != null)
                {
                    UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sCalloutBackColor"), "CalloutBackColor");
                }
                
                FCalloutBackColor = Value;
                Invalidate();
            }
        }
        
        internal void SetCalloutGradient(RtStyles.TRtGradientSettings Value)
        {
            FCalloutGradient.Assign(Value);
        }

        internal void SetCalloutFrame(RtStyles.TRtLineSettings Value)
        {
            FCalloutFrame.Assign(Value);
        }
        
        /// <summary>
        /// Turning the raised look on hides the callout frame, and turning it off does not show the
        /// frame again. SetCalloutLowered behaves the same way. Neither setter clears the other
        /// flag.
        /// </summary>
        internal void SetCalloutRaised(bool Value)
        {
            if (FCalloutRaised != Value)
            {
                if (UndoStack != null)
                {
                    UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sCalloutRaised"), "CalloutRaised");
                }
                
                FCalloutRaised = Value;
                if (FCalloutRaised)
                {
                    FCalloutFrame.Visible = false;
                }
                
                Invalidate();
            }
        }
        
        internal void SetCalloutLowered(bool Value)
        {
            if (FCalloutLowered != Value)
            {
                if (UndoStack != null)
                {
                    UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sCalloutLowered"), "CalloutLowered");
                }
                
                FCalloutLowered = Value;
                if (FCalloutLowered)
                {
                    FCalloutFrame.Visible = false;
                }
                
                Invalidate();
            }
        }
        
        /// <summary>
        /// Unlike the back color and rounding, which only repaint, the shadow goes through
        /// Modified.
        /// </summary>
        internal void SetCalloutShadow(bool Value)
        {
            if (FCalloutShadow != Value)
            {
                if (UndoStack != null)
                {
                    UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sCalloutShadow"), "CalloutShadow");
                }
                
                FCalloutShadow = Value;
                Modified();
            }
        }
        
        internal void SetCalloutDistanceToPie(float Value)
        {
            if (FCalloutDistanceToPie != Value)
            {
                if (UndoStack != null)
                {
                    UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sCalloutDistance"), "CalloutDistanceToPie");
                }
                
                FCalloutDistanceToPie = Value;
                Modified();
            }
        }
        
        internal void SetCalloutSpaceToBorder(float Value)
        {
            if (FCalloutSpaceToBorder != Value)
            {
                if (UndoStack != null)
                {
                    UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sCalloutSpaceToBorder"), "CalloutSpaceToBorder");
                }
                
                FCalloutSpaceToBorder = Value;
                Modified();
            }
        }
        
        internal void SetCalloutRounding(float Value)
        {
            if (FCalloutRounding != Value)
            {
                if (UndoStack != null)
                {
                    UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sCalloutRounding"), "CalloutRounding");
                }
                
                FCalloutRounding = Value;
                Invalidate();
            }
        }
        
        /// <summary>
        /// The segment count is the length of FStarts as last built. It is 0 when FStarts is null
        /// or reading it throws.
        /// </summary>
        internal Int32 GetCount()
        {
            Int32 Result;
            
            Result = 0;
            try
            {
                if (FStarts != null)
                {
                    Result = FStarts.Count;
                }
            }
            catch (Exception)
            {
            }
            
            return Result;
        }
        
        /// <summary>
        /// Without a handler the value is returned unchanged. With one, the handler receives the
        /// value and its index and returns the result, which replaces the value.
        /// </summary>
        internal double TransformValue(double Value, Int32 Idx)
        {
            double Result;
            
            Result = Value;
            if (mValueTransformation != null)
            {
                RtSeries.TRtTransformEventArgs Args = default(RtSeries.TRtTransformEventArgs);
                Args.Value = Result;
                Args.Index = Idx;
                Result = mValueTransformation(this, Args);
            }
            
            return Result;
        }

        /// <summary>
        /// Modified comes first, then the list's previous OnChange handler, if any, so external
        /// listeners of a hooked list still get the event.
        /// </summary>
        internal void CaptionsChanged(object Sender)
        {
            Modified();
            if (mOldCaptionsChanged != null)
            {
                mOldCaptionsChanged(Sender);
            }
        }
        
        /// <summary>
        /// Records the captions for undo before the list changes, then chains the previous
        /// OnChanging handler.
        /// </summary>
        internal void CaptionsChanging(object Sender)
        {
            if (UndoStack != null)
            {
                UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sPieCaptionsList"), "Captions");
            }
            
            if (mOldCaptionsChanging != null)
            {
                mOldCaptionsChanging(Sender);
            }
        }
        
        /// <summary>
        /// In database mode the list that UpdateDB fills is not exposed, and null is returned
        /// instead.
        /// </summary>
        internal TStrings GetCaptionsList()
        {
            TStrings Result;
            
            if (FDBData)
            {
                Result = null;
            }
            else
            {
                Result = FCaptions;
            }
            
            return Result;
        }

        /// <summary>
        /// In database mode only null is accepted, and anything else throws EExternal. Null clears
        /// the current list but keeps it. A new list is taken by reference rather than copied, the
        /// owned list is freed, and the new list's handlers are replaced by ours, with the old ones
        /// saved for chaining.
        /// </summary>
        internal void SetCaptionsList(TStrings Value)
        {
            if (FDBData && Value != null)
            {
                throw new EExternal(Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sCaptionsDB"));
            }
            
            if (!Object.Equals(Value, FCaptions))
            {
                if (UndoStack != null)
                {
                    UndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sPieCaptionsList"), "Captions");
                }
                
                if (Value == null)
                {
                    FCaptions.Clear();
                }
                else
                {
                    if (FOwnsCaptions)
                    {
                        FCaptions.Free();
                    }
                    
                    FOwnsCaptions = false;
                    FCaptions = Value;
                    if (FCaptions != null && FCaptions is TStringList)
                    {
                        mOldCaptionsChanged = (FCaptions as TStringList).OnChange;
                        (FCaptions as TStringList).OnChange = CaptionsChanged;
                        mOldCaptionsChanging = (FCaptions as TStringList).OnChanging;
                        (FCaptions as TStringList).OnChanging = CaptionsChanging;
                    }
                }
                
                Modified();
            }
        }
        
        /// <summary>
        /// Draws the outline of Rect as an ellipse and centers the localized empty caption in it.
        /// For example, Rect (10, 20, 100, 60) puts the caption at (60, 50).
        /// </summary>
        internal void DrawEmptyPie(Graphics Graphics, Pen Pen, RectangleF Rect)
        {
            RtRichLabel.TRtRichCaptionRec Rec = default(RtRichLabel.TRtRichCaptionRec);
            
            Rec.Font = FFont;
            // Zero leaves the caption in the font's own color.
            Rec.FColorOverride = 0;
            Graphics.DrawEllipse(Pen, Rect);
            Rec.Align = RtRichLabel.TRtContentAlignment.MiddleCenter;
            Rec.Caption = Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sEmpty");
            Rec.X = (float) (Rect.X + (Rect.Width / 2d));
            Rec.Y = (float) (Rect.Y + (Rect.Height / 2d));
            Rec.PaintGr(Graphics);
        }
        
        /// <summary>
        /// Draws the side wall of an empty 3D pie, then the top ellipse. GDI+ angles run clockwise,
        /// so the first arc goes from right through bottom to left of the top ellipse. The second
        /// arc, on the rect moved down by F3DPieHeight, goes back from left through bottom to
        /// right. Closing the figure joins the two right ends and gives a band below the top. For
        /// example, F3DPieHeight 15 puts the lower edge 15 units down.
        /// </summary>
        internal void DrawEmpty3DPie(Graphics Graphics, Pen Pen, RectangleF Rect)
        {
            GraphicsPath P = RtPieDonut.Units.RtPieDonut.CreatePath();
            
            P.AddArc(Rect, 0f, 180f);
            P.AddArc(Rect.X, Rect.Y + F3DPieHeight, Rect.Width, Rect.Height, 180f, -180f);
            P.CloseFigure();
            Graphics.DrawPath(Pen, P);
            // The path is disposed before the top is drawn, and DrawEmptyPie then draws over the
            // wall.
            P.Dispose();
            DrawEmptyPie(Graphics, Pen, Rect);
        }
    }
}
