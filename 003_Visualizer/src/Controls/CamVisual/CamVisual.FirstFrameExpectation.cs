using BelreLix.Core;

namespace Visualizer.Controls.CamVisual;

public sealed partial class CamVisual
{
    /// <summary>
    /// What the first frame of a newly started camera is expected to look like,
    /// and which visual it is expected in.
    /// </summary>
    private sealed record FirstFrameExpectation(IcCamera Camera, int Width, int Height, int Fps, long Timestamp, int VisualIndex);
}
