namespace WinAppTools.Native;

public static class NativeValues
{
    // Posted to the window that registered a hotkey; wParam is the hotkey id.
    public const int WM_HOTKEY = 0x0312;

    // Last message a window receives; a subclass is removed here.
    public const int WM_NCDESTROY = 0x0082;

    // Thread keyboard hook: wParam is the virtual-key code, lParam the keystroke flags.
    public const int WH_KEYBOARD = 2;

    public const int ERROR_INSUFFICIENT_BUFFER = 122;
    public const int APPMODEL_ERROR_NO_PACKAGE = 15700;
}
