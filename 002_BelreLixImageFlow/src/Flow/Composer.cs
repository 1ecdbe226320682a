namespace BelreLix.ImageFlow.Flow;

using BelreLix.ImageFlow.Transform;
using BelreLix.Core.Diagnostics;
using System.Collections.Concurrent;
using System.Drawing;

/// <summary>
/// Merges channel-0 (main) frames with the latest frame from any other channel (sub) on a dedicated
/// worker thread. Output lags one main frame because each main frame is held until the next one
/// arrives.
/// </summary>
public class Composer : BaseFlow {
    public enum ComposeMode {
        None,
        Split,
        Pip,
    }

    // 隊列最多保留幾幀影像
    private const int MaxQueuedFrames = 4;

    // 主影像(通道 0)過了這麼久仍沒下一幀、副影像仍在 → 改由副影像驅動輸出
    private static readonly TimeSpan MainStallThreshold = TimeSpan.FromMilliseconds(100);

    // A sub-driven frame is stamped with the held main's stamp plus the time since the held
    // main arrived, less this margin.
    private static readonly TimeSpan SubDrivenStampMargin = TimeSpan.FromMilliseconds(1000d / 30);

    /// <summary>
    /// Filled under OpLock in OnFrame and Flush, and drained lock-free by the worker.
    /// </summary>
    private readonly ConcurrentQueue<FrameData> frameQueue = new ConcurrentQueue<FrameData>();

    // 合成任務的 Cancellation Token Source
    private readonly CancellationTokenSource composeTaskCts = new CancellationTokenSource();

    private Thread composerTask = null;
    private AutoResetEvent composeResetEvent = null;
    private readonly SuppressedFailureLog workerFailures;

    // The most-recent undelivered main frame ("swap slot"). Held until the next one arrives,
    // then composed and sent (see SwapHeldMain).
    private FrameData heldMain;
    private DateTime heldMainArrival;

    // Earliest time the next sub-driven frame may be emitted while a main FPS is set.
    private DateTime nextSubDrivenSlot = DateTime.MinValue;

    // Once a held main frame has been handed to the next flow by the sub-driven path, it must
    // NOT be sent a second time when the next main frame arrives (SwapHeldMain then disposes it).
    private bool heldMainConsumed;

    private FrameData subFrameCache;

    // Cached scaled copy of the sub frame: while the key (source frame, source rect,
    // destination size) stays the same, the scaling is done once and only copied per frame.
    private FrameImage scaledSubCache;
    private FrameData scaledSubKey;
    private Rectangle scaledSubSrcRect;
    private Size scaledSubDstSize;
    private bool scaledSubFilled;

    public Composer(bool isAutoDropEnabled) : base(isAutoDropEnabled) {
        workerFailures = new SuppressedFailureLog("Composer worker", ex => ReportError(ex, "thread guard"));
        InitTask();
    }

    public override bool IsEnabled {
        get {
            return base.IsEnabled;
        }
        set {
            lock (OpLock) {
                base.IsEnabled = value;
                // Dropping the cached sub frame makes main frames pass through until a new sub
                // frame arrives.
                KeepSubFrameCache(null);
                FpsCounter.Reset();
            }
        }
    }

    protected override void OnFrame(FrameData frame) {
        lock (OpLock) {
            if (frame == null) {
                return;
            }

            // 隊列關閉後直接丟棄（持鎖重查，杜絕與 Dispose 競爭後往已無消費者的隊列入隊洩漏幀）
            if (composeTaskCts.IsCancellationRequested) {
                // Once cancellation is requested the worker may have exited, so a queued frame
                // would never be disposed.
                frame.Dispose();
                return;
            }

            // 影片幀進隊列等合成執行緒處理（持鎖入隊，與 Flush 的清空互斥，避免被 Flush 漏清而洩漏）
            if (frame.IsVideoFrame) {
                // 自動丟幀：隊列已滿時丟掉最舊的幀
                if (IsAutoDropEnabled) {
                    // With MaxQueuedFrames = 4 the queue holds at most 4 frames after enqueue: the
                    // oldest are discarded first.
                    while (frameQueue.Count >= MaxQueuedFrames && frameQueue.TryDequeue(out FrameData dropped)) {
                        dropped.Dispose();
                    }
                }

                frameQueue.Enqueue(frame);
                composeResetEvent.Set();
                return;
            }

            // 其他類型(非視訊)的幀不需要合成，直接送到下一個 flow
            IFlow nextFlow = NextFlow;
            if (nextFlow == null) {
                frame.Dispose();
                return;
            }

            // Non-video frames bypass the queue, so they can reach the next flow ahead of video
            // frames still queued.
            nextFlow.AddFrame(frame);
        }
    }

    protected override void OnDispose() {
        lock (OpLock) {
            // Disabling first clears the sub cache, so Compose stops touching sub pixels before
            // Flush releases them.
            IsEnabled = false;
            Flush();

            // 停止合成任務（不持鎖等待，避免任務在等鎖時死鎖）
            composeTaskCts.Cancel();
            composeResetEvent.Set();
        }

        // 短暫等待工作執行緒自然結束，超時也不強制中止
        if (!composerTask.Join(TimeSpan.FromMilliseconds(3000))) {
            ReportError(new TimeoutException("Join timeout - thread will finish on its own"), "dispose");
        }

        // These are disposed even after a join timeout, while the worker may still be running.
        composeTaskCts.Dispose();
        composeResetEvent.Dispose();
    }

    public override void Flush() {
        lock (OpLock) {
            KeepSubFrameCache(null);
            ReleaseScaledSub();

            // 清空換位槽與隊列中的影片幀，避免關閉後再被送出
            heldMain?.Dispose();
            heldMain = null;
            heldMainConsumed = false;

            while (frameQueue.TryDequeue(out FrameData frame)) {
                frame.Dispose();
            }
        }
    }

    public ComposeMode ImageComposeMode {
        get {
            lock (OpLock) {
                return imageComposeMode;
            }
        }
        set {
            lock (OpLock) {
                imageComposeMode = value;
            }
        }
    }

    public const double MinSplitRatio = 0.1;
    public const double MaxSplitRatio = 0.9;

    public double SplitRatio {
        get {
            lock (OpLock) {
                return splitRatio;
            }
        }
        set {
            lock (OpLock) {
                // 限制比例，左右都保留版面空間
                splitRatio = Math.Clamp(value, MinSplitRatio, MaxSplitRatio);
            }
        }
    }

    protected override bool IsOverLoading() {
        // 用隊列快照判負載，不取出已佇列的幀
        FrameData[] snapshot = frameQueue.ToArray();
        // The load test needs at least two queued frames. It reports overload when the queued
        // timestamps span more than 100 ms.
        if (snapshot.Length <= 1) {
            return false;
        }

        FrameData firstFrame = snapshot[0];
        FrameData lastFrame = snapshot[snapshot.Length - 1];
        return (lastFrame.TimeStamp.Subtract(firstFrame.TimeStamp)).TotalMilliseconds > 100;
    }

    private ComposeMode imageComposeMode = ComposeMode.None;
    private double splitRatio = 0.5;

    public double MainFps {
        get {
            lock (OpLock) {
                return mainFps;
            }
        }
        set {
            lock (OpLock) {
                mainFps = value;
            }
        }
    }

    public Rectangle PipRectangle {
        get; private set;
    }

    // caller provides value to set pip position
    public PointF? PipPosition {
        get {
            lock (OpLock) {
                return pipPosition;
            }
        }
        set {
            lock (OpLock) {
                pipPosition = value;
            }
        }
    }

    private double mainFps = 0;
    private PointF? pipPosition = null;

    private void InitTask() {
        if (composerTask != null) {
            throw new InvalidOperationException("composerTask is exist");
        }

        composeResetEvent = new AutoResetEvent(false);
        composerTask = new Thread(() => {
            // 只在停止請求後才退出，出錯會記錄並繼續執行。
            while (!composeTaskCts.IsCancellationRequested) {
                try {
                    workerFailures.TryFlush();
                    composeResetEvent.WaitOne();

                    while (frameQueue.TryDequeue(out FrameData rawFrame)) {
                        // Once ownership of the frame is transferred downstream, this worker
                        // must never dispose it again. The finally block only covers early
                        // outs and the failure path where the frame was still local.
                        bool transferred = false;
                        try {
                            // Sub frames replace the cache, which takes ownership of them. They
                            // are never sent on their own.
                            if (rawFrame.Channel != 0) {
                                KeepSubFrameCache(rawFrame);
                                transferred = true;

                                // 副影像幀不送出，只作為驅動時鐘：主幀停頓時由副影像
                                // 驅動合成，補上主幀停頓時的 FPS 空窗。
                                FrameData driven = TryDriveBySub();
                                if (driven != null) {
                                    NextFlow?.AddFrame(driven);
                                    FpsCounter.Tick();
                                }
                                continue;
                            }

                            // 合成關閉或沒有副影像時：主幀直接透傳。
                            if (!IsEnabled || subFrameCache == null) {
                                // Release the held main alongside the passthrough so no frame is leaked.
                                FrameData held = TakeHeldMain();
                                IFlow next = NextFlow;
                                if (held != null) {
                                    if (next != null) {
                                        next.AddFrame(held);
                                    } else {
                                        held.Dispose();
                                    }
                                }
                                if (next != null) {
                                    next.AddFrame(rawFrame);
                                    transferred = true;
                                }
                                continue;
                            }

                            if (IsAutoDropEnabled && IsOverLoading()) {
                                rawFrame.Dispose();
                                transferred = true;
                                continue;
                            }

                            // Hold the new main frame and send the previously held one, composed.
                            transferred = true;
                            FrameData frame = SwapHeldMain(rawFrame);
                            if (frame != null) {
                                NextFlow?.AddFrame(frame);
                                FpsCounter.Tick();
                            }
                        } catch (Exception ex) {
                            ReportError(ex, "compose worker");
                        } finally {
                            if (!transferred) {
                                rawFrame.Dispose();
                            }
                        }
                    }
                } catch (Exception ex) {
                    workerFailures.Record(ex);
                    workerFailures.BackOff();
                }
            }
        });

        composerTask.IsBackground = true;
        composerTask.Priority = ThreadPriority.AboveNormal;
        composerTask.Start();
    }

    private void PipByCpu(FrameData frame, FrameData sub) {
        // 主影像與副影像寬高可以不同，小窗是主影像的一塊矩形區域；
        // 位置由使用者拖動決定。
        int mainWidth = frame.Image.Width;
        int mainHeight = frame.Image.Height;
        int subWidth = sub.Image.Width;
        int subHeight = sub.Image.Height;

        // The sizes come from GeometryCommon.GetPipRect with an argument of 5.
        Rectangle pipRectangle = Transform.GeometryCommon.GetPipRect(mainWidth, mainHeight, subWidth, subHeight, 5d);

        // PipPosition is a fraction of the main size. Example: X 0.5 on a 1920-wide frame gives
        // 960, clamped so the window stays inside the frame.
        PointF? position = pipPosition; // 位置由 UI 拖動寫入（caller 已鎖定 OpLock）
        if (position != null) {
            pipRectangle.X = Math.Clamp((int)(position.Value.X * mainWidth), 0, mainWidth - pipRectangle.Width);
            pipRectangle.Y = Math.Clamp((int)(position.Value.Y * mainHeight), 0, mainHeight - pipRectangle.Height);
        }

        PipRectangle = pipRectangle;

        // The stride is width × 4 because the frames are 4-byte BGRA.
        ScaleSubInto(sub, new Rectangle(0, 0, subWidth, subHeight), frame.Image.DataPointer, mainWidth * 4, pipRectangle);
    }

    private void SplitByCpu(FrameData frame, FrameData sub) {
        // 主影像與副影像寬高可以不同。
        int mainWidth = frame.Image.Width;
        int mainHeight = frame.Image.Height;
        int subWidth = sub.Image.Width;
        int subHeight = sub.Image.Height;

        // 左半顯示主影像，右半顯示副影像（split ratio 為主影像佔比）
        int splitWidth = (int)(mainWidth * splitRatio);
        int otherWidth = mainWidth - splitWidth;

        // 左半：主影像中央裁切到左半寬高
        Rectangle mainCropRect = new Rectangle((mainWidth - splitWidth) / 2, 0, splitWidth, mainHeight);

        // 右半：副影像裁切到與右半相同寬高比後寬高插值到右半
        double otherRatio = otherWidth * 1.0 / mainHeight;
        Rectangle subCropRect;
        if (mainWidth == subWidth && mainHeight == subHeight) {
            subCropRect = new Rectangle((subWidth - otherWidth) / 2, 0, otherWidth, subHeight);
        }
        else if (((int)(subWidth / otherRatio)) >= subHeight) {
            int subCropWidth = (int)(subHeight * otherRatio);
            subCropRect = new Rectangle(subWidth / 2 - subCropWidth / 2, 0, subCropWidth, subHeight);
        }
        else {
            int subCropHeight = (int)(subWidth / otherRatio);
            subCropRect = new Rectangle(0, subHeight / 2 - subCropHeight / 2, subWidth, subCropHeight);
        }

        // 1. 左半：主影像中央裁切後寫回主影像左半
        BgraOps.ResizeBilinear(frame.Image.DataPointer, mainWidth * 4, mainCropRect, frame.Image.DataPointer, mainWidth * 4, new Rectangle(0, 0, splitWidth, mainHeight));

        // 2. 右半：副影像裁切後插值到右半
        if (subCropRect.Width == otherWidth && subCropRect.Height == mainHeight) {
            // 尺寸相同時直接插值
            BgraOps.ResizeBilinear(sub.Image.DataPointer, subWidth * 4, subCropRect, frame.Image.DataPointer, mainWidth * 4, new Rectangle(splitWidth, 0, otherWidth, mainHeight));
        }
        else {
            // 其他情況走快取的縮放路徑
            ScaleSubInto(sub, subCropRect, frame.Image.DataPointer, mainWidth * 4, new Rectangle(splitWidth, 0, otherWidth, mainHeight));
        }
    }

    // Hold-slot core (called from the worker; returns a frame to send or null).
    // The incoming main frame takes the slot; the previously held one is composed and
    // returned, unless the sub-driven path already sent it, in which case it is released.
    private FrameData SwapHeldMain(FrameData incoming) {
        lock (OpLock) {
            FrameData previous = heldMain;
            bool previousConsumed = heldMainConsumed;

            // The incoming frame is the new swap slot regardless of how the slot frame leaves
            heldMain = incoming;
            heldMainArrival = DateTime.Now;
            heldMainConsumed = false;

            if (previous == null) {
                // Nothing pending: slot the frame and emit nothing
                return null;
            }

            if (previousConsumed) {
                // The sub-driven path already handed this frame downstream; sending it again
                // would duplicate output, so simply release it
                previous.Dispose();
                return null;
            }

            // Compose the previously held main and emit it with its own stamp.
            try {
                Compose(previous);
            } catch {
                previous.Dispose();
                throw;
            }
            return previous;
        }
    }

    // Take the held frame out of the slot (sub stream gone / compose off). A frame already
    // sent by the sub-driven path is released; an unsent one is handed back.
    private FrameData TakeHeldMain() {
        lock (OpLock) {
            FrameData held = heldMain;
            heldMain = null;

            if (held != null && heldMainConsumed) {
                held.Dispose();
                held = null;
            }

            heldMainConsumed = false;
            return held;
        }
    }

    // Sub-driven output (called from the worker; returns a frame to send or null).
    // When the main stream has stalled, a composed copy of the held main is emitted.
    private FrameData TryDriveBySub() {
        lock (OpLock) {
            if (!IsEnabled || heldMain == null || subFrameCache == null) {
                return null;
            }

            DateTime now = DateTime.Now;
            TimeSpan lastMainEmission = now - heldMainArrival;
            if (lastMainEmission < MainStallThreshold) {
                // Main stream still nominal
                return null;
            }

            // While a main FPS is set, driven frames are paced at the main frame period.
            TimeSpan targetPeriod = mainFps > 0 ? TimeSpan.FromMilliseconds(1000d / mainFps) : TimeSpan.Zero;
            TimeSpan driveGap = TimeSpan.FromTicks(targetPeriod.Ticks / 2);
            // Example: at 30 fps the period is 33.3 ms and the gap 16.7 ms, so a sub frame
            // arriving up to half a period early still emits.
            if (mainFps > 0 && nextSubDrivenSlot != DateTime.MinValue && now < nextSubDrivenSlot - driveGap) {
                return null;
            }

            FrameData driven = heldMain.Clone();
            // The stamp moves forward by the stall time less about one 30 fps frame, so driven
            // frames keep advancing.
            driven.TimeStamp = heldMain.TimeStamp + lastMainEmission - SubDrivenStampMargin;
            Compose(driven);

            // The held main stays in the slot until the next swap or flush; it is not sent again.
            heldMainConsumed = true;

            if (mainFps > 0) {
                // When emission has fallen behind, the schedule resets from now rather than
                // bursting to catch up.
                DateTime reference = nextSubDrivenSlot < now - driveGap ? now - driveGap : nextSubDrivenSlot;
                nextSubDrivenSlot = reference + targetPeriod;
            }

            return driven;
        }
    }

    private void Compose(FrameData frame) {
        if (subFrameCache == null) {
            return;
        }

        // In mode None the frame leaves unchanged.
        if (ImageComposeMode == ComposeMode.Pip) {
            PipByCpu(frame, subFrameCache);
        }
        else if (ImageComposeMode == ComposeMode.Split) {
            SplitByCpu(frame, subFrameCache);
        }
    }

    private void KeepSubFrameCache(FrameData frame) {
        lock (OpLock) {
            if (frame != null && composeTaskCts.IsCancellationRequested) {
                frame.Dispose();
                frame = null;
            }
            subFrameCache?.Dispose();
            subFrameCache = frame;
        }
    }

    // Scale the sub region into the output rect: a new key is scaled directly; a repeated key
    // is scaled once into the cache, which is then copied into the output rect.
    private void ScaleSubInto(FrameData sub, Rectangle srcRect, nint dstBase, int dstStride, Rectangle dstRect) {
        // The key uses reference identity of the sub frame, so a new sub frame always forces a
        // rescale.
        bool cacheValid = ReferenceEquals(scaledSubKey, sub) && scaledSubSrcRect == srcRect && scaledSubDstSize == dstRect.Size;
        if (!cacheValid) {
            // On the first use of a key the sub is scaled straight into the output, and the cache
            // is filled only if the same key repeats.
            BgraOps.Resize(sub.Image.DataPointer, sub.Image.Width * 4, srcRect, dstBase, dstStride, dstRect);
            scaledSubKey = sub;
            scaledSubSrcRect = srcRect;
            scaledSubDstSize = dstRect.Size;
            scaledSubFilled = false;
            return;
        }

        if (!scaledSubFilled) {
            if (scaledSubCache == null || scaledSubCache.Width != dstRect.Width || scaledSubCache.Height != dstRect.Height) {
                scaledSubCache?.Dispose();
                scaledSubCache = new FrameImage(sub.Image.Pool, dstRect.Width, dstRect.Height, 4);
            }

            BgraOps.Resize(sub.Image.DataPointer, sub.Image.Width * 4, srcRect, scaledSubCache.DataPointer, dstRect.Width * 4, new Rectangle(0, 0, dstRect.Width, dstRect.Height));
            scaledSubFilled = true;
        }

        BgraOps.ResizeBilinear(scaledSubCache.DataPointer, dstRect.Width * 4, new Rectangle(0, 0, dstRect.Width, dstRect.Height), dstBase, dstStride, dstRect);
    }

    private void ReleaseScaledSub() {
        scaledSubCache?.Dispose();
        scaledSubCache = null;
        scaledSubKey = null;
        scaledSubFilled = false;
    }
}
