/*
 * Modal dialog for choosing property link targets. A tree of components and properties is built by
 * AddComponentToTree, which needs PropertyLinks set first. The dialog also holds a list of chosen
 * paths that always ends with a placeholder row. Picking a tree node writes its full path into the
 * selected row, and when that row is the placeholder a new placeholder is appended. On closing
 * with OK, the rows other than the last replace the link object's items directly.
 */
namespace RtPropertyTree
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using RtPropertyLink;
	using Borland.Delphi;
	using Borland.Vcl;

	#region Forms, Interfaces and Event delegates

	[TUnitName("RtPropertyTree")]
	public partial class TRtPropertyTreeForm : TForm
	{
		public TBitBtn BitBtn1;
		public TTreeView PropertyView;
		public TBitBtn BitBtn2;
		public TListBox ItemList;
		public TActionList ActionList1;
		public TAction DeleteSelection;
		public TBitBtn DelBtn;
		public TLabel RefLab;
		/// <summary>
		/// A reference to the caller's link object, not a copy, so an OK close edits that object.
		/// </summary>
		internal RtPropertyLink.TRtPropertyLinks FPropertyLink;
		
		[BrowsableAttribute(false)]
		public RtPropertyLink.TRtPropertyLinks PropertyLinks
		{
			get
			{
				return this.FPropertyLink;
			}
			set { this.SetPropertyLink(value); }
		}
		
		public void PropertyViewChange(Object Sender, TTreeNode Node)
		{
			String Path;
			if (this.ItemList.ItemIndex >= 0)
			{
				Path = RtPropertyTree.Units.RtPropertyTree.FullPropertyFromTree(this.PropertyView);
				this.ItemList.Items.set_Strings(this.ItemList.ItemIndex, Path);
				// Selecting the placeholder and then a tree node turns it into a real row, so a
				// fresh placeholder keeps the list ending with one.
				if (this.ItemList.Items.Count == this.ItemList.ItemIndex+1)
				{
					this.ItemList.Items.Add("(Please select this item to add new link)");
				}
			}
		}
		
		public void FormShow(Object Sender)
		{
			if (this.FPropertyLink != null)
			{
				this.RefLab.Caption = String.Concat(this.FPropertyLink.ManagedProperty, "->");
				this.ItemList.Items.Clear();
				this.FPropertyLink.UpdateLinkNames();
				for (int Idx = 0; Idx < this.FPropertyLink.Items.Count; Idx++)
				{
					this.ItemList.Items.Add(this.FPropertyLink.Items.get_Strings(Idx));
				}
				// After Clear and the adds no row is selected, so the placeholder is appended and
				// selected for a new link.
				if (this.ItemList.ItemIndex < 0)
				{
					this.ItemList.Items.Add("(Please select this item to add new link)");
					this.ItemList.ItemIndex = this.ItemList.Items.Count-1;
				}
			}
		}
		
		public void PropertyViewDblClick(Object Sender)
		{
			// Setting ModalResult on a modal form closes it, which makes a double-click on a node
			// confirm the dialog.
			this.ModalResult = TModalResult.mrOk;
		}
		
		public void FormClose(Object Sender, ref TCloseAction Action)
		{
			String Car;
			if ((this.ModalResult == TModalResult.mrOk) && (this.FPropertyLink != null))
			{
				this.FPropertyLink.Items.Clear();
				// The loop stops before the last row, which is the placeholder. Empty rows are
				// skipped.
				for (int Idx = 0; Idx < this.ItemList.Items.Count-1; Idx++)
				{
					Car = this.ItemList.Items.get_Strings(Idx);
					if (!String.IsNullOrEmpty(Car)) this.FPropertyLink.Items.Add(Car);
				}
				this.FPropertyLink.Modified();
				// Modified runs before CheckLink, and both run only on OK with a link object
				// assigned.
				this.FPropertyLink.CheckLink();
			}
		}
		
		public void ItemListClick(Object Sender)
		{
			RtPropertyTree.Units.RtPropertyTree.SetActiveInTree(this.ItemList.Items.get_Strings(this.ItemList.ItemIndex), this.PropertyView);
		}
		
		public void DeleteSelectionExecute(Object Sender)
		{
			int Idx;
			// Only rows above the placeholder can be deleted. After a deletion, the same index
			// selects the row that moved up.
			if (this.ItemList.ItemIndex < this.ItemList.Items.Count-1)
			{
				Idx = this.ItemList.ItemIndex;
				this.ItemList.Items.Delete(Idx);
				this.ItemList.ItemIndex = Idx;
			}
		}
		
		public void ActionList1Update(TBasicAction Action, ref bool Handled)
		{
			// Uses the same test as DeleteSelectionExecute, so the button is enabled only where
			// deletion works.
			this.DelBtn.Enabled = this.ItemList.ItemIndex < this.ItemList.Items.Count-1;
		}
		
		internal void SetPropertyLink(RtPropertyLink.TRtPropertyLinks Value)
		{
			this.FPropertyLink = Value;
		}
		
		public void AddComponentToTree(System.ComponentModel.Component AComponent)
		{
			if (this.FPropertyLink != null)
			{
				RtPropertyTree.Units.RtPropertyTree.DoPropertyTree(this.PropertyView, null, AComponent, this.FPropertyLink.TypeFilter, this.FPropertyLink.TypeKind);
			}
		}
		
		public void ClearEmptyForks()
		{
			TTreeNode Parent;
			if (this.PropertyView.Items != null)
			{
				// First pass, from the end: nodes whose StateIndex is negative are deleted, and
				// the others are reset to -1.
				for (int Idx = this.PropertyView.Items.Count-1; Idx >= 0; Idx--)
				{
					if (this.PropertyView.Items[Idx].StateIndex < 0)
						this.PropertyView.Items[Idx].Delete();
					else this.PropertyView.Items[Idx].StateIndex = -1;
				}
				// Second pass: a leaf that is its parent's only child is merged into the parent's
				// text. For example, "Font" with a single child "Color" becomes "Font.Color" with
				// no children.
				for (int Idx = this.PropertyView.Items.Count-1; Idx >= 0; Idx--)
				{
					if (!this.PropertyView.Items[Idx].HasChildren && (this.PropertyView.Items[Idx].Parent != null) && (this.PropertyView.Items[Idx].Parent.Count == 1))
					{
						Parent = this.PropertyView.Items[Idx].Parent;
						Parent.Text = String.Concat(Parent.Text, ".", this.PropertyView.Items[Idx].Text);
						Parent.DeleteChildren();
					}
				}
			}
		}
		
		public TRtPropertyTreeForm(System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
		}
		
		static TRtPropertyTreeForm()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtPropertyTree.Units.RtPropertyTree).TypeHandle);
		}
		
		[TIdentifier("CreateNew")]
		public TRtPropertyTreeForm(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In][DefaultParameterValue((__n42ae3995bb5a27f8201ec102)(0))] __n42ae3995bb5a27f8201ec102 h)
			: base(AOwner, Dummy, h)
		{
		}
	}
	#endregion
}
