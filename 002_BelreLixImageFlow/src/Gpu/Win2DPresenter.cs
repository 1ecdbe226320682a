/*
 * Shows video frames in a WinUI swap-chain panel through Win2D. Size changes are registered on the
 * UI thread, and frames arrive on a presenting thread as BGRA or as packed BGR, which is first
 * widened into a reused unmanaged buffer. Each present works out whether the swap chain is ready,
 * needs creating or needs a full device rebuild. Building happens outside the coordinator lock,
 * and the result is swapped in under that lock. Binding the new swap chain to the panel is queued
 * back to the UI thread, and device-loss and creation failures are passed to FlowDiagnostics.
 */
using System;
using System.Diagnostics;
using BelreLix.ImageFlow.Diagnostics;
using Microsoft.Graphics.Canvas;
using Microsoft.Graphics.Canvas.UI.Xaml;
using Windows.Foundation;
using WinRT;
using WinUI = Microsoft.UI;
using WinUIXaml = Microsoft.UI.Xaml;

namespace BelreLix.ImageFlow.Gpu
{
    /// <summary>
    /// Any thread that touches swap-chain or device state takes the coordinator lock first. The
    /// isBuilding flag keeps a second build from starting while one runs outside that lock.
    /// </summary>
    public sealed class Win2DPresenter : IDisposable
    {
        private readonly CanvasSwapChainPanel panel;
        private readonly WinUI.Dispatching.DispatcherQueue uiQueue;

        /// <summary>
        /// The device and source are replaced together on a rebuild, and the source is always
        /// recreated on the new device.
        /// </summary>
        private Win2DGpuDevice gpu = new();
        private Win2DGpuSource source;
        private CanvasSwapChain? swapChain;
        /// <summary>
        /// Present threads read this flag without taking the lock. It becomes true only after a
        /// swap chain has been swapped in.
        /// </summary>
        private volatile bool isSwapChainReady;

        /// <summary>
        /// These hold the size and DPI that the current or next swap chain uses. They are copied
        /// from the coordinator's pending size only inside ApplyPendingSize, under the lock.
        /// </summary>
        private double swapDipWidth;
        private double swapDipHeight;
        private float swapDpi = 96f;
        /// <summary>
        /// This is set only when a size arrives while a swap chain already exists. The resize
        /// itself waits until the next draw calls ResizeBuffers.
        /// </summary>
        private bool hasPendingResize;

        /// <summary>
        /// This scratch buffer for BGR-to-BGRA conversion is reallocated only when the frame byte
        /// count changes.
        /// </summary>
        private IntPtr bgraBuffer = 0;
        private int bgraBufferSize = 0;
        private readonly PresentCoordinator coordinator;
        private readonly DeviceLossTracker lossTracker = new();
        private readonly SwapChainCreateTracker createTracker = new();

        private volatile bool isDisposed;

        private const int BindWaitReportMs = 1000;
        /// <summary>
        /// A value of zero means no bind wait is running. The first failed TryEnter records the
        /// start tick.
        /// </summary>
        private long bindWaitStartedAt;
        private bool isBindWaitReported;
        /// <summary>
        /// This is true while a size is known but no usable swap chain exists. Present calls then
        /// get through and drive creation on the presenting thread.
        /// </summary>
        private volatile bool hasDeferredCreate;

        private bool isBuilding;
        /// <summary>
        /// These values are captured when a loss is first accepted by MarkLost. Every later
        /// DeviceLossReport reuses them, including the reports for the rebuild outcome.
        /// </summary>
        private int lostHResult;
        private int lostRemovedReason;
        private string? lostHardwareInfo;

        /// <summary>
        /// DecideSurfacePlan returns one of these values. Skip, Ready and Stopped need no build,
        /// and Create and Rebuild need one.
        /// </summary>
        private enum SurfacePlan
        {
            Skip,
            Ready,
            Create,
            Rebuild,
            Stopped,
        }

        public string Name { get; }

        public bool IsStopped => lossTracker.IsStopped;

        /// <summary>
        /// The panel's DispatcherQueue is captured here so that binds can later be queued from the
        /// presenting thread. ReleaseResources is handed to the coordinator, which runs it as the
        /// release step.
        /// </summary>
        public Win2DPresenter(CanvasSwapChainPanel targetPanel, string? name = null)
        {
            panel = targetPanel ?? throw new ArgumentNullException(nameof(targetPanel));
            Name = name ?? string.Empty;

            uiQueue = panel.DispatcherQueue;
            source = new Win2DGpuSource(gpu, CanvasAlphaMode.Ignore);
            coordinator = new PresentCoordinator(ReleaseResources);
            panel.SizeChanged += OnPanelSizeChanged;
        }

        private void OnPanelSizeChanged(object sender, WinUIXaml.SizeChangedEventArgs e) => EnsureReadyOnUiThread();

        /// <summary>
        /// Turns the panel's actual size and rasterization scale into a pending PanelSize. For
        /// example, a scale of 1.5 gives a DPI of 144. The size is applied later, when a present
        /// next decides its surface plan.
        /// </summary>
        public void EnsureReadyOnUiThread()
        {
            if (isDisposed)
            {
                return;
            }

            double scale = panel.XamlRoot?.RasterizationScale ?? 1.0;
            float dpi = (float)(96.0 * scale);
            double width = panel.ActualWidth;
            double height = panel.ActualHeight;

            // A collapsed or not-yet-measured panel registers nothing, so no zero-sized swap chain
            // is ever requested.
            if (width <= 0 || height <= 0)
            {
                return;
            }

            coordinator.RegisterSize(new PanelSize(width, height, dpi));
            // With no swap chain yet, this lets PresentBgr and Present past their early return so
            // that the next frame creates one.
            if (!isSwapChainReady)
            {
                hasDeferredCreate = true;
            }
        }

        /// <summary>
        /// Runs on the UI thread. It waits only a bounded time for the lock so the UI thread never
        /// blocks behind a long draw.
        /// </summary>
        private void BindSwapChainOnUiThread(CanvasSwapChain target)
        {
            if (isDisposed)
            {
                return;
            }

            // When the lock is busy, the bind is left to PresentCore, which sees the retry request
            // and queues this method again.
            if (!coordinator.TryEnter(PresentCoordinator.BindWaitMs))
            {
                coordinator.RequestBindRetry();

                long now = Environment.TickCount64;
                if (bindWaitStartedAt == 0)
                {
                    bindWaitStartedAt = now;
                }

                long waited = now - bindWaitStartedAt;
                // The wait is reported once per stretch of waiting, after at least 1000 ms have
                // passed since the first failed attempt.
                if (!isBindWaitReported && waited >= BindWaitReportMs)
                {
                    isBindWaitReported = true;
                    FlowDiagnostics.Report(
                        nameof(Win2DPresenter),
                        new PresentLockWaitException(Name, "bind swapchain", (int)waited, coordinator.Step),
                        "bind swapchain");
                }

                return;
            }

            try
            {
                // A successful entry ends the wait stretch, so a later stall gets a fresh start
                // tick and its own report.
                bindWaitStartedAt = 0;
                isBindWaitReported = false;

                // A bind queued for a swap chain that was replaced since then, or released by
                // disposal, is dropped.
                if (isDisposed || !ReferenceEquals(swapChain, target))
                {
                    return;
                }

                try
                {
                    panel.SwapChain = target;
                }
                catch (Exception ex)
                {
                    FlowDiagnostics.Report(nameof(Win2DPresenter), ex, "bind swapchain");
                }
            }
            finally
            {
                coordinator.Exit();
            }
        }

        /// <summary>
        /// Returns true when a swap chain is ready to draw on. The decision is made under the lock,
        /// and the slow device and swap-chain construction runs outside it. The DecideSurfacePlan
        /// and HandleBuildFailure paths both clear isBuilding again under the lock.
        /// </summary>
        private bool EnsureSurfaces()
        {
            coordinator.Enter();
            SurfacePlan plan;
            double dipWidth;
            double dipHeight;
            float dpi;
            try
            {
                plan = DecideSurfacePlan();
                dipWidth = swapDipWidth;
                dipHeight = swapDipHeight;
                dpi = swapDpi;
            }
            finally
            {
                coordinator.Exit();
            }

            switch (plan)
            {
                case SurfacePlan.Ready:
                    return true;
                case SurfacePlan.Skip:
                    return false;
                case SurfacePlan.Stopped:
                    FlowDiagnostics.Report(nameof(Win2DPresenter), new InvalidOperationException("Display device still lost after 3 rebuilds, presenting stopped"), "device lost");
                    ReportDeviceLost(DeviceLossOutcome.Stopped, 0);
                    return false;
            }

            // The stopwatch times the build so that a rebuild or a failed rebuild can report how
            // long it took.
            Stopwatch sw = Stopwatch.StartNew();
            Win2DGpuDevice? newGpu = null;
            CanvasSwapChain? newSwapChain = null;

            try
            {
                // A rebuild makes a brand-new device, and the swap chain below is created on that
                // device instead of the lost one.
                if (plan == SurfacePlan.Rebuild)
                {
                    coordinator.Step = "rebuild device";
                    newGpu = new Win2DGpuDevice();
                }

                coordinator.Step = "create swapchain";
                newSwapChain = new CanvasSwapChain(
                    (newGpu ?? gpu).CanvasDevice,
                    (float)dipWidth,
                    (float)dipHeight,
                    dpi);
            }
            catch (Exception ex)
            {
                // The failure is recorded before any partly built objects are disposed. A
                // device-loss check inside HandleBuildFailure then still sees the current gpu.
                HandleBuildFailure(plan, ex, sw.ElapsedMilliseconds);
                newSwapChain?.Dispose();
                newGpu?.Dispose();
                return false;
            }

            int priorAttempts;
            coordinator.Step = "swap in";
            // The lock is taken again to publish the result. Disposal may have happened while the
            // build ran outside the lock.
            coordinator.Enter();
            try
            {
                isBuilding = false;
                if (isDisposed)
                {
                    newSwapChain.Dispose();
                    newGpu?.Dispose();
                    return false;
                }

                // The old swap chain, source and device all belong to the lost device. They are
                // released before the new ones take their place.
                if (plan == SurfacePlan.Rebuild)
                {
                    swapChain?.Dispose();
                    source.Dispose();
                    gpu.Dispose();

                    gpu = newGpu!;
                    source = new Win2DGpuSource(gpu, CanvasAlphaMode.Ignore);
                    lossTracker.MarkRebuilt();
                }

                // The failure count is read before MarkSucceeded, so the message below can say how
                // many attempts failed before this one.
                priorAttempts = createTracker.Attempts;
                createTracker.MarkSucceeded();
                swapChain = newSwapChain;
                hasPendingResize = false;
                hasDeferredCreate = false;
                isSwapChainReady = true;
            }
            finally
            {
                coordinator.Exit();
            }

            if (plan == SurfacePlan.Rebuild)
            {
                ReportDeviceLost(DeviceLossOutcome.Rebuilt, sw.ElapsedMilliseconds);
            }
            else if (priorAttempts > 0)
            {
                FlowDiagnostics.ReportMessage(nameof(Win2DPresenter), $"Swapchain created after {priorAttempts} failed attempt(s) (instance={Name})");
            }

            // This path only gets here after a successful build, so each new swap chain gets
            // exactly one queued bind from it.
            EnqueueBind(newSwapChain);
            return true;
        }

        private void EnqueueBind(CanvasSwapChain target)
        {
            uiQueue?.TryEnqueue(() =>
            {
                BindSwapChainOnUiThread(target);
            });
        }

        /// <summary>
        /// Must be called with the lock held. The order of checks matters: a pending size is
        /// applied before anything else, device loss comes before the ready check, and a newly
        /// applied size skips the create tracker's CanAttempt gate.
        /// </summary>
        private SurfacePlan DecideSurfacePlan()
        {
            if (isDisposed || lossTracker.IsStopped || isBuilding)
            {
                return SurfacePlan.Skip;
            }

            // The pending size is applied even when a rebuild follows, so the new swap chain is
            // built at the latest panel size.
            bool applied = ApplyPendingSize();

            if (lossTracker.NeedsRebuild)
            {
                // When the tracker refuses another rebuild, presenting stops for good. Clearing
                // hasDeferredCreate lets later presents return at their first check.
                if (!lossTracker.TryBeginRebuild())
                {
                    hasDeferredCreate = false;
                    return SurfacePlan.Stopped;
                }

                isBuilding = true;
                return SurfacePlan.Rebuild;
            }

            // An existing swap chain is Ready even after a size change, because PresentCore
            // handles resizing through hasPendingResize.
            if (swapChain is not null)
            {
                return SurfacePlan.Ready;
            }

            if (createTracker.IsAbandoned || swapDipWidth <= 0 || swapDipHeight <= 0)
            {
                return SurfacePlan.Skip;
            }

            // Without a new size, a retry after a failed create waits for the tracker to allow it.
            // A new size always tries at once.
            if (!applied && !createTracker.CanAttempt(Environment.TickCount64))
            {
                return SurfacePlan.Skip;
            }

            isBuilding = true;
            return SurfacePlan.Create;
        }

        /// <summary>
        /// Returns true when a pending size was taken, and at most one pending size is used per
        /// call.
        /// </summary>
        private bool ApplyPendingSize()
        {
            PanelSize? size = coordinator.TakePendingSize();
            if (size is null)
            {
                return false;
            }

            swapDpi = size.Dpi;
            swapDipWidth = size.DipWidth;
            swapDipHeight = size.DipHeight;
            // A resize is queued only for an existing swap chain. A new swap chain is created at
            // the size applied here.
            hasPendingResize = swapChain is not null;
            return true;
        }

        /// <summary>
        /// Clears isBuilding and updates tracker state under the lock. All reporting happens after
        /// the lock is released.
        /// </summary>
        private void HandleBuildFailure(SurfacePlan plan, Exception ex, long elapsedMs)
        {
            Exception? deviceLost = null;
            bool abandoned = false;
            int attempts = 0;
            coordinator.Enter();
            try
            {
                isBuilding = false;
                // A failed rebuild changes no tracker state here, so the loss stays in place and
                // the next present's DecideSurfacePlan asks lossTracker whether another rebuild
                // may start.
                if (plan == SurfacePlan.Rebuild)
                {
                    if (isDisposed)
                    {
                        return;
                    }
                }
                else if (DeviceLossTracker.IsDeviceLost(ex, gpu))
                {
                    // A device lost during a plain create is treated like a loss during drawing.
                    // hasDeferredCreate stays set so the next present can start the rebuild.
                    hasDeferredCreate = true;
                    if (MarkLost(ex))
                    {
                        deviceLost = ex;
                    }
                }
                else
                {
                    // Any other failure counts as a failed create attempt. When the tracker
                    // reports the attempts abandoned, hasDeferredCreate is cleared and presents
                    // stop trying to create.
                    abandoned = createTracker.MarkFailed(Environment.TickCount64);
                    hasDeferredCreate = !abandoned;
                    attempts = createTracker.Attempts;
                }
            }
            finally
            {
                coordinator.Exit();
            }

            // Exactly one kind of report is sent: a rebuild failure, a newly accepted device loss,
            // or a counted create failure.
            if (plan == SurfacePlan.Rebuild)
            {
                FlowDiagnostics.Report(nameof(Win2DPresenter), ex, $"device lost rebuild attempt {lossTracker.RebuildCount}");
                ReportDeviceLost(DeviceLossOutcome.Failed, elapsedMs, ex.HResult);
            }
            else if (deviceLost is not null)
            {
                ReportLost(deviceLost);
            }
            else if (attempts > 0)
            {
                var creation = new SwapChainCreationException(Name, attempts, SwapChainCreateTracker.MaxAttempts, abandoned, ex);
                FlowDiagnostics.Report(nameof(Win2DPresenter), creation, abandoned ? "swapchain create abandoned" : "swapchain create");
            }
        }

        /// <summary>
        /// Widens a packed 3-byte-per-pixel frame into the shared BGRA buffer and then presents it.
        /// The source must hold at least width*height*3 bytes.
        /// </summary>
        public void PresentBgr(IntPtr bgr, int width, int height)
        {
            if (isDisposed || (!isSwapChainReady && !hasDeferredCreate))
            {
                return;
            }

            if (bgr == IntPtr.Zero || width <= 0 || height <= 0)
            {
                return;
            }

            if (!coordinator.BeginPresent())
            {
                return;
            }

            try
            {
                // Each output pixel takes four bytes, so a 1920x1080 frame needs 8,294,400 bytes.
                // A frame of the same size reuses the buffer.
                int needed = width * height * 4;
                if (bgraBuffer == IntPtr.Zero || bgraBufferSize != needed)
                {
                    if (bgraBuffer != IntPtr.Zero)
                    {
                        System.Runtime.InteropServices.Marshal.FreeHGlobal(bgraBuffer);
                    }
                    bgraBuffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(needed);
                    bgraBufferSize = needed;
                }

                // The buffer is only touched between BeginPresent and EndPresent, and it is only
                // ever replaced here.
                ConvertBgrToBgra(bgr, bgraBuffer, width, height);
                PresentCore(bgraBuffer, width, height);
            }
            finally
            {
                coordinator.Step = "idle";
                coordinator.EndPresent();
            }
        }

        /// <summary>
        /// Presents a ready-made BGRA frame straight from the caller's memory, with width*height*4
        /// bytes expected.
        /// </summary>
        public void Present(IntPtr bgra, int width, int height)
        {
            if (isDisposed || (!isSwapChainReady && !hasDeferredCreate))
            {
                return;
            }

            if (bgra == IntPtr.Zero || width <= 0 || height <= 0)
            {
                return;
            }

            if (!coordinator.BeginPresent())
            {
                return;
            }

            try
            {
                PresentCore(bgra, width, height);
            }
            finally
            {
                coordinator.Step = "idle";
                coordinator.EndPresent();
            }
        }

        /// <summary>
        /// Handles one frame. It deals with a pending bind retry first, then makes sure the
        /// surfaces exist, and then resizes, uploads, draws letterboxed, and presents under the
        /// lock.
        /// </summary>
        private void PresentCore(IntPtr bgra, int width, int height)
        {
            // When a bind is waiting to be retried, this frame is skipped and only the bind is
            // queued again, which gives the UI thread a chance at the lock.
            if (coordinator.TakeBindRetry())
            {
                uiQueue?.TryEnqueue(() =>
                {
                    BindSwapChainOnUiThread(swapChain!);
                });

                return;
            }

            // A false result means nothing can be drawn yet, or drawing has stopped. The frame is
            // dropped.
            if (!EnsureSurfaces())
            {
                return;
            }

            Exception? deviceLost = null;
            coordinator.Enter();
            try
            {
                if (isDisposed || swapChain is null)
                {
                    return;
                }

                try
                {
                    // The buffers are resized here rather than during size handling, so that the
                    // resize runs on the thread that draws.
                    if (hasPendingResize)
                    {
                        coordinator.Step = "resize";
                        swapChain.ResizeBuffers((float)swapDipWidth, (float)swapDipHeight, swapDpi);
                        hasPendingResize = false;
                    }

                    coordinator.Step = "upload";
                    source.Upload(bgra, width, height);

                    // The frame is fitted inside the panel while keeping its aspect ratio. For
                    // example, a 1920x1080 frame in an 800x600 panel scales by about 0.4167,
                    // giving an 800x450 image placed at (0, 75).
                    double scaleFactor = Math.Min(swapDipWidth / width, swapDipHeight / height);
                    double destWidth = width * scaleFactor;
                    double destHeight = height * scaleFactor;
                    double offsetX = (swapDipWidth - destWidth) / 2.0;
                    double offsetY = (swapDipHeight - destHeight) / 2.0;

                    coordinator.Step = "draw";
                    // The whole surface is cleared to black first, so the letterbox bars are
                    // black.
                    using (var session = swapChain.CreateDrawingSession(WinUI.Colors.Black))
                    {
                        session.DrawImage(source.Bitmap, new Rect(offsetX, offsetY, destWidth, destHeight));
                    }

                    coordinator.Step = "present";
                    swapChain.Present(0);
                    lossTracker.MarkPresented();
                }
                catch (Exception ex) when (DeviceLossTracker.IsDeviceLost(ex, gpu))
                {
                    // Only device-loss exceptions are caught here, and any other exception passes
                    // to the caller. The report is sent after the lock is released.
                    if (MarkLost(ex))
                    {
                        deviceLost = ex;
                    }
                }
            }
            finally
            {
                coordinator.Exit();
            }

            // Reporting gathers hardware info and publishes a notice, so it runs outside the lock.
            if (deviceLost is not null)
            {
                ReportLost(deviceLost);
            }
        }

        /// <summary>
        /// Returns true only when lossTracker.MarkLost accepts the loss. Only then are the HRESULT
        /// and the removed reason captured for the reports that follow.
        /// </summary>
        private bool MarkLost(Exception ex)
        {
            if (!lossTracker.MarkLost())
            {
                return false;
            }

            lostHResult = ex.HResult;
            lostRemovedReason = gpu.DeviceRemovedReason;
            return true;
        }

        /// <summary>
        /// This is the "Lost" report. A rebuild is left to the next present, whose
        /// DecideSurfacePlan sees NeedsRebuild.
        /// </summary>
        private void ReportLost(Exception ex)
        {
            coordinator.Step = "report device lost";
            lostHardwareInfo = Win2DGpuDevice.CollectHardwareInfo();

            string message = $"Display device lost (hr=0x{lostHResult:X8}, removedReason=0x{lostRemovedReason:X8}), rebuilding on next present";
            FlowDiagnostics.Report(nameof(Win2DPresenter), new InvalidOperationException(message, ex), "device lost");
            ReportDeviceLost(DeviceLossOutcome.Lost, 0);
            GpuDeviceLossNotice.Publish();
        }

        /// <summary>
        /// Every outcome report carries the captured loss details and the current rebuild count, so
        /// the reports for one loss can be tied together.
        /// </summary>
        private void ReportDeviceLost(DeviceLossOutcome outcome, long rebuildMs, int rebuildHResult = 0)
        {
            FlowDiagnostics.ReportDeviceLost(
                        new DeviceLossReport(
                            nameof(Win2DPresenter),
                            lostHResult,
                            lostRemovedReason,
                            lossTracker.RebuildCount,
                            outcome,
                            rebuildMs,
                            lostHardwareInfo,
                            rebuildHResult,
                            Name));
        }

        /// <summary>
        /// Widens packed BGR into BGRA with opaque alpha. It uses SSSE3 when the CPU supports it
        /// and otherwise a scalar path that writes 4-byte words.
        /// </summary>
        private static unsafe void ConvertBgrToBgra(IntPtr bgr, IntPtr bgra, int width, int height)
        {
            int count = width * height;
            if (count <= 0)
            {
                return;
            }

            byte* src = (byte*)bgr;
            byte* dst = (byte*)bgra;

            // The loop structure differs between the two paths, but both fill every pixel and set
            // alpha to 255.
            if (!System.Runtime.Intrinsics.X86.Ssse3.IsSupported)
            {
                ConvertUint(src, dst, count);

                return;
            }

            ConvertSsse3(src, dst, count);
        }

        /// <summary>
        /// Handles four pixels per pass. The shuffle spreads twelve source bytes into four 4-byte
        /// slots with each fourth byte zeroed, and the OR then sets those bytes to 255.
        /// </summary>
        private static unsafe void ConvertSsse3(byte* src, byte* dst, int pixels)
        {
            var shuffle = System.Runtime.Intrinsics.Vector128.Create(
                (byte)0, 1, 2, 0x80, 3, 4, 5, 0x80,
                6, 7, 8, 0x80, 9, 10, 11, 0x80);
            var alpha = System.Runtime.Intrinsics.Vector128.Create(
                (byte)0, 0, 0, 0xFF, 0, 0, 0, 0xFF,
                0, 0, 0, 0xFF, 0, 0, 0, 0xFF);

            int p = 0;

            // Each load reads 16 bytes but uses only 12. The second condition keeps the load
            // inside the source. For example, with 6 pixels one pass runs (16 <= 18), and pixels 4
            // and 5 go to the scalar loop. With 5 pixels no pass runs.
            while (p + 4 <= pixels && p * 3 + 16 <= pixels * 3)
            {
                var source = System.Runtime.Intrinsics.X86.Sse2.LoadVector128(src + p * 3);
                var shuffled = System.Runtime.Intrinsics.X86.Ssse3.Shuffle(source, shuffle);
                var merged = System.Runtime.Intrinsics.X86.Sse2.Or(shuffled, alpha);

                System.Runtime.Intrinsics.X86.Sse2.Store(dst + p * 4, merged);
                p += 4;
            }

            while (p < pixels)
            {
                byte* s = src + p * 3;
                byte* d = dst + p * 4;
                d[0] = s[0];
                d[1] = s[1];
                d[2] = s[2];
                d[3] = 255;
                p++;
            }
        }

        /// <summary>
        /// Each pixel is written as one 32-bit word read from its three source bytes. The word's
        /// fourth byte belongs to the next pixel, and on a little-endian machine the OR overwrites
        /// it with 255.
        /// </summary>
        private static unsafe void ConvertUint(byte* src, byte* dstBytes, int pixels)
        {
            uint* dst = (uint*)dstBytes;

            // The last pixel is left out of the word loops because a 4-byte read there would run
            // one byte past the source.
            int last = pixels - 1;

            int k = 0;
            // This unrolled loop handles eight pixels per pass. With 10 pixels it covers 0 to 7,
            // the next loop covers 8, and pixel 9 goes to the byte copy below.
            for (; k + 8 <= last; k += 8)
            {
                byte* s = src + (k * 3);
                dst[k] = *(uint*)s | 0xFF000000;
                dst[k + 1] = *(uint*)(s + 3) | 0xFF000000;
                dst[k + 2] = *(uint*)(s + 6) | 0xFF000000;
                dst[k + 3] = *(uint*)(s + 9) | 0xFF000000;
                dst[k + 4] = *(uint*)(s + 12) | 0xFF000000;
                dst[k + 5] = *(uint*)(s + 15) | 0xFF000000;
                dst[k + 6] = *(uint*)(s + 18) | 0xFF000000;
                dst[k + 7] = *(uint*)(s + 21) | 0xFF000000;
            }

            for (; k < last; k++)
            {
                dst[k] = *(uint*)(src + k * 3) | 0xFF000000;
            }

            // The final pixel is copied one byte at a time, so nothing is read past the end of the
            // source.
            byte* tail = src + ((pixels - 1) * 3);
            byte* tailDst = dstBytes + ((pixels - 1) * 4);
            *(tailDst + 0) = *(tail + 0);
            *(tailDst + 1) = *(tail + 1);
            *(tailDst + 2) = *(tail + 2);
            *(tailDst + 3) = 255;
        }

        /// <summary>
        /// Marks the presenter disposed first, so every other entry point returns early. It then
        /// detaches from the panel and leaves the release of resources to the coordinator, waiting
        /// for it at most DisposeWaitMs.
        /// </summary>
        public void Dispose()
        {
            if (isDisposed)
            {
                return;
            }

            isDisposed = true;
            isSwapChainReady = false;

            // Unsubscribing stops later size changes from registering sizes on a disposed
            // presenter.
            panel.SizeChanged -= OnPanelSizeChanged;
            if (panel is not null)
            {
                panel.SwapChain = null;
            }

            // A lock timeout is reported together with the step the presenting thread was in,
            // which shows where it was stuck.
            var outcome = coordinator.Dispose(PresentCoordinator.DisposeWaitMs);
            if (outcome == PresentCoordinator.DisposeOutcome.LockTimeout)
            {
                FlowDiagnostics.Report(nameof(Win2DPresenter), new PresentLockWaitException(Name, "dispose", PresentCoordinator.DisposeWaitMs, coordinator.Step), "dispose");
            }
        }

        /// <summary>
        /// The coordinator runs this as its release step. It frees the swap chain, source, device
        /// and conversion buffer, and it resets the buffer fields so a second free cannot happen.
        /// </summary>
        private void ReleaseResources()
        {
            swapChain?.Dispose();
            swapChain = null;

            source.Dispose();
            gpu.Dispose();

            if (bgraBuffer != IntPtr.Zero)
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(bgraBuffer);
                bgraBuffer = IntPtr.Zero;
                bgraBufferSize = 0;
            }
        }
    }
}
