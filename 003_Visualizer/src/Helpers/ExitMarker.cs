/*
 * Keeps the current shutdown phase in a marker file so a later launch can read where a close
 * stopped. The first line holds the UTC time of the first write and the second the latest phase.
 * Writes and Delete share writeLock. Once Delete has run or a forced-exit phase is written,
 * further writes are ignored, so a forced phase stays the last one recorded.
 */
namespace Visualizer.Helpers;

public static class ExitMarker {
    public const string ForcedExitPrefix = "ForcedExit:";
    private static readonly object writeLock = new();
    private static string? closingStartedAt;
    /// <summary>
    /// Volatile so CurrentPhase can be read from any thread without taking the lock.
    /// </summary>
    private static volatile string? currentPhase;
    private static bool isForced; // 强制路径只写一次
    private static bool isEnded;
    private const int ForcedWriteTimeoutMs = 1000;
    static string MarkerFile => Path.Combine(PathHelper.UserRuntimeFolder, "closing.marker");

    public static string? CurrentPhase => currentPhase;

    public static void Write(string phase) => Write(phase, false);
    public static void WriteForcedExit(string phase) => Write(ForcedExitPrefix + phase, true);

    // 有界 TryEnter 置于首行：正常序中群声已竭而 watcher 不归位，
    // 无此则死线预留终点前的二度调用在锁处停驻，只余安静的底线兜底
    static void Write(string phase, bool enterForced) {
        bool entered = false;
        try {
            // Normal writes wait as long as needed for the lock. A forced write waits at most 1000
            // ms, then reports a timeout and writes nothing.
            System.Threading.Monitor.TryEnter(writeLock, enterForced ? ForcedWriteTimeoutMs : Timeout.Infinite, ref entered);
            if (!entered) {
                AppDiagnostics.Report("ExitMarker", new TimeoutException("write lock busy"), "Write " + phase);
                return;
            }
            if (isEnded || isForced) return;
            if (enterForced) isForced = true;
            // The start time is fixed by the first write and then repeated unchanged on every
            // later write, in round-trip ISO 8601.
            closingStartedAt ??= DateTime.UtcNow.ToString("o");
            currentPhase = phase;
            File.WriteAllText(MarkerFile, closingStartedAt + Environment.NewLine + phase);
        }
        catch (Exception ex) {
            AppDiagnostics.Report("ExitMarker", ex, "Write " + phase);
        }
        finally { if (entered) System.Threading.Monitor.Exit(writeLock); }
    }

    public static bool TryConsume(out string? phase, out string? startedAt) {
        phase = null;
        startedAt = null;
        try {
            string path = MarkerFile;
            if (!File.Exists(path)) return false;
            string[] lines = File.ReadAllLines(path);
            // The file is deleted right after reading, so each marker is consumed once. A missing
            // first line gives an empty start time, and a blank second line gives "Unknown".
            File.Delete(path);
            startedAt = lines.ElementAtOrDefault(0) ?? string.Empty;
            phase = string.IsNullOrWhiteSpace(lines.ElementAtOrDefault(1)) ? "Unknown" : lines[1];
            return true;
        }
        catch (Exception ex) {
            AppDiagnostics.Report("ExitMarker", ex, "TryConsume");
            return false;
        }
    }

    public static void Delete() {
        try {
            // 标记序异步化后另一写手（死线定时器）与删除来自不同线程：先钳制而后去文件
            lock (writeLock) {
                isEnded = true;
                File.Delete(MarkerFile);
            }
        }
        catch (Exception ex) {
            AppDiagnostics.Report("ExitMarker", ex, "Delete");
        }
    }
}
