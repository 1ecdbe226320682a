/*
 * Stand-in for the camera device and the platform's video-capture driver that lists it (USB/UVC
 * device enumeration, UVC controls, the capture stream, the buttons on the camera body).
 * A CaptureDevice computes its frames from the clock and its settings: the picture is a moving bar
 * pattern whose brightness follows exposure, brightness and contrast, whose tint follows the white
 * balance, in the size, frame rate and pixel layout of the format asked for. Controls keep their
 * values within their ranges; auto exposure and auto focus move the values themselves. Devices can
 * arrive and leave (CaptureDeviceList.Attach/Detach).
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace CameraDriver
{
    public enum DeviceControl
    {
        Brightness, Contrast, Hue, Saturation, Sharpness, Gamma, WhiteBalance, Exposure, Focus, Zoom, PowerLineFrequency,
    }

    public enum DeviceButton
    {
        Filter, Rotate, ZoomIn, ZoomOut, Focus, Shutter,
    }

    /// <summary>Range of one control; HasAuto: the device can drive it itself.</summary>
    public sealed record ControlRange(int Min, int Max, int Step, int Default, bool HasAuto = false);

    /// <summary>One capture format; Subtype is "NV12", "I420" or "RGB24".</summary>
    public sealed record DeviceFormat(int Width, int Height, int Fps, string Subtype);

    public sealed class CaptureDevice
    {
        /// <summary>HRESULT_FROM_WIN32(ERROR_DEVICE_NOT_CONNECTED): the device left while in use.</summary>
        public const int DeviceRemovedHResult = unchecked((int)0x8007048F);

        private readonly object gate = new();
        private readonly Dictionary<DeviceControl, int> values = new();
        private readonly Dictionary<DeviceControl, bool> autos = new();
        private readonly HashSet<DeviceButton> lockedButtons = new();
        private Thread? streamThread;
        private volatile bool isStreaming;
        private double exposureLevel = -1;

        public CaptureDevice(string symbolicLink, string friendlyName, string serialNumber)
        {
            SymbolicLink = symbolicLink;
            FriendlyName = friendlyName;
            SerialNumber = serialNumber;
            Formats.Add(new DeviceFormat(1920, 1080, 30, "NV12"));
            Formats.Add(new DeviceFormat(1280, 720, 30, "NV12"));
            Formats.Add(new DeviceFormat(640, 480, 30, "I420"));
            Formats.Add(new DeviceFormat(640, 480, 30, "RGB24"));
            Controls[DeviceControl.Brightness] = new ControlRange(-64, 64, 1, 0);
            Controls[DeviceControl.Contrast] = new ControlRange(0, 100, 1, 50);
            Controls[DeviceControl.Hue] = new ControlRange(-40, 40, 1, 0);
            Controls[DeviceControl.Saturation] = new ControlRange(0, 100, 1, 64);
            Controls[DeviceControl.Sharpness] = new ControlRange(0, 7, 1, 3);
            Controls[DeviceControl.Gamma] = new ControlRange(72, 500, 1, 100);
            Controls[DeviceControl.WhiteBalance] = new ControlRange(2800, 6500, 10, 4600, true);
            Controls[DeviceControl.Exposure] = new ControlRange(-6, 6, 1, 0, true);
            Controls[DeviceControl.Focus] = new ControlRange(0, 1023, 1, 512, true);
            Controls[DeviceControl.Zoom] = new ControlRange(0, 10, 1, 0);
            Controls[DeviceControl.PowerLineFrequency] = new ControlRange(0, 2, 1, 2);
        }

        public string SymbolicLink { get; }
        public string FriendlyName { get; }
        public string SerialNumber { get; }
        public string FirmwareVersion { get; set; } = "1.0.0";
        public ushort ProductId { get; set; } = 0x0001;
        public bool IsVirtual { get; set; }
        public List<DeviceFormat> Formats { get; } = new();
        public Dictionary<DeviceControl, ControlRange> Controls { get; } = new();
        /// <summary>Sensors of a multi-sensor camera ("Normal", "Front", ...); empty for one sensor.</summary>
        public List<string> InnerCameras { get; } = new();
        public bool HasLight { get; set; } = true;
        public bool HasAiStage { get; set; }
        public bool HasAiVoice { get; set; }
        /// <summary>Offers a centre crop of the sensor besides the full picture.</summary>
        public bool HasCenterCrop { get; set; } = true;
        /// <summary>How long one auto-focus sweep takes.</summary>
        public int FocusSweepMs { get; set; } = 150;

        public bool IsPresent { get; internal set; }
        public bool IsOpen { get; private set; }
        public bool IsLightOn { get; set; }
        public bool IsAiStageOn { get; set; }
        public bool IsAiVoiceOn { get; set; }
        public bool IsContinuousFocus { get; set; }
        public bool IsRotated { get; set; }
        /// <summary>Colour filter of the camera's firmware; 0 is none (any other keeps the picture grey).</summary>
        public int Filter { get; set; }
        public int InnerCameraIndex { get; set; }

        /// <summary>Raised on a device thread when a button on the camera body is pressed and not
        /// handled by the camera itself (a locked button, Focus, Shutter).</summary>
        public event Action<DeviceButton>? ButtonPressed;

        /// <summary>true when a focus sweep starts, false when it has settled.</summary>
        public event Action<bool>? FocusStateChanged;

        public void Open()
        {
            lock (gate)
            {
                if (!IsPresent)
                    throw new InvalidOperationException($"{FriendlyName} is not attached");
                IsOpen = true;
            }
        }

        public void Close()
        {
            StopStream();
            lock (gate) IsOpen = false;
        }

        public int GetControl(DeviceControl control)
        {
            lock (gate) return values.TryGetValue(control, out var v) ? v : Range(control).Default;
        }

        public void SetControl(DeviceControl control, int value)
        {
            var range = Range(control);
            if (value < range.Min || value > range.Max)
                throw new ArgumentOutOfRangeException(nameof(value), value, $"{control} takes {range.Min}..{range.Max}");
            lock (gate)
            {
                EnsureOpen();
                values[control] = value;
            }
        }

        public bool GetAuto(DeviceControl control)
        {
            lock (gate) return autos.TryGetValue(control, out var v) && v;
        }

        public void SetAuto(DeviceControl control, bool isAuto)
        {
            if (!Range(control).HasAuto)
                throw new NotSupportedException($"{control} has no auto mode");
            lock (gate)
            {
                EnsureOpen();
                autos[control] = isAuto;
            }
        }

        public void SetButtonLock(DeviceButton button, bool isLocked)
        {
            lock (gate)
            {
                if (isLocked) lockedButtons.Add(button);
                else lockedButtons.Remove(button);
            }
        }

        /// <summary>The user presses a button on the camera body.</summary>
        public void PressButton(DeviceButton button)
        {
            bool handledByCamera;
            lock (gate)
            {
                handledByCamera = !lockedButtons.Contains(button) && button is not (DeviceButton.Focus or DeviceButton.Shutter);
                if (handledByCamera)
                {
                    var zoom = Range(DeviceControl.Zoom);
                    var z = GetControl(DeviceControl.Zoom);
                    switch (button)
                    {
                        case DeviceButton.Rotate: IsRotated = !IsRotated; break;
                        case DeviceButton.ZoomIn: values[DeviceControl.Zoom] = Math.Min(z + zoom.Step, zoom.Max); break;
                        case DeviceButton.ZoomOut: values[DeviceControl.Zoom] = Math.Max(z - zoom.Step, zoom.Min); break;
                    }
                }
            }
            if (!handledByCamera)
                ThreadPool.QueueUserWorkItem(_ => ButtonPressed?.Invoke(button));
        }

        /// <summary>One auto-focus sweep: the lens moves to the sharpest position for the scene.</summary>
        public void TriggerFocus()
        {
            lock (gate) EnsureOpen();
            FocusStateChanged?.Invoke(true);
            Task.Delay(FocusSweepMs).ContinueWith(_ =>
            {
                var range = Range(DeviceControl.Focus);
                // The scene distance drifts slowly with the clock, so each sweep lands a little apart.
                var sharpest = range.Min + (int)(Environment.TickCount64 / 100 % (range.Max - range.Min + 1));
                lock (gate) values[DeviceControl.Focus] = sharpest;
                FocusStateChanged?.Invoke(false);
            });
        }

        /// <summary>Starts delivering frames of the format on a device thread until StopStream or
        /// until the device leaves (then onStopped gets the HRESULT).</summary>
        public void StartStream(DeviceFormat format, Action<byte[], int, int, string> onFrame, Action<int> onStopped)
        {
            lock (gate)
            {
                EnsureOpen();
                if (isStreaming)
                    throw new InvalidOperationException("already streaming");
                isStreaming = true;
                exposureLevel = -1;
                streamThread = new Thread(() => StreamLoop(format, onFrame, onStopped)) { IsBackground = true, Name = FriendlyName };
                streamThread.Start();
            }
        }

        public void StopStream()
        {
            Thread? t;
            lock (gate)
            {
                isStreaming = false;
                t = streamThread;
                streamThread = null;
            }
            if (t != null && t != Thread.CurrentThread)
                t.Join(2000);
        }

        private void StreamLoop(DeviceFormat format, Action<byte[], int, int, string> onFrame, Action<int> onStopped)
        {
            var period = TimeSpan.FromSeconds(1.0 / Math.Max(1, format.Fps));
            var clock = Stopwatch.StartNew();
            var next = TimeSpan.Zero;
            while (isStreaming)
            {
                if (!IsPresent)
                {
                    isStreaming = false;
                    onStopped(DeviceRemovedHResult);
                    return;
                }
                onFrame(RenderFrame(format, clock.Elapsed.TotalSeconds), format.Width, format.Height, format.Subtype);
                next += period;
                var wait = next - clock.Elapsed;
                if (wait > TimeSpan.Zero)
                    Thread.Sleep(wait);
            }
        }

        /// <summary>Mean luma the exposure settings aim at: 118 at 0 EV, 12 steps an EV.</summary>
        private double TargetLevel()
        {
            return 118 + 12 * GetControl(DeviceControl.Exposure) + GetControl(DeviceControl.Brightness) / 2.0;
        }

        private byte[] RenderFrame(DeviceFormat format, double seconds)
        {
            double level;
            int amplitude, u, v;
            bool rotated;
            lock (gate)
            {
                var target = TargetLevel();
                // Auto exposure settles over a few frames (a quarter of the gap each frame); manual
                // exposure takes effect at once.
                exposureLevel = exposureLevel < 0 || !GetAuto(DeviceControl.Exposure) ? target : exposureLevel + (target - exposureLevel) * 0.25;
                level = exposureLevel;
                amplitude = GetControl(DeviceControl.Contrast) / 5;
                var wb = GetAuto(DeviceControl.WhiteBalance) ? Range(DeviceControl.WhiteBalance).Default : GetControl(DeviceControl.WhiteBalance);
                u = Math.Clamp(128 + (wb - 4600) / 40, 0, 255);
                v = Math.Clamp(128 - (wb - 4600) / 40, 0, 255);
                rotated = IsRotated;
                if (Filter != 0)
                    u = v = 128;
            }
            int w = format.Width, h = format.Height;
            // A vertical bar pattern (period 64 pixels) moving 64 pixels a second.
            var shift = (int)(seconds * 64);
            var row = new byte[w];
            for (var x = 0; x < w; x++)
            {
                var px = rotated ? w - 1 - x : x;
                row[x] = (byte)Math.Clamp(level + (((px + shift) & 63) < 32 ? amplitude : -amplitude), 0, 255);
            }
            switch (format.Subtype)
            {
                case "RGB24":
                {
                    var buffer = new byte[w * h * 3];
                    for (var x = 0; x < w; x++)
                    {
                        double y = row[x];
                        buffer[3 * x] = (byte)Math.Clamp(y + 1.772 * (u - 128), 0, 255);
                        buffer[3 * x + 1] = (byte)Math.Clamp(y - 0.344 * (u - 128) - 0.714 * (v - 128), 0, 255);
                        buffer[3 * x + 2] = (byte)Math.Clamp(y + 1.402 * (v - 128), 0, 255);
                    }
                    for (var y = 1; y < h; y++)
                        Buffer.BlockCopy(buffer, 0, buffer, y * w * 3, w * 3);
                    return buffer;
                }
                case "NV12":
                case "I420":
                {
                    var ySize = w * h;
                    var buffer = new byte[ySize + ySize / 2];
                    for (var y = 0; y < h; y++)
                        Buffer.BlockCopy(row, 0, buffer, y * w, w);
                    if (format.Subtype == "NV12")
                    {
                        for (var i = ySize; i < buffer.Length; i += 2)
                        {
                            buffer[i] = (byte)u;
                            buffer[i + 1] = (byte)v;
                        }
                    }
                    else
                    {
                        Array.Fill(buffer, (byte)u, ySize, ySize / 4);
                        Array.Fill(buffer, (byte)v, ySize + ySize / 4, ySize / 4);
                    }
                    return buffer;
                }
                default:
                    throw new NotSupportedException(format.Subtype);
            }
        }

        private ControlRange Range(DeviceControl control)
        {
            return Controls.TryGetValue(control, out var r) ? r : throw new NotSupportedException($"{FriendlyName} has no {control} control");
        }

        private void EnsureOpen()
        {
            if (!IsPresent)
                throw new InvalidOperationException($"{FriendlyName} is not attached");
            if (!IsOpen)
                throw new InvalidOperationException($"{FriendlyName} is not open");
        }
    }

    /// <summary>
    /// The devices attached to this machine. It starts with one document camera; Attach and Detach
    /// plug devices in and out.
    /// </summary>
    public static class CaptureDeviceList
    {
        private static readonly object Gate = new();
        private static readonly List<CaptureDevice> Devices = new();

        static CaptureDeviceList()
        {
            Attach(new CaptureDevice(@"\\?\usb#vid_0000&pid_0001#0001", "V4K PRO", "0001"));
        }

        public static IReadOnlyList<CaptureDevice> Enumerate()
        {
            lock (Gate) return Devices.ToArray();
        }

        public static void Attach(CaptureDevice device)
        {
            lock (Gate)
            {
                if (Devices.Contains(device)) return;
                device.IsPresent = true;
                Devices.Add(device);
            }
        }

        public static void Detach(CaptureDevice device)
        {
            lock (Gate)
            {
                device.IsPresent = false;
                Devices.Remove(device);
            }
        }
    }
}
