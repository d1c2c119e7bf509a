/*
 * Pairs a transformed double value with the integer index it belongs to.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace RtSeries
{
    [StructLayout(LayoutKind.Auto)]
    public struct TRtTransformEventArgs
    {
        public double Value;
        public int Index;
    }
}
