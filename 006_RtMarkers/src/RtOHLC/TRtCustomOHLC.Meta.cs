/*
 * TRtCustomOHLC.dq: part 005's name (RtOHLC.cs: TRtOHLC.dr and TRtCandleSticks.ds derive from it)
 * for the class reference of TRtCustomOHLC that part 006 declares as TRtCustomOHLC.dw. dw is the
 * one; dq derives from it, adding only the singleton ou that the subclasses read.
 */
using System;
using System.Runtime.InteropServices;

namespace RtOHLC
{
	public partial class TRtCustomOHLC
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class dq : TRtCustomOHLC.dw
		{
			/// <summary>
			/// The TRtCustomOHLC class reference, an instance of the declared dw (dw's own
			/// singleton field pc is not declared yet).
			/// </summary>
			public static TRtCustomOHLC.dw ou;

			static dq()
			{
				ou = new TRtCustomOHLC.dw();
			}
		}
	}
}
