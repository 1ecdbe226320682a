using System.Collections.Concurrent;
using BelreLix.ImageFlow;
using BelreLix.ImageFlow.Flow;

namespace Visualizer.Tests.ImageFlow;

/// <summary>Frames made by the tests, and a last stage that keeps what reaches it.</summary>
internal static class Frames
{
    /// <summary>A BGRA frame of one colour (no camera).</summary>
    public static FrameData Solid(NativeBufferPool pool, int w, int h, byte b, byte g, byte r, byte a = 255)
    {
        var px = new byte[w * h * 4];
        for (int i = 0; i < px.Length; i += 4)
        {
            px[i] = b; px[i + 1] = g; px[i + 2] = r; px[i + 3] = a;
        }
        return FromBytes(pool, px, w, h);
    }

    public static unsafe FrameData FromBytes(NativeBufferPool pool, byte[] bgra, int w, int h)
    {
        fixed (byte* p = bgra)
            return new FrameData(pool, (nint)p, w, h);
    }

    public static unsafe byte[] Bytes(FrameData frame)
    {
        var image = frame.Image!;
        return new ReadOnlySpan<byte>((void*)image.DataPointer, image.ByteLength).ToArray();
    }

    /// <summary>B, G, R, A of one pixel.</summary>
    public static byte[] Pixel(FrameData frame, int x, int y) => Bytes(frame).AsSpan((y * frame.Image!.Width + x) * 4, 4).ToArray();
}

internal sealed class Sink : IFlow
{
    private readonly BlockingCollection<FrameData> frames = new();

    public bool IsEnabled { get; set; } = true;

    public void AddFrame(FrameData frame) => frames.Add(frame);

    /// <summary>The next frame that reached this stage, waiting at most two seconds.</summary>
    public FrameData Next()
    {
        Assert.True(frames.TryTake(out var frame, TimeSpan.FromSeconds(2)), "no frame reached the end of the chain");
        return frame!;
    }

    public int Count => frames.Count;

    public void SetNextFlow(IFlow? flow) { }

    public void Flush() { }

    public void Dispose() { }
}
