using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using Visualizer.Model;

namespace Visualizer.Controls.AppWidget;

/// <summary>
/// Shows a widget message box only while it holds text: a null message, or one with empty text
/// (widgets clear their message that way), collapses it.
/// </summary>
public sealed class AppWidgetMessageVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        return value is AppWidgetMessageModel message && !string.IsNullOrEmpty(message.Text)
            ? Visibility.Visible
            : Visibility.Collapsed;
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotSupportedException();
    }
}
