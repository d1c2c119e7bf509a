/*
 * Shows a legend for a pie chart: it links to a TRtPieChart, builds one rich-text caption per
 * chart segment, measures the captions, and paints each segment's palette swatch next to its
 * caption. The property setters record undo entries on the chart's undo stack and then call
 * Modified. Modified marks the layout for recalculation and, when the legend sits inside its own
 * chart, also asks the chart to refresh; a shared flag stops the two from calling each other in a
 * loop. PreparePaint rebuilds the captions, the item height and the item positions, in that order,
 * but only when that flag is set and the chart is not updating. Three WriteTo/ReadFrom pairs save
 * and load the settings as a binary stream, an XML node and an INI section, and each reader
 * restores Visible last.
 */
using System;
using System.IO;
using System.ComponentModel;

using Borland.Vcl;
using Borland.Delphi;
using Borland.Delphi.Dox;
using Borland.Delphi.Units;
using Borland.Delphi.Units.UITypes;


namespace RtPieLegend {

[TUnitNameAttribute("RtPieLegend")]
public partial class TRtPieLegend:RtLegend.TRtCustomLegend{
  //------------------------------------------------------------------------------
  internal TRtPieLegendPosition FPosition;
  /// <summary>
  /// The chart whose segments this legend lists; while it is null the legend has no items.
  /// SetPieChart keeps the chart's FRelatedLegends list in step with this field, but the stream,
  /// XML and INI readers assign the field directly.
  /// </summary>
  internal RtPieDonut.TRtPieChart FPieChart;
  /// <summary>
  /// Passed to GetSegmentCaption to choose which segment text becomes each caption. The constructor
  /// sets it to CaptionsList.
  /// </summary>
  internal RtBars.TRtLabelStyle FLabelsFrom;
  /// <summary>
  /// Format string passed to GetSegmentCaption together with FLabelsFrom when each caption is
  /// built.
  /// </summary>
  internal string FLabelFormat;
  /// <summary>
  /// The constructor sets it to 8. All three writers save it next to the other distance values.
  /// </summary>
  internal float FDistanceToPie;
  //---------------------------------------------------------------------------
  internal void SetPieChart(RtPieDonut.TRtPieChart Value){
    // Equals makes assigning the current chart again a no-op, so no undo entry is pushed and
    // nothing is marked modified.
    if (!Equals(Value,FPieChart)){
       // The undo entry is pushed before the field changes, so the property still reads its old
       // value at that point. It is skipped while the old chart is being destroyed, so tearing the
       // chart down records no property changes.
       if ((UndoStack!=null)&&((FPieChart==null)||((FPieChart.ComponentState&TComponentState.csDestroying)==0)))
         UndoStack.PushProperty(this,RtLocalize.Units.RtLocalize.sLegendPieChart,"PieChart");
       try{
          // The legend is removed from the old chart's related list only if that chart is not
          // being destroyed. Any exception from the removal is swallowed so the switch to the new
          // chart still happens.
          if ((FPieChart!=null)&&((FPieChart.ComponentState&TComponentState.csDestroying)==0)) FPieChart.FRelatedLegends.Remove(this);
       }catch{};
       FPieChart=Value;
       if (FPieChart!=null){
         // The new chart records this legend, and the legend takes over the chart's UndoStack so
         // its later edits land on the same stack. When Value is null, UndoStack keeps whatever it
         // held before.
         FPieChart.FRelatedLegends.Add(this);
         UndoStack=FPieChart.UndoStack;
       }
       Modified();
    }
  }
  //---------------------------------------------------------------------------
  internal void SetPosition(TRtPieLegendPosition Value){
    // Same undo guard as SetPieChart. Because it goes through this setter, a position change also
    // rewrites FItemsOrder without a separate undo entry for the order.
    if (FPosition!=Value){
       if ((UndoStack!=null)&&((FPieChart==null)||((FPieChart.ComponentState&TComponentState.csDestroying)==0)))
         UndoStack.PushProperty(this,RtLocalize.Units.RtLocalize.sLegendPosition,"Position");
       FPosition=Value;
       // Only LeftBottom and CenterBottom lay items out by row. Every other position, including
       // RightBottom, uses ByColumn.
       switch(FPosition){
         case TRtPieLegendPosition.LeftBottom:
         case TRtPieLegendPosition.CenterBottom:FItemsOrder=RtLegend.TRtItemsOrder.ByRow;break;
         default:FItemsOrder=RtLegend.TRtItemsOrder.ByColumn;break;
       }
       Modified();
    }
  }
  //---------------------------------------------------------------------------
  internal void SetLabelsFrom(RtBars.TRtLabelStyle Value){
    if (FLabelsFrom!=Value){
      // Same guard as the other setters: no undo entry while the linked chart is being destroyed.
      if ((UndoStack!=null)&&((FPieChart==null)||((FPieChart.ComponentState&TComponentState.csDestroying)==0)))
        UndoStack.PushProperty(this,RtLocalize.Units.RtLocalize.sPieLegendLabelsFrom,"LabelsFrom");
      FLabelsFrom=Value;
      Modified();
    }
  }
  //---------------------------------------------------------------------------
  internal void SetLabelFormat(string Value){
    if (FLabelFormat!=Value){
      // Unlike the other setters, this push checks only that an undo stack exists, not whether the
      // chart is being destroyed.
      if (UndoStack!=null) UndoStack.PushProperty(this,RtLocalize.Units.RtLocalize.sBarsLabelFormat,"LabelFormat");
      FLabelFormat=Value;
      Modified();
    }
  }
  //---------------------------------------------------------------------------
  internal void SetDistanceToPie(float Value){
    // Exact float comparison, so any different value counts as a change and records an undo step.
    if (FDistanceToPie!=Value){
       if ((UndoStack!=null)&&((FPieChart==null)||((FPieChart.ComponentState&TComponentState.csDestroying)==0)))
         UndoStack.PushProperty(this,RtLocalize.Units.RtLocalize.sPieLegendDistanceToPie,"DistanceToPie");
       FDistanceToPie=Value;
       Modified();
    }
  }
  //---------------------------------------------------------------------------
  [MessageMethod(45067)]
  public virtual void CMVisibleChanged(ref TMessage Message){
    // The base class handles the visibility change first. Then a chart that is the direct parent
    // is marked modified, so it reacts to the legend being shown or hidden.
    base.CMVisibleChanged(ref Message);
    if (Parent is RtPieDonut.TRtPieChart) (Parent as RtPieDonut.TRtPieChart).Modified();
  }
  //---------------------------------------------------------------------------
  protected internal override void CheckItemHeight(){
    RtRichLabel.TRtRichCaptionRec Cap;
    System.Drawing.Graphics Gr;
    // Starts from the configured FItemHeightSet. The measured height of one "M" in the legend font
    // can only raise the result, never lower it. For example, with 12 set, a measurement of 15.4
    // gives 15, while 12.3 rounds to 12 and 10.6 leaves 12.
    FItemHeight=FItemHeightSet;
    Cap=new RtRichLabel.TRtRichCaptionRec();
    Cap.Caption="M";
    Cap.Font=Font;
    // A Graphics object is created just for measuring and is freed straight after ParseForSize.
    Gr=CreateGraphics();
    Cap.ParseForSize(Gr,null);
    TObjectHelper.Free(Gr);
    if (Cap.Height>FItemHeight) FItemHeight=(float)Math.Round(Cap.Height);
  }
  //---------------------------------------------------------------------------
  protected internal override void NewList(){
    int I;
    System.Drawing.Graphics Gr;
    RtRichLabel.TRtRichCaptionRec Cap;
    RtLegend.TRtLegendItemCaptionEventArgs EventArgs;
    // Captions are cleared first so that FLegendCaptions stays aligned index-for-index with
    // FItemRects once the loop refills both.
    FLegendCaptions.Clear();
    // With no chart, the item rectangles are emptied and FRecalculate stays set, so a later
    // PreparePaint rebuilds the list once a chart is linked.
    if (FPieChart==null){
      FItemRects=new System.Drawing.Rectangle[0];
      FRecalculate=true;
    }else{
      // Array.Resize keeps the existing rectangles up to the new length. Math.Max stops a negative
      // count from reaching the resize.
      System.Array.Resize(ref FItemRects,Math.Max(0,FPieChart.Count));
      Gr=CreateGraphics();
      for (I=0;I<=FPieChart.Count-1;I++){
         // When a mGetItemCaption handler is attached, the default caption is still computed and
         // passed in EventArgs. The handler may replace it through the ref argument, and whatever
         // comes back is used.
         if (mGetItemCaption!=null){
           EventArgs=new RtLegend.TRtLegendItemCaptionEventArgs();
           EventArgs.Caption=FPieChart.GetSegmentCaption(FPieChart.GetLegendItemIndex(I),FLabelsFrom,FLabelFormat);
           EventArgs.Index=FPieChart.GetLegendItemIndex(I);
           mGetItemCaption(this,ref EventArgs);
           Cap=new RtRichLabel.TRtRichCaptionRec();
           Cap.Caption=EventArgs.Caption;
         }else{
           Cap=new RtRichLabel.TRtRichCaptionRec();
           Cap.Caption=FPieChart.GetSegmentCaption(FPieChart.GetLegendItemIndex(I),FLabelsFrom,FLabelFormat);
         }
         // Every caption gets the legend font, middle-left alignment, no rotation and
         // FColorOverride 0. ParseForSize then measures it with this legend as context before it
         // is stored.
         Cap.Font=Font;
         Cap.Align=RtRichLabel.TRtContentAlignment.MiddleLeft;
         Cap.Angle=0;
         Cap.FColorOverride=0;
         Cap.ParseForSize(Gr,this);
         FLegendCaptions.Add(Cap);
         // Only the width of each item rectangle is set here, from ItemWidth rounded to an integer
         // (20 by default). PreparePaint fills in height and placement afterwards through
         // CheckItemHeight and SetItemPositions.
         FItemRects[I].Width=(int)Math.Round(ItemWidth);
      }
      TObjectHelper.Free(Gr);
    }
    
  }
  //---------------------------------------------------------------------------
  protected internal override void PaintItems(System.Drawing.Graphics Gr){
    int I;
    // A single EventArgs object is reused for every item; only Rect and Index change on each pass.
    RtLegend.TRtLegendItemDrawArgs EventArgs=new RtLegend.TRtLegendItemDrawArgs();
    EventArgs.Graphics=Gr;
    // Expects FPieChart to be set and FItemRects and FLegendCaptions to hold at least Count
    // entries, as built by NewList in PreparePaint.
    for(I=0;I<=FPieChart.Count-1;I++){
      EventArgs.Rect=FItemRects[I];
      EventArgs.Index=FPieChart.GetLegendItemIndex(I);
      if (mDrawLegendItem!=null){
        mDrawLegendItem(FPieChart.PaletteItem(I),EventArgs);
      }else {
        FPieChart.PaletteItem(I).DrawListItem(EventArgs);
      }
      // Clipping is reset after each swatch so that any clip set while drawing the item cannot cut
      // off the caption painted next.
      Gr.ResetClip();
      FLegendCaptions.Values[I].PaintGr(Gr);
    }      
  }
  //---------------------------------------------------------------------------
  protected internal override void SetParent(TWinControl AParent){
    // The base class attaches the control first; the position inference and chart lookup below
    // read the new Parent.
    base.SetParent(AParent);
    //HANDLE ChartDuplicating
    if ((AParent!=null)&&((ComponentState&TComponentState.csDesigning)!=0)&&
        ((ComponentState&TComponentState.csLoading)==0)&&
        ((ComponentState&TComponentState.csDestroying)==0)){
      // Only when the control is placed on a parent at design time, outside loading and
      // destruction, is Position inferred from where its top-left corner falls in the parent,
      // split into thirds. For example, Left 300 and Top 20 in a 400x300 parent give XRel 0.75 and
      // YRel about 0.07, which means the top band and right third: RightTop.
      double XRel=(double)Left/(double)Parent.Width,
             YRel=(double)Top/(double)Parent.Height;
      if (YRel<(double)1/3) { 
        if (XRel<(double)1/3) Position=TRtPieLegendPosition.LeftTop;else
        if (XRel<(double)2/3) Position=TRtPieLegendPosition.CenterTop; else Position=TRtPieLegendPosition.RightTop;
      }else if (YRel<(double)2/3) {
        // The middle band has only two choices, split at one half. XRel 0.49 gives LeftCenter and
        // 0.5 gives RightCenter. As everywhere here, the value goes through the Position setter,
        // so undo and FItemsOrder follow.
        if (XRel<(float)1/2) Position=TRtPieLegendPosition.LeftCenter;else Position=TRtPieLegendPosition.RightCenter;
      }else {
        if (XRel<(double)1/3) Position=TRtPieLegendPosition.LeftBottom;else
        if (XRel<(double)2/3) Position=TRtPieLegendPosition.CenterBottom;else Position=TRtPieLegendPosition.RightBottom;
      }
      // An already linked chart is kept. Otherwise a parent chart is preferred, and failing that
      // the first TRtPieChart among the owner's components, in component order.
      if (FPieChart==null){
        if (AParent is RtPieDonut.TRtPieChart){
          PieChart=AParent as RtPieDonut.TRtPieChart;
        }else if (Owner!=null){
          for (int I=0; I<=TComponentHelper.get_ComponentCount(Owner)-1;I++){
             if (TComponentHelper.get_Components(Owner,I) is RtPieDonut.TRtPieChart){
               PieChart=TComponentHelper.get_Components(Owner,I) as RtPieDonut.TRtPieChart;
               break;
             }
          }
        }
      }
    }
    
  }
  //---------------------------------------------------------------------------
  protected internal override void Resize(){
    // Modified runs only when FSetting is false, the legend is not being destroyed, and the parent
    // exists with a window handle. Size changes made during setting, teardown or before the parent
    // has a handle therefore trigger no recalculation. base.Resize still runs in every case.
    if ((FSetting==false)&&
        ((ComponentState&TComponentState.csDestroying)==0)&&(Parent!=null)&&(Parent.HandleAllocated()))Modified();
    base.Resize();
  }
  //---------------------------------------------------------------------------
  protected internal override void Notification(System.ComponentModel.Component AComponent, TOperation Operation){
    base.Notification(AComponent,Operation);
    // The chart field is cleared directly rather than through SetPieChart, so the departing
    // chart's related list is not touched. This happens only while the legend itself is not being
    // destroyed.
    if (((ComponentState&TComponentState.csDestroying)==0)&&
        (Operation==TOperation.opRemove) && Equals(AComponent,FPieChart)){
       FPieChart=null;
    }
    // The UndoStack reference is dropped when that component is removed, whatever the legend's own
    // state.
    if ((Operation==TOperation.opRemove) && Equals(AComponent,UndoStack)){
       UndoStack=null;
    }
  }
  //-------------------------------------------------------------------------
  public TRtPieLegend(System.ComponentModel.Component AOwner):base(AOwner){
    // Assigning the field directly skips SetPosition, so construction pushes no undo entry and
    // leaves FItemsOrder as the base class set it.
    FPosition=TRtPieLegendPosition.RightCenter;
    FLabelsFrom=RtBars.TRtLabelStyle.CaptionsList;
    ItemWidth=20;
    FDistanceToPie=8;
  }
  //------------------------------------------------------------------------
  public override void Modified(){
    // Recalculation is deferred: the flag is only set here and acted on in PreparePaint.
    FRecalculate=true;
    // The static Singleton flag is cleared while the chart's Modified runs. Any nested Modified on
    // a pie legend during that call skips this forwarding branch, which stops the two from calling
    // each other endlessly. Forwarding happens only when the legend's parent is its own chart.
    if (PieLegendUnitInit.Singleton){
      if ((FPieChart!=null) && Equals(Parent,FPieChart)){
        PieLegendUnitInit.Singleton=false;
        FPieChart.Modified();
        PieLegendUnitInit.Singleton=true;
      }
    }
    Invalidate();
  }
  //-------------------------------------------------------------------------
  public override void PreparePaint(){
    // The base preparation runs first, before the legend decides whether its own item list needs
    // rebuilding.
    base.PreparePaint();
    if ((ComponentState&TComponentState.csDestroying)==0){
      // A legend dropped straight onto a chart links itself here through the property, which also
      // updates the chart's related list and the undo stack.
      if ((FPieChart==null) && (Parent is RtPieDonut.TRtPieChart)){
         PieChart=Parent as RtPieDonut.TRtPieChart;
      }
      // The order matters: NewList creates the rectangles and captions, CheckItemHeight sets
      // FItemHeight, and SetItemPositions uses both. While the chart is updating, all of this is
      // skipped and FRecalculate stays true, so a later paint does the work.
      if ((FPieChart!=null) && (!FPieChart.Updating()) && (FRecalculate)){
          NewList();
          CheckItemHeight();
          SetItemPositions();
          FRecalculate=false;
      }
    }
  }
  //-------------------------------------------------------------------------
  public override void WriteTo(TStream Stream){
   bool AValue;
   // Fixed binary layout with no field names. ReadFrom must consume the same fields in the same
   // order with the same byte counts: 1 for bools and enums, 4 for numbers and colors.
   RtIO.Units.RtIO.StringToStream(Stream,RtIO.Units.RtIO.GetComponentRef(this));
   RtIO.Units.RtIO.StringToStream(Stream,RtIO.Units.RtIO.GetComponentRef(Parent));
   // Visible is written near the start, but ReadFrom holds it back and applies it only after
   // everything else is loaded.
   Stream.Write(Visible,1);
   RtIO.Units.RtIO.StringToStream(Stream,Hint);
   Stream.Write(ParentShowHint,1);
   Stream.Write(ShowHint,1);
   Stream.Write((byte)FPosition,1);
   RtIO.Units.RtIO.StringToStream(Stream,RtIO.Units.RtIO.GetComponentRef(FPieChart));
   Stream.Write(Top,4);
   Stream.Write(Left,4);
   // AutoSize is copied into a local bool before writing, the same way the trailing byte is
   // written.
   AValue=AutoSize;
   Stream.Write(AValue,1);
   Stream.Write(Width,4);
   Stream.Write(Height,4);
   Stream.Write(FItemHeight,4);
   Stream.Write(FItemWidth,4);
   // Colors are written as 4 bytes. ReadFrom reads them back into an int before assigning them.
   Stream.Write((long)FFont.FillColor,4);
   Stream.Write((long)FBackColor,4);
   Stream.Write((byte)FItemsOrder,1);
   Stream.Write(FRows,4);
   Stream.Write(FColumns,4);
   RtIO.Units.RtIO.ToStream(Stream,Font);
   RtIO.Units.RtIO.ToStream(Stream,FFrame); Stream.Write(FCornerRounding,4);
   // Unlike the XML and INI forms, the distances go out as raw 4-byte floats, not as text.
   Stream.Write(FDistanceToPie,4);
   Stream.Write(FDistanceItemCaption,4);
   Stream.Write(FDistanceBetweenLines,4);
   Stream.Write(FDistanceBetweenColumns,4);
   Stream.Write(FDistanceToBorder,4);
   Stream.Write((byte)FLabelsFrom,1);
   // Text fields use EncodeToStream, which ReadFrom pairs with DecodeFromStream.
   RtIO.Units.RtIO.EncodeToStream(Stream,FLabelFormat);
   Stream.Write(FCaptionVisible,1);
   RtIO.Units.RtIO.EncodeToStream(Stream,Caption);
   Stream.Write((byte)FCaptionAlignment,1);
   Stream.Write((long)FCaptionRec.Font.FillColor,4);
   Stream.Write(FCaptionDistanceBefore,4);
   Stream.Write(FCaptionDistanceAfter,4);
   RtIO.Units.RtIO.ToStream(Stream,CaptionFont);
   Stream.Write(FDropShadow,1);
   RtIO.Units.RtIO.ToStream(Stream,BackgroundGradient);
   AValue=false;
   Stream.Write(AValue,1);   // instead of Reserved at the end
  }
  //-------------------------------------------------------------------------
  public override void ReadFrom(TStream Stream){
   int MyTop=0, MyLeft=0, MyWidth=0, MyHeight=0;
   byte AByte=0; string ItemString;
   bool AValue=false,MyVisible=false;
   // The first string is the legend's own reference. It is read to move past it but is not
   // applied.
   ItemString=RtIO.Units.RtIO.StringFromStream(Stream);
   int I=1;
   // Parent is set before the other properties, which runs SetParent. Any position SetParent
   // infers is overwritten by the Position read a few bytes later.
   Parent=RtIO.Units.RtIO.GetComponentFromRef(RtIO.Units.RtIO.StringFromStream(Stream)) as TWinControl;
   Stream.Read(ref AValue,1);
   // Visible is only held here and applied at the end, so the legend is not shown with half-loaded
   // settings.
   MyVisible=AValue;
   Hint=RtIO.Units.RtIO.StringFromStream(Stream);
   Stream.Read(ref AValue,1); ParentShowHint=AValue;
   Stream.Read(ref AValue,1); ShowHint=AValue;
   // Position goes through the setter, which pushes undo and sets FItemsOrder. FItemsOrder is then
   // overwritten by the value read further down.
   Stream.Read(ref AByte,1);  Position=(TRtPieLegendPosition)AByte;
   // Direct field assignment: the chart's related-legend list and the legend's UndoStack are not
   // updated here, unlike with the PieChart property.
   FPieChart=RtIO.Units.RtIO.GetComponentFromRef(RtIO.Units.RtIO.StringFromStream(Stream)) as RtPieDonut.TRtPieChart;
   Stream.Read(ref MyTop,4);
   Top=MyTop;
   Stream.Read(ref MyLeft,4);
   Left=MyLeft;
   Stream.Read(ref AValue,1);
   AutoSize=AValue;
   Stream.Read(ref MyWidth,4);
   Width=MyWidth;
   Stream.Read(ref MyHeight,4);
   Height=MyHeight;
   Stream.Read(ref FItemHeight,4);
   Stream.Read(ref FItemWidth,4);
   unchecked{ Stream.Read(ref I,4); }
   FFont.FillColor=I;
   unchecked{ Stream.Read(ref I,4); }
   FBackColor=I;
   Stream.Read(ref AByte,1);
   FItemsOrder=(RtLegend.TRtItemsOrder)AByte;
   Stream.Read(ref FRows,4);
   Stream.Read(ref FColumns,4);
   RtIO.Units.RtIO.FromStream(Stream,Font);
   RtIO.Units.RtIO.FromStream(Stream,FFrame); Stream.Read(ref FCornerRounding,4);
   Stream.Read(ref FDistanceToPie,4);
   Stream.Read(ref FDistanceItemCaption,4);
   Stream.Read(ref FDistanceBetweenLines,4);
   Stream.Read(ref FDistanceBetweenColumns,4);
   Stream.Read(ref FDistanceToBorder,4);
   Stream.Read(ref AByte,1);  FLabelsFrom=(RtBars.TRtLabelStyle)AByte;
   FLabelFormat=RtIO.Units.RtIO.DecodeFromStream(Stream);
   Stream.Read(ref FCaptionVisible,1);
   Caption=RtIO.Units.RtIO.DecodeFromStream(Stream);
   Stream.Read(ref AByte,1); FCaptionAlignment=(TAlignment)AByte;
   unchecked{ Stream.Read(ref I,4); }
   FCaptionRec.Font.FillColor=I;
   Stream.Read(ref FCaptionDistanceBefore,4);
   Stream.Read(ref FCaptionDistanceAfter,4);
   RtIO.Units.RtIO.FromStream(Stream,CaptionFont);
   Stream.Read(ref FDropShadow,1);
   RtIO.Units.RtIO.FromStream(Stream,BackgroundGradient);
   // Reads the trailing flag byte WriteTo ends with. Its value is not used.
   Stream.Read(ref AValue,1); 
   Visible=MyVisible;
   // Modified after loading marks the layout for rebuilding and requests a repaint.
   Modified();
  }
  //-------------------------------------------------------------------------
  public override void WriteTo(Borland.Vcl.IXMLNode Node){
   IXMLNode ChildNode;
   ChildNode= Node;
   // Adds an element named after the runtime type, with a Name attribute, under the given node.
   // ReadFrom expects to receive that element, not the node passed here.
   ChildNode=ChildNode.AddChild(GetType().Name,-1);
   ChildNode.SetAttribute("Name",RtIO.Units.RtIO.GetComponentRef(this));
     ChildNode=ChildNode.AddChild("Properties",-1);
     ChildNode.SetAttribute("Parent",RtIO.Units.RtIO.GetComponentRef(Parent));
     ChildNode.SetAttribute("Visible",Visible);
     ChildNode.SetAttribute("Hint",Hint);
     ChildNode.SetAttribute("ParentShowHint",ParentShowHint);
     ChildNode.SetAttribute("ShowHint",ShowHint);
     ChildNode.SetAttribute("AutoSize",AutoSize);
     // Width and Height are written only when AutoSize is off, matching the reader, which reads
     // them only in that case.
     if (!AutoSize){
       ChildNode.SetAttribute("Width",Width);
       ChildNode.SetAttribute("Height",Height);
     }
     ChildNode.SetAttribute("PieChart",RtIO.Units.RtIO.GetComponentRef(FPieChart));
     ChildNode.SetAttribute("Position",(byte)FPosition);
     ChildNode.SetAttribute("ItemHeight",FItemHeight);
     ChildNode.SetAttribute("ItemWidth",FItemWidth);
     ChildNode.SetAttribute("ForeColor",RtGDI.Units.RtGDI.ARGBToString(FFont.FillColor,false));
     ChildNode.SetAttribute("BackColor",RtGDI.Units.RtGDI.ARGBToString(FBackColor,false));
     ChildNode.SetAttribute("DropShadow",FDropShadow);
     ChildNode.SetAttribute("ItemsOrder",(byte)FItemsOrder);
     ChildNode.SetAttribute("Rows",FRows);
     ChildNode.SetAttribute("Columns",FColumns);
     // GetParentNode steps back from Properties to the type element before the sibling groups are
     // added.
     ChildNode=ChildNode.GetParentNode();
     ChildNode=ChildNode.AddChild("Labels",-1);
       // The label Color repeats the ForeColor value. ReadFrom takes the foreground color from
       // ForeColor and does not read this attribute.
       ChildNode.SetAttribute("Color",RtGDI.Units.RtGDI.ARGBToString(FFont.FillColor,false));
       ChildNode.SetAttribute("From",(byte)FLabelsFrom);
       ChildNode.SetAttribute("Format",FLabelFormat);
         RtIO.Units.RtIO.ToNode(ChildNode,Font);
     ChildNode=ChildNode.GetParentNode();
     // Frame is written directly under the type element, and ReadFrom looks for it there as well.
     RtIO.Units.RtIO.ToNode(ChildNode,FFrame,"Frame");
     ChildNode=ChildNode.AddChild("Distances",-1);
       // Distances are stored as text through DoubleToStr, and ReadFrom parses them back with
       // DoubleFromStr.
       ChildNode.SetAttribute("CornerRounding",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FCornerRounding));
       ChildNode.SetAttribute("ToPie",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FDistanceToPie));
       ChildNode.SetAttribute("ItemCaption",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FDistanceItemCaption));
       ChildNode.SetAttribute("BetweenLines",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FDistanceBetweenLines));
       ChildNode.SetAttribute("BetweenColumns",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FDistanceBetweenColumns));
       ChildNode.SetAttribute("ToBorder",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FDistanceToBorder));
     ChildNode=ChildNode.GetParentNode();
     ChildNode=ChildNode.AddChild("Caption",-1);
       ChildNode.SetAttribute("Text",Caption);
        ChildNode=ChildNode.AddChild("Properties",-1);
          ChildNode.SetAttribute("Visible",FCaptionVisible);
          ChildNode.SetAttribute("Alignment",(byte)FCaptionAlignment);
          ChildNode.SetAttribute("Color",RtGDI.Units.RtGDI.ARGBToString(CaptionColor,false));
          ChildNode.SetAttribute("DistanceBefore",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FCaptionDistanceBefore));
          ChildNode.SetAttribute("DistanceAfter",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FCaptionDistanceAfter));
        // Steps back from the caption's Properties, so CaptionFont and Gradient are written under
        // the Caption element itself.
        ChildNode=ChildNode.GetParentNode();
        RtIO.Units.RtIO.ToNode(ChildNode,CaptionFont);
        RtIO.Units.RtIO.ToNode(ChildNode,BackgroundGradient,"Gradient");
  }
  //-------------------------------------------------------------------------
  public override void ReadFrom(Borland.Vcl.IXMLNode Node){
   IXMLNode ChildNode;
   bool MyVisible;

   double Res; // result for double
   // Properties is looked up directly under Node, so Node must be the type element WriteTo
   // created.
   ChildNode=Node.GetChildNodes().GetNode("Properties");
   // Parent is assigned first, as in the stream reader, and goes through SetParent.
   Parent=RtIO.Units.RtIO.GetComponentFromRef((string)ChildNode.GetAttribute("Parent")) as TWinControl;
   MyVisible=Borland.Vcl.OleVariantHelper.op_Implicit(ChildNode.GetAttribute("Visible"));
   Hint=Borland.Vcl.OleVariantHelper.op_Implicit(ChildNode.GetAttribute("Hint"));
   ParentShowHint=Borland.Vcl.OleVariantHelper.op_Implicit(ChildNode.GetAttribute("ParentShowHint"));
   ShowHint=Borland.Vcl.OleVariantHelper.op_Implicit(ChildNode.GetAttribute("ShowHint"));
   AutoSize=Borland.Vcl.OleVariantHelper.op_Implicit(ChildNode.GetAttribute("AutoSize"));
   if (!AutoSize){
     Width=Borland.Vcl.OleVariantHelper.op_Implicit(ChildNode.GetAttribute("Width"));
     Height=Borland.Vcl.OleVariantHelper.op_Implicit(ChildNode.GetAttribute("Height"));
   }
   FPieChart=RtIO.Units.RtIO.GetComponentFromRef((string)ChildNode.GetAttribute("PieChart")) as RtPieDonut.TRtPieChart;
   // Position is assigned to the field directly here, unlike in the stream reader, so FItemsOrder
   // comes only from the ItemsOrder attribute.
   FPosition=(TRtPieLegendPosition)System.Convert.ToByte(ChildNode.GetAttribute("Position"));
   FItemHeight=Borland.Vcl.OleVariantHelper.op_Implicit(ChildNode.GetAttribute("ItemHeight"));
   FItemWidth=Borland.Vcl.OleVariantHelper.op_Implicit(ChildNode.GetAttribute("ItemWidth"));
   FFont.FillColor=RtGDI.Units.RtGDI.ColorToARGB((string)ChildNode.GetAttribute("ForeColor"));
   FBackColor=RtGDI.Units.RtGDI.ColorToARGB((string)ChildNode.GetAttribute("BackColor"));
   FDropShadow=Borland.Vcl.OleVariantHelper.op_Implicit(ChildNode.GetAttribute("DropShadow"));
   FItemsOrder=(RtLegend.TRtItemsOrder)System.Convert.ToByte(ChildNode.GetAttribute("ItemsOrder"));
   FRows=Borland.Vcl.OleVariantHelper.op_Implicit(ChildNode.GetAttribute("Rows"));
   FColumns=Borland.Vcl.OleVariantHelper.op_Implicit(ChildNode.GetAttribute("Columns"));
   ChildNode=ChildNode.GetParentNode();
   // Labels is a sibling of Properties, reached by stepping back up to the type element first.
   ChildNode=ChildNode.GetChildNodes().GetNode("Labels");
   FLabelsFrom=(RtBars.TRtLabelStyle)System.Convert.ToByte(ChildNode.GetAttribute("From"));
   FLabelFormat=Borland.Vcl.OleVariantHelper.op_Implicit(ChildNode.GetAttribute("Format"));
     RtIO.Units.RtIO.FromNode(ChildNode,Font);
   ChildNode=ChildNode.GetParentNode();
   // Uses Node, the type element, matching where WriteTo placed Frame.
   RtIO.Units.RtIO.FromNode(Node,FFrame,"Frame");
   ChildNode=Node.GetChildNodes().GetNode("Distances");
   // Each distance is parsed from text and narrowed to float.
   Res=RtStringFunctions.Units.RtStringFunctions.DoubleFromStr((string)ChildNode.GetAttribute("CornerRounding")); FCornerRounding=checked((float)Res);
   Res=RtStringFunctions.Units.RtStringFunctions.DoubleFromStr((string)ChildNode.GetAttribute("ToPie")); FDistanceToPie=checked((float)Res);
   Res=RtStringFunctions.Units.RtStringFunctions.DoubleFromStr((string)ChildNode.GetAttribute("ItemCaption")); FDistanceItemCaption=checked((float)Res);
   Res=RtStringFunctions.Units.RtStringFunctions.DoubleFromStr((string)ChildNode.GetAttribute("BetweenLines")); FDistanceBetweenLines=checked((float)Res);
   Res=RtStringFunctions.Units.RtStringFunctions.DoubleFromStr((string)ChildNode.GetAttribute("BetweenColumns")); FDistanceBetweenColumns=checked((float)Res);
   Res=RtStringFunctions.Units.RtStringFunctions.DoubleFromStr((string)ChildNode.GetAttribute("ToBorder")); FDistanceToBorder=checked((float)Res);
   ChildNode=Node.GetChildNodes().GetNode("Caption");
     Caption=Borland.Vcl.OleVariantHelper.op_Implicit(ChildNode.GetAttribute("Text"));
     // After reading the caption text, the reader moves into the caption's Properties, then back
     // out to load CaptionFont and Gradient from the Caption element.
     ChildNode=ChildNode.GetChildNodes().GetNode("Properties");
       FCaptionVisible=Borland.Vcl.OleVariantHelper.op_Implicit(ChildNode.GetAttribute("Visible"));
       FCaptionAlignment=(TAlignment)System.Convert.ToByte(ChildNode.GetAttribute("Alignment"));
       CaptionColor=RtGDI.Units.RtGDI.ColorToARGB((string)ChildNode.GetAttribute("Color"));
       Res=RtStringFunctions.Units.RtStringFunctions.DoubleFromStr((string)ChildNode.GetAttribute("DistanceBefore")); FCaptionDistanceBefore=checked((float)Res);
       Res=RtStringFunctions.Units.RtStringFunctions.DoubleFromStr((string)ChildNode.GetAttribute("DistanceAfter")); FCaptionDistanceAfter=checked((float)Res);
     ChildNode=ChildNode.GetParentNode();
     RtIO.Units.RtIO.FromNode(ChildNode,CaptionFont);
     RtIO.Units.RtIO.FromNode(ChildNode,BackgroundGradient,"Gradient");
   // Visible is applied last and Modified is called, as in the stream reader.
   Visible=MyVisible;
   Modified();
  }
  //------------------------------------------------------------------------
  public override void WriteTo(TCustomIniFile Ini, string Section){
     // A flat key/value form. Dotted key names group the distance and caption settings within one
     // section.
     Ini.WriteString(Section,"Name",RtIO.Units.RtIO.GetComponentRef(this));
     Ini.WriteString(Section,"Parent",RtIO.Units.RtIO.GetComponentRef(Parent));
     Ini.WriteBool(Section,"Visible",Visible);
     Ini.WriteString(Section,"Hint",Hint);
     Ini.WriteBool(Section,"ParentShowHint",ParentShowHint);
     Ini.WriteBool(Section,"ShowHint",ShowHint);
     Ini.WriteString(Section,"PieChart",RtIO.Units.RtIO.GetComponentRef(FPieChart));
     Ini.WriteInteger(Section,"Position",(byte)FPosition);
     Ini.WriteBool(Section,"AutoSize",AutoSize);
     if (!AutoSize){
       Ini.WriteInteger(Section,"Width",Width);
       Ini.WriteInteger(Section,"Height",Height);
     }
     Ini.WriteInteger(Section,"LabelsFrom",(byte)FLabelsFrom);
     Ini.WriteString(Section,"LabelFormat",FLabelFormat);
     // Item sizes and distances are stored as text through DoubleToStr, the same as in the XML
     // form.
     Ini.WriteString(Section,"ItemHeight",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FItemHeight));
     Ini.WriteString(Section,"ItemWidth",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FItemWidth));
     Ini.WriteString(Section,"ForeColor",RtGDI.Units.RtGDI.ARGBToString(FFont.FillColor,false)); 
     Ini.WriteString(Section,"BackColor",RtGDI.Units.RtGDI.ARGBToString(FBackColor,false)); 
     Ini.WriteBool(Section,"DropShadow",FDropShadow);   
     Ini.WriteInteger(Section,"ItemsOrder",(byte)FItemsOrder);
     Ini.WriteInteger(Section,"Rows",FRows);
     Ini.WriteInteger(Section,"Columns",FColumns);
     RtIO.Units.RtIO.ToIni(Ini,Section,"Font",Font);
     RtIO.Units.RtIO.ToIni(Ini,Section,"Frame",FFrame);
     Ini.WriteString(Section,"CornerRounding",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FCornerRounding));
     Ini.WriteString(Section,"Distance.ToPie",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FDistanceToPie));
     Ini.WriteString(Section,"Distance.ItemCaption",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FDistanceItemCaption));
     Ini.WriteString(Section,"Distance.BetweenLines",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FDistanceBetweenLines));
     Ini.WriteString(Section,"Distance.BetweenColumns",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FDistanceBetweenColumns));
     Ini.WriteString(Section,"Distance.ToBorder",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FDistanceToBorder));
     // The caption is passed through EncodeForIni before storing, and ReadFrom reverses this with
     // DecodeFomIni.
     Ini.WriteString(Section,"Caption",RtIO.Units.RtIO.EncodeForIni(Caption));
     Ini.WriteBool(Section,"Caption.Visible",FCaptionVisible);
     Ini.WriteInteger(Section,"Caption.Alignment",(byte)FCaptionAlignment);
     Ini.WriteString(Section,"Caption.Color",RtGDI.Units.RtGDI.ARGBToString(CaptionColor,false));
     Ini.WriteString(Section,"Caption.DistanceBefore",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FCaptionDistanceBefore));
     Ini.WriteString(Section,"Caption.DistanceAfter",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FCaptionDistanceAfter));
     RtIO.Units.RtIO.ToIni(Ini,Section,"Caption.Font",CaptionFont);
     RtIO.Units.RtIO.ToIni(Ini,Section,"BackgroundGradient",BackgroundGradient);
  }
  //------------------------------------------------------------------------
  public override void ReadFrom(TCustomIniFile Ini, string Section){
     bool MyVisible;
     double Res; // result for double

     // Every read passes the current value as the default, so a missing key leaves that setting
     // unchanged. The Name key is written but never read back.
     Parent=RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section,"Parent",RtIO.Units.RtIO.GetComponentRef(Parent))) as TWinControl;
     MyVisible=Ini.ReadBool(Section,"Visible",Visible);
     // The chart field is assigned directly here as well, bypassing SetPieChart.
     FPieChart=RtIO.Units.RtIO.GetComponentFromRef(Ini.ReadString(Section,"PieChart",RtIO.Units.RtIO.GetComponentRef(FPieChart))) as RtPieDonut.TRtPieChart;
     // Position is set on the field, so FItemsOrder comes only from its own ItemsOrder key.
     FPosition=(TRtPieLegendPosition)(byte)Ini.ReadInteger(Section,"Position",(byte)FPosition);
     AutoSize=Ini.ReadBool(Section,"AutoSize",AutoSize);
     if (!AutoSize){
       Width=Ini.ReadInteger(Section,"Width",Width);
       Height=Ini.ReadInteger(Section,"Height",Height);
     }
     Hint=Ini.ReadString(Section,"Hint",Hint);
     ParentShowHint=Ini.ReadBool(Section,"ParentShowHint",ParentShowHint);
     ShowHint=Ini.ReadBool(Section,"ShowHint",ShowHint);
     FLabelsFrom=(RtBars.TRtLabelStyle)(byte)Ini.ReadInteger(Section,"LabelsFrom",(byte)FLabelsFrom);
     FLabelFormat=Ini.ReadString(Section,"LabelFormat",FLabelFormat);
     Res=RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section,"ItemHeight",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FItemHeight))); FItemHeight=checked((float)Res);
     Res=RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section,"ItemWidth",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FItemWidth))); FItemWidth=checked((float)Res);
     FFont.FillColor=RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section,"ForeColor",RtGDI.Units.RtGDI.ARGBToString(FFont.FillColor,false)));
     FBackColor=RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section,"BackColor",RtGDI.Units.RtGDI.ARGBToString(FBackColor,false)));
     FDropShadow=Ini.ReadBool(Section,"DropShadow",FDropShadow);
     FItemsOrder=(RtLegend.TRtItemsOrder)(byte)Ini.ReadInteger(Section,"ItemsOrder",(byte)FItemsOrder);
     FRows=Ini.ReadInteger(Section,"Rows",FRows);
     FColumns=Ini.ReadInteger(Section,"Columns",FColumns);
     RtIO.Units.RtIO.FromIni(Ini,Section,"Font",Font);
     RtIO.Units.RtIO.FromIni(Ini,Section,"Frame",FFrame);
     Res=RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section,"CornerRounding",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FCornerRounding))); FCornerRounding=checked((float)Res);
     Res=RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section,"Distance.ToPie",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FDistanceToPie))); FDistanceToPie=checked((float)Res);
     Res=RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section,"Distance.ItemCaption",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FDistanceItemCaption))); FDistanceItemCaption=checked((float)Res);
     Res=RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section,"Distance.BetweenLines",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FDistanceBetweenLines))); FDistanceBetweenLines=checked((float)Res);
     Res=RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section,"Distance.BetweenColumns",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FDistanceBetweenColumns))); FDistanceBetweenColumns=checked((float)Res);
     Res=RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section,"Distance.ToBorder",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FDistanceToBorder))); FDistanceToBorder=checked((float)Res);
     // Decodes with DecodeFomIni, the counterpart of the EncodeForIni used when writing.
     Caption=RtIO.Units.RtIO.DecodeFomIni(Ini.ReadString(Section,"Caption",RtIO.Units.RtIO.EncodeForIni(Caption)));
     FCaptionVisible=Ini.ReadBool(Section,"Caption.Visible",FCaptionVisible);
     FCaptionAlignment=(TAlignment)(byte)Ini.ReadInteger(Section,"Caption.Alignment",(byte)FCaptionAlignment);
     CaptionColor=RtGDI.Units.RtGDI.ColorToARGB(Ini.ReadString(Section,"Caption.Color",RtGDI.Units.RtGDI.ARGBToString(CaptionColor,false)));
     Res=RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section,"Caption.DistanceBefore",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FCaptionDistanceBefore))); FCaptionDistanceBefore=checked((float)Res);
     Res=RtStringFunctions.Units.RtStringFunctions.DoubleFromStr(Ini.ReadString(Section,"Caption.DistanceAfter",RtStringFunctions.Units.RtStringFunctions.DoubleToStr(FCaptionDistanceAfter))); FCaptionDistanceAfter=checked((float)Res);
     RtIO.Units.RtIO.FromIni(Ini,Section,"Caption.Font",CaptionFont);
     RtIO.Units.RtIO.FromIni(Ini,Section,"BackgroundGradient",BackgroundGradient);
     // Visible is restored last and Modified marks the legend for recalculation, as in the other
     // readers.
     Visible=MyVisible;
     Modified();
  }
  //------------------------------------------------------------------------
  [BrowsableAttribute(true)]
  public RtPieDonut.TRtPieChart PieChart{
    get {return FPieChart;}
    // Setting goes through SetPieChart, which keeps the chart's related-legend list and the shared
    // undo stack in step.
    set {SetPieChart(value);}
  }
  //---------------------------------------------------------------------------
  [BrowsableAttribute(true)]
  public TRtPieLegendPosition Position{
    get {return FPosition;}
    // Setting Position also changes FItemsOrder through SetPosition.
    set {SetPosition(value);}
  }
  //------------------------------------------------------------------------
  [BrowsableAttribute(true)]
  public RtBars.TRtLabelStyle LabelsFrom{
    get {return FLabelsFrom;}
    // A changed value pushes an undo entry and marks the legend modified, so captions are rebuilt
    // at the next PreparePaint.
    set {SetLabelsFrom(value);}
  }
  //------------------------------------------------------------------------
  [BrowsableAttribute(true)]
      public string LabelFormat{
    get {return FLabelFormat;}
    // The new format takes effect when NewList next builds the captions.
    set {SetLabelFormat(value);}
  }
  //------------------------------------------------------------------------
  [BrowsableAttribute(true)]
      public float DistanceToPie{
    get {return FDistanceToPie;}
    set {SetDistanceToPie(value);}
  }
  //------------------------------------------------------------------------
};
};
