using System;
using BelreLix.ImageFlow.Diagnostics;
using Microsoft.Graphics.Canvas;

namespace BelreLix.ImageFlow.Gpu
{
    /// <summary>
    /// Offscreen Win2D surface the brush is drawn on (BeginDraw), read back as a premultiplied
    /// BGRA frame for the Layer flow (ReadFrame). A lost device is rebuilt on the next EnsureSize,
    /// at most three times in a row; after that the board stays stopped.
    /// </summary>
    public sealed class Win2DDrawBoard : IDisposable
    {
        private readonly NativeBufferPool pool;
        private readonly DeviceLossTracker lossTracker = new();
        private readonly object gate = new();
        private Win2DGpuDevice gpu;
        private Win2DGpuTarget target;
        private int width;
        private int height;
        private bool isDisposed;

        public Win2DDrawBoard(NativeBufferPool pool)
        {
            this.pool = pool ?? throw new ArgumentNullException(nameof(pool));
            this.gpu = new Win2DGpuDevice();
            this.target = new Win2DGpuTarget(this.gpu);
            this.gpu.CanvasDevice.DeviceLost += OnCanvasDeviceLost;
            GpuDeviceLossNotice.DeviceLost += OnDeviceLost;
        }

        /// <summary>The current Win2D device; it changes when the board is rebuilt (see DeviceRebuilt).</summary>
        public CanvasDevice Device => this.gpu.CanvasDevice;

        /// <summary>True once the rebuild budget is spent: nothing can be drawn any more.</summary>
        public bool IsStopped => this.lossTracker.IsStopped;

        /// <summary>True from a device loss until the next EnsureSize has rebuilt the device.</summary>
        public bool IsRebuilding => this.lossTracker.NeedsRebuild;

        /// <summary>Raised (on the EnsureSize caller's thread) with the new device after a rebuild.</summary>
        public event Action<CanvasDevice>? DeviceRebuilt;

        /// <summary>
        /// Sizes the surface to the frame (pixels) and, after a device loss, rebuilds the device
        /// first. A failed rebuild throws and is tried again on the next call.
        /// </summary>
        public void EnsureSize(int w, int h)
        {
            if (w <= 0 || h <= 0)
            {
                throw new ArgumentOutOfRangeException(w <= 0 ? nameof(w) : nameof(h));
            }

            CanvasDevice? rebuilt = null;
            lock (this.gate)
            {
                if (this.isDisposed || this.lossTracker.IsStopped)
                {
                    return;
                }

                if (this.lossTracker.NeedsRebuild)
                {
                    if (!this.lossTracker.TryBeginRebuild())
                    {
                        FlowDiagnostics.ReportDeviceLost(new DeviceLossReport(nameof(Win2DDrawBoard), 0, 0, this.lossTracker.RebuildCount, DeviceLossOutcome.Stopped, 0, null, 0, string.Empty));
                        return;
                    }

                    Rebuild();
                    rebuilt = this.gpu.CanvasDevice;
                }

                this.target.EnsureSize(w, h);
                this.width = w;
                this.height = h;
            }

            if (rebuilt is not null)
            {
                DeviceRebuilt?.Invoke(rebuilt);
            }
        }

        /// <summary>
        /// A drawing scope on the surface, or null when nothing can be drawn now (no size yet,
        /// device lost or stopped). A device loss raised while the scope commits marks the board
        /// for rebuild instead of throwing.
        /// </summary>
        public Win2DDrawScope? BeginDraw()
        {
            lock (this.gate)
            {
                if (!IsDrawable)
                {
                    return null;
                }

                var device = this.gpu;
                return new Win2DDrawScope(this.target.RenderTarget.CreateDrawingSession(), ex => DeviceLossTracker.IsDeviceLost(ex, device) && MarkLost());
            }
        }

        /// <summary>
        /// The surface as a premultiplied BGRA frame rented from the pool, or null when it cannot
        /// be read now.
        /// </summary>
        public FrameData? ReadFrame()
        {
            lock (this.gate)
            {
                if (!IsDrawable)
                {
                    return null;
                }

                nint scratch = this.pool.Rent(this.width * this.height * 4);
                try
                {
                    this.target.Readback(scratch);
                    var frame = new FrameData(this.pool, scratch, this.width, this.height);
                    this.lossTracker.MarkPresented();
                    return frame;
                }
                catch (Exception ex) when (DeviceLossTracker.IsDeviceLost(ex, this.gpu))
                {
                    MarkLost();
                    return null;
                }
                finally
                {
                    this.pool.Return(scratch);
                }
            }
        }

        private bool IsDrawable => !this.isDisposed && !this.lossTracker.IsStopped && !this.lossTracker.NeedsRebuild
            && this.width > 0 && this.target.RenderTarget != null;

        private void OnCanvasDeviceLost(CanvasDevice sender, object? args) => MarkLost();

        private void OnDeviceLost() => MarkLost();

        private bool MarkLost()
        {
            bool isFirst;
            lock (this.gate)
            {
                if (this.isDisposed)
                {
                    return true;
                }
                isFirst = this.lossTracker.MarkLost();
            }
            if (isFirst)
            {
                FlowDiagnostics.ReportDeviceLost(new DeviceLossReport(nameof(Win2DDrawBoard), 0, this.gpu.DeviceRemovedReason, this.lossTracker.RebuildCount, DeviceLossOutcome.Lost, 0, null, 0, string.Empty));
            }
            return true;
        }

        /// <summary>Replaces device and target; the new ones are built before the old are released.</summary>
        private void Rebuild()
        {
            var newGpu = new Win2DGpuDevice();
            var newTarget = new Win2DGpuTarget(newGpu);
            this.gpu.CanvasDevice.DeviceLost -= OnCanvasDeviceLost;
            this.target.Dispose();
            this.gpu.Dispose();
            this.gpu = newGpu;
            this.target = newTarget;
            this.gpu.CanvasDevice.DeviceLost += OnCanvasDeviceLost;
            this.width = 0;
            this.height = 0;
            this.lossTracker.MarkRebuilt();
            FlowDiagnostics.ReportDeviceLost(new DeviceLossReport(nameof(Win2DDrawBoard), 0, 0, this.lossTracker.RebuildCount, DeviceLossOutcome.Rebuilt, 0, null, 0, string.Empty));
        }

        public void Dispose()
        {
            lock (this.gate)
            {
                if (this.isDisposed)
                {
                    return;
                }
                this.isDisposed = true;
                GpuDeviceLossNotice.DeviceLost -= OnDeviceLost;
                this.gpu.CanvasDevice.DeviceLost -= OnCanvasDeviceLost;
                this.target.Dispose();
                this.gpu.Dispose();
            }
        }
    }
}
