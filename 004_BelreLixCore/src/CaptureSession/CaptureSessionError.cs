namespace BelreLix.CaptureSession
{
    /// <summary>
    /// A recoverable failure inside the capture session (opening, streaming, decoding). The session
    /// has recovered or stopped the stream; this object only tells what happened.
    /// </summary>
    public sealed class CaptureSessionError
    {
        public CaptureSessionError(string? source, string context, Exception? exception)
        {
            Source = source;
            Context = context;
            Exception = exception;
            TimeStamp = DateTime.Now;
        }

        /// <summary>Component that reported it (eg. "StreamProxy").</summary>
        public string? Source { get; }

        /// <summary>What was being done when it happened.</summary>
        public string Context { get; }

        public Exception? Exception { get; }

        public DateTime TimeStamp { get; }

        public override string ToString()
        {
            var tip = string.IsNullOrEmpty(Context) ? string.Empty : " (" + Context + ")";
            return $"[CaptureSession:{Source}]{tip} {Exception}";
        }
    }
}
