/*
 * Wraps one system-wide hotkey registered on a window handle through the Win32 RegisterHotKey API.
 * Each instance takes an id from a static counter at construction, and the manager uses that id to
 * match incoming hotkey messages. GlobalRegister stores the window handle only after a successful
 * registration and GlobalUnregister clears it, so a zero handle marks a hotkey that is not
 * registered. A registration refused because the key combination is already taken is raised as
 * GlobalHotkeyAlreadyRegisteredException, which carries the hotkey's name.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Windows.System;
using WinAppTools.Native;
using static WinAppTools.Native.NativeMethods;
using static WinAppTools.Native.NativeValues;

namespace WinAppTools.HotKey.GlobalKey;

internal class GlobalHotkey
{
    /// <summary>
    /// Shared by all instances and incremented before use, so the first id is 1.
    /// </summary>
    private static int nextId = 0x0000;

    // Efective window handle associated to this hotkey.
    public nint WindowHandle { get; private set; }

    // Windows hotkey ID.
    public int Id { get; }

    // Hotkey singleton name.
    public string Name { get; }

    // Key associated with this hotkey, usually Virtual-Key value.
    public uint VirtualKey { get; }

    // Limit this hotkey to currently focused window if true.
    public bool IsForegroundOnly { get; private set; }

    // Modifiers, custom Windows key mask.
    public HotkeyFlags Flags { get; }

    // Hotkey event handler.
    public EventHandler<GlobalHotkeyEventArgs> Handler { get; private set; }

    // Initialize new instance of the `GlobalHotkey` class.
    public GlobalHotkey(string name, uint virtualKey, HotkeyFlags flags,
                        bool isForegroundOnly, EventHandler<GlobalHotkeyEventArgs> handler)
    {
        Id = ++nextId;
        Name = name;
        VirtualKey = virtualKey;
        Flags = flags;
        IsForegroundOnly = isForegroundOnly;
        Handler = handler;
    }

    // Register this hotkey.
    public void GlobalRegister(nint hwnd)
    {
        if (!RegisterHotKey(hwnd, Id, Flags, VirtualKey))
        {
            // The last Win32 error is turned into an HRESULT so the already-registered case can be
            // told apart from other failures.
            var hr = Marshal.GetHRForLastWin32Error();
            var ex = Marshal.GetExceptionForHR(hr);
            // ERROR_HOTKEY_ALREADY_REGISTERED
            if (hr == unchecked((int)0x80070581))
            {
                throw new GlobalHotkeyAlreadyRegisteredException(Name, ex);
            }
            else
            {
                throw ex;
            }
        }

        // Stored only after success, which lets GlobalUnregister skip hotkeys that were never
        // registered.
        WindowHandle = hwnd;
    }

    public void GlobalUnregister()
    {
        // A zero handle means not registered, so a second call returns at once.
        if (WindowHandle == nint.Zero)
        {
            return;
        }

        if (!UnregisterHotKey(WindowHandle, Id))
        {
            // On failure the handle is kept, so the hotkey still counts as registered.
            throw Marshal.GetExceptionForHR(Marshal.GetHRForLastWin32Error());
        }

        WindowHandle = nint.Zero;
    }
}

/// <summary>
/// Reports that a hotkey's key combination is already registered, keeping the hotkey name alongside
/// the system error.
/// </summary>
[Serializable]
public class GlobalHotkeyAlreadyRegisteredException : Exception
{
    public string Name { get; }

    public GlobalHotkeyAlreadyRegisteredException(string name,
                                                  Exception    inner) :
        base(inner.Message, inner)
    {
        Name   = name;
        // Copies the inner HRESULT so callers can read the error code on this exception directly.
        HResult = Marshal.GetHRForException(inner);
    }

    [Obsolete("Obsolete")]
    protected GlobalHotkeyAlreadyRegisteredException(SerializationInfo info,
                                                     StreamingContext  context) :
        base(info, context)
    {
        // Reads the name stored under the "name" key by GetObjectData; both sides must use the
        // same key.
        Name = (string)info.GetValue("name", typeof(string));
    }

    [Obsolete("This API supports obsolete formatter-based serialization. It should not be called or extended by application code.", DiagnosticId = "SYSLIB0051", UrlFormat = "https://aka.ms/dotnet-warnings/{0}")]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        base.GetObjectData(info, context);
        info.AddValue("name", Name);
    }
}
