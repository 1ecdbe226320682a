/*
 * Runs an action synchronously on a captured synchronization context from another thread, by
 * posting it and blocking until it completes.
 */
using System;
using System.Threading;

namespace WinAppTools.Extensions;

public static class ExtensionForSync
{
    /// <summary>
    /// UI线程同步执行， **子线程拥有UI线程助柄才能调用成功，不应该在UI线程调用**，否则引发异常
    /// </summary>
    /// <param name="context">获取的UI线程助柄</param>
    /// <param name="invokeAction">UI线程运行方法</param>
    /// <exception cref="InvalidOperationException">UI线程调用此方法异常</exception>
    public static void Invoke(this SynchronizationContext context, Action invokeAction)
    {
        // Waiting on the context's own thread would never end, because the posted callback cannot
        // run while WaitOne blocks that thread.
        if (context == SynchronizationContext.Current)
        {
            throw new InvalidOperationException("Cannot run method on UI thread");
        }

        using var resetEvent = new ManualResetEvent(false);

        void InvokeCallback(object _)
        {
            try
            {
                invokeAction();
            }
            finally
            {
                // Set in finally so the waiting caller is released even when the action throws.
                resetEvent.Set();
            }
        }

        context.Post(InvokeCallback, null);
        resetEvent.WaitOne();
    }
}
