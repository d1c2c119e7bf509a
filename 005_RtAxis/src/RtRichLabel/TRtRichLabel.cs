/*
 * Draws a caption at any angle on a VCL label and keeps the control's size and the caption's
 * drawing origin in step with that angle. The property setters store text, angle, alignment and
 * colours in FCaptionRec, then call AdjustBounds and Invalidate in that order, so layout is
 * current before the next paint. AdjustBounds measures the caption, can resize the control to the
 * turned text, and computes FXOffs and FYOffs from alignment and quadrant. Paint passes those
 * offsets to the caption record, which draws over a FBackColor fill. FontChanged and
 * ParentFontChanged share FSetting to tell parent-font copies from local edits.
 */
using System;
using Borland.Delphi;

#pragma warning disable 1591


namespace RtRichLabel {
	[Borland.Delphi.TUnitNameAttribute("RtRichLabel")]
	public partial class TRtRichLabel : Borland.Vcl.TCustomLabel {
		#region Fields
		/// <summary>
		/// Bit mask tested against ComponentState to detect streaming; while it is set,
		/// AdjustBounds does not resize the control and FontChanged leaves ParentFont alone.
		/// </summary>
		private const int ComponentStateLoading = 1;
		
		/// <summary>
		/// Bit mask for design-time state; SetName mirrors the component name into the caption only
		/// while it is set.
		/// </summary>
		private const int ComponentStateDesigning = 16;
		
		/// <summary>
		/// Holds what the caption draws with: text, plain text, font, angle, alignment, measured
		/// Width and Height, and the X and Y origin that PaintGr writes before each draw.
		/// </summary>
		internal TRtRichCaptionRec FCaptionRec;
		
		/// <summary>
		/// While true, AdjustBounds does nothing; Paint clears it and runs the first layout, so
		/// measuring waits until the control is actually painted.
		/// </summary>
		internal bool FOnce;
		
		/// <summary>
		/// True only while ParentFontChanged copies the parent's font, so the FontChanged call that
		/// follows does not treat that copy as a local edit and clear ParentFont.
		/// </summary>
		internal bool FSetting;
		
		/// <summary>
		/// Becomes true when a caption is set through the Caption property; SetName checks it so
		/// that a caption chosen in the designer is not overwritten by later renames.
		/// </summary>
		internal bool FCaptionSet;
		
		/// <summary>
		/// Drawing origin inside the client area, computed by AdjustBounds together with FYOffs;
		/// PaintGr copies the pair into FCaptionRec.X and Y.
		/// </summary>
		internal float FXOffs;
		
		internal float FYOffs;
		
		/// <summary>
		/// Background colour as a packed ARGB int, passed straight to Color.FromArgb when painting.
		/// </summary>
		internal int FBackColor;
		#endregion
		
		#region Methods
		/// <summary>
		/// Narrows a double to float and throws OverflowException for NaN, for infinity, or for a
		/// finite value beyond float range. For example, 1e39 becomes float infinity on the cast
		/// and is rejected. Every computed angle and offset passes through it, so no non-finite
		/// value reaches the drawing code.
		/// </summary>
		private static float ToFinite(double Value) {
			if (double.IsNaN(Value) || double.IsInfinity(Value)) {
				throw new System.OverflowException();
			}
			float Result = (float) Value;
			if (float.IsInfinity(Result)) {
				throw new System.OverflowException();
			}
			return Result;
		}
		
		internal void SetBackColor([RtGDI.TRtColor] int Value) {
			// An equal value returns early and skips the repaint; only the fill changes, so no
			// re-layout is needed.
			if (FBackColor != Value) {
				FBackColor = Value;
				this.Invalidate();
			}
		}
		
		internal void SetForeColor([RtGDI.TRtColor] int Value) {
			// ForeColor reads the caption font's fill colour, so that is what the new value is
			// compared with. The value is written both to that fill colour and, converted by
			// ARGBToTColor, to the control's Font colour, so the two agree.
			if (ForeColor != Value) {
				FCaptionRec.Font.FFillColor = Value;
				Font.Color = RtGDI.Units.RtGDI.ARGBToTColor(Value);
				this.Invalidate();
			}
		}
		
		[return: RtGDI.TRtColor]
		internal int GetForeColor() {
			int Result = default(int);
			Result = this.FCaptionRec.Font.FillColor;
			return Result;
		}
		
		internal void SetAngle(float Value) {
			if (this.Angle != Value) {
				// The value is normalized by FitTo360Degrees before it is stored. Bounds are then
				// recomputed, because a new angle changes both the bounding box and the quadrant
				// used for the offsets.
				this.FCaptionRec.Angle = ToFinite(RtMath.Units.RtMath.FitTo360Degrees(Value));
				this.AdjustBounds();
				this.Invalidate();
			}
		}
		
		internal TRtContentAlignment GetAlign() {
			TRtContentAlignment Result = default(TRtContentAlignment);
			Result = this.FCaptionRec.Align;
			return Result;
		}
		
		internal void SetAlign(TRtContentAlignment Value) {
			if (this.TextAlign != Value) {
				// Alignment only moves the offsets, but AdjustBounds recomputes size and offsets
				// together.
				this.FCaptionRec.Align = Value;
				this.AdjustBounds();
				this.Invalidate();
			}
		}
		
		[return: TRtRichCaption]
		internal string GetCaption() {
			string Result = default(string);
			Result = this.FCaptionRec.Caption;
			return Result;
		}
		
		internal void SetCaption([TRtRichCaption] string Value) {
			// The comparison is ordinal, so a change of case alone still counts; the stored text
			// has trailing whitespace removed by TrimRight.
			if (string.CompareOrdinal(this.Caption, Value) != 0) {
				this.FCaptionRec.Caption = Borland.Vcl.Units.SysUtils.TrimRight(Value);
				// Marks the caption as set explicitly; SetName resets this flag after it mirrors
				// the name.
				this.FCaptionSet = true;
				this.AdjustBounds();
				this.Invalidate();
			}
		}
		
		[return: TRtRichCaption]
		internal string GetPlainText() {
			string Result = default(string);
			Result = this.FCaptionRec.PlainText;
			return Result;
		}
		
		internal TRtFont GetFont() {
			TRtFont Result = default(TRtFont);
			Result = this.FCaptionRec.Font;
			return Result;
		}
		
		internal void SetFont(TRtFont Value) {
			// Copies the values into the font object the caption record already owns rather than
			// replacing it, so Destroy frees that same object; no re-layout or repaint is
			// triggered here.
			this.FCaptionRec.Font.Assign(Value);
		}
		
		internal bool GetStoreFont() {
			bool Result = default(bool);
			// The font is streamed only when it is not inherited from the parent.
			Result = (this.ParentFont == false);
			return Result;
		}
		
		internal void FontChanged(object Sender) {
			// Outside loading and outside a parent-font copy, any font change is taken as a local
			// choice and detaches the control from both the parent font and the desktop font.
			if ((((int) Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateLoading) == 0) &&  !this.FSetting) {
				this.ParentFont = false;
				this.DesktopFont = false;
			}
		}
		
		internal void ParentFontChanged(object Sender) {
			// Copies only when a parent exists and ParentFont is on. FSetting brackets the Assign
			// so FontChanged ignores the copy. Parent is cast to TControl to reach its Font.
			if (((object) this.Parent != null) && this.ParentFont) {
				this.FSetting = true;
				Borland.Vcl.TFont AFont = ((Borland.Vcl.TControl) this.Parent).Font;
				this.Font.Assign(AFont);
				this.FSetting = false;
			}
		}
		
		protected internal override void Resize() 
		{
			// A size change moves the alignment offsets, so layout is redone before the repaint.
			this.AdjustBounds();
			this.Invalidate();
		}
		
		protected internal override void Paint() 
		{
			// The first paint runs the deferred layout; FOnce must be cleared before AdjustBounds,
			// because AdjustBounds returns at once while it is true.
			if (this.FOnce) {
				this.FOnce = false;
				this.AdjustBounds();
			}
			// Wraps the canvas device context in a GDI+ Graphics for this paint only; the finally
			// block releases it even when drawing throws.
			System.Drawing.Graphics Gr = System.Drawing.Graphics.FromHdc((System.IntPtr) (int) this.Canvas.Handle);
			try {
				this.PaintGr(Gr);
			}
			finally {
				object tempObject0 = Gr;
				Borland.Vcl.Units.SysUtils.FreeAndNil(ref tempObject0);
				Gr = tempObject0 as System.Drawing.Graphics;
			}
		}
		
		protected internal override void SetName([System.Runtime.InteropServices.In] [Borland.Vcl.TComponentName] string Value) 
		{
			// At design time, until a caption has been set explicitly, the component name becomes
			// the caption. Assigning Caption sets FCaptionSet to true, so it is reset right after,
			// letting later renames keep updating the caption.
			if ((((int) Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0) &&  !this.FCaptionSet) {
				this.Caption = Value;
				this.FCaptionSet = false;
			}
			base.SetName(Value);
		}
		
		/// <summary>
		/// Recomputes size and drawing origin for the current caption, angle and alignment. It does
		/// nothing without a parent or while FOnce is set, because measuring needs the canvas.
		/// </summary>
		public override void AdjustBounds() 
		{
			float sinAlpha = default(float);
			float cosAlpha = default(float);
			float w = default(float);
			float h = default(float);
			if (((object) this.Parent != null) &&  !this.FOnce) {
				System.Drawing.Graphics Gr = System.Drawing.Graphics.FromHdc((System.IntPtr) (int) this.Canvas.Handle);
				// Measures the caption through a temporary Graphics on the canvas handle, which
				// fills FCaptionRec.Width and Height, and frees that Graphics right after.
				this.FCaptionRec.ParseForSize(Gr, this);
				Borland.Delphi.TObjectHelper.Free(Gr);
				// Absolute sine and cosine keep every extent below non-negative; the quadrant
				// switch supplies the direction instead.
				sinAlpha = ToFinite(System.Math.Abs(Borland.Delphi.Units.System.Sin(Borland.Vcl.Units.Math.DegToRad(this.Angle))));
				cosAlpha = ToFinite(System.Math.Abs(Borland.Delphi.Units.System.Cos(Borland.Vcl.Units.Math.DegToRad(this.Angle))));
				// Skipped while loading, so the streamed bounds are kept.
				if ((((int) Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateLoading) == 0) && this.AutoSize) {
					// This is the bounding box of a W by H rectangle turned by Angle. Example:
					// W=100, H=20, Angle=30 gives cos 0.866 and sin 0.5, so w=86.6+10=96.6 and
					// h=17.32+50=67.32. Round(w+0.5) and Round(h+0.5) then give a size of 97 by
					// 68.
					w = ToFinite(cosAlpha * this.FCaptionRec.Width + sinAlpha * this.FCaptionRec.Height);
					h = ToFinite(cosAlpha * this.FCaptionRec.Height + sinAlpha * this.FCaptionRec.Width);
					this.SetBounds(this.Left, this.Top, (int) System.Math.Round(w + 0.5), (int) System.Math.Round(h + 0.5));
				}
				// Each alignment picks, per quadrant, where the caption origin must sit so that
				// the turned text lands against the requested edges. Offsets read the control's
				// current Width and Height, so after an autosize they use the new bounds. A
				// quadrant value outside 1 to 4 leaves the previous offsets unchanged.
				switch (this.FCaptionRec.Align)
				{
					case TRtContentAlignment.TopLeft:
						switch (RtMath.Units.RtMath.Quadrant(this.Angle))
						{
							case 1:
								 {
									// Example with W=100 and Angle=30: the origin is at x=0 and
									// y=sin*W=50, lowered by the vertical extent of the text's
									// run.
									this.FXOffs = 0.0f;
									this.FYOffs = ToFinite(sinAlpha * this.FCaptionRec.Width);
									break;
								}
							case 2:
								 {
									this.FXOffs = ToFinite(cosAlpha * this.FCaptionRec.Width);
									this.FYOffs = ToFinite(cosAlpha * this.FCaptionRec.Height + sinAlpha * this.FCaptionRec.Width);
									break;
								}
							case 3:
								 {
									// With W=100, H=20, |cos| 0.866 and |sin| 0.5, the origin is
									// at x=86.6+10=96.6 and y=17.32.
									this.FXOffs = ToFinite(cosAlpha * this.FCaptionRec.Width + sinAlpha * this.FCaptionRec.Height);
									this.FYOffs = ToFinite(cosAlpha * this.FCaptionRec.Height);
									break;
								}
							case 4:
								 {
									this.FXOffs = ToFinite(sinAlpha * this.FCaptionRec.Height);
									this.FYOffs = 0.0f;
									break;
								}
						}
						break;
					case TRtContentAlignment.TopCenter:
						switch (RtMath.Units.RtMath.Quadrant(this.Angle))
						{
							case 1:
								 {
									// Centres horizontally by halving what Width leaves after the
									// sin*H extent, and drops by half the vertical run. For
									// Width=97, H=20, W=100 and sin 0.5 this gives
									// x=(97-10)/2=43.5 and y=25.
									this.FXOffs = ToFinite(((double) this.Width - sinAlpha * this.FCaptionRec.Height) / 2.0);
									this.FYOffs = ToFinite(sinAlpha * this.FCaptionRec.Width / 2.0);
									break;
								}
							case 2:
								 {
									this.FXOffs = ToFinite(((double) this.Width - sinAlpha * this.FCaptionRec.Height) / 2.0);
									this.FYOffs = ToFinite(cosAlpha * this.FCaptionRec.Height + sinAlpha * this.FCaptionRec.Width / 2.0);
									break;
								}
							case 3:
								 {
									this.FXOffs = ToFinite(((double) this.Width + sinAlpha * this.FCaptionRec.Height) / 2.0);
									this.FYOffs = ToFinite(cosAlpha * this.FCaptionRec.Height + sinAlpha * this.FCaptionRec.Width / 2.0);
									break;
								}
							case 4:
								 {
									this.FXOffs = ToFinite(((double) this.Width + sinAlpha * this.FCaptionRec.Height) / 2.0);
									this.FYOffs = ToFinite(sinAlpha * this.FCaptionRec.Width / 2.0);
									break;
								}
						}
						break;
					case TRtContentAlignment.TopRight:
						switch (RtMath.Units.RtMath.Quadrant(this.Angle))
						{
							case 1:
								 {
									// The right-aligned cases subtract the text's horizontal
									// extents from Width, so the turned text ends at the right
									// border.
									this.FXOffs = ToFinite((double) this.Width - sinAlpha * this.FCaptionRec.Height);
									this.FYOffs = 0.0f;
									break;
								}
							case 2:
								 {
									this.FXOffs = ToFinite((double) this.Width - cosAlpha * this.FCaptionRec.Width - sinAlpha * this.FCaptionRec.Height);
									this.FYOffs = ToFinite(cosAlpha * this.FCaptionRec.Height);
									break;
								}
							case 3:
								 {
									this.FXOffs = ToFinite((double) this.Width - cosAlpha * this.FCaptionRec.Width);
									this.FYOffs = ToFinite(cosAlpha * this.FCaptionRec.Height + sinAlpha * this.FCaptionRec.Width);
									break;
								}
							case 4:
								 {
									// Here the origin itself sits on the right border.
									this.FXOffs = this.Width;
									this.FYOffs = ToFinite(sinAlpha * this.FCaptionRec.Width);
									break;
								}
						}
						break;
					case TRtContentAlignment.MiddleLeft:
						switch (RtMath.Units.RtMath.Quadrant(this.Angle))
						{
							case 1:
								 {
									// The middle alignments average Height with the signed
									// vertical run. For Height=68, W=100 and sin 0.5 this gives
									// y=(68+50)/2=59 in quadrants 1 and 2, and (68-50)/2=9 in
									// quadrants 3 and 4.
									this.FXOffs = ToFinite(sinAlpha * this.FCaptionRec.Height / 2.0);
									this.FYOffs = ToFinite(((double) this.Height + sinAlpha * this.FCaptionRec.Width) / 2.0);
									break;
								}
							case 2:
								 {
									this.FXOffs = ToFinite(cosAlpha * this.FCaptionRec.Width + sinAlpha * this.FCaptionRec.Height / 2.0);
									this.FYOffs = ToFinite(((double) this.Height + sinAlpha * this.FCaptionRec.Width) / 2.0);
									break;
								}
							case 3:
								 {
									this.FXOffs = ToFinite(cosAlpha * this.FCaptionRec.Width + sinAlpha * this.FCaptionRec.Height / 2.0);
									this.FYOffs = ToFinite(((double) this.Height - sinAlpha * this.FCaptionRec.Width) / 2.0);
									break;
								}
							case 4:
								 {
									this.FXOffs = ToFinite(sinAlpha * this.FCaptionRec.Height / 2.0);
									this.FYOffs = ToFinite(((double) this.Height - sinAlpha * this.FCaptionRec.Width) / 2.0);
									break;
								}
						}
						break;
					case TRtContentAlignment.MiddleCenter:
						// Uses the control's midpoint for every angle; for example, a 120 by 40
						// control gives (60, 20).
						this.FXOffs = ToFinite(this.Width / 2.0);
						this.FYOffs = ToFinite(this.Height / 2.0);
						break;
					case TRtContentAlignment.MiddleRight:
						switch (RtMath.Units.RtMath.Quadrant(this.Angle))
						{
							case 1:
								 {
									// Subtracts half of sin*H from Width, matching MiddleLeft's
									// half-extent from the opposite edge.
									this.FXOffs = ToFinite(this.Width - sinAlpha * this.FCaptionRec.Height / 2.0);
									this.FYOffs = ToFinite(((double) this.Height - sinAlpha * this.FCaptionRec.Width) / 2.0);
									break;
								}
							case 2:
								 {
									this.FXOffs = ToFinite((double) this.Width - cosAlpha * this.FCaptionRec.Width - sinAlpha * this.FCaptionRec.Height / 2.0);
									this.FYOffs = ToFinite(((double) this.Height - sinAlpha * this.FCaptionRec.Width) / 2.0);
									break;
								}
							case 3:
								 {
									this.FXOffs = ToFinite((double) this.Width - cosAlpha * this.FCaptionRec.Width - sinAlpha * this.FCaptionRec.Height / 2.0);
									this.FYOffs = ToFinite(((double) this.Height + sinAlpha * this.FCaptionRec.Width) / 2.0);
									break;
								}
							case 4:
								 {
									this.FXOffs = ToFinite(this.Width - sinAlpha * this.FCaptionRec.Height / 2.0);
									this.FYOffs = ToFinite(((double) this.Height + sinAlpha * this.FCaptionRec.Width) / 2.0);
									break;
								}
						}
						break;
					case TRtContentAlignment.BottomLeft:
						switch (RtMath.Units.RtMath.Quadrant(this.Angle))
						{
							case 1:
								 {
									// The bottom alignments start from Height and subtract the
									// vertical extent that lies below the origin; in this quadrant
									// nothing does, so y is Height itself.
									this.FXOffs = ToFinite(sinAlpha * this.FCaptionRec.Height);
									this.FYOffs = this.Height;
									break;
								}
							case 2:
								 {
									this.FXOffs = ToFinite(cosAlpha * this.FCaptionRec.Width + sinAlpha * this.FCaptionRec.Height);
									this.FYOffs = ToFinite((double) this.Height - cosAlpha * this.FCaptionRec.Height);
									break;
								}
							case 3:
								 {
									this.FXOffs = ToFinite(cosAlpha * this.FCaptionRec.Width);
									this.FYOffs = ToFinite((double) this.Height - cosAlpha * this.FCaptionRec.Height - sinAlpha * this.FCaptionRec.Width);
									break;
								}
							case 4:
								 {
									this.FXOffs = 0.0f;
									this.FYOffs = ToFinite((double) this.Height - sinAlpha * this.FCaptionRec.Width);
									break;
								}
						}
						break;
					case TRtContentAlignment.BottomCenter:
						switch (RtMath.Units.RtMath.Quadrant(this.Angle))
						{
							case 1:
								 {
									this.FXOffs = ToFinite(((double) this.Width + sinAlpha * this.FCaptionRec.Height) / 2.0);
									// For Height=68, W=100 and sin 0.5 this gives y=68-25=43.
									this.FYOffs = ToFinite(this.Height - sinAlpha * this.FCaptionRec.Width / 2.0);
									break;
								}
							case 2:
								 {
									this.FXOffs = ToFinite(((double) this.Width + sinAlpha * this.FCaptionRec.Height) / 2.0);
									this.FYOffs = ToFinite(this.Height - sinAlpha * this.FCaptionRec.Width / 2.0 - cosAlpha * this.FCaptionRec.Height);
									break;
								}
							case 3:
								 {
									this.FXOffs = ToFinite(((double) this.Width - sinAlpha * this.FCaptionRec.Height) / 2.0);
									this.FYOffs = ToFinite((double) this.Height - cosAlpha * this.FCaptionRec.Height - sinAlpha * this.FCaptionRec.Width / 2.0);
									break;
								}
							case 4:
								 {
									this.FXOffs = ToFinite(((double) this.Width - sinAlpha * this.FCaptionRec.Height) / 2.0);
									this.FYOffs = ToFinite(this.Height - sinAlpha * this.FCaptionRec.Width / 2.0);
									break;
								}
						}
						break;
					case TRtContentAlignment.BottomRight:
						switch (RtMath.Units.RtMath.Quadrant(this.Angle))
						{
							case 1:
								 {
									// The origin sits on the right border and is raised by sin*W;
									// with Width=97, Height=68, W=100 and sin 0.5 it is at (97,
									// 18).
									this.FXOffs = this.Width;
									this.FYOffs = ToFinite((double) this.Height - sinAlpha * this.FCaptionRec.Width);
									break;
								}
							case 2:
								 {
									this.FXOffs = ToFinite((double) this.Width - cosAlpha * this.FCaptionRec.Width);
									this.FYOffs = ToFinite((double) this.Height - sinAlpha * this.FCaptionRec.Width - cosAlpha * this.FCaptionRec.Height);
									break;
								}
							case 3:
								 {
									this.FXOffs = ToFinite((double) this.Width - cosAlpha * this.FCaptionRec.Width - sinAlpha * this.FCaptionRec.Height);
									this.FYOffs = ToFinite((double) this.Height - cosAlpha * this.FCaptionRec.Height);
									break;
								}
							case 4:
								 {
									this.FXOffs = ToFinite((double) this.Width - sinAlpha * this.FCaptionRec.Height);
									this.FYOffs = this.Height;
									break;
								}
						}
						break;
				}
			}
		}
		
		/// <summary>
		/// Draws the whole control onto any Graphics the caller supplies. It fills the full client
		/// rectangle with BackColor, then paints the caption at the offsets from the last
		/// AdjustBounds. It does not lay out, so AdjustBounds must already have run for the current
		/// values. The brush is released in the finally block.
		/// </summary>
		public void PaintGr(System.Drawing.Graphics Gr) 
		{
			System.Drawing.SolidBrush Br = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(this.BackColor));
			try {
				Gr.FillRectangle(Br, 0, 0, this.Width, this.Height);
				// The caption record's X and Y are overwritten with the stored offsets on every
				// draw.
				this.FCaptionRec.X = this.FXOffs;
				this.FCaptionRec.Y = this.FYOffs;
				this.FCaptionRec.PaintGr(Gr);
			}
			finally {
				object tempObject1 = Br;
				Borland.Vcl.Units.SysUtils.FreeAndNil(ref tempObject1);
				Br = tempObject1 as System.Drawing.SolidBrush;
			}
		}
		
		/// <summary>
		/// Frees the caption font before the inherited teardown; Disposed_ turns repeated calls
		/// into no-ops, so the font is never freed twice.
		/// </summary>
		public override void Destroy() 
		{
			if ( !this.Disposed_) {
				this.FCaptionRec.Font.Free();
				base.Destroy();
				this.Disposed_ = true;
			}
		}
		#endregion
		
		#region Properties
		/// <summary>
		/// Read-only and hidden from the property browser; the value comes from the caption record.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public string PlainText {
			[return: TRtRichCaption]
			get {
				string Result = default(string);
				Result = this.GetPlainText();
				return Result;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public float Angle {
			get {
				float Result = default(float);
				Result = this.FCaptionRec.Angle;
				return Result;
			}
			set {
				this.SetAngle(value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		[RtGDI.TRtColor]
		public int BackColor {
			[return: RtGDI.TRtColor]
			get {
				int Result = default(int);
				Result = this.FBackColor;
				return Result;
			}
			[param: RtGDI.TRtColor]
			set {
				this.SetBackColor(value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		[RtGDI.TRtColor]
		public int ForeColor {
			[return: RtGDI.TRtColor]
			get {
				int Result = default(int);
				Result = this.GetForeColor();
				return Result;
			}
			[param: RtGDI.TRtColor]
			set {
				this.SetForeColor(value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		[TRtRichCaption]
		public string Caption {
			[return: TRtRichCaption]
			get {
				string Result = default(string);
				Result = this.GetCaption();
				return Result;
			}
			[param: TRtRichCaption]
			set {
				this.SetCaption(value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public TRtContentAlignment TextAlign {
			get {
				TRtContentAlignment Result = default(TRtContentAlignment);
				Result = this.GetAlign();
				return Result;
			}
			set {
				this.SetAlign(value);
			}
		}
		
		/// <summary>
		/// These properties republish inherited members unchanged; the attributes only set browser
		/// visibility and streamed defaults.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((short) 0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.TAlign Align {
			get {
				Borland.Vcl.TAlign Result = default(Borland.Vcl.TAlign);
				Result = base.Align;
				return Result;
			}
			set {
				base.Align = value;
			}
		}
		
		/// <summary>
		/// Each get_, set_ and stored_ trio republishes an inherited property, and stored_ forwards
		/// the base decision on whether to stream it.
		/// </summary>
		public Borland.Vcl.TAnchors get_Anchors() 
		{
			Borland.Vcl.TAnchors Result = default(Borland.Vcl.TAnchors);
			Result = base.Anchors;
			return Result;
		}
		
		public void set_Anchors(Borland.Vcl.TAnchors Value) 
		{
			base.Anchors = Value;
		}
		
		public bool stored_Anchors() 
		{
			bool Result = default(bool);
			Result = base.stored_Anchors();
			return Result;
		}
		
		[System.ComponentModel.DefaultValueAttribute((short) (-1))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool AutoSize {
			get {
				bool Result = default(bool);
				Result = base.AutoSize;
				return Result;
			}
			set {
				base.AutoSize = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short) (-12))]
		public Borland.Vcl.TCursor DragCursor {
			get {
				Borland.Vcl.TCursor Result = default(Borland.Vcl.TCursor);
				Result = base.DragCursor;
				return Result;
			}
			set {
				base.DragCursor = value;
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((short) 0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.TDragMode DragMode {
			get {
				Borland.Vcl.TDragMode Result = default(Borland.Vcl.TDragMode);
				Result = base.DragMode;
				return Result;
			}
			set {
				base.DragMode = value;
			}
		}
		
		public bool get_Enabled() 
		{
			bool Result = default(bool);
			Result = base.Enabled;
			return Result;
		}
		
		public void set_Enabled(bool Value) 
		{
			base.Enabled = Value;
		}
		
		public bool stored_Enabled() 
		{
			bool Result = default(bool);
			Result = base.stored_Enabled();
			return Result;
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.TWinControl FocusControl {
			get {
				Borland.Vcl.TWinControl Result = default(Borland.Vcl.TWinControl);
				Result = base.FocusControl;
				return Result;
			}
			set {
				base.FocusControl = value;
			}
		}
		
		/// <summary>
		/// This trio exposes the caption record's TRtFont rather than the inherited VCL font;
		/// stored_Font streams it only while ParentFont is off.
		/// </summary>
		public TRtFont get_Font() 
		{
			TRtFont Result = default(TRtFont);
			Result = this.GetFont();
			return Result;
		}
		
		public void set_Font(TRtFont Value) 
		{
			this.SetFont(Value);
		}
		
		public bool stored_Font() 
		{
			bool Result = default(bool);
			Result = this.GetStoreFont();
			return Result;
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short) (-1))]
		public bool ParentFont {
			get {
				bool Result = default(bool);
				Result = base.ParentFont;
				return Result;
			}
			set {
				base.ParentFont = value;
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((short) (-1))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool ParentShowHint {
			get {
				bool Result = default(bool);
				Result = base.ParentShowHint;
				return Result;
			}
			set {
				base.ParentShowHint = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.TPopupMenu PopupMenu {
			get {
				Borland.Vcl.TPopupMenu Result = default(Borland.Vcl.TPopupMenu);
				Result = base.PopupMenu;
				return Result;
			}
			set {
				base.PopupMenu = value;
			}
		}
		
		public bool get_ShowHint() 
		{
			bool Result = default(bool);
			Result = base.ShowHint;
			return Result;
		}
		
		public void set_ShowHint(bool Value) 
		{
			base.ShowHint = Value;
		}
		
		public bool stored_ShowHint() 
		{
			bool Result = default(bool);
			Result = base.stored_ShowHint();
			return Result;
		}
		
		public bool get_Visible() 
		{
			bool Result = default(bool);
			Result = base.Visible;
			return Result;
		}
		
		public void set_Visible(bool Value) 
		{
			base.Visible = Value;
		}
		
		public bool stored_Visible() 
		{
			bool Result = default(bool);
			Result = base.stored_Visible();
			return Result;
		}
		
		/// <summary>
		/// Event accessors forward to the inherited handlers; Synchronized makes each call take a
		/// lock on this instance.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Borland.Vcl.TNotifyEvent get_OnClick() 
		{
			Borland.Vcl.TNotifyEvent Result = default(Borland.Vcl.TNotifyEvent);
			Result = base.OnClick;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnClick(Borland.Vcl.TNotifyEvent Value) 
		{
			base.OnClick = Value;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public bool stored_OnClick() 
		{
			bool Result = default(bool);
			Result = base.stored_OnClick();
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Borland.Vcl.TNotifyEvent get_OnDblClick() 
		{
			Borland.Vcl.TNotifyEvent Result = default(Borland.Vcl.TNotifyEvent);
			Result = base.OnDblClick;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDblClick(Borland.Vcl.TNotifyEvent Value) 
		{
			base.OnDblClick = Value;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Borland.Vcl.TDragDropEvent get_OnDragDrop() 
		{
			Borland.Vcl.TDragDropEvent Result = default(Borland.Vcl.TDragDropEvent);
			Result = base.OnDragDrop;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDragDrop(Borland.Vcl.TDragDropEvent Value) 
		{
			base.OnDragDrop = Value;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Borland.Vcl.TDragOverEvent get_OnDragOver() 
		{
			Borland.Vcl.TDragOverEvent Result = default(Borland.Vcl.TDragOverEvent);
			Result = base.OnDragOver;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDragOver(Borland.Vcl.TDragOverEvent Value) 
		{
			base.OnDragOver = Value;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Borland.Vcl.TEndDragEvent get_OnEndDrag() 
		{
			Borland.Vcl.TEndDragEvent Result = default(Borland.Vcl.TEndDragEvent);
			Result = base.OnEndDrag;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEndDrag(Borland.Vcl.TEndDragEvent Value) 
		{
			base.OnEndDrag = Value;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Borland.Vcl.TMouseEvent get_OnMouseDown() 
		{
			Borland.Vcl.TMouseEvent Result = default(Borland.Vcl.TMouseEvent);
			Result = base.OnMouseDown;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseDown(Borland.Vcl.TMouseEvent Value) 
		{
			base.OnMouseDown = Value;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Borland.Vcl.TMouseMoveEvent get_OnMouseMove() 
		{
			Borland.Vcl.TMouseMoveEvent Result = default(Borland.Vcl.TMouseMoveEvent);
			Result = base.OnMouseMove;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseMove(Borland.Vcl.TMouseMoveEvent Value) 
		{
			base.OnMouseMove = Value;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Borland.Vcl.TMouseEvent get_OnMouseUp() 
		{
			Borland.Vcl.TMouseEvent Result = default(Borland.Vcl.TMouseEvent);
			Result = base.OnMouseUp;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseUp(Borland.Vcl.TMouseEvent Value) 
		{
			base.OnMouseUp = Value;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Borland.Vcl.TStartDragEvent get_OnStartDrag() 
		{
			Borland.Vcl.TStartDragEvent Result = default(Borland.Vcl.TStartDragEvent);
			Result = base.OnStartDrag;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnStartDrag(Borland.Vcl.TStartDragEvent Value) 
		{
			base.OnStartDrag = Value;
		}
		#endregion

    /// <summary>
    /// The caption record gets a font of its own: changes to its metrics lay the label out anew
    /// (Resize), other changes repaint it. The first layout waits for the first paint (FOnce).
    /// </summary>
    public TRtRichLabel(System.ComponentModel.Component AOwner) : base(AOwner) {
      this.FCaptionRec.Font = new TRtFont(new RtStyles.ModifiedCallback(this.Invalidate));
      this.FCaptionRec.Font.OnNeedsResize += new RtStyles.ModifiedCallback(this.Resize);
      this.Font.OnChange = new Borland.Vcl.TNotifyEvent(this.FontChanged);
      this.FOnce = true;
      this.SetBounds(this.Left, this.Top, 65, 17);
    }

    /// <summary>
    /// Forces the class constructor of RtRichLabel.Units.RtRichLabel to run before this type is
    /// first used.
    /// </summary>
    static TRtRichLabel() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtRichLabel.Units.RtRichLabel).TypeHandle);
    }
	}
}
