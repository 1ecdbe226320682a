namespace WinAppTools.Native;

/// <summary>
/// Keyboard hook callback. With WH_KEYBOARD, wParam is the virtual-key code and lParam holds the
/// repeat count and the previous/transition state bits (30/31).
/// </summary>
public delegate nint LowLevelKeyboardProc(int nCode, nint wParam, nint lParam);
