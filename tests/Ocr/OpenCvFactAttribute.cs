using OpenCvSharp;

namespace Visualizer.Tests.Ocr;

/// <summary>A fact that reports itself skipped where OpenCV's native library can't load (no arm64 runtime is served).</summary>
public sealed class OpenCvFactAttribute : FactAttribute
{
    private static readonly bool Loads = Probe();

    public OpenCvFactAttribute()
    {
        if (!Loads) Skip = "OpenCV's native library is not available on this machine";
    }

    private static bool Probe()
    {
        try
        {
            using var mat = new Mat(1, 1, MatType.CV_8UC3);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }
}
