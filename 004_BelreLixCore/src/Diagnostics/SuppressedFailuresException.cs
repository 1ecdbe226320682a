/*
 * What a SuppressedFailureLog hands on: how many failures a worker swallowed since the last
 * delivery, and the last of them.
 */
using System;

namespace BelreLix.Core.Diagnostics
{
    public sealed class SuppressedFailuresException : Exception
    {
        public SuppressedFailuresException(string? threadName, int count, Exception lastException)
            : base($"{count} failure(s) suppressed in {threadName}, last: {lastException.GetType().Name}: {lastException.Message}", lastException)
        {
            ThreadName = threadName;
            Count = count;
            LastExceptionType = lastException.GetType();
            LastHResult = lastException.HResult;
        }

        public string? ThreadName { get; }

        public int Count { get; }

        public Type? LastExceptionType { get; }

        public int LastHResult { get; }
    }
}
