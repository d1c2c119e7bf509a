object RtGraphSettingsFrame: TRtGraphSettingsFrame
  Left = 0
  Top = 0
  Width = 440
  Height = 3170
  TabOrder = 0
  object FontDialog: TRtFontDialog
  end
  object TitleGroup: TGroupBox
    Left = 8
    Top = 8
    Width = 424
    Height = 145
    Align = alTop
    Caption = 'Title'
    object TitleVisibleCheck: TCheckBox
      Left = 8
      Top = 18
      Width = 190
      Height = 17
      Caption = 'Title Visible'
      OnClick = TitleVisibleCheckClick
    end
    object TopDistUpDown: TRtNumericUpDn
      Left = 212
      Top = 18
      Width = 60
      Height = 21
      OnValueChanged = TopDistUpDownValueChanged
    end
    object BottomDistUpDown: TRtNumericUpDn
      Left = 8
      Top = 43
      Width = 60
      Height = 21
      OnValueChanged = BottomDistUpDownValueChanged
    end
    object TitleEdit: TRtCaptionEdit
      Left = 8
      Top = 68
      Width = 408
      Height = 40
      OnDblClick = TitleEditDblClick
      OnKeyPress = TitleEditKeyPress
    end
    object TitleFontBtn: TBitBtn
      Left = 8
      Top = 112
      Width = 90
      Height = 25
      Caption = 'Title Font'
      OnClick = TitleFontBtnClick
    end
    object TitleColorPick: TRtColorPickCombo
      Left = 212
      Top = 112
      Width = 100
      Height = 22
      OnChanged = TitleColorPickChanged
    end
  end
  object DataAreaGroup: TGroupBox
    Left = 8
    Top = 157
    Width = 424
    Height = 60
    Align = alTop
    Caption = 'Data Area'
    object DataAreaPanel: TPanel
      Left = 8
      Top = 18
      Width = 408
      Height = 34
      Align = alTop
      BevelOuter = bvNone
      object DataAreaColorPick: TRtColorPickCombo
        Left = 8
        Top = 4
        Width = 100
        Height = 22
        OnChanged = DataAreaColorPickChanged
      end
      object DataGradientCheck: TCheckBox
        Left = 204
        Top = 4
        Width = 188
        Height = 17
        Caption = 'Data Gradient'
        OnClick = DataGradientCheckClick
      end
      inline DataGradientFrame: TRtGradientFrame
        Left = 0
        Top = 34
        Width = 408
        Height = 171
      end
    end
    object DataFramePanel: TPanel
      Left = 8
      Top = 44
      Width = 408
      Height = 251
      Align = alTop
      BevelOuter = bvNone
      object DataFrameCheck: TCheckBox
        Left = 8
        Top = 4
        Width = 188
        Height = 17
        Caption = 'Data Frame'
        OnClick = DataFrameCheckClick
      end
      object DataFrameDashStyles: TRtDashStylesCombo
        Left = 204
        Top = 4
        Width = 100
        Height = 22
        OnValueChanged = DataFrameDashStylesValueChanged
      end
      object DataFrameWidthUpDn: TRtNumericUpDn
        Left = 8
        Top = 30
        Width = 60
        Height = 21
        OnValueChanged = DataFrameWidthUpDnValueChanged
      end
      object DataFrameColorPick: TRtColorPickCombo
        Left = 204
        Top = 30
        Width = 100
        Height = 22
        OnChanged = DataFrameColorPickChanged
      end
      object DataFrameGradientCheck: TCheckBox
        Left = 8
        Top = 56
        Width = 188
        Height = 17
        Caption = 'Data Frame Gradient'
        OnClick = DataFrameGradientCheckClick
      end
      object TopLab: TRtRichLabel
        Left = 204
        Top = 56
        Width = 188
        Height = 17
        Caption = 'Top'
      end
      object TopDistLab: TLabel
        Left = 8
        Top = 77
        Width = 150
        Height = 13
        Caption = 'Top Dist'
      end
      object BottomDistLab: TLabel
        Left = 204
        Top = 77
        Width = 150
        Height = 13
        Caption = 'Bottom Dist'
      end
      object DataAreaLab: TLabel
        Left = 8
        Top = 94
        Width = 150
        Height = 13
        Caption = 'Data Area'
      end
      object VertivalGridLab: TLabel
        Left = 204
        Top = 94
        Width = 150
        Height = 13
        Caption = 'Vertival Grid'
      end
      object HorizontalGridLab: TLabel
        Left = 8
        Top = 111
        Width = 150
        Height = 13
        Caption = 'Horizontal Grid'
      end
      object HorizScrollLab: TLabel
        Left = 204
        Top = 111
        Width = 150
        Height = 13
        Caption = 'Horiz Scroll'
      end
      object VertScrollLab: TLabel
        Left = 8
        Top = 128
        Width = 150
        Height = 13
        Caption = 'Vert Scroll'
      end
      object LargeIncLab: TLabel
        Left = 204
        Top = 128
        Width = 150
        Height = 13
        Caption = 'Large Inc'
      end
      object SmallIncLab: TLabel
        Left = 8
        Top = 145
        Width = 150
        Height = 13
        Caption = 'Small Inc'
      end
      object Label1: TLabel
        Left = 204
        Top = 145
        Width = 150
        Height = 13
        Caption = 'Label1'
      end
      object ZoomLab: TLabel
        Left = 8
        Top = 162
        Width = 150
        Height = 13
        Caption = 'Zoom'
      end
      object PanLab: TLabel
        Left = 204
        Top = 162
        Width = 150
        Height = 13
        Caption = 'Pan'
      end
      object SmoothingModeLab: TLabel
        Left = 8
        Top = 179
        Width = 150
        Height = 13
        Caption = 'Smoothing Mode'
      end
      object BottomLab: TLabel
        Left = 204
        Top = 179
        Width = 150
        Height = 13
        Caption = 'Bottom'
      end
      object LeftLab: TLabel
        Left = 8
        Top = 196
        Width = 150
        Height = 13
        Caption = 'Left'
      end
      object RightLab: TLabel
        Left = 204
        Top = 196
        Width = 150
        Height = 13
        Caption = 'Right'
      end
      object BackGrndLab: TLabel
        Left = 8
        Top = 213
        Width = 150
        Height = 13
        Caption = 'Back Grnd'
      end
      object Label2: TLabel
        Left = 204
        Top = 213
        Width = 150
        Height = 13
        Caption = 'Label2'
      end
      object Label3: TLabel
        Left = 8
        Top = 230
        Width = 150
        Height = 13
        Caption = 'Label3'
      end
      inline DataAreaBorderGradientFrame: TRtGradientFrame
        Left = 0
        Top = 77
        Width = 408
        Height = 171
      end
    end
  end
  object VerticalGridGroup: TGroupBox
    Left = 8
    Top = 221
    Width = 424
    Height = 217
    Align = alTop
    Caption = 'Vertical Grid'
    object VerticalMajorPanel: TPanel
      Left = 8
      Top = 18
      Width = 408
      Height = 85
      Align = alTop
      BevelOuter = bvNone
      object PrimaryXCombo: TComboBox
        Left = 8
        Top = 4
        Width = 150
        Height = 21
        Style = csOwnerDrawFixed
        OnSelect = PrimaryXComboSelect
        OnDrawItem = PrimaryXComboDrawItem
      end
      object VMajorCheck: TCheckBox
        Left = 204
        Top = 4
        Width = 188
        Height = 17
        Caption = 'VMajor'
        OnClick = VMajorCheckClick
      end
      object VMajorDashStyles: TRtDashStylesCombo
        Left = 8
        Top = 29
        Width = 100
        Height = 22
        OnValueChanged = VMajorDashStylesValueChanged
      end
      object VMajorWidthUpDown: TRtNumericUpDn
        Left = 204
        Top = 29
        Width = 60
        Height = 21
        OnValueChanged = VMajorWidthUpDownValueChanged
      end
      object VMajorColorPick: TRtColorPickCombo
        Left = 8
        Top = 55
        Width = 100
        Height = 22
        OnChanged = VMajorColorPickChanged
      end
      object VerticalMajorGradientCheck: TCheckBox
        Left = 204
        Top = 55
        Width = 188
        Height = 17
        Caption = 'Vertical Major Gradient'
        OnClick = VerticalMajorGradientCheckClick
      end
      object VWithLabelsRadio: TRadioButton
        Left = 8
        Top = 76
        Width = 188
        Height = 17
        Caption = 'VWith Labels'
        OnClick = VWithLabelsRadioClick
      end
      object VWithMajorTicksRadio: TRadioButton
        Left = 204
        Top = 76
        Width = 188
        Height = 17
        Caption = 'VWith Major Ticks'
        OnClick = VWithLabelsRadioClick
      end
      inline VerticalMajorGradientFrame: TRtGradientFrame
        Left = 0
        Top = 101
        Width = 408
        Height = 171
      end
    end
    object VerticalMinorPanel: TPanel
      Left = 8
      Top = 107
      Width = 408
      Height = 81
      Align = alTop
      BevelOuter = bvNone
      object VMinorCheck: TCheckBox
        Left = 8
        Top = 4
        Width = 188
        Height = 17
        Caption = 'VMinor'
        OnClick = VMinorCheckClick
      end
      object VMinorDashStyles: TRtDashStylesCombo
        Left = 204
        Top = 4
        Width = 100
        Height = 22
        OnValueChanged = VMinorDashStylesValueChanged
      end
      object VMinorWidthUpDown: TRtNumericUpDn
        Left = 8
        Top = 30
        Width = 60
        Height = 21
        OnValueChanged = VMinorWidthUpDownValueChanged
      end
      object VMinorColorPick: TRtColorPickCombo
        Left = 204
        Top = 30
        Width = 100
        Height = 22
        OnChanged = VMinorColorPickChanged
      end
      object VerticalMinorGradientCheck: TCheckBox
        Left = 8
        Top = 56
        Width = 188
        Height = 17
        Caption = 'Vertical Minor Gradient'
        OnClick = VerticalMinorGradientCheckClick
      end
      inline VerticalMinorGradientFrame: TRtGradientFrame
        Left = 0
        Top = 77
        Width = 408
        Height = 171
      end
    end
  end
  object HorizontalGridGroup: TGroupBox
    Left = 8
    Top = 442
    Width = 424
    Height = 216
    Align = alTop
    Caption = 'Horizontal Grid'
    object HorizontalMinorPanel: TPanel
      Left = 8
      Top = 18
      Width = 408
      Height = 80
      Align = alTop
      BevelOuter = bvNone
      object HMinorCheck: TCheckBox
        Left = 8
        Top = 4
        Width = 188
        Height = 17
        Caption = 'HMinor'
        OnClick = HMinorCheckClick
      end
      object HMinorWidthUpDown: TRtNumericUpDn
        Left = 204
        Top = 4
        Width = 60
        Height = 21
        OnValueChanged = HMinorWidthUpDownValueChanged
      end
      object HMinorColorPick: TRtColorPickCombo
        Left = 8
        Top = 29
        Width = 100
        Height = 22
        OnChanged = HMinorColorPickChanged
      end
      object HMinorDashStyles: TRtDashStylesCombo
        Left = 204
        Top = 29
        Width = 100
        Height = 22
        OnValueChanged = HMinorDashStylesValueChanged
      end
      object HorizontalMinorGradientCheck: TCheckBox
        Left = 8
        Top = 55
        Width = 188
        Height = 17
        Caption = 'Horizontal Minor Gradient'
        OnClick = HorizontalMinorGradientCheckClick
      end
      inline HorizontalMinorGradientFrame: TRtGradientFrame
        Left = 0
        Top = 76
        Width = 408
        Height = 171
      end
    end
    object HorizontalMajorPanel: TPanel
      Left = 8
      Top = 102
      Width = 408
      Height = 85
      Align = alTop
      BevelOuter = bvNone
      object PrimaryYCombo: TComboBox
        Left = 8
        Top = 4
        Width = 150
        Height = 21
        Style = csDropDownList
        OnSelect = PrimaryYComboSelect
      end
      object HMajorCheck: TCheckBox
        Left = 204
        Top = 4
        Width = 188
        Height = 17
        Caption = 'HMajor'
        OnClick = HMajorCheckClick
      end
      object HMajorDashStyles: TRtDashStylesCombo
        Left = 8
        Top = 29
        Width = 100
        Height = 22
        OnValueChanged = HMajorDashStylesValueChanged
      end
      object HMajorWidthUpDown: TRtNumericUpDn
        Left = 204
        Top = 29
        Width = 60
        Height = 21
        OnValueChanged = HMajorWidthUpDownValueChanged
      end
      object HMajorColorPick: TRtColorPickCombo
        Left = 8
        Top = 55
        Width = 100
        Height = 22
        OnChanged = HMajorColorPickChanged
      end
      object HorizontalMajorGradientCheck: TCheckBox
        Left = 204
        Top = 55
        Width = 188
        Height = 17
        Caption = 'Horizontal Major Gradient'
        OnClick = HorizontalMajorGradientCheckClick
      end
      object HWithLabelsRadio: TRadioButton
        Left = 8
        Top = 76
        Width = 188
        Height = 17
        Caption = 'HWith Labels'
        OnClick = HWithLabelsRadioClick
      end
      object HWithMajorTicksRadioRadio: TRadioButton
        Left = 204
        Top = 76
        Width = 188
        Height = 17
        Caption = 'HWith Major Ticks Radio'
        OnClick = HWithLabelsRadioClick
      end
      inline HorizontalMajorGradientFrame: TRtGradientFrame
        Left = 0
        Top = 101
        Width = 408
        Height = 171
      end
    end
  end
  object ZoomPanGroup: TGroupBox
    Left = 8
    Top = 662
    Width = 424
    Height = 302
    Align = alTop
    Caption = 'Zoom Pan'
    Visible = False
    object AutoZoomCheck: TCheckBox
      Left = 8
      Top = 18
      Width = 190
      Height = 17
      Caption = 'Auto Zoom'
      OnClick = AutoZoomCheckClick
    end
    object OptimizeSeriesCheck: TCheckBox
      Left = 212
      Top = 18
      Width = 190
      Height = 17
      Caption = 'Optimize Series'
      OnClick = OptimizeSeriesCheckClick
    end
    object ZoomPanel: TPanel
      Left = 8
      Top = 39
      Width = 408
      Height = 71
      BevelOuter = bvNone
      object ZoomMouseLeftRadio: TRadioButton
        Left = 8
        Top = 4
        Width = 188
        Height = 17
        Caption = 'Zoom Mouse Left'
        OnClick = ZoomShiftClicked
      end
      object ZoomMouseMiddleRadio: TRadioButton
        Left = 204
        Top = 4
        Width = 188
        Height = 17
        Caption = 'Zoom Mouse Middle'
        OnClick = ZoomShiftClicked
      end
      object ZoomMouseRightRadio: TRadioButton
        Left = 8
        Top = 25
        Width = 188
        Height = 17
        Caption = 'Zoom Mouse Right'
        OnClick = ZoomShiftClicked
      end
      object ZoomShiftCheck: TCheckBox
        Left = 204
        Top = 25
        Width = 188
        Height = 17
        Caption = 'Zoom Shift'
        OnClick = ZoomShiftClicked
      end
      object ZoomCtrlCheck: TCheckBox
        Left = 8
        Top = 46
        Width = 188
        Height = 17
        Caption = 'Zoom Ctrl'
        OnClick = ZoomShiftClicked
      end
      object ZoomAltCheck: TCheckBox
        Left = 204
        Top = 46
        Width = 188
        Height = 17
        Caption = 'Zoom Alt'
        OnClick = ZoomShiftClicked
      end
    end
    object PanningPanel: TPanel
      Left = 8
      Top = 114
      Width = 408
      Height = 159
      BevelOuter = bvNone
      object PanMouseLeftRadio: TRadioButton
        Left = 8
        Top = 4
        Width = 188
        Height = 17
        Caption = 'Pan Mouse Left'
        OnClick = ZoomPannClicked
      end
      object PanMouseMiddleRadio: TRadioButton
        Left = 204
        Top = 4
        Width = 188
        Height = 17
        Caption = 'Pan Mouse Middle'
        OnClick = ZoomPannClicked
      end
      object PanMouseRightRadio: TRadioButton
        Left = 8
        Top = 25
        Width = 188
        Height = 17
        Caption = 'Pan Mouse Right'
        OnClick = ZoomPannClicked
      end
      object PanShiftCheck: TCheckBox
        Left = 204
        Top = 25
        Width = 188
        Height = 17
        Caption = 'Pan Shift'
        OnClick = ZoomPannClicked
      end
      object PanCtrlCheck: TCheckBox
        Left = 8
        Top = 46
        Width = 188
        Height = 17
        Caption = 'Pan Ctrl'
        OnClick = ZoomPannClicked
      end
      object PanAltCheck: TCheckBox
        Left = 204
        Top = 46
        Width = 188
        Height = 17
        Caption = 'Pan Alt'
        OnClick = ZoomPannClicked
      end
      object HScrollCheck: TCheckBox
        Left = 8
        Top = 67
        Width = 188
        Height = 17
        Caption = 'HScroll'
        OnClick = HScrollCheckClick
      end
      object VScrollCheck: TCheckBox
        Left = 204
        Top = 67
        Width = 188
        Height = 17
        Caption = 'VScroll'
        OnClick = VScrollCheckClick
      end
      object LargeIncCombo: TComboBox
        Left = 8
        Top = 88
        Width = 150
        Height = 21
        Style = csDropDownList
        Items.Strings = (
      'Page'
      'MajorTick'
      'MinorTick'
      'Pixel')
        OnSelect = LargeIncComboSelect
      end
      object SmallIncCombo: TComboBox
        Left = 204
        Top = 88
        Width = 150
        Height = 21
        Style = csDropDownList
        Items.Strings = (
      'Page'
      'MajorTick'
      'MinorTick'
      'Pixel')
        OnSelect = SmallIncComboSelect
      end
      object ZoomBackOnClickCheck: TCheckBox
        Left = 8
        Top = 113
        Width = 188
        Height = 17
        Caption = 'Zoom Back On Click'
        OnClick = ZoomBackOnClickCheckClick
      end
      object ZoomResetOnDoubleClickCheck: TCheckBox
        Left = 204
        Top = 113
        Width = 188
        Height = 17
        Caption = 'Zoom Reset On Double Click'
        OnClick = ZoomResetOnDoubleClickCheckClick
      end
      object ZoomResetOnDragFrameCheck: TCheckBox
        Left = 8
        Top = 134
        Width = 188
        Height = 17
        Caption = 'Zoom Reset On Drag Frame'
        OnClick = ZoomResetOnDragFrameCheckClick
      end
    end
    object ZoomCircularRadio: TRadioButton
      Left = 8
      Top = 277
      Width = 190
      Height = 17
      Caption = 'Zoom Circular'
      OnClick = ZoomCircularRadioClick
    end
    object ZoomStackRadio: TRadioButton
      Left = 212
      Top = 277
      Width = 190
      Height = 17
      Caption = 'Zoom Stack'
      OnClick = ZoomStackRadioClick
    end
  end
  object BottomPanel: TPanel
    Left = 8
    Top = 968
    Width = 424
    Height = 33
    Align = alTop
    BevelOuter = bvNone
    object SmoothingModeCombo: TComboBox
      Left = 8
      Top = 4
      Width = 150
      Height = 21
      Style = csDropDownList
      Items.Strings = (
      'None'
      'HighSpeed'
      'HighQuality'
      'AntiAlias')
      OnSelect = SmoothingModeComboSelect
    end
  end
  object DistancesGroup: TGroupBox
    Left = 8
    Top = 1005
    Width = 424
    Height = 72
    Align = alTop
    Caption = 'Distances'
    object TopUpDown: TRtNumericUpDn
      Left = 8
      Top = 18
      Width = 60
      Height = 21
      OnValueChanged = TopUpDownValueChanged
    end
    object BottomUpDown: TRtNumericUpDn
      Left = 212
      Top = 18
      Width = 60
      Height = 21
      OnValueChanged = BottomUpDownValueChanged
    end
    object LeftUpDown: TRtNumericUpDn
      Left = 8
      Top = 43
      Width = 60
      Height = 21
      OnValueChanged = LeftUpDownValueChanged
    end
    object RightUpDown: TRtNumericUpDn
      Left = 212
      Top = 43
      Width = 60
      Height = 21
      OnValueChanged = RightUpDownValueChanged
    end
  end
  object BackgroundGroup: TGroupBox
    Left = 8
    Top = 1081
    Width = 424
    Height = 2081
    Align = alTop
    Caption = 'Background'
    object BackGrndColorPick: TRtColorPickCombo
      Left = 8
      Top = 18
      Width = 100
      Height = 22
      OnChanged = BackGrndColorPickChanged
    end
    object BackGradientCheck: TCheckBox
      Left = 212
      Top = 18
      Width = 190
      Height = 17
      Caption = 'Back Gradient'
      OnClick = BackGradientCheckClick
    end
    inline BackGradientFrame: TRtGradientFrame
      Left = 8
      Top = 44
      Width = 408
      Height = 171
    end
  end
end
