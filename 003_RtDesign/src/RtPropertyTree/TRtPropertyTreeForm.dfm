object RtPropertyTreeForm: TRtPropertyTreeForm
  Left = 300
  Top = 200
  BorderStyle = bsDialog
  Caption = 'Property Links'
  ClientWidth = 520
  ClientHeight = 380
  Position = poScreenCenter
  OnShow = FormShow
  OnClose = FormClose
  object ActionList1: TActionList
    OnUpdate = ActionList1Update
  end
  object DeleteSelection: TAction
    Caption = 'Delete'
    OnExecute = DeleteSelectionExecute
  end
  object PropertyView: TTreeView
    Left = 8
    Top = 8
    Width = 250
    Height = 330
    OnChange = PropertyViewChange
    OnDblClick = PropertyViewDblClick
  end
  object RefLab: TLabel
    Left = 266
    Top = 8
    Width = 246
    Height = 16
    Caption = '->'
  end
  object ItemList: TListBox
    Left = 266
    Top = 28
    Width = 246
    Height = 276
    OnClick = ItemListClick
  end
  object DelBtn: TBitBtn
    Left = 266
    Top = 310
    Width = 80
    Height = 26
    Caption = 'Delete'
    OnClick = DeleteSelectionExecute
  end
  object BitBtn1: TBitBtn
    Left = 344
    Top = 346
    Width = 80
    Height = 26
    Caption = 'OK'
    Kind = bkOK
    ModalResult = 1
  end
  object BitBtn2: TBitBtn
    Left = 432
    Top = 346
    Width = 80
    Height = 26
    Caption = 'Cancel'
    Kind = bkCancel
    ModalResult = 2
  end
end
