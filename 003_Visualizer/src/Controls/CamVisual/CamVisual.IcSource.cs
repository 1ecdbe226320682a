using ComputeSharp;
using ImageFlow.Devices;
using ImageFlow.Native;
using ImageFlow.Sources;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using Visualizer.Core;
using Visualizer.TraceOut;

namespace Visualizer.Controls.CamVisual;

public sealed partial class CamVisual
{
    // Standalone Lattice.ImageFlow methods which can serve as handlers of exceptions
    // thrown during Source creation or activation.

    private static void ErrorFaulted(IcSource Source, System.Exception Except)
        => Trace.WriteLine($"-{Except.Message}");

    /// <summary>
    /// Exceptions are only traced, so a failed activation leaves the source inactive and never
    /// reaches the UI.
    /// </summary>
    private static void ErrorActivating(IcSource Source, System.Exception Except)
        => Trace.WriteLine($"-{Except.Message}");

    //============ Display Section =============

    //--------------------------------------------------------------------------------------------
    // Backing-video feed; this is the per-frame render path.
    //--------------------------------------------------------------------------------------------

    private volatile Page? lastPage = null; // Page most recently delivered by the current camera

    /// <summary>
    /// Rebuilt by ConformToContext and RenderColumn; it stays null until one of them runs, and a
    /// null clip is passed on as it is.
    /// </summary>
    private RectangleGeometry? viewClip; // Clip for the presented view

    /// <summary>
    /// This runs on the pipeline thread; only the work queued through the owner's dispatcher may
    /// touch XAML objects.
    /// </summary>
    private void RenderCallback(PageMediaItem page) {
        // Published through a volatile field so that UI-thread readers such as ConformToContext
        // and RenderColumn see the newest page.
        lastPage = page.ReferenceItem as Page;

        // The diagnostics run only for pages that carry a FlowItem.
        if (page.FlowItem != null)
        {
            // Mid-wire the render-stage mapping + stat sampling (fires on the param-set
            // thread) and the raw per-module RGBA float display sample. Both no-op off
            // DiagWireActive; no-engage bits unset → all no-ops.
            WireDiagChannels.Ic.Process(page);
            // This runs on the pipeline thread, before any dispatcher hop, so sampling does not
            // wait on the UI thread.
            WireDiagFil.Ic.Process(page);
            // Iris stat sampling — OR-matched inside IrisSample.Process.
            IrisSample.Process(page);
        }

        // Frames that arrive before Initialize or after the owner is gone are dropped silently.
        if (renderTarget?.Owner is not { } owner) return;

        // This function is running on a different thread than our 'owner' control,
        // so UI work goes through the owner's Dispatcher.

        var idsp = owner.DispatcherQueue;
        // A null DispatcherQueue means the owner has no UI thread to post to, so the frame is
        // dropped.
        if (idsp == null) return;

        // Feed the screen from the virtual outlet when the page offers one
        if (page.GetVirtualPuller() is VirtualOutletRequisite Requisite) {
            // GPU detour: feed the swapchain UAV directly from the per-source compute pass.
            // No SoftwareBitmap copy, no MFT draw, no D3D11 remap, no present, no trimming.
            FeedBackingVideo(Requisite.IcSource, 0, 1, Requisite.OutputWidth, Requisite.OutputHeight, Requisite.OutputColorSpace);
        }
        else {
            // Theme-Dark backdrop for the standard CamVisual screen. (The low-light/IR
            // animated white is for one-off stacked-debug spot checks, set manually there.)
            ApplyAnimatedBackdrop(IcStandardControlMode.Video, Microsoft.UI.Color.FromArgb(255, 0x18, 0x1B, 0x1F));

            // pageScale and pageTransform are read here without a null check; they are first set
            // by RenderColumn.
            _ = page.SetClipping(viewClip);
            _ = page.SetTransform(pageScale);
            _ = page.SetRotation(new Int2((int)page.ModuleCurrent.Width, (int)page.ModuleCurrent.Height), pageTransform);
        }

        // Retirement runs on the UI thread after every frame, on both the direct and non-direct
        // paths. A full GC is also forced once per frame.
        idsp.TryEnqueue(() => {
            RetireBackingVideo();
            GC.Collect();
        });
    }

    //--------------------------------------------------------------------------------------------
}
