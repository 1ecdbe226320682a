// Stands in for CommunityToolkit.WinUI.Controls.CaseCollection (package CommunityToolkit.WinUI.Controls.Primitives,
// not served here): the Cases of a SwitchPresenter.
using Microsoft.UI.Xaml;

namespace CommunityToolkit.WinUI.Controls;

public partial class CaseCollection : DependencyObjectCollection
{
}
