// Stand-in for the Borland runtime (VCL.NET Messages unit): message records as classes.
using global::System;

namespace Borland.Vcl
{
    public class TMessage
    {
        public int Msg;
        public IntPtr WParam, LParam;
        public int Result;
        public TMessage() { }
        public TMessage(int Msg) { this.Msg = Msg; }
    }
}

namespace Borland.Vcl
{

    /// <summary>WM_ERASEBKGND: the device context to erase.</summary>
    public class TWMEraseBkgnd : TMessage { public IntPtr DC; public TWMEraseBkgnd() : base(20) { } }

    /// <summary>A message that carries a point (CM_HITTEST and the mouse messages).</summary>
    public class TWMPosition : TMessage
    {
        public short XPos, YPos;
        public TWMPosition() { }
        public TWMPosition(int Msg, int X, int Y) : base(Msg) { XPos = (short)X; YPos = (short)Y; }
        public TSmallPoint Pos { get => new TSmallPoint(XPos, YPos); set { XPos = value.X; YPos = value.Y; } }
    }

    /// <summary>The VCL's control message numbers.</summary>
    public static class MessageConst
    {
        public const int CM_BASE = 0xB000;
        public const int CM_HITTEST = CM_BASE + 10;
        public const int CM_VISIBLECHANGED = CM_BASE + 11;
        public const int CM_MOUSEENTER = CM_BASE + 19;
        public const int CM_MOUSELEAVE = CM_BASE + 20;
    }
}
