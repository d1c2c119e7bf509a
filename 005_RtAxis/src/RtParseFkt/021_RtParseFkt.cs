/*
 * Declares the argument kinds and the delegate shapes that supply values: parameterless double and
 * string getters, an index-based array getter, and one- and two-parameter double functions;
 * TermFrame holds one string.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Classes;

namespace RtParseFkt
{
	public enum TRtArg : byte { Constant, Getter, DoubleArray, OnePrm, TwoPrm };

	public delegate double TRtDoubleGetter();

	public delegate double TRtArrayValGetter(int Idx);

	[return: RtRichLabel.TRtRichCaption()]
	public delegate String TRtStringGetter();

	public delegate double TRtOnePrmFunction(double One);

	public delegate double TRtTwoPrmFunction(double One, double Two);

	[StructLayout(LayoutKind.Auto)]
	internal struct TermFrame
	{
		#region Variable
		public String Term;
		#endregion
	}
}
