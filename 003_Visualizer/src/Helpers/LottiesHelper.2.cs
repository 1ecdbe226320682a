/*
 * Loads three Lottie animations from asset paths into static properties for the rest of the app to
 * use. The loads run one after another, and each file is copied fully into memory before being
 * passed to a LottieVisualSource. Any failure is logged, which leaves that property and the ones
 * after it unset.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using CommunityToolkit.WinUI.Lottie;
using Visualizer.Resources;

namespace Visualizer.Helpers;
public static class LottiesHelper
{
    private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

    #region Lottie Properties
    public static LottieVisualSource AniLoading { get; private set; }
    public static LottieVisualSource AniFocusing { get; private set; }
    public static LottieVisualSource AniFocusDone { get; private set; }

    #endregion

    public static async Task InitAllLottieSourceAsync()
    {
        try
        {
            Logger.Info("Start to load lottie resource");
            AniLoading = await GetLottieVisualSourceAsync(AssetsUri.AniLoading);
            AniFocusing = await GetLottieVisualSourceAsync(AssetsUri.Focusing);
            AniFocusDone = await GetLottieVisualSourceAsync(AssetsUri.FocusDone);
        }
        catch (Exception ex)
        {
            Logger.Error(ex);
        }
    }

    /// <summary>
    /// Both streams are disposed in the finally block, whether loading succeeds or throws.
    /// </summary>
    private static async Task<LottieVisualSource> GetLottieVisualSourceAsync(string path)
    {
        FileStream fileStream = null;
        MemoryStream memory = null;
        try
        {
            fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
            memory = new MemoryStream();
            await fileStream.CopyToAsync(memory);
            // CopyToAsync leaves the memory stream at its end, so it must be rewound before the
            // Lottie parser reads it.
            memory.Seek(0, SeekOrigin.Begin);
            Logger.Debug("Load Lottie Object Start=> " + path);
            var newSource = new LottieVisualSource();
            await newSource.SetSourceAsync(memory.AsInputStream());
            Logger.Debug("Load Lottie Object End => " + path);
            return newSource;
        }
        finally
        {
            if (memory != null)
                await memory.DisposeAsync();
            if (fileStream != null)
                await fileStream.DisposeAsync();
        }
    }
}
