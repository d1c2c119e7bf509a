object RtSelectSeriesFrame: TRtSelectSeriesFrame
  Left = 0
  Top = 0
  Width = 200
  Height = 150
  TabOrder = 0
  object SeriesCheckListBox: TCheckListBox
    Left = 0
    Top = 0
    Width = 200
    Height = 150
    Align = alClient
    Style = lbOwnerDrawFixed
    ItemHeight = 18
    OnClickCheck = SeriesCheckListBoxClickCheck
    OnDrawItem = SeriesCheckListBoxDrawItem
  end
end
