using System;
using System.Drawing;
using System.Runtime.InteropServices;

/*
 * Enums and records of unit RtGraph2D that the unit's code uses but no file declared. The records
 * are implementation-side frames, handed by reference to the static helpers of TRtGraph2D.
 */
namespace RtGraph2D
{
	// Order from the switch on Format in TRtGraph2D.SaveImage (TRtGraph2D.ZoomAndPrint.cs:682: EMF, BMP, JPEG,
	// PNG, GIF, TIFF), which also lists the empty EMF case in place.
	public enum TRtImageFileFormat : byte { EMF, BMP, JPEG, PNG, GIF, TIFF };

	// Order from the four switches on the scroll increments in TRtGraph2D.cs:336-399 (Page,
	// MajorTick, MinorTick, Pixel); Large/SmallIncCombo.ItemIndex is the ordinal.
	public enum TRtScrollIncrement : byte { Page, MajorTick, MinorTick, Pixel };

	// Order unsettled by the code (no switch or comparison): AsCircularBuffer first as the settings
	// frame declares, sets and reads ZoomCircularRadio before ZoomStackRadio.
	public enum TRtZoomBufferType : byte { AsCircularBuffer, AsStack };

	// Order from the switch in TRtCustomGraph.SetHighQuality (None, HighSpeed, HighQuality,
	// AntiAlias); SmoothingModeCombo.ItemIndex is the ordinal.
	public enum TRtSmoothingMode : byte { None, HighSpeed, HighQuality, AntiAlias };

	/// <summary>
	/// Frame of PaintGr (TRtGraph2D.Painting.cs): the Graphics everything is painted on; PaintGr hands it
	/// to ir, which clips it to the data area.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct TGrInfo
	{
		public Graphics Gr;
	}

	/// <summary>
	/// Frame of ImageGraphLeft (TRtGraph2D.IniStorage.cs): the widest visible vertical scrollbar found,
	/// then lowered by ScanLeftAxes (TRtGraph2D.ImageHelpers.cs) to the smallest Left of the left axes.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct ImageGraphLeftFrame
	{
		public int Result;
	}

	/// <summary>
	/// Scroll frame of iq (TRtGraph2D.MouseAndProperties.cs): the share of the scroll range to move by, and whether
	/// the new range is set as a zoom.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct an
	{
		public double dIncrement;
		public bool dZoom;
	}

	/// <summary>
	/// Clip frame of ir (TRtGraph2D.MouseAndProperties.cs): the Graphics clipped to the data area; ir takes PaintGr's
	/// TGrInfo, which names the same frame.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct ao
	{
		public Graphics Gr;
	}

	/// <summary>
	/// Frame of PaintMetaContents (TRtGraph2D.ImageHelpers.cs): the metafile Graphics a graph paints into.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct PaintMetaRec
	{
		public Graphics dMeta;
	}

	/// <summary>
	/// Frame of ScanLeftAxes (TRtGraph2D.ImageHelpers.cs): the smallest Left of the left axes found; ScanLeftAxes
	/// takes ImageGraphLeft's ImageGraphLeftFrame, which names the same frame.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct GetLeftAxisLeftRec
	{
		public int Result;
	}
}
