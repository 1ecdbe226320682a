namespace BelreLix.ImageFlow.Diagnostics;

/// <summary>
/// Thrown when the UI thread gives up waiting for a target's present lock.
/// </summary>
public sealed class PresentLockWaitException : Exception
{
    /// <summary>
    /// The message is built from the raw arguments, so a null argument shows as empty in the text
    /// while the matching property also holds an empty string.
    /// </summary>
    public PresentLockWaitException(string instance, string operation, int waitedMs, string presentStep)
        : base($"UI thread gave up waiting for present lock (instance={instance}, operation={operation}, waited {waitedMs}ms, present thread at '{presentStep}')")
    {
        this.Instance = instance ?? string.Empty;
        this.Operation = operation ?? string.Empty;
        this.WaitedMs = waitedMs;
        this.PresentStep = presentStep ?? string.Empty;
    }

    public string Instance { get; }

    public string Operation { get; }

    public int WaitedMs { get; }

    public string PresentStep { get; }
}
