/*
 * Copies a square block of a BGRA pixel array into a WriteableBitmap exposed as Image, for a
 * magnifier control. Setting MagnifierSize rebuilds that bitmap at the size divided by Ratio.
 * UpdateImage fills it from a source frame at an offset from the given point, and pixels outside
 * the frame become opaque black.
 */
using System;
using System.Buffers;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.WindowsRuntime;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Imaging;
using Visualizer.Helpers;
using WinRT.Interop;

namespace Visualizer.Controls.Common;

public sealed partial class Magnifier : BaseControl
{
    /// <summary>
    /// Divisor from the magnifier size to the bitmap's pixel size.
    /// </summary>
    private const double Ratio = 2.2;

    private int magnifierSize;
    private WriteableBitmap? image;

    public int MagnifierSize
    {
        get => magnifierSize;
        set
        {
            _ = this.SetField(ref magnifierSize, value);
            if (image is null || image.PixelWidth != magnifierSize || image.PixelHeight != magnifierSize)
            {
                // With the default 300, this gives 300 / 2.2 = 136.36, truncated to a 136 × 136
                // bitmap.
                Image = new WriteableBitmap((int)(magnifierSize / Ratio), (int)(magnifierSize / Ratio));
            }
        }
    }

    public WriteableBitmap? Image
    {
        get => image;
        set => _ = this.SetField(ref image, value);
    }

    public Magnifier()
    {
        InitializeComponent();

        MagnifierSize = 300;
    }

    public void UpdateImage(byte[] srcBgra, int srcWidth, int srcHeight, int x, int y)
    {
        // Returns without changing anything when there is no bitmap or no source array.
        if (image is null || srcBgra is null)
        {
            return;
        }

        CopyArrayToImage(srcBgra, srcWidth, srcHeight, x, y, image.PixelWidth, image.PixelHeight);
    }

    private void CopyArrayToImage(byte[] source, int sourceW, int sourceH, int sourceX, int sourceY, int width, int height)
    {
        // Stride is counted in pixels, so the indices below multiply by 4 to reach the BGRA bytes.
        int stride = image!.PixelWidth;
        int dstLen = image.PixelWidth * image.PixelHeight * 4;

        // ArrayPool으로 버퍼 대여
        byte[] pooled = ArrayPool<byte>.Shared.Rent(dstLen);

        // With size 300 the shift is (300 - 150) / 2 = 75 pixels on both axes, added to the
        // requested point.
        int deltaXY = (MagnifierSize - (MagnifierSize / 2)) / 2;
        sourceX += deltaXY;
        sourceY += deltaXY;

        try
        {
            // 1) CPU에서 픽셀 합성
            for (int dy = 0; dy < height; dy++)
            {
                for (int dx = 0; dx < width; dx++)
                {
                    int sx = sourceX + dx;
                    int sy = sourceY + dy;

                    // Source rows are read as packed, sourceW pixels each with no padding.
                    bool inside = sx >= 0 && sx < sourceW && sy >= 0 && sy < sourceH;

                    int dstIdx = ((dy * stride) + dx) * 4;

                    if (inside)
                    {
                        int srcIdx = ((sy * sourceW) + sx) * 4;
                        pooled[dstIdx + 0] = source[srcIdx + 0];
                        pooled[dstIdx + 1] = source[srcIdx + 1];
                        pooled[dstIdx + 2] = source[srcIdx + 2];
                        pooled[dstIdx + 3] = source[srcIdx + 3];
                    }
                    else
                    {
                        pooled[dstIdx + 0] = 0;
                        pooled[dstIdx + 1] = 0;
                        pooled[dstIdx + 2] = 0;
                        // Out-of-range pixels become opaque black: B, G and R are zero and alpha
                        // is 255.
                        pooled[dstIdx + 3] = 255;
                    }
                }
            }

            // 2) 스트림으로 버퍼에 쓰기
            using var dst = image.PixelBuffer.AsStream();
            // Rent may return a longer array, so only dstLen bytes are written.
            dst.Write(pooled, 0, dstLen);
            // Invalidate makes the bitmap redraw with the new pixels.
            image.Invalidate();
        }
        catch (Exception ex) { AppDiagnostics.Report("Magnifier", ex, "CopyArrayToImage"); }
        finally
        {
            // using이 끝난 뒤 반환 (Write를 끝냈으니 UI 스레드에서도 안전)
            ArrayPool<byte>.Shared.Return(pooled);
        }
    }

    /// <summary>
    /// The border size is the magnifier size plus 2, so 300 gives 302.
    /// </summary>
    public static int GetBorderSize(int magnifierSize) => magnifierSize + 2;
}
