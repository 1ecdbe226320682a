namespace BelreLix.ImageFlow.Gpu;

/// <summary>
/// Device-loss rebuild bookkeeping.
/// Classification is either a confirmed D3D hresult or the device's recorded
/// DeviceRemovedReason; no locking. Three rebuilds are allowed, then the GPU
/// path is stopped.
/// </summary>
internal sealed class DeviceLossTracker
{
    public const int DeviceRemovedHResult = unchecked((int)0x887A0005);
    public const int DeviceResetHResult = unchecked((int)0x887A0007);
    public const int MaxRebuilds = 3;
    private bool isReported;

    public bool NeedsRebuild { get; private set; }
    public bool IsStopped { get; private set; }
    public int RebuildCount { get; private set; }

    public static bool IsDeviceLostHResult(int hresult) =>
        hresult == DeviceRemovedHResult || hresult == DeviceResetHResult;

    /// <summary>
    /// 裝置丟失判定：ex.HResult 爲裝置丟失碼，
    /// 或 gpu.DeviceRemovedReason 仍報錯，即視爲裝置丟失。
    /// </summary>
    public static bool IsDeviceLost(Exception ex, Win2DGpuDevice gpu) =>
        IsDeviceLostHResult(ex.HResult) || gpu.DeviceRemovedReason < 0;

    /// <summary>
    /// Returns true only for the first loss since the last successful present, so a loss is
    /// reported once while NeedsRebuild is still set on every call.
    /// </summary>
    public bool MarkLost()
    {
        if (IsStopped)
        {
            return false;
        }

        NeedsRebuild = true;
        if (isReported)
        {
            return false;
        }

        isReported = true;
        return true;
    }

    public bool TryBeginRebuild()
    {
        if (IsStopped)
        {
            return false;
        }

        // The fourth rebuild request after three rebuilds with no present in between stops the GPU
        // path for good; NeedsRebuild is cleared so callers stop retrying.
        if (RebuildCount >= MaxRebuilds)
        {
            IsStopped = true;
            NeedsRebuild = false;
            return false;
        }

        RebuildCount++;
        return true;
    }

    public void MarkRebuilt() => NeedsRebuild = false;

    /// <summary>
    /// A frame has presented successfully: the rebuild budget is reset and the
    /// report latch re-armed, so a later loss is reported and may rebuild again.
    /// </summary>
    public void MarkPresented()
    {
        // Resetting here means the limit counts rebuilds in a row, not rebuilds over the tracker's
        // lifetime.
        RebuildCount = 0;
        isReported = false;
    }
}

/// <summary>
/// Process-wide broadcast for "a GPU device was lost".
/// </summary>
internal static class GpuDeviceLossNotice
{
    public static event Action? DeviceLost;

    /// <summary>Raises <see cref="DeviceLost"/>.</summary>
    public static void Publish()
    {
        // Handlers run synchronously on the publishing thread.
        DeviceLost?.Invoke();
    }
}
