/*
 * Each test builds a converter and calls Convert or ConvertBack with only a value and a target
 * type, checking known values, values outside the enum and null.
 */
using BelreLix.Core;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls.Primitives;
using Visualizer.Controls.CamVisual;

namespace Visualizer.Tests.Controls;

/// <summary>
/// CamVisualConvert.cs: the camera-setting texts and switches, and where menus and flyouts open by view mode.
/// </summary>
public class CamVisualConvertTests
{
    [Fact]
    public void PowerFrequencyAndFocusMode_ShowTheirText_OtherValuesNone()
    {
        var power = new PowerFrequencyToTextConvert();
        Assert.Equal("50 Hz", power.Convert(PowerlineFrequency.PowerlineFrequencyStatus50Hz, typeof(string), null, null));
        Assert.Equal("60 Hz", power.Convert(PowerlineFrequency.PowerlineFrequencyStatus60Hz, typeof(string), null, null));
        // Auto has no text, and a string that merely looks like a frequency is not converted.
        Assert.Equal(string.Empty, power.Convert(PowerlineFrequency.PowerlineFrequencyStatusAuto, typeof(string), null, null));
        Assert.Equal(string.Empty, power.Convert("50", typeof(string), null, null));

        var focus = new FocusModeToText();
        Assert.Equal("AF-S", focus.Convert(AutoFocusMode.AutoFocusModeSingle, typeof(string), null, null));
        Assert.Equal("AF-C", focus.Convert(AutoFocusMode.AutoFocusModeContinuous, typeof(string), null, null));
        // Null gives null here rather than an empty string.
        Assert.Null(focus.Convert(null, typeof(string), null, null));
    }

    [Fact]
    public void AiStage_AnyModeButOffIsOn_BackGivesOnOrOff()
    {
        var converter = new AiStageModeToBoolConverter();
        Assert.Equal(false, converter.Convert(AiStageMode.AiStageOff, typeof(bool), null, null));
        Assert.Equal(true, converter.Convert(AiStageMode.AiStageOn, typeof(bool), null, null));
        // Null counts as off.
        Assert.Equal(false, converter.Convert(null, typeof(bool), null, null));
        Assert.Equal(AiStageMode.AiStageOn, converter.ConvertBack(true, typeof(AiStageMode), null, null));
        Assert.Equal(AiStageMode.AiStageOff, converter.ConvertBack(false, typeof(AiStageMode), null, null));
    }

    [Theory]
    [InlineData(CamVisualMode.Full, FlyoutPlacementMode.RightEdgeAlignedTop, HorizontalAlignment.Left)]
    [InlineData(CamVisualMode.Left, FlyoutPlacementMode.RightEdgeAlignedTop, HorizontalAlignment.Left)]
    [InlineData(CamVisualMode.Right, FlyoutPlacementMode.LeftEdgeAlignedTop, HorizontalAlignment.Right)]
    [InlineData(CamVisualMode.Pip, FlyoutPlacementMode.LeftEdgeAlignedTop, HorizontalAlignment.Right)]
    [InlineData(null, FlyoutPlacementMode.Auto, HorizontalAlignment.Left)]
    public void ViewMode_MenusAndFlyoutsOpenAwayFromTheScreenEdge(CamVisualMode? mode, FlyoutPlacementMode placement, HorizontalAlignment alignment)
    {
        // Full and Left open flyouts to the right of their anchor with left-aligned menus, Right
        // and Pip to the left with right-aligned ones; without a mode, placement is Auto while
        // menus stay left-aligned.
        Assert.Equal(placement, new CamVisualMode2FlyoutPlacementConverter().Convert(mode, typeof(FlyoutPlacementMode), null, null));
        Assert.Equal(alignment, new CamVisualMode2MenuHorizontalAlignmentConverter().Convert(mode, typeof(HorizontalAlignment), null, null));
    }
}
