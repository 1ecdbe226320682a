/*
 * Base class for the viewer's user controls. Its constructor must run on the UI thread; it
 * captures that thread's dispatcher and sync context, then fetches shared services from the app's
 * service provider. Config and Locale raise PropertyChanged through SetField so bindings update.
 * The static TakeSnapshotAsync takes a frame from a Snapshoter, plays the shutter sound,
 * optionally crops the frame to the window, and writes it as a JPEG.
 */
using BelreLix.BindingContext;
using BelreLix.ImageFlow.Flow;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Visualizer.Helpers;
using Visualizer.Languages;
using Visualizer.Settings;

namespace Visualizer.Controls;

public class BaseControl : UserControl, INotifyPropertyChanged
{
    private MainControl? hostMainControl;
    private Localization? locale;
    private ICommonConfig? config;

    public IServiceProvider? ServiceProvider { get; }

    public DispatcherQueue UiDispatcherQueue { get; private set; }
    public SynchronizationContext UiSyncContext { get; private set; }

    /// <summary>
    /// Walks up the logical Parent chain to the first MainControl and caches it. A null result is
    /// not cached, so the walk runs again until the control is attached.
    /// </summary>
    public virtual MainControl? HostMainControl
    {
        get
        {
            if (hostMainControl != null)
                return hostMainControl;

            DependencyObject? current = Parent;
            while (true)
            {
                if (current is not FrameworkElement current_fe)
                    break;

                if (current_fe is MainControl main)
                {
                    hostMainControl = main;
                    return hostMainControl;
                }
                current = current_fe.Parent;
            }
            return null;
        }
    }

    public Localization Locale
    {
        get => locale!;
        set => SetField(ref locale, value);
    }

    public FileNameHelper FileNameHelper { get; private set; }

    public ICommonConfig Config
    {
        get => config!;
        set => SetField(ref config, value);
    }

    public SoundEffectPlayer SoundEffectPlayer { get; }

    public InsightTracer Tracer { get; }

    public BaseControl()
    {
        // If Application.Current isn't App, the provider is null and every service below ends up
        // null despite its non-null type.
        ServiceProvider = (Application.Current as App)?.ServiceProvider!;
        // Throws on a thread with no DispatcherQueue or SynchronizationContext, which confines
        // construction to a UI thread.
        UiDispatcherQueue = DispatcherQueue.GetForCurrentThread() ?? throw new ArgumentNullException(nameof(UiDispatcherQueue));
        UiSyncContext = SynchronizationContext.Current ?? throw new ArgumentNullException(nameof(UiSyncContext));

        Config = (ServiceProvider?.GetService(typeof(ICommonConfig)) as ICommonConfig)!;
        Locale = (ServiceProvider?.GetService(typeof(Localization)) as Localization)!;
        FileNameHelper = (ServiceProvider?.GetService(typeof(FileNameHelper)) as FileNameHelper)!;
        SoundEffectPlayer = (ServiceProvider?.GetService(typeof(SoundEffectPlayer)) as SoundEffectPlayer)!;
        Tracer = (ServiceProvider?.GetService(typeof(InsightTracer)) as InsightTracer)!;
    }

    /// <summary>
    /// 截取快照并保存为 JPEG，返回文件路径
    /// </summary>
    public static async Task<string?> TakeSnapshotAsync(MainControl mainControl, Snapshoter snapshoter, FileInfo? tarFile = null)
    {
        var image = snapshoter.TakeSnapshot();
        try
        {
            if (image == null)
                return null;

            // Played before the file is saved, and subject to the snapshot-sound setting.
            mainControl.SoundEffectPlayer.StartPlay(SoundEffectPlayer.SoundEffect.Shutter);

            var contentStretch = mainControl.ContentStretch;

            var (w, h) = await WinAppTools.Window.WindowHelper.GetWindowSizeAsync(mainControl.HostWindow);

            //follow the preview setting
            var cropBitmap = contentStretch == Stretch.UniformToFill
                ? WinAppTools.Helper.ImageHelper.CropBitmap(image, w, h)
                : image;

            try
            {
                if (tarFile == null)
                {
                    // A null file from the config-driven prompt ends the snapshot without saving;
                    // the finally blocks still dispose both bitmaps.
                    tarFile = await mainControl.RequireFileNameViaConfigAsync(".jpg");
                    if (tarFile == null)
                        return null;
                }

                // An existing target is removed first, so if Save fails afterward, the old file is
                // already gone.
                if (tarFile.Exists)
                    File.Delete(tarFile.FullName);

                try
                {
                    // Save errors are logged and give null rather than propagating to the caller.
                    cropBitmap.Save(tarFile.FullName, System.Drawing.Imaging.ImageFormat.Jpeg);
                }
                catch (Exception ex)
                {
                    LogManager.GetCurrentClassLogger().Fatal(ex);
                    return null;
                }

                return tarFile.FullName;
            }
            finally
            {
                cropBitmap?.Dispose();
            }
        }
        finally
        {
            image?.Dispose();
        }
    }

    public event PropertyChangedEventHandler? PropertyChanged;
    protected void OnPropertyChanged([CallerMemberName] string? propertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

    protected bool SetField<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
    {
        // Equal values neither change the field nor raise PropertyChanged, and the return value
        // tells the caller which happened.
        if (EqualityComparer<T>.Default.Equals(field, value)) return false;
        field = value;
        OnPropertyChanged(propertyName);
        return true;
    }
}
