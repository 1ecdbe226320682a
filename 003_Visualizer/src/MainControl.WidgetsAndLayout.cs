using System;
using System.Buffers;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Threading;
using Windows.Foundation;
using WinUIEx;
using BelreLix.BindingContext;
using BelreLix.Core;
using BelreLix.Core.CameraNet;
using BelreLix.Core.ToolKit;
using BelreLix.ImageFlow;
using BelreLix.ImageFlow.Flow;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.WinUI;
using Microsoft.Extensions.Logging;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Media.Imaging;
using NLog;
using Visualizer.Controls.AppWidget;
using Visualizer.Controls.CamVisual;
using Visualizer.Controls.Common;
using Visualizer.Controls.Dialog;
using Visualizer.Helpers;
using Visualizer.Model;
using WinAppTools.Helper;
using WinAppTools.Native;
using WinAppTools.Window;
using Orientation = Microsoft.UI.Xaml.Controls.Orientation;
using Point = Windows.Foundation.Point;

namespace Visualizer;

/// <summary>
/// Represents the main control responsible for managing camera interactions and splitting UI.
/// </summary>
public sealed partial class MainControl
{
    /// <summary>
    /// Gets or sets the command object that provides functionality
    /// for discrete time-frame counting
    /// while all it's entity app widgets need.
    /// </summary>
    /// <remarks>
    /// The command granted tick run by user or timer
    /// but this app widget provides the <see cref="CounterDialog"/>
    /// to show the counting time value.
    /// </remarks>
    public RelayCommand<DateTime> CounterCommand
    {
        get;
        set => SetField(ref field, value);
    }

    /// <summary>
    /// Init main control.
    /// </summary>
    private void InitAppWidget()
    {
        // WARNING: MUST Sequentially.
        AppMainSnapshoter.Snapshoter = snapshoter;

        AppMainRecorder.Recorder = recorder;
        AppMainRecorder.Snapshoter = snapshoter;

        AppMainSlowMotion.Recorder = recorder;
        AppMainSlowMotion.Snapshoter = snapshoter;

        AppMainTimeLapser.TimeLapser = timeLapser;
        AppMainTimeLapser.Snapshoter = snapshoter;

        AppMainScanDoc.Snapshoter = snapshoter;

        AppMainStopMotion.ImagePicker = imagePicker;
        AppMainStopMotion.RenderStopMotionImage = AppStopMotionRenderImage;

        // default app widget mode
        AppWidgetMode = AppWidgetMode.Snapshot;

        // global group command switcher
        InvokeAppWidgetChangerCommand = new(() =>
            ChangerVisibility = changerVisibility is Visibility.Visible
                ? Visibility.Collapsed
                : Visibility.Visible);
        // The changer hides itself after a selection; the switcher and the widgets' arrows follow.
        AppWidgetChanger.RegisterPropertyChangedCallback(VisibilityProperty, (_, _) => ChangerVisibility = AppWidgetChanger.Visibility);

        // global timer counter command
        CounterCommand = new(AppSnapshoterProcessCounter);
    }

    /// <summary>
    /// Gets the current application widget based on the selected mode.
    /// </summary>
    /// <value>
    /// The current application widget, determined by the <c>AppWidgetMode</c> property.
    /// </value>
    /// Throws an exception if <c>AppWidgetMode</c> does not match one of the supported modes.
    public AppWidgetBase CurrentAppWidget =>
        GetCurrentAppWidget();

    private AppWidgetBase GetCurrentAppWidget()
    {
        // An unknown mode throws; callers that only need to stop the widget still rely on every
        // enum value being listed here.
        return appWidgetMode switch
        {
            AppWidgetMode.Snapshot => AppMainSnapshoter,
            AppWidgetMode.Record => AppMainRecorder,
            AppWidgetMode.TimeLapse => AppMainTimeLapser,
            AppWidgetMode.SlowMotion => AppMainSlowMotion,
            AppWidgetMode.StopMotion => AppMainStopMotion,
            AppWidgetMode.BarCode => AppMainBarCoder,
            AppWidgetMode.ScanDoc => AppMainScanDoc,
            _ => throw new ArgumentOutOfRangeException()
        };
    }

    /// <summary>
    /// Handles the rendering of an image for the stop motion widget within the application.
    /// </summary>
    /// <param name="frame">
    /// The frame data representing the image to be rendered herein.
    /// </param>
    private void AppStopMotionRenderImage(FrameData frame)
    {
        if (frame is null)
        {
            // A null frame clears the stop-motion picture through the dispatcher, keeping all
            // StopMotionBitmap writes on the UI thread.
            DispatcherQueue.SafeEnqueue(() => StopMotionBitmap = null);

            return;
        }

        // Four bytes per pixel are assumed, so a 640 x 480 frame needs 1,228,800 bytes. The rented
        // array may be larger than length; only the first length bytes are written.
        var length = frame.Image.Width * frame.Image.Height * 4;
        var buffer = ArrayPool<byte>.Shared.Rent(length);
        var gcHandle = new GCHandle();
        var imagePointer = buffer.ToIntPtr(ref gcHandle);

        // The pixels are copied out of the frame on this thread, and the pin is released right
        // after, so the UI-thread lambda only touches the managed buffer.
        frame.Image.DataPointer.CopyTo(imagePointer, length);
        gcHandle.Free();

        DispatcherQueue.SafeEnqueue(() =>
        {
            try
            {
                StopMotionBitmap = ImageHelper.StreamBufferToWritableBitmap(
                    buffer,
                    frame.Image.Width,
                    frame.Image.Height,
                    StopMotionBitmap);
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Log(NLog.LogLevel.Error, ex);
            }
            finally
            {
                // The buffer goes back to the pool only after the bitmap has been built from it on
                // the UI thread; returning it any earlier would let another renter overwrite
                // pixels still being read.
                ArrayPool<byte>.Shared.Return(buffer);
            }
        });
    }

    /// <summary>
    /// Updates the UI to display the next timestamp for a counter.
    /// </summary>
    /// <param name="nextTime">
    /// The <see cref="DateTime"/> value representing the time to set as the next counter timestamp.
    /// </param>
    private void AppSnapshoterProcessCounter(DateTime nextTime)
    {
         Counter.SetCounterTime(nextTime);
    }

    /// <summary>
    /// Gets the visibility of an app widget, visible only when it is the current mode.
    /// </summary>
    /// <param name="current">The current app widget mode.</param>
    /// <param name="target">The mode the app widget belongs to.</param>
    /// <returns>The visibility of the app widget.</returns>
    public static Visibility GetAppWidgetVisibility(AppWidgetMode current, AppWidgetMode target)
    {
        return target != current
            ? Visibility.Collapsed
            : Visibility.Visible;
    }

    /// <summary>
    /// Gets the visibility of the global counter for the current app widget mode.
    /// </summary>
    /// <param name="current">The current app widget mode.</param>
    /// <returns>The visibility of the global counter.</returns>
    public static Visibility GetGlobalCounterVisibility(AppWidgetMode current)
    {
        return current is AppWidgetMode.Snapshot or AppWidgetMode.ScanDoc
            ? Visibility.Visible
            : Visibility.Collapsed;
    }

    /// <summary>
    /// Facet action of application-wide UI flash effect.
    /// </summary>
    public void TriggerFlashEffect()
    {
        FlashOverlay.Visibility = Visibility.Visible;

        var storyboard = new Storyboard();

        var animation = new DoubleAnimation
        {
            From = 0.0,
            To = 0.5,
            Duration = TimeSpan.FromMilliseconds(100),
            AutoReverse = true
        };

        Storyboard.SetTarget(animation, FlashOverlay);
        Storyboard.SetTargetProperty(animation, "Opacity");

        storyboard.Children.Add(animation);

        storyboard.Completed += (s, e) => FlashOverlay.Visibility = Visibility.Collapsed;

        storyboard.Begin();
    }

    /// <summary>
    /// Backgrounds tools, currently as debug info panel and camera realtime info.
    /// Exceptions thrown while ticking are ignored.
    /// </summary>
    private void InitBackgroundTimer()
    {
         // Runs once; a second call leaves the existing timer and info objects in place, so ticks
         // are not doubled.
         if (backgroundTimer != null || cv1Info != null || cv2Info != null)
             return;

        cv1Info = new CamRealtimeInfo(Cv1);
        cv2Info = new CamRealtimeInfo(Cv2);

        backgroundTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(200) };
        backgroundTimer.Tick += (_, _) =>
        {
            try
            {
                UpdateDebugText();
                LogNodeFpsWhileRecording();
                UpdateCameraRealtimeInfo();
            }
            catch (Exception)
            {
                // ignored
            }
        };
        backgroundTimer.Start();

        // The timer is stopped on unload but never restarted by this method, since the guard above
        // returns early on later calls.
        Unloaded += (_, _) => backgroundTimer.Stop();
    }

    /// <summary>
    /// Updates the debug text displayed in the camera information window.
    /// </summary>
    private void UpdateDebugText()
    {
        if (camInfoWindow == null)
        {
            return;
        }

        camInfoWindow.DebugText = BuildNodeFpsText(Environment.NewLine) + Environment.NewLine;
    }

    /// <summary>
    /// Builds a formatted string describing node FPS metrics.
    /// </summary>
    /// <param name="separator">Separator used between metrics fragments.</param>
    /// <returns>A formatted node FPS summary string.</returns>
    private string BuildNodeFpsText(string separator)
    {
        return $"ADP={isAutoDropEnabled}{separator}"
               + $"CV1={Cv1.CameraContext.SelectedFormat?.DisplayName}, FPS={Cv1.CameraContext.Fps:F1}{separator}"
               + $"CV2={Cv2.CameraContext.SelectedFormat?.DisplayName}, FPS={Cv2.CameraContext.Fps:F1}{separator}"
               + $"AJ1={cv1Adjuster.Fps:F1},FT1={cv1Filter.Fps:F1}{separator}"
               + $"AJ2={cv2Adjuster.Fps:F1},FT2={cv2Filter.Fps:F1}{separator}"
               + $"CM={composer.Fps:F1}, RE={reRender.Fps:F1}, LY={layer.Fps:F1}, RC={recorder.Fps:F1}";
    }

    /// <summary>
    /// Logs node FPS metrics while recording is active.
    /// </summary>
    private void LogNodeFpsWhileRecording()
    {
        if (recorder == null || !recorder.IsEnabled)
        {
            return;
        }

        var now = DateTime.Now;
        // Limits the recording FPS log to one line per NodeFpsLogInterval while the 200 ms timer
        // keeps ticking.
        if (now - lastNodeFpsLogTime < NodeFpsLogInterval)
        {
            return;
        }

        lastNodeFpsLogTime = now;
        Logger.Info("Recording node fps => " + BuildNodeFpsText(" | "));
    }

    /// <summary>
    /// Updates the real-time information for camera functions
    /// while the <see cref="CamInfoWindow"/> window is displayed.
    /// </summary>
    private void UpdateCameraRealtimeInfo()
    {
        // The null-forgiving operators rely on InitBackgroundTimer having created both info
        // objects before the timer's first tick.
        cv1Info!.Update();
        cv2Info!.Update();
    }

    /// <summary>
    /// Toggles the display of the camera real-time information window.
    /// </summary>
    public void ToggleCamRealtimeInfoWindow()
    {
        if (camInfoWindow == null)
        {
            camInfoWindow = new CamInfoWindow(cv1Info!, cv2Info!, Config, Locale);
            // Clearing the field on Closed lets the next toggle open a fresh window after the user
            // closes this one.
            var window = camInfoWindow;
            camInfoWindow.Closed += (_, _) =>
            {
                if (ReferenceEquals(camInfoWindow, window))
                {
                    camInfoWindow = null;
                }
            };
            camInfoWindow.Show();

            // Focus is handed back to the host window after the info window is shown, queued so
            // that it runs after Show has taken effect.
            DispatcherQueue.SafeEnqueue(() =>
            {
                NativeMethods.SetForegroundWindow(HostWindow.MyWindowHandle);
            });
        }
        else
        {
            WindowHelper.RequestClose(camInfoWindow);
            // Set to null straight away as well, since the Closed handler may run later than this
            // toggle returns.
            camInfoWindow = null;
        }
    }

    /// <summary>
    /// A specialized function to control second frame buffer input bypass
    /// from cameras to find QR-Code results and show on the overlay
    /// for each frame updates.
    /// </summary>
    /// <param name="imageBytes">
    /// The byte array representing the current camera frame data.
    /// </param>
    /// <param name="width">
    /// The width of the source camera frame in pixels.
    /// </param>
    /// <param name="height">
    /// The height of the source camera frame in pixels.
    /// </param>
    /// <param name="channel">
    /// The number of channels (such as RGB or RGBA) in the source frame buffer.
    /// </param>
    private void TryInvokeQrScan(byte[] imageBytes, int width, int height, int channel)
    {
        if (appWidgetMode != AppWidgetMode.BarCode)
        {
            return;
        }

        // Scans are throttled to at most one decode per 200 ms; lastResultTime is set only after
        // this check, so skipped frames do not push the next scan further out.
        if (DateTime.Now.Subtract(lastResultTime).TotalMilliseconds < 200)
        {
            return;
        }
        
        // 若為寬個圖像尺寸不一樣，清除前次任何結果。
        // 避免前一相機流/解像度相異 (i.e., VC35 與其他相機)，但代碼結果一樣，位置不對引起的誤判。
        if (width != lastScanWidth || height != lastScanHeight)
        {
            // A change in frame size drops the previous results, so that the same code text from a
            // stream of another resolution is never paired with corner positions measured in
            // different coordinates.
            lastScanWidth = width;
            lastScanHeight = height;
            lastResult = [];
            nullResultSkip = 0;
        }

        // The timestamp is taken before decoding, so the 200 ms spacing is measured between decode
        // starts, not from the end of the previous decode.
        lastResultTime = DateTime.Now;

        var result = AppMainBarCoder.QrDecode(imageBytes, width, height, channel);

        if (result.Length > 0)
        {
            // reset skip.
            nullResultSkip = 0;
            // Smoothing only runs against the previous non-empty result; after a reset the raw
            // decode is shown as is.
            lastResult = StabilizeResult(lastResult, result);
        }
        // 若連續數次無結果，再清除結果
        else if (nullResultSkip < barCodeRetainTimes)
        {
            // Up to four empty decodes in a row keep the last outlines on screen; the fifth clears
            // them. At the 200 ms spacing that is roughly one second of misses before the overlay
            // disappears.
            nullResultSkip++;
        }
        else
        {
            // nullResultSkip is not reset here, so once cleared every later empty decode clears
            // again until a code is found.
            lastResult = [];
        }
    }

    /// <summary>
    /// Pairs each current code with the first previous code of the same text and eases its corners
    /// toward the new position. The output always has the length and order of current; codes
    /// without a usable previous match pass through unchanged.
    /// </summary>
    private static BarCodeResult[] StabilizeResult(BarCodeResult[] previous, BarCodeResult[] current)
    {
        if (previous == null || previous.Length == 0)
            return current;

        var result = new BarCodeResult[current.Length];

        for (var i = 0; i < current.Length; i++)
        {
            var curr = current[i];
            // 嘗試找配對之前結果
            var match = previous.FirstOrDefault(p => p.Text == curr.Text);

            // Smoothing needs a one-to-one corner pairing, so a missing match, missing corners on
            // either side, or a different corner count falls back to the raw current result.
            if (match == null || match.Corners == null || curr.Corners == null || match.Corners.Length != curr.Corners.Length)
            {
                result[i] = curr;
                continue;
            }

            // 平滑過渡每個點
            var smoothed = SmoothCorners(match.Corners, curr.Corners);

            // 若點数移動距離極小，則使用舊值，避免抖動
            result[i] = IsSamePosition(match.Corners, smoothed)
                ? match
                : new BarCodeResult(curr.Text, smoothed);
        }

        return result;
    }

    private static Point[] SmoothCorners(Point[] prev, Point[] now)
    {
        var smoothedCorners = new Point[now.Length];
        
        for (var j = 0; j < now.Length; j++)
        {
            // Linear interpolation from prev toward now by barCodePositionSmoothing. With a factor
            // of 0.5, prev (100, 40) and now (110, 40) give (105, 40); a factor of 1 would follow
            // the new position exactly.
            smoothedCorners[j] = new Point(
                prev[j].X + barCodePositionSmoothing * (now[j].X - prev[j].X),
                prev[j].Y + barCodePositionSmoothing * (now[j].Y - prev[j].Y));
        }

        return smoothedCorners;
    }

    private static bool IsSamePosition(Point[] a, Point[] b)
    {
        // Null or differently sized arrays count as moved, so the caller takes the new corners.
        if (a == null || b == null || a.Length != b.Length) return false;
        for (var i = 0; i < a.Length; i++)
        {
            var dx = a[i].X - b[i].X;
            var dy = a[i].Y - b[i].Y;
            // Squared distances are compared against 8 squared, which avoids a square root; a
            // shift of (6, 6) gives 72, within 64? No: 72 exceeds 64, so that corner counts as
            // moved.
            if (dx * dx + dy * dy > barCodePositionDeadbandPx * barCodePositionDeadbandPx) // 距離平方比閾值
                return false;
        }
        return true;
    }

    /// <summary>
    /// Updates QR-code used UI canvas elements.
    /// </summary>
    private void TryUpdateQrCode()
    {
        if (appWidgetMode != AppWidgetMode.BarCode)
        {
            return;
        }
        
        if (lastResult is null || lastResult.Length == 0)
        {
            BarCodeCanvas.Children.Clear();
            return;
        }

        // filter the correct classes
        var barCodes = BarCodeCanvas.Children
            .Where(c => c is BarCode)
            .ToList();

        // BarCode elements are only ever added, never removed; surplus ones receive null in the
        // loop below instead.
        if (barCodes.Count < lastResult.Length)
        {
            Enumerable.Range(0, lastResult.Length - barCodes.Count)
                .ToList()
                .ForEach(_ =>
                {
                    BarCodeCanvas.Children.Add(new BarCode(BarCodeCanvas));
                });
 
            barCodes = BarCodeCanvas.Children
                .Where(c => c is BarCode)
                .ToList();
        }

        for (var i = 0; i < barCodes.Count; i++)
        {
            ((BarCode)barCodes[i]).SetCode(i < lastResult.Length
                ? lastResult[i]
                : null);
        }
    }

    /// <summary>
    /// Initializes the camera manager synchronization context for managing camera opportunity.
    /// </summary>
    private void InitManagerContext(SynchronizationContext syncContext)
    {
        managerContextCv1 = new(syncContext);
        Cv1.ManagerContext = managerContextCv1;

        managerContextCv2 = new(syncContext);
        Cv2.ManagerContext = managerContextCv2;

        managerContextCv1.Cameras.CollectionChanged += (_, _) => UpdateFunctionBarVisibility();
        UpdateFunctionBarVisibility();

        Logger.Info("CameraManagerContext Ready");
    }

    /// <summary>
    /// Updates the visibility of the function bar based on whether any camera
    /// in the primary camera manager context contains functions.
    /// </summary>
    private void UpdateFunctionBarVisibility()
    {
        // Only the first manager context is checked; cameras offered through Cv2 do not affect the
        // bar.
        var visibility = managerContextCv1.Cameras.Any(info =>
            (CamerasManager.IsDormetroUvcCamera(info.Camera)
             || info.Camera.CamType is IcCameraType.CAM_TYPE_UVC
             || (info.Camera.CamType is IcCameraType.CAM_TYPE_NET
                 && info.Camera is IcNetCamera { IsRedeem: true })))
            ? Visibility.Visible
            : Visibility.Collapsed;

        // Only the switch from visible to collapsed stops the active widget and the global widget,
        // so a running recording or count does not keep going once no capable camera is listed.
        if (FunctionBarVisibility is Visibility.Visible && visibility is Visibility.Collapsed)
        {
            GetCurrentAppWidget()?.ForceStop();
            AppMainGlobal.ForceStop();
        }

        FunctionBarVisibility = visibility;
    }

    /// <summary>
    /// Gets the current visual layout state used for main control UI presets.
    /// </summary>
    public VisualLayoutMode LayoutMode { get; private set; } = default;

    /// <summary>
    /// Initializes the camera visual layout and configures initial visual properties for the
    /// available <see cref="CamVisual"/>.
    /// </summary>
    private void InitCamVisual()
    {
        Cv1.ImageSizeChangedCommand = new(cam =>
        {
            MainImageWidth = cam.CameraContext.SelectedFormat?.Width ?? 0;
            MainImageHeight = cam.CameraContext.SelectedFormat?.Height ?? 0;
            MainImageFps = cam.CameraContext.SelectedFormat?.Fps ?? 0;
            composer.MainFps = MainImageFps;

            // change the window size if mode is "ByResolution"
            if(WindowRatioMode is WindowRatioMode.ByResolution)
            {
                DealCurrentWindowRatio();
            }

            RestoreWindowRatioIfReady();
        });
        Cv1.PropertyChanged += Cv1PropertyChanged;
        Cv2.PropertyChanged += Cv2PropertyChanged;
        Cv1.DeviceButtonCallback = DeviceButtonCallback;
        Cv2.DeviceButtonCallback = DeviceButtonCallback;
        Cv1.RequiredImageFixDisableCommand = new(RequiredImageFixDisable);
    }

    /// <summary>
    /// Sets the visual layout mode for the camera display system, updating the
    /// layout and configurations of composing based on the specified mode.
    /// </summary>
    /// <param name="mode">
    /// The desired layout mode for the camera display.
    /// </param>
    /// <remarks>
    /// If <paramref name="mode"/> is set to <see cref="MainControl.VisualLayoutMode.Pip"/>,
    /// the window ratio mode is adjusted accordingly.
    /// </remarks>
    public void SetCamVisualLayout(VisualLayoutMode mode)
    {
        // in a normal window the window ratio follows the resolution,
        // in a full or maximized window the content stretches uniformly.
        if (mode is VisualLayoutMode.Pip)
        {
            // Pip in a normal window sizes the window from the resolution; full or maximized
            // windows instead stretch the content uniformly. Other window states change neither.
            if (HostWindow.WindowStatus is CustomWindowStatus.Normal)
            {
                WindowRatioMode = WindowRatioMode.ByResolution;
            }
            else if (HostWindow.WindowStatus is CustomWindowStatus.Full or CustomWindowStatus.Max)
            {
                ContentStretch = Stretch.Uniform;
            }
        }

        // Layout changes are traced only when the mode really changes.
        if (LayoutMode != mode)
        {
            Tracer?.TrackLayout(mode.ToString());
        }

        LayoutMode = mode;

        switch (mode)
        {
            case VisualLayoutMode.Single:
                Cv1.SetValue(Grid.RowProperty, 0);
                Cv1.SetValue(Grid.RowSpanProperty, 5);
                Cv1.SetValue(Grid.ColumnProperty, 0);
                Cv1.SetValue(Grid.ColumnSpanProperty, 4);
                Cv1.Visibility = Visibility.Visible;
                Cv1.VisualMode = CamVisualMode.Full;
                Cv2.Visibility = Visibility.Collapsed;
                Cv2.VisualMode = CamVisualMode.Right;

                composer.IsEnabled = false;
                composer.ImageComposeMode = Composer.ComposeMode.None;

                // check for cam 2 cleaning
                if (managerContextCv2.SelectedCamera?.Camera.Uuid != managerContextCv1.SelectedCamera?.Camera.Uuid)
                {
                    managerContextCv2.SelectedCamera = null;
                }

                break;
            case VisualLayoutMode.Split:
                Cv1.SetValue(Grid.RowProperty, 0);
                Cv1.SetValue(Grid.RowSpanProperty, 5);
                Cv1.SetValue(Grid.ColumnProperty, 0);
                // Initial placeholder; real column spans are configured by ratio helper.
                Cv1.SetValue(Grid.ColumnSpanProperty, 2);
                Cv2.SetValue(Grid.RowProperty, 0);
                Cv2.SetValue(Grid.RowSpanProperty, 5);
                Cv2.SetValue(Grid.ColumnProperty, 2);
                // Initial placeholder; real column spans are configured by ratio helper.
                Cv2.SetValue(Grid.ColumnSpanProperty, 2);
                Cv1.Visibility = Visibility.Visible;
                Cv1.VisualMode = CamVisualMode.Left;
                Cv2.Visibility = Visibility.Visible;
                Cv2.VisualMode = CamVisualMode.Right;

                composer.IsEnabled = true;
                composer.ImageComposeMode = Composer.ComposeMode.Split;
                // The stored split ratio is clamped to 0.1 to 0.9 so neither half of the split can
                // collapse to nothing.
                composer.SplitRatio = Math.Clamp(Config.LastSplitRatio, 0.1, 0.9);

                break;
            case VisualLayoutMode.Pip:
                Cv1.SetValue(Grid.RowProperty, 0);
                Cv1.SetValue(Grid.RowSpanProperty, 5);
                Cv1.SetValue(Grid.ColumnProperty, 0);
                Cv1.SetValue(Grid.ColumnSpanProperty, 4);
                Cv2.SetValue(Grid.RowProperty, 0);
                Cv2.SetValue(Grid.RowSpanProperty, 5);
                Cv2.SetValue(Grid.ColumnProperty, 0);
                Cv2.SetValue(Grid.ColumnSpanProperty, 4);
                Cv1.Visibility = Visibility.Visible;
                Cv1.VisualMode = CamVisualMode.Full;
                Cv2.Visibility = Visibility.Visible;
                Cv2.VisualMode = CamVisualMode.Pip;

                composer.IsEnabled = true;
                composer.ImageComposeMode = Composer.ComposeMode.Pip;

                // A saved Pip position is used only when both coordinates are present, each
                // clamped to 0 to 1; otherwise null is passed to the composer.
                composer.PipPosition = Config.LastPipPositionX is { } x
                                       && Config.LastPipPositionY is { } y
                    ? new PointF((float)Math.Clamp(x, 0, 1), (float)Math.Clamp(y, 0, 1))
                    : null;

                Cv2.IsGridOn = false;

                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
        }
        // Single and Pip always use an even 0.5 column split, since in those modes each view spans
        // all four columns anyway.
        ApplyLayoutColumnsByRatio(mode == VisualLayoutMode.Split
            ? composer.SplitRatio
            : 0.5);
        SplitDividerCanvas.Visibility = mode is VisualLayoutMode.Split
            ? Visibility.Visible
            : Visibility.Collapsed;

        if (mode is VisualLayoutMode.Split)
        {
            UpdateSplitDividerLayout();
        }

        // adjust layout safety
        if (mode is VisualLayoutMode.Pip)
        {
            Cv2.HorizontalAlignment = HorizontalAlignment.Left;
            Cv2.VerticalAlignment = VerticalAlignment.Top;
        }
        else
        {
            // Leaving Pip resets Cv2's alignment, margin and size, so a placement made for the
            // inset window does not carry over into a grid cell.
            Cv2.HorizontalAlignment = HorizontalAlignment.Stretch;
            Cv2.VerticalAlignment = VerticalAlignment.Stretch;
            Cv2.Margin = new(0);
            Cv2.Width = double.NaN;
            Cv2.Height = double.NaN;
        }

        // the blue frame
        SetPipFrameActive(mode == VisualLayoutMode.Pip);
    }
}
