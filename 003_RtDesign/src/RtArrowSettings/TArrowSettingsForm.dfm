object ArrowSettingsForm: TArrowSettingsForm
  Left = 300
  Top = 200
  BorderStyle = bsDialog
  Caption = 'Arrow Settings'
  ClientWidth = 300
  ClientHeight = 270
  Position = poScreenCenter
  OnShow = FormShow
  OnClose = FormClose
  object VisibleCheck: TCheckBox
    Left = 12
    Top = 10
    Width = 200
    Height = 20
    Caption = 'Visible'
  end
  object PointLengthLabel: TLabel
    Left = 12
    Top = 42
    Width = 90
    Height = 16
    Caption = 'Point length'
  end
  object PointLengthUpDown: TRtNumericUpDn
    Left = 140
    Top = 38
    Width = 100
    Height = 24
  end
  object InnerLengthLabel: TLabel
    Left = 12
    Top = 72
    Width = 90
    Height = 16
    Caption = 'Inner length'
  end
  object InnerLengthUpDown: TRtNumericUpDn
    Left = 140
    Top = 68
    Width = 100
    Height = 24
  end
  object PointHeightLabel: TLabel
    Left = 12
    Top = 102
    Width = 90
    Height = 16
    Caption = 'Point height'
  end
  object PointHeightUpDown: TRtNumericUpDn
    Left = 140
    Top = 98
    Width = 100
    Height = 24
  end
  object WidthLabel: TLabel
    Left = 12
    Top = 132
    Width = 90
    Height = 16
    Caption = 'Width'
  end
  object WidthUpDown: TRtNumericUpDn
    Left = 140
    Top = 128
    Width = 100
    Height = 24
  end
  object DashLabel: TLabel
    Left = 12
    Top = 162
    Width = 90
    Height = 16
    Caption = 'Dash style'
  end
  object DashStylesCombo: TRtDashStylesCombo
    Left = 140
    Top = 158
    Width = 140
    Height = 24
  end
  object ColorLabel: TLabel
    Left = 12
    Top = 192
    Width = 90
    Height = 16
    Caption = 'Color'
  end
  object ColorPick: TRtColorPickCombo
    Left = 140
    Top = 188
    Width = 140
    Height = 24
  end
  object OKBtn: TBitBtn
    Left = 112
    Top = 232
    Width = 80
    Height = 26
    Caption = 'OK'
    Kind = bkOK
    ModalResult = 1
  end
  object CancelBtn: TBitBtn
    Left = 200
    Top = 232
    Width = 80
    Height = 26
    Caption = 'Cancel'
    Kind = bkCancel
    ModalResult = 2
  end
end
