/*
 * Builds and tears down the image-flow graph that carries frames from the two camera views, Cv1
 * and Cv2, through per-view adjust, filter and freeze stages into one composer, and on through
 * render, overlay, clone, snapshot, time-lapse, pick, record and dispose stages. The render stage
 * calls back here for each frame. That callback presents the frame, then posts size changes,
 * brush-target rebuilds and QR, magnifier and document-scan overlay updates to the UI dispatcher
 * queue. Hotkey handlers act on the CamVisual passed as their extra argument, and the mouse and
 * PiP handlers map pointer input and the composer's PiP rectangle onto the views.
 * InitImageFlowGraph must run before any callback fires, since the callbacks use the stages,
 * presenter and draw board it creates. DisposeFlowGraph undoes this: it unhooks, disables and
 * disposes the stages, then the UI-owned present resources, then the shared buffer pool.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Pipes;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Timers;
using BelreLix.BindingContext;
using BelreLix.Core.ToolKit;
using BelreLix.ImageFlow.Flow;
using BelreLix.ImageFlow.Diagnostics;
using BelreLix.ImageFlow.Gpu;
using Microsoft.Graphics.Canvas;
using Microsoft.Graphics.Canvas.UI;
using Microsoft.Graphics.Canvas.UI.Xaml;
using Microsoft.UI;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Media.Imaging;
using Visualizer.Controls;
using Visualizer.Controls.CamVisual;
using Visualizer.Helpers;
using BelreLix.ImageFlow;
using NLog;
using Windows.ApplicationModel;
using Windows.Foundation;
using Windows.Media.Capture;
using Windows.System;
using Windows.System.Display;
using Visualizer.Controls.AppWidget;
using Visualizer.Controls.Common;
using Visualizer.Languages;
using WinAppTools.HotKey;
using WinRT;
using WinUIEx;

namespace Visualizer;

public sealed partial class MainControl : BaseControl, IComponentConnector
{
    private bool KeyToggleAutoWhiteBalance(CustomVirtualKey key, VirtualKeyModifiers modifiers, Object extArgs)
    {
        // extArgs must be a CamVisual; any other object makes the cast throw. Like every key
        // handler here, this returns true whether or not it changed anything.
        var camera = (CamVisual)extArgs;
        // Auto white balance toggles only when three checks pass: the 3A area is enabled for white
        // balance, a camera is attached, and the camera reports auto white balance ability.
        if (!CamVisual.Get3AAreaEnabled(camera.CameraContext, camera.CameraContext.HasWhiteBalanceAbility))
            return true;

        if(camera.CameraContext.Camera == null) 
            return true;

        if (!camera.CameraContext.HasAutoWhiteBalanceAbility)
            return true;

        camera.CameraContext.IsAutoWhiteBalance = !camera.CameraContext.IsAutoWhiteBalance;
        return true;
    }

    private bool KeyFocusInc(CustomVirtualKey key, VirtualKeyModifiers modifiers, Object extArgs)
    {
        var camera = (CamVisual)extArgs;
        // Focus steps are gated on the 3A area being enabled for focus, not on the adjuster used
        // by the zoom, rotate and mirror keys.
        if (!CamVisual.Get3AAreaEnabled(camera.CameraContext, camera.CameraContext.HasFocusAbility))
            return true;
        camera.FocusInc();
        return true;
    }

    private bool KeyFocusDec(CustomVirtualKey key, VirtualKeyModifiers modifiers, Object extArgs)
    {
        var camera = (CamVisual)extArgs;
        if (!CamVisual.Get3AAreaEnabled(camera.CameraContext, camera.CameraContext.HasFocusAbility))
            return true;
        camera.FocusDec();
        return true;
    }

    private bool KeyZoomInc(CustomVirtualKey key, VirtualKeyModifiers modifiers, Object extArgs)
    {
        var camera = (CamVisual)extArgs;
        // Zoom, rotate, mirror and reset keys do nothing when the view has no adjuster or its
        // adjuster is disabled.
        if (camera.Adjuster == null || !camera.Adjuster.IsEnabled)
            return true;
        camera.ZoomAdd();
        return true;
    }
    private bool KeyZoomDec(CustomVirtualKey key, VirtualKeyModifiers modifiers, Object extArgs)
    {
        var camera = (CamVisual)extArgs;
        if (camera.Adjuster == null || !camera.Adjuster.IsEnabled)
            return true;
        camera.ZoomSub();
        return true;
    }
    private bool KeyRotateLeft(CustomVirtualKey key, VirtualKeyModifiers modifiers, Object extArgs)
    {
        var camera = (CamVisual)extArgs;
        if (camera.Adjuster == null || !camera.Adjuster.IsEnabled)
            return true;
        camera.RotateLeft();
        return true;
    }
    private bool KeyRotateRight(CustomVirtualKey key, VirtualKeyModifiers modifiers, Object extArgs)
    {
        var camera = (CamVisual)extArgs;
        if (camera.Adjuster == null || !camera.Adjuster.IsEnabled)
            return true;
        camera.RotateRight();
        return true;
    }

    private bool KeyToggleHMirror(CustomVirtualKey key, VirtualKeyModifiers modifiers, Object extArgs)
    {
        var camera = (CamVisual)extArgs;
        if (camera.Adjuster == null || !camera.Adjuster.IsEnabled)
            return true;
        // Each press flips the current horizontal mirror state, so two presses restore it.
        camera.Adjuster.IsImageMirrorHorizontal = !camera.Adjuster.IsImageMirrorHorizontal;
        return true;
    }
    private bool KeyToggleVMirror(CustomVirtualKey key, VirtualKeyModifiers modifiers, Object extArgs)
    {
        var camera = (CamVisual)extArgs;
        if (camera.Adjuster == null || !camera.Adjuster.IsEnabled)
            return true;
        camera.Adjuster.IsImageMirrorVertical = !camera.Adjuster.IsImageMirrorVertical;
        return true;
    }

    private bool KeyResetImageAdjust(CustomVirtualKey key, VirtualKeyModifiers modifiers, Object extArgs)
    {
        var camera = (CamVisual)extArgs;
        if (camera.Adjuster == null || !camera.Adjuster.IsEnabled)
            return true;
        camera.Adjuster.Reset();

        return true;
    }

    private void InitImageFlowGraph()
    {
        // Both views share this one buffer pool. It is disposed after every stage in
        // DisposeFlowGraph, and the draw board below is also built on it.
        flowBufferPool = new NativeBufferPool(2147483648L, 10);
        // Every stage receives the same isAutoDropEnabled value, so the drop behaviour is uniform
        // across the graph.
        cv1Adjuster = new Adjuster(isAutoDropEnabled);
        cv1Filter = new Filter(isAutoDropEnabled);
        cv1Freezer = new Freezer(isAutoDropEnabled);
        cv2Adjuster = new Adjuster(isAutoDropEnabled);
        cv2Filter = new Filter(isAutoDropEnabled);
        cv2Freezer = new Freezer(isAutoDropEnabled);
        composer = new Composer(isAutoDropEnabled);
        reRender = new ReRender(isAutoDropEnabled);
        layer = new Layer(isAutoDropEnabled);             // Draw overlays after Render
        cloneRender = new ReRender(isAutoDropEnabled);
        snapshoter = new Snapshoter(isAutoDropEnabled);
        recorder = new Recorder(isAutoDropEnabled);
        timeLapser = new TimeLapser(isAutoDropEnabled);
        imagePicker = new ImagePicker(isAutoDropEnabled);
        disposer = new Disposer(isAutoDropEnabled);

        // Channel 0 and channel 1 tag which view a frame comes from when both chains feed the
        // shared composer.
        Cv1.FlowChannel = 0;
        Cv2.FlowChannel = 1;

        Cv1.BufferPool = flowBufferPool;
        Cv2.BufferPool = flowBufferPool;

        Cv1.Adjuster = cv1Adjuster;
        Cv1.Filter = cv1Filter;
        Cv1.Freezer = cv1Freezer;
        Cv2.Adjuster = cv2Adjuster;
        Cv2.Filter = cv2Filter;
        Cv2.Freezer = cv2Freezer;

        // The presenter is named with MainPresenterName, and OnPresenterDeviceLostReported matches
        // reports against that name, so only this presenter's losses are handled.
        mainPresenter = new Win2DPresenter(MainCanvas, MainPresenterName);
        FlowDiagnostics.DeviceLostReported += OnPresenterDeviceLostReported;
        drawBoard = new Win2DDrawBoard(flowBufferPool);
        // reRender drives the main on-screen present, and cloneRender forwards frames to the clone
        // window. They are the same stage type and differ only in their callback and graph
        // position.
        reRender.OnFrameCallback = RenderImageCallback;
        cloneRender.OnFrameCallback = CloneRenderImageCallback;

        // Each view runs adjuster → filter → freezer. Both freezers then feed composer, after
        // which the graph runs in one line: reRender → layer → cloneRender → snapshoter →
        // timeLapser → imagePicker → recorder → disposer.
        cv1Adjuster.SetNextFlow(cv1Filter);
        cv1Filter.SetNextFlow(cv1Freezer);
        cv1Freezer.SetNextFlow(composer);
        cv2Adjuster.SetNextFlow(cv2Filter);
        cv2Filter.SetNextFlow(cv2Freezer);
        cv2Freezer.SetNextFlow(composer);
        composer.SetNextFlow(reRender);
        reRender.SetNextFlow(layer);
        layer.SetNextFlow(cloneRender);
        cloneRender.SetNextFlow(snapshoter);
        snapshoter.SetNextFlow(timeLapser);
        timeLapser.SetNextFlow(imagePicker);
        imagePicker.SetNextFlow(recorder);
        recorder.SetNextFlow(disposer);

        // Only these stages are switched on here. The adjusters, freezers, composer, timeLapser,
        // recorder and disposer keep whatever enabled state they are given elsewhere.
        cv1Filter.IsEnabled = true;
        cv2Filter.IsEnabled = true;
        reRender.IsEnabled = true;
        layer.IsEnabled = true;
        cloneRender.IsEnabled = true;
        snapshoter.IsEnabled = true;
        imagePicker.IsEnabled = true;
    }

    private void DisposeFlowGraph()
    {
        // Remove GPU presenter callback
        FlowDiagnostics.DeviceLostReported -= OnPresenterDeviceLostReported;

        // Disable tasks first
        imagePicker.IsEnabled = false;
        // Clearing the render callbacks before disposal means no frame still in flight can reach
        // RenderImageCallback or CloneRenderImageCallback once teardown has begun.
        timeLapser.IsEnabled = false;
        recorder.IsEnabled = false;
        reRender.OnFrameCallback = null;
        reRender.IsEnabled = false;
        cloneRender.OnFrameCallback = null;
        cloneRender.IsEnabled = false;

        // DisposeFlow catches and logs each failure on its own, so one stage throwing does not
        // stop the rest from being disposed.
        DisposeFlow(cv1Adjuster);
        DisposeFlow(cv1Filter);
        DisposeFlow(cv1Freezer);
        DisposeFlow(cv2Adjuster);
        DisposeFlow(cv2Filter);
        DisposeFlow(cv2Freezer);
        DisposeFlow(composer);
        DisposeFlow(reRender);
        DisposeFlow(layer);
        DisposeFlow(cloneRender);
        DisposeFlow(snapshoter);
        DisposeFlow(timeLapser);
        DisposeFlow(imagePicker);
        DisposeFlow(recorder);
        DisposeFlow(disposer);

        // Presenter/DrawBoard resources are UI-owned resource islands in WinUI mode.
        var presentDisposeClaimed = 0;
        // This event lets the calling thread wait for the UI-thread disposal.
        // presentDisposeClaimed, captured by the local function, makes sure
        // DisposePresentResources runs at most once across the three possible callers.
        var uiDisposeDone = new ManualResetEventSlim();

        var posted = UiDispatcherQueue.SafeEnqueue(() =>
        {
            SignalPresentDisposeDone(uiDisposeDone);
        });

        // If the dispatcher would not accept the work, the resources are disposed inline on the
        // current thread instead.
        if (!posted)
            SignalPresentDisposeDone(uiDisposeDone);

        // The event is disposed only on the success path. On a timeout it is left alive, because a
        // UI callback that has already claimed the work may still call Set on it.
        if (uiDisposeDone.Wait(TimeSpan.FromSeconds(3)))
        {
            uiDisposeDone.Dispose();
        }
        else
        {
            // After a timeout, this call disposes in place only if the UI callback has not yet
            // claimed the work. The logged value shows which path ran.
            var inPlace = SignalPresentDisposeDone(uiDisposeDone);
            Logger.Warn($"Dispose present resources on UI thread timed out after 3s, disposed in place => {inPlace}");
        }

        // Dispose buffer pool last
        DisposeFlow(flowBufferPool);

        bool SignalPresentDisposeDone(ManualResetEventSlim done)
        {
            // Whichever caller first swaps 0 to 1 does the disposal. Any later caller returns
            // false without touching the event.
            if (Interlocked.Exchange(ref presentDisposeClaimed, 1) != 0)
                return false;
            try
            {
                DisposePresentResources();
            }
            catch (Exception ex)
            {
                Logger.Error($"Dispose present resources failed: {ex}");
            }
            finally
            {
                // The event is set even if disposal throws, so the waiting thread is never left
                // blocked.
                done.Set();
            }
            return true;
        }

        void DisposeFlow(IDisposable? item)
        {
            try
            {
                item?.Dispose();
            }
            catch (Exception ex)
            {
                Logger.Error($"Dispose {item?.GetType().Name} failed: {ex}");
            }
        }
    }

    /// <summary>
    /// Reacts only to device-loss reports whose outcome is <see cref="DeviceLossOutcome.Stopped"/>, from
    /// this window's own main presenter. It shows the display-stopped state on both camera views from
    /// the UI thread.
    /// </summary>
    private void OnPresenterDeviceLostReported(DeviceLossReport report)
    {
        // Reports with any other outcome, source or instance are ignored.
        if (report.Outcome != DeviceLossOutcome.Stopped || report.Source != "Win2DPresenter" || report.Instance != MainPresenterName)
            return;

        UiDispatcherQueue.SafeEnqueue(() =>
        {
            Cv1.DisplayStoppedVisibility = Visibility.Visible;
            Cv2.DisplayStoppedVisibility = Visibility.Visible;
        });
    }
    /// <summary>
    /// Runs on the UI thread and retries a brush render-target creation that OnFrameSizeChanged had
    /// to defer while the draw board was rebuilding. Each frame that arrives while the flag is set
    /// queues another call.
    /// </summary>
    private void AdvanceBrushRebuild(int width, int height)
    {
        if (!isBrushRebuildPending) return;
        // A stale request for an older size is dropped. A later OnFrameSizeChanged for the new
        // size handles it instead.
        if (width != currentFrameWidth || height != currentFrameHeight)
            return;
        // A stopped draw board will never finish rebuilding, so the pending flag is cleared rather
        // than retried forever.
        if (drawBoard.IsStopped)
        {
            isBrushRebuildPending = false;
            return;
        }
        try
        {
            drawBoard.EnsureSize(width, height);
            // While the rebuild is still running the flag stays set, so the next frame tries
            // again.
            if (drawBoard.IsRebuilding) return;
            penRT ??= new CanvasRenderTarget(drawBoard.Device, width, height, 96);
            isBrushRebuildPending = false;
        }
        catch (Exception ex)
        {
            // On failure the flag also stays set, so the operation is retried on the next matching
            // frame.
            AppDiagnostics.Report("Brush", ex, "AdvanceBrushRebuild");
        }
    }

    /// <summary>
    /// Runs on the UI thread when the render callback sees a new frame size. It resizes every
    /// overlay canvas to the frame's pixel size and recreates the brush render target.
    /// currentFrameWidth and currentFrameHeight are what the render callback compares against, so
    /// they are set first.
    /// </summary>
    private void OnFrameSizeChanged(int width, int height)
    {
        currentFrameWidth = width;
        currentFrameHeight = height;

        MainCanvas.Width = width;
        MainCanvas.Height = height;
        DocScannerCanvas.Width = width;
        DocScannerCanvas.Height = height;
        GlobalToolReceiver.Width = width;
        GlobalToolReceiver.Height = height;
        SplitDividerCanvas.Width = width;
        SplitDividerCanvas.Height = height;
        UpdateSplitDividerLayout();
        PipFrameCanvas.Width = width;
        PipFrameCanvas.Height = height;
        MagnifierCanvas.Width = width;
        MagnifierCanvas.Height = height;
        
        MagnifierX = width / 2 - Magnifier.MagnifierSize / 2;
        MagnifierY = height / 2 - Magnifier.MagnifierSize / 2;
        // The magnifier size scales with frame width. For example, a 1920-wide frame gives
        // (int)(1920 / 7.68) = 250.
        Magnifier.MagnifierSize = (int)(width / 7.68);
        if (!drawBoard.IsStopped)
        {
            try
            {
                // The old target is tied to the previous size, so it is discarded before the draw
                // board is resized. If the board is still rebuilding afterwards, creation is
                // deferred to AdvanceBrushRebuild.
                penRT?.Dispose();
                penRT = null;
                drawBoard.EnsureSize(width, height);
                isBrushRebuildPending = drawBoard.IsRebuilding;
                if (!isBrushRebuildPending && penRT == null)
                    penRT = new CanvasRenderTarget(drawBoard.Device, width, height, 96);
            }
            catch (Exception ex)
            {
                // Zeroing the stored size makes the next frame see a mismatch and queue this
                // method again. It also pauses PipRenderingTick, and the brush and barcode
                // resizing below is skipped for this attempt.
                currentFrameWidth = 0;
                currentFrameHeight = 0;
                AppDiagnostics.Report("Brush", ex, "OnFrameSizeChanged");
                return;
            }
        }
        BrushOverlay.Width = width;
        BrushOverlay.Height = height;
        BrushPanel.MaxHighLighterWidth = width;
        BrushPanel.MaxHighLighterHeight = height;
        // Resizing clears any existing brush strokes and restores the default highlighter.
        BrushPanel.ClearCommand.Execute(null);
        ResetDefaultHighLighter();
        BarCodeCanvas.Width = width;
        BarCodeCanvas.Height = height;
    }

    /// <summary>
    /// Called for every frame that reaches the render stage. Audio frames, frames without an image
    /// and zero-sized frames are ignored.
    /// </summary>
    private void RenderImageCallback(FrameData frame)
    {
        if (frame?.Image == null || frame.IsAudioFrame || frame.SrcWidth == 0 || frame.SrcHeight == 0)
            return;
        // Belt-and-suspenders: mirrors BaseFlow gate; main Present must never run after Render stops.
        if (!reRender.IsEnabled)
            return;

        var frameWidth = frame.Image.Width;
        var frameHeight = frame.Image.Height;
        // The step label is re-encoded only when the frame size changes. The cached bytes are then
        // reused for every frame of that size.
        var cachedStepSize = renderStepSize;
        if (cachedStepSize.width != frameWidth || cachedStepSize.height != frameHeight)
        {
            renderStepSize = (frameWidth, frameHeight);
            renderStepBytes = Encoding.UTF8.GetBytes($"Render: {frameWidth}x{frameHeight}");
        }
        FaultStateMarker.SetStep(renderStepBytes);

        // Main Win2D present — no DrawBoard dependency; must not live in QR/brush block below.
        try
        {
            FaultStateMarker.SetStep("Present"u8);
            mainPresenter?.Present(frame.Image.DataPointer, frameWidth, frameHeight);
            FaultStateMarker.SetStep("Rendered"u8);
        }
        catch (Exception ex)
        {
            AppDiagnostics.Report("MainPresenter", ex, "present");
        }

        // currentFrameWidth and currentFrameHeight change only on the UI thread, so a size change
        // is handed to the dispatcher rather than applied here. A pending brush rebuild is only
        // advanced when the size is unchanged.
        if (frameWidth != currentFrameWidth || frameHeight != currentFrameHeight)
        {
            UiDispatcherQueue.SafeEnqueue(() => OnFrameSizeChanged(frameWidth, frameHeight));
        }
        else if (isBrushRebuildPending)
        {
            UiDispatcherQueue.SafeEnqueue(() => AdvanceBrushRebuild(frameWidth, frameHeight));
        }
        try
        {
            FaultStateMarker.SetStep("DocScan"u8);
            // Document-scan and QR failures are reported separately and never stop the present
            // above or the overlay work below.
            TryInvokeDocScan(frame);
        }
        catch (Exception ex)
        {
            AppDiagnostics.Report("DocScan", ex, "TryInvokeDocScan");
        }
        var isNeedQrCode = appWidgetMode == AppWidgetMode.BarCode;
        var isNeedMagnifier = isMagnifierEnabled;
        // Overlay work is skipped entirely unless barcode mode, the magnifier or document-scan
        // mode needs it.
        if (!isNeedQrCode && !isNeedMagnifier && appWidgetMode != AppWidgetMode.ScanDoc) return;
        // The limiter is taken without waiting. If it is not free, this frame skips the overlay
        // work. Whoever ends up owning the frame must release it: the posted UI callback, or the
        // finally block below when posting fails.
        if (!imgLimiter.Wait(0)) return;

        byte[]? bufCopy = null;
        var posted = false;
        try
        {
            if (isNeedQrCode || isNeedMagnifier)
            {
                FaultStateMarker.SetStep("QrMagnifierCopy"u8);
                // The copy assumes 4 bytes per pixel, so a 1920x1080 frame copies 1920 * 1080 * 4
                // = 8,294,400 bytes. The rented array may be larger than that.
                var imageSize = frame.Image.Height * frameWidth * 4;
                bufCopy = System.Buffers.ArrayPool<byte>.Shared.Rent(imageSize);
                GCHandle handle = default;
                var tmpPointer = bufCopy.ToIntPtr(ref handle);
                frame.Image.DataPointer.CopyTo(tmpPointer, imageSize);
                // The handle filled in by ToIntPtr is freed as soon as the native copy into the
                // array finishes.
                handle.Free();

                try
                {
                    TryInvokeQrScan(bufCopy, frameWidth, frameHeight, 4);
                }
                catch (Exception ex)
                {
                    AppDiagnostics.Report("QrScan", ex, "TryInvokeQrScan");
                }
            }

            // In document-scan-only mode bufCopy stays null. The UI update still runs, but it
            // skips the magnifier and returns no buffer.
            var bufForUi = bufCopy;
            posted = UiDispatcherQueue.SafeEnqueue(() =>
            {
                try
                {
                    TryUpdateQrCode();
                    TryUpdateDocScanUi();
                    if (bufForUi != null)
                        TryToUpdateMagnifier(bufForUi, frameWidth, frameHeight);
                }
                catch (Exception ex)
                {
                    AppDiagnostics.Report("OverlayUi", ex, "TryUpdate overlays");
                }
                finally
                {
                    // Once the callback has been posted, it owns the rented buffer and the
                    // limiter, so it returns and releases both even when an overlay update throws.
                    if (bufForUi != null)
                        ArrayPool<byte>.Shared.Return(bufForUi);
                    imgLimiter.Release();
                }
            });
        }
        finally
        {
            // This covers both a failed post and an exception thrown before posting, such as
            // during the copy.
            if (!posted)
            {
                if (bufCopy != null)
                    ArrayPool<byte>.Shared.Return(bufCopy);
                imgLimiter.Release();
            }
        }
    }
    private void CloneRenderImageCallback(FrameData frame)
    {
        // Frames are forwarded to the clone window only while it reports itself visible.
        if (!HostWindow.CloneImageWindow.CustomVisible)
            return;
        HostWindow.CloneImageWindow.RenderImage(frame);
    }

    private void InitMouseTracker()
    {
        mouseTracker = new MouseTracker(MainCanvas)
        {
            TapCallback = (_,_) =>
            {
                // A tap first dismisses the widget changer if it is showing. Only a tap that the
                // changer did not handle toggles the control overlay.
                var isChangerHandledTab = false;
                if (AppWidgetChanger.Visibility == Visibility.Visible)
                {
                    ChangerVisibility = Visibility.Collapsed;
                    isChangerHandledTab = true;
                }

                if (!isChangerHandledTab)
                    ControlVisibility = (ControlVisibility == Visibility.Visible) ? Visibility.Collapsed : Visibility.Visible;
            },
            DragShiftCallback = (x, y) =>
            {
                switch (LayoutMode)
                {
                    // In single and PiP layouts all dragging goes to Cv1. In split layout a drag
                    // goes to whichever view contains the drag's starting point.
                    case VisualLayoutMode.Single:
                    case VisualLayoutMode.Pip:
                        Cv1.NotifyMouseDragShift(x, y);
                        break;
                    case VisualLayoutMode.Split:
                        if (mouseTracker.ShiftPoint != null)
                        {
                            if (MouseTracker.IsPointInsideUserControl(Cv1, mouseTracker?.AbsShiftPoint))
                                Cv1.NotifyMouseDragShift(x, y);

                            if (MouseTracker.IsPointInsideUserControl(Cv2, mouseTracker?.AbsShiftPoint))
                                Cv2.NotifyMouseDragShift(x, y);
                        }
                        break;
                    default:
                        // Layout modes other than these three throw.
                        throw new ArgumentOutOfRangeException();
                }
            },
            WheelCallback = (delta) =>
            {
                switch (LayoutMode)
                {
                    case VisualLayoutMode.Single:
                    case VisualLayoutMode.Pip:
                        // Each wheel step scales by delta / WheelDelta / 200. A delta equal to one
                        // WheelDelta therefore adds 0.005 to ImageScale.
                        Cv1.Adjuster.ImageScale += ((double)delta /MouseTracker.WheelDelta / 200); 
                        break;
                    case VisualLayoutMode.Split:
                        // In split layout the wheel only zooms the view under the pointer.
                        if (MouseTracker.IsPointInsideUserControl(Cv1, mouseTracker?.AbsWheelPoint))
                            Cv1.Adjuster.ImageScale += ((double)delta / MouseTracker.WheelDelta / 200);

                        if (MouseTracker.IsPointInsideUserControl(Cv2, mouseTracker?.AbsWheelPoint))
                            Cv2.Adjuster.ImageScale += ((double)delta / MouseTracker.WheelDelta / 200);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            },
            IsEnabled = true
        };
    }

    private void InitPipFrame()
    {
        // These handlers cover hover, press, move, release, capture loss and wheel on the PiP drag
        // zone, plus the shadow canvas draw.
        PipDragZone.PointerEntered += PipDragZoneOnPointerEntered;
        PipDragZone.PointerExited += PipDragZoneOnPointerExited;
        PipDragZone.PointerPressed += PipDragZoneOnPointerPressed;
        PipDragZone.PointerMoved += PipDragZoneOnPointerMoved;
        PipDragZone.PointerReleased += PipDragZoneOnPointerReleased;
        PipDragZone.PointerCaptureLost += PipDragZoneOnPointerCaptureLost;
        PipDragZone.PointerWheelChanged += PipDragZoneOnPointerWheelChanged;
        PipShadowCanvas.Draw += PipShadowCanvasOnDraw;
    }

    /// <summary>
    /// Show or hide the PiP frame UI (no DX work here; just visibility).
    /// Also installs / removes the <see cref="CompositionTarget.Rendering"/> tick that syncs CV2
    /// output to PiP rect.
    /// </summary>
    private void SetPipFrameActive(bool isActive)
    {
        PipFrameCanvas.Visibility = isActive ? Visibility.Visible : Visibility.Collapsed;
        PipFrameIndicator.Visibility = Visibility.Collapsed;
        
        // isPipRenderHooked keeps the rendering handler from being added twice, or removed when it
        // was never added.
        if (isActive && !isPipRenderHooked)
        {
            // Empty rectangles never equal a real rectangle, so the first tick after activation
            // always lays out again.
            lastPipRect = System.Drawing.Rectangle.Empty;  // force re-layout
            lastCv2Rect = Rect.Empty;
            CompositionTarget.Rendering += PipRenderingTick;
            isPipRenderHooked = true;
        }
        else if (!isActive && isPipRenderHooked)
        {
            CompositionTarget.Rendering -= PipRenderingTick;
            isPipRenderHooked = false;
            // Unhooking also ends any drag, so a later activation does not start with the frame
            // pinned to a stale drag position.
            isPipDragging = false;
        }
    }
    
    private void PipRenderingTick(object? sender, object e)
    {
        // Poll Composer.PipRectangle.
        // Composer is the authoritative coordinate source; we just mirror what’s
        // there onto our PiP frame and CV2 output, with no DX work.
        var rect = composer.PipRectangle;
        // Nothing is synced before a frame size is known, which includes the period after a failed
        // resize sets the width to 0.
        if (rect.IsEmpty || currentFrameWidth == 0) return;

        // Re-layout PiP frame only when rect actually changed and we're not drag-overriding it.
        if (!isPipDragging && rect != lastPipRect)
        {
            lastPipRect = rect;
            // During a drag the frame follows the pointer handlers rather than the composer, but
            // CV2 is still synced below on every tick.
            UpdatePipFrameLayout(rect.X, rect.Y, rect.Width, rect.Height);
        }

        // Keep CV2 translate in sync so its full-res content sits at the PiP rect.
        SyncCv2ToPipRect(rect);
    }

    /// <summary>
    /// Positions and sizes are in frame pixels, since the overlay canvases are sized to the frame
    /// in OnFrameSizeChanged.
    /// </summary>
    private void UpdatePipFrameLayout(double x, double y, double w, double h)
    {
        PipDragZone.Width = w;
        PipDragZone.Height = h;
        Canvas.SetLeft(PipDragZone, x);
        Canvas.SetTop(PipDragZone, y);

        // Border thickness scales with frame width but is never below 1. For example, 1920 / 480.0
        // = 4.
        PipFrameBorder.StrokeThickness = Math.Max(1, currentFrameWidth / 480.0);
        PipFrameBorder.Width = w;
        PipFrameBorder.Height = h;
        Canvas.SetLeft(PipFrameBorder, x);
        Canvas.SetTop(PipFrameBorder, y);

        // The shadow canvas extends the PiP rect by a margin on every side, with a minimum margin
        // of 8. For a 1920-wide frame the margin is 16, so a 400x300 rect at (100, 50) gives a
        // 432x332 shadow canvas at (84, 34).
        pipShadowMargin = Math.Max(8, currentFrameWidth / 120.0);
        PipShadowCanvas.Width = w + pipShadowMargin * 2;
        PipShadowCanvas.Height = h + pipShadowMargin * 2;
        Canvas.SetLeft(PipShadowCanvas, x - pipShadowMargin);
        Canvas.SetTop(PipShadowCanvas, y - pipShadowMargin);
    }
}
