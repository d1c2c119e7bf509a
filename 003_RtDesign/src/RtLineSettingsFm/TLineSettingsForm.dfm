object LineSettingsForm: TLineSettingsForm
  Left = 300
  Top = 200
  BorderStyle = bsDialog
  Caption = 'Line Settings'
  ClientWidth = 300
  ClientHeight = 170
  Position = poScreenCenter
  OnClose = FormClose
  object VisibleCheck: TCheckBox
    Left = 12
    Top = 10
    Width = 200
    Height = 20
    Caption = 'Visible'
  end
  object ColorLabel: TLabel
    Left = 12
    Top = 44
    Width = 90
    Height = 16
    Caption = 'Color'
  end
  object ColorPick: TRtColorPickCombo
    Left = 140
    Top = 40
    Width = 140
    Height = 24
  end
  object WidthLabel: TLabel
    Left = 12
    Top = 74
    Width = 90
    Height = 16
    Caption = 'Width'
  end
  object WidthUpDown: TRtNumericUpDn
    Left = 140
    Top = 70
    Width = 100
    Height = 24
  end
  object DashLabel: TLabel
    Left = 12
    Top = 104
    Width = 90
    Height = 16
    Caption = 'Dash style'
  end
  object DashStylesCombo: TRtDashStylesCombo
    Left = 140
    Top = 100
    Width = 140
    Height = 24
  end
  object OKBtn: TBitBtn
    Left = 112
    Top = 136
    Width = 80
    Height = 26
    Caption = 'OK'
    Kind = bkOK
    ModalResult = 1
  end
  object CancelBtn: TBitBtn
    Left = 200
    Top = 136
    Width = 80
    Height = 26
    Caption = 'Cancel'
    Kind = bkCancel
    ModalResult = 2
  end
end
