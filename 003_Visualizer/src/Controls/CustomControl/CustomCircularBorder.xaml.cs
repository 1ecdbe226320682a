/*
 * A user control that rounds the ends of a border named MainBorder and, when IsCircle is set,
 * forces itself square so the rounding becomes a circle. The ContentProperty attribute sends XAML
 * child content into MainContent. CheckCircular does all the shaping. It runs at construction,
 * whenever ActualWidth changes and on every SizeChanged event.
 */
using System.Runtime.InteropServices.WindowsRuntime;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using Windows.Foundation;
using Windows.Foundation.Collections;

namespace Visualizer.Controls.CustomControl;

[ContentProperty(Name = nameof(MainContent))]
public sealed partial class CustomCircularBorder : UserControl
{
    public object MainContent
    {
        get => GetValue(MainContentProperty);
        set => SetValue(MainContentProperty, value);
    }

    public static DependencyProperty MainContentProperty = DependencyProperty.Register(nameof(MainContent), typeof(object), typeof(CustomCircularBorder), null);

    public bool IsCircle
    {
        get { return (bool)GetValue(IsCircleProperty); }
        set { SetValue(IsCircleProperty, value); }
    }

    public static DependencyProperty IsCircleProperty = DependencyProperty.Register(nameof(IsCircle), typeof(bool), typeof(CustomCircularBorder), new PropertyMetadata(false));

    public Orientation Orientation
    {
        get { return (Orientation)GetValue(OrientationProperty); }
        set { SetValue(OrientationProperty, value); }
    }

    public static DependencyProperty OrientationProperty = DependencyProperty.Register(nameof(Orientation), typeof(Orientation), typeof(CustomCircularBorder), new PropertyMetadata(Orientation.Vertical));

    public CustomCircularBorder()
    {
        InitializeComponent();
        // Both hooks lead to the same check. Running it twice for one resize is harmless, because
        // the result depends only on the current size.
        RegisterPropertyChangedCallback(ActualWidthProperty, (_, _) => CheckCircular());
        SizeChanged += CustomCircularBorder_SizeChanged;

        CheckCircular();
    }

    private void CustomCircularBorder_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        CheckCircular();
    }

    private void CheckCircular()
    {
        // The radius is half the side that runs across the orientation, which gives fully rounded
        // ends. For example, a vertical control 40 wide gets a radius of 20. A zero size, as
        // before the first layout pass, leaves the radius unchanged.
        if (ActualWidth > 0 && Orientation == Orientation.Vertical)
            MainBorder.CornerRadius = new CornerRadius(ActualWidth / 2);
        else if (ActualHeight > 0 && Orientation == Orientation.Horizontal)
            MainBorder.CornerRadius = new CornerRadius(ActualHeight / 2);

        if (!IsCircle) return;

        // The shorter side is raised to match the longer one. For example, 40 by 30 sets Height to
        // 40. This triggers another resize and check, which then changes nothing because the sides
        // are equal.
        if (ActualWidth > 0 && ActualWidth > ActualHeight)
            Height = ActualWidth;
        else if (ActualHeight > 0 && ActualHeight > ActualWidth)
            Width = ActualHeight;
    }
}
