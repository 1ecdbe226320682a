/*
 * Shutdown watchdog. Start arms a deadline when the main control begins disposing; Cancel, from
 * the clean process exit, disarms it. If the deadline passes first, the guard records the close
 * phase it hung in (ExitMarker forced phase, StartupMarker closing, closetimeout.txt), runs
 * createdump into closetimeout.dmp, tracks the timeout and ends the process. The record stays
 * pending (closetimeout.pending) until the next launch consumes it with TryConsume.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Visualizer.Helpers;

public static class CloseTimeoutGuard
{
    public const string RecordFileName = "closetimeout.txt";
    public const string PendingFileName = "closetimeout.pending";
    public const string DumpFileName = "closetimeout.dmp";
    public const int TimeoutMs = 10_000;

    private static readonly object gate = new();
    private static Timer? timer;
    private static bool isFired;
    private static bool isCancelled;
    private static readonly Stopwatch elapsed = new();
    private static InsightTracer? tracer;
    private static uint? uiThreadId;

    /// <summary>Set by TryConsume from the previous run's record.</summary>
    public static string LastPhase { get; private set; } = "Unknown";
    public static string LastDumpWrite { get; private set; } = "none";
    /// <summary>OS id of the thread that started the guard (the UI thread), the focus of the dump analysis.</summary>
    public static uint? LastUiThreadId { get; private set; }

    [DllImport("kernel32.dll", ExactSpelling = true)]
    private static extern uint GetCurrentThreadId();

    /// <summary>Arms the deadline once; later calls do nothing.</summary>
    public static void Start(InsightTracer? tracer)
    {
        lock (gate)
        {
            if (timer is not null || isFired || isCancelled) return;
            CloseTimeoutGuard.tracer = tracer;
            uiThreadId = OperatingSystem.IsWindows() ? GetCurrentThreadId() : null;
            elapsed.Restart();
            timer = new Timer(_ => OnTimeout(), null, TimeoutMs, Timeout.Infinite);
        }
    }

    /// <summary>Disarms the guard. False when it has already fired (its record and dump may still be in progress).</summary>
    public static bool Cancel()
    {
        lock (gate)
        {
            if (isFired) return false;
            isCancelled = true;
            timer?.Dispose();
            timer = null;
            return true;
        }
    }

    private static void OnTimeout()
    {
        if (!Fire(PathHelper.UserRuntimeFolder)) return;
        Process.GetCurrentProcess().Kill();
    }

    /// <summary>Records the hung close; false when cancelled or already fired.</summary>
    internal static bool Fire(string runtimeFolder)
    {
        lock (gate)
        {
            if (isCancelled || isFired) return false;
            isFired = true;
        }

        var phase = ExitMarker.CurrentPhase ?? "Unknown";
        try
        {
            ExitMarker.WriteForcedExit(phase);
            StartupMarker.WriteClosing();
            var record = Path.Combine(runtimeFolder, RecordFileName);
            WriteRecord(record, phase, "none");
            File.WriteAllText(Path.Combine(runtimeFolder, PendingFileName), string.Empty);
            WriteRecord(record, phase, WriteDump(Path.Combine(runtimeFolder, DumpFileName)));
            tracer?.TrackCloseTimeout(phase, elapsed.ElapsedMilliseconds, StartupMarker.CurrentMarker ?? "None");
            tracer?.FlushAsync().Wait();
        }
        catch (Exception ex)
        {
            AppDiagnostics.Report(nameof(CloseTimeoutGuard), ex, "Fire " + phase);
        }
        return true;
    }

    private static unsafe string WriteDump(string dumpPath)
    {
        var request = CreateDumpLauncher.Create(dumpPath);
        if (request == null) return CreateDumpLauncher.Unavailable;
        CreateDumpLauncher.Launch(request);
        return CreateDumpLauncher.Describe(request);
    }

    private static void WriteRecord(string path, string phase, string dumpWrite)
    {
        File.WriteAllLines(path, [phase, dumpWrite, uiThreadId?.ToString() ?? string.Empty, DateTime.UtcNow.ToString("o")]);
    }

    /// <summary>Reads a close timeout a previous run left, once; the record itself stays for the error report.</summary>
    public static bool TryConsume(string runtimeFolder)
    {
        try
        {
            var pending = Path.Combine(runtimeFolder, PendingFileName);
            if (!File.Exists(pending)) return false;
            File.Delete(pending);
            var lines = File.ReadAllLines(Path.Combine(runtimeFolder, RecordFileName));
            LastPhase = string.IsNullOrWhiteSpace(lines.ElementAtOrDefault(0)) ? "Unknown" : lines[0];
            LastDumpWrite = string.IsNullOrWhiteSpace(lines.ElementAtOrDefault(1)) ? "none" : lines[1];
            LastUiThreadId = uint.TryParse(lines.ElementAtOrDefault(2), out var id) ? id : null;
            return true;
        }
        catch (Exception ex)
        {
            AppDiagnostics.Report(nameof(CloseTimeoutGuard), ex, "TryConsume");
            return false;
        }
    }
}
