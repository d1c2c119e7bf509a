/*
 * Shows the values of double vector components in a string grid and lets the user edit them,
 * writing each change straight into the vectors. Setting SourceComponent collects every
 * non-database TRtDoubleVector owned by the source component's owner as one grid column. It also
 * looks for a graph that plots the source vector and marks columns bound to date-time axes. Column
 * 0 holds row numbers and row 0 the vector names, so grid cell (c, r) shows value r-1 of vector
 * c-1. The actions delete selected cells, clear a column, toggle date-time display, set
 * persistence, or fill a row range from a parsed formula, and most data changes end by calling
 * Modified on the graph. FCanSet keeps the handlers idle until loading is done and while the range
 * edits are set in code.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

using RtVectors;
using RtParseFkt;
using RtGraph2D;
using RtSeries;
using RtAxis;

namespace RtVectorsEditor
{
  /// <summary>
  /// Vector Editor component for VCL.NET
  /// </summary>
  [TUnitNameAttribute("RtVectorsEditor")]
  public partial class TVectorsEditorForm : TForm
  {
    public TToolBar ToolBar1;
    public TToolButton ExitBtn;
    public TToolButton DelBtn;
    public TToolButton DelColBtn;
    public TToolButton DateTimeBtn;
    public TImageList ImageList1;
    public TStringGrid DataGrid;
    public TToolButton FunctionBtn;
    public TActionList ActionList1;
    public TAction DeleteCell;
    public TAction ClearColumn;
    public TAction DateTimeCol;
    public TAction CloseForm;
    public TAction CalcFn;
    public TPanel FunctionPanel;
    public TEdit FunctionEdit;
    public TLabel Label1;
    public TLabel Label2;
    public TLabel Label3;
    public TBitBtn CalcExecuteBtn;
    public RtIntegerEdit.TRtIntegerEdit FromEdit;
    public RtIntegerEdit.TRtIntegerEdit ToEdit;
    public TToolButton ToolButton1;
    public TPanel Panel1;
    public TCheckBox PersistentCheck;
    private System.ComponentModel.Component FSourceComponent;

    /// <summary>
    /// Graph with a series that has the source vector as X or Y data; null when none is found, and
    /// then edits notify no graph.
    /// </summary>
    private TRtGraph2D FParent;
    /// <summary>
    /// Row number handed to the parser as the "#" variable through _RowNumber; CalcExecuteBtnClick
    /// sets it before each evaluation.
    /// </summary>
    private double _Row;
    private int FColumnsAvailable;                              // Anzahl der gefundenen Spalten
    /// <summary>
    /// Vectors shown in grid columns 1..n, in the owner's component order; the array index is the
    /// grid column minus one.
    /// </summary>
    private TRtDoubleVector[] FDataArray;
    /// <summary>
    /// Per column, whether values are shown as date-time text instead of plain numbers; indexed
    /// like FDataArray.
    /// </summary>
    private bool[] FIsDateTime;
    private TRtFunctionParser FParser;

    /// <summary>
    /// Stays false until SetSourceComponent has loaded at least one column, so guarded handlers can
    /// index FDataArray and FIsDateTime; it is also cleared briefly while code sets the range
    /// edits, so their change handlers do nothing.
    /// </summary>
    private bool FCanSet;

    public void CloseFormExecute(System.Object Sender)
    {
      Close();
    }

    public void DeleteCellExecute(System.Object Sender)
    {
      if (FCanSet)
      {
        int curRow;
        int curCol;
        int yMax;
        object TMP;
        object TMP2;
        int tmpW1;
        int tmpW2;

        // yMax is the number of selected rows; for a selection of rows 2..3 it is 2.
        TMP = (Object)(DataGrid.Selection.Bottom);
        tmpW1 = (int)(TMP);
        TMP2 = (Object)(DataGrid.Selection.Top);
        tmpW2 = (int)(TMP2);
        yMax = tmpW1 - tmpW2 + 1;
        for (curCol = DataGrid.Selection.Left, TMP = (object)(DataGrid.Selection.Right); curCol <= (int)TMP; curCol++)
        {
          // Shifts the grid text up by yMax, using this column's own Count. With Count 5 (grid
          // rows 1..5) and rows 2..3 selected, rows 2 and 3 take the text of rows 4 and 5.
          for (curRow = DataGrid.Selection.Top, TMP2 = (object)(FDataArray[curCol - 1].Count - yMax); curRow <= (int)TMP2; curRow++)
          {
            DataGrid.set_Cells(curCol, curRow, DataGrid.get_Cells(curCol, curRow + yMax));
          }
          // The last yMax rows of the column, rows 4..5 in that example, are blanked.
          for (curRow = FDataArray[curCol - 1].Count - yMax + 1, TMP2 = (object)(FDataArray[curCol - 1].Count); curRow <= (int)TMP2; curRow++)
          {
            DataGrid.set_Cells(curCol, curRow, "");
          }
        }
        for (curCol = DataGrid.Selection.Left, TMP = (object)(DataGrid.Selection.Right); curCol <= (int)TMP; curCol++)
        {
          for (curRow = DataGrid.Selection.Top, TMP2 = (object)(DataGrid.Selection.Bottom); curRow <= (int)TMP2; curRow++)
          {
            // Grid row r holds vector index r-1, and each delete moves the later values down one
            // place, so every selected row is deleted at index Top-1; the grid text was already
            // moved above.
            FDataArray[curCol - 1].Delete(DataGrid.Selection.Top - 1, true);
          }
        }
        InvalidateParent();
      }
    }

    public void ClearColumnExecute(System.Object Sender)
    {
      if (FCanSet)
      {
        int w;
        object TMP;

        // Blanks every data row of the grid, including rows beyond this vector's length, before
        // the vector itself is cleared.
        for (w = 1, TMP = (object)(DataGrid.RowCount - 1); w <= (int)TMP; w++)
        {
          DataGrid.set_Cells(DataGrid.Col, w, "");
        }
        FDataArray[DataGrid.Col - 1].Clear(true);
        InvalidateParent();
      }
    }

    public void DateTimeColExecute(System.Object Sender)
    {
      if (FCanSet)
      {
        // Flips the current column's flag, then rewrites only that column's Count cells in the new
        // format.
        FIsDateTime[DataGrid.Col - 1] = !FIsDateTime[DataGrid.Col - 1];

        int w;
        object TMP;

        if (FIsDateTime[DataGrid.Col - 1])
        {
          for (w = 0, TMP = (object)(FDataArray[DataGrid.Col - 1].Count - 1); w <= (int)TMP; w++)
          {
            // The stored double is cast to TDateTime for DateTimeToStr; only the text changes, not
            // the vector.
            DataGrid.set_Cells(DataGrid.Col, w + 1, Borland.Vcl.Units.SysUtils.DateTimeToStr((Borland.Delphi.TDateTime)FDataArray[DataGrid.Col - 1][w]));
          }
        }
        else
        {
          for (w = 0, TMP = (object)(FDataArray[DataGrid.Col - 1].Count - 1); w <= (int)TMP; w++)
          {
            DataGrid.set_Cells(DataGrid.Col, w + 1, Borland.Vcl.Units.SysUtils.FloatToStr(FDataArray[DataGrid.Col - 1][w]));
          }
        }
      }
    }

    public void PersistentCheckClick(System.Object Sender)
    {
      int w;
      object TMP;

      // The checkbox applies to all columns at once, not just the current one; setting it while
      // the editor opens changes none.
      if (FCanSet)
        for (w = 0, TMP = (object)(FColumnsAvailable - 1); w <= (int)TMP; w++)
          FDataArray[w].PersistentValues = PersistentCheck.Checked;
    }

    public void CalcFnExecute(System.Object Sender)
    {
      // The button's Down state follows the panel; when the panel opens, the range edits are
      // filled from the grid selection before focus moves to the formula edit.
      FunctionPanel.Visible = !FunctionPanel.Visible;
      FunctionBtn.Down = FunctionPanel.Visible;
      FunctionEditEnter(Sender);
      if (FunctionPanel.Visible)
      {
        FunctionEditEnter(Sender);
        FunctionEdit.SetFocus();
      }
    }

    public void CalcExecuteBtnClick(System.Object Sender)
    {
      int w;
      int OldRowCount;
      object TMP;

      if ((FCanSet) && (FunctionEdit.Text != ""))
      {
        // Kept to tell which grid rows are newly added by the resize below.
        OldRowCount = DataGrid.RowCount;
        // The grid needs To+3 rows: header, values 0..To in rows 1..To+1, and one spare row. With
        // RowCount 7 and To 9, 5 < 9, so RowCount becomes 12.
        if ((DataGrid.RowCount - 2) < ToEdit.Value)
        {
          DataGrid.RowCount = ToEdit.Value + 3;
        }
        _Row = FromEdit.Value;
        FParser.Expression = FunctionEdit.Text;
        for (w = FromEdit.Value, TMP = (object)(ToEdit.Value); w <= (int)TMP; w++)
        {
          // Set before Result is read, so the formula sees "#" equal to w.
          _Row = w;
          // Only rows added by the resize get a row label; with OldRowCount 7 that is w of 5 and
          // above, and column 0 is resized to fit each new label.
          if (w > OldRowCount - 3)
          {
            DataGrid.set_Cells(0, w + 1, Borland.Vcl.Units.SysUtils.IntToStr(w));
            DataGrid.set_ColWidths(0, DataGrid.Canvas.TextWidth(Borland.Vcl.Units.SysUtils.IntToStr(w)) + 5);
          }
          // Result is read once per row and stored at index w of the current column's vector, then
          // shown in that column's current format.
          FDataArray[DataGrid.Col - 1][w] = FParser.Result;
          if (FIsDateTime[DataGrid.Col - 1])
          {
            DataGrid.set_Cells(DataGrid.Col, w + 1, Borland.Vcl.Units.SysUtils.DateTimeToStr((Borland.Delphi.TDateTime)FDataArray[DataGrid.Col - 1][w]));
          }
          else
          {
            DataGrid.set_Cells(DataGrid.Col, w + 1, Borland.Vcl.Units.SysUtils.FloatToStr(FDataArray[DataGrid.Col - 1][w]));
          }
        }
        InvalidateParent();
      }
    }

    public void FromEditValueChanged(System.Object Sender)
    {
      if (FCanSet)
      {
        // From is kept at 0 or above and To is pushed up to match; FCanSet stays true here, unlike
        // in ToEditValueChanged.
        if (FromEdit.Value < 0)
        {
          FromEdit.Value = 0;
        }
        if (FromEdit.Value > ToEdit.Value)
        {
          ToEdit.Value = FromEdit.Value;
        }
        UpdateColSel();
      }
    }

    public void ToEditValueChanged(System.Object Sender)
    {
      if (FCanSet)
      {
        // Cleared so the value changes below don't rerun the range handlers' logic.
        FCanSet = false;
        if (ToEdit.Value < 0)
        {
          ToEdit.Value = 0;
        }
        if (ToEdit.Value < FromEdit.Value)
        {
          FromEdit.Value = ToEdit.Value;
        }
        UpdateColSel();
        FCanSet = true;
      }
    }

    public void FormCreate(System.Object Sender)
    {
      FParser = new TRtFunctionParser();

      // Registers "#" in the parser's variable list with _RowNumber as its getter, so formulas can
      // refer to the current row.
      RtParseFkt.Units.RtParseFkt.AddVariableToList("#", "Rownumber", null, new TRtDoubleGetter(_RowNumber), ref FParser.VariablesList);
    }

    public void FunctionEditEnter(System.Object Sender)
    {
      if (FCanSet)
      {
        FCanSet = false;
        // A selection spanning more than one row gives the range in vector indices (grid row minus
        // one), e.g. rows 3..6 give From 2, To 5; otherwise the whole current column, 0..Count-1,
        // is used.
        if ((DataGrid.Selection.Bottom - DataGrid.Selection.Top) > 0)
        {
          ToEdit.Value = DataGrid.Selection.Bottom - 1;
          FromEdit.Value = DataGrid.Selection.Top - 1;
        }
        else
        {
          FromEdit.Value = 0;
          ToEdit.Value = FDataArray[DataGrid.Col - 1].Count - 1;
        }
        UpdateColSel();
        FCanSet = true;
      }
    }

    public void FormShow(System.Object Sender)
    {
      // With no vectors found, the grid is never filled and FCanSet stays false, so only the
      // caption changes.
      if (FColumnsAvailable == 0)
      {
        Caption = "No data available";
      }
    }

    public void ActionList1Update(TBasicAction Action, ref bool Handled)
    {
      if (FCanSet)
      {
        FCanSet = false;
        // Keeps the date-time button in step with the current column's flag whenever the action
        // list updates.
        DateTimeBtn.Down = FIsDateTime[DataGrid.Col - 1];
        FCanSet = true;
      }
    }

    double _RowNumber()
    {
      double result = _Row;
      return result;
    }

    void UpdateColSel()
    {
      TRect Sel;

      // Selects the From..To range in the current column; vector index i sits in grid row i+1.
      Sel.Left = DataGrid.Col;
      Sel.Right = DataGrid.Col;
      Sel.Top = FromEdit.Value + 1;
      Sel.Bottom = ToEdit.Value + 1;
      DataGrid.Selection = Sel;
    }

    void InvalidateParent()
    {
      // Modified is how edits reach the graph; without a parent graph, changes go only into the
      // vectors.
      if (FParent != null)
      {
        FParent.Modified();
      }
    }

    void SetSourceComponent(System.ComponentModel.Component AComponent)
    {
      int Z;
      int cc;
      int YCount;
      int ColWidth;
      int Index1;
      bool TestDateTime;
      TRtSeries R = null;
      TRtCustomDoubleVector[] DateTimeCols = null;
      System.ComponentModel.Component SourceOwner;
      object TMP3;
      object TMP4;
      object TMP5;
      object TMP7;

      TRtDoubleVector[] fxxx2 = FDataArray;
      TRtDoubleVector[] fx2 = new TRtDoubleVector[0];

      TRtDoubleVector[] cmpx2 = fx2;
      if (fxxx2 != null)
      {
        int xlen;
        if ((xlen = fxxx2.Length) > 0) xlen = 0;
        if (xlen > 0) Array.Copy(fxxx2, cmpx2, xlen);

      }
      // The column list starts over empty before the owner's components are scanned.
      FDataArray = fx2;
      YCount = 0;
      FColumnsAvailable = 0;
      TestDateTime = false;
      Index1 = 1;
      // Sibling vectors are found through the owner; every component it owns is checked in order.
      SourceOwner = TComponentHelper.get_Owner(AComponent);
      for (cc = 0, TMP3 = (object)(TComponentHelper.get_ComponentCount(SourceOwner) - 1); cc <= (int)TMP3; cc++)
      {
        if ((TComponentHelper.get_Components(SourceOwner, cc) is TRtDoubleVector) && (!((TRtDoubleVector)(TComponentHelper.get_Components(SourceOwner, cc))).DBData))
        {
          FColumnsAvailable++;
          // Index1 becomes the 1-based column of the source vector, or stays 1 if the source is
          // not among the collected vectors.
          if (System.Object.Equals(TComponentHelper.get_Components(SourceOwner, cc), AComponent))
          {
            Index1 = FColumnsAvailable;
          }
          TRtDoubleVector[] fxxx2a = FDataArray;
          // The array grows by one per match, keeping earlier entries.
          TRtDoubleVector[] fx2a = new TRtDoubleVector[FColumnsAvailable];
          TRtDoubleVector[] cmpx2a = fx2a;
          if (fxxx2a != null)
          {
            int xlen;
            if ((xlen = fxxx2a.Length) > FColumnsAvailable) xlen = FColumnsAvailable;
            if (xlen > 0) Array.Copy(fxxx2a, cmpx2a, xlen);

          }
          FDataArray = fx2a;

          FDataArray[FColumnsAvailable - 1] = (TRtDoubleVector)(TComponentHelper.get_Components(SourceOwner, cc));
          if (FDataArray[FColumnsAvailable - 1].Count > YCount)
          {
            YCount = FDataArray[FColumnsAvailable - 1].Count;
          }
          // The checkbox ends up checked when any collected vector has PersistentValues set.
          if (FDataArray[FColumnsAvailable - 1].PersistentValues)
          {
            TestDateTime = true;
          }
        }
      }
      if (FColumnsAvailable > 0)
      {
        for (cc = 0, TMP3 = (object)(TComponentHelper.get_ComponentCount(SourceOwner) - 1); cc <= (int)TMP3; cc++)
        {
          if (TComponentHelper.get_Components(SourceOwner, cc) is TRtSeries)
          {
            R = (TRtSeries)(TComponentHelper.get_Components(SourceOwner, cc));
            // Only series whose X axis sits on a TRtGraph2D are considered; among those, the last
            // one using the source vector decides FParent.
            if ((R.XAxis != null) && (((Borland.Vcl.TControl)(R.XAxis)).Parent != null) && (((Borland.Vcl.TControl)(R.XAxis)).Parent is TRtGraph2D))
            {
              if (System.Object.Equals(R.XData, FDataArray[Index1 - 1]) || System.Object.Equals(R.YData, FDataArray[Index1 - 1]))
              {
                FParent = (TRtGraph2D)(((Borland.Vcl.TControl)(R.XAxis)).Parent);
              }
              // Date-time columns are the X data of series with date-time X scaling and the Y data
              // of those with date-time Y scaling; each match appends one entry, duplicates
              // allowed.
              if (R.XAxis.Scaling == TRtAxisScaling.DateTime)
              {
                TRtCustomDoubleVector[] fxxx = DateTimeCols;
                TRtCustomDoubleVector[] fx = DateTimeCols;

                TRtCustomDoubleVector[] cmpx1 = new TRtCustomDoubleVector[(fx != null ? fx.Length : 0) + 1];
                if (fxxx != null)
                {
                  int xlen;
                  if ((xlen = fxxx.Length) > ((fx != null ? fx.Length : 0) + 1)) xlen = ((fx != null ? fx.Length : 0) + 1);
                  if (xlen > 0) Array.Copy(fxxx, cmpx1, xlen);

                }
                DateTimeCols = cmpx1;

                TRtCustomDoubleVector[] XCols = DateTimeCols;
                TMP5 = (DateTimeCols != null ? DateTimeCols.Length : 0);
                XCols[(int)(TMP5) - 1] = R.XData;
              }
              if ((R.YAxis != null) && (R.YAxis.Scaling == TRtAxisScaling.DateTime))
              {
                TRtCustomDoubleVector[] fxxx3 = DateTimeCols;
                TRtCustomDoubleVector[] fx3 = DateTimeCols;

                TRtCustomDoubleVector[] cmpx3 = new TRtCustomDoubleVector[(fx3 != null ? fx3.Length : 0) + 1];
                if (fxxx3 != null)
                {
                  int xlen;
                  if ((xlen = fxxx3.Length) > ((fx3 != null ? fx3.Length : 0) + 1)) xlen = ((fx3 != null ? fx3.Length : 0) + 1);
                  if (xlen > 0) Array.Copy(fxxx3, cmpx3, xlen);

                }
                DateTimeCols = cmpx3;
                TRtCustomDoubleVector[] YCols = DateTimeCols;
                TMP7 = (DateTimeCols != null ? DateTimeCols.Length : 0);
                YCols[(int)(TMP7) - 1] = R.YData;
              }
            }
          }
        }
        bool[] fxxx4 = FIsDateTime;
        bool[] fx4 = new bool[FColumnsAvailable];

        bool[] cmpx4 = fx4;
        if (fxxx4 != null)
        {
          int xlen;
          if ((xlen = fxxx4.Length) > FColumnsAvailable) xlen = FColumnsAvailable;
          if (xlen > 0) Array.Copy(fxxx4, cmpx4, xlen);

        }
        FIsDateTime = fx4;

        for (cc = 0, TMP3 = (object)(FColumnsAvailable - 1); cc <= (int)TMP3; cc++)
        {
          FIsDateTime[cc] = DateTimeColExists(DateTimeCols, FDataArray[cc]);
        }
        // One column per vector plus the label column; YCount+2 rows give a header, YCount data
        // rows and one spare row. For 3 vectors with at most 5 values: 4 columns, 7 rows.
        DataGrid.ColCount = FColumnsAvailable + 1;
        DataGrid.RowCount = YCount + 2;
        // Column 0 is sized to the text of YCount+2, a little beyond the largest label shown.
        DataGrid.set_ColWidths(0, DataGrid.Canvas.TextWidth(Borland.Vcl.Units.SysUtils.IntToStr(YCount + 2)) + 5);
        DataGrid.set_Cells(0, 0, "#");

        for (Z = 1, TMP4 = (object)(YCount); Z <= (int)TMP4; Z++)
        {
          DataGrid.set_Cells(0, Z, Borland.Vcl.Units.SysUtils.IntToStr(Z - 1));
        }
        for (cc = 0, TMP3 = (object)(FColumnsAvailable - 1); cc <= (int)TMP3; cc++)
        {
          // Each column width starts from the vector name and grows to the widest cell text, plus
          // 5.
          ColWidth = DataGrid.Canvas.TextWidth(FDataArray[cc].Name) + 5;
          DataGrid.set_Cells(cc + 1, 0, FDataArray[cc].Name);
          for (Z = 0, TMP5 = (object)(FDataArray[cc].Count - 1); Z <= (int)TMP5; Z++)
          {
            if (FIsDateTime[cc])
            {
              DataGrid.set_Cells(cc + 1, Z + 1, Borland.Vcl.Units.SysUtils.DateTimeToStr((Borland.Delphi.TDateTime)FDataArray[cc][Z]));
            }
            else
            {
              DataGrid.set_Cells(cc + 1, Z + 1, Borland.Vcl.Units.SysUtils.FloatToStr(FDataArray[cc][Z]));
            }
            if (ColWidth < DataGrid.Canvas.TextWidth(DataGrid.get_Cells(cc + 1, Z + 1)) + 5)
            {
              ColWidth = DataGrid.Canvas.TextWidth(DataGrid.get_Cells(cc + 1, Z + 1)) + 5;
            }
          }
          DataGrid.set_ColWidths(cc + 1, ColWidth);
        }
        // The source vector's column gets focus; FCanSet is set last so the assignments above
        // don't run the guarded handlers.
        DataGrid.Col = Index1;
        DataGrid.Row = 1;
        PersistentCheck.Checked = TestDateTime;
        FCanSet = true;
      }
    }

    [Browsable(false)]
    public System.ComponentModel.Component SourceComponent
    {
      get
      {
        System.ComponentModel.Component result = FSourceComponent;
        return result;
      }
      set
      {
        SetSourceComponent(value);
      }

    }

    public TVectorsEditorForm(System.ComponentModel.Component AOwner) : base(AOwner)
    {
    }

    /// <summary>
    /// Linear search by Equals; a null list gives false.
    /// </summary>
    static bool DateTimeColExists(TRtCustomDoubleVector[] DateTimeCols, TRtDoubleVector AVector)
    {
      bool result = false;
      int tmp;
      object TMP7;
      for (tmp = 0, TMP7 = (object)((DateTimeCols != null ? DateTimeCols.Length : 0) - 1); tmp <= (int)TMP7; tmp++)
        if (System.Object.Equals(DateTimeCols[tmp], AVector))
        {
          result = true;
          break;
        }
      return result;
    }
  }
}
