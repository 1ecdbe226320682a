/*
 * Keeps the application-wide user settings, reads them from a JSON file and tracks which changes
 * are unsaved. LoadFromFile always returns a usable object: a missing, unreadable or malformed
 * file gives a fresh default config marked as first-run and dirty, and a good file gives its
 * stored values. Every property setter goes through SetField. SetField ignores equal values, marks
 * the config dirty only for properties that are written to JSON, and then raises PropertyChanged
 * followed by OnConfigChanged. File sync is switched on only as the last step of loading.
 */
using NLog;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using Visualizer.Controls.AppWidget;
using Visualizer.Helpers;
using WinAppTools.MultiLanguage;
using static BelreLix.ImageFlow.WMF.FileRecorder;

namespace Visualizer.Settings
{
    /// <summary>
    /// The storage plumbing (ConfigFile, SetDataDirty, IsFileSyncEnabled, GetLocker,
    /// DefaultJsonOptions) comes from BaseConfig; this class adds the fields and the change
    /// tracking.
    /// </summary>
    public class CommonConfig : BaseConfig, ICommonConfig, INotifyPropertyChanged
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Raised after PropertyChanged on each effective change, with the property name. It also
        /// fires for JsonIgnore properties, because SetField raises it whether or not the value is
        /// persisted.
        /// </summary>
        public event Action<string> OnConfigChanged;

        /// <summary>
        /// LoadFromFile assigns this field directly, so its initial value raises no events: true
        /// for a config built from defaults, false for one read from disk.
        /// </summary>
        bool isFirstConfig;

        /// <summary>
        /// JsonIgnore keeps this out of the file, and SetField checks for that attribute, so
        /// changing it never marks the config dirty.
        /// </summary>
        [JsonIgnore]
        public bool IsFirstConfig
        {
            get => isFirstConfig;
            set => SetField(ref isFirstConfig, value);
        }

        bool isEngineerMode = false;

        /// <summary>
        /// Like IsFirstConfig, this exists only at runtime: it is not written to the file and not
        /// counted as unsaved data.
        /// </summary>
        [JsonIgnore]
        public bool IsEngineerMode
        {
            get => isEngineerMode;
            set => SetField(ref isEngineerMode, value);
        }

        /// <summary>
        /// MinValue means no report time has been stored; a file without this key keeps that value.
        /// </summary>
        DateTime lastSystemErrorReportTime = DateTime.MinValue;
        [JsonPropertyName("lastSystemErrorReportTime")]
        public DateTime LastSystemErrorReportTime
        {
            get => lastSystemErrorReportTime;
            set => SetField(ref lastSystemErrorReportTime, value);
        }

        string lastLaunchedVersion = string.Empty;
        [JsonPropertyName("lastLaunchedVersion")]
        public string LastLaunchedVersion
        {
            get => lastLaunchedVersion;
            set => SetField(ref lastLaunchedVersion, value);
        }

        /// <summary>
        /// 作为实际上的主键，工具类型+设备ID应该能把同一个设备的配置文件对应上
        /// </summary>
        Guid deviceId = Guid.NewGuid();

        /// <summary>
        /// Each construction draws a new Guid, so a config rebuilt from defaults in LoadFromFile
        /// gets a new id. A config read from a file keeps the stored id, because the deserializer
        /// overwrites the field through this setter.
        /// </summary>
        [JsonPropertyName("deviceId")]
        public Guid DeviceId
        {
            get => deviceId;
            set => SetField(ref deviceId, value);
        }

        bool isAlwaysAskOutputFolder = false;

        /// <summary>
        /// 是否总是进行输出文件夹的选择，如果否则使用系统下载文件夹
        /// </summary>
        [JsonPropertyName("isAlwaysAskOutputFolder")]
        public bool IsAlwaysAskOutputFolder
        {
            get => isAlwaysAskOutputFolder;
            set => SetField(ref isAlwaysAskOutputFolder, value);
        }

        /// <summary>
        /// Starts null; the constructor replaces a null or blank value with the desktop folder.
        /// </summary>
        string userCustomOutputFolder;
        /// <summary>
        /// 输出到文件的默认目录
        /// </summary>
        [JsonPropertyName("userCustomOutputFolder")]
        public string UserCustomOutputFolder
        {
            get => userCustomOutputFolder;
            set => SetField(ref userCustomOutputFolder, value);
        }

        FileNameStyle fileNameStyle;
        /// <summary>
        /// 输出文件名风格
        /// </summary>
        [JsonPropertyName("fileNameStyle")]
        public FileNameStyle FileNameStyle
        {
            get => fileNameStyle;
            set => SetField(ref fileNameStyle, value);
        }

        /// <summary>
        /// Starts at 1 for a new config; this class only stores and announces the value and never
        /// advances it.
        /// </summary>
        int fileNameSn = 1;
        /// <summary>
        /// 记录文件系列号，0~999依次循环
        /// </summary>
        [JsonPropertyName("fileNameSn")]
        public int FileNameSn
        {
            get => fileNameSn;
            set => SetField(ref fileNameSn, value);
        }

        string fileNamePrefix = string.Empty;
        /// <summary>
        /// 用户录制的文件名前缀
        /// </summary>
        [JsonPropertyName("fileNamePrefix")]
        public string FileNamePrefix
        {
            get => fileNamePrefix;
            set
            {
                // Null, whether from a caller or a JSON null, is stored as an empty string, so
                // readers never see null. Setting null while the prefix is already empty counts as
                // no change.
                value ??= string.Empty;
                SetField(ref fileNamePrefix, value);
            }
        }

        LocaleCulture culture;
        /// <summary>
        /// 当前语言设置
        /// </summary>
        [JsonPropertyName("culture")]
        public LocaleCulture Culture
        {
            get => culture;
            set => SetField(ref culture, value);
        }

        bool isConfigApply = true;
        /// <summary>
        /// 是否在启动时引用配置文件中的设置以更新 Layout 和 Visualizer 设置
        /// 如果为否，用户可能在重启后会需要手动为 Visualizer 设置滤镜和滤镜大小
        /// </summary>
        [JsonPropertyName("isConfigApply")]
        public bool IsConfigApply
        {
            get => isConfigApply;
            set => SetField(ref isConfigApply, value);
        }

        private bool isAutoDirectDormetroNormalCamera = true;
        /// <summary>
        /// 拔插 DORMETRO 相机时自动切换回该相机
        /// </summary>
        [JsonPropertyName("isAutoDirectDormetroNormalCamera")]
        public bool IsAutoDirectDormetroNormalCamera
        {
            get => isAutoDirectDormetroNormalCamera;
            set => SetField(ref isAutoDirectDormetroNormalCamera, value);
        }

        private bool isAutoDirectDormetroWirelessCamera = false;
        /// <summary>
        /// 拔插 DORMETRO 无线相机时自动切换回该相机
        /// </summary>
        [JsonPropertyName("isAutoDirectDormetroWirelessCamera")]
        public bool IsAutoDirectDormetroWirelessCamera
        {
            get => isAutoDirectDormetroWirelessCamera;
            set => SetField(ref isAutoDirectDormetroWirelessCamera, value);
        }

        private bool isSoundSnapshotEnabled = true;
        /// <summary>
        /// 拍照时是否触发声音
        /// </summary>
        [JsonPropertyName("isSoundSnapshotEnabled")]
        public bool IsSoundSnapshotEnabled
        {
            get => isSoundSnapshotEnabled;
            set => SetField(ref isSoundSnapshotEnabled, value);
        }

        private bool isSoundFocusEnabled = true;
        /// <summary>
        /// 对焦完成时是否触发声音
        /// </summary>
        [JsonPropertyName("isSoundFocusEnabled")]
        public bool IsSoundFocusEnabled
        {
            get => isSoundFocusEnabled;
            set => SetField(ref isSoundFocusEnabled, value);
        }

        private string minIgnoreUpdateVersion;
        /// <summary>
        /// 用户自定义的最低忽略版本号
        /// </summary>
        [JsonPropertyName("minIgnoreUpdateVersion")]
        public string MinIgnoreUpdateVersion
        {
            get => minIgnoreUpdateVersion;
            set => SetField(ref minIgnoreUpdateVersion, value);
        }

        /// <summary>
        /// 拍照延迟秒数
        /// </summary>
        int snapshotDelaySecond;
        [JsonPropertyName("snapshotDelaySecond")]
        public int SnapshotDelaySecond
        {
            get => snapshotDelaySecond;
            set => SetField(ref snapshotDelaySecond, value);
        }

        /// <summary>
        /// 自动拍照到达延迟秒数后是否自动重启延迟计时，如果否则为一次性延迟拍照
        /// </summary>
        bool isSnapshotAutoRepeated;
        [JsonPropertyName("isSnapshotAutoRepeated")]
        public bool IsSnapshotAutoRepeated
        {
            get => isSnapshotAutoRepeated;
            set => SetField(ref isSnapshotAutoRepeated, value);
        }

        string recordAudioDeviceName = string.Empty;
        [JsonPropertyName("recordAudioDeviceName")]
        public string RecordAudioDeviceName
        {
            get => recordAudioDeviceName;
            set => SetField(ref recordAudioDeviceName, value);
        }

        /// <summary>
        /// Each capture mode below keeps its own quality, all defaulting to High, plus one numeric
        /// parameter: slow-motion ratio 2, time-lapse interval 5, stop-motion fps 5. None of them
        /// is range-checked here.
        /// </summary>
        VideoQuality recordVideoQuality = VideoQuality.High;
        [JsonPropertyName("recordVideoQuality")]
        public VideoQuality RecordVideoQuality
        {
            get => recordVideoQuality;
            set => SetField(ref recordVideoQuality, value);
        }

        int slowMotionRatio = 2;
        [JsonPropertyName("slowMotionRatio")]
        public int SlowMotionRatio
        {
            get => slowMotionRatio;
            set => SetField(ref slowMotionRatio, value);
        }

        VideoQuality slowMotionVideoQuality = VideoQuality.High;
        [JsonPropertyName("slowMotionVideoQuality")]
        public VideoQuality SlowMotionVideoQuality
        {
            get => slowMotionVideoQuality;
            set => SetField(ref slowMotionVideoQuality, value);
        }

        int timeLapseInterval = 5;
        [JsonPropertyName("timeLapseInterval")]
        public int TimeLapseInterval
        {
            get => timeLapseInterval;
            set => SetField(ref timeLapseInterval, value);
        }

        VideoQuality timeLapseVideoQuality = VideoQuality.High;
        [JsonPropertyName("timeLapseVideoQuality")]
        public VideoQuality TimeLapseVideoQuality
        {
            get => timeLapseVideoQuality;
            set => SetField(ref timeLapseVideoQuality, value);
        }

        int stopMotionFps = 5;
        [JsonPropertyName("stopMotionFps")]
        public int StopMotionFps
        {
            get => stopMotionFps;
            set => SetField(ref stopMotionFps, value);
        }

        VideoQuality stopMotionQuality = VideoQuality.High;
        [JsonPropertyName("stopMotionQuality")]
        public VideoQuality StopMotionQuality
        {
            get => stopMotionQuality;
            set => SetField(ref stopMotionQuality, value);
        }

        Microsoft.UI.Xaml.Media.Stretch lastContentStretch = Microsoft.UI.Xaml.Media.Stretch.UniformToFill;
        /// <summary>
        /// 最后一个视图步骤选择的内容拉伸方式
        /// </summary>
        [JsonPropertyName("lastContentStretch")]
        public Microsoft.UI.Xaml.Media.Stretch LastContentStretch
        {
            get => lastContentStretch;
            set => SetField(ref lastContentStretch, value);
        }

        WindowRatioMode lastWindowRatioMode;
        /// <summary>
        /// 上次关闭时的窗口比例模式
        /// </summary>
        [JsonPropertyName("lastWindowRatioMode")]
        public WindowRatioMode LastWindowRatioMode
        {
            get => lastWindowRatioMode;
            set => SetField(ref lastWindowRatioMode, value);
        }

        /// <summary>
        /// Defaults to an even 0.5 split; the setter stores any double without clamping it to the
        /// range named above.
        /// </summary>
        double lastSplitRatio = 0.5;
        /// <summary>
        /// 上次关闭时的左右分屏比例 (0.0-1.0)
        /// </summary>
        [JsonPropertyName("lastSplitRatio")]
        public double LastSplitRatio
        {
            get => lastSplitRatio;
            set => SetField(ref lastSplitRatio, value);
        }

        /// <summary>
        /// Nullable, so a new config, or a file without this key, has no stored position, and
        /// readers see null rather than 0.
        /// </summary>
        double? lastPipPositionX;
        /// <summary>
        /// 上次关闭时的 PIP 窗口 X 坐标（左上角）
        /// </summary>
        [JsonPropertyName("lastPipPositionX")]
        public double? LastPipPositionX
        {
            get => lastPipPositionX;
            set => SetField(ref lastPipPositionX, value);
        }

        double? lastPipPositionY;
        /// <summary>
        /// 上次关闭时的 PIP 窗口 Y 坐标（左上角）
        /// </summary>
        [JsonPropertyName("lastPipPositionY")]
        public double? LastPipPositionY
        {
            get => lastPipPositionY;
            set => SetField(ref lastPipPositionY, value);
        }

        /// <summary>
        /// Like the PIP coordinates, the four OCR box values are nullable and independent. Any
        /// subset may be null; for example, a file holding only X and Y leaves width and height
        /// null.
        /// </summary>
        double? lastOcrBoxPositionX;
        /// <summary>
        /// 上次关闭时的 OCR 框 X 坐标（左上角）
        /// </summary>
        [JsonPropertyName("lastOcrBoxPositionX")]
        public double? LastOcrBoxPositionX
        {
            get => lastOcrBoxPositionX;
            set => SetField(ref lastOcrBoxPositionX, value);
        }

        double? lastOcrBoxPositionY;
        /// <summary>
        /// 上次关闭时的 OCR 框 Y 坐标（左上角）
        /// </summary>
        [JsonPropertyName("lastOcrBoxPositionY")]
        public double? LastOcrBoxPositionY
        {
            get => lastOcrBoxPositionY;
            set => SetField(ref lastOcrBoxPositionY, value);
        }

        double? lastOcrBoxWidth;
        /// <summary>
        /// 上次关闭时的 OCR 框宽度
        /// </summary>
        [JsonPropertyName("lastOcrBoxWidth")]
        public double? LastOcrBoxWidth
        {
            get => lastOcrBoxWidth;
            set => SetField(ref lastOcrBoxWidth, value);
        }

        double? lastOcrBoxHeight;
        /// <summary>
        /// 上次关闭时的 OCR 框高度
        /// </summary>
        [JsonPropertyName("lastOcrBoxHeight")]
        public double? LastOcrBoxHeight
        {
            get => lastOcrBoxHeight;
            set => SetField(ref lastOcrBoxHeight, value);
        }

        /// <summary>
        /// System.Text.Json also calls this parameterless constructor before applying stored
        /// values, so this desktop default survives only when the file has no
        /// userCustomOutputFolder key. The assignment goes through SetField like any later edit,
        /// but outside handlers cannot be subscribed yet.
        /// </summary>
        public CommonConfig() : base()
        {
            if (string.IsNullOrWhiteSpace(UserCustomOutputFolder))
            {
                UserCustomOutputFolder = PathHelper.UserDesktopFolder;
            }
        }

        /// <summary>
        /// Never lets I/O or JSON errors reach the caller. A missing file gives defaults, a
        /// readable file gives its stored values, and any failure is logged and replaced by
        /// defaults. Everything runs under the lock object that GetLocker returns for this path.
        /// </summary>
        public static CommonConfig LoadFromFile(string configFile)
        {
            lock (GetLocker(configFile))
            {
                try
                {
                    if (!File.Exists(configFile))
                    {
                        try
                        {
                            CommonConfig config = new CommonConfig
                            {
                                ConfigFile = configFile
                            };
                            // Marked dirty because nothing exists on disk yet; isFirstConfig is
                            // set on the field, so no change events fire for it.
                            config.SetDataDirty();
                            config.isFirstConfig = true;
                            // File sync is switched on only after ConfigFile and the flags are in
                            // place, as the last step before returning.
                            config.IsFileSyncEnabled = true;
                            return config;
                        }
                        catch (Exception ex)
                        {
                            // The wrapped exception is caught by the outer handler below, so it
                            // only reaches the log, never the caller.
                            throw new Exception($"Cannot create default config file {configFile}", ex);
                        }
                    }
                    else
                    {
                        try
                        {
                            // The deserializer builds the object through the constructor and the
                            // property setters, so each stored value passes through SetField. A
                            // JSON literal null makes the next line throw, which also ends in the
                            // fallback below.
                            CommonConfig config = JsonSerializer.Deserialize<CommonConfig>(File.ReadAllText(configFile), DefaultJsonOptions);
                            config.ConfigFile = configFile;
                            config.isFirstConfig = false;
                            config.IsFileSyncEnabled = true;
                            return config;
                        }
                        catch (Exception ex)
                        {
                            throw new Exception($"Cannot load config file {configFile}", ex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Rebuilds the same defaults as the missing-file case, so a corrupt file is
                    // treated like a first run. For example, malformed JSON yields a config with
                    // IsFirstConfig true and a freshly generated DeviceId.
                    Logger.Warn(ex);
                    CommonConfig config = new CommonConfig
                    {
                        ConfigFile = configFile
                    };
                    config.SetDataDirty();
                    config.isFirstConfig = true;
                    config.IsFileSyncEnabled = true;
                    return config;
                }
            }
        }

        /// <summary>
        /// Looks up the public property by name with reflection on each call. A name with no
        /// matching property yields a null array, and null &gt; 0 is false, so unknown names count
        /// as persisted.
        /// </summary>
        private static bool IsJsonIgnoreProperty(string propertyName)
        {
            var attr = typeof(CommonConfig).GetProperty(propertyName)?.GetCustomAttributes(typeof(JsonIgnoreAttribute), false);
            return attr?.Length > 0;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns false and changes nothing when the new value is equal under the default
        /// comparer, for example when the same Guid or string is assigned again. Otherwise it
        /// stores the value, marks the config dirty unless the property is JsonIgnore, and then
        /// raises PropertyChanged and OnConfigChanged in that order.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            if (!string.IsNullOrWhiteSpace(propertyName) && !IsJsonIgnoreProperty(propertyName))
                SetDataDirty();
            OnPropertyChanged(propertyName);
            OnConfigChanged?.Invoke(propertyName);
            return true;
        }
    }
}
