namespace Visualizer.Controls.AppWidget;

/// <summary>How the main window keeps its shape (stored by name in config.json).</summary>
public enum WindowRatioMode
{
    None,
    ByResolution,
    By1To1,
    By3To2,
    By4To3,
    By16To9,
}
