/*
 * Public face of the general linear least-squares calculation. It republishes the protected
 * BasisFunction event and its accessors, forwarding each call to the base class, so callers can
 * attach the basis handler that Calculate evaluates.
 */
using System.ComponentModel;
using RtGeneralLinearLeastSquares;
namespace RtGeneralLinearLeastSquares
{
    [Borland.Delphi.TUnitName("RtGeneralLinearLeastSquares")]
    public class TRtGeneralLinearLeastSquaresCalculation: TRtCustomGeneralLinearLeastSquaresCalculation
    {
        [BrowsableAttribute(false)]
        public event TRtGeneralLinearFittingHandler BasisFunction {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add => base.BasisFunction += value;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove => base.BasisFunction -= value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TRtGeneralLinearFittingHandler get_BasisFunction()
        {
            TRtGeneralLinearFittingHandler result = (base.get_BasisFunction());
            return result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_BasisFunction(TRtGeneralLinearFittingHandler Value)
        {
            base.set_BasisFunction(Value);
        }

        /// <summary>
        /// Runs the RtGeneralLinearLeastSquares unit class's static constructor before this type is
        /// first used.
        /// </summary>
        static TRtGeneralLinearLeastSquaresCalculation()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtGeneralLinearLeastSquares.Units.RtGeneralLinearLeastSquares).TypeHandle);
        }
    }
}
