object GraphEdit: TGraphEdit
  Left = 300
  Top = 100
  Caption = 'Graph settings'
  ClientWidth = 480
  ClientHeight = 600
  KeyPreview = True
  OnActivate = FormActivate
  OnCreate = FormCreate
  OnHide = FormHide
  OnShow = FormShow
  object AxisMenu: TPopupMenu
    object AxLeft: TMenuItem
      Caption = 'Left'
    end
    object AxRight: TMenuItem
      Caption = 'Right'
    end
    object AxTop: TMenuItem
      Caption = 'Top'
    end
    object AxBottom: TMenuItem
      Caption = 'Bottom'
    end
  end
  object SeriesMenu: TPopupMenu
    object AddLine: TMenuItem
      Caption = 'Line'
    end
    object AddPointSymbols: TMenuItem
      Caption = 'Point symbols'
    end
    object N4: TMenuItem
      Caption = '-'
    end
    object AddErrorSymbols: TMenuItem
      Caption = 'Error symbols'
    end
    object AddBars: TMenuItem
      Caption = 'Bars'
    end
    object AddArrows: TMenuItem
      Caption = 'Arrows'
    end
    object AddBubbles: TMenuItem
      Caption = 'Bubbles'
    end
    object N1: TMenuItem
      Caption = '-'
    end
    object AddOHLC: TMenuItem
      Caption = 'OHLC'
    end
    object AddCandleStick: TMenuItem
      Caption = 'Candlestick'
    end
    object N2: TMenuItem
      Caption = '-'
    end
    object AddLinearRegression: TMenuItem
      Caption = 'Linear regression'
    end
    object AddPolynomial: TMenuItem
      Caption = 'Polynomial'
    end
    object AddFit: TMenuItem
      Caption = 'Fit'
    end
    object N3: TMenuItem
      Caption = '-'
    end
    object AddMovingAverage: TMenuItem
      Caption = 'Moving average'
    end
    object AddInterpolation: TMenuItem
      Caption = 'Interpolation'
    end
    object AddDifferential: TMenuItem
      Caption = 'Differential'
    end
    object AddIntegral: TMenuItem
      Caption = 'Integral'
    end
  end
  object TopButtonImages: TImageList
  end
  object ApplicationEvents: TApplicationEvents
    OnIdle = ApplicationEventsIdle
  end
  object SettingsTab: TPageControl
    Left = 0
    Top = 56
    Width = 480
    Height = 525
    Anchors = [akLeft, akTop, akRight, akBottom]
    OnChange = SettingsTabChange
    object AxesPage: TTabSheet
      Caption = 'Axes'
      OnShow = AxesPageShow
      inline AxisSettingsFrame: TRtAxisSettingsFrame
        Left = 0
        Top = 130
        Width = 472
        Height = 360
        Align = alClient
        AutoScroll = True
      end
      object AxisTopPanel: TPanel
        Left = 0
        Top = 0
        Width = 472
        Height = 130
        Align = alTop
        BevelOuter = bvNone
        object AxSelectLab: TRtRichLabel
          Left = 8
          Top = 4
          Width = 250
          Height = 17
          Caption = 'Select axes:'
        end
        object ZeroOriginCheck: TCheckBox
          Left = 270
          Top = 4
          Width = 190
          Height = 17
          Caption = 'Zero origin'
          OnClick = ZeroOriginCheckClick
        end
        object AxesList: TListBox
          Left = 8
          Top = 24
          Width = 456
          Height = 72
          MultiSelect = True
          Style = lbOwnerDrawFixed
          ItemHeight = 18
          OnClick = AxesListClick
          OnDrawItem = AxisItemDraw
        end
        object AxAlterLab: TRtRichLabel
          Left = 8
          Top = 104
          Width = 456
          Height = 17
          Caption = 'Changes apply to all selected axes'
        end
      end
    end
    object SeriesPage: TTabSheet
      Caption = 'Series'
      inline SeriesSettingsFrame: TRtSeriesSettingsFrame
        Left = 0
        Top = 150
        Width = 472
        Height = 340
        Align = alClient
        AutoScroll = True
      end
      object SeriesSelectPanel: TPanel
        Left = 0
        Top = 0
        Width = 472
        Height = 150
        Align = alTop
        BevelOuter = bvNone
        object SelSeriesLab: TLabel
          Left = 8
          Top = 4
          Width = 200
          Height = 13
          Caption = 'Select series:'
        end
        object MoveSeriesToolBar: TToolBar
          Align = alNone
          Left = 370
          Top = 0
          Width = 94
          Height = 24
          Images = TopButtonImages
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
        object SeriesListBox: TListBox
          Left = 8
          Top = 24
          Width = 456
          Height = 96
          Style = lbOwnerDrawFixed
          ItemHeight = 18
          OnClick = SeriesListBoxClick
          OnDrawItem = SeriesItemDraw
          OnMouseDown = SeriesListBoxMouseDown
          OnMouseMove = SeriesListBoxMouseMove
          OnMouseUp = SeriesListBoxMouseUp
        end
        object SerDetailLab: TRtRichLabel
          Left = 8
          Top = 126
          Width = 456
          Height = 17
          Caption = 'Drag a series to change its layer'
        end
      end
    end
  end
  object ErrorStatus: TStatusBar
    Left = 0
    Top = 581
    Width = 480
    Height = 19
    Align = alBottom
  end
  object CoolBar1: TCoolBar
    Left = 0
    Top = 0
    Width = 480
    Height = 56
    Align = alTop
    object StyleToolBar: TToolBar
      Align = alNone
      Left = 0
      Top = 0
      Width = 480
      Height = 26
      object BoldButton: TToolButton
        Left = 0
        Top = 0
        Width = 23
        Height = 22
        Caption = 'B'
        OnClick = BoldButtonClick
      end
      object ItalicButton: TToolButton
        Left = 23
        Top = 0
        Width = 23
        Height = 22
        Caption = 'I'
        OnClick = ItalicButtonClick
      end
      object UnderlineButton: TToolButton
        Left = 46
        Top = 0
        Width = 23
        Height = 22
        Caption = 'U'
        OnClick = UnderlineButtonClick
      end
      object StrikeoutButton: TToolButton
        Left = 69
        Top = 0
        Width = 23
        Height = 22
        Caption = 'S'
        OnClick = StrikeoutButtonClick
      end
      object SubscriptButton: TToolButton
        Left = 92
        Top = 0
        Width = 23
        Height = 22
        Caption = 'x2'
        OnClick = SubscriptButtonClick
      end
      object SuperScriptButton: TToolButton
        Left = 115
        Top = 0
        Width = 23
        Height = 22
        Caption = 'x^2'
        OnClick = SuperScriptButtonClick
      end
      object ToolButton1: TToolButton
        Left = 138
        Top = 0
        Width = 23
        Height = 22
        Caption = ''
        Style = tbsSeparator
      end
      object SelColorPick: TRtColorPickCombo
        Left = 166
        Top = 1
        Width = 100
        Height = 22
        OnChanged = SelColorPickChanged
      end
      object FontsCombo: TComboBox
        Left = 272
        Top = 1
        Width = 200
        Height = 22
        Style = csOwnerDrawFixed
        DropDownCount = 16
        OnDrawItem = FontsComboDrawItem
        OnKeyPress = FontsComboKeyPress
        OnSelect = FontsComboSelect
      end
    end
    object SecondLineToolbarsPanel: TPanel
      Left = 0
      Top = 28
      Width = 480
      Height = 26
      BevelOuter = bvNone
      object DesignToolBar: TToolBar
        Align = alNone
        Left = 0
        Top = 0
        Width = 150
        Height = 26
      object AxisButton: TToolButton
        Left = 0
        Top = 0
        Width = 50
        Height = 22
        Caption = 'Axis'
      end
      object SeriesButton: TToolButton
        Left = 50
        Top = 0
        Width = 50
        Height = 22
        Caption = 'Series'
      end
      end
      object AddToolBar: TToolBar
        Align = alNone
        Left = 150
        Top = 0
        Width = 110
        Height = 26
      object AddVectorButton: TToolButton
        Left = 0
        Top = 0
        Width = 50
        Height = 22
        Caption = 'Vector'
      end
      object AddLegendButton: TToolButton
        Left = 50
        Top = 0
        Width = 50
        Height = 22
        Caption = 'Legend'
      end
      end
      object UndolBar: TToolBar
        Align = alNone
        Left = 270
        Top = 0
        Width = 120
        Height = 26
        object UndoBtn: TRtUndoButton
          Left = 0
          Top = 0
          Width = 50
          Height = 22
        end
        object RedoBtn: TRtRedoButton
          Left = 52
          Top = 0
          Width = 50
          Height = 22
        end
      end
    end
  end
end
