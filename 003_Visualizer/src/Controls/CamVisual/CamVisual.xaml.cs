/*
 * Drives one camera view: a set of static converters turns camera and view state (CamVisualMode,
 * focus status, zoom, tilt, access flags) into visibility, icons, text and sizes for the bound UI.
 * Property setters store state through SetField, and some setters also rebuild UI, such as the 3x3
 * grid lines or the flyout styles for each mode. The constructor installs an empty CameraContext,
 * binds the control to itself, builds the UI, selects the None filter and starts the regulator and
 * webcam-permission monitor. Stop undoes this in order: it cancels pending work, detaches the
 * stream observer, swaps in a fresh empty context and disables the adjuster, filter and freezer
 * stages.
 */
using System;
using BelreLix.Core;
using BelreLix.Core.CameraNet;
using BelreLix.BindingContext;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Media;
using Visualizer.Model;
using System.Windows.Input;
using BelreLix.ImageFlow.Flow;
using System.IO.Compression;
using System.Linq;
using System.Text.Json;
using Visualizer.Trace;
using System.Drawing;
using Windows.System;
using Microsoft.UI.Xaml.Data;
using Visualizer.Languages;
using Visualizer.Settings;
using System.Numerics;
using CommunityToolkit.Mvvm.Input;
using static BelreLix.ImageFlow.Flow.Adjuster;
using Windows.Security.Authorization.AppCapabilityAccess;
using Visualizer.Helpers;
using BelreLix.CaptureSession;
using BelreLix.ImageFlow;
using Microsoft.UI;
using Microsoft.UI.Composition;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml.Shapes;
using Uri = System.Uri;
using OpenCvSharp;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.Storage;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml.Media.Animation;
using Visualizer.Controls.Common;
using Windows.Graphics;
using Visualizer.Controls.Dialog;
using static System.Net.Mime.MediaTypeNames;
using Microsoft.UI.Xaml.Media.Imaging;
using NLog;

namespace Visualizer.Controls.CamVisual;

/// <summary>
/// CamVisual
/// </summary>
public sealed partial class CamVisual : BaseControl
{
    #region CamVisual
    #region Field
    /// <summary>
    /// CamVisual 顯示位置
    /// </summary>
    private CamVisualMode visualMode = CamVisualMode.Full;

    /// <summary>
    /// 是否顯示輔助線
    /// </summary>
    private bool isGridOn = false;

    /// <summary>
    /// 鏡頭loading中
    /// </summary>
    private bool isLoading = true;

    /// <summary>
    /// exposure compensation value convert to slider
    /// </summary>
    private IValueConverter exposureCompensationValueConverter = null;

    /// <summary>
    /// 已選定的鏡頭的 context
    /// </summary>
    private CameraContext cameraContext = null;
    #endregion

    #region Dependency Properties
    /// <summary>
    /// Identifies the <see cref="VisualIndex"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty VisualIndexProperty = DependencyProperty.Register(
        nameof(VisualIndex), typeof(int), typeof(CamVisual), new PropertyMetadata(0, (d, e) =>
        {
            // Ignores any sender that is not a CamVisual and any value that is not an int.
            if (d is not CamVisual v || e.NewValue is not int idx)
            {
                return;
            }
            // Index 0 always gets a fixed dark slate blue border; any other index, e.g. 1 or 2,
            // takes the app's highlight color as it is when the index changes, so a later
            // highlight change shows only after the index is set again.
            v.BorderColor = idx switch
            {
                0 => Microsoft.UI.Colors.DarkSlateBlue,
                _ => ColorConverter.GetColor(((App)App.Current).HighLightColorType)
            };
        }));

    /// <summary>
    /// Setting this recolors the border through the property callback above.
    /// </summary>
    public int VisualIndex
    {
        get => (int)GetValue(VisualIndexProperty);
        set => SetValue(VisualIndexProperty, value);
    }

    /// <summary>
    /// Identifies the <see cref="ControlVisibility"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty ControlVisibilityProperty = DependencyProperty.Register(
        nameof(ControlVisibility), typeof(Visibility), typeof(CamVisual), new PropertyMetadata(Visibility.Visible));

    /// <summary>
    /// Used as an input by GetCameraMenuVisibility and GetImageMenuVisibility.
    /// </summary>
    public Visibility ControlVisibility
    {
        get => (Visibility)GetValue(ControlVisibilityProperty);
        set => SetValue(ControlVisibilityProperty, value);
    }
    #endregion

    #region Public Callbacks
    /// <summary>
    /// 設定 Engineer Hot Key 啓動與否
    /// </summary>
    public Action<bool> SetHotKeyEnabled { get; set; }
    #endregion

    #region Converter
    /// <summary>
    /// Passes the outer visibility through unchanged, so the camera menu follows ControlVisibility
    /// in every mode, Pip included.
    /// </summary>
    public static Visibility GetCameraMenuVisibility(Visibility controlVisibility)
    {
        return controlVisibility;
    }

    /// <summary>
    /// Visibility converter for the image-operation menu
    /// (zoom / rotate / keystone / freeze / …).
    /// </summary>
    /// <param name="controlVisibility">Outer control visibility.</param>
    /// <param name="visualMode">
    /// Current <see cref="CamVisualMode"/>; the image menu is not shown in Pip mode.
    /// </param>
    public static Visibility GetImageMenuVisibility(
        Visibility controlVisibility,
        CamVisualMode visualMode)
    {
        // Hidden when the controls are collapsed or in Pip mode.
        if (controlVisibility == Visibility.Collapsed || visualMode == CamVisualMode.Pip)
        {
            return Visibility.Collapsed;
        }

        return Visibility.Visible;
    }

    /// <summary>
    /// Returns false without a context, and for non-Dormetro cameras regardless of isEnabled.
    /// </summary>
    public static bool Get3AAreaEnabled(CameraContext? context, bool isEnabled)
    {
        if (context == null)
        {
            return false;
        }

        // non-Dormetro camera cannot detect object feature
        if (CamerasManager.IsNonDormetroCamera(context.Camera))
        {
            return false;
        }

        // Reached only with a context whose camera is not a non-Dormetro camera, so the caller's
        // flag decides.
        return isEnabled;
    }

    public static Visibility GetZoomerMapVisibility(double zoomRatio, CamVisualMode currVisualMode,
        BaseControl baseControl)
    {
        // A NaN or infinite ratio hides the map rather than passing an invalid ratio on.
        if (double.IsNaN(zoomRatio) || double.IsInfinity(zoomRatio))
        {
            return Visibility.Collapsed;
        }

        // A ratio of exactly 1 means no zoom, so the map shows only above 1, e.g. 1.5.
        if (zoomRatio <= 1)
        {
            return Visibility.Collapsed;
        }

        // display type is pip
        if (currVisualMode == CamVisualMode.Pip)
        {
            return Visibility.Collapsed;
        }

        // 進入 RePaintZoomerMap 後先設定為可視
        if (baseControl is CamVisual camVisual)
        {
            // Along with computing visibility, this converter repaints the zoomer map with
            // arguments 0, 0 every time it is evaluated for a visible result.
            camVisual.RePaintZoomerMap(0, 0);
        }

        return Visibility.Visible;
    }

    /// <summary>
    /// The bar needs both engineer mode and a non-Pip mode; failing either hides it.
    /// </summary>
    public static Visibility GetEngineerBarVisibility(bool isEngineerMode, CamVisualMode currVisualMode)
    {
        if (!isEngineerMode)
        {
            return Visibility.Collapsed;
        }

        // display type is pip => hidden engineer bar
        if (currVisualMode == CamVisualMode.Pip)
        {
            return Visibility.Collapsed;
        }

        return Visibility.Visible;
    }

    public static double GetItemDisableOpacity(bool isEnabled)
    {
        // Disabled items stay in the layout at half opacity instead of being collapsed.
        return isEnabled ? 1.0 : 0.5;
    }

    public static SvgImageSource GetGridIcon(bool isGridOn)
    {
        return isGridOn ? GridOnImage : GridOffImage;
    }

    public static SvgImageSource GetFreezerIcon(bool isFreeze)
    {
        return isFreeze ? FreezeOnImage : FreezeOffImage;
    }

    public static SvgImageSource GetZoomerIcon(double zoomScale)
    {
        // Any scale at or below 1 counts as not zoomed; 1.2 shows the on icon.
        return zoomScale <= 1 ? ZoomOffImage : ZoomOnImage;
    }

    public static SvgImageSource GetRotatorIcon(int rotateDegree)
    {
        return rotateDegree == 0 ? RotateOffImage : RotateOnImage;
    }

    public static SvgImageSource GetKeystoneIcon(int tiltX, int tiltY)
    {
        // Either tilt being nonzero, e.g. tiltX 0 and tiltY 3, marks keystone as active.
        return tiltX == 0 && tiltY == 0 ? KeystoneOffImage : KeystoneOnImage;
    }

    public static SvgImageSource GetEnhanceIcon(double enhanceLevel)
    {
        // A level of 0 or below shows the off icon.
        return enhanceLevel <= 0 ? EnhanceOffImage : EnhanceOnImage;
    }

    public static SvgImageSource GetVMirrorIcon(bool isMirror)
    {
        return isMirror ? VMirrorOnImage : VMirrorOffImage;
    }

    public static SvgImageSource GetHMirrorIcon(bool isMirror)
    {
        return isMirror ? HMirrorOnImage : HMirrorOffImage;
    }

    public static bool GetDoFocusEnabled(CameraContext? context)
    {
        // Focus is allowed when a camera exists and it is either the DMAX content type or the
        // context reports focus ability; a null context or null camera disables it.
        if (context?.Camera == null ||
            (context.Camera.CamType != IcCameraType.CAM_TYPE_DMAX_CONTENT && !context.HasFocusAbility))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// get focus icon
    /// </summary>
    /// <param name="context"></param>
    /// <param name="focusState"></param>
    /// <returns></returns>
    public static SvgImageSource GetFocusIcon(CameraContext? context, CameraContext.FocusStatus focusState)
    {
        if (!GetDoFocusEnabled(context))
        {
            // A disabled focus shows its own icon whatever focusState is.
            return FocusDisableImage;
        }

        // Only Focusing gets the active icon; Focused and every other state share the off icon.
        return focusState switch
        {
            CameraContext.FocusStatus.Focusing => FocusOnImage,
            CameraContext.FocusStatus.Focused => FocusOffImage,
            _ => FocusOffImage
        };
    }

    public static string GetInnerCameraText(string innerCamType)
    {
        // Lowercasing and removing spaces lets "Ultra Wide" and "ultrawide" match the same case; a
        // null string throws here.
        innerCamType = innerCamType.ToLower().Replace(" ", "");
        // The locale is fetched before the switch, so a missing App or locale throws
        // InvalidCastException even for the degree cases that do not use it.
        var lang = (App.Current as App)?.GetAppLocale() ?? throw new InvalidCastException("Empty Locale from App");
        // Field-of-view types get fixed degree labels; unknown types give an empty string.
        return innerCamType switch
        {
            "cam_fov_80" => "80°",
            "cam_fov_120" => "120°",
            "normal" => lang.InnerCamNormal,
            "front" => lang.InnerCamFront,
            "ultrawide" => lang.InnerCamUltraWide,
            "telephoto" => lang.InnerCamTelephoto,
            _ => "",
        };
    }

    public static SvgImageSource? GetInnerCameraIcon(string innerCamType)
    {
        // Uses the same normalization as GetInnerCameraText, so text and icon resolve the same
        // type; unknown types return null and no icon is shown.
        innerCamType = innerCamType.ToLower().Replace(" ", "");
        return innerCamType switch
        {
            "cam_fov_80" => SvgFov80,
            "cam_fov_120" => SvgFov120,
            "normal" => SvgIDocCamNormal,
            "front" => SvgIDocCamFront,
            "ultrawide" => SvgIDocCamUltraWide,
            "telephoto" => SvgIDocCamTelephoto,
            _ => null,
        };
    }

    /// <summary>
    /// get stroke line visibility
    /// </summary>
    /// <param name="visualMode"></param>
    /// <returns></returns>
    public static Visibility GetLineGridVisibility(CamVisualMode visualMode)
    {
        // Only Pip hides the grid container; in other modes it is visible but holds cells only
        // while the grid is on.
        if (visualMode == CamVisualMode.Pip)
        {
            return Visibility.Collapsed;
        }

        return Visibility.Visible;
    }

    public static Visibility GetCenterAnimate(
        AnimatedVisualPlayer player,
        CamVisualMode visualMode,
        bool isLoading,
        CameraContext.FocusStatus focusState)
    {
        // If any of the three Lottie animations is not loaded, the player is hidden without
        // stopping it or touching its current source.
        if (LottiesHelper.AniLoading == null
            || LottiesHelper.AniFocusDone == null
            || LottiesHelper.AniFocusing == null)
        {
            return Visibility.Collapsed;
        }

        // Stop the player and clear its source first, so the previous Lottie animation is released.
        player.Stop();
        player.Source = null;

        // Loading takes priority over focus state and plays in every mode, Pip included.
        if (isLoading)
        {
            player.Source = LottiesHelper.AniLoading;
            // Loops the whole animation from progress 0 to 1; the task is not awaited, so the
            // converter returns at once.
            player.PlayAsync(0, 1, true);
            return Visibility.Visible;
        }

        // Focus animations are suppressed in Pip mode.
        if (visualMode != CamVisualMode.Pip)
        {
            switch (focusState)
            {
                case CameraContext.FocusStatus.Focusing:
                    player.Source = LottiesHelper.AniFocusing;
                    player.PlayAsync(0, 1, true);
                    return Visibility.Visible;

                case CameraContext.FocusStatus.Focused:
                    player.Source = LottiesHelper.AniFocusDone;
                    // The focus-done animation plays once instead of looping.
                    player.PlayAsync(0, 1, false);
                    return Visibility.Visible;

                default:
                    break;
            }
        }

        // Reached when not loading and either in Pip or in a state other than Focusing or Focused;
        // the player is left stopped with no source.
        return Visibility.Collapsed;
    }

    public static Visibility GetCameraHintVisibility(Visibility accessDeniedVisibility, Visibility noImageVisibility,
        Visibility displayStoppedVisibility)
    {
        // Any one of the three conditions shows the hint.
        if (accessDeniedVisibility == Visibility.Visible
            || noImageVisibility == Visibility.Visible
            || displayStoppedVisibility == Visibility.Visible)
        {
            return Visibility.Visible;
        }

        return Visibility.Collapsed;
    }

    public static string GetCameraHintText(Visibility accessDeniedVisibility, Visibility displayStoppedVisibility,
        string accessDeniedText, string noImageText, string displayStoppedText)
    {
        // Priority is display stopped, then access denied, then no image; e.g. denied and stopped
        // both visible gives the stopped text. No-image visibility is not an input because it is
        // the fallback.
        if (displayStoppedVisibility == Visibility.Visible)
        {
            return displayStoppedText;
        }

        if (accessDeniedVisibility == Visibility.Visible)
        {
            return accessDeniedText;
        }

        return noImageText;
    }

    public static Visibility GetCameraHintSettingButtonVisibility(Visibility accessDeniedVisibility,
        Visibility displayStoppedVisibility)
    {
        // The settings button appears only for denied access that is not masked by a stopped
        // display, matching the text priority in GetCameraHintText.
        if (accessDeniedVisibility == Visibility.Visible && displayStoppedVisibility != Visibility.Visible)
        {
            return Visibility.Visible;
        }

        return Visibility.Collapsed;
    }

    public static bool GetGridToggleEnabled(CamVisualMode visualMode)
    {
        // Disabled in Pip, the same mode in which GetLineGridVisibility hides the grid.
        return visualMode != CamVisualMode.Pip;
    }

    public static int GetZoomerMaxHeight(CamVisualMode mode)
    {
        // Full allows 80, the side modes 64, and Pip and unknown modes 0.
        return mode switch
        {
            CamVisualMode.Full => 80,
            CamVisualMode.Left => 64,
            CamVisualMode.Right => 64,
            CamVisualMode.Pip => 0,
            _ => 0,
        };
    }

    public static HorizontalAlignment GetZoomerHorizontalAlignment(CamVisualMode mode)
    {
        // With the vertical converter below, side modes center the zoomer at the bottom, and Full,
        // Pip and unknown modes put it at the top right.
        return mode switch
        {
            CamVisualMode.Left => HorizontalAlignment.Center,
            CamVisualMode.Right => HorizontalAlignment.Center,
            _ => HorizontalAlignment.Right,
        };
    }

    public static VerticalAlignment GetZoomerVerticalAlignment(CamVisualMode mode)
    {
        return mode switch
        {
            CamVisualMode.Left => VerticalAlignment.Bottom,
            CamVisualMode.Right => VerticalAlignment.Bottom,
            _ => VerticalAlignment.Top,
        };
    }

    public static string GetZoomScaleText(double scale)
    {
        // Rounds to one decimal and always prints one digit: 1.26 gives "1.3X" and 2 gives "2.0X".
        return $"{Math.Round(scale, 1):0.0}X";
    }

    public static int GetMaxZoomScaleByCamera(CameraContext context)
    {
        // Network cameras return 6 before their CamType is checked.
        if (context.Camera is IcNetCamera)
        {
            return 6;
        }

        // Only the listed type values map to 100 or 6; every other type gets 32.
        switch (context.Camera.CamType)
        {
            case (IcCameraType)6:
            case (IcCameraType)15:
            case (IcCameraType)19:
            case (IcCameraType)22:
            case (IcCameraType)23:
                return 100;

            case (IcCameraType)2:
            case (IcCameraType)4:
            case (IcCameraType)5:
            case IcCameraType.CAM_TYPE_DMAX_CONTENT:
            case (IcCameraType)25:
                return 6;

            default:
                return 32;
        }
    }

    public static string GetRotateDegreeText(double degree)
    {
        // The "0" format rounds to whole degrees, e.g. 89.6 gives "90°".
        return $"{degree:0}°";
    }
    #endregion
    
    #region Property Changed
    public bool IsLoading
    {
        get => isLoading;
        set => SetField(ref isLoading, value);
    }

    public IValueConverter ExposureCompensationValueConverter
    {
        get => exposureCompensationValueConverter;
        set => SetField(ref exposureCompensationValueConverter, value);
    }

    /// <summary>
    /// 是否顯示輔助線
    /// </summary>
    public bool IsGridOn
    {
        get => isGridOn;
        set
        {
            // A false result from SetField is treated as no change, which matters here: each call
            // to SetGridLine(true) adds another three rows and columns.
            if (!SetField(ref isGridOn, value))
            {
                return;
            }

            // Passes the stored field, which now holds the new value.
            SetGridLine(isGridOn);
        }
    }

    /// <summary>
    /// CamVisual 真正顯示的格式
    /// </summary>
    public CamVisualMode VisualMode
    {
        get => visualMode;
        set
        {
            if (!SetField(ref visualMode, value))
            {
                return;
            }

            // Right and Pip use the left presenter style, Full and Left the right one, and any
            // other value the common style; a missing resource gives null.
            Style tarStyle = value switch
            {
                CamVisualMode.Full => Resources["CommonRightFlyoutPresenterStyle"] as Style,
                CamVisualMode.Right => Resources["CommonLeftFlyoutPresenterStyle"] as Style,
                CamVisualMode.Left => Resources["CommonRightFlyoutPresenterStyle"] as Style,
                CamVisualMode.Pip => Resources["CommonLeftFlyoutPresenterStyle"] as Style,
                _ => Resources["CommonFlyoutPresenterStyle"] as Style,
            };

            // Both menu stacks are searched on every mode change so every button flyout in the
            // main and image-operator menus gets the same style.
            XmlHelpers.FindAllButtonFlyout(MainMenuStack).ToList().ForEach(f => { f.FlyoutPresenterStyle = tarStyle; });
            XmlHelpers.FindAllButtonFlyout(ImageOperatorMenuStack).ToList().ForEach(f =>
            {
                f.FlyoutPresenterStyle = tarStyle;
            });

            // 因為設定項目是由右向左排列，並且是置中對其故須依據螢幕大小設定中心點
            // Convert：將 ICamVisualMode 枚舉值轉換為 Point
            MainMenu.RenderTransformOrigin = value == CamVisualMode.Pip ? new Windows.Foundation.Point(1, 0) : new Windows.Foundation.Point(0.5, 0.5);
        }
    }
    #endregion

    #region Grid Line
    private void SetGridLine(bool isOn)
    {
        if (isOn)
        {
            // Three rows and three columns form a 3x3 rule-of-thirds grid.
            for (var i = 0; i < 3; i++)
            {
                LineGrid.ColumnDefinitions.Add(new ColumnDefinition());
                LineGrid.RowDefinitions.Add(new RowDefinition());
            }

            for (var row = 0; row < LineGrid.RowDefinitions.Count; row++)
            {
                for (var col = 0; col < LineGrid.ColumnDefinitions.Count; col++)
                {
                    // Each cell gets its own dashed white rectangle, and neighbouring edges
                    // overlap to draw the grid lines.
                    var rect = new Microsoft.UI.Xaml.Shapes.Rectangle
                    {
                        StrokeThickness = 1,
                        Stroke = new SolidColorBrush(Microsoft.UI.Colors.White),
                        StrokeDashArray = new DoubleCollection { 0.25, 3 }
                    };
                    LineGrid.Children.Add(rect);
                    Grid.SetRow(rect, row);
                    Grid.SetColumn(rect, col);
                }
            }

            return;
        }

        // Turning off removes the rectangles first, then the definitions; the definitions are
        // copied to lists so the live collections are not changed while they are being enumerated.
        LineGrid.Children.Clear();
        var columns = LineGrid.ColumnDefinitions.ToList();
        var rows = LineGrid.RowDefinitions.ToList();
        columns.ForEach(c => LineGrid.ColumnDefinitions.Remove(c));
        rows.ForEach(r => LineGrid.RowDefinitions.Remove(r));
    }
    #endregion

    #region Constructor
    public CamVisual()
    {
        try
        {
            // An empty context with no camera is in place before InitializeComponent, so anything
            // bound during load reads a non-null CameraContext.
            CameraContext = new CameraContext(null, UiSyncContext);
            DataContext = this;// for general purpose binding context
            InitializeComponent();
            // Selection starts at the None filter; if the list has no such entry, SelectedFilter
            // is null.
            FilterList = FilterModel.GetFilterModelBinding();
            SelectedFilter = FilterList.FirstOrDefault(f => f.FilterType == FilterType.None);
            InitRegulator();
            // Started last, after InitializeComponent has created the elements that its visibility
            // properties drive.
            InitCameraAccessMonitor();
        }
        catch (Exception ex)
        {
            // Tracer is null-checked, the failure is also logged as fatal, and the exception is
            // rethrown so construction still fails.
            Tracer?.TrackException(ex);
            LogManager.GetCurrentClassLogger().Fatal(ex);
            throw;
        }
    }
    #endregion
    #endregion

    #region UI event handler
    private void EvDecButton_OnClick(object sender, RoutedEventArgs e)
    {
        // Each button handler only delegates to its step method, so clicks share the same path as
        // any other caller of these methods.
        EvDec();
    }

    private void EvIncButton_OnClick(object sender, RoutedEventArgs e)
    {
        EvInc();
    }

    private void WbDecButton_OnClick(object sender, RoutedEventArgs e)
    {
        WbDec();
    }

    private void WbIncButton_OnClick(object sender, RoutedEventArgs e)
    {
        WbInc();
    }

    private void FocusDecButton_OnClick(object sender, RoutedEventArgs e)
    {
        FocusDec();
    }

    private void FocusIncButton_OnClick(object sender, RoutedEventArgs e)
    {
        FocusInc();
    }
    #endregion

    #region CameraAccessMonitor
    private Visibility cameraAccessDeniedVisibility = Visibility.Collapsed;
    private Visibility cameraAccessRestartHintVisibility = Visibility.Collapsed;

    /// <summary>
    /// Only current camera access denied and display a camera hint.
    /// </summary>
    public Visibility CameraAccessDeniedVisibility
    {
        get => cameraAccessDeniedVisibility;
        // The setter is private, so only this class changes the value, and SetField notifies the
        // bound hint converters.
        private set => SetField(ref cameraAccessDeniedVisibility, value);
    }
    /// <summary>
    /// Display a space first, after re-launch, it will show the hint prompt.
    /// </summary>
    public Visibility CameraAccessRestartHintVisibility
    {
        get => cameraAccessRestartHintVisibility;
        private set => SetField(ref cameraAccessRestartHintVisibility, value);
    }

    /// <summary>
    /// Initialize the camera access monitor:
    /// subscribe to <see cref="AppCapability.AccessChanged"/> so that as soon as
    /// the user toggles the webcam permission in Windows Settings, the hint is
    /// re-evaluated.
    /// </summary>
    private void InitCameraAccessMonitor()
    {
        try
        {
            // Tracks the webcam capability; AccessChanged fires when the user changes the
            // permission.
            webcamCapability = AppCapability.Create("webcam");
            webcamCapability.AccessChanged += WebcamCapability_AccessChanged;
            // Evaluated once at start, since AccessChanged reports only later changes.
            UpdateCameraAccessDeniedVisibility();
        }
        catch (Exception ex)
        {
            Logger.Warn(ex, "Create webcam AppCapability failed, treat camera access as not denied");
            // The access-denied hint keeps whatever value it last had, Collapsed by default, and
            // no further permission changes are tracked.
            webcamCapability = null;
        }
    }
    #endregion
    /// <summary>
    /// Stops the visual in order: pending work is cancelled first so blocking tasks end before
    /// their context is disposed, then the manager callback, pending context and timers are cleared
    /// before the stream is detached.
    /// </summary>
    public void Stop()
    {
        // cancel all blocking task on ICamVisual
        dealCameraCts?.Cancel();

        if (managerContext != null)
        {
            // Clearing the callback stops the manager from pushing camera changes into a stopped
            // visual.
            managerContext.CameraChangeAction = null;
        }

        ReleasePendingCameraContext();
        CancelAeRelock();
        CancelFirstFrameWatch();
        if (CameraContext != null)
        {
            // Unregistering uses the current camera before the context is replaced, because the
            // new empty context carries no camera.
            StreamProxy.SharedProxy.UnRegisterStreamObserver(CameraContext.Camera, ReceiveFrame);
            CameraContext.Dispose();
            // An empty context replaces the disposed one instead of null, so later code and
            // bindings keep a non-null CameraContext, as they have after construction.
            CameraContext = new CameraContext(null, UiSyncContext);
            // The configs are disposed and nulled only when a context exists.
            camConfig?.Dispose();
            camConfig = null;
            visualConfig?.Dispose();
            visualConfig = null;
        }

        // The adjuster, filter and freezer stages are disabled even when no context was present.
        adjuster.IsEnabled = false;
        filter.IsEnabled = false;
        freezer.IsEnabled = false;

        Logger.Info("Stop CamVisual Completed");
    }
}
