/*
 * Provides a design-time component that opens a non-modal settings window for a pie chart, plus
 * the metaclass objects that let the runtime create and identify the toolkit's chart, label,
 * editor, parser, vector and list classes by class reference. When the tool is built on a form in
 * design mode, it scans its owner's components, links the last pie chart it finds and builds a
 * window title from that chart's caption. Caption and chart are kept in fields and pushed into the
 * settings window whenever it exists, and again on every Show. The linked chart reports its
 * removal through Notification, which drops the reference. Nearly every other member forwards to
 * TComponentHelper, TPersistentHelper or TObjectHelper, passing this, so the class behaves like a
 * standard component without inheriting from one.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace RtPieSettingsTool
{
  [TUnitName("RtPieSettingsTool")]
  public partial class TRtPieSettingsTool : System.ComponentModel.Component, System.IDisposable, Borland.Vcl.__nee4b568280f14116b953c323, Borland.Vcl.__n529e580687b6b2426e710764
  {
    internal string FCaption;
    internal RtPieDonut.TRtPieChart FPieChart;
    internal RtPieSettingsEdit.TRtPieSettingsForm FDialog;
    protected internal bool Disposed_;

    /// <summary>
    /// Reads come straight from the backing field, while writes go through SetCaption so that a
    /// window that is already open takes the new title immediately.
    /// </summary>
    [BrowsableAttribute(true)]
    public string Caption
    {
      get
      {
        string Result = FCaption;
        return Result;
      }
      set
      {
        SetCaption(value);
      }
    }

    /// <summary>
    /// Writes go through SetPieChart rather than assigning the field, so that every new chart also
    /// registers this tool for removal notices.
    /// </summary>
    [BrowsableAttribute(true)]
    public RtPieDonut.TRtPieChart PieChart
    {
      get
      {
        RtPieDonut.TRtPieChart Result = FPieChart;
        return Result;
      }
      set
      {
        SetPieChart(value);
      }
    }

    /// <summary>
    /// The field is stored first because Show copies FCaption into the window each time; the direct
    /// push only matters when the window already exists, and with no window the value just waits
    /// for the next Show.
    /// </summary>
    internal void SetCaption(string Value)
    {
      FCaption = Value;
      if (FDialog != null)
      {
        FDialog.Caption = Value;
      }
    }

    /// <summary>
    /// A null value clears the link without registering anything, and any open window is handed the
    /// same chart, or null, so the two never point at different charts after this call.
    /// </summary>
    internal void SetPieChart(RtPieDonut.TRtPieChart Value)
    {
      FPieChart = Value;
      if (Value != null)
      {
        // Registering here is what makes the chart call Notification with opRemove when it is
        // destroyed, which is how FPieChart is cleared before it can point at a freed chart.
        Value.FreeNotification(this);
      }
      if (FDialog != null)
      {
        FDialog.PieChart = Value;
      }
    }

    /// <summary>
    /// The standard component handling runs first, then the tool reacts only to opRemove for the
    /// chart it holds; opInsert and removals of any other component leave FPieChart unchanged, and
    /// only the field is cleared here, not the window's own chart.
    /// </summary>
    protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
    {
      TComponentHelper.Notification(this, AComponent, Operation);
      if ((Operation == TOperation.opRemove) && object.Equals(AComponent, FPieChart))
      {
        FPieChart = null;
      }
    }

    /// <summary>
    /// Calls made through the interface land on the virtual method, so an override in a subclass
    /// also runs when the framework sends the notice.
    /// </summary>
    void Borland.Vcl.__nee4b568280f14116b953c323.Notification(System.ComponentModel.Component AComponent, TOperation Operation)
    {
      Notification(AComponent, Operation);
    }

    /// <summary>
    /// The base component state, including the owner link, is set up first, because the
    /// design-state test and the owner scan below both read what TComponentHelper.Create stores.
    /// </summary>
    public TRtPieSettingsTool(System.ComponentModel.Component AOwner)
    {
      TComponentHelper.Create(this, AOwner);
      // Both conditions are needed: outside the designer no chart is linked automatically, and
      // with a null owner there is no list to scan.
      if (((TComponentState.csDesigning & TComponentHelper.get_ComponentState(this)) != 0) && (AOwner != null))
      {
        // Every component is visited and each pie chart overwrites the previous pick, so the last
        // one wins; with an owner holding a panel at index 0 and pie charts at 1 and 3, the tool
        // links the chart at index 3.
        for (int i = 0; i <= TComponentHelper.get_ComponentCount(TComponentHelper.get_Owner(this)) - 1; i++)
        {
          if (TComponentHelper.get_Components(TComponentHelper.get_Owner(this), i) is RtPieDonut.TRtPieChart)
          {
            PieChart = (TComponentHelper.get_Components(TComponentHelper.get_Owner(this), i) as RtPieDonut.TRtPieChart);
          }
        }
        // With no pie chart on the form the caption stays unset; otherwise a chart whose caption
        // reads Sales gives the title "Set properties of: Sales".
        if (PieChart != null)
        {
          Caption = "Set properties of: " + PieChart.CaptionAsString();
        }
      }
    }

    /// <summary>
    /// The window is freed before the base component is disposed, so it is gone before the tool's
    /// own component state is torn down.
    /// </summary>
    public virtual void Dispose()
    {
      // The flag makes a second Dispose call do nothing, so the window is never freed twice
      // through this path.
      if (Disposed_ == false)
      {
        if (FDialog != null)
        {
          // The window is created with a null owner in Show, so no owner frees it; this call is
          // what releases it.
          TObjectHelper.Free(FDialog);
        }
        base.Dispose();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Repeated calls reuse one window, and each call pushes the current caption and chart before
    /// showing it, so changes made while the window was closed are applied.
    /// </summary>
    public void Show()
    {
      if (FDialog == null)
      {
        // The window is built lazily on first use with no owner, which makes this tool responsible
        // for freeing it in Dispose.
        FDialog = new RtPieSettingsEdit.TRtPieSettingsForm(null);
      }
      FDialog.Caption = FCaption;
      FDialog.PieChart = FPieChart;
      FDialog.Show();
    }

    /// <summary>
    /// The name accessors below all route to TComponentHelper so that the component's naming works
    /// the same as for any other component on the form.
    /// </summary>
    [return: TComponentName]
    protected internal string GetName()
    {
      return TComponentHelper.GetName(this);
    }

    [System.Runtime.CompilerServices.SpecialName]
    [return: TComponentName]
    public string get_Name()
    {
      string Result = GetName();
      return Result;
    }

    /// <summary>
    /// Virtual so a subclass can react to renames; both the interface member and set_Name route
    /// through here.
    /// </summary>
    protected internal virtual void SetName([In] [TComponentName] string NewName)
    {
      TComponentHelper.SetName(this, NewName);
    }

    void Borland.Vcl.__nee4b568280f14116b953c323.SetName(string NewName)
    {
      SetName(NewName);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Name([In] [TComponentName] string NewName)
    {
      SetName(NewName);
    }

    /// <summary>
    /// Delegates the decision of whether the name is written when the form is saved.
    /// </summary>
    public bool stored_Name()
    {
      return TComponentHelper.stored_Name(this);
    }

    /// <summary>
    /// Tag accepts any value; the Variant markings on the getter, setter and property keep it typed
    /// as a variant for the helper.
    /// </summary>
    [return: Borland.Vcl.Variant]
    protected internal object GetTag()
    {
      return TComponentHelper.GetTag(this);
    }

    [BrowsableAttribute(true)]
    [Borland.Vcl.Variant]
    public object Tag
    {
      [return: Borland.Vcl.Variant]
      get
      {
        object Result = GetTag();
        return Result;
      }
      [param: Borland.Vcl.Variant]
      set
      {
        SetTag(value);
      }
    }

    protected internal void SetTag([Borland.Vcl.Variant] object Value)
    {
      TComponentHelper.SetTag(this, Value);
    }

    protected internal void ChangeName([In] [TComponentName] string NewName)
    {
      TComponentHelper.ChangeName(this, NewName);
    }

    /// <summary>
    /// The streaming hooks that follow forward to TComponentHelper, so the tool saves and loads
    /// like a standard component; Caption and PieChart are published through the Browsable
    /// properties above.
    /// </summary>
    protected internal virtual void DefineProperties(TFiler Filer)
    {
      TComponentHelper.DefineProperties(this, Filer);
    }

    void Borland.Vcl.__n529e580687b6b2426e710764.DefineProperties(TFiler Filer)
    {
      DefineProperties(Filer);
    }

    /// <summary>
    /// Each virtual hook is paired with an explicit interface member that calls it, so the
    /// framework reaches overrides when it calls through the interface.
    /// </summary>
    protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
    {
      TComponentHelper.GetChildren(this, Proc, Root);
    }

    void Borland.Vcl.__nee4b568280f14116b953c323.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
    {
      GetChildren(Proc, Root);
    }

    protected internal virtual System.ComponentModel.Component GetChildOwner()
    {
      return TComponentHelper.GetChildOwner(this);
    }

    System.ComponentModel.Component Borland.Vcl.__nee4b568280f14116b953c323.GetChildOwner()
    {
      return GetChildOwner();
    }

    protected internal virtual System.ComponentModel.Component GetChildParent()
    {
      return TComponentHelper.GetChildParent(this);
    }

    System.ComponentModel.Component Borland.Vcl.__nee4b568280f14116b953c323.GetChildParent()
    {
      return GetChildParent();
    }

    protected internal virtual System.MarshalByRefObject GetOwner()
    {
      return TComponentHelper.GetOwner(this);
    }

    System.MarshalByRefObject Borland.Vcl.__n529e580687b6b2426e710764.GetOwner()
    {
      return GetOwner();
    }

    protected internal TComponentSite GetSiteObject()
    {
      return TComponentHelper.GetSiteObject(this);
    }

    protected internal void HandleDisposed(object Sender, System.EventArgs Args)
    {
      TComponentHelper.HandleDisposed(this, Sender, Args);
    }

    /// <summary>
    /// Runs after the component has been read from a stream; overriding it is where a subclass
    /// could act once all properties, including PieChart, are set.
    /// </summary>
    protected internal virtual void Loaded()
    {
      TComponentHelper.Loaded(this);
    }

    void Borland.Vcl.__nee4b568280f14116b953c323.Loaded()
    {
      Loaded();
    }

    protected internal virtual void PaletteCreated()
    {
      TComponentHelper.PaletteCreated(this);
    }

    void Borland.Vcl.__nee4b568280f14116b953c323.PaletteCreated()
    {
      PaletteCreated();
    }

    /// <summary>
    /// Reading and writing form state both use the helper, so the stored Caption and PieChart
    /// values follow the standard component format.
    /// </summary>
    protected internal virtual void ReadState(TReader Reader)
    {
      TComponentHelper.ReadState(this, Reader);
    }

    void Borland.Vcl.__nee4b568280f14116b953c323.ReadState(TReader Reader)
    {
      ReadState(Reader);
    }

    protected internal void SetAncestor(bool Value)
    {
      TComponentHelper.SetAncestor(this, Value);
    }

    /// <summary>
    /// SetChildren defaults to true, so by default the design flag is passed on to owned components
    /// as well.
    /// </summary>
    protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
    {
      TComponentHelper.SetDesigning(this, Value, SetChildren);
    }

    protected internal void SetInline(bool Value)
    {
      TComponentHelper.SetInline(this, Value);
    }

    protected internal void SetDesignInstance(bool Value)
    {
      TComponentHelper.SetDesignInstance(this, Value);
    }

    protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
    {
      TComponentHelper.SetChildOrder(this, Child, Order);
    }

    void Borland.Vcl.__nee4b568280f14116b953c323.SetChildOrder(System.ComponentModel.Component Child, int Order)
    {
      SetChildOrder(Child, Order);
    }

    protected internal virtual void Updating()
    {
      TComponentHelper.Updating(this);
    }

    void Borland.Vcl.__nee4b568280f14116b953c323.Updating()
    {
      Updating();
    }

    protected internal virtual void Updated()
    {
      TComponentHelper.Updated(this);
    }

    void Borland.Vcl.__nee4b568280f14116b953c323.Updated()
    {
      Updated();
    }

    /// <summary>
    /// Rename and insert checks are delegated unchanged, so the tool adds no rules of its own for
    /// names or contained components.
    /// </summary>
    protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName)
    {
      TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
    }

    void Borland.Vcl.__nee4b568280f14116b953c323.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
    {
      ValidateRename(AComponent, CurName, NewName);
    }

    protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
    {
      TComponentHelper.ValidateContainer(this, AComponent);
    }

    void Borland.Vcl.__nee4b568280f14116b953c323.ValidateContainer(System.ComponentModel.Component AComponent)
    {
      ValidateContainer(AComponent);
    }

    protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
    {
      TComponentHelper.ValidateInsert(this, AComponent);
    }

    void Borland.Vcl.__nee4b568280f14116b953c323.ValidateInsert(System.ComponentModel.Component AComponent)
    {
      ValidateInsert(AComponent);
    }

    protected internal virtual void WriteState(TWriter Writer)
    {
      TComponentHelper.WriteState(this, Writer);
    }

    void Borland.Vcl.__nee4b568280f14116b953c323.WriteState(TWriter Writer)
    {
      WriteState(Writer);
    }

    /// <summary>
    /// The public component operations below are thin wrappers over TComponentHelper with this as
    /// the instance.
    /// </summary>
    public void DestroyComponents()
    {
      TComponentHelper.DestroyComponents(this);
    }

    public void Destroying()
    {
      TComponentHelper.Destroying(this);
    }

    public virtual bool ExecuteAction(TBasicAction Action)
    {
      return TComponentHelper.ExecuteAction(this, Action);
    }

    public System.ComponentModel.Component FindComponent([In] string AName)
    {
      return TComponentHelper.FindComponent(this, AName);
    }

    /// <summary>
    /// Lets other components register with this tool in the same way the tool registers with its
    /// chart in SetPieChart.
    /// </summary>
    public void FreeNotification(System.ComponentModel.Component AComponent)
    {
      TComponentHelper.FreeNotification(this, AComponent);
    }

    public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
    {
      TComponentHelper.RemoveFreeNotification(this, AComponent);
    }

    public TComponentEnumerator GetEnumerator()
    {
      return TComponentHelper.GetEnumerator(this);
    }

    public virtual System.ComponentModel.Component GetParentComponent()
    {
      return TComponentHelper.GetParentComponent(this);
    }

    public virtual string GetNamePath()
    {
      return TComponentHelper.GetNamePath(this);
    }

    public virtual bool HasParent()
    {
      return TComponentHelper.HasParent(this);
    }

    public void InsertComponent(System.ComponentModel.Component AComponent)
    {
      TComponentHelper.InsertComponent(this, AComponent);
    }

    public void RemoveComponent(System.ComponentModel.Component AComponent)
    {
      TComponentHelper.RemoveComponent(this, AComponent);
    }

    public virtual void SetParentComponent(System.ComponentModel.Component Value)
    {
      TComponentHelper.SetParentComponent(this, Value);
    }

    public void SetSubComponent(bool IsSubComponent)
    {
      TComponentHelper.SetSubComponent(this, IsSubComponent);
    }

    /// <summary>
    /// Action execution and update are left to the helper; the tool handles no actions itself.
    /// </summary>
    public virtual bool UpdateAction(TBasicAction Action)
    {
      return TComponentHelper.UpdateAction(this, Action);
    }

    public bool IsImplementorOf([In] [Borland.Delphi.IInterface()] object I)
    {
      return TComponentHelper.IsImplementorOf(this, I);
    }

    public bool ReferenceInterface([In] [Borland.Delphi.IInterface()] object I, TOperation Operation)
    {
      return TComponentHelper.ReferenceInterface(this, I, Operation);
    }

    /// <summary>
    /// These static forms take the target component as a parameter instead of acting on this.
    /// </summary>
    public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] string NewName)
    {
      TComponentHelper.ChangeComponentName(Instance, NewName);
    }

    public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
    {
      TComponentHelper.SetComponentParent(Instance, Parent);
    }

    /// <summary>
    /// Copying between objects goes through TPersistentHelper, so Assign does not copy Caption or
    /// PieChart unless the helper does so.
    /// </summary>
    protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
    {
      TPersistentHelper.AssignTo(this, Dest);
    }

    void Borland.Vcl.__n529e580687b6b2426e710764.AssignTo(System.MarshalByRefObject Dest)
    {
      AssignTo(Dest);
    }

    public virtual void Assign(System.MarshalByRefObject Source)
    {
      TPersistentHelper.Assign(this, Source);
    }

    public virtual IDesignerNotify GetRootDesigner()
    {
      return TPersistentHelper.GetRootDesigner(this);
    }

    /// <summary>
    /// Free hands the tool to TObjectHelper, which makes it the object-style way of releasing this
    /// component.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }

    /// <summary>
    /// The class queries below answer through TObjectHelper; the static ones take a MetaClass
    /// argument as Self instead of an instance.
    /// </summary>
    [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
    public __na21253d601aa31a4612b438b ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    /// <summary>
    /// Static class queries need a MetaClass instance, normally MetaClass.MetaInstance, because no
    /// tool object is involved.
    /// </summary>
    [TMethodAttribute(4)]
    public static string ClassName(TRtPieSettingsTool.MetaClass Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethodAttribute(4)]
    public static bool ClassNameIs(TRtPieSettingsTool.MetaClass Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethodAttribute(4)]
    [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
    public static __na21253d601aa31a4612b438b ClassParent(TRtPieSettingsTool.MetaClass Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethodAttribute(4)]
    public static Type ClassInfo(TRtPieSettingsTool.MetaClass Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethodAttribute(4)]
    public static bool InheritsFrom(TRtPieSettingsTool.MetaClass Self, __na21253d601aa31a4612b438b AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethodAttribute(4)]
    public static System.Reflection.MemberInfo MethodAddress(TRtPieSettingsTool.MetaClass Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethodAttribute(4)]
    public static string MethodName(TRtPieSettingsTool.MetaClass Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    /// <summary>
    /// Field and message lookups are resolved by name or message through TObjectHelper against this
    /// instance.
    /// </summary>
    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Forces the type initializer of RtPieSettingsTool.Units.RtPieSettingsTool to run before this
    /// class is first used, so that type's set-up has been done by then.
    /// </summary>
    static TRtPieSettingsTool()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtPieSettingsTool.Units.RtPieSettingsTool).TypeHandle);
    }

    /// <summary>
    /// Class reference for the tool: it records which type it describes and creates new tools given
    /// an owner.
    /// </summary>
    [ComVisible(false)] [CLSCompliant(false)]
    public class MetaClass : __na21253d601aa31a4612b438b
    {
      /// <summary>
      /// The single shared instance, set by the static constructor and used as the class reference
      /// for the tool.
      /// </summary>
      internal static MetaClass MetaInstance;
      public static TClass Instance => MetaInstance;

      /// <summary>
      /// Only the instance type is set here; no FClassParent is assigned, unlike the metaclasses
      /// below that derive from a framework metaclass.
      /// </summary>
      public MetaClass()
      {
        FInstanceTypeHandle = typeof(TRtPieSettingsTool).TypeHandle;
      }
      /// <summary>
      /// MetaInstance is assigned before the tool's own type initializer is forced to run, so code
      /// in that initializer can already reach the metaclass.
      /// </summary>
      static MetaClass()
      {
        MetaInstance = new TRtPieSettingsTool.MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtPieSettingsTool).TypeHandle);
      }
      /// <summary>
      /// Creates a tool through its public constructor, so the design-time chart scan runs the same
      /// way as for a direct new.
      /// </summary>
      public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
      {
        object Result = new TRtPieSettingsTool(AOwner);
        return Result;
      }
      /// <summary>
      /// Passes registration and removal under the given class and program identifiers to
      /// TComponentHelper with this metaclass.
      /// </summary>
      protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
      {
        TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
      }
    }
  }
}

namespace RtFunctionSeries
{
  [TUnitName("RtFunctionSeries")]
  public partial class TRtCalculation
  {
    /// <summary>
    /// Metaclass for TRtCalculation; its factory takes no arguments and calls the parameterless
    /// constructor.
    /// </summary>
    [ComVisible(false)] [CLSCompliant(false)]
    public class MetaClass : __na21253d601aa31a4612b438b
    {
      internal static MetaClass MetaInstance;

      public MetaClass()
      {
        FInstanceTypeHandle = typeof(TRtCalculation).TypeHandle;
      }
      static MetaClass()
      {
        MetaInstance = new TRtCalculation.MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtCalculation).TypeHandle);
      }
      public virtual object __n44d8890f883820620ec58307()
      {
        object Result = new TRtCalculation();
        return Result;
      }
    }
  }
}

namespace RtVectors
{
  [TUnitName("RtVectors")]
  public partial class TRtIntegerVector
  {
    /// <summary>
    /// Metaclass for TRtIntegerVector with two factory overloads, one per constructor.
    /// </summary>
    [ComVisible(false)] [CLSCompliant(false)]
    public class MetaClass : __na21253d601aa31a4612b438b
    {
      internal static MetaClass MetaInstance;

      public MetaClass()
      {
        FInstanceTypeHandle = typeof(TRtIntegerVector).TypeHandle;
      }
      static MetaClass()
      {
        MetaInstance = new TRtIntegerVector.MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtIntegerVector).TypeHandle);
      }
      public virtual object __n44d8890f883820620ec58307()
      {
        object Result = new TRtIntegerVector();
        return Result;
      }
      /// <summary>
      /// Passes NewCount unchanged to the constructor; any check on the count is left to that
      /// constructor.
      /// </summary>
      public virtual object __n44d8890f883820620ec58307(int NewCount)
      {
        object Result = new TRtIntegerVector(NewCount);
        return Result;
      }
    }
  }
}

namespace RtParseFkt
{
  [TUnitName("RtParseFkt")]
  public partial class TRtFunctionParser : System.IDisposable
  {
    /// <summary>
    /// Parser and node metaclasses have no framework parent metaclass, so their factories are
    /// introduced as virtual rather than overriding anything.
    /// </summary>
    [ComVisible(false)] [CLSCompliant(false)]
    public class MetaClass : __na21253d601aa31a4612b438b
    {
      internal static MetaClass MetaInstance;

      public MetaClass()
      {
        FInstanceTypeHandle = typeof(TRtFunctionParser).TypeHandle;
      }
      static MetaClass()
      {
        MetaInstance = new TRtFunctionParser.MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtFunctionParser).TypeHandle);
      }
      public virtual object __n44d8890f883820620ec58307()
      {
        object Result = new TRtFunctionParser();
        return Result;
      }
    }
  }

  [TUnitName("RtParseFkt")]
  public partial class TRtNode : System.IDisposable
  {
    /// <summary>
    /// Creates nodes through the parameterless constructor only.
    /// </summary>
    [ComVisible(false)] [CLSCompliant(false)]
    public class MetaClass : __na21253d601aa31a4612b438b
    {
      internal static MetaClass MetaInstance;

      public MetaClass()
      {
        FInstanceTypeHandle = typeof(TRtNode).TypeHandle;
      }
      static MetaClass()
      {
        MetaInstance = new TRtNode.MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtNode).TypeHandle);
      }
      public virtual object __n44d8890f883820620ec58307()
      {
        object Result = new TRtNode();
        return Result;
      }
    }
  }
}

namespace RtCaptionEdit
{
  [TUnitName("RtCaptionEdit")]
  public partial class TRtCaptionVariableRecVector
  {
    /// <summary>
    /// Metaclass for TRtCaptionVariableRecVector with a parameterless factory.
    /// </summary>
    [ComVisible(false)] [CLSCompliant(false)]
    public class MetaClass : __na21253d601aa31a4612b438b
    {
      internal static MetaClass MetaInstance;

      public MetaClass()
      {
        FInstanceTypeHandle = typeof(TRtCaptionVariableRecVector).TypeHandle;
      }
      static MetaClass()
      {
        MetaInstance = new TRtCaptionVariableRecVector.MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtCaptionVariableRecVector).TypeHandle);
      }
      public virtual object __n44d8890f883820620ec58307()
      {
        object Result = new TRtCaptionVariableRecVector();
        return Result;
      }
    }
  }
}
