using Visualizer.Settings;
using WinAppTools.AutoUpdate;
using WinAppTools.Helper;

namespace Visualizer.Helpers;

/// <summary>
/// The app's hold on the updater: an unpackaged build gets the shared <see cref="AutoUpdater"/>
/// working under the given folder (its leftover downloads are cleared on start); a packaged build
/// is updated by its store and gets none. The version source is the VISUALIZER_UPDATE_URL setting
/// (this machine when unset).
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
}
