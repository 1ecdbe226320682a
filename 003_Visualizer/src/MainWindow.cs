using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media.Imaging;
using NLog;
using Visualizer.Controls.Dialog;
using Visualizer.Helpers;
using Visualizer.Languages;
using Visualizer.Resources;
using Visualizer.Settings;
using WinUIEx;

namespace Visualizer;

/// <summary>
/// The main window. It hosts MainControl under a 40-pixel title bar of its own (settings, clone
/// window, full screen), owns the clone ImageWindow and the settings window, and keeps the window
/// status that MainControl and its widgets read. Closing first stops MainControl, then closes the
/// window for real, which is when App runs its own shutdown steps.
/// </summary>
public sealed partial class MainWindow : WindowEx, INotifyPropertyChanged
{
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    private static readonly SvgImageSource SvgCloneOn = new(new Uri(AssetsUri.CloneImageOn));
    private static readonly SvgImageSource SvgCloneOff = new(new Uri(AssetsUri.CloneImageOff));
    private static readonly SvgImageSource SvgSplitOn = new(new Uri(AssetsUri.SplitOn));
    private static readonly SvgImageSource SvgSplitOff = new(new Uri(AssetsUri.SplitOff));
    private static readonly SvgImageSource SvgPipOn = new(new Uri(AssetsUri.PipOn));
    private static readonly SvgImageSource SvgPipOff = new(new Uri(AssetsUri.PipOff));
    private static readonly SvgImageSource SvgWindowFull = new(new Uri(AssetsUri.WindowFull));
    private static readonly SvgImageSource SvgWindowNormal = new(new Uri(AssetsUri.WindowNormal));

    /// <summary>
    /// The main window of the process; dialogs take their XamlRoot from it.
    /// </summary>
    public static MainWindow Instance { get; private set; }

    /// <summary>
    /// Set once the user asks to close, so work still running can tell shutdown from an error.
    /// </summary>
    public static bool IsCloseRequested { get; private set; }

    private readonly MainControl mainControl;
    private SettingWindow? settingWindow;
    private bool isCloseConfirmed;
    private bool isKeepingRatio;

    private ICommonConfig config;
    public ICommonConfig Config
    {
        get => config;
        set => SetField(ref config, value);
    }

    private Localization locale;
    public Localization Locale
    {
        get => locale;
        set => SetField(ref locale, value);
    }

    private CustomWindowStatus windowStatus = CustomWindowStatus.Normal;
    public CustomWindowStatus WindowStatus
    {
        get => windowStatus;
        set
        {
            if (!SetField(ref windowStatus, value)) return;
            FullToggle.IsChecked = value == CustomWindowStatus.Full;
            FullImage.Source = value == CustomWindowStatus.Full ? SvgWindowNormal : SvgWindowFull;
        }
    }

    public nint MyWindowHandle { get; }

    public ImageWindow CloneImageWindow { get; }

    public MainWindow()
    {
        Instance = this;
        var serviceProvider = ((App)Application.Current).ServiceProvider
                              ?? throw new InvalidOperationException("Empty ServiceProvider");
        Config = (ICommonConfig)serviceProvider.GetService(typeof(ICommonConfig))!;
        Locale = (Localization)serviceProvider.GetService(typeof(Localization))!;
        InitializeComponent();
        MyWindowHandle = WinRT.Interop.WindowNative.GetWindowHandle(this);

        Title = "Visualizer";
        AppWindow.SetIcon(AssetsUri.VisualizerIcon);
        // The content reaches into the title bar; only the logo area drags the window, so the
        // buttons beside it stay clickable and the system buttons stay at the right.
        ExtendsContentIntoTitleBar = true;
        SetTitleBar(TitleBar);
        LogoImage.Source = new SvgImageSource(new Uri(AssetsUri.DormetroLogo));
        SettingImage.Source = new SvgImageSource(new Uri(AssetsUri.Setting));
        CloneImage.Source = SvgCloneOff;
        SplitImage.Source = SvgSplitOff;
        PipImage.Source = SvgPipOff;
        FullImage.Source = SvgWindowFull;

        // HostWindow is set before the control loads, since its bindings read it only once.
        mainControl = new MainControl { HostWindow = this };
        RootGrid.Children.Insert(0, mainControl);
        mainControl.InitHotKey(this);
        Logger.Info("MainControl hosted");

        CloneImageWindow = new ImageWindow(Title, serviceProvider);
        // The clone window hides itself with its own close button; the toggle follows it.
        CloneImageWindow.PropertyChanged += (_, e) =>
        {
            if (e.PropertyName != nameof(ImageWindow.CustomVisible)) return;
            CloneToggle.IsChecked = CloneImageWindow.CustomVisible;
            CloneImage.Source = CloneImageWindow.CustomVisible ? SvgCloneOn : SvgCloneOff;
        };

        SettingButton.Click += (_, _) => OpenSettingWindow();
        CloneToggle.Click += (_, _) => CloneImageWindow.CustomVisible = CloneToggle.IsChecked == true;
        // Split and picture-in-picture exclude each other; unchecking the active one goes back to a single view.
        SplitToggle.Click += (_, _) => SetLayout(SplitToggle.IsChecked == true ? MainControl.VisualLayoutMode.Split : MainControl.VisualLayoutMode.Single);
        PipToggle.Click += (_, _) => SetLayout(PipToggle.IsChecked == true ? MainControl.VisualLayoutMode.Pip : MainControl.VisualLayoutMode.Single);
        FullToggle.Click += (_, _) => SetWindowStatus(FullToggle.IsChecked == true ? CustomWindowStatus.Full : CustomWindowStatus.Normal);

        AppWindow.Changed += OnAppWindowChanged;
        AppWindow.Closing += OnAppWindowClosing;
        // Once the window is shown it is asked about a newer version; installing now closes it as
        // its close button does.
        var autoUpdate = (AutoUpdateHelper)serviceProvider.GetService(typeof(AutoUpdateHelper))!;
        RootGrid.Loaded += async (_, _) => await autoUpdate.AskAsync(RootGrid.XamlRoot, Locale, () => _ = CloseAfterStopAsync());
    }

    /// <summary>
    /// Function binding of MainControl: the given visibility when true, collapsed otherwise.
    /// </summary>
    public static Visibility BoolToVisibility(bool value, Visibility visibility)
    {
        return value ? visibility : Visibility.Collapsed;
    }

    /// <summary>
    /// Lays the two camera views out as asked and opens the cameras the layout needs.
    /// </summary>
    private void SetLayout(MainControl.VisualLayoutMode mode)
    {
        mainControl.SetCamVisualLayout(mode);
        mainControl.AutoInvokeCameraByLayout(mode);
        SplitToggle.IsChecked = mode == MainControl.VisualLayoutMode.Split;
        PipToggle.IsChecked = mode == MainControl.VisualLayoutMode.Pip;
        SplitImage.Source = mode == MainControl.VisualLayoutMode.Split ? SvgSplitOn : SvgSplitOff;
        PipImage.Source = mode == MainControl.VisualLayoutMode.Pip ? SvgPipOn : SvgPipOff;
    }

    public void SetWindowStatus(CustomWindowStatus status)
    {
        switch (status)
        {
            case CustomWindowStatus.Full:
                AppWindow.SetPresenter(AppWindowPresenterKind.FullScreen);
                break;
            case CustomWindowStatus.Max:
                AppWindow.SetPresenter(AppWindowPresenterKind.Overlapped);
                (AppWindow.Presenter as OverlappedPresenter)?.Maximize();
                break;
            case CustomWindowStatus.Min:
                AppWindow.SetPresenter(AppWindowPresenterKind.Overlapped);
                (AppWindow.Presenter as OverlappedPresenter)?.Minimize();
                break;
            default:
                AppWindow.SetPresenter(AppWindowPresenterKind.Overlapped);
                (AppWindow.Presenter as OverlappedPresenter)?.Restore();
                break;
        }
        WindowStatus = status;
    }

    /// <summary>
    /// Follows changes made outside SetWindowStatus: the system buttons, a double click on the
    /// title bar, restoring from the taskbar.
    /// </summary>
    private void OnAppWindowChanged(AppWindow sender, AppWindowChangedEventArgs args)
    {
        if (!args.DidPresenterChange && !args.DidSizeChange) return;
        WindowStatus = sender.Presenter switch
        {
            { Kind: AppWindowPresenterKind.FullScreen } => CustomWindowStatus.Full,
            OverlappedPresenter { State: OverlappedPresenterState.Maximized } => CustomWindowStatus.Max,
            OverlappedPresenter { State: OverlappedPresenterState.Minimized } => CustomWindowStatus.Min,
            _ => CustomWindowStatus.Normal,
        };
        if (args.DidSizeChange && WindowStatus == CustomWindowStatus.Normal)
            KeepWindowRatio();
    }

    /// <summary>
    /// While MainControl fixes the window ratio (its WindowRatioMode), a resize keeps the client
    /// area at RatioWidth:RatioHeight, the width leading, as FittingWindowSizeToDesktop sizes it.
    /// </summary>
    private void KeepWindowRatio()
    {
        if (isKeepingRatio || !mainControl.IsFixWindowRatio || mainControl.RatioWidth <= 0 || mainControl.RatioHeight <= 0) return;
        var client = AppWindow.ClientSize;
        var height = (int)Math.Round(client.Width * mainControl.RatioHeight / mainControl.RatioWidth);
        if (Math.Abs(height - client.Height) <= 1) return;
        isKeepingRatio = true;
        AppWindow.ResizeClient(new Windows.Graphics.SizeInt32(client.Width, height));
        isKeepingRatio = false;
    }

    private void OpenSettingWindow()
    {
        // One settings window at a time; another click brings the open one to the front.
        if (settingWindow != null)
        {
            settingWindow.Activate();
            return;
        }
        settingWindow = new SettingWindow(this, Locale, Config);
        settingWindow.Closed += (_, _) => settingWindow = null;
        settingWindow.Activate();
    }

    private void OnAppWindowClosing(AppWindow sender, AppWindowClosingEventArgs args)
    {
        if (isCloseConfirmed) return;
        // The window stays open until MainControl has stopped its cameras and flows.
        args.Cancel = true;
        _ = CloseAfterStopAsync();
    }

    private async Task CloseAfterStopAsync()
    {
        // A second close request while MainControl is stopping is ignored.
        if (IsCloseRequested) return;
        IsCloseRequested = true;
        Logger.Info("MainWindow close requested");
        try
        {
            await mainControl.CloseAsync();
        }
        catch (Exception ex)
        {
            AppDiagnostics.Report("MainWindow", ex, "CloseAsync");
        }
        settingWindow?.Close();
        CloneImageWindow.Close();
        isCloseConfirmed = true;
        Close();
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    private void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    private bool SetField<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
    {
        if (EqualityComparer<T>.Default.Equals(field, value)) return false;
        field = value;
        OnPropertyChanged(propertyName);
        return true;
    }
}
