namespace BelreLix.ImageFlow.Diagnostics;

/// <summary>
/// Creating the swap chain and its target set failed.
/// </summary>
public sealed class SwapChainCreationException : Exception
{
    public string Instance { get; }

    public int Attempt { get; }

    /// <summary>
    /// IsFinal marks the attempt after which creation is not retried.
    /// </summary>
    public int MaxAttempts { get; }

    public bool IsFinal { get; }
}
