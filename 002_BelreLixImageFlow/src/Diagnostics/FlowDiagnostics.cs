using BelreLix.Core.Diagnostics;

namespace BelreLix.ImageFlow.Diagnostics
{
    /// <summary>
    /// Single place where recoverable internal failures inside BelreLix.ImageFlow
    /// are surfaced, instead of being swallowed in <c>catch { }</c> blocks.
    /// Subscribe to <see cref="ErrorOccurred"/> to observe (log or monitor) them.
    /// Reporting never affects the calling pipeline, which keeps running.
    /// </summary>
    public static class FlowDiagnostics
    {
        /// <summary>
        /// Collects failures raised while building a report and delivers them later as one
        /// SuppressedFailuresException through ErrorOccurred.
        /// </summary>
        internal static SuppressedFailureLog ReportFailures { get; } = new(
            "FlowDiagnostics.Report",
            DeliverSuppressed);

        /// <summary>
        /// Raised whenever the framework recovers from an internal failure.
        /// The exception has already been handled; the pipeline continues.
        /// Subscribe once at application start to observe all framework issues.
        /// </summary>
        public static event Action<FlowError>? ErrorOccurred;

        /// <summary>
        /// Raised for expected lifecycle information that is not an error.
        /// </summary>
        public static event Action<FlowMessage>? MessageReported;

        /// <summary>
        /// Raised for device-loss occurrences and rebuild outcomes with
        /// structured diagnostics.
        /// </summary>
        public static event Action<DeviceLossReport>? DeviceLostReported;

        /// <summary>
        /// Structured report of a device-loss lifecycle event
        /// (see <see cref="DeviceLossOutcome"/>).
        /// </summary>
        public static void ReportDeviceLost(DeviceLossReport report)
        {
            // Copying the delegate first keeps a subscriber that unsubscribes concurrently from
            // causing a null invocation.
            var action = DeviceLostReported;
            if (action is null)
            {
                return;
            }

            try
            {
                action(report);
            }
            catch (Exception)
            {
                // Subscriber failures must never affect the pipeline.
            }
        }

        /// <summary>
        /// Reports an expected lifecycle message (not an error) to
        /// <see cref="MessageReported"/> subscribers.
        /// </summary>
        public static void ReportMessage(string source, string message)
        {
            // The message is built before the subscriber check, so it is created even when no one
            // listens.
            var notification = new FlowMessage(source, message);
            var action = MessageReported;
            if (action is null)
            {
                return;
            }

            try
            {
                action(notification);
            }
            catch (Exception)
            {
                // Subscriber failures must never affect the pipeline.
            }
        }

        /// <summary>
        /// Reports a recoverable internal failure to subscribers of <see cref="ErrorOccurred"/>.
        /// Never throws; subscriber failures are swallowed so reporting cannot
        /// itself disturb the pipeline.
        /// </summary>
        public static void Report(string source, Exception exception, string? context = null)
        {
            // Pending suppressed failures are delivered before the new report, keeping them ahead
            // of it in order.
            ReportFailures.TryFlush();
            try
            {
                var error = new FlowError(source, exception, context);
                var action = ErrorOccurred;
                if (action is null)
                {
                    return;
                }

                try
                {
                    action(error);
                }
                catch (Exception)
                {
                    // Subscriber failures must never affect the pipeline.
                }
            }
            catch (Exception ex)
            {
                // Failures here cannot be reported normally without recursion, so they are
                // recorded and delivered by a later Report call.
                ReportFailures.Record(ex);
            }
        }

        /// <summary>
        /// Delivers with the same swallow rule as the other channels, so a failing subscriber
        /// cannot re-enter the failure log.
        /// </summary>
        private static void DeliverSuppressed(SuppressedFailuresException suppressed)
        {
            FlowError notification = new(
                "FlowDiagnostics",
                suppressed,
                "report failures");
            Action<FlowError>? action = ErrorOccurred;
            if (action is null)
            {
                return;
            }

            try
            {
                action(notification);
            }
            catch (Exception)
            {
                // Subscriber failures must never affect the pipeline.
            }
        }
    }
}
