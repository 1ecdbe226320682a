namespace BelreLix.ImageFlow.Diagnostics;

/// <summary>
/// Outcome of a GPU device-loss event surfacing from a present/draw.
/// </summary>
public enum DeviceLossOutcome
{
    /// <summary>A present/draw hit device loss; <see cref="DeviceLossReport.HResult"/>
    /// is the triggering hr.</summary>
    Lost,

    /// <summary>Rebuild attempt <see cref="DeviceLossReport.RebuildAttempt"/>
    /// produced a new resource set.</summary>
    Rebuilt,

    /// <summary>Rebuild gave up.</summary>
    Failed,

    /// <summary>The rebuild loop stopped deliberately.</summary>
    Stopped,
}

/// <summary>
/// Structured device-loss event delivered to
/// <see cref="FlowDiagnostics.DeviceLostReported"/> subscribers.
/// <see cref="ToString"/> provides a human-readable one-line form.
/// </summary>
public sealed class DeviceLossReport
{
    /// <summary>
    /// Instance defaults to empty and a null Instance is turned into an empty string;
    /// rebuildHResult defaults to 0 when there was no rebuild.
    /// </summary>
    public DeviceLossReport(
        string source,
        int hresult,
        int removedReason,
        int rebuildAttempt,
        DeviceLossOutcome outcome,
        long rebuildMs,
        string adapter,
        int rebuildHResult = 0,
        string instance = "")
    {
        this.Source = source;
        this.HResult = hresult;
        this.RemovedReason = removedReason;
        this.RebuildAttempt = rebuildAttempt;
        this.Outcome = outcome;
        this.RebuildMs = rebuildMs;
        this.Adapter = adapter;
        this.RebuildHResult = rebuildHResult;
        this.Instance = instance ?? string.Empty;
        // Stamped in local time when the report is built, not when the loss happened.
        this.TimeStamp = DateTime.Now;
    }

    /// <summary>Reporting component.</summary>
    public string Source { get; }

    /// <summary>Triggering or terminal hr.</summary>
    public int HResult { get; }

    /// <summary>Device removed reason.</summary>
    public int RemovedReason { get; }

    /// <summary>Rebuild attempt number.</summary>
    public int RebuildAttempt { get; }

    public DeviceLossOutcome Outcome { get; }

    /// <summary>Elapsed time of the rebuild attempt in milliseconds.</summary>
    public long RebuildMs { get; }

    /// <summary>Adapter description.</summary>
    public string Adapter { get; }

    /// <summary>HRESULT of the rebuild attempt.</summary>
    public int RebuildHResult { get; }

    public string Instance { get; }

    public DateTime TimeStamp { get; }

    public override string ToString()
    {
        // Instance is appended as "/Instance" only when set, e.g. "[ImageFlow:Render/main]".
        var tag = string.IsNullOrEmpty(this.Instance)
            ? string.Empty
            : "/" + this.Instance;
        // HRESULTs are printed as 8-digit hex so negative failure codes read as 0x8… instead of
        // signed decimals.
        var detail =
            $"hr=0x{this.HResult:X8}, removedReason=0x{this.RemovedReason:X8}, " +
            $"attempt={this.RebuildAttempt}, rebuildMs={this.RebuildMs}, " +
            $"rebuildHr=0x{this.RebuildHResult:X8}";
        return $"[ImageFlow:{this.Source}{tag}] device lost {this.Outcome} ({detail}) {this.Adapter}";
    }
}
