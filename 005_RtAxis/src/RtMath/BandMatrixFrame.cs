/*
 * Holds the integers SubDiags, n and SuperDiags together; Auto layout lets the runtime reorder
 * these fields.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi.Classes;

namespace RtMath
{
	[StructLayout(LayoutKind.Auto)]
	internal struct BandMatrixFrame
	{
		#region Variable
		public Int32 SubDiags;
		public Int32 n;
		public Int32 SuperDiags;
		#endregion
	}
}
