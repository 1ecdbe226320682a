/*
 * Re-applies the newest page's clip, scale, translation and rotation. Size comes from the
 * controller's manifest view and the active card's target. In debug mode it first starts a
 * background emulator first-frame fallback and a backing-feed flush. It reads lastPage, which
 * RenderCallback sets on another thread. It replaces viewClip, pageScale and pageTransform, which
 * RenderCallback then applies to later pages.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ComputeSharp;
using ImageFlow.Devices;
using Visualizer.Core;
using ImageFlow.Native;
using ImageFlow.Sources;
using Microsoft.UI;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.UI.Xaml.Shapes;
using Microsoft.UI.Xaml.Data;
using Visualizer.Controls.Common;
using Visualizer.TraceOut;

namespace Visualizer.Controls.CamVisual;

public sealed partial class CamVisual
{
    private void RenderColumn() {

        // Force Emulator get first frame
        if (RenderDebug) {
            // add this to the error and invoke a repair event
            if (this.FlowMap.IcSource is IcEmulatorSource Emulator
                && Emulator.Alpha is null
                && Emulator.Bravo is null
                && Emulator.Delta is null) {
                Trace.WriteLine("Missing observations - First Frame Nullptr Fix activated");

                // The task is discarded, so RenderColumn goes on without waiting for the emulator
                // to be patched.
                _ = Task.Run(async () => {
                    // Polls once a second for as long as the current source is anything other than
                    // an emulator source.
                    while (FlowMap.IcSource is not IcEmulatorSource) {
                        await Task.Delay(1000);
                    }

                    // now check for first frame emulator forwarding being broken and forward
                    if (FlowMap.IcSource is IcEmulatorSource Forwarded) {
                        var EmulatorFilename = LastResortEmulatorForward.Patch(Forwarded);
                        // Only a non-empty file name from Patch starts a new emulator stream, and
                        // that call's result is discarded too.
                        if (!string.IsNullOrEmpty(EmulatorFilename))
                            _ = FlowMap.Pump.Content.CreateEmulatorStream(EmulatorFilename);
                    }
                });
            }

            // Discarded, so the flush is not awaited before the page is transformed below.
            _ = FlushPendingD3D11BackingFeed();
        }

        // The volatile field is read once into Page, since RenderCallback can replace it; with no
        // page yet there is nothing to transform.
        if (lastPage is not { } Page)
            return;

        // Stays an all-zero rectangle when the active card is not a BoundingRectifyCard or has
        // neither target, so rotation then gets a 0×0 size.
        var RenderTarget = new global::Windows.Graphics.RectInt32();

        if (this.FlowMap.ActiveGroup.Card is BoundingRectifyCard card
            && (card.ActualTarget ?? card.UnitTarget) is { } target
        ) {
            RenderTarget = new global::Windows.Graphics.RectInt32(
                target.X,
                target.Y,
                target.Width,
                target.Height
            );
        }

        var view = Controller.ManifestView;
        var ImageEnclosureView = RetireOfWatch();

        // Set the clipping and scaling to match in full resolution
        viewClip = new RectangleGeometry { Rect = new(0, 0, view.Width, view.Height) };
        lastPage.SetClipping(viewClip); Page.SetClipping(viewClip);
        pageScale = new ScaleTransform    { ScaleX = ImageEnclosureView.ScaleX, ScaleY = ImageEnclosureView.ScaleY   };
        Page.SetTransform(pageScale);

        pageTransform = new CompositeTransform { TranslateX = ImageEnclosureView.Left, TranslateY = ImageEnclosureView.Top };
        // Rotation uses the card target's size, whereas the clip above uses the manifest view's
        // size.
        Page.SetRotation(new Int2(RenderTarget.Width, RenderTarget.Height), pageTransform);
    }
}
