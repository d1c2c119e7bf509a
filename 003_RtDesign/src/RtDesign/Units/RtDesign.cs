// Unit class of RtDesign (missing from the parts): its static setup runs the units the editors use,
// and RegisterEditors registers the component and property editors of RtDesign, which no code of
// the parts registers; RtRegisterTools2DComponents.Register calls it beside the palette registration.
using System;
using System.Linq;
using Borland.Vcl;
using Borland.Vcl.Design.Units;

namespace RtDesign.Units
{
    public sealed class RtDesign
    {
        static RtDesign()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignIntf).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtGraph2D.Units.RtGraph2D).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtStyles.Units.RtStyles).TypeHandle);
            Initialize();
        }
        public static void Initialize() { }

        static void Prop(Type PropertyType, Type ComponentClass, string Name, Type Editor) => DesignIntf.RegisterPropertyEditor(PropertyType, ComponentClass, Name, Editor);

        public static void RegisterEditors()
        {
            DesignIntf.RegisterComponentEditor(typeof(RtGraph2D.TRtGraph2D), typeof(TRtGraphEditor));
            DesignIntf.RegisterComponentEditor(typeof(RtAxis.TRtAxis), typeof(TRtAxisEditor));
            DesignIntf.RegisterComponentEditor(typeof(RtLegend.TRtLegend), typeof(TRtLegendEditor));
            DesignIntf.RegisterComponentEditor(typeof(RtSeries.TRtSeries), typeof(TRtSeriesEditor));
            DesignIntf.RegisterComponentEditor(typeof(RtPieDonut.TRtPieChart), typeof(TRtPieChartEditor));
            DesignIntf.RegisterComponentEditor(typeof(RtPieLegend.TRtPieLegend), typeof(TRtPieLegendEditor));
            DesignIntf.RegisterComponentEditor(typeof(RtPieDonut.TRtFillPalette), typeof(TRtFillPaletteEditor));
            DesignIntf.RegisterComponentEditor(typeof(RtVectors.TRtCustomDoubleVector), typeof(TRtVectorsEditor));

            foreach (var c in new[] { typeof(RtRichLabel.TRtRichLabel), typeof(RtAxis.TRtAxis), typeof(RtGraph2D.TRtGraph2D), typeof(RtLegend.TRtLegend), typeof(RtMarkers.TRtCrossHair), typeof(RtMarkers.TRtLabelWithArrowMarker) })
                Prop(typeof(string), c, "Caption", typeof(TRtRichCaptionEditor));
            // The library's enums list in their declared order; the enums with an editor of their own are registered below.
            foreach (var t in typeof(RtAxis.TRtAxis).Assembly.GetExportedTypes()) if (t.IsEnum && !t.IsDefined(typeof(FlagsAttribute), false)) Prop(t, null, "", typeof(TRtNotSortedEnum));
            Prop(typeof(RtRichLabel.TRtContentAlignment), null, "", typeof(TRtContentAlignmentEditor));
            Prop(typeof(RtStyles.TRtSimpleLineSettings), null, "", typeof(TRtSimpleLineSettingsEditor));
            Prop(typeof(RtStyles.TRtLineSettings), null, "", typeof(TRtLineSettingsEditor));
            Prop(typeof(RtStyles.TRtArrowSettings), null, "", typeof(TRtArrowSettingsEditor));
            Prop(typeof(RtStyles.TRtAxisArrowPoint), null, "", typeof(TRtAxisArrowEditor));
            Prop(typeof(RtStyles.TRtAreaSettings), null, "", typeof(TRtAreaSettingsEditor));
            Prop(typeof(RtStyles.TRtGradientSettings), null, "", typeof(TRtGradientSettingsEditor));
            Prop(typeof(RtStyles.TRtPointSymbolSettings), null, "", typeof(TRtPointSymbolSettingsEditor));
            foreach (var n in new[] { "Captions", "Rubrics" }) Prop(typeof(TStrings), null, n, typeof(TRtCaptionListEditor));
            Prop(typeof(TStrings), typeof(RtLegend.TRtLegend), "ItemsOrderList", typeof(TRtLegendOrderPropEditor));
            Prop(typeof(RtPropertyLink.TRtPropertyLinks), null, "", typeof(TRtPropLinkEditor));
            Prop(typeof(RtAxis.TRtAxis), null, "MasterAxis", typeof(TRtMasterAxisProperty));
            Prop(typeof(RtAxis.TRtAxis), null, "XAxis", typeof(TRtXAxisProperty));
            Prop(typeof(RtAxis.TRtAxis), null, "YAxis", typeof(TRtYAxisProperty));
            Prop(typeof(RtVectors.TRtCustomDoubleVector), null, "", typeof(TRtDoubleVectorProperty));
            Prop(typeof(RtRichLabel.TRtFont), null, "", typeof(TRtFontProperty));
            Prop(typeof(double[]), null, "", typeof(TRtVariablesPropEditor));
            Prop(typeof(RtPieDonut.TRtFillPalette), null, "", typeof(TRtFilPalettePropertyEditor));
            // The ARGB colours, whatever their name (the VCL's own Color is a TColor, not one of these): the library's int ...Color properties.
            foreach (var n in typeof(RtAxis.TRtAxis).Assembly.GetExportedTypes().SelectMany(t => t.GetProperties()).Where(p => p.PropertyType == typeof(int) && p.Name.EndsWith("Color")).Select(p => p.Name).Distinct())
                Prop(typeof(int), null, n, typeof(TRtColorEditor));
            Prop(typeof(System.Drawing.Drawing2D.DashStyle), null, "", typeof(TRtDashStyleEditor));
            Prop(typeof(RtGDI.TRtAreaStyle), null, "", typeof(TRtAreaStyleEditor));
            foreach (var n in new[] { "Start", "Stop" }) Prop(typeof(double), typeof(RtAxis.TRtAxis), n, typeof(TRtRealOrDateTimeProperty));
            Prop(typeof(double), typeof(RtFloatEdit.TRtDoubleEdit), "Value", typeof(TRtRealOrDateTimeProperty));
            // Spans: an axis' moving slit (a time span on a date-time axis), a double edit's limits (time spans with AsTimeSpan).
            foreach (var n in new[] { "MovingSlitWidth", "MovingSlitIncrement" }) Prop(typeof(double), typeof(RtAxis.TRtAxis), n, typeof(TRtRealOrTimeSpanProperty));
            foreach (var n in new[] { "MinValue", "MaxValue" }) Prop(typeof(double), typeof(RtFloatEdit.TRtDoubleEdit), n, typeof(TRtRealOrTimeSpanProperty));
            // The up-down's reals: a double edit of the three kinds (TRtRealFieldType) that publishes no kind, so plain reals.
            Prop(typeof(double), typeof(RtFloatEdit.TRtNumericUpDn), "", typeof(TRtReal3StateProperty));
            foreach (var n in new[] { "MergeLegendItemWith", "DrawBandTo" }) Prop(typeof(RtSeries.TRtSeries), null, n, typeof(TRtNotMeComponentsProperty));
            foreach (var n in new[] { "RubricsField", "CaptionsField" }) Prop(typeof(string), null, n, typeof(TRtFieldProperty));
            Prop(typeof(string), typeof(RtVectors.TRtDoubleVector), "DataField", typeof(TRtNumberFieldProperty));
            // The gradient frame's gradient, picked among the graphs' gradients; the frame keeps it out of the inspector ([Browsable(false)]).
            Prop(typeof(RtStyles.TRtGradientSettings), typeof(RtGradientFrm.TRtGradientFrame), "Gradient", typeof(TRtGradFramePropEditor));
        }
    }
}
