// Stands in for CommunityToolkit.WinUI.Controls.Segmented (package CommunityToolkit.WinUI.Controls.Segmented, not
// served here): a single-selection list whose items sit side by side; its items are SegmentedItem containers.
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Markup;

namespace CommunityToolkit.WinUI.Controls;

public partial class Segmented : ListView
{
    private const string HorizontalPanel =
        "<ItemsPanelTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'>" +
        "<StackPanel Orientation='Horizontal' /></ItemsPanelTemplate>";

    public Segmented()
    {
        SelectionMode = ListViewSelectionMode.Single;
        ItemsPanel = (ItemsPanelTemplate)XamlReader.Load(HorizontalPanel);
    }

    protected override DependencyObject GetContainerForItemOverride() => new SegmentedItem();

    protected override bool IsItemItsOwnContainerOverride(object item) => item is SegmentedItem;
}
