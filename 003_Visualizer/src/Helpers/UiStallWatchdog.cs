/*
 * Watches the UI thread through StartupMarker's wait counters: a wait (a recorded device call or
 * a marker-lock wait) that lasts past StallThresholdMs is a stall. The stall is written into the
 * startup marker (WriteStall, with the active call flushed), so a launch after a hang sees it, and
 * tracked once when it begins and once when it ends. Stop ends the watch; a stall still open then
 * is reported as ended by the close.
 */
using System.Diagnostics;

namespace Visualizer.Helpers;

public static class UiStallWatchdog
{
    public const int StallThresholdMs = 2000;
    private const int PollMs = 250;

    private static readonly object gate = new();
    private static Timer? timer;
    private static InsightTracer? tracer;
    private static long watchedGeneration = -1;
    private static readonly Stopwatch waitTime = new();
    private static string? stallStage;
    private static string? stallSource;

    public static void Start(InsightTracer? tracer)
    {
        lock (gate)
        {
            if (timer is not null) return;
            UiStallWatchdog.tracer = tracer;
            StartupMarker.UiWaitEnded += OnWaitEnded;
            timer = new Timer(_ => Poll(), null, PollMs, PollMs);
        }
    }

    public static void Stop()
    {
        lock (gate)
        {
            if (timer is null) return;
            timer.Dispose();
            timer = null;
            StartupMarker.UiWaitEnded -= OnWaitEnded;
            EndStall(endedByClose: true);
        }
    }

    private static void Poll()
    {
        lock (gate)
        {
            if (timer is null) return;
            if (!StartupMarker.IsUiThreadWaiting)
            {
                EndStall(endedByClose: false);
                watchedGeneration = -1;
                return;
            }

            var generation = StartupMarker.UiWaitGeneration;
            if (generation != watchedGeneration)
            {
                // A new wait: the previous one (if it was a stall) is over.
                EndStall(endedByClose: false);
                watchedGeneration = generation;
                waitTime.Restart();
                return;
            }

            var stage = StartupMarker.CurrentStage;
            if (stallStage is not null || waitTime.ElapsedMilliseconds < StallThresholdMs || stage is null
                || stage.StartsWith("Stall:", StringComparison.Ordinal))
            {
                return;
            }

            stallStage = stage;
            var marker = StartupMarker.CurrentMarker ?? stage;
            var split = marker.IndexOf('|');
            stallSource = split < 0 ? "MarkerLock" : marker[(split + 1)..];
            StartupMarker.FlushCall();
            StartupMarker.WriteStall(stage);
            Track(ongoing: true, endedByClose: false);
        }
    }

    private static void OnWaitEnded()
    {
        lock (gate)
        {
            EndStall(endedByClose: false);
        }
    }

    private static void EndStall(bool endedByClose)
    {
        if (stallStage is null) return;
        Track(ongoing: false, endedByClose: endedByClose);
        StartupMarker.ClearStall(stallStage);
        stallStage = null;
        stallSource = null;
    }

    private static void Track(bool ongoing, bool endedByClose)
    {
        try
        {
            tracer?.TrackUiStall(stallStage!, stallSource ?? string.Empty, waitTime.ElapsedMilliseconds,
                (long)(DateTime.Now - App.AppStartTime).TotalMilliseconds, endedByClose, ongoing);
        }
        catch (Exception ex)
        {
            AppDiagnostics.Report(nameof(UiStallWatchdog), ex, "Track");
        }
    }
}
