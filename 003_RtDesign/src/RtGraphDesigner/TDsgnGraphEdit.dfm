inherited DsgnGraphEdit: TDsgnGraphEdit
  Caption = 'Graph Designer'
  OnCreate = FormCreate
  inherited AxisMenu: TPopupMenu
    inherited AxLeft: TMenuItem
      Caption = 'Left'
      OnClick = AddAxisClick
    end
    inherited AxRight: TMenuItem
      Caption = 'Right'
      OnClick = AddAxisClick
    end
    inherited AxTop: TMenuItem
      Caption = 'Top'
      OnClick = AddAxisClick
    end
    inherited AxBottom: TMenuItem
      Caption = 'Bottom'
      OnClick = AddAxisClick
    end
  end
  inherited SeriesMenu: TPopupMenu
    inherited AddLine: TMenuItem
      Caption = 'Line'
      OnClick = AddLineClick
    end
    inherited AddPointSymbols: TMenuItem
      Caption = 'Point symbols'
      OnClick = AddLineClick
    end
    inherited AddErrorSymbols: TMenuItem
      Caption = 'Error symbols'
      OnClick = AddLineClick
    end
    inherited AddBars: TMenuItem
      Caption = 'Bars'
      OnClick = AddLineClick
    end
    inherited AddArrows: TMenuItem
      Caption = 'Arrows'
      OnClick = AddLineClick
    end
    inherited AddBubbles: TMenuItem
      Caption = 'Bubbles'
      OnClick = AddLineClick
    end
    inherited AddOHLC: TMenuItem
      Caption = 'OHLC'
      OnClick = AddLineClick
    end
    inherited AddCandleStick: TMenuItem
      Caption = 'Candle sticks'
      OnClick = AddLineClick
    end
    inherited AddLinearRegression: TMenuItem
      Caption = 'Linear regression'
      OnClick = AddLineClick
    end
    inherited AddPolynomial: TMenuItem
      Caption = 'Polynomial'
      OnClick = AddLineClick
    end
    inherited AddFit: TMenuItem
      Caption = 'Fit'
      OnClick = AddLineClick
    end
    inherited AddMovingAverage: TMenuItem
      Caption = 'Moving average'
      OnClick = AddLineClick
    end
    inherited AddInterpolation: TMenuItem
      Caption = 'Interpolation'
      OnClick = AddLineClick
    end
    inherited AddDifferential: TMenuItem
      Caption = 'Differential'
      OnClick = AddLineClick
    end
    inherited AddIntegral: TMenuItem
      Caption = 'Integral'
      OnClick = AddLineClick
    end
    object AddGeneralLinearLeastSquares: TMenuItem
      Caption = 'General linear least squares'
      OnClick = AddLineClick
    end
  end
  inherited AxisButton: TToolButton
    OnClick = DropDnClick
  end
  inherited SeriesButton: TToolButton
    OnClick = DropDnClick
  end
  inherited AddLegendButton: TToolButton
    OnClick = AddLegendButtonClick
  end
  inherited AddVectorButton: TToolButton
    OnClick = AddVectorButtonClick
  end
end
