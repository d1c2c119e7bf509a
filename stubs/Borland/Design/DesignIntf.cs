// Stand-in for the Borland IDE design API (DesignIntf, DesignEditors, VCLEditors): the designer
// interface, component and property editor base classes, the palette and category registration
// and the editors' registries. The IDE is a host these machines lack; StandInDesigner below plays
// its part (a form as the root, components created on it, Modified counted).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Borland.Delphi;
using Borland.Vcl.Design.Units;

namespace Borland.Vcl
{
    public delegate void TGetStrProc(string S);
}

namespace Borland.Vcl.Design.DesignIntf { public static class NamespaceMarker { } }
namespace Borland.Vcl.Design.DesignEditors { public static class NamespaceMarker { } }
namespace Borland.Vcl.Design.VCLEditors { public static class NamespaceMarker { } }

namespace Borland.Vcl.Design
{
    [Flags]
    public enum TPropertyAttributes
    {
        paValueList = 1, paSubProperties = 2, paDialog = 4, paMultiSelect = 8, paAutoUpdate = 0x10, paSortList = 0x20,
        paReadOnly = 0x40, paRevertable = 0x80, paFullWidthName = 0x100, paVolatileSubProperties = 0x200, paVCL = 0x400,
        paNotNestable = 0x800, paDisplayReadOnly = 0x1000, paCustomDropDown = 0x2000, paValueEditable = 0x4000,
    }

    public interface IDesigner60
    {
        Component GetRoot();
        Component GetComponent(string Name);
        string GetComponentName(Component Component);
        void GetComponentNames(Type TypeData, TGetStrProc Proc);
        Component CreateComponent(Type ComponentClass, Component Parent, int Left, int Top, int Width, int Height);
        void Modified();
    }

    public interface IDesigner : IDesigner60 { }

    public interface ICustomPropertyDrawing { }
    public interface ICustomPropertyListDrawing { }

    /// <summary>A component editor: verbs for the component's context menu, Edit on double click.</summary>
    public class TComponentEditor
    {
        public Component Component { get; }
        public IDesigner Designer { get; }
        public TComponentEditor(Component AComponent, IDesigner ADesigner) { Component = AComponent; Designer = ADesigner; }
        public virtual void Edit() { if (GetVerbCount() > 0) ExecuteVerb(0); }
        public virtual void ExecuteVerb(int Index) { }
        public virtual string GetVerb(int Index) => "";
        public virtual int GetVerbCount() => 0;

        public class __nfce92e2b12d353066a465689 : __na21253d601aa31a4612b438b
        {
            public static __na21253d601aa31a4612b438b __nb235c1e93c71e7796b98d39c = new __nfce92e2b12d353066a465689();
            public __nfce92e2b12d353066a465689() { FInstanceTypeHandle = typeof(TComponentEditor).TypeHandle; }
            public virtual object __n44d8890f883820620ec58307(Component AComponent, IDesigner ADesigner) => Activator.CreateInstance(InstanceType, AComponent, ADesigner);
        }
    }

    /// <summary>An object inspector property editor over one property of the selected components.</summary>
    public class TPropertyEditor : IDisposable
    {
        readonly List<KeyValuePair<MarshalByRefObject, PropertyInfo>> FProps = new List<KeyValuePair<MarshalByRefObject, PropertyInfo>>();
        public IDesigner Designer { get; }
        public int PropCount => FProps.Count;
        public bool Disposed_;
        /// <summary>
        /// The count is ignored in this stub, and PropCount follows the entries given to
        /// SetPropEntry; Delphi's editor sizes its property list from APropCount.
        /// </summary>
        public TPropertyEditor(IDesigner ADesigner, int APropCount) { Designer = ADesigner; }

        /// <summary>Stand-in: the inspector hands the editor one selected instance and its property.</summary>
        public void SetPropEntry(int Index, MarshalByRefObject AInstance, PropertyInfo APropInfo)
        {
            while (FProps.Count <= Index) FProps.Add(default);
            FProps[Index] = new KeyValuePair<MarshalByRefObject, PropertyInfo>(AInstance, APropInfo);
        }
        public MarshalByRefObject GetComponent(int Index) => FProps[Index].Key;
        public Type GetPropType() => FProps[0].Value.PropertyType;
        public virtual string GetName() => FProps[0].Value.Name;
        public object GetObjValue() => FProps[0].Value.GetValue(FProps[0].Key, null);
        public void SetObjValue(object Value) { foreach (var p in FProps) p.Value.SetValue(p.Key, Value, null); Modified(); }
        public double GetFloatValue() => Convert.ToDouble(GetObjValue());
        public void SetFloatValue(double Value) { foreach (var p in FProps) p.Value.SetValue(p.Key, Convert.ChangeType(Value, p.Value.PropertyType), null); Modified(); }
        public string GetStrValue() => Convert.ToString(GetObjValue());
        public void SetStrValue(string Value) => SetObjValue(Value);
        public int GetOrdValue() => Convert.ToInt32(GetObjValue());
        public void SetOrdValue(int Value) { foreach (var p in FProps) p.Value.SetValue(p.Key, p.Value.PropertyType.IsEnum ? Enum.ToObject(p.Value.PropertyType, Value) : Convert.ChangeType(Value, p.Value.PropertyType), null); Modified(); }
        public void Modified() => Designer?.Modified();
        public Component GetComponentReference() => GetObjValue() as Component;
        public bool AllEqual() { var v = GetObjValue(); foreach (var p in FProps) if (!Equals(p.Value.GetValue(p.Key, null), v)) return false; return true; }

        public virtual void Edit() { }
        /// <summary>
        /// This stub gives only paRevertable, where Delphi's TPropertyEditor gives paMultiSelect
        /// and paRevertable.
        /// </summary>
        public virtual TPropertyAttributes GetAttributes() => TPropertyAttributes.paRevertable;
        public virtual string GetValue() => Convert.ToString(GetObjValue());
        public virtual void SetValue(string Value) { }
        public virtual void GetValues(TGetStrProc Proc) { }
        public virtual void Destroy() { Disposed_ = true; }
        public void Dispose() => Destroy();

        public class MetaTPropertyEditor : __na21253d601aa31a4612b438b
        {
            public static __na21253d601aa31a4612b438b ClassInfo = new MetaTPropertyEditor();
            public MetaTPropertyEditor() { FInstanceTypeHandle = typeof(TPropertyEditor).TypeHandle; }
            public virtual object Create(IDesigner ADesigner, int APropCount) => Activator.CreateInstance(InstanceType, ADesigner, APropCount);
        }
    }

    public class TOrdinalProperty : TPropertyEditor
    {
        public TOrdinalProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) { }
    }

    public class TIntegerProperty : TOrdinalProperty
    {
        public TIntegerProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) { }
        /// <summary>
        /// Only the parse is done here, so a value outside the property's range is not rejected;
        /// Delphi's TIntegerProperty raises an EPropertyError for a number outside its MinValue and
        /// MaxValue.
        /// </summary>
        public override void SetValue(string Value) => SetOrdValue(int.Parse(Value));
        public new class MetaTIntegerProperty : MetaTPropertyEditor
        {
            public static new __na21253d601aa31a4612b438b ClassInfo = new MetaTIntegerProperty();
            public MetaTIntegerProperty() { FInstanceTypeHandle = typeof(TIntegerProperty).TypeHandle; }
        }
    }

    public class TEnumProperty : TOrdinalProperty
    {
        public TEnumProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) { }
        public override TPropertyAttributes GetAttributes() => TPropertyAttributes.paMultiSelect | TPropertyAttributes.paValueList | TPropertyAttributes.paSortList | TPropertyAttributes.paRevertable;
        public override void GetValues(TGetStrProc Proc) { foreach (var n in Enum.GetNames(GetPropType())) Proc(n); }
        /// <summary>
        /// A name the enum lacks throws Enum.Parse's ArgumentException in this stub, where Delphi
        /// raises an EPropertyError for an invalid property value.
        /// </summary>
        public override void SetValue(string Value) => SetOrdValue(Convert.ToInt32(Enum.Parse(GetPropType(), Value)));
        public class MetaTEnumProperty : MetaTPropertyEditor
        {
            public static new __na21253d601aa31a4612b438b ClassInfo = new MetaTEnumProperty();
            public MetaTEnumProperty() { FInstanceTypeHandle = typeof(TEnumProperty).TypeHandle; }
        }
    }

    public class TFloatProperty : TPropertyEditor
    {
        public TFloatProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) { }
        public override string GetValue() => GetFloatValue().ToString();
        public override void SetValue(string Value) => SetFloatValue(double.Parse(Value));
        public class MetaTFloatProperty : MetaTPropertyEditor
        {
            public static new __na21253d601aa31a4612b438b ClassInfo = new MetaTFloatProperty();
            public MetaTFloatProperty() { FInstanceTypeHandle = typeof(TFloatProperty).TypeHandle; }
        }
    }

    public class TStringProperty : TPropertyEditor
    {
        public TStringProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) { }
        public override string GetValue() => GetStrValue();
        public override void SetValue(string Value) => SetStrValue(Value);
    }

    public class TClassProperty : TPropertyEditor
    {
        public TClassProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) { }
        public override TPropertyAttributes GetAttributes() => TPropertyAttributes.paMultiSelect | TPropertyAttributes.paSubProperties | TPropertyAttributes.paReadOnly;
        public override string GetValue() => "(" + GetPropType().Name + ")";
    }

    public class TComponentProperty : TPropertyEditor
    {
        public TComponentProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) { }
        public override TPropertyAttributes GetAttributes() => TPropertyAttributes.paMultiSelect | TPropertyAttributes.paValueList | TPropertyAttributes.paSortList | TPropertyAttributes.paRevertable;
        public override string GetValue() => GetObjValue() is Component c ? Designer.GetComponentName(c) : "";
        public override void GetValues(TGetStrProc Proc) => Designer.GetComponentNames(GetPropType(), Proc);
        /// <summary>
        /// A name that matches no component on the root sets the property to null here without an
        /// error; Delphi's TComponentProperty raises an EPropertyError for a name it cannot resolve
        /// to a component of the property's class.
        /// </summary>
        public override void SetValue(string Value) => SetObjValue(string.IsNullOrEmpty(Value) ? null : Designer.GetComponent(Value));
    }

    /// <summary>
    /// Edit keeps the empty base body in this stub, so no font dialog opens, unlike Delphi's
    /// TFontProperty, whose Edit shows a font dialog.
    /// </summary>
    public class TFontProperty : TClassProperty
    {
        public TFontProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) { }
        public override TPropertyAttributes GetAttributes() => base.GetAttributes() | TPropertyAttributes.paDialog;
    }

    /// <summary>The stand-in designer: a root form, components created on it by class, changes counted.</summary>
    public class StandInDesigner : IDesigner
    {
        public readonly Component Root;
        public int ModifiedCount;
        public StandInDesigner(Component ARoot) { Root = ARoot; }
        public Component GetRoot() => Root;
        IEnumerable<Component> All() { for (int i = 0; i < TComponentHelper.get_ComponentCount(Root); i++) yield return TComponentHelper.get_Components(Root, i); }
        public Component GetComponent(string Name) { foreach (var c in All()) if (string.Equals(TComponentHelper.get_Name(c), Name, StringComparison.OrdinalIgnoreCase)) return c; return null; }
        public string GetComponentName(Component Component) => TComponentHelper.get_Name(Component);
        public void GetComponentNames(Type TypeData, TGetStrProc Proc) { foreach (var c in new List<Component>(All())) if (TypeData.IsInstanceOfType(c)) Proc(TComponentHelper.get_Name(c)); }
        public void Modified() => ModifiedCount++;

        /// <summary>As the IDE's drop of a palette component: made with the root as owner, named, placed.</summary>
        public Component CreateComponent(Type ComponentClass, Component Parent, int Left, int Top, int Width, int Height)
        {
            var c = (Component)Activator.CreateInstance(ComponentClass, Root);
            string baseName = ComponentClass.Name.StartsWith("T") ? ComponentClass.Name.Substring(1) : ComponentClass.Name;
            int n = 1; while (GetComponent(baseName + n) != null) n++;
            var setName = ComponentClass.GetMethod("SetName", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(string) }, null);
            if (setName != null) setName.Invoke(c, new object[] { baseName + n }); else TComponentHelper.SetName(c, baseName + n);
            if (c is TControl ctl)
            {
                if (Parent is TWinControl p) ctl.Parent = p;
                if (Width > 0 && Height > 0) ctl.SetBounds(Left, Top, Width, Height);
            }
            Modified();
            return c;
        }

        /// <summary>The component editor registered for the component's class or its nearest ancestor.</summary>
        public TComponentEditor GetComponentEditor(Component AComponent)
        {
            // A component with no editor registered for its class or any ancestor gets null in
            // this stub; the IDE gives it a default component editor instead.
            for (var t = AComponent.GetType(); t != null; t = t.BaseType)
                if (Units.DesignIntf.ComponentEditors.TryGetValue(t, out var e)) return (TComponentEditor)Activator.CreateInstance(e, AComponent, this);
            return null;
        }

        /// <summary>The property editor registered for the property (by type, class and name, as the IDE matches them), set on it; none for a property the inspector does not show.</summary>
        public TPropertyEditor GetPropertyEditor(MarshalByRefObject AInstance, string PropName)
        {
            var pi = AInstance.GetType().GetProperty(PropName, BindingFlags.Instance | BindingFlags.Public);
            if (pi == null || pi.GetCustomAttribute<BrowsableAttribute>()?.Browsable == false) return null;
            Type best = null; int bestScore = -1;
            foreach (var r in Units.DesignIntf.PropertyEditors)
            {
                if (!r.PropertyType.IsAssignableFrom(pi.PropertyType)) continue;
                if (r.ComponentClass != null && !r.ComponentClass.IsInstanceOfType(AInstance)) continue;
                if (!string.IsNullOrEmpty(r.PropertyName) && !string.Equals(r.PropertyName, PropName, StringComparison.OrdinalIgnoreCase)) continue;
                int score = (r.ComponentClass != null ? 2 : 0) + (string.IsNullOrEmpty(r.PropertyName) ? 0 : 1);
                if (score >= bestScore) { best = r.EditorClass; bestScore = score; }
            }
            // Only registered editors are found here, so a property with no matching registration
            // gets no editor; the IDE falls back to a default editor chosen by the property's
            // type.
            if (best == null) return null;
            var ed = (TPropertyEditor)Activator.CreateInstance(best, this, 1);
            ed.SetPropEntry(0, AInstance, pi);
            return ed;
        }
    }
}

namespace Borland.Vcl.Design.Units
{
    /// <summary>A registered property editor: property type, component class (or null), property name (or empty), editor class.</summary>
    public class TPropertyEditorRegistration
    {
        public Type PropertyType, ComponentClass, EditorClass;
        public string PropertyName;
    }

    /// <summary>The DesignIntf unit: registration of editors and categories, kept in registries.</summary>
    public sealed class DesignIntf
    {
        public const string sActionCategoryName = "Action", sDataCategoryName = "Data", sDatabaseCategoryName = "Database",
            sDragNDropCategoryName = "Drag, Drop and Docking", sHelpCategoryName = "Help and Hints", sLayoutCategoryName = "Layout",
            sLegacyCategoryName = "Legacy", sLinkageCategoryName = "Linkage", sLocaleCategoryName = "Locale", sLocalizableCategoryName = "Localizable",
            sMiscellaneousCategoryName = "Miscellaneous", sVisualCategoryName = "Visual", sInputCategoryName = "Input";
        public static bool GReferenceExpandable = true;

        public static readonly Dictionary<Type, Type> ComponentEditors = new Dictionary<Type, Type>();
        public static readonly List<TPropertyEditorRegistration> PropertyEditors = new List<TPropertyEditorRegistration>();
        /// <summary>Category name → the entries put in it (property names, property types, or (class, names) pairs).</summary>
        public static readonly Dictionary<string, List<object>> Categories = new Dictionary<string, List<object>>();

        public static void RegisterComponentEditor(Type ComponentClass, Type ComponentEditor) => ComponentEditors[ComponentClass] = ComponentEditor;
        public static void RegisterPropertyEditor(Type PropertyType, Type ComponentClass, string PropertyName, Type EditorClass)
            => PropertyEditors.Add(new TPropertyEditorRegistration { PropertyType = PropertyType, ComponentClass = ComponentClass, PropertyName = PropertyName, EditorClass = EditorClass });

        static List<object> Category(string Name) { if (!Categories.TryGetValue(Name, out var l)) Categories[Name] = l = new List<object>(); return l; }
        public static void RegisterPropertiesInCategory(string CategoryName, object[] Filters) => Category(CategoryName).AddRange(Filters);
        public static void RegisterPropertiesInCategory(string CategoryName, TClass ComponentClass, string[] Filters)
        {
            foreach (var f in Filters) Category(CategoryName).Add(new KeyValuePair<Type, string>(ComponentClass.InstanceType, f));
        }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Classes
    {
        /// <summary>The component palette: page name → the classes on it, in order.</summary>
        public static readonly Dictionary<string, List<TClass>> Palette = new Dictionary<string, List<TClass>>();
        public static void RegisterComponents(string Page, TClass[] ComponentClasses)
        {
            if (!Palette.TryGetValue(Page, out var l)) Palette[Page] = l = new List<TClass>();
            l.AddRange(ComponentClasses);
        }
    }
}
