namespace BelreLix.CaptureSession
{
    /// <summary>
    /// The last failure of a camera's stream: the stage it failed in ("Start", "Read", "Decode")
    /// and the HRESULT the platform gave.
    /// </summary>
    public sealed class StreamError
    {
        public StreamError(string stage, int hResult)
        {
            Stage = stage;
            HResult = hResult;
        }

        public string Stage { get; }

        public int HResult { get; }

        public override string ToString() => $"{Stage}:0x{HResult:X8}";
    }
}
