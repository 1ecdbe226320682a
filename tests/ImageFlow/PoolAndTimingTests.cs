using System.Drawing;
using BelreLix.ImageFlow;
using BelreLix.ImageFlow.Flow;
using BelreLix.ImageFlow.Helper;
using BelreLix.ImageFlow.Transform;

namespace Visualizer.Tests.ImageFlow;

public class PoolAndTimingTests
{
    [Fact]
    public void PoolReusesReturnedBlocksAndTrimsIdleOnes()
    {
        using var pool = new NativeBufferPool(1000, trimIdleSeconds: 1);
        var first = pool.Rent(400);
        pool.Return(first);
        // A returned block serves the next request that fits, whole.
        Assert.Equal(first, pool.Rent(300));
        var second = pool.Rent(600);
        Assert.Equal(1000, pool.AllocatedBytes);
        Assert.Throws<InsufficientMemoryException>(() => pool.Rent(1));

        pool.Return(first);
        pool.Return(second);
        Thread.Sleep(1100);
        // Blocks idle longer than the trim time are freed on the next pool call.
        var third = pool.Rent(100);
        Assert.Equal(100, pool.AllocatedBytes);
        pool.Return(third);
    }

    [Fact]
    public void FpsCountsTicksPerSecond()
    {
        var counter = new FpsCounter();
        var start = DateTime.Now;
        double fps = 0;
        int ticks = 0;
        while (DateTime.Now - start < TimeSpan.FromMilliseconds(1050))
        {
            fps = counter.Tick();
            ticks++;
            Thread.Sleep(10);
        }
        Assert.InRange(fps, ticks / 1.2, ticks / 0.95);
        counter.Reset();
        Assert.Equal(0, counter.Fps);
    }

    [Fact]
    public void AdjustMatrixMapsMirrorRotationAndZoom()
    {
        static PointF Map(double[,] m, double x, double y)
        {
            double w = m[2, 0] * x + m[2, 1] * y + m[2, 2];
            return new PointF((float)((m[0, 0] * x + m[0, 1] * y + m[0, 2]) / w), (float)((m[1, 0] * x + m[1, 1] * y + m[1, 2]) / w));
        }

        Assert.True(AdjustTransform.TryBuildMatrix(100, 50, 100, 50, 1, 0, 0, 0, FlipMode.Horizontal, 1, 0, 0, 1, out var flip, out var size));
        Assert.Equal(new Size(100, 50), size);
        Assert.Equal(new PointF(99, 10), Map(flip, 0, 10));

        // 180 degrees keeps the whole frame and turns it about its centre.
        Assert.True(AdjustTransform.TryBuildMatrix(100, 50, 100, 50, 1, 0, 0, 180, null, 1, 0, 0, 1, out var turn, out _));
        var p = Map(turn, 10, 10);
        Assert.Equal(90, p.X, 3);
        Assert.Equal(40, p.Y, 3);

        // Zoom 2 shows the centre half, shifted 10 px right, stretched back to the full size.
        Assert.True(AdjustTransform.TryBuildMatrix(100, 50, 100, 50, 1, 0, 0, 0, null, 2, 10, 0, 1, out var zoom, out _));
        Assert.Equal(new PointF(0, 0), Map(zoom, 35, 12));
        // A shift that leaves the frame has no matrix.
        Assert.False(AdjustTransform.TryBuildMatrix(100, 50, 100, 50, 1, 0, 0, 0, null, 2, 40, 0, 1, out _, out _));
    }
}
