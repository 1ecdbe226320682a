/*
 * Reads system commit charge and this process's memory, thread and handle counts for the
 * diagnostics overlay, through raw kernel32 function pointers instead of P/Invoke declarations.
 * Prepare resolves every entry point once, and only after all of them resolve does it set
 * IsPrepared and take a first sample. The pointers are static state shared by all sampling code,
 * so nothing may call through them before Prepare succeeds. The private structs mirror native
 * layouts, and pointers to them are handed straight to these functions.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Visualizer.Helpers;

/// <summary>
/// 诊断用的资源读数：提交容量取自 GetPerformanceInfo，进程内存取自 K32GetProcessMemoryInfo，
/// 线程数取自 Toolhelp32，句柄数取自 GetProcessHandleCount。入口在 <see cref="Prepare"/> 中从 kernel32 解析，
/// 任何环节出错只记录诊断，不影响其余路径。
/// </summary>
public static partial class ResourceUsageProbe
{
    /// <summary>系统资源摘要：提交容量、进程私有内存、线程与句柄数。</summary>
    public readonly record struct Snapshot(
        long CommitUsedMb, long CommitLimitMb,
        long ProcessPrivateMb, long ProcessThreadCount, long ProcessHandleCount);

    private static unsafe delegate* unmanaged[Stdcall]<PerformanceInformation*, uint, int> getPerformanceInfo;
    private static unsafe delegate* unmanaged[Stdcall]<nint, ProcessMemoryCounters*, uint, int> getProcessMemoryInfo;
    private static unsafe delegate* unmanaged[Stdcall]<nint, uint*, int> getProcessHandleCount;
    private static unsafe delegate* unmanaged[Stdcall]<uint, uint, nint> createToolhelpSnapshot;
    private static unsafe delegate* unmanaged[Stdcall]<nint, ProcessEntry*, int> processFirst;
    private static unsafe delegate* unmanaged[Stdcall]<nint, ProcessEntry*, int> processNext;
    private static unsafe delegate* unmanaged[Stdcall]<nint, int> closeHandle;
    private static unsafe delegate* unmanaged[Stdcall]<nint> getCurrentProcess;
    private static unsafe delegate* unmanaged[Stdcall]<uint> getCurrentProcessId;

    /// <summary>
    /// Set only after every export resolves, so code that checks it never calls through a null
    /// function pointer.
    /// </summary>
    public static bool IsPrepared { get; private set; }

    /// <summary>从 kernel32 解析所需入口并做首次采样；解析失败时 IsPrepared 保持 false，只记录诊断。</summary>
    public static unsafe void Prepare()
    {
        // A later call does nothing once resolution has succeeded; after a failure the flag stays
        // false, so calling again retries the whole resolution.
        if (IsPrepared) return;
        try
        {
            // Load and GetExport throw when a library or export is missing. If one export fails
            // partway, the earlier pointers stay assigned but IsPrepared stays false.
            nint kernel = NativeLibrary.Load("kernel32.dll");
            getPerformanceInfo = (delegate* unmanaged[Stdcall]<PerformanceInformation*, uint, int>)NativeLibrary.GetExport(kernel, "K32GetPerformanceInfo");
            getProcessMemoryInfo = (delegate* unmanaged[Stdcall]<nint, ProcessMemoryCounters*, uint, int>)NativeLibrary.GetExport(kernel, "K32GetProcessMemoryInfo");
            getProcessHandleCount = (delegate* unmanaged[Stdcall]<nint, uint*, int>)NativeLibrary.GetExport(kernel, "GetProcessHandleCount");
            createToolhelpSnapshot = (delegate* unmanaged[Stdcall]<uint, uint, nint>)NativeLibrary.GetExport(kernel, "CreateToolhelp32Snapshot");
            processFirst = (delegate* unmanaged[Stdcall]<nint, ProcessEntry*, int>)NativeLibrary.GetExport(kernel, "Process32FirstW");
            processNext = (delegate* unmanaged[Stdcall]<nint, ProcessEntry*, int>)NativeLibrary.GetExport(kernel, "Process32NextW");
            closeHandle = (delegate* unmanaged[Stdcall]<nint, int>)NativeLibrary.GetExport(kernel, "CloseHandle");
            getCurrentProcess = (delegate* unmanaged[Stdcall]<nint>)NativeLibrary.GetExport(kernel, "GetCurrentProcess");
            getCurrentProcessId = (delegate* unmanaged[Stdcall]<uint>)NativeLibrary.GetExport(kernel, "GetCurrentProcessId");
            IsPrepared = true;

            // Runs after IsPrepared is set, so an exception from this first sample is reported
            // below but still leaves the probe marked prepared.
            Capture();
        }
        catch (Exception e)
        {
            AppDiagnostics.Report(nameof(ResourceUsageProbe), e, "Prepare");
        }
    }


    /// <summary>
    /// Integer division by 1024 × 1024 truncates, so 1,572,864 bytes gives 1 MB, and anything under
    /// 1 MB gives 0.
    /// </summary>
    private static long ToMb(ulong bytes) => (long)(bytes / 1048576);

    // PERFORMANCE_INFORMATION 的托管布局。
    private struct PerformanceInformation
    {
        /// <summary>
        /// Field order and widths must match the native struct exactly; nuint follows the pointer
        /// width, just as SIZE_T does.
        /// </summary>
        public uint Size;
        public nuint CommitTotal, CommitLimit, CommitPeak;
        public nuint PhysicalTotal, PhysicalAvailable, SystemCache;
        public nuint KernelTotal, KernelPaged, KernelNonpaged;
        public nuint PageSize;
        public uint HandleCount, ProcessCount, ThreadCount;
    }

    // PROCESS_MEMORY_COUNTERS 的托管布局。
    private struct ProcessMemoryCounters
    {
        public uint Size, PageFaultCount;
        public nuint PeakWorkingSetSize, WorkingSetSize;
        public nuint QuotaPeakPagedPoolUsage, QuotaPagedPoolUsage;
        public nuint QuotaPeakNonPagedPoolUsage, QuotaNonPagedPoolUsage;
        public nuint PagefileUsage, PeakPagefileUsage, PrivateUsage;
    }

    // PROCESSENTRY32W 的托管布局。
    private unsafe struct ProcessEntry
    {
        /// <summary>
        /// The first field is the struct size; the Toolhelp process functions check it, so it has
        /// to match this layout.
        /// </summary>
        public uint Size, Usage, ProcessId;
        public nuint DefaultHeapId;
        public uint ModuleId, ThreadCount, ParentProcessId;
        public int PriorityClassBase;
        public uint Flags;
        /// <summary>
        /// 260 UTF-16 characters inline, matching the wide-character PROCESSENTRY32W that
        /// Process32FirstW and Process32NextW fill.
        /// </summary>
        public fixed char ExeFile[260];
    }
}
