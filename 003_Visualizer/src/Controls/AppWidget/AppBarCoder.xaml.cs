/*
 * Decodes barcodes from a raw BGRA pixel buffer with a ZXingCpp reader built once in the
 * constructor, and converts each hit into a BarCodeResult holding its text and four corner points.
 * Invalid input, no hits and decoder exceptions all produce an empty array, so callers need only
 * check the length. ForceStop and InvokeMainFunction do nothing, and GetMainIcon hands out one
 * shared SVG icon.
 */
using System;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Imaging;
using Visualizer.Controls.Common;
using Visualizer.Helpers;
using WinRT;
using ZXingCpp;
using Point = Windows.Foundation.Point;

namespace Visualizer.Controls.AppWidget
{
    public sealed partial class AppBarCoder : AppWidgetBase
    {

        private readonly BarcodeReader qrReader;

        public override void ForceStop()
        {

            // do nothing
        }

        public override void InvokeMainFunction()
        {

            // do nothing
        }

        public AppBarCoder()
        {

            // Searches every format, trying rotated and downscaled images, while inverted
            // (light-on-dark) codes are not tried.
            qrReader = new BarcodeReader()
            {
                Formats = BarcodeFormat.All,
                TryHarder = true,

                TryRotate = true,
                TryDownscale = true,
                TryInvert = false
            };

            InitializeComponent();
        }

        public BarCodeResult[] QrDecode(byte[] imageBytes, int width, int height, int channel)
        {
            // A 640x480 image with 4 channels needs 1,228,800 bytes.
            int requiredBytes = width * height * channel;

            // Only 4 channels pass, because the view below reads the bytes as BGRA. A longer
            // buffer is accepted.
            if (imageBytes == null || width <= 0 || height <= 0 || channel != 4 || imageBytes.Length < requiredBytes)
            {
                return [];
            }

            try
            {
                var view = new ImageView(imageBytes, width, height, ImageFormat.BGRA);

                var results = qrReader.From(view);

                if (results == null || results.Length == 0)
                {
                    return [];
                }

                var typedResults = new BarCodeResult[results.Length];

                for (int i = 0; i < results.Length; i++)
                {
                    var position = results[i].Position;

                    // Corners run clockwise from top-left, in image pixel coordinates.
                    var corners = new Point[] {

                         new((float)position.TopLeft.X, (float)position.TopLeft.Y),
                         new((float)position.TopRight.X, (float)position.TopRight.Y),
                         new((float)position.BottomRight.X, (float)position.BottomRight.Y),
                         new((float)position.BottomLeft.X, (float)position.BottomLeft.Y),
                    };

                    typedResults[i] = new BarCodeResult(results[i].Text, corners);
                }

                return typedResults;
            }
            catch (Exception ex)
            {
                // Exceptions never leave this method; a failure looks the same as finding no code.
                AppDiagnostics.Report("QrDecode", ex, "decode");

                return [];
            }
        }

        /// <summary>
        /// Static, so every widget returns this same icon instance.
        /// </summary>
        private static readonly SvgImageSource SvgBarCodeRun = new(new(Visualizer.Resources.AssetsUri.BarCodeRun));

        public static SvgImageSource GetMainIcon()
        {

            return SvgBarCodeRun;
        }
    }

}
