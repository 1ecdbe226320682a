/*
 * Carries the triggered hotkey's name to its handler, which sets Handled to mark the message as
 * consumed.
 */
using System;

namespace WinAppTools.HotKey.GlobalKey;

public class GlobalHotkeyEventArgs : EventArgs
{
    public string Name { get; }

    public bool Handled { get; set; }

    public GlobalHotkeyEventArgs(string name)
    {
        this.Name = name;
    }
}
