/*
 * Declares a callback that receives one color as an Int32 marked with TRtColor.
 */
using System;
using Borland.Delphi;

namespace RtTuneColorsFm
{
	public delegate void SetColorsCallback([RtGDI.TRtColor()] Int32 Value);
}
