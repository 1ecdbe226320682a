// Stands in for CommunityToolkit.WinUI.Converters.EmptyObjectToObjectConverter (package CommunityToolkit.WinUI.Converters,
// not served here): null gives EmptyValue, any other value NotEmptyValue.
using Microsoft.UI.Xaml.Data;

namespace CommunityToolkit.WinUI.Converters;

public partial class EmptyObjectToObjectConverter : IValueConverter
{
    public object? NotEmptyValue { get; set; }

    public object? EmptyValue { get; set; }

    public object? Convert(object value, Type targetType, object parameter, string language) =>
        CheckValueIsEmpty(value) ? EmptyValue : NotEmptyValue;

    public object ConvertBack(object value, Type targetType, object parameter, string language) =>
        throw new NotSupportedException();

    protected virtual bool CheckValueIsEmpty(object? value) => value == null;
}
