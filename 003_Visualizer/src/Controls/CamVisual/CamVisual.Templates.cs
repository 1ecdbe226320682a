/*
 * Builds the Image glyphs for the zoom and focus repeat buttons. Each asset URI string is turned
 * into an ImageSource through XAML value conversion. Every call returns a new Image, so each
 * button gets its own element.
 */
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media;
using Visualizer.Resources;

namespace Visualizer.Controls.CamVisual;

public sealed partial class CamVisual
{
    // Glyph images shown inside the zoom and focus repeat buttons.
    internal static Image CreateRepeatButtonGlyph(string assetUri) => new()
    {
        Source = (ImageSource)XamlBindingHelper.ConvertValue(typeof(ImageSource), assetUri)
    };

    internal static Image CreateZoomIncGlyph() => CreateRepeatButtonGlyph(AssetsUri.ZoomInc);

    internal static Image CreateZoomDecGlyph() => CreateRepeatButtonGlyph(AssetsUri.ZoomDec);

    internal static Image CreateFocusIncGlyph() => CreateRepeatButtonGlyph(AssetsUri.FocusInc);
}
