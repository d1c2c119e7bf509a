/*
 * Saves a TRtGraph2D to an INI section and restores it, and also computes image size, default axes
 * and recalculation for the graph. WriteTo writes optional data vectors, then named axes, related
 * series, related legends and markers under indexed subsections such as "Section.Axes(0)", each
 * group led by a count key, and finally the graph's own properties. ReadFrom reads the groups back
 * in the same order, reusing components found by reference or creating new ones, so axes exist
 * before the primary-axis references are resolved. TestPrimaryAxis supplies default axes, which
 * Calculate needs before it refreshes the layout and series and repaints.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace RtGraph2D
{
	public partial class TRtGraph2D : TRtCustomGraph
	{
		/// <summary>
		/// IncludeValues decides whether vector data is written; FStoreIncludingBarCaptions holds
		/// that value while the writes run and is set back to true at the end.
		/// </summary>
		public override void WriteTo(Borland.Vcl.TCustomIniFile Ini, string Section, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool IncludeValues)
		{
			int index;
			int count;
			int last;
			Borland.Vcl.TList vectors;
			this.FStoreIncludingBarCaptions = IncludeValues;
			// Name holds the reference string from GetComponentRef, the same form ReadFrom passes
			// to GetComponentFromRef when it locates components.
			Ini.WriteString(Section, "Name", RtIO.Units.RtIO.GetComponentRef(this));
			if (IncludeValues)
			{
				// The list comes back to this method, which frees it in the finally block, so it
				// is released even when a vector write throws.
				vectors = this.GetVectorsList();
				try
				{
					Ini.WriteInteger(Section, "Vectors.Count", vectors.Count);
					// The Delphi-style loop visits indices 0..Count-1: with Count 3, last becomes
					// 2, is raised to 3, and the do-while runs for 0, 1 and 2; with Count 0, last
					// is -1 and the body is skipped.
					last = vectors.Count - 1;
					index = 0;
					if (last >= index)
					{
						last++;
						do
						{
							(vectors.get_Items(index) as RtVectors.TRtDoubleVector).WriteTo(Ini, Section + ".Vectors(" + Borland.Vcl.Units.SysUtils.IntToStr(index) + ")");
							index++;
						}
						 while (index != last);
					}
				}
				finally
				{
					vectors.Free();
				}
			}
			// Axes take two passes, one to count and one to write. Only named TRtAxis children are
			// saved, and count numbers the subsections so they stay contiguous: children [axis
			// "X", axis "", axis "Y"] give Axes.Count=2, Axes(0)=X and Axes(1)=Y.
			count = 0;
			last = this.ControlCount - 1;
			index = 0;
			if (last >= index)
			{
				last++;
				do
				{
					if (this.get_Controls(index) is RtAxis.TRtAxis && !string.IsNullOrEmpty(this.get_Controls(index).Name))
					{
						count++;
					}
					index++;
				}
				 while (index != last);
			}
			Ini.WriteInteger(Section, "Axes.Count", count);
			count = 0;
			last = this.ControlCount - 1;
			index = 0;
			if (last >= index)
			{
				last++;
				do
				{
					if (this.get_Controls(index) is RtAxis.TRtAxis && !string.IsNullOrEmpty(this.get_Controls(index).Name))
					{
						(this.get_Controls(index) as RtAxis.TRtAxis).WriteTo(Ini, Section + ".Axes(" + Borland.Vcl.Units.SysUtils.IntToStr(count) + ")");
						// count advances only for written axes; using index would leave gaps that
						// ReadFrom, looping 0..Axes.Count-1, would never reach.
						count++;
					}
					index++;
				}
				 while (index != last);
			}
			// Related series use the same count-then-write pattern and skip unnamed series,
			// because ReadFrom locates or recreates each one by its Name reference.
			count = 0;
			last = this.FRelatedSeries.Count - 1;
			index = 0;
			if (last >= index)
			{
				last++;
				do
				{
					if (!string.IsNullOrEmpty((this.FRelatedSeries.get_Items(index) as RtSeries.TRtSeries).Name))
					{
						count++;
					}
					index++;
				}
				 while (index != last);
			}
			Ini.WriteInteger(Section, "RelatedSeries.Count", count);
			count = 0;
			last = this.FRelatedSeries.Count - 1;
			index = 0;
			if (last >= index)
			{
				last++;
				do
				{
					if (!string.IsNullOrEmpty((this.FRelatedSeries.get_Items(index) as RtSeries.TRtSeries).Name))
					{
						(this.FRelatedSeries.get_Items(index) as RtSeries.TRtSeries).WriteTo(Ini, Section + ".RelatedSeries(" + Borland.Vcl.Units.SysUtils.IntToStr(count) + ")");
						count++;
					}
					index++;
				}
				 while (index != last);
			}
			// Legends follow the same two-pass rule; only named entries from FRelatedLegends are
			// counted and written.
			count = 0;
			last = this.FRelatedLegends.Count - 1;
			index = 0;
			if (last >= index)
			{
				last++;
				do
				{
					if (!string.IsNullOrEmpty((this.FRelatedLegends.get_Items(index) as RtLegend.TRtLegend).Name))
					{
						count++;
					}
					index++;
				}
				 while (index != last);
			}
			Ini.WriteInteger(Section, "RelatedLegends.Count", count);
			count = 0;
			last = this.FRelatedLegends.Count - 1;
			index = 0;
			if (last >= index)
			{
				last++;
				do
				{
					if (!string.IsNullOrEmpty((this.FRelatedLegends.get_Items(index) as RtLegend.TRtLegend).Name))
					{
						(this.FRelatedLegends.get_Items(index) as RtLegend.TRtLegend).WriteTo(Ini, Section + ".RelatedLegends(" + Borland.Vcl.Units.SysUtils.IntToStr(count) + ")");
						count++;
					}
					index++;
				}
				 while (index != last);
			}
			// Markers are the named TRtMovable children in Controls, saved in the parent's control
			// order.
			count = 0;
			last = this.ControlCount - 1;
			index = 0;
			if (last >= index)
			{
				last++;
				do
				{
					if (this.get_Controls(index) is RtMarkers.TRtMovable && !string.IsNullOrEmpty(this.get_Controls(index).Name))
					{
						count++;
					}
					index++;
				}
				 while (index != last);
			}
			Ini.WriteInteger(Section, "Markers.Count", count);
			count = 0;
			last = this.ControlCount - 1;
			index = 0;
			if (last >= index)
			{
				last++;
				do
				{
					if (this.get_Controls(index) is RtMarkers.TRtMovable && !string.IsNullOrEmpty(this.get_Controls(index).Name))
					{
						(this.get_Controls(index) as RtMarkers.TRtMovable).WriteTo(Ini, Section + ".Markers(" + Borland.Vcl.Units.SysUtils.IntToStr(count) + ")");
						count++;
					}
					index++;
				}
				 while (index != last);
			}
			// Plain control properties come last. Enumerations are stored as byte ordinals and
			// Anchors as an integer, matching the casts ReadFrom applies.
			Ini.WriteBool(Section, "Visible", this.Visible);
			Ini.WriteInteger(Section, "Anchors", (int) this.Anchors);
			Ini.WriteInteger(Section, "Align", (int) (byte) this.Align);
			Ini.WriteInteger(Section, "Top", this.Top);
			Ini.WriteInteger(Section, "Left", this.Left);
			Ini.WriteInteger(Section, "Width", this.Width);
			Ini.WriteInteger(Section, "Height", this.Height);
			Ini.WriteInteger(Section, "BorderStyle", (int) (byte) this.BorderStyle);
			Ini.WriteString(Section, "Hint", this.Hint);
			Ini.WriteBool(Section, "ParentShowHint", this.ParentShowHint);
			Ini.WriteBool(Section, "ShowHint", this.ShowHint);
			// ARGBToString is called with true for the back and data-area colors but false for
			// Caption.Color; ReadFrom builds each default with the same flag.
			Ini.WriteString(Section, "BackColor", RtGDI.Units.RtGDI.ARGBToString(this.FBackColor, true));
			Ini.WriteString(Section, "DataAreaColor", RtGDI.Units.RtGDI.ARGBToString(this.FDataAreaColor, true));
			Ini.WriteBool(Section, "ZeroOrigin", this.FZeroOrigin);
			// Primary axes are stored as references only; their own settings go in the Axes groups
			// when they are named.
			Ini.WriteString(Section, "PrimaryXAxis", RtIO.Units.RtIO.GetComponentRef(this.FPrimaryXAxis));
			Ini.WriteString(Section, "PrimaryYAxis", RtIO.Units.RtIO.GetComponentRef(this.FPrimaryYAxis));
			Ini.WriteString(Section, "DistanceBorderAxisTop", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FDistanceBorderAxisTop));
			Ini.WriteString(Section, "DistanceBorderAxisBottom", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FDistanceBorderAxisBottom));
			Ini.WriteString(Section, "DistanceBorderAxisLeft", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FDistanceBorderAxisLeft));
			Ini.WriteString(Section, "DistanceBorderAxisRight", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FDistanceBorderAxisRight));
			// The caption goes through EncodeForIni, and ReadFrom reverses this with DecodeFomIni.
			Ini.WriteString(Section, "Caption", RtIO.Units.RtIO.EncodeForIni(this.Caption));
			Ini.WriteBool(Section, "Caption.Visible", this.FCaptionVisible);
			Ini.WriteInteger(Section, "Caption.Alignment", (int) (byte) this.FCaptionAlignment);
			Ini.WriteString(Section, "Caption.Color", RtGDI.Units.RtGDI.ARGBToString(this.CaptionColor, false));
			Ini.WriteString(Section, "Caption.DistanceBefore", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FCaptionDistanceBefore));
			Ini.WriteString(Section, "Caption.DistanceAfter", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FCaptionDistanceAfter));
			RtIO.Units.RtIO.ToIni(Ini, Section, "Caption.Font", this.Font);
			Ini.WriteBool(Section, "Zoom.Auto", this.FZoom.Auto);
			Ini.WriteInteger(Section, "Zoom.BufferType", (int) (byte) this.FZoom.BufferType);
			Ini.WriteBool(Section, "Zoom.OptimizeSeries", this.FZoom.OptimizeSeries);
			Ini.WriteBool(Section, "Zoom.BackOnClickBeside", this.FZoom.BackOnClickBeside);
			Ini.WriteBool(Section, "Zoom.BackOnRightBottomLeftTopFrame", this.FZoom.BackOnRightBottomLeftTopFrame);
			Ini.WriteBool(Section, "Zoom.ResetOnDoubleClickBeside", this.FZoom.ResetOnDoubleClickBeside);
			Ini.WriteBool(Section, "Zoom.ResetOnRightBottomLeftTopFrame", this.FZoom.ResetOnRightBottomLeftTopFrame);
			Ini.WriteBool(Section, "Zoom.HScrollbarVisible", this.FZoom.HScrollbarVisible);
			Ini.WriteBool(Section, "Zoom.VScrollbarVisible", this.FZoom.VScrollbarVisible);
			// Shift states are stored as integers through ShiftStateToInt, and IntToShiftState
			// turns them back on reading.
			Ini.WriteInteger(Section, "Zoom.StartZoom", RtStringFunctions.Units.RtStringFunctions.ShiftStateToInt(this.FZoom.StartZoom));
			Ini.WriteInteger(Section, "Zoom.StartPanning", RtStringFunctions.Units.RtStringFunctions.ShiftStateToInt(this.FZoom.StartPanning));
			// Grid, gradient and frame objects are written by ToIni under key prefixes, and
			// FromIni reads them back under the same prefixes.
			RtIO.Units.RtIO.ToIni(Ini, Section, "MajorGridHorizontal", this.FMajorGridHorizontal);
			RtIO.Units.RtIO.ToIni(Ini, Section, "MajorGridVertical", this.FMajorGridVertical);
			RtIO.Units.RtIO.ToIni(Ini, Section, "MinorGridHorizontal", this.FMinorGridHorizontal);
			RtIO.Units.RtIO.ToIni(Ini, Section, "MinorGridVertical", this.FMinorGridVertical);
			RtIO.Units.RtIO.ToIni(Ini, Section, "BackgroundGradient", this.FBackgroundGradient);
			RtIO.Units.RtIO.ToIni(Ini, Section, "DataAreaGradient", this.FDataAreaGradient);
			RtIO.Units.RtIO.ToIni(Ini, Section, "DataAreaFrame", this.FDataAreaFrame);
			this.FStoreIncludingBarCaptions = true;
		}
		
		/// <summary>
		/// Groups are read in the order WriteTo writes them, and later steps depend on earlier
		/// ones: the PrimaryXAxis lookup needs axes created by the Axes loop. Missing counts
		/// default to 0, which skips a group, and each property read defaults to its current value,
		/// so an absent key leaves that property unchanged. FLoding is true for the whole read.
		/// </summary>
		public override void ReadFrom(Borland.Vcl.TCustomIniFile Ini, string Section)
		{
			int index;
			RtLegend.TRtLegend legend;
			// This count is read before the try block; if it throws, FLoding has not yet been set.
			int count = Ini.ReadInteger(Section, "Vectors.Count", 0);
			string subSection;
			string name;
			string typeName;
			RtVectors.TRtDoubleVector vector;
			RtAxis.TRtAxis axis;
			RtSeries.TRtSeries series;
			RtMarkers.TRtMovable marker;
			object freed;
			bool vectorsIncluded = false;
			int limit;
			this.FLoding = true;
			try
			{
			if (count > 0)
			{
				// vectorsIncluded records that the file carried data vectors, and each axis
				// receives it in its own ReadFrom.
				vectorsIncluded = true;
				limit = count - 1;
				index = 0;
				if (limit >= index)
				{
					limit = limit + 1;
					do
					{
						subSection = Section + ".Vectors(" + Borland.Vcl.Units.SysUtils.IntToStr(index) + ")";
						name = Ini.ReadString(subSection, "Name", "");
						if (!string.IsNullOrEmpty(name))
						{
							// A component already registered under the reference is reused.
							// Otherwise a new vector is created, owned by RefOwner of the
							// reference and named with ComponentName of it.
							vector = RtIO.Units.RtIO.GetComponentFromRef(name) as RtVectors.TRtDoubleVector;
							if (vector == null)
							{
								vector = new RtVectors.TRtDoubleVector(RtIO.Units.RtIO.RefOwner(name));
								vector.Name = RtIO.Units.RtIO.ComponentName(name);
							}
							vector.ReadFrom(Ini, subSection);
						}
						index = index + 1;
					}
					 while (index != limit);
				}
			}
			count = Ini.ReadInteger(Section, "Axes.Count", 0);
			limit = count - 1;
			index = 0;
			if (limit >= index)
			{
				limit = limit + 1;
				do
				{
					subSection = Section + ".Axes(" + Borland.Vcl.Units.SysUtils.IntToStr(index) + ")";
					name = Ini.ReadString(subSection, "Name", "");
					if (!string.IsNullOrEmpty(name))
					{
						axis = RtIO.Units.RtIO.GetComponentFromRef(name) as RtAxis.TRtAxis;
						if (axis == null)
						{
							// Newly created axes also get this graph as Parent; axes found by
							// reference keep their current parent.
							axis = new RtAxis.TRtAxis(RtIO.Units.RtIO.RefOwner(name));
							axis.Name = RtIO.Units.RtIO.ComponentName(name);
							axis.Parent = this;
						}
						axis.ReadFrom(Ini, subSection, vectorsIncluded);
					}
					index = index + 1;
				}
				 while (index != limit);
			}
			// The list is cleared first, so after loading it holds only the series named in this
			// section.
			this.FRelatedSeries.Clear();
			count = Ini.ReadInteger(Section, "RelatedSeries.Count", 0);
			limit = count - 1;
			index = 0;
			if (limit >= index)
			{
				limit = limit + 1;
				do
				{
					subSection = Section + ".RelatedSeries(" + Borland.Vcl.Units.SysUtils.IntToStr(index) + ")";
					typeName = Ini.ReadString(subSection, "Type", "");
					name = Ini.ReadString(subSection, "Name", "");
					if (!string.IsNullOrEmpty(name))
					{
						series = RtIO.Units.RtIO.GetComponentFromRef(name) as RtSeries.TRtSeries;
						// When the found series' class name differs from the stored Type, it is
						// freed and rebuilt by GetTypedSeries. FreeAndNil sets freed to null, so
						// series becomes null and the next test creates the replacement.
						if (series != null && series.GetType().Name != typeName)
						{
							freed = series;
							Borland.Vcl.Units.SysUtils.FreeAndNil(ref freed);
							series = freed as RtSeries.TRtSeries;
						}
						if (series == null)
						{
							series = RtGraph2D.Units.RtGraph2D.GetTypedSeries(typeName, name);
						}
						// Each series is added to FRelatedSeries before ReadFrom, and Calculate
						// runs once its settings are loaded.
						this.FRelatedSeries.Add(series);
						series.ReadFrom(Ini, subSection);
						series.Calculate();
					}
					index = index + 1;
				}
				 while (index != limit);
			}
			// Legends are rebuilt from scratch in FRelatedLegends, just as the series are.
			this.FRelatedLegends.Clear();
			count = Ini.ReadInteger(Section, "RelatedLegends.Count", 0);
			limit = count - 1;
			index = 0;
			if (limit >= index)
			{
				limit = limit + 1;
				do
				{
					subSection = Section + ".RelatedLegends(" + Borland.Vcl.Units.SysUtils.IntToStr(index) + ")";
					name = Ini.ReadString(subSection, "Name", "");
					if (!string.IsNullOrEmpty(name))
					{
						legend = RtIO.Units.RtIO.GetComponentFromRef(name) as RtLegend.TRtLegend;
						if (legend == null)
						{
							legend = new RtLegend.TRtLegend(RtIO.Units.RtIO.RefOwner(name));
							legend.Name = RtIO.Units.RtIO.ComponentName(name);
						}
						legend.ReadFrom(Ini, subSection);
						// Parent is set only when the legend has none, so a legend placed
						// elsewhere keeps its parent.
						if (legend.Parent == null)
						{
							legend.Parent = this;
						}
						// A legend already bound to this graph is added to the list here;
						// otherwise Graph is set to this graph and the list is left alone in this
						// method.
						if (object.Equals(legend.Graph, this))
						{
							this.FRelatedLegends.Add(legend);
						}
						else
						{
							legend.Graph = this;
						}
					}
					index = index + 1;
				}
				 while (index != limit);
			}
			// All current marker children are freed before loading. The loop counts down because a
			// freed control leaves Controls, and counting up would skip the control that shifts
			// into the freed slot.
			index = this.ControlCount - 1;
			if (index >= 0)
			{
				do
				{
					if (this.get_Controls(index) is RtMarkers.TRtMovable)
					{
						this.get_Controls(index).Free();
					}
					index = index - 1;
				}
				 while (index != -1);
			}
			count = Ini.ReadInteger(Section, "Markers.Count", 0);
			limit = count - 1;
			index = 0;
			if (limit >= index)
			{
				limit = limit + 1;
				do
				{
					subSection = Section + ".Markers(" + Borland.Vcl.Units.SysUtils.IntToStr(index) + ")";
					typeName = Ini.ReadString(subSection, "Type", "");
					name = Ini.ReadString(subSection, "Name", "");
					if (!string.IsNullOrEmpty(name))
					{
						marker = RtIO.Units.RtIO.GetComponentFromRef(name) as RtMarkers.TRtMovable;
						if (marker == null)
						{
							// GetTypedMarker receives this graph as well as the stored type and
							// reference.
							marker = RtGraph2D.Units.RtGraph2D.GetTypedMarker(typeName, name, this);
						}
						marker.ReadFrom(Ini, subSection);
					}
					index = index + 1;
				}
				 while (index != limit);
			}
			// Each read passes the current value as its default, so a key missing from the section
			// changes nothing.
			this.Visible = Ini.ReadBool(Section, "Visible", this.Visible);
			this.Anchors = (Borland.Vcl.TAnchors) (byte) Borland.Delphi.Units.System.__n6ffda8d2dab056e496fa4ef9((uint) (byte) Ini.ReadInteger(Section, "Anchors", (int) this.Anchors), 1, 0, 1, 0);
			this.Align = (Borland.Vcl.TAlign) (byte) Ini.ReadInteger(Section, "Align", (int) (byte) this.Align);
			this.Top = Ini.ReadInteger(Section, "Top", this.Top);
			this.Left = Ini.ReadInteger(Section, "Left", this.Left);
			this.Width = Ini.ReadInteger(Section, "Width", this.Width);
			this.Height = Ini.ReadInteger(Section, "Height", this.Height);
			this.BorderStyle = (Borland.Vcl.TBorderStyle) (byte) Ini.ReadInteger(Section, "BorderStyle", (int) (byte) this.BorderStyle);
			this.Hint = Ini.ReadString(Section, "Hint", this.Hint);
			this.ParentShowHint = Ini.ReadBool(Section, "ParentShowHint", this.ParentShowHint);
			this.ShowHint = Ini.ReadBool(Section, "ShowHint", this.ShowHint);
			this.BackColor = RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section, "BackColor", RtGDI.Units.RtGDI.ARGBToString(this.FBackColor, true)));
			this.DataAreaColor = RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section, "DataAreaColor", RtGDI.Units.RtGDI.ARGBToString(this.FDataAreaColor, true)));
			this.ZeroOrigin = Ini.ReadBool(Section, "ZeroOrigin", this.FZeroOrigin);
			// References that do not resolve to a TRtAxis become null through the as cast. They
			// resolve here only because axes were loaded above.
			this.PrimaryXAxis = RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section, "PrimaryXAxis", RtIO.Units.RtIO.GetComponentRef(this.FPrimaryXAxis))) as RtAxis.TRtAxis;
			this.PrimaryYAxis = RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section, "PrimaryYAxis", RtIO.Units.RtIO.GetComponentRef(this.FPrimaryYAxis))) as RtAxis.TRtAxis;
			// Each distance goes from text to double by DoubleFromStr, then to float through
			// ToSingleChecked.
			this.DistanceBorderAxisTop = TRtGraph2D.ToSingleChecked(RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "DistanceBorderAxisTop", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FDistanceBorderAxisTop))));
			this.DistanceBorderAxisBottom = TRtGraph2D.ToSingleChecked(RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "DistanceBorderAxisBottom", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FDistanceBorderAxisBottom))));
			this.DistanceBorderAxisLeft = TRtGraph2D.ToSingleChecked(RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "DistanceBorderAxisLeft", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FDistanceBorderAxisLeft))));
			this.DistanceBorderAxisRight = TRtGraph2D.ToSingleChecked(RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "DistanceBorderAxisRight", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FDistanceBorderAxisRight))));
			Borland.Delphi.AnsiString encodedCaption;
			// The default is the encoded current caption, so a missing key decodes back to the
			// same caption.
			encodedCaption.Data = Borland.Delphi.Units.System.__nb13b4484d67b9c3774c37499(Ini.ReadString(Section, "Caption", RtIO.Units.RtIO.EncodeForIni(this.Caption)));
			this.Caption = RtIO.Units.RtIO.DecodeFomIni(encodedCaption);
			this.CaptionVisible = Ini.ReadBool(Section, "Caption.Visible", this.FCaptionVisible);
			this.CaptionAlignment = (Borland.Vcl.TAlignment) (byte) Ini.ReadInteger(Section, "Caption.Alignment", (int) (byte) this.FCaptionAlignment);
			this.CaptionColor = RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section, "Caption.Color", RtGDI.Units.RtGDI.ARGBToString(this.CaptionColor, false)));
			this.CaptionDistanceBefore = TRtGraph2D.ToSingleChecked(RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Caption.DistanceBefore", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FCaptionDistanceBefore))));
			this.CaptionDistanceAfter = TRtGraph2D.ToSingleChecked(RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Caption.DistanceAfter", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(this.FCaptionDistanceAfter))));
			// FromIni loads the font settings into the existing Font object.
			RtIO.Units.RtIO.FromIni(Ini, Section, "Caption.Font", this.Font);
			this.FZoom.Auto = Ini.ReadBool(Section, "Zoom.Auto", this.FZoom.Auto);
			this.FZoom.BufferType = (TRtZoomBufferType) (byte) Ini.ReadInteger(Section, "Zoom.BufferType", (int) (byte) this.FZoom.BufferType);
			this.FZoom.OptimizeSeries = Ini.ReadBool(Section, "Zoom.OptimizeSeries", this.FZoom.OptimizeSeries);
			this.FZoom.BackOnClickBeside = Ini.ReadBool(Section, "Zoom.BackOnClickBeside", this.FZoom.BackOnClickBeside);
			this.FZoom.BackOnRightBottomLeftTopFrame = Ini.ReadBool(Section, "Zoom.BackOnRightBottomLeftTopFrame", this.FZoom.BackOnRightBottomLeftTopFrame);
			this.FZoom.ResetOnDoubleClickBeside = Ini.ReadBool(Section, "Zoom.ResetOnDoubleClickBeside", this.FZoom.ResetOnDoubleClickBeside);
			this.FZoom.ResetOnRightBottomLeftTopFrame = Ini.ReadBool(Section, "Zoom.ResetOnRightBottomLeftTopFrame", this.FZoom.ResetOnRightBottomLeftTopFrame);
			this.FZoom.HScrollbarVisible = Ini.ReadBool(Section, "Zoom.HScrollbarVisible", this.FZoom.HScrollbarVisible);
			this.FZoom.VScrollbarVisible = Ini.ReadBool(Section, "Zoom.VScrollbarVisible", this.FZoom.VScrollbarVisible);
			this.FZoom.StartZoom = RtStringFunctions.Units.RtStringFunctions.IntToShiftState(Ini.ReadInteger(Section, "Zoom.StartZoom", RtStringFunctions.Units.RtStringFunctions.ShiftStateToInt(this.FZoom.StartZoom)));
			this.FZoom.StartPanning = RtStringFunctions.Units.RtStringFunctions.IntToShiftState(Ini.ReadInteger(Section, "Zoom.StartPanning", RtStringFunctions.Units.RtStringFunctions.ShiftStateToInt(this.FZoom.StartPanning)));
			RtIO.Units.RtIO.FromIni(Ini, Section, "MajorGridHorizontal", this.FMajorGridHorizontal);
			RtIO.Units.RtIO.FromIni(Ini, Section, "MajorGridVertical", this.FMajorGridVertical);
			RtIO.Units.RtIO.FromIni(Ini, Section, "MinorGridHorizontal", this.FMinorGridHorizontal);
			RtIO.Units.RtIO.FromIni(Ini, Section, "MinorGridVertical", this.FMinorGridVertical);
			RtIO.Units.RtIO.FromIni(Ini, Section, "BackgroundGradient", this.FBackgroundGradient);
			RtIO.Units.RtIO.FromIni(Ini, Section, "DataAreaGradient", this.FDataAreaGradient);
			RtIO.Units.RtIO.FromIni(Ini, Section, "DataAreaFrame", this.FDataAreaFrame);
			}
			finally
			{
				// Runs even when a read throws, so FLoding is never left true.
				this.FLoding = false;
			}
		}
		
		/// <summary>
		/// Narrows a double to float and throws OverflowException when the result is infinite or
		/// NaN. For example, 1e40 is beyond float range and becomes infinity, which throws, while
		/// 12.5 passes through unchanged.
		/// </summary>
		private static float ToSingleChecked(double value)
		{
			float result = (float) value;
			if (float.IsInfinity(result) || float.IsNaN(result))
			{
				throw new System.OverflowException();
			}
			return result;
		}
		
		/// <summary>
		/// Returns the pixel height of the graph image: the client height of the graph (or the
		/// graph it is coupled to) plus those of its child graphs, each less a visible horizontal
		/// scrollbar. If FRecalculate is set, CheckCoupled runs first so the coupling state is
		/// current.
		/// </summary>
		public int ImgageGraphHeight()
		{
			if (this.FRecalculate)
			{
				this.CheckCoupled();
			}
			// A coupled graph measures the graph that parents its primary X axis, not itself.
			TRtGraph2D graph = this;
			if (this.FIsCoupledGraph)
			{
				graph = this.FPrimaryXAxis.Parent as TRtGraph2D;
			}
			int last;
			int index;
			// Example: client height 300 with a visible 17-pixel scrollbar, plus one child of 200
			// with no visible scrollbar, gives 300 - 17 + 200 = 483.
			int height = graph.ClientHeight;
			if (graph.Visible && graph.FHScrollBar.Visible)
			{
				height -= graph.FHScrollBar.Height;
			}
			if (graph.FHasChildGraphs)
			{
				index = 0;
				last = graph.FChildGraphs.Count - 1;
				if (last >= index)
				{
					last++;
					do
					{
						// Each child adds its client height, less its scrollbar height when that
						// scrollbar is visible.
						height += (graph.FChildGraphs.get_Items(index) as TRtGraph2D).ClientHeight;
						if ((graph.FChildGraphs.get_Items(index) as TRtGraph2D).FHScrollBar.Visible)
						{
							height -= (graph.FChildGraphs.get_Items(index) as TRtGraph2D).FHScrollBar.Height;
						}
						index++;
					}
					 while (index != last);
				}
			}
			return height;
		}
		
		/// <summary>
		/// Returns a left offset for the image. It starts at the widest visible vertical scrollbar
		/// among the graph and its child graphs, and ScanLeftAxes may then change it through the
		/// shared frame.
		/// </summary>
		public int ImageGraphLeft()
		{
			if (this.FRecalculate)
			{
				this.CheckCoupled();
			}
			ImageGraphLeftFrame frame;
			TRtGraph2D graph = this;
			if (this.FIsCoupledGraph)
			{
				graph = this.FPrimaryXAxis.Parent as TRtGraph2D;
			}
			// With no visible vertical scrollbar anywhere the result stays 0, and the ScanLeftAxes
			// step below is skipped.
			frame.Result = 0;
			if (graph.Visible && graph.FVScrollbar.Visible)
			{
				frame.Result = graph.FVScrollbar.Width;
			}
			int index;
			if (graph.FHasChildGraphs)
			{
				int last = graph.FChildGraphs.Count - 1;
				index = 0;
				if (last >= index)
				{
					last++;
					do
					{
						// Keeps the maximum width: scrollbars of 17 and 20 pixels give 20.
						if ((graph.FChildGraphs.get_Items(index) as TRtGraph2D).FVScrollbar.Visible && (graph.FChildGraphs.get_Items(index) as TRtGraph2D).FVScrollbar.Width > frame.Result)
						{
							frame.Result = (graph.FChildGraphs.get_Items(index) as TRtGraph2D).FVScrollbar.Width;
						}
						index++;
					}
					 while (index != last);
				}
			}
			// ScanLeftAxes gets the frame by reference for the graph and then for each
			// child, and only when a scrollbar width was found and there are child graphs.
			if (frame.Result > 0 && graph.FHasChildGraphs)
			{
				ScanLeftAxes(ref frame, graph);
				int last = graph.FChildGraphs.Count - 1;
				index = 0;
				if (last >= index)
				{
					last++;
					do
					{
						ScanLeftAxes(ref frame, graph.FChildGraphs.get_Items(index) as TRtGraph2D);
						index++;
					}
					 while (index != last);
				}
			}
			return frame.Result;
		}
		
		/// <summary>
		/// Creates default primary axes when they are missing and forces the expected orientation
		/// on them. FDoingPrimary is true while this runs.
		/// </summary>
		public void TestPrimaryAxis()
		{
			this.FDoingPrimary = true;
			if (this.FPrimaryXAxis == null)
			{
				// New axes are owned by this graph's Owner, get unique names there from the
				// "XAxis"/"YAxis" base, and are parented to this graph.
				this.FPrimaryXAxis = new RtAxis.TRtAxis(Borland.Vcl.TComponentHelper.get_Owner(this));
				this.FPrimaryXAxis.Position = RtAxis.TRtAxisPosition.Bottom;
				this.FPrimaryXAxis.AutoSize = true;
				this.FPrimaryXAxis.Name = RtIO.Units.RtIO.UniqueName(Borland.Vcl.TComponentHelper.get_Owner(this), "XAxis");
				this.FPrimaryXAxis.Caption = "X-Axis";
				this.FPrimaryXAxis.Parent = this;
				this.FPrimaryXAxis.Width = this.Width;
			}
			if (this.FPrimaryYAxis == null)
			{
				this.FPrimaryYAxis = new RtAxis.TRtAxis(Borland.Vcl.TComponentHelper.get_Owner(this));
				this.FPrimaryYAxis.Position = RtAxis.TRtAxisPosition.Left;
				this.FPrimaryYAxis.AutoSize = true;
				this.FPrimaryYAxis.Name = RtIO.Units.RtIO.UniqueName(Borland.Vcl.TComponentHelper.get_Owner(this), "YAxis");
				this.FPrimaryYAxis.Caption = "Y-Axis";
				this.FPrimaryYAxis.Parent = this;
				this.FPrimaryYAxis.Height = this.Height;
				// Only the new Y axis is calculated here.
				this.FPrimaryYAxis.Calculate();
			}
			// A horizontal Y axis is moved to the left and a non-horizontal X axis to the bottom,
			// so each primary axis keeps its orientation.
			if (this.FPrimaryYAxis.Horizontal)
			{
				this.FPrimaryYAxis.Position = RtAxis.TRtAxisPosition.Left;
			}
			if (!this.FPrimaryXAxis.Horizontal)
			{
				this.FPrimaryXAxis.Position = RtAxis.TRtAxisPosition.Bottom;
			}
			// The polling timer is enabled once primary axes exist.
			if (!this.FPollingTimer.Enabled)
			{
				this.FPollingTimer.Enabled = true;
			}
			this.FDoingPrimary = false;
		}
		
		/// <summary>
		/// Does nothing while Updating() is true or either primary axis is null. Otherwise it
		/// refreshes coupling, layer order and caption, calculates the X axis, lets each related
		/// series check its visibility, then clears FRecalculate and repaints.
		/// </summary>
		public override void Calculate()
		{
			int last;
			int index;
			if (!this.Updating() && this.FPrimaryXAxis != null && this.FPrimaryYAxis != null)
			{
				// The hourglass cursor is shown while the recalculation runs and is set back to
				// the default before Invalidate.
				Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.Units.Controls.crHourGlass;
				this.CheckCoupled();
				this.SortLayers();
				this.ParseCaption();
				// Only the primary X axis is calculated here, before the series run their
				// visibility checks.
				this.FPrimaryXAxis.Calculate();
				last = this.FRelatedSeries.Count - 1;
				index = 0;
				if (last >= index)
				{
					last++;
					do
					{
						(this.FRelatedSeries.get_Items(index) as RtSeries.TRtSeries).TestVisbleChanged();
						index++;
					}
					 while (index != last);
				}
				// FRecalculate is cleared so ImgageGraphHeight and ImageGraphLeft skip
				// CheckCoupled until it is set again.
				this.FRecalculate = false;
				Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.Units.Controls.crDefault;
				this.Invalidate();
			}
		}
		
	}
}
