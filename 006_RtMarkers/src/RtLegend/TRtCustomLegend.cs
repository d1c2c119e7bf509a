/*
 * Keeps the settings of a framed legend control and paints its frame, caption and items. Each
 * property setter compares the new value with the stored one. On a change it first pushes an undo
 * entry, then stores the value and calls either Modified (layout-affecting values) or DoInvalidate
 * (look-only values). Painting goes through PaintGr, which calls PreparePaint, draws the rounded
 * frame, then the caption, then PaintItems. Layout, item drawing and the stream, XML and INI
 * persistence are virtual hooks that are empty at this level. When the parent is a TRtGraph2D,
 * Paint draws nothing and repaint requests go to that graph instead.
 */
namespace RtLegend
{
    [Borland.Delphi.TUnitNameAttribute("RtLegend")]
    public partial class TRtCustomLegend : Borland.Vcl.TGraphicControl
    {
        /// <summary>
        /// When false, PaintGr skips the caption entirely, even if Caption has text.
        /// </summary>
        protected internal bool FCaptionVisible;
        protected internal bool FDropShadow;
        /// <summary>
        /// Raised only while ParentFontChanged copies the parent's font, so FontChanged can tell
        /// that copy apart from an explicit font change.
        /// </summary>
        protected internal bool FSetting;
        /// <summary>
        /// Set to true by the constructor before AutoSize is turned on; SetAutoSize skips its
        /// Modified call while this is true.
        /// </summary>
        protected internal bool FRecalculate;
        protected internal bool FBorderRaised;
        protected internal bool FBorderLowered;
        /// <summary>
        /// Becomes true once Caption is set through SetCaption; SetName only copies the component
        /// name into the caption while this is false.
        /// </summary>
        protected internal bool FCaptionSet;
        protected internal int FHeight;
        protected internal int FWidth;
        protected internal int FColumns;
        protected internal int FRows;
        /// <summary>
        /// Background colour held as an ARGB integer; its alpha decides whether PaintGr may draw a
        /// drop shadow.
        /// </summary>
        protected internal int FBackColor;
        /// <summary>
        /// Caption text, font and alignment in one record; ParseCaption measures it and PaintGr
        /// draws it through this record.
        /// </summary>
        protected internal RtRichLabel.TRtRichCaptionRec FCaptionRec;
        protected internal RtRichLabel.TRtFont FFont;
        protected internal Borland.Vcl.TAlignment FCaptionAlignment;
        /// <summary>
        /// Effective item height used in layout, kept apart from FItemHeightSet, which is the value
        /// the ItemHeight property reports.
        /// </summary>
        protected internal float FItemHeight;
        /// <summary>
        /// Height last requested through ItemHeight; SetItemHeight stores it and then calls
        /// CheckItemHeight.
        /// </summary>
        protected internal float FItemHeightSet;
        protected internal float FCaptionDistanceAfter;
        protected internal float FCaptionDistanceBefore;
        protected internal float FDistanceItemCaption;
        protected internal float FDistanceBetweenLines;
        protected internal float FDistanceBetweenColumns;
        protected internal float FDistanceToBorder;
        protected internal float FItemWidth;
        protected internal float FCornerRounding;
        protected internal TRtItemsOrder FItemsOrder;
        /// <summary>
        /// Owned list of legend items, created in the constructor and freed in Destroy; Items
        /// exposes it read-only.
        /// </summary>
        protected internal Borland.Vcl.TList FItems;
        protected internal System.Drawing.Rectangle[] FItemRects;
        protected internal RtRichLabel.TRtRichCaptionRecVector FLegendCaptions;
        protected internal TRtLegendItemDrawHandler mDrawLegendItem;
        protected internal TRtLegendItemCaptionEventHandler mGetItemCaption;
        /// <summary>
        /// Attaches the undo stack and passes it on to the frame and gradient settings, so their
        /// own changes are recorded on the same stack.
        /// </summary>
        internal void SetUndoStack(RtUndoStack.TRtUndoStack Value)
        {
            if (!object.Equals((object)Value, (object)FUndoStack))
            {
                FUndoStack = Value;
                // Asks to be notified when the stack is freed; a null Value skips this call but
                // still clears the stack from the frame and gradient below.
                Value?.FreeNotification(this);
                FFrame.UndoStack = FUndoStack;
                FBackgroundGradient.UndoStack = FUndoStack;
            }
        }

        internal void SetFrame(RtStyles.TRtLineSettings Value)
        {
            // Copies the settings into the existing FFrame rather than replacing the reference, so
            // the DoInvalidate callback given to FFrame in the constructor stays in place.
            FFrame.Assign((System.MarshalByRefObject)Value);
        }

        internal void SetBackgroundGradient(RtStyles.TRtGradientSettings Value)
        {
            // Assigns into the owned gradient object, keeping its DoInvalidate callback, instead
            // of taking over the caller's instance.
            FBackgroundGradient.Assign(Value);
        }

        /// <summary>
        /// OnChange handler of FFont, hooked up in the constructor.
        /// </summary>
        internal void FontChanged(object Sender)
        {
            // Only outside loading and when no parent-font copy is in progress
            // does an explicit font change stop the control from following the parent or desktop
            // font.
            if ((Borland.Vcl.TComponentHelper.get_ComponentState((System.ComponentModel.Component)this) & Borland.Vcl.TComponentState.csLoading) == 0 && !FSetting)
            {
                base.ParentFont = false;
                base.DesktopFont = false;
            }
        }

        /// <summary>
        /// Requests a repaint from wherever the legend is actually drawn.
        /// </summary>
        internal void DoInvalidate()
        {
            // Paint draws nothing when the parent is a TRtGraph2D, so invalidating only this
            // control would not redraw the legend; the whole graph is invalidated instead.
            if ((object)base.Parent != null && (object)base.Parent is RtGraph2D.TRtGraph2D)
            {
                ((Borland.Vcl.TWinControl)((object)base.Parent as RtGraph2D.TRtGraph2D)).Invalidate();
            }
            else
            {
                this.Invalidate();
            }
        }

        /// <summary>
        /// The shadow size is removed from the frame bounds in PaintGr, so this change goes through
        /// Modified rather than a plain repaint.
        /// </summary>
        internal void SetDropShadow(bool Value)
        {
            if (Value != FDropShadow)
            {
                if (FUndoStack != null)
                {
                    // The undo entry is pushed before the field is assigned, so whatever the stack
                    // reads from the named property is still the old value.
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(
                        typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sLegendDropShadow"), "DropShadow");
                }

                FDropShadow = Value;
                Modified();
            }
        }

        /// <summary>
        /// Changes the border look only, so it repaints through DoInvalidate without calling
        /// Modified.
        /// </summary>
        internal void SetBorderRaised(bool Value)
        {
            if (Value != FBorderRaised)
            {
                if (FUndoStack != null)
                {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(
                        typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sLegendBorderRaised"), "BorderRaised");
                }

                FBorderRaised = Value;

                // Turning the raised border on hides the line frame. Turning it off later leaves
                // Frame.Visible false until it is set again.
                if (FBorderRaised)
                {
                    FFrame.Visible = false;
                }

                DoInvalidate();
            }
        }

        internal void SetBorderLowered(bool Value)
        {
            if (Value != FBorderLowered)
            {
                if (FUndoStack != null)
                {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(
                        typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sLegendBorderLowered"), "BorderLowered");
                }

                FBorderLowered = Value;

                // Same pattern as SetBorderRaised: a lowered border switches the line frame off
                // and does not switch it back on.
                if (FBorderLowered)
                {
                    FFrame.Visible = false;
                }

                DoInvalidate();
            }
        }

        /// <summary>
        /// Stores the requested height and lets CheckItemHeight settle FItemHeight.
        /// </summary>
        internal void SetItemHeight(float Value)
        {
            // Both fields are compared, so setting the current requested value still goes through
            // when the effective height differs. Example: FItemHeightSet 12 and FItemHeight 14;
            // setting 12 pushes undo, stores 12 again and reruns CheckItemHeight.
            if (FItemHeight != Value || FItemHeightSet != Value)
            {
                if (FUndoStack != null)
                {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(
                        typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sLegendItemHeight"), "ItemHeight");
                }

                FItemHeightSet = Value;
                // Must run after FItemHeightSet is stored, because it is the only place where the
                // new request can reach FItemHeight.
                CheckItemHeight();
                Modified();
            }
        }

        /// <summary>
        /// Item width feeds the layout, so a change calls Modified.
        /// </summary>
        internal void SetItemWidth(float Value)
        {
            if (FItemWidth != Value)
            {
                if (FUndoStack != null)
                {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(
                        typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sLegendItemWidth"), "ItemWidth");
                }

                FItemWidth = Value;
                Modified();
            }
        }

        internal void SetItemsOrder(TRtItemsOrder Value)
        {
            if (FItemsOrder != Value)
            {
                if (FUndoStack != null)
                {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(
                        typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sLegendItemsOrder"), "ItemsOrder");
                }

                FItemsOrder = Value;
                Modified();
            }
        }

        internal void SetDistanceItemCaption(float Value)
        {
            if (FDistanceItemCaption != Value)
            {
                if (FUndoStack != null)
                {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(
                        typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sLegendDistanceItemCaption"),
                        "DistanceItemCaption");
                }

                FDistanceItemCaption = Value;
                Modified();
            }
        }

        internal void SetDistanceBetweenLines(float Value)
        {
            if (FDistanceBetweenLines != Value)
            {
                if (FUndoStack != null)
                {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(
                        typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sLegendDistanceBetweenLines"),
                        "DistanceBetweenLines");
                }

                FDistanceBetweenLines = Value;
                Modified();
            }
        }

        internal void SetDistanceBetweenColumns(float Value)
        {
            if (FDistanceBetweenColumns != Value)
            {
                if (FUndoStack != null)
                {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(
                        typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sLegendDistanceBetweenColumns"),
                        "DistanceBetweenColumns");
                }

                FDistanceBetweenColumns = Value;
                Modified();
            }
        }

        internal void SetDistanceToBorder(float Value)
        {
            if (FDistanceToBorder != Value)
            {
                if (FUndoStack != null)
                {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(
                        typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sLegendDistanceToBorder"), "DistanceToBorder");
                }

                FDistanceToBorder = Value;
                Modified();
            }
        }

        internal void SetCornerRounding(float Value)
        {
            if (FCornerRounding != Value)
            {
                if (FUndoStack != null)
                {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(
                        typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sLegendCornerRounding"), "CornerRounding");
                }

                FCornerRounding = Value;
                Modified();
            }
        }

        /// <summary>
        /// Values below one are raised to one before the comparison. For example, 0 or -3 both
        /// become 1, so setting 0 when Columns is already 1 does nothing and pushes no undo entry.
        /// </summary>
        internal void SetColumns(int Value)
        {
            if (Value < 1)
            {
                Value = 1;
            }

            if (FColumns != Value)
            {
                if (FUndoStack != null)
                {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(
                        typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sLegendColumns"), "Columns");
                }

                FColumns = Value;
                Modified();
            }
        }

        /// <summary>
        /// Same clamp as SetColumns: Rows is never stored below 1.
        /// </summary>
        internal void SetRows(int Value)
        {
            if (Value < 1)
            {
                Value = 1;
            }

            if (FRows != Value)
            {
                if (FUndoStack != null)
                {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(
                        typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sLegendRows"), "Rows");
                }

                FRows = Value;
                Modified();
            }
        }

        [return: RtRichLabel.TRtRichCaption]
        internal string GetCaption()
        {
            // Returns the caption text exactly as stored, including its markup; CaptionAsString
            // gives the plain text instead.
            string Result = FCaptionRec.Caption;
            return Result;
        }

        /// <summary>
        /// On a change, stores the caption without trailing whitespace, marks it as set by the
        /// user, and measures it again.
        /// </summary>
        internal void SetCaption([RtRichLabel.TRtRichCaption] string Value)
        {
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Caption, Value) != 0)
            {
                if (FUndoStack != null)
                {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(
                        typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sLegendCaption"), "Caption");
                }

                // Only trailing whitespace is removed; leading spaces are kept.
                FCaptionRec.Caption = Borland.Vcl.Units.SysUtils.TrimRight(Value);
                // From now on SetName no longer replaces the caption with the component name.
                FCaptionSet = true;
                // Measuring the caption again also calls Modified, but only when the control has a
                // parent.
                ParseCaption();
            }
        }

        internal void SetCaptionAlignment(Borland.Vcl.TAlignment Value)
        {
            if (FCaptionAlignment != Value)
            {
                if (FUndoStack != null)
                {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(
                        typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sLegendCaptionAlignment"), "CaptionAlignment");
                }

                // Alignment is kept twice: the VCL value for the property and a matching top-row
                // content alignment inside the caption record that is used when drawing.
                FCaptionAlignment = Value;

                // Each horizontal alignment maps to the top row. For example, taRightJustify
                // becomes TopRight, so the caption always sits at the top edge.
                switch (FCaptionAlignment)
                {
                    case Borland.Vcl.TAlignment.taLeftJustify:
                        FCaptionRec.Align = RtRichLabel.TRtContentAlignment.TopLeft;
                        break;
                    case Borland.Vcl.TAlignment.taRightJustify:
                        FCaptionRec.Align = RtRichLabel.TRtContentAlignment.TopRight;
                        break;
                    case Borland.Vcl.TAlignment.taCenter:
                        FCaptionRec.Align = RtRichLabel.TRtContentAlignment.TopCenter;
                        break;
                }

                // A caption moved sideways can change the layout, so Modified is called rather
                // than a plain repaint.
                Modified();
            }
        }

        internal void SetBackColor([RtGDI.TRtColor] int Value)
        {
            if (FBackColor != Value)
            {
                if (FUndoStack != null)
                {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(
                        typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sLegendBackColor"), "BackColor");
                }

                FBackColor = Value;
                // Background colour affects only painting, so the layout is not redone.
                DoInvalidate();
            }
        }

        [return: RtGDI.TRtColor]
        internal int GetForeColor()
        {
            int Result = FFont.FillColor;
            return Result;
        }

        /// <summary>
        /// Text colour of the items is the fill colour of FFont. Unlike SetCaptionColor, this
        /// setter does not call DoInvalidate itself.
        /// </summary>
        internal void SetForeColor([RtGDI.TRtColor] int Value)
        {
            if (FFont.FillColor != Value)
            {
                if (FUndoStack != null)
                {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(
                        typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sLegendForeColor"), "ForeColor");
                }

                FFont.FillColor = Value;
            }
        }

        [return: RtGDI.TRtColor]
        internal int GetCaptionColor()
        {
            int Result = FCaptionRec.Font.FillColor;
            return Result;
        }

        internal void SetCaptionColor([RtGDI.TRtColor] int Value)
        {
            if (FCaptionRec.Font.FillColor != Value)
            {
                if (FUndoStack != null)
                {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(
                        typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sLegendCaptionColor"), "CaptionColor");
                }

                // The ARGB fill colour is stored first and the VCL Color is then derived from it,
                // so both colour fields of the caption font agree.
                FCaptionRec.Font.FillColor = Value;
                FCaptionRec.Font.Color = RtGDI.Units.RtGDI.ARGBToTColor(FCaptionRec.Font.FillColor);
                DoInvalidate();
            }
        }

        internal void SetCaptionDistanceAfter(float Value)
        {
            if (FCaptionDistanceAfter != Value)
            {
                if (FUndoStack != null)
                {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(
                        typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sLegendCaptionDistanceAfter"),
                        "CaptionDistanceAfter");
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
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(
                        typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sLegendCaptionDistanceBefore"),
                        "CaptionDistanceBefore");
                }

                FCaptionDistanceBefore = Value;
                Modified();
            }
        }

        internal RtRichLabel.TRtFont GetCaptionFont()
        {
            RtRichLabel.TRtFont Result = FCaptionRec.Font;
            return Result;
        }

        /// <summary>
        /// The font records its own undo entry before taking on the new values, so the whole font
        /// can be restored in one step.
        /// </summary>
        internal void SetCaptionFont(RtRichLabel.TRtFont Value)
        {
            FCaptionRec.Font.PushToUndoStack(FUndoStack, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(
                typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sLegendCaptionFont"));

            // Assigns into the existing caption font, keeping the callbacks set in the
            // constructor: DoInvalidate on change and ParseCaption on resize.
            FCaptionRec.Font.Assign((System.MarshalByRefObject)Value);
        }

        /// <summary>
        /// Showing or hiding the caption changes how much room it takes, so the caption is measured
        /// again.
        /// </summary>
        internal void SetCaptionVisible(bool Value)
        {
            if (FCaptionVisible != Value)
            {
                if (FUndoStack != null)
                {
                    FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(
                        typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sLegendCaptionVisible"), "CaptionVisible");
                }

                FCaptionVisible = Value;
                ParseCaption();
            }
        }

        /// <summary>
        /// Same order as SetCaptionFont: push undo, then copy into the owned FFont, whose resize
        /// callback leads to Modified.
        /// </summary>
        internal void SetFont(RtRichLabel.TRtFont Value)
        {
            FFont.PushToUndoStack(FUndoStack, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(
                typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sLegendFont"));

            FFont.Assign((System.MarshalByRefObject)Value);
        }

        /// <summary>
        /// The font is stored with the form only when it is not taken from the parent.
        /// </summary>
        internal bool GetStoreFont()
        {
            bool Result = !base.ParentFont;
            return Result;
        }

        /// <summary>
        /// OnChange handler of the inherited Font; while ParentFont is on and a parent exists, it
        /// copies the parent's font.
        /// </summary>
        internal void ParentFontChanged(object Sender)
        {
            if (base.ParentFont && (object)base.Parent != null)
            {
                // FSetting is raised around the copy so that FontChanged, if it fires during the
                // assign, does not turn ParentFont off.
                FSetting = true;
                Borland.Vcl.TFont parentFont = ((Borland.Vcl.TControl)base.Parent).Font;
                Font.Assign((System.MarshalByRefObject)parentFont);
                FSetting = false;
            }
        }

        /// <summary>
        /// Empty here; called by the constructor and by SetItemHeight to turn FItemHeightSet into
        /// the effective FItemHeight.
        /// </summary>
        protected internal virtual void CheckItemHeight()
        {
        }

        protected internal virtual void NewList()
        {
        }

        /// <summary>
        /// Builds a GDI+ surface for measuring: on the control canvas when parented, otherwise on
        /// the device context returned by GetDC for the whole screen.
        /// </summary>
        protected internal System.Drawing.Graphics CreateGraphics()
        {
            System.Drawing.Graphics Result;
            System.IntPtr dc;
            if ((object)base.Parent != null)
            {
                dc = base.Canvas.Handle;
            }
            else
            {
                dc = Borland.Vcl.Units.Windows.GetDC(System.IntPtr.Zero);
            }

            Result = System.Drawing.Graphics.FromHdc(dc);
            return Result;
        }

        /// <summary>
        /// Turning AutoSize on asks for a new layout through Modified, unless FRecalculate is set;
        /// turning it off does not.
        /// </summary>
        protected internal void SetAutoSize(bool Value)
        {
            base.AutoSize = Value;
            if (AutoSize && !FRecalculate)
            {
                Modified();
            }
        }

        protected internal bool GetAutoSize()
        {
            bool Result = base.AutoSize;
            return Result;
        }

        /// <summary>
        /// Draws the legend itself only when its parent is not a TRtGraph2D.
        /// </summary>
        protected internal override void Paint()
        {
            if (!((object)base.Parent is RtGraph2D.TRtGraph2D))
            {
                System.Drawing.Graphics graphics = System.Drawing.Graphics.FromHdc(base.Canvas.Handle);

                // The graphics object is released in finally, so it is freed even if PaintGr
                // throws.
                try
                {
                    PaintGr(graphics);
                }
                finally
                {
                    object graphicsObject = graphics;
                    Borland.Vcl.Units.SysUtils.FreeAndNil(ref graphicsObject);
                    graphics = graphicsObject as System.Drawing.Graphics;
                }
            }
        }

        protected internal virtual void PaintItems(System.Drawing.Graphics Gr)
        {
        }

        /// <summary>
        /// Size adjustments from the control base class run the layout hook PreparePaint.
        /// </summary>
        protected internal override void AdjustSize()
        {
            PreparePaint();
        }

        /// <summary>
        /// Lets the caption follow the component name while a bit of ComponentState is set and the
        /// user has not set a caption.
        /// </summary>
        protected internal override void SetName([System.Runtime.InteropServices.In] [Borland.Vcl.TComponentName]
        string NewName)
        {
            if ((Borland.Vcl.TComponentHelper.get_ComponentState((System.ComponentModel.Component)this) & Borland.Vcl.TComponentState.csDesigning) != 0
                 && !FCaptionSet)
            {
                // This setter goes through SetCaption, which sets FCaptionSet to true. The flag is
                // cleared right after, so later renames keep updating the caption.
                Caption = NewName;
                FCaptionSet = false;
            }

            base.SetName(NewName);
        }

        /// <summary>
        /// Records Visible on the undo stack before the base class changes it; nothing is recorded
        /// when no undo stack is attached.
        /// </summary>
        protected internal override void VisibleChanging()
        {
            if (FUndoStack != null)
            {
                FUndoStack.PushProperty(this, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(
                    typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sLegendVisible"), "Visible");
            }
        }

        /// <summary>
        /// The change callbacks are wired here. Frame, gradient and both fonts repaint through
        /// DoInvalidate. A resize of the item font calls Modified, and a resize of the caption font
        /// calls ParseCaption.
        /// </summary>
        public TRtCustomLegend(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            FBackgroundGradient = new RtStyles.TRtGradientSettings(new RtStyles.ModifiedCallback(DoInvalidate));
            FFrame = new RtStyles.TRtLineSettings(new RtStyles.ModifiedCallback(DoInvalidate));
            // The default background is transparent, which in PaintGr also suppresses the drop
            // shadow unless a gradient is visible.
            FBackColor = RtGDI.Units.RtGDI.ColorToARGB("Transparent");
            FFont = new RtRichLabel.TRtFont(new RtStyles.ModifiedCallback(DoInvalidate));
            FFont.set_OnNeedsResize(new RtStyles.ModifiedCallback(Modified));
            ((Borland.Vcl.TGraphicsObject)FFont).OnChange = new Borland.Vcl.TNotifyEvent(FontChanged);
            ((Borland.Vcl.TGraphicsObject)base.Font).OnChange = new Borland.Vcl.TNotifyEvent(ParentFontChanged);
            FFont.Name = "Arial";
            FFont.Size = 9f;
            // The caption font is a separate object from FFont, so item text and caption can
            // differ in name, size, style and colour.
            FCaptionRec.Font = new RtRichLabel.TRtFont(new RtStyles.ModifiedCallback(DoInvalidate));
            FCaptionRec.Font.set_OnNeedsResize(new RtStyles.ModifiedCallback(ParseCaption));
            FCaptionRec.Font.Name = "Arial";
            FCaptionRec.Font.Size = 11f;
            FCaptionRec.Font.Style = Borland.Vcl.TFontStyles.fsBold;
            FCaptionRec.Font.FillColor = RtGDI.Units.RtGDI.ColorToARGB("ControlText");
            FFrame.Color = RtGDI.Units.RtGDI.ColorToARGB("WindowFrame");
            FCaptionRec.Align = RtRichLabel.TRtContentAlignment.TopCenter;
            FCaptionAlignment = Borland.Vcl.TAlignment.taCenter;
            // The caption is hidden by default, even though SetName may fill in its text while the
            // caption flag is unset.
            FCaptionVisible = false;
            // Defaults: one column and one row, 80 units item width, 4 between item and caption
            // text, 8 to the border, 10 between columns and 3 between lines.
            FColumns = 1;
            FRows = 1;
            FItemWidth = 80f;
            FDistanceItemCaption = 4f;
            FDistanceToBorder = 8f;
            FDistanceBetweenColumns = 10f;
            FDistanceBetweenLines = 3f;
            // Called after the distances are set, so CheckItemHeight sees the default values and
            // not zeros.
            CheckItemHeight();
            FItems = new Borland.Vcl.TList();
            // Raised before AutoSize is turned on, so SetAutoSize does not call Modified while the
            // object is still being built.
            FRecalculate = true;
            AutoSize = true;
            base.ParentFont = false;
            FLegendCaptions = new RtRichLabel.TRtRichCaptionRecVector();
        }

        /// <summary>
        /// The Disposed_ check turns a second Destroy call into a no-op instead of freeing the
        /// owned objects twice.
        /// </summary>
        public override void Destroy()
        {
            if (!Disposed_)
            {
                FFrame.Free();
                FLegendCaptions.Free();
                ((Borland.Vcl.TGraphicsObject)FCaptionRec.Font).Free();
                ((Borland.Vcl.TGraphicsObject)FFont).Free();
                FItems.Free();
                FBackgroundGradient.Free();
                // The owned frame, captions, fonts, item list and gradient are freed before the
                // base class is destroyed.
                base.Destroy();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Empty here; the setters call it for every layout-affecting change.
        /// </summary>
        public virtual void Modified()
        {
        }

        /// <summary>
        /// Measures the caption against the control canvas and then asks for a new layout. Without
        /// a parent it does nothing, not even Modified.
        /// </summary>
        public void ParseCaption()
        {
            if ((object)base.Parent != null)
            {
                using (System.Drawing.Graphics graphics = CreateGraphics())
                {
                    FCaptionRec.ParseForSize(graphics, this);
                }
                Modified();
            }
        }

        /// <summary>
        /// Gives the caption as plain text for labels and lists; when that text is empty, the
        /// component Name is returned instead.
        /// </summary>
        public string CaptionAsString()
        {
            string Result = FCaptionRec.PlainText;
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Result, "") == 0)
            {
                Result = base.Name;
            }

            return Result;
        }

        public virtual void PreparePaint()
        {
        }

        /// <summary>
        /// Draw order is: layout, frame and background, caption, then items, so items paint on top
        /// of the background.
        /// </summary>
        public void PaintGr(System.Drawing.Graphics Gr)
        {
            PreparePaint();
            // The frame width is raised to at least 1 for both the pen and the inset; a width of
            // 0.5 is drawn as 1.
            float penWidth = FFrame.Width;
            if (penWidth < 1f)
            {
                penWidth = 1f;
            }

            System.Drawing.Pen pen;
            bool shadow;
            System.Drawing.Brush brush;
            System.Drawing.RectangleF bounds = default;
            // Insets the rectangle by half the pen width so the stroke stays inside the client
            // area. Example: 100×50 client and pen 2 give X=1, Y=1, Width=100-1-2=97,
            // Height=50-1-2=47.
            bounds.X = (float)(base.ClientRect.Left + penWidth / 2d);
            bounds.Y = (float)(base.ClientRect.Top + penWidth / 2d);
            bounds.Width = (float)((double)(base.ClientWidth - 1) - (double)penWidth);
            bounds.Height = (float)((double)(base.ClientHeight - 1) - (double)penWidth);
            shadow = FDropShadow;
            // A shadow is drawn only over a mostly opaque background or a visible gradient; an
            // alpha below 200 with no gradient turns the shadow off.
            if (RtGDI.Units.RtGDI.GetAlpha(FBackColor) < 200u && !FBackgroundGradient.Visible)
            {
                shadow = false;
            }

            // The shadow takes 5 units to the right and 4 below. In the 100×50 example the frame
            // shrinks to 92×43.
            if (shadow)
            {
                bounds.Width = (float)(bounds.Width - 5d);
                bounds.Height = (float)(bounds.Height - 4d);
            }

            // Inside a graph, the graph's own quality setting is applied; standalone,
            // anti-aliasing is switched on directly.
            if ((object)base.Parent is RtGraph2D.TRtCustomGraph)
            {
                ((object)base.Parent as RtGraph2D.TRtCustomGraph).SetHighQuality(Gr, true);
            }
            else
            {
                Gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            }

            if (FBackgroundGradient.Visible)
            {
                // The gradient brush is built for the inset bounds, so the gradient spans the
                // frame and not the shadow area.
                brush = FBackgroundGradient.GetBrush(bounds, 0f);
            }
            else
            {
                brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(BackColor));
            }

            // The pen is taken from the frame settings, then its dash style and the clamped width
            // are set on top of that.
            pen = FFrame.GetPen(base.ClientRect, 0f);
            pen.DashStyle = FFrame.DashStyle;
            pen.Width = penWidth;
            // One call draws the fill, the frame (only if Frame.Visible), the shadow and the
            // raised or lowered border styles.
            RtDrawing.Units.RtDrawing.DrawRoundRect(Gr, brush, pen, bounds, FCornerRounding, FFrame.Visible, shadow,
                 FBorderRaised, FBorderLowered);
            // The pen and brush are created on every paint and freed right after use.
            Borland.Delphi.TObjectHelper.Free((object)pen);
            Borland.Delphi.TObjectHelper.Free((object)brush);
            // The caption is drawn only when it is visible and has non-empty text.
            if (FCaptionVisible && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Caption, "") != 0)
            {
                FCaptionRec.PaintGr(Gr);
            }

            PaintItems(Gr);
        }

        /// <summary>
        /// Opens the file with one mode value for writing and delegates to the stream overload; the
        /// stream is freed even if writing throws.
        /// </summary>
        public void WriteTo(string FileName)
        {
            Borland.Vcl.TStream stream = new Borland.Vcl.TFileStream(FileName, 65535);
            try
            {
                WriteTo(stream);
            }
            finally
            {
                stream.Free();
            }
        }

        /// <summary>
        /// Same as WriteTo(string) but with another mode value and the read overload.
        /// </summary>
        public void ReadFrom(string FileName)
        {
            Borland.Vcl.TStream stream = new Borland.Vcl.TFileStream(FileName, 32);
            try
            {
                ReadFrom(stream);
            }
            finally
            {
                stream.Free();
            }
        }

        /// <summary>
        /// Empty at this level, like the other stream, XML and INI read and write overloads below.
        /// </summary>
        public virtual void WriteTo(Borland.Vcl.TStream Stream)
        {
        }

        public virtual void ReadFrom(Borland.Vcl.TStream Stream)
        {
        }

        public virtual void WriteTo(Borland.Vcl.IXMLNode Node)
        {
        }

        public virtual void ReadFrom(Borland.Vcl.IXMLNode Node)
        {
        }

        public virtual void WriteTo(Borland.Vcl.TCustomIniFile Ini, string Section)
        {
        }

        public virtual void ReadFrom(Borland.Vcl.TCustomIniFile Ini, string Section)
        {
        }

        [System.ComponentModel.Browsable(false)]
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

        [System.ComponentModel.Browsable(false)]
        public Borland.Vcl.TList Items
        {
            get
            {
                Borland.Vcl.TList Result = FItems;
                return Result;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [RtRichLabel.TRtRichCaption]
        public string Caption
        {
            [return: RtRichLabel.TRtRichCaption]
            get
            {
                string Result = GetCaption();
                return Result;
            }
            [param: RtRichLabel.TRtRichCaption]
            set
            {
                SetCaption(value);
            }
        }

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

        [RtGDI.TRtColor]
        [System.ComponentModel.Browsable(true)]
        public int CaptionColor
        {
            [return: RtGDI.TRtColor]
            get
            {
                int Result = GetCaptionColor();
                return Result;
            }
            [param: RtGDI.TRtColor]
            set
            {
                SetCaptionColor(value);
            }
        }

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

        [System.ComponentModel.Browsable(true)]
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

        [RtGDI.TRtColor]
        [System.ComponentModel.Browsable(true)]
        public int BackColor
        {
            [return: RtGDI.TRtColor]
            get
            {
                int Result = FBackColor;
                return Result;
            }
            [param: RtGDI.TRtColor]
            set
            {
                SetBackColor(value);
            }
        }

        [RtGDI.TRtColor]
        [System.ComponentModel.Browsable(true)]
        public int ForeColor
        {
            [return: RtGDI.TRtColor]
            get
            {
                int Result = GetForeColor();
                return Result;
            }
            [param: RtGDI.TRtColor]
            set
            {
                SetForeColor(value);
            }
        }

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

        [System.ComponentModel.Browsable(true)]
        public bool DropShadow
        {
            get
            {
                bool Result = FDropShadow;
                return Result;
            }
            set
            {
                SetDropShadow(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public bool BorderLowered
        {
            get
            {
                bool Result = FBorderLowered;
                return Result;
            }
            set
            {
                SetBorderLowered(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public bool BorderRaised
        {
            get
            {
                bool Result = FBorderRaised;
                return Result;
            }
            set
            {
                SetBorderRaised(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public int Rows
        {
            get
            {
                int Result = FRows;
                return Result;
            }
            set
            {
                SetRows(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public int Columns
        {
            get
            {
                int Result = FColumns;
                return Result;
            }
            set
            {
                SetColumns(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public RtStyles.TRtLineSettings Frame
        {
            get
            {
                RtStyles.TRtLineSettings Result = FFrame;
                return Result;
            }
            set
            {
                SetFrame(value);
            }
        }

        /// <summary>
        /// Reports the requested height from FItemHeightSet, not the effective FItemHeight used in
        /// layout.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public float ItemHeight
        {
            get
            {
                float Result = FItemHeightSet;
                return Result;
            }
            set
            {
                SetItemHeight(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public float ItemWidth
        {
            get
            {
                float Result = FItemWidth;
                return Result;
            }
            set
            {
                SetItemWidth(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public TRtItemsOrder ItemsOrder
        {
            get
            {
                TRtItemsOrder Result = FItemsOrder;
                return Result;
            }
            set
            {
                SetItemsOrder(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public float DistanceItemCaption
        {
            get
            {
                float Result = FDistanceItemCaption;
                return Result;
            }
            set
            {
                SetDistanceItemCaption(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public float DistanceBetweenLines
        {
            get
            {
                float Result = FDistanceBetweenLines;
                return Result;
            }
            set
            {
                SetDistanceBetweenLines(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public float DistanceBetweenColumns
        {
            get
            {
                float Result = FDistanceBetweenColumns;
                return Result;
            }
            set
            {
                SetDistanceBetweenColumns(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public float DistanceToBorder
        {
            get
            {
                float Result = FDistanceToBorder;
                return Result;
            }
            set
            {
                SetDistanceToBorder(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public float CornerRounding
        {
            get
            {
                float Result = FCornerRounding;
                return Result;
            }
            set
            {
                SetCornerRounding(value);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.
            MethodImplOptions.Synchronized)]
        public TRtLegendItemDrawHandler get_OnDrawLegendItem()
        {
            TRtLegendItemDrawHandler Result = mDrawLegendItem;
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.
            MethodImplOptions.Synchronized)]
        public void set_OnDrawLegendItem(TRtLegendItemDrawHandler Value)
        {
            mDrawLegendItem = Value;
        }

        /// <summary>
        /// Holds one handler only: add replaces any previous handler, and remove clears it only
        /// when the same delegate is passed.
        /// </summary>
        public event TRtLegendItemDrawHandler OnDrawLegendItem
        {
            // Add and remove are synchronized on this instance, like get_OnDrawLegendItem and
            // set_OnDrawLegendItem, which they call.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.
                MethodImplOptions.Synchronized)]
            add
            {
                set_OnDrawLegendItem(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.
                MethodImplOptions.Synchronized)]
            remove
            {
                if (mDrawLegendItem == value)
                {
                    set_OnDrawLegendItem(null);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.
            MethodImplOptions.Synchronized)]
        public TRtLegendItemCaptionEventHandler get_OnGetLegendItemCaption()
        {
            TRtLegendItemCaptionEventHandler Result = mGetItemCaption;
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.
            MethodImplOptions.Synchronized)]
        public void set_OnGetLegendItemCaption(TRtLegendItemCaptionEventHandler Value)
        {
            mGetItemCaption = Value;
        }

        /// <summary>
        /// Single-handler event with the same replace-on-add and match-on-remove rules as
        /// OnDrawLegendItem.
        /// </summary>
        public event TRtLegendItemCaptionEventHandler OnGetLegendItemCaption
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.
                MethodImplOptions.Synchronized)]
            add
            {
                set_OnGetLegendItemCaption(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.
                MethodImplOptions.Synchronized)]
            remove
            {
                if (mGetItemCaption == value)
                {
                    set_OnGetLegendItemCaption(null);
                }
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public bool get_AutoSize()
        {
            bool Result = GetAutoSize();
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_AutoSize(bool Value)
        {
            SetAutoSize(Value);
        }

        /// <summary>
        /// AutoSize is always written when the form is stored, whatever its value.
        /// </summary>
        public bool stored_AutoSize()
        {
            bool Result = true;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public Borland.Vcl.TAnchors get_Anchors()
        {
            Borland.Vcl.TAnchors Result = base.Anchors;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_Anchors(Borland.Vcl.TAnchors Value)
        {
            base.Anchors = Value;
        }

        public bool stored_Anchors()
        {
            bool Result = base.stored_Anchors();
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public RtRichLabel.TRtFont get_Font()
        {
            RtRichLabel.TRtFont Result = FFont;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_Font(RtRichLabel.TRtFont Value)
        {
            SetFont(Value);
        }

        /// <summary>
        /// Ties storage of Font to GetStoreFont, so a font taken from the parent is not saved.
        /// </summary>
        public bool stored_Font()
        {
            bool Result = GetStoreFont();
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public bool get_ShowHint()
        {
            bool Result = base.ShowHint;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_ShowHint(bool Value)
        {
            base.ShowHint = Value;
        }

        public bool stored_ShowHint()
        {
            bool Result = base.stored_ShowHint();
            return Result;
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)(-1))]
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

        [System.Runtime.CompilerServices.SpecialName]
        public bool get_Visible()
        {
            bool Result = base.Visible;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_Visible(bool Value)
        {
            base.Visible = Value;
        }

        public bool stored_Visible()
        {
            bool Result = base.stored_Visible();
            return Result;
        }

        /// <summary>
        /// Forces the class constructor of RtLegend.Units.RtLegend to run before this class is
        /// first used.
        /// </summary>
        static TRtCustomLegend()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtLegend.Units.RtLegend)
                .TypeHandle);
        }
    }
}
