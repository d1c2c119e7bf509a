// Stand-in for the Borland runtime (VCL.NET TypInfo unit and AppEvnts): run-time type information
// over reflection, and the application's idle event.
using global::System;
using global::System.ComponentModel;
using global::System.Reflection;
using WF = global::System.Windows.Forms;

namespace Borland.Vcl
{
    public enum TTypeKind { tkUnknown, tkInteger, tkChar, tkEnumeration, tkFloat, tkString, tkSet, tkClass, tkMethod, tkWChar, tkLString, tkWString, tkVariant, tkArray, tkRecord, tkInterface, tkInt64, tkDynArray }
    [Flags] public enum TTypeKinds { }

    /// <summary>TPersistent's overridable methods under their declared name.</summary>
    public interface IPersistentProperty
    {
        void AssignTo(MarshalByRefObject Dest);
        void DefineProperties(TFiler Filer);
        MarshalByRefObject GetOwner();
    }

    public static class TPropInfoHelper
    {
        public static Type PropType(MemberInfo PropInfo) => PropInfo is PropertyInfo p ? p.PropertyType : PropInfo is FieldInfo f ? f.FieldType : typeof(void);
    }

    public static class TTypeInfoHelper
    {
        /// <summary>The Delphi kind of a type: strings are wide strings here, as in .NET.</summary>
        public static TTypeKind Kind(Type T)
        {
            if (T == null) return TTypeKind.tkUnknown;
            if (T.IsEnum) return T.IsDefined(typeof(FlagsAttribute), false) ? TTypeKind.tkSet : TTypeKind.tkEnumeration;
            if (T == typeof(bool)) return TTypeKind.tkEnumeration;
            if (T == typeof(long) || T == typeof(ulong)) return TTypeKind.tkInt64;
            if (T == typeof(char)) return TTypeKind.tkWChar;
            if (T.IsPrimitive && (T == typeof(float) || T == typeof(double))) return TTypeKind.tkFloat;
            if (T == typeof(decimal)) return TTypeKind.tkFloat;
            if (T.IsPrimitive) return TTypeKind.tkInteger;
            if (T == typeof(string)) return TTypeKind.tkWString;
            if (typeof(Delegate).IsAssignableFrom(T)) return TTypeKind.tkMethod;
            if (T.IsArray) return TTypeKind.tkDynArray;
            if (T.IsInterface) return TTypeKind.tkInterface;
            if (T.IsValueType) return TTypeKind.tkRecord;
            return TTypeKind.tkClass;
        }
    }

    public delegate void TIdleEvent(object Sender, ref bool Done);

    /// <summary>Hands the application's idle moments to OnIdle.</summary>
    public class TApplicationEvents : Component
    {
        public TIdleEvent OnIdle;
        public TApplicationEvents(Component AOwner) { TComponentHelper.Create(this, AOwner); WF.Application.Idle += Idle; }
        /// <summary>
        /// Whatever the handler sets Done to is dropped; in VCL, Done left false makes the
        /// application call OnIdle again without waiting for a message.
        /// </summary>
        void Idle(object s, EventArgs e) { bool done = true; OnIdle?.Invoke(this, ref done); }
        protected override void Dispose(bool disposing) { WF.Application.Idle -= Idle; base.Dispose(disposing); }
        public void Free() => Dispose();
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class TypInfo
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase;
        /// <summary>The published property of that name, nil where there is none.</summary>
        public static MemberInfo GetPropInfo(object Instance, string PropName, TTypeKinds AKinds)
        {
            // AKinds is not consulted, where Delphi returns nil when the property's kind is
            // outside a non-empty AKinds; non-public properties are found too, not only published
            // ones.
            if (Instance == null || string.IsNullOrEmpty(PropName)) return null;
            for (var t = Instance.GetType(); t != null; t = t.BaseType)
            {
                var p = t.GetProperty(PropName, Any | BindingFlags.DeclaredOnly);
                if (p != null && p.GetIndexParameters().Length == 0) return p;
            }
            return null;
        }
        static object Value(object Instance, MemberInfo PropInfo) => PropInfo is PropertyInfo p ? p.GetValue(Instance) : ((FieldInfo)PropInfo).GetValue(Instance);
        public static long GetOrdProp(object Instance, MemberInfo PropInfo) { var v = Value(Instance, PropInfo); return v is bool b ? (b ? 1 : 0) : Convert.ToInt64(v); }
        public static double GetFloatProp(object Instance, MemberInfo PropInfo) => Convert.ToDouble(Value(Instance, PropInfo));
        public static string GetStrProp(object Instance, MemberInfo PropInfo) => Convert.ToString(Value(Instance, PropInfo));
        public static string GetWideStrProp(object Instance, MemberInfo PropInfo) => Convert.ToString(Value(Instance, PropInfo));
        public static Type GetTypeData(Type T) => T;
    }
}
