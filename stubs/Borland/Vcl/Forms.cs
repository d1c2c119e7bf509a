// Stand-in for the Borland runtime (VCL.NET Forms unit): Application and Screen.
using global::System;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using WF = global::System.Windows.Forms;

namespace Borland.Vcl
{
    /// <summary>The application: owner of the main form and of components created with it as owner.</summary>
    public class TApplication : Component
    {
        public TApplication() { TComponentHelper.SetName(this, ""); }
        public TForm MainForm { get; set; }
        public IntPtr MainFormHandle => MainForm != null && MainForm.IsHandleCreated ? MainForm.Handle : IntPtr.Zero;
        public void ProcessMessages() => WF.Application.DoEvents();
    }

    public class TDataModule : Component
    {
        public TDataModule(Component AOwner) { TComponentHelper.Create(this, AOwner); Units.Forms.Screen.DataModules.Add(this); }
        public string Name { get => TComponentHelper.get_Name(this); set => TComponentHelper.SetName(this, value); }
        protected override void Dispose(bool disposing) { Units.Forms.Screen.DataModules.Remove(this); base.Dispose(disposing); }
    }

    /// <summary>The screen: its size, cursor, and the forms and data modules that exist.</summary>
    public class TScreen
    {
        internal readonly List<TCustomForm> Forms = new List<TCustomForm>();
        internal readonly List<TDataModule> DataModules = new List<TDataModule>();
        TCursor FCursor;
        public int Width => WF.Screen.PrimaryScreen.Bounds.Width;
        public int Height => WF.Screen.PrimaryScreen.Bounds.Height;
        public TCursor Cursor { get => FCursor; set { FCursor = value; WF.Cursor.Current = TControl.CursorOf(value); } }
        /// <summary>
        /// FormCount and Forms here count every TCustomForm, the same as CustomFormCount; VCL's
        /// Forms list holds only TForm descendants.
        /// </summary>
        public int FormCount => Forms.Count;
        public Component get_Forms(int Index) => Forms[Index];
        public int CustomFormCount => Forms.Count;
        public TCustomForm get_CustomForms(int Index) => Forms[Index];
        public int DataModuleCount => DataModules.Count;
        public TDataModule get_DataModules(int Index) => DataModules[Index];
        public TCustomForm ActiveForm { get { foreach (var f in Forms) if (f.Host != null && f.Host.ContainsFocus) return f; return null; } }
    }
}
