
/*
 * Property writers and a few readers for the axis control. Most writers follow one pattern:
 * compare with the current field, record the change on FUndoStack when one is attached, assign,
 * then ask for a redraw through Modified. The push must come before the assignment, or the undo
 * entry would hold the new value. Writers of settings that change the fitted range (end modes,
 * rounding, scaling, moving slit) also call RangeModified. When related series exist,
 * RangeModified clears the zoom history and sets FRedoRange, so that GetNewRanges rebuilds Start
 * and Stop on its next run. Two pairs of writers share a field under different undo names, and the
 * rubrics handlers chain to handlers the string list had before.
 */
namespace RtAxis
{
	using Borland.Delphi;
	using Borland.Vcl;
	using System;

	/// <summary>
	/// Property writers of TRtAxis. Each records the old value on the undo stack first (an equal
	/// value records nothing), then sets the field and marks the axis for recalculation.
	/// </summary>
	public partial class TRtAxis : Borland.Vcl.TGraphicControl
	{
		/// <summary>
		/// In PaintGr, with the arrow point visible, this flag puts the arrow cap at the left end
		/// of a horizontal axis and at the bottom end of a vertical one.
		/// </summary>
		internal void SetTwisted(bool Value)
		{
			// For floating and numeric values the != test is exact, so even a change in the last
			// bit records an undo step.
			if (FTwisted != Value)
			{
				if (FUndoStack != null)
				{
					// Passes a localized description of the step and the property name; most
					// writers below call PushProperty this way with their own resource key.
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisTwisted"), "Twisted");
				}
				FTwisted = Value;
				this.Modified();
			}
		}

		internal void SetIsSlaveAxis(bool Value)
		{
			if (FIsSlaveAxis != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisIsSlaveAxis"), "IsSlaveAxis");
				}
				FIsSlaveAxis = Value;
				this.Modified();
			}
		}

		internal void SetSlaveSlope(double Value)
		{
			if (FSlaveSlope != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisSlaveSlope"), "SlaveSlope");
				}
				FSlaveSlope = Value;
				this.Modified();
			}
		}

		internal void SetSlaveOffset(double Value)
		{
			if (FSlaveOffset != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisSlaveOffset"), "SlaveOffset");
				}
				FSlaveOffset = Value;
				this.Modified();
			}
		}

		// The end modes decide how the range follows the data, so the range is rebuilt from the related
		// series.
		internal void SetStartEnd(TRtAxisEnd Value)
		{
			if (FStartEnd != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisStartEnd"), "StartEnd");
				}
				// When StopEnd is MovingSlit, GetNewRanges ignores StartEnd and derives the start
				// from the slit instead.
				FStartEnd = Value;
				// RangeModified does nothing while the parent graph loads or the control is being
				// destroyed; with no related series it calls Modified itself, so Modified then
				// runs twice, which only repeats the invalidation.
				this.RangeModified();
				this.Modified();
			}
		}

		internal void SetStopEnd(TRtAxisEnd Value)
		{
			if (FStopEnd != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisStopEnd"), "StopEnd");
				}
				// Choosing MovingSlit makes GetNewRanges size the view from MovingSlitWidth and
				// MovingSlitIncrement instead of the start and stop modes; at design time it keeps
				// the current ends.
				FStopEnd = Value;
				this.RangeModified();
				this.Modified();
			}
		}

		internal void SetEndRounding(TRtAxisEndRounding Value)
		{
			if (FEndRounding != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisEndRounding"), "EndRounding");
				}
				FEndRounding = Value;
				this.RangeModified();
				this.Modified();
			}
		}

		internal void SetMaxForExtraExponent(double Value)
		{
			if (FMaxForExtraExponent != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisMaxForExtraExponent"), "MaxForExtraExponent");
				}
				FMaxForExtraExponent = Value;
				this.Modified();
			}
		}

		internal void SetMinForExtraExponent(double Value)
		{
			if (FMinForExtraExponent != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisMinForExtraExponent"), "MinForExtraExponent");
				}
				FMinForExtraExponent = Value;
				this.Modified();
			}
		}

		internal void SetDistanceValuesAxis(float Value)
		{
			if (FDistanceValuesAxis != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisDistanceValuesAxis"), "DistanceValuesAxis");
				}
				FDistanceValuesAxis = Value;
				this.Modified();
			}
		}

		internal void SetDistanceAxisLabels(float Value)
		{
			if (FDistanceAxisLabels != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisDistanceAxisLabels"), "DistanceAxisLabels");
				}
				FDistanceAxisLabels = Value;
				this.Modified();
			}
		}

		internal void SetDistanceAxisExtraExponent(float Value)
		{
			if (FDistanceAxisExtraExponent != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisDistanceAxisExtraExponent"), "DistanceAxisExtraExponent");
				}
				FDistanceAxisExtraExponent = Value;
				this.Modified();
			}
		}

		// The gap between the numbers and the caption is the caption's distance before it
		// (CaptionDistanceBefore).
		internal void SetDistanceNumbersCaption(float Value)
		{
			// Shares FCaptionDistanceBefore with SetCaptionDistanceBefore; the two writers differ
			// only in the undo description and property name.
			if (FCaptionDistanceBefore != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisDistanceNumbersCaption"), "DistanceNumbersCaption");
				}
				FCaptionDistanceBefore = Value;
				this.Modified();
			}
		}

		// The gap between the caption and the outer border is the caption's distance after it
		// (CaptionDistanceAfter).
		internal void SetDistanceToBorder(float Value)
		{
			// Shares FCaptionDistanceAfter with SetCaptionDistanceAfter, differing only in the
			// undo description and property name.
			if (FCaptionDistanceAfter != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisDistanceToBorder"), "DistanceToBorder");
				}
				FCaptionDistanceAfter = Value;
				this.Modified();
			}
		}

		internal void SetCaptionAlignment(TAlignment Value)
		{
			if (FCaptionAlignment != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisCaptionAlignment"), "CaptionAlignment");
				}
				FCaptionAlignment = Value;
				this.Modified();
			}
		}

		internal void SetCaptionDistanceAfter(float Value)
		{
			if (FCaptionDistanceAfter != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisCaptionDistanceAfter"), "CaptionDistanceAfter");
				}
				FCaptionDistanceAfter = Value;
				this.Modified();
			}
		}

		internal void SetCaptionDistanceBefore(float Value)
		{
			if (FCaptionDistanceBefore != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisCaptionDistanceBefore"), "CaptionDistanceBefore");
				}
				FCaptionDistanceBefore = Value;
				this.Modified();
			}
		}

		internal void SetCaptionVisible(bool Value)
		{
			// PaintGr draws the caption only while this is true and Caption is not empty.
			if (FCaptionVisible != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisCaptionVisible"), "CaptionVisible");
				}
				FCaptionVisible = Value;
				this.Modified();
			}
		}

		// A new scaling changes which ends are valid (log ends must be positive), so the range is
		// rebuilt from the related series.
		internal void SetScaling(TRtAxisScaling Value)
		{
			if (FScaling != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisScaling"), "Scaling");
				}
				// RubricsChanged requests a redraw only while FScaling is Rubrics, and
				// MajorIncrement and MinorIncrement pick their step formula from this value unless
				// FHasLogScaling is set.
				FScaling = Value;
				this.RangeModified();
				this.Modified();
			}
		}

		internal void SetLogToNormalScalingLevel(double Value)
		{
			if (FLogToNormalScalingLevel != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisLogToNormalScalingLevel"), "LogToNormalScalingLevel");
				}
				FLogToNormalScalingLevel = Value;
				this.Modified();
			}
		}

		// The slit decides the stop end of a MovingSlit axis, so the range is rebuilt from the related
		// series.
		internal void SetMovingSlitWidth(double Value)
		{
			// For a MovingSlit stop end outside the designer, GetNewRanges replaces a width of
			// zero or less with FInitialStop minus FInitialStart, without an undo entry; for
			// example, initial ends 0 and 9 give a width of 9.
			if (FMovingSlitWidth != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisMovingSlitWidth"), "MovingSlitWidth");
				}
				FMovingSlitWidth = Value;
				this.RangeModified();
				this.Modified();
			}
		}

		internal void SetMovingSlitIncrement(double Value)
		{
			// GetNewRanges replaces an increment of zero or less, or one larger than the width,
			// with a third of the width; with width 9, an increment of 12 becomes 3.
			if (FMovingSlitIncrement != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisMovingSlitIncrement"), "MovingSlitIncrement");
				}
				FMovingSlitIncrement = Value;
				this.RangeModified();
				this.Modified();
			}
		}

		internal void SetNumbersVisible(bool Value)
		{
			if (FNumbersVisible != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisNumbersVisible"), "NumbersVisible");
				}
				// PaintGr paints the labels in FAxLabels only while this is true; the ticks and
				// the axis line are drawn regardless.
				FNumbersVisible = Value;
				this.Modified();
			}
		}

		internal void SetPosition(TRtAxisPosition Value)
		{
			if (FPosition != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisPosition"), "Position");
				}
				// Bottom and Top make Horizontal true, so PaintGr draws vertical tick marks along
				// X and GetNewRanges takes the X ends of the series; Left and Right use Y. The
				// position also decides which way ticks point.
				FPosition = Value;
				this.Modified();
			}
		}

		internal void SetAutoTickParts(bool Value)
		{
			if (FAutoTickParts != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisAutoTickParts"), "AutoTickParts");
				}
				FAutoTickParts = Value;
				this.Modified();
			}
		}

		internal void SetLabelDistanceFactor(float Value)
		{
			if (FLabelDistanceFactor != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisLabelDistanceFactor"), "LabelDistanceFactor");
				}
				FLabelDistanceFactor = Value;
				this.Modified();
			}
		}

		internal void SetLabelPart(double Value)
		{
			if (FLabelPart != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisLabelPart"), "LabelPart");
				}
				FLabelPart = Value;
				this.Modified();
			}
		}

		internal void SetMajorPart(double Value)
		{
			// Outside log scaling, MajorIncrement scales the MajorTickPart value by the range
			// exponent through ExpMinus; with log scaling it returns the part unchanged.
			if (FMajorTickPart != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisMajorTickPart"), "MajorTickPart");
				}
				FMajorTickPart = Value;
				this.Modified();
			}
		}

		internal void SetTickPart(double Value)
		{
			// MinorIncrement uses the tick part the same way outside log scaling; with log scaling
			// the minor step is fixed at 0.04, so this value has no effect there.
			if (FTickPart != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisTickPart"), "TickPart");
				}
				FTickPart = Value;
				this.Modified();
			}
		}

		internal void SetAxisThicknes(float Value)
		{
			// Besides being the axis line's pen width, this thickness offsets the tick root by
			// half its value, floored or ceiled; for example, FAxTop 100 and thickness 3 give a
			// root at 101 or 99.
			if (FAxisThick != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisThicknes"), "AxisThicknes");
				}
				FAxisThick = Value;
				this.Modified();
			}
		}

		internal void SetMajorThickThicknes(float Value)
		{
			// Pen width of major ticks only; minor ticks are drawn with FTickThick.
			if (FMajorThick != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisMajorTickThicknes"), "MajorTickThicknes");
				}
				FMajorThick = Value;
				this.Modified();
			}
		}

		internal void SetMinorTickThicknes(float Value)
		{
			if (FTickThick != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisTickThicknes"), "TickThicknes");
				}
				FTickThick = Value;
				this.Modified();
			}
		}

		internal void SetTickLength(float Value)
		{
			// Minor tick length; PaintGr negates it for Bottom and Right axes whose ticks point to
			// the data and for Left and Top axes whose ticks point away.
			if (FTickLength != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisTickLength"), "TickLength");
				}
				FTickLength = Value;
				this.Modified();
			}
		}

		internal void SetMajorTickLength(float Value)
		{
			if (FMajorTickLength != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisMajorTickLength"), "MajorTickLength");
				}
				FMajorTickLength = Value;
				this.Modified();
			}
		}

		internal void SetTicksPointToData(bool Value)
		{
			if (FTicksPointToData != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisTicksPointToData"), "TicksPointToData");
				}
				FTicksPointToData = Value;
				this.Modified();
			}
		}

		/// <summary>
		/// Setting Start also makes it the initial start (used while no series gives a range) and
		/// the last start, as SetStartStop does; the zoom history is left alone.
		/// </summary>
		internal void SetStart(double Value)
		{
			// FRedoRange is left untouched here, so an AutoRange start keeps this value until the
			// next RangeModified lets GetNewRanges replace it. FInitialStart is also the base from
			// which a moving slit is laid out.
			if (FStart != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisStart"), "Start");
				}
				FStart = Value;
				FInitialStart = Value;
				FLastStart = Value;
				this.Modified();
			}
		}

		internal void SetStop(double Value)
		{
			// FInitialStop also sets the default slit width in GetNewRanges when MovingSlitWidth
			// is zero or less.
			if (FStop != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisStop"), "Stop");
				}
				FStop = Value;
				FInitialStop = Value;
				FLastStop = Value;
				this.Modified();
			}
		}

		/// <summary>
		/// An axis cannot be its own master; setting itself is ignored.
		/// </summary>
		internal void SetMasterAxis(TRtAxis Value)
		{
			// Null passes this check and clears the master; passing this axis itself leaves the
			// field, the undo stack and the redraw untouched.
			if (!object.ReferenceEquals(FMasterAxis, Value) && !object.ReferenceEquals(Value, this))
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisMasterAxis"), "MasterAxis");
				}
				FMasterAxis = Value;
				this.Modified();
			}
		}

		internal float GetDistanceNumbersCaption()
		{
			// Reads the same field that CaptionDistanceBefore writes.
			float Result = FCaptionDistanceBefore;
			return Result;
		}

		internal float GetDistanceToBorder()
		{
			float Result = FCaptionDistanceAfter;
			return Result;
		}

		[return: RtGDI.TRtColor]
		internal int GetCaptionColor()
		{
			// No separate colour field is kept: the colour lives in the caption font, so assigning
			// a new caption font can change it too.
			int Result = FCaptionRec.Font.FillColor;
			return Result;
		}

		internal void SetCaptionColor([RtGDI.TRtColor] int Value)
		{
			if (CaptionColor != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisCaptionColor"), "CaptionColor");
				}
				// The caption colour is the fill colour of the caption font.
				FCaptionRec.Font.FillColor = Value;
				// Only an invalidation is requested, not Modified, so FRecalculate and
				// FValuesRounded are left as they were and no layout is recomputed.
				this.DoInvalidate();
			}
		}

		internal RtRichLabel.TRtFont GetCaptionFont()
		{
			RtRichLabel.TRtFont Result = FCaptionRec.Font;
			return Result;
		}

		internal void SetCaptionFont(RtRichLabel.TRtFont Value)
		{
			// As SetFont: the caption font is pushed before Value is copied in, and the copy keeps
			// the font's own change and resize handlers.
			FCaptionRec.Font.PushToUndoStack(FUndoStack, RtLocalize.Units.RtLocalize.sAxisCaptionFont);
			FCaptionRec.Font.Assign(Value);
		}

		internal TStrings GetRubrics()
		{
			TStrings Result = FRubrics;
			return Result;
		}

		/// <summary>
		/// The captions are copied into the axis' own list; RubricsChanging records them for undo.
		/// </summary>
		internal void SetRubrics(TStrings Value)
		{
			FRubrics.Assign(Value);
		}

		/// <summary>
		/// OnChanging of the rubrics list: records the captions before they change, except while
		/// UpdateDB fills them from the data field (FSetting). A handler the list had before is
		/// still called.
		/// </summary>
		internal void RubricsChanging(Object Sender)
		{
			if (FUndoStack != null && !FSetting)
			{
				this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisRubrics"), "Rubrics");
			}
			if (mOldRubrixChanging != null)
			{
				mOldRubrixChanging(Sender);
			}
		}

		/// <summary>
		/// OnChange of the rubrics list: only an axis scaled by rubrics draws them, so only that one
		/// is recalculated. A handler the list had before is still called.
		/// </summary>
		internal void RubricsChanged(Object Sender)
		{
			if (mOldRubrixChanged != null)
			{
				mOldRubrixChanged(Sender);
			}
			// With any other scaling, a change to the captions requests no redraw or
			// recalculation.
			if (FScaling == TRtAxisScaling.Rubrics)
			{
				this.Modified();
			}
		}
	}
}
