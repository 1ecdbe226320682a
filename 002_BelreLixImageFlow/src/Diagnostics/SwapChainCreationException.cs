namespace BelreLix.ImageFlow.Diagnostics;

/// <summary>
/// Creating the swap chain and its target set failed.
/// </summary>
public sealed class SwapChainCreationException : Exception
{
    public SwapChainCreationException(string instance, int attempt, int maxAttempts, bool isFinal, Exception innerException)
        : base($"Swapchain creation failed (instance={instance}, attempt {attempt}/{maxAttempts}{(isFinal ? ", giving up" : string.Empty)})", innerException)
    {
        Instance = instance;
        Attempt = attempt;
        MaxAttempts = maxAttempts;
        IsFinal = isFinal;
        // Keeps the cause's code, so reports of this exception show the failing HRESULT.
        HResult = innerException.HResult;
    }

    public string Instance { get; }

    public int Attempt { get; }

    /// <summary>
    /// IsFinal marks the attempt after which creation is not retried.
    /// </summary>
    public int MaxAttempts { get; }

    public bool IsFinal { get; }
}
