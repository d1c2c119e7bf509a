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
			/// The TRtInterpolation class reference, an instance of the declared eg. A subclass
			/// that assigns its own Instance needs its own field (MetaTRtDifferential and
			/// MetaTRtIntegral assign one, not declared yet), or it overwrites this one.
			/// </summary>
			public static TRtInterpolation.eg Instance;

			static MetaTRtInterpolation()
			{
				Instance = new TRtInterpolation.eg();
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
