namespace BelreLix.ImageFlow.Diagnostics
{
    /// <summary>
    /// An expected lifecycle event from BelreLix.ImageFlow (not an error).
    /// </summary>
    public sealed class FlowMessage
    {
        public FlowMessage(string source, string message)
        {
            this.Source = source;
            this.Message = message;
            // Local time of construction.
            this.TimeStamp = DateTime.Now;
        }

        /// <summary>Framework component reporting the lifecycle event.</summary>
        public string Source { get; }

        /// <summary>What happened.</summary>
        public string Message { get; }

        public DateTime TimeStamp { get; }

        public override string ToString()
        {
            return "[ImageFlow:" + this.Source + "] " + this.Message;
        }
    }
}
