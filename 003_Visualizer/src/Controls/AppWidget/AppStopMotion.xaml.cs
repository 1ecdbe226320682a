/*
 * A stop-motion recording widget. Each main-function call captures one frame through ImagePicker
 * and passes it to RenderStopMotionImage as the preview. Cancel asks for confirmation and then
 * discards the frames. Export encodes the frames to an .mp4 using the configured fps and quality.
 * IsPicking marks an active session: it is set when a frame is taken and cleared on cancel or
 * export, and every change is copied to the host's IsFixMainImageSizeRequired. ImagePicker is used
 * directly by the commands, so it must be assigned before any of them runs.
 */
using System.Collections.ObjectModel;
using BelreLix.ImageFlow;
using BelreLix.ImageFlow.Flow;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Imaging;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Visualizer.Controls.Dialog;
using Visualizer.Helpers;
using Visualizer.Languages;
using Visualizer.Model;
using Visualizer.Resources;
using Visualizer.Settings;

namespace Visualizer.Controls.AppWidget;

/// <summary>
/// StopMotion
/// </summary>
public sealed partial class AppStopMotion : AppWidgetBase
{
    /// <summary>
    /// Frame-rate choices offered for export; ProcessExport reads the rate from
    /// Config.StopMotionFps, not from this list.
    /// </summary>
    private ObservableCollection<int> fpsList = new() { 1, 2, 3, 4, 5, 6, 8, 10, 12, 15, 24, 30 };

    private ObservableCollection<VideoQualityModel> qualityList = VideoQualityModel.GetVideoQualityBinding();


    private ImagePicker imagePicker;

    private bool isPicking;
    private RelayCommand pickImageCommand;
    private RelayCommand cancelCommand;
    private RelayCommand exportCommand;
    public AppStopMotion()
    {
        InitializeComponent();
        PickImageCommand = new RelayCommand(ProcessImagePicking);
        CancelCommand = new RelayCommand(ProcessCancel);
        ExportCommand = new RelayCommand(ProcessExport);
    }
    public override void ForceStop()
    {
        // Discards captured frames without showing the confirmation dialog, and only when a
        // session is active.
        if (IsPicking)
            DealCancel();
    }

    public override void InvokeMainFunction()
    {
        PickImageCommand?.Execute(null);
    }

    public ImagePicker ImagePicker
    {
        get => imagePicker;
        set => SetField(ref imagePicker, value);
    }

    public Action<FrameData> RenderStopMotionImage { get; set; }

    public bool IsPicking
    {
        get => isPicking;
        set
        {
            // SetField returns false when the value is unchanged, so the host flag is written only
            // on a real transition.
            if (!SetField(ref isPicking, value))
                return;
            HostMainControl.IsFixMainImageSizeRequired = value;
        }
    }

    public ObservableCollection<int> FpsList
    {
        get => fpsList;
        set => SetField(ref fpsList, value);
    }

    public ObservableCollection<VideoQualityModel> QualityList
    {
        get => qualityList;
        set => SetField(ref qualityList, value);
    }

    public VideoQualityModel GetQualityModel(BelreLix.ImageFlow.WMF.FileRecorder.VideoQuality quality)
    {
        // Returns null when no entry in QualityList has the given quality.
        return QualityList.FirstOrDefault(q => q.Quality == quality);
    }

    public void SetQualityModel(object model)
    {
        // Ignores any argument that is not a VideoQualityModel, such as a null selection.
        if (model is not VideoQualityModel videoQualityModel) return;
        Config.StopMotionQuality = videoQualityModel.Quality;
    }

    public RelayCommand PickImageCommand
    {
        get => pickImageCommand;
        set => SetField(ref pickImageCommand, value);
    }
    public RelayCommand CancelCommand
    {
        get => cancelCommand;
        set => SetField(ref cancelCommand, value);
    }

    public RelayCommand ExportCommand
    {
        get => exportCommand;
        set => SetField(ref exportCommand, value);
    }


    private void ProcessImagePicking()
    {
        // If the app changer is showing, its command runs first, before the frame is captured.
        if (ChangerArrow.AppChangerVisibility == Visibility.Visible)
            ChangerArrow.InvokeAppWidgetChanger.Execute(null);
        IsPicking = true;
        // The tuple's Item1 is the frame sent to the preview, and Item2 is the value placed into
        // the localized shot message.
        var data = imagePicker.TakeImage();
        Message = new AppWidgetMessageModel(string.Format(Locale.AppStopShot, data.Item2));
        RenderStopMotionImage?.Invoke(data.Item1);
    }


    private async void ProcessCancel()
    {
        ExportFlyout.Hide();
        var assert = new AssertDialog
        {
            XamlRoot = Content.XamlRoot,
            Message = Locale.AppStopDelMessage,
            OkText = Locale.AppStopDelYes,
            CancelText = Locale.AppStopDelNo
        };
        await assert.ShowAsync();
        // Declining the dialog leaves the captured frames and the session untouched.
        if (!assert.IsOk)
            return;
        DealCancel();

    }

    private void DealCancel()
    {
        imagePicker.Flush();
        // Passing null clears the preview image.
        RenderStopMotionImage?.Invoke(null);
        IsPicking = false;
        AutoHideMessage = new AppWidgetMessageModel(Locale.AppStopDelDone);
        Message = new AppWidgetMessageModel(string.Empty);
        MainIcon.IsEnabled = true;
    }

    private async void ProcessExport()
    {
        ExportFlyout.Hide();
        // A null result means no file name was chosen, so nothing changes.
        var fileData = await HostMainControl.RequireFileNameViaConfigAsync(".mp4");
        if (fileData is null) return;
        // Disabling the main icon blocks new captures while encoding; it is enabled again at the
        // end.
        MainIcon.IsEnabled = false;
        Message = new AppWidgetMessageModel(string.Empty);
        var filepath = await imagePicker.OutputFileAsync(fileData.Directory.FullName, Path.GetFileNameWithoutExtension(fileData.Name), Config.StopMotionFps, Config.StopMotionQuality,
            progress => DispatcherQueue.SafeEnqueue(() => AutoHideMessage = new AppWidgetMessageModel($"{Locale.AppStopSaving}...{progress:0} %")));
        // Flushing after output means the next session starts with no frames.
        imagePicker.Flush();
        DispatcherQueue.SafeEnqueue(() => AutoHideMessage = new AppWidgetMessageModel(filepath));
        RenderStopMotionImage?.Invoke(null);
        IsPicking = false;
        MainIcon.IsEnabled = true;
    }
}
