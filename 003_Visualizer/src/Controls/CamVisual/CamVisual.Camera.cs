using Windows.Storage;
using BelreLix.BindingContext;
using BelreLix.Core;
using BelreLix.ImageFlow;
using BelreLix.ImageFlow.Flow;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using NLog;
using System;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Visualizer.Helpers;
using Visualizer.Model;
using Windows.Graphics.Display;
using Microsoft.Win32;
using ToolTip = Microsoft.UI.Xaml.Controls.ToolTip;
using Windows.Graphics.Imaging;
using Microsoft.UI.Xaml.Shapes;
using Visualizer.Trace;
using System.Diagnostics.Eventing.Reader;
using Visualizer.Controls.Common;
using NLog.LayoutRenderers.Wrappers;
using OpenCvSharp;
using System.Linq;
using Windows.Foundation;
using BelreLix.CaptureSession;
using CommunityToolkit.Mvvm.Messaging;
using WinRT.Interop;
using Windows.System;

namespace Visualizer.Controls.CamVisual
{
    /// <summary>
    /// Visual Camera module that contains a complete camera and flow module
    /// </summary>
    public sealed partial class CamVisual : BaseControl
    {
        #region visual
        #region safe quit
        private void WebcamCapability_AccessChanged(Windows.Security.Authorization.AppCapabilityAccess.AppCapability sender, Windows.Security.Authorization.AppCapabilityAccess.AppCapabilityAccessChangedEventArgs args)
        {
            // Per-packaged-app webcam privacy state changed (e.g. user toggled
            // "Camera access" in Settings). Re-query and refresh the overlay.
            DispatcherQueueGuardExtensions.SafeEnqueue(UiDispatcherQueue, UpdateCameraAccessDeniedVisibility);
        }

        private void UpdateCameraAccessDeniedVisibility()
        {
            var status = webcamCapability.CheckAccess();
            Logger.Info($"Webcam capability access status: {status}");

            // Show overlay whenever webcam access is currently denied (DeniedBySystem/DeniedByUser).
            var isDenied = status is Windows.Security.Authorization.AppCapabilityAccess.AppCapabilityAccessStatus.DeniedByUser
                || status is Windows.Security.Authorization.AppCapabilityAccess.AppCapabilityAccessStatus.DeniedBySystem;

            if (isDenied)
            {
                // This flag is sticky. Once access has been denied during this control's life, a
                // later "Allowed" status shows the restart hint instead of simply hiding the
                // overlay.
                hasCameraAccessBeenDenied = true;
            }

            // While access is denied no frame can arrive, so stop waiting for the first one.
            if (isDenied)
            {
                // The first-frame watch is dropped while access is denied, so the silent-camera
                // retry and the no-image hint never fire for a camera the system is blocking.
                CancelFirstFrameWatch();
            }

            // AppCapabilityAccessStatus.Allowed = 4u
            var canRestartCamera = status == Windows.Security.Authorization.AppCapabilityAccess.AppCapabilityAccessStatus.Allowed && hasCameraAccessBeenDenied;

            CameraAccessDeniedVisibility = isDenied ? Visibility.Visible : Visibility.Collapsed;
            // The restart hint needs both a current "Allowed" status and an earlier denial.
            // StartFirstFrameWatch refuses to start while this hint or the denied overlay is
            // visible.
            CameraAccessRestartHintVisibility = canRestartCamera ? Visibility.Visible : Visibility.Collapsed;
        }

        private async void CameraPrivacySettingButton_OnClick(object sender, RoutedEventArgs e)
        {
            // This opens the system camera privacy page. Changes made there come back through the
            // capability AccessChanged handler above.
            await Launcher.LaunchUriAsync(new Uri("ms-settings:privacy-webcam"));
        }

        public ManagerContext ManagerContext
        {
            get => managerContext;
            set
            {
                if (!SetField(ref managerContext, value))
                    return;
                if (managerContext == null)
                    return;
                // A newly assigned ManagerContext routes its camera changes here. Assigning null
                // or the same instance leaves the existing callback untouched.
                managerContext.CameraChangeAction = DealCameraChanged;
            }
        }
        public BelreLix.BindingContext.CameraContext CameraContext
        {
            get => cameraContext;
            set
            {
                if (value == null)
                    throw new InvalidOperationException("CameraContext cannot be set to null directly");
                var oldContext = cameraContext;
                if (!SetField(ref cameraContext, value))
                    return;
                if (oldContext != null)
                {
                    oldContext.PropertyChanged -= CameraContext_PropertyChanged;
                    oldContext.DeviceButtonPressed -= DeviceButtonAction;
                }
                // The restart checker is attached to each new context, so a restart of the current
                // camera re-arms the first-frame watch and the auto-exposure re-lock.
                cameraContext.PreCameraRestartCheckerAction = PreCameraRestartChecker;
                cameraContext.PropertyChanged += CameraContext_PropertyChanged;
                cameraContext.DeviceButtonPressed += DeviceButtonAction;
                // The converter reads the exposure zero point of its context once, so each context gets its own.
                ExposureCompensationValueConverter = new CameraExposureCompensationConverter(cameraContext);
            }
        }

        /// <summary>
        /// Wraps the current camera work so awaiting it never throws: faults and cancellation are
        /// absorbed by the empty continuation. Callers can wait for open or restart work to finish
        /// without handling its errors.
        /// </summary>
        public Task CameraWorkTask => cameraWorkTask.ContinueWith(_ => { }, CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);

        private async void DealCameraChanged(IcCamera? newCam)
        {
            try
            {
                if (newCam != null)
                {
                    // Picking the same camera again still hides the stopped overlay before the
                    // early return. If opening takes longer than 8 seconds or does not report
                    // success, the switch is abandoned and the old context stays.
                    DisplayStoppedVisibility = Visibility.Collapsed;
                    // 1. Perform comparison operations across threads to ensure value consistency.
                    if (newCam == CameraContext.Camera)
                    {
                        Logger.Warn("new camera equals old camera, no need to work");
                        return;
                    }
                    // Timed for telemetry: setup ends when the stream observer is registered, the
                    // whole change when the new format is reported (TryInvokeImageSizeChangedCommand).
                    var changeStart = Stopwatch.GetTimestamp();
                    cameraChangeStartTimestamp = changeStart;

                    // Confirm whether the current camera has been opened
                    if (!StreamProxy.SharedProxy.IsCameraInStreamObserver(newCam))
                    {
                        // Set a timeout to prevent the operation from getting stuck.
                        if (await Task.WhenAny(Task.Run(() => newCam.OpenCamera()), Task.Delay(8000)) is not Task<IcStatus> t || t.Result != IcStatus.IC_STATUS_SUCCESS)
                        {
                            Logger.Error("Open camera failed");
                            return;
                        }
                    }

                    // 3. Ensure that CameraContext is initialized before BindCamConfigToContext is called to prevent null references.
                    var newContext = new BelreLix.BindingContext.CameraContext(newCam, UiSyncContext);
                    // The new context is parked here before SelectedCamera is assigned, because
                    // that assignment may re-enter synchronously. If the re-entrant path has
                    // already taken or released the pending context, it is null afterwards and the
                    // else branch only logs.
                    pendingCameraContext = newContext;
                    ManagerContext.SelectedCamera = ManagerContext.Cameras.FirstOrDefault(n => n.Camera == newCam);

                    // The selected camera change may be synchronous
                    if (pendingCameraContext != null)
                    {
                        CameraContext = pendingCameraContext;
                        pendingCameraContext = null;
                        LoadCamVisualConfig();
                        // Config binding and the auto-exposure decision run only after
                        // CameraContext points at the new camera. BindCamConfigToContext skips any
                        // camera that is not the current one.
                        BindCamConfigToContext(newCam); // bind camconfig to context
                        DecideAeOnCameraSelected();
                    }
                    else
                    {
                        Logger.Warn("newContext null1");
                    }

                    // Ensure the streaming start occurs later than the configuration is bound
                    cameraWorkTask = Task.Run(() =>
                    {
                        // The watch is created before the stream observer is registered, so a
                        // frame that arrives immediately can already find and consume it.
                        StartFirstFrameWatch(newCam, true);
                        // Ensure that it can enter the streaming state correctly
                        StreamProxy.SharedProxy.RegisterStreamObserver(newCam, ReceiveFrame);
                        // A network camera whose stream would not start is asked for its login.
                        if (newCam is BelreLix.Core.CameraNet.IcNetCamera && StreamProxy.SharedProxy.GetStreamError(newCam) != null)
                            UiDispatcherQueue.TryEnqueue(async () => await LoginNetCameraAsync(newCam));
                        cameraSetupMs = (long)Stopwatch.GetElapsedTime(changeStart).TotalMilliseconds;
                    });
                }
                else
                {
                    // With no camera, the button locks are applied to a dummy camera and then the
                    // null-camera fallback runs.
                    DealDeviceButtonLock(new DummyCamera(UiDispatcherQueue));
                    HandleNullCameraChanged();
                }
            }
            catch (Exception ex)
            {
                Logger.Error($"{nameof(DealCameraChanged)} error:{ex}");
            }
        }

        /// <summary>
        /// Releases the pending CameraContext safely
        /// </summary>
        private void ReleasePendingCameraContext()
        {
            if (pendingCameraContext == null)
                return;

            var contextToDispose = pendingCameraContext;
            // The field is cleared before anything else, so a re-entrant call during unregistering
            // or disposal finds nothing to release.
            pendingCameraContext = null;

            StreamProxy.SharedProxy.UnRegisterStreamObserver(contextToDispose.Camera, ReceiveFrame);

            // Handle event unsubscription
            contextToDispose.PropertyChanged -= CameraContext_PropertyChanged;

            // Confirm whether to turn off AutoPolling first
            if (!StreamProxy.SharedProxy.IsCameraInStreamObserver(contextToDispose.Camera))
            {
                // Polling is switched off only when no other observer is still streaming from the
                // same camera.
                contextToDispose.Camera.IsAutoPolling = false;
            }
            
            contextToDispose.Dispose();
        }

        /// <summary>
        /// When the camera is set to NULL, process
        /// </summary>
        /// <returns></returns>
        private bool HandleNullCameraChanged()
        {
            // Determine HostMainControl
            if (HostMainControl == null)
            {
                Logger.Warn("Cannot handle null camera, while HostMainControl is null");
                return false;
            }

            if (RequiredImageFixDisableCommand != null)
            {
                // Check whether the mandatory size needs to be disabled
                RequiredImageFixDisableCommand?.Execute(this);

                // If it is still enforced after deactivation, the handling fails.
                if (HostMainControl.IsFixMainImageSizeRequired)
                {
                    Logger.Fatal($"Cannot disable image size fix for null camera in CamVisual Index={VisualIndex}");
                    return false;
                }
            }

            // If no camera is left, fall back to an empty camera context
            if (ManagerContext.Cameras.Count <= 0)
            {
                // When the camera list is empty, the old context is disposed and replaced with a
                // camera-less context. Code that reads CameraContext therefore never sees null.
                CameraContext.Dispose();
                CameraContext = new BelreLix.BindingContext.CameraContext(null, UiSyncContext);
                Logger.Warn("No camera in camera list for re-take");
                return false;
            }
            // If the required image size is not enforced, the fallback process continues to the next step.
            if (!HostMainControl.IsFixMainImageSizeRequired)
            {
                // select the first camera
                ManagerContext.SelectedCamera = ManagerContext.Cameras.FirstOrDefault();
                return true;
            }
            // With a fixed main image size still required, only a secondary visual (index other
            // than 0) may fall back to the first camera. The primary visual throws.
            if (VisualIndex != 0)
            {
                // A secondary visual also falls back to the first camera
                ManagerContext.SelectedCamera = ManagerContext.Cameras.FirstOrDefault();
                return true;
            }
            else
            {
                // The processing failed and did not exit normally, throwing an exception
                throw new NotImplementedException($"Cannot deal null camera in CamVisual Index={VisualIndex}");
            }
        }

        /// <summary>
        /// Called when a property in `CamContext` changes 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CameraContext_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Events from a context that has already been replaced are ignored.
            if ((sender as BelreLix.BindingContext.CameraContext) != CameraContext)
                return;

            // Determine the property changes of CameraContext
            if (e.PropertyName is nameof(CameraContext.SelectedFormat))
            {
                TryInvokeImageSizeChangedCommand();
            }

            // Added focus to control the sound effects
            if (e.PropertyName is nameof(CameraContext.FocusingStatus))
            {
                if (CameraContext.FocusingStatus == BelreLix.BindingContext.CameraContext.FocusStatus.Focusing)
                {
                    // Start play sound effect
                    SoundEffectPlayer.StartPlay(SoundEffectPlayer.SoundEffect.FocusBegin);
                }
                else if (CameraContext.FocusingStatus == BelreLix.BindingContext.CameraContext.FocusStatus.Focused)
                {
                    // Start play sound effect
                    SoundEffectPlayer.StartPlay(SoundEffectPlayer.SoundEffect.FocusEnd);
                }
            }
            // The scaling mode of the camera
            if (e.PropertyName is nameof(CameraContext.SelectedCameraScaleMode))
            {
                if(cameraContext?.SelectedCameraScaleMode != null)
                    adjuster.CameraScale = cameraContext.SelectedCameraScaleMode.Scale;
            }

            if (e.PropertyName is nameof(CameraContext.IsAutoExposure) && !CameraContext.IsAutoExposure)
            {
                // Turning auto-exposure off by hand abandons any pending re-lock, so the tracker
                // cannot later switch it off on its own.
                if (aeRelockTracker != null)
                    CancelAeRelock();
            }
        }

        /// <summary>
        /// Check whether the camera needs to be restarted
        /// </summary>
        /// <returns></returns>
        private bool PreCameraRestartChecker()
        {
            // display a loading message
            IsLoading = true;
            // Device restart process
            StartFirstFrameWatch(CameraContext.Camera, false);
            // The watch is restarted with isCameraSelected false, so the single retry already used
            // for this selection is not granted again.
            DecideAeRelockOnRestart();
            return true;
        }

        private void CameraItemOnClick(object sender, ItemClickEventArgs e)
        {
            // After the camera item is pressed, you need to take the initiative to close all the top menus including the submenus to make it more user-friendly.
            XmlHelpers.FindAllButtonFlyout(MainMenu).ToList().ForEach(f => f.Hide());
        }

        private void FormatItemOnClick(object sender, ItemClickEventArgs e)
        {
            // After the resolution item is pressed, you need to take the initiative to close all top-level menus including submenus to make it more user-friendly.
            XmlHelpers.FindAllButtonFlyout(MainMenu).ToList().ForEach(f => f.Hide());
        }

        private void AutoSelectNextCamera()
        {
            // The selection steps forward and wraps around. With 3 cameras and index 2 selected,
            // (2+1)%3 = 0 picks the first camera. A selection missing from the list gives IndexOf
            // -1, which becomes index 0.
            var targetCam = ManagerContext.SelectedCamera == null
                ? ManagerContext.Cameras.FirstOrDefault()
                : ManagerContext.Cameras[(ManagerContext.Cameras.IndexOf(ManagerContext.SelectedCamera) + 1) % ManagerContext.Cameras.Count];

            if (targetCam == null)
                return;

            ManagerContext.SelectedCamera = targetCam;
        }
        #endregion
        #region config

        Settings.CamConfig? camConfig { get; set; }
        Settings.VisualConfig? visualConfig { get; set; }

        /// <summary>
        /// bind config to context
        /// </summary>
        /// <param name="camera"></param>
        private void BindCamConfigToContext(IcCamera? camera)
        {
            // A config binds to a context only once. After CamContext is set, later calls for that
            // config return early.
            if (camConfig == null || camConfig.CamContext != null)
                return;
            if (CameraContext.Camera != camera)
                return;//different camera
            StartupMarker.Write($"Cv{VisualIndex}:BindConfig");

            camConfig.CamContext = CameraContext;
            // When the window is closing, the config stays bound but the saved focus is not
            // restored.
            if (MainWindow.IsCloseRequested)
            {
                return;
            }
            StartupMarker.Write($"Cv{VisualIndex}:Running");
            var uuid = camConfig.CamContext.Camera.Uuid;
            // Manual focus is reapplied one second later so it overrides whatever focus the camera
            // sets on open. The captured uuid check skips the write if the config has moved to
            // another camera meanwhile.
            if (!camConfig.IsAutoFocus) // Set to focus after 1 second, ignoring the camera's own focus.
            {
                var focus = camConfig.Focus;
                DispatcherQueue.SafeEnqueue(async () =>
                {
                    await Task.Delay(1000);
                    //First, determine the camera.
                    if (camConfig?.CamContext?.Camera?.Uuid != uuid)
                        return;
                    CameraContext.FocusValue = focus;
                });
            }
        }

        /// <summary>
        /// Loads the settings files of the current camera: the camera config (bound to the context by
        /// BindCamConfigToContext, or by the first frame if that could not bind it yet) and this
        /// view's visual config (applied to the flows on load).
        /// </summary>
        private void LoadCamVisualConfig()
        {
            camConfig?.Dispose();
            visualConfig?.Dispose();
            camConfig = Settings.CamConfig.LoadFromFile(PathHelper.GetCamConfigPath(CameraContext), null, Config);
            // A camera without a file yet starts from what it reports now.
            if (camConfig.IsNewFile)
                camConfig.CopyCameraStatus(CameraContext);
            isCamConfigBindPending = true;
            visualConfig = Settings.VisualConfig.LoadFromFile(PathHelper.GetVisualConfigPath(VisualIndex, CameraContext), this, Config);
        }

        /// <summary>
        /// save cam visual config to data source
        /// </summary>
        private void SaveCamVisualConfig()
        {
            if (visualConfig == null)
                return;
            Settings.VisualConfig.MappingVisualToConfig(this, visualConfig);
            visualConfig.SetDataDirty();
        }
        #endregion config
        #region button

        public Action<BelreLix.BindingContext.CameraContext.DeviceButtonType, BelreLix.BindingContext.CameraContext>? DeviceButtonCallback { get; set; }

        /// <summary>
        /// 设备上的按钮处理函数
        /// </summary>
        /// <param name="act"></param>
        private void DeviceButtonAction(BelreLix.BindingContext.CameraContext.DeviceButtonType act)
        {
            switch (act)
            {
                case CameraContext.DeviceButtonType.FILTER:
                    // The next filter wraps by enum count. With 4 filter types and the current
                    // value 3, (3+1)%4 = 0 selects the first type. This assumes the enum values
                    // run from 0 without gaps.
                    var fNext = (FilterType)(((int)filter.FilterType + 1) % Enum.GetValues<FilterType>().Length);
                    SelectedFilter = FilterList.First(f => f.FilterType == fNext);
                    break;
                case CameraContext.DeviceButtonType.ROT:
                    if (CameraContext.Camera.CamType == IcCameraType.CAM_TYPE_NET)
                    {
                        // Network cameras only toggle between 0 and 180 degrees: any angle of 180
                        // or more goes to 0, anything smaller goes to 180.
                        Adjuster.ImageRotateDegree = Adjuster.ImageRotateDegree >= 180 ? 0 : 180;
                        break;
                    }
                    RotateLeft(true);
                    break;
                case CameraContext.DeviceButtonType.ZOOM_ADD:
                    ZoomAdd(true);
                    break;
                case CameraContext.DeviceButtonType.ZOOM_SUB:
                    ZoomSub(true);
                    break;
                case CameraContext.DeviceButtonType.FOCUS:
                    CameraContext.StartFocusCommand.Execute(null);
                    break;
                case CameraContext.DeviceButtonType.SHUTTER:
                    // The shutter action is passed to the host on the UI queue, not handled inside
                    // this control.
                    UiDispatcherQueue.SafeEnqueue(() => DeviceButtonCallback?.Invoke(CameraContext.DeviceButtonType.SHUTTER, CameraContext));
                    break;
            }
        }

        /// <summary>
        /// Process device button locks
        /// </summary>
        /// <param name="camera"></param>
        private void DealDeviceButtonLock(IcCamera camera)
        {
            // The range check uses the enum's declared order, so any camera type declared between
            // HUACHU and IC8 inclusive is locked as well.
            if (camera.CamType is >= IcCameraType.CAM_TYPE_HUACHU and <= IcCameraType.CAM_TYPE_IC8
                or IcCameraType.CAM_TYPE_VZX)
            {
                camera.SetButtonLock(ButtonLockMode.BtnLockOrtBtn, true);
                camera.SetButtonLock(ButtonLockMode.BtnLockFilterBtn, true);
                camera.SetButtonLock(ButtonLockMode.BtnLockZoomBtn, true);
            }

            if (camera.CamType == IcCameraType.CAM_TYPE_YUNSHIJIE)
            {
                camera.SetButtonLock(ButtonLockMode.BtnLockFilterBtn, true);
            }

            if (camera.CamType == IcCameraType.CAM_TYPE_NET)
            {
                camera.SetButtonLock(ButtonLockMode.BtnLockFilterBtn, true);
            }
        }
        /// <summary>
        /// The autoexposure policy executes when the camera is switched.
        /// </summary>
        private void DecideAeOnCameraSelected()
        {
            if (!CameraContext.HasAutoExposureAbility)
                return;

            // Follow the configured state when a config is applied; otherwise keep the
            // camera's current state. AE meant to be off has to be re-locked after it converged.
            var needsRelock = Config.IsConfigApply && camConfig != null ? !camConfig.IsAutoExposure : !CameraContext.IsAutoExposure;

            // Without an applied config and with auto-exposure already on, nothing needs to
            // change.
            if (!needsRelock && !Config.IsConfigApply)
                return;

            RequestAeOnFirstFrame(needsRelock);
            OpenAeBeforeStreamStart();
        }

        /// <summary>
        /// The autoexposure policy executed at the first startup and camera rebuild.
        /// </summary>
        private void DecideAeRelockOnRestart()
        {
            if (!CameraContext.HasAutoExposureAbility || camConfig?.CamContext == null)
                return;

            // Only a locked AE (or a pending unfinished re-lock) needs an explicit re-lock after restart.
            var needsRelock = !CameraContext.IsAutoExposure || camConfig.IsAeRelockPending;
            if (needsRelock)
            {
                RequestAeOnFirstFrame(isRelock: true);
                OpenAeBeforeStreamStart();
            }
        }

        /// <summary>
        /// first frame AE request. Release first, then lock, reset the AE tracker to avoid convergence misjudgment.
        /// </summary>
        private void RequestAeOnFirstFrame(bool isRelock)
        {
            var camera = CameraContext.Camera;
            // Each request takes a new generation and clears the previous request and tracker, so
            // a convergence result from an older request cannot lock the new one.
            var request = new AeFirstFrameRequest(camera, isRelock, ++aeRelockGeneration);
            aeFirstFrameRequest = null;
            aeRelockTracker = null;
            if (camConfig != null)
                camConfig.IsAeRelockPending = isRelock;

            UiDispatcherQueue.SafeEnqueue(() =>
            {
                // The request is published on the UI queue only if no newer request or
                // cancellation has bumped the generation in the meantime.
                if (request.Generation == aeRelockGeneration)
                    aeFirstFrameRequest = request;
            });
        }

        /// <summary>
        /// Only switch to AE semi-automatic, the first frame arrival then call <see cref="ApplyAeOnFirstFrame"/>.
        /// AE On/Off changes must be made before the stream is allowed to start delivering frames.
        /// </summary>
        private void OpenAeBeforeStreamStart()
        {
            // Auto-exposure is turned on before streaming starts, even when it must end up off. It
            // is switched off later by CompleteAeRelock once exposure has converged.
            CameraContext.IsAutoExposure = true;
        }

        /// <summary>
        /// execute AE guide after the first frame
        /// </summary>
        private void ApplyAeOnFirstFrame(AeFirstFrameRequest request)
        {
            if (request.Generation != aeRelockGeneration)
                return;
            
            CameraContext.IsAutoExposure = true;
            // A convergence tracker exists only for a re-lock. A plain "AE on" request simply
            // leaves auto-exposure running.
            if (request.IsRelock)
                aeRelockTracker = new AeConvergenceTracker(request.Camera);
        }

        private void CompleteAeRelock(AeConvergenceTracker tracker)
        {
            // Only the live tracker may complete. A stale one, replaced or cancelled, is ignored.
            if (tracker != aeRelockTracker)
                return;

            CancelAeRelock();
            // AE = true allowed explicit AE = false, which has been completed by convergence detection;
            // Since the tracker has been cleared, this assignment does not trigger recursion.
            CameraContext.IsAutoExposure = false;
        }

        private void CancelAeRelock()
        {
            // Bumping the generation invalidates any queued first-frame request that has not yet
            // been published.
            ++aeRelockGeneration;
            aeFirstFrameRequest = null;
            aeRelockTracker = null;
            if (camConfig != null)
                camConfig.IsAeRelockPending = false;
        }
        #endregion button
        #region processing
        public void EvInc()
        {
            if (CameraContext.Camera == null)
                return;
            if (!CameraContext.HasExposureCompensationAbility)
                return;
            // Steps are exactly 1, so the equality test against the limit is enough to stop at the
            // edge.
            if (CameraContext.ExposureCompensationValue == CameraContext.ExposureCompensationMax)
                return;
            CameraContext.ExposureCompensationValue = (short)(CameraContext.ExposureCompensationValue + 1);
        }
        public void EvDec()
        {
            if (CameraContext.Camera == null)
                return;
            if (!CameraContext.HasExposureCompensationAbility)
                return;
            if (CameraContext.ExposureCompensationValue == CameraContext.ExposureCompensationMin)
                return;
            CameraContext.ExposureCompensationValue = (short)(CameraContext.ExposureCompensationValue - 1);
        }
        public void WbInc()
        {
            if (CameraContext.Camera == null)
                return;
            if (!CameraContext.HasWhiteBalanceAbility)
                return;
            if (CameraContext.WhiteBalanceValue == CameraContext.WhiteBalanceMax)
                return;
            // The step is a fixed fraction of the range, using integer division. For a range of
            // 2800..6500 and a shiftRatio of 20, the step is 3700/20 = 185. A range smaller than
            // shiftRatio gives 0, which is raised to 1. Min clamps the last step to the maximum.
            var shift = (CameraContext.WhiteBalanceMax - CameraContext.WhiteBalanceMin) / shiftRatio;
            shift = shift < 1 ? 1 : shift;
            CameraContext.WhiteBalanceValue = (short)Math.Min(CameraContext.WhiteBalanceValue + shift, CameraContext.WhiteBalanceMax);
        }
        public void WbDec()
        {
            if (CameraContext.Camera == null)
                return;
            if (!CameraContext.HasWhiteBalanceAbility)
                return;
            if (CameraContext.WhiteBalanceValue == CameraContext.WhiteBalanceMin)
                return;
            var shift = (CameraContext.WhiteBalanceMax - CameraContext.WhiteBalanceMin) / shiftRatio;
            shift = shift < 1 ? 1 : shift;
            CameraContext.WhiteBalanceValue = (short)Math.Max(CameraContext.WhiteBalanceValue - shift, CameraContext.WhiteBalanceMin);
        }

        public void FocusInc()
        {
            if (CameraContext.Camera == null)
                return;
            if (!CameraContext.HasFocusAbility)
                return;
            if (CameraContext.FocusMax == CameraContext.FocusValue)
                return;
            // This uses the same stepping as white balance. For a range of 0..100 and a shiftRatio
            // of 20, each press moves focus by 5, clamped at the limits.
            var shift = (CameraContext.FocusMax - CameraContext.FocusMin) / shiftRatio;
            shift = shift < 1 ? 1 : shift;
            CameraContext.FocusValue = (short)Math.Min(CameraContext.FocusValue + shift, CameraContext.FocusMax);
        }
        public void FocusDec()
        {
            if (CameraContext.Camera == null)
                return;
            if (!CameraContext.HasFocusAbility)
                return;
            if (CameraContext.FocusMin == CameraContext.FocusValue)
                return;
            var shift = (CameraContext.FocusMax - CameraContext.FocusMin) / shiftRatio;
            shift = shift < 1 ? 1 : shift;
            CameraContext.FocusValue = (short)Math.Max(CameraContext.FocusValue - shift, CameraContext.FocusMin);
        }
        #endregion processing

        private void VzxWorkAround(IcCamera cam)
        {
            // The lower bound is exclusive here, so HUACHU itself is not reset, while
            // DealDeviceButtonLock includes it.
            if (cam.CamType is > IcCameraType.CAM_TYPE_HUACHU and <= IcCameraType.CAM_TYPE_IC8
                or IcCameraType.CAM_TYPE_VZX)
            {
                cam.SetRotate(false);
                cam.SetFilter(FilterType.None);
                cam.SetZoomLevel(0);
            }
        }
        #endregion visual

        public Visibility DisplayStoppedVisibility
        {
            get => displayStoppedVisibility;
            set
            {
                SetField(ref displayStoppedVisibility, value);
            }
        }
        private void EngineerCameraPolling_OnClick(object sender, RoutedEventArgs e)
        {
            AutoSelectNextCamera();
        }

        /// <summary>
        /// Shows a hint when the camera is on but no frame callback arrives shortly after it is selected.
        /// </summary>
        public Visibility CameraNoImageVisibility
        {
            get => cameraNoImageVisibility;
            private set
            {
                SetField(ref cameraNoImageVisibility, value);
            }
        }

        private void StartFirstFrameWatch(IcCamera? camera, bool isCameraSelected)
        {
            // Network cameras and a missing camera never get a first-frame watch, so they never
            // show the no-image hint or trigger a silent restart.
            if (camera == null || camera is BelreLix.Core.CameraNet.IcNetCamera)
                return;

            if (CameraAccessDeniedVisibility == Visibility.Visible || CameraAccessRestartHintVisibility == Visibility.Visible)
                return;

            // A watch still waiting after its retry is closed as "Cancelled" before it is
            // replaced, so every retry reports exactly one outcome.
            if (firstFrameWatchPhase == FirstFrameWatchPhase.WaitingAfterRetry)
                ReportFirstFrameRetryOutcome("Cancelled", -1, string.Empty);
            if (isCameraSelected)
                hasFirstFrameRetried = false;

            // A watch may already be pending here: the watch start is deferred to the camera open task,
            // which can finish after PreCameraRestartChecker has already started a restart watch.
            // Overwriting without bumping the generation would revive the abandoned watch as a second timeout chain.
            CameraNoImageVisibility = Visibility.Collapsed;
            firstFrameWatchPhase = FirstFrameWatchPhase.WaitingFirstFrame;
            // A new generation makes any earlier timeout chain exit when it wakes up.
            var generation = ++firstFrameWatchGeneration;
            firstFrameWatch = new FirstFrameWatch(camera, generation);

            // Start the visible wait right away: starting the camera may wait for a UI-dependent activation, so it is not guaranteed to have begun by then.
            ArmFirstFrameTimeout(generation);
        }

        private void CancelFirstFrameWatch()
        {
            if (firstFrameWatchPhase == FirstFrameWatchPhase.WaitingAfterRetry)
                ReportFirstFrameRetryOutcome("Cancelled", -1, string.Empty);
            firstFrameWatchPhase = FirstFrameWatchPhase.Idle;
            firstFrameWatchGeneration++;
            // Clearing the watch alongside the generation bump means a frame that arrives later
            // does not consume anything.
            firstFrameWatch = null;
            CameraNoImageVisibility = Visibility.Collapsed;
        }

        private void ConsumeFirstFrameWatch(IcCamera camera)
        {
            var watch = firstFrameWatch;
            if (watch == null || camera != watch.Camera)
                return;

            // Atomically claim the watch so a concurrent timeout cannot also fire for the same frame
            if (Interlocked.CompareExchange(ref firstFrameWatch, null, watch) != watch)
                return;

            // Measure the retry recovery latency at frame arrival, before the queued UI work adds its own delay
            var arrivedTimestamp = Stopwatch.GetTimestamp();
            // The arrival time is taken on the frame thread, and the hint is updated on the UI
            // queue.
            UiDispatcherQueue.SafeEnqueue(() => OnFirstFrameArrived(watch, arrivedTimestamp));
        }

        private void OnFirstFrameArrived(FirstFrameWatch watch, long arrivedTimestamp)
        {
            // A stale arrival does not touch the phase or the hint; the newer watch owns them.
            if (watch.Generation != firstFrameWatchGeneration)
                return; // This watch has been superseded; the newer watch owns the hint state from here on

            if (firstFrameWatchPhase == FirstFrameWatchPhase.WaitingAfterRetry)
            {
                var retryElapsedMs = (long)Stopwatch.GetElapsedTime(firstFrameRetryInfo.Timestamp, arrivedTimestamp).TotalMilliseconds;
                ReportFirstFrameRetryOutcome("Recovered", retryElapsedMs);
            }
            else if (firstFrameWatchPhase == FirstFrameWatchPhase.NoImage)
            {
                Logger.Info($"Camera {watch.Camera.Model} delivered frame after no image hint shown, hide hint");
            }

            firstFrameWatchPhase = FirstFrameWatchPhase.Idle;
            // Bumping the generation stops the pending timeout from showing the hint after a frame
            // has arrived.
            firstFrameWatchGeneration++;
            CameraNoImageVisibility = Visibility.Collapsed;
        }

        private async void ArmFirstFrameTimeout(int generation)
        {
            await Task.Delay(FirstFrameTimeoutMs);
            // A changed generation means a frame arrived, the watch was cancelled, or a newer
            // watch replaced this one.
            if (generation != firstFrameWatchGeneration)
                return; // Frame arrived in time, the watch was superseded

            OnFirstFrameTimeout(generation);
        }

        private void OnFirstFrameTimeout(int generation)
        {
            // While a rebuilt context is pending, the timer is re-armed with the same generation
            // instead of counting as a timeout.
            if (pendingCameraContext != null)
            {
                // Camera rebuild in progress (e.g. format change), no frame is expected yet
                ArmFirstFrameTimeout(generation);
                return;
            }

            var watch = firstFrameWatch;
            if (watch == null)
                return;

            // The first timeout restarts the stream once per selection. Any later timeout shows
            // the no-image hint.
            if (firstFrameWatchPhase == FirstFrameWatchPhase.WaitingFirstFrame && !hasFirstFrameRetried)
            {
                RestartCameraForFirstFrame(watch.Camera);
                return;
            }

            if (firstFrameWatchPhase == FirstFrameWatchPhase.WaitingAfterRetry)
            {
                // Remember the stream error for the retry failure report before showing the hint
                var retryStreamError = FormatStreamError(StreamProxy.SharedProxy.GetStreamError(watch.Camera));
                // The stream error is captured again after the retry, so the report carries both
                // the first error and the retry error.
                ReportFirstFrameRetryOutcome("Failed", -1, retryStreamError);
            }

            ShowCameraNoImage(watch.Camera);
        }

        private async void RestartCameraForFirstFrame(IcCamera camera)
        {
            var format = CameraContext.SelectedFormat;
            var streamError = FormatStreamError(StreamProxy.SharedProxy.GetStreamError(camera));
            // An unknown format is recorded as 0x0@0. The timestamp measures how long recovery
            // takes after the restart.
            firstFrameRetryInfo = new FirstFrameRetryInfo(camera.Model, format?.Width ?? 0, format?.Height ?? 0, format?.Fps ?? 0, Stopwatch.GetTimestamp(), streamError);
            hasFirstFrameRetried = true;
            firstFrameWatchPhase = FirstFrameWatchPhase.WaitingAfterRetry;
            Logger.Warn($"No first frame from camera {camera.Model} {firstFrameRetryInfo.Width}x{firstFrameRetryInfo.Height}@{firstFrameRetryInfo.Fps} in {FirstFrameTimeoutMs} ms, " +
                        $"stream error [{streamError}], restart camera once");

            // A fresh watch and generation are set before stopping the stream, so a frame
            // delivered by the restart is matched to this retry.
            var generation = ++firstFrameWatchGeneration;
            firstFrameWatch = new FirstFrameWatch(camera, generation);
            var restartWork = Task.Run(() =>
            {
                try
                {
                    StreamProxy.SharedProxy.StopStreaming(camera);
                    StreamProxy.SharedProxy.StartStreaming(camera);
                }
                catch (Exception ex)
                {
                    AppDiagnostics.Report("CamVisual", ex, $"Restart camera for first frame => {camera.Model}");
                }
            });
            // The restart becomes the current camera work, so CameraWorkTask waits for it.
            cameraWorkTask = restartWork;
            await restartWork;

            // The timeout is armed only after the restart has finished. A switch or cancel during
            // the restart ends this chain.
            if (generation != firstFrameWatchGeneration)
                return; // superseded by another restart or camera switch while awaiting restart

            ArmFirstFrameTimeout(generation);
        }

        private void ShowCameraNoImage(IcCamera camera)
        {
            Logger.Warn($"No frame from camera {camera.Model}, show no image hint");
            firstFrameWatchPhase = FirstFrameWatchPhase.NoImage;
            // The loading state is cleared so the hint is not hidden behind the loading message.
            IsLoading = false;
            CameraNoImageVisibility = Visibility.Visible;
        }

        private void ReportFirstFrameRetryOutcome(string outcome, long retryToFirstFrameMs, string retryStreamError = "")
        {
            var info = firstFrameRetryInfo;
            Logger.Info($"First frame retry outcome: {outcome}, camera {info.CameraModel} {info.Width}x{info.Height}@{info.Fps}, RetryToFirstFrameMs={retryToFirstFrameMs}, " +
                        $"FirstStreamError=[{info.FirstStreamError}], RetryStreamError=[{retryStreamError}]");
            Tracer?.TrackFirstFrameRetry(outcome, retryToFirstFrameMs, info.CameraModel, info.Width, info.Height, info.Fps, info.FirstStreamError, retryStreamError);
        }

        /// <summary>
        /// A null error gives an empty string. Otherwise the text is the stage and an 8-digit hex
        /// HResult; for example, an HResult of -1 prints as 0xFFFFFFFF after the stage.
        /// </summary>
        private static string FormatStreamError(StreamError? error) => error == null ? string.Empty : $"{error.Stage}:0x{error.HResult:X8}";

        #region Flow
        /// <summary>
        /// Channel id corresponding to the ID under the same Gpu mainframe, uint16
        /// </summary>
        public ushort FlowChannel
        {
            get => flowChannel;
            set
            {
                SetField(ref flowChannel, value);
            }
        }
        public NativeBufferPool BufferPool
        {
            get => bufferPool;
            set
            {
                SetField(ref bufferPool, value);
            }
        }

        public Adjuster Adjuster
        {
            get => adjuster;
            set
            {
                SetField(ref adjuster, value);
            }
        }

        /// <summary>
        /// Overall enhancement strength which drives denoise and clarity together (0.0 = off, 1.0 = maximum).
        /// </summary>
        public double EnhanceLevel
        {
            get => enhanceLevel;
            set
            {
                // Values outside 0..1 are ignored silently rather than clamped.
                if (value < 0d || value > 1d)
                    return;
                if (!SetField(ref enhanceLevel, value))
                    return;
                ApplyEnhanceLevel();
            }
        }

        private void ApplyEnhanceLevel()
        {
            if (adjuster == null)
                return;
            const double maxDenoise = 0.9;
            const double maxClarity = 0.7;
            var level = enhanceLevel;
            var enabled = level > 0d;
            adjuster.IsDenoiseEnabled = enabled;
            // Denoise strength is fixed whenever enhancement is on; only clarity scales with the
            // level. For example, a level of 0.5 gives a clarity of 0.7 * 0.5 = 0.35, and a level
            // of 0 turns both off.
            adjuster.DenoiseStrength = maxDenoise;
            adjuster.IsClarityEnabled = enabled;
            adjuster.ClarityAmount = maxClarity * level;
        }

        public Freezer Freezer
        {
            get => freezer;
            set
            {
                SetField(ref freezer, value);
            }
        }

        public Filter Filter
        {
            get => filter;
            set
            {
                SetField(ref filter, value);
            }
        }
        public ObservableCollection<FilterModel> FilterList
        {
            get => filterList;
            set
            {
                SetField(ref filterList, value);
            }
        }
        #endregion
    }
}
