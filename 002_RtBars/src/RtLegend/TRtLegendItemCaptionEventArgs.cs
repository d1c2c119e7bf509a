/*
 * Pairs a caption string with an integer index as a plain value type.
 */
namespace RtLegend {
using System;
using Borland.Vcl;


[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
[Borland.Delphi.TUnitNameAttribute("RtLegend")]
public struct TRtLegendItemCaptionEventArgs
{

    static TRtLegendItemCaptionEventArgs()
    {
        // Makes the RtLegend unit's class constructor run, if it has not already, whenever this
        // struct's static constructor fires.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtLegend.Units.RtLegend).TypeHandle);
	}
    
    public string Caption;
    public int Index;
}

}
