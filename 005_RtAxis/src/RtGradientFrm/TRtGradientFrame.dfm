object RtGradientFrame: TRtGradientFrame
  Width = 440
  Height = 281
  object LinearRadio: TRadioButton
    Left = 8
    Top = 4
    Width = 70
    Height = 21
    Caption = 'Linear'
    OnClick = RadioChanged
  end
  object RadialRadio: TRadioButton
    Left = 84
    Top = 4
    Width = 70
    Height = 21
    Caption = 'Radial'
    OnClick = RadioChanged
  end
  object EllipticalRadio: TRadioButton
    Left = 160
    Top = 4
    Width = 80
    Height = 21
    Caption = 'Elliptical'
    OnClick = RadioChanged
  end
  object LinearGradientPanel: TPanel
    Left = 8
    Top = 29
    Width = 420
    Height = 102
    BevelOuter = bvNone
    object FirstLab: TLabel
      Left = 8
      Top = 7
      Width = 50
      Height = 17
      Caption = 'First'
    end
    object LinearFirstColor: TRtColorPickCombo
      Left = 64
      Top = 4
      Width = 90
      Height = 23
      OnChanged = FirstColorChanged
    end
    object LinMiddleLab: TLabel
      Left = 160
      Top = 7
      Width = 50
      Height = 17
      Caption = 'Middle'
    end
    object LinearMiddleColor: TRtColorPickCombo
      Left = 216
      Top = 4
      Width = 90
      Height = 23
      OnChanged = MiddleColorChanged
    end
    object LastLab: TLabel
      Left = 312
      Top = 7
      Width = 40
      Height = 17
      Caption = 'Last'
    end
    object LinearLastColor: TRtColorPickCombo
      Left = 358
      Top = 4
      Width = 90
      Height = 23
      OnChanged = LastColorChanged
    end
    object AngleLab: TLabel
      Left = 8
      Top = 34
      Width = 50
      Height = 17
      Caption = 'Angle'
    end
    object AngleEdit: TRtNumericUpDn
      Left = 64
      Top = 31
      Width = 70
      Height = 23
      OnValueChanged = AngleEditValueChanged
    end
    object LinearCenterLab: TLabel
      Left = 140
      Top = 34
      Width = 50
      Height = 17
      Caption = 'Center'
    end
    object LinearCenterEdit: TRtDoubleEdit
      Left = 196
      Top = 31
      Width = 70
      Height = 23
      OnValueChanged = LinearCenterEditValueChanged
    end
    object LinearSamplePic: TImage
      Left = 8
      Top = 58
      Width = 180
      Height = 24
    end
    object LinearCenterPanel: TPanel
      Left = 194
      Top = 58
      Width = 200
      Height = 36
      BevelOuter = bvNone
      object LinearCenterPic: TImage
        Left = 8
        Top = 4
        Width = 180
        Height = 24
      end
      object LinearCenterMarker: TRtVerticalMarker
        Left = 194
        Top = 4
        Width = 9
        Height = 24
        OnMarkerMoved = LinearCenterMarkerMarkerMoved
        OnMarkerMoving = LinearCenterMarkerMarkerMoving
        OnMouseDown = NoChange
      end
    end
  end
  object RadialGradientPanel: TPanel
    Left = 8
    Top = 29
    Width = 420
    Height = 138
    BevelOuter = bvNone
    Visible = False
    object BorderLab: TLabel
      Left = 8
      Top = 7
      Width = 50
      Height = 17
      Caption = 'Border'
    end
    object RadialFirstColor: TRtColorPickCombo
      Left = 64
      Top = 4
      Width = 90
      Height = 23
      OnChanged = FirstColorChanged
    end
    object RadialMiddleLab: TLabel
      Left = 160
      Top = 7
      Width = 50
      Height = 17
      Caption = 'Middle'
    end
    object RadialMiddleColor: TRtColorPickCombo
      Left = 216
      Top = 4
      Width = 90
      Height = 23
      OnChanged = MiddleColorChanged
    end
    object RadialCenterLab: TLabel
      Left = 312
      Top = 7
      Width = 40
      Height = 17
      Caption = 'Center'
    end
    object RadialLastColor: TRtColorPickCombo
      Left = 358
      Top = 4
      Width = 90
      Height = 23
      OnChanged = LastColorChanged
    end
    object CenterXLab: TLabel
      Left = 8
      Top = 34
      Width = 50
      Height = 17
      Caption = 'Center X'
    end
    object RadialCenterX: TRtDoubleEdit
      Left = 64
      Top = 31
      Width = 70
      Height = 23
      OnValueChanged = RadialCenterXValueChanged
    end
    object CenterYLab: TLabel
      Left = 140
      Top = 34
      Width = 50
      Height = 17
      Caption = 'Center Y'
    end
    object RadialCenterY: TRtDoubleEdit
      Left = 196
      Top = 31
      Width = 70
      Height = 23
      OnValueChanged = RadialCenterYValueChanged
    end
    object RadialSamplePanel: TPanel
      Left = 8
      Top = 58
      Width = 80
      Height = 72
      BevelOuter = bvNone
      object RadialSamplePic: TImage
        Left = 8
        Top = 4
        Width = 60
        Height = 60
      end
      object RadialCenterMarker: TRtCrossHair
        Left = 74
        Top = 4
        Width = 9
        Height = 9
        OnMarkerMoved = RadialCenterMarkerMarkerMoved
        OnMarkerMoving = RadialCenterMarkerMarkerMoving
        OnMouseDown = NoChange
      end
    end
  end
end
