using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Visualizer.Languages;
using Visualizer.Settings;
using WinAppTools.AutoUpdate;
using WinAppTools.Helper;

namespace Visualizer.Helpers;

/// <summary>
/// The app's hold on the updater: an unpackaged build gets the shared <see cref="AutoUpdater"/>
/// working under the given folder (its leftover downloads are cleared on start); a packaged build
/// is updated by its store and gets none. The version source is the VISUALIZER_UPDATE_URL setting
/// (this machine when unset). Once the main window is shown it asks the user about a newer version.
/// </summary>
public class AutoUpdateHelper
{
    public const string UpdateUrlSetting = "VISUALIZER_UPDATE_URL";
    private const string DefaultUpdateUrl = "http://127.0.0.1:8080/visualizer/version.json";

    private readonly ICommonConfig config;

    public IAutoUpdater? Updater { get; }

    public AutoUpdateHelper(string workFolder, ICommonConfig config)
    {
        this.config = config;
        if (PackageHelper.IsPackaged) return;
        var url = Environment.GetEnvironmentVariable(UpdateUrlSetting);
        Updater = AutoUpdater.GetSingletonInstance(string.IsNullOrWhiteSpace(url) ? DefaultUpdateUrl : url, workFolder);
    }

    /// <summary>
    /// A version newer than the app's that the user has not set aside (one at or below
    /// MinIgnoreUpdateVersion); null when there is none, the check fails or the build is packaged.
    /// </summary>
    public async Task<VersionTicket?> CheckAsync()
    {
        if (Updater == null) return null;
        var ticket = await Updater.CheckAsync(ProjectHelper.GetVersion());
        if (ticket.ErrorException != null || !ticket.IsHigher) return null;
        if (Version.TryParse(config.MinIgnoreUpdateVersion, out var ignored) && new Version(ticket.Version.Version) <= ignored) return null;
        return ticket;
    }

    /// <summary>
    /// Asks on the main window about a newer version: start downloads it, don't remind sets it
    /// aside, later does nothing. A finished download installs now (then <paramref name="close"/>)
    /// or when the program closes.
    /// </summary>
    public async Task AskAsync(XamlRoot root, Localization locale, Action close)
    {
        var ticket = await CheckAsync();
        if (ticket == null) return;
        var answer = await new ContentDialog
        {
            Content = locale.NewVerMessage,
            PrimaryButtonText = locale.NewVerStart,
            SecondaryButtonText = locale.NewVerNoMore,
            CloseButtonText = locale.NewVerIgnore,
            XamlRoot = root,
        }.ShowAsync();
        if (answer == ContentDialogResult.Secondary) config.MinIgnoreUpdateVersion = ticket.Version.Version;
        if (answer != ContentDialogResult.Primary) return;

        var downloading = new ContentDialog { Title = locale.NewVerDownloadTitle, Content = locale.NewVerDownloadMessage, XamlRoot = root };
        var shown = downloading.ShowAsync();
        var downloaded = await Updater!.DownloadAsync(ticket, null, CancellationToken.None);
        downloading.Hide();
        await shown;
        if (!downloaded)
        {
            await new ContentDialog
            {
                Title = locale.NewVerDownloadTitleFail,
                Content = locale.NewVerDownloadMessageFail,
                CloseButtonText = locale.NewVerIgnore,
                XamlRoot = root,
            }.ShowAsync();
            return;
        }

        var install = await new ContentDialog
        {
            Content = locale.NewVerDownloadCompleteMessage,
            PrimaryButtonText = locale.NewVerDownloadCompleteStartSetup,
            CloseButtonText = locale.NewVerDownloadCompleteDelaySetup,
            XamlRoot = root,
        }.ShowAsync();
        if (install == ContentDialogResult.Primary)
        {
            Updater.Install(ticket);
            close();
        }
        else
        {
            AppDomain.CurrentDomain.ProcessExit += (_, _) => Updater.Install(ticket);
        }
    }
}
