/*
 * Keeps a video stream flowing when frames stop arriving. Each incoming video frame is held back
 * while the previously held one is forwarded, and non-video frames pass straight through. A 10 ms
 * timer sends a clone of the held frame, stamped with the current time, once no frame has arrived
 * for two frame periods. The timer emits nothing until SetStabilizer has set a positive size; that
 * call also seeds the held frame with a zero-filled image. The held frame and its timestamp are
 * changed only under locker.
 */
using BelreLix.Core;
using System;
using System.Runtime.InteropServices;
using System.Threading;
using static BelreLix.Core.ToolKit.CommonExtension;

namespace BelreLix.ImageFlow.Flow
{
    /// <summary>
    /// 防抖
    /// </summary>
    public class Stabilizer : BaseFlow
    {
        private IcCamera camera;
        private int imgWidth;
        private int imgHeight;
        private FrameData lastFrame;
        private readonly object locker = new object();
        /// <summary>
        /// Fires every 10 ms on a thread-pool thread from construction onward, independent of frame
        /// arrival.
        /// </summary>
        private readonly Timer stabilizeTimer;
        /// <summary>
        /// Defaults to 30 fps until SetStabilizer replaces it.
        /// </summary>
        private TimeSpan framePeriod = TimeSpan.FromMilliseconds(33.333333333333336);
        /// <summary>
        /// MinValue makes the elapsed-time check pass on the next tick.
        /// </summary>
        private DateTime lastFrameTime = DateTime.MinValue;

        public Stabilizer(bool isAutoDropEnabled) : base(isAutoDropEnabled)
        {
            stabilizeTimer = new Timer(StabilizeTimerCallback, null, 0, 10);
        }

        /// <inheritdoc/>
        protected override void OnFrame(FrameData frame)
        {
            if (!frame.IsVideoFrame)
            {
                NextFlow?.AddFrame(frame);
                return;
            }

            lock (locker)
            {
                // The forwarded frame is handed over without cloning, and only the newest frame
                // stays owned here, so output lags input by one frame.
                if (lastFrame != null)
                {
                    NextFlow?.AddFrame(lastFrame);
                }
                lastFrame = frame;
                lastFrameTime = DateTime.Now;
            }
        }

        /// <inheritdoc/>
        public override void Flush()
        {
            // Discards the held frame without forwarding it.
            lock (locker)
            {
                if (lastFrame == null)
                {
                    return;
                }

                lastFrame.Dispose();
                lastFrame = null;
            }
        }

        /// <inheritdoc/>
        protected override void OnDispose()
        {
            lock (locker)
            {
                // IsEnabled is cleared first so later ticks return early; lastFrame is disposed
                // but not set to null.
                IsEnabled = false;
                stabilizeTimer.Dispose();
                lastFrame?.Dispose();
            }
        }

        /// <summary>
        /// 设置防抖
        /// </summary>
        /// <param name="pool">影格内存池</param>
        /// <param name="icCamera">摄像头</param>
        /// <param name="width">图像宽度</param>
        /// <param name="height">图像高度</param>
        /// <param name="fps">防抖FPS</param>
        public void SetStabilizer(NativeBufferPool pool, IcCamera icCamera, int width, int height, int fps)
        {
            if (icCamera == null)
            {
                throw new ArgumentNullException(nameof(icCamera));
            }
            if (width <= 0 || height <= 0)
            {
                throw new ArgumentOutOfRangeException();
            }
            if (fps < 1)
            {
                throw new ArgumentOutOfRangeException();
            }

            lock (locker)
            {
                // The flow is disabled while settings change, and its earlier enabled state is
                // restored at the end.
                var isEnabled = IsEnabled;
                IsEnabled = false;

                camera = icCamera;
                imgWidth = width;
                imgHeight = height;
                framePeriod = TimeSpan.FromMilliseconds(1000.0 / fps);
                // Resetting the time lets the seeded frame go out on the first tick once the flow
                // is enabled.
                lastFrameTime = DateTime.MinValue;

                lastFrame?.Dispose();
                // Seeds the held frame with a zero-filled image of 3 bytes per pixel; the GC
                // handle is released as soon as the FrameData is built.
                var data = new byte[imgWidth * imgHeight * 3];
                GCHandle handle = default;
                IntPtr ptr = data.ToIntPtr(ref handle);
                lastFrame = new FrameData(pool, camera, ptr, imgWidth, imgHeight, FrameData.DefaultVideoChannel, framePeriod.Ticks);
                handle.Free();

                IsEnabled = isEnabled;
            }
        }

        /// <summary>
        /// 防抖处理
        /// </summary>
        private void StabilizeTimerCallback(object state)
        {
            if (!IsEnabled)
            {
                return;
            }
            // Repeats only after two frame periods without input. Example: at 30 fps the period is
            // 33.3 ms, so a clone goes out on the first 10 ms tick after 66.7 ms. Resetting
            // lastFrameTime then spaces further repeats the same way.
            if (DateTime.Now.Subtract(lastFrameTime).TotalMilliseconds < framePeriod.TotalMilliseconds * 2)
            {
                return;
            }

            if (imgWidth <= 0 || imgHeight <= 0 || lastFrame == null)
            {
                return;
            }

            lock (locker)
            {
                try
                {
                    lastFrameTime = DateTime.Now;
                    // The held frame is cloned so it stays owned here and can be repeated again;
                    // only the clone goes downstream. Exceptions are swallowed so none escapes the
                    // timer callback.
                    FrameData frame = lastFrame.Clone();
                    frame.TimeStamp = lastFrameTime;
                    NextFlow?.AddFrame(frame);
                    FpsCounter.Tick();
                }
                catch (Exception)
                { }
            }
        }
    }
}
