/*
 * Takes frames from the flow chain and queues video frames for a dedicated worker thread. On that
 * thread each frame can get temporal denoise, then clarity, then one geometric warp, all as Win2D
 * effects drawn in a single session. The result is read back into the frame's own pixel buffer
 * before the frame goes to NextFlow. Non-video frames skip the queue, and frames needing no work
 * are forwarded untouched. After a GPU device loss, frames pass through until a rebuild on the
 * worker succeeds. Disposal cancels and wakes the worker, and whichever of the worker's exit or
 * OnDispose finishes last releases the GPU resources.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Numerics;
using System.Threading;
using System.Diagnostics;
using Windows.Graphics.Effects;
using Microsoft.Graphics.Canvas;
using Microsoft.Graphics.Canvas.Effects;
using ComputeSharp.D2D1.WinUI;
using BelreLix.Core.Diagnostics;
using BelreLix.ImageFlow.Diagnostics;
using BelreLix.ImageFlow.Gpu;
using BelreLix.ImageFlow.Transform;

namespace BelreLix.ImageFlow.Flow
{
    /// <summary>
    /// 画面调整（缩放、旋转、镜像、倾斜）及帧稳定（降噪、清晰度），
    /// 变换与增强在一条 Effect 图中一次绘制完成。
    /// </summary>
    public sealed class Adjuster : BaseFlow
    {
        #region 放大缩小
        /// <summary>
        /// Camera capture zoom; any value more than 0.0001 away from 1 makes IsAdjustNeeded true.
        /// </summary>
        private double cameraScale = 1;

        /// <summary>
        /// 摄像头采集缩放（例如 2 倍数字放大），小于 1 无效
        /// </summary>
        public double CameraScale
        {
            get => cameraScale;
            // Values below 1 are dropped silently and the field keeps its previous value, so
            // callers get no error for out-of-range input.
            set { if (value < 1) return; SetField(ref cameraScale, value); }
        }

        /// <summary>
        /// The shift fields store the requested value unclamped; clamping against the current frame
        /// size happens per frame in TryGetGeometryMatrix, and only when scale is above 1.
        /// </summary>
        private double imageScale = 1;
        private int imageScaleShiftX;
        private int imageScaleShiftY;

        /// <summary>
        /// 画面缩放（例如点击镜头按钮放大 2 倍）
        /// </summary>
        public double ImageScale
        {
            get => imageScale;
            // Zero and negative scales are ignored; values between 0 and 1 are accepted and make
            // IsAdjustNeeded true.
            set { if (value <= 0) return; SetField(ref imageScale, value); }
        }

        /// <summary>
        /// 缩放后，横向可平移显示的量
        /// </summary>
        public int ImageScaleShiftX
        {
            get => imageScaleShiftX;
            // May hold more than the frame allows; the stored value is not changed when
            // TryGetGeometryMatrix clamps its local copy.
            set => SetField(ref imageScaleShiftX, value);
        }

        /// <summary>
        /// 缩放后，纵向可平移显示的量
        /// </summary>
        public int ImageScaleShiftY
        {
            get => imageScaleShiftY;
            set => SetField(ref imageScaleShiftY, value);
        }
        #endregion

        #region 画面调整
        private bool isImageMirrorVertical;
        private bool isImageMirrorHorizontal;
        /// <summary>
        /// Accepted range is 0 to 360 inclusive, so 360 is stored as-is and, being nonzero, counts
        /// as an adjustment in IsAdjustNeeded.
        /// </summary>
        private int imageRotateDegree;
        private int imageTiltX;
        private int imageTiltY;

        /// <summary>
        /// 画面纵向翻转（上下）
        /// </summary>
        public bool IsImageMirrorVertical
        {
            get => isImageMirrorVertical;
            set => SetField(ref isImageMirrorVertical, value);
        }

        /// <summary>
        /// 画面横向翻转（左右）
        /// </summary>
        public bool IsImageMirrorHorizontal
        {
            get => isImageMirrorHorizontal;
            set => SetField(ref isImageMirrorHorizontal, value);
        }

        /// <summary>
        /// 画面旋转角度 0-360
        /// </summary>
        public int ImageRotateDegree
        {
            get => imageRotateDegree;
            // For example -90 or 450 is rejected, so a caller wanting -90 must pass 270.
            set { if (value < 0 || value > 360) return; SetField(ref imageRotateDegree, value); }
        }

        /// <summary>
        /// 水平倾斜值 -100~100
        /// </summary>
        public int ImageTiltX
        {
            get => imageTiltX;
            // Out-of-range tilt values are ignored rather than clamped, so 150 leaves the previous
            // tilt in place.
            set { if (value < -100 || value > 100) return; SetField(ref imageTiltX, value); }
        }

        /// <summary>
        /// 垂直倾斜值 -100~100
        /// </summary>
        public int ImageTiltY
        {
            get => imageTiltY;
            set { if (value < -100 || value > 100) return; SetField(ref imageTiltY, value); }
        }

        /// <summary>
        /// 调整复位
        /// </summary>
        public void Reset()
        {
            // Runs under OpLock so it cannot interleave with OnFrame or OnDispose; CameraScale and
            // the denoise and clarity settings are left as they are.
            lock (OpLock)
            {
                ImageScale = 1;
                ImageScaleShiftX = 0;
                ImageScaleShiftY = 0;
                IsImageMirrorVertical = false;
                IsImageMirrorHorizontal = false;
                ImageRotateDegree = 0;
                ImageTiltX = 0;
                ImageTiltY = 0;
            }
        }

        /// <summary>
        /// True when any geometry parameter differs from identity; the scales use a 0.0001
        /// tolerance, so a scale of 1.00005 counts as no scaling.
        /// </summary>
        private bool IsAdjustNeeded()
        {
            return !(Math.Abs(imageScale - 1) < 0.0001) ||
                   !(Math.Abs(cameraScale - 1) < 0.0001) ||
                   isImageMirrorHorizontal ||
                   isImageMirrorVertical ||
                   imageRotateDegree != 0 ||
                   imageTiltX != 0 ||
                   imageTiltY != 0;
        }

        // 矩阵按下列键缓存：参数与帧尺寸不变时直接复用，避免每帧重新求解单应矩阵
        private readonly record struct MatrixCacheKey(
            int Width, int Height, int SrcWidth, int SrcHeight,
            double CameraScale, int TiltX, int TiltY, int Degree,
            FlipMode? Flip, double ImageScale, int ShiftX, int ShiftY);

        /// <summary>
        /// Null until the first build, so the first call with adjustments always builds a matrix;
        /// record struct equality compares every key field.
        /// </summary>
        private MatrixCacheKey? lastMatrixKey;
        /// <summary>
        /// Holds the last built homography; together with cachedOutSize and cachedMatrixValid it
        /// describes the result for lastMatrixKey, including a failed build.
        /// </summary>
        private double[,] cachedHomography;
        private Size cachedOutSize;
        private bool cachedMatrixValid;

        /// <summary>
        /// 组合 缩放移动 * 水平垂直倾斜 * 旋转 * 镜像 的 3x3 单应矩阵，
        /// 整张图以它为逆映射只重采样一次。
        /// </summary>
        private bool TryGetGeometryMatrix(FrameData frame, int w, int h, out Matrix4x4 matrix)
        {
            // Callers treat a false return as no geometry pass, so the default matrix is never
            // used.
            matrix = default;
            if (!IsAdjustNeeded())
            {
                return false;
            }
            double cs = cameraScale;
            double s = imageScale;
            int sx = imageScaleShiftX;
            int sy = imageScaleShiftY;
            int deg = imageRotateDegree;
            int tx = imageTiltX;
            int ty = imageTiltY;
            // Both mirror flags collapse into one nullable flip mode, where null means no
            // mirroring.
            FlipMode? flip = null;
            if (isImageMirrorVertical && isImageMirrorHorizontal)
            {
                flip = FlipMode.Both;
            }
            else if (isImageMirrorVertical)
            {
                flip = FlipMode.Vertical;
            }
            else if (isImageMirrorHorizontal)
            {
                flip = FlipMode.Horizontal;
            }
            // Ratio of processed width to source width, e.g. a 1920-wide frame from a 3840-wide
            // source gives 0.5; the same width-based ratio scales both axes.
            double imageRatio = (double)w / frame.SrcWidth;
            // With SrcWidth 3840, s = 2 and ratio 0.5: (3840 - 1920) / 2 = 960, times 0.5 = 480,
            // minus 1 = 479, so sx is clamped to ±479; at s = 1 or below no clamping happens.
            if (s > 1 && imageRatio > 0)
            {
                // 限制平移量，保持放大后的画面四边不露边
                int maxShiftX = Math.Max(0, (int)((frame.SrcWidth - frame.SrcWidth / s) / 2 * imageRatio) - 1);
                // With SrcHeight 2160, s = 2 and ratio 0.5: (2160 - 1080) / 2 = 540, times 0.5 =
                // 270, minus 1 = 269, so sy is clamped to ±269.
                int maxShiftY = Math.Max(0, (int)((frame.SrcHeight - frame.SrcHeight / s) / 2 * imageRatio) - 1);
                sx = Math.Clamp(sx, -maxShiftX, maxShiftX);
                sy = Math.Clamp(sy, -maxShiftY, maxShiftY);
            }
            // The key is built from the clamped shifts, so pushing a shift beyond its limit yields
            // the same key and does not trigger a rebuild.
            var key = new MatrixCacheKey(w, h, frame.SrcWidth, frame.SrcHeight,
                cs, tx, ty, deg, flip, s, sx, sy);
            // Rebuilds only when the key changes; a failed build is also cached, so it is not
            // retried until some parameter or frame size changes.
            if (lastMatrixKey != key)
            {
                cachedMatrixValid = AdjustTransform.TryBuildMatrix(
                    w, h, frame.SrcWidth, frame.SrcHeight,
                    cs, tx, ty, deg, flip, s, sx, sy,
                    imageRatio, out cachedHomography, out cachedOutSize);
                lastMatrixKey = key;
            }
            // A failed build means this frame gets no geometry pass, but denoise and clarity can
            // still run.
            if (!cachedMatrixValid)
            {
                return false;
            }
            // 输出尺寸须与帧尺寸一致，否则不做几何变换
            if (cachedOutSize.Width != w || cachedOutSize.Height != h)
            {
                // A size mismatch drops only the geometry pass for this frame, since the render
                // target is always w by h.
                return false;
            }
            // Converted on each call from the cached double array; this conversion is cheap
            // compared with solving the homography.
            matrix = EmbedHomography(cachedHomography);
            return true;
        }

        // 3x3 单应矩阵嵌入行向量约定的 4x4 矩阵，z 行直通（z 为 0，不改变结果）
        private static Matrix4x4 EmbedHomography(double[,] h)
        {
            // Matrix4x4 takes rows M11..M44, so for a row vector [x y 0 1] the first column gives
            // h00·x + h01·y + h02, the second h10·x + h11·y + h12, and the fourth h20·x + h21·y +
            // h22 as w, with z staying 0.
            return new Matrix4x4(
                (float)h[0, 0], (float)h[1, 0], 0, (float)h[2, 0],
                (float)h[0, 1], (float)h[1, 1], 0, (float)h[2, 1],
                0, 0, 1, 0,
                (float)h[0, 2], (float)h[1, 2], 0, (float)h[2, 2]);
        }
        #endregion

        #region 帧稳定
        /// <summary>
        /// Read directly by the worker thread each frame through IsEnhanceNeeded and ProcessImage.
        /// </summary>
        private bool isDenoiseEnabled;
        private double denoiseStrength;
        private bool isClarityEnabled;
        private double clarityAmount;
        private double highlightsAmount;
        private double shadowsAmount;

        // 时域降噪常驻状态：指数累积图与双缓冲交换区，分辨率变化时按需重建
        private PixelShaderEffect<TemporalDenoiseShader> denoiseShaderEffect;
        /// <summary>
        /// Holds the running denoised image; denoiseScratch receives each new blend and the two are
        /// then swapped.
        /// </summary>
        private CanvasRenderTarget denoiseAccum;
        private CanvasRenderTarget denoiseScratch;
        /// <summary>
        /// Size of the current accumulators, compared in EnsureAccumulators to decide whether to
        /// recreate them.
        /// </summary>
        private int denoiseAccumWidth;
        private int denoiseAccumHeight;
        /// <summary>
        /// Set by Flush, by device rebuild and by accumulator recreation, and cleared once
        /// ApplyTemporalDenoise refills the history from the current frame.
        /// </summary>
        private bool denoiseReseed;

        /// <summary>
        /// Blurs the clarity input and feeds the clarity shader as its second source, while the
        /// unblurred image is the first.
        /// </summary>
        private GaussianBlurEffect clarityBlurEffect;
        private PixelShaderEffect<ClarityShader> clarityShaderEffect;

        /// <summary>
        /// 是否开启降噪
        /// </summary>
        public bool IsDenoiseEnabled
        {
            get => isDenoiseEnabled;
            set => SetField(ref isDenoiseEnabled, value);
        }

        /// <summary>
        /// 降噪力度 0-1，强度越大累积权重越高，降噪越强但也越拖影
        /// </summary>
        public double DenoiseStrength
        {
            get => denoiseStrength;
            // A strength of 0 disables denoising even while IsDenoiseEnabled is true.
            set { if (value < 0 || value > 1) return; SetField(ref denoiseStrength, value); }
        }

        /// <summary>
        /// 是否开启清晰度
        /// </summary>
        public bool IsClarityEnabled
        {
            get => isClarityEnabled;
            set => SetField(ref isClarityEnabled, value);
        }

        /// <summary>
        /// 整体清晰度，0表示无变化，1表示最清晰，-1表示最模糊
        /// </summary>
        public double ClarityAmount
        {
            get => clarityAmount;
            // All three clarity amounts share the -1 to 1 range, and setting all three to 0 turns
            // clarity off.
            set { if (value < -1 || value > 1) return; SetField(ref clarityAmount, value); }
        }

        /// <summary>
        /// 亮部清晰度，0表示无变化，1表示亮部最清晰，-1表示亮部最模糊
        /// </summary>
        public double HighlightsAmount
        {
            get => highlightsAmount;
            set { if (value < -1 || value > 1) return; SetField(ref highlightsAmount, value); }
        }

        /// <summary>
        /// 暗部清晰度，0表示无变化，1表示暗部最清晰，-1表示暗部最模糊
        /// </summary>
        public double ShadowsAmount
        {
            get => shadowsAmount;
            set { if (value < -1 || value > 1) return; SetField(ref shadowsAmount, value); }
        }

        /// <summary>
        /// Uses the same conditions as the denoise and clarity flags in ProcessImage, so a change
        /// to either place must be made in both.
        /// </summary>
        private bool IsEnhanceNeeded()
        {
            return isDenoiseEnabled && denoiseStrength > 0 ||
                   isClarityEnabled && (clarityAmount != 0 || highlightsAmount != 0 || shadowsAmount != 0);
        }
        #endregion

        /// <summary>
        /// With auto drop on, OnFrame discards the oldest queued frames until fewer than this
        /// remain, then enqueues, so at most four frames wait.
        /// </summary>
        private const int MaxQueuedFrames = 4;

        /// <summary>
        /// 待工作线程处理的视频帧队列
        /// </summary>
        private readonly ConcurrentQueue<FrameData> frameQueue = new();

        /// <summary>
        /// GPU 设备及其上传源、回读目标；设备丢失后在工作线程上重建。
        /// </summary>
        private Win2DGpuDevice gpu;
        /// <summary>
        /// source takes the uploaded frame pixels as a bitmap input, and target is drawn into and
        /// then read back into the frame buffer.
        /// </summary>
        private Win2DGpuSource source;
        private Win2DGpuTarget target;

        /// <summary>
        /// Cancellation is checked by OnFrame, to refuse new frames, and by the worker, to exit.
        /// </summary>
        private readonly CancellationTokenSource adjustTaskCts = new();
        private Thread? adjustTask;
        /// <summary>
        /// An AutoResetEvent: several Sets before the worker waits collapse into one wake, which is
        /// why the worker drains the whole queue on each wake.
        /// </summary>
        private AutoResetEvent? adjustResetEvent;
        /// <summary>
        /// Collects exceptions that escape the per-frame handlers so the worker loop can report
        /// them and back off instead of dying.
        /// </summary>
        private readonly SuppressedFailureLog workerFailures;

        // 设备失效状态：只有工作线程读写
        private readonly DeviceLossTracker lossTracker = new();
        /// <summary>
        /// Captured on the first loss and reused by every later ReportDeviceLost, including rebuild
        /// and stop outcomes.
        /// </summary>
        private int lostHResult;
        private int lostRemovedReason;
        private string? lostHardwareInfo;

        // 效果节点常驻，每帧只换输入与矩阵，不重复创建。
        private Transform3DEffect transformEffect;

        /// <summary>
        /// GPU objects and effects are created before InitTask starts the worker, so the thread
        /// never sees them unset.
        /// </summary>
        public Adjuster(bool isAutoDropEnabled) : base(isAutoDropEnabled)
        {
            gpu = new Win2DGpuDevice();
            source = new Win2DGpuSource(gpu, CanvasAlphaMode.Premultiplied);
            target = new Win2DGpuTarget(gpu);
            CreateEffects();
            // Must be assigned before InitTask, because the worker calls it on every loop pass.
            workerFailures = new SuppressedFailureLog("Adjuster worker", ex => ReportError(ex, "thread guard"));
            InitTask();
        }

        /// <summary>
        /// 释放 GPU 绑定资源：先释放效果与累积纹理，最后释放 source/target/device。
        /// </summary>
        private void ReleaseGpuResources()
        {
            // Effects and accumulators go first, then source, target and device; the accumulators
            // are nulled so EnsureAccumulators recreates them on a new device.
            denoiseShaderEffect.Dispose();
            denoiseAccum?.Dispose();
            denoiseScratch?.Dispose();
            denoiseAccum = null;
            denoiseScratch = null;
            clarityBlurEffect.Dispose();
            clarityShaderEffect.Dispose();
            transformEffect.Dispose();
            source.Dispose();
            target.Dispose();
            gpu.Dispose();
        }

        /// <summary>
        /// 工作线程退出与 OnDispose 各递减一次，后到者释放 GPU 资源。
        /// </summary>
        private int gpuReleaseCountdown = 2;

        /// <summary>
        /// 工作线程与 OnDispose 都完成后才释放 GPU 资源
        /// </summary>
        private void ReleaseGpuWhenIdle()
        {
            // Starts at 2: the first caller decrements to 1 and returns, and the second reaches 0
            // and releases; Interlocked keeps both from releasing.
            if (Interlocked.Decrement(ref gpuReleaseCountdown) != 0)
            {
                return;
            }
            ReleaseGpuResources();
        }

        protected override void OnDispose()
        {
            lock (OpLock)
            {
                // Cancel comes before Set, so the woken worker sees cancellation at its check
                // right after WaitOne and exits without taking more frames.
                IsEnabled = false;
                Flush();
                adjustTaskCts.Cancel();
                adjustResetEvent.Set();
            }
            // 等待工作线程退出，超时则记录错误后不再等待
            bool exited = adjustTask.Join(TimeSpan.FromMilliseconds(3000));
            if (!exited)
            {
                ReportError(new TimeoutException("Join timeout - thread will finish on its own"), "dispose");
            }
            // Cancellation was already requested, and the worker only reads the token's flag after
            // that, not its wait handle.
            adjustTaskCts.Dispose();
            // 工作线程未退出时仍可能使用该事件，此时不释放
            if (exited)
            {
                adjustResetEvent.Dispose();
            }
            // 与工作线程退出时的调用配对，后到者释放 GPU 资源
            ReleaseGpuWhenIdle();
        }

        /// <summary>
        /// 记录设备丢失（仅首次），之后帧直接透传直至重建
        /// </summary>
        private void OnDeviceLost(Exception ex)
        {
            // MarkLost returns false when the tracker already records a loss, so only the first
            // exception of a loss captures diagnostics.
            if (!lossTracker.MarkLost())
            {
                return; // 已处于失效状态
            }
            lostHResult = ex.HResult;
            // Read from the failed device before any rebuild replaces gpu.
            lostRemovedReason = gpu.DeviceRemovedReason;
            lostHardwareInfo = Win2DGpuDevice.CollectHardwareInfo();
            var message = $"Adjuster device lost (hr=0x{lostHResult:X8}, removedReason=0x{lostRemovedReason:X8}), " +
                          $"passing frames through until rebuilt";
            ReportError(new InvalidOperationException(message, ex), "device lost");
            // The rebuild time is 0 here because no rebuild has been tried yet.
            ReportDeviceLost(DeviceLossOutcome.Lost, 0);
        }

        private void ReportDeviceLost(DeviceLossOutcome outcome, long rebuildMs, int rebuildHResult = 0)
        {
            FlowDiagnostics.ReportDeviceLost(new DeviceLossReport(
                "Adjuster", lostHResult, lostRemovedReason, lossTracker.RebuildCount,
                outcome, rebuildMs, lostHardwareInfo, rebuildHResult, ""));
        }

        /// <summary>
        /// 设备丢失后重建 GPU 设备与常驻资源，仅在工作线程调用
        /// </summary>
        private bool TryRebuildDevice()
        {
            // When the tracker refuses another attempt, the stop is reported, and the worker's
            // lossTracker.IsStopped check then forwards every frame unprocessed.
            if (!lossTracker.TryBeginRebuild())
            {
                ReportError(new InvalidOperationException("Adjuster device still lost after 3 rebuilds, passing frames through permanently"), "device lost");
                ReportDeviceLost(DeviceLossOutcome.Stopped, 0);
                return false;
            }
            var sw = Stopwatch.StartNew();
            // 先建全新资源，成功后再切换，避免旧资源已不可用但新资源还没建好的空窗
            Win2DGpuDevice? newDevice = null;
            Win2DGpuSource? newSource = null;
            Win2DGpuTarget? newTarget = null;
            try
            {
                // Built into locals first, so a failure leaves the current fields unchanged.
                newDevice = new Win2DGpuDevice();
                newSource = new Win2DGpuSource(newDevice, CanvasAlphaMode.Premultiplied);
                newTarget = new Win2DGpuTarget(newDevice);
            }
            catch (Exception ex)
            {
                // Partial objects are disposed in reverse order of creation; returning false makes
                // the worker forward the frame unprocessed.
                newTarget?.Dispose();
                newSource?.Dispose();
                newDevice?.Dispose();
                ReportError(ex, $"device lost rebuild attempt {lossTracker.RebuildCount}");
                ReportDeviceLost(DeviceLossOutcome.Failed, sw.ElapsedMilliseconds, ex.HResult);
                return false;
            }
            // This also disposes the effects, which is why CreateEffects must follow before any
            // drawing.
            ReleaseGpuResources();
            gpu = newDevice;
            source = newSource;
            target = newTarget;
            // 旧设备已失效，重建所有依赖 device 的常驻资源
            CreateEffects();
            // The denoise history was lost with the old accumulators, so the next denoised frame
            // reseeds from its source.
            denoiseReseed = true;
            lossTracker.MarkRebuilt();
            ReportDeviceLost(DeviceLossOutcome.Rebuilt, sw.ElapsedMilliseconds);
            return true;
        }

        /// <summary>
        /// Runs on the producer thread under OpLock; only the worker thread processes video frames.
        /// </summary>
        protected override void OnFrame(FrameData frame)
        {
            lock (OpLock)
            {
                // A null frame is ignored rather than treated as an error.
                if (frame is null) return;

                if (adjustTaskCts.IsCancellationRequested)
                {
                    // 正在退出的工作线程不再出队；向它入队会泄漏进非托管内存
                    frame.Dispose();
                    return;
                }

                if (frame.IsVideoFrame)
                {
                    if (IsAutoDropEnabled)
                    {
                        // Drops the oldest frames first, so under load the newest frames are kept.
                        while (frameQueue.Count >= MaxQueuedFrames && frameQueue.TryDequeue(out var stale))
                        {
                            stale.Dispose();
                        }
                    }
                    // The queue now owns the frame until the worker forwards or disposes it.
                    frameQueue.Enqueue(frame);
                    adjustResetEvent.Set();
                    return;
                }
                // 非视频帧不参与调整，直接送下一环节
                if (NextFlow is { } next)
                {
                    // Without a next flow the frame is neither forwarded nor disposed here.
                    next.AddFrame(frame);
                }
            }
        }

        /// <summary>
        /// Queued frames are disposed rather than forwarded, and the next denoised frame starts a
        /// fresh history.
        /// </summary>
        public override void Flush()
        {
            lock (OpLock)
            {
                while (frameQueue.TryDequeue(out var item)) { item.Dispose(); }
            }
            denoiseReseed = true;
        }

        /// <summary>
        /// ToArray takes a snapshot because the worker dequeues concurrently.
        /// </summary>
        protected override bool IsOverLoading()
        {
            var frames = frameQueue.ToArray();
            if (frames.Length <= 1) return false;
            // Overloaded when the queued frames span more than 100 ms, e.g. timestamps 0, 33, 66,
            // 99 ms give 99, which is not overloaded.
            return (frames[^1].TimeStamp - frames[0].TimeStamp).TotalMilliseconds > 100;
        }

        /// <summary>
        /// Invoked once per wake before the queue is drained; ProcessImageHook runs only when a
        /// frame will actually be rendered.
        /// </summary>
        internal Action? WorkerWakeHook { get; set; }

        internal Action? ProcessImageHook { get; set; }

        private void InitTask()
        {
            // InitTask may run only once per instance; the constructor is its only caller.
            if (adjustTask is not null)
            {
                throw new InvalidOperationException("adjustTask is exist");
            }
            adjustResetEvent = new AutoResetEvent(false);

            adjustTask = new Thread(() =>
            {
                try
                {
                    // The inner try keeps any non-frame failure from ending this loop; only
                    // cancellation or the early return leaves it.
                    while (!adjustTaskCts.IsCancellationRequested)
                    {
                        try
                        {
                            // Reports recorded failures before the thread blocks, so they are not
                            // held back until the next frame.
                            workerFailures.TryFlush();
                            adjustResetEvent.WaitOne();
                            if (adjustTaskCts.IsCancellationRequested)
                            {
                                break;
                            }
                            WorkerWakeHook?.Invoke();

                            while (frameQueue.TryDequeue(out var frame))
                            {
                                // Frames still queued after cancellation are disposed, and the
                                // return runs the finally that releases GPU resources.
                                if (adjustTaskCts.IsCancellationRequested)
                                {
                                    frame.Dispose();
                                    return;
                                }
                                // Every path that forwards or disposes the frame sets this;
                                // otherwise the finally disposes it.
                                var ownershipTransferred = false;
                                try
                                {
                                    // These frames are forwarded untouched, so the overload drop
                                    // below never affects them.
                                    if (!IsEnabled || lossTracker.IsStopped || (!IsAdjustNeeded() && !IsEnhanceNeeded()))
                                    {
                                        NextFlow?.AddFrame(frame);
                                        ownershipTransferred = true;
                                        continue;
                                    }
                                    // Under overload the frame is discarded instead of forwarded,
                                    // trading completeness for latency.
                                    if (IsAutoDropEnabled && IsOverLoading())
                                    {
                                        frame.Dispose();
                                        ownershipTransferred = true;
                                        continue;
                                    }
                                    FpsCounter.Tick();

                                    // NeedsRebuild is only acted on here, so rebuilds happen one
                                    // frame at a time on this thread.
                                    if (lossTracker.NeedsRebuild && !TryRebuildDevice())
                                    {
                                        NextFlow?.AddFrame(frame);
                                        ownershipTransferred = true;
                                        continue;
                                    }
                                    // Writes the result into the frame's own pixel buffer, so the
                                    // same object is then forwarded.
                                    ProcessImage(frame);
                                    lossTracker.MarkPresented();
                                    NextFlow?.AddFrame(frame);
                                    ownershipTransferred = true;
                                }
                                catch (Exception ex) when (DeviceLossTracker.IsDeviceLost(ex, gpu))
                                {
                                    // Forwarded as it is in its buffer, and later frames pass
                                    // through until a rebuild succeeds.
                                    OnDeviceLost(ex);
                                    NextFlow?.AddFrame(frame);
                                    ownershipTransferred = true;
                                }
                                catch (Exception ex)
                                {
                                    // For any other failure the frame is neither forwarded nor
                                    // marked, so the finally disposes it.
                                    ReportError(ex, "warp worker");
                                }
                                finally
                                {
                                    // 处理异常、帧未移交时在此释放
                                    if (!ownershipTransferred)
                                    {
                                        frame.Dispose();
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // 线程不得异常退出，否则 Flow 永久停摆
                            workerFailures.Record(ex);
                            // Recording before backing off keeps the failure even if the next pass
                            // fails again.
                            workerFailures.BackOff();
                        }
                    }
                }
                finally
                {
                    try
                    {
                        // The worker's half of the release countdown; an exception here is
                        // reported and not rethrown.
                        ReleaseGpuWhenIdle();
                    }
                    catch (Exception ex)
                    {
                        ReportError(ex, "release gpu");
                    }
                }
            })
            {
                // A background thread does not keep the process alive if Dispose is never called.
                IsBackground = true,
                Priority = ThreadPriority.AboveNormal
            };
            adjustTask.Start();
        }

        private void CreateEffects()
        {
            // Cubic interpolation is used for the single resample the geometry warp performs.
            transformEffect = new Transform3DEffect
            {
                InterpolationMode = CanvasImageInterpolation.Cubic,
            };
            clarityBlurEffect = new GaussianBlurEffect
            {
                // 初始模糊半径，绘制时按帧宽度重新折算
                BlurAmount = 6.0f,
                BorderMode = EffectBorderMode.Hard,
            };
            // Created without sources; ProcessImage assigns the sources and constant buffer on
            // each frame.
            clarityShaderEffect = new PixelShaderEffect<ClarityShader>();
            denoiseShaderEffect = new PixelShaderEffect<TemporalDenoiseShader>();
        }

        /// <summary>
        /// 在一个绘制会话中依次应用降噪、清晰度与几何变换，结果回写到帧数据。
        /// </summary>
        private void ProcessImage(FrameData frame)
        {
            // The processed size can differ from SrcWidth and SrcHeight, which
            // TryGetGeometryMatrix uses for the source side.
            int w = frame.Image.Width;
            int h = frame.Image.Height;
            bool denoise = isDenoiseEnabled && denoiseStrength > 0;
            bool clarity = isClarityEnabled && (clarityAmount != 0 || highlightsAmount != 0 || shadowsAmount != 0);
            // Can be false even with adjustments set, when the matrix build fails or its output
            // size does not match w by h.
            bool geometry = TryGetGeometryMatrix(frame, w, h, out Matrix4x4 geometryMatrix);

            // 无增强且无可用几何变换时保留原图
            if (!denoise && !clarity && !geometry)
            {
                // No GPU work at all, so the frame keeps its original pixels.
                return;
            }

            ProcessImageHook?.Invoke();
            // Ensured before upload so target matches this frame's size even when frame sizes
            // vary.
            target.EnsureSize(w, h);
            source.Upload(frame.Image.DataPointer, w, h);

            // 降噪输出即累积图本身，无须额外拷贝
            ICanvasImage current = denoise ? ApplyTemporalDenoise(w, h) : source.Bitmap!;

            // Only one drawing session runs; the denoise draws happen before it, into the
            // accumulators.
            using (var ds = target.RenderTarget.CreateDrawingSession())
            {
                // Opaque black fills any area the warp leaves uncovered.
                ds.Clear(Windows.UI.Color.FromArgb(255, 0, 0, 0));
                // 模糊半径按帧宽度折算，4K 时为 6 像素
                if (clarity)
                {
                    // Blur radius scales with width: 3840 gives 6, 1920 gives 3, 640 gives 1 after
                    // the clamp, and widths above 3840 stay at 6.
                    float blurAmount = Math.Clamp(6.0f * w / 3840f, 1f, 6f);
                    // Set only when it changes by more than 0.01, so the effect property is not
                    // rewritten every frame.
                    if (Math.Abs(clarityBlurEffect.BlurAmount - blurAmount) > 0.01f)
                    {
                        clarityBlurEffect.BlurAmount = blurAmount;
                    }
                    clarityBlurEffect.Source = current;
                    // The same image feeds both the blur and the shader's first input, so clarity
                    // compares each pixel with its blurred neighborhood.
                    clarityShaderEffect.Sources[0] = current;
                    clarityShaderEffect.Sources[1] = clarityBlurEffect;
                    clarityShaderEffect.ConstantBuffer = new ClarityShader(
                        (float)clarityAmount, (float)highlightsAmount, (float)shadowsAmount);
                    current = clarityShaderEffect;
                }
                // 最后应用几何变换
                if (geometry)
                {
                    // Geometry comes last, so denoise and clarity work on unwarped pixels.
                    transformEffect.Source = current;
                    transformEffect.TransformMatrix = geometryMatrix;
                    current = transformEffect;
                }

                ds.DrawImage(current);
            }
            // The readback assumes the buffer is still w by h, as the upload used.
            target.Readback(frame.Image.DataPointer);
        }

        /// <summary>
        /// 时域降噪：当前帧与历史累积图按强度指数混合，结果写入交换区后与累积图互换。
        /// </summary>
        private ICanvasImage ApplyTemporalDenoise(int w, int h)
        {
            // Must run before the reseed check, because recreating the accumulators sets
            // denoiseReseed.
            EnsureAccumulators(w, h);

            if (denoiseReseed)
            {
                // 历史需重置时（尺寸变化、Flush、设备重建）以本帧源图重灌累积图
                using (var ds = denoiseAccum!.CreateDrawingSession())
                {
                    // A reseeded frame is returned as a plain copy of its source, with no
                    // blending.
                    ds.DrawImage(source.Bitmap);
                }
                denoiseReseed = false;
                return denoiseAccum!;
            }

            // strength 越高，历史权重越大
            float keep = (float)Math.Clamp(1.0 - denoiseStrength, 0.1, 1.0);
            denoiseShaderEffect.Sources[0] = source.Bitmap!;
            denoiseShaderEffect.Sources[1] = denoiseAccum!;
            denoiseShaderEffect.ConstantBuffer = new TemporalDenoiseShader(
                keep,
                4f / 255f,
                20f / 255f);
            // Drawn into scratch, not into denoiseAccum, because the accumulator is also the
            // shader's input.
            using (var ds = denoiseScratch!.CreateDrawingSession())
            {
                ds.DrawImage(denoiseShaderEffect);
            }
            // 交换累积图与交换区
            (denoiseAccum, denoiseScratch) = (denoiseScratch!, denoiseAccum!);
            // After the swap denoiseAccum holds the new blend, which serves both as this frame's
            // output and as the next frame's history.
            return denoiseAccum!;
        }

        private void EnsureAccumulators(int w, int h)
        {
            // Reused when the size is unchanged; any size change discards the history.
            if (denoiseAccum is not null && denoiseAccumWidth == w && denoiseAccumHeight == h)
            {
                return;
            }
            denoiseAccum?.Dispose();
            denoiseScratch?.Dispose();
            // Both targets use 16-bit normalized channels, premultiplied alpha and 96 DPI, so the
            // swap always exchanges like-sized surfaces.
            denoiseAccum = new CanvasRenderTarget(gpu.CanvasDevice, w, h, 96,
                Windows.Graphics.DirectX.DirectXPixelFormat.R16G16B16A16UIntNormalized, CanvasAlphaMode.Premultiplied);
            denoiseScratch = new CanvasRenderTarget(gpu.CanvasDevice, w, h, 96,
                Windows.Graphics.DirectX.DirectXPixelFormat.R16G16B16A16UIntNormalized, CanvasAlphaMode.Premultiplied);
            denoiseAccumWidth = w;
            denoiseAccumHeight = h;
            // 新建的累积图需要以源图重灌
            denoiseReseed = true;
        }
    }
}
