/*
 * Saves a 2D graph to an XML node tree and rebuilds it from one. WriteTo adds one element named
 * after the runtime type and fills it with sections in a fixed order: an optional Vectors section,
 * then Axes, RelatedSeries, RelatedLegends, Markers, Properties, Caption, Zoom, Grid, and finally
 * the gradient and frame settings. ReadFrom takes that element and walks the same sections. For
 * each stored component it either reuses the one its reference resolves to or creates a new one,
 * and then it assigns the plain properties. The collection sections store only children with a
 * non-empty Name, because reading finds and recreates components through that name.
 */
namespace RtGraph2D
{
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using RtAxis;
    using RtGDI.Units;
    using RtGraph2D.Units;
    using RtIO.Units;
    using RtLegend;
    using RtMarkers;
    using RtSeries;
    using RtStringFunctions.Units;
    using RtStyles;
    using RtVectors;
    using System;

    public partial class TRtGraph2D : TRtCustomGraph
    {
        /// <summary>
        /// The cursor current moves down with AddChild and back up with GetParentNode. Every
        /// section therefore ends up as a direct child of the graph element. Caption's Properties
        /// and font, and the four grid entries, sit one level deeper.
        /// </summary>
        public override void WriteTo(IXMLNode Node, bool IncludeValues = false)
        {
            // FStoreIncludingBarCaptions holds IncludeValues while the sections below are written.
            // The last step of this method sets it back to true.
            FStoreIncludingBarCaptions = IncludeValues;
            int index;
            int count;
            IXMLNode current = Node;
            // The new element takes the runtime type's name and becomes the parent of every
            // section. ReadFrom expects this element as its argument, not the Node passed here.
            current = current.AddChild(GetType().Name, -1);
            // The Name attribute holds the component reference for this graph, in the form
            // RtIO.GetComponentFromRef resolves.
            current.SetAttribute("Name", OleVariantHelper.op_Implicit(RtIO.GetComponentRef(this)));
            // Vectors is written only when values are included, and it is always the first child.
            // ReadFrom relies on that position to detect that values are present.
            if (IncludeValues)
            {
                current = current.AddChild("Vectors", -1);
                // This method obtains the list and frees it in the finally block. The finally
                // block also steps the cursor back to the graph element, even when a vector's
                // WriteTo throws.
                TList vectorsList = GetVectorsList();
                try
                {
                    current.SetAttribute("Count", OleVariantHelper.op_Implicit(vectorsList.Count));
                    // Every vector in the list is written; unlike the sections below, there is no
                    // Name filter here.
                    for (index = 0; index < vectorsList.Count; index++)
                    {
                        (vectorsList.get_Items(index) as TRtDoubleVector).WriteTo(current);
                    }
                }
                finally
                {
                    vectorsList.Free();
                    current = current.GetParentNode();
                }
            }

            // A first pass counts with exactly the same test the write loop uses, so Count equals
            // the number of axis elements written. For example, three axis controls, one of them
            // unnamed, give Count 2 and two children.
            count = 0;
            for (index = 0; index < base.ControlCount; index++)
            {
                // Axes are found among the child controls by type; other controls such as markers
                // are handled in their own section.
                if (base.get_Controls(index) is TRtAxis && !string.IsNullOrEmpty(base.get_Controls(index).Name))
                {
                    count++;
                }
            }
            // Axes is added under the graph element, because the cursor is there whether or not
            // Vectors was written.
            current = current.AddChild("Axes", -1);
            current.SetAttribute("Count", OleVariantHelper.op_Implicit(count));
            for (index = 0; index < base.ControlCount; index++)
            {
                if (base.get_Controls(index) is TRtAxis && !string.IsNullOrEmpty(base.get_Controls(index).Name))
                {
                    (base.get_Controls(index) as TRtAxis).WriteTo(current);
                }
            }

            // Related series come from FRelatedSeries rather than from Controls. The same two-pass
            // count and Name filter apply.
            count = 0;
            for (index = 0; index < FRelatedSeries.Count; index++)
            {
                if (!string.IsNullOrEmpty((FRelatedSeries.get_Items(index) as TRtSeries).Name))
                {
                    count++;
                }
            }
            // Step back from Axes so RelatedSeries becomes its sibling; each later section repeats
            // this move.
            current = current.GetParentNode();
            current = current.AddChild("RelatedSeries", -1);
            current.SetAttribute("Count", OleVariantHelper.op_Implicit(count));
            for (index = 0; index < FRelatedSeries.Count; index++)
            {
                if (!string.IsNullOrEmpty((FRelatedSeries.get_Items(index) as TRtSeries).Name))
                {
                    (FRelatedSeries.get_Items(index) as TRtSeries).WriteTo(current);
                }
            }

            // Legends come from FRelatedLegends and are counted and written the same way as
            // series.
            count = 0;
            for (index = 0; index < FRelatedLegends.Count; index++)
            {
                if (!string.IsNullOrEmpty((FRelatedLegends.get_Items(index) as TRtLegend).Name))
                {
                    count++;
                }
            }
            current = current.GetParentNode();
            current = current.AddChild("RelatedLegends", -1);
            current.SetAttribute("Count", OleVariantHelper.op_Implicit(count));
            for (index = 0; index < FRelatedLegends.Count; index++)
            {
                if (!string.IsNullOrEmpty((FRelatedLegends.get_Items(index) as TRtLegend).Name))
                {
                    (FRelatedLegends.get_Items(index) as TRtLegend).WriteTo(current);
                }
            }

            // Markers are the TRtMovable controls among Controls, counted and written with the
            // same Name filter as axes.
            count = 0;
            for (index = 0; index < base.ControlCount; index++)
            {
                if (base.get_Controls(index) is TRtMovable && !string.IsNullOrEmpty(base.get_Controls(index).Name))
                {
                    count++;
                }
            }
            current = current.GetParentNode();
            current = current.AddChild("Markers", -1);
            current.SetAttribute("Count", OleVariantHelper.op_Implicit(count));
            for (index = 0; index < base.ControlCount; index++)
            {
                if (base.get_Controls(index) is TRtMovable && !string.IsNullOrEmpty(base.get_Controls(index).Name))
                {
                    (base.get_Controls(index) as TRtMovable).WriteTo(current);
                }
            }

            // Properties holds scalar settings. Enums are stored as their byte value and colors as
            // text from ARGBToString; ReadFrom reverses these with Convert.ToByte and ColorToARGB.
            current = current.GetParentNode();
            current = current.AddChild("Properties", -1);
            current.SetAttribute("Visible", OleVariantHelper.op_Implicit(Visible));
            current.SetAttribute("Anchors", OleVariantHelper.op_Implicit((byte) Anchors));
            current.SetAttribute("Align", OleVariantHelper.op_Implicit((byte) Align));
            current.SetAttribute("Top", OleVariantHelper.op_Implicit(base.Top));
            current.SetAttribute("Left", OleVariantHelper.op_Implicit(base.Left));
            current.SetAttribute("Width", OleVariantHelper.op_Implicit(base.Width));
            current.SetAttribute("Height", OleVariantHelper.op_Implicit(base.Height));
            current.SetAttribute("BorderStyle", OleVariantHelper.op_Implicit((byte) BorderStyle));
            current.SetAttribute("Hint", OleVariantHelper.op_Implicit(base.Hint));
            current.SetAttribute("ParentShowHint", OleVariantHelper.op_Implicit(ParentShowHint));
            current.SetAttribute("ShowHint", OleVariantHelper.op_Implicit(ShowHint));
            current.SetAttribute("BackColor", OleVariantHelper.op_Implicit(RtGDI.ARGBToString(FBackColor, true)));
            current.SetAttribute("DataAreaColor", OleVariantHelper.op_Implicit(RtGDI.ARGBToString(FDataAreaColor, true)));
            current.SetAttribute("ZeroOrigin", OleVariantHelper.op_Implicit(FZeroOrigin));
            // Primary axes are stored as references. ReadFrom resolves them only after it has
            // processed the Axes section.
            current.SetAttribute("PrimaryXAxis", OleVariantHelper.op_Implicit(RtIO.GetComponentRef(FPrimaryXAxis)));
            current.SetAttribute("PrimaryYAxis", OleVariantHelper.op_Implicit(RtIO.GetComponentRef(FPrimaryYAxis)));
            // The border distances are widened to double for DoubleToStr, and ReadFrom narrows
            // them back to float.
            current.SetAttribute("DistanceBorderAxisTop", OleVariantHelper.op_Implicit(RtStringFunctions.DoubleToStr((double) FDistanceBorderAxisTop)));
            current.SetAttribute("DistanceBorderAxisBottom", OleVariantHelper.op_Implicit(RtStringFunctions.DoubleToStr((double) FDistanceBorderAxisBottom)));
            current.SetAttribute("DistanceBorderAxisLeft", OleVariantHelper.op_Implicit(RtStringFunctions.DoubleToStr((double) FDistanceBorderAxisLeft)));
            current.SetAttribute("DistanceBorderAxisRight", OleVariantHelper.op_Implicit(RtStringFunctions.DoubleToStr((double) FDistanceBorderAxisRight)));
            current = current.GetParentNode();
            // Caption text sits on the Caption element and its settings on a nested Properties
            // child. The font is written after stepping back to Caption, so it becomes Caption's
            // second child.
            current = current.AddChild("Caption", -1);
            current.SetAttribute("Text", OleVariantHelper.op_Implicit(Caption));
            current = current.AddChild("Properties", -1);
            current.SetAttribute("Visible", OleVariantHelper.op_Implicit(FCaptionVisible));
            current.SetAttribute("Alignment", OleVariantHelper.op_Implicit((byte) FCaptionAlignment));
            current.SetAttribute("Color", OleVariantHelper.op_Implicit(RtGDI.ARGBToString(CaptionColor, false)));
            current.SetAttribute("DistanceBefore", OleVariantHelper.op_Implicit(RtStringFunctions.DoubleToStr(FCaptionDistanceBefore)));
            current.SetAttribute("DistanceAfter", OleVariantHelper.op_Implicit(RtStringFunctions.DoubleToStr(FCaptionDistanceAfter)));
            current = current.GetParentNode();
            RtIO.ToNode(current, Font);
            // Return from Caption to the graph element before writing Zoom.
            current = current.GetParentNode();
            current = current.AddChild("Zoom", -1);
            current.SetAttribute("Auto", OleVariantHelper.op_Implicit(FZoom.Auto));
            current.SetAttribute("BufferType", OleVariantHelper.op_Implicit((byte) FZoom.BufferType));
            current.SetAttribute("OptimizeSeries", OleVariantHelper.op_Implicit(FZoom.OptimizeSeries));
            current.SetAttribute("BackOnClickBeside", OleVariantHelper.op_Implicit(FZoom.BackOnClickBeside));
            current.SetAttribute("BackOnRightBottomLeftTopFrame", OleVariantHelper.op_Implicit(FZoom.BackOnRightBottomLeftTopFrame));
            current.SetAttribute("ResetOnDoubleClickBeside", OleVariantHelper.op_Implicit(FZoom.ResetOnDoubleClickBeside));
            current.SetAttribute("ResetOnRightBottomLeftTopFrame", OleVariantHelper.op_Implicit(FZoom.ResetOnRightBottomLeftTopFrame));
            current.SetAttribute("HScrollbarVisible", OleVariantHelper.op_Implicit(FZoom.HScrollbarVisible));
            current.SetAttribute("VScrollbarVisible", OleVariantHelper.op_Implicit(FZoom.VScrollbarVisible));
            // Shift states are stored as integers from ShiftStateToInt, and IntToShiftState
            // restores them on reading.
            current.SetAttribute("StartZoom", OleVariantHelper.op_Implicit((int) RtStringFunctions.ShiftStateToInt(FZoom.StartZoom)));
            current.SetAttribute("StartPanning", OleVariantHelper.op_Implicit((int) RtStringFunctions.ShiftStateToInt(FZoom.StartPanning)));
            current = current.GetParentNode();
            current = current.AddChild("Grid", -1);
            // Each grid line is written as a separately named entry under Grid, so ReadFrom can
            // pick them out by the same names.
            RtIO.ToNode(current, FMajorGridHorizontal, "MajorGridHorizontal");
            RtIO.ToNode(current, FMajorGridVertical, "MajorGridVertical");
            RtIO.ToNode(current, FMinorGridHorizontal, "MinorGridHorizontal");
            RtIO.ToNode(current, FMinorGridVertical, "MinorGridVertical");
            current = current.GetParentNode();
            // Gradients and the data area frame go directly under the graph element, after the
            // cursor has left Grid.
            RtIO.ToNode(current, FBackgroundGradient, "BackgroundGradient");
            RtIO.ToNode(current, FDataAreaGradient, "DataAreaGradient");
            RtIO.ToNode(current, FDataAreaFrame, "DataAreaFrame");
            // Restores the flag to true regardless of the IncludeValues value used for this call.
            FStoreIncludingBarCaptions = true;
        }

        /// <summary>
        /// Sections are looked up by name, except Vectors, which is only recognised at child index
        /// 0. Components are reused when their stored reference resolves; otherwise they are
        /// created from the reference's owner and component name.
        /// </summary>
        public override void ReadFrom(IXMLNode Node)
        {
            // FLoding stays true from here until after EndUpdate, so the whole read runs both
            // flagged and inside BeginUpdate/EndUpdate.
            FLoding = true;
            int index;
            int childCount;
            IXMLNode node;
            TRtLegend legend;
            IXMLNode child;
            string name;
            string typeName;
            TRtDoubleVector vector;
            TRtAxis axis;
            TRtSeries series;
            TRtMovable movable;
            bool includesValues = false;
            BeginUpdate();
            // A first child named Vectors means the document was written with IncludeValues. The
            // resulting includesValues flag is later passed to every axis.
            if (Node.GetChildNodes().GetNode(OleVariantHelper.op_Implicit((sbyte) 0)).GetNodeName() == "Vectors")
            {
                includesValues = true;
                node = Node.GetChildNodes().GetNode(OleVariantHelper.op_Implicit((sbyte) 0));
                childCount = node.GetChildNodes().GetCount();
                for (index = 0; index < childCount; index++)
                {
                    child = node.GetChildNodes().GetNode(OleVariantHelper.op_Implicit(index));
                    name = OleVariantHelper.op_Implicit(child.GetAttribute("Name"));
                    // Children without a Name are skipped here and in every section below.
                    if (!string.IsNullOrEmpty(name))
                    {
                        // A vector that resolves by reference is updated in place. Otherwise a new
                        // one is created with the owner and name derived from the reference; it
                        // gets no Parent in this method.
                        vector = RtIO.GetComponentFromRef(name) as TRtDoubleVector;
                        if (vector == null)
                        {
                            vector = new TRtDoubleVector(RtIO.RefOwner(name));
                            vector.Name = RtIO.ComponentName(name);
                        }
                        vector.ReadFrom(child);
                    }
                }
            }

            // Axes are read before Properties so that the primary axis references further down can
            // resolve to axes created here.
            node = Node.GetChildNodes().GetNode(OleVariantHelper.op_Implicit("Axes"));
            childCount = node.GetChildNodes().GetCount();
            for (index = 0; index < childCount; index++)
            {
                child = node.GetChildNodes().GetNode(OleVariantHelper.op_Implicit(index));
                name = OleVariantHelper.op_Implicit(child.GetAttribute("Name"));
                if (!string.IsNullOrEmpty(name))
                {
                    axis = RtIO.GetComponentFromRef(name) as TRtAxis;
                    if (axis == null)
                    {
                        // A newly created axis is parented to this graph, which puts it among
                        // Controls, where WriteTo looks for axes. An existing axis keeps its
                        // current Parent.
                        axis = new TRtAxis(RtIO.RefOwner(name));
                        axis.Name = RtIO.ComponentName(name);
                        axis.Parent = this;
                    }
                    axis.ReadFrom(child, includesValues);
                }
            }

            // The list is rebuilt from the document. Series that were related before but are not
            // in it are removed from the list, not freed.
            FRelatedSeries.Clear();
            node = Node.GetChildNodes().GetNode(OleVariantHelper.op_Implicit("RelatedSeries"));
            childCount = node.GetChildNodes().GetCount();
            for (index = 0; index < childCount; index++)
            {
                child = node.GetChildNodes().GetNode(OleVariantHelper.op_Implicit(index));
                typeName = child.GetNodeName();
                name = OleVariantHelper.op_Implicit(child.GetAttribute("Name"));
                if (!string.IsNullOrEmpty(name))
                {
                    series = RtIO.GetComponentFromRef(name) as TRtSeries;
                    // A component found under the reference but of a different type than the
                    // element name is freed. FreeAndNil leaves obj null, so series becomes null
                    // and GetTypedSeries creates one of the stored type in its place.
                    if ((series != null) && (series.GetType().Name != typeName))
                    {
                        object obj = series;
                        SysUtils.FreeAndNil(ref obj);
                        series = obj as TRtSeries;
                    }
                    if (series == null)
                    {
                        series = Units.RtGraph2D.GetTypedSeries(typeName, name);
                    }
                    // The series joins the list before ReadFrom, and Calculate runs only after all
                    // its stored properties are loaded.
                    FRelatedSeries.Add(series);
                    series.ReadFrom(child);
                    series.Calculate();
                }
            }

            // Legends are cleared and rebuilt in the same way as series.
            FRelatedLegends.Clear();
            node = Node.GetChildNodes().GetNode(OleVariantHelper.op_Implicit("RelatedLegends"));
            childCount = node.GetChildNodes().GetCount();
            for (index = 0; index < childCount; index++)
            {
                child = node.GetChildNodes().GetNode(OleVariantHelper.op_Implicit(index));
                name = OleVariantHelper.op_Implicit(child.GetAttribute("Name"));
                if (!string.IsNullOrEmpty(name))
                {
                    legend = RtIO.GetComponentFromRef(name) as TRtLegend;
                    if (legend == null)
                    {
                        legend = new TRtLegend(RtIO.RefOwner(name));
                        legend.Name = RtIO.ComponentName(name);
                    }
                    legend.ReadFrom(child);
                    // A legend that already has a Parent keeps it; only an unparented legend is
                    // placed on this graph.
                    if (legend.Parent == null)
                    {
                        legend.Parent = this;
                    }
                    // Only a legend whose Graph is already this graph is added to FRelatedLegends
                    // here. For any other legend this loop only assigns the Graph property.
                    if (object.Equals(legend.Graph, this))
                    {
                        FRelatedLegends.Add(legend);
                    }
                    else
                    {
                        legend.Graph = this;
                    }
                }
            }

            // Every marker control is freed before reading. The loop runs backward because freeing
            // a child control removes it from Controls and shifts the later indices.
            for (index = base.ControlCount - 1; index >= 0; index--)
            {
                if (base.get_Controls(index) is TRtMovable)
                {
                    base.get_Controls(index).Free();
                }
            }

            node = Node.GetChildNodes().GetNode(OleVariantHelper.op_Implicit("Markers"));
            childCount = node.GetChildNodes().GetCount();
            for (index = 0; index < childCount; index++)
            {
                child = node.GetChildNodes().GetNode(OleVariantHelper.op_Implicit(index));
                typeName = child.GetNodeName();
                name = OleVariantHelper.op_Implicit(child.GetAttribute("Name"));
                if (!string.IsNullOrEmpty(name))
                {
                    movable = RtIO.GetComponentFromRef(name) as TRtMovable;
                    if (movable == null)
                    {
                        // When the reference does not resolve, GetTypedMarker gets the element
                        // name as the type, plus the reference and this graph.
                        movable = Units.RtGraph2D.GetTypedMarker(typeName, name, this);
                    }
                    movable.ReadFrom(child);
                }
            }

            // The properties are read in the order WriteTo wrote them, with enums converted back
            // from their byte value.
            node = Node.GetChildNodes().GetNode(OleVariantHelper.op_Implicit("Properties"));
            Visible = OleVariantHelper.op_Implicit(node.GetAttribute("Visible"));
            Anchors = (Borland.Vcl.TAnchors) ((byte) OleVariantHelper.op_Implicit(node.GetAttribute("Anchors")));
            Align = (Borland.Vcl.TAlign) global::System.Convert.ToByte(node.GetAttribute("Align"));
            base.Top = OleVariantHelper.op_Implicit(node.GetAttribute("Top"));
            base.Left = OleVariantHelper.op_Implicit(node.GetAttribute("Left"));
            base.Width = OleVariantHelper.op_Implicit(node.GetAttribute("Width"));
            base.Height = OleVariantHelper.op_Implicit(node.GetAttribute("Height"));
            BorderStyle = (Borland.Vcl.TBorderStyle) global::System.Convert.ToByte(node.GetAttribute("BorderStyle"));
            base.Hint = OleVariantHelper.op_Implicit(node.GetAttribute("Hint"));
            ParentShowHint = OleVariantHelper.op_Implicit(node.GetAttribute("ParentShowHint"));
            ShowHint = OleVariantHelper.op_Implicit(node.GetAttribute("ShowHint"));
            BackColor = RtGDI.ColorToARGB(OleVariantHelper.op_Implicit(node.GetAttribute("BackColor")));
            DataAreaColor = RtGDI.ColorToARGB(OleVariantHelper.op_Implicit(node.GetAttribute("DataAreaColor")));
            ZeroOrigin = OleVariantHelper.op_Implicit(node.GetAttribute("ZeroOrigin"));
            // The primary axes are resolved by reference. If a reference does not resolve, the as
            // cast yields null, and null is what gets assigned.
            PrimaryXAxis = RtIO.GetComponentFromRef(OleVariantHelper.op_Implicit(node.GetAttribute("PrimaryXAxis"))) as TRtAxis;
            PrimaryYAxis = RtIO.GetComponentFromRef(OleVariantHelper.op_Implicit(node.GetAttribute("PrimaryYAxis"))) as TRtAxis;
            // DoubleFromStr parses the stored text, and the result is narrowed to float to match
            // the distance properties.
            DistanceBorderAxisTop = checked((float) RtStringFunctions.DoubleFromStr(OleVariantHelper.op_Implicit(node.GetAttribute("DistanceBorderAxisTop"))));
            DistanceBorderAxisBottom = checked((float) RtStringFunctions.DoubleFromStr(OleVariantHelper.op_Implicit(node.GetAttribute("DistanceBorderAxisBottom"))));
            DistanceBorderAxisLeft = checked((float) RtStringFunctions.DoubleFromStr(OleVariantHelper.op_Implicit(node.GetAttribute("DistanceBorderAxisLeft"))));
            DistanceBorderAxisRight = checked((float) RtStringFunctions.DoubleFromStr(OleVariantHelper.op_Implicit(node.GetAttribute("DistanceBorderAxisRight"))));
            node = Node.GetChildNodes().GetNode(OleVariantHelper.op_Implicit("Caption"));
            Caption = OleVariantHelper.op_Implicit(node.GetAttribute("Text"));
            // node descends to Caption/Properties, then steps back up to Caption to read the font
            // where WriteTo put it.
            node = node.GetChildNodes().GetNode(OleVariantHelper.op_Implicit("Properties"));
            FCaptionVisible = OleVariantHelper.op_Implicit(node.GetAttribute("Visible"));
            FCaptionAlignment = (Borland.Vcl.TAlignment) global::System.Convert.ToByte(node.GetAttribute("Alignment"));
            CaptionColor = RtGDI.ColorToARGB(OleVariantHelper.op_Implicit(node.GetAttribute("Color")));
            FCaptionDistanceBefore = checked((float) RtStringFunctions.DoubleFromStr(OleVariantHelper.op_Implicit(node.GetAttribute("DistanceBefore"))));
            FCaptionDistanceAfter = checked((float) RtStringFunctions.DoubleFromStr(OleVariantHelper.op_Implicit(node.GetAttribute("DistanceAfter"))));
            node = node.GetParentNode();
            RtIO.FromNode(node, Font);
            node = Node.GetChildNodes().GetNode(OleVariantHelper.op_Implicit("Zoom"));
            FZoom.Auto = OleVariantHelper.op_Implicit(node.GetAttribute("Auto"));
            FZoom.BufferType = (TRtZoomBufferType) global::System.Convert.ToByte(node.GetAttribute("BufferType"));
            FZoom.OptimizeSeries = OleVariantHelper.op_Implicit(node.GetAttribute("OptimizeSeries"));
            FZoom.BackOnClickBeside = OleVariantHelper.op_Implicit(node.GetAttribute("BackOnClickBeside"));
            // This zoom attribute is read only if present; when it is absent, the current value
            // stays.
            if (node.HasAttribute("BackOnRightBottomLeftTopFrame"))
            {
                FZoom.BackOnRightBottomLeftTopFrame = OleVariantHelper.op_Implicit(node.GetAttribute("BackOnRightBottomLeftTopFrame"));
            }
            FZoom.ResetOnDoubleClickBeside = OleVariantHelper.op_Implicit(node.GetAttribute("ResetOnDoubleClickBeside"));
            FZoom.ResetOnRightBottomLeftTopFrame = OleVariantHelper.op_Implicit(node.GetAttribute("ResetOnRightBottomLeftTopFrame"));
            FZoom.HScrollbarVisible = OleVariantHelper.op_Implicit(node.GetAttribute("HScrollbarVisible"));
            FZoom.VScrollbarVisible = OleVariantHelper.op_Implicit(node.GetAttribute("VScrollbarVisible"));
            // Shift states come back from the integers written by ShiftStateToInt.
            FZoom.StartZoom = RtStringFunctions.IntToShiftState(OleVariantHelper.op_Implicit(node.GetAttribute("StartZoom")));
            FZoom.StartPanning = RtStringFunctions.IntToShiftState(OleVariantHelper.op_Implicit(node.GetAttribute("StartPanning")));
            node = Node.GetChildNodes().GetNode(OleVariantHelper.op_Implicit("Grid"));
            RtIO.FromNode(node, FMajorGridHorizontal, "MajorGridHorizontal");
            RtIO.FromNode(node, FMajorGridVertical, "MajorGridVertical");
            RtIO.FromNode(node, FMinorGridHorizontal, "MinorGridHorizontal");
            RtIO.FromNode(node, FMinorGridVertical, "MinorGridVertical");
            // Return to the graph element, where the gradients and frame were written.
            node = node.GetParentNode();
            RtIO.FromNode(node, FBackgroundGradient, "BackgroundGradient");
            RtIO.FromNode(node, FDataAreaGradient, "DataAreaGradient");
            // DataAreaFrame is read only when its element exists; otherwise FDataAreaFrame keeps
            // its current settings.
            if (RtIO.ContainsNode(node, "DataAreaFrame"))
            {
                RtIO.FromNode(node, FDataAreaFrame, "DataAreaFrame");
            }
            // EndUpdate closes the BeginUpdate bracket opened at the start of this method, before
            // FLoding is cleared.
            EndUpdate();
            FLoding = false;
        }
    }
}
