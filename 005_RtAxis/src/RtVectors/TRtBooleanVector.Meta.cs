/*
 * The class reference of TRtBooleanVector, the Self type of its class methods (ClassName,
 * ClassParent, ...). Those methods cast Self to TClass, so it derives from the stand-in's TClass.
 */
using System;
using System.Runtime.InteropServices;

namespace RtVectors
{
	public partial class TRtBooleanVector
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class MetaClass : Borland.Delphi.TClass
		{
			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TRtBooleanVector).TypeHandle;
			}
		}
	}
}
