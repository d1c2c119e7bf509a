// Stand-in for the Borland runtime (Delphi for .NET RTL and VCL.NET SysUtils): exception classes
// with their class references, and ExceptionHelper.
using global::System;

namespace Borland.Delphi
{
    public class ERangeError : ArgumentOutOfRangeException
    {
        public ERangeError(string Msg) : base(null, Msg) { }
        public override string Message => base.Message.Split(new[] { Environment.NewLine }, StringSplitOptions.None)[0];

        public class __n05be4d7d19d6522e3c655bc3 : __na21253d601aa31a4612b438b
        {
            public static readonly __n05be4d7d19d6522e3c655bc3 __nb235c1e93c71e7796b98d39c = new __n05be4d7d19d6522e3c655bc3();
            public __n05be4d7d19d6522e3c655bc3() { FInstanceTypeHandle = typeof(ERangeError).TypeHandle; }
        }
        public static __na21253d601aa31a4612b438b Instance => __n05be4d7d19d6522e3c655bc3.__nb235c1e93c71e7796b98d39c;
        public static class InternalType { public static __na21253d601aa31a4612b438b Get() => Instance; }
    }
}

namespace Borland.Vcl
{
    /// <summary>An error the processor reported (access violation, arithmetic fault).</summary>
    public class EExternal : Exception { public EExternal(string Msg) : base(Msg) { } }
    public class EMethodNotFound : Exception { public EMethodNotFound(string Msg) : base(Msg) { } }

    public static class ExceptionHelper
    {
        /// <summary>An exception of the referenced class with the formatted message.</summary>
        public static Exception CreateFmt(Borland.Delphi.TClass AClass, string Msg, object[] Args)
        {
            string text = Units.SysUtils.Format(Msg ?? "", Args ?? new object[0]);
            return (Exception)Activator.CreateInstance(AClass.InstanceType, text);
        }
        public static Exception CreateFmt(Type AClass, string Msg, object[] Args) => CreateFmt(Borland.Delphi.__na21253d601aa31a4612b438b.FromType(AClass), Msg, Args);
    }
}
