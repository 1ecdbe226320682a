/*
 * Runs text recognition on one BGR frame. It rescales the frame to a bounded size, pads very flat
 * or short images vertically, detects quadrilateral text boxes, warps each box into an upright
 * strip, recognizes all strips in one call, and maps the surviving boxes back to original frame
 * coordinates. Intermediate Mats are disposed in finally blocks, and the caller's frame is never
 * disposed because every disposal first checks reference identity against it. The detector and
 * recognizer live as long as the engine and are released together in Dispose.
 */
using System.Drawing;
using Windows.Foundation;
using OpenCvSharp;
using Point = Windows.Foundation.Point;
using Size = OpenCvSharp.Size;

namespace Visualizer.OCR;

/// <summary>
/// Orchestrates detection, crop straightening, and recognition into word-level lines.
/// </summary>
public sealed class OcrEngine : IDisposable
{
    private const int MaxSideLen = 2000;
    private const int MinSideLen = 30;
    private const int MinHeight = 30;
    private const double WidthHeightRatio = 8.0;
    private const float TextScore = 0.5f;

    private readonly TextDetector detector;
    private readonly TextRecognizer recognizer;

    public OcrEngine(string detModelPath, string recModelPath)
    {
        detector = new TextDetector(detModelPath);
        recognizer = new TextRecognizer(recModelPath);
    }

    public OcrLine[] Recognize(Mat bgr, OcrTextDirection direction)
    {
        var (resized, ratioH, ratioW) = BoundSize(bgr);
        var padding = 0;
        var rows = resized.Rows;
        var cols = resized.Cols;
        // A strip 640 wide and 48 tall has a ratio of 13.3, which is above 8. Padding is then
        // |max(80, 30)·2 − 48| / 2 = 56 rows top and bottom, giving 640×160 with a ratio of 4.
        if (rows <= MinHeight || (double)cols / rows > WidthHeightRatio)
        {
            padding = (int)(Math.Abs(Math.Max((int)(cols / WidthHeightRatio), MinHeight) * 2 - rows) / 2.0);
            var padded = new Mat();
            Cv2.CopyMakeBorder(resized, padded, padding, padding, 0, 0,
                BorderTypes.Constant, new Scalar(0, 0, 0));
            if (!ReferenceEquals(resized, bgr)) resized.Dispose();
            resized = padded;
        }

        try
        {
            var boxes = detector.Detect(resized, direction);
            if (boxes.Count == 0) return Array.Empty<OcrLine>();

            var crops = new List<Mat>(boxes.Count);
            try
            {
                foreach (var box in boxes) crops.Add(RotateCrop(resized, box));

                // Results are read by index, so the recognizer must return exactly one entry per
                // crop, in crop order.
                var results = recognizer.Recognize(crops);
                var lines = new List<OcrLine>(boxes.Count);
                for (var i = 0; i < boxes.Count; i++)
                {
                    var (text, score) = results[i];
                    // Skipped lines make the output shorter than the box list.
                    if (string.IsNullOrWhiteSpace(text) || score < TextScore) continue;

                    // Map corners from the sized (and padded) image back to the original frame.
                    var corners = new Point[4];
                    for (var p = 0; p < 4; p++)
                    {
                        var x = Math.Clamp(boxes[i][p].X * ratioW, 0, bgr.Cols);
                        // Padding is subtracted before scaling because it was added after resizing
                        // and only on the top and bottom. Clamping keeps each corner inside the
                        // original frame.
                        var y = Math.Clamp((boxes[i][p].Y - padding) * ratioH, 0, bgr.Rows);
                        corners[p] = new Point(x, y);
                    }

                    lines.Add(new OcrLine(text, score, corners));
                }

                return lines.ToArray();
            }
            finally
            {
                // Runs even when recognition throws, so no crop is left undisposed.
                foreach (var crop in crops) crop.Dispose();
            }
        }
        finally
        {
            if (!ReferenceEquals(resized, bgr)) resized.Dispose();
        }
    }

    private static (Mat Mat, double RatioH, double RatioW) BoundSize(Mat bgr)
    {
        var height = bgr.Rows;
        var width = bgr.Cols;
        var ratio = 1.0;
        // A long side above 2000 scales the frame down; otherwise a short side below 30 scales it
        // up. Within both limits the input Mat itself is returned, and its sides are not rounded
        // to 32.
        if (Math.Max(height, width) > MaxSideLen)
        {
            ratio = (double)MaxSideLen / Math.Max(height, width);
        }
        else if (Math.Min(height, width) < MinSideLen)
        {
            ratio = (double)MinSideLen / Math.Min(height, width);
        }

        if (Math.Abs(ratio - 1.0) < 1e-9) return (bgr, 1.0, 1.0);

        // Each side is rounded to a multiple of 32. For a 4000×3000 frame the ratio is 0.5: width
        // gives round(62.5)=62 under banker's rounding, so 1984, and height gives
        // round(46.875)=47, so 1504. That makes RatioW about 2.016 and RatioH about 1.995.
        var resizeW = (int)(Math.Round(width * ratio / 32) * 32);
        var resizeH = (int)(Math.Round(height * ratio / 32) * 32);
        var resized = new Mat();
        Cv2.Resize(bgr, resized, new Size(resizeW, resizeH), 0, 0, InterpolationFlags.Linear);
        return (resized, (double)height / resizeH, (double)width / resizeW);
    }

    /// <summary>
    /// Perspective-warps a quadrilateral into an upright text strip.
    /// </summary>
    private static Mat RotateCrop(Mat img, PointF[] box)
    {
        // Box corners are taken as top-left, top-right, bottom-right, bottom-left. Width is the
        // longer of the two horizontal edges and height the longer of the two vertical edges.
        var cropWidth = (int)Math.Max(Distance(box[0], box[1]), Distance(box[2], box[3]));
        var cropHeight = (int)Math.Max(Distance(box[0], box[3]), Distance(box[1], box[2]));

        var source = new[]
        {
            new Point2f(box[0].X, box[0].Y),
            new Point2f(box[1].X, box[1].Y),
            new Point2f(box[2].X, box[2].Y),
            new Point2f(box[3].X, box[3].Y),
        };
        var target = new[]
        {
            new Point2f(0, 0),
            new Point2f(cropWidth, 0),
            new Point2f(cropWidth, cropHeight),
            new Point2f(0, cropHeight),
        };

        using var matrix = Cv2.GetPerspectiveTransform(source, target);
        var crop = new Mat();
        Cv2.WarpPerspective(img, crop, matrix, new Size(cropWidth, cropHeight),
            InterpolationFlags.Cubic, BorderTypes.Replicate);

        // Tall strips (line print vertically) get rotated so recognition sees horizontal text.
        if ((double)crop.Rows / crop.Cols >= 1.5)
        {
            var rotated = new Mat();
            Cv2.Rotate(crop, rotated, RotateFlags.Rotate90Counterclockwise);
            crop.Dispose();
            return rotated;
        }

        return crop;
    }

    private static double Distance(PointF a, PointF b) =>
        Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));

    public void Dispose()
    {
        detector.Dispose();
        recognizer.Dispose();
    }
}
