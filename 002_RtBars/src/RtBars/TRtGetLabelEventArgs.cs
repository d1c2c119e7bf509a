/*
 * Pairs a caption string with an integer index, carrying no behavior.
 */
using System;

using Borland.Vcl;
using RtVectors;

namespace RtBars
{
    public struct TRtGetLabelEventArgs
    {
        public System.String Caption;
        public System.Int32 Index;
    }
}
