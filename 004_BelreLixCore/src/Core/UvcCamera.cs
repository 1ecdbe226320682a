/*
 * A camera attached to this machine through the platform's video-capture driver. Identity comes
 * from the device (its name is the model; CamType is the model family that name spells), calls go
 * to the device inside DeviceCallDiagnostics scopes, and the stream hands on the device's frames.
 */
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using BelreLix.CaptureSession;
using BelreLix.Core.Diagnostics;
using CameraDriver;

namespace BelreLix.Core
{
    /// <summary>
    /// Each instance wraps one CaptureDevice, and CamerasManager matches cameras to listed devices
    /// by comparing Device, so a device still listed keeps the same UvcCamera across scans.
    /// </summary>
    internal sealed class UvcCamera : IcCamera
    {
        private const int PollingIntervalMs = 500;
        private Timer? pollingTimer;
        private DecodeInfo? decodeInfo;

        public UvcCamera(CaptureDevice device) : base(null)
        {
            Device = device;
            Model = device.FriendlyName;
            InstanceName = $"{device.FriendlyName}_{device.SerialNumber}";
            // MD5 gives exactly 16 bytes, the size a Guid needs, so the same symbolic link always
            // yields the same Uuid.
            Uuid = new Guid(MD5.HashData(Encoding.UTF8.GetBytes(device.SymbolicLink))).ToString();
            CamType = TypeOfModel(device.FriendlyName);
            // The stream starts in the device's first listed format; with none listed, Format
            // stays null and StartStream returns IC_STATUS_NOT_SUPPORTED.
            Format = device.Formats.Count > 0 ? device.Formats[0] : null;
        }

        internal CaptureDevice Device { get; }

        /// <summary>Format the next stream starts in.</summary>
        internal DeviceFormat? Format { get; set; }

        /// <summary>Raised on a timer thread while IsAutoPolling is set.</summary>
        internal event Action? Polled;

        public override bool IsAutoPolling
        {
            get => pollingTimer != null;
            set
            {
                // Setting the current state again does nothing, so repeated true never creates a
                // second timer.
                if (value == (pollingTimer != null))
                    return;
                if (value)
                {
                    // Polled first fires 500 ms after polling is switched on, then every 500 ms
                    // until it is switched off.
                    pollingTimer = new Timer(_ => Polled?.Invoke(), null, PollingIntervalMs, PollingIntervalMs);
                }
                else
                {
                    pollingTimer.Dispose();
                    pollingTimer = null;
                }
            }
        }

        /// <summary>
        /// The model family a device name spells: "V4K PRO" is CAM_TYPE_V4K_PRO. A name that spells
        /// none is a UVC camera of another maker.
        /// </summary>
        internal static IcCameraType TypeOfModel(string model)
        {
            // Example: " V4K-PRO " trims, then has spaces and hyphens turned into underscores,
            // giving "CAM_TYPE_V4K_PRO", which is compared with each enum name regardless of case.
            var token = "CAM_TYPE_" + model.Trim().Replace(' ', '_').Replace('-', '_');
            foreach (var name in Enum.GetNames<IcCameraType>())
            {
                if (string.Equals(name, token, StringComparison.OrdinalIgnoreCase))
                {
                    var type = Enum.Parse<IcCameraType>(name);
                    // A name never maps to the generic families, so "UVC", "NET" and "UNKNOWN" all
                    // fall through to CAM_TYPE_UVC.
                    if (type is not (IcCameraType.CAM_TYPE_UNKNOWN or IcCameraType.CAM_TYPE_UVC or IcCameraType.CAM_TYPE_NET))
                        return type;
                }
            }
            return IcCameraType.CAM_TYPE_UVC;
        }

        public override Task<IcStatus> OpenCamera()
        {
            // Runs on the thread pool; IsOpened is set only when Open returns without throwing.
            return Task.Run(() => Call(nameof(OpenCamera), () =>
            {
                Device.Open();
                IsOpened = true;
            }));
        }

        public override IcStatus SetButtonLock(ButtonLockMode mode, bool isLocked)
        {
            return Call(nameof(SetButtonLock), () =>
            {
                switch (mode)
                {
                    case ButtonLockMode.BtnLockOrtBtn:
                        Device.SetButtonLock(DeviceButton.Rotate, isLocked);
                        break;
                    case ButtonLockMode.BtnLockFilterBtn:
                        Device.SetButtonLock(DeviceButton.Filter, isLocked);
                        break;
                    // The zoom lock covers both zoom buttons; a mode not listed here changes
                    // nothing and still reports success.
                    case ButtonLockMode.BtnLockZoomBtn:
                        Device.SetButtonLock(DeviceButton.ZoomIn, isLocked);
                        Device.SetButtonLock(DeviceButton.ZoomOut, isLocked);
                        break;
                }
            });
        }

        public override IcStatus SetRotate(bool isRotated) => Call(nameof(SetRotate), () => Device.IsRotated = isRotated);

        /// <summary>
        /// The filter goes to the device as its enum value, so reordering FilterType changes what
        /// the device receives.
        /// </summary>
        public override IcStatus SetFilter(FilterType filter) => Call(nameof(SetFilter), () => Device.Filter = (int)filter);

        public override IcStatus SetZoomLevel(int level) => Call(nameof(SetZoomLevel), () => Device.SetControl(DeviceControl.Zoom, level));

        public override IcStatus StartFocus() => Call(nameof(StartFocus), Device.TriggerFocus);

        internal override IcStatus StartStream(Action<byte[], int, int, VideoPixelFormat> onFrame, Action<StreamError> onError)
        {
            // Format is read once, so the pixel format and the started stream use the same value
            // even if Format changes meanwhile.
            var format = Format;
            if (format == null)
                return IcStatus.IC_STATUS_NOT_SUPPORTED;
            // Any subtype other than these three is handed to observers as Jpeg.
            var pixelFormat = format.Subtype switch
            {
                "NV12" => VideoPixelFormat.Nv12,
                "I420" => VideoPixelFormat.Yuv420,
                "RGB24" => VideoPixelFormat.Raw,
                _ => VideoPixelFormat.Jpeg,
            };
            // Set before the start is tried, so it stays in place even when the device fails to
            // start.
            decodeInfo = new DecodeInfo
            {
                InputFormat = format.Subtype,
                Decoder = "None",
                Device = "CPU",
                Reason = "uncompressed input",
                WorkerCount = 1,
            };
            // The device's own per-frame format argument is ignored; every frame carries the pixel
            // format chosen at start, and read failures arrive as stage "Read" with the device's
            // code.
            return Call(nameof(StartStream), () => Device.StartStream(format,
                (buffer, width, height, _) => onFrame(buffer, width, height, pixelFormat),
                hr => onError(new StreamError("Read", hr))));
        }

        internal override void StopStream() => Device.StopStream();

        internal override DecodeInfo? DecodeInfo => decodeInfo;

        /// <summary>
        /// Runs one device call between DeviceCallDiagnostics events and turns its failure into an
        /// IcStatus.
        /// </summary>
        internal IcStatus Call(string name, Action call)
        {
            // The scope is disposed on return or throw, so CallEnded follows every CallStarted.
            using var scope = DeviceCallDiagnostics.Begin(name);
            try
            {
                // Exception types not caught below pass to the caller; for OpenCamera they fault
                // the returned task.
                call();
                return IcStatus.IC_STATUS_SUCCESS;
            }
            catch (ArgumentOutOfRangeException)
            {
                return IcStatus.IC_STATUS_INVALID_PARAMETER;
            }
            catch (NotSupportedException)
            {
                return IcStatus.IC_STATUS_NOT_SUPPORTED;
            }
            catch (InvalidOperationException)
            {
                // The same exception means the device is gone when it is no longer present, and
                // otherwise that it was not opened.
                return Device.IsPresent ? IcStatus.IC_STATUS_NOT_OPENED : IcStatus.IC_STATUS_DEVICE_REMOVED;
            }
        }
    }
}
