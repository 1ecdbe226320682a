/*
 * Packs the user config, all camera configs, the current logs, the three newest archived logs of
 * each kind, and the native-fault and close-timeout text and dump files into one zip at the given
 * path. A source that doesn't exist is skipped, and one that throws an IOException while copying
 * is reported and its copy abandoned.
 */
using System.IO.Compression;

namespace Visualizer.Helpers;

public static class ErrorReportHelper {
    private const int ArchiveTakeCount = 3;
    private const string ArchiveFolderName = "Archives";
    /// <summary>
    /// Local time to the second, followed by an underscore and the device GUID.
    /// </summary>
    public static string GetDefaultFileName(Guid deviceId) => $"{DateTime.Now:yyyyMMdd_HHmmss}_{deviceId}";

    public static void CreateReportZip(string zipPath) {
        using var stream = new FileStream(zipPath, FileMode.Create, FileAccess.Write, FileShare.None);
        using var zip = new ZipArchive(stream, ZipArchiveMode.Create);
        AddFile(zip, PathHelper.UserConfigFile, Path.GetFileName(PathHelper.UserConfigFile));
        foreach (string camConfig in Directory.EnumerateFiles(PathHelper.CamConfigFolder))
            AddFile(zip, camConfig, "CamConfigs/" + Path.GetFileName(camConfig));
        AddFile(zip, Path.Combine(PathHelper.LoggerFolder, "All.log"), "Logs/All.log");
        AddFile(zip, Path.Combine(PathHelper.LoggerFolder, "BelreLix.log"), "Logs/BelreLix.log");
        string archiveFolder = Path.Combine(PathHelper.LoggerFolder, ArchiveFolderName);
        foreach (string archive in EnumerateLatestArchives(archiveFolder, "* - All.zip").Concat(EnumerateLatestArchives(archiveFolder, "* - BelreLix.zip")))
            AddFile(zip, archive, "Logs/" + ArchiveFolderName + "/" + Path.GetFileName(archive));
        AddFile(zip, Path.Combine(PathHelper.UserRuntimeFolder, "nativefault.txt"), "nativefault.txt");
        AddFile(zip, Path.Combine(PathHelper.UserRuntimeFolder, "nativefault.dmp"), "nativefault.dmp");
        AddFile(zip, Path.Combine(PathHelper.UserRuntimeFolder, "closetimeout.txt"), "closetimeout.txt");
        AddFile(zip, Path.Combine(PathHelper.UserRuntimeFolder, "closetimeout.dmp"), "closetimeout.dmp");
    }

    /// <summary>
    /// Name order stands for age, so the newest archives are those whose names sort last. A missing
    /// folder yields nothing instead of throwing.
    /// </summary>
    static IEnumerable<string> EnumerateLatestArchives(string archiveFolder, string searchPattern) {
        if (!Directory.Exists(archiveFolder)) return Array.Empty<string>();
        return Directory.EnumerateFiles(archiveFolder, searchPattern)
            .OrderByDescending(Path.GetFileName)
            .Take(ArchiveTakeCount);
    }

    static void AddFile(ZipArchive zip, string sourcePath, string entryName) {
        if (!File.Exists(sourcePath)) return;
        try {
            // ReadWrite sharing lets a log that another writer still holds open be copied as it
            // is.
            using var source = new FileStream(sourcePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            using Stream target = zip.CreateEntry(entryName).Open();
            source.CopyTo(target);
        }
        catch (IOException ex) {
            AppDiagnostics.Report("ErrorReportHelper", ex, "pack " + entryName + " into error report");
        }
    }
}
