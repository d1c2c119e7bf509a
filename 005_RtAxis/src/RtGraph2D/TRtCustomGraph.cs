/*
 * State fields shared by the graph's methods: background caching flags, caption layout values, the
 * update nesting count and owned lists freed in Destroy.
 */
namespace RtGraph2D
{
	public partial class TRtCustomGraph
	{
		internal bool FDoBackGnd;
		internal Borland.Vcl.TBitmap FBackground;
		internal Borland.Vcl.TAlignment FCaptionAlignment;
		internal float FCaptionDistanceAfter;
		internal float FCaptionDistanceBefore;
		internal bool FCaptionVisible;
		internal bool FOnce;
		internal bool FCaptionSet;
		internal int FBackColor;
		internal TRtSmoothingMode FSmoothingMode;
		/// <summary>
		/// Nesting depth from BeginUpdate and EndUpdate; Updating is true only while it is above
		/// zero.
		/// </summary>
		internal int FUpdateCount;

		protected internal bool FDoingImage;
		protected internal bool FRecalculate;
		protected internal bool FSetting;
		protected internal Borland.Vcl.TTimer FPollingTimer;

		public bool FStoreIncludingBarCaptions;

		public RtRichLabel.TRtRichCaptionRec FTitleRec;
		public Borland.Vcl.TList FObjectsToUpdate;
		public Borland.Vcl.TList FRelatedLegends;
	}
}
