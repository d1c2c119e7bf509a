/*
 * Modal editor for a fill palette, shown as an owner-drawn list whose item objects are
 * TRtFillSettings. Selecting an item loads its style and colours into the pickers. Picker changes
 * write back into that same object, with FCanSet guarding the writes. Items can be reordered by
 * the toolbar buttons or by dragging with the mouse. The Palette getter returns fresh copies owned
 * by Application, while the form frees the list's own objects in FormDestroy.
 */
namespace RtFillPaletteEditor
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using RtAreaStylesList;
	using RtColorPicker;
	using RtLegend;
	using RtPieDonut;
	using Borland.Delphi;
	using Borland.Vcl;

	#region Forms, Interfaces and Event delegates

	[TUnitName("RtFillPaletteEditor")]
	public partial class TFillPaletteForm : TForm
	{
		public TListBox PaletteList;
		public TImageList ImageList1;
		public TLabel Label1;
		public TToolBar ToolBar1;
		public TToolButton TopButton;
		public TToolButton UpButton;
		public TToolButton DnButton;
		public TToolButton BottomButton;
		public TToolButton DeleteButton;
		public TToolButton AddButton;
		public TToolButton ToolButton3;
		public TRtAreaStylesList AreaStylesList;
		public TRtColorPickCombo ForeColorPick;
		public TRtColorPickCombo BackColorPick;
		public TBitBtn OKBtn;
		public TBitBtn CancelBtn;
		public TLabel Label2;
		/// <summary>
		/// True only after the pointer has left FDragRect with the left button held following a
		/// press on an item.
		/// </summary>
		internal bool FDragging;
		/// <summary>
		/// False while PaletteListClick loads controls, so change events raised by those
		/// assignments do not write back.
		/// </summary>
		internal bool FCanSet;
		internal int FDragStartIdx;
		internal int FDragOverIdx;
		/// <summary>
		/// A small box around the press point; Right == 0 means no press is pending.
		/// </summary>
		internal TRect FDragRect;
		/// <summary>
		/// The list object that the pickers currently edit, set by PaletteListClick.
		/// </summary>
		internal RtPieDonut.TRtFillSettings FSelectedItem;
		
		[BrowsableAttribute(false)]
		public TRtFillPalette Palette
		{
			get
			{
				return GetFillPalette();
			}
			set { SetFillPalette(value); }
		}
		
		/// <summary>
		/// Wraps the list canvas's HDC in a GDI+ Graphics and frees it in finally. While dragging,
		/// the drag source is highlighted instead of the selected item.
		/// </summary>
		public void PaletteListDrawItem(TWinControl Control, int Index, TRect Rect, TOwnerDrawState State)
		{
			System.Drawing.Graphics g = System.Drawing.Graphics.FromHdc((IntPtr)this.PaletteList.Canvas.Handle);
			try
			{
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
				if (this.FDragging)
				{
					if (Index == this.FDragStartIdx) this.PaletteList.Canvas.Brush.Color = TColor.clHighlight;
					else this.PaletteList.Canvas.Brush.Color = this.PaletteList.Color;
				}
				else
				{
					if ((State & TOwnerDrawState.odSelected) != 0)
						this.PaletteList.Canvas.Brush.Color = TColor.clHighlight;
					else this.PaletteList.Canvas.Brush.Color = this.PaletteList.Color;
				}
				this.PaletteList.Canvas.FillRect(Rect);
				if ((Index >= 0) && (Index < this.PaletteList.Count))
				{
					RtLegend.TRtLegendItemDrawArgs args = new RtLegend.TRtLegendItemDrawArgs();
					args.Graphics = g;
					// Insets the item rectangle. For example, Left 0, Right 100, Top 20, Bottom 40
					// gives X 3, Y 21, width 92, height 17.
					args.Rect.Y = Rect.Top+1;
					args.Rect.X = Rect.Left+3;
					args.Rect.Width = Rect.Right-Rect.Left-8;
					args.Rect.Height = Rect.Bottom-Rect.Top-3;
					args.Index = Index;
					((TRtFillSettings)this.PaletteList.Items.get_Objects(Index)).DrawListItem(args);
				}
			}
			finally
			{
				TObjectHelper.Free(g);
			}
		}
		
		/// <summary>
		/// Walks backwards and frees each item's settings object, because the list, not the items
		/// collection, holds ownership of them.
		/// </summary>
		public void FormDestroy(Object Sender)
		{
			for (int Idx = this.PaletteList.Count-1; Idx >= 0; Idx--)
			{
				(this.PaletteList.Items.get_Objects(Idx) as TRtFillSettings).Free();
			}
		}
		
		/// <summary>
		/// Records the pressed item. For example, a press at (50,30) gives a drag box of 49..51 by
		/// 29..31. The box is only set when none is pending.
		/// </summary>
		public void PaletteListMouseDown(Object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			TPoint pt = new TPoint();
			pt.X = X;
			pt.Y = Y;
			this.FDragStartIdx = this.PaletteList.ItemAtPos(pt, true);
			if (this.FDragStartIdx >= 0)
			{
				this.FDragOverIdx = this.FDragStartIdx;
				if (this.FDragRect.Right == 0)
				{
					this.FDragRect.Left = X-1;
					this.FDragRect.Right = X+1;
					this.FDragRect.Top = Y-1;
					this.FDragRect.Bottom = Y+1;
				}
			}
		}
		
		public void PaletteListMouseMove(Object Sender, TShiftState Shift, int X, int Y)
		{
			// Exact equality means the left button alone with no modifier keys; any other
			// combination is ignored.
			if (Shift == TShiftState.ssLeft)
			{
				if (this.FDragging)
				{
					int Idx;
					TPoint pt = new TPoint();
					pt.X = X;
					pt.Y = Y;
					Idx = this.PaletteList.ItemAtPos(pt, true);
					if ((Idx >= 0) && (Idx != this.FDragOverIdx))
					{
						this.FDragOverIdx = Idx;
						this.PaletteList.Invalidate();
					}
					if (this.FDragOverIdx == this.FDragStartIdx)
						this.PaletteList.Cursor = TCursor.crNo;
					else this.PaletteList.Cursor = TCursor.crSizeNS;
					// Outside the list bounds a drop would be refused on mouse up, so the cursor
					// shows crNo.
					if ((X < 0) || (X > this.PaletteList.Width) || (Y < 0) || (Y > this.PaletteList.Height))
					{
						this.PaletteList.Cursor = TCursor.crNo;
					}
				}
				else if (this.FDragRect.Right != 0)
				{
					// Dragging starts once the pointer leaves the box; in the example above,
					// moving to X 52 starts it.
					if ((X < this.FDragRect.Left) || (X > this.FDragRect.Right) || (Y < this.FDragRect.Top) || (Y > this.FDragRect.Bottom)) this.FDragging = true;
				}
			}
		}
		
		/// <summary>
		/// Clears the drag box on every release, so the next press can set it again.
		/// </summary>
		public void PaletteListMouseUp(Object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			this.FDragRect.Left = 0;
			this.FDragRect.Top = 0;
			this.FDragRect.Right = 0;
			this.FDragRect.Bottom = 0;
			if (this.FDragging)
			{
				this.PaletteList.Cursor = TCursor.crDefault;
				this.FDragging = false;
				// A drop moves the item only onto a different index and only inside the list.
				// PaletteListClick then reloads the pickers for the moved item.
				if ((this.FDragStartIdx != this.FDragOverIdx) && (X >= 0) && (X <= this.PaletteList.Width) && (Y >= 0) && (Y <= this.PaletteList.Height))
				{
					this.PaletteList.Items.Move(this.FDragStartIdx, this.FDragOverIdx);
					this.PaletteList.ItemIndex = this.FDragOverIdx;
					this.PaletteListClick(this);
				}
			}
		}
		
		public void TopButtonClick(Object Sender)
		{
			int Idx;
			Idx = this.PaletteList.ItemIndex;
			if (Idx > 0)
			{
				this.PaletteList.Items.Move(Idx, 0);
				this.PaletteList.ItemIndex = 0;
			}
		}
		
		public void UpButtonClick(Object Sender)
		{
			int Idx;
			Idx = this.PaletteList.ItemIndex;
			if (Idx > 0)
			{
				this.PaletteList.Items.Move(Idx, Idx-1);
				this.PaletteList.ItemIndex = Idx-1;
			}
		}
		
		public void DnButtonClick(Object Sender)
		{
			int Idx;
			Idx = this.PaletteList.ItemIndex;
			// Requires a selection that is not already last; the bottom button applies the same
			// guard.
			if ((Idx >= 0) && (Idx < this.PaletteList.Items.Count-1))
			{
				this.PaletteList.Items.Move(Idx, Idx+1);
				this.PaletteList.ItemIndex = Idx+1;
			}
		}
		
		public void BottomButtonClick(Object Sender)
		{
			int Idx;
			Idx = this.PaletteList.ItemIndex;
			if ((Idx >= 0) && (Idx < this.PaletteList.Items.Count-1))
			{
				this.PaletteList.Items.Move(Idx, this.PaletteList.Items.Count-1);
				this.PaletteList.ItemIndex = this.PaletteList.Items.Count-1;
			}
		}
		
		public void DeleteButtonClick(Object Sender)
		{
			int Idx;
			Idx = this.PaletteList.ItemIndex;
			if (Idx >= 0)
			{
				(this.PaletteList.Items.get_Objects(Idx) as TRtFillSettings).Free();
				this.PaletteList.DeleteSelected();
				// Keeps the same index if an item slid into it; otherwise it selects the new last
				// item.
				if (Idx < this.PaletteList.Count) this.PaletteList.ItemIndex = Idx;
				else if (this.PaletteList.Count > 0) this.PaletteList.ItemIndex = Idx-1;
				this.PaletteListClick(this);
			}
		}
		
		public void PaletteListClick(Object Sender)
		{
			if (this.PaletteList.ItemIndex >= 0)
			{
				this.FCanSet = false;
				this.FSelectedItem = (this.PaletteList.Items.get_Objects(this.PaletteList.ItemIndex) as RtPieDonut.TRtFillSettings);
				this.AreaStylesList.AreaStyle = this.FSelectedItem.AreaStyle;
				this.AreaStylesList.AreaForeColor = this.FSelectedItem.ForeColor;
				this.AreaStylesList.AreaBackColor = this.FSelectedItem.BackColor;
				this.ForeColorPick.ActiveColor = this.FSelectedItem.ForeColor;
				this.BackColorPick.ActiveColor = this.FSelectedItem.BackColor;
				this.FCanSet = true;
			}
		}
		
		/// <summary>
		/// Updates both the selected item and the style list's preview colour.
		/// </summary>
		public void ForeColorPickChanged(Object Sender)
		{
			if (this.FCanSet)
			{
				this.FSelectedItem.ForeColor = this.ForeColorPick.ActiveColor;
				this.AreaStylesList.AreaForeColor = this.ForeColorPick.ActiveColor;
			}
		}
		
		public void BackColorPickChanged(Object Sender)
		{
			if (this.FCanSet)
			{
				this.FSelectedItem.BackColor = this.BackColorPick.ActiveColor;
				this.AreaStylesList.AreaBackColor = this.BackColorPick.ActiveColor;
			}
		}
		
		public void AreaStylesListValueChanged(Object Sender)
		{
			if (this.FCanSet)
			{
				this.FSelectedItem.AreaStyle = this.AreaStylesList.AreaStyle;
			}
		}
		
		/// <summary>
		/// Returns deep copies created with a null owner and copied by Assign into a palette owned
		/// by Application. The result stays valid after FormDestroy frees the originals.
		/// </summary>
		internal TRtFillPalette GetFillPalette()
		{
			TRtFillSettings NewFill;
			TRtFillPalette __result;
			__result = new TRtFillPalette(Borland.Vcl.Units.Forms.Application);
			for (int Idx = 0; Idx < this.PaletteList.Count; Idx++)
			{
				NewFill = new TRtFillSettings(null);
				NewFill.Assign(this.PaletteList.Items.get_Objects(Idx) as TRtFillSettings);
				__result.Add(NewFill);
			}
			return __result;
		}
		
		public TFillPaletteForm(System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
		}
		
		static TFillPaletteForm()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtFillPaletteEditor.Units.RtFillPaletteEditor).TypeHandle);
		}
		
		[TIdentifier("CreateNew")]
		public TFillPaletteForm(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In][DefaultParameterValue((__n42ae3995bb5a27f8201ec102)(0))] __n42ae3995bb5a27f8201ec102 h)
			: base(AOwner, Dummy, h)
		{
		}
	}
	#endregion
}
