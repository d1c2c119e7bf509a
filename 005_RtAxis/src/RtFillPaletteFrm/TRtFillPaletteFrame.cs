 /*
  * Edits a fill palette shown as an owner-drawn list, where each row is painted by the palette
  * entry at the same index. Clicking a row copies that entry's area style and fore and back colors
  * into AreaStylesList and the two color pickers, and their change events write edits back into
  * the same entry. Toolbar buttons and a mouse drag reorder or delete entries by calling Move or
  * Delete on the palette and then fixing ItemIndex. FCanSet gates the write-back handlers, so
  * loading the editors does not feed their own change events back into the entry. Assigning
  * Palette rebuilds the rows and selects the first entry.
  */
 using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using RtPieDonut;
using RtAreaStylesList;
using RtColorPicker;
using RtLegend;
namespace RtFillPaletteFrm
{
	[TUnitName("RtFillPaletteFrm")]
	public partial class TRtFillPaletteFrame : TFrame
	{
		public TImageList FillSelectArrowImages;
		public TLabel Label1;
		public TLabel Label2;
		public TListBox PaletteList;
		public TToolBar ToolBar1;
		public TToolButton TopButton;
		public TToolButton UpButton;
		public TToolButton DnButton;
		public TToolButton BottomButton;
		public TToolButton ToolButton3;
		public TToolButton DeleteButton;
		public TToolButton AddButton;
		public TRtAreaStylesList AreaStylesList;
		public TRtColorPickCombo ForeColorPick;
		public TRtColorPickCombo BackColorPick;
		/// <summary>
		/// Becomes true only after the pointer, with the left button held, leaves the small press
		/// area recorded on mouse down; mouse up clears it.
		/// </summary>
		internal bool FDragging;
		/// <summary>
		/// While false, the color and style change handlers ignore events; PaletteListClick lowers
		/// it while it copies an entry into the editors.
		/// </summary>
		internal bool FCanSet;
		internal int FDragStartIdx;
		internal int FDragOverIdx;
		/// <summary>
		/// Press area around the mouse-down point; Right == 0 marks it as unset, so MouseDown
		/// records a new one only when none is pending.
		/// </summary>
		internal TRect FDragRect;
		internal TRtFillPalette FFillPalette;
		/// <summary>
		/// Entry that the color and style editors write into; set by PaletteListClick.
		/// </summary>
		internal TRtFillSettings FSelectedItem;
		public void PaletteListDrawItem(TWinControl Control, int Index, TRect Rect, TOwnerDrawState State) {
			// Drawing surface over the list canvas's device context, handed to the entry's own
			// drawing and freed in finally even if drawing throws.
			Graphics graphics = Graphics.FromHdc((IntPtr)PaletteList.Canvas.Handle);
graphics.SmoothingMode=SmoothingMode.HighQuality;
			TColor color;
TRtLegendItemDrawArgs drawArgs = default(TRtLegendItemDrawArgs);
			try
			{
				// During a drag the source row is painted in the highlight color instead of the
				// selected row, so the row being moved stays marked while the pointer travels.
				if (FDragging)
				{
					if (Index == FDragStartIdx)
					{
						color = (TColor)(-16777203);
					}
					else
					{
						color = PaletteList.Color;
					}
				}
				else
				{
					if ((State & TOwnerDrawState.odSelected) != 0)
					{
						color = (TColor)(-16777203);
					}
					else
					{
						color = PaletteList.Color;
					}
				}
				PaletteList.Canvas.Brush.Color = color;
				PaletteList.Canvas.FillRect(Rect);
				if (Index >= 0 && Index < PaletteList.Count)
				{
					drawArgs.Graphics = graphics;
					// The entry is drawn inside the row inset by 3 left, 1 top, 5 right and 2
					// bottom; a row Left 0, Top 20, Right 120, Bottom 40 gives X 3, Y 21, Width
					// 112, Height 17.
					drawArgs.Rect.Y = Rect.Top + 1;
					drawArgs.Rect.X = Rect.Left + 3;
					drawArgs.Rect.Width = Rect.Right - Rect.Left - 8;
					drawArgs.Rect.Height = Rect.Bottom - Rect.Top - 3;
					drawArgs.Index = Index;
					// Rows carry no data of their own, so the list's item count must stay equal to
					// the palette's count for every index to reach an entry.
					FFillPalette[Index].DrawListItem(drawArgs);
				}
			}
			finally
			{
				TObjectHelper.Free(graphics);
			}
		}

		public void PaletteListClick(object Sender) {
			if (PaletteList.ItemIndex >= 0)
			{
				// Lowered because the assignments below fire the editors' change events, which
				// would otherwise write the same values straight back into the entry.
				FCanSet = false;
				FSelectedItem = FFillPalette[PaletteList.ItemIndex];
				AreaStylesList.AreaStyle = FSelectedItem.AreaStyle;
				AreaStylesList.AreaForeColor = FSelectedItem.ForeColor;
				AreaStylesList.AreaBackColor = FSelectedItem.BackColor;
				ForeColorPick.ActiveColor = FSelectedItem.ForeColor;
				BackColorPick.ActiveColor = FSelectedItem.BackColor;
				FCanSet = true;
			}
		}

		public void PaletteListMouseDown(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y) {
			TPoint point = default(TPoint);
			point.X = X;
			point.Y = Y;
			// With true, ItemAtPos returns -1 for a point below the last row, so a press on empty
			// space starts no drag.
			FDragStartIdx = PaletteList.ItemAtPos(point, true);
			if (FDragStartIdx >= 0)
			{
				FDragOverIdx = FDragStartIdx;
				if (FDragRect.Right == 0)
				{
					// Records a box 1 pixel each side of the press; pressing at (50, 10) gives
					// 49..51 by 9..11, so a later move to (52, 10) starts the drag.
					FDragRect.Left = X - 1;
					FDragRect.Right = X + 1;
					FDragRect.Top = Y - 1;
					FDragRect.Bottom = Y + 1;
				}
			}
		}

		public void PaletteListMouseMove(object Sender, TShiftState Shift, int X, int Y) {
			// Reacts only when the left button is held with no modifier keys, since the shift
			// state must equal ssLeft exactly.
			if (Shift == TShiftState.ssLeft)
			{
				if (FDragging)
				{
					int itemAtPos;
					TPoint point = default(TPoint);
					point.X = X;
					point.Y = Y;
					itemAtPos = PaletteList.ItemAtPos(point, true);
					// Repaints only when the hovered row changes; moving over empty space keeps
					// the last hovered row as the drop target.
					if (itemAtPos >= 0 && itemAtPos != FDragOverIdx)
					{
						FDragOverIdx = itemAtPos;
						PaletteList.Invalidate();
					}
					if (FDragOverIdx == FDragStartIdx)
					{
						PaletteList.Cursor = (TCursor)(-18);
					}
					else
					{
						PaletteList.Cursor = (TCursor)(-7);
					}
					// Outside the list's bounds the cursor is the same as over the source row,
					// matching MouseUp, which ignores a drop there.
					if (X < 0 || X > PaletteList.Width || Y < 0 || Y > PaletteList.Height)
					{
						PaletteList.Cursor = (TCursor)(-18);
					}
				}
				else
				{
					if (FDragRect.Right != 0)
					{
						if (X < FDragRect.Left || X > FDragRect.Right || Y < FDragRect.Top || Y > FDragRect.Bottom)
						{
							FDragging = true;
						}
					}
				}
			}
		}

		public void PaletteListMouseUp(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y) {
			// Clearing Right marks the press area unset even when no drag began, so the next
			// MouseDown records a fresh one.
			FDragRect.Right = 0;
			if (FDragging)
			{
				PaletteList.Cursor = (TCursor)0;
				FDragRect.Left = 0;
				FDragRect.Top = 0;
				FDragRect.Right = 0;
				FDragRect.Bottom = 0;
				FDragging = false;
				// A drop on the source row or outside the list leaves the palette unchanged.
				if (FDragStartIdx != FDragOverIdx && X >= 0 && X <= PaletteList.Width && Y >= 0 && Y <= PaletteList.Height)
				{
					FFillPalette.Move(FDragStartIdx, FDragOverIdx);
					PaletteList.ItemIndex = FDragOverIdx;
					// Reloads the editors from the entry now at the drop index; the rows only need
					// repainting because every row holds the same placeholder text.
					PaletteListClick(this);
					PaletteList.Invalidate();
				}
			}
		}

		public void TopButtonClick(object Sender) {
			int itemIndex = PaletteList.ItemIndex;
			// Fails both for row 0 and for no selection (-1), so neither moves anything.
			if (itemIndex > 0)
			{
				FFillPalette.Move(itemIndex, 0);
				PaletteList.ItemIndex = 0;
				PaletteList.Invalidate();
			}
		}

		public void UpButtonClick(object Sender) {
			int itemIndex = PaletteList.ItemIndex;
			if (itemIndex > 0)
			{
				FFillPalette.Move(itemIndex, itemIndex - 1);
				PaletteList.ItemIndex = itemIndex - 1;
			}
		}

		public void DnButtonClick(object Sender) {
			int itemIndex = PaletteList.ItemIndex;
			// Excludes the last row, which cannot move down, and no selection (-1).
			if (itemIndex >= 0 && itemIndex < PaletteList.Items.Count - 1)
			{
				FFillPalette.Move(itemIndex, itemIndex + 1);
				PaletteList.ItemIndex = itemIndex + 1;
			}
		}

		public void BottomButtonClick(object Sender) {
			int itemIndex = PaletteList.ItemIndex;
			if (itemIndex >= 0 && itemIndex < PaletteList.Items.Count - 1)
			{
				FFillPalette.Move(itemIndex, PaletteList.Items.Count - 1);
				PaletteList.ItemIndex = PaletteList.Items.Count - 1;
				PaletteList.Invalidate();
			}
		}

		public void DeleteButtonClick(object Sender) {
			int itemIndex = PaletteList.ItemIndex;
			if (itemIndex >= 0)
			{
				// Palette and list both lose the row so their counts stay equal; the selection
				// then stays on the same index, or moves back one when the last row was removed,
				// so deleting index 4 of 5 selects 3.
				FFillPalette.Delete(itemIndex);
				PaletteList.DeleteSelected();
				if (itemIndex < PaletteList.Count)
				{
					PaletteList.ItemIndex = itemIndex;
				}
				else
				{
					if (PaletteList.Count > 0)
					{
						PaletteList.ItemIndex = itemIndex - 1;
					}
				}
				// PaletteListClick raises FCanSet again only when a row is selected, so after
				// deleting the only entry it stays false and editor changes are ignored.
				FCanSet = false;
				PaletteListClick(this);
			}
		}

		public void ForeColorPickChanged(object Sender) {
			if (FCanSet)
			{
				FSelectedItem.ForeColor = ForeColorPick.ActiveColor;
				// The style list's preview follows the new color, and the repaint shows it in the
				// palette row.
				AreaStylesList.AreaForeColor = ForeColorPick.ActiveColor;
				PaletteList.Invalidate();
			}
		}

		public void BackColorPickChanged(object Sender) {
			if (FCanSet)
			{
				FSelectedItem.BackColor = BackColorPick.ActiveColor;
				AreaStylesList.AreaBackColor = BackColorPick.ActiveColor;
				PaletteList.Invalidate();
			}
		}

		public void AreaStylesListValueChanged(object Sender) {
			if (FCanSet)
			{
				FSelectedItem.AreaStyle = AreaStylesList.AreaStyle;
				PaletteList.Invalidate();
			}
		}

		internal void SetFillPalette(TRtFillPalette Value) {
			int I;
			FFillPalette = Value;
			PaletteList.Clear();
			if (Value != null)
			{
				for (I = 0; I <= Value.Count - 1; I++)
				{
					// One placeholder string per entry; PaletteListDrawItem never reads the row
					// text, so only the count matters.
					PaletteList.Items.Add("1");
				}
			}
			// A null or empty palette leaves no selection and the editors keep their previous
			// values.
			if (PaletteList.Count > 0)
			{
				PaletteList.ItemIndex = 0;
				PaletteListClick(this);
			}
		}

		public TRtFillPaletteFrame(Component AOwner) : base(AOwner)
		{
			int I;
			// At design time, each TRtFillPalette found among the owner's components triggers an
			// assignment to Palette, so the last assignment stands.
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 && AOwner != null)
			{
				for (I = 0; I <= TComponentHelper.get_ComponentCount(TComponentHelper.get_Owner(this)) - 1; I++)
				{
					if (TComponentHelper.get_Components(TComponentHelper.get_Owner(this), I) is TRtFillPalette)
					{
						TRtFillPalette paletteComp = (TRtFillPalette)TComponentHelper.get_Components(TComponentHelper.get_Owner(this), I);
						this.Palette = (TRtFillPalette)TComponentHelper.get_Components(TComponentHelper.get_Owner(paletteComp), I);
					}
				}
			}
		}

		[Browsable(true)]
		public TRtFillPalette Palette
		{
			set
			{
				// Goes through SetFillPalette so the list rows and editors are rebuilt on every
				// assignment, even of the same palette.
				SetFillPalette(value);
			}
			get
			{
				TRtFillPalette result;
				result = FFillPalette;
				return result;
			}
		}

		#region initialization
		static TRtFillPaletteFrame()
		{
			// Runs the unit's class constructor before the frame type is first used.
			RuntimeHelpers.RunClassConstructor(typeof(global::RtFillPaletteFrm.Units.RtFillPaletteFrm).TypeHandle);
		}
		#endregion
	}
}
