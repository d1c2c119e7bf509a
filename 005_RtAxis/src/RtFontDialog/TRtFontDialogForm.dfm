object RtFontDialogForm: TRtFontDialogForm
  Left = 200
  Top = 100
  BorderStyle = bsDialog
  Caption = 'Font'
  ClientWidth = 506
  ClientHeight = 474
  KeyPreview = True
  OnCreate = FormCreate
  OnShow = FormShow
  OnKeyDown = FormKeyDown
  object GradientGroup: TGroupBox
    Left = 8
    Top = 8
    Width = 390
    Height = 185
    Caption = 'Gradient'
    object GradientVisibleCheck: TCheckBox
      Left = 8
      Top = 16
      Width = 60
      Height = 17
      Caption = 'On'
      OnClick = GradientVisibleCheckClick
    end
    inline GradientFrame: TRtGradientFrame
      Left = 4
      Top = 34
      Width = 382
      Height = 148
      AutoScroll = True
    end
  end
  object SampleGroup: TGroupBox
    Left = 8
    Top = 199
    Width = 390
    Height = 99
    Caption = 'Sample'
    object SampleLab: TRtRichLabel
      Left = 8
      Top = 18
      Width = 370
      Height = 70
      AutoSize = False
      Caption = 'AaBbYyZz'
    end
  end
  object FamilyLab: TLabel
    Left = 8
    Top = 304
    Width = 60
    Height = 13
    Caption = 'Font'
  end
  object StyleLab: TLabel
    Left = 196
    Top = 304
    Width = 60
    Height = 13
    Caption = 'Style'
  end
  object NameLookup: TComboBox
    Left = 8
    Top = 320
    Width = 180
    Height = 21
    OnChange = NameLookupChange
  end
  object NameList: TListBox
    Left = 8
    Top = 344
    Width = 180
    Height = 122
    OnClick = NameListClick
  end
  object StyleList: TListBox
    Left = 196
    Top = 320
    Width = 100
    Height = 66
    OnClick = StyleListClick
  end
  object SizeLab: TLabel
    Left = 250
    Top = 396
    Width = 40
    Height = 13
    Caption = 'Size'
  end
  object SizeEdit: TRtNumericUpDn
    Left = 196
    Top = 392
    Width = 50
    Height = 21
    OnValueChanged = SizeEditValueChanged
  end
  object ColorLab: TLabel
    Left = 250
    Top = 422
    Width = 40
    Height = 13
    Caption = 'Color'
  end
  object ColorPick: TRtColorPickCombo
    Left = 196
    Top = 418
    Width = 50
    Height = 22
    OnChanged = ColorPickChanged
  end
  object Label1: TLabel
    Left = 120
    Top = 449
    Width = 60
    Height = 13
    Caption = 'Rendering'
  end
  object RenderingCombo: TComboBox
    Left = 196
    Top = 445
    Width = 196
    Height = 21
    Style = csDropDownList
    Items.Strings = (
      'SystemDefault'
      'SingleBitPerPixelGridFit'
      'SingleBitPerPixel'
      'AntiAliasGridFit'
      'AntiAlias'
      'ClearTypeGridFit')
    OnChange = RenderingComboChange
  end
  object EffectsGroup: TGroupBox
    Left = 302
    Top = 314
    Width = 196
    Height = 126
    Caption = 'Effects'
    object UnderlineCheck: TCheckBox
      Left = 8
      Top = 18
      Width = 90
      Height = 17
      Caption = 'Underline'
      OnClick = StyleListClick
    end
    object StrikeoutCheck: TCheckBox
      Left = 100
      Top = 18
      Width = 90
      Height = 17
      Caption = 'Strikeout'
      OnClick = StyleListClick
    end
    object OutlineCheck: TCheckBox
      Left = 8
      Top = 40
      Width = 90
      Height = 17
      Caption = 'Outline'
      OnClick = OutlineCheckClick
    end
    object ShadowCheck: TCheckBox
      Left = 100
      Top = 40
      Width = 90
      Height = 17
      Caption = 'Shadow'
      OnClick = ShadowCheckClick
    end
    object LoweredCheck: TCheckBox
      Left = 8
      Top = 62
      Width = 90
      Height = 17
      Caption = 'Lowered'
      OnClick = LoweredCheckClick
    end
    object RaisedCheck: TCheckBox
      Left = 100
      Top = 62
      Width = 90
      Height = 17
      Caption = 'Raised'
      OnClick = RaisedCheckClick
    end
  end
  object OkBtn: TBitBtn
    Left = 407
    Top = 192
    Width = 90
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
  end
  object CancelBtn: TBitBtn
    Left = 407
    Top = 226
    Width = 90
    Height = 25
    Caption = 'Cancel'
    Cancel = True
    ModalResult = 2
  end
  object ApplyBtn: TBitBtn
    Left = 407
    Top = 260
    Width = 90
    Height = 25
    Caption = 'Apply'
  end
  object HelpBtn: TBitBtn
    Left = 407
    Top = 308
    Width = 90
    Height = 25
    Caption = 'Help'
  end
end
