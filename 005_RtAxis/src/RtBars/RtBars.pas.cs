/*
 * Implements a bar series for the graph. It turns a category vector and a value vector into bar
 * rectangles, lays out optional labels, hit-tests bars, draws them flat, as cuboids or as
 * cylinders, and saves and loads its settings through streams, XML nodes and INI files. Calculate
 * finds the value ranges and marks the points stale; CalculatePoints then builds FPoints,
 * FBottomRight and FLabels, which PaintGr, FindPoint and ExtraSpaceAt read. Style, orientation,
 * depth, gap and overlay are copied into every bar series of the same graph by their setters.
 * Stacked series read the rectangles of earlier stacked series, so the order of
 * FGraph.FRelatedSeries matters. Captions come either from a string list or from a dataset field
 * through FDataLink.
 */
using Borland.Delphi;
using Borland.Vcl;
using RtLocalize.Units;
using RtGDI;
using RtGDI.Units;
using RtRichLabel;
using RtVectors;
using RtStyles;
using RtAxis;
using RtStringFunctions.Units;
using RtDrawing.Units;
using RtIO.Units;
using RtLegend;
using RtSeries;
using System.Drawing;
using System;
using System.ComponentModel;
using System.Collections;
using System.Runtime.CompilerServices;

namespace RtBars
{
	[TUnitNameAttribute("RtBars")]
	public partial class TRtBars : TRtSeries
	{
		/// <summary>
		/// Bit masks tested against the component state: the loading bit in SetDataSource and the
		/// destroying bit in DBChanged.
		/// </summary>
		private const int ComponentStateLoading = 1;
		private const int ComponentStateDestroying = 8;

		/// <summary>
		/// Shared bar settings: each setter writes them into every bar series of the graph.
		/// </summary>
		internal TRtBarStyle FBarStyle;
		internal bool FBarsHorizontal;
		/// <summary>
		/// Scales FDepthX and FDepthY relative to the bar width in CalculatePoints; 50 is the
		/// constructor default.
		/// </summary>
		internal double F3DDepth;
		/// <summary>
		/// Percentage of each category gap left empty, split evenly between the two sides of the
		/// bars (see CalculatePoints).
		/// </summary>
		internal double FClassesDistance;
		internal TRtBarsOverlayStyle FOverlayStyle;
		/// <summary>
		/// Bottom-right corners of the bars, parallel to the inherited FPoints (top-left corners).
		/// </summary>
		internal TRtPointVector FBottomRight;
		/// <summary>
		/// 3D depth offsets and cylinder shift in world units, set by CalculatePoints.
		/// </summary>
		internal float FDepthX;
		internal float FDepthY;
		internal float FZylShift;
		/// <summary>
		/// Stacked bar series listed before this one on the same category axis (see GetCount);
		/// FTopMost is true when no bar series after it shares that axis.
		/// </summary>
		internal TList FOtherBars;
		/// <summary>
		/// Read by CalculatePoints and ExtraSpaceAt to decide whether a label may sit above a
		/// stacked bar.
		/// </summary>
		internal bool FTopMost;
		/// <summary>
		/// Captions list, owned unless adopted through the Captions setter; the list's own change
		/// handlers are kept and called after ours.
		/// </summary>
		internal TStrings FCaptions;
		internal bool FOwnsCaptions;
		internal TNotifyEvent mOldCaptionsChanged;
		internal TNotifyEvent mOldCaptionsChanging;
		/// <summary>
		/// Label settings and the labels laid out by CalculatePoints.
		/// </summary>
		internal TRtFont FFont;
		/// <summary>
		/// Font size last seen by LabelModified, used as the old size when FLabelSize is rescaled.
		/// </summary>
		internal float FOldFontSize;
		/// <summary>
		/// Label font size as a percentage of the narrowest bar width, applied in CalculatePoints.
		/// </summary>
		internal float FLabelSize;
		internal bool FLabelVertical;
		internal string FLabelFormat;
		internal TRtLabelStyle FLabelFrom;
		internal TRtBarLabelPosition FLabelPosition;
		/// <summary>
		/// One entry per bar, in the same order as FPoints, so PaintGr can take label j for bar j.
		/// </summary>
		internal TRtRichCaptionRecVector FLabels;
		/// <summary>
		/// Holds one handler only; see the OnGetLabel event.
		/// </summary>
		internal TRtGetLabelEventHandler mGetLabel;
		/// <summary>
		/// Database captions: the link to the captions field, whether it is in use and whether
		/// the captions must be reloaded; FSetting mutes the change notifications while setting.
		/// </summary>
		internal TRtListLink FDataLink;
		internal bool FDBData;
		internal bool FDBModified;
		internal bool FSetting;

		/// <summary>
		/// Flags the database captions as stale and refreshes the labels. FSetting is raised around
		/// LabelModified so FLabelSize is not rescaled by the font ratio. The captions themselves
		/// are reloaded later, by UpdateDB during CalculatePoints.
		/// </summary>
		internal void DBModified()
		{
			FDBModified = true;
			FSetting = true;
			LabelModified();
			FSetting = false;
		}
	
		internal string GetDataField()
		{
			string Result = default;
			Result = FDataLink.FieldName;
			return Result;
		}
	
		/// <summary>
		/// Switches captions to database mode even when no data source is set yet; UpdateDB turns
		/// FDBData off again if the link then has no source, dataset or field.
		/// </summary>
		internal void SetDataField(string Value)
		{
			FDataLink.FieldName = Value;
			FDBData = true;
			DBModified();
		}
	
		internal TDataSource GetDataSource()
		{
			TDataSource Result = default;
			Result = FDataLink.DataSource;
			return Result;
		}
	
		/// <summary>
		/// Assigns the source to the link unless the link is fixed while the component is still
		/// loading; an exception raised by that assignment is swallowed. A non-null source switches
		/// captions to database mode and registers for free notification, so Notification can drop
		/// the source when it is removed. Null only leaves database mode.
		/// </summary>
		internal void SetDataSource(TDataSource Value)
		{
			try
			{
				if (FDataLink.DataSourceFixed == false || ((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateLoading) == 0)
				{
					FDataLink.DataSource = Value;
				};
				
			}
			catch
			{
			};
			if (Value != null)
			{
				FDBData = true;
				DBModified();
				Value.FreeNotification(this);
			}
			else
			{
				FDBData = false;
			};
		}
	
		/// <summary>
		/// Change handler of the link. It marks captions stale only when the component is not being
		/// destroyed, database mode is on, they are not already marked, no set is in progress and a
		/// dataset is attached.
		/// </summary>
		internal void DBChanged(object Sender)
		{
			if (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & ComponentStateDestroying) == 0 && FDBData == true && FDBModified == false && FSetting == false && FDataLink.DataSet != null)
			{
				DBModified();
			};
		}
	
		/// <summary>
		/// Reloads FCaptions from the linked field, one entry per record in dataset order, with an
		/// empty string for a null field. It runs only in database mode with captions marked stale
		/// and no set in progress. If the link lacks a source, dataset or field, database mode is
		/// switched off. An inactive dataset, or one with disabled controls, leaves the captions
		/// untouched.
		/// </summary>
		internal void UpdateDB()
		{
			bool fBook = default;
			IntPtr OldBookMarkHandle = default;

			
			if (FDBData == true && FDBModified == true && FSetting == false)
			{
				if (FDataLink != null && FDataLink.DataSource != null && FDataLink.DataSet != null && FDataLink.Field != null)
				{
					TDataSet DataSet = FDataLink.DataSet;
					if (DataSet.Active == true && DataSet.ControlsDisabled() == false)
					{
						// The list is cleared before the walk, so captions of an earlier load
						// never survive; capacity is raised to the record count up front.
						FCaptions.Clear();
						if (FCaptions.Capacity < FDataLink.DataSet.RecordCount)
						{
							FCaptions.Capacity = FDataLink.DataSet.RecordCount;
						};
						// FSetting keeps DBChanged from marking the captions stale again while the
						// dataset scrolls through its records.
						FSetting = true;
						// The current record is bookmarked so the cursor can return to it after
						// the walk; without a bookmark the cursor is left on the last record.
						OldBookMarkHandle = DataSet.GetBookmark();
						fBook = OldBookMarkHandle != IntPtr.Zero;
						try
						{
							// Controls are disabled so that attached controls are not refreshed
							// for every record visited.
							DataSet.DisableControls();
							DataSet.First();
							while (!(DataSet.Eof))
							{
								if (FDataLink.Field.IsNull)
								{
									FCaptions.Add("");
								}
								else
								{
									FCaptions.Add(FDataLink.Field.AsString);
								};
								DataSet.Next();
							}
							if (fBook)
							{
								DataSet.GotoBookmark(OldBookMarkHandle);
							}
							else
							{
								DataSet.Last();
							};
						}
						finally
						{
							// Runs even if reading a record throws: controls are re-enabled, the
							// bookmark is freed and FSetting is cleared.
							DataSet.EnableControls();
							DataSet.FreeBookmark(ref OldBookMarkHandle);
							FSetting = false;
						};
					};
				}
				else
				{
					FDBData = false;
				};
				// Cleared in every branch, so a skipped or failed reload is not retried until
				// DBModified runs again.
				FDBModified = false;
			};
		}
	
		/// <summary>
		/// The style is shared. The new value is written straight into the field of every bar
		/// series of the graph, this one included, bypassing their setters. Only this series
		/// records an undo step and asks for new ranges.
		/// </summary>
		internal void SetBarsStyle(TRtBarStyle Value)
		{
			int i = default;
			int n = default;

			
			// Writing the current value again does nothing, so no undo step is recorded and no
			// ranges are redone.
			if (FBarStyle != Value)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sBarsStyle, "BarStyle");
				};
				FBarStyle = Value;
				if (FGraph != null)
				{
					n = FGraph.FRelatedSeries.Count - 1;
					for (i = 0; i <= n; i++)
					{
						if (FGraph.FRelatedSeries[i] is TRtBars)
						{
							(FGraph.FRelatedSeries[i] as TRtBars).FBarStyle = Value;
						};
					};
				};
				RangesModified();
			};
		}
	
		/// <summary>
		/// Orientation is shared by all bar series of the graph. Each one gets the value, swaps its
		/// X and Y data vectors so the category vector moves to the other axis, and asks for new
		/// ranges. Legends are then marked modified.
		/// </summary>
		internal void SetBarsHorizontal(bool Value)
		{
			TRtBars rb = default;
			int i = default;
			int n = default;

			
			if (FBarsHorizontal != Value)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sBarsHorizontal, "BarsHorizontal");
				};
				FBarsHorizontal = Value;
				if (FGraph != null)
				{
					n = FGraph.FRelatedSeries.Count - 1;
					for (i = 0; i <= n; i++)
					{
						if (FGraph.FRelatedSeries[i] is TRtBars)
						{
							rb = FGraph.FRelatedSeries[i] as TRtBars;
							rb.FBarsHorizontal = Value;
							rb.SwapDataVecs();
							rb.RangesModified();
						};
					};
					FGraph.LegendsModified();
				};
				// Only when switching to horizontal are pending messages processed and the graph
				// marked modified a second time.
				if (FBarsHorizontal && FGraph != null)
				{
					Borland.Vcl.Units.Forms.Application.ProcessMessages();
					FGraph.Modified();
				};
			};
		}
	
		/// <summary>
		/// Depth is shared: written into every bar series' field without their setters, then only
		/// this series redoes its ranges.
		/// </summary>
		internal void Set3DDepth(double Value)
		{
			int i = default;
			int n = default;

			
			if (F3DDepth != Value)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sBarsDepth3D, "Depth3D");
				};
				F3DDepth = Value;
				if (FGraph != null)
				{
					n = FGraph.FRelatedSeries.Count - 1;
					for (i = 0; i <= n; i++)
					{
						if (FGraph.FRelatedSeries[i] is TRtBars)
						{
							(FGraph.FRelatedSeries[i] as TRtBars).F3DDepth = Value;
						};
					};
				};
				RangesModified();
			};
		}
	
		/// <summary>
		/// The class distance is shared in the same way as the depth: every bar series' field is
		/// written and only this series redoes its ranges.
		/// </summary>
		internal void SetClassesDistance(double Value)
		{
			int i = default;
			int n = default;

			
			if (FClassesDistance != Value)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sBarsClassesDistance, "ClassesDistance");
				};
				FClassesDistance = Value;
				if (FGraph != null)
				{
					n = FGraph.FRelatedSeries.Count - 1;
					for (i = 0; i <= n; i++)
					{
						if (FGraph.FRelatedSeries[i] is TRtBars)
						{
							(FGraph.FRelatedSeries[i] as TRtBars).FClassesDistance = Value;
						};
					};
				};
				RangesModified();
			};
		}
	
		/// <summary>
		/// Writes the overlay style into every bar series inside a BeginUpdate/EndUpdate bracket,
		/// then marks the graph modified; no RangesModified call is made here. In horizontal mode,
		/// messages are processed after EndUpdate and the graph is marked modified once more.
		/// </summary>
		internal void SetOverlayStyle(TRtBarsOverlayStyle Value)
		{
			int i = default;
			int n = default;

			
			if (FOverlayStyle != Value)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sBarsOverlayStyle, "OverlayStyle");
				};
				FOverlayStyle = Value;
				if (FGraph != null)
				{
					FGraph.BeginUpdate();
					n = FGraph.FRelatedSeries.Count - 1;
					for (i = 0; i <= n; i++)
					{
						if (FGraph.FRelatedSeries[i] is TRtBars)
						{
							(FGraph.FRelatedSeries[i] as TRtBars).FOverlayStyle = Value;
						};
					};
					if (FBarsHorizontal)
					{
						FGraph.Modified();
						FGraph.EndUpdate();
						Borland.Vcl.Units.Forms.Application.ProcessMessages();
						FGraph.Modified();
					}
					else
					{
						FGraph.Modified();
						FGraph.EndUpdate();
					};
				};
			};
		}
	
		/// <summary>
		/// Called by the font's resize callback and by the label setters. Outside a set (FSetting
		/// false), FLabelSize is scaled by new over old font size: old size 10, new 15 and
		/// LabelSize 20 give 30. Labels on top of the bars change the space the graph must reserve,
		/// so ranges are redone; other visible positions need only new points; invisible labels
		/// need nothing.
		/// </summary>
		internal void LabelModified()
		{
			if (FSetting == false)
			{
				FLabelSize = FFont.Size / FOldFontSize * FLabelSize;
				FOldFontSize = FFont.Size;
			};
			if (FLabelPosition != TRtBarLabelPosition.Invisible)
			{
				switch (FLabelPosition)
				{
					case TRtBarLabelPosition.OnTopOfBar:
						RangesModified();
						break;
					default:
						PointsModified();
						break;
				}
			};
		}
	
		/// <summary>
		/// Change handler installed on the captions list. It refreshes labels without rescaling
		/// FLabelSize, then chains to the handler the list had before it was adopted.
		/// </summary>
		internal void CaptionsChanged(object Sender)
		{
			FSetting = true;
			LabelModified();
			FSetting = false;
			if (mOldCaptionsChanged != null)
			{
				mOldCaptionsChanged(Sender);
			};
		}
	
		/// <summary>
		/// Changing handler: records an undo step for the captions before the list changes, then
		/// chains to the previous handler.
		/// </summary>
		internal void CaptionsChanging(object Sender)
		{
			if (FUndoStack != null)
			{
				FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sBarsCaptionsList, "Captions");
			};
			if (mOldCaptionsChanging != null)
			{
				mOldCaptionsChanging(Sender);
			};
		}
	
		/// <summary>
		/// Returns null while captions come from the database, so the list is reachable only in
		/// list mode.
		/// </summary>
		internal TStrings GetCaptionsList()
		{
			TStrings Result = default;
			if (FDBData)
			{
				Result = null;
			}
			else
			{
				Result = FCaptions;
			};
			return Result;
		}
	
		/// <summary>
		/// Assigning a list in database mode raises EExternal. Null clears the current list in
		/// place. A different list is adopted without copying, after the owned list is freed, and
		/// from then on this series does not free it. Only a TStringList gets the change handlers,
		/// and its previous handlers are kept in mOldCaptionsChanged and mOldCaptionsChanging.
		/// </summary>
		internal void SetCaptionsList(TStrings Value)
		{
			if (FDBData == true && Value != null)
			{
				throw new EExternal(RtLocalize.Units.RtLocalize.sCaptionsDB);
			};
			if ( !(Equals((object)Value, (object)FCaptions)))
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sBarsCaptionsList, "Captions");
				};
				if (Value == null)
				{
					FCaptions.Clear();
				}
				else
				{
					if (FOwnsCaptions)
					{
						FCaptions.Free();
					};
					FOwnsCaptions = false;
					FCaptions = Value;
					if (FCaptions != null && FCaptions is TStringList)
					{
						mOldCaptionsChanged = (FCaptions as TStringList).OnChange;
						(FCaptions as TStringList).OnChange = CaptionsChanged;
						mOldCaptionsChanging = (FCaptions as TStringList).OnChanging;
						(FCaptions as TStringList).OnChanging = CaptionsChanging;
					};
				};
				// FSetting keeps LabelModified from rescaling FLabelSize, because the font has not
				// changed.
				FSetting = true;
				LabelModified();
				FSetting = false;
			};
		}
	
		/// <summary>
		/// The old size is recorded before Assign, so if the font's resize callback fires,
		/// LabelModified scales FLabelSize by the new to old ratio.
		/// </summary>
		internal void SetFont(TRtFont Value)
		{
			FFont.PushToUndoStack(FUndoStack, RtLocalize.Units.RtLocalize.sBarsFont);
			FOldFontSize = FFont.Size;
			FFont.Assign(Value);
		}
	
		[return: TRtColor]
		internal int GetLabelColor()
		{
			int Result = default;
			Result = FFont.FillColor;
			return Result;
		}
	
		/// <summary>
		/// The label colour is the font's fill colour. Size and position do not change, so a
		/// repaint is enough, and only while labels are visible.
		/// </summary>
		internal void SetLabelColor([TRtColor] int Value)
		{
			if (FFont.FillColor != Value)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sBarsLabelColor, "LabelColor");
				};
				FFont.FillColor = Value;
				if (FLabelPosition != TRtBarLabelPosition.Invisible)
				{
					Invalidate();
				};
			};
		}
	
		/// <summary>
		/// The comparison is ordinal, with null treated as empty, so switching between null and an
		/// empty format records no undo step.
		/// </summary>
		internal void SetLabelFormat(string Value)
		{
			if (string.CompareOrdinal(FLabelFormat ?? "", Value ?? "") != 0)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sBarsLabelFormat, "LabelFormat");
				};
				FLabelFormat = Value;
				FSetting = true;
				LabelModified();
				FSetting = false;
			};
		}
	
		internal void SetLabelFrom(TRtLabelStyle Value)
		{
			if (FLabelFrom != Value)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sBarsLabelFrom, "LabelFrom");
				};
				FLabelFrom = Value;
				FSetting = true;
				LabelModified();
				FSetting = false;
			};
		}
	
		/// <summary>
		/// A new position can move labels above the bars, so ranges are redone rather than just the
		/// points.
		/// </summary>
		internal void SetLabelPosition(TRtBarLabelPosition Value)
		{
			if (FLabelPosition != Value)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sBarsLabelPosition, "LabelPosition");
				};
				FLabelPosition = Value;
				RangesModified();
			};
		}
	
		internal void SetLabelVertical(bool Value)
		{
			if (FLabelVertical != Value)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sBarsLabelVertical, "LabelVertical");
				};
				FLabelVertical = Value;
				FSetting = true;
				LabelModified();
				FSetting = false;
			};
		}
	
		internal void SetLabelSize(float Value)
		{
			if (FLabelSize != Value)
			{
				if (FUndoStack != null)
				{
					FUndoStack.PushProperty(this, RtLocalize.Units.RtLocalize.sBarsLabelSize, "LabelSize");
				};
				FLabelSize = Value;
				FSetting = true;
				LabelModified();
				FSetting = false;
			};
		}
	
		/// <summary>
		/// X position of data index Idx after transformation. For stacked horizontal bars X is the
		/// value axis, so the result is the sum of this index's values over the earlier stacked
		/// series in FOtherBars plus this series: earlier values 3 and 5 and an own value 2 put the
		/// bar end at 10 when untransformed. An index without values adds nothing, or yields 0 when
		/// not stacked.
		/// </summary>
		internal double Get_X(int Idx)
		{
			double Result = default;
			TRtBars rb = default;
			int i = default;
			int n = default;

			
			if (FOverlayStyle == TRtBarsOverlayStyle.Stack && FBarsHorizontal)
			{
				Result = 0;
				n = FOtherBars.Count - 1;
				for (i = 0; i <= n; i++)
				{
					rb = FOtherBars[i] as TRtBars;
					// An indexer always yields a value. A shorter vector of an earlier series is
					// checked by Count, so a missing index is skipped.
					if ((rb.XData is TRtIndexer) || rb.XData.Count > Idx && rb.HasValuesAt(Idx))
					{
						Result = Result + rb.TransformX(rb.XData[Idx], Idx);
					};
				};
				if ((XData is TRtIndexer) || HasValuesAt(Idx))
				{
					Result = Result + TransformX(XData[Idx], Idx);
				};
			}
			else
			{
				if ((XData is TRtIndexer) || HasValuesAt(Idx))
				{
					Result = TransformX(XData[Idx], Idx);
				}
				else
				{
					Result = 0;
				};
			};
			return Result;
		}
	
		/// <summary>
		/// Mirror of Get_X for the Y axis; stacked vertical bars accumulate here.
		/// </summary>
		internal double Get_Y(int Idx)
		{
			double Result = default;
			TRtBars rb = default;
			int i = default;
			int n = default;

			
			if (FOverlayStyle == TRtBarsOverlayStyle.Stack && FBarsHorizontal != true)
			{
				Result = 0;
				n = FOtherBars.Count - 1;
				for (i = 0; i <= n; i++)
				{
					rb = FOtherBars[i] as TRtBars;
					if ((rb.YData is TRtIndexer) || rb.YData.Count > Idx && rb.HasValuesAt(Idx))
					{
						Result = Result + rb.TransformY(rb.YData[Idx], Idx);
					};
				};
				if ((YData is TRtIndexer) || HasValuesAt(Idx))
				{
					Result = Result + TransformY(YData[Idx], Idx);
				};
			}
			else
			{
				if ((YData is TRtIndexer) || HasValuesAt(Idx))
				{
					Result = TransformY(YData[Idx], Idx);
				}
				else
				{
					Result = 0;
				};
			};
			return Result;
		}
	
		/// <summary>
		/// Formats a label number: a null or empty format uses FloatToStr, any other goes to
		/// FormatFloat as the pattern.
		/// </summary>
		[return: TRtRichCaption]
		internal string FmtLab(string Format, double Num)
		{
			string Result = default;
			if (string.IsNullOrEmpty(Format))
			{
				Result = Borland.Vcl.Units.SysUtils.FloatToStr(Num);
			}
			else
			{
				Result = Borland.Vcl.Units.SysUtils.FormatFloat(Format, Num);
			};
			return Result;
		}
	
		/// <summary>
		/// When the linked data source component is removed, database mode is switched off and the
		/// link is cleared, so the removed source is not used again.
		/// </summary>
		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if (Object.Equals((object)Operation, (object)TOperation.opRemove) == true && FDataLink != null && Object.Equals((object)AComponent, (object)DataSource) == true)
			{
				FDBData = false;
				FDataLink.DataSource = null;
			};
		}
	
		/// <summary>
		/// Returns the number of bars, not of values. A bar spans two consecutive category
		/// positions, so unless the category vector is an indexer it needs one more entry than
		/// there are bars. Vertical example: 5 Y values with 6 X values give 5 bars, but with 5 X
		/// values the count becomes 4. With outliers hidden, trailing bars whose value is an
		/// outlier are dropped. As a side effect, FOtherBars is rebuilt and FTopMost is set.
		/// </summary>
		protected internal override int GetCount()
		{
			int Result = default;
			
			Result = 0;
			if (XData != null && YData != null)
			{
				if (FBarsHorizontal)
				{
					Result = XData.Count;
					if ( !((YData is TRtIndexer)) && YData.Count <= Result)
					{
						Result = YData.Count - 1;
					};
				}
				else
				{
					Result = YData.Count;
					if ( !((XData is TRtIndexer)) && XData.Count <= Result)
					{
						Result = XData.Count - 1;
					};
				};
				if (OutliersVisible == false)
				{
					if (FBarsHorizontal)
					{
						// Only trailing outliers are removed: the loop stops at the first
						// non-outlier from the end, or at 0.
						while (Result > 0 && XData.IsOutlier(Result - 1))
						{
							Result = Result - 1;
						};
					}
					else
					{
						while (Result > 0 && YData.IsOutlier(Result - 1))
						{
							Result = Result - 1;
						};
					};
				};
				if (Result > 0)
				{
					int i = default;
					TRtBars rb = default;
					int n = default;
					
					// The stacking base is every earlier bar series in graph order that is also
					// stacked, has the same orientation and shares the category axis (Y for
					// horizontal bars, X for vertical ones). This series is also added once to the
					// FRelatedSeries list of that series' value vector.
					if (FOverlayStyle == TRtBarsOverlayStyle.Stack)
					{
						FOtherBars.Clear();
						n = FGraph.FRelatedSeries.IndexOf((object)this) - 1;
						for (i = 0; i <= n; i++)
						{
							if (FGraph.FRelatedSeries[i] is TRtBars)
							{
								rb = FGraph.FRelatedSeries[i] as TRtBars;
								if (rb.OverlayStyle == TRtBarsOverlayStyle.Stack && rb.BarsHorizontal == FBarsHorizontal)
								{
									if ((rb.BarsHorizontal == true && Object.Equals((object)rb.YAxis, (object)YAxis) == true) || ((rb.BarsHorizontal == false && Object.Equals((object)rb.XAxis, (object)XAxis) == true)))
									{
										FOtherBars.Add(rb.FGraph.FRelatedSeries[i]);
										if (rb.FBarsHorizontal)
										{
											if (rb.XData.FRelatedSeries.IndexOf((object)this) < 0)
											{
												rb.XData.FRelatedSeries.Add((object)this);
											};
										}
										else if (rb.YData.FRelatedSeries.IndexOf((object)this) < 0)
										{
											rb.YData.FRelatedSeries.Add((object)this);
										};
									};
								};
							};
						};
					};
					// FTopMost ends false if any later bar series with the same orientation shares
					// the category axis, whatever its overlay style.
					FTopMost = true;
					n = FGraph.FRelatedSeries.Count - 1;
					for (i = FGraph.FRelatedSeries.IndexOf((object)this) + 1; i <= n; i++)
					{
						if (FGraph.FRelatedSeries[i] is TRtBars)
						{
							rb = FGraph.FRelatedSeries[i] as TRtBars;
							if (rb.BarsHorizontal == FBarsHorizontal)
							{
								if ((rb.BarsHorizontal == true && Object.Equals((object)rb.YAxis, (object)YAxis) == true) || ((rb.BarsHorizontal == false && Object.Equals((object)rb.XAxis, (object)XAxis) == true)))
								{
									FTopMost = false;
									break;
								};
							};
						};
					};
				};
			};
			return Result;
		}
	
		/// <summary>
		/// Adds Bars and Labels child nodes, then either a Database node or, when the graph stores
		/// bar captions, a Captions node with one Item per caption. ReadFrom(IXMLNode) tells these
		/// apart by the node's last child, so the node added here must stay last.
		/// </summary>
		protected internal override void WriteToInner(IXMLNode Node)
		{
			IXMLNode NewNode = default;
			int i = default;
			
			base.WriteToInner(Node);
			NewNode = Node.AddChild("Bars", -1);
			// Enumerations are stored as their byte ordinal, and doubles through DoubleToStr,
			// matching ReadFrom(IXMLNode).
			NewNode.SetAttribute("OverlayStyle", (byte)FOverlayStyle);
			NewNode.SetAttribute("BarStyle", (byte)FBarStyle);
			NewNode.SetAttribute("Horizontal", FBarsHorizontal);
			NewNode.SetAttribute("Depth3D", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(F3DDepth));
			NewNode.SetAttribute("ClassesDistance", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FClassesDistance));
			NewNode = Node.AddChild("Labels", -1);
			NewNode.SetAttribute("Size", RtStringFunctions.Units.RtStringFunctions.DoubleToStr((double)FLabelSize));
			NewNode.SetAttribute("Vertical", FLabelVertical);
			NewNode.SetAttribute("Color", RtGDI.Units.RtGDI.ARGBToString(FFont.FillColor, false));
			NewNode.SetAttribute("Position", (byte)FLabelPosition);
			NewNode.SetAttribute("From", (byte)FLabelFrom);
			NewNode.SetAttribute("Format", FLabelFormat);
			RtIO.Units.RtIO.ToNode(NewNode, Font);
			if (FDBData == true)
			{
				NewNode = Node.AddChild("Database", -1);
				NewNode.SetAttribute("DataSource", RtIO.Units.RtIO.GetComponentRef(DataSource));
				NewNode.SetAttribute("CaptionsField", CaptionsField);
			}
			else if (FGraph.FStoreIncludingBarCaptions)
			{
				NewNode = Node.AddChild("Captions", -1);
				NewNode.SetAttribute("Count", FCaptions.Count);
				if (FCaptions.Count > 0)
				{
					int stop_0 = FCaptions.Count - 1;
					for (i = 0; i <= stop_0; i++)
					{
						IXMLNode CaptionNode = default;
						CaptionNode = NewNode.AddChild("Item", -1);
						CaptionNode.SetText(FCaptions[i]);
					};
				};
			};
		}

		
		/// <summary>
		/// Sets the defaults: a blue outline and a visible navy fill, depth 50, hidden labels
		/// showing values, an Arial 12 font, and a label size of 20 percent of the narrowest bar.
		/// The captions list is owned and hooked to CaptionsChanged and CaptionsChanging, and link
		/// updates go to DBChanged.
		/// </summary>
		public TRtBars(Component AOwner) : base(AOwner)
		{
			Line.Color = RtGDI.Units.RtGDI.ColorToARGB("Blue");
			Area.ForeColor = RtGDI.Units.RtGDI.ColorToARGB("Navy");
			Area.Visible = true;
			F3DDepth = 50;
			FOtherBars = new TList();
			FBottomRight = new TRtPointVector();
			FLabelPosition = TRtBarLabelPosition.Invisible;
			FLabelFrom = TRtLabelStyle.Value;
			FFont = new TRtFont(Invalidate);
			FOldFontSize = FFont.Size;
			// The resize callback is set before size and style change, so later font edits reach
			// LabelModified.
			FFont.set_OnNeedsResize(LabelModified);
			FFont.Name = "Arial";
			FFont.Size = 12;
			FFont.Style = (TFontStyles)1;
			FFont.Color = (TColor)255;
			FLabelSize = 20;
			FLabels = new TRtRichCaptionRecVector();
			FCaptions = new TStringList();
			FOwnsCaptions = true;
			(FCaptions as TStringList).OnChange = CaptionsChanged;
			(FCaptions as TStringList).OnChanging = CaptionsChanging;
			FDataLink = new TRtListLink();
			FDataLink.OnUpdateData = DBChanged;
		}
	
		
		/// <summary>
		/// Frees the owned helpers once; an adopted captions list is left to its owner.
		/// </summary>
		public override void Dispose()
		{
			if (Disposed_ == false)
			{
				FOtherBars.Free();
				FBottomRight.Free();
				FFont.Free();
				FLabels.Free();
				if (FOwnsCaptions)
				{
					FCaptions.Free();
				};
				FDataLink.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
	
		/// <summary>
		/// Builds one rectangle per bar from index FLastPointsCount on, so after data is appended
		/// only the new bars are added; a zero count first clears all point lists. Each bar covers
		/// the category gap between positions v and v + 1, less the class distance, and that gap is
		/// shared among side-by-side series. The value edge comes from Get_X or Get_Y, the base
		/// from zero or from the previous stacked series. Then come the 3D depth, the cylinder
		/// shift, the database captions, the label font size and one label per bar.
		/// </summary>
		public override void CalculatePoints()
		{
			PointF TopLeft = default;
			PointF BottomRight = default;
			float a = default;
			float Half = default;
			double AllBarsWidth = default;
			double depth3D = default;
			double classesDistance = default;
			int OverlayTotal = default;
			int OverlayIdx = default;
			int i = default;
			int id = default;
			int n = default;
			int v = default;
			int w = default;
			double s = default;
			double n_ = default;
			float oldXWorld = default;
			float y1 = default;
			float y2 = default;
			TRtRichCaptionRec NewLab = default;
			Graphics Gr = default;
			bool stackOnTop = default;
			TRtGetLabelEventArgs e = default;
			string Label_ = default;
			float w1 = default;
			float h1 = default;

			
			if (FLastPointsCount == 0)
			{
				FPoints.Clear();
				FBottomRight.Clear();
				FPointIndex.Clear();
			};
			if (FCount > 0 && XData.Count > 0 && YData.Count > 0)
			{
				classesDistance = FClassesDistance;
				depth3D = F3DDepth;
				OverlayIdx = 1;
				// Side-by-side layout: count the visible unstacked bar series on the same category
				// axis and find this series' 1-based slot. The largest class distance and depth
				// among them are used, so all those series share one geometry.
				if (FOverlayStyle == TRtBarsOverlayStyle.None)
				{
					OverlayTotal = 0;
					n = FGraph.FRelatedSeries.Count - 1;
					for (i = 0; i <= n; i++)
					{
						if (FGraph.FRelatedSeries[i] is TRtBars)
						{
							if ((FGraph.FRelatedSeries[i] as TRtBars).SeriesVisible() && (FGraph.FRelatedSeries[i] as TRtBars).FOverlayStyle == TRtBarsOverlayStyle.None)
							{
								if (((FGraph.FRelatedSeries[i] as TRtBars).FBarsHorizontal && Object.Equals((object)(FGraph.FRelatedSeries[i] as TRtBars).YAxis, (object)YAxis)) || (( !((FGraph.FRelatedSeries[i] as TRtBars).FBarsHorizontal) && Object.Equals((object)(FGraph.FRelatedSeries[i] as TRtBars).XAxis, (object)XAxis))))
								{
									OverlayTotal++;
									if (Object.Equals((object)(FGraph.FRelatedSeries[i] as TRtBars).FGraph.FRelatedSeries[i], (object)this))
									{
										OverlayIdx = OverlayTotal;
									};
									if ((FGraph.FRelatedSeries[i] as TRtBars).FClassesDistance > classesDistance)
									{
										classesDistance = (FGraph.FRelatedSeries[i] as TRtBars).FClassesDistance;
									};
									if ((FGraph.FRelatedSeries[i] as TRtBars).F3DDepth > depth3D)
									{
										depth3D = (FGraph.FRelatedSeries[i] as TRtBars).F3DDepth;
									};
								};
							};
						};
					};
				}
				else
				{
					// Any other overlay style gives each bar the whole gap.
					OverlayTotal = 1;
				};
				id = FLastPointsCount;
				if (FBarsHorizontal)
				{
					// World coordinate of value 0 on the value axis, the base of unstacked bars.
					oldXWorld = XAxis.NumberToWorld(0);
				}
				else
				{
					oldXWorld = YAxis.NumberToWorld(0);
				};
				i = id;
				// AllBarsWidth tracks the narrowest bar; the label font size is derived from it.
				AllBarsWidth = Borland.Vcl.Units.Math.MaxDouble;
				// Bar v spans category positions v and w = v + 1. The loop ends after bar FCount -
				// 1, whose far edge reads position FCount, and it always runs at least once.
				do
				{
					v = i;
					w = i + 1;
					if (FBarsHorizontal)
					{
						// On a twisted axis the two edges are read in the other order, so that y2
						// is always the edge the slots are measured from.
						if (YAxis.Twisted)
						{
							y1 = YAxis.NumberToWorld(Get_Y(v));
							y2 = YAxis.NumberToWorld(Get_Y(w));
						}
						else
						{
							y2 = YAxis.NumberToWorld(Get_Y(v));
							y1 = YAxis.NumberToWorld(Get_Y(w));
						};
						a = (float)System.Math.Abs(y2 - y1);
						// The class distance is a percentage of the gap, split over both sides: a
						// gap of 40 with distance 20 leaves Half = 4 on each side and a = 32 for
						// the bars.
						Half = (float)(a * classesDistance / 200);
						a = (float)(a - 2d * Half);
						// Slots run from y2 - Half towards smaller Y. With a = 32 and two series,
						// slot 1 covers y2 - 4 to y2 - 20.
						BottomRight.Y = (float)(-(double)Half + (y2 - (double)a / OverlayTotal * (OverlayIdx - 1)));
						TopLeft.Y = (float)(-(double)Half + (y2 - (double)a / OverlayTotal * OverlayIdx));
						BottomRight.X = XAxis.NumberToWorld(Get_X(v));
						// A stacked bar starts where the same-index bar of the last earlier
						// stacked series ends. If that series has no such bar, it starts one unit
						// past zero.
						if (FOverlayStyle == TRtBarsOverlayStyle.Stack && FOtherBars.Count > 0 && (FOtherBars[FOtherBars.Count - 1] as TRtBars).FBottomRight.Count > v)
						{
							TopLeft.X = (FOtherBars[FOtherBars.Count - 1] as TRtBars).FBottomRight[v].X;
						}
						else
						{
							TopLeft.X = (float)(oldXWorld + 1d);
						};
					}
					else
					{
						if (XAxis.Twisted)
						{
							y1 = XAxis.NumberToWorld(Get_X(v));
							y2 = XAxis.NumberToWorld(Get_X(w));
						}
						else
						{
							y2 = XAxis.NumberToWorld(Get_X(v));
							y1 = XAxis.NumberToWorld(Get_X(w));
						};
						// Here y1 and y2 are world X positions of the category edges, reusing the
						// variables of the horizontal branch.
						a = (float)System.Math.Abs(y1 - y2);
						Half = (float)(a * classesDistance / 200);
						a = (float)(a - 2d * Half);
						// Vertical slots run rightwards from y2 + Half. With a = 32, two series
						// and slot 2, the bar covers y2 + 20 to y2 + 36.
						TopLeft.X = (float)(Half + y2 + (double)a / OverlayTotal * (OverlayIdx - 1));
						BottomRight.X = (float)(Half + y2 + (double)a / OverlayTotal * OverlayIdx);
						TopLeft.Y = YAxis.NumberToWorld(Get_Y(v));
						// A stacked vertical bar rests on the top edge of the same-index bar of
						// the last earlier stacked series, otherwise on zero.
						if (FOverlayStyle == TRtBarsOverlayStyle.Stack && FOtherBars.Count > 0 && (FOtherBars[FOtherBars.Count - 1] as TRtBars).FPoints.Count > v)
						{
							BottomRight.Y = (FOtherBars[FOtherBars.Count - 1] as TRtBars).FPoints[v].Y;
						}
						else
						{
							BottomRight.Y = oldXWorld;
						};
					};
					if (a < AllBarsWidth)
					{
						AllBarsWidth = a;
					};
					// FPoints, FPointIndex and FBottomRight are appended together and stay
					// parallel; FPointIndex maps a bar to its data index.
					FPoints.Add(TopLeft);
					FPointIndex.Add(v);
					FBottomRight.Add(BottomRight);
					i = i + 1;
				}
				while (w <= FCount - 1);
				// The depth uses the width a of the last bar built. For example, a = 32 with depth
				// 50 gives FDepthX = 6.67 and FDepthY = 4. Each value is raised to at least 1.
				FDepthX = (float)(a * depth3D / 240);
				FDepthY = (float)(a * depth3D / 400);
				if (FDepthX <= 0)
				{
					FDepthX = 1;
				};
				if (FDepthY <= 0)
				{
					FDepthY = 1;
				};
				// The cylinder shift equals the depth along the category direction: FDepthY for
				// horizontal bars and FDepthX for vertical ones. Other styles have no shift.
				if (FBarStyle == TRtBarStyle.Cylinder)
				{
					if (FBarsHorizontal)
					{
						FZylShift = FDepthY;
					}
					else
					{
						FZylShift = FDepthX;
					};
				}
				else
				{
					FZylShift = 0;
				};
				// A zero or negative narrowest width falls back to 100, so the label font still
				// gets a positive size.
				if (AllBarsWidth <= 0)
				{
					AllBarsWidth = 100;
				};
				// Database captions are reloaded here, just before the labels read them.
				UpdateDB();
				FSetting = true;
				// LabelSize is a percentage of the narrowest bar. For example, a 40-unit bar with
				// LabelSize 20 gives a font size of 8.
				// The resize callback is muted too: with labels on top it asks for new ranges, which drops the bars from the paint.
				FFont.set_OnNeedsResize(null); FFont.Size = (float)(AllBarsWidth * 0.01 * FLabelSize); FFont.set_OnNeedsResize(LabelModified);
				FLabels.Clear();
				if (FLabelPosition != TRtBarLabelPosition.Invisible)
				{
					// A Graphics on the graph canvas is used only to measure labels, and it is
					// freed after the loop.
					Gr = Graphics.FromHdc((IntPtr)(int)FGraph.Canvas.Handle);
					// A stacked bar with another bar series after it on the same axis has no room
					// on top, so OnTopOfBar is rewritten to InTop in the stored position itself.
					if (FOverlayStyle == TRtBarsOverlayStyle.Stack && FTopMost == false)
					{
						stackOnTop = true;
					}
					else
					{
						stackOnTop = false;
					};
					if (stackOnTop && FLabelPosition == TRtBarLabelPosition.OnTopOfBar)
					{
						FLabelPosition = TRtBarLabelPosition.InTop;
					};
					// The percentage base is the value vector's sum, including outliers only when
					// they are shown.
					if (FBarsHorizontal)
					{
						if (OutliersVisible == true)
						{
							s = TransformX(XData.SumIncludingOutliers, -1);
						}
						else
						{
							s = TransformX(XData.Sum, -1);
						};
					}
					else if (OutliersVisible == true)
					{
						s = TransformY(YData.SumIncludingOutliers, -1);
					}
					else
					{
						s = TransformY(YData.Sum, -1);
					};
					// s turns values into percents of the total: a total of 200 gives s = 0.5, so
					// a value of 50 becomes 25.
					s = 1 / s * 100;
					n = FPoints.Count - 1;
					for (i = 0; i <= n; i++)
					{
						w = FPointIndex[i];
						if (FBarsHorizontal)
						{
							n_ = TransformX(XData[w], w);
						}
						else
						{
							n_ = TransformY(YData[w], w);
						};
						// Captions are matched by data index; a caption missing from the list
						// becomes empty.
						if (w < FCaptions.Count)
						{
							Label_ = FCaptions[w];
						}
						else
						{
							Label_ = "";
						};
						// Value replaces the caption with the number. Percent appends "%" to a
						// format that has none. The combined styles give the caption, a space if
						// the caption is not empty, then the number. Any other style keeps the
						// caption alone.
						switch ((int)FLabelFrom)
						{
							case (int)TRtLabelStyle.Value:
								Label_ = FmtLab(FLabelFormat, (double)n_);
								break;
							case (int)TRtLabelStyle.Percent:
								n_ *= s;
								if (string.IsNullOrEmpty(FLabelFormat))
								{
									Label_ = FmtLab("##0.##%", (double)n_);
								}
								else
								{
									if ((Borland.Delphi.Units.System.Pos("%", FLabelFormat) == 0))
									{
										Label_ = FmtLab(FLabelFormat + "%", (double)n_);
									}
									else
									{
										Label_ = FmtLab(FLabelFormat, (double)n_);
									};
								};
								break;
							case (int)TRtLabelStyle.CaptionAndValue:
								if (!string.IsNullOrEmpty(Label_))
								{
									Label_ = Label_ + " ";
								};
								Label_ = Label_ + FmtLab(FLabelFormat, (double)n_);
								break;
							case (int)TRtLabelStyle.CaptionAndPercent:
								if (!string.IsNullOrEmpty(Label_))
								{
									Label_ = Label_ + " ";
								};
								n_ *= s;
								if (string.IsNullOrEmpty(FLabelFormat))
								{
									Label_ = Label_ + FmtLab("##0.##%", (double)n_);
								}
								else
								{
									if ((Borland.Delphi.Units.System.Pos("%", FLabelFormat) == 0))
									{
										Label_ = Label_ + FmtLab(FLabelFormat + "%", (double)n_);
									}
									else
									{
										Label_ = Label_ + FmtLab(FLabelFormat, (double)n_);
									};
								};
								break;
						};
						// The OnGetLabel handler receives the built text and the data index and
						// may replace the text.
						if (mGetLabel != null)
						{
							e.Caption = Label_;
							e.Index = w;
							mGetLabel(this, ref e);
							Label_ = e.Caption;
						};
						NewLab.Caption = Label_;
						// Every label shares this series' font object, already resized above.
						NewLab.Font = FFont;
						NewLab.FColorOverride = 0;
						NewLab.ParseForSize(Gr, null);
						NewLab.Align = TRtContentAlignment.MiddleCenter;
						// Rotated labels have their measured width and height swapped into h1 and
						// w1, so the placement below uses the extent on screen.
						if (FLabelVertical)
						{
							if (FBarsHorizontal)
							{
								NewLab.Angle = 270;
							}
							else
							{
								NewLab.Angle = 90;
							};
							h1 = NewLab.Width;
							w1 = NewLab.Height;
						}
						else
						{
							NewLab.Angle = 0;
							w1 = NewLab.Width;
							h1 = NewLab.Height;
						};
						// Horizontal bars: the label is centred across the bar and placed along X
						// by position. Fractions run from FPoints X, the base, towards
						// FBottomRight X, the value end; GoldenCut sits at 0.618 of the length and
						// ThreeFourth at 0.75.
						if (FBarsHorizontal)
						{
							NewLab.Y = (float)((FPoints[i].Y + (FBottomRight[i].Y - FPoints[i].Y) * 0.5));
							switch ((int)FLabelPosition)
							{
								case (int)TRtBarLabelPosition.OnBottom:
									if (FLabelVertical)
									{
										NewLab.X = (float)(FPoints[i].X + w1);
									}
									else
									{
										NewLab.X = (float)(FPoints[i].X + w1 * 0.5 + h1 * 0.5);
									};
									break;
								case (int)TRtBarLabelPosition.Centered:
									NewLab.X = (float)((FPoints[i].X + (FBottomRight[i].X - FPoints[i].X) * 0.5));
									break;
								case (int)TRtBarLabelPosition.GoldenCut:
									NewLab.X = (float)((FPoints[i].X + (FBottomRight[i].X - FPoints[i].X) * 0.6180339));
									break;
								case (int)TRtBarLabelPosition.ThreeFourth:
									NewLab.X = (float)((FPoints[i].X + (FBottomRight[i].X - FPoints[i].X) * 0.75));
									break;
								case (int)TRtBarLabelPosition.InTop:
									if (FLabelVertical)
									{
										NewLab.X = (float)(FBottomRight[i].X - w1);
									}
									else
									{
										NewLab.X = (float)(FBottomRight[i].X - w1 * 0.5 - h1 * 0.5);
									};
									break;
								// On top of the bar: just past the value end. Non-flat styles are
								// shifted by the 3D depth, and cuboids are also raised by half the
								// depth, so the label clears the drawn side faces.
								case (int)TRtBarLabelPosition.OnTopOfBar:
									if (FLabelVertical)
									{
										NewLab.X = (float)(FBottomRight[i].X + w1 * 0.5);
									}
									else
									{
										NewLab.X = (float)(FBottomRight[i].X + w1 * 0.5 + h1 * 0.25);
									};
									if (FBarStyle == TRtBarStyle.Cuboid)
									{
										NewLab.Y = (float)(NewLab.Y - FDepthY * 0.5);
									};
									if (FBarStyle != TRtBarStyle.Flat)
									{
										NewLab.X = (float)(NewLab.X + FDepthX);
									};
									break;
							};
							// A label that does not fit between the bar's ends, with half its
							// width spare at each end, is moved: to the bar centre for a stacked
							// bar with another one on top, otherwise past the value end as for
							// OnTopOfBar.
							if (FLabelPosition != TRtBarLabelPosition.OnTopOfBar && (NewLab.X > FBottomRight[i].X - w1 * 0.5 || NewLab.X < FPoints[i].X + w1 * 0.5))
							{
								if (stackOnTop)
								{
									NewLab.X = (float)((FPoints[i].X + (FBottomRight[i].X - FPoints[i].X) * 0.5));
								}
								else
								{
									if (FLabelVertical)
									{
										NewLab.X = (float)(FBottomRight[i].X + w1 * 0.5);
									}
									else
									{
										NewLab.X = (float)(FBottomRight[i].X + w1 * 0.5 + h1 * 0.25);
									};
									if (FBarStyle == TRtBarStyle.Cuboid)
									{
										NewLab.Y = (float)(NewLab.Y - FDepthY * 0.5);
									};
									if (FBarStyle != TRtBarStyle.Flat)
									{
										NewLab.X = (float)(NewLab.X + FDepthX);
									};
								};
							};
							// Moved by half the cylinder shift, so the label follows the cylinder
							// body.
							NewLab.Y = (float)(NewLab.Y - FZylShift / 2);
						}
						else
						{
							// Vertical bars: the label is centred across the bar and placed along
							// Y. FPoints Y is the value end and FBottomRight Y the base, so
							// GoldenCut at 0.382 from the top is 0.618 of the way up, and
							// ThreeFourth at 0.25 is three quarters up.
							NewLab.X = (float)((FPoints[i].X + (FBottomRight[i].X - FPoints[i].X) * 0.5));
							switch ((int)FLabelPosition)
							{
								case (int)TRtBarLabelPosition.OnBottom:
									NewLab.Y = (float)(FBottomRight[i].Y - h1 * 0.75);
									break;
								case (int)TRtBarLabelPosition.Centered:
									NewLab.Y = (float)((FPoints[i].Y + (FBottomRight[i].Y - FPoints[i].Y) * 0.5));
									break;
								case (int)TRtBarLabelPosition.GoldenCut:
									NewLab.Y = (float)((FPoints[i].Y + (FBottomRight[i].Y - FPoints[i].Y) * 0.381966));
									break;
								case (int)TRtBarLabelPosition.ThreeFourth:
									NewLab.Y = (float)((FPoints[i].Y + (FBottomRight[i].Y - FPoints[i].Y) * 0.25));
									break;
								case (int)TRtBarLabelPosition.InTop:
									NewLab.Y = (float)(FPoints[i].Y + h1 * 0.75);
									break;
								case (int)TRtBarLabelPosition.OnTopOfBar:
									NewLab.Y = (float)(FPoints[i].Y - h1 * 0.5);
									if (FBarStyle == TRtBarStyle.Cuboid)
									{
										NewLab.X = (float)(NewLab.X + FDepthX * 0.5);
									};
									if (FBarStyle != TRtBarStyle.Flat)
									{
										NewLab.Y = (float)(NewLab.Y - FDepthY);
									};
									break;
							};
							// The same fallback as for horizontal bars: the centre for a stacked
							// bar with one on top, otherwise above the bar as for OnTopOfBar.
							if (FLabelPosition != TRtBarLabelPosition.OnTopOfBar && (NewLab.Y < FPoints[i].Y + h1 * 0.5 || NewLab.Y > FBottomRight[i].Y - h1 * 0.5))
							{
								if (stackOnTop)
								{
									NewLab.Y = (float)((FPoints[i].Y + (FBottomRight[i].Y - FPoints[i].Y) * 0.5));
								}
								else
								{
									NewLab.Y = (float)(FPoints[i].Y - h1 * 0.5);
									if (FBarStyle == TRtBarStyle.Cuboid)
									{
										NewLab.X = (float)(NewLab.X + FDepthX * 0.5);
									};
									if (FBarStyle != TRtBarStyle.Flat)
									{
										NewLab.Y = (float)(NewLab.Y - FDepthY);
									};
								};
							};
							NewLab.X = (float)(NewLab.X + FZylShift / 2);
						};
						FLabels.Add(NewLab);
					};
					Borland.Delphi.TObjectHelper.Free(Gr);
				};
				FSetting = false;
			};
			// The next call continues from FCount, and clearing FRecalculatePoints marks the
			// points as current.
			FLastPointsCount = FCount;
			FRecalculatePoints = false;
		}
	
		/// <summary>
		/// Returns the data index of the first bar whose rectangle, widened right by FDepthX and up
		/// by FDepthY to take in the 3D faces, contains (X, Y). It returns -1 when no bar does or
		/// while the points are stale. The comparisons rely on FPoints holding the smaller X and Y
		/// of each bar.
		/// </summary>
		public override int FindPoint(int X, int Y)
		{
			int Result = default;
			int i = default;
			int n = default;

			
			Result = -1;
			if (FRecalculatePoints == false)
			{
				n = Points.Count - 1;
				for (i = 0; i <= n; i++)
				{
					if (Points[i].X <= X && X <= FBottomRight[i].X + FDepthX && Points[i].Y - FDepthY <= Y && Y <= FBottomRight[i].Y)
					{
						Result = FPointIndex[i];
						break;
					};
				};
			};
			return Result;
		}
	
		/// <summary>
		/// Extra room the series needs past its data range at the Top or Right border, for 3D faces
		/// and labels, in axis units divided by NormalizeConst; the default position and Left give
		/// 0. barWidth is the category axis span per bar in data units. For example, an X axis from
		/// 0 to 10 with 5 bars gives a barWidth of 2.
		/// </summary>
		public override float ExtraSpaceAt(TRtAxisPosition Border)
		{
			float Result = default;
			int idx = default;
			float Label_ = default;
			float Space = default;
			float Space_ = default;
			int i = default;
			int n = default;

			
			Result = 0;
			if (FCount > 0 && FGraph != null && FLabels != null && Border != default(TRtAxisPosition) && Border != TRtAxisPosition.Left)
			{
				float barWidth;
				float greaterVal;
				if (FBarsHorizontal)
				{
					barWidth = (float)((YAxis.Stop - YAxis.Start) / FCount);
					greaterVal = (float)YAxis.NormalizeConst;
				}
				else
				{
					barWidth = (float)((XAxis.Stop - XAxis.Start) / FCount);
					greaterVal = (float)XAxis.NormalizeConst;
				};
				// For 3D styles, the space already left between this series' range end and the
				// axis end is subtracted, then an allowance that grows with bar width and depth is
				// added. On the category axis the class-distance gap is also subtracted.
				if (FBarStyle != TRtBarStyle.Flat)
				{
					if (Border == TRtAxisPosition.Top)
					{
						float yOffset;
						// The offset is the distance from the series' end to the axis end; a
						// twisted axis measures it at the start instead.
						if (YAxis.Twisted)
						{
							yOffset = (float)((FYStart - YAxis.Start) / YAxis.NormalizeConst);
						}
						else
						{
							yOffset = (float)((YAxis.Stop - FYStop) / YAxis.NormalizeConst);
						};
						Result = Result - yOffset;
						if (FBarsHorizontal)
						{
							Result = (float)(Result - barWidth * FClassesDistance / greaterVal * 0.005);
						};
						Result = (float)(Result + (barWidth - 0.01 * FClassesDistance) * F3DDepth * 0.0026 / greaterVal);
					}
					else
					{
						float xOffset;
						if (XAxis.Twisted)
						{
							xOffset = (float)((FXStart - XAxis.Start) / XAxis.NormalizeConst);
						}
						else
						{
							xOffset = (float)((XAxis.Stop - FXStop) / XAxis.NormalizeConst);
						};
						Result = Result - xOffset;
						if (FBarsHorizontal != true)
						{
							Result = (float)(Result - barWidth * FClassesDistance / greaterVal * 0.005);
						};
						Result = (float)(Result + (barWidth - 0.01 * FClassesDistance) * F3DDepth * 0.0043 / greaterVal);
					};
				};
				// Labels above vertical bars: only an unstacked or topmost series reserves space.
				// The label with the highest top edge that lies above its bar and at or past the
				// axis end decides. The space comes from LabelSize and bar width, times the
				// label's aspect ratio when rotated.
				if (Border == TRtAxisPosition.Top && FLabelPosition != TRtBarLabelPosition.Invisible && FBarsHorizontal == false)
				{
					if (FOverlayStyle == TRtBarsOverlayStyle.None || FTopMost)
					{
						// Stale points are laid out first, because label positions are read below.
						if (FRecalculatePoints)
						{
							CalculatePoints();
						};
						Space = Borland.Vcl.Units.Math.MaxSingle;
						idx = -1;
						if (YAxis.Twisted)
						{
							Label_ = YAxis.NumberToWorld(YStart);
						}
						else
						{
							Label_ = YAxis.NumberToWorld(YStop);
						};
						if (FLabelVertical)
						{
							n = FLabels.Count - 1;
							for (i = 0; i <= n; i++)
							{
								Space_ = (float)(FLabels[i].Y - FLabels[i].Width * 0.5);
								if (Space_ < FPoints[i].Y && Space_ <= Label_ && Space_ < Space)
								{
									Space = Space_;
									idx = i;
								};
							};
							if (idx < 0)
							{
								Space_ = 0;
							}
							else
							{
								Space_ = (float)(FLabels[idx].Width / FLabels[idx].Height * FLabelSize * 0.013 * barWidth / greaterVal);
							};
						}
						else
						{
							n = FLabels.Count - 1;
							for (i = 0; i <= n; i++)
							{
								if (FLabels[i].Y < FPoints[i].Y)
								{
									Space_ = (float)(FLabels[i].Y - FLabels[i].Height * 0.5);
									if (Space_ < FPoints[i].Y && Space_ <= Label_ && Space_ < Space)
									{
										Space = Space_;
										idx = i;
									};
								};
							};
							if (idx < 0)
							{
								Space_ = 0;
							}
							else
							{
								Space_ = (float)(FLabelSize * 0.013 * barWidth / greaterVal);
							};
						};
						Result = Result + Space_;
					};
				};
				// Right border for horizontal bars: the label whose right edge lies furthest
				// right, at or past the axis end, decides the space, and again only for an
				// unstacked or topmost series.
				if (Border == TRtAxisPosition.Right && FLabelPosition != TRtBarLabelPosition.Invisible && FBarsHorizontal)
				{
					if (FOverlayStyle == TRtBarsOverlayStyle.None || FTopMost)
					{
						if (FRecalculatePoints)
						{
							CalculatePoints();
						};
						Space = 0;
						idx = -1;
						if (XAxis.Twisted)
						{
							Label_ = XAxis.NumberToWorld(XStart);
						}
						else
						{
							Label_ = XAxis.NumberToWorld(XStop);
						};
						if (FLabelVertical)
						{
							n = FLabels.Count - 1;
							for (i = 0; i <= n; i++)
							{
								Space_ = (float)(FLabels[i].X + FLabels[i].Height * 0.5);
								if (Space_ > FPoints[i].X && Space_ >= Label_ && Space_ > Space)
								{
									Space = Space_;
									idx = i;
								};
							};
							if (idx < 0)
							{
								Space_ = 0;
							}
							else
							{
								Space_ = (float)(FLabelSize * 0.013 * barWidth / greaterVal);
							};
						}
						else
						{
							n = FLabels.Count - 1;
							for (i = 0; i <= n; i++)
							{
								Space_ = (float)(FLabels[i].X + FLabels[i].Width * 0.5 + FLabels[i].Height * 0.25);
								if (Space_ > FPoints[i].X && Space_ >= Label_ && Space_ > Space)
								{
									Space = Space_;
									idx = i;
								};
							};
							if (idx < 0)
							{
								Space_ = 0;
							}
							else
							{
								Space_ = (float)((FLabels[idx].Width / FLabels[idx].Height + 0.25) * FLabelSize * 0.013 * barWidth / greaterVal);
							};
						};
						Result = Result + Space_;
					};
				};
			};
			return Result;
		}
	
		/// <summary>
		/// Recomputes ranges only when the data grew. The value vector must exceed FLastCount, and
		/// the category vector, unless it is an indexer, must exceed FLastCount + 1. It then scans
		/// the values and category positions, widens the value range to include 0, notifies the
		/// axes whose range changed, and marks the points stale for the next paint.
		/// </summary>
		public override void Calculate()
		{
			double Min_ = default;
			double Max_ = default;
			double minY = default;
			double maxY = default;
			int n = default;
			
			if (XData != null && YData != null)
			{
				if (((FBarsHorizontal && XData.Count > FLastCount && (YData is TRtIndexer || YData.Count > FLastCount + 1)) || ((FBarsHorizontal != true && YData.Count > FLastCount && (XData is TRtIndexer || XData.Count > FLastCount + 1)))))
				{
					FCount = GetCount();
					if (FLastCount < FCount)
					{
						int i = default;
						double a = default;
						
						Min_ = Borland.Vcl.Units.Math.MaxDouble;
						Max_ = -Borland.Vcl.Units.Math.MaxDouble;
						minY = Borland.Vcl.Units.Math.MaxDouble;
						maxY = -Borland.Vcl.Units.Math.MaxDouble;
						// An indexer axis starts its maximum at 0 rather than at the lowest
						// double.
						if (XData is TRtIndexer)
						{
							Max_ = 0;
						};
						if (YData is TRtIndexer)
						{
							maxY = 0;
						};
						// Vertical bars read FCount + 1 X positions and FCount Y values, because a
						// bar spans two category positions; horizontal bars do the reverse.
						if (FBarsHorizontal)
						{
							n = FCount - 1;
						}
						else
						{
							n = FCount;
						};
						for (i = 0; i <= n; i++)
						{
							if ((XData is TRtIndexer) || HasValuesAt(i))
							{
								a = Get_X(i);
								if (a < Min_)
								{
									Min_ = a;
								};
								if (a > Max_)
								{
									Max_ = a;
								};
							};
						};
						if (FBarsHorizontal)
						{
							n = FCount;
						}
						else
						{
							n = FCount - 1;
						};
						for (i = 0; i <= n; i++)
						{
							if ((YData is TRtIndexer) || HasValuesAt(i))
							{
								a = Get_Y(i);
								if (a < minY)
								{
									minY = a;
								};
								if (a > maxY)
								{
									maxY = a;
								};
							};
						};
						// Bars grow from zero, so the value range always includes 0: values from 3
						// to 8 give a range of 0 to 8.
						if (FBarsHorizontal)
						{
							if (Min_ > 0)
							{
								Min_ = 0;
							};
							if (Max_ < 0)
							{
								Max_ = 0;
							};
						}
						else
						{
							if (minY > 0)
							{
								minY = 0;
							};
							if (maxY < 0)
							{
								maxY = 0;
							};
						};
						// Axes are notified only when the range really changed, which avoids
						// needless relayouts.
						if (Min_ != FXStart || Max_ != FXStop)
						{
							FXStart = Min_;
							FXStop = Max_;
							XAxis.RangeModified();
						};
						if (minY != FYStart || maxY != FYStop)
						{
							FYStart = minY;
							FYStop = maxY;
							YAxis.RangeModified();
						};
						CheckLinkedMarkers();
						FRecalculatePoints = true;
						Invalidate();
						// Remembering the count makes the next call return early until more data
						// arrives.
						FLastCount = FCount;
					};
				};
			};
		}
	
		/// <summary>
		/// Only the first visible bar series of the graph paints. It draws the bars of all visible
		/// bar series index by index, so at each bar index j the series are drawn in graph order
		/// and later ones cover earlier ones. Every other bar series paints nothing here.
		/// </summary>
		public override void PaintGr(Graphics Gr)
		{
			int i = default;
			int j = default;
			int maxPoints = default;
			int color = default;
			int colorPen = default;
			TRtBars orb = default;
			TList overlayTest = default;
			RectangleF rect = default;
			float halfPen = default;
			int i2 = default;
			Pen pen = default;
			TRtPenEventArgs e = default;
			TRtBrushEventArgs e_ = default;
			
			if (XAxis != null && YAxis != null && FGraph != null && SeriesVisible())
			{
				if (FRecalculatePoints)
				{
					CalculatePoints();
				};
				if (FCount > 0)
				{
					overlayTest = new TList();
					try
					{
						for (i = 0; i <= FGraph.FRelatedSeries.Count - 1; i++)
						{
							if (FGraph.FRelatedSeries[i] is TRtBars)
							{
								if ((FGraph.FRelatedSeries[i] as TRtBars).XAxis != null && (FGraph.FRelatedSeries[i] as TRtBars).YAxis != null && (FGraph.FRelatedSeries[i] as TRtBars).FGraph != null && (FGraph.FRelatedSeries[i] as TRtBars).SeriesVisible())
								{
									overlayTest.Add((FGraph.FRelatedSeries[i] as TRtBars).FGraph.FRelatedSeries[i]);
								};
							};
						};
						// The list cannot be empty here, because this series passed the same
						// checks above.
						if (Object.Equals(overlayTest[0], (object)this))
						{
							maxPoints = 0;
							// Stale series are laid out first, so every point list is current
							// before drawing starts.
							for (i = 0; i <= overlayTest.Count - 1; i++)
							{
								orb = overlayTest[i] as TRtBars;
								if (orb.FRecalculatePoints)
								{
									orb.CalculatePoints();
								};
								if (orb.FPoints.Count > maxPoints)
								{
									maxPoints = orb.FPoints.Count;
								};
							};
							int stop3a = maxPoints - 1;
							for (j = 0; j <= stop3a; j++)
							{
								for (i = 0; i <= overlayTest.Count - 1; i++)
								{
									orb = overlayTest[i] as TRtBars;
									if (orb.FPoints.Count > j)
									{
										color = orb.Area.ForeColor;
										if (orb.Line.Visible)
										{
											colorPen = orb.Line.Color;
										}
										else
										{
											colorPen = 0x00FFFFFF;
										};
										rect = RtDrawing.Units.RtDrawing.OrderedRect(orb.FPoints[j].X, orb.FPoints[j].Y, orb.FBottomRight[j].X, orb.FBottomRight[j].Y);
										// A gradient pen is built per bar only for flat bars, and
										// it is freed after drawing.
										if (orb.Line.Gradient.Visible && orb.FBarStyle == TRtBarStyle.Flat)
										{
											pen = orb.Line.GetPen(rect, 0);
										}
										else
										{
											pen = orb.LinePen;
										};
										// An owned brush is built for each bar rectangle and freed
										// after use; otherwise the series' shared brush is used.
										if (orb.FOwnsBrush)
										{
											e_.Brush = orb.Area.GetBrush(rect);
										}
										else
										{
											e_.Brush = orb.AreaBrush;
										};
										e_.Visible = orb.Area.Visible;
										if (e_.Visible == false)
										{
											color = Color.Transparent.ToArgb();
										};
										e.Pen = pen;
										e.Visible = orb.Line.Visible;
										if (e.Visible == false)
										{
											pen = Pens.Transparent;
										};
										// OnGetBrush and OnGetPen receive the bar's data index and
										// transformed values, and either may hide the fill or the
										// outline.
										if (orb.mGetBrush != null)
										{
											i2 = orb.FPointIndex[j];
											e_.Index = i2;
											e_.X = orb.TransformX(orb.XData[i2], i2);
											e_.Y = orb.TransformY(orb.YData[i2], i2);
											orb.mGetBrush(overlayTest[i] as TRtBars, ref e_);
											if (e_.Visible == false)
											{
												color = Color.Transparent.ToArgb();
											};
										};
										if (orb.mGetPen != null)
										{
											i2 = orb.FPointIndex[j];
											e.Index = i2;
											e.X = orb.TransformX(orb.XData[i2], i2);
											e.Y = orb.TransformY(orb.YData[i2], i2);
											orb.mGetPen(overlayTest[i] as TRtBars, ref e);
											if (e.Visible == false)
											{
												pen = Pens.Transparent;
											};
										};
										switch ((int)orb.FBarStyle)
										{
											case (int)TRtBarStyle.Flat:
												// Flat bars narrower or lower than the pen are
												// skipped. The others are shrunk by half the pen
												// width, so the outline stays inside the rectangle.
												if (rect.Height > e.Pen.Width && rect.Width > e.Pen.Width)
												{
													halfPen = (float)(-(double)e.Pen.Width / 2);
													rect.Inflate(halfPen, halfPen);
													if (e_.Visible)
													{
														Gr.FillRectangle(e_.Brush, rect);
													};
													if (e.Visible)
													{
														Gr.DrawRectangle(e.Pen, rect.X, rect.Y, rect.Width, rect.Height);
													};
												};
												break;
											case (int)TRtBarStyle.Cuboid:
												if (e_.Visible || e.Visible)
												{
													if (orb.FBarsHorizontal)
													{
														RtDrawing.Units.RtDrawing.Draw3DBar(Gr, colorPen, color, orb.FPoints[j].X, orb.FPoints[j].Y, orb.FBottomRight[j].X, orb.FBottomRight[j].Y, orb.FDepthX, orb.FDepthY, orb.FGraph.FDrawingArea.X, orb.FGraph.FDrawingArea.Width);
													}
													else
													{
														RtDrawing.Units.RtDrawing.Draw3DBar(Gr, colorPen, color, orb.FPoints[j].X, orb.FPoints[j].Y, orb.FBottomRight[j].X, orb.FBottomRight[j].Y, orb.FDepthX, orb.FDepthY);
													};
												};
												break;
											case (int)TRtBarStyle.Cylinder:
												if (e_.Visible || e.Visible)
												{
													if (orb.FBarsHorizontal)
													{
														RtDrawing.Units.RtDrawing.DrawCylinderHorizontal(Gr, colorPen, color, orb.FPoints[j].X, orb.FPoints[j].Y, orb.FBottomRight[j].X, orb.FBottomRight[j].Y, orb.FDepthX, orb.FZylShift);
													}
													else
													{
														RtDrawing.Units.RtDrawing.DrawCylinderVertical(Gr, colorPen, color, orb.FPoints[j].X, orb.FPoints[j].Y, orb.FBottomRight[j].X, orb.FBottomRight[j].Y, orb.FZylShift, orb.FDepthY);
													};
												};
												break;
										};
										if (orb.FLabelPosition != TRtBarLabelPosition.Invisible)
										{
											// FLabels is parallel to FPoints, so label j belongs
											// to bar j.
											orb.FLabels.Values[j].PaintGr(Gr);
										};
										if (orb.FOwnsBrush)
										{
											Borland.Delphi.TObjectHelper.Free(e_.Brush);
										};
										if (orb.Line.Gradient.Visible && orb.FBarStyle == TRtBarStyle.Flat && pen != Pens.Transparent)
										{
											Borland.Delphi.TObjectHelper.Free(pen);
										};
									};
								};
							};
						};
					}
					finally
					{
						overlayTest.Free();
					};
				};
			};
		}
	
		public override void DrawListItem(TRtLegendItemDrawArgs e)
		{
			DrawListItem(e, default(LegendItemStyle));
		}
	
		/// <summary>
		/// Draws the legend swatch in e.Rect in the bar style. Flat bars are inset by the pen
		/// width, at least 1; cuboids and cylinders use a depth of a quarter of the rect height.
		/// The pen is made transparent when the line is hidden and is freed at the end.
		/// </summary>
		public override void DrawListItem(TRtLegendItemDrawArgs e, LegendItemStyle Style)
		{
			Pen pen = default;
			float w = default;
			int c = default;
			Brush b = default;
			float wcu = default;
			pen = Line.GetPen(e.Rect, 0);
			if (Line.Visible)
			{
				c = Line.Color;
			}
			else
			{
				pen.Color = Color.Transparent;
				c = 0x00FFFFFF;
			};
			switch ((int)FBarStyle)
			{
				case (int)TRtBarStyle.Flat:
					w = pen.Width;
					if (w < 1)
					{
						w = 1;
					};
					if (Area.Visible)
					{
						b = Area.GetBrush(e.Rect);
						e.Graphics.FillRectangle(b, (float)(e.Rect.X + (double)w), (float)(e.Rect.Y + (double)w), (float)(e.Rect.Width - 2d * w), (float)(e.Rect.Height - 2d * w));
						Borland.Delphi.TObjectHelper.Free(b);
					};
					if (Line.Visible)
					{
						e.Graphics.DrawRectangle(pen, (float)(e.Rect.X + (double)w), (float)(e.Rect.Y + (double)w), (float)(e.Rect.Width - 2d * w), (float)(e.Rect.Height - 2d * w));
					};
					break;
				case (int)TRtBarStyle.Cuboid:
					if (Area.Visible || Line.Visible)
					{
						wcu = (float)(e.Rect.Height / 4d);
						w = (float)(e.Rect.Width - (double)wcu);
						RtDrawing.Units.RtDrawing.Draw3DBar(e.Graphics, c, Area.ForeColor, (float)e.Rect.X, (float)(e.Rect.Y + (double)wcu), (float)(e.Rect.X + (double)w), (float)(e.Rect.Y + e.Rect.Height - 1), wcu, wcu, (float)e.Rect.X, w);
					};
					break;
				case (int)TRtBarStyle.Cylinder:
					if (Area.Visible || Line.Visible)
					{
						wcu = (float)(e.Rect.Height / 4d);
						RtDrawing.Units.RtDrawing.DrawCylinderHorizontal(e.Graphics, c, Area.ForeColor, (float)e.Rect.X, (float)(e.Rect.Y + (double)wcu), (float)((e.Rect.X + e.Rect.Width) - (double)wcu - 1d), (float)(e.Rect.Y + e.Rect.Height - 1), wcu, 0f);
					};
					break;
			};
			Borland.Delphi.TObjectHelper.Free(pen);
		}
	
		/// <summary>
		/// Binary layout read back in the same order by ReadFrom(TStream): overlay, orientation,
		/// depth, class distance, label size, vertical flag, colour, position, source, format, font
		/// name and style. Then comes the database flag with either a data source reference and
		/// field, or a caption count and the captions (-1 when the graph does not store captions).
		/// A true flag, the whole font and the bar style follow, then a false flag.
		/// </summary>
		public override void WriteTo(TStream Stream)
		{
			bool fCaptions = default;
			bool fFont = default;
			int i = default;
			int n = default;

			
			base.WriteTo(Stream);
			Stream.Write((byte)FOverlayStyle, 1);
			Stream.Write(FBarsHorizontal, 1);
			Stream.Write(F3DDepth, 8);
			Stream.Write(FClassesDistance, 8);
			Stream.Write(FLabelSize, 4);
			Stream.Write(FLabelVertical, 1);
			Stream.Write((long)FFont.FillColor, 4);
			Stream.Write((byte)FLabelPosition, 1);
			Stream.Write((byte)FLabelFrom, 1);
			RtIO.Units.RtIO.StringToStream(Stream, FLabelFormat);
			RtIO.Units.RtIO.StringToStream(Stream, Font.Name);
			Stream.Write((byte)(int)Font.Style, 1);
			Stream.Write(FDBData, 1);
			if (FDBData)
			{
				RtIO.Units.RtIO.StringToStream(Stream, RtIO.Units.RtIO.GetComponentRef(DataSource));
				RtIO.Units.RtIO.StringToStream(Stream, CaptionsField);
			}
			else
			{
				int captionsCount = default;
				if (FGraph.FStoreIncludingBarCaptions)
				{
					captionsCount = FCaptions.Count;
					Stream.Write(captionsCount, 4);
					n = captionsCount - 1;
					for (i = 0; i <= n; i++)
					{
						RtIO.Units.RtIO.EncodeToStream(Stream, FCaptions[i]);
					};
				}
				else
				{
					captionsCount = -1;
					Stream.Write(captionsCount, 4);
				};
			};
			fFont = true;
			Stream.Write(fFont, 1);
			RtIO.Units.RtIO.ToStream(Stream, FFont);
			Stream.Write((byte)FBarStyle, 1);
			fCaptions = false;
			Stream.Write(fCaptions, 1);
		}
	
		/// <summary>
		/// Reads the WriteTo layout in the same order. Most values go through the public
		/// properties, so they record undo steps and the shared ones spread to all bar series. The
		/// database flag selects a data source and field or a caption count, and a negative count
		/// leaves the current captions. When the font flag is set, the font, bar style and trailing
		/// flag follow.
		/// </summary>
		public override void ReadFrom(TStream Stream)
		{
			bool fCaptions = default;
			bool fFont = default;
			int i = default;
			int n = default;
			int colr = default;
			bool bb = default;
			double r = default;
			float r_ = default;
			int captionsCount = default;
			byte b = default;

			
			base.ReadFrom(Stream);
			Stream.Read(ref b, 1);
			OverlayStyle = (TRtBarsOverlayStyle)b;
			Stream.Read(ref bb, 1);
			BarsHorizontal = bb;
			Stream.Read(ref r, 8);
			Depth3D = r;
			Stream.Read(ref r, 8);
			ClassesDistance = r;
			Stream.Read(ref r_, 4);
			LabelSize = r_;
			Stream.Read(ref bb, 1);
			LabelVertical = bb;
			Stream.Read(ref colr, 4);
			LabelColor = colr;
			Stream.Read(ref b, 1);
			LabelPosition = (TRtBarLabelPosition)b;
			Stream.Read(ref b, 1);
			LabelFrom = (TRtLabelStyle)b;
			// The format is written to the field directly, so no undo step and no label refresh
			// happen for it.
			FLabelFormat = RtIO.Units.RtIO.StringFromStream(Stream);
			Font.Name = RtIO.Units.RtIO.StringFromStream(Stream);
			Stream.Read(ref b, 1);
			Font.Style = (TFontStyles)b;
			Stream.Read(ref fCaptions, 1);
			if (fCaptions == true)
			{
				DataSource = RtIO.Units.RtIO.GetComponentFromRef(RtIO.Units.RtIO.StringFromStream(Stream)) as TDataSource;
				CaptionsField = RtIO.Units.RtIO.StringFromStream(Stream);
			}
			else
			{
				Stream.Read(ref captionsCount, 4);
				if (captionsCount >= 0)
				{
					FCaptions.Clear();
					n = captionsCount - 1;
					for (i = 0; i <= n; i++)
					{
						FCaptions.Add(RtIO.Units.RtIO.DecodeFromStream(Stream));
					};
				};
			};
			Stream.Read(ref fFont, 1);
			if (fFont)
			{
				RtIO.Units.RtIO.FromStream(Stream, FFont);
				Stream.Read(ref b, 1);
				FBarStyle = (TRtBarStyle)b;
				Stream.Read(ref bb, 1);
			};
		}
	
		/// <summary>
		/// Reads the Bars and Labels nodes written by WriteToInner. The series node's last child
		/// selects database mode or stored captions; with neither, the captions stay as they are.
		/// </summary>
		public override void ReadFrom(IXMLNode Node)
		{
			IXMLNode BarsNode = default;
			int i = default;
			
			base.ReadFrom(Node);
			BarsNode = Node.GetChildNodes().GetNode("Bars");
			OverlayStyle = (TRtBarsOverlayStyle)Convert.ToByte(BarsNode.GetAttribute("OverlayStyle"));
			BarStyle = (TRtBarStyle)Convert.ToByte(BarsNode.GetAttribute("BarStyle"));
			BarsHorizontal = Convert.ToBoolean(BarsNode.GetAttribute("Horizontal"));
			Depth3D = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Convert.ToString(BarsNode.GetAttribute("Depth3D")));
			ClassesDistance = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Convert.ToString(BarsNode.GetAttribute("ClassesDistance")));
			BarsNode = Node.GetChildNodes().GetNode("Labels");
			LabelSize = (float)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Convert.ToString(BarsNode.GetAttribute("Size")));
			LabelVertical = Convert.ToBoolean(BarsNode.GetAttribute("Vertical"));
			LabelColor = RtGDI.Units.RtGDI.ColorToARGB(Convert.ToString(BarsNode.GetAttribute("Color")));
			LabelPosition = (TRtBarLabelPosition)Convert.ToByte(BarsNode.GetAttribute("Position"));
			LabelFrom = (TRtLabelStyle)Convert.ToByte(BarsNode.GetAttribute("From"));
			LabelFormat = Convert.ToString(BarsNode.GetAttribute("Format"));
			RtIO.Units.RtIO.FromNode(BarsNode, Font);
			// Back up to the series node to inspect its last child.
			BarsNode = BarsNode.GetParentNode();
			BarsNode = BarsNode.GetChildNodes().Last();
			if (BarsNode.GetNodeName() == "Database")
			{
				DataSource = RtIO.Units.RtIO.GetComponentFromRef(Convert.ToString(BarsNode.GetAttribute("DataSource"))) as TDataSource;
				CaptionsField = Convert.ToString(BarsNode.GetAttribute("CaptionsField"));
			}
			else
			{
				if (BarsNode.GetChildNodes().GetCount() > 0 && BarsNode.GetNodeName() == "Captions")
				{
					FCaptions.Clear();
					int stop0 = BarsNode.GetChildNodes().GetCount() - 1;
					for (i = 0; i <= stop0; i++)
					{
						FCaptions.Add(BarsNode.GetChildNodes().GetNode(i).GetText());
					};
				};
			};
		}
	
		/// <summary>
		/// Captions.Count is written as -1 when the graph does not store captions; ReadFrom then
		/// keeps the current captions.
		/// </summary>
		public override void WriteTo(TCustomIniFile Ini, string Section)
		{
			int i = default;
			
			base.WriteTo(Ini, Section);
			Ini.WriteInteger(Section, "OverlayStyle", (int)FOverlayStyle);
			Ini.WriteBool(Section, "BarsHorizontal", FBarsHorizontal);
			Ini.WriteInteger(Section, "BarStyle", (int)FBarStyle);
			Ini.WriteString(Section, "Depth3D", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(F3DDepth));
			Ini.WriteString(Section, "ClassesDistance", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FClassesDistance));
			RtIO.Units.RtIO.ToIni(Ini, Section, "Font", FFont);
			Ini.WriteString(Section, "LabelSize", RtStringFunctions.Units.RtStringFunctions.DoubleToStr((double)FLabelSize));
			Ini.WriteBool(Section, "LabelVertical", FLabelVertical);
			Ini.WriteString(Section, "LabelColor", RtGDI.Units.RtGDI.ARGBToString(FFont.FillColor, false));
			Ini.WriteInteger(Section, "LabelPosition", (int)FLabelPosition);
			Ini.WriteInteger(Section, "LabelFrom", (int)FLabelFrom);
			Ini.WriteString(Section, "LabelFormat", FLabelFormat);
			Ini.WriteBool(Section, "FromDatabase", FDBData);
			if (FDBData == true)
			{
				Ini.WriteString(Section, "DataSource", RtIO.Units.RtIO.GetComponentRef(DataSource));
				Ini.WriteString(Section, "CaptionsField", CaptionsField);
			}
			else if (FGraph.FStoreIncludingBarCaptions == true)
			{
				Ini.WriteInteger(Section, "Captions.Count", FCaptions.Count);
				int stop10 = FCaptions.Count - 1;
				for (i = 0; i <= stop10; i++)
				{
					Ini.WriteString(Section, "Captions[" + Borland.Vcl.Units.SysUtils.IntToStr(i) + "]", RtIO.Units.RtIO.EncodeForIni(FCaptions[i]));
				};
			}
			else
			{
				Ini.WriteInteger(Section, "Captions.Count", -1);
			};
		}
	
		/// <summary>
		/// Missing keys fall back to the current values. FromDatabase defaults to false, and a
		/// Captions.Count below 0 leaves the captions untouched.
		/// </summary>
		public override void ReadFrom(TCustomIniFile Ini, string Section)
		{
			int c = default;
			int i = default;
			bool fc = default;

			
			base.ReadFrom(Ini, Section);
			OverlayStyle = (TRtBarsOverlayStyle)(byte)Ini.ReadInteger(Section, "OverlayStyle", (int)FOverlayStyle);
			BarsHorizontal = Ini.ReadBool(Section, "BarsHorizontal", FBarsHorizontal);
			BarStyle = (TRtBarStyle)(byte)Ini.ReadInteger(Section, "BarStyle", (int)FBarStyle);
			Depth3D = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "Depth3D", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(F3DDepth)));
			ClassesDistance = RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "ClassesDistance", RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FClassesDistance)));
			RtIO.Units.RtIO.FromIni(Ini, Section, "Font", FFont);
			LabelSize = (float)RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section, "LabelSize", RtStringFunctions.Units.RtStringFunctions.DoubleToStr((double)(FLabelSize))));
			LabelVertical = Ini.ReadBool(Section, "LabelVertical", FLabelVertical);
			// The colour is written into the font directly, so unlike LabelColor it records no
			// undo step and triggers no repaint.
			FFont.FillColor = RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section, "LabelColor", RtGDI.Units.RtGDI.ARGBToString(FFont.FillColor, false)));
			LabelPosition = (TRtBarLabelPosition)(byte)Ini.ReadInteger(Section, "LabelPosition", (int)FLabelPosition);
			LabelFrom = (TRtLabelStyle)(byte)Ini.ReadInteger(Section, "LabelFrom", (int)FLabelFrom);
			LabelFormat = Ini.ReadString(Section, "LabelFormat", FLabelFormat);
			fc = Ini.ReadBool(Section, "FromDatabase", false);
			if (fc)
			{
				DataSource = RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section, "DataSource", RtIO.Units.RtIO.GetComponentRef(DataSource))) as TDataSource;
				CaptionsField = Ini.ReadString(Section, "CaptionsField", CaptionsField);
			}
			else
			{
				c = Ini.ReadInteger(Section, "Captions.Count", -1);
				if (c >= 0)
				{
					FCaptions.Clear();
					int stop9a = c - 1;
					for (i = 0; i <= stop9a; i++)
					{
						FCaptions.Add(RtIO.Units.RtIO.DecodeFomIni(Ini.ReadString(Section, "Captions[" + Borland.Vcl.Units.SysUtils.IntToStr(i) + "]", "")));
					};
				};
			};
		}
		
		/// <summary>
		/// 3D offsets from the last CalculatePoints; they are not recomputed on read.
		/// </summary>
		[Browsable(false)]
		public float DepthX
		{
			get
			{
				float Result = default;
				Result = FDepthX;
				return Result;
			}
		}
		
		[Browsable(false)]
		public float DepthY
		{
			get
			{
				float Result = default;
				Result = FDepthY;
				return Result;
			}
		}
		
		/// <summary>
		/// The name of the captions field; setting it switches captions to database mode.
		/// </summary>
		[Browsable(true)]
		public string CaptionsField
		{
			get
			{
				string Result = default;
				Result = GetDataField();
				return Result;
			}
			set
			{
				SetDataField(value);
			}
		}
		
		[Browsable(true)]
		public TDataSource DataSource
		{
			get
			{
				TDataSource Result = default;
				Result = GetDataSource();
				return Result;
			}
			set
			{
				SetDataSource(value);
			}
		}
		
		[Browsable(true)]
		public TRtBarsOverlayStyle OverlayStyle
		{
			get
			{
				TRtBarsOverlayStyle Result = default;
				Result = FOverlayStyle;
				return Result;
			}
			set
			{
				SetOverlayStyle(value);
			}
		}
		
		[Browsable(true)]
		public bool BarsHorizontal
		{
			get
			{
				bool Result = default;
				Result = FBarsHorizontal;
				return Result;
			}
			set
			{
				SetBarsHorizontal(value);
			}
		}
		
		[Browsable(true)]
		public TRtBarStyle BarStyle
		{
			get
			{
				TRtBarStyle Result = default;
				Result = FBarStyle;
				return Result;
			}
			set
			{
				SetBarsStyle(value);
			}
		}
		
		[Browsable(true)]
		public double Depth3D
		{
			get
			{
				double Result = default;
				Result = F3DDepth;
				return Result;
			}
			set
			{
				Set3DDepth(value);
			}
		}
		
		[Browsable(true)]
		public double ClassesDistance
		{
			get
			{
				double Result = default;
				Result = FClassesDistance;
				return Result;
			}
			set
			{
				SetClassesDistance(value);
			}
		}
		
		/// <summary>
		/// Null while in database mode; assigning a list in that mode raises EExternal (see
		/// SetCaptionsList).
		/// </summary>
		[Browsable(true)]
		public TStrings Captions
		{
			get
			{
				TStrings Result = default;
				Result = GetCaptionsList();
				return Result;
			}
			set
			{
				SetCaptionsList(value);
			}
		}
		
		[Browsable(true)]
		public TRtFont Font
		{
			get
			{
				TRtFont Result = default;
				Result = FFont;
				return Result;
			}
			set
			{
				SetFont(value);
			}
		}
		
		[Browsable(true)]
		[TRtColor]
		public int LabelColor
		{
			[return: TRtColor]
			get
			{
				int Result = default;
				Result = GetLabelColor();
				return Result;
			}
			[param: TRtColor]
			set
			{
				SetLabelColor(value);
			}
		}
		
		[Browsable(true)]
		public string LabelFormat
		{
			get
			{
				string Result = default;
				Result = FLabelFormat;
				return Result;
			}
			set
			{
				SetLabelFormat(value);
			}
		}
		
		[Browsable(true)]
		public TRtLabelStyle LabelFrom
		{
			get
			{
				TRtLabelStyle Result = default;
				Result = FLabelFrom;
				return Result;
			}
			set
			{
				SetLabelFrom(value);
			}
		}
		
		[Browsable(true)]
		public TRtBarLabelPosition LabelPosition
		{
			get
			{
				TRtBarLabelPosition Result = default;
				Result = FLabelPosition;
				return Result;
			}
			set
			{
				SetLabelPosition(value);
			}
		}
		
		[Browsable(true)]
		public float LabelSize
		{
			get
			{
				float Result = default;
				Result = FLabelSize;
				return Result;
			}
			set
			{
				SetLabelSize(value);
			}
		}
		
		[Browsable(true)]
		public bool LabelVertical
		{
			get
			{
				bool Result = default;
				Result = FLabelVertical;
				return Result;
			}
			set
			{
				SetLabelVertical(value);
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TRtGetLabelEventHandler get_OnGetLabel()
		{
			TRtGetLabelEventHandler Result = default;
			Result = mGetLabel;
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnGetLabel(TRtGetLabelEventHandler Value)
		{
			mGetLabel = Value;
		}
		
		/// <summary>
		/// Holds one handler only: adding replaces the current handler, and removing clears it only
		/// when the given handler is the one held.
		/// </summary>
		public event TRtGetLabelEventHandler OnGetLabel
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnGetLabel(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (object.Equals(get_OnGetLabel(), value))
				{
					set_OnGetLabel(null);
				};
			}
		}
		
		/// <summary>
		/// These properties publish base members again as browsable, and each only forwards to the
		/// base.
		/// </summary>
		[Browsable(true)]
		public bool AutoUpdate
		{
			get
			{
				bool Result = default;
				Result = base.AutoUpdate;
				return Result;
			}
			set
			{
				base.AutoUpdate = value;
			}
		}
		
		[Browsable(true)]
		public bool OutliersVisible
		{
			get
			{
				bool Result = default;
				Result = base.OutliersVisible;
				return Result;
			}
			set
			{
				base.OutliersVisible = value;
			}
		}
		
		[Browsable(true)]
		public TRtAxis XAxis
		{
			get
			{
				TRtAxis Result = default;
				Result = base.XAxis;
				return Result;
			}
			set
			{
				base.XAxis = value;
			}
		}
		
		[Browsable(true)]
		public TRtAxis YAxis
		{
			get
			{
				TRtAxis Result = default;
				Result = base.YAxis;
				return Result;
			}
			set
			{
				base.YAxis = value;
			}
		}
		
		[Browsable(true)]
		public TRtCustomDoubleVector XData
		{
			get
			{
				TRtCustomDoubleVector Result = default;
				Result = base.XData;
				return Result;
			}
			set
			{
				base.XData = value;
			}
		}
		
		[Browsable(true)]
		public TRtCustomDoubleVector YData
		{
			get
			{
				TRtCustomDoubleVector Result = default;
				Result = base.YData;
				return Result;
			}
			set
			{
				base.YData = value;
			}
		}
		
		[Browsable(true)]
		public TRtLineSettings Line
		{
			get
			{
				TRtLineSettings Result = default;
				Result = (TRtLineSettings)base.Line;
				return Result;
			}
			set
			{
				base.Line = value;
			}
		}
		
		[Browsable(true)]
		public TRtAreaSettings Area
		{
			get
			{
				TRtAreaSettings Result = default;
				Result = (TRtAreaSettings)base.Area;
				return Result;
			}
			set
			{
				base.Area = value;
			}
		}
		
		/// <summary>
		/// These accessors and events forward the base transformation, pen and brush handlers
		/// unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TRtValueTransformation get_XValueTransformation()
		{
			TRtValueTransformation Result = default;
			Result = base.get_XValueTransformation();
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_XValueTransformation(TRtValueTransformation Value)
		{
			base.set_XValueTransformation(Value);
		}
		
		public event TRtValueTransformation XValueTransformation
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.XValueTransformation += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.XValueTransformation -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TRtValueTransformation get_YValueTransformation()
		{
			TRtValueTransformation Result = default;
			Result = base.get_YValueTransformation();
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_YValueTransformation(TRtValueTransformation Value)
		{
			base.set_YValueTransformation(Value);
		}
		
		public event TRtValueTransformation YValueTransformation
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.YValueTransformation += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.YValueTransformation -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TRtPenEventHandler get_OnGetPen()
		{
			TRtPenEventHandler Result = default;
			Result = base.get_OnGetPen();
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnGetPen(TRtPenEventHandler Value)
		{
			base.set_OnGetPen(Value);
		}
		
		public event TRtPenEventHandler OnGetPen
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnGetPen += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnGetPen -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TRtBrushEventHandler get_OnGetBrush()
		{
			TRtBrushEventHandler Result = default;
			Result = base.get_OnGetBrush();
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnGetBrush(TRtBrushEventHandler Value)
		{
			base.set_OnGetBrush(Value);
		}
		
		public event TRtBrushEventHandler OnGetBrush
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnGetBrush += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnGetBrush -= value;
			}
		}
	}
}
