using System.Runtime.CompilerServices;
using BelreLix.Core;
using ComputeSharp;
using Devices.Catalog;
using ImageFlow.Context;
using ImageFlow.Devices;
using ImageFlow.Native;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using Windows.Foundation;
using Visualizer.Controls.Common;

namespace Visualizer.Controls.CamVisual;

public sealed partial class CamVisual
{
    /// <summary>
    /// Details recorded for a camera whose first frame has to be retried.
    /// </summary>
    private sealed partial record FirstFrameRetryInfo;

    //--------------------------------------------------------------------------------------------
    // Backing-video feed entry points. Implementing both partial mirrors from
    // CamVisual.Lifecycle.cs with the actual D3D11 swapchain + staging path, and tears that
    // path back down when the media input is rebuilt.
    //--------------------------------------------------------------------------------------------

    private partial void FeedBackingVideo(global::ImageFlow.Sources.IcSource Source, int SourceX, int SourceY, uint OutputWidth, uint OutputHeight, ColorSpace OutputColorSpace) {
        // If either value is missing, nothing is fed, and the queued retire step still runs.
        var owner = renderTarget?.Owner;
        var dispatcher = owner?.DispatcherQueue;
        if (owner is null || dispatcher is null)
            return;

        // Theme-Dark backdrop for the direct screen. Stacked-debug vision tiles set their own
        // backdrops manually per their low-light/IR spot-check needs.
        ApplyAnimatedBackdrop(IcStandardControlMode.Video, Microsoft.UI.Color.FromArgb(255, 0x18, 0x1B, 0x1F));

        // The dispatcher is passed down so that the UI-side work of the D3D11 feed runs on the
        // owner's thread.
        FeedD3d11VideoBacking(Source, SourceX, SourceY, OutputWidth, OutputHeight, OutputColorSpace, dispatcher);
    }

    /// <summary>
    /// This runs on the UI thread after every frame through RenderCallback.
    /// </summary>
    private partial void RetireBackingVideo() {
        // Teardown has to happen on the UI thread, which is why it runs inside the enqueued
        // lambda.
        RetireD3d11VideoBacking();
    }

    //--------------------------------------------------------------------------------------------
}
