/*
 * Fits a straight line to the series' X/Y data and draws it across the display range. The
 * constructor makes one TRtLinearRegressionCalculation serve as both FRegr and the inherited
 * FCalculation. CalculateFunction copies the data, weights, range and axis log flags into it and
 * runs Calculate. GetY and CalculatePoints then evaluate Offset + Slope·X, using log10 of X on a
 * log X axis and raising the result with Exp10 on a log Y axis. Fit results are exposed as
 * read-only properties and parser variables. FixedOffset and Offset are saved and loaded through
 * binary streams, XML and ini files.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Units;
using System.Drawing;
using System.ComponentModel;
namespace RtLinearRegression
{
using RtFunctionSeries;
using RtRichLabel;
using RtAxis;
using RtConsts.Units;
using RtParseFkt;
using System.Runtime.CompilerServices;

[Borland.Delphi.TUnitName("RtLinearRegression")]
public partial class TRtLinearRegression : TRtFunctionSeries 
{
	/// <summary>
	/// Bit masks tested with bitwise AND against ComponentState: 1 marks loading and 16 marks
	/// design mode.
	/// </summary>
	private const int ComponentStateLoading = 1;
	private const int ComponentStateDesigning = 16;
	/// <summary>
	/// The regression calculation; the constructor also makes it the series' FCalculation.
	/// </summary>
	internal TRtLinearRegressionCalculation FRegr;

	/// <summary>
	/// FRegr and FCalculation refer to one object, so base-class code that works through
	/// FCalculation sees the same settings and results as this class.
	/// </summary>
	public TRtLinearRegression( Component AOwner ) : base(AOwner) {
		FRegr = new TRtLinearRegressionCalculation();
		FCalculation = FRegr;
	}
	
	/// <summary>
	/// Disposed_ makes a second call do nothing; FRegr is freed before the base dispose runs.
	/// </summary>
	public override void Dispose() {
		if ( ! ((bool)Disposed_) ) {
			Borland.Delphi.TObjectHelper.Free(FRegr);
			base.Dispose();
			Disposed_ = true;
		}
	}
	
	internal bool GetFixedOffset() {
		bool Result = FRegr.FixedOffset;
		return Result;
	}
	
	/// <summary>
	/// Acts only on a real change. The undo entry is pushed before the value changes, so it can
	/// record the old state. Resetting FLastCount to 0 follows every accepted change.
	/// </summary>
	internal void SetFixedOffset( bool Value ) {
		if ( FRegr.FixedOffset != Value ) {
			if ( !Object.ReferenceEquals(FUndoStack,null) ) {
				FUndoStack.PushProperty(this,Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize),"RtLocalize:sLinRegFixOffset"),"FixedOffset");
			}
			FRegr.FixedOffset = Value;
			FLastCount = 0;
		}
	}
	
	internal double GetSlope() {
		double Result = FRegr.Slope;
		return Result;
	}
	
	internal double GetDeltaSlope() {
		double Result = FRegr.DeltaSlope;
		return Result;
	}
	
	internal double GetOffset() {
		double Result = FRegr.Offset;
		return Result;
	}
	
	/// <summary>
	/// In design mode, outside loading and with the offset not fixed, the user is asked whether to
	/// fix it. A Yes answer sets FRegr.FixedOffset directly, bypassing SetFixedOffset, so no undo
	/// entry is made for that flag. A No answer still stores the value.
	/// </summary>
	internal void SetOffset( double Value ) {
		if ( FRegr.Offset != Value ) {
			if ( ((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0 && !((bool)FRegr.FixedOffset) && ((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateLoading) == 0 ) {
				if ( Dialogs.MessageDlg(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize),"RtLocalize:sOnlySetIfFixed"),TMsgDlgType.mtWarning,Dialogs.mbYesNo,0) == Controls.mrYes ) {
					FRegr.FixedOffset = true;
				}
			}
			// An undo entry for Offset is pushed only while the offset is fixed.
			if ( ((bool)FRegr.FixedOffset) && !Object.ReferenceEquals(FUndoStack,null) ) {
				FUndoStack.PushProperty(this,Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize),"RtLocalize:sLinRegOffset"),"Offset");
			}
			FRegr.Offset = Value;
			FLastCount = 0;
		}
	}
	
	internal double GetDeltaOffset() {
		double Result = FRegr.DeltaOffset;
		return Result;
	}
	
	internal double GetAverageX() {
		double Result = FRegr.AverageX;
		return Result;
	}
	
	internal double GetAverageY() {
		double Result = FRegr.AverageY;
		return Result;
	}
	
	internal double GetVarianceX() {
		double Result = FRegr.VarianceX;
		return Result;
	}
	
	internal double GetVarianceY() {
		double Result = FRegr.VarianceY;
		return Result;
	}
	
	internal double Getr2() {
		double Result = FRegr.Probability;
		return Result;
	}
	
	internal double GetR() {
		double Result = FRegr.Correlation;
		return Result;
	}
	
	internal double GetSumOfResiduals() {
		double Result = FRegr.SumOfResiduals;
		return Result;
	}
	
	[return: TRtRichCaption]
	protected internal override string GetFormula() {
		string Result = null;
		if ( YAxis.HasLogScaling ) {
			Result = "lg(Y)="+"a"+"+"+"b"+"(";
		} else {
			Result = "Y="+"a"+"+"+"b"+"(";
		}
		if ( XAxis.HasLogScaling ) {
			Result += "lg(X)"+")";
		} else {
			Result += "X"+")";
		}
		return Result;
	}
	
	protected internal override void 
	  
	  CalculateFunction() {
		// With fewer than two points nothing is recomputed, and FRegr keeps its previous results.
		if ( FCount > 1 ) {
			double YStart = 0.0;
			double YStop = 0.0;
			{RtAxis.TRtAxisScaling _d = XAxis.Scaling;
				// Log axes force LogToNormalScalingLevel down to 0. The X axis is changed
				// silently, while the Y axis change is preceded by a message to the user.
				if ( _d == RtAxis.TRtAxisScaling.Log || _d == RtAxis.TRtAxisScaling.LogEE ) {
					if ( XAxis.LogToNormalScalingLevel > 0.0 ) {
						XAxis.LogToNormalScalingLevel = 0.0;
					}
				}
			}
			{RtAxis.TRtAxisScaling _d = YAxis.Scaling;
				if ( _d == RtAxis.TRtAxisScaling.Log || _d == RtAxis.TRtAxisScaling.LogEE ) {
					if ( YAxis.LogToNormalScalingLevel > 0.0 ) {
						Dialogs.ShowMessage(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize),"RtLocalize:sLogYandRegr"));
						YAxis.LogToNormalScalingLevel = 0.0;
					}
				}
			}
			// Called before FCalcStart and FCalcStop are copied into the calculation.
			SetLimits();
			FRegr.OutliersVisible = OutliersVisible;
			FRegr.XData = XData;
			FRegr.YData = YData;
			FRegr.Weight = FWeight;
			FRegr.XLog = XAxis.HasLogScaling;
			FRegr.YLog = YAxis.HasLogScaling;
			FRegr.Start = FCalcStart;
			FRegr.Stop = FCalcStop;
			// The value transformations are copied only outside design mode.
			if ( ((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) == 0 ) {
				// Overwrite the calculation values.
				FRegr.mXValueTransformation = get_XValueTransformation();
				FRegr.mYValueTransformation = get_YValueTransformation();
				FRegr.mWeightValueTransformation = get_WeightValueTransformation();
			}
			FRegr.Calculate();
			// Both ends are evaluated through GetY and then ordered, because a negative slope
			// reverses them. For example, Offset 10, Slope -2 and a display range of 0..5 give 10
			// and 0, so FYStart is 0 and FYStop is 10.
			YStart = GetY(FDisplayStart);
			YStop = GetY(FDisplayStop);
			if ( !((bool)AnyOtherSeries()) || !((bool)FClipYValues) ) {
				FYStart = Borland.Vcl.Units.Math.Min(YStart,YStop);
				FYStop = Borland.Vcl.Units.Math.Max(YStart,YStop);
			} else {
				// When other series exist and Y clipping is on, an inverted range from MaxDouble
				// to -MaxDouble is stored instead of the line's own limits.
				FYStart = Borland.Vcl.Units.Math.MaxDouble;
				FYStop = -Borland.Vcl.Units.Math.MaxDouble;
			}
			// The mCalculated handler runs only after the new results and Y limits are in place.
			if ( mCalculated != null ) {
				mCalculated(this);
			}
		}
	}
	
	/// <summary>
	/// Adds a LinearRegression child node. The Offset attribute is written only when the offset is
	/// fixed, which matches what ReadFrom(IXMLNode) expects.
	/// </summary>
	protected internal override void WriteToInner( IXMLNode Node ) {
		base.WriteToInner(Node);
		IXMLNode LinNode = Node.AddChild("LinearRegression",-1);
		LinNode.SetAttribute("FixedOffset",FixedOffset);
		if ( ((bool)FixedOffset) ) {
			LinNode.SetAttribute("Offset",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(Offset));
		}
	}
	
	/// <summary>
	/// FPoints is cleared only when FLastPointsCount is 0; otherwise entries 0 and 1 are
	/// overwritten by index. Example: a log X axis with display range 1..100 gives XValue 0 and
	/// XValue2 2. These are passed to NumberToWorld, and the Y values to YAxis.NumberToWorld.
	/// AddBandPoints runs after the two line points are set.
	/// </summary>
	public override void CalculatePoints() {
		if ( FLastPointsCount == 0 ) {
			FPoints.Clear();
			FPointIndex.Clear();
			FPointCount = 0;
		}
		double XValue = 0.0;
		double XValue2 = 0.0;
		double YValue = 0.0;
		double YValue2 = 0.0;
		PointF P = new PointF();
		PointF P2 = new PointF();
		if ( FCount > 1 ) {
			if ( XAxis.HasLogScaling ) {
				XValue = Borland.Vcl.Units.Math.Log10(FDisplayStart);
				XValue2 = Borland.Vcl.Units.Math.Log10(FDisplayStop);
			} else {
				XValue = FDisplayStart;
				XValue2 = FDisplayStop;
			}
			if ( YAxis.HasLogScaling ) {
				YValue = RtMath.Units.RtMath.Exp10(FRegr.Offset+FRegr.Slope*XValue);
				YValue2 = RtMath.Units.RtMath.Exp10(FRegr.Offset+FRegr.Slope*XValue2);
			} else {
				YValue = FRegr.Offset+FRegr.Slope*XValue;
				YValue2 = FRegr.Offset+FRegr.Slope*XValue2;
			}
			P.X = XAxis.NumberToWorld(XValue);
			P2.X = XAxis.NumberToWorld(XValue2);
			P.Y = YAxis.NumberToWorld(YValue);
			P2.Y = YAxis.NumberToWorld(YValue2);
			FPoints[0] = P;
			FPoints[1] = P2;
			FPointCount = 2;
			AddBandPoints();
		}
		// FLastPointsCount is updated even when FCount is 1 or less and no line was built.
		FLastPointsCount = FCount;
		FRecalculatePoints = false;
	}
	
	/// <summary>
	/// Example: with Offset 1, Slope 2, a log X axis and AtX 100, XValue is 2 and the line value is
	/// 5. If the Y axis is also logarithmic, the result becomes Exp10(5).
	/// </summary>
	public override double GetY( double AtX ) {
		double XValue = 0.0;
		double Result = 0.0;
		if ( XAxis.HasLogScaling ) {
			XValue = Borland.Vcl.Units.Math.Log10(AtX);
		} else {
			XValue = AtX;
		}
		if ( YAxis.HasLogScaling ) {
			Result = RtMath.Units.RtMath.Exp10(FRegr.Offset+FRegr.Slope*XValue);
		} else {
			Result = FRegr.Offset+FRegr.Slope*XValue;
		}
		return Result;
	}
	
	/// <summary>
	/// The binary layout is a FixedOffset bool, then the Offset double only when it is fixed, then
	/// a trailing false bool. ReadFrom(TStream) reads in the same order.
	/// </summary>
	public override void WriteTo( TStream Stream ) {
		bool B = false;
		double D = 0.0;
		base.WriteTo(Stream);
		B = FixedOffset;
		Stream.Write(B,sizeof(bool));
		if ( FixedOffset ) {
			D = Offset;
			Stream.Write(D,sizeof(double));
		}
		B = false;
		Stream.Write(B,sizeof(bool));
	}
	
	/// <summary>
	/// FixedOffset is assigned before Offset, so SetOffset sees a fixed offset and skips its
	/// design-time prompt. The trailing bool is read only to advance the stream.
	/// </summary>
	public override void ReadFrom( TStream Stream ) {
		bool B = false;
		double D = 0.0;
		base.ReadFrom(Stream);
		Stream.Read(ref B,sizeof(bool));
		FixedOffset = B;
		if ( FixedOffset ) {
			Stream.Read(ref D,sizeof(double));
			Offset = D;
		}
		Stream.Read(ref B,sizeof(bool));
	}
	
	/// <summary>
	/// FixedOffset is read before Offset for the same reason as in the stream version. Offset is
	/// read only when the offset is fixed.
	/// </summary>
	public override void ReadFrom( IXMLNode Node ) {
		IXMLNode LinNode = null;
		base.ReadFrom(Node);
		LinNode = Node.GetChildNodes().GetNode("LinearRegression");
		FixedOffset = System.Convert.ToBoolean(LinNode.GetAttribute("FixedOffset"));
		if ( ((bool)FixedOffset) ) {
			Offset = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(System.Convert.ToString(LinNode.GetAttribute("Offset")));
		}
	}
	
	public override void WriteTo( TCustomIniFile Ini, string Section) {
		base.WriteTo(Ini,Section);
		Ini.WriteBool(Section,"FixedOffset",FixedOffset);
		if ( ((bool)FixedOffset) ) {
			Ini.WriteString(Section,"Offset",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(Offset));
		}
	}
	
	/// <summary>
	/// Each default is the current value, so a missing key leaves that property unchanged.
	/// </summary>
	public override void ReadFrom( TCustomIniFile Ini, string Section) {
		base.ReadFrom(Ini,Section);
		FixedOffset = Ini.ReadBool(Section,"FixedOffset",FixedOffset);
		if ( ((bool)FixedOffset) ) {
			Offset = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section,"Offset",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(Offset)));
		}
	}
	
	/// <summary>
	/// Registers eleven parser variables whose getter delegates read FRegr on each call, so they
	/// reflect the latest Calculate. "Probability" maps to Getr2 and "Correlation" to GetR.
	/// </summary>
	public override void RegisterVariables() {
		base.RegisterVariables();
		RtParseFkt.Units.RtParseFkt.AddVariableToList("Offset",Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize),"RtLocalize:sOffset1"),this,new TRtDoubleGetter(GetOffset),ref RtParseFkt.Units.RtParseFkt.GlobalVariableList);
		RtParseFkt.Units.RtParseFkt.AddVariableToList("Slope",Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize),"RtLocalize:sSlope"),this,new TRtDoubleGetter(GetSlope),ref RtParseFkt.Units.RtParseFkt.GlobalVariableList);
		RtParseFkt.Units.RtParseFkt.AddVariableToList("DeltaSlope",Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize),"RtLocalize:sDeltaSlope"),this,new TRtDoubleGetter(GetDeltaSlope),ref RtParseFkt.Units.RtParseFkt.GlobalVariableList);
		RtParseFkt.Units.RtParseFkt.AddVariableToList("DeltaOffset",Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize),"RtLocalize:sDeltaOffset"),this,new TRtDoubleGetter(GetDeltaOffset),ref RtParseFkt.Units.RtParseFkt.GlobalVariableList);
		RtParseFkt.Units.RtParseFkt.AddVariableToList("AverageX",Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize),"RtLocalize:sAverageX"),this,new TRtDoubleGetter(GetAverageX),ref RtParseFkt.Units.RtParseFkt.GlobalVariableList);
		RtParseFkt.Units.RtParseFkt.AddVariableToList("AverageY",Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize),"RtLocalize:sAverageY"),this,new TRtDoubleGetter(GetAverageY),ref RtParseFkt.Units.RtParseFkt.GlobalVariableList);
		RtParseFkt.Units.RtParseFkt.AddVariableToList("VarianceX",Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize),"RtLocalize:sVarianceX"),this,new TRtDoubleGetter(GetVarianceX),ref RtParseFkt.Units.RtParseFkt.GlobalVariableList);
		RtParseFkt.Units.RtParseFkt.AddVariableToList("VarianceY",Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize),"RtLocalize:sVarianceY"),this,new TRtDoubleGetter(GetVarianceY),ref RtParseFkt.Units.RtParseFkt.GlobalVariableList);
		RtParseFkt.Units.RtParseFkt.AddVariableToList("Probability",Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize),"RtLocalize:sr2"),this,new TRtDoubleGetter(Getr2),ref RtParseFkt.Units.RtParseFkt.GlobalVariableList);
		RtParseFkt.Units.RtParseFkt.AddVariableToList("Correlation",Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize),"RtLocalize:sR"),this,new TRtDoubleGetter(GetR),ref RtParseFkt.Units.RtParseFkt.GlobalVariableList);
		RtParseFkt.Units.RtParseFkt.AddVariableToList("SumOfResiduals",Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize),"RtLocalize:sSumOfResiduals"),this,new TRtDoubleGetter(GetSumOfResiduals),ref RtParseFkt.Units.RtParseFkt.GlobalVariableList);
	}
	
	/// <summary>
	/// The static constructor creates the shared pc instance and also runs TRtLinearRegression's
	/// class constructor. The instance constructor records the series type handle and its parent
	/// class reference.
	/// </summary>
	[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
	public class TRtLinearRegressionMeta : TRtFunctionSeries.bw
	{
		/// <summary>
		/// The TRtLinearRegression class reference, which the graph unit reads to match stored
		/// series types.
		/// </summary>
		public static TRtLinearRegressionMeta pc;
		
		static TRtLinearRegressionMeta() {
			pc = new TRtLinearRegressionMeta();
			RuntimeHelpers.RunClassConstructor(typeof(TRtLinearRegression).TypeHandle);
		}
		
		public TRtLinearRegressionMeta() : base() {
			FInstanceTypeHandle = typeof(TRtLinearRegression).TypeHandle;
			FClassParent = TRtFunctionSeries.bw.na;
		}
		
		/// <summary>
		/// Creates a new regression series owned by AOwner and returns it as an object.
		/// </summary>
		public override object __n44d8890f883820620ec58307( Component AOwner ) {
			object Result = new TRtLinearRegression(AOwner);
			return Result;
		}
	}
	
	/// <summary>
	/// These read-only properties forward to FRegr and are hidden from the property browser.
	/// </summary>
	[Browsable(false)]
	public double Slope { get { 
			double Result = GetSlope(); return Result; } }
	
	[Browsable(false)]
	public double DeltaSlope { get { 
			double Result = GetDeltaSlope(); return Result; } }
	
	[Browsable(false)]
	public double DeltaOffset { get { 
			double Result = GetDeltaOffset(); return Result; } }
	
	[Browsable(false)]
	public double AverageX { get { 
			double Result = GetAverageX(); return Result; } }
	
	[Browsable(false)]
	public double AverageY { get { 
			double Result = GetAverageY(); return Result; } }
	
	[Browsable(false)]
	public double VarianceX { get { 
			double Result = GetVarianceX(); return Result; } }
	
	[Browsable(false)]
	public double VarianceY { get { 
			double Result = GetVarianceY(); return Result; } }
	
	[Browsable(false)]
	public double Probability { get { 
			double Result = Getr2(); return Result; } }
	
	[Browsable(false)]
	public double Correlation { get { 
			double Result = GetR(); return Result; } }
	
	[Browsable(false)]
	public double SumOfResiduals { get { 
			double Result = GetSumOfResiduals(); return Result; } }
	
	[Browsable(true)]
	public bool FixedOffset { get { 
			bool Result = GetFixedOffset(); return Result; }
		set { 
			SetFixedOffset(value); 
			} }
	
	/// <summary>
	/// Writes go through SetOffset, including its design-time prompt and undo handling.
	/// </summary>
	[Browsable(true)]
	public double Offset { get { 
			double Result = GetOffset(); return Result; }
		set { 
			SetOffset(value); 
			} }
	
	/// <summary>
	/// These redeclarations only forward to the base members and mark them as browsable.
	/// </summary>
	[Browsable(true)]
	public bool DisplayAutoStart {
		get { 
			bool Result = base.DisplayAutoStart; return Result; }
		set { 
			base.DisplayAutoStart = value; 
			} }
	
	[Browsable(true)]
	public bool DisplayAutoStop {
		get { 
			bool Result = base.DisplayAutoStop; return Result; }
		set { 
			base.DisplayAutoStop = value; 
			} }
	
	[Browsable(true)]
	public double DisplayStart { get { 
			double Result = base.DisplayStart; return Result; }
		set { 
			base.DisplayStart = value; 
			} }
	
	[Browsable(true)]
	public double DisplayStop { get { 
			double Result = base.DisplayStop; return Result; }
		set { 
			base.DisplayStop = value; 
			} }
	
	[Browsable(true)]
	public bool CoupleCalculationAndDisplay { get { 
			bool Result = base.CoupleCalculationAndDisplay; return Result; }
		set { 
			base.CoupleCalculationAndDisplay = value; 
			} }
}

} // namespace RtLinearRegression
