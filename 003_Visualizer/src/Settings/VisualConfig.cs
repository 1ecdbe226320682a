/*
 * Holds one file's image adjustments for a camera view (filter, scale and shift, rotation, tilt,
 * mirroring, enhance level) and moves them between JSON and a CamVisual. LoadFromFile returns
 * defaults when the file is missing or unreadable. Otherwise it deserializes the file and pushes
 * the values onto the visual through MappingConfigToVisual. MappingVisualToConfig copies the
 * visual's current state back. Pushing onto the visual is skipped when the common config's
 * IsConfigApply is false, though the values still load. The properties are plain auto-properties,
 * so assigning them raises no events and does not call SetDataDirty here.
 */
using BelreLix.Core;
using NLog;
using System.IO;
using System.Linq;
using System.Text.Json;
using Visualizer.Controls.CamVisual;
using Visualizer.Model;

namespace Visualizer.Settings
{
    /// <summary>
    /// 采集卡以摄像头配置文件命名并记录图像属性
    /// </summary>
    public class VisualConfig : BaseConfig
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 图像滤镜
        /// </summary>
        public FilterType Filter { get; set; }
        /// <summary>
        /// 缩放比例
        /// </summary>
        public double Scale { get; set; }
        /// <summary>
        /// 缩放x方向偏移
        /// </summary>
        public int ScaleShiftX { get; set; }
        /// <summary>
        /// 缩放y方向偏移
        /// </summary>
        public int ScaleShiftY { get; set; }
        /// <summary>
        /// 旋转度
        /// </summary>
        public int RotateDegree { get; set; }
        /// <summary>
        /// 3D倾斜x方向偏移
        /// </summary>
        public int TiltX { get; set; }
        /// <summary>
        /// 3D倾斜y方向偏移
        /// </summary>
        public int TiltY { get; set; }
        /// <summary>
        /// 水平翻转状态
        /// </summary>
        public bool IsImageMirrorHorizontal { get; set; }
        /// <summary>
        /// 垂直翻转状态
        /// </summary>
        public bool IsImageMirrorVertical { get; set; }
        /// <summary>
        /// 画面增强
        /// </summary>
        public double EnhanceLevel { get; set; }

        /// <summary>
        /// Only the existing-file path touches camVisual; a new config's defaults are not pushed to
        /// the visual. If applying fails, for example when FilterList has no None entry, the error
        /// is wrapped, caught and logged, and defaults replace the file's values.
        /// </summary>
        public static VisualConfig LoadFromFile(string configFile, CamVisual camVisual, ICommonConfig commonConfig)
        {
            lock (GetLocker(configFile))
            {
                try
                {
                    if (!File.Exists(configFile))
                    {
                        try
                        {
                            // Scale 1 means no zoom. EnhanceLevel is not listed, so it starts at
                            // 0.0. The same defaults are repeated in the fallback below and must
                            // be kept in step.
                            VisualConfig config = new VisualConfig
                            {
                                ConfigFile = configFile,
                                Scale = 1,
                                ScaleShiftX = 0,
                                ScaleShiftY = 0,
                                RotateDegree = 0,
                                TiltX = 0,
                                TiltY = 0,
                                Filter = FilterType.None,
                                IsImageMirrorVertical = false,
                                IsImageMirrorHorizontal = false
                            };
                            // Marked dirty because nothing is on disk yet; file sync is enabled as
                            // the last step.
                            config.SetDataDirty();
                            config.IsFileSyncEnabled = true;
                            return config;
                        }
                        catch (Exception ex)
                        {
                            throw new Exception($"Cannot create visual config file {configFile}", ex);
                        }
                    }
                    else
                    {
                        try
                        {
                            VisualConfig config = JsonSerializer.Deserialize<VisualConfig>(File.ReadAllText(configFile), DefaultJsonOptions);
                            config.ConfigFile = configFile;
                            // Runs before IsFileSyncEnabled is set, so values are pushed to the
                            // visual while sync is still off.
                            MappingConfigToVisual(camVisual, config, commonConfig);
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
                    // Any failure from either branch lands here, so the caller always receives a
                    // config holding the default values.
                    Logger.Warn(ex);
                    VisualConfig config = new VisualConfig
                    {
                        ConfigFile = configFile,
                        Scale = 1,
                        ScaleShiftX = 0,
                        ScaleShiftY = 0,
                        RotateDegree = 0,
                        TiltX = 0,
                        TiltY = 0,
                        Filter = FilterType.None,
                        IsImageMirrorVertical = false,
                        IsImageMirrorHorizontal = false
                    };
                    config.SetDataDirty();
                    config.IsFileSyncEnabled = true;
                    return config;
                }
            }
        }
        /// <summary>
        /// Takes the filter type from visual.Filter, while the reverse mapping writes
        /// visual.SelectedFilter. The values are copied as they are, with no change events.
        /// </summary>
        public static void MappingVisualToConfig(CamVisual visual, VisualConfig config)
        {
            config.Filter = visual.Filter.FilterType;
            config.Scale = visual.Adjuster.ImageScale;
            config.ScaleShiftX = visual.Adjuster.ImageScaleShiftX;
            config.ScaleShiftY = visual.Adjuster.ImageScaleShiftY;
            config.RotateDegree = visual.Adjuster.ImageRotateDegree;
            config.TiltX = visual.Adjuster.ImageTiltX;
            config.TiltY = visual.Adjuster.ImageTiltY;
            config.IsImageMirrorHorizontal = visual.Adjuster.IsImageMirrorHorizontal;
            config.IsImageMirrorVertical = visual.Adjuster.IsImageMirrorVertical;
            config.EnhanceLevel = visual.EnhanceLevel;
        }
        public static void MappingConfigToVisual(CamVisual visual, VisualConfig config, ICommonConfig commonConfig)
        {
            // With IsConfigApply off, the visual keeps its current settings and the loaded values
            // stay only in the config object.
            if (!commonConfig.IsConfigApply)
            {
                return;
            }
            // A stored filter that is no longer in FilterList falls back to None. The fallback is
            // evaluated eagerly, so FilterList must contain a None entry or this throws even when
            // the stored filter is found.
            visual.SelectedFilter = visual.FilterList.FirstOrDefault(f => f.FilterType == config.Filter,
                visual.FilterList.First(f => f.FilterType == FilterType.None));
            // Adjuster values are copied as stored, with no range checks, in the same field order
            // as MappingVisualToConfig.
            visual.Adjuster.ImageScale = config.Scale;
            visual.Adjuster.ImageScaleShiftX = config.ScaleShiftX;
            visual.Adjuster.ImageScaleShiftY = config.ScaleShiftY;
            visual.Adjuster.ImageRotateDegree = config.RotateDegree;
            visual.Adjuster.ImageTiltX = config.TiltX;
            visual.Adjuster.ImageTiltY = config.TiltY;
            visual.Adjuster.IsImageMirrorHorizontal = config.IsImageMirrorHorizontal;
            visual.Adjuster.IsImageMirrorVertical = config.IsImageMirrorVertical;
            visual.EnhanceLevel = config.EnhanceLevel;
        }
    }
}
