/*
 * Records the host's main image stream to an MP4 file as slow motion through a Recorder, and
 * supports pausing, a running-time message and snapshots. ProcessRecord uses Recorder.IsEnabled to
 * decide between starting and stopping. To start, it asks for a file name, configures the Recorder
 * from the host image size, frame rate and configured ratio and quality, hooks the completion and
 * failure events, then enables it. IsRecording starts and stops a timer that refreshes the
 * elapsed-time message. Recorder must be assigned before IsRecording, IsSuspend or the record
 * command is used, because they dereference it directly.
 */
using BelreLix.ImageFlow.Flow;
using BelreLix.ImageFlow.WMF;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Imaging;
using NLog;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using Visualizer.Controls.Dialog.SettingPages;
using Visualizer.Helpers;
using Visualizer.Model;
using Visualizer.Resources;
using Visualizer.Settings;
using VQ = BelreLix.ImageFlow.WMF.FileRecorder.VideoQuality;

namespace Visualizer.Controls.AppWidget
{
    public sealed partial class AppSlowMotion : AppWidgetBase
    {
        // ReSharper disable once InconsistentNaming
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Static icons are shared by every instance, and GetMainIcon and GetPauseIcon choose among
        /// them for binding.
        /// </summary>
        [SuppressMessage("Interoperability", "CA1416:检查平台兼容性", Justification = "")]
        private static readonly SvgImageSource SvgSlowMotionStop = new SvgImageSource(new Uri(AssetsUri.SlowMotionStop));

        [SuppressMessage("Interoperability", "CA1416:检查平台兼容性", Justification = "")]
        private static readonly SvgImageSource SvgSlowMotion = new SvgImageSource(new Uri(AssetsUri.SlowMotion));

        [SuppressMessage("Interoperability", "CA1416:检查平台兼容性", Justification = "")]
        private static readonly SvgImageSource SvgSubPauseOn = new SvgImageSource(new Uri(AssetsUri.SubPauseOn));

        [SuppressMessage("Interoperability", "CA1416:检查平台兼容性", Justification = "")]
        private static readonly SvgImageSource SvgSubPauseOff = new SvgImageSource(new Uri(AssetsUri.SubPauseOff));

        public AppSlowMotion()
        {
            this.InitializeComponent();
            RecordCommand = new RelayCommand(ProcessRecord);
            SnapshotCommand = new RelayCommand(TakeSnapShot);
            // The timer's only job is to refresh the running-time message, and only the
            // IsRecording setter starts or stops it.
            timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(300) };
            timer.Tick += Timer_Tick;
        }

        public override void ForceStop()
        {
            StopRecord();
        }

        public override void InvokeMainFunction()
        {
            // Routing through RecordCommand makes the main-function shortcut toggle start and stop
            // exactly like the button.
            RecordCommand?.Execute(null);
        }

        public override void TogglePauseFunction()
        {
            // Pause toggling is ignored unless a recording is running.
            if (!IsRecording) return;
            IsSuspend = !IsSuspend;
        }

        private Recorder recorder;
        private readonly DispatcherTimer timer;
        /// <summary>
        /// Copy of Config.SlowMotionRatio taken at start, so later config edits do not change the
        /// displayed time; zero or below suppresses updates instead of dividing by zero.
        /// </summary>
        private double ratioForUpdate;

        public Recorder Recorder
        {
            get => recorder;
            set => this.SetField(ref recorder, value);
        }

        public ObservableCollection<int> SlowMotionRatioList => SlowMotionPage.RatioOptions;

        private ObservableCollection<VideoQualityModel> qualityList = VideoQualityModel.GetVideoQualityBinding();


        public ObservableCollection<VideoQualityModel> QualityList
        {
            get => qualityList;
            set => this.SetField(ref qualityList, value);
        }


        /// <summary>
        /// Returns null when no list entry has the given quality.
        /// </summary>
        public VideoQualityModel GetQualityModel(VQ quality)
        {
            return QualityList.FirstOrDefault(q => q.Quality == quality);
        }

        /// <summary>
        /// Non-model values are ignored, and the chosen quality only reaches the Recorder on the
        /// next start, when SetRecorder reads the config.
        /// </summary>
        public void SetQualityModel(object model)
        {
            if (model is not VideoQualityModel m) return;
            Config.SlowMotionVideoQuality = m.Quality;
        }


        private void Timer_Tick(object sender, object e)
        {
            UpdateRecordTime();
        }

        private void UpdateRecordTime()
        {
            if (!IsRecording || IsSuspend || ratioForUpdate <= 0) return;
            // The shown seconds are the output length divided by the ratio, truncated: 12.9 s of
            // output at ratio 4 gives 3.225, shown as 3.
            var second = (int)((Recorder?.OutputFileLength ?? TimeSpan.Zero).TotalSeconds / ratioForUpdate);
            Message = new AppWidgetMessageModel(string.Format(Locale.AppSlowRunning, GetTimeText(second)));
        }


        private bool isRecording;

        public bool IsRecording
        {
            get => isRecording;
            set
            {
                // The side effects below run only when SetField reports a change.
                if (!this.SetField(ref isRecording, value)) return;
                HostMainControl.IsFixMainImageSizeRequired = value;
                // Once the Recorder is disabled, pause is cleared, which also resets
                // Recorder.IsSuspend, so the next session starts unpaused.
                if (!Recorder.IsEnabled) IsSuspend = false;
                if (isRecording)
                {
                    // The message is updated right away so it appears before the first 300 ms
                    // tick.
                    UpdateRecordTime();
                    timer.Start();
                }
                else
                {
                    timer.Stop();
                }
            }
        }

        private bool isSuspend;

        public bool IsSuspend
        {
            get => isSuspend;
            set
            {
                // The value is forwarded to the Recorder and the message is replaced even when it
                // did not change; resuming blanks the message until the next tick writes the time.
                this.SetField(ref isSuspend, value);
                Recorder.IsSuspend = value;
                Message = new AppWidgetMessageModel(isSuspend ? Locale.AppSlowPause : string.Empty);
            }
        }

        private void Record_OnFileCompleted(string filePath)
        {
            // The handler detaches itself, and ProcessRecord re-attaches handlers for each new
            // session.
            Recorder.OnFileCompleted -= Record_OnFileCompleted;
            Recorder.OnRecordFailed -= Record_OnRecordFailed;
            // A null path ends the session without showing a message.
            if (filePath == null) return;
            logger.Info("SlowMotion record completed => " + filePath);
            // The message is set through the UI dispatcher queue because the Recorder may raise
            // this event off the UI thread.
            UiDispatcherQueue.SafeEnqueue(() => { AutoHideMessage = new AppWidgetMessageModel(filePath); });
        }

        private void Record_OnRecordFailed(Recorder.FailureReason reason)
        {
            logger.Warn($"SlowMotion record failed => {reason}");
            UiDispatcherQueue.SafeEnqueue(() =>
            {
                // Clearing IsRecording on the UI thread stops the timer; Recorder.IsEnabled is not
                // touched here.
                IsRecording = false;
                AutoHideMessage = new AppWidgetMessageModel(string.Format(Locale.AppRecFailed, reason),
                    AppWidgetMessageModel.MessageType.Error);
            });
        }


        private RelayCommand recordCommand;

        public RelayCommand RecordCommand
        {
            get => recordCommand;
            set => this.SetField(ref recordCommand, value);
        }

        private async void ProcessRecord()
        {
            // An open app changer is collapsed before recording starts or stops.
            if (ChangerArrow.AppChangerVisibility == Visibility.Visible)
            {
                ChangerArrow.InvokeAppWidgetChanger.Execute(null);
            }

            if (!Recorder.IsEnabled)
            {
                SettingFlyout.Hide();
                var fileInfo = await HostMainControl.RequireFileNameViaConfigAsync(".mp4");
                // A null result means no file was chosen, so nothing is configured.
                if (fileInfo == null)
                {
                    IsRecording = false;
                    return;
                }

                // The ratio is stored before recording begins so the first UpdateRecordTime call
                // already has a divisor.
                ratioForUpdate = Config.SlowMotionRatio;
                Recorder.SetRecorder(fileInfo.Directory.FullName,
                    Path.GetFileNameWithoutExtension(fileInfo.Name),
                    HostMainControl.MainImageWidth,
                    HostMainControl.MainImageHeight,
                    HostMainControl.MainImageFps,
                    Config.SlowMotionRatio,
                    Config.SlowMotionVideoQuality,
                    null);
                // Removing before adding keeps exactly one subscription each, even when a failed
                // session left its handlers attached.
                Recorder.OnFileCompleted -= Record_OnFileCompleted;
                Recorder.OnRecordFailed -= Record_OnRecordFailed;
                Recorder.OnFileCompleted += Record_OnFileCompleted;
                Recorder.OnRecordFailed += Record_OnRecordFailed;
                // The Recorder is enabled before IsRecording is set, because that setter reads
                // Recorder.IsEnabled to decide whether to clear pause.
                Recorder.IsEnabled = true;
                IsRecording = true;
                logger.Info($"SlowMotion record start => " +
                            $"{HostMainControl.MainImageWidth}x{HostMainControl.MainImageHeight}@{HostMainControl.MainImageFps}fps, " +
                            $"ratio={Config.SlowMotionRatio}, quality={Config.SlowMotionVideoQuality}, file={fileInfo.FullName}");
            }
            else
            {
                StopRecord();
            }
        }

        private void StopRecord()
        {
            // The Recorder is disabled and the stop logged only if it was running, while
            // IsRecording is always cleared, so ForceStop is harmless when idle.
            if (Recorder.IsEnabled)
            {
                logger.Info("SlowMotion record stop requested");
                Recorder.IsEnabled = false;
            }
            IsRecording = false;
        }

        private async void TakeSnapShot()
        {
            var filePath = await TakeSnapshotAsync(HostMainControl, snapshoter);
            // A null or empty path shows no message.
            if (!string.IsNullOrEmpty(filePath))
            {
                AutoHideMessage = new AppWidgetMessageModel(filePath);
            }
        }

        public static SvgImageSource GetMainIcon(bool isRecording) =>
            !isRecording ? SvgSlowMotion : SvgSlowMotionStop;

        public static SvgImageSource GetPauseIcon(bool isPause) =>
            !isPause ? SvgSubPauseOff : SvgSubPauseOn;
    }
}
