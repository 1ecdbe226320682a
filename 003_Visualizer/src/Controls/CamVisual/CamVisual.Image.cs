/*
 * Takes each camera frame, wraps it as FrameData and hands it to the adjuster, and handles zoom,
 * pan, rotation, tilt and filter changes for one camera view. ReceiveFrame does first-frame
 * bookkeeping for each frame and queues UI-bound work through UiDispatcherQueue, so the frame path
 * itself only schedules. Frames reach the adjuster one frame late, so each frame's duration is
 * known before it is added. TryInvokeImageSizeChangedCommand stores the camera and format in
 * lastImageTuple, and the zoom and pan code reads the image size from it. Most user-facing changes
 * end in SaveCamVisualConfig.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using BelreLix.BindingContext;
using BelreLix.Core;
using BelreLix.Core.ToolKit;
using BelreLix.CaptureSession;
using BelreLix.ImageFlow;
using BelreLix.ImageFlow.Flow;
using CommunityToolkit.Mvvm.Input;
using Visualizer.Controls.Common;
using Visualizer.Helpers;
using Visualizer.Model;
using System.Diagnostics.CodeAnalysis;


namespace Visualizer.Controls.CamVisual
{
// 控件主体
public sealed partial class CamVisual
{
    #region 变量

    public FilterModel SelectedFilter
    {
        get => selectedFilter;
        set
        {
            // SetField returns false when the value is unchanged; the filter is then not touched
            // and nothing is saved.
            if (!this.SetField(ref selectedFilter, value))
            {
                return;
            }

            // With no filter instance, the choice is only saved, not applied.
            if (filter != null)
            {
                filter.FilterType = selectedFilter.FilterType;
            }

            SaveCamVisualConfig();
        }
    }

    #region ImageSizeChange
    /// <summary>
    /// Acts only when camera reference, width, height, fps or inner camera position differ from
    /// lastImageTuple. When SelectedFormat is null the default tuple is used, so a missing format
    /// counts as a change once and then matches on later calls.
    /// </summary>
    private void TryInvokeImageSizeChangedCommand()
    {
        var curFormat = CameraContext.SelectedFormat;
        var curTuple = curFormat is null
            ? default
            : (CameraContext.Camera, curFormat.Width, curFormat.Height, curFormat.Fps, cameraContext.InnerCamera?.Position ?? -1);

        if (lastImageTuple.Item2 == curTuple.Item2
            && lastImageTuple.Item3 == curTuple.Item3
            && lastImageTuple.Item4 == curTuple.Item4
            && ReferenceEquals(lastImageTuple.Item1, curTuple.Item1)
            && lastImageTuple.Item5 == curTuple.Item5)
        {
            return;
        }

        adjuster.IsEnabled = false;
        adjuster.Flush();
        adjuster.IsEnabled = true;
        lastImageTuple = curTuple;
        // Arms the first-frame check that ReceiveFrame uses, stamped with the current time so the
        // first-frame latency can be measured; with no camera it is cleared.
        firstFrameExpectation = curTuple.Item1 is null
            ? null
            : new FirstFrameExpectation(curTuple.Item1, curTuple.Item2, curTuple.Item3, curTuple.Item4,
                Stopwatch.GetTimestamp(), VisualIndex);
        if (adjuster.ImageScale > 1)
        {
            RePaintZoomerMap();
        }

        ImageSizeChangedCommand?.Execute(this);

        if (CameraContext.Camera is not null)
        {
            // A zero start timestamp means no timed camera change is pending; both durations are
            // then reported as -1. The timestamp is reset so a later size change without a new
            // start is not timed again.
            var isTimed = cameraChangeStartTimestamp != 0L;
            var changeMs = isTimed
                ? (long)Stopwatch.GetElapsedTime(cameraChangeStartTimestamp).TotalMilliseconds
                : -1L;
            var setupMs = isTimed ? cameraSetupMs : -1L;
            cameraChangeStartTimestamp = 0L;
            FaultStateMarker.SetState(Encoding.UTF8.GetBytes($"Cam{VisualIndex}={CameraContext.Camera.Model} {curTuple.Item2}x{curTuple.Item3}@{curTuple.Item4}"));

            Tracer?.TrackCamera(CameraContext.Camera.Model, CameraContext.FirmwareVersion, CameraContext.Pid,
                curTuple.Item2, curTuple.Item3, curTuple.Item4, changeMs, setupMs);
            Tracer?.ClearCameraStartStage(VisualIndex);
        }
    }
    #endregion ImageSizeChange

    private void ReceiveFrame(IcCamera camera, byte[] buffer, int width, int height, VideoPixelFormat format)
    {
        GCHandle gcHandle = default(GCHandle);
        // gcHandle is still default here, so returning early needs no Free.
        if (CameraContext == null)
        {
            return;
        }

        ConsumeFirstFrameWatch(camera);

        // The pending bind runs once, and only for a frame from the currently selected camera;
        // frames from a stale camera leave the flag set.
        var bindsCamConfig = isCamConfigBindPending && ReferenceEquals(camera, CameraContext.Camera);
        if (bindsCamConfig)
        {
            isCamConfigBindPending = false;
            EnqueueBindCamConfig(camera);
        }

        var expectation = firstFrameExpectation;
        // Size matches within 16 pixels per axis; for example an expected 1920x1080 accepts a
        // 1920x1088 frame (difference 8). The expectation is cleared so this block runs once per
        // format change.
        if (expectation != null
            && ReferenceEquals(camera, CameraContext.Camera)
            && ReferenceEquals(camera, expectation.Camera)
            && Math.Abs(width - expectation.Width) <= 16
            && Math.Abs(height - expectation.Height) <= 16)
        {
            firstFrameExpectation = null;
            StartupMarker.Write(bindsCamConfig
                ? $"Cv{expectation.VisualIndex}:FirstFrame"
                : $"Cv{expectation.VisualIndex}:Running");
            var firstFrameTimeSpan = Stopwatch.GetElapsedTime(expectation.Timestamp);
            var firstFrameMs = (long)firstFrameTimeSpan.TotalMilliseconds;
            var decodeInfo = StreamProxy.SharedProxy.GetDecodeInfo(camera);
            var earlyState = $"Cam{expectation.VisualIndex}={camera.Model} {expectation.Width}x{expectation.Height}@{expectation.Fps} Input={decodeInfo?.InputFormat} Decoder={decodeInfo?.Decoder} Device={decodeInfo?.Device}";
            FaultStateMarker.SetState(Encoding.UTF8.GetBytes(earlyState));
            EnqueueTrackFirstFrame(camera, expectation, firstFrameMs, decodeInfo);
        }

        // The AE request is consumed by the first matching frame only.
        var aeRequest = aeFirstFrameRequest;
        if (aeRequest != null && ReferenceEquals(camera, aeRequest.Camera))
        {
            aeFirstFrameRequest = null;
            EnqueueApplyAeOnFirstFrame(aeRequest);
        }

        // Luma is sampled on every frame from the tracked camera until AddLuma reports completion;
        // IsDone stops sampling after that.
        var aeRelock = aeRelockTracker;
        if (aeRelock != null && ReferenceEquals(camera, aeRelock.Camera) && !aeRelock.IsDone)
        {
            var y = AeConvergenceTracker.SampleLuma(buffer, width, height, format);
            if (aeRelock.AddLuma(y, Stopwatch.GetTimestamp()))
            {
                EnqueueCompleteAeRelock(aeRelock);
            }
        }

        // The buffer is pinned for the FrameData constructor, and the finally frees the handle
        // whether construction succeeds or throws.
        var pFrame = CommonExtension.ToIntPtr(buffer, ref gcHandle);
        FrameData frameData;
        try
        {
            frameData = new FrameData(bufferPool, camera, pFrame, width, height, ToFrameSourceFormat(format),
                flowChannel);
        }
        catch (InsufficientMemoryException ex)
        {
            // Reports are limited to one every 5 seconds; the frame is dropped either way.
            if (DateTime.Now.Subtract(lastPoolExhaustReportTime).TotalSeconds >= 5.0)
            {
                lastPoolExhaustReportTime = DateTime.Now;
                AppDiagnostics.Report("CamVisual", ex, "buffer pool exhausted, drop frame");
            }

            return;
        }
        finally
        {
            gcHandle.Free();
        }

        // The first frame is only held, because its duration is unknown until the next frame
        // arrives.
        if (preFrameData == null)
        {
            preFrameData = frameData;
            return;
        }

        // The held frame's duration is the gap to this frame; frames 33 ms apart give the earlier
        // one a 33 ms duration in ticks. The newest frame stays held until the next call.
        preFrameData.RewriteDuration(frameData.TimeStamp.Subtract(preFrameData.TimeStamp).Ticks);
        adjuster?.AddFrame(preFrameData);
        preFrameData = frameData;

        // isLoading is read with Volatile because this check runs on the frame path, while the
        // clear is queued to the UI dispatcher.
        if (Volatile.Read(ref isLoading))
        {
            UiDispatcherQueue.SafeEnqueue(() =>
            {
                IsLoading = false;
            });
        }
    }

    #region enqueue

    /// <summary>
    /// Each enqueue helper captures its arguments and runs the matching handler later on
    /// UiDispatcherQueue.
    /// </summary>
    private void EnqueueBindCamConfig(IcCamera camera)
    {
        UiDispatcherQueue.SafeEnqueue(() =>
        {
            BindCamConfigToContext(camera);
        });
    }

    private void EnqueueTrackFirstFrame(IcCamera camera, FirstFrameExpectation expectation, long firstFrameMs, DecodeInfo decodeInfo)
    {
        UiDispatcherQueue.SafeEnqueue(() =>
        {
            Tracer?.TrackFirstFrame(camera.Model, expectation.Width, expectation.Height, expectation.Fps, firstFrameMs, decodeInfo);
        });
    }

    private void EnqueueApplyAeOnFirstFrame(AeFirstFrameRequest aeRequest)
    {
        UiDispatcherQueue.SafeEnqueue(() =>
        {
            ApplyAeOnFirstFrame(aeRequest);
        });
    }

    private void EnqueueCompleteAeRelock(AeConvergenceTracker relockTracker)
    {
        UiDispatcherQueue.SafeEnqueue(() =>
        {
            CompleteAeRelock(relockTracker);
        });
    }

    #endregion enqueue

    /// <summary>
    /// Raw frames are treated as Bgr24. An unknown format throws ArgumentOutOfRangeException;
    /// inside ReceiveFrame's try only InsufficientMemoryException is caught, so it leaves
    /// ReceiveFrame after the handle is freed.
    /// </summary>
    private static FrameSourceFormat ToFrameSourceFormat(VideoPixelFormat format)
    {
        return format switch
        {
            VideoPixelFormat.Raw => FrameSourceFormat.Bgr24,
            VideoPixelFormat.Yuv420 => FrameSourceFormat.Yuv420,
            VideoPixelFormat.Nv12 => FrameSourceFormat.Nv12,
            VideoPixelFormat.Jpeg => FrameSourceFormat.Jpeg,
            _ => throw new ArgumentOutOfRangeException(nameof(format), format, null)
        };
    }
    #endregion 变量

    public RelayCommand<System.ValueTuple<int, int>> CropAreaDragCommand
    {
        get => cropAreaDragCommand;
        set => this.SetField(ref cropAreaDragCommand, value);
    }

    private void InitRegulator()
    {
        CropAreaDragCommand = new RelayCommand<System.ValueTuple<int, int>>(DealCropAreaMove);
        // The zoomer map asks this delegate whether to stay shown, and it answers with the
        // flyout's open state.
        ZoomerMap.IsZoomerKeeping = () => ZoomerFlyout.IsOpen;
    }

    #region 图像镜像
    /// <summary>
    /// The click only persists the configuration; no image state changes here.
    /// </summary>
    private void MirrorButton_OnClick(object sender, RoutedEventArgs __) => SaveCamVisualConfig();
    #endregion 图像镜像

    #region 图像缩放 平移

    /// <summary>
    /// Panning applies only when zoomed in and a camera has been recorded; otherwise the drag is
    /// ignored and nothing is saved.
    /// </summary>
    public void NotifyMouseDragShift(int dx, int dy)
    {
        if (Adjuster.ImageScale > 1 && !ReferenceEquals(lastImageTuple.Item1, null))
        {
            RePaintZoomerMap(dx, dy);
            SaveCamVisualConfig();
        }
    }

    /// <summary>
    /// Clamps the zoom shift so the visible window stays inside the image. Example: width 1920 at
    /// scale 2 gives a 960-wide window centred at left 480. A shift of 600 puts its right edge at
    /// 2040, at or past 1920, so the shift becomes 479 and the crop rect starts at x 959. A left
    /// edge below 0 gives a shift of -480.
    /// </summary>
    private static (int shiftX, int shiftY, Rectangle cropRect) CalculateSafeZoomShift(int width, int height, int currShiftX, int currShiftY, double scale)
    {
        var visualScreenWidth = width / scale;
        var visualScreenHeight = height / scale;
        var currLeft = (width - visualScreenWidth) / 2 + currShiftX;
        var currTop = (height - visualScreenHeight) / 2 + currShiftY;

        int safeShiftX = currShiftX, safeShiftY = currShiftY;
        if (currLeft < 0)
        {
            safeShiftX = -(int)(width - visualScreenWidth) / 2;
        }

        if (currTop < 0)
        {
            safeShiftY = -(int)(height - visualScreenHeight) / 2;
        }

        if (currLeft + visualScreenWidth >= width)
        {
            safeShiftX = (int)(width - visualScreenWidth) / 2 - 1;
        }

        if (currTop + visualScreenHeight >= height)
        {
            safeShiftY = (int)(height - visualScreenHeight) / 2 - 1;
        }

        // The crop rect is in source-image pixels; the casts truncate fractional sizes.
        var cropRect = new Rectangle((int)((width - visualScreenWidth) / 2) + safeShiftX, (int)((height - visualScreenHeight) / 2) + safeShiftY, (int)(visualScreenWidth), (int)(visualScreenHeight));
        return (safeShiftX, safeShiftY, cropRect);
    }

    public void RePaintZoomerMap(int dx = 0, int dy = 0)
    {
        // The delta is subtracted from the stored shift, clamped, and written back, so repeated
        // drags cannot push the window off the image.
        var safeZoom = CalculateSafeZoomShift(lastImageTuple.Item2, lastImageTuple.Item3, adjuster.ImageScaleShiftX - dx, adjuster.ImageScaleShiftY - dy, adjuster.ImageScale);
        Adjuster.ImageScaleShiftX = safeZoom.shiftX;
        Adjuster.ImageScaleShiftY = safeZoom.shiftY;
        // The map uses the last recorded frame size; before any format is recorded both are 0.
        ZoomerMap.MapWidth = lastImageTuple.Item2;
        ZoomerMap.MapHeight = lastImageTuple.Item3;
        ZoomerMap.CropRect = safeZoom.cropRect;
    }

    private void DealCropAreaMove((int offsetX, int offsetY) dragTuple)
    {
        if (Adjuster.ImageScale > 1 && !ReferenceEquals(lastImageTuple.Item1, null))
        {
            // 反向移动放大区域
            RePaintZoomerMap(-dragTuple.offsetX, -dragTuple.offsetY);
            SaveCamVisualConfig();
        }
    }

    #endregion 图像缩放平移

    #region 图像倾斜度
    private void ResetImageTiltButton_OnClick(object sender, RoutedEventArgs e)
    {
        Adjuster.ImageTiltX = 0;
        Adjuster.ImageTiltY = 0;
        SaveCamVisualConfig();
    }
    #endregion 图像倾斜度

    #region 用用设置的弹出配置
    private void RegulatorFlyout_OnClosed(object sender, object e)
    {
        SaveCamVisualConfig();
    }
    #endregion 用用设置的弹出配置

    #region 图像缩放
    /// <summary>
    /// The button uses 0.1 steps; callers passing true step to whole numbers.
    /// </summary>
    private void ZoomSubButton_OnClick(object sender, RoutedEventArgs e) => ZoomSub();

    internal void ZoomSub(bool isInt = false)
    {
        // Whole steps go to the next lower integer (3.0 gives 2, 2.5 gives 2). Fine steps round to
        // one decimal first (1.26 gives 1.2). Both stop at 1.
        var zoomOut = isInt ? Math.Floor(adjuster.ImageScale - 0.01) : Math.Round(adjuster.ImageScale, 1) - 0.1d;
        adjuster.ImageScale = zoomOut < 1 ? 1 : zoomOut;
    }

    private void ZoomAddButton_OnClick(object sender, RoutedEventArgs e) => ZoomAdd();

    /// <summary>
    /// A fine step rounds to one decimal before adding, so 1.26 becomes 1.4.
    /// </summary>
    internal void ZoomAdd(bool isInt = false)
    {
        // Integer step goes to the next higher whole number; 2.0 gives 3, 2.5 gives 3. The result
        // is capped at ZoomScaleConverter.DefaultMaxScale.
        var zoomIn = isInt
                   ? Math.Ceiling(adjuster.ImageScale + 0.01)
                   : Math.Round(adjuster.ImageScale, 1) + 0.1d;

        adjuster.ImageScale = zoomIn > ZoomScaleConverter.DefaultMaxScale ? ZoomScaleConverter.DefaultMaxScale : zoomIn;
    }

    #endregion 图像缩放

    #region 图像旋转

    /// <summary>
    /// Left rotation raises the degree; the button uses 90-degree snapping.
    /// </summary>
    private void RotateLeftButton_OnClick(object sender, RoutedEventArgs e) => RotateLeft(true);

    internal void RotateLeft(bool is90Degree = false)
    {
        // Snaps up to the next multiple of 90: 45 gives 90, 90 gives 180, and 270 or more gives 0.
        if (is90Degree)
        {
            if (adjuster.ImageRotateDegree < 90)
            {
                adjuster.ImageRotateDegree = 90;
            }
            else if (adjuster.ImageRotateDegree < 180)
            {
                adjuster.ImageRotateDegree = 180;
            }
            else if (adjuster.ImageRotateDegree < 270)
            {
                adjuster.ImageRotateDegree = 270;
            }
            else
            {
                adjuster.ImageRotateDegree = 0;
            }
        }
        else
        {
            var rotateDegree = Adjuster.ImageRotateDegree;
            // 360 wraps to 0 before the step, so 360 gives 1 and 359 gives 360.
            if (rotateDegree == 360)
            {
                rotateDegree = 0;
            }

            Adjuster.ImageRotateDegree = rotateDegree + 1;
        }
    }

    private void RotateRightButton_OnClick(object sender, RoutedEventArgs e) => RotateRight(true);

    internal void RotateRight(bool is90Degree = false)
    {
        // Snaps down to the next lower multiple of 90: 0 or 360 gives 270, 300 gives 270, 270
        // gives 180, 100 gives 90, and 90 or less gives 0.
        if (is90Degree)
        {
            if (adjuster.ImageRotateDegree == 0 || adjuster.ImageRotateDegree == 360)
            {
                adjuster.ImageRotateDegree = 270;
            }
            else if (adjuster.ImageRotateDegree > 270)
            {
                adjuster.ImageRotateDegree = 270;
            }
            else if (adjuster.ImageRotateDegree > 180)
            {
                adjuster.ImageRotateDegree = 180;
            }
            else if (adjuster.ImageRotateDegree > 90)
            {
                adjuster.ImageRotateDegree = 90;
            }
            else
            {
                adjuster.ImageRotateDegree = 0;
            }
        }
        else
        {
            var rotateDegree = Adjuster.ImageRotateDegree;
            // 0 wraps to 360 before the step, so 0 gives 359 and 1 gives 0.
            if (rotateDegree == 0)
            {
                rotateDegree = 360;
            }

            Adjuster.ImageRotateDegree = rotateDegree - 1;
        }
    }

    #endregion 图像旋转
}
}
