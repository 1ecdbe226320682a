/*
 * A single key cap whose caption is held in the KeyText dependency property; Hotkey creates one of
 * these for each modifier and sets its text.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace Visualizer.Controls.Dialog.SettingPages.HotkeyControl;

public sealed partial class KeyVisual : UserControl
{
    public new static readonly DependencyProperty KeyTextProperty =
        DependencyProperty.Register(nameof(KeyText), typeof(string), typeof(KeyVisual),
            new PropertyMetadata(null));

    public new string KeyText
    {
        get => (string)GetValue(KeyTextProperty);
        set => SetValue(KeyTextProperty, value);
    }

    public KeyVisual()
    {
        InitializeComponent();
    }
}
