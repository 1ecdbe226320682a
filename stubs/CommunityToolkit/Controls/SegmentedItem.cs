// Stands in for CommunityToolkit.WinUI.Controls.SegmentedItem (package CommunityToolkit.WinUI.Controls.Segmented,
// not served here): one selectable segment of a Segmented.
using Microsoft.UI.Xaml.Controls;

namespace CommunityToolkit.WinUI.Controls;

public partial class SegmentedItem : ListViewItem
{
}
