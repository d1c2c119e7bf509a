/*
 * Provides a polynomial least-squares series that inherits all fitting from
 * TRtCustomGeneralLinearLeastSquares; its own code builds the formula caption. A nested class lets
 * the framework create TRtPolynomial instances from a class reference.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Units;
using System.ComponentModel;
namespace RtPolynomial
{
using RtGeneralLinearLeastSquares;
using RtRichLabel;
using System.Runtime.CompilerServices;

// Polynomial of various orders.
[Borland.Delphi.TUnitName("RtPolynomial")]
public partial class TRtPolynomial : TRtCustomGeneralLinearLeastSquares 
{
	public TRtPolynomial( Component AOwner ) : base(AOwner) {
	}
	
	[return: TRtRichCaption]
	protected internal override string GetFormula() {
		string Result = null;
		int I = 0;
		int CheckOrder = 0;
		Result = "Y=a+bX";
		I = 2;
		// Orders below 6 list every term. Higher orders list terms up to power 4, then "+...+" and
		// the last term. For example, Order 8 shows powers 2, 3 and 4 and then power 8. With Order
		// 1 or less the loop is skipped and the caption stays "Y=a+bX".
		if ( Order < 6 ) {
			CheckOrder = Order;
		} else {
			CheckOrder = 4;
		}
		if ( I <= CheckOrder ) {do {
			// Each term takes its coefficient name from IndexToAlphabet(I+1), lowercased, with the
			// power placed between \+ markers.
			Result = Result+"+"+SysUtils.LowerCase(RtStringFunctions.Units.RtStringFunctions.IndexToAlphabet(I+1))+"X\\+"+SysUtils.IntToStr(I)+"\\+";
			I++;
		} while ( ! (I > CheckOrder) );}
		if ( Order > 5 ) {
			Result += "+...+"+SysUtils.LowerCase(RtStringFunctions.Units.RtStringFunctions.IndexToAlphabet(Order+1))+"X\\+"+SysUtils.IntToStr(Order)+"\\+";
		}
		return Result;
	}
	
	[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
	public class TRtPolynomialMeta : TRtCustomGeneralLinearLeastSquares.ed
	{
		/// <summary>
		/// The TRtPolynomial class reference, which the graph unit reads to match stored series
		/// types.
		/// </summary>
		public static TRtPolynomialMeta pe;
		
		static TRtPolynomialMeta() {
			pe = new TRtPolynomialMeta();
			RuntimeHelpers.RunClassConstructor(typeof(TRtPolynomial).TypeHandle);
		}
		
		/// <summary>
		/// Records TRtPolynomial's type handle and the parent class reference used by the class
		/// hierarchy.
		/// </summary>
		public TRtPolynomialMeta() : base() {
			FInstanceTypeHandle = typeof(TRtPolynomial).TypeHandle;
			FClassParent = TRtCustomGeneralLinearLeastSquares.ed.pf;
		}
		
		public override object __n44d8890f883820620ec58307( Component AOwner ) {
			object Result = new TRtPolynomial(AOwner);
			return Result;
		}
	}
}

} // namespace RtPolynomial
