namespace BelreLix.CaptureSession
{
    /// <summary>
    /// Layout of the frame buffer StreamProxy hands to its observers.
    /// </summary>
    public enum VideoPixelFormat
    {
        /// <summary>24-bit BGR, 3 bytes a pixel, rows without padding.</summary>
        Raw,
        /// <summary>Planar YUV 4:2:0 (I420): the Y plane, then the U plane, then the V plane.</summary>
        Yuv420,
        /// <summary>The Y plane, then one plane of interleaved U and V at half size.</summary>
        Nv12,
        /// <summary>A complete JPEG picture.</summary>
        Jpeg,
    }
}
