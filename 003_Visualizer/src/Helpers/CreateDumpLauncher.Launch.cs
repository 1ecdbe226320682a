using System.Runtime.InteropServices;

namespace Visualizer.Helpers;

public static unsafe partial class CreateDumpLauncher {
    /// <summary>Wait for the createdump child before it is killed and the request marked timeout.</summary>
    public const uint DefaultTimeoutMs = 60_000;

    /// <summary>
    /// Same sequential layout as <see cref="Request"/>, whose launch fields are private to it; the
    /// launch code works on the block through this view.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct LaunchBlock {
        public char* CommandLine;
        public StartupInfo StartupInfo;
        public ProcessInformation ProcessInformation;
        public uint WaitTimeoutMs;
        public int Status;
        public uint ExitCode;
        public uint StartError;
    }

    /// <summary>
    /// Resolves the five kernel32 entry points and createdump.exe beside the running runtime.
    /// False off Windows or when the tool is not there.
    /// </summary>
    public static bool Resolve() {
        if (isResolved) return true;
        if (!OperatingSystem.IsWindows()) return false;
        try {
            string path = Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), ExecutableName);
            if (!File.Exists(path)) return false;
            nint kernel = NativeLibrary.Load("kernel32.dll");
            createProcess = (delegate* unmanaged[Stdcall]<char*, char*, nint, nint, int, uint, nint, char*, StartupInfo*, ProcessInformation*, int>)NativeLibrary.GetExport(kernel, "CreateProcessW");
            waitForSingleObject = (delegate* unmanaged[Stdcall]<nint, uint, uint>)NativeLibrary.GetExport(kernel, "WaitForSingleObject");
            getExitCodeProcess = (delegate* unmanaged[Stdcall]<nint, uint*, int>)NativeLibrary.GetExport(kernel, "GetExitCodeProcess");
            terminateProcess = (delegate* unmanaged[Stdcall]<nint, uint, int>)NativeLibrary.GetExport(kernel, "TerminateProcess");
            closeHandle = (delegate* unmanaged[Stdcall]<nint, int>)NativeLibrary.GetExport(kernel, "CloseHandle");
            ExecutablePath = path;
            isResolved = true;
        }
        catch (Exception ex) {
            AppDiagnostics.Report(nameof(CreateDumpLauncher), ex, "Resolve");
        }
        return isResolved;
    }

    /// <summary>
    /// True when the text survives the trip through the active ANSI code page unchanged (always
    /// so when that code page is UTF-8).
    /// </summary>
    static bool IsAnsiRepresentable(string text) {
        if (text.Length == 0 || GetACP() == CodePageUtf8) return true;
        int usedDefault = 0;
        fixed (char* source = text) {
            int length = WideCharToMultiByte(CodePageAnsi, NoBestFitChars, source, text.Length, null, 0, 0, &usedDefault);
            return length > 0 && usedDefault == 0;
        }
    }

    /// <summary>
    /// Builds a request that dumps this process into dumpPath, with the command line in native
    /// memory, so <see cref="Launch"/> allocates nothing. Null when createdump is unavailable; a
    /// path the tool could not receive gives a request that only reports
    /// <see cref="StatusPathUnavailable"/>. The block is never freed: callers keep it for the
    /// process lifetime.
    /// </summary>
    public static Request* Create(string dumpPath, uint timeoutMs = DefaultTimeoutMs) {
        if (!Resolve()) return null;
        var request = (Request*)NativeMemory.AllocZeroed((nuint)sizeof(Request));
        string? path = ToCommandLinePath(dumpPath, out string failure);
        if (path is null) {
            AppDiagnostics.Report(nameof(CreateDumpLauncher), new IOException(failure), "Create " + dumpPath);
            request->Initialize(null, timeoutMs);
            request->Status = StatusPathUnavailable;
            return request;
        }
        string commandLine = $"\"{ExecutablePath}\" --withheap -f \"{path}\" {Environment.ProcessId}";
        // CreateProcessW may write into the command line, so it gets its own terminated buffer.
        var buffer = (char*)NativeMemory.AllocZeroed((nuint)(commandLine.Length + 1), sizeof(char));
        commandLine.AsSpan().CopyTo(new Span<char>(buffer, commandLine.Length));
        request->Initialize(buffer, timeoutMs);
        return request;
    }

    /// <summary>
    /// Runs createdump and waits for it; the outcome is left in Status, ExitCode and StartError
    /// (see <see cref="Describe"/>). A child still running at the timeout is terminated.
    /// </summary>
    public static void Launch(Request* request) {
        var block = (LaunchBlock*)request;
        if (block->Status == StatusPathUnavailable) return;
        if (createProcess(null, block->CommandLine, 0, 0, 0, CreateNoWindow, 0, null, &block->StartupInfo, &block->ProcessInformation) == 0) {
            block->StartError = (uint)Marshal.GetLastSystemError();
            block->Status = StatusStartFailed;
            return;
        }
        if (waitForSingleObject(block->ProcessInformation.Process, block->WaitTimeoutMs) != WaitObject0) {
            terminateProcess(block->ProcessInformation.Process, 1);
            block->Status = StatusTimeout;
        }
        else {
            uint exitCode = 0;
            getExitCodeProcess(block->ProcessInformation.Process, &exitCode);
            block->ExitCode = exitCode;
            block->Status = exitCode == 0 ? StatusOk : StatusExitCode;
        }
        closeHandle(block->ProcessInformation.Thread);
        closeHandle(block->ProcessInformation.Process);
    }
}
