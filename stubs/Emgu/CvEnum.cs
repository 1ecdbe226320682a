// Stands in for Emgu.CV's enums (Emgu.CV is not served here); the values are OpenCV's own, so
// CvInvoke hands them on to OpenCvSharp4 by a plain cast.
namespace Emgu.CV.CvEnum
{
    /// <summary>Element depth of a Mat or UMat (OpenCV's CV_8U ... CV_64F).</summary>
    public enum DepthType
    {
        Cv8U = 0,
        Cv8S = 1,
        Cv16U = 2,
        Cv16S = 3,
        Cv32S = 4,
        Cv32F = 5,
        Cv64F = 6,
    }

    /// <summary>Interpolation used by Resize and the warps (OpenCvSharp.InterpolationFlags).</summary>
    public enum Inter
    {
        Nearest = 0,
        Linear = 1,
        Cubic = 2,
        Area = 3,
    }

    /// <summary>Extra warp flags, or-ed into the interpolation.</summary>
    public enum Warp
    {
        Default = 0,
    }

    /// <summary>How the warps fill pixels that fall outside the source (OpenCvSharp.BorderTypes).</summary>
    public enum BorderType
    {
        Constant = 0,
    }

    /// <summary>OpenCV flip code (OpenCvSharp.FlipMode): 0 flips rows, 1 flips columns, -1 both.</summary>
    public enum FlipType
    {
        Vertical = 0,
        Horizontal = 1,
        Both = -1,
    }
}
