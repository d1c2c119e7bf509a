/*
 * Pairs a function's identifier and comment text with its one-parameter delegate, after running
 * the unit's class constructor.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
namespace RtParseFkt
{
	[StructLayout(LayoutKind.Auto)]
	public struct TRtFunctionRec
	{
		public string Id;
		public string Comment;
		public TRtOnePrmFunction AFunction;
		static TRtFunctionRec()
		{
			RuntimeHelpers.RunClassConstructor(typeof(RtParseFkt.Units.RtParseFkt).TypeHandle);
		}
	}
}
