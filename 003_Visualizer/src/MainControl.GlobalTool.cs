/*
 * Routes pointer input from GlobalToolReceiver to a magnifier or a document brush with pen, eraser
 * and highlighter modes. The tool is fixed when the pointer is pressed and held until release.
 * Strokes go into an offscreen target, penRT, which BrushOverlay shows at once. A 200 ms timer,
 * running only in brush mode, renders penRT plus decorations through drawBoard into a frame for
 * layer whenever isCanvasDirty is set. Highlighter properties keep a rectangle clamped to the
 * current frame size, and a device rebuild recreates penRT empty.
 */
using System;
using System.Numerics;
using Windows.Foundation;
using Windows.UI;
using Microsoft.Graphics.Canvas;
using Microsoft.Graphics.Canvas.Geometry;
using Microsoft.Graphics.Canvas.UI.Xaml;
using Microsoft.UI.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Input;
using Visualizer.Controls.Brush;
using BelreLix.ImageFlow.Flow;
using BelreLix.ImageFlow.Gpu;
using CommunityToolkit.Mvvm.Input;
using BelreLix.ImageFlow;

namespace Visualizer
{
    public sealed partial class MainControl
    {
        private void InitGlobalTools()
        {
            // PointerCanceled shares the capture-lost handler, so a cancelled pointer ends the
            // action as a release would.
            GlobalToolReceiver.PointerPressed += GlobalToolReceiverOnPointerPressed;
            GlobalToolReceiver.PointerMoved += GlobalToolReceiverOnPointerMoved;
            GlobalToolReceiver.PointerReleased += GlobalToolReceiverOnPointerReleased;
            GlobalToolReceiver.PointerCaptureLost += GlobalToolReceiverOnPointerCaptureLost;
            GlobalToolReceiver.PointerCanceled += GlobalToolReceiverOnPointerCaptureLost;

            // BrushOverlay uses drawBoard's device so that penRT, which lives on that device, can
            // be drawn onto it.
            BrushOverlay.CustomDevice = drawBoard.Device;
            BrushOverlay.Draw += BrushOverlay_OnDraw;
            drawBoard.DeviceRebuilt += OnDrawBoardDeviceRebuilt;

            InitBrushCanvas();
        }

        private void GlobalToolReceiverOnPointerPressed(object sender, PointerRoutedEventArgs e)
        {
            isMouseDown = true;
            pressPoint = e.GetCurrentPoint(GlobalToolReceiver).Position;// 记录按下时的位置
            // Both move points start at the press point, so the first move's shift and the first
            // pen segment are measured from where the press happened.
            shiftX = 0;
            shiftY = 0;
            lastMovePoint = pressPoint;
            movePoint = pressPoint;
            // Capturing the pointer keeps moves and the release arriving here even when the
            // pointer leaves the element.
            GlobalToolReceiver.CapturePointer(e.Pointer);
            
            // The mode chosen here governs every move and the release until the pointer goes up.
            lastPressedGlobalToolMode = CheckCurrentMode(e);
            
            switch (lastPressedGlobalToolMode)
            {
                case GlobalToolMode.Magnifier:
                    break;
                case GlobalToolMode.Brush: 
                    if (IsBrushMode) BrushPointerPressed(e);
                    break;
            }
        }
        
        private void GlobalToolReceiverOnPointerMoved(object sender, PointerRoutedEventArgs e)
        {
            var pos = e.GetCurrentPoint(GlobalToolReceiver).Position;

            // While the clone window is visible, a move into the top 100 px is dropped when it
            // lies more than 100 px from lastMovePoint (squared distance over 10000). Example: pos
            // (50, 20) with lastMovePoint (50, 150) gives 16900, so the move is ignored.
            if (HostWindow.CloneImageWindow.CustomVisible)
            {
                if (pos.Y < 100 && GetPoweredDistance(pos, lastMovePoint) > 10000)
                {
                    return;
                }
            }
            
            lastMovePoint = movePoint;
            movePoint = pos;
            // The shift is the step between two accepted positions. Highlighter dragging adds it
            // to position and size.
            shiftX = movePoint.X - lastMovePoint.X;
            shiftY = movePoint.Y - lastMovePoint.Y;
            
            switch (lastPressedGlobalToolMode)
            {
                case GlobalToolMode.Magnifier:
                    if (IsMagnifierEnabled) MagnifierPointerMoved(e);
                    break;
                case GlobalToolMode.Brush:
                    if (IsBrushMode) BrushPointerMoved(e);
                    break;
                default:
                    // With no press, a highlighter still gets moves, so a magnetic highlighter
                    // follows the pointer and an unmagnetic one updates its hover cursor.
                    if (IsBrushMode && BrushActionMode == BrushActionMode.HighLighter) BrushPointerMoved(e);
                    break;
            }
        }
        
        private void GlobalToolReceiverOnPointerReleased(object sender, PointerRoutedEventArgs e)
        {
            isMouseDown = false;
            GlobalToolReceiver.ReleasePointerCapture(e.Pointer);

            // The release uses the mode fixed at press time; it is then cleared, so later moves
            // without a press fall back to the default branch.
            var mode = lastPressedGlobalToolMode;
            lastPressedGlobalToolMode = GlobalToolMode.None;
            switch (mode)
            {
                case GlobalToolMode.Magnifier:
                    break;
                case GlobalToolMode.Brush:
                    if (IsBrushMode) BrushPointerReleased(e);
                    break;
                default:
                    // Magnifier and no-tool releases need no brush work; only the brush path
                    // continues.
                    return;
            }
        }

        private void GlobalToolReceiverOnPointerCaptureLost(object sender, PointerRoutedEventArgs e)
        {
            // isMouseDown is already false after a normal release, so a later capture-lost or
            // cancel does not run the release a second time.
            if (!isMouseDown)
                return;
            GlobalToolReceiverOnPointerReleased(sender, e);         //将指针定义为释放
        }
        
        private GlobalToolMode CheckCurrentMode(PointerRoutedEventArgs e)
        {
            // If both tools are on, a press that hits the magnifier goes to the magnifier. Any
            // other press goes to the brush.
            if (IsMagnifierEnabled && IsHitMagnifier(e.GetCurrentPoint(GlobalToolReceiver)))
            { 
                return GlobalToolMode.Magnifier;
            }

            if (IsBrushMode)
            {
                return GlobalToolMode.Brush;
            }
            
            return GlobalToolMode.None;
        }

        public static Visibility GetGlobalToolVisibility(bool isBrushMode, bool isMagnifierEnabled)
        {
            // The receiver shows while either tool is on and collapses when both are off.
            return (isBrushMode || isMagnifierEnabled) ? Visibility.Visible : Visibility.Collapsed;
        }

        #region 文档画笔

        public bool IsBrushMode
        {
            get => isBrushMode;
            set
            {
                // The SetField result is ignored, so the timer, layer and dirty flag are updated
                // even when the value does not change. Relies on brushUpdateTimer having been
                // created by InitBrushCanvas.
                SetField(ref isBrushMode, value);
                if (isBrushMode)
                {
                    brushUpdateTimer.Start();
                }
                else
                {
                    brushUpdateTimer.Stop();
                }
                layer.IsEnabled = isBrushMode;
                // Marking dirty makes the next timer tick push a fresh frame.
                isCanvasDirty = true;
                if (isBrushMode)
                {
                    Tracer?.TrackGlobalTool(GlobalToolMode.Brush.ToString(), brushActionMode.ToString());
                }
            }
        }
        
        public BrushActionMode BrushActionMode
        {
            get => brushActionMode;
            set
            {
                // Returns early when the mode does not change, so no tracking or invalidation
                // happens on repeated sets.
                if (!SetField(ref brushActionMode, value)) return;
                if (brushActionMode == BrushActionMode.HighLighter)
                {
                    // A highlighter with no size yet gets the default centred quarter-frame
                    // rectangle before it is first drawn.
                    if (highLighterWidth == 0 || highLighterHeight == 0)
                    {
                        ResetDefaultHighLighter();
                    }
                    isCanvasDirty = true;
                }
                BrushOverlay?.Invalidate();
                if (isBrushMode)
                {
                    Tracer?.TrackGlobalTool(GlobalToolMode.Brush.ToString(), brushActionMode.ToString());
                }
            }
        }
        
        /// <summary>
        /// 画笔画布的初始化事件。
        /// </summary>
        private void InitBrushCanvas()
        {
            InitBrushUpdateTimer();
            BrushPanel.InitBrushColor(brushColor);
            InitBrushEraser();
        }

        private void InitBrushUpdateTimer()
        {
            // Creates the timer only once, so repeated initialisation does not add a second Tick
            // handler.
            if (brushUpdateTimer != null) return;
            brushUpdateTimer = new DispatcherTimer
            {
                Interval = TimeSpan.FromMilliseconds(200)
            };
            brushUpdateTimer.Tick += (_, _) =>
            {
                // A tick does nothing unless something changed and no render is already in
                // progress, so layer frames are produced at most every 200 ms.
                if (!isCanvasDirty) return;
                if (brushRendering) return;

                brushRendering = true;
                // The flag is cleared before rendering so that changes made afterwards are not
                // lost. A failed render sets it again so the next tick retries.
                isCanvasDirty = false;
                try
                {
                    RenderBrushToLayer();
                }
                catch (Exception ex)
                {
                    isCanvasDirty = true;
                    Helpers.AppDiagnostics.Report("Brush", ex, "RenderBrushToLayer");
                }
                finally
                {
                    brushRendering = false;
                }
            };
        }

        // ================= Rendering =================
        private void RenderBrushToLayer()
        {
            // Draws penRT plus decorations into a drawBoard frame and hands the read-back frame to
            // layer. When there is no draw scope or no frame, the dirty flag is set again so the
            // next tick retries.
            if (penRT == null) return;
            // 刷新期间 DrawBoard.DrawScreen 不会再产生 Present 回调,任何 BeginDraw 都会空转。
            if (drawBoard.IsStopped) return;

            FrameData frame;
            using (var scope = drawBoard.BeginDraw())
            {
                if (scope == null)
                {
                    isCanvasDirty = true;
                    return;
                }
                var session = scope.Session;
                // Clearing to transparent keeps earlier frame content out of this one.
                session.Clear(Color.FromArgb(0, 0, 0, 0));
                session.DrawImage(penRT);
                DrawDecorations(session);
            }
            // The frame is read only after the draw scope has been disposed.
            frame = drawBoard.ReadFrame();

            if (frame == null)
            {
                isCanvasDirty = true;
                return;
            }
            
            layer.AddLayerFrame(frame);
        }

        private void OnDrawBoardDeviceRebuilt(CanvasDevice newDevice)
        {
            // The old target belongs to the lost device and is discarded, so all strokes drawn so
            // far are gone after a rebuild.
            penRT?.Dispose();
            penRT = null;
            // With no known frame size, penRT stays null and every drawing path returns early
            // until a target exists.
            if (currentFrameWidth > 0 && currentFrameHeight > 0)
            {
                penRT = new CanvasRenderTarget(newDevice, currentFrameWidth, currentFrameHeight, 96);
            }
            BrushOverlay.CustomDevice = newDevice;
            isCanvasDirty = true;
            BrushOverlay.Invalidate();
        }
        /// <summary>
        /// 在笔迹画布上绘图，返回是否绘制成功。
        /// </summary>
        private bool DrawOnPenRT(Action<CanvasDrawingSession> draw)
        {
            // Returns false without drawing while the target is missing, a rebuild is pending, or
            // the board is stopped or rebuilding.
            if (penRT == null || isBrushRebuildPending || drawBoard.IsStopped || drawBoard.IsRebuilding) return false;
            try
            {
                using (var ds = penRT.CreateDrawingSession())
                {
                    draw(ds);
                }
                return true;
            }
            catch (Exception ex) when (ex.HResult - DeviceRemovedHResult is >= 0 and <= 2 || ex.HResult == RecreateTargetHResult)
            {
                drawBoard.Device.RaiseDeviceLost();
                isCanvasDirty = true;
                return false;
            }
        }
        
        /// <summary>
        /// Shared by the overlay and the layer render, so both show the same eraser ring and
        /// highlighter.
        /// </summary>
        private void DrawDecorations(CanvasDrawingSession ds)
        {
            // The eraser ring is drawn only while the pointer is down, centred on movePoint with
            // radius eraserSize and line width 3.
            if (brushActionMode == BrushActionMode.Eraser && isMouseDown)
            {
                ds.DrawCircle(movePoint.ToVector2(), eraserSize, Color.FromArgb(255, 255, 255, 255), 3, eraserRingStroke);
            }

            if (brushActionMode == BrushActionMode.HighLighter)
            {
                if (isHighLighterMaskEnabled)
                {
                    var maskRect = new Rect(0, 0, currentFrameWidth, currentFrameHeight);
                    using var maskGeometry = CanvasGeometry.CreateRectangle(drawBoard.Device, maskRect);
                    using var cleanGeometry = CanvasGeometry.CreateRectangle(drawBoard.Device, highLighterArea);
                    // The Alternate fill rule leaves the overlap of the two rectangles unfilled,
                    // so the mask darkens only what lies outside highlighterArea.
                    using var tempGeometry = CanvasGeometry.CreateGroup(drawBoard.Device,
                        new[] { maskGeometry, cleanGeometry }, CanvasFilledRegionDetermination.Alternate);

                    // Alpha is 155 + intensity, capped at 255. For example, intensity 50 gives
                    // alpha 205.
                    ds.FillGeometry(tempGeometry, GetHighLighterMaskColor(true, highLighterIntensity));
                }
                else
                {
                    ds.FillRectangle(highLighterArea,
                        GetHighLighterColor(false, highLighterIntensity));
                }
            }
        }
        
        // 仅绘制到 UI，永不进入 FlowPipeline
        private void BrushOverlay_OnDraw(CanvasControl sender, CanvasDrawEventArgs args)
        {
            // Before a target exists, the overlay draws nothing, not even decorations.
            if (penRT == null)
            {
                return;
            }

            args.DrawingSession.DrawImage(penRT);

            DrawDecorations(args.DrawingSession);
        }

        #region 调色板
        public Color BrushColor
        {
            get => brushColor;
            set => SetField(ref brushColor, value);
        }

        /// <summary>
        /// The pen uses BrushSize as line width and as the diameter of the joint dot.
        /// </summary>
        public int BrushSize
        {
            get => brushSize;
            set => SetField(ref brushSize, value);
        }

        /// <summary>
        /// The eraser uses EraserSize as the radius of both the erased circle and its ring.
        /// </summary>
        public int EraserSize
        {
            get => eraserSize;
            set => SetField(ref eraserSize, value);
        }
        #endregion

        private void InitBrushEraser()
        {
            BrushPanel.ClearCommand = new RelayCommand(ClearBrush);
        }

        private void ClearBrush()
        {
            // If the clear cannot be drawn, nothing is marked dirty or invalidated.
            if (!DrawOnPenRT(ds => ds.Clear(Color.FromArgb(0, 0, 0, 0))))
            {
                return;
            }
            isCanvasDirty = true;
            BrushOverlay?.Invalidate();
        }

        #region 高亮板
        
        public int HighLighterX
        {
            get => highLighterX;
            set
            {
                if (value < 0) value = 0;
                // Keeps X between 0 and frame width minus highlighter width. Example: frame 1920,
                // width 480, value 1500 gives 1980 >= 1920, so X becomes 1440.
                if (value + highLighterWidth >= currentFrameWidth)
                {
                    value = currentFrameWidth - highLighterWidth;
                }
                SetField(ref highLighterX, value);
                // highlighterArea is rebuilt from the clamped value, so drawing always matches the
                // property.
                highLighterArea = new Rect(value, highLighterArea.Y, highLighterArea.Width, highLighterArea.Height);
                isCanvasDirty = true;
                BrushOverlay?.Invalidate();
            }
        }

        public int HighLighterY
        {
            get => highLighterY;
            set
            {
                if (value < 0) value = 0;
                if (value + highLighterHeight >= currentFrameHeight)
                {
                    // Same clamp as X on the vertical axis. Example: frame 1080, height 270, value
                    // 900 gives 630.
                    value = currentFrameHeight - highLighterHeight;
                }
                SetField(ref highLighterY, value);
                highLighterArea = new Rect(highLighterArea.X, value, highLighterArea.Width, highLighterArea.Height);
                isCanvasDirty = true;
                BrushOverlay?.Invalidate();
            }
        }

        public int HighLighterWidth
        {
            get => highLighterWidth;
            set
            {
                // Width stays between 100 and the frame width. Setting it does not re-clamp X, so
                // callers set width before X.
                if (value < 100) value = 100;
                if (value > currentFrameWidth)
                {
                    value = currentFrameWidth;
                }
                SetField(ref highLighterWidth, value);
                highLighterArea = new Rect(highLighterArea.X, highLighterArea.Y, value, highLighterArea.Height);
                isCanvasDirty = true;
                BrushOverlay?.Invalidate();
            }
        }

        public int HighLighterHeight
        {
            get => highLighterHeight;
            set
            {
                // Height stays between 100 and the frame height. Example: 60 becomes 100.
                if (value < 100) value = 100;
                if (value > currentFrameHeight)
                {
                    value = currentFrameHeight;
                }
                SetField(ref highLighterHeight, value);
                highLighterArea = new Rect(highLighterArea.X, highLighterArea.Y, highLighterArea.Width, value);
                isCanvasDirty = true;
                BrushOverlay?.Invalidate();
            }
        }

        public bool IsHighLighterMagnetic
        {
            get => isHighLighterMagnetic;
            set
            {
                SetField(ref isHighLighterMagnetic, value);
                if (isHighLighterMagnetic)
                {
                    // Width is set before X so that the X clamp uses the full frame width and X
                    // lands at 0.
                    HighLighterWidth = currentFrameWidth;
                    HighLighterX = 0;
                }
                else
                {
                    // Turning magnetism off restores the default centred rectangle.
                    ResetDefaultHighLighter();
                }
                isCanvasDirty = true;
            }
        }

        public bool IsHighLighterMaskEnabled
        {
            get => isHighLighterMaskEnabled;
            set
            {
                SetField(ref isHighLighterMaskEnabled, value);
                isCanvasDirty = true;
                BrushOverlay?.Invalidate();
            }
        }
        
        public int HighLighterIntensity
        {
            get => highLighterIntensity;
            set
            {
                SetField(ref highLighterIntensity, value);
                isCanvasDirty = true;
                BrushOverlay?.Invalidate();
            }
        }
        
        private void ResetDefaultHighLighter()
        {
            // Does nothing until a frame width is known. Example: 1920x1080 gives 480x270 at (720,
            // 405).
            if (currentFrameWidth == 0) return;
            HighLighterWidth = currentFrameWidth / 4;
            // Example: a frame 300 high gives 75, which is clamped to 100, so Y becomes (300 -
            // 100) / 2 = 100.
            HighLighterHeight = currentFrameHeight / 4;
            HighLighterX = (currentFrameWidth - highLighterWidth) / 2;
            HighLighterY = (currentFrameHeight - highLighterHeight) / 2;
        }

        private CursorDirection RefreshHighLighterCursorByPoint(Point pos, bool isTouchPoint = false)
        {
            var distance = isTouchPoint
                ? Math.Pow(OcrBoxDefaultTopGap, 2)
                : Math.Pow(OcrBoxDefaultRightGap, 2);
            // Touch uses the wider outer margin (50 px instead of 10) and the other corner radius
            // constant.
            var outerBoundary = isTouchPoint ? 50 : 10;
            var rect = highLighterArea;
            // Points beyond the rectangle expanded by the margin get the arrow cursor and are
            // treated as outside.
            if (pos.X < rect.Left - outerBoundary || pos.Y < rect.Top - outerBoundary || pos.X > rect.Right + outerBoundary || pos.Y > rect.Bottom + outerBoundary)
            {
                ProtectedCursor = InputSystemCursor.Create(InputSystemCursorShape.Arrow);
                return CursorDirection.Outer;
            }
            // 根据鼠标指针位置更改指针形状  
            if (Math.Pow(pos.X - rect.Left, 2) + Math.Pow(pos.Y - rect.Top, 2) < distance)
            {
                // Corners are tested before edges using squared distance against the squared
                // radius, so points near a corner resize both axes.
                ProtectedCursor = InputSystemCursor.Create(InputSystemCursorShape.SizeNorthwestSoutheast);
                return CursorDirection.NorthWest;
            }
            else if (Math.Pow(pos.X - rect.Right, 2) + Math.Pow(pos.Y - rect.Top, 2) < distance)
            {
                ProtectedCursor = InputSystemCursor.Create(InputSystemCursorShape.SizeNortheastSouthwest);
                return CursorDirection.NorthEast;
            }
            else if (Math.Pow(pos.X - rect.Right, 2) + Math.Pow(pos.Y - rect.Bottom, 2) < distance)
            {
                ProtectedCursor = InputSystemCursor.Create(InputSystemCursorShape.SizeNorthwestSoutheast);
                return CursorDirection.SouthEast;
            }
            else if (Math.Pow(pos.X - rect.Left, 2) + Math.Pow(pos.Y - rect.Bottom, 2) < distance)
            {
                ProtectedCursor = InputSystemCursor.Create(InputSystemCursorShape.SizeNortheastSouthwest);
                return CursorDirection.SouthWest;
            }
            else if (Math.Abs(pos.Y - rect.Top) <= outerBoundary)
            {
                // Edges are tested top, bottom, left, right in that order. On a rectangle only a
                // few pixels high, a point near both top and bottom resolves to North.
                ProtectedCursor = InputSystemCursor.Create(InputSystemCursorShape.SizeNorthSouth);
                return CursorDirection.North;
            }
            else if (Math.Abs(pos.Y - rect.Bottom) <= outerBoundary)
            {
                ProtectedCursor = InputSystemCursor.Create(InputSystemCursorShape.SizeNorthSouth);
                return CursorDirection.South;
            }
            else if (Math.Abs(pos.X - rect.Left) <= outerBoundary)
            {
                ProtectedCursor = InputSystemCursor.Create(InputSystemCursorShape.SizeWestEast);
                return CursorDirection.West;

            }
            else if (Math.Abs(pos.X - rect.Right) <= outerBoundary)
            {
                ProtectedCursor = InputSystemCursor.Create(InputSystemCursorShape.SizeWestEast);
                return CursorDirection.East;

            }
            // Anything left is inside the rectangle away from its edges, and dragging there moves
            // the rectangle.
            ProtectedCursor = InputSystemCursor.Create(InputSystemCursorShape.Hand);
            return CursorDirection.Inner;
        }

        private static Color GetHighLighterColor(bool isMaskEnabled, int intensity)
        {
            // Alpha is 40 + intensity, capped at 255. With the mask on, the tint is fully
            // transparent. Example: intensity 100 gives alpha 140.
            var effectiveIntensity = 40 + intensity;
            if (effectiveIntensity > 255) effectiveIntensity = 255;
            return isMaskEnabled ? Color.FromArgb(0, 0, 0, 0) : Color.FromArgb((byte)effectiveIntensity, 179, 193, 27);
        }

        private static Color GetHighLighterMaskColor(bool isMaskEnabled, int intensity)
        {
            var effectiveIntensity = 155 + intensity;
            if (effectiveIntensity > 255) effectiveIntensity = 255;
            return isMaskEnabled ? Color.FromArgb((byte)effectiveIntensity, 0, 0, 0) : Color.FromArgb(0, 0, 0, 0);
        }

        #endregion

        #region 文档指针事件

        public static Visibility GetBrushPanelVisibility(Visibility controlVisibility, bool isBrushMode)
        {
            // The brush panel shows only when the control is visible and brush mode is on.
            return controlVisibility != Visibility.Visible || !isBrushMode ? Visibility.Collapsed : Visibility.Visible;
        }

        private void BrushPointerPressed(PointerRoutedEventArgs e)
        {
            switch (brushActionMode)
            {
                // The pen draws nothing on press. Its first segment comes on the first move,
                // starting from the press point.
                case BrushActionMode.Pen:
                    break;
                case BrushActionMode.Eraser:
                    // Redraws the overlay so the eraser ring appears under the pointer straight
                    // away.
                    BrushOverlay.Invalidate();
                    break;
                case BrushActionMode.HighLighter:
                    isDraggingHighLighter = true;
                    break;
                default:
                    // Any mode outside the three handled ones throws.
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void BrushPointerReleased(PointerRoutedEventArgs e)
        {
            switch (brushActionMode)
            {
                case BrushActionMode.Pen:
                    break;
                case BrushActionMode.Eraser:
                    // By now isMouseDown is false, so this redraw removes the eraser ring, and the
                    // dirty flag pushes that change to the layer.
                    isCanvasDirty = true;
                    BrushOverlay.Invalidate();
                    break;
                case BrushActionMode.HighLighter:
                    isDraggingHighLighter = false;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void BrushPointerMoved(PointerRoutedEventArgs e)
        {
            // A magnetic highlighter tracks the pointer so its bottom edge sits at the pointer,
            // pressed or not. Example: pointer Y 500 with height 100 gives Y 400, and pointer Y 50
            // gives 0.
            if (brushActionMode == BrushActionMode.HighLighter && isHighLighterMagnetic)
            {
                var targetHighLighterY = movePoint.Y - highLighterHeight;
                if (targetHighLighterY < 0) targetHighLighterY = 0;
                HighLighterY = (int)targetHighLighterY;
                isCanvasDirty = true;
                return;
            }

            if (brushActionMode == BrushActionMode.HighLighter && !isHighLighterMagnetic)
            {
                // A mouse picks its resize handle while hovering. For touch, the handle is chosen
                // during the press, using the touch tolerances.
                if (!isMouseDown)
                {
                    resizeCursor = RefreshHighLighterCursorByPoint(movePoint);
                }
                else
                {
                    if (e.Pointer.PointerDeviceType == PointerDeviceType.Touch)
                        resizeCursor = RefreshHighLighterCursorByPoint(movePoint, true);
                }
            }
            
            if (!isMouseDown) return;
            switch (brushActionMode)
            {
                case BrushActionMode.Pen:
                    {
                        if (DrawOnPenRT(ds =>
                        {
                            // Draws a segment from the previous point plus a round dot at that
                            // point, so consecutive segments join without gaps.
                            ds.DrawLine(lastMovePoint.ToVector2(), movePoint.ToVector2(), brushColor, brushSize);
                            ds.FillCircle(lastMovePoint.ToVector2(), brushSize / 2f, brushColor);
                        }))
                        {
                            BrushOverlay.Invalidate();
                            isCanvasDirty = true;
                        }
                        break;
                    }

                case BrushActionMode.Eraser:
                    {
                        if (DrawOnPenRT(ds =>
                        {
                            // 备份并设置为清除模式
                            var originalBlend = ds.Blend;
                            // Copy blending writes the transparent pixels directly. With normal
                            // blending, a transparent fill would leave the strokes unchanged.
                            ds.Blend = CanvasBlend.Copy;

                            // 绘制透明的实心圆
                            ds.FillCircle(movePoint.ToVector2(), eraserSize, Color.FromArgb(0, 0, 0, 0));

                            // 恢复正常绘图模式
                            ds.Blend = originalBlend;
                        }))
                        {
                            BrushOverlay.Invalidate();
                            isCanvasDirty = true;
                        }
                        break;
                    }

                case BrushActionMode.HighLighter:
                    // Each handle applies the pointer shift to the edges it owns. Example for
                    // North with shiftY -10: Y goes from 400 to 390 and height from 270 to 280, so
                    // the bottom edge stays put.
                    if (isDraggingHighLighter && isHighLighterMagnetic is false)
                    {
                        switch (resizeCursor)
                        {
                            case CursorDirection.Outer:
                                break;
                            case CursorDirection.Inner:
                                // Inner moves the whole rectangle. Each setter clamps it against
                                // the frame.
                                HighLighterX = highLighterX + (int) shiftX;
                                HighLighterY = highLighterY + (int) shiftY;
                                break;
                            case CursorDirection.East:
                                HighLighterWidth = highLighterWidth + (int) shiftX;
                                break;
                            case CursorDirection.South:
                                HighLighterHeight = highLighterHeight + (int) shiftY;
                                break;
                            case CursorDirection.North:
                                HighLighterY += (int)shiftY;
                                HighLighterHeight = highLighterHeight - (int) shiftY;
                                break;
                            case CursorDirection.West:
                                HighLighterX += (int) shiftX;
                                HighLighterWidth = highLighterWidth - (int) shiftX;
                                break;
                            case CursorDirection.SouthEast:
                                HighLighterWidth += (int) shiftX;
                                HighLighterHeight += (int) shiftY;
                                break;
                            case CursorDirection.NorthEast:
                                HighLighterWidth += (int) shiftX;
                                HighLighterY += (int) shiftY;
                                HighLighterHeight -= (int) shiftY;
                                break;
                            case CursorDirection.SouthWest:
                                HighLighterHeight += (int) shiftY;
                                HighLighterX += (int) shiftX;
                                HighLighterWidth -= (int) shiftX;
                                break;
                            case CursorDirection.NorthWest:
                                HighLighterX += (int) shiftX;
                                HighLighterWidth -= (int) shiftX;
                                HighLighterY += (int) shiftY;
                                HighLighterHeight -= (int) shiftY;
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        #endregion

        #endregion
        
        #region 放大镜指针事件
        private static double GetPoweredDistance(Point a, Point b)
        {
            // The squared distance avoids a square root; callers compare it with squared
            // thresholds such as 10000 for 100 px.
            return Math.Pow(b.X - a.X, 2) + Math.Pow(b.Y - a.Y, 2);
        }

        public double MagnifierX
        {
            get => magnifierX;
            set => SetField(ref magnifierX, value);
        }

        public double MagnifierY
        {
            get => magnifierY;
            set => SetField(ref magnifierY, value);
        }

        public bool IsMagnifierEnabled
        {
            get => isMagnifierEnabled;
            set
            {
                // Tracking happens only when the value actually changes to enabled.
                if (!SetField(ref isMagnifierEnabled, value))
                {
                    return;
                }
                if (isMagnifierEnabled)
                {
                    Tracer?.TrackGlobalTool(GlobalToolMode.Magnifier.ToString(), "");
                }
            }
        }
        #endregion
    }
}
