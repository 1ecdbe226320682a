/*
 * Keeps one GPU input texture that is refreshed from CPU pixels and exposed to Win2D as Bitmap.
 * Upload calls EnsureSize, which rebuilds the texture and its CanvasBitmap only when none exists
 * yet or the size changes. UpdateSubresource then copies the whole buffer into the texture. A
 * resize replaces Bitmap with a new object, so callers should read Bitmap again after each Upload
 * instead of holding an old one.
 */
using System;
using Microsoft.Graphics.Canvas;
using Vortice.Direct3D11;

namespace BelreLix.ImageFlow.Gpu
{
    /// <summary>
    /// D3D11 input texture uploaded from a BGRA CPU buffer and wrapped as a
    /// <see cref="CanvasBitmap"/> with the alpha mode given at construction.
    /// </summary>
    internal sealed class Win2DGpuSource : IDisposable
    {
        private readonly Win2DGpuDevice gpu;
        private readonly CanvasAlphaMode alphaMode;
        private ID3D11Texture2D texture;
        private int width;
        private int height;

        public CanvasBitmap Bitmap { get; private set; }

        public Win2DGpuSource(Win2DGpuDevice gpu, CanvasAlphaMode alphaMode)
        {
            this.gpu = gpu;
            this.alphaMode = alphaMode;
        }

        /// <summary>Upload BGRA pixels (width*height*4) into the texture.</summary>
        public void Upload(IntPtr src, int w, int h)
        {
            EnsureSize(w, h);
            // Passing w*4 as the row pitch means src must be tightly packed BGRA rows with no
            // padding.
            this.gpu.Context.UpdateSubresource(this.texture, 0, null, src, (uint)(w * 4), 0);
        }

        private void EnsureSize(int w, int h)
        {
            if (this.Bitmap != null && this.width == w && this.height == h)
            {
                return;
            }
            Release();
            this.width = w;
            this.height = h;
            this.texture = this.gpu.CreateTexture(w, h, BindFlags.ShaderResource, ResourceUsage.Default, CpuAccessFlags.None);
            // At 96 DPI, Win2D's device-independent units equal pixels.
            this.Bitmap = CanvasBitmap.CreateFromDirect3D11Surface(
                this.gpu.CanvasDevice, this.gpu.WrapSurface(this.texture), 96, this.alphaMode);
        }

        private void Release()
        {
            // The bitmap wraps the texture, so it is disposed before the texture.
            this.Bitmap?.Dispose();
            this.Bitmap = null;
            this.texture?.Dispose();
            this.texture = null;
        }

        public void Dispose()
        {
            Release();
        }
    }
}
