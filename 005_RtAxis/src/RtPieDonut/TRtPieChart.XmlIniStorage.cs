/*
 * Loads the pie chart's settings from an XML node tree and saves them to an INI file section.
 * ReadFrom walks a fixed nested layout of elements. It resolves linked components (value vectors,
 * legends, palette) by name and creates them when a name finds nothing, then assigns layout,
 * caption, pie, label, callout and palette settings, many of them straight into backing fields. It
 * runs between BeginUpdate and EndUpdate with FCanSet cleared, and calls Modified once, after
 * every value is in. WriteTo flattens the same settings into dotted keys of one section, with
 * vectors and legends going to their own derived sections.
 */
namespace RtPieDonut {
    using Borland.Delphi;
    using Borland.Vcl;
    using RtStringFunctions;
    using RtIO;
    using RtBars;
    using System;
    using RtStyles;
    using RtGDI;
    using System.Drawing;
    using RtGraph2D;
    using RtPieLegend;
    using RtVectors;
    using RtRichLabel;
    using static RtStringFunctions.Units.RtStringFunctions;
    using static Borland.Vcl.Units.SysUtils;
    using GDI = RtGDI.Units.RtGDI;


    public partial class TRtPieChart : TRtCustomGraph {

        /// <summary>
        /// Values, ExplodePercent and the Database or Captions element are optional, each read only
        /// when found; RelatedLegends, Properties and the elements nested under Properties are read
        /// without that test.
        /// </summary>
        public override void ReadFrom(IXMLNode Node) {
            // FCanSet stays false from here until after EndUpdate, so any code that tests it sees
            // the chart as mid-load during every assignment below.
            FCanSet = false;
            BeginUpdate();
            IXMLNode curNode;
            int i;
            TRtPieLegend legend;
            TRtFillSettings sett;
            IXMLNode gradNode;
            string cname;
            // The vector sits as the first child of the Values element. A non-empty Name is looked
            // up, and its result, or null, replaces FValues; with an empty Name the current
            // FValues stays. If FValues is then null, a new vector owned by the chart's owner is
            // made, and ReadFrom loads the element's data into whichever vector results.
            curNode = Node.GetChildNodes().GetNode("Values");
            if ((curNode != null) && curNode.GetHasChildNodes()) {
                curNode = curNode.GetChildNodes().GetNode((sbyte)0);
                cname = (string)curNode.GetAttribute("Name");
                if (!string.IsNullOrEmpty(cname)) {
                    FValues = RtIO.Units.RtIO.GetComponentFromRef(cname) as TRtDoubleVector;
                }
                if (FValues == null) {
                    FValues = new TRtDoubleVector(Borland.Vcl.TComponentHelper.get_Owner(this));
                }
                ((FValues as TRtDoubleVector)).ReadFrom(curNode);
            }
            // Same lookup, reuse-or-create and load steps as for Values, applied to the explode
            // percentages.
            curNode = Node.GetChildNodes().GetNode("ExplodePercent");
            if ((curNode != null) && curNode.GetHasChildNodes()) {
                curNode = curNode.GetChildNodes().GetNode((sbyte)0);
                cname = (string)curNode.GetAttribute("Name");
                if (!string.IsNullOrEmpty(cname)) {
                    FExplodePercent = RtIO.Units.RtIO.GetComponentFromRef(cname) as TRtDoubleVector;
                }
                if (FExplodePercent == null) {
                    FExplodePercent = new TRtDoubleVector(Borland.Vcl.TComponentHelper.get_Owner(this));
                }
                ((FExplodePercent as TRtDoubleVector)).ReadFrom(curNode);
            }
            // WriteTo writes a Database or a Captions element only with the values; either is
            // looked up by name.
            curNode = Node.GetChildNodes().FindNode("Database") ?? Node.GetChildNodes().FindNode("Captions");
            // A Database element binds the chart to a data source resolved by reference and to a
            // captions field; the caption list is left as it is in that case.
            if ((curNode != null) && (curNode.GetNodeName() == "Database")) {
                DataSource = RtIO.Units.RtIO.GetComponentFromRef((string)curNode.GetAttribute("DataSource")) as TDataSource;
                CaptionsField = (string)curNode.GetAttribute("CaptionsField");
            }
            // A Captions element replaces the caption list: it is cleared, then each child's text
            // is appended in document order, so an empty element leaves no captions.
            if ((curNode != null) && (curNode.GetNodeName() == "Captions")) {
                FCaptions.Clear();
                for (i = 0; i <= curNode.GetChildNodes().GetCount() - 1; ++i) {
                    FCaptions.Add(curNode.GetChildNodes().GetNode(i).GetText());
                }
            }
            // Legends are rebuilt from scratch. Each child with a Name is resolved to an existing
            // TRtPieLegend, or, when none is found, a new legend is created under the reference's
            // owner with the component name taken from that reference. Children without a Name are
            // skipped.
            FRelatedLegends.Clear();
            curNode = Node.GetChildNodes().GetNode("RelatedLegends");
            for (i = 0; i <= curNode.GetChildNodes().GetCount() - 1; ++i) {
                gradNode = curNode.GetChildNodes().GetNode(i);
                cname = (string)gradNode.GetAttribute("Name");
                if (!string.IsNullOrEmpty(cname)) {
                    legend = RtIO.Units.RtIO.GetComponentFromRef(cname) as TRtPieLegend;
                    if (legend == null) {
                        legend = new TRtPieLegend(RtIO.Units.RtIO.RefOwner(cname));
                        legend.Name = RtIO.Units.RtIO.ComponentName(cname);
                    }
                    legend.ReadFrom(gradNode);
                    // A legend that has no parent yet is parented to this chart; one that already
                    // has a parent keeps it.
                    if (legend.Parent == null) {
                        legend.Parent = this;
                    }
                    // Only a legend that already points at this chart is added to FRelatedLegends
                    // here; any other is pointed at this chart through its PieChart property
                    // instead and is not added by this method.
                    if (object.Equals(legend.PieChart, this)) {
                        FRelatedLegends.Add(legend);
                    } else {
                        legend.PieChart = this;
                    }
                }
            }
            // From here one cursor moves through nested elements: Properties, its BorderDistances
            // child, back up, Caption and its Properties child, back up twice, then PieDonut with
            // Labels and Callouts inside it, and last Palette under PieDonut. Each GetParentNode
            // call undoes one step down, so the order of these steps must match that nesting.
            curNode = Node.GetChildNodes().GetNode("Properties");
            Visible = Convert.ToBoolean(curNode.GetAttribute("Visible"));
            // Enumerated and set values are stored as integers and cast back; Anchors goes through
            // a byte before the cast.
            Anchors = (TAnchors)(byte)Convert.ToInt32(curNode.GetAttribute("Anchors"));
            Align = (TAlign)Convert.ToByte(curNode.GetAttribute("Align"));
            Top = Convert.ToInt32(curNode.GetAttribute("Top"));
            Left = Convert.ToInt32(curNode.GetAttribute("Left"));
            Width = Convert.ToInt32(curNode.GetAttribute("Width"));
            Height = Convert.ToInt32(curNode.GetAttribute("Height"));
            BorderStyle = (TBorderStyle)Convert.ToByte(curNode.GetAttribute("BorderStyle"));
            Hint = (string)curNode.GetAttribute("Hint");
            ParentShowHint = Convert.ToBoolean(curNode.GetAttribute("ParentShowHint"));
            ShowHint = Convert.ToBoolean(curNode.GetAttribute("ShowHint"));
            BackColor = GDI.ColorToARGB(Convert.ToString(curNode.GetAttribute("BackColor")));
            RtIO.Units.RtIO.FromNode(curNode, BackgroundGradient, "Gradient");
            // BorderDistances holds the four margin values as text, parsed by DoubleFromStr and
            // narrowed to float; the cursor then returns to Properties.
            curNode = curNode.GetChildNodes().GetNode("BorderDistances");
            FDistanceAtTop = (float)DoubleFromStr((string)curNode.GetAttribute("Top"));
            FDistanceAtBottom = (float)DoubleFromStr((string)curNode.GetAttribute("Bottom"));
            FDistanceAtLeft = (float)DoubleFromStr((string)curNode.GetAttribute("Left"));
            FDistanceAtRight = (float)DoubleFromStr((string)curNode.GetAttribute("Right"));
            curNode = curNode.GetParentNode();
            curNode = curNode.GetChildNodes().GetNode("Caption");
            Caption = (string)curNode.GetAttribute("Text");
            // Caption's own Properties child carries visibility, alignment, color and spacing. The
            // cursor then climbs back to Caption so that the caption font is read from that
            // element.
            curNode = curNode.GetChildNodes().GetNode("Properties");
            CaptionVisible = Convert.ToBoolean(curNode.GetAttribute("Visible"));
            CaptionAlignment = (TAlignment)Convert.ToByte(curNode.GetAttribute("Alignment"));
            CaptionColor = GDI.ColorToARGB(Convert.ToString(curNode.GetAttribute("Color")));
            CaptionDistanceBefore = (float)DoubleFromStr((string)curNode.GetAttribute("DistanceBefore"));
            CaptionDistanceAfter = (float)DoubleFromStr((string)curNode.GetAttribute("DistanceAfter"));
            curNode = curNode.GetParentNode();
            RtIO.Units.RtIO.FromNode(curNode, CaptionFont);
            // Back at Properties, whose PieDonut child holds the chart type, flags, angles, 3D
            // values, hole size and segment border.
            curNode = curNode.GetParentNode();
            curNode = curNode.GetChildNodes().GetNode("PieDonut");
            FPieChartType = (TRtPieChartType)Convert.ToByte(curNode.GetAttribute("ChartType"));
            FAutoUpdate = Convert.ToBoolean(curNode.GetAttribute("AutoUpdate"));
            FOutliersVisible = Convert.ToBoolean(curNode.GetAttribute("OutliersVisible"));
            FOrderAscending = Convert.ToBoolean(curNode.GetAttribute("OrderAscending"));
            // Angles and sizes are parsed from text and narrowed to float, then written straight
            // to fields, so no property setter runs for them.
            FStartAngle = (float)DoubleFromStr((string)curNode.GetAttribute("StartAngle"));
            FTotalAngle = (float)DoubleFromStr((string)curNode.GetAttribute("TotalAngle"));
            F3DElevation = (float)DoubleFromStr((string)curNode.GetAttribute("Elevation"));
            F3DPieHeightPercent = (float)DoubleFromStr((string)curNode.GetAttribute("PieHeight"));
            FDonutHoleSize = (float)DoubleFromStr((string)curNode.GetAttribute("DonutHoleSize"));
            FDropShadow = Convert.ToBoolean(curNode.GetAttribute("DropShadow"));
            RtIO.Units.RtIO.FromNode(curNode, FSegmentBorder, "SegmentBorder");
            // Labels lies inside PieDonut, and Callouts inside Labels; the label font is read from
            // the Labels element itself.
            curNode = curNode.GetChildNodes().GetNode("Labels");
            FLabelFrom = (TRtLabelStyle)Convert.ToByte(curNode.GetAttribute("From"));
            FLabelPosition = (TRtPieLabelPosition)Convert.ToByte(curNode.GetAttribute("Position"));
            FLabelFormat = (string)curNode.GetAttribute("Format");
            FLabelSize = (float)DoubleFromStr((string)curNode.GetAttribute("Size"));
            RtIO.Units.RtIO.FromNode(curNode, FFont);
            curNode = curNode.GetChildNodes().GetNode("Callouts");
            FCalloutRounding = (float)DoubleFromStr((string)curNode.GetAttribute("Rounding"));
            FCalloutDistanceToPie = (float)DoubleFromStr((string)curNode.GetAttribute("DistanceToPie"));
            FCalloutSpaceToBorder = (float)DoubleFromStr((string)curNode.GetAttribute("SpaceToBorder"));
            FCalloutArrowVisibleMode = (TRtCalloutArrowVisibleMode)Convert.ToByte(curNode.GetAttribute("ArrowVisibleMode"));
            FCalloutBackColor = GDI.ColorToARGB(Convert.ToString(curNode.GetAttribute("BackColor")));
            FCalloutRaised = Convert.ToBoolean(curNode.GetAttribute("Raised"));
            FCalloutLowered = Convert.ToBoolean(curNode.GetAttribute("Lowered"));
            FCalloutShadow = Convert.ToBoolean(curNode.GetAttribute("Shadow"));
            RtIO.Units.RtIO.FromNode(curNode, (TRtLineSettings)FCalloutArrow, "Arrow");
            RtIO.Units.RtIO.FromNode(curNode, FCalloutGradient, "Gradient");
            RtIO.Units.RtIO.FromNode(curNode, FCalloutFrame, "Frame");
            // Two steps up lead from Callouts back to PieDonut, which holds the Palette element.
            curNode = curNode.GetParentNode();
            curNode = curNode.GetParentNode();
            // A non-empty palette Name is looked up, and its result, or null, replaces the field;
            // an empty Name keeps the current palette.
            curNode = curNode.GetChildNodes().GetNode("Palette");
            cname = (string)curNode.GetAttribute("Name");
            if (!string.IsNullOrEmpty(cname)) {
                FSegmentSettingsPalette = RtIO.Units.RtIO.GetComponentFromRef(cname) as TRtFillPalette;
            }
            // Entries are loaded only when Count is above zero. A missing palette is then created
            // under the chart's owner, cleared and refilled from the first Count children, so a
            // palette found by name loses its old entries. With Count 0 the palette is left
            // untouched.
            if (Convert.ToInt32(curNode.GetAttribute("Count")) > 0) {
                if (FSegmentSettingsPalette == null) {
                    SegmentSettingsPalette = new TRtFillPalette(Borland.Vcl.TComponentHelper.get_Owner(this));
                }
                FSegmentSettingsPalette.Clear();
                for (i = 0; i <= Convert.ToInt32(curNode.GetAttribute("Count")) - 1; ++i) {
                    gradNode = curNode.GetChildNodes().GetNode(i);
                    // Each entry gets the palette's InvalidateControls method as its callback, and
                    // its colors and area style are written to its fields directly. For example,
                    // Count 3 reads children 0, 1 and 2.
                    sett = new TRtFillSettings(FSegmentSettingsPalette.InvalidateControls);
                    sett.FForeColor = GDI.ColorToARGB(Convert.ToString(gradNode.GetAttribute("ForeColor")));
                    sett.FBackColor = GDI.ColorToARGB(Convert.ToString(gradNode.GetAttribute("BackColor")));
                    sett.FAreaStyle = (TRtAreaStyle)Convert.ToByte(gradNode.GetAttribute("AreaStyle"));
                    FSegmentSettingsPalette.Add(sett);
                }
            }
            // EndUpdate closes the BeginUpdate from the start; FCanSet is restored only after it,
            // and Modified is raised last, once for the whole load.
            EndUpdate();
            FCanSet = true;
            Modified();
        }

        /// <summary>
        /// Writes the chart into one INI section under dotted key names. IncludeValues adds the
        /// data: the two vectors in subsections Section.Values and Section.ExplodePercent, then
        /// either the data-source binding or the caption list. Without it only the layout, style,
        /// legend and palette settings are written.
        /// </summary>
        public override void WriteTo(TCustomIniFile Ini, string Section, bool IncludeValues = false) {
            // The Name key holds this chart's component reference, the same kind of reference that
            // GetComponentFromRef resolves when reading.
            Ini.WriteString(Section, "Name", RtIO.Units.RtIO.GetComponentRef(this));
            int i;
            int u;
            if (IncludeValues) {
                if (FValues != null && ((object)FValues) is TRtDoubleVector) {
                    (((object)FValues) as TRtDoubleVector).WriteTo(Ini, String.Concat(Section, ".Values"));
                }
                if (FExplodePercent != null && ((object)FExplodePercent) is TRtDoubleVector) {
                    (((object)FExplodePercent) as TRtDoubleVector).WriteTo(Ini, String.Concat(Section, ".ExplodePercent"));
                }
                // FDBData picks which caption source is saved: the DataSource reference with the
                // CaptionsField name, or Captions.Count followed by keys Captions[0] to
                // Captions[Count-1], each text passed through EncodeForIni.
                Ini.WriteBool(Section, "FromDatabase", FDBData);
                if (FDBData) {
                    Ini.WriteString(Section, "DataSource", RtIO.Units.RtIO.GetComponentRef(DataSource));
                    Ini.WriteString(Section, "CaptionsField", CaptionsField);
                } else {
                    Ini.WriteInteger(Section, "Captions.Count", FCaptions.Count);
                    for (i = 0; i <= FCaptions.Count - 1; ++i) {
                        Ini.WriteString(Section, String.Concat("Captions[", IntToStr(i), "]"), RtIO.Units.RtIO.EncodeForIni(FCaptions[i]));
                    }
                }
            }
            // Legends without a Name are left out, so the count is taken in a first pass and the
            // second pass numbers saved legends densely. For legends named A, empty and B, the
            // count is 2, and A and B go to subsections Section.RelatedLegends(0) and
            // Section.RelatedLegends(1).
            u = 0;
            for (i = 0; i <= FRelatedLegends.Count - 1; ++i) {
                if (!string.IsNullOrEmpty((FRelatedLegends[i] as TRtPieLegend).Name)) {
                    ++u;
                }
            }
            Ini.WriteInteger(Section, "RelatedLegends.Count", u);
            u = 0;
            for (i = 0; i <= FRelatedLegends.Count - 1; ++i) {
                if (!string.IsNullOrEmpty((FRelatedLegends[i] as TRtPieLegend).Name)) {
                    (FRelatedLegends[i] as TRtPieLegend).WriteTo(Ini, String.Concat(Section, ".RelatedLegends(", IntToStr(u), ")"));
                    ++u;
                }
            }
            // Layout and hint keys use the same names as the Properties attributes read by
            // ReadFrom, with enumerations and sets written as integers.
            Ini.WriteBool(Section, "Visible", Visible);
            Ini.WriteInteger(Section, "Anchors", (int)Anchors);
            Ini.WriteInteger(Section, "Align", (int)Align);
            Ini.WriteInteger(Section, "Top", Top);
            Ini.WriteInteger(Section, "Left", Left);
            Ini.WriteInteger(Section, "Width", Width);
            Ini.WriteInteger(Section, "Height", Height);
            Ini.WriteInteger(Section, "BorderStyle", (int)BorderStyle);
            Ini.WriteString(Section, "Hint", Hint);
            Ini.WriteBool(Section, "ParentShowHint", ParentShowHint);
            Ini.WriteBool(Section, "ShowHint", ShowHint);
            // BackColor is formatted with the true flag of ARGBToString, as are the callout back
            // color and the palette colors; the caption and label colors pass false.
            Ini.WriteString(Section, "BackColor", GDI.ARGBToString(BackColor, true));
            RtIO.Units.RtIO.ToIni(Ini, Section, "BackgroundGradient", BackgroundGradient);
            // Floating values are stored as text through DoubleToStr; ReadFrom parses its
            // attributes with DoubleFromStr.
            Ini.WriteString(Section, "DistanceAtTop", DoubleToStr(FDistanceAtTop));
            Ini.WriteString(Section, "DistanceAtBottom", DoubleToStr(FDistanceAtBottom));
            Ini.WriteString(Section, "DistanceAtLeft", DoubleToStr(FDistanceAtLeft));
            Ini.WriteString(Section, "DistanceAtRight", DoubleToStr(FDistanceAtRight));
            // Caption text goes through EncodeForIni, as each caption entry does, while Hint and
            // Labels.Format are written as they are.
            Ini.WriteString(Section, "Caption", RtIO.Units.RtIO.EncodeForIni(Caption));
            Ini.WriteBool(Section, "Caption.Visible", CaptionVisible);
            Ini.WriteInteger(Section, "Caption.Alignment", (int)CaptionAlignment);
            Ini.WriteString(Section, "Caption.Color", GDI.ARGBToString(CaptionColor, false));
            Ini.WriteString(Section, "Caption.DistanceBefore", DoubleToStr(CaptionDistanceBefore));
            Ini.WriteString(Section, "Caption.DistanceAfter", DoubleToStr(CaptionDistanceAfter));
            RtIO.Units.RtIO.ToIni(Ini, Section, "Caption.Font", CaptionFont);
            Ini.WriteInteger(Section, "ChartType", (int)FPieChartType);
            Ini.WriteBool(Section, "AutoUpdate", FAutoUpdate);
            Ini.WriteBool(Section, "OutliersVisible", FOutliersVisible);
            Ini.WriteBool(Section, "OrderAscending", FOrderAscending);
            Ini.WriteString(Section, "StartAngle", DoubleToStr(FStartAngle));
            Ini.WriteString(Section, "TotalAngle", DoubleToStr(FTotalAngle));
            Ini.WriteString(Section, "Elevation", DoubleToStr(F3DElevation));
            Ini.WriteString(Section, "PieHeight", DoubleToStr(F3DPieHeightPercent));
            Ini.WriteString(Section, "DonutHoleSize", DoubleToStr(FDonutHoleSize));
            Ini.WriteBool(Section, "DropShadow", FDropShadow);
            RtIO.Units.RtIO.ToIni(Ini, Section, "SegmentBorder", FSegmentBorder);
            Ini.WriteString(Section, "Labels.Size", DoubleToStr(FLabelSize));
            // Labels.Color repeats the label font's fill color as its own key, beside the full
            // font written as Labels.Font.
            Ini.WriteString(Section, "Labels.Color", GDI.ARGBToString(FFont.FillColor, false));
            Ini.WriteInteger(Section, "Labels.Position", (int)FLabelPosition);
            Ini.WriteInteger(Section, "Labels.From", (int)FLabelFrom);
            Ini.WriteString(Section, "Labels.Format", FLabelFormat);
            RtIO.Units.RtIO.ToIni(Ini, Section, "Labels.Font", FFont);
            Ini.WriteString(Section, "Callouts.Rounding", DoubleToStr(FCalloutRounding));
            Ini.WriteString(Section, "Callouts.DistanceToPie", DoubleToStr(FCalloutDistanceToPie));
            Ini.WriteString(Section, "Callouts.SpaceToBorder", DoubleToStr(FCalloutSpaceToBorder));
            Ini.WriteInteger(Section, "Callouts.ArrowVisibleMode", (int)FCalloutArrowVisibleMode);
            Ini.WriteString(Section, "Callouts.BackColor", GDI.ARGBToString(FCalloutBackColor, true));
            Ini.WriteBool(Section, "Callouts.Raised", FCalloutRaised);
            Ini.WriteBool(Section, "Callouts.Lowered", FCalloutLowered);
            Ini.WriteBool(Section, "Callouts.Shadow", FCalloutShadow);
            RtIO.Units.RtIO.ToIni(Ini, Section, "Callouts.Arrow", (TRtLineSettings)FCalloutArrow);
            RtIO.Units.RtIO.ToIni(Ini, Section, "Callouts.Frame", FCalloutFrame);
            RtIO.Units.RtIO.ToIni(Ini, Section, "Callouts.Gradient", FCalloutGradient);
            // The Palette key is written even when no palette is assigned; Palette.Count is then
            // 0, so no entry keys follow.
            Ini.WriteString(Section, "Palette", RtIO.Units.RtIO.GetComponentRef(FSegmentSettingsPalette));
            u = 0;
            if (FSegmentSettingsPalette != null) {
                u = FSegmentSettingsPalette.Count;
            }
            Ini.WriteInteger(Section, "Palette.Count", u);
            // Each palette entry i gets three keys, Palette[i].ForeColor, Palette[i].BackColor and
            // Palette[i].AreaStyle, with the area style as its integer value.
            for (i = 0; i <= u - 1; ++i) {
                Ini.WriteString(Section, String.Concat("Palette[", IntToStr(i), "].ForeColor"), GDI.ARGBToString(FSegmentSettingsPalette[i].FForeColor, true));
                Ini.WriteString(Section, String.Concat("Palette[", IntToStr(i), "].BackColor"), GDI.ARGBToString(FSegmentSettingsPalette[i].FBackColor, true));
                Ini.WriteInteger(Section, String.Concat("Palette[", IntToStr(i), "].AreaStyle"), (int)FSegmentSettingsPalette[i].FAreaStyle);
            }
        }
    }
}
