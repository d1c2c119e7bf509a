/*
 * Wraps a moving-average calculation object as a function series: FAvg holds the averaging
 * settings and computes the y values, while this class adds undo recording, validation, a formula
 * caption and persistence. Each public property goes through a Get/Set pair that reads or writes
 * FAvg. Every setter that makes a change also sets FLastCount to 0. The binary stream, XML and INI
 * readers assign through these same properties, so loaded values are validated the same way as
 * user edits.
 */
using System;
using System.ComponentModel;

using Borland.Delphi;
using Borland.Vcl;

using RtLocalize;

using RtMovingAverage;

using RtFunctionSeries;
using RtParseFkt;
using RtStringFunctions;

namespace RtMovingAverage
{
  public partial class TRtMovingAverage : RtFunctionSeries.TRtFunctionSeries
  {
    /// <summary>
    /// The averaging calculation; the constructor also makes it the series' FCalculation.
    /// </summary>
    internal TRtMovingAverageCalculation FAvg;

    /// <summary>
    /// Fetches the localized text for a resource Id by passing the RtLocalize unit's type and the
    /// Id to a helper method.
    /// </summary>
    private static string Localized(string Id)
    {
      return Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), Id);
    }

    internal TRtAveragingMethod GetAveragingMethod()
    {
      TRtAveragingMethod result;
      result = this.FAvg.AveragingMethod;
      return result;
    }

    internal void SetAveragingMethod(TRtAveragingMethod Value)
    {
      // Enum.Equals boxes both values and compares them, so an unchanged value does nothing: no
      // undo entry is pushed and FLastCount keeps its value.
      if (System.Enum.Equals(Value, this.FAvg.AveragingMethod) == false)
      {
        if (this.FUndoStack != null)
        {
          // The undo entry is pushed before the new value is stored, so it records the old state.
          // If no undo stack is attached, the change is simply applied.
          this.FUndoStack.PushProperty(this, Localized("RtLocalize:sMvgAvgAveragingMethod"), "AveragingMethod");
        }
        {
          this.FAvg.AveragingMethod = Value;
          this.FLastCount = 0;
        }
      }
    }

    internal TRtAveragingDirection GetAveragingDirection()
    {
      TRtAveragingDirection result;
      result = this.FAvg.AveragingDirection;
      return result;
    }

    internal void SetAveragingDirection(TRtAveragingDirection Value)
    {
      if (System.Enum.Equals(Value, this.FAvg.AveragingDirection) == false)
      {
        if (this.FUndoStack != null)
        {
          this.FUndoStack.PushProperty(this, Localized("RtLocalize:sMvgAvgAveragingDirection"), "AveragingDirection");
        }
        {
          this.FAvg.AveragingDirection = Value;
          this.FLastCount = 0;
        }
      }
    }

    internal TRtAveragingRangeMethod GetAveragingRangeMethod()
    {
      TRtAveragingRangeMethod result;
      result = this.FAvg.AveragingRangeMethod;
      return result;
    }

    internal void SetAveragingRangeMethod(TRtAveragingRangeMethod Value)
    {
      if (System.Enum.Equals(Value, this.FAvg.AveragingRangeMethod) == false)
      {
        if (this.FUndoStack != null)
        {
          this.FUndoStack.PushProperty(this, Localized("RtLocalize:sMvgAvgAveragingRangeMethod"), "AveragingRangeMethod");
        }
        {
          this.FAvg.AveragingRangeMethod = Value;
          this.FLastCount = 0;
        }
      }
    }

    internal double GetN()
    {
      double result;
      result = this.FAvg.N;
      return result;
    }

    internal void SetN(double Value)
    {
      double local1;
      // The comparison uses the raw Value, but the stored value is its absolute value. Setting -3
      // when N is 3 therefore still pushes an undo entry and stores 3 again.
      if (Value != FAvg.N)
      {
        if (this.FUndoStack != null)
        {
          this.FUndoStack.PushProperty(this, Localized("RtLocalize:sMvgAvgN"), "N");
        }
        // Negative inputs are made positive, so -4 becomes 4. NaN or infinity raises
        // OverflowException after the undo entry has already been pushed, leaving N unchanged.
        local1 = System.Math.Abs(Value);
        if (double.IsNaN(local1) || double.IsInfinity(local1))
        {
          throw new System.OverflowException();
        }
        this.FAvg.N = local1;
        this.FLastCount = 0;
      }
    }

    internal double GetExponentialFactorForN()
    {
      double result;
      result = this.FAvg.ExponentialFactorForN;
      return result;
    }

    internal void SetExponentialFactorForN(double Value)
    {
      double local1, local2;
      if (Value != this.FAvg.ExponentialFactorForN)
      {
        if (this.FUndoStack != null)
        {
          this.FUndoStack.PushProperty(this, Localized("RtLocalize:sMvgAvgExponentialFactorForN"), "ExponentialFactorForN");
        }
        local1 = System.Math.Abs(Value);
        if (double.IsNaN(local1) || double.IsInfinity(local1))
        {
          throw new System.OverflowException();
        }
        // The factor is clamped to the range [0, 1] after taking its magnitude. For example, 5
        // becomes 1, -5 becomes 1, and -0.3 becomes 0.3.
        if (local1 > 1)
        {
          Value = 1;
        }
        // The magnitude is taken again because Value may have just been replaced by 1. In that
        // case local2 is 1; otherwise it equals local1.
        local2 = System.Math.Abs(Value);
        if (double.IsNaN(local2) || double.IsInfinity(local2))
        {
          throw new System.OverflowException();
        }
        this.FAvg.ExponentialFactorForN = local2;
        this.FLastCount = 0;
      }
    }

    [return: RtRichLabel.TRtRichCaption]
    protected internal override string GetFormula()
    {
      string result;
      // Any averaging method other than the three listed leaves the result as null.
      result = null;
      switch (AveragingMethod)
        {
      case TRtAveragingMethod.Simple:
        result = Localized("RtLocalize:sSimple");
        break;
          

      case TRtAveragingMethod.LinearWeighted:
        result = Localized("RtLocalize:sLinearWeighted");
        break;
          

      case TRtAveragingMethod.ExponentiallyWeighted:
        result = Localized("RtLocalize:sExponentiallyWeighted");
        break;
        }
      return result;
    }

    /// <summary>
    /// Adds the averaging settings as attributes of a "MovingAverage" child node, after the base
    /// series data. The enums are written as byte numbers and the doubles as text using
    /// DoubleToStr. ReadFrom(IXMLNode) expects exactly this node and these attribute names.
    /// </summary>
    protected internal override void WriteToInner(IXMLNode Node)
    {
      base.WriteToInner(Node);
      {
        IXMLNode CalcNode;
        CalcNode = Node.AddChild("MovingAverage", -1);
        CalcNode.SetAttribute("AveragingMethod", (byte)AveragingMethod);
        CalcNode.SetAttribute("AveragingDirection", (byte)AveragingDirection);
        CalcNode.SetAttribute("AveragingRangeMethod", (byte)AveragingRangeMethod);
        CalcNode.SetAttribute("N", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(N));
        CalcNode.SetAttribute("ExponentialFactorForN", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(ExponentialFactorForN));
      }
    }

    public TRtMovingAverage(System.ComponentModel.Component AOwner): base(AOwner)
    {
      // FAvg and the inherited FCalculation refer to the same object, so base-class code that uses
      // FCalculation runs the moving-average calculation.
      FAvg = new TRtMovingAverageCalculation();
      FCalculation = FAvg;
      // Sets the inherited FMinCount to 2 for this series.
      FMinCount = 2;
    }


    public override void  Dispose()
    {
      // The Disposed_ flag makes a second call do nothing. FAvg is freed before the base part is
      // disposed.
      if (Disposed_ == false)
      {
        Borland.Delphi.TObjectHelper.Free(FAvg);
        base.Dispose();
        Disposed_ = true;
      }
    }


    public override double GetY(double AtX)
    {
      double result;
      // Values are computed entirely by FAvg, using whatever settings are currently stored in it.
      result = FAvg.GetY(AtX);
      return result;
    }

    public override void  RegisterVariables()
    {
      base.RegisterVariables();
      // After the base variables, registers N and ExponentialFactorForN in the global variable
      // list. Both are bound to getter delegates, so expressions always read the current values.
      RtParseFkt.Units.RtParseFkt.AddVariableToList("N", Localized("RtLocalize:sAveragingN"), this, new RtParseFkt.TRtDoubleGetter(this.GetN), ref RtParseFkt.Units.RtParseFkt.GlobalVariableList);
      RtParseFkt.Units.RtParseFkt.AddVariableToList("ExponentialFactorForN", Localized("RtLocalize:sExponentialFactorForN"), this, new RtParseFkt.TRtDoubleGetter(this.GetExponentialFactorForN), ref RtParseFkt.Units.RtParseFkt.GlobalVariableList);
    }

    public override void  WriteTo(TStream Stream)
    {
      base.WriteTo(Stream);
      // The binary layout after the base data is three single bytes (method, direction, range
      // method), then N and ExponentialFactorForN as 8 bytes each, then one filler byte. That adds
      // 20 bytes in total, and ReadFrom(TStream) must read them in the same order.
      Stream.Write((byte)FAvg.AveragingMethod, 1);
      Stream.Write((byte)FAvg.AveragingDirection, 1);
      Stream.Write((byte)FAvg.AveragingRangeMethod, 1);
      Stream.Write(FAvg.N, 8);
      Stream.Write(FAvg.ExponentialFactorForN, 8);

      {
        Boolean UnusedData;
        UnusedData = false;
        // A single false byte is written as a placeholder that the reader consumes and ignores.
        Stream.Write(UnusedData, 1);
      }
    }

    public override void  ReadFrom(TStream Stream)
    {
      base.ReadFrom(Stream);
      {
        // One byte buffer is reused for all three enum values, each cast directly with no range
        // check.
        byte TempChar = 0;
        Stream.Read(ref TempChar, 1);

        AveragingMethod = (TRtAveragingMethod)TempChar;
        Stream.Read(ref TempChar, 1);

        AveragingDirection = (TRtAveragingDirection)TempChar;
        Stream.Read(ref TempChar, 1);

        AveragingRangeMethod = (TRtAveragingRangeMethod)TempChar;
      }
      {
        double TempDouble = 0;
        Stream.Read(ref TempDouble, 8);

        // Assigning through the properties applies the same absolute-value and clamping rules as
        // user edits, and may push undo entries if an undo stack is attached.
        this.N = TempDouble;
        Stream.Read(ref TempDouble, 8);

        this.ExponentialFactorForN = TempDouble;
      }
      {
        Boolean UnusedData = false;
        // Reads the filler byte so the stream position ends right after this series' data.
        Stream.Read(ref UnusedData, 1);
      }
    }

    public override void  ReadFrom(IXMLNode Node)
    {
      base.ReadFrom(Node);
      {
        IXMLNode CalcNode;
        // Expects the "MovingAverage" child node written by WriteToInner.
        CalcNode = Node.GetChildNodes().GetNode("MovingAverage");
        AveragingMethod = (TRtAveragingMethod)System.Convert.ToByte(CalcNode.GetAttribute("AveragingMethod"));
        AveragingDirection = (TRtAveragingDirection)System.Convert.ToByte(CalcNode.GetAttribute("AveragingDirection"));
        AveragingRangeMethod = (TRtAveragingRangeMethod)System.Convert.ToByte(CalcNode.GetAttribute("AveragingRangeMethod"));
        N = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(System.Convert.ToString(CalcNode.GetAttribute("N")));
        ExponentialFactorForN = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(System.Convert.ToString(CalcNode.GetAttribute("ExponentialFactorForN")));
      }
    }

    public override void  WriteTo(TCustomIniFile Ini, string Section)
    {
      base.WriteTo(Ini, Section);
      // Enums are stored as integers after a byte cast. Doubles go through DoubleToStr so that
      // ReadFrom can parse them with DoubleFromStr.
      Ini.WriteInteger(Section, "AveragingMethod", (int)(byte)AveragingMethod);
      Ini.WriteInteger(Section, "AveragingDirection", (int)(byte)AveragingDirection);
      Ini.WriteInteger(Section, "AveragingRangeMethod", (int)(byte)AveragingRangeMethod);
      Ini.WriteString(Section, "N", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(N));
      Ini.WriteString(Section, "ExponentialFactorForN", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(ExponentialFactorForN));
    }

    public override void  ReadFrom(TCustomIniFile Ini, string Section)
    {
      base.ReadFrom(Ini, Section);
      // Each key defaults to the current value, so a missing key leaves the setting unchanged
      // because the setter sees no difference. The integer read back is cast to byte, so values
      // outside 0 to 255 wrap.
      AveragingMethod = (TRtAveragingMethod)(byte)Ini.ReadInteger(Section, "AveragingMethod", (int)(byte)AveragingMethod);
      AveragingDirection = (TRtAveragingDirection)(byte)Ini.ReadInteger(Section, "AveragingDirection", (int)(byte)AveragingDirection);
      AveragingRangeMethod = (TRtAveragingRangeMethod)(byte)Ini.ReadInteger(Section, "AveragingRangeMethod", (int)(byte)AveragingRangeMethod);
      N = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "N", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(N)));
      ExponentialFactorForN = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "ExponentialFactorForN", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(ExponentialFactorForN)));
    }

    /// <summary>
    /// Public, browsable views of the Get/Set pairs above. Assigning any of them goes through the
    /// setter's undo recording and validation.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    public TRtAveragingMethod AveragingMethod    {

      get {
        return GetAveragingMethod();
      }
      set {
        SetAveragingMethod(value);
      }
    }
    [System.ComponentModel.Browsable(true)]
    public TRtAveragingDirection AveragingDirection    {

      get {
        return GetAveragingDirection();
      }
      set {
        SetAveragingDirection(value);
      }
    }
    [System.ComponentModel.Browsable(true)]
    public TRtAveragingRangeMethod AveragingRangeMethod    {

      get {
        return GetAveragingRangeMethod();
      }
      set {
        SetAveragingRangeMethod(value);
      }
    }
    [System.ComponentModel.Browsable(true)]
    public double N    {

      get {
        return GetN();
      }
      set {
        SetN(value);
      }
    }
    [System.ComponentModel.Browsable(true)]
    public double ExponentialFactorForN    {

      get {
        return GetExponentialFactorForN();
      }
      set {
        SetExponentialFactorForN(value);
      }
    }
    /// <summary>
    /// These inherited display and coupling settings are re-declared only to make them browsable.
    /// They pass straight through to the base implementation.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    public Boolean DisplayAutoStart    {

      get {
        return base.DisplayAutoStart;
      }
      set {
        base.DisplayAutoStart = value;
      }
    }
    [System.ComponentModel.Browsable(true)]
    public Boolean DisplayAutoStop    {

      get {
        return base.DisplayAutoStop;
      }
      set {
        base.DisplayAutoStop = value;
      }
    }
    [System.ComponentModel.Browsable(true)]
    public double DisplayStart    {

      get {
        return base.DisplayStart;
      }
      set {
        base.DisplayStart = value;
      }
    }
    [System.ComponentModel.Browsable(true)]
    public double DisplayStop    {

      get {
        return base.DisplayStop;
      }
      set {
        base.DisplayStop = value;
      }
    }
    [System.ComponentModel.Browsable(true)]
    public Boolean CoupleCalculationAndDisplay    {

      get {
        return base.CoupleCalculationAndDisplay;
      }
      set {
        base.CoupleCalculationAndDisplay = value;
      }
    }
  }

}
