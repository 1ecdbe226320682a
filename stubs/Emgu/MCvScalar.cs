// Stands in for Emgu.CV's MCvScalar (Emgu.CV is not served here); hands on to OpenCvSharp4's Scalar.
namespace Emgu.CV.Structure
{
    /// <summary>Up to four channel values, e.g. a fill colour in B, G, R, A order.</summary>
    public struct MCvScalar
    {
        internal readonly OpenCvSharp.Scalar Value;

        public MCvScalar(double v0, double v1, double v2, double v3 = 0)
        {
            Value = new OpenCvSharp.Scalar(v0, v1, v2, v3);
        }
    }
}
