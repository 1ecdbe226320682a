using Microsoft.ML.OnnxRuntime;
using Microsoft.ML.OnnxRuntime.Tensors;
using OpenCvSharp;
using System.Buffers;
using System.Drawing;

namespace Visualizer.OCR
{
    /// <summary>
    /// Detects text regions in images.
    /// </summary>
    public sealed class TextDetector : IDisposable
    {
        /// <summary>Minimum length of the shorter side of the detector input.</summary>
        private const int LimitSideLen = 736;

        /// <summary>Probability threshold for binarizing the model output.</summary>
        private const float Thresh = 0.3f;

        /// <summary>Minimum mean probability score of a detected region.</summary>
        private const float BoxThresh = 0.5f;

        /// <summary>Maximum number of candidate regions per image.</summary>
        private const int MaxCandidates = 1000;

        /// <summary>Expansion ratio applied to detected regions.</summary>
        private const float UnclipRatio = 1.6f;

        /// <summary>Minimum width and height of a detected region in pixels.</summary>
        private const int MinSize = 3;

        /// <summary>Threshold used when grouping regions into lines or columns.</summary>
        private const int BoxSortYThreshold = 10;

        private readonly InferenceSession session;

        /// <summary>
        /// Initializes a new instance of the TextDetector class.
        /// </summary>
        public TextDetector(string modelPath)
        {
            using var options = new SessionOptions { EnableCpuMemArena = false };
            session = new InferenceSession(modelPath, options);
        }

        /// <summary>Detects text regions in the specified image.</summary>
        public List<PointF[]> Detect(Mat bgr, OcrTextDirection direction)
        {
            var srcH = bgr.Rows;
            var srcW = bgr.Cols;

            // Only upscales: the shorter side is raised to at least 736 px, larger images keep
            // their scale.
            double ratio = Math.Min(srcH, srcW) < LimitSideLen ? (double)LimitSideLen / Math.Min(srcH, srcW) : 1d;
            // Rounding to a multiple of 32 keeps the input dimensions divisible by 32; a side too
            // small to round up yields zero and the image is skipped.
            var dstH = (int)(Math.Round(srcH * ratio / 32d) * 32d);
            var dstW = (int)(Math.Round(srcW * ratio / 32d) * 32d);
            if (dstH <= 0 || dstW <= 0)
            {
                return new List<PointF[]>();
            }

            using var resized = new Mat();
            Cv2.Resize(bgr, resized, new OpenCvSharp.Size(dstW, dstH));

            var input = ImageTensor.FromBgrMat(resized);
            using var results = session.Run(new[] { NamedOnnxValue.CreateFromTensor("x", input) });
            var output = results.First().AsTensor<float>();

            // The probability map is read as [N, C, H, W]; only the first map is used, and its
            // size may differ from the source image.
            var mapH = output.Dimensions[2];
            var mapW = output.Dimensions[3];
            var data = output.ToArray();

            // Binarize the probability map into a byte image for contour detection.
            using var binary = new Mat(mapH, mapW, MatType.CV_8UC1);
            // Rented arrays may be longer than requested, so only data.Length bytes are written
            // and copied.
            var bytes = ArrayPool<byte>.Shared.Rent(data.Length);
            try
            {
                for (var i = 0; i < data.Length; i++)
                {
                    bytes[i] = data[i] > Thresh ? (byte)255 : (byte)0;
                }
                System.Runtime.InteropServices.Marshal.Copy(bytes, 0, binary.Data, data.Length);
            }
            finally
            {
                ArrayPool<byte>.Shared.Return(bytes);
            }
            using var dilateKernel = Cv2.GetStructuringElement(MorphShapes.Rect, new OpenCvSharp.Size(2, 2));
            // A 2x2 dilation joins characters separated by a single pixel into one contour.
            Cv2.Dilate(binary, binary, dilateKernel, iterations: 1, borderValue: Scalar.All(0));

            Cv2.FindContours(binary, out var contours, out _, RetrievalModes.List, ContourApproximationModes.ApproxSimple);

            var boxes = new List<PointF[]>();
            // Contours past the first 1000 are ignored without any ordering by size or score.
            var candidates = Math.Min(contours.Length, MaxCandidates);
            for (var i = 0; i < candidates; i++)
            {
                var rect = Cv2.MinAreaRect(contours[i]);
                if (Math.Min(rect.Size.Width, rect.Size.Height) < MinSize)
                {
                    continue;
                }

                var corners = OrderClockwise(ToPointF(rect.Points()));
                // The score is computed on the tight rectangle before expansion, so it reflects
                // the detected text pixels only.
                if (BoxScore(data, mapW, mapH, corners) < BoxThresh)
                {
                    continue;
                }

                // Expand the region by the unclip distance.
                var area = rect.Size.Width * rect.Size.Height;
                var perimeter = 2f * (rect.Size.Width + rect.Size.Height);
                if (perimeter <= 0)
                {
                    continue;
                }
                // Offset distance is area times ratio over perimeter; a 100x20 box gives
                // 2000*1.6/240, about 13.3, so it grows to about 127x47.
                var distance = area * UnclipRatio / perimeter;
                var expanded = new RotatedRect(
                    rect.Center,
                    new Size2f(rect.Size.Width + 2 * distance, rect.Size.Height + 2 * distance),
                    rect.Angle);
                // The expanded box must be at least 5 px on its shorter side in map pixels.
                if (Math.Min(expanded.Size.Width, expanded.Size.Height) < MinSize + 2)
                {
                    continue;
                }

                var quad = OrderClockwise(ToPointF(expanded.Points()));
                // Map coordinates back to the original image space.
                for (var p = 0; p < 4; p++)
                {
                    // Scaling by source over map size maps back to the unresized image; clamping
                    // keeps corners on valid pixel indices.
                    var x = (float)Math.Clamp(Math.Round(quad[p].X / mapW * srcW), 0, srcW - 1);
                    var y = (float)Math.Clamp(Math.Round(quad[p].Y / mapH * srcH), 0, srcH - 1);
                    quad[p] = new PointF(x, y);
                }

                var edgeWidth = (int)Distance(quad[0], quad[1]);
                var edgeHeight = (int)Distance(quad[0], quad[3]);
                // Edge lengths are truncated to whole pixels, so a 4.9 px edge counts as 4 and is
                // discarded.
                if (edgeWidth <= MinSize || edgeHeight <= MinSize)
                {
                    continue;
                }
                boxes.Add(quad);
            }

            return SortBoxes(boxes, direction);
        }

        private static PointF[] ToPointF(Point2f[] pts) =>
            pts.Select(p => new PointF(p.X, p.Y)).ToArray();

        /// <summary>
        /// Orders the corners clockwise starting from the top-left corner.
        /// </summary>
        private static PointF[] OrderClockwise(PointF[] pts)
        {
            // The two smallest-X points form the left edge; each side is then ordered by Y, giving
            // top-left, top-right, bottom-right, bottom-left.
            var sorted = pts.OrderBy(p => p.X).ToArray();
            var left = sorted.Take(2).OrderBy(p => p.Y).ToArray();
            var right = sorted.Skip(2).OrderBy(p => p.Y).ToArray();
            return new[] { left[0], right[0], right[1], left[1] };
        }

        /// <summary>
        /// Computes the mean probability of the pixels inside the specified region.
        /// </summary>
        private static float BoxScore(float[] prob, int width, int height, PointF[] corners)
        {
            // The bounding box is clamped to the map so indexing into prob stays in range.
            var xMin = Math.Clamp((int)Math.Floor(corners.Min(p => p.X)), 0, width - 1);
            var xMax = Math.Clamp((int)Math.Ceiling(corners.Max(p => p.X)), 0, width - 1);
            var yMin = Math.Clamp((int)Math.Floor(corners.Min(p => p.Y)), 0, height - 1);
            var yMax = Math.Clamp((int)Math.Ceiling(corners.Max(p => p.Y)), 0, height - 1);

            double sum = 0;
            var count = 0;
            for (var y = yMin; y <= yMax; y++)
            {
                for (var x = xMin; x <= xMax; x++)
                {
                    // Pixels are sampled at their centres; only those inside the quad count toward
                    // the mean.
                    if (!InsideQuad(corners, x + 0.5f, y + 0.5f))
                    {
                        continue;
                    }
                    sum += prob[y * width + x];
                    count++;
                }
            }
            return count == 0 ? 0f : (float)(sum / count);
        }

        private static bool InsideQuad(PointF[] quad, float x, float y)
        {
            int sign = 0;
            for (var i = 0; i < 4; i++)
            {
                var a = quad[i];
                var b = quad[(i + 1) % 4];
                var cross = (b.X - a.X) * (y - a.Y) - (b.Y - a.Y) * (x - a.X);
                // Points on an edge line are skipped, so boundary pixels count as inside.
                if (Math.Abs(cross) < 1e-6)
                {
                    continue;
                }
                var current = cross > 0 ? 1 : -1;
                if (sign == 0)
                {
                    sign = current;
                }
                else if (current != sign)
                {
                    return false;
                }
            }
            return true;
        }

        private static double Distance(PointF a, PointF b) =>
            Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));

        /// <summary>
        /// Sorts the regions into reading order, grouping horizontal or vertical alignment in line order depending on the text direction.
        /// </summary>
        private static List<PointF[]> SortBoxes(List<PointF[]> boxes, OcrTextDirection direction)
        {
            if (boxes.Count == 0)
            {
                return boxes;
            }

            return direction == OcrTextDirection.Vertical
                ? SortBoxesVertical(boxes)
                : SortBoxesHorizontal(boxes);
        }

        /// <summary>
        /// Sorts the regions from top to bottom and from left to right.
        /// </summary>
        private static List<PointF[]> SortBoxesHorizontal(List<PointF[]> boxes)
        {
            var sorted = boxes.OrderBy(b => b[0].Y).ToList();

            // Assign a line id to regions whose vertical positions are close.
            var lineIds = new int[sorted.Count];
            for (var i = 1; i < sorted.Count; i++)
            {
                var yGap = sorted[i][0].Y - sorted[i - 1][0].Y;
                // Grouping chains on neighbours: boxes each under 10 px apart share a line even
                // when the first and last differ by more.
                lineIds[i] = lineIds[i - 1] + (yGap >= BoxSortYThreshold ? 1 : 0);
            }

            return sorted
                .Select((b, i) => (Box: b, LineId: lineIds[i]))
                .OrderBy(t => t.LineId)
                .ThenBy(t => t.Box[0].X)
                .Select(t => t.Box)
                .ToList();
        }

        /// <summary>
        /// Sorts the regions from right to left and from top to bottom.
        /// </summary>
        private static List<PointF[]> SortBoxesVertical(List<PointF[]> boxes)
        {
            // Vertical text is read from right to left.
            var sorted = boxes.OrderByDescending(b => CenterX(b)).ToList();

            var columnIds = new int[sorted.Count];
            for (var i = 1; i < sorted.Count; i++)
            {
                var xGap = CenterX(sorted[i - 1]) - CenterX(sorted[i]);
                // The same 10 px threshold is reused for horizontal centre gaps between columns.
                columnIds[i] = columnIds[i - 1] + (xGap >= BoxSortYThreshold ? 1 : 0);
            }

            return sorted
                .Select((b, i) => (Box: b, ColumnId: columnIds[i]))
                .OrderBy(t => t.ColumnId)
                .ThenBy(t => t.Box[0].Y)
                .Select(t => t.Box)
                .ToList();
        }

        private static float CenterX(PointF[] box) => (box[0].X + box[1].X + box[2].X + box[3].X) / 4f;

        public void Dispose() => session.Dispose();
    }
}
