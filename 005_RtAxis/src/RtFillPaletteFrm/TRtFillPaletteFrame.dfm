object RtFillPaletteFrame: TRtFillPaletteFrame
  Width = 420
  Height = 202
  object FillSelectArrowImages: TImageList
    Left = 8
    Top = 4
    Width = 16
    Height = 16
  end
  object ToolBar1: TToolBar
    Left = 8
    Top = 24
    Width = 150
    Height = 26
    Images = FillSelectArrowImages
    ShowCaptions = False
    object TopButton: TToolButton
      Left = 8
      Top = 4
      Width = 23
      Height = 22
      Caption = 'Top'
      OnClick = TopButtonClick
    end
    object UpButton: TToolButton
      Left = 37
      Top = 4
      Width = 23
      Height = 22
      Caption = 'Up'
      OnClick = UpButtonClick
    end
    object DnButton: TToolButton
      Left = 66
      Top = 4
      Width = 23
      Height = 22
      Caption = 'Down'
      OnClick = DnButtonClick
    end
    object BottomButton: TToolButton
      Left = 95
      Top = 4
      Width = 23
      Height = 22
      Caption = 'Bottom'
      OnClick = BottomButtonClick
    end
    object ToolButton3: TToolButton
      Left = 124
      Top = 4
      Width = 8
      Height = 22
      Style = tbsSeparator
    end
    object DeleteButton: TToolButton
      Left = 138
      Top = 4
      Width = 23
      Height = 22
      Caption = 'Delete'
      OnClick = DeleteButtonClick
    end
    object AddButton: TToolButton
      Left = 167
      Top = 4
      Width = 23
      Height = 22
      Caption = 'Add'
    end
  end
  object PaletteList: TListBox
    Left = 8
    Top = 54
    Width = 150
    Height = 140
    Style = lbOwnerDrawFixed
    ItemHeight = 18
    OnDrawItem = PaletteListDrawItem
    OnClick = PaletteListClick
    OnMouseDown = PaletteListMouseDown
    OnMouseMove = PaletteListMouseMove
    OnMouseUp = PaletteListMouseUp
  end
  object AreaStylesList: TRtAreaStylesList
    Left = 164
    Top = 54
    Width = 120
    Height = 140
    OnValueChanged = AreaStylesListValueChanged
  end
  object ColorPanel: TPanel
    Left = 290
    Top = 54
    Width = 110
    Height = 104
    BevelOuter = bvNone
    object Label1: TLabel
      Left = 8
      Top = 7
      Width = 90
      Height = 17
      Caption = 'Fore color'
    end
    object ForeColorPick: TRtColorPickCombo
      Left = 8
      Top = 25
      Width = 90
      Height = 23
      OnChanged = ForeColorPickChanged
    end
    object Label2: TLabel
      Left = 8
      Top = 55
      Width = 90
      Height = 17
      Caption = 'Back color'
    end
    object BackColorPick: TRtColorPickCombo
      Left = 8
      Top = 73
      Width = 90
      Height = 23
      OnChanged = BackColorPickChanged
    end
  end
end
