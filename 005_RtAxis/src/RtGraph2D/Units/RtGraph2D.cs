/*
 * Builds chart series and marker objects from a type name and a dotted component path. Both
 * factories split the path at its last dot. The text after the dot becomes the new object's Name,
 * and the text before it is resolved to an owner control through RtIO.GetComponentFromRef. The
 * type string is compared with the class name of each supported type, and the first exact match
 * picks the constructor. Markers are also parented to the target graph, while series only receive
 * an owner. The static constructor runs the type initializers of the listed units before any
 * factory method can run.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace RtGraph2D.Units
{
	public sealed class RtGraph2D
	{
		/// <summary>
		/// Returns a new, named series whose class name equals AType exactly (ordinal and
		/// case-sensitive), or null when no listed type matches; an unmatched type gets no object
		/// and no Name assignment.
		/// </summary>
		internal static RtSeries.TRtSeries GetTypedSeries(string AType, string AName)
		{
			int dotPos;
			RtSeries.TRtSeries GetTypedSeriesRet = default(RtSeries.TRtSeries);
			Borland.Vcl.TWinControl owner;
			string seriesName;
			string ownerRef;
			// A null name leaves dotPos at 0, so the backward scan below runs no iterations.
			if (AName == null)
			{
				dotPos = 0;
			}
			else
			{
				dotPos = AName.Length;
			}
			// Scans back from the end until the character before dotPos is a dot, leaving dotPos
			// as the 1-based position of the last dot, or 0 if there is none; for
			// "Form1.Graph1.Series1" (20 characters) it stops at 13.
			for (; dotPos > 0 && AName[dotPos - 1] != '.'; dotPos--) {}
			// Copy is 1-based, and asking for the full length from just past the dot takes the
			// rest of the string, so the example yields "Series1", and a name without a dot yields
			// the whole name.
			seriesName = Borland.Delphi.Units.System.Copy(AName, dotPos + 1, (AName?.Length ?? 0));
			// Takes the text before the last dot, "Form1.Graph1" in the example; with no dot the
			// count is -1 and no owner text is taken.
			ownerRef = Borland.Delphi.Units.System.Copy(AName, 1, dotPos - 1);
			// The as cast gives a null owner when the resolved component is not a TWinControl, and
			// the series is then constructed with that null owner.
			owner = RtIO.Units.RtIO.GetComponentFromRef(ownerRef) as Borland.Vcl.TWinControl;
			// Each branch compares AType with the name TRtSeries.ClassName returns for one
			// candidate class; the chain stops at the first match, so order only matters if two
			// classes report the same name.
			if (String.CompareOrdinal(AType, RtSeries.TRtSeries.ClassName(RtSeries.TRtLineSeries.MetaTRtLineSeries.nb)) == 0)
			{
				GetTypedSeriesRet = new RtSeries.TRtLineSeries(owner);
			}
			else if (String.CompareOrdinal(AType, RtSeries.TRtSeries.ClassName(RtSeries.TRtPointSeries.dd.og)) == 0)
			{
				GetTypedSeriesRet = new RtSeries.TRtPointSeries(owner);
			}
			else if (String.CompareOrdinal(AType, RtSeries.TRtSeries.ClassName(RtSeries.TRtPointWithErrorSeries.MetaClass.of)) == 0)
			{
				GetTypedSeriesRet = new RtSeries.TRtPointWithErrorSeries(owner);
			}
			else if (String.CompareOrdinal(AType, RtSeries.TRtSeries.ClassName(RtBubbles.TRtBubbles.dt.ox)) == 0)
			{
				GetTypedSeriesRet = new RtBubbles.TRtBubbles(owner);
			}
			else if (String.CompareOrdinal(AType, RtSeries.TRtSeries.ClassName(RtArrows.TRtArrows.dp.ot)) == 0)
			{
				GetTypedSeriesRet = new RtArrows.TRtArrows(owner);
			}
			else if (String.CompareOrdinal(AType, RtSeries.TRtSeries.ClassName(RtOHLC.TRtOHLC.dr.ov)) == 0)
			{
				GetTypedSeriesRet = new RtOHLC.TRtOHLC(owner);
			}
			else if (String.CompareOrdinal(AType, RtSeries.TRtSeries.ClassName(RtOHLC.TRtCandleSticks.ds.ow)) == 0)
			{
				GetTypedSeriesRet = new RtOHLC.TRtCandleSticks(owner);
			}
			else if (String.CompareOrdinal(AType, RtSeries.TRtSeries.ClassName(RtLinearRegression.TRtLinearRegression.TRtLinearRegressionMeta.pc)) == 0)
			{
				GetTypedSeriesRet = new RtLinearRegression.TRtLinearRegression(owner);
			}
			else if (String.CompareOrdinal(AType, RtSeries.TRtSeries.ClassName(RtPolynomial.TRtPolynomial.TRtPolynomialMeta.pe)) == 0)
			{
				GetTypedSeriesRet = new RtPolynomial.TRtPolynomial(owner);
			}
			else if (String.CompareOrdinal(AType, RtSeries.TRtSeries.ClassName(RtGeneralLinearLeastSquares.TRtGeneralLinearLeastSquares.MetaTRtGeneralLinearLeastSquares.Instance)) == 0)
			{
				GetTypedSeriesRet = new RtGeneralLinearLeastSquares.TRtGeneralLinearLeastSquares(owner);
			}
			else if (String.CompareOrdinal(AType, RtSeries.TRtSeries.ClassName(RtFitting.TRtFittedLine.MetaClass.pl)) == 0)
			{
				GetTypedSeriesRet = new RtFitting.TRtFittedLine(owner);
			}
			else if (String.CompareOrdinal(AType, RtSeries.TRtSeries.ClassName(RtMovingAverage.TRtMovingAverage.eh.pj)) == 0)
			{
				GetTypedSeriesRet = new RtMovingAverage.TRtMovingAverage(owner);
			}
			else if (String.CompareOrdinal(AType, RtSeries.TRtSeries.ClassName(RtInterpolation.TRtInterpolation.eg.pi)) == 0)
			{
				GetTypedSeriesRet = new RtInterpolation.TRtInterpolation(owner);
			}
			else if (String.CompareOrdinal(AType, RtSeries.TRtSeries.ClassName(RtDifferential.TRtDifferential.MetaTRtDifferential.Instance)) == 0)
			{
				GetTypedSeriesRet = new RtDifferential.TRtDifferential(owner);
			}
			else if (String.CompareOrdinal(AType, RtSeries.TRtSeries.ClassName(RtIntegral.TRtIntegral.MetaTRtIntegral.Instance)) == 0)
			{
				GetTypedSeriesRet = new RtIntegral.TRtIntegral(owner);
			}
			else if (String.CompareOrdinal(AType, RtSeries.TRtSeries.ClassName(RtFFT.TRtDiscreteFourier.DiscreteFourierMeta.oz)) == 0)
			{
				GetTypedSeriesRet = new RtFFT.TRtDiscreteFourier(owner);
			}
			// Name is assigned only when a branch matched, using the text after the last dot.
			if ((object)GetTypedSeriesRet != null)
			{
				GetTypedSeriesRet.Name = seriesName;
			}
			return GetTypedSeriesRet;
		}

		/// <summary>
		/// Builds a marker the same way GetTypedSeries builds a series, then places it on ToGraph;
		/// returns null, with nothing named or parented, when AType matches none of the four marker
		/// classes.
		/// </summary>
		internal static RtMarkers.TRtMovable GetTypedMarker(string AType, string AName, TRtGraph2D ToGraph)
		{
			int dotPos;
			RtMarkers.TRtMovable GetTypedMarkerRet = default(RtMarkers.TRtMovable);
			Borland.Vcl.TWinControl owner;
			string markerName;
			string ownerRef;
			// Same last-dot split as GetTypedSeries, with the null check folded into one
			// expression, so a null name starts the scan at 0.
			dotPos = AName?.Length ?? 0;
			for (; dotPos > 0 && AName[dotPos - 1] != '.'; dotPos--) {}
			markerName = Borland.Delphi.Units.System.Copy(AName, dotPos + 1, (AName?.Length ?? 0));
			ownerRef = Borland.Delphi.Units.System.Copy(AName, 1, dotPos - 1);
			owner = RtIO.Units.RtIO.GetComponentFromRef(ownerRef) as Borland.Vcl.TWinControl;
			// Marker class names are read through TControl.ClassName rather than
			// TRtSeries.ClassName; the comparison is otherwise the same exact ordinal match.
			if (String.CompareOrdinal(AType, Borland.Vcl.TControl.ClassName((Borland.Vcl.TControl.__n4ca8c4fc9c8d6b046098b255)RtMarkers.TRtHorizontalMarker.cz.oc)) == 0)
			{
				GetTypedMarkerRet = new RtMarkers.TRtHorizontalMarker(owner);
			}
			else if (String.CompareOrdinal(AType, Borland.Vcl.TControl.ClassName((Borland.Vcl.TControl.__n4ca8c4fc9c8d6b046098b255)RtMarkers.TRtVerticalMarker.cs.nv)) == 0)
			{
				GetTypedMarkerRet = new RtMarkers.TRtVerticalMarker(owner);
			}
			else if (String.CompareOrdinal(AType, Borland.Vcl.TControl.ClassName((Borland.Vcl.TControl.__n4ca8c4fc9c8d6b046098b255)RtMarkers.TRtCrossHair.da.od)) == 0)
			{
				GetTypedMarkerRet = new RtMarkers.TRtCrossHair(owner);
			}
			else if (String.CompareOrdinal(AType, Borland.Vcl.TControl.ClassName((Borland.Vcl.TControl.__n4ca8c4fc9c8d6b046098b255)RtMarkers.TRtLabelWithArrowMarker.cu.nx)) == 0)
			{
				GetTypedMarkerRet = new RtMarkers.TRtLabelWithArrowMarker(owner);
			}
			// Name and Parent are set only on a created marker; a non-null ToGraph that is not a
			// TWinControl makes the explicit cast throw InvalidCastException.
			if ((object)GetTypedMarkerRet != null)
			{
				((Borland.Vcl.TControl)GetTypedMarkerRet).Name = markerName;
				((Borland.Vcl.TControl)GetTypedMarkerRet).Parent = (Borland.Vcl.TWinControl)ToGraph;
			}
			return GetTypedMarkerRet;
		}

		/// <summary>
		/// Runs the type initializer of each listed unit, in the order listed, the first time this
		/// class is touched, then calls ti. RtPieDonut is in the list and lists this class back;
		/// the runtime does not rerun an initializer already in progress on the current thread, so
		/// the cycle does not recurse.
		/// </summary>
		static RtGraph2D()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtGDI.Units.RtGDI).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtRichLabel.Units.RtRichLabel).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtAxis.Units.RtAxis).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtStyles.Units.RtStyles).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.IniFiles).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Clipbrd).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Printers).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtUndoStack.Units.RtUndoStack).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtMath.Units.RtMath).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtDrawing.Units.RtDrawing).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtLocalize.Units.RtLocalize).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtParseFkt.Units.RtParseFkt).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtSeries.Units.RtSeries).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtLegend.Units.RtLegend).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtBars.Units.RtBars).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtBubbles.Units.RtBubbles).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtArrows.Units.RtArrows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtOHLC.Units.RtOHLC).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtLinearRegression.Units.RtLinearRegression).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtPolynomial.Units.RtPolynomial).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtFitting.Units.RtFitting).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtMovingAverage.Units.RtMovingAverage).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtInterpolation.Units.RtInterpolation).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtDifferential.Units.RtDifferential).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtIntegral.Units.RtIntegral).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtPieDonut.Units.RtPieDonut).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtStringFunctions.Units.RtStringFunctions).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtIO.Units.RtIO).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtMarkers.Units.RtMarkers).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtVectors.Units.RtVectors).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtFunctionSeries.Units.RtFunctionSeries).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtGeneralLinearLeastSquares.Units.RtGeneralLinearLeastSquares).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtFFT.Units.RtFFT).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RtGraphEdit.Units.RtGraphEdit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Themes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
			ti();
		}

		/// <summary>
		/// Empty body, so the static constructor's final call runs no code of its own.
		/// </summary>
		public static void ti()
		{
		}
	}
}
