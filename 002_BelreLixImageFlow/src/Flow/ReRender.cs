/*
 * Hands each video frame to an optional callback on a dedicated highest-priority thread, then
 * forwards it to the next node. OnFrame queues video frames and signals the worker, while
 * non-video frames go straight to the next node. With auto-drop, the worker skips the callback for
 * any frame that already has a successor queued. Under load only the newest frame is rendered, but
 * every frame is still forwarded. No OpLock is taken anywhere in the class.
 */
using BelreLix.Core.Diagnostics;
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace BelreLix.ImageFlow.Flow
{
    /// <summary>
    /// 再繪製
    /// </summary>
    public class ReRender : BaseFlow
    {
        #region Fields, Properties, Events

        // Task
        private Thread renderTask;
        private AutoResetEvent renderResetEvent;

        // Queue
        private readonly ConcurrentQueue<FrameData> frameQueue = new();
        /// <summary>
        /// With auto-drop on, at most this many frames wait for the worker; the oldest are disposed
        /// first.
        /// </summary>
        private const int MaxQueuedFrames = 2;

        // worker errors：靜默丟棄只會掩蓋問題，定期回報給 ErrorCallback
        private readonly SuppressedFailureLog workerFailures;

        // CancellationTokenSource
        private readonly CancellationTokenSource renderTaskCts = new();

        /// <summary>
        /// Invoked on the worker thread with each rendered frame while IsEnabled is true; cleared
        /// first during disposal.
        /// </summary>
        public Action<FrameData>? OnFrameCallback { get; set; }

        #endregion Fields, Properties, Events

        #region Constructors (1)

        /// <summary>
        /// 對影片進行再繪製
        /// </summary>
        /// <param name="isAutoDropEnabled">是否允許自動丟棄來不及處理的錄影資料</param>
        public ReRender(bool isAutoDropEnabled) : base(isAutoDropEnabled)
        {
            workerFailures = new SuppressedFailureLog("ReRender worker", ex => ReportError(ex, "thread guard"));
            InitTask();
        }

        #endregion Constructors

        #region Instance methods (4)

        /// <summary>
        /// 處理釋放資源
        /// </summary>
        protected override void OnDispose()
        {
            IsEnabled = false;
            OnFrameCallback = null;
            renderTaskCts.Cancel();
            renderResetEvent.Set();
            // Flush runs after the join so queued frames are disposed once the worker has been
            // given time to stop.
            if (renderTask.Join(TimeSpan.FromMilliseconds(3000)) is false)
                ReportError(new TimeoutException("Join timeout - thread will finish on its own"), "dispose");
            Flush();
            renderTaskCts.Dispose();
            renderResetEvent.Dispose();
        }

        protected override void OnFrame(FrameData frame)
        {
            if (frame is null) return;

            // 當要停止 Task 時，略過不處理了
            if (renderTaskCts.IsCancellationRequested)
            {
                frame.Dispose();
                return;
            }

            if (frame.IsVideoFrame)
            {
                // 佇列滿了且啟用自動丟棄時，丟棄最舊影格，避免記憶體無止盡成長
                if (IsAutoDropEnabled)
                    while (frameQueue.Count >= MaxQueuedFrames && frameQueue.TryDequeue(out var stale))
                        stale.Dispose();

                frameQueue.Enqueue(frame);
                renderResetEvent.Set();
                return;
            }

            NextFlow?.AddFrame(frame);
        }

        /// <summary>
        /// 清除 Queue 裡的資料
        /// </summary>
        public override void Flush()
        {
            while (frameQueue.TryDequeue(out var frame))
                frame.Dispose();
        }

        /// <summary>
        /// 判斷目前的 Queue 裡是否有要處理的 Frame
        /// </summary>
        protected override bool IsOverLoading()
        {
            // True whenever another frame is waiting behind the one just dequeued.
            return frameQueue.IsEmpty is false;
        }

        private void InitTask()
        {
            if (renderTask is not null)
                throw new InvalidOperationException("renderTask is exist");

            renderResetEvent = new AutoResetEvent(initialState: false);
            renderTask = new Thread(() =>
            {
                while (!renderTaskCts.IsCancellationRequested)
                {
                    try
                    {
                        workerFailures.TryFlush();
                        renderResetEvent.WaitOne();

                        // After a dispose wake-up the worker leaves at once instead of draining;
                        // OnDispose flushes what is left.
                        if (renderTaskCts.IsCancellationRequested)
                            break;

                        while (frameQueue.TryDequeue(out var frame))
                        {
                            try
                            {
                                // Example with auto-drop: frames A and B are queued; A is dequeued
                                // while B waits, so A skips the callback; B is then dequeued with
                                // an empty queue and is rendered. Without auto-drop every frame is
                                // rendered.
                                if (!IsOverLoading() || IsAutoDropEnabled is false)
                                {
                                    FpsCounter.Tick();

                                    if (IsEnabled)
                                        OnFrameCallback?.Invoke(frame);
                                }
                            }
                            finally
                            {
                                // Forwarding in finally passes the frame on even when the callback
                                // throws.
                                NextFlow?.AddFrame(frame);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        try
                        {
                            // A callback exception abandons the rest of the drain; remaining
                            // frames wait until the event is set again.
                            ReportError(e, "render worker");
                        }
                        catch (Exception reportError)
                        {
                            // 回報本身失敗時也要吸收，避免 worker 結束
                            workerFailures.Record(reportError);
                            workerFailures.BackOff();
                        }
                    }
                }
            })
            { IsBackground = true, Priority = ThreadPriority.Highest };
            renderTask.Start();
        }

        #endregion Instance methods
    }
}
