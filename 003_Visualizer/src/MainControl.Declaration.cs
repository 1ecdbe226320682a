using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Windows.Foundation;
using Visualizer.Controls;

namespace Visualizer
{
    public sealed partial class MainControl:BaseControl
    {
    }
}
