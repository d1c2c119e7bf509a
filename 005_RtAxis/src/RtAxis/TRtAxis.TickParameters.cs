/*
 * Holds the property setters for an axis control's colors, rubric angle, digit and caption
 * settings. It also holds the routines that pick label, major-tick and minor-tick steps for time,
 * logarithmic and linear scales. Each setter ignores an unchanged value, pushes an undo entry when
 * an undo stack is attached, stores the value and then calls Modified or DoInvalidate. The step
 * routines shrink the label step until an estimate of label length against the control's width
 * (horizontal) or height stops fitting, and they leave the results in FLabelPart, FMajorTickPart
 * and FTickPart. GetExponentAndDigits derives FMaxExponent, FDisplayDigits and
 * FAdditionalExponent, and NormalCaption reads those to format numbers.
 */
namespace RtAxis
{
	using Borland.Delphi;
	using System;
	using System.Drawing;
	
	public partial class TRtAxis : Borland.Vcl.TGraphicControl
	{
		internal void SetHorizontalCaptiononVerticalAxis(bool Value)
		{
			// Equal values return early, so no undo entry or modification notice is produced for a
			// no-op assignment.
			if (FHorizontalCaptionOnVerticalAxis != Value)
			{
				// The undo push comes before the field assignment, so the entry is recorded while
				// the field still holds the previous value.
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisHorizontalCaptiononVerticalAxis"), "CaptionHorizontalOnVerticalAxis");
				}
				FHorizontalCaptionOnVerticalAxis = Value;
				// This setter, SetExtraDigits and SetRubricsAngle call Modified, while the color
				// setters below call only DoInvalidate.
				this.Modified();
			}
		}
		internal void SetExtraDigits(int Value)
		{
			if (FExtraDigits != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisExtraDigits"), "ExtraDigits");
				}
				FExtraDigits = Value;
				this.Modified();
			}
		}
		internal void SetForeColor([RtGDI.TRtColor] int Value)
		{
			if (FForeColor != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisForeColor"), "ForeColor");
				}
				FForeColor = Value;
				// FMajorForeColor and FMinorForeColor are kept by SetMajorTickColor and
				// SetTickColor and record whether each tick color matched the fore color. Only
				// tick colors that matched follow the new fore color.
				if (FMajorForeColor)
				{
					FMajorTickColor = Value;
				}
				if (FMinorForeColor)
				{
					FTickColor = Value;
				}
				this.DoInvalidate();
			}
		}
		[return: RtGDI.TRtColor]
		internal int GetNumbersColor()
		{
			// The numbers color is stored in the extra-exponent font, and SetNumbersColor copies
			// the same color into every label font.
			return FExtraExponentRec.Font.FillColor;
		}
		internal void SetNumbersColor([RtGDI.TRtColor] int Value)
		{
			// The comparison goes through the NumbersColor property, which reads the
			// extra-exponent font's fill color.
			if (NumbersColor != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisNumbersColor"), "NumbersColor");
				}
				FExtraExponentRec.Font.FillColor = Value;
				// Each existing label font is updated so that labels already built take the new
				// color without being rebuilt.
				int LabelsEnd = FAxLabels.Count - 1;
				for (int I = 0; I <= LabelsEnd; I++)
				{
					FAxLabels.Values[I].Font.FillColor = Value;
				}
				this.DoInvalidate();
			}
		}
		internal void SetRubricsAngle(float Value)
		{
			if (FRubricsAngle != Value)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisRubricsAngle"), "RubricsAngle");
				}
				// The stored angle is normalized by FitTo360Degrees. Sine and cosine are cached as
				// absolute values, so for 150° FRubricsSin is 0.5 and FRubricsCos is 0.866 rather
				// than -0.866.
				FRubricsAngle = Convert.ToSingle(RtMath.Units.RtMath.FitTo360Degrees(Value));
				double A = Borland.Vcl.Units.Math.DegToRad(FRubricsAngle);
				FRubricsSin = Convert.ToSingle(Math.Abs(Borland.Delphi.Units.System.Sin(A)));
				FRubricsCos = Convert.ToSingle(Math.Abs(Borland.Delphi.Units.System.Cos(A)));
				this.Modified();
			}
		}
		internal void SetMajorTickColor([RtGDI.TRtColor] int Value)
		{
			if (Value != FMajorTickColor)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisMajorTickColor"), "MajorTickColor");
				}
				FMajorTickColor = Value;
				// Re-evaluating the flag lets SetForeColor know whether major ticks should keep
				// following the fore color.
				FMajorForeColor = ForeColor == FMajorTickColor;
				this.DoInvalidate();
			}
		}
		internal void SetTickColor([RtGDI.TRtColor] int Value)
		{
			if (Value != FTickColor)
			{
				if (FUndoStack != null)
				{
					this.FUndoStack.PushProperty(this, Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sAxisTickColor"), "TickColor");
				}
				FTickColor = Value;
				// Same as for major ticks. A tick color equal to ForeColor makes minor ticks
				// follow later fore color changes.
				FMinorForeColor = ForeColor == FTickColor;
				this.DoInvalidate();
			}
		}
		
		/// <summary>
		/// Chooses a unit region and a step-reduction mode from the length of the range in seconds.
		/// For example, 172800 s is 2 days, which fails every day test, but 48 hours is more than
		/// 10, so the Hour region and TwentyFour mode are chosen. The method then reduces the label
		/// step until LabelsFitSize returns false.
		/// </summary>
		internal TRtSecParameters GetSecParameters(double AStart, double AStop)
		{
			TRtSecParameters __result = default(TRtSecParameters);
			double TotalTime;
			double TotalMins;
			double TotalHours;
			double TotalDays;
			double RegionTotal;
			double DeltaFactor;
			TRtDeltaMode DeltaMode = default(TRtDeltaMode);
			
			TotalTime = AStop - AStart;
			TotalMins = TotalTime / 60f;
			TotalHours = TotalMins / 60f;
			TotalDays = TotalHours / 24f;
			DeltaFactor = 1f;
			TRtCanvasParameters CanvP = default(TRtCanvasParameters);
			if (Horizontal)
			{
				CanvP.dSize = base.Width;
			}
			else
			{
				CanvP.dSize = base.Height;
			}
			// FRangeExponent is always taken from the full range in seconds, whatever region is
			// chosen below.
			FRangeExponent = RtMath.Units.RtMath.Real10thExponent(TotalTime);
			if (TotalDays > 20f)
			{
				__result.Rgn = TRtDtRegion.Day;
				__result.Exponent = RtMath.Units.RtMath.Real10thExponent(TotalDays);
				RegionTotal = TotalDays;
				DeltaMode = TRtDeltaMode.Ten;
			}
			else if (TotalDays > 7f)
			{
				__result.Rgn = TRtDtRegion.Day;
				__result.Exponent = RtMath.Units.RtMath.Real10thExponent(TotalDays);
				RegionTotal = TotalDays;
				DeltaMode = TRtDeltaMode.DayQarter;
			}
			else if (TotalDays > 3F)
			{
				__result.Rgn = TRtDtRegion.Day;
				__result.Exponent = RtMath.Units.RtMath.Real10thExponent(TotalDays);
				RegionTotal = TotalDays;
				DeltaMode = TRtDeltaMode.DayHour;
			}
			else if (TotalHours > 10f)
			{
				__result.Rgn = TRtDtRegion.Hour;
				__result.Exponent = RtMath.Units.RtMath.Real10thExponent(TotalHours);
				RegionTotal = TotalHours;
				DeltaMode = TRtDeltaMode.TwentyFour;
			}
			else if (TotalHours > 3f)
			{
				__result.Rgn = TRtDtRegion.Hour;
				__result.Exponent = RtMath.Units.RtMath.Real10thExponent(TotalHours);
				RegionTotal = TotalHours;
				DeltaMode = TRtDeltaMode.HourMinute;
			}
			else if (TotalMins > 50f)
			{
				__result.Rgn = TRtDtRegion.Minute;
				__result.Exponent = RtMath.Units.RtMath.Real10thExponent(TotalMins);
				RegionTotal = TotalMins;
				DeltaMode = TRtDeltaMode.Sixty;
			}
			else if (TotalMins > 3f)
			{
				__result.Rgn = TRtDtRegion.Minute;
				__result.Exponent = RtMath.Units.RtMath.Real10thExponent(TotalMins);
				RegionTotal = TotalMins;
				DeltaMode = TRtDeltaMode.Ten;
			}
			else if (TotalTime >= 60f)
			{
				__result.Rgn = TRtDtRegion.Second;
				__result.Exponent = FRangeExponent;
				RegionTotal = TotalTime;
				DeltaMode = TRtDeltaMode.Thirty;
			}
			else
			{
				__result.Rgn = TRtDtRegion.Second;
				__result.Exponent = FRangeExponent;
				RegionTotal = TotalTime;
				DeltaMode = TRtDeltaMode.Ten;
			}
			// For Seconds scaling this sets FSecParameters.Format from the larger endpoint. The
			// label length estimate on the next line formats both endpoints with that format.
			GetExponentAndDigits(AStart, AStop);
			__result.Format = FSecParameters.Format;
			// The wider of the two endpoint labels, enlarged by 1.4, is the space each label is
			// taken to need.
			CanvP.dLab = Math.Max(ApproxLen(AStart, RtDateTime.Units.RtDateTime.SecondsToString(AStart, __result.Format)), ApproxLen(AStop, RtDateTime.Units.RtDateTime.SecondsToString(AStop, FSecParameters.Format))) * 1.4;
			// DeltaVal is RegionTotal passed through ExpMinus with the region exponent, and each
			// loop trial divides it by the candidate step DeltaFactor × CoeffFactor.
			double DeltaVal = RtMath.Units.RtMath.ExpMinus(RegionTotal, __result.Exponent);
			// The starting DeltaFactor is the first value of each mode's sequence: 1 for the
			// decimal and hour/day modes, 0.6 for Sixty and Thirty, and 2.4 for TwentyFour.
			switch(DeltaMode)
			{
				case TRtDeltaMode.Ten:
				case TRtDeltaMode.HourMinute:
				case TRtDeltaMode.DayHour:
				DeltaFactor = 1f;
				break;
				case TRtDeltaMode.DayQarter:
				DeltaFactor = 1f;
				break;
				case TRtDeltaMode.Sixty:
				DeltaFactor = 0.6;
				break;
				case TRtDeltaMode.Thirty:
				DeltaFactor = 0.6;
				break;
				case TRtDeltaMode.TwentyFour:
				DeltaFactor = 2.4;
				break;
			} //case
			// CoeffFactor starts at 10, so the first candidate step is ten times the starting
			// factor, for example 24 in TwentyFour mode.
			double CoeffFactor = 10;
			// While LabelsFitSize returns true, the step moves to the next value of its mode's
			// sequence. When a sequence is exhausted, the factor restarts and CoeffFactor is
			// divided by 10. In Ten mode the steps run 10, 5, 2, 1, 0.5, 0.2 and so on.
			while (LabelsFitSize(this, ref CanvP, DeltaVal / (DeltaFactor * CoeffFactor)))
			{
				switch(DeltaMode)
				{
					case TRtDeltaMode.Ten:
					if (Math.Abs(DeltaFactor - 1) < 0.01)
					{
						DeltaFactor = 0.5;
					}
					else if (Math.Abs(DeltaFactor - 0.5) < 0.01)
					{
						DeltaFactor = 0.2;
					}
					else
					{
						DeltaFactor = 1;
						CoeffFactor /= 10;
					}
					break;
					case TRtDeltaMode.HourMinute:
					case TRtDeltaMode.DayHour:
					if (Math.Abs(DeltaFactor - 1) < 0.01)
					{
						DeltaFactor = 0.5;
					}
					else if (Math.Abs(DeltaFactor - 0.5) < 0.01)
					{
						DeltaFactor = 0.2;
					}
					else
					{
						DeltaFactor = 1;
						CoeffFactor /= 10;
					}
					break;
					case TRtDeltaMode.DayQarter:
					if (Math.Abs(DeltaFactor - 1) < 0.01)
					{
						DeltaFactor = 0.4;
					}
					else if (Math.Abs(DeltaFactor - 0.4) < 0.01)
					{
						DeltaFactor = 0.2;
					}
					else
					{
						DeltaFactor = 1;
						CoeffFactor /= 10;
					}
					break;
					// Sixty mode starts at 0.6 and moves to 0.3 and 0.15. After the first division
					// it cycles 1, 0.5, 0.3, 0.15, so with CoeffFactor 10 the steps run 6, 3, 1.5,
					// then 1, 0.5, 0.3, 0.15.
					case TRtDeltaMode.Sixty:
					if (Math.Abs(DeltaFactor - 0.6) < 0.01)
					{
						DeltaFactor = 0.3;
					}
					else if (Math.Abs(DeltaFactor - 1) < 0.01)
					{
						DeltaFactor = 0.5;
					}
					else if (Math.Abs(DeltaFactor - 0.5) < 0.01)
					{
						DeltaFactor = 0.3;
					}
					else if (Math.Abs(DeltaFactor - 0.3) < 0.01)
					{
						DeltaFactor = 0.15;
					}
					else
					{
						DeltaFactor = 1;
						CoeffFactor /= 10;
					}
					break;
					case TRtDeltaMode.Thirty:
					if (Math.Abs(DeltaFactor - 0.6) < 0.01)
					{
						DeltaFactor = 0.3;
					}
					else if (Math.Abs(DeltaFactor - 0.3) < 0.01)
					{
						DeltaFactor = 0.15;
					}
					else
					{
						DeltaFactor = 0.6;
						CoeffFactor /= 10;
					}
					break;
					// TwentyFour mode halves 2.4 down to 0.3 before dividing CoeffFactor. With
					// CoeffFactor 10 the steps run 24, 12, 6, 3, then 2.4, 1.2 and so on.
					case TRtDeltaMode.TwentyFour:
					if (Math.Abs(DeltaFactor - 2.4) < 0.01)
					{
						DeltaFactor = 1.2;
					}
					else if (Math.Abs(DeltaFactor - 1.2) < 0.01)
					{
						DeltaFactor = 0.6;
					}
					else if (Math.Abs(DeltaFactor - 0.6) < 0.01)
					{
						DeltaFactor = 0.3;
					}
					else
					{
						DeltaFactor = 2.4;
						CoeffFactor /= 10;
					}
					break;
				} //case
			}
			// The label step is the first candidate for which LabelsFitSize returned false.
			FLabelPart = DeltaFactor * CoeffFactor;
			// Major and minor steps are fixed fractions of the label step, chosen by mode and by
			// the factor reached. For example, TwentyFour at 2.4 × 10 gives a label step of 24, a
			// major step of 12 and a minor step of 1.
			switch(DeltaMode)
			{
				case TRtDeltaMode.Ten:
				if (Math.Abs(DeltaFactor - 1) < 0.01)
				{
					FMajorTickPart = FLabelPart / 2f;
					FTickPart = FLabelPart / 10f;
				}
				else if (Math.Abs(DeltaFactor - 0.5) < 0.01)
				{
					FMajorTickPart = FLabelPart;
					FTickPart = FLabelPart / 5f;
				}
				else
				{
					FMajorTickPart = FLabelPart / 2f;
					FTickPart = FLabelPart / 10f;
				}
				break;
				case TRtDeltaMode.HourMinute:
				if (Math.Abs(DeltaFactor - 1) < 0.01)
				{
					FMajorTickPart = FLabelPart / 2f;
					FTickPart = FLabelPart / 10f;
				}
				else if (Math.Abs(DeltaFactor - 0.5) < 0.01)
				{
					FMajorTickPart = FLabelPart;
					FTickPart = FLabelPart / 5f;
				}
				else
				{
					FMajorTickPart = FLabelPart / 2f;
					FTickPart = FLabelPart / 8f;
				}
				break;
				case TRtDeltaMode.DayHour:
				if (Math.Abs(DeltaFactor - 1) < 0.01)
				{
					FMajorTickPart = FLabelPart / 2f;
					FTickPart = FLabelPart / 8f;
				}
				else if (Math.Abs(DeltaFactor - 0.5) < 0.01)
				{
					FMajorTickPart = FLabelPart;
					FTickPart = FLabelPart / 8f;
				}
				else
				{
					FMajorTickPart = FLabelPart / 2f;
					FTickPart = FLabelPart / 24f;
				}
				break;
				// In DayQarter mode every branch gives the same split: major ticks at half and
				// minor ticks at one eighth of the label step.
				case TRtDeltaMode.DayQarter:
				if (Math.Abs(DeltaFactor - 1) < 0.01)
				{
					FMajorTickPart = FLabelPart / 2f;
					FTickPart = FLabelPart / 8f;
				}
				else if (Math.Abs(DeltaFactor - 0.4) < 0.01)
				{
					FMajorTickPart = FLabelPart / 2f;
					FTickPart = FLabelPart / 8f;
				}
				else
				{
					FMajorTickPart = FLabelPart / 2f;
					FTickPart = FLabelPart / 8f;
				}
				break;
				case TRtDeltaMode.Sixty:
				if (Math.Abs(DeltaFactor - 0.6) < 0.01)
				{
					FMajorTickPart = FLabelPart / 2f;
					FTickPart = FLabelPart / 12f;
				}
				else if (Math.Abs(DeltaFactor - 0.5) < 0.01)
				{
					FMajorTickPart = FLabelPart / 2f;
					FTickPart = FLabelPart / 10f;
				}
				else if (Math.Abs(DeltaFactor - 1) < 0.01)
				{
					FMajorTickPart = FLabelPart / 2f;
					FTickPart = FLabelPart / 10f;
				}
				else if (Math.Abs(DeltaFactor - 0.3) < 0.01)
				{
					FMajorTickPart = FLabelPart / 2f;
					FTickPart = FLabelPart / 6f;
				}
				else
				{
					FMajorTickPart = FLabelPart / 3f;
					FTickPart = FLabelPart / 15f;
				}
				break;
				case TRtDeltaMode.Thirty:
				if (Math.Abs(DeltaFactor - 0.6) < 0.01)
				{
					FMajorTickPart = FLabelPart / 2f;
					FTickPart = FLabelPart / 12f;
				}
				else if (Math.Abs(DeltaFactor - 0.3) < 0.01)
				{
					FMajorTickPart = FLabelPart / 2f;
					FTickPart = FLabelPart / 6f;
				}
				else
				{
					FMajorTickPart = FLabelPart / 3f;
					FTickPart = FLabelPart / 15f;
				}
				break;
				case TRtDeltaMode.TwentyFour:
				if (Math.Abs(DeltaFactor - 2.4) < 0.01)
				{
					FMajorTickPart = FLabelPart / 2f;
					FTickPart = FLabelPart / 24f;
				}
				else if (Math.Abs(DeltaFactor - 1.2) < 0.01)
				{
					FMajorTickPart = FLabelPart / 2f;
					FTickPart = FLabelPart / 12f;
				}
				else if (Math.Abs(DeltaFactor - 0.6) < 0.01)
				{
					FMajorTickPart = FLabelPart / 2f;
					FTickPart = FLabelPart / 12f;
				}
				else
				{
					FMajorTickPart = FLabelPart / 3f;
					FTickPart = FLabelPart / 18f;
				}
				break;
			} //case
			return __result;
		}
		
		/// <summary>
		/// FMaxExponent comes from the endpoint with the larger exponent, unless that endpoint is
		/// exactly zero, in which case the other endpoint's exponent is used. DateTime scaling
		/// leaves the format, digits and step clamps untouched.
		/// </summary>
		internal void GetExponentAndDigits(double AStart, double AStop)
		{
			int AStartExp = RtMath.Units.RtMath.Real10thExponent(AStart);
			int AStopExp = RtMath.Units.RtMath.Real10thExponent(AStop);
			if (AStopExp > AStartExp)
			{
				if (AStop == 0f)
				{
					FMaxExponent = AStartExp;
				}
				else
				{
					FMaxExponent = AStopExp;
				}
			}
			else
			{
				if (AStart == 0f)
				{
					FMaxExponent = AStopExp;
				}
				else
				{
					FMaxExponent = AStartExp;
				}
			}
			if (FScaling != TRtAxisScaling.DateTime)
			{
				if (FScaling == TRtAxisScaling.Seconds)
				{
					// The larger endpoint is compared with 60, 3600 and 86400 seconds by
					// multiplying by their reciprocals. The checks run in increasing order, so the
					// last one that passes wins. For 5400 s this gives 90 minutes and 1.5 hours
					// but 0.0625 days, so the format is fHours.
					double TotalSeconds = Borland.Vcl.Units.Math.Max(AStart, AStop);
					FSecParameters.Format = RtDateTime.Units.RtDateTime.TRtSecondsFormatRange.fSeconds;
					double TempVariable = TotalSeconds * 0.016666666666666666;
					if (TempVariable >= 1f)
					{
						FSecParameters.Format = RtDateTime.Units.RtDateTime.TRtSecondsFormatRange.fMinutes;
					}
					double TempVariable2 = TotalSeconds * 0.0002777777777777778;
					if (TempVariable2 >= 1f)
					{
						FSecParameters.Format = RtDateTime.Units.RtDateTime.TRtSecondsFormatRange.fHours;
					}
					double TempVariable3 = TotalSeconds * 0.000011574074074074074;
					if (TempVariable3 >= 1f)
					{
						FSecParameters.Format = RtDateTime.Units.RtDateTime.TRtSecondsFormatRange.fDays;
					}
				}
				else
				{
					// The displayed digits grow with the magnitude of the largest endpoint and
					// with how fine the label step is relative to the range. The label step term
					// uses FLabelPart, so the caller must set FLabelPart first.
					FDisplayDigits = FMaxExponent - FRangeExponent - RtMath.Units.RtMath.Real10thExponent(FLabelPart) + RtMath.Units.RtMath.LastSignificant(FLabelPart) - 1;
					TRtAxis TempVarRef16 = this;
					int TempVar16;
					// No extra exponent is used while FMaxExponent lies between the exponents of
					// FMinForExtraExponent and FMaxForExtraExponent, or is below FDisplayDigits
					// and at least the lower bound. Otherwise labels are shown scaled, with a
					// separate exponent.
					if ((FMaxExponent <= RtMath.Units.RtMath.Real10thExponent(FMaxForExtraExponent) || FMaxExponent < FDisplayDigits) && FMaxExponent >= RtMath.Units.RtMath.Real10thExponent(FMinForExtraExponent))
					{
						TempVar16 = 0;
					}
					else
					{
						TempVar16 = 1;
					}
					TempVarRef16.FAdditionalExponent = TempVar16 != 0;
					// User-requested extra digits are added after the exponent decision and
					// clamped at zero. Without a separate exponent, positive extra digits also
					// raise the digits to at least FMaxExponent + FExtraDigits.
					FDisplayDigits += FExtraDigits;
					if (FDisplayDigits < 0)
					{
						FDisplayDigits = 0;
					}
					if (FExtraDigits > 0 && FMaxExponent + FExtraDigits >= FDisplayDigits && !FAdditionalExponent)
					{
						FDisplayDigits = FMaxExponent + FExtraDigits;
					}
				}
				// The clamps keep the minor step nonzero and ensure neither the major step nor the
				// label step is smaller than the minor step.
				if (FTickPart < 0.00001)
				{
					FTickPart = 0.1;
				}
				if (FMajorTickPart < FTickPart)
				{
					FMajorTickPart = FTickPart;
				}
				if (FLabelPart < FTickPart)
				{
					FLabelPart = FTickPart;
				}
			}
		}
		
		/// <summary>
		/// With a separate exponent, the value is scaled by ExpMinus and shown with FDisplayDigits
		/// decimals. Otherwise the decimals are FDisplayDigits − FMaxExponent, or none when that
		/// would not be positive. For example, 3 digits with FMaxExponent 1 show 12.5 as 12.50.
		/// </summary>
		internal string NormalCaption(double n)
		{
			string __result;
			if (FAdditionalExponent)
			{
				n = RtMath.Units.RtMath.ExpMinus(n, FMaxExponent);
				__result = Borland.Vcl.Units.SysUtils.FloatToStrF(n, Borland.Vcl.TFloatFormat.ffFixed, 18, FDisplayDigits);
			}
			else
			{
				if (FMaxExponent >= FDisplayDigits)
				{
					__result = Borland.Vcl.Units.SysUtils.FloatToStrF(n, Borland.Vcl.TFloatFormat.ffFixed, 18, 0);
				}
				else
				{
					__result = Borland.Vcl.Units.SysUtils.FloatToStrF(n, Borland.Vcl.TFloatFormat.ffFixed, 18, FDisplayDigits - FMaxExponent);
				}
			}
			return __result;
		}
		
		/// <summary>
		/// Steps here are counted in decades. For a range from 1 to 10000, FRangeExponent is 4, and
		/// a step of 1 needs 5 labels, estimated at 5 label widths plus 4 gaps of 30 ×
		/// FLabelDistanceFactor.
		/// </summary>
		internal void GetLogAxisParts(double AStart, double AStop)
		{
			double LizeDelta;
			int LabelCount;
			double size;
			if (Horizontal)
			{
				size = base.Width;
			}
			else
			{
				size = base.Height;
			}
			FRangeExponent = Convert.ToInt32(Math.Round(Borland.Vcl.Units.Math.Log10(AStop) - Borland.Vcl.Units.Math.Log10(AStart)));
			FLabelPart = 1;
			double RubricsLen = Borland.Vcl.Units.Math.Max(ApproxNumberLen(this, AStart), ApproxNumberLen(this, AStop)) * 0.51;
			// The step grows by one decade while the estimate exceeds the control size. In the
			// example, a step of 2 gives Trunc(2.5) + 1 = 3 labels. The loop also ends once only
			// one label remains.
			do
			{
				LabelCount = (int)(Borland.Delphi.Units.System.Trunc(FRangeExponent / FLabelPart + 0.5) + 1);
				LizeDelta = RubricsLen * LabelCount + (LabelCount - 1) * 30 * (double)FLabelDistanceFactor;
				if (LizeDelta > size && LabelCount > 1)
				{
					FLabelPart++;
				}
			}
			while(!(LizeDelta <= size || LabelCount <= 1));
			if (FLabelPart == 1)
			{
				FMajorTickPart = 1;
				FTickPart = 0.1;
			}
			else if (FLabelPart < 3f)
			{
				FMajorTickPart = 1;
				FTickPart = 0.1;
			}
			else
			{
				// Steps of 3 or more are rounded to a multiple of 3, with major ticks at each
				// label and minor ticks at one third of it. For example, a step of 5 becomes 6
				// with minor ticks every 2 decades.
				FLabelPart = Convert.ToInt64(Math.Round(FLabelPart / 3f)) * 3;
				FMajorTickPart = FLabelPart;
				FTickPart = FMajorTickPart / 3f;
			}
			if (FTickPart < 0.1)
			{
				FTickPart = 0.1;
			}
		}
		
		/// <summary>
		/// Searches label steps from coarse to fine: each of the three FLabelParts entries times a
		/// power of ten, starting at ten times the range after ExpMinus with its exponent. While
		/// the estimated label length stays below size, it moves to the next entry, wrapping to the
		/// first and dividing by ten after the third. The loop ends on the first step whose
		/// estimate reaches size.
		/// </summary>
		internal void GetNormalAxisParts(double AStart, double AStop)
		{
			double TempDelta = 0f;
			double LTickPart;
			double RangeDelta;
			double LabelDelta;
			double RubricsLen;
			int LabelCount;
			double size;
			if (Horizontal)
			{
				size = base.Width;
			}
			else
			{
				size = base.Height;
			}
			FRangeExponent = RtMath.Units.RtMath.Real10thExponent(AStop - AStart);
			RangeDelta = RtMath.Units.RtMath.ExpMinus(AStop - AStart, FRangeExponent);
			int LblIndex = 0;
			LTickPart = FLabelParts[0];
			TempDelta = 10;
			do
			{
				FLabelPart = LTickPart * TempDelta;
				// Digits are recomputed on every pass because NormalCaption, and so the label
				// length estimate, depends on the current FLabelPart.
				GetExponentAndDigits(AStart, AStop);
				RubricsLen = Borland.Vcl.Units.Math.Max(ApproxLen(AStart, NormalCaption(AStart)), ApproxLen(AStop, NormalCaption(AStop)));
				LabelCount = (int)(Borland.Delphi.Units.System.Trunc(RangeDelta / (LTickPart * TempDelta) + 0.5) + 1);
				// Label gaps here are 70 × FLabelDistanceFactor, wider than the 30 used for
				// logarithmic axes.
				LabelDelta = LabelCount * RubricsLen + (LabelCount - 1) * 70 * (double)FLabelDistanceFactor;
				if (LabelDelta < size)
				{
					if (LblIndex < 2)
					{
						LblIndex++;
						LTickPart = FLabelParts[LblIndex];
					}
					else
					{
						LblIndex = 0;
						LTickPart = FLabelParts[0];
						TempDelta /= 10;
					}
				}
			}
			while(!(LabelDelta >= size));
			FLabelPart = LTickPart * TempDelta;
			// FMajorParts and FMinorParts are indexed in parallel with FLabelParts, so the final
			// entry index and power of ten determine all three steps.
			FMajorTickPart = FMajorParts[LblIndex] * TempDelta;
			FTickPart = FMinorParts[LblIndex] * TempDelta;
		}
	} // end of TRtAxis
	
} // end of namespace RtAxis
