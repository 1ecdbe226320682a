using Microsoft.UI.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using System;
using System.Drawing;
using Windows.Foundation;
using Visualizer.Controls;
using Visualizer.Controls.CamVisual;
using WinRT;
using Point = Windows.Foundation.Point;

namespace Visualizer;

public sealed partial class MainControl : BaseControl
{
    private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

    public static readonly DependencyProperty ReservedTitleHeightProperty =
        DependencyProperty.Register("ReservedTitleHeight", typeof(GridLength), typeof(MainControl),
            new PropertyMetadata(new GridLength(40)));

    private static readonly TimeSpan NodeFpsLogInterval = TimeSpan.FromSeconds(5);
    private static readonly bool isAutoDropEnabled = true;

    private void DisposeFlowGraphWithLog()
    {
        DisposeFlowGraph();
        Logger.Info("Disopose Flow Graph of CamVisual");
    }

    private void LogStopByWindowFailure(string stage, Exception ex)
    {
        Logger.Error($"Stop by window failed at {stage} => {ex}");
        Tracer?.TrackException(ex, false, null, null, "AskStopByWindowAsync");
    }

    #region 画中画（PIP）

    /// <summary>
    /// 投影层：绘制 PIP 内容矩形外侧的阴影（以抗锯齿矩形近似 PIP 外形）
    /// </summary>
    private void PipShadowCanvasOnDraw(
        Microsoft.Graphics.Canvas.UI.Xaml.CanvasControl sender,
        Microsoft.Graphics.Canvas.UI.Xaml.CanvasDrawEventArgs args)
    {
        var width = (float)sender.ActualWidth;
        var height = (float)sender.ActualHeight;
        var margin = (float)pipShadowMargin;
        if (width <= 0 || height <= 0 || margin <= 0)
        {
            return;
        }

        using var command = new Microsoft.Graphics.Canvas.CanvasCommandList(sender);
        using (var session = command.CreateDrawingSession())
        {
            session.DrawRectangle(
                margin,
                margin,
                width - margin * 2,
                height - margin * 2,
                Windows.UI.Color.FromArgb(
                    179,
                    0,
                    0,
                    0),
                margin);
        }

        using var blurEffect = new Microsoft.Graphics.Canvas.Effects.GaussianBlurEffect
        {
            Source = command,
            BlurAmount = margin / 6f
        };
        args.DrawingSession.DrawImage(blurEffect);
    }

    /// <summary>
    /// 根据一个局部 PIP 图像矩形更新 CV2 浮动窗的 Margin/Width/Height，
    /// 让浮动窗边缘与图像外缘对齐。
    /// </summary>
    private void SyncCv2ToPipRect(Rectangle pipRect)
    {
        var pipGlobalRect = MainCanvas
            .TransformToVisual(VisualLayoutGrid)
            .TransformBounds(new Rect(pipRect.X, pipRect.Y, pipRect.Width, pipRect.Height));

        // 浮动窗预留标题栏高度叠加在图像矩形之上（顶端 Margin 外移、高度外扩）
        var reservedTitleHeight = Cv2.ReservedTitleHeight.IsAbsolute ? Cv2.ReservedTitleHeight.Value : 0d;
        var cv2Rect = new Rect(
            pipGlobalRect.X,
            pipGlobalRect.Y - reservedTitleHeight,
            pipGlobalRect.Width,
            pipGlobalRect.Height + reservedTitleHeight);
        if (cv2Rect == lastCv2Rect) return;
        lastCv2Rect = cv2Rect;

        Cv2.Margin = new Thickness(cv2Rect.X, cv2Rect.Y, 0, 0);
        Cv2.Width = cv2Rect.Width;
        Cv2.Height = cv2Rect.Height;
    }

    /// <summary>
    /// PIP 触发区鼠标进入：显示 PIP 边框高亮并切换手型光标
    /// </summary>
    private void PipDragZoneOnPointerEntered(object sender, PointerRoutedEventArgs e)
    {
        PipFrameIndicator.Visibility = Visibility.Visible;
        ProtectedCursor = InputSystemCursor.Create(InputSystemCursorShape.Hand);
    }

    /// <summary>
    /// PIP 触发区鼠标离开：拖动中不收起，否则隐藏 PIP 边框高亮并恢复默认光标
    /// </summary>
    private void PipDragZoneOnPointerExited(object sender, PointerRoutedEventArgs e)
    {
        if (isPipDragging) return;
        PipFrameIndicator.Visibility = Visibility.Collapsed;
        ProtectedCursor = InputSystemCursor.Create(InputSystemCursorShape.Arrow);
    }

    /// <summary>
    /// PIP 触发区按下：记录抓取偏移（相对于触发区左上角），独占指针开始拖动
    /// </summary>
    private void PipDragZoneOnPointerPressed(object sender, PointerRoutedEventArgs e)
    {
        var point = e.GetCurrentPoint(PipDragZone);
        if (!point.Properties.IsLeftButtonPressed) return;

        var canvasPoint = e.GetCurrentPoint(PipFrameCanvas).Position;
        pipDragGrabOffset = new Point(
            canvasPoint.X - Microsoft.UI.Xaml.Controls.Canvas.GetLeft(PipDragZone),
            canvasPoint.Y - Microsoft.UI.Xaml.Controls.Canvas.GetTop(PipDragZone));
        isPipDragging = PipDragZone.CapturePointer(e.Pointer);
        e.Handled = true;
    }

    /// <summary>
    /// PIP 触发区移动：拖动中按触发区跟随鼠标移动计算新位置，
    /// 反推 Composer 的归一化 PipPosition 并实时刷新布局
    /// </summary>
    private void PipDragZoneOnPointerMoved(object sender, PointerRoutedEventArgs e)
    {
        if (!isPipDragging || currentFrameWidth == 0) return;

        var pipRect = composer.PipRectangle;
        if (pipRect.IsEmpty) return;

        var canvasPoint = e.GetCurrentPoint(PipFrameCanvas).Position;
        var triggerLeft = canvasPoint.X - pipDragGrabOffset.X;
        var triggerTop = canvasPoint.Y - pipDragGrabOffset.Y;

        var clampedLeft = Math.Clamp(triggerLeft, 0, currentFrameWidth - pipRect.Width);
        var clampedTop = Math.Clamp(triggerTop, 0, currentFrameHeight - pipRect.Height);

        // 反推归一化位置（左上角原点）
        composer.PipPosition = new PointF(
            (float)(clampedLeft / currentFrameWidth),
            (float)(clampedTop / currentFrameHeight));

        // 按 PIP 内容矩形的新位置刷新布局（跟随鼠标）
        UpdatePipFrameLayout(clampedLeft, clampedTop, pipRect.Width, pipRect.Height);
        e.Handled = true;
    }

    /// <summary>
    /// PIP 触发区松开：结束拖动，持久化最终位置；若鼠标已离开触发区则恢复默认光标
    /// </summary>
    private void PipDragZoneOnPointerReleased(object sender, PointerRoutedEventArgs e)
    {
        if (!isPipDragging) return;
        isPipDragging = false;
        PipDragZone.ReleasePointerCapture(e.Pointer);

        var pipPosition = composer.PipPosition;
        Config.LastPipPositionX = pipPosition?.X;
        Config.LastPipPositionY = pipPosition?.Y;

        var releasePoint = e.GetCurrentPoint(PipFrameCanvas).Position;
        var triggerLeft = Microsoft.UI.Xaml.Controls.Canvas.GetLeft(PipDragZone);
        var triggerTop = Microsoft.UI.Xaml.Controls.Canvas.GetTop(PipDragZone);
        var hoverStillInside =
            releasePoint.X >= triggerLeft && releasePoint.X <= triggerLeft + PipDragZone.Width &&
            releasePoint.Y >= triggerTop && releasePoint.Y <= triggerTop + PipDragZone.Height;
        if (!hoverStillInside)
        {
            PipFrameIndicator.Visibility = Visibility.Collapsed;
            ProtectedCursor = InputSystemCursor.Create(InputSystemCursorShape.Arrow);
        }

        e.Handled = true;
    }

    /// <summary>
    /// PIP 触发区丢失捕获：结束拖动，收起边框高亮并持久化当前位置
    /// </summary>
    private void PipDragZoneOnPointerCaptureLost(object sender, PointerRoutedEventArgs e)
    {
        if (!isPipDragging) return;
        isPipDragging = false;
        PipFrameIndicator.Visibility = Visibility.Collapsed;
        ProtectedCursor = InputSystemCursor.Create(InputSystemCursorShape.Arrow);

        var pipPosition = composer.PipPosition;
        Config.LastPipPositionX = pipPosition?.X;
        Config.LastPipPositionY = pipPosition?.Y;
    }

    /// <summary>
    /// PIP 区域滚轮缩放：转发给 CV2 的 ZoomAdd/ZoomSub。
    /// </summary>
    private void PipDragZoneOnPointerWheelChanged(object sender, PointerRoutedEventArgs e)
    {
        var delta = e.GetCurrentPoint(PipDragZone).Properties.MouseWheelDelta;
        if (delta > 0)
        {
            Cv2.ZoomAdd(false);
        }
        else if (delta < 0)
        {
            Cv2.ZoomSub(false);
        }

        e.Handled = true;
    }

    #endregion

    #region 分隔条（Picture by Picture 左右分隔）

    /// <summary>
    /// 初始化分隔条的指针事件（进入/离开/按下/移动/松开/丢失捕获）
    /// </summary>
    private void InitSplitDivider()
    {
        SplitDividerStrip.PointerEntered += SplitDividerStripOnPointerEntered;
        SplitDividerStrip.PointerExited += SplitDividerStripOnPointerExited;
        SplitDividerStrip.PointerPressed += SplitDividerStripOnPointerPressed;
        SplitDividerStrip.PointerMoved += SplitDividerStripOnPointerMoved;
        SplitDividerStrip.PointerReleased += SplitDividerStripOnPointerReleased;
        SplitDividerStrip.PointerCaptureLost += SplitDividerStripOnPointerCaptureLost;
    }

    /// <summary>
    /// 按图像宽高刷新分隔条几何（命中区/线/箭头尺寸 + 箭头偏移），并按当前 SplitRatio 刷新位置。
    /// </summary>
    private void UpdateSplitDividerLayout()
    {
        if (currentFrameWidth == 0) return;

        // 命中区/线/箭头的内在尺寸按分辨率缩放
        var stripWidth = Math.Max(8d, currentFrameWidth / 96d);
        SplitDividerStrip.Width = stripWidth;
        SplitDividerStrip.Height = currentFrameHeight;

        var lineWidth = Math.Max(1d, currentFrameWidth / 480d);
        SplitDividerLine.Width = lineWidth;

        var indicatorWidth = Math.Max(32d, currentFrameWidth / 24d);
        SplitDividerIndicator.Width = indicatorWidth;
        SplitDividerIndicator.Height = currentFrameHeight;

        // 箭头（宽：高 = 2:3），随分辨率缩放
        var arrowHeight = Math.Max(6d, currentFrameWidth / 128d);
        var arrowWidth = arrowHeight * 2d / 3d;
        SplitDividerArrowLeft.Width = arrowWidth;
        SplitDividerArrowLeft.Height = arrowHeight;
        SplitDividerArrowRight.Width = arrowWidth;
        SplitDividerArrowRight.Height = arrowHeight;

        // 箭头尖端紧贴线两侧（shift = ±(lineWidth/2 + arrowWidth)）
        SplitDividerArrowLeftShift.X = -(lineWidth / 2d + arrowWidth);
        SplitDividerArrowRightShift.X = (lineWidth / 2d + arrowWidth);

        // Strip/指示器的 Left 按当前 SplitRatio 刷新
        var currentX = currentFrameWidth * composer.SplitRatio;
        Microsoft.UI.Xaml.Controls.Canvas.SetLeft(SplitDividerStrip, currentX - stripWidth / 2d);
        Microsoft.UI.Xaml.Controls.Canvas.SetLeft(SplitDividerIndicator, currentX - indicatorWidth / 2d);
    }

    /// <summary>
    /// 按分隔比例设置左右两侧的列宽比例：
    /// 左区 = Column0+Column1（各 ratio/2）、右区 = Column2+Column3（各 (1-ratio)/2）。
    /// </summary>
    private void ApplyLayoutColumnsByRatio(double ratio)
    {
        VisualLayoutGrid.ColumnDefinitions[0].Width = new GridLength(ratio / 2d, GridUnitType.Star);
        VisualLayoutGrid.ColumnDefinitions[1].Width = new GridLength(ratio / 2d, GridUnitType.Star);
        VisualLayoutGrid.ColumnDefinitions[2].Width = new GridLength((1d - ratio) / 2d, GridUnitType.Star);
        VisualLayoutGrid.ColumnDefinitions[3].Width = new GridLength((1d - ratio) / 2d, GridUnitType.Star);
    }

    /// <summary>
    /// 分隔条触发区鼠标进入：显示分隔条指示器并切换手型光标
    /// </summary>
    private void SplitDividerStripOnPointerEntered(object sender, PointerRoutedEventArgs e)
    {
        SplitDividerIndicator.Visibility = Visibility.Visible;
        ProtectedCursor = InputSystemCursor.Create(InputSystemCursorShape.Hand);
    }

    /// <summary>
    /// 分隔条触发区鼠标离开：拖动中不收起，否则隐藏指示器并恢复默认光标
    /// </summary>
    private void SplitDividerStripOnPointerExited(object sender, PointerRoutedEventArgs e)
    {
        if (isSplitDividerDragging) return;
        SplitDividerIndicator.Visibility = Visibility.Collapsed;
        ProtectedCursor = InputSystemCursor.Create(InputSystemCursorShape.Arrow);
    }

    /// <summary>
    /// 分隔条按下：独占指针开始拖动（分隔条水平位置直接跟随鼠标，无需抓取偏移）
    /// </summary>
    private void SplitDividerStripOnPointerPressed(object sender, PointerRoutedEventArgs e)
    {
        var point = e.GetCurrentPoint(SplitDividerStrip);
        if (!point.Properties.IsLeftButtonPressed) return;
        isSplitDividerDragging = SplitDividerStrip.CapturePointer(e.Pointer);
        e.Handled = true;
    }

    /// <summary>
    /// 分隔条移动：拖动中按鼠标位置归一化为比例，刷新分隔条与左右列宽
    /// </summary>
    private void SplitDividerStripOnPointerMoved(object sender, PointerRoutedEventArgs e)
    {
        if (!isSplitDividerDragging || currentFrameWidth == 0) return;

        var point = e.GetCurrentPoint(SplitDividerCanvas);
        var ratio = Math.Clamp(point.Position.X / currentFrameWidth, 0.1, 0.9);
        composer.SplitRatio = ratio;
        UpdateSplitDividerLayout();

        ApplyLayoutColumnsByRatio(ratio);
        e.Handled = true;
    }

    /// <summary>
    /// 分隔条松开：结束拖动，持久化最终比例；
    /// 鼠标已移出触发区时恢复默认光标（与 PIP 触发区对齐）
    /// </summary>
    private void SplitDividerStripOnPointerReleased(object sender, PointerRoutedEventArgs e)
    {
        if (!isSplitDividerDragging) return;
        isSplitDividerDragging = false;
        SplitDividerStrip.ReleasePointerCapture(e.Pointer);

        Config.LastSplitRatio = composer.SplitRatio;

        var point = e.GetCurrentPoint(SplitDividerCanvas);
        var triggerLeft = Microsoft.UI.Xaml.Controls.Canvas.GetLeft(SplitDividerStrip);
        var hoverStillInside =
            point.Position.X >= triggerLeft &&
            point.Position.X <= triggerLeft + SplitDividerStrip.Width;
        if (!hoverStillInside)
        {
            SplitDividerIndicator.Visibility = Visibility.Collapsed;
            ProtectedCursor = InputSystemCursor.Create(InputSystemCursorShape.Arrow);
        }
        e.Handled = true;
    }

    private void SplitDividerStripOnPointerCaptureLost(object sender, PointerRoutedEventArgs e)
    {
        if (!isSplitDividerDragging) return;
        isSplitDividerDragging = false;
        SplitDividerIndicator.Visibility = Visibility.Collapsed;
        ProtectedCursor = InputSystemCursor.Create(InputSystemCursorShape.Arrow);
        Config.LastSplitRatio = composer.SplitRatio;
    }

    #endregion

    #region DocScanner（文档扫描·角点微调交互）

    /// <summary>
    /// 角点命中判定：先匹配锚点，未命中且位于四边形内时按整体拖动处理（AnchorIndex = 5）。
    /// </summary>
    private void UpdateAnchorIndexAt(int x, int y)
    {
        if (!IsAnchorMoveable) { AnchorIndex = 0; return; }

        AnchorIndex = GetMouseOverAnkerIndex(x, y, docScanMouseTracker.StartPoint?.PointerDeviceType == PointerDeviceType.Touch);
        if (AnchorIndex == 0 && IsInsideAnchorQuad(x, y))
        {
            AnchorIndex = WholeQuadIndex;
            wholeDragLastX = x;
            wholeDragLastY = y;
        }
    }

    #endregion

    #region 滚轮缩放方法

    /// <summary>
    /// 转发滚轮缩放到 CV2 浮动窗：
    /// Delta > 0 放大、< 0 缩小、= 0 忽略。
    /// </summary>
    private static void ForwardWheelZoom(CamVisual cv, ref WheelZoomState wheel)
    {
        if (wheel.delta > 0)
        {
            cv.ZoomAdd(false);
        }
        else if (wheel.delta < 0)
        {
            cv.ZoomSub(false);
        }
    }

    #endregion
    
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    public void InitializeComponent()
    {
        if (_contentLoaded)
            return;
        
        _contentLoaded = true;
        System.Uri resourceLocator = new System.Uri("ms-appx:///MainControl.xaml");
        global::Microsoft.UI.Xaml.Application.LoadComponent(this, resourceLocator, global::Microsoft.UI.Xaml.Controls.Primitives.ComponentResourceLocation.Application);
    }

    [System.CodeDom.Compiler.GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    public void Connect(int connectionId, object target)
    {
        switch (connectionId)
        {
            case 2:
                this.VisualLayoutGrid = target.As<global::Microsoft.UI.Xaml.Controls.Grid>();
                break;
            case 4:
                this.OcrFlyLayer = target.As<global::Microsoft.UI.Xaml.Controls.Canvas>();
                break;
            case 5:
                this.OcrFloatBox = target.As<global::Microsoft.UI.Xaml.Controls.Border>();
                break;
            case 6:
                this.OcrFloatBoxTranslate = target.As<global::Microsoft.UI.Xaml.Media.TranslateTransform>();
                break;
            case 8:
                this.OcrScrollViewer = target.As<global::Microsoft.UI.Xaml.Controls.ScrollViewer>();
                break;
            case 11:
                this.OcrTextBlock = target.As<global::Microsoft.UI.Xaml.Controls.TextBlock>();
                break;
            case 15:
                this.AppWidgetChanger = target.As<global::Visualizer.Controls.AppWidget.WidgetChanger>();
                break;
            case 16:
                this.AppMainGlobal = target.As<global::Visualizer.Controls.AppWidget.AppGlobal>();
                break;
            case 17:
                this.AppMainSnapshoter = target.As<global::Visualizer.Controls.AppWidget.AppSnapshoter>();
                break;
            case 18:
                this.AppMainRecorder = target.As<global::Visualizer.Controls.AppWidget.AppRecorder>();
                break;
            case 19:
                this.AppMainSlowMotion = target.As<global::Visualizer.Controls.AppWidget.AppSlowMotion>();
                break;
            case 20:
                this.AppMainTimeLapser = target.As<global::Visualizer.Controls.AppWidget.AppTimeLapser>();
                break;
            case 21:
                this.AppMainStopMotion = target.As<global::Visualizer.Controls.AppWidget.AppStopMotion>();
                break;
            case 22:
                this.AppMainBarCoder = target.As<global::Visualizer.Controls.AppWidget.AppBarCoder>();
                break;
            case 23:
                this.AppMainScanDoc = target.As<global::Visualizer.Controls.AppWidget.AppScanDoc>();
                break;
            case 25:
                this.Cv1 = target.As<global::Visualizer.Controls.CamVisual.CamVisual>();
                break;
            case 26:
                this.Cv2 = target.As<global::Visualizer.Controls.CamVisual.CamVisual>();
                break;
            case 27:
                this.BrushPanel = target.As<global::Visualizer.Controls.Brush.BrushPanel>();
                break;
            case 28:
                this.HijackButton = target.As<global::Visualizer.Controls.CustomControl.CustomPlateButton>();
                break;
            case 30:
                this.DocScannerViewbox = target.As<global::Microsoft.UI.Xaml.Controls.Viewbox>();
                break;
            case 34:
                this.Counter = target.As<global::Visualizer.Controls.Common.Counter>();
                break;
            case 35:
                this.FlashOverlay = target.As<global::Microsoft.UI.Xaml.Controls.Border>();
                break;
            case 36:
                this.BarCodeCanvas = target.As<global::Microsoft.UI.Xaml.Controls.Canvas>();
                break;
            case 37:
                this.BrushGrid = target.As<global::Microsoft.UI.Xaml.Controls.Grid>();
                break;
            case 38:
                this.MagnifierCanvas = target.As<global::Microsoft.UI.Xaml.Controls.Canvas>();
                break;
            case 39:
                this.GlobalToolReceiver = target.As<global::Microsoft.UI.Xaml.Controls.Border>();
                break;
            case 40:
                this.Magnifier = target.As<global::Visualizer.Controls.Common.Magnifier>();
                break;
            case 41:
                this.BrushOverlay = target.As<global::Microsoft.Graphics.Canvas.UI.Xaml.CanvasControl>();
                break;
            case 44:
                this.PipFrameCanvas = target.As<global::Microsoft.UI.Xaml.Controls.Canvas>();
                break;
            case 45:
                this.PipFrameIndicator = target.As<global::Microsoft.UI.Xaml.Controls.Canvas>();
                break;
            case 46:
                this.PipDragZone = target.As<global::Microsoft.UI.Xaml.Controls.Border>();
                break;
            case 47:
                this.PipShadowCanvas = target.As<global::Microsoft.Graphics.Canvas.UI.Xaml.CanvasControl>();
                break;
            case 48:
                this.PipFrameBorder = target.As<global::Microsoft.UI.Xaml.Shapes.Rectangle>();
                break;
            case 49:
                this.SplitDividerCanvas = target.As<global::Microsoft.UI.Xaml.Controls.Canvas>();
                break;
            case 50:
                this.SplitDividerIndicator = target.As<global::Microsoft.UI.Xaml.Controls.Grid>();
                break;
            case 51:
                this.SplitDividerStrip = target.As<global::Microsoft.UI.Xaml.Controls.Border>();
                break;
            case 52:
                this.SplitDividerShadow = target.As<global::Microsoft.UI.Xaml.Shapes.Rectangle>();
                break;
            case 53:
                this.SplitDividerLine = target.As<global::Microsoft.UI.Xaml.Shapes.Rectangle>();
                break;
            case 54:
                this.SplitDividerArrowLeft = target.As<global::Microsoft.UI.Xaml.Controls.Viewbox>();
                break;
            case 55:
                this.SplitDividerArrowRight = target.As<global::Microsoft.UI.Xaml.Controls.Viewbox>();
                break;
            case 56:
                this.SplitDividerArrowRightShift = target.As<global::Microsoft.UI.Xaml.Media.TranslateTransform>();
                break;
            case 57:
                this.SplitDividerArrowLeftShift = target.As<global::Microsoft.UI.Xaml.Media.TranslateTransform>();
                break;
            case 58:
                this.DocScannerCanvas = target.As<global::Microsoft.UI.Xaml.Controls.Canvas>();
                break;
            case 65:
                this.MainCanvas = target.As<global::Microsoft.Graphics.Canvas.UI.Xaml.CanvasSwapChainPanel>();
                break;
        }
        _contentLoaded = true; 
    }

    [System.CodeDom.Compiler.GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    public global::Microsoft.UI.Xaml.Markup.IComponentConnector GetBindingConnector(int connectionId, object target)
    {
        global::Microsoft.UI.Xaml.Markup.IComponentConnector returnValue = null;
        if (connectionId == 1)
        {
            global::Visualizer.Controls.BaseControl castedTarget = (global::Visualizer.Controls.BaseControl)target;
            global::Visualizer.MainControl.MainControl_obj1_Bindings bindings = new global::Visualizer.MainControl.MainControl_obj1_Bindings();
            returnValue = bindings;
            bindings.SetDataRoot(this);
            bindings.SetConverterLookupRoot(this);
            this.Bindings = bindings;
            castedTarget.Loading += bindings.Loading;
        }
        return returnValue;
    }

    [System.CodeDom.Compiler.GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    private static partial class XamlBindingSetters
    {
        public static void Set_Microsoft_UI_Xaml_UIElement_Visibility(global::Microsoft.UI.Xaml.UIElement obj, global::Microsoft.UI.Xaml.Visibility value)
        {
            obj.Visibility = value;
        }
        public static void Set_Visualizer_Controls_CamVisual_CamVisual_ControlVisibility(global::Visualizer.Controls.CamVisual.CamVisual obj, global::Microsoft.UI.Xaml.Visibility value)
        {
            obj.ControlVisibility = value;
        }
        public static void Set_Microsoft_UI_Xaml_Controls_ProgressRing_IsActive(global::Microsoft.UI.Xaml.Controls.ProgressRing obj, bool value)
        {
            obj.IsActive = value;
        }
        public static void Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(global::Microsoft.UI.Xaml.Controls.TextBlock obj, string value, string targetNullValue)
        {
            if (value == null && targetNullValue != null)
            {
                value = targetNullValue;
            }
            obj.Text = value ?? global::System.String.Empty;
        }
        public static void Set_Visualizer_Controls_AppWidget_AppWidgetMessage_AutoHideMessage(global::Visualizer.Controls.AppWidget.AppWidgetMessage obj, global::Visualizer.Model.AppWidgetMessageModel value, string targetNullValue)
        {
            if (value == null && targetNullValue != null)
            {
                value = (global::Visualizer.Model.AppWidgetMessageModel)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Visualizer.Model.AppWidgetMessageModel), targetNullValue);
            }
            obj.AutoHideMessage = value;
        }
    }
}
