object RtPieGeneralSettingsFrame: TRtPieGeneralSettingsFrame
  Width = 460
  Height = 374
  object FontDialog: TRtFontDialog
    Left = 8
    Top = 4
    Width = 0
    Height = 0
  end
  object TitleGroup: TGroupBox
    Left = 8
    Top = 8
    Width = 444
    Height = 93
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
      Width = 40
      Height = 17
      Caption = 'Top'
    end
    object TopDistUpDown: TRtNumericUpDn
      Left = 130
      Top = 18
      Width = 70
      Height = 23
      OnValueChanged = TopDistUpDownValueChanged
    end
    object BottomDistLab: TLabel
      Left = 206
      Top = 21
      Width = 50
      Height = 17
      Caption = 'Bottom'
    end
    object BottomDistUpDown: TRtNumericUpDn
      Left = 262
      Top = 18
      Width = 70
      Height = 23
      OnValueChanged = BottomDistUpDownValueChanged
    end
    object TitleEdit: TRtCaptionEdit
      Left = 8
      Top = 45
      Width = 250
      Height = 40
      OnDblClick = TitleEditDblClick
      OnKeyPress = TitleEditKeyPress
    end
    object TitleFontBtn: TBitBtn
      Left = 264
      Top = 45
      Width = 75
      Height = 25
      Caption = 'Font...'
      OnClick = TitleFontBtnClick
    end
    object TitleColorPick: TRtColorPickCombo
      Left = 345
      Top = 45
      Width = 90
      Height = 23
      OnChanged = TitleColorPickChanged
    end
  end
  object CanvasGroup: TGroupBox
    Left = 8
    Top = 105
    Width = 444
    Height = 261
    Caption = 'Canvas'
    object DistancesPanel: TPanel
      Left = 8
      Top = 18
      Width = 428
      Height = 62
      BevelOuter = bvNone
      object DistancesLab: TLabel
        Left = 8
        Top = 7
        Width = 60
        Height = 17
        Caption = 'Distances'
      end
      object TopLab: TLabel
        Left = 74
        Top = 7
        Width = 30
        Height = 17
        Caption = 'Top'
      end
      object TopUpDown: TRtNumericUpDn
        Left = 110
        Top = 4
        Width = 55
        Height = 23
        OnValueChanged = TopUpDownValueChanged
      end
      object LeftLab: TLabel
        Left = 171
        Top = 7
        Width = 30
        Height = 17
        Caption = 'Left'
      end
      object LeftUpDown: TRtNumericUpDn
        Left = 207
        Top = 4
        Width = 55
        Height = 23
        OnValueChanged = LeftUpDownValueChanged
      end
      object BottomLab: TLabel
        Left = 8
        Top = 34
        Width = 60
        Height = 17
        Caption = 'Bottom'
      end
      object RightLab: TLabel
        Left = 74
        Top = 34
        Width = 30
        Height = 17
        Caption = 'Right'
      end
      object BottomUpDown: TRtNumericUpDn
        Left = 110
        Top = 31
        Width = 55
        Height = 23
        OnValueChanged = BottomUpDownValueChanged
      end
      object RightUpDown: TRtNumericUpDn
        Left = 171
        Top = 31
        Width = 55
        Height = 23
        OnValueChanged = RightUpDownValueChanged
      end
    end
    object BackgroundPanel: TPanel
      Left = 8
      Top = 84
      Width = 428
      Height = 169
      BevelOuter = bvNone
      object BackGrndLab: TLabel
        Left = 8
        Top = 7
        Width = 60
        Height = 17
        Caption = 'Background'
      end
      object BackGrndColorPick: TRtColorPickCombo
        Left = 74
        Top = 4
        Width = 90
        Height = 23
        OnChanged = BackGrndColorPickChanged
      end
      object BackGradientCheck: TCheckBox
        Left = 170
        Top = 4
        Width = 80
        Height = 21
        Caption = 'Gradient'
        OnClick = BackGradientCheckClick
      end
      object BackGradientFrame: TRtGradientFrame
        Left = 8
        Top = 31
        Width = 430
        Height = 130
      end
    end
  end
end
