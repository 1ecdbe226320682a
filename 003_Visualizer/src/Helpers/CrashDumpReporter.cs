/*
 * Analyzes a native crash dump on a background thread and passes the resulting key/value report to
 * a caller-supplied sink, at most once per fully written dump. Start creates a below-normal
 * background thread that takes runLock and wraps Run between the probe's exclude and include
 * calls. Run checks the dump's status and skips a dump whose record file already holds the same
 * identity. Otherwise it analyzes the dump with the DAC that matches the running runtime, lays the
 * context over the report and tracks it. The record is written only after that. Any failure goes
 * to AppDiagnostics and never escapes.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Visualizer.Helpers;

public static class CrashDumpReporter {
    /// <summary>
    /// Serializes reporter threads, so only one analysis runs at a time and the record check and
    /// record write in Run never interleave between two runs.
    /// </summary>
    private static readonly object runLock = new();

    /// <summary>
    /// Suffix added to the dump path to name the record file, which stores the identity of the last
    /// reported full dump.
    /// </summary>
    public const string RecordExtension = ".reported";

    //唯一经 ExcludeCurrentThread 摘除占位解码的入口线程与 Run 成对包裹：崩溃若源头落在本线程，分析读取仍在生效的占位，其队址无从读出
    //write 取 onNativeFault 那一次标记的 WriteTicks：用退出时刻重判会把恢复前的转储误标为截断
    //track 由调用方注入：Reporter 持有自身异常的结构化去向，故不依赖 App、不碰 LifecycleGuard
    public static void Start(string dumpPath, string dumpWrite, uint? focusThreadId, CrashDumpAnalyzer.FaultPointers? pointers, Action<Dictionary<string, string>> track, IReadOnlyDictionary<string, string> context) {
        new Thread(() => {
            lock (runLock) {
                NativeFaultProbe.ExcludeCurrentThread();
                try {
                    Run(dumpPath, dumpWrite, focusThreadId, pointers, track, context);
                }
                finally {
                    NativeFaultProbe.IncludeCurrentThread();
                }
            }
        }) { IsBackground = true, Priority = ThreadPriority.BelowNormal, Name = "CrashDumpReporter" }.Start();
    }

    internal static void Run(string dumpPath, string dumpWrite, uint? focusThreadId, CrashDumpAnalyzer.FaultPointers? pointers, Action<Dictionary<string, string>> track, IReadOnlyDictionary<string, string> context) {
        try {
            var dump = new FileInfo(dumpPath);
            // A missing file counts as length 0, and only an "ok" status counts as full. A partial
            // dump is still analyzed and tracked, but it gets no identity and no record, so every
            // later run reports it again.
            var full = CrashDumpAnalyzer.DescribeDumpStatus(dumpWrite, dump.Exists ? dump.Length : 0) == "ok";
            var recordPath = dumpPath + RecordExtension;
            string? identity = full ? DescribeIdentity(dump) : null;
            if (full && IsReported(recordPath, identity)) return;
            //运行时与 DAC 须同一套件、同一版本号：DAC 不在则内存部分全缺，版本对不上则加载被 dbgeng 拒绝并 E_FAIL
            string runtimeDirectory = RuntimeEnvironment.GetRuntimeDirectory();
            FileVersionInfo runtime = FileVersionInfo.GetVersionInfo(Path.Combine(runtimeDirectory, "coreclr.dll"));
            Dictionary<string, string> report = CrashDumpAnalyzer.Analyze(dumpPath, dumpWrite, focusThreadId, pointers,
                Path.Combine(runtimeDirectory, "mscordaccore.dll"), new Version(runtime.FileMajorPart, runtime.FileMinorPart, runtime.FileBuildPart, runtime.FilePrivatePart));
            // Context entries overwrite analyzer keys with the same name.
            foreach (KeyValuePair<string, string> item in context) report[item.Key] = item.Value;
            track(report);
            //记录落盘前转储已定稿：有转储却无记录即“已报未解析”，登陆补报顺此重试
            if (full) File.WriteAllText(recordPath, identity!);
        }
        catch (Exception ex) {
            AppDiagnostics.Report("CrashDumpReporter", ex, "Run");
        }
    }

    //身份取生成时的 WriteTicks（转储一经下达即不变）与大小：闭口秒内复跑亦落在不同时点，而进程重启补报则身份不变
    internal static string DescribeIdentity(FileInfo dump) => $"{dump.LastWriteTimeUtc.Ticks}|{dump.Length}";

    internal static bool IsReported(string recordPath, string? identity) => File.Exists(recordPath) && File.ReadAllText(recordPath).Trim() == identity;
}
