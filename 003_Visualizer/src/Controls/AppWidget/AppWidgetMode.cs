namespace Visualizer.Controls.AppWidget;

/// <summary>
/// Which app widget the main screen shows (picked in the WidgetChanger).
/// </summary>
public enum AppWidgetMode
{
    Snapshot,
    Record,
    TimeLapse,
    SlowMotion,
    StopMotion,
    BarCode,
    ScanDoc,
}
