using System.Runtime.InteropServices;
using BelreLix.ImageFlow;
using BelreLix.ImageFlow.Transform;

namespace Visualizer.Tests.ImageFlow;

public class ConversionTests
{
    // 8 pixels wide so the AVX2 path runs where the CPU has it; both paths share the integer maths.
    private const int W = 8, H = 2;

    private static unsafe FrameData Convert(byte[] src, FrameSourceFormat format, NativeBufferPool pool)
    {
        fixed (byte* p = src)
            return new FrameData(pool, null, (nint)p, W, H, format, FrameData.DefaultVideoChannel);
    }

    [Fact]
    public void Nv12AndYuy2BecomeBgra()
    {
        using var pool = new NativeBufferPool(1 << 20);
        // Columns 0-1 Y=16 (black), 2-3 Y=235 (white), 4-7 Y=81 with red chroma (U=90, V=240).
        byte[] y = [16, 16, 235, 235, 81, 81, 81, 81];
        var nv12 = new byte[W * H * 3 / 2];
        for (int r = 0; r < H; r++) y.CopyTo(nv12, r * W);
        byte[] uv = [128, 128, 128, 128, 90, 240, 90, 240];
        uv.CopyTo(nv12, W * H);

        var yuy2 = new byte[W * H * 2];
        for (int r = 0; r < H; r++)
            for (int x = 0; x < W; x += 2)
            {
                int o = r * W * 2 + x * 2;
                yuy2[o] = y[x]; yuy2[o + 1] = uv[x]; yuy2[o + 2] = y[x + 1]; yuy2[o + 3] = uv[x + 1];
            }

        foreach (var frame in new[] { Convert(nv12, FrameSourceFormat.Nv12, pool), Convert(yuy2, FrameSourceFormat.Yuy2, pool) })
        {
            Assert.Equal(new byte[] { 0, 0, 0, 255 }, Frames.Pixel(frame, 1, 1));
            Assert.Equal(new byte[] { 255, 255, 255, 255 }, Frames.Pixel(frame, 2, 0));
            Assert.Equal(new byte[] { 0, 24, 255, 255 }, Frames.Pixel(frame, 7, 1));
        }
    }

    [Fact]
    public void I420BecomesBgra()
    {
        using var pool = new NativeBufferPool(1 << 20);
        var i420 = new byte[W * H * 3 / 2];
        Array.Fill(i420, (byte)235, 0, W * H);
        i420.AsSpan(0, 2).Fill(81);
        // U plane then V plane, 4 x 1 each: the first block is red, the rest grey chroma.
        byte[] u = [90, 128, 128, 128], v = [240, 128, 128, 128];
        u.CopyTo(i420, W * H);
        v.CopyTo(i420, W * H + 4);

        var frame = Convert(i420, FrameSourceFormat.Yuv420, pool);

        Assert.Equal(new byte[] { 0, 24, 255, 255 }, Frames.Pixel(frame, 0, 0));
        Assert.Equal(new byte[] { 255, 255, 255, 255 }, Frames.Pixel(frame, 4, 1));
    }

    [Fact]
    public unsafe void BgraToNv12GivesBackTheLumaAndChroma()
    {
        using var pool = new NativeBufferPool(1 << 20);
        var nv12 = new byte[W * H * 3 / 2];
        Array.Fill(nv12, (byte)100, 0, W * H);
        Array.Fill(nv12, (byte)128, W * H, W * H / 2);
        nv12[W * H] = 90;
        nv12[W * H + 1] = 200;
        var bgra = Convert(nv12, FrameSourceFormat.Nv12, pool);

        var back = new byte[nv12.Length];
        fixed (byte* p = back)
            BgraConverter.BgraToNv12(bgra.Image!.DataPointer, (nint)p, W, H);

        for (int i = 0; i < back.Length; i++)
            Assert.InRange(back[i], nv12[i] - 1, nv12[i] + 1);
    }
}

public class JpegFrameTests
{
    [Ocr.OpenCvFact]
    public unsafe void JpegFrameIsDecodedToBgra()
    {
        using var pool = new NativeBufferPool(1 << 20);
        using var picture = new OpenCvSharp.Mat(16, 32, OpenCvSharp.MatType.CV_8UC3, new OpenCvSharp.Scalar(200, 100, 50));
        OpenCvSharp.Cv2.ImEncode(".jpg", picture, out byte[] jpeg);
        // Bytes after the picture are not part of it.
        var buffer = jpeg.Concat(new byte[64]).ToArray();

        FrameData frame;
        fixed (byte* p = buffer)
            frame = new FrameData(pool, null, (nint)p, 32, 16, FrameSourceFormat.Jpeg, FrameData.DefaultVideoChannel);

        var px = Frames.Pixel(frame, 20, 10);
        Assert.InRange(px[0], 195, 205);
        Assert.InRange(px[1], 95, 105);
        Assert.InRange(px[2], 45, 55);
        Assert.Equal(255, px[3]);
    }
}
