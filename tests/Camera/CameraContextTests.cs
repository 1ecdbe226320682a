/*
 * Drives CameraContext against a test capture device opened through StreamProxyTests.OpenAttached,
 * with a TestSyncContext thread serving as the UI thread. The tests cover control writes and range
 * checks, the announcement of the starting format, a focus sweep, and routing of hardware buttons,
 * and they check that notifications arrive on the UI thread. Each test stops the shared manager's
 * monitor in finally because that manager is process-wide, and the Camera collection runs the
 * tests one at a time.
 */
using System.ComponentModel;
using BelreLix.BindingContext;
using BelreLix.Core;
using CameraDriver;
using static Visualizer.Tests.Camera.CameraTestSupport;

namespace Visualizer.Tests.Camera;

[Collection("Camera")]
public class CameraContextTests
{
    [Fact]
    public async Task Control_SetWithinRange_ReachesDeviceAndNotifiesOnTheContext_OutOfRangeThrows()
    {
        var device = SmallCamera("V4K");
        using var ui = new TestSyncContext();
        try
        {
            var camera = await StreamProxyTests.OpenAttached(device, ui);
            using var context = new CameraContext(camera, ui);
            ui.Run(() => { }); // the starting format's announcement has gone by
            var notified = new List<(string? Name, int ThreadId)>();
            // Each entry records the thread it arrived on. The lock is needed because
            // notifications run on the context's thread while the test thread reads the list.
            context.PropertyChanged += (_, e) => { lock (notified) notified.Add((e.PropertyName, Environment.CurrentManagedThreadId)); };

            Assert.True(context.HasWhiteBalanceAbility);
            // 4600 is the device's starting white balance. Setting 5000 reaches the device before
            // the setter returns, while the change notice arrives later on the UI thread.
            Assert.Equal((short)4600, context.WhiteBalanceValue);
            context.WhiteBalanceValue = 5000;
            Assert.Equal(5000, device.GetControl(DeviceControl.WhiteBalance));
            Assert.True(Until(() => { lock (notified) return notified.Count == 1; }));
            Assert.Equal((nameof(CameraContext.WhiteBalanceValue), ui.ThreadId), notified[0]);

            // One past the reported maximum is rejected with an exception and leaves both the
            // context value and the device value at 5000.
            var tooHigh = (short)(context.WhiteBalanceMax + 1);
            Assert.Throws<ArgumentOutOfRangeException>(() => context.WhiteBalanceValue = tooHigh);
            Assert.Equal((short)5000, context.WhiteBalanceValue);
            Assert.Equal(5000, device.GetControl(DeviceControl.WhiteBalance));
        }
        finally
        {
            CamerasManager.SharedManager.StopMonitor();
        }
    }

    [Fact]
    public async Task NewContext_AnnouncesTheFormatTheCameraStartsIn_ToTheViewThatMadeIt()
    {
        var device = SmallCamera("V4K");
        using var ui = new TestSyncContext();
        try
        {
            var camera = await StreamProxyTests.OpenAttached(device, ui);
            CameraContext context = null!;
            var announced = new List<FormatInfo?>();
            // As a view does: made and subscribed to in one turn of the UI thread.
            ui.Run(() =>
            {
                // Creating and subscribing in one posted callback means the announcement, which
                // goes through the same queue, runs only after the handler is attached.
                context = new CameraContext(camera, ui);
                context.PropertyChanged += (_, e) => { if (e.PropertyName == nameof(CameraContext.SelectedFormat)) lock (announced) announced.Add(context.SelectedFormat); };
            });
            Assert.True(Until(() => { lock (announced) return announced.Count == 1; }));
            // The announced format is the device's first format, 64x48 at 100 fps in NV12, as
            // SmallCamera sets it up.
            Assert.Equal(new FormatInfo(64, 48, 100, "NV12"), announced[0]);
            context.Dispose();
        }
        finally
        {
            CamerasManager.SharedManager.StopMonitor();
        }
    }

    [Fact]
    public async Task FocusCommand_RunsOneSweep_FocusingThenFocused()
    {
        var device = SmallCamera("V4K");
        // A 50 ms sweep keeps the focus run short enough to finish inside Until's timeout.
        device.FocusSweepMs = 50;
        using var ui = new TestSyncContext();
        try
        {
            var camera = await StreamProxyTests.OpenAttached(device, ui);
            using var context = new CameraContext(camera, ui);
            var statuses = new List<CameraContext.FocusStatus>();
            context.PropertyChanged += (_, e) =>
            {
                if (e.PropertyName == nameof(CameraContext.FocusingStatus))
                    lock (statuses) statuses.Add(context.FocusingStatus);
            };

            context.StartFocusCommand.Execute(null);
            Assert.True(Until(() => { lock (statuses) return statuses.Count == 2; }));
            // Exactly two status changes arrive, Focusing and then Focused, and afterwards the
            // context's focus value matches the device.
            Assert.Equal(new[] { CameraContext.FocusStatus.Focusing, CameraContext.FocusStatus.Focused }, statuses);
            Assert.Equal(device.GetControl(DeviceControl.Focus), context.FocusValue);
        }
        finally
        {
            CamerasManager.SharedManager.StopMonitor();
        }
    }

    [Fact]
    public async Task HardwareButton_ReachesTheUiCallback_OnlyWhenTheCameraDoesNotHandleIt()
    {
        var device = SmallCamera("V4K");
        using var ui = new TestSyncContext();
        try
        {
            var camera = await StreamProxyTests.OpenAttached(device, ui);
            using var context = new CameraContext(camera, ui);
            var pressed = new List<(CameraContext.DeviceButtonType Button, int ThreadId)>();
            context.DeviceButtonPressed += b => { lock (pressed) pressed.Add((b, Environment.CurrentManagedThreadId)); };

            // An unlocked rotate button turns the camera's own picture; a locked filter button is the program's.
            Assert.Equal(IcStatus.IC_STATUS_SUCCESS, camera.SetButtonLock(ButtonLockMode.BtnLockFilterBtn, true));
            device.PressButton(DeviceButton.Rotate);
            device.PressButton(DeviceButton.Filter);
            // Rotate is handled by the camera, Filter is locked to the program, and Shutter is
            // also passed on, so only two presses should reach the callback.
            device.PressButton(DeviceButton.Shutter);
            Assert.True(Until(() => { lock (pressed) return pressed.Count == 2; }));
            // The short pause gives a wrongly forwarded rotate press time to arrive before the
            // list is checked again.
            Thread.Sleep(50);
            lock (pressed)
            {
                // Sorting makes the check independent of delivery order, and every callback must
                // have run on the UI thread.
                Assert.Equal(new[] { CameraContext.DeviceButtonType.FILTER, CameraContext.DeviceButtonType.SHUTTER }, pressed.Select(p => p.Button).OrderBy(b => b));
                Assert.All(pressed, p => Assert.Equal(ui.ThreadId, p.ThreadId));
            }
            // The rotate press was carried out by the device itself.
            Assert.True(device.IsRotated);
        }
        finally
        {
            CamerasManager.SharedManager.StopMonitor();
        }
    }
}
