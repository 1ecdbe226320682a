using System;
using WinAppTools.Native;
using static WinAppTools.Native.NativeValues;

namespace WinAppTools.Helper;

public static partial class PackageHelper
{
    private static readonly Lazy<bool> isPackaged = new(HasPackageIdentity);

    /// <summary>
    /// True when the process runs with a package identity (MSIX). Always false off Windows.
    /// </summary>
    public static bool IsPackaged => isPackaged.Value;

    private static bool HasPackageIdentity()
    {
        // GetCurrentPackageFullName exists from Windows 8 on.
        if (!OperatingSystem.IsWindowsVersionAtLeast(6, 2))
        {
            return false;
        }

        // A zero-length query only asks for the size, which exists only when there is a package.
        uint length = 0;
        return NativeMethods.GetCurrentPackageFullName(ref length, null) == ERROR_INSUFFICIENT_BUFFER;
    }
}
