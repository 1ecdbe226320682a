/*
 * Finds a document-like quadrilateral in a camera frame and rectifies it.
 * PerformRectangleDetection wraps the frame's pixels in a Mat and shrinks it so the long side is
 * at most 960. It then runs grayscale, blur, Canny edges, a morphological close and contour
 * search. Convex-hull quadrilaterals are filtered by area, distance from the border and corner
 * angles, and survivors are mapped back to full-resolution coordinates, with the largest one
 * returned. GetCropArea orders those corners with ReRangeRectangleAnchors and perspective-warps
 * the region into an upright rectangle, optionally forcing an aspect ratio.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using BelreLix.ImageFlow;
using OpenCvSharp;
using Point = System.Drawing.Point;

namespace Visualizer.Helpers;

public static class DocumentHelper
{
    /// <summary>
    /// Larger frames are downscaled so their longer side equals this; smaller frames are processed
    /// at full size.
    /// </summary>
    private const int detectLongSide = 960;

    public static Point[]? PerformRectangleDetection(FrameData frame)
    {
        using var sourceImage = Mat.FromPixelData(frame.Image.Height, frame.Image.Width,
            MatType.CV_8UC(frame.Image.NumberOfChannels), frame.Image.DataPointer,
            frame.Image.Width * frame.Image.NumberOfChannels);

        var fullW = sourceImage.Width;
        var fullH = sourceImage.Height;
        // For 1920x1080 the scale is 0.5, giving a 960x540 working image and inverse factors of 2
        // on both axes.
        var scale = Math.Min(1.0, (double)detectLongSide / Math.Max(fullW, fullH));
        var procW = scale < 1 ? (int)Math.Round(fullW * scale) : fullW;
        var procH = scale < 1 ? (int)Math.Round(fullH * scale) : fullH;
        // Inverse factors come from the rounded working size, so mapping back uses the image's
        // real dimensions.
        var invScaleX = (double)fullW / procW;
        var invScaleY = (double)fullH / procH;
        var rectangles = new List<(Point[] rect, double area)>();
        try
        {
            using var sourceImageGray = new Mat();
            if (scale < 1)
            {
                using var small = new Mat();
                Cv2.Resize(sourceImage, small, new OpenCvSharp.Size(procW, procH), 0, 0, InterpolationFlags.Area);
                Cv2.CvtColor(small, sourceImageGray, ColorConversionCodes.BGRA2GRAY);
            }
            else
                Cv2.CvtColor(sourceImage, sourceImageGray, ColorConversionCodes.BGRA2GRAY);

            using var sourceImageBlurred = new Mat();
            Cv2.GaussianBlur(sourceImageGray, sourceImageBlurred, new OpenCvSharp.Size(5, 5), 0);

            using var sourceImageEdges = new Mat();
            Cv2.Canny(sourceImageBlurred, sourceImageEdges, 50, 150);

            using var kernel = Cv2.GetStructuringElement(MorphShapes.Rect, new OpenCvSharp.Size(9, 9));
            using var result = new Mat();
            // A 9x9 rectangular close bridges gaps in the Canny edges, so a document outline can
            // form one closed contour.
            Cv2.MorphologyEx(sourceImageEdges, result, MorphTypes.Close, kernel);

            // List mode returns every contour without hierarchy, so nested outlines are candidates
            // as well.
            Cv2.FindContours(result, out var contours, out _, RetrievalModes.List, ContourApproximationModes.ApproxSimple);

            foreach (var currentContour in contours)
            {
                var hull = Cv2.ConvexHull(currentContour);
                var perimeter = Cv2.ArcLength(hull, true);
                OpenCvSharp.Point[] corners = [];
                // The tolerance grows from 1% of the hull perimeter in 0.01 steps, and the first
                // tolerance that yields exactly four corners is kept.
                for (var epsilon = 0.01; epsilon <= 0.08; epsilon += 0.01)
                {
                    corners = Cv2.ApproxPolyDP(hull, perimeter * epsilon, true);
                    if (corners.Length == 4) break;
                }
                if (corners.Length != 4) continue;

                var area = Cv2.ContourArea(corners);
                // Drops quads under 1% of the working image; at 960x540 that is 5184 square
                // pixels.
                if (area < procW * procH * 0.01) continue;

                // Corners within 3% of an edge reject the quad (28.8 px at width 960), which
                // discards outlines that merely trace the frame border.
                var marginX = procW * 0.03;
                var marginY = procH * 0.03;
                if (corners.Any(p => p.X < marginX || p.X > procW - marginX || p.Y < marginY || p.Y > procH - marginY))
                    continue;

                // Each turning angle must be 70 to 110 degrees, so only near-rectangular shapes
                // pass.
                if (!GetExteriorAngles(corners).All(angle => angle >= 70 && angle <= 110)) continue;

                // Convention is downstream's: GetCropArea -> ReRangeRectangleAnchors
                // orders them, so corner order here is free.
                Point[] mapped = scale < 1
                    ? corners.Select(p => new Point((int)Math.Round(p.X * invScaleX), (int)Math.Round(p.Y * invScaleY))).ToArray()
                    : corners.Select(p => new Point(p.X, p.Y)).ToArray();
                // Area stays in working-image units; it is only compared between candidates, so
                // the scale does not matter.
                rectangles.Add((mapped, area));
            }
        }
        catch (Exception ex) { AppDiagnostics.Report("DocScan", ex, nameof(PerformRectangleDetection)); }

        // Null when no candidate passed the filters or when the detection pipeline threw.
        if (rectangles.Count == 0) return null;
        // The candidate with the largest area wins.
        return rectangles.Aggregate((i1, i2) => i1.area > i2.area ? i1 : i2).rect;
    }

    /// <summary>
    /// For each vertex, gets the turn between the incoming edge a-&gt;b and the outgoing edge
    /// b-&gt;c as |atan2(cross, dot)| in degrees, from 0 to 180. Every corner of a square gives 90,
    /// and three collinear points give 0.
    /// </summary>
    private static double[] GetExteriorAngles(OpenCvSharp.Point[] anchors)
    {
        var n = anchors.Length;
        var result = new double[n];
        for (var i = 0; i < n; i++)
        {
            var a = anchors[(i + n - 1) % n];
            var b = anchors[i];
            var c = anchors[(i + 1) % n];
            double x1 = b.X - a.X;
            double y1 = b.Y - a.Y;
            double x2 = c.X - b.X;
            double y2 = c.Y - b.Y;
            var cross = x1 * y2 - y1 * x2;
            var dot = x1 * x2 + y1 * y2;
            result[i] = Math.Abs(Math.Atan2(cross, dot) * 180 / Math.PI);
        }
        return result;
    }


    public static Mat GetCropArea(Mat srcMat, Point[] cropAnchors, double shorterSide = 0, double longerSide = 0)
    {
        var anchors = ReRangeRectangleAnchors(cropAnchors);
        var width = (int)Math.Sqrt(Math.Pow(anchors[0].X - anchors[1].X, 2) +
                                   Math.Pow(anchors[0].Y - anchors[1].Y, 2));
        var height = (int)Math.Sqrt(Math.Pow(anchors[1].X - anchors[2].X, 2) +
                                    Math.Pow(anchors[1].Y - anchors[2].Y, 2));

        // With both sides given, the shorter dimension is recomputed from the longer: width 800,
        // height 500, sides 210 and 297 give height (int)(210/297*800) = 565.
        if (shorterSide != 0 && longerSide != 0)
        {
            if (width > height)
                height = (int)(shorterSide / longerSide * width);
            else
                width = (int)(shorterSide / longerSide * height);
        }


        var anchors32 = anchors.Select(p => new Point2f(p.X, p.Y)).ToArray();
        // Destination order is top-left, top-right, bottom-right, bottom-left, which matches the
        // angular order ReRangeRectangleAnchors produces for an upright rectangle.
        var dstAnchors = new[] { new Point2f(0, 0), new Point2f(width, 0), new Point2f(width, height), new Point2f(0, height) };

        // The warped Mat is returned undisposed; the caller owns it.
        var warpedMat = new Mat();
        using var transformMat = Cv2.GetPerspectiveTransform(anchors32, dstAnchors);
        Cv2.WarpPerspective(srcMat, warpedMat, transformMat, new OpenCvSharp.Size(width, height));

        return warpedMat;
    }
    /// <summary>
    /// Sorts corners by atan2 angle around their centroid. With y pointing down, an upright
    /// rectangle gives top-left (-135°), top-right (-45°), bottom-right (45°), bottom-left (135°).
    /// </summary>
    public static PointF[] ReRangeRectangleAnchors(Point[] anchors)
    {
        var centerX = anchors.Average(p => p.X);
        var centerY = anchors.Average(p => p.Y);
        return anchors.OrderBy(p => Math.Atan2(p.Y - centerY, p.X - centerX)).Select(p => new PointF(p.X, p.Y)).ToList().ToArray();
    }
}
