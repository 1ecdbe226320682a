/*
 * Mirrors image frames onto a Win2D canvas in a secondary window with a custom title bar and
 * toggles for crop or fit and for full screen. CustomVisible shows or hides the window and also
 * gates RenderImage, so frames arriving while hidden are dropped. Canvas resizes are queued onto
 * the window's dispatcher, while pixel data goes straight to the presenter. Bindable properties
 * notify through SetField, which skips unchanged values, and the presenter is disposed when the
 * window closes.
 */
#pragma warning disable CA1861

using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Windows.Foundation;
using BelreLix.ImageFlow.Gpu;
using CommunityToolkit.WinUI.Controls;
using Microsoft.Graphics.Canvas.UI.Xaml;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.UI.Xaml.Navigation;
using Visualizer.Helpers;
using Visualizer.Resources;
using WinAppTools.Window;
using WinRT;
using Border = Microsoft.UI.Xaml.Controls.Border;
using Size = System.Drawing.Size;

namespace Visualizer.Controls.Dialog;

public sealed partial class ImageWindow : INotifyPropertyChanged
{
    private static readonly SvgImageSource SvgWindowFull = new(new Uri(AssetsUri.WindowFull));
    private static readonly SvgImageSource SvgWindowNormal = new(new Uri(AssetsUri.WindowNormal));
    private static readonly SvgImageSource SvgWindowImageCrop = new(new Uri(AssetsUri.WindowImageCrop));
    private static readonly SvgImageSource SvgWindowImageFit = new(new Uri(AssetsUri.WindowImageFit));

    private string headerText;
    public string HeaderText
    {
        get => headerText;
        set
        {
            // The window Title follows the header only when the value actually changes.
            if (!SetField(ref headerText, value)) return;
            Title = headerText;
        }
    }

    /// <summary>
    /// Starts as crop-to-fill, matching the constructor checking ContentCropToggle.
    /// </summary>
    private Stretch contentStretch = Stretch.UniformToFill;
    public Stretch ContentStretch
    {
        get => contentStretch;
        set => SetField(ref contentStretch, value);
    }

    private bool customVisible;
    public bool CustomVisible
    {
        get => customVisible;
        set
        {
            // Assigning the current value again returns here, so Show, Hide and tracking run only
            // on a real transition.
            if (!SetField(ref customVisible, value)) return;
            if (customVisible)
                this.Show();
            else
                this.Hide();
            // Only a change to visible is tracked, and only when a tracer was resolved.
            if (customVisible) Tracer?.TrackMirrorWindow();
        }
    }
    
    private IServiceProvider ServiceProvider { get; }
    private InsightTracer? Tracer { get; }

    public ImageWindow(string headerText, IServiceProvider serviceProvider)
    {
        ServiceProvider = serviceProvider;
        // A null provider or a missing service leaves Tracer null, and every tracer call uses a
        // null check.
        Tracer = serviceProvider?.GetService(typeof(InsightTracer)) as InsightTracer;
        InitializeComponent();
        WindowHelper.HideWindowTitleBar(this);
        SetTitleBar(TitleBar);
        // The draggable region depends on both the title bar and the control panel, so a size
        // change in either recomputes it.
        TitleBar.SizeChanged += (_, _) =>
        {
            WindowHelper.SetCustomTitleBarActRegion(AppWindow, TitleBar, ControlPanel);
        };
        ControlPanel.SizeChanged += (_, _) =>
        {
            WindowHelper.SetCustomTitleBarActRegion(AppWindow, TitleBar, ControlPanel);
        };

        HeaderText = headerText;
        ContentCropToggle.IsChecked = true;
        WindowFullToggle.IsChecked = false;

        var mouseTracker = new MouseTracker(CloneCanvas);
        // Tapping the canvas toggles the title bar between visible and collapsed.
        mouseTracker.TapCallback = (_, _) => TitleBar.Visibility = TitleBar.Visibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
        mouseTracker.IsEnabled = true;

        clonePresenter = new Win2DPresenter(CloneCanvas, "Clone");
        // Hiding through the close button does not raise Closed, so the presenter lives until the
        // window really closes.
        Closed += (_, _) =>
        {
            clonePresenter?.Dispose();
        };
    }
    
    private Win2DPresenter? clonePresenter;
    /// <summary>
    /// Both start at zero, so the first frame with a real size always triggers a canvas resize.
    /// </summary>
    private int currentFrameWidth;
    private int currentFrameHeight;

    public void RenderImage(BelreLix.ImageFlow.FrameData frame)
    {
        if (!customVisible) return;
        // Frames without an image, audio frames and frames with a zero source dimension are
        // ignored.
        if (frame?.Image == null || frame.IsAudioFrame || frame.SrcWidth == 0 || frame.SrcHeight == 0) return;

        int width = frame.Image.Width;
        int height = frame.Image.Height;
        // For 1280x720 frames followed by 1920x1080 frames, only the first frame of each size
        // queues a resize, and repeated sizes skip the dispatcher.
        if (width != currentFrameWidth || height != currentFrameHeight)
        {
            currentFrameWidth = width;
            currentFrameHeight = height;
            DispatcherQueue.SafeEnqueue(() =>
            {
                CloneCanvas.Width = width;
                CloneCanvas.Height = height;
            });
        }

        // Failures are reported and swallowed, so one bad frame does not stop later frames.
        try { clonePresenter?.Present(frame.Image.DataPointer, width, height); }
        catch (Exception ex) { AppDiagnostics.Report("ClonePresenter", ex, "present"); }
    }

    private void ContentCropButton_OnClick(object sender, RoutedEventArgs e)
    {
        // A null IsChecked counts as unchecked and gives Uniform.
        ContentStretch = ContentCropToggle.IsChecked.GetValueOrDefault() ? Stretch.UniformToFill : Stretch.Uniform;
    }

    private void WindowFullButton_OnClick(object sender, RoutedEventArgs e)
    {
        if (WindowFullToggle.IsChecked.GetValueOrDefault())
        {
            AppWindow.SetPresenter(AppWindowPresenterKind.FullScreen);
        }
        else
        {
            // Leaving full screen restores the overlapped presenter to its normal size.
            AppWindow.SetPresenter(AppWindowPresenterKind.Overlapped);
            (AppWindow.Presenter as OverlappedPresenter)?.Restore();
        }
    }

    private void CloseButton_OnClick(object sender, RoutedEventArgs e)
    {
        CustomVisible = false;
    }

    public static SvgImageSource GetWindowFullIcon(bool? isFull)
    {
        // Full screen returns the normal-window icon, otherwise the full-screen icon.
        return isFull.GetValueOrDefault() ? SvgWindowNormal : SvgWindowFull;
    }

    public static SvgImageSource GetContentStretchIcon(bool? isCrop)
    {
        // Crop mode returns the fit icon, otherwise the crop icon.
        return isCrop.GetValueOrDefault() ? SvgWindowImageFit : SvgWindowImageCrop;
    }

    public event PropertyChangedEventHandler? PropertyChanged;
    private void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
    private bool SetField<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
    {
        // Equality uses the type's default comparer, so equal values raise no notification.
        if (EqualityComparer<T>.Default.Equals(field, value)) return false;
        field = value;
        OnPropertyChanged(propertyName);
        return true;
    }
}
