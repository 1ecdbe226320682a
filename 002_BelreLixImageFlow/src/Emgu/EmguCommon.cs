/*
 * Pure geometry helpers for the image operations; none of them touches pixels or keeps state. They
 * compute a bottom-right picture-in-picture box and the centered crop that removes the blank
 * corners left when an image is rotated inside its own canvas. For a trapezoid tilt they compute
 * the corner pairs for a perspective warp and the largest rectangle that fits inside the warped
 * quad. GetTrapezoidTiltMatrix and GetTrapezoidInnerRectangle work as a pair: the second takes the
 * destination corners produced by the first.
 */
using BelreLix.ImageFlow.Geometry;
using Emgu.CV;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;
using System;
using System.Drawing;
using System.Linq;

namespace BelreLix.ImageFlow.Emgu
{
    internal static class EmguCommon
    {
        /// <summary>
        /// Fits the tip's aspect ratio into a box of at most 1/denominator of the base width and
        /// height. It then anchors the box at the bottom-right with a margin of 1% of the larger
        /// base side. Example: base 1920x1080, tip 640x480, denominator 5 give a 384x216 limit and
        /// spacing 19; 384/1.333 = 288 is not below 216, so height binds and the result is 288x216
        /// at (1613, 845).
        /// </summary>
        internal static Rectangle GetPipRect(int baseWidth, int baseHeight, int tipWidth, int tipHeight, double denominator = 5)
        {
            double tipAR = tipWidth * 1.0 / tipHeight;           // 叠加图像宽高比
            int spacing = Math.Max(baseWidth, baseHeight) / 100; // 边距
            int maxStackWidth = (int)(baseWidth / denominator);  // 叠加图像最大宽度
            int maxStackHeight = (int)(baseHeight / denominator);// 叠加图像最大高度
            // 按高计算
            Rectangle rect = Rectangle.Empty;
            // True when using the full allowed width still keeps the height under its limit, so
            // width is the binding side; otherwise height binds and width follows from the ratio.
            if (maxStackWidth / tipAR < maxStackHeight)
            {
                rect.Width = maxStackWidth;
                rect.Height = (int)(maxStackWidth / tipAR);
            }
            else
            {
                // 按宽计算
                rect.Height = maxStackHeight;
                rect.Width = (int)(maxStackHeight * tipAR);
            }
            // 右下角
            rect.X = baseWidth - rect.Width - spacing;
            rect.Y = baseHeight - rect.Height - spacing;
            return rect;
        }

        /// <summary>
        /// Returns the region to keep after an image is rotated about its center in a canvas of the
        /// same size. 180 and 360 lose nothing, so the full frame is returned.
        /// </summary>
        internal static Rectangle GetRotateInnerRectangle(int srcWidth, int srcHeight, int degree)
        {
            switch (degree)
            {
                case 180:
                case 360:
                    return new Rectangle(0, 0, srcWidth, srcHeight);

                // A quarter turn swaps the axes, so for a landscape source the visible band is
                // srcHeight wide; the kept rectangle has that width and the source aspect ratio,
                // centered. Example: 1920x1080 gives x = 540 and y = 303.75, so the result is
                // (420, 236, 1080, 607).
                case 90:
                case 270:
                    double x, y;
                    if (srcWidth >= srcHeight)
                    {
                        // 以高算
                        x = srcHeight / 2.0;
                        y = srcHeight * srcHeight / 2.0 / srcWidth;
                    }
                    else
                    {
                        // 以宽算
                        x = srcWidth * srcWidth / 2.0 / srcHeight;
                        y = srcWidth / 2.0;
                    }
                    return new Rectangle((int)(srcWidth / 2.0 - x), (int)(srcHeight / 2.0 - y), (int)(x * 2), (int)(y * 2));

                default:
                    // Portrait sources are solved as landscape by passing width and height
                    // swapped, then swapping X/Y and Width/Height of the result back.
                    if (srcWidth >= srcHeight)
                    {
                        return GetRotateInnerLandscapeRectangle(srcWidth, srcHeight, degree);
                    }

                    // 竖长方形，以宽度为长算
                    Rectangle innerRect = GetRotateInnerLandscapeRectangle(srcHeight, srcWidth, degree);
                    return new Rectangle(innerRect.Y, innerRect.X, innerRect.Height, innerRect.Width);
            }
        }

        /// <summary>
        /// Computes a centered rectangle with the source aspect ratio whose corners touch the edges
        /// of the rotated frame, for a landscape source. Example: 1920x1080 at 30 degrees gives
        /// centerY ≈ 144.69 and centerK ≈ 1.0264, then pointX1 = 412 and pointY1 = 232, so the
        /// result is (412, 232, 1096, 616).
        /// </summary>
        private static Rectangle GetRotateInnerLandscapeRectangle(int srcWidth, int srcHeight, int degree)
        {
            double x = srcWidth / 2.0;
            double y = srcHeight / 2.0;
            double srcAspectRatio = x / y;
            // 三角函数一个周期是360度，三角形中的最大角度180度，取小夹角
            int deg = degree > 180 ? degree - 180 : degree;
            // Together with the line above, this folds the angle into 0–90. An angle, 180 plus it
            // and 180 minus it give identical or mirror-image overlaps, so one rectangle serves
            // all of them; for example, 300 becomes 120 and then 60.
            deg = deg > 90 ? 180 - deg : deg;
            double angle = Math.Tan(deg * Math.PI / 180);
            double cos = Math.Cos(deg * Math.PI / 180);
            double centerY = y * (1 - cos) / angle / cos;
            double centerK = srcAspectRatio * angle;
            // X1, Y1
            int pointX1 = (int)((x * centerK - centerY * centerK) / (1 + centerK));
            int pointY1 = (int)(angle * (x - pointX1 - centerY));

            // The inset is removed from both sides, so the rectangle stays symmetric about the
            // image center.
            Rectangle rect = new Rectangle(pointX1, pointY1, srcWidth - 2 * pointX1, srcHeight - 2 * pointY1);

            // 修正矫正值
            if (rect.X < 0)
            {
                // Negative origins are pulled to 0 and oversized extents are capped to the source
                // size; moving X or Y does not shrink Width or Height.
                rect.X = 0;
            }
            if (rect.Y < 0)
            {
                rect.Y = 0;
            }
            if (rect.Width > srcWidth)
            {
                rect.Width = srcWidth;
            }
            if (rect.Height > srcHeight)
            {
                rect.Height = srcHeight;
            }
            return rect;
        }

        /// <summary>
        /// Builds the four source corners, clockwise from top-left, plus a copy sheared by the tilt
        /// values, for use as the from/to points of a perspective transform.
        /// </summary>
        internal static (PointF[] fromPoints, PointF[] destPoints) GetTrapezoidTiltMatrix(int srcWidth, int srcHeight, int tiltX, int tiltY)
        {
            PointF[] fromPoints = new PointF[]
            {
                new PointF(0, 0),
                new PointF(srcWidth - 1,0),
                new PointF(srcWidth - 1, srcHeight - 1),
                new PointF(0, srcHeight - 1),
            };
            PointF[] destPoints = new PointF[]
            {
                new PointF(0, 0),
                new PointF(srcWidth - 1,0),
                new PointF(srcWidth - 1, srcHeight - 1),
                new PointF(0, srcHeight - 1),
            };
            // Each tilt unit is 1/800 of the image size, and each product is truncated to whole
            // pixels. tiltX moves the top-left and bottom-right corners down and the other two up;
            // tiltY does the same to X using the width step. Example: height 1080 and tiltX 10
            // give 13.5, truncated to 13, so the corner Ys become 13, -13, 1092 and 1066. Negative
            // tilts reverse the directions.
            double spaceX = srcWidth / 100.0 / 8;
            double spaceY = srcHeight / 100.0 / 8;
            // x axis 
            destPoints[0].Y += (int)(tiltX * spaceY);
            destPoints[1].Y -= (int)(tiltX * spaceY);
            destPoints[2].Y += (int)(tiltX * spaceY);
            destPoints[3].Y -= (int)(tiltX * spaceY);
            // y axis
            destPoints[0].X += (int)(tiltY * spaceX);
            destPoints[1].X -= (int)(tiltY * spaceX);
            destPoints[2].X += (int)(tiltY * spaceX);
            destPoints[3].X -= (int)(tiltY * spaceX);
            return (fromPoints, destPoints);
        }

        /// <summary>
        /// Finds the largest axis-aligned rectangle, with the transformed image's aspect ratio,
        /// that stays inside the quad destPoints (top-left, top-right, bottom-right, bottom-left).
        /// Several candidate centers are tried and the largest area wins.
        /// </summary>
        internal static Rectangle GetTrapezoidInnerRectangle(int srcWidth, int srcHeight, int transWidth, int transHeight, PointF[] destPoints)
        {
            // For one center, casts two diagonals with slopes ±srcHeight/srcWidth and intersects
            // each with the extended lines of all four quad edges. The nearest positive distance
            // becomes the rectangle's half-diagonal.
            Rectangle CalculateRectangle(PointF center)
            {
                // 找出中心交叉点相关直间
                Line line1 = new Line(center, new PointF(center.X + srcWidth, center.Y + srcHeight));
                Line line2 = new Line(center, new PointF(center.X + srcWidth, center.Y - srcHeight));
                Line line3 = new Line(destPoints[3].X, destPoints[3].Y, destPoints[0].X, destPoints[0].Y);
                Line line4 = new Line(destPoints[0].X, destPoints[0].Y, destPoints[1].X, destPoints[1].Y);
                Line line5 = new Line(destPoints[1].X, destPoints[1].Y, destPoints[2].X, destPoints[2].Y);
                Line line6 = new Line(destPoints[2].X, destPoints[2].Y, destPoints[3].X, destPoints[3].Y);
                // 找出顶点
                PointF pointX1 = line1.GetIntersectionPoint(line3);
                PointF pointX2 = line2.GetIntersectionPoint(line4);
                PointF pointX3 = line1.GetIntersectionPoint(line5);
                PointF pointX4 = line2.GetIntersectionPoint(line6);
                PointF pointX5 = line1.GetIntersectionPoint(line4);
                PointF pointX6 = line2.GetIntersectionPoint(line5);
                PointF pointX7 = line1.GetIntersectionPoint(line6);
                PointF pointX8 = line2.GetIntersectionPoint(line3);
                // 计算交叉点到中点的距离
                double distance1 = GeoTools.CalculateDistance(center, pointX1);
                double distance2 = GeoTools.CalculateDistance(center, pointX2);
                double distance3 = GeoTools.CalculateDistance(center, pointX3);
                double distance4 = GeoTools.CalculateDistance(center, pointX4);
                double distance5 = GeoTools.CalculateDistance(center, pointX5);
                double distance6 = GeoTools.CalculateDistance(center, pointX6);
                double distance7 = GeoTools.CalculateDistance(center, pointX7);
                double distance8 = GeoTools.CalculateDistance(center, pointX8);
                // 取出距离中点的最近点距离
                double distance = new double[] { distance1, distance2, distance3, distance4, distance5, distance6, distance7, distance8 }.Where((dis) => { return dis > 0; }).Min();
                // 计算矩形相关宽高
                double aspectRatio = transWidth * 1.0 / transHeight;
                // NaN distances fail the > 0 test and are dropped, and Min throws
                // InvalidOperationException if none remain. With d the nearest distance and ar =
                // transWidth/transHeight, this solves w² + (ar·w)² = d² for the vertical half w.
                // rectHalfHeight = ar·w then serves as the horizontal half, giving X and Width.
                // Example: d = 500 and ar = 16/9 give w = 245 and a horizontal half of 435, so the
                // rectangle is 870x490.
                int rectHalfWidth = (int)Math.Sqrt(distance * distance / (1 + aspectRatio * aspectRatio));
                int rectHalfHeight = (int)(aspectRatio * rectHalfWidth);
                return new Rectangle((int)(center.X - rectHalfHeight), (int)(center.Y - rectHalfWidth), rectHalfHeight * 2, rectHalfWidth * 2);
            }

            // 将梯形分成2个三角形
            Triangle triangle1 = new Triangle(destPoints[0], destPoints[1], destPoints[2]);
            Triangle triangle2 = new Triangle(destPoints[0], destPoints[1], destPoints[3]);
            Triangle triangle3 = new Triangle(destPoints[0], destPoints[2], destPoints[3]);
            Triangle triangle4 = new Triangle(destPoints[1], destPoints[2], destPoints[3]);

            // 找出中心交叉点相关直间
            Line line1 = new Line(triangle1.Centroid, triangle3.Centroid);
            Line line2 = new Line(triangle2.Centroid, triangle4.Centroid);
            // 找出中心交叉点
            PointF pointX = line1.GetIntersectionPoint(line2);

            // The candidates are the image center, the quad centroid, the two points that mix
            // their coordinates, and their midpoint, all truncated to integers.
            Point center = new Point(transWidth / 2, transHeight / 2);
            PointF[] points = new PointF[5] { center, pointX,
                new Point(center.X,(int)(pointX.Y)),
                new Point((int)(pointX.X), center.Y),
                new Point((int)(center.X+pointX.X)/2,(int)(center.Y+pointX.Y)/2),
            };

            Rectangle maxRect = new Rectangle();
            foreach (var point in points)
            {
                var rect = CalculateRectangle(point);
                // The strict comparison keeps the earlier candidate on a tie; if every candidate
                // has zero area, the empty rectangle is returned.
                if (rect.Width * rect.Height > maxRect.Width * maxRect.Height)
                {
                    maxRect = rect;
                }
            }
            return maxRect;
        }
    }
}
