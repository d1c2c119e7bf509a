/*
 * Plots the integral of an interpolation. It inherits TRtDifferential's axis setup, including the
 * search for a secondary Y axis, and overrides only what is evaluated. GetY returns the
 * interpolation's integral at x, and the extrema come from the interpolation's integral minima and
 * maxima. The formula caption is chosen per interpolation method. The class reference chains to
 * TRtDifferential's and creates TRtIntegral instances for an owner.
 */
namespace RtIntegral {
using System;
using Borland.Vcl;
using RtIntfce;
using RtGraph2D;
using RtDataSource;
using RtInterpolationCalculations;
using RtRichLabel;
using RtLocalize;
using Borland.Delphi;

[TUnitNameAttribute("RtIntegral")]
public partial class TRtIntegral : RtDifferential.TRtDifferential {

  [return: TRtRichCaption]
  protected internal override string GetFormula() {
    // Starts as null, so any interpolation method without a case returns a null caption.
    string result=default(string);

    switch ( checked((int)FInterpolation.InterpolationMethod) ) {
      case (int)TRtInterpolationMethod.Akima: {
        result = RtLocalize.Units.RtLocalize.sAkimaIntegral;
        break;
      }
      case (int)TRtInterpolationMethod.CubicSpline: {
        result = RtLocalize.Units.RtLocalize.sNormalSplineIntegral;
        break;
      }
      case (int)TRtInterpolationMethod.ApproximativeSpline: {
        result = RtLocalize.Units.RtLocalize.sApproxSplineIntegral;
        break;
      }
    }

    return result;
  }

  protected internal override RtInterpolationCalculations.TRtDoublePoint[] GetMinima() {
    RtInterpolationCalculations.TRtDoublePoint[] result;

    // These override the differential extrema inherited from TRtDifferential with the
    // interpolation's integral extrema.
    result = FInterpolation.IntegralMinima;
    return result;
  }

  protected internal override RtInterpolationCalculations.TRtDoublePoint[] GetMaxima() {
    RtInterpolationCalculations.TRtDoublePoint[] result;

    result = FInterpolation.IntegralMaxima;
    return result;
  }

  public override double GetY( double AtX ) {
    double result;

    // Replaces the slope used by the base class, so every plotted point is the integral value at
    // AtX.
    result = FInterpolation.Integral( AtX );
    return result;
  }

  /// <summary>
  /// Forces the RtIntegral unit class's class constructor to run before this type is used.
  /// </summary>
  static TRtIntegral() {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof(RtIntegral.Units.RtIntegral).TypeHandle );
  }

  public TRtIntegral(System.ComponentModel.Component AOwner) : base(AOwner) {
  }

  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  [System.CLSCompliantAttribute(false)]
  public partial class MetaTRtIntegral : RtDifferential.TRtDifferential.MetaTRtDifferential {
    /// <summary>
    /// The TRtIntegral class reference; its own field, so that it does not overwrite
    /// MetaTRtDifferential.Instance, its class parent.
    /// </summary>
    public static new RtIntegral.TRtIntegral.MetaTRtIntegral Instance;
    public MetaTRtIntegral() : base() {
      FInstanceTypeHandle = typeof(RtIntegral.TRtIntegral).TypeHandle;
      // The class parent is TRtDifferential's reference, which matches the inheritance of the
      // instance type.
      FClassParent = RtDifferential.TRtDifferential.MetaTRtDifferential.Instance;
    }
    static MetaTRtIntegral() {
      Instance = new RtIntegral.TRtIntegral.MetaTRtIntegral();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof(RtIntegral.TRtIntegral).TypeHandle );
    }
    /// <summary>
    /// Lets holders of the class reference create a TRtIntegral for an owner.
    /// </summary>
    public override object Create( System.ComponentModel.Component AOwner ) {
      object result;

      result = new RtIntegral.TRtIntegral( AOwner );
      return result;
    }
  }
}
}
