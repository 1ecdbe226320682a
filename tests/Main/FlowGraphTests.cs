using BelreLix.CaptureSession;
using BelreLix.Core;
using BelreLix.ImageFlow;
using BelreLix.ImageFlow.Flow;
using Visualizer.Tests.Camera;
using static Visualizer.Tests.Camera.CameraTestSupport;

namespace Visualizer.Tests.Main;

/// <summary>
/// The frame graph MainControl.InitImageFlowGraph builds (MainWindow.xaml.cs), in the single layout
/// SetCamVisualLayout starts with, fed the way CamVisual feeds it: the stand-in camera's frames
/// from StreamProxy, converted to BGRA frames on channel 0. The adjuster at the head of each
/// camera's branch opens a Direct3D 11 device in its constructor, which this machine lacks, so the
/// frames enter at the stage after it, the filter. MainControl itself is a WinUI control.
/// </summary>
[Collection("Camera")]
public class FlowGraphTests
{
    [Fact]
    public async Task CameraFrames_ReachThePresenterCallbackThroughTheMainGraph()
    {
        var device = SmallCamera("FLOWGRAPH");
        using var ui = new TestSyncContext();
        var pool = new NativeBufferPool(2147483648L, 10);
        var cv1Filter = new Filter(true);
        var cv1Freezer = new Freezer(true);
        var composer = new Composer(true);
        var reRender = new ReRender(true);
        var layer = new Layer(true);
        var cloneRender = new ReRender(true);
        var snapshoter = new Snapshoter(true);
        var timeLapser = new TimeLapser(true);
        var imagePicker = new ImagePicker(true);
        var recorder = new Recorder(true);
        var disposer = new Disposer(true);
        IDisposable[] flows = [cv1Filter, cv1Freezer, composer, reRender, layer, cloneRender, snapshoter, timeLapser, imagePicker, recorder, disposer];
        var presented = new List<(int Width, int Height, ushort Channel)>();
        var cloned = 0;
        try
        {
            reRender.OnFrameCallback = frame => { lock (presented) presented.Add((frame.Image.Width, frame.Image.Height, frame.Channel)); };
            cloneRender.OnFrameCallback = _ => Interlocked.Increment(ref cloned);
            cv1Filter.SetNextFlow(cv1Freezer);
            cv1Freezer.SetNextFlow(composer);
            composer.SetNextFlow(reRender);
            reRender.SetNextFlow(layer);
            layer.SetNextFlow(cloneRender);
            cloneRender.SetNextFlow(snapshoter);
            snapshoter.SetNextFlow(timeLapser);
            timeLapser.SetNextFlow(imagePicker);
            imagePicker.SetNextFlow(recorder);
            recorder.SetNextFlow(disposer);
            cv1Filter.IsEnabled = true;
            reRender.IsEnabled = true;
            layer.IsEnabled = true;
            cloneRender.IsEnabled = true;
            snapshoter.IsEnabled = true;
            imagePicker.IsEnabled = true;
            // SetCamVisualLayout(Single): the composer passes the one camera through.
            composer.IsEnabled = false;
            composer.ImageComposeMode = Composer.ComposeMode.None;

            var camera = await StreamProxyTests.OpenAttached(device, ui);
            void Observer(IcCamera cam, byte[] buffer, int width, int height, VideoPixelFormat format)
            {
                unsafe
                {
                    fixed (byte* pixels = buffer)
                        cv1Filter.AddFrame(new FrameData(pool, cam, (nint)pixels, width, height,
                            format == VideoPixelFormat.Yuv420 ? FrameSourceFormat.Yuv420 : FrameSourceFormat.Nv12, 0));
                }
            }

            StreamProxy.SharedProxy.RegisterStreamObserver(camera, Observer);
            try
            {
                Assert.True(Until(() => { lock (presented) return presented.Count >= 3; }), "no frame reached the presenter callback");
                Assert.True(Until(() => Volatile.Read(ref cloned) >= 3), "no frame reached the clone window callback");
            }
            finally
            {
                StreamProxy.SharedProxy.UnRegisterStreamObserver(camera, Observer);
            }

            lock (presented)
                Assert.All(presented, p => Assert.Equal((64, 48, (ushort)0), p));
        }
        finally
        {
            CamerasManager.SharedManager.StopMonitor();
            foreach (var flow in flows)
                flow.Dispose();
            pool.Dispose();
        }
    }
}
