namespace Visualizer.Controls.Brush;

/// <summary>
/// What a stroke on the brush layer does: draw, erase, or place the highlighter.
/// </summary>
public enum BrushActionMode
{
    Pen,
    Eraser,
    HighLighter,
}
