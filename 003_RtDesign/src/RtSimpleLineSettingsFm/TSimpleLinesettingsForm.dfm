object SimpleLinesettingsForm: TSimpleLinesettingsForm
  Left = 300
  Top = 200
  BorderStyle = bsDialog
  Caption = 'Line Settings'
  ClientWidth = 300
  ClientHeight = 140
  Position = poScreenCenter
  OnClose = FormClose
  object ColorLabel: TLabel
    Left = 12
    Top = 14
    Width = 90
    Height = 16
    Caption = 'Color'
  end
  object ColorPick: TRtColorPickCombo
    Left = 140
    Top = 10
    Width = 140
    Height = 24
  end
  object WidthLabel: TLabel
    Left = 12
    Top = 44
    Width = 90
    Height = 16
    Caption = 'Width'
  end
  object WidthUpDown: TRtNumericUpDn
    Left = 140
    Top = 40
    Width = 100
    Height = 24
  end
  object DashLabel: TLabel
    Left = 12
    Top = 74
    Width = 90
    Height = 16
    Caption = 'Dash style'
  end
  object DashStylesCombo: TRtDashStylesCombo
    Left = 140
    Top = 70
    Width = 140
    Height = 24
  end
  object OKBtn: TBitBtn
    Left = 112
    Top = 106
    Width = 80
    Height = 26
    Caption = 'OK'
    Kind = bkOK
    ModalResult = 1
  end
  object CancelBtn: TBitBtn
    Left = 200
    Top = 106
    Width = 80
    Height = 26
    Caption = 'Cancel'
    Kind = bkCancel
    ModalResult = 2
  end
end
