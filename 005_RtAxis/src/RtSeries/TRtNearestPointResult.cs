/*
 * Plain value holder grouping a found flag, a float distance, an index, two double coordinates and
 * a PointF; auto layout lets the runtime order its fields.
 */
namespace RtSeries {
    using System;
    using System.Drawing;
    using Borland.Delphi;

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    public struct TRtNearestPointResult
    {
        public bool Found;
        public float Distance;
        public int Index;
        public System.Double X;
        public System.Double Y;
        public PointF ThePoint;
    }
}
