/*
 * Saves and restores an axis control's settings, either as a flat binary record on a TStream or as
 * a tree of XML nodes. The binary WriteTo and ReadFrom are a pair: the record holds no names or
 * lengths, so ReadFrom must consume exactly the bytes WriteTo emitted, in the same order and at
 * the same widths. The tail of the binary record is a chain of optional sections, each preceded by
 * a one-byte flag and ended by a false flag. ReadFrom's WithRange argument lets a caller restore
 * appearance but leave the range and zoom state alone; the bytes for those values are still
 * consumed.
 */
using System;
using System.Drawing;
using Borland.Vcl;
using RtStringFunctions.Units;
using RtGDI.Units;
using RtIO.Units;
using RtOleIO.Units;
using Borland.Delphi;
using Borland.Delphi.Units;

namespace RtAxis
{
    public partial class TRtAxis: TGraphicControl
    {
        /// <summary>
        /// Writes every setting in a fixed order, as raw bytes through Stream.Write or as strings
        /// through the RtIO helpers. The second argument of each Write is the byte count, which
        /// must match the count ReadFrom passes for the same value.
        /// </summary>
        public void WriteTo(TStream Stream)
        {
            // The component reference comes first; ReadFrom reads it into sTmp only to move past
            // it and never applies it.
            RtIO.Units.RtIO.StringToStream(Stream, RtIO.Units.RtIO.GetComponentRef(this));
            // Booleans take one byte each, here and throughout the record.
            Stream.Write(Visible, 1);
            RtIO.Units.RtIO.StringToStream(Stream, Hint);
            
            Stream.Write(ParentShowHint, 1);
            Stream.Write(ShowHint, 1);
            
        
            // Enum values are narrowed to one byte and cast back on read, so only ordinals from 0
            // to 255 survive the round trip.
            Stream.Write((byte)FPosition,1);
            // Top, Left, Width and Height take four bytes each and are read back as Int32.
            Stream.Write(Top,4);
            Stream.Write(Left,4);
            
            Stream.Write(AutoSize,1);
            Stream.Write(Width,4);
            Stream.Write(Height,4);
            // ReadFrom reads these five 4-byte values back as Single.
            Stream.Write(FAxisThick,4);
            Stream.Write(FMajorThick,4);
            Stream.Write(FTickThick,4);
            Stream.Write(FMajorTickLength,4);
            Stream.Write(FTickLength,4);
            // Colors are cast to Int32 so that exactly four bytes are written, matching the Int32
            // reads in ReadFrom.
            Stream.Write((Int32)FForeColor,4);
            Stream.Write((Int32)FMajorTickColor,4);
            Stream.Write((Int32)FTickColor,4);
            // Caption goes through EncodeToStream, while Hint and the format strings use
            // StringToStream; ReadFrom pairs it with DecodeFromStream, and the pairing must be
            // kept if either side changes.
            RtIO.Units.RtIO.EncodeToStream(Stream, Caption);
            Stream.Write(FCaptionVisible,1);
            Stream.Write(FHorizontalCaptionOnVerticalAxis,1);
            Stream.Write((byte)FCaptionAlignment,1);
            // The caption fill color is taken from FCaptionRec directly, and ReadFrom stores it
            // back into that same field rather than through a property.
            Stream.Write((Int32)FCaptionRec.Font.FillColor,4);
            Stream.Write(FCaptionDistanceBefore,4);
            Stream.Write(FCaptionDistanceAfter,4);
            // The font writes its own bytes, so ToStream here and FromStream in ReadFrom decide
            // how much of the record it takes.
            RtIO.Units.RtIO.ToStream(Stream, CaptionFont);
            Stream.Write((byte)FScaling,1);
            // Doubles take eight bytes; ReadFrom reads them into an 8-byte Double.
            Stream.Write(FLogToNormalScalingLevel,8);
            Stream.Write(FTicksPointToData,1);
            Stream.Write(FTwisted,1);
            Stream.Write(FNumbersVisible,1);
            // NumbersColor is copied into an Int32 local so that the four bytes written are those
            // of an Int32.
            Int32 tmpColor=NumbersColor;
            Stream.Write(tmpColor,4);
            Stream.Write(FRubricsAngle,4);
            Stream.Write(FMovingSlitWidth,8);
            Stream.Write(FMovingSlitIncrement,8);
            Stream.Write(FExtraDigits,4);
            Stream.Write(FMaxForExtraExponent,8);
            Stream.Write(FMinForExtraExponent,8);
            Stream.Write(FAutoTickParts,1);
            Stream.Write(FLabelPart,8);
            Stream.Write(FMajorTickPart,8);
            Stream.Write(FTickPart,8);
            RtIO.Units.RtIO.ToStream(Stream, Font);
            // Start and Stop are always written, even though ReadFrom drops them when WithRange is
            // false.
            Stream.Write(FStart,8);
            Stream.Write(FStop,8);
            Stream.Write((byte)FEndRounding,1);
            Stream.Write((byte)FStartEnd,1);
            Stream.Write((byte)FStopEnd,1);
            // This flag selects which rubrics layout follows, and ReadFrom branches on the same
            // byte.
            Stream.Write(FDBData,1);
            if (FDBData)
            {
                RtIO.Units.RtIO.StringToStream(Stream, RtIO.Units.RtIO.GetComponentRef(DataSource));
                RtIO.Units.RtIO.StringToStream(Stream, RubricsField);
            }
            else
            {
                // A 4-byte count precedes the strings; with three rubrics the record holds the
                // count 3 and then three encoded strings, and with none it holds only the count 0.
                Int32 count=FRubrics.Count;
                Stream.Write(count,4);
                for (Int32 i = 0,last=count - 1; i <= last; i++)
                     RtIO.Units.RtIO.EncodeToStream(Stream, FRubrics.get_Strings(i));
            }
            // The seven date and time format strings follow in a fixed order that ReadFrom
            // repeats.
            RtIO.Units.RtIO.StringToStream(Stream, FShortMonthFormat);
            RtIO.Units.RtIO.StringToStream(Stream, FLongMonthFormat);
            RtIO.Units.RtIO.StringToStream(Stream, FDayFormat);
            RtIO.Units.RtIO.StringToStream(Stream, FDayAndHourFormat);
            RtIO.Units.RtIO.StringToStream(Stream, FMinuteFormat);
            RtIO.Units.RtIO.StringToStream(Stream, FSecondFormat);
            RtIO.Units.RtIO.StringToStream(Stream, FMilliSecondFormat);
            Stream.Write(FIsSlaveAxis,1);
            // The master reference is written whether or not FIsSlaveAxis is set.
            RtIO.Units.RtIO.StringToStream(Stream, RtIO.Units.RtIO.GetComponentRef((TRtAxis)FMasterAxis));
            Stream.Write(FSlaveOffset,8);
            Stream.Write(FSlaveSlope,8);
            Stream.Write(FArrowPoint.Visible,1);
            Stream.Write(FArrowPoint.PointLength,4);
            Stream.Write(FArrowPoint.InnerLength,4);
            Stream.Write(FArrowPoint.PointHeight,4);
            Stream.Write(FDistanceValuesAxis,4);
            Stream.Write(FDistanceAxisLabels,4);
            Stream.Write(FDistanceAxisExtraExponent,4);
        
            // CanZoomBack is read once, so the flag written and the records that follow cannot
            // disagree.
            Boolean bTemp=CanZoomBack;
            Stream.Write(bTemp,1);
            if (bTemp)
               {
               // Each zoom endpoint writes its own record; the skip loop in ReadFrom depends on
               // that layout.
               FLastZoomStart.WriteTo(Stream);
               FLastZoomStop.WriteTo(Stream);
               Stream.Write(FZoomIdx,4);
               }
        
            // Start of the flagged tail. Each section is written only after a true byte, and the
            // writer always writes true, so every section is present.
            bTemp=true;
            Stream.Write(bTemp,1);
            Stream.Write(FLabelDistanceFactor,4);
        
            // ValueParts
            Stream.Write(FLabelParts[0],8);
            Stream.Write(FLabelParts[1],8);
            Stream.Write(FLabelParts[2],8);
            Stream.Write(FMajorParts[0],8);
            Stream.Write(FMajorParts[1],8);
            Stream.Write(FMajorParts[2],8);
            Stream.Write(FMinorParts[0],8);
            Stream.Write(FMinorParts[1],8);
            Stream.Write(FMinorParts[2],8);
        
            // FMajorGridMode
            bTemp=true;
            Stream.Write(bTemp,1);
            // The grid mode has its own flag so that a reader can stop before it.
            Stream.Write((byte)FMajorGridMode,1);
        
            // ValuesStart, ValuesStop
            bTemp=true;
            Stream.Write(bTemp,1);
            // ValuesStart and ValuesStop are written unconditionally; ReadFrom applies them only
            // with WithRange.
            Stream.Write(FValuesStart,8);
            Stream.Write(FValuesStop,8);
        
            // if any data included after this add a boolean here
            bTemp=false;
            // The false terminator ends the chain; ReadFrom consumes it as the last byte of the
            // grid-mode section.
            Stream.Write(bTemp,1);
        
        }

        /// <summary>
        /// Reads the record back in WriteTo's order, assigning most values through properties and a
        /// few straight into fields. WithRange defaults to true; when it is false, the range values
        /// and zoom state are read but not applied.
        /// </summary>
        public void ReadFrom(TStream Stream, [System.Runtime.InteropServices.DefaultParameterValue(true)] Boolean WithRange)
        {
            // Shared scratch variables are reused for every read. Each is sized to the width being
            // read: Int32 for 4-byte integers, Boolean and Byte for 1-byte values.
            Int32 rTmp=0;
            Boolean bTemp=false;
            Byte btemp=0;
            // The stored component reference is read only to advance the stream; the name is not
            // applied.
            String sTmp=RtIO.Units.RtIO.StringFromStream(Stream);
            Stream.Read(ref bTemp,1);
            Visible=bTemp;
            Hint=RtIO.Units.RtIO.StringFromStream(Stream);
            Stream.Read(ref bTemp,1);
            ParentShowHint=bTemp;
            Stream.Read(ref bTemp,1);
            ShowHint=bTemp;
        
            Stream.Read(ref btemp,1);
            // Position is assigned before Top and Left, which follow the order the values were
            // written.
            Position=(TRtAxisPosition)btemp;
        
            Stream.Read(ref rTmp,4);
            Top=rTmp;
            Stream.Read(ref rTmp,4);
            Left=rTmp;
            Stream.Read(ref bTemp,1);
            AutoSize=bTemp;
            Stream.Read(ref rTmp,4);
            Width=rTmp;
            Stream.Read(ref rTmp,4);
            Height=rTmp;
            // A Single receives each 4-byte floating value written by WriteTo.
            Single rsTmp=(float)0;
            Stream.Read(ref rsTmp,4);
            AxisThicknes=rsTmp;
            Stream.Read(ref rsTmp,4);
            MajorTickThicknes=rsTmp;
            Stream.Read(ref rsTmp,4);
            TickThicknes=rsTmp;
            Stream.Read(ref rsTmp,4);
            MajorTickLength=rsTmp;
            Stream.Read(ref rsTmp,4);
            TickLength=rsTmp;
            Stream.Read(ref rTmp,4);
            ForeColor=rTmp;
            Stream.Read(ref rTmp,4);
            MajorTickColor=rTmp;
            Stream.Read(ref rTmp,4);
            TickColor=rTmp;
            Caption=RtIO.Units.RtIO.DecodeFromStream(Stream);
            Stream.Read(ref bTemp,1);
            CaptionVisible=bTemp;
            Stream.Read(ref bTemp,1);
            CaptionHorizontalOnVerticalAxis=bTemp;
        
            Stream.Read(ref btemp,1);
            CaptionAlignment=(TAlignment)btemp;
        
            // The caption fill color goes into the field, not through a property setter.
            Stream.Read(ref rTmp,4);
            FCaptionRec.Font.FillColor=rTmp;
            Stream.Read(ref rsTmp,4);
            CaptionDistanceBefore=rsTmp;
            Stream.Read(ref rsTmp,4);
            CaptionDistanceAfter=rsTmp;
            RtIO.Units.RtIO.FromStream(Stream, CaptionFont);
            Stream.Read(ref btemp,1);
            Scaling=(TRtAxisScaling)btemp;
            // A Double receives each 8-byte value.
            Double rdTmp=(double)0;
            Stream.Read(ref rdTmp,8);
            LogToNormalScalingLevel=rdTmp;
            Stream.Read(ref bTemp,1);
            TicksPointToData=bTemp;
            Stream.Read(ref bTemp,1);
            Twisted=bTemp;
            Stream.Read(ref bTemp,1);
            NumbersVisible=bTemp;
            Stream.Read(ref rTmp,4);
            NumbersColor=rTmp;
            Stream.Read(ref rsTmp,4);
            RubricsAngle=rsTmp;
            Stream.Read(ref rdTmp,8);
            MovingSlitWidth=rdTmp;
            Stream.Read(ref rdTmp,8);
            MovingSlitIncrement=rdTmp;
            Stream.Read(ref rTmp,4);
            ExtraDigits=rTmp;
            Stream.Read(ref rdTmp,8);
            MaxForExtraExponent=rdTmp;
            Stream.Read(ref rdTmp,8);
            MinForExtraExponent=rdTmp;
            Stream.Read(ref bTemp,1);
            AutoTickParts=bTemp;
            Stream.Read(ref rdTmp,8);
            LabelPart=rdTmp;
            Stream.Read(ref rdTmp,8);
            MajorTickPart=rdTmp;
            Stream.Read(ref rdTmp,8);
            TickPart=rdTmp;
            RtIO.Units.RtIO.FromStream(Stream, Font);
            // Start and Stop are read even when WithRange is false, so the stream stays aligned
            // for the fields after them.
            Stream.Read(ref rdTmp,8);
            if (WithRange)
               Start=rdTmp;
            Stream.Read(ref rdTmp,8);
            if (WithRange)
               Stop=rdTmp;
            Stream.Read(ref btemp,1);
            EndRounding=(TRtAxisEndRounding)btemp;
            Stream.Read(ref btemp,1);
            StartEnd=(TRtAxisEnd)btemp;
            Stream.Read(ref btemp,1);
            StopEnd=(TRtAxisEnd)btemp;
            // This byte, written from FDBData, selects either a data-source reference plus field
            // name or an inline list of rubric strings.
            Stream.Read(ref bTemp,1);
            if (bTemp)
               {
               // The as cast yields null when the resolved object is not a TDataSource.
               DataSource=RtIO.Units.RtIO.GetComponentFromRef(RtIO.Units.RtIO.StringFromStream(Stream)) as TDataSource;
               RubricsField=RtIO.Units.RtIO.StringFromStream(Stream);
               }
            else
               {
               // The list is cleared first, so its contents match the stream instead of growing on
               // top of old entries.
               FRubrics.Clear();
               Stream.Read(ref rTmp,4);
               // With a stored count of 3 the loop decodes entries 0 to 2; with 0, last is -1 and
               // the loop does not run.
               for (Int32 i = 0,last=rTmp - 1; i <= last; i++)
                  FRubrics.Add(RtIO.Units.RtIO.DecodeFromStream(Stream));
               }
            ShortMonthFormat=RtIO.Units.RtIO.StringFromStream(Stream);
            LongMonthFormat=RtIO.Units.RtIO.StringFromStream(Stream);
            DayFormat=RtIO.Units.RtIO.StringFromStream(Stream);
            DayAndHourFormat=RtIO.Units.RtIO.StringFromStream(Stream);
            MinuteFormat=RtIO.Units.RtIO.StringFromStream(Stream);
            SecondFormat=RtIO.Units.RtIO.StringFromStream(Stream);
            MilliSecondFormat=RtIO.Units.RtIO.StringFromStream(Stream);
            Stream.Read(ref bTemp,1);
            IsSlaveAxis=bTemp;
            // The as cast leaves MasterAxis null when the resolved object is not a TRtAxis.
            MasterAxis=RtIO.Units.RtIO.GetComponentFromRef(RtIO.Units.RtIO.StringFromStream(Stream)) as TRtAxis;
            Stream.Read(ref rdTmp,8);
            SlaveOffset=rdTmp;
            Stream.Read(ref rdTmp,8);
            SlaveSlope=rdTmp;
        
            // The arrow settings are assigned on FArrowPoint in the same order WriteTo wrote them.
            Stream.Read(ref bTemp,1);
            FArrowPoint.Visible=bTemp;
            Stream.Read(ref rsTmp,4);
            FArrowPoint.PointLength=rsTmp;
            Stream.Read(ref rsTmp,4);
            FArrowPoint.InnerLength=rsTmp;
            Stream.Read(ref rsTmp,4);
            FArrowPoint.PointHeight=rsTmp;
            Stream.Read(ref rsTmp,4);
            DistanceValuesAxis=rsTmp;
            Stream.Read(ref rsTmp,4);
            DistanceAxisLabels=rsTmp;
            Stream.Read(ref rsTmp,4);
            DistanceAxisExtraExponent=rsTmp;
        
        
            // Leider benutze ich shrifliches Lesen zum Ueberspringen; ein blind(n) waere hier nicht schlecht.
            Stream.Read(ref bTemp,1);
            // Zoom
            if (bTemp)
              if(WithRange)
                 {
                 // The else below belongs to this inner if. When the zoom flag is true but
                 // WithRange is false, the same bytes are walked without being applied.
                 FLastZoomStart.ReadFrom(Stream);
                 FLastZoomStop.ReadFrom(Stream);
                 Stream.Read(ref rTmp,4);
                 FZoomIdx=rTmp;
                 }
              else
                 {
                 // Versionsproblem also ueberspringen
                 for (Int32 ZCounter= 2;ZCounter>0;ZCounter--)
                   {
                    // Each skipped zoom record is read as a string, two 4-byte ints, a flag byte,
                    // a 4-byte count n, n doubles and two flag bytes; with n = 2 that is
                    // 4+4+1+4+16+1+1 = 31 bytes after the string.
                    sTmp=RtIO.Units.RtIO.StringFromStream(Stream);
                    Stream.Read(ref rTmp,4);
                    Stream.Read(ref rTmp,4);
                    Stream.Read(ref bTemp,1);
                    Stream.Read(ref rTmp,4);
                    // A count of zero skips no doubles, because last becomes -1.
                    for (Int32 i = 0,last=rTmp - 1; i <= last; i++)
                        Stream.Read(ref rdTmp,8);
                    Stream.Read(ref bTemp,1);
                    Stream.Read(ref bTemp,1);
                   }
                 // The zoom index that follows the two records is read and discarded.
                 Stream.Read(ref rTmp,4);
                 }
        
        
            // The first tail flag. If it is false, none of the later sections are read.
            Stream.Read(ref bTemp,1);
            if (bTemp)
               {
               // The label distance factor and the part arrays are read straight into fields, not
               // through setters.
               Stream.Read(ref FLabelDistanceFactor,4);
        
               // ValueParts
               Stream.Read(ref FLabelParts[0],8);
               Stream.Read(ref FLabelParts[1],8);
               Stream.Read(ref FLabelParts[2],8);
               Stream.Read(ref FMajorParts[0],8);
               Stream.Read(ref FMajorParts[1],8);
               Stream.Read(ref FMajorParts[2],8);
               Stream.Read(ref FMinorParts[0],8);
               Stream.Read(ref FMinorParts[1],8);
               Stream.Read(ref FMinorParts[2],8);
        
               // FMajorGridMode
               Stream.Read(ref bTemp,1);
               // Each flag is read inside the section before it, so a false flag stops reading
               // every section after it.
               if (bTemp)
                  {
                  Stream.Read(ref btemp,1);
                  FMajorGridMode=(TRtMajorGridMode)btemp;
               
                   // ValuesStart, ValuesStop
                   Stream.Read(ref bTemp,1);
                   if (bTemp)
                      {
                      // Both values are consumed whatever WithRange is; they are stored only when
                      // it is true.
                      Stream.Read(ref rdTmp,8);
                      if (WithRange)
                         FValuesStart=rdTmp;
                      Stream.Read(ref rdTmp,8);
                      if (WithRange)
                         FValuesStop=rdTmp;
                      }
                   // if any data included after this read the boolean here
                   Stream.Read(ref bTemp,1);
                   }
               }
        
            // The flag is cleared only after every value above has been assigned.
            FRedoRange= false;
        }
        /// <summary>
        /// Builds an XML tree under Node by moving a single cursor, NewNode, down with AddChild and
        /// back up with GetParentNode. Every AddChild must be balanced by the right number of
        /// parent steps, or the later elements land under the wrong parent.
        /// </summary>
        public void WriteTo(IXMLNode Node)
        {
            IXMLNode NewNode=Node;
            // The root element is named after the runtime type, so a subclass writes a different
            // element name.
            NewNode=NewNode.AddChild(GetType().Name,-1);
            NewNode.SetAttribute("Name", RtIO.Units.RtIO.GetComponentRef(this));
            // Position, size, hint and line styling are stored as attributes of a Properties child
            // of the root.
            NewNode=NewNode.AddChild("Properties",-1);
            NewNode.SetAttribute("Visible",Visible);
            NewNode.SetAttribute("Position",(byte)FPosition);
            NewNode.SetAttribute("Top",Top);
            NewNode.SetAttribute("Left",Left);
            NewNode.SetAttribute("AutoSize",FAutoSize);
            NewNode.SetAttribute("Width",Width);
            NewNode.SetAttribute("Height",Height);
            NewNode.SetAttribute("Hint",Hint);
            NewNode.SetAttribute("ParentShowHint",ParentShowHint);
            NewNode.SetAttribute("ShowHint",ShowHint);
            NewNode.SetAttribute("AxisThicknes",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FAxisThick));
            NewNode.SetAttribute("MajorTickThicknes",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FMajorThick));
            NewNode.SetAttribute("TickThicknes",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FTickThick));
            NewNode.SetAttribute("MajorTickLength",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FMajorTickLength));
            NewNode.SetAttribute("TickLength",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FTickLength));
            NewNode.SetAttribute("AxisColor",RtGDI.Units.RtGDI.ARGBToString(FForeColor, true));
            NewNode.SetAttribute("MajorTickColor",RtGDI.Units.RtGDI.ARGBToString(FMajorTickColor, true));
            NewNode.SetAttribute("TickColor",RtGDI.Units.RtGDI.ARGBToString(FTickColor, true));
            // Back at the root before the Caption element is added.
            NewNode=NewNode.GetParentNode();
            NewNode=NewNode.AddChild("Caption",-1);
            // The caption is stored as bytes in the platform's default encoding, and a null
            // caption is written as an empty string.
            NewNode.SetAttribute("Text",new AnsiString{Data=System.Text.Encoding.Default.GetBytes(Caption ?? String.Empty)});
            NewNode=NewNode.AddChild("Properties",-1);
            NewNode.SetAttribute("Visible",FCaptionVisible);
            NewNode.SetAttribute("HorizontalOnVerticalAxis",FHorizontalCaptionOnVerticalAxis);
            NewNode.SetAttribute("Alignment",(byte)FCaptionAlignment);
            // The XML reads the CaptionColor property, while the binary record uses
            // FCaptionRec.Font.FillColor.
            NewNode.SetAttribute("Color",RtGDI.Units.RtGDI.ARGBToString(CaptionColor, false));
            NewNode.SetAttribute("DistanceBefore",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FCaptionDistanceBefore));
            NewNode.SetAttribute("DistanceAfter",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FCaptionDistanceAfter));
            NewNode=NewNode.GetParentNode();
            // ToNode gets the cursor by value, so NewNode is still the Caption element afterwards
            // and the font is placed under it.
            RtIO.Units.RtIO.ToNode(NewNode, CaptionFont);
            NewNode=NewNode.GetParentNode();
            NewNode=NewNode.AddChild("Scaling",-1);
            NewNode.SetAttribute("Type",(byte)FScaling);
            NewNode.SetAttribute("LogToNormalScalingLevel",FLogToNormalScalingLevel);
            NewNode.SetAttribute("TicksPointToData",FTicksPointToData);
            NewNode.SetAttribute("Twisted",FTwisted);
            NewNode.SetAttribute("NumbersVisible",FNumbersVisible);
            NewNode.SetAttribute("NumbersColor",RtGDI.Units.RtGDI.ARGBToString(NumbersColor, false));
            NewNode.SetAttribute("RubricsAngle",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FRubricsAngle));
            NewNode.SetAttribute("MovingSlitWidth",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FMovingSlitWidth));
            NewNode.SetAttribute("MovingSlitIncrement",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FMovingSlitIncrement));
            NewNode.SetAttribute("ExtraDigits",FExtraDigits);
            NewNode.SetAttribute("MaxForExtraExponent",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FMaxForExtraExponent));
            NewNode.SetAttribute("MinForExtraExponent",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FMinForExtraExponent));
            // TickParts is a child of Scaling, not of the root.
            NewNode=NewNode.AddChild("TickParts",-1);
            NewNode.SetAttribute("LabelDistanceFactor",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FLabelDistanceFactor));
            NewNode.SetAttribute("LabelParts.0",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FLabelParts[0]));
            NewNode.SetAttribute("LabelParts.1",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FLabelParts[1]));
            NewNode.SetAttribute("LabelParts.2",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FLabelParts[2]));
            NewNode.SetAttribute("MajorParts.0",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FMajorParts[0]));
            NewNode.SetAttribute("MajorParts.1",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FMajorParts[1]));
            NewNode.SetAttribute("MajorParts.2",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FMajorParts[2]));
            NewNode.SetAttribute("MinorParts.0",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FMinorParts[0]));
            NewNode.SetAttribute("MinorParts.1",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FMinorParts[1]));
            NewNode.SetAttribute("MinorParts.2",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FMinorParts[2]));
            NewNode.SetAttribute("Auto",FAutoTickParts);
            // The manual Label, Major and Minor parts are written only when automatic tick parts
            // are off; the part arrays are always written.
            if (!FAutoTickParts)
            {
                NewNode.SetAttribute("Label",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FLabelPart));
                NewNode.SetAttribute("Major",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FMajorTickPart));
                NewNode.SetAttribute("Minor",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FTickPart));
            }
            NewNode.SetAttribute("MajorGridMode",(byte)FMajorGridMode);
            NewNode=NewNode.GetParentNode();
            // The cursor is at Scaling here, so the font and the Ends element both become children
            // of Scaling.
            RtIO.Units.RtIO.ToNode(NewNode, Font);
            NewNode=NewNode.AddChild("Ends",-1);
            NewNode.SetAttribute("Start",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FStart));
            NewNode.SetAttribute("Stop",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FStop));
            NewNode.SetAttribute("ValuesStart",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FValuesStart));
            NewNode.SetAttribute("ValuesStop",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FValuesStop));
            NewNode.SetAttribute("Rounding",(byte)FEndRounding);
            NewNode.SetAttribute("StartEnd",(byte)FStartEnd);
            NewNode.SetAttribute("StopEnd",(byte)FStopEnd);
            // Two steps up: from Ends to Scaling, then from Scaling to the root.
            NewNode=NewNode.GetParentNode();
            NewNode=NewNode.GetParentNode();
            NewNode= NewNode.AddChild("Rubrics",-1);
            if (FDBData)
            {
                NewNode=NewNode.AddChild("Database",-1);
                NewNode.SetAttribute("DataSource", RtIO.Units.RtIO.GetComponentRef(DataSource));
                NewNode.SetAttribute("RubricsField", RubricsField);
            }
            else
            {
                NewNode=NewNode.AddChild("Captions",-1);
                // Count is written even when it is 0, and the guard then adds no Item children.
                NewNode.SetAttribute("Count",FRubrics.Count);
                if (FRubrics.Count>0)
                    for (Int32 i = 0,last=FRubrics.Count - 1; i <= last; i++)
                    {
                        // Each rubric becomes the text of its own Item element, in list order.
                        IXMLNode TmpNode=NewNode.AddChild("Item",-1);
                        TmpNode.SetText(FRubrics.get_Strings(i));
                    }
            }
            // Two steps up, from Database or Captions through Rubrics to the root, so both
            // branches end at the same level.
            NewNode=NewNode.GetParentNode();
            NewNode=NewNode.GetParentNode();
            NewNode=NewNode.AddChild("DateTimeFormat",-1);
            NewNode.SetAttribute("ShortMonth",FShortMonthFormat);
            NewNode.SetAttribute("LongMonth",FLongMonthFormat);
            NewNode.SetAttribute("Day",FDayFormat);
            NewNode.SetAttribute("DayAndHour",FDayAndHourFormat);
            NewNode.SetAttribute("Minute",FMinuteFormat);
            NewNode.SetAttribute("Second",FSecondFormat);
            NewNode.SetAttribute("MilliSecond",FMilliSecondFormat);
            NewNode=NewNode.GetParentNode();
            // From here each group is a direct child of the root, and the cursor returns to the
            // root after each one.
            NewNode=NewNode.AddChild("SlaveAxis",-1);
            NewNode.SetAttribute("IsSlave",FIsSlaveAxis);
            // The master reference is written whether or not the axis is a slave.
            NewNode.SetAttribute("MasterAxis", RtIO.Units.RtIO.GetComponentRef((TRtAxis)FMasterAxis));
            NewNode.SetAttribute("Offset",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FSlaveOffset));
            NewNode.SetAttribute("Slope",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FSlaveSlope));
            NewNode=NewNode.GetParentNode();
            NewNode= NewNode.AddChild("Arrow",-1);
            NewNode.SetAttribute("Visible",FArrowPoint.Visible);
            NewNode.SetAttribute("PointLength",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrowPoint.PointLength));
            NewNode.SetAttribute("InnerLength",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrowPoint.InnerLength));
            NewNode.SetAttribute("PointHeight",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FArrowPoint.PointHeight));
            NewNode=NewNode.GetParentNode();
            NewNode= NewNode.AddChild("Distance",-1);
            NewNode.SetAttribute("ValuesAxis",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FDistanceValuesAxis));
            NewNode.SetAttribute("AxisLabels",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FDistanceAxisLabels));
            NewNode.SetAttribute("AxisExtraExponent",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FDistanceAxisExtraExponent));
            NewNode=NewNode.GetParentNode();
            // Without zoom-back state no Zoom element is written; the missing element is the only
            // marker of that case.
            if (CanZoomBack)
            {
                NewNode=NewNode.AddChild("Zoom",-1);
                FLastZoomStart.WriteTo(NewNode);
                FLastZoomStop.WriteTo(NewNode);
                // Idx is set on the Zoom element after the two endpoints have added their own
                // content under it.
                NewNode.SetAttribute("Idx",FZoomIdx);
            }
        }
    }
}
