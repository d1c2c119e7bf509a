object GradientSettingsForm: TGradientSettingsForm
  Left = 300
  Top = 200
  BorderStyle = bsDialog
  Caption = 'Gradient Settings'
  ClientWidth = 420
  ClientHeight = 330
  Position = poScreenCenter
  object GradientFrame: TRtGradientFrame
    Left = 4
    Top = 4
    Width = 412
    Height = 286
  end
  object OKBtn: TBitBtn
    Left = 232
    Top = 296
    Width = 80
    Height = 26
    Caption = 'OK'
    Kind = bkOK
    ModalResult = 1
  end
  object CancelBtn: TBitBtn
    Left = 320
    Top = 296
    Width = 80
    Height = 26
    Caption = 'Cancel'
    Kind = bkCancel
    ModalResult = 2
  end
end
