/*
 * In-process native fault handler. Install registers a vectored exception handler (Windows) and
 * allocates every buffer it needs up front, so the handler itself allocates nothing. On the first
 * fatal native fault of the process, on a thread that is not excluded, the handler writes a
 * pending record (nativefault.pending) holding the fault time, code, address, thread, the captured
 * EXCEPTION_RECORD and CONTEXT addresses, the FaultStateMarker state and step, and the tail of the
 * log ring; it then runs createdump into nativefault.dmp and rewrites the record with the dump
 * outcome. A clean exit discards the pending record (the fault was survived). The next launch
 * consumes it with TryConsume, which keeps the text as nativefault.txt for the error report.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace Visualizer.Helpers;

public static unsafe class NativeFaultProbe
{
    public const string RecordFileName = "nativefault.txt";
    public const string PendingFileName = "nativefault.pending";
    public const string DumpFileName = "nativefault.dmp";
    /// <summary>Holds the write time of the last record consumed, so each record is reported once.</summary>
    public const string ConsumedFileName = "nativefault.consumed";

    private const int LogCapacity = 8 * 1024;
    private const int PartCapacity = 2 * 1024;
    private const int MaxExcludedThreads = 16;
    private const int ContinueSearch = 0;
    private const uint GenericWrite = 0x40000000;
    private const uint ShareRead = 0x00000001;
    private const uint CreateAlways = 2;
    private const uint AttributeNormal = 0x80;
    private const uint ModuleFromAddress = 0x4;
    private const uint ModuleUnchangedRefCount = 0x2;

    private static readonly object logLock = new();
    private static readonly byte* logRing = (byte*)NativeMemory.AllocZeroed(LogCapacity);
    private static long logWritten;
    private static readonly uint* excludedThreads = (uint*)NativeMemory.AllocZeroed(MaxExcludedThreads, sizeof(uint));

    private static char* pendingPath;
    private static byte* head;
    private static byte* tail;
    private static int fired;
    private static CreateDumpLauncher.Request* dumpRequest;

    private static delegate* unmanaged[Stdcall]<delegate* unmanaged[Stdcall]<ExceptionPointers*, int>, uint, nint> addVectoredHandler;
    private static delegate* unmanaged[Stdcall]<char*, uint, uint, nint, uint, uint, nint, nint> createFile;
    private static delegate* unmanaged[Stdcall]<nint, byte*, uint, uint*, nint, int> writeFile;
    private static delegate* unmanaged[Stdcall]<nint, int> closeHandle;
    private static delegate* unmanaged[Stdcall]<uint> getCurrentThreadId;
    private static delegate* unmanaged[Stdcall]<uint, nint, nint*, int> getModuleHandleEx;

    public static bool IsInstalled { get; private set; }

    /// <summary>Set by TryConsume from the previous run's record.</summary>
    public static string? LastFaultText { get; private set; }
    public static string? LastFaultState { get; private set; }
    public static string? LastFaultLog { get; private set; }
    public static DateTime? LastFaultTimeUtc { get; private set; }
    public static CrashDumpAnalyzer.FaultPointers? LastFaultPointers { get; private set; }
    /// <summary>"ok", "none" (no dump written), "timeout" or the failure text of the dump write.</summary>
    public static string LastDumpWrite { get; private set; } = "none";
    /// <summary>True when the record came from a pending record; false for a record found only as nativefault.txt.</summary>
    public static bool LastFaultWasPending { get; private set; }

    [StructLayout(LayoutKind.Sequential)]
    private struct ExceptionPointers
    {
        public ExceptionRecordHead* ExceptionRecord;
        public nint ContextRecord;
    }

    [StructLayout(LayoutKind.Sequential)]
    private struct ExceptionRecordHead
    {
        public uint Code;
        public uint Flags;
        public nint Record;
        public nint Address;
    }

    public static bool Install(string runtimeFolder)
    {
        if (IsInstalled) return true;
        if (!OperatingSystem.IsWindows()) return false;
        try
        {
            nint kernel = NativeLibrary.Load("kernel32.dll");
            addVectoredHandler = (delegate* unmanaged[Stdcall]<delegate* unmanaged[Stdcall]<ExceptionPointers*, int>, uint, nint>)NativeLibrary.GetExport(kernel, "AddVectoredExceptionHandler");
            createFile = (delegate* unmanaged[Stdcall]<char*, uint, uint, nint, uint, uint, nint, nint>)NativeLibrary.GetExport(kernel, "CreateFileW");
            writeFile = (delegate* unmanaged[Stdcall]<nint, byte*, uint, uint*, nint, int>)NativeLibrary.GetExport(kernel, "WriteFile");
            closeHandle = (delegate* unmanaged[Stdcall]<nint, int>)NativeLibrary.GetExport(kernel, "CloseHandle");
            getCurrentThreadId = (delegate* unmanaged[Stdcall]<uint>)NativeLibrary.GetExport(kernel, "GetCurrentThreadId");
            getModuleHandleEx = (delegate* unmanaged[Stdcall]<uint, nint, nint*, int>)NativeLibrary.GetExport(kernel, "GetModuleHandleExW");

            pendingPath = ToNative(Path.Combine(runtimeFolder, PendingFileName));
            head = (byte*)NativeMemory.AllocZeroed(PartCapacity);
            tail = (byte*)NativeMemory.AllocZeroed(PartCapacity * 2 + LogCapacity);
            dumpRequest = CreateDumpLauncher.Create(Path.Combine(runtimeFolder, DumpFileName));
            // Compiled now, so the handler needs no JIT at fault time.
            RuntimeHelpers.PrepareMethod(typeof(NativeFaultProbe).GetMethod(nameof(Handler), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)!.MethodHandle);
            if (addVectoredHandler(&Handler, 0) == 0) return false;
            IsInstalled = true;
        }
        catch (Exception ex)
        {
            AppDiagnostics.Report(nameof(NativeFaultProbe), ex, "Install");
        }
        return IsInstalled;
    }

    /// <summary>The calling thread's faults are ignored until <see cref="IncludeCurrentThread"/>.</summary>
    public static void ExcludeCurrentThread()
    {
        if (!IsInstalled) return;
        uint id = getCurrentThreadId();
        for (int i = 0; i < MaxExcludedThreads; i++)
        {
            if (Interlocked.CompareExchange(ref excludedThreads[i], id, 0) == 0) return;
        }
    }

    public static void IncludeCurrentThread()
    {
        if (!IsInstalled) return;
        uint id = getCurrentThreadId();
        for (int i = 0; i < MaxExcludedThreads; i++)
        {
            if (Interlocked.CompareExchange(ref excludedThreads[i], 0, id) == id) return;
        }
    }

    /// <summary>Keeps the latest log text (UTF-8, one line each) for the fault record.</summary>
    public static void AppendLog(ReadOnlySpan<char> message)
    {
        if (message.Length > 512) message = message[..512];
        Span<byte> bytes = stackalloc byte[512 * 3 + 1];
        int length = Encoding.UTF8.GetBytes(message, bytes);
        bytes[length++] = (byte)'\n';
        lock (logLock)
        {
            for (int i = 0; i < length; i++)
            {
                logRing[(logWritten + i) % LogCapacity] = bytes[i];
            }
            logWritten += length;
        }
    }

    /// <summary>Copies the kept log text, oldest first, and returns its length (at most the ring size).</summary>
    private static int CopyLog(byte* target)
    {
        long written = logWritten;
        long start = Math.Max(0, written - LogCapacity);
        for (long i = start; i < written; i++)
        {
            target[i - start] = logRing[i % LogCapacity];
        }
        return (int)(written - start);
    }

    /// <summary>The log text the next fault record would carry.</summary>
    internal static string ReadLog()
    {
        var buffer = new byte[LogCapacity];
        fixed (byte* target = buffer)
        {
            return Encoding.UTF8.GetString(buffer, 0, CopyLog(target));
        }
    }

    /// <summary>A clean exit: the fault recorded in this run (if any) was survived.</summary>
    public static void DiscardPending(string runtimeFolder)
    {
        try
        {
            File.Delete(Path.Combine(runtimeFolder, PendingFileName));
        }
        catch (Exception ex)
        {
            AppDiagnostics.Report(nameof(NativeFaultProbe), ex, "DiscardPending");
        }
    }

    /// <summary>
    /// Reads the record a crashed run left and fills the Last* values. A pending record is moved
    /// to nativefault.txt; a nativefault.txt not consumed before counts as well. Each record is
    /// consumed once.
    /// </summary>
    public static bool TryConsume(string runtimeFolder)
    {
        try
        {
            string pending = Path.Combine(runtimeFolder, PendingFileName);
            string record = Path.Combine(runtimeFolder, RecordFileName);
            string consumed = Path.Combine(runtimeFolder, ConsumedFileName);
            bool wasPending = File.Exists(pending);
            if (wasPending)
            {
                File.Move(pending, record, true);
            }
            else if (!File.Exists(record)
                     || (File.Exists(consumed) && File.ReadAllText(consumed).Trim() == File.GetLastWriteTimeUtc(record).Ticks.ToString()))
            {
                return false;
            }

            string[] lines = File.ReadAllLines(record);
            File.WriteAllText(consumed, File.GetLastWriteTimeUtc(record).Ticks.ToString());
            LastFaultWasPending = wasPending;
            LastFaultTimeUtc = long.TryParse(lines.ElementAtOrDefault(0), out long ticks) ? new DateTime(ticks, DateTimeKind.Utc) : null;
            LastFaultText = lines.ElementAtOrDefault(1);
            LastFaultPointers = ParsePointers(lines.ElementAtOrDefault(2));
            LastDumpWrite = string.IsNullOrWhiteSpace(lines.ElementAtOrDefault(3)) ? "none" : lines[3];
            string state = lines.ElementAtOrDefault(4) ?? string.Empty;
            string step = lines.ElementAtOrDefault(5) ?? string.Empty;
            LastFaultState = step.Length == 0 ? state : state + " | " + step;
            LastFaultLog = string.Join(Environment.NewLine, lines.Skip(6).Where(l => l.Length > 0));
            return true;
        }
        catch (Exception ex)
        {
            AppDiagnostics.Report(nameof(NativeFaultProbe), ex, "TryConsume");
            return false;
        }
    }

    private static CrashDumpAnalyzer.FaultPointers? ParsePointers(string? line)
    {
        var parts = line?.Split(' ');
        if (parts is not { Length: 4 }) return null;
        var hex = System.Globalization.NumberStyles.HexNumber;
        return ulong.TryParse(parts[0], hex, null, out ulong record)
               && ulong.TryParse(parts[1], hex, null, out ulong context)
               && uint.TryParse(parts[2], hex, null, out uint code)
               && uint.TryParse(parts[3], out uint thread)
            ? new CrashDumpAnalyzer.FaultPointers(record, context, code, thread)
            : null;
    }

    private static bool IsFatal(uint code) => code is 0xC0000005 or 0xC0000006 or 0xC000001D or 0xC0000096
        or 0xC00000FD or 0xC0000374 or 0xC0000409;

    /// <summary>
    /// Vectored exception handler. Always continues the search: the probe only records.
    /// </summary>
    [UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvStdcall) })]
    private static int Handler(ExceptionPointers* pointers)
    {
        var exception = pointers->ExceptionRecord;
        if (!IsFatal(exception->Code)) return ContinueSearch;
        nint module;
        // Access faults in JIT code (no module) are the runtime's NullReferenceExceptions; stack
        // overflow and heap or buffer corruption are fatal wherever they happen.
        if (exception->Code is 0xC0000005 or 0xC0000006 or 0xC000001D or 0xC0000096
            && getModuleHandleEx(ModuleFromAddress | ModuleUnchangedRefCount, exception->Address, &module) == 0) return ContinueSearch;
        uint threadId = getCurrentThreadId();
        for (int i = 0; i < MaxExcludedThreads; i++)
        {
            if (excludedThreads[i] == threadId) return ContinueSearch;
        }
        if (Interlocked.Exchange(ref fired, 1) != 0) return ContinueSearch;

        // Head: time, fault text, pointers. Tail: state, step, log. The dump line goes between.
        int h = 0;
        h = Decimal(head, h, (ulong)DateTime.UtcNow.Ticks);
        h = Text(head, h, "\nCode=0x");
        h = Hex(head, h, exception->Code);
        h = Text(head, h, " Address=0x");
        h = Hex(head, h, (ulong)exception->Address);
        h = Text(head, h, " Thread=");
        h = Decimal(head, h, threadId);
        head[h++] = (byte)'\n';
        h = Hex(head, h, (ulong)exception);
        head[h++] = (byte)' ';
        h = Hex(head, h, (ulong)pointers->ContextRecord);
        head[h++] = (byte)' ';
        h = Hex(head, h, exception->Code);
        head[h++] = (byte)' ';
        h = Decimal(head, h, threadId);
        head[h++] = (byte)'\n';

        int t = 0;
        t = Marker(tail, t, FaultStateMarker.StateBuffer);
        t = Marker(tail, t, FaultStateMarker.StepBuffer);
        t += CopyLog(tail + t);

        WriteRecord(h, t, "none");
        if (dumpRequest != null)
        {
            CreateDumpLauncher.Launch(dumpRequest);
            WriteRecord(h, t, CreateDumpLauncher.Describe(dumpRequest));
        }
        else
        {
            WriteRecord(h, t, CreateDumpLauncher.Unavailable);
        }
        return ContinueSearch;
    }

    private static void WriteRecord(int headLength, int tailLength, string dumpWrite)
    {
        nint file = createFile(pendingPath, GenericWrite, ShareRead, 0, CreateAlways, AttributeNormal, 0);
        if (file == -1) return;
        uint done;
        writeFile(file, head, (uint)headLength, &done, 0);
        byte* status = stackalloc byte[128];
        int s = Text(status, 0, dumpWrite.Length > 120 ? dumpWrite[..120] : dumpWrite);
        status[s++] = (byte)'\n';
        writeFile(file, status, (uint)s, &done, 0);
        writeFile(file, tail, (uint)tailLength, &done, 0);
        closeHandle(file);
    }

    /// <summary>One FaultStateMarker buffer (length prefix, UTF-8) as a line.</summary>
    private static int Marker(byte* target, int at, byte* buffer)
    {
        int length = Math.Clamp(*(int*)buffer, 0, FaultStateMarker.Capacity - 4);
        for (int i = 0; i < length; i++)
        {
            byte b = buffer[4 + i];
            target[at++] = b is (byte)'\n' or (byte)'\r' ? (byte)' ' : b;
        }
        target[at++] = (byte)'\n';
        return at;
    }

    /// <summary>ASCII text only (the handler writes codes and status words).</summary>
    private static int Text(byte* target, int at, string text)
    {
        foreach (char c in text)
        {
            target[at++] = c < 128 ? (byte)c : (byte)'?';
        }
        return at;
    }

    private static int Hex(byte* target, int at, ulong value)
    {
        int digits = 1;
        while (digits < 16 && value >> (digits * 4) != 0) digits++;
        for (int i = digits - 1; i >= 0; i--)
        {
            target[at++] = (byte)"0123456789ABCDEF"[(int)((value >> (i * 4)) & 0xF)];
        }
        return at;
    }

    private static int Decimal(byte* target, int at, ulong value)
    {
        int digits = 1;
        for (ulong rest = value / 10; rest != 0; rest /= 10) digits++;
        for (int i = digits - 1; i >= 0; i--)
        {
            target[at + i] = (byte)('0' + value % 10);
            value /= 10;
        }
        return at + digits;
    }

    private static char* ToNative(string text)
    {
        var buffer = (char*)NativeMemory.AllocZeroed((nuint)(text.Length + 1), sizeof(char));
        text.AsSpan().CopyTo(new Span<char>(buffer, text.Length));
        return buffer;
    }
}
