/*
 * Lets the developer reorder the series in a chart legend and saves that order as a list of
 * component references. SetList fills the list box from the saved Order first, then adds any
 * series in the given list that are still missing. The toolbar buttons and a mouse drag both move
 * entries in SeriesListBox, and the items are owner-drawn with each series' own legend symbol.
 * OKButtonClick turns the final order into Order, which SetList uses the next time. The drag
 * fields are shared by the three mouse handlers and must be set by MouseDown before MouseMove can
 * start a drag.
 */
namespace RtLegendOrder {
	using System;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.ComponentModel;
	using System.Runtime.Versioning;
	using Borland.Delphi;
	using Borland.Delphi.System;
	using Borland.Vcl;
	using RtDB;
	using RtlConsts;
	using RtGraph2D;
	using RtIO;
	using RtGDI;
	using RtLegend;
	using RtRichLabel;
	using RtSeries;
	using RtTypes;
	using System.Drawing.Drawing2D;
	using Borland.Vcl.Design;
	/// <summary>
	/// Dialog form whose list box holds TRtSeries objects in the Objects slot, with empty strings
	/// as the text, except for the placeholder entry used when no series exist.
	/// </summary>
	public partial class TLegendOrderForm : Borland.Vcl.TForm {
		public Borland.Vcl.TListBox SeriesListBox;
		public Borland.Vcl.TToolBar ToolBar1;
		public Borland.Vcl.TImageList ImageList1;
		public Borland.Vcl.TToolButton TopButton;
		public Borland.Vcl.TToolButton UpButton;
		public Borland.Vcl.TToolButton DnButton;
		public Borland.Vcl.TToolButton BottomButton;
		public Borland.Vcl.TBitBtn OKBtn;
		public Borland.Vcl.TBitBtn CancelBtn;
		public RtRichLabel.TRtRichLabel Dummy;
		/// <summary>
		/// The series list passed in through List, kept in its original order so OKButtonClick can
		/// compare it with the edited order.
		/// </summary>
		internal Borland.Vcl.TList FList;
		/// <summary>
		/// Component reference strings for the custom order, as made by RtIO GetComponentRef;
		/// SetList reads them and OKButtonClick rebuilds them.
		/// </summary>
		internal Borland.Vcl.TStrings FOrder;
		internal bool FDragging;
		internal int FDragStartIdx;
		internal int FDragOverIdx;
		/// <summary>
		/// A small box around the mouse-down point; a Right value of 0 means no press is armed, and
		/// leaving the box while the left button is held starts a drag.
		/// </summary>
		internal Borland.Vcl.TRect FDragRect;
		/// <summary>
		/// The move handlers keep ItemIndex on the moved entry, so the same item can be clicked
		/// again to keep moving it.
		/// </summary>
		public void TopButtonClick(object Sender) {
			int i;
			i = SeriesListBox.ItemIndex;
			if (i > 0) {
				SeriesListBox.Items.Move(i, 0);
				SeriesListBox.ItemIndex = 0;
			}
		}
		public void UpButtonClick(object Sender) {
			int i;
			i = SeriesListBox.ItemIndex;
			if (i > 0) {
				SeriesListBox.Items.Move(i, i-1);
				SeriesListBox.ItemIndex = i-1;
			}
		}
		public void DnButtonClick(object Sender) {
			int i;
			i = SeriesListBox.ItemIndex;
			if (i < SeriesListBox.Items.Count - 1) {
				SeriesListBox.Items.Move(i, i+1);
				SeriesListBox.ItemIndex = i+1;
			}
		}
		public void BottomButtonClick(object Sender) {
			int i;
			i = SeriesListBox.ItemIndex;
			if (i < SeriesListBox.Items.Count - 1) {
				SeriesListBox.Items.Move(i, SeriesListBox.Items.Count - 1);
				SeriesListBox.ItemIndex = SeriesListBox.Items.Count - 1;
			}
		}
		/// <summary>
		/// Finds the highest index where the edited order differs from FList, scanning downward,
		/// and stores only the entries from 0 up to that index. For example, with FList A,B,C and
		/// the list box showing B,A,C, index 2 matches and index 1 differs, so offset is 1 and
		/// FOrder becomes [ref B, ref A]. SetList later puts back B and A and appends C. If nothing
		/// differs, offset stays -1 and FOrder ends up empty.
		/// </summary>
		public void OKButtonClick(object Sender) {
			int i, i0;
			int offset;
			offset = -1;
			i = FList.Count - 1;
			if (i >= 0) {
				do {
					if ((string.Compare(((TRtSeries)(SeriesListBox.Items.get_Objects(i))).Name, ((TRtSeries)(FList[i])).Name) != 0)) {
						offset = i;
						break;
					}
					i--;
				} while (i != -1);
			}
			if (FOrder == null) {
				FOrder = new Borland.Vcl.TStringList();
			} else {
				FOrder.Clear();
			}
			// Keeps only TRtSeries entries, so the placeholder string is never stored.
			for (i = 0, i0 = offset; i <= i0; i++) {
				if (SeriesListBox.Items.get_Objects(i) is TRtSeries) {
					FOrder.Add(RtIO.Units.RtIO.GetComponentRef((System.ComponentModel.Component)((TRtSeries)(SeriesListBox.Items.get_Objects(i)))));
				}
			}
		}
		/// <summary>
		/// Draws one row: a background, the series' own legend symbol in a 46-pixel box at the
		/// left, and then its caption starting 50 pixels in. During a drag only the row being
		/// dragged is highlighted, whatever the selection is; otherwise the selected row is
		/// highlighted.
		/// </summary>
		public void SeriesListBoxDrawItem(Borland.Vcl.TWinControl Control, int Index, Borland.Vcl.TRect Rect, Borland.Vcl.TOwnerDrawState State) {
			System.Drawing.Graphics grr = default(System.Drawing.Graphics);
			Borland.Vcl.TColor color0 = default(Borland.Vcl.TColor);
			Borland.Vcl.TColor fontcolor = default(Borland.Vcl.TColor);
			RtLegend.TRtLegendItemDrawArgs dargs = default(RtLegend.TRtLegendItemDrawArgs);
			RtRichLabel.TRtRichCaptionRec captionRec = default(RtRichLabel.TRtRichCaptionRec);
			// A GDI+ Graphics is wrapped around the list box canvas handle so the series and the
			// rich label can paint with anti-aliasing; it is released in the finally block.
			grr = System.Drawing.Graphics.FromHdc((System.IntPtr)(SeriesListBox.Canvas.Handle));
			grr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			try {
				if (FDragging) {
					if ((Index == FDragStartIdx)) {
						color0 = ((Borland.Vcl.TColor)((Borland.Vcl.TColor)(-16777203)));
						fontcolor = ((Borland.Vcl.TColor)((Borland.Vcl.TColor)(-16777202)));
					} else {
						color0 = SeriesListBox.Color;
						fontcolor = SeriesListBox.Font.Color;
					}
				} else if (0 != (((System.Int32)((Borland.Vcl.TOwnerDrawState.odSelected))) & ((System.Int32)(State)))) {
					color0 = ((Borland.Vcl.TColor)((Borland.Vcl.TColor)(-16777203)));
					fontcolor = ((Borland.Vcl.TColor)((Borland.Vcl.TColor)(-16777202)));
				} else {
					color0 = SeriesListBox.Color;
					fontcolor = SeriesListBox.Font.Color;
				}
				SeriesListBox.Canvas.Brush.Color = color0;
				SeriesListBox.Canvas.FillRect(Rect);
				dargs.Graphics = grr;
				dargs.Rect.Y = Rect.Top;
				dargs.Rect.X = Rect.Left + 2;
				dargs.Rect.Width = 46;
				dargs.Rect.Height = SeriesListBox.ItemHeight - 2;
				dargs.Index = Index;
				if (SeriesListBox.Items.get_Objects(Index) is TRtSeries) {
					((RtSeries.TRtSeries)(SeriesListBox.Items.get_Objects(Index))).DrawMergedItems(dargs);
				}
				captionRec.Angle = 0;
				captionRec.Align = RtRichLabel.TRtContentAlignment.TopLeft;
				// Dummy is used only for its font, which gives every caption the same font.
				captionRec.Font = Dummy.get_Font();
				captionRec.FColorOverride = RtGDI.Units.RtGDI.TColorToARGB(fontcolor);
				// Non-series rows, such as the placeholder, fall back to the item's own text.
				captionRec.Caption = (SeriesListBox.Items.get_Objects(Index) is TRtSeries) ? ((TRtSeries)(SeriesListBox.Items.get_Objects(Index))).ToString() : SeriesListBox.Items[Index];
				captionRec.X = (float)(Rect.Left + 50);
				captionRec.Y = (float)(Rect.Top + 3);
				captionRec.PaintGr(grr);
			} finally {
				Borland.Delphi.TObjectHelper.Free(grr);
			}
		}
		/// <summary>
		/// Records which item was pressed and, if a drag is not already armed, arms one with a
		/// 3x3-pixel box around the press point. A press on empty space (index -1) arms nothing.
		/// </summary>
		public void SeriesListBoxMouseDown(object Sender, Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y) {
			Borland.Vcl.TPoint cp = default(Borland.Vcl.TPoint);
			cp.X = X;
			cp.Y = Y;
			FDragStartIdx = SeriesListBox.ItemAtPos(cp, true);
			if (FDragStartIdx >= 0) {
				FDragOverIdx = FDragStartIdx;
				if (FDragRect.Right == 0) {
					FDragRect.Left = X - 1;
					FDragRect.Right = X + 1;
					FDragRect.Top = Y - 1;
					FDragRect.Bottom = Y + 1;
				}
			}
		}
		/// <summary>
		/// Acts only while the left button alone is held. Before a drag starts, it turns the drag
		/// on once the mouse leaves the small press box. During a drag, it tracks the item under
		/// the mouse and repaints the list when that item changes.
		/// </summary>
		public void SeriesListBoxMouseMove(object Sender, Borland.Vcl.TShiftState Shift, int X, int Y) {
			int i;
			Borland.Vcl.TPoint cp = default(Borland.Vcl.TPoint);
			if (((System.Int32)(Shift)) == ((System.Int32)(Borland.Vcl.TShiftState.ssLeft))) {
				if (FDragging) {
					cp.X = X;
					cp.Y = Y;
					i = SeriesListBox.ItemAtPos(cp, true);
					if (i >= 0 && i != FDragOverIdx) {
						FDragOverIdx = i;
						SeriesListBox.Invalidate();
					}
					// One cursor is shown while over the starting item or outside the list, and a
					// different one while over another item.
					if ((FDragOverIdx == FDragStartIdx)) {
						SeriesListBox.Cursor = ((Borland.Vcl.TCursor)((Borland.Vcl.TCursor)(-18)));
					} else {
						SeriesListBox.Cursor = ((Borland.Vcl.TCursor)((Borland.Vcl.TCursor)(-7)));
					}
					if (X < 0 || X > SeriesListBox.Width || Y < 0 || Y > SeriesListBox.Height) {
						SeriesListBox.Cursor = ((Borland.Vcl.TCursor)((Borland.Vcl.TCursor)(-18)));
					}
				} else if (FDragRect.Right != 0) {
					if (X < FDragRect.Left || X > FDragRect.Right || Y < FDragRect.Top || Y > FDragRect.Bottom) {
						FDragging = true;
					}
				}
			}
		}
		/// <summary>
		/// Always ends the drag and disarms the press box. It moves the dragged item only if the
		/// mouse is released inside the list bounds over a different item, so releasing outside the
		/// list cancels the drag.
		/// </summary>
		public void SeriesListBoxMouseUp(object Sender, Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y) {
			if (FDragging) {
				SeriesListBox.Cursor = ((Borland.Vcl.TCursor)0);
				FDragRect.Left = 0;
				FDragRect.Top = 0;
				FDragRect.Right = 0;
				FDragRect.Bottom = 0;
				FDragging = false;
				if ((FDragStartIdx != FDragOverIdx) && (X >= 0 && X <= SeriesListBox.Width && Y >= 0 && Y <= SeriesListBox.Height)) {
					SeriesListBox.Items.Move(FDragStartIdx, FDragOverIdx);
					SeriesListBox.ItemIndex = FDragOverIdx;
				}
			}
		}
		/// <summary>
		/// Rebuilds the list box from Value and also resets the drag state. Items named in FOrder
		/// come first, in that order, and only if they are still in Value; every other item of
		/// Value is then appended in its own order. Row height is the larger of 20 and
		/// PointSymbol.Size + 4 over all point series, rounded, so a symbol size of 22 gives rows
		/// of 26. An empty Value shows a placeholder and disables the toolbar.
		/// </summary>
		internal void SetList(Borland.Vcl.TList Value) {
			int i, i0;
			System.ComponentModel.Component cp = default(System.ComponentModel.Component);
			int maxItemHeight;
			maxItemHeight = 20;
			FDragRect.Left = 0;
			FDragRect.Top = 0;
			FDragRect.Right = 0;
			FDragRect.Bottom = 0;
			FList = Value;
			SeriesListBox.Items.Clear();
			if (Value.Count > 0) {
				if (FOrder != null) {
					for (i = 0, i0 = FOrder.Count - 1; i <= i0; i++) {
						cp = ((System.ComponentModel.Component)(RtIO.Units.RtIO.GetComponentFromRef((FOrder[i]))));
						if (Value.IndexOf(cp) >= 0) {
							SeriesListBox.Items.AddObject("", cp);
						}
					}
				}
				for (i = 0, i0 = Value.Count - 1; i <= i0; i++) {
					if (SeriesListBox.Items.IndexOfObject(((System.ComponentModel.Component)(Value[i]))) < 0) {
						SeriesListBox.Items.AddObject("", ((System.ComponentModel.Component)(Value[i])));
					}
				}
				for (i = 0, i0 = SeriesListBox.Items.Count - 1; i <= i0; i++) {
					if (SeriesListBox.Items.get_Objects(i) is TRtPointSeries) {
						if (checked((((TRtPointSeries)(SeriesListBox.Items.get_Objects(i))).PointSymbol.Size + 4)) > maxItemHeight) {
							maxItemHeight = (int)Math.Round(checked((((TRtPointSeries)(SeriesListBox.Items.get_Objects(i))).PointSymbol.Size + 4)));
						}
					}
				}
				SeriesListBox.ItemHeight = maxItemHeight;
				SeriesListBox.ItemIndex = 0;
				ToolBar1.Enabled = true;
			} else {
				SeriesListBox.Items.Add("No series available");
				ToolBar1.Enabled = false;
			}
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public Borland.Vcl.TList List { set { SetList(value); } }
		[System.ComponentModel.BrowsableAttribute(false)]
		public Borland.Vcl.TStrings Order { get { Borland.Vcl.TStrings _order; _order = FOrder; return _order; } set { FOrder = value; } }
		/// <summary>
		/// Forces the class constructor of the RtLegendOrder unit class to run before this form is
		/// used.
		/// </summary>
		static TLegendOrderForm() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtLegendOrder.Units.RtLegendOrder).TypeHandle);
		}
		public TLegendOrderForm(System.ComponentModel.Component AOwner) : base(AOwner) {
		}
		/// <summary>
		/// The CreateNew-style constructor, which passes its arguments straight to the base form.
		/// </summary>
		[Borland.Delphi.TIdentifier("CreateNew")]
		public TLegendOrderForm(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.__n42ae3995bb5a27f8201ec102)0)] Borland.Vcl.__n42ae3995bb5a27f8201ec102 AReserved) : base(AOwner, Dummy, AReserved) {
		}
	} // end of TLegendOrderForm
} // end of namespace RtLegendOrder
