/*
 * The class reference of TRtSingleVector, the Self type of its class methods (ClassName,
 * ClassParent, ...).
 */
using System;
using System.Runtime.InteropServices;

namespace RtVectors
{
	public partial class TRtSingleVector
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class bs : Borland.Delphi.__na21253d601aa31a4612b438b
		{
			public bs()
			{
				FInstanceTypeHandle = typeof(TRtSingleVector).TypeHandle;
			}
		}
	}
}
