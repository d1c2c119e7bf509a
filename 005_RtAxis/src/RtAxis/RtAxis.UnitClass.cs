/*
 * Holds the static state of the RtAxis unit. The static constructor fills three three-entry step
 * tables, clears a shared flag, forces the static constructors of the units it depends on to run
 * in a fixed order, and then calls InitializeUnit. A nested holder declares one private static
 * field for each type the unit defines.
 */
using System;
using System.Drawing;
using Borland.Vcl;
using RtStyles.Units;
using RtVectors.Units;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using System.Runtime.CompilerServices;
using RtRichLabel.Units;
using RtGDI.Units;
using RtDateTime.Units;

namespace RtAxis
{
    namespace Units
    {
    /// <summary>
    /// [Unit RtAxis] stores all methods, variables, etc of the delphi unit.
    /// </summary>
    public sealed class RtAxis
    {
        /// <summary>
        /// Entries in the three tables line up by index. At each index the minor value is no larger
        /// than the major value, and the major value is no larger than the label value. For
        /// example, index 2 gives 0.2, 0.1 and 0.02.
        /// </summary>
        internal static double[] cLabelParts;
        internal static double[] cMajorParts;
        internal static double[] cMinorParts;
        /// <summary>
        /// Being static, this one flag is shared by every user of the class rather than kept per
        /// instance.
        /// </summary>
        internal static bool FCalculating;

        /// <summary>
        /// Runs once, on first access to any static member of RtAxis, so the tables are set before
        /// any code can read them.
        /// </summary>
        static RtAxis()
        {
            cLabelParts = new double[] { 1d, 0.5, 0.2 };
            cMajorParts = new double[] { 0.5, 0.5, 0.1 };
            cMinorParts = new double[] { 0.1, 0.1, 0.02 };
            FCalculating = false;
            // RunClassConstructor runs each listed type's static constructor if it has not run
            // yet, and does nothing otherwise. The calls finish in the order written. If one of
            // those constructors throws, the runtime raises a TypeInitializationException and the
            // remaining lines here do not run.
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(RtRichLabel.Units.RtRichLabel).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(RtStyles.Units.RtStyles).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(RtGDI.Units.RtGDI).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(RtVectors.Units.RtVectors).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(RtDateTime.Units.RtDateTime).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.IniFiles).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(RtUndoStack.Units.RtUndoStack).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.DBCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StrUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(RtMath.Units.RtMath).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(RtGraph2D.Units.RtGraph2D).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(RtSeries.Units.RtSeries).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(RtLegend.Units.RtLegend).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(RtBars.Units.RtBars).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(RtMarkers.Units.RtMarkers).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(RtLocalize.Units.RtLocalize).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.DateUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(RtFunctionSeries.Units.RtFunctionSeries).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(RtStringFunctions.Units.RtStringFunctions).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(RtIO.Units.RtIO).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(RtArrows.Units.RtArrows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(RtBubbles.Units.RtBubbles).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(RtOHLC.Units.RtOHLC).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            // Called only after every dependency above has been initialised.
            InitializeUnit();
        }

        /// <summary>
        /// The body is empty, so the call has no effect of its own. Because it is public and
        /// static, any outside call to it first triggers the static constructor, which gives
        /// callers a way to force the unit's initialisation.
        /// </summary>
        public static void InitializeUnit()
        {
        }

        /// <summary>
        /// Each field's name matches its own type. Warning 169, the unused-field warning, is
        /// switched off around the declarations.
        /// </summary>
        private static class UnitTypes
        {
#pragma warning disable 169
            private static TRtMajorGridMode TRtMajorGridMode;
            private static TRtAxisPosition TRtAxisPosition;
            private static TRtAxisScaling TRtAxisScaling;
            private static TRtAxisEnd TRtAxisEnd;
            private static TRtAxisEndRounding TRtAxisEndRounding;
            private static TRtScaleLabelEventArgs TRtScaleLabelEventArgs;
            private static TRtScaleLabelEventHandler TRtScaleLabelEventHandler;
            private static TRtDtRegion TRtDtRegion;
            private static TRtDtParameters TRtDtParameters;
            private static TRtSecParameters TRtSecParameters;
            private static TRtAxis TRtAxis;
#pragma warning restore 169
        }
    } /*RtAxis*/
}
}
