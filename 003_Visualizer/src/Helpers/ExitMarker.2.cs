using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace Visualizer.Helpers;

/// On-disk breadcrumb written while the app closes and consumed on the next launch,
/// so an exit that never finished can be recognised together with the phase it reached.
public static class ExitMarker
{
    public const string ForcedExitPrefix = "ForcedExit:";
    private static readonly object writeLock = new();
    private static string? closingStartedAt;
    private static volatile string? currentPhase;
    private static bool isForced;
    private static bool isEnded;
    private const int ForcedWriteTimeoutMs = 1000;

    private static string MarkerFile => Path.Combine(PathHelper.UserRuntimeFolder, "closing.marker");

    /// Null until the first Write in this process.
    public static string? CurrentPhase => currentPhase;

    /// <summary>
    /// Call at each closing phase. The first call fixes the start time, and later calls only update
    /// the phase.
    /// </summary>
    public static void Write(string phase) => Write(phase, forced: false);

    /// Records a forced exit phase; every later write is ignored. Waits at most
    /// ForcedWriteTimeoutMs for the write lock.
    public static void WriteForcedExit(string phase) => Write(ForcedExitPrefix + phase, forced: true);

    private static void Write(string phase, bool forced)
    {
        var entered = false;
        try
        {
            // A normal write waits without limit. A forced write gives up after a second so a
            // stuck shutdown cannot block exit.
            Monitor.TryEnter(writeLock, forced ? ForcedWriteTimeoutMs : -1, ref entered);
            if (!entered)
            {
                AppDiagnostics.Report(nameof(ExitMarker), new TimeoutException("write lock busy"), $"Write {phase}");
                return;
            }
            // After Delete or a forced write, every later write is ignored, so the marker keeps
            // the forced phase or stays deleted.
            if (isEnded || isForced) return;
            if (forced) isForced = true;
            closingStartedAt ??= DateTime.UtcNow.ToString("o");
            currentPhase = phase;
            // The file has two lines: an ISO 8601 UTC start time, then the phase.
            File.WriteAllText(MarkerFile, closingStartedAt + Environment.NewLine + phase);
        }
        catch (Exception ex) { AppDiagnostics.Report(nameof(ExitMarker), ex, $"Write {phase}"); }
        finally
        {
            if (entered) Monitor.Exit(writeLock);
        }
    }

    /// <summary>
    /// Reads the marker and removes it, so each unfinished exit is reported only once. Returns
    /// false when there is no marker or it cannot be read.
    /// </summary>
    public static bool TryConsume(out string phase, out string startedAt)
    {
        phase = null!;
        startedAt = null!;
        try
        {
            var file = MarkerFile;
            if (!File.Exists(file)) return false;

            var lines = File.ReadAllLines(file);
            File.Delete(file);
            startedAt = lines.ElementAtOrDefault(0) ?? string.Empty;
            // A missing or blank phase line is reported as "Unknown".
            phase = string.IsNullOrWhiteSpace(lines.ElementAtOrDefault(1)) ? "Unknown" : lines[1];
            return true;
        }
        catch (Exception ex)
        {
            AppDiagnostics.Report(nameof(ExitMarker), ex, nameof(TryConsume));
            return false;
        }
    }

    /// Clears the breadcrumb on a clean close; every later write is ignored.
    public static void Delete()
    {
        try
        {
            // Taking the lock orders Delete against in-flight writes, so no write can recreate the
            // file afterwards.
            lock (writeLock)
            {
                isEnded = true;
                File.Delete(MarkerFile);
            }
        }
        catch (Exception ex) { AppDiagnostics.Report(nameof(ExitMarker), ex, nameof(Delete)); }
    }
}
