/*
 * A value type that measures and paints a rich caption. The caption is text carrying backslash
 * codes and carriage-return line breaks, drawn at X,Y with an Angle and an Align anchor.
 * ParseForSize expands variables in Caption, then walks the codes once to fill FText, the per-line
 * widths, FWidth and FHeight. PaintGr relies on those measurements. It builds a rotated, anchored
 * transform and walks the same codes again, either into a GraphicsPath for the outline and shading
 * effects or through DrawCaptionText with DrawString. The font flags and FFont are shared mutable
 * state: the codes toggle them, and SetFontWithProperties rebuilds the font after each change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using Borland.Delphi;
using Borland.Vcl.Units;
using RtGDI;
using DelphiSystem = Borland.Delphi.Units.System;
using Graphics = System.Drawing.Graphics;
using Math = System.Math;

namespace RtRichLabel {
	/// <summary>
	/// Caption data plus the working state of a parse or paint pass; the F-prefixed fields are
	/// recomputed by ParseForSize and PaintGr rather than set by callers.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	[Borland.Delphi.TUnitName("RtRichLabel")]
	public struct TRtRichCaptionRec
	{ //Record
		/// <summary>
		/// Caption text with every code and line break removed; an escaped backslash is kept as one
		/// backslash. Built by ParseForSize and returned by PlainText.
		/// </summary>
		internal string FText;
		internal string FFontName;
		internal bool FBold;
		internal bool FItalic;
		internal bool FUnderline;
		internal bool FStrikeOut;
		internal bool FSuperScript;
		internal bool FSubScript;
		/// <summary>
		/// Font in use during a walk. SetFontWithProperties replaces it, and ParseForSize and
		/// PaintGr free it at their end, so it is only valid inside those calls.
		/// </summary>
		internal Font FFont;
		internal FontStyle FStyle;
		/// <summary>
		/// Extra width that StringFormat.GenericDefault gives "." over GenericTypographic; it is
		/// added to every line width.
		/// </summary>
		internal float FRightAdj;
		internal float FWidth;
		internal float FHeight;
		internal float FSize;
		/// <summary>
		/// Caption after RtParseFkt.ParseVariables; both walks read this string, never Caption
		/// itself.
		/// </summary>
		internal string FCaptionWithVars;
		/// <summary>
		/// One width per line: entry k is the line after the k-th carriage return. The array is
		/// sized from the carriage-return count, so PaintGr's line index stays in range only while
		/// the string is unchanged since parsing.
		/// </summary>
		internal float[] FLineWidth;
		public float Angle;
		public float X;
		public float Y;
		public TRtContentAlignment Align;
		public string Caption;
		public TRtFont Font;
		/// <summary>
		/// Zero means use Font.FFillColor, so a color whose int value is 0 cannot act as an
		/// override.
		/// </summary>
		public int FColorOverride;

		/// <summary>
		/// Cursor and scratch values passed by ref between PaintGr, SetBrushColor and
		/// DrawCaptionText, so the brush and pen position carry over from one helper call to the
		/// next.
		/// </summary>
		private struct TPaintState
		{
			internal Graphics Gr;
			internal float dX;
			internal Brush dBrush;
			internal string dThisS;
			internal string dS;
			internal string dT;
			internal int LineIdx;
			internal float dY;
			internal int dAttrPos;
			internal int dRetPos;
			/// <summary>
			/// dLineInc is the line height; dSubInc, dSuperInc and dSubSuper are the vertical and
			/// horizontal nudges for sub- and superscript, all derived from it in PaintGr.
			/// </summary>
			internal float dLineInc;
			internal float dSubInc;
			internal float dSuperInc;
			internal float dSubSuper;
			internal int dBracket;
			internal string dFn;
			internal string dCol;
			internal RectangleF dRect;
		}

		/// <summary>
		/// Returns FColorOverride when it is nonzero, otherwise the font's fill color;
		/// SetBrushColor compares against this value to decide whether to use a gradient.
		/// </summary>
		[return: RtGDI.TRtColor]
		internal int GetFillColor()
		{ //36
			int _result;
			if (this.FColorOverride == 0) {
				_result = this.Font.FFillColor;
			}
			else {
				_result = this.FColorOverride;
			}
			return _result;
		}

		/// <summary>
		/// Resets the toggles to the base Font. Style bits 1, 2, 4 and 8 map to bold, italic,
		/// underline and strikeout, and sub/superscript are cleared. Each walk calls this first so
		/// that codes from an earlier walk do not carry over.
		/// </summary>
		internal void ReadFontProperties()
		{ //77
			this.FFontName = this.Font.Name;
			this.FBold = ((int)this.Font.Style & 1) != 0;
			this.FItalic = ((int)this.Font.Style & 2) != 0;
			this.FUnderline = ((int)this.Font.Style & 4) != 0;
			this.FStrikeOut = ((int)this.Font.Style & 8) != 0;
			this.FSuperScript = false;
			this.FSubScript = false;
		}

		/// <summary>
		/// Frees the previous FFont, then builds a new one from FFontName and the toggles. Sub- and
		/// superscript use 66% of the base size, so a 12 point font gives 7.92. Math.Abs keeps the
		/// size positive when Font.Size is negative.
		/// </summary>
		internal void SetFontWithProperties()
		{ //94
			object OldFont;
			this.FStyle = FontStyle.Regular;
			OldFont = this.FFont;
			SysUtils.FreeAndNil(ref OldFont);
			this.FFont = OldFont as Font;
			if (this.FBold) {
				this.FStyle = this.FStyle | FontStyle.Bold;
			}
			if (this.FItalic) {
				this.FStyle = this.FStyle | FontStyle.Italic;
			}
			if (this.FUnderline) {
				this.FStyle = this.FStyle | FontStyle.Underline;
			}
			if (this.FStrikeOut) {
				this.FStyle = this.FStyle | FontStyle.Strikeout;
			}
			if (this.FSuperScript || this.FSubScript) {
				this.FSize = (float)Math.Abs(this.Font.Size * 0.66);
			}
			else {
				this.FSize = (float)Math.Abs((double)this.Font.Size);
			}
			this.FFont = new Font(this.FFontName, this.FSize, this.FStyle);
		}

		/// <summary>
		/// Measures ForString between two "I" characters and subtracts the width of "II", so
		/// leading and trailing spaces count in the result. Needs FFont set, so it only works
		/// between SetFontWithProperties and the end-of-walk free.
		/// </summary>
		public float GetWidth([TRtRichCaption] string ForString, Graphics Gr)
		{ //145
			float _result;
			SizeF Sz = Gr.MeasureString(string.Concat("I", ForString, "I"), this.FFont, 10000, StringFormat.GenericDefault);
			_result = Sz.Width - Gr.MeasureString("II", this.FFont, 10000, StringFormat.GenericDefault).Width;
			return _result;
		}

		/// <summary>
		/// Paints the caption on Gr. It measures lazily, replaces the transform with an anchored
		/// rotation, draws path effects and/or plain text with an optional shadow, then restores
		/// the caller's transform.
		/// </summary>
		public void PaintGr(Graphics Gr)
		{ //182
			TPaintState State = default(TPaintState);
			Matrix F;
			Matrix M;
			Matrix M2;
			PointF P;
			GraphicsPath GP;
			GraphicsPath WidePath;
			FontFamily FF;
			Region OldClip;
			Pen G;
			int I;
			object OldObj;
			State.Gr = Gr;
			State.dX = 0.0F;
			State.dBrush = null;
			// Measures on first use only; the null Owner means variables are expanded without an
			// owner component.
			if (this.FLineWidth == null || this.FLineWidth.Length == 0) {
				this.ParseForSize(State.Gr, null);
			}
			// P is the anchor in device space: only the offset of the caller's transform is kept,
			// so any scale or rotation in it is dropped from M.
			F = State.Gr.Transform;
			M = new Matrix();
			P = new PointF(F.OffsetX + this.X, F.OffsetY + this.Y);
			// The angle is negated, so a positive Angle turns the text counterclockwise on screen,
			// where y grows downward.
			M.RotateAt(-this.Angle, P);
			// Translate is prepended after RotateAt, so the box shift is applied before the
			// rotation about P. For MiddleCenter with FWidth 80 and FHeight 20, the box starts 40
			// left and 10 above the anchor, measured along the rotated axes.
			switch (this.Align) {
				case TRtContentAlignment.TopLeft:
					M.Translate(P.X, P.Y);
					break;
				case TRtContentAlignment.TopCenter:
					M.Translate((float)(P.X - this.FWidth / 2d), P.Y);
					break;
				case TRtContentAlignment.TopRight:
					M.Translate(P.X - this.FWidth, P.Y);
					break;
				case TRtContentAlignment.MiddleLeft:
					M.Translate(P.X, (float)(P.Y - this.FHeight / 2d));
					break;
				case TRtContentAlignment.MiddleCenter:
					M.Translate((float)(P.X - this.FWidth / 2d), (float)(P.Y - this.FHeight / 2d));
					break;
				case TRtContentAlignment.MiddleRight:
					M.Translate(P.X - this.FWidth, (float)(P.Y - this.FHeight / 2d));
					break;
				case TRtContentAlignment.BottomLeft:
					M.Translate(P.X, P.Y - this.FHeight);
					break;
				case TRtContentAlignment.BottomCenter:
					M.Translate((float)(P.X - this.FWidth / 2d), P.Y - this.FHeight);
					break;
				case TRtContentAlignment.BottomRight:
					M.Translate(P.X - this.FWidth, P.Y - this.FHeight);
					break;
			}
			State.Gr.Transform = M;
			State.dThisS = this.FCaptionWithVars;
			// Starts from the base font; ParseForSize may have left the toggles and FFontName
			// changed by codes.
			this.ReadFontProperties();
			this.FFont = null;
			this.SetFontWithProperties();
			State.Gr.TextRenderingHint = (TextRenderingHint)this.Font.FRenderingHint;
			State.dLineInc = this.FFont.Height;
			SetBrushColor(ref this, ref State, this.GetFillColor());
			// With a line height of 20, a subscript drops 6.8, a superscript rises 1.5, and each
			// shifts sideways by 0.9.
			State.dSubInc = (float)(State.dLineInc * 0.34);
			State.dSuperInc = (float)(State.dLineInc * 0.075);
			State.dSubSuper = (float)(State.dLineInc * 0.045);
			// DrawEffects bits 2, 4 and 8 go through a GraphicsPath. Bit 2 strokes an outline;
			// bits 4 and 8 fill two offset, translucent copies clipped to the widened outline.
			if (((int)this.Font.DrawEffects & 2) != 0 || ((int)this.Font.DrawEffects & 8) != 0 || ((int)this.Font.DrawEffects & 4) != 0) {
				State.LineIdx = 0;
				State.dY = 0.0F;
				// With a single line, that line's width is FWidth, so no alignment offset is
				// needed.
				if (this.FLineWidth != null && this.FLineWidth.Length == 1) {
					State.dX = 0.0F;
				}
				else {
					switch (this.Align) {
						case TRtContentAlignment.TopLeft:
						case TRtContentAlignment.MiddleLeft:
						case TRtContentAlignment.BottomLeft:
							State.dX = 0.0F;
							break;
						case TRtContentAlignment.TopCenter:
						case TRtContentAlignment.MiddleCenter:
						case TRtContentAlignment.BottomCenter:
							// Centers the line within the caption box: FWidth 100 and a line width
							// of 60 give dX 20.
							State.dX = (float)((this.FWidth - this.FLineWidth[State.LineIdx]) / 2d);
							break;
						case TRtContentAlignment.TopRight:
						case TRtContentAlignment.MiddleRight:
						case TRtContentAlignment.BottomRight:
							State.dX = this.FWidth - this.FLineWidth[State.LineIdx];
							break;
					}
				}
				State.dS = State.dThisS;
				GP = new GraphicsPath();
				FF = new FontFamily(this.FFontName);
				// Each round handles whichever comes first, the next carriage return or the next
				// backslash. Pos, Copy and Delete are 1-based, and Pos returns 0 when the text is
				// not found.
				do {
					State.dAttrPos = DelphiSystem.Pos("\\", State.dS);
					State.dRetPos = DelphiSystem.Pos("\r", State.dS);
					// The carriage return comes before any code: the text before it ends the line,
					// and the cursor moves to the next line's aligned start.
					if (State.dRetPos > 0 && (State.dRetPos < State.dAttrPos || State.dAttrPos == 0)) {
						State.dT = DelphiSystem.Copy(State.dS, 1, State.dRetPos - 1);
						DelphiSystem.Delete(ref State.dS, 1, State.dRetPos);
						// Skips code handling this round, since the backslash still lies in dS and
						// is found again next round.
						State.dAttrPos = 0;
						// Path sizes are in world units, so the point size is multiplied by 100/75
						// (that is, 96/72) to get pixels at 96 dpi.
						GP.AddString(State.dT, FF, (int)this.FStyle, (float)(this.FSize * 100d / 75d), new PointF(State.dX, State.dY), StringFormat.GenericDefault);
						State.LineIdx = State.LineIdx + 1;
						switch (this.Align) {
							case TRtContentAlignment.TopLeft:
							case TRtContentAlignment.MiddleLeft:
							case TRtContentAlignment.BottomLeft:
								State.dX = 0.0F;
								break;
							case TRtContentAlignment.TopCenter:
							case TRtContentAlignment.MiddleCenter:
							case TRtContentAlignment.BottomCenter:
								State.dX = (float)((this.FWidth - this.FLineWidth[State.LineIdx]) / 2d);
								break;
							case TRtContentAlignment.TopRight:
							case TRtContentAlignment.MiddleRight:
							case TRtContentAlignment.BottomRight:
								State.dX = this.FWidth - this.FLineWidth[State.LineIdx];
								break;
						}
						State.dY = State.dY + State.dLineInc;
					}
					else {
						if (State.dAttrPos == 0) {
							State.dT = State.dS;
						}
						else {
							State.dT = DelphiSystem.Copy(State.dS, 1, State.dAttrPos - 1);
						}
						GP.AddString(State.dT, FF, (int)this.FStyle, (float)(this.FSize * 100d / 75d), new PointF(State.dX, State.dY), StringFormat.GenericDefault);
						// Advances past the segment using the current FFont, which follows every
						// style or font code.
						State.dX = State.dX + this.GetWidth(State.dT, State.Gr);
					}
					// The backslash is deleted, and the next character selects the code. A
					// backslash at the very end of the string does nothing.
					if (State.dAttrPos > 0) {
						DelphiSystem.Delete(ref State.dS, 1, State.dAttrPos);
						if (State.dS != null && State.dS.Length > 0) {
							switch (State.dS[0]) {
								case '+':
									DelphiSystem.Delete(ref State.dS, 1, 1);
									// Starting a superscript first ends any active subscript and
									// undoes its offsets; a second \+ ends the superscript.
									if (this.FSubScript) {
										this.FSubScript = false;
										State.dY = State.dY - State.dSubInc;
										State.dX = State.dX - State.dSubSuper;
									}
									this.FSuperScript = ! this.FSuperScript;
									if (this.FSuperScript) {
										State.dY = State.dY - State.dSuperInc;
										State.dX = State.dX + State.dSubSuper;
									}
									else {
										State.dY = State.dY + State.dSuperInc;
										State.dX = State.dX - State.dSubSuper;
									}
									this.SetFontWithProperties();
									break;
								case '-':
									DelphiSystem.Delete(ref State.dS, 1, 1);
									if (this.FSuperScript) {
										this.FSuperScript = false;
										State.dY = State.dY + State.dSuperInc;
										State.dX = State.dX - State.dSubSuper;
									}
									this.FSubScript = ! this.FSubScript;
									if (this.FSubScript) {
										State.dY = State.dY + State.dSubInc;
										State.dX = State.dX + State.dSubSuper;
									}
									else {
										State.dY = State.dY - State.dSubInc;
										State.dX = State.dX - State.dSubSuper;
									}
									this.SetFontWithProperties();
									break;
								case '\\':
									DelphiSystem.Delete(ref State.dS, 1, 1);
									GP.AddString("\\", FF, (int)this.FStyle, (float)(this.FSize * 100d / 75d), new PointF(State.dX, State.dY), StringFormat.GenericDefault);
									State.dX = State.dX + this.GetWidth("\\", State.Gr);
									break;
								case 'b':
									DelphiSystem.Delete(ref State.dS, 1, 1);
									this.FBold = ! this.FBold;
									this.SetFontWithProperties();
									break;
								case 'i':
									DelphiSystem.Delete(ref State.dS, 1, 1);
									this.FItalic = ! this.FItalic;
									this.SetFontWithProperties();
									break;
								case 'o':
									DelphiSystem.Delete(ref State.dS, 1, 1);
									this.FStrikeOut = ! this.FStrikeOut;
									this.SetFontWithProperties();
									break;
								case 'u':
									DelphiSystem.Delete(ref State.dS, 1, 1);
									this.FUnderline = ! this.FUnderline;
									this.SetFontWithProperties();
									break;
								// Color codes are only skipped here, because a path is filled with
								// one brush. If no "]" follows, Pos gives 0 and nothing is
								// removed.
								case 'c':
									State.dBracket = DelphiSystem.Pos("]", State.dS);
									DelphiSystem.Delete(ref State.dS, 1, State.dBracket);
									break;
								// The font name is taken from the third character up to "]"; an
								// empty name falls back to Font.Name. The FontFamily is recreated
								// because AddString uses the family, not FFont.
								case 'f':
									State.dBracket = DelphiSystem.Pos("]", State.dS);
									State.dFn = DelphiSystem.Copy(State.dS, 3, State.dBracket - 3);
									if (string.IsNullOrEmpty(State.dFn)) {
										State.dFn = this.Font.Name;
									}
									this.FFontName = State.dFn;
									DelphiSystem.Delete(ref State.dS, 1, State.dBracket);
									this.SetFontWithProperties();
									TObjectHelper.Free(FF);
									FF = new FontFamily(this.FFontName);
									break;
								default:
									break;
							}
						}
					}
				} while (!(State.dAttrPos == 0 && State.dRetPos == 0));
				State.Gr.SmoothingMode = SmoothingMode.HighQuality;
				M2 = M.Clone();
				// Strokes the outline with a 1-unit pen using the current brush, which may be a
				// gradient.
				if (((int)this.Font.DrawEffects & 2) != 0) {
					G = new Pen(State.dBrush, 1.0F);
					State.Gr.DrawPath(G, GP);
					TObjectHelper.Free(G);
				}
				else if (((int)this.Font.DrawEffects & 4) != 0) {
					WidePath = GP.Clone() as GraphicsPath;
					OldClip = State.Gr.Clip.Clone();
					G = new Pen(Color.FromArgb(this.GetFillColor()));
					WidePath.Widen(G);
					State.Gr.SetClip(WidePath, CombineMode.Replace);
					SetBrushColor(ref this, ref State, 0x5A000000);
					M2.RotateAt(this.Angle, P);
					M2.Translate(-1F, -1F);
					M2.RotateAt(-this.Angle, P);
					State.Gr.Transform = M2;
					State.Gr.FillPath(State.dBrush, GP);
					SetBrushColor(ref this, ref State, unchecked((int)0xD2FFFFFF));
					M2.RotateAt(this.Angle, P);
					M2.Translate(2F, 2F);
					M2.RotateAt(-this.Angle, P);
					State.Gr.Transform = M2;
					State.Gr.FillPath(State.dBrush, GP);
					State.Gr.Clip = OldClip;
					TObjectHelper.Free(OldClip);
					TObjectHelper.Free(G);
					TObjectHelper.Free(WidePath);
				}
				else if (((int)this.Font.DrawEffects & 8) != 0) {
					WidePath = GP.Clone() as GraphicsPath;
					OldClip = State.Gr.Clip.Clone();
					G = new Pen(Color.FromArgb(this.GetFillColor()));
					WidePath.Widen(G);
					State.Gr.SetClip(WidePath, CombineMode.Replace);
					SetBrushColor(ref this, ref State, 0x5A000000);
					M2.RotateAt(this.Angle, P);
					M2.Translate(1F, 1F);
					M2.RotateAt(-this.Angle, P);
					State.Gr.Transform = M2;
					State.Gr.FillPath(State.dBrush, GP);
					SetBrushColor(ref this, ref State, unchecked((int)0xD2FFFFFF));
					M2.RotateAt(this.Angle, P);
					M2.Translate(-2F, -2F);
					M2.RotateAt(-this.Angle, P);
					State.Gr.Transform = M2;
					State.Gr.FillPath(State.dBrush, GP);
					State.Gr.Clip = OldClip;
					TObjectHelper.Free(OldClip);
					TObjectHelper.Free(G);
					TObjectHelper.Free(WidePath);
				}
				// Puts back the unshifted transform and the fill brush before any plain-text pass
				// below.
				State.Gr.Transform = M;
				SetBrushColor(ref this, ref State, this.GetFillColor());
				TObjectHelper.Free(GP);
				TObjectHelper.Free(FF);
				TObjectHelper.Free(M2);
			}
			// Plain text is drawn when no effect bit is set, or when bit 1 is set alongside
			// others.
			if ((int)this.Font.DrawEffects == 0 || ((int)this.Font.DrawEffects & 1) != 0) {
				// Shadow: five passes of black at alpha 0x32, each shifted a further (0.4,0.3), so
				// the last lands at (2.0,1.5). ChangeColor is false, so \c codes do not recolor
				// the shadow.
				if (((int)this.Font.DrawEffects & 1) != 0) {
					M2 = M.Clone();
					SetBrushColor(ref this, ref State, 0x32000000);
					I = 5;
					do {
						M2.RotateAt(this.Angle, P);
						M2.Translate(0.4F, 0.3F);
						M2.RotateAt(-this.Angle, P);
						State.Gr.Transform = M2;
						DrawCaptionText(ref this, ref State, false);
						I = I - 1;
					} while (!(I == 0));
					State.Gr.Transform = M;
					TObjectHelper.Free(M2);
				}
				SetBrushColor(ref this, ref State, this.GetFillColor());
				DrawCaptionText(ref this, ref State, true);
			}
			// Restores the caller's transform before freeing the matrices, the brush and the last
			// FFont.
			State.Gr.Transform = F;
			TObjectHelper.Free(State.dBrush);
			OldObj = F;
			SysUtils.FreeAndNil(ref OldObj);
			F = OldObj as Matrix;
			OldObj = M;
			SysUtils.FreeAndNil(ref OldObj);
			M = OldObj as Matrix;
			OldObj = this.FFont;
			SysUtils.FreeAndNil(ref OldObj);
			this.FFont = OldObj as Font;
		}

		/// <summary>
		/// Expands variables in Caption through Owner and walks the codes without drawing. It fills
		/// FText, FLineWidth, FWidth and FHeight; PaintGr and DrawCaptionText rely on these, and
		/// its toggle changes mirror their offsets.
		/// </summary>
		public void ParseForSize(Graphics Gr, [System.Runtime.InteropServices.DefaultParameterValue(null)] Component Owner)
		{ //474
			int MaxLines = 0;
			int I;
			int J;
			int CaptionLength;
			string S;
			string T;
			int P;
			SizeF Sz;
			float R2Inc;
			string FC;
			object OldFont;
			this.FCaptionWithVars = RtParseFkt.Units.RtParseFkt.ParseVariables(this.Caption, Owner);
			if (this.FCaptionWithVars == null) {
				CaptionLength = 0;
			}
			else {
				CaptionLength = this.FCaptionWithVars.Length;
			}
			// Counts carriage returns: "a\rb\rc" gives 2, so three width slots are allocated.
			for (I = 1; I <= CaptionLength; I++) {
				if (this.FCaptionWithVars[I - 1] == '\r') {
					MaxLines = MaxLines + 1;
				}
			}
			this.FLineWidth = new float[MaxLines + 1];
			for (I = 0; I <= MaxLines; I++) {
				this.FLineWidth[I] = 0F;
			}
			S = this.FCaptionWithVars;
			this.ReadFontProperties();
			this.FFont = null;
			this.SetFontWithProperties();
			this.FText = "";
			Gr.TextRenderingHint = (TextRenderingHint)this.Font.FRenderingHint;
			// Height is the base font height times the line count; font and size codes do not
			// change it.
			this.FHeight = this.FFont.Height;
			// Matches dSubSuper in PaintGr (4.5% of line height), so the widths match the sideways
			// nudges made when painting.
			R2Inc = (float)(this.FHeight * 0.045);
			this.FHeight = (float)((double)this.FHeight * (double)(MaxLines + 1));
			// MaxLines is reused from here as the index of the line being measured.
			MaxLines = 0;
			this.FLineWidth[MaxLines] = 0F;
			do {
				J = DelphiSystem.Pos("\\", S);
				I = DelphiSystem.Pos("\r", S);
				// Same decision as in the paint walks: a carriage return before the next backslash
				// closes the current line.
				if (I > 0 && (I < J || J == 0)) {
					T = DelphiSystem.Copy(S, 1, I - 1);
					DelphiSystem.Delete(ref S, 1, I);
					J = 0;
					this.FLineWidth[MaxLines] = this.FLineWidth[MaxLines] + this.GetWidth(T, Gr);
					MaxLines = MaxLines + 1;
					this.FLineWidth[MaxLines] = 0F;
				}
				else {
					if (J == 0) {
						T = S;
					}
					else {
						T = DelphiSystem.Copy(S, 1, J - 1);
					}
					this.FLineWidth[MaxLines] = this.FLineWidth[MaxLines] + this.GetWidth(T, Gr);
				}
				// Line breaks and codes are never added to FText.
				this.FText = string.Concat(this.FText, T);
				if (J > 0) {
					DelphiSystem.Delete(ref S, 1, J);
					if (S != null && S.Length > 0) {
						switch (S[0]) {
							case '+':
								DelphiSystem.Delete(ref S, 1, 1);
								if (this.FSubScript) {
									this.FSubScript = false;
									this.FLineWidth[MaxLines] = this.FLineWidth[MaxLines] - R2Inc;
								}
								this.FSuperScript = ! this.FSuperScript;
								if (this.FSuperScript) {
									this.FLineWidth[MaxLines] = this.FLineWidth[MaxLines] + R2Inc;
								}
								else {
									this.FLineWidth[MaxLines] = this.FLineWidth[MaxLines] - R2Inc;
								}
								this.SetFontWithProperties();
								break;
							case '-':
								DelphiSystem.Delete(ref S, 1, 1);
								if (this.FSuperScript) {
									this.FSuperScript = false;
									this.FLineWidth[MaxLines] = this.FLineWidth[MaxLines] - R2Inc;
								}
								this.FSubScript = ! this.FSubScript;
								if (this.FSubScript) {
									this.FLineWidth[MaxLines] = this.FLineWidth[MaxLines] + R2Inc;
								}
								else {
									this.FLineWidth[MaxLines] = this.FLineWidth[MaxLines] - R2Inc;
								}
								this.SetFontWithProperties();
								break;
							case '\\':
								DelphiSystem.Delete(ref S, 1, 1);
								this.FText = string.Concat(this.FText, "\\");
								this.FLineWidth[MaxLines] = this.FLineWidth[MaxLines] + this.GetWidth("\\", Gr);
								break;
							case 'b':
								DelphiSystem.Delete(ref S, 1, 1);
								this.FBold = ! this.FBold;
								this.SetFontWithProperties();
								break;
							case 'i':
								DelphiSystem.Delete(ref S, 1, 1);
								this.FItalic = ! this.FItalic;
								this.SetFontWithProperties();
								break;
							case 'o':
								DelphiSystem.Delete(ref S, 1, 1);
								this.FStrikeOut = ! this.FStrikeOut;
								this.SetFontWithProperties();
								break;
							case 'u':
								DelphiSystem.Delete(ref S, 1, 1);
								this.FUnderline = ! this.FUnderline;
								this.SetFontWithProperties();
								break;
							// Color codes take no width and are removed up to "]".
							case 'c':
								DelphiSystem.Delete(ref S, 1, DelphiSystem.Pos("]", S));
								break;
							case 'f':
								P = DelphiSystem.Pos("]", S);
								// The third character up to "]" is the font name; later widths are
								// measured in that font.
								FC = DelphiSystem.Copy(S, 3, P - 3);
								if (string.IsNullOrEmpty(FC)) {
									FC = this.Font.Name;
								}
								this.FFontName = FC;
								DelphiSystem.Delete(ref S, 1, P);
								this.SetFontWithProperties();
								break;
							default:
								break;
						}
					}
				}
			} while (!(J == 0 && I == 0));
			// FRightAdj is measured with the font active after the last code, not necessarily the
			// base font. If "." measures 7 by default and 4 typographically, each line grows by 3,
			// and FWidth is the widest result.
			this.FWidth = 0;
			Sz = Gr.MeasureString(".", this.FFont);
			this.FRightAdj = Sz.Width;
			Sz = Gr.MeasureString(".", this.FFont, 10000, StringFormat.GenericTypographic);
			this.FRightAdj = this.FRightAdj - Sz.Width;
			for (I = 0; I <= MaxLines; I++) {
				this.FLineWidth[I] = this.FLineWidth[I] + this.FRightAdj;
				if (this.FWidth < this.FLineWidth[I]) {
					this.FWidth = this.FLineWidth[I];
				}
			}
			// FFont is freed here, so GetWidth cannot be used after this call until a font is
			// built again.
			OldFont = this.FFont;
			SysUtils.FreeAndNil(ref OldFont);
			this.FFont = OldFont as Font;
		}

		[TRtRichCaption]
		public string PlainText
		{
			[return: TRtRichCaption]
			get { return FText; }
		}

		/// <summary>
		/// Valid only after ParseForSize; PaintGr's alignment and the gradient rectangle both use
		/// it.
		/// </summary>
		public float Width => FWidth;

		public float Height => FHeight;

		/// <summary>
		/// When a gradient is visible, the brush is rebuilt on every call. The gradient is used
		/// only for the fill color, spread over the caption box (0,0,FWidth,FHeight) in local
		/// coordinates. Any other color gets a SolidBrush, which is reused and recolored when no
		/// gradient is visible.
		/// </summary>
		private static void SetBrushColor([System.Runtime.InteropServices.In] ref TRtRichCaptionRec Self, [System.Runtime.InteropServices.In] ref TPaintState State, [RtGDI.TRtColor] int AColor)
		{ //1417
			if (State.dBrush != null && Self.Font.FGradient.Visible) {
				TObjectHelper.Free(State.dBrush);
				State.dBrush = null;
			}
			if (State.dBrush == null) {
				if (AColor == Self.GetFillColor() && Self.Font.FGradient.Visible) {
					State.dRect.X = 0.0F;
					State.dRect.Y = 0.0F;
					State.dRect.Width = Self.FWidth;
					State.dRect.Height = Self.FHeight;
					State.dBrush = Self.Font.FGradient.GetBrush(State.dRect, 0.0F);
				}
				else {
					State.dBrush = new SolidBrush(Color.FromArgb(AColor));
				}
			}
			if (State.dBrush is SolidBrush) {
				(State.dBrush as SolidBrush).Color = Color.FromArgb(AColor);
			}
		}

		/// <summary>
		/// Draws the caption text with DrawString, restarting at the first line with the base font
		/// each call, so it can repeat for each shadow pass. When ChangeColor is false, color codes
		/// are consumed but the brush stays.
		/// </summary>
		private static void DrawCaptionText([System.Runtime.InteropServices.In] ref TRtRichCaptionRec Self, [System.Runtime.InteropServices.In] ref TPaintState State, bool ChangeColor)
		{ //1546
			State.dS = State.dThisS;
			State.LineIdx = 0;
			State.dY = 0.0F;
			// Resets FFontName too, so a \f code from an earlier pass does not leak into this one.
			Self.ReadFontProperties();
			Self.SetFontWithProperties();
			if (Self.FLineWidth != null && Self.FLineWidth.Length == 1) {
				State.dX = 0.0F;
			}
			else {
				switch (Self.Align) {
					case TRtContentAlignment.TopLeft:
					case TRtContentAlignment.MiddleLeft:
					case TRtContentAlignment.BottomLeft:
						State.dX = 0.0F;
						break;
					case TRtContentAlignment.TopCenter:
					case TRtContentAlignment.MiddleCenter:
					case TRtContentAlignment.BottomCenter:
						State.dX = (float)((Self.FWidth - Self.FLineWidth[State.LineIdx]) / 2d);
						break;
					case TRtContentAlignment.TopRight:
					case TRtContentAlignment.MiddleRight:
					case TRtContentAlignment.BottomRight:
						State.dX = Self.FWidth - Self.FLineWidth[State.LineIdx];
						break;
				}
			}
			do {
				State.dAttrPos = DelphiSystem.Pos("\\", State.dS);
				State.dRetPos = DelphiSystem.Pos("\r", State.dS);
				if (State.dRetPos > 0 && (State.dRetPos < State.dAttrPos || State.dAttrPos == 0)) {
					State.dT = DelphiSystem.Copy(State.dS, 1, State.dRetPos - 1);
					DelphiSystem.Delete(ref State.dS, 1, State.dRetPos);
					State.dAttrPos = 0;
					State.Gr.DrawString(State.dT, Self.FFont, State.dBrush, State.dX, State.dY);
					State.LineIdx = State.LineIdx + 1;
					switch (Self.Align) {
						case TRtContentAlignment.TopLeft:
						case TRtContentAlignment.MiddleLeft:
						case TRtContentAlignment.BottomLeft:
							State.dX = 0.0F;
							break;
						case TRtContentAlignment.TopCenter:
						case TRtContentAlignment.MiddleCenter:
						case TRtContentAlignment.BottomCenter:
							State.dX = (float)((Self.FWidth - Self.FLineWidth[State.LineIdx]) / 2d);
							break;
						case TRtContentAlignment.TopRight:
						case TRtContentAlignment.MiddleRight:
						case TRtContentAlignment.BottomRight:
							State.dX = Self.FWidth - Self.FLineWidth[State.LineIdx];
							break;
					}
					State.dY = State.dY + State.dLineInc;
				}
				else {
					if (State.dAttrPos == 0) {
						State.dT = State.dS;
					}
					else {
						State.dT = DelphiSystem.Copy(State.dS, 1, State.dAttrPos - 1);
					}
					// Draws at the current cursor, then advances by the measured width; the
					// sub/superscript offsets already sit in dX and dY.
					State.Gr.DrawString(State.dT, Self.FFont, State.dBrush, State.dX, State.dY);
					State.dX = State.dX + Self.GetWidth(State.dT, State.Gr);
				}
				if (State.dAttrPos > 0) {
					DelphiSystem.Delete(ref State.dS, 1, State.dAttrPos);
					if (State.dS != null && State.dS.Length > 0) {
						switch (State.dS[0]) {
							case '+':
								DelphiSystem.Delete(ref State.dS, 1, 1);
								if (Self.FSubScript) {
									Self.FSubScript = false;
									State.dY = State.dY - State.dSubInc;
									State.dX = State.dX - State.dSubSuper;
								}
								Self.FSuperScript = ! Self.FSuperScript;
								if (Self.FSuperScript) {
									State.dY = State.dY - State.dSuperInc;
									State.dX = State.dX + State.dSubSuper;
								}
								else {
									State.dY = State.dY + State.dSuperInc;
									State.dX = State.dX - State.dSubSuper;
								}
								Self.SetFontWithProperties();
								break;
							case '-':
								DelphiSystem.Delete(ref State.dS, 1, 1);
								if (Self.FSuperScript) {
									Self.FSuperScript = false;
									State.dY = State.dY + State.dSuperInc;
									State.dX = State.dX - State.dSubSuper;
								}
								Self.FSubScript = ! Self.FSubScript;
								if (Self.FSubScript) {
									State.dY = State.dY + State.dSubInc;
									State.dX = State.dX + State.dSubSuper;
								}
								else {
									State.dY = State.dY - State.dSubInc;
									State.dX = State.dX - State.dSubSuper;
								}
								Self.SetFontWithProperties();
								break;
							case '\\':
								DelphiSystem.Delete(ref State.dS, 1, 1);
								State.Gr.DrawString("\\", Self.FFont, State.dBrush, State.dX, State.dY);
								State.dX = State.dX + Self.GetWidth("\\", State.Gr);
								break;
							case 'b':
								DelphiSystem.Delete(ref State.dS, 1, 1);
								Self.FBold = ! Self.FBold;
								Self.SetFontWithProperties();
								break;
							case 'i':
								DelphiSystem.Delete(ref State.dS, 1, 1);
								Self.FItalic = ! Self.FItalic;
								Self.SetFontWithProperties();
								break;
							case 'o':
								DelphiSystem.Delete(ref State.dS, 1, 1);
								Self.FStrikeOut = ! Self.FStrikeOut;
								Self.SetFontWithProperties();
								break;
							case 'u':
								DelphiSystem.Delete(ref State.dS, 1, 1);
								Self.FUnderline = ! Self.FUnderline;
								Self.SetFontWithProperties();
								break;
							// An empty color name returns to the fill color; otherwise
							// RichIDToTRtColor converts the name.
							case 'c':
								State.dBracket = DelphiSystem.Pos("]", State.dS);
								State.dCol = DelphiSystem.Copy(State.dS, 3, State.dBracket - 3);
								DelphiSystem.Delete(ref State.dS, 1, State.dBracket);
								if (ChangeColor) {
									if (string.IsNullOrEmpty(State.dCol)) {
										SetBrushColor(ref Self, ref State, Self.GetFillColor());
									}
									else {
										SetBrushColor(ref Self, ref State, RtGDI.Units.RtGDI.RichIDToTRtColor(State.dCol));
									}
								}
								break;
							case 'f':
								State.dBracket = DelphiSystem.Pos("]", State.dS);
								State.dFn = DelphiSystem.Copy(State.dS, 3, State.dBracket - 3);
								if (string.IsNullOrEmpty(State.dFn)) {
									State.dFn = Self.Font.Name;
								}
								Self.FFontName = State.dFn;
								DelphiSystem.Delete(ref State.dS, 1, State.dBracket);
								Self.SetFontWithProperties();
								break;
							default:
								break;
						}
					}
				}
			} while (!(State.dAttrPos == 0 && State.dRetPos == 0));
		}
	}
}
