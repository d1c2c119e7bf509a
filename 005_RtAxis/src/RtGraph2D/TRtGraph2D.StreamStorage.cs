/*
 * Saves and restores a TRtGraph2D in a binary stream. WriteTo writes the graph's reference,
 * optionally its data vectors, then counted blocks of named axes, related series, related legends
 * and movable markers, and then the graph's own layout, caption, zoom, grid, gradient and frame
 * settings. ReadFrom reads the same sequence in the same order and resolves each child by its
 * reference string, creating it when no component has that reference. The two methods must stay in
 * lockstep byte for byte. The trailing settings sit behind flag bytes, and ReadFrom reads each
 * such section only when its flag is true.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using System.Drawing;
using RtIO.Units;
using RtTypes.Units;
using RtCast.Units;
using RtZoom.Units;
using RtAxis.Units;
using RtStyles.Units;
using RtLinElements.Units;
using RtAreElements.Units;
using RtPlaElements.Units;
using RtVectors.Units;
using RtSeries.Units;
using RtSummary.Units;
using RtBools.Units;
using RtBarSeries.Units;
using RtFigSeries.Units;
using RtFreeSeries.Units;
using RtStatSeries.Units;
using RtNumCast.Units;
using RtColors.Units;
using RtFlags.Units;
using RtMarkers.Units;
using RtBarMarkers.Units;
using RtHMarkers.Units;
using RtHVMarkers.Units;
using RtVMarkers.Units;
using RtPointMarkers.Units;
using RtLegend.Units;
using RtLeMarkers.Units;
using RtMetafiles.Units;
using RtCustomGraph.Units;
using RtAxis;
using RtVectors;
using RtSeries;
using RtLegend;
using RtMarkers;
using RtZoom;
using RtCustomGraph;

namespace RtGraph2D {
	  public partial class TRtGraph2D : TRtCustomGraph {
	
		    /// <summary>
		    /// Writes the whole graph. Child records are written by each child's own WriteTo,
		    /// between count prefixes that ReadFrom uses to size its loops.
		    /// </summary>
		    public override void WriteTo(TStream Stream, bool IncludeValues = false) {
		    	int i, j;
		    	bool r;
		    	TList vl;
		    	// Children written below can see this field. It is set to true again before the
		    	// data area frame, so it is true after every call regardless of IncludeValues.
		    	FStoreIncludingBarCaptions = IncludeValues;
		    
		    	RtIO.Units.RtIO.StringToStream(Stream, RtIO.Units.RtIO.GetComponentRef(this));
		    	// This byte decides on read whether a vectors block follows. ReadFrom also keeps
		    	// it and passes it to every axis reader.
		    	Stream.Write(IncludeValues, 1);
		    	if (IncludeValues) {
		    		// The list is created for this call and freed in the finally block even if a
		    		// vector write throws.
		    		vl = GetVectorsList();
		    		try {
		    			i = vl.Count;
		    			Stream.Write(i, 4);
		    			for (j = 0; j <= vl.Count - 1; j++) {
		    				(vl.get_Items(j) as TRtDoubleVector).WriteTo(Stream);
		    			}
		    		}
		    		finally {
		    			vl.Free();
		    		}
		    	}
		    	// Counting runs before writing because the reader needs the count first. Both
		    	// loops must use the same filter: with three axes, one unnamed, the count is 2 and
		    	// exactly two axis records follow.
		    	i = 0;
		    	for (j = 0; j <= ControlCount - 1; j++) {
		    		if ((object)get_Controls(j) is TRtAxis && get_Controls(j).Name != "") {
		    			i++;
		    		}
		    	}
		    	Stream.Write(i, 4);
		    	for (j = 0; j <= ControlCount - 1; j++) {
		    		if ((object)get_Controls(j) is TRtAxis && get_Controls(j).Name != "") {
		    			((object)get_Controls(j) as TRtAxis).WriteTo(Stream);
		    		}
		    	}
		    
		    	i = 0;
		    	// The same count-then-write pattern for related series, skipping unnamed ones.
		    	for (j = 0;j <= FRelatedSeries.Count - 1; j++) {
		    		if ((FRelatedSeries.get_Items(j) as TRtSeries).Name != "") {
		    			i++;
		    		}
		    	}
		    	Stream.Write(i, 4);
		    	for (j = 0; j <= FRelatedSeries.Count - 1; j++) {
		    		if ((FRelatedSeries.get_Items(j) as TRtSeries).Name != "") {
		    			(FRelatedSeries.get_Items(j) as TRtSeries).WriteTo(Stream);
		    		}
		    	}
		    
		    	i = 0;
		    	for (j = 0; j <= FRelatedLegends.Count - 1; j++) {
		    		if (((TControl)(FRelatedLegends.get_Items(j) as TRtLegend)).Name != "") {
		    			i++;
		    		}
		    	}
		    	Stream.Write(i, 4);
		    	for (j = 0; j <= FRelatedLegends.Count - 1; j++) {
		    		if (((TControl)(FRelatedLegends.get_Items(j) as TRtLegend)).Name != "") {
		    			(FRelatedLegends.get_Items(j) as TRtLegend).WriteTo(Stream);
		    		}
		    	}
		    
		    	// Movable markers are taken from the child controls, not from a list, and are
		    	// filtered by name like the axes.
		    	i = 0;
		    	for (j = 0; j <= ControlCount - 1; j++) {
		    		if ((object)get_Controls(j) is TRtMovable && get_Controls(j).Name != "") {
		    			i++;
		    		}
		    	}
		    	Stream.Write(i, 4);
		    	for (j = 0; j <= ControlCount - 1; j++) {
		    		if ((object)get_Controls(j) is TRtMovable && get_Controls(j).Name != "") {
		    			((object)get_Controls(j) as TRtMovable).WriteTo(Stream);
		    		}
		    	}
		    
		    	// Fixed-layout block: the byte sizes here must match the reads in ReadFrom one for
		    	// one.
		    	Stream.Write(Visible, 1);
		    	// The anchors set is squeezed into a single byte and cast straight back to
		    	// TAnchors on read.
		    	Stream.Write((byte)(int)Anchors, 1);
		    	Stream.Write((byte)Align, 1);
		    	Stream.Write(Top, 4);
		    	Stream.Write(Left, 4);
		    	Stream.Write(Width, 4);
		    	Stream.Write(Height, 4);
		    	Stream.Write((byte)BorderStyle, 1);
		    	RtIO.Units.RtIO.StringToStream(Stream, this.Hint);
		    	Stream.Write(ParentShowHint, 1);
		    	Stream.Write(ShowHint, 1);
		    	// Four bytes per color, matching the int reads into BackColor and DataAreaColor.
		    	Stream.Write((long)FBackColor, 4);
		    	Stream.Write((long)FDataAreaColor, 4);
		    	Stream.Write(FZeroOrigin, 1);
		    	// Primary axes are stored as reference strings, not as axis data. The axes
		    	// themselves were already written in the counted block above.
		    	RtIO.Units.RtIO.StringToStream(Stream, RtIO.Units.RtIO.GetComponentRef(FPrimaryXAxis));
		    	RtIO.Units.RtIO.StringToStream(Stream, RtIO.Units.RtIO.GetComponentRef(FPrimaryYAxis));
		    	Stream.Write(FDistanceBorderAxisTop, 4);
		    	Stream.Write(FDistanceBorderAxisBottom, 4);
		    	Stream.Write(FDistanceBorderAxisLeft, 4);
		    	Stream.Write(FDistanceBorderAxisRight, 4);
		    	// Caption uses the encode routine while Hint uses the plain string routine, so
		    	// ReadFrom must use DecodeFromStream at the same place.
		    	RtIO.Units.RtIO.EncodeToStream(Stream, Caption);
		    	Stream.Write((byte)FCaptionAlignment, 1);
		    	// The title font color is written here and read back as CaptionColor.
		    	Stream.Write((long)FTitleRec.Font.FillColor, 4);
		    	Stream.Write(FCaptionDistanceBefore, 4);
		    	Stream.Write(FCaptionDistanceAfter, 4);
		    	RtIO.Units.RtIO.ToStream(Stream, Font);
		    	Stream.Write(FZoom.Auto, 1);
		    	Stream.Write(FZoom.OptimizeSeries, 1);
		    	Stream.Write(FZoom.BackOnClickBeside, 1);
		    	Stream.Write(FZoom.ResetOnDoubleClickBeside, 1);
		    	Stream.Write(FZoom.ResetOnRightBottomLeftTopFrame, 1);
		    	Stream.Write(FZoom.HScrollbarVisible, 1);
		    	Stream.Write(FZoom.VScrollbarVisible, 1);
		    	Stream.Write((byte)(int)FZoom.StartZoom, 1);
		    	Stream.Write((byte)(int)FZoom.StartPanning, 1);
		    	RtIO.Units.RtIO.ToStream(Stream, FMajorGridHorizontal);
		    	RtIO.Units.RtIO.ToStream(Stream, FMajorGridVertical);
		    	RtIO.Units.RtIO.ToStream(Stream, FMinorGridHorizontal);
		    	RtIO.Units.RtIO.ToStream(Stream, FMinorGridVertical);
		    	// Each true flag tells ReadFrom that the following section is present. The reader
		    	// nests these checks, so a false flag stops reading of everything after it.
		    	r = true;
		    	Stream.Write(r, 1);
		    	RtIO.Units.RtIO.ToStream(Stream, this.BackgroundGradient);
		    	RtIO.Units.RtIO.ToStream(Stream, DataAreaGradient);
		    	r = true;
		    	Stream.Write(r, 1);
		    	Stream.Write((byte)FZoom.BufferType, 1);
		    	r = true;
		    	Stream.Write(r, 1);
		    	Stream.Write(FCaptionVisible, 1);
		    	r = true;
		    	Stream.Write(r, 1);
		    	FStoreIncludingBarCaptions = true;
		    	RtIO.Units.RtIO.ToStream(Stream, FDataAreaFrame);
		    	r = true;
		    	Stream.Write(r, 1);
		    	Stream.Write(FZoom.FBackOnRightBottomLeftTopFrame, 1);
		    	// Read and discarded as the last byte by ReadFrom.
		    	r = false; // due to backward compatibility
		    	Stream.Write(r, 1);
		    }
		    /// <summary>
		    /// Rebuilds the graph from a stream written by WriteTo. Existing children with matching
		    /// references are reused, and missing ones are created.
		    /// </summary>
		    public override void ReadFrom(TStream Stream) {
		    	int i;
		    	long j;
		    	string ts, rs;
		    	int vi = 0;
		    	bool v = false;
		    	TRtDoubleVector Dv;
		    	TRtAxis AxesTag;
		    	byte smb = 0;
		    	float f = 0;
		    	object vo;
		    	TRtSeries Serie = default(TRtSeries);
		    	TRtLegend RelLegend;
		    	TRtMovable Marker;
		    	// FLoding and BeginUpdate bracket the whole load. They are cleared and ended only
		    	// at the very end.
		    	FLoding = true;
		    	BeginUpdate();
		    	int vp;
		    	// VectorsList
		    	rs = RtIO.Units.RtIO.StringFromStream(Stream);
		    	// v holds the include-values flag until the axes loop, which passes it on. Nothing
		    	// may reuse v in between.
		    	Stream.Read(ref v, 1);
		    	if (v) {
		    		Stream.Read(ref vi, 4); // number
		    		for (i = 0; i <= vi - 1; i++) {
		    			// The position before the reference is saved so the stream can be rewound
		    			// after lookup. Each vector's ReadFrom then reads its own reference again.
		    			j = Stream.Position;
		    			rs = RtIO.Units.RtIO.StringFromStream(Stream);
		    			if (rs != "") {
		    				Dv = RtIO.Units.RtIO.GetComponentFromRef(rs) as TRtDoubleVector;
		    				if (Dv == null) {
		    					// The new vector takes its owner and name from the reference, so a
		    					// later lookup of the same reference finds it.
		    					Dv = new TRtDoubleVector(RtIO.Units.RtIO.RefOwner(rs));
		    					Dv.Name = RtIO.Units.RtIO.ComponentName(rs);
		    				}
		    				Stream.Position = j;
		    				Dv.ReadFrom(Stream);
		    			}
		    		}
		    	}
		    
		    	// Axes
		    	Stream.Read(ref vi, 4); // number
		    	for (i = 0; i <= vi - 1; i++) {
		    		j = Stream.Position;
		    		rs = RtIO.Units.RtIO.StringFromStream(Stream);
		    		if (rs != "") {
		    			AxesTag = RtIO.Units.RtIO.GetComponentFromRef(rs) as TRtAxis;
		    			if (AxesTag == null) {
		    				// New axes are also parented to this graph so they become child
		    				// controls, which WriteTo scans.
		    				AxesTag = new TRtAxis(RtIO.Units.RtIO.RefOwner(rs));
		    				((TControl)AxesTag).Name = RtIO.Units.RtIO.ComponentName(rs);
		    				((TControl)AxesTag).Parent = this;
		    			}
		    			Stream.Position = j;
		    			AxesTag.ReadFrom(Stream, v);
		    		}
		    	}
		    
		    	// Series
		    	FRelatedSeries.Clear();
		    	// FRelatedSeries is cleared first, so afterwards it holds only the series listed
		    	// in the stream.
		    	Stream.Read(ref vi, 4); // number
		    	for (i = 0; i <= vi - 1; i++) {
		    		j = Stream.Position;
		    		// A series record starts with its class name and then its reference.
		    		ts = RtIO.Units.RtIO.StringFromStream(Stream);
		    		rs = RtIO.Units.RtIO.StringFromStream(Stream);
		    		if (rs != "") {
		    			Serie = RtIO.Units.RtIO.GetComponentFromRef(rs) as TRtSeries;
		    			// A component with the right reference but a different class is freed.
		    			// FreeAndNil through vo leaves Serie null, so GetTypedSeries then builds
		    			// one of class ts.
		    			if (Serie != null && TRtSeries.ClassName((Serie as System.Object)) != ts) {
		    				vo = Serie;
		    				Borland.Vcl.Units.SysUtils.FreeAndNil(ref vo);
		    				Serie = vo as TRtSeries;
		    			}
		    			if (Serie == null) {
		    				Serie = RtGraph2D.Units.RtGraph2D.GetTypedSeries(ts, rs);
		    			}
		    			FRelatedSeries.Add(Serie);
		    			Stream.Position = j;
		    			// Calculate runs only after ReadFrom has loaded the series' settings.
		    			Serie.ReadFrom(Stream);
		    			Serie.Calculate();
		    		}
		    	}
		    
		    	// Legends
		    	FRelatedLegends.Clear();
		    	// FRelatedLegends is cleared first, as with the series.
		    	Stream.Read(ref vi, 4); // number
		    	for (i = 0; i <= vi - 1; i++) {
		    		j = Stream.Position;
		    		rs = RtIO.Units.RtIO.StringFromStream(Stream);
		    		if (rs != "") {
		    			RelLegend = RtIO.Units.RtIO.GetComponentFromRef(rs) as TRtLegend;
		    			if (RelLegend == null) {
		    				RelLegend = new TRtLegend(RtIO.Units.RtIO.RefOwner(rs));
		    				((TControl)RelLegend).Name = RtIO.Units.RtIO.ComponentName(rs);
		    			}
		    			Stream.Position = j;
		    
		    			RelLegend.ReadFrom(Stream);
		    
		    			// A legend that already has a parent keeps it. Only unparented legends are
		    			// placed on this graph.
		    			if (((TControl)RelLegend).Parent == null) {
		    				((TControl)RelLegend).Parent = this;
		    			}
		    			// A legend already bound to this graph is added to the list directly.
		    			// Otherwise its Graph property is assigned instead of adding it here.
		    			if (object.Equals(RelLegend.Graph, this)) {
		    				FRelatedLegends.Add(RelLegend);
		    			} else {
		    				RelLegend.Graph = this;
		    			}
		    		}
		    	}
		    
		    	// Markers
		    	for (vp = ControlCount - 1; vp >= 0; vp--) {
		    		if ((object)get_Controls(vp) is TRtMovable) {
		    			get_Controls(vp).Free();
		    		}
		    	}
		    	Stream.Read(ref vi, 4); // number
		    	for (i = 0; i <= vi - 1; i++) {
		    		j = Stream.Position;
		    		// A marker record starts with its class name and then its reference.
		    		// GetTypedMarker uses both and receives this graph.
		    		ts = RtIO.Units.RtIO.StringFromStream(Stream);
		    		rs = RtIO.Units.RtIO.StringFromStream(Stream); // name
		    		if (rs != "") {
		    			Marker = RtIO.Units.RtIO.GetComponentFromRef(rs) as TRtMovable;
		    			if (Marker == null) {
		    				Marker = RtGraph2D.Units.RtGraph2D.GetTypedMarker(ts, rs, this);
		    			}
		    			Stream.Position = j;
		    			Marker.ReadFrom(Stream);
		    		}
		    	}
		    
		    	// Reads the fixed block in WriteTo's order. Each value goes into a temporary and
		    	// is assigned through the property.
		    	Stream.Read(ref v, 1);
		    	Visible = v;
		    	Stream.Read(ref smb, 1);
		    	Anchors = (TAnchors)smb;
		    	Stream.Read(ref smb, 1);
		    	Align = (TAlign)smb;
		    	Stream.Read(ref vp, 4); // top
		    	Top = vp;
		    	Stream.Read(ref vp, 4); // left
		    	Left = vp;
		    	Stream.Read(ref vp, 4); // width
		    	Width = vp;
		    	Stream.Read(ref vp, 4); // height
		    	Height = vp;
		    	Stream.Read(ref smb, 1);
		    	BorderStyle = (TBorderStyle)smb;
		    	Hint = RtIO.Units.RtIO.StringFromStream(Stream);
		    	Stream.Read(ref v, 1);
		    	ParentShowHint = v;
		    	Stream.Read(ref v, 1);
		    	ShowHint = v;
		    	// Colors are read as 4-byte ints, matching the 4 bytes WriteTo writes.
		    	Stream.Read(ref vp, 4);
		    	BackColor = vp;
		    	Stream.Read(ref vp, 4);
		    	DataAreaColor = vp;
		    	Stream.Read(ref v, 1);
		    	ZeroOrigin = v;
		    	// The axes block has already been loaded, so these references can resolve to axes
		    	// read from this stream. An unresolved reference gives null through the as cast.
		    	PrimaryXAxis = RtIO.Units.RtIO.GetComponentFromRef(RtIO.Units.RtIO.StringFromStream(Stream)) as TRtAxis;
		    	PrimaryYAxis = RtIO.Units.RtIO.GetComponentFromRef(RtIO.Units.RtIO.StringFromStream(Stream)) as TRtAxis;
		    	// The four border distances are read as 4-byte floats.
		    	Stream.Read(ref f, 4);
		    	DistanceBorderAxisTop = f;
		    	Stream.Read(ref f, 4);
		    	DistanceBorderAxisBottom = f;
		    	Stream.Read(ref f, 4);
		    	DistanceBorderAxisLeft = f;
		    	Stream.Read(ref f, 4);
		    	DistanceBorderAxisRight = f;
		    	// Must pair with EncodeToStream in WriteTo.
		    	Caption = RtIO.Units.RtIO.DecodeFromStream(Stream);
		    	Stream.Read(ref smb, 1);
		    	CaptionAlignment = (TAlignment)smb;
		    	Stream.Read(ref vp, 4);
		    	CaptionColor = vp;
		    	Stream.Read(ref f, 4);
		    	CaptionDistanceBefore = f;
		    	Stream.Read(ref f, 4);
		    	CaptionDistanceAfter = f;
		    	RtIO.Units.RtIO.FromStream(Stream, Font);
		    	Stream.Read(ref v, 1);
		    	FZoom.Auto = v;
		    	Stream.Read(ref v, 1);
		    	FZoom.OptimizeSeries = v;
		    	Stream.Read(ref v, 1);
		    	FZoom.BackOnClickBeside = v;
		    	Stream.Read(ref v, 1);
		    	FZoom.ResetOnDoubleClickBeside = v;
		    	Stream.Read(ref v, 1);
		    	FZoom.ResetOnRightBottomLeftTopFrame = v;
		    	Stream.Read(ref v, 1);
		    	FZoom.HScrollbarVisible = v;
		    	Stream.Read(ref v, 1);
		    	FZoom.VScrollbarVisible = v;
		    	Stream.Read(ref smb, 1);
		    	FZoom.StartZoom = (TShiftState)smb;
		    	Stream.Read(ref smb, 1);
		    	FZoom.StartPanning = (TShiftState)smb;
		    	RtIO.Units.RtIO.FromStream(Stream, FMajorGridHorizontal);
		    	RtIO.Units.RtIO.FromStream(Stream, FMajorGridVertical);
		    	RtIO.Units.RtIO.FromStream(Stream, FMinorGridHorizontal);
		    	RtIO.Units.RtIO.FromStream(Stream, FMinorGridVertical);
		    	// First of the nested section flags. The gradients, buffer type, caption
		    	// visibility, frame and zoom frame setting are each read only when their flag is
		    	// true, and settings not read keep their current values.
		    	Stream.Read(ref v, 1);
		    	if (v) {
		    		RtIO.Units.RtIO.FromStream(Stream, BackgroundGradient);
		    		RtIO.Units.RtIO.FromStream(Stream, DataAreaGradient);
		    		Stream.Read(ref v, 1);
		    		if (v) {
		    			Stream.Read(ref smb, 1);
		    			// Assigned to the field directly, while WriteTo takes the value from the
		    			// BufferType property.
		    			FZoom.FBufferType = (TRtZoomBufferType)smb;
		    			Stream.Read(ref v, 1);
		    			if (v) {
		    				Stream.Read(ref FCaptionVisible, 1);
		    				Stream.Read(ref v, 1); // the flag WriteTo puts before the data area frame
		    				RtIO.Units.RtIO.FromStream(Stream, FDataAreaFrame);
		    				// Flag before the zoom frame setting. Inside it, the second read takes
		    				// the trailing flag that WriteTo always writes as false.
		    				Stream.Read(ref v, 1);
		    				if (v) {
		    					Stream.Read(ref v, 1);
		    					FZoom.BackOnRightBottomLeftTopFrame = v;
		    					Stream.Read(ref v, 1);
		    				}
		    			}
		    		}
		    	}
		    	// Ends the update opened at the start, after every child and property has been
		    	// read.
		    	EndUpdate();
		    	FLoding = false;
		    }
	  }
}
