namespace WinAppTools.Helper;

public static partial class PackageHelper
{
    /// <summary>The running package's version (packaged processes only; throws otherwise).</summary>
    public static Windows.ApplicationModel.PackageVersion GetPackageVersion()
    {
        return Windows.ApplicationModel.Package.Current.Id.Version;
    }
}
