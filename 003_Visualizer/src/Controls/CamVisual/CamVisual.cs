/*
 * A WinUI camera preview control whose constructor gets the shared logger, binds a new CamVisualVm
 * to RootGrid, hooks Unloaded for cleanup and starts barcode reader setup without waiting for it.
 * Its commands are static and all act on the shared Preferences state. StartCapture and
 * StopCapture drive Preferences.CamBinder. The recognition commands pick a save directory, load a
 * model or flip the model panel flag on the UI thread. Two dependency properties, ReductionRate
 * and ShowMetaData, only log their changes here.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Numerics;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using BelreLix.BindingContext;
using BelreLix.Core;
using BelreLix.Core.Enums;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.WinUI;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.UI.Xaml.Navigation;
using Visualizer.Controls.ControlsBase;
using Visualizer.Controls.CustomControl;
using Visualizer.Pages.Common;
using Visualizer.Tools.Control;
using Visualizer.Tools.Web;
using Visualizer.Tools.Win;
using Windows.ApplicationModel.DataTransfer;
using Windows.Foundation;
using Windows.Storage;
using Windows.Storage.Streams;
using Microsoft.ML.OnnxRuntime;
using Button = Microsoft.UI.Xaml.Controls.Button;
using Image = Microsoft.UI.Xaml.Controls.Image;
using Rectangle = System.Drawing.Rectangle;
using Visualizer.Helper.Draw;
using Visualizer.PreferencesTool;
using Visualizer.Pages;
using Visualizer.Tools.Helpers;
// ReSharper disable AsyncVoidMethod
// ReSharper disable JoinDeclarationAndInitializer
// ReSharper disable UseUtf8StringLiteral
// ReSharper disable InconsistentNaming

namespace Visualizer.Controls.CamVisual;

public sealed partial class CamVisual : BaseControl
{
    public CamVisual()
    {
        InitializeComponent();
        Logger = App.Service.GetRequiredService<ILogger<CamVisual>>();
        Logger.LogInformation("[{Type}] 初始化", GetType());
        CamVisualVm = new CamVisualVm();
        // Bindings inside RootGrid resolve against CamVisualVm rather than the control itself.
        RootGrid.DataContext = CamVisualVm;
        Unloaded += CamVisual_Unloaded;
        // The returned task is discarded, so the constructor finishes before the reader is ready
        // and any exception from it does not reach the caller.
        _ = InitializeBarcodeReaderAsync();
    }

    private static string GetInnerCameraText(string structInnerCameraType)
    {
        // The fallback literal is used when ResourceLoader is null or GetString yields null; any
        // type string outside the four known names is shown as Unknown.
        return structInnerCameraType switch
        {
            "Color" => App.ResourceLoader?.GetString("CamVisual_CameraType_Color") ?? "Color",
            "Depth" => App.ResourceLoader?.GetString("CamVisual_CameraType_Depth") ?? "Depth",
            "Monochrome" => App.ResourceLoader?.GetString("CamVisual_CameraType_Monochrome") ?? "Monochrome",
            "Infrared" => App.ResourceLoader?.GetString("CamVisual_CameraType_Infrared") ?? "Infrared",
            "Unknown" => App.ResourceLoader?.GetString("CamVisual_CameraType_Unknown") ?? "Unknown",
            _ => App.ResourceLoader?.GetString("CamVisual_CameraType_Unknown") ?? "Unknown"
        };
    }

    private static SvgImageSource GetInnerCameraIcon(string structInnerCameraType)
    {
        // Uses the same type names as GetInnerCameraText, so both map an unrecognized type to the
        // Unknown variant.
        return structInnerCameraType switch
        {
            "Color" => Theme.GetImage("Cam_ColorStream"),
            "Depth" => Theme.GetImage("Cam_Depth"),
            "Monochrome" => Theme.GetImage("Cam_Monochrome"),
            "Infrared" => Theme.GetImage("Cam_InfraredStream"),
            "Unknown" => Theme.GetImage("Cam_Unknown"),
            _ => Theme.GetImage("Cam_Unknown"),
        };
    }

    private void CamVisual_Unloaded(object sender, RoutedEventArgs e)
    {
        // Unsubscribing first means this cleanup runs at most once per subscription.
        Unloaded -= CamVisual_Unloaded;

        try
        {
            // Any failure while releasing the model is logged and not rethrown. The forced
            // collection and finalizer wait then reclaim what the model held before the handler
            // returns.
            MLModel.Dispose();
            SessionHasFirstFrame = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
        catch (Exception exception)
        {
            Logger.LogError(exception, "[{Type}] 释放资源失败", GetType());
        }
    }

    public bool StartRecoverProcess = false;

    /// <summary>
    /// Acts as a toggle: if the preview is running it pauses and returns; otherwise it sets colour
    /// preferences and starts the preview. A null IsPreviewing counts as not previewing.
    /// </summary>
    public RelayCommand StartCapture { get; } = new(async void () =>
    {
        ArgumentNullException.ThrowIfNull(Preferences.CamBinder);
        ArgumentNullException.ThrowIfNull(Preferences.CamBinder.CameraImageSourceManager);

        if (Preferences.CamBinder.IsPreviewing ?? false)
        {
            Preferences.CamBinder.PausePreview();
            return;
        }

        try
        {
            // Bgra8 is preferred, then Rgba8, then Gray8; a failure here is swallowed so the
            // preview start below is still attempted.
            Preferences.CamBinder.CameraImageSourceManager.SetPreferredColorSpaces(new List<ColorSpace>()
            {
                ColorSpace.Bgra8,
                ColorSpace.Rgba8,
                ColorSpace.Gray8
            });
        }
        catch (Exception)
        {
        }

        // StartPreview runs on a thread-pool thread so the UI thread is not blocked while the
        // camera starts.
        await Task.Run(() =>
        {
            Preferences.CamBinder.StartPreview();
        });
    });

    public RelayCommand SelectRecognizeModelSaveDirectory { get; } = new(async void () =>
    {
        bool result = await Preferences.TrySelectSaveDirectory();
        // A cancelled or failed selection leaves SaveText unchanged.
        if (!result)
        {
            return;
        }

        SaveText = App.ResourceLoader?.GetString("Capture_Interactive_OpenModel_Directory_Title") ?? "Open Model Directory";
    });

    public RelayCommand RecognizeModelToggle { get; } = new(async void () =>
    {
        // The flag is flipped via the dispatcher so the change happens on the UI thread; if
        // DispatcherQueue is null the toggle does nothing.
        await Task.Run(() =>
        {
            App.DispatcherQueue?.EnqueueAsync(() =>
            {
                RecognizeModelIsOpen = !RecognizeModelIsOpen;
            });
        });
    });

    public RelayCommand SelectRecognizeModel { get; } = new(async void () =>
    {
        await Preferences.TryLoadModel();
    });

    public RelayCommand StopCapture { get; } = new(async void () =>
    {
        // A null CamBinder is treated as not previewing, so it falls through to refreshing the
        // current camera rather than throwing.
        if (Preferences.CamBinder?.IsPreviewing ?? false)
        {
            Preferences.CamBinder.PausePreview();
        }
        else
        {
            await Task.Run(() =>
            {
                // Unlike RecognizeModelToggle, DispatcherQueue is not null-checked here.
                App.DispatcherQueue.EnqueueAsync(RefreshCurrentCam);
            });
        }
    });

    /// <summary>
    /// Defaults to 1.0f; the change callback only logs the new value and triggers nothing else in
    /// this control.
    /// </summary>
    public static readonly DependencyProperty ReductionRateProperty =
        DependencyProperty.Register(nameof(ReductionRate),
            typeof(float),
            typeof(CamVisual),
            new PropertyMetadata(1.0f, (sender, _) =>
            {
                CamVisual control = (CamVisual)sender;
                Logger.LogInformation("[{Type}] 收集降采样率: {Value}", nameof(CamVisual), control.ReductionRate);
            }));

    public float ReductionRate
    {
        get => (float)GetValue(ReductionRateProperty);
        set => SetValue(ReductionRateProperty, value);
    }

    /// <summary>
    /// Defaults to true; as with ReductionRate, the callback only logs the new value.
    /// </summary>
    public static readonly DependencyProperty ShowMetaDataProperty =
        DependencyProperty.Register(nameof(ShowMetaData),
            typeof(bool),
            typeof(CamVisual),
            new PropertyMetadata(true, (sender, _) =>
            {
                CamVisual control = (CamVisual)sender;
                Logger.LogInformation("[{Type}] 元数据显示: {Value}", nameof(CamVisual), control.ShowMetaData);
            }));

    public bool ShowMetaData
    {
        get => (bool)GetValue(ShowMetaDataProperty);
        set => SetValue(ShowMetaDataProperty, value);
    }
}
