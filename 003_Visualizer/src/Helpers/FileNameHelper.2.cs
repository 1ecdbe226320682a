/*
 * Builds a file name according to the ICommonConfig style and throws if the app's services cannot
 * supply the config. Digit styles append FileNameSn padded to five digits and increment it, so 7
 * becomes "00007" and leaves 8 stored. AskAlways throws.
 */
using System;
using Visualizer.Settings;

namespace Visualizer.Helpers;

public class FileNameHelper
{
    public static string GetFileName()
    {
        var commonConfig = (App.Current as App)?.ServiceProvider.GetService(typeof(ICommonConfig)) as ICommonConfig ??
                           throw new InvalidOperationException("Empty config from DI");
        return commonConfig.FileNameStyle switch
        {
            FileNameStyle.TimeDigit => DateTime.Now.ToString($"yyyy-MM-dd_{commonConfig.FileNameSn++:00000}"),
            FileNameStyle.PrefixDigit => $"{commonConfig.FileNamePrefix}_{commonConfig.FileNameSn++:00000}",
            FileNameStyle.AskAlways => throw new NotSupportedException("Ask your user for file name, not me"),
            FileNameStyle.Default or _ => DateTime.Now.ToString("yyyy-MM-dd-HHmmss"),
        };
    }
}
