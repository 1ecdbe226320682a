using System.Drawing;

namespace BelreLix.ImageFlow.Transform;

/// <summary>
/// Shared geometry for the mini-window / rotate / trapezoid transforms (host side and render side), so the host's inverse hit-testing
/// always lines up with what the render stage actually draws. Plain System.Drawing math, no device dependency.
/// </summary>
internal static class GeometryCommon {
    /// <summary>Destination rectangle for the bottom-right picture-in-picture inset: fit baseWidth/denominator x baseHeight/denominator inside it preserving the tip aspect, inset by max(W,H)/100 from the corner.</summary>
    internal static Rectangle GetPipRect(int baseWidth, int baseHeight, int tipWidth, int tipHeight, double denominator = 5) {
        // A tipHeight of 0 makes aspect infinite or NaN, which gives a 0 or undefined size.
        double aspect = tipWidth * 1.0 / tipHeight;
        // The margin scales with the frame. Example: 1920x1080 → 19 px.
        int offset = Math.Max(baseWidth, baseHeight) / 100;
        int maxWidth = (int)(baseWidth / denominator);
        int maxHeight = (int)(baseHeight / denominator);
        Rectangle rect = Rectangle.Empty;
        // This fits by width unless the height bound is tighter. Example: base 1920x1080, tip 16:9
        // → maxW=384, 384/1.78=216, which is not < 216, so height wins: 216 tall, 384 wide.
        if (maxWidth / aspect < maxHeight) {
            rect.Width = maxWidth;
            rect.Height = (int)(maxWidth / aspect);
        } else {
            rect.Height = maxHeight;
            rect.Width = (int)(maxHeight * aspect);
        }
        rect.X = baseWidth - rect.Width - offset;
        rect.Y = baseHeight - rect.Height - offset;
        return rect;
    }

    /// <summary>The largest axis-aligned rectangle fully inscribed inside the rotated source image, centered.</summary>
    internal static Rectangle GetRotateInnerRectangle(int srcWidth, int srcHeight, int degree) {
        double rad = degree * Math.PI / 180.0;
        double cos = Math.Abs(Math.Cos(rad));
        double sin = Math.Abs(Math.Sin(rad));
        // Largest axis-aligned rectangle (proportion preserved) inscribed inside the rotated source.
        double ratio = Math.Min(srcWidth / (srcWidth * cos + srcHeight * sin), srcHeight / (srcWidth * sin + srcHeight * cos));
        int offX = (int)((srcWidth - ratio * srcWidth) / 2);
        int offY = (int)((srcHeight - ratio * srcHeight) / 2);
        // Subtracting twice the floored offset keeps the rectangle exactly centred, though the
        // size may round up by a pixel.
        return new Rectangle(offX, offY, srcWidth - 2 * offX, srcHeight - 2 * offY);
    }

    /// <summary>
    /// Source corners vs the trapezoid-tilted destination corners (skewx -> y moves, skewy -> x moves; extreme tilt can fold a corner).
    /// </summary>
    internal static (PointF[] srcPoints, PointF[] destPoints) GetTrapezoidTiltMatrix(int srcWidth, int srcHeight, int tiltX, int tiltY) {
        PointF[] srcPoints = {
            new PointF(0, 0),
            new PointF(srcWidth - 1, 0),
            new PointF(srcWidth - 1, srcHeight - 1),
            new PointF(0, srcHeight - 1)
        };
        PointF[] destPoints = {
            new PointF(0, 0),
            new PointF(srcWidth - 1, 0),
            new PointF(srcWidth - 1, srcHeight - 1),
            new PointF(0, srcHeight - 1)
        };
        // Each tilt unit moves a corner by 1/800 of the side. Example: width 1600 → 2 px per unit.
        double offX = srcWidth / 100.0 / 8.0;
        double offY = srcHeight / 100.0 / 8.0;
        // Opposing corners move in opposite directions, so the top and bottom edges tilt against
        // each other.
        destPoints[0].Y += (int)(tiltX * offY);
        destPoints[1].Y -= (int)(tiltX * offY);
        destPoints[2].Y += (int)(tiltX * offY);
        destPoints[3].Y -= (int)(tiltX * offY);
        destPoints[0].X += (int)(tiltY * offX);
        destPoints[1].X -= (int)(tiltY * offX);
        destPoints[2].X += (int)(tiltY * offX);
        destPoints[3].X -= (int)(tiltY * offX);
        return (srcPoints, destPoints);
    }

    /// <summary>
    /// The largest axis-aligned rectangle that fits inside the warped quad, maximized over five candidate anchor points (the image centre +
    /// four candidates) and each candidate's line-intersection rectangle.
    /// </summary>
    internal static Rectangle GetTrapezoidInnerRectangle(int srcWidth, int srcHeight, int transWidth, int transHeight, PointF[] destPoints) {
        Rectangle CalculateRectangle(PointF center) {
            // The two diagonals through the anchor have slopes ±srcH/srcW, so the rectangle found
            // keeps the source's diagonal direction.
            Line line1 = new Line(center, new PointF(center.X + srcWidth, center.Y + srcHeight));
            Line line2 = new Line(center, new PointF(center.X + srcWidth, center.Y - srcHeight));
            Line line3 = new Line(destPoints[3].X, destPoints[3].Y, destPoints[0].X, destPoints[0].Y);
            Line line4 = new Line(destPoints[0].X, destPoints[0].Y, destPoints[1].X, destPoints[1].Y);
            Line line5 = new Line(destPoints[1].X, destPoints[1].Y, destPoints[2].X, destPoints[2].Y);
            Line line6 = new Line(destPoints[2].X, destPoints[2].Y, destPoints[3].X, destPoints[3].Y);
            PointF p1 = line1.GetIntersectionPoint(line3);
            PointF p2 = line2.GetIntersectionPoint(line4);
            PointF p3 = line1.GetIntersectionPoint(line5);
            PointF p4 = line2.GetIntersectionPoint(line6);
            PointF p5 = line1.GetIntersectionPoint(line4);
            PointF p6 = line2.GetIntersectionPoint(line5);
            PointF p7 = line1.GetIntersectionPoint(line6);
            PointF p8 = line2.GetIntersectionPoint(line3);
            double dis1 = GeoTools.CalculateDistance(center, p1);
            double dis2 = GeoTools.CalculateDistance(center, p2);
            double dis3 = GeoTools.CalculateDistance(center, p3);
            double dis4 = GeoTools.CalculateDistance(center, p4);
            double dis5 = GeoTools.CalculateDistance(center, p5);
            double dis6 = GeoTools.CalculateDistance(center, p6);
            double dis7 = GeoTools.CalculateDistance(center, p7);
            double dis8 = GeoTools.CalculateDistance(center, p8);

            // Only positive distances are kept, so intersections at the anchor itself are ignored.
            // If none remain, Min throws.
            double radius = new[] { dis1, dis2, dis3, dis4, dis5, dis6, dis7, dis8 }.Where(dis => dis > 0).Min();
            double scale = transWidth * 1.0 / transHeight;
            // The radius is treated as the half-diagonal, split by the trans aspect so that rw/rh
            // = transW/transH.
            int rh = (int)Math.Sqrt(radius * radius / (1 + scale * scale));
            int rw = (int)(scale * rh);
            int offX = (int)(center.X - rw);
            int offY = (int)(center.Y - rh);
            return new Rectangle(offX, offY, rw * 2, rh * 2);
        }

        Triangle triangle1 = new Triangle(destPoints[0], destPoints[1], destPoints[2]);
        Triangle triangle2 = new Triangle(destPoints[0], destPoints[1], destPoints[3]);
        Triangle triangle3 = new Triangle(destPoints[0], destPoints[2], destPoints[3]);
        Triangle triangle4 = new Triangle(destPoints[1], destPoints[2], destPoints[3]);
        // The two lines joining the centroids of opposite triangle pairs give a second anchor near
        // the visual centre of the quad.
        Line centerLine1 = new Line(triangle1.Centroid, triangle3.Centroid);
        Line centerLine2 = new Line(triangle2.Centroid, triangle4.Centroid);
        PointF intersection = centerLine1.GetIntersectionPoint(centerLine2);

        Point center = new Point((transWidth / 2), (transHeight / 2));
        // The candidates are the frame centre, the centroid intersection, the two mixes of their
        // axes, and their midpoint.
        PointF[] centers = { center, intersection, new PointF(center.X, (int)intersection.Y), new PointF((int)intersection.X, center.Y), new Point((int)(center.X + intersection.X) / 2, (int)(center.Y + intersection.Y) / 2) };
        Rectangle finalRect = Rectangle.Empty;
        foreach (PointF c in centers) {
            Rectangle rect = CalculateRectangle(c);
            if (rect.Width * rect.Height > finalRect.Width * finalRect.Height) {
                finalRect = rect;
            }
        }
        return finalRect;
    }
}
