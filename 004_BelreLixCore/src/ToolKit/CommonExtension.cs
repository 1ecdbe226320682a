/*
 * Small helpers over raw pixel memory: pinning a managed buffer, copying native blocks, widening
 * 3- or 4-byte pixels to BGRA and wrapping raw pixels as a System.Drawing bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace BelreLix.Core.ToolKit
{
    public static class CommonExtension
    {
        /// <summary>
        /// Pins the array and returns the address of its first byte; the caller frees the handle
        /// once the address is no longer used.
        /// </summary>
        public static nint ToIntPtr(this byte[] data, ref GCHandle handle)
        {
            handle = GCHandle.Alloc(data, GCHandleType.Pinned);
            return handle.AddrOfPinnedObject();
        }

        public static unsafe void CopyTo(this nint src, nint dst, int byteCount)
        {
            Buffer.MemoryCopy((void*)src, (void*)dst, byteCount, byteCount);
        }

        /// <summary>
        /// Packed 3-byte BGR to BGRA with alpha 255; dst holds width * height * 4 bytes.
        /// </summary>
        public static unsafe void ConvertBgrToBgra(this nint src, nint dst, int width, int height)
        {
            byte* s = (byte*)src;
            uint* d = (uint*)dst;
            int count = width * height;
            for (int i = 0; i < count; i++, s += 3)
            {
                d[i] = s[0] | ((uint)s[1] << 8) | ((uint)s[2] << 16) | 0xFF000000u;
            }
        }

        /// <summary>
        /// 4-byte BGRx to BGRA: the fourth byte of the source is not read as alpha, alpha is 255.
        /// </summary>
        public static unsafe void ConvertBgrxToBgra(this nint src, nint dst, int width, int height)
        {
            uint* s = (uint*)src;
            uint* d = (uint*)dst;
            int count = width * height;
            for (int i = 0; i < count; i++)
            {
                d[i] = s[i] | 0xFF000000u;
            }
        }

        /// <summary>
        /// Copies tightly packed 1, 3 or 4-channel pixels into a new bitmap of the matching format
        /// (1 channel as 8-bit grey).
        /// </summary>
        public static unsafe Bitmap CreateBitmapFromRawBytes(this nint data, int width, int height, int channels)
        {
            PixelFormat format = channels switch
            {
                1 => PixelFormat.Format8bppIndexed,
                3 => PixelFormat.Format24bppRgb,
                4 => PixelFormat.Format32bppArgb,
                _ => throw new ArgumentOutOfRangeException(nameof(channels)),
            };
            var bitmap = new Bitmap(width, height, format);
            if (channels == 1)
            {
                var palette = bitmap.Palette;
                for (int i = 0; i < 256; i++)
                {
                    palette.Entries[i] = Color.FromArgb(i, i, i);
                }
                bitmap.Palette = palette;
            }
            var locked = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, format);
            try
            {
                int rowBytes = width * channels;
                for (int y = 0; y < height; y++)
                {
                    Buffer.MemoryCopy((byte*)data + (long)y * rowBytes, (byte*)locked.Scan0 + (long)y * locked.Stride, rowBytes, rowBytes);
                }
            }
            finally
            {
                bitmap.UnlockBits(locked);
            }
            return bitmap;
        }
    }
}
