

/*
 * Declares three user32 imports (caret position, a window's device context, message sending) and
 * MakeLParam, which packs two 16-bit words into a message's lParam; the static constructor starts
 * the System and Types units first.
 */
namespace Borland.Vcl.Units
{

    internal sealed class Windows
    {

        /// <summary>
        /// Gives the caret's position in the client coordinates of the window owning it; on
        /// failure, SetLastError lets Marshal.GetLastWin32Error read the cause.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetCaretPos", SetLastError = true)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        internal static extern Borland.Delphi.LongBool GetCaretPos(out Borland.Vcl.TPoint lpPoint);

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetDC", SetLastError = true)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        [return: Borland.Vcl.HDC]
        internal static extern System.UInt32 GetDC([Borland.Vcl.HWND] System.UInt32 hWnd);

        /// <summary>
        /// CharSet.Auto binds the Unicode entry point on current Windows.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        internal static extern System.Int32 SendMessage([Borland.Vcl.HWND] System.UInt32 hWnd, System.UInt32 Msg, System.Int32 wParam, System.Int32 lParam);


        /// <summary>
        /// Low word fills bits 0–15 and high word bits 16–31: l=5, h=2 gives 5 | 131072 = 131077; a
        /// high word of 0x8000 or more makes the result negative.
        /// </summary>
        internal static System.Int32 MakeLParam(System.UInt16 l, System.UInt16 h)
        {
            System.UInt16 lw;
            System.UInt16 hw;
            lw = (System.UInt16)l;
            hw = (System.UInt16)h;
            System.Int32 value;
            value = lw | (hw << 16);
            System.Int32 result = value;
            return result;
        }

        static Windows()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
        }

        private sealed class _S_POINTL
        {
            private Borland.Delphi.LongBool BOOL;

            private TPoint TPoint;

            private TPoint tagPoint;

            private TPoint _POINTL;

            private TPoint TPointL;
        }
    }
}
