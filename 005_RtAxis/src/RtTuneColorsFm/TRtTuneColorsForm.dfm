object RtTuneColorsForm: TRtTuneColorsForm
  Left = 300
  Top = 200
  BorderStyle = bsDialog
  Caption = 'Tune Colors'
  ClientWidth = 466
  ClientHeight = 292
  KeyPreview = True
  OnClose = FormClose
  OnCreate = FormCreate
  OnDeactivate = FormDeactivate
  OnDestroy = FormDestroy
  object FrameColors: TImageList
    Width = 14
    Height = 14
  end
  object SBGradient: TImage
    Left = 8
    Top = 8
    Width = 200
    Height = 200
    OnMouseDown = SBGradientMouseDown
    OnMouseMove = SBGradientMouseMove
  end
  object ColorCircle: TImage
    Left = 216
    Top = 8
    Width = 15
    Height = 200
    OnMouseDown = ColorCircleMouseDown
    OnMouseMove = ColorCircleMouseMove
  end
  object HueTrack: TTrackBar
    Left = 232
    Top = 0
    Width = 24
    Height = 216
    Max = 360
    Orientation = trVertical
    TickStyle = tsNone
    OnChange = HueTrackChange
  end
  object AlphaSample: TImage
    Left = 264
    Top = 8
    Width = 15
    Height = 200
    OnMouseDown = AlphaSampleMouseDown
    OnMouseMove = AlphaSampleMouseMove
  end
  object AlphaTrack: TTrackBar
    Left = 280
    Top = 0
    Width = 24
    Height = 216
    Max = 255
    Orientation = trVertical
    TickStyle = tsNone
    OnChange = AlphaTrackChange
  end
  object Label10: TLabel
    Left = 312
    Top = 4
    Width = 144
    Height = 13
    Caption = 'Old color    New color'
  end
  object ColorSample: TImage
    Left = 312
    Top = 20
    Width = 96
    Height = 48
  end
  object Label8: TLabel
    Left = 8
    Top = 218
    Width = 120
    Height = 13
    Caption = 'Previous colors'
  end
  object Label9: TLabel
    Left = 8
    Top = 268
    Width = 290
    Height = 13
    Caption = 'Click the square, the hue bar or the alpha bar to pick.'
  end
  object PreviousColorsBar: TToolBar
    Align = alNone
    Left = 8
    Top = 234
    Width = 290
    Height = 26
    Images = FrameColors
    object ToolButton1: TToolButton
      Left = 0
      Top = 0
      Tag = 0
      ImageIndex = 0
      Style = tbsCheck
      Grouping = True
      OnClick = ToolButton1Click
    end
    object ToolButton2: TToolButton
      Left = 23
      Top = 0
      Tag = 1
      ImageIndex = 1
      Style = tbsCheck
      Grouping = True
      OnClick = ToolButton1Click
    end
    object ToolButton3: TToolButton
      Left = 46
      Top = 0
      Tag = 2
      ImageIndex = 2
      Style = tbsCheck
      Grouping = True
      OnClick = ToolButton1Click
    end
    object ToolButton4: TToolButton
      Left = 69
      Top = 0
      Tag = 3
      ImageIndex = 3
      Style = tbsCheck
      Grouping = True
      OnClick = ToolButton1Click
    end
    object ToolButton5: TToolButton
      Left = 92
      Top = 0
      Tag = 4
      ImageIndex = 4
      Style = tbsCheck
      Grouping = True
      OnClick = ToolButton1Click
    end
    object ToolButton6: TToolButton
      Left = 115
      Top = 0
      Tag = 5
      ImageIndex = 5
      Style = tbsCheck
      Grouping = True
      OnClick = ToolButton1Click
    end
    object ToolButton7: TToolButton
      Left = 138
      Top = 0
      Tag = 6
      ImageIndex = 6
      Style = tbsCheck
      Grouping = True
      OnClick = ToolButton1Click
    end
    object ToolButton8: TToolButton
      Left = 161
      Top = 0
      Tag = 7
      ImageIndex = 7
      Style = tbsCheck
      Grouping = True
      OnClick = ToolButton1Click
    end
    object ToolButton9: TToolButton
      Left = 184
      Top = 0
      Tag = 8
      ImageIndex = 8
      Style = tbsCheck
      Grouping = True
      OnClick = ToolButton1Click
    end
    object ToolButton10: TToolButton
      Left = 207
      Top = 0
      Tag = 9
      ImageIndex = 9
      Style = tbsCheck
      Grouping = True
      OnClick = ToolButton1Click
    end
    object ToolButton11: TToolButton
      Left = 230
      Top = 0
      Tag = 10
      ImageIndex = 10
      Style = tbsCheck
      Grouping = True
      OnClick = ToolButton1Click
    end
    object ToolButton12: TToolButton
      Left = 253
      Top = 0
      Tag = 11
      ImageIndex = 11
      Style = tbsCheck
      Grouping = True
      OnClick = ToolButton1Click
    end
  end
  object Label1: TLabel
    Left = 312
    Top = 77
    Width = 78
    Height = 13
    Caption = 'Hue'
  end
  object HEdit: TRtNumericUpDn
    Left = 392
    Top = 74
    Width = 72
    Height = 21
    MinValue = 0
    MaxValue = 360
    Increment = 1
    OnValueChanged = HEditValueChanged
  end
  object Label2: TLabel
    Left = 312
    Top = 101
    Width = 78
    Height = 13
    Caption = 'Saturation %'
  end
  object SEdit: TRtNumericUpDn
    Left = 392
    Top = 98
    Width = 72
    Height = 21
    MinValue = 0
    MaxValue = 100
    Increment = 1
    OnValueChanged = SEditValueChanged
  end
  object Label3: TLabel
    Left = 312
    Top = 125
    Width = 78
    Height = 13
    Caption = 'Luminance %'
  end
  object LEdit: TRtNumericUpDn
    Left = 392
    Top = 122
    Width = 72
    Height = 21
    MinValue = 0
    MaxValue = 100
    Increment = 1
    OnValueChanged = LEditValueChanged
  end
  object Label4: TLabel
    Left = 312
    Top = 149
    Width = 78
    Height = 13
    Caption = 'Red'
  end
  object REdit: TRtNumericUpDn
    Left = 392
    Top = 146
    Width = 72
    Height = 21
    MinValue = 0
    MaxValue = 255
    Increment = 1
    OnValueChanged = REditValueChanged
  end
  object Label5: TLabel
    Left = 312
    Top = 173
    Width = 78
    Height = 13
    Caption = 'Green'
  end
  object GEdit: TRtNumericUpDn
    Left = 392
    Top = 170
    Width = 72
    Height = 21
    MinValue = 0
    MaxValue = 255
    Increment = 1
    OnValueChanged = GEditValueChanged
  end
  object Label6: TLabel
    Left = 312
    Top = 197
    Width = 78
    Height = 13
    Caption = 'Blue'
  end
  object BEdit: TRtNumericUpDn
    Left = 392
    Top = 194
    Width = 72
    Height = 21
    MinValue = 0
    MaxValue = 255
    Increment = 1
    OnValueChanged = BEditValueChanged
  end
  object Label7: TLabel
    Left = 312
    Top = 221
    Width = 78
    Height = 13
    Caption = 'Alpha'
  end
  object AlphaEdit: TRtNumericUpDn
    Left = 392
    Top = 218
    Width = 72
    Height = 21
    MinValue = 0
    MaxValue = 255
    Increment = 1
    OnValueChanged = AlphaEditValueChanged
  end
  object OKBtn: TBitBtn
    Left = 304
    Top = 260
    Width = 75
    Height = 25
    Kind = bkOK
    ModalResult = 1
    OnClick = OKBtnClick
  end
  object CancelBtn: TBitBtn
    Left = 392
    Top = 260
    Width = 75
    Height = 25
    Kind = bkCancel
    ModalResult = 2
    OnClick = CancelBtnClick
  end
end
