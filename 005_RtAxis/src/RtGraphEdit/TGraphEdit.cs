/*
 * Edits the settings of a TRtGraph2D through its axes, series, legends and graph pages. Assigning
 * Graph runs SetGraphProperties, which rebuilds the extra tab sheets, attaches the form to an undo
 * stack and calls UpdateCombos to fill the axis and series lists. Clicking a list entry hands the
 * axis or series to its settings frame. Reordering series rewrites their Layer through
 * UpdateLayers. Undo, redo and form activation call UpdateControls to refresh whichever page is
 * active. FCanSet is cleared while the form writes into its own controls, so change handlers that
 * check it do not write those values back to the graph.
 */
namespace RtGraphEdit
{
	using RtAxis;
	using RtAxisSettingsFrm;
	using RtCaptionEdit;
	using RtColorPicker;
	using RtGraph2D;
	using RtGraphSettingsFrm;
	using RtLegend;
	using RtLegendSettingsFrm;
	using RtRichLabel;
	using RtSeries;
	using RtSeriesSettingsFrm;
	using RtUndoButtons;
	using RtUndoStack;
	using RtVectors;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Text;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	using Borland.Vcl;
	using Borland.Vcl.Units;

	[TUnitNameAttribute("RtGraphEdit")]
	public partial class TGraphEdit : TForm
	{
		public TPopupMenu AxisMenu;
		public TPopupMenu SeriesMenu;
		public TMenuItem AxLeft;
		public TMenuItem AxRight;
		public TMenuItem AxTop;
		public TMenuItem AxBottom;
		public TMenuItem AddLine;
		public TMenuItem AddPointSymbols;
		public TMenuItem N4;
		public TMenuItem AddErrorSymbols;
		public TMenuItem AddBars;
		public TMenuItem AddArrows;
		public TMenuItem AddBubbles;
		public TMenuItem N1;
		public TMenuItem AddOHLC;
		public TMenuItem AddCandleStick;
		public TMenuItem N2;
		public TMenuItem AddLinearRegression;
		public TMenuItem AddPolynomial;
		public TMenuItem AddFit;
		public TMenuItem N3;
		public TMenuItem AddMovingAverage;
		public TMenuItem AddInterpolation;
		public TMenuItem AddDifferential;
		public TMenuItem AddIntegral;
		public TPageControl SettingsTab;
		public TTabSheet AxesPage;
		public TTabSheet SeriesPage;
		public TPanel AxisTopPanel;
		public TCheckBox ZeroOriginCheck;
		public TListBox AxesList;
		public TRtRichLabel AxAlterLab;
		public TPanel SeriesSelectPanel;
		public TListBox SeriesListBox;
		public TLabel SelSeriesLab;
		public TRtRichLabel SerDetailLab;
		public TToolBar MoveSeriesToolBar;
		public TToolButton TopButton;
		public TToolButton UpButton;
		public TToolButton DownButton;
		public TToolButton BottomButton;
		public TApplicationEvents ApplicationEvents;
		public TStatusBar ErrorStatus;
		public TCoolBar CoolBar1;
		public TPanel SecondLineToolbarsPanel;
		public TToolBar DesignToolBar;
		public TToolButton AxisButton;
		public TToolButton SeriesButton;
		public TToolBar AddToolBar;
		public TToolButton AddVectorButton;
		public TToolButton AddLegendButton;
		public TToolBar UndolBar;
		public TRtUndoButton UndoBtn;
		public TRtRedoButton RedoBtn;
		public TToolBar StyleToolBar;
		public TToolButton BoldButton;
		public TToolButton ItalicButton;
		public TToolButton UnderlineButton;
		public TToolButton StrikeoutButton;
		public TToolButton SubscriptButton;
		public TToolButton SuperScriptButton;
		public TToolButton ToolButton1;
		public TRtColorPickCombo SelColorPick;
		public TComboBox FontsCombo;
		public TRtRichLabel AxSelectLab;
		public TImageList TopButtonImages;
		public TRtAxisSettingsFrame AxisSettingsFrame;
		public TRtSeriesSettingsFrame SeriesSettingsFrame;
		/// <summary>
		/// Designer mode: it shows the design toolbars, clears the undo history on a graph change
		/// and makes the lists scan every form and data module for vectors and series.
		/// </summary>
		internal bool FAsDesigner;
		/// <summary>
		/// Cleared while the form fills its own controls. ZeroOriginCheckClick, SelColorPickChanged
		/// and FormActivate act only while it is true.
		/// </summary>
		internal bool FCanSet;
		/// <summary>
		/// Becomes true once the pointer, with the button held, leaves the small box that
		/// SeriesListBoxMouseDown puts around the press point.
		/// </summary>
		internal bool FDragging;
		internal bool FExtendedAxisOptions;
		internal bool FExtendedBarLabelOptions;
		internal bool FInteractiveCalculationRanges;
		internal bool FShowOutliersSupport;
		internal bool FShowFitCovariance;
		internal bool FZoomScrollPanningOptions;
		/// <summary>
		/// List index the dragged series would move to; it keeps the last valid item under the
		/// pointer.
		/// </summary>
		internal int FDragOverIdx;
		/// <summary>
		/// List index of the item that was pressed, or -1 when the press hit no item.
		/// </summary>
		internal int FDragStartIdx;
		/// <summary>
		/// Box of plus or minus one pixel around the press point. A zero Right means no press is
		/// pending, which SeriesListBoxMouseMove checks before it starts a drag.
		/// </summary>
		internal TRect FDragRect;
		/// <summary>
		/// Graph being edited; it is null until Graph is assigned, and most methods return early or
		/// hide the tabs while it is null.
		/// </summary>
		internal TRtGraph2D FGraph;
		internal TRtAxis FSelectedAxis;
		internal TRtSeries FSelectedSeries;
		/// <summary>
		/// Either the graph's own undo stack or one created and owned by this form in
		/// SetGraphProperties; only the owned one is ever freed here.
		/// </summary>
		protected internal TRtUndoStack FUndoStack;
		/// <summary>
		/// Caption edit that the style buttons, color picker and font combo act on;
		/// ApplicationEventsIdle sets it whenever a caption edit has focus.
		/// </summary>
		internal TRtCaptionEdit FSelectedEdit;
		/// <summary>
		/// OnUndo and OnRedo handlers the stack had before this form hooked in. MyUndo and MyRedo
		/// call them after refreshing, and FormHide puts them back.
		/// </summary>
		internal TNotifyEvent mOldUndo;
		internal TNotifyEvent mOldRedo;

		/// <summary>
		/// Copies the formatting at the caption edit's selection into the style toolbar. FCanSet
		/// stays false meanwhile, so setting the color picker does not write the color back through
		/// SelColorPickChanged.
		/// </summary>
		public void CaptionEditSelectionChange(object Sender)
		{
			TRtCaptionEdit LEdit;
			LEdit = (TRtCaptionEdit)Sender;
			FCanSet = false;
			SelColorPick.AsTColor = LEdit.SelColor;
			// IndexOf returns -1 for a font name that is not installed, which leaves the combo
			// with no selection.
			FontsCombo.ItemIndex = FontsCombo.Items.IndexOf(LEdit.FontName);
			BoldButton.Down = LEdit.Bold;
			ItalicButton.Down = LEdit.Italic;
			UnderlineButton.Down = LEdit.Underline;
			StrikeoutButton.Down = LEdit.Strikeout;
			SubscriptButton.Down = LEdit.Subscript;
			SuperScriptButton.Down = LEdit.Superscript;
			FCanSet = true;
		}

		/// <summary>
		/// Owner-draw handler for axis entries in a combo box or list box. It paints the axis's
		/// ToString text as a rich caption with GDI+ on the control's canvas, using the font of
		/// AxSelectLab.
		/// </summary>
		public void AxisItemDraw(TWinControl Control, int Index, TRect Rect, TOwnerDrawState State)
		{
            TCanvas LCanvas = null;
            System.Drawing.Graphics LGraphics;
			TRtRichCaptionRec LCaption = new TRtRichCaptionRec();
			string LS = null;
			if (Control is TComboBox)
			{
                LCanvas = ((TCustomCombo)Control).Canvas;
				// Combo entries without an object, such as fixed text entries, show their own
				// string instead of an axis caption.
				if (((TComboBox)Control).Items.get_Objects(Index) == null)
				{
					LS = ((TComboBox)Control).Items.get_Strings(Index);
				}
				else
				{
					LS = (((TComboBox)Control).Items.get_Objects(Index) as TRtAxis).ToString();
				}
			}
			if (Control is TListBox)
			{
                LCanvas = ((TCustomListBox)Control).Canvas;
				LS = (((TListBox)Control).Items.get_Objects(Index) as TRtAxis).ToString();
			}
			Rectangle LRect = new Rectangle();
			// For any control other than a combo box or list box the canvas stays null and nothing
			// is drawn.
			if (LCanvas != null)
			{
				// The background is filled with the brush the canvas already holds, so selected
				// and normal entries keep their usual colors.
				LCanvas.FillRect(Rect);
				LRect.X = Rect.Left;
				LRect.Y = Rect.Top;
				LRect.Width = Rect.Right - Rect.Left;
				LRect.Height = Rect.Bottom - Rect.Top;
				// The GDI+ Graphics wraps the canvas device context. Clipping it to the item
				// rectangle keeps long captions from painting over neighbouring entries.
				LGraphics = System.Drawing.Graphics.FromHdc((IntPtr)LCanvas.Handle);
				LGraphics.SetClip(LRect, CombineMode.Replace);
				try
				{
					LCaption.Angle = 0F;
					LCaption.Align = TRtContentAlignment.TopLeft;
					LCaption.Font = AxSelectLab.get_Font();
					// The text color comes from the canvas font, so a selected entry is drawn in
					// the highlight text color the canvas was given.
					LCaption.FColorOverride = RtGDI.Units.RtGDI.TColorToARGB(LCanvas.Font.Color);
					LCaption.Caption = LS;
                    LCaption.X = checked((float)Rect.Left);
                    LCaption.Y = checked((float)Rect.Top);
					LCaption.PaintGr(LGraphics);
				}
				finally
				{
					TObjectHelper.Free(LGraphics);
				}
			}
		}

		/// <summary>
		/// Draws one series row: the background, a 46-pixel legend sample drawn by the series
		/// itself, and then its caption, which starts 50 pixels in and is centred vertically.
		/// </summary>
		public void SeriesItemDraw(TWinControl Control, int Index, TRect Rect, TOwnerDrawState State)
		{
			System.Drawing.Graphics LGraphics = System.Drawing.Graphics.FromHdc((IntPtr)((TCustomListBox)(Control as TListBox)).Canvas.Handle);
			LGraphics.SmoothingMode = SmoothingMode.AntiAlias;
			TColor LCol;
			TColor LTextCol;
			try
			{
				// During a drag the dragged row alone stays highlighted, whatever selection state
				// the list box reports.
				if (FDragging)
				{
					if (Index == FDragStartIdx)
					{
						LCol = TColor.clHighlight;
						LTextCol = TColor.clHighlightText;
					}
					else
					{
						LCol = ((TListBox)(Control as TListBox)).Color;
						LTextCol = ((TListBox)(Control as TListBox)).Font.Color;
					}
				}
				else
				{
					if ((State & TOwnerDrawState.odSelected) != 0)
					{
						LCol = TColor.clHighlight;
						LTextCol = TColor.clHighlightText;
					}
					else
					{
						LCol = ((TListBox)(Control as TListBox)).Color;
						LTextCol = ((TListBox)(Control as TListBox)).Font.Color;
					}
				}
				((TCustomListBox)(Control as TListBox)).Canvas.Brush.Color = LCol;
				((TCustomListBox)(Control as TListBox)).Canvas.FillRect(Rect);
				TRtLegendItemDrawArgs LArg = new TRtLegendItemDrawArgs();
				LArg.Graphics = LGraphics;
				// Sample box example: with ItemHeight 20 and an item at Left 0, Top 40, the sample
				// covers x 2 to 48 and y 41 to 58, which is 46 by 17 pixels.
				LArg.Rect.Y = Rect.Top + 1;
				LArg.Rect.X = Rect.Left + 2;
				LArg.Rect.Width = 46;
				LArg.Rect.Height = ((TListBox)(Control as TListBox)).ItemHeight - 3;
				LArg.Index = Index;
				((TRtSeries)((TListBox)(Control as TListBox)).Items.get_Objects(Index)).DrawListItem(LArg);
				Rectangle LRect = new Rectangle();
				LRect.X = Rect.Left;
				LRect.Y = Rect.Top;
				LRect.Width = Rect.Right - Rect.Left;
				LRect.Height = Rect.Bottom - Rect.Top;
				// The clip is set after the legend sample is drawn, so it limits only the caption
				// painted below.
				LGraphics.SetClip(LRect, CombineMode.Replace);
				TRtRichCaptionRec LCaption = new TRtRichCaptionRec();
				LCaption.Angle = 0F;
				LCaption.Align = TRtContentAlignment.MiddleLeft;
				LCaption.Font = AxSelectLab.get_Font();
				LCaption.FColorOverride = RtGDI.Units.RtGDI.TColorToARGB(LTextCol);
				LCaption.Caption = (((TListBox)(Control as TListBox)).Items.get_Objects(Index) as TRtSeries).ToString();
				LCaption.X = checked((float)(Rect.Left + 50));
				// Vertical centre example: Top 40 and Bottom 60 give Y 50.0, and MiddleLeft
				// alignment centres the text on that line.
				LCaption.Y = checked((float)((Rect.Top + Rect.Bottom) / 2.0));
				LCaption.PaintGr(LGraphics);
			}
			finally
			{
				TObjectHelper.Free(LGraphics);
			}
		}

		/// <summary>
		/// Records the pressed item and, if no drag is running, arms the drag box. ItemAtPos with
		/// true returns -1 below the last item, which leaves the drag unarmed.
		/// </summary>
		public void SeriesListBoxMouseDown(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			TPoint P;
			P.X = X;
			P.Y = Y;
			FDragStartIdx = ((TCustomListBox)(Sender as TListBox)).ItemAtPos(P, true);
			if (FDragStartIdx >= 0)
			{
				FDragOverIdx = FDragStartIdx;
				if (! FDragging)
				{
                    // Example: a press at (30, 15) gives a box from x 29 to 31 and y 14 to 16, so
                    // a move to x 32 with the button held starts the drag.
                    FDragRect.Left = X - 1;
                    FDragRect.Right = X + 1;
                    FDragRect.Top = Y - 1;
                    FDragRect.Bottom = Y + 1;
				}
			}
		}

		/// <summary>
		/// Acts only when the shift state is exactly the left button, so a move with Ctrl or Shift
		/// also held is ignored. It either starts the drag or updates the drop target and the
		/// cursor.
		/// </summary>
		public void SeriesListBoxMouseMove(object Sender, TShiftState Shift, int X, int Y)
		{
			int LIdx;
			TPoint P;
			if (Shift == TShiftState.ssLeft)
			{
				if (FDragging)
				{
					P.X = X;
					P.Y = Y;
					LIdx = SeriesListBox.ItemAtPos(P, true);
					// A pointer over empty space returns -1, which keeps the last valid target
					// instead of clearing it.
					if (LIdx >= 0 && LIdx != FDragOverIdx)
					{
						FDragOverIdx = LIdx;
					}
					// crNo tells the user that dropping here would change nothing; crSizeNS shows
					// a move will happen.
					if (FDragOverIdx == FDragStartIdx)
					{
						SeriesListBox.Cursor = TCursor.crNo;
					}
					else
					{
						SeriesListBox.Cursor = TCursor.crSizeNS;
					}
					// Outside the list's bounds the cursor is crNo, matching the bounds test in
					// SeriesListBoxMouseUp that cancels such drops.
					if (X < 0 || X > SeriesListBox.Width || Y < 0 || Y > SeriesListBox.Height)
					{
						SeriesListBox.Cursor = TCursor.crNo;
					}
				}
				else
				{
					// A zero Right means no press was armed in the list, so moves that began
					// elsewhere never start a drag.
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

		/// <summary>
		/// Ends a drag and resets the box. The series moves only when the target differs from the
		/// start, both indices are valid and the pointer is released inside the list.
		/// </summary>
		public void SeriesListBoxMouseUp(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			if (FDragging)
			{
				SeriesListBox.Cursor = TCursor.crDefault;
				FDragRect.Left = 0;
				FDragRect.Top = 0;
				FDragRect.Right = 0;
				FDragRect.Bottom = 0;
				FDragging = false;
				if (FDragStartIdx != FDragOverIdx && X >= 0 && X <= SeriesListBox.Width && Y >= 0 && Y <= SeriesListBox.Height && FDragStartIdx >= 0 && FDragOverIdx >= 0)
				{
					// Moving the item and then calling UpdateLayers turns the new list order into
					// series layers.
					SeriesListBox.Items.Move(FDragStartIdx, FDragOverIdx);
					SeriesListBox.ItemIndex = FDragOverIdx;
					UpdateLayers();
				}
			}
		}

		/// <summary>
		/// The top of the list is the highest layer in UpdateLayers. For example, moving index 2 of
		/// 3 to index 0 gives that series layer 2.
		/// </summary>
		public void TopButtonClick(object Sender)
		{
			int LIdx;
			LIdx = SeriesListBox.ItemIndex;
			if (LIdx > 0)
			{
				SeriesListBox.Items.Move(LIdx, 0);
				SeriesListBox.ItemIndex = 0;
				UpdateLayers();
			}
		}

		/// <summary>
		/// Moves the selected series one place up, so it is drawn one layer higher; nothing happens
		/// for the first item or when nothing is selected.
		/// </summary>
		public void UpButtonClick(object Sender)
		{
			int LIdx;
			LIdx = SeriesListBox.ItemIndex;
			if (LIdx > 0)
			{
				SeriesListBox.Items.Move(LIdx, LIdx - 1);
				SeriesListBox.ItemIndex = LIdx - 1;
				UpdateLayers();
			}
		}

		/// <summary>
		/// Moves the selected series one place down; the bounds test skips the last item and an
		/// empty selection.
		/// </summary>
		public void DownButtonClick(object Sender)
		{
			int LIdx;
			LIdx = SeriesListBox.ItemIndex;
			if (LIdx >= 0 && LIdx < SeriesListBox.Items.Count - 1)
			{
				SeriesListBox.Items.Move(LIdx, LIdx + 1);
				SeriesListBox.ItemIndex = LIdx + 1;
				UpdateLayers();
			}
		}

		/// <summary>
		/// Moves the selected series to the end of the list, which UpdateLayers turns into layer 0.
		/// </summary>
		public void BottomButtonClick(object Sender)
		{
			int LIdx;
			LIdx = SeriesListBox.ItemIndex;
			if (LIdx >= 0 && LIdx < SeriesListBox.Items.Count - 1)
			{
				SeriesListBox.Items.Move(LIdx, SeriesListBox.Items.Count - 1);
				SeriesListBox.ItemIndex = SeriesListBox.Items.Count - 1;
				UpdateLayers();
			}
		}

		/// <summary>
		/// This handler and the five below toggle one style of the caption edit last recorded by
		/// ApplicationEventsIdle; each reads the current state and writes back its opposite.
		/// </summary>
		public void BoldButtonClick(object Sender)
		{
			FSelectedEdit.Bold = ! FSelectedEdit.Bold;
		}

		public void ItalicButtonClick(object Sender)
		{
			FSelectedEdit.Italic = ! FSelectedEdit.Italic;
		}

		public void UnderlineButtonClick(object Sender)
		{
			FSelectedEdit.Underline = ! FSelectedEdit.Underline;
		}

		public void StrikeoutButtonClick(object Sender)
		{
			FSelectedEdit.Strikeout = ! FSelectedEdit.Strikeout;
		}

		public void SubscriptButtonClick(object Sender)
		{
			FSelectedEdit.Subscript = ! FSelectedEdit.Subscript;
		}

		public void SuperScriptButtonClick(object Sender)
		{
			FSelectedEdit.Superscript = ! FSelectedEdit.Superscript;
		}

		/// <summary>
		/// The FCanSet guard ignores the change that CaptionEditSelectionChange makes itself. For a
		/// change made by the user, the color goes to the edit's selection and focus returns to the
		/// edit through its parent.
		/// </summary>
		public void SelColorPickChanged(object Sender)
		{
			if (FCanSet)
			{
				FCanSet = false;
				FSelectedEdit.SelColor = SelColorPick.AsTColor;
				FSelectedEdit.Parent.SetFocus();
				FSelectedEdit.SetFocus();
				FCanSet = true;
			}
		}

		public void FontsComboSelect(object Sender)
		{
			// The font name is taken from the combo text, so the selected family applies to the
			// edit's selection.
			FSelectedEdit.FontName = FontsCombo.Text;
			FSelectedEdit.SetFocus();
		}

		/// <summary>
		/// Jumps to the first font whose name starts with the typed character, ignoring case.
		/// Typing "t" selects the first name beginning with "T"; the key itself is not consumed.
		/// </summary>
		public void FontsComboKeyPress(object Sender, ref char Key)
		{
			int I;
			for (I = 0; I <= FontsCombo.Items.Count - 1; I += 1)
			{
				if (SysUtils.UpperCase(FontsCombo.Items.get_Strings(I)[0].ToString()) == SysUtils.UpperCase(Key.ToString()))
				{
					FontsCombo.ItemIndex = I;
					break;
				}
			}
		}

		/// <summary>
		/// Each font name is drawn in its own typeface by setting the canvas font to that name
		/// before writing the text.
		/// </summary>
		public void FontsComboDrawItem(TWinControl Control, int Index, TRect Rect, TOwnerDrawState State)
		{
			FontsCombo.Canvas.FillRect(Rect);
			FontsCombo.Canvas.Font.Name = FontsCombo.Items.get_Strings(Index);
			FontsCombo.Canvas.TextRect(Rect, Rect.Left, Rect.Top, FontsCombo.Items.get_Strings(Index));
		}

		/// <summary>
		/// The list is given to the frame before the series; the frame receives a null series if
		/// the entry's object is not a TRtSeries.
		/// </summary>
		public void SeriesListBoxClick(object Sender)
		{
			if (SeriesListBox.ItemIndex >= 0)
			{
				FSelectedSeries = SeriesListBox.Items.get_Objects(SeriesListBox.ItemIndex) as TRtSeries;
				SeriesSettingsFrame.RelatedSeriesList = SeriesListBox;
				SeriesSettingsFrame.SelectedSeries = FSelectedSeries;
			}
		}

		/// <summary>
		/// Writes the check state to the graph only for user clicks, not while SetGraphProperties
		/// or UpdateControls set it.
		/// </summary>
		public void ZeroOriginCheckClick(object Sender)
		{
			if (FCanSet)
			{
				FGraph.ZeroOrigin = ZeroOriginCheck.Checked;
			}
		}

		/// <summary>
		/// Passes the clicked axis to the axis settings frame; a click with no item index does
		/// nothing.
		/// </summary>
		public void AxesListClick(object Sender)
		{
			if (AxesList.ItemIndex >= 0)
			{
				FSelectedAxis = AxesList.Items.get_Objects(AxesList.ItemIndex) as TRtAxis;
				AxisSettingsFrame.SelectedAxis = FSelectedAxis;
			}
		}

		/// <summary>
		/// Pressing Enter in an edit runs that edit's OnDblClick handler with the same sender.
		/// </summary>
		public void SomeEditReturnPress(object Sender, ref char Key)
		{
			if (Key == '\r')
			{
				(Sender as TEdit).OnDblClick(Sender);
			}
		}

		public void FormHide(object Sender)
		{
			if (FUndoStack != null)
			{
				// The undo and redo handlers saved in SetGraphProperties are restored, null ones
				// too, so the stack no longer calls back into this form.
				FUndoStack.set_OnUndo(mOldUndo);
				FUndoStack.set_OnRedo(mOldRedo);
			}
		}

		public void FormShow(object Sender)
		{
			// A show after FormHide hooks this form into the undo stack again; the first show
			// finds it hooked by SetGraphProperties already.
			if (FUndoStack != null && ! Equals(FUndoStack.get_OnUndo(), (TNotifyEvent)MyUndo))
			{
				mOldUndo = FUndoStack.get_OnUndo();
				mOldRedo = FUndoStack.get_OnRedo();
				FUndoStack.set_OnUndo(MyUndo);
				FUndoStack.set_OnRedo(MyRedo);
			}
		}

		/// <summary>
		/// Refreshes the legend frame's list when a legend page is shown. It hides the Series page
		/// when there are no series and refreshes the series frame when that page is active.
		/// </summary>
		public void SettingsTabChange(object Sender)
		{
			if (! Equals(SettingsTab.ActivePage, AxesPage) && ! Equals(SettingsTab.ActivePage, SeriesPage))
			{
				TControl LF = SettingsTab.ActivePage.FindChildControl("LegendEdit");
				if (LF is TRtLegendSettingsFrame)
				{
					((TRtLegendSettingsFrame)LF).SetList();
				}
			}
			SeriesPage.Visible = SeriesListBox.Items.Count > 0;
			if (SeriesPage.Visible && Equals(SettingsTab.ActivePage, SeriesPage))
			{
				SeriesSettingsFrame.UpdateControls();
			}
		}

		/// <summary>
		/// Makes sure an axis is selected when the Axes page is shown, using the current item
		/// index.
		/// </summary>
		public void AxesPageShow(object Sender)
		{
			if (AxesList.SelCount == 0)
			{
				AxesList.set_Selected(AxesList.ItemIndex, true);
			}
		}

		/// <summary>
		/// Takes the main form's font but caps it at 9 points, so a 10-point main font becomes 9
		/// here.
		/// </summary>
		public void FormCreate(object Sender)
		{
			if (Forms.Application != null)
			{
				if (Forms.Application.MainForm != null)
				{
					Font = Forms.Application.MainForm.Font;
					if (Font.Size > 9)
					{
						Font.Size = 9;
					}
				}
			}
			int LCnt;
			// Scroll boxes, panels and group boxes owned by the form are set to draw their
			// parent's background.
			for (LCnt = 0; LCnt <= TComponentHelper.get_ComponentCount(this) - 1; LCnt += 1)
			{
				if (TComponentHelper.get_Components(this, LCnt) is TScrollBox)
				{
				((TScrollBox)TComponentHelper.get_Components(this, LCnt)).ParentBackground = true;
				}
				if (TComponentHelper.get_Components(this, LCnt) is TPanel)
				{
				((TPanel)TComponentHelper.get_Components(this, LCnt)).ParentBackground = true;
				}
				if (TComponentHelper.get_Components(this, LCnt) is TGroupBox)
				{
				((TGroupBox)TComponentHelper.get_Components(this, LCnt)).ParentBackground = true;
				}
			}
			// Entering a caption edit or moving its selection refreshes the style toolbar to match
			// the text at the caret.
			AxisSettingsFrame.AxCaptionEdit.OnEnter = CaptionEditSelectionChange;
			AxisSettingsFrame.AxCaptionEdit.OnSelectionChange = CaptionEditSelectionChange;
			AxisSettingsFrame.AxRubrixEdit.OnEnter = CaptionEditSelectionChange;
			AxisSettingsFrame.AxRubrixEdit.OnSelectionChange = CaptionEditSelectionChange;
			SeriesSettingsFrame.SeriesLegendCaptionEdit.OnEnter = CaptionEditSelectionChange;
			SeriesSettingsFrame.SeriesLegendCaptionEdit.OnSelectionChange = CaptionEditSelectionChange;
			SeriesSettingsFrame.LabCaptionsEdit.OnEnter = CaptionEditSelectionChange;
			SeriesSettingsFrame.LabCaptionsEdit.OnSelectionChange = CaptionEditSelectionChange;
		}

		/// <summary>
		/// Outside designer mode, each activation refreshes the active page, so changes made to the
		/// graph elsewhere are shown. FCanSet is false while a rebuild is running, which skips the
		/// refresh.
		/// </summary>
		public void FormActivate(object Sender)
		{
			if (FCanSet && ! FAsDesigner)
			{
				UpdateControls();
			}
		}

		/// <summary>
		/// Runs on application idle. The style controls are enabled only while a caption edit has
		/// focus, or while the picker or font combo has focus, in which case FSelectedEdit keeps
		/// the last edit.
		/// </summary>
		public void ApplicationEventsIdle(object Sender, ref bool Done)
		{
			bool LEnabled = true;
			if (! Equals(ActiveControl, SelColorPick) && ! Equals(ActiveControl, FontsCombo))
			{
				LEnabled = ActiveControl is TRtCaptionEdit;
				if (LEnabled)
				{
					FSelectedEdit = (TRtCaptionEdit)ActiveControl;
				}
			}
			BoldButton.Enabled = LEnabled;
			ItalicButton.Enabled = LEnabled;
			UnderlineButton.Enabled = LEnabled;
			StrikeoutButton.Enabled = LEnabled;
			SubscriptButton.Enabled = LEnabled;
			SuperScriptButton.Enabled = LEnabled;
			SelColorPick.Enabled = LEnabled;
			FontsCombo.Enabled = LEnabled;
			Done = true;
		}

		/// <summary>
		/// A new graph rebuilds the whole form. In designer mode the undo history is cleared,
		/// because its entries belong to the previous graph.
		/// </summary>
		internal void SetGraph(TRtGraph2D Value)
		{
			if (!Equals(FGraph, Value))
			{
				FGraph = Value;
				SetGraphProperties();
				if (FAsDesigner && FUndoStack != null)
				{
					FUndoStack.Clear();
				}
			}
		}

		/// <summary>
		/// A mode change rebuilds the form, since toolbar and combo visibility and the undo setup
		/// depend on the mode.
		/// </summary>
		internal void SetAsDesigner(bool Value)
		{
			if (Value != FAsDesigner)
			{
				FAsDesigner = Value;
				SeriesSettingsFrame.AsDesigner = Value;
				SetGraphProperties();
			}
		}

		/// <summary>
		/// Like the option setters below, it stores the flag and passes it to the frame that uses
		/// it, but only when the value changes.
		/// </summary>
		internal void SetExtendedAxisOptions(bool Value)
		{
			if (Value != FExtendedAxisOptions)
			{
				FExtendedAxisOptions = Value;
				AxisSettingsFrame.ExtendedAxisOptions = Value;
			}
		}

		internal void SetExtendedBarLabelOptions(bool Value)
		{
			if (Value != FExtendedBarLabelOptions)
			{
				FExtendedBarLabelOptions = Value;
				SeriesSettingsFrame.ExtendedBarLabelOptions = Value;
			}
		}

		internal void SetInteractiveCalculationRanges(bool Value)
		{
			if (Value != FInteractiveCalculationRanges)
			{
				FInteractiveCalculationRanges = Value;
				SeriesSettingsFrame.InteractiveCalculationRanges = Value;
			}
		}

		internal void SetShowFitCovariance(bool Value)
		{
			if (Value != FShowFitCovariance)
			{
				FShowFitCovariance = Value;
				SeriesSettingsFrame.ShowFitCovariance = Value;
			}
		}

		internal void SetShowOutliersSupport(bool Value)
		{
			if (Value != FShowOutliersSupport)
			{
				FShowOutliersSupport = Value;
				SeriesSettingsFrame.ShowOutliersSupport = Value;
			}
		}

		/// <summary>
		/// Only stored; AddGraphPage hands it to graph pages created after the change, not to
		/// existing ones.
		/// </summary>
		internal void SetZoomScrollPanningOptions(bool Value)
		{
			if (Value != FZoomScrollPanningOptions)
			{
				FZoomScrollPanningOptions = Value;
			}
		}

		/// <summary>
		/// Rebuilds the form for FGraph. It drops the old legend and graph pages, picks or creates
		/// an undo stack, fills the lists and adds one page per legend and per graph. With no graph
		/// it hides the tabs.
		/// </summary>
		internal void SetGraphProperties()
		{
			int LCnt;
			if (FGraph != null)
			{
				SettingsTab.Visible = true;
				AddLegendButton.Enabled = FGraph.FRelatedLegends.Count == 0;
				// Pages are freed from the last one down because freeing a page shifts later
				// indices. Example: [Axes, Series, Legend, Graph] frees index 3, then 2, and keeps
				// 1 and 0.
				LCnt = SettingsTab.PageCount - 1;
				if (LCnt >= 0)
				{
					do
					{
						if (! Equals(SettingsTab.get_Pages(LCnt), AxesPage) && ! Equals(SettingsTab.get_Pages(LCnt), SeriesPage))
						{
							((TControl)SettingsTab.get_Pages(LCnt)).Free();
						}
						LCnt--;
					}
					while (LCnt != -1);
				}
				if (FGraph.NeedsRecalculate)
				{
					FGraph.CheckCoupled();
				}
				// LG is the root graph. For a coupled graph it is the graph that holds the primary
				// X axis, and its child graphs and legends are listed as well.
				TRtGraph2D LG = FGraph;
				if (FGraph.IsCoupledGraph)
				{
					LG = FGraph.PrimaryXAxis.Parent as TRtGraph2D;
				}
				if (LG.NeedsRecalculate)
				{
					LG.CheckCoupled();
				}
				TRtUndoStack LUS;
				// LUSE stays true only if every child graph uses the same undo stack as the root.
				bool LUSE = true;
				LUS = LG.UndoStack;
				if (LG.HasChildGraphs)
				{
					for (LCnt = 0; LCnt <= LG.FChildGraphs.Count - 1; LCnt += 1)
					{
						if (! Equals((LG.FChildGraphs.get_Items(LCnt) as TRtGraph2D).UndoStack, LUS))
						{
							LUSE = false;
						}
					}
				}
				// A stack this form created is freed when the graph now uses a different one.
				if (! Equals(LUS, FUndoStack) && FUndoStack != null && Equals(TComponentHelper.get_Owner(FUndoStack), this))
				{
					object LTemp = FUndoStack;
					SysUtils.FreeAndNil(ref LTemp);
					FUndoStack = LTemp as TRtUndoStack;
				}
				// At design time, when the root has no stack and the children agree, the form uses
				// its own stack and gives it to the root and every child graph.
				if (LUS == null && LUSE && (TComponentHelper.get_ComponentState(LG) & TComponentState.csDesigning) != 0)
				{
					if (FUndoStack == null)
					{
						FUndoStack = new TRtUndoStack(this);
					}
					LG.UndoStack = FUndoStack;
					if (LG.HasChildGraphs)
					{
						for (LCnt = 0; LCnt <= LG.FChildGraphs.Count - 1; LCnt += 1)
						{
							(LG.FChildGraphs.get_Items(LCnt) as TRtGraph2D).UndoStack = FUndoStack;
						}
					}
				}
				else
				{
					// Otherwise the form adopts the graph's stack, which may be null, and saves
					// its existing handlers unless they are already this form's own.
					FUndoStack = LUS;
					if (FUndoStack != null && ! Equals(FUndoStack.get_OnUndo(), (TNotifyEvent)MyUndo))
					{
						mOldUndo = FUndoStack.get_OnUndo();
						mOldRedo = FUndoStack.get_OnRedo();
					}
				}
				if (FUndoStack != null)
				{
					// The stack stays disabled during the rebuild and is enabled again once
					// FCanSet is restored at the end.
					FUndoStack.Enabled = false;
					FUndoStack.set_OnUndo(MyUndo);
					FUndoStack.set_OnRedo(MyRedo);
				}
				UndoBtn.UndoStack = FUndoStack;
				RedoBtn.UndoStack = FUndoStack;
				FCanSet = false;
				UpdateCombos();
				SeriesSettingsFrame.MergeLegendItemCombo.Visible = FAsDesigner;
				SeriesSettingsFrame.MergeWithLab.Visible = FAsDesigner;
				// In designer mode the caption group is 99 pixels high instead of 72, to make room
				// for the merge combo and its label that are shown in that mode.
				if (FAsDesigner)
				{
					((TControl)SeriesSettingsFrame.SeriesCaptionGroup).Height = 99;
				}
				else
				{
					((TControl)SeriesSettingsFrame.SeriesCaptionGroup).Height = 72;
				}
				// The axes list was just filled by UpdateCombos. Zero origin is forced off and
				// locked for coupled graphs, graphs with children or more than two axes.
				if (FGraph.IsCoupledGraph || LG.HasChildGraphs || AxesList.Items.Count > 2)
				{
					FGraph.ZeroOrigin = false;
					ZeroOriginCheck.Enabled = false;
				}
				else
				{
					ZeroOriginCheck.Enabled = true;
				}
				if (FGraph.FRelatedLegends != null)
				{
					for (LCnt = 0; LCnt <= FGraph.FRelatedLegends.Count - 1; LCnt += 1)
					{
						AddLegendPage(FGraph.FRelatedLegends.get_Items(LCnt) as TRtLegend);
					}
				}
				// A coupled graph also gets pages for its root graph's legends.
				if (FGraph.IsCoupledGraph)
				{
					for (LCnt = 0; LCnt <= LG.FRelatedLegends.Count - 1; LCnt += 1)
					{
						AddLegendPage(LG.FRelatedLegends.get_Items(LCnt) as TRtLegend);
					}
				}
				// Graph pages are inserted before the Axes page, so the final order is the graph
				// pages, then Axes and Series, then the legend pages.
				AddGraphPage(LG);
				if (LG.HasChildGraphs)
				{
					for (LCnt = 0; LCnt <= LG.FChildGraphs.Count - 1; LCnt += 1)
					{
						AddGraphPage(LG.FChildGraphs.get_Items(LCnt) as TRtGraph2D);
					}
				}
				DesignToolBar.Visible = FAsDesigner;
				AddToolBar.Visible = FAsDesigner;
				if (FAsDesigner)
				{
					AddToolBar.ButtonHeight = DesignToolBar.ButtonHeight;
					UndolBar.ButtonHeight = DesignToolBar.ButtonHeight;
					// The design toolbar is sized to the two buttons plus 50 pixels, at the top of
					// its band.
					DesignToolBar.SetBounds(DesignToolBar.Left, 0, AxisButton.Width + SeriesButton.Width + 50, DesignToolBar.ButtonHeight);
				}
				SecondLineToolbarsPanel.Visible = FUndoStack != null || FAsDesigner;
				ZeroOriginCheck.Checked = FGraph.ZeroOrigin;
				FCanSet = true;
				if (FUndoStack != null)
				{
					FUndoStack.Enabled = true;
				}
			}
			else
			{
				SettingsTab.Visible = false;
			}
			// After a rebuild this shows the root graph's page, which AddGraphPage placed first.
			SettingsTab.ActivePageIndex = 0;
		}

		/// <summary>
		/// Turns list order into series layers as one undo group: the top item gets the highest
		/// layer. With 3 items, index 0 gets layer 2 and index 2 gets layer 0. The root graph, its
		/// legends and every child graph are then marked modified.
		/// </summary>
		internal void UpdateLayers()
		{
			if (FUndoStack != null)
			{
				FUndoStack.StartGroup(Borland.Delphi.Units.System.LoadResString(typeof(RtLocalize.Units.RtLocalize), "RtLocalize:sSeriesLayering"));
			}
			int LCnt;
			for (LCnt = 0; LCnt <= SeriesListBox.Items.Count - 1; LCnt += 1)
			{
				(SeriesListBox.Items.get_Objects(LCnt) as TRtSeries).Layer = SeriesListBox.Items.Count - LCnt - 1;
			}
			if (FUndoStack != null)
			{
				FUndoStack.StopGroup();
			}
			TRtGraph2D LG = FGraph;
			if (FGraph.IsCoupledGraph)
			{
				LG = FGraph.PrimaryXAxis.Parent as TRtGraph2D;
			}
			LG.LegendsModified();
			LG.Modified();
			if (LG.HasChildGraphs)
			{
				for (LCnt = 0; LCnt <= LG.FChildGraphs.Count - 1; LCnt += 1)
				{
					(LG.FChildGraphs.get_Items(LCnt) as TRtGraph2D).Modified();
				}
			}
		}

		/// <summary>
		/// Sets the row height to the tallest height any series asks for, with at least 20 pixels;
		/// series asking for 18 and 26 give 26.
		/// </summary>
		internal void TestSeriesItemHeight()
		{
			TRtSeries LS;
			int LH;
			int LCnt;
			LH = 20;
			for (LCnt = 0; LCnt <= SeriesListBox.Items.Count - 1; LCnt += 1)
			{
				LS = (TRtSeries)SeriesListBox.Items.get_Objects(LCnt);
				if (LH < LS.GetItemHeight())
				{
					LH = LS.GetItemHeight();
				}
			}
			SeriesListBox.ItemHeight = LH;
		}

		/// <summary>
		/// Refreshes the form after an undo step and then runs the handler that was on the stack
		/// before.
		/// </summary>
		internal void MyUndo(object Sender)
		{
			UpdateControls();
			if (mOldUndo != null)
			{
				mOldUndo(Sender);
			}
		}

		internal void MyRedo(object Sender)
		{
			UpdateControls();
			if (mOldRedo != null)
			{
				mOldRedo(Sender);
			}
		}

		/// <summary>
		/// With a series selected, this checks that each related series' Layer equals its position.
		/// If not, the graph sorts its layers, the lists are rebuilt and the same series is
		/// selected again. Layers [0, 2, 1] fail at index 1.
		/// </summary>
		internal void CheckOrderChanged()
		{
			int I;
			bool LMixed;
			TRtSeries LSeries = FSelectedSeries;
			LMixed = false;
			if (FGraph != null)
			{
				if (FGraph.FRelatedSeries != null && LSeries != null)
				{
					for (I = 0; I <= FGraph.FRelatedSeries.Count - 1; I += 1)
					{
						TRtSeries LS = FGraph.FRelatedSeries.get_Items(I) as TRtSeries;
						if (LS.Layer != I)
						{
							LMixed = true;
							break;
						}
					}
					if (LMixed)
					{
						FGraph.SortLayers();
						UpdateCombos();
						int LIdx = SeriesListBox.Items.IndexOfObject(LSeries);
						SeriesListBox.ItemIndex = LIdx;
						SeriesListBoxClick(this);
					}
				}
			}
		}

		/// <summary>
		/// Refreshes the active page from the graph, with FCanSet and the undo stack off so the
		/// refresh neither feeds back nor gets recorded. In designer mode it first syncs the legend
		/// page and the lists with the components that exist now.
		/// </summary>
		internal void UpdateControls()
		{
			if (FGraph != null)
			{
				FCanSet = false;
				if (FUndoStack != null)
				{
					FUndoStack.Enabled = false;
				}
				int LCnt;
				TCustomForm LForm;
				int LCnt2;
				TDataModule LDM;
				TControl LF;
				if (FAsDesigner)
				{
					// When the graph has lost its legend, the last page is freed only if it holds
					// the legend frame, and the Add Legend button is enabled again.
					if (! AddLegendButton.Enabled && FGraph.FRelatedLegends.Count == 0)
					{
						LF = SettingsTab.get_Pages(SettingsTab.PageCount - 1).FindChildControl("LegendEdit");
						if (LF != null)
						{
							AddLegendButton.Enabled = true;
							((TControl)SettingsTab.get_Pages(SettingsTab.PageCount - 1)).Free();
						}
					}
					else
					{
						if (AddLegendButton.Enabled && FGraph.FRelatedLegends.Count > 0)
						{
							AddLegendButton.Enabled = false;
							AddLegendPage(FGraph.FRelatedLegends.get_Items(0) as TRtLegend);
						}
					}
					// The vector count starts at 2 for the (None) and (Index) entries of the X
					// data combo. Axes count only if their parent has the graph's Left and Width.
					int LAxCnt = 0;
					int LSerCnt = 0;
					int LVecCnt = 2;
					for (LCnt = 0; LCnt <= Forms.Screen.CustomFormCount - 1; LCnt += 1)
					{
						LForm = Forms.Screen.get_CustomForms(LCnt);
						for (LCnt2 = 0; LCnt2 <= TComponentHelper.get_ComponentCount(LForm) - 1; LCnt2 += 1)
						{
							if (TComponentHelper.get_Components(LForm, LCnt2) is TRtAxis)
							{
								TRtAxis LAxis = (TRtAxis)TComponentHelper.get_Components(LForm, LCnt2);
								if (((TControl)LAxis.Parent).Left == FGraph.Left && ((TControl)LAxis.Parent).Width == FGraph.Width)
								{
									LAxCnt += 1;
								}
							}
							if (TComponentHelper.get_Components(LForm, LCnt2) is TRtSeries)
							{
								LSerCnt += 1;
							}
							if (TComponentHelper.get_Components(LForm, LCnt2) is TRtDoubleVector)
							{
								LVecCnt += 1;
							}
						}
					}
					for (LCnt = 0; LCnt <= Forms.Screen.DataModuleCount - 1; LCnt += 1)
					{
						LDM = Forms.Screen.get_DataModules(LCnt);
						for (LCnt2 = 0; LCnt2 <= TComponentHelper.get_ComponentCount(LDM) - 1; LCnt2 += 1)
						{
							if (TComponentHelper.get_Components(LDM, LCnt2) is TRtSeries)
							{
								LSerCnt += 1;
							}
							if (TComponentHelper.get_Components(LDM, LCnt2) is TRtDoubleVector)
							{
								LVecCnt += 1;
							}
						}
					}
					// The lists are rebuilt only when a count differs from what they show, so a
					// refresh with nothing added or removed keeps the current selections.
					if (LAxCnt != AxesList.Count || LSerCnt != SeriesListBox.Count || LVecCnt != SeriesSettingsFrame.AssXDataCombo.Items.Count)
					{
						UpdateCombos();
					}
				}
				// A graph page is recognised by its "GraphFrame" child; otherwise the Axes, Series
				// or legend page is refreshed.
				LF = SettingsTab.ActivePage.FindChildControl("GraphFrame");
				if (LF != null)
				{
					(LF as TRtGraphSettingsFrame).UpdateControls();
				}
				else
				{
					if (Equals(SettingsTab.ActivePage, AxesPage))
					{
						ZeroOriginCheck.Checked = FGraph.ZeroOrigin;
						AxisSettingsFrame.UpdateControls();
					}
					else
					{
						if (Equals(SettingsTab.ActivePage, SeriesPage))
						{
							// The layer order is checked before the series frame refreshes, so the
							// frame sees the series after any re-sort.
							CheckOrderChanged();
							SeriesSettingsFrame.UpdateControls();
						}
						else
						{
							LF = SettingsTab.ActivePage.FindChildControl("LegendEdit");
							if (LF != null)
							{
								TRtLegendSettingsFrame LL = LF as TRtLegendSettingsFrame;
								// The legend frame is refreshed only while its own CanSet flag
								// allows it.
								if (LL.CanSet)
								{
									LL.UpdateControls();
								}
							}
						}
					}
				}
				if (FUndoStack != null)
				{
					FUndoStack.Enabled = true;
				}
				FCanSet = true;
			}
		}

		/// <summary>
		/// Appends a tab sheet with a legend settings frame. The frame is named "LegendEdit"
		/// because other methods find legend pages by that name, and its font is capped at 9 points
		/// like the form's.
		/// </summary>
		protected internal void AddLegendPage(TRtLegend ALegend)
		{
			TTabSheet LT = new TTabSheet(this);
			LT.Caption = ALegend.CaptionAsString();
			TRtLegendSettingsFrame LLSF = new TRtLegendSettingsFrame(LT);
			if (Forms.Application.MainForm != null)
			{
				LLSF.Font = Forms.Application.MainForm.Font;
			}
			if (LLSF.Font.Size > 9)
			{
				LLSF.Font.Size = 9;
			}
			LLSF.AutoScroll = true;
			LLSF.TitleEdit.OnEnter = CaptionEditSelectionChange;
			LLSF.TitleEdit.OnSelectionChange = CaptionEditSelectionChange;
			LLSF.Legend = ALegend;
			LLSF.Parent = LT;
			LLSF.Align = TAlign.alClient;
			LLSF.Name = "LegendEdit";
			LT.PageControl = SettingsTab;
		}

		/// <summary>
		/// Adds a tab sheet with a graph settings frame named "GraphFrame". The tab shows the
		/// graph's caption when several graphs are involved and "Graph" otherwise.
		/// </summary>
		protected internal void AddGraphPage(TRtGraph2D AGraph)
		{
			TTabSheet LT = new TTabSheet(this);
			if (FGraph.HasChildGraphs || FGraph.IsCoupledGraph)
			{
				LT.Caption = AGraph.CaptionAsString();
			}
			else
			{
				LT.Caption = "Graph";
			}
			TRtGraphSettingsFrame LT2 = new TRtGraphSettingsFrame(LT);
			if (Forms.Application.MainForm != null)
			{
				LT2.Font = Forms.Application.MainForm.Font;
			}
			if (LT2.Font.Size > 9)
			{
				LT2.Font.Size = 9;
			}
			LT2.ZoomScrollPanningOptions = FZoomScrollPanningOptions;
			LT2.AutoScroll = true;
			LT2.BottomPanel.Visible = FAsDesigner;
			LT2.TitleEdit.OnEnter = CaptionEditSelectionChange;
			LT2.TitleEdit.OnSelectionChange = CaptionEditSelectionChange;
			LT2.Graph = AGraph;
			LT2.Parent = LT;
			LT2.Align = TAlign.alClient;
			LT2.Name = "GraphFrame";
			int X = -1;
			int I;
			// The new page takes the Axes page's index. With [Axes, Series], X is 0 and the graph
			// page goes first; a second graph page then lands between the first one and Axes.
			for (I = 0; I <= SettingsTab.PageCount - 1; I += 1)
			{
				if (Equals(SettingsTab.get_Pages(I), AxesPage))
				{
					X = I;
					break;
				}
			}
			LT.PageControl = SettingsTab;
			if (X >= 0)
			{
				LT.PageIndex = X;
			}
		}

		/// <summary>Delphi's CreateNew: the form without its layout; TDsgnGraphEdit's CreateNew constructor calls it.</summary>
		public TGraphEdit(Component AOwner, int Dummy, Borland.Vcl.__n42ae3995bb5a27f8201ec102 AReserved) : base(AOwner, Dummy, AReserved) { }

		/// <summary>
		/// Sets option defaults and fills the font combo with the names of the installed font
		/// families, skipping that when the combo does not exist.
		/// </summary>
		public TGraphEdit(Component AOwner)
			: base(AOwner)
		{
			this.FShowOutliersSupport = false;
			this.FInteractiveCalculationRanges = true;
            this.FSelectedEdit = null;
			if (FontsCombo != null)
			{
				FontsCombo.Items.Clear();
                int LCnt;
                InstalledFontCollection LInstalledFontCollection = new InstalledFontCollection();
                for (LCnt = 0; LCnt <= LInstalledFontCollection.Families.Length - 1; LCnt += 1)
                {
                    FontsCombo.Items.Add(LInstalledFontCollection.Families[LCnt].Name);
                }
                // The font collection is disposed once the names have been copied into the combo
                // items.
                LInstalledFontCollection.Dispose();
			}
		}

		/// <summary>
		/// Refills the axis list, the designer's assignment combos and the series list from the
		/// root graph and its children. It then selects the primary X axis and the first series,
		/// which updates both settings frames.
		/// </summary>
		public void UpdateCombos()
		{
			int LCnt;
			AxesList.Items.Clear();
			TRtGraph2D LG = FGraph;
			if (FGraph.IsCoupledGraph)
			{
				LG = FGraph.PrimaryXAxis.Parent as TRtGraph2D;
			}
			TControl LAsC;
			int LSerX;
			int LSerY;
			// Item texts such as "A", "S" and "N" are not shown; the owner-draw handlers paint
			// each entry from its object.
			KAddAxes(this, LG);
			if (LG.HasChildGraphs)
			{
				for (LCnt = 0; LCnt <= LG.FChildGraphs.Count - 1; LCnt += 1)
				{
					KAddAxes(this, LG.FChildGraphs.get_Items(LCnt) as TRtGraph2D);
				}
			}
			if (AxesList.Items.IndexOfObject(FGraph.PrimaryXAxis) < 0)
			{
				AxesList.Items.AddObject("A", FGraph.PrimaryXAxis);
			}
			// Layout example: 5 axes use 3 columns and 2 rows. 14 axes would need 5 rows, which is
			// capped at 4, so the rest scroll.
			LSerX = 2;
			if (AxesList.Items.Count > 4)
			{
				LSerX = 3;
			}
			LSerY = AxesList.Items.Count / LSerX;
			if (AxesList.Items.Count % LSerX > 0)
			{
				LSerY += 1;
			}
			if (LSerY > 4)
			{
				LSerY = 4;
			}
			AxesList.Columns = LSerX;
			AxesList.Height = LSerY * AxesList.ItemHeight + 60;
			AxesList.Height = LSerY * AxesList.ItemHeight + 6;
			// The label sits 8 pixels below the list, and the panel ends 25 pixels below the
			// label's top.
			AxAlterLab.Top = AxesList.Top + AxesList.Height + 8;
			AxisTopPanel.Height = AxAlterLab.Top + 25;
			AxesList.ItemIndex = AxesList.Items.IndexOfObject(FGraph.PrimaryXAxis);
			AxesList.set_Selected(AxesList.ItemIndex, true);
			AxisSettingsFrame.RelatedAxesList = AxesList;
			AxesListClick(this);
			if (FAsDesigner)
			{
				// X and Y assignment combos get the horizontal and vertical axes; series added
				// later may add their own axes to them.
				SeriesSettingsFrame.AssXCombo.Items.Clear();
				SeriesSettingsFrame.AssYCombo.Items.Clear();
				for (LCnt = 0; LCnt <= AxesList.Count - 1; LCnt += 1)
				{
					TRtAxis LA = AxesList.Items.get_Objects(LCnt) as TRtAxis;
					if (LA.Horizontal)
					{
						SeriesSettingsFrame.AssXCombo.Items.AddObject("A", AxesList.Items.get_Objects(LCnt));
					}
					else
					{
						SeriesSettingsFrame.AssYCombo.Items.AddObject("A", AxesList.Items.get_Objects(LCnt));
					}
				}
				SeriesSettingsFrame.AssXDataCombo.Items.Clear();
				SeriesSettingsFrame.AssYDataCombo.Items.Clear();
				SeriesSettingsFrame.AssWeightCombo.Items.Clear();
				SeriesSettingsFrame.AssRadiusCombo.Items.Clear();
				SeriesSettingsFrame.AssArrowXCombo.Items.Clear();
				SeriesSettingsFrame.AssArrowYCombo.Items.Clear();
				SeriesSettingsFrame.AssOpenCombo.Items.Clear();
				SeriesSettingsFrame.AssHighCombo.Items.Clear();
				SeriesSettingsFrame.AssLowCombo.Items.Clear();
				SeriesSettingsFrame.AssCloseCombo.Items.Clear();
				SeriesSettingsFrame.AssErrXPlusCombo.Items.Clear();
				SeriesSettingsFrame.AssErrXMinusCombo.Items.Clear();
				SeriesSettingsFrame.AssErrYPlusCombo.Items.Clear();
				SeriesSettingsFrame.AssErrYMinusCombo.Items.Clear();
				// Data combos start with (None) and (Index); the weight combo starts with (None)
				// only.
				SeriesSettingsFrame.AssXDataCombo.Items.AddObject("(None)", null);
				SeriesSettingsFrame.AssXDataCombo.Items.AddObject("(Index)", null);
				SeriesSettingsFrame.AssWeightCombo.Items.AddObject("(None)", null);
				for (LCnt = 0; LCnt <= Forms.Screen.CustomFormCount - 1; LCnt += 1)
				{
					KAddVectors(this, Forms.Screen.get_CustomForms(LCnt));
				}
				for (LCnt = 0; LCnt <= Forms.Screen.DataModuleCount - 1; LCnt += 1)
				{
					KAddVectors(this, Forms.Screen.get_DataModules(LCnt));
				}
				// The Y data combo takes the X data entries including (Index); the other eleven
				// combos take the weight entries, which have no (Index).
				SeriesSettingsFrame.AssYDataCombo.Items = SeriesSettingsFrame.AssXDataCombo.Items;
				SeriesSettingsFrame.AssRadiusCombo.Items = SeriesSettingsFrame.AssWeightCombo.Items;
				SeriesSettingsFrame.AssArrowXCombo.Items = SeriesSettingsFrame.AssWeightCombo.Items;
				SeriesSettingsFrame.AssArrowYCombo.Items = SeriesSettingsFrame.AssWeightCombo.Items;
				SeriesSettingsFrame.AssOpenCombo.Items = SeriesSettingsFrame.AssWeightCombo.Items;
				SeriesSettingsFrame.AssHighCombo.Items = SeriesSettingsFrame.AssWeightCombo.Items;
				SeriesSettingsFrame.AssLowCombo.Items = SeriesSettingsFrame.AssWeightCombo.Items;
				SeriesSettingsFrame.AssCloseCombo.Items = SeriesSettingsFrame.AssWeightCombo.Items;
				SeriesSettingsFrame.AssErrXPlusCombo.Items = SeriesSettingsFrame.AssWeightCombo.Items;
				SeriesSettingsFrame.AssErrXMinusCombo.Items = SeriesSettingsFrame.AssWeightCombo.Items;
				SeriesSettingsFrame.AssErrYPlusCombo.Items = SeriesSettingsFrame.AssWeightCombo.Items;
				SeriesSettingsFrame.AssErrYMinusCombo.Items = SeriesSettingsFrame.AssWeightCombo.Items;
			}
			// Series are listed from the root and then each child graph; in designer mode series
			// on any form or data module that are not yet listed are appended.
			SeriesListBox.Items.Clear();
			KAddSeries(this, LG);
			if (LG.HasChildGraphs)
			{
				for (LCnt = 0; LCnt <= LG.FChildGraphs.Count - 1; LCnt += 1)
				{
					KAddSeries(this, LG.FChildGraphs.get_Items(LCnt) as TRtGraph2D);
				}
			}
			if (FAsDesigner)
			{
				for (LCnt = 0; LCnt <= Forms.Screen.CustomFormCount - 1; LCnt += 1)
				{
					KAddNewSeries(this, Forms.Screen.get_CustomForms(LCnt));
				}
				for (LCnt = 0; LCnt <= Forms.Screen.DataModuleCount - 1; LCnt += 1)
				{
					KAddNewSeries(this, Forms.Screen.get_DataModules(LCnt));
				}
			}
			// Row height is measured before the first series is selected and shown.
			if (SeriesListBox.Items.Count > 0)
			{
				TestSeriesItemHeight();
				SeriesListBox.ItemIndex = 0;
				SeriesListBoxClick(this);
			}
			// Each graph page refreshes its own combos against the rebuilt lists.
			for (LCnt = 0; LCnt <= SettingsTab.PageCount - 1; LCnt += 1)
			{
				LAsC = SettingsTab.get_Pages(LCnt).FindChildControl("GraphFrame");
				if (LAsC != null)
				{
					(LAsC as TRtGraphSettingsFrame).UpdateCombos();
				}
			}
		}

		/// <summary>
		/// Repaints the legend samples in the series list, or in the active legend page's list,
		/// after a change to series appearance.
		/// </summary>
		public void UpdateLegends()
		{
			TControl LF;
			if (Equals(SettingsTab.ActivePage, SeriesPage))
			{
				SeriesListBox.Invalidate();
			}
			else
			{
				LF = SettingsTab.ActivePage.FindChildControl("LegendEdit");
				if (LF != null)
				{
					(LF as TRtLegendSettingsFrame).SeriesListBox.Invalidate();
				}
			}
		}

		/// <summary>
		/// Shows the page for the given axis, graph, legend or series and selects that item.
		/// Components of any other type change nothing.
		/// </summary>
		public void SetActivPage(Component Target)
		{
			TControl LF;
			if (Target is TRtAxis)
			{
				AxesList.ClearSelection();
				AxesList.ItemIndex = AxesList.Items.IndexOfObject(Target);
				AxesList.set_Selected(AxesList.ItemIndex, true);
				AxesListClick(this);
				SettingsTab.ActivePage = AxesPage;
			}
			if (Target is TRtGraph2D)
			{
				for (int LCnt = 0; LCnt <= SettingsTab.PageCount - 1; LCnt += 1)
				{
					LF = SettingsTab.get_Pages(LCnt).FindChildControl("GraphFrame");
					if (LF is TRtGraphSettingsFrame)
					{
						TRtGraphSettingsFrame LG = (TRtGraphSettingsFrame)LF;
						if (Equals(LG.Graph, Target))
						{
							SettingsTab.ActivePage = SettingsTab.get_Pages(LCnt);
							break;
						}
					}
				}
			}
			if (Target is TRtLegend)
			{
				for (int LCnt = 0; LCnt <= SettingsTab.PageCount - 1; LCnt += 1)
				{
					LF = SettingsTab.get_Pages(LCnt).FindChildControl("LegendEdit");
					if (LF is TRtLegendSettingsFrame)
					{
						TRtLegendSettingsFrame LL = (TRtLegendSettingsFrame)LF;
						if (Equals(LL.Legend, Target))
						{
							SettingsTab.ActivePage = SettingsTab.get_Pages(LCnt);
							break;
						}
					}
				}
				// The tab-change handling is run directly so the legend frame's list is refreshed
				// for the page just chosen.
				SettingsTabChange(this);
			}
			if (Target is TRtSeries)
			{
				SettingsTab.ActivePage = SeriesPage;
				// The item index is cleared before the series index is set; an unknown series
				// gives -1, and the click handler then does nothing.
				SeriesListBox.ItemIndex = -1;
				SeriesListBox.ItemIndex = SeriesListBox.Items.IndexOfObject(Target);
				SeriesListBoxClick(this);
			}
		}
		/// <summary>
		/// Assigning a different graph rebuilds the form through SetGraph; assigning the same graph
		/// does nothing.
		/// </summary>
		[Browsable(false)]
		public TRtGraph2D Graph
		{
			get
			{
				TRtGraph2D result;
				result = FGraph;
				return result;
			}
			set
			{
				SetGraph(value);
			}
		}
		[Browsable(false)]
		public bool AsDesigner
		{
			get
			{
				bool result;
				result = FAsDesigner;
				return result;
			}
			set
			{
				SetAsDesigner(value);
			}
		}
		[Browsable(false)]
		public bool ExtendedAxisOptions
		{
			get
			{
				bool result;
				result = FExtendedAxisOptions;
				return result;
			}
			set
			{
				SetExtendedAxisOptions(value);
			}
		}
		[Browsable(false)]
		public bool ExtendedBarLabelOptions
		{
			get
			{
				bool result;
				result = FExtendedBarLabelOptions;
				return result;
			}
			set
			{
				SetExtendedBarLabelOptions(value);
			}
		}
		[Browsable(false)]
		public bool InteractiveCalculationRanges
		{
			get
			{
				bool result;
				result = FInteractiveCalculationRanges;
				return result;
			}
			set
			{
				SetInteractiveCalculationRanges(value);
			}
		}
		[Browsable(false)]
		public bool ShowFitCovariance
		{
			get
			{
				bool result;
				result = FShowFitCovariance;
				return result;
			}
			set
			{
				SetShowFitCovariance(value);
			}
		}
		[Browsable(false)]
		public bool ShowOutliersSupport
		{
			get
			{
				bool result;
				result = FShowOutliersSupport;
				return result;
			}
			set
			{
				SetShowOutliersSupport(value);
			}
		}
		[Browsable(false)]
		public bool ZoomScrollPanningOptions
		{
			get
			{
				bool result;
				result = FZoomScrollPanningOptions;
				return result;
			}
			set
			{
				SetZoomScrollPanningOptions(value);
			}
		}
		/// <summary>
		/// Runs the static constructor of the RtGraphEdit unit class before this class is used.
		/// </summary>
		static TGraphEdit()
		{
            RuntimeHelpers.RunClassConstructor(typeof(RtGraphEdit.Units.RtGraphEdit).TypeHandle);
		}
		/// <summary>
		/// Adds each vector on the given form or data module to the X data and weight combos.
		/// Vectors on the graph's own form keep their plain name; others get the owner's name as a
		/// prefix, so V1 on DataForm becomes "DataForm.V1".
		/// </summary>
		private static void KAddVectors(TGraphEdit Self, Component FromForm)
		{
			string LS;
			if (Equals(FromForm, TComponentHelper.get_Owner(Self.Graph)))
			{
				LS = "";
			}
			else
			{
				LS = TComponentHelper.get_Name(FromForm) + ".";
			}
            int LCnt;
			for (LCnt = 0; LCnt <= TComponentHelper.get_ComponentCount(FromForm) - 1; LCnt += 1)
			{
				if (TComponentHelper.get_Components(FromForm, LCnt) is TRtCustomDoubleVector)
				{
					Self.SeriesSettingsFrame.AssXDataCombo.Items.AddObject(LS + TComponentHelper.get_Name(TComponentHelper.get_Components(FromForm, LCnt)), TComponentHelper.get_Components(FromForm, LCnt));
					Self.SeriesSettingsFrame.AssWeightCombo.Items.AddObject(LS + TComponentHelper.get_Name(TComponentHelper.get_Components(FromForm, LCnt)), TComponentHelper.get_Components(FromForm, LCnt));
				}
			}
		}
		/// <summary>
		/// Appends series from the given form or data module that are not yet listed, and adds
		/// their X and Y axes to the assignment combos if those are missing.
		/// </summary>
		private static void KAddNewSeries(TGraphEdit Self, Component FromForm)
		{
			for (int LCnt = 0; LCnt <= TComponentHelper.get_ComponentCount(FromForm) - 1; LCnt += 1)
			{
				if (TComponentHelper.get_Components(FromForm, LCnt) is TRtSeries)
				{
					if (Self.SeriesListBox.Items.IndexOfObject(TComponentHelper.get_Components(FromForm, LCnt)) < 0)
					{
						Self.SeriesListBox.Items.AddObject("N", TComponentHelper.get_Components(FromForm, LCnt));
						if (Self.SeriesSettingsFrame.AssXCombo.Items.IndexOfObject((TComponentHelper.get_Components(FromForm, LCnt) as TRtSeries).XAxis) < 0)
						{
							Self.SeriesSettingsFrame.AssXCombo.Items.AddObject("X", (TComponentHelper.get_Components(FromForm, LCnt) as TRtSeries).XAxis);
						}
						if (Self.SeriesSettingsFrame.AssYCombo.Items.IndexOfObject((TComponentHelper.get_Components(FromForm, LCnt) as TRtSeries).YAxis) < 0)
						{
							Self.SeriesSettingsFrame.AssYCombo.Items.AddObject("Y", (TComponentHelper.get_Components(FromForm, LCnt) as TRtSeries).YAxis);
						}
					}
				}
			}
		}
		/// <summary>
		/// Axes are found among the graph's child controls, in control order.
		/// </summary>
		private static void KAddAxes(TGraphEdit Self, TRtGraph2D AGraph)
		{
			int LCnt;
			for (LCnt = 0; LCnt <= AGraph.ControlCount - 1; LCnt += 1)
			{
				if (AGraph.get_Controls(LCnt) is TRtAxis)
				{
					Self.AxesList.Items.AddObject("A", AGraph.get_Controls(LCnt));
				}
			}
		}
		/// <summary>
		/// Each series is inserted at the top, so related series [A, B, C] are listed as C, B, A.
		/// UpdateLayers then gives A layer 0 and C layer 2, which matches their positions as
		/// CheckOrderChanged expects.
		/// </summary>
		private static void KAddSeries(TGraphEdit Self, TRtGraph2D AGraph)
		{
			for (int LCnt = 0; LCnt <= AGraph.FRelatedSeries.Count - 1; LCnt += 1)
			{
				Self.SeriesListBox.Items.InsertObject(0, "S", AGraph.FRelatedSeries.get_Items(LCnt));
				if (Self.SeriesSettingsFrame.AssXCombo.Items.IndexOfObject((AGraph.FRelatedSeries.get_Items(LCnt) as TRtSeries).XAxis) < 0)
				{
					Self.SeriesSettingsFrame.AssXCombo.Items.AddObject("X", (AGraph.FRelatedSeries.get_Items(LCnt) as TRtSeries).XAxis);
				}
				if (Self.SeriesSettingsFrame.AssYCombo.Items.IndexOfObject((AGraph.FRelatedSeries.get_Items(LCnt) as TRtSeries).YAxis) < 0)
				{
					Self.SeriesSettingsFrame.AssYCombo.Items.AddObject("Y", (AGraph.FRelatedSeries.get_Items(LCnt) as TRtSeries).YAxis);
				}
			}
		}
	}
}
