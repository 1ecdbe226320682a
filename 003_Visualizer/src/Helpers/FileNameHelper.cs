/*
 * Builds a capture file name from the configured style: a date or a prefix followed by a
 * five-digit serial that is post-incremented on the config, or a timestamp by default. The
 * ask-always style throws instead of returning a name. For example, prefix "scan" with serial 42
 * gives "scan_00042" and leaves the serial at 43.
 */
using Visualizer.Settings;

namespace Visualizer.Helpers;

public class FileNameHelper {
    public static string GetFileName() {
        // Throws when the current application isn't App or no ICommonConfig is registered.
        ICommonConfig config = (Microsoft.UI.Xaml.Application.Current as App)?.ServiceProvider.GetService(typeof(ICommonConfig)) as ICommonConfig
            ?? throw new InvalidOperationException("Empty config from DI");
        return config.FileNameStyle switch {
            FileNameStyle.TimeDigit => DateTime.Now.ToString($"yyyy-MM-dd_{config.FileNameSn++:00000}"),
            FileNameStyle.PrefixDigit => config.FileNamePrefix + $"_{config.FileNameSn++:00000}",
            FileNameStyle.AskAlways => throw new NotSupportedException("Ask your user for file name, not me"),
            FileNameStyle.Default or _ => DateTime.Now.ToString("yyyy-MM-dd-HHmmss"),
        };
    }
}
