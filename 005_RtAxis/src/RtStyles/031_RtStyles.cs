/*
 * Declares three gradient styles and a parameterless callback delegate named ModifiedCallback.
 */
using Borland.Delphi;

namespace RtStyles
{
	public enum TRtGradientStyle : byte { Linear, Radial, Elliptical };

	public delegate void ModifiedCallback();
}
