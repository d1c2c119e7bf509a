/*
 * Shows a colour swatch as the glyph of a speed button. Setting SqareColor redraws the button's
 * 14x14 bitmap: a white square with a gray border, black squares in two quarters, and the ARGB
 * colour filled over the inside with GDI+. The constructor creates the bitmap and Destroy frees
 * it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
namespace RtColorPicker {
[Borland.Delphi.TUnitNameAttribute("RtColorPicker")]
#region  class TRtColorBtn
public partial class TRtColorBtn : Borland.Vcl.TSpeedButton {
  internal int FSqareColor ;
  internal Borland.Vcl.TBitmap FBitm ;
  internal Borland.Vcl.TShiftState FMouseShift ;
  internal void SetSqareColor([RtGDI.TRtColor] int Value) {
    FSqareColor = Value;
    // When the swatch colour equals the button's own Color, the transparent colour becomes its
    // bitwise complement, so the swatch is still drawn.
    if(Value == RtGDI.Units.RtGDI.TColorToARGB(Color))
    {
      Glyph.TransparentColor = (TColor) ~(int) Color;
    }
    TCanvas C;
    C = Glyph.Canvas;
    C.Pen.Color = Borland.Vcl.Units.Graphics.clGray;
    C.Brush.Color = Borland.Vcl.Units.Graphics.clWhite;
    C.Brush.Style = TBrushStyle.bsSolid;
    C.Rectangle(0,0,14,14);
    C.Pen.Color = Borland.Vcl.Units.Graphics.clBlack;
    C.Brush.Color = Borland.Vcl.Units.Graphics.clBlack;
    // The two black squares form a checker on the white base, so a fill with alpha below 255
    // blends over it visibly.
    C.Rectangle(1,1,7,7);
    C.Rectangle(7,7,13,13);
    System.Drawing.Graphics Gr;
    // A GDI+ Graphics is opened on the glyph canvas handle. It and the brush are freed right after
    // the fill.
    Gr = System.Drawing.Graphics.FromHdc(new System.IntPtr((int)Glyph.Canvas.Handle));
    System.Drawing.SolidBrush SB;
    SB = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(Value));
    Gr.FillRectangle(SB,1,1,12,12);
    # region  Cleanup
    {
      object __o = Gr;
      Borland.Vcl.Units.SysUtils.FreeAndNil(ref __o);
      Gr = (System.Drawing.Graphics) __o;
    }
    {
      object __o = SB;
      Borland.Vcl.Units.SysUtils.FreeAndNil(ref __o);
      SB = (System.Drawing.SolidBrush) __o;
    }
    #endregion  Cleanup
  }

  protected internal override void MouseDown(Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y) {
    base.MouseDown(Button,Shift,X,Y);
    // Records the shift keys held at the last mouse press.
    FMouseShift = Shift;
  }
  [System.ComponentModel.Browsable(false)]
  public Borland.Vcl.TCanvas Canvas {
    get {
      Borland.Vcl.TCanvas Result;
      Result = base.Canvas;
      return Result;
    }
  }
  public TRtColorBtn(System.ComponentModel.Component AOwner) : base(AOwner) {
    Transparent = true;
    FBitm = new Borland.Vcl.TBitmap();
    Glyph = FBitm;
    Glyph.Width = 14;
    Glyph.Height = 14;
    // Fixed transparency set to the button Color leaves glyph pixels of that colour undrawn.
    // Margin -1 centres the glyph.
    Glyph.TransparentMode = TTransparentMode.tmFixed;
    Glyph.TransparentColor = Color;
    NumGlyphs = 1;
    Margin = -1;
  }
  public override void Destroy() {
    if(!Disposed_)
    {
      FBitm.Free();
      base.Destroy();
      Disposed_ = true;
    }
  }
  [RtGDI.TRtColor]
  [System.ComponentModel.Browsable(true)]
  public int SqareColor {
    [return: RtGDI.TRtColor]
    get {
      return FSqareColor;
    }
    [param: RtGDI.TRtColor]
    set {
      SetSqareColor(value);
    }
  }
  static TRtColorBtn() {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtColorPicker.Units.RtColorPicker).TypeHandle);
  }
}
#endregion  class TRtColorBtn
}
