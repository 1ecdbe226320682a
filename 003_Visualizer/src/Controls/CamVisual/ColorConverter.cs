using Microsoft.UI.Xaml;

namespace Visualizer.Controls.CamVisual;

/// <summary>
/// Colours of the app's look, by the key App.xaml gives them.
/// </summary>
internal static class ColorConverter
{
    /// <summary>
    /// The colour resource of the running app under this key, e.g. "AppBrandColor".
    /// </summary>
    public static Windows.UI.Color GetColor(string colorKey) => (Windows.UI.Color)Application.Current.Resources[colorKey];
}
