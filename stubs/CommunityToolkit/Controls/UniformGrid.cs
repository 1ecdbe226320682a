// Stands in for CommunityToolkit.WinUI.Controls.UniformGrid (package CommunityToolkit.WinUI.Controls.Primitives, not
// served here). CamVisual fills it with equal star rows and columns itself, so a Grid does the layout.
using Microsoft.UI.Xaml.Controls;

namespace CommunityToolkit.WinUI.Controls;

public partial class UniformGrid : Grid
{
}
