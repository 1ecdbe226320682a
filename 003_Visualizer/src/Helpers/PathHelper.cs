/*
 * Builds the per-user folder and file paths the app uses, creating most folders on first access.
 * Paths start at UserLocalDataFolder. UserRuntimeFolder appends UserId to it, and camera config
 * files go in its CamConfigs subfolder under names built from a sanitized camera instance name.
 */
using System.Text.RegularExpressions;

namespace Visualizer.Helpers;

public static class PathHelper
{
    /// <summary>
    /// Read on every access of UserRuntimeFolder, so changing it moves every later runtime, camera
    /// config and user config path.
    /// </summary>
    internal static String UserId = "DefaultUser";

    /// <summary>
    /// Matches every character other than letters, digits, space, '#', '(', ')' and '-', so dots
    /// and underscores are replaced too.
    /// </summary>
    private static readonly Regex UnsafeFileNameChars = new(@"[^A-Za-z0-9 #()\-]", RegexOptions.Compiled);

    public static string UserLocalDataFolder
    {
        get
        {
            // Only unpackaged runs add two fixed subfolders to the local application data path.
            if (!WinAppTools.Helper.PackageHelper.IsPackaged)
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Dormetro", "Visualizer");
            }
            return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        }
    }

    public static string UserDesktopFolder
    {
        get { return Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory); }
    }

    public static string UserRuntimeFolder
    {
        get
        {
            var runtimeFolder = Path.Combine(UserLocalDataFolder, UserId);
            // CreateDirectory also creates missing parent folders, and the exists check skips it
            // when the folder is already there.
            if (!Directory.Exists(runtimeFolder)) Directory.CreateDirectory(runtimeFolder);
            return runtimeFolder;
        }
    }

    public static string LoggerFolder
    {
        get
        {
            var loggerFolder = Path.Combine(UserLocalDataFolder, "Logs");
            if (!Directory.Exists(loggerFolder)) Directory.CreateDirectory(loggerFolder);
            return loggerFolder;
        }
    }

    public static string CamConfigFolder
    {
        get
        {
            var camConfigFolder = Path.Combine(UserRuntimeFolder, "CamConfigs");
            if (!Directory.Exists(camConfigFolder)) Directory.CreateDirectory(camConfigFolder);
            return camConfigFolder;
        }
    }

    public static string GetCamConfigPath(BelreLix.BindingContext.CameraContext camContext)
    {
        if (camContext is null)
            throw new ArgumentNullException(nameof(camContext));
        // Throws on a null context, but a null or empty instance name still gives "unknown.json".
        return Path.Combine(CamConfigFolder, $"{SanitizeForFileName(camContext.Camera.InstanceName)}.json");
    }

    public static string GetVisualConfigPath(int visualIndex, BelreLix.BindingContext.CameraContext camContext)
    {
        if (camContext is null)
            throw new ArgumentNullException(nameof(camContext));
        // Example: instance "Cam.A" with index 2 gives "Cam_A_2.json". Instance names that
        // sanitize to the same text map to the same file.
        return Path.Combine(CamConfigFolder, $"{SanitizeForFileName(camContext.Camera.InstanceName)}_{visualIndex}.json");
    }

    private static string SanitizeForFileName(string instanceName)
    {
        if (string.IsNullOrEmpty(instanceName))
            return "unknown";
        // Example: "  Left/Top: 1 " becomes "Left_Top_ 1" after the replace and trim. A name made
        // only of spaces trims to empty and falls back to "unknown".
        var sanitized = UnsafeFileNameChars.Replace(instanceName, "_").Trim();
        return string.IsNullOrEmpty(sanitized) ? "unknown" : sanitized;
    }


    public static string UserConfigFile
    {
        get { return Path.Combine(UserRuntimeFolder, "config.json"); }
    }
}
