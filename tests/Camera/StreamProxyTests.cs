/*
 * Exercises StreamProxy on attached test devices: frames reaching observers in the chosen format,
 * a format change restarting the stream, an observer moving between cameras, a device leaving
 * mid-stream, and AeConvergenceTracker following auto exposure. OpenAttached prepares each camera
 * through the shared manager and opens it, and since it starts the monitor, every test stops it in
 * finally. Frames arrive on other threads, so each observer locks its list and the tests wait with
 * Until.
 */
using System.Diagnostics;
using BelreLix.BindingContext;
using BelreLix.CaptureSession;
using BelreLix.Core;
using CameraDriver;
using static Visualizer.Tests.Camera.CameraTestSupport;

namespace Visualizer.Tests.Camera;

[Collection("Camera")]
public class StreamProxyTests
{
    /// <summary>
    /// Attaches just this device, lets a ManagerContext built on ui list it, takes its one camera
    /// and disposes the context before opening; Single throws unless exactly one camera is listed.
    /// </summary>
    internal static async Task<IcCamera> OpenAttached(CaptureDevice device, TestSyncContext ui)
    {
        PlugOnly(device);
        CamerasManager.SharedManager.StartMonitor(1000, false, false);
        ManagerContext managers = null!;
        ui.Run(() => managers = new ManagerContext(ui));
        var camera = managers.Cameras.Single().Camera;
        ui.Run(managers.Dispose);
        Assert.Equal(IcStatus.IC_STATUS_SUCCESS, await camera.OpenCamera());
        return camera;
    }

    [Fact]
    public async Task Streaming_HandsObserversFramesOfTheAskedSizeAndFormat()
    {
        var device = SmallCamera("V4K");
        using var ui = new TestSyncContext();
        try
        {
            var camera = await OpenAttached(device, ui);
            using var context = new CameraContext(camera, ui);
            // The second format: 32x24 planar YUV 4:2:0.
            context.SelectedFormat = context.Formats.Single(f => f.Width == 32);
            var frames = new List<(int Width, int Height, VideoPixelFormat Format, int Length)>();
            void Observer(IcCamera cam, byte[] buffer, int width, int height, VideoPixelFormat format)
            {
                lock (frames) frames.Add((width, height, format, buffer.Length));
            }

            StreamProxy.SharedProxy.RegisterStreamObserver(camera, Observer);
            Assert.True(StreamProxy.SharedProxy.IsCameraInStreamObserver(camera));
            Assert.True(Until(() => { lock (frames) return frames.Count >= 3; }));
            lock (frames)
            {
                // A 32x24 frame in 4:2:0 holds 32*24 luma bytes plus half as much chroma: 768 +
                // 384 = 1152.
                Assert.All(frames, f => Assert.Equal((32, 24, VideoPixelFormat.Yuv420, 32 * 24 * 3 / 2), f));
                frames.Clear();
            }
            Assert.Equal("I420", StreamProxy.SharedProxy.GetDecodeInfo(camera)!.InputFormat);

            // A new format restarts the running stream once the view agrees.
            var restarts = 0;
            // The checker always returns true and counts its calls; the test expects exactly one.
            context.PreCameraRestartCheckerAction = () => ++restarts > 0;
            context.SelectedFormat = context.Formats.Single(f => f.Width == 64);
            Assert.True(Until(() => { lock (frames) return frames.Any(f => f.Width == 64); }));
            StreamProxy.SharedProxy.UnRegisterStreamObserver(camera, Observer);
            Assert.False(StreamProxy.SharedProxy.IsCameraInStreamObserver(camera));
            Assert.Equal(1, restarts);
            lock (frames)
                Assert.Equal((64, 48, VideoPixelFormat.Nv12, 64 * 48 * 3 / 2), frames.Last());
            // The restart leaves no stream error behind.
            Assert.Null(StreamProxy.SharedProxy.GetStreamError(camera));
        }
        finally
        {
            CamerasManager.SharedManager.StopMonitor();
        }
    }

    [Fact]
    public async Task ObserverSwitchedToAnotherCamera_GetsOnlyItsFrames_TheOldStopsStreamingAndPolling()
    {
        using var ui = new TestSyncContext();
        try
        {
            var old = await OpenAttached(SmallCamera("V4K"), ui);
            CaptureDeviceList.Attach(SmallCamera("V4K PRO"));
            Assert.True(Until(() => CamerasManager.SharedManager.Cameras.Count == 2));
            // Whichever camera is not the one already opened is the new device.
            var next = CamerasManager.SharedManager.Cameras.Single(c => c != old);
            Assert.Equal(IcStatus.IC_STATUS_SUCCESS, await next.OpenCamera());
            using var oldContext = new CameraContext(old, ui);
            var sources = new List<IcCamera>();
            void Observer(IcCamera cam, byte[] buffer, int width, int height, VideoPixelFormat format)
            {
                lock (sources) sources.Add(cam);
            }
            StreamProxy.SharedProxy.RegisterStreamObserver(old, Observer);
            Assert.True(Until(() => { lock (sources) return sources.Count > 0; }));

            // As a view switching cameras does: the new camera is registered, the old one never unregistered.
            StreamProxy.SharedProxy.RegisterStreamObserver(next, Observer);
            // Cleared after the switch, so only frames delivered from now on are checked.
            lock (sources) sources.Clear();
            Assert.True(Until(() => { lock (sources) return sources.Count >= 5; }));
            lock (sources) Assert.All(sources, cam => Assert.Same(next, cam));
            // Moving the observer ends observation and auto polling of the old camera without any
            // UnRegister call for it.
            Assert.False(StreamProxy.SharedProxy.IsCameraInStreamObserver(old));
            Assert.False(old.IsAutoPolling);
            StreamProxy.SharedProxy.UnRegisterStreamObserver(next, Observer);
        }
        finally
        {
            CamerasManager.SharedManager.StopMonitor();
        }
    }

    [Fact]
    public async Task DeviceLeavingMidStream_LeavesAStreamError()
    {
        var device = SmallCamera("V4K");
        using var ui = new TestSyncContext();
        try
        {
            var camera = await OpenAttached(device, ui);
            var count = 0;
            void Observer(IcCamera cam, byte[] buffer, int width, int height, VideoPixelFormat format) => Interlocked.Increment(ref count);
            StreamProxy.SharedProxy.RegisterStreamObserver(camera, Observer);
            Assert.True(Until(() => count > 0));
            CaptureDeviceList.Detach(device);
            // Detaching the device while frames flow must leave a stored error, which shows up
            // asynchronously.
            Assert.True(Until(() => StreamProxy.SharedProxy.GetStreamError(camera) != null));
            var error = StreamProxy.SharedProxy.GetStreamError(camera)!;
            Assert.Equal("Read", error.Stage);
            // The test expects the read stage and this exact HResult.
            Assert.Equal(unchecked((int)0x8007048F), error.HResult);
            StreamProxy.SharedProxy.UnRegisterStreamObserver(camera, Observer);
        }
        finally
        {
            CamerasManager.SharedManager.StopMonitor();
        }
    }

    [Fact]
    public async Task AeTracker_ConvergesOnlyOnceTheBrighteningStreamSettles()
    {
        var device = SmallCamera("V4K", "RGB24");
        using var ui = new TestSyncContext();
        try
        {
            var camera = await OpenAttached(device, ui);
            using var context = new CameraContext(camera, ui);
            // Manual exposure at the lowest compensation gives the dark baseline.
            context.IsAutoExposure = false;
            context.ExposureCompensationValue = context.ExposureCompensationMin;
            var dark = new List<double>();
            void Dark(IcCamera cam, byte[] buffer, int width, int height, VideoPixelFormat format)
            {
                lock (dark) dark.Add(AeConvergenceTracker.SampleLuma(buffer, width, height, format));
            }
            StreamProxy.SharedProxy.RegisterStreamObserver(camera, Dark);
            // Two dark samples are enough; the last one is the baseline for the brightening check.
            Assert.True(Until(() => { lock (dark) return dark.Count >= 2; }));
            StreamProxy.SharedProxy.UnRegisterStreamObserver(camera, Dark);

            // Auto exposure brightens the picture over some frames, then holds it.
            var tracker = new AeConvergenceTracker(camera);
            var lumas = new List<double>();
            var convergedAt = -1.0;
            void Observer(IcCamera cam, byte[] buffer, int width, int height, VideoPixelFormat format)
            {
                var luma = AeConvergenceTracker.SampleLuma(buffer, width, height, format);
                lock (lumas)
                {
                    lumas.Add(luma);
                    // Checking IsDone stops feeding the tracker once it has converged, so
                    // convergedAt keeps the luma of the converging frame.
                    if (!tracker.IsDone && tracker.AddLuma(luma, Stopwatch.GetTimestamp()))
                        convergedAt = luma;
                }
            }
            // Registered before exposure changes, so the tracker sees the whole ramp up from dark.
            StreamProxy.SharedProxy.RegisterStreamObserver(camera, Observer);
            context.ExposureCompensationValue = 0;
            context.IsAutoExposure = true;
            Assert.True(Until(() => tracker.IsDone, 5000));
            StreamProxy.SharedProxy.UnRegisterStreamObserver(camera, Observer);

            lock (lumas)
            {
                Assert.True(lumas.Max() - dark[^1] > 50, "the stream brightened");
                // Being within 3 of the brightest sample means convergence was not reported
                // partway up the ramp.
                Assert.InRange(convergedAt, lumas.Max() - 3, lumas.Max() + 3);
            }
        }
        finally
        {
            CamerasManager.SharedManager.StopMonitor();
        }
    }
}
