namespace BelreLix.CaptureSession.Diagnostics
{
    /// <summary>
    /// Where recoverable failures and lifecycle messages of the capture session are surfaced.
    /// Reporting never affects the stream, which keeps running.
    /// </summary>
    public static class CaptureSessionDiagnostics
    {
        public static event Action<CaptureSessionError>? ErrorOccurred;

        public static event Action<CaptureSessionMessage>? MessageReported;

        internal static void Report(string source, Exception? exception, string context)
        {
            var action = ErrorOccurred;
            if (action is null)
                return;
            try
            {
                action(new CaptureSessionError(source, context, exception));
            }
            catch (Exception)
            {
                // Subscriber failures must never affect the stream.
            }
        }

        internal static void ReportMessage(string source, string message)
        {
            var action = MessageReported;
            if (action is null)
                return;
            try
            {
                action(new CaptureSessionMessage(source, message));
            }
            catch (Exception)
            {
                // Subscriber failures must never affect the stream.
            }
        }
    }
}
