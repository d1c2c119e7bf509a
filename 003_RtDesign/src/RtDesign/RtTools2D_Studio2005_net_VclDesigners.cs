/*
 * Supplies design-time property editors and component editors for graph, pie chart, legend, axis,
 * series, vector, font and fill palette components. The list-style editors share one pattern:
 * GetValues stores the inspector's callback in a field, asks the designer to enumerate component
 * names with a private method as the per-name callback, and clears the field in a finally block.
 * The dialog editors create a modal form with no owner, load it with the current value, copy the
 * result back and call Modified only when the form returns the OK result, and free the form in a
 * finally block. The component editors expose context-menu verbs through GetVerbCount, GetVerb and
 * ExecuteVerb, with index 0 routed to Edit.
 */
namespace RtDesign
{
    /// <summary>
    /// Holds the modal result that the variables, legend order and fill palette editors compare
    /// ShowModal's return value against to decide whether to apply changes.
    /// </summary>
    internal static class TRtDesignConsts
    {
        internal const System.Int32 mrOk = 1;
    }

    [Borland.Delphi.TUnitNameAttribute("RtDesign")]
    public class TRtGradFramePropEditor : Borland.Vcl.Design.TPropertyEditor
    {
        /// <summary>
        /// Set only while GetValues runs and null otherwise; AddBackgroundGradient and
        /// AddDataAreaGradient forward through it, so they may only be invoked from inside
        /// GetValues.
        /// </summary>
        internal Borland.Vcl.TGetStrProc FGetValuesStrProc;

        /// <summary>
        /// Called once per TRtCustomGraph name that the designer finds; for "Graph1" it emits
        /// "Graph1.BackgroundGradient".
        /// </summary>
        internal void AddBackgroundGradient([System.Runtime.InteropServices.In] string S)
        {
            FGetValuesStrProc.Invoke(S + ".BackgroundGradient");
        }

        /// <summary>
        /// Called once per TRtGraph2D name and emits two entries, so "Graph1" yields
        /// "Graph1.DataAreaGradient" and then "Graph1.DataAreaFrame.Gradient".
        /// </summary>
        internal void AddDataAreaGradient([System.Runtime.InteropServices.In] string S)
        {
            FGetValuesStrProc.Invoke(S + ".DataAreaGradient");
            FGetValuesStrProc.Invoke(S + ".DataAreaFrame.Gradient");
        }

        public override Borland.Vcl.Design.TPropertyAttributes GetAttributes()
        {
            // paValueList gives the drop-down filled by GetValues, and paReadOnly stops the text
            // from being typed directly, so chosen values come from that list.
            Borland.Vcl.Design.TPropertyAttributes result = (Borland.Vcl.Design.TPropertyAttributes) (((System.Int32) Borland.Vcl.Design.TPropertyAttributes.paValueList) | ((System.Int32) Borland.Vcl.Design.TPropertyAttributes.paReadOnly));
            return result;
        }

        public override System.String GetValue()
        {
            // The displayed text is fixed and does not reflect which gradient is currently stored.
            System.String result = "Test";
            return result;
        }

        public override void GetValues(Borland.Vcl.TGetStrProc Proc)
        {
            // Publishes the callback before enumeration because the two Add methods read it; the
            // finally clears it even if enumeration throws.
            this.FGetValuesStrProc = Proc;
            try
            {
                ((Borland.Vcl.Design.IDesigner60)this.Designer).GetComponentNames(Borland.Vcl.Units.TypInfo.GetTypeData(typeof(RtGraph2D.TRtCustomGraph)), new Borland.Vcl.TGetStrProc(this.AddBackgroundGradient));
                ((Borland.Vcl.Design.IDesigner60)this.Designer).GetComponentNames(Borland.Vcl.Units.TypInfo.GetTypeData(typeof(RtGraph2D.TRtGraph2D)), new Borland.Vcl.TGetStrProc(this.AddDataAreaGradient));
            }
            finally
            {
                this.FGetValuesStrProc = null;
            }
        }

        public override void SetValue([System.Runtime.InteropServices.In] System.String Value)
        {
            System.Int32 position;
            System.ComponentModel.Component component = null;
            // Exactly one flag ends up set for any listed path, because none of the three suffixes
            // contains another: ".DataAreaFrame.Gradient" does not contain ".DataAreaGradient".
            System.Boolean isBackgroundGradient = false, isDataAreaGradient = false, isDataAreaFrameGradient = false;
            RtStyles.TRtGradientSettings gradient = null;
            System.String path, componentName;
            path = Value;
            // Pos is 1-based and returns 0 when there is no match. For "Graph1.BackgroundGradient"
            // it returns 7, so Copy takes the 6 characters "Graph1". A path matching none of the
            // gradient suffixes leaves component null and sets nothing.
            position = Borland.Delphi.Units.System.Pos(".BackgroundGradient", path);
            if (position > 0)
            {
                componentName = Borland.Delphi.Units.System.Copy(path, 1, position - 1);
                isBackgroundGradient = true;
                // GetComponent resolves the name back to the component on the designed form; if no
                // such component exists, component stays null and nothing is stored.
                component = ((Borland.Vcl.Design.IDesigner60)this.Designer).GetComponent(componentName);
            }
            position = Borland.Delphi.Units.System.Pos(".DataAreaGradient", path);
            if (position > 0)
            {
                componentName = Borland.Delphi.Units.System.Copy(path, 1, position - 1);
                isDataAreaGradient = true;
                component = ((Borland.Vcl.Design.IDesigner60)this.Designer).GetComponent(componentName);
            }
            // For "Graph1.DataAreaFrame.Gradient", Pos returns 7, the first two searches returned
            // 0, so only this branch runs and componentName is "Graph1".
            position = Borland.Delphi.Units.System.Pos(".DataAreaFrame.Gradient", path);
            if (position > 0)
            {
                componentName = Borland.Delphi.Units.System.Copy(path, 1, position - 1);
                isDataAreaFrameGradient = true;
                component = ((Borland.Vcl.Design.IDesigner60)this.Designer).GetComponent(componentName);
            }
            // A resolved component that is not a TRtCustomGraph leaves gradient null, and that
            // null is still passed to SetObjValue.
            if (component != null)
            {
                if (component is RtGraph2D.TRtCustomGraph)
                {
                    if (isBackgroundGradient)
                        gradient = ((RtGraph2D.TRtCustomGraph)component).BackgroundGradient;
                    if (isDataAreaGradient)
                        gradient = ((RtGraph2D.TRtGraph2D)component).DataAreaGradient;
                    if (isDataAreaFrameGradient)
                        gradient = ((RtStyles.TRtSimpleLineSettings)((RtGraph2D.TRtGraph2D)component).DataAreaFrame).Gradient;
                }
                // Stores the gradient object itself as the property value, not a copy of its
                // settings.
                this.SetObjValue(gradient);
            }
        }

        public TRtGradFramePropEditor([System.Runtime.InteropServices.In] Borland.Vcl.Design.IDesigner ADesigner, System.Int32 APropCount)
            : base(ADesigner, APropCount)
        {
        }
    }

    [Borland.Delphi.TUnitNameAttribute("RtDesign")]
    public class TRtNotMeComponentsProperty : Borland.Vcl.Design.TComponentProperty
    {
        /// <summary>
        /// Holds the inspector's callback only for the duration of GetValues; IsNotMe checks it for
        /// null before use.
        /// </summary>
        internal Borland.Vcl.TGetStrProc FGetValuesStrProc;

        /// <summary>
        /// Filter callback for each enumerated name: it forwards the name only when it resolves to
        /// a non-null component other than GetComponent(0), the first selected component, so with a
        /// multiple selection only that first one is excluded.
        /// </summary>
        internal void IsNotMe([System.Runtime.InteropServices.In] System.String S)
        {
            System.ComponentModel.Component component;
            System.MarshalByRefObject ownComponent;
            component = ((Borland.Vcl.Design.IDesigner60)this.Designer).GetComponent(S);
            ownComponent = this.GetComponent(0);
            if ((this.FGetValuesStrProc != null) && (object.Equals(component, ownComponent) == false) && (component != null))
            {
                this.FGetValuesStrProc.Invoke(S);
            }
        }

        public override void GetValues(Borland.Vcl.TGetStrProc Proc)
        {
            this.FGetValuesStrProc = Proc;
            try
            {
                ((Borland.Vcl.Design.IDesigner60)this.Designer).GetComponentNames(Borland.Vcl.Units.TypInfo.GetTypeData(this.GetPropType()), new Borland.Vcl.TGetStrProc(this.IsNotMe));
            }
            finally
            {
                this.FGetValuesStrProc = null;
            }
        }

        public TRtNotMeComponentsProperty([System.Runtime.InteropServices.In] Borland.Vcl.Design.IDesigner ADesigner, System.Int32 APropCount)
            : base(ADesigner, APropCount)
        {
        }
    }

    [Borland.Delphi.TUnitNameAttribute("RtDesign")]
    public class TRtDoubleVectorProperty : Borland.Vcl.Design.TComponentProperty
    {

        public override System.String GetValue()
        {
            System.String result;
            // The as cast yields null when the value is not a TRtCustomDoubleVector, and the is
            // test below is then false, so such values take the base display.
            RtVectors.TRtCustomDoubleVector vector = this.GetObjValue() as RtVectors.TRtCustomDoubleVector;
            if (vector is RtVectors.TRtIndexer)
                result = "(Index)";
            else
                result = base.GetValue();
            return result;
        }

        public override Borland.Vcl.Design.TPropertyAttributes GetAttributes()
        {
            // Combines a drop-down list, editing across a multiple selection, and sorting of the
            // listed names.
            Borland.Vcl.Design.TPropertyAttributes result = (Borland.Vcl.Design.TPropertyAttributes)((Borland.Vcl.Design.TPropertyAttributes)((Borland.Vcl.Design.TPropertyAttributes) (((System.Int32) Borland.Vcl.Design.TPropertyAttributes.paValueList) | ((System.Int32) Borland.Vcl.Design.TPropertyAttributes.paMultiSelect))) | Borland.Vcl.Design.TPropertyAttributes.paSortList);
            return result;
        }

        public TRtDoubleVectorProperty([System.Runtime.InteropServices.In] Borland.Vcl.Design.IDesigner ADesigner, System.Int32 APropCount)
            : base(ADesigner, APropCount)
        {
        }
    }

    [Borland.Delphi.TUnitNameAttribute("RtDesign")]
    public class TRtFontProperty : Borland.Vcl.Design.TFontProperty
    {

        public override void Edit()
        {
            RtFontDialog.TRtFontDialog dlgFontDialog;
            RtRichLabel.TRtFont fFont;
            fFont = this.GetObjValue() as RtRichLabel.TRtFont;
            // The dialog is created without an owner, so the finally block below is what releases
            // it.
            dlgFontDialog = new RtFontDialog.TRtFontDialog((System.ComponentModel.Component)null);
            try
            {
                // The dialog starts from the current font object; the property is changed only if
                // Execute returns true, so cancelling leaves the font as it was.
                dlgFontDialog.Font = fFont;
                if (dlgFontDialog.Execute())
                {
                    // Assign copies the dialog's settings into the existing font object, which is
                    // then stored back and reported to the designer through Modified.
                    fFont.Assign(dlgFontDialog.Font);
                    base.SetObjValue(fFont);
                    base.Modified();
                }
            }
            finally
            {
                dlgFontDialog.Free();
            }
        }

        public TRtFontProperty([System.Runtime.InteropServices.In] Borland.Vcl.Design.IDesigner ADesigner, System.Int32 APropCount)
            : base(ADesigner, APropCount)
        {
        }
    }

    [Borland.Delphi.TUnitNameAttribute("RtDesign")]
    public class TRtVariablesPropEditor : Borland.Vcl.Design.TPropertyEditor
    {

        public override void Edit()
        {
            System.Int32 i;
            RtDoubleArrayEditor.TDoubleArrayEditor dlgDoubleArray;
            System.Double[] fVariables;
            dlgDoubleArray = new RtDoubleArrayEditor.TDoubleArrayEditor((System.ComponentModel.Component)null);
            try
            {
                // The as cast yields null when the value is not a double array, and null is
                // treated as length 0 by the comparisons below.
                fVariables = this.GetObjValue() as System.Double[];
                dlgDoubleArray.Values = fVariables;
                // FillBox is called after Values is set so the dialog's list is filled from the
                // current array before it is shown.
                dlgDoubleArray.FillBox();
                if (dlgDoubleArray.ShowModal() == TRtDesignConsts.mrOk)
                {
                    // Comparing the highest indices (Length - 1) is the same as comparing lengths:
                    // with 5 values from the dialog and 3 stored, 4 differs from 2 and the array
                    // is resized.
                    if ((((dlgDoubleArray.Values) != null ? (dlgDoubleArray.Values).Length : 0) - 1) !=
                        ((fVariables) != null ? (fVariables).Length : 0) - 1)
                    {
                        // Highest index + 1 gives the new length, 5 in the example; Array.Resize
                        // on a null reference allocates a fresh array, so a missing value still
                        // gets storage.
                        System.Array.Resize(ref fVariables, ((dlgDoubleArray.Values) != null ? (dlgDoubleArray.Values).Length : 0) - 1 + 1);
                    }
                    // After the resize both arrays have the same length, so the copy stays in
                    // bounds; if the dialog holds no values the loop runs zero times and the array
                    // has been shrunk to length 0.
                    for (i = 0;
                        i <= ((dlgDoubleArray.Values) != null ? (dlgDoubleArray.Values).Length : 0) - 1;
                        i++)
                    {
                        (fVariables)[i] = (dlgDoubleArray.Values)[i];
                    }
                    // Resize may have replaced the array instance, so the local reference is what
                    // gets stored back, followed by Modified to notify the designer.
                    this.SetObjValue(fVariables);
                    this.Modified();
                }
            }
            finally
            {
                dlgDoubleArray.Free();
            }
        }

        public override System.String GetValue()
        {
            System.String result = "(Array of Double)";
            return result;
        }

        public override Borland.Vcl.Design.TPropertyAttributes GetAttributes()
        {
            // paDialog makes the inspector offer the Edit dialog, and paReadOnly keeps the summary
            // text from being typed over.
            Borland.Vcl.Design.TPropertyAttributes result = (Borland.Vcl.Design.TPropertyAttributes) (((System.Int32) Borland.Vcl.Design.TPropertyAttributes.paDialog) | ((System.Int32) Borland.Vcl.Design.TPropertyAttributes.paReadOnly));
            return result;
        }

        public TRtVariablesPropEditor([System.Runtime.InteropServices.In] Borland.Vcl.Design.IDesigner ADesigner, System.Int32 APropCount)
            : base(ADesigner, APropCount)
        {
        }
    }

    [Borland.Delphi.TUnitNameAttribute("RtDesign")]
    public class TRtLegendOrderPropEditor : Borland.Vcl.Design.TPropertyEditor
    {
        public override void Edit()
        {
            Borland.Vcl.TList dList;
            RtLegend.TRtLegend fLegend;
            RtLegendOrder.TLegendOrderForm dlgLegendOrderForm;
            dlgLegendOrderForm = new RtLegendOrder.TLegendOrderForm((System.ComponentModel.Component)null);
            // dList holds references to series only; TList does not free its items, so freeing it
            // in the finally leaves the series intact.
            dList = new Borland.Vcl.TList();
            try
            {
                // The legend is taken from the first selected component and its order list is
                // handed to the form before the graph is checked.
                fLegend = (((System.MarshalByRefObject)(this.GetComponent(0))) as RtLegend.TRtLegend);
                Borland.Vcl.TStrings SaveList;
                SaveList = fLegend.ItemsOrderList;
                dlgLegendOrderForm.Order = SaveList;
                if (fLegend.Graph != null)
                {
                    RtGraph2D.TRtGraph2D CheckGraph;
                    // For a coupled graph the graph inspected is the parent control of its primary
                    // X axis rather than the legend's own graph.
                    if (fLegend.Graph.IsCoupledGraph)
                        CheckGraph = ((RtGraph2D.TRtGraph2D)(((Borland.Vcl.TControl)(fLegend.Graph.PrimaryXAxis)).Parent));
                    else
                        CheckGraph = fLegend.Graph;
                    // CheckCoupled is called only when NeedsRecalculate is set, and before any
                    // series are read from the graph.
                    if (CheckGraph.NeedsRecalculate)
                        CheckGraph.CheckCoupled();
                    TRtLegendOrderPropEditor.cb(dList, CheckGraph);
                    // Child graphs' series are appended after the parent's, and cb skips any
                    // already listed, so a series related to both appears once, at its first
                    // position.
                    if (CheckGraph.HasChildGraphs)
                    {
                        System.Int32 CChild;
                        for (CChild = 0;
                            CChild <= (CheckGraph.FChildGraphs.Count - 1);
                            CChild++)
                        {
                            TRtLegendOrderPropEditor.cb(dList, CheckGraph.FChildGraphs.get_Items(CChild) as RtGraph2D.TRtGraph2D);
                        }
                    }
                    dlgLegendOrderForm.List = dList;
                    // Only an OK result marks both the property editor and the legend as modified;
                    // the form receives the order list and series list either way.
                    if (dlgLegendOrderForm.ShowModal() == TRtDesignConsts.mrOk)
                    {
                        this.Modified();
                        fLegend.Modified();
                    }
                }
                else
                {
                    // Without an assigned graph the order dialog is not shown at all.
                    Borland.Vcl.Units.Dialogs.ShowMessage("No graph assigned");
                }
            }
            finally
            {
                dlgLegendOrderForm.Free();
                dList.Free();
            }
        }

        public override System.String GetValue()
        {
            System.String result = "(Series Order)";
            return result;
        }

        public override Borland.Vcl.Design.TPropertyAttributes GetAttributes()
        {
            Borland.Vcl.Design.TPropertyAttributes result = (Borland.Vcl.Design.TPropertyAttributes) (((System.Int32) Borland.Vcl.Design.TPropertyAttributes.paDialog) | ((System.Int32) Borland.Vcl.Design.TPropertyAttributes.paReadOnly));
            return result;
        }

        public TRtLegendOrderPropEditor([System.Runtime.InteropServices.In] Borland.Vcl.Design.IDesigner ADesigner, System.Int32 APropCount)
            : base(ADesigner, APropCount)
        {
        }

        /// <summary>
        /// Appends each related series of AGraph that is not yet in dList, keeping the graph's
        /// order; for dList [A, B] and related series [B, C] the result is [A, B, C].
        /// </summary>
        static private void cb(Borland.Vcl.TList dList, RtGraph2D.TRtGraph2D AGraph)
        {
            System.Int32 C;
            for (C = 0;
                C <= (AGraph.FRelatedSeries.Count - 1);
                C++)
            {
                if (dList.IndexOf(AGraph.FRelatedSeries.get_Items(C)) < 0)
                    dList.Add(AGraph.FRelatedSeries.get_Items(C));
            }
        }
    }

    [Borland.Delphi.TUnitNameAttribute("RtDesign")]
    public class TRtFieldProperty : Borland.Vcl.Design.TPropertyEditor
    {

        public override void SetValue([System.Runtime.InteropServices.In] System.String Value)
        {
            // The value is stored and read as plain text, so a name typed in that is not among the
            // listed fields is accepted unchanged.
            this.SetStrValue(Value);
        }

        public override System.String GetValue()
        {
            System.String result = this.GetStrValue();
            return result;
        }

        public override Borland.Vcl.Design.TPropertyAttributes GetAttributes()
        {
            Borland.Vcl.Design.TPropertyAttributes result = (Borland.Vcl.Design.TPropertyAttributes) (((System.Int32) Borland.Vcl.Design.TPropertyAttributes.paValueList) | ((System.Int32) Borland.Vcl.Design.TPropertyAttributes.paSortList));
            return result;
        }

        /// <summary>
        /// The data source is taken from the first selected component when it is an axis, bars or
        /// pie chart; any other type leaves it null and the list stays empty.
        /// </summary>
        public override void GetValues(Borland.Vcl.TGetStrProc Proc)
        {
            System.MarshalByRefObject tmpDsgnComponent;
            Borland.Vcl.TDataSource CurrDataSource;
            System.Int32 i;
            CurrDataSource = null;
            tmpDsgnComponent = this.GetComponent(0);
            if (tmpDsgnComponent is RtAxis.TRtAxis)
                CurrDataSource = ((RtAxis.TRtAxis)(tmpDsgnComponent)).DataSource;
            if (tmpDsgnComponent is RtBars.TRtBars)
                CurrDataSource = ((RtBars.TRtBars)(tmpDsgnComponent)).DataSource;
            if (tmpDsgnComponent is RtPieDonut.TRtPieChart)
                CurrDataSource = ((RtPieDonut.TRtPieChart)(tmpDsgnComponent)).DataSource;
            // Both the data source and its data set must be assigned; otherwise no names are
            // offered.
            if ((CurrDataSource != null) && (CurrDataSource.DataSet != null))
            {
                // FieldDefs.Update refreshes the field definitions from the data set before they
                // are listed.
                CurrDataSource.DataSet.FieldDefs.Update();
                for (i = 0;
                    i <= (CurrDataSource.DataSet.FieldDefs.Count - 1);
                    i++)
                {
                    Proc((CurrDataSource.DataSet.FieldDefs.get_Items(i)).Name);
                }
            }
        }

        public TRtFieldProperty([System.Runtime.InteropServices.In] Borland.Vcl.Design.IDesigner ADesigner, System.Int32 APropCount)
            : base(ADesigner, APropCount)
        {
        }
    }

    [Borland.Delphi.TUnitNameAttribute("RtDesign")]
    public class TRtNumberFieldProperty : TRtFieldProperty
    {

        public override void GetValues(Borland.Vcl.TGetStrProc Proc)
        {
            System.Int32 i;
            Borland.Vcl.TDataSet tmpDataSet;
            RtVectors.TRtDoubleVector tmpDsgnComponent;
            Borland.Vcl.TDataSource CurrDataSource;
            // The direct cast requires the first selected component to be a TRtDoubleVector; any
            // other type throws an invalid cast exception.
            tmpDsgnComponent = ((RtVectors.TRtDoubleVector)(this.GetComponent(0)));
            CurrDataSource = tmpDsgnComponent.DataSource;
            if ((CurrDataSource != null) && (CurrDataSource.DataSet != null))
            {
                tmpDataSet = CurrDataSource.DataSet;
                tmpDataSet.FieldDefs.Update();
                for (i = 0;
                    i <= (tmpDataSet.FieldDefs.Count - 1);
                    i++)
                {
                    // The data type's ordinal picks one bit of a fixed 64-bit mask and the field
                    // is listed only when that bit is set; ordinal 3 tests 1 << 3 = 8. The check
                    // for less than 64 keeps the shift in range, since C# masks a ulong shift
                    // count to its low six bits and would otherwise wrap around.
                    if ((((System.Int32) ((tmpDataSet.FieldDefs.get_Items(i)).DataType)) < 64) && ((219076906972ul & ((System.UInt64) (((System.UInt64) 1) << ((System.Int32) ((tmpDataSet.FieldDefs.get_Items(i)).DataType))))) != 0))
                        Proc((tmpDataSet.FieldDefs.get_Items(i)).Name);
                }
            }
        }

        public TRtNumberFieldProperty([System.Runtime.InteropServices.In] Borland.Vcl.Design.IDesigner ADesigner, System.Int32 APropCount)
            : base(ADesigner, APropCount)
        {
        }
    }

    [Borland.Delphi.TUnitNameAttribute("RtDesign")]
    public class TRtGraphEditor : Borland.Vcl.Design.TComponentEditor
    {

        /// <summary>
        /// Opens the designer form on the graph with the form designer passed in, and marks the
        /// designed form modified after the form closes however it was closed.
        /// </summary>
        public override void Edit()
        {
            RtGraph2D.TRtGraph2D tmpGraph;
            RtGraphDesigner.TDsgnGraphEdit frmDesign;
            tmpGraph = this.Component as RtGraph2D.TRtGraph2D;
            frmDesign = new RtGraphDesigner.TDsgnGraphEdit((System.ComponentModel.Component)null);
            try
            {
                frmDesign.Caption = "Set properties of: " + tmpGraph.CaptionAsString();
                frmDesign.FormsDesigner = this.Designer;
                frmDesign.Graph = tmpGraph;
                // InteractiveCalculationRanges is switched off and the starting page chosen for
                // the graph before the form is shown.
                frmDesign.InteractiveCalculationRanges = false;
                frmDesign.SetActivPage(tmpGraph);
                frmDesign.ShowModal();
                ((Borland.Vcl.Design.IDesigner60)this.Designer).Modified();
            }
            finally
            {
                frmDesign.Free();
            }
        }

        public override void ExecuteVerb(System.Int32 Index)
        {
            // Indices match GetVerb: 0 opens Edit, 1 calls the graph's Modified, and any other
            // index does nothing.
            switch (Index)
            {
                case 0:
                    this.Edit();
                    break;
                case 1:
                    (this.Component as RtGraph2D.TRtGraph2D).Modified();
                    break;
            }
        }

        public override System.String GetVerb(System.Int32 Index)
        {
            // An index outside 0 and 1 returns null, the default string.
            System.String result = default(System.String);
            switch (Index)
            {
                case 0:
                    result = "&Edit";
                    break;
                case 1:
                    result = "&Update Graph";
                    break;
            }
            return result;
        }

        public override System.Int32 GetVerbCount()
        {
            // Must equal the number of cases handled in GetVerb and ExecuteVerb.
            System.Int32 result = 2;
            return result;
        }

        public TRtGraphEditor(System.ComponentModel.Component AComponent, Borland.Vcl.Design.IDesigner ADesigner)
            : base(AComponent, ADesigner)
        {
        }
    }

    [Borland.Delphi.TUnitNameAttribute("RtDesign")]
    public class TRtPieChartEditor : Borland.Vcl.Design.TComponentEditor
    {

        public override void Edit()
        {
            RtPieSettingsEdit.TRtPieSettingsForm frmDesign;
            RtPieDonut.TRtPieChart tmpPie;
            tmpPie = this.Component as RtPieDonut.TRtPieChart;
            frmDesign = new RtPieSettingsEdit.TRtPieSettingsForm((System.ComponentModel.Component)null);
            try
            {
                // AsDesigner is set before the chart is assigned, and the designed form is marked
                // modified after the form closes regardless of its result.
                frmDesign.AsDesigner = true;
                frmDesign.Caption = "Set properties of: " + tmpPie.CaptionAsString();
                frmDesign.PieChart = tmpPie;
                frmDesign.SetActivPage(tmpPie);
                frmDesign.ShowModal();
                ((Borland.Vcl.Design.IDesigner60)this.Designer).Modified();
            }
            finally
            {
                frmDesign.Free();
            }
        }

        public override void ExecuteVerb(System.Int32 Index)
        {
            if (Index == 0)
                this.Edit();
        }

        public override System.String GetVerb(System.Int32 Index)
        {
            System.String result = default(System.String);
            if (Index == 0)
                result = "&Edit";
            return result;
        }

        public override System.Int32 GetVerbCount()
        {
            System.Int32 result = 1;
            return result;
        }

        public TRtPieChartEditor(System.ComponentModel.Component AComponent, Borland.Vcl.Design.IDesigner ADesigner)
            : base(AComponent, ADesigner)
        {
        }
    }

    [Borland.Delphi.TUnitNameAttribute("RtDesign")]
    public class TRtFilPalettePropertyEditor : Borland.Vcl.Design.TComponentProperty
    {

        public override void Edit()
        {
            RtPieDonut.TRtFillPalette fPalette;
            RtFillPaletteEditor.TFillPaletteForm frmDesign;
            RtPieDonut.TRtFillPalette LocalObj1;
            frmDesign = new RtFillPaletteEditor.TFillPaletteForm((System.ComponentModel.Component)null);
            try
            {
                fPalette = this.GetObjValue() as RtPieDonut.TRtFillPalette;
                frmDesign.Palette = fPalette;
                if (frmDesign.ShowModal() == TRtDesignConsts.mrOk)
                {
                    // The form's palette is copied into the property's palette with Assign and
                    // only then freed; freeing it first would leave Assign copying from a released
                    // object.
                    LocalObj1 = frmDesign.Palette;
                    fPalette.Assign(LocalObj1);
                    Borland.Delphi.TObjectHelper.Free(LocalObj1);
                    // The same palette object is stored back, so the property keeps its identity
                    // and only its contents change.
                    this.SetObjValue(fPalette);
                    this.Modified();
                }
            }
            finally
            {
                frmDesign.Free();
            }
        }

        public TRtFilPalettePropertyEditor([System.Runtime.InteropServices.In] Borland.Vcl.Design.IDesigner ADesigner, System.Int32 APropCount)
            : base(ADesigner, APropCount)
        {
        }
    }

    [Borland.Delphi.TUnitNameAttribute("RtDesign")]
    public class TRtFillPaletteEditor : Borland.Vcl.Design.TComponentEditor
    {

        public override void Edit()
        {
            RtPieDonut.TRtFillPalette fPalette;
            RtFillPaletteEditor.TFillPaletteForm frmDesign;
            RtPieDonut.TRtFillPalette LocalObj1;
            frmDesign = new RtFillPaletteEditor.TFillPaletteForm((System.ComponentModel.Component)null);
            try
            {
                // The edited component is the palette, so after Assign only the designer's
                // Modified is needed.
                fPalette = this.Component as RtPieDonut.TRtFillPalette;
                frmDesign.Palette = fPalette;
                if (frmDesign.ShowModal() == TRtDesignConsts.mrOk)
                {
                    LocalObj1 = frmDesign.Palette;
                    fPalette.Assign(LocalObj1);
                    Borland.Delphi.TObjectHelper.Free(LocalObj1);
                    ((Borland.Vcl.Design.IDesigner60)this.Designer).Modified();
                }
            }
            finally
            {
                frmDesign.Free();
            }
        }

        public override void ExecuteVerb(System.Int32 Index)
        {
            if (Index == 0)
                this.Edit();
        }

        public override System.String GetVerb(System.Int32 Index)
        {
            System.String result = default(System.String);
            if (Index == 0)
                result = "&Edit Palette";
            return result;
        }

        public override System.Int32 GetVerbCount()
        {
            System.Int32 result = 1;
            return result;
        }

        public TRtFillPaletteEditor(System.ComponentModel.Component AComponent, Borland.Vcl.Design.IDesigner ADesigner)
            : base(AComponent, ADesigner)
        {
        }
    }

    [Borland.Delphi.TUnitNameAttribute("RtDesign")]
    public class TRtAxisEditor : Borland.Vcl.Design.TComponentEditor
    {

        public override void Edit()
        {
            RtAxis.TRtAxis tmpAxis;
            RtGraph2D.TRtGraph2D tmpGraph;
            RtGraphDesigner.TDsgnGraphEdit frmDesign;
            tmpAxis = this.Component as RtAxis.TRtAxis;
            // An axis whose parent control is not a TRtGraph2D makes Edit do nothing.
            if (((Borland.Vcl.TControl)(tmpAxis)).Parent is RtGraph2D.TRtGraph2D)
            {
                tmpGraph = ((RtGraph2D.TRtGraph2D)(((Borland.Vcl.TControl)(tmpAxis)).Parent));
                frmDesign = new RtGraphDesigner.TDsgnGraphEdit((System.ComponentModel.Component)null);
                try
                {
                    frmDesign.Caption = "Set properties of: " + tmpGraph.CaptionAsString();
                    frmDesign.FormsDesigner = this.Designer;
                    frmDesign.Graph = tmpGraph;
                    frmDesign.SetActivPage(tmpAxis);
                    frmDesign.ShowModal();
                    ((Borland.Vcl.Design.IDesigner60)this.Designer).Modified();
                }
                finally
                {
                    frmDesign.Free();
                }
            }
        }

        public override void ExecuteVerb(System.Int32 Index)
        {
            if (Index == 0)
                this.Edit();
        }

        public override System.String GetVerb(System.Int32 Index)
        {
            System.String result = default(System.String);
            if (Index == 0)
                result = "&Edit";
            return result;
        }

        public override System.Int32 GetVerbCount()
        {
            System.Int32 result = 1;
            return result;
        }

        public TRtAxisEditor(System.ComponentModel.Component AComponent, Borland.Vcl.Design.IDesigner ADesigner)
            : base(AComponent, ADesigner)
        {
        }
    }

    [Borland.Delphi.TUnitNameAttribute("RtDesign")]
    public class TRtLegendEditor : TRtAxisEditor
    {

        public override void Edit()
        {
            RtLegend.TRtLegend tmpLegend;
            RtGraphDesigner.TDsgnGraphEdit frmDesign;
            tmpLegend = this.Component as RtLegend.TRtLegend;
            // A legend with no graph assigned makes Edit do nothing.
            if (tmpLegend.Graph != null)
            {
                frmDesign = new RtGraphDesigner.TDsgnGraphEdit((System.ComponentModel.Component)null);
                try
                {
                    frmDesign.Caption = "Set properties of: " + tmpLegend.Graph.CaptionAsString();
                    frmDesign.FormsDesigner = this.Designer;
                    frmDesign.Graph = tmpLegend.Graph;
                    frmDesign.SetActivPage(tmpLegend);
                    frmDesign.ShowModal();
                    ((Borland.Vcl.Design.IDesigner60)this.Designer).Modified();
                }
                finally
                {
                    frmDesign.Free();
                }
            }
        }

        public TRtLegendEditor(System.ComponentModel.Component AComponent, Borland.Vcl.Design.IDesigner ADesigner)
            : base(AComponent, ADesigner)
        {
        }
    }

    [Borland.Delphi.TUnitNameAttribute("RtDesign")]
    public class TRtPieLegendEditor : TRtAxisEditor
    {

        public override void Edit()
        {
            RtPieLegend.TRtPieLegend tmpLegend;
            RtPieSettingsEdit.TRtPieSettingsForm frmDesign;
            tmpLegend = this.Component as RtPieLegend.TRtPieLegend;
            // A pie legend with no pie chart assigned makes Edit do nothing.
            if (tmpLegend.PieChart != null)
            {
                frmDesign = new RtPieSettingsEdit.TRtPieSettingsForm((System.ComponentModel.Component)null);
                try
                {
                    frmDesign.AsDesigner = true;
                    frmDesign.Caption = "Set properties of: " + tmpLegend.PieChart.CaptionAsString();
                    frmDesign.PieChart = tmpLegend.PieChart;
                    frmDesign.SetActivPage(tmpLegend);
                    frmDesign.ShowModal();
                    ((Borland.Vcl.Design.IDesigner60)this.Designer).Modified();
                }
                finally
                {
                    frmDesign.Free();
                }
            }
        }

        public TRtPieLegendEditor(System.ComponentModel.Component AComponent, Borland.Vcl.Design.IDesigner ADesigner)
            : base(AComponent, ADesigner)
        {
        }
    }

    [Borland.Delphi.TUnitNameAttribute("RtDesign")]
    public class TRtSeriesEditor : TRtAxisEditor
    {

        public override void Edit()
        {
            RtSeries.TRtSeries tmpSeries;
            RtGraph2D.TRtGraph2D tmpGraph;
            RtGraphDesigner.TDsgnGraphEdit frmDesign;
            tmpSeries = this.Component as RtSeries.TRtSeries;
            tmpGraph = null;
            // The graph is the X axis's parent control; a missing axis, a missing parent or a
            // parent that is not a TRtGraph2D leaves tmpGraph null and skips the form.
            if ((tmpSeries.XAxis != null) && (((Borland.Vcl.TControl)(tmpSeries.XAxis)).Parent != null))
                tmpGraph = ((Borland.Vcl.TControl)(tmpSeries.XAxis)).Parent as RtGraph2D.TRtGraph2D;
            if (tmpGraph != null)
            {
                frmDesign = new RtGraphDesigner.TDsgnGraphEdit((System.ComponentModel.Component)null);
                try
                {
                    frmDesign.Caption = "Set properties of: " + tmpGraph.CaptionAsString();
                    frmDesign.FormsDesigner = this.Designer;
                    frmDesign.Graph = tmpGraph;
                    frmDesign.SetActivPage(tmpSeries);
                    frmDesign.ShowModal();
                    ((Borland.Vcl.Design.IDesigner60)this.Designer).Modified();
                }
                finally
                {
                    frmDesign.Free();
                }
            }
        }

        public TRtSeriesEditor(System.ComponentModel.Component AComponent, Borland.Vcl.Design.IDesigner ADesigner)
            : base(AComponent, ADesigner)
        {
        }
    }

    [Borland.Delphi.TUnitNameAttribute("RtDesign")]
    public class TRtVectorsEditor : Borland.Vcl.Design.TComponentEditor
    {

        public override void Edit()
        {
            RtVectorsEditor.TVectorsEditorForm frmVector;
            frmVector = new RtVectorsEditor.TVectorsEditorForm((System.ComponentModel.Component)null);
            try
            {
                // The form receives the component itself as its source, so any edits it makes
                // apply directly to that component.
                frmVector.SourceComponent = this.Component;
                frmVector.ShowModal();
                ((Borland.Vcl.Design.IDesigner60)this.Designer).Modified();
            }
            finally
            {
                frmVector.Free();
            }
        }

        public override void ExecuteVerb(System.Int32 Index)
        {
            if (Index == 0)
                this.Edit();
        }

        public override System.String GetVerb(System.Int32 Index)
        {
            System.String result = default(System.String);
            if (Index == 0)
                result = "&Values Editor";
            return result;
        }

        public override System.Int32 GetVerbCount()
        {
            System.Int32 result = 1;
            return result;
        }

        public TRtVectorsEditor(System.ComponentModel.Component AComponent, Borland.Vcl.Design.IDesigner ADesigner)
            : base(AComponent, ADesigner)
        {
        }
    }
}
