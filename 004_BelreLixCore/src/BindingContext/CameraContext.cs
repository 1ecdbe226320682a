/*
 * One camera's abilities and settings for the UI. Values are read from the device when the context
 * is made and again whenever the camera polls its state or finishes a focus sweep; a value set here
 * is checked against its range (out of range throws ArgumentOutOfRangeException) and written to the
 * device. A new format or sensor restarts the stream, after PreCameraRestartCheckerAction agrees.
 * Hardware buttons the camera reports reach DeviceButtonPressed. All change notification is raised
 * on the SynchronizationContext given to the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using BelreLix.CaptureSession;
using BelreLix.Core;
using BelreLix.Core.CameraNet;
using CameraDriver;

namespace BelreLix.BindingContext
{
    /// <summary>
    /// Treats cameras in three ways. A UvcCamera with a CaptureDevice gets control ranges, formats,
    /// sensors, scale modes and polling. An IcNetCamera gets only its one format and its login. Any
    /// other camera, or null, leaves every list empty and every ability false.
    /// </summary>
    public sealed class CameraContext : BaseContext
    {
        /// <summary>
        /// Starts as Focused and becomes Focusing only while the device reports a focus sweep.
        /// </summary>
        public enum FocusStatus
        {
            Focusing,
            Focused,
        }

        /// <summary>
        /// OnButtonPressed maps any DeviceButton it does not name to SHUTTER, so there is no
        /// unknown member here.
        /// </summary>
        public enum DeviceButtonType
        {
            FILTER,
            ROT,
            ZOOM_ADD,
            ZOOM_SUB,
            FOCUS,
            SHUTTER,
        }

        /// <summary>
        /// Null unless the camera is a UvcCamera, and every device write goes through its Call.
        /// Without it, DeviceCall returns false and the setters leave their fields unchanged.
        /// </summary>
        private readonly UvcCamera? uvc;
        private readonly CaptureDevice? device;
        /// <summary>
        /// Cached control values, filled by ReadDevice and by a successful Set. Both dictionaries
        /// are guarded by the lock on values.
        /// </summary>
        private readonly Dictionary<DeviceControl, short> values = new();
        private readonly Dictionary<DeviceControl, bool> autos = new();
        private FocusStatus focusingStatus = FocusStatus.Focused;
        private FormatInfo? selectedFormat;
        private InnerCamera? innerCamera;
        private CameraScaleInfo? selectedCameraScaleMode;
        private AutoFocusMode autoFocusMode;
        private PowerlineFrequency powerlineFrequency;
        private AiStageMode aiStage;
        private bool isAiVoiceOn;
        private bool isLightOn;
        private string account = string.Empty;
        private string password = string.Empty;

        /// <summary>
        /// The camera may be null; then only StartFocusCommand is made, and it can never execute.
        /// </summary>
        public CameraContext(IcCamera? camera, SynchronizationContext ui) : base(ui)
        {
            Camera = camera;
            uvc = camera as UvcCamera;
            device = uvc?.Device;
            StartFocusCommand = new FocusCommand(this);
            if (device != null)
            {
                // Each device format is copied into a FormatInfo. The current stream format is
                // then matched on width, height, fps and subtype, so a stream format not in the
                // list leaves selectedFormat null.
                Formats = device.Formats.Select(f => new FormatInfo(f.Width, f.Height, f.Fps, f.Subtype)).ToList();
                var current = uvc!.Format;
                selectedFormat = current == null ? null : Formats.FirstOrDefault(f => f.Width == current.Width && f.Height == current.Height && f.Fps == current.Fps && f.MediaType == current.Subtype);
                if (device.InnerCameras.Count > 0)
                {
                    InnerCameraList = device.InnerCameras.Select((type, i) => new InnerCamera(type, i)).ToList();
                    // Clamp keeps a bad device index from throwing: with 3 sensors, an index of 5
                    // picks the third and -1 picks the first.
                    innerCamera = InnerCameraList[Math.Clamp(device.InnerCameraIndex, 0, InnerCameraList.Count - 1)];
                }
                if (device.HasCenterCrop)
                    SupportedCameraScaleMode = new List<CameraScaleInfo> { new(CameraScaleMode.Full, 1.0), new(CameraScaleMode.Center, 2.0) };
                // Reads without notify, so building the context raises no PropertyChanged for each
                // control.
                ReadDevice(false);
                device.ButtonPressed += OnButtonPressed;
                device.FocusStateChanged += OnFocusStateChanged;
                uvc.Polled += OnPolled;
                // OnPolled is attached before polling starts, so the first poll already reaches
                // ReadDevice(true).
                uvc.IsAutoPolling = true;
            }
            else if (camera is IcNetCamera net)
            {
                // A network camera without a known format starts with an empty Formats list and a
                // null selection.
                Formats = net.Format == null ? new List<FormatInfo>() : new List<FormatInfo> { net.Format };
                selectedFormat = net.Format;
                account = net.Account;
                password = net.Password;
                net.FormatChanged += OnNetFormatChanged;
            }
            // The first scale mode, which is Full when crop exists, or null when the list is
            // empty.
            selectedCameraScaleMode = SupportedCameraScaleMode.FirstOrDefault();
            // The starting format is announced once the view that made the context has subscribed.
            if (selectedFormat != null)
                SyncContext?.Post(_ => OnPropertyChanged(nameof(SelectedFormat)), null);
        }

        public IcCamera? Camera { get; }

        /// <summary>Asked before the stream restarts for a new format or sensor; false keeps the stream as it is.</summary>
        public Func<bool>? PreCameraRestartCheckerAction { get; set; }

        public ICommand StartFocusCommand { get; }

        /// <summary>A button on the camera body was pressed (raised on the context's SynchronizationContext).</summary>
        public event Action<DeviceButtonType>? DeviceButtonPressed;

        #region abilities
        /// <summary>
        /// Both abilities come from the one Exposure control: compensation needs the control, and
        /// auto exposure also needs its HasAuto flag.
        /// </summary>
        public bool HasAutoExposureAbility => HasAuto(DeviceControl.Exposure);
        public bool HasExposureCompensationAbility => Has(DeviceControl.Exposure);
        public bool HasWhiteBalanceAbility => Has(DeviceControl.WhiteBalance);
        public bool HasAutoWhiteBalanceAbility => HasAuto(DeviceControl.WhiteBalance);
        public bool HasFocusAbility => Has(DeviceControl.Focus);
        public bool HasAutoFocusAbility => HasAuto(DeviceControl.Focus);
        /// <summary>
        /// The same test as HasAutoFocusAbility, so a choice between continuous and single focus is
        /// offered wherever auto focus is.
        /// </summary>
        public bool HasAutoFocusModeAbility => HasAuto(DeviceControl.Focus);
        /// <summary>
        /// The whole image adjustment group is gated on Brightness alone. The Contrast, Gamma, Hue,
        /// Saturation and Sharpness setters still check their own control inside Set.
        /// </summary>
        public bool HasImageAdjustmentAbility => Has(DeviceControl.Brightness);
        public bool HasAiStageAbility => device?.HasAiStage ?? false;
        public bool HasAiVoiceAbility => device?.HasAiVoice ?? false;
        public bool HasPowerlineFrequencyAbility => Has(DeviceControl.PowerLineFrequency);
        public bool HasCameraScaleAbility => SupportedCameraScaleMode.Count > 0;
        public bool HasLightOnAbility => device?.HasLight ?? false;
        #endregion

        #region controls
        /// <summary>
        /// Auto flags read false for a control without auto support, and setting them there does
        /// nothing.
        /// </summary>
        public bool IsAutoExposure { get => GetAuto(DeviceControl.Exposure); set => SetAuto(DeviceControl.Exposure, value); }
        public bool IsAutoWhiteBalance { get => GetAuto(DeviceControl.WhiteBalance); set => SetAuto(DeviceControl.WhiteBalance, value); }
        public bool IsAutoFocus { get => GetAuto(DeviceControl.Focus); set => SetAuto(DeviceControl.Focus, value); }

        /// <summary>
        /// Setting a value the device lacks does nothing. Its Min and Max then read 0, giving a
        /// range of 0..0.
        /// </summary>
        public short ExposureCompensationValue { get => Get(DeviceControl.Exposure); set => Set(DeviceControl.Exposure, value); }
        public short ExposureCompensationMin => Min(DeviceControl.Exposure);
        public short ExposureCompensationMax => Max(DeviceControl.Exposure);
        public short WhiteBalanceValue { get => Get(DeviceControl.WhiteBalance); set => Set(DeviceControl.WhiteBalance, value); }
        public short WhiteBalanceMin => Min(DeviceControl.WhiteBalance);
        public short WhiteBalanceMax => Max(DeviceControl.WhiteBalance);
        public short FocusValue { get => Get(DeviceControl.Focus); set => Set(DeviceControl.Focus, value); }
        public short FocusMin => Min(DeviceControl.Focus);
        public short FocusMax => Max(DeviceControl.Focus);
        /// <summary>
        /// These five have no Min or Max properties here, so their ranges are enforced only inside
        /// Set.
        /// </summary>
        public short BrightnessValue { get => Get(DeviceControl.Brightness); set => Set(DeviceControl.Brightness, value); }
        public short ContrastValue { get => Get(DeviceControl.Contrast); set => Set(DeviceControl.Contrast, value); }
        public short GammaValue { get => Get(DeviceControl.Gamma); set => Set(DeviceControl.Gamma, value); }
        public short HueValue { get => Get(DeviceControl.Hue); set => Set(DeviceControl.Hue, value); }
        public short SaturationValue { get => Get(DeviceControl.Saturation); set => Set(DeviceControl.Saturation, value); }
        public short SharpnessValue { get => Get(DeviceControl.Sharpness); set => Set(DeviceControl.Sharpness, value); }

        /// <summary>
        /// The device only knows continuous or not, so any mode other than AutoFocusModeContinuous
        /// is written as non-continuous. The field changes only when the device call succeeds; a
        /// failed write keeps the old mode and raises nothing.
        /// </summary>
        public AutoFocusMode AutoFocusMode
        {
            get => autoFocusMode;
            set
            {
                if (device == null || value == autoFocusMode)
                    return;
                if (DeviceCall(nameof(AutoFocusMode), () => device.IsContinuousFocus = value == AutoFocusMode.AutoFocusModeContinuous))
                    SetField(ref autoFocusMode, value);
            }
        }

        /// <summary>
        /// The enum is written as its integer, and ReadDevice casts the device's integer back the
        /// same way.
        /// </summary>
        public PowerlineFrequency PowerlineFrequency
        {
            get => powerlineFrequency;
            set
            {
                if (!HasPowerlineFrequencyAbility || value == powerlineFrequency)
                    return;
                if (DeviceCall(nameof(PowerlineFrequency), () => device!.SetControl(DeviceControl.PowerLineFrequency, (int)value)))
                    SetField(ref powerlineFrequency, value);
            }
        }

        /// <summary>
        /// Like the other toggles below: ignored without the ability or when unchanged, and the
        /// field is updated only after a successful device write.
        /// </summary>
        public AiStageMode AiStage
        {
            get => aiStage;
            set
            {
                if (!HasAiStageAbility || value == aiStage)
                    return;
                if (DeviceCall(nameof(AiStage), () => device!.IsAiStageOn = value == AiStageMode.AiStageOn))
                    SetField(ref aiStage, value);
            }
        }

        public bool IsAiVoiceOn
        {
            get => isAiVoiceOn;
            set
            {
                if (!HasAiVoiceAbility || value == isAiVoiceOn)
                    return;
                if (DeviceCall(nameof(IsAiVoiceOn), () => device!.IsAiVoiceOn = value))
                    SetField(ref isAiVoiceOn, value);
            }
        }

        public bool IsLightOn
        {
            get => isLightOn;
            set
            {
                if (!HasLightOnAbility || value == isLightOn)
                    return;
                if (DeviceCall(nameof(IsLightOn), () => device!.IsLightOn = value))
                    SetField(ref isLightOn, value);
            }
        }
        #endregion

        #region formats, sensors, scale
        /// <summary>
        /// The list itself does not notify, so OnNetFormatChanged raises PropertyChanged for
        /// Formats after it clears and refills it.
        /// </summary>
        public IList<FormatInfo> Formats { get; } = new List<FormatInfo>();

        /// <summary>Null when no offered format is chosen; a new format restarts a running stream.</summary>
        public FormatInfo? SelectedFormat
        {
            get => selectedFormat;
            set
            {
                if (value == selectedFormat)
                    return;
                // Only a UVC camera applies the format to the device; for a network camera, or a
                // null value, only the field is updated. The device format is looked up by the
                // same four fields as in the constructor, and a FormatInfo the device does not
                // offer throws ArgumentException.
                if (value != null && uvc != null)
                {
                    var format = device!.Formats.FirstOrDefault(f => f.Width == value.Width && f.Height == value.Height && f.Fps == value.Fps && f.Subtype == value.MediaType)
                        ?? throw new ArgumentException($"{value.DisplayName} is not a format of {Camera}", nameof(value));
                    // RestartStream stops and restarts streaming around the change only when the
                    // camera is being streamed; otherwise it sets the format directly.
                    RestartStream(() => uvc.Format = format);
                }
                SetField(ref selectedFormat, value);
            }
        }

        public IList<InnerCamera>? InnerCameraList { get; }

        public InnerCamera? InnerCamera
        {
            get => innerCamera;
            set
            {
                // Null or unchanged choices are ignored, as is every choice on a camera without
                // sensors. Position is the index given by the constructor's Select, which is what
                // InnerCameraIndex is set to.
                if (value == null || value == innerCamera || InnerCameraList == null)
                    return;
                if (!InnerCameraList.Contains(value))
                    throw new ArgumentException($"{value.CameraType} is not a sensor of {Camera}", nameof(value));
                RestartStream(() => device!.InnerCameraIndex = value.Position);
                SetField(ref innerCamera, value);
            }
        }

        public IList<CameraScaleInfo> SupportedCameraScaleMode { get; } = new List<CameraScaleInfo>();

        /// <summary>
        /// Only stored and announced; nothing is written to the device.
        /// </summary>
        public CameraScaleInfo? SelectedCameraScaleMode
        {
            get => selectedCameraScaleMode;
            set => SetField(ref selectedCameraScaleMode, value);
        }
        #endregion

        #region info
        /// <summary>
        /// Zero when there is no camera.
        /// </summary>
        public int ImageWidth => Camera?.FrameWidth ?? 0;
        public int ImageHeight => Camera?.FrameHeight ?? 0;
        public double Fps => Camera?.MeasuredFps ?? 0;
        public string FirmwareVersion => device?.FirmwareVersion ?? string.Empty;
        /// <summary>
        /// The product id as at least four upper-case hex digits, so 0x1A2 gives 01A2; empty
        /// without a UVC device.
        /// </summary>
        public string Pid => device == null ? string.Empty : device.ProductId.ToString("X4");

        public FocusStatus FocusingStatus
        {
            get => focusingStatus;
            private set => SetField(ref focusingStatus, value);
        }

        /// <summary>Login of a network camera; its next stream uses it.</summary>
        public string Account
        {
            get => account;
            set
            {
                // A null is stored as an empty string, and the network camera is updated only when
                // the value actually changed.
                if (SetField(ref account, value ?? string.Empty) && Camera is IcNetCamera net)
                    net.Account = account;
            }
        }

        public string Password
        {
            get => password;
            set
            {
                if (SetField(ref password, value ?? string.Empty) && Camera is IcNetCamera net)
                    net.Password = password;
            }
        }
        #endregion

        /// <summary>
        /// Detaches every handler the constructor attached, so a disposed context gets no more
        /// device events. The handlers also check IsDisposed.
        /// </summary>
        public override void Dispose()
        {
            if (IsDisposed)
                return;
            base.Dispose();
            if (device != null)
            {
                device.ButtonPressed -= OnButtonPressed;
                device.FocusStateChanged -= OnFocusStateChanged;
                uvc!.Polled -= OnPolled;
            }
            if (Camera is IcNetCamera net)
                net.FormatChanged -= OnNetFormatChanged;
        }

        /// <summary>
        /// Has means the device lists the control at all; HasAuto also needs its range to report
        /// auto support.
        /// </summary>
        private bool Has(DeviceControl control) => device?.Controls.ContainsKey(control) ?? false;

        private bool HasAuto(DeviceControl control) => device != null && device.Controls.TryGetValue(control, out var r) && r.HasAuto;

        /// <summary>
        /// Min and Max cast the range to short and give 0 when the control is missing.
        /// </summary>
        private short Min(DeviceControl control) => device != null && device.Controls.TryGetValue(control, out var r) ? (short)r.Min : (short)0;

        private short Max(DeviceControl control) => device != null && device.Controls.TryGetValue(control, out var r) ? (short)r.Max : (short)0;

        private short Get(DeviceControl control)
        {
            // An unread control reports 0, and an unread auto flag reports false.
            lock (values) return values.TryGetValue(control, out var v) ? v : (short)0;
        }

        private bool GetAuto(DeviceControl control)
        {
            lock (values) return autos.TryGetValue(control, out var v) && v;
        }

        /// <summary>
        /// Order matters. A missing control is a silent no-op before the range check, so only
        /// controls the device has can throw. An equal value skips both the device call and the
        /// notification.
        /// </summary>
        private void Set(DeviceControl control, short value, [System.Runtime.CompilerServices.CallerMemberName] string? propertyName = null)
        {
            if (!Has(control))
                return;
            // With a range of 0..255, setting BrightnessValue to 300 throws with the message
            // BrightnessValue takes 0..255.
            if (value < Min(control) || value > Max(control))
                throw new ArgumentOutOfRangeException(propertyName, value, $"{propertyName} takes {Min(control)}..{Max(control)}");
            if (value == Get(control))
                return;
            // Passes propertyName to Call. The cache and the notification change only after the
            // device has accepted the value.
            if (!DeviceCall(propertyName!, () => device!.SetControl(control, value)))
                return;
            lock (values) values[control] = value;
            OnPropertyChanged(propertyName);
        }

        private void SetAuto(DeviceControl control, bool isAuto, [System.Runtime.CompilerServices.CallerMemberName] string? propertyName = null)
        {
            if (!HasAuto(control) || isAuto == GetAuto(control))
                return;
            if (!DeviceCall(propertyName!, () => device!.SetAuto(control, isAuto)))
                return;
            lock (values) autos[control] = isAuto;
            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// True only when Call reports IC_STATUS_SUCCESS; without a UVC camera the null result
        /// compares unequal and gives false.
        /// </summary>
        private bool DeviceCall(string name, Action call) => uvc?.Call(name, call) == IcStatus.IC_STATUS_SUCCESS;

        /// <summary>
        /// Reads every value from the device; with notify, raises PropertyChanged for those that
        /// changed (the device moves auto-driven values itself).
        /// </summary>
        private void ReadDevice(bool notify)
        {
            // A closed device is skipped completely, and the cached values stay as they are.
            if (device == null || !device.IsOpen)
                return;
            var changed = new List<string>();
            lock (values)
            {
                foreach (var (control, range) in device.Controls)
                {
                    var v = (short)device.GetControl(control);
                    // A control seen for the first time counts as changed.
                    if (!values.TryGetValue(control, out var old) || old != v)
                    {
                        values[control] = v;
                        changed.Add(NameOf(control));
                    }
                    if (range.HasAuto)
                    {
                        var a = device.GetAuto(control);
                        if (!autos.TryGetValue(control, out var oldAuto) || oldAuto != a)
                        {
                            autos[control] = a;
                            // Builds the auto property name from the value name.
                            // ExposureCompensationValue loses Value and Compensation to give
                            // IsAutoExposure, WhiteBalanceValue gives IsAutoWhiteBalance, and
                            // FocusValue gives IsAutoFocus.
                            changed.Add("IsAuto" + NameOf(control).Replace("Value", string.Empty).Replace("Compensation", string.Empty));
                        }
                    }
                }
            }
            // These fields are assigned directly, not through SetField, so changes found here
            // raise no PropertyChanged even when notify is true.
            if (HasPowerlineFrequencyAbility)
                powerlineFrequency = (PowerlineFrequency)device.GetControl(DeviceControl.PowerLineFrequency);
            autoFocusMode = device.IsContinuousFocus ? AutoFocusMode.AutoFocusModeContinuous : AutoFocusMode.AutoFocusModeSingle;
            aiStage = device.IsAiStageOn ? AiStageMode.AiStageOn : AiStageMode.AiStageOff;
            isAiVoiceOn = device.IsAiVoiceOn;
            isLightOn = device.IsLightOn;
            // The notifications are raised after the lock on values is released.
            if (notify)
            {
                foreach (var name in changed)
                    OnPropertyChanged(name);
            }
        }

        /// <summary>
        /// Exposure maps to ExposureCompensationValue, and any other control gives its enum name
        /// plus Value. The result must match a property name for PropertyChanged to reach bindings.
        /// </summary>
        private static string NameOf(DeviceControl control) => control switch
        {
            DeviceControl.Exposure => nameof(ExposureCompensationValue),
            _ => control + "Value",
        };

        /// <summary>
        /// When the camera is not streaming, apply runs at once with no check. When it is
        /// streaming, a checker returning false cancels apply entirely. A null checker or one
        /// returning true stops streaming, applies the change and starts streaming again.
        /// </summary>
        private void RestartStream(Action apply)
        {
            var camera = Camera!;
            if (!StreamProxy.SharedProxy.IsCameraInStreamObserver(camera))
            {
                apply();
                return;
            }
            if (PreCameraRestartCheckerAction?.Invoke() == false)
                return;
            StreamProxy.SharedProxy.StopStreaming(camera);
            apply();
            StreamProxy.SharedProxy.StartStreaming(camera);
        }

        private void OnPolled()
        {
            if (!IsDisposed)
                ReadDevice(true);
        }

        /// <summary>A network camera's format is its stream's size, known once a picture is decoded.</summary>
        private void OnNetFormatChanged()
        {
            // The format is read when the event fires and captured, so the posted action uses that
            // value. Setting SelectedFormat then only updates the field, because uvc is null for a
            // network camera.
            var format = ((IcNetCamera)Camera!).Format!;
            Post(() =>
            {
                if (IsDisposed)
                    return;
                Formats.Clear();
                Formats.Add(format);
                OnPropertyChanged(nameof(Formats));
                SelectedFormat = format;
            });
        }

        private void OnFocusStateChanged(bool isFocusing)
        {
            if (IsDisposed)
                return;
            FocusingStatus = isFocusing ? FocusStatus.Focusing : FocusStatus.Focused;
            // When a sweep ends, the focus value has moved, so the device is read again with
            // notification.
            if (!isFocusing)
                ReadDevice(true);
        }

        private void OnButtonPressed(DeviceButton button)
        {
            if (IsDisposed)
                return;
            var type = button switch
            {
                DeviceButton.Filter => DeviceButtonType.FILTER,
                DeviceButton.Rotate => DeviceButtonType.ROT,
                DeviceButton.ZoomIn => DeviceButtonType.ZOOM_ADD,
                DeviceButton.ZoomOut => DeviceButtonType.ZOOM_SUB,
                DeviceButton.Focus => DeviceButtonType.FOCUS,
                _ => DeviceButtonType.SHUTTER,
            };
            // Posted, so subscribers run on the context's SynchronizationContext whichever thread
            // raised the button.
            Post(() => DeviceButtonPressed?.Invoke(type));
        }

        /// <summary>Starts one focus sweep of the camera; only while it can focus.</summary>
        private sealed class FocusCommand : ICommand
        {
            private readonly CameraContext context;

            public FocusCommand(CameraContext context) => this.context = context;

            /// <summary>
            /// The accessors do nothing, so CanExecute is asked only when the UI asks on its own.
            /// </summary>
            public event EventHandler? CanExecuteChanged { add { } remove { } }

            public bool CanExecute(object? parameter) => context.Camera != null && context.HasFocusAbility;

            public void Execute(object? parameter)
            {
                // Execute checks again, so calling it while CanExecute is false does nothing.
                if (CanExecute(parameter))
                    context.Camera!.StartFocus();
            }
        }
    }
}
