/*
 * Reports the app version and forwards recent application errors from the Windows Application
 * event log to the tracer. InvokeProjectErrorReport resolves the config and tracer, sends each
 * qualifying entry with any native fault details recorded near the same moment, stores the run
 * time in config as the next lower bound, then flushes.
 */
using Microsoft.Extensions.DependencyInjection;
using NLog;
using System.Diagnostics;
using System.Reflection;
using Visualizer.Settings;
using Windows.ApplicationModel;
using WinAppTools.Helper;

namespace Visualizer.Helpers;

public static class ProjectHelper
{
    public static Version GetVersion()
    {
        if (PackageHelper.IsPackaged)
        {
            var packageVersion = PackageHelper.GetPackageVersion();

            // Maps the four package version parts one to one onto System.Version.
            return new Version(packageVersion.Major, packageVersion.Minor, packageVersion.Build, packageVersion.Revision);
        }

        // Unpackaged runs use the assembly version, and a missing one gives 0.0 instead of null.
        return Assembly.GetExecutingAssembly().GetName().Version ?? new Version();
    }

    public static async Task InvokeProjectErrorReport(IServiceProvider serviceProvider)
    {
        if (serviceProvider is null)
            throw new ArgumentNullException(nameof(serviceProvider));
        var commonConfig = serviceProvider.GetRequiredService<ICommonConfig>();
        var tracer = serviceProvider.GetRequiredService<InsightTracer>();
        if (commonConfig is null || tracer is null)
        {
            LogManager.GetCurrentClassLogger().Error("Null config or tracer for Azure Error Report");
            return;
        }

        var lastReportTime = commonConfig.LastSystemErrorReportTime;
        // Local time, as EventLogEntry.TimeGenerated is. It becomes the stored lower bound once
        // the scan completes.
        var currentTime = DateTime.Now;

        try
        {
            #pragma warning disable CA1416 // Visualizer is a Windows-only WinUI app.
            using var eventLog = new EventLog("Application");
            foreach (EventLogEntry? entry in eventLog.Entries)
            {
                // Keeps error entries whose message contains "Visualizer", no older than seven
                // days and not before the last report. Both bounds are inclusive, so an entry
                // stamped exactly at the previous report time is sent again.
                if (entry is not null
                    && entry.EntryType == EventLogEntryType.Error
                    && entry.Message.Contains(nameof(Visualizer))
                    && !(entry.TimeGenerated < currentTime.AddDays(-7))
                    && !(entry.TimeGenerated < lastReportTime))
                {
                    var probe = NativeFaultProbe.LastFaultTimeUtc;
                    // Compared in UTC. Example: an entry at 10:00:10 and a probe fault at 10:00:35
                    // are 25 s apart and match. At 31 s they do not, and null is passed for all
                    // three details.
                    var matched = probe.HasValue
                        && System.Math.Abs((entry.TimeGenerated.ToUniversalTime() - probe.Value).TotalSeconds) <= 30;
                    tracer.TrackSystemAppErrorEvent(
                        entry,
                        matched ? NativeFaultProbe.LastFaultText : null,
                        matched ? NativeFaultProbe.LastFaultState : null,
                        matched ? NativeFaultProbe.LastFaultLog : null);
                }
            }
            // Stored only after the whole scan succeeds, so an exception while reading the log
            // keeps the old bound and those entries are picked up next time. A flush timeout comes
            // after this line and keeps the new bound.
            commonConfig.LastSystemErrorReportTime = currentTime;
            await tracer.FlushAsync();
            #pragma warning restore CA1416
        }
        catch (OperationCanceledException)
        {
            // Cancellation from the flush is logged at Info level as a timeout, not as an error.
            LogManager.GetCurrentClassLogger().Info("Flush system error report timed out");
        }
        catch (Exception ex)
        {
            LogManager.GetCurrentClassLogger().Error(ex);
        }
    }
}
