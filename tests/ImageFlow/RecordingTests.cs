/*
 * Tests the recording stages: SuspendTicker adding up closed pauses, Recorder reporting failures
 * through its events and turning itself off, FileRecorder scaling time and dropping out-of-order
 * frames, TimeLapser stamping shots back to back, and Snapshoter keeping the newest frame. Frames
 * come from Frames.Solid over one shared NativeBufferPool. The FileRecorder and TimeLapser tests
 * write on a thread set to MTA before it starts. Every test that needs Windows is marked with
 * WindowsFact, so it is reported as skipped elsewhere.
 */
using BelreLix.ImageFlow;
using BelreLix.ImageFlow.Flow;
using BelreLix.ImageFlow.Helper;
using BelreLix.ImageFlow.WMF;

namespace Visualizer.Tests.ImageFlow;

/// <summary>A fact that reports itself skipped off Windows (GDI+ bitmaps, COM apartments).</summary>
public sealed class WindowsFactAttribute : FactAttribute
{
    /// <summary>
    /// Off Windows, Skip gets the reason, so xUnit reports the test as skipped; on Windows Skip is
    /// left unset and the test runs.
    /// </summary>
    public WindowsFactAttribute(string reason)
    {
        if (!OperatingSystem.IsWindows()) Skip = reason;
    }
}

public class RecordingTests
{
    /// <summary>
    /// 16L &lt;&lt; 20 is 16 MiB, far more than the 128-byte 8 × 4 BGRA frames these tests rent.
    /// </summary>
    private readonly NativeBufferPool pool = new(16L << 20);

    [Fact]
    public void SuspendTimeSumsClosedPauses()
    {
        var ticker = new SuspendTicker();
        var t0 = new DateTime(2026, 1, 1, 12, 0, 0);
        ticker.AddStartTime(t0);
        Assert.True(ticker.IsSuspend());
        // While a pause is open, both reading the duration and opening a second pause throw.
        Assert.Throws<InvalidOperationException>(() => ticker.GetDuration());
        Assert.Throws<InvalidOperationException>(() => ticker.AddStartTime(t0.AddSeconds(1)));
        ticker.AddEndTime(t0.AddSeconds(2));
        ticker.AddStartTime(t0.AddSeconds(5));
        ticker.AddEndTime(t0.AddSeconds(6));

        Assert.False(ticker.IsSuspend());
        // The closed pauses are 2 s (0 to 2) and 1 s (5 to 6), so the sum is 3 s.
        Assert.Equal(TimeSpan.FromSeconds(3), ticker.GetDuration());
        // An end with no open pause throws.
        Assert.Throws<InvalidOperationException>(() => ticker.AddEndTime(t0.AddSeconds(7)));
    }

    [Fact]
    public void RecorderStopsWhenNoVideoIsWritten()
    {
        var folder = Directory.CreateTempSubdirectory().FullName;
        using var recorder = new Recorder(false);
        var failed = new TaskCompletionSource<Recorder.FailureReason>();
        var completed = new TaskCompletionSource<string?>();
        // TrySetResult keeps a repeated event from throwing.
        recorder.OnRecordFailed += r => failed.TrySetResult(r);
        recorder.OnFileCompleted += f => completed.TrySetResult(f);
        recorder.SetRecorder(folder, "clip", 8, 4, 30, 1, FileRecorder.VideoQuality.Normal);

        // Enabling is followed by polling IsEnabled for up to two seconds before any frame is fed.
        recorder.IsEnabled = true;
        // The sink writer is made through the Media Foundation stand-in.
        Assert.True(SpinWait.SpinUntil(() => recorder.IsEnabled, TimeSpan.FromSeconds(2)));
        // With the next write made to stall, one frame is enough to raise OnRecordFailed with
        // WriteStalled, then OnFileCompleted, after which the recorder reads as disabled.
        recorder.SimulateWriteStall();
        recorder.AddFrame(Frames.Solid(pool, 8, 4, 1, 2, 3));

        Assert.True(failed.Task.Wait(TimeSpan.FromSeconds(2)));
        Assert.Equal(Recorder.FailureReason.WriteStalled, failed.Task.Result);
        Assert.True(completed.Task.Wait(TimeSpan.FromSeconds(2)));
        Assert.False(recorder.IsEnabled);
    }

    [Fact]
    public void RecorderReportsAMissingFolder()
    {
        using var recorder = new Recorder(false);
        var failed = new TaskCompletionSource<Recorder.FailureReason>();
        recorder.OnRecordFailed += r => failed.TrySetResult(r);
        // A new GUID under the temp path names a folder that does not exist.
        recorder.SetRecorder(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")), "clip", 8, 4, 30, 1, FileRecorder.VideoQuality.Normal);

        recorder.IsEnabled = true;

        // No frame is added; enabling alone raises the failure.
        Assert.True(failed.Task.Wait(TimeSpan.FromSeconds(2)));
        Assert.Equal(Recorder.FailureReason.OutputFolderUnavailable, failed.Task.Result);
    }

    [WindowsFact("FileRecorder writes only on an MTA thread, and COM apartments exist only on Windows")]
    public void FileRecorderScalesTimesAndSkipsStaleFrames()
    {
        var recorder = new FileRecorder(Directory.CreateTempSubdirectory().FullName, "slow", 8, 4, 30, 2.0, FileRecorder.VideoQuality.Low);
        recorder.InitAsync().Wait();
        var t0 = DateTime.Now;
        // Each frame is stamped the given seconds after t0 and given a duration of 100 ticks.
        FrameData At(double seconds)
        {
            var f = Frames.Solid(pool, 8, 4, 0, 0, 0);
            f.TimeStamp = t0.AddSeconds(seconds);
            f.RewriteDuration(100);
            return f;
        }

        // Only the writer thread adds to the list, and it is read after Join.
        var results = new List<bool>();
        var writer = new Thread(() =>
        {
            results.Add(recorder.WriteVideo(At(0)));
            results.Add(recorder.WriteVideo(At(1)));
            // A frame stamped 0.5 s comes after the 1 s one already written, so it is refused and
            // counted as stale.
            results.Add(recorder.WriteVideo(At(0.5)));
        });
        // The apartment has to be set before Start.
        writer.SetApartmentState(ApartmentState.MTA);
        writer.Start();
        writer.Join();

        Assert.Equal(new[] { true, true, false }, results);
        // Ratio 2 plays at half speed: the frame 1 s in starts at 2 s and lasts 200 ticks.
        Assert.Equal(TimeSpan.FromTicks(20_000_000 + 200), recorder.FileLength);
        Assert.Equal(1, recorder.SkippedStaleVideoFrames);
        recorder.Dispose();
    }

    [WindowsFact("TimeLapser writes through FileRecorder, which writes only on an MTA thread (Windows)")]
    public void TimeLapseStampsShotsBackToBackAndSkipsWhileSuspended()
    {
        using var lapser = new TimeLapser(false);
        var counts = new List<int>();
        lapser.SetTimeLapser(Directory.CreateTempSubdirectory().FullName, "lapse", 8, 4, FileRecorder.VideoQuality.Low, 0, (n, _, _) => counts.Add(n));
        lapser.IsEnabled = true;
        Assert.True(SpinWait.SpinUntil(() => lapser.IsEnabled, TimeSpan.FromSeconds(2)));

        var shooter = new Thread(() =>
        {
            lapser.AddFrame(Frames.Solid(pool, 8, 4, 0, 0, 0));
            // The shot taken while suspended is not written, so the callback sees counts 1 and 2
            // only.
            lapser.IsSuspend = true;
            lapser.AddFrame(Frames.Solid(pool, 8, 4, 0, 0, 0));
            lapser.IsSuspend = false;
            lapser.AddFrame(Frames.Solid(pool, 8, 4, 0, 0, 0));
        });
        shooter.SetApartmentState(ApartmentState.MTA);
        shooter.Start();
        shooter.Join();

        Assert.Equal(new[] { 1, 2 }, counts);
        // Two shots at 30 fps, whatever time passed between them.
        Assert.Equal(TimeSpan.FromTicks(2 * 333_333), lapser.OutputFileLength);
    }

    [WindowsFact("System.Drawing bitmaps need GDI+, which .NET offers only on Windows")]
    public void SnapshotIsTheNewestFrame()
    {
        // A Sink as next stage takes the frames Snapshoter passes on.
        using var snapshoter = new Snapshoter(false) { IsEnabled = true };
        snapshoter.SetNextFlow(new Sink());
        snapshoter.AddFrame(Frames.Solid(pool, 4, 2, 0, 0, 0));
        snapshoter.AddFrame(Frames.Solid(pool, 4, 2, 10, 20, 30));

        using var bitmap = snapshoter.TakeSnapshot()!;

        Assert.Equal(4, bitmap.Width);
        // The frame bytes are B 10, G 20, R 30, so the pixel reads as ARGB (255, 30, 20, 10); (3,
        // 1) is the bottom-right pixel of the 4 × 2 frame.
        Assert.Equal(System.Drawing.Color.FromArgb(255, 30, 20, 10), bitmap.GetPixel(3, 1));
    }
}
