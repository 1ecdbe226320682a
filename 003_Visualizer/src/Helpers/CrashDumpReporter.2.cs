/*
 * Reports a crash dump at most once per dump identity. Start runs Run on a background,
 * below-normal-priority thread, holding a shared lock, with the thread excluded from
 * NativeFaultProbe until the run ends. Run checks that the dump is complete and skips it if its
 * record file already holds the current identity. Otherwise it analyzes the dump against the
 * running runtime's coreclr version and mscordaccore path, lays the caller's context over the
 * results and passes them to track. The record is written only after that, and any failure goes to
 * AppDiagnostics instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace Visualizer.Helpers;

public static class CrashDumpReporter
{
    public const string RecordExtension = ".reported";
    /// <summary>
    /// Held for the whole run, so runs started by overlapping Start calls execute one after
    /// another.
    /// </summary>
    private static readonly object runLock = new();

    public static void Start(string dumpPath, string dumpWrite, uint? focusThreadId, Action<Dictionary<string, string>> track, IReadOnlyDictionary<string, string> context)
    {
        new Thread(() =>
        {
            lock (runLock)
            {
                // Paired with IncludeCurrentThread in the finally block, so the exclusion is
                // undone even if Run throws.
                NativeFaultProbe.ExcludeCurrentThread();
                try
                {
                    Run(dumpPath, dumpWrite, focusThreadId, track, context);
                }
                finally
                {
                    NativeFaultProbe.IncludeCurrentThread();
                }
            }
        })
        {
            IsBackground = true,
            Priority = ThreadPriority.BelowNormal,
            Name = "CrashDumpReporter",
        }.Start();
    }

    internal static void Run(string dumpPath, string dumpWrite, uint? focusThreadId,
        Action<Dictionary<string, string>> track, IReadOnlyDictionary<string, string> context)
    {
        try
        {
            var info = new FileInfo(dumpPath);
            // A missing file counts as length 0. Only a dump rated "ok" gets an identity and a
            // record, so incomplete dumps are analyzed on every run.
            var complete = CrashDumpAnalyzer.DescribeDumpStatus(dumpWrite, info.Exists ? info.Length : 0) == "ok";
            var recordPath = dumpPath + RecordExtension;
            var identity = complete ? DescribeIdentity(info) : null;
            if (complete && IsReported(recordPath, identity)) return;

            var runtimeDir = RuntimeEnvironment.GetRuntimeDirectory();
            var coreClr = FileVersionInfo.GetVersionInfo(Path.Combine(runtimeDir, "coreclr.dll"));
            var coreClrVersion = new Version(coreClr.FileMajorPart, coreClr.FileMinorPart, coreClr.FileBuildPart, coreClr.FilePrivatePart);
            var values = CrashDumpAnalyzer.Analyze(dumpPath, dumpWrite, focusThreadId,
                Path.Combine(runtimeDir, "mscordaccore.dll"), coreClrVersion);
            // Context entries overwrite analysis values that have the same key.
            foreach (var item in context) values[item.Key] = item.Value;
            track(values);

            // Written only after track returns, so a dump whose analysis or tracking throws stays
            // unrecorded and is tried again next time.
            if (complete) File.WriteAllText(recordPath, identity!);
        }
        catch (Exception ex) { AppDiagnostics.Report(nameof(CrashDumpReporter), ex, nameof(Run)); }
    }

    /// <summary>
    /// Write ticks and length joined by a bar: ticks 100 and length 2048 give "100|2048". A
    /// rewritten dump gets a new identity and is reported again.
    /// </summary>
    internal static string DescribeIdentity(FileInfo dump) => $"{dump.LastWriteTimeUtc.Ticks}|{dump.Length}";
    internal static bool IsReported(string recordPath, string? identity) =>
        File.Exists(recordPath) && File.ReadAllText(recordPath).Trim() == identity;
}
