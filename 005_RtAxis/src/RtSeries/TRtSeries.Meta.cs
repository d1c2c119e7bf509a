/*
 * The class reference of TRtSeries, the base of every series' nested metaclass. Part 005 spells it
 * TRtSeries.ay with the singleton mc, part 006 TRtSeries.bg with the singleton mm; neither was
 * declared. ay is the one; bg derives from it and mm holds ay's singleton, so both spellings name
 * one class reference.
 */
using System;
using System.Runtime.InteropServices;

namespace RtSeries
{
	public partial class TRtSeries
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class ay : Borland.Delphi.__na21253d601aa31a4612b438b
		{
			public static TRtSeries.ay mc;

			public ay()
			{
				FInstanceTypeHandle = typeof(TRtSeries).TypeHandle;
			}

			static ay()
			{
				mc = new TRtSeries.ay();
			}

			/// <summary>
			/// The virtual constructor the series metaclasses override: a new series of the
			/// referenced class, owned by AOwner.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return new TRtSeries(AOwner);
			}
		}

		/// <summary>
		/// Part 006's name for the same class reference (TRtCustomOHLC.dw derives from it).
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class bg : TRtSeries.ay
		{
			public static TRtSeries.ay mm;

			static bg()
			{
				mm = TRtSeries.ay.mc;
			}
		}
	}
}
