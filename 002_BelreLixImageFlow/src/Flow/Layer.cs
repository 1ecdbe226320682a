/*
 * Composites one overlay frame onto each video frame on a dedicated background thread, then passes
 * the frame to the next node. OnFrame queues video frames and signals an AutoResetEvent, while
 * non-video frames go straight to the next node. The worker wakes, drains the queue and blends the
 * cached overlay into each frame after rescaling it to the frame's size. AddLayerFrame and
 * IsEnabled replace the overlay under OpLock. The worker also takes OpLock while blending, so the
 * overlay cannot be swapped or disposed mid-composite. Disposal cancels the token, wakes the
 * worker and waits up to three seconds for it.
 */
using BelreLix.Core.Diagnostics;
using BelreLix.ImageFlow.Transform;
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace BelreLix.ImageFlow.Flow
{
    /// <summary>
    /// 將各 Layer 都疊加到 Frame 中
    /// </summary>
    public class Layer : BaseFlow
    {
        #region Fields, Properties, Events

        // Task
        private Thread layerTask;
        /// <summary>
        /// Auto-reset, so several Sets before the worker waits collapse into one wake-up; this is
        /// why the worker drains the whole queue each time it wakes.
        /// </summary>
        private AutoResetEvent layerResetEvent;

        // Queue
        private readonly ConcurrentQueue<FrameData> frameQueue = new();
        /// <summary>
        /// With auto-drop, OnFrame keeps at most this many frames queued by discarding the oldest
        /// first.
        /// </summary>
        private const int MaxQueuedFrames = 4;

        // 背景 worker 錯誤：靜默丟棄只會掩蓋問題，定期回報給 ErrorCallback
        private readonly SuppressedFailureLog workerFailures;

        // CancellationTokenSource
        private readonly CancellationTokenSource layerTaskCts = new();

        // frame cache
        private FrameData? layerFrameCache;

        // 依目前 frame 解析度縮放過的 layer 快取（由背景 worker 維護，避免每幀配置）
        private FrameImage? scaledLayerCache;
        /// <summary>
        /// Reference of the overlay that scaledLayerCache was last resized from; a different
        /// reference forces a new resize even when the sizes match.
        /// </summary>
        private FrameData? scaledLayerKey;

        // 背景 worker 每次被喚醒時呼叫
        internal Action? WorkerWakeHook { get; set; }

        // Implement
        public override bool IsEnabled
        {
            get => base.IsEnabled;
            set
            {
                lock (OpLock)
                {
                    base.IsEnabled = value;
                    // Turning the node on or off discards the current overlay, so after
                    // re-enabling, frames pass through unchanged until AddLayerFrame supplies a
                    // new one.
                    KeepLayerFrameCache(null);
                    FpsCounter.Reset();
                }
            }
        }

        #endregion Fields, Properties, Events

        #region Constructors (1)

        /// <summary>
        /// 將各 Layer 都疊加到 Frame 中
        /// </summary>
        /// <param name="isAutoDropEnabled">是否允許自動丟棄來不及處理的錄影資料</param>
        public Layer(bool isAutoDropEnabled) : base(isAutoDropEnabled)
        {
            // Exceptions from the worker's outer loop are recorded here rather than reported one
            // by one; whatever the log emits goes to ReportError tagged as thread guard.
            workerFailures = new SuppressedFailureLog("Layer worker", ex => ReportError(ex, "thread guard"));
            InitTask();
        }

        #endregion Constructors

        #region Instance methods (6)

        protected override void OnFrame(FrameData frame)
        {
            lock (OpLock)
            {
                if (frame is null) return;

                // 當要停止 Task 時，略過不處理了
                if (layerTaskCts.IsCancellationRequested)
                {
                    // Once disposal has started no worker will consume frames, so they are
                    // disposed here.
                    frame.Dispose();
                    return;
                }

                if (frame.IsVideoFrame)
                {
                    // 佇列滿了且啟用自動丟棄時，丟棄最舊影格，避免記憶體無止盡成長
                    if (IsAutoDropEnabled)
                        while (frameQueue.Count >= MaxQueuedFrames && frameQueue.TryDequeue(out var stale))
                            stale.Dispose();

                    // Example: with four frames already queued, the loop above drops one, leaving
                    // three, and this enqueue brings the count back to four.
                    frameQueue.Enqueue(frame);
                    layerResetEvent.Set();
                }
                else
                {
                    // Non-video frames bypass the queue, so they can reach the next node ahead of
                    // earlier video frames still waiting here.
                    NextFlow?.AddFrame(frame);
                }
            }
        }

        /// <summary>
        /// 處理釋放資源
        /// </summary>
        protected override void OnDispose()
        {
            lock (OpLock)
            {
                // Disabling releases the overlay and scaled cache, then Flush disposes queued
                // frames, so the worker finds nothing to composite when it wakes.
                IsEnabled = false;
                Flush();
                layerTaskCts.Cancel();
                layerResetEvent.Set();
            }
            // Joined outside OpLock because the worker takes OpLock while compositing, and holding
            // it here could keep the worker from finishing; a timeout is only reported.
            if (layerTask.Join(TimeSpan.FromMilliseconds(3000)) is false)
                ReportError(new TimeoutException("Join timeout - thread will finish on its own"), "dispose");
            layerTaskCts.Dispose();
            layerResetEvent.Dispose();
            ReleaseScaledLayer();
        }

        /// <summary>
        /// 清除 Queue 裡的資料
        /// </summary>
        public override void Flush()
        {
            lock (OpLock)
            {
                KeepLayerFrameCache(null);
                while (frameQueue.TryDequeue(out var frame))
                    frame.Dispose();
            }
        }

        /// <summary>
        /// 增加要疊加的影像影格
        /// </summary>
        /// <param name="layerFrame">要疊加的影像影格</param>
        public void AddLayerFrame(FrameData layerFrame)
        {
            lock (OpLock)
            {
                // The node takes ownership of layerFrame: the previous overlay is disposed now,
                // and this one is disposed when replaced, on Flush, or when IsEnabled is set.
                KeepLayerFrameCache(layerFrame);
            }
        }

        /// <summary>
        /// 判斷目前的 Queue 裡是否有要處理的 Frame
        /// </summary>
        protected override bool IsOverLoading()
        {
            var frames = frameQueue.ToArray();
            if (frames.Length <= 1) return false;
            // Overloaded when queued frames span more than 100 ms. For example, first and last
            // stamps 120 ms apart give true and 80 ms apart give false; a single frame never
            // counts.
            return frames[^1].TimeStamp.Subtract(frames[0].TimeStamp).TotalMilliseconds > 100;
        }

        /// <summary>
        /// 初始化背景工作執行緒
        /// </summary>
        private void InitTask()
        {
            if (layerTask is not null)
                throw new InvalidOperationException("layerTask is exist");

            layerResetEvent = new AutoResetEvent(initialState: false);
            layerTask = new Thread(() =>
            {
                while (!layerTaskCts.IsCancellationRequested)
                {
                    try
                    {
                        workerFailures.TryFlush();
                        layerResetEvent.WaitOne();
                        // Optional hook run on every wake-up, before the queue is drained.
                        WorkerWakeHook?.Invoke();
                        while (frameQueue.TryDequeue(out var frame))
                        {
                            // 當要停止 Task 時，略過不處理了
                            if (layerTaskCts.IsCancellationRequested)
                            {
                                frame.Dispose();
                                // Returning ends the worker thread outright instead of finishing
                                // the drain.
                                return;
                            }

                            // Tracks whether the frame was handed on or deliberately disposed, so
                            // the finally block disposes it only when an exception interrupted
                            // processing.
                            var frameConsumed = false;
                            try
                            {
                                // While disabled or without an overlay, frames pass through
                                // untouched and are not counted by FpsCounter.
                                if (!IsEnabled || layerFrameCache is null)
                                {
                                    NextFlow?.AddFrame(frame);
                                    frameConsumed = true;
                                    continue;
                                }

                                // Under overload the frame is disposed rather than forwarded, so
                                // downstream nodes see a gap instead of a growing delay.
                                if (IsAutoDropEnabled && IsOverLoading())
                                {
                                    frame.Dispose();
                                    frameConsumed = true;
                                    continue;
                                }

                                FpsCounter.Tick();
                                // The overlay is checked again under OpLock because AddLayerFrame
                                // or IsEnabled may have cleared it since the unlocked check above.
                                lock (OpLock)
                                {
                                    // 做 layer 層的處理
                                    if (layerFrameCache is not null)
                                        CompositeByCpu(frame, layerFrameCache);
                                }

                                NextFlow?.AddFrame(frame);
                                frameConsumed = true;
                            }
                            catch (Exception ex)
                            {
                                ReportError(ex, "composite worker");
                            }
                            finally
                            {
                                if (!frameConsumed)
                                    frame.Dispose();
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        workerFailures.Record(e);
                        workerFailures.BackOff();
                    }
                }
            })
            { IsBackground = true, Priority = ThreadPriority.AboveNormal };
            layerTask.Start();
        }

        private void CompositeByCpu(FrameData frame, FrameData? layer)
        {
            // Only overlays with BgraOps.Bpp channels are blended; any other overlay leaves the
            // frame unchanged.
            if (layer?.Image is null || layer.Image.NumberOfChannels != BgraOps.Bpp)
                return;

            var fw = frame.Image.Width;
            var fh = frame.Image.Height;

            // layer 與目前 frame 解析度不一致時，先縮放到 frame 尺寸再疊加（雙線性插值）
            if (ReferenceEquals(scaledLayerKey, layer) is false
                || scaledLayerCache is null
                || scaledLayerCache.Width != fw
                || scaledLayerCache.Height != fh)
            {
                // The buffer is reallocated only when the frame size changes; a new overlay at the
                // same size just reuses it. Example: a 1920x1080 overlay over 1280x720 frames gets
                // one 1280x720 buffer, which is kept until the overlay reference or frame size
                // changes.
                if (scaledLayerCache is null || scaledLayerCache.Width != fw || scaledLayerCache.Height != fh)
                {
                    scaledLayerCache?.Dispose();
                    scaledLayerCache = new FrameImage(frame.Image.Pool, fw, fh, BgraOps.Bpp);
                }
                // Strides are taken as width times BgraOps.Bpp for both images.
                BgraOps.ResizeBilinear(
                    layer.Image.DataPointer, layer.Image.Width * BgraOps.Bpp,
                    new System.Drawing.Rectangle(0, 0, layer.Image.Width, layer.Image.Height),
                    scaledLayerCache.DataPointer, fw * BgraOps.Bpp,
                    new System.Drawing.Rectangle(0, 0, fw, fh));
                scaledLayerKey = layer;
            }

            // Blends into the frame's own buffer, so the frame the worker forwards is the
            // composited one.
            BgraOps.BlendPremultiplied(scaledLayerCache.DataPointer, frame.Image.DataPointer, fw, fh);
        }

        private void ReleaseScaledLayer()
        {
            scaledLayerCache?.Dispose();
            scaledLayerCache = null;
            scaledLayerKey = null;
        }

        private void KeepLayerFrameCache(FrameData? layerFrame)
        {
            layerFrameCache?.Dispose();
            layerFrameCache = layerFrame;
            // Any scaled copy belongs to the old overlay, so it is dropped together with it.
            ReleaseScaledLayer();
        }

        #endregion Instance methods
    }
}
