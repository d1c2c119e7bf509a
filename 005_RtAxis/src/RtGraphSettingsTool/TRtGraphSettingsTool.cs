/*
 * Holds a chart reference, a dialog caption and six option flags, and passes them into a
 * TGraphEdit dialog that is created only when first needed. Each property setter stores its value
 * in a field. If the dialog already exists, the setter also copies the value into it, so an open
 * dialog follows later changes. Show creates the dialog on first use, copies every field into it
 * and displays it. SetGraph registers free notification on the chart, and Notification clears the
 * field when that chart is removed. The remaining members pass component, streaming and
 * class-metadata calls straight to TComponentHelper, TPersistentHelper and TObjectHelper.
 */
namespace RtGraphSettingsTool
{
public partial class TRtGraphSettingsTool : System.ComponentModel.Component, System.IDisposable, Borland.Vcl.__nee4b568280f14116b953c323, Borland.Vcl.__n529e580687b6b2426e710764
{
internal RtGraph2D.TRtGraph2D FGraph;
internal string FCaption;
internal bool FExtendedAxisOptions;
internal bool FExtendedBarLabelOptions;
internal bool FInteractiveCalculationRanges;
internal bool FShowFitCovariance;
internal bool FShowOutliersSupport;
internal bool FZoomScrollPanningOptions;
/// <summary>Created by the first Show and freed in Dispose.</summary>
internal RtGraphEdit.TGraphEdit FDialog;
protected internal bool Disposed_;
/// <summary>
/// The field is set first so that a dialog created later by Show still gets the caption. The dialog
/// is touched only if it already exists, so setting a property never creates it.
/// </summary>
internal void SetCaption(string Value)
{
FCaption = Value;
if (FDialog != null)
FDialog.Caption = Value;
}
/// <summary>
/// Registering free notification on the chart makes it call Notification with opRemove when it goes
/// away, which clears FGraph. A null value is stored and forwarded as null and registers nothing.
/// </summary>
internal void SetGraph(RtGraph2D.TRtGraph2D Value)
{
FGraph = Value;
if (Value!=null)
Value.FreeNotification(this);
if (FDialog!=null)
FDialog.Graph = Value;
}
/// <summary>
/// Uses the same store-then-forward steps as SetCaption. The field is what Show copies when the
/// dialog is created or shown again.
/// </summary>
internal void SetExtendedAxisOptions(bool Value)
{
FExtendedAxisOptions = Value;
if (FDialog != null)
FDialog.ExtendedAxisOptions = Value;
}
internal void SetExtendedBarLabelOptions(bool Value)
{
FExtendedBarLabelOptions = Value;
if (FDialog!=null)
FDialog.ExtendedBarLabelOptions = Value;
}
/// <summary>
/// The constructor sets this field to true before any setter runs, so it is the only flag that
/// starts enabled apart from anything streamed in later.
/// </summary>
internal void SetInteractiveCalculationRanges(bool Value)
{
FInteractiveCalculationRanges = Value;
if (FDialog!=null)
FDialog.InteractiveCalculationRanges = Value;
}
internal void SetShowFitCovariance(bool Value)
{
FShowFitCovariance = Value;
if (FDialog!=null)
FDialog.ShowFitCovariance = Value;
}
/// <summary>
/// Starts false from the constructor. Like the other flags, it reaches a dialog only when the
/// dialog exists or when Show runs.
/// </summary>
internal void SetShowOutliersSupport(bool Value)
{
FShowOutliersSupport = Value;
if (FDialog!=null)
FDialog.ShowOutliersSupport = Value;
}
internal void SetZoomScrollPanningOptions(bool Value)
{
FZoomScrollPanningOptions = Value;
if (FDialog!=null)
FDialog.ZoomScrollPanningOptions = Value;
}
/// <summary>
/// The base handling runs first. After that, FGraph is cleared only on removal of the exact object
/// it holds, so removing any other component leaves the reference alone. Only the field is cleared
/// here: an existing dialog keeps its Graph until Show copies FGraph again.
/// </summary>
protected internal virtual void Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation)
{
Borland.Vcl.TComponentHelper.Notification(this, AComponent, Operation);
if ((Operation==Borland.Vcl.TOperation.opRemove) && System.Object.Equals(AComponent, FGraph))
FGraph = null;
}
/// <summary>
/// This explicit interface method sends the framework's call to the virtual Notification, so
/// overrides in subclasses take effect.
/// </summary>
void Borland.Vcl.__nee4b568280f14116b953c323.Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation)
{
this.Notification(AComponent, Operation);
}
/// <summary>
/// TComponentHelper.Create ties the component to its owner, and it must run before ComponentState
/// or Owner are read below. All flags other than the two set here start false, and the caption
/// starts null.
/// </summary>
public TRtGraphSettingsTool(System.ComponentModel.Component AOwner)
{
Borland.Vcl.TComponentHelper.Create(this, AOwner);
FShowOutliersSupport = false;
FInteractiveCalculationRanges = true;
if ((Borland.Vcl.TComponentHelper.get_ComponentState(this) & Borland.Vcl.TComponentState.csDesigning) != 0 && AOwner != null)
{
// At design time, every component of the owner is scanned, and each chart found is assigned
// through Graph, so the last chart in the owner's list wins. For example, with charts at index 1
// and index 4, Graph ends as the one at index 4, and both charts were registered for free
// notification along the way. The AOwner null check above keeps this scan from reading an
// ownerless component.
for (int I=0, Last = Borland.Vcl.TComponentHelper.get_ComponentCount(Borland.Vcl.TComponentHelper.get_Owner(this))-1; I <= Last; I++)
if (Borland.Vcl.TComponentHelper.get_Components(Borland.Vcl.TComponentHelper.get_Owner(this), I) is RtGraph2D.TRtGraph2D)
Graph = Borland.Vcl.TComponentHelper.get_Components(Borland.Vcl.TComponentHelper.get_Owner(this), I) as RtGraph2D.TRtGraph2D;
// A caption is built only when a chart was found. For example, a chart whose CaptionAsString
// returns "Sales" gives "Set properties of: Sales". With no chart, the caption stays null.
if (Graph != null)
{
Caption = "Set properties of: " + Graph.CaptionAsString();
}
}
}
/// <summary>
/// The Disposed_ flag makes repeated calls do nothing. The dialog is freed before base disposal,
/// and the flag is set only after base.Dispose returns.
/// </summary>
public new virtual void Dispose()
{
if (!Disposed_)
{
if (FDialog != null)
FDialog.Free();
base.Dispose();
Disposed_ = true;
}
}
/// <summary>
/// The dialog is created with no owner, so this component releases it in Dispose. Every call copies
/// all fields again, so a Graph cleared by Notification or changed through a setter is always
/// applied before the dialog is displayed.
/// </summary>
public void Show()
{
if (FDialog==null)
FDialog = new RtGraphEdit.TGraphEdit(null as System.ComponentModel.Component);
FDialog.Caption = FCaption;
FDialog.ExtendedAxisOptions = FExtendedAxisOptions;
FDialog.ExtendedBarLabelOptions = FExtendedBarLabelOptions;
FDialog.InteractiveCalculationRanges = FInteractiveCalculationRanges;
FDialog.ShowFitCovariance = FShowFitCovariance;
FDialog.ShowOutliersSupport = FShowOutliersSupport;
FDialog.ZoomScrollPanningOptions = FZoomScrollPanningOptions;
// This can be null when no chart was found at design time or the chart was removed.
FDialog.Graph = FGraph;
FDialog.Show();
}
/// <summary>The Caption of the property dialog</summary>
[System.ComponentModel.Browsable(true)]
public string Caption
{
get
{
return FCaption;
}
set
{
// Goes through SetCaption so an already-created dialog is updated immediately.
this.SetCaption(value);
}
}
/// <summary>graphobject, which will be changed</summary>
[System.ComponentModel.Browsable(true)]
public RtGraph2D.TRtGraph2D Graph
{
get
{
return FGraph;
}
set
{
// Goes through SetGraph, which also registers free notification with the new chart.
this.SetGraph(value);
}
}
/// <summary>Adds extended axis options to the property dialog</summary>
[System.ComponentModel.Browsable(true)]
public bool ExtendedAxisOptions
{
get
{
return FExtendedAxisOptions;
}
set
{
// Setting this updates a live dialog at once through the setter. Reading it returns the stored
// field.
this.SetExtendedAxisOptions(value);
}
}
/// <summary>Adds extended bar label options to the property dialog</summary>
[System.ComponentModel.Browsable(true)]
public bool ExtendedBarLabelOptions
{
get
{
return FExtendedBarLabelOptions;
}
set
{
this.SetExtendedBarLabelOptions(value);
}
}
/// <summary>changes the calculation ranges if mouse based capturing to chart has been done</summary>
[System.ComponentModel.Browsable(true)]
public bool InteractiveCalculationRanges
{
get
{
return FInteractiveCalculationRanges;
}
set
{
// Defaults to true from the constructor.
this.SetInteractiveCalculationRanges(value);
}
}
/// <summary>Sets the visibility of the Covarianz matrix of the Fit</summary>
[System.ComponentModel.Browsable(true)]
public bool ShowFitCovariance
{
get
{
return FShowFitCovariance;
}
set
{
this.SetShowFitCovariance(value);
}
}
/// <summary>Sets he visibility of the outliers criteria controls</summary>
[System.ComponentModel.Browsable(true)]
public bool ShowOutliersSupport
{
get
{
return FShowOutliersSupport;
}
set
{
// Defaults to false from the constructor.
this.SetShowOutliersSupport(value);
}
}
/// <summary>Adds additional Zoom/Scroll/Panning - Options</summary>
[System.ComponentModel.Browsable(true)]
public bool ZoomScrollPanningOptions
{
get
{
return FZoomScrollPanningOptions;
}
set
{
this.SetZoomScrollPanningOptions(value);
}
}
/// <summary>
/// The name is kept by TComponentHelper, not in a field of this class.
/// </summary>
[return: Borland.Vcl.TComponentName]
protected internal string GetName()
{
return Borland.Vcl.TComponentHelper.GetName(this);
}
[return: Borland.Vcl.TComponentName]
public string get_Name()
{
return this.GetName();
}
protected internal virtual void SetName([System.Runtime.InteropServices.In][Borland.Vcl.TComponentName] string NewName)
{
Borland.Vcl.TComponentHelper.SetName(this, NewName);
}
/// <summary>
/// This explicit interface method sends the call to the virtual SetName so overrides apply.
/// </summary>
void Borland.Vcl.__nee4b568280f14116b953c323.SetName(string NewName)
{
this.SetName(NewName);
}
/// <summary>
/// Together with get_Name, this accessor pair goes through the overridable GetName and SetName.
/// </summary>
public void set_Name([System.Runtime.InteropServices.In][Borland.Vcl.TComponentName] string NewName)
{
this.SetName(NewName);
}
/// <summary>
/// Whether the name is streamed is decided entirely by TComponentHelper.
/// </summary>
public bool stored_Name()
{
return Borland.Vcl.TComponentHelper.stored_Name(this);
}
protected internal object GetTag()
{
return Borland.Vcl.TComponentHelper.GetTag(this);
}
/// <summary>
/// The Tag value is kept by TComponentHelper through GetTag and SetTag, not by this class.
/// </summary>
[System.ComponentModel.Browsable(true)]
public object Tag
{
get
{
return this.GetTag();
}
set
{
this.SetTag(value);
}
}
protected internal void SetTag(object Value)
{
Borland.Vcl.TComponentHelper.SetTag(this, Value);
}
protected internal void ChangeName([System.Runtime.InteropServices.In][Borland.Vcl.TComponentName] System.String NewName)
{
Borland.Vcl.TComponentHelper.ChangeName(this, NewName);
}
/// <summary>
/// Streaming of extra properties is left to TComponentHelper. This class adds none of its own.
/// </summary>
protected internal virtual void DefineProperties(Borland.Vcl.TFiler Filer)
{
Borland.Vcl.TComponentHelper.DefineProperties(this, Filer);
}
/// <summary>
/// This explicit interface method sends the call to the virtual DefineProperties.
/// </summary>
void Borland.Vcl.__n529e580687b6b2426e710764.DefineProperties(Borland.Vcl.TFiler Filer)
{
this.DefineProperties(Filer);
}
protected internal virtual void GetChildren(Borland.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
{
Borland.Vcl.TComponentHelper.GetChildren(this, Proc, Root);
}
void Borland.Vcl.__nee4b568280f14116b953c323.GetChildren(Borland.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
{
this.GetChildren(Proc, Root);
}
/// <summary>
/// Each of the child-related virtuals below uses TComponentHelper's behaviour, and an explicit
/// interface method sends each one back to its virtual.
/// </summary>
protected internal virtual System.ComponentModel.Component GetChildOwner()
{
return Borland.Vcl.TComponentHelper.GetChildOwner(this);
}
System.ComponentModel.Component Borland.Vcl.__nee4b568280f14116b953c323.GetChildOwner()
{
return this.GetChildOwner();
}
protected internal virtual System.ComponentModel.Component GetChildParent()
{
return Borland.Vcl.TComponentHelper.GetChildParent(this);
}
System.ComponentModel.Component Borland.Vcl.__nee4b568280f14116b953c323.GetChildParent()
{
return this.GetChildParent();
}
protected internal virtual System.MarshalByRefObject GetOwner()
{
return Borland.Vcl.TComponentHelper.GetOwner(this);
}
System.MarshalByRefObject Borland.Vcl.__n529e580687b6b2426e710764.GetOwner()
{
return this.GetOwner();
}
protected internal Borland.Vcl.TComponentSite GetSiteObject()
{
return Borland.Vcl.TComponentHelper.GetSiteObject(this);
}
protected internal void HandleDisposed(System.Object Sender, System.EventArgs Args)
{
Borland.Vcl.TComponentHelper.HandleDisposed(this, Sender, Args);
}
/// <summary>
/// After streaming, Loaded does only the helper's work. The chart search happens in the
/// constructor, not here.
/// </summary>
protected internal virtual void Loaded()
{
Borland.Vcl.TComponentHelper.Loaded(this);
}
void Borland.Vcl.__nee4b568280f14116b953c323.Loaded()
{
this.Loaded();
}
protected internal virtual void PaletteCreated()
{
Borland.Vcl.TComponentHelper.PaletteCreated(this);
}
void Borland.Vcl.__nee4b568280f14116b953c323.PaletteCreated()
{
this.PaletteCreated();
}
/// <summary>
/// Reading and writing state are left to TComponentHelper, so only the published properties the
/// helper handles are streamed.
/// </summary>
protected internal virtual void ReadState(Borland.Vcl.TReader Reader)
{
Borland.Vcl.TComponentHelper.ReadState(this, Reader);
}
void Borland.Vcl.__nee4b568280f14116b953c323.ReadState(Borland.Vcl.TReader Reader)
{
this.ReadState(Reader);
}
protected internal void SetAncestor(System.Boolean Value)
{
Borland.Vcl.TComponentHelper.SetAncestor(this, Value);
}
/// <summary>
/// SetChildren is marked with a default of true.
/// </summary>
protected internal void SetDesigning(System.Boolean Value, [System.Runtime.InteropServices.DefaultParameterValue(true)] System.Boolean SetChildren)
{
Borland.Vcl.TComponentHelper.SetDesigning(this, Value, SetChildren);
}
protected internal void SetInline(System.Boolean Value)
{
Borland.Vcl.TComponentHelper.SetInline(this, Value);
}
protected internal void SetDesignInstance(System.Boolean Value)
{
Borland.Vcl.TComponentHelper.SetDesignInstance(this, Value);
}
protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
{
Borland.Vcl.TComponentHelper.SetChildOrder(this, Child, Order);
}
void Borland.Vcl.__nee4b568280f14116b953c323.SetChildOrder(System.ComponentModel.Component Child, int Order)
{
this.SetChildOrder(Child, Order);
}
/// <summary>
/// Updating and Updated only pass through to TComponentHelper.
/// </summary>
protected internal virtual void Updating()
{
Borland.Vcl.TComponentHelper.Updating(this);
}
void Borland.Vcl.__nee4b568280f14116b953c323.Updating()
{
this.Updating();
}
protected internal virtual void Updated()
{
Borland.Vcl.TComponentHelper.Updated(this);
}
void Borland.Vcl.__nee4b568280f14116b953c323.Updated()
{
this.Updated();
}
/// <summary>
/// The validation hooks below all pass through unchanged, so this component adds no rules of its
/// own about renames, containers or inserts.
/// </summary>
protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.In] System.String CurName, [System.Runtime.InteropServices.In] System.String NewName)
{
Borland.Vcl.TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
}
void Borland.Vcl.__nee4b568280f14116b953c323.ValidateRename(System.ComponentModel.Component AComponent, System.String CurName, System.String NewName)
{
this.ValidateRename(AComponent, CurName, NewName);
}
protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
{
Borland.Vcl.TComponentHelper.ValidateContainer(this, AComponent);
}
void Borland.Vcl.__nee4b568280f14116b953c323.ValidateContainer(System.ComponentModel.Component AComponent)
{
this.ValidateContainer(AComponent);
}
protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
{
Borland.Vcl.TComponentHelper.ValidateInsert(this, AComponent);
}
void Borland.Vcl.__nee4b568280f14116b953c323.ValidateInsert(System.ComponentModel.Component AComponent)
{
this.ValidateInsert(AComponent);
}
protected internal virtual void WriteState(Borland.Vcl.TWriter Writer)
{
Borland.Vcl.TComponentHelper.WriteState(this, Writer);
}
void Borland.Vcl.__nee4b568280f14116b953c323.WriteState(Borland.Vcl.TWriter Writer)
{
this.WriteState(Writer);
}
/// <summary>
/// Components owned by this tool are destroyed by the helper. The dialog is not among them, because
/// it is created with no owner.
/// </summary>
public void DestroyComponents()
{
Borland.Vcl.TComponentHelper.DestroyComponents(this);
}
public void Destroying()
{
Borland.Vcl.TComponentHelper.Destroying(this);
}
public virtual System.Boolean ExecuteAction(Borland.Vcl.TBasicAction Action)
{
return Borland.Vcl.TComponentHelper.ExecuteAction(this, Action);
}
public System.ComponentModel.Component FindComponent([System.Runtime.InteropServices.In] System.String AName)
{
return Borland.Vcl.TComponentHelper.FindComponent(this, AName);
}
/// <summary>
/// This is the same mechanism SetGraph calls on the chart, here for this component as the target.
/// </summary>
public void FreeNotification(System.ComponentModel.Component AComponent)
{
Borland.Vcl.TComponentHelper.FreeNotification(this, AComponent);
}
public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
{
Borland.Vcl.TComponentHelper.RemoveFreeNotification(this, AComponent);
}
public Borland.Vcl.TComponentEnumerator GetEnumerator()
{
return Borland.Vcl.TComponentHelper.GetEnumerator(this);
}
public virtual System.ComponentModel.Component GetParentComponent()
{
return Borland.Vcl.TComponentHelper.GetParentComponent(this);
}
public virtual System.String GetNamePath()
{
return Borland.Vcl.TComponentHelper.GetNamePath(this);
}
public virtual System.Boolean HasParent()
{
return Borland.Vcl.TComponentHelper.HasParent(this);
}
public void InsertComponent(System.ComponentModel.Component AComponent)
{
Borland.Vcl.TComponentHelper.InsertComponent(this, AComponent);
}
public void RemoveComponent(System.ComponentModel.Component AComponent)
{
Borland.Vcl.TComponentHelper.RemoveComponent(this, AComponent);
}
public virtual void SetParentComponent(System.ComponentModel.Component Value)
{
Borland.Vcl.TComponentHelper.SetParentComponent(this, Value);
}
public void SetSubComponent(System.Boolean IsSubComponent)
{
Borland.Vcl.TComponentHelper.SetSubComponent(this, IsSubComponent);
}
public virtual System.Boolean UpdateAction(Borland.Vcl.TBasicAction Action)
{
return Borland.Vcl.TComponentHelper.UpdateAction(this, Action);
}
public System.Boolean IsImplementorOf([System.Runtime.InteropServices.In] System.Object I)
{
return Borland.Vcl.TComponentHelper.IsImplementorOf(this, I);
}
/// <summary>
/// The result is decided by TComponentHelper for the given interface reference and operation.
/// </summary>
public System.Boolean ReferenceInterface([System.Runtime.InteropServices.In] System.Object I, Borland.Vcl.TOperation Operation)
{
return Borland.Vcl.TComponentHelper.ReferenceInterface(this, I, Operation);
}
/// <summary>
/// These static helpers act on any component passed in, not on this instance.
/// </summary>
public static void ChangeComponentName(System.ComponentModel.Component Instance, [System.Runtime.InteropServices.In] System.String NewName)
{
Borland.Vcl.TComponentHelper.ChangeComponentName(Instance, NewName);
}
public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
{
Borland.Vcl.TComponentHelper.SetComponentParent(Instance, Parent);
}
protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
{
Borland.Vcl.TPersistentHelper.AssignTo(this, Dest);
}
void Borland.Vcl.__n529e580687b6b2426e710764.AssignTo(System.MarshalByRefObject Dest)
{
this.AssignTo(Dest);
}
public virtual void Assign(System.MarshalByRefObject Source)
{
Borland.Vcl.TPersistentHelper.Assign(this, Source);
}
public virtual Borland.Vcl.IDesignerNotify GetRootDesigner()
{
return Borland.Vcl.TPersistentHelper.GetRootDesigner(this);
}
/// <summary>
/// Dispose calls Free on the dialog, not on this component.
/// </summary>
public void Free()
{
Borland.Delphi.TObjectHelper.Free(this);
}
public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
{
return Borland.Delphi.TObjectHelper.ClassType(this);
}
/// <summary>
/// The class-level methods below take a MetaClass as Self, since they describe the class rather
/// than an instance.
/// </summary>
public static System.String ClassName(MetaClass Self)
{
return Borland.Delphi.TObjectHelper.ClassName(Self);
}
public static System.Boolean ClassNameIs(MetaClass Self, [System.Runtime.InteropServices.In] System.String Name)
{
return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
}
public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(MetaClass Self)
{
return Borland.Delphi.TObjectHelper.ClassParent(Self);
}
public static System.Type ClassInfo(MetaClass Self)
{
return Borland.Delphi.TObjectHelper.ClassInfo(Self);
}
public static System.Boolean InheritsFrom(MetaClass Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
{
return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
}
public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [System.Runtime.InteropServices.In] System.String AName)
{
return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
}
public static System.String MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
{
return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
}
public System.Object FieldAddress([System.Runtime.InteropServices.In] System.String AName)
{
return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
}
/// <summary>
/// Message is passed by reference, so the helper's handling can replace the object the caller
/// holds.
/// </summary>
public void Dispatch(ref System.Object Message)
{
Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
}
/// <summary>
/// Running the class constructor of the RtGraphSettingsTool.Units.RtGraphSettingsTool type makes
/// its static setup happen before this class is used.
/// </summary>
static TRtGraphSettingsTool()
{
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtGraphSettingsTool.Units.RtGraphSettingsTool).TypeHandle);
}
[System.Runtime.InteropServices.ComVisible(false)]
[System.CLSCompliant(false)]
public class MetaClass : Borland.Delphi.__na21253d601aa31a4612b438b
{
/// <summary>
/// This single shared instance is created when MetaClass is first used. The static constructor
/// below also forces TRtGraphSettingsTool's class constructor.
/// </summary>
public static MetaClass Instance = new MetaClass();
static MetaClass()
{
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRtGraphSettingsTool).TypeHandle);
}
/// <summary>
/// Creates a new TRtGraphSettingsTool for the given owner and returns it as object. The
/// constructor's chart search therefore runs on every instance made this way.
/// </summary>
public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
{
return (new TRtGraphSettingsTool(AOwner));
}
public MetaClass()
{
// Records the type handle of TRtGraphSettingsTool in the inherited FInstanceTypeHandle field,
// tying this MetaClass to that type.
FInstanceTypeHandle = typeof(TRtGraphSettingsTool).TypeHandle;
}
protected internal virtual void UpdateRegistry(bool Register, [System.Runtime.InteropServices.In] string ClassID, [System.Runtime.InteropServices.In] string ProgID)
{
// Registration is left entirely to TComponentHelper, with the class and program IDs passed
// unchanged.
Borland.Vcl.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
}
}
}
}
