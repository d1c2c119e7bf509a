/*
 * Declares three unit classes, CommCtrl, ActiveX and Windows. The static constructor of each one
 * starts the units it depends on and then calls its own empty InitUnit. Windows also holds the
 * kernel32, gdi32 and user32 entry points called through P/Invoke. Starting CommCtrl starts
 * Windows and then ActiveX, and ActiveX names Windows again; that second call does nothing,
 * because a type's static constructor runs at most once. None of the classes keeps state.
 */
namespace Borland.Vcl.Units {
  using Borland.Delphi;
  using Borland.Delphi.System;
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Security;
  using Borland.Vcl;
  //--- Unit CommCtrl ---
  
  internal sealed class CommCtrl {
    static CommCtrl()
    {
      // Units this one depends on are initialised first, in this order, before this unit's own
      // InitUnit.
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(WinUtils).TypeHandle);
      InitUnit();
    }
    
    internal static void InitUnit()
    {
    }
  }
  //--- Unit CommCtrl ---
  
  internal sealed class ActiveX {
    /// <summary>
    /// This constructor puts Messages before Windows and Types, which CommCtrl does not. The order
    /// only matters for units that have not been started yet.
    /// </summary>
    static ActiveX()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
      InitUnit();
    }
    
    /// <summary>
    /// Called last by the static constructor, after every dependency; it has nothing to set up.
    /// </summary>
    internal static void InitUnit()
    {
    }
  }
  //--- Unit ActiveX ---
  
  internal sealed class Windows {
    /// <summary>
    /// A private nested class whose fields are named after Win32 types; each field keeps its
    /// default value because nothing in the class sets one.
    /// </summary>
    sealed class NOTIFYICONDATA_2KXP {
      LongBool BOOL;
      IntPtr PSID;
      IntPtr PSECURITY_DESCRIPTOR;
      IntPtr FARPROC;
      IntPtr TFarProc;
      IntPtr PROC_22;
      TRect TRect;
      IntPtr ENUMRESTYPEPROC;
      IntPtr ENUMRESNAMEPROC;
      IntPtr ENUMRESLANGPROC;
      IntPtr TWinTrustSubject;
      tagDRAWITEMSTRUCT TDrawItemStruct;
      tagDRAWITEMSTRUCT DRAWITEMSTRUCT;
      IntPtr HDEVNOTIFY;
    }
    
    /// <summary>
    /// SetLastError lets callers read the Win32 error code after a failed call. Handles are passed
    /// as plain integers.
    /// </summary>
    [DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurityAttribute()]
    internal static extern int GlobalAlloc(uint uFlags, uint dwBytes);
    /// <summary>
    /// Returns zero on success and the handle itself on failure. After a successful
    /// SetClipboardData the system owns that memory, so it must not be freed here.
    /// </summary>
    [DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurityAttribute()]
    internal static extern int GlobalFree(int hMem);
    [DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurityAttribute()]
    internal static extern IntPtr GlobalLock(int hMem);
    /// <summary>
    /// Returns false on failure and also when the lock count drops to zero, so a false result alone
    /// does not mean an error; check the last error code.
    /// </summary>
    [DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurityAttribute()]
    internal static extern LongBool GlobalUnlock(int hMem);
    /// <summary>
    /// Copies a Width by Height block from (XSrc, YSrc) in SrcDC to (X, Y) in DestDC, combining the
    /// pixels by the raster operation in Rop.
    /// </summary>
    [DllImport("gdi32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurityAttribute()]
    internal static extern LongBool BitBlt([HDC()] uint DestDC, int X, int Y, int Width, int Height, [HDC()] uint SrcDC, int XSrc, int YSrc, uint Rop);
    /// <summary>
    /// CharSet.Auto picks the wide-character entry point on Unicode Windows and marshals lpszDriver
    /// as UTF-16. A DC made here is freed with DeleteDC.
    /// </summary>
    [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurityAttribute()]
    [return: HDC()]
    
    internal static extern uint CreateDC(string lpszDriver, IntPtr lpszDevice, IntPtr lpszOutput, IntPtr lpdvmInit);
    [DllImport("gdi32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurityAttribute()]
    [return: HRGN()]
    
    internal static extern uint CreateRectRgn(int p1, int p2, int p3, int p4);
    [DllImport("gdi32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurityAttribute()]
    internal static extern LongBool DeleteDC([HDC()] uint DC);
    [DllImport("gdi32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurityAttribute()]
    internal static extern LongBool DeleteObject([HGDIOBJ()] uint p1);
    [DllImport("gdi32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurityAttribute()]
    internal static extern int ExtSelectClipRgn([HDC()] uint DC, [HRGN()] uint Region, int Mode);
    /// <summary>
    /// The DC gets a copy of the region, so the caller may delete its own region right after this
    /// call.
    /// </summary>
    [DllImport("gdi32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurityAttribute()]
    internal static extern int SelectClipRgn([HDC()] uint DC, [HRGN()] uint Region);
    [DllImport("gdi32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurityAttribute()]
    internal static extern uint SetBkColor([HDC()] uint DC, uint Color);
    /// <summary>
    /// OldLimit may be zero when the previous limit is not needed; otherwise it points to a float
    /// that receives the old limit.
    /// </summary>
    [DllImport("gdi32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurityAttribute()]
    internal static extern LongBool SetMiterLimit([HDC()] uint DC, float NewLimit, IntPtr OldLimit);
    [DllImport("gdi32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurityAttribute()]
    internal static extern uint SetTextColor([HDC()] uint DC, uint Color);
    [DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurityAttribute()]
    internal static extern LongBool CloseClipboard();
    [DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurityAttribute()]
    internal static extern LongBool DrawEdge([HDC()] uint hdc, ref TRect qrc, uint edge, uint grfFlags);
    [DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurityAttribute()]
    internal static extern LongBool DrawFrameControl([HDC()] uint DC, [In()] ref TRect Rect, uint uType, uint uState);
    /// <summary>
    /// nCount is a count of characters; -1 makes DrawText read up to the null terminator.
    /// </summary>
    [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurityAttribute()]
    internal static extern int DrawText([HDC()] uint hDC, string lpString, int nCount, ref TRect lpRect, uint uFormat);
    [DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurityAttribute()]
    internal static extern int GetClipboardData(uint uFormat);
    [DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurityAttribute()]
    [return: HDC()]
    
    internal static extern uint GetDC([HWND()] uint hWnd);
    [DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurityAttribute()]
    internal static extern uint GetSysColor(int nIndex);
    /// <summary>
    /// Hiding adds up: a caret hidden twice shows again only after two ShowCaret calls.
    /// </summary>
    [DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurityAttribute()]
    internal static extern LongBool HideCaret([HWND()] uint hWnd);
    /// <summary>
    /// Negative amounts shrink the rectangle. For example, (10, 10, 50, 30) with dx 2 and dy -3
    /// becomes (8, 13, 52, 27).
    /// </summary>
    [DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurityAttribute()]
    internal static extern LongBool InflateRect(ref TRect lprc, int dx, int dy);
    [DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurityAttribute()]
    internal static extern LongBool OpenClipboard([HWND()] uint hWndNewOwner);
    /// <summary>
    /// Returns the same format number each time the same name is registered, and zero on failure.
    /// </summary>
    [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurityAttribute()]
    internal static extern uint RegisterClipboardFormat(string lpszFormat);
    [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurityAttribute()]
    internal static extern int SendMessage([HWND()] uint hWnd, uint Msg, int wParam, int lParam);
    /// <summary>
    /// The clipboard must first be opened with OpenClipboard. On success the system owns hMem.
    /// </summary>
    [DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurityAttribute()]
    internal static extern int SetClipboardData(uint uFormat, int hMem);
    [DllImport("user32.dll", CharSet = CharSet.Ansi, SetLastError = true), SuppressUnmanagedCodeSecurityAttribute()]
    internal static extern LongBool ShowCaret([HWND()] uint hWnd);
    /// <summary>
    /// Depends only on System and Types, so CommCtrl or ActiveX can start it without starting each
    /// other.
    /// </summary>
    static Windows()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
      InitUnit();
    }
    
    internal static void InitUnit()
    {
    }
  }
  //--- Unit Windows ---
  
} //--- end unit ---
