// Stand-in for the Borland runtime (VCL.NET Types unit): rectangles, points, shift states.
using global::System;

namespace Borland.Vcl
{
    public struct TPoint
    {
        public int X, Y;
        public TPoint(int X, int Y) { this.X = X; this.Y = Y; }
        public static implicit operator global::System.Drawing.Point(TPoint P) => new global::System.Drawing.Point(P.X, P.Y);
        public static implicit operator TPoint(global::System.Drawing.Point P) => new TPoint(P.X, P.Y);
    }

    public struct TSmallPoint
    {
        public short X, Y;
        public TSmallPoint(short X, short Y) { this.X = X; this.Y = Y; }
    }

    public struct TRect
    {
        public int Left, Top, Right, Bottom;
        public TRect(int Left, int Top, int Right, int Bottom) { this.Left = Left; this.Top = Top; this.Right = Right; this.Bottom = Bottom; }
        public TPoint TopLeft { get => new TPoint(Left, Top); set { Left = value.X; Top = value.Y; } }
        public TPoint BottomRight { get => new TPoint(Right, Bottom); set { Right = value.X; Bottom = value.Y; } }
        public int Width => Right - Left;
        public int Height => Bottom - Top;
        public static implicit operator global::System.Drawing.Rectangle(TRect R) => global::System.Drawing.Rectangle.FromLTRB(R.Left, R.Top, R.Right, R.Bottom);
        public static implicit operator TRect(global::System.Drawing.Rectangle R) => new TRect(R.Left, R.Top, R.Right, R.Bottom);
    }

    /// <summary>
    /// A bit-flag enum in place of Delphi's set of TShiftState, so membership is tested with &amp;
    /// and sets are joined with |.
    /// </summary>
    [Flags]
    public enum TShiftState : byte { ssShift = 1, ssAlt = 2, ssCtrl = 4, ssLeft = 8, ssRight = 16, ssMiddle = 32, ssDouble = 64 }

    [AttributeUsage(AttributeTargets.All)] public sealed class ExtendedAttribute : Attribute { }
}
