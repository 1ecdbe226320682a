/*
 * Sends application telemetry to Application Insights through one TelemetryClient built in the
 * constructor. That client stamps every item with a random per-instance session id, the OS
 * version, the app version, the device id (also used as the user id) and lowercased machine and
 * hardware ids. Each Track method packs its arguments into a string-keyed property dictionary and
 * sends one named event or exception. Several also add a ResourceUsageProbe snapshot through
 * AddResourceUsage, and several start a bounded flush that is not awaited. The app start time and
 * per-camera startup stages are kept as instance state so that exit and close-timeout events can
 * report durations and cameras still starting.
 */
using BelreLix.CaptureSession;
using BelreLix.ImageFlow.Diagnostics;
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.Channel;
using Microsoft.ApplicationInsights.Extensibility;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Visualizer.Trace;
using Windows.Security.Authorization.AppCapabilityAccess;
using WinAppTools;
using WinAppTools.Helper;

namespace Visualizer.Helpers
{
    public class InsightTracer
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        private readonly TelemetryClient azureClient;
        public string SessionId { get; private set; }

        // milestone
        private DateTime appStartTime = DateTime.Now;
        /// <summary>
        /// Camera startup stages keyed by visual index. SetCameraStartStage adds or updates entries
        /// and ClearCameraStartStage removes them, so anything still here when TrackExitApp runs is
        /// reported as pending.
        /// </summary>
        private readonly ConcurrentDictionary<int, CameraStartStage> cameraStartStages = new();
        internal InsightTracer(string deviceId, string version)
        {
            SessionId = Guid.NewGuid().ToString();

            // Both variables are set before the TelemetryConfiguration below is created. By their
            // names, they ask the SDK not to send its own statistics telemetry.
            Environment.SetEnvironmentVariable("APPLICATIONINSIGHTS_STATSBEAT_DISABLED", "true");
            Environment.SetEnvironmentVariable("APPLICATIONINSIGHTS_SDKSTATS_DISABLED", "true");

            KeyStone k = new KeyStone();
            TelemetryConfiguration config = TelemetryConfiguration.CreateDefault();
            // The connection string comes from KeyStone and decides where every event from this
            // client is sent.
            config.ConnectionString = k.GetConnectionString();

            azureClient = new TelemetryClient(config);
            // Context values set on the client are attached to every event and exception sent
            // through it.
            azureClient.Context.Session.Id = SessionId;
            azureClient.Context.Device.OperatingSystem = Environment.OSVersion.ToString();
            azureClient.Context.Component.Version = version;
            azureClient.Context.Device.Id = deviceId;
            // The device id is reused as the user id, so user-based counts in the telemetry group
            // by device.
            azureClient.Context.User.Id = deviceId;
            // Both ids are lowercased, so the same machine reports an identical string whatever
            // case the helper returns.
            azureClient.Context.GlobalProperties["MachineId"] = HardwareHelper.GetMachineGuid().ToLowerInvariant();
            azureClient.Context.GlobalProperties["HardwareId"] = HardwareHelper.GetSmbiosUuid().ToLowerInvariant();
        }
        public async Task FlushAsync()
        {
            // One 2.5-second token bounds both the SDK flush and the wait on it. If the channel
            // does not finish in time, the task ends with a cancellation exception instead of
            // hanging.
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(2.5));
            await azureClient.FlushAsync(cts.Token).WaitAsync(cts.Token);
        }

        /// <summary>
        /// Callers discard this task, so every failure, including the flush timeout, is swallowed
        /// here and never surfaces as an unobserved task exception.
        /// </summary>
        private async Task FlushWithoutAwaitingAsync()
        {
            try
            {
                await FlushAsync();
            }
            catch
            {
            }
        }

        public void TrackStartApp(bool isPackaged, string cpu, ulong memory, List<string> hdList, bool isFirstLaunchOfVersion,
            string prevExitPhase, string prevClosingStartedAt,
            string nativeFault, string nativeFaultState, string nativeFaultLog,
            string prevStartupStage, DateTime prevStartupStageAt)
        {
            // Resetting here makes later durations count from the start event rather than from
            // when the tracer was constructed.
            appStartTime = DateTime.Now;
            string processStartMs;
            try
            {
                using var currentProcess = System.Diagnostics.Process.GetCurrentProcess();
                // Milliseconds from OS process start to this call, rounded to a whole number; for
                // example, 1234.6 ms becomes "1235".
                processStartMs = $"{(appStartTime - currentProcess.StartTime).TotalMilliseconds:0}";
            }
            catch
            {
                // -1 marks that the process start time could not be read.
                processStartMs = "-1";
            }

            string cameraAccess;
            try
            {
                // Reports the AppCapabilityAccessStatus name, such as Allowed or DeniedByUser.
                cameraAccess = $"{AppCapability.Create("webcam").CheckAccess()}";
            }
            catch (Exception ex)
            {
                Logger.Warn(ex, "Query webcam capability access failed, report camera access as Unknown");
                cameraAccess = "Unknown";
            }

            var properties = new Dictionary<string, string>
            {
                ["IsPackaged"] = $"{isPackaged}",
                ["Cpu"] = cpu,
                ["ProcessArchitecture"] = $"{RuntimeInformation.ProcessArchitecture}",
                ["Memory"] = memory.ToString("N0"),
                ["HardDisk"] = string.Join(" || ", hdList),
                ["ProcessStartMs"] = processStartMs,
                ["IsFirstLaunchOfVersion"] = $"{isFirstLaunchOfVersion}",
                ["CameraAccess"] = cameraAccess,
            };
            // The previous-run and native-fault fields are optional and are added only when
            // non-empty, so the event never carries blank keys for them.
            if (!string.IsNullOrEmpty(prevExitPhase))
                properties["PrevExitPhase"] = prevExitPhase;
            if (!string.IsNullOrEmpty(prevClosingStartedAt))
                properties["PrevClosingStartedAt"] = prevClosingStartedAt;
            if (!string.IsNullOrEmpty(nativeFault))
                properties["NativeFault"] = nativeFault;
            if (!string.IsNullOrEmpty(nativeFaultState))
                properties["NativeFaultState"] = nativeFaultState;
            if (!string.IsNullOrEmpty(nativeFaultLog))
                properties["NativeFaultLog"] = nativeFaultLog;
            if (!string.IsNullOrEmpty(prevStartupStage))
                properties["PrevStartupStage"] = prevStartupStage;
            // default(DateTime) means no previous stage time was recorded; otherwise the
            // round-trip "o" format keeps full precision and the DateTimeKind.
            if (prevStartupStageAt != default)
                properties["PrevStartupStageAt"] = prevStartupStageAt.ToString("o");
            azureClient.TrackEvent("ApplicationStart", properties);
            // Starts a bounded flush without blocking startup; failures are ignored.
            _ = FlushWithoutAwaitingAsync();
        }

        /// <summary>
        /// Sends ApplicationStop with whole seconds of uptime and, for every camera whose start
        /// stage was set but never cleared, its model, stage and elapsed seconds. It does not
        /// flush.
        /// </summary>
        public void TrackExitApp()
        {
            var now = DateTime.Now;
            var properties = new Dictionary<string, string>
            {
                ["DurationSeconds"] = $"{now.Subtract(appStartTime).TotalSeconds:0}"
            };
            // Ordering by visual index keeps the three semicolon-joined lists aligned by position.
            // For example, two pending cameras give PendingCamera "A;B", PendingStage
            // "Open;Stream" and PendingSeconds "12;3".
            var pendingStages = cameraStartStages.OrderBy(p => p.Key).Select(p => p.Value).ToList();
            if (pendingStages.Count > 0)
            {
                properties["PendingCamera"] = string.Join(";", pendingStages.Select(p => p.CameraModel));
                properties["PendingStage"] = string.Join(";", pendingStages.Select(p => p.Stage));
                // StartTime is kept from the first stage reported for an index, so this value is
                // the total time that camera has spent starting, not the time in its current
                // stage.
                properties["PendingSeconds"] = string.Join(";", pendingStages.Select(p => $"{now.Subtract(p.StartTime).TotalSeconds:0}"));
            }
            azureClient.TrackEvent("ApplicationStop", properties);
        }
        public void TrackCloseTimeout(string phase, long elapsedMs, string startupStage)
        {
            var properties = new Dictionary<string, string>
            {
                ["Phase"] = phase,
                ["ElapsedMs"] = elapsedMs.ToString(),
                ["StartupStage"] = startupStage,
                ["DurationSeconds"] = $"{DateTime.Now.Subtract(appStartTime).TotalSeconds:0}"
            };
            // The resource snapshot is captured at the moment of the call, next to the uptime in
            // seconds.
            AddResourceUsage(properties, ResourceUsageProbe.Capture());
            azureClient.TrackEvent("CloseTimeout", properties);
        }
        public void TrackLoh(double lohMb, double fragMb, double fragRate, bool isForceGc)
        {
            // Each value is formatted to one decimal place using the current culture.
            azureClient.TrackEvent("LOH", new Dictionary<string, string>
            {
                ["LohMb"] = $"{lohMb:0.0}",
                ["FragMb"] = $"{fragMb:0.0}",
                ["FragRate"] = $"{fragRate:0.0}",
                ["IsForceGc"] = isForceGc.ToString()
            });
        }

        public void TrackUiStall(string stage, string source, long durationMs, long sinceStartMs,
            bool endedByClose, bool ongoing)
        {
            var properties = new Dictionary<string, string>
            {
                ["Stage"] = stage,
                ["Source"] = source,
                ["DurationMs"] = durationMs.ToString(),
                ["SinceStartMs"] = sinceStartMs.ToString(),
                ["EndedByClose"] = endedByClose ? "true" : "false",
                ["Ongoing"] = ongoing ? "true" : "false",
            };
            AddResourceUsage(properties, ResourceUsageProbe.Capture());
            azureClient.TrackEvent("UiStall", properties);
            _ = FlushWithoutAwaitingAsync();
        }

        public void TrackGpuDeviceLost(DeviceLossReport report)
        {
            // A null adapter becomes empty, and anything longer than 1000 characters is cut to its
            // first 1000.
            var adapter = report.Adapter ?? string.Empty;
            if (adapter.Length > 1000)
                adapter = adapter[..1000];

            var properties = new Dictionary<string, string>
            {
                ["Source"] = report.Source,
                ["HResult"] = $"0x{report.HResult:X8}",
                ["RemovedReason"] = $"0x{report.RemovedReason:X8}",
                ["RebuildAttempt"] = report.RebuildAttempt.ToString(),
                ["Outcome"] = report.Outcome.ToString(),
                ["RebuildMs"] = report.RebuildMs.ToString(),
                ["Adapter"] = adapter,
                ["RebuildHResult"] = $"0x{report.RebuildHResult:X8}",
                ["Instance"] = report.Instance,
            };
            AddResourceUsage(properties, ResourceUsageProbe.Capture());
            azureClient.TrackEvent("GpuDeviceLost", properties);
            _ = FlushWithoutAwaitingAsync();
        }

        /// <summary>
        /// Uses Add, so a key that is already present throws ArgumentException; callers pass
        /// dictionaries that do not yet hold these five keys.
        /// </summary>
        private static void AddResourceUsage(Dictionary<string, string> properties, ResourceUsageProbe.Snapshot usage)
        {
            properties.Add("CommitUsedMb", usage.CommitUsedMb.ToString());
            properties.Add("CommitLimitMb", usage.CommitLimitMb.ToString());
            properties.Add("ProcessPrivateMb", usage.ProcessPrivateMb.ToString());
            properties.Add("ProcessThreadCount", usage.ProcessThreadCount.ToString());
            properties.Add("ProcessHandleCount", usage.ProcessHandleCount.ToString());
        }

        /// <summary>
        /// The caller-info attributes fill memberName, filePath and lineNumber with the call site
        /// unless the caller passes them explicitly.
        /// </summary>
        public void TrackException(Exception ex, bool isTerminate = false, ResourceUsageProbe.Snapshot? resourceUsage = null,
            IReadOnlyDictionary<string, string> extraProperties = null,
            [CallerMemberName] string memberName = "",
            [CallerFilePath] string filePath = "",
            [CallerLineNumber] int lineNumber = 0)
        {
            var exProperties = new Dictionary<string, string>
            {
                { "MemberName", memberName },
                { "FilePath", filePath },
                { "LineNumber", lineNumber.ToString() },
                { "IsTerminate", isTerminate.ToString() }
            };
            if (resourceUsage != null)
                AddResourceUsage(exProperties, resourceUsage.Value);
            // Extras are applied last through the indexer, so a key matching a standard or
            // resource key replaces that value instead of throwing.
            if (extraProperties != null)
            {
                foreach (var (key, value) in extraProperties)
                    exProperties[key] = value;
            }
            azureClient.TrackException(ex, exProperties);
        }
        public void TrackSystemAppErrorEvent(EventLogEntry entry,
            string nativeFault = null, string nativeFaultState = null, string nativeFaultLog = null)
        {
            var exProperties = new Dictionary<string, string>
            {
                { "Time", entry.TimeGenerated.ToUniversalTime().ToString(CultureInfo.InvariantCulture) },
                { "Detail", entry.Message },
                { "Source", entry.Source },
                { "EventId", entry.InstanceId.ToString() }
            };
            if (!string.IsNullOrEmpty(nativeFault))
                exProperties.Add("NativeFault", nativeFault);
            if (!string.IsNullOrEmpty(nativeFaultState))
                exProperties.Add("NativeFaultState", nativeFaultState);
            if (!string.IsNullOrEmpty(nativeFaultLog))
                exProperties.Add("NativeFaultLog", nativeFaultLog);
            azureClient.TrackEvent("SysAppErrorEvent", exProperties);
        }
        public void TrackCrashDumpAnalysis(Dictionary<string, string> properties)
        {
            // The caller's dictionary is sent as given, followed by a flush that is not awaited.
            azureClient.TrackEvent("CrashDumpAnalysis", properties);
            _ = FlushWithoutAwaitingAsync();
        }
        public void TrackCamera(string cameraName, string firmware, string pid, int width, int height, int fps, long startMs, long setupMs)
        {
            azureClient.TrackEvent("ActiveCamera", new Dictionary<string, string>
            {
                { "CameraName", cameraName },
                { "Firmware", firmware },
                { "PID", pid },
                { "Width", width.ToString() },
                { "Height", height.ToString() },
                { "Fps", fps.ToString() },
                { "StartMs", startMs.ToString() },
                { "SetupMs", setupMs.ToString() }
            });
            _ = FlushWithoutAwaitingAsync();
        }
        /// <summary>
        /// When decodeInfo is null, the decode fields are sent as empty strings and WorkerCount as
        /// "-1".
        /// </summary>
        public void TrackFirstFrame(string cameraName, int width, int height, int fps, long firstFrameMs, DecodeInfo decodeInfo)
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
        public void TrackFirstFrameRetry(string outcome, long retryToFirstFrameMs, string cameraName, int width, int height, int fps, string firstStreamError, string retryStreamError)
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
            // Writes a marker such as "Cv1:Opening ModelX" through StartupMarker, leaving out the
            // model when it is blank.
            StartupMarker.Write(string.IsNullOrWhiteSpace(cameraModel)
                ? $"Cv{visualIndex}:{stage}"
                : $"Cv{visualIndex}:{stage} {cameraModel}");
            // A new index records the current time; an existing one keeps its original StartTime
            // and only replaces the model and stage.
            cameraStartStages.AddOrUpdate(
                visualIndex,
                _ => new CameraStartStage(cameraModel, stage, DateTime.Now),
                (_, old) => old with { CameraModel = cameraModel, Stage = stage });
        }
        /// <summary>
        /// Removing an index that is not present does nothing.
        /// </summary>
        public void ClearCameraStartStage(int visualIndex) => cameraStartStages.TryRemove(visualIndex, out _);
        public void TrackWidget(string widgetMode)
        {
            azureClient.TrackEvent("ActiveWidget", new Dictionary<string, string>
            {
                { "Mode", widgetMode }
            });
        }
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
            // Null properties send the event with no custom properties, only the client's context.
            azureClient.TrackEvent("ActiveMirrorWindow", null);
        }

        private sealed record CameraStartStage(string CameraModel, string Stage, DateTime StartTime);
    }
}
