object RtUndoListFrm: TRtUndoListFrm
  Left = 200
  Top = 200
  BorderStyle = bsNone
  ClientWidth = 200
  ClientHeight = 178
  FormStyle = fsStayOnTop
  KeyPreview = True
  OnDeactivate = FormDeactivate
  OnHide = FormHide
  OnKeyDown = FormKeyDown
  OnShow = FormShow
  object StepsList: TListBox
    Left = 0
    Top = 0
    Width = 200
    Height = 158
    MultiSelect = True
    OnMouseMove = StepsListMouseMove
    OnMouseUp = StepsListMouseUp
  end
  object CountLabel: TLabel
    Left = 4
    Top = 161
    Width = 192
    Height = 14
    Caption = 'Cancel'
  end
end
