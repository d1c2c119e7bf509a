/*
 * Loads a TRtAxis's settings from one section of an ini file and declares the class's properties.
 * ReadFrom reads most keys with the axis's current value, converted to the ini's text form, as the
 * default, so a missing key leaves that setting as it was. Most values are assigned through
 * property setters. The tick-part arrays, values range, grid mode, rubric list and zoom state are
 * written to fields directly. Single-precision values are parsed as double and rejected with an
 * OverflowException when they are infinite or NaN after narrowing. The properties mostly return a
 * backing field or a Get method and send writes to a Set method.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;

using RtGDI;
using RtRichLabel;
using RtStringFunctions;

namespace RtAxis 
{
	public partial class TRtAxis : TGraphicControl
	{
		
		/// <summary>
		/// Applies the section's keys in a fixed order. Each assignment runs its setter before the
		/// next key is read, so a later setter sees state already changed by earlier ones.
		/// WithRange false skips the axis ends, the values range and the zoom history, and keeps
		/// the current range while the rest is reloaded. An OverflowException from any guarded
		/// block stops the load midway, and every key read before it stays applied.
		/// </summary>
		public void ReadFrom(Borland.Vcl.TCustomIniFile Ini, String Section, [DefaultParameterValue(true)] bool WithRange)
		{
			Visible = Ini.ReadBool(Section, "Visible", Visible);
			// The stored integer is narrowed to a byte before the enum cast, so only its low 8
			// bits count: a stored 257 becomes 1. The same narrowing applies to every enum key
			// below.
			Position = (TRtAxisPosition)(byte)Ini.ReadInteger(Section, "Position", (int)(byte)FPosition);
			Top = Ini.ReadInteger(Section, "Top", Top);
			Left = Ini.ReadInteger(Section, "Left", Left);
			AutoSize = Ini.ReadBool(Section, "AutoSize", FAutoSize);
			Width = Ini.ReadInteger(Section, "Width", Width);
			Height = Ini.ReadInteger(Section, "Height", Height);
			Hint = Ini.ReadString(Section, "Hint", Hint);
			ParentShowHint = Ini.ReadBool(Section, "ParentShowHint", ParentShowHint);
			ShowHint = Ini.ReadBool(Section, "ShowHint", ShowHint);
			{
				// The text is parsed as double and then narrowed to Single. A stored 1e39 exceeds
				// Single's range, the cast yields infinity, and the block throws OverflowException
				// instead of assigning. Each dummyN block below follows this pattern.
				Single dummy1 = (Single)(RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "AxisThicknes", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FAxisThick))));
				if (!Single.IsInfinity(dummy1) && !Single.IsNaN(dummy1)) AxisThicknes = dummy1; else throw new OverflowException(); };
			{
				Single dummy2 = (Single)(RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "MajorTickThicknes", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FMajorThick))));
				if (!Single.IsInfinity(dummy2) && !Single.IsNaN(dummy2)) MajorTickThicknes = dummy2; else throw new OverflowException(); };
			{
				Single dummy3 = (Single)(RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "TickThicknes", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FTickThick))));
				if (!Single.IsInfinity(dummy3) && !Single.IsNaN(dummy3)) TickThicknes = dummy3; else throw new OverflowException(); };
			{
				Single dummy4 = (Single)(RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "MajorTickLength", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FMajorTickLength))));
				if (!Single.IsInfinity(dummy4) && !Single.IsNaN(dummy4)) MajorTickLength = dummy4; else throw new OverflowException(); };
			{
				Single dummy5 = (Single)(RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "TickLength", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FTickLength))));
				if (!Single.IsInfinity(dummy5) && !Single.IsNaN(dummy5)) TickLength = dummy5; else throw new OverflowException(); };
			// The AxisColor key feeds ForeColor. Colors are stored as text from ARGBToString and
			// parsed back with ColorToARGB. These three defaults pass true to ARGBToString, while
			// the caption and number colors pass false.
			ForeColor = RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section, "AxisColor", RtGDI.Units.RtGDI.ARGBToString(FForeColor, true)));
			MajorTickColor = RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section, "MajorTickColor", RtGDI.Units.RtGDI.ARGBToString(FMajorTickColor, true)));
			TickColor = RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section, "TickColor", RtGDI.Units.RtGDI.ARGBToString(FTickColor, true)));
			// The caption is stored through EncodeForIni and read back through DecodeFomIni. The
			// default is the encoded current caption, so a missing key goes through the same
			// decoding as a stored one.
			Caption = RtIO.Units.RtIO.DecodeFomIni(Ini.ReadString(Section, "Caption", RtIO.Units.RtIO.EncodeForIni(Caption)));
			CaptionVisible = Ini.ReadBool(Section, "Caption.Visible", FCaptionVisible);
			CaptionHorizontalOnVerticalAxis = Ini.ReadBool(Section, "Caption.HorizontalOnVerticalAxis", FHorizontalCaptionOnVerticalAxis);
			CaptionAlignment = (TAlignment)(byte)Ini.ReadInteger(Section, "Caption.Alignment", (int)(byte)FCaptionAlignment);
			CaptionColor = RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section, "Caption.Color", RtGDI.Units.RtGDI.ARGBToString(CaptionColor, false)));
			{
				Single dummy6 = (Single)(RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Caption.DistanceBefore", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FCaptionDistanceBefore))));
				if (!Single.IsInfinity(dummy6) && !Single.IsNaN(dummy6)) CaptionDistanceBefore = dummy6; else throw new OverflowException(); };
			{
				Single dummy7 = (Single)(RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Caption.DistanceAfter", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FCaptionDistanceAfter))));
				if (!Single.IsInfinity(dummy7) && !Single.IsNaN(dummy7)) CaptionDistanceAfter = dummy7; else throw new OverflowException(); };
			// No assignment happens here. The font object returned by CaptionFont is handed to
			// FromIni together with the key name.
			RtIO.Units.RtIO.FromIni(Ini, Section, "Caption.Font", CaptionFont);
			Scaling = (TRtAxisScaling)(byte)Ini.ReadInteger(Section, "Scaling", (int)(byte)FScaling);
			// Unlike the neighbouring keys, the fallback is the literal text "0" rather than the
			// current level. A section without this key therefore sets the level to whatever
			// DoubleFromStr returns for "0".
			LogToNormalScalingLevel = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "LogToNormalScalingLevel", "0"));
			TicksPointToData = Ini.ReadBool(Section, "TicksPointToData", FTicksPointToData);
			Twisted = Ini.ReadBool(Section, "Twisted", FTwisted);
			NumbersVisible = Ini.ReadBool(Section, "Numbers.Visible", FNumbersVisible);
			NumbersColor = RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section, "Numbers.Color", RtGDI.Units.RtGDI.ARGBToString(NumbersColor, false)));
			{
				Single dummy8 = (Single)(RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "RubricsAngle", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FRubricsAngle))));
				if (!Single.IsInfinity(dummy8) && !Single.IsNaN(dummy8)) RubricsAngle = dummy8; else throw new OverflowException(); };
			// These doubles are not checked for infinity or NaN. Only the Single-typed values are
			// guarded.
			MovingSlitWidth = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "MovingSlit.Width", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FMovingSlitWidth)));
			MovingSlitIncrement = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "MovingSlit.Increment", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FMovingSlitIncrement)));
			ExtraDigits = Ini.ReadInteger(Section, "ExtraDigits", FExtraDigits);
			MaxForExtraExponent = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "MaxForExtraExponent", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FMaxForExtraExponent)));
			MinForExtraExponent = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "MinForExtraExponent", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FMinForExtraExponent)));
			AutoTickParts = Ini.ReadBool(Section, "TickParts.Auto", FAutoTickParts);
			{
				Single dummy9 = (Single)(RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "LabelDistanceFactor", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FLabelDistanceFactor))));
				if (!Single.IsInfinity(dummy9) && !Single.IsNaN(dummy9)) LabelDistanceFactor = dummy9; else throw new OverflowException(); };
			// The three-element label, major and minor part arrays are written straight into their
			// fields, so no setter runs for any of these nine values.
			FLabelParts[0] = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "LabelParts.0", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FLabelParts[0])));
			FLabelParts[1] = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "LabelParts.1", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FLabelParts[1])));
			FLabelParts[2] = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "LabelParts.2", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FLabelParts[2])));
			FMajorParts[0] = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "MajorParts.0", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FMajorParts[0])));
			FMajorParts[1] = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "MajorParts.1", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FMajorParts[1])));
			FMajorParts[2] = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "MajorParts.2", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FMajorParts[2])));
			FMinorParts[0] = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "MinorParts.0", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FMinorParts[0])));
			FMinorParts[1] = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "MinorParts.1", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FMinorParts[1])));
			FMinorParts[2] = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "MinorParts.2", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FMinorParts[2])));
			// Tested after the TickParts.Auto key was passed to the AutoTickParts setter. In auto
			// mode the stored TickParts.Label, Major and Minor keys are ignored and the current
			// parts stay.
			if (!FAutoTickParts) {
				LabelPart = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "TickParts.Label", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FLabelPart)));
				MajorTickPart = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "TickParts.Major", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FMajorTickPart)));
				TickPart = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "TickParts.Minor", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FTickPart)));
			}
			// Written into the field, so SetMajorGridMode, which the MajorGridMode property uses,
			// is not called here.
			FMajorGridMode = (TRtMajorGridMode)(byte)Ini.ReadInteger(Section, "TickParts.MajorGridMode", (int)(byte)FMajorGridMode);
			// Font here is the TRtFont property declared below, not the inherited font.
			RtIO.Units.RtIO.FromIni(Ini, Section, "Font", Font);
			// Start and Stop go through their setters, while ValuesStart and ValuesStop go
			// straight into fields. All four are skipped when WithRange is false.
			if (WithRange) {
				Start = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Ends.Start", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FStart)));
			}
			if (WithRange) {
				Stop = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Ends.Stop", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(Stop)));
			}
			if (WithRange) {
				FValuesStart = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Ends.ValuesStart", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FValuesStart)));
			}
			if (WithRange) {
				FValuesStop = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Ends.ValuesStop", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FValuesStop)));
			}
			// The rounding mode and both end styles are read even when WithRange is false.
			EndRounding = (TRtAxisEndRounding)(byte)Ini.ReadInteger(Section, "Ends.Rounding", (int)(byte)FEndRounding);
			StartEnd = (TRtAxisEnd)(byte)Ini.ReadInteger(Section, "Ends.StartEnd", (int)(byte)FStartEnd);
			StopEnd = (TRtAxisEnd)(byte)Ini.ReadInteger(Section, "Ends.StopEnd", (int)(byte)FStopEnd);
			// Chooses the rubric source. With Rubrics.FromDatabase set, the data source and field
			// are read and the stored caption list is left untouched. Otherwise the list is
			// rebuilt from the file.
			FDBData = Ini.ReadBool(Section, "Rubrics.FromDatabase", FDBData);
			if (FDBData) {
				// The reference string is resolved to a component. A result that is not a
				// TDataSource becomes null through the as cast.
				DataSource = RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section, "Rubrics.DataSource", "")) as TDataSource;
				RubricsField = Ini.ReadString(Section, "Rubrics.RubricsField", "");
			} else {
				FRubrics.Clear();
				// Rubrics.Count defaults to 0, so a missing count leaves the list empty after
				// Clear. A count of 3 reads Captions[0], Captions[1] and Captions[2], each decoded
				// like the caption, and a count of 0 or less reads nothing.
				int end = Ini.ReadInteger(Section, "Rubrics.Count", 0);
				for (int loopVar = 0; loopVar <= end - 1; loopVar++) {
					FRubrics.Add(RtIO.Units.RtIO.DecodeFomIni(Ini.ReadString(Section, "Captions[" + Borland.Vcl.Units.SysUtils.IntToStr(loopVar) + "]", "")));
				}
			}
			ShortMonthFormat = Ini.ReadString(Section, "DateTimeFormat.ShortMonth", FShortMonthFormat);
			LongMonthFormat = Ini.ReadString(Section, "DateTimeFormat.LongMonth", FLongMonthFormat);
			DayFormat = Ini.ReadString(Section, "DateTimeFormat.Day", FDayFormat);
			DayAndHourFormat = Ini.ReadString(Section, "DateTimeFormat.DayAndHour", FDayAndHourFormat);
			MinuteFormat = Ini.ReadString(Section, "DateTimeFormat.Minute", FMinuteFormat);
			SecondFormat = Ini.ReadString(Section, "DateTimeFormat.Second", FSecondFormat);
			MilliSecondFormat = Ini.ReadString(Section, "DateTimeFormat.MilliSecond", FMilliSecondFormat);
			// SlaveAxis is set before MasterAxis and the slave offset and slope. The master's
			// default is the reference of the current master, and a component that is not a
			// TRtAxis becomes null through the as cast.
			IsSlaveAxis = Ini.ReadBool(Section, "SlaveAxis", FIsSlaveAxis);
			MasterAxis = RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section, "MasterAxis", RtIO.Units.RtIO.GetComponentRef(FMasterAxis))) as TRtAxis;
			SlaveOffset = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Slave.Offset", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FSlaveOffset)));
			SlaveSlope = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Slave.Slope", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FSlaveSlope)));
			// The arrow's visibility and sizes are written onto the existing FArrowPoint object.
			// The object itself is not replaced.
			FArrowPoint.Visible = Ini.ReadBool(Section, "Arrow.Visible", FArrowPoint.Visible);
			{
				Single dummy10 = (Single)(RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Arrow.PointLength", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrowPoint.PointLength))));
				if (!Single.IsInfinity(dummy10) && !Single.IsNaN(dummy10)) FArrowPoint.PointLength = dummy10; else throw new OverflowException(); };
			{
				Single dummy11 = (Single)(RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Arrow.InnerLength", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrowPoint.InnerLength))));
				if (!Single.IsInfinity(dummy11) && !Single.IsNaN(dummy11)) FArrowPoint.InnerLength = dummy11; else throw new OverflowException(); };
			{
				Single dummy12 = (Single)(RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Arrow.PointHeight", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrowPoint.PointHeight))));
				if (!Single.IsInfinity(dummy12) && !Single.IsNaN(dummy12)) FArrowPoint.PointHeight = dummy12; else throw new OverflowException(); };
			{
				Single dummy13 = (Single)(RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Distance.ValuesAxis", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FDistanceValuesAxis))));
				if (!Single.IsInfinity(dummy13) && !Single.IsNaN(dummy13)) DistanceValuesAxis = dummy13; else throw new OverflowException(); };
			{
				Single dummy14 = (Single)(RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Distance.AxisLabels", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FDistanceAxisLabels))));
				if (!Single.IsInfinity(dummy14) && !Single.IsNaN(dummy14)) DistanceAxisLabels = dummy14; else throw new OverflowException(); };
			{
				Single dummy15 = (Single)(RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Distance.AxisExtraExponent", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FDistanceAxisExtraExponent))));
				if (!Single.IsInfinity(dummy15) && !Single.IsNaN(dummy15)) DistanceAxisExtraExponent = dummy15; else throw new OverflowException(); };
			// Zoom history is restored only when WithRange is true and the Zoom flag is set. Start
			// and stop read their own sections, for example "XAxis.Zoom.Start" for Section
			// "XAxis", and the index falls back to 0.
			if (WithRange && Ini.ReadBool(Section, "Zoom", false)) {
				FLastZoomStart.ReadFrom(Ini, Section + ".Zoom.Start");
				FLastZoomStop.ReadFrom(Ini, Section + ".Zoom.Stop");
				FZoomIdx = Ini.ReadInteger(Section, "Zoom.Idx", 0);
			}
			// Runs last, after every setter above, so any true value those setters left in
			// FRedoRange is reset.
			FRedoRange = false;
		}
		
		/// <summary>
		/// BrowsableAttribute(false) hides this and the other runtime-only members from a
		/// designer's property grid. Writes go through SetUndoStack.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public RtUndoStack.TRtUndoStack UndoStack
		{
			get
			{
				RtUndoStack.TRtUndoStack result = FUndoStack;
				return result;
			}
			set	{ SetUndoStack(value); }
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public bool Horizontal
		{ get {
				bool result = GetHorizontal();
				return result;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public bool IsClipped
		{ get {
				bool result = GetIsClipped();
				return result;
			}
		}
		
		/// <summary>
		/// CanZoomBack, ZoomStage and ZoomBufferSize are each computed by their Get methods on
		/// every read, and nothing here caches them.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public bool CanZoomBack
		{ get {
				bool result = GetCanZoomBack();
				return result;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public int ZoomStage
		{ get {
				int result = GetCurrentZoomStage();
				return result;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public int ZoomBufferSize
		{ get {
				int result = GetZoomBufferSize();
				return result;
			}
		}
		
		/// <summary>
		/// Reports FRecalculate as it stands; reading it does not clear the flag.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public bool NeedsRecalculate
		{ get {
				bool result = FRecalculate;
				return result;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public double NormalizeConst
		{ get {
				double result = FNormalizeConst;
				return result;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public RtVectors.TRtSingleVector Ticks
		{ get {
				RtVectors.TRtSingleVector result = FTicks;
				return result;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public RtVectors.TRtBooleanVector MajoGridrTick
		{ get {
				RtVectors.TRtBooleanVector result = FMajorGridTick;
				return result;
			}
		}
		
		/// <summary>
		/// ValuesStart and ValuesStop have no setter here. ReadFrom fills their fields directly
		/// when WithRange is true.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public double ValuesStart
		{ get {
				double result = FValuesStart;
				return result;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public double ValuesStop
		{ get {
				double result = FValuesStop;
				return result;
			}
		}
		
		/// <summary>
		/// ScrollStart and ScrollStop are derived by their Get methods on each read rather than
		/// stored.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public double ScrollStart
		{ get {
				double result = GetScrollStart();
				return result;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public double ScrollStop
		{ get {
				double result = GetScrollStop();
				return result;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public int RangeExponent
		{ get {
				int result = FRangeExponent;
				return result;
			}
		}
		
		/// <summary>
		/// The seven date/time format strings store the value directly in their fields with no Set
		/// method in between. ReadFrom loads each one from its DateTimeFormat key.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public String ShortMonthFormat
		{
			get
			{
				String result = FShortMonthFormat;
				return result;
			}
			set	{ FShortMonthFormat = value; }
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public String LongMonthFormat
		{
			get
			{
				String result = FLongMonthFormat;
				return result;
			}
			set	{ FLongMonthFormat = value; }
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public String DayFormat
		{
			get
			{
				String result = FDayFormat;
				return result;
			}
			set	{ FDayFormat = value; }
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public String DayAndHourFormat
		{
			get
			{
				String result = FDayAndHourFormat;
				return result;
			}
			set	{ FDayAndHourFormat = value; }
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public String MinuteFormat
		{
			get
			{
				String result = FMinuteFormat;
				return result;
			}
			set	{ FMinuteFormat = value; }
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public String SecondFormat
		{
			get
			{
				String result = FSecondFormat;
				return result;
			}
			set	{ FSecondFormat = value; }
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public String MilliSecondFormat
		{
			get
			{
				String result = FMilliSecondFormat;
				return result;
			}
			set	{ FMilliSecondFormat = value; }
		}
		
		/// <summary>
		/// Hidden from the grid, yet ReadFrom restores it before Width and Height, so SetAutoSize
		/// has already run when the size keys are applied.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public bool AutoSize
		{ get {
				bool result = FAutoSize;
				return result;
			}
			set	{ SetAutoSize(value); }
		}
		
		/// <summary>
		/// AxLength, AxLeft and AxTop expose single-precision layout fields and have no setters.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public float AxLength
		{ get {
				float result = FAxLength;
				return result;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public float AxLeft
		{ get {
				float result = FAxLeft;
				return result;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public float AxTop
		{ get {
				float result = FAxTop;
				return result;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public bool HasLogScaling
		{ get {
				bool result = FHasLogScaling;
				return result;
			}
		}
		
		/// <summary>
		/// Assigning replaces the FArrowPoint reference with no Set method, and ReadFrom later
		/// writes its arrow keys into whichever object is held then.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public RtStyles.TRtAxisArrowPoint ArrowPoint
		{
			get
			{
				RtStyles.TRtAxisArrowPoint result = FArrowPoint;
				return result;
			}
			set	{ FArrowPoint = value; }
		}
		
		/// <summary>
		/// The TRtRichCaption attribute is placed on the property, its getter's return value and
		/// its setter's parameter. Reads go through GetCaption and writes through SetCaption, not a
		/// field.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[TRtRichCaption()]
		public String Caption
		{
			[return: TRtRichCaption()]
			get
			{
				String result = GetCaption();
				return result;
			}
			[param: TRtRichCaption()]
			set
			{
				SetCaption(value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public TAlignment CaptionAlignment
		{
			get
			{
				TAlignment result = FCaptionAlignment;
				return result;
			}
			set	{ SetCaptionAlignment(value); }
		}
		
		/// <summary>
		/// Both read and write go through methods, and ReadFrom builds its Caption.Color default
		/// from this getter's value.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[TRtColor()]
		public int CaptionColor
		{
			[return: TRtColor()]
			get
			{
				int result = GetCaptionColor();
				return result;
			}
			[param: TRtColor()]
			set	{ SetCaptionColor(value); }
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public float CaptionDistanceAfter
		{
			get
			{
				float result = FCaptionDistanceAfter;
				return result;
			}
			set	{ SetCaptionDistanceAfter(value); }
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public float CaptionDistanceBefore
		{
			get
			{
				float result = FCaptionDistanceBefore;
				return result;
			}
			set	{ SetCaptionDistanceBefore(value); }
		}
		
		/// <summary>
		/// ReadFrom obtains the font it passes to FromIni through this getter.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public TRtFont CaptionFont
		{
			get
			{
				TRtFont result = GetCaptionFont();
				return result;
			}
			set	{ SetCaptionFont(value); }
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool CaptionVisible
		{
			get
			{
				bool result = FCaptionVisible;
				return result;
			}
			set	{ SetCaptionVisible(value); }
		}
		
		/// <summary>
		/// Backed by FHorizontalCaptionOnVerticalAxis and loaded from the
		/// Caption.HorizontalOnVerticalAxis key.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool CaptionHorizontalOnVerticalAxis
		{
			get
			{
				bool result = FHorizontalCaptionOnVerticalAxis;
				return result;
			}
			set	{ SetHorizontalCaptiononVerticalAxis(value); }
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public int ExtraDigits
		{
			get
			{
				int result = FExtraDigits;
				return result;
			}
			set	{ SetExtraDigits(value); }
		}
		
		/// <summary>
		/// The axis font, a TRtFont that hides the inherited TFont (which only follows the parent,
		/// see ParentFontChanged).
		/// </summary>
		public new TRtFont Font {
			get {
			TRtFont result = GetFont();
			return result;
			}
			set {
			SetFont(value);
			}
		}
		
		/// <summary>
		/// Returns GetStoreFont's answer for whether the Font value is to be stored.
		/// </summary>
		public bool stored_Font() {
			bool result = GetStoreFont();
			return result;
		}
		
		/// <summary>
		/// Backed by FForeColor. ReadFrom loads it from the AxisColor key, not from a key named
		/// ForeColor.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[TRtColor()]
		public int ForeColor
		{
			[return: TRtColor()]
			get
			{
				int result = FForeColor;
				return result;
			}
			[param: TRtColor()]
			set	{ SetForeColor(value); }
		}
		
		/// <summary>
		/// Unlike the other color properties, the value is read through GetNumbersColor rather than
		/// a field.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[TRtColor()]
		public int NumbersColor
		{
			[return: TRtColor()]
			get
			{
				int result = GetNumbersColor();
				return result;
			}
			[param: TRtColor()]
			set
			{
				SetNumbersColor(value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public float RubricsAngle
		{
			get
			{
				float result = FRubricsAngle;
				return result;
			}
			set	{ SetRubricsAngle(value); }
		}
		
		/// <summary>
		/// ReadFrom assigns Scaling before LogToNormalScalingLevel, so SetLogToNormalScalingLevel
		/// runs with the newly read scaling already set.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public TRtAxisScaling Scaling
		{
			get
			{
				TRtAxisScaling result = FScaling;
				return result;
			}
			set	{ SetScaling(value); }
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public double LogToNormalScalingLevel
		{
			get
			{
				double result = FLogToNormalScalingLevel;
				return result;
			}
			set	{ SetLogToNormalScalingLevel(value); }
		}
		
		/// <summary>
		/// MovingSlitWidth and MovingSlitIncrement are loaded from the MovingSlit.Width and
		/// MovingSlit.Increment keys without an infinity or NaN check.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public double MovingSlitWidth
		{
			get
			{
				double result = FMovingSlitWidth;
				return result;
			}
			set	{ SetMovingSlitWidth(value); }
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public double MovingSlitIncrement
		{
			get
			{
				double result = FMovingSlitIncrement;
				return result;
			}
			set	{ SetMovingSlitIncrement(value); }
		}
		
		/// <summary>
		/// Reads and writes use GetRubrics and SetRubrics, while ReadFrom bypasses both and edits
		/// FRubrics directly.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public TStrings Rubrics
		{
			get
			{
				TStrings result = GetRubrics();
				return result;
			}
			set	{ SetRubrics(value); }
		}
		
		/// <summary>
		/// Maps to GetDataField and SetDataField. Together with DataSource, it is read from the ini
		/// only when Rubrics.FromDatabase is true.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public String RubricsField
		{
			get
			{
				String result = GetDataField();
				return result;
			}
			set	{ SetDataField(value); }
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public TDataSource DataSource
		{
			get
			{
				TDataSource result = GetDataSource();
				return result;
			}
			set	{ SetDataSource(value); }
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool NumbersVisible
		{
			get
			{
				bool result = FNumbersVisible;
				return result;
			}
			set	{ SetNumbersVisible(value); }
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public TRtAxisPosition Position
		{
			get
			{
				TRtAxisPosition result = FPosition;
				return result;
			}
			set	{ SetPosition(value); }
		}
		
		/// <summary>
		/// Its value decides whether ReadFrom loads LabelPart, MajorTickPart and TickPart.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool AutoTickParts
		{
			get
			{
				bool result = FAutoTickParts;
				return result;
			}
			set	{ SetAutoTickParts(value); }
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public float LabelDistanceFactor
		{
			get
			{
				float result = FLabelDistanceFactor;
				return result;
			}
			set	{ SetLabelDistanceFactor(value); }
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public double LabelPart
		{
			get
			{
				double result = FLabelPart;
				return result;
			}
			set	{ SetLabelPart(value); }
		}
		
		/// <summary>
		/// The setter is SetMajorPart, and ReadFrom reaches it from the TickParts.Major key only in
		/// manual mode.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public double MajorTickPart
		{
			get
			{
				double result = FMajorTickPart;
				return result;
			}
			set
			{
				SetMajorPart(value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public double TickPart
		{
			get
			{
				double result = FTickPart;
				return result;
			}
			set	{ SetTickPart(value); }
		}
		
		/// <summary>
		/// ReadFrom does not use this property; it writes FMajorGridMode directly.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public TRtMajorGridMode MajorGridMode
		{
			get
			{
				TRtMajorGridMode result = FMajorGridMode;
				return result;
			}
			set	{ SetMajorGridMode(value); }
		}
		
		/// <summary>
		/// The thickness and length properties from here down to MajorTickLength are Single.
		/// ReadFrom guards each one against infinite or NaN values after narrowing from double.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public float AxisThicknes
		{
			get
			{
				float result = FAxisThick;
				return result;
			}
			set	{ SetAxisThicknes(value); }
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public float MajorTickThicknes
		{
			get
			{
				float result = FMajorThick;
				return result;
			}
			set	{ SetMajorThickThicknes(value); }
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public float TickThicknes
		{
			get
			{
				float result = FTickThick;
				return result;
			}
			set	{ SetMinorTickThicknes(value); }
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public float TickLength
		{
			get
			{
				float result = FTickLength;
				return result;
			}
			set	{ SetTickLength(value); }
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public float MajorTickLength
		{
			get
			{
				float result = FMajorTickLength;
				return result;
			}
			set	{ SetMajorTickLength(value); }
		}
		
		/// <summary>
		/// ReadFrom builds the defaults for this color and TickColor with ARGBToString's flag set
		/// to true.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[TRtColor()]
		public int MajorTickColor
		{
			[return: TRtColor()]
			get
			{
				int result = FMajorTickColor;
				return result;
			}
			[param: TRtColor()]
			set	{ SetMajorTickColor(value); }
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		[TRtColor()]
		public int TickColor
		{
			[return: TRtColor()]
			get
			{
				int result = FTickColor;
				return result;
			}
			[param: TRtColor()]
			set	{ SetTickColor(value); }
		}
		
		/// <summary>
		/// Loaded by ReadFrom from the key of the same name through SetTicksPointToData.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool TicksPointToData
		{
			get
			{
				bool result = FTicksPointToData;
				return result;
			}
			set	{ SetTicksPointToData(value); }
		}
		
	}
}
