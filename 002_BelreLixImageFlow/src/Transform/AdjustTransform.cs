/*
 * Builds one 3x3 homography for a chain of image adjustments: camera zoom, trapezoid tilt,
 * rotation, flip, resize to the source size, shifted image zoom, and a final resize. Each step is
 * left-multiplied onto the running matrix, so it acts on the coordinates the earlier steps
 * produced. The running canvas size cw/ch follows each step. The crop steps translate the kept
 * rectangle's corner to the origin and shrink the canvas to it. Any step whose crop is empty or
 * whose zoom window leaves the canvas makes the whole build fail.
 */
using System;
using System.Drawing;
using ComputeSharp;

namespace BelreLix.ImageFlow.Transform
{
    public static class AdjustTransform
    {
        public static bool TryBuildMatrix(int imgWidth, int imgHeight, int srcWidth, int srcHeight, double camScale, int tiltX, int tiltY, int degree, FlipMode? flip, double imageScale, int shiftX, int shiftY, double imageRatio, out double[,] homography, out Size outSize)
        {
            // Outputs are cleared first, so every false return leaves a null matrix and an empty
            // size.
            homography = null; outSize = Size.Empty;
            double[,] m = Identity();
            double cw = imgWidth; double ch = imgHeight;
            // A scale within 0.001 of 1 counts as no zoom and adds no step.
            if (Math.Abs(camScale - 1.0) >= 0.001)
            {
                if (!TryCenterZoom(ref m, ref cw, ref ch, camScale, 0, 0)) return false;
            }
            if (tiltX != 0 || tiltY != 0)
            {
                var (src, dest) = GeometryCommon.GetTrapezoidTiltMatrix((int)cw, (int)ch, tiltX, tiltY);
                // Putting the new matrix on the left applies the tilt after the camera zoom.
                m = Multiply(PerspectiveMatrix(src, dest), m);
                // The inner rectangle is taken inside the tilted quad, and its origin is moved to
                // 0,0 so it becomes the new canvas.
                Rectangle r = GeometryCommon.GetTrapezoidInnerRectangle((int)cw, (int)ch, (int)cw, (int)ch, dest);
                if (r.Width <= 0 || r.Height <= 0) return false;
                m = Multiply(Translate(-r.X, -r.Y), m);
                cw = r.Width; ch = r.Height;
            }
            if (degree != 0)
            {
                double[,] rot = RotationMatrix(cw, ch, degree);
                m = Multiply(rot, m);
                // After rotation the canvas is cropped the same way as after tilt.
                Rectangle r = GeometryCommon.GetRotateInnerRectangle((int)cw, (int)ch, degree);
                if (r.Width <= 0 || r.Height <= 0) return false;
                m = Multiply(Translate(-r.X, -r.Y), m);
                cw = r.Width; ch = r.Height;
            }
            if (flip.HasValue)
            {
                m = Multiply(FlipMatrix(flip.Value, cw, ch), m);
            }
            // This stretches the cropped canvas back to the source size; for example, an 800x600
            // canvas with a 1600x1200 source gives a scale of 2,2.
            if ((int)cw != srcWidth || (int)ch != srcHeight)
            {
                m = Multiply(Scale(srcWidth / cw, srcHeight / ch), m);
                cw = srcWidth; ch = srcHeight;
            }
            if (Math.Abs(imageScale - 1.0) >= 0.001)
            {
                // The shift is scaled by imageRatio and truncated to whole pixels before it
                // offsets the zoom window.
                if (!TryCenterZoom(ref m, ref cw, ref ch, imageScale, (int)(shiftX * imageRatio), (int)(shiftY * imageRatio))) return false;
            }
            // Image zoom shrinks the canvas again, so a second resize restores the source size.
            if ((int)cw != srcWidth || (int)ch != srcHeight)
            {
                m = Multiply(Scale(srcWidth / cw, srcHeight / ch), m);
            }
            homography = m;
            outSize = new Size(srcWidth, srcHeight);
            return true;
        }

        /// <summary>
        /// The window is cw/scale by ch/scale, centred and then moved by dx,dy. For example,
        /// cw=1000, scale=2 and dx=300 give sw=500 and l=550, so 500&lt;=450 fails. A positive
        /// scale below 1 can never pass, because l would have to be both at least 0 and at most
        /// cw-sw, which is negative. The negated comparisons also reject NaN.
        /// </summary>
        private static bool TryCenterZoom(ref double[,] m, ref double cw, ref double ch, double scale, int dx, int dy)
        {
            double sw = cw / scale; double sh = ch / scale;
            double l = (cw - sw) / 2 + dx; double t = (ch - sh) / 2 + dy;
            if (!(sw <= cw - l) || !(sh <= ch - t) || !(l >= 0) || !(t >= 0)) return false;
            m = Multiply(Translate(-(int)l, -(int)t), m);
            cw = (int)sw; ch = (int)sh;
            return true;
        }

        /// <summary>
        /// This solves the eight homography terms with the last one fixed at 1. Each point pair
        /// gives two rows by multiplying out u=(h0x+h1y+h2)/(h6x+h7y+1), and the same for v.
        /// </summary>
        private static double[,] PerspectiveMatrix(PointF[] srcPoints, PointF[] destPoints)
        {
            const int n = 8;
            double[,] a = new double[n, n];
            double[] b = new double[n];
            for (int i = 0; i < 4; i++)
            {
                double x = srcPoints[i].X, y = srcPoints[i].Y;
                double u = destPoints[i].X, v = destPoints[i].Y;
                int r1 = i * 2;
                a[r1, 0] = x; a[r1, 1] = y; a[r1, 2] = 1;
                a[r1, 6] = -x * u; a[r1, 7] = -y * u;
                b[r1] = u;
                int r2 = i * 2 + 1;
                a[r2, 3] = x; a[r2, 4] = y; a[r2, 5] = 1;
                a[r2, 6] = -x * v; a[r2, 7] = -y * v;
                b[r2] = v;
            }
            double[] x2 = SolveLinear(a, b);
            return new double[,] { { x2[0], x2[1], x2[2] }, { x2[3], x2[4], x2[5] }, { x2[6], x2[7], 1 } };
        }

        /// <summary>
        /// The translation column keeps the centre fixed; for example, x=cx maps to
        /// cos*cx+sin*cy+(1-cos)cx-sin*cy=cx.
        /// </summary>
        private static double[,] RotationMatrix(double cw, double ch, int degree)
        {
            double rad = degree * Math.PI / 180.0;
            double cos = Math.Cos(rad), sin = Math.Sin(rad);
            double cx = cw / 2, cy = ch / 2;
            return new double[,]
            {
                { cos, sin, (1 - cos) * cx - sin * cy },
                { -sin, cos, sin * cx + (1 - cos) * cy },
                { 0, 0, 1 }
            };
        }

        /// <summary>
        /// The flip uses pixel indices, so x becomes cw-1-x and column 0 swaps with column cw-1.
        /// </summary>
        private static double[,] FlipMatrix(FlipMode flip, double cw, double ch)
        {
            bool hFlip = flip == FlipMode.Horizontal || flip == FlipMode.Both;
            bool vFlip = flip == FlipMode.Vertical || flip == FlipMode.Both;
            double[,] m = new double[3, 3];
            m[0, 0] = hFlip ? -1 : 1;
            m[0, 2] = hFlip ? cw - 1 : 0;
            m[1, 1] = vFlip ? -1 : 1;
            m[1, 2] = vFlip ? ch - 1 : 0;
            m[2, 2] = 1;
            return m;
        }

        private static double[,] Identity() => new double[,] { { 1, 0, 0 }, { 0, 1, 0 }, { 0, 0, 1 } };
        private static double[,] Translate(double tx, double ty) => new double[,] { { 1, 0, tx }, { 0, 1, ty }, { 0, 0, 1 } };
        private static double[,] Scale(double sx, double sy) => new double[,] { { sx, 0, 0 }, { 0, sy, 0 }, { 0, 0, 1 } };

        /// <summary>
        /// This is the ordinary matrix product, so the result applies b first and then a.
        /// </summary>
        private static double[,] Multiply(double[,] a, double[,] b)
        {
            double[,] r = new double[3, 3];
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    r[i, j] = a[i, 0] * b[0, j] + a[i, 1] * b[1, j] + a[i, 2] * b[2, j];
            return r;
        }

        /// <summary>
        /// This uses Gaussian elimination with partial pivoting, followed by back substitution. It
        /// overwrites a and b.
        /// </summary>
        private static double[] SolveLinear(double[,] a, double[] b)
        {
            int n = b.Length;
            for (int col = 0; col < n; col++)
            {
                // Swapping in the row with the largest absolute value in this column keeps the
                // multipliers at or below 1.
                int mr = col;
                double mv = Math.Abs(a[col, col]);
                for (int k = col + 1; k < n; k++)
                {
                    double cc = Math.Abs(a[k, col]);
                    if (cc > mv) { mv = cc; mr = k; }
                }
                if (mr != col)
                {
                    for (int c = 0; c < n; c++) (a[col, c], a[mr, c]) = (a[mr, c], a[col, c]);
                    (b[col], b[mr]) = (b[mr], b[col]);
                }
                double pivot = a[col, col];
                for (int r = col + 1; r < n; r++)
                {
                    double f = a[r, col] / pivot;
                    // Rows that already have a zero in the pivot column are skipped.
                    if (f == 0) continue;
                    for (int c = col; c < n; c++) a[r, c] -= f * a[col, c];
                    b[r] -= f * b[col];
                }
            }
            double[] x = new double[n];
            for (int i = n - 1; i >= 0; i--)
            {
                double s = b[i];
                for (int j = i + 1; j < n; j++) s -= a[i, j] * x[j];
                x[i] = s / a[i, i];
            }
            return x;
        }
    }
}
