/*
 * One camera the program can open and stream from: a UVC device found by CamerasManager, a network
 * camera (IcNetCamera) or a DummyCamera standing for "no camera". Identity (Uuid, Model,
 * InstanceName, CamType) is fixed when the camera is found; the calls below go to the device and
 * return its IcStatus.
 */
using System;
using System.Threading.Tasks;
using BelreLix.CaptureSession;
using Microsoft.UI.Dispatching;

namespace BelreLix.Core
{
    public abstract class IcCamera
    {
        protected IcCamera(DispatcherQueue? dispatcherQueue)
        {
            DispatcherQueue = dispatcherQueue;
        }

        /// <summary>
        /// Queue the camera's own notifications are posted to (null: raised on the caller's thread).
        /// </summary>
        internal DispatcherQueue? DispatcherQueue { get; }

        public IcCameraType CamType { get; protected set; }

        /// <summary>
        /// Stays the same while the device stays attached; two IcCamera objects with the same Uuid
        /// are the same device.
        /// </summary>
        public string Uuid { get; protected set; } = string.Empty;

        public string Model { get; protected set; } = string.Empty;

        /// <summary>
        /// Name of this attachment of the device (model plus its place on the bus), used for file
        /// names of per-camera settings.
        /// </summary>
        public string InstanceName { get; protected set; } = string.Empty;

        /// <summary>
        /// While set, the camera keeps reading its state (controls, focus, buttons) in the background.
        /// </summary>
        public virtual bool IsAutoPolling { get; set; }

        internal bool IsOpened { get; set; }

        /// <summary>Size and measured rate of the frames last streamed (kept by StreamProxy).</summary>
        internal int FrameWidth { get; set; }
        internal int FrameHeight { get; set; }
        internal double MeasuredFps { get; set; }

        public abstract Task<IcStatus> OpenCamera();

        /// <summary>Starts the device stream: onFrame gets each frame, onError a failure of the stream.</summary>
        internal virtual IcStatus StartStream(Action<byte[], int, int, VideoPixelFormat> onFrame, Action<StreamError> onError) => IcStatus.IC_STATUS_NOT_SUPPORTED;

        internal virtual void StopStream()
        {
        }

        /// <summary>How the stream reaching the observers is decoded (null before it starts).</summary>
        internal virtual DecodeInfo? DecodeInfo => null;

        internal void OnRemoved()
        {
            IsOpened = false;
            IsAutoPolling = false;
            StopStream();
        }

        public virtual IcStatus SetButtonLock(ButtonLockMode mode, bool isLocked) => IcStatus.IC_STATUS_NOT_SUPPORTED;

        public virtual IcStatus SetRotate(bool isRotated) => IcStatus.IC_STATUS_NOT_SUPPORTED;

        /// <summary>The colour filter the camera itself applies to its picture.</summary>
        public virtual IcStatus SetFilter(FilterType filter) => IcStatus.IC_STATUS_NOT_SUPPORTED;

        public virtual IcStatus SetZoomLevel(int level) => IcStatus.IC_STATUS_NOT_SUPPORTED;

        public virtual IcStatus StartFocus() => IcStatus.IC_STATUS_NOT_SUPPORTED;

        public override string ToString() => $"{Model} ({InstanceName})";
    }
}
