// Stand-in for the Borland runtime (VCL.NET ExtCtrls unit): panels, images, shapes and radio
// groups. Panels and shapes paint themselves through their canvas; an image shows its picture's
// bitmap, whose canvas the code draws on; a radio group holds WinForms radio buttons for its items.
using global::System;
using global::System.ComponentModel;
using WF = global::System.Windows.Forms;
using SD = global::System.Drawing;

namespace Borland.Vcl
{
    public enum TShapeType { stRectangle, stSquare, stRoundRect, stRoundSquare, stEllipse, stCircle }

    /// <summary>A panel: its colour, bevels and centred caption.</summary>
    public class TCustomPanel : TCustomControl
    {
        TBevelCut FBevelInner = TBevelCut.bvNone, FBevelOuter = TBevelCut.bvRaised;
        TBorderStyle FBorderStyle = TBorderStyle.bsNone;
        int FBevelWidth = 1;
        public TAlignment Alignment = TAlignment.taCenter;
        public TCustomPanel(Component AOwner) : base(AOwner) { SetBounds(Left, Top, 185, 41); }
        public bool Ctl3D = true, ParentCtl3D = true;
        public TSizeConstraints Constraints { get => FConstraints ?? (FConstraints = new TSizeConstraints(this)); set => Constraints.Assign(value); }
        TSizeConstraints FConstraints;
        protected internal bool stored_Ctl3D() => !ParentCtl3D;

        // The graph built on the panel overrides these as public, so the panel declares them anew
        // and routes the WinForms events to them.
        public new virtual void Click() => OnClick?.Invoke(this);
        public new virtual void DblClick() => OnDblClick?.Invoke(this);
        public new virtual void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y) => OnMouseDown?.Invoke(this, Button, Shift, X, Y);
        public new virtual void MouseMove(TShiftState Shift, int X, int Y) => OnMouseMove?.Invoke(this, Shift, X, Y);
        public new virtual void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y) => OnMouseUp?.Invoke(this, Button, Shift, X, Y);
        internal override void VclClick(bool Double) { if (Double) DblClick(); else Click(); }
        internal override void VclMouse(int Kind, TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            if (Kind == 0) MouseDown(Button, Shift, X, Y);
            else if (Kind == 1) MouseMove(Shift, X, Y);
            else MouseUp(Button, Shift, X, Y);
        }
        public new TBevelCut BevelInner { get => FBevelInner; set { FBevelInner = value; Invalidate(); } }
        public new TBevelCut BevelOuter { get => FBevelOuter; set { FBevelOuter = value; Invalidate(); } }
        public new int BevelWidth { get => FBevelWidth; set { FBevelWidth = value; Invalidate(); } }
        public TBorderStyle BorderStyle { get => FBorderStyle; set { FBorderStyle = value; Invalidate(); } }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }
        static void Bevel(SD.Graphics G, ref SD.Rectangle R, TBevelCut Cut, int W)
        {
            if (Cut == TBevelCut.bvNone) return;
            if (Cut != TBevelCut.bvSpace)
                for (int i = 0; i < W; i++)
                    WF.ControlPaint.DrawBorder3D(G, new SD.Rectangle(R.X + i, R.Y + i, R.Width - 2 * i, R.Height - 2 * i), Cut == TBevelCut.bvRaised ? WF.Border3DStyle.RaisedInner : WF.Border3DStyle.SunkenOuter);
            R.Inflate(-W, -W);
        }
        protected internal override void Paint()
        {
            var g = Canvas.Graphics;
            var r = new SD.Rectangle(0, 0, Width, Height);
            using (var b = new SD.SolidBrush(TColorHelper.ToColor(Color))) g.FillRectangle(b, r);
            if (FBorderStyle == TBorderStyle.bsSingle) { WF.ControlPaint.DrawBorder(g, r, SD.Color.Black, WF.ButtonBorderStyle.Solid); r.Inflate(-1, -1); }
            Bevel(g, ref r, FBevelOuter, FBevelWidth);
            Bevel(g, ref r, FBevelInner, FBevelWidth);
            if (!string.IsNullOrEmpty(Caption))
                using (var f = (SD.Font)Font) using (var b = new SD.SolidBrush(TColorHelper.ToColor(Font.Color)))
                using (var sf = new SD.StringFormat { LineAlignment = SD.StringAlignment.Center, Alignment = Alignment == TAlignment.taCenter ? SD.StringAlignment.Center : Alignment == TAlignment.taLeftJustify ? SD.StringAlignment.Near : SD.StringAlignment.Far })
                    g.DrawString(Caption, f, b, r, sf);
        }
    }

    public class TPanel : TCustomPanel
    {
        public TPanel(Component AOwner) : base(AOwner) { }
    }

    /// <summary>The picture of an image: a bitmap (made at the image's size when first drawn on) or another graphic.</summary>
    public class TPicture : MarshalByRefObject
    {
        TGraphic FGraphic;
        internal Action OnChange;
        public TGraphic Graphic { get => FGraphic; set { FGraphic = value; OnChange?.Invoke(); } }
        public TBitmap Bitmap
        {
            get { if (!(FGraphic is TBitmap)) FGraphic = new TBitmap(); return (TBitmap)FGraphic; }
            set { Bitmap.Assign(value); OnChange?.Invoke(); }
        }
        public int Width => FGraphic?.Width ?? 0;
        public int Height => FGraphic?.Height ?? 0;
        public void Assign(object Source) { if (Source is TPicture p) Graphic = p.Graphic; else if (Source is TGraphic g) Graphic = g; }
        /// <summary>
        /// Every file is loaded into a TBitmap here, whatever its extension; VCL picks the graphic
        /// class from the extension and raises an error for one it does not know.
        /// </summary>
        public void LoadFromFile(string FileName) { var b = new TBitmap(); b.LoadFromFile(FileName); Graphic = b; }
    }

    /// <summary>An image: shows its picture; its canvas is the picture bitmap's, made at the control's size.</summary>
    public class TImage : TGraphicControl
    {
        readonly TPicture FPicture = new TPicture();
        bool FStretch, FCenter, FTransparent, FProportional;
        public TImage(Component AOwner) : base(AOwner) { FPicture.OnChange = Invalidate; SetBounds(Left, Top, 105, 105); }
        public TPicture Picture { get => FPicture; set => FPicture.Assign(value); }
        public bool Stretch { get => FStretch; set { FStretch = value; Invalidate(); } }
        public bool Center { get => FCenter; set { FCenter = value; Invalidate(); } }
        public bool Proportional { get => FProportional; set { FProportional = value; Invalidate(); } }
        public bool Transparent { get => FTransparent; set { FTransparent = value; Invalidate(); } }
        /// <summary>The picture bitmap's canvas; what is drawn on it shows at the next paint.</summary>
        public new TCanvas Canvas
        {
            // Unlike VCL, which raises an error when the picture holds a graphic other than a
            // bitmap, this getter replaces that graphic with an empty bitmap sized to the control.
            get
            {
                var b = FPicture.Bitmap;
                if (b.Width == 0 || b.Height == 0) { b.Width = Math.Max(1, Width); b.Height = Math.Max(1, Height); }
                Invalidate();
                return b.Canvas;
            }
        }
        protected internal override void Paint()
        {
            var gr = FPicture.Graphic;
            var g = base.Canvas.Graphics;
            if (gr == null || gr.Width == 0) { if (IsDesigning) WF.ControlPaint.DrawBorder(g, ClientRectangle, SD.Color.Gray, WF.ButtonBorderStyle.Dashed); return; }
            SD.Rectangle r;
            // Proportional is kept but never read: with Stretch the picture fills the whole
            // control, where VCL keeps its aspect ratio when Proportional is set.
            if (FStretch) r = new SD.Rectangle(0, 0, Width, Height);
            else if (FCenter) r = new SD.Rectangle((Width - gr.Width) / 2, (Height - gr.Height) / 2, gr.Width, gr.Height);
            else r = new SD.Rectangle(0, 0, gr.Width, gr.Height);
            bool t = gr.Transparent; gr.Transparent = FTransparent;
            try { gr.DrawOn(g, r); } finally { gr.Transparent = t; }
        }
        bool IsDesigning => (ComponentState & TComponentState.csDesigning) != 0;
    }

    public class TShape : TGraphicControl
    {
        TShapeType FShape;
        public readonly TPen Pen = new TPen();
        public readonly TBrush Brush = new TBrush();
        public TShape(Component AOwner) : base(AOwner) { SetBounds(Left, Top, 65, 65); }
        public TShapeType Shape { get => FShape; set { FShape = value; Invalidate(); } }
        protected internal override void Paint()
        {
            Canvas.Pen.Color = Pen.Color; Canvas.Pen.Width = Pen.Width; Canvas.Pen.Style = Pen.Style;
            Canvas.Brush.Color = Brush.Color; Canvas.Brush.Style = Brush.Style;
            int w = Width, h = Height;
            // Squares and circles sit at the top left here, and round rectangles and round squares
            // get square corners; VCL centres squares and circles and rounds those corners.
            if (FShape == TShapeType.stSquare || FShape == TShapeType.stRoundSquare || FShape == TShapeType.stCircle) w = h = Math.Min(w, h);
            if (FShape == TShapeType.stEllipse || FShape == TShapeType.stCircle) Canvas.Ellipse(0, 0, w, h); else Canvas.Rectangle(0, 0, w, h);
        }
    }

    public class TBevel : TGraphicControl
    {
        public TBevel(Component AOwner) : base(AOwner) { SetBounds(Left, Top, 50, 50); }
        /// <summary>
        /// Always an etched box here; VCL's TBevel draws according to its Shape and Style.
        /// </summary>
        protected internal override void Paint() => WF.ControlPaint.DrawBorder3D(Canvas.Graphics, ClientRectangle, WF.Border3DStyle.Etched);
    }

    /// <summary>A group of radio buttons, one per item; ItemIndex is the checked one (-1: none).</summary>
    public class TCustomRadioGroup : TCustomGroupBox
    {
        readonly TStringList FItems = new TStringList();
        readonly global::System.Collections.Generic.List<WF.RadioButton> FButtons = new global::System.Collections.Generic.List<WF.RadioButton>();
        int FItemIndex = -1, FColumns = 1;
        bool FSetting;
        public TCustomRadioGroup(Component AOwner) : base(AOwner) { FItems.OnChange = s => ArrangeButtons(); }
        public TStrings Items { get => FItems; set => FItems.Assign(value); }
        public int Columns { get => FColumns; set { FColumns = Math.Max(1, value); ArrangeButtons(); } }
        public int ItemIndex
        {
            get => FItemIndex;
            set
            {
                // An index past the last item gives -1 here; VCL clamps it to the last item
                // instead.
                if (value < -1 || value >= FItems.Count) value = -1;
                if (FItemIndex == value) return;
                FItemIndex = value;
                FSetting = true;
                try { for (int i = 0; i < FButtons.Count; i++) FButtons[i].Checked = i == value; } finally { FSetting = false; }
                Click();
            }
        }
        void ArrangeButtons()
        {
            while (FButtons.Count > FItems.Count) { var b = FButtons[FButtons.Count - 1]; FButtons.RemoveAt(FButtons.Count - 1); ((WF.Control)this).Controls.Remove(b); b.Dispose(); }
            while (FButtons.Count < FItems.Count)
            {
                var b = new WF.RadioButton { AutoCheck = false };
                int index = FButtons.Count;
                b.Click += (s, e) => { if (!FSetting) ItemIndex = index; };
                HookKeys(b);
                FButtons.Add(b); ((WF.Control)this).Controls.Add(b);
            }
            if (FItemIndex >= FItems.Count) FItemIndex = -1;
            // Every & is dropped, so items show no accelerator and && shows no ampersand; VCL
            // underlines the letter after & and shows && as one &.
            for (int i = 0; i < FButtons.Count; i++) { FButtons[i].Text = FItems[i].Replace("&", ""); FButtons[i].Checked = i == FItemIndex; }
            Layout();
        }
        void Layout()
        {
            if (FButtons.Count == 0) return;
            int rows = (FButtons.Count + FColumns - 1) / FColumns, top = 16, colW = Math.Max(1, (Width - 16) / FColumns), rowH = Math.Max(17, (Height - top - 4) / Math.Max(1, rows));
            for (int i = 0; i < FButtons.Count; i++) FButtons[i].SetBounds(8 + (i / rows) * colW, top + (i % rows) * rowH, colW - 4, 17);
        }
        protected internal override void Resize() { Layout(); base.Resize(); }
    }

    public class TRadioGroup : TCustomRadioGroup
    {
        public TRadioGroup(Component AOwner) : base(AOwner) { }
    }
}
