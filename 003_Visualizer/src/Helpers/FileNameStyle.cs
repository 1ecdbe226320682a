namespace Visualizer.Helpers;

/// <summary>How capture files are named (stored by name in config.json).</summary>
public enum FileNameStyle
{
    Default,
    TimeDigit,
    PrefixDigit,
    AskAlways,
}
