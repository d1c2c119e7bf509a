/*
 * Property editors for the Object Inspector. TRtPropLinkEditor opens a modal TRtPropertyTreeForm
 * over a TRtPropertyLinks value: it hands the links to the form first, then fills the tree from
 * the designer's components, and marks the property modified only when the dialog returns OK. The
 * two TFloatProperty descendants look at the first selected component to decide whether a float is
 * shown as a plain number, a date/time or a time span. In both, zero is shown as an empty string,
 * and an empty string is stored as zero.
 */
namespace RtDesign
{
	using System;
	using System.Runtime.InteropServices;
	using RtFloatEdit;
	using RtPropertyLink;
	using Borland.Delphi;
	using Borland.Vcl;
	using Borland.Vcl.Design;
	using RtPropertyTree;

	#region Forms, Interfaces and Event delegates

	[TUnitName("RtDesign")]
	public partial class TRtPropLinkEditor : TPropertyEditor
	{
		/// <summary>
		/// Collects component names from the designer callback during Edit; it is cleared at the
		/// start of each Edit call and freed in Destroy.
		/// </summary>
		internal TStringList FCompList;
		/// <summary>
		/// Callback passed to Designer.GetComponentNames; it is called once per component name and
		/// appends that name.
		/// </summary>
		internal void GetTheComponent([In] String s)
		{
			this.FCompList.Add(s);
		}
		
		/// <summary>
		/// PropertyLinks must be assigned before AddComponentToTree, because that method does
		/// nothing while the form's link object is null.
		/// </summary>
		public override void Edit()
		{
			System.ComponentModel.Component RootComp;
			int Idx;
			TRtPropertyTreeForm PropertyTree = new TRtPropertyTreeForm(null);
			try
			{
				RootComp = this.Designer.GetRoot();
				PropertyTree.PropertyLinks = this.GetObjValue() as RtPropertyLink.TRtPropertyLinks;
				// Climbs the Owner chain so the tree starts at the topmost owner of the designed
				// root, not at the root itself.
				while (TComponentHelper.get_Owner(RootComp) != null)
				{
					RootComp = TComponentHelper.get_Owner(RootComp);
				}
				System.ComponentModel.Component Owner = RootComp;
				// Clearing both lists keeps names and tree nodes from an earlier Edit call out of
				// this run.
				this.FCompList.Clear();
				PropertyTree.PropertyView.Items.Clear();
				PropertyTree.AddComponentToTree(RootComp);
				this.Designer.GetComponentNames(Borland.Vcl.Units.TypInfo.GetTypeData(typeof(System.ComponentModel.Component)), new TGetStrProc(this.GetTheComponent));
				for (Idx = 0; Idx < this.FCompList.Count; Idx++)
				{
					RootComp = this.Designer.GetComponent(this.FCompList.get_Strings(Idx));
					// Adds a component's owning form only when it differs from the owner handled
					// just before; the first comparison is against the topmost root.
					if ((RootComp != null) && (TComponentHelper.get_Owner(RootComp) is TForm) && TComponentHelper.get_Owner(RootComp) != Owner)
					{
						Owner = TComponentHelper.get_Owner(RootComp);
						// Skips the editor's own tree form and any form named "RtColorPickerForm".
						if (Owner != PropertyTree && System.String.Compare(TComponentHelper.get_Name(Owner), "RtColorPickerForm") != 0) PropertyTree.AddComponentToTree(Owner);
					}
				}
				// Prunes and collapses the tree only after every source has been added.
				PropertyTree.ClearEmptyForks();
				if (PropertyTree.ShowModal() == (int)TModalResult.mrOk)
				{
					this.Modified();
				}
			}
			finally
			{
				PropertyTree.Free();
			}
		}
		
		/// <summary>
		/// paDialog gives the inspector an ellipsis button that calls Edit; paReadOnly stops direct
		/// typing of the value.
		/// </summary>
		public override TPropertyAttributes GetAttributes()
		{
			TPropertyAttributes __result;
			__result = TPropertyAttributes.paDialog | TPropertyAttributes.paReadOnly;
			return __result;
		}
		
		/// <summary>
		/// Builds the inspector text. For example, ManagedProperty "Color" with items "A.Font" and
		/// "B" becomes "Color-&gt;A.Font; B; ", and the trim leaves "Color-&gt;A.Font; B".
		/// </summary>
		public override String GetValue()
		{
			String __result;
			RtPropertyLink.TRtPropertyLinks Links = this.GetObjValue() as RtPropertyLink.TRtPropertyLinks;
			if (Links == null) __result = "nil";
			else if (Links.Items.Count == 0) __result = "(empty Links)";
			else
			{
				__result = String.Concat(Links.ManagedProperty, "->");
				Links.UpdateLinkNames();
				for (int Idx = 0; Idx < Links.Items.Count; Idx++)
				{
					__result = String.Concat(__result, Links.Items.get_Strings(Idx), "; ");
				}
				// Drops the trailing "; "; this is reached only when at least one item was
				// appended.
				__result = __result.Substring(0, __result.Length-2);
			}
			return __result;
		}
		
		public TRtPropLinkEditor([In] Borland.Vcl.Design.IDesigner ADesigner, int APropCount)
			: base(ADesigner, APropCount)
		{
			this.FCompList = new TStringList();
		}
		
		/// <summary>
		/// Forces the unit's class constructor to run before this type is first used.
		/// </summary>
		static TRtPropLinkEditor()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtDesign.Units.RtDesign).TypeHandle);
		}
		
		/// <summary>
		/// The Disposed_ flag makes a repeated Destroy call do nothing, so FCompList is freed only
		/// once.
		/// </summary>
		public override void Destroy()
		{
			if (!this.Disposed_)
			{
				this.FCompList.Free();
				base.Destroy();
				this.Disposed_ = true;
			}
		}
	}
	
	[TUnitName("RtDesign")]
	public partial class TRtRealOrDateTimeProperty : TFloatProperty
	{
		/// <summary>
		/// Only component 0 is checked, so with a multiple selection the first selected component
		/// decides. The three tests are independent, and any one of them can set true.
		/// </summary>
		internal bool IsDateTime()
		{
			bool __result;
			RtAxis.TRtAxis Axis;
			RtSeries.TRtSeries Series;
			RtFloatEdit.TRtDoubleEdit Edit;
			__result = false;
			if (this.GetComponent(0) is RtAxis.TRtAxis)
			{
				Axis = (RtAxis.TRtAxis)this.GetComponent(0);
				if (Axis.Scaling == RtAxis.TRtAxisScaling.DateTime) __result = true;
			}
			if (this.GetComponent(0) is RtSeries.TRtSeries)
			{
				Series = (RtSeries.TRtSeries)this.GetComponent(0);
				if ((Series.XAxis != null) && (Series.XAxis.Scaling == RtAxis.TRtAxisScaling.DateTime)) __result = true;
			}
			if (this.GetComponent(0) is RtFloatEdit.TRtDoubleEdit)
			{
				Edit = (RtFloatEdit.TRtDoubleEdit)this.GetComponent(0);
				if (Edit.AsDateTime || Edit.AsTimeSpan) __result = true;
			}
			return __result;
		}
		
		public override String GetValue()
		{
			String __result;
			Double Dbl;
			// In date mode a zero value shows as "" rather than as the zero date.
			__result = !this.IsDateTime() ? base.GetValue() : (((Dbl = this.GetFloatValue()) != 0d) ? Borland.Vcl.Units.SysUtils.DateTimeToStr((Borland.Delphi.TDateTime)Dbl) : "");
			return __result;
		}
		
		public override void SetValue([In] String Value)
		{
			if (!this.IsDateTime()) base.SetValue(Value);
			else
			{
				// An empty string stores 0, the same value that GetValue shows as empty, so the
				// pair round-trips.
				Borland.Delphi.TDateTime Dt = !String.IsNullOrEmpty(Value) ? Borland.Vcl.Units.SysUtils.StrToDateTime(Value) : (Borland.Delphi.TDateTime)0d;
				this.SetFloatValue((double)Dt);
			}
		}
		
		static TRtRealOrDateTimeProperty()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtDesign.Units.RtDesign).TypeHandle);
		}
		
		public TRtRealOrDateTimeProperty([In] Borland.Vcl.Design.IDesigner ADesigner, int APropCount)
			: base(ADesigner, APropCount)
		{
		}
	}
	
	[TUnitName("RtDesign")]
	public partial class TRtRealOrTimeSpanProperty : TFloatProperty
	{
		/// <summary>
		/// Unlike the date/time editor, series are not checked here, and a TRtDoubleEdit qualifies
		/// only through AsTimeSpan.
		/// </summary>
		internal bool IsDateTime()
		{
			bool __result;
			RtAxis.TRtAxis Axis;
			RtFloatEdit.TRtDoubleEdit Edit;
			__result = false;
			if (this.GetComponent(0) is RtAxis.TRtAxis)
			{
				Axis = (RtAxis.TRtAxis)this.GetComponent(0);
				if (Axis.Scaling == RtAxis.TRtAxisScaling.DateTime) __result = true;
			}
			if (this.GetComponent(0) is RtFloatEdit.TRtDoubleEdit)
			{
				Edit = (RtFloatEdit.TRtDoubleEdit)this.GetComponent(0);
				if (Edit.AsTimeSpan) __result = true;
			}
			return __result;
		}
		
		public override String GetValue()
		{
			String __result;
			Double Dbl;
			// The float literal 0f is promoted to double, so this is an ordinary zero test. Zero
			// displays as an empty string.
			__result = !this.IsDateTime() ? base.GetValue() : (((Dbl = this.GetFloatValue()) != 0f) ? RtDateTime.Units.RtDateTime.DoubleToTimeSpanStr(Dbl) : "");
			return __result;
		}
		
		public override void SetValue([In] String Value)
		{
			if (!this.IsDateTime()) base.SetValue(Value);
			else
			{
				// An empty input maps to 0; any other text goes through the RtDateTime time span
				// parser.
				Double Dbl = !String.IsNullOrEmpty(Value) ? RtDateTime.Units.RtDateTime.DoubleFomTimeSpanStr(Value) : 0d;
				this.SetFloatValue(Dbl);
			}
		}
		
		static TRtRealOrTimeSpanProperty()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtDesign.Units.RtDesign).TypeHandle);
		}
		
		public TRtRealOrTimeSpanProperty([In] Borland.Vcl.Design.IDesigner ADesigner, int APropCount)
			: base(ADesigner, APropCount)
		{
		}
	}
	#endregion
}
