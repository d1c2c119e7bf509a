object RtPieSettingsForm: TRtPieSettingsForm
  ClientWidth = 520
  ClientHeight = 560
  Caption = 'Pie chart settings'
  OnActivate = FormActivate
  OnHide = FormHide
  OnShow = FormShow
  object ButtonImages: TImageList
    Left = 8
    Top = 4
    Width = 16
    Height = 16
  end
  object ApplicationEvents: TApplicationEvents
    Left = 30
    Top = 4
    Width = 0
    Height = 0
    OnIdle = ApplicationEventsIdle
  end
  object CoolBar1: TCoolBar
    Left = 8
    Top = 24
    Align = alTop
    object SecondLineToolbarsPanel: TPanel
      Left = 8
      Top = 4
      Width = 600
      Height = 38
      BevelOuter = bvNone
      object UndolBar: TToolBar
        Left = 8
        Top = 4
        Width = 60
        Height = 26
        object UndoBtn: TRtUndoButton
          Left = 8
          Top = 4
          Width = 25
          Height = 22
        end
        object RedoBtn: TRtRedoButton
          Left = 39
          Top = 4
          Width = 25
          Height = 22
        end
      end
      object StyleToolBar: TToolBar
        Left = 74
        Top = 4
        Width = 250
        Height = 26
        ShowCaptions = True
        object BoldButton: TToolButton
          Left = 8
          Top = 4
          Width = 23
          Height = 22
          Caption = 'B'
          OnClick = BoldButtonClick
        end
        object ItalicButton: TToolButton
          Left = 37
          Top = 4
          Width = 23
          Height = 22
          Caption = 'I'
          OnClick = ItalicButtonClick
        end
        object UnderlineButton: TToolButton
          Left = 66
          Top = 4
          Width = 23
          Height = 22
          Caption = 'U'
          OnClick = UnderlineButtonClick
        end
        object StrikeoutButton: TToolButton
          Left = 95
          Top = 4
          Width = 23
          Height = 22
          Caption = 'S'
          OnClick = StrikeoutButtonClick
        end
        object SubscriptButton: TToolButton
          Left = 124
          Top = 4
          Width = 23
          Height = 22
          Caption = 'x2'
          OnClick = SubscriptButtonClick
        end
        object SuperScriptButton: TToolButton
          Left = 153
          Top = 4
          Width = 28
          Height = 22
          Caption = 'x^2'
          OnClick = SuperScriptButtonClick
        end
        object ToolButton1: TToolButton
          Left = 187
          Top = 4
          Width = 8
          Height = 22
          Caption = ''
          Style = tbsSeparator
        end
      end
      object SelColorPick: TRtColorPickCombo
        Left = 330
        Top = 4
        Width = 90
        Height = 23
        OnChanged = SelColorPickChanged
      end
      object FontsCombo: TComboBox
        Left = 426
        Top = 4
        Width = 150
        Height = 23
        Style = csOwnerDrawFixed
        OnDrawItem = FontsComboDrawItem
        OnKeyPress = FontsComboKeyPress
        OnSelect = FontsComboSelect
      end
    end
  end
  object PieSettingsPages: TPageControl
    Left = 8
    Top = 62
    Align = alClient
    object PieGeneral: TTabSheet
      Left = 8
      Top = 4
      Width = 484
      Height = 23
      Caption = 'General'
      object GeneralSettingsFrame: TRtPieGeneralSettingsFrame
        Left = 8
        Top = 4
        Width = 460
        Height = 330
      end
      object AssignmentsGroup: TGroupBox
        Left = 8
        Top = 338
        Width = 460
        Height = 76
        Caption = 'Assignments'
        object Label3: TLabel
          Left = 8
          Top = 21
          Width = 60
          Height = 17
          Caption = 'Values'
        end
        object ValueDataCombo: TComboBox
          Left = 74
          Top = 18
          Width = 150
          Height = 23
          Style = csDropDownList
          OnSelect = ValueDataComboSelect
        end
        object Label4: TLabel
          Left = 8
          Top = 48
          Width = 60
          Height = 17
          Caption = 'Explode'
        end
        object ExplodeDataCombo: TComboBox
          Left = 74
          Top = 45
          Width = 150
          Height = 23
          Style = csDropDownList
          OnSelect = ExplodeDataComboSelect
        end
      end
    end
    object OutfitSettings: TTabSheet
      Left = 8
      Top = 31
      Width = 484
      Height = 23
      Caption = 'Outfit'
      object ScrollBox1: TScrollBox
        Left = 8
        Top = 4
        Align = alClient
        BorderStyle = bsNone
        object PieDonutFillFrame: TRtPieDonutFillFrame
          Left = 8
          Top = 4
          Width = 440
          Height = 424
        end
        object SmoothingPanel: TPanel
          Left = 8
          Top = 432
          Width = 440
          Height = 35
          BevelOuter = bvNone
          object SmoothingModeLab: TLabel
            Left = 8
            Top = 7
            Width = 90
            Height = 17
            Caption = 'Smoothing mode'
          end
          object SmoothingModeCombo: TComboBox
            Left = 104
            Top = 4
            Width = 140
            Height = 23
            Style = csDropDownList
            OnSelect = SmoothingModeComboSelect
            Items.Strings = (
      'None'
      'High speed'
      'High quality'
      'Anti alias')
          end
        end
      end
    end
    object LabelsSettings: TTabSheet
      Left = 8
      Top = 58
      Width = 484
      Height = 23
      Caption = 'Labels'
      object ScrollBox2: TScrollBox
        Left = 8
        Top = 4
        Align = alClient
        BorderStyle = bsNone
        object PieLabelsFrame: TRtPieLabelsFrame
          Left = 8
          Top = 4
          Width = 460
          Height = 560
        end
      end
    end
  end
end
