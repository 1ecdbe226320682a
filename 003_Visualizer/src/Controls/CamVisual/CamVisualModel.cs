namespace Visualizer.Controls.CamVisual;

using System;
using System.Threading.Tasks;
using Microsoft.UI.Xaml.Controls;

public sealed partial class CamVisual : BaseControl
{
    private enum FirstFrameWatchPhase
    {
        Idle,
        WaitingFirstFrame,
        WaitingAfterRetry,
        NoImage
    }

    /// <summary>
    /// Opens the sign-in dialog, first waiting up to 2 seconds for an earlier one to close, since
    /// only one can be open at a time.
    /// </summary>
    private async Task ShowLoginDialogSafeAsync()
    {
        if (!isLoginClosedHooked)
        {
            isLoginClosedHooked = true;
            // Hooked once only, so repeated calls never stack handlers.
            Login.Closed += (_, _) =>
            {
                loginClosedTcs?.TrySetResult(true);
            };
        }

        if (loginClosedTcs != null)
        {
            await Task.WhenAny(loginClosedTcs.Task, Task.Delay(2000));
            // Short pause after Closed so the old dialog can finish closing before the next
            // ShowAsync.
            await Task.Delay(100);
        }

        loginClosedTcs = new TaskCompletionSource<bool>();
        try
        {
            await Login.ShowAsync(ContentDialogPlacement.Popup);
        }
        catch (Exception)
        {
            // If the show fails, it is retried once after 500 ms; a second failure reaches the
            // caller.
            await Task.Delay(500);
            await Login.ShowAsync(ContentDialogPlacement.Popup);
        }
    }
}
