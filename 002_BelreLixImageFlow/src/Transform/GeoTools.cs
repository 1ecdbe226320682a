using System.Drawing;

namespace BelreLix.ImageFlow.Transform;

/// <summary>Small 2D geometry helpers (2D line/triangle math) used by the trapezoid transform.</summary>
public static class GeoTools {
    public static double CalculateDistance(PointF point1, PointF point2) {
        double xDistance = point2.X - point1.X;
        double yDistance = point2.Y - point1.Y;
        return Math.Sqrt(xDistance * xDistance + yDistance * yDistance);
    }
}

/// <summary>An infinite 2D line y = slope*x + yIntercept.</summary>
public class Line {
    public double Slope { get; private set; }
    public double YIntercept { get; private set; }

    public Line(double x1, double y1, double x2, double y2) {
        Init(x1, y1, x2, y2);
    }

    public Line(PointF p1, PointF p2) {
        Init(p1.X, p1.Y, p2.X, p2.Y);
    }

    private void Init(double x1, double y1, double x2, double y2) {
        // A vertical line (x2 == x1) gives an infinite slope, which makes the intercept and any
        // later intersection non-finite.
        Slope = (y2 - y1) / (x2 - x1);
        YIntercept = y1 - Slope * x1;
    }

    public double CalculateY(double x) {
        return Slope * x + YIntercept;
    }

    /// <summary>The point where this line crosses 'line'.</summary>
    public PointF GetIntersectionPoint(Line line) {
        // For parallel lines the denominator is zero, which gives an infinite or NaN point.
        double x = (line.YIntercept - YIntercept) / (Slope - line.Slope);
        double y = Slope * x + YIntercept;
        return new PointF((float)x, (float)y);
    }
}

/// <summary>A 2D triangle exposing its centroid.</summary>
public class Triangle {
    private readonly PointF[] points;
    public PointF Centroid { get; }

    public Triangle(PointF p1, PointF p2, PointF p3) {
        points = new[] { p1, p2, p3 };
        Centroid = new PointF((p1.X + p2.X + p3.X) / 3f, (p1.Y + p2.Y + p3.Y) / 3f);
    }
}
