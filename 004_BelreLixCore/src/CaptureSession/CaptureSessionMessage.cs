namespace BelreLix.CaptureSession
{
    /// <summary>
    /// An expected lifecycle event of the capture session (not an error).
    /// </summary>
    public sealed class CaptureSessionMessage
    {
        public CaptureSessionMessage(string source, string message)
        {
            Source = source;
            Message = message;
            TimeStamp = DateTime.Now;
        }

        public string Source { get; }

        public string Message { get; }

        public DateTime TimeStamp { get; }

        public override string ToString() => "[CaptureSession:" + Source + "] " + Message;
    }
}
