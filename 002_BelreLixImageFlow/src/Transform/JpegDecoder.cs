using System;
using System.IO;
using BelreLix.Core.ToolKit;
using OpenCvSharp;

namespace BelreLix.ImageFlow.Transform;

/// <summary>
/// JPEG (e.g. a camera's MJPG frame) to BGRA. The frame comes as a pointer only, so its length is
/// read from its own markers: segment by segment up to the end-of-image marker.
/// </summary>
internal static class JpegDecoder
{
    public static unsafe void DecodeToBgra(nint src, nint dst, int width, int height)
    {
        int length = FindLength((byte*)src, (long)width * height * 4 + 65536);
        using var picture = Cv2.ImDecode(new ReadOnlySpan<byte>((void*)src, length), ImreadModes.Color);
        if (picture.Empty() || picture.Width != width || picture.Height != height)
            throw new InvalidDataException($"JPEG decodes to {picture.Width}x{picture.Height}, expected {width}x{height}");

        picture.Data.ConvertBgrToBgra(dst, width, height);
    }

    /// <summary>Bytes from the start-of-image marker through the end-of-image marker.</summary>
    private static unsafe int FindLength(byte* p, long maxLength)
    {
        if (p[0] != 0xFF || p[1] != 0xD8)
            throw new InvalidDataException("not a JPEG picture (no start-of-image marker)");

        long i = 2;
        while (i + 4 <= maxLength)
        {
            if (p[i] != 0xFF)
                throw new InvalidDataException($"JPEG marker expected at byte {i}");

            byte marker = p[i + 1];
            if (marker == 0xFF)
            {
                // A fill byte before the marker.
                i++;
                continue;
            }
            if (marker == 0xD9)
                return (int)(i + 2);
            if (marker == 0x01 || marker is >= 0xD0 and <= 0xD7)
            {
                // Markers without a length field.
                i += 2;
                continue;
            }

            i += 2 + ((p[i + 2] << 8) | p[i + 3]);
            if (marker == 0xDA)
            {
                // Entropy-coded data runs to the next marker; FF 00 is an escaped data byte and
                // restart markers sit inside the data.
                while (i + 1 < maxLength && !(p[i] == 0xFF && p[i + 1] != 0x00 && p[i + 1] is not (>= 0xD0 and <= 0xD7)))
                    i++;
            }
        }
        throw new InvalidDataException("JPEG picture has no end-of-image marker");
    }
}
