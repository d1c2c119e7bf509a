/*
 * TRtInterpolation.MetaTRtInterpolation: the name under which TRtDifferential's metaclass
 * derives from the class reference of TRtInterpolation, which TRtInterpolation declares as eg.
 * eg is the one; MetaTRtInterpolation derives from it and adds what its subclasses use: the
 * singleton Instance and the creator under the name Create, which the hashed creator calls, so an
 * override of either builds the subclass.
 */
using System;
using System.Runtime.InteropServices;

namespace RtInterpolation
{
	public partial class TRtInterpolation
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class MetaTRtInterpolation : TRtInterpolation.eg
		{
			/// <summary>
			/// The TRtInterpolation class reference: the declared eg's singleton pi.
			/// MetaTRtDifferential and MetaTRtIntegral keep their own Instance.
			/// </summary>
			public static TRtInterpolation.eg Instance;

			static MetaTRtInterpolation()
			{
				Instance = TRtInterpolation.eg.pi;
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return Create(AOwner);
			}

			public virtual object Create(System.ComponentModel.Component AOwner)
			{
				return new TRtInterpolation(AOwner);
			}
		}
	}
}
