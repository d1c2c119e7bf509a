// Stand-in for the Borland runtime (VCL.NET ComCtrls unit): the rich edit, a hosted WinForms
// RichTextBox, with the selection's and the default text attributes and the paragraph alignment.
// A format change of the selection modifies the edit. Mono's RichTextBox keeps no offset from the
// baseline, so the edit keeps one per character (super- and subscript).
using global::System;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Linq;
using global::System.Runtime.InteropServices;
using WF = global::System.Windows.Forms;
using SD = global::System.Drawing;

namespace Borland.Vcl
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct CHARFORMAT2
    {
        public uint cbSize, dwMask, dwEffects;
        public int yHeight, yOffset;
        public int crTextColor;
        public byte bCharSet, bPitchAndFamily;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string szFaceName;
        public ushort wWeight; public short sSpacing; public int crBackColor, lcid; public uint dwReserved; public short sStyle; public ushort wKerning; public byte bUnderlineType, bAnimation, bRevAuthor, bReserved1;
    }

    /// <summary>Text attributes of the selection (or, for DefAttributes, of the whole text).</summary>
    public class TTextAttributes : MarshalByRefObject
    {
        readonly TCustomRichEdit FEdit; readonly bool FDefault;
        internal TTextAttributes(TCustomRichEdit Edit, bool Default) { FEdit = Edit; FDefault = Default; }
        WF.RichTextBox Box => FEdit.FRich;
        SD.Font Current => FDefault ? Box.Font : (Box.SelectionFont ?? Box.Font);
        void SetFont(SD.Font F) { if (FDefault) Box.Font = F; else { Box.SelectionFont = F; FEdit.Modified = true; } }
        public TFontStyles Style
        {
            get { var s = Current.Style; return (TFontStyles)(((s & SD.FontStyle.Bold) != 0 ? 1 : 0) | ((s & SD.FontStyle.Italic) != 0 ? 2 : 0) | ((s & SD.FontStyle.Underline) != 0 ? 4 : 0) | ((s & SD.FontStyle.Strikeout) != 0 ? 8 : 0)); }
            set { var f = Current; SetFont(new SD.Font(f.FontFamily, f.Size, (SD.FontStyle)(((value & TFontStyles.fsBold) != 0 ? 1 : 0) | ((value & TFontStyles.fsItalic) != 0 ? 2 : 0) | ((value & TFontStyles.fsUnderline) != 0 ? 4 : 0) | ((value & TFontStyles.fsStrikeOut) != 0 ? 8 : 0)), f.Unit)); }
        }
        public TColor Color { get => TColorHelper.FromColor(FDefault ? Box.ForeColor : Box.SelectionColor); set { if (FDefault) Box.ForeColor = TColorHelper.ToColor(value); else { Box.SelectionColor = TColorHelper.ToColor(value); FEdit.Modified = true; } } }
        public string Name { get => Current.Name; set { var f = Current; try { SetFont(new SD.Font(value, f.Size, f.Style, f.Unit)); } catch (ArgumentException) { } } }
        public int Size { get => (int)Math.Round(Current.SizeInPoints); set { var f = Current; SetFont(new SD.Font(f.FontFamily, Math.Max(1, value), f.Style, SD.GraphicsUnit.Point)); } }
        /// <summary>
        /// Converts at a fixed 96 pixels per inch, where VCL uses the screen's pixels per inch. A
        /// Height of 16 sets Size to round(16 * 72 / 96) = 12.
        /// </summary>
        public int Height { get => (int)Math.Round(Current.SizeInPoints * 96 / 72); set => Size = (int)Math.Round(value * 72 / 96.0); }
        /// <summary>
        /// Only stored; it never reaches the text, unlike VCL, which applies the charset to the
        /// characters.
        /// </summary>
        public TFontCharset Charset { get; set; } = TFontCharset.DEFAULT_CHARSET;
        /// <summary>
        /// Only a TFont source is copied, and any other source is ignored without error. VCL also
        /// copies another TTextAttributes and raises EConvertError for other sources.
        /// </summary>
        public void Assign(object Source) { if (Source is TFont f) { Name = f.Name; Size = f.Size; Style = f.Style; Color = f.Color; } }
    }

    public class TParaAttributes : MarshalByRefObject
    {
        readonly TCustomRichEdit FEdit;
        internal TParaAttributes(TCustomRichEdit Edit) { FEdit = Edit; }
        public TAlignment Alignment
        {
            get { var a = FEdit.FRich.SelectionAlignment; return a == WF.HorizontalAlignment.Center ? TAlignment.taCenter : a == WF.HorizontalAlignment.Right ? TAlignment.taRightJustify : TAlignment.taLeftJustify; }
            set => FEdit.FRich.SelectionAlignment = value == TAlignment.taCenter ? WF.HorizontalAlignment.Center : value == TAlignment.taRightJustify ? WF.HorizontalAlignment.Right : WF.HorizontalAlignment.Left;
        }
    }

    public partial class TCustomRichEdit : TWinControl
    {
        internal readonly WF.RichTextBox FRich;
        readonly TTextAttributes FSelAttributes, FDefAttributes;
        readonly TParaAttributes FParagraph;
        TBorderStyle FBorderStyle = TBorderStyle.bsSingle;
        bool FHideScrollBars = true;
        TScrollStyle FScrollBars;
        public TNotifyEvent OnChange, OnSelectionChange;
        public bool Modified;
        readonly List<int> FOffsets = new List<int>();
        string FOffsetText = "";
        int FCaretAt = -1, FCaretOffset;

        public TCustomRichEdit(Component AOwner) : base(AOwner)
        {
            FRich = new WF.RichTextBox { BorderStyle = WF.BorderStyle.Fixed3D, DetectUrls = false };
            THosting.Host(this, FRich);
            _ = FRich.Handle;   // made at once: Mono's RichTextBox drops its formatting when its window is made later
            FSelAttributes = new TTextAttributes(this, false);
            FDefAttributes = new TTextAttributes(this, true);
            FParagraph = new TParaAttributes(this);
            FRich.TextChanged += (s, e) => { KeepOffsets(); Modified = true; Change(); };
            FRich.SelectionChanged += (s, e) => SelectionChange();
            base.Color = TColor.clWindow;
            TabStop = true;
            SetBounds(Left, Top, 185, 89);
        }
        internal override void ApplyColor(SD.Color C) { base.ApplyColor(C); FRich.BackColor = C; }
        protected internal virtual void Change() => OnChange?.Invoke(this);
        protected internal virtual void SelectionChange() => OnSelectionChange?.Invoke(this);

        int OffsetAt(int I) => I >= 0 && I < FOffsets.Count ? FOffsets[I] : 0;
        /// <summary>The offset from the baseline (twips) of the selection's first character, or of the insertion point.</summary>
        internal int SelOffset
        {
            get => SelLength > 0 ? OffsetAt(SelStart) : FCaretAt == SelStart ? FCaretOffset : OffsetAt(SelStart - 1);
            set { if (SelLength == 0) { FCaretAt = SelStart; FCaretOffset = value; } else for (int i = SelStart; i < Math.Min(SelStart + SelLength, FOffsets.Count); i++) FOffsets[i] = value; }
        }
        /// <summary>After a text change: inserted characters take the insertion point's offset, else the one before them.</summary>
        void KeepOffsets()
        {
            string o = FOffsetText, t = FRich.Text; int p = 0, s = 0;
            while (p < o.Length && p < t.Length && o[p] == t[p]) p++;
            while (s < o.Length - p && s < t.Length - p && o[o.Length - 1 - s] == t[t.Length - 1 - s]) s++;
            int v = FCaretAt == p ? FCaretOffset : OffsetAt(p - 1);
            FOffsets.RemoveRange(p, o.Length - p - s);
            FOffsets.InsertRange(p, Enumerable.Repeat(v, t.Length - p - s));
            FOffsetText = t; FCaretAt = -1;
        }

        public override string Text { get => FRich.Text; set => FRich.Text = value ?? ""; }
        public new IntPtr Handle => FRich.Handle;
        public new void SetFocus() => FRich.Focus();
        public new bool HandleAllocated() => FRich.IsHandleCreated;
        public TTextAttributes SelAttributes => FSelAttributes;
        public TTextAttributes DefAttributes => FDefAttributes;
        public TParaAttributes Paragraph => FParagraph;
        public int SelStart { get => FRich.SelectionStart; set => FRich.SelectionStart = Math.Max(0, value); }
        public int SelLength { get => FRich.SelectionLength; set => FRich.SelectionLength = Math.Max(0, value); }
        public string SelText { get => FRich.SelectedText; set => FRich.SelectedText = value ?? ""; }
        public void SelectAll() => FRich.SelectAll();
        public void ClearSelection() => FRich.SelectedText = "";
        public void Clear() => FRich.Clear();
        public void Undo() => FRich.Undo();
        public bool CanUndo => FRich.CanUndo;
        public void ClearUndo() => FRich.ClearUndo();
        public bool ReadOnly { get => FRich.ReadOnly; set => FRich.ReadOnly = value; }
        public int MaxLength { get => FRich.MaxLength; set => FRich.MaxLength = value <= 0 ? int.MaxValue : value; }
        public bool WordWrap { get => FRich.WordWrap; set => FRich.WordWrap = value; }
        public bool WantTabs { get => FRich.AcceptsTab; set => FRich.AcceptsTab = value; }
        public bool WantReturns { get => FRich.Multiline; set => FRich.Multiline = value; }
        public bool HideSelection { get => FRich.HideSelection; set => FRich.HideSelection = value; }
        /// <summary>
        /// Only stored: the box's scroll bars do not change with it. In VCL it decides whether
        /// unneeded scroll bars are hidden or shown disabled.
        /// </summary>
        public bool HideScrollBars { get => FHideScrollBars; set => FHideScrollBars = value; }
        public TScrollStyle ScrollBars
        {
            get => FScrollBars;
            set { FScrollBars = value; FRich.ScrollBars = value == TScrollStyle.ssNone ? WF.RichTextBoxScrollBars.None : value == TScrollStyle.ssHorizontal ? WF.RichTextBoxScrollBars.Horizontal : value == TScrollStyle.ssVertical ? WF.RichTextBoxScrollBars.Vertical : WF.RichTextBoxScrollBars.Both; }
        }
        public TBorderStyle BorderStyle { get => FBorderStyle; set { FBorderStyle = value; FRich.BorderStyle = value == TBorderStyle.bsNone ? WF.BorderStyle.None : WF.BorderStyle.Fixed3D; } }
        public void CopyToClipboard() => FRich.Copy();
        public void CutToClipboard() => FRich.Cut();
        public void PasteFromClipboard() => FRich.Paste();
        /// <summary>What the window does with a message the control does not handle: the edit commands.</summary>
        public void DefaultHandler(ref object Message)
        {
            // Any message not listed here is dropped, unlike VCL, whose DefaultHandler passes it
            // on to the window procedure.
            switch ((Message as TMessage)?.Msg ?? 0)
            {
                case VclMessages.WM_COPY: FRich.Copy(); break;
                case VclMessages.WM_CUT: FRich.Cut(); break;
                case VclMessages.WM_PASTE: FRich.Paste(); break;
                case VclMessages.WM_CLEAR: FRich.SelectedText = ""; break;
                case VclMessages.WM_UNDO: FRich.Undo(); break;
                case 1108: FRich.Redo(); break;
                case 198: ((TMessage)Message).Result = FRich.CanUndo ? 1 : 0; break;
                case 1109: ((TMessage)Message).Result = FRich.CanRedo ? 1 : 0; break;
            }
        }
    }
}
