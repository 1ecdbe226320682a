using BelreLix.Core;
using BelreLix.ImageFlow;
using BelreLix.ImageFlow.Flow;

namespace Visualizer.Tests.ImageFlow;

public class FlowTests
{
    private readonly NativeBufferPool pool = new(64L << 20);

    [Theory]
    [InlineData(FilterType.None, 40, 100, 200, 0, 128, 255)]
    [InlineData(FilterType.BlackWhite, 0, 0, 0, 255, 255, 255)]
    [InlineData(FilterType.InvertBlackWhite, 255, 255, 255, 0, 0, 0)]
    [InlineData(FilterType.RedBlack, 0, 0, 42, 0, 0, 14)]
    [InlineData(FilterType.YellowBlack, 0, 102, 102, 0, 74, 74)]
    [InlineData(FilterType.YellowBlue, 90, 102, 102, 90, 74, 74)]
    [InlineData(FilterType.WhiteBlue, 255, 132, 132, 255, 104, 104)]
    [InlineData(FilterType.Invert, 215, 155, 55, 255, 127, 0)]
    [InlineData(FilterType.GrayScale, 123, 123, 123, 151, 151, 151)]
    [InlineData(FilterType.Sepia, 113, 145, 163, 137, 176, 198)]
    public void FilterRecoloursKnownPixels(FilterType type, byte b1, byte g1, byte r1, byte b2, byte g2, byte r2)
    {
        // Grey 123 and grey 151 (B 0.114, G 0.587, R 0.299); alpha stays.
        using var filter = new Filter(false) { FilterType = type, IsEnabled = true };
        var sink = new Sink();
        filter.SetNextFlow(sink);

        filter.AddFrame(Frames.FromBytes(pool, [40, 100, 200, 255, 0, 128, 255, 255], 2, 1));

        Assert.Equal(new byte[] { b1, g1, r1, 255, b2, g2, r2, 255 }, Frames.Bytes(sink.Next()));
    }

    [Fact]
    public void FreezerRepeatsTheFirstFrameWithNewTimes()
    {
        using var freezer = new Freezer(false) { IsEnabled = true };
        var sink = new Sink();
        freezer.SetNextFlow(sink);

        freezer.AddFrame(Frames.Solid(pool, 2, 2, 1, 2, 3));
        var later = Frames.Solid(pool, 2, 2, 9, 9, 9);
        later.TimeStamp = DateTime.Now.AddSeconds(5);
        later.RewriteDuration(333);
        freezer.AddFrame(later);

        sink.Next();
        var frozen = sink.Next();
        Assert.Equal(new byte[] { 1, 2, 3, 255 }, Frames.Pixel(frozen, 1, 1));
        Assert.Equal(later.TimeStamp, frozen.TimeStamp);
        Assert.Equal(333, frozen.Duration);

        freezer.IsEnabled = false;
        freezer.AddFrame(Frames.Solid(pool, 2, 2, 7, 7, 7));
        Assert.Equal(new byte[] { 7, 7, 7, 255 }, Frames.Pixel(sink.Next(), 0, 0));
    }

    private static unsafe FrameData Sub(NativeBufferPool pool, int w, int h)
    {
        // A blue frame on channel 1 (the second camera).
        var px = new byte[w * h * 3];
        for (int i = 0; i < px.Length; i += 3) px[i] = 255;
        fixed (byte* p = px)
            return new FrameData(pool, null, (nint)p, w, h, 3, 1, 0);
    }

    [Fact]
    public void ComposerPutsTheSecondCameraBesideOrInsideTheFirst()
    {
        using var composer = new Composer(false) { IsEnabled = true, ImageComposeMode = Composer.ComposeMode.Split };
        var sink = new Sink();
        composer.SetNextFlow(sink);

        composer.AddFrame(Sub(pool, 8, 4));
        composer.AddFrame(Frames.Solid(pool, 8, 4, 0, 0, 255));
        composer.AddFrame(Frames.Solid(pool, 8, 4, 0, 0, 255));
        // Output runs one main frame behind: the first main comes out composed.
        var split = sink.Next();
        Assert.Equal(new byte[] { 0, 0, 255, 255 }, Frames.Pixel(split, 0, 2));
        Assert.Equal(new byte[] { 0, 0, 255, 255 }, Frames.Pixel(split, 3, 2));
        Assert.Equal(new byte[] { 255, 0, 0, 255 }, Frames.Pixel(split, 4, 2));
        Assert.Equal(new byte[] { 255, 0, 0, 255 }, Frames.Pixel(split, 7, 2));

        composer.ImageComposeMode = Composer.ComposeMode.Pip;
        composer.AddFrame(Frames.Solid(pool, 100, 100, 0, 0, 255));
        composer.AddFrame(Frames.Solid(pool, 100, 100, 0, 0, 255));
        sink.Next();
        var pip = sink.Next();
        // The 2:1 inset is a fifth of the frame wide, in the bottom-right corner one percent from the edges.
        Assert.Equal(new System.Drawing.Rectangle(79, 89, 20, 10), composer.PipRectangle);
        Assert.Equal(new byte[] { 255, 0, 0, 255 }, Frames.Pixel(pip, 90, 95));
        Assert.Equal(new byte[] { 0, 0, 255, 255 }, Frames.Pixel(pip, 50, 50));
        Assert.Equal(new byte[] { 0, 0, 255, 255 }, Frames.Pixel(pip, 99, 99));
    }

    [Fact]
    public void LayerBlendsTheOverlayScaledToTheFrame()
    {
        using var layer = new Layer(false) { IsEnabled = true };
        var sink = new Sink();
        layer.SetNextFlow(sink);
        // A 2x2 overlay: one opaque white pixel per row on the left, transparent on the right.
        layer.AddLayerFrame(Frames.FromBytes(pool, [255, 255, 255, 255, 0, 0, 0, 0, 255, 255, 255, 255, 0, 0, 0, 0], 2, 2));

        layer.AddFrame(Frames.Solid(pool, 2, 2, 0, 0, 100));

        var frame = sink.Next();
        Assert.Equal(new byte[] { 255, 255, 255, 255 }, Frames.Pixel(frame, 0, 1));
        Assert.Equal(new byte[] { 0, 0, 100, 255 }, Frames.Pixel(frame, 1, 1));
    }

    [Fact]
    public void ChainClonesRendersAndDisposes()
    {
        using var cloner = new Cloner(false);
        using var reRender = new ReRender(false) { IsEnabled = true };
        using var disposer = new Disposer(false);
        var branch = new Sink();
        var seen = new List<byte[]>();
        var rendered = new ManualResetEventSlim();
        reRender.OnFrameCallback = f => { seen.Add(Frames.Pixel(f, 0, 0)); rendered.Set(); };
        cloner.AppendDuplicateFlow(branch);
        cloner.SetNextFlow(reRender);
        reRender.SetNextFlow(disposer);

        var frame = Frames.Solid(pool, 2, 2, 5, 6, 7);
        cloner.AddFrame(frame);

        Assert.True(rendered.Wait(TimeSpan.FromSeconds(2)));
        var copy = branch.Next();
        Assert.NotSame(frame, copy);
        Assert.Equal(new byte[] { 5, 6, 7, 255 }, Frames.Pixel(copy, 1, 1));
        Assert.Equal(new byte[] { 5, 6, 7, 255 }, seen.Single());
        // The disposer, last in the chain, handed the frame's block back to the pool.
        Assert.True(SpinWait.SpinUntil(() => frame.Image is null, TimeSpan.FromSeconds(2)));
    }

    [Fact]
    public void StabilizerRepeatsTheLastFrameWhileTheCameraStalls()
    {
        using var stabilizer = new Stabilizer(false);
        var sink = new Sink();
        stabilizer.SetNextFlow(sink);
        // 50 fps: a repeat is due after two 20 ms periods without input.
        stabilizer.SetStabilizer(pool, new DummyCamera(null), 4, 2, 50);
        stabilizer.IsEnabled = true;

        // Before any input the seeded black frame is repeated.
        Assert.Equal(new byte[] { 0, 0, 0, 255 }, Frames.Pixel(sink.Next(), 3, 1));
        stabilizer.AddFrame(Frames.Solid(pool, 4, 2, 1, 2, 3));
        var next = sink.Next();
        while (Frames.Pixel(next, 0, 0)[0] == 0) next = sink.Next();
        Assert.Equal(new byte[] { 1, 2, 3, 255 }, Frames.Pixel(next, 0, 0));
        Assert.Equal(new byte[] { 1, 2, 3, 255 }, Frames.Pixel(sink.Next(), 0, 0));
    }

    [Fact]
    public void ImagePickerTakesCopiesOfTheNewestFrame()
    {
        using var picker = new ImagePicker(false) { IsEnabled = true };
        var sink = new Sink();
        picker.SetNextFlow(sink);
        Assert.Equal(0, picker.TakeImage().frameCount);

        picker.AddFrame(Frames.Solid(pool, 2, 2, 1, 1, 1));
        picker.AddFrame(Frames.Solid(pool, 2, 2, 2, 2, 2));
        var (first, count) = picker.TakeImage();
        var (_, second) = picker.TakeImage();

        Assert.Equal(1, count);
        Assert.Equal(2, second);
        Assert.Equal(new byte[] { 2, 2, 2, 255 }, Frames.Pixel(first, 0, 0));
        // The older frame went on; the newest is held for the next pick.
        Assert.Equal(new byte[] { 1, 1, 1, 255 }, Frames.Pixel(sink.Next(), 0, 0));
        Assert.Equal(0, sink.Count);

        // Turned off, it lets the held frame go ahead of the next one and holds none.
        picker.IsEnabled = false;
        picker.AddFrame(Frames.Solid(pool, 2, 2, 3, 3, 3));
        Assert.Equal(new byte[] { 2, 2, 2, 255 }, Frames.Pixel(sink.Next(), 0, 0));
        Assert.Equal(new byte[] { 3, 3, 3, 255 }, Frames.Pixel(sink.Next(), 0, 0));
        Assert.Equal(0, picker.TakeImage().frameCount);
    }
}
