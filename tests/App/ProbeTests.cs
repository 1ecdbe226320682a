/*
 * Checks two diagnostics probes. ResourceUsageProbe reads process and system counts on Windows; on
 * other platforms it stays unprepared and raises an error. NativeFaultLogTarget is wired up by the
 * shipped NLog.config, so logged lines reach the fault record log.
 */
using NLog;
using NLog.Config;
using Visualizer.Helpers;

namespace Visualizer.Tests.App;

[Collection("AppState")]
public class ProbeTests
{
    [Fact]
    public void ResourceSnapshot_ReadsKernel32OrDegradesAndReports()
    {
        var errors = new List<AppError>();
        Action<AppError> onError = errors.Add;
        // The handler is removed in finally because ErrorOccurred is static and would otherwise
        // keep collecting errors from later tests.
        AppDiagnostics.ErrorOccurred += onError;
        try
        {
            ResourceUsageProbe.Prepare();
            var snapshot = ResourceUsageProbe.Capture();

            if (OperatingSystem.IsWindows())
            {
                Assert.True(ResourceUsageProbe.IsPrepared);
                Assert.True(snapshot.ProcessThreadCount > 0 && snapshot.ProcessHandleCount > 0 && snapshot.CommitLimitMb > 0);
            }
            else
            {
                // Off Windows, Prepare cannot use kernel32, so Capture returns a default snapshot
                // and the failure is raised with Prepare as its context.
                Assert.False(ResourceUsageProbe.IsPrepared);
                Assert.Equal(default, snapshot);
                Assert.Contains(errors, e => e.Source == nameof(ResourceUsageProbe) && e.Context == "Prepare");
            }
        }
        finally
        {
            AppDiagnostics.ErrorOccurred -= onError;
        }
    }

    [Fact]
    public void NativeFaultLogTarget_FromShippedConfig_FeedsTheFaultRecordLog()
    {
        _ = UserFolders.Root;
        using var factory = new LogFactory();
        // Registering the assembly lets the config resolve the custom nativeFault target by its
        // type name.
        factory.Setup().SetupExtensions(e => e.RegisterAssembly(typeof(NativeFaultLogTarget).Assembly));
        factory.Configuration = new XmlLoggingConfiguration(Path.Combine(AppContext.BaseDirectory, "NLog.config"), factory);
        Assert.IsType<NativeFaultLogTarget>(factory.Configuration.FindTargetByName("nativeFault"));
        // A unique text proves that the line read back came from this write.
        var marker = "render step " + Guid.NewGuid().ToString("N");

        factory.GetLogger("Visualizer.Test").Info(marker);
        // Flushing pushes the logged line through the target before ReadLog is checked.
        factory.Flush();

        Assert.Contains(marker, NativeFaultProbe.ReadLog());
    }
}
