/*
 * A drop-down color palette form that fills itself at creation with a grid of 84 color buttons, a
 * custom-color button and a button that opens the tune colors dialog. FormCreate builds every
 * button and routes all color clicks to BtnClick. BtnClick stores the color and pushes it to
 * ParentPicker before closing, or sends a Ctrl+left click on to OtherBtnClick instead. The dialog
 * path reports back through SetActiveColor. PickColor selects the matching button or falls back to
 * the custom one. FDoingDialog stops FormDeactivate from hiding the form and moving focus while
 * the dialog is being opened.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using RtGDI;
using RtTuneColorsFm;
using System.Runtime.CompilerServices;

namespace RtColorPicker
{
	[Borland.Delphi.TUnitName("RtColorPicker")]
	public partial class TRtColorPickerForm : Borland.Vcl.TForm
	{
		
		#region Form Designer variables
		
		public Borland.Vcl.TShape Shape1;
		public RtTuneColorsDialog.TRtTuneColorsDialog RtTuneColorsDialog1;
		#endregion Form Designer variables
		
		
		/// <summary>
		/// Shown in the tune colors dialog, and also decides whether the last system preset button
		/// (ColBtns[83]) is visible.
		/// </summary>
		internal bool FEnableAlpha;
		internal TRtColorBtn OtherColBtn;
		internal Borland.Vcl.TSpeedButton OtherBtn;
		internal int FPickColor;
		internal bool FDoingDialog;
		internal TRtColorPickCombo ParentPicker;
		/// <summary>
		/// Callback handed to the tune colors dialog, so a color chosen there reaches both the
		/// parent picker and the custom button.
		/// </summary>
		public void SetActiveColor([RtGDI.TRtColor] int Value)
		{
			this.ParentPicker.ActiveColor = Value;
			this.OtherColBtn.SqareColor = Value;
		}
		
		public void FormCreate(object Sender)
		{
			TRtColorBtn _lcol;
			int i = 0;
			do
			{
				_lcol = new TRtColorBtn(this);
				_lcol.Parent = this;
				_lcol.Flat = true;
				_lcol.SqareColor = unchecked((int)RtColorPicker.Units.RtColorPicker.GradientColors[i]);
				_lcol.Anchors = Borland.Vcl.TAnchors.akBottom;
				_lcol.GroupIndex = 1;
				_lcol.OnClick = new Borland.Vcl.TNotifyEvent(this.BtnClick);
				// The first SetBounds argument is the horizontal position, so the 56 gradient
				// colors fill 8 columns and 7 rows; for example i=10 lands at x=45, y=25.
				int _ctop = 5 + (i%8)*20;
				int _cleft = 5 + 20*(i/8);
				_lcol.SetBounds(_ctop,_cleft,20 ,20);
				ColBtns[i] = _lcol;
				++i;
			} while(!(i==56));
			i = 0;
			Borland.Vcl.TSpeedButton _lb;
			do
			{
				_lcol = new TRtColorBtn(this);
				_lcol.Parent = this;
				_lcol.Flat = true;
				// Each preset is split at the first '|' found by Pos: characters 1.._pos-1 go
				// through ColorToARGB, and the text from _pos+1 becomes the hint.
				String _lstr = RtColorPicker.Units.RtColorPicker.SystemColorsPreset[i];
				int _pos = Borland.Delphi.Units.System.Pos("|",_lstr);
				_lcol.SqareColor = RtGDI.Units.RtGDI.ColorToARGB(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(_lstr,1,_pos-1));
				_lcol.Hint = Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(_lstr,_pos+1,_lstr != null ? _lstr.Length : 0);
				_lcol.ShowHint = true;
				_lcol.Anchors = Borland.Vcl.TAnchors.akBottom;
				_lcol.GroupIndex = 1;
				_lcol.OnClick = new Borland.Vcl.TNotifyEvent(this.BtnClick);
				// The 28 system presets form 4 columns starting at x=170, right of the gradient
				// block, which ends at x=165; for example i=5 lands at x=190, y=25.
				int _ctop = 170 + (i%4)*20;
				int _cleft = 5 + 20*(i/4);
				_lcol.SetBounds(_ctop,_cleft,20,20);
				// System presets take slots 56..83, so ColBtns holds 84 buttons; the custom button
				// is kept outside the array.
				ColBtns[56 + i] = _lcol;
				++i;
			} while(!(i==28));
			
			_lcol = new TRtColorBtn(this);
			_lcol.Parent = this;
			_lcol.Flat = true;
			_lcol.SqareColor = this.RtTuneColorsDialog1.ActiveColor;
			// Placed at y=150, just below the seventh gradient row, which ends at y=145.
			_lcol.SetBounds(5,150,20,20);
			_lcol.GroupIndex = 1;
			_lcol.Anchors = Borland.Vcl.TAnchors.akBottom;
			_lcol.OnClick = new Borland.Vcl.TNotifyEvent(this.BtnClick);
			_lcol.Hint = "Custom Color, from tune colors dialog";
			_lcol.ShowHint = true;
			this.OtherColBtn = _lcol;
			
			_lb = new Borland.Vcl.TSpeedButton(this);
			_lb.Transparent = true;
			_lb.Parent = this;
			_lb.Flat = true;
			_lb.SetBounds(28,150,this.Width - 13 - 20,20);
			_lb.Anchors = Borland.Vcl.TAnchors.akBottom;
			_lb.Hint = "Open tune colors dialog";
			_lb.ShowHint = true;
			this.OtherBtn = _lb;
			this.OtherBtn.OnClick = new Borland.Vcl.TNotifyEvent(this.OtherBtnClick);
			this.FEnableAlpha = true;  
		}
		
		public void FormDeactivate(object Sender)
		{
			if (!this.FDoingDialog)
			{
				this.SetParentFocus();
			}
		}
		
		public void FormKeyPress(object Sender, ref char Key)
		{
			// 27 is the Escape character.
			if (Key == 27)
			{
				this.Close();
			}
		}
		
		internal void OtherBtnClick(object Sender)
		{
			// Keeps FormDeactivate from hiding the form while the dialog takes focus.
			this.FDoingDialog = true;
			Borland.Vcl.TPoint _p;
			_p.X = 0;
			// Starts from the form's bottom-left corner, turned into screen coordinates.
			_p.Y = this.Height;
			_p = this.ClientToScreen(_p);
			RtTuneColorsFm.Units.RtTuneColorsFm.RtTuneColorsForm.EnableAlpha = FEnableAlpha;
			RtTuneColorsFm.Units.RtTuneColorsFm.RtTuneColorsForm.ActiveColor = this.FPickColor;
			RtTuneColorsFm.Units.RtTuneColorsFm.RtTuneColorsForm.Show();
			if (_p.X + RtTuneColorsFm.Units.RtTuneColorsFm.RtTuneColorsForm.Width > Borland.Vcl.Units.Forms.Screen.Width)
			{
				_p.X = Borland.Vcl.Units.Forms.Screen.Width - RtTuneColorsFm.Units.RtTuneColorsFm.RtTuneColorsForm.Width;
			}
			if (_p.Y + RtTuneColorsFm.Units.RtTuneColorsFm.RtTuneColorsForm.Height > Borland.Vcl.Units.Forms.Screen.Height)
			{
				// Flips the dialog above the form. For example, with the form bottom at 900, form
				// height 200 and dialog height 300 on a 1024-high screen, 900+300 overflows, so
				// Y=900-300-200=400, and the dialog's bottom meets the form's top at 700.
				_p.Y = _p.Y - RtTuneColorsFm.Units.RtTuneColorsFm.RtTuneColorsForm.Height - this.Height;
			}
			RtTuneColorsFm.Units.RtTuneColorsFm.RtTuneColorsForm.Left = _p.X;
			RtTuneColorsFm.Units.RtTuneColorsFm.RtTuneColorsForm.Top = _p.Y;
			RtTuneColorsFm.Units.RtTuneColorsFm.RtTuneColorsForm.ActiveColor = this.FPickColor;
			RtTuneColorsFm.Units.RtTuneColorsFm.RtTuneColorsForm.FousControl = this.ParentPicker.FFocusControl;
			RtTuneColorsFm.Units.RtTuneColorsFm.RtTuneColorsForm.EnableAlpha = FEnableAlpha;
			RtTuneColorsFm.Units.RtTuneColorsFm.RtTuneColorsForm.Show(new RtTuneColorsFm.SetColorsCallback(this.SetActiveColor));
			this.FDoingDialog = false;
		}
		
		internal void BtnClick(object Sender)
		{
			this.FPickColor = (Sender as TRtColorBtn).SqareColor;
			// Only the exact Ctrl+left state matches; Shift+Ctrl or a right click goes the normal
			// way.
			if (((TRtColorBtn)Sender).FMouseShift == (Borland.Vcl.TShiftState.ssCtrl | Borland.Vcl.TShiftState.ssLeft))
			{
				this.OtherBtnClick(Sender);
			}
			else
			{
				this.ParentPicker.ActiveColor = this.FPickColor;
				this.Close();
			}
		}
		
		internal void SetPickColor([RtGDI.TRtColor] int Value)
		{
			this.FPickColor = Value;
			int i;
			bool _lfound = false;
			i = 0;
			// Scans all 84 buttons. Every button with the color is pressed, and every other one is
			// released.
			do
			{
				if (this.ColBtns[i].FSqareColor == this.FPickColor)
				{
					this.ColBtns[i].Down = true;
					_lfound = true;
				}
				else
				{
					this.ColBtns[i].Down = false;
				}
				++i;
			} while(!(i == 84));
			// When no palette button has the color, it goes on the custom button, which is then
			// shown pressed.
			if (!_lfound)
			{
				this.OtherColBtn.SqareColor = this.FPickColor;
				this.OtherColBtn.Down = true;
			}
			else
			{
				this.OtherColBtn.Down = false;
			}
		}
		
		internal void SetEnableAlpha(bool Value)
		{
			if (Value != this.FEnableAlpha)
			{
				this.FEnableAlpha = Value;
				this.ColBtns[83].Visible = this.FEnableAlpha;
			}
			
		}
		
		public void SetParentFocus()
		{
			this.Hide();
			// Hides first, then gives focus back only when the control can take it. Any exception
			// from SetFocus is caught and dropped.
			if(this.ParentPicker != null && this.ParentPicker.FFocusControl != null && this.ParentPicker.FFocusControl.Enabled && this.ParentPicker.FFocusControl.Visible && this.ParentPicker.FFocusControl.CanFocus())
			{
				try
				{
				this.ParentPicker.FFocusControl.SetFocus();
				} catch(Exception tempException2) {
				Object E = tempException2 is RuntimeWrappedException ? ((RuntimeWrappedException)tempException2).WrappedException : tempException2;
				Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = E;
				Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
				}
			}
			this.ParentPicker.FFocusControl = null;
		}
		
		[System.ComponentModel.Browsable(false)]
		public bool EnableAlpha
		{
			get
			{
				return this.FEnableAlpha;
			}
			set
			{
				this.SetEnableAlpha(value);
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public int PickColor
		{
			[return:RtGDI.TRtColor()]
			get
			{
				return this.FPickColor;
			}
			[param:RtGDI.TRtColor()]
			set
			{
				this.SetPickColor(value);
			}
		}
		
		static TRtColorPickerForm()
		{
			// Runs the unit class constructor, so GradientColors and SystemColorsPreset are set up
			// before FormCreate reads them.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtColorPicker.Units.RtColorPicker).TypeHandle);
		}
		
		internal TRtColorBtn[] ColBtns = new TRtColorBtn[84];
		
		public TRtColorPickerForm(System.ComponentModel.Component AOwner) : base(AOwner) { }
		[Borland.Delphi.TIdentifier("CreateNew")] 
		public TRtColorPickerForm(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.__n42ae3995bb5a27f8201ec102))][System.Runtime.InteropServices.In] Borland.Vcl.__n42ae3995bb5a27f8201ec102 __flag): base(AOwner, Dummy, __flag) {
			ColBtns = new TRtColorBtn[84];
		 }
	}
}
