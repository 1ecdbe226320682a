namespace WinAppTools.HotKey.WindowKey;

/// <summary>
/// One entry of <see cref="WindowHotkeyManager"/>: the handler and how it is called.
/// </summary>
internal class WindowHotkeyInfo
{
    // Also call the handler for auto-repeats of a held key.
    public bool IsRepeat { get; set; }

    public WindowHotkeyManager.WindowHotkeyHandler Handler { get; set; }

    // Passed back to the handler unchanged.
    public object ExtArgs { get; set; }
}
