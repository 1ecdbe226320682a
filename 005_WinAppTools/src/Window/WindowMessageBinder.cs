using System;
using System.Threading;
using WinAppTools.Native;
using static WinAppTools.Native.NativeValues;

namespace WinAppTools.Window;

/// <summary>
/// Subclasses a window (comctl32 SetWindowSubclass) and feeds each message it receives to a
/// callback. A callback returning true marks the message handled; otherwise it goes on to the
/// window's own procedure. Create and dispose it on the window's thread.
/// </summary>
public sealed class WindowMessageBinder : IDisposable
{
    private static long nextSubclassId;

    private readonly nint                                  windowHandle;
    private readonly nuint                                 subclassId;
    private readonly Func<nint, uint, nint, nint, bool>    messageHandler;
    /// <summary>
    /// Windows keeps only a function pointer, so the delegate is held here while the subclass is
    /// installed.
    /// </summary>
    private readonly NativeMethods.SubclassProc            subclassProc;
    private          bool                                  isBound;

    /// <summary>
    /// With no window nothing is hooked and the callback is never called.
    /// </summary>
    public WindowMessageBinder(Microsoft.UI.Xaml.Window window, Func<nint, uint, nint, nint, bool> messageHandler)
    {
        this.messageHandler = messageHandler;
        if (window == null)
        {
            return;
        }

        this.windowHandle = WinRT.Interop.WindowNative.GetWindowHandle(window);
        this.subclassId   = (nuint)Interlocked.Increment(ref nextSubclassId);
        this.subclassProc = SubclassCallback;

        if (!NativeMethods.SetWindowSubclass(this.windowHandle, this.subclassProc, this.subclassId, 0))
        {
            throw new InvalidOperationException("Cannot hook the window message loop");
        }

        this.isBound = true;
    }

    public void Dispose()
    {
        Unbind();
    }

    private void Unbind()
    {
        if (!this.isBound)
        {
            return;
        }

        this.isBound = false;
        NativeMethods.RemoveWindowSubclass(this.windowHandle, this.subclassProc, this.subclassId);
    }

    private nint SubclassCallback(nint hWnd, uint msg, nint wParam, nint lParam, nuint idSubclass, nuint refData)
    {
        if (msg == WM_NCDESTROY)
        {
            // The window is going away; the subclass has to be removed before it is destroyed.
            Unbind();
            return NativeMethods.DefSubclassProc(hWnd, msg, wParam, lParam);
        }

        if (this.messageHandler?.Invoke(hWnd, msg, wParam, lParam) == true)
        {
            return nint.Zero;
        }

        return NativeMethods.DefSubclassProc(hWnd, msg, wParam, lParam);
    }
}
