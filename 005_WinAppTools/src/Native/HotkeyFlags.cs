using System;

namespace WinAppTools.Native;

/// <summary>
/// RegisterHotKey modifiers (Win32 MOD_* values), passed to Windows unchanged.
/// </summary>
[Flags]
public enum HotkeyFlags : uint
{
    None     = 0x0000,
    Alt      = 0x0001,
    Control  = 0x0002,
    Shift    = 0x0004,
    Windows  = 0x0008,
    NoRepeat = 0x4000
}
