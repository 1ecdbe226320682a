/*
 * Builds a flat string dictionary of crash diagnostics from a dump file, starting with the file's
 * size and the write verdict. Only when that verdict is ok does it run a minidump read and a
 * managed pass, and each is wrapped so that its failure becomes one error property instead of
 * ending the report. The nested Minidump class parses the header, the stream directory and the
 * thread, memory, module, exception and system-info streams straight from file offsets. When the
 * dump has no exception stream, it rebuilds the exception from captured pointers. Its sorted
 * module list turns raw stack words into module+offset text, the managed pass reuses the fault
 * thread id the native pass settled on, and every value is clamped to the property limit last.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Diagnostics.Runtime;
using Microsoft.Win32.SafeHandles;

namespace Visualizer.Helpers;

/// <summary>
/// Enriches a native crash dump for Application Insights.
/// <para>
/// Uses the fault record and context pointers captured in-process by <see cref="NativeFaultProbe"/> when the
/// dump itself carries no exception stream. Minidump contents are read with <see cref="RandomAccess"/>.
/// </para>
/// </summary>
public static class CrashDumpAnalyzer
{
    // Every value flows into an Application Insights property, which the service caps at 8192 characters, so
    // each property is clamped regardless.
    public const int MaxPropertyLength = 8192;

    /// <summary>
    /// Caps for the native stack scan: at most 32 distinct module-relative entries, read from at
    /// most 64 KiB past the scan base.
    /// </summary>
    private const int MaxNativeScanFrames = 32;
    private const int MaxNativeScanBytes = 64 * 1024;

    // A generous stack keeps the faulting thread's managed frames readable without the full dump.
    private const int MaxFaultThreadFrames = 64;

    /// <summary>
    /// Stack depth kept for each non-fault managed thread, whose frames are joined into one line of
    /// OtherThreadsManaged.
    /// </summary>
    private const int MaxOtherThreadFrames = 12;

    // Extra frames enumerated on the fault thread so that the probe handler frames can be trimmed.
    private const int ProbeHandlerFrameAllowance = 16;

    // Offset of Rsp in the x64 CONTEXT.
    private const int ContextRspOffset = 0x98;

    // EXCEPTION_RECORD layout (size 152; ExceptionInformation at 32).
    private const int ExceptionRecordSize = 152;

    // Minidump layout.
    public const int MinidumpHeaderSize = 32;
    /// <summary>
    /// Values of the ExceptionSource property. Stream means the dump has an exception stream,
    /// Memory means the record was rebuilt from captured pointers, and the other three name why
    /// that rebuild was abandoned. The property is absent when there is neither a stream nor
    /// pointers.
    /// </summary>
    public const string ExceptionSourceStream = "Stream";
    public const string ExceptionSourceMemory = "Memory";
    public const string ExceptionSourceUnreadable = "MemoryUnreadable";
    public const string ExceptionSourceUnsupported = "MemoryUnsupportedArch";
    public const string ExceptionSourceMismatch = "MemoryMismatch";

    // DumpStatus is the top-level verdict on the dump file. "Incomplete" means there are no usable bytes on
    // disk: the dump either never started or is truncated.
    public const string DumpStatusOk = "ok";
    public const string DumpStatusWriteFailed = "WriteFailed";
    public const string DumpStatusIncomplete = "Incomplete";

    /// <summary>
    /// Prefix matched against managed frame signatures: the handler's full type name followed by
    /// ".Handler(", so a signature with any parameter list matches.
    /// </summary>
    private static readonly string ProbeHandlerSignature =
        typeof(NativeFaultProbe).FullName + ".Handler(";

    /// <summary>
    /// Addresses are in the crashed process's address space; Code and ThreadId cross-check the
    /// record found in the dump.
    /// </summary>
    public sealed record FaultPointers(ulong RecordAddress, ulong ContextAddress, uint Code, uint ThreadId);

    /// <summary>
    /// DumpSize, DumpWrite, DumpStatus and AnalyzeMs are always returned, while the minidump and
    /// managed properties are added only when DumpStatus is ok. Exceptions from either pass are
    /// caught and reported by type name, so a damaged dump still yields a partial report.
    /// </summary>
    public static Dictionary<string, string> Analyze(
        string dumpPath,
        string dumpWrite,
        uint? focusThreadId,
        FaultPointers? pointers,
        string dacPath,
        Version localClrVersion)
    {
        var stopwatch = Stopwatch.StartNew();
        var properties = new Dictionary<string, string>();

        var info = new FileInfo(dumpPath);
        properties["DumpSize"] = info.Exists ? info.Length.ToString() : "none";
        if (info.Exists)
        {
            properties["DumpWrittenAt"] = info.LastWriteTimeUtc.ToString("o");
        }

        properties["DumpWrite"] = dumpWrite;
        // A missing file counts as length 0, so a reported ok write with no file becomes
        // Incomplete.
        var dumpStatus = DescribeDumpStatus(dumpWrite, info.Exists ? info.Length : 0);
        properties["DumpStatus"] = dumpStatus;

        if (dumpStatus == DumpStatusOk)
        {
            Minidump? minidump = null;
            // Without an explicit focus thread, the thread that captured the fault pointers is
            // used; both the native fallback scan and the managed pass read it.
            focusThreadId ??= pointers?.ThreadId;
            try
            {
                // If Read throws, minidump stays null and the managed pass below still runs with
                // the focus thread.
                minidump = Minidump.Read(dumpPath, pointers);
                DescribeMinidump(minidump, focusThreadId, properties);
            }
            catch (Exception e)
            {
                properties["MinidumpError"] = e.GetType().Name;
            }

            try
            {
                // The exception's thread id wins when it is above zero, so the managed fault
                // thread matches the native FaultThreadId. Otherwise the focus thread is used;
                // when that is null, no managed thread is treated as the fault thread.
                DescribeManaged(
                    dumpPath,
                    dacPath,
                    localClrVersion,
                    minidump?.Exception?.ThreadId is { } faultManagedThreadId and > 0
                        ? faultManagedThreadId
                        : focusThreadId,
                    properties);
            }
            catch (Exception e)
            {
                // Also catches failures from loading the dump or creating the runtime, replacing
                // any ManagedStatus set earlier.
                properties["ManagedStatus"] = e.GetType().Name;
            }
        }

        // Measured before truncation, so clamping time is not included.
        properties["AnalyzeMs"] = stopwatch.ElapsedMilliseconds.ToString();

        // Enforced at the single choke-point rather than per property, since each call site computes its
        // values independently (addresses, frame lists, module lists).
        foreach (var key in properties.Keys.ToList())
        {
            properties[key] = Truncate(properties[key]);
        }

        return properties;
    }

    /// <summary>
    /// Keeps the result at exactly MaxPropertyLength: the head is cut so that head plus suffix
    /// fills the limit. For a 10000-character value the suffix "...[truncated 10000]" is 20
    /// characters, so the first 8172 characters are kept. Null and short values pass through
    /// unchanged.
    /// </summary>
    public static string Truncate(string value) =>
        value is null || value.Length <= MaxPropertyLength
            ? value
            : $"{value[..(MaxPropertyLength - $"...[truncated {value.Length}]".Length)]}...[truncated {value.Length}]";

    /// <summary>
    /// "ok" with fewer than 32 bytes, i.e. no full header, is Incomplete, and null, "none" and
    /// "timeout" are also Incomplete. Any other text is WriteFailed. For example ("ok", 0) gives
    /// Incomplete and ("ok", 4096) gives ok.
    /// </summary>
    public static string DescribeDumpStatus(string dumpWrite, long dumpLength) =>
        dumpWrite == DumpStatusOk
            ? (dumpLength < MinidumpHeaderSize ? DumpStatusIncomplete : DumpStatusOk)
            : dumpWrite is null or "none" or "timeout" ? DumpStatusIncomplete : DumpStatusWriteFailed;

    /// <summary>
    /// Writes the native half of the report: counts, modules, exception fields and a raw stack scan
    /// of the fault thread. Without an exception it falls back to the focus thread and scans from
    /// the start of its captured stack memory; with one, it scans from the recorded Rsp.
    /// </summary>
    private static void DescribeMinidump(
        Minidump minidump,
        uint? focusThreadId,
        Dictionary<string, string> properties)
    {
        properties["DumpTime"] = minidump.Time.ToString("o");
        properties["ThreadCount"] = minidump.Threads.Count.ToString();
        properties["ModuleCount"] = minidump.Modules.Count.ToString();

        if (minidump.ExceptionSource is { } exceptionSource)
        {
            properties["ExceptionSource"] = exceptionSource;
        }

        // Sorted by name with application modules first.
        var windowsFolder = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
        // Modules whose path is under the Windows folder get key 1 and sort after the rest; ties
        // are broken by file name, case-insensitively.
        var modules = minidump.Modules
            .OrderBy(m => m.Path.StartsWith(windowsFolder, StringComparison.OrdinalIgnoreCase) ? 1 : 0)
            .ThenBy(m => m.Name, StringComparer.OrdinalIgnoreCase);
        properties["Modules"] = string.Join(";", modules.Select(m => $"{m.Name}={m.Version}"));

        var exception = minidump.Exception;
        if (exception is null)
        {
            // Even without a reconstructed record, the fault thread's stack is enough to locate the probe
            // Handler frame and the faulting code immediately under it.
            if (focusThreadId is { } focus)
            {
                properties["FaultThreadId"] = focus.ToString();
                var faultStackThread = minidump.Threads.FirstOrDefault(t => t.Id == focus);
                if (faultStackThread is not null)
                {
                    // Passing 0 as rsp makes ScanStack begin at offset 0, the lowest captured
                    // address of the stack.
                    properties["FaultThreadNativeScan"] = string.Join(";", ScanStack(minidump, faultStackThread, 0));
                }
            }

            return;
        }

        properties["ExceptionCode"] = $"0x{exception.Code:X8}";
        properties["ExceptionFlags"] = $"0x{exception.Flags:X}";
        // Module-relative when the address falls inside a listed module, otherwise plain hex.
        properties["ExceptionAddress"] = minidump.Describe(exception.Address);
        properties["ExceptionInfo"] = DescribeExceptionInfo(exception);

        // A zero thread id leaves no thread to scan; the exception fields above are still
        // reported.
        if (exception.ThreadId == 0)
        {
            return;
        }

        properties["FaultThreadId"] = exception.ThreadId.ToString();
        // The thread may be absent from the thread list, in which case FaultThreadId is reported
        // without a scan.
        var thread = minidump.Threads.FirstOrDefault(t => t.Id == exception.ThreadId);
        if (thread is null)
        {
            return;
        }

        // Scan everything at and above RSP: the faulting frame and the probe Handler frame are live beneath
        // it, so the address of the faulting instruction and the call into the probe show up here.
        properties["FaultThreadNativeScan"] = string.Join(
            ";",
            ScanStack(minidump, thread, exception.Rsp));
    }

    /// <summary>
    /// Two codes have their first parameters read as access kind and target address; for example,
    /// Parameters [1, 0x10] give "Access=Write Target=0x10". The second of those codes also appends
    /// a third parameter as Status. Any other code lists all parameters in hex, and no parameters
    /// gives an empty string.
    /// </summary>
    private static string DescribeExceptionInfo(MinidumpException exception)
    {
        if (exception.Parameters.Length >= 2 && exception.Code is 0xC0000005 or 0xC0000006)
        {
            var kind = exception.Parameters[0] switch
            {
                0 => "Read",
                1 => "Write",
                8 => "Execute",
                _ => "Unknown",
            };
            var status = exception.Code == 0xC0000006 && exception.Parameters.Length >= 3
                ? $" Status=0x{exception.Parameters[2]:X8}"
                : string.Empty;
            return $"Access={kind} Target=0x{exception.Parameters[1]:X}{status}";
        }

        return exception.Parameters.Length == 0
            ? string.Empty
            : "Params=" + string.Join(",", exception.Parameters.Select(p => $"0x{p:X}"));
    }

    /// <summary>
    /// Reads the captured stack as 8-byte little-endian words and keeps those that land inside a
    /// module, dropping only repeats of the immediately preceding entry. The base is rsp's offset
    /// into the stack when rsp lies inside it, else 0, aligned down to 8. For example, StackStart
    /// 0x1000, 0x2000 stack bytes and rsp 0x1F0C give base 0xF0C, a first read at 0xF08 and an end
    /// at 0x2000.
    /// </summary>
    private static IEnumerable<string> ScanStack(Minidump minidump, MinidumpThread thread, ulong rsp)
    {
        var consistentBase = rsp >= thread.StackStart && rsp < thread.StackStart + (ulong)thread.StackBytes.Length
            ? (int)(rsp - thread.StackStart)
            : 0;
        var length = Math.Min(thread.StackBytes.Length, consistentBase + MaxNativeScanBytes);
        var results = new List<string>();
        string? previous = null;
        // An empty captured stack gives length 0, so the loop never runs and the scan is empty.
        for (var offset = consistentBase & ~7; offset + 8 <= length && results.Count < MaxNativeScanFrames; offset += 8)
        {
            var text = minidump.TryDescribe(BinaryPrimitives.ReadUInt64LittleEndian(thread.StackBytes.AsSpan(offset, 8)));
            if (text is not null && text != previous)
            {
                results.Add(text);
                previous = text;
            }
        }

        return results;
    }

    /// <summary>
    /// Requires the DAC file on disk and an exact match between the dump's first CLR version and
    /// the local one; each failed check sets ManagedStatus and returns. ManagedStatus becomes ok
    /// only after every thread was visited.
    /// </summary>
    private static void DescribeManaged(
        string dumpPath,
        string dacPath,
        Version localClrVersion,
        uint? faultThreadId,
        Dictionary<string, string> properties)
    {
        if (!File.Exists(dacPath))
        {
            properties["ManagedStatus"] = "NoLocalDac";
            return;
        }

        // No symbol paths are configured for the load.
        using var dataTarget = DataTarget.LoadDump(dumpPath, new DataTargetOptions { SymbolPaths = [] });
        // Only the first runtime in the dump is examined.
        var clr = dataTarget.ClrVersions.FirstOrDefault();
        if (clr is null)
        {
            properties["ManagedStatus"] = "NoClr";
            return;
        }

        if (clr.Version != localClrVersion)
        {
            properties["ManagedStatus"] = $"DacMismatch dump={clr.Version} local={localClrVersion}";
            return;
        }

        using var runtime = clr.CreateRuntime(dacPath);

        var other = new List<string>();
        var otherExceptions = new List<string>();
        foreach (var thread in runtime.Threads)
        {
            if (!thread.IsAlive)
            {
                continue;
            }

            try
            {
                var exception = thread.CurrentException;
                var exceptionText = exception is null ? null : $"{exception.Type?.Name ?? "?"} HResult=0x{exception.HResult:X8}";
                // When the fault id is null this comparison is never true, so FaultThreadManaged
                // is not set.
                if (thread.OSThreadId == faultThreadId)
                {
                    // The fault thread's managed half, reported next to its native half ("FaultThreadNativeScan"):
                    // the two frame lists are two views of the same crash.
                    properties["FaultThreadManaged"] = string.Join("\n", DescribeFrames(thread, MaxFaultThreadFrames, skipProbeHandler: true));
                    if (exceptionText is not null)
                    {
                        properties["FaultThreadException"] = exceptionText;
                    }

                    continue;
                }

                if (exceptionText is not null)
                {
                    // Exceptions are listed for every live non-fault thread, even ones whose stack
                    // yields no frames.
                    otherExceptions.Add($"T{thread.OSThreadId}: {exceptionText}");
                }

                var frames = DescribeFrames(thread, MaxOtherThreadFrames);
                if (frames.Count > 0)
                {
                    other.Add($"T{thread.OSThreadId}: {string.Join(" < ", frames)}");
                }
            }
            catch (Exception e)
            {
                // Stack walking a frozen process can fail on individual threads; one bad thread should
                // not discard the rest of the managed report.
                if (thread.OSThreadId == faultThreadId)
                {
                    properties["FaultThreadManaged"] = e.GetType().Name;
                }
                else
                {
                    other.Add($"T{thread.OSThreadId}: {e.GetType().Name}");
                }
            }
        }

        if (otherExceptions.Count > 0)
        {
            properties["OtherManagedExceptions"] = string.Join("\n", otherExceptions);
        }

        if (other.Count > 0)
        {
            properties["OtherThreadsManaged"] = string.Join("\n", other);
        }

        properties["ManagedStatus"] = DumpStatusOk;
    }

    /// <summary>
    /// Builds display names for up to maxFrames frames, collapsing runs of identical text. With
    /// skipProbeHandler it enumerates up to 16 extra distinct entries and remembers the position of
    /// the last entry whose signature starts with ProbeHandlerSignature. It then drops everything
    /// up to and including that entry and trims to maxFrames. For example, with maxFrames 64, the
    /// handler at the third entry and 80 entries gathered, 3 are removed and the remaining 77 are
    /// cut to 64.
    /// </summary>
    private static List<string> DescribeFrames(ClrThread thread, int maxFrames, bool skipProbeHandler = false)
    {
        var frames = new List<string>();
        var skipThrough = 0;
        var enumerateLimit = skipProbeHandler ? maxFrames + ProbeHandlerFrameAllowance : maxFrames;
        foreach (var frame in thread.EnumerateStackTrace(includeContext: false))
        {
            var name = frame.Method is null ? null : $"{frame.Method.Type?.Name}.{frame.Method.Name}";
            string text;
            if (frame.Kind != ClrStackFrameKind.ManagedMethod)
            {
                // Non-method frames are bracketed, e.g. "[Runtime]" when the frame has no name,
                // with the method appended when one is known.
                text = "[" + (frame.FrameName ?? "Runtime") + (name is null ? string.Empty : " " + name) + "]";
            }
            else
            {
                text = name ?? frame.FrameName ?? "?";
            }

            // The handler check and the limit only apply to entries actually added, so a handler
            // frame whose text repeats the previous entry is not recorded for trimming.
            if (frames.Count == 0 || frames[^1] != text)
            {
                frames.Add(text);
                if (skipProbeHandler && frame.Method?.Signature?.StartsWith(ProbeHandlerSignature, StringComparison.Ordinal) == true)
                {
                    // Frames up to and including the probe handler are trimmed below.
                    skipThrough = frames.Count;
                }

                // Stop once the display limit is reached: a damaged stack can otherwise walk arbitrarily deep
                // and allocate a large list for frames that are never reported.
                if (frames.Count >= enumerateLimit)
                {
                    break;
                }
            }
        }

        // If the handler is not among the enumerated entries, nothing is trimmed and the list is
        // only cut to maxFrames.
        if (skipThrough > 0)
        {
            frames.RemoveRange(0, skipThrough);
        }

        if (frames.Count > maxFrames)
        {
            frames.RemoveRange(maxFrames, frames.Count - maxFrames);
        }

        return frames;
    }

    /// <summary>
    /// Name is the file name taken from the full path; Base and Size bound the range that
    /// TryDescribe matches.
    /// </summary>
    private sealed record MinidumpModule(string Path, ulong Base, uint Size, Version? Version)
    {
        public string Name => System.IO.Path.GetFileName(Path);
    }

    /// <summary>
    /// StackBytes holds the captured stack memory starting at address StackStart; it is empty when
    /// no memory for the stack was found.
    /// </summary>
    private sealed record MinidumpThread(uint Id, ulong StackStart, byte[] StackBytes);

    /// <summary>
    /// Rsp is 0 when the exception stream's context is too small to reach it.
    /// </summary>
    private sealed record MinidumpException(uint ThreadId, uint Code, uint Flags, ulong Address, ulong[] Parameters, ulong Rsp);

    /// <summary>
    /// StackRva 0 means the stack bytes must be looked up in the memory list instead.
    /// </summary>
    private sealed record MinidumpThreadDescriptor(uint Id, ulong StackStart, uint StackSize, uint StackRva);

    /// <summary>
    /// Maps process memory [Start, Start+Size) to file offset Rva.
    /// </summary>
    private sealed record MinidumpMemoryRange(ulong Start, uint Size, uint Rva);

    /// <summary>
    /// Built only through Read. The descriptors and memory ranges are kept after parsing so that
    /// ReconstructException and TryReadMemory can map process addresses back to file offsets.
    /// </summary>
    private sealed class Minidump
    {
        private const uint Signature = 0x504D444D; // MDMP
        private const uint ThreadListStream = 3;
        private const uint ModuleListStream = 4;
        private const uint MemoryListStream = 5;
        private const uint ExceptionStream = 6;
        private const uint SystemInfoStream = 7;
        private const ushort ProcessorArchitectureAmd64 = 9;

        private readonly List<MinidumpThreadDescriptor> threadDescriptors = [];
        private readonly List<MinidumpMemoryRange> memoryRanges = [];
        /// <summary>
        /// Stays 0 when the dump has no system-info stream, which makes reconstruction report the
        /// unsupported-architecture source.
        /// </summary>
        private ushort processorArchitecture;

        public List<MinidumpThread> Threads { get; } = [];

        public List<MinidumpModule> Modules { get; } = [];

        public DateTime Time { get; private set; }

        public string? ExceptionSource { get; private set; }

        public MinidumpException? Exception { get; private set; }

        /// <summary>
        /// Parses streams in directory order and resolves stack bytes only afterwards, since a
        /// stack without its own RVA is looked up in the memory list, which may come after the
        /// thread list. Unknown stream types are skipped, and an exception stream takes precedence
        /// over rebuilding from pointers.
        /// </summary>
        public static Minidump Read(string path, FaultPointers? pointers)
        {
            // ReadWrite sharing lets the file be opened while another handle still has it open for
            // writing.
            using var file = File.OpenHandle(
                path,
                FileMode.Open,
                FileAccess.Read,
                FileShare.ReadWrite,
                FileOptions.None);
            var reading = new Minidump();

            // ReadBytes throws if the file is shorter than the 32-byte header.
            var header = ReadBytes(file, 0, MinidumpHeaderSize);
            if (BinaryPrimitives.ReadUInt32LittleEndian(header) != Signature)
            {
                throw new InvalidDataException("not a minidump");
            }

            var streamCount = BinaryPrimitives.ReadUInt32LittleEndian(header.AsSpan(8));
            var directoryRva = BinaryPrimitives.ReadUInt32LittleEndian(header.AsSpan(12));
            // The header's time field is read as seconds since the Unix epoch.
            reading.Time = DateTimeOffset.FromUnixTimeSeconds(BinaryPrimitives.ReadUInt32LittleEndian(header.AsSpan(20))).UtcDateTime;

            // 12-byte directory entries: stream type, data size, data RVA.
            var directory = ReadBytes(file, directoryRva, (int)streamCount * 12);
            // A second stream of the same type adds to the thread, memory or module lists but
            // replaces the exception and the architecture.
            for (var i = 0; i < streamCount; i++)
            {
                var entry = directory.AsSpan(i * 12, 12);
                var streamType = BinaryPrimitives.ReadUInt32LittleEndian(entry);
                var dataSize = BinaryPrimitives.ReadUInt32LittleEndian(entry[4..]);
                var rva = BinaryPrimitives.ReadUInt32LittleEndian(entry[8..]);

                switch (streamType)
                {
                    case ThreadListStream:
                        reading.ReadThreads(file, rva);
                        break;
                    case MemoryListStream:
                        reading.ReadMemoryList(file, rva);
                        break;
                    case ModuleListStream:
                        reading.ReadModules(file, rva);
                        break;
                    case ExceptionStream:
                        reading.ReadException(file, rva, dataSize);
                        break;
                    case SystemInfoStream:
                        reading.processorArchitecture = BinaryPrimitives.ReadUInt16LittleEndian(ReadBytes(file, rva, 2));
                        break;
                }
            }

            reading.ResolveStacks(file);

            // Sorted for the binary search in TryDescribe.
            reading.Modules.Sort(static (a, b) => a.Base.CompareTo(b.Base));
            if (reading.Exception is not null)
            {
                reading.ExceptionSource = ExceptionSourceStream;
            }
            else if (pointers is not null)
            {
                reading.ReconstructException(file, pointers);
            }

            return reading;
        }

        /// <summary>
        /// Rebuilds the exception only after every check passes: an x64 dump, a record address
        /// inside a captured thread stack, that thread's id equal to the captured one, a readable
        /// record and saved Rsp, a non-zero code with at most 15 parameters, and a code equal to
        /// the captured one. Each failure sets ExceptionSource and leaves Exception null.
        /// </summary>
        private void ReconstructException(SafeFileHandle file, FaultPointers pointers)
        {
            if (processorArchitecture != ProcessorArchitectureAmd64)
            {
                // The record and context layouts used here are the x64 ones.
                ExceptionSource = ExceptionSourceUnsupported;
                return;
            }

            // The pointers are in the crashed process's space, so the record must lie on a captured stack of
            // the thread that reported it.
            var descriptor = threadDescriptors.Find(t =>
                pointers.RecordAddress >= t.StackStart && pointers.RecordAddress < t.StackStart + t.StackSize);
            if (descriptor is null)
            {
                ExceptionSource = ExceptionSourceUnreadable;
                return;
            }

            if (descriptor.Id != pointers.ThreadId)
            {
                ExceptionSource = ExceptionSourceMismatch;
                return;
            }

            var record = TryReadMemory(file, pointers.RecordAddress, ExceptionRecordSize);
            // Only the 8-byte Rsp slot of the context is read, at offset 0x98.
            var context = TryReadMemory(file, pointers.ContextAddress + (ulong)ContextRspOffset, sizeof(ulong));
            if (record is null || context is null)
            {
                ExceptionSource = ExceptionSourceUnreadable;
                return;
            }

            var code = BinaryPrimitives.ReadUInt32LittleEndian(record);
            var parameterCount = BinaryPrimitives.ReadUInt32LittleEndian(record.AsSpan(24));
            // Fifteen parameters fill the 152-byte record exactly: 32 header bytes plus 15 times
            // 8.
            if (code == 0 || parameterCount > 15)
            {
                ExceptionSource = ExceptionSourceUnreadable;
                return;
            }

            if (code != pointers.Code)
            {
                ExceptionSource = ExceptionSourceMismatch;
                return;
            }

            var parameters = new ulong[parameterCount];
            for (var i = 0; i < parameterCount; i++)
            {
                parameters[i] = BinaryPrimitives.ReadUInt64LittleEndian(record.AsSpan(32 + i * 8));
            }

            // Record offsets used: code at 0, flags at 4, exception address at 16, parameters from
            // 32.
            Exception = new MinidumpException(
                descriptor.Id,
                code,
                BinaryPrimitives.ReadUInt32LittleEndian(record.AsSpan(4)),
                BinaryPrimitives.ReadUInt64LittleEndian(record.AsSpan(16)),
                parameters,
                BinaryPrimitives.ReadUInt64LittleEndian(context));
            ExceptionSource = ExceptionSourceMemory;
        }

        /// <summary>
        /// Returns bytes only when [address, address+length) fits wholly inside one memory range,
        /// or else inside one thread's own stack data; a span crossing two adjacent ranges returns
        /// null.
        /// </summary>
        private byte[]? TryReadMemory(SafeFileHandle file, ulong address, int length)
        {
            var end = address + (ulong)length;
            var containing = memoryRanges.Find(r => address >= r.Start && end <= r.Start + r.Size);
            if (containing is not null)
            {
                return ReadBytes(file, containing.Rva + (address - containing.Start), length);
            }

            // A dump without MemoryListStream (or with only a partial list) still carries each stack in its
            // own thread descriptor.
            var stackThread = threadDescriptors.Find(t =>
                t.StackRva != 0 && address >= t.StackStart && end <= t.StackStart + t.StackSize);
            return stackThread is null
                ? null
                : ReadBytes(file, stackThread.StackRva + (address - stackThread.StackStart), length);
        }

        public string Describe(ulong address) =>
            TryDescribe(address) ?? $"0x{address:X}";

        /// <summary>
        /// Relies on Modules being sorted by Base, as Read leaves it, with non-overlapping ranges.
        /// For a module at 0x10000 of size 0x5000, address 0x11234 gives Name+0x1234, while 0x15000
        /// lies past its end and is searched for further right.
        /// </summary>
        public string? TryDescribe(ulong address)
        {
            // Binary search over the sorted module ranges.
            int low = 0, high = Modules.Count - 1;
            while (low <= high)
            {
                var mid = (low + high) / 2;
                var module = Modules[mid];
                if (address < module.Base)
                {
                    high = mid - 1;
                }
                else if (address >= module.Base + module.Size)
                {
                    low = mid + 1;
                }
                else
                {
                    return $"{module.Name}+0x{address - module.Base:X}";
                }
            }

            // Most values scanned from a stack are data rather than module addresses.
            return null;
        }

        /// <summary>
        /// Keeps only the thread id and stack location from each entry; the stack bytes themselves
        /// are read later by ResolveStacks.
        /// </summary>
        private void ReadThreads(SafeFileHandle file, uint rva)
        {
            var count = BinaryPrimitives.ReadUInt32LittleEndian(ReadBytes(file, rva, 4));

            // 48-byte thread entries.
            var data = ReadBytes(file, rva + 4, (int)count * 48);
            for (var i = 0; i < count; i++)
            {
                var entry = data.AsSpan(i * 48, 48);
                threadDescriptors.Add(new MinidumpThreadDescriptor(
                    BinaryPrimitives.ReadUInt32LittleEndian(entry),
                    BinaryPrimitives.ReadUInt64LittleEndian(entry[24..]), // Stack: start at 24, DataSize at 32, Rva at 36
                    BinaryPrimitives.ReadUInt32LittleEndian(entry[32..]),
                    BinaryPrimitives.ReadUInt32LittleEndian(entry[36..])));
            }
        }

        /// <summary>
        /// Ranges are kept in file order; TryReadMemory and ResolveStacks take the first one that
        /// fully contains a request.
        /// </summary>
        private void ReadMemoryList(SafeFileHandle file, uint rva)
        {
            var count = BinaryPrimitives.ReadUInt32LittleEndian(ReadBytes(file, rva, 4));

            // 16-byte entries: start, size, rva.
            var data = ReadBytes(file, rva + 4, (int)count * 16);
            for (var i = 0; i < count; i++)
            {
                var entry = data.AsSpan(i * 16, 16);
                memoryRanges.Add(new MinidumpMemoryRange(
                    BinaryPrimitives.ReadUInt64LittleEndian(entry),
                    BinaryPrimitives.ReadUInt32LittleEndian(entry[8..]),
                    BinaryPrimitives.ReadUInt32LittleEndian(entry[12..])));
            }
        }

        /// <summary>
        /// Stack bytes come from the descriptor's own RVA when set, else from the first memory
        /// range wholly containing the stack, else an empty array that makes ScanStack return
        /// nothing.
        /// </summary>
        private void ResolveStacks(SafeFileHandle file)
        {
            foreach (var descriptor in threadDescriptors)
            {
                byte[] stack;
                if (descriptor.StackRva != 0)
                {
                    stack = ReadBytes(file, descriptor.StackRva, (int)descriptor.StackSize);
                }
                else
                {
                    var range = memoryRanges.Find(r =>
                        descriptor.StackStart >= r.Start && descriptor.StackStart + descriptor.StackSize <= r.Start + r.Size);
                    stack = range is null
                        ? []
                        : ReadBytes(file, range.Rva + (descriptor.StackStart - range.Start), (int)descriptor.StackSize);
                }

                Threads.Add(new MinidumpThread(descriptor.Id, descriptor.StackStart, stack));
            }
        }

        /// <summary>
        /// Each entry has its base at 0, its size at 8, its name RVA at 20 and its file version as
        /// two 32-bit halves at 32 and 36. The name is a 4-byte byte length followed by UTF-16
        /// text. Version words 0x000A0002 and 0x00030004 give 10.2.3.4.
        /// </summary>
        private void ReadModules(SafeFileHandle file, uint rva)
        {
            var count = BinaryPrimitives.ReadUInt32LittleEndian(ReadBytes(file, rva, 4));

            // 108-byte MINIDUMP_MODULE entries.
            var data = ReadBytes(file, rva + 4, (int)count * 108);
            for (var i = 0; i < count; i++)
            {
                var entry = data.AsSpan(i * 108, 108);
                var nameRva = BinaryPrimitives.ReadUInt32LittleEndian(entry[20..]);
                var nameLength = BinaryPrimitives.ReadUInt32LittleEndian(ReadBytes(file, nameRva, 4));
                var path = System.Text.Encoding.Unicode.GetString(ReadBytes(file, nameRva + 4, (int)nameLength));

                var high = BinaryPrimitives.ReadUInt32LittleEndian(entry[32..]);
                var low = BinaryPrimitives.ReadUInt32LittleEndian(entry[36..]);
                Modules.Add(new MinidumpModule(
                    path,
                    BinaryPrimitives.ReadUInt64LittleEndian(entry),
                    BinaryPrimitives.ReadUInt32LittleEndian(entry[8..]),
                    new Version((int)high >>> 16, (int)high & 0xFFFF, (int)low >>> 16, (int)low & 0xFFFF)));
            }
        }

        /// <summary>
        /// Reads at most 168 bytes. The thread id is at 0, and the exception record runs from 8:
        /// code at 8, flags at 12, address at 24, parameter count at 32 and parameters from 40. The
        /// context's size and RVA sit at 160 and 164, and the at most 15 kept parameters end at
        /// byte 160.
        /// </summary>
        private void ReadException(SafeFileHandle file, uint rva, uint size)
        {
            var data = ReadBytes(file, rva, (int)Math.Min(size, (uint)(ExceptionRecordSize + 16)));
            var parameterCount = Math.Min(BinaryPrimitives.ReadUInt32LittleEndian(data.AsSpan(32)), 15);
            var parameters = new ulong[parameterCount];
            for (var i = 0; i < parameterCount; i++)
            {
                parameters[i] = BinaryPrimitives.ReadUInt64LittleEndian(data.AsSpan(40 + i * 8));
            }

            var rsp = 0UL;
            var contextSize = BinaryPrimitives.ReadUInt32LittleEndian(data.AsSpan(160));
            var contextRva = BinaryPrimitives.ReadUInt32LittleEndian(data.AsSpan(164));
            // Rsp is read only when the context reaches past offset 0x98; otherwise it stays 0 and
            // the native scan starts at the stack's start.
            if (contextSize >= ContextRspOffset + 8)
            {
                rsp = BinaryPrimitives.ReadUInt64LittleEndian(ReadBytes(file, contextRva + ContextRspOffset, 8));
            }

            Exception = new MinidumpException(
                BinaryPrimitives.ReadUInt32LittleEndian(data),
                BinaryPrimitives.ReadUInt32LittleEndian(data.AsSpan(8)),
                BinaryPrimitives.ReadUInt32LittleEndian(data.AsSpan(12)),
                BinaryPrimitives.ReadUInt64LittleEndian(data.AsSpan(24)),
                parameters,
                rsp);
        }

        /// <summary>
        /// Any read returning fewer bytes than requested throws EndOfStreamException, which Analyze
        /// reports as MinidumpError.
        /// </summary>
        private static byte[] ReadBytes(SafeFileHandle file, ulong offset, int length)
        {
            var buffer = new byte[length];
            if (RandomAccess.Read(file, buffer, (long)offset) != length)
            {
                throw new EndOfStreamException();
            }

            return buffer;
        }
    }
}
