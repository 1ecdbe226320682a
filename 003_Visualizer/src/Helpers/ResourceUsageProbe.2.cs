/*
 * Keeps kernel32 exports as unmanaged stdcall function pointers, along with the structs those
 * calls fill. Prepare loads the library, resolves each export, sets IsPrepared and then runs
 * Capture. A failure before IsPrepared is set goes to AppDiagnostics and leaves the flag false, so
 * the next Prepare retries. Pointers stay null until resolved, so IsPrepared gates their use.
 */
using System.Runtime.InteropServices;

namespace Visualizer.Helpers;

/// <summary>
/// Probes process-local (and host commit) resource usage through kernel32, which the process
/// already loads. A failure to prepare the probe is reported through <see cref="AppDiagnostics"/>.
/// </summary>
public static partial class ResourceUsageProbe
{
    /// <summary>
    /// Readonly record struct: compared by value across all five fields and immutable after
    /// construction.
    /// </summary>
    public readonly record struct Snapshot(
        long CommitUsedMb,
        long CommitLimitMb,
        long ProcessPrivateMb,
        long ProcessThreadCount,
        long ProcessHandleCount);

    /// <summary>
    /// Null by default and assigned one at a time in Prepare, so a failure partway leaves the
    /// earlier pointers set while IsPrepared stays false.
    /// </summary>
    private static unsafe delegate* unmanaged[Stdcall]<PerformanceInformation*, uint, int> getPerformanceInfo;
    private static unsafe delegate* unmanaged[Stdcall]<nint, ProcessMemoryCounters*, uint, int> getProcessMemoryInfo;
    private static unsafe delegate* unmanaged[Stdcall]<nint, uint*, int> getProcessHandleCount;
    private static unsafe delegate* unmanaged[Stdcall]<uint, uint, nint> createToolhelpSnapshot;
    private static unsafe delegate* unmanaged[Stdcall]<nint, ProcessEntry*, int> processFirst;
    private static unsafe delegate* unmanaged[Stdcall]<nint, ProcessEntry*, int> processNext;
    private static unsafe delegate* unmanaged[Stdcall]<nint, int> closeHandle;
    private static unsafe delegate* unmanaged[Stdcall]<nint> getCurrentProcess;
    private static unsafe delegate* unmanaged[Stdcall]<uint> getCurrentProcessId;

    public static bool IsPrepared { get; private set; }

    /// <summary>Resolves kernel32 exports once. Safe to call repeatedly.</summary>
    public static unsafe void Prepare()
    {
        // Only a completed resolution returns early here. A failed attempt redoes every load and
        // lookup.
        if (IsPrepared) return;
        try
        {
            // Load throws if the library cannot be loaded, and GetExport throws if a name is
            // absent. Both end up in the catch below.
            var kernel32 = NativeLibrary.Load("kernel32.dll");
            getPerformanceInfo = (delegate* unmanaged[Stdcall]<PerformanceInformation*, uint, int>)NativeLibrary.GetExport(kernel32, "K32GetPerformanceInfo");
            getProcessMemoryInfo = (delegate* unmanaged[Stdcall]<nint, ProcessMemoryCounters*, uint, int>)NativeLibrary.GetExport(kernel32, "K32GetProcessMemoryInfo");
            getProcessHandleCount = (delegate* unmanaged[Stdcall]<nint, uint*, int>)NativeLibrary.GetExport(kernel32, "GetProcessHandleCount");
            createToolhelpSnapshot = (delegate* unmanaged[Stdcall]<uint, uint, nint>)NativeLibrary.GetExport(kernel32, "CreateToolhelp32Snapshot");
            // The W exports take the wide entry layout, whose ExeFile holds UTF-16 chars.
            processFirst = (delegate* unmanaged[Stdcall]<nint, ProcessEntry*, int>)NativeLibrary.GetExport(kernel32, "Process32FirstW");
            processNext = (delegate* unmanaged[Stdcall]<nint, ProcessEntry*, int>)NativeLibrary.GetExport(kernel32, "Process32NextW");
            closeHandle = (delegate* unmanaged[Stdcall]<nint, int>)NativeLibrary.GetExport(kernel32, "CloseHandle");
            getCurrentProcess = (delegate* unmanaged[Stdcall]<nint>)NativeLibrary.GetExport(kernel32, "GetCurrentProcess");
            getCurrentProcessId = (delegate* unmanaged[Stdcall]<uint>)NativeLibrary.GetExport(kernel32, "GetCurrentProcessId");
            // Set before Capture, so an exception from Capture is reported but the probe still
            // counts as prepared.
            IsPrepared = true;
            Capture();
        }
        catch (Exception ex)
        {
            AppDiagnostics.Report("ResourceUsageProbe", ex, "Prepare");
        }
    }

    /// <summary>
    /// Integer division truncates. For example, 3,221,225,472 bytes give 3072 and 1,048,575 bytes
    /// give 0. The largest ulong divided by 2^20 still fits in a long.
    /// </summary>
    private static long ToMb(ulong bytes) => (long)(bytes / (1024 * 1024));

    /// <summary>
    /// Field order and widths follow the native performance information struct. The nuint fields
    /// follow pointer size, so the layout differs between 32- and 64-bit processes, and the call's
    /// uint argument carries its size.
    /// </summary>
    private struct PerformanceInformation
    {
        public uint Size;
        public nuint CommitTotal;
        public nuint CommitLimit;
        public nuint CommitPeak;
        public nuint PhysicalTotal;
        public nuint PhysicalAvailable;
        public nuint SystemCache;
        public nuint KernelTotal;
        public nuint KernelPaged;
        public nuint KernelNonpaged;
        public nuint PageSize;
        public uint HandleCount;
        public uint ProcessCount;
        public uint ThreadCount;
    }

    /// <summary>
    /// Follows the extended process memory counters layout that ends with PrivateUsage, so its size
    /// includes that field.
    /// </summary>
    private struct ProcessMemoryCounters
    {
        public uint Size;
        public uint PageFaultCount;
        public nuint PeakWorkingSetSize;
        public nuint WorkingSetSize;
        public nuint QuotaPeakPagedPoolUsage;
        public nuint QuotaPagedPoolUsage;
        public nuint QuotaPeakNonPagedPoolUsage;
        public nuint QuotaNonPagedPoolUsage;
        public nuint PagefileUsage;
        public nuint PeakPagefileUsage;
        public nuint PrivateUsage;
    }

    private unsafe struct ProcessEntry
    {
        public uint Size;
        public uint Usage;
        public uint ProcessId;
        public nuint DefaultHeapId;
        public uint ModuleId;
        public uint ThreadCount;
        public uint ParentProcessId;
        public int PriorityClassBase;
        public uint Flags;
        /// <summary>
        /// A fixed inline buffer of 260 chars keeps the struct blittable and the same size as the
        /// native entry. Size must hold that size before the first enumeration call.
        /// </summary>
        public fixed char ExeFile[260];
    }
}
