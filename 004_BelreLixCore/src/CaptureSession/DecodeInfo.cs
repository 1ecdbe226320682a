namespace BelreLix.CaptureSession
{
    /// <summary>
    /// How a camera's stream is turned into the frames its observers get: the format the camera
    /// sends, the decoder used (if any), where it runs, why it was chosen, and how many workers it uses.
    /// </summary>
    public sealed class DecodeInfo
    {
        public string InputFormat { get; init; } = string.Empty;

        public string Decoder { get; init; } = string.Empty;

        public string Device { get; init; } = string.Empty;

        public string Reason { get; init; } = string.Empty;

        public int WorkerCount { get; init; }
    }
}
