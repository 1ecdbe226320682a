using System.Runtime.CompilerServices;
using BelreLix.BindingContext;
using BelreLix.BindingContext.Core;
using BelreLix.Core;
using ComputeSharp;
using ImageFlow.Devices;
using Microsoft.UI;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using CircularBorder=Visualizer.Controls.CustomControl.CustomCircularBorder;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.UI.Xaml.Shapes;
using Visualizer.Controls.Common;
using Visualizer.Core;

namespace Visualizer.Controls.CamVisual;

/// <summary>
/// This multi-purpose control represents a full-scale camera visualizer, with controls.
/// The intention is to include this control multiple times in an array-like manner in order
/// to allow simultaneous camera control for side-by-side comparison.
///
/// Operation of a CamVisual is as follows:
/// 1) FindCams is opened, and the user manually selects a camera
/// 2) The Camera(s) are delivered to this control in an StdModuleBased MVVM Contract
/// 3) We assign the Camera to the Source
/// 4) With any adjustments made to the Source Camera's contract, we are ready to present
/// </summary>
public sealed partial class CamVisual : BaseControl
{
    // Lazily-created BackgroundBlurEffect for the full preview surface.
    private global::ImageFlow.Shaders.BackgroundBlurEffect? blurEffect;
    /// <summary>
    /// Set once in Initialize; the full-preview effect in blurEffect is created separately by
    /// InstallBackgroundBlur.
    /// </summary>
    private global::ImageFlow.Shaders.BackgroundBlurEffectDirect? blurEffectDirect;

    /// <summary>
    /// Tracks the camera bound by OnCurrentCameraChanged, so the previous camera can be unhooked
    /// from RenderCallback before a new one is taken.
    /// </summary>
    private IcCamera? currentCamera;

    // Per-CamVisual subscription to global stream errors (e.g. MF_E_SHUTDOWN).
    // Raised by CameraManager.StreamError. We filter by camera id so the banner
    // lights up only for CamVisuals running the affected device.
    private CameraManager.StreamErrorEventHandler? streamErrorHandler;

    // Per-CamVisual render target. Captures the element whose dispatcher receives the
    // work queued from RenderCallback, so the pipeline thread never has to look up a
    // WinUI element itself.
    private RenderTarget? renderTarget;

    // Process-wide holder for the most-recently-registered CamVisual in Channels mode.
    // Used by ChannelsDebugDialog to forward a decoded QR to whichever CamVisual is
    // currently active. Multi-row use picks the last writer; verification only ever
    // uses a single Channels CamVisual at a time.
    public static CamVisual? ActiveChannelsVisual;
    public IcCamera Input;

    // Exposes the currently-bound camera (or null if none) so callers like the barcode
    // session manager can register / deregister without reaching into FlowMap/Icsource.
    public IcCamera? CurrentInput => currentCamera;

    /// <summary>
    /// The constructor only builds the visual tree and binds the diagnostics panel; camera and
    /// contract wiring wait for Connect and Initialize.
    /// </summary>
    public CamVisual()
    {
        this.InitializeComponent();
        // Connect subscribes OnUnloaded again, so after Connect the handler is attached twice; it
        // is empty, so the duplicate has no effect.
        this.Unloaded += OnUnloaded;
        RcaAlerter.BindToControl(RcaDiagnosticsPanel);
    }

    /// <summary>
    /// Nothing is released here, so a control that unloads and loads again keeps its camera, source
    /// and callbacks.
    /// </summary>
    private void OnUnloaded(object sender, RoutedEventArgs e)
    {
        // Transient detach (theme switch, Frame.Navigate, etc.) — Input/FlowMap/MediaControl
        // stay bound so the composition graph stays intact.
    }

    /// <summary>
    /// Both halves are implemented in CamVisual.Render.cs; RenderCallback calls them from the
    /// pipeline thread and from the dispatcher respectively.
    /// </summary>
    private partial void FeedBackingVideo(global::ImageFlow.Sources.IcSource Source, int SourceX, int SourceY, uint OutputWidth, uint OutputHeight, ColorSpace OutputColorSpace);
    private partial void RetireBackingVideo();

    // The element whose dispatcher receives the per-frame work.
    private sealed class RenderTarget
    {
        /// <summary>
        /// Assigned in Initialize from FlowItem; until then renderTarget is null and every frame
        /// path returns early.
        /// </summary>
        public Selector Owner = null!;
    }

    //--------------------------------------------------------------------------------------------
    // Attachment to the master multi-generational catalog pair.
    //--------------------------------------------------------------------------------------------

    public override void Connect(ContractBase? Actual, ContractBase? Cumulative)
    {
        // The BaseControl class makes this Updated step pretty clear. Basically we
        // have to get our 2-element 'stack' generated properly, with an ActualCatalog
        // on the bottom, and a CumulativeCatalog on the top.

        Manifold.Connect(Actual, Cumulative);

        // Push the Controller's facets into the Model BEFORE we arm any Source/render
        // callback. Otherwise the IcSource can mint a frame at the default AutoCropLayer
        // (Ic1x1 = centered 1:1), which the controller's Cumulative.AutoCropLayer would
        // have caught corrected within microseconds — minting a 16888-row (112 MB) staging
        // block alongside the cropped block. Both end up resident and the dv-claims don't
        // alias.
        Controller.PushContractToModel();

        // Update any settings we can from the App Settings record
        // This call considers App-level adjustments
        ApplyStoredAppSettings();

        // Coordinate inputs, outputs, burden gates, and mutual perplexes with each other.
        Conduit();

        // Wire up the background blur pipeline so the BackgroundBlurEffectDirect
        // is live BEFORE IcSource arms. Otherwise the very first rendered frame is
        // BelreLix's stock bilinear downsample, then geometric placement, then a
        // second frame with the custom shader.
        InstallBackgroundBlur();

        // Support cleanup of a Loaded event when control disappears from view
        Loaded += OnLoaded;

        // Wire up the Controls default/explicit assignments, again from the Actual catalog
        PostureInitialization();

        // Make sure we dispose of our camera stuff before we go away
        this.Unloaded += OnUnloaded;
    }

    //--------------------------------------------------------------------------------------------
    // This is basically the Constructor for the Control from the NC Base Class. However, we need
    // to take care of any magic initializations here from the Platform GUI too.
    //--------------------------------------------------------------------------------------------

    public new void Initialize(ContractBase Actual, ContractBase Cumulative)
    {
        // The base initialization must run first so that the Actual and Cumulative contracts exist
        // before the private Initialize restores state from them.
        base.Initialize(Actual, Cumulative); // Calls BaseControl.Initialize
        Initialize();
    }

    //--------------------------------------------------------------------------------------------

    private void Initialize()
    {
        // These restore steps must come before renderTarget is created, because frames are only
        // forwarded once renderTarget is set.
        RestorePerceivings();
        RestoreMutualPerplex();
        RestoreMisc();

        // Frames are dropped until this assignment, because RenderCallback, FeedBackingVideo and
        // ConformToContext all return when Owner is unavailable.
        renderTarget = new RenderTarget { Owner = this.FlowItem };
        blurEffectDirect = new global::ImageFlow.Shaders.BackgroundBlurEffectDirect(global::ImageFlow.Resources.BlurResources.BlurFullClause);

        // Connect also subscribes OnLoaded, so when both run, OnLoaded fires twice per load; the
        // handler only assigns values, so repeating it gives the same result.
        this.Loaded += OnLoaded;
        StartFindCam();
    }

    //--------------------------------------------------------------------------------------------

    /// <summary>
    /// Creates an instance of the BackgroundBlurEffect and initializes its resource clauses.
    /// </summary>
    private void InstallBackgroundBlur() {
        // Each call replaces any earlier instance, so calling this more than once leaves only the
        // last effect referenced.
        blurEffect = new global::ImageFlow.Shaders.BackgroundBlurEffect(
            global::ImageFlow.Resources.BlurResources.BlurFullClause,
            global::ImageFlow.Resources.BlurResources.BlurQuartClause
        );
    }

    //--------------------------------------------------------------------------------------------

    private void OnLoaded(object sender, RoutedEventArgs e)
    {

        // Identify the RenderTarget
        var RenderTarget = new Windows.Graphics.RectInt32();

        // A card's ActualTarget takes priority over its UnitTarget, and Sandbox.Universal.Target
        // is used when neither is set or no card is selected.
        if (this.FlowItem.SelectedItem is BoundingRectifyCard card)
            RenderTarget = card.ActualTarget ?? card.UnitTarget ?? Sandbox.Universal.Target;
        else
            RenderTarget = Sandbox.Universal.Target;

        // Only the still and video modes size ManifestView from RenderTarget; the specialized
        // modes below set a fixed size instead.
        switch(this.FlowMap.DeviceView) {
            case IcStandardControlMode.StillRaw:
            case IcStandardControlMode.StillProcessed:
                Controller.FlowView = Core.FlowVisualMap.Still;
                Controller.ManifestView = new Facet.VisualView(RenderTarget.Width, RenderTarget.Height);
                break;

            case IcStandardControlMode.Video:
                Controller.FlowView = Core.FlowVisualMap.Video;
                Controller.ManifestView = new Facet.VisualView(RenderTarget.Width, RenderTarget.Height);
                break;
        }

        // Channel-mode CamVisual — 90×120 grid in 540×720 px, 6 px per module, top-left
        // oriented, OCR-clipped to nothing (free space up front), Arrangement backdrop.
        if (this.FlowMap.DeviceView == IcStandardControlMode.Channels) {
            // Bottom is 120 here; on a 720-high view that leaves 600 rows, while the 540 width is
            // 90 modules of 6 px.
            Controller.AutoCropLayer = new Facet.CropLayer { Left = 0, Top = 0, Right = 0, Bottom = 120 };
            Controller.ManifestView = new Facet.VisualView(540, 720);
            // A later Channels CamVisual overwrites this static, so only the most recently loaded
            // one receives forwarded results.
            ActiveChannelsVisual = this;
        }
        // OcrVision — same nominal coord-space as Channels so the parser sees the same frames,
        // backdrop = None (no RoundToClump) so we see what RoundToClump is doing by comparison.
        // Live recognition results are surfaced into the header LED rather than the panel below.
        else if (this.FlowMap.DeviceView == IcStandardControlMode.OcrVision) {
            // These are the same crop and view values as Channels, so both modes work in the same
            // 540×720 coordinate space.
            Controller.AutoCropLayer = new Facet.CropLayer { Left = 0, Top = 0, Right = 0, Bottom = 120 };
            Controller.ManifestView = new Facet.VisualView(540, 720);
        }
        // VirtualCam — flat 540×540 output of the render-stage basis-space sample.
        // No resolution stage, no crop, no scale.
        else if (this.FlowMap.DeviceView == IcStandardControlMode.VirtualCam) {
            // All crop edges are zero and no scale layer or resolution stage is set, so the output
            // is the full 540×540 sample.
            Controller.AutoCropLayer = new Facet.CropLayer { Left = 0, Top = 0, Right = 0, Bottom = 0 };
            Controller.ManifestView = new Facet.VisualView(540, 540);
        }
        // IrisEncodeLite — final-stage tunnel-closure operator above the arrangement; every
        // surviving edge becomes a tunnel target at the rounded arc-distance, so list mass
        // drops. No resolution stage — arrangement nice and legible, K fixed at the controller.
        // Same NOMINAL coords as Arrangement (540×720, 6px modules) so RcaAlerter captures line
        // up against the same pre-RoundToClump basis space.
        else if (this.FlowMap.DeviceView == IcStandardControlMode.IrisEncodeLite) {
            // This matches the Channels geometry, so RcaAlerter captures line up across the two
            // modes.
            Controller.AutoCropLayer = new Facet.CropLayer { Left = 0, Top = 0, Right = 0, Bottom = 120 };
            Controller.ManifestView = new Facet.VisualView(540, 720);
        }
        else if (this.FlowMap.DeviceView is not (IcStandardControlMode.StillRaw or IcStandardControlMode.StillProcessed or IcStandardControlMode.Video)) {
            // New RcaAlerter channel (e.g. RcaIterationEncode) registers via record syntax;
            // synthesize the per-width tuple on demand for the .With lookups that follow.
            var fam = (int)this.FlowMap.DeviceView / RcaAlerter.Stride;
            // Indexing Pr first makes an unregistered family fail with an index error here, before
            // Cr is read.
            _ = RcaAlerter.Pr[fam];
            // Height maps to a row index: 144, 180, 240, 360 and 540 give 0 to 4, and any other
            // height, including an unset NaN, falls back to 5.
            var cfg = RcaAlerter.Cr[fam][this.Height switch {
                144 => 0, 180 => 1, 240 => 2, 360 => 3, 540 => 4, _ => 5
            }];

            // set the resolution stage
            Controller.ResolutionView = ImageFlow.Native.ResolutionStage.Resolution480p;

        // The left, top and right edges come from the per-height configuration, while Bottom is
        // always 60 in this branch.
        Controller.AutoCropLayer = new Facet.CropLayer {
            Left = cfg.CropLeft,
            Top  = cfg.CropTop,
            Right = cfg.CropRight,
            Bottom = 60
        };
        // The scaled output is fixed at 540×540, and cfg supplies only the aspect ratio.
        Controller.AutoScaleLayer = new Facet.ScaleLayer(540, 540, cfg.RatioWidth, cfg.RatioHeight);
        }
    }

    //--------------------------------------------------------------------------------------------

    protected override void OnControllerPositionChanged(string PropertyName) {
        // This keeps the surface size equal to ManifestView every time OnLoaded or
        // ConformToContext changes it.
        if (PropertyName == nameof(Controller.ManifestView)) {
            FlowMap.SurfaceWidth = Controller.ManifestView.Width;
            FlowMap.SurfaceHeight = Controller.ManifestView.Height;
        }
    }

    //--------------------------------------------------------------------------------------------

    private void Conduit()
    {
        // The subscription order is significant: the camera-change handler is attached before the
        // source and property handlers, so it detaches the old source first.
        ConduitFlowMap();
        ConduitIcSource();
        ConduitComboBox();
        ConduitMediaControl();
    }

}
