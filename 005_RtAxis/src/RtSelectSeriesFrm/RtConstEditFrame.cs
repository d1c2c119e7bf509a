/*
 * Shows a graph's related series in a check list box and lets the user show or hide each one by
 * ticking it. UpdateList rebuilds the items from FGraph.FRelatedSeries. It runs through Modified
 * whenever Graph or FromIncludeInLegend changes, and from Loaded when the list is still empty. In
 * legend mode only series with IncludeInLegend are listed, and ticking one also sets the
 * visibility of every series merged into its legend entry. Items are owner-drawn: a series symbol
 * fills the first ItemWidth pixels, followed by the caption in the frame's own TRtFont.
 */
namespace RtSelectSeriesFrm {
  using Borland.Delphi;
  using Borland.Delphi.System;
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Runtime.CompilerServices;
  using Borland.Vcl;
  using Borland.Vcl.Units;
  using RtSelectSeriesFrm.Units;
  using RtSeries;
  using RtGraph2D;
  using RtRichLabel;
  //--- Unit RtSelectSeriesFrm ---
  
  [TUnitNameAttribute("RtSelectSeriesFrm")]
  public class TRtSelectSeriesFrame: TFrame {
    public TCheckListBox SeriesCheckListBox;
    internal TRtGraph2D FGraph;
    internal bool FFromIncludeInLegend;
    internal bool FSetting;
    internal TRtFont FFont;
    internal int FItemWidth;
    public void SeriesCheckListBoxClickCheck(Object Sender)
    {
      TRtSeries ONeedSeries, OSeries;
      // The clicked item is the current ItemIndex, and its stored object is the series that
      // UpdateList attached to it.
      OSeries = SeriesCheckListBox.Items.get_Objects(SeriesCheckListBox.ItemIndex) as TRtSeries;
      OSeries.Visible = SeriesCheckListBox.get_Checked(SeriesCheckListBox.ItemIndex);
      // In legend mode an entry stands for its whole merged group, so every other related series
      // whose MergeLegendItemWith is this series takes the same checked state.
      if (FFromIncludeInLegend) {
        for (int I = 0; I <= FGraph.FRelatedSeries.Count - 1; I ++) {
          ONeedSeries = FGraph.FRelatedSeries.get_Items(I) as TRtSeries;
          if (!object.Equals(ONeedSeries, OSeries))
            if (object.Equals(ONeedSeries.MergeLegendItemWith, OSeries))
              ONeedSeries.Visible = SeriesCheckListBox.get_Checked(SeriesCheckListBox.ItemIndex);
        }
      }
    }
    
    public void SeriesCheckListBoxDrawItem(TWinControl Control, int Index, TRect Rect, TOwnerDrawState State)
    {
      TRtSeries Series;
      System.Drawing.Graphics DGr;
      RtLegend.TRtLegendItemDrawArgs DrawArgs = new RtLegend.TRtLegendItemDrawArgs();
      TRtRichCaptionRec RichCaption = new TRtRichCaptionRec();
      // Drawing happens only for an index inside the list that has a series attached; other items
      // are left untouched.
      if (Index < SeriesCheckListBox.Count)
        if (SeriesCheckListBox.Items.get_Objects(Index) != null) {
          Series = ((TRtSeries)SeriesCheckListBox.Items.get_Objects(Index));
          if (Series != null) {
            // Wraps the canvas device context in a GDI+ Graphics so the series symbol and the rich
            // caption draw through it; the finally block frees it.
            DGr = System.Drawing.Graphics.FromHdc((System.IntPtr)(SeriesCheckListBox.Canvas.Handle));
            DGr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            try {
              // Clears the whole item in the list colour first, so the previous symbol and caption
              // do not show through.
              SeriesCheckListBox.Canvas.Brush.Color = SeriesCheckListBox.Color;
              SeriesCheckListBox.Canvas.FillRect(Rect);
              DrawArgs.Graphics = DGr;
              // The symbol box is inset inside the item. For example, with Left 0, Top 20, Bottom
              // 38 and FItemWidth 30, it becomes X 2, Y 21, width 26, height 15.
              DrawArgs.Rect.Y = Rect.Top + 1;
              DrawArgs.Rect.X = Rect.Left + 2;
              DrawArgs.Rect.Width = FItemWidth - 4;
              DrawArgs.Rect.Height = Rect.Bottom - Rect.Top - 3;
              DrawArgs.Index = Index;
              if (FFromIncludeInLegend)
                Series.DrawMergedItems(DrawArgs);
              else Series.DrawListItem(DrawArgs);
              RichCaption.Angle = 0f;
              RichCaption.Align = TRtContentAlignment.MiddleLeft;
              RichCaption.Font = FFont;
              RichCaption.FColorOverride = 0;
              RichCaption.Caption = Series.ToString();
              // The caption starts FItemWidth pixels from the item's left edge and is centred
              // vertically. With Top 20 and ItemHeight 18, Y = 20 + 9 - 1 = 28.
              RichCaption.X = Rect.Left + FItemWidth;
              RichCaption.Y = (float)(Rect.Top + SeriesCheckListBox.ItemHeight * 0.5 - 1.0);
              RichCaption.PaintGr(DGr);
              // A selected item gets a focus rectangle drawn over the finished item.
              if ((State & TOwnerDrawState.odSelected) != 0)
                SeriesCheckListBox.Canvas.DrawFocusRect(Rect);
            }
            finally {
              TObjectHelper.Free(DGr);
            }
          }
        }
    }
    
    internal void SetGraph(TRtGraph2D Value)
    {
      // The list is rebuilt only when a different graph is assigned; assigning the same one does
      // nothing.
      if (!object.Equals(FGraph, Value)) {
        FGraph = Value;
        Modified();
      }
    }
    
    internal void SetFromIncludeInLegend(bool Value)
    {
      if (FFromIncludeInLegend != Value) {
        FFromIncludeInLegend = Value;
        Modified();
      }
    }
    
    internal bool GetStoreFont()
    {
      // The font is streamed only when it is the frame's own and not inherited from the parent.
      return (base.ParentFont == false);
    }
    
    internal void SetFont(TRtFont Value)
    {
      // Copies the values into the frame's own FFont rather than keeping the caller's object, so
      // the frame keeps sole ownership.
      FFont.Assign(Value);
    }
    
    internal void UpdateList()
    {
      TRtSeries Series;
      // The list is always emptied first, so with no graph it stays empty.
      SeriesCheckListBox.Items.Clear();
      if (FGraph != null) {
        for (int i = 0; i <= FGraph.FRelatedSeries.Count - 1; i ++) {
          Series = FGraph.FRelatedSeries.get_Items(i) as TRtSeries;
          if (FFromIncludeInLegend) {
            if (Series.IncludeInLegend) {
              SeriesCheckListBox.Items.AddObject(Series.ToString(), Series);
              // Count - 1 addresses the item just added, because filtering makes list positions
              // differ from i.
              SeriesCheckListBox.set_Checked(SeriesCheckListBox.Count - 1, IsLegendItemChecked(ref Series, this, Series));
            }
          }
          else {
            SeriesCheckListBox.Items.AddObject(Series.ToString(), Series);
            // Every series is added in this branch, so list position and i stay equal.
            SeriesCheckListBox.set_Checked(i, Series.Visible);
          }
        }
      }
    }
    
    internal void FontChanged(object Sender)
    {
      // A font change made outside loading, and not by ParentFontChanged, makes the font the
      // frame's own.
      if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
        if (FSetting == false) {
          base.ParentFont = false;
          base.DesktopFont = false;
        }
    }
    
    internal void ParentFontChanged(object Sender)
    {
      TFont ParentControlFont;
      if (base.ParentFont) {
        if (base.Parent != null) {
          // FSetting stays true during the Assign, so the FontChanged it triggers does not clear
          // ParentFont again.
          FSetting = true;
          ParentControlFont = base.Parent.Font;
          Font.Assign(ParentControlFont);
          FSetting = false;
        }
      }
    }
    
    internal void SetItemWidth(int Value)
    {
      if (FItemWidth != Value) {
        FItemWidth = Value;
        // Repaints so that symbols and captions move to the new width.
        SeriesCheckListBox.Invalidate();
      }
    }
    
    internal void SetItemHeight(int Value)
    {
      SeriesCheckListBox.ItemHeight = Value;
    }
    
    internal int GetItemHeight()
    {
      return SeriesCheckListBox.ItemHeight;
    }
    
    protected internal override void Loaded()
    {
      base.Loaded();
      // After streaming, the list is filled once if a graph is set but no items exist yet.
      if (FGraph != null)
        if (SeriesCheckListBox.Count == 0)
          UpdateList();
    }
    
    public override void Destroy()
    {
      // Disposed_ turns any repeated Destroy into a no-op, so FFont is freed only once.
      if (!Disposed_) {
        FFont.Free();
        base.Destroy();
        Disposed_ = true;
      }
    }
    
    public void Modified()
    {
      UpdateList();
    }
    
    [BrowsableAttribute(true)]
    public TRtGraph2D Graph {
      get {
        return FGraph;
      }
      set {
        SetGraph(value);
      }
    }
    
    [BrowsableAttribute(true)]
    public bool FromIncludeInLegend {
      get {
        return FFromIncludeInLegend;
      }
      set {
        SetFromIncludeInLegend(value);
      }
    }
    
    public TRtFont get_Font()
    {
      return FFont;
    }
    
    public void set_Font(TRtFont Value)
    {
      SetFont(Value);
    }
    
    /// <summary>
    /// Reports whether the Font value should be saved, which depends on ParentFont.
    /// </summary>
    public bool stored_Font()
    {
      return GetStoreFont();
    }
    
    [BrowsableAttribute(true)]
    public int ItemWidth {
      get {
        return FItemWidth;
      }
      set {
        SetItemWidth(value);
      }
    }
    
    [BrowsableAttribute(true)]
    public int ItemHeight {
      get {
        return GetItemHeight();
      }
      set {
        SetItemHeight(value);
      }
    }
    public TRtSelectSeriesFrame(Component AOwner) : base(AOwner)
    {
      // The frame's own font, copied into by SetFont and freed in Destroy.
      FFont = new TRtFont(null);
    }
    
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public class MetaClass : Borland.Delphi.__na21253d601aa31a4612b438b
    {
      // The single shared class reference that the palette registration lists.
      public static MetaClass Instance = new MetaClass();
      /// <summary>
      /// Makes sure the frame's static constructor has run before this class reference is used.
      /// </summary>
      static MetaClass()
      {
        RuntimeHelpers.RunClassConstructor(typeof(TRtSelectSeriesFrame).TypeHandle);
      }
      public MetaClass()
      {
        FInstanceTypeHandle = typeof(TRtSelectSeriesFrame).TypeHandle;
      }
      /// <summary>
      /// Creates a new frame for the given owner through the class reference.
      /// </summary>
      public virtual object __n44d8890f883820620ec58307(Component AOwner)
      {
        return new TRtSelectSeriesFrame(AOwner);
      }
    }
    
    static TRtSelectSeriesFrame()
    {
      // Runs the unit's static constructor before the frame class is used.
      RuntimeHelpers.RunClassConstructor(typeof(global::RtSelectSeriesFrm.Units.RtSelectSeriesFrm).TypeHandle);
    }
    
    /// <summary>
    /// When called from UpdateList, CurrentSeries and ToSeries are the same series. A visible
    /// series is checked. A hidden one is still checked as soon as any other visible series merges
    /// its legend entry into it.
    /// </summary>
    static bool IsLegendItemChecked(ref TRtSeries CurrentSeries, TRtSelectSeriesFrame Self, TRtSeries ToSeries)
    {
      TRtSeries ONeedSeries;
      bool optResult = false;
      optResult = ToSeries.Visible;
      // The scan happens only for a hidden series. For example, if hidden A has visible B with
      // MergeLegendItemWith A, A is reported as checked.
      if (!optResult)
        for (int I = 0; I <= Self.FGraph.FRelatedSeries.Count - 1; I ++) {
          ONeedSeries = Self.FGraph.FRelatedSeries.get_Items(I) as TRtSeries;
          if (!object.Equals(ONeedSeries, CurrentSeries))
            if (object.Equals(ONeedSeries.MergeLegendItemWith, CurrentSeries) && ONeedSeries.Visible) {
              optResult = true;
              break;
            }
        }
      return optResult;
    }
  }
  //--- Unit RtSelectSeriesFrm ---
} //--- end unit ---
