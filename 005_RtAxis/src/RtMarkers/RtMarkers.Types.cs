/*
 * Declares marker enums: crosshair caption corners, single dragging options, and a flags set where
 * each option's bit is 1 shifted by its ordinal, so BentGrip (ordinal 2) maps to 4.
 */
using System;
using Borland.Delphi;
using System.Drawing.Drawing2D;
using Borland.Vcl;
using Borland.Delphi.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Messages;
using Borland.Vcl.Windows;
using RtGDI;
using RtSeries;
using RtArrowCap;

namespace RtMarkers
{
	public enum TRtXHairCaptionPosition : byte { RightTop, RightBottom, LeftBottom, LeftTop };

	public enum TRtArrowMarkerDraggingOption : byte { Hotspot, ArrowEnd, BentGrip, CaptionGrip };

	[Serializable]
	[TSetElementType(typeof(TRtArrowMarkerDraggingOption))]
	[Flags]
	public enum TRtArrowMarkerDraggingOptions : byte { Hotspot = 1, ArrowEnd = 2, BentGrip = 4, CaptionGrip = 8 };
}
