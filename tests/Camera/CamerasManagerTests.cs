/*
 * Checks how the shared camera manager, run by its monitor, feeds ManagerContext: which attached
 * devices it lists, how it follows one leaving and another arriving, and how a selection reaches
 * CameraChangeAction. Each test attaches devices, starts the shared monitor, builds the context
 * inside ui.Run and stops the monitor in finally, so the next test starts without it. Changes
 * after the first list are checked through Until, because the monitor reports them later.
 */
using BelreLix.BindingContext;
using BelreLix.Core;
using CameraDriver;
using static Visualizer.Tests.Camera.CameraTestSupport;

namespace Visualizer.Tests.Camera;

/// <summary>
/// The "Camera" collection keeps xUnit from running these tests in parallel with the other camera
/// tests, which all share the same manager singleton.
/// </summary>
[Collection("Camera")]
public class CamerasManagerTests
{
    [Fact]
    public void Monitor_ListsCameras_ThenFollowsOneLeavingAndOneArriving()
    {
        var a = SmallCamera("V4K");
        var b = SmallCamera("Webcam");
        var virtualCamera = SmallCamera("Virtual Cam");
        virtualCamera.IsVirtual = true;
        PlugOnly(a, b, virtualCamera);
        using var ui = new TestSyncContext();
        CamerasManager.SharedManager.StartMonitor(50, false, false);
        try
        {
            ManagerContext context = null!;
            var arrived = new List<string>();
            ui.Run(() =>
            {
                context = new ManagerContext(ui);
                // NewCameraArrived is set only after construction, so the cameras already listed
                // are not reported; that is why arrived ends up holding only "P2V".
                context.NewCameraArrived = info => arrived.Add(info.DisplayName);
            });
            // The virtual camera is attached but is expected to be left out of the list; names are
            // sorted because list order is not part of the check.
            Assert.Equal(new[] { "V4K", "Webcam" }, context.Cameras.Select(c => c.DisplayName).OrderBy(n => n));
            var v4k = context.Cameras.Single(c => c.DisplayName == "V4K").Camera;
            Assert.Equal(IcCameraType.CAM_TYPE_V4K, v4k.CamType);
            Assert.True(CamerasManager.IsDormetroUvcCamera(v4k));
            Assert.True(CamerasManager.IsNonDormetroCamera(context.Cameras.Single(c => c.DisplayName == "Webcam").Camera));

            CaptureDeviceList.Detach(a);
            CaptureDeviceList.Attach(SmallCamera("P2V"));
            // Detaching V4K and attaching P2V must end as exactly P2V and Webcam, with no stale
            // V4K entry left behind.
            Assert.True(Until(() => context.Cameras.Select(c => c.DisplayName).OrderBy(n => n).SequenceEqual(new[] { "P2V", "Webcam" })));
            Assert.True(Until(() => arrived.SequenceEqual(new[] { "P2V" })));
            ui.Run(context.Dispose);
        }
        finally
        {
            CamerasManager.SharedManager.StopMonitor();
        }
    }

    [Fact]
    public void SelectingCamera_FiresCameraChangeAction_AndLosingItReportsNull()
    {
        var a = SmallCamera("V4K");
        PlugOnly(a, SmallCamera("P2V"));
        using var ui = new TestSyncContext();
        CamerasManager.SharedManager.StartMonitor(50, false, false);
        try
        {
            ManagerContext context = null!;
            var changes = new List<IcCamera?>();
            ui.Run(() => context = new ManagerContext(ui) { CameraChangeAction = changes.Add });
            var first = context.Cameras.Single(c => c.DisplayName == "V4K");
            ui.Run(() =>
            {
                // Only this first assignment counts, so changes must hold a single entry after
                // both.
                context.SelectedCamera = first;
                // Selecting the same camera again is no change.
                context.SelectedCamera = first;
            });
            Assert.Equal(new[] { first.Camera }, changes);

            CaptureDeviceList.Detach(a);
            // Losing the selected device reports null as the second change and also clears
            // SelectedCamera.
            Assert.True(Until(() => changes.Count == 2));
            Assert.Null(changes[1]);
            Assert.Null(context.SelectedCamera);
            ui.Run(context.Dispose);
        }
        finally
        {
            CamerasManager.SharedManager.StopMonitor();
        }
    }
}
