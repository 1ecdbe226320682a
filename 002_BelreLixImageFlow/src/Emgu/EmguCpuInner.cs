/*
 * Mat operations, one per processing step: zoom, crop, rotate, mirror, trapezoid tilt, resize,
 * overlay, picture-in-picture and side-by-side combination. The single-input transforms dispose
 * srcMat whenever they produce a new Mat and return srcMat itself in their no-op cases. Callers
 * must therefore replace their reference with the return value and stop using the old one.
 * StackImage, LayerImage and PipImage instead write into srcMat and return the same instance, and
 * CombineImage leaves both inputs alone. Rotation, tilt and picture-in-picture geometry comes from
 * EmguCommon.
 */
using Emgu.CV;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;
using System;
using System.Drawing;

namespace BelreLix.ImageFlow.Emgu
{
    internal static class EmguCpuInner
    {
        /// <summary>
        /// Runs once, before the class is first used, and turns on OpenCV's OpenCL switch when a
        /// device is present. CvInvoke.UseOpenCL is process-wide, so this also affects Emgu calls
        /// made elsewhere.
        /// </summary>
        static EmguCpuInner()
        {
            if (CvInvoke.HaveOpenCL)
            {
                CvInvoke.UseOpenCL = true;
            }
        }

        /// <summary>
        /// 缩放图像
        /// </summary>
        public static Mat ZoomImage(Mat srcMat, int dx, int dy, double scale)
        {
            // A scale within 0.001 of 1 counts as no zoom and returns the input unchanged.
            if (Math.Abs(scale - 1) < .001)
            {
                return srcMat;
            }

            // The view is srcSize/scale, centered and shifted by dx, dy; the result keeps the
            // view's size and is not resized back. Example: 1920x1080 with scale 2 and dx 100
            // gives a 960x540 view at (580, 270), which is copied out as is. Scale 0.5 gives a
            // 3840x2160 view at (-960, -540).
            double tipWidth = srcMat.Width / scale;
            double tipHeight = srcMat.Height / scale;
            double tipX = (srcMat.Width - tipWidth) / 2 + dx;
            double tipY = (srcMat.Height - tipHeight) / 2 + dy;

            // When the view's origin lies past the right or bottom edge, the result is pure
            // background at the view's size.
            if (tipX > srcMat.Width || tipY > srcMat.Height)
            {
                // 超过图像框，取背景色
                Mat dstMat = new Mat(new Size((int)tipWidth, (int)tipHeight), srcMat.Depth, srcMat.NumberOfChannels);
                dstMat.SetTo(EmguDefault.GetDefaultBackground(srcMat.NumberOfChannels));
                srcMat.Dispose();
                return dstMat;
            }

            // The view size is saved before tipWidth and tipHeight are clipped below, because the
            // output must keep it.
            double dstWidth = tipWidth;
            double dstHeight = tipHeight;
            // If the view lies fully inside the source, it is a plain crop copied out of the
            // shared region.
            if (tipWidth <= srcMat.Width - tipX && tipHeight <= srcMat.Height - tipY &&
                tipX >= 0 && tipY >= 0)
            {
                Rectangle rect = new Rectangle((int)(tipX), (int)(tipY), (int)(tipWidth), (int)(tipHeight));
                using (Mat croppedMat = new Mat(srcMat, rect))
                {
                    Mat dstMat = new Mat();
                    croppedMat.CopyTo(dstMat);
                    srcMat.Dispose();
                    return dstMat;
                }
            }

            // 超过图像框，扩容，不足部分取背景色
            // 缩放会导致得不到预期的图像，需要扩容计算，最复杂的算法
            // 1 计算扩容后的偏移量
            double affinePadX = 0;
            // If the view is partly outside, only the overlapping part of the source is kept.
            // Negative origins become pads and the cut is clipped to the source, then placed at
            // its offset inside the view. In the 0.5 example, the pads are 960 and 540 and the
            // whole source is cut.
            if (tipX < 0)
            {
                affinePadX = 0 - tipX;
                tipX = 0;
            }
            double affinePadY = 0;
            if (tipY < 0)
            {
                affinePadY = 0 - tipY;
                tipY = 0;
            }
            // 2 计算扩容后的裁剪尺寸
            if (tipWidth > srcMat.Width - tipX)
            {
                tipWidth = srcMat.Width - tipX;
            }
            if (tipHeight > srcMat.Height - tipY)
            {
                tipHeight = srcMat.Height - tipY;
            }

            // 3 裁剪
            Rectangle cutRect = new Rectangle((int)(tipX), (int)(tipY), (int)(tipWidth), (int)(tipHeight));
            using (Mat cutMat = new Mat(srcMat, cutRect))
            using (Mat croppedMat = new Mat())
            {
                cutMat.CopyTo(croppedMat);

                // 4 扩容偏移
                Matrix<double> M = new Matrix<double>(new double[,]{
                                    { 1, 0,affinePadX,},
                                    { 0, 1,affinePadY,},});

                // 5 扩容
                Mat dstMat = new Mat(new Size((int)dstWidth, (int)dstHeight), srcMat.Depth, srcMat.NumberOfChannels);
                var background = EmguDefault.GetDefaultBackground(srcMat.NumberOfChannels);
                // A pure translation by the pads; the constant border fills everything outside the
                // copied pixels with the background for that channel count.
                CvInvoke.WarpAffine(croppedMat, dstMat, M, dstMat.Size, EmguDefault.GetInterModeBySize((int)dstWidth, (int)dstHeight), Warp.Default, BorderType.Constant, background);
                M.Dispose();
                srcMat.Dispose();
                return dstMat;
            }
        }

        /// <summary>
        /// 剪裁图像
        /// </summary>
        public static Mat CropImage(Mat srcMat, Rectangle cropRect)
        {
            // The region Mat shares srcMat's pixels, so it is copied into an independent Mat
            // before srcMat is disposed. Any exception from the region or the copy leaves srcMat
            // undisposed.
            using (Mat tmp = new Mat(srcMat, cropRect))
            {
                Mat cutMat = new Mat();
                tmp.CopyTo(cutMat);
                srcMat.Dispose();
                return cutMat;
            }
        }

        /// <summary>
        /// 旋转图像
        /// </summary>
        public static Mat RotateImage(Mat srcMat, int degree)
        {
            if (degree == 0)
            {
                return srcMat;
            }

            // 旋转图像子遇到的问题
            // 1 90度与270度，特殊处理
            PointF center = new PointF((float)srcMat.Cols / 2, (float)srcMat.Rows / 2);//中心点
            using (Mat rotationMat = new Mat())
            {
                // Rotation is about the image center; OpenCV treats a positive angle as
                // counter-clockwise.
                CvInvoke.GetRotationMatrix2D(center, degree, 1, rotationMat);

                // 2 旋转会填充黑边，矩形图像旋转会导致宽高比改变，需要将填充的黑边移除
                int destWidth = srcMat.Width;
                int destHeight = srcMat.Height;
                using (Mat rotationMat2 = new Mat())
                {
                    // The canvas keeps the source size, so corners that rotate out are clipped and
                    // uncovered areas are filled; the inner rectangle then cuts the fill away.
                    // Example: 1920x1080 at 90 degrees ends up 1080x607.
                    CvInvoke.WarpAffine(srcMat, rotationMat2, rotationMat, new Size(destWidth, destHeight), EmguDefault.GetInterModeBySize(destWidth, destHeight));
                    Rectangle rect = EmguCommon.GetRotateInnerRectangle(destWidth, destHeight, degree);

                    // 3 裁剪
                    Mat cutMat = CropImage(rotationMat2, rect);
                    srcMat.Dispose();
                    return cutMat;
                }
            }
        }

        /// <summary>
        /// 翻转图像
        /// </summary>
        public static Mat MirrorImage(Mat srcMat, FlipType? flipType)
        {
            // A null flip type means no mirroring, and the same instance is returned.
            if (flipType == null)
            {
                return srcMat;
            }
            Mat flipMat = new Mat();
            CvInvoke.Flip(srcMat, flipMat, flipType.Value);
            srcMat.Dispose();
            return flipMat;
        }

        /// <summary>
        /// 梯形图像
        /// </summary>
        public static Mat TrapezoidImage(Mat srcMat, int tiltX, int tiltY)
        {
            if (tiltX == 0 && tiltY == 0)
            {
                return srcMat;
            }

            // 1 获取目标点偏移
            var tuple = EmguCommon.GetTrapezoidTiltMatrix(srcMat.Size.Width, srcMat.Size.Height, tiltX, tiltY);

            // Maps the full frame's corners onto the tilted ones. The warp keeps the source size,
            // so the moved corners leave filled wedges that the inner-rectangle crop removes.
            using (Mat hMat = CvInvoke.GetPerspectiveTransform(tuple.fromPoints, tuple.destPoints))
            {
                // 3 转换
                using (Mat transMat = new Mat())
                {
                    CvInvoke.WarpPerspective(srcMat, transMat, hMat, srcMat.Size, EmguDefault.GetInterModeBySize(srcMat.Size.Width, srcMat.Size.Height));
                    // 4 作转换后的矩形区域，因转换后会导致填充出黑色区域，需要往内取
                    var innerRect = EmguCommon.GetTrapezoidInnerRectangle(srcMat.Size.Width, srcMat.Size.Height, transMat.Size.Width, transMat.Size.Height, tuple.destPoints);
                    // 5 剪裁
                    Mat cutMat = CropImage(transMat, innerRect);
                    srcMat.Dispose();
                    return cutMat;
                }
            }
        }

        /// <summary>
        /// 缩放图像
        /// </summary>
        public static Mat ResizeImage(Mat srcMat, int width, int height)
        {
            // Non-positive targets and an unchanged size both return the input as is.
            if (width <= 0 || height <= 0)
            {
                return srcMat;
            }
            if (srcMat.Width == width && srcMat.Height == height)
            {
                return srcMat;
            }

            // Sources above 1920*1080 pixels use nearest-neighbor. Smaller ones use area sampling
            // when the pixel count shrinks and cubic otherwise. Example: 1280x720 to 640x360 uses
            // Area, and a 3840x2160 source uses Nearest for any target.
            Inter inter = Inter.Nearest;
            if (srcMat.Width * srcMat.Height <= 1920 * 1080)
            {
                inter = srcMat.Width * srcMat.Height > width * height ? Inter.Area : Inter.Cubic;
            }
            Mat dstMat = new Mat();
            CvInvoke.Resize(srcMat, dstMat, new Size(width, height), 0, 0, inter);
            srcMat.Dispose();
            return dstMat;
        }

        /// <summary>
        /// 叠加图像
        /// </summary>
        /// <param name="srcMat">主图</param>
        /// <param name="tipMat">子图</param>
        /// <param name="rect">位置</param>
        /// <returns></returns>
        public static Mat StackImage(Mat srcMat, Mat tipMat, Rectangle rect)
        {
            // The tip is scaled to rect and written through a region header over srcMat, so the
            // pixels land in srcMat itself. rect must lie inside srcMat, and the tip must match
            // srcMat's depth and channel count, or CopyTo reallocates the region instead of
            // filling it. Neither input is disposed.
            using (Mat resizeMat = new Mat())
            {
                CvInvoke.Resize(tipMat, resizeMat, new Size(rect.Width, rect.Height), 0, 0, EmguDefault.GetInterModeBySize(rect.Width, rect.Height));
                using (Mat subMat = new Mat(srcMat, rect))
                {
                    resizeMat.CopyTo(subMat);
                    return srcMat;
                }
            }
        }

        /// <summary>
        /// 图层叠加
        /// </summary>
        public static unsafe Mat LayerImage(Mat srcMat, Mat layerMat)
        {
            // Only same-size images with a 4-channel layer over a 3- or 4-channel base are
            // blended; anything else returns srcMat untouched.
            if (srcMat.Width != layerMat.Width || srcMat.Height != layerMat.Height)
            {
                return srcMat;
            }
            if (layerMat.NumberOfChannels != 4 || srcMat.NumberOfChannels < 3)
            {
                return srcMat;
            }

            byte* srcBytes = (byte*)srcMat.DataPointer;     // 底图
            byte* layerBytes = (byte*)layerMat.DataPointer; // 图层
            if (srcBytes == (byte*)0 || layerBytes == (byte*)0)
            {
                return srcMat;
            }

            // The loop assumes both buffers are tightly packed, with 4-byte BGRA layer pixels
            // matched one-to-one to BGR or BGRA base pixels.
            int dataLength = layerMat.Width * layerMat.Height * 4;
            int srcStep = srcMat.NumberOfChannels;
            long layerIndex = 0;
            long srcIndex = 0;
            while (layerIndex < dataLength)
            {
                // bgra
                if (layerBytes[layerIndex + 3] != 0)
                {
                    // Alpha 0 leaves the base pixel as is, and 255 copies the layer's BGR; a
                    // base's fourth channel is never changed.
                    if (layerBytes[layerIndex + 3] == 255)
                    {
                        // 完全遮挡无需计算
                        srcBytes[srcIndex] = layerBytes[layerIndex];
                        srcBytes[srcIndex + 1] = layerBytes[layerIndex + 1];
                        srcBytes[srcIndex + 2] = layerBytes[layerIndex + 2];
                    }
                    else
                    {
                        // 需要计算加权
                        double weight = layerBytes[layerIndex + 3] / 255.0;
                        // Computes layer + base·(1 − α), so layer colors are taken as already
                        // multiplied by alpha, and results are truncated to bytes. Example: layer
                        // B 100 with α 128 over base B 200 gives 100 + 200·0.498 = 199.6, stored
                        // as 199.
                        srcBytes[srcIndex] = (byte)(layerBytes[layerIndex] + srcBytes[srcIndex] * (1 - weight));
                        srcBytes[srcIndex + 1] = (byte)(layerBytes[layerIndex + 1] + srcBytes[srcIndex + 1] * (1 - weight));
                        srcBytes[srcIndex + 2] = (byte)(layerBytes[layerIndex + 2] + srcBytes[srcIndex + 2] * (1 - weight));
                    }
                }
                // The layer advances 4 bytes per pixel and the base advances by its channel count,
                // so a BGR base steps 3.
                layerIndex += 4;
                srcIndex += srcStep;
            }

            return srcMat;
        }

        /// <summary>
        /// 画中画
        /// </summary>
        public static Mat PipImage(Mat srcMat, Mat tipMat, out Rectangle pipRectangle)
        {
            // Places the tip in a bottom-right box one fifth of the base size, writing into srcMat
            // in place; the box used is returned through pipRectangle.
            pipRectangle = EmguCommon.GetPipRect(srcMat.Width, srcMat.Height, tipMat.Width, tipMat.Height, 5);
            return StackImage(srcMat, tipMat, pipRectangle);
        }

        /// <summary>
        /// 2窗口图
        /// </summary>
        public static Mat CombineImage(Mat mainMat, Mat subMat)
        {
            // 主图显示范围
            Rectangle mainRect = new Rectangle(mainMat.Width / 4, 0, mainMat.Width / 2, mainMat.Height);
            // The middle half of the main image, at full height, becomes the left panel. The sub
            // image is cropped to the largest centered region with that panel's aspect ratio,
            // scaled to the panel size if needed, and placed as the right panel of a new Mat the
            // size of the main image. Neither input is disposed.
            using (Mat mainStripMat = new Mat(mainMat, mainRect))
            {
                double aspectRatio = mainRect.Width * 1.0 / mainRect.Height;
                // 辅图显示范围
                Rectangle subRect = Rectangle.Empty;
                // Same-size inputs reuse the main strip's rectangle, so the right panel shows the
                // same middle region of the sub image.
                if (mainMat.Width == subMat.Width && mainMat.Height == subMat.Height)
                {
                    subRect.X = mainRect.X;
                    subRect.Y = mainRect.Y;
                    subRect.Width = mainRect.Width;
                    subRect.Height = mainRect.Height;
                }
                else
                {
                    // If the sub image is wider than the panel ratio, full height is kept and the
                    // width is cropped around the center; otherwise, full width is kept with a
                    // centered vertical crop. Example: main 1920x1080 gives a 960x1080 panel with
                    // ratio 0.889. A 1280x720 sub is cut to 640x720 at (320, 0) and scaled to
                    // 960x1080.
                    if ((int)(subMat.Width / aspectRatio) >= subMat.Height)
                    {
                        subRect.Height = subMat.Height;
                        subRect.Width = (int)(subMat.Height * aspectRatio);
                        subRect.X = subMat.Width / 2 - subRect.Width / 2;
                        subRect.Y = 0;
                    }
                    else
                    {
                        subRect.Width = subMat.Width;
                        subRect.Height = (int)(subMat.Width / aspectRatio);
                        subRect.X = 0;
                        subRect.Y = subMat.Height / 2 - subRect.Height / 2;
                    }
                }

                // 叠加
                Mat dstMat = new Mat(mainMat.Size, mainMat.Depth, mainMat.NumberOfChannels);
                // The resize branch runs whenever the crop differs from the panel size; the other
                // branch copies the crop directly.
                if (subRect.Width != mainStripMat.Width || subRect.Height != mainStripMat.Height)
                {
                    using (Mat subTmpMat = new Mat(subMat, subRect))
                    {
                        using (Mat subOkMat = new Mat())
                        {
                            CvInvoke.Resize(subTmpMat, subOkMat, new Size(mainStripMat.Width, mainStripMat.Height), 0, 0, EmguDefault.GetInterModeBySize(mainStripMat.Width, mainStripMat.Height));

                            using (Mat mTmpMat = new Mat(dstMat, new Rectangle(0, 0, mainRect.Width, mainRect.Height)))
                            {
                                mainStripMat.CopyTo(mTmpMat);
                            }
                            using (Mat sTmpMat = new Mat(dstMat, new Rectangle(mainRect.Width, 0, mainRect.Width, mainRect.Height)))
                            {
                                subOkMat.CopyTo(sTmpMat);
                            }
                        }
                    }
                }
                else
                {
                    using (Mat subTmpMat = new Mat(subMat, subRect))
                    {
                        using (Mat mTmpMat = new Mat(dstMat, new Rectangle(0, 0, mainRect.Width, mainRect.Height)))
                        {
                            mainStripMat.CopyTo(mTmpMat);
                        }
                        using (Mat sTmpMat = new Mat(dstMat, new Rectangle(mainRect.Width, 0, mainRect.Width, mainRect.Height)))
                        {
                            subTmpMat.CopyTo(sTmpMat);
                        }
                    }
                }
                return dstMat;
            }
        }
    }
}
