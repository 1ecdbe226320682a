namespace BelreLix.CaptureSession
{
    /// <summary>
    /// The graphics device a hardware decoder ran on was removed or reset while decoding.
    /// </summary>
    public sealed class HardwareDecoderDeviceRemovedException : Exception
    {
        public HardwareDecoderDeviceRemovedException(string deviceName, string stage, int hResult)
            : base($"Hardware decoder device '{deviceName}' removed at {stage} (0x{hResult:X8})")
        {
            DeviceName = deviceName;
            Stage = stage;
            HResult = hResult;
        }

        public string DeviceName { get; }

        public string Stage { get; }
    }
}
