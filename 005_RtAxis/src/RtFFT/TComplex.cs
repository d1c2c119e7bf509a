/*
 * Holds one complex number as separate real and imaginary doubles, and the Fourier calculation
 * uses arrays of it as its transform buffer.
 */
using Borland.Delphi.System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.Classes;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.Menus;
using Borland.Vcl.GraphicEx;
using Borland.Vcl.ComCtrls;
using Borland.Vcl.Dialogs;
using Borland.Vcl.Forms;
using Borland.Vcl.Buttons;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.Controls;
using Borland.Vcl.Graphics;
using Borland.Delphi.Windows;
using Borland.Vcl.Types;

namespace RtFFT
{
	/// <summary>
	/// Auto layout leaves the field order in memory to the runtime.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	public struct TComplex
	{
		public double Re;
		public double Im;
	}
	
}
