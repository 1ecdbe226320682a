/*
 * Declares the app-wide settings that windows and controls read and write through one shared
 * object. Every entry is a get/set property, so any holder of the interface can change any
 * setting. Bindings follow changes through INotifyPropertyChanged, and OnConfigChanged is a second
 * notification carrying a string. The names starting with Last hold view state such as stretch,
 * ratio mode, split ratio and box positions.
 */
using System.ComponentModel;
using Visualizer.Controls.AppWidget;
using Visualizer.Helpers;
using WinAppTools.MultiLanguage;
using static BelreLix.ImageFlow.WMF.FileRecorder;

namespace Visualizer.Settings
{
    /// <summary>
    /// The app-wide preferences as the rest of the app sees them (implemented by
    /// <see cref="CommonConfig"/>, which saves every change to config.json).
    /// </summary>
    public interface ICommonConfig : INotifyPropertyChanged
    {
        /// <summary>
        /// Separate from PropertyChanged, and its handlers get a string rather than
        /// PropertyChangedEventArgs.
        /// </summary>
        event Action<string> OnConfigChanged;

        bool IsFirstConfig { get; set; }
        bool IsEngineerMode { get; set; }
        DateTime LastSystemErrorReportTime { get; set; }
        string LastLaunchedVersion { get; set; }
        Guid DeviceId { get; set; }
        bool IsAlwaysAskOutputFolder { get; set; }
        string UserCustomOutputFolder { get; set; }
        FileNameStyle FileNameStyle { get; set; }
        int FileNameSn { get; set; }
        string FileNamePrefix { get; set; }
        LocaleCulture Culture { get; set; }
        bool IsConfigApply { get; set; }
        bool IsAutoDirectDormetroNormalCamera { get; set; }
        bool IsAutoDirectDormetroWirelessCamera { get; set; }
        bool IsSoundSnapshotEnabled { get; set; }
        bool IsSoundFocusEnabled { get; set; }
        string MinIgnoreUpdateVersion { get; set; }
        int SnapshotDelaySecond { get; set; }
        bool IsSnapshotAutoRepeated { get; set; }
        string RecordAudioDeviceName { get; set; }
        VideoQuality RecordVideoQuality { get; set; }
        int SlowMotionRatio { get; set; }
        VideoQuality SlowMotionVideoQuality { get; set; }
        int TimeLapseInterval { get; set; }
        VideoQuality TimeLapseVideoQuality { get; set; }
        int StopMotionFps { get; set; }
        VideoQuality StopMotionQuality { get; set; }
        /// <summary>
        /// The pictures' stretch uses the XAML Stretch type directly, so the stored value is what a
        /// bound control takes.
        /// </summary>
        Microsoft.UI.Xaml.Media.Stretch LastContentStretch { get; set; }
        WindowRatioMode LastWindowRatioMode { get; set; }
        double LastSplitRatio { get; set; }
        /// <summary>
        /// These positions and sizes are nullable, so each can be absent as well as hold a number.
        /// </summary>
        double? LastPipPositionX { get; set; }
        double? LastPipPositionY { get; set; }
        double? LastOcrBoxPositionX { get; set; }
        double? LastOcrBoxPositionY { get; set; }
        double? LastOcrBoxWidth { get; set; }
        double? LastOcrBoxHeight { get; set; }
    }
}
