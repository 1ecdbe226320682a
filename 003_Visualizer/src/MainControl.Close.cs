/*
 * Shuts the control down with a stop flag, two bounded five-second waits and progress markers.
 * ExitMarker writes a checkpoint after the camera stop, the flow disposal and the manager
 * disposal, so the last marker written shows how far shutdown got. Neither timeout cancels the
 * task it waits on.
 */
using System;
using System.Threading.Tasks;
using Visualizer.Controls;
using Visualizer.Controls.AppWidget;
using Visualizer.Helpers;
using WinAppTools.Window;

namespace Visualizer;

public sealed partial class MainControl : BaseControl
{
    /// <summary>
    /// 依次停止监视、当前小组件、两路相机与图像管线，并释放相机管理器；每一步失败只记录后继续。
    /// </summary>
    public async Task CloseAsync()
    {
        // Set before the first await, so the flag is already raised while the later steps are
        // waiting.
        isStopRequested = true;
        ExitMarker.Write("Closing");

        try
        {
            RemoveHotKey();
        }
        catch (Exception ex)
        {
            LogStopByWindowFailure("RemoveHotKey", ex);
        }

        if (startMonitorTask != null)
        {
            try
            {
                // Awaiting WhenAny does not rethrow a fault from the monitor task. If the delay
                // wins, the task keeps running and closing goes on.
                Task finished = await Task.WhenAny(startMonitorTask, Task.Delay(5000));
                if (finished != startMonitorTask)
                {
                    Logger.Warn("StartMonitor still running after 5000 ms, continue to stop");
                }
            }
            catch (Exception ex)
            {
                LogStopByWindowFailure("WaitStartMonitor", ex);
            }
        }

        AppWidgetBase? widget = GetCurrentAppWidget();
        if (widget != null)
        {
            try
            {
                await widget.ForceStopByExitAsync();
            }
            catch (Exception ex)
            {
                LogStopByWindowFailure("ForceStopByExit", ex);
            }
        }

        try
        {
            if (camInfoWindow is { } infoWindow)
            {
                WindowHelper.RequestClose(infoWindow);
            }
        }
        catch (Exception ex)
        {
            LogStopByWindowFailure("CamInfoWindow.RequestClose", ex);
        }

        try
        {
            // Both views are told to stop before any waiting, so their camera work winds down
            // together under a single five-second wait.
            Cv1.Stop();
        }
        catch (Exception ex)
        {
            LogStopByWindowFailure("Cv1.Stop", ex);
        }

        try
        {
            Cv2.Stop();
        }
        catch (Exception ex)
        {
            LogStopByWindowFailure("Cv2.Stop", ex);
        }

        try
        {
            // WhenAll finishes only when both camera tasks are done, and a fault in either is not
            // rethrown here.
            Task cameraWork = Task.WhenAll(Cv1.CameraWorkTask, Cv2.CameraWorkTask);
            Task finished = await Task.WhenAny(cameraWork, Task.Delay(5000));
            if (finished != cameraWork)
            {
                Logger.Warn("CamVisual camera work still running after 5000 ms, continue to stop");
            }
        }
        catch (Exception ex)
        {
            LogStopByWindowFailure("WaitCamVisualCameraWork", ex);
        }

        Logger.Info("Stop All CamVisual");
        ExitMarker.Write("CvStopped");

        try
        {
            // Disposal runs on a thread-pool thread, and an exception from it comes back through
            // the await into the catch.
            await Task.Run(() =>
            {
                DisposeFlowGraph();
                Logger.Info("Disopose Flow Graph of CamVisual");
            });
        }
        catch (Exception ex)
        {
            LogStopByWindowFailure("DisposeFlowGraph", ex);
        }

        ExitMarker.Write("FlowDisposed");
        // The guard is started only after flow disposal, just before the manager contexts are
        // disposed.
        CloseTimeoutGuard.Start(Tracer);

        try
        {
            managerContextCv1?.Dispose();
        }
        catch (Exception ex)
        {
            LogStopByWindowFailure("ManagerContextCv1.Dispose", ex);
        }

        try
        {
            // A context that is null is skipped.
            managerContextCv2?.Dispose();
        }
        catch (Exception ex)
        {
            LogStopByWindowFailure("ManagerContextCv2.Dispose", ex);
        }

        ExitMarker.Write("ManagersDisposed");
    }
}
