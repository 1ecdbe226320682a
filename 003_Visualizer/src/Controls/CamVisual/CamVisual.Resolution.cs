/*
 * Drives the camera resolution flyout: it builds the list of preview formats, picks the one to
 * mark as selected, and shows either the list or a camera-access message. A lock-ratio handler
 * narrows the list to formats no larger than the selection and saves the chosen format to the
 * config. A tap handler opens the Windows camera privacy settings page. The handlers share the
 * resolutionFormats and selectedResolutionFormat fields, so lock-ratio only has candidates after
 * the flyout has filled the list.
 */
using BelreLix.BindingContext;
using BelreLix.Core;
using BelreLix.Core.CameraNet;
using BelreLix.Core.Data;
using BelreLix.Core.Extensions;
using BelreLix.Core.Sync;
using BelreLix.Extensions;
using BelreLix.ImageFlow.Flow;
using BelreLix.ImageFlow.Renderer;
using CommunityToolkit.WinUI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Input;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Visualizer.Controls.CustomControl;
using Visualizer.Extensions;
using Visualizer.Helpers;
using Visualizer.Languages;
using Visualizer.Model;
using Visualizer.Settings;
using Visualizer.Windows;
using WinRT;

namespace Visualizer.Controls.CamVisual;

/// <summary>
/// Camera viewport and capture controls (video/photo). Binds to the shared <see cref="CameraContext"/>.
/// </summary>
public sealed partial class CamVisual : BaseControl
{
    /// <summary>
    /// Browses supported resolutions via <see cref="CameraHub.RequestCameraState"/>.
    /// Saves last browsed resolution for next visit, while Config always keeps the application-level resolution.
    /// </summary>
    private async void SelectResolution_ClickAsync(object sender, RoutedEventArgs e)
    {
        // Stop at once if the hub refuses to show this flyout.
        var canShow = Hub.ShowFlyout(ResolutionBtn);
        if (!canShow)
        {
            return;
        }

        // restore last browsed camera state (unsaved preview), else application config
        CameraState? lastUnsaved = Hub.RestoreUnsavedCameraState(camConfig.CameraModel);
        // A device from the last unsaved browse wins; the config's device is only awaited when
        // there is none.
        var newCam = lastUnsaved?.CamDevice ?? await camConfig.GetCamDevice();
        // Highest frame rate comes first, and width breaks ties, so 30 fps at 1280 ranks above 15
        // fps at 1920.
        var list = newCam?.GetPreviewSizes()
            .Select(pd => new FormatInfo(pd))
            .OrderByDescending(p => p.Fps)
            .ThenByDescending(p => p.Width)
            .ToList();

        // A null or empty list still requests the camera state and opens the flyout, then also
        // reaches the access-denied message below.
        if (list is not { Count: > 0 })
        {
            Hub.RequestCameraState(camConfig.CameraModel, lastUnsaved, tk => true);
            ResolutionFlyout.ShowAt(ResolutionBtn);
        }
        else if (!newCam.CanCapturePhoto && !newCam.CanRecordVideo)
        {
            // The 1920×1920 format is dropped when the device can neither capture photos nor
            // record video.
            list = list.Where(f => f.Width != 1920 || f.Height != 1920).ToList();
        }

        if (list is { Count: > 0 })
        {
            resolutionFormats = list;
            // This is false only when the config is 1920×1920 and the ratio is not Full; then
            // nothing is preselected unless an unsaved format exists.
            var applyResolution = camConfig.Width != 1920
                                  || camConfig.Height != 1920
                                  || camConfig.CloudImageRatio == Enums.CloudImageRatio.Full;
            selectedResolutionFormat = lastUnsaved?.Format
                                       ?? (applyResolution ? resolutionFormats.FirstOrDefault(f => f.Matches(camConfig)) : null);

            UpdateIsSelectedResolutionFormat();
            Hub.RequestCameraState(camConfig.CameraModel, lastUnsaved, tk => true);
            ResolutionFlyout.ShowAt(ResolutionBtn);
        }
        else
        {
            ShowFlyout($"{Localization.Color}\t{ResolutionBtn.Tag}\n" +
                       $"{Localization.CamAccessDenied}\n\n" +
                       $"{Localization.CamAccessDeniedGoSetting}".Replace("\\\\", "\\"), false);
        }
    }

    private async void LockRatio_Click(object sender, RoutedEventArgs e)
    {
        // The local copy keeps the pre-lock format for the size filter and the error text.
        var format = selectedResolutionFormat;
        if (format == null)
        {
            return;
        }

        try
        {
            // Keeps formats no wider and no taller than the selection, so 1280×720 keeps 640×480
            // but drops 1920×1080.
            var currentFormats = resolutionFormats
                .Where(c => format.Width >= c.Width && format.Height >= c.Height)
                .ToList();

            SelectFormatWithRatio(currentFormats);

            // This saves whatever selectedResolutionFormat holds after SelectFormatWithRatio runs.
            await camConfig.SetFormatInfoAsync(selectedResolutionFormat);
        }
        catch (Exception exception)
        {
            AppDiagnostics.Report("CamVisual", exception, $" failed change new specific resolution for {format.Width}_{format.Height}");
        }
    }

    private async void CamAccessDeniedTextBlock_Tapped(object sender, TappedRoutedEventArgs e)
    {
        try
        {
            // The ms-settings URI opens the Windows camera privacy page. A false result is logged,
            // not thrown.
            var isLaunched = await global::Windows.System.Launcher.LaunchUriAsync(new Uri("ms-settings:privacy-webcam"));
            if (!isLaunched)
            {
                Logger.Warn("Launch camera privacy settings returned false");
            }
        }
        catch (Exception exception)
        {
            Logger.Warn(exception, "Launch camera privacy settings failed");
        }
    }
}
