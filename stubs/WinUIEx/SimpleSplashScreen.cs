// Stands in for WinUIEx's SimpleSplashScreen (the WinUIEx package is not served here). The real one paints the
// image in a native window before the XAML framework is up; this plain stand-in shows nothing, so the app's start
// and its Hide call run unchanged.
namespace WinUIEx;

public sealed class SimpleSplashScreen
{
    public static SimpleSplashScreen ShowSplashScreenImage(string imagePath) => new();

    public void Hide()
    {
    }
}
