/*
 * Shows the login dialog for a network camera and restarts its stream with the entered account and
 * password. Showings are serialized by a completion source that the dialog's Closed event
 * completes.
 */
namespace Visualizer.Controls.CamVisual;

using System;
using System.Threading.Tasks;
using BelreLix.CaptureSession;
using BelreLix.Core;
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

    private async Task ShowLoginDialogSafeAsync()
    {
        // The flag attaches the Closed handler once, and it completes whichever completion source
        // is current.
        if (!isLoginClosedHooked)
        {
            isLoginClosedHooked = true;
            Login.Closed += (_, _) =>
            {
                loginClosedTcs?.TrySetResult(true);
            };
        }

        // After an earlier showing, this waits up to 2000 ms for it to close, plus 100 ms more.
        if (loginClosedTcs != null)
        {
            await Task.WhenAny(loginClosedTcs.Task, Task.Delay(2000));
            await Task.Delay(100);
        }

        loginClosedTcs = new TaskCompletionSource<bool>();
        try
        {
            await Login.ShowAsync(ContentDialogPlacement.Popup);
        }
        catch (Exception)
        {
            // Retries the showing once; a second failure reaches the caller, which reports it.
            await Task.Delay(500);
            await Login.ShowAsync(ContentDialogPlacement.Popup);
        }
    }

    /// <summary>
    /// Asks a network camera's login (kept in <see cref="CameraContext"/>) and starts its stream
    /// again with it, until the stream starts or the user cancels.
    /// </summary>
    private async Task LoginNetCameraAsync(IcCamera camera)
    {
        Login.Header = Locale.LoginHeader;
        Login.Account = CameraContext?.Account;
        try
        {
            await ShowLoginDialogSafeAsync();
        }
        catch (Exception ex)
        {
            Visualizer.Helpers.AppDiagnostics.Report("CamVisual", ex, "Login");
            return;
        }
        // Stops if the user cancelled or the context switched cameras while the dialog was open.
        if (!Login.IsOk || CameraContext?.Camera != camera)
            return;
        CameraContext.Account = Login.Account;
        CameraContext.Password = Login.Password;
        // A stream error after this start asks again through a recursive call.
        await Task.Run(() => StreamProxy.SharedProxy.StartStreaming(camera));
        if (StreamProxy.SharedProxy.GetStreamError(camera) != null)
            await LoginNetCameraAsync(camera);
    }
}
