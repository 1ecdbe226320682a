/*
 * Shows a hotkey as a row of key caps: the modifier flags become one KeyVisual each inside
 * ModifiersControl, and the main key is shown in KeyControl. The property-changed callbacks do all
 * the rendering, so setting Key or Modifiers updates the visual tree directly. Each part collapses
 * with zero margin when it is empty and otherwise gets a right margin of 5 to space it from the
 * next part. The callbacks run only when a value changes, so the look before any assignment comes
 * from the XAML.
 */
using System.Collections.Generic;
using System.Linq;
using Windows.System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using WinAppTools.HotKey;

namespace Visualizer.Controls.Dialog.SettingPages.HotkeyControl;

public sealed partial class Hotkey : BaseControl
{
    /// <summary>
    /// A change to Key relabels KeyControl, or hides it when the value is NoAssign or not a
    /// CustomVirtualKey.
    /// </summary>
    public new static readonly DependencyProperty KeyProperty =
        DependencyProperty.Register(nameof(Key),
            typeof(CustomVirtualKey), typeof(Hotkey),
            new PropertyMetadata(CustomVirtualKey.NoAssign, (o, args) =>
            {
                if (o is not Hotkey Hotkey) return;
                if (args.NewValue is not CustomVirtualKey key || key == CustomVirtualKey.NoAssign)
                {
                    // A zero margin keeps a hidden key from leaving a gap after the modifiers.
                    Hotkey.KeyControl.Visibility = Visibility.Collapsed;
                    Hotkey.KeyControl.Margin = new Thickness(0);
                    return;
                }
                else
                {
                    Hotkey.KeyControl.Visibility = Visibility.Visible;
                    Hotkey.KeyControl.Margin = new Thickness(0, 0, 5, 0);
                    // The label comes from the lookup below; for example, OemComma shows ",".
                    Hotkey.KeyControl.KeyText = GetCustomVirtualKeyText(key);
                }
            }));
    public CustomVirtualKey Key
    {
        get => (CustomVirtualKey)GetValue(KeyProperty);
        set => SetValue(KeyProperty, value);
    }
    /// <summary>
    /// Each change clears ModifiersControl and rebuilds it, so old captions never remain next to
    /// new ones.
    /// </summary>
    public static readonly DependencyProperty ModifiersProperty =
        DependencyProperty.Register(nameof(Modifiers),
            typeof(VirtualKeyModifiers), typeof(Hotkey),
            new PropertyMetadata(VirtualKeyModifiers.None, (o, args) =>
            {
                if (o is not Hotkey tarKey) return;
                // The callback reads back the just-set property value, which matches args.NewValue
                // here.
                var modifierList = GetVirtualKeyModifierText(tarKey.Modifiers).ToList();
                tarKey.ModifiersControl.Children.Clear();
                modifierList.ForEach(k => tarKey.ModifiersControl.Children.Add(new KeyVisual { KeyText = k }));
                tarKey.ModifiersControl.Visibility = modifierList.Count > 0 ?
                    Visibility.Visible : Visibility.Collapsed;
                tarKey.ModifiersControl.Margin = modifierList.Count > 0 ?
                    new Thickness(0, 0, 5, 0) : new Thickness(0);
            }));
    public VirtualKeyModifiers Modifiers
    {
        get => (VirtualKeyModifiers)GetValue(ModifiersProperty);
        set => SetValue(ModifiersProperty, value);
    }
    public static readonly DependencyProperty DisplayTextProperty =
    DependencyProperty.Register(nameof(DisplayText), typeof(string), typeof(Hotkey),
        new PropertyMetadata(null));

    public new string DisplayText
    {
        get => (string)GetValue(DisplayTextProperty);
        set => SetValue(DisplayTextProperty, value);
    }

    public Hotkey()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Each flag is tested on its own, so combined values list several names in a fixed order of
    /// Ctrl, Alt, Shift, WinKey; for example, Control|Shift gives ["Ctrl", "Shift"], and None gives
    /// an empty list.
    /// </summary>
    private static List<string> GetVirtualKeyModifierText(VirtualKeyModifiers modifier)
    {
        List<string> text = [];
        if (modifier.HasFlag(VirtualKeyModifiers.Control)) text.Add("Ctrl");
        // The Menu flag stands for the Alt key.
        if (modifier.HasFlag(VirtualKeyModifiers.Menu)) text.Add("Alt");
        if (modifier.HasFlag(VirtualKeyModifiers.Shift)) text.Add("Shift");
        if (modifier.HasFlag(VirtualKeyModifiers.Windows)) text.Add("WinKey");
        return text;
    }

    /// <summary>
    /// OEM punctuation and arrow keys map to their printed symbols, and every other value falls
    /// back to its enum member name.
    /// </summary>
    private static string GetCustomVirtualKeyText(CustomVirtualKey key) => key switch
    {
        CustomVirtualKey.Esc => "Esc",
        CustomVirtualKey.OemSemicolon => ";",
        CustomVirtualKey.OemQuestion => "/",
        CustomVirtualKey.OemTilde => "`",
        CustomVirtualKey.OemOpenBrackets => "[",
        CustomVirtualKey.OemPipe => "\\",
        CustomVirtualKey.OemCloseBrackets => "]",
        CustomVirtualKey.OemQuotes => "'",
        CustomVirtualKey.OemComma => ",",
        CustomVirtualKey.OemPeriod => ".",
        CustomVirtualKey.Up => "↑",
        CustomVirtualKey.Down => "↓",
        CustomVirtualKey.Left => "←",
        CustomVirtualKey.Right => "→",
        _ => key.ToString()
    };
}
