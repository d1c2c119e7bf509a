object DoubleArrayEditor: TDoubleArrayEditor
  Left = 300
  Top = 200
  BorderStyle = bsDialog
  Caption = 'Values'
  ClientWidth = 420
  ClientHeight = 100
  Position = poScreenCenter
  OnCloseQuery = FormCloseQuery
  object InfoLabel: TLabel
    Left = 8
    Top = 8
    Width = 300
    Height = 16
    Caption = 'Values, separated by semicolons'
  end
  object ValuesEdit: TEdit
    Left = 8
    Top = 30
    Width = 404
    Height = 24
  end
  object OKBtn: TBitBtn
    Left = 232
    Top = 66
    Width = 80
    Height = 26
    Caption = 'OK'
    Kind = bkOK
    ModalResult = 1
  end
  object CancelBtn: TBitBtn
    Left = 320
    Top = 66
    Width = 80
    Height = 26
    Caption = 'Cancel'
    Kind = bkCancel
    ModalResult = 2
  end
end
