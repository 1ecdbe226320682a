using System;
using System.Threading.Tasks;
using Microsoft.UI.Dispatching;

namespace WinAppTools.Window;

public static partial class WindowHelper
{
    /// <summary>
    /// Runs the function on the queue's thread and completes with its result or its exception.
    /// On the queue's own thread it runs at once, so waiting on the task there does not deadlock.
    /// </summary>
    public static Task<T> InvokeAsync<T>(this DispatcherQueue dispatcherQueue, Func<T> function)
    {
        var tcs = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);

        void Run()
        {
            try
            {
                tcs.SetResult(function());
            }
            catch (Exception e)
            {
                tcs.SetException(e);
            }
        }

        if (dispatcherQueue.HasThreadAccess)
        {
            Run();
        }
        else if (!dispatcherQueue.TryEnqueue(Run))
        {
            // The queue is shut down, so the function will never run.
            tcs.SetException(new InvalidOperationException("Dispatcher queue does not accept work"));
        }

        return tcs.Task;
    }
}
