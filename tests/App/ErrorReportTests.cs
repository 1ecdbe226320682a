/*
 * Builds an error report zip from a user folder tree seeded with a config file, a camera config, a
 * live log, several dated log archives and a close-timeout record, then checks which entries land
 * in the zip and under which paths. The shipped NLog.config is loaded first with a tiny archive
 * threshold, so real logging produces today's archive. The test is in the AppState collection
 * because it writes into the process-wide user folders.
 */
using System.IO.Compression;
using NLog;
using NLog.Config;
using NLog.Targets;
using Visualizer.Helpers;

namespace Visualizer.Tests.App;

[Collection("AppState")]
public class ErrorReportTests
{
    [Fact]
    public void ReportZip_PacksConfigsLogsNewestArchivesAndFaultFiles()
    {
        // Touching Root redirects the user folders to the temp tree before any PathHelper path is
        // read.
        _ = UserFolders.Root;
        // The shipped logging, archiving past 100 bytes instead of 10 MB, writes today's zipped archive.
        using (var factory = new LogFactory())
        {
            factory.Configuration = new XmlLoggingConfiguration(Path.Combine(AppContext.BaseDirectory, "NLog.config"), factory);
            factory.Configuration.Variables["logDir"] = PathHelper.LoggerFolder;
            ((FileTarget)factory.Configuration.FindTargetByName("all")).ArchiveAboveSize = 100;
            // The first 100-character message pushes the file past the threshold, so the next
            // write archives it into today's zip; disposing the factory flushes and closes the
            // targets.
            factory.GetLogger("Visualizer.Test").Info(new string('a', 100));
            factory.GetLogger("Visualizer.Test").Info("second");
        }
        var today = $"{DateTime.Now:yyyyMMdd} - All.zip";
        File.WriteAllText(PathHelper.UserConfigFile, "{}");
        File.WriteAllText(Path.Combine(PathHelper.CamConfigFolder, "Cam 1.json"), "{}");
        File.WriteAllText(Path.Combine(PathHelper.LoggerFolder, "All.log"), "log");
        var archives = Directory.CreateDirectory(Path.Combine(PathHelper.LoggerFolder, "Archives")).FullName;
        // Four older archives are seeded, but the report keeps today's archive plus only the two
        // newest of them, newest first.
        foreach (var day in new[] { "20260101", "20260102", "20260103", "20260104" })
            File.WriteAllText(Path.Combine(archives, $"{day} - All.zip"), day);
        File.WriteAllText(Path.Combine(PathHelper.UserRuntimeFolder, "closetimeout.txt"), "phase");
        var zipPath = Path.Combine(UserFolders.NewFolder(), ErrorReportHelper.GetDefaultFileName(Guid.Empty) + ".zip");

        ErrorReportHelper.CreateReportZip(zipPath);

        using var zip = ZipFile.OpenRead(zipPath);
        var names = zip.Entries.Select(e => e.FullName).ToList();
        Assert.Contains("config.json", names);
        Assert.Contains("CamConfigs/Cam 1.json", names);
        Assert.Contains("Logs/All.log", names);
        Assert.Contains("closetimeout.txt", names);
        // The BelreLix log must not appear in the report.
        Assert.DoesNotContain("Logs/BelreLix.log", names);
        Assert.Equal([today, "20260104 - All.zip", "20260103 - All.zip"],
            names.Where(n => n.StartsWith("Logs/Archives/")).Select(Path.GetFileName).ToArray());
        // Today's archive is itself a zip nested inside the report, and its single entry must hold
        // the message that triggered archiving.
        using var archive = new ZipArchive(zip.GetEntry("Logs/Archives/" + today)!.Open());
        Assert.Contains(new string('a', 100), new StreamReader(archive.Entries.Single().Open()).ReadToEnd());
    }
}
