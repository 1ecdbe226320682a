// Stands in for WinUIEx's WindowEx (the WinUIEx package is not served here): a WinUI Window with the members
// 003's windows call, forwarded to the window's AppWindow and its OverlappedPresenter.
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;

namespace WinUIEx;

public class WindowEx : Window
{
    private double minWidth;
    private double minHeight;

    /// <summary>
    /// The smallest width the user can size the window to, in device-independent pixels.
    /// </summary>
    public double MinWidth
    {
        get => minWidth;
        set
        {
            minWidth = value;
            ApplyMinimumSize();
        }
    }

    /// <summary>
    /// The smallest height the user can size the window to, in device-independent pixels.
    /// </summary>
    public double MinHeight
    {
        get => minHeight;
        set
        {
            minHeight = value;
            ApplyMinimumSize();
        }
    }

    /// <summary>
    /// Shows the window without activating it.
    /// </summary>
    public void Show() => AppWindow.Show(false);

    /// <summary>
    /// Hides the window; it stays open and can be shown again.
    /// </summary>
    public void Hide() => AppWindow.Hide();

    private void ApplyMinimumSize()
    {
        if (AppWindow.Presenter is not OverlappedPresenter presenter)
            return;

        // The presenter counts physical pixels, so the sizes are scaled by the display's DPI.
        var scale = Content?.XamlRoot?.RasterizationScale ?? 1.0;
        presenter.PreferredMinimumWidth = (int)Math.Ceiling(minWidth * scale);
        presenter.PreferredMinimumHeight = (int)Math.Ceiling(minHeight * scale);
    }
}
