/*
 * Provides a SynchronizationContext that runs posted callbacks on a WinUI DispatcherQueue and
 * hands any exception they throw to App.ReportUiCallbackException instead of letting it escape on
 * the UI thread. Post goes through SafeEnqueue, Send runs inline only on the dispatcher's own
 * thread, and copies share the same queue.
 */
using System.Threading;
using Microsoft.UI.Dispatching;

namespace Visualizer.Helpers;

public sealed class GuardedUiContext(DispatcherQueue dispatcherQueue) : SynchronizationContext {
    private readonly DispatcherQueue dispatcherQueue = dispatcherQueue ?? throw new ArgumentNullException(nameof(dispatcherQueue));

    public override void Post(SendOrPostCallback d, object? state) {
        ArgumentNullException.ThrowIfNull(d);
        // SafeEnqueue's result is ignored. If the queue no longer accepts work, TryEnqueue returns
        // false and the callback is dropped without error.
        dispatcherQueue.SafeEnqueue(() => d(state));
    }

    public override void Send(SendOrPostCallback d, object? state) {
        ArgumentNullException.ThrowIfNull(d);
        // A Send from another thread throws instead of blocking on the UI thread.
        if (!dispatcherQueue.HasThreadAccess) throw new NotSupportedException("Send not supported");
        try { d(state); }
        catch (Exception ex) {
            App.ReportUiCallbackException(ex);
        }
    }

    public override SynchronizationContext CreateCopy() => new GuardedUiContext(dispatcherQueue);
}

public static class DispatcherQueueGuardExtensions {
    public static bool SafeEnqueue(this DispatcherQueue dispatcherQueue, DispatcherQueueHandler handler) {
        ArgumentNullException.ThrowIfNull(handler);
        return dispatcherQueue.TryEnqueue(() => {
            try { handler(); }
            catch (Exception ex) {
                App.ReportUiCallbackException(ex);
            }
        });
    }
}
