/*
 * Implements a legend control that lists the series of a linked 2D graph, measures their captions,
 * paints one entry per series, and can float freely and be dragged with the mouse. PreparePaint
 * drives the rebuild: while FRecalculate is set and the graph is not updating, NewList gathers
 * series from the order list, the graph and its child graphs, CheckItemHeight sizes the rows,
 * SetItemPositions lays them out and SetColors tints the captions. Setters and Modified mostly
 * just raise FRecalculate and invalidate, so most changes take effect at the next paint. Several
 * property changes push entries on a shared undo stack before the state is altered. Three
 * serializers (binary stream, XML and INI) write and read the same settings, and each reader ends
 * by restoring visibility and calling Modified.
 */
using System.Linq;
using Borland.Delphi;
using Borland.Vcl;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using RtGDI.Units;
using RtIO.Units;
using RtItems.Units;
using RtLocalize.Units;
using RtRTTI.Units;
using RtRichLabel.Units;
using RtGraph2D.Units;
using RtStringFunctions.Units;
using RtSeries.Units;
using RtSeries;
using RtRichLabel;

namespace RtLegend
{
	[TUnitName("RtLegend")]
	public partial class TRtLegend : TRtCustomLegend
	{
		/// <summary>
		/// Bit masks tested against the component state flags; each check ANDs the state with one
		/// mask and compares the result to zero.
		/// </summary>
		private const int csLoading = 1;
		private const int csDestroying = 8;
		private const int csDesigning = 16;
		/// <summary>
		/// Graph whose series this legend lists. SetGraph keeps it in step with the graph's
		/// FRelatedLegends list, while the readers and Notification assign it directly without
		/// touching that list.
		/// </summary>
		internal RtGraph2D.TRtGraph2D FGraph;
		/// <summary>
		/// True from a MouseDown that starts a free-floating move until the next MouseUp; MouseMove
		/// only moves the control while it is set, and Resize skips Modified during a drag.
		/// </summary>
		internal bool FDragging;
		/// <summary>
		/// Owned string list of component references. NewList adds the referenced series first, in
		/// this order, before the remaining graph series, and the list's change events feed the
		/// undo stack and Modified.
		/// </summary>
		internal TStrings FItemsOrderList;
		/// <summary>
		/// Chooses where SetColors takes each caption's override color from: the series line color,
		/// the series area fore color, or zero for any other value.
		/// </summary>
		internal TRtLegendCaptionColorFrom FLegendCaptionColorFrom;
		/// <summary>
		/// Docked or free-floating placement; docked values also decide the items order in
		/// SetPosition, and only docked legends notify the graph on change.
		/// </summary>
		internal TRtLegendPosition FPosition;
		/// <summary>
		/// Shift state that MouseDown must match exactly to start a drag; the constructor sets it
		/// to the left mouse button alone.
		/// </summary>
		internal TShiftState FStartMoveKeys;
		#region Events
		/// <summary>
		/// Accessors are synchronized on the instance, so reading and replacing the handler do not
		/// interleave across threads.
		/// </summary>
		[MethodImpl( MethodImplOptions.Synchronized )]
		public TNotifyEvent get_OnStartFreeFloating(  ) {
			TNotifyEvent result = this.mStartFreeFloating;
			return result;
		} // TRtLegend.get_OnStartFreeFloating
	
		[MethodImpl( MethodImplOptions.Synchronized )]
		public void set_OnStartFreeFloating( TNotifyEvent Value ) {
			this.mStartFreeFloating = Value;
		} // TRtLegend.set_OnStartFreeFloating
		/// <summary>
		/// The event holds one handler only: add replaces any earlier handler, and remove clears it
		/// only when the given handler is the one stored, otherwise it leaves it in place.
		/// </summary>
		public event TNotifyEvent OnStartFreeFloating {
			[MethodImpl( MethodImplOptions.Synchronized )]
			add {
				this.set_OnStartFreeFloating( value );
			}
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove {
				if( this.get_OnStartFreeFloating() == value )
					this.set_OnStartFreeFloating( null );
			}
		} // TRtLegend.OnStartFreeFloating
		/// <summary>
		/// Raised by MouseDown, with the legend as sender, once a free-floating drag has begun and
		/// the undo entry is recorded.
		/// </summary>
		internal TNotifyEvent mStartFreeFloating;
		#endregion
		/// <summary>
		/// Mouse position in client coordinates at drag start. Because the control moves with the
		/// mouse, the grabbed point keeps these client coordinates, so it never needs updating:
		/// start at (10,5), mouse at (14,2) moves the control by (4,-3), after which the mouse is
		/// again at client (10,5).
		/// </summary>
		internal Borland.Vcl.TPoint FDragStart;
		/// <summary>
		/// Screen position of the client origin captured when a drag starts.
		/// </summary>
		internal Borland.Vcl.TPoint FOldLocation;
		/// <summary>
		/// Wired to the owned list's OnChanging, so the undo entry captures the list contents
		/// before any edit, including Assign, Clear and Add calls made by the setter and the
		/// readers.
		/// </summary>
		internal void ItemsOrderChanging( System.Object Sender ) {
			if( this.FUndoStack != null )
				this.FUndoStack.PushProperty( this, RtLocalize.Units.RtLocalize.sLegendItemsOrderList, "ItemsOrderList" );
		} // TRtLegend.ItemsOrderChanging
		
		/// <summary>
		/// Wired to the owned list's OnChange; each completed edit of the order list flags a
		/// rebuild and repaints.
		/// </summary>
		internal void ItemsOrderChanged( System.Object Sender ) {
			this.Modified(  );
		} // TRtLegend.ItemsOrderChanged
		
		/// <summary>
		/// Moves the legend from one graph to another: records undo, unregisters from the old
		/// graph, registers with the new one, adopts its undo stack and flags a rebuild. Assigning
		/// the current graph again does nothing.
		/// </summary>
		internal void SetGraph( RtGraph2D.TRtGraph2D Value ) {
			if( Object.Equals( Value, this.FGraph ) == false ) {
				// No undo entry is recorded while the old graph is in its destroying state; a null
				// old graph still records one.
				if( this.FUndoStack != null && ( this.FGraph == null || ( ( int )TComponentHelper.get_ComponentState( this.FGraph ) & csDestroying ) == 0 ) )
					this.FUndoStack.PushProperty( this, RtLocalize.Units.RtLocalize.sLegendGraph, "Graph" );
				// Unregistering is skipped while the old graph is being destroyed, and any
				// exception from the removal is swallowed so the new graph is still assigned.
				try {
					if( this.FGraph != null && ( ( int )TComponentHelper.get_ComponentState( this.FGraph ) & csDestroying ) == 0 )
						this.FGraph.FRelatedLegends.Remove( this );
				} catch( Exception ) {
				}
				this.FGraph = Value;
				if( this.FGraph != null ) {
					// Registration puts this legend in the graph's related legends, and the legend
					// takes over the graph's undo stack so later edits share one history;
					// assigning null keeps the current undo stack.
					this.FGraph.FRelatedLegends.Add( this );
					this.UndoStack = this.FGraph.UndoStack;
				}
				this.Modified(  );
			}
		} // TRtLegend.SetGraph
		
		/// <summary>
		/// Copies the given strings into the owned list, or clears it for null; the owned list
		/// object itself is never replaced.
		/// </summary>
		internal void SetItemsOrderList( TStrings Value ) {
			if( Object.Equals( Value, this.FItemsOrderList ) == false ) {
				// The undo entry is pushed by ItemsOrderChanging when the owned list changes.
				if( Value != null )
					this.FItemsOrderList.Assign( Value );
				else
					this.FItemsOrderList.Clear(  );
				// Runs after the list edit even when the copied strings equal the current ones, so
				// a rebuild is always flagged for a different list reference.
				this.Modified(  );
			}
		} // TRtLegend.SetItemsOrderList
		
		/// <summary>
		/// Changing position records undo, forces the items order for docked positions and flags a
		/// relayout of both legend and graph; setting the same position does nothing.
		/// </summary>
		internal void SetPosition( TRtLegendPosition Value ) {
			if( Value != this.FPosition ) {
				if( this.FUndoStack != null )
					if( this.FPosition == TRtLegendPosition.FreeFloating ) {
						this.FUndoStack.StartGroup( RtLocalize.Units.RtLocalize.sLegendPosition );
						this.FUndoStack.PushProperty( this, "", "Left" );
						this.FUndoStack.PushProperty( this, "", "Top" );
						this.FUndoStack.PushProperty( this, "", "ItemsOrder" );
						this.FUndoStack.PushProperty( this, "", "Position" );
						this.FUndoStack.StopGroup(  );
					}
					else
						this.FUndoStack.PushProperty( this, RtLocalize.Units.RtLocalize.sLegendPosition, "Position" );
				this.FPosition = Value;
				// Docked positions force the order: Top, Bottom, TopInside and BottomInside lay
				// items by row, every other docked value by column. FreeFloating keeps the current
				// order.
				if( this.FPosition != TRtLegendPosition.FreeFloating )
					switch( this.FPosition ) {
						case TRtLegendPosition.Top: 
						case TRtLegendPosition.Bottom: 
						case TRtLegendPosition.TopInside: 
						case TRtLegendPosition.BottomInside: 
							this.FItemsOrder = TRtItemsOrder.ByRow;
							break;
						default: 
							this.FItemsOrder = TRtItemsOrder.ByColumn;
							break;
					}
				// Position changes relayout the legend, whose order may have changed, and the graph.
				this.FRecalculate = true;
				if( this.FGraph != null )
					this.FGraph.Modified(  );
			}
		} // TRtLegend.SetPosition
		
		/// <summary>
		/// Sets each caption's override color from the series at the same index in FItems, so it
		/// relies on NewList having filled both lists in parallel and must run after it.
		/// </summary>
		internal void SetColors(  ) {
			int i = 0;
			// Iterates over the captions, using the same index into FItems; with no captions the
			// loop body never runs.
			int LastIndex = this.FLegendCaptions.Count - 1;
			if( i <= LastIndex )
				do {
					switch( this.FLegendCaptionColorFrom ) {
						case TRtLegendCaptionColorFrom.SeriesLineColor: 
							this.FLegendCaptions.Values[i].FColorOverride = (this.FItems[i] as TRtSeries).Line.Color;
							break;
						case TRtLegendCaptionColorFrom.SeriesAreaForeColor: 
							this.FLegendCaptions.Values[i].FColorOverride = (this.FItems[i] as TRtSeries).Area.ForeColor;
							break;
						default: 
							this.FLegendCaptions.Values[i].FColorOverride = 0;
							break;
					}
					{ i++; }
				} while( i <= LastIndex );
		} // TRtLegend.SetColors
		
		/// <summary>
		/// After the base handling, showing or hiding a docked legend inside a graph marks that
		/// graph modified so it can relayout; for a free-floating legend the graph is left alone.
		/// </summary>
		[MessageMethod( MessageConst.CM_VISIBLECHANGED )]
		public virtual void CMVisibleChanged( ref TMessage Message ) {
			base.CMVisibleChanged( ref Message );
			if( (this.Parent is RtGraph2D.TRtGraph2D) && this.Position != TRtLegendPosition.FreeFloating )
				(this.Parent as RtGraph2D.TRtGraph2D).Modified(  );
		} // TRtLegend.CMVisibleChanged
		
		/// <summary>
		/// Item height starts from the configured value, is raised to the measured height of a
		/// sample "M" in the legend font, and then to the largest GetItemHeight of any series
		/// included in the legend. Example: set height 12, measured 14.6 rounds to 15, a series
		/// reporting 18 gives 18.
		/// </summary>
		protected internal override void CheckItemHeight(  ) {
			this.FItemHeight = this.FItemHeightSet;
			TRtRichCaptionRec R = new TRtRichCaptionRec();
			R.Caption = "M";
			R.Font = this.FFont;
			// A graphics object is created only for measuring and freed right after the sample is
			// parsed.
			Graphics Gr = this.CreateGraphics(  );
			R.ParseForSize( Gr, null );
			TObjectHelper.Free( Gr );
			if( R.Height > this.FItemHeight )
				this.FItemHeight = checked(( long )System.Math.Round( ( double )R.Height ));
			// Without a graph, series heights are not considered. When items are already collected
			// only those are scanned; an empty item list falls back to all series related to the
			// graph.
			if( this.FGraph != null )
				if( this.FItems.Count > 0 ) {
					int i = 0;
					int LastIndex = this.FItems.Count - 1;
					if( i <= LastIndex )
						do {
							TRtSeries Ser = this.FItems[i] as TRtSeries;
							if( Ser.IncludeInLegend && this.FItemHeight < Ser.GetItemHeight(  ) )
								this.FItemHeight =  (float)Ser.GetItemHeight(  );
							{ i++; }
						} while( i <= LastIndex );
				}
				else {
					int i = 0;
					int LastIndex = this.FGraph.FRelatedSeries.Count - 1;
					if( i <= LastIndex )
						do {
							TRtSeries Ser = this.FGraph.FRelatedSeries[i] as TRtSeries;
							if( Ser.IncludeInLegend && this.FItemHeight < Ser.GetItemHeight(  ) )
								this.FItemHeight =  (float)Ser.GetItemHeight(  );
							{ i++; }
						} while( i <= LastIndex );
				}
		} // TRtLegend.CheckItemHeight
		
		/// <summary>
		/// Rebuilds FItems and the parallel caption list from the graph, sizes the item rectangle
		/// array to match, measures every caption and flags a relayout.
		/// </summary>
		protected internal override void NewList(  ) {
			// Both lists are cleared first so that captions and FItems stay index-aligned as they
			// are refilled below.
			this.FLegendCaptions.Clear(  );
			this.FItems.Clear(  );
			int i;
			int LastIndex;
			RtGraph2D.TRtGraph2D CurrentGraph;
			TRtSeries Ser;
			TRtRichCaptionRec R = new TRtRichCaptionRec();
			Graphics Gr;
			TRtLegendItemCaptionEventArgs Args = new TRtLegendItemCaptionEventArgs();
			// Without a graph the legend ends with no items and no item rectangles, and a relayout
			// is still flagged.
			if( this.FGraph == null ) {
				this.FItemRects = new System.Drawing.Rectangle[0];
				this.FRecalculate = true;
			}
			else {
				// Series named in the order list come first, in list order, but only if the graph
				// relates to them and they are included in the legend; references that fail these
				// tests are skipped here while the list itself is left unchanged.
				if( this.FItemsOrderList != null ) {
					LastIndex = this.FItemsOrderList.Count - 1;
					i = 0;
					if( i <= LastIndex )
						do {
							System.ComponentModel.Component tempComponent = RtIO.Units.RtIO.GetComponentFromRef( this.FItemsOrderList.Strings[i] );
							if( this.FGraph.FRelatedSeries.IndexOf( ( System.Object ) tempComponent ) >= 0 && ( tempComponent as TRtSeries ).IncludeInLegend )
								this.FItems.Add( ( System.Object ) tempComponent );
							{ i++; }
						} while( i <= LastIndex );
				}
				// For a coupled graph the legend lists the series of the graph owning the primary
				// X axis; coupling is refreshed before the IsCoupledGraph test and again for that
				// parent graph when it needs it.
				CurrentGraph = this.FGraph;
				if( CurrentGraph.NeedsRecalculate )
					CurrentGraph.CheckCoupled(  );
				if( this.FGraph.IsCoupledGraph )
					CurrentGraph = ( RtGraph2D.TRtGraph2D )this.FGraph.PrimaryXAxis.Parent;
				if( CurrentGraph.NeedsRecalculate )
					CurrentGraph.CheckCoupled(  );
				// AddGraphSeries skips anything already listed, so order-list entries keep their
				// places, then the remaining series of the current graph follow in graph order,
				// then those of each child graph.
				AddGraphSeries( this, CurrentGraph );
				if( CurrentGraph.HasChildGraphs ) {
					LastIndex = CurrentGraph.FChildGraphs.Count - 1;
					i = 0;
					if( i <= LastIndex )
						do {
							AddGraphSeries( this, CurrentGraph.FChildGraphs[i] as RtGraph2D.TRtGraph2D );
							{ i++; }
						} while( i <= LastIndex );
				}
				// Resizing keeps existing rectangles for surviving indices and gives one rectangle
				// per item, matching the FItems count.
				System.Array.Resize( ref this.FItemRects, this.FItems.Count );
				Gr = this.CreateGraphics(  );
				LastIndex = this.FItems.Count - 1;
				i = 0;
				if( i <= LastIndex )
					do {
						Ser = this.FItems[i] as TRtSeries;
						// An assigned caption handler receives the series caption and the item
						// index and may replace the text; otherwise the series caption is used
						// unchanged.
						if( this.mGetItemCaption != null ) {
							Args.Caption = Ser.Caption;
							Args.Index = i;
							this.mGetItemCaption( this.FItems[i], ref Args );
							R.Caption = Args.Caption;
						}
						else
							R.Caption = Ser.Caption;
						// Every caption is measured left-aligned, unrotated, in the legend font
						// and with no color override; SetColors applies the override after layout.
						R.Font = this.FFont;
						R.Align = TRtContentAlignment.MiddleLeft;
						R.Angle = 0.0f;
						R.FColorOverride = 0;
						R.ParseForSize( Gr, this );
						this.FLegendCaptions.Add( R );
						// Only the width is set here, from the item width rounded to whole pixels
						// with Math.Round, so 24.5 becomes 24 and 24.6 becomes 25; positions are
						// left to SetItemPositions.
						this.FItemRects[i].Width = ( int )((long)System.Math.Round( (double)this.FItemWidth ));
						{ i++; }
					} while( i <= LastIndex );
				TObjectHelper.Free( Gr );
				this.FRecalculate = true;
			}
		} // TRtLegend.NewList
		
		/// <summary>
		/// For each series included in the legend, drawing is clipped to its item rectangle and
		/// done by the DrawLegendItem handler when assigned, otherwise by the series' own
		/// merged-item drawing. The clip is reset before the caption is painted, so the caption is
		/// not bound to the symbol rectangle.
		/// </summary>
		protected internal override void PaintItems( Graphics Gr ) {
			int i, LastIndex;
			TRtSeries Ser;
			TRtLegendItemDrawArgs Args = new TRtLegendItemDrawArgs();
			Args.Graphics = Gr;
			LastIndex = this.FItems.Count - 1;
			i = 0;
			if( i <= LastIndex )
				do {
					Ser = this.FItems[i] as TRtSeries;
					if( Ser.IncludeInLegend ) {
						Args.Rect = this.FItemRects[i];
						Args.Index = i;
						Gr.SetClip( Args.Rect );
						if( this.mDrawLegendItem != null )
							this.mDrawLegendItem( this.FItems[i], Args );
						else
							Ser.DrawMergedItems( Args );
						Gr.ResetClip(  );
						this.FLegendCaptions.Values[i].PaintGr(Gr);
					}
					{ i++; }
				} while( i <= LastIndex );
		} // TRtLegend.PaintItems
		
		/// <summary>
		/// At design time only, and only when not loading or destroying, a legend given a parent
		/// while it has no graph but has an owner links itself to a graph.
		/// </summary>
		protected internal override void SetParent( TWinControl AParent ) {
			base.SetParent( AParent );
			if( AParent != null && ( ( int )TComponentHelper.get_ComponentState( this ) & csDesigning ) != 0 && ( ( int )TComponentHelper.get_ComponentState( this ) & csLoading ) == 0 && ( ( int )TComponentHelper.get_ComponentState( this ) & csDestroying ) == 0 && this.FGraph == null && TComponentHelper.get_Owner( this ) != null ) {
				// The parent wins when it is a graph; otherwise the first graph among the owner's
				// components is used, and nothing is linked when there is none.
				if( AParent is RtGraph2D.TRtGraph2D )
					this.Graph = AParent as RtGraph2D.TRtGraph2D;
				else {
					int LastIndex = TComponentHelper.get_ComponentCount( TComponentHelper.get_Owner( this ) ) - 1;
					int i = 0;
					if( i <= LastIndex )
						do {
							if( TComponentHelper.get_Components( TComponentHelper.get_Owner( this ), i ) is RtGraph2D.TRtGraph2D ) {
								this.Graph = TComponentHelper.get_Components( TComponentHelper.get_Owner( this ), i ) as RtGraph2D.TRtGraph2D;
								break;
							}
							{ i++; }
						} while( i <= LastIndex );
				}
			}
		} // TRtLegend.SetParent
		
		/// <summary>
		/// A resize marks the legend modified only outside FSetting and dragging, while not
		/// destroying and once the parent has a window handle; the base resize always runs.
		/// </summary>
		protected internal override void Resize(  ) {
			if( this.FSetting == false && this.FDragging == false && ( ( int )TComponentHelper.get_ComponentState( this ) & csDestroying ) == 0 && this.Parent != null && this.Parent.HandleAllocated(  ) != false )
				this.Modified(  );
			base.Resize(  );
		} // TRtLegend.Resize
		
		/// <summary>
		/// While dragging, shifts the control by the mouse offset from the grab point and keeps its
		/// size.
		/// </summary>
		protected internal override void MouseMove( TShiftState Shift, int X, int Y ) {
			if( this.FDragging ) {
				int XDiff = X - this.FDragStart.X;
				int YDiff = Y - this.FDragStart.Y;
				this.SetBounds( this.Left + XDiff, this.Top + YDiff, this.Width, this.Height );
				// The parent is repainted only when its smoothing mode is None.
				if( this.Parent is RtGraph2D.TRtGraph2D && (this.Parent as RtGraph2D.TRtGraph2D).SmoothingMode == RtGraph2D.TRtSmoothingMode.None )
					this.Parent.Invalidate(  );
			}
		} // TRtLegend.MouseMove
		
		/// <summary>
		/// A drag starts only for a free-floating legend whose parent is a graph, and Shift must
		/// equal FStartMoveKeys exactly, so extra modifier keys held with the button do not start
		/// one. The old Left and Top are grouped into one undo step before anything moves.
		/// </summary>
		protected internal override void MouseDown( TMouseButton Button, TShiftState Shift, int X, int Y ) {
			if( this.FPosition == TRtLegendPosition.FreeFloating && (this.Parent is RtGraph2D.TRtGraph2D) && Shift == this.FStartMoveKeys ) {
				this.FDragging = true;
				if( this.FUndoStack != null ) {
					this.FUndoStack.StartGroup( RtLocalize.Units.RtLocalize.sLegendPosition );
					this.FUndoStack.PushProperty( this, "", "Left" );
					this.FUndoStack.PushProperty( this, "", "Top" );
					this.FUndoStack.StopGroup(  );
				}
				this.FDragStart.X = X;
				this.FDragStart.Y = Y;
				this.FOldLocation = this.ClientOrigin;
				if( this.mStartFreeFloating != null )
					this.mStartFreeFloating( this );
			}
		} // TRtLegend.MouseDown
		
		/// <summary>
		/// Ends any drag on release of any button; the undo entry was already recorded at
		/// MouseDown.
		/// </summary>
		protected internal override void MouseUp( TMouseButton Button, TShiftState Shift, int X, int Y ) {
			this.FDragging = false;
		} // TRtLegend.MouseUp
		
		/// <summary>
		/// Drops the graph link when that graph is removed, unless this legend is itself being
		/// destroyed, and drops the undo stack when it is removed.
		/// </summary>
		protected internal override void Notification( System.ComponentModel.Component AComponent, TOperation Operation ) {
			base.Notification( AComponent, Operation );
			if( ( ( int )TComponentHelper.get_ComponentState( this ) & csDestroying ) == 0 && Operation == TOperation.opRemove && Object.Equals( AComponent, this.FGraph ) )
				this.FGraph = null;
			if( Operation == TOperation.opRemove )
				if( Object.Equals( AComponent, this.FUndoStack ) )
					this.UndoStack = null;
		} // TRtLegend.Notification
		
		/// <summary>
		/// Defaults: free-floating, dragged with the left button alone, and an owned order list
		/// whose change events are wired to undo and Modified.
		/// </summary>
		public TRtLegend( System.ComponentModel.Component AOwner ) : base( AOwner ) {
			this.FPosition = TRtLegendPosition.FreeFloating;
			this.FStartMoveKeys = TShiftState.ssLeft;
			this.FItemsOrderList =  new TStringList (  );
			(( TStringList )this.FItemsOrderList).OnChanging = this.ItemsOrderChanging;
			(( TStringList )this.FItemsOrderList).OnChange = this.ItemsOrderChanged;
		} // TRtLegend.Create
		
		/// <summary>
		/// Guarded by Disposed_ so a second call does nothing. Graph is set to null first, which
		/// goes through SetGraph and unregisters from the graph, before the owned list is freed and
		/// the base teardown runs.
		/// </summary>
		public override void Destroy(  ) {
			if( this.Disposed_ == false ) {
				{ this.Graph = null; }
				this.FItemsOrderList.Free(  );
				base.Destroy(  );
				this.Disposed_ = true;
			}
		} // TRtLegend.Destroy
		
		/// <summary>
		/// Writes fields in a fixed sequence that ReadFrom(TStream) consumes in the same order and
		/// with the same byte counts, so any change here must be mirrored there. The legend's own
		/// reference comes first and the reader reads past it.
		/// </summary>
		public override void WriteTo( TStream Stream ) {
			RtIO.Units.RtIO.StringToStream( Stream, RtIO.Units.RtIO.GetComponentRef( this ) );
			RtIO.Units.RtIO.StringToStream( Stream, RtIO.Units.RtIO.GetComponentRef( this.Parent ) );
			Stream.Write( this.Visible, 1 );
			RtIO.Units.RtIO.StringToStream( Stream, this.Hint );
			Stream.Write( this.ParentShowHint, 1 );
			Stream.Write( this.ShowHint, 1 );
			Stream.Write( (byte)this.FPosition, 1 );
			RtIO.Units.RtIO.StringToStream( Stream, RtIO.Units.RtIO.GetComponentRef( this.FGraph ) );
			// Top precedes Left here and in the reader; the two must stay in this order.
			Stream.Write( this.Top, 4 );
			Stream.Write( this.Left, 4 );
			bool Tmp_AutoSize = this.AutoSize;
			Stream.Write( Tmp_AutoSize, 1 );
			Stream.Write( this.Width, 4 );
			Stream.Write( this.Height, 4 );
			Stream.Write( this.FItemHeight, 4 );
			Stream.Write( this.FItemWidth, 4 );
			Stream.Write( (long)this.FFont.FillColor, 4 );
			Stream.Write( (long)this.FBackColor, 4 );
			Stream.Write( (byte)this.FLegendCaptionColorFrom, 1 );
			Stream.Write( (byte)this.FItemsOrder, 1 );
			Stream.Write( this.FRows, 4 );
			Stream.Write( this.FColumns, 4 );
			// The order list is stored as a count followed by that many strings, which is how the
			// reader knows how many to read.
			int Count = this.FItemsOrderList.Count;
			Stream.Write( Count, 4 );
			int i = 0;
			int LastIndex = this.FItemsOrderList.Count - 1;
			if( i <= LastIndex )
				do {
					RtIO.Units.RtIO.StringToStream( Stream, this.FItemsOrderList.Strings[i] );
					{ i++; }
				} while( i <= LastIndex );
			RtIO.Units.RtIO.ToStream( Stream, this.Font );
			RtIO.Units.RtIO.ToStream( Stream, this.FFrame );
			Stream.Write( this.FCornerRounding, 4 );
			Stream.Write( this.FDistanceItemCaption, 4 );
			Stream.Write( this.FDistanceBetweenLines, 4 );
			Stream.Write( this.FDistanceBetweenColumns, 4 );
			Stream.Write( this.FDistanceToBorder, 4 );
			Stream.Write( this.FCaptionVisible, 1 );
			RtIO.Units.RtIO.EncodeToStream( Stream, this.Caption );
			Stream.Write( (byte)this.FCaptionAlignment, 1 );
			Stream.Write( (long)this.FCaptionRec.Font.FillColor, 4 );
			Stream.Write( this.FCaptionDistanceBefore, 4 );
			Stream.Write( this.FCaptionDistanceAfter, 4 );
			RtIO.Units.RtIO.ToStream( Stream, this.CaptionFont );
			// A flag written as true announces that the drop shadow and gradient follow; the
			// reader reads them only when it finds true, so a stream with a false flag there skips
			// them. A final false flag closes the block.
			Tmp_AutoSize = true;
			Stream.Write( Tmp_AutoSize, 1 );
			Stream.Write( this.FDropShadow, 1 );
			RtIO.Units.RtIO.ToStream( Stream, this.BackgroundGradient );
			Tmp_AutoSize = false;
			Stream.Write( Tmp_AutoSize, 1 );
		} // TRtLegend.WriteTo
		
		/// <summary>
		/// Reads the fields in the order WriteTo(TStream) writes them. The stored own reference is
		/// read and discarded, and visibility is read early but applied only at the end, after all
		/// other properties are set.
		/// </summary>
		public override void ReadFrom( TStream Stream ) {
			string CompRef = RtIO.Units.RtIO.StringFromStream( Stream );
			this.Parent = RtIO.Units.RtIO.GetComponentFromRef( RtIO.Units.RtIO.StringFromStream( Stream ) ) as TWinControl;
			bool Tmp_Visible = false;
			Stream.Read( ref Tmp_Visible, 1 );
			this.Hint = RtIO.Units.RtIO.StringFromStream( Stream );
			bool Tmp_ParentShowHint = false;
			Stream.Read( ref Tmp_ParentShowHint, 1 );
			this.ParentShowHint = Tmp_ParentShowHint;
			bool Tmp_ShowHint = false;
			Stream.Read( ref Tmp_ShowHint, 1 );
			this.ShowHint = Tmp_ShowHint;
			byte Tmp = 0;
			Stream.Read( ref Tmp, 1 );
			// Position goes through its setter, with undo and the forced order, but FItemsOrder is
			// overwritten later from the stream.
			this.Position = (TRtLegendPosition)Tmp;
			// The graph is assigned directly, so the legend is not added to the graph's related
			// legends here.
			this.FGraph = RtIO.Units.RtIO.GetComponentFromRef( RtIO.Units.RtIO.StringFromStream( Stream ) ) as RtGraph2D.TRtGraph2D;
			int Tmp_Int = 0;
			Stream.Read( ref Tmp_Int, 4 );
			this.Top = Tmp_Int;
			Stream.Read( ref Tmp_Int, 4 );
			this.Left = Tmp_Int;
			// The AutoSize flag is read into a reused bool temporary.
			Stream.Read( ref Tmp_ParentShowHint, 1 );
			this.AutoSize = Tmp_ParentShowHint;
			Stream.Read( ref Tmp_Int, 4 );
			this.Width = Tmp_Int;
			Stream.Read( ref Tmp_Int, 4 );
			this.Height = Tmp_Int;
			Stream.Read( ref this.FItemHeight, 4 );
			Stream.Read( ref this.FItemWidth, 4 );
			Stream.Read( ref Tmp_Int, 4 );
			this.FFont.FillColor = Tmp_Int;
			Stream.Read( ref Tmp_Int, 4 );
			this.FBackColor = Tmp_Int;
			Stream.Read( ref Tmp, 1 );
			this.FLegendCaptionColorFrom = (TRtLegendCaptionColorFrom)Tmp;
			Stream.Read( ref Tmp, 1 );
			this.FItemsOrder = (TRtItemsOrder)Tmp;
			Stream.Read( ref this.FRows, 4 );
			Stream.Read( ref this.FColumns, 4 );
			Stream.Read( ref Tmp_Int, 4 );
			// The list is cleared and refilled through its own methods, so its change events fire
			// for each edit.
			this.FItemsOrderList.Clear(  );
			int i = 0;
			int LastIndex = Tmp_Int - 1;
			if( i <= LastIndex )
				do {
					this.FItemsOrderList.Add( RtIO.Units.RtIO.StringFromStream( Stream ) );
					{ i++; }
				} while( i <= LastIndex );
			RtIO.Units.RtIO.FromStream( Stream, this.Font );
			RtIO.Units.RtIO.FromStream( Stream, this.FFrame );
			Stream.Read( ref this.FCornerRounding, 4 );
			Stream.Read( ref this.FDistanceItemCaption, 4 );
			Stream.Read( ref this.FDistanceBetweenLines, 4 );
			Stream.Read( ref this.FDistanceBetweenColumns, 4 );
			Stream.Read( ref this.FDistanceToBorder, 4 );
			Stream.Read( ref this.FCaptionVisible, 1 );
			this.Caption = RtIO.Units.RtIO.DecodeFromStream( Stream );
			Stream.Read( ref Tmp, 1 );
			this.FCaptionAlignment = (TAlignment)Tmp;
			Stream.Read( ref Tmp_Int, 4 );
			this.FCaptionRec.Font.FillColor = Tmp_Int;
			Stream.Read( ref this.FCaptionDistanceBefore, 4 );
			Stream.Read( ref this.FCaptionDistanceAfter, 4 );
			RtIO.Units.RtIO.FromStream( Stream, this.CaptionFont );
			// The extension flag decides whether the drop shadow, the gradient and the closing
			// flag are present.
			Stream.Read( ref Tmp_ParentShowHint, 1 );
			if( Tmp_ParentShowHint != false ) {
				Stream.Read( ref this.FDropShadow, 1 );
				RtIO.Units.RtIO.FromStream( Stream, this.BackgroundGradient );
				Stream.Read( ref Tmp_ParentShowHint, 1 );
			}
			this.Visible = Tmp_Visible;
			this.Modified(  );
		} // TRtLegend.ReadFrom
		
		/// <summary>
		/// Builds a node named after the runtime type, with a Properties child for scalar settings,
		/// an ItemsOrderList child with one Item per entry, font and frame nodes, a Distances node
		/// and a Caption node whose own Properties child holds the caption settings.
		/// </summary>
		public override void WriteTo( IXMLNode Node ) {
			IXMLNode XMLNode;
			XMLNode = Node;
			XMLNode = XMLNode.AddChild( this.GetType().Name, -1 );
			XMLNode.SetAttribute( "Name", RtIO.Units.RtIO.GetComponentRef( this ) );
			XMLNode = XMLNode.AddChild( "Properties", -1 );
			XMLNode.SetAttribute( "Parent", RtIO.Units.RtIO.GetComponentRef( this.Parent ) );
			XMLNode.SetAttribute( "Visible", this.Visible );
			XMLNode.SetAttribute( "Hint", this.Hint );
			XMLNode.SetAttribute( "ParentShowHint", this.ParentShowHint );
			XMLNode.SetAttribute( "ShowHint", this.ShowHint );
			XMLNode.SetAttribute( "Graph", RtIO.Units.RtIO.GetComponentRef( this.FGraph ) );
			XMLNode.SetAttribute( "Position", (byte)this.FPosition );
			// Top and Left are written only for a free-floating legend, and Width and Height only
			// without AutoSize; the reader applies the same conditions.
			if( this.FPosition == TRtLegendPosition.FreeFloating ) {
				XMLNode.SetAttribute( "Top", this.Top );
				XMLNode.SetAttribute( "Left", this.Left );
			}
			XMLNode.SetAttribute( "AutoSize", this.AutoSize );
			if( this.AutoSize == false ) {
				XMLNode.SetAttribute( "Width", this.Width );
				XMLNode.SetAttribute( "Height", this.Height );
			}
			XMLNode.SetAttribute( "ItemHeight", this.FItemHeight );
			XMLNode.SetAttribute( "ItemWidth", this.FItemWidth );
			XMLNode.SetAttribute( "ForeColor", RtGDI.Units.RtGDI.ARGBToString( this.FFont.FillColor, false ) );
			XMLNode.SetAttribute( "BackColor", RtGDI.Units.RtGDI.ARGBToString( this.FBackColor, false ) );
			XMLNode.SetAttribute( "DropShadow", this.FDropShadow );
			XMLNode.SetAttribute( "LegendCaptionColorFrom", (byte)this.FLegendCaptionColorFrom );
			XMLNode.SetAttribute( "ItemsOrder", (byte)this.FItemsOrder );
			XMLNode.SetAttribute( "Rows", this.FRows );
			XMLNode.SetAttribute( "Columns", this.FColumns );
			// Steps back up to the type node so the following children become siblings of
			// Properties.
			XMLNode = XMLNode.GetParentNode(  );
			XMLNode = XMLNode.AddChild( "ItemsOrderList", -1 );
			XMLNode.SetAttribute( "Count", this.FItemsOrderList.Count );
			int i = 0;
			int LastIndex = this.FItemsOrderList.Count - 1;
			IXMLNode ItemNode;
			if( i <= LastIndex )
				do {
					ItemNode = XMLNode.AddChild( "Item", -1 );
					ItemNode.SetText( this.FItemsOrderList.Strings[i] );
					{ i++; }
				} while( i <= LastIndex );
			XMLNode = XMLNode.GetParentNode(  );
			RtIO.Units.RtIO.ToNode( XMLNode, this.Font );
			RtIO.Units.RtIO.ToNode( XMLNode, this.FFrame, "Frame" );
			XMLNode = XMLNode.AddChild( "Distances", -1 );
			XMLNode.SetAttribute( "CornerRounding", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FCornerRounding) );
			XMLNode.SetAttribute( "ItemCaption", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FDistanceItemCaption) );
			XMLNode.SetAttribute( "BetweenLines", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FDistanceBetweenLines) );
			XMLNode.SetAttribute( "BetweenColumns", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FDistanceBetweenColumns) );
			XMLNode.SetAttribute( "ToBorder", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FDistanceToBorder) );
			XMLNode = XMLNode.GetParentNode(  );
			XMLNode = XMLNode.AddChild( "Caption", -1 );
			XMLNode.SetAttribute( "Text", this.Caption );
			XMLNode = XMLNode.AddChild( "Properties", -1 );
			XMLNode.SetAttribute( "Visible", this.FCaptionVisible );
			XMLNode.SetAttribute( "Alignment", (byte)this.FCaptionAlignment );
			XMLNode.SetAttribute( "Color", RtGDI.Units.RtGDI.ARGBToString( this.CaptionColor, false ) );
			XMLNode.SetAttribute( "DistanceBefore", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FCaptionDistanceBefore) );
			XMLNode.SetAttribute( "DistanceAfter", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FCaptionDistanceAfter) );
			XMLNode = XMLNode.GetParentNode(  );
			RtIO.Units.RtIO.ToNode( XMLNode, this.CaptionFont );
			RtIO.Units.RtIO.ToNode( XMLNode, this.BackgroundGradient, "Gradient" );
		} // TRtLegend.WriteTo
		
		/// <summary>
		/// Expects Node to be the type node written by WriteTo(IXMLNode). FPosition and FGraph are
		/// set directly, so no undo entry, forced order or graph registration happens here.
		/// </summary>
		public override void ReadFrom( IXMLNode Node ) {
			IXMLNode XMLNode;
			XMLNode = Node.GetChildNodes().GetNode( "Properties" );
			this.Parent = RtIO.Units.RtIO.GetComponentFromRef( Convert.ToString((System.Object)XMLNode.GetAttribute( "Parent" ))) as TWinControl;
			bool Visible = Convert.ToBoolean((System.Object)XMLNode.GetAttribute( "Visible" ));
			this.FGraph = RtIO.Units.RtIO.GetComponentFromRef( Convert.ToString((System.Object)XMLNode.GetAttribute( "Graph" )) ) as RtGraph2D.TRtGraph2D;
			this.FPosition = ( TRtLegendPosition )Convert.ToByte((System.Object)XMLNode.GetAttribute( "Position" ));
			if( this.FPosition == TRtLegendPosition.FreeFloating ) {
				this.Top = Convert.ToInt32((System.Object)XMLNode.GetAttribute( "Top" ));
				this.Left = Convert.ToInt32((System.Object)XMLNode.GetAttribute( "Left" ));
			}
			this.AutoSize = Convert.ToBoolean((System.Object)XMLNode.GetAttribute( "AutoSize" ));
			if( this.AutoSize == false ) {
				this.Width = Convert.ToInt32((System.Object)XMLNode.GetAttribute( "Width" ));
				this.Height = Convert.ToInt32((System.Object)XMLNode.GetAttribute( "Height" ));
			}
			this.Hint = Convert.ToString((System.Object)XMLNode.GetAttribute( "Hint" ));
			this.ParentShowHint = Convert.ToBoolean((System.Object)XMLNode.GetAttribute( "ParentShowHint" ));
			this.ShowHint = Convert.ToBoolean((System.Object)XMLNode.GetAttribute( "ShowHint" ));
			this.FItemHeight = Convert.ToSingle((System.Object)XMLNode.GetAttribute( "ItemHeight" ));
			this.FItemWidth = Convert.ToSingle((System.Object)XMLNode.GetAttribute( "ItemWidth" ));
			this.FFont.FillColor = RtGDI.Units.RtGDI.ColorToARGB( Convert.ToString((System.Object)XMLNode.GetAttribute( "ForeColor" )) );
			this.FBackColor = RtGDI.Units.RtGDI.ColorToARGB( Convert.ToString((System.Object)XMLNode.GetAttribute( "BackColor" )) );
			this.FDropShadow = Convert.ToBoolean((System.Object)XMLNode.GetAttribute( "DropShadow" ));
			this.FLegendCaptionColorFrom = ( TRtLegendCaptionColorFrom )Convert.ToByte((System.Object)XMLNode.GetAttribute( "LegendCaptionColorFrom" ));
			this.FItemsOrder = ( TRtItemsOrder )Convert.ToByte((System.Object)XMLNode.GetAttribute( "ItemsOrder" ));
			this.FRows = Convert.ToInt32((System.Object)XMLNode.GetAttribute( "Rows" ));
			this.FColumns = Convert.ToInt32((System.Object)XMLNode.GetAttribute( "Columns" ));
			XMLNode = Node.GetChildNodes().GetNode( "ItemsOrderList" );
			this.FItemsOrderList.Clear(  );
			int i = 0;
			// The entries are counted from the child nodes themselves; the Count attribute is not
			// read.
			int LastIndex = XMLNode.GetChildNodes().GetCount(  ) - 1;
			if( i <= LastIndex )
				do {
					this.FItemsOrderList.Add( XMLNode.GetChildNodes().GetNode( i ).GetText(  ) );
					{ i++; }
				} while( i <= LastIndex );
			// Font and frame are read from the type node, where the writer placed them.
			RtIO.Units.RtIO.FromNode( Node, this.Font );
			RtIO.Units.RtIO.FromNode( Node, this.FFrame, "Frame" );
			XMLNode = Node.GetChildNodes().GetNode( "Distances" );
			this.FCornerRounding = ( float )RtStringFunctions.Units.RtStringFunctions.DoubleFromStr( Convert.ToString((System.Object)XMLNode.GetAttribute( "CornerRounding" )) );
			this.FDistanceItemCaption = ( float )RtStringFunctions.Units.RtStringFunctions.DoubleFromStr( Convert.ToString((System.Object)XMLNode.GetAttribute( "ItemCaption" )) );
			this.FDistanceBetweenLines = ( float )RtStringFunctions.Units.RtStringFunctions.DoubleFromStr( Convert.ToString((System.Object)XMLNode.GetAttribute( "BetweenLines" )) );
			this.FDistanceBetweenColumns = ( float )RtStringFunctions.Units.RtStringFunctions.DoubleFromStr( Convert.ToString((System.Object)XMLNode.GetAttribute( "BetweenColumns" )) );
			this.FDistanceToBorder = ( float )RtStringFunctions.Units.RtStringFunctions.DoubleFromStr( Convert.ToString((System.Object)XMLNode.GetAttribute( "ToBorder" )) );
			XMLNode = Node.GetChildNodes().GetNode( "Caption" );
			this.Caption = Convert.ToString((System.Object)XMLNode.GetAttribute( "Text" ));
			XMLNode = XMLNode.GetChildNodes().GetNode( "Properties" );
			this.FCaptionVisible = Convert.ToBoolean((System.Object)XMLNode.GetAttribute( "Visible" ));
			this.FCaptionAlignment = ( TAlignment )Convert.ToByte((System.Object)XMLNode.GetAttribute( "Alignment" ));
			this.CaptionColor = RtGDI.Units.RtGDI.ColorToARGB( Convert.ToString((System.Object)XMLNode.GetAttribute( "Color" )) );
			this.FCaptionDistanceBefore = ( float )RtStringFunctions.Units.RtStringFunctions.DoubleFromStr( Convert.ToString((System.Object)XMLNode.GetAttribute( "DistanceBefore" )) );
			this.FCaptionDistanceAfter = ( float )RtStringFunctions.Units.RtStringFunctions.DoubleFromStr( Convert.ToString((System.Object)XMLNode.GetAttribute( "DistanceAfter" )) );
			// Steps back to the Caption node, where the caption font and gradient were written.
			XMLNode = XMLNode.GetParentNode(  );
			RtIO.Units.RtIO.FromNode( XMLNode, this.CaptionFont );
			RtIO.Units.RtIO.FromNode( XMLNode, this.BackgroundGradient, "Gradient" );
			this.Visible = Visible;
			this.Modified(  );
		} // TRtLegend.ReadFrom
		
		/// <summary>
		/// Writes the same settings as flat keys in one section: dotted names group distances and
		/// caption settings, and order-list entries use indexed keys ItemsOrderList[0],
		/// ItemsOrderList[1] and so on after a count key.
		/// </summary>
		public override void WriteTo( TCustomIniFile Ini, System.String Section ) {
			Ini.WriteString( Section, "Name", RtIO.Units.RtIO.GetComponentRef(this ));
			Ini.WriteString( Section, "Parent", RtIO.Units.RtIO.GetComponentRef(this.Parent ));
			Ini.WriteBool( Section, "Visible", this.Visible );
			Ini.WriteString( Section, "Graph", RtIO.Units.RtIO.GetComponentRef( this.FGraph ) );
			Ini.WriteInteger( Section, "Position", ( int )( TRtLegendPosition )this.FPosition );
			if( this.FPosition == TRtLegendPosition.FreeFloating ) {
				Ini.WriteInteger( Section, "Top", this.Top );
				Ini.WriteInteger( Section, "Left", this.Left );
			}
			Ini.WriteBool( Section, "AutoSize", this.AutoSize );
			if( this.AutoSize == false ) {
				Ini.WriteInteger( Section, "Width", this.Width );
				Ini.WriteInteger( Section, "Height", this.Height );
			}
			Ini.WriteString( Section, "Hint", this.Hint );
			Ini.WriteBool( Section, "ParentShowHint", this.ParentShowHint );
			Ini.WriteBool( Section, "ShowHint", this.ShowHint );
			Ini.WriteString( Section, "ItemHeight", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FItemHeight) );
			Ini.WriteString( Section, "ItemWidth", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FItemWidth) );
			Ini.WriteString( Section, "ForeColor", RtGDI.Units.RtGDI.ARGBToString( this.FFont.FillColor , false) );
			Ini.WriteString( Section, "BackColor", RtGDI.Units.RtGDI.ARGBToString( this.FBackColor , false) );
			Ini.WriteBool( Section, "DropShadow", this.FDropShadow );
			Ini.WriteInteger( Section, "LegendCaptionColorFrom", ( int )( TRtLegendCaptionColorFrom )this.FLegendCaptionColorFrom );
			Ini.WriteInteger( Section, "ItemsOrder", ( int )( TRtItemsOrder )this.FItemsOrder );
			Ini.WriteInteger( Section, "Rows", this.FRows );
			Ini.WriteInteger( Section, "Columns", this.FColumns );
			Ini.WriteInteger( Section, "ItemsOrderList.Count", this.FItemsOrderList.Count );
			int i = 0;
			int LastIndex = this.FItemsOrderList.Count - 1;
			if( i <= LastIndex )
				do {
					Ini.WriteString( Section, "ItemsOrderList[" + Borland.Vcl.Units.SysUtils.IntToStr( i ) + "]", this.FItemsOrderList.Strings[i] );
					{ i++; }
				} while( i <= LastIndex );
			RtIO.Units.RtIO.ToIni( Ini, Section, "Font", this.Font );
			RtIO.Units.RtIO.ToIni( Ini, Section, "Frame", this.FFrame );
			Ini.WriteString( Section, "CornerRounding", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FCornerRounding) );
			Ini.WriteString( Section, "Distance.ItemCaption", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FDistanceItemCaption) );
			Ini.WriteString( Section, "Distance.BetweenLines", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FDistanceBetweenLines) );
			Ini.WriteString( Section, "Distance.BetweenColumns", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FDistanceBetweenColumns) );
			Ini.WriteString( Section, "Distance.ToBorder", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FDistanceToBorder) );
			Ini.WriteString( Section, "Caption", RtIO.Units.RtIO.EncodeForIni( this.Caption ) );
			Ini.WriteBool( Section, "Caption.Visible", this.FCaptionVisible );
			Ini.WriteInteger( Section, "Caption.Alignment", ( int )( TAlignment )this.FCaptionAlignment );
			Ini.WriteString( Section, "Caption.Color", RtGDI.Units.RtGDI.ARGBToString( this.CaptionColor, false ) );
			Ini.WriteString( Section, "Caption.DistanceBefore", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FCaptionDistanceBefore) );
			Ini.WriteString( Section, "Caption.DistanceAfter", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FCaptionDistanceAfter) );
			RtIO.Units.RtIO.ToIni( Ini, Section, "Caption.Font", this.CaptionFont );
			RtIO.Units.RtIO.ToIni( Ini, Section, "BackgroundGradient", this.BackgroundGradient );
		} // TRtLegend.WriteTo
		
		/// <summary>
		/// Each key defaults to the current value, so a missing key leaves that property unchanged.
		/// The order list differs: a missing count reads as 0 and clears it, and a missing entry
		/// reads as an empty string.
		/// </summary>
		public override void ReadFrom( TCustomIniFile Ini, System.String Section ) {
			this.Parent = RtIO.Units.RtIO.GetComponentFromRef( Ini.ReadString( Section, "Parent", RtIO.Units.RtIO.GetComponentRef( this.Parent ) ) ) as TWinControl;
			int Tmp;
			bool Visible = Ini.ReadBool( Section, "Visible", this.Visible );
			this.FGraph = RtIO.Units.RtIO.GetComponentFromRef( Ini.ReadString( Section, "Graph",  RtIO.Units.RtIO.GetComponentRef( this.FGraph ) ) ) as RtGraph2D.TRtGraph2D;
			// Enumerations are stored as integers and narrowed through a byte before the cast.
			this.FPosition = ( TRtLegendPosition )( byte )Ini.ReadInteger( Section, "Position", ( int )( TRtLegendPosition )this.FPosition );
			if( this.FPosition == TRtLegendPosition.FreeFloating ) {
				this.Top = Ini.ReadInteger(Section, "Top", this.Top);
				this.Left = Ini.ReadInteger(Section, "Left", this.Left);
			}
			this.AutoSize = Ini.ReadBool( Section, "AutoSize", this.AutoSize );
			if( this.AutoSize == false ) {
				this.Width = Ini.ReadInteger(Section, "Width", this.Width);
				this.Height = Ini.ReadInteger(Section, "Height", this.Height);
			}
			this.Hint = Ini.ReadString(Section, "Hint", this.Hint);
			this.ParentShowHint = Ini.ReadBool(Section, "ParentShowHint", this.ParentShowHint);
			this.ShowHint = Ini.ReadBool(Section, "ShowHint", this.ShowHint);
			this.FItemHeight =  ( float )RtStringFunctions.Units.RtStringFunctions.DoubleFromStr( Ini.ReadString( Section, "ItemHeight", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FItemHeight) ) );
			this.FItemWidth =  ( float )RtStringFunctions.Units.RtStringFunctions.DoubleFromStr( Ini.ReadString( Section, "ItemWidth", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FItemWidth) ) );
			this.FFont.FillColor = RtGDI.Units.RtGDI.ColorToARGB( Ini.ReadString( Section, "ForeColor", RtGDI.Units.RtGDI.ARGBToString( this.FFont.FillColor, false) ) );
			this.FBackColor = RtGDI.Units.RtGDI.ColorToARGB( Ini.ReadString( Section, "BackColor", RtGDI.Units.RtGDI.ARGBToString( this.FBackColor, false ) ) );
			this.FDropShadow = Ini.ReadBool( Section, "DropShadow", this.FDropShadow );
			this.FLegendCaptionColorFrom = ( TRtLegendCaptionColorFrom )( byte )Ini.ReadInteger( Section, "LegendCaptionColorFrom", ( int )( TRtLegendCaptionColorFrom )this.FLegendCaptionColorFrom );
			this.FItemsOrder = ( TRtItemsOrder )( byte )Ini.ReadInteger( Section, "ItemsOrder", ( int )( TRtItemsOrder )this.FItemsOrder );
			this.FRows = Ini.ReadInteger( Section, "Rows", this.FRows );
			this.FColumns = Ini.ReadInteger( Section, "Columns", this.FColumns );
			Tmp = Ini.ReadInteger( Section, "ItemsOrderList.Count", 0 );
			this.FItemsOrderList.Clear(  );
			int i = 0;
			int LastIndex = Tmp - 1;
			if( i <= LastIndex )
				do {
					this.FItemsOrderList.Add( Ini.ReadString( Section, "ItemsOrderList[" + Borland.Vcl.Units.SysUtils.IntToStr( i ) + "]", "" ) );
					{ i++; }
				} while( i <= LastIndex );
			RtIO.Units.RtIO.FromIni( Ini, Section, "Font", this.Font );
			RtIO.Units.RtIO.FromIni( Ini, Section, "Frame", this.FFrame );
			this.FCornerRounding = ( float )RtStringFunctions.Units.RtStringFunctions.DoubleFromStr( Ini.ReadString( Section, "CornerRounding", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FCornerRounding) ) );
			this.FDistanceItemCaption = ( float )RtStringFunctions.Units.RtStringFunctions.DoubleFromStr( Ini.ReadString( Section, "Distance.ItemCaption", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FDistanceItemCaption) ) );
			this.FDistanceBetweenLines = ( float )RtStringFunctions.Units.RtStringFunctions.DoubleFromStr( Ini.ReadString( Section, "Distance.BetweenLines", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FDistanceBetweenLines) ) );
			this.FDistanceBetweenColumns = ( float )RtStringFunctions.Units.RtStringFunctions.DoubleFromStr( Ini.ReadString( Section, "Distance.BetweenColumns", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FDistanceBetweenColumns) ) );
			this.FDistanceToBorder =  ( float )RtStringFunctions.Units.RtStringFunctions.DoubleFromStr( Ini.ReadString( Section, "Distance.ToBorder", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FDistanceToBorder) ) );
			string Tmp_string;
			// The default is the encoded current caption, so decoding a missing key gives the
			// current caption back.
			Tmp_string = Ini.ReadString( Section, "Caption", ( RtIO.Units.RtIO.EncodeForIni( this.Caption ) ) );
			this.Caption = RtIO.Units.RtIO.DecodeFomIni( Tmp_string );
			this.FCaptionVisible = Ini.ReadBool( Section, "Caption.Visible", this.FCaptionVisible );
			this.FCaptionAlignment = ( TAlignment )( byte )Ini.ReadInteger( Section, "Caption.Alignment", ( int )( TAlignment )this.FCaptionAlignment );
			this.CaptionColor = RtGDI.Units.RtGDI.ColorToARGB( Ini.ReadString( Section, "Caption.Color", RtGDI.Units.RtGDI.ARGBToString( this.CaptionColor, false ) ) );
			this.FCaptionDistanceBefore = ( float )RtStringFunctions.Units.RtStringFunctions.DoubleFromStr( Ini.ReadString( Section, "Caption.DistanceBefore", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FCaptionDistanceBefore) ) );
			this.FCaptionDistanceAfter = ( float )RtStringFunctions.Units.RtStringFunctions.DoubleFromStr( Ini.ReadString( Section, "Caption.DistanceAfter", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FCaptionDistanceAfter) ) );
			RtIO.Units.RtIO.FromIni( Ini, Section, "Caption.Font", this.CaptionFont );
			RtIO.Units.RtIO.FromIni( Ini, Section, "BackgroundGradient", this.BackgroundGradient );
			this.Visible = Visible;
			this.Modified(  );
		} // TRtLegend.ReadFrom
		
		/// <summary>
		/// Flags a rebuild and repaints; the graph is notified only when the legend's parent is its
		/// linked graph and the position is docked.
		/// </summary>
		public override void Modified(  ) {
			this.FRecalculate = true;
			if( this.FGraph != null && Object.Equals( this.Parent, this.FGraph ) && this.Position != TRtLegendPosition.FreeFloating )
				this.FGraph.Modified(  );
			this.Invalidate(  );
		} // TRtLegend.Modified
		
		/// <summary>
		/// Links to a parent graph when no graph is set, then rebuilds in a fixed order: NewList
		/// fills items and captions, CheckItemHeight needs the items, SetItemPositions uses the
		/// height, and SetColors the rebuilt captions. While the graph is updating the rebuild is
		/// deferred and FRecalculate stays set for a later call.
		/// </summary>
		public override void PreparePaint(  ) {
			if( ( ( int )TComponentHelper.get_ComponentState( this ) & csDestroying ) == 0 ) {
				if( this.FGraph == null && this.Parent is RtGraph2D.TRtGraph2D )
					this.Graph = this.Parent as RtGraph2D.TRtGraph2D;
				if( this.FGraph != null && this.FGraph.FRelatedSeries != null && this.FGraph.Updating(  ) == false && this.FRecalculate ) {
					this.NewList(  );
					this.CheckItemHeight(  );
					this.SetItemPositions(  );
					this.SetColors(  );
					this.FRecalculate = false;
				}
			}
		} // TRtLegend.PreparePaint
		
		[Browsable(false)]
		public TRtLegendCaptionColorFrom LegendCaptionColorFrom { 
			get {
				TRtLegendCaptionColorFrom result = this.FLegendCaptionColorFrom;
				return result;
			}
			set {
				// A rebuild is flagged here. The new source is applied by SetColors at the next
				// rebuild.
				this.FLegendCaptionColorFrom = value;
				this.FRecalculate = true;
				this.Invalidate(  );
			}
		} // TRtLegend.LegendCaptionColorFrom

		[Browsable(true)]
		public RtGraph2D.TRtGraph2D Graph { 
			get {
				RtGraph2D.TRtGraph2D result = this.FGraph;
				return result;
			}
			set {
				this.SetGraph( value );
			}
		} // TRtLegend.Graph

		[Browsable(true)]
		public TStrings ItemsOrderList { 
			get {
				TStrings result = this.FItemsOrderList;
				return result;
			}
			set {
				// The contents are copied into the owned list. The reference is kept.
				this.SetItemsOrderList( value );
			}
		} // TRtLegend.ItemsOrderList

		[Browsable(true)]
		public TRtLegendPosition Position { 
			get {
				TRtLegendPosition result = this.FPosition;
				return result;
			}
			set {
				this.SetPosition( value );
			}
		} // TRtLegend.Position

		/// <summary>
		/// Setting the keys records no undo and repaints nothing; the new value is used at the next
		/// MouseDown.
		/// </summary>
		[Browsable(true)]
		public TShiftState StartFreeFloatingMovingKeys { 
			get {
				TShiftState result = this.FStartMoveKeys;
				return result;
			}
			set {
				this.FStartMoveKeys = value;
			}
		} // TRtLegend.StartFreeFloatingMovingKeys

		/// <summary>
		/// A series counts as shown when it is visible itself, or when it is hidden but some other
		/// visible series merges its legend item with it. Example: A hidden and B visible with
		/// MergeLegendItemWith set to A makes A shown.
		/// </summary>
		private static bool SeriesIsShown( RtGraph2D.TRtGraph2D AGraph, int Idx ) {
			int LastIndex, i;
			TRtSeries Ser;
			bool Result = ( AGraph.FRelatedSeries[Idx] as TRtSeries ).Visible;
			if( Result == false ) {
				TRtSeries Item = AGraph.FRelatedSeries[Idx] as TRtSeries;
				LastIndex = AGraph.FRelatedSeries.Count - 1;
				i = 0;
				if( i <= LastIndex )
					do {
						if( i != Idx ) {
							Ser = AGraph.FRelatedSeries[i] as TRtSeries;
							if( Ser.Visible ) {
								TRtSeries Tmp = Ser.MergeLegendItemWith;
								if( Object.Equals( Tmp, Item ) ) {
									Result = true;
									break;
								}
							}
						}
						{ i++; }
					} while( i <= LastIndex );
			}
			return Result;
		} // TRtLegend.SeriesIsShown
		
		/// <summary>
		/// Appends each series of the graph that is included in the legend, shown according to
		/// SeriesIsShown and not yet listed, keeping the graph's order. The duplicate check keeps a
		/// series present once even when it already came from the order list or from another graph.
		/// </summary>
		private static void AddGraphSeries( [In]TRtLegend Self, RtGraph2D.TRtGraph2D AGraph ) {
			int LastIndex, i;
			LastIndex = AGraph.FRelatedSeries.Count - 1;
			i = 0;
			if( i <= LastIndex )
				do {
					if( ( AGraph.FRelatedSeries[i] as TRtSeries ).IncludeInLegend && SeriesIsShown( AGraph, i ) && Self.FItems.IndexOf( ( System.Object ) ( AGraph.FRelatedSeries[i] ) ) < 0 )
						Self.FItems.Add( ( System.Object ) ( AGraph.FRelatedSeries[i] ) );
					{ i++; }
				} while( i <= LastIndex );
		} // TRtLegend.AddGraphSeries
	}
} // namespace RtLegend
