// Stands in for Emgu.CV's Mat and its array interfaces (Emgu.CV is not served here); each Mat wraps
// an OpenCvSharp4 Mat and hands the work on to it.
using System.Drawing;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;
using Cv = OpenCvSharp;

namespace Emgu.CV
{
    /// <summary>Something CvInvoke can read from.</summary>
    public interface IInputArray
    {
        Cv.InputArray ToInputArray();
    }

    /// <summary>Something CvInvoke can write into; it is reallocated to the result's size and type.</summary>
    public interface IOutputArray : IInputArray
    {
        Cv.OutputArray ToOutputArray();
    }

    /// <summary>An image or matrix held in main memory.</summary>
    public class Mat : IOutputArray, IDisposable
    {
        internal readonly Cv.Mat Inner;

        internal Mat(Cv.Mat inner)
        {
            Inner = inner;
        }

        public Mat() : this(new Cv.Mat())
        {
        }

        /// <summary>A view of the region of <paramref name="mat"/>; writes to it reach the parent.</summary>
        public Mat(Mat mat, Rectangle roi) : this(new Cv.Mat(mat.Inner, roi.ToRect()))
        {
        }

        public Mat(Size size, DepthType type, int channels) : this(new Cv.Mat(size.ToSize(), type.ToMatType(channels)))
        {
        }

        public int Width => Inner.Width;

        public int Height => Inner.Height;

        public int Cols => Inner.Cols;

        public int Rows => Inner.Rows;

        public Size Size => new Size(Inner.Width, Inner.Height);

        public DepthType Depth => (DepthType)Inner.Depth();

        public int NumberOfChannels => Inner.Channels();

        /// <summary>Address of the first pixel.</summary>
        public IntPtr DataPointer => Inner.Data;

        public Mat Clone() => new Mat(Inner.Clone());

        public void SetTo(MCvScalar value) => Inner.SetTo(value.Value);

        public void CopyTo(Mat dst) => Inner.CopyTo(dst.Inner);

        public Cv.InputArray ToInputArray() => Cv.InputArray.Create(Inner);

        public Cv.OutputArray ToOutputArray() => Inner;

        public void Dispose() => Inner.Dispose();
    }

    /// <summary>Conversions from the System.Drawing and Emgu shapes the callers use to OpenCvSharp's.</summary>
    internal static class CvConvert
    {
        internal static Cv.Rect ToRect(this Rectangle r) => new Cv.Rect(r.X, r.Y, r.Width, r.Height);

        internal static Cv.Size ToSize(this Size s) => new Cv.Size(s.Width, s.Height);

        internal static Cv.Point2f ToPoint2f(this PointF p) => new Cv.Point2f(p.X, p.Y);

        /// <summary>OpenCV's CV_MAKETYPE: depth in the low 3 bits, channels - 1 above them.</summary>
        internal static Cv.MatType ToMatType(this DepthType depth, int channels) => new Cv.MatType((int)depth + ((channels - 1) << 3));
    }
}
