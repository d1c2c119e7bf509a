// Stand-in for the Borland runtime (VCL.NET Classes unit): TComponent's overridable methods as the
// interface the project's components implement explicitly, and the TComponent members they forward
// to the helper.
using global::System;
using global::System.Collections.Generic;
using global::System.ComponentModel;

namespace Borland.Vcl
{
    /// <summary>TComponent's overridable methods, implemented explicitly by the project's components.</summary>
    public interface __nee4b568280f14116b953c323
    {
        void Loaded();
        void SetName(string NewName);
        void GetChildren(TGetChildProc Proc, Component Root);
        Component GetChildOwner();
        Component GetChildParent();
        void Notification(Component AComponent, TOperation Operation);
        void PaletteCreated();
        void ReadState(TReader Reader);
        void SetChildOrder(Component Child, int Order);
        void Updating();
        void Updated();
        void ValidateRename(Component AComponent, string CurName, string NewName);
        void ValidateContainer(Component AComponent);
        void ValidateInsert(Component AComponent);
        void WriteState(TWriter Writer);
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public sealed class VariantAttribute : Attribute { }

    public class TBasicAction : Component { }
    public class TComponentSite : ISite
    {
        readonly global::System.ComponentModel.IComponent FComponent;
        public TComponentSite(global::System.ComponentModel.IComponent C) { FComponent = C; }
        public global::System.ComponentModel.IComponent Component => FComponent;
        public IContainer Container => null;
        public bool DesignMode => false;
        public string Name { get => FComponent is Component c ? TComponentHelper.get_Name(c) : ""; set { if (FComponent is Component c) TComponentHelper.SetName(c, value); } }
        public object GetService(Type serviceType) => null;
    }
    public class TComponentEnumerator
    {
        readonly Component FOwner; int FIndex = -1;
        public TComponentEnumerator(Component Owner) { FOwner = Owner; }
        public Component Current => TComponentHelper.get_Components(FOwner, FIndex);
        public bool MoveNext() => ++FIndex < TComponentHelper.get_ComponentCount(FOwner);
    }

    public static partial class TComponentHelper
    {
        public static void GetChildren(Component Self, TGetChildProc Proc, Component Root) { }
        public static Component GetChildOwner(Component Self) => null;
        public static Component GetChildParent(Component Self) => Self;
        public static TComponentSite GetSiteObject(Component Self) => new TComponentSite(Self);
        public static void HandleDisposed(Component Self, object Sender, EventArgs Args) => Destroying(Self);
        public static void PaletteCreated(Component Self) { }
        /// <summary>
        /// Reads nothing in this stub, unlike VCL, where TComponent.ReadState hands the component
        /// to Reader.ReadData.
        /// </summary>
        public static void ReadState(Component Self, TReader Reader) { }
        /// <summary>
        /// Writes nothing in this stub, unlike VCL, where TComponent.WriteState calls
        /// Writer.WriteData for the component.
        /// </summary>
        public static void WriteState(Component Self, TWriter Writer) { }
        /// <summary>
        /// Sets the flag on this component only, while VCL's SetAncestor also sets it on every
        /// component this one owns.
        /// </summary>
        public static void SetAncestor(Component Self, bool Value) => SetFlag(Self, TComponentState.csAncestor, Value);
        public static void SetInline(Component Self, bool Value) => SetFlag(Self, TComponentState.csInline, Value);
        public static void SetDesignInstance(Component Self, bool Value) => SetFlag(Self, TComponentState.csDesignInstance, Value);
        static void SetFlag(Component Self, TComponentState F, bool Value) { if (Value) Of(Self).ComponentState |= F; else Of(Self).ComponentState &= ~F; }
        public static void SetChildOrder(Component Self, Component Child, int Order) { }
        public static void ValidateRename(Component Self, Component AComponent, string CurName, string NewName)
        {
            // Unlike VCL, this stub does not first check that AComponent is owned by Self before a
            // name clash raises.
            if (AComponent != null && !string.Equals(CurName, NewName, StringComparison.OrdinalIgnoreCase) && FindComponent(Self, NewName) != null)
                throw new EComponentError("A component named " + NewName + " already exists");
        }
        public static void ValidateContainer(Component Self, Component AComponent) { }
        public static void ValidateInsert(Component Self, Component AComponent) { }
        /// <summary>
        /// Always false in this stub; VCL's ExecuteAction runs the action on the component when the
        /// action handles it.
        /// </summary>
        public static bool ExecuteAction(Component Self, TBasicAction Action) => false;
        public static bool UpdateAction(Component Self, TBasicAction Action) => false;
        public static void SetParentComponent(Component Self, Component Value) { }
        public static void SetSubComponent(Component Self, bool IsSubComponent) { }
        public static bool IsImplementorOf(Component Self, object I) => I == Self;
        public static bool ReferenceInterface(Component Self, object I, TOperation Operation) => I is Component c && (FreeNotificationOf(Self, c, Operation));
        static bool FreeNotificationOf(Component Self, Component C, TOperation Op) { if (Op == TOperation.opInsert) FreeNotification(C, Self); else RemoveFreeNotification(C, Self); return true; }
        public static void SetComponentParent(Component Self, Component Parent) { }
        public static void UpdateRegistry(object MetaClass, bool Register, string ClassID, string ProgID) { }
    }

    public class EComponentError : Exception { public EComponentError(string Msg) : base(Msg) { } }
}
