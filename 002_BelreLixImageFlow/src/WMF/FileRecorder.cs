/*
 * Records video frames, and optionally audio samples, into a file through a Media Foundation sink
 * writer obtained from WmfLibrary. The caller constructs it with a checked size, frame rate and
 * speed ratio, and calls InitAsync once to create the writer. It then feeds WriteVideo and
 * WriteAudio from an MTA thread; both run under one lock and turn capture times into strictly
 * increasing sample times relative to the first video frame. GrabAudioSample pulls raw samples
 * from the audio source reader for the caller to pass back into WriteAudio. Dispose either
 * finalizes the file under that lock or abandons it when a write has stalled past the timeout.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using BelreLix.Core.Wmf;
using BelreLix.ImageFlow.Diagnostics;
using MediaFoundation;
using MediaFoundation.ReadWrite;
using MediaFoundation.Misc;

namespace BelreLix.ImageFlow.WMF
{
    public class FileRecorder : IDisposable
    {
        /// <summary>
        /// InitAsync maps High, Normal and Low to the factors 1.5, 1 and 0.5 passed to the sink
        /// writer factory; any other value also gets 1.
        /// </summary>
        public enum VideoQuality
        {
            High,
            Normal,
            Low,
        }

        // FinalizeSinkWriter 可能因為沒法產生出完整的檔案，而 hang 住在 Finalize_
        // 為了避免 Dispose 無法完成，使用 Monitor.TryEnter 嘗試進入 lock，並在等待超過逾時時間
        // Dispose 就不會再繼續往下 finalize 並 dispose 物件，但會放棄這個物件原本應該依正常程序進行的處理
        private static readonly TimeSpan FinalizeWaitTimeout = TimeSpan.FromSeconds(2);

        private readonly string targetFolder;
        private readonly string targetFileName;
        private readonly int width;
        private readonly int height;
        private readonly int fps;
        private readonly VideoQuality videoQuality;

        /// <summary>
        /// Null before InitAsync and again after Dispose; Dispose treats null as nothing left to
        /// finalize.
        /// </summary>
        private IMFSinkWriter? sinkWriter = null;
        private int videoIndex;
        /// <summary>
        /// An audioIndex of int.MinValue is treated by every audio method and by finalize as no
        /// audio stream.
        /// </summary>
        private int audioIndex;
        private readonly DeviceInfo? audioInfo;
        private IMFSourceReader? audioReader;
        /// <summary>
        /// Multiplier applied to video sample times and durations; at 1 the output runs at capture
        /// speed.
        /// </summary>
        private readonly double ratio;
        /// <summary>
        /// Capture time of the first written video frame, the zero point for both streams;
        /// DateTime.MinValue means no video frame has been accepted yet.
        /// </summary>
        private DateTime firstFrameTime = DateTime.MinValue;
        private readonly object locker = new();

        /// <summary>
        /// Last sample times actually handed to the writer, in 100 ns ticks; starting at -1 lets a
        /// first sample at time 0 pass the strictly-increasing check.
        /// </summary>
        private long lastVideoSampleTime = -1;
        private long lastAudioSampleTime = -1;

        // 寫入監看：目的是在檔案寫壞／卡住時立刻看得到
        // - 每次寫入都記原子化計數與耗時（Stopwatch 時間戳差值，64-bit ticks 運算）
        // - 寫入中另記開始時間戳；寫入超過逾時時 Dispose 會放棄 finalize
        private long writeStartedTimestamp = 0;  // 當前這次寫入的開始 ticks（0 = 沒在寫）
        /// <summary>
        /// Updated with Interlocked so the diagnostic properties can read them from other threads
        /// without taking the lock; the tick totals and maxima are Stopwatch ticks, not TimeSpan
        /// ticks.
        /// </summary>
        private long writtenVideoFrames = 0;
        private long skippedStaleVideoFrames = 0;
        private long totalVideoWriteTicks = 0;
        private long maxVideoWriteTicks = 0;
        private long writtenAudioFrames = 0;
        private long totalAudioWriteTicks = 0;
        private long maxAudioWriteTicks = 0;

        public FileRecorder(string targetFolder, string targetFileName, int width, int height, int fps, double ratio, VideoQuality videoQuality, DeviceInfo? audioInfo = null)
        {
            this.targetFolder = targetFolder;
            this.targetFileName = targetFileName;
            this.width = width;
            this.height = height;
            this.fps = fps;
            this.ratio = ratio;
            this.audioInfo = audioInfo;
            this.videoQuality = videoQuality;

            if (!Directory.Exists(this.targetFolder))
            {
                throw new DirectoryNotFoundException(this.targetFolder);
            }

            if (this.width <= 0)
            {
                throw new ArgumentOutOfRangeException("width");
            }

            if (this.height <= 0)
            {
                throw new ArgumentOutOfRangeException("height");
            }

            // 編碼輸入 NV12 需要偶數尺寸，這裡是最後防線
            if ((this.width & 1) != 0 || (this.height & 1) != 0)
            {
                throw new ArgumentOutOfRangeException("width", $"NV12 requires even size, got {this.width}x{this.height}");
            }

            if (this.fps <= 0)
            {
                throw new ArgumentOutOfRangeException("fps");
            }

            if (this.ratio <= 0)
            {
                throw new ArgumentOutOfRangeException("ratio");
            }

            // 如果不是 1 倍的情確下，audio 需要 resample
            // 目前還不支持，所以就關掉
            if (Math.Abs(ratio - 1) > 0.00001)
            {
                // The 0.00001 tolerance lets a ratio such as 1.0000001 count as 1, so float
                // rounding alone does not turn audio off.
                this.audioInfo = null;
            }
        }

        public string? OutputFileName { get; private set; }
        public TimeSpan FileLength { get; private set; }
        public string? EncoderDescription { get; private set; }

        // 診斷屬性：供 UI／LOG 顯示寫入速度與壅塞狀況
        public long WrittenVideoFrames => Interlocked.Read(ref writtenVideoFrames);
        public long SkippedStaleVideoFrames => Interlocked.Read(ref skippedStaleVideoFrames);
        public TimeSpan AverageVideoWriteTime
        {
            get
            {
                var n = Interlocked.Read(ref writtenVideoFrames);
                // Converts Stopwatch ticks to TimeSpan ticks: with Frequency 10,000,000 and
                // 50,000,000 total ticks over 100 frames, 50,000,000 × 10,000,000 / 10,000,000 /
                // 100 = 500,000 ticks, or 50 ms. Before any frame it returns zero instead of
                // dividing by zero.
                return n == 0 ? TimeSpan.Zero : TimeSpan.FromTicks(Interlocked.Read(ref totalVideoWriteTicks) * TimeSpan.TicksPerSecond / Stopwatch.Frequency / n);
            }
        }
        public TimeSpan MaxVideoWriteTime => TimeSpan.FromTicks(Interlocked.Read(ref maxVideoWriteTicks) * TimeSpan.TicksPerSecond / Stopwatch.Frequency);
        public long WrittenAudioFrames => Interlocked.Read(ref writtenAudioFrames);
        public TimeSpan AverageAudioWriteTime
        {
            get
            {
                var n = Interlocked.Read(ref writtenAudioFrames);
                return n == 0 ? TimeSpan.Zero : TimeSpan.FromTicks(Interlocked.Read(ref totalAudioWriteTicks) * TimeSpan.TicksPerSecond / Stopwatch.Frequency / n);
            }
        }
        public TimeSpan MaxAudioWriteTime => TimeSpan.FromTicks(Interlocked.Read(ref maxAudioWriteTicks) * TimeSpan.TicksPerSecond / Stopwatch.Frequency);
        private bool IsWriteOverdue
        {
            get
            {
                var started = Interlocked.Read(ref writeStartedTimestamp);
                // True only while a write is in progress (timestamp not 0) and has run longer than
                // FinalizeWaitTimeout. It is read without the lock, so Dispose can detect a stall
                // while the stalled write still holds the lock.
                return started != 0 && Stopwatch.GetElapsedTime(started) > FinalizeWaitTimeout;
            }
        }

        public async Task InitAsync()
        {
            if (sinkWriter != null)
            {
                // A second call throws rather than replacing a live writer.
                throw new InvalidOperationException("不能重覆");
            }

            double quality;
            switch (this.videoQuality)
            {
                case VideoQuality.High:
                    quality = 1.5;
                    break;
                case VideoQuality.Normal:
                    quality = 1;
                    break;
                case VideoQuality.Low:
                    quality = 0.5;
                    break;
                default:
                    quality = 1;
                    break;
            }

            (sinkWriter, videoIndex, audioIndex, audioReader, OutputFileName, EncoderDescription) = await WmfLibrary.GetFileSinkWriterAsync(
                this.targetFolder,
                this.targetFileName,
                this.width,
                this.height,
                this.fps,
                quality,
                this.audioInfo);

            // FileLength restarts at zero here; WriteVideo then moves it to the end of the last
            // written video sample.
            FileLength = TimeSpan.Zero;
        }

        // WARNING: must be run in MTA thread
        // 回傳 true 代表這幀有實際被寫進檔案；false 代表被時間戳守衛跳過（一個倒退/過舊的樣本
        // 會讓整段檔案變成毀損），已跳過的資料不會算進 FileLength，呼叫端據此把那幀的工作量退回給最舊的緩衝幀重寫。
        public bool WriteVideo(FrameData frame, long diffTime = 0)
        {
            // WriteVideo, WriteAudio and Dispose share locker, so samples reach the sink writer
            // one at a time and finalize cannot start in the middle of a write.
            lock (locker)
            {
                if (Thread.CurrentThread.GetApartmentState() != ApartmentState.MTA)
                {
                    throw new InvalidOperationException("不能在非 MTA thread 上使用這個方法");
                }

                if (sinkWriter == null)
                {
                    throw new InvalidOperationException("Empty sink writer");
                }

                if (frame == null)
                {
                    throw new ArgumentNullException("frame");
                }

                if (frame.Duration <= 0)
                {
                    throw new ArgumentOutOfRangeException("Duration", "frame 的持續時間需為大於 0 的時間長度");
                }

                if (frame.Image == null)
                {
                    throw new ArgumentNullException("Image", "無法寫入空的 Image");
                }

                if (frame.Image.Width != this.width)
                {
                    throw new ArgumentOutOfRangeException("Width", $"{frame.Image.Width} != {this.width}");
                }

                if (frame.Image.Height != this.height)
                {
                    throw new ArgumentOutOfRangeException("Height", $"{frame.Image.Height} != {this.height}");
                }

                if (frame.Image.NumberOfChannels != 4)
                {
                    throw new ArgumentOutOfRangeException("NumberOfChannels", $"{frame.Image.NumberOfChannels} != 4, video input must be BGRA");
                }

                if (diffTime < 0)
                {
                    throw new ArgumentOutOfRangeException("diffTime", $"{diffTime} < 0");
                }

                // The first frame that passes validation fixes the time origin even if the guard
                // below then skips it; audio arriving before this point is dropped by WriteAudio.
                if (firstFrameTime == DateTime.MinValue)
                {
                    firstFrameTime = frame.TimeStamp;
                }

                // Example: ratio 2, a frame 1 s after the first (10,000,000 ticks) and diffTime
                // 1,000,000 give 20,000,000 − 2,000,000 = 18,000,000; a duration of 333,333
                // becomes 666,666, so FileLength ends at 18,666,666 ticks, about 1.87 s.
                long sampleTime = (long)(frame.TimeStamp.Subtract(firstFrameTime).Ticks * ratio) - (long)(diffTime * ratio);
                long duration = (long)(frame.Duration * ratio);

                // 每個 video sample 的時間戳取自幀的捕獲時間減去 firstFrameTime 的差值，一旦有一個樣本
                // 倒退或早於前一個樣本，編碼器就把整段檔案吃壞。
                // 這裡保證每個即將「真正寫入」編碼器的 video sample 時間嚴格遞增：不符合就跳過，
                // 跳過的幀不會算進 FileLength 與 WrittenVideoFrames。
                if (sampleTime <= lastVideoSampleTime)
                {
                    // On the very first frame, diffTime 0 gives sample time 0, which is above -1
                    // and is written; a first frame with diffTime > 0 gets a negative time and is
                    // skipped here.
                    Interlocked.Increment(ref skippedStaleVideoFrames);
                    return false;
                }

                // BeginWrite marks a write in progress, and EndWrite in finally clears that mark
                // even when WriteVideoSample throws, so a failed write never looks overdue to
                // Dispose; the exception still propagates and the counters below stay unchanged.
                var startedTicks = BeginWrite();
                long elapsedTicks;
                try
                {
                    WmfLibrary.WriteVideoSample(
                        frame.Image.DataPointer,
                        frame.Image.Width,
                        frame.Image.Height,
                        sampleTime,
                        duration,
                        sinkWriter,
                        videoIndex);
                }
                finally
                {
                    elapsedTicks = EndWrite(startedTicks);
                }

                Interlocked.Increment(ref writtenVideoFrames);
                Interlocked.Add(ref totalVideoWriteTicks, elapsedTicks);
                // Read-then-exchange keeps the largest duration seen; the lock already serializes
                // the writers.
                if (elapsedTicks > Interlocked.Read(ref maxVideoWriteTicks))
                {
                    Interlocked.Exchange(ref maxVideoWriteTicks, elapsedTicks);
                }

                // Set only after a successful write, so a throwing write does not move the guard
                // forward.
                lastVideoSampleTime = sampleTime;

                FileLength = TimeSpan.FromTicks(sampleTime + duration);

                return true;
            }
        }

        // WARNING: must be run in MTA thread
        public void WriteAudio(FrameData frame, long diffTime = 0)
        {
            lock (locker)
            {
                if (Thread.CurrentThread.GetApartmentState() != ApartmentState.MTA)
                {
                    throw new InvalidOperationException("不能在非 MTA thread 上使用這個方法");
                }

                // 錄製還沒開始就直接跳過
                if (firstFrameTime == DateTime.MinValue)
                {
                    // Without a first video frame there is no time origin, so audio is dropped
                    // silently.
                    return;
                }

                if (audioIndex == int.MinValue)
                {
                    return;
                }

                if (sinkWriter == null)
                {
                    throw new InvalidOperationException("Empty sink writer");
                }

                if (frame == null)
                {
                    throw new ArgumentNullException("frame");
                }

                // 100 nano second
                long sampleTime = frame.TimeStamp.Subtract(this.firstFrameTime).Ticks - diffTime;
                long duration = frame.Duration;

                if (sampleTime <= lastAudioSampleTime)
                {
                    // Stale or repeated audio times return without error, and unlike skipped video
                    // nothing counts them.
                    return;
                }

                // Gap filler：沒有真正的音訊能餵時也要送音訊 tick，讓 SinkWriter 知道音訊串流沒有資料的時段
                if (frame.Audio == null)
                {
                    // A frame with no audio sends a stream tick at sampleTime instead of a sample;
                    // it still counts in WrittenAudioFrames and moves lastAudioSampleTime forward.
                    var startedTicks = BeginWrite();
                    try
                    {
                        sinkWriter.SendStreamTick(audioIndex, sampleTime);
                    }
                    finally
                    {
                        RecordAudioWrite(EndWrite(startedTicks));
                    }
                    lastAudioSampleTime = sampleTime;
                    return;
                }

                // The sample's own time and duration are replaced with the rebased values before
                // writing, each HResult going through AssertHr.
                HResult hr = frame.Audio.SetSampleTime(sampleTime);
                WmfLibrary.AssertHr("SetSampleTime", hr);

                hr = frame.Audio.SetSampleDuration(duration);
                WmfLibrary.AssertHr("SetSampleDuration", hr);

                // WriteAudio 也要計時：每次 WriteSample 的成本都算進音訊寫入統計
                var audioStartedTicks = BeginWrite();
                try
                {
                    sinkWriter.WriteSample(audioIndex, frame.Audio);
                }
                finally
                {
                    RecordAudioWrite(EndWrite(audioStartedTicks));
                }

                lastAudioSampleTime = sampleTime;
            }
        }

        /// <summary>
        /// Shared by the stream-tick path and the sample path, so both feed the same audio
        /// statistics.
        /// </summary>
        private void RecordAudioWrite(long elapsedTicks)
        {
            Interlocked.Increment(ref writtenAudioFrames);
            Interlocked.Add(ref totalAudioWriteTicks, elapsedTicks);
            if (elapsedTicks > Interlocked.Read(ref maxAudioWriteTicks))
            {
                Interlocked.Exchange(ref maxAudioWriteTicks, elapsedTicks);
            }
        }

        // 測試專用：模擬一次卡住的寫入（把開始時間戳往回推兩倍逾時，讓 Dispose 逾時逃生會看到）
        internal void SimulateOverdueWrite()
        {
            // Moves the start mark back by twice the timeout, 4 s with the 2 s timeout, so
            // IsWriteOverdue is true until the next EndWrite clears it.
            Interlocked.Exchange(ref writeStartedTimestamp,
                Stopwatch.GetTimestamp() - (long)(FinalizeWaitTimeout.TotalSeconds * 2 * Stopwatch.Frequency));
        }

        private long BeginWrite()
        {
            // The same timestamp is stored and returned, so the caller measures from exactly the
            // mark Dispose checks.
            var now = Stopwatch.GetTimestamp();
            Interlocked.Exchange(ref writeStartedTimestamp, now);
            return now;
        }

        // 回傳 Stopwatch ticks 差值
        private long EndWrite(long started)
        {
            // Zero is the no-write-in-progress marker that IsWriteOverdue tests.
            Interlocked.Exchange(ref writeStartedTimestamp, 0);
            return Stopwatch.GetTimestamp() - started;
        }

        /// <summary>
        /// Blocks on a synchronous ReadSample from any stream of the audio source reader. The
        /// timestamp is the wall-clock time taken before the read, and duration is the ticks the
        /// read took; a read lasting 20 ms yields 200,000.
        /// </summary>
        public void GrabAudioSample(out IMFSample? sample, out DateTime timeStamp, out long duration)
        {
            // With no audio stream or an empty read, the caller gets a null sample, the current
            // time and zero duration.
            sample = null;
            timeStamp = DateTime.Now;
            duration = 0;

            if (audioIndex == int.MinValue)
            {
                return;
            }

            // safe handle
            try
            {
                DateTime start = DateTime.Now;
                HResult hResult = audioReader!.ReadSample(
                     unchecked((int)MF_SOURCE_READER.AnyStream),
                     0,
                     out _,
                     out _,
                     out _,
                     out sample);
                DateTime end = DateTime.Now;

                WmfLibrary.AssertHr("ReadSample", hResult);

                if (sample == null)
                {
                    return;
                }

                timeStamp = start;
                duration = end.Subtract(start).Ticks;
            }
            catch (Exception err)
            {
                // Errors are reported to FlowDiagnostics and not rethrown, so a failing read does
                // not throw to the caller.
                FlowDiagnostics.Report(nameof(FileRecorder), err, nameof(GrabAudioSample));
            }
        }

        public void Dispose()
        {
            if (sinkWriter == null)
            {
                // Returns at once when never initialized, already finalized or abandoned, so a
                // second call does nothing.
                return;
            }

            // 卡住時不能等 lock：lock 裡是 finalize，會 hang 住
            if (IsWriteOverdue || !Monitor.TryEnter(locker, FinalizeWaitTimeout))
            {
                // 這個物件的 finalize 程序已放棄執行（因為這件事而被 dispose）
                sinkWriter = null;
                // The || short-circuits: when a write is overdue TryEnter is never called, and
                // when TryEnter times out the lock is not held, so neither path calls
                // Monitor.Exit. The writer is dropped without Finalize_ or release, and
                // IsAbandoned tells the owner the file was not finalized.
                IsAbandoned = true;
                FlowDiagnostics.Report(nameof(FileRecorder), new TimeoutException("sink writer stalled, abandoned without finalize: " + OutputFileName), nameof(Dispose));
                return;
            }

            try
            {
                // Finalize runs while holding locker, so no WriteVideo or WriteAudio can
                // interleave with it.
                FinalizeSinkWriter();
            }
            finally
            {
                Monitor.Exit(locker);
            }
        }

        /// <summary>
        /// Set only by the timeout path in Dispose; a normal finalize leaves it false even when
        /// finalize reports an error.
        /// </summary>
        public bool IsAbandoned { get; private set; }

        private void FinalizeSinkWriter()
        {
            // The work runs as a thread-pool task, whose threads are MTA, and the calling thread
            // blocks on Wait until it finishes.
            Task.Run(() =>
            {
                // Copying and then clearing the field first makes later Dispose calls see null and
                // return.
                IMFSinkWriter? sinkWriter = this.sinkWriter;
                this.sinkWriter = null;

                try
                {
                    HResult hr;
                    // should notify end of segment for audioreader
                    if (audioIndex != int.MinValue)
                    {
                        // The audio segment is ended, and its reader released, before the video
                        // segment is ended and Finalize_ writes the file.
                        hr = sinkWriter!.NotifyEndOfSegment(audioIndex);
                        WmfLibrary.AssertHr("NotifyEndOfSegment", hr);
                        Marshal.ReleaseComObject(audioReader!);
                        audioReader = null;
                    }

                    hr = sinkWriter!.NotifyEndOfSegment(videoIndex);
                    WmfLibrary.AssertHr("NotifyEndOfSegment", hr);

                    hr = sinkWriter!.Finalize_();
                    WmfLibrary.AssertHr("Finalize_", hr);
                }
                catch (Exception err)
                {
                    FlowDiagnostics.Report(nameof(FileRecorder), err, nameof(FinalizeSinkWriter));
                }
                finally
                {
                    // Releases the audio reader here when an error skipped the earlier release,
                    // then releases the sink writer on every path.
                    if (audioReader != null)
                    {
                        Marshal.ReleaseComObject(audioReader);
                        audioReader = null;
                    }
                    COMBase.SafeRelease(sinkWriter);
                }
            }).Wait();
        }

    }
}
