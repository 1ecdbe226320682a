namespace Visualizer.OCR;

/// <summary>
/// How the text on the page runs: horizontal lines read top to bottom, or vertical columns read
/// right to left. It decides the detector's reading order and how OcrTextComposer joins lines.
/// </summary>
public enum OcrTextDirection
{
    Horizontal,
    Vertical,
}
