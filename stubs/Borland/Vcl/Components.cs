// Stand-in for the Borland runtime (VCL.NET Classes and Controls units): TComponent's and
// TPersistent's overridable methods under their declared interface names, actions, timers,
// alignment and the small types of the Controls unit.
using global::System;
using global::System.ComponentModel;
using WF = global::System.Windows.Forms;

namespace Borland.Vcl
{
    public interface IPersistent
    {
        void AssignTo(MarshalByRefObject Dest);
        void DefineProperties(TFiler Filer);
        MarshalByRefObject GetOwner();
    }

    public interface IComponent
    {
        void SetName(string NewName);
        void GetChildren(TGetChildProc Proc, Component Root);
        Component GetChildOwner();
        Component GetChildParent();
        void Loaded();
        void Notification(Component AComponent, TOperation Operation);
        void PaletteCreated();
        void ReadState(TReader Reader);
        void SetChildOrder(Component Child, int Order);
        void Updated();
        void Updating();
        void ValidateContainer(Component AComponent);
        void ValidateInsert(Component AComponent);
        void ValidateRename(Component AComponent, string CurName, string NewName);
        void WriteState(TWriter Writer);
    }

    /// <summary>Marks an event property that takes several handlers.</summary>
    [AttributeUsage(AttributeTargets.All)] public sealed class MultiCastAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public sealed class HDCAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public sealed class HWNDAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public sealed class HRGNAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public sealed class HGDIOBJAttribute : Attribute { }




    /// <summary>A timer over the WinForms timer: OnTimer every Interval ms while Enabled.</summary>
    public class TTimer : Component
    {
        readonly WF.Timer FTimer = new WF.Timer { Interval = 1000 };
        public TNotifyEvent OnTimer;
        public TTimer(Component AOwner) { TComponentHelper.Create(this, AOwner); FTimer.Tick += (s, e) => OnTimer?.Invoke(this); }
        public bool Enabled { get => FTimer.Enabled; set => FTimer.Enabled = value; }
        public int Interval { get => FTimer.Interval; set => FTimer.Interval = Math.Max(value, 1); }
        protected override void Dispose(bool disposing) { FTimer.Dispose(); base.Dispose(disposing); }
        public void Free() => Dispose();
    }
}
