using System.Text;
using Visualizer.Helpers;

namespace Visualizer.Tests.App;

[Collection("AppState")]
public class MarkerTests
{
    /// <summary>
    /// A close that never finished and a native fault: the exit marker and the fault record are
    /// left on disk; the next launch consumes each once, as ConfigureServicesAsync does, and a
    /// clean exit deletes what is left.
    /// </summary>
    [Fact]
    public void UnfinishedClose_LeavesMarkers_NextLaunchConsumesThemOnce()
    {
        _ = UserFolders.Root;
        var runtime = PathHelper.UserRuntimeFolder;
        Assert.StartsWith(UserFolders.Root, runtime);

        ExitMarker.Write("MainClosedBegin");
        ExitMarker.Write("StreamUnregistered");
        ExitMarker.WriteForcedExit("StreamUnregistered");
        // After a forced phase, later phases are ignored.
        ExitMarker.Write("MainClosedEnd");
        File.WriteAllText(Path.Combine(runtime, NativeFaultProbe.PendingFileName),
            $"{new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc).Ticks}\nCode=0xC0000005 Address=0x7FF6 Thread=42\n1A0 2B0 C0000005 42\nok\nRender\nPresent\nline one\nline two\n");

        Assert.True(ExitMarker.TryConsume(out var phase, out var startedAt));
        Assert.Equal(ExitMarker.ForcedExitPrefix + "StreamUnregistered", phase);
        Assert.True(DateTime.TryParse(startedAt, out _));
        Assert.True(NativeFaultProbe.TryConsume(runtime));
        Assert.True(NativeFaultProbe.LastFaultWasPending);
        Assert.Equal("Code=0xC0000005 Address=0x7FF6 Thread=42", NativeFaultProbe.LastFaultText);
        Assert.Equal("Render | Present", NativeFaultProbe.LastFaultState);
        Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc), NativeFaultProbe.LastFaultTimeUtc);
        Assert.Equal(new CrashDumpAnalyzer.FaultPointers(0x1A0, 0x2B0, 0xC0000005, 42), NativeFaultProbe.LastFaultPointers);
        Assert.Equal("ok", NativeFaultProbe.LastDumpWrite);
        Assert.Contains("line two", NativeFaultProbe.LastFaultLog);

        // Consumed once: the second launch finds nothing; the fault text stays for the error report.
        Assert.False(ExitMarker.TryConsume(out _, out _));
        Assert.False(NativeFaultProbe.TryConsume(runtime));
        Assert.True(File.Exists(Path.Combine(runtime, NativeFaultProbe.RecordFileName)));

        // A clean exit deletes what is left, and nothing writes the marker after that.
        ExitMarker.Delete();
        ExitMarker.Write("AfterDelete");
        Assert.False(File.Exists(Path.Combine(runtime, "closing.marker")));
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
