using System.Drawing;
using BelreLix.ImageFlow.Transform;

namespace Visualizer.Tests.ImageFlow;

public class BgraOpsTests
{
    [Fact]
    public unsafe void ResizeStretchesAndKeepsColours()
    {
        // 2x1 source: blue then red; 4x2 destination.
        uint[] src = [0xFF0000FF, 0xFFFF0000];
        var near = new uint[8];
        var bilinear = new uint[8];
        fixed (uint* s = src)
        fixed (uint* n = near)
        fixed (uint* b = bilinear)
        {
            BgraOps.ResizeNearest((nint)s, 8, new Rectangle(0, 0, 2, 1), (nint)n, 16, new Rectangle(0, 0, 4, 2));
            BgraOps.ResizeBilinear((nint)s, 8, new Rectangle(0, 0, 2, 1), (nint)b, 16, new Rectangle(0, 0, 4, 2));
        }

        Assert.Equal(new uint[] { 0xFF0000FF, 0xFF0000FF, 0xFFFF0000, 0xFFFF0000 }, near[..4]);
        Assert.Equal(near[..4], near[4..]);
        // Bilinear keeps the ends and mixes between them.
        Assert.Equal(0xFF0000FFu, bilinear[0]);
        Assert.Equal(0xFFFF0000u, bilinear[3]);
        Assert.InRange(bilinear[1] & 0xFF, 1u, 254u);
        Assert.InRange((bilinear[1] >> 16) & 0xFF, 1u, 254u);
    }

    [Fact]
    public unsafe void BlendPremultipliedIsSourceOver()
    {
        // Layer: transparent, opaque green, half-transparent premultiplied white (128,128,128,128).
        byte[] layer = [0, 0, 0, 0, 0, 255, 0, 255, 128, 128, 128, 128];
        byte[] dst = [10, 20, 30, 255, 10, 20, 30, 255, 0, 0, 200, 255];
        fixed (byte* l = layer)
        fixed (byte* d = dst)
            BgraOps.BlendPremultiplied((nint)l, (nint)d, 3, 1);

        Assert.Equal(new byte[] { 10, 20, 30, 255, 0, 255, 0, 255, 128, 128, 227, 255 }, dst);
    }
}
