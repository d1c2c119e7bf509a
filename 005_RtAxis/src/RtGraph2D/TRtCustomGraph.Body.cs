/*
 * A panel-based graph base class that owns a caption, a background color, a smoothing mode and an
 * optional undo stack. It gives subclasses empty virtual hooks for drawing, saving, reading and
 * printing. Property setters compare against the stored value, hand the property to the undo stack
 * if one is attached, store the value, then call Invalidate or Modified. For translucent back
 * colors the control either caches a screen copy of what lies beneath it or has the parent paint
 * through, and SetBounds discards that copy when the control moves or grows. File, bitmap and
 * metafile helpers wrap a stream around the virtual stream-based methods.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace RtGraph2D
{
	[TUnitNameAttribute("RtGraph2D")]
	public partial class TRtCustomGraph : TCustomPanel
	{
		/// <summary>
		/// Bit values of ComponentState tested below: loading is bit 0 (1) and designing is bit 4
		/// (16).
		/// </summary>
		private const int ComponentStateLoading = 1;
		private const int ComponentStateDesigning = 16;

		/// <summary>
		/// Handles message 20 (WM_ERASEBKGND). Erasing is skipped when the back color is fully
		/// opaque (alpha 255) or an image is being rendered. Result = 1 reports the erase as done
		/// in every case, so Windows does no default fill.
		/// </summary>
		[MessageMethodAttribute(20)]
		public virtual void WMEraseBkgnd(ref TWMEraseBkgnd Message)
		{
			if ((RtGDI.Units.RtGDI.GetAlpha(FBackColor) != (byte)255) && (!FDoingImage))
			{
				if (FDoBackGnd)
				{
					// With no cached bitmap yet, the first erase only captures the screen beneath
					// the control; the copy is drawn on later erases.
					if (FBackground == null)
					{
						CaptureBk();
					}
					else
					{
						TCanvas Canvas = new TCanvas();
						try
						{
							// A temporary canvas wraps the message's DC; the handle is cleared
							// before Free so the canvas drops its reference to a DC it did not
							// create.
							Canvas.Handle = Message.DC;
							Canvas.Draw(0, 0, FBackground);
						}
						finally
						{
							Canvas.Handle = 0;
							Canvas.Free();
						}
					}
				}
				else if (base.Parent.DoubleBuffered)
				{
					Borland.Vcl.Units.Controls.PerformEraseBackground(this, Message.DC);
				}
				else
				{
					Borland.Vcl.Units.Themes.ThemeServices().DrawParentBackground(this.Handle, Message.DC, IntPtr.Zero, false);
				}
			}

			Message.Result = 1;
		}

		/// <summary>
		/// Copies the screen pixels currently under the client area into FBackground through a
		/// display DC. The bitmap is sized only when it is created, so after a size change
		/// FBackground must be freed first (SetBounds does this) or the copy keeps the old size.
		/// </summary>
		internal void CaptureBk()
		{

			if (FBackground == null)
			{
				FBackground = new TBitmap();
				FBackground.Width = base.ClientWidth;
				FBackground.Height = base.ClientHeight;
			}

			TCanvas Canvas;

			TRect R = default(TRect);
			// Client corners are converted to screen coordinates because the source DC covers the
			// whole display; e.g. a client rect 0,0-100,50 at screen offset 300,200 copies
			// 300,200-400,250.
			R.TopLeft = base.ClientToScreen(base.ClientRect.TopLeft);
			R.BottomRight = base.ClientToScreen(base.ClientRect.BottomRight);

			uint DC = Borland.Vcl.Units.Windows.CreateDC("DISPLAY", IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);

			try
			{
				Canvas = new TCanvas();
				try
				{
					Canvas.Handle = DC;
					FBackground.Canvas.CopyRect(base.ClientRect, Canvas, R);
				}
				finally
				{
					Canvas.Handle = 0;
					Canvas.Free();
				}
			}
			finally
			{
				// The display DC comes from CreateDC, so it is released with DeleteDC even if the
				// copy throws.
				Borland.Vcl.Units.Windows.DeleteDC(DC);
			}
		}

		internal void SetBackColor([RtGDI.TRtColor] int Value)
		{
			if (FBackColor != Value)
			{
				// Setters here keep one order: skip when unchanged, call PushProperty while the
				// field still holds the old value, then assign and repaint or call Modified.
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sGraphBackColor"), "BackColor");
				}
				FBackColor = Value;
				Invalidate();
			}
		}

		internal void SetBackgroundGradient(RtStyles.TRtGradientSettings Value)
		{
			// Copies Value's settings into the owned gradient object; the reference held in
			// FBackgroundGradient is not replaced.
			FBackgroundGradient.Assign(Value);
		}

		internal void SetSmoothingMode(TRtSmoothingMode Value)
		{
			if (Value != FSmoothingMode)
			{
				FSmoothingMode = Value;
				Invalidate();
			}
		}

		/// <summary>
		/// FSetting is true only while the parent's font is copied in, so code reading FSetting can
		/// tell this change apart from a direct font edit. Nothing is copied when ParentFont is off
		/// or there is no parent.
		/// </summary>
		internal void ParentFontChanged(object Sender)
		{
		    if (ParentFont)
            {
                if (base.Parent != null)
                {
	                FSetting = true;
		            TFont srcFont = base.Parent.Font;
                    this.Font.Assign(srcFont);
                    FSetting = false;
			    }
            }
		}

		[return: RtRichLabel.TRtRichCaption]
		internal string GetCaption()
		{
			return FTitleRec.Caption;
		}

		internal void SetCaption([RtRichLabel.TRtRichCaption] string Value)
		{
			// Null and empty captions compare equal, so setting null over an empty caption does
			// nothing.
			if ((Value ?? "") != (FTitleRec.Caption ?? ""))
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sGraphCaption"), "Caption");
				}
				// Trailing spaces are trimmed before storing. FCaptionSet marks the caption as
				// explicitly given, which stops SetName from overwriting it at design time.
				FTitleRec.Caption = Borland.Vcl.Units.SysUtils.TrimRight(Value);
				FCaptionSet = true;
				// Re-parses the rich caption for size, then refreshes the objects listed in
				// FObjectsToUpdate.
				ParseCaption();
				RtParseFkt.Units.RtParseFkt.UpdateVariablesObjects(FObjectsToUpdate);
			}
		}

		[return: RtGDI.TRtColor]
		internal int GetCaptionColor()
		{
			return FTitleRec.Font.FillColor;
		}

		internal void SetCaptionColor([RtGDI.TRtColor] int Value)
		{
			if (FTitleRec.Font.FillColor != Value)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sGraphCaptionColor"), "CaptionColor");
				}
				FTitleRec.Font.FillColor = Value;
				// The ARGB FillColor and the VCL Color are kept in step, the latter derived from
				// the former by ARGBToTColor.
				FTitleRec.Font.Color = RtGDI.Units.RtGDI.ARGBToTColor(FTitleRec.Font.FillColor);
				Invalidate();
			}
		}

		internal void SetCaptionDistanceAfter(float Value)
		{
			if (FCaptionDistanceAfter != Value)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sGraphCaptionDistanceAfter"), "CaptionDistanceAfter");
				}
				FCaptionDistanceAfter = Value;
				Modified();
			}
		}

		internal void SetCaptionDistanceBefore(float Value)
		{
			if (FCaptionDistanceBefore != Value)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sGraphCaptionDistanceBefore"), "CaptionDistanceBefore");
				}
				FCaptionDistanceBefore = Value;
				Modified();
			}
		}

		internal void SetCaptionAlignment(TAlignment Value)
		{
			if (FCaptionAlignment != Value)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sGraphCaptionAlignment"), "CaptionAlignment");
				}
				FCaptionAlignment = Value;
				// Each horizontal alignment maps to the matching top-row content alignment of the
				// title.
				switch (FCaptionAlignment)
				{
					case TAlignment.taLeftJustify:
						FTitleRec.Align = RtRichLabel.TRtContentAlignment.TopLeft;
						break;
					case TAlignment.taRightJustify:
						FTitleRec.Align = RtRichLabel.TRtContentAlignment.TopRight;
						break;
					case TAlignment.taCenter:
						FTitleRec.Align = RtRichLabel.TRtContentAlignment.TopCenter;
						break;
				}
				Modified();
			}
		}

		internal void SetCaptionVisible(bool Value)
		{
			if (FCaptionVisible != Value)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sGraphCaptionVisible"), "CaptionVisible");
				}
				FCaptionVisible = Value;
				Modified();
			}
		}

		/// <summary>
		/// Publishes the graph's Name and Caption as string variables in the global list, each read
		/// through a getter bound to this instance, so the current value is fetched when the getter
		/// is called, not copied now.
		/// </summary>
		internal void RegisterVariables()
		{
			RtParseFkt.Units.RtParseFkt.AddStringToList("Name", Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sGraphName"), this, new RtParseFkt.TRtStringGetter(GetNameAsString), ref RtParseFkt.Units.RtParseFkt.GlobalStringList);
			RtParseFkt.Units.RtParseFkt.AddStringToList("Caption", Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sGraphCaption"), this, new RtParseFkt.TRtStringGetter(GetCaption), ref RtParseFkt.Units.RtParseFkt.GlobalStringList);
		}

		internal void DeRegisterVariables()
		{
			// Removes the entries registered for this instance; Destroy calls it so the global
			// list keeps no getters bound to a freed graph.
			RtParseFkt.Units.RtParseFkt.RemoveFromStringList(this, ref RtParseFkt.Units.RtParseFkt.GlobalStringList);
		}

		[return: RtRichLabel.TRtRichCaption]
		internal string GetNameAsString()
		{
			return Name;
		}

		protected internal virtual void SetUndoStack(RtUndoStack.TRtUndoStack Value)
		{
			if (!(Value == FUndoStack))
			{
				FUndoStack = Value;
			}
		}

		protected internal RtRichLabel.TRtFont GetCaptionFont()
		{
			return FTitleRec.Font;
		}

		protected internal void SetCaptionFont(RtRichLabel.TRtFont Value)
		{
			FTitleRec.Font.PushToUndoStack(FUndoStack, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sGraphFont"));
			FTitleRec.Font.Assign(Value);
		}

		protected internal bool GetStoreFont()
		{
			// The caption font is streamed for any pie chart, and for a TRtGraph2D only when it
			// does not take its font from the parent; for every other class it is not stored.
			return ((this is RtPieDonut.TRtPieChart) || ((this is TRtGraph2D) && !ParentFont));
		}

		protected internal virtual void BoundsChanged()
		{
		}

		protected internal override void SetName([In] [TComponentName] string NewName)
		{
			// Nameless is taken from the name before base.SetName runs, so it is true only when
			// the component is receiving its first name.
			bool Nameless;
			if (string.IsNullOrEmpty(Name))
			{
				Nameless = true;
			}
			else
			{
				Nameless = false;
			}

            if (((int)TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0)
            {
                // At design time the caption follows the component name until a caption has been
                // set; FCaptionSet is reset because the Caption setter raises it.
                if (!(FCaptionSet))
                {
                    Caption = NewName;
                    FCaptionSet = false;
                }
            }
            base.SetName(NewName);
            // The undo-stack search runs only for a design-time, non-loading component being named
            // for the first time with no stack attached.
            if ((((int)TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0)
                && (((int)TComponentHelper.get_ComponentState(this) & ComponentStateLoading) == 0)
                && (Nameless)
                && (FUndoStack == null))
            {
                Int32 I;
                // The first TRtUndoStack among the owner's components is shared; only when none
                // exists is a new one created with a name unique within the owner.
                for (I = 0; I <= TComponentHelper.get_ComponentCount(TComponentHelper.get_Owner(this)) - 1; I++)
                {
                    if ((TComponentHelper.get_Components(TComponentHelper.get_Owner(this), I) is RtUndoStack.TRtUndoStack))
                    {
                        FUndoStack = (RtUndoStack.TRtUndoStack)TComponentHelper.get_Components(TComponentHelper.get_Owner(this), I);
                        break;
                    }
                }

                if (FUndoStack == null)
                {
                    FUndoStack = new RtUndoStack.TRtUndoStack(TComponentHelper.get_Owner(this));
                    FUndoStack.Name = RtIO.Units.RtIO.UniqueName(TComponentHelper.get_Owner(this), "RtUndoStack");

                    Int32 DesignInfo;
                    // DesignInfo packs Left into the high 16 bits and Top into the low 16 bits,
                    // placing the new stack at the graph's position; e.g. Left 10, Top 20 gives
                    // 0x000A0014.
                    DesignInfo = base.Left << 16 & unchecked((Int32)(0xFFFF0000));
                    DesignInfo = DesignInfo | base.Top & 0xFFFF;
                    TComponentHelper.set_DesignInfo(FUndoStack, DesignInfo);
                }
            }
		}

		/// <summary>
		/// Builds a GDI+ Graphics on the control's canvas DC when it has a parent, otherwise on the
		/// DC from GetDC(0). ParseCaption disposes the result with using.
		/// </summary>
		protected internal Graphics CreateGraphics()
		{
			UInt32 Dc;
			
			if (this.Parent != null)
			{
	            Dc = base.Canvas.Handle;
			}
			else
			{
				Dc = Borland.Vcl.Units.Windows.GetDC(0);
			}

			Graphics G = Graphics.FromHdc(new IntPtr(Dc));

			return G;
		}

		/// <summary>
		/// Searches the components this graph owns, comparing references; a control that is only
		/// parented here, not owned, is not found.
		/// </summary>
		public bool Contains(TControl Value)
		{
			bool Result;
			Result = false;
			Int32 I;
			for (I = 0; I <= TComponentHelper.get_ComponentCount(this) - 1; I++)
			{
				if (TComponentHelper.get_Components(this, I) == Value)
				{
					Result = true;
					break;
				}
			}
			return Result;
		}

		/// <summary>
		/// With High false smoothing is forced off; otherwise the stored FSmoothingMode is applied
		/// one to one.
		/// </summary>
		public void SetHighQuality(Graphics Gr, bool High)
		{
			if (High)
			{
				switch (FSmoothingMode)
				{
					case TRtSmoothingMode.None:
						Gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
						break;
					case TRtSmoothingMode.HighSpeed:
						Gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
						break;
					case TRtSmoothingMode.HighQuality:
						Gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
						break;
					case TRtSmoothingMode.AntiAlias:
						Gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
						break;
				}
			}
			else
			{
				Gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
			}
		}

		public override void SetBounds(Int32 ALeft, Int32 ATop, Int32 AWidth, Int32 AHeight)
		{
			// BoundsChanged runs before base.SetBounds, so Width and Height still hold the old
			// size while it executes.
			if ((AWidth != Width) || (AHeight != Height))
			{
				BoundsChanged();
			}

			// The cached background is managed only at run time, for a visible control that has a
			// window handle.
			if ((FDoBackGnd) && (Visible) && (HandleAllocated()) && (((int)TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) == 0))
			{
				// A move, growth in either dimension, or FOnce drops the screen copy. The control
				// is hidden, the parent repainted with Update, and the control shown again, so the
				// next erase captures the area without the graph over it. Shrinking in place keeps
				// the bitmap: 200x100 to 150x100 at the same position keeps it, while 200x100 to
				// 250x100 does not.
				if (FOnce || (ALeft != Left) || (ATop != Top) || (AWidth > Width) || (AHeight > Height))
				{
					FBackground.Free();
					FBackground = null;
					Hide();
					base.SetBounds(ALeft, ATop, AWidth, AHeight);
					Parent.Update();
					Show();
				}
				else
				{
					base.SetBounds(ALeft, ATop, AWidth, AHeight);
				}
			}
			else
			{
				base.SetBounds(ALeft, ATop, AWidth, AHeight);
			}
		}

		/// <summary>
		/// Falls back to the component Name when the caption's plain text is null or empty.
		/// </summary>
		public string CaptionAsString()
		{
			string Result;
			Result = FTitleRec.PlainText;
			if (string.IsNullOrEmpty(Result))
			{
				Result = Name;
			}
			return Result;
		}

		public void ParseCaption()
		{
			// Parsing needs a device context, so without a parent nothing is measured and Modified
			// is not called.
			if (Parent != null)
			{
				using (Graphics G = CreateGraphics())
				{
					FTitleRec.ParseForSize(G, this);
				}
				Modified();
			}
		}

		public virtual void Modified()
		{
		}

		/// <summary>
		/// Calls nest, and each BeginUpdate needs one EndUpdate. The repaint happens only when an
		/// EndUpdate leaves the count at zero or below and FRecalculate is set. For example, two
		/// BeginUpdate calls followed by one EndUpdate leave the count at 1, so no repaint happens.
		/// </summary>
		public void BeginUpdate()
		{
			FUpdateCount++;
		}

		public void EndUpdate()
		{
			FUpdateCount--;
			if ((!Updating()) && (FRecalculate))
			{
				Invalidate();
			}
		}

		public bool Updating()
		{
			return FUpdateCount > 0;
		}

		/// <summary>
		/// Renders through the virtual SaveImage as BMP with transparency replaced by
		/// TransparentExchangeColor, and reloads the stream into a new bitmap. It then marks that
		/// color as transparent so the replaced pixels show through again. The caller owns the
		/// returned bitmap.
		/// </summary>
		public TBitmap AsTBitmap(
			[DefaultParameterValue(Borland.Vcl.Units.Graphics.clWhite)] TColor TransparentExchangeColor)
		{
			TMemoryStream Stream;
			TBitmap Res;
			Res = new TBitmap();
			Stream = new TMemoryStream();

			try
			{
				SaveImage(Stream, TRtImageFileFormat.BMP, true, TransparentExchangeColor);
				Stream.Position = 0;
				Res.LoadFromStream(Stream);
				Res.Transparent = true;
				Res.TransparentColor = TransparentExchangeColor;
			}
			finally
			{
				Stream.Free();
			}

			return Res;
		}

		/// <summary>
		/// Same route as AsTBitmap, but as WMF with transparency kept.
		/// </summary>
		public TMetafile AsTMetafile()
		{
			TMemoryStream Stream;
			TMetafile Res;
			Res = new TMetafile();
			Stream = new TMemoryStream();

			try
			{
				SaveImage(Stream, TRtImageFileFormat.WMF, false, Borland.Vcl.Units.Graphics.clWhite);
				Stream.Position = 0;
				Res.LoadFromStream(Stream);
			}
			finally
			{
				Stream.Free();
			}

			return Res;
		}

		public virtual void PrintTo(TPrinter APrinter, TRect Rect)
		{
		}

		public virtual void SaveImage(TStream Stream, TRtImageFileFormat Format, 
			[DefaultParameterValue(false)] bool RemoveTransparency, 
			[DefaultParameterValue(Borland.Vcl.Units.Graphics.clWhite)] TColor TransparentExchangeColor)
		{
		}

		public void SaveImage(string Filename, TRtImageFileFormat Format, 
			[DefaultParameterValue(false)] bool RemoveTransparency, 
			[DefaultParameterValue(Borland.Vcl.Units.Graphics.clWhite)] TColor TransparentExchangeColor)
		{
			TStream Stream;
			// fmCreate creates the file or truncates an existing one; the stream is freed even if
			// the stream overload throws.
			Stream = new TFileStream(Filename, Borland.Vcl.Units.Classes.fmCreate);

			try
			{
				SaveImage(Stream, Format, RemoveTransparency, TransparentExchangeColor);
			}
			finally
			{
				Stream.Free();
			}
		}

		public virtual void CopyToClipboard()
		{
		}

		public void WriteTo(string FileName, 
			[DefaultParameterValue(false)] bool IncludeValues)
		{
			TStream Stream;
			Stream = new TFileStream(FileName, Borland.Vcl.Units.Classes.fmCreate);
			try
			{
				WriteTo(Stream, IncludeValues);
			}
			finally
			{
				Stream.Free();
			}
		}

		public void ReadFrom(string FileName)
		{
			TStream Stream;
			// Opens the file for reading and denies other writers while it is read.
			Stream = new TFileStream(FileName, Borland.Vcl.Units.SysUtils.fmOpenRead | Borland.Vcl.Units.SysUtils.fmShareDenyWrite);
			try
			{
				ReadFrom(Stream);
			}
			finally
			{
				Stream.Free();
			}
		}

		public virtual void WriteTo(TStream Stream, 
			[DefaultParameterValue(false)] bool IncludeValues)
		{
		}

		public virtual void ReadFrom(TStream Stream)
		{
		}

		public virtual void WriteTo(IXMLNode Node, 
			[DefaultParameterValue(false)] bool IncludeValues)
		{
		}

		public virtual void ReadFrom(IXMLNode Node)
		{
		}

		public virtual void WriteTo(TCustomIniFile Ini, string Section, 
			[DefaultParameterValue(false)] bool IncludeValues)
		{
		}

		public virtual void ReadFrom(TCustomIniFile Ini, string Section)
		{
		}

		public virtual void Calculate()
		{
		}

        /// <summary>
        /// Disposed_ makes repeated calls no-ops. The polling timer is disabled first so it cannot
        /// fire while the owned lists, gradient and caption font are being freed.
        /// </summary>
        public override void Destroy()
		{
			if (!Disposed_)
			{
				FPollingTimer.Enabled = false;
				DeRegisterVariables();
				FObjectsToUpdate.Free();
				FBackgroundGradient.Free();
				FTitleRec.Font.Free();
				FRelatedLegends.Free();
				base.Destroy();
				Disposed_ = true;
			}
		}

		[BrowsableAttribute(true)]
		public RtUndoStack.TRtUndoStack UndoStack
		{
			get { return FUndoStack; }
			set { SetUndoStack(value); }
		}

		[RtGDI.TRtColor]
		[BrowsableAttribute(true)]
		public int BackColor
		{
			[return: RtGDI.TRtColor]
			get { return FBackColor; }
			[param: RtGDI.TRtColor]
			set { SetBackColor(value); }
		}

		[BrowsableAttribute(true)]
		public RtStyles.TRtGradientSettings BackgroundGradient
		{
			get { return FBackgroundGradient; }
			set { SetBackgroundGradient(value); }
		}

		[BrowsableAttribute(true)]
		public TRtSmoothingMode SmoothingMode
		{
			get { return FSmoothingMode; }
			set { SetSmoothingMode(value); }
		}

		[RtRichLabel.TRtRichCaption]
		[BrowsableAttribute(true)]
		public string Caption
		{
			[return: RtRichLabel.TRtRichCaption]
			get { return GetCaption(); }
			[param: RtRichLabel.TRtRichCaption]
			set { SetCaption(value); }
		}

		[BrowsableAttribute(true)]
		public TAlignment CaptionAlignment
		{
			get { return FCaptionAlignment; }
			set { SetCaptionAlignment(value); }
		}

		[BrowsableAttribute(true)]
		[RtGDI.TRtColor]
		public int CaptionColor
		{
			[return: RtGDI.TRtColor]
			get { return GetCaptionColor(); }
			[param: RtGDI.TRtColor]
			set { SetCaptionColor(value); }
		}

		[BrowsableAttribute(true)]
		public float CaptionDistanceAfter
		{
			get { return FCaptionDistanceAfter; }
			set { SetCaptionDistanceAfter(value); }
		}

		[BrowsableAttribute(true)]
		public float CaptionDistanceBefore
		{
			get { return FCaptionDistanceBefore; }
			set { SetCaptionDistanceBefore(value); }
		}

		[SpecialName]
		public RtRichLabel.TRtFont get_CaptionFont()
		{
			return GetCaptionFont();
		}

		[SpecialName]
		public void set_CaptionFont(RtRichLabel.TRtFont Value)
		{
			SetCaptionFont(Value);
		}

		public bool stored_CaptionFont()
		{
			return GetStoreFont();
		}

		[BrowsableAttribute(true)]
		public bool CaptionVisible
		{
			get { return FCaptionVisible; }
			set { SetCaptionVisible(value); }
		}

		[BrowsableAttribute(true)]
		[DefaultValue((short)TAlign.alNone)]
		public TAlign Align
		{
			get { return base.Align; }
			set { base.Align = value; }
		}

		[SpecialName]
		public TAnchors get_Anchors()
		{
			return base.Anchors;
		}

		[SpecialName]
		public void set_Anchors(TAnchors Value)
		{
			base.Anchors = Value;
		}

		public bool stored_Anchors()
		{
			return base.stored_Anchors();
		}

		[BrowsableAttribute(true)]
		[DefaultValue((short)TBorderStyle.bsNone)]
		public TBorderStyle BorderStyle
		{
			get { return base.BorderStyle; }
			set { base.BorderStyle = value; }
		}

		[BrowsableAttribute(true)]
		public TSizeConstraints Constraints
		{
			get { return base.Constraints; }
			[param: In]
			set { base.Constraints = value; }
		}

		[SpecialName]
		public bool get_Ctl3D()
		{
			return base.Ctl3D;
		}

		[SpecialName]
		public void set_Ctl3D(bool Value)
		{
			base.Ctl3D = Value;
		}

		public bool stored_Ctl3D()
		{
			return base.stored_Ctl3D();
		}

		[BrowsableAttribute(true)]
		[DefaultValue((short)(-12))]
		public TCursor DragCursor
		{
			get { return base.DragCursor; }
			set { base.DragCursor = value; }
		}

		[BrowsableAttribute(true)]
		[DefaultValue((short)TDragMode.dmManual)]
		public TDragMode DragMode
		{
			get { return base.DragMode; }
			set { base.DragMode = value; }
		}

		[BrowsableAttribute(true)]
		[DefaultValue((short)(-1))]
		public bool ParentFont
		{
			get { return base.ParentFont; }
			set { base.ParentFont = value; }
		}

		[BrowsableAttribute(true)]
		[DefaultValue((short)(-1))]
		public bool ParentCtl3D
		{
			get { return base.ParentCtl3D; }
			set { base.ParentCtl3D = value; }
		}

		[BrowsableAttribute(true)]
		[DefaultValue((short)(-1))]
		public bool ParentShowHint
		{
			get { return base.ParentShowHint; }
			set { base.ParentShowHint = value; }
		}

		[BrowsableAttribute(true)]
		public TPopupMenu PopupMenu
		{
			get { return base.PopupMenu; }
			set { base.PopupMenu = value; }
		}

		[SpecialName]
		public bool get_ShowHint()
		{
			return base.ShowHint;
		}

		[SpecialName]
		public void set_ShowHint(bool Value)
		{
			base.ShowHint = Value;
		}

		public bool stored_ShowHint()
		{
			return base.stored_ShowHint();
		}

		[SpecialName]
		public bool get_Visible()
		{
			return base.Visible;
		}

		[SpecialName]
		public void set_Visible(bool Value)
		{
			base.Visible = Value;
		}

		public bool stored_Visible()
		{
			return base.stored_Visible();
		}

		/// <summary>
		/// These event accessors are marked Synchronized, so each call holds the lock on this
		/// instance while reading or writing the inherited handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnClick()
		{
			return base.OnClick;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnClick(TNotifyEvent Value)
		{
			base.OnClick = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool stored_OnClick()
		{
			return base.stored_OnClick();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TContextPopupEvent get_OnContextPopup()
		{
			return base.OnContextPopup;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnContextPopup(TContextPopupEvent Value)
		{
			base.OnContextPopup = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnDblClick()
		{
			return base.OnDblClick;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDblClick(TNotifyEvent Value)
		{
			base.OnDblClick = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseDown()
		{
			return base.OnMouseDown;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseDown(TMouseEvent Value)
		{
			base.OnMouseDown = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseMoveEvent get_OnMouseMove()
		{
			return base.OnMouseMove;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseMove(TMouseMoveEvent Value)
		{
			base.OnMouseMove = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseUp()
		{
			return base.OnMouseUp;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseUp(TMouseEvent Value)
		{
			base.OnMouseUp = Value;
		}

		/// <summary>
		/// Forces the RtGraph2D unit's class constructor to run before this type is first used.
		/// </summary>
		static TRtCustomGraph()
		{
			RuntimeHelpers.RunClassConstructor(typeof(RtGraph2D.Units.RtGraph2D).TypeHandle);
		}
	}
}
