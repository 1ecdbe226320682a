/*
 * Checks how crash dump reports are built: DescribeDumpStatus maps a write outcome and a file size
 * to a status, Analyze assembles a key/value report even when the dump is absent or cannot be
 * parsed, and CrashDumpReporter skips a dump whose record file already matches its identity. Each
 * test that makes a dump writes it to a fresh temp path and deletes it in finally.
 */
using Visualizer.Helpers;

namespace Visualizer.Tests.App;

public class CrashDumpTests
{
    /// <summary>
    /// In these cases an "ok" write of 4096 bytes is ok, while an "ok" write of only 8 bytes is
    /// Incomplete, a timeout is Incomplete, and a failed write gives WriteFailed.
    /// </summary>
    [Theory]
    [InlineData("ok", 4096, "ok")]
    [InlineData("ok", 8, "Incomplete")]
    [InlineData("timeout", 4096, "Incomplete")]
    [InlineData("failed exit 3", 4096, "WriteFailed")]
    public void DumpStatus_FollowsWriteOutcomeAndSize(string write, long length, string status)
    {
        Assert.Equal(status, CrashDumpAnalyzer.DescribeDumpStatus(write, length));
    }

    [Fact]
    public void Analyze_WithoutDump_ReportsStatusOnly()
    {
        // A fresh GUID path has no file behind it, so the report holds only the passed size text
        // and a status, with no minidump parsing.
        var report = CrashDumpAnalyzer.Analyze(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dmp"), "ok", null, null, "none", new Version(1, 0));

        Assert.Equal("none", report["DumpSize"]);
        Assert.Equal("Incomplete", report["DumpStatus"]);
        Assert.False(report.ContainsKey("MinidumpError"));
        Assert.True(report.ContainsKey("AnalyzeMs"));
    }

    [Fact]
    public void Analyze_DamagedDump_KeepsAPartialReport()
    {
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dmp");
        // A 4096-byte file is large enough to count as ok but holds no minidump content.
        File.WriteAllBytes(path, new byte[4096]);
        try
        {
            // The DAC path names a file that does not exist, so managed analysis records
            // NoLocalDac and the rest of the report is still filled in.
            var report = CrashDumpAnalyzer.Analyze(path, "ok", 7, null, Path.Combine(Path.GetTempPath(), "missing-dac.dll"), new Version(1, 0));

            Assert.Equal("ok", report["DumpStatus"]);
            Assert.Equal("4096", report["DumpSize"]);
            Assert.True(report.ContainsKey("MinidumpError"));
            Assert.Equal("NoLocalDac", report["ManagedStatus"]);
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Fact]
    public void Reporter_SkipsADumpAlreadyReported()
    {
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dmp");
        File.WriteAllBytes(path, new byte[4096]);
        try
        {
            // Writing a record beside the dump with the dump's current identity marks it as
            // already reported.
            File.WriteAllText(path + CrashDumpReporter.RecordExtension, CrashDumpReporter.DescribeIdentity(new FileInfo(path)));
            var tracked = 0;

            // The callback counts what would be sent; with a matching record, Run must never call
            // it.
            CrashDumpReporter.Run(path, "ok", null, null, _ => tracked++, new Dictionary<string, string>());

            Assert.Equal(0, tracked);
            Assert.True(CrashDumpReporter.IsReported(path + CrashDumpReporter.RecordExtension, CrashDumpReporter.DescribeIdentity(new FileInfo(path))));
            // Appending changes the file, so its described identity no longer matches the stored
            // record and the dump counts as unreported again.
            File.AppendAllText(path, "more");
            Assert.False(CrashDumpReporter.IsReported(path + CrashDumpReporter.RecordExtension, CrashDumpReporter.DescribeIdentity(new FileInfo(path))));
        }
        finally
        {
            File.Delete(path);
            File.Delete(path + CrashDumpReporter.RecordExtension);
        }
    }

    [Fact]
    public void Truncate_KeepsExactlyTheLimit()
    {
        // 10000 characters are cut to exactly MaxPropertyLength, counting the suffix, and the
        // suffix carries the original length.
        var value = CrashDumpAnalyzer.Truncate(new string('a', 10000));
        Assert.Equal(CrashDumpAnalyzer.MaxPropertyLength, value.Length);
        Assert.EndsWith("...[truncated 10000]", value);
    }
}
