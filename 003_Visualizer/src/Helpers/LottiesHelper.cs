/*
 * Loads three Lottie animations from asset files into static properties, one after another, at
 * startup. Each file is read fully into memory and handed to a new LottieVisualSource. A property
 * stays null until its load finishes.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using CommunityToolkit.WinUI.Lottie;
using NLog;
using Visualizer.Resources;

namespace Visualizer.Helpers;

public static class LottiesHelper
{
    public static LottieVisualSource? AniLoading { get; private set; }
    public static LottieVisualSource? AniFocusing { get; private set; }
    public static LottieVisualSource? AniFocusDone { get; private set; }

    public static async Task InitAllLottieSourceAsync()
    {
        // Any failure is logged and swallowed, so the loads after the failing one are skipped and
        // their properties stay null.
        try
        {
            Logger.Log(LogLevel.Info, "Start to load lottie resource");
            AniLoading = await GetLottieVisualSourceAsync(AssetsUri.AniLoading);
            AniFocusing = await GetLottieVisualSourceAsync(AssetsUri.Focusing);
            AniFocusDone = await GetLottieVisualSourceAsync(AssetsUri.FocusDone);
        }
        catch (Exception ex)
        {
            Logger.Error(ex);
        }
    }

    private static async Task<LottieVisualSource?> GetLottieVisualSourceAsync(string path)
    {
        await using var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        await using var fmStream = new MemoryStream();
        await fs.CopyToAsync(fmStream);
        // CopyToAsync leaves the position at the end, and rewinding lets SetSourceAsync read the
        // whole file.
        fmStream.Seek(0, SeekOrigin.Begin);
        Logger.Debug("Load Lottie Object Start=> " + path);
        var lottie = new LottieVisualSource();
        await lottie.SetSourceAsync(fmStream.AsInputStream());
        Logger.Debug("Load Lottie Object End => " + path);
        return lottie;
    }

    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
}
