/*
 * A Slider that is enabled only while Maximum exceeds Minimum, and rechecks whenever either bound
 * changes.
 */
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;

namespace Visualizer.Controls.CustomControl;

public sealed partial class CustomSlider : Slider
{
    public CustomSlider()
    {
        InitializeComponent();
        RegisterPropertyChangedCallback(MaximumProperty, (_, _) => CheckIsEnabled());
        RegisterPropertyChangedCallback(MinimumProperty, (_, _) => CheckIsEnabled());
        CheckIsEnabled();
    }

    private void CheckIsEnabled()
    {
        // Equal bounds, such as 5 and 5, or inverted bounds disable it. This overwrites any
        // IsEnabled value set from outside.
        IsEnabled = Maximum > Minimum;
    }
}
