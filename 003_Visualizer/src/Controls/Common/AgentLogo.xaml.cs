/*
 * Logo control whose button opens a culture-specific web page in the default browser; static
 * helpers map a culture to an SVG logo and link, and only the Korean culture yields either, so
 * other cultures get null.
 */
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media.Imaging;
using Windows.System;
using Visualizer.Resources;

namespace Visualizer.Controls.Common;

public sealed partial class AgentLogo : BaseControl
{
    public AgentLogo()
        => this.InitializeComponent();

    private async void ProxyButton_OnClick(object sender, RoutedEventArgs e)
    {
        var uri = GetAgentUri(Locale.CurrentCulture);

        // For non-Korean cultures no link exists, so the click does nothing.
        if (uri is not null)
        {
            _ = await Launcher.LaunchUriAsync(uri);
        }
    }

    /// <summary>
    /// Created once and shared by every caller of GetAgentImage.
    /// </summary>
    static readonly SvgImageSource SvgAgentKorean = new (new (AssetsUri.AgentLogoKorean));

    public static SvgImageSource? GetAgentImage(
        WinAppTools.MultiLanguage.LocaleCulture culture)
        => culture is WinAppTools.MultiLanguage.LocaleCulture.Korean
            ? SvgAgentKorean
            : null;

    public static Uri? GetAgentUri(
        WinAppTools.MultiLanguage.LocaleCulture culture)
        => culture is WinAppTools.MultiLanguage.LocaleCulture.Korean
            ? new Uri("https://www.partner-agent.example/")
            : null;
}
