// Stands in for CommunityToolkit.WinUI.Converters.BoolToObjectConverter (package CommunityToolkit.WinUI.Converters,
// not served here): true gives TrueValue, anything else FalseValue; back, a value equal to TrueValue gives true.
using Microsoft.UI.Xaml.Data;

namespace CommunityToolkit.WinUI.Converters;

public partial class BoolToObjectConverter : IValueConverter
{
    public object? TrueValue { get; set; }

    public object? FalseValue { get; set; }

    public object? Convert(object value, Type targetType, object parameter, string language) =>
        value is true ? TrueValue : FalseValue;

    public object ConvertBack(object value, Type targetType, object parameter, string language) =>
        Equals(value, TrueValue);
}
