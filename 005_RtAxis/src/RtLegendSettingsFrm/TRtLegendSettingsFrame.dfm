object RtLegendSettingsFrame: TRtLegendSettingsFrame
  Left = 0
  Top = 0
  Width = 440
  Height = 1412
  TabOrder = 0
  object ArrowImages: TImageList
  end
  object FontDialog: TRtFontDialog
  end
  object TopPanel: TPanel
    Left = 8
    Top = 8
    Width = 424
    Height = 63
    Align = alTop
    BevelOuter = bvNone
    object LegendVisibleCheck: TCheckBox
      Left = 8
      Top = 4
      Width = 190
      Height = 17
      Caption = 'Legend Visible'
      OnClick = LegendVisibleCheckClick
    end
    object FontBtn: TBitBtn
      Left = 212
      Top = 4
      Width = 90
      Height = 25
      Caption = 'Font'
      OnClick = FontBtnClick
    end
    object FontColorPick: TRtColorPickCombo
      Left = 8
      Top = 33
      Width = 100
      Height = 22
      OnChanged = FontColorPickChanged
    end
  end
  object BorderGroup: TGroupBox
    Left = 8
    Top = 75
    Width = 424
    Height = 116
    Align = alTop
    Caption = 'Border'
    object BorderLineCheck: TCheckBox
      Left = 8
      Top = 18
      Width = 100
      Height = 17
      Caption = 'Border Line'
      OnClick = BorderLineCheckClick
    end
    object BorderDashStyles: TRtDashStylesCombo
      Left = 112
      Top = 16
      Width = 80
      Height = 22
      OnValueChanged = BorderDashStylesValueChanged
    end
    object BorderLineWidthUpDown: TRtNumericUpDn
      Left = 196
      Top = 16
      Width = 45
      Height = 21
      OnValueChanged = BorderLineWidthUpDownValueChanged
    end
    object BorderLineColorPick: TRtColorPickCombo
      Left = 245
      Top = 16
      Width = 100
      Height = 22
      OnChanged = BorderLineColorPickChanged
    end
    object DropShadowCheck: TCheckBox
      Left = 8
      Top = 44
      Width = 100
      Height = 17
      Caption = 'Drop Shadow'
      OnClick = DropShadowCheckClick
    end
    object RaisedCheck: TCheckBox
      Left = 112
      Top = 44
      Width = 90
      Height = 17
      Caption = 'Raised'
      OnClick = RaisedCheckClick
    end
    object LoweredCheck: TCheckBox
      Left = 206
      Top = 44
      Width = 90
      Height = 17
      Caption = 'Lowered'
      OnClick = LoweredCheckClick
    end
    object FrameGradientCheck: TCheckBox
      Left = 300
      Top = 44
      Width = 116
      Height = 17
      Caption = 'Frame Gradient'
      OnClick = FrameGradientCheckClick
    end
    inline FrameGradientFrame: TRtGradientFrame
      Left = 8
      Top = 70
      Width = 408
      Height = 146
    end
  end
  object BackgroundGroup: TGroupBox
    Left = 8
    Top = 195
    Width = 424
    Height = 69
    Align = alTop
    Caption = 'Background'
    object LabBackgroundLab: TLabel
      Left = 8
      Top = 18
      Width = 100
      Height = 13
      Caption = 'Lab Background'
    end
    object BackColorPick: TRtColorPickCombo
      Left = 112
      Top = 16
      Width = 100
      Height = 22
      OnChanged = BackColorPickChanged
    end
    object GradientCheck: TCheckBox
      Left = 220
      Top = 18
      Width = 190
      Height = 17
      Caption = 'Gradient'
      OnClick = GradientCheckClick
    end
    inline BackGradientFrame: TRtGradientFrame
      Left = 8
      Top = 48
      Width = 408
      Height = 148
    end
  end
  object TitleGroup: TGroupBox
    Left = 8
    Top = 268
    Width = 424
    Height = 208
    Align = alTop
    Caption = 'Title'
    object TopDistLab: TLabel
      Left = 8
      Top = 18
      Width = 150
      Height = 13
      Caption = 'Top Dist'
    end
    object BottomDistLab: TRtRichLabel
      Left = 212
      Top = 18
      Width = 190
      Height = 17
      Caption = 'Bottom Dist'
    end
    object TitleVisibleCheck: TCheckBox
      Left = 8
      Top = 39
      Width = 190
      Height = 17
      Caption = 'Title Visible'
      OnClick = TitleVisibleCheckClick
    end
    object TopDistUpDown: TRtNumericUpDn
      Left = 212
      Top = 39
      Width = 60
      Height = 21
      OnValueChanged = TopDistUpDownValueChanged
    end
    object BottomDistUpDown: TRtNumericUpDn
      Left = 8
      Top = 64
      Width = 60
      Height = 21
      OnValueChanged = BottomDistUpDownValueChanged
    end
    object TitleEdit: TRtCaptionEdit
      Left = 8
      Top = 89
      Width = 408
      Height = 40
      OnDblClick = TitleEditDblClick
      OnKeyPress = TitleEditKeyPress
    end
    object TitleFontBtn: TBitBtn
      Left = 8
      Top = 133
      Width = 90
      Height = 25
      Caption = 'Title Font'
      OnClick = TitleFontBtnClick
    end
    object TitleColorPick: TRtColorPickCombo
      Left = 212
      Top = 133
      Width = 100
      Height = 22
      OnChanged = TitleColorPickChanged
    end
    object TitleLeftRadio: TRadioButton
      Left = 8
      Top = 162
      Width = 190
      Height = 17
      Caption = 'Title Left'
      OnClick = TitleLeftRadioClick
    end
    object TitleCenterRadio: TRadioButton
      Left = 212
      Top = 162
      Width = 190
      Height = 17
      Caption = 'Title Center'
      OnClick = TitleLeftRadioClick
    end
    object TitleRightRadio: TRadioButton
      Left = 8
      Top = 183
      Width = 190
      Height = 17
      Caption = 'Title Right'
      OnClick = TitleLeftRadioClick
    end
  end
  object LayoutGroup: TGroupBox
    Left = 8
    Top = 480
    Width = 424
    Height = 131
    Align = alTop
    Caption = 'Layout'
    object PositonLab: TLabel
      Left = 8
      Top = 18
      Width = 150
      Height = 13
      Caption = 'Positon'
    end
    object OrderLab: TLabel
      Left = 212
      Top = 18
      Width = 150
      Height = 13
      Caption = 'Order'
    end
    object ColumnsLab: TLabel
      Left = 8
      Top = 35
      Width = 150
      Height = 13
      Caption = 'Columns'
    end
    object RowsLab: TLabel
      Left = 212
      Top = 35
      Width = 150
      Height = 13
      Caption = 'Rows'
    end
    object PositionCombo: TComboBox
      Left = 8
      Top = 52
      Width = 150
      Height = 21
      Style = csDropDownList
      Items.Strings = (
      'FreeFloating'
      'BottomLeft'
      'BottomRight'
      'LeftTop'
      'LeftCenter'
      'LeftBottom'
      'TopLeft'
      'TopRight'
      'RightTop'
      'RightCenter'
      'RightBottom'
      'BottomCenterOfGraph'
      'TopCenterOfGraph'
      'BottomCenterOfAxis'
      'TopCenterOfAxis'
      'LeftCenterOfGraph'
      'RightCenterOfGraph'
      'LeftCenterOfAxis'
      'RightCenterOfAxis'
      'LeftTopOfAxis'
      'RightTopOfAxis'
      'Top'
      'Bottom'
      'TopInside'
      'BottomInside'
      'lpTopLeftInside')
      OnSelect = PositionComboSelect
    end
    object ByColumnRadio: TRadioButton
      Left = 212
      Top = 52
      Width = 190
      Height = 17
      Caption = 'By Column'
      OnClick = ByColumnRadioClick
    end
    object ByRowRadio: TRadioButton
      Left = 8
      Top = 77
      Width = 190
      Height = 17
      Caption = 'By Row'
      OnClick = ByColumnRadioClick
    end
    object ColumnsUpDown: TRtNumericUpDn
      Left = 212
      Top = 77
      Width = 60
      Height = 21
      OnValueChanged = ColumnsUpDownValueChanged
    end
    object RowsUpDown: TRtNumericUpDn
      Left = 8
      Top = 102
      Width = 60
      Height = 21
      OnValueChanged = RowsUpDownValueChanged
    end
  end
  object DistancesGroup: TGroupBox
    Left = 8
    Top = 615
    Width = 424
    Height = 141
    Align = alTop
    Caption = 'Distances'
    object Image1: TImage
      Left = 8
      Top = 18
      Width = 60
      Height = 40
    end
    object CornerRoundingUpDown: TRtNumericUpDn
      Left = 212
      Top = 18
      Width = 60
      Height = 21
      OnValueChanged = CornerRoundingUpDownValueChanged
    end
    object ToBorderUpDown: TRtNumericUpDn
      Left = 8
      Top = 62
      Width = 60
      Height = 21
      OnValueChanged = ToBorderUpDownValueChanged
    end
    object ItemCaptionUpDown: TRtNumericUpDn
      Left = 212
      Top = 62
      Width = 60
      Height = 21
      OnValueChanged = ItemCaptionUpDownValueChanged
    end
    object BetweenColumnsUpDown: TRtNumericUpDn
      Left = 8
      Top = 87
      Width = 60
      Height = 21
      OnValueChanged = BetweenColumnsUpDownValueChanged
    end
    object ItemHeightUpDown: TRtNumericUpDn
      Left = 212
      Top = 87
      Width = 60
      Height = 21
      OnValueChanged = ItemHeightUpDownValueChanged
    end
    object ItemWidthUpDown: TRtNumericUpDn
      Left = 8
      Top = 112
      Width = 60
      Height = 21
      OnValueChanged = ItemWidthUpDownValueChanged
    end
    object BetweenLinesUpDown: TRtNumericUpDn
      Left = 212
      Top = 112
      Width = 60
      Height = 21
      OnValueChanged = BetweenLinesUpDownValueChanged
    end
  end
  object OrderGroup: TGroupBox
    Left = 8
    Top = 760
    Width = 424
    Height = 136
    Align = alTop
    Caption = 'Order'
    object SeriesListBox: TListBox
      Left = 8
      Top = 18
      Width = 408
      Height = 80
      Style = lbOwnerDrawFixed
      OnMouseDown = SeriesListBoxMouseDown
      OnMouseMove = SeriesListBoxMouseMove
      OnMouseUp = SeriesListBoxMouseUp
      OnDrawItem = SeriesListBoxDrawItem
    end
    object MoveSeriesToolBar: TToolBar
      Align = alNone
      Left = 8
      Top = 102
      Width = 408
      Height = 26
      object TopButton: TToolButton
        Left = 0
        Top = 0
        Width = 23
        Height = 22
        Caption = '|<'
        OnClick = TopButtonClick
      end
      object UpButton: TToolButton
        Left = 23
        Top = 0
        Width = 23
        Height = 22
        Caption = '<'
        OnClick = UpButtonClick
      end
      object DownButton: TToolButton
        Left = 46
        Top = 0
        Width = 23
        Height = 22
        Caption = '>'
        OnClick = DownButtonClick
      end
      object BottomButton: TToolButton
        Left = 69
        Top = 0
        Width = 23
        Height = 22
        Caption = '>|'
        OnClick = BottomButtonClick
      end
    end
  end
end
