namespace Visualizer.Tests.App;

/// <summary>
/// Points the per-user folders (HOME, XDG_DATA_HOME, hence LocalApplicationData) and NLog's
/// logDir at one temp folder for the whole test run, so no test writes to the real home.
/// </summary>
internal static class UserFolders
{
    private static readonly Lazy<string> root = new(() =>
    {
        var dir = Path.Combine(Path.GetTempPath(), "visualizer-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("HOME", dir);
        // GetFolderPath gives "" for a folder that does not exist.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateDirectory(Path.Combine(dir, "data")).FullName);
        NLog.GlobalDiagnosticsContext.Set("logDir", Path.Combine(dir, "logs"));
        return dir;
    });

    public static string Root => root.Value;

    /// <summary>A fresh empty folder under the temp root.</summary>
    public static string NewFolder()
    {
        var dir = Path.Combine(Root, Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }
}

/// <summary>Tests that share the process-wide markers and folders run one after another.</summary>
[CollectionDefinition("AppState", DisableParallelization = true)]
public sealed class AppStateCollection;
