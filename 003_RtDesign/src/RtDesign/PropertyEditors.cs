/*
 * Supplies the Object Inspector's editors for chart properties, in three kinds. Dialog editors
 * open a modal form, prefill it from the selected component or settings object, and copy the
 * values back when the form closes with result 1. Each then calls Modified so the designer records
 * the change, and frees the form in a finally block. Enum editors only set inspector attributes.
 * Reference editors replace the designer's list of axis names with a filtered one: a field holds
 * the inspector's callback just for the span of one GetComponentNames call, and a filter method
 * forwards only the names that pass.
 */
using System;
using System.ComponentModel;

using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Design;
using Borland.Vcl.Design.Units;
using Borland.Vcl.Units;
using RtAreaSettingsFm;
using RtArrowSettings;
using RtAxis;
using RtBars;
using RtCaptionEditor;
using RtGradientSettingsFm;
using RtGraph2D;
using RtLegend;
using RtLineSettingsFm;
using RtMarkers;
using RtPieDonut;
using RtPointSymbolSettingsFm;
using RtRichLabel;
using RtSimpleLineSettingsFm;
using RtStringListEditor;
using RtStyles;

namespace RtDesign
{
    /// <summary>
    /// TRtRichCaptionEditor
    /// </summary>
    [TUnitNameAttribute("RtDesign")]
    public class TRtRichCaptionEditor : TStringProperty
    {
        /// <summary>
        /// Styles the dialog from the first selected component only, and edits its caption text. On
        /// OK, the font name and color are pushed to every selected component of a known type, and
        /// the text is written with SetValue.
        /// </summary>
        public override void Edit()
        {
            // The form is created without an owner, so the finally block below must free it on
            // every path, including when the dialog throws.
            TCaptionEditFrm CaptionEdit = new TCaptionEditFrm(null);
            try
            {

                // Only component 0 styles the dialog. With several components selected, the others
                // may differ in font and still receive the result.
                MarshalByRefObject Component = GetComponent(0);
                if (Component is TRtRichLabel)
                {
                    TRtRichLabel g = (TRtRichLabel)Component;
                    CaptionEdit.CaptionEdit.Font.Color = g.Font.Color;
                    CaptionEdit.CaptionEdit.Font.Name = g.Font.Name;
                    CaptionEdit.CaptionEdit.Font.Style = g.Font.Style;
                    // The editor's background comes from ContrastBackGround applied to the label's
                    // font color, so the preview text stays visible against its back color.
                    CaptionEdit.CaptionEdit.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGround(g.Font.Color));
                }
                else if (Component is TRtAxis)
                {
                    TRtAxis g = (TRtAxis)Component;
                    // Axis caption color is kept as an ARGB value in CaptionColor and is converted
                    // to a TColor for the dialog. The background, however, is derived from
                    // CaptionFont.Color.
                    CaptionEdit.CaptionEdit.Font.Color = RtGDI.Units.RtGDI.ARGBToTColor(g.CaptionColor);
                    CaptionEdit.CaptionEdit.Font.Name = g.CaptionFont.Name;
                    CaptionEdit.CaptionEdit.Font.Style = g.CaptionFont.Style;
                    CaptionEdit.CaptionEdit.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGround(g.CaptionFont.Color));
                }
                else if (Component is TControl)
                {
                    // Plain controls give only color and name; the dialog keeps its own font style
                    // for them.
                    TControl g = (TControl)Component;
                    CaptionEdit.CaptionEdit.Font.Color = g.Font.Color;
                    CaptionEdit.CaptionEdit.Font.Name = g.Font.Name;
                    CaptionEdit.CaptionEdit.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGround(g.Font.Color));
                }


                // The parse flag is set before Caption is assigned, so the assignment sees it.
                CaptionEdit.CaptionEdit.FNeedParse = true; CaptionEdit.CaptionEdit.Caption = GetValue();
                // A result of 1 is the VCL mrOk value. Any other result leaves the components and
                // the property unchanged.
                if (CaptionEdit.ShowModal() == 1)
                {
                    int s;
                    int v = 0;

                    // Walks all PropCount selected components (0 to PropCount-1). Only name and
                    // color are copied back; style changes made in the dialog are not applied to
                    // any component here. Types not listed below are skipped and only get the
                    // text.
                    s = this.PropCount - 1;
                    for (int i = v; i <= s; i++)
                    {
                        Component = GetComponent(i);
                        if (Component is TRtAxis)
                        {
                            TRtAxis g = (TRtAxis)Component;
                            g.CaptionFont.Name = CaptionEdit.CaptionEdit.Font.Name;
                            // The color is written only when it differs. It is converted back to
                            // ARGB and stored in CaptionColor rather than in the font.
                            if (g.CaptionFont.Color != CaptionEdit.CaptionEdit.Font.Color)
                                g.CaptionColor = RtGDI.Units.RtGDI.TColorToARGB(CaptionEdit.CaptionEdit.Font.Color);
                        }
                        else if (Component is TRtGraph2D)
                        {
                            TRtGraph2D g = (TRtGraph2D)Component;
                            g.CaptionFont.Name = CaptionEdit.CaptionEdit.Font.Name;
                            if (g.CaptionFont.Color != CaptionEdit.CaptionEdit.Font.Color)
                                g.CaptionColor = RtGDI.Units.RtGDI.TColorToARGB(CaptionEdit.CaptionEdit.Font.Color);
                        }
                        else if (Component is TRtLegend)
                        {
                            TRtLegend g = (TRtLegend)Component;
                            g.CaptionFont.Name = CaptionEdit.CaptionEdit.Font.Name;
                            if (g.CaptionFont.Color != CaptionEdit.CaptionEdit.Font.Color)
                                g.CaptionColor = RtGDI.Units.RtGDI.TColorToARGB(CaptionEdit.CaptionEdit.Font.Color);
                        }
                        else if (Component is TRtRichLabel)
                        {
                            TRtRichLabel g = (TRtRichLabel)Component;
                            // Rich labels, crosshairs and arrow-marker labels keep their color in
                            // ForeColor, so that is the property updated for them.
                            g.Font.Name = CaptionEdit.CaptionEdit.Font.Name;
                            if (g.Font.Color != CaptionEdit.CaptionEdit.Font.Color)
                                g.ForeColor = RtGDI.Units.RtGDI.TColorToARGB(CaptionEdit.CaptionEdit.Font.Color);
                        }
                        else if (Component is TRtCrossHair)
                        {
                            TRtCrossHair g = (TRtCrossHair)Component;
                            g.Font.Name = CaptionEdit.CaptionEdit.Font.Name;
                            if (g.Font.Color != CaptionEdit.CaptionEdit.Font.Color)
                                g.ForeColor = RtGDI.Units.RtGDI.TColorToARGB(CaptionEdit.CaptionEdit.Font.Color);
                        }
                        else if (Component is TRtLabelWithArrowMarker)
                        {
                            TRtLabelWithArrowMarker g = (TRtLabelWithArrowMarker)Component;
                            g.Font.Name = CaptionEdit.CaptionEdit.Font.Name;
                            if (g.Font.Color != CaptionEdit.CaptionEdit.Font.Color)
                                g.ForeColor = RtGDI.Units.RtGDI.TColorToARGB(CaptionEdit.CaptionEdit.Font.Color);
                        }


                    }
                    // The text is written after the font loop, then Modified notifies the designer
                    // so the form is marked changed.
                    SetValue(CaptionEdit.CaptionEdit.Caption);
                    this.Modified();
                }
            }
            finally
            {
                CaptionEdit.Free();
            }
        }


        /// <summary>
        /// Gives an ellipsis button that calls Edit, allows editing across a multi-selection, and
        /// allows reverting to the inherited value.
        /// </summary>
        public override TPropertyAttributes GetAttributes()
        {
            TPropertyAttributes Result = TPropertyAttributes.paMultiSelect | TPropertyAttributes.paDialog | TPropertyAttributes.paAutoUpdate |
                                         TPropertyAttributes.paRevertable;
            return Result;
        }
        public TRtRichCaptionEditor(IDesigner ADesigner, int APropCount)
            : base(ADesigner, APropCount)
        { }
    }

    /// <summary>
    /// TRtContentAlignmentEditor
    /// </summary>
    [TUnitNameAttribute("RtDesign")]
    public class TRtContentAlignmentEditor : TEnumProperty
    {
        /// <summary>
        /// Leaving out paSortList keeps the drop-down in the enum's declared order instead of
        /// alphabetical order.
        /// </summary>
        public override TPropertyAttributes GetAttributes()
        {
            TPropertyAttributes Result = TPropertyAttributes.paMultiSelect | TPropertyAttributes.paValueList |
                                         TPropertyAttributes.paRevertable;
            return Result;
        }

        public TRtContentAlignmentEditor(IDesigner ADesigner, int APropCount)
            : base(ADesigner, APropCount)
        { }
    }

    /// <summary>
    /// TRtArrowSettingsEditor
    /// </summary>
    [TUnitNameAttribute("RtDesign")]
    public class TRtArrowSettingsEditor : TClassProperty
    {
        /// <summary>
        /// Read-only text with expandable sub-properties plus a dialog button. The editors below
        /// that derive from this class inherit these attributes.
        /// </summary>
        public override TPropertyAttributes GetAttributes()
        {
            TPropertyAttributes Result = TPropertyAttributes.paMultiSelect | TPropertyAttributes.paSubProperties |
                                         TPropertyAttributes.paDialog | TPropertyAttributes.paReadOnly;
            return Result;
        }

        /// <summary>
        /// Copies the arrow's fields into the form's Settings, shows the dialog, and on OK writes
        /// all seven fields back. Nothing happens if the value is not a TRtArrowSettings.
        /// </summary>
        public override void Edit()
        {
            TArrowSettingsForm mf;
            TRtArrowSettings m;
            object o;

            o = base.GetObjValue();
            if (o is TRtArrowSettings)
            {
                m = (TRtArrowSettings)o;
                mf = new TArrowSettingsForm(null);
                try
                {
                    // The three sizes are capped before display; values at or below the cap pass
                    // through. Example: PointLength 20 is shown as 11.533334, while 8 is shown as
                    // 8. Because the write-back copies Settings, accepting the dialog stores the
                    // capped value.
                    if (m.PointLength > 11.53333333333333)
                        mf.Settings.PointLength = 11.533334f;
                    else
                        mf.Settings.PointLength = m.PointLength;
                    if (m.InnerLength > 11.53333333333333)
                        mf.Settings.InnerLength = 11.533334f;
                    else
                        mf.Settings.InnerLength = m.InnerLength;
                    if (m.PointHeight > 4.93333333333333)
                        mf.Settings.PointHeight = 4.9333334f;
                    else
                        mf.Settings.PointHeight = m.PointHeight;

                    // Visibility, color, width and dash style are copied without limits.
                    mf.Settings.Visible = m.Visible;
                    mf.Settings.Color = m.Color;
                    mf.Settings.Width = m.Width;
                    mf.Settings.DashStyle = m.DashStyle;
                    // Cancel leaves m untouched, since the form worked on its own Settings object.
                    if (mf.ShowModal() == 1)
                    {
                        // All fields are written back in one pass, and Modified is called once at
                        // the end.
                        m.PointLength = mf.Settings.PointLength;
                        m.InnerLength = mf.Settings.InnerLength;
                        m.PointHeight = mf.Settings.PointHeight;
                        m.Visible = mf.Settings.Visible;
                        m.Color = mf.Settings.Color;
                        m.Width = mf.Settings.Width;
                        m.DashStyle = mf.Settings.DashStyle;
                        this.Modified();
                    }
                }
                finally
                {
                    mf.Free();
                }
            }
        }

        public TRtArrowSettingsEditor(IDesigner ADesigner, int APropCount)
            : base(ADesigner, APropCount)
        { }
    }

    /// <summary>
    /// TRtAxisArrowEditor
    /// </summary>
    [TUnitNameAttribute("RtDesign")]
    public class TRtAxisArrowEditor : TRtArrowSettingsEditor
    {
        /// <summary>
        /// Edits only shape and visibility of an axis arrow point. The dialog's dash, width and
        /// color controls are hidden, and those values are never written back.
        /// </summary>
        public override void Edit()
        {
            TArrowSettingsForm mf;
            TRtAxisArrowPoint m;
            object o = base.GetObjValue();
            if (o is TRtAxisArrowPoint)
            {
                m = (TRtAxisArrowPoint)o;
                mf = new TArrowSettingsForm(null);
                try
                {
                    // Hiding these controls means the user cannot change values that this method
                    // does not save.
                    mf.DashLabel.Visible = false;
                    mf.DashStylesCombo.Visible = false;
                    mf.WidthUpDown.Visible = false;
                    mf.WidthLabel.Visible = false;
                    mf.ColorPick.Visible = false;
                    mf.ColorLabel.Visible = false;


                    // The same caps as the general arrow editor apply, with the same effect of
                    // storing the capped value on OK.
                    if (m.PointLength > 11.53333333333333)
                        mf.Settings.PointLength = 11.533334f;
                    else
                        mf.Settings.PointLength = m.PointLength;
                    if (m.InnerLength > 11.53333333333333)
                        mf.Settings.InnerLength = 11.533334f;
                    else
                        mf.Settings.InnerLength = m.InnerLength;
                    if (m.PointHeight > 4.93333333333333)
                        mf.Settings.PointHeight = 4.9333334f;
                    else
                        mf.Settings.PointHeight = m.PointHeight;

                    mf.Settings.Visible = m.Visible;
                    // Color and width are prefilled from the owning axis, so the preview matches
                    // how the axis draws. Otherwise the form's own defaults show.
                    if (base.GetComponent(0) is TRtAxis)
                    {
                        TRtAxis Ax = (TRtAxis)base.GetComponent(0);
                        mf.Settings.Color = Ax.ForeColor;
                        mf.Settings.Width = Ax.AxisThicknes;
                    }
                    if (mf.ShowModal() == 1)
                    {
                        // Only the four arrow-point fields are saved, so the axis ForeColor and
                        // AxisThicknes never change through this dialog.
                        m.PointLength = mf.Settings.PointLength;
                        m.InnerLength = mf.Settings.InnerLength;
                        m.PointHeight = mf.Settings.PointHeight;
                        m.Visible = mf.Settings.Visible;
                        this.Modified();
                    }
                }
                finally
                {
                    mf.Free();
                }
            }
        }

        public TRtAxisArrowEditor(IDesigner ADesigner, int APropCount)
            : base(ADesigner, APropCount)
        { }
    }

    /// <summary>
    /// TRtAreaSettingsEditor
    /// </summary>
    [TUnitNameAttribute("RtDesign")]
    public class TRtAreaSettingsEditor : TRtArrowSettingsEditor
    {
        /// <summary>
        /// Hands the current area settings to the form and, on OK, copies the form's result back
        /// with Assign. The attributes are inherited from the arrow editor.
        /// </summary>
        public override void Edit()
        {
            TRtAreaSettings g;
            TAreaSettingsForm gf;
            object o = base.GetObjValue();
            if (o is TRtAreaSettings)
            {
                g = (TRtAreaSettings)o;
                gf = new TAreaSettingsForm(null);
                try
                {
                    // The form receives the same object that the property holds.
                    gf.AreaSettings = g;
                    if (gf.ShowModal() == 1)
                    {
                        // Assign copies the edited values into the existing object, so the
                        // component keeps its reference to the same settings instance.
                        g.Assign(gf.AreaSettings);
                        this.Modified();
                    }
                }
                finally
                {
                    gf.Free();
                }
            }
        }

        public TRtAreaSettingsEditor(IDesigner ADesigner, int APropCount)
            : base(ADesigner, APropCount)
        { }
    }

    /// <summary>
    /// TRtGradientSettingsEditor
    /// </summary>
    [TUnitNameAttribute("RtDesign")]
    public class TRtGradientSettingsEditor : TRtArrowSettingsEditor
    {
        /// <summary>
        /// Same pattern for gradients: prefill through the Gradient property, and Assign back on
        /// OK.
        /// </summary>
        public override void Edit()
        {
            TRtGradientSettings g;
            TGradientSettingsForm gf;

            object o = base.GetObjValue();
            if (o is TRtGradientSettings)
            {
                g = (TRtGradientSettings)o;
                gf = new TGradientSettingsForm(null);
                try
                {
                    gf.Gradient = g;
                    if (gf.ShowModal() == 1)
                    {
                        g.Assign(gf.Gradient);
                        this.Modified();
                    }
                }
                finally
                {
                    gf.Free();
                }
            }
        }

        public TRtGradientSettingsEditor(IDesigner ADesigner, int APropCount)
            : base(ADesigner, APropCount)
        { }
    }

    /// <summary>
    /// TRtSimpleLineSettingsEditor
    /// </summary>
    [TUnitNameAttribute("RtDesign")]
    public class TRtSimpleLineSettingsEditor : TRtArrowSettingsEditor
    {
        /// <summary>
        /// Same pattern for simple line settings; only a TRtSimpleLineSettings value is edited.
        /// </summary>
        public override void Edit()
        {
            TRtSimpleLineSettings g;
            TSimpleLinesettingsForm gf;
            object o = base.GetObjValue();
            if (o is TRtSimpleLineSettings)
            {
                g = (TRtSimpleLineSettings)o;
                gf = new TSimpleLinesettingsForm(null);
                try
                {
                    gf.LineSettings = g;
                    if (gf.ShowModal() == 1)
                    {
                        g.Assign(gf.LineSettings);
                        this.Modified();
                    }
                }
                finally
                {
                    gf.Free();
                }
            }
        }

        public TRtSimpleLineSettingsEditor(IDesigner ADesigner, int APropCount)
            : base(ADesigner, APropCount)
        { }
    }

    /// <summary>
    /// TRtLineSettingsEditor
    /// </summary>
    [TUnitNameAttribute("RtDesign")]
    public class TRtLineSettingsEditor : TRtArrowSettingsEditor
    {
        /// <summary>
        /// Same pattern for full line settings through the form's LineSettings.
        /// </summary>
        public override void Edit()
        {
            TRtLineSettings g;
            TLineSettingsForm gf;
            object o = base.GetObjValue();
            if (o is TRtLineSettings)
            {
                g = (TRtLineSettings)o;
                gf = new TLineSettingsForm(null);
                try
                {
                    gf.LineSettings = g;
                    if (gf.ShowModal() == 1)
                    {
                        g.Assign(gf.LineSettings);
                        this.Modified();
                    }
                }
                finally
                {
                    gf.Free();
                }
            }
        }

        public TRtLineSettingsEditor(IDesigner ADesigner, int APropCount)
            : base(ADesigner, APropCount)
        { }
    }

    /// <summary>
    /// TRtPointSymbolSettingsEditor
    /// </summary>
    [TUnitNameAttribute("RtDesign")]
    public class TRtPointSymbolSettingsEditor : TRtArrowSettingsEditor
    {
        /// <summary>
        /// Same pattern for point symbol settings; a non-matching value type leaves the method
        /// without opening a form.
        /// </summary>
        public override void Edit()
        {
            TRtPointSymbolSettings g;
            TPointSymbolSettingsForm gf;

            object o = base.GetObjValue();
            if (o is TRtPointSymbolSettings)
            {
                g = (TRtPointSymbolSettings)o;
                gf = new TPointSymbolSettingsForm(null);
                try
                {
                    gf.PointSymbolSettings = g;
                    if (gf.ShowModal() == 1)
                    {
                        g.Assign(gf.PointSymbolSettings);
                        this.Modified();
                    }
                }
                finally
                {
                    gf.Free();
                }
            }
        }

        public TRtPointSymbolSettingsEditor(IDesigner ADesigner, int APropCount)
            : base(ADesigner, APropCount)
        { }
    }

    /// <summary>
    /// TRtCaptionListEditor
    /// </summary>
    [TUnitNameAttribute("RtDesign")]
    public class TRtCaptionListEditor : TClassProperty
    {
        /// <summary>
        /// The inspector shows this fixed label instead of listing the captions.
        /// </summary>
        public override string GetValue()
        {
            string Result = "(TRtCaptions)";
            return Result;
        }



        /// <summary>
        /// Without paMultiSelect the editor is offered for a single selected component only.
        /// paReadOnly blocks typing in the inspector, so the list changes only through the dialog.
        /// </summary>
        public override TPropertyAttributes GetAttributes()
        {
            TPropertyAttributes Result = TPropertyAttributes.paDialog | TPropertyAttributes.paReadOnly;
            return Result;
        }

        /// <summary>
        /// Joins the caption list into one text with carriage-return separators and shows it in the
        /// list editor. On OK the text is split back into the list.
        /// </summary>
        public override void Edit()
        {
            string s = default;
            int i;
            int k;
            TStrings g;
            TStringListEditor lf;
            object o = base.GetObjValue();
            if (o is TStrings)
            {
                g = (TStrings)o;
                lf = new TStringListEditor(null);
                try
                {
                    // Font name, style and color come from a pie chart's or bars' LabelColor, or
                    // from an axis's NumbersColor. Any other owner keeps the dialog's defaults.
                    if (base.GetComponent(0) is TRtPieChart)
                    {
                        TRtPieChart PC = (TRtPieChart)base.GetComponent(0);
                        lf.CaptionEdit.Font.Name = PC.Font.Name;
                        lf.CaptionEdit.Font.Style = PC.Font.Style;
                        lf.CaptionEdit.Font.Color = RtGDI.Units.RtGDI.ARGBToTColor(PC.LabelColor);
                        lf.CaptionEdit.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGround(lf.CaptionEdit.Font.Color));
                    }
                    else if (base.GetComponent(0) is TRtBars)
                    {
                        TRtBars PC = (TRtBars)base.GetComponent(0);
                        lf.CaptionEdit.Font.Name = PC.Font.Name;
                        lf.CaptionEdit.Font.Style = PC.Font.Style;
                        lf.CaptionEdit.Font.Color = RtGDI.Units.RtGDI.ARGBToTColor(PC.LabelColor);
                        lf.CaptionEdit.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGround(lf.CaptionEdit.Font.Color));
                    }
                    else if (base.GetComponent(0) is TRtAxis)
                    {
                        TRtAxis PC = (TRtAxis)base.GetComponent(0);
                        lf.CaptionEdit.Font.Name = PC.Font.Name;
                        lf.CaptionEdit.Font.Style = PC.Font.Style;
                        lf.CaptionEdit.Font.Color = RtGDI.Units.RtGDI.ARGBToTColor(PC.NumbersColor);
                        lf.CaptionEdit.Color = RtGDI.Units.RtGDI.ARGBToTColor(RtGDI.Units.RtGDI.ContrastBackGround(lf.CaptionEdit.Font.Color));
                    }
                    // Example: a list of "Q1","Q2" becomes "Q1\rQ2". An empty list leaves the
                    // editor's caption as it was set by the form.
                    if (g.Count > 0)
                    {
                        lf.CaptionEdit.Caption = g[0];
                        int v = 1;
                        int u = g.Count - 1;
                        for (i = v; i <= u; i++)
                            lf.CaptionEdit.Caption = lf.CaptionEdit.Caption + "\r" + g[i];
                    }
                    // Cancel leaves the list untouched, because it is cleared only after OK.
                    if (lf.ShowModal() == 1)
                    {
                        // The list is rebuilt from scratch. k is the 1-based start of the current
                        // line in the caption.
                        g.Clear();
                        k = 1;
                        do
                        {
                            // PosEx returns the 1-based position of the next carriage return at or
                            // after k, or 0 when there is none. With 0, the rest of the text
                            // becomes the last line. Example: "A\rB\r" gives "A" (k=1, i=2), then
                            // "B" (k=3, i=4), then "" (k=5, i=0).
                            i = Borland.Vcl.Units.StrUtils.PosEx("\r", lf.CaptionEdit.Caption, k);
                            if (i == 0)
                                s = Borland.Delphi.Units.System.Copy(lf.CaptionEdit.Caption, k,
                                    (lf.CaptionEdit.Caption ?? "").Length);
                            else
                                s = Borland.Delphi.Units.System.Copy(lf.CaptionEdit.Caption, k, i - k);
                            g.Add(s);
                            // Moves past the separator. When i is 0 the loop ends, so this value
                            // is not used again.
                            k = i + 1;
                        } while (!(i == 0));
                        // Trailing empty lines, such as the "" from a final separator or from an
                        // empty caption, are removed. Empty lines in the middle are kept.
                        while ((g.Count > 0) && (g[g.Count - 1] == ""))
                            g.Delete(g.Count - 1);
                        this.Modified();
                    }
                }
                finally
                {
                    lf.Free();
                }
            }
        }
        public TRtCaptionListEditor(IDesigner ADesigner, int APropCount)
            : base(ADesigner, APropCount)
        { }
    }

    /// <summary>
    /// TRtNotSortedEnum
    /// </summary>
    [TUnitNameAttribute("RtDesign")]
    public class TRtNotSortedEnum : TEnumProperty
    {
        /// <summary>
        /// Value list in declared order, since paSortList is absent. Multi-select and revert are
        /// allowed.
        /// </summary>
        public override TPropertyAttributes GetAttributes()
        {
            TPropertyAttributes Result = TPropertyAttributes.paMultiSelect | TPropertyAttributes.paValueList |
                                         TPropertyAttributes.paRevertable;
            return Result;
        }



        public TRtNotSortedEnum(IDesigner ADesigner, int APropCount)
            : base(ADesigner, APropCount)
        { }
    }

    /// <summary>
    /// TRtMasterAxisProperty
    /// </summary>
    [TUnitNameAttribute("RtDesign")]
    public class TRtMasterAxisProperty : TComponentProperty
    {
        /// <summary>
        /// Holds the inspector's callback only while GetValues runs; it is null at all other times.
        /// </summary>
        internal TGetStrProc FGetValuesStrProc;
        /// <summary>
        /// Lists a name only if it is another horizontal-or-vertical match for the selected axis
        /// and is not itself a slave axis. A name that does not resolve to a component, and the
        /// selected axis itself, are skipped.
        /// </summary>
        internal void IsAAxis(string S)
        {
            Component C = ((IDesigner60)base.Designer).GetComponent(S);
            MarshalByRefObject Comp1 = base.GetComponent(0);

            if (FGetValuesStrProc != null && !object.Equals(C, Comp1) && C != null && C is TRtAxis && Comp1 is TRtAxis &&
                ((TRtAxis)C).Horizontal == ((TRtAxis)Comp1).Horizontal && !((TRtAxis)C).IsSlaveAxis)
                FGetValuesStrProc(S);
        }

        /// <summary>
        /// Always read-only, so an axis can be picked only from the filtered list. Sub-properties
        /// are added only when references may expand, a reference is set, and all selected
        /// components share it.
        /// </summary>
        public override TPropertyAttributes GetAttributes()
        {
            TPropertyAttributes Result = 0;
            Result = Result | TPropertyAttributes.paReadOnly | TPropertyAttributes.paValueList;
            if (DesignIntf.GReferenceExpandable && GetComponentReference() != null && AllEqual())
                Result = Result | TPropertyAttributes.paSubProperties | TPropertyAttributes.paVolatileSubProperties;
            return Result;
        }

        /// <summary>
        /// The field must be set before GetComponentNames runs, because the designer calls IsAAxis
        /// for every component of the property's type. IsAAxis then passes matches to Proc.
        /// </summary>
        public override void GetValues(TGetStrProc Proc)
        {
            FGetValuesStrProc = Proc;
            try
            {
                ((IDesigner60)base.Designer).GetComponentNames(TypInfo.GetTypeData(this.GetPropType()), IsAAxis);
            }
            finally
            {
                // Clearing the field in finally means a later stray call to IsAAxis forwards
                // nothing, even if enumeration threw.
                FGetValuesStrProc = null;
            }
        }

        public TRtMasterAxisProperty(IDesigner ADesigner, int APropCount)
            : base(ADesigner, APropCount)
        { }
    }

    /// <summary>
    /// TRtXAxisProperty
    /// </summary>
    [TUnitNameAttribute("RtDesign")]
    public class TRtXAxisProperty : TComponentProperty
    {
        /// <summary>
        /// Holds Proc only for the duration of GetValues; the null check in IsAXAxis relies on
        /// this.
        /// </summary>
        internal TGetStrProc FGetValuesStrProc;
        /// <summary>
        /// Offers horizontal axes. When a chart context is known, only axes whose parent has the
        /// same Left and Width as that chart are offered. Example: chart Left 10, Width 300 matches
        /// an axis parent at 10/300 but not at 10/310.
        /// </summary>
        internal void IsAXAxis(string S)
        {
            Component Axs;
            TControl Prnt;

            MarshalByRefObject Comp1 = GetComponent(0);
            Axs = ((IDesigner60)base.Designer).GetComponent(S);

            // With a chart as the selected component, the chart itself is the reference. With a
            // movable item, its Parent is used; that check comes second and replaces the first.
            Prnt = null;
            if (Comp1 is TRtGraph2D)
                Prnt = (TRtGraph2D)Comp1;

            if (Comp1 is TRtMovable)
                Prnt = ((TRtMovable)Comp1).Parent;

            // A movable item with no Parent leaves Prnt null and falls back to listing every
            // horizontal axis.
            if (Prnt != null)
            {
                if (FGetValuesStrProc != null && Axs != null && Axs is TRtAxis && ((TRtAxis)Axs).Horizontal &&
                    Prnt.Left == ((TRtAxis)Axs).Parent.Left && Prnt.Width == ((TRtAxis)Axs).Parent.Width)
                    FGetValuesStrProc(S);
            }
            else if (FGetValuesStrProc != null && Axs != null && Axs is TRtAxis && ((TRtAxis)Axs).Horizontal)
                FGetValuesStrProc(S);
        }

        /// <summary>
        /// Same callback pattern as the master-axis property, with IsAXAxis as the filter.
        /// </summary>
        public override void GetValues(TGetStrProc Proc)
        {
            FGetValuesStrProc = Proc;
            try
            {
                ((IDesigner60)base.Designer).GetComponentNames(TypInfo.GetTypeData(this.GetPropType()), IsAXAxis);
            }
            finally
            {
                FGetValuesStrProc = null;
            }
        }

        public TRtXAxisProperty(IDesigner ADesigner, int APropCount)
            : base(ADesigner, APropCount)
        { }
    }

    /// <summary>
    /// TRtYAxisProperty
    /// </summary>
    [TUnitNameAttribute("RtDesign")]
    public class TRtYAxisProperty : TComponentProperty
    {
        /// <summary>
        /// Callback store, valid only inside GetValues.
        /// </summary>
        internal TGetStrProc FGetValuesStrProc;
        /// <summary>
        /// Offers vertical axes. When a chart context is known, only axes whose parent is that
        /// exact chart object are offered, which is stricter than the X filter's position and width
        /// comparison.
        /// </summary>
        internal void IsAYAxis(string S)
        {
            Component Axs;
            MarshalByRefObject Comp1 = GetComponent(0);
            Axs = ((IDesigner60)base.Designer).GetComponent(S);
            TControl Prnt = null;

            if (Comp1 is TRtGraph2D)
                Prnt = (TRtGraph2D)Comp1;

            if (Comp1 is TRtMovable)
                Prnt = ((TRtMovable)Comp1).Parent;

            // Without a chart context, every vertical axis component is listed.
            if (Prnt != null)
            {
                if (FGetValuesStrProc != null && Axs != null && Axs is TRtAxis && !((TRtAxis)Axs).Horizontal &&
                    Object.Equals(Prnt, ((TRtAxis)Axs).Parent))
                    FGetValuesStrProc(S);
            }
            else if (FGetValuesStrProc != null && Axs != null && Axs is TRtAxis && !((TRtAxis)Axs).Horizontal)
                FGetValuesStrProc(S);
        }

        /// <summary>
        /// Sets the callback, lets the designer enumerate through IsAYAxis, and clears the callback
        /// in finally.
        /// </summary>
        public override void GetValues(TGetStrProc Proc)
        {
            FGetValuesStrProc = Proc;
            try
            {
                ((IDesigner60)base.Designer).GetComponentNames(TypInfo.GetTypeData(this.GetPropType()), IsAYAxis);
            }
            finally
            {
                FGetValuesStrProc = null;
            }
        }

        public TRtYAxisProperty(IDesigner ADesigner, int APropCount)
            : base(ADesigner, APropCount)
        { }
    }
}
