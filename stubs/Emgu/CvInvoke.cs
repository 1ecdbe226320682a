// Stands in for Emgu.CV's CvInvoke (Emgu.CV is not served here); each call hands on to OpenCvSharp4's
// Cv2, whose enum values are OpenCV's as are those of Emgu.CV.CvEnum.
using System.Drawing;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;
using Cv = OpenCvSharp;

namespace Emgu.CV
{
    public static class CvInvoke
    {
        // OpenCvSharp4 has no OpenCL switch (its native library exports no cv::ocl call), so no
        // OpenCL device is reported and UseOpenCL only keeps what it was set to; UMat then runs on
        // the CPU.
        public static bool HaveOpenCL => false;

        public static bool HaveOpenCLCompatibleGpuDevice => false;

        public static bool UseOpenCL { get; set; }

        public static void Resize(IInputArray src, IOutputArray dst, Size dsize, double fx = 0, double fy = 0, Inter interpolation = Inter.Linear)
        {
            using var s = src.ToInputArray();
            using var d = dst.ToOutputArray();
            Cv.Cv2.Resize(s, d, dsize.ToSize(), fx, fy, (Cv.InterpolationFlags)interpolation);
        }

        public static void WarpAffine(IInputArray src, IOutputArray dst, IInputArray mapMatrix, Size dsize, Inter interpMethod = Inter.Linear,
            Warp warpMethod = Warp.Default, BorderType borderMode = BorderType.Constant, MCvScalar borderValue = default)
        {
            using var s = src.ToInputArray();
            using var d = dst.ToOutputArray();
            using var m = mapMatrix.ToInputArray();
            Cv.Cv2.WarpAffine(s, d, m, dsize.ToSize(), (Cv.InterpolationFlags)((int)interpMethod | (int)warpMethod), (Cv.BorderTypes)borderMode, borderValue.Value);
        }

        public static void WarpPerspective(IInputArray src, IOutputArray dst, IInputArray mapMatrix, Size dsize, Inter interpolationType = Inter.Linear,
            Warp warpType = Warp.Default, BorderType borderMode = BorderType.Constant, MCvScalar borderValue = default)
        {
            using var s = src.ToInputArray();
            using var d = dst.ToOutputArray();
            using var m = mapMatrix.ToInputArray();
            Cv.Cv2.WarpPerspective(s, d, m, dsize.ToSize(), (Cv.InterpolationFlags)((int)interpolationType | (int)warpType), (Cv.BorderTypes)borderMode, borderValue.Value);
        }

        /// <summary>Writes the 2x3 matrix that turns by <paramref name="angle"/> degrees (counter-clockwise) and scales about <paramref name="center"/>.</summary>
        public static void GetRotationMatrix2D(PointF center, double angle, double scale, IOutputArray mapMatrix)
        {
            using var r = Cv.Cv2.GetRotationMatrix2D(center.ToPoint2f(), angle, scale);
            using var d = mapMatrix.ToOutputArray();
            r.CopyTo(d);
        }

        /// <summary>The 3x3 homography taking the four <paramref name="src"/> corners to the four <paramref name="dest"/> corners.</summary>
        public static Mat GetPerspectiveTransform(PointF[] src, PointF[] dest)
        {
            return new Mat(Cv.Cv2.GetPerspectiveTransform(src.Select(p => p.ToPoint2f()), dest.Select(p => p.ToPoint2f())));
        }

        public static void Flip(IInputArray src, IOutputArray dst, FlipType flipType)
        {
            using var s = src.ToInputArray();
            using var d = dst.ToOutputArray();
            Cv.Cv2.Flip(s, d, (Cv.FlipMode)(int)flipType);
        }
    }
}
