object RtSeriesSettingsFrame: TRtSeriesSettingsFrame
  Left = 0
  Top = 0
  Width = 440
  Height = 3250
  TabOrder = 0
  object ButtonImages: TImageList
  end
  object ErrorTimer: TTimer
    OnTimer = ErrorTimerTimer
  end
  object FontDialog: TRtFontDialog
  end
  object SeriesVisiblePanel: TPanel
    Left = 8
    Top = 8
    Width = 424
    Height = 29
    BevelOuter = bvNone
    object SeriesVisibleCheck: TCheckBox
      Left = 8
      Top = 4
      Width = 190
      Height = 17
      Caption = 'Series Visible'
      OnClick = SeriesVisibleCheckClick
    end
  end
  object SeriesCaptionGroup: TGroupBox
    Left = 8
    Top = 41
    Width = 424
    Height = 112
    Caption = 'Series Caption'
    object MergeWithLab: TLabel
      Left = 8
      Top = 18
      Width = 150
      Height = 13
      Caption = 'Merge With'
    end
    object SeriesVisibleinLegendCheck: TCheckBox
      Left = 212
      Top = 18
      Width = 190
      Height = 17
      Caption = 'Series Visiblein Legend'
      OnClick = SeriesVisibleinLegendCheckClick
    end
    object SeriesLegendCaptionEdit: TRtCaptionEdit
      Left = 8
      Top = 39
      Width = 408
      Height = 40
      OnDblClick = SeriesLegendCaptionEditDblClick
    end
    object MergeLegendItemCombo: TComboBox
      Left = 8
      Top = 83
      Width = 150
      Height = 21
      Style = csOwnerDrawFixed
      OnSelect = MergeLegendItemComboSelect
      OnDrawItem = MergeLegendItemComboDrawItem
    end
  end
  object SeriesStylesGroup: TGroupBox
    Left = 8
    Top = 157
    Width = 424
    Height = 994
    Caption = 'Series Styles'
    object SymbolStylesPanel: TPanel
      Left = 8
      Top = 18
      Width = 408
      Height = 85
      Align = alTop
      BevelOuter = bvNone
      object SeriesSymbolCheck: TCheckBox
        Left = 8
        Top = 4
        Width = 188
        Height = 17
        Caption = 'Series Symbol'
        OnClick = SeriesSymbolCheckClick
      end
      object SeriesPointSymbols: TRtPointSymbolsCombo
        Left = 204
        Top = 4
        Width = 100
        Height = 22
        OnValueChanged = SeriesPointSymbolsValueChanged
      end
      object SeriesSymbolSizeUpDown: TRtNumericUpDn
        Left = 8
        Top = 30
        Width = 60
        Height = 21
        OnValueChanged = SeriesSymbolSizeUpDownValueChanged
      end
      object SeriesSymbolBorderWidthUpDown: TRtNumericUpDn
        Left = 204
        Top = 30
        Width = 60
        Height = 21
        OnValueChanged = SeriesSymbolBorderWidthUpDownValueChanged
      end
      object SymbolForeColorPick: TRtColorPickCombo
        Left = 8
        Top = 55
        Width = 100
        Height = 22
        OnChanged = SymbolForeColorPickChanged
      end
      object SymbolBackColorPick: TRtColorPickCombo
        Left = 204
        Top = 55
        Width = 100
        Height = 22
        OnChanged = SymbolBackColorPickChanged
      end
    end
    object AreaStylesPanel: TPanel
      Left = 8
      Top = 107
      Width = 408
      Height = 25
      Align = alTop
      BevelOuter = bvNone
      object SeriesAreaCheck: TCheckBox
        Left = 8
        Top = 4
        Width = 188
        Height = 17
        Caption = 'Series Area'
        OnClick = SeriesAreaCheckClick
      end
      inline AreaGradientFrame: TRtGradientFrame
        Left = 0
        Top = 25
        Width = 408
        Height = 142
      end
      object NormalRadio: TRadioButton
        Left = 2
        Top = 29
        Width = 46
        Height = 17
        Caption = 'Normal'
        OnClick = NormalRadioClick
      end
      object NormalFillPanel: TPanel
        Left = 0
        Top = 54
        Width = 408
        Height = 107
        BevelOuter = bvNone
        object Label11: TLabel
          Left = 8
          Top = 4
          Width = 150
          Height = 13
          Caption = 'Label11'
        end
        object Label12: TLabel
          Left = 204
          Top = 4
          Width = 150
          Height = 13
          Caption = 'Label12'
        end
        object AreaForeColorPick: TRtColorPickCombo
          Left = 8
          Top = 21
          Width = 100
          Height = 22
          OnChanged = AreaForeColorPickChanged
        end
        object AreaBackColorPick: TRtColorPickCombo
          Left = 204
          Top = 21
          Width = 100
          Height = 22
          OnChanged = AreaBackColorPickChanged
        end
        object SeriesHatchStyles: TRtAreaStylesList
          Left = 8
          Top = 47
          Width = 392
          Height = 60
          OnValueChanged = SeriesHatchStylesValueChanged
        end
      end
    end
    object LineStylesPanel: TPanel
      Left = 8
      Top = 280
      Width = 408
      Height = 25
      Align = alTop
      BevelOuter = bvNone
      object SeriesLineCheck: TCheckBox
        Left = 8
        Top = 4
        Width = 90
        Height = 17
        Caption = 'Series Line'
        OnClick = SeriesLineCheckClick
      end
      object SeriesDashStyles: TRtDashStylesCombo
        Left = 100
        Top = 2
        Width = 70
        Height = 22
        OnValueChanged = SeriesDashStylesValueChanged
      end
      object SeriesLineWidthUpDown: TRtNumericUpDn
        Left = 174
        Top = 2
        Width = 42
        Height = 21
        OnValueChanged = SeriesLineWidthUpDownValueChanged
      end
      object SeriesLineColorPick: TRtColorPickCombo
        Left = 220
        Top = 2
        Width = 88
        Height = 22
        OnChanged = SeriesLineColorPickChanged
      end
      object LineGradientCheck: TCheckBox
        Left = 312
        Top = 4
        Width = 104
        Height = 17
        Caption = 'Line Gradient'
        OnClick = LineGradientCheckClick
      end
      inline LineGradientFrame: TRtGradientFrame
        Left = 0
        Top = 25
        Width = 408
        Height = 155
      end
    end
    object ErrorStylesPanel: TPanel
      Left = 8
      Top = 365
      Width = 408
      Height = 60
      Align = alTop
      BevelOuter = bvNone
      object SeriesErrorsCheck: TCheckBox
        Left = 8
        Top = 4
        Width = 188
        Height = 17
        Caption = 'Series Errors'
        OnClick = SeriesErrorsCheckClick
      end
      object ErrorsDashStyles: TRtDashStylesCombo
        Left = 204
        Top = 4
        Width = 100
        Height = 22
        OnValueChanged = ErrorsDashStylesValueChanged
      end
      object ErrorsLineWidthUpDown: TRtNumericUpDn
        Left = 8
        Top = 30
        Width = 60
        Height = 21
        OnValueChanged = ErrorsLineWidthUpDownValueChanged
      end
      object ErrorsColorPick: TRtColorPickCombo
        Left = 204
        Top = 30
        Width = 100
        Height = 22
        OnChanged = ErrorsColorPickChanged
      end
    end
    object ArrowPointPanel: TPanel
      Left = 8
      Top = 429
      Width = 408
      Height = 75
      Align = alTop
      BevelOuter = bvNone
      object ArrowHeightLab: TLabel
        Left = 8
        Top = 4
        Width = 150
        Height = 13
        Caption = 'Arrow Height'
      end
      object ArrowLengthLab: TLabel
        Left = 204
        Top = 4
        Width = 150
        Height = 13
        Caption = 'Arrow Length'
      end
      object ArrowInnerLab: TLabel
        Left = 8
        Top = 21
        Width = 150
        Height = 13
        Caption = 'Arrow Inner'
      end
      object ArrowPointLengthUpDown: TRtNumericUpDn
        Left = 204
        Top = 21
        Width = 60
        Height = 21
        OnValueChanged = ArrowPointLengthUpDownValueChanged
      end
      object ArrowInnerLengthUpDown: TRtNumericUpDn
        Left = 8
        Top = 46
        Width = 60
        Height = 21
        OnValueChanged = ArrowInnerLengthUpDownValueChanged
      end
      object ArrowHeightUpDown: TRtNumericUpDn
        Left = 204
        Top = 46
        Width = 60
        Height = 21
        OnValueChanged = ArrowHeightUpDownValueChanged
      end
    end
    object BarsPanel: TPanel
      Left = 8
      Top = 508
      Width = 408
      Height = 25
      Align = alTop
      BevelOuter = bvNone
      object BarDistLab: TLabel
        Left = 8
        Top = 4
        Width = 150
        Height = 13
        Caption = 'Bar Dist'
      end
      object BarDepthLab: TLabel
        Left = 204
        Top = 4
        Width = 150
        Height = 13
        Caption = 'Bar Depth'
      end
    end
    object BarTypePanel: TPanel
      Left = 8
      Top = 537
      Width = 408
      Height = 50
      BevelOuter = bvNone
      object BarFlatRadio: TRadioButton
        Left = 8
        Top = 4
        Width = 188
        Height = 17
        Caption = 'Bar Flat'
        OnClick = BarFlatRadioClick
      end
      object BarCylinderRadio: TRadioButton
        Left = 204
        Top = 4
        Width = 188
        Height = 17
        Caption = 'Bar Cylinder'
        OnClick = BarFlatRadioClick
      end
      object BarCuboidRadio: TRadioButton
        Left = 8
        Top = 25
        Width = 188
        Height = 17
        Caption = 'Bar Cuboid'
        OnClick = BarFlatRadioClick
      end
    end
    object BarOverlaysPanel: TPanel
      Left = 8
      Top = 591
      Width = 408
      Height = 50
      BevelOuter = bvNone
      object BarOvlLab: TLabel
        Left = 8
        Top = 4
        Width = 150
        Height = 13
        Caption = 'Bar Ovl'
      end
      object BarStackRadio: TRadioButton
        Left = 204
        Top = 4
        Width = 188
        Height = 17
        Caption = 'Bar Stack'
        OnClick = BarShiftRadioClick
      end
      object BarShiftRadio: TRadioButton
        Left = 8
        Top = 25
        Width = 188
        Height = 17
        Caption = 'Bar Shift'
        OnClick = BarShiftRadioClick
      end
    end
    object Panel4: TPanel
      Left = 8
      Top = 645
      Width = 408
      Height = 79
      BevelOuter = bvNone
      object BarOrientLab: TLabel
        Left = 8
        Top = 4
        Width = 150
        Height = 13
        Caption = 'Bar Orient'
      end
      object BarHorizontalRadio: TRadioButton
        Left = 204
        Top = 4
        Width = 188
        Height = 17
        Caption = 'Bar Horizontal'
        OnClick = BarVerticalRadioClick
      end
      object BarVerticalRadio: TRadioButton
        Left = 8
        Top = 25
        Width = 188
        Height = 17
        Caption = 'Bar Vertical'
        OnClick = BarVerticalRadioClick
      end
      object BarDistanceUpDown: TRtNumericUpDn
        Left = 204
        Top = 25
        Width = 60
        Height = 21
        OnValueChanged = BarDistanceUpDownValueChanged
      end
      object BarDepthUpDown: TRtNumericUpDn
        Left = 8
        Top = 50
        Width = 60
        Height = 21
        OnValueChanged = BarDepthUpDownValueChanged
      end
    end
    object OHLCPanel: TPanel
      Left = 8
      Top = 728
      Width = 408
      Height = 50
      Align = alTop
      BevelOuter = bvNone
      object OHLCWidthLab: TLabel
        Left = 8
        Top = 4
        Width = 150
        Height = 13
        Caption = 'OHLCWidth'
      end
      object OHLCLengthLab: TLabel
        Left = 204
        Top = 4
        Width = 150
        Height = 13
        Caption = 'OHLCLength'
      end
      object OHLCLengthUpDown: TRtNumericUpDn
        Left = 8
        Top = 21
        Width = 60
        Height = 21
        OnValueChanged = OHLCLengthUpDownValueChanged
      end
      object OHLCWidthUpDown: TRtNumericUpDn
        Left = 204
        Top = 21
        Width = 60
        Height = 21
        OnValueChanged = OHLCWidthUpDownValueChanged
      end
    end
    object CandleStickPanel: TPanel
      Left = 8
      Top = 782
      Width = 408
      Height = 101
      Align = alTop
      BevelOuter = bvNone
      object CandleWidthLab: TLabel
        Left = 8
        Top = 4
        Width = 150
        Height = 13
        Caption = 'Candle Width'
      end
      object BearLab: TRtRichLabel
        Left = 204
        Top = 4
        Width = 188
        Height = 17
        Caption = 'Bear'
      end
      object BullLab: TRtRichLabel
        Left = 8
        Top = 25
        Width = 188
        Height = 17
        Caption = 'Bull'
      end
      object CandleWidthUpDown: TRtNumericUpDn
        Left = 204
        Top = 25
        Width = 60
        Height = 21
        OnValueChanged = CandleWidthUpDownValueChanged
      end
      object BearColorPick: TRtColorPickCombo
        Left = 8
        Top = 50
        Width = 100
        Height = 22
        OnChanged = BearColorPickChanged
      end
      object BullColorPick: TRtColorPickCombo
        Left = 204
        Top = 50
        Width = 100
        Height = 22
        OnChanged = BullColorPickChanged
      end
      object CandleSameShadowCheck: TCheckBox
        Left = 8
        Top = 76
        Width = 188
        Height = 17
        Caption = 'Candle Same Shadow'
        OnClick = CandleSameShadowCheckClick
      end
    end
    object BubblePanel: TPanel
      Left = 8
      Top = 887
      Width = 408
      Height = 29
      Align = alTop
      BevelOuter = bvNone
      object EllipticalCheck: TCheckBox
        Left = 8
        Top = 4
        Width = 188
        Height = 17
        Caption = 'Elliptical'
        OnClick = EllipticalCheckClick
      end
    end
    object OutliersPanel: TPanel
      Left = 8
      Top = 920
      Width = 408
      Height = 29
      Align = alTop
      BevelOuter = bvNone
      object ShowOutliersCheck: TCheckBox
        Left = 8
        Top = 4
        Width = 188
        Height = 17
        Caption = 'Show Outliers'
        OnClick = ShowOutliersCheckClick
      end
    end
    object BandPanel: TPanel
      Left = 8
      Top = 953
      Width = 408
      Height = 33
      Align = alTop
      BevelOuter = bvNone
      object BandLab: TLabel
        Left = 8
        Top = 4
        Width = 150
        Height = 13
        Caption = 'Band'
      end
      object BandToCombo: TComboBox
        Left = 204
        Top = 4
        Width = 150
        Height = 21
        Style = csDropDownList
        OnSelect = BandToComboSelect
      end
    end
  end
  object LabelGroup: TGroupBox
    Left = 8
    Top = 1155
    Width = 424
    Height = 205
    Caption = 'Label'
    object LabFromLab: TLabel
      Left = 8
      Top = 18
      Width = 150
      Height = 13
      Caption = 'Lab From'
    end
    object LabSizeLab: TLabel
      Left = 212
      Top = 18
      Width = 150
      Height = 13
      Caption = 'Lab Size'
    end
    object LabFormatLab: TLabel
      Left = 8
      Top = 35
      Width = 150
      Height = 13
      Caption = 'Lab Format'
    end
    object LabCaptionsEdit: TRtCaptionEdit
      Left = 8
      Top = 52
      Width = 408
      Height = 40
      OnDblClick = LabCaptionsEditDblClick
    end
    object LabPositionCombo: TComboBox
      Left = 8
      Top = 96
      Width = 150
      Height = 21
      Style = csDropDownList
      Items.Strings = (
      'Invisible'
      'OnBottom'
      'Centered'
      'GoldenCut'
      'ThreeFourth'
      'InTop'
      'OnTopOfBar')
      OnSelect = LabPositionComboSelect
    end
    object LabFontBtn: TBitBtn
      Left = 212
      Top = 96
      Width = 90
      Height = 25
      Caption = 'Lab Font'
      OnClick = LabFontBtnClick
    end
    object LabColorPick: TRtColorPickCombo
      Left = 8
      Top = 125
      Width = 100
      Height = 22
      OnChanged = LabColorPickChanged
    end
    object LabSizeUpDown: TRtNumericUpDn
      Left = 212
      Top = 125
      Width = 60
      Height = 21
      OnValueChanged = LabSizeUpDownValueChanged
    end
    object LabVerticalCheck: TCheckBox
      Left = 8
      Top = 151
      Width = 190
      Height = 17
      Caption = 'Lab Vertical'
      OnClick = LabVerticalCheckClick
    end
    object LabFormatEdit: TEdit
      Left = 212
      Top = 151
      Width = 150
      Height = 21
      OnDblClick = LabFormatEditDblClick
      OnKeyPress = RetKeyPressed
    end
    object LabFromCombo: TComboBox
      Left = 8
      Top = 176
      Width = 150
      Height = 21
      Style = csDropDownList
      Items.Strings = (
      'CaptionsList'
      'Value'
      'Percent'
      'CaptionAndValue'
      'CaptionAndPercent')
      OnSelect = LabFromComboSelect
    end
  end
  object CalculationsGroup: TGroupBox
    Left = 8
    Top = 1364
    Width = 424
    Height = 273
    Caption = 'Calculations'
    object RangeStartLab: TLabel
      Left = 8
      Top = 18
      Width = 150
      Height = 13
      Caption = 'Range Start'
    end
    object RangeStopLab: TLabel
      Left = 212
      Top = 18
      Width = 150
      Height = 13
      Caption = 'Range Stop'
    end
    object RangeCalcLab: TLabel
      Left = 8
      Top = 35
      Width = 150
      Height = 13
      Caption = 'Range Calc'
    end
    object RangeDisplLab: TLabel
      Left = 212
      Top = 35
      Width = 150
      Height = 13
      Caption = 'Range Displ'
    end
    object Image1: TImage
      Left = 8
      Top = 52
      Width = 60
      Height = 40
    end
    object RangeCalcStartEdit: TRtDoubleEdit
      Left = 212
      Top = 52
      Width = 120
      Height = 21
      OnDblClick = RangeCalcStartEditDblClick
      OnKeyPress = RetKeyPressed
    end
    object RangeCalcStopEdit: TRtDoubleEdit
      Left = 8
      Top = 96
      Width = 120
      Height = 21
      OnDblClick = RangeCalcStopEditDblClick
      OnKeyPress = RetKeyPressed
    end
    object RangeDispStartEdit: TRtDoubleEdit
      Left = 212
      Top = 96
      Width = 120
      Height = 21
      OnDblClick = RangeDispStartEditDblClick
      OnKeyPress = RetKeyPressed
    end
    object RangeDispStopEdit: TRtDoubleEdit
      Left = 8
      Top = 121
      Width = 120
      Height = 21
      OnDblClick = RangeDispStopEditDblClick
      OnKeyPress = RetKeyPressed
    end
    object RangeCalcStartAutoCheck: TCheckBox
      Left = 212
      Top = 121
      Width = 190
      Height = 17
      Caption = 'Range Calc Start Auto'
      OnClick = RangeCalcStartAutoCheckClick
    end
    object RangeCalcStopAutoCheck: TCheckBox
      Left = 8
      Top = 146
      Width = 190
      Height = 17
      Caption = 'Range Calc Stop Auto'
      OnClick = RangeCalcStopAutoCheckClick
    end
    object RangeDispStartAutoCheck: TCheckBox
      Left = 212
      Top = 146
      Width = 190
      Height = 17
      Caption = 'Range Disp Start Auto'
      OnClick = RangeDispStartAutoCheckClick
    end
    object RangeDispStopAutoCheck: TCheckBox
      Left = 8
      Top = 167
      Width = 190
      Height = 17
      Caption = 'Range Disp Stop Auto'
      OnClick = RangeDispStopAutoCheckClick
    end
    object RangeCoupleCheck: TCheckBox
      Left = 212
      Top = 167
      Width = 190
      Height = 17
      Caption = 'Range Couple'
      OnClick = RangeCoupleCheckClick
    end
    object CalcClipYCheck: TCheckBox
      Left = 8
      Top = 188
      Width = 190
      Height = 17
      Caption = 'Calc Clip Y'
      OnClick = CalcClipYCheckClick
    end
    object InteractiveCalcRangeBar: TToolBar
      Align = alNone
      Left = 8
      Top = 209
      Width = 408
      Height = 26
      object InteractiveCalcRangeBtn: TToolButton
        Left = 0
        Top = 0
        Width = 23
        Height = 22
        OnClick = InteractiveCalcRangeBtnClick
      end
    end
    object InteractiveDispRangeBar: TToolBar
      Align = alNone
      Left = 8
      Top = 239
      Width = 408
      Height = 26
      object InteractiveDispRangeBtn: TToolButton
        Left = 0
        Top = 0
        Width = 23
        Height = 22
        OnClick = InteractiveDispRangeBtnClick
      end
    end
  end
  object CalcLinRegGroup: TGroupBox
    Left = 8
    Top = 1641
    Width = 424
    Height = 68
    Caption = 'Calc Lin Reg'
    object OffsLab: TLabel
      Left = 8
      Top = 18
      Width = 150
      Height = 13
      Caption = 'Offs'
    end
    object FixedOffsCheck: TCheckBox
      Left = 212
      Top = 18
      Width = 190
      Height = 17
      Caption = 'Fixed Offs'
      OnClick = FixedOffsCheckClick
    end
    object OffsetEdit: TRtDoubleEdit
      Left = 8
      Top = 39
      Width = 120
      Height = 21
      OnDblClick = OffsetEditDblClick
      OnKeyPress = RetKeyPressed
    end
  end
  object CalcPolinomialGroup: TGroupBox
    Left = 8
    Top = 1713
    Width = 424
    Height = 68
    Caption = 'Calc Polinomial'
    object PoliOrderLab: TLabel
      Left = 8
      Top = 18
      Width = 150
      Height = 13
      Caption = 'Poli Order'
    end
    object PoliFormulaLab: TRtRichLabel
      Left = 212
      Top = 18
      Width = 190
      Height = 17
      Caption = 'Poli Formula'
    end
    object PoliOrderUpDown: TRtNumericUpDn
      Left = 8
      Top = 39
      Width = 60
      Height = 21
      OnValueChanged = PoliOrderUpDownValueChanged
    end
  end
  object CalcFitGroup: TGroupBox
    Left = 8
    Top = 1785
    Width = 424
    Height = 243
    Caption = 'Calc Fit'
    object FitIteraPanel: TPanel
      Left = 8
      Top = 18
      Width = 408
      Height = 54
      BevelOuter = bvNone
      object IterationsLab: TLabel
        Left = 8
        Top = 4
        Width = 150
        Height = 13
        Caption = 'Iterations'
      end
      object IterationsEdit: TRtIntegerEdit
        Left = 204
        Top = 4
        Width = 60
        Height = 21
        OnValueChanged = IterationsEditValueChanged
      end
      object OptimizeVarianceRadio: TRadioButton
        Left = 8
        Top = 29
        Width = 188
        Height = 17
        Caption = 'Optimize Variance'
        OnClick = OptimizeVarianceRadioClick
      end
      object OptimizeCovarianceRadio: TRadioButton
        Left = 204
        Top = 29
        Width = 188
        Height = 17
        Caption = 'Optimize Covariance'
        OnClick = OptimizeVarianceRadioClick
      end
    end
    object ExpressionPanel: TPanel
      Left = 8
      Top = 76
      Width = 408
      Height = 33
      BevelOuter = bvNone
      object ExpressionLab: TLabel
        Left = 8
        Top = 4
        Width = 150
        Height = 13
        Caption = 'Expression'
      end
      object ExpressionEdit: TEdit
        Left = 204
        Top = 4
        Width = 150
        Height = 21
        OnDblClick = ExpressionEditDblClick
        OnKeyPress = RetKeyPressed
      end
    end
    object FitPanel: TPanel
      Left = 8
      Top = 113
      Width = 408
      Height = 58
      BevelOuter = bvNone
      object MinusBtn: TSpeedButton
        Left = 8
        Top = 4
        Width = 150
        Height = 21
        OnClick = MinusBtnClick
      end
      object PlusBtn: TSpeedButton
        Left = 204
        Top = 4
        Width = 150
        Height = 21
        OnClick = PlusBtnClick
      end
      object DoFitBtn: TSpeedButton
        Left = 8
        Top = 29
        Width = 150
        Height = 21
        OnClick = DoFitBtnClick
      end
    end
    object FitVarsScroll: TScrollBox
      Left = 8
      Top = 175
      Width = 408
      Height = 60
    end
  end
  object CalcMovingAverageGroup: TGroupBox
    Left = 8
    Top = 2032
    Width = 424
    Height = 143
    Caption = 'Calc Moving Average'
    object MovAvgMethLab: TLabel
      Left = 8
      Top = 18
      Width = 150
      Height = 13
      Caption = 'Mov Avg Meth'
    end
    object NLab: TLabel
      Left = 212
      Top = 18
      Width = 150
      Height = 13
      Caption = 'N'
    end
    object AlphaLab: TRtRichLabel
      Left = 8
      Top = 35
      Width = 190
      Height = 17
      Caption = 'Alpha'
    end
    object MovAvgMethCombo: TComboBox
      Left = 212
      Top = 35
      Width = 150
      Height = 21
      Style = csDropDownList
      Items.Strings = (
      'Simple'
      'LinearWeighted'
      'ExponentiallyWeighted')
      OnSelect = MovAvgMethComboSelect
    end
    object NasPanel: TPanel
      Left = 8
      Top = 60
      Width = 408
      Height = 54
      BevelOuter = bvNone
      object NAsCountRadio: TRadioButton
        Left = 8
        Top = 4
        Width = 188
        Height = 17
        Caption = 'NAs Count'
        OnClick = NAsCountRadioClick
      end
      object NAsDistanceRadio: TRadioButton
        Left = 204
        Top = 4
        Width = 188
        Height = 17
        Caption = 'NAs Distance'
        OnClick = NAsCountRadioClick
      end
      object NEdit: TRtDoubleEdit
        Left = 8
        Top = 25
        Width = 120
        Height = 21
        OnDblClick = NEditDblClick
        OnKeyPress = RetKeyPressed
      end
      object AlphaEdit: TRtDoubleEdit
        Left = 204
        Top = 25
        Width = 120
        Height = 21
        OnDblClick = AlphaEditDblClick
        OnKeyPress = RetKeyPressed
      end
    end
    object OnlyDownRadio: TRadioButton
      Left = 8
      Top = 118
      Width = 190
      Height = 17
      Caption = 'Only Down'
      OnClick = OnlyDownRadioClick
    end
    object UpAndDnRadio: TRadioButton
      Left = 212
      Top = 118
      Width = 190
      Height = 17
      Caption = 'Up And Dn'
      OnClick = OnlyDownRadioClick
    end
  end
  object CalcInterpolationGroup: TGroupBox
    Left = 8
    Top = 2179
    Width = 424
    Height = 89
    Caption = 'Calc Interpolation'
    object IntMethLab: TLabel
      Left = 8
      Top = 18
      Width = 150
      Height = 13
      Caption = 'Int Meth'
    end
    object IntWeightLab: TLabel
      Left = 212
      Top = 18
      Width = 150
      Height = 13
      Caption = 'Int Weight'
    end
    object IntSmoothEdit: TRtDoubleEdit
      Left = 8
      Top = 35
      Width = 120
      Height = 21
      OnDblClick = IntSmoothEditDblClick
      OnKeyPress = RetKeyPressed
    end
    object IntWeightEdit: TRtDoubleEdit
      Left = 212
      Top = 35
      Width = 120
      Height = 21
      OnDblClick = IntWeightEditDblClick
      OnKeyPress = RetKeyPressed
    end
    object IntMethCombo: TComboBox
      Left = 8
      Top = 60
      Width = 150
      Height = 21
      Style = csDropDownList
      Items.Strings = (
      'Akima'
      'CubicSpline'
      'ApproximativeSpline')
      OnSelect = IntMethComboSelect
    end
    object IntSmoothCheck: TCheckBox
      Left = 212
      Top = 60
      Width = 190
      Height = 17
      Caption = 'Int Smooth'
      OnClick = IntSmoothCheckClick
    end
  end
  object AssignmentsGroup: TGroupBox
    Left = 8
    Top = 2272
    Width = 424
    Height = 970
    Caption = 'Assignments'
    object XYAxAssignPanel: TPanel
      Left = 8
      Top = 18
      Width = 408
      Height = 50
      BevelOuter = bvNone
      object AssXLab: TLabel
        Left = 8
        Top = 4
        Width = 150
        Height = 13
        Caption = 'Ass X'
      end
      object AssYLab: TLabel
        Left = 204
        Top = 4
        Width = 150
        Height = 13
        Caption = 'Ass Y'
      end
      object AssXCombo: TComboBox
        Left = 8
        Top = 21
        Width = 150
        Height = 21
        Style = csOwnerDrawFixed
        OnDrawItem = AssXComboDrawItem
        OnSelect = AssXComboSelect
      end
      object AssYCombo: TComboBox
        Left = 204
        Top = 21
        Width = 150
        Height = 21
        Style = csOwnerDrawFixed
        OnDrawItem = AssXComboDrawItem
        OnSelect = AssYComboSelect
      end
    end
    object XYDataAssignPanel: TPanel
      Left = 8
      Top = 72
      Width = 408
      Height = 50
      BevelOuter = bvNone
      object AssXDatLab: TLabel
        Left = 8
        Top = 4
        Width = 150
        Height = 13
        Caption = 'Ass XDat'
      end
      object AssYDatLab: TLabel
        Left = 204
        Top = 4
        Width = 150
        Height = 13
        Caption = 'Ass YDat'
      end
      object AssXDataCombo: TComboBox
        Left = 8
        Top = 21
        Width = 150
        Height = 21
        Style = csDropDownList
        OnSelect = AssXDataComboSelect
      end
      object AssYDataCombo: TComboBox
        Left = 204
        Top = 21
        Width = 150
        Height = 21
        Style = csDropDownList
        OnSelect = AssYDataComboSelect
      end
    end
    object WeightAssignPanel: TPanel
      Left = 8
      Top = 126
      Width = 408
      Height = 33
      BevelOuter = bvNone
      object AssWeightLab: TLabel
        Left = 8
        Top = 4
        Width = 150
        Height = 13
        Caption = 'Ass Weight'
      end
      object AssWeightCombo: TComboBox
        Left = 204
        Top = 4
        Width = 150
        Height = 21
        Style = csDropDownList
        OnSelect = AssWeightComboSelect
      end
    end
    object RadiusAssignPanel: TPanel
      Left = 8
      Top = 163
      Width = 408
      Height = 33
      BevelOuter = bvNone
      object AssRadiusLab: TLabel
        Left = 8
        Top = 4
        Width = 150
        Height = 13
        Caption = 'Ass Radius'
      end
      object AssRadiusCombo: TComboBox
        Left = 204
        Top = 4
        Width = 150
        Height = 21
        Style = csDropDownList
        OnSelect = AssRadiusComboSelect
      end
    end
    object ArrowDeltaPanel: TPanel
      Left = 8
      Top = 200
      Width = 408
      Height = 54
      BevelOuter = bvNone
      object AssArrXLab: TRtRichLabel
        Left = 8
        Top = 4
        Width = 188
        Height = 17
        Caption = 'Ass Arr X'
      end
      object AssArrYLab: TRtRichLabel
        Left = 204
        Top = 4
        Width = 188
        Height = 17
        Caption = 'Ass Arr Y'
      end
      object AssArrowXCombo: TComboBox
        Left = 8
        Top = 25
        Width = 150
        Height = 21
        Style = csDropDownList
        OnSelect = AssArrowXComboSelect
      end
      object AssArrowYCombo: TComboBox
        Left = 204
        Top = 25
        Width = 150
        Height = 21
        Style = csDropDownList
        OnSelect = AssArrowYComboSelect
      end
    end
    object AssignOHLCPanel: TPanel
      Left = 8
      Top = 258
      Width = 408
      Height = 92
      BevelOuter = bvNone
      object AssOpenLab: TLabel
        Left = 8
        Top = 4
        Width = 150
        Height = 13
        Caption = 'Ass Open'
      end
      object AssHighLab: TLabel
        Left = 204
        Top = 4
        Width = 150
        Height = 13
        Caption = 'Ass High'
      end
      object AssLowLab: TLabel
        Left = 8
        Top = 21
        Width = 150
        Height = 13
        Caption = 'Ass Low'
      end
      object AssCloseLab: TLabel
        Left = 204
        Top = 21
        Width = 150
        Height = 13
        Caption = 'Ass Close'
      end
      object AssOpenCombo: TComboBox
        Left = 8
        Top = 38
        Width = 150
        Height = 21
        Style = csDropDownList
        OnSelect = AssOpenComboSelect
      end
      object AssHighCombo: TComboBox
        Left = 204
        Top = 38
        Width = 150
        Height = 21
        Style = csDropDownList
        OnSelect = AssHighComboSelect
      end
      object AssLowCombo: TComboBox
        Left = 8
        Top = 63
        Width = 150
        Height = 21
        Style = csDropDownList
        OnSelect = AssLowComboSelect
      end
      object AssCloseCombo: TComboBox
        Left = 204
        Top = 63
        Width = 150
        Height = 21
        Style = csDropDownList
        OnSelect = AssCloseComboSelect
      end
    end
    object AssignErrorsPanel: TPanel
      Left = 8
      Top = 354
      Width = 408
      Height = 100
      BevelOuter = bvNone
      object AssErrXPlusLab: TRtRichLabel
        Left = 8
        Top = 4
        Width = 188
        Height = 17
        Caption = 'Ass Err XPlus'
      end
      object AssErrXMinusLab: TRtRichLabel
        Left = 204
        Top = 4
        Width = 188
        Height = 17
        Caption = 'Ass Err XMinus'
      end
      object AssErrYPlusLab: TRtRichLabel
        Left = 8
        Top = 25
        Width = 188
        Height = 17
        Caption = 'Ass Err YPlus'
      end
      object AssErrYMinusLab: TRtRichLabel
        Left = 204
        Top = 25
        Width = 188
        Height = 17
        Caption = 'Ass Err YMinus'
      end
      object AssErrXPlusCombo: TComboBox
        Left = 8
        Top = 46
        Width = 150
        Height = 21
        Style = csDropDownList
        OnSelect = AssErrXPlusComboSelect
      end
      object AssErrXMinusCombo: TComboBox
        Left = 204
        Top = 46
        Width = 150
        Height = 21
        Style = csDropDownList
        OnSelect = AssErrXMinusComboSelect
      end
      object AssErrYPlusCombo: TComboBox
        Left = 8
        Top = 71
        Width = 150
        Height = 21
        Style = csDropDownList
        OnSelect = AssErrYPlusComboSelect
      end
      object AssErrYMinusCombo: TComboBox
        Left = 204
        Top = 71
        Width = 150
        Height = 21
        Style = csDropDownList
        OnSelect = AssErrYMinusComboSelect
      end
    end
  end
end
