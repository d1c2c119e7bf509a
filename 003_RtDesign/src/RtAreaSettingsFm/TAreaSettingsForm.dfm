object AreaSettingsForm: TAreaSettingsForm
  Left = 300
  Top = 200
  BorderStyle = bsDialog
  Caption = 'Area Settings'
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
  object StyleLabel: TLabel
    Left = 12
    Top = 42
    Width = 90
    Height = 16
    Caption = 'Area style'
  end
  object StyleCombo: TRtAreaStylesCombo
    Left = 140
    Top = 38
    Width = 140
    Height = 24
  end
  object ForeLabel: TLabel
    Left = 12
    Top = 72
    Width = 90
    Height = 16
    Caption = 'Fore color'
  end
  object ForePick: TRtColorPickCombo
    Left = 140
    Top = 68
    Width = 140
    Height = 24
  end
  object BackLabel: TLabel
    Left = 12
    Top = 102
    Width = 90
    Height = 16
    Caption = 'Back color'
  end
  object BackPick: TRtColorPickCombo
    Left = 140
    Top = 98
    Width = 140
    Height = 24
  end
  object OKBtn: TBitBtn
    Left = 112
    Top = 134
    Width = 80
    Height = 26
    Caption = 'OK'
    Kind = bkOK
    ModalResult = 1
  end
  object CancelBtn: TBitBtn
    Left = 200
    Top = 134
    Width = 80
    Height = 26
    Caption = 'Cancel'
    Kind = bkCancel
    ModalResult = 2
  end
end
