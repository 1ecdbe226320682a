// Stands in for CommunityToolkit.WinUI.Converters.BoolToVisibilityConverter (package CommunityToolkit.WinUI.Converters,
// not served here): a BoolToObjectConverter that starts as true → Visible, false → Collapsed (both can be set the
// other way round, as a "not visible" converter does).
using Microsoft.UI.Xaml;

namespace CommunityToolkit.WinUI.Converters;

public partial class BoolToVisibilityConverter : BoolToObjectConverter
{
    public BoolToVisibilityConverter()
    {
        TrueValue = Visibility.Visible;
        FalseValue = Visibility.Collapsed;
    }
}
