using Visualizer.Helpers;

namespace Visualizer.Tests.App;

[Collection("AppState")]
public class CloseMarkerTests
{
    /// <summary>
    /// A close that hangs past the guard's deadline: the startup marker moves to Closing and
    /// stays there, the close-timeout record is written; the next launch consumes both once.
    /// </summary>
    [Fact]
    public void HungClose_GuardRecordsPhase_NextLaunchConsumesItOnce()
    {
        _ = UserFolders.Root;
        var runtime = PathHelper.UserRuntimeFolder;

        StartupMarker.Write("Load");
        ExitMarker.Write("ManagersDisposing");
        Assert.True(CloseTimeoutGuard.Fire(runtime));
        Assert.False(CloseTimeoutGuard.Fire(runtime));
        Assert.False(CloseTimeoutGuard.Cancel());
        // After closing began, a late startup stage may not hide it.
        StartupMarker.Write("LateStage");

        Assert.True(StartupMarker.TryConsume(out var stage, out var stageAt));
        Assert.Equal("Closing", stage);
        Assert.NotEqual(default, stageAt);
        Assert.True(CloseTimeoutGuard.TryConsume(runtime));
        Assert.False(string.IsNullOrEmpty(CloseTimeoutGuard.LastPhase));
        if (!OperatingSystem.IsWindows()) Assert.Equal(CreateDumpLauncher.Unavailable, CloseTimeoutGuard.LastDumpWrite);

        Assert.False(StartupMarker.TryConsume(out _, out _));
        Assert.False(CloseTimeoutGuard.TryConsume(runtime));
        Assert.True(File.Exists(Path.Combine(runtime, CloseTimeoutGuard.RecordFileName)));

        StartupMarker.Delete();
        StartupMarker.WriteClosing();
        Assert.False(File.Exists(Path.Combine(runtime, "startup.marker")));
    }
}
