object RtColorPickerForm: TRtColorPickerForm
  Left = 200
  Top = 200
  BorderStyle = bsNone
  Caption = 'Colors'
  ClientWidth = 255
  ClientHeight = 175
  FormStyle = fsStayOnTop
  KeyPreview = True
  OnCreate = FormCreate
  OnDeactivate = FormDeactivate
  OnKeyPress = FormKeyPress
  object RtTuneColorsDialog1: TRtTuneColorsDialog
    Title = 'Tune Colors'
  end
  object Shape1: TShape
    Left = 0
    Top = 0
    Width = 255
    Height = 175
    Brush.Style = bsClear
    Pen.Color = clGray
  end
end
