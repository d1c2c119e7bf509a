/*
 * Small value records used when labelling axes: date/time label settings, seconds label settings,
 * and the value and caption for one scale label. Each static constructor runs the RtAxis unit's
 * class constructor first, so that unit is set up before any of these records is used.
 */
namespace RtAxis
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    public struct TRtDtParameters
    {
        public TRtDtRegion MajorRgn;
        public TRtDtRegion MinorRgn;
        public System.Int32 Increment;
        public System.Int32 MajorMod;
        public System.Int32 LabelMod;
        public System.String Format;
        static TRtDtParameters()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtAxis.Units.RtAxis).TypeHandle);
        }
    }
    
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    public struct TRtSecParameters
    {
        public TRtDtRegion Rgn;
        public System.Int32 Exponent;
        public RtDateTime.Units.RtDateTime.TRtSecondsFormatRange Format;
        static TRtSecParameters()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtAxis.Units.RtAxis).TypeHandle);
        }
    }
    
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    public struct TRtScaleLabelEventArgs
    {
        /// <summary>
        /// Holds the scale value being labelled, paired with Caption, the text for that label.
        /// </summary>
        public System.Double Value;
        public System.String Caption;
        static TRtScaleLabelEventArgs()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtAxis.Units.RtAxis).TypeHandle);
        }
    }
}
