using System;
using System.Drawing;

namespace BelreLix.ImageFlow.Geometry
{
    /// <summary>
    /// 几何计算
    /// </summary>
    public static class GeoTools
    {
        /// <summary>
        /// 计算两点距离
        /// </summary>
        /// <param name="point1">点1</param>
        /// <param name="point2">点2</param>
        /// <returns></returns>
        public static double CalculateDistance(PointF point1, PointF point2)
        {
            // Differences are taken in double so the squares do not lose float precision before
            // the root.
            double deltaX = point2.X - point1.X;
            double deltaY = point2.Y - point1.Y;
            return Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
        }
    }

    /// <summary>
    /// 直线
    /// </summary>
    public class Line
    {
        /// <summary>
        /// 斜率
        /// </summary>
        public double Slope { get; private set; }

        /// <summary>
        /// Y轴截距
        /// </summary>
        public double YIntercept { get; private set; }

        /// <summary>
        /// 两点一线
        /// </summary>
        public Line(double x1, double y1, double x2, double y2)
        {
            Init(x1, y1, x2, y2);
        }

        /// <summary>
        /// 两点一线
        /// </summary>
        public Line(PointF p1, PointF p2)
        {
            Init(p1.X, p1.Y, p2.X, p2.Y);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init(double x1, double y1, double x2, double y2)
        {
            // A vertical line (x1 == x2) gives an infinite or NaN slope, and every later result
            // from this line is then non-finite.
            Slope = (y2 - y1) / (x2 - x1);
            YIntercept = y1 - Slope * x1;
        }

        /// <summary>
        /// 计算Y值
        /// </summary>
        public double CalculateY(double x)
        {
            return Slope * x + YIntercept;
        }

        /// <summary>
        /// 获取相交点
        /// </summary>
        public PointF GetIntersectionPoint(Line line)
        {
            // 解二元一次方程, y = k1 * x + d1 , y = k2 * x + d2
            // x = (d2 - d1) / (k1 - k2)
            // y = k1 * x + d1
            double x = (line.YIntercept - YIntercept) / (Slope - line.Slope);
            // Parallel lines give a zero divisor above, so x and y come out infinite or NaN rather
            // than throwing.
            double y = Slope * x + YIntercept;
            return new PointF((float)x, (float)y);
        }
    }

    /// <summary>
    /// 三角形
    /// </summary>
    public class Triangle
    {
        private PointF[] points;

        /// <summary>
        /// 重心
        /// </summary>
        public PointF Centroid { get; }

        public Triangle(PointF p1, PointF p2, PointF p3)
        {
            points = new PointF[] { p1, p2, p3 };
            // The centroid is the mean of the three vertices, e.g. (0,0), (6,0), (0,3) gives
            // (2,1).
            Centroid = new PointF((p1.X + p2.X + p3.X) / 3, (p1.Y + p2.Y + p3.Y) / 3);
        }
    }
}
