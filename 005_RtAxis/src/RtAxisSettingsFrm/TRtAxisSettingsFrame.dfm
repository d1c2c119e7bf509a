object RtAxisSettingsFrame: TRtAxisSettingsFrame
  Left = 0
  Top = 0
  Width = 440
  Height = 1214
  TabOrder = 0
  object AxFontDialog: TRtFontDialog
  end
  object AxStartStopPanel: TPanel
    Left = 8
    Top = 8
    Width = 424
    Height = 236
    BevelOuter = bvNone
    object AxStopLab: TLabel
      Left = 8
      Top = 4
      Width = 150
      Height = 13
      Caption = 'Ax Stop'
    end
    object AxTicksToCaptionRadio: TRadioButton
      Left = 212
      Top = 4
      Width = 190
      Height = 17
      Caption = 'Ax Ticks To Caption'
      OnClick = AxTicksToCaptionRadioClick
    end
    object AxTicksToDataRadio: TRadioButton
      Left = 8
      Top = 25
      Width = 190
      Height = 17
      Caption = 'Ax Ticks To Data'
      OnClick = AxTicksToCaptionRadioClick
    end
    object TopAxisImage: TImage
      Left = 212
      Top = 25
      Width = 60
      Height = 40
    end
    object SlitWidthLab: TLabel
      Left = 8
      Top = 69
      Width = 150
      Height = 13
      Caption = 'Slit Width'
    end
    object SlitIncrLab: TLabel
      Left = 212
      Top = 69
      Width = 150
      Height = 13
      Caption = 'Slit Incr'
    end
    object AxEndRoundingCombo: TComboBox
      Left = 8
      Top = 86
      Width = 150
      Height = 21
      Style = csDropDownList
      Items.Strings = (
      'RndToMajorZoomToMinor'
      'RndToMajorZoomToNothing'
      'RndToMajor'
      'RndToMinorZoomToNothing'
      'RndToMinor'
      'RndNothing')
      OnSelect = AxEndRoundingComboSelect
    end
    object AxStartLab: TRtRichLabel
      Left = 212
      Top = 86
      Width = 190
      Height = 17
      Caption = 'Ax Start'
    end
    object AxStartAutoCombo: TComboBox
      Left = 8
      Top = 111
      Width = 150
      Height = 21
      Style = csDropDownList
      Items.Strings = (
      'AutoRange'
      'FirstSet'
      'Fixed'
      'MovingSlit')
      OnSelect = AxStartAutoComboSelect
    end
    object AxStopAutoCombo: TComboBox
      Left = 212
      Top = 111
      Width = 150
      Height = 21
      Style = csDropDownList
      Items.Strings = (
      'AutoRange'
      'FirstSet'
      'Fixed'
      'MovingSlit')
      OnSelect = AxStopAutoComboSelect
    end
    object AxVisibleCheck: TCheckBox
      Left = 8
      Top = 136
      Width = 190
      Height = 17
      Caption = 'Ax Visible'
      OnClick = AxVisibleCheckClick
    end
    object AxTwistedCheck: TCheckBox
      Left = 212
      Top = 136
      Width = 190
      Height = 17
      Caption = 'Ax Twisted'
      OnClick = AxTwistedCheckClick
    end
    object AxStartEdit: TRtDoubleEdit
      Left = 8
      Top = 157
      Width = 120
      Height = 21
      OnDblClick = AxStartEditDblClick
      OnKeyPress = RetKeyPressed
    end
    object AxStopEdit: TRtDoubleEdit
      Left = 212
      Top = 157
      Width = 120
      Height = 21
      OnDblClick = AxStopEditDblClick
      OnKeyPress = RetKeyPressed
    end
    object AxAutrangeCheck: TCheckBox
      Left = 8
      Top = 182
      Width = 190
      Height = 17
      Caption = 'Ax Autrange'
      OnClick = AxAutrangeCheckClick
    end
    object AxSlitWidthEdit: TRtDoubleEdit
      Left = 212
      Top = 182
      Width = 120
      Height = 21
      OnDblClick = AxSlitWidthEditClick
      OnKeyPress = RetKeyPressed
    end
    object AxSlitIncrementEdit: TRtDoubleEdit
      Left = 8
      Top = 207
      Width = 120
      Height = 21
      OnDblClick = AxSlitIncrementEditDblClick
      OnKeyPress = RetKeyPressed
    end
  end
  object AxCaptionGroup: TGroupBox
    Left = 8
    Top = 248
    Width = 424
    Height = 134
    Caption = 'Ax Caption'
    object AxCaptionVisibleCheck: TCheckBox
      Left = 8
      Top = 18
      Width = 190
      Height = 17
      Caption = 'Ax Caption Visible'
      OnClick = AxCaptionVisibleCheckClick
    end
    object AxCaptionHorizontalCheck: TCheckBox
      Left = 212
      Top = 18
      Width = 190
      Height = 17
      Caption = 'Ax Caption Horizontal'
      OnClick = AxCaptionHorizontalCheckClick
    end
    object AxCaptionEdit: TRtCaptionEdit
      Left = 8
      Top = 39
      Width = 408
      Height = 40
      OnDblClick = AxCaptionEditDblClick
    end
    object AxCaptionColorPick: TRtColorPickCombo
      Left = 8
      Top = 83
      Width = 100
      Height = 22
      OnChanged = AxCaptionColorPickChanged
    end
    object AxCaptionLeftRadio: TRadioButton
      Left = 212
      Top = 83
      Width = 190
      Height = 17
      Caption = 'Ax Caption Left'
      OnClick = CaptionAlignClicked
    end
    object AxCaptionCenterRadio: TRadioButton
      Left = 8
      Top = 109
      Width = 190
      Height = 17
      Caption = 'Ax Caption Center'
      OnClick = CaptionAlignClicked
    end
    object AxCaptionRightRadio: TRadioButton
      Left = 212
      Top = 109
      Width = 190
      Height = 17
      Caption = 'Ax Caption Right'
      OnClick = CaptionAlignClicked
    end
  end
  object AxScalingGroup: TGroupBox
    Left = 8
    Top = 386
    Width = 424
    Height = 449
    Caption = 'Ax Scaling'
    object AxScalingPanel: TPanel
      Left = 8
      Top = 18
      Width = 408
      Height = 103
      BevelOuter = bvNone
      object AngleLab: TLabel
        Left = 8
        Top = 4
        Width = 150
        Height = 13
        Caption = 'Angle'
      end
      object AxScalingCombo: TComboBox
        Left = 204
        Top = 4
        Width = 150
        Height = 21
        Style = csDropDownList
        Items.Strings = (
      'Normal'
      'Log'
      'LogEE'
      'Seconds'
      'DateTime'
      'ShortScaling'
      'FullScaling'
      'Rubrics')
        OnSelect = AxScalingComboSelect
      end
      object AxShowNumbersCheck: TCheckBox
        Left = 8
        Top = 29
        Width = 188
        Height = 17
        Caption = 'Ax Show Numbers'
        OnClick = AxShowNumbersCheckClick
      end
      object AxScalingNumbersColorPick: TRtColorPickCombo
        Left = 204
        Top = 29
        Width = 100
        Height = 22
        OnChanged = AxScalingNumbersColorPickChanged
      end
      object AxRubrixEdit: TRtCaptionEdit
        Left = 8
        Top = 55
        Width = 392
        Height = 40
        OnDblClick = AxRubrixEditDblClick
      end
    end
    object AxTicksPanel: TPanel
      Left = 8
      Top = 125
      Width = 408
      Height = 316
      BevelOuter = bvNone
      object AxLineLab: TLabel
        Left = 8
        Top = 4
        Width = 150
        Height = 13
        Caption = 'Ax Line'
      end
      object AxMajTicksLab: TLabel
        Left = 204
        Top = 4
        Width = 150
        Height = 13
        Caption = 'Ax Maj Ticks'
      end
      object AxMinTicksLab: TLabel
        Left = 8
        Top = 21
        Width = 150
        Height = 13
        Caption = 'Ax Min Ticks'
      end
      object Label47: TLabel
        Left = 204
        Top = 21
        Width = 150
        Height = 13
        Caption = 'Label47'
      end
      object AxColorLab: TLabel
        Left = 8
        Top = 38
        Width = 150
        Height = 13
        Caption = 'Ax Color'
      end
      object AxWidthLab: TLabel
        Left = 204
        Top = 38
        Width = 150
        Height = 13
        Caption = 'Ax Width'
      end
      object AxLengthLab: TLabel
        Left = 8
        Top = 55
        Width = 150
        Height = 13
        Caption = 'Ax Length'
      end
      object AutoPartBevel: TBevel
        Left = 204
        Top = 55
        Width = 100
        Height = 2
      end
      object AxPartLab: TLabel
        Left = 8
        Top = 72
        Width = 150
        Height = 13
        Caption = 'Ax Part'
      end
      object AxLenBevel: TBevel
        Left = 204
        Top = 72
        Width = 100
        Height = 2
      end
      object AxTicksDirectionLab: TLabel
        Left = 8
        Top = 89
        Width = 150
        Height = 13
        Caption = 'Ax Ticks Direction'
      end
      object Label15: TLabel
        Left = 204
        Top = 89
        Width = 150
        Height = 13
        Caption = 'Label15'
      end
      object AxAutoPartCheck: TCheckBox
        Left = 8
        Top = 106
        Width = 188
        Height = 17
        Caption = 'Ax Auto Part'
        OnClick = AxAutoPartCheckClick
      end
      object AxLineColorPick: TRtColorPickCombo
        Left = 204
        Top = 106
        Width = 100
        Height = 22
        OnChanged = AxLineColorPickChanged
      end
      object AxMajorTicksColorPick: TRtColorPickCombo
        Left = 8
        Top = 132
        Width = 100
        Height = 22
        OnChanged = AxMajorTicksColorPickChanged
      end
      object AxMinorTicksColorPick: TRtColorPickCombo
        Left = 204
        Top = 132
        Width = 100
        Height = 22
        OnChanged = AxMinorTicksColorPickChanged
      end
      object AxMinorTicksWidthUpDown: TRtNumericUpDn
        Left = 8
        Top = 158
        Width = 60
        Height = 21
        OnValueChanged = AxMinorTicksWidthUpDownValueChanged
      end
      object AxMajorTicksWidthUpDown: TRtNumericUpDn
        Left = 204
        Top = 158
        Width = 60
        Height = 21
        OnValueChanged = AxMajorTicksWidthUpDownValueChanged
      end
      object AxLineWidthUpDown: TRtNumericUpDn
        Left = 8
        Top = 183
        Width = 60
        Height = 21
        OnValueChanged = AxLineWidthUpDownValueChanged
      end
      object AxMajorTicksLengthUpDown: TRtNumericUpDn
        Left = 204
        Top = 183
        Width = 60
        Height = 21
        OnValueChanged = AxMajorTicksLengthUpDownValueChanged
      end
      object AxMinorTicksLengthUpDown: TRtNumericUpDn
        Left = 8
        Top = 208
        Width = 60
        Height = 21
        OnValueChanged = AxMinorTicksLengthUpDownValueChanged
      end
      object AxMajorTicksPartEdit: TRtDoubleEdit
        Left = 204
        Top = 208
        Width = 120
        Height = 21
        OnDblClick = AxMajorTicksPartEditDblClick
        OnKeyPress = RetKeyPressed
      end
      object AxMinorTicksPartEdit: TRtDoubleEdit
        Left = 8
        Top = 233
        Width = 120
        Height = 21
        OnDblClick = AxMinorTicksPartEditDblClick
        OnKeyPress = RetKeyPressed
      end
      object AxNumbersPartEdit: TRtDoubleEdit
        Left = 204
        Top = 233
        Width = 120
        Height = 21
        OnDblClick = AxNumbersPartEditDblClick
        OnKeyPress = RetKeyPressed
      end
      object AxCaptionFontButton: TBitBtn
        Left = 8
        Top = 258
        Width = 90
        Height = 25
        Caption = 'Ax Caption Font'
        OnClick = AxCaptionFontButtonClick
      end
      object AxScalingFontButton: TBitBtn
        Left = 204
        Top = 258
        Width = 90
        Height = 25
        Caption = 'Ax Scaling Font'
        OnClick = AxScalingFontButtonClick
      end
      object AxCaptionAngleEdit: TRtNumericUpDn
        Left = 8
        Top = 287
        Width = 60
        Height = 21
        OnValueChanged = AxCaptionAngleEditValueChanged
      end
      object LabelsDistanceEdit: TRtNumericUpDn
        Left = 204
        Top = 287
        Width = 60
        Height = 21
        OnValueChanged = LabelsDistanceEditValueChanged
      end
    end
  end
  object ArrowPointGroup: TGroupBox
    Left = 8
    Top = 839
    Width = 424
    Height = 110
    Caption = 'Arrow Point'
    object ArrPointHeightLab: TLabel
      Left = 8
      Top = 18
      Width = 150
      Height = 13
      Caption = 'Arr Point Height'
    end
    object ArrPointLengthLab: TLabel
      Left = 212
      Top = 18
      Width = 150
      Height = 13
      Caption = 'Arr Point Length'
    end
    object ArrPointInnerLab: TLabel
      Left = 8
      Top = 35
      Width = 150
      Height = 13
      Caption = 'Arr Point Inner'
    end
    object ArrPointHeightUpDown: TRtNumericUpDn
      Left = 212
      Top = 35
      Width = 60
      Height = 21
      OnValueChanged = ArrPointHeightUpDownValueChanged
    end
    object ArrPointLengthUpDown: TRtNumericUpDn
      Left = 8
      Top = 60
      Width = 60
      Height = 21
      OnValueChanged = ArrPointLengthUpDownValueChanged
    end
    object ArrPointInnerUpDown: TRtNumericUpDn
      Left = 212
      Top = 60
      Width = 60
      Height = 21
      OnValueChanged = ArrPointInnerUpDownValueChanged
    end
    object ArrPointCheck: TCheckBox
      Left = 8
      Top = 85
      Width = 190
      Height = 17
      Caption = 'Arr Point'
      OnClick = ArrPointCheckClick
    end
  end
  object AxSlaveOptionsGroup: TGroupBox
    Left = 8
    Top = 953
    Width = 424
    Height = 89
    Caption = 'Ax Slave Options'
    object MasterAxisLab: TLabel
      Left = 8
      Top = 18
      Width = 150
      Height = 13
      Caption = 'Master Axis'
    end
    object SlaveOffsetLab: TLabel
      Left = 212
      Top = 18
      Width = 150
      Height = 13
      Caption = 'Slave Offset'
    end
    object SlaveSlopeLab: TLabel
      Left = 8
      Top = 35
      Width = 150
      Height = 13
      Caption = 'Slave Slope'
    end
    object MasterAxisCombo: TComboBox
      Left = 212
      Top = 35
      Width = 150
      Height = 21
      Style = csOwnerDrawFixed
      OnDrawItem = AxisItemDraw
      OnSelect = MasterAxisComboSelect
    end
    object SlaveOffsetEdit: TRtDoubleEdit
      Left = 8
      Top = 60
      Width = 120
      Height = 21
      OnDblClick = SlaveOffsetEditDblClick
      OnKeyPress = RetKeyPressed
    end
    object SlaveSlopeEdit: TRtDoubleEdit
      Left = 212
      Top = 60
      Width = 120
      Height = 21
      OnDblClick = SlaveSlopeEditDblClick
      OnKeyPress = RetKeyPressed
    end
  end
  object AxDistancesGroup: TGroupBox
    Left = 8
    Top = 1046
    Width = 424
    Height = 160
    Caption = 'Ax Distances'
    object LeftAxisImage: TImage
      Left = 8
      Top = 18
      Width = 60
      Height = 40
    end
    object BottomAxisImage: TImage
      Left = 212
      Top = 18
      Width = 60
      Height = 40
    end
    object RightAxisImage: TImage
      Left = 8
      Top = 62
      Width = 60
      Height = 40
    end
    object AxDistanceAxisDataUpDown: TRtNumericUpDn
      Left = 212
      Top = 62
      Width = 60
      Height = 21
      OnValueChanged = AxDistanceAxisDataUpDownValueChanged
    end
    object AxDistanceNumbersAxisUpDown: TRtNumericUpDn
      Left = 8
      Top = 106
      Width = 60
      Height = 21
      OnValueChanged = AxDistanceNumbersAxisUpDownValueChanged
    end
    object AxDistanceExtraExponentUpDown: TRtNumericUpDn
      Left = 212
      Top = 106
      Width = 60
      Height = 21
      OnValueChanged = AxDistanceExtraExponentUpDownValueChanged
    end
    object AxDistanceCaptionNumbersUpDown: TRtNumericUpDn
      Left = 8
      Top = 131
      Width = 60
      Height = 21
      OnValueChanged = AxDistanceCaptionNumbersUpDownValueChanged
    end
    object AxDistanceToBorderUpDown: TRtNumericUpDn
      Left = 212
      Top = 131
      Width = 60
      Height = 21
      OnValueChanged = AxDistanceToBorderUpDownValueChanged
    end
  end
end
