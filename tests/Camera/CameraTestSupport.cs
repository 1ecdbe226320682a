using System.Collections.Concurrent;
using CameraDriver;

namespace Visualizer.Tests.Camera;

/// <summary>The camera tests share the machine's device list and the shared manager and proxy, so they run one at a time.</summary>
[CollectionDefinition("Camera", DisableParallelization = true)]
public sealed class CameraCollection
{
}

/// <summary>A UI-like SynchronizationContext: one thread runs what is posted to it, in order.</summary>
internal sealed class TestSyncContext : SynchronizationContext, IDisposable
{
    private readonly BlockingCollection<(SendOrPostCallback Callback, object? State)> queue = new();
    private readonly Thread thread;

    public TestSyncContext()
    {
        thread = new Thread(() =>
        {
            SetSynchronizationContext(this);
            foreach (var (callback, state) in queue.GetConsumingEnumerable())
                callback(state);
        }) { IsBackground = true };
        thread.Start();
    }

    public int ThreadId => thread.ManagedThreadId;

    /// <summary>Once disposed (the UI thread has ended), posts are dropped.</summary>
    public override void Post(SendOrPostCallback d, object? state)
    {
        try
        {
            queue.Add((d, state));
        }
        catch (InvalidOperationException)
        {
        }
    }

    /// <summary>Runs the action on the context's thread and waits for it.</summary>
    public void Run(Action action)
    {
        using var done = new ManualResetEventSlim();
        Exception? error = null;
        Post(_ =>
        {
            try { action(); }
            catch (Exception ex) { error = ex; }
            done.Set();
        }, null);
        Assert.True(done.Wait(3000), "the context did not run the action");
        if (error != null)
            throw error;
    }

    public void Dispose()
    {
        queue.CompleteAdding();
        thread.Join(2000);
    }
}

internal static class CameraTestSupport
{
    /// <summary>Polls the condition until it holds or the time is up.</summary>
    public static bool Until(Func<bool> condition, int timeoutMs = 3000)
    {
        var end = Environment.TickCount64 + timeoutMs;
        while (!condition())
        {
            if (Environment.TickCount64 > end)
                return false;
            Thread.Sleep(10);
        }
        return true;
    }

    /// <summary>Unplugs every device and plugs in the given ones.</summary>
    public static void PlugOnly(params CaptureDevice[] devices)
    {
        foreach (var device in CaptureDeviceList.Enumerate())
            CaptureDeviceList.Detach(device);
        foreach (var device in devices)
            CaptureDeviceList.Attach(device);
    }

    /// <summary>A camera with one small, fast format (64x48 at 100 fps in the given layout).</summary>
    public static CaptureDevice SmallCamera(string name, string subtype = "NV12")
    {
        var device = new CaptureDevice($@"\\?\usb#test#{name}", name, name);
        device.Formats.Clear();
        device.Formats.Add(new DeviceFormat(64, 48, 100, subtype));
        device.Formats.Add(new DeviceFormat(32, 24, 100, "I420"));
        return device;
    }
}
