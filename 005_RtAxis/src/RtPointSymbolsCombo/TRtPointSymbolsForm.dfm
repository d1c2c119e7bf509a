object RtPointSymbolsForm: TRtPointSymbolsForm
  Left = 200
  Top = 200
  AutoSize = True
  BorderStyle = bsNone
  ClientWidth = 102
  ClientHeight = 42
  FormStyle = fsStayOnTop
  OnDeactivate = FormDeactivate
  object PointSymbolsList: TRtPointSymbolsList
    Left = 0
    Top = 0
    Width = 102
    Height = 42
  end
end
