// Stand-in for the Borland runtime (VCL.NET Menus, ComCtrls, Forms and CheckLst units): menu items
// and pop-up menus over a WinForms context menu, page controls and their sheets, the status bar,
// the scroll box, the cool bar and the check list box.
using global::System;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using WF = global::System.Windows.Forms;

namespace Borland.Vcl
{
    /// <summary>A menu item: its caption, state, OnClick and sub-items.</summary>
    public class TMenuItem : Component
    {
        internal readonly List<TMenuItem> FItems = new List<TMenuItem>();
        public string Caption = "";
        /// <summary>
        /// RadioItem and GroupIndex are only stored. Checking an item does not uncheck the rest of
        /// its group, and Build draws no radio mark. VCL keeps one checked radio item per group.
        /// </summary>
        public bool Visible = true, Enabled = true, Checked, RadioItem;
        public int GroupIndex, Tag;
        public TNotifyEvent OnClick;
        public TMenuItem Parent { get; private set; }
        public TMenuItem(Component AOwner) { TComponentHelper.Create(this, AOwner); }
        public string Name { get => TComponentHelper.get_Name(this); set => TComponentHelper.SetName(this, value); }
        public int Count => FItems.Count;
        public TMenuItem get_Items(int Index) => FItems[Index];
        public TMenuItem this[int Index] => FItems[Index];
        /// <summary>
        /// An item that already has a parent is moved here. VCL raises EMenuError when an item is
        /// inserted twice.
        /// </summary>
        public void Add(TMenuItem Item) { Item.Parent?.FItems.Remove(Item); FItems.Add(Item); Item.Parent = this; }
        /// <summary>
        /// Only detaches the sub-items, whereas VCL's Clear frees them.
        /// </summary>
        public void Clear() { foreach (var i in FItems) i.Parent = null; FItems.Clear(); }
        public int MenuIndex => Parent == null ? -1 : Parent.FItems.IndexOf(this);
        public void Click() => OnClick?.Invoke(this);
        internal WF.ToolStripItem Build()
        {
            if (Caption == "-") return new WF.ToolStripSeparator { Visible = Visible };
            // Every ampersand is removed from the caption, so a doubled "&&" shows nothing. In
            // VCL, a single "&" marks the accelerator and "&&" shows one ampersand.
            var m = new WF.ToolStripMenuItem(Caption.Replace("&", "")) { Enabled = Enabled, Checked = Checked, Visible = Visible };
            foreach (var i in FItems) if (i.Visible) m.DropDownItems.Add(i.Build());
            // Only an item without sub-items raises OnClick here. In VCL, a parent item's OnClick
            // also runs when its submenu opens.
            if (FItems.Count == 0) m.Click += (s, e) => Click();
            return m;
        }
    }

    public partial class TPopupMenu
    {
        TMenuItem FItems;
        public TNotifyEvent OnPopup;
        /// <summary>The menu's items, under a root item.</summary>
        public TMenuItem Items => FItems ?? (FItems = new TMenuItem(null));
        /// <summary>Shows the menu at a screen position.</summary>
        public void Popup(int X, int Y)
        {
            OnPopup?.Invoke(this);
            var menu = new WF.ContextMenuStrip();
            foreach (var i in Items.FItems) if (i.Visible) menu.Items.Add(i.Build());
            menu.Show(new global::System.Drawing.Point(X, Y));
        }
    }

    /// <summary>A page of a page control; it holds that page's controls.</summary>
    public class TTabSheet : TWinControl
    {
        TPageControl FPageControl;
        bool FTabVisible = true;
        public TTabSheet(Component AOwner) : base(AOwner) { }
        public TNotifyEvent OnShow, OnHide;
        public TPageControl PageControl { get => FPageControl; set { if (FPageControl == value) return; FPageControl?.RemoveSheet(this); FPageControl = value; value?.AddSheet(this); } }
        protected internal override void SetParent(TWinControl AParent)
        {
            if (AParent is TPageControl pc) PageControl = pc; else base.SetParent(AParent);
        }
        public override void Destroy() { PageControl = null; base.Destroy(); } // a freed page leaves its page control
        public bool TabVisible { get => FTabVisible; set { FTabVisible = value; FPageControl?.Rebuild(); } }
        public int PageIndex { get => FPageControl?.Sheets.IndexOf(this) ?? -1; set => FPageControl?.MoveSheet(this, value); }
        public override string Caption { get => base.Caption; set { base.Caption = value; FPageControl?.Rebuild(); } }
        public TControl FindChildControl(string ControlName)
        {
            foreach (WF.Control c in ((WF.Control)this).Controls) if (c is TControl t && string.Equals(t.Name, ControlName, StringComparison.OrdinalIgnoreCase)) return t;
            return null;
        }
    }

    /// <summary>Pages with tabs over a WinForms tab control; each visible sheet gets a tab.</summary>
    public class TPageControl : TWinControl
    {
        internal readonly List<TTabSheet> Sheets = new List<TTabSheet>();
        readonly WF.TabControl FTabs = new WF.TabControl { Dock = WF.DockStyle.Fill };
        bool FRebuilding;
        TTabSheet FShown;
        public TNotifyEvent OnChange;
        public TPageControl(Component AOwner) : base(AOwner)
        {
            ((WF.Control)this).Controls.Add(FTabs);
            FTabs.SelectedIndexChanged += (s, e) => { if (!FRebuilding) { FShown?.OnHide?.Invoke(FShown); FShown = ActivePage; FShown?.OnShow?.Invoke(FShown); OnChange?.Invoke(this); } };
        }
        internal void AddSheet(TTabSheet S) { Sheets.Add(S); Rebuild(); }
        internal void RemoveSheet(TTabSheet S) { Sheets.Remove(S); Rebuild(); }
        internal void MoveSheet(TTabSheet S, int Index) { Sheets.Remove(S); Sheets.Insert(Math.Max(0, Math.Min(Index, Sheets.Count)), S); Rebuild(); }
        internal void Rebuild()
        {
            var active = ActivePage;
            FRebuilding = true;
            foreach (WF.TabPage p in FTabs.TabPages) p.Controls.Clear();
            FTabs.TabPages.Clear();
            foreach (var s in Sheets)
            {
                if (!s.TabVisible || !s.Visible) continue;
                var page = new WF.TabPage(s.Caption) { Tag = s };
                s.Dock = WF.DockStyle.Fill;
                page.Controls.Add(s);
                FTabs.TabPages.Add(page);
            }
            FRebuilding = false;
            if (active != null) ActivePage = active;
        }
        public int PageCount => Sheets.Count;
        public TTabSheet get_Pages(int Index) => Sheets[Index];
        public TTabSheet ActivePage
        {
            get => FTabs.SelectedTab?.Tag as TTabSheet;
            // Selecting a tab, even from code, runs OnChange through SelectedIndexChanged. VCL
            // runs OnChange only when the user changes the page.
            set { foreach (WF.TabPage p in FTabs.TabPages) if (p.Tag == value) FTabs.SelectedTab = p; }
        }
        public int ActivePageIndex { get => ActivePage == null ? -1 : Sheets.IndexOf(ActivePage); set { if (value >= 0 && value < Sheets.Count) ActivePage = Sheets[value]; } }
    }

    public class TStatusBar : TWinControl
    {
        readonly WF.Label FText = new WF.Label { Dock = WF.DockStyle.Fill, TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft };
        public TStatusBar(Component AOwner) : base(AOwner) { ((WF.Control)this).Controls.Add(FText); Align = TAlign.alBottom; Height = 19; }
        public string SimpleText { get => FText.Text; set => FText.Text = value; }
        /// <summary>
        /// Only stored: the bar always shows SimpleText and has no panels, unlike VCL.
        /// </summary>
        public bool SimplePanel = true;
    }

    public class TScrollBox : TWinControl
    {
        public bool ParentBackground;
        /// <summary>A scroll box scrolls its children, as a frame does (vertically).</summary>
        public TScrollBox(Component AOwner) : base(AOwner) { FScroll = new TControlScrollBar(this) { AutoScroll = true }; }
        public bool AutoScroll { get => FScroll.AutoScroll; set => FScroll.AutoScroll = value; }
        internal readonly TControlScrollBar FScroll;
        public override global::System.Drawing.Rectangle DisplayRectangle => FScroll?.Display(base.DisplayRectangle) ?? base.DisplayRectangle;
        protected override void OnLayout(WF.LayoutEventArgs e) { base.OnLayout(e); FScroll?.Update(); }
    }

    public class TCoolBar : TWinControl
    {
        public TCoolBar(Component AOwner) : base(AOwner) { }
    }

    /// <summary>A list box whose items carry a check box, drawn and toggled by the list.</summary>
    public class TCheckListBox : TCustomListBox
    {
        /// <summary>
        /// Checks are kept by index, so they stay put when items are inserted or deleted, and only
        /// a mouse click toggles them. In VCL a check belongs to its item, and the space key
        /// toggles it too.
        /// </summary>
        readonly List<bool> FChecked = new List<bool>();
        public TNotifyEvent OnClickCheck;
        public TCheckListBox(Component AOwner) : base(AOwner)
        {
            FList.MouseDown += (s, e) =>
            {
                int i = FList.IndexFromPoint(e.Location);
                if (i >= 0 && e.X < ItemHeight) { set_Checked(i, !get_Checked(i)); OnClickCheck?.Invoke(this); }
            };
        }
        public bool get_Checked(int Index) => Index >= 0 && Index < FChecked.Count && FChecked[Index];
        public void set_Checked(int Index, bool Value)
        {
            while (FChecked.Count <= Index) FChecked.Add(false);
            FChecked[Index] = Value;
            FList.Invalidate();
        }
    }
}
