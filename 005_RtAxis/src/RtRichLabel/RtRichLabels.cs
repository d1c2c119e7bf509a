/*
 * Declares text alignment, rendering hint and character effect options, and an internal frame
 * carrying the state of a rich-text draw: brush, target rectangle, strings, line index, x and y
 * position, positions dAttrPos and dRetPos, increments dLineInc, dSubInc and dSuperInc, and a
 * bracket count.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using Borland.Vcl;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.Windows;
using System.Drawing;

namespace RtRichLabel
{
	/// <summary>
	/// Each flag equals 1 shifted by the matching TRtCharDrawEffect ordinal, e.g. Lowered, ordinal
	/// 2, is 4, so both enums must keep the same order.
	/// </summary>
	[TSetElementType(typeof(TRtCharDrawEffect))]
	[Serializable]
	[Flags]
	public enum TRtCharDrawEffects : byte { Shadow = 1, Outline = 2, Lowered = 4, Raised = 8 };

	public enum TRtContentAlignment : byte { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight };

	public enum TRtCharDrawEffect : byte { Shadow, Outline, Lowered, Raised };

	public enum TRtTextRenderingHint : byte { SystemDefault, SingleBitPerPixelGridFit, SingleBitPerPixel, AntiAliasGridFit, AntiAlias, ClearTypeGridFit };

	[StructLayout(LayoutKind.Auto)]
	internal struct RichTextDrawFrame
	{
		#region Variable
		public Brush dBrush;

		public RectangleF dRect;

		public String dS;

		public String dThisS;

		public int LineIdx;
		public float dY;
		public float dX;
		public Int32 dAttrPos;
		public Int32 dRetPos;
		public String dT;
		public Graphics Gr;
		public float dLineInc;
		public float dSubInc;
		public float dSubSuper;
		public float dSuperInc;
		public Int32 dBracket;
		public String dCol;
		public String dFn;
		#endregion
	}
}
