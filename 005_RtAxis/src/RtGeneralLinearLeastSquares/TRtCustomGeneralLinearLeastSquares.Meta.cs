/*
 * TRtCustomGeneralLinearLeastSquares.MetaTRtCustomGeneralLinearLeastSquares: the name under which
 * TRtGeneralLinearLeastSquares' metaclass derives from the class reference of
 * TRtCustomGeneralLinearLeastSquares, which that class declares as ed. ed is the one;
 * MetaTRtCustomGeneralLinearLeastSquares derives from it and adds what its subclass uses: the
 * singleton Instance and the creator under the name Create, which the hashed creator calls, so an
 * override of either builds the subclass.
 */
using System;
using System.Runtime.InteropServices;

namespace RtGeneralLinearLeastSquares
{
	public partial class TRtCustomGeneralLinearLeastSquares
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class MetaTRtCustomGeneralLinearLeastSquares : TRtCustomGeneralLinearLeastSquares.ed
		{
			/// <summary>
			/// The TRtCustomGeneralLinearLeastSquares class reference: the declared ed's singleton
			/// pf. MetaTRtGeneralLinearLeastSquares keeps its own Instance.
			/// </summary>
			public static TRtCustomGeneralLinearLeastSquares.ed Instance;

			static MetaTRtCustomGeneralLinearLeastSquares()
			{
				Instance = TRtCustomGeneralLinearLeastSquares.ed.pf;
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return Create(AOwner);
			}

			public virtual object Create(System.ComponentModel.Component AOwner)
			{
				return new TRtCustomGeneralLinearLeastSquares(AOwner);
			}
		}
	}
}
