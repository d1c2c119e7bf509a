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
