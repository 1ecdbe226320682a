namespace Visualizer.Helpers;

/// <summary>
/// A failure the app recovered from: where it happened, what was being done and the exception.
/// </summary>
public sealed class AppError
{
    public AppError(string source, Exception exception, string? context)
    {
        Source = source;
        Exception = exception;
        Context = context;
        TimeStamp = DateTime.Now;
    }

    public string Source { get; }

    public Exception Exception { get; }

    public string? Context { get; }

    public DateTime TimeStamp { get; }

    public override string ToString()
    {
        var tip = string.IsNullOrEmpty(Context) ? string.Empty : " (" + Context + ")";
        return $"[App:{Source}]{tip} {Exception}";
    }
}

/// <summary>
/// Single sink for failures the app swallows so it can go on (markers, reports, probes).
/// Reporting never throws; App subscribes to <see cref="ErrorOccurred"/> and logs.
/// </summary>
public static class AppDiagnostics
{
    public static event Action<AppError>? ErrorOccurred;

    public static void Report(string source, Exception ex, string context)
    {
        var action = ErrorOccurred;
        if (action is null) return;
        try
        {
            action(new AppError(source, ex, context));
        }
        catch (Exception)
        {
            // A failing subscriber must not break the caller that is already recovering.
        }
    }
}
