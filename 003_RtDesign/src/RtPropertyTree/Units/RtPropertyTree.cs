// Unit class of RtPropertyTree (missing from the parts), written from its callers in
// TRtPropertyTreeForm and RtDesign.PropLinkAndTimeEditors.cs: DoPropertyTree lists a component's public properties
// (recursing into sub-objects, and for a form into the components it owns) under a node, and marks
// through StateIndex the branches that lead to a writable property of the wanted type (TypeFilter
// by type name, else TypeKind), so that ClearEmptyForks drops the rest; FullPropertyFromTree gives
// the selected node's "Component.Property.Sub" path and SetActiveInTree selects the node of a path.
using System;
using System.ComponentModel;
using System.Reflection;
using Borland.Vcl;

namespace RtPropertyTree.Units
{
    public sealed class RtPropertyTree
    {
        static RtPropertyTree()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtPropertyLink.Units.RtPropertyLink).TypeHandle);
            Initialize();
        }
        public static void Initialize() { }

        static bool Wanted(Type T, string TypeFilter, TTypeKind TypeKind)
            => !string.IsNullOrEmpty(TypeFilter) ? string.Equals(T.Name, TypeFilter, StringComparison.OrdinalIgnoreCase) : TTypeInfoHelper.Kind(T) == TypeKind;

        static void Mark(TTreeNode N) { for (; N != null; N = N.Parent) N.StateIndex = 1; }

        static string PathOf(TTreeNode N)
        {
            string s = "";
            for (; N != null; N = N.Parent) s = s.Length == 0 ? N.Text : N.Text + "." + s;
            return s;
        }

        public static void DoPropertyTree(TTreeView Tree, TTreeNode Parent, object Instance, string TypeFilter, TTypeKind TypeKind)
        {
            if (Instance == null) return;
            if (Parent == null)
            {
                var c = Instance as Component;
                Parent = Tree.Items.AddChildObject(null, c != null ? TComponentHelper.get_Name(c) : Instance.GetType().Name, Instance);
                if (c != null)
                    for (int i = 0; i < TComponentHelper.get_ComponentCount(c); i++)
                    {
                        var sub = TComponentHelper.get_Components(c, i);
                        if (!string.IsNullOrEmpty(TComponentHelper.get_Name(sub)))
                            AddProperties(Tree, Tree.Items.AddChildObject(Parent, TComponentHelper.get_Name(sub), sub), sub, TypeFilter, TypeKind, 0);
                    }
            }
            AddProperties(Tree, Parent, Instance, TypeFilter, TypeKind, 0);
        }

        static void AddProperties(TTreeView Tree, TTreeNode Parent, object Instance, string TypeFilter, TTypeKind TypeKind, int Depth)
        {
            if (Depth > 3) return;
            foreach (var p in Instance.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                if (!p.CanRead || p.GetIndexParameters().Length > 0) continue;
                var b = (BrowsableAttribute)Attribute.GetCustomAttribute(p, typeof(BrowsableAttribute));
                if (b != null && !b.Browsable) continue;
                if (Wanted(p.PropertyType, TypeFilter, TypeKind))
                {
                    if (p.CanWrite) Mark(Tree.Items.AddChild(Parent, p.Name));
                }
                else if (typeof(MarshalByRefObject).IsAssignableFrom(p.PropertyType) && !typeof(Component).IsAssignableFrom(p.PropertyType))
                {
                    object v;
                    try { v = p.GetValue(Instance, null); } catch { continue; }
                    if (v != null) AddProperties(Tree, Tree.Items.AddChild(Parent, p.Name), v, TypeFilter, TypeKind, Depth + 1);
                }
            }
        }

        public static string FullPropertyFromTree(TTreeView Tree) => PathOf(Tree.Selected);

        public static void SetActiveInTree(string Path, TTreeView Tree)
        {
            for (int i = 0; i < Tree.Items.Count; i++)
                if (string.Equals(PathOf(Tree.Items[i]), Path, StringComparison.OrdinalIgnoreCase)) { Tree.Selected = Tree.Items[i]; return; }
        }
    }
}
