/*
 * Implements a draggable crosshair marker that owns a horizontal and a vertical helper marker and
 * keeps them on its own data position: X goes to the vertical helper and Y to the horizontal one
 * through SetX, SetY, SetRealPoint, DoMouseMove and Loaded. Control flows both ways, because
 * Loaded replaces each helper's moving handler with HMoving or VMoving, which copy the dragged
 * helper's coordinate back into the crosshair and then call the replaced handler and the
 * crosshair's own one. Dragging the crosshair itself clamps the hot point into the parent, snaps
 * it or calls SetRealPoint, and moves the control so the hot point sits FHotDelta pixels inside
 * it. SetHotDelta computes that offset and the control size from the line width and the caption
 * quadrant. Line settings, visibility, clipping, axes, cursors and persistence to binary streams,
 * XML and ini files are forwarded to or nested with the two helpers.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using RtRichLabel;

namespace RtMarkers 
{
    [TUnitNameAttribute("RtMarkers")]
    public partial class TRtCrossHair : TRtMovable
    {
        /// <summary>
        /// Horizontal line of the crosshair, created and owned in the constructor; its Y is kept
        /// equal to the crosshair's Y, and it is given the same parent, line settings, visibility,
        /// clip flag and the Y axis.
        /// </summary>
        internal TRtHorizontalMarker FHHelper;
        
        /// <summary>
        /// Vertical counterpart of FHHelper; its X follows the crosshair's X and it receives XAxis,
        /// while FHHelper receives YAxis.
        /// </summary>
        internal TRtVerticalMarker FVHelper;
        
        /// <summary>
        /// OnMarkerMoving handler the horizontal helper held when Loaded ran; HMoving calls it
        /// after updating Y, so that handler still fires once the crosshair takes over the event.
        /// </summary>
        internal Borland.Vcl.TNotifyEvent FLastHMoving;
        
        /// <summary>
        /// Same as FLastHMoving for the vertical helper, called from VMoving.
        /// </summary>
        internal Borland.Vcl.TNotifyEvent FLastVMoving;
        
        /// <summary>
        /// Quadrant around the hot point where the caption is drawn; SetHotDelta picks margins,
        /// caption anchor and alignment from it, and every persistence format stores it as a single
        /// byte value.
        /// </summary>
        internal TRtXHairCaptionPosition FCaptionQadrant;
        
        /// <summary>
        /// PaintGr's typed constant FOnce: true until the first paint has placed both lines on the
        /// crosshair's X and Y.
        /// </summary>
        internal static class v
        {
            /// <summary>
            /// Because v is a static nested class, this flag is shared by every TRtCrossHair
            /// instance rather than held per crosshair.
            /// </summary>
            internal static bool FOnce = true;
        }
        
        /// <summary>
        /// Installed by Loaded as the horizontal helper's moving handler: when that line is
        /// dragged, the crosshair adopts its Y, which through SetY writes the same value back to
        /// the helper. Then the previous helper handler and the crosshair's mMarkerMoving run, with
        /// the helper, not the crosshair, as Sender.
        /// </summary>
        internal void HMoving(System.Object Sender)
        {
            this.Y = this.FHHelper.Y;
            if ( this.FLastHMoving != null )
            {
                this.FLastHMoving(Sender);
            }
            
            if ( this.mMarkerMoving != null )
            {
                this.mMarkerMoving(Sender);
            }
            
        }
        
        /// <summary>
        /// Vertical counterpart of HMoving: the crosshair adopts the dragged helper's X, then the
        /// saved handler and mMarkerMoving run in that order.
        /// </summary>
        internal void VMoving(System.Object Sender)
        {
            this.X = this.FVHelper.X;
            if ( this.FLastVMoving != null )
            {
                this.FLastVMoving(Sender);
            }
            
            if ( this.mMarkerMoving != null )
            {
                this.mMarkerMoving(Sender);
            }
            
        }
        
        /// <summary>
        /// The helpers get the flag through their fields directly, so none of their own setter
        /// logic runs; the base call then applies it to the crosshair itself.
        /// </summary>
        internal override void SetClipToData(System.Boolean Value)
        {
            this.FHHelper.FClipToData = Value;
            this.FVHelper.FClipToData = Value;
            base.SetClipToData(Value);
        }
        
        /// <summary>
        /// The horizontal and vertical cursors are not stored on the crosshair; they live on the
        /// helper controls, so these accessors read and write FHHelper.Cursor and FVHelper.Cursor,
        /// while the crosshair's own Cursor is crSizeAll from the constructor.
        /// </summary>
        internal Borland.Vcl.TCursor GetHCursor()
        {
            TCursor Result = default(TCursor);
            Result = this.FHHelper.Cursor;
            return Result;
        }
        
        internal void SetHCursor(Borland.Vcl.TCursor Value)
        {
            this.FHHelper.Cursor = Value;
        }
        
        internal Borland.Vcl.TCursor GetVCursor()
        {
            TCursor Result = default(TCursor);
            Result = this.FVHelper.Cursor;
            return Result;
        }
        
        internal void SetVCursor(Borland.Vcl.TCursor Value)
        {
            this.FVHelper.Cursor = Value;
        }
        
        /// <summary>
        /// Handles a drag of the whole crosshair; nothing happens unless FDragging is set. The
        /// cursor's screen offset from FDragStart is added to FDragPointStart, the result is
        /// clamped into the parent and turned into a position by snapping or SetRealPoint, and the
        /// control and both helpers are moved to match.
        /// </summary>
        internal override void DoMouseMove(Borland.Vcl.TShiftState Shift, System.Int32 X, System.Int32 Y)
        {
            System.Int32 dX = 0;
            System.Int32 dY = 0;
            if ( this.FDragging )
            {
                // Mouse.CursorPos is in screen coordinates, so the method works with the cursor's
                // movement since FDragStart rather than with the X and Y arguments.
                dX = Borland.Vcl.Units.Controls.Mouse.CursorPos.X - this.FDragStart.X;
                dY = Borland.Vcl.Units.Controls.Mouse.CursorPos.Y - this.FDragStart.Y;
                this.FDragPoint.X = this.FDragPointStart.X + dX;
                this.FDragPoint.Y = this.FDragPointStart.Y + dY;
                this.FHotPoint = this.FDragPoint;
                // Clamp to the parent's pixel range 0..Width-1; with a parent 400 pixels wide, 420
                // becomes 399 and -5 becomes 0. Y is clamped the same way against Height.
                if ( this.FHotPoint.X < 0 )
                {
                    this.FHotPoint.X = 0;
                }
                else
                {
                    if ( this.FHotPoint.X > this.Parent.Width - 1 )
                    {
                        this.FHotPoint.X = this.Parent.Width - 1;
                    }
                    
                }
                
                if ( this.FHotPoint.Y < 0 )
                {
                    this.FHotPoint.Y = 0;
                }
                else
                {
                    if ( this.FHotPoint.Y > this.Parent.Height - 1 )
                    {
                        this.FHotPoint.Y = this.Parent.Height - 1;
                    }
                    
                }
                
                // With FSnapToSeries the position comes from SearchSeriesSnap; otherwise from
                // SetRealPoint, whose override in this class also copies FX and FY to the helpers.
                if ( this.FSnapToSeries )
                {
                    this.SearchSeriesSnap();
                }
                else
                {
                    this.SetRealPoint();
                }
                
                // The event fires before SetBounds, so the handler runs while the control still
                // has its old bounds, and here the crosshair itself is the Sender.
                if ( this.mMarkerMoving != null )
                {
                    this.mMarkerMoving(this);
                }
                
                // The control is placed so the hot point lands FHotDelta pixels from its top-left
                // corner; the guard keeps the exact FX/FY that snapping or SetRealPoint left.
                this.FSetting = true;
                this.SetBounds(this.FHotPoint.X - this.FHotDelta.X,this.FHotPoint.Y - this.FHotDelta.Y,this.Width,this.Height);
                this.FSetting = false;
                // The helpers are set from the fields FX and FY after SetBounds, so they follow
                // whatever values snapping or SetRealPoint produced.
                this.FHHelper.Y = this.FY;
                this.FVHelper.X = this.FX;
                this.UpdateBkOnMove();
            }
            
        }
        
        /// <summary>
        /// Only a real change pushes an undo entry, recorded before the new value is stored, and
        /// calls UpdatePosition; assigning the current quadrant does nothing.
        /// </summary>
        internal void SetCaptionPosition(TRtXHairCaptionPosition Value)
        {
            if ( this.FCaptionQadrant != Value )
            {
                if ( this.FUndoStack != null )
                {
                    this.FUndoStack.PushProperty(this,RtLocalize.Units.RtLocalize.sXHairCaptionPosition,"CaptionPosition");
                }
                
                this.FCaptionQadrant = Value;
                this.UpdatePosition();
            }
            
        }
        
        /// <summary>
        /// Writing X updates the vertical helper before the base setter runs; SetY below does the
        /// same with the horizontal helper.
        /// </summary>
        protected internal override void SetX(System.Double Value)
        {
            this.FVHelper.X = Value;
            base.SetX(Value);
        }
        
        protected internal override void SetY(System.Double Value)
        {
            this.FHHelper.Y = Value;
            base.SetY(Value);
        }
        
        /// <summary>
        /// The helpers are invalidated only once the crosshair has a parent and both helpers exist,
        /// so calls made before that reach only the base.
        /// </summary>
        protected internal override void Modified()
        {
            base.Modified();
            if ( (this.Parent != null) && (this.FHHelper != null) && (this.FVHelper != null) )
            {
                this.FHHelper.Invalidate();
                this.FVHelper.Invalidate();
            }
            
        }
        
        /// <summary>
        /// Copies the crosshair's line settings to both lines before the base reacts to the change;
        /// without a parent or either helper only the base runs.
        /// </summary>
        protected internal override void LineChanged()
        {
            if ( (this.Parent != null) && (this.FHHelper != null) && (this.FVHelper != null) )
            {
                this.FHHelper.Line = this.FLineSettings;
                this.FVHelper.Line = this.FLineSettings;
            }
            
            base.LineChanged();
        }
        
        /// <summary>
        /// The helpers are moved into the same parent unless the crosshair is being destroyed, so
        /// the three controls share one parent; at design time Calculate also runs once a parent is
        /// set.
        /// </summary>
        protected internal override void SetParent(Borland.Vcl.TWinControl AParent)
        {
            base.SetParent(AParent);
            if ( ((Borland.Vcl.TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0) && (this.Parent != null) )
            {
                this.FHHelper.Parent = this.Parent;
                this.FVHelper.Parent = this.Parent;
            }
            
            if ( ((Borland.Vcl.TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0) && (this.Parent != null) )
            {
                this.Calculate();
            }
            
        }
        
        /// <summary>
        /// Runs after the component is loaded: it chains into each helper's OnMarkerMoving, keeping
        /// whatever handler it finds there, then pushes the loaded axes, coordinates and line
        /// settings to the helpers.
        /// </summary>
        protected internal override void Loaded()
        {
            base.Loaded();
            this.FLastHMoving = this.FHHelper.get_OnMarkerMoving();
            this.FHHelper.set_OnMarkerMoving(new Borland.Vcl.TNotifyEvent(this.HMoving));
            this.FLastVMoving = this.FVHelper.get_OnMarkerMoving();
            this.FVHelper.set_OnMarkerMoving(new Borland.Vcl.TNotifyEvent(this.VMoving));
            this.FHHelper.YAxis = this.FYAxis;
            this.FHHelper.Y = this.FY;
            this.FHHelper.Line = this.FLineSettings;
            this.FVHelper.XAxis = this.FXAxis;
            this.FVHelper.X = this.FX;
            this.FVHelper.Line = this.FLineSettings;
        }
        
        /// <summary>
        /// When FRecalculate is set, the three controls are raised in this order, so the crosshair
        /// ends up above both lines and its caption stays on top.
        /// </summary>
        protected internal override void Paint()
        {
            if ( this.FRecalculate )
            {
                this.FHHelper.BringToFront();
                this.FVHelper.BringToFront();
                this.BringToFront();
            }
            
            base.Paint();
        }
        
        /// <summary>
        /// Mirrors the crosshair's visibility to both helpers after the base handles
        /// CM_VISIBLECHANGED.
        /// </summary>
        [MessageMethod(Borland.Vcl.Units.Controls.CM_VISIBLECHANGED)]
        public virtual void CMVisibleChanged(ref TMessage Msg)
        {
            base.CMVisibleChanged(ref Msg);
            this.FHHelper.Visible = this.Visible;
            this.FVHelper.Visible = this.Visible;
        }
        
        /// <summary>
        /// Adds CaptionPosition as a Position attribute on the Caption child node, then creates a
        /// Location child with axis references and X and Y as text; both helpers write into that
        /// same Location node, which ReadFrom(IXMLNode) reads back.
        /// </summary>
        protected internal override void WriteToInner(Borland.Vcl.IXMLNode Node)
        {
            Borland.Vcl.IXMLNode Sub = default(Borland.Vcl.IXMLNode);
            base.WriteToInner(Node);
            Sub = Node.GetChildNodes().GetNode((System.Object)Borland.Vcl.OleVariantHelper.op_Implicit("Caption"));
            Sub.SetAttribute("Position",(System.Object)Borland.Vcl.OleVariantHelper.op_Implicit((System.Byte)(this.FCaptionQadrant)));
            Sub = Node.AddChild("Location",-1);
            Sub.SetAttribute("XAxis",(System.Object)Borland.Vcl.OleVariantHelper.op_Implicit(RtIO.Units.RtIO.GetComponentRef(this.XAxis)));
            Sub.SetAttribute("X",(System.Object)Borland.Vcl.OleVariantHelper.op_Implicit(RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.X)));
            Sub.SetAttribute("YAxis",(System.Object)Borland.Vcl.OleVariantHelper.op_Implicit(RtIO.Units.RtIO.GetComponentRef(this.YAxis)));
            Sub.SetAttribute("Y",(System.Object)Borland.Vcl.OleVariantHelper.op_Implicit(RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.Y)));
            this.FHHelper.WriteToInner(Sub);
            this.FVHelper.WriteToInner(Sub);
        }
        
        /// <summary>
        /// Creates both helper lines owned by the crosshair and marks them as subcomponents;
        /// RightTop with BottomLeft alignment matches what SetHotDelta picks for a horizontal
        /// caption in that quadrant.
        /// </summary>
        public TRtCrossHair(System.ComponentModel.Component AOwner) : 
                base(AOwner)
        {
            this.FHHelper = new TRtHorizontalMarker(this);
            this.FHHelper.Name = "HorizontalMarker";
            this.FVHelper = new TRtVerticalMarker(this);
            this.FVHelper.Name = "VertikalMarker";
            TComponentHelper.SetSubComponent(this.FHHelper, true);
            TComponentHelper.SetSubComponent(this.FVHelper, true);
            this.Cursor = Borland.Vcl.Units.Controls.crSizeAll;
            this.FCaptionRec.Align = TRtContentAlignment.BottomLeft;
            this.FCaptionVisible = true;
            this.FCaptionQadrant = TRtXHairCaptionPosition.RightTop;
        }
        
        /// <summary>
        /// Draws only the caption and its background, because the lines are the helper controls.
        /// Clipping to FClipRect applies only with FClipToData on a TRtGraph2D parent, and the clip
        /// is reset after the caption is drawn.
        /// </summary>
        public override void PaintGr(System.Drawing.Graphics Gr)
        {
            this.GetClipRect();
            if ( this.FCaptionVisible && (SysUtils.AnsiCompareText(this.Caption,"") != 0) )
            {
                if ( this.FClipToData && (this.Parent is RtGraph2D.TRtGraph2D) )
                {
                    Gr.SetClip(this.FClipRect,System.Drawing.Drawing2D.CombineMode.Intersect);
                }
                
                this.PaintBack(Gr);
                this.FCaptionRec.PaintGr(Gr);
                Gr.ResetClip();
            }
            
            // On the first paint the flag is cleared, the helpers are moved to FX and FY and
            // recalculated, and the parent is invalidated so they are drawn again at their new
            // place.
            if ( v.FOnce )
            {
                v.FOnce = false;
                this.FVHelper.X = this.FX;
                this.FHHelper.Y = this.FY;
                this.FVHelper.Calculate();
                this.FHHelper.Calculate();
                this.Parent.Invalidate();
            }
            
        }
        
        /// <summary>
        /// Computes how far the hot point lies from the control's top-left corner and how big the
        /// control must be. Margins IWest, INorth, IEast and ISouth start at half the line width
        /// and grow to fit the caption in the chosen quadrant; FHotDelta is the west and north
        /// margins, and the size is the margins plus one pixel for the hot point itself.
        /// </summary>
        public override void SetHotDelta()
        {
            System.Int32 IWest = 0;
            System.Int32 INorth = 0;
            System.Int32 IEast = 0;
            System.Int32 ISouth = 0;
            System.Int32 dummy = 0;
            // Math.Round rounds halves to even: a line width of 3 gives 2, a width of 5 gives 2,
            // and a width of 1 gives 0.
            this.FThick = (System.Int32)(System.Math.Round((Double)(this.FLineSettings.Width / 2.0))); 
            // The current bounds are taken as the starting values; width and height are replaced
            // at the end from the margins.
            this.FWidth = this.Width;
            this.FHeight = this.Height;
            this.FLeft = this.Left;
            this.FTop = this.Top;
            IWest = this.FThick;
            INorth = this.FThick;
            IEast = this.FThick;
            ISouth = this.FThick;
            if ( this.FCaptionVisible && (SysUtils.AnsiCompareText(this.Caption,"") != 0) )
            {
                // For a vertical caption the roles of CaptionW and CaptionH are swapped: CaptionH
                // is used along X and CaptionW along Y.
                if ( this.FCaptionVertical )
                {
                    switch ( this.FCaptionQadrant )
                    {
                        // Each quadrant case follows the same pattern: the margin on the caption
                        // side becomes caption size plus offset, and the margin on the other side
                        // becomes the negated offset, each only if larger than the current value.
                        // The anchor FCaptionRec and the top-left of FCaptionRect are then placed
                        // from those margins and CaptionB.
                        case TRtXHairCaptionPosition.RightTop:
                            this.FCaptionRec.Align = TRtContentAlignment.TopLeft;
                            if ( -this.FCaptionDeltaX > IWest )
                            {
                                IWest = -this.FCaptionDeltaX;
                            }
                            
                            dummy = (System.Int32)(System.Math.Round((Double)(this.CaptionH()))) + this.FCaptionDeltaX;
                            if ( dummy > IEast )
                            {
                                IEast = dummy;
                            }
                            
                            if ( -this.FCaptionDeltaY > ISouth )
                            {
                                ISouth = -this.FCaptionDeltaY;
                            }
                            
                            dummy = (System.Int32)(System.Math.Round((Double)(this.CaptionW()))) + this.FCaptionDeltaY;
                            if ( dummy > INorth )
                            {
                                INorth = dummy;
                            }
                            
                            this.FCaptionRec.X = (System.Single)(IWest + this.FCaptionDeltaX + this.CaptionB());
                            this.FCaptionRec.Y = (System.Single)(INorth - this.FCaptionDeltaY - this.CaptionB());
                            this.FCaptionRect.Left = (System.Int32)(System.Math.Round((Double)(this.FCaptionRec.X - this.CaptionB())));
                            this.FCaptionRect.Top = (System.Int32)(System.Math.Round((Double)(this.FCaptionRec.Y + this.CaptionB() - this.CaptionW())));
                            break;
                        case TRtXHairCaptionPosition.RightBottom:
                            this.FCaptionRec.Align = TRtContentAlignment.TopRight;
                            if ( -this.FCaptionDeltaX > IWest )
                            {
                                IWest = -this.FCaptionDeltaX;
                            }
                            
                            dummy = (System.Int32)(System.Math.Round((Double)(this.CaptionH()))) + this.FCaptionDeltaX;
                            if ( dummy > IEast )
                            {
                                IEast = dummy;
                            }
                            
                            if ( this.FCaptionDeltaY > INorth )
                            {
                                INorth = this.FCaptionDeltaY;
                            }
                            
                            dummy = (System.Int32)(System.Math.Round((Double)(this.CaptionW()))) + this.FCaptionDeltaY;
                            if ( dummy > ISouth )
                            {
                                ISouth = dummy;
                            }
                            
                            this.FCaptionRec.X = (System.Single)(IWest + this.FCaptionDeltaX + this.CaptionB());
                            this.FCaptionRec.Y = (System.Single)(INorth + this.FCaptionDeltaY + this.CaptionB());
                            this.FCaptionRect.Left = (System.Int32)(System.Math.Round((Double)(this.FCaptionRec.X - this.CaptionB())));
                            this.FCaptionRect.Top = (System.Int32)(System.Math.Round((Double)(this.FCaptionRec.Y - this.CaptionB())));
                            break;
                        case TRtXHairCaptionPosition.LeftBottom:
                            this.FCaptionRec.Align = TRtContentAlignment.BottomRight;
                            if ( -this.FCaptionDeltaX > IEast )
                            {
                                IEast = -this.FCaptionDeltaX;
                            }
                            
                            dummy = (System.Int32)(System.Math.Round((Double)(this.CaptionH()))) + this.FCaptionDeltaX;
                            if ( dummy > IWest )
                            {
                                IWest = dummy;
                            }
                            
                            if ( -this.FCaptionDeltaY > INorth )
                            {
                                INorth = -this.FCaptionDeltaY;
                            }
                            
                            dummy = (System.Int32)(System.Math.Round((Double)(this.CaptionW()))) + this.FCaptionDeltaY;
                            if ( dummy > ISouth )
                            {
                                ISouth = dummy;
                            }
                            
                            this.FCaptionRec.X = (System.Single)(IWest - this.FCaptionDeltaX - this.CaptionB());
                            this.FCaptionRec.Y = (System.Single)(INorth + this.FCaptionDeltaY + this.CaptionB());
                            this.FCaptionRect.Left = (System.Int32)(System.Math.Round((Double)(this.FCaptionRec.X + this.CaptionB() - this.CaptionH())));
                            this.FCaptionRect.Top = (System.Int32)(System.Math.Round((Double)(this.FCaptionRec.Y - this.CaptionB())));
                            break;
                        case TRtXHairCaptionPosition.LeftTop:
                            this.FCaptionRec.Align = TRtContentAlignment.BottomLeft;
                            if ( -this.FCaptionDeltaX > IEast )
                            {
                                IEast = -this.FCaptionDeltaX;
                            }
                            
                            dummy = (System.Int32)(System.Math.Round((Double)(this.CaptionH()))) + this.FCaptionDeltaX;
                            if ( dummy > IWest )
                            {
                                IWest = dummy;
                            }
                            
                            if ( -this.FCaptionDeltaY > ISouth )
                            {
                                ISouth = -this.FCaptionDeltaY;
                            }
                            
                            dummy = (System.Int32)(System.Math.Round((Double)(this.CaptionW()))) + this.FCaptionDeltaY;
                            if ( dummy > INorth )
                            {
                                INorth = dummy;
                            }
                            
                            this.FCaptionRec.X = (System.Single)(IWest - this.FCaptionDeltaX - this.CaptionB());
                            this.FCaptionRec.Y = (System.Single)(INorth - this.FCaptionDeltaY - this.CaptionB());
                            this.FCaptionRect.Left = (System.Int32)(System.Math.Round((Double)(this.FCaptionRec.X + this.CaptionB() - this.CaptionH())));
                            this.FCaptionRect.Top = (System.Int32)(System.Math.Round((Double)(this.FCaptionRec.Y + this.CaptionB() - this.CaptionW())));
                            break;
                    }
                }
                else
                {
                    switch ( this.FCaptionQadrant )
                    {
                        // Example with FThick 1, CaptionW 40, CaptionH 12, FCaptionDeltaX 4,
                        // FCaptionDeltaY 4 and CaptionB 2: IWest 1, IEast 44, ISouth 1, INorth 16,
                        // so the anchor is (7, 10), FCaptionRect starts at (5, 0), FHotDelta is
                        // (1, 16) and the control is 46 by 18.
                        case TRtXHairCaptionPosition.RightTop:
                            this.FCaptionRec.Align = TRtContentAlignment.BottomLeft;
                            if ( -this.FCaptionDeltaX > IWest )
                            {
                                IWest = -this.FCaptionDeltaX;
                            }
                            
                            dummy = (System.Int32)(System.Math.Round((Double)(this.CaptionW()))) + this.FCaptionDeltaX;
                            if ( dummy > IEast )
                            {
                                IEast = dummy;
                            }
                            
                            if ( -this.FCaptionDeltaY > ISouth )
                            {
                                ISouth = -this.FCaptionDeltaY;
                            }
                            
                            dummy = (System.Int32)(System.Math.Round((Double)(this.CaptionH()))) + this.FCaptionDeltaY;
                            if ( dummy > INorth )
                            {
                                INorth = dummy;
                            }
                            
                            this.FCaptionRec.X = (System.Single)(IWest + this.FCaptionDeltaX + this.CaptionB());
                            this.FCaptionRec.Y = (System.Single)(INorth - this.FCaptionDeltaY - this.CaptionB());
                            this.FCaptionRect.Left = (System.Int32)(System.Math.Round((Double)(this.FCaptionRec.X - this.CaptionB())));
                            this.FCaptionRect.Top = (System.Int32)(System.Math.Round((Double)(this.FCaptionRec.Y + this.CaptionB() - this.CaptionH())));
                            break;
                        case TRtXHairCaptionPosition.RightBottom:
                            this.FCaptionRec.Align = TRtContentAlignment.TopLeft;
                            if ( -this.FCaptionDeltaX > IWest )
                            {
                                IWest = -this.FCaptionDeltaX;
                            }
                            
                            dummy = (System.Int32)(System.Math.Round((Double)(this.CaptionW()))) + this.FCaptionDeltaX;
                            if ( dummy > IEast )
                            {
                                IEast = dummy;
                            }
                            
                            if ( -this.FCaptionDeltaY > INorth )
                            {
                                INorth = -this.FCaptionDeltaY;
                            }
                            
                            dummy = (System.Int32)(System.Math.Round((Double)(this.CaptionH()))) + this.FCaptionDeltaY;
                            if ( dummy > ISouth )
                            {
                                ISouth = dummy;
                            }
                            
                            this.FCaptionRec.X = (System.Single)(IWest + this.FCaptionDeltaX + this.CaptionB());
                            this.FCaptionRec.Y = (System.Single)(INorth + this.FCaptionDeltaY + this.CaptionB());
                            this.FCaptionRect.Left = (System.Int32)(System.Math.Round((Double)(this.FCaptionRec.X - this.CaptionB())));
                            this.FCaptionRect.Top = (System.Int32)(System.Math.Round((Double)(this.FCaptionRec.Y - this.CaptionB())));
                            break;
                        // In the left quadrants the caption lies west of the hot point, so the
                        // caption extent feeds IWest and the anchor X is measured back from IWest.
                        case TRtXHairCaptionPosition.LeftBottom:
                            this.FCaptionRec.Align = TRtContentAlignment.TopRight;
                            if ( -this.FCaptionDeltaX > IEast )
                            {
                                IEast = -this.FCaptionDeltaX;
                            }
                            
                            dummy = (System.Int32)(System.Math.Round((Double)(this.CaptionW()))) + this.FCaptionDeltaX;
                            if ( dummy > IWest )
                            {
                                IWest = dummy;
                            }
                            
                            if ( -this.FCaptionDeltaY > INorth )
                            {
                                INorth = -this.FCaptionDeltaY;
                            }
                            
                            dummy = (System.Int32)(System.Math.Round((Double)(this.CaptionH()))) + this.FCaptionDeltaY;
                            if ( dummy > ISouth )
                            {
                                ISouth = dummy;
                            }
                            
                            this.FCaptionRec.X = (System.Single)(IWest - this.FCaptionDeltaX - this.CaptionB());
                            this.FCaptionRec.Y = (System.Single)(INorth + this.FCaptionDeltaY + this.CaptionB());
                            this.FCaptionRect.Left = (System.Int32)(System.Math.Round((Double)(this.FCaptionRec.X + this.CaptionB() - this.CaptionW())));
                            this.FCaptionRect.Top = (System.Int32)(System.Math.Round((Double)(this.FCaptionRec.Y - this.CaptionB())));
                            break;
                        case TRtXHairCaptionPosition.LeftTop:
                            this.FCaptionRec.Align = TRtContentAlignment.BottomRight;
                            if ( -this.FCaptionDeltaX > IEast )
                            {
                                IEast = -this.FCaptionDeltaX;
                            }
                            
                            dummy = (System.Int32)(System.Math.Round((Double)(this.CaptionW()))) + this.FCaptionDeltaX;
                            if ( dummy > IWest )
                            {
                                IWest = dummy;
                            }
                            
                            if ( -this.FCaptionDeltaY > ISouth )
                            {
                                ISouth = -this.FCaptionDeltaY;
                            }
                            
                            dummy = (System.Int32)(System.Math.Round((Double)(this.CaptionH()))) + this.FCaptionDeltaY;
                            if ( dummy > INorth )
                            {
                                INorth = dummy;
                            }
                            
                            this.FCaptionRec.X = (System.Single)(IWest - this.FCaptionDeltaX - this.CaptionB());
                            this.FCaptionRec.Y = (System.Single)(INorth - this.FCaptionDeltaY - this.CaptionB());
                            this.FCaptionRect.Left = (System.Int32)(System.Math.Round((Double)(this.FCaptionRec.X + this.CaptionB() - this.CaptionW())));
                            this.FCaptionRect.Top = (System.Int32)(System.Math.Round((Double)(this.FCaptionRec.Y + this.CaptionB() - this.CaptionH())));
                            break;
                    }
                }
                
                // The hot point sits after the west and north margins, so it moves within the
                // control whenever the caption size, offsets or quadrant change.
                this.FHotDelta.X = IWest;
                this.FHotDelta.Y = INorth;
            }
            else
            {
                // With no visible caption there is a square margin of FThick + 6 on every side;
                // for example, FThick 2 gives FHotDelta (8, 8) and a 17 by 17 control with the hot
                // point in the middle.
                IWest = this.FThick + 6;
                INorth = this.FThick + 6;
                IEast = this.FThick + 6;
                ISouth = this.FThick + 6;
                this.FHotDelta.X = this.FThick + 6;
                this.FHotDelta.Y = this.FThick + 6;
            }
            
            // With a background, the caption rectangle is completed from its size, with width and
            // height swapped for a vertical caption; a drop shadow adds 5 pixels to the east and
            // south margins only, so FHotDelta is unaffected.
            if ( this.FDoBack )
            {
                if ( this.FCaptionVertical )
                {
                    this.FCaptionRect.Bottom = this.FCaptionRect.Top + (System.Int32)(System.Math.Round((Double)(this.CaptionW())));
                    this.FCaptionRect.Right = this.FCaptionRect.Left + (System.Int32)(System.Math.Round((Double)(this.CaptionH())));
                }
                else
                {
                    this.FCaptionRect.Bottom = this.FCaptionRect.Top + (System.Int32)(System.Math.Round((Double)(this.CaptionH())));
                    this.FCaptionRect.Right = this.FCaptionRect.Left + (System.Int32)(System.Math.Round((Double)(this.CaptionW())));
                }
                
                if ( this.FDoDropShadow )
                {
                    ISouth = ISouth + 5;
                    IEast = IEast + 5;
                }
                
            }
            
            // The hot point is taken as the current Left and Top plus the new delta, and FLeft and
            // FTop are restated from it, so the control grows or shrinks around its existing
            // top-left corner.
            this.FHotPoint.X = this.FLeft + this.FHotDelta.X;
            this.FHotPoint.Y = this.FTop + this.FHotDelta.Y;
            this.FLeft = this.FHotPoint.X - this.FHotDelta.X;
            this.FTop = this.FHotPoint.Y - this.FHotDelta.Y;
            // The extra 1 counts the hot point's own pixel between the two margins.
            this.FWidth = (IWest + IEast) + 1;
            this.FHeight = (INorth + ISouth) + 1;
            // The floor of 2 is applied after the size has been computed, so it only affects later
            // users of FThick.
            if ( this.FThick < 2 )
            {
                this.FThick = 2;
            }
            
        }
        
        /// <summary>
        /// Binary layout after the base data: a one-byte quadrant, the X axis reference string, the
        /// Y axis reference string, FX and FY as 8-byte values, a true flag, both helpers' data,
        /// and a closing false flag. ReadFrom(TStream) must read in exactly this order.
        /// </summary>
        public override void WriteTo(Borland.Vcl.TStream Stream)
        {
            System.Boolean StreamBool = false;
            base.WriteTo(Stream);
            // The quadrant is cast to a byte and written as one byte; ReadFrom casts that byte
            // back to the enum.
            Stream.Write((System.Byte)(this.FCaptionQadrant),1);
            RtIO.Units.RtIO.StringToStream(Stream,RtIO.Units.RtIO.GetComponentRef(this.XAxis));
            RtIO.Units.RtIO.StringToStream(Stream,RtIO.Units.RtIO.GetComponentRef(this.YAxis));
            Stream.Write(this.FX,8);
            Stream.Write(this.FY,8);
            StreamBool = true;
            Stream.Write(StreamBool,1);
            this.FHHelper.WriteTo(Stream);
            this.FVHelper.WriteTo(Stream);
            StreamBool = false;
            Stream.Write(StreamBool,1);
        }
        
        /// <summary>
        /// Reads the layout that WriteTo(TStream) produces, assigning through properties rather
        /// than fields, so the caption position, axes, X and Y go through their setters and reach
        /// the helpers. Helper data is read only when the first flag is true, and the trailing flag
        /// is read and dropped, so the stream ends up positioned after this object's data.
        /// </summary>
        public override void ReadFrom(Borland.Vcl.TStream Stream)
        {
            System.Double StreamDouble = 0.0;
            System.Boolean StreamBool = false;
            System.Byte StreamByte = 0;
            base.ReadFrom(Stream);
            Stream.Read(ref StreamByte,1);
            this.CaptionPosition = (TRtXHairCaptionPosition)(StreamByte);
            this.XAxis = RtIO.Units.RtIO.GetComponentFromRef(RtIO.Units.RtIO.StringFromStream(Stream)) as RtAxis.TRtAxis;
            this.YAxis = RtIO.Units.RtIO.GetComponentFromRef(RtIO.Units.RtIO.StringFromStream(Stream)) as RtAxis.TRtAxis;
            Stream.Read(ref StreamDouble,8);
            this.X = StreamDouble;
            Stream.Read(ref StreamDouble,8);
            this.Y = StreamDouble;
            Stream.Read(ref StreamBool,1);
            if ( StreamBool )
            {
                this.FHHelper.ReadFrom(Stream);
                this.FVHelper.ReadFrom(Stream);
            }
            
            Stream.Read(ref StreamBool,1);
        }
        
        /// <summary>
        /// Reads the Position attribute from the Caption node, and the axes, coordinates and both
        /// helpers from the Location node, matching the layout WriteToInner produces.
        /// </summary>
        public override void ReadFrom(Borland.Vcl.IXMLNode Node)
        {
            Borland.Vcl.IXMLNode Sub = default(Borland.Vcl.IXMLNode);
            base.ReadFrom(Node);
            Sub = Node.GetChildNodes().GetNode((System.Object)Borland.Vcl.OleVariantHelper.op_Implicit("Caption"));
            this.CaptionPosition = (TRtXHairCaptionPosition)System.Convert.ToByte(Sub.GetAttribute("Position"));
            Sub = Node.GetChildNodes().GetNode((System.Object)Borland.Vcl.OleVariantHelper.op_Implicit("Location"));
            this.XAxis = RtIO.Units.RtIO.GetComponentFromRef(Borland.Vcl.OleVariantHelper.op_Implicit((System.Object)Sub.GetAttribute("XAxis"))) as RtAxis.TRtAxis;
            this.X = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit((System.Object)Sub.GetAttribute("X")));
            this.YAxis = RtIO.Units.RtIO.GetComponentFromRef(Borland.Vcl.OleVariantHelper.op_Implicit((System.Object)Sub.GetAttribute("YAxis"))) as RtAxis.TRtAxis;
            this.Y = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit((System.Object)Sub.GetAttribute("Y")));
            this.FHHelper.ReadFrom(Sub);
            this.FVHelper.ReadFrom(Sub);
        }
        
        /// <summary>
        /// Writes under the given section with the keys Caption.Position, XAxis, X, YAxis and Y,
        /// and gives the helpers their own sections named Section.HorizontalMarker and
        /// Section.VerticalMarker.
        /// </summary>
        public override void WriteTo(Borland.Vcl.TCustomIniFile Ini, System.String Section)
        {
            base.WriteTo(Ini,Section);
            Ini.WriteInteger(Section,"Caption.Position",(System.Int32)((System.Byte)(this.FCaptionQadrant)));
            Ini.WriteString(Section,"XAxis",RtIO.Units.RtIO.GetComponentRef(this.FXAxis));
            Ini.WriteString(Section,"X",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.X));
            Ini.WriteString(Section,"YAxis",RtIO.Units.RtIO.GetComponentRef(this.FYAxis));
            Ini.WriteString(Section,"Y",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.Y));
            this.FHHelper.WriteTo(Ini,Section + ".HorizontalMarker");
            this.FVHelper.WriteTo(Ini,Section + ".VerticalMarker");
        }
        
        /// <summary>
        /// Missing Caption.Position, X or Y keys fall back to the current values, so a partial
        /// section leaves those settings as they were; the helpers are read from the same derived
        /// section names that WriteTo uses.
        /// </summary>
        public override void ReadFrom(Borland.Vcl.TCustomIniFile Ini, System.String Section)
        {
            base.ReadFrom(Ini,Section);
            this.CaptionPosition = (TRtXHairCaptionPosition)((System.Byte)(Ini.ReadInteger(Section,"Caption.Position",(System.Int32)(this.FCaptionQadrant))));
            this.XAxis = RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section,"XAxis","")) as RtAxis.TRtAxis;
            this.X = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section,"X",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.X)));
            this.YAxis = RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section,"YAxis","")) as RtAxis.TRtAxis;
            this.Y = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section,"Y",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.Y)));
            this.FHHelper.ReadFrom(Ini,Section + ".HorizontalMarker");
            this.FVHelper.ReadFrom(Ini,Section + ".VerticalMarker");
        }
        
        /// <summary>
        /// After the base call, both helpers take the current FX and FY; the null check skips them
        /// while either helper is unassigned.
        /// </summary>
        public override void SetRealPoint()
        {
            base.SetRealPoint();
            if ( (this.FVHelper != null) && (this.FHHelper != null) )
            {
                this.FVHelper.X = this.FX;
                this.FHHelper.Y = this.FY;
            }
            
        }
        
        /// <summary>
        /// Setting goes through SetCaptionPosition, so a change is recorded for undo and
        /// repositions the caption; the ReadFrom overloads also assign through this property.
        /// </summary>
        [BrowsableAttribute(true)]
        public TRtXHairCaptionPosition CaptionPosition
        {
            get
            {
                TRtXHairCaptionPosition Result = default(TRtXHairCaptionPosition);
                Result = this.FCaptionQadrant;
                return Result;
            }
            set
            {
                this.SetCaptionPosition(value);
            }
        }
        
        [BrowsableAttribute(true)]
        public Borland.Vcl.TCursor HorizontalCursor
        {
            get
            {
                TCursor Result = default(TCursor);
                Result = this.GetHCursor();
                return Result;
            }
            set
            {
                this.SetHCursor(value);
            }
        }
        
        [BrowsableAttribute(true)]
        public Borland.Vcl.TCursor VerticalCursor
        {
            get
            {
                TCursor Result = default(TCursor);
                Result = this.GetVCursor();
                return Result;
            }
            set
            {
                this.SetVCursor(value);
            }
        }
        
        /// <summary>
        /// Re-exposed from the base class; stored_Font defers to the base decision on whether Font
        /// is streamed.
        /// </summary>
        public RtRichLabel.TRtFont Font
        {
            get
            {
                RtRichLabel.TRtFont Result = default(RtRichLabel.TRtFont);
                Result = base.Font;
                return Result;
            }
            set
            {
                base.Font = value;
            }
        }
        
        public bool stored_Font()
        {
            return base.stored_Font();
        }
        
        [BrowsableAttribute(true)]
        public RtStyles.TRtSimpleLineSettings Line
        {
            get
            {
                RtStyles.TRtSimpleLineSettings Result = default(RtStyles.TRtSimpleLineSettings);
                Result = base.Line;
                return Result;
            }
            set
            {
                base.Line = value;
            }
        }
        
        /// <summary>
        /// Besides the crosshair, the vertical helper gets the X axis because it follows X; YAxis
        /// below goes to the horizontal helper for the same reason.
        /// </summary>
        [BrowsableAttribute(true)]
        public RtAxis.TRtAxis XAxis
        {
            get
            {
                RtAxis.TRtAxis Result = default(RtAxis.TRtAxis);
                Result = base.XAxis;
                return Result;
            }
            set
            {
                base.XAxis = value;
                this.FVHelper.XAxis = value;
            }
        }
        
        [BrowsableAttribute(true)]
        public System.Double X
        {
            get
            {
                System.Double Result = 0.0;
                Result = base.X;
                return Result;
            }
            set
            {
                base.X = value;
            }
        }
        
        [BrowsableAttribute(true)]
        public RtAxis.TRtAxis YAxis
        {
            get
            {
                RtAxis.TRtAxis Result = default(RtAxis.TRtAxis);
                Result = base.YAxis;
                return Result;
            }
            set
            {
                base.YAxis = value;
                this.FHHelper.YAxis = value;
            }
        }
        
        [BrowsableAttribute(true)]
        public System.Double Y
        {
            get
            {
                System.Double Result = 0.0;
                Result = base.Y;
                return Result;
            }
            set
            {
                base.Y = value;
            }
        }
        
        /// <summary>
        /// SnappedSeries and SnappedIdx re-expose the base snapping state as browsable properties.
        /// </summary>
        [BrowsableAttribute(true)]
        public RtSeries.TRtSeries SnappedSeries
        {
            get
            {
                RtSeries.TRtSeries Result = default(RtSeries.TRtSeries);
                Result = base.SnappedSeries;
                return Result;
            }
            set
            {
                base.SnappedSeries = value;
            }
        }
        
        [BrowsableAttribute(true)]
        public System.Int32 SnappedIdx
        {
            get
            {
                System.Int32 Result = 0;
                Result = base.SnappedIdx;
                return Result;
            }
            set
            {
                base.SnappedIdx = value;
            }
        }
        
        /// <summary>
        /// These setters replace only the field reference and touch no other state.
        /// </summary>
        [BrowsableAttribute(true)]
        public TRtHorizontalMarker HorizontalMarker
        {
            get
            {
                TRtHorizontalMarker Result = default(TRtHorizontalMarker);
                Result = this.FHHelper;
                return Result;
            }
            set
            {
                this.FHHelper = value;
            }
        }
        
        [BrowsableAttribute(true)]
        public TRtVerticalMarker VerticalMarker
        {
            get
            {
                TRtVerticalMarker Result = default(TRtVerticalMarker);
                Result = this.FVHelper;
                return Result;
            }
            set
            {
                this.FVHelper = value;
            }
        }
        /// <summary>
        /// Forces the type initializer of RtMarkers.Units.RtMarkers to run before this class is
        /// first used.
        /// </summary>
        static TRtCrossHair()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtMarkers.Units.RtMarkers).TypeHandle);
        }
    }
    
}
