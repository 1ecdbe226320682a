// Stands in for CommunityToolkit.WinUI.Controls.DockPanel (package CommunityToolkit.WinUI.Controls.DockPanel, not
// served here): each child is docked, in order, to a side of the space the children before it left (Left when
// none is set); the last child fills what remains.
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Windows.Foundation;

namespace CommunityToolkit.WinUI.Controls;

public enum Dock
{
    Left,
    Top,
    Right,
    Bottom,
}

public partial class DockPanel : Panel
{
    public static readonly DependencyProperty DockProperty =
        DependencyProperty.RegisterAttached("Dock", typeof(Dock), typeof(DockPanel), new PropertyMetadata(Dock.Left, OnDockChanged));

    public static Dock GetDock(FrameworkElement element) => (Dock)element.GetValue(DockProperty);

    public static void SetDock(FrameworkElement element, Dock value) => element.SetValue(DockProperty, value);

    private static void OnDockChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is FrameworkElement { Parent: DockPanel panel })
            panel.InvalidateMeasure();
    }

    protected override Size MeasureOverride(Size availableSize)
    {
        double usedWidth = 0, usedHeight = 0, width = 0, height = 0;
        foreach (var child in Children)
        {
            child.Measure(new Size(Math.Max(0, availableSize.Width - usedWidth), Math.Max(0, availableSize.Height - usedHeight)));
            var size = child.DesiredSize;
            switch (child is FrameworkElement element ? GetDock(element) : Dock.Left)
            {
                case Dock.Left:
                case Dock.Right:
                    height = Math.Max(height, usedHeight + size.Height);
                    usedWidth += size.Width;
                    break;
                default:
                    width = Math.Max(width, usedWidth + size.Width);
                    usedHeight += size.Height;
                    break;
            }
        }

        return new Size(Math.Max(width, usedWidth), Math.Max(height, usedHeight));
    }

    protected override Size ArrangeOverride(Size finalSize)
    {
        double left = 0, top = 0, right = 0, bottom = 0;
        var last = Children.Count - 1;
        for (var i = 0; i <= last; i++)
        {
            var child = Children[i];
            var size = child.DesiredSize;
            var rest = new Rect(left, top, Math.Max(0, finalSize.Width - left - right), Math.Max(0, finalSize.Height - top - bottom));
            // The last child always takes all the space that is left; this stub has no
            // LastChildFill or Padding, unlike the toolkit's DockPanel, where LastChildFill can be
            // turned off and Padding insets the children.
            if (i == last)
            {
                child.Arrange(rest);
                break;
            }

            switch (child is FrameworkElement element ? GetDock(element) : Dock.Left)
            {
                case Dock.Left:
                    child.Arrange(new Rect(rest.X, rest.Y, Math.Min(size.Width, rest.Width), rest.Height));
                    left += Math.Min(size.Width, rest.Width);
                    break;
                case Dock.Right:
                    child.Arrange(new Rect(rest.X + Math.Max(0, rest.Width - size.Width), rest.Y, Math.Min(size.Width, rest.Width), rest.Height));
                    right += Math.Min(size.Width, rest.Width);
                    break;
                case Dock.Top:
                    child.Arrange(new Rect(rest.X, rest.Y, rest.Width, Math.Min(size.Height, rest.Height)));
                    top += Math.Min(size.Height, rest.Height);
                    break;
                case Dock.Bottom:
                    child.Arrange(new Rect(rest.X, rest.Y + Math.Max(0, rest.Height - size.Height), rest.Width, Math.Min(size.Height, rest.Height)));
                    bottom += Math.Min(size.Height, rest.Height);
                    break;
            }
        }

        return finalSize;
    }
}
