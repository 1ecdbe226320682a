/*
 * Turns key presses on one window's UI thread into hotkey callbacks through a thread-local
 * WH_KEYBOARD hook. The constructor reads the UI thread id through the window's dispatcher, parks
 * the hook delegate in a static array so it stays reachable, and installs the hook; Dispose
 * removes the hook and frees that slot. HookCallback reads the current modifier state and looks up
 * the key and modifiers pair in a dictionary filled by AddOrReplace. It calls the matching handler
 * for first presses and, where allowed, for auto-repeats. A true result swallows the key, and
 * otherwise the event goes on down the hook chain.
 */
using System;
using System.Collections.Generic;
using Windows.System;
using WinAppTools.Native;
using static WinAppTools.Native.NativeValues;
using static WinAppTools.Window.WindowHelper;

namespace WinAppTools.HotKey.WindowKey;

/// <summary>
/// Handle window keyboard key event and convert to hotkey event
/// </summary>
public class WindowHotkeyManager : IDisposable
{
    /// <summary>
    /// Returning true consumes the key so the window does not receive it.
    /// </summary>
    public delegate bool WindowHotkeyHandler(CustomVirtualKey key, VirtualKeyModifiers modifiers, object extArgs);

    #region Static

    /// <summary>
    /// Keeps hook callbacks referenced so they are not garbage collected
    /// </summary>
    private static readonly object hooksArrayLock          = new();
    private static readonly LowLevelKeyboardProc[] hooksArray = new LowLevelKeyboardProc[1000];

    /// <summary>
    /// Slot 0 stays empty and freed slots are reused, so the 1000-slot array holds 999
    /// callbacks at once before throwing.
    /// </summary>
    private static int KeepHookIntoStatic(LowLevelKeyboardProc hookProc)
    {
        lock (hooksArrayLock)
        {
            // The search starts at index 1, so every index returned is positive.
            var freeIndex = Array.IndexOf(hooksArray, null, 1);
            if (freeIndex < 0)
            {
                throw new IndexOutOfRangeException(nameof(hooksArray));
            }

            hooksArray[freeIndex] = hookProc;
            return freeIndex;
        }
    }

    #endregion

    /// <summary>
    /// Keyed by the exact key and modifier set, so Ctrl+A and Ctrl+Shift+A are separate entries.
    /// </summary>
    private readonly Dictionary<(CustomVirtualKey key, VirtualKeyModifiers modifiers), WindowHotkeyInfo> allHotkeys =
        new();

    private readonly object hotkeysLock = new();

    /// <summary>
    /// Set to zero by Dispose, which makes a second Dispose return early.
    /// </summary>
    private nint hookId;

    private int hookCacheIndex;

    /// <summary>
    /// Global enable or disable
    /// </summary>
    public bool IsEnabled { get; set; } = true;

    public event EventHandler<Exception> HandlerError;

    public WindowHotkeyManager(Microsoft.UI.Xaml.Window window)
    {
        // The thread id is read on the window's dispatcher thread, since the hook has to target
        // the thread that receives the window's keyboard input.
        var threadId = window.DispatcherQueue.InvokeAsync(NativeMethods.GetCurrentThreadId).Result;
        if (threadId == 0)
        {
            throw new InvalidOperationException("Cannot fetch ui thread id from window");
        }

        // KeepHookIntoStatic HookCallback function,in case it be GC
        hookCacheIndex = KeepHookIntoStatic(HookCallback);
        // The delegate is read back from the array so the hooked instance is the one kept alive;
        // with no module handle and a thread id, the hook sees only that thread's keys.
        hookId = NativeMethods.SetWindowsHookEx(WH_KEYBOARD, hooksArray[hookCacheIndex], nint.Zero, threadId);
    }

    /// <summary>
    /// Single button add
    /// </summary>
    /// <param name="key"></param>
    /// <param name="modifiers"></param>
    /// <param name="handler"></param>
    public void AddOrReplace(CustomVirtualKey key, VirtualKeyModifiers modifiers, WindowHotkeyHandler handler,
                             bool isRepeat, object extArgs = null)
    {
        lock (hotkeysLock)
        {
            allHotkeys[(key, modifiers)] = new WindowHotkeyInfo
            {
                IsRepeat = isRepeat,
                Handler  = handler,
                ExtArgs  = extArgs
            };
        }
    }

    /// <summary>
    /// Single button remove
    /// </summary>
    /// <param name="key"></param>
    /// <param name="modifier"></param>
    public void Remove(CustomVirtualKey key, VirtualKeyModifiers modifier)
    {
        lock (hotkeysLock)
        {
            allHotkeys.Remove((key, modifier));
        }
    }

    public void Dispose()
    {
        if (hookId == nint.Zero)
        {
            return;
        }

        var hookIdValue = hookId;
        hookId = nint.Zero;
        // The slot is cleared only after unhooking, so the delegate stays referenced while the
        // hook could still call it.
        NativeMethods.UnhookWindowsHookEx(hookIdValue);
        lock (hooksArrayLock)
        {
            hooksArray[hookCacheIndex] = null;
        }
    }

    private static bool IsKeyDown(CustomVirtualKey key)
    {
        // Bit 0x8000 of GetAsyncKeyState is set while the key is held down.
        return (NativeMethods.GetAsyncKeyState((int)key) & 0x8000) != 0;
    }

    /// <summary>
    /// Handle the keyboard events of the window thread.
    /// </summary>
    /// <param name="nCode">The hook code.</param>
    /// <param name="wParam">WParam</param>
    /// <param name="lParam">LParam</param>
    private nint HookCallback(int nCode, nint wParam, nint lParam)
    {
        // Only code 0 (HC_ACTION) is processed; other codes, and every key while disabled, go
        // straight to the next hook.
        if (!IsEnabled || nCode != 0)
        {
            return NativeMethods.CallNextHookEx(hookId, nCode, wParam, lParam);
        }

        // For WH_KEYBOARD, wParam is the virtual-key code.
        var key = (CustomVirtualKey)(int)wParam;
        if (key is CustomVirtualKey.Control or CustomVirtualKey.Menu or CustomVirtualKey.Shift
         or CustomVirtualKey.LeftWindows or CustomVirtualKey.RightWindows)
        {
            // key alone only
            return NativeMethods.CallNextHookEx(hookId, nCode, wParam, lParam);
        }

        // get key check
        var modifierKey = VirtualKeyModifiers.None;
        if (IsKeyDown(CustomVirtualKey.Control))
        {
            modifierKey |= VirtualKeyModifiers.Control;
        }

        if (IsKeyDown(CustomVirtualKey.Menu))
        {
            modifierKey |= VirtualKeyModifiers.Menu;
        }

        if (IsKeyDown(CustomVirtualKey.Shift))
        {
            modifierKey |= VirtualKeyModifiers.Shift;
        }

        // Either Windows key counts, since the modifier set has only one Windows flag.
        if (IsKeyDown(CustomVirtualKey.LeftWindows) || IsKeyDown(CustomVirtualKey.RightWindows))
        {
            modifierKey |= VirtualKeyModifiers.Windows;
        }

        // window message info
        var lParamVal = lParam.ToInt64();
        // Bit 30 of lParam is the previous key state and bit 31 is set on release. A first press
        // has both clear, so isFirst is true; a held key repeats with bit 30 set, which gives
        // isRepeat; a release gives neither.
        var isPrevDown = (lParamVal & 0x40000000) != 0;
        var isPress = (lParamVal & 1 << 31) == 0;
        var isFirst = !isPrevDown && isPress;
        var isRepeat = isPrevDown && isPress;

        // check hotkey
        WindowHotkeyInfo hotkey;
        bool found;
        lock (hotkeysLock)
        {
            // Only the lookup is locked, and the handler runs outside the lock, so other threads
            // can change hotkeys while it runs.
            found = allHotkeys.TryGetValue((key, modifierKey), out hotkey);
        }

        if (found)
        {
            if (isFirst || (isRepeat && hotkey.IsRepeat))
            {
                if (InvokeHandler(this, hotkey, key, modifierKey, HandlerError))
                {
                    // A nonzero return keeps the key from reaching the window and any later hooks.
                    return 1;
                }
            }
        }

        return NativeMethods.CallNextHookEx(hookId, nCode, wParam, lParam);
    }

    internal static bool InvokeHandler(object sender, WindowHotkeyInfo keyInfo, CustomVirtualKey key,
                                       VirtualKeyModifiers modifiers, EventHandler<Exception> errorHandler)
    {
        try
        {
            // A missing handler counts as handled, so the key is swallowed.
            return keyInfo.Handler?.Invoke(key, modifiers, keyInfo.ExtArgs) ?? true;
        }
        catch (Exception e)
        {
            // Handler errors go to HandlerError, and any exception from that event's own
            // subscribers is dropped so it does not escape into the hook callback.
            try
            {
                errorHandler?.Invoke(sender, e);
            }
            catch
            {
                // ignored this
            }
        }

        // After a failing handler the key is still reported as handled and swallowed.
        return true;
    }
}
