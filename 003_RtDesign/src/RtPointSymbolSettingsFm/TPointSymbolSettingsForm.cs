/*
 * Modal editor for point symbol settings. It works on its own TRtPointSymbolSettings, created in
 * the constructor and freed in Destroy. The setter copies the caller's value in with Assign and
 * refreshes every control, while FCanSet keeps the change handlers from writing during that
 * refresh. After that, each control change writes into the private copy, and most of them restyle
 * the symbol list. The getter returns that private object itself, so callers must copy it before
 * the form is destroyed.
 */
namespace RtPointSymbolSettingsFm
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using RtColorPicker;
	using RtFloatEdit;
	using RtPointSymbolsList;
	using RtStyles;
	using Borland.Delphi;
	using Borland.Vcl;

	#region Forms, Interfaces and Event delegates

	[TUnitName("RtPointSymbolSettingsFm")]
	public partial class TPointSymbolSettingsForm : TForm
	{
		public TBitBtn OKBtn;
		public TBitBtn CancelBtn;
		public TCheckBox VisibleCheck;
		public TRtNumericUpDn WidthUpDn;
		public TRtNumericUpDn SizeUpDn;
		public TRtColorPickCombo FillPick;
		public TRtColorPickCombo BorderPick;
		public TLabel Label1;
		public TLabel Label3;
		public TLabel Label4;
		public TLabel Label6;
		public TLabel Label7;
		public TRtPointSymbolsList SymbolsList;
		/// <summary>
		/// Stays false while SetSettings loads controls, so the events they fire are ignored.
		/// </summary>
		internal bool FCanSet;
		internal RtStyles.TRtPointSymbolSettings FSettings;
		
		[BrowsableAttribute(false)]
		public RtStyles.TRtPointSymbolSettings PointSymbolSettings
		{
			get
			{
				return this.FSettings;
			}
			set { this.SetSettings(value); }
		}
		
		/// <summary>
		/// Visibility does not affect the list's drawing, so InvalidateList is not called here.
		/// </summary>
		public void VisibleCheckClick(Object Sender)
		{
			if (this.FCanSet)
			{
				this.FSettings.Visible = this.VisibleCheck.Checked;
			}
		}
		
		public void BorderPickChanged(Object Sender)
		{
			if (this.FCanSet)
			{
				this.FSettings.BorderColor = this.BorderPick.ActiveColor;
				this.InvalidateList();
			}
		}
		
		public void FillPickChanged(Object Sender)
		{
			if (this.FCanSet)
			{
				this.FSettings.FillColor = this.FillPick.ActiveColor;
				this.InvalidateList();
			}
		}
		
		public void WidthUpDnValueChanged(Object Sender)
		{
			if (this.FCanSet)
			{
				// The numeric controls' values are narrowed to float for the settings.
				this.FSettings.BorderLineWidth = (float)this.WidthUpDn.Value;
				this.InvalidateList();
			}
		}
		
		public void SizeUpDnValueChanged(Object Sender)
		{
			if (this.FCanSet)
			{
				this.FSettings.Size = (float)this.SizeUpDn.Value;
				this.InvalidateList();
			}
		}
		
		/// <summary>
		/// Copies Value with Assign instead of keeping the reference, so later edits never touch
		/// the caller's object until it reads the result back.
		/// </summary>
		internal void SetSettings(RtStyles.TRtPointSymbolSettings Value)
		{
			this.FCanSet = false;
			this.FSettings.Assign(Value);
			this.VisibleCheck.Checked = this.FSettings.Visible;
			this.WidthUpDn.Value = this.FSettings.BorderLineWidth;
			this.SizeUpDn.Value = this.FSettings.Size;
			this.FillPick.ActiveColor = this.FSettings.FillColor;
			this.BorderPick.ActiveColor = this.FSettings.BorderColor;
			this.SymbolsList.Symbol = this.FSettings.PointSymbol;
			this.InvalidateList();
			this.FCanSet = true;
		}
		
		/// <summary>
		/// Pushes colours and line width into the list's drawing. The row height is the symbol size
		/// plus 4, rounded up; for example, Size 7.5 gives 12.
		/// </summary>
		internal void InvalidateList()
		{
			this.SymbolsList.SymbolBorderColor = this.FSettings.BorderColor;
			this.SymbolsList.SymbolBorderLineWidth = this.FSettings.BorderLineWidth;
			this.SymbolsList.SymbolFillColor = this.FSettings.FillColor;
			this.SymbolsList.ItemHeight = Borland.Vcl.Units.Math.Ceil(this.FSettings.Size + 4);
		}
		
		public TPointSymbolSettingsForm(System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
			this.FSettings = new RtStyles.TRtPointSymbolSettings(null);
		}
		
		static TPointSymbolSettingsForm()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtPointSymbolSettingsFm.Units.RtPointSymbolSettingsFm).TypeHandle);
		}
		
		[TIdentifier("CreateNew")]
		public TPointSymbolSettingsForm(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In][DefaultParameterValue((__n42ae3995bb5a27f8201ec102)(0))] __n42ae3995bb5a27f8201ec102 h)
			: base(AOwner, Dummy, h)
		{
		}
		
		/// <summary>
		/// The Disposed_ flag makes a second Destroy call do nothing, so FSettings is freed once.
		/// </summary>
		public override void Destroy()
		{
			if (!this.Disposed_)
			{
				this.FSettings.Free();
				base.Destroy();
				this.Disposed_ = true;
			}
		}
	}
	#endregion
}
