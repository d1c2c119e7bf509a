object CaptionEditFrm: TCaptionEditFrm
  Left = 300
  Top = 200
  BorderStyle = bsDialog
  Caption = 'Caption'
  ClientWidth = 420
  ClientHeight = 110
  Position = poScreenCenter
  object CaptionEdit: TRtCaptionEdit
    Left = 8
    Top = 8
    Width = 404
    Height = 60
  end
  object OKBtn: TBitBtn
    Left = 232
    Top = 76
    Width = 80
    Height = 26
    Caption = 'OK'
    Kind = bkOK
    ModalResult = 1
  end
  object CancelBtn: TBitBtn
    Left = 320
    Top = 76
    Width = 80
    Height = 26
    Caption = 'Cancel'
    Kind = bkCancel
    ModalResult = 2
  end
end
