/*
 * Transforms UMat images by zoom with offset, crop, rotation, mirroring, keystone correction and
 * resizing. Each method takes ownership of its input. When it builds a new image it disposes
 * srcMat and returns the new one, and when the call is a no-op it returns srcMat itself. Callers
 * must therefore use only the returned UMat afterwards. RotateImage and TrapezoidImage warp into a
 * temporary image and pass it through CropImage, which disposes it. The static constructor turns
 * OpenCL on when it is available, so UMat work can run on an OpenCL device.
 */
using System.Drawing;
using BelreLix.Core;
using Emgu.CV;
using Emgu.CV.CvEnum;
using System;
using Emgu.CV.Structure;

namespace BelreLix.ImageFlow.Emgu
{
    /// <summary>
    ///     EmguCV的内部操作方法
    /// </summary>
    public static class EmguGpuInner
    {
        static EmguGpuInner()
        {
            if (CvInvoke.HaveOpenCL)
            {
                CvInvoke.UseOpenCL = true;
            }
        }


        /// <summary>
        ///     缩放图像
        /// </summary>
        /// <param name="srcMat">原始图像</param>
        /// <param name="dx">偏移量，变大X偏左，变小X偏右</param>
        /// <param name="dy">偏移量，变大Y偏上，变小Y偏下</param>
        /// <param name="scale">缩放比例，小于1变大，大于1变小</param>
        /// <returns>用户处理后的图片</returns>
        public static UMat ZoomImage( UMat srcMat, int dx, int dy, double scale)
        {
            // A scale within 0.001 of 1 returns the source untouched, and dx and dy are ignored.
            if (Math.Abs(scale - 1) < 0.001) return srcMat;

            //计算图像缩放后的新尺寸
            double width = srcMat.Size.Width / scale;
            // Example: a 1000×800 image at scale 2 gives a 500×400 window, and x = 250 + dx; at
            // scale 0.5 the window is 2000×1600 and x = -500 + dx.
            double height = srcMat.Size.Height / scale;
            //计算图片x坐标偏移量
            double x = (srcMat.Size.Width - width) / 2 + dx;
            //计算图片y轴偏移量
            double y = (srcMat.Size.Height - height) / 2 + dy;

            // Offset leaves less than one source pixel inside the window at the right or bottom
            // edge, so the result is a background-filled image of the zoomed size.
            if (x > srcMat.Size.Width - 1 || y > srcMat.Size.Height - 1)
            {
                var newMat = new UMat(new Size((int)width, (int)height), srcMat.Depth, srcMat.NumberOfChannels);
                newMat.SetTo(EmguDefault.GetDefaultBackground(srcMat.NumberOfChannels));
                srcMat.Dispose();
                return newMat;
            }

            UMat resultMat;
            // The window lies wholly inside the source, so a plain cropped copy is enough.
            if (width <= srcMat.Size.Width - x && height <= srcMat.Size.Height - y && x >= 0 && y >= 0)
            {
                var cropRect = new Rectangle((int) x, (int) y, (int) width, (int) height);
                using var temp = new UMat(srcMat, cropRect);
                resultMat = new UMat();
                temp.CopyTo(resultMat);
                srcMat.Dispose();
            }
            else
            {
                // The window crosses an edge, so the output keeps the requested size. The window
                // is clipped to the source, and the clipped part is shifted by the cut-off amount.
                // Example: scale 0.5 on 1000 wide gives x = -500, so borderX = 500 and the width
                // is clipped to 1000. The content lands at 500–1500 in a 2000-wide result with
                // background around it.
                double newWidth = width;
                double newHeight = height;
                double borderX = 0;
                if (x < 0)
                {
                    borderX = 0 - x;
                    x = 0;
                }

                double borderY = 0;
                if (y < 0)
                {
                    borderY = 0 - y;
                    y = 0;
                }
                if (width > srcMat.Size.Width - x) width = srcMat.Size.Width - x;
                if (height > srcMat.Size.Height - y) height = srcMat.Size.Height - y;
                var cropRect = new Rectangle((int)x, (int)y, (int)width, (int)height);
                using var cropMat = new UMat(srcMat, cropRect);
                using var temp = new UMat();
                cropMat.CopyTo(temp);
                // A pure translation matrix that moves the clipped content right by borderX and
                // down by borderY.
                var m = new global::Emgu.CV.Matrix<double>(new double[,]
                    { { 1, 0, borderX }, { 0, 1, borderY } });
                var borderColor = EmguDefault.GetDefaultBackground(srcMat.NumberOfChannels);
                // Allocated at the unclipped window size, so areas the content does not cover get
                // the constant border colour.
                resultMat = new UMat(new Size((int)newWidth, (int)newHeight), srcMat.Depth, srcMat.NumberOfChannels);
                CvInvoke.WarpAffine(temp, resultMat, m, resultMat.Size,
                    EmguDefault.GetInterModeBySize((int)newWidth, (int)newHeight), Warp.Default, BorderType.Constant,
                    borderColor);
                srcMat.Dispose();
            }

            return resultMat;
        }

        /// <summary>
        ///     剪切图像
        /// </summary>
        /// <param name="srcMat">原始图像</param>
        /// <param name="cropRect">剪切图像的区域</param>
        /// <returns>调整后的图像</returns>
        public static UMat CropImage(UMat srcMat, Rectangle cropRect)
        {
            // The sub-UMat only views srcMat, so it is copied into dstMat first. That way the
            // result stays valid after the source is disposed.
            using var temMat = new UMat(srcMat, cropRect);
            var dstMat = new UMat();
            temMat.CopyTo(dstMat);
            srcMat.Dispose();
            return dstMat;
        }

        /// <summary>
        /// 旋转图像，以图像中心为圆心旋转图像
        /// </summary>
        /// <param name="srcMat">原图像</param>
        /// <param name="degree">旋转角度</param>
        /// <returns>旋转后的图像</returns>
        public static UMat RotateImage(UMat srcMat, int degree)
        {
            // A zero angle returns the source unchanged.
            if (degree == 0) return srcMat;
            var center = new PointF(srcMat.Cols / 2.0f, srcMat.Rows / 2.0f);
            using var m = new UMat();
            // Rotates about the image centre at scale 1, and the warp keeps the original size.
            CvInvoke.GetRotationMatrix2D(center, degree, 1, m);
            int width = srcMat.Size.Width;
            int height = srcMat.Size.Height;
            using var tem = new UMat();
            CvInvoke.WarpAffine(srcMat, tem, m, new Size(width, height),EmguDefault.GetInterModeBySize(width, height));
            // The warped image is cut down to the rectangle EmguCommon returns for this size and
            // angle.
            var innerRect = EmguCommon.GetRotateInnerRectangle(width, height, degree);
            var dst = CropImage(tem, innerRect);
            srcMat.Dispose();
            return dst;
        }

        /// <summary>
        /// 镜像图像，以水平或垂直绕图像中心镜像图像
        /// </summary>
        /// <param name="srcMat">原图像</param>
        /// <param name="flipType">镜像方式</param>
        /// <returns>镜像后的图像</returns>
        public static UMat MirrorImage(UMat srcMat, FlipType? flipType)
        {
            // A null flipType means no mirroring, and the source is returned as is.
            if (!flipType.HasValue) return srcMat;
            var flipMat = new UMat();
            CvInvoke.Flip(srcMat, flipMat, flipType.Value);
            srcMat.Dispose();
            return flipMat;
        }

        /// <summary>
        /// 梯形校正图像
        /// </summary>
        /// <param name="srcMat">原图像</param>
        /// <param name="tiltX">横向倾斜度</param>
        /// <param name="tiltY">纵向倾斜度</param>
        /// <returns>自动剪切后的图像尽量完成不规则的梯形校正</returns>
        public static UMat TrapezoidImage(UMat srcMat, int tiltX, int tiltY)
        {
            if (tiltX == 0 && tiltY == 0) return srcMat;
            // Item1 and Item2 are passed as the source and destination point sets of the
            // perspective transform.
            var matrix = EmguCommon.GetTrapezoidTiltMatrix(srcMat.Size.Width, srcMat.Size.Height, tiltX, tiltY);
            using var matr = CvInvoke.GetPerspectiveTransform(matrix.Item1, matrix.Item2);
            using var tem = new UMat();
            CvInvoke.WarpPerspective(srcMat, tem, matr, srcMat.Size, EmguDefault.GetInterModeBySize(srcMat.Size.Width,srcMat.Size.Height));
            // The destination points are reused to work out which part of the warped image to
            // keep.
            var innerRect = EmguCommon.GetTrapezoidInnerRectangle(srcMat.Size.Width,srcMat.Size.Height,tem.Size.Width,tem.Size.Height,matrix.Item2);
            var dst = CropImage(tem, innerRect);
            srcMat.Dispose();
            return dst;
        }

        /// <summary>
        ///     自动缩放图像
        /// </summary>
        /// <param name="srcMat">原图像</param>
        /// <param name="width">新宽度</param>
        /// <param name="height">新高度</param>
        /// <returns>缩放后的图像</returns>
        public static UMat ResizeImage(UMat srcMat, int width, int height)
        {
            // A non-positive target size or an unchanged size returns the source.
            if (width<=0 || height<=0 || (srcMat.Size.Width== width && srcMat.Size.Height==height)) return srcMat;
            var inter = Inter.Nearest;
            // Up to 2073600 source pixels, shrinking uses Area and enlarging or equal pixel counts
            // use Cubic. Larger sources always use Nearest. Example: 1000×1000 to 500×500 gives
            // Area, and to 2000×2000 gives Cubic.
            if (srcMat.Size.Width*srcMat.Size.Height<=2073600)
            {
                inter = srcMat.Size.Width * srcMat.Size.Height > width * height ? Inter.Area : Inter.Cubic;
            }

            var dstMat = new UMat();
            CvInvoke.Resize(srcMat, dstMat, new Size(width, height),interpolation: inter);
            srcMat.Dispose();
            return dstMat;
        }

    }
}
