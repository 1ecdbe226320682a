using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.UI.Input;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Windows.Foundation;
using Windows.Graphics;

namespace WinAppTools.Window;

/// <summary>
/// Window chrome and placement helpers. Each takes the window (or its AppWindow) first, so they
/// serve both as static calls and as extension calls.
/// </summary>
public static partial class WindowHelper
{
    /// <summary>
    /// Closes the window on its own thread; Closed handlers run as for a user close. A call from
    /// another thread is queued to the window's thread.
    /// </summary>
    public static void RequestClose(this Microsoft.UI.Xaml.Window window)
    {
        if (window == null)
        {
            return;
        }

        if (window.DispatcherQueue.HasThreadAccess)
        {
            window.Close();
        }
        else
        {
            window.DispatcherQueue.TryEnqueue(window.Close);
        }
    }

    /// <summary>
    /// Lets the content fill the title bar area and removes the system caption, so the window draws
    /// its own title bar (set with Window.SetTitleBar) and buttons.
    /// </summary>
    public static void HideWindowTitleBar(this Microsoft.UI.Xaml.Window window)
    {
        window.ExtendsContentIntoTitleBar = true;
        if (window.AppWindow.Presenter is OverlappedPresenter presenter)
        {
            presenter.SetBorderAndTitleBar(true, false);
        }
    }

    /// <summary>
    /// Shows or hides the window's taskbar button (and its Alt+Tab entry).
    /// </summary>
    public static void SetWindowVisibleInTaskBar(this Microsoft.UI.Xaml.Window window, bool isVisible)
    {
        window.AppWindow.IsShownInSwitchers = isVisible;
    }

    /// <summary>
    /// Makes titleBar the caption (drag) region of the window and the given elements pass-through
    /// regions inside it, so buttons placed on the custom title bar keep their clicks. Rectangles are
    /// in physical pixels, so they are scaled by the content's rasterization scale. Elements not yet
    /// laid out are skipped; the callers run this again on SizeChanged.
    /// </summary>
    public static void SetCustomTitleBarActRegion(this AppWindow appWindow, FrameworkElement titleBar, params FrameworkElement[] interactiveElements)
    {
        if (appWindow == null || titleBar?.XamlRoot == null)
        {
            return;
        }

        var scale = titleBar.XamlRoot.RasterizationScale;
        var source = InputNonClientPointerSource.GetForWindowId(appWindow.Id);

        var captionRect = GetElementRect(titleBar, scale);
        source.SetRegionRects(NonClientRegionKind.Caption, captionRect is { } caption ? [caption] : []);

        var passthroughRects = (interactiveElements ?? [])
            .Where(element => element?.XamlRoot != null)
            .Select(element => GetElementRect(element, scale))
            .OfType<RectInt32>()
            .ToArray();
        source.SetRegionRects(NonClientRegionKind.Passthrough, passthroughRects);
    }

    private static RectInt32? GetElementRect(FrameworkElement element, double scale)
    {
        if (element.ActualWidth <= 0 || element.ActualHeight <= 0)
        {
            return null;
        }

        var bounds = element.TransformToVisual(null).TransformBounds(new Rect(0, 0, element.ActualWidth, element.ActualHeight));
        return new RectInt32((int)Math.Round(bounds.X * scale),
                             (int)Math.Round(bounds.Y * scale),
                             (int)Math.Round(bounds.Width * scale),
                             (int)Math.Round(bounds.Height * scale));
    }

    /// <summary>
    /// Moves the window to the centre of the work area of the display it is on.
    /// </summary>
    public static void CenterWindowToScreen(this Microsoft.UI.Xaml.Window window)
    {
        var appWindow = window.AppWindow;
        var workArea = DisplayArea.GetFromWindowId(appWindow.Id, DisplayAreaFallback.Nearest).WorkArea;
        var size = appWindow.Size;
        appWindow.Move(new PointInt32(workArea.X + (workArea.Width - size.Width) / 2,
                                      workArea.Y + (workArea.Height - size.Height) / 2));
    }

    /// <summary>
    /// Client-area size of the window in physical pixels, read on the window's thread.
    /// </summary>
    public static Task<(int w, int h)> GetWindowSizeAsync(this Microsoft.UI.Xaml.Window window)
    {
        return window.DispatcherQueue.InvokeAsync(() =>
        {
            var size = window.AppWindow.ClientSize;
            return (size.Width, size.Height);
        });
    }

    /// <summary>
    /// Resizes the client area to the ratio ratioWidth:ratioHeight, as large as fits in the given
    /// share of the display's work area (0.5: at most half its width and half its height). The
    /// window stays centred where it was and inside the work area.
    /// </summary>
    public static void FittingWindowSizeToDesktop(this Microsoft.UI.Xaml.Window window, double ratioWidth, double ratioHeight, double desktopRatio)
    {
        if (ratioWidth <= 0 || ratioHeight <= 0 || desktopRatio <= 0)
        {
            return;
        }

        var appWindow = window.AppWindow;
        var workArea = DisplayArea.GetFromWindowId(appWindow.Id, DisplayAreaFallback.Nearest).WorkArea;
        var scale = Math.Min(workArea.Width * desktopRatio / ratioWidth, workArea.Height * desktopRatio / ratioHeight);
        var clientWidth = (int)Math.Round(ratioWidth * scale);
        var clientHeight = (int)Math.Round(ratioHeight * scale);

        var oldPosition = appWindow.Position;
        var oldSize = appWindow.Size;
        appWindow.ResizeClient(new SizeInt32(clientWidth, clientHeight));

        var newSize = appWindow.Size;
        var x = oldPosition.X + (oldSize.Width - newSize.Width) / 2;
        var y = oldPosition.Y + (oldSize.Height - newSize.Height) / 2;
        x = Math.Clamp(x, workArea.X, Math.Max(workArea.X, workArea.X + workArea.Width - newSize.Width));
        y = Math.Clamp(y, workArea.Y, Math.Max(workArea.Y, workArea.Y + workArea.Height - newSize.Height));
        appWindow.Move(new PointInt32(x, y));
    }
}
