// Stand-in for the Borland runtime (VCL.NET ComCtrls and ImgList units): the up-down (two arrow
// buttons that paint themselves and repeat while held), the track bar (a hosted WinForms track
// bar), the tool bar with its tool buttons (laid out left to right, drawing their images from the
// bar's image list) and the image list.
using global::System;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using WF = global::System.Windows.Forms;
using SD = global::System.Drawing;

namespace Borland.Vcl
{
    public enum TUDBtnType { btNext, btPrev }
    public enum TUDOrientation { udVertical, udHorizontal }
    public delegate void TUDClickEvent(object Sender, TUDBtnType Button);
    public enum TTrackBarOrientation { trHorizontal, trVertical }
    public enum TTickMark { tmBottomRight, tmTopLeft, tmBoth }
    public enum TTickStyle { tsNone, tsAuto, tsManual }
    public enum TToolButtonStyle { tbsButton, tbsCheck, tbsDropDown, tbsSeparator, tbsDivider, tbsTextButton }
    public enum TTBDrawingStyle { dsNormal, dsGradient }
    public enum TGradientDirection { gdHorizontal, gdVertical }
    [Flags] public enum TEdgeBorders { ebLeft = 1, ebTop = 2, ebRight = 4, ebBottom = 8 }

    /// <summary>An up-down: clicking its upper half steps up (btNext), its lower half down (btPrev); held, it repeats.</summary>
    public class TUpDown : TCustomControl
    {
        int FMin, FMax = 100, FPosition, FIncrement = 1, FPressed = -1;
        readonly WF.Timer FRepeat = new WF.Timer();
        public new TUDClickEvent OnClick;
        public TNotifyEvent OnChanging;
        public TWinControl Associate;
        public TUDOrientation Orientation;
        public bool Wrap, ArrowKeys = true, Thousands;

        public TUpDown(Component AOwner) : base(AOwner)
        {
            SetBounds(Left, Top, 17, 21);
            TabStop = false;
            FRepeat.Tick += (s, e) => { FRepeat.Interval = 50; if (FPressed >= 0) Step((TUDBtnType)FPressed); };
        }
        public int Min { get => FMin; set => FMin = value; }
        public int Max { get => FMax; set => FMax = value; }
        public int Increment { get => FIncrement; set => FIncrement = value; }
        /// <summary>
        /// The value is only clamped: Associate's text stays as it is, unlike VCL, where the
        /// associated control shows the new position.
        /// </summary>
        public int Position { get => FPosition; set => FPosition = Math.Max(FMin, Math.Min(FMax, value)); }

        /// <summary>
        /// OnChanging is never raised, and ArrowKeys and Thousands are not read; VCL asks
        /// OnChanging before the position moves and can be stopped by it.
        /// </summary>
        void Step(TUDBtnType B)
        {
            int p = FPosition + (B == TUDBtnType.btNext ? FIncrement : -FIncrement);
            if (p > FMax) p = Wrap ? FMin : FMax;
            if (p < FMin) p = Wrap ? FMax : FMin;
            FPosition = p;
            Click(B);
        }
        /// <summary>What a click on one arrow does: OnClick with that arrow.</summary>
        public void Click(TUDBtnType Button) => OnClick?.Invoke(this, Button);
        protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            base.MouseDown(Button, Shift, X, Y);
            if (Button != TMouseButton.mbLeft || !Enabled) return;
            FPressed = (int)(Orientation == TUDOrientation.udVertical ? (Y < Height / 2 ? TUDBtnType.btNext : TUDBtnType.btPrev) : (X >= Width / 2 ? TUDBtnType.btNext : TUDBtnType.btPrev));
            Invalidate();
            Step((TUDBtnType)FPressed);
            FRepeat.Interval = 400; FRepeat.Start();
        }
        protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            base.MouseUp(Button, Shift, X, Y);
            FRepeat.Stop(); FPressed = -1; Invalidate();
        }
        protected internal override void Paint()
        {
            var g = Canvas.Graphics;
            var up = Orientation == TUDOrientation.udVertical ? new SD.Rectangle(0, 0, Width, Height / 2) : new SD.Rectangle(Width / 2, 0, Width - Width / 2, Height);
            var dn = Orientation == TUDOrientation.udVertical ? new SD.Rectangle(0, Height / 2, Width, Height - Height / 2) : new SD.Rectangle(0, 0, Width / 2, Height);
            var st = Enabled ? WF.ButtonState.Normal : WF.ButtonState.Inactive;
            WF.ControlPaint.DrawScrollButton(g, up, Orientation == TUDOrientation.udVertical ? WF.ScrollButton.Up : WF.ScrollButton.Right, FPressed == 0 ? WF.ButtonState.Pushed : st);
            WF.ControlPaint.DrawScrollButton(g, dn, Orientation == TUDOrientation.udVertical ? WF.ScrollButton.Down : WF.ScrollButton.Left, FPressed == 1 ? WF.ButtonState.Pushed : st);
        }
        public override void Destroy() { FRepeat.Dispose(); base.Destroy(); }
    }

    public class TTrackBar : TWinControl
    {
        internal readonly WF.TrackBar FTrack;
        TTrackBarOrientation FOrientation;
        public TNotifyEvent OnChange;
        public TTrackBar(Component AOwner) : base(AOwner)
        {
            FTrack = new WF.TrackBar { AutoSize = false, Minimum = 0, Maximum = 10, TickStyle = WF.TickStyle.BottomRight };
            THosting.Host(this, FTrack);
            FTrack.ValueChanged += (s, e) => Changed();
            TabStop = true;
            SetBounds(Left, Top, 150, 45);
        }
        protected internal virtual void Changed() => OnChange?.Invoke(this);
        public int Min { get => FTrack.Minimum; set { FTrack.Minimum = value; if (FTrack.Maximum < value) FTrack.Maximum = value; } }
        public int Max { get => FTrack.Maximum; set { FTrack.Maximum = value; if (FTrack.Minimum > value) FTrack.Minimum = value; } }
        public int Position { get => FTrack.Value; set => FTrack.Value = Math.Max(FTrack.Minimum, Math.Min(FTrack.Maximum, value)); }
        public int Frequency { get => FTrack.TickFrequency; set => FTrack.TickFrequency = Math.Max(1, value); }
        public int PageSize { get => FTrack.LargeChange; set => FTrack.LargeChange = value; }
        public int LineSize { get => FTrack.SmallChange; set => FTrack.SmallChange = value; }
        public TTrackBarOrientation Orientation { get => FOrientation; set { FOrientation = value; FTrack.Orientation = value == TTrackBarOrientation.trVertical ? WF.Orientation.Vertical : WF.Orientation.Horizontal; } }
        public TTickMark TickMarks { get => FTrack.TickStyle == WF.TickStyle.Both ? TTickMark.tmBoth : FTrack.TickStyle == WF.TickStyle.TopLeft ? TTickMark.tmTopLeft : TTickMark.tmBottomRight; set => FTrack.TickStyle = value == TTickMark.tmBoth ? WF.TickStyle.Both : value == TTickMark.tmTopLeft ? WF.TickStyle.TopLeft : WF.TickStyle.BottomRight; }
        /// <summary>
        /// Setting tsAuto or tsManual leaves the WinForms tick style unchanged, so once tsNone is
        /// set, ticks do not return. The getter reports tsManual as tsAuto, whereas VCL keeps
        /// tsManual, where only ticks set by code show.
        /// </summary>
        public TTickStyle TickStyle { get => FTrack.TickStyle == WF.TickStyle.None ? TTickStyle.tsNone : TTickStyle.tsAuto; set { if (value == TTickStyle.tsNone) FTrack.TickStyle = WF.TickStyle.None; } }
        internal override void ApplyColor(SD.Color C) { base.ApplyColor(C); FTrack.BackColor = C; }
    }

    /// <summary>A list of same-sized images, drawn by index.</summary>
    public class TCustomImageList : Component
    {
        readonly List<SD.Bitmap> FImages = new List<SD.Bitmap>();
        public int Width = 16, Height = 16;
        public TNotifyEvent OnChange;
        public TCustomImageList(Component AOwner) { TComponentHelper.Create(this, AOwner); }
        public int Count => FImages.Count;
        static SD.Bitmap Copy(TBitmap B) => B?.AsBitmap == null ? new SD.Bitmap(1, 1) : new SD.Bitmap(B.AsBitmap);
        /// <summary>
        /// Mask is ignored and the whole bitmap becomes one image at its own size, since Width and
        /// Height are not enforced; VCL uses the mask for transparency and splits a bitmap wider
        /// than Width into several images.
        /// </summary>
        public int Add(TBitmap Image, TBitmap Mask) { FImages.Add(Copy(Image)); Change(); return FImages.Count - 1; }
        public void Replace(int Index, TBitmap Image, TBitmap Mask) { FImages[Index].Dispose(); FImages[Index] = Copy(Image); Change(); }
        public void Delete(int Index) { FImages[Index].Dispose(); FImages.RemoveAt(Index); Change(); }
        public void Clear() { foreach (var b in FImages) b.Dispose(); FImages.Clear(); Change(); }
        public void GetBitmap(int Index, TBitmap Image) => Image.Assign(FImages[Index]);
        void Change() => OnChange?.Invoke(this);
        internal void DrawOn(SD.Graphics G, int X, int Y, int Index, bool Enabled = true)
        {
            if (Index < 0 || Index >= FImages.Count) return;
            if (Enabled) G.DrawImage(FImages[Index], X, Y, FImages[Index].Width, FImages[Index].Height);
            else WF.ControlPaint.DrawImageDisabled(G, FImages[Index], X, Y, SD.Color.Transparent);
        }
        public void Draw(TCanvas Canvas, int X, int Y, int Index, bool Enabled = true) => DrawOn(Canvas.Graphics, X, Y, Index, Enabled);
    }

    public class TImageList : TCustomImageList
    {
        public TImageList(Component AOwner) : base(AOwner) { }
    }

    /// <summary>A tool bar: lays its buttons out left to right at the button size.</summary>
    public class TToolBar : TCustomControl
    {
        TCustomImageList FImages;
        int FButtonWidth = 23, FButtonHeight = 22;
        public bool Flat = true, Transparent, ShowCaptions, Wrapable = true, List;
        public TColor HotTrackColor = (TColor)0xEFD3C6;
        public TTBDrawingStyle DrawingStyle;
        public TColor GradientStartColor = TColor.clWindow, GradientEndColor = (TColor)0xDADADA;
        public TGradientDirection GradientDirection = TGradientDirection.gdVertical;
        public TEdgeBorders EdgeBorders = TEdgeBorders.ebTop;
        public int Indent;
        public TToolBar(Component AOwner) : base(AOwner) { Align = TAlign.alTop; SetBounds(Left, Top, 150, 29); }
        public TCustomImageList Images { get => FImages; set { FImages = value; if (value != null) value.OnChange = s => Invalidate(true); Invalidate(true); } }
        public int ButtonWidth { get => FButtonWidth; set { FButtonWidth = value; LayoutButtons(); } }
        public int ButtonHeight { get => FButtonHeight; set { FButtonHeight = value; LayoutButtons(); } }
        readonly List<TToolButton> FButtons = new List<TToolButton>();
        public int ButtonCount => FButtons.Count;
        public TToolButton get_Buttons(int Index) => FButtons[Index];
        protected override void OnControlAdded(WF.ControlEventArgs e) { base.OnControlAdded(e); if (e.Control is TToolButton b) { FButtons.Add(b); LayoutButtons(); } }
        protected override void OnControlRemoved(WF.ControlEventArgs e) { base.OnControlRemoved(e); if (e.Control is TToolButton b) { FButtons.Remove(b); LayoutButtons(); } }
        internal void LayoutButtons()
        {
            int x = Indent, y = 2;
            foreach (var b in FButtons)
            {
                int w = b.Style == TToolButtonStyle.tbsSeparator || b.Style == TToolButtonStyle.tbsDivider ? 8 : FButtonWidth;
                if (Wrapable && x + w > Width && x > Indent) { x = Indent; y += FButtonHeight; }
                b.PlaceAt(x, y, w, FButtonHeight);
                x += w;
            }
        }
        protected internal override void Resize() { LayoutButtons(); base.Resize(); }
        /// <summary>
        /// Only fills with Color: DrawingStyle, the gradient colours, Transparent and EdgeBorders
        /// are stored but never drawn, where VCL draws them.
        /// </summary>
        protected internal override void Paint()
        {
            using (var b = new SD.SolidBrush(TColorHelper.ToColor(Color))) Canvas.Graphics.FillRectangle(b, ClientRectangle);
        }
    }

    public class TToolButton : TGraphicControl
    {
        /// <summary>The stand-in's buttons keep a window of their own to press and paint themselves in; like VCL's, they take no focus.</summary>
        internal override bool Windowless => false;
        int FImageIndex = -1;
        bool FDown, FMouseIn, FPressed;
        TToolButtonStyle FStyle;
        public bool Grouping, AllowAllUp, Indeterminate, Marked, Wrap;
        public TToolButton(Component AOwner) : base(AOwner) { SetBounds(Left, Top, 23, 22); SetStyle(WF.ControlStyles.Selectable, false); }
        internal void PlaceAt(int X, int Y, int W, int H) => base.SetBounds(X, Y, W, H);
        public int ImageIndex { get => FImageIndex; set { FImageIndex = value; Invalidate(); } }
        public TToolButtonStyle Style { get => FStyle; set { FStyle = value; (Parent as TToolBar)?.LayoutButtons(); Invalidate(); } }
        public bool Down
        {
            get => FDown;
            set
            {
                if (FDown == value) return;
                FDown = value;
                // Every other Grouping button on the parent is released; VCL releases only the
                // adjacent run of grouped check buttons.
                if (value && Grouping && Parent != null)
                    foreach (WF.Control c in ((WF.Control)Parent).Controls) if (c is TToolButton t && t != this && t.Grouping && t.FDown) { t.FDown = false; t.Invalidate(); }
                Invalidate();
            }
        }
        public bool CheckMenuDropdown() => false;
        internal override void VclMouseEnterLeave(bool Enter) { FMouseIn = Enter; Invalidate(); base.VclMouseEnterLeave(Enter); }
        protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y) { base.MouseDown(Button, Shift, X, Y); if (Button == TMouseButton.mbLeft && Enabled) { FPressed = true; Invalidate(); } }
        protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y) { base.MouseUp(Button, Shift, X, Y); FPressed = false; Invalidate(); }
        /// <summary>A check button toggles (a grouped one only goes down), then OnClick.</summary>
        protected internal override void Click()
        {
            if (FStyle == TToolButtonStyle.tbsCheck) Down = Grouping && !AllowAllUp ? true : !FDown;
            base.Click();
        }
        protected internal override void Paint()
        {
            var g = Canvas.Graphics;
            var r = new SD.Rectangle(0, 0, Width, Height);
            if (FStyle == TToolButtonStyle.tbsSeparator || FStyle == TToolButtonStyle.tbsDivider) { if (FStyle == TToolButtonStyle.tbsDivider) WF.ControlPaint.DrawBorder3D(g, new SD.Rectangle(Width / 2 - 1, 2, 2, Height - 4), WF.Border3DStyle.Etched); return; }
            if (FDown || FPressed) WF.ControlPaint.DrawBorder3D(g, r, WF.Border3DStyle.SunkenOuter);
            else if (FMouseIn && Enabled) WF.ControlPaint.DrawBorder3D(g, r, WF.Border3DStyle.RaisedInner);
            var il = (Parent as TToolBar)?.Images;
            int off = FDown || FPressed ? 1 : 0;
            if (il != null && FImageIndex >= 0) il.DrawOn(g, (Width - il.Width) / 2 + off, (Height - il.Height) / 2 + off, FImageIndex, Enabled);
            else if (!string.IsNullOrEmpty(Caption)) WF.TextRenderer.DrawText(g, Caption, base.Font, new SD.Rectangle(off, off, Width, Height), Enabled ? SD.SystemColors.ControlText : SD.SystemColors.GrayText, WF.TextFormatFlags.HorizontalCenter | WF.TextFormatFlags.VerticalCenter);
        }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class ComCtrls { }
}
