// Stand-in for the Borland runtime (VCL.NET Classes unit): TPersistent and TComponent behaviour,
// reached through static helpers; TPersistent is System.MarshalByRefObject and TComponent is
// System.ComponentModel.Component, so per-object state lives in a ConditionalWeakTable.
using global::System;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Runtime.CompilerServices;

namespace Borland.Vcl
{
    /// <summary>TPersistent's overridable methods, implemented explicitly by the project's persistents.</summary>
    public interface __n529e580687b6b2426e710764
    {
        void AssignTo(MarshalByRefObject Dest);
        void DefineProperties(TFiler Filer);
        MarshalByRefObject GetOwner();
    }

    public interface IDesignerNotify { void Modified(); void Notification(object AnObject, TOperation Operation); }

    public enum TOperation { opInsert, opRemove }

    public class EConvertError : Exception { public EConvertError(string Msg) : base(Msg) { } }

    public static class TPersistentHelper
    {
        public static void Create(object Self) { }
        /// <summary>Assign: the source copies itself into Self through its AssignTo, else a conversion error.</summary>
        public static void Assign(object Self, MarshalByRefObject Source)
        {
            if (Source is __n529e580687b6b2426e710764 p) p.AssignTo((MarshalByRefObject)Self);
            else AssignTo(Source, (MarshalByRefObject)Self);
        }
        public static void AssignTo(object Self, MarshalByRefObject Dest)
        {
            string src = Self == null ? "nil" : Self.GetType().Name;
            throw new EConvertError(string.Format("Cannot assign a {0} to a {1}", src, Dest == null ? "nil" : Dest.GetType().Name));
        }
        public static void DefineProperties(object Self, TFiler Filer) { }
        public static MarshalByRefObject GetOwner(object Self) => Self is Component c ? TComponentHelper.get_Owner(c) : null;
        public static string GetNamePath(object Self) => Self is Component c ? TComponentHelper.get_Name(c) : Self?.GetType().Name;
        public static IDesignerNotify GetRootDesigner(object Self) => null;
    }

    [Flags]
    public enum TComponentState { csLoading = 1, csReading = 2, csWriting = 4, csDestroying = 8, csDesigning = 16, csAncestor = 32, csUpdating = 64, csFixups = 128, csFreeNotification = 256, csInline = 512, csDesignInstance = 1024 }

    /// <summary>The component states under the set's name.</summary>
    public static class TComponentStates
    {
        public const TComponentState csLoading = TComponentState.csLoading, csReading = TComponentState.csReading, csWriting = TComponentState.csWriting,
            csDestroying = TComponentState.csDestroying, csDesigning = TComponentState.csDesigning, csUpdating = TComponentState.csUpdating;
    }

    public delegate void TGetChildProc(Component Child);

    public static partial class TComponentHelper
    {
        internal class State
        {
            public Component Owner;
            public string Name = "";
            public readonly List<Component> Components = new List<Component>();
            public readonly List<Component> FreeNotifies = new List<Component>();
            public TComponentState ComponentState;
            public object Tag;
            public int DesignInfo;
        }
        static readonly ConditionalWeakTable<Component, State> States = new ConditionalWeakTable<Component, State>();
        internal static State Of(Component c) => States.GetValue(c, k => new State());

        /// <summary>TComponent.Create(AOwner): the owner takes the component into its list.</summary>
        public static void Create(Component Self, Component AOwner)
        {
            if (AOwner != null) InsertComponent(AOwner, Self);
            Self.Disposed += (s, e) => Destroying(Self);
        }
        public static Component get_Owner(Component Self) => Self == null ? null : Of(Self).Owner;
        public static string get_Name(Component Self) => Self == null ? "" : Of(Self).Name;
        public static string GetName(Component Self) => get_Name(Self);
        /// <summary>
        /// Any name is stored as given, with null becoming empty. VCL checks that the name is a
        /// valid identifier and unique among the owner's components, and raises EComponentError
        /// otherwise.
        /// </summary>
        public static void SetName(Component Self, string Value) => Of(Self).Name = Value ?? "";
        public static void ChangeName(Component Self, string Value) => SetName(Self, Value);
        public static void ChangeComponentName(Component Self, string Value) => SetName(Self, Value);
        public static bool stored_Name(Component Self) => true;
        public static object GetTag(Component Self) => Of(Self).Tag;
        public static void SetTag(Component Self, object Value) => Of(Self).Tag = Value;
        public static void set_DesignInfo(Component Self, int Value) => Of(Self).DesignInfo = Value;
        public static int get_DesignInfo(Component Self) => Of(Self).DesignInfo;
        public static TComponentState get_ComponentState(Component Self) => Self == null ? 0 : Of(Self).ComponentState;
        public static void SetComponentState(Component Self, TComponentState Value) => Of(Self).ComponentState = Value;
        public static int get_ComponentCount(Component Self) => Self == null ? 0 : Of(Self).Components.Count;
        public static Component get_Components(Component Self, int Index) => Of(Self).Components[Index];
        public static TComponentEnumerator GetEnumerator(Component Self) => new TComponentEnumerator(Self);
        public static Component FindComponent(Component Self, string AName)
        {
            if (Self == null || string.IsNullOrEmpty(AName)) return null;
            foreach (var c in Of(Self).Components)
                if (string.Equals(Of(c).Name, AName, StringComparison.OrdinalIgnoreCase)) return c;
            return null;
        }
        /// <summary>
        /// The owner receives no opInsert Notification here, unlike VCL's InsertComponent.
        /// </summary>
        public static void InsertComponent(Component Self, Component AComponent)
        {
            var s = Of(AComponent);
            if (s.Owner != null) RemoveComponent(s.Owner, AComponent);
            Of(Self).Components.Add(AComponent);
            s.Owner = Self;
        }
        public static void RemoveComponent(Component Self, Component AComponent)
        {
            Of(Self).Components.Remove(AComponent);
            // No opRemove Notification is sent here, unlike VCL's RemoveComponent, which sends one
            // before it removes the component.
            Of(AComponent).Owner = null;
        }
        public static void DestroyComponents(Component Self)
        {
            var list = Of(Self).Components;
            while (list.Count > 0)
            {
                var c = list[list.Count - 1];
                RemoveComponent(Self, c);
                c.Dispose();
            }
        }
        /// <summary>Sets csDestroying, tells every component that asked for it and drops the link both ways (as VCL does), and frees the owned ones.</summary>
        public static void Destroying(Component Self)
        {
            var s = Of(Self);
            if ((s.ComponentState & TComponentState.csDestroying) != 0) return;
            s.ComponentState |= TComponentState.csDestroying;
            foreach (var c in s.FreeNotifies.ToArray()) { Notify(c, Self, TOperation.opRemove); RemoveFreeNotification(c, Self); }
            if (s.Owner != null) { Of(s.Owner).Components.Remove(Self); Notify(s.Owner, Self, TOperation.opRemove); }
            DestroyComponents(Self);
        }
        /// <summary>Calls a component's Notification(AComponent, Operation) where it declares one.</summary>
        internal static void Notify(Component Target, Component AComponent, TOperation Operation)
        {
            var m = Target.GetType().GetMethod("Notification", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic,
                null, new[] { typeof(Component), typeof(TOperation) }, null);
            m?.Invoke(Target, new object[] { AComponent, Operation });
        }
        public static void FreeNotification(Component Self, Component AComponent)
        {
            if (Self == null || AComponent == null) return;
            // The link is made both ways, but csFreeNotification is not added to the state, as VCL
            // does.
            if (!Of(Self).FreeNotifies.Contains(AComponent)) Of(Self).FreeNotifies.Add(AComponent);
            if (!Of(AComponent).FreeNotifies.Contains(Self)) Of(AComponent).FreeNotifies.Add(Self);
        }
        public static void RemoveFreeNotification(Component Self, Component AComponent)
        {
            if (Self == null || AComponent == null) return;
            Of(Self).FreeNotifies.Remove(AComponent);
            Of(AComponent).FreeNotifies.Remove(Self);
        }
        public static void Notification(Component Self, Component AComponent, TOperation Operation) { }
        public static void Loaded(Component Self) => Of(Self).ComponentState &= ~TComponentState.csLoading;
        public static void Updating(Component Self) => Of(Self).ComponentState |= TComponentState.csUpdating;
        public static void Updated(Component Self) => Of(Self).ComponentState &= ~TComponentState.csUpdating;
        public static void SetDesigning(Component Self, bool Value, bool SetChildren)
        {
            if (Value) Of(Self).ComponentState |= TComponentState.csDesigning; else Of(Self).ComponentState &= ~TComponentState.csDesigning;
            if (SetChildren) foreach (var c in Of(Self).Components) SetDesigning(c, Value, true);
        }
        public static void DefineProperties(Component Self, TFiler Filer) { }
        public static MarshalByRefObject GetOwner(Component Self) => get_Owner(Self);
        public static string GetNamePath(Component Self) => get_Name(Self);
        public static Component GetParentComponent(Component Self) => null;
        public static bool HasParent(Component Self) => false;

    }
}
