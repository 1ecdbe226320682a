using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Text;
using Microsoft.Diagnostics.Runtime;
using Microsoft.Win32.SafeHandles;

namespace Visualizer.Helpers;

/// <summary>
/// Reads a minidump written by the crash handler and turns it into CrashReport property values.
/// Two layers, both read-only:
///
/// 1. ExceptionStream plus native stack recovery: the exception code, flags and address, and the
///    faulting thread's stack read slot by slot, with every 8-byte value that falls inside a
///    loaded module resolved to module+offset. This needs no DAC.
///
/// 2. DAC walking (dump + the version-matched DAC) - gives managed frames and the current
///    exception of each live managed thread.
///
/// Every step is individually guarded: a missing or partial dump, a DAC that is absent or whose
/// version does not match the dump - all degrade to fewer properties, never to a lost report.
/// </summary>
public static class CrashDumpAnalyzer
{
    // Property values are clipped with an explicit marker so a long-but-bounded result is
    // distinguishable from an unterminated one.
    public const int MaxPropertyLength = 8192;

    // Native stack recovery limits.
    private const int MaxNativeScanFrames = 32;
    /// <summary>
    /// The native scan reads at most 64 KiB of stack above the starting point, which is 8192 slots
    /// of 8 bytes; the frame cap of 32 usually stops it first.
    /// </summary>
    private const int MaxNativeScanBytes = 64 * 1024;

    // Managed frame caps: the fault thread gets more room than the other threads.
    private const int MaxFaultThreadFrames = 64;
    private const int MaxOtherThreadFrames = 12;

    /// <summary>
    /// This is where the x64 CONTEXT structure stores Rsp. The read ends at 0x98 + 8 = 160 bytes,
    /// which is why ReadException requires a context of at least 160 bytes.
    /// </summary>
    private const int ContextRspOffset = 0x98;

    // Smallest file that can hold a MINIDUMP_HEADER.
    public const int MinidumpHeaderSize = 32;
    public const string DumpStatusOk = "ok";

    // The dump writer reported something other than success.
    public const string DumpStatusWriteFailed = "WriteFailed";

    // No dump was attempted, or the dump is smaller than the minidump header.
    public const string DumpStatusIncomplete = "Incomplete";

    public static Dictionary<string, string> Analyze(string dumpPath, string dumpWrite, uint? focusThreadId, string? dacPath, Version? localClrVersion)
    {
        var sw = Stopwatch.StartNew();
        var properties = new Dictionary<string, string>();

        var dumpFile = new FileInfo(dumpPath);
        properties["DumpSize"] = dumpFile.Exists ? dumpFile.Length.ToString() : "none";
        if (dumpFile.Exists)
            properties["DumpWrittenAt"] = dumpFile.LastWriteTimeUtc.ToString("o");
        properties["DumpWrite"] = dumpWrite;
        var dumpStatus = DescribeDumpStatus(dumpWrite, dumpFile.Exists ? dumpFile.Length : 0);
        properties["DumpStatus"] = dumpStatus;

        if (dumpStatus == DumpStatusOk)
        {
            Minidump? parsed = null;
            try
            {
                parsed = Minidump.Read(dumpPath);
                DescribeMinidump(parsed, focusThreadId, properties);
            }
            catch (Exception ex)
            {
                properties["MinidumpError"] = ex.GetType().Name;
            }

            try
            {
                // The thread recorded in the dump's exception stream takes precedence over the
                // caller's focus thread. This step still runs when the minidump parse failed:
                // parsed is then null and the focus thread is used.
                DescribeManaged(dumpPath, dacPath, localClrVersion, parsed?.Exception?.ThreadId ?? focusThreadId, properties);
            }
            catch (Exception ex)
            {
                // DAC step appends its own ManagedStatus in the happy path.
                properties["ManagedStatus"] = ex.GetType().Name;
            }
        }

        properties["AnalyzeMs"] = sw.ElapsedMilliseconds.ToString();
        // The keys are copied first because assigning to a dictionary while enumerating its Keys
        // would throw. Truncation runs last so that AnalyzeMs is clipped as well.
        foreach (var key in properties.Keys.ToList())
            properties[key] = Truncate(properties[key]);

        return properties;
    }

    /// <summary>
    /// The marker is counted inside the limit, so the result is exactly MaxPropertyLength long. For
    /// a 10000-character value the marker "...[truncated 10000]" is 20 characters, so 8172
    /// characters are kept and the result is 8192.
    /// </summary>
    public static string Truncate(string value) =>
        value is not null && value.Length > MaxPropertyLength
            ? $"{value[..(MaxPropertyLength - $"...[truncated {value.Length}]".Length)]}...[truncated {value.Length}]"
            : value;

    /// <summary>
    /// For example, ("ok", 20) gives Incomplete, ("ok", 4096) gives ok, (null or "none", any
    /// length) gives Incomplete, and any other label gives WriteFailed.
    /// </summary>
    public static string DescribeDumpStatus(string dumpWrite, long dumpLength)
    {
        if (dumpWrite == DumpStatusOk)
            return dumpLength >= MinidumpHeaderSize ? DumpStatusOk : DumpStatusIncomplete;
        // No write attempted means incomplete; any other label is a failed write.
        return dumpWrite is null or "none" ? DumpStatusIncomplete : DumpStatusWriteFailed;
    }

    // ---- Layer 1: ExceptionStream + native stack recovery ---------------------------------------

    private static void DescribeMinidump(Minidump m, uint? focusThreadId, Dictionary<string, string> p)
    {
        p["DumpTime"] = m.Time.ToString("o");
        p["ThreadCount"] = m.Threads.Count.ToString();
        p["ModuleCount"] = m.Modules.Count.ToString();

        // Windows folder last; stable order within.
        var windowsFolder = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
        // Modules outside the Windows folder sort first so that application modules lead the list,
        // and names order case-insensitively within each group.
        p["Modules"] = string.Join(";", m.Modules
            .OrderBy(x => x.Path.StartsWith(windowsFolder, StringComparison.OrdinalIgnoreCase) ? 1 : 0)
            .ThenBy(x => x.Name, StringComparer.OrdinalIgnoreCase)
            .Select(x => $"{x.Name}={x.Version}"));

        var exception = m.Exception;
        if (exception is null)
        {
            // No exception record: fall back to the focus thread, scanned from the top of its stack.
            if (focusThreadId is null)
                return;

            // When there is no exception record, the focus thread is reported as the fault thread
            // and scanned from its stack start, since no RSP is known.
            p["FaultThreadId"] = focusThreadId.ToString()!;
            var thread = m.Threads.FirstOrDefault(t => t.Id == focusThreadId);
            if (thread is not null)
                p["FaultThreadNativeScan"] = string.Join(";", ScanStack(m, thread, 0));
            return;
        }

        p["ExceptionCode"] = $"0x{exception.Code:X8}";
        p["ExceptionFlags"] = $"0x{exception.Flags:X}";
        p["FaultThreadId"] = exception.ThreadId.ToString();
        p["ExceptionAddress"] = m.Describe(exception.Address);
        p["ExceptionInfo"] = DescribeExceptionInfo(exception);

        var faultThread = m.Threads.FirstOrDefault(t => t.Id == exception.ThreadId);
        if (faultThread is null)
            return;

        p["FaultThreadNativeScan"] = string.Join(";", ScanStack(m, faultThread, exception.Rsp));
    }

    /// <summary>
    /// The (access type, faulting address) pair from ExceptionRecord.ExceptionInformation for
    /// access violations and in-page errors, plus the status for in-page errors. Other codes list
    /// their raw parameters.
    /// </summary>
    private static string DescribeExceptionInfo(MinidumpException exception)
    {
        // Parameters[0] is the access type and Parameters[1] is the target address. For an in-page
        // error, Parameters[2] holds the underlying status.
        if (exception.Parameters.Length >= 2 && exception.Code is 0xC0000005 or 0xC0000006)
        {
            var access = exception.Parameters[0] switch
            {
                0 => "Read",
                1 => "Write",
                8 => "Execute",
                _ => "Unknown"
            };
            var inPageStatus = exception.Code == 0xC0000006 && exception.Parameters.Length >= 3
                ? $" Status=0x{exception.Parameters[2]:X8}" : "";
            return $"Access={access} Target=0x{exception.Parameters[1]:X}{inPageStatus}";
        }
        return exception.Parameters.Length == 0
            ? "" : "Params=" + string.Join(",", exception.Parameters.Select(p => $"0x{p:X}"));
    }

    /// <summary>
    /// Resolve stack qwords against the module list, in stack order. Starts at the given RSP when
    /// it lies inside the thread's stack, otherwise at the start of the stack. Budget-capped and
    /// with consecutive duplicates collapsed.
    /// </summary>
    private static IEnumerable<string> ScanStack(Minidump m, MinidumpThread thread, ulong rsp)
    {
        // An RSP outside the captured stack bytes, including 0 when no context was read, starts
        // the scan at the bottom of the captured buffer.
        var offset = rsp >= thread.StackStart && rsp < thread.StackStart + (ulong)thread.StackBytes.Length
            ? (int)(rsp - thread.StackStart)
            : 0;
        var end = Math.Min(thread.StackBytes.Length, offset + MaxNativeScanBytes);

        var frames = new List<string>();
        string? last = null;
        // Rounding down to 8-byte alignment keeps the reads on qword slots. For example, an offset
        // of 0x1A3 starts at 0x1A0.
        for (var at = offset & ~7; at + 8 <= end && frames.Count < MaxNativeScanFrames; at += 8)
        {
            var value = BinaryPrimitives.ReadUInt64LittleEndian(thread.StackBytes.AsSpan(at, 8));
            var described = m.TryDescribe(value);
            // Values that fall in no module are dropped and do not reset the duplicate check, so
            // A, junk, A still collapses to a single A.
            if (described is null || described == last)
                // Consecutive identical frames collapse to one entry.
                continue;
            frames.Add(described);
            last = described;
        }
        return frames;
    }

    // ---- Layer 2: DAC walk ----------------------------------------------------------------------

    private static void DescribeManaged(string dumpPath, string? dacPath, Version? localClrVersion, uint? faultThreadId, Dictionary<string, string> p)
    {
        // The DAC must be the one matching this runtime; anything but an existing file is
        // recorded and skipped.
        if (!File.Exists(dacPath))
        {
            p["ManagedStatus"] = "NoLocalDac";
            return;
        }

        // An empty symbol path keeps ClrMD from searching for symbols while it loads the dump.
        using var dataTarget = DataTarget.LoadDump(dumpPath, new DataTargetOptions { SymbolPaths = [] });
        // Only the first runtime in the dump is examined.
        var clr = dataTarget.ClrVersions.FirstOrDefault();
        if (clr is null)
        {
            p["ManagedStatus"] = "NoClr";
            return;
        }
        // Versions must match exactly. A null local version never equals a real one, so it reports
        // a mismatch.
        if (clr.Version != localClrVersion)
        {
            p["ManagedStatus"] = $"DacMismatch dump={clr.Version} local={localClrVersion}";
            return;
        }

        using var runtime = clr.CreateRuntime(dacPath);
        var others = new List<string>();
        var otherExceptions = new List<string>();
        foreach (var thread in runtime.Threads)
        {
            if (!thread.IsAlive)
                continue;
            try
            {
                var exception = thread.CurrentException;
                var exceptionText = exception is null ? null : $"{exception.Type?.Name ?? "?"} HResult=0x{exception.HResult:X8}";
                // When faultThreadId is null, no thread matches, and every thread is listed among
                // the others.
                if (thread.OSThreadId == faultThreadId)
                {
                    p["FaultThreadManaged"] = string.Join("\n", DescribeFrames(thread, MaxFaultThreadFrames));
                    if (exceptionText is not null)
                        p["FaultThreadException"] = exceptionText;
                    // The fault thread's frames are stored even when empty, which tells an empty
                    // managed stack apart from a missing thread.
                    continue;
                }
                if (exceptionText is not null)
                    otherExceptions.Add($"T{thread.OSThreadId}: {exceptionText}");
                var frames = DescribeFrames(thread, MaxOtherThreadFrames);
                if (frames.Count > 0)
                    others.Add($"T{thread.OSThreadId}: {string.Join(" < ", frames)}");
            }
            catch (Exception ex)
            {
                // No peer thread's stale or unreadable state erases the dump-selected thread.
                if (thread.OSThreadId == faultThreadId)
                    p["FaultThreadManaged"] = ex.GetType().Name;
                else
                    others.Add($"T{thread.OSThreadId}: {ex.GetType().Name}");
            }
        }

        if (otherExceptions.Count > 0)
            p["OtherManagedExceptions"] = string.Join("\n", otherExceptions);
        if (others.Count > 0)
            p["OtherThreadsManaged"] = string.Join("\n", others);
        // ok is written only after the loop ends. An exception thrown before this point is
        // recorded by the caller in its place.
        p["ManagedStatus"] = DumpStatusOk;
    }

    private static List<string> DescribeFrames(ClrThread thread, int maxFrames)
    {
        var frames = new List<string>();
        foreach (var frame in thread.EnumerateStackTrace())
        {
            var method = frame.Method is null ? null : $"{frame.Method.Type?.Name}.{frame.Method.Name}";
            // Non-managed frames are bracketed so runtime transitions stand out from method names.
            var entry = frame.Kind != ClrStackFrameKind.ManagedMethod
                ? $"[{frame.FrameName ?? "Runtime"}{(method is null ? string.Empty : " " + method)}]"
                : method ?? frame.FrameName ?? "?";
            // Consecutive duplicates collapse to one entry.
            if (frames.Count > 0 && frames[^1] == entry)
                continue;
            frames.Add(entry);
            // Duplicates are skipped before the cap is checked, so the cap counts distinct
            // consecutive entries.
            if (frames.Count >= maxFrames)
                break;
        }
        return frames;
    }

    // ---- Minimal minidump reader (MINIDUMP_HEADER / MINIDUMP_DIRECTORY) -------------------------

    private sealed record MinidumpModule(string Path, ulong Base, uint Size, Version Version)
    {
        public string Name => System.IO.Path.GetFileName(Path);
    }
    private sealed record MinidumpThread(uint Id, ulong StackStart, byte[] StackBytes);
    private sealed record MinidumpException(uint ThreadId, uint Code, uint Flags, ulong Address, ulong[] Parameters, ulong Rsp);
    private sealed record MinidumpThreadDescriptor(uint Id, ulong StackStart, uint StackSize, uint StackRva);
    private sealed record MinidumpMemoryRange(ulong Start, uint Size, uint Rva);

    private sealed class Minidump
    {
        private const uint Signature = 0x504D444D;          // "MDMP"
        private const uint ThreadListStream = 3;
        private const uint ModuleListStream = 4;
        private const uint MemoryListStream = 5;
        private const uint ExceptionStream = 6;

        public List<MinidumpModule> Modules { get; } = [];
        public List<MinidumpThread> Threads { get; } = [];
        public DateTime Time { get; private set; }
        public MinidumpException? Exception { get; private set; }

        public static Minidump Read(string path)
        {
            using var file = File.OpenHandle(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            var dump = new Minidump();

            // MINIDUMP_HEADER fields: Signature at 0, NumberOfStreams at 8, StreamDirectoryRva at
            // 12, and TimeDateStamp (Unix seconds) at 20.
            var header = ReadBytes(file, 0, 32);
            if (BinaryPrimitives.ReadUInt32LittleEndian(header) != Signature)
                throw new InvalidDataException("not a minidump");
            var streams = BinaryPrimitives.ReadUInt32LittleEndian(header.AsSpan(8));
            var directoryRva = BinaryPrimitives.ReadUInt32LittleEndian(header.AsSpan(12));
            dump.Time = DateTimeOffset.FromUnixTimeSeconds(BinaryPrimitives.ReadUInt32LittleEndian(header.AsSpan(20))).UtcDateTime;

            // Each MINIDUMP_DIRECTORY entry is 12 bytes, holding the stream type, the data size
            // and the RVA.
            var directory = ReadBytes(file, directoryRva, (int)streams * 12);
            for (var i = 0; i < streams; i++)
            {
                var entry = directory.AsSpan(i * 12, 12);
                var type = BinaryPrimitives.ReadUInt32LittleEndian(entry);
                var size = BinaryPrimitives.ReadUInt32LittleEndian(entry[4..]);
                var rva = BinaryPrimitives.ReadUInt32LittleEndian(entry[8..]);
                // Any stream type not listed here is ignored. A repeated exception stream replaces
                // the earlier one.
                switch (type)
                {
                    case ThreadListStream: dump.ReadThreads(file, rva); break;
                    case MemoryListStream: dump.ReadMemoryList(file, rva); break;
                    case ModuleListStream: dump.ReadModules(file, rva); break;
                    case ExceptionStream: dump.ReadException(file, rva, size); break;
                }
            }

            // Stacks are resolved only after every stream is read, because the memory list that
            // some stacks point into may come after the thread list in the directory.
            dump.ResolveStacks(file);
            // TryDescribe does a binary search, so Modules must be sorted by Base before any
            // lookup. Adding modules after this sort would break the lookup.
            dump.Modules.Sort((a, b) => a.Base.CompareTo(b.Base));
            return dump;
        }

        public string Describe(ulong address) => TryDescribe(address) ?? $"0x{address:X}";

        /// <summary>
        /// This assumes the module ranges do not overlap. An address equal to Base + Size belongs
        /// to the next module, not this one.
        /// </summary>
        public string? TryDescribe(ulong address)
        {
            var low = 0;
            var high = Modules.Count - 1;
            while (low <= high)
            {
                var mid = (low + high) >> 1;
                var module = Modules[mid];
                if (address < module.Base) { high = mid - 1; continue; }
                if (address >= module.Base + module.Size) { low = mid + 1; continue; }
                return $"{module.Name}+0x{address - module.Base:X}";
            }
            return null;
        }

        private readonly List<MinidumpThreadDescriptor> threadDescriptors = [];

        private void ReadThreads(SafeFileHandle file, uint rva)
        {
            var count = BinaryPrimitives.ReadUInt32LittleEndian(ReadBytes(file, rva, 4));
            // MINIDUMP_THREAD is 48 bytes. ThreadId is at 0, and the stack's
            // MINIDUMP_MEMORY_DESCRIPTOR starts at 24 with the start address at 24, the size at 32
            // and the RVA at 36.
            var entries = ReadBytes(file, rva + 4, (int)count * 48);
            for (var i = 0; i < count; i++)
            {
                var entry = entries.AsSpan(i * 48, 48);
                threadDescriptors.Add(new MinidumpThreadDescriptor(
                    BinaryPrimitives.ReadUInt32LittleEndian(entry),
                    BinaryPrimitives.ReadUInt64LittleEndian(entry[24..]),
                    BinaryPrimitives.ReadUInt32LittleEndian(entry[32..]),
                    BinaryPrimitives.ReadUInt32LittleEndian(entry[36..])));
            }
        }

        private readonly List<MinidumpMemoryRange> memoryRanges = [];

        private void ReadMemoryList(SafeFileHandle file, uint rva)
        {
            var count = BinaryPrimitives.ReadUInt32LittleEndian(ReadBytes(file, rva, 4));
            // Each MINIDUMP_MEMORY_DESCRIPTOR is 16 bytes: a 64-bit start address, then a 32-bit
            // size and a 32-bit RVA.
            var entries = ReadBytes(file, rva + 4, (int)count * 16);
            for (var i = 0; i < count; i++)
            {
                var entry = entries.AsSpan(i * 16, 16);
                memoryRanges.Add(new MinidumpMemoryRange(
                    BinaryPrimitives.ReadUInt64LittleEndian(entry),
                    BinaryPrimitives.ReadUInt32LittleEndian(entry[8..]),
                    BinaryPrimitives.ReadUInt32LittleEndian(entry[12..])));
            }
        }

        /// <summary>
        /// A thread descriptor either points at its stack bytes directly or leaves the stack RVA at
        /// 0, in which case the stack is looked up in the memory list by its start address.
        /// </summary>
        private void ResolveStacks(SafeFileHandle file)
        {
            foreach (var descriptor in threadDescriptors)
            {
                byte[] stack;
                if (descriptor.StackRva != 0)
                    stack = ReadBytes(file, descriptor.StackRva, (int)descriptor.StackSize);
                else
                {
                    // Only a single memory range that fully contains the stack is used. A stack
                    // split across ranges, or absent from them, becomes an empty buffer, and the
                    // scan then yields nothing.
                    var range = memoryRanges.Find(r => descriptor.StackStart >= r.Start
                        && (ulong)descriptor.StackStart + descriptor.StackSize <= r.Start + r.Size);
                    stack = range is null
                        ? []
                        : ReadBytes(file, range.Rva + (descriptor.StackStart - range.Start), (int)descriptor.StackSize);
                }
                Threads.Add(new MinidumpThread(descriptor.Id, descriptor.StackStart, stack));
            }
        }

        private void ReadModules(SafeFileHandle file, uint rva)
        {
            // MINIDUMP_MODULE is 108 bytes; VS_FIXEDFILEINFO starts at offset 24 and its file
            // version fields sit at offsets 8 and 12 of that struct.
            var count = BinaryPrimitives.ReadUInt32LittleEndian(ReadBytes(file, rva, 4));
            var entries = ReadBytes(file, rva + 4, (int)count * 108);
            for (var i = 0; i < count; i++)
            {
                var entry = entries.AsSpan(i * 108, 108);
                var nameRva = BinaryPrimitives.ReadUInt32LittleEndian(entry[20..]);
                // A MINIDUMP_STRING begins with its length in bytes, not characters, followed by
                // UTF-16 text.
                var nameLength = BinaryPrimitives.ReadUInt32LittleEndian(ReadBytes(file, nameRva, 4));
                var name = Encoding.Unicode.GetString(ReadBytes(file, nameRva + 4, (int)nameLength));
                var msVer = BinaryPrimitives.ReadUInt32LittleEndian(entry[32..]);
                var lsVer = BinaryPrimitives.ReadUInt32LittleEndian(entry[36..]);
                // Each 32-bit half holds two 16-bit version parts, high word first. For example,
                // msVer 0x000A0002 gives 10.2.
                var version = new Version((int)(msVer >> 16), (int)(msVer & 0xFFFF), (int)(lsVer >> 16), (int)(lsVer & 0xFFFF));
                Modules.Add(new MinidumpModule(name, BinaryPrimitives.ReadUInt64LittleEndian(entry), BinaryPrimitives.ReadUInt32LittleEndian(entry[8..]), version));
            }
        }

        private void ReadException(SafeFileHandle file, uint rva, uint size)
        {
            // MINIDUMP_EXCEPTION_STREAM is 168 bytes: the thread id at 0, the exception record
            // from 8, and the context location (size, then RVA) at 160.
            var entry = ReadBytes(file, rva, (int)Math.Min(size, 168u));
            var code = BinaryPrimitives.ReadUInt32LittleEndian(entry[8..]);
            var flags = BinaryPrimitives.ReadUInt32LittleEndian(entry[12..]);
            var address = BinaryPrimitives.ReadUInt64LittleEndian(entry[24..]);
            // NumberParameters is at 32; the information array follows at 40.
            var parameterCount = Math.Min(BinaryPrimitives.ReadUInt32LittleEndian(entry[32..]), 15u);
            var parameters = new ulong[parameterCount];
            for (var i = 0; i < parameterCount; i++)
                parameters[i] = BinaryPrimitives.ReadUInt64LittleEndian(entry[(40 + i * 8)..]);
            ulong rsp = 0;
            var contextSize = BinaryPrimitives.ReadUInt32LittleEndian(entry[160..]);
            var contextRva = BinaryPrimitives.ReadUInt32LittleEndian(entry[164..]);
            if (contextSize >= 160)
                rsp = BinaryPrimitives.ReadUInt64LittleEndian(ReadBytes(file, contextRva + (uint)ContextRspOffset, 8));
            Exception = new MinidumpException(BinaryPrimitives.ReadUInt32LittleEndian(entry), code, flags, address, parameters, rsp);
        }

        /// <summary>Full reads only: a short read throws.</summary>
        private static byte[] ReadBytes(SafeFileHandle file, ulong offset, int length)
        {
            var bytes = new byte[length];
            if (RandomAccess.Read(file, bytes, (long)offset) != length)
                throw new EndOfStreamException();
            return bytes;
        }
    }
}
