object LegendOrderForm: TLegendOrderForm
  Left = 300
  Top = 200
  BorderStyle = bsDialog
  Caption = 'Legend Order'
  ClientWidth = 300
  ClientHeight = 330
  Position = poScreenCenter
  object ToolBar1: TToolBar
    Left = 0
    Top = 0
    Width = 300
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
  end
  object ImageList1: TImageList
  end
  object SeriesListBox: TListBox
    Left = 8
    Top = 30
    Width = 284
    Height = 250
    Style = lbOwnerDrawFixed
    ItemHeight = 20
    OnDrawItem = SeriesListBoxDrawItem
    OnMouseDown = SeriesListBoxMouseDown
    OnMouseMove = SeriesListBoxMouseMove
    OnMouseUp = SeriesListBoxMouseUp
  end
  object Dummy: TRtRichLabel
    Left = 8
    Top = 290
    Width = 10
    Height = 10
    Visible = False
  end
  object OKBtn: TBitBtn
    Left = 124
    Top = 292
    Width = 80
    Height = 26
    Caption = 'OK'
    Kind = bkOK
    ModalResult = 1
    OnClick = OKButtonClick
  end
  object CancelBtn: TBitBtn
    Left = 212
    Top = 292
    Width = 80
    Height = 26
    Caption = 'Cancel'
    Kind = bkCancel
    ModalResult = 2
  end
end
