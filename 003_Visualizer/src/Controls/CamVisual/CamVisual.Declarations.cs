/*
 * Declares shared members of the CamVisual camera control. It has a class-wide logger and bindable
 * dependency properties for the reserved title row height, an image-fix flag and two commands that
 * receive the control itself. It also holds static SVG image sources, mostly on/off pairs plus
 * field-of-view and camera-type icons. Because they are static, each image source is built once
 * when the type is first used and is then shared by every instance. Small records bundle a camera
 * with an integer generation for first-frame requests and watches, and DismissFirstFrame clears
 * the loading state.
 */
using System;
using System.Collections.Concurrent;
using System.Text.Json;

using NLog;

using BelreLix.Core;

using OpenCvSharp;
using WinAppTools;

using CommunityToolkit.Mvvm.Input;

using Windows.Foundation;
using Windows.UI;

using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Shapes;

using Visualizer.Controls.CustomControl;
using Visualizer.Resources;

namespace Visualizer.Controls.CamVisual
{
    public sealed partial class CamVisual : BaseControl
    {
        /// <summary>
        /// A single static logger, named after the declaring class by GetCurrentClassLogger, is
        /// shared by all CamVisual instances.
        /// </summary>
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The default of new GridLength(40) is an absolute 40-pixel height, which a binding or
        /// local value overrides per instance.
        /// </summary>
        public static readonly DependencyProperty ReservedTitleHeightProperty =
            DependencyProperty.Register(nameof(ReservedTitleHeight),
                                        typeof(GridLength),
                                        typeof(CamVisual),
                                        new PropertyMetadata(new GridLength(40)));

        /// <summary>
        /// This wrapper only forwards to GetValue and SetValue, and XAML bindings write through the
        /// property system rather than this setter. Any logic added here would therefore be skipped
        /// when the value comes from a binding.
        /// </summary>
        public GridLength ReservedTitleHeight
        {
            get => (GridLength)GetValue(ReservedTitleHeightProperty);
            set => SetValue(ReservedTitleHeightProperty, value);
        }

        // grid on/off
        private static readonly SvgImageSource GridOnImage = new SvgImageSource(new Uri(Visualizer.Resources.AssetsUri.GridOn));
        private static readonly SvgImageSource GridOffImage = new SvgImageSource(new Uri(Visualizer.Resources.AssetsUri.GridOff));

        // freeze on/off
        private static readonly SvgImageSource FreezeOnImage = new SvgImageSource(new Uri(Visualizer.Resources.AssetsUri.FreezeOn));
        private static readonly SvgImageSource FreezeOffImage = new SvgImageSource(new Uri(Visualizer.Resources.AssetsUri.FreezeOff));

        // zoom on/off
        private static readonly SvgImageSource ZoomOnImage = new SvgImageSource(new Uri(Visualizer.Resources.AssetsUri.ZoomOn));
        private static readonly SvgImageSource ZoomOffImage = new SvgImageSource(new Uri(Visualizer.Resources.AssetsUri.ZoomOff));

        // rotate on/off
        private static readonly SvgImageSource RotateOnImage = new SvgImageSource(new Uri(Visualizer.Resources.AssetsUri.RotateOn));
        private static readonly SvgImageSource RotateOffImage = new SvgImageSource(new Uri(Visualizer.Resources.AssetsUri.RotateOff));

        // keystone on/off
        private static readonly SvgImageSource KeystoneOnImage = new SvgImageSource(new Uri(Visualizer.Resources.AssetsUri.KeystoneOn));
        private static readonly SvgImageSource KeystoneOffImage = new SvgImageSource(new Uri(Visualizer.Resources.AssetsUri.KeystoneOff));

        // enhance on/off
        private static readonly SvgImageSource EnhanceOnImage = new SvgImageSource(new Uri(Visualizer.Resources.AssetsUri.EnhanceOn));
        private static readonly SvgImageSource EnhanceOffImage = new SvgImageSource(new Uri(Visualizer.Resources.AssetsUri.EnhanceOff));

        // v-mirror on/off
        private static readonly SvgImageSource VMirrorOnImage = new SvgImageSource(new Uri(Visualizer.Resources.AssetsUri.VMirrorOn));
        private static readonly SvgImageSource VMirrorOffImage = new SvgImageSource(new Uri(Visualizer.Resources.AssetsUri.VMirrorOff));

        // h-mirror on/off
        private static readonly SvgImageSource HMirrorOnImage = new SvgImageSource(new Uri(Visualizer.Resources.AssetsUri.HMirrorOn));
        private static readonly SvgImageSource HMirrorOffImage = new SvgImageSource(new Uri(Visualizer.Resources.AssetsUri.HMirrorOff));

        // focus on/off
        private static readonly SvgImageSource FocusOnImage = new SvgImageSource(new Uri(Visualizer.Resources.AssetsUri.FocusOn));
        private static readonly SvgImageSource FocusOffImage = new SvgImageSource(new Uri(Visualizer.Resources.AssetsUri.FocusOff));
        /// <summary>
        /// This third image gives the focus icon three states, where the other toggles above have
        /// only an on and an off image.
        /// </summary>
        private static readonly SvgImageSource FocusDisableImage = new SvgImageSource(new Uri(Visualizer.Resources.AssetsUri.FocusDisable));

        // fov
        private static readonly SvgImageSource SvgFov80 = new SvgImageSource(new Uri(Visualizer.Resources.AssetsUri.InnerCamFov80));
        private static readonly SvgImageSource SvgFov120 = new SvgImageSource(new Uri(Visualizer.Resources.AssetsUri.InnerCamFov120));

        // idoc-cam
        private static readonly SvgImageSource SvgIDocCamFront = new SvgImageSource(new Uri(Visualizer.Resources.AssetsUri.InnerCamIDocCamFront));
        private static readonly SvgImageSource SvgIDocCamNormal = new SvgImageSource(new Uri(Visualizer.Resources.AssetsUri.InnerCamIDocCamNormal));
        /// <summary>
        /// Each camera type gets its own static image, so switching icons only swaps a reference
        /// and never reloads the asset.
        /// </summary>
        private static readonly SvgImageSource SvgIDocCamTelephoto = new SvgImageSource(new Uri(Visualizer.Resources.AssetsUri.InnerCamIDocCamTelephoto));
        private static readonly SvgImageSource SvgIDocCamUltraWide = new SvgImageSource(new Uri(Visualizer.Resources.AssetsUri.InnerCamIDocCamUltraWide));

        // image fix size changed
        public static readonly DependencyProperty IsFixImageSizeChangedProperty =
            DependencyProperty.Register(nameof(IsFixImageSizeChanged),
                                        typeof(bool),
                                        typeof(CamVisual),
                                        new PropertyMetadata(false));

        /// <summary>
        /// The value defaults to false through the metadata registered above, so image fixing
        /// starts disabled unless a binding sets it.
        /// </summary>
        public bool IsFixImageSizeChanged
        {
            get => (bool)GetValue(IsFixImageSizeChangedProperty);
            set => SetValue(IsFixImageSizeChangedProperty, value);
        }

        /// <summary>
        /// The property is typed RelayCommand&lt;CamVisual&gt;, so the command parameter is the
        /// control instance itself. It stays null until a binding or assignment supplies a command.
        /// </summary>
        public static readonly DependencyProperty ImageSizeChangedCommandProperty =
            DependencyProperty.Register(nameof(ImageSizeChangedCommand),
                                        typeof(RelayCommand<CamVisual>),
                                        typeof(CamVisual),
                                        new PropertyMetadata(null));

        public RelayCommand<CamVisual>? ImageSizeChangedCommand
        {
            // Casting an unset (null) value to this reference type yields null rather than
            // throwing, so an unbound command reads as null.
            get => (RelayCommand<CamVisual>)GetValue(ImageSizeChangedCommandProperty);
            set => SetValue(ImageSizeChangedCommandProperty, value);
        }

        /// <summary>
        /// This command is registered the same way as ImageSizeChangedCommand: it takes the control
        /// as parameter and defaults to null.
        /// </summary>
        public static readonly DependencyProperty RequiredImageFixDisableCommandProperty =
            DependencyProperty.Register(nameof(RequiredImageFixDisableCommand),
                                        typeof(RelayCommand<CamVisual>),
                                        typeof(CamVisual),
                                        new PropertyMetadata(null));

        public RelayCommand<CamVisual>? RequiredImageFixDisableCommand
        {
            get => (RelayCommand<CamVisual>)GetValue(RequiredImageFixDisableCommandProperty);
            set => SetValue(RequiredImageFixDisableCommandProperty, value);
        }

        /// <summary>
        /// 로딩 스피너를 숨깁니다.
        /// </summary>
        private void DismissFirstFrame()
        {
            // Only the flag is reset here; no camera, generation or frame state is touched.
            IsLoading = false;
        }

        /// <summary>
        /// As a positional record, two requests with the same camera, relock flag and generation
        /// compare equal by value. Generation is an integer tag carried alongside each request.
        /// </summary>
        private sealed record AeFirstFrameRequest(IcCamera Camera, bool IsRelock, int Generation);

        /// <summary>
        /// This record pairs a camera with a generation number, like the request record but without
        /// the relock flag.
        /// </summary>
        private sealed record FirstFrameWatch(IcCamera Camera, int Generation);

        private sealed partial record FirstFrameRetryInfo(string CameraModel, int Width, int Height, int Fps, long Timestamp, string FirstStreamError);
    }
}
