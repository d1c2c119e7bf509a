/*
 * Restores a pie or donut chart's settings from an INI file section, and exposes those settings as
 * properties and single-handler events. ReadFrom finds or creates the linked value vectors and
 * legend components by reference name. It then reads captions, layout, caption, angle, label,
 * callout and palette keys, each defaulting to the current value so that a missing key leaves that
 * setting alone. Most properties return a backing field and send writes through a Set method,
 * which ReadFrom bypasses by writing fields directly. ReadFrom wraps its work in FCanSet false and
 * BeginUpdate/EndUpdate, and ends with Modified.
 */
using Borland.Delphi;
using Borland.Vcl;
using System;
using System.Runtime.CompilerServices;

namespace RtPieDonut
{
    public partial class TRtPieChart : RtGraph2D.TRtCustomGraph
    {
        /// <summary>
        /// Reads the chart from Section of Ini and from the sub-sections Section + ".Values",
        /// ".ExplodePercent" and ".RelatedLegends(i)". Nearly every key passes the current value as
        /// its default, so a key missing from the file keeps its setting. Reading the same file
        /// twice therefore gives the same result.
        /// </summary>
        public override void ReadFrom(TCustomIniFile Ini, string Section)
        {
            // FCanSet stays false until the very end. BeginUpdate here is paired with EndUpdate
            // near the bottom, so the many direct field writes below are announced only once.
            FCanSet = false;
            BeginUpdate();
            // For section "Pie1" the values live in "Pie1.Values", whose "Name" key holds a
            // component reference rather than the data itself.
            string ValuesSection = Section + ".Values";
            if (Ini.SectionExists(ValuesSection))
            {
                string ValuesRef = Ini.ReadString(ValuesSection, "Name", "");
                // An empty or missing Name leaves FValues as it is, even when the sub-section
                // exists.
                if (!string.IsNullOrEmpty(ValuesRef))
                {
                    // An existing component with that reference is reused. The as cast gives null
                    // when the reference names nothing or names a component of another type, and
                    // then a new vector is created under the owner and name parsed from the same
                    // reference.
                    FValues = RtIO.Units.RtIO.GetComponentFromRef(ValuesRef) as RtVectors.TRtDoubleVector;
                    if (FValues == null)
                    {
                        FValues = new RtVectors.TRtDoubleVector(RtIO.Units.RtIO.RefOwner(ValuesRef));
                        FValues.Name = RtIO.Units.RtIO.ComponentName(ValuesRef);
                    }
                    (FValues as RtVectors.TRtDoubleVector).ReadFrom(Ini, ValuesSection);
                }
            }
            // Follows the same lookup-or-create steps as Values, here for the per-segment explode
            // percentages.
            string ExplodePercentSection = Section + ".ExplodePercent";
            if (Ini.SectionExists(ExplodePercentSection))
            {
                string ExplodePercentRef = Ini.ReadString(ExplodePercentSection, "Name", "");
                if (!string.IsNullOrEmpty(ExplodePercentRef))
                {
                    FExplodePercent = RtIO.Units.RtIO.GetComponentFromRef(ExplodePercentRef) as RtVectors.TRtDoubleVector;
                    if (FExplodePercent == null)
                    {
                        FExplodePercent = new RtVectors.TRtDoubleVector(RtIO.Units.RtIO.RefOwner(ExplodePercentRef));
                        FExplodePercent.Name = RtIO.Units.RtIO.ComponentName(ExplodePercentRef);
                    }
                    (FExplodePercent as RtVectors.TRtDoubleVector).ReadFrom(Ini, ExplodePercentSection);
                }
            }
            // i and stop are shared by all three counted loops below; each loop resets them before
            // use.
            int i;
            int stop;
            // When FromDatabase is set, captions come from CaptionsField of DataSource and the
            // stored caption list is not read, so FCaptions keeps its current contents.
            if (Ini.ReadBool(Section, "FromDatabase", false))
            {
                // The default is the current DataSource's own reference, so without a "DataSource"
                // key the lookup resolves to the same source again.
                DataSource = RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section, "DataSource", RtIO.Units.RtIO.GetComponentRef(DataSource))) as TDataSource;
                CaptionsField = Ini.ReadString(Section, "CaptionsField", CaptionsField);
            }
            else
            {
                // A count of -1 means the key is absent, and the caption list is then not touched.
                // A count of 0 clears the list and adds nothing.
                int CaptionCount = Ini.ReadInteger(Section, "Captions.Count", -1);
                if (CaptionCount >= 0)
                {
                    FCaptions.Clear();
                    i = 0;
                    // Uses a Delphi-style counted loop: stop becomes an exclusive bound and the
                    // body runs until i reaches it. With CaptionCount 3, stop goes 2 then 3 and i
                    // takes 0, 1, 2. With CaptionCount 0, stop is -1 and the body is skipped.
                    stop = CaptionCount - 1;
                    if (stop >= i)
                    {
                        stop = stop + 1;
                        do
                        {
                            AnsiString CaptionItemText = default(AnsiString);
                            // Keys are "Captions[0]", "Captions[1]" and so on. A missing key reads
                            // as an empty caption, so the list always ends with exactly
                            // CaptionCount items.
                            CaptionItemText.Data = Borland.Delphi.Units.System.__nb13b4484d67b9c3774c37499(Ini.ReadString(Section, "Captions[" + Borland.Vcl.Units.SysUtils.IntToStr(i) + "]", ""));
                            FCaptions.Add(RtIO.Units.RtIO.DecodeFomIni(CaptionItemText));
                            i = i + 1;
                        }
                        while (i != stop);
                    }
                }
            }
            // Unlike the caption list, the legend list is cleared every time. The count defaults
            // to 0, so a section without legend keys leaves the chart with no related legends.
            FRelatedLegends.Clear();
            int RelatedLegendsCount = Ini.ReadInteger(Section, "RelatedLegends.Count", 0);
            i = 0;
            stop = RelatedLegendsCount - 1;
            if (stop >= i)
            {
                stop = stop + 1;
                do
                {
                    // Each legend has its own section, e.g. "Pie1.RelatedLegends(0)". An entry
                    // with an empty Name is skipped but still advances i.
                    string BarSection = Section + ".RelatedLegends(" + Borland.Vcl.Units.SysUtils.IntToStr(i) + ")";
                    string BarRef = Ini.ReadString(BarSection, "Name", "");
                    if (!string.IsNullOrEmpty(BarRef))
                    {
                        // The legend is found by reference or created under the reference's owner.
                        // It then loads its own settings before being attached to this chart.
                        RtPieLegend.TRtPieLegend Bar = RtIO.Units.RtIO.GetComponentFromRef(BarRef) as RtPieLegend.TRtPieLegend;
                        if (Bar == null)
                        {
                            Bar = new RtPieLegend.TRtPieLegend(RtIO.Units.RtIO.RefOwner(BarRef));
                            Bar.Name = RtIO.Units.RtIO.ComponentName(BarRef);
                        }
                        Bar.ReadFrom(Ini, BarSection);
                        // A legend with no parent is placed on this chart; a legend that already
                        // has a parent keeps it.
                        if (Bar.Parent == null)
                        {
                            Bar.Parent = this;
                        }
                        // A legend already pointing at this chart is added to FRelatedLegends
                        // here. Any other legend is only pointed at this chart through its
                        // PieChart property, and this method does not add it to the list.
                        if (Equals(Bar.PieChart, this))
                        {
                            FRelatedLegends.Add(Bar);
                        }
                        else
                        {
                            Bar.PieChart = this;
                        }
                    }
                    i = i + 1;
                }
                while (i != stop);
            }
            // The control-level layout and appearance keys follow, each falling back to the
            // current value.
            Visible = Ini.ReadBool(Section, "Visible", Visible);
            // The stored integer is cut to its low byte before use, e.g. 258 becomes 2. It then
            // passes through a runtime helper and is cast to TAnchors.
            Anchors = (TAnchors)(byte)Borland.Delphi.Units.System.__n6ffda8d2dab056e496fa4ef9((ulong)(uint)(byte)Ini.ReadInteger(Section, "Anchors", (int)Anchors), 1, 0, 1, 0);
            // Enum settings are stored as their ordinal. The byte casts keep only the low eight
            // bits, so only stored values from 0 to 255 come back unchanged.
            Align = (TAlign)(byte)Ini.ReadInteger(Section, "Align", (int)(byte)Align);
            Top = Ini.ReadInteger(Section, "Top", Top);
            Left = Ini.ReadInteger(Section, "Left", Left);
            Width = Ini.ReadInteger(Section, "Width", Width);
            Height = Ini.ReadInteger(Section, "Height", Height);
            BorderStyle = (Borland.Vcl.TBorderStyle)(byte)Ini.ReadInteger(Section, "BorderStyle", (int)(byte)BorderStyle);
            Hint = Ini.ReadString(Section, "Hint", Hint);
            ParentShowHint = Ini.ReadBool(Section, "ParentShowHint", ParentShowHint);
            ShowHint = Ini.ReadBool(Section, "ShowHint", ShowHint);
            // Colors are stored as text: ARGBToString renders the current color as the default,
            // and ColorToARGB parses the stored text back into an ARGB int.
            BackColor = RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section, "BackColor", RtGDI.Units.RtGDI.ARGBToString(BackColor, true)));
            RtIO.Units.RtIO.FromIni(Ini, Section, "BackgroundGradient", BackgroundGradient);
            // Floats are stored as text, parsed as double and narrowed to float. A stored value
            // beyond float range becomes infinity on the cast and, like NaN, raises
            // OverflowException here, so neither ever reaches the field.
            float TopValue = (float)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "DistanceAtTop", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FDistanceAtTop)));
            if (float.IsNaN(TopValue) || float.IsInfinity(TopValue)) throw new OverflowException();
            // The value goes to the field, not the DistanceAtTop property, so SetDistanceAtTop
            // does not run for loaded margins.
            FDistanceAtTop = TopValue;
            float BottomValue = (float)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "DistanceAtBottom", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FDistanceAtBottom)));
            if (float.IsNaN(BottomValue) || float.IsInfinity(BottomValue)) throw new OverflowException();
            FDistanceAtBottom = BottomValue;
            float LeftValue = (float)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "DistanceAtLeft", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FDistanceAtLeft)));
            if (float.IsNaN(LeftValue) || float.IsInfinity(LeftValue)) throw new OverflowException();
            FDistanceAtLeft = LeftValue;
            float RightValue = (float)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "DistanceAtRight", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FDistanceAtRight)));
            if (float.IsNaN(RightValue) || float.IsInfinity(RightValue)) throw new OverflowException();
            FDistanceAtRight = RightValue;
            AnsiString CaptionText = default(AnsiString);
            // The default is the encoded current caption, so an absent key decodes back to the
            // same text. Stored text goes through DecodeFomIni, as the caption list items do.
            CaptionText.Data = Borland.Delphi.Units.System.__nb13b4484d67b9c3774c37499(Ini.ReadString(Section, "Caption", RtIO.Units.RtIO.EncodeForIni(Caption)));
            Caption = RtIO.Units.RtIO.DecodeFomIni(CaptionText);
            CaptionVisible = Ini.ReadBool(Section, "Caption.Visible", CaptionVisible);
            CaptionAlignment = (Borland.Vcl.TAlignment)(byte)Ini.ReadInteger(Section, "Caption.Alignment", (int)(byte)CaptionAlignment);
            CaptionColor = RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section, "Caption.Color", RtGDI.Units.RtGDI.ARGBToString(CaptionColor, false)));
            // Unlike the margins, caption spacing is assigned through the CaptionDistanceBefore
            // and CaptionDistanceAfter properties, so their setters do run.
            float DistanceBeforeValue = (float)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Caption.DistanceBefore", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(CaptionDistanceBefore)));
            if (float.IsNaN(DistanceBeforeValue) || float.IsInfinity(DistanceBeforeValue)) throw new OverflowException();
            CaptionDistanceBefore = DistanceBeforeValue;
            float DistanceAfterValue = (float)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Caption.DistanceAfter", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(CaptionDistanceAfter)));
            if (float.IsNaN(DistanceAfterValue) || float.IsInfinity(DistanceAfterValue)) throw new OverflowException();
            CaptionDistanceAfter = DistanceAfterValue;
            RtIO.Units.RtIO.FromIni(Ini, Section, "Caption.Font", CaptionFont);
            // From here on, chart-specific values are written to fields directly, skipping their
            // Set methods; the single EndUpdate and Modified at the end follow them.
            FPieChartType = (TRtPieChartType)(byte)Ini.ReadInteger(Section, "ChartType", (int)(byte)FPieChartType);
            FAutoUpdate = Ini.ReadBool(Section, "AutoUpdate", FAutoUpdate);
            FOutliersVisible = Ini.ReadBool(Section, "OutliersVisible", FOutliersVisible);
            FOrderAscending = Ini.ReadBool(Section, "OrderAscending", FOrderAscending);
            // The StartAngle and TotalAngle defaults are read through their properties, which
            // return the same FStartAngle and FTotalAngle fields.
            float StartAngleValue = (float)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "StartAngle", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(StartAngle)));
            if (float.IsNaN(StartAngleValue) || float.IsInfinity(StartAngleValue)) throw new OverflowException();
            FStartAngle = StartAngleValue;
            float TotalAngleValue = (float)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "TotalAngle", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(TotalAngle)));
            if (float.IsNaN(TotalAngleValue) || float.IsInfinity(TotalAngleValue)) throw new OverflowException();
            FTotalAngle = TotalAngleValue;
            float ElevationValue = (float)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Elevation", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(F3DElevation)));
            if (float.IsNaN(ElevationValue) || float.IsInfinity(ElevationValue)) throw new OverflowException();
            F3DElevation = ElevationValue;
            float PieHeightValue = (float)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "PieHeight", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(F3DPieHeightPercent)));
            if (float.IsNaN(PieHeightValue) || float.IsInfinity(PieHeightValue)) throw new OverflowException();
            F3DPieHeightPercent = PieHeightValue;
            float HoleSizeValue = (float)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "DonutHoleSize", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FDonutHoleSize)));
            if (float.IsNaN(HoleSizeValue) || float.IsInfinity(HoleSizeValue)) throw new OverflowException();
            FDonutHoleSize = HoleSizeValue;
            FDropShadow = Ini.ReadBool(Section, "DropShadow", FDropShadow);
            // FromIni fills the existing settings object under the given key prefix. The field
            // itself is passed by value, so the object is updated in place and never replaced.
            RtIO.Units.RtIO.FromIni(Ini, Section, "SegmentBorder", FSegmentBorder);
            float LabelSizeValue = (float)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Labels.Size", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FLabelSize)));
            if (float.IsNaN(LabelSizeValue) || float.IsInfinity(LabelSizeValue)) throw new OverflowException();
            FLabelSize = LabelSizeValue;
            // The label color is kept on the label font's FillColor rather than in a separate
            // field.
            FFont.FillColor = RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section, "Labels.Color", RtGDI.Units.RtGDI.ARGBToString(FFont.FillColor, false)));
            FLabelPosition = (TRtPieLabelPosition)(byte)Ini.ReadInteger(Section, "Labels.Position", (int)(byte)FLabelPosition);
            FLabelFrom = (RtBars.TRtLabelStyle)(byte)Ini.ReadInteger(Section, "Labels.From", (int)(byte)FLabelFrom);
            FLabelFormat = Ini.ReadString(Section, "Labels.Format", FLabelFormat);
            RtIO.Units.RtIO.FromIni(Ini, Section, "Labels.Font", FFont);
            float RoundingValue = (float)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Callouts.Rounding", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FCalloutRounding)));
            if (float.IsNaN(RoundingValue) || float.IsInfinity(RoundingValue)) throw new OverflowException();
            FCalloutRounding = RoundingValue;
            float DistanceToPieValue = (float)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Callouts.DistanceToPie", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FCalloutDistanceToPie)));
            if (float.IsNaN(DistanceToPieValue) || float.IsInfinity(DistanceToPieValue)) throw new OverflowException();
            FCalloutDistanceToPie = DistanceToPieValue;
            float SpaceToBorderValue = (float)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Callouts.SpaceToBorder", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FCalloutSpaceToBorder)));
            if (float.IsNaN(SpaceToBorderValue) || float.IsInfinity(SpaceToBorderValue)) throw new OverflowException();
            FCalloutSpaceToBorder = SpaceToBorderValue;
            FCalloutArrowVisibleMode = (TRtCalloutArrowVisibleMode)(byte)Ini.ReadInteger(Section, "Callouts.ArrowVisibleMode", (int)(byte)FCalloutArrowVisibleMode);
            FCalloutBackColor = RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section, "Callouts.BackColor", RtGDI.Units.RtGDI.ARGBToString(FCalloutBackColor, false)));
            FCalloutRaised = Ini.ReadBool(Section, "Callouts.Raised", FCalloutRaised);
            FCalloutLowered = Ini.ReadBool(Section, "Callouts.Lowered", FCalloutLowered);
            FCalloutShadow = Ini.ReadBool(Section, "Callouts.Shadow", FCalloutShadow);
            RtIO.Units.RtIO.FromIni(Ini, Section, "Callouts.Arrow", FCalloutArrow);
            RtIO.Units.RtIO.FromIni(Ini, Section, "Callouts.Frame", FCalloutFrame);
            RtIO.Units.RtIO.FromIni(Ini, Section, "Callouts.Gradient", FCalloutGradient);
            // The palette reference is looked up under Section followed directly by "Palette",
            // e.g. "Pie1Palette". A non-empty name replaces the field with the lookup result,
            // which is null when nothing matches.
            string PaletteSection = Section + "Palette";
            string PaletteName = Ini.ReadString(PaletteSection, "Name", "");
            if (!string.IsNullOrEmpty(PaletteName))
            {
                FSegmentSettingsPalette = RtIO.Units.RtIO.GetComponentFromRef(PaletteName) as TRtFillPalette;
            }
            // Entries are read only when the count is positive. A count of 0 or a missing key
            // leaves the current palette's entries unchanged.
            int PaletteCount = Ini.ReadInteger(Section, "Palette.Count", -1);
            if (PaletteCount > 0)
            {
                // With no palette yet, one is created under this chart's owner and assigned
                // through the SegmentSettingsPalette property. The next statement uses the field,
                // so it relies on that setter storing the new palette in FSegmentSettingsPalette.
                if (FSegmentSettingsPalette == null)
                {
                    SegmentSettingsPalette = new TRtFillPalette(TComponentHelper.get_Owner(this));
                }
                FSegmentSettingsPalette.Clear();
                i = 0;
                stop = PaletteCount - 1;
                if (stop >= i)
                {
                    stop = stop + 1;
                    do
                    {
                        // Entry keys sit in the main Section with a per-index prefix, e.g.
                        // "Palette[2].ForeColor". Missing colors default to "White" and a missing
                        // style defaults to 53.
                        PaletteSection = "Palette[" + Borland.Vcl.Units.SysUtils.IntToStr(i) + "].";
                        // Each entry takes the palette's InvalidateControls as its constructor
                        // argument. Its colors and style are then written to its F fields directly
                        // rather than through properties.
                        TRtFillSettings PaletteColor = new TRtFillSettings(FSegmentSettingsPalette.InvalidateControls);
                        PaletteColor.FForeColor = RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section, PaletteSection + "ForeColor", "White"));
                        PaletteColor.FBackColor = RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section, PaletteSection + "BackColor", "White"));
                        PaletteColor.FAreaStyle = (RtGDI.TRtAreaStyle)(byte)(Ini.ReadInteger(Section, PaletteSection + "AreaStyle", 53));
                        FSegmentSettingsPalette.Add(PaletteColor);
                        i = i + 1;
                    }
                    while (i != stop);
                }
            }
            // EndUpdate closes the BeginUpdate from the start, and Modified then reports the whole
            // loaded state once. FCanSet is restored only after both.
            EndUpdate();
            Modified();
            FCanSet = true;
        }

        /// <summary>
        /// Hidden from the designer. The value comes from GetCount, and ReadFrom does not store it.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int Count
        {
            get
            {
                return GetCount();
            }
        }
        /// <summary>
        /// Names the data field used for captions. ReadFrom reads it only when "FromDatabase" is
        /// true.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public string CaptionsField
        {
            get
            {
                return GetDataField();
            }
            set
            {
                SetDataField(value);
            }
        }
        /// <summary>
        /// Source of database-driven captions. ReadFrom resolves it by component reference and
        /// keeps the current one when no key is stored.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public TDataSource DataSource
        {
            get
            {
                return GetDataSource();
            }
            set
            {
                SetDataSource(value);
            }
        }
        /// <summary>
        /// Holds the caption list used when captions are not taken from a database. ReadFrom fills
        /// it from the numbered "Captions[i]" keys.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public TStrings Captions
        {
            get
            {
                return GetCaptionsList();
            }
            set
            {
                SetCaptionsList(value);
            }
        }
        /// <summary>
        /// Like most properties below, the getter returns the backing field and the setter goes
        /// through a Set method. ReadFrom writes these fields directly and skips those methods.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public TRtPieLabelPosition LabelPosition
        {
            get
            {
                return FLabelPosition;
            }
            set
            {
                SetLabelPosition(value);
            }
        }
        /// <summary>
        /// A color held as int and marked TRtColor. Both directions go through GetLabelColor and
        /// SetLabelColor, while ReadFrom writes the label font's FillColor directly.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [RtGDI.TRtColor]
        public int LabelColor
        {
            [return: RtGDI.TRtColor]
            get
            {
                return GetLabelColor();
            }
            [param: RtGDI.TRtColor]
            set
            {
                SetLabelColor(value);
            }
        }
        /// <summary>
        /// Number format for labels, stored under "Labels.Format"; an empty string is a valid
        /// value.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public string LabelFormat
        {
            get
            {
                return FLabelFormat;
            }
            set
            {
                SetLabelFormat(value);
            }
        }
        /// <summary>
        /// Stored as its ordinal under "Labels.From".
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public RtBars.TRtLabelStyle LabelFrom
        {
            get
            {
                return FLabelFrom;
            }
            set
            {
                SetLabelFrom(value);
            }
        }
        /// <summary>
        /// Stored as text under "Labels.Size"; NaN and infinity are rejected when loaded.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public float LabelSize
        {
            get
            {
                return FLabelSize;
            }
            set
            {
                SetLabelSize(value);
            }
        }
        /// <summary>
        /// The only property in this file whose setter writes its field directly, with no Set
        /// method to react to the change.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool AutoUpdate
        {
            get
            {
                return FAutoUpdate;
            }
            set
            {
                FAutoUpdate = value;
            }
        }
        /// <summary>
        /// Stored under "OutliersVisible"; ReadFrom sets the field without calling
        /// SetOutliersVisible.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool OutliersVisible
        {
            get
            {
                return FOutliersVisible;
            }
            set
            {
                SetOutliersVisible(value);
            }
        }
        /// <summary>
        /// Stored under "OrderAscending"; ReadFrom sets the field without calling
        /// SetOrderAscending.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool OrderAscending
        {
            get
            {
                return FOrderAscending;
            }
            set
            {
                SetOrderAscending(value);
            }
        }
        /// <summary>
        /// Hides the inherited Font and exposes the chart's rich-text label font, which ReadFrom
        /// loads from "Labels.Font".
        /// </summary>
        public new RtRichLabel.TRtFont Font
        {
            get { RtRichLabel.TRtFont Result = FFont; return Result; }
            set { SetFont(value); }
        }
        /// <summary>
        /// Passes on GetStoreFont's result unchanged.
        /// </summary>
        public bool stored_Font()
        {
            return GetStoreFont();
        }

        /// <summary>
        /// Formats Num with FloatToStr when Format is null or empty, and with FormatFloat(Format,
        /// Num) otherwise. For example, Format "0.0" turns 2.36 into 2.4, written with the current
        /// decimal separator.
        /// </summary>
        [return: RtRichLabel.TRtRichCaption]
        private static string lh(string Format, double Num)
        {
            string Result;
            if (string.IsNullOrEmpty(Format))
            {
                Result = Borland.Vcl.Units.SysUtils.FloatToStr(Num);
            }
            else
            {
                Result = Borland.Vcl.Units.SysUtils.FormatFloat(Format, Num);
            }
            return Result;
        }
        /// <summary>
        /// The four margins are loaded from "DistanceAtTop" and its siblings, and NaN or infinity
        /// there aborts loading.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public float DistanceAtTop
        {
            get
            {
                return FDistanceAtTop;
            }
            set
            {
                SetDistanceAtTop(value);
            }
        }
        [System.ComponentModel.Browsable(true)]
        public float DistanceAtBottom
        {
            get
            {
                return FDistanceAtBottom;
            }
            set
            {
                SetDistanceAtBottom(value);
            }
        }
        [System.ComponentModel.Browsable(true)]
        public float DistanceAtLeft
        {
            get
            {
                return FDistanceAtLeft;
            }
            set
            {
                SetDistanceAtLeft(value);
            }
        }
        [System.ComponentModel.Browsable(true)]
        public float DistanceAtRight
        {
            get
            {
                return FDistanceAtRight;
            }
            set
            {
                SetDistanceAtRight(value);
            }
        }
        /// <summary>
        /// Stored as its ordinal under "ChartType".
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public TRtPieChartType PieChartType
        {
            get
            {
                return FPieChartType;
            }
            set
            {
                SetPieChartType(value);
            }
        }
        /// <summary>
        /// Backed by F3DElevation and stored under the "Elevation" key.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public float ThreeDElevation
        {
            get
            {
                return F3DElevation;
            }
            set
            {
                Set3DElevation(value);
            }
        }
        /// <summary>
        /// Backed by F3DPieHeightPercent and stored under the "PieHeight" key.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public float ThreeDPieHeight
        {
            get
            {
                return F3DPieHeightPercent;
            }
            set
            {
                Set3DPieHeight(value);
            }
        }
        [System.ComponentModel.Browsable(true)]
        public bool DropShadow
        {
            get
            {
                return FDropShadow;
            }
            set
            {
                SetDropShadow(value);
            }
        }
        /// <summary>
        /// Stored as text under "DonutHoleSize".
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public float DonutHoleSize
        {
            get
            {
                return FDonutHoleSize;
            }
            set
            {
                SetDonutHoleSize(value);
            }
        }
        /// <summary>
        /// Loaded from "StartAngle"; ReadFrom writes FStartAngle without calling SetStartAngle.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public float StartAngle
        {
            get
            {
                return FStartAngle;
            }
            set
            {
                SetStartAngle(value);
            }
        }
        [System.ComponentModel.Browsable(true)]
        public float TotalAngle
        {
            get
            {
                return FTotalAngle;
            }
            set
            {
                SetTotalAngle(value);
            }
        }
        /// <summary>
        /// Holds the segment values. ReadFrom reuses or creates this vector from the ".Values"
        /// sub-section by component reference.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public RtVectors.TRtCustomDoubleVector Values
        {
            get
            {
                return FValues;
            }
            set
            {
                SetValues(value);
            }
        }
        /// <summary>
        /// Per-segment explode amounts, loaded the same way from the ".ExplodePercent" sub-section.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public RtVectors.TRtCustomDoubleVector ExplodePercent
        {
            get
            {
                return FExplodePercent;
            }
            set
            {
                SetExplodePercent(value);
            }
        }
        /// <summary>
        /// ReadFrom fills this object in place from the "SegmentBorder" keys instead of replacing
        /// it.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public RtStyles.TRtLineSettings SegmentBorder
        {
            get
            {
                return FSegmentBorder;
            }
            set
            {
                SetSegmentBorder(value);
            }
        }
        [System.ComponentModel.Browsable(true)]
        public RtStyles.TRtArrowSettings CalloutArrow
        {
            get
            {
                return FCalloutArrow;
            }
            set
            {
                SetCalloutArrow(value);
            }
        }
        /// <summary>
        /// Palette of segment fill settings. ReadFrom creates one under this chart's owner when
        /// entries are stored but no palette exists.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public TRtFillPalette SegmentSettingsPalette
        {
            get
            {
                return FSegmentSettingsPalette;
            }
            set
            {
                SetSegmentSettingsPalette(value);
            }
        }
        /// <summary>
        /// Stored as its ordinal under "Callouts.ArrowVisibleMode".
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public TRtCalloutArrowVisibleMode CalloutArrowVisibleMode
        {
            get
            {
                return FCalloutArrowVisibleMode;
            }
            set
            {
                SetCalloutArrowVisibleMode(value);
            }
        }
        /// <summary>
        /// A color held as int like LabelColor, stored as text under "Callouts.BackColor".
        /// </summary>
        [RtGDI.TRtColor]
        [System.ComponentModel.Browsable(true)]
        public int CalloutBackColor
        {
            [return: RtGDI.TRtColor]
            get
            {
                return FCalloutBackColor;
            }
            [param: RtGDI.TRtColor]
            set
            {
                SetCalloutBackColor(value);
            }
        }
        /// <summary>
        /// Filled in place by ReadFrom from the "Callouts.Gradient" keys.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public RtStyles.TRtGradientSettings CalloutGradient
        {
            get
            {
                return FCalloutGradient;
            }
            set
            {
                SetCalloutGradient(value);
            }
        }
        [System.ComponentModel.Browsable(true)]
        public RtStyles.TRtLineSettings CalloutFrame
        {
            get
            {
                return FCalloutFrame;
            }
            set
            {
                SetCalloutFrame(value);
            }
        }
        /// <summary>
        /// Raised and Lowered are loaded as two independent flags from "Callouts.Raised" and
        /// "Callouts.Lowered".
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool CalloutRaised
        {
            get
            {
                return FCalloutRaised;
            }
            set
            {
                SetCalloutRaised(value);
            }
        }
        [System.ComponentModel.Browsable(true)]
        public bool CalloutLowered
        {
            get
            {
                return FCalloutLowered;
            }
            set
            {
                SetCalloutLowered(value);
            }
        }
        [System.ComponentModel.Browsable(true)]
        public bool CalloutShadow
        {
            get
            {
                return FCalloutShadow;
            }
            set
            {
                SetCalloutShadow(value);
            }
        }
        /// <summary>
        /// Callout spacing values are loaded from "Callouts.DistanceToPie" and
        /// "Callouts.SpaceToBorder", and NaN or infinity in either aborts loading.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public float CalloutDistanceToPie
        {
            get
            {
                return FCalloutDistanceToPie;
            }
            set
            {
                SetCalloutDistanceToPie(value);
            }
        }
        [System.ComponentModel.Browsable(true)]
        public float CalloutSpaceToBorder
        {
            get
            {
                return FCalloutSpaceToBorder;
            }
            set
            {
                SetCalloutSpaceToBorder(value);
            }
        }
        [System.ComponentModel.Browsable(true)]
        public float CalloutRounding
        {
            get
            {
                return FCalloutRounding;
            }
            set
            {
                SetCalloutRounding(value);
            }
        }
        /// <summary>
        /// These accessors are Synchronized, so on an instance method they lock on this object;
        /// reading and writing the handler from several threads is serialized.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public RtBars.TRtGetLabelEventHandler get_OnGetLabel()
        {
            return mGetLabel;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetLabel(RtBars.TRtGetLabelEventHandler Value)
        {
            mGetLabel = Value;
        }
        /// <summary>
        /// Adding a handler replaces the current one rather than combining them, so only the last
        /// one added is kept. Remove clears it only when given the very same delegate object, so a
        /// new delegate for the same method leaves it set.
        /// </summary>
        public event RtBars.TRtGetLabelEventHandler OnGetLabel
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnGetLabel(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (ReferenceEquals(get_OnGetLabel(), value))
                {
                    set_OnGetLabel(null);
                }
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public RtSeries.TRtPenEventHandler get_OnGetPen()
        {
            return mGetPen;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetPen(RtSeries.TRtPenEventHandler Value)
        {
            mGetPen = Value;
        }
        /// <summary>
        /// The pen callback keeps a single handler, with the same add-replaces and
        /// remove-by-reference rules as OnGetLabel.
        /// </summary>
        public event RtSeries.TRtPenEventHandler OnGetPen
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnGetPen(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (ReferenceEquals(get_OnGetPen(), value))
                {
                    set_OnGetPen(null);
                }
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public RtSeries.TRtBrushEventHandler get_OnGetBrush()
        {
            return mGetBrush;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetBrush(RtSeries.TRtBrushEventHandler Value)
        {
            mGetBrush = Value;
        }
        /// <summary>
        /// The brush callback keeps a single handler, with the same add-replaces and
        /// remove-by-reference rules as OnGetLabel.
        /// </summary>
        public event RtSeries.TRtBrushEventHandler OnGetBrush
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnGetBrush(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (ReferenceEquals(get_OnGetBrush(), value))
                {
                    set_OnGetBrush(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public RtSeries.TRtValueTransformation get_ValueTransformation()
        {
            return mValueTransformation;
        }

        /// <summary>
        /// Unlike the label, pen and brush setters, this one goes through SetValueTransformation
        /// instead of writing the field.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_ValueTransformation(RtSeries.TRtValueTransformation Value)
        {
            SetValueTransformation(Value);
        }
        /// <summary>
        /// Add replaces any earlier transformation, and remove clears it only when passed the same
        /// delegate object, through SetValueTransformation with null.
        /// </summary>
        public event RtSeries.TRtValueTransformation ValueTransformation
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_ValueTransformation(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (ReferenceEquals(get_ValueTransformation(), value))
                {
                    set_ValueTransformation(null);
                }
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public RtSeries.TRtValueTransformation get_ExplodePercentTransformation()
        {
            return mExplodePercentTransformation;
        }

        /// <summary>
        /// Also routes through its Set method rather than assigning mExplodePercentTransformation
        /// directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_ExplodePercentTransformation(RtSeries.TRtValueTransformation Value)
        {
            SetExplodePercentTransformation(Value);
        }
        /// <summary>
        /// Keeps a single transformation: add replaces it, and remove clears it only for the
        /// identical delegate object.
        /// </summary>
        public event RtSeries.TRtValueTransformation ExplodePercentTransformation
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_ExplodePercentTransformation(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (ReferenceEquals(get_ExplodePercentTransformation(), value))
                {
                    set_ExplodePercentTransformation(null);
                }
            }
        }
    }
}
