/*
 * Base panel for the graph controls. It owns the rich-text title, the background colour, gradient
 * and smoothing mode, and a polling timer, and it leaves image export, printing, clipboard, file
 * I/O and calculation to virtual methods that descendants override. Most property setters follow
 * one pattern: return if the value is unchanged, push the property to the attached undo stack,
 * store the value, then call Invalidate (visual only) or Modified (layout). A caption change is
 * trimmed, measured through a Graphics from CreateGraphics, and passed on to the objects in
 * FObjectsToUpdate. A background that is not fully opaque is painted in the erase handler, either
 * from a screen snapshot taken by CaptureBk and renewed by SetBounds, or by letting the parent
 * paint.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using RtFunctions.Units;
using RtHandles.Units;
using RtIO.Units;
using RtLocalize.Units;
using RtParseFkt.Units;
using RtRichLabel;
using RtStyles;
using RtUndoStack;
using RtGDI.Units;
namespace RtGraph2D
{
	[Borland.Delphi.TUnitNameAttribute(@"RtGraph2D")]
	public partial class TRtCustomGraph : Borland.Vcl.TCustomPanel
	{
		/// <summary>
		/// When true, a background that is not fully opaque is shown by replaying a screen snapshot
		/// of what lies under the control, not by asking the parent to paint.
		/// </summary>
		internal bool FDoBackGnd;
		/// <summary>
		/// Snapshot taken by CaptureBk; null means it must be captured again on the next erase.
		/// </summary>
		internal Borland.Vcl.TBitmap FBackground;
		internal Borland.Vcl.TAlignment FCaptionAlignment;
		internal float FCaptionDistanceAfter;
		internal float FCaptionDistanceBefore;
		internal bool FCaptionVisible;
		/// <summary>
		/// When true, SetBounds takes a new snapshot on every bounds change, even when the control
		/// only shrinks in place.
		/// </summary>
		internal bool FOnce;
		/// <summary>
		/// Set once a caption has been assigned, so SetName stops copying the component name into
		/// the caption.
		/// </summary>
		internal bool FCaptionSet;
		/// <summary>
		/// ARGB value; its alpha decides whether WMEraseBkgnd paints anything.
		/// </summary>
		internal int FBackColor;
		internal TRtSmoothingMode FSmoothingMode;
		/// <summary>
		/// Nesting depth of BeginUpdate/EndUpdate; above zero means updating.
		/// </summary>
		internal int FUpdateCount;
		/// <summary>
		/// While true, the erase handler paints nothing, so image rendering is not mixed with
		/// screen content.
		/// </summary>
		protected internal bool FDoingImage;
		protected internal bool FRecalculate;
		/// <summary>
		/// True only while ParentFontChanged copies the parent font.
		/// </summary>
		protected internal bool FSetting;
		/// <summary>
		/// Created disabled with a 500 ms interval; it only runs if something else enables it.
		/// </summary>
		protected internal Borland.Vcl.TTimer FPollingTimer;
		internal RtUndoStack.TRtUndoStack FUndoStack;
		internal RtStyles.TRtGradientSettings FBackgroundGradient;
		/// <summary>
		/// Erase-background handler. It paints only when BackColor is not fully opaque and no image
		/// is being rendered, and it always sets Result to 1, so the default erase never runs on
		/// top of it.
		/// </summary>
		[Borland.Delphi.MessageMethodAttribute((int)20)]
		public virtual void WMEraseBkgnd(ref Borland.Vcl.TWMEraseBkgnd Message)
		{
			if (RtGDI.Units.RtGDI.GetAlpha(FBackColor) != 255 && !FDoingImage)
			{
				// With snapshots on, the first erase only captures the screen, because FBackground
				// is still null. Each later erase redraws the stored bitmap at the client origin.
				// With snapshots off, the parent background is painted in one of two ways,
				// depending on the parent's DoubleBuffered flag.
				if (FDoBackGnd)
				{
					if (FBackground == null)
					{
						CaptureBk();
					}
					else
					{
						{
							Borland.Vcl.TCanvas tempVar = new Borland.Vcl.TCanvas();
							try
							{
								// The temporary canvas draws straight onto the DC that came with
								// the message.
								tempVar.Handle = Message.DC;
								//plot the saved background again
								tempVar.Draw(0,0,FBackground);
							}
							finally
							{
								// The handle is cleared before Free, so the canvas is freed
								// without keeping a DC it did not create.
								tempVar.Handle = System.IntPtr.Zero;
								tempVar.Free();
							}
						}
					}
				}
				else
				{
					//else, if not transparent
					if (Parent.DoubleBuffered)
					{
						//clear the background
						Borland.Vcl.Units.Controls.PerformEraseBackground(this, Message.DC);
					}
					else
					{
						//clear the background
						Borland.Vcl.Units.Themes.ThemeServices().DrawParentBackground(Handle, Message.DC, System.IntPtr.Zero, false);
					}
				}
			}
			//no erasing needed
			Message.Result = new System.IntPtr(1);
		}


		/// <summary>
		/// Copies the pixels now on screen under the client area into FBackground. The result is
		/// only right if the control is hidden or not yet painted at that moment, which is why
		/// SetBounds hides the control and updates the parent before showing it again.
		/// </summary>
		internal void CaptureBk()
		{
			
			// The bitmap is sized only when it is created. A size change therefore needs
			// FBackground to be freed and set to null, as SetBounds does.
			if (FBackground == null)
			{
				FBackground = new Borland.Vcl.TBitmap();
				FBackground.Width = ClientWidth;
				FBackground.Height = ClientHeight;
			}
			Borland.Vcl.TCanvas ScreenCanvas;
			Borland.Vcl.TRect ScreenRect = new Borland.Vcl.TRect();
			// The client rectangle is turned into screen coordinates, because the source is a DC
			// for the whole display, not for this window.
			ScreenRect.TopLeft = ClientToScreen(ClientRect.TopLeft);
			ScreenRect.BottomRight = ClientToScreen(ClientRect.BottomRight);
			IntPtr ScreenDC = (IntPtr)( Borland.Vcl.Units.Windows.CreateDC("DISPLAY", System.IntPtr.Zero, System.IntPtr.Zero, System.IntPtr.Zero));
			try
			{
				{
					ScreenCanvas = new Borland.Vcl.TCanvas();
					try
					{
						ScreenCanvas.Handle = ScreenDC;
						// The source is ScreenRect, in screen coordinates; the target is
						// ClientRect in the bitmap.
						FBackground.Canvas.CopyRect(ClientRect, ScreenCanvas, ScreenRect);
					}
					finally
					{
						// Detaches the display DC so freeing the canvas leaves it alone; the
						// finally block below deletes it, even when the copy throws.
						ScreenCanvas.Handle = System.IntPtr.Zero;
						ScreenCanvas.Free();
					}
				}
			}
			finally
			{
				
				Borland.Vcl.Units.Windows.DeleteDC((uint) ScreenDC);
			}
		}


		/// <summary>
		/// Pushes the undo entry while FBackColor still holds the old value, then stores the new
		/// one and repaints. An equal value does nothing and adds no undo entry.
		/// </summary>
		internal void SetBackColor([RtGDI.TRtColor()] int Value)
		{
			if (FBackColor != Value)
			{
				if (FUndoStack != null)
					FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sGraphBackColor, "BackColor");
				FBackColor = Value;
				this.Invalidate();
			}
		}


		/// <summary>
		/// Copies Value's settings into the gradient made in the constructor instead of replacing
		/// it, so that instance and its Invalidate callback stay in use.
		/// </summary>
		internal void SetBackgroundGradient(RtStyles.TRtGradientSettings Value)
		{
			FBackgroundGradient.Assign(Value);
		}


		/// <summary>
		/// Unlike the caption and colour setters, this one writes no undo entry.
		/// </summary>
		internal void SetSmoothingMode(TRtSmoothingMode Value)
		{
			if (Value != FSmoothingMode)
			{
				FSmoothingMode = Value;
				this.Invalidate();
			}
		}


		/// <summary>
		/// Hooked to the inherited font's OnChange in the constructor. It does nothing unless
		/// ParentFont is on and there is a parent.
		/// </summary>
		internal void ParentFontChanged(object Sender)
		{
			if (ParentFont && Parent != null)
			{
				FSetting = true;
				Borland.Vcl.TFont Source = Parent.Font;
				// Copied into the title font (CaptionFont); the inherited font is the one that
				// follows the parent and calls this handler.
				GetCaptionFont().Assign(
Source);
				FSetting = false;
			}
		}


		[return: RtRichLabel.TRtRichCaption()]
		internal string GetCaption()
		{
			string Result = FTitleRec.Caption;
			return Result;
		}


		/// <summary>
		/// Compares with null treated as empty, so setting null over an empty caption adds no undo
		/// entry. The value is compared before trimming: "Title " against a stored "Title" counts
		/// as a change, pushes undo and parses again.
		/// </summary>
		internal void SetCaption([RtRichLabel.TRtRichCaption()] string Value)
		{
			if ((Value ?? "") != (FTitleRec.Caption ?? ""))
			{
				if (FUndoStack != null)
					FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sGraphCaption, "Caption");
				FTitleRec.Caption = Borland.Vcl.Units.SysUtils.TrimRight(Value);
				// Marks the caption as set by the user; SetName checks this before copying a name
				// in.
				FCaptionSet = true;
				ParseCaption();
				// Objects listed in FObjectsToUpdate are refreshed after the text has been parsed,
				// so they see the new caption.
				RtParseFkt.Units.RtParseFkt.UpdateVariablesObjects(FObjectsToUpdate);
			}
		}


		[return: RtGDI.TRtColor()]
		internal int GetCaptionColor()
		{
			int Result = FTitleRec.Font.FillColor;
			return Result;
		}


		/// <summary>
		/// FillColor keeps the ARGB value. Font.Color gets the same colour converted by
		/// ARGBToTColor, so both stay in step.
		/// </summary>
		internal void SetCaptionColor([RtGDI.TRtColor()] int Value)
		{
			if (FTitleRec.Font.FillColor != Value)
			{
				if (FUndoStack != null)
					FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sGraphCaptionColor, "CaptionColor");
				FTitleRec.Font.FillColor = Value;
				FTitleRec.Font.Color = RtGDI.Units.RtGDI.ARGBToTColor(FTitleRec.Font.FillColor);
				this.Invalidate();
			}
		}


		/// <summary>
		/// Distances change the layout, so this calls Modified, not just Invalidate;
		/// CaptionDistanceBefore, CaptionAlignment and CaptionVisible do the same.
		/// </summary>
		internal void SetCaptionDistanceAfter(float Value)
		{
			if (FCaptionDistanceAfter != Value)
			{
				if (FUndoStack != null)
					FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sGraphCaptionDistanceAfter, "CaptionDistanceAfter");
				FCaptionDistanceAfter = Value;
				Modified();
			}
		}


		internal void SetCaptionDistanceBefore(float Value)
		{
			if (FCaptionDistanceBefore != Value)
			{
				if (FUndoStack != null)
					FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sGraphCaptionDistanceBefore, "CaptionDistanceBefore");
				FCaptionDistanceBefore = Value;
				Modified();
			}
		}


		/// <summary>
		/// Maps the three horizontal alignments to the top row of the title's content alignment:
		/// left to TopLeft, right to TopRight, centre to TopCenter.
		/// </summary>
		internal void SetCaptionAlignment(Borland.Vcl.TAlignment Value)
		{
			if (FCaptionAlignment != Value)
			{
				if (FUndoStack != null)
					FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sGraphCaptionAlignment, "CaptionAlignment");
				FCaptionAlignment = Value;
				switch (FCaptionAlignment)
				{
					case Borland.Vcl.TAlignment.taLeftJustify :
						FTitleRec.Align = RtRichLabel.TRtContentAlignment.TopLeft;
						break;
					case Borland.Vcl.TAlignment.taRightJustify :
						FTitleRec.Align = RtRichLabel.TRtContentAlignment.TopRight;
						break;
					case Borland.Vcl.TAlignment.taCenter :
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
					FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sGraphCaptionVisible, "CaptionVisible");
				FCaptionVisible = Value;
				Modified();
			}
		}


		/// <summary>
		/// Publishes the Name and Caption getters in the global string list under this instance.
		/// DeRegisterVariables removes every entry for this instance again; the constructor and
		/// Destroy call the two as a pair.
		/// </summary>
		internal void RegisterVariables()
		{
			RtParseFkt.Units.RtParseFkt.AddStringToList(@"Name", RtLocalize.Units.RtLocalize.sGraphName, this, new RtParseFkt.TRtStringGetter(GetNameAsString), ref RtParseFkt.Units.RtParseFkt.GlobalStringList);
			RtParseFkt.Units.RtParseFkt.AddStringToList(@"Caption", RtLocalize.Units.RtLocalize.sGraphCaption, this, new RtParseFkt.TRtStringGetter(GetCaption), ref RtParseFkt.Units.RtParseFkt.GlobalStringList);
		}


		internal void DeRegisterVariables()
		{
			RtParseFkt.Units.RtParseFkt.RemoveFromStringList(this, ref RtParseFkt.Units.RtParseFkt.GlobalStringList);
		}


		[return: RtRichLabel.TRtRichCaption()]
		internal string GetNameAsString()
		{
			string Result = Name;
			return Result;
		}


		/// <summary>
		/// Only replaces the reference; it neither frees nor takes ownership of the old or new
		/// stack.
		/// </summary>
		protected internal virtual void SetUndoStack(RtUndoStack.TRtUndoStack Value)
		{
			if (!object.Equals(Value, FUndoStack))
			{
				FUndoStack = Value;
			}
		}


		protected internal RtRichLabel.TRtFont GetCaptionFont()
		{
			RtRichLabel.TRtFont Result = FTitleRec.Font;
			return Result;
		}


		/// <summary>
		/// Records the current font on the undo stack first, then copies Value into the existing
		/// title font, which keeps its callbacks from the constructor.
		/// </summary>
		protected internal void SetCaptionFont(RtRichLabel.TRtFont Value)
		{
			FTitleRec.Font.PushToUndoStack(FUndoStack, RtLocalize.Units.RtLocalize.sGraphFont);
			FTitleRec.Font.Assign(Value);
		}


		/// <summary>
		/// True for a TRtPieChart. True for a TRtGraph2D whose ParentFont is off. False for
		/// everything else, including a TRtGraph2D that follows its parent font.
		/// </summary>
		protected internal bool GetStoreFont()
		{
			int ff;
			if (!(this is RtPieDonut.TRtPieChart) && (!(this is RtGraph2D.TRtGraph2D) || ParentFont))
				ff = 0;
			else
				ff = 1;
			bool Result = ff != 0;
			return Result;
		}


		protected internal virtual void BoundsChanged()
		{
		}


		/// <summary>
		/// At design time a caption the user has not set follows the component name. In the
		/// designer, when a component gets its first name and has no undo stack, it also finds or
		/// creates an undo stack on the owner.
		/// </summary>
		protected internal override void SetName([In][Borland.Vcl.TComponentName()] string NewName)
		{
			int i;
			// Read before base.SetName changes Name, so it shows whether this is the first naming.
			bool Empty = string.IsNullOrEmpty(Name);
			if ((Borland.Vcl.TComponentHelper.get_ComponentState(this) & Borland.Vcl.TComponentState.csDesigning) != 0 && !FCaptionSet)
			{
				// The Caption setter sets FCaptionSet to true, so it is reset right away;
				// otherwise the next rename would no longer update the caption.
				Caption = NewName;
				FCaptionSet = false;
			}
			base.SetName(NewName);
			// Runs only in the designer, not during form loading, only for the first name, and
			// only when no stack is attached yet.
			if ((Borland.Vcl.TComponentHelper.get_ComponentState(this) & Borland.Vcl.TComponentState.csDesigning) != 0 && !((Borland.Vcl.TComponentHelper.get_ComponentState(this) & Borland.Vcl.TComponentState.csLoading) != 0) && Empty && FUndoStack == null)
			{
				//Search EditStack
				for (i = 0; i < Borland.Vcl.TComponentHelper.get_ComponentCount(Borland.Vcl.TComponentHelper.get_Owner(this)); i++)
				{
					// Reuses the first TRtUndoStack owned by the same owner, so the graphs on one
					// form share one stack.
					if (Borland.Vcl.TComponentHelper.get_Components(Borland.Vcl.TComponentHelper.get_Owner(this), i) is RtUndoStack.TRtUndoStack)
					{
						FUndoStack = (RtUndoStack.TRtUndoStack)Borland.Vcl.TComponentHelper.get_Components(Borland.Vcl.TComponentHelper.get_Owner(this), i);
						break;
					}
				}
				if (FUndoStack == null)
				{
					FUndoStack = new RtUndoStack.TRtUndoStack(Borland.Vcl.TComponentHelper.get_Owner(this));
					FUndoStack.Name = RtIO.Units.RtIO.UniqueName(Borland.Vcl.TComponentHelper.get_Owner(this), "RtUndoStack");
					// Packs the position for the designer: Left goes into the high 16 bits and Top
					// into the low 16. For Left=10 and Top=20: (10<<16)|20 = 655380.
					i = (Left << 16) & (unchecked((int)0xffff0000));
					i = i | (Top & 0xffff);
					Borland.Vcl.TComponentHelper.set_DesignInfo(FUndoStack, i);
				}
			}
		}


		/// <summary>
		/// With a parent it wraps the control canvas DC; without one it uses a DC for the whole
		/// screen. Callers dispose the Graphics, as ParseCaption does with using.
		/// </summary>
		protected internal System.Drawing.Graphics CreateGraphics()
		{
			System.Drawing.Graphics Result;
			IntPtr DC;
			if (Parent != null)
				DC = Canvas.Handle;
			else
				DC = (IntPtr)( Borland.Vcl.Units.Windows.GetDC(System.IntPtr.Zero));
			Result = System.Drawing.Graphics.FromHdc(DC);
			return Result;
		}


		/// <summary>
		/// Looks only at the components this control owns (Components), not at its child controls,
		/// and compares them with object.Equals.
		/// </summary>
		public bool Contains(TControl Value)
		{
			int i;
			bool Result = false;
			for (i = 0; i < Borland.Vcl.TComponentHelper.get_ComponentCount(this); i++)
			{
				if (object.Equals(Borland.Vcl.TComponentHelper.get_Components(this, i), Value))
				{
					Result = true;
					break;
				}
			}
			return Result;
		}


		/// <summary>
		/// High applies the chosen SmoothingMode to Gr; low always uses None, whatever the setting.
		/// </summary>
		public void SetHighQuality(System.Drawing.Graphics Gr, bool High)
		{
			if (High)
			{
				switch (FSmoothingMode)
				{
					case TRtSmoothingMode.None :
						Gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
						break;
					case TRtSmoothingMode.HighSpeed :
						Gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
						break;
					case TRtSmoothingMode.HighQuality :
						Gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
						break;
					case TRtSmoothingMode.AntiAlias :
						Gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
						break;
				}
			}
			else
			{
				Gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
			}
		}


		/// <summary>
		/// BoundsChanged runs before base.SetBounds, so an override still sees the old Width and
		/// Height. With snapshots on, a visible control that has a handle and is not in the
		/// designer takes a new snapshot whenever it moves or grows. Shrinking in place, say
		/// 200x100 to 150x100 at the same Left/Top, keeps the old bitmap, which still covers the
		/// smaller area.
		/// </summary>
		public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
		{
			if (AWidth != Width || AHeight != Height)
				BoundsChanged();
			if (FDoBackGnd && Visible && HandleAllocated() && (Borland.Vcl.TComponentHelper.get_ComponentState(this) & Borland.Vcl.TComponentState.csDesigning) == 0)
			{
				if (FOnce || ALeft != Left || ATop != Top || AWidth > Width || AHeight > Height)
				{
					// Dropping the bitmap makes the next erase call CaptureBk; hiding and
					// Parent.Update first get the parent repainted there, so the capture sees the
					// parent and not the old graph.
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
		/// Falls back to Name when the parsed title has no plain text, so the result is empty only
		/// if Name is empty too.
		/// </summary>
		public string CaptionAsString()
		{
			string Result = FTitleRec.PlainText;
			if (string.IsNullOrEmpty(Result))
				Result = Name;
			return Result;
		}


		/// <summary>
		/// Measures the title with a Graphics for this control, then calls Modified so descendants
		/// lay out again. It does nothing before a parent is set, so a caption assigned earlier is
		/// measured only on a later call.
		/// </summary>
		public void ParseCaption()
		{
			if (Parent != null)
			{
				using (System.Drawing.Graphics Gr = CreateGraphics())
					FTitleRec.ParseForSize(Gr, this);
				Modified();
			}
		}


		/// <summary>
		/// Layout hook; the base does nothing and descendants override it.
		/// </summary>
		public virtual void Modified()
		{
		}


		public void BeginUpdate()
		{
			FUpdateCount = FUpdateCount + 1;
		}


		/// <summary>
		/// Repaints only when the outermost EndUpdate brings the count to zero and FRecalculate is
		/// set. After two BeginUpdate calls, the first EndUpdate leaves 1 and does not repaint.
		/// </summary>
		public void EndUpdate()
		{
			FUpdateCount = FUpdateCount - 1;
			if (!Updating() && FRecalculate)
			{
				this.Invalidate();
			}
		}


		public bool Updating()
		{
			bool Result = FUpdateCount > 0;
			return Result;
		}


		/// <summary>
		/// Renders through SaveImage into a BMP in memory with transparency removed and replaced by
		/// TransparentExchangeColor. It then loads that BMP and marks the same colour as
		/// transparent. The caller owns the returned bitmap. With the base SaveImage, which writes
		/// nothing, the stream stays empty.
		/// </summary>
		public Borland.Vcl.TBitmap AsTBitmap([System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TColor)16777215)] Borland.Vcl.TColor TransparentExchangeColor)
		{
			Borland.Vcl.TBitmap Result = new Borland.Vcl.TBitmap();
			{
				Borland.Vcl.TMemoryStream TMP;
				TMP = new Borland.Vcl.TMemoryStream();
				try
				{
					SaveImage(TMP, TRtImageFileFormat.BMP, true, TransparentExchangeColor);
					// Rewinds the stream after writing, so LoadFromStream reads from the start.
					TMP.Position = 0;
					Result.LoadFromStream((Borland.Vcl.TStream)TMP);
					Result.Transparent = true;
					Result.TransparentColor = TransparentExchangeColor;
				}
				finally
				{
					TMP.Free();
				}
			}
			return Result;
		}


		/// <summary>
		/// Same route as AsTBitmap but as EMF, with transparency kept; the caller owns the
		/// metafile.
		/// </summary>
		public Borland.Vcl.TMetafile AsTMetafile()
		{
			Borland.Vcl.TMetafile Result = new Borland.Vcl.TMetafile();
			{
				Borland.Vcl.TMemoryStream TMP;
				TMP = new Borland.Vcl.TMemoryStream();
				try
				{
					SaveImage(TMP, TRtImageFileFormat.EMF, false, (Borland.Vcl.TColor)16777215);
					TMP.Position = 0;
					Result.LoadFromStream((Borland.Vcl.TStream)TMP);
				}
				finally
				{
					TMP.Free();
				}
			}
			return Result;
		}


		public virtual void PrintTo(Borland.Vcl.TPrinter APrinter, Borland.Vcl.TRect Rect)
		{
		}


		/// <summary>
		/// Export hook that does nothing here; AsTBitmap, AsTMetafile and the file overload below
		/// all end up in it.
		/// </summary>
		public virtual void SaveImage(Borland.Vcl.TStream Stream, TRtImageFileFormat Format, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool RemoveTransparency, [System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TColor)16777215)] Borland.Vcl.TColor TransparentExchangeColor)
		{
		}


		public void SaveImage(string Filename, TRtImageFileFormat Format, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool RemoveTransparency, [System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TColor)16777215)] Borland.Vcl.TColor TransparentExchangeColor)
		{
			// The file stream is freed in finally, so the file is closed even when the save
			// throws.
			Borland.Vcl.TStream TMP = new Borland.Vcl.TFileStream(Filename, (ushort)65535);
			try
			{
				SaveImage(TMP, Format, RemoveTransparency, TransparentExchangeColor);
			}
			finally
			{
				TMP.Free();
			}
		}


		public virtual void CopyToClipboard()
		{
		}


		/// <summary>
		/// Opens the file with the same mode as the image save and passes the stream to the virtual
		/// stream overload.
		/// </summary>
		public void WriteTo(string FileName, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool IncludeValues)
		{
			Borland.Vcl.TStream TMP = new Borland.Vcl.TFileStream(FileName, (ushort)65535);
			try
			{
				WriteTo(TMP, IncludeValues);
			}
			finally
			{
				TMP.Free();
			}
		}


		public void ReadFrom(string FileName)
		{
			// Opens the file with a different mode from the writers, then reads through the
			// virtual stream overload.
			Borland.Vcl.TStream TMP = new Borland.Vcl.TFileStream(FileName, (ushort)32);
			try
			{
				ReadFrom(TMP);
			}
			finally
			{
				TMP.Free();
			}
		}


		/// <summary>
		/// Persistence hooks for streams, XML nodes and INI sections; the base versions do nothing,
		/// and descendants supply the format.
		/// </summary>
		public virtual void WriteTo(Borland.Vcl.TStream Stream, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool IncludeValues)
		{
		}


		public virtual void ReadFrom(Borland.Vcl.TStream Stream)
		{
		}


		public virtual void WriteTo(Borland.Vcl.IXMLNode Node, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool IncludeValues)
		{
		}


		public virtual void ReadFrom(Borland.Vcl.IXMLNode Node)
		{
		}


		public virtual void WriteTo(Borland.Vcl.TCustomIniFile Ini, string Section, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool IncludeValues)
		{
		}


		public virtual void ReadFrom(Borland.Vcl.TCustomIniFile Ini, string Section)
		{
		}


		/// <summary>
		/// Calculation hook; the base does nothing.
		/// </summary>
		public virtual void Calculate()
		{
		}

		#region to UndoStack  property RtUndoStack
		/// <summary>
		/// The setter goes through SetUndoStack, so assigning the current stack again is ignored.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public RtUndoStack.TRtUndoStack UndoStack
		{
			get
			{
				RtUndoStack.TRtUndoStack Result = FUndoStack;
				return Result;
			}
			set
			{
				SetUndoStack(value);
			}
		}
		#endregion
		#region to BackColor  property
		/// <summary>
		/// ARGB colour; the setter adds an undo entry and repaints.
		/// </summary>
		[System.ComponentModel.Browsable(true)][RtGDI.TRtColor()]
		public int BackColor
		{
			[return: RtGDI.TRtColor()]
            get
			{
				int Result = FBackColor;
				return Result;
			}
			[param: RtGDI.TRtColor()]
            set
			{
				SetBackColor(value);
			}
		}
		#endregion
		#region to BackgroundGradient  property
		[System.ComponentModel.Browsable(true)]
		public RtStyles.TRtGradientSettings BackgroundGradient
		{
			get
			{
				RtStyles.TRtGradientSettings Result = FBackgroundGradient;
				return Result;
			}
			set
			{
				SetBackgroundGradient(value);
			}
		}
		#endregion
		#region to SmoothingMode  property
		[System.ComponentModel.Browsable(true)]
		public TRtSmoothingMode SmoothingMode
		{
			get
			{
				TRtSmoothingMode Result = FSmoothingMode;
				return Result;
			}
			set
			{
				SetSmoothingMode(value);
			}
		}
		#endregion
		#region to Caption  property
		[System.ComponentModel.Browsable(true)][RtRichLabel.TRtRichCaption()]
		public string Caption
		{
			[return: RtRichLabel.TRtRichCaption()]
            get
			{
				string Result = GetCaption();
				return Result;
			}
			[param: RtRichLabel.TRtRichCaption()]
            set
			{
				SetCaption(value);
			}
		}
		#endregion
		#region to CaptionAlignment  property
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TAlignment CaptionAlignment
		{
			get
			{
				Borland.Vcl.TAlignment Result = FCaptionAlignment;
				return Result;
			}
			set
			{
				SetCaptionAlignment(value);
			}
		}
		#endregion
		#region to CaptionColor  property
		[System.ComponentModel.Browsable(true)][RtGDI.TRtColor()]
		public int CaptionColor
		{
			[return: RtGDI.TRtColor()]
            get
			{
				int Result = GetCaptionColor();
				return Result;
			}
			[param: RtGDI.TRtColor()]
            set
			{
				SetCaptionColor(value);
			}
		}
		#endregion
		#region to CaptionDistanceAfter  property
		[System.ComponentModel.Browsable(true)]
		public float CaptionDistanceAfter
		{
			get
			{
				float Result = FCaptionDistanceAfter;
				return Result;
			}
			set
			{
				SetCaptionDistanceAfter(value);
			}
		}
		#endregion
		#region to CaptionDistanceBefore  property
		[System.ComponentModel.Browsable(true)]
		public float CaptionDistanceBefore
		{
			get
			{
				float Result = FCaptionDistanceBefore;
				return Result;
			}
			set
			{
				SetCaptionDistanceBefore(value);
			}
		}
		#endregion
		#region to CaptionFont  property
		/// <summary>
		/// No Browsable attribute; whether it is streamed is decided by stored_CaptionFont.
		/// </summary>
		public RtRichLabel.TRtFont CaptionFont
		{
			get
			{
				RtRichLabel.TRtFont Result = GetCaptionFont();
				return Result;
			}
			set
			{
				SetCaptionFont(value);
			}
		}
		/// <summary>
		/// Streaming predicate for CaptionFont; the rule is in GetStoreFont.
		/// </summary>
		public bool stored_CaptionFont()
		{
			bool Result = GetStoreFont();
			return Result;
		}
		#endregion
		#region to CaptionVisible  property
		[System.ComponentModel.Browsable(true)]
		public bool CaptionVisible
		{
			get
			{
				bool Result = FCaptionVisible;
				return Result;
			}
			set
			{
				SetCaptionVisible(value);
			}
		}
		#endregion
		#region to Align  property
		/// <summary>
		/// This and the following properties only pass through to the inherited ones, so they can
		/// be published with their own attributes and defaults.
		/// </summary>
		[System.ComponentModel.DefaultValue((short)0)]
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TAlign Align
		{
			get
			{
				Borland.Vcl.TAlign Result = base.Align;
				return Result;
			}
			set
			{
				base.Align = value;
			}
		}
		#endregion
		#region to Anchors  property
		public Borland.Vcl.TAnchors Anchors
		{
			get
			{
				Borland.Vcl.TAnchors Result = base.Anchors;
				return Result;
			}
			set
			{
				base.Anchors = value;
			}
		}
		public bool stored_Anchors()
		{
			bool Result = base.stored_Anchors();
			return Result;
		}
		#endregion
		#region to BorderStyle  property
		[System.ComponentModel.DefaultValue((short)0)]
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TBorderStyle BorderStyle
		{
			get
			{
				Borland.Vcl.TBorderStyle Result = base.BorderStyle;
				return Result;
			}
			set
			{
				base.BorderStyle = value;
			}
		}
		#endregion
		#region to Constraints  property
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TSizeConstraints Constraints
		{
			get
			{
				Borland.Vcl.TSizeConstraints Result = base.Constraints;
				return Result;
			}
			[param: In]
			set
			{
				base.Constraints = value;
			}
		}
		#endregion
		#region to Ctl3D  property
		public bool Ctl3D
		{
			get
			{
				bool Result = base.Ctl3D;
				return Result;
			}
			set
			{
				base.Ctl3D = value;
			}
		}
		public bool stored_Ctl3D()
		{
			bool Result = base.stored_Ctl3D();
			return Result;
		}
		#endregion
		#region to DragCursor  property
		[System.ComponentModel.DefaultValue((short)-12)]
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TCursor DragCursor
		{
			get
			{
				Borland.Vcl.TCursor Result = base.DragCursor;
				return Result;
			}
			set
			{
				base.DragCursor = value;
			}
		}
		#endregion
		#region to DragMode  property
		[System.ComponentModel.DefaultValue((short)0)]
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TDragMode DragMode
		{
			get
			{
				Borland.Vcl.TDragMode Result = base.DragMode;
				return Result;
			}
			set
			{
				base.DragMode = value;
			}
		}
		#endregion
		#region to ParentFont  property
		[System.ComponentModel.DefaultValue((short)-1)]
		[System.ComponentModel.Browsable(true)]
		public bool ParentFont
		{
			get
			{
				bool Result = base.ParentFont;
				return Result;
			}
			set
			{
				base.ParentFont = value;
			}
		}
		#endregion
		#region to ParentCtl3D  property
		[System.ComponentModel.DefaultValue((short)-1)]
		[System.ComponentModel.Browsable(true)]
		public bool ParentCtl3D
		{
			get
			{
				bool Result = base.ParentCtl3D;
				return Result;
			}
			set
			{
				base.ParentCtl3D = value;
			}
		}
		#endregion
		#region to ParentShowHint  property
		[System.ComponentModel.DefaultValue((short)-1)]
		[System.ComponentModel.Browsable(true)]
		public bool ParentShowHint
		{
			get
			{
				bool Result = base.ParentShowHint;
				return Result;
			}
			set
			{
				base.ParentShowHint = value;
			}
		}
		#endregion
		#region to PopupMenu  property
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TPopupMenu PopupMenu
		{
			get
			{
				Borland.Vcl.TPopupMenu Result = base.PopupMenu;
				return Result;
			}
			set
			{
				base.PopupMenu = value;
			}
		}
		#endregion
		#region to ShowHint  property
		public bool ShowHint
		{
			get
			{
				bool Result = base.ShowHint;
				return Result;
			}
			set
			{
				base.ShowHint = value;
			}
		}
		public bool stored_ShowHint()
		{
			bool Result = base.stored_ShowHint();
			return Result;
		}
		#endregion
		#region to Visible  property
		public bool Visible
		{
			get
			{
				bool Result = base.Visible;
				return Result;
			}
			set
			{
				base.Visible = value;
			}
		}
		public bool stored_Visible()
		{
			bool Result = base.stored_Visible();
			return Result;
		}
		#endregion
		#region publish event OnClick
		/// <summary>
		/// The event accessors here and below are synchronized and only pass through to the
		/// inherited events.
		/// </summary>
		public Borland.Vcl.TNotifyEvent OnClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				Borland.Vcl.TNotifyEvent Result = base.OnClick;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnClick = value;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool stored_OnClick()
		{
			bool Result = base.stored_OnClick();
			return Result;
		}
		#endregion
		#region publish event OnContextPopup
		public Borland.Vcl.TContextPopupEvent OnContextPopup
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				Borland.Vcl.TContextPopupEvent Result = base.OnContextPopup;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnContextPopup = value;
			}
		}
		#endregion
		#region publish event OnDblClick
		public Borland.Vcl.TNotifyEvent OnDblClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				Borland.Vcl.TNotifyEvent Result = base.OnDblClick;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnDblClick = value;
			}
		}
		#endregion
		#region publish event OnMouseDown
		public Borland.Vcl.TMouseEvent OnMouseDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				Borland.Vcl.TMouseEvent Result = base.OnMouseDown;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnMouseDown = value;
			}
		}
		#endregion
		#region publish event OnMouseMove
		public Borland.Vcl.TMouseMoveEvent OnMouseMove
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				Borland.Vcl.TMouseMoveEvent Result = base.OnMouseMove;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnMouseMove = value;
			}
		}
		#endregion
		#region publish event OnMouseUp
		public Borland.Vcl.TMouseEvent OnMouseUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				Borland.Vcl.TMouseEvent Result = base.OnMouseUp;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.OnMouseUp = value;
			}
		}
		#endregion
		/// <summary>
		/// Creates the title font, the background gradient, the lists of objects to update and of
		/// related legends, and the polling timer, which stays off until a descendant starts it.
		/// The caption is visible and centred; the background is opaque.
		/// </summary>
		public TRtCustomGraph(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			FObjectsToUpdate = new Borland.Vcl.TList();
			FRelatedLegends = new Borland.Vcl.TList();
			FBackgroundGradient = new RtStyles.TRtGradientSettings(Invalidate);
			// Colour taken from the Window system colour, stored as ARGB.
			FBackColor = RtGDI.Units.RtGDI.ColorToARGB("Window");
			FSmoothingMode = TRtSmoothingMode.AntiAlias;
			FTitleRec.Font = new RtRichLabel.TRtFont(Invalidate);
			// A title font change that alters the text size parses the caption again.
			FTitleRec.Font.set_OnNeedsResize(ParseCaption);
			FTitleRec.Font.Name = "Arial";
			FTitleRec.Font.Size = 14;
			FTitleRec.Font.Style = Borland.Vcl.TFontStyles.fsBold;
			FTitleRec.Font.FillColor = RtGDI.Units.RtGDI.ColorToARGB("WindowText");
			FTitleRec.Align = RtRichLabel.TRtContentAlignment.TopCenter;
			FCaptionAlignment = Borland.Vcl.TAlignment.taCenter;
			FCaptionVisible = true;
			FCaptionDistanceBefore = 4;
			FCaptionDistanceAfter = 4;
			// Changes to the inherited font are copied into the title font by ParentFontChanged.
			base.Font.OnChange = ParentFontChanged;
			FPollingTimer = new Borland.Vcl.TTimer(this);
			FPollingTimer.Enabled = false;
			FPollingTimer.Interval = 500;
			// Starts true, so the first EndUpdate that brings the count to zero repaints.
			FRecalculate = true;
			// Paired with DeRegisterVariables in Destroy.
			RegisterVariables();
		}

		public override void Destroy()
		{
			// Disposed_ guards Destroy, so a second call does nothing.
			if (!Disposed_)
			{
				// Stops the timer and removes the global entries before the objects they might use
				// are freed.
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
		public bool FStoreIncludingBarCaptions;
		/// <summary>
		/// Title state: caption text, parsed plain text, font and alignment; the caption and font
		/// properties all read and write it.
		/// </summary>
		public RtRichLabel.TRtRichCaptionRec FTitleRec;
		/// <summary>
		/// Objects refreshed through UpdateVariablesObjects after each caption change.
		/// </summary>
		public Borland.Vcl.TList FObjectsToUpdate;
		/// <summary>
		/// List created in the constructor and freed in Destroy.
		/// </summary>
		public Borland.Vcl.TList FRelatedLegends;
	}
}
