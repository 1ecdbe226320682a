/*
 * Runs time-lapse recording through a TimeLapser. The record command asks the host control for an
 * .mp4 target, configures the TimeLapser with the host image size and the configured quality and
 * interval, and then enables it; running the command again disables it. IsRecording and IsSuspend
 * mirror that state, pass suspension into the TimeLapser and set on-screen messages. A background
 * countdown shows the seconds until the next capture, and a self-removing handler shows the
 * finished file path on the UI thread.
 */
using BelreLix.ImageFlow.Flow;
using static BelreLix.ImageFlow.WMF.FileRecorder;
using CommunityToolkit.Mvvm.Input;
using Visualizer.Helpers;
using Visualizer.Controls.Dialog.SettingPages;
using Visualizer.Languages;
using Visualizer.Model;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Imaging;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using static Visualizer.Resources.AssetsUri;

namespace Visualizer.Controls.AppWidget;

public sealed partial class AppTimeLapser : AppWidgetBase
{
    private static readonly SvgImageSource SvgTimeLapseStop = new(new Uri(TimeLapseStop));
    private static readonly SvgImageSource SvgTimeLapse = new(new Uri(TimeLapse));
    private static readonly SvgImageSource SvgSubPauseOn = new(new Uri(SubPauseOn));
    private static readonly SvgImageSource SvgSubPauseOff = new(new Uri(SubPauseOff));

    private TimeLapser timeLapser;

    public TimeLapser TimeLapser
    {
        get => timeLapser;
        set => SetField(ref timeLapser, value);
    }

    public ObservableCollection<int> TimeLapseIntervalList => TimeLapsePage.IntervalOptions;

    private ObservableCollection<VideoQualityModel> qualityList = VideoQualityModel.GetVideoQualityBinding();

    public ObservableCollection<VideoQualityModel> QualityList
    {
        get => qualityList;
        set => SetField(ref qualityList, value);
    }

    /// <summary>
    /// Returns null when no entry in QualityList has the requested quality.
    /// </summary>
    public VideoQualityModel GetQualityModel(VideoQuality quality) => QualityList.FirstOrDefault(q => q.Quality == quality);

    public void SetQualityModel(object model)
    {
        // Any argument that is not a VideoQualityModel, including null, leaves the configured
        // quality unchanged.
        if (model is not VideoQualityModel qualityModel) return;
        Config.TimeLapseVideoQuality = qualityModel.Quality;
    }

    public AppTimeLapser()
    {
        InitializeComponent();
        RecordCommand = new(ProcessRecord);
        SnapshotCommand = new(TakeSnapShot);
    }

    public override void ForceStop() => StopRecord();

    public override void InvokeMainFunction() => RecordCommand?.Execute(null);

    public override void TogglePauseFunction()
    {
        // Pause requests are ignored while nothing is recording.
        if (!IsRecording) return;
        IsSuspend = !IsSuspend;
    }

    private bool isRecording;

    public bool IsRecording
    {
        get => isRecording;
        set
        {
            // Skips the side effects when SetField reports the value did not change.
            if (!SetField(ref isRecording, value)) return;

            HostMainControl.IsFixMainImageSizeRequired = value;

            // Clears suspension once the TimeLapser is off, so the next recording does not start
            // paused.
            if (!TimeLapser.IsEnabled) IsSuspend = false;
        }
    }

    private bool isSuspend;

    public bool IsSuspend
    {
        get => isSuspend;
        set
        {
            // Unlike IsRecording, the side effects below run even when the value is unchanged.
            SetField(ref isSuspend, value);
            TimeLapser.IsSuspend = value;
            Message = new(isSuspend ? Locale.AppLapsePause : string.Empty);
            // Suspending clears the auto-hide text. Resuming re-creates the message with its
            // current text.
            AutoHideMessage = new(isSuspend ? string.Empty : AutoHideMessage?.Text);
        }
    }

    private void TimeLapser_OnFileCompleted(string filePath)
    {
        // The handler removes itself, so each enabled recording reports completion only once.
        TimeLapser.OnFileCompleted -= TimeLapser_OnFileCompleted;
        UiDispatcherQueue.SafeEnqueue(() => AutoHideMessage = new(filePath));
    }

    private RelayCommand recordCommand;

    public RelayCommand RecordCommand
    {
        get => recordCommand;
        set => SetField(ref recordCommand, value);
    }

    // ReSharper disable once AsyncVoidMethod
    private async void ProcessRecord()
    {
        // Closes the widget changer if it is open before recording starts or stops.
        if (ChangerArrow.AppChangerVisibility is Visibility.Visible) ChangerArrow.InvokeAppWidgetChanger.Execute(null);

        if (!TimeLapser.IsEnabled)
        {
            SettingFlyout.Hide();

            var file = await HostMainControl.RequireFileNameViaConfigAsync(".mp4");
            // A null result from the file request leaves recording off.
            if (file is null)
            {
                IsRecording = false;
                return;
            }

            TimeLapser.SetTimeLapser(file.Directory!.FullName, Path.GetFileNameWithoutExtension(file.Name),
                HostMainControl.MainImageWidth, HostMainControl.MainImageHeight, Config.TimeLapseVideoQuality, Config.TimeLapseInterval,
                (count, time, length) =>
                {
                    // Seconds until the next capture, rounded. For example, 90.4 seconds becomes
                    // 90, which is displayed as 01:30.
                    var counter = (int)Math.Round(time.Subtract(DateTime.Now).TotalSeconds);
                    Task.Run(() =>
                    {
                        // The countdown ends early when the recording is paused or stopped.
                        while (counter > 0 && !IsSuspend && IsRecording)
                        {
                            // Copies the counter so each queued UI update shows its own tick's
                            // value rather than the decremented one.
                            var second = counter;
                            DispatcherQueue.SafeEnqueue(() => AutoHideMessage =
                                new(String.Format(Locale.AppLapseRunning, count, $"{second / 60:00}:{second % 60:00}")));
                            counter--;
                            Thread.Sleep(1000);
                        }
                    });
                });

            // Removing the handler before adding it prevents a second subscription when an earlier
            // recording never raised completion.
            TimeLapser.OnFileCompleted -= TimeLapser_OnFileCompleted;
            TimeLapser.OnFileCompleted += TimeLapser_OnFileCompleted;
            TimeLapser.IsEnabled = true;
            IsRecording = true;
        }
        else
        {
            StopRecord();
        }
    }

    private void StopRecord()
    {
        if (TimeLapser.IsEnabled) TimeLapser.IsEnabled = false;
        IsRecording = false;
    }

    // ReSharper disable once AsyncVoidMethod
    private async void TakeSnapShot()
    {
        var result = await TakeSnapshotAsync(HostMainControl, snapshoter);
        // A null or empty snapshot result shows no message.
        if (!string.IsNullOrEmpty(result)) AutoHideMessage = new(result);
    }

    public static SvgImageSource GetMainIcon(bool isRecording) => isRecording ? SvgTimeLapseStop : SvgTimeLapse;

    public static SvgImageSource GetPauseIcon(bool isPause) => isPause ? SvgSubPauseOn : SvgSubPauseOff;
}
