namespace BelreLix.ImageFlow.Diagnostics
{
    /// <summary>
    /// A recoverable internal error surfaced by the BelreLix.ImageFlow framework.
    /// The framework recovers automatically; this object only exposes what happened.
    /// </summary>
    public sealed class FlowError
    {
        public FlowError(string source, Exception exception, string? context)
        {
            this.Source = source;
            this.Exception = exception;
            this.Context = context;
            // Local time of construction, which is when the failure was reported.
            this.TimeStamp = DateTime.Now;
        }

        /// <summary>Framework component that reported the issue (eg. "FileRecorder").</summary>
        public string Source { get; }

        /// <summary>The recovered-from exception.</summary>
        public Exception Exception { get; }

        /// <summary>Short description of the action being performed when it occurred.</summary>
        public string? Context { get; }

        public DateTime TimeStamp { get; }

        public override string ToString()
        {
            // Context is added in parentheses only when non-empty; the whole exception including
            // its stack trace follows.
            var tip = string.IsNullOrEmpty(this.Context) ? string.Empty : " (" + this.Context + ")";
            return $"[ImageFlow:{this.Source}]{tip} {this.Exception}";
        }
    }
}
