using Visualizer.Resources;

namespace Visualizer.Helpers;

/// <summary>
/// Startup checkpoint kept in a marker file. A marker left over on the next launch shows that the
/// previous launch did not end cleanly, together with the stage and call active at that time.
/// </summary>
public static class StartupMarker
{
    /// <summary>
    /// The marker file stays "timestamp line, then stage|hook". TryConsume reads line two as the
    /// stage, hook included.
    /// </summary>
    private static readonly object writeLock = new();
    private const string StallPrefix = "Stall:";
    private const string ClosingStage = "Closing";
    /// <summary>
    /// Once closing, only closing stages are written, so a late startup stage cannot hide a crash
    /// during shutdown.
    /// </summary>
    private static bool isClosing;
    /// <summary>
    /// Set by Delete; after a clean end nothing may write the marker again.
    /// </summary>
    private static bool isEnded;
    private static volatile string? currentStage;
    private static DateTime stageAt;
    private static volatile string? currentHook;
    private static DateTime hookSince;
    private static int hookDepth;
    private static int lockWaitDepth;
    private static long waitGeneration;
    private static string? persistedHook;

    private static string MarkerFile => Path.Combine(PathHelper.UserRuntimeFolder, "startup.marker");

    public static string? CurrentStage => currentStage;
    public static string? CurrentMarker => Compose(currentStage, currentHook);
    /// <summary>True while the UI thread is inside a recorded call (<see cref="EnterCall"/>) or waiting for the marker lock.</summary>
    public static bool IsUiThreadWaiting => hookDepth > 0 || lockWaitDepth > 0;
    /// <summary>Incremented when the current outermost wait begins.</summary>
    public static long UiWaitGeneration => waitGeneration;
    public static event Action? UiWaitEnded;

    public static void Write(string stage) => Write(stage, false);

    public static void WriteClosing() => Write(ClosingStage, true);

    private static void Write(string stage, bool enterClosing)
    {
        // The UI thread counts its wait before taking the lock, so a watcher can spot a UI thread
        // blocked on the file write.
        var isUiThread = Environment.CurrentManagedThreadId == App.UiThreadId;
        if (isUiThread)
        {
            // The UI thread marks its wait for the lock here.
            EnterWait();
            lockWaitDepth++;
        }

        try
        {
            lock (writeLock)
            {
                if (isEnded)
                {
                    return;
                }

                if (enterClosing && !isClosing)
                {
                    isClosing = true;
                    // A stall that was current when closing starts is kept in the closing stage,
                    // so it is not lost.
                    if (currentStage?.StartsWith(StallPrefix, StringComparison.Ordinal) == true)
                    {
                        stage = StallPrefix + ClosingStage;
                    }
                }
                else if (isClosing && stage != ClosingStage && stage != StallPrefix + ClosingStage)
                {
                    return;
                }

                currentStage = stage;
                stageAt = DateTime.UtcNow;
                WriteMarker();
            }
        }
        catch (Exception ex)
        {
            AppDiagnostics.Report("StartupMarker", ex, "Write " + stage);
        }
        finally
        {
            // Decremented even when the write returns early or throws, so the wait count always
            // balances.
            if (isUiThread && --lockWaitDepth == 0)
            {
                NotifyWaitEndedIfIdle();
            }
        }
    }

    public static void WriteStall(string stage) => Write(StallPrefix + stage);

    /// <summary>Clears only the matching stall; a closing marker or another stall stays current.</summary>
    public static void ClearStall(string stage)
    {
        // The lock is re-entrant, so the nested Write takes it again on the same thread; the stage
        // check and the rewrite happen as one step.
        lock (writeLock)
        {
            if (currentStage == StallPrefix + stage)
            {
                Write(stage);
            }
            else if (isClosing && currentStage == StallPrefix + ClosingStage)
            {
                Write(ClosingStage);
            }
        }
    }

    /// <summary>UI thread only. Records the current call without writing the marker.</summary>
    public static void EnterCall(string name)
    {
        EnterWait();
        if (++hookDepth != 1)
        {
            return;
        }

        hookSince = DateTime.UtcNow;
        currentHook = name;
    }

    private static void EnterWait()
    {
        // A new generation starts only when the UI thread was idle, so nested waits share one
        // generation.
        if (hookDepth == 0 && lockWaitDepth == 0)
        {
            waitGeneration++;
        }
    }

    /// <summary>
    /// The event is raised only when both call depth and lock-wait depth reach zero.
    /// </summary>
    public static void ExitCall()
    {
        if (--hookDepth != 0)
        {
            return;
        }

        currentHook = null;
        NotifyWaitEndedIfIdle();
    }

    private static void NotifyWaitEndedIfIdle()
    {
        if (hookDepth == 0 && lockWaitDepth == 0)
        {
            UiWaitEnded?.Invoke();
        }
    }

    /// <summary>Persists a hook that changed since the last write.</summary>
    public static void FlushCall()
    {
        try
        {
            lock (writeLock)
            {
                if (isEnded || currentStage is null || currentHook == persistedHook)
                {
                    return;
                }

                WriteMarker();
            }
        }
        catch (Exception ex)
        {
            AppDiagnostics.Report("StartupMarker", ex, "FlushCall");
        }
    }

    /// <summary>Consumes a leftover marker from a previous crash, including the hook active at that crash.</summary>
    public static bool TryConsume(out string stage, out DateTime at)
    {
        stage = null!;
        at = default;
        try
        {
            var path = MarkerFile;
            if (!File.Exists(path))
            {
                return false;
            }

            // Deleted right after reading, so one leftover marker is reported only once. A bad
            // timestamp leaves at as default.
            var tokens = File.ReadAllLines(path);
            File.Delete(path);
            DateTime.TryParse(tokens.ElementAtOrDefault(0), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind, out at);
            stage = string.IsNullOrWhiteSpace(tokens.ElementAtOrDefault(1)) ? "Unknown" : tokens[1];
            return true;
        }
        catch (Exception ex)
        {
            AppDiagnostics.Report("StartupMarker", ex, "TryConsume");
            return false;
        }
    }

    /// <summary>Removes the marker and stops further writes.</summary>
    public static void Delete()
    {
        try
        {
            lock (writeLock)
            {
                // Seal the marker before releasing the lock.
                isEnded = true;
                // isEnded is set before the delete, so no queued Write can recreate the file after
                // it.
                File.Delete(MarkerFile);
            }
        }
        catch (Exception ex)
        {
            AppDiagnostics.Report("StartupMarker", ex, "Delete");
        }
    }

    private static void WriteMarker()
    {
        var hook = currentHook;
        // With a hook active, the stamp is when that call began; otherwise it is when the stage
        // began.
        var timestamp = hook is null ? stageAt : hookSince;
        persistedHook = hook;
        File.WriteAllText(MarkerFile, $"{timestamp:o}{Environment.NewLine}{Compose(currentStage, hook)}");
    }

    private static string? Compose(string? stage, string? hook)
    {
        return hook is null ? stage : stage + "|" + hook;
    }
}
