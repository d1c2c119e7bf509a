// Stand-in for the Borland runtime (VCL.NET Grids, ComCtrls tree view, ActnList): TStringGrid paints
// its cells through its canvas and keeps them in managed arrays; TTreeView keeps its nodes in a flat
// list in tree order (as VCL's TTreeNodes.Item[i]); TAction/TActionList carry OnExecute/OnUpdate.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Borland.Vcl
{
    public struct TGridRect
    {
        public int Left, Top, Right, Bottom;
        public static implicit operator TGridRect(TRect R) => new TGridRect { Left = R.Left, Top = R.Top, Right = R.Right, Bottom = R.Bottom };
    }
    public delegate void TSelectCellEvent(object Sender, int ACol, int ARow, ref bool CanSelect);

    public class TStringGrid : TCustomControl
    {
        readonly Dictionary<long, string> FCells = new Dictionary<long, string>();
        readonly Dictionary<int, int> FColWidths = new Dictionary<int, int>();
        int FCol = 1, FRow = 1;
        public int ColCount = 5, RowCount = 5, FixedCols = 1, FixedRows = 1, DefaultColWidth = 64, DefaultRowHeight = 20;
        public TGridRect Selection;
        public TStringGrid(Component AOwner) : base(AOwner) { Selection = new TGridRect { Left = 1, Top = 1, Right = 1, Bottom = 1 }; }
        /// <summary>
        /// Setting Col or Row moves the current cell and the selection together, with no range
        /// check and no select-cell handler; VCL's grid first offers the move to OnSelectCell and
        /// rejects a cell outside the grid.
        /// </summary>
        public int Col { get => FCol; set { FCol = value; Selection.Left = Selection.Right = value; Invalidate(); } }
        public int Row { get => FRow; set { FRow = value; Selection.Top = Selection.Bottom = value; Invalidate(); } }
        public string get_Cells(int ACol, int ARow) => FCells.TryGetValue(((long)ACol << 32) | (uint)ARow, out var s) ? s : "";
        public void set_Cells(int ACol, int ARow, string Value) { FCells[((long)ACol << 32) | (uint)ARow] = Value ?? ""; Invalidate(); }
        public int get_ColWidths(int ACol) => FColWidths.TryGetValue(ACol, out var w) ? w : DefaultColWidth;
        public void set_ColWidths(int ACol, int Value) { FColWidths[ACol] = Value; Invalidate(); }
        /// <summary>A click makes the cell under the mouse the current one (fixed cells excepted).</summary>
        protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            int c = 0, x = 0;
            while (c < ColCount - 1 && x + get_ColWidths(c) <= X) x += get_ColWidths(c++);
            int r = Y / DefaultRowHeight;
            if (c >= FixedCols && r >= FixedRows && r < RowCount) { Col = c; Row = r; }
            base.MouseDown(Button, Shift, X, Y);
        }
        protected internal override void Paint()
        {
            int x = 0;
            for (int c = 0; c < ColCount && x < Width; c++)
            {
                int w = get_ColWidths(c);
                for (int r = 0, y = 0; r < RowCount && y < Height; r++, y += DefaultRowHeight)
                {
                    bool sel = c >= Selection.Left && c <= Selection.Right && r >= Selection.Top && r <= Selection.Bottom;
                    Canvas.Brush.Color = c < FixedCols || r < FixedRows ? TColor.clBtnFace : sel ? TColor.clHighlight : TColor.clWindow;
                    Canvas.FillRect(new TRect(x, y, x + w - 1, y + DefaultRowHeight - 1));
                    Canvas.TextOut(x + 2, y + 2, get_Cells(c, r));
                }
                x += w;
            }
        }
    }

    public class TTreeNode
    {
        internal readonly TTreeNodes Owner;
        internal readonly List<TTreeNode> FChildren = new List<TTreeNode>();
        public TTreeNode Parent { get; internal set; }
        public string Text;
        public object Data;
        public int StateIndex = -1, ImageIndex = -1, SelectedIndex = -1;
        internal TTreeNode(TTreeNodes AOwner) { Owner = AOwner; }
        public int Count => FChildren.Count;
        public bool HasChildren => FChildren.Count > 0;
        public TTreeNode this[int Index] => FChildren[Index];
        public TTreeNode getFirstChild() => FChildren.Count > 0 ? FChildren[0] : null;
        public TTreeNode GetNextSibling() { var l = Parent != null ? Parent.FChildren : Owner.FRoots; int i = l.IndexOf(this); return i + 1 < l.Count ? l[i + 1] : null; }
        public int Level => Parent == null ? 0 : Parent.Level + 1;
        public bool Selected { get => Owner.FView.Selected == this; set { if (value) Owner.FView.Selected = this; } }
        /// <summary>
        /// Expand and MakeVisible do nothing in this stub, unlike VCL, which expands the node (and
        /// all its descendants when Recurse is true) and scrolls it into view.
        /// </summary>
        public void Expand(bool Recurse) { }
        public void MakeVisible() { }
        public void DeleteChildren() { foreach (var c in FChildren.ToArray()) c.Delete(); }
        public void Delete()
        {
            DeleteChildren();
            (Parent != null ? Parent.FChildren : Owner.FRoots).Remove(this);
            if (Owner.FView.Selected == this) Owner.FView.Selected = null;
        }
    }

    public class TTreeNodes
    {
        internal readonly TTreeView FView;
        internal readonly List<TTreeNode> FRoots = new List<TTreeNode>();
        internal TTreeNodes(TTreeView AView) { FView = AView; }
        List<TTreeNode> Flat() { var l = new List<TTreeNode>(); void Walk(List<TTreeNode> ns) { foreach (var n in ns) { l.Add(n); Walk(n.FChildren); } } Walk(FRoots); return l; }
        public int Count => Flat().Count;
        public TTreeNode this[int Index] => Flat()[Index];
        public TTreeNode GetFirstNode() => FRoots.Count > 0 ? FRoots[0] : null;
        public void Clear() { FRoots.Clear(); FView.Selected = null; }
        public TTreeNode AddChild(TTreeNode Parent, string S) => AddChildObject(Parent, S, null);
        public TTreeNode AddChildObject(TTreeNode Parent, string S, object Ptr)
        {
            var n = new TTreeNode(this) { Parent = Parent, Text = S, Data = Ptr };
            (Parent != null ? Parent.FChildren : FRoots).Add(n);
            FView.Invalidate();
            return n;
        }
        public TTreeNode Add(TTreeNode Sibling, string S) => AddChild(Sibling?.Parent, S);
        public TTreeNode AddObject(TTreeNode Sibling, string S, object Ptr) => AddChildObject(Sibling?.Parent, S, Ptr);
        public void BeginUpdate() { }
        public void EndUpdate() { }
    }

    public delegate void TTVChangedEvent(object Sender, TTreeNode Node);

    public class TTreeView : TCustomControl
    {
        TTreeNode FSelected;
        public readonly TTreeNodes Items;
        public TTVChangedEvent OnChange;
        int FTopRow;
        public TTreeView(Component AOwner) : base(AOwner) { Items = new TTreeNodes(this); }
        public TTreeNode Selected { get => FSelected; set { FSelected = value; Invalidate(); OnChange?.Invoke(this, value); } }
        /// <summary>
        /// FullExpand and FullCollapse do nothing here, whereas VCL expands or collapses every
        /// node.
        /// </summary>
        public void FullExpand() { }
        public void FullCollapse() { }
        /// <summary>A click selects the node under the mouse; the wheel scrolls the rows.</summary>
        protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            int i = FTopRow + Y / 16;
            if (i >= 0 && i < Items.Count) Selected = Items[i];
            base.MouseDown(Button, Shift, X, Y);
        }
        protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
        {
            FTopRow = Math.Max(0, Math.Min(Items.Count - 1, FTopRow - Math.Sign(e.Delta) * 3));
            Invalidate();
            base.OnMouseWheel(e);
        }
        protected internal override void Paint()
        {
            int y = 0;
            // Each node in the flat list gets a row, expanded or not; VCL shows a child only under
            // an expanded parent.
            for (int i = FTopRow; i < Items.Count; i++, y += 16)
            {
                var n = Items[i];
                Canvas.Brush.Color = n == FSelected ? TColor.clHighlight : TColor.clWindow;
                Canvas.FillRect(new TRect(0, y, Width, y + 16));
                Canvas.TextOut(4 + 12 * n.Level, y + 1, n.Text);
            }
        }
    }

    public delegate void TActionEvent(TBasicAction Action, ref bool Handled);

    public class TAction : TBasicAction
    {
        public string Caption = "", Hint = "";
        public bool Enabled = true, Visible = true;
        public int ShortCut;
        public TNotifyEvent OnExecute, OnUpdate;
        public TAction(Component AOwner) { TComponentHelper.Create(this, AOwner); }
        /// <summary>
        /// Only the action's own OnExecute runs here; VCL first offers the action to its action
        /// list's OnExecute, which can handle it instead.
        /// </summary>
        public bool Execute() { if (!Enabled || OnExecute == null) return false; OnExecute(this); return true; }
    }

    public class TActionList : Component
    {
        /// <summary>
        /// Nothing in this stub calls these handlers, while VCL calls them for the list's actions.
        /// </summary>
        public TActionEvent OnUpdate, OnExecute;
        public TActionList(Component AOwner) { TComponentHelper.Create(this, AOwner); }
    }
}
