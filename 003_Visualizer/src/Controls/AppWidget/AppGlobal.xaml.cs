/*
 * Holds the widget's shared view state as dependency properties: brush and magnifier toggles,
 * content stretch, widget mode, window ratio mode and window status. Static helpers turn those
 * values into icons, visibility and checked or enabled flags for the toolbar controls. The two
 * radio button handlers copy the checked button's Tag back into ContentStretch or WindowRatioMode.
 * ForceStop switches both tool toggles off.
 */
using System;
using Windows.Foundation;
using Windows.Storage.Streams;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.UI.Xaml.Navigation;

using Visualizer.Resources;

namespace Visualizer.Controls.AppWidget;
public sealed partial class AppGlobal: AppWidgetBase {
    /// <summary>
    /// Both tool toggles default to off, so a new widget starts with no brush or magnifier active.
    /// </summary>
    public static readonly DependencyProperty IsBrushEnableProperty =
        DependencyProperty.Register("IsBrushEnable", typeof(bool), typeof(AppGlobal),
            new PropertyMetadata(false));
    public static readonly DependencyProperty IsMagnifierEnableProperty =
        DependencyProperty.Register("IsMagnifierEnable", typeof(bool), typeof(AppGlobal),
            new PropertyMetadata(false));
    public static readonly DependencyProperty ContentStretchProperty =
        DependencyProperty.Register("ContentStretch", typeof(Stretch), typeof(AppGlobal),
            new PropertyMetadata(Stretch.None));
    public static readonly DependencyProperty AppWidgetModeProperty =
        DependencyProperty.Register("AppWidgetMode", typeof(AppWidgetMode), typeof(AppGlobal),
            new PropertyMetadata(AppWidgetMode.Snapshot));
    public static readonly DependencyProperty WindowRatioModeProperty =
        DependencyProperty.Register("WindowRatioMode", typeof(WindowRatioMode), typeof(AppGlobal),
            new PropertyMetadata(WindowRatioMode.None));
    public static readonly DependencyProperty WindowStatusProperty =
        DependencyProperty.Register("WindowStatus", typeof(CustomWindowStatus), typeof(AppGlobal),
            new PropertyMetadata(CustomWindowStatus.Normal));

    /// <summary>
    /// Icon sources are static, so they are built once and shared by every instance rather than
    /// reloaded per widget.
    /// </summary>
    private static readonly SvgImageSource SvgDrawOn = new(new Uri(AssetsUri.DrawOn));
    private static readonly SvgImageSource SvgDrawOff = new(new Uri(AssetsUri.DrawOff));
    private static readonly SvgImageSource SvgMagnifyOn = new(new Uri(AssetsUri.MagnifyOn));
    private static readonly SvgImageSource SvgMagnifyOff = new(new Uri(AssetsUri.MagnifyOff));
    private static readonly SvgImageSource SvgStretchCrop = new(new Uri(AssetsUri.StretchCrop));
    private static readonly SvgImageSource SvgStretchFit = new(new Uri(AssetsUri.StretchFit));
    private static readonly SvgImageSource SvgStretchCropLock = new(new Uri(AssetsUri.StretchCropLock));
    private static readonly SvgImageSource SvgStretchFitLock = new(new Uri(AssetsUri.StretchFitLock));

    public bool IsBrushEnable {
        get => (bool)GetValue(IsBrushEnableProperty);
        set => SetValue(IsBrushEnableProperty, value);
    }
    public bool IsMagnifierEnable {
        get => (bool)GetValue(IsMagnifierEnableProperty);
        set => SetValue(IsMagnifierEnableProperty, value);
    }
    public Stretch ContentStretch {
        get => (Stretch)GetValue(ContentStretchProperty);
        set => SetValue(ContentStretchProperty, value);
    }
    public AppWidgetMode AppWidgetMode {
        get => (AppWidgetMode)GetValue(AppWidgetModeProperty);
        set => SetValue(AppWidgetModeProperty, value);
    }
    public WindowRatioMode WindowRatioMode {
        get => (WindowRatioMode)GetValue(WindowRatioModeProperty);
        set => SetValue(WindowRatioModeProperty, value);
    }
    public CustomWindowStatus WindowStatus {
        get => (CustomWindowStatus)GetValue(WindowStatusProperty);
        set => SetValue(WindowStatusProperty, value);
    }
    /// <summary>
    /// Only the two tool toggles are reset; stretch, ratio mode and widget mode keep their current
    /// values.
    /// </summary>
    public override void ForceStop() {
        IsBrushEnable = false;
        IsMagnifierEnable = false;
    }

    public AppGlobal() {
        InitializeComponent();
    }

    /// <summary>
    /// Senders that are not RadioButtons are ignored. The button's Tag must hold a boxed Stretch,
    /// or the cast throws InvalidCastException.
    /// </summary>
    private void ImageViewMode_OnChecked(object sender, RoutedEventArgs e) {
        if (sender is not RadioButton rButton) return;
        ContentStretch = (Stretch)rButton.Tag;
    }
    /// <summary>
    /// Same pattern as the stretch handler, except the Tag must hold a WindowRatioMode value.
    /// </summary>
    private void WindowRatioMode_OnChecked(object sender, RoutedEventArgs e) {
        if (sender is not RadioButton rButton) return;
        WindowRatioMode = (WindowRatioMode)rButton.Tag;
    }

    // Toggle Button Icons
    public static SvgImageSource GetBrushModeIcon(bool isEnable) {
        return isEnable ? SvgDrawOn : SvgDrawOff;
    }
    public static SvgImageSource GetMagnifierModeIcon(bool isEnable) {
        return isEnable ? SvgMagnifyOn : SvgMagnifyOff;
    }
    /// <summary>
    /// Only Uniform and UniformToFill have icons; any other Stretch throws NotSupportedException.
    /// Any ratio mode other than None selects the lock variant, so Uniform with ByResolution gives
    /// the fit-lock icon.
    /// </summary>
    public static SvgImageSource GetContentStretchModeIcon(Stretch stretch, WindowRatioMode windowRatioMode) {
        return stretch switch {
            Stretch.Uniform => windowRatioMode == WindowRatioMode.None ? SvgStretchFit : SvgStretchFitLock,
            Stretch.UniformToFill => windowRatioMode == WindowRatioMode.None ? SvgStretchCrop : SvgStretchCropLock,
            _ => throw new NotSupportedException()
        };
    }

    // Appbar Toggle Button Visibility
    public static Visibility GetBrushModeVisibility(AppWidgetMode widgetMode) {
        // The brush toggle is hidden in BarCode and ScanDoc modes and shown in every other mode.
        return widgetMode == AppWidgetMode.BarCode || widgetMode == AppWidgetMode.ScanDoc
            ? Visibility.Collapsed
            : Visibility.Visible;
    }

    // RadioButton Modes Status
    public static bool GetViewModeCheckStatus(Stretch currMode, RadioButton rButton) {
        // A button reports checked only when its Tag equals the current stretch, so exactly the
        // matching radio button appears selected.
        return (Stretch)rButton.Tag == currMode;
    }
    /// <summary>
    /// View mode buttons are disabled only when the window is Normal and the ratio mode is
    /// ByResolution. For example, Normal with None gives true, and any status other than Normal
    /// gives true whatever the mode.
    /// </summary>
    public static bool GetViewModeIsEnabled(WindowRatioMode currMode, CustomWindowStatus WindowStatus) {
        return WindowStatus != CustomWindowStatus.Normal || currMode != WindowRatioMode.ByResolution;
    }
    /// <summary>
    /// Mirrors the view mode check: the ratio button whose Tag matches the current mode is the
    /// checked one.
    /// </summary>
    public static bool GetWindowRatioModeCheckStatus(WindowRatioMode currMode, RadioButton rButton) {
        return (WindowRatioMode)rButton.Tag == currMode;
    }
    /// <summary>
    /// Ratio buttons can be changed only while the window status is Normal.
    /// </summary>
    public static bool GetRatioButtonEnabled(CustomWindowStatus status) {
        return status == CustomWindowStatus.Normal;
    }
}
