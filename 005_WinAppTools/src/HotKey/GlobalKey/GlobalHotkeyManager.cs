/*
 * Keeps a window's set of named system-wide hotkeys and dispatches their WM_HOTKEY messages to
 * handlers. Hotkeys are indexed twice, by name for adding and removing and by numeric id for
 * message lookup, and both dictionaries change together under one lock. A WindowMessageBinder
 * feeds the window's messages to HandleHotkeyMessage and receives back whether each was handled.
 * With a null window there is no handle, so hotkeys are only stored and never registered with the
 * system.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Windows.System;
using WinAppTools.Native;
using WinAppTools.Window;
using static WinAppTools.Native.NativeValues;

namespace WinAppTools.HotKey.GlobalKey;

public class GlobalHotkeyManager : IDisposable
{
    /// <summary>
    /// Zero when no window was given; registering and unregistering are then skipped.
    /// </summary>
    private readonly nint                              windowHandle;
    private readonly object                            dictLock       = new();
    private readonly Dictionary<int, GlobalHotkey>     idToHotkey     = new();
    private readonly Dictionary<string, GlobalHotkey>  nameToHotkey   = new();
    private readonly WindowMessageBinder               msgBinder;

    /// <summary>
    /// Global enable or disable
    /// </summary>
    public bool IsEnabled { get; set; } = true;

    public GlobalHotkeyManager(Microsoft.UI.Xaml.Window window)
    {
        this.windowHandle = window == null ? 
            nint.Zero : WinRT.Interop.WindowNative.GetWindowHandle(window);

        this.msgBinder  = new WindowMessageBinder(window, (hWnd, msg, wParam, lParam) =>
        {
            var handled = false;
            HandleHotkeyMessage(hWnd, (int)msg, (int)wParam, ref handled, out _);
            return handled;
        });
    }

    public void Dispose()
    {
        // The keys are copied first because Remove changes the dictionary during the loop.
        foreach (var name in nameToHotkey.Keys.ToArray())
        {
            Remove(name);
        }

        this.msgBinder.Dispose();
    }

    public void AddOrReplace(string name, CustomVirtualKey key, VirtualKeyModifiers modifiers,
                             EventHandler<GlobalHotkeyEventArgs> handler, bool isRepeat, bool isForegroundOnly)
    {
        // Turns the WinRT modifiers and the repeat choice into Win32 flags; for example,
        // Control|Shift with isRepeat false gives Control|Shift|NoRepeat.
        var flags      = GetFlags(modifiers, isRepeat);
        var virtualKey = (uint)key;
        this.AddOrReplace(name, virtualKey, flags, isForegroundOnly, handler);
    }

    public void Remove(string name)
    {
        lock (this.dictLock)
        {
            // Unknown names are ignored, so removing twice has no effect.
            if (!this.nameToHotkey.Remove(name, out var hotkey))
            {
                return;
            }

            this.idToHotkey.Remove(hotkey.Id);

            if (this.windowHandle != nint.Zero)
            {
                // Both dictionary entries are already gone, so if unregistering throws, the
                // manager no longer tracks the hotkey.
                hotkey.GlobalUnregister();
            }
        }
    }

    private void AddOrReplace(string name, uint virtualKey, HotkeyFlags flags, bool isForegroundOnly,
                              EventHandler<GlobalHotkeyEventArgs> handler)
    {
        // Created outside the lock; each call uses up a new id, even if registration later fails.
        var hotkey = new GlobalHotkey(name, virtualKey, flags, isForegroundOnly, handler);

        lock (this.dictLock)
        {
            // Removing first unregisters any hotkey with the same name; the lock is reentrant, so
            // the nested lock in Remove does not block.
            this.Remove(name);
            this.nameToHotkey.Add(name, hotkey);
            this.idToHotkey.Add(hotkey.Id, hotkey);

            if (this.windowHandle != nint.Zero)
            {
                // Registration comes after the dictionaries are updated, so if it throws, the
                // hotkey stays stored with a zero WindowHandle and its messages are ignored.
                hotkey.GlobalRegister(this.windowHandle);
            }
        }
    }

    private nint HandleHotkeyMessage(nint hwnd, int msg, int wParam, ref bool handled, out GlobalHotkey globalHotkey)
    {
        try
        {
            lock (this.dictLock)
            {
                globalHotkey = null!;
                handled = false;

                // Anything other than WM_HOTKEY passes through unhandled, and so do all hotkeys
                // while the manager is disabled.
                if (!this.IsEnabled || msg != WM_HOTKEY)
                {
                    return nint.Zero;
                }

                // For WM_HOTKEY, wParam carries the id that was passed to RegisterHotKey.
                if (!this.idToHotkey.TryGetValue(wParam, out globalHotkey))
                {
                    return nint.Zero;
                }

                // A hotkey not registered on this window, such as one whose registration failed,
                // is ignored.
                if (globalHotkey.WindowHandle != this.windowHandle)
                {
                    return nint.Zero;
                }

                if (globalHotkey.Handler == null)
                {
                    return nint.Zero;
                }

                if (globalHotkey.IsForegroundOnly)
                {
                    // Foreground-only hotkeys fire only while this window is active.
                    if (NativeMethods.GetForegroundWindow() != globalHotkey.WindowHandle)
                    {
                        return nint.Zero;
                    }
                }

                var e = new GlobalHotkeyEventArgs(globalHotkey.Name);
                // The handler runs while the lock is held, so it must not wait on another thread
                // that adds or removes hotkeys.
                globalHotkey.Handler.Invoke(this, e);
                // handled comes from the handler, while the returned value is always zero.
                handled = e.Handled;

                return nint.Zero;
            }
        }
        catch (Exception)
        {
            // Any exception, including one thrown by a handler, is swallowed and the message is
            // reported as unhandled.
            handled = false;
            globalHotkey = null!;
            return nint.Zero;
        }
    }

    private static HotkeyFlags GetFlags(VirtualKeyModifiers modifiers, bool isRepeat)
    {
        var flags = HotkeyFlags.None;

        if (modifiers.HasFlag(VirtualKeyModifiers.Shift))
        {
            flags |= HotkeyFlags.Shift;
        }

        if (modifiers.HasFlag(VirtualKeyModifiers.Control))
        {
            flags |= HotkeyFlags.Control;
        }

        if (modifiers.HasFlag(VirtualKeyModifiers.Menu))
        {
            // The WinRT Menu modifier is the Alt key.
            flags |= HotkeyFlags.Alt;
        }

        if (modifiers.HasFlag(VirtualKeyModifiers.Windows))
        {
            flags |= HotkeyFlags.Windows;
        }

        if (!isRepeat)
        {
            flags |= HotkeyFlags.NoRepeat;
        }

        return flags;
    }
}
