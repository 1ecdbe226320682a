/*
 * Holds a snapshot of one camera view's live state for display through property-change
 * notifications: source name, format, resolution, frame rates, exposure, white balance, focus and
 * image adjustments. It reads nothing by itself. Each Update call pulls current values from the
 * CamVisual given at construction and assigns them through SetField, so only values that changed
 * raise PropertyChanged. It has its own INotifyPropertyChanged code instead of deriving from
 * BaseModel, so creating one does not look up the service provider or Localization.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Visualizer.Controls.CamVisual;
using Visualizer.Helpers;

namespace Visualizer.Model;

public class CamRealtimeInfo : INotifyPropertyChanged
{
    #region On UI Update Property

    private string name;
        
    /// <summary>
    /// The setters are public, but the next Update overwrites whatever was written with values read
    /// from camVisual.
    /// </summary>
    public string Name
    {
        get => name;
        set => SetField(ref name, value);
    }

    private int width;

    /// <summary>
    ///     影像來源寬度
    /// </summary>
    public int Width
    {
        get => width;
        set => SetField(ref width, value);
    }

    private int height;

    /// <summary>
    ///     影像來源高度
    /// </summary>
    public int Height
    {
        get => height;
        set => SetField(ref height, value);
    }

    private double formatFps;

    /// <summary>
    ///     裝置來源 FPS
    /// </summary>
    public double FormatFps
    {
        get => formatFps;
        set => SetField(ref formatFps, value);
    }

    private double fps;

    /// <summary>
    ///     實際處理影像 FPS
    /// </summary>
    public double Fps
    {
        get => fps;
        set => SetField(ref fps, value);
    }

    private string mediaType;

    public string MediaType
    {
        get => mediaType;
        set => SetField(ref mediaType, value);
    }

    private int exposureCompensation;
    public int ExposureCompensation
    {
        get => exposureCompensation;
        set => SetField(ref exposureCompensation, value);
    }

    private bool isAutoExposure;
    public bool IsAutoExposure
    {
        get => isAutoExposure;
        set => SetField(ref isAutoExposure, value);
    }

    private bool isExposureCompensationAvailed;
    public bool IsExposureCompensationAvailed
    {
        get => isExposureCompensationAvailed;
        set => SetField(ref isExposureCompensationAvailed, value);
    }

    private int whiteBalance;
    public int WhiteBalance
    {
        get => whiteBalance;
        set => SetField(ref whiteBalance, value);
    }

    private bool isAutoWhiteBalance;
    public bool IsAutoWhiteBalance
    {
        get => isAutoWhiteBalance;
        set => SetField(ref isAutoWhiteBalance, value);
    }

    private bool isWhiteBalanceAvailed;
    public bool IsWhiteBalanceAvailed
    {
        get => isWhiteBalanceAvailed;
        set => SetField(ref isWhiteBalanceAvailed, value);
    }

    private int focus;
    public int Focus
    {
        get => focus;
        set => SetField(ref focus, value);
    }

    private bool isAutoFocus;
    public bool IsAutoFocus
    {
        get => isAutoFocus;
        set => SetField(ref isAutoFocus, value);
    }

    private BelreLix.Core.AutoFocusMode focusMode;
    public BelreLix.Core.AutoFocusMode FocusMode
    {
        get => focusMode;
        set => SetField(ref focusMode, value);
    }

    private bool isFocusAvailed;
    public bool IsFocusAvailed
    {
        get => isFocusAvailed;
        set => SetField(ref isFocusAvailed, value);
    }

        
    #region Adjustment

    private double scale;
    public double Scale
    {
        get => scale;
        set => SetField(ref scale, value);
    }

    private int rotate;
    public int Rotate
    {
        get => rotate;
        set => SetField(ref rotate, value);
    }

    /// <summary>
    /// SetField compares filters by reference, because neither FilterModel nor its bases override
    /// Equals. A different instance for the same filter therefore still raises PropertyChanged.
    /// </summary>
    private FilterModel filter;
    public FilterModel Filter
    {
        get => filter;
        set => SetField(ref filter, value);
    }
    #endregion

    #endregion

    /*
     * UI Property 可能在各執行續中被更新, 更新指令可能在任意時間排入 UI 執行緒, 
     * UIO 的處理程序可能在只是重繪的情況下, 還正在讀取屬性, 導致不能快速響應其他更新狀態資訊的指令
     * 
     * 有個解決辦法是只能建立區域變數到 UIO 處理程序內容, 但是會一直建立區域變數造成效能影響
     * 
     * 故不使用雙向綁定讀取屬性, 手動進行一次屬性更新
     */
    private readonly CamVisual camVisual;

    /// <summary>
    /// Only stores the reference; every property keeps its default (null, 0 or false) until the
    /// first Update.
    /// </summary>
    public CamRealtimeInfo(CamVisual camVisual) 
    {
        this.camVisual = camVisual;
    }
        
    /// <summary>
    /// Call this whenever the display should refresh. PropertyChanged is raised synchronously on
    /// the calling thread, once for each property whose value differs. camVisual, its CameraContext
    /// and the Camera are dereferenced without a check, so all must be non-null.
    /// </summary>
    public void Update()
    {
        Name = camVisual.CameraContext.Camera.InstanceName ?? "";
        // With no selected format, MediaType is an empty string and FormatFps below is 0.
        // Otherwise the media type is upper-cased, so mjpg shows as MJPG.
        MediaType = camVisual.CameraContext.SelectedFormat?.MediaType.ToUpper() ?? "";
        Width = camVisual.CameraContext.ImageWidth;
        Height = camVisual.CameraContext.ImageHeight;
        FormatFps = camVisual.CameraContext.SelectedFormat?.Fps ?? 0;
        Fps = camVisual.CameraContext.Fps;
            
        // Exposure goes through CameraContextHelper rather than being read directly, so the shown
        // value is the helper's normalized form.
        ExposureCompensation = CameraContextHelper.GetNormalizeExposureCompensation(camVisual.CameraContext);
        IsAutoExposure = camVisual.CameraContext.IsAutoExposure;
        IsExposureCompensationAvailed = camVisual.CameraContext.HasExposureCompensationAbility;

        WhiteBalance = camVisual.CameraContext.WhiteBalanceValue;
        IsAutoWhiteBalance = camVisual.CameraContext.IsAutoWhiteBalance;
        IsWhiteBalanceAvailed = camVisual.CameraContext.HasWhiteBalanceAbility;

        Focus = camVisual.CameraContext.FocusValue;
        IsAutoFocus = camVisual.CameraContext.IsAutoFocus;
        FocusMode = camVisual.CameraContext.AutoFocusMode;
        IsFocusAvailed = camVisual.CameraContext.HasFocusAbility;

        // Scale and rotation come from the view's Adjuster, not from the camera context.
        Scale = camVisual.Adjuster.ImageScale;
        Rotate = camVisual.Adjuster.ImageRotateDegree;
        Filter = camVisual.SelectedFilter;
    }
        
        
    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Same contract as BaseModel.SetField: it returns false and raises nothing when the default
    /// EqualityComparer finds the values equal.
    /// </summary>
    protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
    {
        if (EqualityComparer<T>.Default.Equals(field, value)) return false;
        field = value;
        OnPropertyChanged(propertyName);
        return true;
    }
}
