/*
 * Finds a document-like quadrilateral in a camera frame and warps a given quadrilateral into an
 * upright rectangle. Detection downscales the frame so its long side is at most 960 pixels. It
 * converts to grayscale, blurs, finds Canny edges and closes them with a 9×9 rectangle, then
 * reduces each contour's convex hull to four corners. Candidates are filtered by area, distance
 * from the border and corner angles, then scaled back to frame coordinates. GetCropArea orders the
 * corners through ReRangeRectangleAnchors and maps them by a perspective transform onto a
 * width×length image.
 */
using Point = System.Drawing.Point;

using BelreLix.ImageFlow;

using OpenCvSharp;

namespace Visualizer.Helpers;

public static class DocumentHelper {
    const int detectLongSide = 960;

    public static Point[]? PerformRectangleDetection(FrameData frame) {
        using OpenCvSharp.Mat source = Mat.FromPixelData(frame.Image.Height, frame.Image.Width, MatType.CV_8UC(frame.Image.NumberOfChannels), frame.Image.DataPointer, frame.Image.Width * frame.Image.NumberOfChannels);
        int srcW = source.Width, srcH = source.Height;
        //只此一处允许缩放，min(1,·) 守门：绝不上采
        double fitScale = Math.Min(1d, (double)detectLongSide / Math.Max(srcW, srcH));
        // Example: a 1920×1080 frame gives fitScale 0.5, so processing runs at 960×540 and corners
        // are scaled back by 2.0. An 800×600 frame is processed at full size.
        int procW = fitScale < 1d ? (int)Math.Round(srcW * fitScale) : srcW;
        int procH = fitScale < 1d ? (int)Math.Round(srcH * fitScale) : srcH;
        double invScaleX = (double)srcW / procW, invScaleY = (double)srcH / procH;
        var inners = new List<(Point[] inner, double innerArea)>();
        try {
            using OpenCvSharp.Mat gray = new();
            if (fitScale < 1d) {
                using OpenCvSharp.Mat scaled = new();
                //INTER_AREA 抗锯齿降采样：最近邻会使边缘产生伪角点，凸包随之外溢、外角抬升至 X_TH 之上而整候选被丢弃
                Cv2.Resize(source, scaled, new OpenCvSharp.Size(procW, procH), 0, 0, InterpolationFlags.Area);
                Cv2.CvtColor(scaled, gray, ColorConversionCodes.BGRA2GRAY);
            }
            else Cv2.CvtColor(source, gray, ColorConversionCodes.BGRA2GRAY);
            using var blur = new OpenCvSharp.Mat();
            Cv2.GaussianBlur(gray, blur, new OpenCvSharp.Size(5, 5), 0, 0, BorderTypes.Reflect101);
            using var edge = new OpenCvSharp.Mat();
            Cv2.Canny(blur, edge, 50, 150);
            using OpenCvSharp.Mat structure = Cv2.GetStructuringElement(MorphShapes.Rect, new OpenCvSharp.Size(9, 9), new OpenCvSharp.Point(4, 4));
            using var closing = new OpenCvSharp.Mat();
            Cv2.MorphologyEx(edge, closing, MorphTypes.Close, structure);
            Cv2.FindContours(closing, out OpenCvSharp.Point[][] contours, out OpenCvSharp.HierarchyIndex[] _, RetrievalModes.List, ContourApproximationModes.ApproxSimple);
            foreach (OpenCvSharp.Point[] contour in contours) {
                OpenCvSharp.Point[] outer = Cv2.ConvexHull(contour);
                double arcLen = Cv2.ArcLength(outer, true);
                OpenCvSharp.Point[] anchors = [];
                // Tolerance grows from 1% of the hull perimeter in 1% steps and stops at the first
                // approximation with exactly four vertices. A contour that never reaches four is
                // skipped.
                for (double eps = 0.01; eps <= 0.08; eps += 0.01) {
                    anchors = Cv2.ApproxPolyDP(outer, arcLen * eps, true);
                    if (anchors.Length == 4) break;
                }
                if (anchors.Length != 4) continue;
                double innerArea = Cv2.ContourArea(anchors);
                // Rejects quadrilaterals under 1% of the processed area. For 960×540 that
                // threshold is 5184 px².
                if (innerArea < procW * procH * 0.01) continue;
                double marginX = procW * 0.03, marginY = procH * 0.03;
                // Drops any candidate with a corner within 3% of an edge. At 960×540 that margin
                // is 28.8 px horizontally and 16.2 px vertically.
                if (anchors.Any(p => p.X < marginX || p.X > procW - marginX || p.Y < marginY || p.Y > procH - marginY)) continue;
                // A rectangle turns 90° at each corner, so every turn must lie within 70° to 110°.
                if (!GetExteriorAngles(anchors).All(angle => angle >= 70 && angle <= 110)) continue;
                inners.Add((fitScale < 1d ? anchors.Select(p => new Point((int)Math.Round(p.X * invScaleX), (int)Math.Round(p.Y * invScaleY))).ToArray()
                        : anchors.Select(p => new Point(p.X, p.Y)).ToArray(), innerArea));
            }
        }
        catch (Exception ex) {
            AppDiagnostics.Report("DocScan", ex, "PerformRectangleDetection");
        }
        // No candidate gives null; otherwise the largest by area (measured in processed pixels)
        // wins.
        return inners.Count == 0 ? null
            : inners.Aggregate((i1, i2) => i1.innerArea > i2.innerArea ? i1 : i2).inner;
    }

    /// <summary>
    /// Each angle is the absolute turn from the incoming edge to the outgoing edge, taken as
    /// atan2(cross, dot) in degrees. 0 means straight on and 90 means a right-angle corner,
    /// whichever way the polygon winds.
    /// </summary>
    static double[] GetExteriorAngles(OpenCvSharp.Point[] anchors) {
        int n = anchors.Length;
        double[] angles = new double[n];
        for (int i = 0; i < n; i++) {
            OpenCvSharp.Point prev = anchors[(i + n - 1) % n], corner = anchors[i], next = anchors[(i + 1) % n];
            double d1x = corner.X - prev.X, d1y = corner.Y - prev.Y, d2x = next.X - corner.X, d2y = next.Y - corner.Y;
            angles[i] = Math.Abs(Math.Atan2(d1x * d2y - d1y * d2x, d1x * d2x + d1y * d2y) * 180 / Math.PI);
        }
        return angles;
    }

    /// <summary>
    /// width is the distance from corner 0 to corner 1 and length the distance from corner 1 to
    /// corner 2, both truncated. When both sides are given, the smaller measured side is rebuilt
    /// from the larger one by shorterSide/longerSide. For example, 1000×700 with 210/297 gives
    /// length 707. The caller owns the returned Mat.
    /// </summary>
    public static Mat GetCropArea(Mat srcMat, Point[] cropAnchors, double shorterSide = 0, double longerSide = 0) {
        var anchors = ReRangeRectangleAnchors(cropAnchors);
        int width = (int)Math.Sqrt(Math.Pow(anchors[0].X - anchors[1].X, 2) + Math.Pow(anchors[0].Y - anchors[1].Y, 2));
        int length = (int)Math.Sqrt(Math.Pow(anchors[1].X - anchors[2].X, 2) + Math.Pow(anchors[1].Y - anchors[2].Y, 2));
        if (shorterSide != 0 && longerSide != 0) {
            if (width > length) length = (int)(shorterSide / longerSide * width);
            else width = (int)(shorterSide / longerSide * length);
        }
        var src = anchors.Select(p => new OpenCvSharp.Point2f(p.X, p.Y)).ToArray();
        // Corners 0 to 3 map to top-left, top-right, bottom-right and bottom-left of the output,
        // so the input must already be in that cyclic order.
        var dst = new[] { new OpenCvSharp.Point2f(0f, 0f), new OpenCvSharp.Point2f(width, 0f), new OpenCvSharp.Point2f(width, length), new OpenCvSharp.Point2f(0f, length) };
        Mat dst_mat = new();
        using var transform = Cv2.GetPerspectiveTransform(src, dst);
        Cv2.WarpPerspective(srcMat, dst_mat, transform, new OpenCvSharp.Size(width, length));
        return dst_mat;
    }

    /// <summary>
    /// Sorts corners by angle around their centroid. With y pointing down, an upright rectangle
    /// comes out as top-left (−135°), top-right (−45°), bottom-right (45°), bottom-left (135°).
    /// </summary>
    public static System.Drawing.PointF[] ReRangeRectangleAnchors(Point[] anchors) {
        double cx = anchors.Average(p => p.X), cy = anchors.Average(p => p.Y);
        return anchors.OrderBy(p => Math.Atan2(p.Y - cy, p.X - cx)).Select(p => new System.Drawing.PointF(p.X, p.Y)).ToArray();
    }
}
