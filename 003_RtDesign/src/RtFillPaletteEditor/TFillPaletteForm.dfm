object FillPaletteForm: TFillPaletteForm
  Left = 300
  Top = 200
  BorderStyle = bsDialog
  Caption = 'Fill Palette'
  ClientWidth = 400
  ClientHeight = 340
  Position = poScreenCenter
  OnDestroy = FormDestroy
  object ToolBar1: TToolBar
    Left = 0
    Top = 0
    Width = 400
    Height = 24
    ButtonWidth = 50
    ShowCaptions = True
    object TopButton: TToolButton
      Left = 0
      Top = 0
      Width = 50
      Height = 22
      Caption = 'Top'
      OnClick = TopButtonClick
    end
    object UpButton: TToolButton
      Left = 52
      Top = 0
      Width = 50
      Height = 22
      Caption = 'Up'
      OnClick = UpButtonClick
    end
    object DnButton: TToolButton
      Left = 104
      Top = 0
      Width = 50
      Height = 22
      Caption = 'Down'
      OnClick = DnButtonClick
    end
    object BottomButton: TToolButton
      Left = 156
      Top = 0
      Width = 50
      Height = 22
      Caption = 'Bottom'
      OnClick = BottomButtonClick
    end
    object ToolButton3: TToolButton
      Left = 208
      Top = 0
      Width = 8
      Height = 22
      Caption = ''
    end
    object DeleteButton: TToolButton
      Left = 218
      Top = 0
      Width = 50
      Height = 22
      Caption = 'Delete'
      OnClick = DeleteButtonClick
    end
    object AddButton: TToolButton
      Left = 270
      Top = 0
      Width = 50
      Height = 22
      Caption = 'Add'
    end
  end
  object ImageList1: TImageList
  end
  object Label1: TLabel
    Left = 8
    Top = 30
    Width = 180
    Height = 16
    Caption = 'Fills'
  end
  object PaletteList: TListBox
    Left = 8
    Top = 48
    Width = 180
    Height = 246
    Style = lbOwnerDrawFixed
    ItemHeight = 22
    OnClick = PaletteListClick
    OnDrawItem = PaletteListDrawItem
    OnMouseDown = PaletteListMouseDown
    OnMouseMove = PaletteListMouseMove
    OnMouseUp = PaletteListMouseUp
  end
  object Label2: TLabel
    Left = 200
    Top = 30
    Width = 190
    Height = 16
    Caption = 'Area style and colors'
  end
  object AreaStylesList: TRtAreaStylesList
    Left = 200
    Top = 48
    Width = 190
    Height = 180
    OnValueChanged = AreaStylesListValueChanged
  end
  object ForeColorPick: TRtColorPickCombo
    Left = 200
    Top = 236
    Width = 190
    Height = 24
    OnChanged = ForeColorPickChanged
  end
  object BackColorPick: TRtColorPickCombo
    Left = 200
    Top = 268
    Width = 190
    Height = 24
    OnChanged = BackColorPickChanged
  end
  object OKBtn: TBitBtn
    Left = 224
    Top = 304
    Width = 80
    Height = 26
    Caption = 'OK'
    Kind = bkOK
    ModalResult = 1
  end
  object CancelBtn: TBitBtn
    Left = 312
    Top = 304
    Width = 80
    Height = 26
    Caption = 'Cancel'
    Kind = bkCancel
    ModalResult = 2
  end
end
