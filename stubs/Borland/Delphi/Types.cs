// Stand-in for the Borland runtime (Delphi for .NET RTL): basic value types.
using global::System;

namespace Borland.Delphi
{
    /// <summary>A date and time as days since 30 December 1899, the fraction being the time of day.</summary>
    public struct TDateTime : IComparable
    {
        public double Value;
        public TDateTime(double Value) { this.Value = Value; }
        public static implicit operator double(TDateTime D) => D.Value;
        public static implicit operator TDateTime(double D) => new TDateTime(D);
        public int CompareTo(object obj) => Value.CompareTo(obj is TDateTime d ? d.Value : Convert.ToDouble(obj));
        public override string ToString() => Borland.Vcl.Units.SysUtils.DateTimeToStr(this);
    }

    /// <summary>Delphi's LongBool as a 32-bit value.</summary>
    public struct LongBool
    {
        public int Value;
        public static implicit operator bool(LongBool B) => B.Value != 0;
        public static implicit operator LongBool(bool B) => new LongBool { Value = B ? -1 : 0 };
    }
}


namespace Borland.Delphi.Classes
{
    /// <summary>Marks the namespace, which the code imports, as present in this assembly.</summary>
    public static class NamespaceMarker { }
}
