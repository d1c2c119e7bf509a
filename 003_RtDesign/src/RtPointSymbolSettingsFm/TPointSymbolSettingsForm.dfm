object PointSymbolSettingsForm: TPointSymbolSettingsForm
  Left = 300
  Top = 200
  BorderStyle = bsDialog
  Caption = 'Point Symbol'
  ClientWidth = 360
  ClientHeight = 250
  Position = poScreenCenter
  object VisibleCheck: TCheckBox
    Left = 12
    Top = 10
    Width = 150
    Height = 20
    Caption = 'Visible'
    OnClick = VisibleCheckClick
  end
  object Label1: TLabel
    Left = 12
    Top = 44
    Width = 90
    Height = 16
    Caption = 'Border width'
  end
  object WidthUpDn: TRtNumericUpDn
    Left = 100
    Top = 40
    Width = 110
    Height = 24
    OnValueChanged = WidthUpDnValueChanged
  end
  object Label3: TLabel
    Left = 12
    Top = 74
    Width = 90
    Height = 16
    Caption = 'Size'
  end
  object SizeUpDn: TRtNumericUpDn
    Left = 100
    Top = 70
    Width = 110
    Height = 24
    OnValueChanged = SizeUpDnValueChanged
  end
  object Label4: TLabel
    Left = 12
    Top = 104
    Width = 90
    Height = 16
    Caption = 'Fill color'
  end
  object FillPick: TRtColorPickCombo
    Left = 100
    Top = 100
    Width = 110
    Height = 24
    OnChanged = FillPickChanged
  end
  object Label6: TLabel
    Left = 12
    Top = 134
    Width = 90
    Height = 16
    Caption = 'Border color'
  end
  object BorderPick: TRtColorPickCombo
    Left = 100
    Top = 130
    Width = 110
    Height = 24
    OnChanged = BorderPickChanged
  end
  object Label7: TLabel
    Left = 222
    Top = 10
    Width = 120
    Height = 16
    Caption = 'Symbol'
  end
  object SymbolsList: TRtPointSymbolsList
    Left = 222
    Top = 30
    Width = 126
    Height = 170
  end
  object OKBtn: TBitBtn
    Left = 180
    Top = 214
    Width = 80
    Height = 26
    Caption = 'OK'
    Kind = bkOK
    ModalResult = 1
  end
  object CancelBtn: TBitBtn
    Left = 268
    Top = 214
    Width = 80
    Height = 26
    Caption = 'Cancel'
    Kind = bkCancel
    ModalResult = 2
  end
end
