/*
 * Extension methods that search a XAML visual tree depth-first, one for an element by name and one
 * for the Flyouts attached to Buttons.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using System.Collections.Generic;

namespace Visualizer.Helpers;

public static class XmlHelpers
{
    /// <summary>
    /// Visits each child first and then its subtree. The first element with a matching Name ends
    /// the search: if that element isn't a T, the result is null even when a deeper match exists.
    /// </summary>
    public static T? FindChildByName<T>(this DependencyObject parent, string childName) where T : DependencyObject
    {
        int childrenCount = VisualTreeHelper.GetChildrenCount(parent);

        for (int i = 0; i < childrenCount; i++)
        {
            var child = VisualTreeHelper.GetChild(parent, i);

            if (child is FrameworkElement element && element.Name == childName)
            {
                return child as T;
            }

            T? foundChild = FindChildByName<T>(child, childName);
            if (foundChild != null) return foundChild;
        }

        return null;
    }

    /// <summary>
    /// A lazy iterator, so the tree is walked only while the caller enumerates.
    /// </summary>
    public static IEnumerable<Flyout> FindAllButtonFlyout(this DependencyObject parent)
    {
        if (parent == null)
        {
            yield break;
        }

        int childrenCount = VisualTreeHelper.GetChildrenCount(parent);

        for (int i = 0; i < childrenCount; i++)
        {
            var child = VisualTreeHelper.GetChild(parent, i);
            if (child == null) continue;

            if (child is Button button && button.Flyout is Flyout buttonFlyout)
            {
                // A button's flyout that is a FlyoutBase other than Flyout is not returned.
                yield return buttonFlyout;
                // 递归扫描 Flyout 内容中的按钮
                foreach (var flyout in buttonFlyout.Content.FindAllButtonFlyout())
                {
                    yield return flyout;
                }
            }

            // 深度遍历子元素
            foreach (var flyout in child.FindAllButtonFlyout())
            {
                yield return flyout;
            }
        }
    }
}
