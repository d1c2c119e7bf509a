/*
 * Adds property linking to a standard check box and a standard radio group. Each constructor binds
 * a link by name to the value its control holds. Loaded refreshes and checks that link once the
 * form has been read, and Destroy frees it before the base control. The Disposed_ flag makes a
 * second Destroy call do nothing.
 */
#pragma warning disable 109, 114, 219, 429, 162

using Borland.Delphi;
using RtPropertyLink;
using System.Runtime.CompilerServices;
using Borland.Vcl;

namespace RtStdLinked
{
	[Borland.Delphi.TUnitName("RtStdLinked")]
	public partial class TRtCheckBox : Borland.Vcl.TCheckBox
	{
		protected internal override void Loaded()
		{
			base.Loaded();
			FLink.Modified();
			FLink.CheckLink();
		}

		public TRtCheckBox(System.ComponentModel.Component AOwner) : 
				base(AOwner)
		{
			// The link follows the Checked property by name.
			FLink = new RtPropertyLink.TRtPropertyLinks(this, "Checked");
		}

		public override void Destroy()
		{
			if (!this.Disposed_)
			{
				FLink.Free();
				base.Destroy();
				this.Disposed_ = true;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public RtPropertyLink.TRtPropertyLinks PropertyLinks
		{
			get
			{
				RtPropertyLink.TRtPropertyLinks Result = default(RtPropertyLink.TRtPropertyLinks);
				Result = this.FLink;
				return Result;
			}
			set
			{
				if (value != null) this.FLink.Items = value.Items;
			}
		}

		/// <summary>
		/// Forces the unit's class constructor to run before this type is used.
		/// </summary>
		static TRtCheckBox()
		{
			RuntimeHelpers.RunClassConstructor(typeof(global::RtStdLinked.Units.RtStdLinked).TypeHandle);
		}
		
	}
	
	[Borland.Delphi.TUnitName("RtStdLinked")]
	public partial class TRtRadioGroup : Borland.Vcl.TRadioGroup
	{
		protected internal override void Loaded()
		{
			base.Loaded();
			FLink.Modified();
			FLink.CheckLink();
		}

		public TRtRadioGroup(System.ComponentModel.Component AOwner) : 
				base(AOwner)
		{
			// The link follows ItemIndex, the position of the selected button, which is -1 when
			// none is selected.
			FLink = new RtPropertyLink.TRtPropertyLinks(this, "ItemIndex");
		}

		public override void Destroy()
		{
			if (!this.Disposed_)
			{
				// The link is freed before the base group is destroyed, and only once.
				FLink.Free();
				base.Destroy();
				this.Disposed_ = true;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public RtPropertyLink.TRtPropertyLinks PropertyLinks
		{
			get
			{
				RtPropertyLink.TRtPropertyLinks Result = default(RtPropertyLink.TRtPropertyLinks);
				Result = this.FLink;
				return Result;
			}
			set
			{
				if (value != null) this.FLink.Items = value.Items;
			}
		}

		static TRtRadioGroup()
		{
			RuntimeHelpers.RunClassConstructor(typeof(global::RtStdLinked.Units.RtStdLinked).TypeHandle);
		}
		
	}
	
}
