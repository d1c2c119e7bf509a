object RtAreaStylesForm: TRtAreaStylesForm
  Left = 200
  Top = 200
  AutoSize = True
  BorderStyle = bsNone
  ClientWidth = 241
  ClientHeight = 260
  FormStyle = fsStayOnTop
  OnDeactivate = FormDeactivate
  object AreaStylesList: TRtAreaStylesList
    Left = 0
    Top = 0
    Width = 241
    Height = 260
  end
end
