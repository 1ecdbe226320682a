/*
 * Checks three camera-menu converters: the exposure and firmware ones read a CameraContext built
 * on a UvcCamera over a CaptureDevice whose controls and identity each test sets, while the zoom
 * converter needs no context.
 */
using BelreLix.BindingContext;
using BelreLix.Core;
using CameraDriver;
using Visualizer.Controls.CamVisual;

namespace Visualizer.Tests.Controls;

/// <summary>
/// The camera menu's converters as the view binds them: the exposure slider's tooltip, the firmware
/// label and the zoom slider. The context wraps a stand-in device that is never opened, so only its
/// identity and control ranges are read.
/// </summary>
public class CamVisualConvertersTests
{
    /// <summary>
    /// setUp fills in the device before the camera and context are built on it.
    /// </summary>
    private static CameraContext Context(Action<CaptureDevice> setUp)
    {
        var device = new CaptureDevice(@"\\?\usb#vid_0000&pid_0a1b#0042", "V4K PRO", "0042");
        setUp(device);
        return new CameraContext(new UvcCamera(device), new SynchronizationContext());
    }

    [Fact]
    public void ExposureTooltipCountsFromTheMiddleOfTheCamerasRange()
    {
        using var context = Context(d => d.Controls[DeviceControl.Exposure] = new ControlRange(0, 12, 1, 6, true));
        var converter = new CameraExposureCompensationConverter(context);

        // The range 0 to 12 puts the middle at 6, so 8 reads +2 EV and 6 reads 0 EV; short and
        // double values are both accepted.
        Assert.Equal("+2 EV", converter.Convert((short)8, typeof(string), null, null));
        Assert.Equal("0 EV", converter.Convert(6.0, typeof(string), null, null));
        // Non-numeric input and null both give null.
        Assert.Null(converter.Convert("auto", typeof(string), null, null));
        Assert.Null(converter.Convert(null, typeof(string), null, null));
    }

    [Fact]
    public void FirmwareLabelHidesAnUnknownVersionButKeepsThePid()
    {
        var converter = new CameraContextToFirmwareStringConverter();

        // Version, two spaces, then the product id as four upper-case hex digits.
        using (var context = Context(d => { d.FirmwareVersion = "2.1.0"; d.ProductId = 0x0a1b; }))
            Assert.Equal("2.1.0  PID 0x0A1B", converter.Convert(context, typeof(string), null, null));

        // UNKNOWN is dropped but the two spaces before PID remain.
        using (var context = Context(d => { d.FirmwareVersion = "UNKNOWN"; d.ProductId = 0x0a1b; }))
            Assert.Equal("  PID 0x0A1B", converter.Convert(context, typeof(string), null, null));

        // A context without a camera gives an empty string.
        using (var empty = new CameraContext(null, new SynchronizationContext()))
            Assert.Equal(string.Empty, converter.Convert(empty, typeof(string), null, null));
    }

    [Fact]
    public void ZoomSliderIsLogarithmicBetweenOneAndMaxScale()
    {
        var converter = new ZoomScaleConverter();

        // The checks amount to slider = log base 30 of scale: 30 maps to 1, 1 to 0, and 0.5 back
        // to 30^0.5 = √30 ≈ 5.48.
        Assert.Equal(1.0, (double)converter.Convert(30.0, typeof(double), null, null), 9);
        Assert.Equal(0.0, (double)converter.Convert(1.0, typeof(double), null, null), 9);
        Assert.Equal(Math.Sqrt(30), (double)converter.ConvertBack(0.5, typeof(double), null, null), 9);
        // Null falls back to DefaultMaxScale.
        Assert.Equal(ZoomScaleConverter.DefaultMaxScale, converter.Convert(null, typeof(double), null, null));
    }
}
