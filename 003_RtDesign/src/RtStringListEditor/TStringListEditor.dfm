object StringListEditor: TStringListEditor
  Left = 300
  Top = 200
  BorderStyle = bsDialog
  Caption = 'Captions'
  ClientWidth = 420
  ClientHeight = 200
  Position = poScreenCenter
  object CaptionEdit: TRtCaptionEdit
    Left = 8
    Top = 8
    Width = 404
    Height = 150
  end
  object OKBtn: TBitBtn
    Left = 232
    Top = 166
    Width = 80
    Height = 26
    Caption = 'OK'
    Kind = bkOK
    ModalResult = 1
  end
  object CancelBtn: TBitBtn
    Left = 320
    Top = 166
    Width = 80
    Height = 26
    Caption = 'Cancel'
    Kind = bkCancel
    ModalResult = 2
  end
end
