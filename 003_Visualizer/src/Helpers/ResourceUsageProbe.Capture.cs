/*
 * Takes one sample of system commit and of this process's private memory, handle and thread counts
 * through native entry points held as function pointers, and returns it as a Snapshot. Each query
 * stands alone: one that returns 0 leaves only its own fields at 0, and an exception partway keeps
 * the values read before it.
 */
namespace Visualizer.Helpers;

public static partial class ResourceUsageProbe
{
    private const uint SnapProcess = 0x00000002;
    private static readonly nint InvalidHandle = -1;

    /// <summary>
    /// Samples commit charge, private bytes, thread and handle counts through the pointers
    /// <see cref="Prepare"/> resolved. Unprepared, or where a read fails, the values stay 0; it
    /// never throws, since it runs inside exception handlers.
    /// </summary>
    public static unsafe Snapshot Capture()
    {
        if (!IsPrepared) return default;
        long commitUsed = 0, commitLimit = 0, privateMb = 0, threads = 0, handles = 0;
        try
        {
            PerformanceInformation performance = default;
            // The size field is filled in before the call so the native side can check the
            // structure it was given.
            performance.Size = (uint)sizeof(PerformanceInformation);
            if (getPerformanceInfo(&performance, performance.Size) != 0)
            {
                // Commit figures are page counts, so they are multiplied by PageSize in 64 bits
                // first: 1,000,000 pages of 4096 bytes gives 4,096,000,000 bytes for ToMb.
                commitUsed = ToMb((ulong)performance.CommitTotal * performance.PageSize);
                commitLimit = ToMb((ulong)performance.CommitLimit * performance.PageSize);
            }

            var process = getCurrentProcess();
            ProcessMemoryCounters counters = default;
            counters.Size = (uint)sizeof(ProcessMemoryCounters);
            if (getProcessMemoryInfo(process, &counters, counters.Size) != 0)
            {
                privateMb = ToMb(counters.PrivateUsage);
            }

            uint handleCount = 0;
            if (getProcessHandleCount(process, &handleCount) != 0)
            {
                handles = handleCount;
            }

            // The thread count of this process is read from the process list.
            var snapshot = createToolhelpSnapshot(SnapProcess, 0);
            if (snapshot != InvalidHandle)
            {
                try
                {
                    var processId = getCurrentProcessId();
                    ProcessEntry entry = default;
                    entry.Size = (uint)sizeof(ProcessEntry);
                    // The walk stops at the first entry with this process id, or when processNext
                    // returns 0; no match leaves threads at 0.
                    for (var more = processFirst(snapshot, &entry); more != 0; more = processNext(snapshot, &entry))
                    {
                        if (entry.ProcessId != processId) continue;
                        threads = entry.ThreadCount;
                        break;
                    }
                }
                finally
                {
                    // The snapshot handle is closed here even if the walk throws, and only when it
                    // was valid.
                    closeHandle(snapshot);
                }
            }
        }
        catch (Exception e)
        {
            // The exception is reported and not rethrown, so the fields read before it are still
            // returned.
            AppDiagnostics.Report(nameof(ResourceUsageProbe), e, "Capture");
        }

        return new Snapshot(commitUsed, commitLimit, privateMb, threads, handles);
    }
}
