/*
 * Packs an error-report zip from the user config, every camera config, the current logs, the
 * newest archived logs of each kind and the native-fault text and dump. Every source goes through
 * AddFile, which skips missing files and reports IO errors, so one unreadable file does not abort
 * the rest.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace Visualizer.Helpers;

using File = System.IO.File;

public static class ErrorReportHelper
{
    private const int ArchiveTakeCount = 3;
    private const string ArchiveFolderName = "Archives";

    /// <summary>
    /// Local time as yyyyMMdd_HHmmss, an underscore, then the device id.
    /// </summary>
    public static string GetDefaultFileName(Guid deviceId) => $"{DateTime.Now:yyyyMMdd_HHmmss}_{deviceId}";

    public static void CreateReportZip(string zipPath)
    {
        // FileMode.Create replaces any existing zip at that path.
        using var output = new FileStream(zipPath, FileMode.Create, FileAccess.Write, FileShare.None);
        using var zip = new ZipArchive(output, ZipArchiveMode.Create);

        AddFile(zip, PathHelper.UserConfigFile, Path.GetFileName(PathHelper.UserConfigFile));
        foreach (var configPath in Directory.EnumerateFiles(PathHelper.CamConfigFolder))
            AddFile(zip, configPath, "CamConfigs/" + Path.GetFileName(configPath));
        AddFile(zip, Path.Combine(PathHelper.LoggerFolder, "All.log"), "Logs/All.log");
        AddFile(zip, Path.Combine(PathHelper.LoggerFolder, "BelreLix.log"), "Logs/BelreLix.log");

        var archiveFolder = Path.Combine(PathHelper.LoggerFolder, ArchiveFolderName);
        // All-log archives are added before BelreLix archives, with up to three of each.
        foreach (var archivePath in EnumerateLatestArchives(archiveFolder, "* - All.zip")
                     .Concat(EnumerateLatestArchives(archiveFolder, "* - BelreLix.zip")))
            AddFile(zip, archivePath, $"Logs/{ArchiveFolderName}/{Path.GetFileName(archivePath)}");

        AddFile(zip, Path.Combine(PathHelper.UserRuntimeFolder, "nativefault.txt"), "nativefault.txt");
        AddFile(zip, Path.Combine(PathHelper.UserRuntimeFolder, "nativefault.dmp"), "nativefault.dmp");
    }

    private static System.Collections.Generic.IEnumerable<string> EnumerateLatestArchives(string archiveFolder, string searchPattern)
    {
        if (!Directory.Exists(archiveFolder))
            return System.Array.Empty<string>();
        return Directory.EnumerateFiles(archiveFolder, searchPattern)
                        .OrderByDescending(Path.GetFileName)
                        .Take(ArchiveTakeCount);
    }

    private static void AddFile(ZipArchive zip, string sourcePath, string entryName)
    {
        if (!File.Exists(sourcePath)) return;
        try
        {
            // ReadWrite sharing lets files that another writer still holds open be copied.
            using var input = new FileStream(sourcePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            using var entry = zip.CreateEntry(entryName).Open();
            input.CopyTo(entry);
        }
        catch (IOException ex) { AppDiagnostics.Report(nameof(ErrorReportHelper), ex, $"pack {entryName} into error report"); }
    }
}
