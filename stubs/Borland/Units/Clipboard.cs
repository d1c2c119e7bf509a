// Stand-in for the Borland runtime (VCL.NET Windows, Messages and Clipbrd units): global memory
// blocks, the clipboard (text through WinForms; registered formats, which Mono's clipboard cannot
// carry, in a store of this process), carets, device contexts of windows, and the structure
// messages of rich edits (the selection's character offset and size).
using global::System;
using global::System.Collections.Generic;
using global::System.Runtime.InteropServices;
using Borland.Vcl;
using WF = global::System.Windows.Forms;

namespace Borland.Vcl.Units
{
    public sealed partial class Windows
    {
        static readonly Dictionary<int, IntPtr> Blocks = new Dictionary<int, IntPtr>();
        static readonly Dictionary<uint, int> ClipData = new Dictionary<uint, int>();
        static readonly Dictionary<string, uint> Formats = new Dictionary<string, uint>();
        static int NextBlock = 1;

        /// <summary>A movable memory block; its handle is a small number (the code keeps it in an int).</summary>
        public static int GlobalAlloc(uint Flags, uint Bytes)
        {
            lock (Blocks) { var p = Marshal.AllocHGlobal((int)Bytes * 2 + 16); for (int i = 0; i < (int)Bytes * 2 + 16; i++) Marshal.WriteByte(p, i, 0); Blocks[NextBlock] = p; return NextBlock++; }
        }
        public static IntPtr GlobalLock(int Mem) { lock (Blocks) return Blocks.TryGetValue(Mem, out var p) ? p : IntPtr.Zero; }
        public static bool GlobalUnlock(int Mem) => true;
        public static int GlobalFree(int Mem) { lock (Blocks) { if (Blocks.TryGetValue(Mem, out var p)) { Marshal.FreeHGlobal(p); Blocks.Remove(Mem); } } return 0; }

        public static uint RegisterClipboardFormat(string Name) { lock (Formats) { if (!Formats.TryGetValue(Name, out var f)) Formats[Name] = f = 0xC000u + (uint)Formats.Count; return f; } }
        public static bool OpenClipboard(int WndNewOwner) => true;
        public static bool CloseClipboard() => true;
        /// <summary>Puts a block on the clipboard under a registered format (it then belongs to the clipboard).</summary>
        public static int SetClipboardData(uint Format, int Mem) { lock (ClipData) { if (ClipData.TryGetValue(Format, out var old) && old != Mem) GlobalFree(old); ClipData[Format] = Mem; } return Mem; }
        public static int GetClipboardData(uint Format) { lock (ClipData) return ClipData.TryGetValue(Format, out var m) ? m : 0; }
        internal static bool HasClipboardData(uint Format) { lock (ClipData) return ClipData.ContainsKey(Format); }
        internal static void EmptyClipboard() { lock (ClipData) { foreach (var m in ClipData.Values) GlobalFree(m); ClipData.Clear(); } }

        public static bool HideCaret(IntPtr hWnd) => true;
        public static bool ShowCaret(IntPtr hWnd) => true;
        /// <summary>A device context for drawing on a window (as a canvas' Handle).</summary>
        public static IntPtr GetDC(IntPtr hWnd)
        {
            var c = WF.Control.FromHandle(hWnd);
            if (c == null) return IntPtr.Zero;
            var canvas = new TCanvas(c.CreateGraphics());
            return canvas.Handle;
        }
        /// <summary>Gives back a device context from GetDC: its drawing surface is let go.</summary>
        public static int ReleaseDC(IntPtr hWnd, IntPtr hDC)
        {
            var canvas = TCanvas.FromHandle(hDC);
            if (canvas == null) return 0;
            canvas.ReleaseHandle();
            canvas.Graphics?.Dispose();
            return 1;
        }
    }

    public sealed partial class Messages
    {
        const uint EM_GETCHARFORMAT = 0x043A, EM_SETCHARFORMAT = 0x0444, CFM_SIZE = 0x80000000, CFM_OFFSET = 0x10000000;
        /// <summary>
        /// A message whose parameter is a structure: the rich edit's character format of the
        /// selection (size and offset from the baseline, in twips).
        /// </summary>
        public static int SendGetStructMessage(IntPtr Handle, uint Msg, int WParam, ref object Data, bool Retrieve)
        {
            var box = WF.Control.FromHandle(Handle) as WF.RichTextBox;
            if (!(box?.Parent is TCustomRichEdit edit) || !(Data is CHARFORMAT2 f)) return 0;
            if (Msg == EM_GETCHARFORMAT)
            {
                f.yOffset = edit.SelOffset;
                f.yHeight = (int)global::System.Math.Round((box.SelectionFont ?? box.Font).SizeInPoints * 20);
                f.dwMask = CFM_SIZE | CFM_OFFSET;
                Data = f;
                return 1;
            }
            if (Msg == EM_SETCHARFORMAT)
            {
                if ((f.dwMask & CFM_OFFSET) != 0) edit.SelOffset = f.yOffset;
                var font = box.SelectionFont ?? box.Font;
                if ((f.dwMask & CFM_SIZE) != 0 && f.yHeight > 0) box.SelectionFont = new global::System.Drawing.Font(font.FontFamily, f.yHeight / 20f, font.Style, global::System.Drawing.GraphicsUnit.Point);
                edit.Modified = true;
                return 1;
            }
            return 0;
        }
    }

    /// <summary>The clipboard: text through WinForms; registered formats in this process.</summary>
    public class TClipboard
    {
        public void Open() { }
        public void Close() { }
        public void Clear() { Windows.EmptyClipboard(); try { WF.Clipboard.Clear(); } catch (Exception) { } }
        public bool HasFormat(uint Format) => Format == 1 ? AsText.Length > 0 : Windows.HasClipboardData(Format);
        /// <summary>Puts a handle's data on the clipboard under Format.</summary>
        public void SetAsHandle(uint Format, int Handle) => Windows.SetClipboardData(Format, Handle);
        public string AsText
        {
            get { try { return WF.Clipboard.ContainsText() ? WF.Clipboard.GetText() : ""; } catch (Exception) { return ""; } }
            set { try { if (string.IsNullOrEmpty(value)) WF.Clipboard.Clear(); else WF.Clipboard.SetText(value); } catch (Exception) { } }
        }
    }

    public sealed partial class Clipbrd
    {
        static readonly TClipboard Board = new TClipboard();
        public static TClipboard Clipboard() => Board;
    }
}

namespace Borland.Vcl
{
    public static class TCanvasFree
    {
        /// <summary>Frees a canvas made for a device context.</summary>
        public static void Free(this TCanvas Canvas) { }
    }

    public partial class TCustomRichEdit
    {
        bool FAutoSelect = true;
        public bool AutoSelect { get => FAutoSelect; set => FAutoSelect = value; }
        [Borland.Delphi.MessageMethod(VclMessages.WM_PAINT)]
        public void WMPaint(ref TWMPaint Message) { }
    }
}
