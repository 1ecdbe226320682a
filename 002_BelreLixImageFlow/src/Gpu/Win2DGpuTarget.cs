/*
 * Provides an offscreen BGRA surface that Win2D draws into through RenderTarget, with its result
 * copied back to CPU memory. EnsureSize creates a render texture and a staging texture of the same
 * size and format, and rebuilds both only when the size changes. Readback needs EnsureSize to have
 * run, because it uses the staging texture and the stored width and height. The GPU copies the
 * render texture into the staging texture. The staging texture is then mapped, and its rows are
 * written to dst.
 */
using System;
using Microsoft.Graphics.Canvas;
using Vortice.Direct3D11;

namespace BelreLix.ImageFlow.Gpu
{
    /// <summary>
    /// Offscreen render target: a <see cref="CanvasRenderTarget"/> over a D3D11 texture
    /// plus a CPU-readable staging texture used for readback.
    /// </summary>
    internal sealed class Win2DGpuTarget : IDisposable
    {
        private readonly Win2DGpuDevice gpu;
        private ID3D11Texture2D renderTexture;
        private ID3D11Texture2D stagingTexture;
        private int width;
        private int height;

        public CanvasRenderTarget RenderTarget { get; private set; }

        public Win2DGpuTarget(Win2DGpuDevice gpu)
        {
            this.gpu = gpu;
        }

        public void EnsureSize(int w, int h)
        {
            if (this.RenderTarget != null && this.width == w && this.height == h)
            {
                return;
            }
            Release();
            this.width = w;
            this.height = h;
            this.renderTexture = this.gpu.CreateTexture(w, h, BindFlags.RenderTarget | BindFlags.ShaderResource, ResourceUsage.Default, CpuAccessFlags.None);
            this.RenderTarget = CanvasRenderTarget.CreateFromDirect3D11Surface(
                this.gpu.CanvasDevice, this.gpu.WrapSurface(this.renderTexture));
            // A staging texture with CPU read access and no bind flags can be mapped for reading.
            // CopyResource needs it to match the render texture's size and format.
            this.stagingTexture = this.gpu.CreateTexture(w, h, BindFlags.None, ResourceUsage.Staging, CpuAccessFlags.Read);
        }

        /// <summary>Copy the rendered target to CPU memory (width*4 stride) at <paramref name="dst"/>.</summary>
        public unsafe void Readback(IntPtr dst)
        {
            this.gpu.Context.CopyResource(this.stagingTexture, this.renderTexture);
            // Map with no flags waits until the GPU copy above has finished, so the data read is
            // the completed frame.
            this.gpu.Context.Map(this.stagingTexture, 0, MapMode.Read, MapFlags.None, out MappedSubresource mapped).CheckError();
            try
            {
                int rowBytes = this.width * 4;
                byte* s = (byte*)mapped.DataPointer;
                byte* d = (byte*)dst;
                // Mapped rows can be padded. For width 100, rowBytes is 400, but if RowPitch were
                // 512, a single bulk copy would shift every row after the first. Rows are copied
                // one at a time in that case.
                if (mapped.RowPitch == rowBytes)
                {
                    Buffer.MemoryCopy(s, d, (long)rowBytes * this.height, (long)rowBytes * this.height);
                }
                else
                {
                    for (int y = 0; y < this.height; y++)
                    {
                        Buffer.MemoryCopy(s + (long)y * mapped.RowPitch, d + (long)y * rowBytes, rowBytes, rowBytes);
                    }
                }
            }
            finally
            {
                // Unmap runs in finally, so the staging texture is not left mapped if a copy
                // throws.
                this.gpu.Context.Unmap(this.stagingTexture, 0);
            }
        }

        private void Release()
        {
            this.RenderTarget?.Dispose();
            this.RenderTarget = null;
            this.renderTexture?.Dispose();
            this.renderTexture = null;
            this.stagingTexture?.Dispose();
            this.stagingTexture = null;
        }

        public void Dispose()
        {
            Release();
        }
    }
}
