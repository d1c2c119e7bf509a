/*
 * TRtCustomOHLC.dq: part 005's name (RtOHLC.cs: TRtOHLC.dr and TRtCandleSticks.ds derive from it)
 * for the class reference of TRtCustomOHLC that part 006 declares as TRtCustomOHLC.dw. dw is the
 * one; dq derives from it, adding only the singleton ou that the subclasses read, which holds dw's
 * singleton pc.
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
			/// The TRtCustomOHLC class reference: dw's singleton pc.
			/// </summary>
			public static TRtCustomOHLC.dw ou;

			static dq()
			{
				ou = TRtCustomOHLC.dw.pc;
			}
		}
	}
}
