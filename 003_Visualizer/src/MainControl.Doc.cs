/*
 * Places a placeholder document outline and supplies the anchor colour, offset and stroke-width
 * values used to draw anchors. FakeDocScan does nothing once anchors exist; otherwise it builds a
 * centred rectangle a quarter of the canvas size and copies its corners into the anchor
 * properties.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;
using Point = System.Drawing.Point;

namespace Visualizer
{
    public sealed partial class MainControl
    {
        /// <summary>
        /// Example: an 800x600 canvas gives a 200x150 box with top-left corner (300, 225),
        /// bottom-right corner (500, 375).
        /// </summary>
        private void FakeDocScan()
        {
            if (lastDetectedAnchors != null)
            {
                return;
            }
            
            // 画面的四分之一大小;
            var width = (int) DocScannerCanvas.Width / 4;
            var height = (int) DocScannerCanvas.Height / 4;
            
            var point0 = new Point((int) (DocScannerCanvas.Width / 2 - width / 2d), (int) (DocScannerCanvas.Height / 2 - height / 2d));
            var point1 = new Point(point0.X, point0.Y + height);
            var point2 = new Point(point0.X + width, point0.Y);
            var point3 = new Point(point0.X + width, point0.Y + height);
            // Order is top-left, bottom-left, bottom-right, top-right, so Anchor2 takes point3 and
            // Anchor3 takes point2.
            lastDetectedAnchors = new[] {point0, point1, point3, point2};
            
            Anchor0X = point0.X;
            Anchor0Y = point0.Y;
            Anchor1X = point1.X;
            Anchor1Y = point1.Y;
            Anchor2X = point3.X;
            Anchor2Y = point3.Y;
            Anchor3X = point2.X;
            Anchor3Y = point2.Y;
            IsAnchorValid = true;
        }

        /// <summary>
        /// Returns one opaque colour for the anchor whose index matches the target and a second
        /// colour for every other anchor.
        /// </summary>
        public static SolidColorBrush GetAnkerStroke(int currentAnkerIndex, int targetAnkerIndex)
        {
            if (currentAnkerIndex == targetAnkerIndex)
            {
                return new SolidColorBrush(Windows.UI.Color.FromArgb(255, 255, 255, 0));
            }

            return new SolidColorBrush(Windows.UI.Color.FromArgb(255, 0, 128, 188));
        }

        /// <summary>
        /// Negative half-size offsets on left and top centre the anchor visual on its position.
        /// </summary>
        public static Thickness GetAnchorMargin(double anchorVisualSize)
        {
            return new Thickness(-anchorVisualSize / 2, -anchorVisualSize / 2, 0, 0);
        }

        /// <summary>
        /// Example: a visual size of 27 gives a stroke width of 3.
        /// </summary>
        public static double GetAnchorStrokeWidth(double anchorVisualSize)
        {
            return anchorVisualSize / 9;
        }
    }
}
