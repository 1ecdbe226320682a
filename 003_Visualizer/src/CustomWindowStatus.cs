namespace Visualizer;

/// <summary>
/// State of the main window as MainWindow keeps it and the widgets show it.
/// </summary>
public enum CustomWindowStatus
{
    Normal,
    Min,
    Max,
    Full,
}
