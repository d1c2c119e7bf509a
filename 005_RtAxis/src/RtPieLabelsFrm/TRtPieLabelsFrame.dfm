object RtPieLabelsFrame: TRtPieLabelsFrame
  Width = 460
  Height = 555
  object PieLabFontDialog: TRtFontDialog
    Left = 8
    Top = 4
    Width = 0
    Height = 0
  end
  object TextGroup: TGroupBox
    Left = 8
    Top = 8
    Width = 444
    Height = 105
    Caption = 'Text'
    object Label8: TLabel
      Left = 8
      Top = 21
      Width = 80
      Height = 17
      Caption = 'Position'
    end
    object LabelPositionCombo: TComboBox
      Left = 94
      Top = 18
      Width = 140
      Height = 23
      Style = csDropDownList
      OnSelect = LabelPositionComboSelect
      Items.Strings = (
      'Invisible'
      'Inside horizontal'
      'Inside aligned'
      'Callouts')
    end
    object LabFromLab: TLabel
      Left = 240
      Top = 21
      Width = 70
      Height = 17
      Caption = 'Label from'
    end
    object LabFromCombo: TComboBox
      Left = 316
      Top = 18
      Width = 130
      Height = 23
      Style = csDropDownList
      OnSelect = LabFromComboSelect
      Items.Strings = (
      'Captions list'
      'Value'
      'Percent'
      'Caption and value'
      'Caption and percent')
    end
    object LabFormatLab: TLabel
      Left = 8
      Top = 48
      Width = 80
      Height = 17
      Caption = 'Format'
    end
    object LabFormatEdit: TEdit
      Left = 94
      Top = 45
      Width = 120
      Height = 23
      OnDblClick = LabFormatEditDblClick
      OnKeyPress = SomeEditReturnPressed
    end
    object LabSizeLab: TLabel
      Left = 220
      Top = 48
      Width = 50
      Height = 17
      Caption = 'Size %'
    end
    object LabSizeUpDown: TRtNumericUpDn
      Left = 276
      Top = 45
      Width = 70
      Height = 23
      OnValueChanged = LabSizeUpDownValueChanged
    end
    object Label15: TLabel
      Left = 8
      Top = 75
      Width = 80
      Height = 17
      Caption = 'Color'
    end
    object LabelColorPick: TRtColorPickCombo
      Left = 94
      Top = 72
      Width = 90
      Height = 23
      OnChanged = LabelColorPickChanged
    end
    object FontButton: TBitBtn
      Left = 190
      Top = 72
      Width = 75
      Height = 25
      Caption = 'Font...'
      OnClick = FontButtonClick
    end
  end
  object CaptionsGroup: TGroupBox
    Left = 8
    Top = 117
    Width = 444
    Height = 86
    Caption = 'Captions'
    object CaptionsEdit: TRtCaptionEdit
      Left = 8
      Top = 18
      Width = 420
      Height = 60
      OnDblClick = CaptionsEditDblClick
    end
  end
  object CalloutGroup: TGroupBox
    Left = 8
    Top = 207
    Width = 444
    Height = 340
    Caption = 'Callouts'
    object CalloutTopPanel: TPanel
      Left = 8
      Top = 18
      Width = 428
      Height = 168
      BevelOuter = bvNone
      object Label14: TLabel
        Left = 8
        Top = 7
        Width = 80
        Height = 17
        Caption = 'Pie distance'
      end
      object CalloutPieDistanceUpDn: TRtNumericUpDn
        Left = 94
        Top = 4
        Width = 70
        Height = 23
        OnValueChanged = CalloutPieDistanceUpDnValueChanged
      end
      object Label9: TLabel
        Left = 170
        Top = 7
        Width = 80
        Height = 17
        Caption = 'Corner'
      end
      object CalloutCornerUpDn: TRtNumericUpDn
        Left = 256
        Top = 4
        Width = 70
        Height = 23
        OnValueChanged = CalloutCornerUpDnValueChanged
      end
      object CalloutFrameCheck: TCheckBox
        Left = 8
        Top = 31
        Width = 80
        Height = 21
        Caption = 'Frame'
        OnClick = CalloutFrameCheckClick
      end
      object CalloutBorderWidthUpDn: TRtNumericUpDn
        Left = 94
        Top = 31
        Width = 70
        Height = 23
        OnValueChanged = CalloutBorderWidthUpDnValueChanged
      end
      object CalloutBorderColorPick: TRtColorPickCombo
        Left = 170
        Top = 31
        Width = 90
        Height = 23
        OnChanged = CalloutBorderColorPickChanged
      end
      object Label16: TLabel
        Left = 266
        Top = 34
        Width = 40
        Height = 17
        Caption = 'Space'
      end
      object CalloutBorderSpaceUpDn: TRtNumericUpDn
        Left = 312
        Top = 31
        Width = 55
        Height = 23
        OnValueChanged = CalloutBorderSpaceUpDnValueChanged
      end
      object CalloutRaisedCheck: TCheckBox
        Left = 8
        Top = 58
        Width = 80
        Height = 21
        Caption = 'Raised'
        OnClick = CalloutRaisedCheckClick
      end
      object CalloutLoweredCheck: TCheckBox
        Left = 94
        Top = 58
        Width = 80
        Height = 21
        Caption = 'Lowered'
        OnClick = CalloutLoweredCheckClick
      end
      object CalloutShadowCheck: TCheckBox
        Left = 180
        Top = 58
        Width = 80
        Height = 21
        Caption = 'Shadow'
        OnClick = CalloutShadowCheckClick
      end
      object Label7: TLabel
        Left = 8
        Top = 86
        Width = 80
        Height = 17
        Caption = 'Arrows'
      end
      object ArrowVisbleModeCombo: TComboBox
        Left = 94
        Top = 83
        Width = 140
        Height = 23
        Style = csDropDownList
        OnSelect = ArrowVisbleModeComboSelect
        Items.Strings = (
      'None'
      'Visible if overlapped'
      'All visible')
      end
      object ArrowLineWidthUpDown: TRtNumericUpDn
        Left = 240
        Top = 83
        Width = 55
        Height = 23
        OnValueChanged = ArrowLineWidthUpDownValueChanged
      end
      object ArrowColorPick: TRtColorPickCombo
        Left = 301
        Top = 83
        Width = 90
        Height = 23
        OnChanged = ArrowColorPickChanged
      end
      object ArrowHeightLab: TLabel
        Left = 8
        Top = 113
        Width = 45
        Height = 17
        Caption = 'Height'
      end
      object ArrowHeightUpDown: TRtNumericUpDn
        Left = 59
        Top = 110
        Width = 55
        Height = 23
        OnValueChanged = ArrowHeightUpDownValueChanged
      end
      object ArrowLengthLab: TLabel
        Left = 120
        Top = 113
        Width = 45
        Height = 17
        Caption = 'Length'
      end
      object ArrowPointLengthUpDown: TRtNumericUpDn
        Left = 171
        Top = 110
        Width = 55
        Height = 23
        OnValueChanged = ArrowPointLengthUpDownValueChanged
      end
      object ArrowInnerLab: TLabel
        Left = 232
        Top = 113
        Width = 45
        Height = 17
        Caption = 'Inner'
      end
      object ArrowInnerLengthUpDown: TRtNumericUpDn
        Left = 283
        Top = 110
        Width = 55
        Height = 23
        OnValueChanged = ArrowInnerLengthUpDownValueChanged
      end
      object CalloutBackColorPick: TRtColorPickCombo
        Left = 8
        Top = 137
        Width = 90
        Height = 23
        OnChanged = CalloutBackColorPickChanged
      end
      object CalloutGradientCheck: TCheckBox
        Left = 104
        Top = 137
        Width = 80
        Height = 21
        Caption = 'Gradient'
        OnClick = CalloutGradientCheckClick
      end
    end
    object CalloutGradientPanel: TPanel
      Left = 8
      Top = 190
      Width = 428
      Height = 142
      BevelOuter = bvNone
      object CalloutGradientFrame: TRtGradientFrame
        Left = 8
        Top = 4
        Width = 420
        Height = 130
      end
    end
  end
end
