/*
 * MainControl is the main camera-view control: it exposes bindable display state, runs a fixed
 * startup sequence, and holds the per-feature state for barcode, document scan, drawing,
 * magnifier, picture-in-picture and image-flow work. Each bindable property stores its value
 * through SetField, and some setters also persist the value to Config or apply it to the host
 * window. The constructor runs the synchronous initializers in a fixed order and subscribes to
 * Loaded last. OnLoaded then restores display settings, loads Lottie sources, sets up camera
 * contexts, starts camera monitoring and activates the first camera, checking isStopRequested
 * after every await. The window-ratio methods turn WindowRatioMode and the image resolution into a
 * minimum window size and an aspect ratio.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Threading;
using System.Threading.Tasks;
using BelreLix.BindingContext;
using BelreLix.Core;
using BelreLix.ImageFlow;
using BelreLix.ImageFlow.Flow;
using BelreLix.ImageFlow.Gpu;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.WinUI.Animations;
using CommunityToolkit.WinUI.Controls;
using CommunityToolkit.WinUI.Lottie;
using ComputeSharp;
using Microsoft.Graphics.Canvas;
using Microsoft.Graphics.Canvas.Geometry;
using Microsoft.UI;
using Microsoft.UI.Composition;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Hosting;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.UI.Xaml.Shapes;
using NLog;
using OpenCvSharp;
using Visualizer.Controls;
using Visualizer.Controls.AppWidget;
using Visualizer.Controls.Brush;
using Visualizer.Controls.Common;
using Visualizer.Controls.CustomControl;
using Visualizer.Controls.Dialog;
using Visualizer.Helpers;
using Visualizer.Model;
using WinAppTools.HotKey.WindowKey;
using WinAppTools.Window;
using Rectangle = System.Drawing.Rectangle;

namespace Visualizer
{
    public sealed partial class MainControl : BaseControl
    {
        /// <summary>
        /// Zero or negative means the resolution is not known yet; the ByResolution paths check
        /// this before using it as a divisor.
        /// </summary>
        private int mainImageWidth;
        public int MainImageWidth
        {
            get => mainImageWidth;
            set => SetField(ref mainImageWidth, value);
        }

        private int mainImageHeight;
        public int MainImageHeight
        {
            get => mainImageHeight;
            set => SetField(ref mainImageHeight, value);
        }

        private int mainImageFps;
        public int MainImageFps
        {
            get => mainImageFps;
            set => SetField(ref mainImageFps, value);
        }

        private bool isFixMainImageSizeRequired;
        public bool IsFixMainImageSizeRequired
        {
            get => isFixMainImageSizeRequired;
            set => SetField(ref isFixMainImageSizeRequired, value);
        }

        private Visibility controlVisibility;
        public Visibility ControlVisibility
        {
            get => controlVisibility;
            set => SetField(ref controlVisibility, value);
        }

        /// <summary>
        /// Starts collapsed, unlike ControlVisibility, which starts at the enum default.
        /// </summary>
        private Visibility functionBarVisibility=Visibility.Collapsed;
        public Visibility FunctionBarVisibility
        {
            get => functionBarVisibility;
            set => SetField(ref functionBarVisibility, value);
        }
        public MainWindow HostWindow { get; set; }
        public override MainControl HostMainControl => this;

        /// <summary>
        /// Checked after every await in OnLoaded and at the top of AskStopByWindowAsync, so once it
        /// is set the remaining startup steps are abandoned and no second stop prompt is shown.
        /// </summary>
        private bool isStopRequested;
        /// <summary>
        /// Holds the thread-pool task running StartMonitor so that OnLoaded can await it and catch
        /// its exceptions.
        /// </summary>
        private Task? startMonitorTask;

        /// <summary>
        /// The initializers run in a fixed order, and Loaded is subscribed only after all of them
        /// succeed. Any exception is reported to Tracer, logged as Fatal and rethrown, so
        /// construction fails instead of leaving a half-built control.
        /// </summary>
        public MainControl()
        {
            try
            {
                Logger.Info("MainControl Ctor Start");
                InitializeComponent();
                Logger.Info("MainControl InitializeComponent Done");
                InitImageFlowGraph();
                Logger.Info("MainControl InitImageFlowGraph Done");
                InitAppWidget();
                InitGlobalTools();
                InitDocScanCanvas();
                Logger.Info("MainControl Init Other Controls Done");
                InitCamVisual();
                Logger.Info("MainControl InitCamVisual Done");
                InitMouseTracker();
                InitSplitDivider();
                InitPipFrame();
                InitBackgroundTimer();
                Loaded += OnLoaded;
                Logger.Info("MainControl Ctor End");
            }
            catch (Exception ex)
            {
                Tracer?.TrackException(ex, false, null, null);
                LogManager.GetCurrentClassLogger().Log(NLog.LogLevel.Fatal, ex);
                throw;
            }
        }

        /// <summary>
        /// This is an async void event handler, so the whole body sits in a try block; an exception
        /// escaping here could not be observed by any caller. On any failure the error is tracked,
        /// logged as Fatal, and the host window is asked to close.
        /// </summary>
        private async void OnLoaded(object sender, RoutedEventArgs e)
        {
            Logger.Info("MainControl Loaded");
            try
            {
                // Runs before any camera exists, so a saved ByResolution ratio is skipped here
                // while MainImageWidth is still 0.
                RestoreDisplayConfig();
                StartupMarker.Write("Lottie");
                await LottiesHelper.InitAllLottieSourceAsync();
                // A stop requested during the await ends startup here, before any camera context
                // is created.
                if (isStopRequested) return;

                StartupMarker.Write("InitManagerContext");
                // Must run before the layout and camera calls below, and before managerContextCv1
                // is read near the end of this method.
                InitManagerContext(UiSyncContext);
                SetCamVisualLayout(VisualLayoutMode.Single);
                Logger.Info("Init default visual layout");

                StartupMarker.Write("RequestCameraAccess");
                await RequestWebcamCapabilityAccessAsync();
                if (isStopRequested) return;

                StartupMarker.Write("StartMonitor");
                try
                {
                    // Task.Run moves StartMonitor off the UI thread, so the UI stays responsive
                    // while monitoring starts.
                    startMonitorTask = Task.Run(() =>
                    {
                        CamerasManager.SharedManager.StartMonitor(2000, false, true);
                    });
                    await startMonitorTask;
                    Logger.Info("CamerasManager StartMonitor");
                }
                catch (Exception ex)
                {
                    // A monitoring failure is logged but does not abort startup; the camera is
                    // still activated below.
                    Logger.Error(ex, "CamerasManager StartMonitor failed, continue to start camera");
                }
                if (isStopRequested) return;

                // Waits 500 ms before activating the first camera, and checks for a stop again
                // afterwards.
                await Task.Delay(500);
                if (isStopRequested) return;

                StartupMarker.Write("AutoInvokeCamera");
                AutoInvokeCameraByLayout(VisualLayoutMode.Single);
                Logger.Info("First Camera Activated");

                // NewCameraArrived is assigned only after this further 2000 ms wait. Until the
                // assignment, DealNewArrivedCamera is not wired into managerContextCv1.
                await Task.Delay(2000);
                if (isStopRequested) return;

                managerContextCv1.NewCameraArrived = DealNewArrivedCamera;
                Logger.Info("Start to accept NewCameraArrived");
                // Falls back to the first listed camera only when nothing is selected and at least
                // one camera exists; an empty list leaves the selection null.
                if (managerContextCv1.SelectedCamera is null && managerContextCv1.Cameras.Count > 0)
                {
                    managerContextCv1.SelectedCamera = managerContextCv1.Cameras.FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                Tracer?.TrackException(ex, false, null, null);
                Logger.Log(NLog.LogLevel.Fatal, ex);
                WinAppTools.Window.WindowHelper.RequestClose(HostWindow);
            }
        }

        /// <summary>
        /// Defaults to UniformToFill. The setter writes to Config only when SetField reports that
        /// the value actually changed.
        /// </summary>
        private Stretch contentStretch = Stretch.UniformToFill;
        public Stretch ContentStretch
        {
            get => contentStretch;
            set
            {
                if (!SetField(ref contentStretch, value)) return;
                Config.LastContentStretch = value;
            }
        }

        private WindowRatioMode windowRatioMode;
        public WindowRatioMode WindowRatioMode
        {
            get => windowRatioMode;
            // Setting the same mode again is a no-op. A new mode is applied to the window first
            // and then saved to Config.
            set
            {
                if (!SetField(ref windowRatioMode, value)) return;
                DealCurrentWindowRatio();
                Config.LastWindowRatioMode = value;
            }
        }
        public bool IsFixWindowRatio { get; set; }
        /// <summary>
        /// Returns early for ByResolution with an unknown size; otherwise the min-size math would
        /// divide by zero. The minimum size is set before the ratio, and only then is the window
        /// resized.
        /// </summary>
        private void DealCurrentWindowRatio()
        {
            if (windowRatioMode == WindowRatioMode.ByResolution &&
                (MainImageWidth <= 0 || MainImageHeight <= 0))
            {
                return;
            }
            SetWindowMinSizeByRatioMode();
            SetWindowRatioByRatioMode();

            // 非最大化状态才重设窗口大小
            if (HostWindow.WindowStatus == CustomWindowStatus.Normal && windowRatioMode != WindowRatioMode.None)
            {
                // None is excluded because SetWindowRatioByRatioMode leaves RatioWidth and
                // RatioHeight at their previous values for that mode.
                WinAppTools.Window.WindowHelper.FittingWindowSizeToDesktop(HostWindow, RatioWidth, RatioHeight, 0.5);
            }
        }

        /// <summary>
        /// Until a ratio mode sets them, these default to the base size, 550 by 460.
        /// </summary>
        public double RatioWidth { get; set; } = FixWidth;
        public double RatioHeight { get; set; } = FixHeight;
        private void RestoreDisplayConfig()
        {
            //恢复画面填充方式
            ContentStretch = Config.LastContentStretch;
            //恢复窗口比例限制方式
            RestoreWindowRatioIfReady();
        }

        /// <summary>
        /// If the saved mode is ByResolution but the image width is still unknown, WindowRatioMode
        /// is left unchanged, so a later call can apply it once a width exists.
        /// </summary>
        private void RestoreWindowRatioIfReady()
        {
            if (Config.LastWindowRatioMode == WindowRatioMode.ByResolution &&
                MainImageWidth <= 0)
            {
                return;
            }

            WindowRatioMode = Config.LastWindowRatioMode;
        }

        /// <summary>
        /// Keeps FixWidth as the minimum width while the ratio height is at least FixHeight;
        /// otherwise it keeps FixHeight and widens. For example, 1920x1080 gives h = 550/1920*1080
        /// = 309.4, which is below 460, so MinWidth = 460*1920/1080 ≈ 817.8 and MinHeight = 460. A
        /// portrait 1080x1920 gives h ≈ 977.8, so the minimum is 550 by 977.8.
        /// </summary>
        private void SetWindowMinSizeByRatioMode()
        {
            switch (windowRatioMode)
            {
                case WindowRatioMode.None:
                    {
                        HostWindow.MinWidth = FixWidth;
                        HostWindow.MinHeight = FixHeight;
                        break;
                    }
                case WindowRatioMode.ByResolution:
                    {
                        var h=FixWidth / (double)MainImageWidth * MainImageHeight;
                        if (h >= FixHeight)
                        {
                            HostWindow.MinWidth = FixWidth;
                            HostWindow.MinHeight = h;
                        }
                        else
                        {
                            HostWindow.MinWidth = (double)FixHeight * MainImageWidth / MainImageHeight;
                            HostWindow.MinHeight = FixHeight;
                        }
                        break;
                    }
                case WindowRatioMode.By1To1:
                    {
                        // Because FixWidth (550) is at least FixHeight (460), only the first
                        // branch runs with these constants, giving a 550 by 550 minimum.
                        var h = FixWidth;
                        if (h >= FixHeight)
                        {
                            HostWindow.MinWidth = FixWidth;
                            HostWindow.MinHeight = h;
                        }
                        else
                        {
                            HostWindow.MinWidth = FixHeight;
                            HostWindow.MinHeight = FixHeight;
                        }
                        break;
                    }
                case WindowRatioMode.By3To2:
                    {
                        // 550/3*2 ≈ 366.7 is below 460, so the else branch gives MinWidth 460/2*3
                        // = 690 and MinHeight 460.
                        var h = FixWidth / 3d * 2d;
                        if (h >= FixHeight)
                        {
                            HostWindow.MinWidth = FixWidth;
                            HostWindow.MinHeight = h;
                        }
                        else
                        {
                            HostWindow.MinWidth = FixHeight / 2d * 3d;
                            HostWindow.MinHeight = FixHeight;
                        }
                        break;
                    }
                case WindowRatioMode.By4To3:
                    {
                        // 550/4*3 = 412.5 is below 460, so the else branch gives MinWidth ≈ 613.3
                        // and MinHeight 460.
                        var h = FixWidth / 4d * 3d;
                        if (h >= FixHeight)
                        {
                            HostWindow.MinWidth = FixWidth;
                            HostWindow.MinHeight = h;
                        }
                        else
                        {
                            HostWindow.MinWidth = FixHeight / 3d * 4d;
                            HostWindow.MinHeight = FixHeight;
                        }
                        break;
                    }
                case WindowRatioMode.By16To9:
                    {
                        // Uses the height-based width directly: 460/9*16 ≈ 817.8 by 460.
                        HostWindow.MinWidth = FixHeight / 9d * 16;
                        HostWindow.MinHeight = FixHeight;
                        break;
                    }
                default:
                    // Any enum value not listed above throws instead of leaving the minimum size
                    // unchanged.
                    throw new ArgumentOutOfRangeException(nameof(WindowRatioMode), windowRatioMode, null);
            }
        }

        /// <summary>
        /// IsFixWindowRatio is true for every mode except None. None keeps the last RatioWidth and
        /// RatioHeight.
        /// </summary>
        private void SetWindowRatioByRatioMode()
        {
            IsFixWindowRatio = windowRatioMode != WindowRatioMode.None;
            switch (windowRatioMode)
            {
                case WindowRatioMode.ByResolution:
                    {
                        // For ByResolution, the raw pixel size is used as the ratio, e.g.
                        // 1920:1080.
                        RatioWidth = MainImageWidth;
                        RatioHeight = MainImageHeight;
                        break;
                    }
                case WindowRatioMode.By1To1:
                    {
                        RatioWidth = 1;
                        RatioHeight = 1;
                        break;
                    }
                case WindowRatioMode.By3To2:
                    {
                        RatioWidth = 3;
                        RatioHeight = 2;
                        break;
                    }
                case WindowRatioMode.By4To3:
                    {
                        RatioWidth = 4;
                        RatioHeight = 3;
                        break;
                    }
                case WindowRatioMode.By16To9:
                    {
                        RatioWidth = 16;
                        RatioHeight = 9;
                        break;
                    }
                case WindowRatioMode.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(windowRatioMode), windowRatioMode, null);
            }
        }
        public async Task<FileInfo?> RequireFileNameViaConfigAsync(string extension)
        {
            // Delegates to App, passing the host window handle and this control's Config.
            return await App.RequireFileNameViaConfigAsync(HostWindow.MyWindowHandle, Config, extension);
        }
        /// <summary>
        /// Without a HostWindow the stop happens immediately, with no dialog. Otherwise a
        /// confirmation dialog is shown on this control's XamlRoot, and only the primary "Yes"
        /// button calls RequestStop.
        /// </summary>
        public async Task AskStopByWindowAsync()
        {
            if (isStopRequested) return;

            if (HostWindow == null)
            {
                RequestStop();
                return;
            }

            var dialog = new ContentDialog()
            {
                Title = "Stop Visualizer",
                Content = "Are you sure you want to stop the current cam?",
                PrimaryButtonText = "Yes",
                CloseButtonText = "No",
                XamlRoot = XamlRoot,
            };
           
            if (await dialog.ShowAsync() == ContentDialogResult.Primary)
            {
                RequestStop();
            }
        }

        private AppWidgetMode appWidgetMode;
        public AppWidgetMode AppWidgetMode
        {
            get => appWidgetMode;
            // Setting the current value is a no-op. On a real change, the widget is captured
            // before the field changes, its Message and AutoHideMessage are cleared,
            // CurrentAppWidget change notification is raised, and the switch is tracked.
            set
            {
                if (appWidgetMode == value) return;
                var current = GetCurrentAppWidget();
                SetField(ref appWidgetMode, value);
                OnPropertyChanged(nameof(CurrentAppWidget));
                current.Message = null;
                current.AutoHideMessage = null;
                Tracer?.TrackWidget(appWidgetMode.ToString());
                // StopMotion and TimeLapse always turn brush mode off when they are entered.
                if (appWidgetMode == AppWidgetMode.StopMotion ||
                    appWidgetMode == AppWidgetMode.TimeLapse)
                {
                    IsBrushMode = false;
                }
            }
        }

        /// <summary>
        /// The base minimum window size; it feeds every min-size branch and the default RatioWidth
        /// and RatioHeight.
        /// </summary>
        public const int FixWidth = 550;
        public const int FixHeight = 460;

        private RelayCommand invokeAppWidgetChangerCommand;
        public RelayCommand InvokeAppWidgetChangerCommand
        {
            get => invokeAppWidgetChangerCommand;
            set => SetField(ref invokeAppWidgetChangerCommand, value);
        }

        private Visibility changerVisibility = Visibility.Collapsed;
        public Visibility ChangerVisibility
        {
            get => changerVisibility;
            set => SetField(ref changerVisibility, value);
        }
        #region MainVisual
        public GridLength ReservedTitleHeight
        {
            // Backed by a dependency property rather than SetField, so the value lives in the XAML
            // property system.
            get => (GridLength)GetValue(ReservedTitleHeightProperty);
            set => SetValue(ReservedTitleHeightProperty, value);
        }
        #endregion
        #region StopMotion
        private WriteableBitmap stopMotionBitmap;
        public WriteableBitmap StopMotionBitmap
        {
            get => stopMotionBitmap;
            set => SetField(ref stopMotionBitmap, value);
        }
        #endregion
        #region TimeLapser
        private RelayCommand<DateTime> counterCommand;
        #endregion

        #region BarCode
        /// <summary>
        /// Retention limit for the barcode result cache; the result cache itself is declared below,
        /// next to nullResultSkip.
        /// </summary>
        private const int barCodeRetainTimes = 4;
        private const double barCodePositionDeadbandPx = 8d;
        private const double barCodePositionSmoothing = 0.35;
        private int lastScanWidth;
        private int lastScanHeight;
        private DispatcherTimer? backgroundTimer;
        private DateTime lastNodeFpsLogTime;

        // 保留式算法：上一次的识别结果，以及识别失败时回退使用几次
        private Visualizer.Controls.Common.BarCodeResult[] lastResult = Array.Empty<Visualizer.Controls.Common.BarCodeResult>();
        /// <summary>
        /// Starts at DateTime.MinValue, which is earlier than any real timestamp.
        /// </summary>
        private DateTime lastResultTime = DateTime.MinValue;
        private int nullResultSkip;
        private Visualizer.Controls.Dialog.CamInfoWindow? camInfoWindow;
        private CamRealtimeInfo cv1Info;
        private CamRealtimeInfo cv2Info;
        #endregion

        #region DocScan
        /// <summary>
        /// Both sizes start at 18; anchorVisualSize is a mutable field, while AnchorScreenSize is
        /// constant.
        /// </summary>
        private const double AnchorScreenSize = 18d;
        private double anchorVisualSize = 18d;

        // 左上（0）右上（1）右下（2）左下（3）- Visual 中心像素坐标
        private double anchor0X, anchor0Y;
        private double anchor1X, anchor1Y;
        private double anchor2X, anchor2Y;
        private double anchor3X, anchor3Y;

        private bool isAnchorValid;
        // 当前 4 点是否已识别（用于揭示顶点 handle）
        private bool isAnchorMoveable;
        // 是否允许拖拽点位（用于手动调校）

        private int anchorIndex;
        private PointCollection polygonPointCollection;

        // Visual Space，画面中心为原点
        private double lineX1, lineY1;
        // 线段起点，zoom 后的相对画面中心的点
        private double lineX2, lineY2;
        // 线段终点
        private Helpers.MouseTracker docScanMouseTracker;

        /// <summary>
        /// This value lies outside the four corner indices 0 to 3 listed above.
        /// </summary>
        private const int WholeQuadIndex = 5;

        /// <summary>
        /// Dragging the whole quad uses the difference from this stored position, not an absolute
        /// point.
        /// </summary>
        private double wholeDragLastX, wholeDragLastY;
        // 上一帧鼠标位置，用于计算增量 dx/dy

        /// <summary>OCR 悬浮框默认宽度（非MVVM绑定，可调整）</summary>
        private const double OcrBoxDefaultWidth = 320d;

        /// <summary>OCR 悬浮框默认高度（非MVVM绑定，可调整）</summary>
        private const double OcrBoxDefaultHeight = 300d;

        /// <summary>OCR 悬浮框默认右边界距离（非MVVM绑定）</summary>
        private const double OcrBoxDefaultRightGap = 20d;

        /// <summary>OCR 悬浮框默认上边界距离（非MVVM绑定）</summary>
        private const double OcrBoxDefaultTopGap = 50d;

        /// <summary>OCR 悬浮框最大高度占比（相对动态画面）</summary>
        private const double OcrBoxMaxHeightRatio = 0.8;
        /// <summary>
        /// The interval is paired with lastDocScan, which starts at DateTime.MinValue, the earliest
        /// possible timestamp.
        /// </summary>
        private const int docScanIntervalMs = 200;
        private DateTime lastDocScan = DateTime.MinValue;
        // 最近一次识别到的角点

        private System.Drawing.Point[]? lastDetectedAnchors;
        // 保留式：下一次生效的角点
        private System.Drawing.Point[]? pendingAnchors;
        /// <summary>
        /// Same retention limit as barcodes, but kept separately with its own skip counter,
        /// nullAnchorSkip.
        /// </summary>
        private const int docScanRetainTimes = 4;
        private int nullAnchorSkip;
        #endregion
        #region DrawBoard
        private bool isBrushMode;

        /// <summary>
        /// Created once as a dashed stroke and stored readonly, so the same style object is reused.
        /// </summary>
        private readonly CanvasStrokeStyle eraserRingStroke = new CanvasStrokeStyle
        {
            DashStyle = CanvasDashStyle.Dash
        };

        /// <summary>
        /// Brush defaults: opaque red, stroke size 3, eraser size 20.
        /// </summary>
        private Windows.UI.Color brushColor = Windows.UI.Color.FromArgb(255, 255, 0, 0);
        private int brushSize = 3;
        private int eraserSize = 20;
        private BrushActionMode brushActionMode;
        // 笔刷刷新节流用的 Timer
        private DispatcherTimer? brushUpdateTimer;

        private bool isCanvasDirty;
        private Win2DDrawBoard drawBoard = null!;
        /// <summary>
        /// null! suppresses nullable warnings; like drawBoard, this field is declared without a
        /// value.
        /// </summary>
        private CanvasRenderTarget penRT = null!;

        private bool brushRendering;
        // Win2D 设备/表面丢失（Lost device）时的处理
        private const int RecreateTargetHResult = unchecked((int)0x8899000C);
        private const int DeviceRemovedHResult = unchecked((int)0x887A0005);
        private const int DeviceHungHResult = unchecked((int)0x887A0006);
        private const int DeviceResetHResult = unchecked((int)0x887A0007);
        /// <summary>
        /// volatile, so a write to this flag from one thread is seen by reads on other threads
        /// without cached values.
        /// </summary>
        private volatile bool isBrushRebuildPending;
        #endregion
        #region MagnifierContent
        private CursorDirection resizeCursor;
        private bool isDraggingHighLighter;
        private Windows.Foundation.Rect highLighterArea;

        private int highLighterX;
        private int highLighterY;
        private int highLighterWidth;
        private int highLighterHeight;
        private bool isHighLighterMagnetic;
        private bool isHighLighterMaskEnabled;
        /// <summary>
        /// Highlighter intensity starts at 50; magnetic snapping and the mask both start disabled.
        /// </summary>
        private int highLighterIntensity = 50;

        private double magnifierX;
        private double magnifierY;
        private bool isMagnifierEnabled;
        #endregion

        #region GlobalTools
        /// <summary>
        /// Declared with null! and no value, like the other non-nullable fields below.
        /// </summary>
        private WindowHotkeyManager hotkeyManager=null!;

        private GlobalToolMode lastPressedGlobalToolMode;
        private bool isMouseDown;
        private Windows.Foundation.Point pressPoint;
        private Windows.Foundation.Point lastMovePoint, movePoint;
        private double shiftX, shiftY;
        #endregion

        #region CamVisual
        /// <summary>
        /// OnLoaded reads managerContextCv1 only after InitManagerContext has run.
        /// </summary>
        private ManagerContext managerContextCv1 = null!;
        private ManagerContext managerContextCv2 = null!;
        #endregion
        #region ImageFlow
        private Adjuster cv1Adjuster = null!;
        private Filter cv1Filter = null!;
        private Freezer cv1Freezer = null!;
        private Adjuster cv2Adjuster = null!;
        private Filter cv2Filter = null!;
        private Freezer cv2Freezer = null!;

        private Composer composer = null!;
        private ReRender reRender = null!;
        private Layer layer = null!;
        private ReRender cloneRender = null!;
        private Snapshoter snapshoter = null!;
        private Recorder recorder = null!;
        private TimeLapser timeLapser = null!;
        private ImagePicker imagePicker = null!;
        private Disposer disposer = null!;

        /// <summary>
        /// Starts as null! like the image-flow nodes above it.
        /// </summary>
        private NativeBufferPool flowBufferPool = null!;

        private const string MainPresenterName = "Main";
        /// <summary>
        /// default! suppresses nullable warnings, with the same effect as null! on the other
        /// fields.
        /// </summary>
        private Win2DPresenter mainPresenter = default!;
        private int currentFrameWidth;
        private int currentFrameHeight;
        private (int width, int height) renderStepSize;

        /// <summary>
        /// Starts as an empty array rather than null.
        /// </summary>
        private byte[] renderStepBytes = Array.Empty<byte>();

        // 同时 Render 元素阈限
        private SemaphoreSlim imgLimiter = new(3);
        #endregion
        #region MouseTracker
        // ========== PipFrame 鼠标拖拽 ==========

        private Visualizer.Helpers.MouseTracker? mouseTracker;
        /// <summary>
        /// Drag state for the picture-in-picture frame; the grab offset is kept so the frame does
        /// not jump to the pointer when a drag starts.
        /// </summary>
        private bool isPipDragging;
        private Windows.Foundation.Point pipDragGrabOffset;
        private System.Drawing.Rectangle lastPipRect;
        private Windows.Foundation.Rect lastCv2Rect;
        private bool isPipRenderHooked;
        private double pipShadowMargin;
        #region SplitDividerTHM
        /// <summary>
        /// Separate from isPipDragging, so splitter drags and picture-in-picture drags are tracked
        /// independently.
        /// </summary>
        private bool isSplitDividerDragging;
        #endregion
        #endregion
    }
}
