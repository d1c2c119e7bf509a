/*
 * Turns an interpolation into a plot of its first derivative. GetY asks the shared FInterpolation
 * object for the slope at each x. Minima and maxima come from that object's differential extrema,
 * and GetFormula picks a localized caption that depends on the interpolation method.
 * SetDefaultAxis ties the curve to the graph's primary X axis and looks for a free vertical Y
 * axis. At design time, if none is found, it offers to create one. The nested class reference
 * links to TRtInterpolation's reference and builds new instances for an owner.
 */
namespace RtDifferential {
using System;
using System.Diagnostics.CodeAnalysis;
using Borland.Delphi;
using Borland.Vcl;
using RtIntfce;
using RtGraph2D;
using RtDataSource;
using RtInterpolation;
using RtAxis;
using RtRichLabel;
using RtInterpolationCalculations;
using RtRangeProperty;
using RtLocalize;
using RtIO;
using Borland.Vcl.Units;

[TUnitNameAttribute("RtDifferential")]
public partial class TRtDifferential : TRtInterpolation {

  [return: TRtRichCaption]
  protected internal override string GetFormula() {
    // The default is null, so an interpolation method that has no case below returns a null
    // formula.
    string result=default(string);

    // The enum is compared as an int ordinal. Any method not listed falls through, leaving result
    // unchanged.
    switch ( checked((int)FInterpolation.InterpolationMethod) ) {
      case (int)TRtInterpolationMethod.Akima: {
        result = RtLocalize.Units.RtLocalize.sAkimaDiff;
        break;
      }
      case (int)TRtInterpolationMethod.CubicSpline: {
        result = RtLocalize.Units.RtLocalize.sNormalSplineDiff;
        break;
      }
      case (int)TRtInterpolationMethod.ApproximativeSpline: {
        result = RtLocalize.Units.RtLocalize.sApproxSplineDiff;
        break;
      }
    }

    return result;
  }

  protected internal override TRtDoublePoint[] GetMinima() {
    TRtDoublePoint[] result;

    // The extrema of the derivative are not computed here; they are read from the interpolation
    // object.
    result = FInterpolation.DifferentialMinima;
    return result;
  }

  protected internal override TRtDoublePoint[] GetMaxima() {
    TRtDoublePoint[] result;

    result = FInterpolation.DifferentialMaxima;
    return result;
  }

  public override double GetY( double AtX ) {
    double result;

    // Each plotted point is the slope of the interpolated data at AtX, so this curve shows the
    // first derivative.
    result = FInterpolation.Slope( AtX );
    return result;
  }

  public override void SetDefaultAxis( TRtGraph2D FromGraph ) {
    TRtAxis lAxis;

    // The X axis is shared with the primary axis, so derivative values line up with the source
    // curve along x.
    XAxis = FromGraph.PrimaryXAxis;
    {
      int _indx=0;
      // The loop covers indexes 0 to ControlCount-1. With no controls, _stop is -1 and the guard
      // below skips the do-while entirely.
      int _stop=checked(FromGraph.ControlCount - 1);
      if (_indx<=_stop)
      do {
        // Takes the first control that is a TRtAxis, is not the primary Y axis, is vertical and is
        // not a slave axis. If none matches, YAxis keeps its previous value.
        if ( ( FromGraph.get_Controls(_indx) != FromGraph.PrimaryYAxis ) && ( FromGraph.get_Controls(_indx) is TRtAxis ) && ( (TRtAxis)FromGraph.get_Controls(_indx) ).Horizontal == false && ( (TRtAxis)FromGraph.get_Controls(_indx) ).IsSlaveAxis == false ) {
          YAxis = (RtAxis.TRtAxis)FromGraph.get_Controls(_indx);
          break;
        }
        {
          _indx++;
        };
      } while (!(_indx>_stop));
    }
    // The user is asked only at design time and only while YAxis is still null. At run time a null
    // YAxis stays null.
    if ( ( YAxis == null ) && ( ( (int)TComponentHelper.get_ComponentState( this ) & (int)TComponentState.csDesigning ) != 0 ) ) {
      // Confirming creates a new axis; any other answer falls back to the primary Y axis.
      if ( Dialogs.MessageDlg( RtLocalize.Units.RtLocalize.sNoSecondaryAxis, TMsgDlgType.mtConfirmation, TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo, 0 ) == 6 ) {
        // The graph's owner owns the new axis, while the graph itself becomes its Parent.
        lAxis = new TRtAxis( TComponentHelper.get_Owner( FromGraph ) );
        lAxis.Left = FromGraph.Width;
        // The axis sits at the graph's right edge, halfway down. A Height of 301 gives Top 150
        // through integer division.
        lAxis.Top = checked(FromGraph.Height / 2);
        lAxis.Parent = FromGraph;
        lAxis.Name = RtIO.Units.RtIO.UniqueName( TComponentHelper.get_Owner( FromGraph ), "YAxis" );
        lAxis.Caption = "2nd Y-Axis";
        lAxis.Calculate();
        lAxis.Modified();
        YAxis = lAxis;
      }
      else {
        YAxis = FromGraph.PrimaryYAxis;
      }
    }
  }

  /// <summary>
  /// Forces the class constructor of the unit class RtDifferential.Units.RtDifferential to run
  /// before any TRtDifferential is used.
  /// </summary>
  static TRtDifferential() {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof(RtDifferential.Units.RtDifferential).TypeHandle );
  }

  public TRtDifferential(System.ComponentModel.Component AOwner) : base(AOwner) {
  }

  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  [System.CLSCompliantAttribute(false)]
  public partial class MetaTRtDifferential : RtInterpolation.TRtInterpolation.MetaTRtInterpolation {
    /// <summary>
    /// The TRtDifferential class reference; its own field, so that it does not overwrite
    /// MetaTRtInterpolation.Instance, its class parent.
    /// </summary>
    public static new RtDifferential.TRtDifferential.MetaTRtDifferential Instance;
    public MetaTRtDifferential() : base() {
      FInstanceTypeHandle = typeof(RtDifferential.TRtDifferential).TypeHandle;
      // Chains this class reference to TRtInterpolation's, so class-parent queries walk from
      // TRtDifferential to TRtInterpolation.
      FClassParent = RtInterpolation.TRtInterpolation.MetaTRtInterpolation.Instance;
    }
    static MetaTRtDifferential() {
      Instance = new RtDifferential.TRtDifferential.MetaTRtDifferential();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof(RtDifferential.TRtDifferential).TypeHandle );
    }
    /// <summary>
    /// Lets code that holds only the class reference create a TRtDifferential for a given owner.
    /// </summary>
    public override object Create( System.ComponentModel.Component AOwner ) {
      object result;

      result = new RtDifferential.TRtDifferential( AOwner );
      return result;
    }
  }
}
}
