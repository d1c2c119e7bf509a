/*
 * Adds no members beyond a constructor, so its behaviour comes from the least-squares base class.
 * Its static constructor first runs the RtPolynomial unit's static constructor.
 */
namespace RtPolynomial {
    
    [Borland.Delphi.TUnitName("RtPolynomial")]
    public class TRtPolynomialCalculation : RtGeneralLinearLeastSquares.TRtCustomGeneralLinearLeastSquaresCalculation {
        static TRtPolynomialCalculation() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtPolynomial.Units.RtPolynomial).TypeHandle);
        }
        public TRtPolynomialCalculation() : 
                base() {
        }
    }
}
