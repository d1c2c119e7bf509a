/*
 * Implements a VCL color picker form that edits one ARGB color through linked HSL, RGB and alpha
 * editors, a hue strip, a saturation/luminance square, an alpha strip and a toolbar of twelve
 * recent colors saved in the registry. Each editor's change handler updates one current field and
 * then calls UpdateHSL or UpdateRGB, which recompute the other color model and write it back to
 * the editors while FSetting is true, so those writes do not re-enter the handlers. The drawing
 * methods repaint the square, alpha strip and sample from the shared current fields.
 * Show(callback) opens the form without blocking; OK moves the chosen color to the newest slot of
 * the recent list, closes the form and passes the color to the callback, and closing writes the
 * list back to the registry.
 */
namespace RtTuneColorsFm {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using Borland.Delphi;
	using Borland.Vcl;
	using RtGDI;
	using RtFloatEdit;
	using SysUtils = Borland.Vcl.Units.SysUtils;
	using Forms = Borland.Vcl.Units.Forms;
	using VclGraphics = Borland.Vcl.Units.Graphics;

	/// <summary>
	/// Receives the ARGB value confirmed with OK when the form was opened through Show(SetColors).
	/// </summary>
	public delegate void SetColorsCallback ([RtGDI.TRtColor] int Color);

	[TUnitNameAttribute("RtTuneColorsFm")]
	public class TRtTuneColorsForm : TForm {
		/// <summary>
		/// Hue in degrees, 0..360; saturation and luminance below are fractions 0..1, shown as
		/// percentages in SEdit and LEdit.
		/// </summary>
		internal float FCurrentHue;
		internal float FCurrentSaturation;
		internal float FCurrentLuminance;
		internal byte FCurrentAlpha;
		internal byte FCurrentR;
		internal byte FCurrentG;
		internal byte FCurrentB;
		/// <summary>
		/// Color the form was set to; the sample shows it on the left next to the color being
		/// edited.
		/// </summary>
		internal int FActiveColor;
		internal int[] FPreviousColors;
		internal TBitmap[] FColorsBitmaps;
		/// <summary>
		/// Re-entrancy guard: true while code writes to the editors, so their change handlers skip
		/// their own updates.
		/// </summary>
		internal bool FSetting;
		/// <summary>
		/// True only while the form is open through Show(SetColors); OK and Cancel close the form
		/// only in that mode.
		/// </summary>
		internal bool FromShow;
		internal bool FEnableAlpha;
		internal SetColorsCallback FFromShowSet;
		internal TWinControl FFocusControl;
		public TImage SBGradient;
		public TTrackBar HueTrack;
		public TTrackBar AlphaTrack;
		public TLabel Label1;
		public TLabel Label2;
		public TLabel Label3;
		public TLabel Label4;
		public TLabel Label5;
		public TLabel Label6;
		public TLabel Label7;
		public TLabel Label8;
		public TLabel Label9;
		public TImage ColorSample;
		public TLabel Label10;
		public TToolBar PreviousColorsBar;
		public TImageList FrameColors;
		public TToolButton ToolButton1;
		public TToolButton ToolButton2;
		public TToolButton ToolButton3;
		public TToolButton ToolButton4;
		public TToolButton ToolButton5;
		public TToolButton ToolButton6;
		public TToolButton ToolButton7;
		public TToolButton ToolButton8;
		public TToolButton ToolButton9;
		public TToolButton ToolButton10;
		public TToolButton ToolButton11;
		public TToolButton ToolButton12;
		public TImage ColorCircle;
		public TImage AlphaSample;
		public TRtNumericUpDn HEdit;
		public TRtNumericUpDn SEdit;
		public TRtNumericUpDn LEdit;
		public TRtNumericUpDn REdit;
		public TRtNumericUpDn GEdit;
		public TRtNumericUpDn BEdit;
		public TRtNumericUpDn AlphaEdit;
		public TBitBtn OKBtn;
		public TBitBtn CancelBtn;
		/// <summary>
		/// Follows the main form's font but caps it at 12 points so the fixed-pixel layout still
		/// fits.
		/// </summary>
		public void FormCreate (Object Sender) {
			if (Forms.Application != null) {
				if (Forms.Application.MainForm != null) {
					Font = Forms.Application.MainForm.Font;
					if (Font.Size > 12) {
						Font.Size = 12;
					}
				}
			}
			int I;
			{ I = 0;
				do {
				FColorsBitmaps[I] = new TBitmap();
				FColorsBitmaps[I].Width = 14;
				FColorsBitmaps[I].Height = 14;
				FrameColors.Add ((TBitmap)(FColorsBitmaps[I]), (TBitmap)null);
				PreviousColorsBar.get_Buttons(I).ImageIndex = I;
				} while (++I != 12);
			}
			FEnableAlpha = true;
			// Built-in recent colors; ReadFromRegistry below replaces any of them that were saved
			// earlier.
			FPreviousColors[0] = RtGDI.Units.RtGDI.ColorToARGB("LightCoral");
			FPreviousColors[1] = RtGDI.Units.RtGDI.ColorToARGB("Sienna");
			FPreviousColors[2] = RtGDI.Units.RtGDI.ColorToARGB("Bisque");
			FPreviousColors[3] = RtGDI.Units.RtGDI.ColorToARGB("Olive");
			FPreviousColors[4] = RtGDI.Units.RtGDI.ColorToARGB("Khaki");
			FPreviousColors[5] = RtGDI.Units.RtGDI.ColorToARGB("Aquamarine");
			FPreviousColors[6] = RtGDI.Units.RtGDI.ColorToARGB("Turquoise");
			FPreviousColors[7] = RtGDI.Units.RtGDI.ColorToARGB("SkyBlue");
			FPreviousColors[8] = RtGDI.Units.RtGDI.ColorToARGB("SteelBlue");
			FPreviousColors[9] = RtGDI.Units.RtGDI.ColorToARGB("Plum");
			FPreviousColors[10] = RtGDI.Units.RtGDI.ColorToARGB("Pink");
			FPreviousColors[11] = RtGDI.Units.RtGDI.ColorToARGB("Orchid");
			DrawCircleBmp();
			ReadFromRegistry();
			UpdateBtnColors();
			FindBtnPushed();
			FromShow = false;
			FCurrentHue = -1;
			FCurrentSaturation = -1;
			FCurrentLuminance = -1;
			FActiveColor = RtGDI.Units.RtGDI.ColorToARGB("Red");
			SetActiveColor(FActiveColor);
		}

		public void ToolButton1Click (Object Sender) {
			// Uses the sender's Tag as the index into FPreviousColors, so every recent-color
			// button needs a Tag from 0 to 11.
			ActiveColor = FPreviousColors[Convert.ToInt32(((TControl)Sender).Tag)];
			FindBtnPushed();
		}

		public void HEditValueChanged (Object Sender) {
			if (!FSetting) {
				// Sets the guard itself so the HueTrack.Position write below does not come back
				// through HueTrackChange into HEdit.
				FSetting = true;
				FCurrentHue = (float)(HEdit.Value);
				HueTrack.Position = (int)unchecked((long)Math.Round(FCurrentHue));
				UpdateHSL();
				FSetting = false;
			}
		}

		public void SEditValueChanged (Object Sender) {
			if (!FSetting) {
				// Converts the percentage to a fraction, e.g. 50 becomes 0.5.
				FCurrentSaturation = (float)(SEdit.Value / 100);
				UpdateHSL();
			}
		}

		public void LEditValueChanged (Object Sender) {
			if (!FSetting) {
				FCurrentLuminance = (float)(LEdit.Value / 100);
				UpdateHSL();
			}
		}

		public void REditValueChanged (Object Sender) {
			if (!FSetting) {
				FCurrentR = (byte)(REdit.AsInteger);
				UpdateRGB();
			}
		}

		public void GEditValueChanged (Object Sender) {
			if (!FSetting) {
				FCurrentG = (byte)(GEdit.AsInteger);
				UpdateRGB();
			}
		}

		public void BEditValueChanged (Object Sender) {
			if (!FSetting) {
				FCurrentB = (byte)(BEdit.AsInteger);
				UpdateRGB();
			}
		}

		public void AlphaEditValueChanged (Object Sender) {
			if (!FSetting) {
				FCurrentAlpha = (byte)(AlphaEdit.AsInteger);
				// The track bar is inverted: position 0 means fully opaque (alpha 255).
				AlphaTrack.Position = 255 - FCurrentAlpha;
				DrawAlphaBmp();
				DrawSampleBmp();
			}
		}

		public void ColorCircleMouseDown (Object Sender, TMouseButton Button, 
		TShiftState Shift, int X, int Y) {
			float A;
			// Maps the 200-pixel strip height to 0..360 degrees, e.g. Y = 100 gives hue 180; X is
			// ignored. The hue goes only to HEdit, and the rest of the update follows from its
			// change handling.
			A = (float)(((double)Y) / ((double)200) * ((double)360));
			HEdit.Value = (double)(int)unchecked((long)Math.Round(A));
		}

		public void ColorCircleMouseMove (Object Sender, TShiftState Shift, 
		int X, int Y) {
			// Repeats the click logic while the left button alone is held down, so dragging scrubs
			// the value.
			if (Shift == TShiftState.ssLeft) {
				ColorCircleMouseDown(Sender, TMouseButton.mbLeft, Shift, X, Y);
			}
		}

		public void HueTrackChange (Object Sender) {
			HEdit.Value = HueTrack.Position;
		}

		public void AlphaSampleMouseDown (Object Sender, TMouseButton Button, 
		TShiftState Shift, int X, int Y) {
			int A;
			// The top of the strip is opaque and the bottom transparent, e.g. Y = 50 gives
			// round(150 / 200 * 255) = 191.
			A = (int)unchecked((long)Math.Round((200 - Y) / ((double)200) * ((double)255)));
			AlphaEdit.Value = A;
		}

		public void AlphaSampleMouseMove (Object Sender, TShiftState Shift, 
		int X, int Y) {
			if (Shift == TShiftState.ssLeft) {
				AlphaSampleMouseDown(Sender, TMouseButton.mbLeft, Shift, X, Y);
			}
		}

		public void AlphaTrackChange (Object Sender) {
			AlphaEdit.Value = 255 - AlphaTrack.Position;
		}

		public void OKBtnClick (Object Sender) {
			// Takes the edited color, then removes it from the recent list if it is already there
			// and appends it as the newest entry.
			FActiveColor = CurrentColor();
			int I;
			int N;
			N = 0;
			{ I = 0;
				do {
				// N ends at the last matching index; when no entry matches it stays 0, so the
				// oldest color is dropped.
				if (FPreviousColors[I] == FActiveColor) {
					N = (int)I;
				}
				} while (++I != 12);
			}
			I = (int)N;
			// Shifts entries N+1..11 left by one to close the gap, e.g. N = 3 moves 4..11 into
			// 3..10. When N is 11 nothing moves.
			if(I <= 10)
			do {
				FPreviousColors[I] = FPreviousColors[I + 1];
			} while(++I != 11);
			FPreviousColors[11] = FActiveColor;
			UpdateBtnColors();
			if (FromShow) {
				Close();
				// The callback runs after Close, so it receives the color after FormClose has
				// already saved the recent list.
				if (FFromShowSet != null) {
					FFromShowSet.Invoke(FActiveColor);
				}
				FFromShowSet = null;
			}
		}

		public void CancelBtnClick (Object Sender) {
			// Cancel does nothing for a form shown without a callback; otherwise the stored
			// callback is discarded and never invoked.
			if (FromShow) {
				Close();
				FromShow = false;
				FFromShowSet = null;
			}
		}

		public void FormDestroy (Object Sender) {
			{ int stop = 11, step = 1; for (int I = 0; step > 0 ? I <= stop : I >= stop; I += step) {
				FColorsBitmaps[I].Free();
			} }
		}

		public void FormClose (Object Sender, ref TCloseAction Action) {
			// Saves the recent list on every close, then tries to give focus back to the control
			// set through FousControl.
			WriteToRegistry();
			if (FFocusControl != null) {
				if (FFocusControl.Visible && FFocusControl.Enabled && FFocusControl.CanFocus()) {
					try {
						// Any exception from SetFocus is swallowed so closing always completes.
						FFocusControl.SetFocus();
					} catch(System.Exception) {
					}
				}
			}
			FFocusControl = null;
			FromShow = false;
		}

		public void SBGradientMouseDown (Object Sender, TMouseButton Button, 
		TShiftState Shift, int X, int Y) {
			if (X >= 0 && X <= 199 && Y >= 0 && Y <= 199) {
				DrawGradientBmp(X, Y);
			}
		}

		public void SBGradientMouseMove (Object Sender, TShiftState Shift, 
		int X, int Y) {
			if (Shift == TShiftState.ssLeft) {
				SBGradientMouseDown(Sender, TMouseButton.mbLeft, Shift, X, Y);
			}
		}

		/// <summary>
		/// Hides the form as soon as it loses activation. If a color picker form exists and is not
		/// the newly active form, that picker's parent gets focus back first. Errors are swallowed.
		/// </summary>
		public void FormDeactivate (Object Sender) {
			try {
				if (Forms.Screen.ActiveForm != null) {
					if (RtColorPicker.Units.RtColorPicker.RtColorPickerForm != null) {
						if (!Forms.Screen.ActiveForm.Equals(RtColorPicker.Units.RtColorPicker.RtColorPickerForm)) {
							RtColorPicker.Units.RtColorPicker.RtColorPickerForm.SetParentFocus();
						}
					}
				}
				Hide();
			} catch(System.Exception) {
			}
		}

		internal void ReadFromRegistry () {
			TRegistryIniFile Ini;
			// Each value is stored in section PreviousSelections under the keys 0 to 11; the
			// current entry serves as the default when a key is missing.
			Ini = new TRegistryIniFile("ObdeMex.VCL.TuneColors");
			try {
			{ int stop = 11, step = 1; for (int I = 0; step > 0 ? I <= stop : I >= stop; I += step) {
				FPreviousColors[I] = Ini.ReadInteger("PreviousSelections", SysUtils
				.IntToStr(I), FPreviousColors[I]);
			} }
			} finally {
					Ini.Free();
			}
		}

		internal void WriteToRegistry () {
			TRegistryIniFile Ini;
			Ini = new TRegistryIniFile("ObdeMex.VCL.TuneColors");
			try {
			{ int stop = 11, step = 1; for (int I = 0; step > 0 ? I <= stop : I >= stop; I += step) {
				Ini.WriteInteger("PreviousSelections", SysUtils.IntToStr(I), FPreviousColors
				[I]);
			} }
			} finally {
					Ini.Free();
			}
		}

		/// <summary>
		/// Redraws each recent-color button image: a white background with two black quadrants,
		/// then the color painted over the inner 12x12 through GDI+. The checker pattern shows
		/// through a translucent color.
		/// </summary>
		internal void UpdateBtnColors () {
			int I;
			TBitmap Bmp;
			Graphics Gr;
			SolidBrush Fill;
			{ I = 0;
				do {
				Bmp = FColorsBitmaps[I];
				Bmp.Canvas.Brush.Color = VclGraphics.clWhite;
				Bmp.Canvas.Pen.Color = VclGraphics.clWhite;
				Bmp.Canvas.Rectangle(0, 0, 14, 14);
				Bmp.Canvas.Brush.Color = VclGraphics.clBlack;
				Bmp.Canvas.Pen.Color = VclGraphics.clBlack;
				Bmp.Canvas.Rectangle(1, 1, 7, 7);
				Bmp.Canvas.Rectangle(7, 7, 13, 13);
				Gr = Graphics.FromHdc((IntPtr)Bmp.Canvas.Handle);
				Fill = new SolidBrush(System.Drawing.Color.FromArgb(FPreviousColors[I]));
				Gr.FillRectangle(Fill, 1, 1, 12, 12);
				{
					Object Obj = Fill;
					SysUtils.FreeAndNil(ref Obj);
					Fill = Obj as SolidBrush;
				}
				{
					Object Obj = Gr;
					SysUtils.FreeAndNil(ref Obj);
					Gr = Obj as Graphics;
				}
				// Replaces the image list entry so the toolbar picks up the repainted bitmap.
				FrameColors.Replace(I, FColorsBitmaps[I], (TBitmap)null);
				} while (++I != 12);
			}
		}

		internal void UpdateRGB () {
			// Recomputes HSL from the current RGB with alpha forced to 255, then pushes the
			// rounded values to the HSL editors and hue track under the guard.
			FSetting = true;
			int Color;
			Color = RtGDI.Units.RtGDI.ColorToARGB((byte)255, FCurrentR, FCurrentG, FCurrentB);
			FCurrentHue = RtGDI.Units.RtGDI.GetHue(Color);
			FCurrentSaturation = RtGDI.Units.RtGDI.GetSaturation(Color);
			FCurrentLuminance = RtGDI.Units.RtGDI.GetBrightness(Color);
			HEdit.Value = (double)(int)unchecked((long)Math.Round(FCurrentHue));
			HueTrack.Position = (int)unchecked((long)Math.Round(FCurrentHue));
			SEdit.Value = (double)(int)unchecked((long)Math.Round(FCurrentSaturation * 100d));
			LEdit.Value = (double)(int)unchecked((long)Math.Round(FCurrentLuminance * 100d));
			DrawGradientBmp(-1, -1);
			DrawAlphaBmp();
			DrawSampleBmp();
			FSetting = false;
		}

		internal void UpdateHSL () {
			FSetting = true;
			int Color;
			// HSLToColor takes hue as a fraction, so degrees are divided by 360, e.g. 180 becomes
			// 0.5.
			Color = RtGDI.Units.RtGDI.HSLToColor((float)(FCurrentHue / 360d), FCurrentSaturation, 
			FCurrentLuminance);
			FCurrentR = RtGDI.Units.RtGDI.GetR(Color);
			FCurrentG = RtGDI.Units.RtGDI.GetG(Color);
			FCurrentB = RtGDI.Units.RtGDI.GetB(Color);
			REdit.Value = (double)FCurrentR;
			GEdit.Value = (double)FCurrentG;
			BEdit.Value = (double)FCurrentB;
			DrawGradientBmp(-1, -1);
			DrawAlphaBmp();
			DrawSampleBmp();
			FSetting = false;
		}

		internal void FindBtnPushed () {
			int I;
			{ I = 0;
				do {
				// Every button whose color equals the active color is shown pressed, so duplicate
				// entries all appear down.
				PreviousColorsBar.get_Buttons(I).Down = FActiveColor == FPreviousColors[I];
				} while (++I != 12);
			}
		}

		internal void SetActiveColor ([RtGDI.TRtColor] int Value) {
			FActiveColor = Value;
			// When alpha is disabled, the incoming alpha is ignored and the color is treated as
			// opaque.
			if (FEnableAlpha) {
				FCurrentAlpha = RtGDI.Units.RtGDI.GetAlpha(Value);
			} else {
				FCurrentAlpha = 255;
			}
			FCurrentR = RtGDI.Units.RtGDI.GetR(Value);
			FCurrentG = RtGDI.Units.RtGDI.GetG(Value);
			FCurrentB = RtGDI.Units.RtGDI.GetB(Value);
			FCurrentHue = RtGDI.Units.RtGDI.GetHue(Value);
			FCurrentSaturation = RtGDI.Units.RtGDI.GetSaturation(Value);
			FCurrentLuminance = RtGDI.Units.RtGDI.GetBrightness(Value);
			// The guard covers only the editor writes; redrawing afterwards is not guarded because
			// it reads the fields directly.
			FSetting = true;
			HEdit.Value = (double)(int)unchecked((long)Math.Round(FCurrentHue));
			HueTrack.Position = (int)unchecked((long)Math.Round(FCurrentHue));
			SEdit.Value = (double)(int)unchecked((long)Math.Round(FCurrentSaturation * 100d));
			LEdit.Value = (double)(int)unchecked((long)Math.Round(FCurrentLuminance * 100d));
			REdit.Value = (double)FCurrentR;
			GEdit.Value = (double)FCurrentG;
			BEdit.Value = (double)FCurrentB;
			AlphaEdit.Value = (double)FCurrentAlpha;
			AlphaTrack.Position = 255 - FCurrentAlpha;
			FSetting = false;
			FindBtnPushed();
			DrawGradientBmp(-1, -1);
			DrawAlphaBmp();
			DrawSampleBmp();
		}

		/// <summary>
		/// Paints the 15x200 hue strip as a vertical gradient with ten stops at hues 0, 1/9 ... 1,
		/// all at full saturation and 0.5 luminance.
		/// </summary>
		internal void DrawCircleBmp () {
			int I;
			ColorBlend Blend;
			Color[] Colors = new Color[10];
			LinearGradientBrush Fill;
			float[] Pos = new float[10];
			Blend = new ColorBlend();
			Blend.Positions = Pos;
			{ I = 0;
				do {
				Pos[I] = (float)(((double)I) / ((double)9));
				Colors[I] = System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.HSLToColor((float)(((double)I) / ((double)9)), 1, 
				(float)0.5));
				} while (++I != 10);
			}
			Blend.Colors = Colors;
			Fill = new LinearGradientBrush(new Point(0, 0), new Point(0, 200), 
			Colors[0], Colors[5]);
			Fill.InterpolationColors = Blend;
			Graphics Gr = Graphics.FromHdc((IntPtr)ColorCircle.Canvas.Handle);
			Gr.FillRectangle(Fill, 0, 0, 15, 200);
			{
				Object Obj = Fill;
				SysUtils.FreeAndNil(ref Obj);
				Fill = Obj as LinearGradientBrush;
			}
			{
				Object Obj = Gr;
				SysUtils.FreeAndNil(ref Obj);
				Gr = Obj as Graphics;
			}
		}

		/// <summary>
		/// Repaints the 200x200 square for the current hue and draws a 6x6 marker. A negative
		/// MouseX places the marker by searching the square for the current saturation and
		/// luminance. Otherwise the color under the mouse becomes the current color.
		/// </summary>
		internal void DrawGradientBmp ([System.Runtime.InteropServices.In] int MouseX, 
		[System.Runtime.InteropServices.In] int MouseY) {
			int I, J, H, X = 0, Y = 0;
			Graphics Gr;
			PathGradientBrush Path;
			float S = 0, L = 0, PixS, PixL;
			Point[] Corners = new Point[4];
			Color[] Surround = new Color[2];
			Corners[0] = new Point(0, 0);
			Corners[1] = new Point(0, 200);
			Corners[2] = new Point(200, 200);
			Corners[3] = new Point(200, 0);
			// Gradient over the square with the pure hue centered at the top-right corner (200, 0)
			// and white and black spread around the edge.
			Path = new PathGradientBrush(Corners);
			Path.CenterColor = System.Drawing.Color.FromArgb(RtGDI.Units.RtGDI.HSLToColor((float)(FCurrentHue / 360d), 
			1, (float)0.5));
			Path.CenterPoint = (PointF)(new Point(200, 0));
			Surround[0] = System.Drawing.Color.White;
			Surround[1] = System.Drawing.Color.Black;
			Path.SurroundColors = Surround;
			Gr = Graphics.FromHdc((IntPtr)SBGradient.Canvas.Handle);
			Gr.FillRectangle(Path, 0, 0, 200, 200);
			{
				Object Obj = (Object)Path;
				SysUtils.FreeAndNil(ref Obj);
				Path = Obj as PathGradientBrush;
			}
			{
				Object Obj = (Object)Gr;
				SysUtils.FreeAndNil(ref Obj);
				Gr = Obj as Graphics;
			}
			// The search reads all 40,000 pixels before the marker is drawn. A pixel matches
			// within 0.025 saturation and 0.01 luminance. The break leaves only the inner loop, so
			// the marker lands on the topmost match in the last matching column, or at (0, 0) when
			// nothing matches.
			if (MouseX < 0) {
				X = 0;
				Y = 0;
				S = FCurrentSaturation;
				L = FCurrentLuminance;
				{ I = 0;
					do {
					{ J = 0;
						do {
						H = RtGDI.Units.RtGDI.TColorToARGB(SBGradient.Canvas.get_Pixels(I, 
						J));
						PixS = RtGDI.Units.RtGDI.GetSaturation(H);
						PixL = RtGDI.Units.RtGDI.GetBrightness(H);
						if (Math.Abs((double)(PixS - S)) < 0.025 && Math.Abs((double)(PixL - L)) < 0.01) {
							X = (int)(I);
							Y = (int)(J);
							break;
						}
						} while (++J != 200);
					}
					} while (++I != 200);
				}
			} else {
				// Takes RGB and HSL from the pixel under the mouse. Hue goes into FCurrentHue but
				// is not written back to HEdit or HueTrack.
				FSetting = true;
				X = (int)MouseX;
				Y = (int)MouseY;
				H = RtGDI.Units.RtGDI.TColorToARGB(SBGradient.Canvas.get_Pixels(X, 
				Y));
				FCurrentR = RtGDI.Units.RtGDI.GetR(H);
				FCurrentG = RtGDI.Units.RtGDI.GetG(H);
				FCurrentB = RtGDI.Units.RtGDI.GetB(H);
				FCurrentHue = RtGDI.Units.RtGDI.GetHue(H);
				FCurrentSaturation = RtGDI.Units.RtGDI.GetSaturation(H);
				FCurrentLuminance = RtGDI.Units.RtGDI.GetBrightness(H);
				SEdit.Value = (double)(int)unchecked((long)Math.Round(FCurrentSaturation * 100d));
				LEdit.Value = (double)(int)unchecked((long)Math.Round(FCurrentLuminance * 100d));
				REdit.Value = (double)FCurrentR;
				GEdit.Value = (double)FCurrentG;
				BEdit.Value = (double)FCurrentB;
				DrawSampleBmp();
				FSetting = false;
			}
			SBGradient.Canvas.Pen.Width = 2;
			SBGradient.Canvas.Brush.Style = TBrushStyle.bsClear;
			// Uses a black marker in the top-left 50x50 area, where the gradient is near white,
			// and a white one elsewhere.
			if (X < 50 && Y < 50) {
				SBGradient.Canvas.Pen.Color = VclGraphics.clBlack;
			} else {
				SBGradient.Canvas.Pen.Color = VclGraphics.clWhite;
			}
			TRect A;
			A.Left = X - 3;
			A.Top = Y - 3;
			A.Right = X + 3;
			A.Bottom = Y + 3;
			SBGradient.Canvas.Rectangle(A);
		}

		/// <summary>
		/// Draws a checker pattern of 8-pixel squares, then a gradient of the current RGB from
		/// opaque at the top to transparent at the bottom, so the pattern shows how transparent
		/// each level is.
		/// </summary>
		internal void DrawAlphaBmp () {
			AlphaSample.Canvas.Brush.Color = VclGraphics.clWhite;
			AlphaSample.Canvas.Pen.Color = VclGraphics.clWhite;
			AlphaSample.Canvas.Rectangle(0, 0, 15, 200);
			AlphaSample.Canvas.Brush.Color = VclGraphics.clBlack;
			AlphaSample.Canvas.Pen.Color = VclGraphics.clBlack;
			int I;
			{ I = 0;
				do {
				AlphaSample.Canvas.Rectangle(0, I * 14 + 4, 8, I * 14 + 12);
				AlphaSample.Canvas.Rectangle(7, I * 14 + 11, 15, I * 14 + 19);
				} while (++I != 15);
			}
			LinearGradientBrush Fill;
			Graphics Gr = Graphics.FromHdc((IntPtr)AlphaSample.Canvas.Handle);
			Fill = new LinearGradientBrush(new Point(0, 0), new Point(0, 200), 
			System.Drawing.Color.FromArgb(255, FCurrentR, FCurrentG, FCurrentB), System.Drawing.Color.FromArgb(0, 
			FCurrentR, FCurrentG, FCurrentB));
			Gr.FillRectangle(Fill, 0, 0, 15, 200);
			{
				Object Obj = (Object)Fill;
				SysUtils.FreeAndNil(ref Obj);
				Fill = Obj as LinearGradientBrush;
			}
			{
				Object Obj = (Object)Gr;
				SysUtils.FreeAndNil(ref Obj);
				Gr = Obj as Graphics;
			}
		}

		/// <summary>
		/// Fills a 96x48 checker background, then paints the left half with FActiveColor and the
		/// right half with CurrentColor(), so the original and edited colors can be compared with
		/// their alpha visible.
		/// </summary>
		internal void DrawSampleBmp () {
			int I, J;
			ColorSample.Canvas.Brush.Color = VclGraphics.clWhite;
			ColorSample.Canvas.Pen.Color = VclGraphics.clWhite;
			ColorSample.Canvas.Rectangle(0, 0, 96, 48);
			ColorSample.Canvas.Brush.Color = VclGraphics.clBlack;
			ColorSample.Canvas.Pen.Color = VclGraphics.clBlack;
			{ I = 0;
				do {
				{ J = 0;
					do {
					ColorSample.Canvas.Rectangle(I * 24, J * 24, I * 24 + 12, J * 
					24 + 12);
					ColorSample.Canvas.Rectangle(I * 24 + 12, J * 24 + 12, I * 24 + 
					24, J * 24 + 24);
					} while (++J != 2);
				}
				} while (++I != 4);
			}
			SolidBrush Fill;
			Graphics Gr = Graphics.FromHdc((IntPtr)ColorSample.Canvas.Handle);
			Fill = new SolidBrush(System.Drawing.Color.FromArgb(FActiveColor));
			Gr.FillRectangle(Fill, 0, 0, 48, 48);
			Fill.Color = System.Drawing.Color.FromArgb(CurrentColor());
			Gr.FillRectangle(Fill, 48, 0, 48, 96);
			{
				Object Obj = (Object)Fill;
				SysUtils.FreeAndNil(ref Obj);
				Fill = Obj as SolidBrush;
			}
			{
				Object Obj = (Object)Gr;
				SysUtils.FreeAndNil(ref Obj);
				Gr = Obj as Graphics;
			}
		}

		/// <summary>
		/// Disabling alpha locks its three controls and sets AlphaEdit to 255 so the edited color
		/// becomes opaque.
		/// </summary>
		internal void SetEnableAlpha (bool Value) {
			if (FEnableAlpha != Value) {
				FEnableAlpha = Value;
				AlphaEdit.Enabled = Value;
				AlphaTrack.Enabled = Value;
				AlphaSample.Enabled = Value;
				if (!FEnableAlpha) {
					AlphaEdit.Value = 255;
				}
			}
		}

		/// <summary>
		/// Opens the form without blocking; OKBtnClick later invokes SetColors with the chosen
		/// color, and Cancel discards it.
		/// </summary>
		public void Show (SetColorsCallback SetColors) {
			FromShow = true;
			FFromShowSet = SetColors;
			base.Show();
		}

		[return: RtGDI.TRtColor]
		public int CurrentColor () {
			int Result;
			Result = RtGDI.Units.RtGDI.ColorToARGB(FCurrentAlpha, FCurrentR, 
			FCurrentG, FCurrentB);
			return Result;
		}

		[Browsable(false)]
		public int ActiveColor {
			[return: RtGDI.TRtColor]
			get {
				int Result;
				Result = FActiveColor;
				return Result;
			}
			[param: RtGDI.TRtColor]
			set {
				// Setting the property reloads every editor and redraws the form for the new
				// color.
				SetActiveColor(value);
			}
		}
		[Browsable(false)]
		public TWinControl FousControl {
			set {
				FFocusControl = value;
			}
		}
		[Browsable(false)]
		public bool EnableAlpha {
			get {
				bool Result;
				Result = FEnableAlpha;
				return Result;
			}
			set {
				SetEnableAlpha(value);
			}
		}

		public TRtTuneColorsForm (Component AOwner) : base(AOwner) {
			// FormCreate fills both arrays by index, so they must exist before it runs; both hold
			// one slot per recent-color button.
			FColorsBitmaps = new TBitmap[12];
			FPreviousColors = new Int32[12];
		}
	}
}
