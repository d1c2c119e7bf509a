/*
 * Class references of the markers, which the graph unit reads to re-create a marker by its class
 * name: each is a control class reference whose one instance the static field holds.
 */
namespace RtMarkers
{
	public partial class TRtHorizontalMarker
	{
		public class cz : Borland.Vcl.TControl.__n4ca8c4fc9c8d6b046098b255
		{
			public static readonly cz oc = new cz();
			public cz() { FInstanceTypeHandle = typeof(TRtHorizontalMarker).TypeHandle; }
		}
	}

	public partial class TRtVerticalMarker
	{
		public class cs : Borland.Vcl.TControl.__n4ca8c4fc9c8d6b046098b255
		{
			public static readonly cs nv = new cs();
			public cs() { FInstanceTypeHandle = typeof(TRtVerticalMarker).TypeHandle; }
		}
	}

	public partial class TRtCrossHair
	{
		public class da : Borland.Vcl.TControl.__n4ca8c4fc9c8d6b046098b255
		{
			public static readonly da od = new da();
			public da() { FInstanceTypeHandle = typeof(TRtCrossHair).TypeHandle; }
		}
	}

	public partial class TRtLabelWithArrowMarker
	{
		public class cu : Borland.Vcl.TControl.__n4ca8c4fc9c8d6b046098b255
		{
			public static readonly cu nx = new cu();
			public cu() { FInstanceTypeHandle = typeof(TRtLabelWithArrowMarker).TypeHandle; }
		}
	}
}
