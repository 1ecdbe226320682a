using BelreLix.ImageFlow;
using OpenCvSharp;
using Visualizer.Helpers;
using Visualizer.Tests.Ocr;
using Point = System.Drawing.Point;

namespace Visualizer.Tests.Scan;

/// <summary>
/// Document scan as the app joins it: MainControl hands each BGRA frame to
/// DocumentHelper.PerformRectangleDetection and keeps the corners (frame pixels); AppScanDoc's
/// scan turns the snapshot into a BGRA Mat and calls GetCropArea with those corners and the
/// (width, height) in millimetres that its GetDocSize gives for the chosen ratio.
/// </summary>
public class DocScanTests
{
    /// <summary>
    /// A page rotated by 6° about the frame centre, drawn white on a darker background, with a
    /// black mark near its top-left corner. Returns the drawn corners TL, TR, BR, BL.
    /// </summary>
    private static Point[] DrawPage(Mat frame, double width, double height)
    {
        frame.SetTo(new Scalar(70, 70, 70, 255));
        Point Place(double x, double y)
        {
            double a = 6 * Math.PI / 180;
            return new Point((int)Math.Round(640 + x * Math.Cos(a) - y * Math.Sin(a)), (int)Math.Round(480 + x * Math.Sin(a) + y * Math.Cos(a)));
        }
        var corners = new[] { Place(-width / 2, -height / 2), Place(width / 2, -height / 2), Place(width / 2, height / 2), Place(-width / 2, height / 2) };
        frame.FillConvexPoly(corners.Select(p => new OpenCvSharp.Point(p.X, p.Y)), Scalar.All(255));
        var mark = Place(-width / 2 + 50, -height / 2 + 50);
        frame.Rectangle(new Rect(mark.X - 15, mark.Y - 15, 30, 30), new Scalar(0, 0, 0, 255), -1);
        return corners;
    }

    private static Point[]? Detect(NativeBufferPool pool, Mat frame)
    {
        var data = new FrameData(pool, frame.Data, frame.Width, frame.Height);
        using var image = data.Image;
        return DocumentHelper.PerformRectangleDetection(data);
    }

    [OpenCvFact]
    public void PageOnDarkBackgroundIsFoundAndWarpedToTheChosenRatio()
    {
        using var pool = new NativeBufferPool(64 << 20);
        // 1280 × 960 is detected at 960 × 720 and the corners scaled back.
        using var frame = new Mat(960, 1280, MatType.CV_8UC4);

        // An A4 page upright (A4 is (210, 297)), then a business card lying on its side ((51, 89)).
        foreach (var (w, h, paperW, paperH) in new[] { (420.0, 594.0, 210.0, 297.0), (623.0, 357.0, 51.0, 89.0) })
        {
            var drawn = DrawPage(frame, w, h);
            var found = Detect(pool, frame);
            Assert.NotNull(found);
            Assert.Equal(4, found.Length);
            foreach (var corner in drawn)
                Assert.Contains(found, p => Math.Abs(p.X - corner.X) <= 8 && Math.Abs(p.Y - corner.Y) <= 8);

            // Auto ((0, 0)) keeps the measured size; a paper ratio resets the shorter side.
            using (var auto = DocumentHelper.GetCropArea(frame, found))
            {
                Assert.InRange(auto.Width, w - 12, w + 12);
                Assert.InRange(auto.Height, h - 12, h + 12);
            }
            using var crop = DocumentHelper.GetCropArea(frame, found, paperW, paperH);
            double ratio = Math.Min(crop.Width, crop.Height) / (double)Math.Max(crop.Width, crop.Height);
            Assert.Equal(paperW / paperH, ratio, 0.01);
            Assert.Equal(w > h, crop.Width > crop.Height);

            // Upright and not mirrored: the page fills the middle and the mark is top-left.
            using var gray = crop.CvtColor(ColorConversionCodes.BGRA2GRAY);
            Assert.Equal(255, gray.At<byte>(crop.Height / 2, crop.Width / 2));
            gray.MinMaxLoc(out double darkest, out _, out OpenCvSharp.Point at, out _);
            Assert.Equal(0, darkest);
            Assert.True(at.X < crop.Width / 4 && at.Y < crop.Height / 4, $"mark at {at} in {crop.Width}×{crop.Height}");
        }

        // No page: nothing is found (the timed mode then warns that no document was seen).
        frame.SetTo(new Scalar(70, 70, 70, 255));
        Assert.Null(Detect(pool, frame));
    }

    [Fact]
    public void CornersInAnyOrderAreRangedTopLeftTopRightBottomRightBottomLeft()
    {
        // A tilted page's corners as detection may give them.
        Point tl = new(100, 60), tr = new(400, 90), br = new(370, 500), bl = new(70, 470);
        var ranged = DocumentHelper.ReRangeRectangleAnchors([br, tl, bl, tr]);
        Assert.Equal(new[] { tl, tr, br, bl }, ranged.Select(p => new Point((int)p.X, (int)p.Y)));
    }
}
