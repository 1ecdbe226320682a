/*
 * Records the flow into a file through a FileRecorder while passing every frame on to the next
 * node. OnFrame puts video and audio into separate queues and wakes a file-writer thread; a second
 * thread grabs audio samples, or makes empty placeholders, and feeds them back through AddFrame.
 * The writer interleaves both queues by timestamp, writes unless suspended, and forwards each
 * frame. Enabling starts a generation-guarded asynchronous initialisation; disabling stops and
 * reports the file path. A writer with no progress for three seconds stops the recording, and an
 * abandoned writer thread is replaced.
 */
using BelreLix.Core.Diagnostics;
using BelreLix.ImageFlow.Helper;
using BelreLix.ImageFlow.WMF;
using MediaFoundation;
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace BelreLix.ImageFlow.Flow
{
    /// <summary>
    /// 錄影器
    /// </summary>
    public class Recorder : BaseFlow
    {
        #region Fields, Properties, Events

        // Task
        private Thread fileWriterTask;
        /// <summary>
        /// Shared wake-up for the file writer; OnFrame sets it for every frame it accepts.
        /// </summary>
        private AutoResetEvent recordResetEvent;
        private Thread audioGrabberTask;
        /// <summary>
        /// Time of the latest audio grab; DateTime.MinValue means capture has not started, which
        /// makes the writer forward video without writing it.
        /// </summary>
        private DateTime audioGrabberTime;

        // Queue
        private readonly ConcurrentQueue<FrameData> videoFrameQueue = new();
        private readonly ConcurrentQueue<FrameData> audioFrameQueue = new();
        /// <summary>
        /// Auto-drop limit that applies to the video queue only.
        /// </summary>
        private const int MaxQueuedFrames = 4;

        // background worker errors：靜默丟棄只會掩蓋問題，定期回報給 ErrorCallback
        private readonly SuppressedFailureLog audioFailures;
        private readonly SuppressedFailureLog writerFailures;

        // CancellationTokenSource
        private readonly CancellationTokenSource recordTaskCts = new();

        // Suspend
        private readonly SuspendTicker suspendTicker = new();

        // Record Setting
        private string? folder;
        private string? fileName;
        private int width;
        private int height;
        private int fps;
        private double ratio;
        private FileRecorder.VideoQuality quality;
        private bool isMute;
        private DeviceInfo? audioInfo;
        /// <summary>
        /// Read by the audio grabber without the lock; when true, each grabbed sample is silenced
        /// before it is queued.
        /// </summary>
        public bool IsMute
        {
            get
            {
                lock (OpLock)
                    return isMute;
            }
            set
            {
                lock (OpLock)
                    this.SetField(ref isMute, value, nameof(IsMute));
            }
        }

        // Failure-cleanup diagnostics
        private long droppedVideoFrames;
        /// <summary>
        /// Stopwatch timestamp of the writer's last progress, accessed with Volatile because the
        /// writer updates it while OnFrame reads it.
        /// </summary>
        private long lastVideoProgressTimestamp;
        // 沒有音訊可配對時，最多保留 2 個 video 幀等待音訊
        private const int MaxVideoDepthWaitingAudio = 2;
        /// <summary>
        /// Example: if the writer last marked progress at 10.0 s, a video frame arriving after 13.0
        /// s finds the write stalled and stops the recording.
        /// </summary>
        private static readonly TimeSpan NoVideoProgressTimeout = TimeSpan.FromSeconds(3);

        // 配對用的音訊時間容差：音訊領先最後寫入的影像超過此值時，改為先寫入影像
        private static readonly TimeSpan MaxAudioLeadOverVideo = TimeSpan.FromMilliseconds(500);

        /// <summary>
        /// Reset to MinValue when a recording starts, so any real audio timestamp leads it by more
        /// than MaxAudioLeadOverVideo and the first write is video.
        /// </summary>
        private DateTime lastWrittenVideoTime;

        // file writer
        private FileRecorder? fileRecorder;
        // 非同步初始化進行中的旗標與世代編號，用來讓停用可以取消尚未完成的初始化
        private bool isInitPending;
        /// <summary>
        /// Bumped when a pending start is cancelled; InitFileWriterAsync compares its captured
        /// value after InitAsync and discards a FileRecorder nobody wants any more.
        /// </summary>
        private int initGeneration;

        /// <summary>
        /// True only once a FileRecorder exists, so it stays false while initialisation is pending.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                lock (OpLock)
                    return fileRecorder is not null;
            }
            set
            {
                lock (OpLock)
                {

                    // Starts only when idle and no start is pending. The method runs up to its
                    // first await on this thread while the lock is held, and its task is not
                    // awaited.
                    if (fileRecorder is null && value && isInitPending is false)
                    {
                        suspendTicker.Reset();
                        audioGrabberTime = DateTime.MinValue;
                        isInitPending = true;
                        InitFileWriterAsync().ConfigureAwait(false);
                        this.OnPropertyChanged();
                    }
                    else if (isInitPending && value is false)
                    {
                        // Cancelling a pending start: the generation bump makes the running
                        // initialisation dispose its FileRecorder, and OnFileCompleted gets null
                        // because no file was produced.
                        isInitPending = false;
                        initGeneration++;
                        OnFileCompleted?.Invoke(null);
                    }
                    else if (fileRecorder is not null && value is false)
                    {
                        // Stopping passes the finished path, or null, to OnFileCompleted while the
                        // lock is still held.
                        OnFileCompleted?.Invoke(StopRecording());
                    }

                    FpsCounter.Reset();
                }
            }
        }

        public event Action<FailureReason>? OnRecordFailed;
        public event Action<string?>? OnFileCompleted;

        public bool IsSuspend
        {
            get
            {
                lock (OpLock)
                    return suspendTicker.IsSuspend();
            }
            set
            {
                lock (OpLock)
                {
                    // Each suspend or resume adds a time to suspendTicker, whose duration is
                    // passed in ticks to every write; setting the current value again changes
                    // nothing.
                    if (suspendTicker.IsSuspend() is false && value is true)
                    {
                        suspendTicker.AddStartTime(DateTime.Now);
                        this.OnPropertyChanged();
                    }
                    else if (suspendTicker.IsSuspend() is true && value is false)
                    {
                        suspendTicker.AddEndTime(DateTime.Now);
                        this.OnPropertyChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Zero when no recording is active.
        /// </summary>
        public TimeSpan OutputFileLength => fileRecorder?.FileLength ?? TimeSpan.Zero;

        private void MarkVideoProgress()
        {
            Volatile.Write(ref lastVideoProgressTimestamp, Stopwatch.GetTimestamp());
        }

        /// <summary>
        /// True when more than NoVideoProgressTimeout has passed since the last MarkVideoProgress.
        /// </summary>
        private bool IsVideoWriteStalled => Stopwatch.GetElapsedTime(Volatile.Read(in lastVideoProgressTimestamp)) > NoVideoProgressTimeout;

        // 遭遺棄的 writer 執行緒若之後解除封鎖，必須知道自己已不是現役 writer
        // 執行緒，才不會與新錄影的 writer 平行存取同一台 FileRecorder。
        private bool IsCurrentWriterThread => ReferenceEquals(Thread.CurrentThread, Volatile.Read(in fileWriterTask));

        #endregion Fields, Properties, Events

        #region Constructors (1)

        /// <summary>
        /// 錄影器
        /// </summary>
        public Recorder(bool isAutoDropEnabled) : base(isAutoDropEnabled)
        {
            // Separate logs so audio-grabber and file-writer failures are reported under their own
            // names.
            audioFailures = new SuppressedFailureLog("Recorder audio grabber", ex => ReportError(ex, "thread guard"));
            writerFailures = new SuppressedFailureLog("Recorder file writer", ex => ReportError(ex, "thread guard"));
            // Both threads start at construction; recording itself begins only when IsEnabled is
            // set.
            InitTask();
        }

        #endregion Constructors


        #region Instance methods (2)

        public void SetRecorder(
            string tarFolder,
            string tarFileName,
            int tarWidth,
            int tarHeight,
            int tarFps,
            double tarRatio,
            FileRecorder.VideoQuality tarQuality,
            DeviceInfo? tarAudio = null)
        {
            lock (OpLock)
            {
                // Settings are read when a start begins, so they cannot change while a
                // FileRecorder exists.
                if (IsEnabled)
                    throw new InvalidOperationException("不能在錄影運行時，變更相關錄影參數");

                this.folder = tarFolder;
                this.fileName = tarFileName;
                this.width = tarWidth;
                this.height = tarHeight;
                this.fps = tarFps;
                this.audioInfo = tarAudio;
                this.quality = tarQuality;
                this.ratio = tarRatio;
            }
        }

        #endregion Instance methods

      
        #region Instance methods (5)

        /// <summary>
        /// Detaches and disposes the active FileRecorder, then logs counts and write timings read
        /// from it. It expects fileRecorder to be set.
        /// </summary>
        private string? StopRecording()
        {
            lock (OpLock)
            {
                var tarFileRecorder = fileRecorder;
                this.fileRecorder = null;
                var stopFilePath = tarFileRecorder!.OutputFileName;
                tarFileRecorder.Dispose();
                suspendTicker.Reset();
                // IsEnabled now reads false because fileRecorder is null.
                this.OnPropertyChanged("IsEnabled");
                var summaryLine = $"frames={tarFileRecorder.WrittenVideoFrames}, dropped={Interlocked.Read(ref droppedVideoFrames)}, stale={tarFileRecorder.SkippedStaleVideoFrames}";
                var timingLine = $"avgWrite={tarFileRecorder.AverageVideoWriteTime.TotalMilliseconds:F1}ms, maxWrite={tarFileRecorder.MaxVideoWriteTime.TotalMilliseconds:F1}ms";
                var audioLine = $"audioFrames={tarFileRecorder.WrittenAudioFrames}";
                var audioTimingLine = $"avgAudioWrite={tarFileRecorder.AverageAudioWriteTime.TotalMilliseconds:F1}ms, maxAudioWrite={tarFileRecorder.MaxAudioWriteTime.TotalMilliseconds:F1}ms";
                var summary = $"{summaryLine}, {timingLine}, {audioLine}, {audioTimingLine}";
                Diagnostics.FlowDiagnostics.ReportMessage(nameof(Recorder), $"Record stop => {summary}, length={tarFileRecorder.FileLength}, abandoned={tarFileRecorder.IsAbandoned}");

                // 寫入器被遺棄時，原 writer 執行緒可能仍卡在原生寫入呼叫裡，
                // 改起一條新的 writer 執行緒接手佇列中的影格。
                if (tarFileRecorder.IsAbandoned)
                    StartFileWriterThread();

                // Null means no usable file: the recorder was abandoned, or its path is blank or
                // missing on disk.
                return !tarFileRecorder.IsAbandoned && string.IsNullOrWhiteSpace(stopFilePath) is false && File.Exists(stopFilePath)
                    ? stopFilePath
                    : null;
            }
        }

        protected override void OnDispose()
        {
            lock (OpLock)
            {
                // Turning recording off first closes any file, before queues are flushed and
                // threads cancelled.
                IsEnabled = false;
                Flush();
                recordTaskCts.Cancel();
                recordResetEvent.Set();
            }
            // Joined outside OpLock because both threads read IsEnabled, which takes OpLock;
            // joining while holding it could stall them until the timeout.
            if (fileWriterTask.Join(TimeSpan.FromMilliseconds(3000)) is false)
                ReportError(new TimeoutException("Join timeout - thread will finish on its own"), "dispose FileWriter");
            // The grabber never waits on the event; it sees cancellation after its current grab,
            // 50 ms sleep or 30 ms wait.
            if (audioGrabberTask.Join(TimeSpan.FromMilliseconds(3000)) is false)
                ReportError(new TimeoutException("Join timeout - thread will finish on its own"), "dispose AudioGrabber");
            recordTaskCts.Dispose();
            recordResetEvent.Dispose();
        }

        protected override void OnFrame(FrameData frame)
        {
            // The stall path stops the recording inside the lock but raises its events only after
            // leaving it.
            var stoppedForWriteStall = false;
            string? stoppedFilePath = null;

            lock (OpLock)
            {
                if (frame is null) return;

                // 當要停止 Task 時，略過不處理了
                if (recordTaskCts.IsCancellationRequested)
                {
                    frame.Dispose();
                    return;
                }

                if (frame.IsVideoFrame)
                {
                    // 佇列滿了且啟用自動丟棄時，丟棄最舊影格，避免記憶體無止盡成長
                    if (IsAutoDropEnabled)
                        while (videoFrameQueue.Count >= MaxQueuedFrames && videoFrameQueue.TryDequeue(out var stale))
                        {
                            stale.Dispose();
                            // Counted for the stop summary and reset when the next recording
                            // starts.
                            Interlocked.Increment(ref droppedVideoFrames);
                        }

                    videoFrameQueue.Enqueue(frame);

                    // writer 持續沒有寫入影像時，視為錄影失敗並停止錄影
                    if (fileRecorder is not null && IsVideoWriteStalled)
                    {
                        // Runs only when a video frame arrives during recording, so a stall is
                        // detected while input keeps flowing but the writer marks no progress.
                        ReportError(new TimeoutException($"no video written for {NoVideoProgressTimeout.TotalSeconds}s, stop recording: {fileRecorder.OutputFileName}"), "file writer stalled");
                        stoppedFilePath = StopRecording();
                        stoppedForWriteStall = true;
                    }
                }

                if (frame.IsAudioFrame)
                {
                    // Audio, including the grabber's placeholders, is queued without a cap.
                    audioFrameQueue.Enqueue(frame);
                }

                recordResetEvent.Set();
            }

            if (stoppedForWriteStall)
            {
                // OnRecordFailed comes before OnFileCompleted, the same order the writer's failure
                // path uses.
                OnRecordFailed?.Invoke(FailureReason.WriteStalled);
                OnFileCompleted?.Invoke(stoppedFilePath);
            }
        }

        /// <summary>
        /// 清除 Queue 裡的資料
        /// </summary>
        public override void Flush()
        {
            lock (OpLock)
            {
                while (videoFrameQueue.TryDequeue(out var videoFrame))
                    videoFrame.Dispose();

                while (audioFrameQueue.TryDequeue(out var audioFrame))
                    audioFrame.Dispose();
            }
        }

        private void InitTask()
        {
            if (fileWriterTask is not null)
                throw new InvalidOperationException("fileWriterTask is exist");
            if (audioGrabberTask is not null)
                throw new InvalidOperationException("audioGrabberTask is exist");

            recordResetEvent = new AutoResetEvent(initialState: false);
            StartFileWriterThread();

            audioGrabberTask = new Thread(() =>
            {
                // 給 audioGrabber 用的等待區間
                var waitFor = TimeSpan.FromMilliseconds(30);

                while (!recordTaskCts.IsCancellationRequested)
                {
                    try
                    {
                        audioFailures.TryFlush();

                        // 錄影未啟用時，將時間戳重置為 MinValue
                        if (IsEnabled is false)
                        {
                            // Keeping MinValue while idle tells the writer capture has not
                            // started, so video is forwarded unwritten until the first grab of a
                            // new recording.
                            audioGrabberTime = DateTime.MinValue;
                            Thread.Sleep(50);
                            continue;
                        }

                        IMFSample? sample = null;
                        var grabberTime = DateTime.Now;
                        var grabberTimeSpan = long.MinValue;
                        // If fileRecorder is null here, sample stays null and grabberTime keeps
                        // the current time, so a placeholder is made.
                        fileRecorder?.GrabAudioSample(out sample, out grabberTime, out grabberTimeSpan);

                        // Marks capture as running, which lets the writer start pairing.
                        audioGrabberTime = DateTime.Now;

                        if (sample is null)
                        {
                            // 沒有抓到 audio frame 時，補一個不含資料的 dummy 音訊幀
                            var dummyFrame = new FrameData((IMFSample?)null, FrameData.DefaultAudioChannel, grabberTime, waitFor.Ticks);
                            // With a predicate that is always false, SpinUntil waits the full 30
                            // ms, matching the placeholder's duration.
                            SpinWait.SpinUntil(() => false, waitFor);
                            this.AddFrame(dummyFrame);
                            continue;
                        }

                        if (isMute)
                            WmfLibrary.MuteAudioSample(sample);

                        var realFrame = new FrameData(sample, FrameData.DefaultAudioChannel, grabberTime, grabberTimeSpan);
                        this.AddFrame(realFrame);
                    }
                    catch (Exception e)
                    {
                        // Grabber 執行緒不能無聲死亡
                        try
                        {
                            // Grab and queue failures are reported one by one; only a failing
                            // report is logged with back-off.
                            ReportError(e, "audio grabber");
                        }
                        catch (Exception reportError)
                        {
                            // 回報本身失敗時也要吸收，避免執行緒結束
                            audioFailures.Record(reportError);
                            audioFailures.BackOff();
                        }
                    }
                }
            })
            { IsBackground = true, Priority = ThreadPriority.AboveNormal };
            audioGrabberTask.Start();
        }

        private void StartFileWriterThread()
        {
            // Replaces the current writer reference; a previous thread still running sees
            // IsCurrentWriterThread turn false and exits at its next check.
            fileWriterTask = new Thread(FileWriterLoop)
            {
                IsBackground = true,
                Priority = ThreadPriority.AboveNormal
            };
            fileWriterTask.Start();
        }

        internal void SimulateWriteStall()
        {
            // Backdates the progress timestamp by twice NoVideoProgressTimeout, 6 s, so the next
            // video frame in OnFrame is treated as a stalled write.
            Volatile.Write(ref lastVideoProgressTimestamp, Stopwatch.GetTimestamp() - (long)(NoVideoProgressTimeout.TotalSeconds * 2 * Stopwatch.Frequency));
        }

        internal void SimulateOverdueWrite()
        {
            lock (OpLock)
            {
                var tarFileRecorder = fileRecorder;
                if (tarFileRecorder is null)
                    return;

                // Does nothing when no recording is active.
                tarFileRecorder.SimulateOverdueWrite();
            }
        }

        /// <summary>
        /// 初始化 FileRecorder
        /// </summary>
        private async Task InitFileWriterAsync()
        {
            // Captured before any await; a different value after InitAsync means the start was
            // cancelled meanwhile.
            var generation = initGeneration;
            try
            {
                // Runs before the first await, while the IsEnabled setter still holds OpLock.
                fileRecorder = null;
                var temp = new FileRecorder(
                    folder!,
                    fileName!,
                    width,
                    height,
                    fps,
                    ratio,
                    quality,
                    audioInfo);
                await temp.InitAsync();
                lock (OpLock)
                {
                    if (generation != initGeneration)
                    {
                        temp.Dispose();
                        return;
                    }
                    isInitPending = false;
                    // Starts the stall clock now so a fresh recording is not judged stalled at
                    // once.
                    MarkVideoProgress();
                    fileRecorder = temp;
                    Interlocked.Exchange(ref droppedVideoFrames, 0);
                    lastWrittenVideoTime = DateTime.MinValue;
                }
                const string category = nameof(Recorder);
                Diagnostics.FlowDiagnostics.ReportMessage(
                    category,
                    $"Record start => {width}x{height}@{fps}fps, quality={quality}, ratio={ratio}, audio={audioInfo?.FriendlyName ?? "none"}, encoder={temp.EncoderDescription}, file={temp.OutputFileName}");
            }
            catch (Exception e)
            {
                lock (OpLock)
                {
                    // A cancelled start reports nothing, because the cancelling setter already
                    // raised OnFileCompleted with null.
                    if (generation != initGeneration)
                        return;
                    isInitPending = false;
                    fileRecorder = null;
                }
                ReportError(e, "init file recorder");
                // A missing folder maps to OutputFolderUnavailable, the one HResult checked maps
                // to UnsupportedFormat, and anything else maps to Unknown.
                var reason = e is DirectoryNotFoundException
                    ? FailureReason.OutputFolderUnavailable
                    : e.HResult == unchecked((int)0xC00D36B4)
                        ? FailureReason.UnsupportedFormat
                        : FailureReason.Unknown;
                OnRecordFailed?.Invoke(reason);
                OnFileCompleted?.Invoke(null);
            }
        }

        /// <summary>
        /// 用來寫入錄影檔案
        /// </summary>
        private void FileWriterLoop()
        {
            while (!recordTaskCts.IsCancellationRequested)
            {
                try
                {
                    writerFailures.TryFlush();
                    recordResetEvent.WaitOne();

                    // 收到取消訊號時結束
                    if (recordTaskCts.IsCancellationRequested)
                        break;

                    // 此執行緒已被遺棄（見 StopRecording）時結束，不再寫入同一個 FileRecorder
                    if (IsCurrentWriterThread is false)
                        break;

                    // 沒有待寫入的影像時，也視為 writer 有進展
                    if (videoFrameQueue.IsEmpty)
                        MarkVideoProgress();

                    // 未錄影時，直接把影格交給下一個節點
                    if (IsEnabled is false)
                    {
                        // While not recording every queued frame is forwarded unwritten, which
                        // keeps both queues empty between recordings.
                        while (videoFrameQueue.TryDequeue(out var videoFrame))
                            NextFlow?.AddFrame(videoFrame);

                        while (audioFrameQueue.TryDequeue(out var audioFrame))
                            NextFlow?.AddFrame(audioFrame);

                        continue;
                    }

                    // 音訊抓取尚未開始時，影像直接交給下一個節點
                    if (audioGrabberTime == DateTime.MinValue)
                    {
                        // Only video is forwarded; queued audio stays for pairing once capture
                        // starts.
                        while (videoFrameQueue.TryDequeue(out var videoFrame))
                            NextFlow?.AddFrame(videoFrame);
                        continue;
                    }

                    // 依時間順序寫入已排隊的影像與音訊
                    while (videoFrameQueue.IsEmpty is false)
                    {
                        if (recordTaskCts.IsCancellationRequested)
                            return;

                        if (IsCurrentWriterThread is false)
                            return;

                        // 沒有音訊可配對時，保留少量影像等待音訊
                        if (IsEnabled is false || (audioFrameQueue.IsEmpty && videoFrameQueue.Count <= MaxVideoDepthWaitingAudio))
                            break;

                        // Example: with no audio queued, one or two video frames wait, but a third
                        // lets the loop write video without audio.
                        try
                        {
                            var videoTime = PeekTimeStamp(videoFrameQueue);
                            var audioTime = PeekTimeStamp(audioFrameQueue);

                            // 音訊領先最後寫入的影像過久時，優先寫入影像
                            var audioStalled = (audioTime - lastWrittenVideoTime) > MaxAudioLeadOverVideo;

                            // Video goes first when older than the next audio, or when audio leads
                            // the last written video by over 500 ms. Example: last video at 10.0 s
                            // and audio at 10.6 s give a 600 ms lead, so video stamped 10.7 s is
                            // written first; an empty audio queue always counts as leading.
                            if (videoTime < audioTime || audioStalled)
                            {
                                // 寫入影像 frame
                                if (videoFrameQueue.TryDequeue(out var rFrame) is false) continue;
                                // Stays false when suspended, disabled or when WriteVideo returns
                                // false, so lastWrittenVideoTime and FpsCounter advance only on
                                // real writes.
                                var written = false;
                                try
                                {
                                    if (suspendTicker.IsSuspend() is false && IsEnabled)
                                    {
                                        written = fileRecorder?.WriteVideo(rFrame, suspendTicker.GetDuration().Ticks) == true;
                                        if (written)
                                            lastWrittenVideoTime = rFrame.TimeStamp;

                                        // StopRecording may have abandoned this thread while
                                        // WriteVideo blocked; it must then stop before touching
                                        // the recorder again.
                                        if (IsCurrentWriterThread is false)
                                            return;

                                        if (audioFrameQueue.IsEmpty)
                                        {
                                            // 因為沒有從佇列裡取到 audio frame，所以創一個 dummy 的 audio frame
                                            // dummy 的 audio frame 裡不含資料，只含有時間
                                            // 透過把 dummy 的音頻 frame 寫到檔案以避免錄影檔案時長落後於影像時長
                                            var dummyAudioFrame = new FrameData((IMFSample?)null, FrameData.DefaultAudioChannel, rFrame.TimeStamp, rFrame.Duration);
                                            fileRecorder?.WriteAudio(dummyAudioFrame, suspendTicker.GetDuration().Ticks);
                                        }

                                        if (written)
                                            FpsCounter.Tick();
                                    }

                                    // Marked for every dequeued video frame, including ones
                                    // skipped while suspended, so a pause is not mistaken for a
                                    // stall.
                                    MarkVideoProgress();
                                }
                                finally
                                {
                                    // Every dequeued frame is forwarded whether or not it was
                                    // written.
                                    NextFlow?.AddFrame(rFrame);
                                }
                            }
                            else
                            {
                                // 寫入音訊 frame
                                if (audioFrameQueue.TryDequeue(out var rFrame) is false) continue;
                                try
                                {
                                    if (suspendTicker.IsSuspend() is false && IsEnabled)
                                        fileRecorder?.WriteAudio(rFrame, suspendTicker.GetDuration().Ticks);
                                }
                                finally
                                {
                                    NextFlow?.AddFrame(rFrame);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // An abandoned thread reports and exits without stopping the newer
                            // recording.
                            if (IsCurrentWriterThread is false)
                            {
                                ReportError(e, "file writer (abandoned)");
                                return;
                            }

                            // 回報錯誤資訊，並關閉 FileWriter
                            ReportError(e, "file writer");
                            // After the stop IsEnabled is false, so the loop breaks at its next
                            // check and later frames are forwarded unwritten.
                            var filePath = StopRecording();
                            // 檔案寫入失敗屬於錄影失敗，通知外部
                            OnRecordFailed?.Invoke(FailureReason.WriteFailed);
                            OnFileCompleted?.Invoke(filePath);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Writer 執行緒不能無聲死亡，錯誤交給記錄器定期回報
                    writerFailures.Record(e);
                    writerFailures.BackOff();
                }
            }
        }

        /// <summary>
        /// 取得佇列最前面影格的時間戳，佇列為空時回傳 MaxValue
        /// </summary>
        internal static DateTime PeekTimeStamp(ConcurrentQueue<FrameData> tarQueue)
        {
            // MaxValue for an empty queue makes any queued video compare as earlier than missing
            // audio.
            return tarQueue.TryPeek(out var frame)
                ? frame.TimeStamp
                : DateTime.MaxValue;
        }

        #endregion Instance methods

        /// <summary>
        /// Passed to OnRecordFailed: UnsupportedFormat, OutputFolderUnavailable and Unknown come
        /// from a failed start, WriteFailed from a write exception, and WriteStalled from the stall
        /// check in OnFrame.
        /// </summary>
        public enum FailureReason
        {
            UnsupportedFormat = 0,
            OutputFolderUnavailable = 1,
            WriteFailed = 2,
            WriteStalled = 3,
            Unknown = 4,
        }
    }
}
