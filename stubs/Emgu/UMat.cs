// Stands in for Emgu.CV's UMat (Emgu.CV is not served here); each UMat wraps an OpenCvSharp4 UMat
// and hands the work on to it (OpenCV keeps it in main memory when OpenCL is not in use).
using System.Drawing;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;
using Cv = OpenCvSharp;

namespace Emgu.CV
{
    /// <summary>An image or matrix OpenCV may keep on an OpenCL device.</summary>
    public class UMat : IOutputArray, IDisposable
    {
        internal readonly Cv.UMat Inner;

        public UMat()
        {
            Inner = new Cv.UMat();
        }

        /// <summary>A view of the region of <paramref name="mat"/>; writes to it reach the parent.</summary>
        public UMat(UMat mat, Rectangle roi)
        {
            Inner = new Cv.UMat(mat.Inner, roi.ToRect());
        }

        public UMat(Size size, DepthType type, int channels)
        {
            Inner = new Cv.UMat(size.ToSize(), type.ToMatType(channels));
        }

        public int Cols => Inner.Cols;

        public int Rows => Inner.Rows;

        public Size Size => new Size(Inner.Cols, Inner.Rows);

        public DepthType Depth => (DepthType)Inner.Depth();

        public int NumberOfChannels => Inner.Channels();

        public void SetTo(MCvScalar value) => Inner.SetTo(value.Value);

        public void CopyTo(UMat dst) => Inner.CopyTo(dst.Inner);

        public Cv.InputArray ToInputArray() => Cv.InputArray.Create(Inner);

        public Cv.OutputArray ToOutputArray() => Inner;

        public void Dispose() => Inner.Dispose();
    }
}
