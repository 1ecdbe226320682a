using System;
using System.ComponentModel;
using System.Linq;
using BelreLix.BindingContext;
using BelreLix.Core;
using Microsoft.UI.Xaml;
using Visualizer.Controls.CamVisual;
using WinAppTools.Window;

namespace Visualizer
{
    /// <summary>
    /// 相机选择与 CamVisual 回调，以及停止与呈现资源释放。
    /// </summary>
    public sealed partial class MainControl
    {
        /// <summary>
        /// Opens the cameras the layout needs: Cv1 keeps its camera or takes the first vendor
        /// camera (else the first listed); Split and Pip give Cv2 another camera when there is one,
        /// else Cv1's.
        /// </summary>
        public void AutoInvokeCameraByLayout(VisualLayoutMode mode)
        {
            var cameras = managerContextCv1.Cameras;
            if (cameras.Count == 0)
            {
                Logger.Info("No camera to invoke");
                return;
            }

            managerContextCv1.SelectedCamera ??= cameras.FirstOrDefault(c => CamerasManager.IsDormetroUvcCamera(c.Camera))
                                                 ?? cameras[0];

            if (mode is VisualLayoutMode.Split or VisualLayoutMode.Pip && managerContextCv2.SelectedCamera == null)
            {
                var cv1Uuid = managerContextCv1.SelectedCamera.Camera.Uuid;
                managerContextCv2.SelectedCamera = managerContextCv2.Cameras.FirstOrDefault(c => c.Camera.Uuid != cv1Uuid)
                                                   ?? managerContextCv2.Cameras.FirstOrDefault();
            }
        }

        /// <summary>
        /// A camera plugged in while running goes to a view that has none: Cv1 first, then Cv2
        /// when Split or Pip shows it.
        /// </summary>
        private void DealNewArrivedCamera(CameraInfo info)
        {
            if (isStopRequested || info?.Camera == null) return;
            Logger.Info($"New camera arrived => {info.Camera.Uuid}");

            if (managerContextCv1.SelectedCamera == null)
            {
                AutoInvokeCameraByLayout(LayoutMode);
            }
            else if (LayoutMode is VisualLayoutMode.Split or VisualLayoutMode.Pip
                     && managerContextCv2.SelectedCamera == null
                     && managerContextCv1.SelectedCamera.Camera.Uuid != info.Camera.Uuid)
            {
                managerContextCv2.SelectedCamera = managerContextCv2.Cameras.FirstOrDefault(c => c.Camera.Uuid == info.Camera.Uuid);
            }
        }

        /// <summary>A new camera in Cv1 leaves the overlays found on the previous one behind.</summary>
        private void Cv1PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(CamVisual.CameraContext)) return;
            lastResult = [];
            nullResultSkip = 0;
            pendingAnchors = null;
        }

        /// <summary>A new camera in Cv2 (Pip) is laid out again over the composed rectangle.</summary>
        private void Cv2PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(CamVisual.CameraContext)) return;
            lastPipRect = System.Drawing.Rectangle.Empty;
            lastCv2Rect = Windows.Foundation.Rect.Empty;
        }

        /// <summary>The camera's shutter button runs the current widget's main function, as Space does.</summary>
        private void DeviceButtonCallback(CameraContext.DeviceButtonType type, CameraContext context)
        {
            if (type != CameraContext.DeviceButtonType.SHUTTER) return;
            if (FunctionBarVisibility != Visibility.Visible) return;
            GetCurrentAppWidget()?.InvokeMainFunction();
        }

        /// <summary>
        /// Cv1 loses its camera: the widget that fixes the image size (recording) is stopped, so
        /// the size may change. CamVisual checks IsFixMainImageSizeRequired afterwards.
        /// </summary>
        private void RequiredImageFixDisable(CamVisual cv)
        {
            if (!IsFixMainImageSizeRequired) return;
            GetCurrentAppWidget()?.ForceStop();
        }

        /// <summary>Stops cameras and flows in stages, then closes the host window.</summary>
        private async void RequestStop()
        {
            if (isStopRequested) return;
            try
            {
                await CloseAsync();
                WindowHelper.RequestClose(HostWindow);
            }
            catch (Exception ex)
            {
                LogStopByWindowFailure("RequestStop", ex);
            }
        }

        /// <summary>UI thread: releases the Win2D presenter, the pen target and the draw board.</summary>
        private void DisposePresentResources()
        {
            mainPresenter?.Dispose();
            mainPresenter = null!;
            penRT?.Dispose();
            penRT = null!;
            if (drawBoard != null)
            {
                drawBoard.DeviceRebuilt -= OnDrawBoardDeviceRebuilt;
                drawBoard.Dispose();
            }
        }

        /// <summary>A wheel turn as ForwardWheelZoom reads it: its delta (positive zooms in).</summary>
        private struct WheelZoomState
        {
            public int delta;
        }
    }
}
