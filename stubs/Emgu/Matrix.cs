// Stands in for Emgu.CV's Matrix<TDepth> (Emgu.CV is not served here); it holds its values in an
// OpenCvSharp4 Mat of one channel.
using Cv = OpenCvSharp;

namespace Emgu.CV
{
    /// <summary>A small matrix given as a 2-D array, e.g. a 2x3 affine transform.</summary>
    public class Matrix<TDepth> : IInputArray, IDisposable where TDepth : unmanaged
    {
        private readonly Cv.Mat _mat;

        public Matrix(TDepth[,] data)
        {
            _mat = Cv.Mat.FromArray(data);
        }

        public Cv.InputArray ToInputArray() => Cv.InputArray.Create(_mat);

        public void Dispose() => _mat.Dispose();
    }
}
