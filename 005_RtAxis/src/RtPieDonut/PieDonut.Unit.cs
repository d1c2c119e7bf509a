/*
 * Saves a pie or donut chart's settings, and optionally its data, to a binary stream or an XML
 * node, and restores them from the binary stream. The binary WriteTo and ReadFrom must handle the
 * same fields in the same order with the same byte widths; the stream holds no field tags, so any
 * mismatch shifts every later read. Linked vectors, legends, the data source and the palette are
 * stored as component reference strings. On reading, each reference is looked up first, and a new
 * component is created only when none matches. ReadFrom batches the whole read between BeginUpdate
 * and EndUpdate and signals one change at the end.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using RtPieLegend;

namespace RtPieDonut {
  public partial class TRtPieChart : RtGraph2D.TRtCustomGraph {

    /// <summary>
    /// Methode, die den Inhalt des Objektes in einen Stream schreibt
    /// </summary>
    /// <param name="Stream">Zielstrean</param>
    /// <param name="IncludeValues">Gibt an, ob auch die Daten gespeichert werden sollen</param>
    public override void WriteTo(TStream Stream, [DefaultParameterValue(false)] bool IncludeValues) {
      // The chart's own reference comes first; ReadFrom reads it and then discards it, so it only
      // has to be consumed.
      RtIO.Units.RtIO.StringToStream(Stream, RtIO.Units.RtIO.GetComponentRef(this));
      // This one-byte flag tells ReadFrom whether the Values, ExplodePercent and caption block
      // follows; when it is false, that block is left out entirely.
      Stream.Write(IncludeValues, 1);
      int I;
      if (IncludeValues) {
        { bool Temp = ((Values) != null & (Values is RtVectors.TRtDoubleVector));
          // A presence byte comes before the vector, so a missing vector, or one that is not a
          // TRtDoubleVector, costs one byte and nothing more.
          Stream.Write(Temp, 1);
          if (Temp) {
            (Values as RtVectors.TRtDoubleVector).WriteTo(Stream);
          }
        }
        { bool Temp = ((ExplodePercent) != null & (ExplodePercent is RtVectors.TRtDoubleVector));
          Stream.Write(Temp, 1);
          if (Temp) {
            (ExplodePercent as RtVectors.TRtDoubleVector).WriteTo(Stream);
          }
        }
        // FDBData decides which branch follows: either a data source reference plus a field name,
        // or an inline list of captions. ReadFrom branches on this same byte.
        Stream.Write(FDBData, 1);
        if (FDBData) {
          RtIO.Units.RtIO.StringToStream(Stream, RtIO.Units.RtIO.GetComponentRef(DataSource));
          RtIO.Units.RtIO.StringToStream(Stream, CaptionsField);
        } else {
          { int Temp = FCaptions.Count;
            // The caption count is written as a 4-byte int, followed by that many encoded strings.
            Stream.Write(Temp, 4);
            for (I = 0; I < Temp; I++) {
              RtIO.Units.RtIO.EncodeToStream(Stream, FCaptions[I]);
            }
          }
        }
      }
      { int Temp = 0;
        // Only legends with a non-empty Name are counted, because only those are written in the
        // next loop. The count must match the number of legend blocks or ReadFrom loses its place.
        foreach (TRtPieLegend TempItem in FRelatedLegends) {
          if (TempItem.Name != "") {
            Temp = Temp + 1;
          }
        }
        Stream.Write(Temp, 4);
      }
      foreach (TRtPieLegend Item in FRelatedLegends) {
        if (Item.Name != "") {
          Item.WriteTo(Stream);
        }
      }
      // From here on the fields are written in a fixed order that ReadFrom mirrors line for line.
      // Enums and sets are cast to a single byte, and colors and geometry to 4-byte ints.
      Stream.Write(Visible, 1);
      Stream.Write((byte)Anchors, 1);
      Stream.Write((byte)Align, 1);
      Stream.Write((int)Top, 4);
      Stream.Write((int)Left, 4);
      Stream.Write((int)Width, 4);
      Stream.Write((int)Height, 4);
      Stream.Write((byte)BorderStyle, 1);
      RtIO.Units.RtIO.StringToStream(Stream, Hint);
      Stream.Write(ParentShowHint, 1);
      Stream.Write(ShowHint, 1);
      Stream.Write((int)BackColor, 4);
      RtIO.Units.RtIO.ToStream(Stream, BackgroundGradient);
      Stream.Write(FDistanceAtTop, 4);
      Stream.Write(FDistanceAtBottom, 4);
      Stream.Write(FDistanceAtLeft, 4);
      Stream.Write(FDistanceAtRight, 4);
      Stream.Write(CaptionVisible, 1);
      RtIO.Units.RtIO.EncodeToStream(Stream, Caption);
      Stream.Write((byte)CaptionAlignment, 1);
      // Only the title font's fill color goes here; the full caption font is written further down
      // with CaptionFont.
      Stream.Write((int)FTitleRec.Font.FillColor, 4);
      Stream.Write(CaptionDistanceBefore, 4);
      Stream.Write(CaptionDistanceAfter, 4);
      RtIO.Units.RtIO.ToStream(Stream, CaptionFont);
      RtIO.Units.RtIO.ToStream(Stream, FFont);
      Stream.Write(FStartAngle, 4);
      Stream.Write(FTotalAngle, 4);
      Stream.Write(F3DElevation, 4);
      Stream.Write(F3DPieHeightPercent, 4);
      Stream.Write(FDonutHoleSize, 4);
      Stream.Write(FLabelSize, 4);
      Stream.Write(FCalloutRounding, 4);
      Stream.Write(FCalloutDistanceToPie, 4);
      Stream.Write(FCalloutSpaceToBorder, 4);
      Stream.Write((byte)FPieChartType, 1);
      Stream.Write(FAutoUpdate, 1);
      Stream.Write(FOutliersVisible, 1);
      Stream.Write(FOrderAscending, 1);
      Stream.Write(FDropShadow, 1);
      Stream.Write((byte)FLabelFrom, 1);
      Stream.Write((byte)FLabelPosition, 1);
      RtIO.Units.RtIO.EncodeToStream(Stream, FLabelFormat);
      Stream.Write((byte)FCalloutArrowVisibleMode, 1);
      Stream.Write((int)FCalloutBackColor, 4);
      Stream.Write(FCalloutRaised, 1);
      Stream.Write(FCalloutLowered, 1);
      Stream.Write(FCalloutShadow, 1);
      RtIO.Units.RtIO.ToStream(Stream, FSegmentBorder);
      RtIO.Units.RtIO.ToStream(Stream, FCalloutGradient);
      RtIO.Units.RtIO.ToStream(Stream, FCalloutFrame);
      RtIO.Units.RtIO.ToStream(Stream, (RtStyles.TRtLineSettings)FCalloutArrow);
      // The palette's reference is written first, then its entries inline, so ReadFrom can either
      // reuse an existing palette or build one from these entries.
      RtIO.Units.RtIO.StringToStream(Stream, RtIO.Units.RtIO.GetComponentRef(FSegmentSettingsPalette));
      { int Temp = 0;
        // A null palette is written as a count of 0 with no entries.
        if ((FSegmentSettingsPalette) != null) {
          Temp = FSegmentSettingsPalette.Count;
        }
        Stream.Write(Temp, 4);
        for (I = 0; I < Temp; I++) {
          TRtFillSettings tempRtFillSettings = FSegmentSettingsPalette[I];
          Stream.Write((int)tempRtFillSettings.ForeColor, 4);
          Stream.Write((int)tempRtFillSettings.BackColor, 4);
          // Each palette entry takes 9 bytes: two 4-byte colors and a 1-byte area style.
          Stream.Write((byte)tempRtFillSettings.AreaStyle, 1);
        }
      }
    }


    /// <summary>
    /// Methode, die den Inhalt des Objektes aus einem Stream liest
    /// </summary>
    /// <param name="Stream">Stream, aus dem sich gelesen wird</param>
    public override void ReadFrom(TStream Stream) {
      // FCanSet is cleared and updates are batched for the whole read. The finally block restores
      // both even if a read throws, while Modified (after the finally) runs only when the read
      // completes.
      FCanSet = false;
      BeginUpdate();
      try {
      // This is the reference WriteTo stored for the chart itself; it is read only to advance the
      // stream, and S is overwritten later.
      string S = RtIO.Units.RtIO.StringFromStream(Stream);
      bool B = false;
      Stream.Read(ref B, 1);
      int I = 0;
      float F = 0;
      long NextPos;
      // B is the IncludeValues flag here; when it is false, the stream continues directly with the
      // legend count.
      if (B) {
        Stream.Read(ref B, 1);
        if (B) {
          // The vector's block starts with its own reference string. That string is read here to
          // look up an existing vector, then the position is restored so the vector's ReadFrom
          // consumes the whole block itself.
          NextPos = Stream.Position;
          S = RtIO.Units.RtIO.StringFromStream(Stream);
          // An empty reference leaves FValues as it was; a reference that matches no component, or
          // a component that is not a TRtDoubleVector, sets it to null.
          if (S != "")     FValues = RtIO.Units.RtIO.GetComponentFromRef(S) as RtVectors.TRtDoubleVector;

          // When no vector could be resolved, a new one is created with the chart's Owner, so the
          // stream data still has somewhere to go.
          if (FValues == null)
            FValues = new RtVectors.TRtDoubleVector(this.Owner);
          Stream.Position = NextPos;
          (FValues as RtVectors.TRtDoubleVector).ReadFrom(Stream);
        }
        Stream.Read(ref B, 1);
        if (B) {
          // This uses the same peek-and-rewind pattern as Values: the reference picks or creates
          // the target vector, and the vector then reads its full block.
          NextPos = Stream.Position;
          S = RtIO.Units.RtIO.StringFromStream(Stream);
          if (S != "")     FExplodePercent = RtIO.Units.RtIO.GetComponentFromRef(S) as RtVectors.TRtDoubleVector;

          if (FExplodePercent == null)
            FExplodePercent = new RtVectors.TRtDoubleVector(this.Owner);
          Stream.Position = NextPos;
          (FExplodePercent as RtVectors.TRtDoubleVector).ReadFrom(Stream);
        }
        Stream.Read(ref B, 1);
        if (B) {
          // The as cast makes DataSource null when the reference resolves to nothing or to
          // something that is not a TDataSource.
          DataSource = RtIO.Units.RtIO.GetComponentFromRef(RtIO.Units.RtIO.StringFromStream(Stream)) as TDataSource;
          CaptionsField = RtIO.Units.RtIO.StringFromStream(Stream);
        } else {
          Stream.Read(ref I, 4);
          // With a count of 0 the captions are cleared and left empty. A negative count leaves the
          // current captions untouched.
          if (I >= 0) {
            FCaptions.Clear();
            for (; I > 0; I--) {
              FCaptions.Add(RtIO.Units.RtIO.DecodeFromStream(Stream));
            }
          }
        }
      }
      // Legends are rebuilt from scratch. Each one read below either re-enters this list or is
      // pointed at this chart.
      FRelatedLegends.Clear();
      Stream.Read(ref I, 4);
      for (; I > 0; I--) {
        NextPos = Stream.Position;
        S = RtIO.Units.RtIO.StringFromStream(Stream);
        // An empty reference consumes only the string itself and reads no legend data. WriteTo
        // writes only named legends.
        if (S != "") {
          TRtPieLegend RPL = RtIO.Units.RtIO.GetComponentFromRef(S) as TRtPieLegend;
          if (RPL == null) {
            // A missing legend is recreated with the owner and name taken apart from the reference
            // string, so later lookups of the same reference can find it.
            RPL = new TRtPieLegend(RtIO.Units.RtIO.RefOwner(S));
            RPL.Name = RtIO.Units.RtIO.ComponentName(S);
          }
          // The position is rewound so the legend's own ReadFrom sees its block from the start,
          // including the reference.
          Stream.Position = NextPos;
          RPL.ReadFrom(Stream);
          // A legend with no parent is placed on the chart itself.
          if (RPL.Parent == null) {
            RPL.Parent = this;
          }
          // A legend already linked to this chart is added to the list here; any other legend gets
          // its PieChart set to this chart instead.
          if (object.Equals(RPL.PieChart, this))
            FRelatedLegends.Add(RPL);
          else
            RPL.PieChart = this;
        }
      }
      // The property block begins here and matches WriteTo field for field; the single-byte values
      // are widened back to their enum or set types.
      Stream.Read(ref B, 1);
      Visible = B;
      { byte b = 0;
        Stream.Read(ref b, 1);
        Anchors = (TAnchors)b;
      }
      { byte b = 0;
        Stream.Read(ref b, 1);
        Align = (TAlign)b;
      }
      Stream.Read(ref I, 4);
      Top = I;
      Stream.Read(ref I, 4);
      Left = I;
      Stream.Read(ref I, 4);
      Width = I;
      Stream.Read(ref I, 4);
      Height = I;
      { byte b = 0;
        Stream.Read(ref b, 1);
        BorderStyle = (TBorderStyle)b;
      }
      Hint = RtIO.Units.RtIO.StringFromStream(Stream);
      Stream.Read(ref B, 1);
      ParentShowHint = B;
      Stream.Read(ref B, 1);
      ShowHint = B;
      Stream.Read(ref I, 4);
      BackColor = I;
      RtIO.Units.RtIO.FromStream(Stream, BackgroundGradient);
      Stream.Read(ref FDistanceAtTop, 4);
      Stream.Read(ref FDistanceAtBottom, 4);
      Stream.Read(ref FDistanceAtLeft, 4);
      Stream.Read(ref FDistanceAtRight, 4);
      Stream.Read(ref B, 1);
      CaptionVisible = B;
      Caption = RtIO.Units.RtIO.DecodeFromStream(Stream);
      { byte b = 0;
        Stream.Read(ref b, 1);
        CaptionAlignment = (TAlignment)b;
      }
      Stream.Read(ref I, 4);
      FTitleRec.Font.FillColor = I;
      // The caption distances are read as 4-byte floats through F; the reads into fields below
      // take 4 bytes each, matching WriteTo.
      Stream.Read(ref F, 4);
      CaptionDistanceBefore = F;
      Stream.Read(ref F, 4);
      CaptionDistanceAfter = F;
      RtIO.Units.RtIO.FromStream(Stream, CaptionFont);
      RtIO.Units.RtIO.FromStream(Stream, FFont);
      Stream.Read(ref FStartAngle, 4);
      Stream.Read(ref FTotalAngle, 4);
      Stream.Read(ref F3DElevation, 4);
      Stream.Read(ref F3DPieHeightPercent, 4);
      Stream.Read(ref FDonutHoleSize, 4);
      Stream.Read(ref FLabelSize, 4);
      Stream.Read(ref FCalloutRounding, 4);
      Stream.Read(ref FCalloutDistanceToPie, 4);
      Stream.Read(ref FCalloutSpaceToBorder, 4);
      { byte b = 0;
        Stream.Read(ref b, 1);
        FPieChartType = (TRtPieChartType)b;
      }
      // Booleans are read straight into their fields, one byte each, which bypasses any property
      // setters.
      Stream.Read(ref FAutoUpdate, 1);
      Stream.Read(ref FOutliersVisible, 1);
      Stream.Read(ref FOrderAscending, 1);
      Stream.Read(ref FDropShadow, 1);
      { byte b = 0;
        Stream.Read(ref b, 1);
        FLabelFrom = (RtBars.TRtLabelStyle)b;
      }
      { byte b = 0;
        Stream.Read(ref b, 1);
        FLabelPosition = (TRtPieLabelPosition)b;
      }
      FLabelFormat = RtIO.Units.RtIO.DecodeFromStream(Stream);
      { byte b = 0;
        Stream.Read(ref b, 1);
        FCalloutArrowVisibleMode = (TRtCalloutArrowVisibleMode)b;
      }
      Stream.Read(ref I, 4);
      FCalloutBackColor = I;
      Stream.Read(ref FCalloutRaised, 1);
      Stream.Read(ref FCalloutLowered, 1);
      Stream.Read(ref FCalloutShadow, 1);
      RtIO.Units.RtIO.FromStream(Stream, FSegmentBorder);
      RtIO.Units.RtIO.FromStream(Stream, FCalloutGradient);
      RtIO.Units.RtIO.FromStream(Stream, FCalloutFrame);
      RtIO.Units.RtIO.FromStream(Stream, (RtStyles.TRtLineSettings)FCalloutArrow);
      // As with the vectors, an empty reference keeps the current palette. A reference that
      // resolves to nothing, or to something that is not a TRtFillPalette, sets the field to null.
      S = RtIO.Units.RtIO.StringFromStream(Stream);
      if (S != "")     FSegmentSettingsPalette = RtIO.Units.RtIO.GetComponentFromRef(S) as TRtFillPalette;

      Stream.Read(ref I, 4);
      // The palette is touched only when entries follow. A count of 0 keeps both the current
      // palette and its entries, even though WriteTo writes 0 for a null palette.
      if (I > 0) {
        if (FSegmentSettingsPalette == null) {
          // A palette is created only when there are entries to hold, and it is owned by the
          // chart's Owner.
          SegmentSettingsPalette = new TRtFillPalette(this.Owner);
        }
        // Existing entries are discarded so the stored list replaces, rather than extends, the
        // palette.
        FSegmentSettingsPalette.Clear();
        for (; I > 0; I--) {
          // Each entry is given the palette's InvalidateControls as its callback; its colors and
          // style are then set through the fields, so setting them does not trigger that callback
          // per value.
          TRtFillSettings T = new TRtFillSettings(FSegmentSettingsPalette.InvalidateControls);
          int C = 0;
          Stream.Read(ref C, 4);
          T.FForeColor = C;
          Stream.Read(ref C, 4);
          T.FBackColor = C;
          { byte b = 0;
            Stream.Read(ref b, 1);
            T.FAreaStyle = (RtGDI.TRtAreaStyle)b;
          }
          FSegmentSettingsPalette.Add(T);
        }
      }
      } finally {
        FCanSet = true;
        EndUpdate();
      }
      Modified();
    }


    /// <summary>
    /// Methode, die den Inhalt des Objektes in einen Xml-Node speichert
    /// </summary>
    /// <param name="Node">Zielnode</param>
    /// <param name="IncludeValues">Gibt an, ob auch die Daten gespeichert werden sollen</param>
    public override void WriteTo(IXMLNode Node, [DefaultParameterValue(false)] bool IncludeValues) {
      int I;
      int Temp;
      // The root element is named after the runtime type, so a subclass writes an element with its
      // own name.
      IXMLNode Root = Node.AddChild(GetType().Name, -1);
      IXMLNode myNode = Root;
      IXMLNode ItemNode;
      myNode.SetAttribute("Name", RtIO.Units.RtIO.GetComponentRef(this));
      if (IncludeValues) {
        // The same test as in the binary writer: a vector is written only if it is a
        // TRtDoubleVector, in its own child element.
        if (FValues != null && FValues is RtVectors.TRtDoubleVector) {
          myNode = Root.AddChild("Values", -1);
          (FValues as RtVectors.TRtDoubleVector).WriteTo(myNode);
        }
        if (FExplodePercent != null && FExplodePercent is RtVectors.TRtDoubleVector) {
          myNode = Root.AddChild("ExplodePercent", -1);
          (FExplodePercent as RtVectors.TRtDoubleVector).WriteTo(myNode);
        }
        if (FDBData) {
          myNode = Root.AddChild("Database", -1);
          myNode.SetAttribute("DataSource", RtIO.Units.RtIO.GetComponentRef(DataSource));
          myNode.SetAttribute("CaptionsField", CaptionsField);
        } else {
          myNode = Root.AddChild("Captions", -1);
          // Captions are stored as a Count attribute plus one Item element per caption, with the
          // caption as element text.
          myNode.SetAttribute("Count", FCaptions.Count);
          if (FCaptions.Count > 0) {
            for (I = 0; I < FCaptions.Count; I++) {
              ItemNode = myNode.AddChild("Item", -1);
              ItemNode.SetText(FCaptions[I]);
            }
          }
        }
      }
      // Legends are counted by the same rule as in the binary format, so Count equals the number
      // of legend elements that follow.
      Temp = 0;
      foreach (TRtPieLegend TempItem in FRelatedLegends) {
        if (TempItem.Name != "") {
          Temp = Temp + 1;
        }
      }
      myNode = Root.AddChild("RelatedLegends", -1);
      myNode.SetAttribute("Count", Temp);
      foreach (TRtPieLegend Item in FRelatedLegends) {
        if (Item.Name != "") {
          Item.WriteTo(myNode);
        }
      }
      myNode = Root.AddChild("Properties", -1);
      myNode.SetAttribute("Visible", Visible);
      myNode.SetAttribute("Anchors", ((byte)Anchors));
      myNode.SetAttribute("Align", ((byte)Align));
      myNode.SetAttribute("Top", Top);
      myNode.SetAttribute("Left", Left);
      myNode.SetAttribute("Width", Width);
      myNode.SetAttribute("Height", Height);
      myNode.SetAttribute("BorderStyle", ((byte)BorderStyle));
      myNode.SetAttribute("Hint", Hint);
      myNode.SetAttribute("ParentShowHint", ParentShowHint);
      myNode.SetAttribute("ShowHint", ShowHint);
      // Colors are written as text through ARGBToString. Here and for the callout and palette
      // colors the flag is true, while the caption color further down passes false.
      myNode.SetAttribute("BackColor", RtGDI.Units.RtGDI.ARGBToString(BackColor, true));
      RtIO.Units.RtIO.ToNode(myNode, BackgroundGradient, "Gradient");
      // BorderDistances, Caption and PieDonut hang under Properties, Palette under PieDonut. The
      // GetParentNode calls below climb back to Properties between them.
      myNode = myNode.AddChild("BorderDistances", -1);
      // Unlike the binary format, distances and angles are written as text through DoubleToStr.
      myNode.SetAttribute("Top", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FDistanceAtTop));
      myNode.SetAttribute("Bottom", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FDistanceAtBottom));
      myNode.SetAttribute("Left", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FDistanceAtLeft));
      myNode.SetAttribute("Right", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FDistanceAtRight));
      myNode = myNode.GetParentNode();
      myNode = myNode.AddChild("Caption", -1);
      myNode.SetAttribute("Visible", CaptionVisible);
      // The caption is encoded to bytes and decoded back with Encoding.Default, so only characters
      // that encoding can represent survive. A null caption is written as an empty string.
      string AnsiCaption = System.Text.Encoding.Default.GetString(System.Text.Encoding.Default.GetBytes(Caption ?? ""));
      myNode.SetAttribute("Text", AnsiCaption);
      // The caption's layout settings go into a nested Properties element under Caption; Visible
      // is written both on Caption and here.
      myNode = myNode.AddChild("Properties", -1);
      myNode.SetAttribute("Visible", CaptionVisible);
      myNode.SetAttribute("Alignment", ((byte)CaptionAlignment));
      myNode.SetAttribute("Color", RtGDI.Units.RtGDI.ARGBToString(CaptionColor, false));
      myNode.SetAttribute("DistanceBefore", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(CaptionDistanceBefore));
      myNode.SetAttribute("DistanceAfter", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(CaptionDistanceAfter));
      myNode = myNode.GetParentNode();
      // The caption font is written under Caption, after the step back up from its nested
      // Properties.
      RtIO.Units.RtIO.ToNode(myNode, CaptionFont);
      myNode = myNode.GetParentNode();
      myNode = myNode.AddChild("PieDonut", -1);
      myNode.SetAttribute("ChartType", ((byte)FPieChartType));
      myNode.SetAttribute("AutoUpdate", FAutoUpdate);
      myNode.SetAttribute("OutliersVisible", FOutliersVisible);
      myNode.SetAttribute("OrderAscending", FOrderAscending);
      myNode.SetAttribute("StartAngle", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FStartAngle));
      myNode.SetAttribute("TotalAngle", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FTotalAngle));
      myNode.SetAttribute("Elevation", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(F3DElevation));
      myNode.SetAttribute("PieHeight", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(F3DPieHeightPercent));
      myNode.SetAttribute("DonutHoleSize", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FDonutHoleSize));
      myNode.SetAttribute("DropShadow", FDropShadow);
      // The segment border settings are written inside the PieDonut element.
      RtIO.Units.RtIO.ToNode(myNode, FSegmentBorder, "SegmentBorder");
      myNode = myNode.AddChild("Labels", -1);
      myNode.SetAttribute("From", ((byte)FLabelFrom));
      myNode.SetAttribute("Position", ((byte)FLabelPosition));
      myNode.SetAttribute("Format", FLabelFormat);
      myNode.SetAttribute("Size", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FLabelSize));
      // The label font is written inside Labels, next to the label attributes.
      RtIO.Units.RtIO.ToNode(myNode, FFont);
      // Callouts is nested inside Labels, so two steps up lead back to PieDonut, where ReadFrom
      // looks for Palette.
      myNode = myNode.AddChild("Callouts", -1);
      myNode.SetAttribute("Rounding", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FCalloutRounding));
      myNode.SetAttribute("DistanceToPie", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FCalloutDistanceToPie));
      myNode.SetAttribute("SpaceToBorder", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FCalloutSpaceToBorder));
      myNode.SetAttribute("ArrowVisibleMode", ((byte)FCalloutArrowVisibleMode));
      myNode.SetAttribute("BackColor", RtGDI.Units.RtGDI.ARGBToString(FCalloutBackColor, true));
      myNode.SetAttribute("Raised", FCalloutRaised);
      myNode.SetAttribute("Lowered", FCalloutLowered);
      myNode.SetAttribute("Shadow", FCalloutShadow);
      RtIO.Units.RtIO.ToNode(myNode, (RtStyles.TRtLineSettings)FCalloutArrow, "Arrow");
      RtIO.Units.RtIO.ToNode(myNode, FCalloutGradient, "Gradient");
      RtIO.Units.RtIO.ToNode(myNode, FCalloutFrame, "Frame");
      myNode = myNode.GetParentNode();
      myNode = myNode.GetParentNode();
      // Palette is a child of PieDonut, not of the root.
      myNode = myNode.AddChild("Palette", -1);
      // The palette's reference is stored as Name, so the palette can be matched by reference as
      // in the binary format.
      myNode.SetAttribute("Name", RtIO.Units.RtIO.GetComponentRef(FSegmentSettingsPalette));
      Temp = 0;
      // A null palette gives Count 0 and no Item elements.
      if (FSegmentSettingsPalette != null) {
        Temp = FSegmentSettingsPalette.Count;
      }
      myNode.SetAttribute("Count", Temp);
      for (I = 0; I < Temp; I++) {
        ItemNode = myNode.AddChild("Item", -1);
        // Entries are read through their fields; each entry becomes an Item element with two
        // colors and the area style as a byte.
        ItemNode.SetAttribute("ForeColor", RtGDI.Units.RtGDI.ARGBToString(FSegmentSettingsPalette[I].FForeColor, true));
        ItemNode.SetAttribute("BackColor", RtGDI.Units.RtGDI.ARGBToString(FSegmentSettingsPalette[I].FBackColor, true));
        ItemNode.SetAttribute("AreaStyle", ((byte)FSegmentSettingsPalette[I].FAreaStyle));
      }
    }

  } // from unit RtPieDonut
}
