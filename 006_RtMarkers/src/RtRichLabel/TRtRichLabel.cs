/*
 * Provides a label control that draws a rich, rotatable caption with GDI+ over the VCL canvas
 * handle. The caption text, rich font, angle, alignment, measured size and drawing position all
 * live in FCaptionRec, while FBackColor holds the fill colour. Setters that change geometry store
 * into the record, then call AdjustBounds and Invalidate. AdjustBounds measures the caption with
 * ParseForSize, grows or shrinks the control to the rotated box when AutoSize is on, and stores an
 * anchor point in FXOffs/FYOffs from TextAlign and the angle's quadrant. Paint clears FOnce on its
 * first pass, and PaintGr fills the background and hands that anchor to the record to draw.
 */
using System;
using System.Drawing;
using Borland.Delphi;
using Borland.Vcl;
using RtGDI;

namespace RtRichLabel
{
	[Borland.Delphi.TUnitNameAttribute("RtRichLabel")]
	public class TRtRichLabel : Borland.Vcl.TCustomLabel
	{
		/// <summary>
		/// Bit masks tested against the component state; csLoading suppresses auto-sizing and
		/// font-parent changes while streaming, csDesigning enables name-to-caption copying in
		/// SetName.
		/// </summary>
		private const int csLoading = 1;
		private const int csDesigning = 16;
		
		/// <summary>
		/// Holds the caption text, rich font, angle, alignment, the Width/Height measured by
		/// ParseForSize, and the X/Y point PaintGr sets before drawing.
		/// </summary>
		internal TRtRichCaptionRec FCaptionRec;
		/// <summary>
		/// While true, AdjustBounds does nothing; the first Paint that finds it set clears it and
		/// measures.
		/// </summary>
		internal bool FOnce;
		/// <summary>
		/// Raised only around ParentFontChanged's font copy so FontChanged does not turn ParentFont
		/// off for a change the parent caused.
		/// </summary>
		internal bool FSetting;
		/// <summary>
		/// Set by SetCaption; SetName copies the component name into the caption only while this is
		/// false.
		/// </summary>
		internal bool FCaptionSet;
		/// <summary>
		/// Anchor point in control coordinates, worked out by AdjustBounds and copied into
		/// FCaptionRec.X/Y on every paint; it goes stale if Width or Height change without
		/// AdjustBounds running.
		/// </summary>
		internal float FXOffs;
		internal float FYOffs;
		internal int FBackColor;
		
		internal void SetBackColor([RtGDI.TRtColor] int Value)
		{
			if (FBackColor != Value)
			{
				// Only a repaint is needed: the background colour does not affect measurement, so
				// AdjustBounds is not called.
				FBackColor = Value;
				Invalidate();
			}
		}
		
		internal void SetForeColor([RtGDI.TRtColor] int Value)
		{
			if (ForeColor != Value)
			{
				// Keeps two colours in step: the rich font's ARGB fill that the record draws with,
				// and the inherited VCL Font.Color, converted by ARGBToTColor.
				FCaptionRec.Font.FFillColor = Value;
				Font.Color = RtGDI.Units.RtGDI.ARGBToTColor(Value);
				Invalidate();
			}
		}
		
		[return: RtGDI.TRtColor]
		internal int GetForeColor()
		{
			int Result = FCaptionRec.Font.FillColor;
			return Result;
		}
		
		internal void SetAngle(float Value)
		{
			if (Angle != Value)
			{
				// The value is passed through FitTo360Degrees before storing, since AdjustBounds
				// feeds the stored angle to Quadrant and to the sine and cosine terms.
				FCaptionRec.Angle = (float)(RtMath.Units.RtMath.FitTo360Degrees(Value));
				// A new angle changes the rotated bounding box and the anchor, so both are
				// recomputed before the repaint.
				AdjustBounds();
				Invalidate();
			}
		}
		
		internal TRtContentAlignment GetAlign()
		{
			TRtContentAlignment Result = FCaptionRec.Align;
			return Result;
		}
		
		internal void SetAlign(TRtContentAlignment Value)
		{
			if (TextAlign != Value)
			{
				FCaptionRec.Align = Value;
				AdjustBounds();
				Invalidate();
			}
		}
		
		[return: TRtRichCaption]
		internal string GetCaption()
		{
			string Result = FCaptionRec.Caption;
			return Result;
		}
		
		internal void SetCaption([TRtRichCaption] string Value)
		{
			if (Caption != Value)
			{
				// Trailing whitespace is dropped with TrimRight, so it never adds to the measured
				// width.
				FCaptionRec.Caption = Borland.Vcl.Units.SysUtils.TrimRight(Value);
				FCaptionSet = true;
				AdjustBounds();
				Invalidate();
			}
		}
		
		[return: TRtRichCaption]
		internal string GetPlainText()
		{
			string Result = FCaptionRec.PlainText;
			return Result;
		}
		
		internal TRtFont GetFont()
		{
			TRtFont Result = FCaptionRec.Font;
			return Result;
		}
		
		internal void SetFont(TRtFont Value)
		{
			// Assigns into the record's existing font object instead of replacing the reference,
			// so the instance Destroy frees stays the one the record owns.
			FCaptionRec.Font.Assign(Value);
		}
		
		internal bool GetStoreFont()
		{
			// The rich font is streamed only when the control is not inheriting its font from the
			// parent.
			bool Result = !ParentFont;
			return Result;
		}
		
		internal void FontChanged(object Sender)
		{
			// A font change made outside loading and outside ParentFontChanged's copy counts as an
			// explicit choice, so parent and desktop font inheritance are both switched off.
			if (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & csLoading) == 0 && !FSetting)
			{
				ParentFont = false;
				DesktopFont = false;
			}
		}
		
		internal void ParentFontChanged(object Sender)
		{
			// Copies the parent's font only when there is a parent and inheritance is on; FSetting
			// brackets the Assign so FontChanged leaves ParentFont set.
			if (Parent != null & ParentFont)
			{
				FSetting = true;
				TFont ObjCopy0 = Parent.Font;
				Font.Assign(ObjCopy0);
				FSetting = false;
			}
		}
		
		protected override void Resize()
		{
			// The anchor formulas for centre, right and bottom alignments read Width and Height,
			// so a resize must recompute FXOffs/FYOffs.
			AdjustBounds();
			Invalidate();
		}
		
		protected override void Paint()
		{
			// Deferred first measurement: AdjustBounds skips while FOnce is set, so it is cleared
			// first and AdjustBounds then runs in full.
			if (FOnce)
			{
				FOnce = false;
				AdjustBounds();
			}
			// A GDI+ Graphics is wrapped around the canvas device context for this paint only and
			// released in the finally block even if drawing throws.
			Graphics Gr = Graphics.FromHdc(Canvas.Handle);
			try
			{
				PaintGr(Gr);
			}
			finally
			{
				object objRef0 = Gr;
				Borland.Vcl.Units.SysUtils.FreeAndNil(ref objRef0);
				Gr = objRef0 as Graphics;
			}
		}
		
		protected override void SetName([System.Runtime.InteropServices.In] [Borland.Vcl.TComponentName] string Value)
		{
			// Only at design time and only until a caption has been assigned does renaming the
			// component also rename the caption.
			if (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & csDesigning) != 0 && !FCaptionSet)
			{
				Caption = Value;
				// Assigning Caption above sets FCaptionSet when the text changes; resetting it
				// keeps the caption following later renames.
				FCaptionSet = false;
			}
			base.SetName(Value);
		}
		
		public override void AdjustBounds()
		{
			// Measuring needs the canvas handle, so nothing happens without a Parent, and nothing
			// happens while FOnce is still set.
			if (Parent != null && !FOnce)
			{
				{
					// A short-lived Graphics on the canvas handle lets ParseForSize fill in
					// FCaptionRec.Width and Height; it is freed straight after.
					Graphics gr = Graphics.FromHdc(Canvas.Handle);
					FCaptionRec.ParseForSize(gr, this);
					TObjectHelper.Free(gr);
				}
				// Absolute sine and cosine of the angle project the caption's width and height
				// onto the axes; taking absolute values makes the size formulas below hold in
				// every quadrant.
				float ang = (float)(System.Math.Abs(System.Math.Sin(Borland.Vcl.Units.Math.DegToRad((double)(Angle)))));
				float cs = (float)(System.Math.Abs(System.Math.Cos(Borland.Vcl.Units.Math.DegToRad((double)(Angle)))));
				// Auto-sizing is skipped while loading so streamed bounds are not overwritten.
				if (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & csLoading) == 0 && AutoSize)
				{
					// Rotated bounding box: caption 100 by 20 at 30 degrees gives sine 0.5 and
					// cosine about 0.866, so width = 86.6 + 10 = 96.6 and height = 17.32 + 50 =
					// 67.32; adding 0.5 and rounding yields bounds 97 by 68.
					float width = cs * FCaptionRec.Width + ang * FCaptionRec.Height;
					float height = cs * FCaptionRec.Height + ang * FCaptionRec.Width;
					SetBounds(Left, Top, System.Convert.ToInt32(System.Math.Round((double)(width + 0.5))), System.Convert.ToInt32(System.Math.Round((double)(height + 0.5))));
				}
				// Each alignment chooses, per quadrant, the point passed to the record as X/Y,
				// built from the control size and the sine and cosine projections of the measured
				// caption. A Quadrant result outside 1 to 4, or an alignment with no case, leaves
				// the previous offsets unchanged.
				switch (FCaptionRec.Align)
				{
					case TRtContentAlignment.TopLeft:
					{
						switch (RtMath.Units.RtMath.Quadrant(Angle))
						{
							case 1:
							{
								// With caption width 100 and sine 0.5, this case gives anchor (0,
								// 50): the left edge, lowered by the caption's vertical
								// projection.
								FXOffs = 0.0F;
								FYOffs = ang * FCaptionRec.Width;
								break;
							}
							
							case 2:
							{
								FXOffs = cs * FCaptionRec.Width;
								FYOffs = cs * FCaptionRec.Height + ang * FCaptionRec.Width;
								break;
							}
							
							case 3:
							{
								FXOffs = cs * FCaptionRec.Width + ang * FCaptionRec.Height;
								FYOffs = cs * FCaptionRec.Height;
								break;
							}
							
							case 4:
							{
								FXOffs = ang * FCaptionRec.Height;
								FYOffs = 0.0F;
								break;
							}
							
						}
						break;
					}
					
					case TRtContentAlignment.TopCenter:
					{
						switch (RtMath.Units.RtMath.Quadrant(Angle))
						{
							case 1:
							{
								// Centred horizontally: with Width 120, caption height 20 and sine
								// 0.5, FXOffs = (120 - 10) / 2 = 55.
								FXOffs = (float)((Width - ang * FCaptionRec.Height) / 2.0);
								FYOffs = (float)(ang * FCaptionRec.Width / 2.0);
								break;
							}
							
							case 2:
							{
								FXOffs = (float)((Width - ang * FCaptionRec.Height) / 2.0);
								FYOffs = (float)(cs * FCaptionRec.Height + ang * FCaptionRec.Width / 2.0);
								break;
							}
							
							case 3:
							{
								FXOffs = (float)((Width + ang * FCaptionRec.Height) / 2.0);
								FYOffs = (float)(cs * FCaptionRec.Height + ang * FCaptionRec.Width / 2.0);
								break;
							}
							
							case 4:
							{
								FXOffs = (float)((Width + ang * FCaptionRec.Height) / 2.0);
								FYOffs = (float)(ang * FCaptionRec.Width / 2.0);
								break;
							}
							
						}
						break;
					}
					
					case TRtContentAlignment.TopRight:
					{
						switch (RtMath.Units.RtMath.Quadrant(Angle))
						{
							case 1:
							{
								// Right-aligned anchors are measured back from Width, so they move
								// whenever the control is resized.
								FXOffs = Width - ang * FCaptionRec.Height;
								FYOffs = 0.0F;
								break;
							}
							
							case 2:
							{
								FXOffs = Width - cs * FCaptionRec.Width - ang * FCaptionRec.Height;
								FYOffs = cs * FCaptionRec.Height;
								break;
							}
							
							case 3:
							{
								FXOffs = Width - cs * FCaptionRec.Width;
								FYOffs = cs * FCaptionRec.Height + ang * FCaptionRec.Width;
								break;
							}
							
							case 4:
							{
								FXOffs = Width;
								FYOffs = ang * FCaptionRec.Width;
								break;
							}
							
						}
						break;
					}
					
					case TRtContentAlignment.MiddleLeft:
					{
						switch (RtMath.Units.RtMath.Quadrant(Angle))
						{
							case 1:
							{
								// Vertical centring adds or subtracts half the caption's sine
								// projection around Height / 2, with the sign depending on the
								// quadrant.
								FXOffs = (float)(ang * FCaptionRec.Height / 2.0);
								FYOffs = (float)((Height + ang * FCaptionRec.Width) / 2.0);
								break;
							}
							
							case 2:
							{
								FXOffs = (float)(cs * FCaptionRec.Width + ang * FCaptionRec.Height / 2.0);
								FYOffs = (float)((Height + ang * FCaptionRec.Width) / 2.0);
								break;
							}
							
							case 3:
							{
								FXOffs = (float)(cs * FCaptionRec.Width + ang * FCaptionRec.Height / 2.0);
								FYOffs = (float)((Height - ang * FCaptionRec.Width) / 2.0);
								break;
							}
							
							case 4:
							{
								FXOffs = (float)(ang * FCaptionRec.Height / 2.0);
								FYOffs = (float)((Height - ang * FCaptionRec.Width) / 2.0);
								break;
							}
							
						}
						break;
					}
					
					case TRtContentAlignment.MiddleCenter:
					{
						// The centre of the control is used for every angle, with no quadrant
						// switch.
						FXOffs = (float)(Width / 2.0);
						FYOffs = (float)(Height / 2.0);
						break;
					}
					
					case TRtContentAlignment.MiddleRight:
					{
						switch (RtMath.Units.RtMath.Quadrant(Angle))
						{
							case 1:
							{
								// Mirror of MiddleLeft: horizontal terms are subtracted from Width
								// instead of added from zero.
								FXOffs = (float)(Width - ang * FCaptionRec.Height / 2.0);
								FYOffs = (float)((Height - ang * FCaptionRec.Width) / 2.0);
								break;
							}
							
							case 2:
							{
								FXOffs = (float)(Width - cs * FCaptionRec.Width - ang * FCaptionRec.Height / 2.0);
								FYOffs = (float)((Height - ang * FCaptionRec.Width) / 2.0);
								break;
							}
							
							case 3:
							{
								FXOffs = (float)(Width - cs * FCaptionRec.Width - ang * FCaptionRec.Height / 2.0);
								FYOffs = (float)((Height + ang * FCaptionRec.Width) / 2.0);
								break;
							}
							
							case 4:
							{
								FXOffs = (float)(Width - ang * FCaptionRec.Height / 2.0);
								FYOffs = (float)((Height + ang * FCaptionRec.Width) / 2.0);
								break;
							}
							
						}
						break;
					}
					
					case TRtContentAlignment.BottomLeft:
					{
						switch (RtMath.Units.RtMath.Quadrant(Angle))
						{
							case 1:
							{
								// Bottom-aligned anchors are measured up from Height, so they too
								// depend on the current control size.
								FXOffs = ang * FCaptionRec.Height;
								FYOffs = Height;
								break;
							}
							
							case 2:
							{
								FXOffs = cs * FCaptionRec.Width + ang * FCaptionRec.Height;
								FYOffs = Height - cs * FCaptionRec.Height;
								break;
							}
							
							case 3:
							{
								FXOffs = cs * FCaptionRec.Width;
								FYOffs = Height - cs * FCaptionRec.Height - ang * FCaptionRec.Width;
								break;
							}
							
							case 4:
							{
								FXOffs = 0.0F;
								FYOffs = Height - ang * FCaptionRec.Width;
								break;
							}
							
						}
						break;
					}
					
					case TRtContentAlignment.BottomCenter:
					{
						switch (RtMath.Units.RtMath.Quadrant(Angle))
						{
							case 1:
							{
								// Mirrors TopCenter with the vertical terms taken from Height and
								// the sign of the sine term on X reversed per quadrant.
								FXOffs = (float)((Width + ang * FCaptionRec.Height) / 2.0);
								FYOffs = (float)(Height - ang * FCaptionRec.Width / 2.0);
								break;
							}
							
							case 2:
							{
								FXOffs = (float)((Width + ang * FCaptionRec.Height) / 2.0);
								FYOffs = (float)(Height - ang * FCaptionRec.Width / 2.0 - cs * FCaptionRec.Height);
								break;
							}
							
							case 3:
							{
								FXOffs = (float)((Width - ang * FCaptionRec.Height) / 2.0);
								FYOffs = (float)(Height - cs * FCaptionRec.Height - ang * FCaptionRec.Width / 2.0);
								break;
							}
							
							case 4:
							{
								FXOffs = (float)((Width - ang * FCaptionRec.Height) / 2.0);
								FYOffs = (float)(Height - ang * FCaptionRec.Width / 2.0);
								break;
							}
							
						}
						break;
					}
					
					case TRtContentAlignment.BottomRight:
					{
						switch (RtMath.Units.RtMath.Quadrant(Angle))
						{
							case 1:
							{
								// Same projections as TopLeft, reflected through both Width and
								// Height.
								FXOffs = Width;
								FYOffs = Height - ang * FCaptionRec.Width;
								break;
							}
							
							case 2:
							{
								FXOffs = Width - cs * FCaptionRec.Width;
								FYOffs = Height - ang * FCaptionRec.Width - cs * FCaptionRec.Height;
								break;
							}
							
							case 3:
							{
								FXOffs = Width - cs * FCaptionRec.Width - ang * FCaptionRec.Height;
								FYOffs = Height - cs * FCaptionRec.Height;
								break;
							}
							
							case 4:
							{
								FXOffs = Width - ang * FCaptionRec.Height;
								FYOffs = Height;
								break;
							}
							
						}
						break;
					}
					
				}
			}
		}
		
		/// <summary>
		/// Public drawing entry that uses the offsets as last computed by AdjustBounds without
		/// re-measuring, so it can draw into any Graphics passed in.
		/// </summary>
		public void PaintGr(Graphics Gr)
		{
			// BackColor is an ARGB integer, so Color.FromArgb uses it directly and the alpha
			// channel is honoured.
			SolidBrush Br = new SolidBrush(System.Drawing.Color.FromArgb(BackColor));
			try
			{
				// The whole client area is filled first, so the background is drawn over before
				// the caption.
				Gr.FillRectangle(Br, 0, 0, Width, Height);
				// Position is pushed into the record just before drawing because the record draws
				// at its own X/Y.
				FCaptionRec.X = FXOffs;
				FCaptionRec.Y = FYOffs;
				FCaptionRec.PaintGr(Gr);
			}
			finally
			{
				object objRef0 = Br;
				Borland.Vcl.Units.SysUtils.FreeAndNil(ref objRef0);
				Br = objRef0 as SolidBrush;
			}
		}
		
		public override void Destroy()
		{
			// Disposed_ keeps repeated Destroy calls from freeing the rich font a second time; the
			// font is freed before the inherited teardown.
			if (!Disposed_)
			{
				FCaptionRec.Font.Free();
				base.Destroy();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Read-only view of the caption text as the record exposes it, hidden from the property
		/// browser.
		/// </summary>
		[TRtRichCaption]
		[System.ComponentModel.Browsable(false)]
		public string PlainText
		{
			[return: TRtRichCaption]
			get
			{
				string result = GetPlainText();
				return result;
			}
			
		}
		
		[System.ComponentModel.Browsable(true)]
		public float Angle
		{
			get
			{
				// Reads the stored angle, which is the value after FitTo360Degrees rather than
				// necessarily the one assigned.
				float result = FCaptionRec.Angle;
				return result;
			}
			
			set
			{
				SetAngle(value);
			}
			
		}
		
		[RtGDI.TRtColor]
		[System.ComponentModel.Browsable(true)]
		public int BackColor
		{
			[return: RtGDI.TRtColor]
			get
			{
				// BackColor is stored only in this control, not in the record.
				int result = FBackColor;
				return result;
			}
			
			[param: RtGDI.TRtColor]
			set
			{
				SetBackColor(value);
			}
			
		}
		
		[System.ComponentModel.Browsable(true)]
		[RtGDI.TRtColor]
		public int ForeColor
		{
			[return: RtGDI.TRtColor]
			get
			{
				// Read from the rich font's fill colour, not from the VCL Font.Color that
				// SetForeColor also writes.
				int result = GetForeColor();
				return result;
			}
			
			[param: RtGDI.TRtColor]
			set
			{
				SetForeColor(value);
			}
			
		}
		[TRtRichCaption]
		[System.ComponentModel.Browsable(true)]
		public string Caption
		{
			[return: TRtRichCaption]
			get
			{
				// Caption returns the record's text, as trimmed by SetCaption.
				string result = GetCaption();
				return result;
			}
			
			[param: TRtRichCaption]
			set
			{
				SetCaption(value);
			}
			
		}
		
		[System.ComponentModel.Browsable(true)]
		public TRtContentAlignment TextAlign
		{
			get
			{
				// TextAlign drives the anchor computation in AdjustBounds; it is separate from the
				// inherited Align that docks the control.
				TRtContentAlignment result = GetAlign();
				return result;
			}
			
			set
			{
				SetAlign(value);
			}
			
		}
		
		[System.ComponentModel.DefaultValue((short) 0)]
		[System.ComponentModel.Browsable(true)]
		public new Borland.Vcl.TAlign Align
		{
			get
			{
				// Re-exposes the inherited docking alignment unchanged.
				Borland.Vcl.TAlign result = base.Align;
				return result;
			}
			
			set
			{
				base.Align = value;
			}
			
		}
		
		/// <summary>
		/// Accessor and stored-flag pairs like this one forward straight to the inherited property.
		/// </summary>
		public Borland.Vcl.TAnchors get_Anchors()
		{
			Borland.Vcl.TAnchors result = base.Anchors;
			return result;
		}
		
		public void set_Anchors(Borland.Vcl.TAnchors Value)
		{
			base.Anchors = Value;
		}
		
		public bool stored_Anchors()
		{
			bool result = base.stored_Anchors();
			return result;
		}
		
		/// <summary>
		/// Re-exposed inherited AutoSize; AdjustBounds reads it to decide whether to change the
		/// bounds.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short) - 1)]
		public new bool AutoSize
		{
			get
			{
				bool result = base.AutoSize;
				return result;
			}
			
			set
			{
				base.AutoSize = value;
			}
			
		}
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short) - 12)]
		public new Borland.Vcl.TCursor DragCursor
		{
			get
			{
				Borland.Vcl.TCursor result = base.DragCursor;
				return result;
			}
			
			set
			{
				base.DragCursor = value;
			}
			
		}
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short) 0)]
		public new Borland.Vcl.TDragMode DragMode
		{
			get
			{
				Borland.Vcl.TDragMode result = base.DragMode;
				return result;
			}
			
			set
			{
				base.DragMode = value;
			}
			
		}
		
		public bool get_Enabled()
		{
			bool result = base.Enabled;
			return result;
		}
		
		public void set_Enabled(bool Value)
		{
			base.Enabled = Value;
		}
		
		public bool stored_Enabled()
		{
			bool result = base.stored_Enabled();
			return result;
		}
		
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TWinControl FocusControl
		{
			get
			{
				Borland.Vcl.TWinControl result = base.FocusControl;
				return result;
			}
			
			set
			{
				base.FocusControl = value;
			}
			
		}
		
		/// <summary>
		/// Returns the rich font owned by the record, which is not the inherited VCL Font.
		/// </summary>
		public TRtFont get_Font()
		{
			TRtFont result = GetFont();
			return result;
		}
		
		public void set_Font(TRtFont Value)
		{
			SetFont(Value);
		}
		
		/// <summary>
		/// Streaming of the rich font follows GetStoreFont, so it is skipped while ParentFont is
		/// on.
		/// </summary>
		public bool stored_Font()
		{
			bool result = GetStoreFont();
			return result;
		}
		
		[System.ComponentModel.DefaultValue((short) - 1)]
		[System.ComponentModel.Browsable(true)]
		public new bool ParentFont
		{
			// Re-exposed inherited flag; GetStoreFont, FontChanged and ParentFontChanged all
			// depend on it.
			get
			{
				bool result = base.ParentFont;
				return result;
			}
			
			set
			{
				base.ParentFont = value;
			}
			
		}
		
		[System.ComponentModel.DefaultValue((short) - 1)]
		[System.ComponentModel.Browsable(true)]
		public new bool ParentShowHint
		{
			get
			{
				bool result = base.ParentShowHint;
				return result;
			}
			
			set
			{
				base.ParentShowHint = value;
			}
			
		}
		
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TPopupMenu PopupMenu
		{
			get
			{
				Borland.Vcl.TPopupMenu result = base.PopupMenu;
				return result;
			}
			
			set
			{
				base.PopupMenu = value;
			}
			
		}
		
		public bool get_ShowHint()
		{
			bool result = base.ShowHint;
			return result;
		}
		
		public void set_ShowHint(bool Value)
		{
			base.ShowHint = Value;
		}
		
		public bool stored_ShowHint()
		{
			bool result = base.stored_ShowHint();
			return result;
		}
		
		public bool get_Visible()
		{
			bool result = base.Visible;
			return result;
		}
		
		public void set_Visible(bool Value)
		{
			base.Visible = Value;
		}
		
		public bool stored_Visible()
		{
			bool result = base.stored_Visible();
			return result;
		}
		
		/// <summary>
		/// Synchronized locks on this instance for the call, so event getters and setters do not
		/// overlap across threads.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnClick()
		{
			// Event accessors from here to the end forward to the inherited handlers without
			// adding behaviour.
			TNotifyEvent result = base.OnClick;
			return result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnClick(TNotifyEvent Value)
		{
			base.OnClick = Value;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public bool stored_OnClick()
		{
			bool result = base.stored_OnClick();
			return result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnDblClick()
		{
			TNotifyEvent result = base.OnDblClick;
			return result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDblClick(TNotifyEvent Value)
		{
			base.OnDblClick = Value;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TDragDropEvent get_OnDragDrop()
		{
			TDragDropEvent result = base.OnDragDrop;
			return result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDragDrop(TDragDropEvent Value)
		{
			base.OnDragDrop = Value;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TDragOverEvent get_OnDragOver()
		{
			TDragOverEvent result = base.OnDragOver;
			return result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDragOver(TDragOverEvent Value)
		{
			base.OnDragOver = Value;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TEndDragEvent get_OnEndDrag()
		{
			TEndDragEvent result = base.OnEndDrag;
			return result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEndDrag(TEndDragEvent Value)
		{
			base.OnEndDrag = Value;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseDown()
		{
			TMouseEvent result = base.OnMouseDown;
			return result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseDown(TMouseEvent Value)
		{
			base.OnMouseDown = Value;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TMouseMoveEvent get_OnMouseMove()
		{
			TMouseMoveEvent result = base.OnMouseMove;
			return result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseMove(TMouseMoveEvent Value)
		{
			base.OnMouseMove = Value;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseUp()
		{
			TMouseEvent result = base.OnMouseUp;
			return result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseUp(TMouseEvent Value)
		{
			base.OnMouseUp = Value;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TStartDragEvent get_OnStartDrag()
		{
			TStartDragEvent result = base.OnStartDrag;
			return result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnStartDrag(TStartDragEvent Value)
		{
			base.OnStartDrag = Value;
		}
	}
}
