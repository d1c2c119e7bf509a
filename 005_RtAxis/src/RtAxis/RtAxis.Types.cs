using System;
using System.Runtime.InteropServices;

/*
 * Enums, the scale label event and the records of unit RtAxis that the unit's code uses but no
 * file declared. Enums follow the order given in RtAxis.UnitClass.cs (UnitTypes); the records after them
 * are the unit's implementation-side frames, handed by reference to the static helpers.
 */
namespace RtAxis
{
	// Where the grid lines of the major grid stand. Order: the grid-mode radios list "with labels"
	// before "with major ticks"; a stream without the block keeps ordinal 0 (AtLabel), tried first.
	public enum TRtMajorGridMode : byte { AtLabel, AtMajorTick };

	// Order from the switches on FPosition (TRtAxis.Calculation, .PropertiesAndLabels,
	// .TickCalculation and .AxesLayout list Bottom, Left, Top, Right);
	// TRtBars.ExtraSpaceAt skips default(TRtAxisPosition) and Left, i.e. Bottom is ordinal 0.
	public enum TRtAxisPosition : byte { Bottom, Left, Top, Right };

	// Order from the switches on FScaling: Normal, Log, LogEE, Seconds, DateTime, Rubrics
	// (TRtAxis.Calculation.cs:489, :720); MajorIncrement/MinorIncrement (TRtAxis.RangesAndPainting.cs) put ShortScaling and
	// FullScaling after DateTime and before Rubrics. Stored as a byte and as AxScalingCombo.ItemIndex.
	public enum TRtAxisScaling : byte { Normal, Log, LogEE, Seconds, DateTime, ShortScaling, FullScaling, Rubrics };

	// Order from the switches in TRtAxis.RangesAndPainting.cs (AutoRange, FirstSet, Fixed); MovingSlit, handled
	// apart and only for the stop end, comes last, so the start combo can list the first three.
	public enum TRtAxisEnd : byte { AutoRange, FirstSet, Fixed, MovingSlit };

	// Order from the switch in TRtAxis.Calculation.cs:531 (RndToMajorZoomToMinor first: also the default);
	// RndNothing, which that switch leaves out, is put last.
	public enum TRtAxisEndRounding : byte { RndToMajorZoomToMinor, RndToMajorZoomToNothing, RndToMajor, RndToMinorZoomToNothing, RndToMinor, RndNothing };

	/// <summary>
	/// Lets a handler replace the text of one scale label: e.Value holds the value, and whatever
	/// e.Caption holds after the call is drawn.
	/// </summary>
	public delegate void TRtScaleLabelEventHandler(Object Sender, ref TRtScaleLabelEventArgs e);

	// Coarse to fine: DateTimeRound (TRtAxis.RoundingAndOverrides.cs) clears a field when MinorRgn < that field's
	// region (MinorRgn Hour clears ms, s and min); the switches in TRtAxis.RangesAndPainting.cs list this order.
	public enum TRtDtRegion : byte { Year, Month, Day, Hour, Minute, Second, MilliSecond };

	// Order from the three switches on DeltaMode in GetSecParameters (TRtAxis.TickParameters.cs:226, :253, :368).
	internal enum TRtDeltaMode : byte { Ten, HourMinute, DayHour, DayQarter, Sixty, Thirty, TwentyFour };

	/// <summary>
	/// The frame of Calculate seen from the border helpers in RtAxis.pas.cs; they take it as ab.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct TMetaFileSetParams
	{
		public RtGraph2D.TRtGraph2D dGraph;
		public bool dIn2DGraph;
		public int dLeftBorder;
		public int dRightBorder;
		public int dTopBorder;
		public int dBottomBorder;
		public bool dHClipped;
		public bool dVClipped;
		public bool dHScrollbar;
		public bool dVScrollBar;
		public TRtAxis MostInnerLeftAxis;
		public TRtAxis MostInnerRightAxis;
		public TRtAxis MostInnerTopAxis;
		public TRtAxis MostInnerBottomAxis;
	}

	/// <summary>
	/// Frame of Calculate (TRtAxis.Calculation.cs), handed through its steps: PrepareAxes, the border helpers
	/// in RtAxis.pas.cs, the axis placing helpers in TRtAxis.AxesLayout.cs, ArrangeGraphLayout and
	/// AlignChildGraphs. TMetaFileSetParams, TRtGraphInfos and TCalcData name the same frame; the
	/// code uses this one. Borders are whole pixels (they take Math.Ceil results).
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct ab
	{
		public RtGraph2D.TRtGraph2D dGraph;
		public bool dIn2DGraph;
		public int dParentW;
		public int dParentH;
		public int dLeftBorder;
		public int dRightBorder;
		public int dTopBorder;
		public int dBottomBorder;
		public bool dHClipped;
		public bool dVClipped;
		public bool dHScrollbar;
		public bool dVScrollBar;
		public TRtAxis MostInnerLeftAxis;
		public TRtAxis MostInnerRightAxis;
		public TRtAxis MostInnerTopAxis;
		public TRtAxis MostInnerBottomAxis;
	}

	/// <summary>
	/// The frame of Calculate seen from ArrangeGraphLayout and AlignChildGraphs (TRtAxis.GraphLayout.cs); they
	/// take it as ab.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct TRtGraphInfos
	{
		public RtGraph2D.TRtGraph2D dGraph;
		public bool dIn2DGraph;
		public int dParentW;
		public int dParentH;
		public int dLeftBorder;
		public int dRightBorder;
		public int dTopBorder;
		public int dBottomBorder;
		public bool dHScrollbar;
		public bool dVScrollBar;
	}

	/// <summary>
	/// The horizontal span shared by a graph and its child graphs (TRtAxis.GraphLayout.cs); float, as the
	/// drawing area and FAxLeft/FAxLength are.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct TRtAxisWidths
	{
		public float dLeft;
		public float dRight;
	}

	/// <summary>
	/// The frame of Calculate (TRtAxis.Calculation.cs); Calculate and its steps use it as ab.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct TCalcData
	{
		public RtGraph2D.TRtGraph2D dGraph;
		public bool dIn2DGraph;
	}

	/// <summary>
	/// Label line position and the label shift of a rotated rubric: the tick frame, which the code
	/// names ac (CalculateTicks hands an ac to its helpers).
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct TTickData
	{
		public double dLabX;
		public double dLabY;
		public bool dShifted;
		public double dShiftSin;
		public double dShiftCos;
	}

	/// <summary>
	/// Tick frame of CalculateTicks (TRtAxis.Calculation.cs), handed to the Calculate*Ticks helpers,
	/// PlaceCaption and AddScaleLabel (TRtAxis.PropertiesAndLabels.cs, called from
	/// TRtAxis.TickCalculation.cs).
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct ac
	{
		public double dLabX;
		public double dLabY;
		public bool dShifted;
		public double dShiftSin;
		public double dShiftCos;
	}

	/// <summary>
	/// Label length and axis size for the date/time label count test (GetDtParameters in
	/// TRtAxis.cs, LabelsExceedSize in TRtAxis.PropertiesAndLabels.cs). The size is the axis' Width or Height.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct s
	{
		public double dLen;
		public int dSize;
	}

	/// <summary>
	/// Label length and axis size; LabelsFitSize takes the same frame as TRtCanvasParameters.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct t
	{
		public double dLab;
		public int dSize;
	}

	/// <summary>
	/// Label length and axis size for the seconds label test in GetSecParameters (TRtAxis.TickParameters.cs),
	/// handed to LabelsFitSize (TRtAxis.PropertiesAndLabels.cs).
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct TRtCanvasParameters
	{
		public double dLab;
		public int dSize;
	}
}
