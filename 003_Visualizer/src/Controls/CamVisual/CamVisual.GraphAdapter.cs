using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.WindowsRuntime;
using BelreLix.BindingContext;
using BelreLix.BindingContext.Core;
using BelreLix.Core;
using ComputeSharp;
using ImageFlow.Devices;
using ImageFlow.Native;
using ImageFlow.Shaders;
using ImageFlow.Sources;
using Microsoft.UI;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.UI.Xaml.Shapes;
using Windows.Storage.Streams;
using Visualizer.Core;
using Visualizer.Pops;
using Visualizer.TraceOut;
using Point=Windows.Foundation.Point;

namespace Visualizer.Controls.CamVisual;

/// <summary>
/// Implements the code behind for the CamVisual control class. It relates directly to:
///     1) CamVisual.xaml.
/// </summary>

public sealed partial class CamVisual
{

    /// <summary>
    /// Attaching this handler runs a source swap on each camera change, and that swap unhooks
    /// RenderCallback from the previous source.
    /// </summary>
    private void ConduitFlowMap() {
        FlowMap.CurrentCameraChanged += OnCurrentCameraChanged;
    }

    //--------------------------------------------------------------------------------------------

    private void ConduitIcSource() {
        // Get informed when a main source drops, so we can reset the flow
        FlowMap.IcSourceChanged += OnIcSourceChanged;
    }
    //--------------------------------------------------------------------------------------------

    private void ConduitComboBox() {
        void UpdateSelection(object PropertyName)
        {
            // Only clearing the camera touches the selection; choosing a new camera leaves
            // SelectedIndex as it is.
            if (PropertyName is nameof(FlowMap.CurrentCamera))
            {
                if (FlowMap.CurrentCamera is null)
                    FlowMap.SelectedIndex = -1;

            }
            else if (PropertyName is nameof(FlowMap.DeviceSetting))
            {
                // If no camera is bound, the setting stays on FlowMap and is not pushed to the
                // device.
                if (FlowMap.CurrentCamera is IcCamera Camera)
                {
                    Camera.AutoCaptureSetting = FlowMap.DeviceSetting;
                    Debug.Print(FlowMap.DeviceSetting.ToString());

                    // An extra collection runs only for the 1280×720 at 30 fps setting.
                    if (FlowMap.DeviceSetting is IcCaptureSetting
                        {
                            FrameRate: 30,
                            Size.Width: 1280,
                            Size.Height: 720
                        })

                        GC.Collect();
                }
            }
        }

        // A lambda is attached here and never removed, so it lasts as long as FlowMap does.
        FlowMap.PropertyChanged += (_, e) => UpdateSelection(e.PropertyName);
    }

    //--------------------------------------------------------------------------------------------

    private void ConduitMediaControl() {
        // Attached once per Conduit call; calling Connect again would add a second subscription.
        MediaControl.PropertyChanged += OnMediaControlPropertyChanged;
    }

    //--------------------------------------------------------------------------------------------
    // Camera selection and source life cycle
    //--------------------------------------------------------------------------------------------

    private void OnCurrentCameraChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Disconnect previous camera source BEFORE replacing — prevents
        // OnIcSourceChanged from firing during teardown
        if (currentCamera is { } PrevCam)
        {
            // The callback must be unhooked before the source is nulled, or frames from the old
            // camera could still reach this view.
            PrevCam.IcSource.IPT(RenderCallback);
            PrevCam.IcSource = null;

            // Release any shared PipeComboGemnist entries so a later CamVisual instance on
            // the same CamBundle can rebuild a fresh pipeline. Only triggers if no other
            // IC_Source graph still references the bundle (Mgt.RefsToBundle check).
            PrevCam.TryReleasePipeCombo();
        }

        // Instantiate a variable Source per device type. One source per camera, for each
        // camera. With IPC, we can expect to be able to switch cameras in the future.
        if ((currentCamera = FlowMap.CurrentCamera) == null)
            return;

        // An existing source is reused and the renderer is not reset, so only a freshly created
        // source restarts the diagnostics.
        if (currentCamera.IcSource is null)
        {
            // CreateSource must come before ResetRenderer, because the reset reads the camera's
            // PipeCombo.
            currentCamera.CreateSource();

            // Reset the phases of Renderers
            ResetRenderer();
        }
    }

    //--------------------------------------------------------------------------------------------

    // Used to defeat a Sleep that's 'supposed' to take 25ms before camera switch
    public bool RetainResetRenderer {
        // Setting true selects ParBitControlled and false selects P0Def; the property cannot be
        // read back.
        set => Mgt.Sec.ParDC.R = value ? Catalog.Hermetic.ParBitControlled : Catalog.Hermetic.P0Def;
    }

    //--------------------------------------------------------------------------------------------

    private void ResetRenderer() {
        // Nothing happens when there is no current camera.
        if (currentCamera is { PipeCombo: var pipeCombo })
            WireDiagCard.StartForBackingSource(pipeCombo);
    }

    //--------------------------------------------------------------------------------------------

    private void OnIcSourceChanged(PropertyChangedEventArgs e) {
        var previous = e.PreviousPropertyValue;

        // Only an IcSource replacement is handled; other property names fall through with no
        // effect.
        if (e is { PropertyName: nameof(FlowMap.IcSource) })
        {
            switch (previous)
            {
                case IcSource Source:
                    // Detach the error handlers from the source being replaced
                    Source.ActivateError -= ErrorActivating;
                    // Both handlers must be removed so that a replaced source cannot keep this
                    // control alive or report into it.
                    Source.FaultExcept -= ErrorFaulted;
                    break;
            }
        }
    }

    //--------------------------------------------------------------------------------------------

    private void OnCrowdHandler(PageMediaItem page) {
        // The page transition is 'sweep mode'. The camera frame is cropped and scaled
        // into the desired final presentation. Effectively, this is a 'clip mask'
        // cleanup operation, and clip mask rendering.

        if (page.FlowItem != null && renderTarget?.Owner is { } owner)
        {
            // The stream is disposed before the queued lambda runs, so the lambda uses only the
            // already-copied bitmap.
            using (var stream = page.GetNextVirtualPuller().CreateStream())
            {
                // Creating a WriteableBitmap off the UI thread depends on this handler's calling
                // thread, and its size comes from ModuleCurrent.
                var display = new WriteableBitmap((int)page.ModuleCurrent.Width, (int)page.ModuleCurrent.Height);

                // Bytes are copied as they are, so the stream must already be in the bitmap's
                // pixel format and size.
                stream.AsStream().CopyTo(display.PixelBuffer.AsStream());
                display.Invalidate();

                // If the enqueue fails, the frame is discarded without notice.
                bool enqueued = owner.DispatcherQueue.TryEnqueue(() =>
                {
                    // Even if the Render isn't ready to crop and scale, we still want to see what we've got.

                    if (this.FlowMap.DeviceView is IcStandardControlMode.StillRaw or IcStandardControlMode.StillProcessed
                        && owner.SelectedIndex is 0)
                    {
                        // Setting ItemsSource to null first forces the control to rebuild its
                        // items even when an equal collection is assigned.
                        owner.ItemsSource = null;
                        owner.ItemsSource = new[] { page.FlowItem };

                        // Make the thing visible
                        FlowItem.ItemsSource = null;

                        // The frame image is shown only for still modes on the first owner item;
                        // otherwise the bitmap is dropped.
                        FlowItem.ItemsSource = new[] { new Image
                        {
                            Source = display
                        }};
                    }

                    // A full garbage collection is forced for every frame handled here.
                    GC.Collect();
                });
            }
        }
    }

    //--------------------------------------------------------------------------------------------
}
