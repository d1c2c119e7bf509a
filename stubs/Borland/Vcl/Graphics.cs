// Stand-in for the Borland runtime (VCL.NET Graphics unit): the TColor type.
using global::System;

namespace Borland.Vcl
{
    /// <summary>
    /// A colour as VCL keeps it: $00BBGGRR for an RGB colour, or clSystemColor ($FF000000) plus a
    /// Windows COLOR_* index for a system colour.
    /// </summary>
    public enum TColor : int
    {
        clWhite = 0xFFFFFF,
        clHighlight = unchecked((int)0xFF00000D),
        clHighlightText = unchecked((int)0xFF00000E),
    }
}
