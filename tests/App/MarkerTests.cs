using System.Text;
using Visualizer.Helpers;

namespace Visualizer.Tests.App;

[Collection("AppState")]
public class MarkerTests
{
    /// <summary>
    /// A close that hangs: the startup and exit markers, the close-timeout record and a native
    /// fault record are left on disk; the next launch consumes each once, as ConfigureServicesAsync
    /// does.
    /// </summary>
    [Fact]
    public void HungClose_LeavesMarkers_NextLaunchConsumesThemOnce()
    {
        _ = UserFolders.Root;
        var runtime = PathHelper.UserRuntimeFolder;
        Assert.StartsWith(UserFolders.Root, runtime);

        StartupMarker.Write("Load");
        ExitMarker.Write("MainClosedBegin");
        ExitMarker.Write("StreamUnregistered");
        Assert.True(CloseTimeoutGuard.Fire(runtime));
        Assert.False(CloseTimeoutGuard.Fire(runtime));
        Assert.False(CloseTimeoutGuard.Cancel());
        // After closing began, a late startup stage may not hide it.
        StartupMarker.Write("LateStage");
        ExitMarker.Write("MainClosedEnd");
        File.WriteAllText(Path.Combine(runtime, NativeFaultProbe.PendingFileName),
            $"{new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc).Ticks}\nCode=0xC0000005 Address=0x7FF6 Thread=42\n1A0 2B0 C0000005 42\nok\nRender\nPresent\nline one\nline two\n");

        Assert.True(ExitMarker.TryConsume(out var phase, out var startedAt));
        Assert.Equal(ExitMarker.ForcedExitPrefix + "StreamUnregistered", phase);
        Assert.True(DateTime.TryParse(startedAt, out _));
        Assert.True(StartupMarker.TryConsume(out var stage, out var stageAt));
        Assert.Equal("Closing", stage);
        Assert.NotEqual(default, stageAt);
        Assert.True(CloseTimeoutGuard.TryConsume(runtime));
        Assert.Equal("StreamUnregistered", CloseTimeoutGuard.LastPhase);
        Assert.Equal(OperatingSystem.IsWindows() ? CloseTimeoutGuard.LastDumpWrite : "unavailable", CloseTimeoutGuard.LastDumpWrite);
        Assert.True(NativeFaultProbe.TryConsume(runtime));
        Assert.True(NativeFaultProbe.LastFaultWasPending);
        Assert.Equal("Code=0xC0000005 Address=0x7FF6 Thread=42", NativeFaultProbe.LastFaultText);
        Assert.Equal("Render | Present", NativeFaultProbe.LastFaultState);
        Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc), NativeFaultProbe.LastFaultTimeUtc);
        Assert.Equal(new CrashDumpAnalyzer.FaultPointers(0x1A0, 0x2B0, 0xC0000005, 42), NativeFaultProbe.LastFaultPointers);
        Assert.Equal("ok", NativeFaultProbe.LastDumpWrite);
        Assert.Contains("line two", NativeFaultProbe.LastFaultLog);

        // Consumed once: the second launch finds nothing, and the records stay for the error report.
        Assert.False(ExitMarker.TryConsume(out _, out _));
        Assert.False(StartupMarker.TryConsume(out _, out _));
        Assert.False(CloseTimeoutGuard.TryConsume(runtime));
        Assert.False(NativeFaultProbe.TryConsume(runtime));
        Assert.True(File.Exists(Path.Combine(runtime, NativeFaultProbe.RecordFileName)));
        Assert.True(File.Exists(Path.Combine(runtime, CloseTimeoutGuard.RecordFileName)));

        // A clean exit deletes what is left, and nothing writes the markers after that.
        ExitMarker.Delete();
        StartupMarker.Delete();
        ExitMarker.Write("AfterDelete");
        StartupMarker.WriteClosing();
        Assert.False(File.Exists(Path.Combine(runtime, "closing.marker")));
        Assert.False(File.Exists(Path.Combine(runtime, "startup.marker")));
    }

    [Fact]
    public void FaultState_IsCutToCapacity()
    {
        var text = new string('x', FaultStateMarker.Capacity * 2);
        FaultStateMarker.SetState(Encoding.UTF8.GetBytes(text));
        unsafe
        {
            Assert.Equal(FaultStateMarker.Capacity - 4, *(int*)FaultStateMarker.StateBuffer);
        }
    }
}
