/*
 * Failure collector for worker loops that must not die and must not flood the log: the loop
 * Records what it catches, and TryFlush (called at the top of each pass) delivers what was
 * collected as one SuppressedFailuresException, at most once per DeliveryInterval. BackOff pauses
 * the loop after a failure so a fault that repeats at once does not spin the thread.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace BelreLix.Core.Diagnostics
{
    public sealed class SuppressedFailureLog
    {
        internal static readonly TimeSpan DeliveryInterval = TimeSpan.FromSeconds(5);
        internal static readonly TimeSpan BackOffTime = TimeSpan.FromMilliseconds(100);

        private readonly string name;
        private readonly Action<SuppressedFailuresException> deliver;
        private readonly object gate = new();
        private int count;
        private Exception? lastException;
        private long lastDeliveryTimestamp;

        public SuppressedFailureLog(string name, Action<SuppressedFailuresException> deliver)
        {
            this.name = name;
            this.deliver = deliver ?? throw new ArgumentNullException(nameof(deliver));
        }

        public void Record(Exception exception)
        {
            lock (gate)
            {
                count++;
                lastException = exception;
            }
        }

        /// <summary>
        /// Delivers the collected failures when there are any and the last delivery is at least
        /// DeliveryInterval ago; returns whether it delivered.
        /// </summary>
        public bool TryFlush()
        {
            SuppressedFailuresException suppressed;
            lock (gate)
            {
                if (count == 0)
                {
                    return false;
                }
                if (lastDeliveryTimestamp != 0 && Stopwatch.GetElapsedTime(lastDeliveryTimestamp) < DeliveryInterval)
                {
                    return false;
                }
                suppressed = new SuppressedFailuresException(name, count, lastException!);
                count = 0;
                lastException = null;
                lastDeliveryTimestamp = Stopwatch.GetTimestamp();
            }
            // Delivered outside the lock: the receiver may Record into this same log.
            deliver(suppressed);
            return true;
        }

        public void BackOff()
        {
            Thread.Sleep(BackOffTime);
        }
    }
}
