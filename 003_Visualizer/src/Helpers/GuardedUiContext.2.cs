using Microsoft.UI.Dispatching;
using System;
using System.Threading;

namespace Visualizer.Helpers;

/// <summary>
/// Wraps the UI dispatcher queue as a SynchronizationContext whose callbacks hand any exception
/// to the app's UI callback error handler instead of letting it escape. Posted callbacks are
/// queued one at a time; Send runs the callback inline and only on the UI thread.
/// </summary>
public sealed class GuardedUiContext : SynchronizationContext
{
    private readonly DispatcherQueue dispatcherQueue;

    public GuardedUiContext(DispatcherQueue dispatcherQueue)
    {
        this.dispatcherQueue = dispatcherQueue ?? throw new ArgumentNullException(nameof(dispatcherQueue));
    }

    public override void Post(SendOrPostCallback d, object? state)
    {
        ArgumentNullException.ThrowIfNull(d);
        // A false return from TryEnqueue (queue shut down) is dropped, so the post is silently
        // lost.
        dispatcherQueue.SafeEnqueue(() => d(state));
    }

    public override void Send(SendOrPostCallback d, object? state)
    {
        ArgumentNullException.ThrowIfNull(d);
        // Only inline calls from the UI thread are allowed; cross-thread Send would need blocking,
        // which is refused.
        if (!dispatcherQueue.HasThreadAccess)
            throw new NotSupportedException("Send not supported");
        try { d(state); }
        catch (Exception ex) { App.ReportUiCallbackException(ex); }
    }

    public override SynchronizationContext CreateCopy() => new GuardedUiContext(dispatcherQueue);
}

public static class DispatcherQueueGuardExtensions
{
    public static bool SafeEnqueue(this DispatcherQueue dispatcherQueue, DispatcherQueueHandler handler)
    {
        ArgumentNullException.ThrowIfNull(handler);
        return dispatcherQueue.TryEnqueue(() =>
        {
            try { handler(); }
            catch (Exception ex) { App.ReportUiCallbackException(ex); }
        });
    }
}
