/*
 * Persists one camera's user settings and keeps them in step with a live CameraContext.
 * LoadFromFile reads the JSON, or builds a fresh object, under the shared per-file lock. It then
 * assigns CommonConfig before CamContext, whose setter pushes stored values into the camera and
 * only afterwards subscribes to PropertyChanged. From then on, each relevant camera change copies
 * the full camera state back and marks the object dirty, leaving the debounced write to
 * BaseConfig. A config created for a missing file is not written until CopyCameraStatus runs, and
 * Dispose drops its path if that never happens.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Timers;
using BelreLix.BindingContext;
using BelreLix.Core;
using Microsoft.UI.Xaml.Media.Imaging;
using NLog;
using Visualizer.Helpers;
using Windows.Foundation;
using Windows.Storage;
using Windows.Storage.Pickers;
using Windows.UI.ViewManagement;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml.Controls;
using WinUIEx;
using System.ComponentModel;

namespace Visualizer.Settings;

public class CamConfig : BaseConfig
{
    private static Logger Logger = LogManager.GetCurrentClassLogger();

    [JsonIgnore]
    public ICommonConfig CommonConfig { get; set; }

    public int Width { get; set; }
    public int Height { get; set; }
    public int Fps { get; set; }

    public string Account { get; set; }

    /// <summary>
    /// Stored as Base64 of the UTF-8 bytes through the converter. An empty password is written as
    /// null.
    /// </summary>
    [JsonConverter(typeof(StringToBase64Converter))]
    public string Password { get; set; }

    public short ExposureCompensation { get; set; }
    public bool IsAutoExposure { get; set; }

    public short WhiteBalance { get; set; }
    public bool IsAutoWhiteBalance { get; set; }

    public short Focus { get; set; }
    public bool IsAutoFocus { get; set; }

    public AutoFocusMode AutoFocusMode { get; set; }

    public short Brightness { get; set; }
    public short Contrast { get; set; }
    public short Gamma { get; set; }
    public short Hue { get; set; }
    public short Saturation { get; set; }
    public short Sharpness { get; set; }
    /// <summary>
    /// 60 Hz is the default for a config that is created new or has no value in its file.
    /// </summary>
    public PowerlineFrequency PowerlineFrequency { get; set; } = PowerlineFrequency.PowerlineFrequencyStatus60Hz;
    public AiStageMode AiStageMode { get; set; }
    public bool IsAiVoiceOn { get; set; }

    /// <summary>
    /// Copies every persisted value from the camera, without checking any Has...Ability flag. It
    /// does nothing once this object is disposed.
    /// </summary>
    private static void MappingContextToConfig(CameraContext context, CamConfig config)
    {
        if (config.IsDisposed)
            return;

        config.Account = context.Account;
        config.Password = context.Password;

        // A null selected format, or any exception while reading it, stores 0 for width, height
        // and fps.
        try
        {
            config.Width = context.SelectedFormat?.Width ?? 0;
            config.Height = context.SelectedFormat?.Height ?? 0;
            config.Fps = context.SelectedFormat?.Fps ?? 0;
        }
        catch (Exception)
        {
            config.Width = 0;
            config.Height = 0;
            config.Fps = 0;
        }

        config.ExposureCompensation = context.ExposureCompensationValue;
        // While an exposure relock is pending, auto exposure is stored as off even when the camera
        // reports it on.
        config.IsAutoExposure = context.IsAutoExposure && !config.IsAeRelockPending;

        config.WhiteBalance = context.WhiteBalanceValue;
        config.IsAutoWhiteBalance = context.IsAutoWhiteBalance;

        config.Focus = context.FocusValue;
        config.IsAutoFocus = context.IsAutoFocus;

        config.AutoFocusMode = context.AutoFocusMode;

        // image quality related
        config.Brightness = context.BrightnessValue;
        config.Contrast = context.ContrastValue;
        config.Gamma = context.GammaValue;
        config.Hue = context.HueValue;
        config.Saturation = context.SaturationValue;
        config.Sharpness = context.SharpnessValue;

        config.PowerlineFrequency = context.PowerlineFrequency;
        config.AiStageMode = context.AiStage;
        config.IsAiVoiceOn = context.IsAiVoiceOn;
    }

    /// <summary>
    /// Applies stored values to the camera, writing a StartupMarker entry named after each step
    /// before that step runs. It returns false only when the main window has been asked to close.
    /// Exceptions are logged and still return true, and any values already set stay in place.
    /// </summary>
    private static bool MappingConfigToContext(CameraContext context, CamConfig config, ICommonConfig commonConfig)
    {
        try
        {
            if (!TryMarkStep("BindConfig:Account"))
                return false;
            context.Account = config.Account;
            if (!TryMarkStep("BindConfig:Password"))
                return false;
            context.Password = config.Password;
            // Account and password are always applied. Everything below is applied only when the
            // common config's IsConfigApply is true.
            if (!commonConfig.IsConfigApply)
                return true;

            if (!TryMarkStep("BindConfig:SelectedFormat"))
                return false;
            // This needs an exact match on width, height and fps. For example, a stored 1920x1080
            // at 60 fps with only 30 fps formats listed assigns the default value.
            context.SelectedFormat = context.Formats.FirstOrDefault(f =>
                f.Width == config.Width && f.Height == config.Height && f.Fps == config.Fps);

            if (context.HasExposureCompensationAbility)
            {
                if (!TryMarkStep("BindConfig:ExposureCompensation"))
                    return false;
                context.ExposureCompensationValue = config.ExposureCompensation;
            }

            if (context.HasAutoWhiteBalanceAbility)
            {
                if (!TryMarkStep("BindConfig:IsAutoWhiteBalance"))
                    return false;
                context.IsAutoWhiteBalance = config.IsAutoWhiteBalance;
            }

            // The manual white balance value is restored only when the stored setting is manual.
            // It is assigned after the auto flag has been restored.
            if (context.HasWhiteBalanceAbility && !config.IsAutoWhiteBalance)
            {
                if (!TryMarkStep("BindConfig:WhiteBalance"))
                    return false;
                context.WhiteBalanceValue = config.WhiteBalance;
            }

            if (context.HasAutoFocusAbility)
            {
                if (!TryMarkStep("BindConfig:IsAutoFocus"))
                    return false;
                context.IsAutoFocus = config.IsAutoFocus;
            }

            // Focus follows the same rule: the manual value is skipped when auto focus was stored.
            if (context.HasFocusAbility && !config.IsAutoFocus)
            {
                if (!TryMarkStep("BindConfig:Focus"))
                    return false;
                context.FocusValue = config.Focus;
            }

            if (context.HasAutoFocusModeAbility)
            {
                if (!TryMarkStep("BindConfig:AutoFocusMode"))
                    return false;
                context.AutoFocusMode = config.AutoFocusMode;
            }

            if (context.HasImageAdjustmentAbility)
            {
                if (!TryMarkStep("BindConfig:Brightness"))
                    return false;
                context.BrightnessValue = config.Brightness;
                if (!TryMarkStep("BindConfig:Contrast"))
                    return false;
                context.ContrastValue = config.Contrast;
                if (!TryMarkStep("BindConfig:Gamma"))
                    return false;
                context.GammaValue = config.Gamma;
                if (!TryMarkStep("BindConfig:Hue"))
                    return false;
                context.HueValue = config.Hue;
                if (!TryMarkStep("BindConfig:Saturation"))
                    return false;
                context.SaturationValue = config.Saturation;
                if (!TryMarkStep("BindConfig:Sharpness"))
                    return false;
                context.SharpnessValue = config.Sharpness;
            }

            if (context.HasAiStageAbility)
            {
                if (!TryMarkStep("BindConfig:AiStage"))
                    return false;
                context.AiStage = config.AiStageMode;
            }

            if (context.HasAiVoiceAbility)
            {
                if (!TryMarkStep("BindConfig:IsAiVoiceOn"))
                    return false;
                context.IsAiVoiceOn = config.IsAiVoiceOn;
            }

            // powerline frequency
            if (context.HasPowerlineFrequencyAbility && config.PowerlineFrequency != PowerlineFrequency.PowerlineFrequencyStatusAuto)
            {
                // Reached only when the camera supports powerline frequency and the stored value
                // is not Auto. A stored Auto is therefore never pushed.
                if (!TryMarkStep("BindConfig:PowerlineFrequency"))
                    return false;
                context.PowerlineFrequency = config.PowerlineFrequency;
            }
        }
        catch (Exception e)
        {
            Logger.Error($"Cannot map config to camera context ({context.Camera.InstanceName}) Exception => {e}");
        }
        return true;
    }

    private static bool TryMarkStep(string stage)
    {
        // Returning false stops binding between steps once close is requested. Otherwise the step
        // name is recorded before the caller assigns the value.
        if (MainWindow.IsCloseRequested)
            return false;
        StartupMarker.Write(stage);
        return true;
    }

    private CameraContext camContext;

    [JsonIgnore]
    public CameraContext CamContext
    {
        get => camContext;
        set
        {
            // Null is ignored and a second context throws. CommonConfig must already be set, which
            // is why the initializers in LoadFromFile list it before CamContext.
            if (value == null)
                return;
            if (camContext != null)
                throw new InvalidOperationException("CamContext can only be set once");
            if (CommonConfig == null)
                throw new InvalidOperationException("CommonConfig must be set before setting CamContext");
            // Values are pushed before subscribing, so the assignments made while binding do not
            // come back through the handler and mark the file dirty. If binding stops for closing,
            // the context is not kept and no handler is attached.
            if (!MappingConfigToContext(value, this, CommonConfig))
                return;
            camContext = value;
            camContext.PropertyChanged += CamContext_PropertyChanged;
        }
    }

    [JsonIgnore]
    public bool IsAeRelockPending { get; set; }

    /// <summary>
    /// True only for a config created because its file was missing. CopyCameraStatus clears it.
    /// </summary>
    [JsonIgnore]
    public bool IsNewFile { get; private set; }

    /// <summary>
    /// Any listed property triggers a copy of the full camera state rather than the single value,
    /// and restarts the save delay. Other property names are ignored.
    /// </summary>
    private void CamContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(CamContext.SelectedFormat)
            // userConfig related
            || e.PropertyName == nameof(CamContext.Account)
            || e.PropertyName == nameof(CamContext.Password)

            || e.PropertyName == nameof(CamContext.ExposureCompensationValue)
            || e.PropertyName == nameof(CamContext.IsAutoExposure)

            || e.PropertyName == nameof(CamContext.WhiteBalanceValue)
            || e.PropertyName == nameof(CamContext.IsAutoWhiteBalance)

            || e.PropertyName == nameof(CamContext.FocusValue)
            || e.PropertyName == nameof(CamContext.IsAutoFocus)
            || e.PropertyName == nameof(CamContext.AutoFocusMode)

            || e.PropertyName == nameof(CamContext.BrightnessValue)
            || e.PropertyName == nameof(CamContext.ContrastValue)
            || e.PropertyName == nameof(CamContext.GammaValue)
            || e.PropertyName == nameof(CamContext.HueValue)
            || e.PropertyName == nameof(CamContext.SaturationValue)
            || e.PropertyName == nameof(CamContext.SharpnessValue)

            || e.PropertyName == nameof(CamContext.PowerlineFrequency)
            || e.PropertyName == nameof(CamContext.AiStage)
            || e.PropertyName == nameof(CamContext.IsAiVoiceOn)
           )
        {
            MappingContextToConfig(CamContext, this);
            SetDataDirty();
        }
    }

    /// <summary>
    /// There are three outcomes. A missing file gives a new config with sync off and IsNewFile set.
    /// A readable file gives the deserialized config with sync on. Any failure, including a file
    /// whose JSON is null, gives a default config with sync on.
    /// </summary>
    public static CamConfig LoadFromFile(string configFile, CameraContext cameraContext, ICommonConfig commonConfig)
    {
        // The lock is held for the whole load, so a save to the same file cannot run at the same
        // time.
        lock (GetLocker(configFile))
        {
            try
            {
                if (!File.Exists(configFile))
                {
                    try
                    {
                        return new CamConfig
                        {
                            ConfigFile = configFile,
                            CommonConfig = commonConfig,
                            CamContext = cameraContext,
                            IsNewFile = true
                        };
                    }
                    catch (Exception e)
                    {
                        throw new Exception($"Cannot create camera config file {configFile}", e);
                    }
                }

                try
                {
                    var config = JsonSerializer.Deserialize<CamConfig>(File.ReadAllText(configFile),
                        DefaultJsonOptions);
                    config.ConfigFile = configFile;
                    config.CommonConfig = commonConfig;
                    config.CamContext = cameraContext;
                    // Sync starts with dirtyTime still at MinValue, so the first tick rewrites the
                    // file from the loaded values.
                    config.IsFileSyncEnabled = true;
                    return config;
                }
                catch (Exception e)
                {
                    throw new Exception($"Cannot load config file {configFile}", e);
                }
            }
            catch (Exception e)
            {
                Logger.Warn(e);
                // The fallback has sync on and dirtyTime at MinValue, so the first tick overwrites
                // the file. Its previous content is kept as .bak when it exists.
                return new CamConfig
                {
                    ConfigFile = configFile,
                    CommonConfig = commonConfig,
                    CamContext = cameraContext,
                    IsFileSyncEnabled = true
                };
            }
        }
    }

    public void CopyCameraStatus(CameraContext context)
    {
        // Clearing IsNewFile keeps Dispose from dropping the path, and enabling sync lets the
        // debounced save create or update the file.
        MappingContextToConfig(context, this);
        IsNewFile = false;
        SetDataDirty();
        IsFileSyncEnabled = true;
    }

    public override void Dispose()
    {
        // Unsubscribes first so no camera event can mark the object dirty during disposal.
        if (camContext != null)
        {
            camContext.PropertyChanged -= CamContext_PropertyChanged;
        }

        camContext = null;
        // A new config never confirmed through CopyCameraStatus loses its path, so the save in
        // BaseConfig.Dispose returns without creating a file.
        if (IsNewFile)
        {
            ConfigFile = null;
        }

        base.Dispose();
    }
}
