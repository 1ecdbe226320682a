namespace Visualizer.OCR;

/// <summary>
/// Lazily created engine with a one-model cache. Switching languages disposes the
/// previous engine and builds a new one.
/// </summary>
public static class OcrEngineProvider
{
    private static readonly SemaphoreSlim LoadLock = new(1, 1);
    private static OcrEngine? engine;
    private static string? loadedRecModelPath;

    /// <summary>
    /// The semaphore serialises loads, so concurrent callers never build two engines. An engine
    /// returned earlier is disposed as soon as another language needs a different recognition
    /// model.
    /// </summary>
    public static async Task<OcrEngine> GetEngineAsync(OcrLanguage language)
    {
        await LoadLock.WaitAsync();
        try
        {
            // The cache is keyed on the model path, so languages sharing a model reuse one engine
            // without reloading.
            if (engine != null && loadedRecModelPath == language.RecModelPath) return engine;

            engine?.Dispose();
            engine = null;
            // Cleared before the load, so a failed construction leaves no stale engine and the
            // next call retries.
            loadedRecModelPath = null;

            var detModelPath = OcrLanguage.DetModelPath;
            var recModelPath = language.RecModelPath;
            // Model loading runs off the calling thread so the UI stays responsive.
            engine = await Task.Run(() => new OcrEngine(detModelPath, recModelPath));
            loadedRecModelPath = recModelPath;
            return engine;
        }
        finally
        {
            LoadLock.Release();
        }
    }
}
