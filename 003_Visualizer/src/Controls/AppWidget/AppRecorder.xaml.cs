/*
 * Records the main image to an .mp4 file through a Recorder, toggled by one command: the first run
 * asks for a file, picks an audio device, configures and enables the Recorder, and the next run
 * disables it. IsRecording starts and stops a 300 ms timer that writes the elapsed time into
 * Message, while IsSuspend and IsMute forward their values to the Recorder. While the settings
 * flyout is open, a background loop polls audio devices every two seconds and merges them into
 * AudioDeviceList. Completion and failure events from the Recorder are queued through
 * UiDispatcherQueue before they touch bound properties.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BelreLix.ImageFlow.Flow;
using BelreLix.ImageFlow.WMF;
using static BelreLix.ImageFlow.WMF.FileRecorder;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Imaging;
using NLog;
using Visualizer.Helpers;
using Visualizer.Languages;
using Visualizer.Model;
using Visualizer.Resources;
using Visualizer.Settings;
using static Visualizer.Model.AppWidgetMessageModel;
using Widget = Visualizer.Controls.AppWidget.AppWidgetBase;

namespace Visualizer.Controls.AppWidget
{
    public sealed partial class AppRecorder : AppWidgetBase
    {
        private static readonly ILogger logger = LogManager.GetCurrentClassLogger();
        
        private Recorder recorder; public Recorder Recorder { get => recorder; set => SetField(ref recorder, value); }
        private CancellationTokenSource? deviceWatchCts;

        private ObservableCollection<AudioDeviceModel> audioDeviceList = AudioDeviceModel.GetAudioDeviceBinding();
        public ObservableCollection<AudioDeviceModel> AudioDeviceList { get => audioDeviceList; set => SetField(ref audioDeviceList, value); }
        /// <summary>
        /// Returns null when no DisplayText matches, which includes a null name.
        /// </summary>
        public AudioDeviceModel? GetAudioDeviceModel(string? deviceName) => AudioDeviceList.FirstOrDefault(a => a.DisplayText == deviceName);
        /// <summary>
        /// Arguments that are not AudioDeviceModel are ignored. The stored text is later matched
        /// against FriendlyName when recording starts.
        /// </summary>
        public void SetAudioDeviceModel(object model) { if (model is not AudioDeviceModel audio) return; Config.RecordAudioDeviceName = audio.DisplayText; }

        private ObservableCollection<VideoQualityModel> qualityList = VideoQualityModel.GetVideoQualityBinding();
        public ObservableCollection<VideoQualityModel> QualityList { get => qualityList; set => SetField(ref qualityList, value); }
        /// <summary>
        /// Returns null when the list has no entry for this quality.
        /// </summary>
        public VideoQualityModel? GetQualityModel(VideoQuality quality) => QualityList.FirstOrDefault(q => q.Quality == quality);
        public void SetQualityModel(object model) { if (model is not VideoQualityModel quality) return; Config.RecordVideoQuality = quality.Quality; }

        /// <summary>
        /// Constructor
        /// </summary>
        public AppRecorder()
        {
            InitializeComponent();
            RecordCommand = new RelayCommand(ProcessRecord);
            SnapshotCommand = new RelayCommand(TakeSnapShot);

            // With a 300 ms tick, the shown seconds lag the file length by at most about 0.3 s.
            timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(300) };
            timer.Tick += Timer_Tick;
        }

        #region Settings Operation

        private void SettingFlyout_OnOpened(object sender, object e)
        {
            // Each opening gets a fresh source, and the closed handler cancels it to end that
            // loop.
            deviceWatchCts = new CancellationTokenSource();
            // The loop holds this local so it keeps watching its own token even if a later opening
            // replaces the field.
            var cts = deviceWatchCts;
            
            // Passing the token to Task.Run only stops a loop that has not started yet. A running
            // loop ends at its own checks.
            _ = Task.Run(() =>
            {
                while (!cts.IsCancellationRequested)
                {
                    var audios = AudioDeviceModel.GetAudioDeviceBinding();
                    // Devices are matched by symbolic link, not display name, so existing items
                    // keep their identity and the bound selection is not reset on every poll.
                    // The diff is taken on the UI thread; this check and the one inside the
                    // queued action stop a cancelled pass from touching the list after the flyout
                    // closed.
                    if (cts.IsCancellationRequested) return;
                    UiDispatcherQueue.SafeEnqueue(() =>
                    {
                        if (cts.IsCancellationRequested) return;
                        // For example, list {A,B} and poll {B,C} give leave {A} and arrive {C}, so
                        // the list becomes {B,C} and the B item keeps its identity.
                        var leaveDevice = AudioDeviceList.Where(device => audios.All(a => a.AudioSymbolicLink != device.AudioSymbolicLink)).ToList();
                        var arriveDevice = audios.Where(audio => AudioDeviceList.All(d => d.AudioSymbolicLink != audio.AudioSymbolicLink)).ToList();
                        leaveDevice.ForEach(leave => AudioDeviceList.Remove(leave));
                        arriveDevice.ForEach(arrive => AudioDeviceList.Add(arrive));
                        // If the saved device vanished, the first listed device is chosen. An
                        // empty list leaves the saved name alone.
                        if (AudioDeviceList.Count > 0 && AudioDeviceList.All(d => d.DisplayText != Config.RecordAudioDeviceName))
                            Config.RecordAudioDeviceName = AudioDeviceList.First().DisplayText;
                    });
                    // Cancellation is checked only after the sleep, so the loop can outlive the
                    // flyout by up to two seconds.
                    Thread.Sleep(2000);
                }
            }, cts.Token);
        }

        private void SettingFlyout_OnClosed(object sender, object e)
        {
            deviceWatchCts?.Cancel();
        }

        #endregion

        private readonly DispatcherTimer timer;
        private void Timer_Tick(object sender, object e) => UpdateRecordTime();

        private void UpdateRecordTime()
        {
            // Skipped while paused so the pause text set by IsSuspend stays visible.
            if (!IsRecording || IsSuspend) return;
            // For example, a length of 75.6 s truncates to 75 before formatting. A null Recorder
            // shows zero.
            Message = new AppWidgetMessageModel(string.Format(Locale.AppRecRunning, Widget.GetTimeText((int)(Recorder?.OutputFileLength.TotalSeconds ?? TimeSpan.Zero.TotalSeconds))));
        }

        private bool isMute; public bool IsMute { get => isMute; set { SetField(ref isMute, value); Recorder.IsMute = value; } }
        /// <summary>
        /// SetField returns false for an unchanged value, so a repeated set does not restart the
        /// timer. Because stopping disables the Recorder first, suspension is cleared on stop.
        /// Starting shows the time at once instead of after the first tick.
        /// </summary>
        private bool isRecording; public bool IsRecording { get => isRecording; set { if (!SetField(ref isRecording, value)) return; HostMainControl.IsFixMainImageSizeRequired = value; if (!Recorder.IsEnabled) IsSuspend = false; if (isRecording) { UpdateRecordTime(); timer.Start(); } else { timer.Stop(); } } }
        /// <summary>
        /// Setting false clears Message to an empty string.
        /// </summary>
        private bool isSuspend; public bool IsSuspend { get => isSuspend; set { SetField(ref isSuspend, value); Recorder.IsSuspend = value; Message = new AppWidgetMessageModel(isSuspend ? Locale.AppRecPause : string.Empty); } }

        private void Record_OnFileCompleted(string? filePath)
        {
            // Both handlers are detached after one completion, and ProcessRecord reattaches them
            // for the next session. A null path detaches them without any message.
            Recorder.OnFileCompleted -= Record_OnFileCompleted;
            Recorder.OnRecordFailed -= Record_OnRecordFailed;
            if (filePath is null) return;
            logger.Info($"Record completed => {filePath}");
            UiDispatcherQueue.SafeEnqueue(() => { AutoHideMessage = new AppWidgetMessageModel(filePath); });
        }

        /// <summary>
        /// Only the UI state is stopped here, and Recorder.IsEnabled is left as it is.
        /// </summary>
        private void Record_OnRecordFailed(Recorder.FailureReason reason)
        {
            logger.Warn($"Record failed => {reason}");
            UiDispatcherQueue.SafeEnqueue(() =>
            {
                IsRecording = false;
                AutoHideMessage = new AppWidgetMessageModel(string.Format(Locale.AppRecFailed, reason), MessageType.Error);
            });
        }
    }

    // Record Command Function
    public sealed partial class AppRecorder
    {
        private RelayCommand recordCommand; public RelayCommand RecordCommand { get => recordCommand; set => SetField(ref recordCommand, value); }
        private async void ProcessRecord()
        {
            // Closes the widget changer first if it is showing.
            if (ChangerArrow.AppChangerVisibility == Visibility.Visible) ChangerArrow.InvokeAppWidgetChanger.Execute(null);

            if (!Recorder.IsEnabled)
            {
                SettingFlyout.Hide();
            
                // A null result means no file was chosen, so nothing starts.
                FileInfo? fileInfo = await HostMainControl.RequireFileNameViaConfigAsync(".mp4");
                if (fileInfo is null) { IsRecording = false; return; }
                // Tries the configured name, then the first device. With no device at all, audio
                // stays null and the recording is muted.
                var audio = DeviceManager.EnumAudioDevice().FirstOrDefault(audio => audio.FriendlyName == Config.RecordAudioDeviceName);
                if (audio is null)
                {
                    audio = DeviceManager.EnumAudioDevice().FirstOrDefault();
                    if (audio is null) IsMute = true;
                    else Config.RecordAudioDeviceName = audio.FriendlyName;
                }
                
                Recorder.SetRecorder(fileInfo.Directory.FullName, Path.GetFileNameWithoutExtension(fileInfo.Name), HostMainControl.MainImageWidth, HostMainControl.MainImageHeight, HostMainControl.MainImageFps, 1.0, Config.RecordVideoQuality, audio);
                // Removing before adding keeps repeated starts from stacking handlers. Removing a
                // handler that is not attached does nothing.
                Recorder.OnFileCompleted -= Record_OnFileCompleted;
                Recorder.OnRecordFailed -= Record_OnRecordFailed;
                Recorder.OnFileCompleted += Record_OnFileCompleted;
                Recorder.OnRecordFailed += Record_OnRecordFailed;
                // Enabling comes before IsRecording, so the setter does not clear IsSuspend at
                // start.
                Recorder.IsEnabled = true;
                IsRecording = true;
                logger.Info($"Record start => {HostMainControl.MainImageWidth}x{HostMainControl.MainImageHeight}@{HostMainControl.MainImageFps}fps, quality={Config.RecordVideoQuality}, audio={audio?.FriendlyName ?? "none"}, file={fileInfo.FullName}");
            }
            else
            {
                StopRecord();
            }
        }

        /// <summary>
        /// Stopping can be called repeatedly: the Recorder is disabled and logged only once, but
        /// IsRecording is always cleared. ForceStop also lands here.
        /// </summary>
        private void StopRecord()
        {
            if (Recorder.IsEnabled)
            {
                logger.Info("Record stop requested");
                Recorder.IsEnabled = false;
            }
            IsRecording = false;
        }

        private async void TakeSnapShot()
        {
            string? message = await TakeSnapshotAsync(HostMainControl, snapshoter, null);
            // A null or empty result shows no message.
            if (!string.IsNullOrEmpty(message)) AutoHideMessage = new AppWidgetMessageModel(message);
        }
    }

    public sealed partial class AppRecorder
    {
        /// <summary>
        /// The icons are static and shared by every instance, and the Get methods pick one from a
        /// bound flag.
        /// </summary>
        private static readonly SvgImageSource SvgRecordStop = new(new Uri(AssetsUri.RecordStop));
        private static readonly SvgImageSource SvgRecord = new(new Uri(AssetsUri.Record));
        public static SvgImageSource GetMainIcon(bool isRecording) => isRecording ? SvgRecordStop : SvgRecord;

        private static readonly SvgImageSource SvgSubMicOn = new(new Uri(AssetsUri.SubMicOn));
        private static readonly SvgImageSource SvgSubMicOff = new(new Uri(AssetsUri.SubMicOff));
        public static SvgImageSource GetMuteIcon(bool isMute) => isMute ? SvgSubMicOff : SvgSubMicOn;
        
        private static readonly SvgImageSource SvgSubPauseOn = new(new Uri(AssetsUri.SubPauseOn));
        private static readonly SvgImageSource SvgSubPauseOff = new(new Uri(AssetsUri.SubPauseOff));
        public static SvgImageSource GetPauseIcon(bool isPause) => isPause ? SvgSubPauseOn : SvgSubPauseOff;
    }

    public sealed partial class AppRecorder
    {
        public override void ForceStop() => StopRecord();
        /// <summary>
        /// The null-conditional call does nothing if the command was never assigned.
        /// </summary>
        public override void InvokeMainFunction() => RecordCommand?.Execute(null);

        public override void TogglePauseFunction()
        {
            // A pause toggle is ignored unless a recording is running.
            if (!IsRecording) return;
            IsSuspend = !IsSuspend;
        }
    }
}
