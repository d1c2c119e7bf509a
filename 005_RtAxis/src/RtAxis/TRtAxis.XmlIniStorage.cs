/*
 * Loads an axis's whole configuration from an XML node tree and saves it as flat keys in an INI
 * section. ReadFrom walks fixed child elements of the given node (Properties, Caption, Scaling,
 * Rubrics, DateTimeFormat, SlaveAxis, Arrow, Distance, Zoom), reusing one cursor variable that
 * moves down and back up. Each attribute is turned into a value by the RtStringFunctions, RtGDI
 * and RtIO helpers. WriteTo uses the matching writers to emit dotted key names into a single
 * section, plus extra sections for the zoom history. The two methods use different formats and key
 * names, so text written by one is not input for the other.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.Forms;
using Borland.Delphi.System;
using Borland.Delphi.Windows;
using Borland.Vcl;
using Borland.Delphi.Dbtables;
using Borland.Delphi.Dialogs;
using Borland.Vcl.Buttons;
using Borland.Delphi.Graphics;
using Borland.Delphi.Controls;
using Borland.Delphi.Messages;
using Borland.Vcl.Db;
using Borland.Vcl.Extctrls;
using Borland.Vcl.Menus;
using Borland.Vcl.Samples.Spin;
using Borland.Vcl.Stdctrls;
using RtIO.Units;
using RtStringFunctions.Units;
using RtGDI.Units;
using RtAxis.Units;


namespace RtAxis
{
   public partial class TRtAxis: Borland.Vcl.TGraphicControl
   {
      /// <summary>
      /// Fills the axis from the element tree under Node; WithRange defaults to true, and when
      /// false the Start, Stop, ValuesStart and ValuesStop ends and the zoom history keep their
      /// current values. Most values go through properties, but FLabelParts, FMajorParts,
      /// FMinorParts, FMajorGridMode, FValuesStart, FValuesStop, FIsSlaveAxis, FArrowPoint members
      /// and FZoomIdx are written to fields directly. Steps run top to bottom, so properties are
      /// assigned in this order.
      /// </summary>
      public void ReadFrom(Borland.Vcl.IXMLNode Node, [System.Runtime.InteropServices.DefaultParameterValue(true)] System.Boolean WithRange)
      {
        // Single cursor reused for every child element; each reassignment below changes which
        // element later GetAttribute calls read.
        Borland.Vcl.IXMLNode AxisNode = default(Borland.Vcl.IXMLNode);
    AxisNode = Node.GetChildNodes().GetNode(Borland.Vcl.OleVariantHelper.op_Implicit("Properties"));
    this.Visible = Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("Visible"));
    // Enumerations are stored as their ordinal and converted with Convert.ToByte, so numeric text
    // above 255 raises an OverflowException rather than wrapping.
    this.Position = (RtAxis.TRtAxisPosition) System.Convert.ToByte(AxisNode.GetAttribute("Position"));
    this.Top = Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("Top"));
    this.Left = Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("Left"));
    this.AutoSize = Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("AutoSize"));
    this.Width = Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("Width"));
    this.Height = Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("Height"));
    this.Hint = Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("Hint"));
    this.ParentShowHint = Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("ParentShowHint"));
    this.ShowHint = Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("ShowHint"));
    // Numeric text is parsed to double by DoubleFromStr and narrowed to float for the drawing-size
    // properties; fields such as LogToNormalScalingLevel keep the full double.
    this.AxisThicknes = (float) RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("AxisThicknes")));
    this.MajorTickThicknes = (float) RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("MajorTickThicknes")));
    this.TickThicknes = (float) RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("TickThicknes")));
    this.MajorTickLength = (float) RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("MajorTickLength")));
    this.TickLength = (float) RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("TickLength")));
    // Colour attributes are strings turned into ARGB values by ColorToARGB; the "AxisColor"
    // attribute feeds ForeColor.
    this.ForeColor = RtGDI.Units.RtGDI.ColorToARGB(((string)(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("AxisColor")))));
    this.MajorTickColor = RtGDI.Units.RtGDI.ColorToARGB(((string)(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("MajorTickColor")))));
    this.TickColor = RtGDI.Units.RtGDI.ColorToARGB(((string)(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("TickColor")))));
    // Caption is a sibling of Properties under Node, so it is looked up from Node and not from the
    // current cursor.
    AxisNode = Node.GetChildNodes().GetNode(Borland.Vcl.OleVariantHelper.op_Implicit("Caption"));
    this.Caption = Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("Text"));
    // The caption's layout attributes live in a Properties element nested inside Caption, while
    // the caption text itself is an attribute of Caption.
    AxisNode = AxisNode.GetChildNodes().GetNode(Borland.Vcl.OleVariantHelper.op_Implicit("Properties"));
    this.CaptionVisible = Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("Visible"));
    this.CaptionHorizontalOnVerticalAxis = Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("HorizontalOnVerticalAxis"));
    this.CaptionAlignment = (Borland.Vcl.TAlignment) System.Convert.ToByte(AxisNode.GetAttribute("Alignment"));
    this.CaptionColor = RtGDI.Units.RtGDI.ColorToARGB(((string)(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("Color")))));
    this.CaptionDistanceBefore = (float) RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("DistanceBefore")));
    this.CaptionDistanceAfter = (float) RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("DistanceAfter")));
    // Steps back from Caption/Properties to Caption, because the caption font is stored on the
    // Caption element.
    AxisNode = AxisNode.GetParentNode();
    RtIO.Units.RtIO.FromNode(AxisNode, this.CaptionFont);
    // Steps back to Node (Caption's parent), so the Scaling lookup below searches the top level
    // again.
    AxisNode = AxisNode.GetParentNode();
    AxisNode = AxisNode.GetChildNodes().GetNode(Borland.Vcl.OleVariantHelper.op_Implicit("Scaling"));
    this.Scaling = (RtAxis.TRtAxisScaling) System.Convert.ToByte(AxisNode.GetAttribute("Type"));
    this.LogToNormalScalingLevel = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("LogToNormalScalingLevel")));
    this.TicksPointToData = Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("TicksPointToData"));
    this.Twisted = Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("Twisted"));
    this.NumbersVisible = Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("NumbersVisible"));
    this.NumbersColor = RtGDI.Units.RtGDI.ColorToARGB(((string)(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("NumbersColor")))));
    this.RubricsAngle = (float) RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("RubricsAngle")));
    this.MovingSlitWidth = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("MovingSlitWidth")));
    this.MovingSlitIncrement = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("MovingSlitIncrement")));
    // ExtraDigits is taken as an integer through the variant conversion, not parsed by
    // DoubleFromStr like the other numbers.
    this.ExtraDigits = ((System.Int32)(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("ExtraDigits"))));
    this.MaxForExtraExponent = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("MaxForExtraExponent")));
    this.MinForExtraExponent = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("MinForExtraExponent")));
    // TickParts is nested inside Scaling, so the cursor goes one level deeper here and must be
    // moved back up before Ends is read.
    AxisNode = AxisNode.GetChildNodes().GetNode(Borland.Vcl.OleVariantHelper.op_Implicit("TickParts"));
    this.AutoTickParts = Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("Auto"));
    this.LabelDistanceFactor = (float) RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("LabelDistanceFactor")));
    // The three-slot arrays are indexed 0 to 2 and each slot has its own attribute, e.g.
    // "LabelParts.2" goes into FLabelParts[2].
    this.FLabelParts[0] = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("LabelParts.0")));
    this.FLabelParts[1] = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("LabelParts.1")));
    this.FLabelParts[2] = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("LabelParts.2")));
    this.FMajorParts[0] = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("MajorParts.0")));
    this.FMajorParts[1] = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("MajorParts.1")));
    this.FMajorParts[2] = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("MajorParts.2")));
    this.FMinorParts[0] = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("MinorParts.0")));
    this.FMinorParts[1] = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("MinorParts.1")));
    this.FMinorParts[2] = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("MinorParts.2")));
    // Tests FAutoTickParts as it stands after the AutoTickParts assignment above; only in manual
    // mode are the explicit Label, Major and Minor parts read, otherwise those attributes are
    // ignored.
    if (! this.FAutoTickParts)
      {
        this.LabelPart = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("Label")));
        this.MajorTickPart = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("Major")));
        this.TickPart = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("Minor")));
      }
    // MajorGridMode is optional; when the attribute is absent the field keeps its current mode.
    if (AxisNode.HasAttribute("MajorGridMode"))
        this.FMajorGridMode = (RtAxis.TRtMajorGridMode) System.Convert.ToByte(AxisNode.GetAttribute("MajorGridMode"));
    // Back from TickParts to Scaling, which carries the axis number font and is the parent of
    // Ends.
    AxisNode = AxisNode.GetParentNode();
    RtIO.Units.RtIO.FromNode(AxisNode, this.Font);
    // Ends is found under Scaling, not under Node, because the cursor is still on Scaling here.
    AxisNode = AxisNode.GetChildNodes().GetNode(Borland.Vcl.OleVariantHelper.op_Implicit("Ends"));
    // Start and Stop are each guarded by WithRange separately; with WithRange false neither is
    // touched.
    if (WithRange)
        this.Start = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("Start")));
    if (WithRange)
        this.Stop = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("Stop")));
    // ValuesStart and ValuesStop need both WithRange and the attribute present, so a tree without
    // them leaves the current values in place.
    if (WithRange && AxisNode.HasAttribute("ValuesStart"))
        this.FValuesStart = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("ValuesStart")));
    if (WithRange && AxisNode.HasAttribute("ValuesStop"))
        this.FValuesStop = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("ValuesStop")));
    // Rounding and the two end styles are read whatever WithRange is, so they always follow the
    // stored tree.
    this.EndRounding = (RtAxis.TRtAxisEndRounding) System.Convert.ToByte(AxisNode.GetAttribute("Rounding"));
    this.StartEnd = (RtAxis.TRtAxisEnd) System.Convert.ToByte(AxisNode.GetAttribute("StartEnd"));
    this.StopEnd = (RtAxis.TRtAxisEnd) System.Convert.ToByte(AxisNode.GetAttribute("StopEnd"));
    // Rubrics holds its data in its last child: an element named Database means data-bound labels,
    // any other name means an inline list whose children are the label texts.
    AxisNode = Node.GetChildNodes().GetNode(Borland.Vcl.OleVariantHelper.op_Implicit("Rubrics"));
    AxisNode = AxisNode.GetChildNodes().Last();
    // Ordinal, case-sensitive comparison; an element named "database" in lower case is treated as
    // an inline list.
    if (System.String.CompareOrdinal(AxisNode.GetNodeName(), "Database") == 0)
      {
        // The stored reference is resolved back to a component; the "as" cast gives null when it
        // names something that is not a TDataSource.
        this.DataSource = RtIO.Units.RtIO.GetComponentFromRef(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("DataSource"))) as Borland.Vcl.TDataSource;
        this.RubricsField = Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("RubricsField"));
      }
    else
      {
        // Cleared before loading so the list holds only the stored labels and never appends to
        // earlier ones.
        this.FRubrics.Clear();
        System.Int32 i = 0;
        // Upper bound is child count minus one; with no children it is -1, the guard below fails
        // and the list stays empty.
        System.Int32 _stop = AxisNode.GetChildNodes().GetCount() - 1;
        System.Int32 _step = i;
        if (_stop >= _step)
        {
         // Raising the bound by one turns the do-while into a half-open loop; with 3 children the
         // bound goes from 2 to 3 and the body runs for indices 0, 1 and 2.
         _stop = _stop + 1;
         do
         {
          this.FRubrics.Add(AxisNode.GetChildNodes().GetNode(Borland.Vcl.OleVariantHelper.op_Implicit(_step)).GetText());
          _step = _step + 1;
         } while (_step != _stop);
        }
      }
    // Date and time format strings are copied as plain text, one attribute per unit of time.
    AxisNode = Node.GetChildNodes().GetNode(Borland.Vcl.OleVariantHelper.op_Implicit("DateTimeFormat"));
    this.ShortMonthFormat = Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("ShortMonth"));
    this.LongMonthFormat = Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("LongMonth"));
    this.DayFormat = Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("Day"));
    this.DayAndHourFormat = Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("DayAndHour"));
    this.MinuteFormat = Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("Minute"));
    this.SecondFormat = Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("Second"));
    this.MilliSecondFormat = Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("MilliSecond"));
    // Slave settings: IsSlave goes straight to the field, while MasterAxis, Offset and Slope pass
    // through their properties.
    AxisNode = Node.GetChildNodes().GetNode(Borland.Vcl.OleVariantHelper.op_Implicit("SlaveAxis"));
    this.FIsSlaveAxis = Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("IsSlave"));
    // A reference that does not resolve to a TRtAxis gives null through the "as" cast.
    this.MasterAxis = RtIO.Units.RtIO.GetComponentFromRef(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("MasterAxis"))) as RtAxis.TRtAxis;
    this.SlaveOffset = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("Offset")));
    this.SlaveSlope = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("Slope")));
    // Arrow values go to members of the FArrowPoint object held by the axis.
    AxisNode = Node.GetChildNodes().GetNode(Borland.Vcl.OleVariantHelper.op_Implicit("Arrow"));
    this.FArrowPoint.Visible = Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("Visible"));
    this.FArrowPoint.PointLength = (float) RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("PointLength")));
    this.FArrowPoint.InnerLength = (float) RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("InnerLength")));
    this.FArrowPoint.PointHeight = (float) RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("PointHeight")));
    // The three spacing values are read from the top-level Distance element as floats.
    AxisNode = Node.GetChildNodes().GetNode(Borland.Vcl.OleVariantHelper.op_Implicit("Distance"));
    this.DistanceValuesAxis = (float) RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("ValuesAxis")));
    this.DistanceAxisLabels = (float) RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("AxisLabels")));
    this.DistanceAxisExtraExponent = (float) RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("AxisExtraExponent")));
    // Zoom history is restored only with WithRange, since it belongs to the range rather than to
    // the layout.
    if (WithRange)
    {
        AxisNode = Node.GetChildNodes().GetNode(Borland.Vcl.OleVariantHelper.op_Implicit("Zoom"));
        // Zoom is optional: it is skipped when the element is missing or lacks an Idx attribute.
        if (AxisNode != null && AxisNode.HasAttribute("Idx"))
          {
            // The Zoom element's first child holds the saved start values and the second the saved
            // stop values; each is handed to that object's own ReadFrom.
            this.FLastZoomStart.ReadFrom(AxisNode.GetChildNodes().GetNode(Borland.Vcl.OleVariantHelper.op_Implicit(0)));
            this.FLastZoomStop.ReadFrom(AxisNode.GetChildNodes().GetNode(Borland.Vcl.OleVariantHelper.op_Implicit(1)));
            this.FZoomIdx = Borland.Vcl.OleVariantHelper.op_Implicit(AxisNode.GetAttribute("Idx"));
          }
    }
    // Cleared as the very last step, after every assignment above, so whatever any property setter
    // left in this flag is overridden once loading ends.
    this.FRedoRange = false;
      }


      /// <summary>
      /// Writes the axis as key-value pairs into one INI section, with dotted names grouping
      /// related keys; colours, numbers, fonts and component references go through the same helpers
      /// used elsewhere in the program.
      /// </summary>
      public void WriteTo(Borland.Vcl.TCustomIniFile Ini, System.String Section)
      {
        // Identifies the axis by its component reference so that a reader can match the section to
        // a component.
        Ini.WriteString(Section, "Name", RtIO.Units.RtIO.GetComponentRef(this));
        Ini.WriteBool(Section, "Visible", this.Visible);
        // Enumerations are written as integers by casting through byte to their ordinal.
        Ini.WriteInteger(Section, "Position", (System.Int32) ((System.Byte) this.FPosition));
        Ini.WriteInteger(Section, "Top", this.Top);
        Ini.WriteInteger(Section, "Left", this.Left);
        Ini.WriteBool(Section, "AutoSize", this.FAutoSize);
        Ini.WriteInteger(Section, "Width", this.Width);
        Ini.WriteInteger(Section, "Height", this.Height);
        Ini.WriteString(Section, "Hint", this.Hint);
        Ini.WriteBool(Section, "ParentShowHint", this.ParentShowHint);
        Ini.WriteBool(Section, "ShowHint", this.ShowHint);

        // Floating values go through DoubleToStr, so the text form is decided in one place rather
        // than by the INI class.
        Ini.WriteString(Section, "AxisThicknes", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FAxisThick));
        Ini.WriteString(Section, "MajorTickThicknes", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FMajorThick));
        Ini.WriteString(Section, "TickThicknes", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FTickThick));
        Ini.WriteString(Section, "MajorTickLength", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FMajorTickLength));
        Ini.WriteString(Section, "TickLength", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FTickLength));
        // Axis and tick colours pass true as the second ARGBToString argument, while the caption
        // and number colours below pass false.
        Ini.WriteString(Section, "AxisColor", RtGDI.Units.RtGDI.ARGBToString(this.FForeColor, true));
        Ini.WriteString(Section, "MajorTickColor", RtGDI.Units.RtGDI.ARGBToString(this.FMajorTickColor, true));
        Ini.WriteString(Section, "TickColor", RtGDI.Units.RtGDI.ARGBToString(this.FTickColor, true));

        // Caption text is encoded with EncodeForIni before writing; Hint above is written as it
        // is.
        Ini.WriteString(Section, "Caption", RtIO.Units.RtIO.EncodeForIni(this.Caption));

        Ini.WriteBool(Section, "Caption.Visible", this.FCaptionVisible);
        Ini.WriteBool(Section, "Caption.HorizontalOnVerticalAxis", this.FHorizontalCaptionOnVerticalAxis);
        Ini.WriteInteger(Section, "Caption.Alignment", (System.Int32) ((System.Byte) this.FCaptionAlignment));
        // CaptionColor and NumbersColor are read through properties, while the other values here
        // come from their fields.
        Ini.WriteString(Section, "Caption.Color", RtGDI.Units.RtGDI.ARGBToString(this.CaptionColor, false));
        Ini.WriteString(Section, "Caption.DistanceBefore", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FCaptionDistanceBefore));
        Ini.WriteString(Section, "Caption.DistanceAfter", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FCaptionDistanceAfter));
        // Fonts are stored by RtIO.ToIni under the given key prefix, here "Caption.Font" and later
        // "Font".
        RtIO.Units.RtIO.ToIni(Ini, Section, "Caption.Font", this.CaptionFont);

        Ini.WriteInteger(Section, "Scaling", (System.Int32) ((System.Byte) this.FScaling));
        Ini.WriteString(Section, "LogToNormalScalingLevel", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FLogToNormalScalingLevel));
        Ini.WriteBool(Section, "TicksPointToData", this.FTicksPointToData);
        Ini.WriteBool(Section, "Twisted", this.FTwisted);
        Ini.WriteBool(Section, "Numbers.Visible", this.FNumbersVisible);
        Ini.WriteString(Section, "Numbers.Color", RtGDI.Units.RtGDI.ARGBToString(this.NumbersColor, false));
        Ini.WriteString(Section, "RubricsAngle", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FRubricsAngle));
        Ini.WriteString(Section, "MovingSlit.Width", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FMovingSlitWidth));
        Ini.WriteString(Section, "MovingSlit.Increment", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FMovingSlitIncrement));
        Ini.WriteInteger(Section, "ExtraDigits", this.FExtraDigits);
        Ini.WriteString(Section, "MaxForExtraExponent", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FMaxForExtraExponent));
        Ini.WriteString(Section, "MinForExtraExponent", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FMinForExtraExponent));

        // The three-slot part arrays are written whatever the auto flag says; only the explicit
        // parts below depend on it.
        Ini.WriteBool(Section, "TickParts.Auto", this.FAutoTickParts);
        Ini.WriteString(Section, "LabelDistanceFactor", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FLabelDistanceFactor));
        Ini.WriteString(Section, "LabelParts.0", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FLabelParts[0]));
        Ini.WriteString(Section, "LabelParts.1", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FLabelParts[1]));
        Ini.WriteString(Section, "LabelParts.2", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FLabelParts[2]));
        Ini.WriteString(Section, "MajorParts.0", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FMajorParts[0]));
        Ini.WriteString(Section, "MajorParts.1", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FMajorParts[1]));
        Ini.WriteString(Section, "MajorParts.2", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FMajorParts[2]));
        Ini.WriteString(Section, "MinorParts.0", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FMinorParts[0]));
        Ini.WriteString(Section, "MinorParts.1", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FMinorParts[1]));
        Ini.WriteString(Section, "MinorParts.2", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FMinorParts[2]));
        // Explicit Label, Major and Minor parts are written only in manual mode, mirroring the
        // condition used when reading.
        if (! this.FAutoTickParts)
          {
            Ini.WriteString(Section, "TickParts.Label", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FLabelPart));
            Ini.WriteString(Section, "TickParts.Major", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FMajorTickPart));
            Ini.WriteString(Section, "TickParts.Minor", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FTickPart));
          }
        // MajorGridMode is always written as its ordinal.
        Ini.WriteInteger(Section, "TickParts.MajorGridMode", (System.Int32) ((System.Byte) this.FMajorGridMode));
        RtIO.Units.RtIO.ToIni(Ini, Section, "Font", this.Font);

        // Start comes from the field but Stop from its property; both use the same number format.
        Ini.WriteString(Section, "Ends.Start", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FStart));
        Ini.WriteString(Section, "Ends.Stop", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.Stop));
        // ValuesStart and ValuesStop are written on every call, unlike the optional attributes
        // accepted when reading XML.
        Ini.WriteString(Section, "Ends.ValuesStart", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FValuesStart));
        Ini.WriteString(Section, "Ends.ValuesStop", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FValuesStop));
        Ini.WriteInteger(Section, "Ends.Rounding", (System.Int32) ((System.Byte) this.FEndRounding));
        Ini.WriteInteger(Section, "Ends.StartEnd", (System.Int32) ((System.Byte) this.FStartEnd));
        Ini.WriteInteger(Section, "Ends.StopEnd", (System.Int32) ((System.Byte) this.FStopEnd));

        // FDBData picks one of two layouts: a data source reference with a field name, or a
        // counted list of labels.
        Ini.WriteBool(Section, "Rubrics.FromDatabase", this.FDBData);
        if (this.FDBData)
        {
          Ini.WriteString(Section, "Rubrics.DataSource", RtIO.Units.RtIO.GetComponentRef(this.DataSource));
          Ini.WriteString(Section, "Rubrics.RubricsField", this.RubricsField);
        }
        else
        {
          // The count is written first so a reader knows how many indexed Captions keys follow;
          // with no labels only the count of 0 is written.
          Ini.WriteInteger(Section, "Rubrics.Count", this.FRubrics.Count);
          System.Int32 _step = 0;
          // Same half-open loop pattern as in ReadFrom: with 2 labels the bound becomes 2 and keys
          // Captions[0] and Captions[1] are written.
          System.Int32 _stop = this.FRubrics.Count - 1;
          if (_stop >= _step)
          {
           _stop = _stop + 1;
           do
           {
            // Index keys are formed as "Captions[" + index + "]", and every label text passes
            // through EncodeForIni.
            Ini.WriteString(Section, "Captions[" + Borland.Vcl.Units.SysUtils.IntToStr(_step) + "]", RtIO.Units.RtIO.EncodeForIni(this.FRubrics.get_Strings(_step)));
            _step = _step + 1;
           } while (_step != _stop);
          }
        }

        // Date and time formats are written as plain strings, without EncodeForIni.
        Ini.WriteString(Section, "DateTimeFormat.ShortMonth", this.FShortMonthFormat);
        Ini.WriteString(Section, "DateTimeFormat.LongMonth", this.FLongMonthFormat);
        Ini.WriteString(Section, "DateTimeFormat.Day", this.FDayFormat);
        Ini.WriteString(Section, "DateTimeFormat.DayAndHour", this.FDayAndHourFormat);
        Ini.WriteString(Section, "DateTimeFormat.Minute", this.FMinuteFormat);
        Ini.WriteString(Section, "DateTimeFormat.Second", this.FSecondFormat);
        Ini.WriteString(Section, "DateTimeFormat.MilliSecond", this.FMilliSecondFormat);

        // The slave flag and the master reference are written separately, so a reference is stored
        // even when the flag is false.
        Ini.WriteBool(Section, "SlaveAxis", this.FIsSlaveAxis);
        // The master axis is stored as a component reference string from GetComponentRef.
        Ini.WriteString(Section, "MasterAxis", RtIO.Units.RtIO.GetComponentRef(this.FMasterAxis));
        Ini.WriteString(Section, "Slave.Offset", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FSlaveOffset));
        Ini.WriteString(Section, "Slave.Slope", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FSlaveSlope));

        // Arrow settings come from members of the FArrowPoint object, written as one bool and
        // three numbers.
        Ini.WriteBool(Section, "Arrow.Visible", this.FArrowPoint.Visible);
        Ini.WriteString(Section, "Arrow.PointLength", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FArrowPoint.PointLength));
        Ini.WriteString(Section, "Arrow.InnerLength", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FArrowPoint.InnerLength));
        Ini.WriteString(Section, "Arrow.PointHeight", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FArrowPoint.PointHeight));

        // Spacing values are stored under the Distance prefix.
        Ini.WriteString(Section, "Distance.ValuesAxis", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FDistanceValuesAxis));
        Ini.WriteString(Section, "Distance.AxisLabels", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FDistanceAxisLabels));
        Ini.WriteString(Section, "Distance.AxisExtraExponent", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FDistanceAxisExtraExponent));

        // The Zoom flag records whether a zoom-back step exists; a reader can use it to tell
        // whether the zoom sections were written.
        Ini.WriteBool(Section, "Zoom", this.CanZoomBack);
        if (this.CanZoomBack)
          {
            // The saved zoom start and stop write themselves into their own sections, named by
            // adding ".Zoom.Start" and ".Zoom.Stop" to this section's name, not into this section.
            this.FLastZoomStart.WriteTo(Ini, Section + ".Zoom.Start");
            this.FLastZoomStop.WriteTo(Ini, Section + ".Zoom.Stop");
            // The zoom index goes into the main section beside the flag and only when CanZoomBack
            // holds.
            Ini.WriteInteger(Section, "Zoom.Idx", this.FZoomIdx);
          }
      }

   }
}
