/*
 * Binds a chart legend to a panel of editors, copies the legend's settings into them and writes
 * each user change straight back to the legend. Every handler writes only while FCanSet is true;
 * UpdateControls and handlers that set other controls themselves clear it first, so filling the
 * editors does not echo back into the legend. SetList builds the natural series order in
 * FDefaultOrder and fills the list box from the legend's saved order followed by any remaining
 * series. Button and drag reorders both end in UpdateLayers, which writes the new order back as
 * one undo group.
 */
using System;

using Borland.Delphi;
using Borland.Vcl;
using RtLegend;
using RtGraph2D;
using RtGDI;
using RtSeries;
using RtRichLabel;
using System.ComponentModel;
using RtDashStylesCombo;
 
namespace RtLegendSettingsFrm
{
  [TUnitNameAttribute("RtLegendSettingsFrm")]
	public partial class TRtLegendSettingsFrame : TFrame
  {
    public TImageList ArrowImages;
    public TPanel TopPanel;
    public TCheckBox LegendVisibleCheck;
    public TBitBtn FontBtn;
    public RtColorPicker.TRtColorPickCombo FontColorPick;
    public TGroupBox BorderGroup;
    public TCheckBox BorderLineCheck;
    public TRtDashStylesCombo BorderDashStyles;
    public RtFloatEdit.TRtNumericUpDn BorderLineWidthUpDown;
    public RtColorPicker.TRtColorPickCombo BorderLineColorPick;
    public TCheckBox DropShadowCheck;
    public TCheckBox RaisedCheck;
    public TCheckBox LoweredCheck;
    public TCheckBox FrameGradientCheck;
    public TGroupBox BackgroundGroup;
    public TLabel LabBackgroundLab;
    public RtColorPicker.TRtColorPickCombo BackColorPick;
    public TCheckBox GradientCheck;
    public TGroupBox TitleGroup;
    public TLabel TopDistLab;
    public RtRichLabel.TRtRichLabel BottomDistLab;
    public TCheckBox TitleVisibleCheck;
    public RtFloatEdit.TRtNumericUpDn TopDistUpDown;
    public RtFloatEdit.TRtNumericUpDn BottomDistUpDown;
    public RtCaptionEdit.TRtCaptionEdit TitleEdit;
    public TBitBtn TitleFontBtn;
    public RtColorPicker.TRtColorPickCombo TitleColorPick;
    public TRadioButton TitleLeftRadio;
    public TRadioButton TitleCenterRadio;
    public TRadioButton TitleRightRadio;
    public TGroupBox LayoutGroup;
    public TLabel PositonLab;
    public TLabel OrderLab;
    public TLabel ColumnsLab;
    public TLabel RowsLab;
    public TComboBox PositionCombo;
    public TRadioButton ByColumnRadio;
    public TRadioButton ByRowRadio;
    public RtFloatEdit.TRtNumericUpDn ColumnsUpDown;
    public RtFloatEdit.TRtNumericUpDn RowsUpDown;
    public TGroupBox DistancesGroup;
    public TImage Image1;
    public RtFloatEdit.TRtNumericUpDn CornerRoundingUpDown;
    public RtFloatEdit.TRtNumericUpDn ToBorderUpDown;
    public RtFloatEdit.TRtNumericUpDn ItemCaptionUpDown;
    public RtFloatEdit.TRtNumericUpDn BetweenColumnsUpDown;
    public RtFloatEdit.TRtNumericUpDn ItemHeightUpDown;
    public RtFloatEdit.TRtNumericUpDn ItemWidthUpDown;
    public RtFloatEdit.TRtNumericUpDn BetweenLinesUpDown;
    public TGroupBox OrderGroup;
    public TListBox SeriesListBox;
    public TToolBar MoveSeriesToolBar;
    public TToolButton TopButton;
    public TToolButton UpButton;
    public TToolButton DownButton;
    public TToolButton BottomButton;
    public RtGradientFrm.TRtGradientFrame FrameGradientFrame;
    public RtGradientFrm.TRtGradientFrame BackGradientFrame;
    public RtFontDialog.TRtFontDialog FontDialog;
    /// <summary>
    /// Legend being edited; set through SetLegend, which also reloads every editor.
    /// </summary>
    internal TRtLegend FLegend;
    /// <summary>
    /// Small box around the mouse-down point; a Right of zero means no drag is pending, and a drag
    /// starts only once the pointer leaves this box.
    /// </summary>
    internal TRect FDragRect;
    internal bool FDragging;
    /// <summary>
    /// Write-back gate. While false, control events update only the panel and leave the legend
    /// untouched.
    /// </summary>
    internal bool FCanSet;
    /// <summary>
    /// List index under the pointer during a drag; it is the drop target on mouse-up.
    /// </summary>
    internal int FDragOverIdx;
    internal int FDragStartIdx;
    /// <summary>
    /// Series in their natural order, one entry each, filled by Lg from the graph and its child
    /// graphs; UpdateLayers compares the list box against it.
    /// </summary>
    internal TList FDefaultOrder;
    /// <summary>
    /// The legend's undo stack, taken in SetLegend and handed to the gradient editors.
    /// </summary>
    internal RtUndoStack.TRtUndoStack FUndoStack;
    
    public void TopButtonClick(System.Object Sender)
    {
      int LocIndex = SeriesListBox.ItemIndex;
      // Nothing to do when the top item is already selected (0) or nothing is selected (-1).
      if (LocIndex > 0)
      {
        SeriesListBox.Items.Move(LocIndex,0);
        SeriesListBox.ItemIndex = 0;
        UpdateLayers();
      }
    }
    
    public void UpButtonClick(System.Object Sender)
    {
      int LocIndex = SeriesListBox.ItemIndex;
      if (LocIndex > 0)
      {
        SeriesListBox.Items.Move(LocIndex,LocIndex-1);
        SeriesListBox.ItemIndex = LocIndex - 1;
        UpdateLayers();
      }
    }
    
    public void DownButtonClick(System.Object Sender)
    {
      int LocIndex = SeriesListBox.ItemIndex;
      // Nothing is moved when the last item is already selected.
      if (LocIndex < SeriesListBox.Items.Count-1)
      {
        SeriesListBox.Items.Move(LocIndex,LocIndex+1);
        SeriesListBox.ItemIndex = LocIndex + 1;
        UpdateLayers();
      }
    }
    
    public void BottomButtonClick(System.Object Sender)
    {
      int LocIndex = SeriesListBox.ItemIndex;
      if (LocIndex < SeriesListBox.Items.Count-1)
      {
        SeriesListBox.Items.Move(LocIndex,SeriesListBox.Items.Count - 1);
        SeriesListBox.ItemIndex = SeriesListBox.Items.Count - 1;
        UpdateLayers();
      }
    }
    
    public void SeriesListBoxMouseDown(System.Object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
    {
      TPoint LocPos;
      LocPos.X = X;
      LocPos.Y = Y;
      // ItemAtPos with true returns -1 when the point is below the last item, which leaves the
      // drag unarmed.
      FDragStartIdx = (Sender as TListBox).ItemAtPos(LocPos,true);
      if (FDragStartIdx >= 0)
      {
        FDragOverIdx = FDragStartIdx;
        // The box is set only when none is pending, so a second press before mouse-up keeps the
        // first anchor.
        if (FDragRect.Right == 0)
        {
          FDragRect.Left = X - 1;
          FDragRect.Right = X + 1;
          FDragRect.Top = Y - 1;
          FDragRect.Bottom = Y + 1;
        }
      }
    }
    
    public void SeriesListBoxMouseMove(System.Object Sender, TShiftState Shift, int X, int Y)
    {
      int LocIndex;
      TPoint LocPos;
      // Equality, not a bit test: the drag is tracked only while the left button alone is held
      // with no modifier keys.
      if (Shift == TShiftState.ssLeft)
      {
        if (FDragging)
        {
          LocPos.X = X;
          LocPos.Y = Y;
          LocIndex = SeriesListBox.ItemAtPos(LocPos,true);
          // Repaints only when the hovered item changes; DrawItem highlights just the start item
          // while dragging.
          if ((LocIndex >= 0) && (LocIndex != FDragOverIdx))
          {
            FDragOverIdx = LocIndex;
            SeriesListBox.Invalidate();
          }
          if (FDragOverIdx == FDragStartIdx)
            SeriesListBox.Cursor = TCursor.crNo;
          else
            SeriesListBox.Cursor = TCursor.crSizeNS;
          // Outside the list box the drop would be ignored on mouse-up, so the no-drop cursor is
          // shown regardless of the hovered index.
          if ((X < 0) || (X > SeriesListBox.Width) || (Y < 0) || (Y > SeriesListBox.Height))
            SeriesListBox.Cursor = TCursor.crNo;
        }
        else
          if (FDragRect.Right != 0)
            if ((X < FDragRect.Left) || (X > FDragRect.Right) || (Y < FDragRect.Top) || (Y > FDragRect.Bottom))
              FDragging = true;
      }
    }
    
    public void SeriesListBoxMouseUp(System.Object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
    {
      if (FDragging)
      {
        SeriesListBox.Cursor = TCursor.crDefault;
        // Clearing the box to zeros marks that no drag is pending, so the next press sets a new
        // anchor.
        FDragRect.Left = 0;
        FDragRect.Top = 0;
        FDragRect.Right = 0;
        FDragRect.Bottom = 0;
        FDragging = false;
        // The move runs only if the drop target differs from the start and the pointer is released
        // inside the list box.
        if ((FDragStartIdx != FDragOverIdx) && (X >= 0) && (X <= SeriesListBox.Width) && (Y >= 0) && (Y <= SeriesListBox.Height))
        {
          SeriesListBox.Items.Move(FDragStartIdx,FDragOverIdx);
          SeriesListBox.ItemIndex = FDragOverIdx;
          UpdateLayers();
        }
      }
    }
    
    public void LegendVisibleCheckClick(System.Object Sender)
    {
      if (FCanSet) FLegend.Visible = LegendVisibleCheck.Checked;
    }
    
    public void BorderLineCheckClick(System.Object Sender)
    {
      if (FCanSet)
      {
        FLegend.Frame.Visible = BorderLineCheck.Checked;
        // A visible border line excludes the raised and lowered looks; setting Checked runs those
        // boxes' click handlers, so the legend's BorderRaised and BorderLowered are cleared too.
        if (FLegend.Frame.Visible)
        {
          RaisedCheck.Checked = false;
          LoweredCheck.Checked = false;
        }
      }
    }
    
    public void BorderDashStylesValueChanged(System.Object Sender)
    {
      if (FCanSet) FLegend.Frame.DashStyle = BorderDashStyles.DashStyle;
    }
    
    public void BorderLineWidthUpDownValueChanged(System.Object Sender)
    {
      if (FCanSet)
      {
        FLegend.Frame.Width = (Single)BorderLineWidthUpDown.Value;
        // Keeps the dash-style preview drawn at the new width.
        BorderDashStyles.LineWidth = FLegend.Frame.Width;
      }
    }
    
    public void BorderLineColorPickChanged(System.Object Sender)
    {
      if (FCanSet)
      {
        FLegend.Frame.Color = BorderLineColorPick.ActiveColor;
        DoBorderStylesInvalidate(this);
        // Choosing a plain border colour turns the frame gradient off; the unchecked box's click
        // handler hides the gradient and its editor.
        FrameGradientCheck.Checked = false;
      }
    }
    
    public void FontBtnClick(System.Object Sender)
    {
      FontDialog.Font = FLegend.Font;
      if (FontDialog.Execute())
      {
        // Write-back is paused so syncing the colour picker to the new font's fill colour does not
        // set the legend's ForeColor as well.
        FCanSet = false;
        FLegend.Font = FontDialog.Font;
        FontColorPick.ActiveColor = FLegend.Font.FillColor;
        FCanSet = true;
      }
    }
    
    public void FontColorPickChanged(System.Object Sender)
    {
      if (FCanSet) FLegend.ForeColor = FontColorPick.ActiveColor;
    }
    
    public void TitleFontBtnClick(System.Object Sender)
    {
      FontDialog.Font = FLegend.CaptionFont;
      if (FontDialog.Execute())
      {
        FCanSet = false;
        FLegend.CaptionFont = FontDialog.Font;
        TitleEdit.Font = FontDialog.Font;
        // The title box is given a background that contrasts with the font colour so the preview
        // text stays readable.
        TitleEdit.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGroundARGB(FontDialog.Font.FillColor));
        TitleColorPick.ActiveColor = FLegend.CaptionColor;
        FCanSet = true;
      }
    }
    
    public void TitleColorPickChanged(System.Object Sender)
    {
      if (FCanSet)
      {
        FLegend.CaptionColor = TitleColorPick.ActiveColor;
        // Title text is shown in the caption colour on a contrasting background.
        TitleEdit.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGroundARGB(FLegend.CaptionColor));
        TitleEdit.Font.Color = RtGDI.Units.RtGDI.ARGBToTColor(FLegend.CaptionColor);
      }
    }
    
    public void BackColorPickChanged(System.Object Sender)
    {
      if (FCanSet)
      {
        FLegend.BackColor = BackColorPick.ActiveColor;
        // A plain back colour turns the background gradient off through GradientCheck's click
        // handler.
        GradientCheck.Checked = false;
      }
    }
    
    public void TitleVisibleCheckClick(System.Object Sender)
    {
      if (FCanSet) FLegend.CaptionVisible = TitleVisibleCheck.Checked;
    }
    
    public void TopDistUpDownValueChanged(System.Object Sender)
    {
      if (FCanSet) FLegend.CaptionDistanceBefore = (Single)TopDistUpDown.Value;
    }
    
    public void BottomDistUpDownValueChanged(System.Object Sender)
    {
      if (FCanSet) FLegend.CaptionDistanceAfter = (Single)BottomDistUpDown.Value;
    }
    
    public void TitleEditDblClick(System.Object Sender)
    {
      // The caption is committed only on double-click or Enter, not on each keystroke.
      if (FCanSet) FLegend.Caption = TitleEdit.Caption;
    }

    public void TitleEditKeyPress(System.Object Sender, ref char Key)
    {
      // Character 0x0D is the Enter key; it commits the caption as a double-click does.
      if (Key == (Char)0x0D)
      {
        TitleEditDblClick(Sender);
      }
    }
    
    public void TitleLeftRadioClick(System.Object Sender)
    {
      if (FCanSet)
      {
        // Reads all three radios, so it gives the same result whichever of them raised the click.
        if (TitleLeftRadio.Checked)
          FLegend.CaptionAlignment = TAlignment.taLeftJustify;
        else if (TitleCenterRadio.Checked)
          FLegend.CaptionAlignment = TAlignment.taCenter;
        else if (TitleRightRadio.Checked)
          FLegend.CaptionAlignment = TAlignment.taRightJustify;
        TitleEdit.Alignment = FLegend.CaptionAlignment;
      }
    }
    
    public void PositionComboSelect(System.Object Sender)
    {
      if (FCanSet)
      {
        // The combo's item index is cast to the position enum, so the combo items must keep the
        // enum's order.
        FLegend.Position = (TRtLegendPosition)PositionCombo.ItemIndex;
        // The order is read back after the position change and the radios are synced with
        // write-back paused, so they show whatever order the legend now holds without writing it
        // again.
        FCanSet = false;
        ByColumnRadio.Checked = FLegend.ItemsOrder == TRtItemsOrder.ByColumn;
        ByRowRadio.Checked = FLegend.ItemsOrder == TRtItemsOrder.ByRow;
        FCanSet = true;
        UpdateEnabled();
      }
    }
    
    public void ByColumnRadioClick(System.Object Sender)
    {
      if (FCanSet)
      {
        // An unchecked column radio means the row radio was chosen.
        if (ByColumnRadio.Checked)
          FLegend.ItemsOrder = TRtItemsOrder.ByColumn;
        else
          FLegend.ItemsOrder = TRtItemsOrder.ByRow;
        UpdateEnabled();
      }
    }
    
    public void ColumnsUpDownValueChanged(System.Object Sender)
    {
      // The float editor value is rounded to a whole count, for example 2.6 gives 3; Math.Round
      // rounds halves to even, so 2.5 gives 2.
      if (FCanSet) FLegend.Columns = Convert.ToInt32(Math.Round(ColumnsUpDown.Value));
    }
    
    public void RowsUpDownValueChanged(System.Object Sender)
    {
      if (FCanSet) FLegend.Rows = Convert.ToInt32(Math.Round(RowsUpDown.Value));
    }
    
    public void CornerRoundingUpDownValueChanged(System.Object Sender)
    {
      if (FCanSet)
      {
        // The value is rounded to whole units before it reaches the legend; the editor is then set
        // again with write-back paused so that no second change is written.
        FLegend.CornerRounding = (Single)Math.Round(((RtFloatEdit.TRtNumericUpDn)Sender).Value);
        FCanSet = false;
        CornerRoundingUpDown.Value = ((RtFloatEdit.TRtNumericUpDn)Sender).Value;
        FCanSet = true;
      }
    }
    
    public void ToBorderUpDownValueChanged(System.Object Sender)
    {
      // Distances and item sizes are stored as whole units; Math.Round turns 3.4 into 3 and 3.5
      // into 4 (halves go to the even neighbour).
      if (FCanSet) FLegend.DistanceToBorder = (Single)Math.Round(ToBorderUpDown.Value);
    }
    
    public void ItemCaptionUpDownValueChanged(System.Object Sender)
    {
      if (FCanSet) FLegend.DistanceItemCaption = (Single)Math.Round(ItemCaptionUpDown.Value);
    }
    
    public void BetweenColumnsUpDownValueChanged(System.Object Sender)
    {
      if (FCanSet) FLegend.DistanceBetweenColumns = (Single)Math.Round(BetweenColumnsUpDown.Value);
    }
    
    public void ItemHeightUpDownValueChanged(System.Object Sender)
    {
      if (FCanSet) FLegend.ItemHeight = (Single)Math.Round(ItemHeightUpDown.Value);
    }
    
    public void ItemWidthUpDownValueChanged(System.Object Sender)
    {
      if (FCanSet) FLegend.ItemWidth = (Single)Math.Round(ItemWidthUpDown.Value);
    }
    
    public void BetweenLinesUpDownValueChanged(System.Object Sender)
    {
      if (FCanSet) FLegend.DistanceBetweenLines = (Single)Math.Round(BetweenLinesUpDown.Value);
    }
    
    public void DropShadowCheckClick(System.Object Sender)
    {
      if (FCanSet)
      {
        FLegend.DropShadow = DropShadowCheck.Checked;
        // A drop shadow and a plain lowered look do not go together; lowered is cleared only when
        // raised is off.
        if ((DropShadowCheck.Checked) && (LoweredCheck.Checked) && (! RaisedCheck.Checked)) LoweredCheck.Checked = false;
      }
    }
    
    public void GradientCheckClick(System.Object Sender)
    {
      if (FCanSet)
      {
        FLegend.BackgroundGradient.Visible = GradientCheck.Checked;
        // Shows or hides the gradient editor and resizes its group to match.
        SetGradientWin();
      }
    }
    
    public void RaisedCheckClick(System.Object Sender)
    {
      if (FCanSet)
      {
        FLegend.BorderRaised = RaisedCheck.Checked;
        // Raised clears the frame gradient and the border line; their click handlers update the
        // legend.
        if (RaisedCheck.Checked)
        {
          FrameGradientCheck.Checked = false;
          BorderLineCheck.Checked = false;
        }
        else
        {
          // With raised turned off, a lowered border under a drop shadow is cleared again, as in
          // DropShadowCheckClick.
          if ((DropShadowCheck.Checked) && (LoweredCheck.Checked)) LoweredCheck.Checked = false;
        }
      }
    }
    
    public void LoweredCheckClick(System.Object Sender)
    {
      if (FCanSet)
      {
        FLegend.BorderLowered = LoweredCheck.Checked;
        if (LoweredCheck.Checked)
        {
          BorderLineCheck.Checked = false;
          // Lowered excludes the border line, and also the drop shadow unless raised is also on.
          if (!RaisedCheck.Checked) DropShadowCheck.Checked = false;
        }
      }
    }
    
    public void FrameGradientCheckClick(System.Object Sender)
    {
      if (FCanSet)
      {
        FLegend.Frame.Gradient.Visible = FrameGradientCheck.Checked;
        SetBorderWin();
        DoBorderStylesInvalidate(this);
      }
    }
    
    public void SeriesListBoxDrawItem(TWinControl Control, int Index, TRect Rect, TOwnerDrawState State)
    {
      System.Drawing.Graphics LocGr;
      RtLegend.TRtLegendItemDrawArgs LocArgs = new RtLegend.TRtLegendItemDrawArgs();
      TRtRichCaptionRec LocRec = new TRtRichCaptionRec();
      System.Drawing.Rectangle LocRecF;
      TColor LocColor;
      TColor LocFontColor;
      
      // A GDI+ surface is built over the list box canvas handle for this one item and disposed in
      // the finally block.
      LocGr = System.Drawing.Graphics.FromHdc((System.IntPtr)((Control as TListBox).Canvas.Handle));
      LocGr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
      try
      {
        // paint background
        if (FDragging)
        {
          // While dragging, only the item being dragged is highlighted and the normal selection
          // colours are ignored.
          if (Index == FDragStartIdx)
          {
            LocColor = TColor.clHighlight;
            LocFontColor = TColor.clHighlightText;
          }
          else
          {
            LocColor = (Control as TListBox).Color;
            LocFontColor = (Control as TListBox).Font.Color;
          }
        }
        else
  
          if ((TOwnerDrawState.odSelected & State) != 0)
          {
           LocColor = TColor.clHighlight;
           LocFontColor = TColor.clHighlightText;
          }
          else
          {
           LocColor = (Control as TListBox).Color;
           LocFontColor = (Control as TListBox).Font.Color;
          }
        (Control as TListBox).Canvas.Brush.Color = LocColor;
        (Control as TListBox).Canvas.FillRect(Rect);
        // paint image
        LocArgs.Graphics = LocGr;
        // The series sample is drawn in a 46-pixel-wide box one pixel below the top, three pixels
        // shorter than the row.
        LocArgs.Rect.Y = Rect.Top + 1;
        LocArgs.Rect.X = Rect.Left + 2;
        LocArgs.Rect.Width = 46;
        LocArgs.Rect.Height = (Control as TListBox).ItemHeight - 3;
        LocArgs.Index = Index;
        ((TRtSeries)((Control as TListBox).Items.get_Objects(Index))).DrawListItem(LocArgs);
        // paint caption
        LocRecF = new System.Drawing.Rectangle();
        LocRecF.X = Rect.Left;
        LocRecF.Y = Rect.Top;
        LocRecF.Width = Rect.Right - Rect.Left;
        LocRecF.Height = Rect.Bottom - Rect.Top;
        // The clip keeps the caption from spilling into neighbouring rows.
        LocGr.SetClip(LocRecF,System.Drawing.Drawing2D.CombineMode.Replace);
        LocRec.Angle = 0;
        LocRec.Align = TRtContentAlignment.MiddleLeft;
        // The caption uses BottomDistLab's font, with the colour replaced by the chosen text
        // colour.
        LocRec.Font = BottomDistLab.get_Font();
        LocRec.FColorOverride = RtGDI.Units.RtGDI.TColorToARGB(LocFontColor);
        LocRec.Caption = ((Control as TListBox).Items.get_Objects(Index) as TRtSeries).ToString();
        // Text starts 50 pixels in, past the sample image, and is centred vertically; a row from
        // 20 to 40 gives Y = 30.
        LocRec.X = (Rect.Left + 50);
        LocRec.Y = (Single)((Rect.Top + Rect.Bottom) / 2.0);
        LocRec.PaintGr(LocGr);
      }
      finally
      {
        LocGr.Dispose();
      }
    }
    
    internal void DoBorderStylesInvalidate(System.Object Sender)
    {
      Int32 LocColor;
      // The preview colour is based on the gradient's first colour when the frame gradient is on,
      // otherwise on the plain frame colour.
      if (FLegend.Frame.Gradient.Visible) LocColor = FLegend.Frame.Gradient.FirstColor;
        else LocColor = FLegend.Frame.Color;
      // The dash-style combo is drawn in a colour that contrasts with that base so the line stays
      // visible.
      BorderDashStyles.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGroundARGB(LocColor));
      BorderDashStyles.Invalidate();
    }
    
    internal void SetLegend(TRtLegend Value)
    {
      // Assigning the same legend again does nothing, so the editors are not reloaded.
      if (FLegend != Value)
      {
        FLegend = Value;
        // The legend's undo stack is taken along so the gradient editors record into it;
        // UpdateControls passes it on.
        if (FLegend != null) FUndoStack = FLegend.UndoStack;
        UpdateControls();
      }
    }
    
    /// <summary>
    /// Saves only the part of the list that differs from the natural order. The scan runs from the
    /// end and stops at the last index whose series differs from FDefaultOrder; items 0 to that
    /// index are stored as references. Example: natural [A,B,C] and list [B,A,C] gives a last
    /// difference at 1, so the refs for B and A are stored; C follows by default when SetList
    /// rebuilds. An unchanged list stores nothing.
    /// </summary>
    internal void UpdateLayers()
    {
      int LocX, LocFirst, LocLast;
      LocX = -1;
      LocFirst = FDefaultOrder.Count - 1;
      if (LocFirst >= 0)
      {
        do
        {
          if (! FDefaultOrder.get_Items(LocFirst).Equals(SeriesListBox.Items.get_Objects(LocFirst)))
          {
            LocX = LocFirst;
            break;
          }
          LocFirst = LocFirst - 1;
        }
        while (LocFirst != -1);
      }
      // Clearing and refilling the saved order form one undo group, so a single undo restores the
      // previous order.
      if (FLegend.UndoStack != null) FLegend.UndoStack.StartGroup(RtLocalize.Units.RtLocalize.sLegendItemsOrderList);
      FLegend.ItemsOrderList.Clear();
      LocFirst = 0;
      LocLast = LocX;
      // When LocX is -1 the saved list stays empty, which means the natural order.
      if (LocLast >= LocFirst)
      {
        LocLast = LocLast + 1;
        do
        {
          FLegend.ItemsOrderList.Add(RtIO.Units.RtIO.GetComponentRef(SeriesListBox.Items.get_Objects(LocFirst) as System.ComponentModel.Component));
          LocFirst = LocFirst + 1;
        }
        while (LocFirst != LocLast);
      }
      if (FLegend.UndoStack != null) FLegend.UndoStack.StopGroup();
    }
    
    internal void UpdateEnabled()
    {
      TRtLegend LocLegend;
      LocLegend = FLegend;
      // Only the count that matches the fill order can be edited: columns when filling by column,
      // rows when filling by row.
      ColumnsLab.Enabled = LocLegend.ItemsOrder == TRtItemsOrder.ByColumn;
      ColumnsUpDown.Enabled = LocLegend.ItemsOrder == TRtItemsOrder.ByColumn;
      RowsLab.Enabled = LocLegend.ItemsOrder == TRtItemsOrder.ByRow;
      RowsUpDown.Enabled = LocLegend.ItemsOrder == TRtItemsOrder.ByRow;
    }
    
    /// <summary>
    /// Rebuilds the list only when it no longer matches the legend's items, either by count or by
    /// the series at any index.
    /// </summary>
    internal void CheckOrder()
    {
      int LocIndex, LocFirst, LocLast;
      Boolean LocChange;
      LocChange = FLegend.Items.Count != SeriesListBox.Items.Count;
      if (! LocChange)
      {
        LocFirst = 0;
        LocLast = SeriesListBox.Items.Count - 1;
        LocIndex = LocFirst;
        if (LocLast >= LocIndex)
        {
          LocLast = LocLast + 1;
          do
          {
            if (! SeriesListBox.Items.get_Objects(LocIndex).Equals(FLegend.Items.get_Items(LocIndex)))
            {
              LocChange = true;
              break;
            }
            LocIndex = LocIndex + 1;
          }
          while (LocIndex != LocLast);
        }
      }
      if (LocChange) this.SetList();
    }
    
    internal void SetGradientWin()
    {
      BackGradientFrame.Visible = GradientCheck.Checked;
      // Height grows to make room for the gradient editor and shrinks back when it is hidden.
      if (GradientCheck.Checked)
        BackgroundGroup.Height = 200;
      else
        BackgroundGroup.Height = 52;
      
    }
    
    internal void SetBorderWin()
    {
      FrameGradientFrame.Visible = FrameGradientCheck.Checked;
      if (FrameGradientCheck.Checked)
        BorderGroup.Height = 221;
      else
        BorderGroup.Height = 75;
    }
    
    /// <summary>
    /// After the frame is loaded, every component it owns is adjusted: scroll boxes, panels and
    /// group boxes draw the parent background, and every numeric up-down takes the colour picker's
    /// height so that the rows line up.
    /// </summary>
    protected internal override void Loaded()
    {
      base.Loaded();
      int LocIndex = 0;
      int LocFirst;
      int LocLast = TComponentHelper.get_ComponentCount(this) - 1;
      LocFirst = LocIndex;
      if (LocLast >= LocFirst)
      {
        LocLast = LocLast + 1;
        do
        {
          if (TComponentHelper.get_Components(this, LocFirst) is TScrollBox)
            (TComponentHelper.get_Components(this, LocFirst) as TScrollBox).ParentBackground = true;
          if (TComponentHelper.get_Components(this, LocFirst) is TPanel)
            (TComponentHelper.get_Components(this, LocFirst) as TPanel).ParentBackground = true;
          if (TComponentHelper.get_Components(this, LocFirst) is TGroupBox)
            (TComponentHelper.get_Components(this, LocFirst) as TGroupBox).ParentBackground = true;
          if (TComponentHelper.get_Components(this, LocFirst) is RtFloatEdit.TRtNumericUpDn)
            (TComponentHelper.get_Components(this, LocFirst) as RtFloatEdit.TRtNumericUpDn).Height = FontColorPick.Height;
          LocFirst = LocFirst + 1;
        }
        while (LocFirst != LocLast);
      }
    }
    
    public TRtLegendSettingsFrame(System.ComponentModel.Component AOwner):base(AOwner)
    {
      this.FDefaultOrder = new Borland.Vcl.TList();
      // Only in the designer, and only with an owner, the owner's components are scanned and each
      // legend found there is assigned through the Legend property.
      if ((((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0) && (AOwner != null))) 
      { 
        int LocIndex = 0;
        int LocFirst;
        int LocLast = TComponentHelper.get_ComponentCount(TComponentHelper.get_Owner(this)) - 1;
        LocFirst = LocIndex;
        if (LocLast >= LocFirst)
        {
          LocLast = LocLast + 1;
          do
          {
            if (TComponentHelper.get_Components(TComponentHelper.get_Owner(this), LocFirst) is TRtLegend) 
            { 
              TRtLegend LocLegend;
              LocLegend = (TRtLegend)(TComponentHelper.get_Components(TComponentHelper.get_Owner(this), LocFirst));
              Legend = (TRtLegend)(TComponentHelper.get_Components(TComponentHelper.get_Owner(LocLegend), LocFirst));
            }
            LocFirst = LocFirst + 1;
          }
          while (LocFirst != LocLast);
        }
      }
    }

    public override void Destroy()
    {
      // The Disposed_ flag makes a second call do nothing, so the order list is freed only once.
      if (!Disposed_)
      {
        FDefaultOrder.Free();
        base.Destroy();
        Disposed_ = true;
      }
    }
    
    /// <summary>
    /// Rebuilds the order list. It first collects every series of the legend's graph, and of the
    /// coupled parent graph and its child graphs, into FDefaultOrder. It then adds the legend's
    /// saved order and appends any series not yet listed. Example: saved [C] and natural [A,B,C]
    /// give [C,A,B].
    /// </summary>
    public void SetList()
    {
      int LocIndex;
      TRtGraph2D LocGraph;
      System.ComponentModel.Component LocComp;
      int LocFirst, LocLast;
      Int32 LocAddHeight = 20;
      
      SeriesListBox.Items.Clear();
      FDefaultOrder.Clear();
                
      LocGraph = FLegend.Graph;
      // Coupling is rechecked before it is read; a coupled graph is replaced by the parent of its
      // primary X axis, which is rechecked in turn.
      if (LocGraph.NeedsRecalculate) LocGraph.CheckCoupled();
      if (FLegend.Graph.IsCoupledGraph) LocGraph = (TRtGraph2D)(FLegend.Graph.PrimaryXAxis).Parent;
      if (LocGraph.NeedsRecalculate) LocGraph.CheckCoupled();
      Lg(this,LocGraph);
      if (LocGraph.HasChildGraphs)
      {
        LocFirst = 0;
        LocLast = LocGraph.FChildGraphs.Count - 1;
        LocIndex = LocFirst;
        if (LocLast >= LocIndex)
        {
          LocLast = LocLast + 1;
          do
          {
            Lg(this,LocGraph.FChildGraphs.get_Items(LocIndex) as TRtGraph2D);
            LocIndex = LocIndex + 1;
          }
          while (LocIndex != LocLast);
        }
      }

      // With no series the order group is hidden and the list stays empty.
      OrderGroup.Visible = FDefaultOrder.Count > 0;
      if (OrderGroup.Visible)
      {
        if (FLegend.ItemsOrderList.Count > 0)
        {
          LocFirst = 0;
          LocLast = FLegend.ItemsOrderList.Count - 1;
          LocIndex = LocFirst;
          if (LocLast >= LocIndex)
          {
            LocLast = LocLast + 1;
            do
            {
              LocComp = RtIO.Units.RtIO.GetComponentFromRef(FLegend.ItemsOrderList.get_Strings(LocIndex));
              // Saved references that no longer resolve to one of the collected series are
              // dropped.
              if (FDefaultOrder.IndexOf(LocComp) >= 0) SeriesListBox.Items.AddObject("",LocComp);
              LocIndex = LocIndex + 1;
            }
            while (LocIndex != LocLast);
          }
        }
        LocFirst = 0;
        LocLast = FDefaultOrder.Count - 1;
        LocIndex = LocFirst;
        if (LocLast >= LocIndex)
        {
          LocLast = LocLast + 1;
          do
          {
            // Series missing from the saved order are appended in their natural order.
            if (SeriesListBox.Items.IndexOfObject(FDefaultOrder.get_Items(LocIndex)) < 0) SeriesListBox.Items.AddObject("",FDefaultOrder.get_Items(LocIndex));
            LocIndex = LocIndex + 1;
          }
          while (LocIndex != LocLast);
        }
        LocFirst = 0;
        LocLast = SeriesListBox.Items.Count - 1;
        LocIndex = LocFirst;
        if (LocLast >= LocIndex)
        {
          LocLast = LocLast + 1;
          do
          {
            // Row height is the tallest series sample, and at least 20 pixels.
            if (SeriesListBox.Items.get_Objects(LocIndex) is TRtSeries)
              if ((SeriesListBox.Items.get_Objects(LocIndex) as TRtSeries).GetItemHeight() > LocAddHeight)
                LocAddHeight = (SeriesListBox.Items.get_Objects(LocIndex) as TRtSeries).GetItemHeight();
            LocIndex = LocIndex + 1;
          }
          while (LocIndex != LocLast);
        }
        SeriesListBox.ItemHeight = LocAddHeight;
        SeriesListBox.ItemIndex = 0;
      }
    }

    public void UpdateControls()
    {
      TRtLegend LocLegend;

      // Fixes this editor's height, which Loaded otherwise sets from the colour picker.
      BorderLineWidthUpDown.Height = 22;
      // Every editor is filled with write-back off, so none of the event handlers they fire
      // changes the legend; the gate is reopened at the end even when no legend is bound.
      FCanSet = false;
      if (FLegend != null)
      {
        LocLegend = FLegend;
        LegendVisibleCheck.Checked = LocLegend.Visible;
        TitleVisibleCheck.Checked = LocLegend.CaptionVisible;
        TopDistUpDown.Value = LocLegend.CaptionDistanceBefore;
        BottomDistUpDown.Value = LocLegend.CaptionDistanceAfter;
        TitleEdit.Font = LocLegend.CaptionFont;
        TitleEdit.Font.Color = RtGDI.Units.RtGDI.ARGBToTColor(LocLegend.CaptionColor);
        TitleColorPick.ActiveColor = LocLegend.CaptionColor;
        TitleEdit.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGround(TitleEdit.Font.Color));
        TitleEdit.Caption = LocLegend.Caption;
        TitleColorPick.ActiveColor = LocLegend.CaptionColor;
        TitleLeftRadio.Checked = LocLegend.CaptionAlignment == TAlignment.taLeftJustify;
        TitleCenterRadio.Checked = LocLegend.CaptionAlignment == TAlignment.taCenter;
        TitleRightRadio.Checked = LocLegend.CaptionAlignment == TAlignment.taRightJustify;
        TitleEdit.Alignment = LocLegend.CaptionAlignment;
        BorderLineCheck.Checked = LocLegend.Frame.Visible;
        BorderDashStyles.DashStyle = LocLegend.Frame.DashStyle;
        BorderDashStyles.LineWidth = LocLegend.Frame.Width;
        BorderDashStyles.LineColor = LocLegend.Frame.Color;
        BorderLineWidthUpDown.Value = LocLegend.Frame.Width;
        BorderLineColorPick.ActiveColor = LocLegend.Frame.Color;
        FontColorPick.ActiveColor = LocLegend.ForeColor;
        BackColorPick.ActiveColor = LocLegend.BackColor;
        PositionCombo.ItemIndex = (Int32)LocLegend.Position;
        ByColumnRadio.Checked = LocLegend.ItemsOrder == TRtItemsOrder.ByColumn;
        ByRowRadio.Checked = LocLegend.ItemsOrder == TRtItemsOrder.ByRow;
        ColumnsUpDown.Value = LocLegend.Columns;
        RowsUpDown.Value = LocLegend.Rows;
        // Enables the columns or rows editor to match the fill order just loaded.
        UpdateEnabled();
        CornerRoundingUpDown.Value = LocLegend.CornerRounding;
        ToBorderUpDown.Value = LocLegend.DistanceToBorder;
        ItemCaptionUpDown.Value = LocLegend.DistanceItemCaption;
        BetweenColumnsUpDown.Value = LocLegend.DistanceBetweenColumns;
        ItemHeightUpDown.Value = LocLegend.ItemHeight;
        ItemWidthUpDown.Value = LocLegend.ItemWidth;
        BetweenLinesUpDown.Value = LocLegend.DistanceBetweenLines;
        DropShadowCheck.Checked = LocLegend.DropShadow;
        RaisedCheck.Checked = LocLegend.BorderRaised;
        LoweredCheck.Checked = LocLegend.BorderLowered;
        FrameGradientCheck.Checked = LocLegend.Frame.Gradient.Visible;
        BorderDashStyles.UseLineSettings = LocLegend.Frame;
        // The gradient editors share the legend's undo stack; the frame gradient editor also
        // refreshes the dash-style preview whenever its gradient changes.
        FrameGradientFrame.FUndoStack = FUndoStack;
        FrameGradientFrame.Gradient = LocLegend.Frame.Gradient;
        FrameGradientFrame.set_OnChanged(DoBorderStylesInvalidate);
        DoBorderStylesInvalidate(this);
        GradientCheck.Checked = LocLegend.BackgroundGradient.Visible;
        BackGradientFrame.FUndoStack = FUndoStack;
        BackGradientFrame.Gradient = LocLegend.BackgroundGradient;
        SetBorderWin();
        SetGradientWin();
        // The list is rebuilt only when it differs from the legend's items.
        CheckOrder();
      }
      FCanSet = true;
    }

    [Browsable(false)]
    public Boolean CanSet
    {
      get
      {
        Boolean LocResult = FCanSet;
        return LocResult;
      }
    }

    [Browsable(true)]
    public TRtLegend Legend
    {
      // Assigning a different legend rebinds the frame through SetLegend and reloads all editors.
      get
      {
        TRtLegend LocResult = FLegend;
        return LocResult;
      }
      set
      {
        this.SetLegend(value);
      }
    }
    
    /// <summary>
    /// Appends each related series of the graph to FDefaultOrder unless it is already there, so a
    /// series shared by several graphs keeps the first position it was found at.
    /// </summary>
    private static void Lg(TRtLegendSettingsFrame Self, TRtGraph2D AGraph)
    {
      int LocIndex = 0;
      int LocFirst;
      int LocLast = AGraph.FRelatedSeries.Count - 1;
      LocFirst = LocIndex;
      if (LocLast >= LocFirst)
      {
        LocLast = LocLast + 1;
        do
        {
          if (Self.FDefaultOrder.IndexOf(AGraph.FRelatedSeries.get_Items(LocFirst)) < 0) Self.FDefaultOrder.Add(AGraph.FRelatedSeries.get_Items(LocFirst));
          LocFirst = LocFirst + 1;
        }
        while (LocFirst != LocLast);
      }
    }
    
	}
}
