/*
 * Plots a discrete Fourier transform of the series' input data as a function series showing
 * amplitude against frequency, with a companion child series for phase. In CalculateFunction,
 * TRtDiscreteFourier hands its X and Y data, weights, start/stop range and value transformations
 * to a TRtDiscreteFourierCalculation, then reads back frequencies and amplitudes to set its X and
 * Y extents. CalculatePoints turns each computed bin into world coordinates that FindPoint
 * searches, and GetY interpolates between bins. The phase series reads the calculation's phase
 * list directly and maps its indices to frequency through GetFrequency. Each nested Meta class
 * builds an instance of its series from an owner component.
 */
using System;
using Borland.Delphi;
using System.ComponentModel;
using Borland.Vcl;
using System.Drawing;
using RtStyles;
using RtLibrary;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using RtSeries;
using RtAxis;
using RtRichLabel;
using RtFunctionSeries;
using RtGDI;
using RtGenClass;
namespace RtFFT
{
  // ----------------------------------------------------------------------
  [Borland.Delphi.TUnitNameAttribute("RtFFT")]
  public class TRtChildSeries : RtSeries.TRtSeries
  {
    /// <summary>
    /// The inherited symbol pen and brush are hidden from the property grid, while PointSymbol,
    /// YAxis, Line, Area and DrawBandTo below are republished with Browsable(true); every accessor
    /// only forwards to the base member.
    /// </summary>
    [Browsable(false)]
    new public Pen SymbolBorderPen {get{return base.SymbolBorderPen;} set{base.SymbolBorderPen=value;}}
    [Browsable(false)]
    new public Brush SymbolFillBrush {get{return base.SymbolFillBrush;} set{base.SymbolFillBrush=value;}}
    public TRtChildSeries(Component AOwner) : base( AOwner)
    {
      // The same flag is set by TRtDiscreteFourier's constructor, so the child series and its
      // parent start alike.
      FDoPointSettingsStorage = true;
    }
    [Browsable(true)]
    new public TRtPointSymbolSettings PointSymbol
    {
      get { return base.PointSymbol; }
      set { base.PointSymbol = value; }
    }  // TRtChildSeries.PointSymbol
    [Browsable(true)]
    new public RtAxis.TRtAxis YAxis
    {
      get { return base.YAxis; }
      set
      {
        base.YAxis = value;
      }
    } //TRtChildSeries.YAxis
    [Browsable(true)]
    new public TRtLineSettings Line
    {
      get { return base.Line; }
      set { base.Line = value; }
    }  // TRtChildSeries.Line
    [Browsable(true)]
    new public TRtAreaSettings Area
    {
      get { return base.Area; }
      set { base.Area = value; }
    }  // TRtChildSeries.Area
    [Browsable(true)]
    new public TRtLineSeries DrawBandTo
    {
      get { return base.DrawBandTo; }
      set { base.DrawBandTo = value; }
    }  // TRtChildSeries.DrawBandTo
    /// <summary>
    /// The get_/set_ pairs and event accessors below only forward to the base; Synchronized makes
    /// each one lock on the series instance, so concurrent subscribe and unsubscribe calls run one
    /// at a time.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TRtPenEventHandler get_OnGetPen()
    {
      return base.get_OnGetPen();
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnGetPen(TRtPenEventHandler Value)
    {
      base.set_OnGetPen(Value);
    }
    new public event TRtPenEventHandler OnGetPen
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnGetPen += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnGetPen -= value; }
    }  // TRtChildSeries.OnGetPen
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TRtBrushEventHandler get_OnGetBrush()
    {
      return base.get_OnGetBrush();
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnGetBrush(TRtBrushEventHandler Value)
    {
      base.set_OnGetBrush(Value);
    }
    new public event TRtBrushEventHandler OnGetBrush
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnGetBrush += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnGetBrush -= value; }
    }  // TRtChildSeries.OnGetBrush
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public PointSymbolEventHandler get_OnGetPointSymbol()
    {
      return base.get_OnGetPointSymbol();
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnGetPointSymbol(PointSymbolEventHandler Value)
    {
      base.set_OnGetPointSymbol(Value);
    }
    new public event PointSymbolEventHandler OnGetPointSymbol
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnGetPointSymbol += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnGetPointSymbol -= value; }
    }  // TRtChildSeries.OnGetPointSymbol
    /// <summary>
    /// A static constructor creates the single instance held in oy and then forces TRtChildSeries'
    /// own class constructor to run, so both are initialised together.
    /// </summary>
    [ComVisible(false), CLSCompliant(false)]
    public class ChildSeriesMeta : RtSeries.TRtSeries.ay
    {
      public static TRtChildSeries.ChildSeriesMeta oy;
      static ChildSeriesMeta()
      {
        oy = new TRtChildSeries.ChildSeriesMeta();
        RuntimeHelpers.RunClassConstructor( typeof( TRtChildSeries ).TypeHandle );
      }
      public ChildSeriesMeta () : base()
      {
        FInstanceTypeHandle = typeof( TRtChildSeries ).TypeHandle;
        FClassParent = RtSeries.TRtSeries.ay.mc;
      }
      /// <summary>
      /// Builds a new TRtChildSeries owned by AOwner and returns it as an object.
      /// </summary>
      public override object __n44d8890f883820620ec58307(Component AOwner)
      {
        TRtChildSeries Result = null;
        Result = new TRtChildSeries(AOwner);
        return Result;
      }  // __n44d8890f883820620ec58307
    }  // ChildSeriesMeta
  }  // TRtChildSeries

  // ----------------------------------------------------------------------
  [Borland.Delphi.TUnitNameAttribute("RtFFT")]
  public partial class TRtDiscreteFourier : RtFunctionSeries.TRtFunctionSeries
  {
    /// <summary>
    /// The transform; the constructor also makes it the series' FCalculation.
    /// </summary>
    internal TRtDiscreteFourierCalculation FCalc;
    /// <summary>
    /// The phase spectrum, a sub-component series published as Phase.
    /// </summary>
    internal TRtChildSeries FPhaseSeries;
    /// <summary>
    /// Matches the TRtValueTransformation delegate: a phase point's index is replaced by the
    /// frequency of the same bin, so phase and amplitude line up on the shared X axis.
    /// </summary>
    internal double GetFrequency(object Sender, TRtTransformEventArgs e)
    {
      double Result = 0;
      Result = FCalc.Frequency(e.Index);
      return Result;
    } // TRtDiscreteFourier.GetFrequency
    protected internal override void SetXAxis(RtAxis.TRtAxis Value)
    {
      base.SetXAxis(Value);
      // The phase series always follows the X axis, since both plot against the same frequencies.
      FPhaseSeries.XAxis = Value;
    }  // TRtDiscreteFourier.SetXAxis
    protected internal override void SetYAxis(RtAxis.TRtAxis Value)
    {
      base.SetYAxis(Value);
      // Only an unset phase Y axis is filled, so a separate axis already chosen for the phase plot
      // is kept.
      if ((Value != null) && (FPhaseSeries.YAxis == null)) FPhaseSeries.YAxis = Value;
    }  // TRtDiscreteFourier.SetYAxis
    [return: RtRichLabel.TRtRichCaption]
    protected internal override string GetFormula()
    {
      string Result;
      Result = "Y\\-k\\- = " + "Σ" + "y\\-n\\- e\\+(-2" + "π" + "i/n kn)";
      return Result;
    }  // TRtDiscreteFourier.GetFormula

    protected internal override void CalculateFunction()
    {
      // With fewer than two samples nothing is calculated and the previous extents stay as they
      // were.
      if (FCount > 1)
      {
        SetLimits();

        FCalc.OutliersVisible = OutliersVisible;

        FCalc.XData = XData;
        FCalc.YData = YData;
        FCalc.Weight = FWeight;

        FCalc.Start = FCalcStart;
        FCalc.Stop = FCalcStop;
        // Value transformations are handed over only at run time; in the designer the calculation
        // keeps whatever it held before.
        if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
        {
          FCalc.mXValueTransformation = get_XValueTransformation();
          FCalc.mYValueTransformation = get_YValueTransformation();
        }
        FCalc.Calculate();

        FXStart = FCalc.Frequency(0);
        FXStop = FCalc.Frequency(FCalc.FAmplitude.Count - 1);

        // Seeding the range with the largest double on both sides lets the first amplitude set
        // both ends; e.g. amplitudes 2, 7, 4 give FYStart 2 and FYStop 7.
        FYStart = Borland.Vcl.Units.Math.MaxDouble;
        FYStop = -Borland.Vcl.Units.Math.MaxDouble;

				for (int i = 0; i <= FCalc.FPointsN - 1; i++)
        {
          if (FCalc.FAmplitude[i] > FYStop) FYStop = FCalc.FAmplitude[i];
          if (FCalc.FAmplitude[i] < FYStart) FYStart = FCalc.FAmplitude[i];
        }  // for

        // The Calculated handler runs after the extents are set, before the phase series is
        // recalculated.
        if (mCalculated != null) mCalculated(this);

        // The phase series falls back to this series' Y axis, and it is calculated only while
        // visible, so a hidden phase plot costs nothing.
        if (FPhaseSeries.YAxis == null) FPhaseSeries.YAxis = YAxis;
        if (FPhaseSeries.Visible) FPhaseSeries.Calculate();
      }  // if
    }  // TRtDiscreteFourier.CalculateFunction

    [Browsable(true)]
    public TRtChildSeries Phase
    {
      get { return FPhaseSeries; }
      set { FPhaseSeries = value; }
    }  // TRtDiscreteFourier.Phase

    public TRtDiscreteFourier(Component AOwner) : base( AOwner)
    {
      FDoPointSettingsStorage = true;

      FCalc = new TRtDiscreteFourierCalculation();

      // The phase series is owned by this series and marked as a sub-component under the name
      // Phase; its Y data is the calculation's phase list itself, so each new transform feeds it
      // with no copying step here.
      FPhaseSeries = new TRtChildSeries(this);
      FPhaseSeries.Name = "Phase";
      Borland.Vcl.TComponentHelper.SetSubComponent(FPhaseSeries, true);
      FPhaseSeries.YData = FCalc.FPhase;
      FPhaseSeries.set_XValueTransformation(new TRtValueTransformation(GetFrequency));
      FPhaseSeries.Visible = false;
      FPhaseSeries.Line.Color = RtGDI.Units.RtGDI.ColorToARGB("Green");

      // Installing FCalc as the inherited calculation lets base-class code reach the same
      // transform object.
      FCalculation = FCalc;

      FClipYValues = false;
    }  // TRtDiscreteFourier.Create

    public override void Dispose()
    {
      // Disposed_ makes repeated calls do nothing; FCalc is freed before the base is disposed.
      if (!Disposed_)
      {
        Borland.Delphi.TObjectHelper.Free(FCalc);
        base.Dispose();
        Disposed_ = true;
      }
    }

    [Browsable(true)]
    new public TRtPointSymbolSettings PointSymbol
    {
      get { return base.PointSymbol; }
      set { base.PointSymbol = value; }
    }  // TRtDiscreteFourier.PointSymbol

    public override void CalculatePoints()
    {
      // Every bin is added again below, so the stored points are always cleared.
      FPoints.Clear();
      FPointIndex.Clear();
      FPointCount = 0;
      // Below two samples the point list stays empty and FPointCount is 0, which leaves FindPoint
      // nothing to match.
      if (FCount > 1)
      {
        PointF P = new PointF();

				for (int i = 0; i <= FCalc.FPointsN - 1; i++)
        {
          P.X = XAxis.NumberToWorld(FCalc.Frequency(i));
          P.Y = YAxis.NumberToWorld(FCalc.FAmplitude[i]);
          FPoints.Add(P);
        }  // for

        FPointCount = FPoints.Count;
        // Band points are added only after FPointCount is fixed, so they are not counted among the
        // bins that FindPoint searches.
        AddBandPoints();
      }  // if
      FLastPointsCount = FCount;
      FRecalculatePoints = false;
    }  // TRtDiscreteFourier.CalculatePoints

    public override double GetY(double AtX)
    {
      double Result = 0;
      // AtX is divided by the bin spacing to find the bin at or below it; e.g. with a spacing of
      // 0.5 and AtX 1.2 this gives 2.4, so bins 2 and 3 are interpolated.
      double Delta = AtX / FCalc.Delta;
      int Index1, Index2;

      // While points are stale, the result is 0 rather than a value read from an outdated
      // spectrum.
      if (!RecalculatePoints)
      {
        Index1 = (int)Math.Floor(Delta);
        Index2 = Index1 + 1;
        // Clamping both indexes to the last bin makes them equal past the end, so Interpolate
        // returns the last amplitude unchanged.
        if (Index1 >= FCalc.Amplitude.Count) Index1 = FCalc.Amplitude.Count - 1;
        if (Index2 >= FCalc.Amplitude.Count) Index2 = FCalc.Amplitude.Count - 1;
				Interpolate(this, ref Result, AtX, Index1, Index2);
      }
      else Result = 0;
      return Result;
    }  // TRtDiscreteFourier.GetY
    // -------------------------------------------------------------------------
    private static void Interpolate([In] TRtDiscreteFourier Self, ref double Result, double AtX, int One, int Two)
    {
      double ADelta , Dif;

      // Between two bins, the amplitude difference is scaled by how far AtX lies past the lower
      // bin's frequency, divided by the bin spacing.
      if (One == Two) Result = Self.FCalc.Amplitude[One];
      else
      {
        Dif = Self.FCalc.Amplitude[Two] - Self.FCalc.Amplitude[One];
        ADelta = AtX - Self.FCalc.Frequency(One);
        Result = Self.FCalc.Amplitude[One] + (ADelta * Dif) / Self.FCalc.Delta;
      }  // else
    }  // TRtDiscreteFourier.Interpolate
    public override int FindPoint(int X, int Y, float Delta)
    {
      int FindPoint = 0;
      int I;
      int Result = -1;

      if (!FRecalculatePoints)
      {
        // Returns the first point whose square of half-width Delta contains (X, Y); e.g. a point
        // at (100, 50) with Delta 3 matches (102, 48). The result is -1 when the points are stale
        // or nothing matches.
        for (I = 0; I <= FPointCount - 1; I++)
        {
          if ((FPoints[I].X - Delta <= X) &&
             (FPoints[I].X + Delta >= X) &&
             (FPoints[I].Y - Delta <= Y) &&
             (FPoints[I].Y + Delta >= Y))
          {
            Result = I;
            break;
          }
        }  // for
      }  // if ...
      FindPoint = Result;
      return FindPoint;
    }  // TRtDiscreteFourier.FindPoint

    [ComVisible(false), CLSCompliant(false)]
    public class DiscreteFourierMeta : RtFunctionSeries.TRtFunctionSeries.bw
    {
      public static TRtDiscreteFourier.DiscreteFourierMeta oz;
      /// <summary>
      /// As with ChildSeriesMeta, the single instance in oz is created first and then
      /// TRtDiscreteFourier's class constructor is forced to run.
      /// </summary>
      static DiscreteFourierMeta()
      {
        oz = new TRtDiscreteFourier.DiscreteFourierMeta();
        RuntimeHelpers.RunClassConstructor( typeof( TRtDiscreteFourier ).TypeHandle );
      }
      public DiscreteFourierMeta () : base()
      {
        FInstanceTypeHandle = typeof( TRtDiscreteFourier ).TypeHandle;
        FClassParent = RtFunctionSeries.TRtFunctionSeries.bw.na;
      }
      public override object __n44d8890f883820620ec58307(Component AOwner)
      {
        return new TRtDiscreteFourier(AOwner);
      }
    }  // DiscreteFourierMeta
  }  // TRtDiscreteFourier
}  // RtFFT
