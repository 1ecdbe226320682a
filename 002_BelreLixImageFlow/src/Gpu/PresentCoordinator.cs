namespace BelreLix.ImageFlow.Gpu;

using System.Threading;

internal sealed record PanelSize(double DipWidth, double DipHeight, float Dpi);

/// <summary>
/// Protects a native GPU presenter: presents run under one lock, resize requests
/// coalesce to the newest size, and Dispose releases resources only once no present is active.
/// </summary>
internal sealed class PresentCoordinator
{
    public const int BindWaitMs = 50;
    public const int DisposeWaitMs = 250;

    private readonly Action releaseResources;
    private readonly object presentLock = new();
    private int activePresents;
    private volatile bool isDisposed;
    private bool isReleased;
    private PanelSize? pendingSize;
    private volatile bool bindRetryRequested;
    private volatile string step = "idle";

    public PresentCoordinator(Action releaseResources)
    {
        this.releaseResources = releaseResources ?? throw new ArgumentNullException(nameof(releaseResources));
    }

    public bool IsDisposed => isDisposed;

    public string Step
    {
        get => step;
        set => step = value;
    }

    /// <summary>
    /// The count is raised before isDisposed is read, so a Dispose that sets the flag either sees
    /// this present as active or is seen by it; no present can slip through after the release.
    /// </summary>
    public bool BeginPresent()
    {
        Interlocked.Increment(ref activePresents);
        if (isDisposed)
        {
            EndPresent();
            return false;
        }

        return true;
    }

    public void EndPresent()
    {
        // Only the last present to finish after disposal releases, and it takes presentLock so it
        // cannot race Dispose's own release.
        if (Interlocked.Decrement(ref activePresents) != 0 || !isDisposed)
        {
            return;
        }

        lock (presentLock)
        {
            ReleaseOnce();
        }
    }

    public void Enter() => Monitor.Enter(presentLock);

    public void Exit() => Monitor.Exit(presentLock);

    /// <summary>
    /// Exchange hands each registered size to exactly one caller; sizes registered in between are
    /// overwritten, so only the newest is applied.
    /// </summary>
    public PanelSize? TakePendingSize() => Interlocked.Exchange(ref pendingSize, null);

    public bool TakeBindRetry()
    {
        if (!bindRetryRequested)
        {
            return false;
        }

        bindRetryRequested = false;
        return true;
    }

    public void RegisterSize(PanelSize size) => Volatile.Write(ref pendingSize, size);

    public bool TryEnter(int timeoutMs) => Monitor.TryEnter(presentLock, timeoutMs);

    /// <summary>
    /// Request another panel-bind attempt after a transient bind failure;
    /// the flag is drained by <see cref="TakeBindRetry"/>.
    /// </summary>
    public void RequestBindRetry() => bindRetryRequested = true;

    /// <summary>
    /// Setting the flag first makes later BeginPresent calls back out before the lock is tried.
    /// </summary>
    public DisposeOutcome Dispose(int timeoutMs)
    {
        isDisposed = true;
        if (!Monitor.TryEnter(presentLock, timeoutMs))
        {
            // An in-flight present will see isDisposed in its EndPresent and
            // release the native resources under presentLock.
            return DisposeOutcome.LockTimeout;
        }

        try
        {
            if (Volatile.Read(ref activePresents) > 0)
            {
                // A present is still active; leaving isDisposed set lets its
                // final EndPresent release the resources.
                return DisposeOutcome.Deferred;
            }

            ReleaseOnce();
            return DisposeOutcome.Released;
        }
        finally
        {
            Monitor.Exit(presentLock);
        }
    }

    /// <summary>
    /// Callers hold presentLock, which makes this check-and-set atomic and stops the release from
    /// running twice.
    /// </summary>
    private void ReleaseOnce()
    {
        if (isReleased)
        {
            return;
        }

        isReleased = true;
        releaseResources();
    }

    public enum DisposeOutcome
    {
        Released,
        Deferred,
        LockTimeout,
    }
}
