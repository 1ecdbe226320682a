/*
 * A ToggleButton subclass that only loads its paired XAML.
 */
using Microsoft.UI.Xaml.Controls.Primitives;

namespace Visualizer.Controls.CustomControl;

public sealed partial class CustomPlateToggle : ToggleButton
{
    public CustomPlateToggle()
    {
        InitializeComponent();
    }
}
