using Windows.Foundation;

namespace Visualizer.OCR;

/// <summary>
/// One recognised text line with its confidence and its position in the frame.
/// </summary>
public sealed class OcrLine
{
    public string Text { get; }
    public float Score { get; }

    /// <summary>Quadrilateral in original frame pixels, clockwise from top-left.</summary>
    public Point[] Corners { get; }

    public OcrLine(string text, float score, Point[] corners)
    {
        Text = text;
        Score = score;
        Corners = corners;
    }
}
