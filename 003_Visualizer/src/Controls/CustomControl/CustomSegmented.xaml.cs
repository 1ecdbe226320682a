/*
 * A Segmented control that collapses itself unless ItemsSource holds at least two items. It also
 * turns off tab stops on every descendant Control, both when loaded and when ItemsSource changes.
 * A SelectedItem binding is detached while the base template is applied and then reattached.
 */
using CommunityToolkit.WinUI.Controls;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Media;
using System.Collections;
using System.Linq;

namespace Visualizer.Controls.CustomControl;

public sealed partial class CustomSegmented : Segmented
{
    public CustomSegmented()
    {
        InitializeComponent();
        RegisterPropertyChangedCallback(ItemsSourceProperty, (_, _) =>
        {
            CheckCount();
            DisableTabStopForAllChildren(this);
        });
        Loaded += (_, _) => DisableTabStopForAllChildren(this);
    }

    protected override void OnApplyTemplate()
    {
        var binding = GetBindingExpression(SelectedItemProperty);
        if (binding is null)
        {
            base.OnApplyTemplate();
            return;
        }

        var data = binding.ParentBinding;
        // The same Binding taken from the expression is set again after the base template is
        // applied.
        ClearValue(SelectedItemProperty);
        base.OnApplyTemplate();
        SetBinding(SelectedItemProperty, data);
    }

    private void CheckCount()
    {
        var items = ItemsSource as IEnumerable;
        if (items is null) return;

        // With zero or one item the control is collapsed, and with two or more it is shown. A null
        // ItemsSource, or one that is not an IEnumerable, leaves Visibility as it was.
        Visibility = items.Cast<object>().Count() > 1 ? Visibility.Visible : Visibility.Collapsed;
    }

    private void DisableTabStopForAllChildren(DependencyObject parent)
    {
        if (parent == null)
            return;

        // The walk is depth-first, and it descends through children that are not controls too.
        for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
        {
            var child = VisualTreeHelper.GetChild(parent, i);

            if (child is Control fe)
                fe.IsTabStop = false;

            DisableTabStopForAllChildren(child);
        }
    }
}
