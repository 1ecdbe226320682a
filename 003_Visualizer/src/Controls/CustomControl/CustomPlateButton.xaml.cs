/*
 * A Button subclass that only loads its paired XAML in the constructor and adds no behaviour of
 * its own.
 */
using System.Runtime.InteropServices.WindowsRuntime;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using Windows.Foundation;
using Windows.Foundation.Collections;

namespace Visualizer.Controls.CustomControl;

public sealed partial class CustomPlateButton : Button
{
    public CustomPlateButton()
    {
        InitializeComponent();
    }
}
