/*
 * Sends application telemetry through one Application Insights TelemetryClient, which the
 * constructor configures with session, device, version and machine identifiers that accompany
 * every item. Each Track method turns its arguments into a string dictionary and records a named
 * event or exception. The start, GPU-loss, camera, retry and crash-dump events also launch a flush
 * that is never awaited and whose failures are dropped. Shared state is the start time, reset by
 * TrackStartApp and used for durations, and a concurrent map of camera start stages.
 * SetCameraStartStage and ClearCameraStartStage maintain that map, and TrackExitApp reports what
 * is left in it as pending.
 */
using System.Collections.Concurrent;
using System.Diagnostics;
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.DataContracts;
using Microsoft.ApplicationInsights.Extensibility;
using Visualizer.Trace;

namespace Visualizer.Helpers;

public class InsightTracer
{
    private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
    private readonly TelemetryClient azureClient;
    public string SessionId { get; private set; }
    /// <summary>
    /// Set at construction and reset by TrackStartApp; DurationSeconds in the exit and
    /// close-timeout events counts from here.
    /// </summary>
    private DateTime appStartTime = DateTime.Now;

    /// <summary>
    /// Keyed by visual index. Entries stay until ClearCameraStartStage removes them, and whatever
    /// remains at exit is reported as pending.
    /// </summary>
    private readonly ConcurrentDictionary<int, CameraStartStage> cameraStartStages = new();

    internal InsightTracer(string deviceId, string version)
    {
        // A fresh GUID per instance, so every tracer reports its own session.
        SessionId = Guid.NewGuid().ToString();

        // 关闭 SDK 自带的匿名统计请求。
        Environment.SetEnvironmentVariable("APPLICATIONINSIGHTS_STATSBEAT_DISABLED", "true");
        // Both variables are set before the configuration below is created.
        Environment.SetEnvironmentVariable("APPLICATIONINSIGHTS_SDKSTATS_DISABLED", "true");

        var keyStone = new KeyStone();
        var configuration = TelemetryConfiguration.CreateDefault();
        configuration.ConnectionString = keyStone.GetConnectionString();
        azureClient = new TelemetryClient(configuration);

        azureClient.Context.Session.Id = SessionId;
        azureClient.Context.Device.OperatingSystem = Environment.OSVersion.ToString();
        azureClient.Context.Component.Version = version;
        azureClient.Context.Device.Id = deviceId;
        // Device and user ids are both the device id; these context values travel with every item
        // this client sends.
        azureClient.Context.User.Id = deviceId;

        // MachineId / HardwareId 是 Windows 自己的稳定标识：
        // - MachineId 面向机器级注册表身份；
        // - HardwareId 来自主板 SMBIOS。
        azureClient.Context.GlobalProperties["MachineId"] =
            WinAppTools.Helper.HardwareHelper.GetMachineGuid().ToLowerInvariant();
        // Global properties also go on every item; both ids are lowercased so the same machine
        // always reports one spelling.
        azureClient.Context.GlobalProperties["HardwareId"] =
            WinAppTools.Helper.HardwareHelper.GetSmbiosUuid().ToLowerInvariant();
    }

    public async Task FlushAsync()
    {
        // The one token bounds both the flush and the wait, so after 2.5 seconds the await ends
        // with an OperationCanceledException even if the flush is still running.
        using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(2.5));
        await azureClient.FlushAsync(cts.Token).WaitAsync(cts.Token);
    }

    private async Task FlushWithoutAwaitingAsync()
    {
        // Callers discard this task with _ =, so tracking returns at once; every failure here, the
        // timeout included, is swallowed.
        try { await FlushAsync(); }
        catch { /* Telemetry must never affect camera/UI behavior. */ }
    }

    public void TrackStartApp(bool isPackaged, string cpu, ulong memory, List<string> hdList
        , bool isFirstLaunchOfVersion, string? prevExitPhase, string? prevClosingStartedAt
        , string? nativeFault, string? nativeFaultState, string? nativeFaultLog
        , string? prevStartupStage, DateTime prevStartupStageAt)
    {
        // Restarting the clock here makes later durations count from the start event rather than
        // from construction.
        appStartTime = DateTime.Now;
        // 从进程启动到此处的耗时。
        string processStartMs;
        try
        {
            using var currentProcess = Process.GetCurrentProcess();
            // Both times are local; the 0 format rounds to whole milliseconds, so 1234.6 becomes
            // 1235.
            processStartMs = $"{(appStartTime - currentProcess.StartTime).TotalMilliseconds:0}";
        }
        catch
        {
            // -1 marks a process start time that couldn't be read.
            processStartMs = "-1";
        }
        string cameraAccess;
        try
        {
            // The capability check's status is reported by its enum name.
            cameraAccess = $"{Windows.Security.Authorization.AppCapabilityAccess.AppCapability.Create("webcam").CheckAccess()}";
        }
        catch (Exception ex)
        {
            // Capability lookup is launch diagnostics only; keep startup telemetry alive.
            Logger.Warn(ex, "Query webcam capability access failed, report camera access as Unknown");
            cameraAccess = "Unknown";
        }
        // Memory uses N0 and so carries the current culture's group separators; 8589934592 becomes
        // 8,589,934,592 in en-US. Disk entries are joined with " || ".
        var properties = new Dictionary<string, string>
        {
            { "IsPackaged", $"{isPackaged}" },
            { "Cpu", cpu },
            { "ProcessArchitecture", $"{System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture}" },
            { "Memory", memory.ToString("N0") },
            { "HardDisk", string.Join(" || ", hdList) },
            { "ProcessStartMs", processStartMs },
            { "IsFirstLaunchOfVersion", $"{isFirstLaunchOfVersion}" },
            { "CameraAccess", cameraAccess }
        };
        // Optional values are added only when non-empty, so unused ones never appear as blank
        // properties.
        if (!string.IsNullOrEmpty(prevExitPhase)) properties.Add("PrevExitPhase", prevExitPhase);
        if (!string.IsNullOrEmpty(prevClosingStartedAt)) properties.Add("PrevClosingStartedAt", prevClosingStartedAt);
        if (!string.IsNullOrEmpty(nativeFault)) properties.Add("NativeFault", nativeFault);
        if (!string.IsNullOrEmpty(nativeFaultState)) properties.Add("NativeFaultState", nativeFaultState);
        if (!string.IsNullOrEmpty(nativeFaultLog)) properties.Add("NativeFaultLog", nativeFaultLog);
        if (!string.IsNullOrEmpty(prevStartupStage)) properties.Add("PrevStartupStage", prevStartupStage);
        // default means no stage time was given; "o" writes a round-trip ISO 8601 timestamp.
        if (prevStartupStageAt != default) properties.Add("PrevStartupStageAt", prevStartupStageAt.ToString("o"));
        azureClient.TrackEvent("ApplicationStart", properties);
        _ = FlushWithoutAwaitingAsync();
    }

    public void TrackExitApp()
    {
        var now = DateTime.Now;
        var seconds = now.Subtract(appStartTime).TotalSeconds;
        var properties = new Dictionary<string, string>
        {
            { "DurationSeconds", $"{seconds:0}" },
        };
        // Sorting by visual index keeps the three joined lists aligned. With cameras 0 and 1
        // pending, PendingCamera "A;B" pairs position by position with PendingStage "Open;Stream"
        // and PendingSeconds "12;3".
        var pending = cameraStartStages.OrderBy(p => p.Key).Select(p => p.Value).ToList();
        if (pending.Count > 0)
        {
            properties.Add("PendingCamera", string.Join(";", pending.Select(p => p.CameraModel)));
            properties.Add("PendingStage", string.Join(";", pending.Select(p => p.Stage)));
            // StartTime is kept from the camera's first stage, so this counts from when its
            // startup began, not from its latest stage.
            properties.Add("PendingSeconds", string.Join(";", pending.Select(p => $"{now.Subtract(p.StartTime).TotalSeconds:0}")));
        }

        azureClient.TrackEvent("ApplicationStop", properties);
    }

    public void TrackCloseTimeout(string phase, long elapsedMs, string startupStage)
    {
        var properties = new Dictionary<string, string>
        {
            { "Phase", phase },
            { "ElapsedMs", elapsedMs.ToString() },
            { "StartupStage", startupStage }
        };
        properties["DurationSeconds"] = $"{DateTime.Now.Subtract(appStartTime).TotalSeconds:0}";
        // Resource figures are captured at the moment the timeout is reported.
        AddResourceUsage(properties, ResourceUsageProbe.Capture());
        azureClient.TrackEvent("CloseTimeout", properties);
    }

    public void TrackLoh(double lohMb, double fragMb, double fragRate, bool isForceGc)
    {
        azureClient.TrackEvent("LOH", new Dictionary<string, string>
        {
            { "LohMb", $"{lohMb:0.0}" },
            { "FragMb", $"{fragMb:0.0}" },
            { "FragRate", $"{fragRate:0.0}" },
            { "IsForceGc", isForceGc.ToString() }
        });
    }

    // GPU 设备丢失事件。
    public void TrackGpuDeviceLost(BelreLix.ImageFlow.Diagnostics.DeviceLossReport report)
    {
        // A null adapter is sent as an empty string, so the length check below works.
        var adapter = report.Adapter ?? string.Empty;
        if (adapter.Length > 1000) adapter = adapter.Substring(0, 1000); // 限制字段长度
        var properties = new Dictionary<string, string>
        {
            { "Source", report.Source },
            { "HResult", $"0x{report.HResult:X8}" },
            { "RemovedReason", $"0x{report.RemovedReason:X8}" },
            { "RebuildAttempt", report.RebuildAttempt.ToString() },
            { "Outcome", report.Outcome.ToString() },
            { "RebuildMs", report.RebuildMs.ToString() },
            { "Adapter", adapter },
            { "RebuildHResult", $"0x{report.RebuildHResult:X8}" },
            { "Instance", report.Instance }
        };
        AddResourceUsage(properties, ResourceUsageProbe.Capture());
        azureClient.TrackEvent("GpuDeviceLost", properties);
        _ = FlushWithoutAwaitingAsync();
    }

    /// <summary>
    /// Uses Add, which throws on a duplicate key, so call it only on a dictionary that lacks these
    /// five keys.
    /// </summary>
    private static void AddResourceUsage(Dictionary<string, string> properties, ResourceUsageProbe.Snapshot usage)
    {
        properties.Add("CommitUsedMb", usage.CommitUsedMb.ToString());
        properties.Add("CommitLimitMb", usage.CommitLimitMb.ToString());
        properties.Add("ProcessPrivateMb", usage.ProcessPrivateMb.ToString());
        properties.Add("ProcessThreadCount", usage.ProcessThreadCount.ToString());
        properties.Add("ProcessHandleCount", usage.ProcessHandleCount.ToString());
    }

    public void TrackException(Exception ex, bool isTerminate = false
        , ResourceUsageProbe.Snapshot? resourceUsage = default
        , IReadOnlyDictionary<string, string>? extraProperties = default
        , [System.Runtime.CompilerServices.CallerMemberName] string memberName = ""
        , [System.Runtime.CompilerServices.CallerFilePath] string filePath = ""
        , [System.Runtime.CompilerServices.CallerLineNumber] int lineNumber = 0)
    {
        // The caller-info parameters are filled at each call site, so the exception shows where
        // TrackException was called from.
        var properties = new Dictionary<string, string>()
        {
            { "MemberName", memberName },
            { "FilePath", filePath },
            { "LineNumber", lineNumber.ToString() },
            { "IsTerminate", isTerminate.ToString() },
        };
        
        // 只有调用方提供了资源快照时才补全资源字段。
        if (resourceUsage is { } usage)
        {
            // Runs before the extras are merged, so Add meets only the four fixed keys and cannot
            // collide.
            AddResourceUsage(properties, usage);
        }
        // 调用方附加的字段会覆盖同名字段。
        if (extraProperties != null)
        {
            // The indexer replaces instead of throwing, so an extra key may overwrite caller info
            // or resource fields added above.
            foreach (var (key, value) in extraProperties) properties[key] = value;
        }
        azureClient.TrackException(ex, properties);
    }

    public void TrackSystemAppErrorEvent(EventLogEntry entry, string? nativeFault = null, string? nativeFaultState = null, string? nativeFaultLog = null)
    {
        var properties = new Dictionary<string, string>
        {
            { "Time", entry.TimeGenerated.ToUniversalTime().ToString(System.Globalization.CultureInfo.InvariantCulture) },
            { "Detail", entry.Message },
            { "Source", entry.Source },
            { "EventId", entry.InstanceId.ToString() }
        };
        if (!string.IsNullOrEmpty(nativeFault)) properties.Add("NativeFault", nativeFault);
        if (!string.IsNullOrEmpty(nativeFaultState)) properties.Add("NativeFaultState", nativeFaultState);
        if (!string.IsNullOrEmpty(nativeFaultLog)) properties.Add("NativeFaultLog", nativeFaultLog);
        azureClient.TrackEvent("SysAppErrorEvent", properties);
    }

    public void TrackCrashDumpAnalysis(Dictionary<string, string> properties)
    {
        // The caller's dictionary is sent as given, and the event is flushed at once.
        azureClient.TrackEvent("CrashDumpAnalysis", properties);
        _ = FlushWithoutAwaitingAsync();
    }

    public void TrackCamera(string cameraName, string firmware, string pid, int width, int height, int fps
        , long startMs, long setupMs)
    {
        azureClient.TrackEvent("ActiveCamera", new Dictionary<string, string>
        {
            { "CameraName", cameraName },
            { "Firmware", firmware },
            { "PID", pid },
            { "Width", width.ToString() },
            { "Height", height.ToString() },
            { "Fps", fps.ToString() },
            { "StartMs", startMs.ToString() }
            ,{ "SetupMs", setupMs.ToString() }
        });
        _ = FlushWithoutAwaitingAsync();
    }

    public void TrackFirstFrame(string cameraName, int width, int height, int fps
        , long firstFrameMs, BelreLix.CaptureSession.DecodeInfo? decodeInfo)
    {
        azureClient.TrackEvent("FirstFrame", new Dictionary<string, string>
        {
            { "CameraName", cameraName },
            { "Width", width.ToString() },
            { "Height", height.ToString() },
            { "Fps", fps.ToString() },
            { "FirstFrameMs", firstFrameMs.ToString() },
            { "InputFormat", decodeInfo?.InputFormat ?? string.Empty },
            { "Decoder", decodeInfo?.Decoder ?? string.Empty },
            { "WorkerCount", (decodeInfo?.WorkerCount ?? -1).ToString() },
            { "Device", decodeInfo?.Device ?? string.Empty },
            { "Reason", decodeInfo?.Reason ?? string.Empty }
        });
    }

    public void TrackFirstFrameRetry(string outcome, long retryToFirstFrameMs, string cameraName
        , int width, int height, int fps, string firstStreamError, string retryStreamError)
    {
        azureClient.TrackEvent("FirstFrameRetry", new Dictionary<string, string>
        {
            { "Outcome", outcome },
            { "RetryToFirstFrameMs", retryToFirstFrameMs.ToString() },
            { "CameraName", cameraName },
            { "Width", width.ToString() },
            { "Height", height.ToString() },
            { "Fps", fps.ToString() },
            { "FirstStreamError", firstStreamError },
            { "RetryStreamError", retryStreamError }
        });
        _ = FlushWithoutAwaitingAsync();
    }

    public void SetCameraStartStage(int visualIndex, string cameraModel, string stage)
    {
        // For index 0, stage Open and model X this writes "Cv0:Open X"; a blank model leaves just
        // "Cv0:Open".
        StartupMarker.Write(string.IsNullOrWhiteSpace(cameraModel)
            ? $"Cv{visualIndex}:{stage}"
            : $"Cv{visualIndex}:{stage} {cameraModel}");
        // A new entry records the current time; an update replaces model and stage, but with keeps
        // the original StartTime.
        cameraStartStages.AddOrUpdate(visualIndex, _ => new CameraStartStage(cameraModel, stage, DateTime.Now), (_, old) => old with { CameraModel = cameraModel, Stage = stage });
    }
    public void ClearCameraStartStage(int visualIndex)
    {
        // Removing an index that isn't present is a no-op.
        cameraStartStages.TryRemove(visualIndex, out _);
    }
    public void TrackWidget(string widgetMode)
    {
        azureClient.TrackEvent("ActiveWidget", new Dictionary<string, string>
        {
            { "Mode", widgetMode }
        });
    }

    /// <summary>
    /// SubTool defaults to an empty string, so the key is always present.
    /// </summary>
    public void TrackGlobalTool(string toolName, string subTool = "")
    {
        azureClient.TrackEvent("ActiveGlobalTools", new Dictionary<string, string>
        {
            { "Tool", toolName },
            { "SubTool", subTool }
        });
    }

    public void TrackLayout(string layout)
    {
        azureClient.TrackEvent("ActiveLayout", new Dictionary<string, string>
        {
            { "Layout", layout }
        });
    }

    public void TrackMirrorWindow()
    {
        // Sent with no properties, so only the event name and the client context go out.
        azureClient.TrackEvent("ActiveMirrorWindow", null);
    }

    /// <summary>
    /// A record, so that with can copy an entry while changing some of its values.
    /// </summary>
    private sealed record CameraStartStage(string CameraModel, string Stage, DateTime StartTime);
}
