object RtPieLegendSettingsFrame: TRtPieLegendSettingsFrame
  Width = 460
  Height = 792
  object FontDialog: TRtFontDialog
    Left = 8
    Top = 4
    Width = 0
    Height = 0
  end
  object TopPanel: TPanel
    Left = 8
    Top = 8
    Width = 444
    Height = 64
    BevelOuter = bvNone
    object LegendVisibleCheck: TCheckBox
      Left = 8
      Top = 4
      Width = 70
      Height = 21
      Caption = 'Visible'
      OnClick = LegendVisibleCheckClick
    end
    object FontBtn: TBitBtn
      Left = 84
      Top = 4
      Width = 75
      Height = 25
      Caption = 'Font...'
      OnClick = FontBtnClick
    end
    object FontColorPick: TRtColorPickCombo
      Left = 165
      Top = 4
      Width = 90
      Height = 23
      OnChanged = FontColorPickChanged
    end
    object LabFromLab: TLabel
      Left = 8
      Top = 36
      Width = 70
      Height = 17
      Caption = 'Label from'
    end
    object LabFromCombo: TComboBox
      Left = 84
      Top = 33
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
      Left = 220
      Top = 36
      Width = 50
      Height = 17
      Caption = 'Format'
    end
    object LabFormatEdit: TEdit
      Left = 276
      Top = 33
      Width = 100
      Height = 23
      OnDblClick = LabFormatEditDblClick
      OnKeyPress = SomeEditRetKeyPressed
    end
  end
  object LayoutGroup: TGroupBox
    Left = 8
    Top = 76
    Width = 444
    Height = 76
    Caption = 'Layout'
    object PositonLab: TLabel
      Left = 8
      Top = 21
      Width = 60
      Height = 17
      Caption = 'Position'
    end
    object PositionCombo: TComboBox
      Left = 74
      Top = 18
      Width = 120
      Height = 23
      Style = csDropDownList
      OnSelect = PositionComboSelect
      Items.Strings = (
      'Left top'
      'Left center'
      'Left bottom'
      'Center top'
      'Center bottom'
      'Right top'
      'Right center'
      'Right bottom')
    end
    object OrderLab: TLabel
      Left = 200
      Top = 21
      Width = 40
      Height = 17
      Caption = 'Order'
    end
    object ByColumnRadio: TRadioButton
      Left = 246
      Top = 18
      Width = 80
      Height = 21
      Caption = 'By column'
      OnClick = ByColumnRadioClick
    end
    object ByRowRadio: TRadioButton
      Left = 332
      Top = 18
      Width = 70
      Height = 21
      Caption = 'By row'
      OnClick = ByColumnRadioClick
    end
    object ColumnsLab: TLabel
      Left = 8
      Top = 48
      Width = 60
      Height = 17
      Caption = 'Columns'
    end
    object ColumnsUpDown: TRtNumericUpDn
      Left = 74
      Top = 45
      Width = 55
      Height = 23
      OnValueChanged = ColumnsUpDownValueChanged
    end
    object RowsLab: TLabel
      Left = 135
      Top = 48
      Width = 40
      Height = 17
      Caption = 'Rows'
    end
    object RowsUpDown: TRtNumericUpDn
      Left = 181
      Top = 45
      Width = 55
      Height = 23
      OnValueChanged = RowsUpDownValueChanged
    end
  end
  object DistancesGroup: TGroupBox
    Left = 8
    Top = 156
    Width = 444
    Height = 103
    Caption = 'Distances'
    object L1: TLabel
      Left = 8
      Top = 21
      Width = 60
      Height = 17
      Caption = 'Corner'
    end
    object CornerRoundingUpDown: TRtNumericUpDn
      Left = 74
      Top = 18
      Width = 55
      Height = 23
      OnValueChanged = CornerRoundingUpDownValueChanged
    end
    object L2: TLabel
      Left = 135
      Top = 21
      Width = 60
      Height = 17
      Caption = 'To border'
    end
    object ToBorderUpDown: TRtNumericUpDn
      Left = 201
      Top = 18
      Width = 55
      Height = 23
      OnValueChanged = ToBorderUpDownValueChanged
    end
    object L3: TLabel
      Left = 262
      Top = 21
      Width = 50
      Height = 17
      Caption = 'To pie'
    end
    object ToPieUpDn: TRtNumericUpDn
      Left = 318
      Top = 18
      Width = 55
      Height = 23
      OnValueChanged = ToPieUpDnValueChanged
    end
    object L4: TLabel
      Left = 8
      Top = 48
      Width = 60
      Height = 17
      Caption = 'Caption'
    end
    object ItemCaptionUpDown: TRtNumericUpDn
      Left = 74
      Top = 45
      Width = 55
      Height = 23
      OnValueChanged = ItemCaptionUpDownValueChanged
    end
    object L5: TLabel
      Left = 135
      Top = 48
      Width = 60
      Height = 17
      Caption = 'Columns'
    end
    object BetweenColumnsUpDown: TRtNumericUpDn
      Left = 201
      Top = 45
      Width = 55
      Height = 23
      OnValueChanged = BetweenColumnsUpDownValueChanged
    end
    object L6: TLabel
      Left = 262
      Top = 48
      Width = 50
      Height = 17
      Caption = 'Lines'
    end
    object BetweenLinesUpDown: TRtNumericUpDn
      Left = 318
      Top = 45
      Width = 55
      Height = 23
      OnValueChanged = BetweenLinesUpDownValueChanged
    end
    object L7: TLabel
      Left = 8
      Top = 75
      Width = 60
      Height = 17
      Caption = 'Item height'
    end
    object ItemHeightUpDown: TRtNumericUpDn
      Left = 74
      Top = 72
      Width = 55
      Height = 23
      OnValueChanged = ItemHeightUpDownValueChanged
    end
    object L8: TLabel
      Left = 135
      Top = 75
      Width = 60
      Height = 17
      Caption = 'Item width'
    end
    object ItemWidthUpDown: TRtNumericUpDn
      Left = 201
      Top = 72
      Width = 55
      Height = 23
      OnValueChanged = ItemWidthUpDownValueChanged
    end
  end
  object TitleGroup: TGroupBox
    Left = 8
    Top = 263
    Width = 444
    Height = 122
    Caption = 'Title'
    object TitleVisibleCheck: TCheckBox
      Left = 8
      Top = 18
      Width = 70
      Height = 21
      Caption = 'Visible'
      OnClick = TitleVisibleCheckClick
    end
    object TopDistLab: TLabel
      Left = 84
      Top = 21
      Width = 30
      Height = 17
      Caption = 'Top'
    end
    object TopDistUpDown: TRtNumericUpDn
      Left = 120
      Top = 18
      Width = 55
      Height = 23
      OnValueChanged = TopDistUpDownValueChanged
    end
    object BottomDistLab: TLabel
      Left = 181
      Top = 21
      Width = 45
      Height = 17
      Caption = 'Bottom'
    end
    object BottomDistUpDown: TRtNumericUpDn
      Left = 232
      Top = 18
      Width = 55
      Height = 23
      OnValueChanged = BottomDistUpDownValueChanged
    end
    object TitleLeftRadio: TRadioButton
      Left = 8
      Top = 45
      Width = 60
      Height = 21
      Caption = 'Left'
      OnClick = TitleLeftRadioClick
    end
    object TitleCenterRadio: TRadioButton
      Left = 74
      Top = 45
      Width = 70
      Height = 21
      Caption = 'Center'
      OnClick = TitleLeftRadioClick
    end
    object TitleRightRadio: TRadioButton
      Left = 150
      Top = 45
      Width = 60
      Height = 21
      Caption = 'Right'
      OnClick = TitleLeftRadioClick
    end
    object TitleFontBtn: TBitBtn
      Left = 216
      Top = 45
      Width = 75
      Height = 25
      Caption = 'Font...'
      OnClick = TitleFontBtnClick
    end
    object TitleColorPick: TRtColorPickCombo
      Left = 297
      Top = 45
      Width = 90
      Height = 23
      OnChanged = TitleColorPickChanged
    end
    object TitleEdit: TRtCaptionEdit
      Left = 8
      Top = 74
      Width = 420
      Height = 40
      OnDblClick = TitleEditDblClick
      OnKeyPress = SomeEditRetKeyPressed
    end
  end
  object BorderGroup: TGroupBox
    Left = 8
    Top = 389
    Width = 444
    Height = 208
    Caption = 'Border'
    object BorderLineCheck: TCheckBox
      Left = 8
      Top = 18
      Width = 60
      Height = 21
      Caption = 'Line'
      OnClick = BorderLineCheckClick
    end
    object BorderDashStyles: TRtDashStylesCombo
      Left = 74
      Top = 18
      Width = 90
      Height = 23
      OnValueChanged = BorderDashStylesValueChanged
    end
    object BorderLineWidthUpDown: TRtNumericUpDn
      Left = 170
      Top = 18
      Width = 55
      Height = 23
      OnValueChanged = BorderLineWidthUpDownValueChanged
    end
    object BorderLineColorPick: TRtColorPickCombo
      Left = 231
      Top = 18
      Width = 90
      Height = 23
      OnChanged = BorderLineColorPickChanged
    end
    object DropShadowCheck: TCheckBox
      Left = 8
      Top = 45
      Width = 70
      Height = 21
      Caption = 'Shadow'
      OnClick = DropShadowCheckClick
    end
    object RaisedCheck: TCheckBox
      Left = 84
      Top = 45
      Width = 70
      Height = 21
      Caption = 'Raised'
      OnClick = RaisedCheckClick
    end
    object LoweredCheck: TCheckBox
      Left = 160
      Top = 45
      Width = 70
      Height = 21
      Caption = 'Lowered'
      OnClick = LoweredCheckClick
    end
    object FrameGradientCheck: TCheckBox
      Left = 236
      Top = 45
      Width = 80
      Height = 21
      Caption = 'Gradient'
      OnClick = FrameGradientCheckClick
    end
    object FrameGradientFrame: TRtGradientFrame
      Left = 8
      Top = 70
      Width = 420
      Height = 130
    end
  end
  object BackgroundGroup: TGroupBox
    Left = 8
    Top = 601
    Width = 444
    Height = 183
    Caption = 'Background'
    object LabBackgroundLab: TLabel
      Left = 8
      Top = 21
      Width = 60
      Height = 17
      Caption = 'Color'
    end
    object BackColorPick: TRtColorPickCombo
      Left = 74
      Top = 18
      Width = 90
      Height = 23
      OnChanged = BackColorPickChanged
    end
    object GradientCheck: TCheckBox
      Left = 170
      Top = 18
      Width = 80
      Height = 21
      Caption = 'Gradient'
      OnClick = GradientCheckClick
    end
    object BackGradientFrame: TRtGradientFrame
      Left = 8
      Top = 45
      Width = 420
      Height = 130
    end
  end
end
