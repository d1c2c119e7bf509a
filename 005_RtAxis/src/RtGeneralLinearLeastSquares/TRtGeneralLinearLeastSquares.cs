/*
 * Exposes the basis function of the FPoly fitter both as a get/set pair and as an event. No copy
 * of the handler is stored here; every read and write passes through GetBaseFn and SetBaseFn to
 * FPoly. The public accessors and the event accessors are marked Synchronized, so calls on one
 * instance run one at a time. The nested class reference chains to the custom base class's
 * reference and creates instances for an owner.
 */
namespace RtGeneralLinearLeastSquares {
using System;
using System.Runtime.CompilerServices;
using RtGDI;
using RtDataSource;
using RtGraph2D;
using RtSelPoints;
using RtAxis;
using Borland.Vcl;
using Borland.Delphi;

[TUnitNameAttribute("RtGeneralLinearLeastSquares")]
public partial class TRtGeneralLinearLeastSquares : TRtCustomGeneralLinearLeastSquares {

  internal TRtGeneralLinearFittingHandler GetBaseFn() {
    TRtGeneralLinearFittingHandler result;

    result = FPoly.get_BasisFunction();
    return result;
  }

  internal void SetBaseFn( TRtGeneralLinearFittingHandler value ) {
    FPoly.set_BasisFunction( value );
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  public TRtGeneralLinearFittingHandler get_BasisFunction() {
    TRtGeneralLinearFittingHandler result;

    result = GetBaseFn();
    return result;
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  public void set_BasisFunction( TRtGeneralLinearFittingHandler value ) {
    SetBaseFn( value );
  }

  /// <summary>
  /// Only one basis function is held, so add replaces any current handler instead of joining a
  /// list. Adding a second handler discards the first.
  /// </summary>
  public event TRtGeneralLinearFittingHandler BasisFunction {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add {
      this.set_BasisFunction(value);
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove {
      // A handler is cleared only when the delegate being removed equals the current one. Removing
      // any other delegate changes nothing.
      if (object.Equals(this.get_BasisFunction(), value)) {
        this.set_BasisFunction(null);
      }
    }
  }

  /// <summary>
  /// Makes sure the unit class's class constructor has run before this type is used.
  /// </summary>
  static TRtGeneralLinearLeastSquares() {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof(RtGeneralLinearLeastSquares.Units.RtGeneralLinearLeastSquares).TypeHandle );
  }

  public TRtGeneralLinearLeastSquares(System.ComponentModel.Component AOwner) : base(AOwner) {
  }

  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.ComVisible(false)]
  public partial class MetaTRtGeneralLinearLeastSquares : RtGeneralLinearLeastSquares.TRtCustomGeneralLinearLeastSquares.MetaTRtCustomGeneralLinearLeastSquares {
    /// <summary>
    /// The TRtGeneralLinearLeastSquares class reference; its own field, so that it does not
    /// overwrite MetaTRtCustomGeneralLinearLeastSquares.Instance, its class parent.
    /// </summary>
    public static new RtGeneralLinearLeastSquares.TRtGeneralLinearLeastSquares.MetaTRtGeneralLinearLeastSquares Instance;
    public MetaTRtGeneralLinearLeastSquares() : base() {
      FInstanceTypeHandle = typeof(RtGeneralLinearLeastSquares.TRtGeneralLinearLeastSquares).TypeHandle;
      // Links this class reference to MetaTRtCustomGeneralLinearLeastSquares.Instance, which forms
      // the class-parent chain.
      FClassParent = RtGeneralLinearLeastSquares.TRtCustomGeneralLinearLeastSquares.MetaTRtCustomGeneralLinearLeastSquares.Instance;
    }
    static MetaTRtGeneralLinearLeastSquares() {
      Instance = new RtGeneralLinearLeastSquares.TRtGeneralLinearLeastSquares.MetaTRtGeneralLinearLeastSquares();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof(RtGeneralLinearLeastSquares.TRtGeneralLinearLeastSquares).TypeHandle );
    }
    /// <summary>
    /// Builds a TRtGeneralLinearLeastSquares for the given owner when only the class reference is
    /// at hand.
    /// </summary>
    public override object Create( System.ComponentModel.Component AOwner ) {
      object result;

      result = new RtGeneralLinearLeastSquares.TRtGeneralLinearLeastSquares( AOwner );
      return result;
    }
  }
}
}
