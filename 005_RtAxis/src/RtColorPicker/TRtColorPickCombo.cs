/*
 * A colour combo: shows its colour as a swatch (over a checker, so that alpha shows) with the
 * colour's name, and drops down the shared colour picker form instead of a list. The colour is an
 * ARGB integer in FActiveColor; AsTColor converts to and from the VCL TColor. Each new colour,
 * picked in the form or set in code, repaints the combo, calls OnChanged and goes to the property
 * links. FFocusControl is the control the picker gives the focus back to when it closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Borland.Delphi;
using Borland.Vcl;
using RtPropertyLink;

namespace RtColorPicker
{
	[TUnitName("RtColorPicker")]
	public partial class TRtColorPickCombo : TCustomComboBox
	{
		internal int FActiveColor;
		internal bool FEnableAlpha;
		internal TNotifyEvent FOnChanged;
		internal TRtPropertyLinks FLink;
		/// <summary>
		/// The control that takes the focus when the picker closes; the drop-down sets it to this
		/// combo where nothing else asked for it.
		/// </summary>
		internal TWinControl FFocusControl;

		internal void SetActiveColor([RtGDI.TRtColor] int Value)
		{
			if (Value == FActiveColor)
				return;
			FActiveColor = Value;
			Invalidate();
			if (FOnChanged != null)
				FOnChanged(this);
			FLink.SetLink(FActiveColor);
		}

		internal TColor GetAsTColor()
		{
			return RtGDI.Units.RtGDI.ARGBToTColor(FActiveColor);
		}

		internal void SetAsTColor(TColor Value)
		{
			SetActiveColor(RtGDI.Units.RtGDI.TColorToARGB(Value));
		}

		/// <summary>
		/// Shows the shared picker form below the combo (above it where the screen ends), set to
		/// this combo's colour; the form writes the picked colour back through ActiveColor.
		/// </summary>
		internal void ShowPicker()
		{
			if (RtColorPicker.Units.RtColorPicker.RtColorPickerForm == null)
			{
				RtColorPicker.Units.RtColorPicker.RtColorPickerForm = new TRtColorPickerForm(Borland.Vcl.Units.Forms.Application);
				RtColorPicker.Units.RtColorPicker.RtColorPickerForm.AfterConstruction();
			}
			TRtColorPickerForm Form = RtColorPicker.Units.RtColorPicker.RtColorPickerForm;
			TPoint P = ClientToScreen(new TPoint(0, Height));
			if (P.X + Form.Width > Borland.Vcl.Units.Forms.Screen.Width)
				P.X = Borland.Vcl.Units.Forms.Screen.Width - Form.Width;
			if (P.Y + Form.Height > Borland.Vcl.Units.Forms.Screen.Height)
				P.Y = P.Y - Form.Height - Height;
			if (FFocusControl == null)
				FFocusControl = this;
			Form.ParentPicker = this;
			Form.EnableAlpha = FEnableAlpha;
			Form.PickColor = FActiveColor;
			Form.Left = P.X;
			Form.Top = P.Y;
			Form.Show();
			Form.FormStyle = TFormStyle.fsStayOnTop;
		}

		/// <summary>
		/// The list of the combo is not used: its drop-down closes at once and the picker form
		/// shows instead.
		/// </summary>
		protected internal override void DropDown()
		{
			base.DropDown();
			if (IsHandleCreated)
				BeginInvoke(new Action(delegate { DroppedDown = false; ShowPicker(); }));
			else
				ShowPicker();
		}

		/// <summary>
		/// Draws the colour: a swatch over a black and white checker, then the colour's name.
		/// </summary>
		protected internal override void DrawItem(int Index, TRect Rect, TOwnerDrawState State)
		{
			Canvas.Brush.Color = (State & TOwnerDrawState.odComboBoxEdit) != 0 || (State & TOwnerDrawState.odSelected) == 0 ? Color : Canvas.Brush.Color;
			Canvas.FillRect(Rect);
			int H = Rect.Bottom - Rect.Top - 4;
			TRect Sw = new TRect(Rect.Left + 2, Rect.Top + 2, Rect.Left + 2 + 2 * H, Rect.Bottom - 2);
			Graphics G = Canvas.Graphics;
			G.FillRectangle(Brushes.White, Sw.Left, Sw.Top, Sw.Width, Sw.Height);
			for (int X = 0; X < Sw.Width; X += 4)
				for (int Y = 0; Y < Sw.Height; Y += 4)
					if (((X + Y) / 4) % 2 == 0)
						G.FillRectangle(Brushes.Black, Sw.Left + X, Sw.Top + Y, Math.Min(4, Sw.Width - X), Math.Min(4, Sw.Height - Y));
			using (SolidBrush B = new SolidBrush(System.Drawing.Color.FromArgb(FActiveColor)))
				G.FillRectangle(B, Sw.Left, Sw.Top, Sw.Width, Sw.Height);
			G.DrawRectangle(Pens.Gray, Sw.Left, Sw.Top, Sw.Width - 1, Sw.Height - 1);
			Canvas.Brush.Style = TBrushStyle.bsClear;
			Canvas.Font.Color = Enabled ? Font.Color : TColor.clGrayText;
			Canvas.TextOut(Sw.Right + 4, Rect.Top + (Rect.Bottom - Rect.Top - Canvas.TextHeight("W")) / 2, RtGDI.Units.RtGDI.ARGBToString(FActiveColor, true));
			Canvas.Brush.Style = TBrushStyle.bsSolid;
		}

		protected internal override void CreateWnd()
		{
			base.CreateWnd();
			if (Items.Count == 0)
			{
				Items.Add("");
				ItemIndex = 0;
			}
		}

		protected internal override void Loaded()
		{
			base.Loaded();
			FLink.Modified();
			FLink.CheckLink();
		}

		public TRtColorPickCombo(Component AOwner) : base(AOwner)
		{
			FLink = new TRtPropertyLinks(this, "ActiveColor");
			Style = TComboBoxStyle.csOwnerDrawFixed;
			SetDropDownCount(1);
			ItemHeight = 16;
			FActiveColor = RtGDI.Units.RtGDI.ColorToARGB("Black");
			FEnableAlpha = true;
		}

		public override void Destroy()
		{
			if (!Disposed_)
			{
				if (RtColorPicker.Units.RtColorPicker.RtColorPickerForm != null && RtColorPicker.Units.RtColorPicker.RtColorPickerForm.ParentPicker == this)
					RtColorPicker.Units.RtColorPicker.RtColorPickerForm.ParentPicker = null;
				FLink.Free();
				base.Destroy();
				Disposed_ = true;
			}
		}

		[Browsable(true)]
		[RtGDI.TRtColor]
		public int ActiveColor
		{
			[return: RtGDI.TRtColor]
			get { return FActiveColor; }
			[param: RtGDI.TRtColor]
			set { SetActiveColor(value); }
		}

		[Browsable(false)]
		public TColor AsTColor
		{
			get { return GetAsTColor(); }
			set { SetAsTColor(value); }
		}

		/// <summary>
		/// Whether the picker offers colours with alpha (and shows the transparent preset).
		/// </summary>
		[Browsable(true)]
		public bool EnableAlpha
		{
			get { return FEnableAlpha; }
			set { FEnableAlpha = value; }
		}

		[Browsable(true)]
		public TRtPropertyLinks PropertyLinks
		{
			get { return FLink; }
			set { if (value != null) FLink.Items = value.Items; }
		}

		/// <summary>
		/// Called after each new colour, whether picked or set in code.
		/// </summary>
		[Browsable(true)]
		public TNotifyEvent OnChanged
		{
			get { return FOnChanged; }
			set { FOnChanged = value; }
		}

		static TRtColorPickCombo()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtColorPicker.Units.RtColorPicker).TypeHandle);
		}
	}
}
