/*
 * Converts raw pixel data and crops images for display. StreamBufferToWritableBitmap copies a BGRA
 * byte buffer into a WinUI WriteableBitmap and reuses the caller's bitmap when its size already
 * matches. CropBitmap cuts the largest centered region of a System.Drawing bitmap that has the
 * requested aspect ratio.
 */
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Graphics.Imaging;
using Microsoft.UI.Xaml.Media.Imaging;

namespace WinAppTools.Helper;

public static class ImageHelper
{
    public static WriteableBitmap StreamBufferToWritableBitmap(byte[] bgraBytes,
                                                               int width, 
                                                               int height, 
                                                               WriteableBitmap tarBitmap)
    {
        if (bgraBytes == null)
        {
            return null;
        }
        
        // Four bytes per BGRA pixel, so 1920×1080 needs 8,294,400 bytes; a shorter buffer makes
        // Write throw.
        var len = width * height * 4;

        // create bitmap
        if (tarBitmap == null || tarBitmap.PixelWidth != width || tarBitmap.PixelHeight != height)
        {
            // A new bitmap is only created when the size changes; callers must use the returned
            // bitmap, not their old reference.
            tarBitmap = new WriteableBitmap(width, height);
        }
        
        // write the whole buffer at once instead of looping over pixels
        var bitmapStream = tarBitmap.PixelBuffer.AsStream();
        bitmapStream.Write(bgraBytes, 0, len);
        
        // raise image data change
        tarBitmap.Invalidate();
        return tarBitmap;
    }
    
    public static Bitmap CropBitmap(Bitmap srcBitmap, int ratioWidth, int ratioHeight)
    {
        // 获取原始图片的宽高
        var originalWidth  = srcBitmap.Width;
        var originalHeight = srcBitmap.Height;

        // 计算裁剪区域的宽度和高度
        var newWidth  = originalWidth;
        // The full width is tried first. Example: 1920×1080 at 1:1 gives height 1920, which is too
        // tall, so the branch below sets 1080×1080 and the crop starts at x 420, y 0.
        var newHeight = (int)((double) newWidth / ratioWidth * ratioHeight);

        // 如果新高度超过原图高度，则按照高度裁剪
        if (newHeight > originalHeight)
        {
            newHeight = originalHeight;
            newWidth  = (int)((double) newHeight * ratioWidth / ratioHeight);
        }

        // 计算裁剪区域的起始坐标
        var startX = (originalWidth - newWidth) / 2;
        var startY = (originalHeight - newHeight) / 2;
        
        // 裁剪图片
        return srcBitmap.Clone(new Rectangle(startX, startY, newWidth, newHeight), srcBitmap.PixelFormat);
    }
}
