object RtPieDonutFillFrame: TRtPieDonutFillFrame
  Width = 440
  Height = 424
  object ChartGroup: TGroupBox
    Left = 8
    Top = 4
    Width = 424
    Height = 155
    Caption = 'Chart'
    object Label5: TLabel
      Left = 8
      Top = 21
      Width = 80
      Height = 17
      Caption = 'Chart type'
    end
    object ChartTypeCombo: TComboBox
      Left = 94
      Top = 18
      Width = 140
      Height = 23
      Style = csDropDownList
      OnSelect = ChartTypeComboSelect
      Items.Strings = (
      'Flat pie'
      'Flat donut'
      '3D pie'
      '3D donut')
    end
    object Label6: TLabel
      Left = 8
      Top = 48
      Width = 80
      Height = 17
      Caption = 'Start angle'
    end
    object StartAngleUpDn: TRtNumericUpDn
      Left = 94
      Top = 45
      Width = 70
      Height = 23
      OnValueChanged = StartAngleUpDnValueChanged
    end
    object Label10: TLabel
      Left = 170
      Top = 48
      Width = 80
      Height = 17
      Caption = 'Total angle'
    end
    object TotalAngleUpDn: TRtNumericUpDn
      Left = 256
      Top = 45
      Width = 70
      Height = 23
      OnValueChanged = TotalAngleUpDnValueChanged
    end
    object Label11: TLabel
      Left = 8
      Top = 75
      Width = 80
      Height = 17
      Caption = 'Elevation'
    end
    object ElevationUpDn: TRtNumericUpDn
      Left = 94
      Top = 72
      Width = 70
      Height = 23
      OnValueChanged = ElevationUpDnValueChanged
    end
    object Label12: TLabel
      Left = 170
      Top = 75
      Width = 80
      Height = 17
      Caption = 'Pie height'
    end
    object PieHeightUpDn: TRtNumericUpDn
      Left = 256
      Top = 72
      Width = 70
      Height = 23
      OnValueChanged = PieHeightUpDnValueChanged
    end
    object Label13: TLabel
      Left = 8
      Top = 102
      Width = 80
      Height = 17
      Caption = 'Donut hole %'
    end
    object DonutHoleUpDn: TRtNumericUpDn
      Left = 94
      Top = 99
      Width = 70
      Height = 23
      OnValueChanged = DonutHoleUpDnValueChanged
    end
    object OrderAscendingCheck: TCheckBox
      Left = 8
      Top = 126
      Width = 130
      Height = 21
      Caption = 'Order ascending'
      OnClick = OrderAscendingCheckClick
    end
    object DropShadowCheck: TCheckBox
      Left = 144
      Top = 126
      Width = 130
      Height = 21
      Caption = 'Drop shadow'
      OnClick = DropShadowCheckClick
    end
  end
  object SegmentsGroup: TGroupBox
    Left = 8
    Top = 163
    Width = 424
    Height = 253
    Caption = 'Segments'
    object BorderLineCheck: TCheckBox
      Left = 8
      Top = 18
      Width = 90
      Height = 21
      Caption = 'Border line'
      OnClick = BorderLineCheckClick
    end
    object BorderWidthUpDown: TRtNumericUpDn
      Left = 104
      Top = 18
      Width = 70
      Height = 23
      OnValueChanged = BorderWidthUpDownValueChanged
    end
    object BorderColorPick: TRtColorPickCombo
      Left = 180
      Top = 18
      Width = 90
      Height = 23
      OnChanged = BorderColorPickChanged
    end
    object FillPaletteFrame: TRtFillPaletteFrame
      Left = 8
      Top = 45
      Width = 410
      Height = 200
    end
  end
end
