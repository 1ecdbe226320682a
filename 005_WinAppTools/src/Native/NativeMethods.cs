using System;
using System.Runtime.InteropServices;

namespace WinAppTools.Native;

/// <summary>
/// Win32 entry points used by the hotkey managers, the window message binder and the package helper.
/// </summary>
public static class NativeMethods
{
    /// <summary>
    /// comctl32 subclass callback. The binder returns the result of DefSubclassProc for messages it
    /// does not handle.
    /// </summary>
    public delegate nint SubclassProc(nint hWnd, uint msg, nint wParam, nint lParam,
                                      nuint idSubclass, nuint refData);

    #region user32

    // SetLastError is set so callers can read the failure through Marshal.GetHRForLastWin32Error.
    [DllImport("user32.dll", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool RegisterHotKey(nint hWnd, int id, HotkeyFlags fsModifiers, uint vk);

    [DllImport("user32.dll", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool UnregisterHotKey(nint hWnd, int id);

    [DllImport("user32.dll")]
    public static extern nint GetForegroundWindow();

    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool SetForegroundWindow(nint hWnd);

    [DllImport("user32.dll", EntryPoint = "SetWindowsHookExW", SetLastError = true)]
    public static extern nint SetWindowsHookEx(int idHook, LowLevelKeyboardProc lpfn, nint hMod, uint dwThreadId);

    [DllImport("user32.dll", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool UnhookWindowsHookEx(nint hhk);

    [DllImport("user32.dll")]
    public static extern nint CallNextHookEx(nint hhk, int nCode, nint wParam, nint lParam);

    // The high bit (0x8000) is set while the key is down.
    [DllImport("user32.dll")]
    public static extern short GetAsyncKeyState(int vKey);

    #endregion

    #region kernel32

    [DllImport("kernel32.dll")]
    public static extern uint GetCurrentThreadId();

    // With a zero length and no buffer it returns ERROR_INSUFFICIENT_BUFFER when the process has a
    // package identity and APPMODEL_ERROR_NO_PACKAGE when it has none.
    [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
    public static extern int GetCurrentPackageFullName(ref uint packageFullNameLength, char[] packageFullName);

    #endregion

    #region comctl32

    [DllImport("comctl32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool SetWindowSubclass(nint hWnd, SubclassProc pfnSubclass, nuint uIdSubclass, nuint dwRefData);

    [DllImport("comctl32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool RemoveWindowSubclass(nint hWnd, SubclassProc pfnSubclass, nuint uIdSubclass);

    [DllImport("comctl32.dll")]
    public static extern nint DefSubclassProc(nint hWnd, uint msg, nint wParam, nint lParam);

    #endregion
}
