object RtGradientFrame: TRtGradientFrame
  Left = 0
  Top = 0
  Width = 440
  Height = 473
  TabOrder = 0
  object LinearRadio: TRadioButton
    Left = 8
    Top = 8
    Width = 190
    Height = 17
    Caption = 'Linear'
    OnClick = RadioChanged
  end
  object RadialRadio: TRadioButton
    Left = 220
    Top = 8
    Width = 190
    Height = 17
    Caption = 'Radial'
    OnClick = RadioChanged
  end
  object EllipticalRadio: TRadioButton
    Left = 8
    Top = 29
    Width = 190
    Height = 17
    Caption = 'Elliptical'
    OnClick = RadioChanged
  end
  object LinearGradientPanel: TPanel
    Left = 8
    Top = 50
    Width = 424
    Height = 219
    BevelOuter = bvNone
    object FirstLab: TLabel
      Left = 8
      Top = 4
      Width = 150
      Height = 13
      Caption = 'First'
    end
    object LinMiddleLab: TLabel
      Left = 212
      Top = 4
      Width = 150
      Height = 13
      Caption = 'Lin Middle'
    end
    object LastLab: TLabel
      Left = 8
      Top = 21
      Width = 150
      Height = 13
      Caption = 'Last'
    end
    object AngleLab: TLabel
      Left = 212
      Top = 21
      Width = 150
      Height = 13
      Caption = 'Angle'
    end
    object LinearCenterLab: TLabel
      Left = 8
      Top = 38
      Width = 150
      Height = 13
      Caption = 'Linear Center'
    end
    object LinearSamplePic: TImage
      Left = 212
      Top = 38
      Width = 60
      Height = 40
    end
    object LinearCenterPanel: TPanel
      Left = 8
      Top = 82
      Width = 408
      Height = 129
      BevelOuter = bvNone
      object LinearCenterPic: TImage
        Left = 8
        Top = 4
        Width = 60
        Height = 40
      end
      object LinearCenterMarker: TRtVerticalMarker
        Left = 204
        Top = 4
        Width = 10
        Height = 10
        OnMouseDown = NoChange
        OnMarkerMoved = LinearCenterMarkerMarkerMoved
        OnMarkerMoving = LinearCenterMarkerMarkerMoving
      end
      object LinearFirstColor: TRtColorPickCombo
        Left = 8
        Top = 48
        Width = 100
        Height = 22
        OnChanged = FirstColorChanged
      end
      object LinearMiddleColor: TRtColorPickCombo
        Left = 204
        Top = 48
        Width = 100
        Height = 22
        OnChanged = MiddleColorChanged
      end
      object LinearLastColor: TRtColorPickCombo
        Left = 8
        Top = 74
        Width = 100
        Height = 22
        OnChanged = LastColorChanged
      end
      object LinearCenterEdit: TRtDoubleEdit
        Left = 204
        Top = 74
        Width = 120
        Height = 21
        OnValueChanged = LinearCenterEditValueChanged
      end
      object AngleEdit: TRtNumericUpDn
        Left = 8
        Top = 100
        Width = 60
        Height = 21
        OnValueChanged = AngleEditValueChanged
      end
    end
  end
  object RadialGradientPanel: TPanel
    Left = 8
    Top = 273
    Width = 424
    Height = 192
    BevelOuter = bvNone
    object BorderLab: TLabel
      Left = 8
      Top = 4
      Width = 150
      Height = 13
      Caption = 'Border'
    end
    object RadialMiddleLab: TLabel
      Left = 212
      Top = 4
      Width = 150
      Height = 13
      Caption = 'Radial Middle'
    end
    object RadialCenterLab: TLabel
      Left = 8
      Top = 21
      Width = 150
      Height = 13
      Caption = 'Radial Center'
    end
    object CenterXLab: TLabel
      Left = 212
      Top = 21
      Width = 150
      Height = 13
      Caption = 'Center X'
    end
    object CenterYLab: TLabel
      Left = 8
      Top = 38
      Width = 150
      Height = 13
      Caption = 'Center Y'
    end
    object RadialSamplePanel: TPanel
      Left = 8
      Top = 55
      Width = 408
      Height = 129
      BevelOuter = bvNone
      object RadialSamplePic: TImage
        Left = 8
        Top = 4
        Width = 60
        Height = 40
      end
      object RadialCenterMarker: TRtCrossHair
        Left = 204
        Top = 4
        Width = 150
        Height = 21
        OnMouseDown = NoChange
        OnMarkerMoved = RadialCenterMarkerMarkerMoved
        OnMarkerMoving = RadialCenterMarkerMarkerMoving
      end
      object RadialFirstColor: TRtColorPickCombo
        Left = 8
        Top = 48
        Width = 100
        Height = 22
        OnChanged = FirstColorChanged
      end
      object RadialMiddleColor: TRtColorPickCombo
        Left = 204
        Top = 48
        Width = 100
        Height = 22
        OnChanged = MiddleColorChanged
      end
      object RadialLastColor: TRtColorPickCombo
        Left = 8
        Top = 74
        Width = 100
        Height = 22
        OnChanged = LastColorChanged
      end
      object RadialCenterX: TRtDoubleEdit
        Left = 204
        Top = 74
        Width = 120
        Height = 21
        OnValueChanged = RadialCenterXValueChanged
      end
      object RadialCenterY: TRtDoubleEdit
        Left = 8
        Top = 100
        Width = 120
        Height = 21
        OnValueChanged = RadialCenterYValueChanged
      end
    end
  end
end
