object VectorsEditorForm: TVectorsEditorForm
  Left = 300
  Top = 200
  Caption = 'Vector Values'
  ClientWidth = 520
  ClientHeight = 420
  Position = poScreenCenter
  OnCreate = FormCreate
  OnShow = FormShow
  object ActionList1: TActionList
  end
  object DeleteCell: TAction
    Caption = 'Delete'
    OnExecute = DeleteCellExecute
  end
  object ClearColumn: TAction
    Caption = 'Clear Column'
    OnExecute = ClearColumnExecute
  end
  object DateTimeCol: TAction
    Caption = 'Date/Time'
    OnExecute = DateTimeColExecute
  end
  object CloseForm: TAction
    Caption = 'Close'
    OnExecute = CloseFormExecute
  end
  object CalcFn: TAction
    Caption = 'Function'
    OnExecute = CalcFnExecute
  end
  object ImageList1: TImageList
  end
  object ToolBar1: TToolBar
    Left = 0
    Top = 0
    Width = 520
    Height = 24
    ButtonWidth = 50
    ShowCaptions = True
    object ExitBtn: TToolButton
      Left = 0
      Top = 0
      Width = 50
      Height = 22
      Caption = 'Close'
      OnClick = CloseFormExecute
    end
    object DelBtn: TToolButton
      Left = 52
      Top = 0
      Width = 50
      Height = 22
      Caption = 'Delete'
      OnClick = DeleteCellExecute
    end
    object DelColBtn: TToolButton
      Left = 104
      Top = 0
      Width = 60
      Height = 22
      Caption = 'Clear'
      OnClick = ClearColumnExecute
    end
    object ToolButton1: TToolButton
      Left = 166
      Top = 0
      Width = 8
      Height = 22
      Caption = ''
    end
    object DateTimeBtn: TToolButton
      Left = 176
      Top = 0
      Width = 50
      Height = 22
      Caption = 'Date'
      OnClick = DateTimeColExecute
    end
    object FunctionBtn: TToolButton
      Left = 228
      Top = 0
      Width = 50
      Height = 22
      Caption = 'f(#)'
      OnClick = CalcFnExecute
    end
  end
  object FunctionPanel: TPanel
    Left = 0
    Top = 26
    Width = 520
    Height = 64
    Visible = False
    object Label1: TLabel
      Left = 8
      Top = 8
      Width = 60
      Height = 16
      Caption = 'f(#) ='
    end
    object FunctionEdit: TEdit
      Left = 70
      Top = 4
      Width = 440
      Height = 24
      OnEnter = FunctionEditEnter
    end
    object Label2: TLabel
      Left = 8
      Top = 38
      Width = 60
      Height = 16
      Caption = '# from'
    end
    object FromEdit: TRtIntegerEdit
      Left = 70
      Top = 34
      Width = 80
      Height = 24
      OnValueChanged = FromEditValueChanged
    end
    object Label3: TLabel
      Left = 160
      Top = 38
      Width = 30
      Height = 16
      Caption = 'to'
    end
    object ToEdit: TRtIntegerEdit
      Left = 190
      Top = 34
      Width = 80
      Height = 24
      OnValueChanged = ToEditValueChanged
    end
    object CalcExecuteBtn: TBitBtn
      Left = 290
      Top = 32
      Width = 90
      Height = 26
      Caption = 'Calculate'
      OnClick = CalcExecuteBtnClick
    end
  end
  object DataGrid: TStringGrid
    Left = 0
    Top = 92
    Width = 520
    Height = 290
  end
  object Panel1: TPanel
    Left = 0
    Top = 384
    Width = 520
    Height = 36
    object PersistentCheck: TCheckBox
      Left = 8
      Top = 8
      Width = 200
      Height = 20
      Caption = 'Persistent values'
      OnClick = PersistentCheckClick
    end
  end
end
