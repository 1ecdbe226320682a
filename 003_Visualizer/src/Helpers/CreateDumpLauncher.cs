/*
 * Holds the native pieces for launching the runtime's createdump tool. Request is a caller-held
 * block with launch state and the outcome it ends in: status, exit code and start error. The Win32
 * struct layouts and function pointers match what that launch fills. ToCommandLinePath makes a
 * dump path fit a command line that the tool sees in the active ANSI code page, and Describe turns
 * a finished request into a short status string.
 */
using System.Runtime.InteropServices;

namespace Visualizer.Helpers;

public static unsafe partial class CreateDumpLauncher {
    /// <summary>
    /// Callers address this block by pointer (Describe takes Request*). The private fields carry
    /// the launch state, and the public fields carry the result that Describe reads.
    /// </summary>
    public struct Request {
        char* commandLine;
        StartupInfo startupInfo;
        ProcessInformation processInformation;
        uint waitTimeoutMs;

        public int Status;
        public uint ExitCode;
        public uint StartError;

        internal void Initialize(char* nativeCommandLine, uint timeoutMs) {
            commandLine = nativeCommandLine;
            // CreateProcess reads cb first, so Size must equal the struct's own size before the
            // block is used.
            startupInfo.Size = sizeof(StartupInfo);
            waitTimeoutMs = timeoutMs;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    struct ProcessInformation {
        public nint Process;
        public nint Thread;
        public int ProcessId;
        public int ThreadId;
    }

    /// <summary>
    /// Sequential layout of STARTUPINFOW. Window[8] covers the eight consecutive DWORD fields from
    /// dwX through dwFillAttribute, which keeps ShowWindow and the handle fields at their native
    /// offsets.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct StartupInfo {
        public int Size;

        public nint Reserved;
        public nint Desktop;
        public nint Title;

        public fixed int Window[8];

        public short ShowWindow;
        public short Reserved2Size;

        public nint Reserved2;
        public nint StdInput;
        public nint StdOutput;
        public nint StdError;
    }

    /// <summary>
    /// Status values that Describe maps to text. Any other value is printed raw.
    /// </summary>
    public const int StatusOk = 0;
    public const int StatusExitCode = 1;
    public const int StatusStartFailed = 2;
    public const int StatusTimeout = 3;
    public const int StatusPathUnavailable = 4;

    public const string Unavailable = "unavailable";
    public const string UnavailablePath = "unavailable path";
    public static string? ExecutablePath { get; private set; }
    const string ExecutableName = "createdump.exe";
    const uint CreateNoWindow = 0x08000000;
    const uint WaitObject0 = 0;
    const uint CodePageAnsi = 0;
    const uint CodePageUtf8 = 65001;
    const uint NoBestFitChars = 0x00000400;
    static delegate* unmanaged[Stdcall]<char*, char*, nint, nint, int, uint, nint, char*, StartupInfo*, ProcessInformation*, int> createProcess;
    static delegate* unmanaged[Stdcall]<nint, uint, uint> waitForSingleObject;
    static delegate* unmanaged[Stdcall]<nint, uint*, int> getExitCodeProcess;
    static delegate* unmanaged[Stdcall]<nint, uint, int> terminateProcess;
    static delegate* unmanaged[Stdcall]<nint, int> closeHandle;
    static bool isResolved;

    [DllImport("kernel32.dll", ExactSpelling = true)]
    static extern uint GetACP();

    [DllImport("kernel32.dll", ExactSpelling = true)]
    static extern int WideCharToMultiByte(uint codePage, uint flags, char* source, int sourceLength, byte* target, int targetLength, nint defaultChar, int* usedDefaultChar);

    [DllImport("kernel32.dll", ExactSpelling = true, SetLastError = true, CharSet = CharSet.Unicode)]
    static extern uint GetShortPathNameW(string longPath, char[] shortPath, uint bufferLength);

    static unsafe string? ToCommandLinePath(string dumpPath, out string failure) {
        failure = null!;
        //createdump 不自行解 Unicode，命令行已被活动码页单向转码：路径只得预先归一为短路径
        if (IsAnsiRepresentable(dumpPath)) return dumpPath.Replace("%", "%%");
        string directory = Path.GetDirectoryName(dumpPath)!;
        // A first call with no buffer returns the needed length, including the terminator. Only
        // the directory is shortened because GetShortPathNameW needs an existing path, and the
        // dump file may not exist yet. A zero return is failure, and SetLastError makes the error
        // code readable.
        uint length = GetShortPathNameW(directory, null!, 0);
        if (length == 0) {
            failure = $"dump path is not representable in system code page {GetACP()}, short path failed with error {Marshal.GetLastPInvokeError()}";
            return null;
        }
        char[] buffer = new char[length];
        length = GetShortPathNameW(directory, buffer, length);
        // On success the second call returns the length without the terminator. A result equal to
        // or above the buffer size means the buffer is too small, so that result is treated as
        // failure too.
        if (length == 0 || length >= buffer.Length) {
            failure = $"dump path is not representable in system code page {GetACP()}, short path failed with error {Marshal.GetLastPInvokeError()}";
            return null;
        }
        string shortPath = Path.Combine(new string(buffer, 0, (int)length), Path.GetFileName(dumpPath));
        // The file name keeps its long form. A file name the code page can't encode therefore
        // still fails here, even after the directory has been shortened.
        if (IsAnsiRepresentable(shortPath)) return shortPath.Replace("%", "%%");
        failure = $"dump path is not representable in system code page {GetACP()}, neither is its short path";
        return null;
    }

    /// <summary>
    /// StartError is shown in hex, for example 0x5, while ExitCode stays decimal.
    /// </summary>
    public static string Describe(Request* request) => request->Status switch {
        StatusOk => "ok",
        StatusExitCode => $"failed exit {request->ExitCode}",
        StatusStartFailed => $"failed start 0x{request->StartError:X}",
        StatusTimeout => "timeout",
        StatusPathUnavailable => UnavailablePath,
        _ => $"failed status {request->Status}",
    };
}
