// Stands in for CommunityToolkit.WinUI.Converters.EmptyStringToObjectConverter (package CommunityToolkit.WinUI.Converters,
// not served here): a null or empty string gives EmptyValue, anything else NotEmptyValue.
namespace CommunityToolkit.WinUI.Converters;

public partial class EmptyStringToObjectConverter : EmptyObjectToObjectConverter
{
    protected override bool CheckValueIsEmpty(object? value) => value is null or string { Length: 0 };
}
