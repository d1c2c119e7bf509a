// Stand-in for the Borland runtime (Delphi for .NET RTL): the attributes the compiler put on the code.
using global::System;

namespace Borland.Delphi
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public sealed class TResourceKeyStringAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public sealed class TUnitNameAttribute : Attribute { public TUnitNameAttribute(string Name) { this.Name = Name; } public string Name; }
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public sealed class TMethodAttribute : Attribute { public TMethodAttribute(TMethodKind Kind) { } public TMethodAttribute(uint Kind) { } public TMethodAttribute(int Kind) { } }
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public sealed class SourceLocationAttribute : Attribute { public SourceLocationAttribute(int Line, int Column) { } }
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public sealed class MessageMethodAttribute : Attribute { public MessageMethodAttribute(int Msg) { this.Msg = Msg; } public int Msg; }
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public sealed class TAliasTypeAttribute : Attribute { public TAliasTypeAttribute(Type T) { } }
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public sealed class TAliasAttribute : Attribute { public TAliasAttribute(Type T) { } }
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public sealed class TIdentifierAttribute : Attribute { public TIdentifierAttribute(string Name) { } }
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public sealed class IInterfaceAttribute : Attribute { }

    public enum TMethodKind { Static, Constructor, Destructor, Procedure, Function, ClassProcedure, ClassFunction, ClassConstructor, ClassDestructor, SafeProcedure, SafeFunction, mkClassProcedure = ClassProcedure }

    /// <summary>Base of the alias marker classes the compiler makes for distinct type aliases.</summary>
    public class TUniqueTypeModifier : Attribute { }
}
