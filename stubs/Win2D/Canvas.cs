/*
 * Stand-in for Win2D (Microsoft.Graphics.Canvas), the Direct2D renderer for WinUI, which is not
 * served here. A plain stand-in: the types and members the project calls, holding their sizes and
 * settings so the code runs; nothing is drawn (no GPU on this machine).
 */
using System;
using Windows.Foundation;
using Windows.Graphics.DirectX;
using Windows.Graphics.DirectX.Direct3D11;
using Windows.UI;

namespace Microsoft.Graphics.Canvas
{
    public enum CanvasAlphaMode
    {
        Premultiplied = 0,
        Straight = 1,
        Ignore = 2,
    }

    public enum CanvasBlend
    {
        SourceOver = 0,
        Copy = 1,
        Min = 2,
        Add = 3,
    }

    public enum CanvasImageInterpolation
    {
        NearestNeighbor = 0,
        Linear = 1,
        Cubic = 2,
        MultiSampleLinear = 3,
        Anisotropic = 4,
        HighQualityCubic = 5,
    }

    /// <summary>Anything a drawing session can draw: bitmaps, render targets, effects.</summary>
    public interface ICanvasImage : IDisposable
    {
    }

    public sealed class CanvasDevice : IDisposable
    {
        public event Action<CanvasDevice, object?>? DeviceLost;

        public bool IsDisposed { get; private set; }

        /// <summary>
        /// The given Direct3D device is ignored and a fresh object is returned, whereas Win2D wraps
        /// that device.
        /// </summary>
        public static CanvasDevice CreateFromDirect3D11Device(IDirect3DDevice direct3DDevice) => new();

        /// <summary>Raises DeviceLost, as a lost device does.</summary>
        public void RaiseDeviceLost() => DeviceLost?.Invoke(this, null);

        public void Dispose() => IsDisposed = true;
    }

    public class CanvasBitmap : ICanvasImage
    {
        protected CanvasBitmap(CanvasDevice device, float width, float height, float dpi, CanvasAlphaMode alphaMode)
        {
            Device = device ?? throw new ArgumentNullException(nameof(device));
            Size = new Size(width, height);
            Dpi = dpi;
            AlphaMode = alphaMode;
        }

        public CanvasDevice Device { get; }

        public Size Size { get; }

        public float Dpi { get; }

        public CanvasAlphaMode AlphaMode { get; }

        /// <summary>
        /// The size is set to the surface's pixel size whatever the dpi, whereas Win2D gives Size
        /// in device-independent pixels (pixels × 96 / dpi). So at 192 dpi a 200-pixel-wide surface
        /// is 100 wide in Win2D but 200 wide here.
        /// </summary>
        public static CanvasBitmap CreateFromDirect3D11Surface(CanvasDevice device, IDirect3DSurface surface, float dpi, CanvasAlphaMode alphaMode)
        {
            var size = surface.Description;
            return new CanvasBitmap(device, size.Width, size.Height, dpi, alphaMode);
        }

        public void Dispose()
        {
        }
    }

    public sealed class CanvasRenderTarget : CanvasBitmap
    {
        public CanvasRenderTarget(CanvasDevice device, float width, float height, float dpi)
            : base(device, width, height, dpi, CanvasAlphaMode.Premultiplied)
        {
        }

        public CanvasRenderTarget(CanvasDevice device, float width, float height, float dpi, DirectXPixelFormat format, CanvasAlphaMode alphaMode)
            : base(device, width, height, dpi, alphaMode)
        {
            Format = format;
        }

        public DirectXPixelFormat Format { get; } = DirectXPixelFormat.B8G8R8A8UIntNormalized;

        public static CanvasRenderTarget CreateFromDirect3D11Surface(CanvasDevice device, IDirect3DSurface surface)
        {
            var size = surface.Description;
            return new CanvasRenderTarget(device, size.Width, size.Height, 96);
        }

        public CanvasDrawingSession CreateDrawingSession() => new();
    }

    public sealed class CanvasSwapChain : IDisposable
    {
        public CanvasSwapChain(CanvasDevice device, float width, float height, float dpi)
        {
            Device = device ?? throw new ArgumentNullException(nameof(device));
            Size = new Size(width, height);
            Dpi = dpi;
        }

        public CanvasDevice Device { get; }

        public Size Size { get; private set; }

        public float Dpi { get; private set; }

        public CanvasDrawingSession CreateDrawingSession(Color clearColor)
        {
            var session = new CanvasDrawingSession();
            session.Clear(clearColor);
            return session;
        }

        public void ResizeBuffers(float newWidth, float newHeight, float newDpi)
        {
            Size = new Size(newWidth, newHeight);
            Dpi = newDpi;
        }

        public void Present(int syncInterval)
        {
        }

        public void Dispose()
        {
        }
    }

    public sealed class CanvasDrawingSession : IDisposable
    {
        public CanvasBlend Blend { get; set; }

        public void Clear(Color color)
        {
        }

        public void DrawImage(ICanvasImage image)
        {
        }

        public void DrawImage(ICanvasImage image, Rect destinationRectangle)
        {
        }

        public void DrawLine(float x0, float y0, float x1, float y1, Color color, float strokeWidth)
        {
        }

        public void FillCircle(float x, float y, float radius, Color color)
        {
        }

        public void DrawRectangle(float x, float y, float w, float h, Color color, float strokeWidth)
        {
        }

        public void FillRectangle(float x, float y, float w, float h, Color color)
        {
        }

        public void Dispose()
        {
        }
    }
}
