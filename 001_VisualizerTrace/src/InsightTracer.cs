/*
 * Records app usage, hardware and error telemetry through one Application Insights client built in
 * the constructor, whose session, device, user and version context is attached to every later
 * item. Public Track methods each send one event or exception, with property names drawn from
 * StaticString. Start and exit events share openAppTime to measure session length. FlushAsync
 * pushes buffered items out, so call it after the final Track call, such as TrackExitApp.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using A;
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.Channel;
using Microsoft.ApplicationInsights.Extensibility;
using q;

namespace Visualizer.Trace;

public class InsightTracer
{
    private string sessionId;
    private readonly TelemetryClient telemetryClient;
    /// <summary>
    /// Set at construction and reset by TrackStartApp, so exit duration counts from the start event
    /// when it was sent, otherwise from construction.
    /// </summary>
    private DateTime openAppTime = DateTime.Now;

    public string SessionId
    {
        get => sessionId;
        private set => sessionId = value;
    }

    internal InsightTracer(string uuid, string appVersion)
    {
        // A fresh GUID per instance makes each tracer its own session, while uuid ties sessions to
        // the same device and user.
        SessionId = Guid.NewGuid().ToString();
        EnvSource envSource = new EnvSource();
        var config = TelemetryConfiguration.CreateDefault();

        config.ConnectionString = envSource.AI();
        // Keeps the channel buffering items and sending them in batches instead of transmitting
        // each one immediately.
        config.TelemetryChannel.DeveloperMode = false;
        telemetryClient = new TelemetryClient(config);
        telemetryClient.Context.Session.Id = SessionId;
        telemetryClient.Context.Device.OperatingSystem = Environment.OSVersion.ToString();
        telemetryClient.Context.Component.Version = appVersion;
        telemetryClient.Context.Device.Id = uuid;
        telemetryClient.Context.User.Id = uuid;
    }

    /// <summary>
    /// Buffered telemetry may otherwise be lost at shutdown; cancelling the token gives up on the
    /// flush rather than blocking exit.
    /// </summary>
    public async Task FlushAsync()
    {
        using var cancellationTokenSource = new CancellationTokenSource(TimeSpan.FromSeconds(2.5));//The max waiting time for net connection
        await telemetryClient.FlushAsync(cancellationTokenSource.Token);
    }

    public void TrackStartApp(bool isPackaged, string cpu, ulong memory, List<string> hdList)
    {
        // Restarts the duration clock so time before startup reporting is not counted.
        openAppTime = DateTime.Now;
        telemetryClient.TrackEvent(StaticString.start_app(), new Dictionary<string, string>
        {
            { StaticString.is_packaged(), $"{isPackaged}" },
            { StaticString.cpu(), cpu },
            { StaticString.memory(), memory.ToString(StaticString.memoryFormatD()) },
            { StaticString.hd(), string.Join(StaticString.hdSeparator(), hdList) },
        });
    }

    public void TrackExitApp()
    {
        // Example: start reported at 10:00:00 and exit at 10:05:30 gives 330 seconds, formatted
        // with StaticString.dFormat().
        telemetryClient.TrackEvent(StaticString.exit_app(), new Dictionary<string, string>
        {
            { StaticString.length(), $"{DateTime.Now.Subtract(openAppTime).TotalSeconds.ToString(StaticString.dFormat())}" },
        });
    }

    public void TrackException(Exception ex, bool isTerminate = false, [CallerMemberName] string memberName = "", [CallerFilePath] string filePath = "",
        [CallerLineNumber] int lineNumber = 0)
    {
        // Caller attributes let C# fill in the calling member, source path and line unless passed
        // explicitly, so callers usually supply only ex and isTerminate.
        telemetryClient.TrackException(ex, new Dictionary<string, string>
        {
            { StaticString.member(), memberName },
            { StaticString.file(), filePath },
            { StaticString.line(), lineNumber.ToString() },
            { StaticString.terminate(), isTerminate.ToString() },
        });
    }

    /**
     * https://learn.microsoft.com/en-us/windows/win32/eventlog/eventlog-events
     */
    public void TrackSystemAppErrorEvent(EventLogEntry entry)
    {
        // The generation time is converted to UTC and formatted with the invariant culture so
        // values compare across time zones and user locales.
        telemetryClient.TrackEvent(StaticString.app_error(), new Dictionary<string, string>
        {
            { StaticString.time(), entry.TimeGenerated.ToUniversalTime().ToString(System.Globalization.CultureInfo.InvariantCulture) },
            { StaticString.message(), entry.Message },
        });
    }
    
    public void TrackCamera(string cameraName, string firmware, string pid, int width, int height, int fps)
    {
        telemetryClient.TrackEvent(StaticString.camera(), new Dictionary<string, string>
        {
            { StaticString.camera_name(),  cameraName},
            { StaticString.firmware(), firmware},
            { StaticString.pid(), pid},
            { StaticString.width(), width.ToString()},
            { StaticString.height(), height.ToString()},
            { StaticString.fps(), fps.ToString()},
        });
    }
    
    public void TrackWidget(string widgetMode)
    {
        telemetryClient.TrackEvent(StaticString.widget(), new Dictionary<string, string>
        {
            { StaticString.mode(), widgetMode}
        });
    }

    public void TrackGlobalTool(string toolName, string subTool = "")
    {
        // An omitted subTool is still sent as an empty string, keeping the property present on
        // every event.
        telemetryClient.TrackEvent(StaticString.global_tool(), new Dictionary<string, string>
        {
            { StaticString.tool_name(), toolName },
            { StaticString.sub_tool(), subTool },
        });
    }

    public void TrackLayout(string layout)
    {
        telemetryClient.TrackEvent(StaticString.layout(), new Dictionary<string, string>
        {
            { StaticString.current_layout(), layout },
        });
    }

    public void TrackMirrorWindow()
    {
        // Sends only the event name, with no custom properties.
        telemetryClient.TrackEvent(StaticString.mirror(), null);
    }
}
