namespace Visualizer.Controls.CamVisual;

/// <summary>
/// Where a CamVisual shows: the whole window, one half of a split, or the small picture in
/// picture. The zoom map shows its split-crop frame only in Split53 and Split52.
/// </summary>
public enum CamVisualMode
{
    Full,
    Left,
    Right,
    Pip,
    Split53,
    Split52
}
