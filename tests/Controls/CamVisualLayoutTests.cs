using Microsoft.UI.Xaml;
using Visualizer.Controls.CamVisual;

namespace Visualizer.Tests.Controls;

/// <summary>
/// The camera menu's place by view mode (the view binds VisualMode through these converters).
/// </summary>
public class CamVisualLayoutTests
{
    [Fact]
    public void MenuStaysAtTheTopInEveryViewMode_AlsoWithoutAMode()
    {
        var converter = new CamVisualMode2MenuVerticalAlignmentConverter();

        foreach (var mode in Enum.GetValues<CamVisualMode>())
            Assert.Equal(VerticalAlignment.Top, converter.Convert(mode, typeof(VerticalAlignment), null, null));
        Assert.Equal(VerticalAlignment.Top, converter.Convert(null, typeof(VerticalAlignment), null, null));
        Assert.Throws<NotSupportedException>(() => converter.ConvertBack(VerticalAlignment.Top, typeof(CamVisualMode), null, null));
    }
}
