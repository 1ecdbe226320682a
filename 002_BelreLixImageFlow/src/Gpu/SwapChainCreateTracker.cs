namespace BelreLix.ImageFlow.Gpu;

/// <summary>
/// Retry bookkeeping for swap-chain creation: failed attempts are retried on later
/// presents with exponential back-off, until the attempt budget is used up and
/// creation is abandoned; a success resets the state. No locking.
/// </summary>
internal sealed class SwapChainCreateTracker
{
    public const int MaxAttempts = 10;
    public const int InitialRetryMs = 250;
    public const int MaxRetryMs = 5000;

    private long nextAttemptMs;

    public int Attempts { get; private set; }
    public bool IsAbandoned { get; private set; }

    public bool CanAttempt(long nowMs) => !IsAbandoned && nowMs >= nextAttemptMs;

    /// <summary>失敗記一筆；返回 true 表示本次把狀態推入「放棄」。</summary>
    public bool MarkFailed(long nowMs)
    {
        if (IsAbandoned)
        {
            return false;
        }

        Attempts++;
        // On the tenth failure creation is abandoned and no further retry time is scheduled.
        if (Attempts >= MaxAttempts)
        {
            IsAbandoned = true;
            return true;
        }

        nextAttemptMs = nowMs + RetryDelayMs(Attempts);
        return false;
    }

    public void MarkSucceeded()
    {
        Attempts = 0;
        nextAttemptMs = 0;
        IsAbandoned = false;
    }

    public static int RetryDelayMs(int attempts)
    {
        // The exponent is capped at 30 so the shift cannot overflow, and zero or negative attempts
        // give the initial delay.
        int exponent = Math.Max(0, Math.Min(attempts - 1, 30));
        long delay = (long)InitialRetryMs << exponent;
        // Attempts 1 to 5 give 250, 500, 1000, 2000 and 4000 ms; from the sixth on, 8000 is capped
        // to 5000.
        return delay >= MaxRetryMs ? MaxRetryMs : (int)delay;
    }
}
