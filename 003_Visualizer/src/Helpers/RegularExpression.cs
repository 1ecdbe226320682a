/*
 * Rejects null, blank or whitespace names and any name containing < > : " / \ | ? *.
 */
using System.Text.RegularExpressions;

namespace Visualizer.Helpers;

public static class RegularExpression
{
    public static bool IsValidFileName(string fileName)
    {
        if (string.IsNullOrWhiteSpace(fileName))
        {
            return false;
        }

        string invalidCharsPattern = "[<>:\"/\\\\|?*]";
        return !Regex.IsMatch(fileName, invalidCharsPattern);
    }
}
