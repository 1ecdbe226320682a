using System.Runtime.CompilerServices;
using ComputeSharp;
using ImageFlow.Context;
using ImageFlow.Devices;
using ImageFlow.IcRender;
using ImageFlow.Native;
using ImageFlow.Sources;
using Microsoft.UI;
using Microsoft.UI.Windowing;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.UI.Xaml.Shapes;
using Visualizer.TraceOut;
using Point = Windows.Foundation.Point;
using Size=Windows.Foundation.Size;

namespace Visualizer.Controls.CamVisual;

/// <summary>
/// Implements the code for the dynamic camera controller and editor at the core of the Visualizer
/// main application. Input streams are input here, they are pushed to View frames.
/// </summary>

public sealed partial class CamVisual
{
    // When the window spans displays with different DPI, the render callbacks will be coming in with different DPI X and Y
    // values for the two views. Since the ManifestView must be in DIPs, the video is adjusted accordingly
    private float displayDpiXScale;
    /// <summary>
    /// These scales are declared but not read anywhere in this class.
    /// </summary>
    private float displayDpiYScale;

    //--------------------------------------------------------------------------------------------

    private void PrepareDisplay()
    {
        // The remainder of the display setup requires the Facet.
        SetFlowFacet();

        // First frame is likely already here; don't hamper any pixel buffers.
        ConformToContext();

        // Note that handling is done automatically when the Source is rendered with its child pages.
    }

    //--------------------------------------------------------------------------------------------

    private void ConformToContext()
    {
        // Calculate display metrics. Since the MediaPlayer node isn't represented by any of our
        // Controller's Facets, we need to just calculate the rendering essentials.

        var lRawWindow = renderTarget?.Owner;
        // Before Initialize there is no owner, so no clip or scale is computed.
        if (lRawWindow == null)
            return;

        // ManifestView must win here so the mask object can be applied before the view appears.
        Int2 lManifestView;

        // A card's view size takes priority over ManifestView.
        if (FlowMap.ActiveGroup.Card is BoundingRectifyCard card)
        {
            // The layers have hooked into a specific FrameCard for rendering
            lManifestView = new Int2( card.ViewWidth, card.ViewHeight );
        }
        else
        {
            // ManifestView is in DIPs, so the clip is also in DIPs.
            lManifestView = new Int2( Controller.ManifestView.Width, Controller.ManifestView.Height );
        }

        // Create mask clip — one-shot, not part of the render callback loop.
        // Clip lives in lManifestView coordinates (= ImageEnclosureView logical
        // units). The backing video feed writes to a fixed-size swapchain at the
        // panel's natural canvas, which may differ — the fit is handled below via
        // the AbsoluteGeometry's uniform-stretch (Container.Width/page.W).
        viewClip = new RectangleGeometry
        {
            Rect = new Windows.Foundation.Rect(0, 0, lManifestView.X, lManifestView.Y)
        };

        // We now iterate the AbsoluteGeometry Faces, finding the proper size to translate for the render
        var AnchorFill = pageScale.AbsoluteGeometry;

        // page.Geometry is in ECF canvas units (Module 540 = 90 rows × 6 px,
        // Incursion 480 = 80 rows × 6 px), NOT physical pixels — RenderChannels.WriteValue
        // uses page.ImageWidth as the per-module pitch (PixelStep = ImageWidth / Module).
        // The previous ImplementRender sized pages to the AnchorFill Container, so the
        // Container was already at physical resolution and the stretch degenerated to
        // identity. The decoupled E2E path lets pages live in canvas units, so the visualize
        // render has to stretch at draw time. Otherwise pages render at 540×540 even when
        // the ECF still writes at 2160×2160 (or any other scaled output).
        //
        // Fit-within (uniform stretch with preserved aspect) rather than per-axis
        // independent: at the decoupled-plus zoom state the AnchorFill Container
        // may be non-square (e.g. 680×853 at logical, with panel origin   offset),
        // and per-axis stretch squashes the square page non-uniformly. Picking
        // the min ratio shows the whole square page square (letterboxing along
        // the long Container axis); matches the decoupled producer's BBox-fit
        // IcSourceMath.

        if (lastPage is { Geometry: var pageGeom })
        {
            // Taking the smaller ratio fits the page inside its container; for example, with
            // AnchorFill 680×853 and a 540×540 page, s = min(1.259, 1.580) = 1.259.
            float sx = (AnchorFill.Right  - AnchorFill.Left) / pageGeom.Width;
            float sy = (AnchorFill.Bottom - AnchorFill.Top)  / pageGeom.Height;
            float s = MathF.Min(sx, sy);
            // A zero-sized page makes the ratio infinite or NaN, so the scale falls back to 1 to
            // avoid an unusable transform.
            if (!float.IsFinite(s) || s <= 0f) s = 1f;

            // Re-center the page within the AnchorFill Container when one axis
            // letterboxes. The decoupled producer's IcSourceMath::ComputeBBoxFit
            // centers BBox using resolution > 0 else 1.0; AnchorFill.Left/Top
            // mirror that 1.0 fall-through, so the page lands at logical canvas
            // center when the user hasn't panned via the SmartPatch AABB drag.
            float xOffset = AnchorFill.Left + (AnchorFill.Right  - AnchorFill.Left - pageGeom.Width  * s) * 0.5f;
            // In the example above, xOffset = Left + 0 and yOffset = Top + (853 − 680)/2 = Top +
            // 86.5, which centers the page vertically.
            float yOffset = AnchorFill.Top  + (AnchorFill.Bottom - AnchorFill.Top  - pageGeom.Height * s) * 0.5f;

            // The same s is used on both axes to keep the square page square.
            AnchorFill.SetOffsetScale(xOffset, yOffset, s, s);
        }
        else if (!float.IsFinite(AnchorFill.Width) || AnchorFill.Width <= 0f)
        {
            // Without a page, a non-finite or zero width falls back to the full Range size.
            AnchorFill.SetOffsetWidthHeight(AnchorFill.Range.Width, AnchorFill.Range.Height);
        }

    }

    //--------------------------------------------------------------------------------------------

    private void SetFlowFacet()
    {

    }

    //--------------------------------------------------------------------------------------------

    private Facet.SmartPatch RetireOfWatch()
    {
        // Only ScaleX is set, so ScaleY, Left and Top keep the defaults of SmartPatch.
        var CamMetrics = new Facet.SmartPatch()
        {
            ScaleX = 1,
        };
        // A new patch is returned on each call, so callers never share its state.
        return CamMetrics;
    }
}
