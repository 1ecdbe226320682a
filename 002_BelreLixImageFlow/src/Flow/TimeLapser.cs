/*
 * Samples video frames at a set interval and writes each sample into a FileRecorder with rewritten
 * timestamps, so the output plays at 30 fps however far apart the snaps were. Setting IsEnabled to
 * true, when no recorder or init is pending, starts an asynchronous recorder init that a
 * pendingInit token guards. Setting it to false disposes the recorder, clears the shot state and
 * raises OnFileCompleted with the finished file. Each non-null frame, sampled or not, is passed to
 * the next flow under OpLock, and SetTimeLapser must be called while disabled.
 */
using BelreLix.ImageFlow.WMF;
using System.IO;

namespace BelreLix.ImageFlow.Flow;

public class TimeLapser : BaseFlow
{
    public delegate void LapserCallback(int snapCount, DateTime nextSnapTime, TimeSpan videoLength);

    private const int DefaultFps = 30;

    /// <summary>
    /// One output frame at DefaultFps, about 333,333 ticks; every snap advances the video timeline
    /// by this much.
    /// </summary>
    private readonly long DefaultDuration = TimeSpan.FromMilliseconds(33.333333333333336).Ticks;

    private DateTime firstTime = DateTime.MinValue;

    private bool isSuspend;

    private string? folder;

    private string? fileName;

    private int width;

    private int height;

    private FileRecorder.VideoQuality quality;

    private int lapseSeconds;

    private LapserCallback? lapserCallback;

    private int currentCount;

    private DateTime nextSnapTime;

    private FileRecorder? fileRecorder;

    /// <summary>
    /// Marks the current init; clearing or replacing it makes a running InitFileWriterAsync dispose
    /// its recorder instead of installing it.
    /// </summary>
    private object? pendingInit;

    public override bool IsEnabled
    {
        get
        {
            lock (OpLock)
            {
                // Stays false while init is still pending, so frames are not written before the
                // recorder is ready.
                return fileRecorder is { };
            }
        }
        set
        {
            lock (OpLock)
            {
                if (fileRecorder is null && pendingInit is null && value)
                {
                    IsSuspend = false;
                    // A fresh token ties the init started next to this enable request.
                    pendingInit = new object();

                    // no need to await
                    InitFileWriterAsync().ConfigureAwait(false);
                    OnPropertyChanged();
                }
                else if (fileRecorder is { } && !value)
                {
                    // The file name is read before Dispose so the callback below can report the
                    // finished file.
                    var tempRecorder = fileRecorder;
                    fileRecorder = null;
                    var tempFile = tempRecorder.OutputFileName;
                    tempRecorder?.Dispose();
                    this.ResetShotStatus();

                    OnPropertyChanged();

                    // call back
                    if (!string.IsNullOrWhiteSpace(tempFile) && File.Exists(tempFile))
                    {
                        OnFileCompleted?.Invoke(tempFile);
                    }
                }
                else if (!value)
                {
                    // Disabling during a pending init drops the token, so the recorder created
                    // later is discarded.
                    pendingInit = null;
                }

                FpsCounter.Reset();
            }
        }
    }

    public event Action<string>? OnFileCompleted;

    public bool IsSuspend
    {
        get
        {
            lock (OpLock)
            {
                return isSuspend;
            }
        }
        set
        {
            lock (OpLock)
            {
                this.SetField(ref isSuspend, value);
            }
        }
    }

    public TimeSpan OutputFileLength => fileRecorder?.FileLength ?? TimeSpan.Zero;

    public TimeLapser(bool isAutoDropEnabled)
        : base(isAutoDropEnabled)
    {
    }

    protected override void OnFrame(FrameData frame)
    {
        lock (OpLock)
        {
            if (frame is null)
            {
                return;
            }

            FpsCounter.Tick();

            // Only video frames are captured; nextSnapTime is MinValue after a reset, so the first
            // qualifying frame is written at once.
            if (IsEnabled && DateTime.Now >= nextSnapTime && frame.IsVideoFrame)
            {
                // TakeShot/Frame
                this.TakeFrameShot(frame);
            }

            // call next
            var tempFlow = NextFlow;
            if (tempFlow is null)
            {
                return;
            }

            tempFlow.AddFrame(frame);
        }
    }

    protected override void OnDispose()
    {
        lock (OpLock)
        {
            // Goes through the IsEnabled setter so an open recorder is closed and OnFileCompleted
            // can fire; re-entering OpLock on the same thread is allowed.
            IsEnabled = false;
            this.ResetShotStatus();
        }
    }

    public override void Flush()
    {
    }

    public void SetTimeLapser(
        string tarFolder,
        string tarFileName,
        int tarWidth,
        int tarHeight,
        FileRecorder.VideoQuality tarQuality,
        int tarLapseSeconds,
        LapserCallback tarCallback)
    {
        lock (OpLock)
        {
            if (this.IsEnabled)
            {
                // Disabling wipes these settings, and a running recorder was already built from
                // the old ones.
                throw new InvalidOperationException(
                    $"Cannot set {nameof(TimeLapser)} when it is enabled");
            }

            folder = tarFolder;
            fileName = tarFileName;
            width = tarWidth;
            height = tarHeight;
            quality = tarQuality;
            lapseSeconds = tarLapseSeconds;
            lapserCallback = tarCallback;
            isSuspend = false;
        }
    }

    private async Task InitFileWriterAsync()
    {
        // Captured before the await so a later enable or disable can be detected by reference
        // comparison.
        var token = pendingInit;
        try
        {
            // Runs outside OpLock once the first await yields, so the result is assigned under
            // that lock.
            fileRecorder = null;
            var tempRecorder = new FileRecorder(
                folder,
                fileName,
                width,
                height,
                TimeLapser.DefaultFps,
                1,
                quality);
            await tempRecorder.InitAsync();
            lock (OpLock)
            {
                // Null or a different token means the request was cancelled or superseded while
                // InitAsync ran.
                if (token is null || !ReferenceEquals(token, pendingInit))
                {
                    tempRecorder.Dispose();
                    return;
                }

                pendingInit = null;
                fileRecorder = tempRecorder;
            }
        }
        catch (Exception ex)
        {
            lock (OpLock)
            {
                if (token is { } && ReferenceEquals(token, pendingInit))
                {
                    pendingInit = null;
                    fileRecorder = null;
                }
            }
            this.ReportError(ex, "init file recorder");
        }
    }

    /// <summary>
    /// fileName is left as is; the other settings must be set again before the next enable.
    /// </summary>
    private void ResetShotStatus()
    {
        folder = string.Empty;
        width = 0;
        height = 0;
        quality = FileRecorder.VideoQuality.Normal;
        lapseSeconds = 0;
        lapserCallback = null;

        currentCount = 0;
        nextSnapTime = DateTime.MinValue;
        this.firstTime = DateTime.MinValue;

        isSuspend = false;
    }

    private void TakeFrameShot(FrameData frame)
    {
        if (IsSuspend)
        {
            // skip
            return;
        }

        var now = DateTime.Now;

        if (firstTime == DateTime.MinValue)
        {
            firstTime = now;
        }

        // Timestamps come from the snap count, not the wall clock: the fourth snap (count 3) is
        // stamped at firstTime plus about 100 ms.
        var writeTime = firstTime.AddTicks(DefaultDuration * currentCount);

        // output
        var tempData = frame.Clone();
        try
        {
            tempData.RewriteTime(writeTime, DefaultDuration);
            fileRecorder!.WriteVideo(tempData, 0);
        }
        finally
        {
            tempData.Dispose();
        }

        currentCount++;
        // The interval is counted from after the write, so slow writes push later snaps back.
        nextSnapTime = DateTime.Now.AddSeconds(lapseSeconds);

        // The length passed back follows the snap count: 30 snaps give about one second of video.
        lapserCallback?.Invoke(currentCount, nextSnapTime, TimeSpan.FromTicks(DefaultDuration * currentCount));
    }
}
