/*
 * Converts OpenCV Mats to Bitmaps from their raw pixel data. It can also split a side-by-side
 * image down the middle into two Bitmaps, in an order the caller picks.
 */
using System.Collections.Generic;
using System.Drawing;
using BelreLix.Core;
using BelreLix.Core.ToolKit;
using Emgu.CV;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;

namespace BelreLix.ImageFlow.Emgu
{
    public static class EmguLib
    {

        /// <summary>
        /// Mat转成Bitmap
        /// </summary>
        public static Bitmap MatToBitmap(Mat srcMat)
        {
            // Builds the Bitmap from the Mat's data pointer plus its width, height and channel
            // count.
            return srcMat.DataPointer.CreateBitmapFromRawBytes(srcMat.Width,srcMat.Height,srcMat.NumberOfChannels);
        }
        
        /// <summary>
        /// Mat 转 Bitmap 列表，比如左右眼合一的图像可分割成左右眼
        /// 注意：此方式用于强制性分割图像为左右眼，非双鱼眼不要乱用
        /// </summary>
        /// <param name="isLeftFirst">是否先返回左图</param>
        public static List<Bitmap> MatToSplitBitmaps(Mat srcMat, bool isLeftFirst)
        {
            // Each half is cropped from its own Clone rather than from srcMat. Integer halving
            // means an odd width drops the last column: 3841 gives two 1920-wide halves starting
            // at 0 and 1920.
            using var leftMat = EmguCpuInner.CropImage(srcMat.Clone(), new Rectangle(0, 0, srcMat.Width / 2, srcMat.Height));
            using var rightMat = EmguCpuInner.CropImage(srcMat.Clone(), new Rectangle(srcMat.Width / 2, 0, srcMat.Width / 2, srcMat.Height));
            List<Bitmap> bitmaps;
            // When isLeftFirst is false, the right half comes first in the list.
            if (!isLeftFirst)
            {
                bitmaps = new List<Bitmap>(2)
                {
                    MatToBitmap(rightMat),
                    MatToBitmap(leftMat),
                };
            }
            else
            {
                bitmaps = new List<Bitmap>(2)
                {
                    MatToBitmap(leftMat), 
                    MatToBitmap(rightMat),
                    
                };
            }

            return bitmaps;
        }

        

    }
}
