// Stand-in for the Borland runtime (Delphi for .NET RTL): TObject's members, reached through
// TObjectHelper, and the class reference (metaclass) base the compiler emits for every class.
using global::System;
using global::System.Reflection;

namespace Borland.Delphi
{
    /// <summary>TClass: a class reference. Subclasses set FInstanceTypeHandle and FClassParent. The
    /// compiler-named metaclass base below derives from it, so every metaclass the code declares is a
    /// TClass and goes where Delphi takes one (RegisterComponents' array, for one).</summary>
    public class TClass
    {
        protected RuntimeTypeHandle FInstanceTypeHandle;
        protected __na21253d601aa31a4612b438b FClassParent;

        public Type InstanceType => Type.GetTypeFromHandle(FInstanceTypeHandle);
        public __na21253d601aa31a4612b438b ClassParent => FClassParent;

        /// <summary>The virtual constructor: makes an instance of the referenced class.</summary>
        public virtual object __n44d8890f883820620ec58307() => Activator.CreateInstance(InstanceType, true);

        public static __na21253d601aa31a4612b438b FromType(Type T)
        {
            var m = new __na21253d601aa31a4612b438b();
            m.FInstanceTypeHandle = T.TypeHandle;
            if (T.BaseType != null && T.BaseType != typeof(object)) m.FClassParent = FromType(T.BaseType);
            return m;
        }

        public static explicit operator TClass(Type T) => FromType(T);
    }

    /// <summary>The metaclass base the compiler emits for every class.</summary>
    public class __na21253d601aa31a4612b438b : TClass { }

    public delegate void _FinalizeHandler();

    public static class TObjectHelper
    {
        public static void Free(object Self)
        {
            if (Self is IDisposable d) d.Dispose();
        }

        static Type TypeOf(object o) => o is TClass c ? c.InstanceType : o?.GetType();

        public static __na21253d601aa31a4612b438b ClassType(object Self) => __na21253d601aa31a4612b438b.FromType(Self.GetType());
        public static string ClassName(object Self) => TypeOf(Self).Name;
        public static bool ClassNameIs(object Self, string Name) => string.Equals(TypeOf(Self).Name, Name, StringComparison.OrdinalIgnoreCase);
        public static __na21253d601aa31a4612b438b ClassParent(object Self)
        {
            if (Self is TClass c && c.ClassParent != null) return c.ClassParent;
            var b = TypeOf(Self).BaseType;
            return b == null ? null : __na21253d601aa31a4612b438b.FromType(b);
        }
        public static Type ClassInfo(object Self) => TypeOf(Self);
        public static bool InheritsFrom(object Self, object AClass) => TypeOf(AClass).IsAssignableFrom(TypeOf(Self));
        public static MemberInfo MethodAddress(object Self, string Name) =>
            TypeOf(Self).GetMethod(Name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.IgnoreCase);
        public static string MethodName(object Self, MemberInfo Address) => Address?.Name ?? "";
        public static object FieldAddress(object Self, string Name) =>
            Self.GetType().GetField(Name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase)?.GetValue(Self);

        /// <summary>Sends a message record to the object's method marked with its message number.</summary>
        public static void Dispatch(object Self, ref object Message)
        {
            int msg = Message is Borland.Vcl.TMessage m ? m.Msg : 0;
            for (var t = Self.GetType(); t != null; t = t.BaseType)
                foreach (var mi in t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    var a = mi.GetCustomAttribute<MessageMethodAttribute>();
                    if (a == null || a.Msg != msg) continue;
                    var args = new object[] { Message };
                    mi.Invoke(Self, args);
                    Message = args[0];
                    return;
                }
        }
    }
}
