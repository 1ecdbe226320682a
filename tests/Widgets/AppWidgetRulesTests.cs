/*
 * Checks the static rules the app widgets use: the recording time text, and which view mode, ratio
 * and brush controls are enabled or shown for a given window state or widget mode.
 */
using Visualizer;
using Visualizer.Controls.AppWidget;

namespace Visualizer.Tests.Widgets;

/// <summary>
/// The widgets' plain rules (no control is created: their static members only).
/// </summary>
public class AppWidgetRulesTests
{
    /// <summary>Reaches the protected time formatter the recording widgets show.</summary>
    private sealed class TimeTextProbe : AppWidgetBase
    {
        /// <summary>
        /// As a subclass, the probe can call the protected GetTimeText.
        /// </summary>
        public static string Text(int seconds) => GetTimeText(seconds);
    }

    [Theory]
    [InlineData(3599, "59:59")]
    [InlineData(3600, "01:00:00")]
    [InlineData(90000, "25:00:00")]
    public void RecordingTimeShowsHoursOnlyFromOneHourAndFoldsDaysIntoThem(int seconds, string expected)
    {
        // 3599 s stays minutes:seconds; 3600 s adds hours; 90000 s is 25 hours and shows as
        // 25:00:00, with no day field.
        Assert.Equal(expected, TimeTextProbe.Text(seconds));
    }

    [Fact]
    public void CropFitChoiceLocksOnlyInANormalWindowFollowingTheResolution()
    {
        // Following the resolution in a normal window is the one case where the choice is turned
        // off.
        Assert.False(AppGlobal.GetViewModeIsEnabled(WindowRatioMode.ByResolution, CustomWindowStatus.Normal));
        Assert.True(AppGlobal.GetViewModeIsEnabled(WindowRatioMode.ByResolution, CustomWindowStatus.Full));
        Assert.True(AppGlobal.GetViewModeIsEnabled(WindowRatioMode.By4To3, CustomWindowStatus.Normal));
    }

    [Fact]
    public void RatioChoicesAreOfferedInANormalWindowOnly()
    {
        Assert.True(AppGlobal.GetRatioButtonEnabled(CustomWindowStatus.Normal));
        Assert.False(AppGlobal.GetRatioButtonEnabled(CustomWindowStatus.Max));
    }

    [Fact]
    public void BrushToggleIsHiddenWhereTheWidgetReadsTheFrame()
    {
        // Both the barcode and scan modes hide the brush toggle, while recording shows it.
        Assert.Equal(Microsoft.UI.Xaml.Visibility.Collapsed, AppGlobal.GetBrushModeVisibility(AppWidgetMode.BarCode));
        Assert.Equal(Microsoft.UI.Xaml.Visibility.Collapsed, AppGlobal.GetBrushModeVisibility(AppWidgetMode.ScanDoc));
        Assert.Equal(Microsoft.UI.Xaml.Visibility.Visible, AppGlobal.GetBrushModeVisibility(AppWidgetMode.Record));
    }
}
